/*
 * Decides on the first read of IsDesignMode whether code runs inside a designer, then caches the
 * answer: design time holds when LicenseManager reports design-time usage or the process is named
 * devenv, compared case-insensitively.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace ObveDex.Mobile.Common
{
	public static class DesignSupport
	{
		private static bool checkedField;

		private static bool designModeField;

		public static bool IsDesignMode
		{
			get
			{
				if (!checkedField)
				{
					CheckDesignMode();
				}
				return designModeField;
			}
		}

		private static void CheckDesignMode()
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				designModeField = true;
			}
			else if (Process.GetCurrentProcess().ProcessName.ToUpper().Equals("DEVENV"))
			{
				designModeField = true;
			}
			else
			{
				designModeField = false;
			}
			checkedField = true;
		}
	}
}
