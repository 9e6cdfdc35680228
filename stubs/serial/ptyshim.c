/*
 * Stand-in for serial hardware (not part of the program): loaded with LD_PRELOAD into Mono, it
 * lets System.IO.Ports.SerialPort open one end of a socat pty pair, which serves as the cable.
 * A pty has no parity and no modem lines, so PARENB/PARODD are cleared before the real
 * tcsetattr, and the modem-line ioctls answer success where the pty answers ENOTTY.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    struct termios copy = *t;

    if (!real)
        real = dlsym(RTLD_NEXT, "tcsetattr");
    copy.c_cflag &= ~(PARENB | PARODD);
    return real(fd, action, &copy);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = dlsym(RTLD_NEXT, "ioctl");
    result = real(fd, request, arg);
    if (result < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
