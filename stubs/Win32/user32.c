/* Stand-in for the Windows user32.dll calls the scripts import (WindowManager.cs): one window,
   whose style, position, size and minimised state are kept and answered as Windows would. */
#include <stdint.h>

static intptr_t window = 0x10001;
static int32_t style, x, y, width = 1024, height = 768, minimised;

intptr_t GetForegroundWindow(void) { return minimised ? 0 : window; }

intptr_t SetWindowLong(intptr_t hwnd, int32_t index, int32_t value)
{
    int32_t old = style;
    if (hwnd != window || index != -16) return 0; /* GWL_STYLE only */
    style = value;
    return old;
}

int32_t SetWindowPos(intptr_t hwnd, int32_t after, int32_t nx, int32_t ny, int32_t cx, int32_t cy, uint32_t flags)
{
    if (hwnd != window) return 0;
    x = nx; y = ny; width = cx; height = cy;
    if (flags & 0x0040) minimised = 0; /* SWP_SHOWWINDOW */
    return 1;
}

/* CloseWindow minimises the window, it does not destroy it. */
int32_t CloseWindow(intptr_t hwnd)
{
    if (hwnd != window) return 0;
    minimised = 1;
    return 1;
}

/* For the host: what the window looks like now. */
void GetWindowState(int32_t *out)
{
    out[0] = style; out[1] = x; out[2] = y; out[3] = width; out[4] = height; out[5] = minimised;
}
