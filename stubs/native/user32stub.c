/*
 * Stand-in for user32.dll, the entries called by MesBox.MessageBoxEx, which hooks the
 * message box window to centre it on the active window.
 * There is no Windows window manager here: no window is active, so MessageBoxEx sets no hook
 * and shows the plain message box. The other entries find no window and no hook.
 */
#include <stdint.h>

void *GetActiveWindow(void)
{
	return 0;
}

int GetWindowRect(void *hwnd, int32_t *rect)
{
	(void)hwnd;
	(void)rect;
	return 0;
}

int MoveWindow(void *hwnd, int x, int y, int width, int height, int repaint)
{
	(void)hwnd;
	(void)x;
	(void)y;
	(void)width;
	(void)height;
	(void)repaint;
	return 0;
}

void *SetWindowsHookEx(int id_hook, void *proc, void *hinstance, int thread_id)
{
	(void)id_hook;
	(void)proc;
	(void)hinstance;
	(void)thread_id;
	return 0;
}

intptr_t CallNextHookEx(void *hhook, int code, intptr_t wparam, intptr_t lparam)
{
	(void)hhook;
	(void)code;
	(void)wparam;
	(void)lparam;
	return 0;
}

int UnhookWindowsHookEx(void *hhook)
{
	(void)hhook;
	return 0;
}
