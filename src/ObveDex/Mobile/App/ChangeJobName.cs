/*
 * A dialog that renames a job file. The public constructor stores the data center and the selected
 * job. OnPageLoad fills the type combo and the name box, then branches on whether the selected job
 * is the one currently in use (JobInfoPrmIO.JobFullPath). On OK, the typed name is compared with
 * the job file's base name, and only a changed name leads Change_JobName to move the job file and
 * its log file inside the job folder. The file button picks a coordinate file and keeps its folder
 * and name in m_XmlPath and m_XmlFileName, which XmlFullPath joins.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ジョブ名称変更
	/// </summary>
	sealed partial class ChangeJobName : BaseFormNextPrev
	{
		/// <summary>
		/// Supplies the DB connection and the log writer; only the public constructor sets it and
		/// m_SelectJob.
		/// </summary>
		private BaseDataCenter m_Instance;
		private SelectJob m_SelectJob;

        //******************************************************
        //
        // メソッド
        //
        //******************************************************

		private ChangeJobName()
		{
			// Builds the controls only, so both fields stay null on this path.
			InitializeComponent();
		}

        /// <param name="instance"></param>
        /// <param name="selectJob"></param>
        public ChangeJobName( BaseDataCenter instance, SelectJob selectJob )
		{
			InitializeComponent();

            m_SelectJob = selectJob;
            m_Instance = instance;

			// Both boxes start read-only; OnPageLoad may later hide the file name box or make it
			// editable.
			comboBox_JobType.ReadOnly = true;
			textBox_FileName.ReadOnly = true;

			button_FileDialog.Icon = AppResources.LoadIcon( IconType.File );
        }


        /// <summary>
        /// Joins the folder and file name chosen in the file dialog handler; both parts start empty
        /// until that handler runs.
        /// </summary>
        public string XmlFullPath
        {
            get 
            {  
                return PathUtility.GetCombinePath( m_XmlPath, m_XmlFileName );
            }
        }
        string m_XmlFileName = string.Empty;
        string m_XmlPath = string.Empty;

        //******************************************************
        //
        // イベントハンドラ
        //
        //******************************************************
		/// <summary>
		/// Form_Load
		/// </summary>
		protected override void OnPageLoad()
		{
			// The wait cursor is reset on both the normal path and the exception path.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				base.OnPageLoad();

                if ( m_SelectJob != null )
                {
                    // Muramasa maps to the first combo item and any other type to the second,
                    // which depends on the designer adding exactly two items.
                    int idx = ( m_SelectJob.JobInfo.JobType == JobType.Muramasa)? 0 : 1 ;
                    comboBox_JobType.Text = comboBox_JobType.Items[ idx ].ToString();
                    comboBox_JobType.ReadOnly = true;

                    // Compares against the path of the job now in use; only a job other than that
                    // one may be renamed.
                    if ( m_SelectJob.JobFullPath != JobInfoPrmIO.JobFullPath  )
                    {
                        //　ジョブ切り替え中のジョブではない
                        textBox_JobName.Text = Path.GetFileNameWithoutExtension( m_SelectJob.JobFullPath );

                        textBox_FileName.Visible = false;
                        label_FileName.Visible = false;
                        button_FileDialog.Visible = false;    
                    }
                    else
                    {
                        // The job in use keeps its name read-only, so OK always sees an unchanged
                        // name and closes without moving files.
                        textBox_JobName.ReadOnly = true;
                        textBox_JobName.Text = Path.GetFileNameWithoutExtension( m_SelectJob.JobFullPath );

                        // Only a TSForm2006 job shows a coordinate file, and only its file name
                        // part, taken from the path stored in the database.
                        if ( m_SelectJob.JobInfo.JobType == JobType.TSForm2006 )
                        {
                            //　切り替え中のジョブで、ＴＳ座標ありならば座標ファイルを表示する
                            textBox_FileName.Visible = true;
                
                            textBox_FileName.Text = Path.GetFileName( m_Instance.DBConnection.GetXmlPathFromDB() );

                            // Without the FormControlV4 package, the file button is disabled so
                            // the coordinate file cannot be changed.
                            if ( !AppPackageTool.CheckPackage( AppPackage.FormControlV4) )
                            {
                                //  Coord3シリーズでなければ変更不可
                                button_FileDialog.Enabled = false;      //　座標ファイルは変更できない
                                textBox_FileName.ReadOnly = true;
                            }
                        }
                    }

				    // Limits the name to the file-name character pattern in both branches.
				    textBox_JobName.StrPattern = StrPattern.GetFileNameStrPattern();
                }

				Cursor.Current = Cursors.Default;
			}
			catch( Exception exp )
			{
				Cursor.Current = Cursors.Default;
				// Errors are shown and the dialog stays open.
				ExceptionMessage.Show( exp );
			}
		}
		#region ********** ボタンイベント処理 **********
		/// <summary>
		/// ボタンXML参照クリックイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonFileDialogXML_Click( object sender, EventArgs e )
		{
			try
			{
				// Derives the dialog's start folder from the stored path. For example, with
				// "\X\a.xml" and no folder "\X", the folder becomes Personal and the name stays
				// "a.xml"; an empty path also falls back to Personal.
				string fullPath = JobInfoPrmIO.XmlFullPath;
				if( fullPath.Length > 0 )
				{
					m_XmlFileName = Path.GetFileName( fullPath );
					m_XmlPath = Path.GetDirectoryName( fullPath );
					if( !Directory.Exists( m_XmlPath ) )
					{
						m_XmlPath = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
					}
				}
				else
				{
					m_XmlPath = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				}

                FilerForm FileDlg = new FilerForm();
                FileDlg.FileChoice = FilerForm.ChoceType.File;
                FileDlg.Filter = Resources.FileDialog_Filter;
                FileDlg.InitialDirectory = m_XmlPath;
                FileDlg.FileName = m_XmlFileName;
                FileDlg.FilterIndex = 0;

                if( FileDlg.ShowDialog() == DialogResult.OK )
				{
                    // After OK, the dialog's InitialDirectory is taken as the chosen folder and
                    // its FileName as the chosen name.
                    m_XmlPath = FileDlg.InitialDirectory;
                    textBox_FileName.Text = FileDlg.FileName;

					m_XmlFileName = FileDlg.FileName;
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		/// <summary>
		/// ボタンＯＫクリックイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// ジョブ名が変わっているかチェック 
				if( Path.GetFileNameWithoutExtension( m_SelectJob.JobFullPath ) != textBox_JobName.Text )
				{
					// The dialog closes only if the rename succeeds; on a duplicate name or a
					// failure it stays open for another try.
					if( Change_JobName() )
					{
						CloseOK();
					}
					
				}
				else
				{
					// An unchanged name closes with OK without touching any file.
					CloseOK();
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

        private bool IsTSForm2006
        {
            get
            {
                // True only when the file name box is visible and the database holds a non-empty
                // coordinate path.
                if ( this.textBox_FileName.Visible && !string.IsNullOrEmpty( m_Instance.DBConnection.GetXmlPathFromDB() ) )
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// ジョブ名称を変更する
        /// </summary>
        private bool Change_JobName()
        {

            //　移動先ファイル名
            string newFileName = PathUtility.GetCombinePath( JobInfoPrmIO.GetJobPath(), this.textBox_JobName.Text ) + JobInfoPrmIO.JobFileExt;


            // 同名ファイルのチェック 
            if( File.Exists( newFileName ) == true )
            {
                // A file already exists at the target path (job folder + typed name + JobFileExt),
                // so nothing is moved and false is returned.
                MesBox.Show( Resources.MessageAlreadyJobChange, MessageBoxIcon.Warning );
                return false;
            }

            try
            {
                // The job file is moved first; if this throws, the error message is shown and
                // false is returned.
                File.Move( m_SelectJob.JobFullPath, newFileName );
                // The log file, with the same base name and LogFileExt, moves only when a log
                // writer exists; any failure here is ignored, so the rename still counts as done.
                try
                {
                    if ( m_Instance.LogWriter != null )
                    {
                        File.Move( Path.ChangeExtension( m_SelectJob.JobFullPath, JobInfoPrmIO.LogFileExt ), Path.ChangeExtension( newFileName, JobInfoPrmIO.LogFileExt ) );
                    }
                }
                catch
                {
                }
                ChangeJobLog();

                // Closes with OK here, before true goes back to the OK handler.
                CloseOK();
                return true;
            }
            catch
            {
                MesBox.Show( Resources.MessageFailChangeJobName, MessageBoxIcon.Error );
            }
            return false;

		}

        private void ChangeJobLog()
        {
            _ = m_Instance.LogWriter;
        }

        /// <summary>
		/// ボタンＣａｎｃｅｌクリックイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				// Cancel closes without an OK result and leaves all files as they were.
				Close();
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion ********** ボタンイベント処理 **********
		#region ********** Designerのソースコードから呼ばれる関数 **********
		/// <summary>
		/// Designerのソースコードから
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_FileDialogXML_Click( object sender, EventArgs e )
		{
			// Wired by the designer; forwards to the handler above, as do the two methods below.
			Event_ButtonFileDialogXML_Click( sender, e );
		}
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
		#endregion ********** Designerのソースコードから呼ばれる関数 **********
    }
}
