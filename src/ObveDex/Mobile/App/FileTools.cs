/*
 * Static helpers for checking file names, confirming overwrites and building default file names,
 * which report problems to the user through MesBox. CheckFileName rejects an empty name or one
 * containing an invalid path character, a backslash, a colon or a slash. GetDefaultFileName
 * returns the first free name built from a base name, the current date and a counter.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ファイル関連処理の実装を行います。
	/// </summary>
	public class FileTools
	{
		/// <summary>入力されたファイル名の形式が正しいかを確認します。</summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>true:正常, false:ファイル名不正</returns>
		public static bool CheckFileName(String fileName)
		{
			// Only the empty string is caught here. Null goes on to CheckFileNameInvalidString,
			// which returns true for it.
			if(fileName == string.Empty)
			{
				UIParts.MesBox.Show(Mobile.App.Properties.Resources.WarMes_InputFileName,MessageBoxIcon.Warning);
				return false;
			}

			if(!CheckFileNameInvalidString(fileName))
			{
				UIParts.MesBox.Show(Mobile.App.Properties.Resources.WarMes_InvalidStringInput, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		/// <summary>ファイルを上書き保存する確認のメッセージを表示します</summary>
		/// <param name="fullPath">ファイルのパス</param>
		/// <returns>true...上書きする false...上書きしない</returns>
		public static bool CheckOverWrite(string fullPath)
		{
			if(IsFileExists(fullPath))
			{
				// Any answer other than Yes means the file is not overwritten.
				if(DialogResult.Yes != UIParts.MesBox.Show(Mobile.App.Properties.Resources.QueMes_OverWrite, MessageBoxIcon.Question))
				{
					return false;
				}
				return true;
			}
			return true;
		}
		/// <summary>ファイルへの出力が完了し作成されたメッセージを表示する。</summary>
		public static void ShowFileOutputMessage()
		{
			UIParts.MesBoxTimerForm.ShowRecordedMessage(Mobile.App.Properties.Resources.InfoMes_FileOutputComplete);
		}

		/// <summary>ファイル書き込みが失敗した旨のメッセージを表示する。</summary>
		public static void ShowFileOutputFailedMessage()
		{
			UIParts.MesBox.Show(Mobile.App.Properties.Resources.WarMes_FileWriteFailed, MessageBoxIcon.Warning);
		}

		public static bool CheckFileNameInvalidString(String input)
		{
			// Null or empty counts as valid here; emptiness is checked in CheckFileName.
			if (string.IsNullOrEmpty(input))
			{
				return true;
			}

			Char[] invalidChars = GetInvalidFileNameChars();
			foreach (Char c in invalidChars)
			{
				// Only presence matters: any character found rejects the name.
				int pos = input.LastIndexOf(c);
				if (pos >= 0)
				{
					return false;
				}
			}
			return true;
		}

		private static Char[] GetInvalidFileNameChars()
		{
			Char[] invalidPathChars = Path.GetInvalidPathChars();
			if (invalidPathChars.Length == 0)
			{
				return invalidPathChars;
			}

			// Path.GetInvalidPathChars leaves out the directory separators and the drive colon, so
			// three slots are added for them. When the list is empty it is returned as it is,
			// without those three.
			Char[] ret = new Char[invalidPathChars.Length + 3];
			for (int i = 0; i < invalidPathChars.Length; i++)
			{
				ret[i] = invalidPathChars[i];
			}
			ret[ret.Length - 3] = '\\';
			ret[ret.Length - 2] = ':';
			ret[ret.Length - 1] = '/';
			return ret;
		}

		/// <summary>ファイルのデフォルトファイル名を生成</summary>
		/// <param name="defaultPath">フォルダのパス</param>
		public static bool GetDefaultFileName(String defaultPath, string defaultFileName, string fileExtention, ref String fileNameOutput)
		{
			// Fails when the folder or the extension is empty, or when the output reference is
			// null.
			if (string.IsNullOrEmpty(defaultPath) || string.IsNullOrEmpty(defaultPath) ||
				string.IsNullOrEmpty(fileExtention) || (null == fileNameOutput))
			{
				return false;
			}

			//パスがなければエラー
			if(!System.IO.Directory.Exists(defaultPath))
			{
				return false;
			}

			// Names are tried as name_yyMMdd plus the extension, then with -1, -2 and so on up to
			// -255, so the extension must carry its own dot. For Data and .csv, the second try is
			// Data_yyMMdd-1.csv with the date filled in. When all 256 names exist, the method
			// returns false.
			String date = DateTime.Now.ToString("yyMMdd");
			String no = string.Empty;
			const int limit = 256;	//ファイル名生成のループ打切り上限
			for (int i = 0; i < limit; i++)
			{
				string fileNameWork = string.Format("{0}_{1}{2}{3}", defaultFileName, date, no, fileExtention);
				string fullPath = System.IO.Path.Combine(defaultPath, fileNameWork);
				if (!System.IO.File.Exists(fullPath))
				{
					fileNameOutput = fileNameWork;
					return true;
				}
				else
                {
					no = string.Format("-{0}", (i + 1).ToString());
				}
			}

			return false;
		}

		public static Boolean IsFileExists(String filePath)
		{
			return (!String.IsNullOrEmpty(filePath)) && (File.Exists(filePath));
		}

		/// <summary>アプリケーションのパスを取得。</summary>
		public static string Path_AppRoot
		{
			get
			{
				// The directory of the executing assembly's first module file.
				return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			}
		}

		/// <summary>アプリケーションのパスを取得。</summary>
		public static string Path_AppTemp
		{
			get
			{
				return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			}
		}
	}
}
