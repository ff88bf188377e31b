/*
 * Reads a 32-bit package value from the registry setting Settings\Security\Package, caches it, and
 * answers feature checks against its bits, with the low 16 bits as the application part. Reset
 * clears the cache so the next read of Package goes back to the registry.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	// ***** Ver1.50 ******
	/// <summary> アプリケーションIDのパック管理 </summary>
	/// <remarks>
	/// TSシリーズでは、アプリケーションを制限するするのにIDが必要。
	/// IDの管理は0xFFFF以上のビットということで、パックという概念をつくり、
	/// 1つの4バイトでアプリケーションIDとパックを管理する
	/// </remarks>
	public class AppPackageTool
	{
		private static uint m_Package = 0;

		/// <summary> パック情報、このプロパティを初めて読んだときにレジストリから取得 </summary>
		public static uint Package
		{
			get
			{
				// Zero also means "not loaded", so a stored value of 0 is read from the registry
				// again on every access.
				if (m_Package == 0)
				{
					m_Package = (uint)(int)RegistryMgr.GetValue(@"Settings\Security", "Package", 0);
				}
				return m_Package;
			}
		}
		/// <summary> アプリケーションのパックのみ取得する。 </summary>
		public static uint PackageAprication
		{
			get { return Package & 0xFFFF; }
		}

		public static uint GetApricationFromPackage(uint package)
		{
			// Keeps only the low 16 bits, e.g. 0x00030012 gives 0x0012.
			return package & 0xFFFF;
		}

		public static void Reset()
		{
			m_Package = 0;
		}

		public static bool CheckPackage(AppPackage packageType)
		{
			// True when any bit of packageType is also set in Package.
			if ((Package & (uint)packageType) == 0) return false;
			return true;
		}

		/// <summary>
		/// These three checks return constants without reading Package.
		/// </summary>
		public static bool CheckPackageTsuikai()
		{
			return true;
		}

		public static bool CheckPackageAutoFocus()
		{
			return false;
		}

		public static bool CheckPackageRoad()
		{
			return true;
		}
	}
}
