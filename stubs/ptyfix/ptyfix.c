/*
 * Stand-in for the modem-control lines of a real serial port (LD_PRELOAD library).
 *
 * Mono's SerialPort.Open sets DTR/RTS with TIOCMGET/TIOCMSET (and TIOCMBIS/TIOCMBIC), which a
 * Linux pseudo-terminal refuses with ENOTTY, so Open fails with "Inappropriate ioctl for device".
 * This wraps ioctl(): for those four requests a real failure with ENOTTY becomes success
 * (TIOCMGET reports no line set). Everything else goes to the real ioctl untouched.
 *
 * Use: LD_PRELOAD=stubs/bin/libptyfix.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}
