/* Stand-in for Windows API functions (see README.md): shared helpers of the per-part files. */
#include <stdint.h>
#include <stddef.h>

/* kernel32 CloseHandle, for the handles the stand-ins hand out (they own no resources). */
int32_t CloseHandle(void *handle)
{
    return handle != NULL;
}

/* user32 SendMessage: this process has no windows, so no window procedure answers. */
intptr_t SendMessage(void *window, uint32_t message, intptr_t wparam, intptr_t lparam)
{
    return 0;
}
