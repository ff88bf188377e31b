/*
 * Stand-in for Imm32.dll (input method manager), the entries bound by KeySender (
 * ImmGetContext/ImmSetOpenStatus/ImmReleaseContext) and InputMethod (whose four
 * declarations all bind to the entry "SetWindowPos").
 * There is no input method here: no window has an input context, and nothing can be opened,
 * closed or read.
 */
#include <stdint.h>

void *ImmGetContext(void *hwnd)
{
	(void)hwnd;
	return 0;
}

int ImmReleaseContext(void *hwnd, void *himc)
{
	(void)hwnd;
	(void)himc;
	return 0;
}

/* Bound both as (hIMC) and as (hIMC, fOpen). */
int ImmSetOpenStatus(void *himc, int open)
{
	(void)himc;
	(void)open;
	return 0;
}

/* Bound as (hIMC), (hIMC, bool), (hIMC, uint, uint) and (hIMC, ref uint, ref uint). */
int SetWindowPos(void *himc, uintptr_t a, uintptr_t b)
{
	(void)himc;
	(void)a;
	(void)b;
	return 0;
}
