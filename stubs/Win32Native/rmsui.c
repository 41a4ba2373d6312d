/* Stand-in for the Windows API functions that the desktop program RMS_UI (003_RMSUI) declares with
 * [DllImport] (kernel32, user32, USBUT); see README.md. The performance counter is a real monotonic
 * clock; the window functions answer as a desktop that has no such window; the screen saver flag
 * is kept here; no UT board is attached. */
#include <stdint.h>
#include <stddef.h>
#include <time.h>

/* kernel32: the counter counts nanoseconds of CLOCK_MONOTONIC, so the frequency is 10^9 per second.
 * Weak, as another part's file may define the same pair. */
__attribute__((weak)) int32_t QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    if (count == NULL || clock_gettime(CLOCK_MONOTONIC, &ts) != 0)
        return 0;
    *count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}

__attribute__((weak)) int32_t QueryPerformanceFrequency(int64_t *frequency)
{
    if (frequency == NULL)
        return 0;
    *frequency = 1000000000LL;
    return 1;
}

/* user32: no window is found, none is in the foreground, and calls on a window do nothing. */
void *GetForegroundWindow(void) { return NULL; }
void *FindWindow(const void *className, const void *windowName) { return NULL; }
void *FindWindowW(const void *className, const void *windowName) { return NULL; }
int32_t SetForegroundWindow(void *hWnd) { return 0; }
int32_t SetWindowPos(void *hWnd, void *hWndInsertAfter, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags) { return 0; }
intptr_t SendMessageA(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }
intptr_t SendMessageW(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* user32: SPI_GETSCREENSAVEACTIVE (16) reads and SPI_SETSCREENSAVEACTIVE (17) sets the screen saver flag. */
static int32_t screenSaverActive = 1;

int32_t SystemParametersInfo(uint32_t action, uint32_t param, void *pvParam, uint32_t winIni)
{
    if (action == 16 && pvParam != NULL)
    {
        *(int32_t *)pvParam = screenSaverActive;
        return 1;
    }
    if (action == 17)
    {
        screenSaverActive = param != 0;
        return 1;
    }
    return 0;
}

int32_t SystemParametersInfoA(uint32_t action, uint32_t param, void *pvParam, uint32_t winIni) { return SystemParametersInfo(action, param, pvParam, winIni); }
int32_t SystemParametersInfoW(uint32_t action, uint32_t param, void *pvParam, uint32_t winIni) { return SystemParametersInfo(action, param, pvParam, winIni); }

/* USBUT: the UT board's driver call; with no board attached it answers -1. */
int32_t USBUTParms(int32_t mode, int32_t reserved, int32_t wParam, int32_t lParam) { return -1; }
