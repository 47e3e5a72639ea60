/* Stand-in for the Windows kernel32.dll on Linux/Mono: only the functions the suite's programs call
   through DllImport on the jobs that reach them. Mapped by a dllmap (dll="Kernel32.dll"
   target="libkernel32.so") in the .config of the assembly that declares the import (Alvorio.QB).
   _lopen: opens the file in the mode asked (OF_READ 0, OF_WRITE 1, OF_READWRITE 2; the OF_SHARE_*
   flags have no meaning here) and returns its handle, or HFILE_ERROR (-1) when it cannot be opened.
   009's IsFileOpen counts such a file as open in another program.
   CloseHandle: closes a handle _lopen returned; nonzero when it was closed.
   QueryPerformanceCounter / QueryPerformanceFrequency: the monotonic clock in nanoseconds and its
   ticks per second (009's ComFunction.GetStartTick/GetSpanSecond time the bill forms' steps with them). */
#include <fcntl.h>
#include <stdint.h>
#include <time.h>
#include <unistd.h>

intptr_t _lopen(const char *lpPathName, int iReadWrite)
{
    int flags;
    switch (iReadWrite & 3)
    {
    case 1: flags = O_WRONLY; break;
    case 2: flags = O_RDWR; break;
    default: flags = O_RDONLY; break;
    }
    return open(lpPathName, flags);
}

int CloseHandle(intptr_t hObject)
{
    return close((int)hObject) == 0;
}

int QueryPerformanceCounter(int64_t *lpPerformanceCount)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *lpPerformanceCount = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}

int QueryPerformanceFrequency(int64_t *lpFrequency)
{
    *lpFrequency = 1000000000;
    return 1;
}
