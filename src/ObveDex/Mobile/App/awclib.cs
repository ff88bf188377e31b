/*
 * Fetches the unit serial number through a native call into a 100-char buffer. It returns the
 * characters before the first null, or all 100 if there is none.
 */
using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.App
{
	public class awclib
	{
		[DllImport("awclib.dll", EntryPoint = "GetSerialNumber", SetLastError = true)]
		static extern bool AWCLIB_GetSerialNumber(char[] unitSerialNumber, uint size);

		public static string GetSerialNumber()
		{
			char[] sn = new char[100];

			awclib.AWCLIB_GetSerialNumber(sn, 100);

			string tmp = String.Empty;

			foreach(var c in sn) {
				if (c == '\0') {
					break;
				}
				tmp += c;
			}

			return tmp;
		}
	}
}
