/* Stand-in for a real serial device's modem lines (test/development use only).
 * An LD_PRELOAD library: a pseudo-terminal has no modem lines, so the modem-line ioctls that Mono's SerialPort
 * makes on open (DTR, RTS) fail there with ENOTTY/EINVAL. This makes those ioctls succeed (TIOCMGET reports no
 * line set); every ioctl, these included, first goes to the real one via dlsym(RTLD_NEXT).
 * Built by serial-device.sh. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL))
    {
        switch (request)
        {
        case TIOCMGET:
            *(int *)arg = 0;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return result;
}
