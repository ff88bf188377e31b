/*
 * Reads and writes job settings as registry values, mostly under the "Project" key, through
 * RegistryMgr, and derives job folders and file paths from them. GetJobPath picks the working
 * folder: it uses the stored USB folder if that directory exists; otherwise it uses the normal
 * JobPath unless that path matches the USB pattern or is missing, in which case it resets JobPath
 * to the Personal\SoftwareName default. SetJobPath routes a path to the USB value or the normal
 * value using IsUSBMemoryPath. JobFullPath turns a stored file that no longer exists into an empty
 * string, and JobName and LastWriteTime build on that.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ジョブ情報パラメータ　入出力クラス
	/// </summary>
	public static class JobInfoPrmIO
	{
		const string m_packageKey = @"Settings\Security"; //レジストリのキー
		const string m_projectKey = @"Project";         //レジストリのキー
		const string m_JobFilePathValue = "JobFilePath";      //レジストリの値
		const string m_DefaultJobPathValue = "DefaultJobPath";  //レジストリの値
		const string m_DefaultCEJobPathValue = "DefaultCEJobPath";  //レジストリの値

		const string m_DefaultJobPathUSBValue = "DefaultJobPathUSB";  //レジストリの値
		const string m_LoadFilePathValue = "LoadFilePath";  //レジストリの値
		const string m_JobChangedValue = "JobChanged";
		const string m_DeleteOldJobValue = "DeleteOldJob";

		public static DateTime LastWriteTime
		{
			get
			{
				string path = JobFullPath;
				// No saved job reads the same as a missing file does.
				if (string.IsNullOrEmpty(path)) { return DateTime.FromFileTime(0); }
				return File.GetLastWriteTime(path);
			}
		}

		public static void WriteCurrentJobKey()
		{
			RecentJobInfo.WriteCurrentJobKey(-1, false);
		}

		public static string JobFileExt
		{
			get{return ".moj";}
		}

		public static string LogFileExt
		{
			get { return ".log"; }
		}

		public static int ComboBox_JobTypeSelected
		{
			get
			{
				// The unboxing cast throws InvalidCastException if the stored value is not an int.
				return (int)RegistryMgr.GetValue(@"App\Data\DspStatus", "ComboBoxJobTypeSelected", 0);
			}
			set
			{
				RegistryMgr.SetValue(@"App\Data\DspStatus", "ComboBoxJobTypeSelected", value);
			}
		}

		static string m_LogFileFullPath;
		public static string LogFileFullPath
		{
			get { return m_LogFileFullPath; }
			internal set { m_LogFileFullPath = value; }
		}

		public static bool JobChanged
		{
			get
			{
				// Any stored value other than 0 reads as true, and 1 is passed as the fallback.
				int i = (int)RegistryMgr.GetValue(m_projectKey, m_JobChangedValue, 1);
				if (i == 0){return false;}
				return true;
			}
			set
			{
				int i = 0;
				if (value == true){ i = 1; }
				else { i = 0; }
				RegistryMgr.SetValue(m_projectKey, m_JobChangedValue, i);
			}
		}

		public static bool DeleteOldJob
		{
			get
			{
				// Only exactly 1 reads as true, so a stored 2 reads false here but would read true
				// for JobChanged.
				int i = (int)RegistryMgr.GetValue(m_projectKey, m_DeleteOldJobValue, 1);
				if (i == 1) { return true; }
				return false;
			}
			set
			{
				int i = (value == true ? 1 : 0);
				RegistryMgr.SetValue(m_projectKey, m_DeleteOldJobValue, i);
			}
		}

		public static string JobPath
		{
			get
			{
				//文字列の値をパス情報に戻してから文字列に変更
				var path = (string)RegistryMgr.GetValue(m_projectKey, m_DefaultJobPathValue, JobDefaultPath);
				// The stored value may name a file, in which case its folder is returned; a
				// missing folder is created, so reading this property can change the disk.
				if (File.Exists(path))
				{
					path = Path.GetDirectoryName(path);
				}
				else if (Directory.Exists(path) == false)
				{
                    if (!DesignSupport.IsDesignMode)
                        Directory.CreateDirectory(path);
				}
				return path;
			}
			set
			{
				string tmp = value;
				if (JobDefaultPath == value) { tmp = null; }//デフォルトのジョブの場所を設定した場合はnullを保存しておく（ジョブの場所が変更された場合に追従できるように）
				RegistryMgr.SetValue(m_projectKey, m_DefaultJobPathValue, tmp);
			}
		}

		public static string JobCEPath
		{
			get
			{
				return (string)RegistryMgr.GetValue(m_projectKey, m_DefaultCEJobPathValue, JobCEDefaultPath);
			}
			set
			{
				RegistryMgr.SetValue(m_projectKey, m_DefaultCEJobPathValue, value);
			}
		}

		/// <summary>
		/// Builds the same string as PathDefault, so assigning PathDefault to JobPath stores null.
		/// </summary>
		static string JobDefaultPath
		{
			get
			{
				return Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), SoftwareName);
			}
		}

		//USBメモリに保存されるかは分からないが
		//念のために保持しておく
		static string JobCEDefaultPath
			{
				get
				{
					return @"\My Documents\LANDRiV";
				}
			}

		/// <summary>
		/// USB機器上のパスを返す
		/// </summary>
		public static string JobPathUSB
		{
			get
			{
				return (string)RegistryMgr.GetValue(m_projectKey, m_DefaultJobPathUSBValue, string.Empty);
			}
			set
			{
				RegistryMgr.SetValue(m_projectKey, m_DefaultJobPathUSBValue, value);
			}
		}

		public static string JobFullPath
		{
			get
			{
				//ジョブファイル名設定
				string JobFullPath = (string)RegistryMgr.GetValue(m_projectKey, m_JobFilePathValue, "");
				// File.Exists is false for an empty string, so nothing stored and a deleted file
				// both give string.Empty.
				if (File.Exists(JobFullPath) == false)
				{
					//ジョブファイルが存在しないなら初期化
					JobFullPath = string.Empty;
				}
				return JobFullPath;
			}
			set
			{
				RegistryMgr.SetValue(m_projectKey, m_JobFilePathValue, value);
			}
		}

		internal static string XmlFullPath
		{
			get
			{
				//ジョブファイル名設定
				return (string)RegistryMgr.GetValue(m_projectKey, m_LoadFilePathValue, string.Empty);
			}
			set
			{
				RegistryMgr.SetValue(m_projectKey, m_LoadFilePathValue, value);
			}
		}

		public static string JobName
		{
			get
			{
				// Returns an empty string when JobFullPath is empty.
				return Path.GetFileNameWithoutExtension(JobFullPath);
			}
		}

		public static string SoftwareName
		{
			get
			{
				return "LANDRiV Office";
			}
		}

		public static void SetJobPath(string path)
		{
			// A USB path is stored only in JobPathUSB and JobPath is left as it was, so GetJobPath
			// can fall back to it when the USB folder disappears.
			if (IsUSBMemoryPath(path))
			{
				//USBメモリのパスを設定
				JobPathUSB = path;
			}
			else
			{
				JobPath = path;
				// Clearing the USB value makes GetJobPath take the normal-path branch.
				JobPathUSB = string.Empty;	//USBメモリのパスを初期化
			}
		}

		/// <summary>
		/// USB機器を競合させないでパス情報を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetJobPath()
		{
			//通常のパス情報の取得
			var path = JobPath;

			//USBメモリのパス情報取得
			var usbPath = JobPathUSB;
			if (usbPath != string.Empty)
			{
				//USB機器内のパスが存在するならそちらを使います
				if (Directory.Exists(usbPath))
				{
					return usbPath;
				}
				//USB機器がフォーマットされた場合は
				//USB機器のパスを消去して
				//通常パスを使うようにします
				JobPathUSB = string.Empty;
				// The normal path is returned as read, without the USB-pattern and existence
				// checks of the other branch.
				return path;
			}
			else
			{
				//USBメモリ内のパスを持っていなくても
				//通常パス「JobPath」が、万が一USB機器内を指していたら
				//デフォルトパスを返すようにします
				if (IsUSBMemoryPath(path))
				{
					// Because PathDefault equals JobDefaultPath, the setter stores null rather
					// than the literal folder.
					JobPath = PathDefault;
					return PathDefault;
				}
				//存在チェック　無かったらデフォルトのパスを返す
				if (Directory.Exists(path)){ return path; }
			}
			//通常パスを初期化
			JobPath = PathDefault;
			return PathDefault;
		}

		public static string PathDefault
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					JobInfoPrmIO.SoftwareName);
			}
		}

		/// <summary>
		/// USB機器内のパスかチェックする
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		internal static bool IsUSBMemoryPath(string path)
		{
			// PathUtility.USBMemoryPath is used as a regex pattern and a match anywhere in the
			// string counts unless the pattern is anchored; a null path throws
			// ArgumentNullException.
			return Regex.Match(path, PathUtility.USBMemoryPath).Success;
		}
	}
}
