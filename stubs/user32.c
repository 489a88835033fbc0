/* Stand-in for Windows' user32: MessageBoxTimeout prints each box as a line on standard output and
   answers it with its first button, or after a timeout with 32000. One box at a time: its caption
   and style are kept for FindWindow, GetWindowLong and SetWindowLong. */
#include <stdio.h>
#include <string.h>
#include <time.h>

static char caption[256];
static volatile int style, up;

int MessageBoxTimeout(void *hWnd, const char *text, const char *cap, unsigned type, short lang, int ms)
{
	static const int first[16] = {1, 1, 3, 6, 6, 4, 2};
	snprintf(caption, sizeof caption, "%s", cap);
	style = type;
	printf("[%s] %s (0x%X)\n", cap, text, type);
	fflush(stdout);
	if (ms <= 0)
		return first[type & 15];
	struct timespec t = {ms / 1000, ms % 1000 * 1000000L};
	up = 1;
	while (nanosleep(&t, &t))
		; /* woken early by a signal: sleep the rest */
	up = 0;
	return 32000;
}

void *FindWindow(const char *cls, const char *title)
{
	return up && title && !strcmp(title, caption) ? caption : NULL;
}

int GetWindowLong(void *hWnd, int index)
{
	return style;
}

int SetWindowLong(void *hWnd, int index, int value)
{
	int old = style;
	style = value;
	return old;
}

void *GetForegroundWindow(void)
{
	return NULL;
}
