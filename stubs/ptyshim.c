/*
 * Stand-in shim (stubs/), loaded with LD_PRELOAD by stubs/run.sh: lets Mono's SerialPort open the
 * relay board stand-in's pseudo-terminal. Mono asks the modem lines with TIOCMGET and TIOCMSET
 * when it opens a port, a pty answers ENOTTY, and Mono forgives only EINVAL there. This turns
 * ENOTTY from those two requests into success, TIOCMGET reporting no lines.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int rc;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return rc;
}
