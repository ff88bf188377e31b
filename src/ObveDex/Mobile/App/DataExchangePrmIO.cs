/*
 * Keeps the import and export folder paths in four registry values under the Project key, with a
 * separate USB-memory slot next to each regular path. Read loads all four values. The Set methods
 * send a path that matches PathUtility.USBMemoryPath to the USB slot only. Any other path becomes
 * the regular path, clears the USB slot and is saved. The Get methods prefer the USB folder while
 * it exists, then fall back to the regular path or to PathDefault, and save to the registry
 * whenever they reset a value.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	internal class DataExchangePrmIO
	{
		/// <summary>
		/// プロジェクトのレジストリキー
		/// </summary>
		private const string RegProjectKey = "Project";
		/// <summary>
		/// インポートパスのレジストリ名
		/// </summary>
		private const string RegImportPath = "ImportPath";
		/// <summary>
		/// インポートパス(USB)のレジストリ名
		/// </summary>
		private const string RegImportPathUSB = "ImportPathUSB";
		/// <summary>
		/// エクスポートパスのレジストリ名
		/// </summary>
		private const string RegExportPath = "ExportPath";
		/// <summary>
		/// エクスポートパス(USB)のレジストリ名
		/// </summary>
		private const string RegExportPathUSB = "ExportPathUSB";


		/// <summary>
		/// インポートパス
		/// </summary>
		public string PathImport
		{
			get;
			set;
		}
		/// <summary>
		/// インポートパス(USB)
		/// </summary>
		public string PathImportUSB
		{
			get;
			set;
		}
		/// <summary>
		/// エクスポートパス
		/// </summary>
		public string PathExport
		{
			get;
			set;
		}
		/// <summary>
		/// エクスポートパス(USB)
		/// </summary>
		public string PathExportUSB
		{
			get;
			set;
		}

		/// <summary>
		/// パラメータ読込
		/// </summary>
		/// <returns></returns>
		public void Read()
		{
			// Regular paths are read with PathDefault as the fallback argument, and USB slots with
			// an empty string.
			PathImport = (string)RegistryMgr.GetValue(RegProjectKey, RegImportPath, PathDefault);
			PathImportUSB = (string)RegistryMgr.GetValue(RegProjectKey, RegImportPathUSB, string.Empty);
			PathExport = (string)RegistryMgr.GetValue(RegProjectKey, RegExportPath, PathDefault);
			PathExportUSB = (string)RegistryMgr.GetValue(RegProjectKey, RegExportPathUSB, string.Empty);
		}

		/// <summary>
		/// パラメータ書込
		/// </summary>
		/// <returns></returns>
		public void Write()
		{
			RegistryMgr.SetValue(RegProjectKey, RegImportPath, PathImport);
			RegistryMgr.SetValue(RegProjectKey, RegImportPathUSB, PathImportUSB);
			RegistryMgr.SetValue(RegProjectKey, RegExportPath, PathExport);
			RegistryMgr.SetValue(RegProjectKey, RegExportPathUSB, PathExportUSB);
		}
		/// <summary>
		/// エクスポートパスをセットする
		/// </summary>
		/// <param name="path"></param>
		public void SetExportPath(string path)
		{
			// A USB path only updates the in-memory slot and is not written here, so the registry
			// keeps the last regular path. A non-USB path replaces the regular path and clears the
			// USB slot before saving.
			if (IsUSBMemoryPath(path))
			{
				PathExportUSB = path;
			}
			else
			{
				PathExport = path;
				PathExportUSB = string.Empty;
				Write();
			}
		}
		/// <summary>
		/// エクスポートパスを取得する
		/// </summary>
		/// <returns></returns>
		public string GetExportPath()
		{
			// If the USB stick was removed, Directory.Exists fails, the slot is cleared and saved,
			// and the regular path is returned without an existence check.
			if (PathExportUSB != string.Empty)
			{
				if (Directory.Exists(PathExportUSB))
				{
					return PathExportUSB;
				}
				PathExportUSB = string.Empty;
				Write();
				return PathExport;
			}

			// A regular path that itself matches the USB pattern is replaced by the default, so a
			// stale stick path is not offered.
			if (IsUSBMemoryPath(PathExport))
			{
				PathExport = PathDefault;
				Write();
				return PathExport;
			}

			// Example: if the saved folder was deleted, PathExport becomes PathDefault, is saved,
			// and is returned.
			if (Directory.Exists(PathExport))
			{
				return PathExport;
			}
			PathExport = PathDefault;
			Write();
			return PathExport;
		}
		/// <summary>
		/// インポートパスをセットする
		/// </summary>
		/// <param name="path"></param>
		public void SetImportPath(string path)
		{
			if (IsUSBMemoryPath(path))
			{
				PathImportUSB = path;
			}
			else
			{
				PathImport = path;
				PathImportUSB = string.Empty;
				Write();
			}
		}
		/// <summary>
		/// インポートパスを取得する
		/// </summary>
		/// <returns></returns>
		public string GetImportPath()
		{
			if (PathImportUSB != string.Empty)
			{
				if (Directory.Exists(PathImportUSB))
				{
					return PathImportUSB;
				}
				// Unlike the export side, a missing USB folder here also resets the regular import
				// path to the default.
				PathImportUSB = string.Empty;
				PathImport = PathDefault;
				Write();
				return PathImport;
			}

			// The import side has no USB-pattern check on the regular path, only an existence
			// check.
			if (Directory.Exists(PathImport))
			{
				return PathImport;
			}
			PathImport = PathDefault;
			Write();
			return PathImport;
		}

		/// <summary>
		/// デフォルトパスを取得する
		/// My Docs\ソフトウェア名
		/// </summary>
		public static string PathDefault
		{
			get
			{
				// The value is recomputed on every access and is returned by the Get methods
				// without checking that the folder exists.
				string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				return Path.Combine(mydocs, JobInfoPrmIO.SoftwareName);
			}
		}

		/// <summary>
		/// USBメモリのパスかどうかを判定する
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		internal static bool IsUSBMemoryPath(string path)
		{
			// path must not be null, because Regex.Match throws ArgumentNullException on null
			// input. A match anywhere in the string counts unless the pattern is anchored.
			Match m = Regex.Match(path, PathUtility.USBMemoryPath);
			return m.Success;
		}
	}
}
