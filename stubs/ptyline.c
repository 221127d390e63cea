/*
 * Stand-in for the modem lines of a real serial port, so that Mono's System.IO.Ports.SerialPort can
 * open a pseudo-terminal (the module stand-in's ports). Mono's helper gets and sets DTR/RTS with
 * ioctls that a pty refuses ("Inappropriate ioctl for device"); loaded with LD_PRELOAD, this answers
 * those requests on a terminal as a serial line with a peer attached would (DSR, CTS and CD on; DTR
 * and RTS as last set, per fd) and passes every other call on unchanged.
 * Build: gcc -shared -fPIC -o stubs/ptyline.so stubs/ptyline.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAXFD 4096
static int lines[MAXFD];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r, e, *p;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	e = errno;
	if (r != -1 || (e != ENOTTY && e != EINVAL) || fd < 0 || fd >= MAXFD || !isatty(fd))
	{
		errno = e;
		return r;
	}
	p = (int *)arg;
	switch (request)
	{
	case TIOCMGET:
		*p = (lines[fd] & (TIOCM_DTR | TIOCM_RTS)) | TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;
		return 0;
	case TIOCMSET:
		lines[fd] = *p;
		return 0;
	case TIOCMBIS:
		lines[fd] |= *p;
		return 0;
	case TIOCMBIC:
		lines[fd] &= ~*p;
		return 0;
	case TIOCSBRK:
	case TIOCCBRK:
		return 0;
	}
	errno = e;
	return r;
}
