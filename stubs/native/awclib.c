/*
 * Stand-in for awclib.dll (the controller's device library), the entry bound by
 * ObveDex.Mobile.App.awclib (GetSerialNumber).
 * The unit serial number is read from the environment variable OBVEDEX_DEVICE_SERIAL, or is
 * "0000000000" when it is unset. The managed char[] is passed with the default (ANSI) charset,
 * one byte per char; size counts chars and the string is NUL-terminated within it.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

int GetSerialNumber(char *serial, uint32_t size)
{
	const char *value = getenv("OBVEDEX_DEVICE_SERIAL");
	size_t len;

	if (value == NULL)
		value = "0000000000";
	len = strlen(value);
	if (len > size - 1)
		len = size - 1;
	memcpy(serial, value, len);
	serial[len] = '\0';
	return 1;
}
