/*
 * Mirrors the Win32 OPENFILENAME structure so the native GetOpenFileName dialog in Comdlg32 can be
 * called from managed code. Sequential layout keeps field order identical to the native struct,
 * and passing the class as In/Out copies the chosen path back into its string fields after the
 * dialog closes.
 */
using System;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    /// <summary>
    /// Must hold the marshalled size of this class, from Marshal.SizeOf, before the call.
    /// </summary>
    public int structSize;
    public IntPtr dlgOwner = IntPtr.Zero;
    public IntPtr instance = IntPtr.Zero;

    public string filter;

    public string customFilter;
    public int maxCustFilter;
    public int filterIndex;
    public string file;

    public int maxFile;
    public string fileTitle;
    public int maxFileTitle;
    public string initialDir = "C:\\Users\\demo\\Desktop\\Files";

    public string title;
    public int flags;
    public short fileOffset;
    public short fileExtension;
    public string defExt;
    public IntPtr custData = IntPtr.Zero;
    public IntPtr hook = IntPtr.Zero;

    public string templateName;
    public IntPtr reservedPtr = IntPtr.Zero;
    public int reservedInt;
    public int flagsEx;
}

public  class DllTest
{
    [DllImport("Comdlg32.dll", EntryPoint = "GetOpenFileName", CharSet = CharSet.Auto, SetLastError = true, ThrowOnUnmappableChar = true)]
    public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);

    /// <summary>
    /// Thin passthrough; returns false when the user cancels or the dialog fails.
    /// </summary>
    public static bool GetOpenFileName1([In, Out] OpenFileName ofn)
    {
        return GetOpenFileName(ofn);
    }
}
