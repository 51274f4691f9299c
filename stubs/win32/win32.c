/* Stand-in for the Windows system calls the program P/Invokes (Kernel32.dll GetTickCount, User32.dll SendMessage),
   built by gcc into libwin32.so beside PdfEditor.exe and mapped to those DLL names by <dllmap> in app.config. */
#include <errno.h>
#include <stdint.h>
#include <time.h>

/* Milliseconds since the system started, wrapping around after 49.7 days like Windows' 32-bit count. */
uint32_t GetTickCount(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint32_t)((uint64_t)now.tv_sec * 1000u + (uint64_t)now.tv_nsec / 1000000u);
}

/* There are no Windows windows here for a message to reach (the program's windows belong to Mono's X11 WinForms):
   like Windows for a handle that names no window, nothing is delivered, the answer is 0 and the last error is set. */
int SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    errno = EINVAL;
    return 0;
}
