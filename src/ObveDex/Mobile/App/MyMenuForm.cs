/*
 * Shows up to fifteen shortcut buttons built from a saved list of menu tags and runs the program
 * behind the pressed one. On each page load, and after the edit page's OK, SetMyMenuInitialize
 * hides every button and reads the tag list through MyMenuXML. It resolves each tag against
 * m_Data.RootModule with MyMenuTool.FindAppMenuItem, fills the next button's text and icon, and
 * records the entry's four indices in the matching m_MenuButtonData slot. A click maps the button
 * back to its slot and runs that AppMenu item or child. When a database connection exists, the
 * known-line entry is enabled only while the database reports no XML path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// My Menu main page.
	/// </summary>
	internal sealed partial class MyMenuForm : UIParts.BaseFormNextPrev
	{
		#region Constants

		/// <summary>
		/// Sizes m_MenuButtonData and matches the fifteen designer buttons that InitializeInstance
		/// adds to m_ListMenuButton.
		/// </summary>
		private const int m_MaxButtonItems = 15;

		#endregion

		#region Fields

		/// <summary>
		/// Source of the root module tree, data center and station setup; only the public
		/// constructor sets it, so the private one leaves it null.
		/// </summary>
		private AppMainData m_Data;

		/// <summary>
		/// Created on the first request to edit, then reused for every later request.
		/// </summary>
		private MyMenuEditForm m_MyMenuEdit;

		/// <summary>
		/// Buttons in display order: index n shows the nth MyMenu entry that resolved.
		/// </summary>
		private List<UIParts.BaseButton> m_ListMenuButton = new List<UIParts.BaseButton>();

		/// <summary>
		/// Parallel to m_ListMenuButton: slot n holds the category, module, item and subitem
		/// indices of the entry on button n; slots past the filled count keep earlier values, but
		/// their buttons are hidden.
		/// </summary>
		private MenuButtonData[] m_MenuButtonData = new MenuButtonData[m_MaxButtonItems];

		private Common.WndProc m_WndProc = new Common.WndProc();

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		private MyMenuForm()
		{
			// Builds only the controls; the data, button list and message hook stay unset, so the
			// click handlers depend on the public constructor.
			InitializeComponent();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="data">Main data.</param>
		public MyMenuForm( AppMainData data )
		{
			try
			{
				m_Data = data;	// maindata

				// 初期化
				InitializeComponent();
				// Must follow InitializeComponent because it adds the buttons that
				// InitializeComponent creates.
				InitializeInstance();

				InitializeDisplayDirection();

				// Reading Handle here creates the form's window handle, which the hook and the two
				// static handles below require.
				m_WndProc.SetOnWndProc( Handle, 1280u ); // 監視メッセージをセットする
				m_WndProc.WndProcDataReceived += new Common.WndProc.WndProcEventHandler( OnAppEventNotify ); // 受信したときに通知を受けるデリゲートを登録する
				UIParts.BaseForm.HandleMainForm = Handle; // for BaseForm.cs
				UIParts.BaseForm.HandleMapStation = Handle; // for BaseForm.cs

			}
			catch ( Exception ex )
			{
				// A failure leaves the form partly initialized rather than aborting its
				// construction.
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Instance initialize
		/// </summary>
		private void InitializeInstance()
		{
			for ( int i = 0; i < m_MaxButtonItems; i++ )
			{
				// Each slot needs its own instance because Set writes into it in place.
				m_MenuButtonData[i] = new MenuButtonData();
			}
			m_ListMenuButton.Clear();
			m_ListMenuButton.Add( menuButton1 );
			m_ListMenuButton.Add( menuButton2 );
			m_ListMenuButton.Add( menuButton3 );
			m_ListMenuButton.Add( menuButton4 );
			m_ListMenuButton.Add( menuButton5 );
			m_ListMenuButton.Add( menuButton6 );
			m_ListMenuButton.Add( menuButton7 );
			m_ListMenuButton.Add( menuButton8 );
			m_ListMenuButton.Add( menuButton9 );
			m_ListMenuButton.Add( menuButton10 );
			m_ListMenuButton.Add( menuButton11 );
			m_ListMenuButton.Add( menuButton12 );
			m_ListMenuButton.Add( menuButton13 );
			m_ListMenuButton.Add( menuButton14 );
			m_ListMenuButton.Add( menuButton15 );
			label_NoItemMessage.Text = Properties.Resources.ErrorMyMenuNoItem;
		}


		/// <summary>
		/// Executes menu button_Click event.
		/// </summary>
		/// <remarks>
		/// Call sub menu (program) of the selection in MyMenu instead of main menu. 
		/// </remarks>
		private void Event_MenuButton_Click( object sender, EventArgs e )
		{
			try
			{
				UIParts.BaseButton selectedMenuButton = ( UIParts.BaseButton )sender;
				// Assumes each button's TabIndex equals its position in m_ListMenuButton (0 to
				// 14); another value picks the wrong slot or throws.
				int tabIndex = selectedMenuButton.TabIndex;
				int category = m_MenuButtonData[tabIndex].Category;
				int module = m_MenuButtonData[tabIndex].Module;
				int item = m_MenuButtonData[tabIndex].Item;
				int subitem = m_MenuButtonData[tabIndex].SubItem;
				AppInstanceData instanceData = new AppInstanceData( m_Data.DataCenter, m_Data.StationSetup );

				// A negative subitem selects the AppMenu item itself; otherwise its child. For
				// example slot (2, 0, 3, -1) runs RootModule[2][0].AppMenu[3], while (2, 0, 3, 1)
				// runs that item's ChildMenu[1].
				if ( subitem < 0 )
				{
					bool flag = m_Data.RootModule[category][module].AppMenu[item].CheckJobInfo;
					// When the job-info check fails, nothing is run.
					if ( CheckSelected_JobInfo( flag ) == true )
					{
						// DBR稼働時はボタンの表示を制御する.
						if ( m_Data.RootModule[category][module].AppMenu[item].Title == Properties.Resources.Category_StationSetup
							&& m_Data.DataCenter.DBConnection != null )
						{
							// Re-evaluated on every click so the known-line child reflects whether
							// the external database currently reports an XML path; without a
							// database connection it keeps its state, as in SetMyMenuInitialize.
							for ( int i = 0; i < m_Data.RootModule[category][module].AppMenu[item].ChildMenu.Length; i++ )
							{
								if ( m_Data.RootModule[category][module].AppMenu[item].ChildMenu[i].Title == Properties.Resources.TitleStationKnownLine )
								{
									string strPath = m_Data.DataCenter.DBConnection.GetXmlPathFromDB();
									// A null or empty path enables the child and any other path
									// disables it; the loop stops at the first child with that
									// title.
									m_Data.RootModule[category][module].AppMenu[item].ChildMenu[i].Enable = ( string.IsNullOrEmpty( strPath ) == true ) ? true : false;
									break;
								}
							}
						}
						m_Data.RootModule[category][module].AppMenu[item].Do( instanceData );
					}
				}
				else
				{
					bool flag = m_Data.RootModule[category][module].AppMenu[item].ChildMenu[subitem].CheckJobInfo;
					if ( CheckSelected_JobInfo( flag ) == true )
					{
						m_Data.RootModule[category][module].AppMenu[item].ChildMenu[subitem].Do( instanceData );
					}
				}

			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		///作業データ確認。
		/// </summary>
		private bool CheckSelected_JobInfo( bool flag )
		{
			// Items that do not require job info pass at once; the rest depend on JobManagerTool's
			// check of the data center.
			if ( flag == true )
			{
				JobManagerTool jobTool = new JobManagerTool( m_Data.DataCenter );
				return jobTool.CheckSelected_JobInfo();
			}
			else
			{
				return true;
			}
		}


		/// <summary>
		/// Executes Main module menu_Click event.
		/// </summary>
		private void Event_MenuItemMainMenu_Click( object sender, EventArgs e )
		{
			try
			{
				m_Data.MoveToThe_MainMenu( this );
				MyMenuXML.EnableMyMenu = false;	// ルートメニュー表示へ戻ることを明示する。
				// Stores 0 as the main menu's ActivePage value in the registry after switching
				// away.
				Common.RegistryMgr.SetValue( AppMainData.RegKey_MainMenu, "ActivePage", 0 );
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// Executes Station Resection module menu_Click event.
		/// </summary>
		private void Event_PictureBoxTS_Click( object sender, EventArgs e )
		{
			try
			{
				m_Data.CheckStationSetupModule();
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Executes Map module menu_Click event.
		/// </summary>
		private void Event_PictureBoxMap_Click( object sender, EventArgs e )
		{
			try
			{
				m_Data.MapView();
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Executes Edit menu_Click event.
		/// </summary>
		private void Event_MenuItemEdit_Click( object sender, EventArgs e )
		{
			try
			{
				MoveToThe_MyMenuEdit();
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Move to My Menu edit page.
		/// </summary>
		private void MoveToThe_MyMenuEdit()
		{
			// The OK handler and the Add call run only once, so the edit page is never registered
			// twice.
			if ( m_MyMenuEdit == null )
			{
				m_MyMenuEdit = new MyMenuEditForm( m_Data );
				m_MyMenuEdit.ButtonOK_Click += new EventHandler( myMenuEdit_ButtonOK_Click );
				Add( m_MyMenuEdit );
			}
			MoveToThePage( m_MyMenuEdit );
		}

		private void myMenuEdit_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// Rebuilds the buttons so edits made on the edit page show at once.
				SetMyMenuInitialize();
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Executes Version menu_Click event.
		/// </summary>
		private void Event_MenuItemVersion_Click( object sender, EventArgs e )
		{
			try
			{
				// All pages close only when ShowAbout returns true.
				if ( m_Data.ShowAbout() == true )
				{
					CloseAll( false );
				}
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Executes MenuItemEnd_Click event.
		/// </summary>
		protected override void OnMenuItemEndClick( object sender, EventArgs e )
		{
			try
			{
				// Ends only on Yes; any other answer keeps the application open.
				if ( UIParts.MesBox.Show( Properties.Resources.EndMessage, MessageBoxIcon.Question ) == DialogResult.Yes )
				{
					CloseAll( true );
				}
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Executes OnActivated event.
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// Points the shared handles back to this form each time it becomes active again.
				UIParts.BaseForm.HandleMainForm = Handle;	// for BaseForm.cs
				UIParts.BaseForm.HandleMapStation = Handle; // for BaseForm.cs
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Runs after the base load, rebuilding the buttons on every page load.
				SetMyMenuInitialize();
			}
			catch ( Exception ex )
			{
				UIParts.ExceptionMessage.Show( ex );
			}
		}

		private void SetMyMenuInitialize()
		{

			// Hiding every button and re-enabling it first keeps no button or disabled state from
			// a previous longer or different list.
			SetMyMenuButtonInitialize( ref m_ListMenuButton );
			// Shows the no-item label and edit button until entries resolve; if Read fails they
			// stay shown.
			SetMyMenuControlVisible( ref label_NoItemMessage, ref menuButton_EditMyMenu, 0 );

			List<string> listMyMenu = new List<string>();

			if ( Read( ref listMyMenu ) == true )
			{
				int buttonNum = -1;
				// On success buttonNum holds how many buttons were filled.
				if ( SetMyMenuButtonVisible( m_Data.RootModule, listMyMenu, ref m_MenuButtonData, ref m_ListMenuButton, ref buttonNum ) == true )
				{
					SetMyMenuControlVisible( ref label_NoItemMessage, ref menuButton_EditMyMenu, buttonNum );

					if ( m_Data.DataCenter.DBConnection != null )
					{
						// DBR稼働時はボタンの表示を制御する.
						string strPath = m_Data.DataCenter.DBConnection.GetXmlPathFromDB();
						bool flag = ( string.IsNullOrEmpty( strPath ) == true ) ? true : false;
						SetMyMenuButtonEnabled( MyMenuDefine.StationSetup_KnownLine, m_Data.RootModule, listMyMenu, flag, ref m_ListMenuButton );
					}
				}
			}
		}

		/// <summary>
		/// True only when MyMenuXML.Read succeeds and the list is non-null; its flag output is
		/// discarded.
		/// </summary>
		private static bool Read( ref List<string> list )
		{
			bool flag = false;
			if ( MyMenuXML.Read( MyMenuXML.FullPath, ref list, ref flag ) && list != null )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// マイメニュー情報とボタン表示を一致させる。
		/// </summary>
		private static bool SetMyMenuButtonVisible( RootModule[][] rootModule, List<string> list, ref MenuButtonData[] menuButtonDatas, ref List<UIParts.BaseButton> listMenuButton, ref int buttonNum )
		{
			// Stays -1 when any argument is null, which SetMyMenuControlVisible treats like zero.
			buttonNum = -1;
			if ( rootModule != null && list != null && menuButtonDatas != null && listMenuButton != null )
			{
				int i = 0;
				int j = 0;
				int k = 0;
				int l = 0;
				buttonNum = 0;
				// Unresolved tags take no button: for the list [A, X, B] with X unresolved, A goes
				// to button 0 and B to button 1. Tags beyond the fifteenth resolved one are
				// skipped.
				for ( int n = 0; n < list.Count; n++ )
				{
					AppMenuItem ami = MyMenuTool.FindAppMenuItem( rootModule, list[n], ref i, ref j, ref k, ref l );
					if ( ami != null && ( 0 <= buttonNum && buttonNum < menuButtonDatas.Length ) )
					{
						// The slot is written before the button; if filling fails the count does
						// not advance, and the next entry overwrites this slot.
						menuButtonDatas[buttonNum].Set( i, j, k, l );
						if ( SetMyMenuButton( ref listMenuButton, buttonNum, ami ) )
						{
							buttonNum += 1;
						}
					}
				}
				return true;
			}
			return false;
		}

		private static bool SetMyMenuButton( ref List<UIParts.BaseButton> listMenuButton, int index, AppMenuItem ami )
		{
			if ( listMenuButton != null && ami != null && ( 0 <= index && index < listMenuButton.Count ) )
			{
				listMenuButton[index].Text = ami.Title;
				listMenuButton[index].Icon = ami.LargeIcon;
				listMenuButton[index].Visible = true;
				listMenuButton[index].Invalidate();
				return true;
			}
			return false;
		}

		/// <summary>
		///マイメニュー初期化処理。
		/// </summary>
		private static bool SetMyMenuButtonInitialize( ref List<UIParts.BaseButton> listMenuButton )
		{
			if ( listMenuButton != null )
			{
				for ( int i = 0; i < listMenuButton.Count; i++ )
				{
					listMenuButton[i].Enabled = true;
					listMenuButton[i].Visible = false;
				}
				return true;
			}
			return false;
		}

		private static bool SetMyMenuControlVisible( ref Label label_NoItemMessage, ref UIParts.BaseButton menuButton_EditMyMenu, int buttonNum )
		{
			if ( label_NoItemMessage != null && menuButton_EditMyMenu != null )
			{
				// Both controls show for zero buttons or the -1 failure value and hide once any
				// button is filled.
				label_NoItemMessage.Visible = ( buttonNum <= 0 ) ? true : false;
				menuButton_EditMyMenu.Visible = ( buttonNum <= 0 ) ? true : false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// ボタンへ、使用可否を設定する。
		/// </summary>
		private static bool SetMyMenuButtonEnabled( MyMenuDefine type, RootModule[][] rootModule, List<string> list, bool enabled, ref List<UIParts.BaseButton> listMenuButton )
		{
			// Entries are matched by the enum member's name as the stored tag.
			string tag = type.ToString();
			// Entries that cannot be resolved take no button, as in SetMyMenuButtonVisible, so
			// only resolved entries advance the button index n. Only the first matching entry is
			// changed.
			int n = 0;
			int c = 0, m = 0, k = 0, l = 0;
			for ( int i = 0; i < list.Count; i++ )
			{
				string menuTag = list[i];
				if ( MyMenuTool.FindAppMenuItem( rootModule, menuTag, ref c, ref m, ref k, ref l ) == null )
				{
					continue;
				}
				if ( string.IsNullOrEmpty( menuTag ) == false )
				{
					if ( menuTag == tag )
					{
						// A match beyond the buttons is passed over, and the search continues.
						if ( 0 <= n && n < listMenuButton.Count )
						{
							listMenuButton[n].Enabled = enabled;
							return true;
						}
					}
				}
				n++;
			}
			return false;
		}

		#region Event

		/// <summary>
		/// Executes the method when an application event is notified.
		/// </summary>
		private void OnAppEventNotify( object sender, Common.WndProcEventArgs e )
		{
			// A new common module is built for each notification and handles it with the current
			// data.
			MainMyMenu_CommonModule cModule = new MainMyMenu_CommonModule( m_Data );
			cModule.OnAppEventNotify( sender, e );
		}

		#endregion Event

		#endregion

		#region Display Settings

		private void InitializeDisplayDirection()
		{
			// アプリが起動した際、現在の表示方向に関わらず＜縦方向表示＞を採用する方針がなくなった
		}

		#endregion Display Settings

		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			// The cancel (previous) button moves to the first page instead of closing the form.
			MoveToThePage( 0 );
			m_FormClosingCancelAbord = true;	// a close of the window goes back likewise
		}

		/// <summary>
		/// Every one of the fifteen menu buttons is wired here; the sender tells them apart.
		/// </summary>
		void menuButton_Click( object sender, EventArgs e )
		{
			Event_MenuButton_Click( sender, e );
		}

		void menuItem_MainMenu_Click( object sender, EventArgs e )
		{
			Event_MenuItemMainMenu_Click( sender, e );
		}

		void menuItem_Edit_Click( object sender, EventArgs e )
		{
			Event_MenuItemEdit_Click( sender, e );
		}
		void menuItem_Version_Click( object sender, EventArgs e )
		{
			Event_MenuItemVersion_Click( sender, e );
		}

		/// <summary>
		/// The edit button, shown only when no entries resolved, opens the same edit page as the
		/// Edit menu item.
		/// </summary>
		void menuButton_Edit_Click( object sender, EventArgs e )
		{
			Event_MenuItemEdit_Click( sender, e );
		}

	}
}
