/*
 * Wraps the inherited job management dialog with job and road selection checks. JobManager and
 * JobManagerNew open the base form, give it OnRoadManager as the road-selection callback, and then
 * recompute coordinate data through RoadManager.SetupCoordData. CheckSelected_JobRoad first
 * requires a job name, offering the job dialog if there is none, and then requires a road name,
 * offering the road selection dialog if there is none. The m_RoadManagerAskMessage flag carries
 * state from the job check to the road check, so the road prompt is skipped when the user has just
 * picked a job.
 */
using System;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ジョブ管理(工区情報の管理／ジョブのインポート・エクスポート)
	/// </summary>
	public class JobManagerTool : JobManager
	{
		#region フィールド
		/// <summary>
		/// データセンター
		/// </summary>
		private DataCenter m_DataCenter;

		/// <summary>
		/// Set by CheckSelected_JobInfo. It is true when a job was already selected and false when
		/// the job dialog had to be offered; CheckSelectedRoadData asks before opening road
		/// selection only while it is true.
		/// </summary>
		private bool m_RoadManagerAskMessage = false;
		#endregion
		/// <summary>
		/// ジョブ管理(工区情報の管理／ジョブのインポート・エクスポート)のコンストラクタです。
		/// </summary>
		/// <param name="instance">データセンタークラスのインスタンス</param>
		public JobManagerTool(DataCenter instance)
			: base(instance)
		{
			m_DataCenter = instance;
		}
		/// <summary>
		/// ジョブ管理(工区情報の管理／ジョブのインポート・エクスポート)を表示します。
		/// </summary>
		public DialogResult JobManager(bool mode, bool JobOnly)
		{
			DialogResult dr = DialogResult.Cancel;
			try
			{
				// The base form receives OnRoadManager to open road selection. The coordinate
				// setup below runs for any dialog result, but it is skipped if this call throws,
				// which leaves dr as Cancel.
				dr = base.JobManagerForm(OnRoadManager, mode, false, JobOnly);//true=New OFF
				// 座標データ計算
				RoadManager.SetupCoordData(m_DataCenter);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
			return dr;
		}
		/// <summary>
		/// Callback for the base job form. Any exception from road selection is shown and reported
		/// as false, meaning nothing was selected.
		/// </summary>
		private bool OnRoadManager()
		{
			bool select = false;
			try
			{
				select = RoadManager.RoadManagerForm(m_DataCenter);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
			return select;
		}
		/// <summary>
		/// ジョブ管理(工区情報の管理／ジョブのインポート・エクスポート)を表示します。
		/// </summary>
		public DialogResult JobManagerNew(bool mode)
		{
			DialogResult dr = DialogResult.Cancel;
			try
			{
				// Same flow as JobManager, but passes true as the third argument and a fixed false
				// for JobOnly.
				dr = base.JobManagerForm(OnRoadManager, mode, true, false);//true=New ON
				// 座標データ計算
				RoadManager.SetupCoordData(m_DataCenter);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
			return dr;
		}
		/// <summary>
		/// JOB・工区情報選択のバリデーションを行ないます。
		/// </summary>
		/// <returns>選択されていない場合はFALSE</returns>
		public bool CheckSelected_JobRoad()
		{
			// JOB情報の選択
			if (!CheckSelected_JobInfo(true,false))
				return false;

			// RoadParameterIOのチェック
			if (!CheckSelected_RoadInfo())
				return false;

			return true;
		}
		/// <summary>
		/// JOB情報の選択のバリデーションを行ないます。
		/// </summary>
		/// <returns>選択されていない場合はFALSE</returns>
		public bool CheckSelected_JobInfo()
		{
			return CheckSelected_JobInfo(false,false);
		}
		/// <summary>
		/// JOB情報の選択のバリデーションを行ないます。
		/// </summary>
		/// <returns>選択されていない場合はFALSE</returns>
		public bool CheckSelected_JobInfoEx()
		{
			return CheckSelected_JobInfo(false, true);
		}
		/// <summary>
		/// Returns true at once if a job name is present. Otherwise it asks the user and returns
		/// true only if they answer Yes and the job dialog closes with OK; mode and JobOnly go to
		/// JobManager unchanged.
		/// </summary>
		private bool CheckSelected_JobInfo(bool mode, bool JobOnly)
		{
			// まだJOBが選択されていない場合
			if (JobInfoPrmIO.JobName == string.Empty)
			{
				m_RoadManagerAskMessage = false;
				// ジョブ選択
				if (UIParts.MesBox.Show(Properties.Resources.MessageAskSelectJob, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (DialogResult.OK == this.JobManager(mode, JobOnly))
						return true;
					else
						return false;
				}
				return false;
			}
			m_RoadManagerAskMessage = true;
			return true;
		}
		/// <summary>
		/// 工区情報の選択のバリデーションを行ないます。
		/// </summary>
		/// <returns>選択されていない場合はFALSE</returns>
		private bool CheckSelected_RoadInfo()
		{
			// ジョブに管理通り名が存在しない場合
			if (RoadInfoPrmIO.GetRoadName() == string.Empty && !CheckSelectedRoadData())
				return false;
			//（2015/02/12 時系列グラフ対応で追加した）
			if (RoadInfoPrmIO.GetRoadName() == string.Empty)
				return false;

			return true;
		}
		/// <summary>
		/// When the flag is true, the user must first confirm with Yes. The road selection dialog
		/// must then return true, which RoadManagerForm does only for OK with a non-empty road
		/// name.
		/// </summary>
		private bool CheckSelectedRoadData()
		{
			// ジョブに管理通り名が存在しない場合
			if (m_RoadManagerAskMessage)
				// まだ管理通りが選択されていない場合
				if (UIParts.MesBox.Show(Properties.Resources.MessageAskSelectRoad, MessageBoxIcon.Question) != DialogResult.Yes)
					return false;

			// 管理通りが存在しない場合
			if (!RoadManager.RoadManagerForm(m_DataCenter))
				return false;

			return true;
		}
		/// <summary>
		/// 工区情報が選択されているかのチェックを行ないます。
		/// </summary>
		/// <returns>選択されている場合はTRUE</returns>
		public bool IsSelected_JobInfo()
		{
			if (JobInfoPrmIO.JobName == string.Empty)
				return false;

			return true;
		}
		/// <summary>
		/// 管理通り選択されているかのチェックを行ないます。
		/// </summary>
		/// <returns>選択されている場合はTRUE</returns>
		public bool IsSelected_RoadInfo()
		{
			if (RoadInfoPrmIO.GetRoadName() == string.Empty)
				return false;

			return true;
		}
		/// <summary>
		/// ジョブ立ち上げ時のみジョブ選択画面を表示します。
		/// ※他画面では表示しない
		/// 　（ジョブ立ち上げ時のみ、true:選択しない false:ジョブの存在確認のみ）
		/// </summary>
		/// <param name="dataCenter">AppMainクラスのインスタンス</param>
		/// <returns></returns>
		public static bool JobReturnManager(DataCenter dataCenter)
		{
			return false;
		}
	}
}
