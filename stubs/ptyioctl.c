/* Stand-in support for the radio's serial port (stubs/radio.py), not part of the programs.
 * Loaded with LD_PRELOAD into the program or the test run. Mono's SerialPort sets DTR and RTS when
 * it opens a port, and a pseudo-terminal refuses those modem-line ioctls. Here TIOCMGET, TIOCMSET,
 * TIOCMBIS and TIOCMBIC succeed on a terminal that refuses them (TIOCMGET reports no lines set);
 * every other call goes to the real ioctl.
 * Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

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
    if (result < 0 && (errno == ENOTTY || errno == EINVAL) && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
