/*
 * A dialog that asks for the name of the job a conversion writes to. It shows the old job's base
 * name and suggests a new name: the old name plus "_V4", or the old name itself when "delete old
 * job" is checked. The checkbox state is stored back in JobInfoPrmIO.DeleteOldJob. OK checks the
 * name and stores the full target path, which the caller reads through NewJobName together with
 * DeleteJob.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 書き込みジョブ名入力画面
	/// </summary>
	public sealed partial class ConvJobForm : BaseFormNextPrev
	{
		#region ********** フィールド **********
		private BaseDataCenter m_Instance;								// 汎用データセンターへの参照
		/// <summary>
		/// The full target path; it stays null until OK passes every check.
		/// </summary>
		private string m_NewJobName;
		#endregion ********** フィールド **********
		#region ********** プロパティ **********
		#region ********** 公開プロパティ **********
		public string NewJobName
		{
			get{ return m_NewJobName; }
		}
		public bool DeleteJob
		{
			get{ return checkBoxDelete.Checked; }
		}
		#endregion ********** 公開プロパティ **********
		#endregion ********** プロパティ **********
		#region ********** デフォルトコンストラクタ **********
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ConvJobForm()
			: base()
		{
			InitializeComponent();
		}
		#endregion ********** デフォルトコンストラクタ **********
		#region ********** データ交換ジョブ対象コンストラクタ **********
		/// <summary>
		/// データ交換ジョブ対象コンストラクタ
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="oldJobName"></param>
		public ConvJobForm( BaseDataCenter dc, string oldJobName )
			: base()
		{
			InitializeComponent();

			m_Instance = dc;

			textBox_OldJobName.ReadOnly = true;
			textBox_OldJobName.Text = Path.GetFileNameWithoutExtension( oldJobName );
			// Restored before the suggestion is built, because SetNewJobName reads the checkbox;
			// if this changes the checkbox, the state-changed handler also runs.
			checkBoxDelete.Checked = JobInfoPrmIO.DeleteOldJob; ;
			textBox_NewJobName.Text = SetNewJobName();
		}
		#endregion ********** データ交換ジョブ対象コンストラクタ **********
		#region ********** ボタンイベント処理 **********
		
		/// <summary>
		/// ＯＫボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
            // Built as job folder + typed name + JobFileExt.
            string fileName = PathUtility.GetCombinePath( JobInfoPrmIO.GetJobPath(), this.textBox_NewJobName.Text ) + JobInfoPrmIO.JobFileExt;

			// The same-name and existing-file checks apply only when the old job is kept; when
			// deleting, the read-only box holds the old name, so the target may be the old job's
			// own file.
			if (!checkBoxDelete.Checked) 
			{
				if (textBox_NewJobName.Text == textBox_OldJobName.Text)
				{
					MesBox.Show( Properties.Resources.MessageNotPermitSameFile, MessageBoxIcon.Warning );
					return;
				}
				if (File.Exists(fileName))
				{
					MesBox.Show( Properties.Resources.MessageAlreadyJobFile, MessageBoxIcon.Warning );
					return;
				}
            }

            // If the free-space check fails, the handler returns with the dialog still open and
            // NewJobName unchanged.
            if ( !JobManager.CheckDiskFreeSpace( fileName ) )
            {
                return;
            }

			m_NewJobName = fileName;

			CloseOK();
		}

		/// <summary>
		/// ボタンＣａｎｃｅｌクリックイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			Close();
		}
		/// <summary>
		/// チェックボタン値変換イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_CheckBoxDelete_CheckStateChanged( object sender, EventArgs e )
		{
			textBox_NewJobName.Text = SetNewJobName();
			// While deleting, the name is fixed to the old one, and the choice is saved for the
			// next dialog.
			textBox_NewJobName.ReadOnly = checkBoxDelete.Checked;
			JobInfoPrmIO.DeleteOldJob = checkBoxDelete.Checked;
		}
		#endregion ********** ボタンイベント処理 **********
		/// <summary>
		/// Form_Load
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();

			textBox_NewJobName.Focus();
			SIPOpen( false );
		}
		/// <summary>
		/// With "Site1", gives "Site1_V4" when unchecked and "Site1" when checked.
		/// </summary>
		string SetNewJobName()
		{
			string rename = textBox_OldJobName.Text;
			if( !checkBoxDelete.Checked )
			{
				rename += "_V4";
			}
			return rename;
		}
		#region ********** Designerのソースコードから呼ばれる関数 **********
		/// <summary>
		/// Designerのソースコードから
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}
		/// <summary>
		/// Designerのソースコードから
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}
		/// <summary>
		/// Designerのソースコードから
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox_Delete_CheckStateChanged( object sender, EventArgs e )
		{
			Event_CheckBoxDelete_CheckStateChanged( sender, e );
		}
		#endregion ********** Designerのソースコードから呼ばれる関数 **********
	}
}
