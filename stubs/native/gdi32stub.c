/*
 * Stand-in for gdi32.dll, the entry bound by InputPanel (DeleteObject).
 * The program holds no GDI objects here; deleting one succeeds.
 */
int DeleteObject(void *hobject)
{
	(void)hobject;
	return 1;
}
