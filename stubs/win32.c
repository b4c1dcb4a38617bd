/*
 * Stand-in for the Windows APIs (user32, gdi32, shell32) that the program calls itself; the exe's
 * config (HDVC/App.config) maps those library names here. There is no Windows window manager
 * under Mono: window longs are kept per window, regions are plain rectangles, and what cannot be
 * known here (a window's screen rectangle, a window DC) is reported as a failure, as Windows does
 * for a window it does not know.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { void *hdc; int32_t erase; RECT paint; int32_t restore, incupdate; uint8_t reserved[32]; } PAINTSTRUCT;

#define SLOTS 64
static struct { void *hwnd; int32_t index, value; } longs[SLOTS];

static int slot(void *hwnd, int32_t index, int create)
{
    int i, free_slot = -1;
    for (i = 0; i < SLOTS; i++) {
        if (longs[i].hwnd == hwnd && longs[i].index == index) return i;
        if (!longs[i].hwnd && free_slot < 0) free_slot = i;
    }
    if (create && free_slot >= 0) { longs[free_slot].hwnd = hwnd; longs[free_slot].index = index; }
    return create ? free_slot : -1;
}

int32_t GetWindowLong(void *hwnd, int32_t index) { int i = slot(hwnd, index, 0); return i < 0 ? 0 : longs[i].value; }
int32_t SetWindowLong(void *hwnd, int32_t index, int32_t value)
{
    int i = slot(hwnd, index, 1);
    int32_t old = i < 0 ? 0 : longs[i].value;
    if (i >= 0) longs[i].value = value;
    return old;
}

int32_t SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, uint32_t flags)
{ (void)hwnd; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags; return 1; }
int32_t SetForegroundWindow(void *hwnd) { return hwnd != NULL; }
int32_t GetWindowRect(void *hwnd, RECT *r) { (void)hwnd; if (r) memset(r, 0, sizeof *r); return 0; }
void *GetDCEx(void *hwnd, void *rgn, uint32_t flags) { (void)hwnd; (void)rgn; (void)flags; return NULL; }
int32_t ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; return hdc != NULL; }

void *CreateRectRgn(int l, int t, int r, int b)
{
    RECT *rgn = malloc(sizeof *rgn);
    if (rgn) *rgn = (RECT){ l, t, r, b };
    return rgn;
}
int32_t SelectClipRgn(void *hdc, void *rgn) { (void)rgn; return hdc ? 2 : 0; }
int32_t DeleteObject(void *obj) { return obj != NULL; }

/* There is no window DC to paint through: BeginPaint reports none, as it does on failure. */
void *BeginPaint(void *hwnd, PAINTSTRUCT *ps) { (void)hwnd; if (ps) memset(ps, 0, sizeof *ps); return NULL; }
int32_t EndPaint(void *hwnd, PAINTSTRUCT *ps) { (void)hwnd; (void)ps; return 1; }

/* SPI_GETSCREENSAVERRUNNING (114): no screen saver runs under this display. */
int32_t SystemParametersInfoW(int32_t action, int32_t param, int32_t *value, int32_t flags)
{ (void)param; (void)flags; if (action == 114 && value) { *value = 0; return 1; } return 0; }
int32_t SystemParametersInfo(int32_t action, int32_t param, int32_t *value, int32_t flags)
{ return SystemParametersInfoW(action, param, value, flags); }
int32_t SystemParametersInfoA(int32_t action, int32_t param, int32_t *value, int32_t flags)
{ return SystemParametersInfoW(action, param, value, flags); }

int32_t IsUserAnAdmin(void) { return geteuid() == 0; }
