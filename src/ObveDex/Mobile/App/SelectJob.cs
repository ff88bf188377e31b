/*
 * Lets the user pick, create, delete, copy, restore, rename and mark jobs from two lists: recently
 * used jobs read from RecentJobPrmIO, and the job files found in the current job folder. Each list
 * is held twice, as a List<JobItem> and as list view rows at the same indexes. The selection
 * handlers keep m_JobFullPath and m_JobItem in step with whichever row is selected. Opening a job
 * goes through OpenJob, which replaces the shared BaseDataCenter connection, converts databases of
 * version 204 or 205, loads JobInfo and prefixes, and starts the log writer. The static helpers at
 * the end open and close a job in a fresh DataCenter without the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// SelectJob の概要の説明です。
	/// </summary>
	public sealed class SelectJob : BaseFormNextPrev
	{
		#region 変数宣言
		/// <summary>
		/// Role names for the base form's generic buttons and the folder button. SetButtonInstance
		/// fills them, so they are null until the public constructor has run it.
		/// </summary>
		private BaseButton button_New;
		private BaseButton button_Delete;
		private BaseButton button_Control;
		private BaseButton button_Folder;
		private const string RegProjectKey = "Project";
		private const string RegImportPath = "ImportPath";
		private const string RegExportPath = "ExportPath";

		/// <summary>
		/// Folder whose job files fill the folder tab. SetItemListViewCurrentJob rewrites it from
		/// JobInfoPrmIO.GetJobPath, and it falls back to the Personal folder when that path does
		/// not exist.
		/// </summary>
		private string m_JobPath;
		/// <summary>
		/// Coordinate file name returned by the create dialog. CreateJobLog writes it into the
		/// creation record and turns null into an empty string first.
		/// </summary>
		private string m_XmlFileName;
		/// <summary>
		/// Entries behind listView_RecentJob, index for index. Only AddListRecentJobItem rebuilds
		/// it.
		/// </summary>
		private List<JobItem> m_ListRecentJobItem;
		/// <summary>
		/// Entries behind listView_CurrentJob, index for index. Delete removes the same index from
		/// both, so the pairing holds.
		/// </summary>
		private List<JobItem> m_ListJobItem;
		/// <summary>
		/// Job of the row last selected. The JobInfo property, the detail form and SetSelectedJob
		/// read it.
		/// </summary>
		private JobItem m_JobItem;

		/// <summary>
		/// Construct the parameter instance.
		/// </summary>
		private BaseDataCenter m_Instance;
		/// <summary>
		/// Bit mask read from AppPackageTool. SetSelectedJob requires bit value 2 for CalcSurvey
		/// jobs and bit value 1 for every other job type.
		/// </summary>
		private uint m_Package;
		/// <summary>
		/// Full path of the selected job, or empty after SetErrorInfo. The OK, copy, control and
		/// rename actions all act on it.
		/// </summary>
		private string m_JobFullPath;
		/// <summary>
		/// When set before the form is shown, Load opens the create-job dialog at once, and
		/// cancelling that dialog closes this form.
		/// </summary>
		private bool m_NewMode;
		private bool m_SelMode;
		/// <summary>
		/// Set by InitialInstance when the requested file is already the open connection. SameJob
		/// exposes it.
		/// </summary>
		private bool m_SameJob;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_JobRecent;
		private System.Windows.Forms.TabPage tabPage_JobFolder;
        private BaseListView listView_RecentJob;
        private BaseListView listView_CurrentJob;
        private System.Windows.Forms.Label label_Path;
		private BaseButton button_FolderDialog;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.MenuItem menuItem_Copy;
		private System.Windows.Forms.MenuItem menuItem_Restore;
		private ObveDex.Mobile.Communications.TSControl tsControl;
		private MenuItem menuItem_ChangeName;
		private MenuItem menuItem_RecentJobClear;
		/// <summary>
		/// Row in listView_CurrentJob of the job that JobInfoPrmIO reports as open, or -1.
		/// SetListViewCurrentJob sets it, and SetListViewRecentJob uses it to select the same job
		/// on the recent tab.
		/// </summary>
		private int m_SelectedIndex = -1;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// Builds the controls only. m_Instance stays null here, so the handlers that use it need
		/// the public constructor.
		/// </summary>
		private SelectJob()
		{
			InitializeComponent();
		}

		#region SelectJob
		public SelectJob(BaseDataCenter instance)
		{
			InitializeComponent();

			// Must follow InitializeComponent, which creates the base buttons being aliased, and
			// precede the icon setup, which uses button_Folder.
			SetButtonInstance();

			// Set the initial value of the parameter instance.
			m_Instance = instance;
			m_Package = AppPackageTool.Package;

			//フォルダ選択
			button_Folder.Icon = AppResources.LoadIcon( IconType.Folder );
			System.Drawing.Icon iconSelOn = AppResources.LoadIcon( IconType.ControlJob );
			System.Drawing.Icon iconSelOff = AppResources.LoadIcon( IconType.CancelControlJob );
			// The image list takes the icon's size. Index 0 gets the first icon and index 1 the
			// second, and later code treats the last image as the control-job mark.
			this.imageList.ImageSize = new Size( iconSelOn.Width, iconSelOn.Height );
			this.imageList.Images.Add( iconSelOn );		//0
			this.imageList.Images.Add( iconSelOff );	//1
			this.listView_CurrentJob.SmallImageList = imageList;
			
			//リストビュー初期化
			InitListView( this.listView_CurrentJob );
			// Each list gets one untitled column as wide as the view allows; InitializeComponent
			// has already hidden the headers.
			InitListView( this.listView_RecentJob );
			
			// FMKページを設定します。
			this.SetTabAlignment(this.tabControl);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 使用されているリソースを解放します。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectJob));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_JobRecent = new System.Windows.Forms.TabPage();
			this.listView_RecentJob = new BaseListView(this.components);
			this.tabPage_JobFolder = new System.Windows.Forms.TabPage();
			this.listView_CurrentJob = new BaseListView(this.components);
			this.label_Path = new System.Windows.Forms.Label();
			this.button_FolderDialog = new ObveDex.Mobile.UIParts.BaseButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.menuItem_Copy = new System.Windows.Forms.MenuItem();
			this.menuItem_Restore = new System.Windows.Forms.MenuItem();
			this.menuItem_ChangeName = new System.Windows.Forms.MenuItem();
			this.menuItem_RecentJobClear = new System.Windows.Forms.MenuItem();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_JobRecent.SuspendLayout();
			this.tabPage_JobFolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_New_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Control_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_FolderDialog);
			this.panel_Top.Controls.Add(this.label_Path);
			this.panel_Top.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem_Copy,
			this.menuItem_Restore,
			this.menuItem_ChangeName,
			this.menuItem_RecentJobClear});
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPage_JobRecent);
			this.tabControl.Controls.Add(this.tabPage_JobFolder);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage_JobRecent
			// 
			this.tabPage_JobRecent.Controls.Add(this.listView_RecentJob);
			resources.ApplyResources(this.tabPage_JobRecent, "tabPage_JobRecent");
			this.tabPage_JobRecent.Name = "tabPage_JobRecent";
			// 
			// listView_RecentJob
			// 
			resources.ApplyResources(this.listView_RecentJob, "listView_RecentJob");
			this.listView_RecentJob.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView_RecentJob.Name = "listView_RecentJob";
			this.listView_RecentJob.UseCompatibleStateImageBehavior = false;
			this.listView_RecentJob.View = System.Windows.Forms.View.Details;
			this.listView_RecentJob.SelectedIndexChanged += new System.EventHandler(this.listViewRecent_SelectedIndexChanged);
			// 
			// tabPage_JobFolder
			// 
			this.tabPage_JobFolder.Controls.Add(this.listView_CurrentJob);
			resources.ApplyResources(this.tabPage_JobFolder, "tabPage_JobFolder");
			this.tabPage_JobFolder.Name = "tabPage_JobFolder";
			// 
			// listView_CurrentJob
			// 
			resources.ApplyResources(this.listView_CurrentJob, "listView_CurrentJob");
			this.listView_CurrentJob.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView_CurrentJob.Name = "listView_CurrentJob";
			this.listView_CurrentJob.UseCompatibleStateImageBehavior = false;
			this.listView_CurrentJob.View = System.Windows.Forms.View.Details;
			this.listView_CurrentJob.SelectedIndexChanged += new System.EventHandler(this.listViewJobFolder_SelectedIndexChanged);
			// 
			// label_Path
			// 
			resources.ApplyResources(this.label_Path, "label_Path");
			this.label_Path.Name = "label_Path";
			// 
			// button_FolderDialog
			// 
			resources.ApplyResources(this.button_FolderDialog, "button_FolderDialog");
			this.button_FolderDialog.ImagePosition = default(ImagePosition);
			this.button_FolderDialog.Name = "button_FolderDialog";
			this.button_FolderDialog.Click += new System.EventHandler(this.button_FolderDialog_Click);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList, "imageList");
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// menuItem_Copy
			// 
			this.menuItem_Copy.Index = 8;
			resources.ApplyResources(this.menuItem_Copy, "menuItem_Copy");
			this.menuItem_Copy.Click += new System.EventHandler(this.menuItem_Copy_Click);
			// 
			// menuItem_Restore
			// 
			this.menuItem_Restore.Index = 9;
			resources.ApplyResources(this.menuItem_Restore, "menuItem_Restore");
			this.menuItem_Restore.Click += new System.EventHandler(this.menuItem_Restore_Click);
			// 
			// menuItem_ChangeName
			// 
			this.menuItem_ChangeName.Index = 10;
			resources.ApplyResources(this.menuItem_ChangeName, "menuItem_ChangeName");
			this.menuItem_ChangeName.Click += new System.EventHandler(this.menuItem_ChangeName_Click);
			// 
			// menuItem_RecentJobClear
			// 
			this.menuItem_RecentJobClear.Index = 11;
			resources.ApplyResources(this.menuItem_RecentJobClear, "menuItem_RecentJobClear");
			this.menuItem_RecentJobClear.Click += new System.EventHandler(this.menuItem_RecentJobClear_Click);
			// 
			// tsControl
			// 
			this.tsControl.VA0Direction = AngleV0Direction.Horizontal;
			// 
			// SelectJob
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "job_sel";
			this.MapTsIcon = default(MapTsType);
			this.Name = "SelectJob";
			this.PanelBottom = false;
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Closed += new System.EventHandler(this.form_ButtonClosed_Click);
			this.Load += new System.EventHandler(this.form_Load);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_JobRecent.ResumeLayout(false);
			this.tabPage_JobFolder.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region InitListView
		/// <summary>
		/// リストビュー初期化
		/// </summary>
		/// <param name="listView"></param>
		private void InitListView( BaseListView listView )
		{
			// Clear also removes columns, so the column added next is the only one; the list fill
			// methods later auto-size it.
			listView.Clear();
			listView.AddColumns( string.Empty, listView.ColumnsWidthMax );
		}
		#endregion

		#region ダイアログ表示
		/// <summary>
		/// ダイアログを表示します。
		/// </summary>
		/// <returns></returns>
		public new DialogResult ShowDialog()
		{
			return base.ShowDialog();
		}
		#endregion

		#endregion

		#region プロパティ

		#region JobFullPath
		/// <summary>
		/// ジョブ保存フルパスの取得
		/// </summary>
		internal string JobFullPath
		{
			get{ return m_JobFullPath; }	
		}
		#endregion

		#region JobInfo
		/// <summary>
		/// ジョブ情報の取得
		/// </summary>
		internal JobInfo JobInfo
		{
			get
			{
				// The job info is re-read from m_JobItem on every get. When that read fails,
				// SetErrorInfo empties the selection path and null is returned, the same result as
				// when no item is selected.
				if ( m_JobItem != null )
				{
					JobInfo jobInfo = m_JobItem.GetJobInfo();
					if ( jobInfo == null )
					{
						this.SetErrorInfo();
					}
					else
					{
						return jobInfo;
					}
				}
				return null;
			}
		}
		#endregion

		#region NewMode
		/// <summary>
		/// ロード時の状態
		/// </summary>
		internal bool NewMode
		{
			get{ return m_NewMode; }
			set{ m_NewMode = value; }
		}
		#endregion

		#region SelMode
		/// <summary>
		/// 選択状態
		/// </summary>
		internal bool SelMode
		{
			get{ return m_SelMode; }
			set{ m_SelMode = value; }
		}
		#endregion

		#region 同一Job判定
		/// <summary>
		/// 同一ジョブの場合はTRUE
		/// </summary>
		internal bool SameJob
		{
			get{ return m_SameJob; }
		}
		#endregion

		#endregion

		#region メソッド

		#region SetButtonInstance
		private void SetButtonInstance()
		{
			button_New     = this.button_First;
			button_Delete  = this.button_Second;
			button_Control = this.button_Third;
			button_Folder  = this.button_FolderDialog;
		}
		#endregion

		#region InitialSlectRoad
		/// <summary>
		/// Static so that both OpenJob and the test helper can reset the road selection. It blanks
		/// the stored road name, zeroes the vertical and horizontal IDs and gives the instance a
		/// new XSectType. Deleting the open job also calls it.
		/// </summary>
		internal static void InitialSlectRoad( BaseDataCenter instance )
		{
			RoadInfoPrmIO.SetRoadName( string.Empty );
			instance.Vertical.VerticalID = 0;
			instance.Horizontal.HorizontalID = 0;
			instance.XSectType = new XSectType();
		}
		#endregion

		#region GetPointPrefixInfo
		/// <summary>
		/// Reads the prefixes from the instance's open database. When the number prefix is null or
		/// empty, or the read throws, the last-used prefixes from RoadInfoPrmIO are returned
		/// instead.
		/// </summary>
		internal static PointPrefixInfo GetPointPrefixInfo( BaseDataCenter instance )
		{
			PointPrefixInfo ppInfo = null;
			try
			{
				ppInfo = new PointPrefixInfo( instance.DBConnection );
				if ( string.IsNullOrEmpty( ppInfo.PrefixNO ) )
				{
					ppInfo = RoadInfoPrmIO.GetLastUsePrefixInfo();
				}
			}
			catch
			{
				ppInfo = RoadInfoPrmIO.GetLastUsePrefixInfo();
			}
			return ppInfo;
		}

        #region GetPointPrefixInfo
        /// <summary>
        /// Same fallback as the overload above, but reads the prefixes from the job file at
        /// fullPath.
        /// </summary>
        internal static PointPrefixInfo GetPointPrefixInfo(string fullPath)
		{
			PointPrefixInfo ppInfo = null;
			try
			{
				ppInfo = new PointPrefixInfo( fullPath );
				if ( string.IsNullOrEmpty( ppInfo.PrefixNO ) )
				{
					ppInfo = RoadInfoPrmIO.GetLastUsePrefixInfo();
				}
			}
			catch
			{
				ppInfo = RoadInfoPrmIO.GetLastUsePrefixInfo();
			}
			return ppInfo;
		}
		#endregion
		#endregion

		#endregion

		#region イベントハンドラ
		
		#region button_FolderDialog_Click
		/// <summary>
		/// Event when the folder dialog is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_FolderDialog_Click(object sender, System.EventArgs e)
		{
			Event_ButtonFolderDialog_Click(sender, e);
		}
		#endregion
		
		#region Event_ButtonFolderDialog_Click
		/// <summary>
		/// Event process at the time of folder dialog opening
		/// </summary>
		private void Event_ButtonFolderDialog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The chosen folder is stored before the reload because SetItemListViewCurrentJob
				// reads the folder back from JobInfoPrmIO.GetJobPath, not from m_JobPath.
				m_JobPath = JobTool.FolderDialog( JobInfoPrmIO.JobPath, JobInfoPrmIO.JobPathUSB );
                JobInfoPrmIO.SetJobPath(m_JobPath);

				//ラベル文字列 
				label_Path.Text = AppResources.GetFolderPath( this.m_JobPath, label_Path );

				SetItemListViewCurrentJob();
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}	
		#endregion

		#region button_New_Click
		/// <summary>
		/// 新規ジョブボタン押下時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_New_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNew_Click(sender, e);
		}
		#endregion
		
		#region Event_ButtonNew_Click
		/// <summary>
		/// Set creation of a new job.
		/// </summary>
		private void Event_ButtonNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When CheckDiskFreeSpace returns false, the action ends here with no further
				// message from this method.
				if ( !JobManager.CheckDiskFreeSpace() )
				{
					return ;
				}
                 
				using (  CreateJob frm = new CreateJob( this.m_Instance ) )
				{
					if ( frm.ShowDialog() == DialogResult.OK )
					{
						// The created job's path and coordinate file name are kept for OpenJob and
						// for the creation record.
						this.m_JobFullPath	= frm.JobPath;
						this.m_XmlFileName  = frm.XmlFileName;

						// The true flag makes OpenJob treat the file as new. Prefixes and
						// correction settings flow from the stored parameters into the job, and a
						// creation record is logged rather than an open record.
						if ( OpenJob( this.m_JobFullPath, true ) )
						{
							this.m_Instance.CurrentStation.ReadCorrection();
							// With ShowFlag set, the form closes with OK. Otherwise only the
							// close-time step on both item lists runs.
							if ( this.ShowFlag )
							{
								this.CloseOK();
							}
							else
							{
								SelectJob_Closed();
							}
						}
					}
					else
					{
						// In NewMode the form serves only to create a job, so cancelling the
						// create dialog closes it.
						if ( this.NewMode )
						{
							this.Close();
						}
					}
				}
			}
			catch ( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion

		#region button_Delete_Click
		/// <summary>
		/// Delete Job部のDeleteボタンを押したときのイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}
		#endregion
		
		#region Event_ButtonDelete_Click
		/// <summary>
		/// Click process of the delete button.
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the folder list is used; SetView_RecentJob hides this button on the recent
				// tab.
				int index = listView_CurrentJob.GetSelectedIndex();
				if ( index < 0 )
				{
					MesBox.Show( Properties.Resources.MessageSelectDeleteJob, MessageBoxIcon.Exclamation );
					return ;
				}

				// Rows show names without the extension, so the file name is rebuilt. For example,
				// row "A" in folder F becomes F combined with "A" plus JobFileExt.
				string jobName = string.Format( "{0}{1}", this.listView_CurrentJob.Items[index].Text, JobInfoPrmIO.JobFileExt );
				string workName = Path.GetFileNameWithoutExtension( jobName );
				string jobFullPath = PathUtility.GetCombinePath( this.m_JobPath, jobName );
				string mesTitle = string.Empty;

				if ( !File.Exists( jobFullPath ) )
				{
					MesBox.Show( Properties.Resources.MessageNoJobFileName, MessageBoxIcon.Error );
					return ;
				}

				// Deleting the open job adds an extra warning in front of the question. Both
				// resource strings share one format, which is filled with the word for job and the
				// bare name.
				if ( JobInfoPrmIO.JobFullPath == jobFullPath )
				{
					mesTitle += Properties.Resources.MessageConfirmDeleteSelectedJob;
				}

				mesTitle += Properties.Resources.MessageDeleteConfirmFormat;
				if ( MesBox.Show(
					string.Format( mesTitle, Properties.Resources.Job, workName ),
					MessageBoxIcon.Question ) == DialogResult.Yes )
				{
                    if (JobInfoPrmIO.JobFullPath == jobFullPath)
					{
						// The open job's connection, road selection, stored path, log writer and
						// coordinate lists are all released before the file is deleted. This
						// leaves nothing in the instance that refers to the deleted file.
						m_Instance.DBConnection.Close();
						m_Instance.DBConnection.Dispose();
						m_Instance.DBConnection = null;
						InitialSlectRoad( this.m_Instance );
						JobInfoPrmIO.JobFullPath = string.Empty;

						if ( this.m_Instance.LogWriter != null )
						{
							m_Instance.LogWriter.Close();
							m_Instance.LogWriter.Dispose();
							m_Instance.LogWriter = null;
						}

						// 座標系リストから閉じられるデータベースを除外
						m_Instance.CoordinateControlList.ClearAllCoordinateList();
					}

					// A job that is the control job loses that role before its file is deleted.
					if ( this.m_Instance.ControlJobPath == jobFullPath )
					{
						this.m_Instance.CancelControlJob();
					}

					File.Delete( jobFullPath );
                    // The log file beside the job is removed too. Any failure there is ignored, so
                    // it does not turn the completed job delete into a reported failure.
                    try
                    {
                        File.Delete(Path.ChangeExtension(jobFullPath, JobInfoPrmIO.LogFileExt));
                    }
                    catch
                    {
                    }

					// The item list and the rows lose the same index, which keeps them parallel.
					m_ListJobItem.RemoveAt( index );
					this.listView_CurrentJob.Items.RemoveAt( index );

					// Keeps the selection at the same position, or the one before it. Deleting row
					// 2 of 3 leaves 2 rows, so index drops to 1; deleting the only row gives -1,
					// and nothing is reselected.
					if ( this.listView_CurrentJob.Items.Count <= index )
					{
						index --;
					}

					this.listView_CurrentJob.ScrollToSelectedItems( index );
							
					if ( 0 <= index && index < this.listView_CurrentJob.Items.Count )
					{
						m_JobFullPath = PathUtility.GetCombinePath( this.m_JobPath, this.listView_CurrentJob.Items[index].Text + JobInfoPrmIO.JobFileExt );
						label_Path.Text = AppResources.GetFolderPath( Path.GetDirectoryName( this.m_JobFullPath ), label_Path );
						this.m_JobItem = this.m_ListJobItem[index];
					}

					// The deleted path is also dropped from the recent store, and the recent tab
					// is rebuilt.
					RecentJobInfo.ClearRecent( jobFullPath );
					SetItemListViewRecentJob();
				}
			}
			catch ( Exception expon )
			{
				// Any failure, including a failing File.Delete, shows the generic delete-failure
				// message and then the exception.
				MesBox.Show( Properties.Resources.MessageFailDelete, MessageBoxIcon.Error );
				ExceptionMessage.Show( expon );
			}
		}
		#endregion

		#region button_Control_Click
		/// <summary>
		/// 管理ジョブボタン押下時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Control_Click(object sender, System.EventArgs e)
		{	
			Event_buttonControl_Click(sender, e);
		}
		#endregion
		
		#region Event_buttonControl_Click
		/// <summary>
		/// 管理ジョブボタン押下時のイベント
		/// </summary>
		private void Event_buttonControl_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The checks run in this order: a row must be selected, its job info must load,
				// and it must not be the job already open.
				int index = this.listView_CurrentJob.GetSelectedIndex();
				if ( index < 0 )
				{
					MesBox.Show( Properties.Resources.MessageSelectJob, MessageBoxIcon.Exclamation );
					return ;
				}
				else if ( this.JobInfo == null )
				{
					MesBox.Show( Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation );
					return ;
				}
				else if ( m_JobFullPath.Replace( '\\', '/' ) == JobInfoPrmIO.JobFullPath.Replace( '\\', '/' ) )
				{	//選択されているジョブが管理ジョブとして選択された場合
					MesBox.Show( Properties.Resources.WarMesNotPermitSetControlOfSelectJob, MessageBoxIcon.Exclamation );
					return ;
				}

				// result starts as Yes, so the confirmation prompt below is still shown when no
				// job is open.
				DialogResult result = DialogResult.Yes;
				string jobName = this.listView_CurrentJob.Items[index].Text; 
				string jobPath = PathUtility.GetCombinePath( m_JobPath, jobName + JobInfoPrmIO.JobFileExt ); 

				// Choosing the current control job again offers to stop it; on Yes, its row loses
				// the mark.
				if( m_Instance.IsControlJob( jobPath ) )
				{	
					result = MesBox.Show( string.Format( Properties.Resources.QueMes_StopControlJob, jobName ), MessageBoxIcon.Question );
					if ( result == DialogResult.Yes )
					{
						m_Instance.CancelControlJob();
						this.listView_CurrentJob.Items[index].ImageIndex = -1;
					}
				}
				else
				{
					//カレントJobと選択されているJobのModelパラメータを比較する。
					if ( JobInfoPrmIO.JobFullPath.Length > 0 )
					{
						// JobInfo is read lazily, so it is loaded here when the item has none yet.
						if ( m_ListJobItem[index].JobInfo == null )
						{
							m_ListJobItem[index].JobInfo = m_ListJobItem[index].GetJobInfo();
							if ( m_ListJobItem[index].JobInfo == null )
							{
								MesBox.Show( Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation );
								return ;
							}
						}
						// CheckSameJobInfo returns Yes when the settings agree and No when they
						// differ but the user chose to go on. It returns Cancel when the user
						// stopped, which ends the action here.
						if (( result = CheckSameJobInfo( m_Instance.JobInfo, m_ListJobItem[index].JobInfo )) == DialogResult.Cancel )
						{
							return ;
						}
					}
				
					// Yes still needs an explicit confirmation. No means the user already agreed
					// at the difference warning, so it counts as Yes.
					if ( result == DialogResult.Yes )
					{	//カレントで管理No、Yesの場合
						result = MesBox.Show( string.Format( Properties.Resources.QueMes_SetControlJob, jobName ), MessageBoxIcon.Question );
					}
					else
					{	//カレントで管理Yesの場合
						result = DialogResult.Yes;
					}

					if( result == DialogResult.Yes )
					{
						//カレント管理
						if ( m_Instance.IsSettedControlJob )
						{
							// Only one control mark is kept: rows showing the last image, which
							// marks the previous control job, are cleared first.
							foreach( ListViewItem item in listView_CurrentJob.Items )
							{
								if ( item.ImageIndex == (imageList.Images.Count - 1) ) //最後は管理中のジョブアイコン
								{
									item.ImageIndex = -1;
								}
							}
						}

						// The mark is set only when SetControlJob succeeds. The list is then
						// rebuilt from disk and the row found again by full path, because the
						// rebuild sorts by write time.
						if ( m_Instance.SetControlJob( jobPath ) )
						{
							listView_CurrentJob.Items[index].ImageIndex = (imageList.Images.Count - 1);
						}
						
						SetItemListViewCurrentJob();
						index = GetControlJobIndex( jobPath );
						this.listView_CurrentJob.ScrollToSelectedItems( index );
						this.listView_CurrentJob.Focus();
					}
				}

				// With a job open, the form closes after every branch that reaches this point,
				// including a declined prompt.
				if ( JobInfoPrmIO.JobFullPath.Length != 0 )
				{
					this.Close();
				}
			}
			catch ( Exception expon )
			{
				ExceptionMessage.Show( expon );
			}
		}
		#endregion

		#region GetControlJobIndex
		/// <summary>
		/// 管理Jobのindex取得
		/// </summary>
		/// <param name="jobFullPath"></param>
		/// <returns></returns>
		private int GetControlJobIndex( string jobFullPath )
		{
			// Exact string match against each item's full path; returns -1 when nothing matches.
			for ( int i = 0; i < m_ListJobItem.Count; i++ )
			{
				if ( m_ListJobItem[i].JobFullPath == jobFullPath )
				{
					return i;
				}
			}
			return -1;
		}
		#endregion
		
		#region button_Detail_Click
		/// <summary>
		/// 詳細ボタン押下時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Detail_Click(object sender, System.EventArgs e)
		{
			Event_ButtonDetail_Click(sender, e);
		}
		#endregion
		
		#region Event_ButtonDetail_Click
		/// <summary>
		/// 詳細ボタン押下時のイベントを行います。
		/// </summary>
		private void Event_ButtonDetail_Click(object sender, System.EventArgs e)
		{
			try
			{
				int index = -1;

				// Tab 0 is the recent list and any other tab is the folder list; the detail form
				// gets the matching JobItem.
				if ( this.tabControl.SelectedIndex == 0 )
				{
					index = this.listView_RecentJob.GetSelectedIndex();
					if ( index >= 0 )
					{
						m_JobItem = m_ListRecentJobItem[index];
					}
				}
				else
				{
					index = this.listView_CurrentJob.GetSelectedIndex();
					if ( index >= 0 )
					{
						m_JobItem = m_ListJobItem[index];
					}
				}

				JobDetail( index );
			}
			catch ( Exception expon )
			{
				ExceptionMessage.Show( expon );
			}
		}
		
		#region JobDetail
		/// <summary>
		/// ジョブ詳細表示
		/// </summary>
		/// <param name="index"></param>
		private void JobDetail( int index )
		{
			// An index of -1 means no row was selected on the active tab.
			if ( index == -1 )
			{
				MesBox.Show(
					Properties.Resources.MessageSelectJob,
					MessageBoxIcon.Exclamation );
				return;
			}

			using( DetailJobForm frm = new DetailJobForm( m_JobItem ) )
			{
				frm.ShowDialog();
			}
		}
		#endregion
		
		#endregion		

		#region form_ButtonOK_Click
		/// <summary>
		/// form_ButtonOK_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click( sender, e );
		}
		#endregion

		#region Event_ButtonOK_Click
		/// <summary>
		/// Process at the OK button click event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The form closes with OK only when SetSelectedJob has opened the job. After any
				// refusal it stays open.
				if ( SetSelectedJob() )
				{
					this.CloseOK();
				}
			}
			catch ( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion

		#region SetSelectedJob
		/// <summary>
		/// 指定されたJOBをオープン
		/// </summary>
		private bool SetSelectedJob()
		{
			bool flag = false;
			JobItem jobItem = null;
			int index;

			// The recent tab uses the stored full path. The folder tab rebuilds the path from
			// m_JobPath and the row text, as elsewhere.
			if ( this.tabControl.SelectedIndex == 0 )
			{
				index = this.listView_RecentJob.GetSelectedIndex();
				if ( index < 0 )
				{
					MesBox.Show( Properties.Resources.MessageSelectJob, MessageBoxIcon.Exclamation );
					return false;
				}
				
				// A row index beyond the item list means the job cannot be opened.
				if ( this.m_ListRecentJobItem.Count <= index )
				{	//オープンできない
					MesBox.Show( Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation );
					return false;
				}
				this.m_JobFullPath = this.m_ListRecentJobItem[index].JobFullPath;
				jobItem = this.m_ListRecentJobItem[index];
			}
			else
			{
				index = this.listView_CurrentJob.GetSelectedIndex();
				if ( index < 0 )
				{
					MesBox.Show( Properties.Resources.MessageSelectJob, MessageBoxIcon.Exclamation );
					return false;
				}
				
				if ( this.m_ListJobItem.Count <= index )
				{	//オープンできない
					MesBox.Show( Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation );
					return false;
				}				
				m_JobFullPath = PathUtility.GetCombinePath( this.m_JobPath, this.listView_CurrentJob.Items[index].Text ) + JobInfoPrmIO.JobFileExt;
				jobItem = this.m_ListJobItem[index];
			}
			
			// A missing file is also dropped from the recent store, and the recent list is rebuilt
			// so the file is not offered again.
			if ( !File.Exists( this.m_JobFullPath ) )
			{
				MesBox.Show( Properties.Resources.MessageNoJobFile, MessageBoxIcon.Exclamation );
				RecentJobInfo.ClearRecent( this.m_JobFullPath );
				SetItemListViewRecentJob();
				return false;
			}
			
			// JobInfo is loaded on demand and cached on the item. A file whose info cannot be read
			// is reported as old job data.
			if ( jobItem.JobInfo == null )
			{
				jobItem.JobInfo = jobItem.GetJobInfo();
				if ( jobItem.JobInfo == null )
				{
					MesBox.Show( Properties.Resources.MessageFailOldJobData , MessageBoxIcon.Error );
					return false;
				}
			}
			
			//Package による制限
			if ( jobItem.JobInfo.JobType == JobType.CalcSurvey )
			{
				// Package mask examples: 1 allows every job type except CalcSurvey, 2 allows only
				// CalcSurvey, 3 allows both, and 0 allows none.
				if ( (m_Package & 2u) == 0u )
				{
					MesBox.Show( Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation );
					return false;
				}
			}
			else if ( (m_Package & 1u) == 0u )
			{
				MesBox.Show( Properties.Resources.MessageNotPermitSelectJob , MessageBoxIcon.Exclamation );
				return false;
			}
			
			//管理ジョブは選択できない
			if ( m_JobFullPath.Replace( '\\', '/' ) == m_Instance.ControlJobPath.Replace( '\\', '/' ) )
			{
				MesBox.Show( Properties.Resources.WarMesNotPermitSelectControlJob, MessageBoxIcon.Exclamation );
				return false;
			}
			
			#region 空き容量チェック
			//ディスク空き容量チェック
			if ( !JobManager.CheckDiskFreeSpace() )
			{
				return false;
			}
			#endregion

			#region 設定単位の比較

			// When a control job is set, the target's settings are compared with the control job's
			// before opening, and the user may go on or cancel.
			if ( m_Instance.IsSettedControlJob )
			{
				JobInfo currentJob = new JobInfo( m_Instance.ControlJobDBConnection );
				JobInfo targetJob = jobItem.JobInfo;

                if ( DialogResult.Cancel == CheckSameJobInfo( targetJob, currentJob ) )
                {
                    return false;
                }
            }
            #endregion

			
			// The false flag makes OpenJob keep the job's own settings and log an open record. The
			// job's settings are then copied out into the stored parameters below.
			if ( OpenJob( this.m_JobFullPath, false ) )
			{
				// When OpenJob left the instance without job info, the info of m_JobItem is used.
				if ( m_Instance.JobInfo == null )
				{
					m_Instance.JobInfo = m_JobItem.JobInfo;
				}

				#region Step2単位を指定JOB用に更新する
				
				// This reverses the new-job path in OpenJob: the job's scale, curvature and
				// refraction, projection and azimuth overwrite the stored parameters.
				// CorrectionScale is true whenever the scale is not 1; for example, 0.9996 gives
				// true and 1.0 gives false.
				CorrectionPrmIO prmCorr = new CorrectionPrmIO();
				prmCorr.Read();
				prmCorr.ScaleFactor = m_Instance.JobInfo.MapScale;
				prmCorr.CorrectionCurvatureRefraction = m_Instance.JobInfo.UseCRCorrection;
				prmCorr.CurvatureRefractionParameter = (Distance)m_Instance.JobInfo.CRConst; 
				prmCorr.CorrectionScale = ( m_Instance.JobInfo.MapScale != 1.00 )?true:false;
				prmCorr.CorrectionProjection = m_Instance.JobInfo.UseProjectionCorrection;
				prmCorr.Write();
				
				CoordinatePrmIO prmCoord = new CoordinatePrmIO();
				prmCoord.Read();
				prmCoord.Azimuth = ( m_Instance.JobInfo.AzimuthNorth ? CoordinateAzimuth.North : CoordinateAzimuth.South );
				prmCoord.Write();
				// The shared calculation zone is set to match, as OpenJob does for new jobs.
				BasicCalc2D.AzZone = ( m_Instance.JobInfo.AzimuthNorth ? BasicCalc2D.Az_Zone.AZ_NORTH : BasicCalc2D.Az_Zone.AZ_SOUTH );
				
				#endregion

                m_Instance.CurrentStation.ReadCorrection();

                flag = true;
			}
			return flag;
		}
		#endregion		


		#region form_ButtonCancel_Click
		/// <summary>
		/// form_ButtonCancel_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click( sender, e );
		}
		#endregion

		#region Event_ButtonCancel_Click
		/// <summary>
		/// Process at the cancel button click event
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch ( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion
		#region コピーボタン
		/// <summary>
		/// コピーボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Copy_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemCopy_Click(sender, e);
		}
		#endregion
		
		#region コピーボタン処理
		/// <summary>
		/// コピーボタンイベント処理
		/// </summary>
		private void Event_MenuItemCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The copy form receives the selected path, which may come from either tab. On OK
				// the folder list is rebuilt to show the new file.
				using( CopyJobForm frm = new CopyJobForm( this.m_Instance, m_JobFullPath ) )
				{
					if ( frm.ShowDialog() == DialogResult.OK )
					{
						SetItemListViewCurrentJob();
					}
					this.listView_CurrentJob.Focus();
				}
			}
			catch ( Exception expon )
			{
				ExceptionMessage.Show( expon );
			}
		}
		#endregion		

		#region 復旧ボタン
		/// <summary>
		/// 復旧ボタン押下時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Restore_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemRestore_Click(sender, e);
		}
		#endregion
		
		#region 復旧ボタン押下時の処理
		/// <summary>
		/// 復旧ボタン押下時の処理
		/// </summary>
		private void Event_MenuItemRestore_Click(object sender, System.EventArgs e)
		{
			try
			{
				// On OK the folder list is rebuilt so that a restored job appears.
				using( RestoreJobForm frm = new RestoreJobForm( this.m_Instance ) )
				{
					if ( frm.ShowDialog() == DialogResult.OK )
					{
						SetItemListViewCurrentJob();
					}
					this.listView_CurrentJob.Focus();
				}
			}
			catch ( Exception expon )
			{
				ExceptionMessage.Show( expon );
			}
		}
		#endregion
        #region 名称変更ボタン
        /// <summary>
        /// 名称変更ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_ChangeName_Click(object sender, System.EventArgs e)
        {
            Event_MenuItemChange_Click(sender, e);
        }
        #endregion
        #region 名称変更ボタン処理
        /// <summary>
        /// 名称変更ボタンイベント処理
        /// </summary>
        private void Event_MenuItemChange_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult resule = DialogResult.Cancel; ;
                int currentIndex = this.listView_CurrentJob.GetSelectedIndex();
                if (currentIndex < 0)
                {
                    MesBox.Show(Properties.Resources.MessageSelectJob, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (this.JobInfo == null)
                {
                    MesBox.Show(Properties.Resources.MessageNotPermitSelectJob, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (m_JobFullPath.Replace('\\', '/') == JobInfoPrmIO.JobFullPath.Replace('\\', '/'))
                {	//選択されているジョブの名称変更
                    MesBox.Show(Properties.Resources.MessageNotPermitChangeNameOfSelectJob, MessageBoxIcon.Exclamation);
                    return;
                }
                // The rename form receives this form as well as the data center.
                using (ChangeJobName frm = new ChangeJobName(this.m_Instance,this))
                {
                    resule = frm.ShowDialog();
                }

                if (resule == DialogResult.OK)
                {
                    // After the rebuild, the same row index is reselected, and the selected path
                    // and item are refreshed from it.
                    SetItemListViewCurrentJob();
                    
                    m_JobFullPath = PathUtility.GetCombinePath(this.m_JobPath, this.listView_CurrentJob.Items[ currentIndex].Text + JobInfoPrmIO.JobFileExt);
                    m_JobItem = this.m_ListJobItem[currentIndex];
                    this.listView_CurrentJob.ScrollToSelectedItems(currentIndex);
                    this.listView_CurrentJob.Focus();
                }
            }
            catch (Exception expon)
            {
                ExceptionMessage.Show(expon);
            }
        }
        #endregion
		#region 最近のジョブクリアボタン
		/// <summary>
		/// 最近のジョブクリアボタン押下時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_RecentJobClear_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemRecentJobClear_Click( sender, e );
		}
		#endregion
		
		#region Event_MenuItemRecentJobClear_Click
		/// <summary>
		/// 最近のジョブクリアボタン
		/// </summary>
		private void Event_MenuItemRecentJobClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each shown recent entry is cleared by its path from the recent store, and the
				// list is then rebuilt from what remains.
				if ( DialogResult.Yes == MesBox.Show( Properties.Resources.QueMes_ClearRecentJob, MessageBoxIcon.Question ) )
				{
					foreach ( JobItem item in this.m_ListRecentJobItem )
					{
						RecentJobInfo.ClearRecent( item.JobFullPath );
					}
					
					SetItemListViewRecentJob();
				}
			}
			catch ( Exception expon )
			{
				ExceptionMessage.Show( expon );
			}
		}
		#endregion
		#region listView_RecentJob_SelectedIndexChanged
		/// <summary>
		/// リスト選択変更のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewRecent_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			Event_ListViewRecent_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region Event_ListViewRecent_SelectedIndexChanged
		/// <summary>
		/// 最近のジョブでリストの選択時のイベント
		/// </summary>
		private void Event_ListViewRecent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int index = listView_RecentJob.GetSelectedIndex();
				// With no row selected but items present, the first row is selected and used. With
				// an empty list, the selection path is emptied.
				if ( index == -1 )
				{
					if ( this.m_ListRecentJobItem.Count != 0 )
					{
						index = 0;
						listView_RecentJob.ScrollToSelectedItems( index );
					}
					else
					{
						SetErrorInfo();
						return ;
					}
				}
				
				// An index past the end of the item list also empties the selection path.
				if ( m_ListRecentJobItem.Count > index )
				{
					m_JobFullPath = m_ListRecentJobItem[index].JobFullPath;
					label_Path.Text = AppResources.GetFolderPath( Path.GetDirectoryName( this.m_JobFullPath ), label_Path );
					m_JobItem = m_ListRecentJobItem[index];
				}
				else
				{
					SetErrorInfo();
				}
			}
			catch ( Exception exp )
			{
				// On any failure the selection is emptied before the exception is shown.
				SetErrorInfo();
				ExceptionMessage.Show( exp );
			}
		}
		#endregion
		#region SetErrorInfo
		/// <summary>
		/// Marks the selection invalid by emptying m_JobFullPath; m_JobItem keeps its value.
		/// </summary>
		private void SetErrorInfo()
		{
			m_JobFullPath = string.Empty;
		}
		#endregion
		#region listViewJobFolder_SelectedIndexChanged
		/// <summary>
		/// リスト選択変更のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewJobFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			Event_ListViewJobFolder_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region Event_ListViewJobFolder_SelectedIndexChanged
		/// <summary>
		/// ジョブフォルダでリストの選択時のイベント
		/// </summary>
		private void Event_ListViewJobFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int index = listView_CurrentJob.GetSelectedIndex();
				// For an empty folder, the label still shows the stored job folder and the
				// selection is emptied.
				if ( index == -1 )
				{
					if ( this.m_ListJobItem.Count != 0 )
					{
						index = 0;
						listView_CurrentJob.ScrollToSelectedItems( index );
					}
					else
					{
						string path = JobInfoPrmIO.GetJobPath();
						label_Path.Text = AppResources.GetFolderPath( path, label_Path );
						
						SetErrorInfo();
						return ;
					}
				}
				
				if ( m_ListJobItem.Count > index )
				{
					// The path is rebuilt from the folder and the row text plus JobFileExt.
					m_JobFullPath = PathUtility.GetCombinePath( this.m_JobPath, this.listView_CurrentJob.Items[index].Text + JobInfoPrmIO.JobFileExt );
					label_Path.Text = AppResources.GetFolderPath( Path.GetDirectoryName( this.m_JobFullPath ), label_Path );
					m_JobItem = m_ListJobItem[index];
				}
				else
				{
					SetErrorInfo();
				}
			}
			catch ( Exception exp )
			{
				SetErrorInfo();
				ExceptionMessage.Show( exp );
			}
		}
		#endregion
		#region tabControl_SelectedIndexChanged
		/// <summary>
		/// TabControl の選択変更のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_TabControl_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region Event_TabControl_SelectedIndexChanged
		/// <summary>
		/// TabControl の指定変更時に呼ばれます。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Switching tabs reruns that tab's selection handler, so m_JobFullPath and
				// m_JobItem follow the visible list. Clearing recent jobs is offered only on the
				// recent tab.
				if ( this.tabControl.SelectedIndex == 0 )
				{
					SetView_RecentJob();
					listViewRecent_SelectedIndexChanged(sender, e);
					menuItem_RecentJobClear.Enabled = true;
				}
				else
				{
					SetView_CurrentJob();
					listViewJobFolder_SelectedIndexChanged(sender, e);
					menuItem_RecentJobClear.Enabled = false;
				}
			}
			catch ( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion

		#region SetView_RecentJob
		/// <summary>
		/// On the recent tab the folder, delete and control buttons are hidden, because they act on
		/// the folder list only.
		/// </summary>
		private void SetView_RecentJob()
		{
			this.listView_RecentJob.Focus();
			
			this.button_Folder.Visible = false;
			this.button_Delete.Visible = false;
			this.button_Control.Visible = false;
		}
		#endregion

		#region SetView_CurrentJob
		private void SetView_CurrentJob()
		{
			this.listView_CurrentJob.Focus();
			
			this.button_Folder.Visible = true;
			this.button_Delete.Visible = true;
			this.button_Control.Visible = true;
		}
		#endregion
		#region form_ButtonClosed_Click
		/// <summary>
		/// form_ButtonClosed_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonClosed_Click(object sender, System.EventArgs e)
		{
			Event_ButtonClosed_Click( sender, e );
		}
		#endregion

		#region Event_ButtonClosed_Click
		/// <summary>
		/// Process at the form closed event
		/// </summary>
		private void Event_ButtonClosed_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectJob_Closed();
			}
			catch ( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		#endregion

		#region form_Load
		/// <summary>
		/// 新規ジョブボタンを押下させる。フォームのLoadで発生させると
		/// 動的にコントロールを生成しているリストが反映されない為。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_Load(object sender, System.EventArgs e)
		{
			Event_Load( sender, e );
		}
		#endregion

		#region Event_Load
		/// <summary>
		/// フォームのLoadイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Load(object sender, System.EventArgs e)
		{
			// In NewMode the create dialog opens as soon as the form loads.
			if ( this.NewMode )
			{
				Event_ButtonNew_Click( sender, e );
			}
		}		
		#endregion

		#region OnPageLoad
		/// <summary>
		/// SelectJob のイベント
		/// </summary>
		protected override void OnPageLoad()
		{	
			// The wait cursor shows while the lists load. The finally block restores it and runs
			// the base page load even when loading throws.
			try 
			{
				// カーソル設定
				Cursor.Current = Cursors.WaitCursor;
                
                SelectJob_Load();
			}
			finally
			{
				// カーソルを元に戻す
				Cursor.Current = Cursors.Default;
                

				base.OnPageLoad();
			}
		}
		#endregion

		#region SelectJob_Load
		/// <summary>
		/// View_SelectJobsをロード時のページに設定します。
		/// </summary>
		private void SelectJob_Load()
		{
			// The folder list must be built before the recent list. SetListViewCurrentJob sets
			// m_SelectedIndex, which SetListViewRecentJob uses to select the open job among the
			// recent entries.
			m_JobPath = JobInfoPrmIO.GetJobPath();

			//ラベル文字列 
			label_Path.Text = AppResources.GetFolderPath( this.m_JobPath, label_Path );
			SetItemListViewCurrentJob();
			SetItemListViewRecentJob();

			// With no open database, the recent tab is shown: the folder handler runs first, then
			// the first recent row is selected. With an open database, the folder tab is shown
			// with the open job's row selected. Assigning SelectedIndex raises the tab change
			// event, which sets up the view.
			if ( this.m_Instance.DBConnection == null )
			{
				if ( this.tabControl.SelectedIndex == 0 )
				{
					this.listViewJobFolder_SelectedIndexChanged( this, EventArgs.Empty );	
					SetView_RecentJob();
					listView_RecentJob.ScrollToSelectedItems( 0 );
					this.listViewRecent_SelectedIndexChanged( this, EventArgs.Empty );
				}
				else
				{
					tabControl.SelectedIndex = 0;
				}
			}
			else
			{
				if ( m_SelectedIndex != -1)
				{
					this.listView_CurrentJob.ScrollToSelectedItems( this.m_SelectedIndex );
				}

				if ( this.tabControl.SelectedIndex == 1 )
				{
					SetView_CurrentJob();
					this.listViewJobFolder_SelectedIndexChanged( this, EventArgs.Empty );
				}
				else
				{
					tabControl.SelectedIndex = 1;
					this.listViewJobFolder_SelectedIndexChanged( this, EventArgs.Empty );
				}
			}
		}
		#endregion
		
		#region SelectJob_Closed
		/// <summary>
		/// 終了時
		/// </summary>
		private void SelectJob_Closed()
		{
			// Runs when the form closes, and after a new job is opened without the form showing.
			// Both item lists are passed to JobItem.RecoverTimeAll.
			JobItem.RecoverTimeAll( m_ListJobItem );
			JobItem.RecoverTimeAll( m_ListRecentJobItem );
		}
		#endregion

		#region OpenJob
		/// <summary>
		/// Jobを開く
		/// </summary>
		private bool OpenJob( string fullPath, bool flag )
		{
			try
			{
				// Returns true when the job is open afterwards, including when it was already the
				// open connection. Returns false when the file is missing, too old, not converted,
				// or an exception occurred.
				if ( !File.Exists( fullPath ) )
				{
					MesBox.Show( Properties.Resources.MessageNoJobFile, MessageBoxIcon.Exclamation );
					return false;
				}
				
				// InitialInstance returns false only when this file is already open. In that case
				// nothing below runs, the current state is kept, and m_SameJob is true.
				if ( InitialInstance( fullPath, this.m_Instance, ref m_SameJob ) )
				{
					Cursor.Current = Cursors.WaitCursor;	//開いている間ずっと砂時計にする

					OpenDBConnection( fullPath );

					// Versions below 204 are refused. Versions 204 and 205 are converted into a
					// new file, and any newer version is used as it is.
					ConvertMode convertMode = CheckDBVersion();
					
					if ( convertMode == ConvertMode.BanConvert )
					{
						Cursor.Current = Cursors.Default;	//カーソルを元に戻す
						m_Instance.DBConnection.Close();
						return false;
					}
					else if ( convertMode == ConvertMode.Convert )
					{
						Cursor.Current = Cursors.Default;	//カーソルを元に戻す
						// ConvertDB returns the new job's path, or an empty string when the user
						// declined or the conversion failed.
						string newJobFullPath = ConvertDB( fullPath );
						
						if ( newJobFullPath == string.Empty )
						{
							m_Instance.DBConnection.Close();
							return false;
						}
						
						// The connection then moves to the converted file. fullPath is replaced so
						// that the recent list, the stored path and the log all refer to that
						// file.
						if ( InitialInstance( newJobFullPath, this.m_Instance, ref this.m_SameJob ) )
						{
							OpenDBConnection( newJobFullPath );
						}
						fullPath = newJobFullPath;
					    
						if ( !File.Exists( fullPath ) )
						{
							MesBox.Show( Properties.Resources.MessageNoJobFile, MessageBoxIcon.Exclamation );
							return false;
						}
					}
				

					Cursor.Current = Cursors.WaitCursor;	//ずっと砂時計にする
					// JobInfo is read from whichever connection is now open, the original or the
					// converted one.
					JobInfo jobInfo = new JobInfo( this.m_Instance.DBConnection );
					this.m_Instance.CurrentStation.ClearSetup();
					InitialSlectRoad( this.m_Instance );

					// 開くジョブを最近使ったジョブに登録
					RecentJobInfo.JobInfo( fullPath );
					JobInfoPrmIO.JobFullPath = fullPath;
					JobInfoPrmIO.JobChanged = true;

					PointPrefixInfo ppInfo = new PointPrefixInfo( fullPath );

					// For a new job (flag true), settings flow from the stored parameters into the
					// job. Null prefixes are filled from the last-used set, and the merged set is
					// written to the job and saved as last used. The curvature and refraction
					// constant, scale, projection and azimuth come from the stored correction and
					// coordinate parameters, and the job info is then written back.
					if ( flag )
					{
						PointPrefixInfo ppInfo2 = new PointPrefixInfo();
						RoadInfoPrmIO.GetLastUsePrefixInfo( ppInfo2 );
						CombinePrefix( ppInfo2, ppInfo );
						ppInfo.UpdateDB( m_Instance.DBConnection );
						RoadInfoPrmIO.SetLastUsePrefixInfo( ppInfo );
						
						CorrectionPrmIO prmCorrection = new CorrectionPrmIO();
						prmCorrection.Read();
						jobInfo.CRConst = (double)prmCorrection.CurvatureRefractionParameter;
						if ( jobInfo.MapScale != prmCorrection.ScaleFactor )
						{
							jobInfo.MapScale = prmCorrection.ScaleFactor;
						}
						jobInfo.UseProjectionCorrection = prmCorrection.CorrectionProjection;
						jobInfo.UseCRCorrection = prmCorrection.CorrectionCurvatureRefraction;
						
						CoordinatePrmIO prmCoordinate = new CoordinatePrmIO();
						prmCoordinate.Read();
						jobInfo.AzimuthNorth = ( prmCoordinate.Azimuth == CoordinateAzimuth.North );
						BasicCalc2D.AzZone = ( prmCoordinate.Azimuth == CoordinateAzimuth.North ) ? BasicCalc2D.Az_Zone.AZ_NORTH : BasicCalc2D.Az_Zone.AZ_SOUTH;
						
						// For JobType.Muramasa jobs and schema version 200, the point display
						// style also comes from the last-used value.
						if ( jobInfo.JobType == JobType.Muramasa
						     || jobInfo.SchemaVersion == 200 )
						{	//Upgrade不具合対応のため、200以前のスキーマもレジストリ優先に変更
							jobInfo.PointDspStyle = RoadInfoPrmIO.GetLastUsePointDspStyle();
						}

						jobInfo.UpdateDB( m_Instance.DBConnection );
					}

					// The instance's JobInfo must be set before SetPrefix, which reads its point
					// display style. It must also be set before the log writer, whose creation
					// record reads the job type.
					m_Instance.Prefix = ppInfo;
					m_Instance.JobInfo = jobInfo;
					SetPrefix();
					
					//レジストリに残っているデフォルト点名表示方式を使用
					RoadInfoPrmIO.SetLastUsePointDspStyle( jobInfo.PointDspStyle );

					// flag selects the creation record for a new job and the open record
					// otherwise.
					InitialLogWiter( fullPath, flag, m_Instance );
					
					//結果情報クリア
					JobReturnPrmIO.Clear();
                    JobReturnPrmIO.WriteJobName( fullPath );

					//フレンドRxファイル作成
					CreateSCS900JobFolder( fullPath );
				}   
                return true;
			}
			catch ( Exception expon )
			{
				Cursor.Current = Cursors.Default;	//カーソルを元に戻す
				ExceptionMessage.Show( expon );
				return false;
			}
		}
		#endregion

		#region CombinePrefixs
		/// <summary>
		/// Only null fields in db are filled from reg; an empty string counts as set and is kept.
		/// </summary>
		private static void CombinePrefix( PointPrefixInfo reg, PointPrefixInfo db )
		{
			if ( db.PrefixNO == null ) db.PrefixNO = reg.PrefixNO;
			if ( db.PrefixBC == null ) db.PrefixBC = reg.PrefixBC;
			if ( db.PrefixEC == null ) db.PrefixEC = reg.PrefixEC;
			if ( db.PrefixIP == null ) db.PrefixIP = reg.PrefixIP;
			if ( db.PrefixKA == null ) db.PrefixKA = reg.PrefixKA;
			if ( db.PrefixKE == null ) db.PrefixKE = reg.PrefixKE;
			if ( db.PrefixSP == null ) db.PrefixSP = reg.PrefixSP;
		}
		#endregion

		#region InitialInstance
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="path"></param>
		/// <param name="instance"></param>
		/// <param name="sameJob"></param>
		/// <returns></returns>
		internal static bool InitialInstance( string path, BaseDataCenter instance, ref bool sameJob )
		{
			// sameJob is reset first, so it ends up true only for a match found now. A connection
			// to another file, or to the same file while it is closed, is closed along with the
			// log writer, and true is returned. With no connection, true is returned directly.
			sameJob = false;
			if ( instance.DBConnection != null )
			{
				if ( instance.DBConnection.DataSource == path && instance.DBConnection.IsOpen )
				{
					//既に指定のファイルがオープンしている場合
					sameJob = true;
					return false;
				}
				instance.DBConnection.Close();

				if ( instance.LogWriter != null )
				{
					instance.LogWriter.Close();
				}
				return true;
			}
			return true;
		}
		#endregion
		
		#region OpenDBConnection
		/// <summary>
		/// データベースコネクションを開く
		/// </summary>
		/// <param name="path"></param>
		private void OpenDBConnection( string path )
		{
			// Replaces the instance's connection with a new one on path and opens it.
			this.m_Instance.DBConnection = new DBManager.DBConnection( path );
			m_Instance.DBConnection.Open();
		}
		#endregion

		#region CheckDBVersion
		/// <summary>
		/// DataBaseのバージョンを確認
		/// </summary>
		/// <returns></returns>
		private ConvertMode CheckDBVersion()
		{
			// Examples: 203 gives BanConvert and an error message, 204 and 205 give Convert, and
			// 206 gives NotConvert.
			int version = m_Instance.DBConnection.GetDatabaseVersion();
			if ( version < 204 )
			{
				MesBox.Show( Properties.Resources.MessageFailOldJobData, MessageBoxIcon.Error );
				return ConvertMode.BanConvert;
			}
			else if ( version == 205 || version == 204 )
			{
				return ConvertMode.Convert;
			}
			
			return ConvertMode.NotConvert;
		}
		
		/// <summary>
		/// バージョン情報
		/// </summary>
		private enum ConvertMode
		{
			BanConvert,	//変換対象外
			Convert,	//変換対象データ
			NotConvert,	//変換対象外（以降のデータ）
		}
		#endregion
		
		#region ConvertDB
		/// <summary>
		/// ジョブ変換
		/// </summary>
		private string ConvertDB( string fullPath )
		{
			string newJobName = string.Empty;
			bool deleteJob = true;
			
			// Declining the first question returns the empty string, which OpenJob treats as not
			// converted.
			if ( MesBox.Show(
				Properties.Resources.MessageConvJobFile,
				AppResources.GetCaptionConfirm(),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question ) == DialogResult.No )
			{
				return newJobName;
			}

			//名称設定画面の表示
			using( ConvJobForm frm = new ConvJobForm( this.m_Instance, fullPath ) )
			{
				if ( frm.ShowDialog() == DialogResult.OK )
				{
					newJobName	= frm.NewJobName;
					deleteJob	= frm.DeleteJob;
				}
			}
			
			if ( newJobName != string.Empty )
			{
				// The conversion writes to a temporary file named work, with the job extension, in
				// the job folder. That file is moved to the chosen name only after success.
				string temporaryName = PathUtility.GetCombinePath( JobInfoPrmIO.GetJobPath(), "work" ) + JobInfoPrmIO.JobFileExt;
				using( ConvProgressForm frm = new ConvProgressForm( this.m_Instance.DBConnection, fullPath, temporaryName ) )
				{
					//変換処理開始
					if ( frm.ShowDialog() == DialogResult.OK )
					{
						// When the user chose to drop the old job, its connection is closed and
						// its file deleted. Otherwise its log is copied beside the new job, and
						// copy failures are ignored.
						if ( deleteJob )
						{
							m_Instance.DBConnection.Close();
							File.Delete( fullPath );
						}
						else
						{
							string newPath = Path.GetDirectoryName( newJobName );
							string newName = Path.GetFileNameWithoutExtension( newJobName );
							string newLog  = Path.Combine( newPath, newName ) + JobInfoPrmIO.LogFileExt;
							string oldPath = Path.GetDirectoryName( fullPath );
							string oldName = Path.GetFileNameWithoutExtension( fullPath );
							string oldLog  = Path.Combine( oldPath, oldName ) + JobInfoPrmIO.LogFileExt;
							try
							{
								File.Copy( oldLog, newLog, true );
							}
							catch
							{
							}
						}
						File.Move( temporaryName, newJobName );
					}
					else
					{
						// A failed or cancelled conversion deletes the temporary file and returns
						// an empty string.
						newJobName = string.Empty;
						File.Delete(temporaryName);
					}
				}
			}
			return newJobName;
		}
		#endregion

		#region SetPrefix
		/// <summary>
		/// Set the setting of the Prefix
		/// </summary>
		private void SetPrefix()
		{
			// 指定した接頭語情報が間違っている場合に作成する。
			PointPrefixInfo ppInfo = GetPointPrefixInfo( m_Instance );
			// Prefix strings go into consecutive RegString slots starting at 12. Absolute and
			// unlisted styles put the number prefix at 12, IP at 13, and so on through the empty
			// string at 21. CumulativeDist puts K at 12 instead. SP_CumulativeDist and the SK
			// styles skip that first write, so IP lands at 12 and the last entry at 20.
			int regIndex = 12;
			switch ( m_Instance.JobInfo.PointDspStyle )
			{
				case PointDspStyle.CumulativeDist:
					RegString.SetRegString( regIndex ++, "K" );
					ppInfo.PrefixNO = string.Empty; 
					break;
				case PointDspStyle.SP_CumulativeDist:
				case PointDspStyle.SK_3digit:
					ppInfo.PrefixNO = string.Empty; 
					break;
				case PointDspStyle.SK_2digit:
					ppInfo.PrefixNO = string.Empty; 
					break;
				case PointDspStyle.Absolute:
				default:
					RegString.SetRegString( regIndex ++, ppInfo.PrefixNO );
					break;
			}

			RegString.SetRegString( regIndex ++, ppInfo.PrefixIP );
			RegString.SetRegString( regIndex ++, ppInfo.PrefixBC );
			RegString.SetRegString( regIndex ++, ppInfo.PrefixEC );
			RegString.SetRegString( regIndex ++, ppInfo.PrefixKA );
			RegString.SetRegString( regIndex ++, ppInfo.PrefixKE );
			RegString.SetRegString( regIndex ++, ppInfo.PrefixSP );
			RegString.SetRegString(regIndex++, Properties.Resources.BP);
			RegString.SetRegString(regIndex++, Properties.Resources.EP);
            RegString.SetRegString(regIndex ++, "");
			// The changed set replaces the instance prefix, so later code sees the emptied number
			// prefix for the non-Absolute styles.
			m_Instance.Prefix = ppInfo;

            #region ComののUnitPrm.Popへ設定
            // The display style and number prefix are also written to NamePrmIO, with a fixed
            // pitch of 20.
            NamePrmIO prmString = new NamePrmIO();
			prmString.Read();
			prmString.PntDspStyle = m_Instance.JobInfo.PointDspStyle;
			prmString.PrefixNO = ppInfo.PrefixNO;
			prmString.Pitch = (Distance)20d;
			prmString.Write();
			#endregion		
        }

		#endregion

		#region InitialLogWiter
		/// <summary>
		/// ログの初期化
		/// </summary>
		/// <param name="fullPath"></param>
		/// <param name="flag"></param>
		/// <param name="instance"></param>
		private void InitialLogWiter( string fullPath, bool flag, BaseDataCenter instance )
		{
			// The log keeps the job's path, with LogFileExt in place of the job extension.
			string logPath = Path.ChangeExtension( fullPath, JobInfoPrmIO.LogFileExt );
			JobInfoPrmIO.LogFileFullPath = logPath;
			try
			{
				instance.LogWriter = LogWriter.Create( logPath );
			}
			catch
			{
				// If the log cannot be opened, the user is told, the file is repaired, and
				// creation is tried once more. A second failure propagates to OpenJob's catch. The
				// previous cursor is put back afterwards.
				Cursor cur = Cursor.Current;
				Cursor.Current = Cursors.Default;
				MesBox.Show( Properties.Resources.MessageLogRepair, MessageBoxIcon.Exclamation );
				LogWriter.Repair( logPath );
				instance.LogWriter = LogWriter.Create( logPath );
				Cursor.Current = cur;
			}

			if ( instance.LogWriter != null )
			{
				if ( flag )
				{
					// 新規ジョブ作成
					CreateJobLog( fullPath );
				}
				else
				{
					//ログオープンを記録
					LogRecord log = new LogRecord( instance.LogWriter, instance.CurrentStation );
					log.LogJobOpen( ConstantData.DistanceUnit, ConstantData.AngleUnit,
						ConstantData.TemperatureUnit, ConstantData.PressureUnit );
				}
			}
		}
		#endregion

		#region CreateJobLog
		/// <summary>
		/// 新規ジョブ作成ログ
		/// </summary>
		/// <param name="path"></param>
		private void CreateJobLog( string path )
		{
			if ( this.m_Instance.LogWriter == null )
			{
				return;
			}

			if ( m_XmlFileName == null ) //座標系ファイルが選択されていない場合がある
			{
				m_XmlFileName = string.Empty;
			}

			CorrectionPrmIO prmCorr = new CorrectionPrmIO();
			prmCorr.Read();
			AnglePrmIO prmAngle = new AnglePrmIO();
			prmAngle.Read();
			CoordinatePrmIO prmCoord = new CoordinatePrmIO();
			prmCoord.Read();

			int zeroSetFlag = 0;
			int zeroResetFlag = 0;

			// The tilt setting maps to two flags: OFF gives 0 and 0, TCR_SINGLE gives 1 and 0, and
			// TCR_DUAL gives 1 and 1. Any other value leaves both flags at 0.
			switch( tsControl.CorrectionTilt )
			{
				case TSControl.CorrectionTiltValue.OFF:	//[CorrectionTilt=0: Tilt Off]
					zeroSetFlag = 0;
					zeroResetFlag = 0;
					break;
				case TSControl.CorrectionTiltValue.TCR_SINGLE:	//[CorrectionTilt=1: Tilt Re-set]
					zeroSetFlag = 1;
					zeroResetFlag = 0;
					break;
				case TSControl.CorrectionTiltValue.TCR_DUAL:	//[CorrectionTilt=2: Tilt Always]
					zeroSetFlag = 1;
					zeroResetFlag = 1;
					break;
			}

			//本体名称
			string strMainUnitSeries = string.Empty;
			strMainUnitSeries = "LANDRiV-Nivo";

			//TS名称
			string strNameOfInstrument= string.Empty;

			// A missing instrument name or serial from tsControl becomes an empty string.
			if ( tsControl.InstInformation.Name != null)
			{
				strNameOfInstrument = tsControl.InstInformation.Name;
			}
            int distUnit = (int)ConstantData.DistanceUnit;
            
			//シリアル番号
			string serialNo = string.Empty;
			if ( tsControl.InstInformation.Serial != null)
			{
				serialNo = tsControl.InstInformation.Serial;
			}

            LogRecord logRecord = new LogRecord(m_Instance.LogWriter, m_Instance.CurrentStation);
			// The creation record holds the job type, coordinate file, folder, correction
			// settings, units, azimuth, angle directions, tilt flags and the current time.
			logRecord.
				LogJobCreate(
				(int)m_Instance.JobInfo.JobType,
				m_XmlFileName,
				m_JobPath,
				prmCorr,
				strMainUnitSeries,
				JobOpenDataFromReg.Version,
				strNameOfInstrument,
				serialNo,
				distUnit,
				(int)ConstantData.AngleUnit,
				(int)prmCoord.Azimuth,
				(int)prmAngle.V0Direction,
				prmCoord.Order,
				(int)prmAngle.H0Direction,
				zeroSetFlag,
				zeroResetFlag,
				DateTime.Now,
				JobInfoPrmIO.JobName);
        }
        #endregion		

		#region CreateSCS900JobFolder
		/// <summary>
		/// フレンドRx用ジョブフォルダ作成
		/// </summary>
		private static void CreateSCS900JobFolder( string jobFullPath )
		{
		}
		#endregion

		#region WriteDefaultPath
		private static void WriteDefaultPath( string path )
		{
			RegistryMgr.SetValue( RegProjectKey, RegImportPath, path );
			RegistryMgr.SetValue( RegProjectKey, RegExportPath, path );
			JobInfoPrmIO.XmlFullPath = path;
		}
		#endregion

		#region SetItemListViewCurrentJob
		/// <summary>
		/// ジョブフォルダのリストを設定
		/// </summary>
		private void SetItemListViewCurrentJob()
		{
			// Rebuilds the folder list in four steps: resolve the folder, collect its job files,
			// sort them newest first, then refill the rows. m_JobPath becomes the resolved folder.
			DirectoryInfo current = GetCurrentPath( JobInfoPrmIO.GetJobPath() );
			m_JobPath = current.FullName;
			AddListJobItem( current );
			SortListJobItem();
			SetListViewCurrentJob();
			label_Path.Text = AppResources.GetFolderPath( this.m_JobPath, label_Path );
		}
		#endregion

		#region GetCurrentPath
		/// <summary>
		/// ジョブフォルダの取得（存在しない場合はマイドキュメント）
		/// </summary>
		/// <param name="jobPath"></param>
		/// <returns></returns>
		private DirectoryInfo GetCurrentPath( string jobPath )
		{
			DirectoryInfo current;
			// A missing folder falls back to the user's Personal folder.
			if ( Directory.Exists( jobPath ) )
			{
				current = new DirectoryInfo( jobPath );
			}
			else
			{
				current = new DirectoryInfo( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) );
			}
			return current;
		}
		#endregion

		#region AddListJobItem
		/// <summary>
		/// フォルダ内のジョブをリストに追加
		/// </summary>
		/// <param name="current"></param>
		private void AddListJobItem( DirectoryInfo current )
		{
			if ( m_ListJobItem == null )
			{
				m_ListJobItem = new List<JobItem>();
			}
			else
			{
				m_ListJobItem.Clear();
			}

			try
			{
				// Every file is listed and filtered by lower-cased extension. If listing fails,
				// the user is warned and the folder is listed again with a pattern on the job
				// extension. A second failure propagates.
				foreach ( FileInfo file in current.GetFiles() )
				{
					if ( file.Extension.ToLower() == JobInfoPrmIO.JobFileExt )
					{
						m_ListJobItem.Add( new JobItem( file ) );
					}
				}
			}
			catch
			{
				Cursor.Current = Cursors.Default;
				MesBox.Show( Properties.Resources.MessageFailReadJobFiles, MessageBoxIcon.Exclamation );
				Cursor.Current = Cursors.WaitCursor;
				m_ListJobItem.Clear();

				string searchPattern = "*" + JobInfoPrmIO.JobFileExt;
				foreach ( FileInfo file in current.GetFiles( searchPattern ) )
				{
					if ( file.Extension.ToLower() == JobInfoPrmIO.JobFileExt )
					{
						m_ListJobItem.Add( new JobItem( file ) );
					}
				}
			}
		}
		#endregion

		#region SortListJobItem
		/// <summary>
		/// 更新日時の新しい順に並べ替え
		/// </summary>
		private void SortListJobItem()
		{
			if ( m_ListJobItem.Count > 0 )
			{
				// Newest first: comparing y with x reverses the order, so a file written later
				// comes before one written earlier.
				m_ListJobItem.Sort( ( JobItem x, JobItem y ) => y.LastWriteTime.CompareTo( x.LastWriteTime ) );
			}
		}
		#endregion

		#region SetListViewCurrentJob
		/// <summary>
		/// ジョブフォルダのリストビューを設定
		/// </summary>
		private void SetListViewCurrentJob()
		{
			string currentJobName = JobInfoPrmIO.JobName;
			string currentJobFullPath = JobInfoPrmIO.JobFullPath;

			this.listView_CurrentJob.Items.Clear();
			m_SelectedIndex = -1;

			foreach ( JobItem jobItem in m_ListJobItem )
			{
				ListViewItem item = new ListViewItem();
				item.Text = Path.GetFileNameWithoutExtension( jobItem.JobFullPath );
				// The open job's row gets image 0, and its index goes into m_SelectedIndex. The
				// control job's row gets the last image, which wins when one job is both.
				if ( currentJobName != string.Empty && jobItem.JobFullPath == currentJobFullPath )
				{
					item.ImageIndex = 0;
					m_SelectedIndex = this.listView_CurrentJob.Items.Count;
				}
				if ( m_Instance.IsSettedControlJob && m_Instance.ControlJobPath == jobItem.JobFullPath )
				{
					item.ImageIndex = (imageList.Images.Count - 1);
				}
				this.listView_CurrentJob.Items.Add( item );
			}

			if ( this.listView_CurrentJob.Items.Count > 0 )
			{
				foreach ( ColumnHeader column in this.listView_CurrentJob.Columns )
				{
					// Width -2 is the list view's auto-size setting; it is applied only when rows
					// exist.
					column.Width = -2;
				}
			}

			if ( m_SelectedIndex != -1 )
			{
				this.listView_CurrentJob.ScrollToSelectedItems( m_SelectedIndex );
			}
		}
		#endregion

		#region SetItemListViewRecentJob
		/// <summary>
		/// 最近のジョブのリストを設定
		/// </summary>
		private void SetItemListViewRecentJob()
		{
			AddListRecentJobItem();
			SetListViewRecentJob();
		}
		#endregion

		#region AddListRecentJobItem
		/// <summary>
		/// 最近のジョブをリストに追加
		/// </summary>
		private void AddListRecentJobItem()
		{
			if ( m_ListRecentJobItem == null )
			{
				m_ListRecentJobItem = new List<JobItem>();
			}
			else
			{
				m_ListRecentJobItem.Clear();
			}

			RecentJobPrmIO prmRecent = new RecentJobPrmIO();
			// Reads every slot below RecentJobPrmIO.MAX. It keeps slots that read OK and whose
			// recent number is not yet listed, so of two slots with the same number only the first
			// is kept.
			for ( int i = 0; i < RecentJobPrmIO.MAX; i++ )
			{
				prmRecent.Read( i );
				if ( prmRecent.IsOK )
				{
					JobItem jobItem = new JobItem();
					jobItem.RecentNumber = prmRecent.RecentNumber;
					jobItem.JobFullPath = prmRecent.FullPath;
					if ( !CheckSameRecentNumber( prmRecent.RecentNumber ) )
					{
						m_ListRecentJobItem.Add( jobItem );
					}
				}
			}
		}
		#endregion

		#region CheckSameRecentNumber
		/// <summary>
		/// 同じ番号が登録済みの場合はTRUE
		/// </summary>
		/// <param name="recentNumber"></param>
		/// <returns></returns>
		private bool CheckSameRecentNumber( int recentNumber )
		{
			foreach ( JobItem jobItem in m_ListRecentJobItem )
			{
				if ( jobItem.RecentNumber == recentNumber )
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region SetListViewRecentJob
		/// <summary>
		/// 最近のジョブのリストビューを設定
		/// </summary>
		private void SetListViewRecentJob()
		{
			this.listView_RecentJob.Items.Clear();
			foreach ( JobItem jobItem in m_ListRecentJobItem )
			{
				string jobName = Path.GetFileNameWithoutExtension( jobItem.JobFullPath );
				this.listView_RecentJob.AddList( new object[] { jobName } );
			}

			if ( this.listView_RecentJob.Items.Count > 0 )
			{
				foreach ( ColumnHeader column in this.listView_RecentJob.Columns )
				{
					column.Width = -2;
				}
			}

			// With no job open, the first recent row is selected. Otherwise the row whose path
			// matches the open job's folder row is selected; when none matches, nothing is
			// selected.
			if ( this.listView_RecentJob.Items.Count != 0 )
			{
				if ( JobInfoPrmIO.JobName == string.Empty )
				{
					this.listView_RecentJob.ScrollToSelectedItems( 0 );
					return;
				}

				if ( m_SelectedIndex != -1 )
				{
					for ( int i = 0; i < m_ListRecentJobItem.Count; i++ )
					{
						// The range check keeps m_SelectedIndex valid for m_ListJobItem, which it
						// indexes.
						if ( 0 <= m_SelectedIndex && m_SelectedIndex < m_ListJobItem.Count
							&& m_ListRecentJobItem[i].JobFullPath == m_ListJobItem[m_SelectedIndex].JobFullPath )
						{
							this.listView_RecentJob.ScrollToSelectedItems( i );
							return;
						}
					}
				}
			}
		}
		#endregion

		#region CheckSameJobInfo
		/// <summary>
		/// カレントジョブと管理ジョブの設定を比較
		/// </summary>
		/// <param name="currentJob"></param>
		/// <param name="controlJob"></param>
		/// <returns>同一:Yes、相違で続行:No、中止:Cancel</returns>
		private static DialogResult CheckSameJobInfo( JobInfo currentJob, JobInfo controlJob )
		{
			// A difference in azimuth, map scale, projection use or curvature-and-refraction use
			// marks the jobs as different. The constant is compared only when both use flags
			// agree. At the warning, Yes gives No (go on), and any other answer gives Cancel.
			bool same = true;
			if ( currentJob.AzimuthNorth != controlJob.AzimuthNorth )
			{
				same = false;
			}
			if ( currentJob.MapScale != controlJob.MapScale )
			{
				same = false;
			}
			if ( currentJob.UseCRCorrection != controlJob.UseCRCorrection )
			{
				same = false;
			}
			else if ( currentJob.CRConst != controlJob.CRConst )
			{
				same = false;
			}
			if ( currentJob.UseProjectionCorrection != controlJob.UseProjectionCorrection )
			{
				same = false;
			}

			if ( !same )
			{
				if ( MesBox.Show( string.Format( Properties.Resources.WarMes_DifferCurrentAndControl ), MessageBoxIcon.Question ) != DialogResult.Yes )
				{
					return DialogResult.Cancel;
				}
				return DialogResult.No;
			}
			return DialogResult.Yes;
		}
		#endregion

		/// <summary>
		/// Opens a job into a new DataCenter without the form. It registers no recent entry and
		/// sets no stored job path. Databases of version 205 or below are refused with null,
		/// whereas OpenJob converts 204 and 205. A missing file or an exception also gives null.
		/// </summary>
		public static DataCenter OpenJobForTest(string fullPath, bool flag)
		{
			try
			{
				if (! File.Exists(fullPath)) {
					return null;
				}
				DataCenter result = new DataCenter();
				var sameJob = false;
				if (InitialInstance(fullPath, result, ref sameJob))
				{
					result.DBConnection = new ObveDex.Mobile.DBManager.DBConnection(fullPath);
					result.DBConnection.Open();
					if (result.DBConnection.GetDatabaseVersion() <= 205)
					{
						result.DBConnection.Close();
						result.DBConnection = null;
					    return null;
					}
					JobInfo instrument_Job = new JobInfo(result.DBConnection);
					result.CurrentStation.ClearSetup();
					InitialSlectRoad(result);
					ObveDex.Mobile.DBManager.PointPrefixInfo ppInfo =
						new ObveDex.Mobile.DBManager.PointPrefixInfo(result.DBConnection);

					if (flag)
					{
						PointPrefixInfo ppInfo2 = new PointPrefixInfo();
						RoadInfoPrmIO.GetLastUsePrefixInfo(ppInfo2);
						CombinePrefix(ppInfo2, ppInfo);
						ppInfo.UpdateDB(result.DBConnection);
						RoadInfoPrmIO.SetLastUsePrefixInfo(ppInfo);

						CorrectionPrmIO prmCorrection = new CorrectionPrmIO();
						prmCorrection.Read();
						instrument_Job.CRConst = (double)prmCorrection.CurvatureRefractionParameter;
						if (instrument_Job.MapScale != prmCorrection.ScaleFactor)
						{
							instrument_Job.MapScale = prmCorrection.ScaleFactor;
						}
						instrument_Job.UseProjectionCorrection = prmCorrection.CorrectionProjection;
						instrument_Job.UseCRCorrection = prmCorrection.CorrectionCurvatureRefraction;

						CoordinatePrmIO prmCoordinate = new CoordinatePrmIO();
						prmCoordinate.Read();
						instrument_Job.AzimuthNorth = (prmCoordinate.Azimuth == CoordinateAzimuth.North);
						ObveDex.Mobile.Common.Calculation.BasicCalc2D.AzZone =
							(prmCoordinate.Azimuth == CoordinateAzimuth.North) ? 
						      ObveDex.Mobile.Common.Calculation.BasicCalc2D.Az_Zone.AZ_NORTH : 
						      ObveDex.Mobile.Common.Calculation.BasicCalc2D.Az_Zone.AZ_SOUTH;

						if (instrument_Job.JobType == JobType.Muramasa
							|| instrument_Job.SchemaVersion == 200)
						{	//Upgrade不具合対応のため、200以前のスキーマもレジストリ優先に変更
							instrument_Job.PointDspStyle = RoadInfoPrmIO.GetLastUsePointDspStyle();
						}

						instrument_Job.UpdateDB(result.DBConnection);
					}

					result.Prefix = ppInfo;
					result.JobInfo = instrument_Job;

					RoadInfoPrmIO.SetLastUsePointDspStyle(instrument_Job.PointDspStyle);
					InitialLogWiterForTest(fullPath, false, result);

					// Unlike OpenJob, this reads the station correction with the job info and
					// initialises the coordinate lists.
					result.CurrentStation.ReadCorrection(instrument_Job);
					result.CoordinateControlList.InitialCoordinate(result, true);
				}
				return result;
			}
			catch (Exception expon)
			{
				ExceptionMessage.Show( expon );
				return null;
			}		
		}
		
		/// <summary>
		/// Closes the connection of a DataCenter returned by OpenJobForTest; a null argument is
		/// ignored.
		/// </summary>
		public static void CloseJobForTest(DataCenter dc)
		{
			if (dc != null)
			{
				dc.DBConnection.Close();
			}
		}
		
		private static void InitialLogWiterForTest( string fullPath, bool flag, BaseDataCenter instance )
		{
			string logPath = Path.ChangeExtension( fullPath, JobInfoPrmIO.LogFileExt );
			JobInfoPrmIO.LogFileFullPath = logPath;
			try
			{
				instance.LogWriter = LogWriter.Create( logPath );
			}
			catch
			{
				Cursor cur = Cursor.Current;
				Cursor.Current = Cursors.Default;
				MesBox.Show( Properties.Resources.MessageLogRepair, MessageBoxIcon.Exclamation );
				LogWriter.Repair( logPath );
				instance.LogWriter = LogWriter.Create( logPath );
				Cursor.Current = cur;
			}
			
			// Unlike InitialLogWiter, nothing is logged for a new job. The open record is written
			// only when flag is false.
			if ( instance.LogWriter != null && ! flag)
			{
				//ログオープンを記録
				LogRecord log = new LogRecord( instance.LogWriter, instance.CurrentStation );
				log.LogJobOpen( ConstantData.DistanceUnit, ConstantData.AngleUnit,
				               ConstantData.TemperatureUnit, ConstantData.PressureUnit );
			}

		}

        #endregion
    }
}
