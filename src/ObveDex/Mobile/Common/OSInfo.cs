/*
 * Classifies the OS captured from Environment.OSVersion at type load: Windows CE by major version
 * (6 and up, 5, anything lower as WINCE4), all three Win32 platform IDs as WIN32, and everything
 * else as OTHER.
 */
using System;

namespace ObveDex.Mobile.Common
{
	public static class OSInfo
	{
		public enum OStype
		{
			WINCE6,
			WINCE5,
			WINCE4,
			WIN32,
			OTHER
		}

		private static OperatingSystem m_os = Environment.OSVersion;

		public static OStype osType
		{
			get
			{
				switch (m_os.Platform)
				{
				case PlatformID.WinCE:
					if (m_os.Version.Major >= 6)
					{
						return OStype.WINCE6;
					}
					if (m_os.Version.Major == 5)
					{
						return OStype.WINCE5;
					}
					return OStype.WINCE4;
				case PlatformID.Win32NT:
				case PlatformID.Win32S:
				case PlatformID.Win32Windows:
					return OStype.WIN32;
				default:
					return OStype.OTHER;
				}
			}
		}
	}
}
