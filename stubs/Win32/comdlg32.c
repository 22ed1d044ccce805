/* Stand-in for the Windows Comdlg32.dll open-file dialog (Test.cs, DllTest.GetOpenFileName): the
   host chooses the file beforehand with SetChosenFile (a typed command), as a person would in the
   dialog; no choice is a cancelled dialog. */
#include <stdint.h>
#include <string.h>

/* The OPENFILENAME fields in the order of Test.cs's OpenFileName, up to the ones used here. */
struct OpenFileName
{
    int32_t structSize;
    void *dlgOwner, *instance;
    char *filter, *customFilter;
    int32_t maxCustFilter, filterIndex;
    char *file;
    int32_t maxFile;
};

static char chosen[4096];

void SetChosenFile(const char *path)
{
    if (path == 0) chosen[0] = 0;
    else { strncpy(chosen, path, sizeof chosen - 1); chosen[sizeof chosen - 1] = 0; }
}

int32_t GetOpenFileName(struct OpenFileName *ofn)
{
    size_t length = strlen(chosen);
    if (length == 0 || ofn->file == 0 || (int32_t)length >= ofn->maxFile) return 0;
    memcpy(ofn->file, chosen, length + 1);
    chosen[0] = 0;
    return 1;
}
