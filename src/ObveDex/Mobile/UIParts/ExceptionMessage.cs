/*
 * Reports an exception with a fixed error box and appends its details to one of two rotating log
 * files. Show builds the entry and asks GetErrorFile where to append; an empty path means the
 * entry is dropped.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// エラーメッセージら
	/// </summary>
	public class ExceptionMessage
	{
		/// <summary>
		/// GetErrorFile needs exactly two names and otherwise disables logging.
		/// </summary>
		private static readonly string[] _ErrorTextList = new string[]{"error.txt","error1.txt"};
		private static readonly int _ErrorTextMaxSize = 32768;/*32kbyte*/
		public static void Show(Exception Exp)
		{
			//エラーファイル
			string strErrorText = "";

			DateTime dt = DateTime.Now;
			// Timestamp is zero-padded year, month, day, hour, minute, second joined by hyphens,
			// followed by the program line, stack trace and message.
			strErrorText = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
				dt.Year.ToString("0000"), dt.Month.ToString("00"),dt.Day.ToString("00"),
				dt.Hour.ToString("00"),dt.Minute.ToString("00"),dt.Second.ToString("00")) + " ";

			DeviceInfo di = new DeviceInfo();//デバイス情報
			di.GetCurrentInformation();
			string str = string.Format("{0} for {1} Ver:{2}",
				di.ProgramName, di.SeriesName, di.Version.ToString());
			strErrorText = strErrorText + str + "\n";

			strErrorText = strErrorText + Exp.StackTrace;
			strErrorText = strErrorText + "\n";
			strErrorText = strErrorText + Exp.Message + "\n";

			// The box text is fixed; details go only to the file.
			MesBox.Show("Error (Exception)", "Exception", MessageBoxButtons.OK,MessageBoxIcon.Error);
			string path = GetErrorFile();
			if (!string.IsNullOrEmpty(path))
			{
				using(StreamWriter sw = new StreamWriter(path , true))
				{
					sw.WriteLine(strErrorText);
					sw.Flush();
					sw.Close();
				}
			}
		}
		private static string GetErrorFile()
		{
			string errorFile;
			try
			{
				if (_ErrorTextList.Length != 2)
				{
					errorFile = string.Empty;
				}
				else if (!File.Exists(_ErrorTextList[0])
					&& !File.Exists(_ErrorTextList[1]))
				{
					errorFile = _ErrorTextList[0];
				}
				else if (File.Exists(_ErrorTextList[0])
					&& !File.Exists(_ErrorTextList[1]))
				{
					// Only the first file exists: keep it below 32768 bytes, otherwise start the
					// second.
					FileInfo fi = new FileInfo(_ErrorTextList[0]);
					errorFile = fi.Length < _ErrorTextMaxSize ? _ErrorTextList[0] : _ErrorTextList[1];
				}
				else if (!File.Exists(_ErrorTextList[0]))
				{
					FileInfo fi = new FileInfo(_ErrorTextList[1]);
					errorFile = fi.Length < _ErrorTextMaxSize ? _ErrorTextList[1] : _ErrorTextList[0];
				}
				else
				{
					FileInfo fi1 = new FileInfo(_ErrorTextList[0]);
					FileInfo fi2 = new FileInfo(_ErrorTextList[1]);
					// Both exist: if both exceed the limit the older is deleted and reused,
					// otherwise the newer is used. Example: older error.txt at 40000 bytes, newer
					// error1.txt at 10000 gives error1.txt.
					int changeIndex = fi1.LastWriteTime.CompareTo(fi2.LastWriteTime);
					string olderFile = changeIndex < 0 ? _ErrorTextList[0] : _ErrorTextList[1];
					string newerFile = changeIndex < 0 ? _ErrorTextList[1] : _ErrorTextList[0];
					if( fi1.Length > _ErrorTextMaxSize
						&& fi2.Length > _ErrorTextMaxSize){
						File.Delete(olderFile);
						errorFile = olderFile;
					}
					else{
						errorFile = newerFile;
					}
				}
			}
			catch
			{
				// Any file-system error returns empty, so Show skips writing.
				errorFile = string.Empty;
			} 
			return errorFile;
		}
	}
}
