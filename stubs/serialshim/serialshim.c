/* LD_PRELOAD shim that lets Mono's SerialPort open a pseudo-terminal (the stand-in board's).
   Opening sets the modem lines (TIOCMGET/TIOCMSET) and, for baud rates such as 2,000,000, a
   custom divisor (TIOCGSERIAL/TIOCSSERIAL); a pty refuses these with ENOTTY. Exactly those
   requests then succeed, the reads filling zeros. Every other call is passed on unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMGET:
            memset(arg, 0, sizeof(int));
            return 0;
        case TIOCGSERIAL:
            memset(arg, 0, sizeof(struct serial_struct));
            return 0;
        case TIOCMSET:
        case TIOCSSERIAL:
            return 0;
        }
    }
    return result;
}
