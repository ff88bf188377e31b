using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出力データ種別
	/// </summary>
	internal enum ExportType
	{
		/// <summary> データ種別(測量成果データ)</summary>
		Survey ,
		/// <summary> データ種別(座標データ) </summary>
		Coordinate ,
		/// <summary> データ種別(道路データ) </summary>
		RoadData ,
		/// <summary> データ種別(ログデータ) </summary>
		Log ,
	}
	/// <summary>
	/// Exportパラメータクラス
	/// </summary>
	class ExportPrmIO
	{
		/// <summary>
		/// パラメータ名のレジストリキー
		/// </summary>
		private static string KeyRoot = "Settings\\IO";
		/// <summary>
		/// Exportフォーマットの値名, 範囲 ObveDex.Mobile.DataExchange.ExportFormatの値ズバリ
		/// </summary>
		private static string EntExportFormat = "ExportFormat";
		/// <summary>
		/// Exportタイプの値名, 範囲 ObveDex.Mobile.App.ExportType の値
		/// </summary>
		private static string EntExportType = "ExportType";

		/// <summary>
		/// 出力タイプ(データ種別)
		/// </summary>
		public ExportType ExportType
		{
			get;
			set;
		}
		/// <summary>
		/// 出力形式
		/// </summary>
		public ObveDex.Mobile.DataExchange.ExportFormat ExportFormat
		{
			get;
			set;
		}

		/// <summary>
		/// パラメータ読み込み
		/// </summary>
		/// <param name="jobInfo"></param>
		/// <returns></returns>
		public bool Read(JobInfo jobInfo)
		{
			if(jobInfo != null)
			{
				string key = GetKey(jobInfo, KeyRoot);
				if (!string.IsNullOrEmpty(key))
				{
					// Both values are read only for job types that map to a subkey; otherwise the
					// properties keep their previous values. A missing value yields -1, which is
					// cast without checking the enum range.
					ExportFormat = (ExportFormat)RegistryMgr.GetValue(key, EntExportFormat, -1);
					ExportType = (ExportType)RegistryMgr.GetValue(key, EntExportType, -1);
				}

				// True means only that a job was given, even when no key matched and nothing was
				// read.
				return true;
			}
			return false;
		}

		private static string GetKey(JobInfo jobInfo, string input)
		{
			if (jobInfo != null)
			{
				// Only these two job types get a settings subkey; any other type yields an empty
				// key, which makes Read and Write skip the registry.
				switch (jobInfo.JobType)
				{
					case JobType.Muramasa:
						return input + "\\Muramasa";
					case JobType.TSForm2006:
						return input + "\\TSForm2006";
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// パラメータ書き込み
		/// </summary>
		/// <param name="jobInfo"></param>
		/// <returns></returns>
		public bool Write(JobInfo jobInfo)
		{
			if (jobInfo != null)
			{
				string key = GetKey(jobInfo, KeyRoot);
				if (!string.IsNullOrEmpty(key))
				{
					// Enums are stored as int so Read can cast them back; renumbering either enum
					// changes what saved settings mean.
					RegistryMgr.SetValue(key, EntExportFormat, (int)ExportFormat);
					RegistryMgr.SetValue(key, EntExportType, (int)ExportType);
				}

				return true;
			}

			return false;
		}
	}
}
