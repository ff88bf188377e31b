/*
 * Stand-in for MiscParts.dll, the controller's native UI helper library, as called by
 * ObveDex.Mobile.Common.DPITool and ObveDex.Mobile.UIParts.MesBoxTimerForm.
 * The screen here is a 96 dpi desktop screen, so every size stays as the form gives it.
 * The timed message box has no window here: it takes its time and is closed.
 */
#include <time.h>

int DpiX(void)
{
	return 96;
}

int ChangeSizeX(int x)
{
	return x;
}

int ChangeSizeY(int y)
{
	return y;
}

int GetWidth(int width)
{
	return width;
}

int GetHeight(int height)
{
	return height;
}

static void wait_ms(int ms)
{
	struct timespec ts;

	if (ms <= 0)
		return;
	ts.tv_sec = ms / 1000;
	ts.tv_nsec = (long)(ms % 1000) * 1000000L;
	while (nanosleep(&ts, &ts) != 0)
		;
}

/* The box is shown for timeout ms and closes itself; the caller takes no result. */
void MessageBoxTimer(const char *message, const char *caption, int timeout, int icon)
{
	(void)message;
	(void)caption;
	(void)icon;
	wait_ms(timeout);
}

void MessageBoxTimerCoord(const char *title, const char *message, const char *caption, int timeout)
{
	(void)title;
	(void)message;
	(void)caption;
	wait_ms(timeout);
}
