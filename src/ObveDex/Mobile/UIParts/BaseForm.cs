/*
 * Base window for the application's dialogs and pages. It supplies an OK/Cancel button panel at
 * the bottom right, a title bar with a Menu button, a context menu built from optional entries,
 * hardware-key handling, help lookup and DPI-scaled layout helpers. Key, button and menu events
 * all pass through private Event_ methods, which close the on-screen keyboard where needed, raise
 * the public events that derived forms subscribe to, and route exceptions to
 * ExceptionMessage.Show. Closing through the window runs the cancel handler, which can keep the
 * form open, while Close and CloseOK bypass that path. Static fields hold window handles,
 * status-bar state, the activation stopwatch and a menu debounce time shared by every instance,
 * and the title bar and menu are set up once, at the first Show or ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts.Properties;

namespace ObveDex.Mobile.UIParts
{
	public class BaseForm : Form
	{
		/// <summary>
		/// Event codes posted as the third argument of NWM_APPEVENT_NOTIFY to the status bar, the
		/// map/station window or the main window; the values are powers of two, so they can be
		/// combined as bit flags.
		/// </summary>
		[Flags]
		public enum NTEventBit : int
		{
			HardSubMenu = 2,
			HardBubbleLevel = 4,
			HardTSModeMenu = 8,
			MapTsChanged = 16,
			MapTsSubMenu = 32,
			RoadSelMenu = 64,
			JobInfoMenu = 128,
			MemoMenu = 256,
			AutoFocusStart = 512,
			AutoFocusComplete = 1024,
			PwwResume = 2048,
			AutoFocusSettings = 4096,
			ARDisabled = 4096,
			SearchFail = 8192,
			StationSetup = 16384
		}

		/// <summary>
		/// Application-defined window message that carries every notification posted by the
		/// On*Clicked methods and the menu handlers below.
		/// </summary>
		public enum NTMessage : uint
		{
			NWM_APPEVENT_NOTIFY = 1280u
		}

		/// <summary>
		/// Item codes sent as the last argument when OnButtonSettingClicked, OnButtonARClicked or
		/// OnButtonCameraClicked posts a HardSubMenu notification to the status bar.
		/// </summary>
		[Flags]
		public enum NTStatusBarEventType : int
		{
			HardSetting = 0,
			LaserPointer = 1,
			LumiGuide = 2,
			Reticle = 3,
			Tilt = 4,
			Battery = 5,
			Map = 6,
			StationSetup = 7,
			Camera = 8,
			AR = 9,
			Setting = 10
		}

		/// <summary>
		/// Last argument of the MapTsSubMenu notification: OnButtonMapClicked sends StatusMap and
		/// OnButtonTSClicked sends StatusSSetup.
		/// </summary>
		[Flags]
		public enum NTStatusType : int
		{
			StatusMap = 1,
			StatusSSetup = 2,
			TSMode = 256
		}

		private enum DialogSize : int
		{
			Width = 640,
			Height = 480
		}

		/// <summary>
		/// Keys for LoadIcon and GetSIPCnvIcon; LoadIcon maps only DownSmall, Enter, Menu and
		/// AutoFocus and returns null for the SIP entries.
		/// </summary>
		private enum IconType : int
		{
			DownSmall = 0,
			Enter = 1,
			Menu = 2,
			SIPHiragana = 3,
			SIPZkana = 4,
			SIPZank = 5,
			SIPKana = 6,
			SIPAnk = 7,
			SIPDirect = 8,
			AutoFocus = 9
		}

		/// <summary>
		/// Set on KeyDown and cleared at the end of every KeyUp; Escape and Enter releases act only
		/// while it is set, so a release whose press this form did not see is ignored.
		/// </summary>
		private bool m_KeyDownFlag;

		/// <summary>
		/// Makes CreateTitleBar shift the controls only once per form, however often Show or
		/// ShowDialog runs.
		/// </summary>
		private bool m_CreateTitleBarFlag = false;

		/// <summary>
		/// While true, form_FormClosing skips OnFormClosing, so the cancel handler does not run;
		/// Close, CloseOK and DoButtonCancelClick raise it around their own work and then restore
		/// the earlier value.
		/// </summary>
		private bool m_FormClosingBlock = false;

		/// <summary>
		/// A ButtonCancelClick handler sets this to true to keep the form open; DoButtonCancelClick
		/// clears it before the handler runs and turns it into FormClosingEventArgs.Cancel.
		/// </summary>
		protected internal bool m_FormClosingCancelAbord = false;

		private System.ComponentModel.IContainer components = null;

		internal BaseButton button_Cancel;

		private BaseButton button_OK;

		private BaseButton button_MenuBottom;

		private BaseButton button_Cancel2;

		private MenuItem menuItem_Help;

		private MenuItem menuItem_HelpSep;

		private MenuItem menuItem_JobInfo;

		private MenuItem menuItem_JobInfoSep;

		private MenuItem menuItem_Road;

		private MenuItem menuItem_RoadSep;

		private MenuItem menuItem_Memo;

		private MenuItem menuItem_MemoSep;

		protected ContextMenu BaseFormMenu;

		protected internal System.Windows.Forms.Panel panel_ButtonOK;

		private System.Windows.Forms.Panel panelTitleBar;

		private const string SIPPath = "Settings\\SIP";

		/// <summary>
		/// Last size passed to the ClientSize setter, exposed as ClientSizeEx; it stays Size.Empty
		/// until that setter runs.
		/// </summary>
		private Size m_ClientSize;

		/// <summary>
		/// Height in pixels of the title-bar strip; CreateTitleBarPC and ShiftPanelLocation move
		/// content down by this amount.
		/// </summary>
		private const int m_TitleBarHeight = 26;

		/// <summary>
		/// Control to focus when the form loads; Event_Load copies it to the Form's own
		/// ActiveControl, so setting the hiding property before then only records it.
		/// </summary>
		private Control m_ActiveControl;

		private bool m_SIPEnabled;

		private bool m_FullScreen;

		private SIPEntType m_SIPEntNext;

		/// <summary>
		/// Wrappers around button_OK and button_Cancel2; the constructor binds them to the buttons
		/// before ButtonOKType and ButtonCancelType are applied through them.
		/// </summary>
		internal ButtonOKLap m_ButtonOK = new ButtonOKLap();

		internal ButtonCancelLap m_ButtonCancel = new ButtonCancelLap();

		private static Icon m_SIPHiragana = Resources.SIPHiragana;

		private static Icon m_SIPZkana = Resources.SIPZkana;

		private static Icon m_SIPZank = Resources.SIPZank;

		private static Icon m_SIPKana = Resources.SIPKana;

		private static Icon m_SIPAnk = Resources.SIPAnk;

		private static Icon m_SIPDirect = Resources.SIPDirect;

		private static Point m_StatusBarLocation;

		private static Size m_StatusBarSize;

		/// <summary>
		/// Menu shown by the Menu button. If it is still null when first shown, BaseFormMenu takes
		/// its place, and CreateShowContextMenu trims that menu to the enabled entries.
		/// </summary>
		private ContextMenu m_ContextMenuMain;

		private bool m_MenuItemEndVisible;

		private bool m_MenuItemRoadVisible;

		private bool m_MenuItemJobInfoVisible;

		private bool m_Panel_ButtonOK = true;

		private MapTsType m_MapTs_Icon = MapTsType.MapTs;

		private ButtonOKType m_ButtonOKType = ButtonOKType.OK;

		private ButtonCancelType m_ButtonCancelType = ButtonCancelType.Cancel;

		private string m_Caption = string.Empty;

		/// <summary>
		/// True when the form was opened with ShowDialog and false after Show; only modal forms
		/// have their caption cleared on deactivation and restored on activation.
		/// </summary>
		private bool m_ShowFlag;

		/// <summary>
		/// Control that MoveNextControl starts from when Enter moves focus onward; callers set it
		/// through FocusedControl, and when it is null Enter presses OK directly.
		/// </summary>
		private Control m_FocusedControl;

		internal Control FocusedControl
		{
			get
			{
				return this.m_FocusedControl;
			}
			set
			{
				this.m_FocusedControl = value;
			}
		}

		/// <summary>
		/// Set once CreateShowContextMenu has trimmed BaseFormMenu and appended the end entry, so
		/// reopening the menu neither removes nor adds entries again.
		/// </summary>
		private bool m_BaseFormMenuFlag;

		private MenuItem menuItemEndSep;

		private MenuItem menuItemEnd;

		/// <summary>
		/// Set by SetMenuMainInstance when IsMenuAddbyUser reported extra entries before the menu
		/// was trimmed.
		/// </summary>
		protected internal bool m_MenuAddbyUser;

		private bool m_ButtonSIP = true;

		private bool m_ButtonMenu = true;

		/// <summary>
		/// Only Maximized forms receive the title bar in CreateTitleBar; SetWindowType changes this
		/// value, so it must be called before the first Show or ShowDialog.
		/// </summary>
		private FormWindowState m_WindowType = FormWindowState.Maximized;

		private string m_HelpFile;

		private string m_HelpContents;

		/// <summary>
		/// Static, so hiding the help entry affects every form whose menu is built afterwards;
		/// menus already built keep their entries.
		/// </summary>
		private static bool m_HelpMenuVisible = true;

		private FormLocation m_FormLocation;

		/// <summary>
		/// Time at which any form last opened its context menu; ShowContextMenuMain ignores
		/// requests that come within 500 ms of it.
		/// </summary>
		private static DateTime m_DateTimeOld = DateTime.Now;

		private string m_MenuItemEndString = string.Empty;

		private bool m_MenuItemMemoVisible = true;

		/// <summary>
		/// Shared stopwatch restarted on every activation of any BaseForm;
		/// ActivatedTimer_Milliseconds reads it.
		/// </summary>
		private static Stopwatch m_StopWatch = null;

		/// <summary>
		/// Window handles and status-bar drawing state shared by all forms; the host sets them
		/// through the static properties, and the notification methods post to whatever handle is
		/// stored there.
		/// </summary>
		private static nint m_HandleMainForm = IntPtr.Zero;

		private static nint m_HandleMapStation = IntPtr.Zero;

		private static nint m_HandleStatusBar = IntPtr.Zero;

		private static nint m_HandleTSMode = IntPtr.Zero;

		private static nint m_StatusBarDC = IntPtr.Zero;

		private static nint m_StatusBarHandle = IntPtr.Zero;

		private static nint m_StatusBarBitmap = IntPtr.Zero;

		private static MapTsType m_StatusBarMapTS = MapTsType.MapTs;

		private static BaseForm m_Instance = null;

		private static string m_HelpDefault = "";

		/// <summary>
		/// Extra horizontal offset that ShiftPanelLocation adds to every panel it moves; it stays
		/// zero until set.
		/// </summary>
		public static int HardButtonPanelWidth = 0;

		public static bool StatuBarBlockFlag = false;

		/// <summary>
		/// InitializeComponent must run first so the buttons exist before the wrappers are bound. A
		/// temporary Graphics gives FormLocation the screen DPI that every scaling helper uses, and
		/// it is disposed right after. DialogResult starts as Cancel, so a modal form closed any
		/// way other than CloseOK returns Cancel.
		/// </summary>
		public BaseForm()
		{
			this.InitializeComponent();
			this.m_ButtonCancel.Control = this.button_Cancel2;
			this.m_ButtonOK.Control = this.button_OK;
			base.ControlBox = true;
			base.ShowInTaskbar = false;
			Graphics graphics = base.CreateGraphics();
			if (this.m_FormLocation == null)
			{
				this.m_FormLocation = new FormLocation(graphics);
			}
			graphics.Dispose();
			this.panel_ButtonOK.BackColor = this.BackColor;
			// Pushes the current button types into the wrappers through the setters, which also
			// set each button's visibility.
			this.ButtonOK.ButtonOKType = this.ButtonOKType;
			this.ButtonCancel.ButtonCancelType = this.ButtonCancelType;
			base.DialogResult = DialogResult.Cancel;
		}

		[Description("OK／次へボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonOKClick;

		[Description("キャンセル／戻るボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonCancelClick;

		[Description("上ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonUpClick;

		[Description("下ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonDownClick;

		[Description("左ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonLeftClick;

		[Description("右ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonRightClick;

		[Description("ハードENTボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonOKHardClick;

		/// <summary>
		/// Stores the flag and shows or hides the panel that holds the OK and Cancel buttons at
		/// once.
		/// </summary>
		[DefaultValue(true), Category("Appearance"), Description("OKボタンPanelの表示／非表示を設定します。")]
		public bool PanelButtonOK
		{
			get
			{
				return this.m_Panel_ButtonOK;
			}
			set
			{
				this.m_Panel_ButtonOK = value;
				this.panel_ButtonOK.Visible = value;
			}
		}

		protected ButtonOKLap ButtonOK => this.m_ButtonOK;

		protected ButtonCancelLap ButtonCancel => this.m_ButtonCancel;

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void button_MenuBottom_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMenuMain_Click(sender, e);
		}

		/// <summary>
		/// Sends a message synchronously to the form's own window, then opens help the same way as
		/// the Help menu entry, including setting the page-manager blocks.
		/// </summary>
		private void form_HelpButton_Clicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Win32API.SendMessage(this.Handle, 132u, 0u, 0u);
			this.Event_MenuItemHelp_Click(sender, e);
		}

		private void form_Activated(object sender, EventArgs e)
		{
			this.Event_Activated(sender, e);
		}

		private void form_Deactivate(object sender, EventArgs e)
		{
			this.Event_Deactivate(sender, e);
		}

		private void form_Closed(object sender, EventArgs e)
		{
			// The block on Activated raised as a dialog closes (station info, job info) is spent on the device by the
			// owner's activation; under Mono with a window manager none comes, and the block swallowed the next page's.
			BaseFormPageManage.BlockOnActivated = false;
			this.Font = null;
			GC.Collect();
		}

		private void form_Load(object sender, EventArgs e)
		{
			this.Event_Load(sender, e);
		}

		private void form_Click(object sender, EventArgs e)
		{
			this.Event_Click(sender, e);
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before the focused control. Escape and Enter
		/// only prepare on the press by focusing the Cancel or OK button and drawing it pressed;
		/// the click happens on KeyUp. An IME ProcessKey clears the flag, so the release that
		/// follows does nothing.
		/// </summary>
		private void form_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				this.m_KeyDownFlag = true;
				switch (e.KeyCode)
				{
				case Keys.Escape:
					e.Handled = true;
					this.KeyEscDown(sender, e);
					break;
				case Keys.Return:
					this.OnKeyEntDown(sender, e);
					e.Handled = true;
					break;
				case Keys.ProcessKey:
					this.m_KeyDownFlag = false;
					break;
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					break;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Escape and Enter act only if their press reached this form first, while the arrow keys
		/// raise ButtonUpClick and the other arrow events on release without that check. Every
		/// listed key is marked handled even when no handler is subscribed.
		/// </summary>
		private void form_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Escape:
				if (this.m_KeyDownFlag)
				{
					this.KeyEscUp(sender, e);
				}
				e.Handled = true;
				break;
			case Keys.Return:
				if (this.m_KeyDownFlag)
				{
					this.OnKeyEntUp(sender, e);
				}
				e.Handled = true;
				break;
			case Keys.Up:
				if (this.ButtonUpClick != null)
				{
					this.ButtonUpClick(this, e);
				}
				e.Handled = true;
				break;
			case Keys.Down:
				if (this.ButtonDownClick != null)
				{
					this.ButtonDownClick(this, e);
				}
				e.Handled = true;
				break;
			case Keys.Right:
				if (this.ButtonRightClick != null)
				{
					this.ButtonRightClick(this, e);
				}
				e.Handled = true;
				break;
			case Keys.Left:
				if (this.ButtonLeftClick != null)
				{
					this.ButtonLeftClick(this, e);
				}
				e.Handled = true;
				break;
			}
			// Cleared for every key, including keys not listed above.
			this.m_KeyDownFlag = false;
		}

		private void menuItem_Help_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemHelp_Click(sender, e);
		}

		private void menuItem_JobInfo_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemJobInfo_Click(sender, e);
		}

		private void menuItem_Road_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemRoad_Click(sender, e);
		}

		private void menuItem_Memo_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemMemo_Click(sender, e);
		}

		private void menuItem_End_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemEnd_Click(sender, e);
		}

		/// <summary>
		/// Puts the tabs on top and paints each page with the form's back colour.
		/// </summary>
		protected void SetTabAlignment(TabControl output)
		{
			output.Alignment = TabAlignment.Top;
			foreach (TabPage tabPage in output.TabPages)
			{
				tabPage.BackColor = this.BackColor;
			}
		}

		/// <summary>
		/// Lets other code run the cancel path, which closes the keyboard and raises
		/// ButtonCancelClick, and reports whether a handler existed; with no subscriber nothing
		/// happens and the method returns false.
		/// </summary>
		internal bool LoadCancelClick(EventArgs e)
		{
			if (this.ButtonCancelClick == null)
			{
				return false;
			}
			this.buttonCancel_Click(this, e);
			return true;
		}

		/// <summary>
		/// Runs at most once per form, and only for Maximized forms whose FormLocation offset is
		/// not yet applied; CreateTitleBarPC sets that offset, and ShiftPanelLocation reads it
		/// later.
		/// </summary>
		private void CreateTitleBar()
		{
			if (!this.m_FormLocation.OffsetFlag && !this.m_CreateTitleBarFlag && this.WindowType == FormWindowState.Maximized)
			{
				this.CreateTitleBarPC();
				this.m_CreateTitleBarFlag = true;
			}
		}

		private void CreateTitleBarPC()
		{
			this.SuspendLayout();
			this.m_FormLocation.OffsetFlag = true;
			// The title bar with the Menu button lies above the pages: they move down by its height.
			foreach (Control control in base.Controls)
			{
				if (control != this.panelTitleBar)
				{
					control.Top += m_TitleBarHeight;
				}
			}
			// Example: a control at Top 10 moves to 36, and a client height of 454 becomes 480, so
			// the content keeps its distance from the bottom edge.
			base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height + m_TitleBarHeight);
			// If FullScreen is already true the bar stays hidden, but its 26 pixels are still
			// reserved.
			this.panelTitleBar.Visible = !this.FullScreen;
			this.ResumeLayout();
		}

		/// <summary>
		/// Reached for every close. Close, CloseOK and a close started from inside the cancel
		/// handler set m_FormClosingBlock and bypass the handler; other closes, such as one from
		/// the window frame, run it.
		/// </summary>
		private void form_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!this.m_FormClosingBlock)
			{
				this.OnFormClosing(e);
			}
		}

		/// <summary>
		/// Runs the cancel path as part of closing. The block flag stays raised while the handler
		/// runs, so a Close that the handler calls does not re-enter here. If the handler sets
		/// m_FormClosingCancelAbord, the close is cancelled; without a subscriber the form simply
		/// closes.
		/// </summary>
		protected internal void DoButtonCancelClick(FormClosingEventArgs e)
		{
			if (this.ButtonCancelClick != null)
			{
				this.m_FormClosingCancelAbord = false;
				this.m_FormClosingBlock = true;
				this.buttonCancel_Click(this, EventArgs.Empty);
				this.m_FormClosingBlock = false;
				if (this.m_FormClosingCancelAbord)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Derived forms override this to change what happens when the window is closed other than
		/// through Close or CloseOK.
		/// </summary>
		protected internal virtual void OnFormClosing(FormClosingEventArgs e)
		{
			this.DoButtonCancelClick(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the OK/Cancel panel, the title bar with the Menu button and the eight-entry
		/// BaseFormMenu, loads sizes and texts from the form's resources, and wires every form
		/// event to the private handlers above. The Tag strings on the buttons are what
		/// MoveNextControl compares against.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseForm));
			this.panel_ButtonOK = new System.Windows.Forms.Panel();
			this.button_Cancel2 = new BaseButton();
			this.button_OK = new BaseButton();
			this.BaseFormMenu = new ContextMenu();
			this.menuItem_Help = new MenuItem();
			this.menuItem_HelpSep = new MenuItem();
			this.menuItem_JobInfo = new MenuItem();
			this.menuItem_JobInfoSep = new MenuItem();
			this.menuItem_Road = new MenuItem();
			this.menuItem_RoadSep = new MenuItem();
			this.menuItem_Memo = new MenuItem();
			this.menuItem_MemoSep = new MenuItem();
			this.button_MenuBottom = new BaseButton();
			this.panelTitleBar = new System.Windows.Forms.Panel();
			this.panel_ButtonOK.SuspendLayout();
			this.panelTitleBar.SuspendLayout();
			base.SuspendLayout();
			this.panel_ButtonOK.Controls.Add(this.button_Cancel2);
			this.panel_ButtonOK.Controls.Add(this.button_OK);
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			this.panel_ButtonOK.Name = "panel_ButtonOK";
			resources.ApplyResources(this.button_Cancel2, "button_Cancel2");
			this.button_Cancel2.ImagePosition = ImagePosition.Top;
			this.button_Cancel2.Name = "button_Cancel2";
			this.button_Cancel2.Tag = "BaseForm.ButtonCancel";
			this.button_Cancel2.Click += new EventHandler(this.buttonCancel_Click);
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.ImagePosition = ImagePosition.Top;
			this.button_OK.Name = "button_OK";
			this.button_OK.Tag = "BaseForm.ButtonOK";
			this.button_OK.Click += new EventHandler(this.buttonOK_Click);
			this.BaseFormMenu.MenuItems.AddRange(new MenuItem[8] { this.menuItem_Help, this.menuItem_HelpSep, this.menuItem_JobInfo, this.menuItem_JobInfoSep, this.menuItem_Road, this.menuItem_RoadSep, this.menuItem_Memo, this.menuItem_MemoSep });
			this.menuItem_Help.Index = 0;
			resources.ApplyResources(this.menuItem_Help, "menuItem_Help");
			this.menuItem_Help.Click += new EventHandler(this.menuItem_Help_Click);
			this.menuItem_HelpSep.Index = 1;
			resources.ApplyResources(this.menuItem_HelpSep, "menuItem_HelpSep");
			this.menuItem_JobInfo.Index = 2;
			resources.ApplyResources(this.menuItem_JobInfo, "menuItem_JobInfo");
			this.menuItem_JobInfo.Click += new EventHandler(this.menuItem_JobInfo_Click);
			this.menuItem_JobInfoSep.Index = 3;
			resources.ApplyResources(this.menuItem_JobInfoSep, "menuItem_JobInfoSep");
			this.menuItem_Road.Index = 4;
			resources.ApplyResources(this.menuItem_Road, "menuItem_Road");
			this.menuItem_Road.Click += new EventHandler(this.menuItem_Road_Click);
			this.menuItem_RoadSep.Index = 5;
			resources.ApplyResources(this.menuItem_RoadSep, "menuItem_RoadSep");
			this.menuItem_Memo.Index = 6;
			resources.ApplyResources(this.menuItem_Memo, "menuItem_Memo");
			this.menuItem_Memo.Click += new EventHandler(this.menuItem_Memo_Click);
			this.menuItem_MemoSep.Index = 7;
			resources.ApplyResources(this.menuItem_MemoSep, "menuItem_MemoSep");
			resources.ApplyResources(this.button_MenuBottom, "button_MenuBottom");
			this.button_MenuBottom.ImagePosition = ImagePosition.Top;
			this.button_MenuBottom.Name = "button_MenuBottom";
			this.button_MenuBottom.Tag = "";
			this.button_MenuBottom.Click += new EventHandler(this.button_MenuBottom_Click);
			this.panelTitleBar.Controls.Add(this.button_MenuBottom);
			resources.ApplyResources(this.panelTitleBar, "panelTitleBar");
			this.panelTitleBar.Name = "panelTitleBar";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(this.panelTitleBar);
			base.Controls.Add(this.panel_ButtonOK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.HelpButton = true;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "BaseForm";
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.form_HelpButton_Clicked);
			base.Activated += new EventHandler(this.form_Activated);
			base.Closed += new EventHandler(this.form_Closed);
			base.Deactivate += new EventHandler(this.form_Deactivate);
			base.FormClosing += new FormClosingEventHandler(this.form_FormClosing);
			base.Load += new EventHandler(this.form_Load);
			base.Click += new EventHandler(this.form_Click);
			base.KeyDown += new KeyEventHandler(this.form_KeyDown);
			base.KeyUp += new KeyEventHandler(this.form_KeyUp);
			this.panel_ButtonOK.ResumeLayout(false);
			this.panelTitleBar.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Raised by Show and ShowDialog after the title-bar offset has been applied and before the
		/// window appears.
		/// </summary>
		protected internal event System.EventHandler CreateToolBarEvent;

		/// <summary>
		/// Records the caption for Event_Activated to restore, builds the title bar once, closes
		/// the keyboard through the overridable OnSIPClose and centres the form on its parent
		/// before showing it modally. The result is Cancel unless CloseOK ran.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			this.m_ShowFlag = true;
			this.m_Caption = base.Text;
			this.CreateTitleBar();
			this.SetMenuButtonPlus();
			this.OnSIPClose();
			if (this.CreateToolBarEvent != null)
			{
				this.CreateToolBarEvent(this, EventArgs.Empty);
			}
			base.StartPosition = FormStartPosition.CenterParent;
			return base.ShowDialog();
		}

		/// <summary>
		/// Calls the overload only when the menu has entries added by user code or has job-info or
		/// road entries visible.
		/// </summary>
		private void SetMenuButtonPlus()
		{
			if (this.IsMenuAddbyUser())
			{
				this.SetMenuButtonPlus(mode: true);
			}
		}

		/// <summary>
		/// Modeless counterpart of ShowDialog: it clears m_ShowFlag so activation changes leave the
		/// caption alone, and it closes the keyboard directly instead of through OnSIPClose.
		/// </summary>
		public new void Show()
		{
			this.m_ShowFlag = false;
			this.m_Caption = base.Text;
			this.CreateTitleBar();
			this.SIPClose();
			if (this.CreateToolBarEvent != null)
			{
				this.CreateToolBarEvent(this, EventArgs.Empty);
			}
			base.StartPosition = FormStartPosition.CenterParent;
			base.Show();
		}

		/// <summary>
		/// Closes the keyboard, then closes the form with m_FormClosingBlock raised, so a
		/// programmatic close never runs the cancel handler. The earlier flag value is restored
		/// afterwards, which matters when Close is called from inside that handler.
		/// </summary>
		public new void Close()
		{
			this.SIPClose();
			bool formClosingBlock = this.m_FormClosingBlock;
			this.m_FormClosingBlock = true;
			base.Close();
			this.m_FormClosingBlock = formClosingBlock;
		}

		/// <summary>
		/// Mono validates every child control, hidden ones too, when a form closes, and keeps it open when one fails;
		/// the program checks its inputs itself, so a close validates nothing, as on the device.
		/// </summary>
		public override bool ValidateChildren()
		{
			return true;
		}

		public void CloseOK()
		{
			// Mono closes a modal dialog as soon as its DialogResult is set: that close skips the cancel handler too.
			bool formClosingBlock = this.m_FormClosingBlock;
			this.m_FormClosingBlock = true;
			base.DialogResult = DialogResult.OK;
			this.m_FormClosingBlock = formClosingBlock;
			this.Close();
		}

		protected internal void SIPClose()
		{
			ObveDex.Mobile.UIParts.InputPanelTool.SIPClose();
		}

		/// <summary>
		/// With bNKeyPad true, the numeric keypad layout is selected before the keyboard opens for
		/// the control that has focus.
		/// </summary>
		protected internal void SIPOpen(bool bNKeyPad)
		{
			if (bNKeyPad)
			{
				ObveDex.Mobile.UIParts.InputPanelTool.SetNTKeyPad();
			}
			ObveDex.Mobile.UIParts.InputPanelTool.SIPOpen(Win32API.GetFocusedControl(this));
		}

		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Hides Form.ClientSize, so every size change also moves the OK panel and is recorded in
		/// m_ClientSize.
		/// </summary>
		public new Size ClientSize
		{
			get
			{
				return base.ClientSize;
			}
			set
			{
				this.m_ClientSize = value;
				// Mono recomputes anchor distances at ResumeLayout(false): the OK panel of the bottom right is moved
				// along when a form is sized otherwise than the base layout.
				if (value != base.ClientSize)
				{
					// Example: a 640×480 client with a 200×40 panel puts the panel at (438, 440),
					// two pixels in from the right edge and flush with the bottom.
					this.panel_ButtonOK.Location = new Point(value.Width - this.panel_ButtonOK.Width - 2, value.Height - this.panel_ButtonOK.Height);
				}
				base.ClientSize = value;
			}
		}

		[Browsable(false)]
		public Size ClientSizeEx => this.m_ClientSize;

		[Browsable(false)]
		public int TitleBarHeight => m_TitleBarHeight;

		/// <summary>
		/// Hides Form.ActiveControl: the getter returns the recorded control rather than the one
		/// that has focus, and a set value takes effect only at Load.
		/// </summary>
		public Control ActiveControl
		{
			get
			{
				return this.m_ActiveControl;
			}
			set
			{
				this.m_ActiveControl = value;
			}
		}

		/// <summary>
		/// When true, Event_Load opens the on-screen keyboard for the recorded ActiveControl;
		/// without a recorded control it has no effect.
		/// </summary>
		[DefaultValue(false), Browsable(false)]
		public bool SIPEnabled
		{
			get
			{
				return this.m_SIPEnabled;
			}
			set
			{
				this.m_SIPEnabled = value;
			}
		}

		public static Color ActiveCaption => System.Drawing.SystemColors.Highlight;

		[DefaultValue(typeof(MapTsType), "MapTs"), Category("Appearance"), Description("マップ、器械設置ICONの表示／非表示を設定します。")]
		public MapTsType MapTsIcon
		{
			get
			{
				return this.m_MapTs_Icon;
			}
			set
			{
				this.m_MapTs_Icon = value;
			}
		}

		/// <summary>
		/// Read by CreateTitleBarPC to decide whether the title bar is visible; SetFullScreen also
		/// moves the form, while this setter only records the flag.
		/// </summary>
		public bool FullScreen
		{
			get
			{
				return this.m_FullScreen;
			}
			set
			{
				this.m_FullScreen = value;
			}
		}

		/// <summary>
		/// Selects what Enter and the OK button do. ClickButton and MoveNextControlOnly click OK,
		/// and MoveNextControl first moves focus through the tab order. With FocusedControlSelect,
		/// Enter is consumed with no action, and Event_ButtonOK_Click raises no ButtonOKClick.
		/// </summary>
		[DefaultValue(typeof(SIPEntType), "ClickButton"), Category("Appearance"), Description("SIP Enterボタンを押した場合の動作を指定します。 [ClickButton]:強制的にOKボタンを押します。 /  [MoveNextControl]:Focusを次のControlへ移動します。 / [FocusedControlSelect]:Windows default動作です。選択しているControlをにたいしOnClickイベントを発生させます。")]
		public SIPEntType SIPEntType
		{
			get
			{
				return this.m_SIPEntNext;
			}
			set
			{
				this.m_SIPEntNext = value;
			}
		}

		/// <summary>
		/// None hides the OK button; any other value shows it and is passed to the wrapper.
		/// </summary>
		[DefaultValue(typeof(ButtonOKType), "OK"), Category("Appearance"), Description("OKボタンのキャプションを設定します。")]
		public ButtonOKType ButtonOKType
		{
			get
			{
				return this.m_ButtonOKType;
			}
			set
			{
				this.m_ButtonOKType = value;
				this.ButtonOK.ButtonOKType = value;
				if (value == ButtonOKType.None)
				{
					this.ButtonOK.Visible = false;
				}
				else
				{
					this.ButtonOK.Visible = true;
				}
			}
		}

		/// <summary>
		/// None hides the Cancel button; any other value shows it and is passed to the wrapper.
		/// </summary>
		[DefaultValue(typeof(ButtonCancelType), "Cancel"), Category("Appearance"), Description("キャンセルボタンのキャプションを設定します。")]
		public ButtonCancelType ButtonCancelType
		{
			get
			{
				return this.m_ButtonCancelType;
			}
			set
			{
				this.m_ButtonCancelType = value;
				this.ButtonCancel.ButtonCancelType = value;
				if (value == ButtonCancelType.None)
				{
					this.ButtonCancel.Visible = false;
				}
				else
				{
					this.ButtonCancel.Visible = true;
				}
			}
		}

		[Browsable(false)]
		public bool ButtonSIP
		{
			get
			{
				return this.m_ButtonSIP;
			}
			set
			{
				this.m_ButtonSIP = value;
			}
		}

		[Browsable(false)]
		public bool ButtonMenu
		{
			get
			{
				return this.m_ButtonMenu;
			}
			set
			{
				this.m_ButtonMenu = value;
			}
		}

		public static nint HandleMainForm
		{
			get
			{
				return m_HandleMainForm;
			}
			set
			{
				m_HandleMainForm = value;
			}
		}

		public static nint HandleMapStation
		{
			get
			{
				return m_HandleMapStation;
			}
			set
			{
				m_HandleMapStation = value;
			}
		}

		public static nint HandleStatusBar
		{
			get
			{
				return m_HandleStatusBar;
			}
			set
			{
				m_HandleStatusBar = value;
			}
		}

		public static nint HandleTSMode
		{
			get
			{
				return m_HandleTSMode;
			}
			set
			{
				m_HandleTSMode = value;
			}
		}

		public static nint StatusBarDC
		{
			get
			{
				return m_StatusBarDC;
			}
			set
			{
				m_StatusBarDC = value;
			}
		}

		public static nint StatusBarHandle
		{
			get
			{
				return m_StatusBarHandle;
			}
			set
			{
				m_StatusBarHandle = value;
			}
		}

		public static nint StatusBarBitmap
		{
			get
			{
				return m_StatusBarBitmap;
			}
			set
			{
				m_StatusBarBitmap = value;
			}
		}

		public static Point StatusBarLocation
		{
			get
			{
				return m_StatusBarLocation;
			}
			set
			{
				m_StatusBarLocation = value;
			}
		}

		public static Size StatusBarSize
		{
			get
			{
				return m_StatusBarSize;
			}
			set
			{
				m_StatusBarSize = value;
			}
		}

		public static MapTsType StatusBarMapTS
		{
			get
			{
				return m_StatusBarMapTS;
			}
			set
			{
				m_StatusBarMapTS = value;
			}
		}

		public static BaseForm Instance
		{
			get
			{
				return m_Instance;
			}
			set
			{
				m_Instance = value;
			}
		}

		/// <summary>
		/// If this is left null, ShowContextMenuMain and SetMenuMainInstance fill it with
		/// BaseFormMenu; a custom menu is shown as given, without the help and end entries.
		/// </summary>
		[Category("Appearance"), Description("メインメニュー(ボタン)を押した時表示するContextMenu設定します。BaseFormMenuの場合は先頭に「ヘルプ」末尾には「アプリケーションを終了」を付加します。")]
		public ContextMenu MenuMain
		{
			get
			{
				return this.m_ContextMenuMain;
			}
			set
			{
				this.m_ContextMenuMain = value;
			}
		}

		/// <summary>
		/// Text of the end entry; when it is empty, CreateShowContextMenu fills it from the
		/// parent's value or, failing that, from the resource default.
		/// </summary>
		[Category("Appearance"), Description("メインメニュー：「アプリケーションを終了」の文字列を設定します。未入力の場合は「アプリケーションを終了」になります。BaseFormNextPrevの場合は頁管理のForm(**PageForm)のプロパティを編集すると全ての頁に反映します。"), DefaultValue("")]
		public string MenuItemEndString
		{
			get
			{
				return this.m_MenuItemEndString;
			}
			set
			{
				this.m_MenuItemEndString = value;
			}
		}

		[Category("Appearance"), Description("メインメニューに「アプリケーションを終了」追加するか設定します。"), DefaultValue(false)]
		public bool MenuItemEndVisible
		{
			get
			{
				return this.m_MenuItemEndVisible;
			}
			set
			{
				this.m_MenuItemEndVisible = value;
			}
		}

		[DefaultValue(false), Category("Appearance"), Description("メインメニューに「路線選択」追加するか設定します。")]
		public bool MenuItemRoadVisible
		{
			get
			{
				return this.m_MenuItemRoadVisible;
			}
			set
			{
				this.m_MenuItemRoadVisible = value;
			}
		}

		[DefaultValue(false), Category("Appearance"), Description("メインメニューに「現場情報」追加するか設定します。")]
		public bool MenuItemJobInfoVisible
		{
			get
			{
				return this.m_MenuItemJobInfoVisible;
			}
			set
			{
				this.m_MenuItemJobInfoVisible = value;
			}
		}

		[Category("Appearance"), Description("メインメニューに「メモ入力」追加するか設定します。"), DefaultValue(false)]
		public bool MenuItemMemoVisible
		{
			// Returns false whatever the setter stored, so CreateShowContextMenu always removes
			// the memo entry and its separator.
			get
			{
				return false;
			}
			set
			{
				this.m_MenuItemMemoVisible = value;
			}
		}

		public void SetSIPBitmap()
		{
		}

		public void SetSIPIcon()
		{
		}

		internal void SetSIPModeVisible(bool value)
		{
		}

		protected bool ShowFlag => this.m_ShowFlag;

		/// <summary>
		/// Milliseconds since any BaseForm was last activated, or -1 before the first activation
		/// has created the stopwatch.
		/// </summary>
		internal static long ActivatedTimer_Milliseconds
		{
			get
			{
				if (m_StopWatch == null)
				{
					return -1L;
				}
				if (m_StopWatch.ElapsedMilliseconds >= 0L)
				{
					return m_StopWatch.ElapsedMilliseconds;
				}
				return 100000L;
			}
		}

		protected static bool HelpMenuVisible
		{
			get
			{
				return m_HelpMenuVisible;
			}
			set
			{
				m_HelpMenuVisible = value;
			}
		}

		internal System.Windows.Forms.Panel PanelTitleBar => this.panelTitleBar;

		/// <summary>
		/// Maps a cancel-button type to its localized caption; None and any value not listed give
		/// an empty string.
		/// </summary>
		protected internal static string GetButtonCancelCaption(ButtonCancelType type)
		{
			string caption = string.Empty;
			switch (type)
			{
			case ButtonCancelType.Abort:
				caption = Resources.Button_Abort;
				break;
			case ButtonCancelType.Cancel:
				caption = Resources.Button_Cancel;
				break;
			case ButtonCancelType.Close:
				caption = Resources.Button_Close;
				break;
			case ButtonCancelType.Finish:
				caption = Resources.Button_Finish;
				break;
			case ButtonCancelType.None:
				caption = string.Empty;
				break;
			case ButtonCancelType.Prev:
				caption = Resources.Button_Prev;
				break;
			case ButtonCancelType._MainMenu:
				caption = Resources.Button_MainMenu;
				break;
			case ButtonCancelType._MyMenu:
				caption = Resources.Button_MyMenu;
				break;
			case ButtonCancelType._Survey:
				caption = Resources.Button_BasicSurvey;
				break;
			}
			return caption;
		}

		/// <summary>
		/// Maps an OK-button type to its localized caption; None and any value not listed give an
		/// empty string.
		/// </summary>
		protected internal static string GetButtonOKCaption(ButtonOKType type)
		{
			string caption = string.Empty;
			switch (type)
			{
			case ButtonOKType.Close:
				caption = Resources.Button_Close;
				break;
			case ButtonOKType.Complete:
				caption = Resources.Button_Complete;
				break;
			case ButtonOKType.Finish:
				caption = Resources.Button_Finish;
				break;
			case ButtonOKType.Next:
				caption = Resources.Button_Next;
				break;
			case ButtonOKType.None:
				caption = string.Empty;
				break;
			case ButtonOKType.OK:
				caption = Resources.Button_OK;
				break;
			case ButtonOKType.Prev:
				caption = Resources.Button_Prev;
				break;
			case ButtonOKType.Calc:
				caption = Resources.Button_Calc;
				break;
			case ButtonOKType.Reset:
				caption = Resources.Button_Reset;
				break;
			case ButtonOKType.Measure:
				caption = Resources.Button_Measure;
				break;
			case ButtonOKType.Record:
				caption = Resources.Button_Record;
				break;
			case ButtonOKType.Detail:
				caption = Resources.Button_Detail;
				break;
			case ButtonOKType.List:
				caption = Resources.Button_List;
				break;
			case ButtonOKType.Advance:
				caption = Resources.Button_Advance;
				break;
			case ButtonOKType.Stakeout:
				caption = Resources.Button_Stakeout;
				break;
			}
			return caption;
		}

		/// <summary>
		/// Opens the menu just below the parent's title bar. Requests within 500 ms of the previous
		/// opening by any form are dropped, so a quick double press does not reopen the menu; the
		/// time is stored only after the menu has been shown.
		/// </summary>
		protected void ShowContextMenuMain(BaseForm parent)
		{
			if ((DateTime.Now - m_DateTimeOld).TotalMilliseconds < 500.0)
			{
				return;
			}
			Point location = parent.panelTitleBar.Location;
			location.Y += parent.panelTitleBar.Size.Height;
			if (this.MenuMain == null)
			{
				// Fallback so that a form without its own menu shows the trimmed base menu.
				this.MenuMain = this.BaseFormMenu;
			}
			this.CreateShowContextMenu(parent);
			this.MenuMain.Show(parent, location);
			m_DateTimeOld = DateTime.Now;
		}

		/// <summary>
		/// Turns BaseFormMenu into the menu to show, once per form. Hidden entries and their
		/// separators are removed and the texts of visible entries come from resources.
		/// RemoveSeparator then drops leftover separators, and if MenuItemEndVisible is set, a
		/// separator and the end entry are appended. A custom MenuMain is left untouched.
		/// </summary>
		private void CreateShowContextMenu(BaseForm parent)
		{
			if (!this.MenuMain.Equals(this.BaseFormMenu) || this.m_BaseFormMenuFlag)
			{
				return;
			}
			this.m_BaseFormMenuFlag = true;
			if (HelpMenuVisible)
			{
				// A form without its own help topic inherits the parent's topic, so Help on a
				// child page opens the parent's page.
				if (string.IsNullOrEmpty(this.HelpContents) && parent != null && !string.IsNullOrEmpty(parent.HelpContents))
				{
					this.HelpContents = parent.HelpContents;
				}
				this.menuItem_Help.Text = Resources.Menu_Help;
			}
			else
			{
				this.MenuMain.MenuItems.Remove(this.menuItem_Help);
				this.MenuMain.MenuItems.Remove(this.menuItem_HelpSep);
			}
			if (this.MenuItemJobInfoVisible)
			{
				this.menuItem_JobInfo.Text = Resources.Menu_JobInfo;
			}
			else
			{
				this.MenuMain.MenuItems.Remove(this.menuItem_JobInfo);
				this.MenuMain.MenuItems.Remove(this.menuItem_JobInfoSep);
			}
			if (this.MenuItemRoadVisible)
			{
				this.menuItem_Road.Text = Resources.Menu_Road;
			}
			else
			{
				this.MenuMain.MenuItems.Remove(this.menuItem_Road);
				this.MenuMain.MenuItems.Remove(this.menuItem_RoadSep);
			}
			if (this.MenuItemMemoVisible)
			{
				this.menuItem_Memo.Text = Resources.Menu_Memo;
			}
			else
			{
				this.MenuMain.MenuItems.Remove(this.menuItem_Memo);
				this.MenuMain.MenuItems.Remove(this.menuItem_MemoSep);
			}
			this.RemoveSeparator();
			if (!this.MenuItemEndVisible)
			{
				return;
			}
			if (this.MenuMain != null)
			{
				this.menuItemEndSep = new MenuItem();
				this.menuItemEndSep.Text = Resources.Menu_Separator;
				this.MenuMain.MenuItems.Add(this.menuItemEndSep);
			}
			this.menuItemEnd = new MenuItem();
			// The end text comes from this form's own value first, then from the parent's, then
			// from Menu_AppEndString; parent must be non-null here.
			if (parent.MenuItemEndString == string.Empty)
			{
				if (this.MenuItemEndString == string.Empty)
				{
					this.MenuItemEndString = Resources.Menu_AppEndString;
				}
			}
			else if (this.MenuItemEndString == string.Empty)
			{
				this.MenuItemEndString = parent.MenuItemEndString;
			}
			this.menuItemEnd.Text = this.MenuItemEndString;
			this.menuItemEnd.Click += new EventHandler(this.menuItem_End_Click);
			this.MenuMain.MenuItems.Add(this.menuItemEnd);
		}

		/// <summary>
		/// After the removals, the help part holds two items (Help and its separator) or none. A
		/// count of exactly 2 means no other entry remained, so the help separator goes. num is the
		/// item count of a menu with one remaining entry plus its separator.
		/// </summary>
		private void RemoveSeparator()
		{
			if (!HelpMenuVisible)
			{
				this.RemoveSeparator(2);
				return;
			}
			if (this.MenuMain.MenuItems.Count == 2)
			{
				this.MenuMain.MenuItems.Remove(this.menuItem_HelpSep);
			}
			this.RemoveSeparator(4);
		}

		/// <summary>
		/// Removes leftover separators using the visibility flags and the item count. Example with
		/// Help shown and only JobInfo visible: the menu holds Help, separator, JobInfo, separator,
		/// which is 4 items and equals num, so JobInfo's separator goes. With JobInfo and Road
		/// visible the count is num + 2, or 6, so both of their separators go, leaving Help,
		/// separator, JobInfo, Road.
		/// </summary>
		private void RemoveSeparator(int num)
		{
			bool jobInfo = this.MenuItemJobInfoVisible;
			bool road = this.MenuItemRoadVisible;
			bool memo = this.MenuItemMemoVisible;
			Menu.MenuItemCollection items = this.MenuMain.MenuItems;
			if (jobInfo && !road && !memo && items.Count == num)
			{
				items.Remove(this.menuItem_JobInfoSep);
			}
			if (!jobInfo && road && !memo && items.Count == num)
			{
				items.Remove(this.menuItem_RoadSep);
			}
			if (!jobInfo && !road && memo && items.Count == num)
			{
				items.Remove(this.menuItem_MemoSep);
			}
			if (jobInfo && road && !memo)
			{
				bool both = items.Count == num + 2;
				items.Remove(this.menuItem_JobInfoSep);
				if (both)
				{
					items.Remove(this.menuItem_RoadSep);
				}
			}
			if (jobInfo && !road && memo)
			{
				bool both = items.Count == num + 2;
				items.Remove(this.menuItem_JobInfoSep);
				if (both)
				{
					items.Remove(this.menuItem_MemoSep);
				}
			}
			if (!jobInfo && road && memo)
			{
				bool both = items.Count == num + 2;
				items.Remove(this.menuItem_RoadSep);
				if (both)
				{
					items.Remove(this.menuItem_MemoSep);
				}
			}
			if (jobInfo && road && memo)
			{
				items.Remove(this.menuItem_JobInfoSep);
				items.Remove(this.menuItem_RoadSep);
				items.Remove(this.menuItem_MemoSep);
			}
		}

		/// <summary>
		/// Menu width in pixels: the widest item text measured in the form's font, plus a margin of
		/// 31 scaled by FormLocation.ChangeSizeX. Returns -1 for a null menu or a null item
		/// collection.
		/// </summary>
		public int CalcContextMenuWidth(ContextMenu contextMenu)
		{
			Graphics graphics = base.CreateGraphics();
			Font font = this.Font;
			Size widest = new Size(0, 0);
			if (contextMenu == null || contextMenu.MenuItems == null)
			{
				return -1;
			}
			int count = contextMenu.MenuItems.Count;
			for (int i = 0; i < count; i++)
			{
				Size size = graphics.MeasureString(contextMenu.MenuItems[i].Text, font).ToSize();
				if (widest.Width < size.Width)
				{
					widest = size;
				}
			}
			graphics.Dispose();
			int margin = this.FormLocation.ChangeSizeX(31);
			return widest.Width + margin;
		}

		/// <summary>
		/// Prepares a form's menu before it is shown, but only if no menu was assigned yet.
		/// IsMenuAddbyUser must be asked before CreateShowContextMenu runs, because trimming lowers
		/// the item count it checks.
		/// </summary>
		protected internal static void SetMenuMainInstance(BaseForm parent, BaseForm instance)
		{
			if (instance.MenuMain != null)
			{
				return;
			}
			instance.MenuMain = instance.BaseFormMenu;
			if (instance.IsMenuAddbyUser())
			{
				instance.m_MenuAddbyUser = true;
			}
			instance.CreateShowContextMenu(parent);
		}

		protected internal void SetMenuButtonPlus(bool mode)
		{
		}

		/// <summary>
		/// BaseFormMenu starts with 8 entries from InitializeComponent, so 9 or more means entries
		/// were added; JobInfo or Road being visible also counts. The answer is only meaningful
		/// before CreateShowContextMenu removes items.
		/// </summary>
		protected internal bool IsMenuAddbyUser()
		{
			if (this.BaseFormMenu.MenuItems.Count >= 9)
			{
				return true;
			}
			return this.MenuItemJobInfoVisible || this.MenuItemRoadVisible;
		}

		/// <summary>
		/// true restarts the shared stopwatch from zero and false stops it; either way the
		/// stopwatch is created on first use.
		/// </summary>
		protected static void ActivatedTimer_StopWatch(bool mode)
		{
			if (m_StopWatch == null)
			{
				m_StopWatch = new Stopwatch();
			}
			if (mode)
			{
				m_StopWatch.Reset();
				m_StopWatch.Start();
			}
			else
			{
				m_StopWatch.Stop();
			}
		}

		/// <summary>
		/// Hides or shows the title bar, moves the form itself through FormLocation for the new
		/// mode and records the flag.
		/// </summary>
		protected void SetFullScreen(bool value)
		{
			this.PanelTitleBar.Visible = !value;
			this.AddjustControlLocation(this, value);
			this.FullScreen = value;
		}

		/// <summary>
		/// Moves a panel right by HardButtonPanelWidth and, once the title-bar offset is applied,
		/// down by 26. Example: (5, 40) with a width of 0 and the offset on becomes (5, 66).
		/// Returns false for null.
		/// </summary>
		public bool ShiftPanelLocation(ref System.Windows.Forms.Panel input)
		{
			if (input == null)
			{
				return false;
			}
			bool offsetFlag = false;
			if (this.FormLocation != null)
			{
				offsetFlag = this.FormLocation.OffsetFlag;
			}
			int offsetY = offsetFlag ? m_TitleBarHeight : 0;
			input.Location = new Point(input.Location.X + HardButtonPanelWidth, input.Location.Y + offsetY);
			return true;
		}

		protected virtual void OnMenuMainClick(object sender, EventArgs e)
		{
			try
			{
				this.ShowContextMenuMain(this);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected virtual void OnMenuItemEndClick(object sender, EventArgs e)
		{
		}

		protected virtual void OnMenuItemRoadClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Entry point for the Enter press; exceptions from the key handling are shown rather than
		/// passed on.
		/// </summary>
		protected virtual void OnKeyEntDown(object sender, KeyEventArgs e)
		{
			try
			{
				this.KeyEntDown(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected virtual void OnKeyEntUp(object sender, KeyEventArgs e)
		{
			try
			{
				this.KeyEntUp(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Moves focus from FocusedControl to the next tab stop; returns true only when focus lands
		/// on the Cancel button.
		/// </summary>
		protected virtual bool OnKeyEntUpNext(KeyEventArgs e)
		{
			bool result = false;
			try
			{
				result = this.MoveNextControl(this.FocusedControl, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			return result;
		}

		/// <summary>
		/// Derived forms return true to make Enter focus and press OK at once; the base returns
		/// false.
		/// </summary>
		protected virtual bool OnButtonMenuFocused(object sender, KeyEventArgs e)
		{
			return false;
		}

		internal virtual void OnSIPClose()
		{
			this.SIPClose();
		}

		/// <summary>
		/// These notifications are posted, so each method returns before the target window handles
		/// them.
		/// </summary>
		protected internal virtual void OnButtonTiltClicked()
		{
			Win32API.PostMessage(HandleStatusBar, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.HardBubbleLevel, 0u);
		}

		/// <summary>
		/// Map and station requests both go to the map/station window with MapTsSubMenu; only the
		/// last argument differs.
		/// </summary>
		protected internal virtual void OnButtonMapClicked()
		{
			Win32API.PostMessage(HandleMapStation, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.MapTsSubMenu, (uint)NTStatusType.StatusMap);
		}

		protected internal virtual void OnButtonTSClicked()
		{
			Win32API.PostMessage(HandleMapStation, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.MapTsSubMenu, (uint)NTStatusType.StatusSSetup);
		}

		/// <summary>
		/// Setting, AR and Camera go to the status bar as HardSubMenu, with the item code as the
		/// last argument.
		/// </summary>
		protected internal virtual void OnButtonSettingClicked()
		{
			Win32API.PostMessage(HandleStatusBar, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.HardSubMenu, (uint)NTStatusBarEventType.Setting);
		}

		protected internal virtual void OnButtonARClicked()
		{
			Win32API.PostMessage(HandleStatusBar, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.HardSubMenu, (uint)NTStatusBarEventType.AR);
		}

		protected internal virtual void OnButtonCameraClicked()
		{
			Win32API.PostMessage(HandleStatusBar, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.HardSubMenu, (uint)NTStatusBarEventType.Camera);
		}

		/// <summary>
		/// Let other code raise the arrow-key events as if the key had been released; nothing
		/// happens without a subscriber.
		/// </summary>
		internal void LoadButtonUpClick(EventArgs e)
		{
			if (this.ButtonUpClick != null)
			{
				this.ButtonUpClick(this, e);
			}
		}

		internal void LoadButtonDownClick(EventArgs e)
		{
			if (this.ButtonDownClick != null)
			{
				this.ButtonDownClick(this, e);
			}
		}

		internal void LoadButtonLeftClick(EventArgs e)
		{
			if (this.ButtonLeftClick != null)
			{
				this.ButtonLeftClick(this, e);
			}
		}

		internal void LoadButtonRightClick(EventArgs e)
		{
			if (this.ButtonRightClick != null)
			{
				this.ButtonRightClick(this, e);
			}
		}

		/// <summary>
		/// Every OK path ends here, whether from the mouse or from Enter through KeyEntUp_main.
		/// Nothing happens without a subscriber, and with FocusedControlSelect no case matches, so
		/// the event is not raised.
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.ButtonOKClick == null)
				{
					return;
				}
				switch (this.SIPEntType)
				{
				case SIPEntType.ClickButton:
				case SIPEntType.MoveNextControlOnly:
					this.ButtonOKClick(sender, e);
					break;
				case SIPEntType.MoveNextControl:
					this.ButtonOK_MoveNextControl(sender, e);
					break;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Acts only while the OK button has focus. When FocusedControl is set, focus first moves
		/// to the next tab stop, and ButtonOKClick is then raised whatever that move returned.
		/// </summary>
		private void ButtonOK_MoveNextControl(object sender, EventArgs e)
		{
			if (!this.ButtonOK.Focused)
			{
				return;
			}
			if (this.FocusedControl != null)
			{
				KeyEventArgs keyEventArgs = new KeyEventArgs(Keys.Return);
				if (this.OnKeyEntUpNext(keyEventArgs))
				{
					this.ButtonOKClick(sender, e);
				}
				else
				{
					this.ButtonOKClick(sender, e);
				}
			}
			else
			{
				this.ButtonOKClick(sender, e);
			}
		}

		/// <summary>
		/// Every cancel path ends here: the Cancel button, Escape, LoadCancelClick and the closing
		/// handler.
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.SIPClose();
				if (this.ButtonCancelClick != null)
				{
					this.ButtonCancelClick(sender, e);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonMenuMain_Click(object sender, EventArgs e)
		{
			try
			{
				this.OnMenuMainClick(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonMenuMain_GotFocus(object sender, EventArgs e)
		{
		}

		internal string Caption
		{
			set
			{
				this.m_Caption = value;
			}
		}

		/// <summary>
		/// Restores the caption that Event_Deactivate blanked on a modal form, and restarts the
		/// shared activation stopwatch for every form.
		/// </summary>
		private void Event_Activated(object sender, EventArgs e)
		{
			try
			{
				if (this.m_ShowFlag && !(this.m_Caption == string.Empty))
				{
					this.Text = this.m_Caption;
				}
				ActivatedTimer_StopWatch(mode: true);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_Deactivate(object sender, EventArgs e)
		{
			try
			{
				if (this.m_ShowFlag)
				{
					this.Text = string.Empty;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Outside the designer, focuses the recorded ActiveControl and, if SIPEnabled is set,
		/// opens the keyboard for it; with no recorded control neither happens.
		/// </summary>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignSupport.IsDesignMode && this.m_ActiveControl != null)
				{
					base.ActiveControl = this.m_ActiveControl;
					if (this.m_SIPEnabled)
					{
						this.SIPOpen(bNKeyPad: false);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// A click on an empty area of the form closes the on-screen keyboard.
		/// </summary>
		private void Event_Click(object sender, EventArgs e)
		{
			try
			{
				this.SIPClose();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// The page-manager blocks are set before help opens, so the page manager skips the
		/// Deactivate and Activated events that the help window causes.
		/// </summary>
		private void Event_MenuItemHelp_Click(object sender, EventArgs e)
		{
			try
			{
				BaseFormPageManage.BlockOnDeactivate = true;
				BaseFormPageManage.BlockOnActivated = true;
				this.ShowHelp();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// The message is posted, so this returns before the main window shows the job information;
		/// the blocks cover the activation changes that follow.
		/// </summary>
		private void Event_MenuItemJobInfo_Click(object sender, EventArgs e)
		{
			try
			{
				BaseFormPageManage.BlockOnDeactivate = true;
				BaseFormPageManage.BlockOnActivated = true;
				Win32API.PostMessage(HandleMainForm, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.JobInfoMenu, 0u);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// The message is sent synchronously, so the main window has finished its road handling
		/// before OnMenuItemRoadClick lets the page react.
		/// </summary>
		private void Event_MenuItemRoad_Click(object sender, EventArgs e)
		{
			try
			{
				Win32API.SendMessage(HandleMainForm, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.RoadSelMenu, 0u);
				this.OnMenuItemRoadClick(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_MenuItemMemo_Click(object sender, EventArgs e)
		{
			try
			{
				Win32API.PostMessage(HandleMainForm, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.MemoMenu, 0u);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Derived forms put the end action in OnMenuItemEndClick; the page-manager blocks are set
		/// before it runs.
		/// </summary>
		private void Event_MenuItemEnd_Click(object sender, EventArgs e)
		{
			try
			{
				BaseFormPageManage.BlockOnDeactivate = true;
				BaseFormPageManage.BlockOnActivated = true;
				this.OnMenuItemEndClick(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_MenuItemProgram_Click(object sender, EventArgs e)
		{
		}

		private void ProgProcessExited(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Toggles the on-screen keyboard for the control that has focus.
		/// </summary>
		private void Event_Button_SIPOnOff_Click(object sender, EventArgs e)
		{
			try
			{
				ObveDex.Mobile.UIParts.InputPanelTool.SIPOpenClose(Win32API.GetFocusedControl(this));
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonChangeSIPWay_Click(object sender, EventArgs e)
		{
		}

		private void Event_MenuItemSIP_Click(object sender, EventArgs e)
		{
		}

		private void Event_pictureBox_SIPMode_Click(object sender, EventArgs e)
		{
		}

		private void Event_menuItemMode_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Modes 0 to 4 map in order to m_SIPHiragana, m_SIPZkana, m_SIPZank, m_SIPKana and
		/// m_SIPAnk; any other value, negative ones included, gives m_SIPDirect.
		/// </summary>
		private Icon GetSIPCnvIcon(int iCnvMode)
		{
			Icon result = null;
			switch (iCnvMode)
			{
			case 0:
				result = m_SIPHiragana;
				break;
			case 1:
				result = m_SIPZkana;
				break;
			case 2:
				result = m_SIPZank;
				break;
			case 3:
				result = m_SIPKana;
				break;
			case 4:
				result = m_SIPAnk;
				break;
			default:
				result = m_SIPDirect;
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns true only when focus moved and now sits on the control tagged
		/// BaseForm.ButtonCancel, which InitializeComponent gives to button_Cancel2;
		/// MoveNextControlMain then presses OK.
		/// </summary>
		internal bool MoveNextControl(Control focusedControl, KeyEventArgs e)
		{
			if (this.SelectNextControl(this, focusedControl, e))
			{
				if ((string)Win32API.GetFocusedControl(this).Tag == "BaseForm.ButtonCancel")
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Shift+Enter moves backwards. Only tab stops count, nested containers are searched and
		/// the order wraps at the end; the key is marked handled when focus moved.
		/// </summary>
		private bool SelectNextControl(Control parent, Control activeControl, KeyEventArgs e)
		{
			if (activeControl != null)
			{
				bool forward = !(e.Modifiers == Keys.Shift);
				if (parent.SelectNextControl(activeControl, forward, tabStopOnly: true, nested: true, wrap: true))
				{
					e.Handled = true;
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// The AutoFocus icon has a VGA variant chosen through DPITool; SIP types give null.
		/// </summary>
		private static Icon LoadIcon(IconType type)
		{
			Icon result = null;
			switch (type)
			{
			case IconType.DownSmall:
				result = Resources.DownSmall;
				break;
			case IconType.Enter:
				result = Resources.Enter;
				break;
			case IconType.Menu:
				result = Resources.Menu;
				break;
			case IconType.AutoFocus:
				result = DPITool.Type == DPITool.DisplayType.VGA ? Resources.AutoFocus_VGA : Resources.AutoFocus;
				break;
			}
			return result;
		}

		/// <summary>
		/// On the Enter press only ClickButton and MoveNextControlOnly react; the move-on modes
		/// wait for the release.
		/// </summary>
		internal void KeyEntDown(object sender, KeyEventArgs e)
		{
			switch (this.SIPEntType)
			{
			case SIPEntType.ClickButton:
			case SIPEntType.MoveNextControlOnly:
				this.KeyEntDown_main(sender, e);
				break;
			case SIPEntType.MoveNextControl:
			case SIPEntType.FocusedControlSelect:
				break;
			}
		}

		/// <summary>
		/// With a ButtonOKHardClick subscriber the press is only consumed, and the release raises
		/// that event. Otherwise OK takes focus and is drawn pressed; if focus could not move
		/// there, nothing is drawn.
		/// </summary>
		private void KeyEntDown_main(object sender, KeyEventArgs e)
		{
			if (this.ButtonOKHardClick != null && e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				return;
			}
			this.ButtonOK.Focus();
			if (this.ButtonOK.Focused)
			{
				this.ButtonOK.ReDraw(enable: true);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Enter release: OnButtonMenuFocused takes precedence over SIPEntType, and
		/// FocusedControlSelect does nothing.
		/// </summary>
		internal void KeyEntUp(object sender, KeyEventArgs e)
		{
			if (this.OnButtonMenuFocused(sender, e))
			{
				this.KeyEntUp_FocusOK(mode: true, e);
				e.Handled = true;
				return;
			}
			switch (this.SIPEntType)
			{
			case SIPEntType.ClickButton:
			case SIPEntType.MoveNextControlOnly:
				this.KeyEntUp_main(mode: true, e);
				break;
			case SIPEntType.MoveNextControl:
				this.MoveNextControlMain(mode: true, e);
				break;
			case SIPEntType.FocusedControlSelect:
				break;
			}
		}

		/// <summary>
		/// With OK focused, Enter presses it. With a FocusedControl, focus moves on, and OK is
		/// pressed only when the move reached the Cancel button. With neither, OK is focused and
		/// pressed.
		/// </summary>
		private void MoveNextControlMain(bool mode, KeyEventArgs e)
		{
			if (this.ButtonOK.Focused)
			{
				this.KeyEntUp_main(mode, e);
			}
			else if (this.FocusedControl != null)
			{
				if (this.OnKeyEntUpNext(e))
				{
					this.KeyEntUp_FocusOK(mode, e);
				}
			}
			else
			{
				this.KeyEntUp_FocusOK(mode, e);
			}
		}

		/// <summary>
		/// A ButtonOKHardClick subscriber takes Enter in place of the normal OK click. Otherwise a
		/// focused OK button is drawn released and, when mode is true, clicked.
		/// </summary>
		private void KeyEntUp_main(bool mode, KeyEventArgs e)
		{
			if (mode && this.ButtonOKHardClick != null && e.KeyCode == Keys.Return)
			{
				this.ButtonOKHardClick(this, e);
				e.Handled = true;
				return;
			}
			if (this.ButtonOK.Focused)
			{
				this.ButtonOK.ReDraw(enable: false);
				if (mode)
				{
					this.buttonOK_Click(this, e);
				}
			}
			e.Handled = true;
		}

		/// <summary>
		/// If OK cannot take focus, for example because it is hidden or disabled, Enter does
		/// nothing.
		/// </summary>
		private void KeyEntUp_FocusOK(bool mode, KeyEventArgs e)
		{
			this.ButtonOK.Focus();
			if (this.ButtonOK.Focused)
			{
				this.KeyEntUp_main(mode, e);
			}
		}

		/// <summary>
		/// The Escape press focuses Cancel and draws it pressed; the click waits for KeyEscUp,
		/// which acts only if Cancel still has focus.
		/// </summary>
		private void KeyEscDown(object sender, KeyEventArgs e)
		{
			if (this.ButtonCancel != null)
			{
				this.ButtonCancel.Focus();
				if (this.ButtonCancel.Focused)
				{
					this.ButtonCancel.ReDraw(enable: true);
				}
			}
			e.Handled = true;
		}

		private void KeyEscUp(object sender, KeyEventArgs e)
		{
			if (this.ButtonCancel != null && this.ButtonCancel.Focused)
			{
				this.ButtonCancel.ReDraw(enable: false);
				this.buttonCancel_Click(sender, e);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Builds Help/&lt;HelpContents&gt;.htm under the folder of this assembly's first module;
		/// for example, the topic Setup gives Help/Setup.htm there. An empty topic or a missing
		/// file shows the no-help warning instead.
		/// </summary>
		public void ShowHelp()
		{
			if (string.IsNullOrEmpty(this.m_HelpContents))
			{
				MesBox.Show(Resources.WarMes_NoHelpFile, MessageBoxIcon.Hand);
				return;
			}
			string text = "Help";
			text = Path.Combine(text, m_HelpContents);
			text += ".htm";
			text = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), text);
			if (!File.Exists(text))
			{
				MesBox.Show(Resources.WarMes_NoHelpFile, MessageBoxIcon.Exclamation);
				return;
			}
			ShowHelpForW32(text);
		}

		/// <summary>
		/// Path.Combine returns its second argument when that argument is already rooted, so the
		/// absolute path from ShowHelp passes through unchanged. The page is opened by starting it
		/// as a process, and any failure shows the warning instead of throwing.
		/// </summary>
		private static void ShowHelpForW32(string helpFile)
		{
			string text = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), helpFile);
			if (!File.Exists(text))
			{
				MesBox.Show(Resources.WarMes_NoHelpFile, MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.FileName = text;
				Process.Start(processStartInfo);
			}
			catch (Exception)
			{
				MesBox.Show(Resources.WarMes_NoHelpFile, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces this form's topic for good before showing it, so later ShowHelp calls open the
		/// same page.
		/// </summary>
		public void ShowHelp(string helpContents)
		{
			this.HelpContents = helpContents;
			this.ShowHelp();
		}

		public static string HelpDefault
		{
			get
			{
				return m_HelpDefault;
			}
			set
			{
				m_HelpDefault = value;
			}
		}

		public string HelpFile
		{
			get
			{
				return this.m_HelpFile;
			}
			set
			{
				this.m_HelpFile = value;
			}
		}

		public string HelpContents
		{
			get
			{
				return this.m_HelpContents;
			}
			set
			{
				this.m_HelpContents = value;
			}
		}

		protected override void OnHelpRequested(HelpEventArgs hlpevent)
		{
			base.OnHelpRequested(hlpevent);
		}

		/// <summary>
		/// Sizes the window to the 640×480 layout scaled for the screen DPI.
		/// </summary>
		public void SetWindowMaximize()
		{
			base.Width = this.GetDispWidthPC();
			base.Height = this.GetDispHeightPC();
		}

		public void SetWindowType(FormWindowState type)
		{
			this.m_WindowType = type;
		}

		private FormWindowState WindowType
		{
			get
			{
				return this.m_WindowType;
			}
			set
			{
				this.m_WindowType = value;
			}
		}

		/// <summary>
		/// 640 at 96 DPI, scaled linearly otherwise: at 144 DPI the width is 960.
		/// </summary>
		protected int GetDispWidthPC()
		{
			if (this.m_FormLocation.DpiX == 96f)
			{
				return (int)this.GetDispSizePC(mode: true);
			}
			return (int)(this.GetDispSizePC(mode: true) * this.m_FormLocation.DpiX / 96f);
		}

		private float GetDispSizePC(bool mode)
		{
			if (mode)
			{
				return 640f;
			}
			return 480f;
		}

		protected int GetDispHeightPC()
		{
			if (this.m_FormLocation.DpiY == 96f)
			{
				return (int)this.GetDispSizePC(mode: false);
			}
			return (int)(this.GetDispSizePC(mode: false) * this.m_FormLocation.DpiX / 96f);
		}

		protected FormLocation FormLocation => this.m_FormLocation;

		/// <summary>
		/// These helpers map layout coordinates and sizes to screen values through FormLocation,
		/// which was built from the screen's Graphics in the constructor.
		/// </summary>
		protected Point NewLocation(int x, int y)
		{
			return this.m_FormLocation.NewLocation(x, y);
		}

		protected Size NewSize(int width, int height)
		{
			return this.m_FormLocation.NewSize(width, height);
		}

		protected void MoveControlPosition(Control control, int x, int y)
		{
			control.Location = this.m_FormLocation.NewLocation(x, y);
		}

		protected void AddjustControlLocation(Control control)
		{
			int x = 0;
			x = this.m_FormLocation.ChangeLocationX(x);
			control.Location = new Point(control.Location.X + this.m_FormLocation.ChangeWidth(0) + x, control.Location.Y + this.m_FormLocation.ChangeLocationY(0));
		}

		protected void AddjustControlLocation(Control control, bool fullScreen)
		{
			int x = control.Location.X + this.m_FormLocation.ChangeWidth(0) + this.m_FormLocation.ChangeLocationX(0);
			int y = control.Location.Y + this.m_FormLocation.ChangeLocationY(0, fullScreen);
			control.Location = new Point(x, y);
		}

		/// <summary>
		/// Same as the fullScreen overload above, but in full screen the control is pinned to the
		/// top edge (Y = 0) instead of shifted.
		/// </summary>
		protected void AddjustControlLocationFullScreen(Control control, bool fullScreen)
		{
			int x = control.Location.X + this.m_FormLocation.ChangeWidth(0) + this.m_FormLocation.ChangeLocationX(0);
			int y = 0;
			if (!fullScreen)
			{
				y = control.Location.Y + this.m_FormLocation.ChangeLocationY(0, fullScreen);
			}
			control.Location = new Point(x, y);
		}

		/// <summary>
		/// The offset is given in layout pixels and scaled through FormLocation.ChangeLocationY
		/// before it is added.
		/// </summary>
		protected void ShiftControlVertical(Control control, int offset)
		{
			control.Location = new Point(control.Location.X, control.Location.Y + this.m_FormLocation.ChangeLocationY(offset));
		}

		protected void ShiftControlHorizontal(Control control, int offset)
		{
			control.Location = new Point(control.Location.X + this.m_FormLocation.ChangeWidth(offset), control.Location.Y);
		}

		protected void ChangeControlHeight(Control control, int offset)
		{
			this.ChangeControlHeight(control, offset, ValueType.Shift);
		}

		/// <summary>
		/// Shift adds a scaled offset to the current height; Absolute sets the given value
		/// unscaled, so that value must already be in screen pixels.
		/// </summary>
		protected void ChangeControlHeight(Control control, int value, ValueType type)
		{
			switch (type)
			{
			case ValueType.Shift:
				control.Height = control.Height + this.m_FormLocation.ChangeSizeY(value);
				break;
			case ValueType.Absolute:
				control.Height = value;
				break;
			}
		}

		protected void ChangeControlWidth(Control control, int offset)
		{
			this.ChangeControlWidth(control, offset, ValueType.Shift);
		}

		/// <summary>
		/// Same as ChangeControlHeight, with Shift scaled horizontally through ChangeWidth and
		/// Absolute left unscaled.
		/// </summary>
		protected void ChangeControlWidth(Control control, int value, ValueType type)
		{
			switch (type)
			{
			case ValueType.Shift:
				control.Width = control.Width + this.m_FormLocation.ChangeWidth(value);
				break;
			case ValueType.Absolute:
				control.Width = value;
				break;
			}
		}

		#region Face2
		// The keys of the instrument's second face (Enter, F1, MSR) and the controller's two
		// hardware MSR keys. This build has neither, so nothing raises these events.

		[Description("Face2のOKボタンを選択したときの処理を明記します。")]
		public event EventHandler Face2ButtonOKClick;

		[Description("Face2のF1ボタンを選択したときの処理を明記します。")]
		public event EventHandler Face2ButtonF1Click;

		[Description("Face2のMSRボタンを選択したときの処理を明記します。")]
		public event EventHandler Face2ButtonMSRClick;

		[Description("MSR1ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonMSR1Click;

		[Description("MSR2ボタンを選択したときの処理を明記します。")]
		public event EventHandler ButtonMSR2Click;

		private bool m_Face2MessageVisible = true;

		[DefaultValue(true), Description("Face2のメッセージの表示／非表示を設定します。")]
		public bool Face2MessageVisible
		{
			get
			{
				return this.m_Face2MessageVisible;
			}
			set
			{
				this.m_Face2MessageVisible = value;
			}
		}

		/// <summary>
		/// Empty hooks for the second-face Enter key that derived forms may override.
		/// </summary>
		protected virtual void OnKeyEntDownFace2(object sender, KeyEventArgs e)
		{
		}

		protected virtual void OnKeyEntUpFace2(object sender, KeyEventArgs e)
		{
		}
		#endregion
	}
}
