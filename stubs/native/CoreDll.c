/*
 * Stand-in for CoreDll.dll (Windows CE core library), the entries called by
 * ObveDex.Mobile.App.Sound (PlaySound) and BaseTsuikaiMeasureForm (
 * QueryPerformanceCounter/Frequency).
 * There is no sound here: PlaySound plays nothing and reports success.
 * The performance counter is the system's monotonic clock in nanoseconds.
 */
#include <stdint.h>
#include <time.h>

/* Both managed forms (string and byte[]) bind here; the sound is not played. */
int PlaySound(const void *sound, void *hmod, int flags)
{
	(void)sound;
	(void)hmod;
	(void)flags;
	return 1;
}

int16_t QueryPerformanceFrequency(int64_t *freq)
{
	*freq = 1000000000LL;
	return 1;
}

int16_t QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;

	clock_gettime(CLOCK_MONOTONIC, &ts);
	*count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
	return 1;
}
