/* Stand-in for Windows' user32.dll and gdi32.dll, which cannot be had on Linux: the four
   functions that GetDPI's Main calls, answered from the X server's default display. */
#include <X11/Xlib.h>

#define LOGPIXELSX 88
#define LOGPIXELSY 90

/* X does not virtualise DPI, so every process is already DPI-aware. */
int SetProcessDPIAware(void)
{
	return 1;
}

/* The DC of the whole screen is the display itself. */
void *GetDC(void *hWnd)
{
	return XOpenDisplay(NULL);
}

/* Pixels per inch of the default screen, from its size in pixels and in millimetres. */
int GetDeviceCaps(void *hDc, int nIndex)
{
	Display *display = hDc;
	int screen;

	if (display == NULL)
		return 0;
	screen = DefaultScreen(display);
	if (nIndex == LOGPIXELSX)
		return (int)(DisplayWidth(display, screen) * 25.4 / DisplayWidthMM(display, screen) + 0.5);
	if (nIndex == LOGPIXELSY)
		return (int)(DisplayHeight(display, screen) * 25.4 / DisplayHeightMM(display, screen) + 0.5);
	return 0;
}

int ReleaseDC(void *hWnd, void *hDc)
{
	if (hDc == NULL)
		return 0;
	XCloseDisplay(hDc);
	return 1;
}
