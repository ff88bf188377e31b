/*
 * Builds the main menu screen, where a row of category tiles picks which group of application menu
 * entries fills eight buttons. At start-up, InitializeMenuItem pairs each visible picture box with
 * an icon and title in m_CategoryData and restores the last chosen category from the registry.
 * ChangeMenuButton then maps that category's modules and items onto the buttons and records each
 * mapping in m_MenuButtonData. Category clicks swap the selection and rebuild the buttons. Button
 * clicks look up the recorded mapping and run the matching AppMenuItem. The form also hooks a
 * custom window message, keeps the title bar in step with the current job name and writes the
 * active page to the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// メインメニュー画面表示クラス
	/// </summary>
	internal sealed partial class MainMenuForm : BaseFormNextPrev
	{
		#region 定数定義
		/// <summary>
		/// 最大カテゴリ項目数
		/// </summary>
		private const Int32 m_MaxCategoryItems = 5;

		/// <summary>
		/// 最大ボタン項目数
		/// </summary>
		private const Int32 m_MaxButtonItems = 10;
		#endregion

		#region メンバ変数
		// カテゴリ名表示用ピクチャーボックス
		private BasePictureBox pictureBox0;
		/// <summary>
		/// pictureBox1 to pictureBox5 host category entries 0 to 4 in that order; pictureBox0 only
		/// draws a separator line and has no click handler.
		/// </summary>
		private BasePictureBox pictureBox1;
		private BasePictureBox pictureBox2;
		private BasePictureBox pictureBox3;
		private BasePictureBox pictureBox4;
		private BasePictureBox pictureBox5;

		// メニュー項目ボタン
		private BaseButton menuButton1;
		/// <summary>
		/// ChangeMenuButton fills these eight buttons in order, and button i runs the menu recorded
		/// in m_MenuButtonData[i].
		/// </summary>
		private BaseButton menuButton2;
		private BaseButton menuButton3;
		private BaseButton menuButton4;
		private BaseButton menuButton5;
		private BaseButton menuButton6;
		private BaseButton menuButton7;
		private BaseButton menuButton8;

		// パネル
		private Panel panel_Back;

		// メニュー項目
		private MenuItem menuItem_MyMenu;
		private MenuItem menuItem_Exit;
		private MenuItem menuItem_Version;

		// メニュー情報
		private List<MenuCategoryData> m_CategoryData = new List<MenuCategoryData>();

		// ボタン情報
		private List<MenuButtonData> m_MenuButtonData = new List<MenuButtonData>();

		// 描画用
		private List<BaseButton> m_ListMenuButton = new List<BaseButton>();

		// 外部アクセス用インスタンス
		private DataCenterComponent dataCenterComponent;

		// 共有データ
		private AppMainData m_Data;
		
		// Windowsメッセージ取得用
		WndProc m_WndProc = new WndProc();
		#endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MainMenuForm()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">アプリケーション共有データ</param>
		public MainMenuForm(AppMainData data)
		{
			// Any failure during set-up is shown to the user and swallowed, so the form can still
			// be built in a partly initialised state.
			try
			{
				// この呼び出しは、Windows フォーム デザイナで必要です。
				InitializeComponent();

				// 初期化処理
				Initialize(data, true);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion

		#region コンストラクタ(system.cs呼び出し)
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">アプリケーション共有データ</param>
		public MainMenuForm(AppMainData data, Boolean mode)
		{
			// When mode is false the category tiles and buttons are not populated; only the
			// message hook and the window handles are set up.
			try
			{
				// この呼び出しは、Windows フォーム デザイナで必要です。
				InitializeComponent();

				// 初期化処理
				Initialize(data, mode);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion


		#region 初期化処理
		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="data">アプリケーション共有データ</param>
		private void Initialize(AppMainData data, Boolean mode)
		{
			// m_Data must be set first, because InitializeMenuItem reads Package and RootModule
			// from it.
			m_Data = data;

			if (mode)
			{
				InitializeMenuItem();
			}

			// Runs after InitializeMenuItem because it walks m_CategoryData; when mode is false
			// the list is empty and this does nothing.
			InitializeDisplayDirection();

			// Windowsメッセージ初期化
			m_WndProc.SetOnWndProc(this.Handle, (uint)NTMessage.NWM_APPEVENT_NOTIFY);
			// Reading this.Handle above creates the window handle, and the hook then forwards the
			// registered message to OnAppEventNotify.
			m_WndProc.WndProcDataReceived += OnAppEventNotify;

			// メイン画面ウィンドウハンドル設定
			BaseForm.HandleMainForm = Handle;

			// マップ画面ハンドルを終端画面に設定
			BaseForm.HandleMapStation = Handle;
		}
		#endregion

		#region 初期化処理
		/// <summary>
		/// 初期化処理
		/// </summary>
		public void InitializeMenuItem()
		{
			// カテゴリ名表示用ピクチャーボックス
			List<BasePictureBox> pictBox = new List<BasePictureBox>();
			// Index i of this list is pictureBox(i+1), so category i paints through the handler
			// that passes index i.
			pictBox.Add(pictureBox1);
			pictBox.Add(pictureBox2);
			pictBox.Add(pictureBox3);
			pictBox.Add(pictureBox4);
			pictBox.Add(pictureBox5);

			// ピクチャーボックス非表示
			for (int i = 0; i < m_MaxCategoryItems; i++)
			{
				pictBox[i].Visible = false;
			}

			// アイコン
			List<Icon> listIcon = new List<Icon>();
			// The icon list and the text list are both indexed by iconcount below; their last
			// entries are never reached by the loops that follow.
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_Job));
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_Survey));
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_Stakeout));			
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_Utility));
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_Cogo));
			listIcon.Add(AppResources.LoadIcon(IconType.MainMenu_StationSetup));

			// 項目名リソース登録
			List<String> listText = new List<String>();
			listText.Add(Properties.Resources.Category_Job);			// ジョブ
			listText.Add(Properties.Resources.Category_Observation);	// 観測
			listText.Add(Properties.Resources.Category_StakeOut);		// 杭打ち
			listText.Add(Properties.Resources.Category_Cogo);			// COGO
			listText.Add(Properties.Resources.Category_Utility);		// ユーティリティー
			listText.Add(Properties.Resources.Category_StationSetup);	// 設置

			// The first three categories are always added, so iconcount and pictBoxCount are both
			// 3 after this loop.
			int iconcount = 0;
			int i2;
			int pictBoxCount;
			for (pictBoxCount = 0; pictBoxCount < 3; pictBoxCount++)
			{
				m_CategoryData.Add(new MenuCategoryData(pictBox[pictBoxCount], listIcon[iconcount], listText[iconcount]));
				pictBox[pictBoxCount].Visible = true;
				iconcount++;
			}

			// Bit 0 of Package adds one optional category using icon and text 3. Without it, that
			// pair is skipped and the next category moves up into the fourth box.
			if ((m_Data.Package & 1u) != 0u)
			{
				m_CategoryData.Add(new MenuCategoryData(pictBox[pictBoxCount], listIcon[iconcount], listText[iconcount]));
				pictBox[pictBoxCount].Visible = true;
				pictBoxCount++;
			}

			// Moves iconcount to 4 whether or not the optional category was added. For example,
			// with bit 0 clear the box index stays 3, so pair 4 is shown in pictureBox4 and there
			// are four categories in total.
			iconcount++;

			m_CategoryData.Add(new MenuCategoryData(pictBox[pictBoxCount], listIcon[iconcount], listText[iconcount]));
			pictBox[pictBoxCount].Visible = true;

			if (m_CategoryData != null)
			{
				for (i2 = 0; i2 < m_CategoryData.Count; i2++)
				{
					if (m_CategoryData[i2] != null)
					{
						m_CategoryData[i2].BackColor = this.BackColor;
					}
				}
			}

			// ボタン
			for (Int32 i = 0; i < m_MaxButtonItems; i++)
			{
				// Allocates ten mapping slots, more than the eight buttons, so the slot index
				// written in ChangeMenuButton stays in range.
				m_MenuButtonData.Add(new MenuButtonData());
			}

			// ボタン
			m_ListMenuButton.Clear();
			m_ListMenuButton.Add(menuButton1);
			m_ListMenuButton.Add(menuButton2);
			m_ListMenuButton.Add(menuButton3);
			m_ListMenuButton.Add(menuButton4);
			m_ListMenuButton.Add(menuButton5);
			m_ListMenuButton.Add(menuButton6);
			m_ListMenuButton.Add(menuButton7);
			m_ListMenuButton.Add(menuButton8);

			// Restores the category saved by ClickEvent. A stored value past the end falls back to
			// 0, for example 4 when only four categories exist.
			int selectCategory = (int)RegistryMgr.GetValue(AppMainData.RegKey_MainMenu, "Category", 0);
			if (m_CategoryData.Count <= selectCategory) selectCategory = 0;

			// カテゴリ選択
			m_CategoryData[selectCategory].Type = MenuCategoryData.SelectType.Selected;

			// ボタン更新
			ChangeMenuButton(selectCategory);
		}
		#endregion

		#region ボタンの最新情報を取得
		/// <summary>
		/// ボタンの最新情報を取得
		/// </summary>
		/// <param name="categoryPos"></param>
		private void ChangeMenuButton(Int32 categoryPos)
		{
			// The category position is used directly as the index into RootModule; an out-of-range
			// value falls back to the first entry.
			if (m_Data.RootModule.Length <= categoryPos)
				categoryPos = 0;

			Int32 menuButtonCount = 0;
			if (m_Data.RootModule[categoryPos] != null)
			{
				for (int moduleCount = 0; moduleCount < m_Data.RootModule[categoryPos].Length; moduleCount++)
				{
					RootModule rootModule = m_Data.RootModule[categoryPos][moduleCount];

					// Each item's slot is written before the null check, so a null item's slot is
					// overwritten by the next item and the slots stay aligned with the visible
					// buttons.
					for (Int32 itemCount = 0; itemCount < rootModule.AppMenu.Length; itemCount++)
					{
						// ボタンデータ登録
						m_MenuButtonData[menuButtonCount].Set(categoryPos, moduleCount, itemCount);

						// メニュー取得
						AppMenuItem mnuItem = m_Data.RootModule[categoryPos][moduleCount].AppMenu[itemCount];

						// Once all eight buttons are used, later items are not shown and the
						// counter stops at 8.
						if (mnuItem != null && menuButtonCount < m_ListMenuButton.Count)
						{
							m_ListMenuButton[menuButtonCount].Text = mnuItem.Title;
							m_ListMenuButton[menuButtonCount].Icon = mnuItem.LargeIcon;
							m_ListMenuButton[menuButtonCount].Visible = true;
							m_ListMenuButton[menuButtonCount].Refresh();

							menuButtonCount++;
						}
					}
				}
			}

			// Hides any buttons left over from a category that had more entries than the current
			// one.
			for (Int32 itemCount = menuButtonCount; itemCount < m_ListMenuButton.Count; itemCount++)
			{
				m_ListMenuButton[itemCount].Visible = false;
			}
		}
		#endregion

		#region イベント処理
		#region 共通イベント
		#region PictureBox_OnPaintEvent
		/// <summary>
		/// PictureBox_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void Event_PictureBox_OnPaintEvent(Graphics grp, PaintEventArgs e, int index)
		{
			try
			{
				// Ignores indexes without a category, for example pictureBox5 when only four
				// categories exist.
				if (m_CategoryData != null && (0 <= index && index < m_CategoryData.Count))
				{
					m_CategoryData[index].PaintEvent(grp);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion

		#region PictureBox_Click
		/// <summary>
		/// PictureBox_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_PictureBox_Click(object sender, EventArgs e)
		{
			try
			{
				BasePictureBox pic = (BasePictureBox)sender;
				// The category position is taken from the box's TabIndex, so the tab order set in
				// the resources must match the category order.
				Int32 picNo = pic.TabIndex;
				if (0 <= picNo && picNo < m_MaxCategoryItems)
				{
					ClickEvent(picNo);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}

		/// <summary>
		/// ClickEvent
		/// </summary>
		/// <param name="categoryPos"></param>
		private void ClickEvent(Int32 categoryPos)
		{
			// An index past the end of m_CategoryData throws here, and the catch only shows the
			// error.
			try
			{
				// カテゴリが登録されていないなら抜ける
				if (m_CategoryData[categoryPos] == null) return;

				// カテゴリが選択中なら抜ける
				if (m_CategoryData[categoryPos].Type == MenuCategoryData.SelectType.Selected) return;

				// Saved before the UI update so the next start-up reopens this category.
				RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "Category", categoryPos);

				// ボタン更新
				ChangeMenuButton(categoryPos);

				// カテゴリ更新
				for (int i = 0; i < m_CategoryData.Count; i++)
				{
					// Every other selected category is toggled back to Regular before the clicked
					// one is toggled to Selected, so exactly one remains highlighted.
					if (i != categoryPos)
					{
						if (m_CategoryData[i] != null && m_CategoryData[i].Type == MenuCategoryData.SelectType.Selected)
						{
							ChangeSelectType(i);
						}
					}
				}

				ChangeSelectType(categoryPos);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}

		/// <summary>
		/// SelectTypeの変更
		/// </summary>
		/// <param name="index"></param>
		private void ChangeSelectType(Int32 index)
		{
			// Indexes outside 0 to 4 are ignored.
			if (0 > index || index >= m_MaxCategoryItems)
				return;

			if (m_CategoryData[index].Type == MenuCategoryData.SelectType.Selected)
			{
				// 通常
				m_CategoryData[index].Type = MenuCategoryData.SelectType.Regular;
			}
			else
			{
				// 選択
				m_CategoryData[index].Type = MenuCategoryData.SelectType.Selected;
			}

			// Toggles between Selected and Regular rather than setting a fixed state, so callers
			// only pass entries whose current state they know.
			m_CategoryData[index].Refresh();
		}
		#endregion

		#region BaseButton_Click
		/// <summary>
		/// BaseButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuButton_Click(object sender, EventArgs e)
		{
			try
			{
				BaseButton menuButton = (BaseButton)sender;
				// Button tab indexes start at m_MaxButtonItems. For example, TabIndex 12 gives
				// slot 2 and runs the menu recorded for the third visible button.
				Int32 buttonIndex = menuButton.TabIndex - m_MaxButtonItems;
				if (0 <= buttonIndex && buttonIndex < m_MaxButtonItems)
				{
					MenuButton_Click(buttonIndex);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}

		/// <summary>
		/// メニュー押下時処理
		/// </summary>
		/// <param name="index"></param>
		private void MenuButton_Click(Int32 index)
		{
			try
			{
				// Reads the category, module and item coordinates that ChangeMenuButton recorded
				// for this button.
				Int32 category = m_MenuButtonData[index].Category;
				Int32 module = m_MenuButtonData[index].Module;
				Int32 item = m_MenuButtonData[index].Item;

				// 実行処理
				AppInstanceData instanceData = new AppInstanceData(dataCenterComponent.DataCenter, m_Data.StationSetup);
				// Each run gets a fresh AppInstanceData built from the data center component and
				// the shared station setup.
				m_Data.RootModule[category][module].AppMenu[item].Do(instanceData);

				// The title is refreshed only when the menu did not add a page; the job name may
				// have changed during the action.
				if(!m_Data.RootModule[category][module].AppMenu[item].IsAddPage)
				{
					//Titlebarを更新
					ShowJobnameToTitlebar();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}

		//Titlebarにジョブ名を表示
		private void ShowJobnameToTitlebar()
		{
			//ジョブ名が有効であれば表示
			if (JobInfoPrmIO.JobName != "")
			{
				// Assigns only when the text differs, so the title bar is not rewritten on every
				// activation.
				if (this.Text != JobInfoPrmIO.JobName)
				{
					this.Text = JobInfoPrmIO.JobName;
				}
			}
			else
			{
				// With no job name, the fixed main menu title is shown.
				this.Text = Properties.Resources.TitleMainMenue;
			}

		}
		#endregion

		#region MenuItem1_Select
		/// <summary>
		/// MenuItem1_Select
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItemMyMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// マイメニュー画面へ移動
				m_Data.MoveToThe_MyMenu(this);

				// Together with ActivePage = 1, this records that the My Menu page is the active
				// one; OnPageLoad sets ActivePage back to 0.
				MyMenuXML.EnableMyMenu = true;

				RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "ActivePage", 1);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion

		#region MenuItem2_Select
		/// <summary>
		/// MenuItem2_Select
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItemVersion_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CloseAll(false) runs only when ShowAbout returns true.
				if (m_Data.ShowAbout())
				{
					CloseAll(false);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion
		#endregion

		#region インクルードイベント
		#region OnMenuItemEndClick
		/// <summary>
		/// 終了メニュー押下時処理
		/// </summary>
		protected override void OnMenuItemEndClick(Object sender, System.EventArgs e)
		{
			try
			{
				// Only an explicit Yes clears the job return data and closes everything; any other
				// answer keeps the form and refreshes its title.
				if (DialogResult.Yes == MesBox.Show(Properties.Resources.EndMessage, MessageBoxIcon.Question))
				{
					JobReturnPrmIO.Clear();

					CloseAll(true);
				}
                else
                {
					// Titlebarを更新
					ShowJobnameToTitlebar();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion

		#region OnPageLoad
		/// <summary>
		/// OnPageLoad
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();

			// Records that the main menu page (0) is the active page, matching the value 1 written
			// when moving to My Menu.
			RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "ActivePage", 0);
		}
		#endregion

		#region OnActivated
		/// <summary>
		/// OnActivated
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				// Runs the base class handling first, then reclaims both static handles for this
				// form on every activation.
				base.OnActivated();

				// Titlebarを更新
				ShowJobnameToTitlebar();

				// マップ画面ハンドルを終端画面に設定
				BaseForm.HandleMainForm = Handle;
				BaseForm.HandleMapStation = Handle;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return;
			}
		}
		#endregion

		#region OnAppEventNotify
		/// <summary>
		/// OnAppEventNotify
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnAppEventNotify(Object sender, WndProcEventArgs e)
		{
			// A new helper is built for each notification and handles the message using the shared
			// data.
			MainMyMenu_CommonModule main_CommonModule = new MainMyMenu_CommonModule(m_Data);
			main_CommonModule.OnAppEventNotify(sender, e);
		}
		#endregion
		#endregion

		#region 内部イベント

		#region InitializeDisplayDirection
		/// <summary>
		/// カテゴリボタンの表示方法の初期化
		/// </summary>
		private void InitializeDisplayDirection()
		{
			// カテゴリボタンの表示方法の初期化
			for (int i = 0; i < m_CategoryData.Count; i++)
			{
				if (m_CategoryData[i] != null)
				{
					m_CategoryData[i].DisplayDirection = MenuCategoryData.Direction.Horizontal;
				}
			}
		}
		#endregion

		#region form_ButtonBasicMeasure_Click
		/// <summary>
		/// form_ButtonBasicMeasure_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonBasicMeasure_Click(object sender, EventArgs e)
		{
			// The cancel button goes back to page 0. A close of the window runs this too: it goes
			// back likewise and keeps the window (as Close does), not ending the program.
			MoveToThePage(0);
			// Set after MoveToThePage(0).
			m_FormClosingCancelAbord = true;
		}
		#endregion

		#region pictureBox1_OnPaintEvent
		/// <summary>
		/// pictureBox1_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox1_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			// pictureBox1 to pictureBox5 forward category indexes 0 to 4 to the shared paint
			// routine.
			Event_PictureBox_OnPaintEvent(grp, e, 0);
		}
		#endregion

		#region pictureBox2_OnPaintEvent
		/// <summary>
		/// pictureBox2_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox2_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			Event_PictureBox_OnPaintEvent(grp, e, 1);
		}
		#endregion

		#region pictureBox3_OnPaintEvent
		/// <summary>
		/// pictureBox3_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox3_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			Event_PictureBox_OnPaintEvent(grp, e, 2);
		}
		#endregion

		#region pictureBox4_OnPaintEvent
		/// <summary>
		/// pictureBox4_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox4_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			Event_PictureBox_OnPaintEvent(grp, e, 3);
		}
		#endregion

		#region pictureBox5_OnPaintEvent
		/// <summary>
		/// pictureBox5_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox5_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			Event_PictureBox_OnPaintEvent(grp, e, 4);
		}
		#endregion

		#region pictureBox0_OnPaintEvent
		/// <summary>
		/// pictureBox0_OnPaintEvent
		/// </summary>
		/// <param name="grp"></param>
		private void pictureBox0_OnPaintEvent(Graphics grp, PaintEventArgs e)
		{
			const Int32 LineWidth = 1;
			// Draws a one-pixel black line along the bottom row, from (0, Height-1) to (Width-1,
			// Height-1). For example, a 240 by 20 box gets a line from (0,19) to (239,19).
			Int32 boardHeight = this.pictureBox0.Width - 1;
			Int32 boardWidth = this.pictureBox0.Height - 1;
			Pen pen = new Pen(Color.Black, LineWidth);
			grp.DrawLine(pen, 0, boardWidth, boardHeight, boardWidth );
			// The pen is created on each paint, so it is released here once the line is drawn.
			pen.Dispose();
		}
		#endregion

		#region PictureBox0_Click
		/// <summary>
		/// PictureBox0_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pictureBox_Click(object sender, EventArgs e)
		{
			// Shared by pictureBox1 to pictureBox5, which tell themselves apart by TabIndex.
			Event_PictureBox_Click(sender, e);
		}
		#endregion

		#region MenuButton_Click
		/// <summary>
		/// MenuButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuButton_Click(object sender, EventArgs e)
		{
			// All eight menu buttons share this handler and are told apart by TabIndex.
			Event_MenuButton_Click(sender, e);
		}
		#endregion

		#region MenuItem1_Select
		/// <summary>
		/// MenuItem1_Select
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_MyMenu_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemMyMenu_Click(sender, e);
		}
		#endregion

		#region MenuItem2_Select
		/// <summary>
		/// MenuItem2_Select
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Version_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemVersion_Click(sender, e);
		}
		#endregion

		#endregion
	}
	#endregion
}
