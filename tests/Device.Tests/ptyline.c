/*
 * Test helper, preloaded into the daemon by Device.Tests: lets Mono's SerialPort open a
 * pseudo-terminal as the device's serial port. A pseudo-terminal has no modem lines, so the
 * modem-line requests SerialPort makes when it opens the port (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC)
 * are answered here with no line set instead of failing.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
