/*
 * Draws a narrow status bar of device icons (laser pointer, guide light, reticle, tilt, batteries,
 * map and station setup) into a static back-buffer bitmap and copies it onto the window found by
 * BaseForm.StatusBarHandle. TSControl events enter through handlers that move the work to the UI
 * thread with LoadInvoke, set a picture box's Icon, redraw that box's rectangle in the buffer and
 * then call RefleshStatusBar. A tap on an icon becomes a posted window message with an event bit
 * and an icon type. Messages caught by the WndProc hook come back through OnAppEventNotify, which
 * opens a sub-menu or the bubble level, or redraws the map and tilt icons. The buffer is made only
 * on Windows CE, and while it is null every fill, icon draw and refresh draws nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

using NTStatusBarEventType = ObveDex.Mobile.UIParts.BaseForm.NTStatusBarEventType;
using NTEventBit = ObveDex.Mobile.UIParts.BaseForm.NTEventBit;

namespace ObveDex.Mobile.App
{
    public partial class BaseHardStatusBarForm : Form
    {
        #region Constructor

        /// <summary>
        /// The order matters: the designer controls must exist first, and FormLocation, the WndProc
        /// hook and BaseForm.HandleStatusBar all need this window's handle before
        /// HardStatusBarSettings creates the buffer that the first icon updates draw into.
        /// </summary>
        public BaseHardStatusBarForm()
        {
            this.InitializeComponent();

            // In the designer, returns before the handle is created and before any static BaseForm
            // state is touched.
            if (DesignSupport.IsDesignMode)
                return;

            // Form Location
            m_FormLocation = new FormLocation( this.CreateGraphics() );
            
            // Catch WinProc Message
            m_WndProc.SetOnWndProc(this.Handle, (uint)WM.HARDKEYNOTIQ);
            // Messages of type WM.HARDKEYNOTIQ caught on this handle are raised here, and the
            // handler splits wParam into event bits and lParam into an icon type.
            m_WndProc.WndProcDataReceived += new WndProc.WndProcEventHandler(OnAppEventNotify);

            // Set Custom Status Bar Handle
            BaseForm.HandleStatusBar = this.Handle;

            // Hard StatusBar Settings
            HardStatusBarSettings();

            // Hard StatusBar First Update
            tsControl_LaserPointerChanged(this, EventArgs.Empty);
            // Paints the laser and tilt icons before any device event arrives.
            // CorrectionTiltChanged is passed so that the flag test in ChangedCorrCondition
            // succeeds. Battery and map icons wait for their own events.
            CorrConditionEventArgs arg = new CorrConditionEventArgs(CorrConditionEventType.CorrectionTiltChanged);
            tsControl_CorrConditionChanged(this, arg);
        }

        // Hard StatusBar Settings
        private void HardStatusBarSettings()
        {
            // On other platforms no buffer or brush is made, and the form keeps its designer size.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
                return;

            // Set Form Size
            int nWidth = 24;
            int nHeight = 214;
            // The 24 x 214 design size is scaled by FormLocation and also published as
            // BaseForm.StatusBarSize, which sizes both the buffer and the full fill.
            this.Size = m_FormLocation.NewSize(nWidth, nHeight);

            // Set StatusBar Size
            BaseForm.StatusBarSize = this.Size;

            // Create StatusBar Buffer Image
            // The bitmap is kept in a static and acts as the shared back buffer. Every icon is
            // drawn here first, and RefleshStatusBar copies the whole buffer to the window.
            m_StatusBarImage = new Bitmap(BaseForm.StatusBarSize.Width, BaseForm.StatusBarSize.Height);

            // Draw Fill
            m_Brush = new SolidBrush(this.panel_Info.BackColor);
            // Needs m_Brush to be set first, since FillStatusBarImage fills with it; this paints
            // the whole buffer in the panel's background colour.
            this.FrmDrawFill();

            // Just for create StatusBar Form
            this.Size = new Size(0, 0);
        }

        #endregion

        #region Variables

        // Define GetInstance()
        private static readonly HardStatusBarForm m_Instance = new HardStatusBarForm();
        /// <summary>
        /// Every caller shares the single instance that is created when this type is initialized.
        /// </summary>
        public static HardStatusBarForm GetInstance()
        {
            return m_Instance;
        }

        // Form Location
        private FormLocation m_FormLocation;

        /// <summary>
        /// The subclass instance, so it runs that type's overrides of the virtual hooks below.
        /// </summary>
        private HardBubbleLevelForm m_HardBubbleLevelForm;

        // WndProc
        private WndProc m_WndProc = new WndProc();

        // StatusBar Buffer Image (drawn with System.Drawing in place of a memory DC)
        private static Bitmap m_StatusBarImage;

        /// <summary>
        /// Created once from the panel's colour; the null-buffer guard always runs before it is
        /// used.
        /// </summary>
        private SolidBrush m_Brush;

        // Hard Type
        private NTStatusBarEventType m_iHardType = (NTStatusBarEventType)(-1);

        #endregion

        #region Properties & Methods

        /// <summary>
        /// Only read in this file, through PwwResumeRunning; being protected, a subclass can set
        /// it.
        /// </summary>
        protected static bool m_PwwResumeRunning = false;		// PowerOn Resume -> Wait for Units

        // Hard Status Bar 位置を戻す
        public void SetLocation(Control control)
        {
            // The control argument is not used: the bar always goes to the fixed point (0, 240),
            // scaled by DPITool.NewLocation.
            int nX = 0;
            int nY = 240;

            this.Location = DPITool.NewLocation(nX, nY);
        }

        // 手動待機用参照値
        private uint m_DeactivateTime;
		/// <summary>
		/// Stores TickCount as uint so that CheckDeactivateTime can subtract with wraparound.
		/// </summary>
		public void SetDeactivateTime()
		{
			this.m_DeactivateTime = (uint)Environment.TickCount;
		}

        // ハードサブメニュー一時レイヤ上げ動作抑制フラグプロパティ
        private bool m_HardSubMenuBlock;
        /// <summary>
        /// While true, ShowHardSubMenu returns at once and does not touch m_iHardType.
        /// </summary>
        public bool HardSubMenuBlock
        {
            get { return this.m_HardSubMenuBlock; }
	        set { this.m_HardSubMenuBlock = value; }
        }

        // PowerOn Resume -> Wait for Units
        public static bool PwwResumeRunning
        {
            get { return m_PwwResumeRunning; }
        }

        // Draw Custom Bar
        protected void FrmDrawFill()
        {
            // Covers the whole buffer, so every icon is erased.
            FillStatusBarImage(new Rectangle(0, 0, BaseForm.StatusBarSize.Width, BaseForm.StatusBarSize.Height));
        }

        protected void PbxDrawFill(BasePictureBox pbx)
        {
            // The box's Location is used directly as buffer coordinates, so a box keeps the same
            // rectangle in the buffer as in panel_Info.
            FillStatusBarImage(new Rectangle(pbx.Location.X, pbx.Location.Y, pbx.Width, pbx.Height));
        }

        // Fills a rectangle of the buffer image; like drawing on a missing memory DC, nothing
        // happens while the buffer has not been made.
        private void FillStatusBarImage(Rectangle rct)
        {
            if (m_StatusBarImage == null)
                return;

            using (Graphics g = Graphics.FromImage(m_StatusBarImage))
            {
                g.FillRectangle(m_Brush, rct);
            }
        }

        /// <summary>
        /// Always erases the box's rectangle first, so a null Icon leaves it blank and a new icon
        /// never draws over the old one.
        /// </summary>
        protected void PbxDrawIcon(BasePictureBox pbx)
        {
            PbxDrawFill(pbx);
            if (pbx.Icon != null)
            {
                int nIconWidth = DPITool.ChangeSizeX(pbx.Icon.Width);
                int nIconHeight = DPITool.ChangeSizeY(pbx.Icon.Height);

                // Falls back to the unscaled size when the DPI-scaled icon would overflow the box.
                // Example: a 24 x 24 box, a 16 x 16 icon and a scale of 2 give 32 x 32, which is
                // too big, so 16 x 16 is drawn at offset (4, 4).
                if (nIconWidth > pbx.Width || nIconHeight > pbx.Height)
                {
                    nIconWidth = pbx.Icon.Width;
                    nIconHeight = pbx.Icon.Height;
                }

                int nX;
                int nY;
                nX = (pbx.Size.Width - nIconWidth) / 2;
                nY = (pbx.Size.Height - nIconHeight) / 2;

                if (m_StatusBarImage != null)
                {
                    using (Graphics g = Graphics.FromImage(m_StatusBarImage))
                    {
                        g.DrawIcon(pbx.Icon, new Rectangle(pbx.Location.X + nX, pbx.Location.Y + nY, nIconWidth, nIconHeight));
                    }
                }
            }
        }

        public void RefleshStatusBar()
        {
            // Returns null when the handle is not a control of this process, and then nothing is
            // copied. The whole buffer is drawn at BaseForm.StatusBarLocation.
            Control statusBar = Control.FromHandle(BaseForm.StatusBarHandle);
            if (statusBar != null && m_StatusBarImage != null)
            {
                using (Graphics g = statusBar.CreateGraphics())
                {
                    g.DrawImage(m_StatusBarImage,
                        BaseForm.StatusBarLocation.X, BaseForm.StatusBarLocation.Y);
                }
            }
        }

        // User BubbleLevelForm 表示用イベント
        public event EventHandler ShowUserBubbleLevelEvent;

        #endregion

        #region Event

        // Battery
        private void tsControl_BatteryChanged(object sender, EventArgs e)
        {
            try
            {
                // LoadInvoke uses a synchronous Invoke, so exceptions from the UI-thread work come
                // back here and are shown instead of escaping into TSControl.
                LoadInvoke(new funcDelegate(OnBatteryIconChanged));
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        // LaserPointer / Lumiguide / Reticle Event
        private void tsControl_LaserPointerChanged(object sender, EventArgs e)
        {
            try
            {
				LoadInvoke(new funcDelegate(this.ChangedLaserPointer));
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OnLaserPointerIconChanged only draws into the buffer, so the refresh here is what makes
        /// the change visible.
        /// </summary>
        private void ChangedLaserPointer()
        {
            OnLaserPointerIconChanged();
            RefleshStatusBar();
        }

		// TiltCorrection Event
		private CorrConditionEventArgs m_E;
		private void tsControl_CorrConditionChanged(object sender, CorrConditionEventArgs e)
		{
            try
            {
                // Stored in a field because the invoked delegate takes no arguments; the
                // synchronous Invoke runs ChangedCorrCondition before this returns.
                this.m_E = e;
                LoadInvoke(new funcDelegate(this.ChangedCorrCondition));
            }
			catch (Exception ex)
			{
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
        }

        private void ChangedCorrCondition()
        {
            // Other condition changes are ignored; only the tilt-correction flag redraws the tilt
            // icon.
            if ((m_E.EventType & CorrConditionEventType.CorrectionTiltChanged) != 0)
            {
                OnTiltStatusIconChanged();
                RefleshStatusBar();
            }
        }

		// TiltCorrection Event
		private TSControl.AngleStatus m_TiltStatus = TSControl.AngleStatus.Stable;
		private void tsControl_TiltMoving(object sender, EventArgs e)
		{
            try
            {
                // Must be set before the synthetic event, because OnTiltStatusIconChanged reads
                // m_TiltStatus to choose between the moving and stable icons.
                m_TiltStatus = TSControl.AngleStatus.Moving;
                CorrConditionEventArgs arg = new CorrConditionEventArgs(CorrConditionEventType.CorrectionTiltChanged);
                tsControl_CorrConditionChanged(this, arg);
            }
			catch (Exception ex)
			{
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
        }

		// TiltCorrection Event
		private void tsControl_TiltStabled(object sender, EventArgs e)
		{
            try
            {
                m_TiltStatus = TSControl.AngleStatus.Stable;
                CorrConditionEventArgs arg = new CorrConditionEventArgs(CorrConditionEventType.CorrectionTiltChanged);
                tsControl_CorrConditionChanged(this, arg);
            }
			catch (Exception ex)
			{
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
        }

        private void form_Closed(object sender, EventArgs e)
        {
            try
            {
                // Runs when the form closes, with any exception shown rather than thrown.
                this.Font = null;
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        // Like the device's status bar, this window never takes the activation: made disabled
        // (enabled again when the handle exists), Mono tells the window manager it takes no input,
        // so a dialog opened from an icon has the active window as owner and is centred on it.
        // A popup window (WS_POPUP), Mono leaves it to no window manager, which held it to Mono's
        // minimum window size (110x22) and raised it over the window beside it on a tap.
        protected override CreateParams CreateParams
        {
            get { CreateParams cp = base.CreateParams; cp.Style |= unchecked((int)0x88000000); return cp; }
        }

        // Under Mono a modal dialog (ShowDialog) disables every other top-level window, this one
        // too, while the device's status bar stays usable over dialogs: it is enabled again once
        // the dialog's loop runs (posted, as the loop disables the windows again when it starts).
        private void form_EnabledChanged(object sender, EventArgs e)
        {
            if (!Enabled)
                BeginInvoke(new MethodInvoker(delegate { Enabled = true; }));
        }

        // A tap on an icon sends what the device's status bar sends for it: the overall map and
        // the station setup to the screen of the map, the bubble level and the sub-menus of the
        // laser, guide light, reticle and battery to this form.
        private void pictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                // Map and station setup go to BaseForm.HandleMapStation as MapTsSubMenu with the
                // status type. Tilt posts HardBubbleLevel with lParam 0. Every other sender, which
                // includes all three battery boxes, is posted to this form as HardSubMenu, and the
                // batteries fall through to Battery.
                if (sender == pictureBox_Map || sender == pictureBox_StationSetup)
                    Win32API.PostMessage(BaseForm.HandleMapStation, 1280u, (uint)NTEventBit.MapTsSubMenu,
                        (uint)(sender == pictureBox_Map ? BaseForm.NTStatusType.StatusMap : BaseForm.NTStatusType.StatusSSetup));
                else if (sender == pictureBox_Tilt)
                    Win32API.PostMessage(Handle, 1280u, (uint)NTEventBit.HardBubbleLevel, 0u);
                else
                    Win32API.PostMessage(Handle, 1280u, (uint)NTEventBit.HardSubMenu, (uint)(
                        sender == pictureBox_LaserPointer ? NTStatusBarEventType.LaserPointer :
                        sender == pictureBox_Lumiguide ? NTStatusBarEventType.LumiGuide :
                        sender == pictureBox_Reticle ? NTStatusBarEventType.Reticle : NTStatusBarEventType.Battery));
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        // NTEvent
        private void OnAppEventNotify(object sender, WndProcEventArgs e)
        {
            try
            {
                // wParam becomes the event bits and lParam the icon type; a message can carry
                // several bits.
                OnAppEventNotify((NTEventBit)(int)e.wParam, (NTStatusBarEventType)e.lParam);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Works out the popup position from the status bar's location and the icon's offset, hands
        /// it to OnShowHardSubMenu, and records the type for the next toggle check.
        /// </summary>
        private void ShowHardSubMenu(NTStatusBarEventType HardType)
        {
            // ハードサブメニュー動作抑制の場合は、何もしない
            if (HardSubMenuBlock) { return; }

            switch (HardType)
            {
                case NTStatusBarEventType.LaserPointer:
                case NTStatusBarEventType.LumiGuide:
                case NTStatusBarEventType.Reticle:
                case NTStatusBarEventType.HardSetting:
                    // Only these four types are checked for a second tap; Battery and any other
                    // type always open.
                    if (!CheckDeactivateTime(HardType)) { return; }
                    break;
            }

            // for Popup Position.
            Point pt = BaseForm.StatusBarLocation;
			int x, y;
			x = pt.X;
			y = pt.Y;
			// Only y is shifted by the tapped icon's offset; x stays at the bar's left edge.
			this.OnCalcShowSubMenuPosition(HardType, ref y);

			// Show
			this.OnShowHardSubMenu(HardType, new Point(x, y));

			// Recorded even for unchecked types, so a later tap on a checked icon is compared with
			// the last type shown.
			this.m_iHardType = HardType;
		}

        protected bool CheckDeactivateTime(NTStatusBarEventType hardType)
        {
            // A second tap on the same icon within 500 ms of the recorded deactivate time closes
            // instead of reopening. The type is reset to -1 so that the next tap opens again. The
            // unsigned subtraction survives TickCount wrap: a deactivate time of 4294967000 and a
            // current 200 give an elapsed time of 496, which blocks.
            if (hardType == m_iHardType)
            {
                uint nDeactivateElapsedTime = (uint)Environment.TickCount - this.m_DeactivateTime;
                if (nDeactivateElapsedTime < 500)
                { // ここで止める時は、次回もここで止めなければならない。
                    m_iHardType = (NTStatusBarEventType)(-1);
                    return false; 
                }
            }

            m_iHardType = hardType;
            return true;
        }

        internal delegate void funcDelegate();
        /// <summary>
        /// From another thread this blocks until the UI thread has run input, so any state set
        /// before the call, such as m_E, is still current when it runs.
        /// </summary>
        internal void LoadInvoke(funcDelegate input)
        {
            if (this.InvokeRequired)
            {
                funcDelegate d = new funcDelegate(input);
                base.Invoke(d);
                return;
            }

            input();
        }

        /// <summary>
        /// Battery uses the external battery box's offset; Tilt, Map and any other type leave y
        /// unchanged.
        /// </summary>
        protected virtual void OnCalcShowSubMenuPosition( NTStatusBarEventType type, ref int y )
		{
			switch( type )
			{
                case NTStatusBarEventType.LaserPointer:
					y += this.pictureBox_LaserPointer.Location.Y;
					break;
				case NTStatusBarEventType.LumiGuide:
					y += this.pictureBox_Lumiguide.Location.Y;
					break;
				case NTStatusBarEventType.Reticle:
					y += this.pictureBox_Reticle.Location.Y;
					break;
				case NTStatusBarEventType.Battery:
					y += this.pictureBox_BattEx.Location.Y;
					break;
			}
		}

        /// <summary>
        /// Does nothing here; a subclass must override it for sub-menus to appear.
        /// </summary>
        protected virtual void OnShowHardSubMenu( NTStatusBarEventType type, Point point )
		{
		}

		/// <summary>
		/// Opens modally, only when no bubble level is already visible, and blocks until it closes.
		/// </summary>
		protected virtual void OnShowHardBubbleLevel()
		{
            if (!BaseHardBubbleLevelForm.HardBubbleLevelVisible)
            {
                using (HardBubbleLevelForm form = new HardBubbleLevelForm())
                {
                    form.ShowDialog();
                }
            }
        }

        protected virtual void OnBatteryIconChanged()
        {
            ChangedBattery();
        }

        /// <summary>
        /// Maps percent to six levels in steps of 20, with mode choosing between two icon sets. For
        /// example, 45 gives Batt3 when mode is true and Batt03 when it is false. A value below 0
        /// or above 100 keeps Batt0 whatever the mode.
        /// </summary>
        private Icon GetBatteryIcon(int battery, bool mode)
        {
            IconType type = IconType.Batt0;
            if (battery == 0)
            {
                if (mode) type = IconType.Batt0;
                else type = IconType.Batt00;
            }
            else if (0 < battery && battery <= 20)
            {
                if (mode) type = IconType.Batt1;
                else type = IconType.Batt01;
            }
            else if (20 < battery && battery <= 40)
            {
                if (mode) type = IconType.Batt2;
                else type = IconType.Batt02;
            }
            else if (40 < battery && battery <= 60)
            {
                if (mode) type = IconType.Batt3;
                else type = IconType.Batt03;
            }
            else if (60 < battery && battery <= 80)
            {
                if (mode) type = IconType.Batt4;
                else type = IconType.Batt04;
            }
            else if (80 < battery && battery <= 100)
            {
                if (mode) type = IconType.Batt5;
                else type = IconType.Batt05;
            }

            return AppResources.LoadIcon(type);
        }

        private void ChangedBattery()
        {
            // Erases the external box's rectangle first, because it overlaps the area where the
            // left and right icons are drawn when switching sources.
            this.PbxDrawFill(this.pictureBox_BattEx);

            switch (tsControl.BatteryInfo.Type)
            {
                case TSControl.CurrentUsed.BATTERY_RIGHT:
                case TSControl.CurrentUsed.BATTERY_LEFT:
                    // Both left and right icons are shown whichever of the two batteries is in
                    // use.
                    pictureBox_BattLeft.Visible = true;
                    pictureBox_BattRight.Visible = true;
                    pictureBox_BattEx.Visible = false;

                    pictureBox_BattLeft.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryLeft, true);
                    pictureBox_BattRight.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryRight, true);
                    pictureBox_BattRight.BringToFront();

                    PbxDrawIcon(pictureBox_BattLeft);
                    PbxDrawIcon(pictureBox_BattRight);
                    break;
                case TSControl.CurrentUsed.EXT:
                    pictureBox_BattLeft.Visible = false;
                    pictureBox_BattRight.Visible = false;
                    pictureBox_BattEx.Visible = true;

                    pictureBox_BattEx.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryEx, false);
                    pictureBox_BattEx.BringToFront();

                    this.PbxDrawIcon(this.pictureBox_BattEx);
                    break;
            }

            // Any other source type only erases the external box area before this refresh.
            RefleshStatusBar();
        }

        /// <summary>
        /// When the switch is OFF, the idle icon appears only if the instrument has a laser
        /// pointer; otherwise the box is cleared. Other switch values change nothing. The caller
        /// must refresh.
        /// </summary>
        protected virtual void OnLaserPointerIconChanged()
        {
            switch (tsControl.LaserPointer)
            {
                case TSControl.HardwareSwitch.OFF:
                    if (tsControl.InstInformation.LaserPointer)
                    {
                        pictureBox_LaserPointer.Icon = AppResources.LoadIcon(IconType.LaserPointer);
                        PbxDrawIcon(pictureBox_LaserPointer);
                    }
                    else
                    {
                        pictureBox_LaserPointer.Icon = null;
                        PbxDrawFill(pictureBox_LaserPointer);
                    }
                    break;
                case TSControl.HardwareSwitch.ON:
                    pictureBox_LaserPointer.Icon = AppResources.LoadIcon(IconType.LaserPointer1);
                    PbxDrawIcon(pictureBox_LaserPointer);
                    break;
            }
        }

        /// <summary>
        /// An unknown correction value keeps the previous Icon but still redraws it. The refresh
        /// comes from the caller. In OnShowStatusBarIcon, ChangedMapTS refreshes before this draw,
        /// so the tilt change appears on the next RefleshStatusBar.
        /// </summary>
        protected virtual void OnTiltStatusIconChanged()
        {
            switch (tsControl.CorrectionTilt)
            {
                case TSControl.CorrectionTiltValue.OFF:
                    pictureBox_Tilt.Icon = AppResources.LoadIcon(IconType.Tilt_Off);
                    break;
                case TSControl.CorrectionTiltValue.TCR_SINGLE:
                case TSControl.CorrectionTiltValue.TCR_DUAL:
                    if (m_TiltStatus == TSControl.AngleStatus.Stable)
                    {
                        if (tsControl.CorrectionTilt == TSControl.CorrectionTiltValue.TCR_DUAL)
                        {
                            pictureBox_Tilt.Icon = AppResources.LoadIcon(IconType.Tilt_Stable);
                        }
                        else
                        {
                            pictureBox_Tilt.Icon = AppResources.LoadIcon(IconType.Tilt_Stable1);
                        }
                    }
                    else
                    {
                        pictureBox_Tilt.Icon = AppResources.LoadIcon(IconType.Tilt_Moving);
                    }

                    break;
            }

            PbxDrawIcon(pictureBox_Tilt);
        }

        /// <summary>
        /// The bits are tested independently, so one message can open a sub-menu, show the bubble
        /// level and redraw icons, in that order.
        /// </summary>
        protected virtual void OnAppEventNotify(NTEventBit eventBit, NTStatusBarEventType lParam)
        {
            if ((eventBit & NTEventBit.HardSubMenu) != 0)
            {
                this.ShowHardSubMenu(lParam); 
            }

            if ((eventBit & NTEventBit.HardBubbleLevel) != 0)
            {
                // Any subscriber replaces the default modal bubble level.
                if (ShowUserBubbleLevelEvent == null)
                    this.OnShowHardBubbleLevel();
                else
                    this.ShowUserBubbleLevelEvent(this, EventArgs.Empty);
            }

            if ((eventBit & NTEventBit.MapTsChanged) != 0)
            {
                this.OnShowStatusBarIcon();
            }
        }

        protected virtual void OnShowStatusBarIcon()
        {
            this.ChangedMapTS();
            this.OnTiltStatusIconChanged();
        }

        /// <summary>
        /// MapTs shows both icons, TsOnly shows only the map icon, MapOnly shows only station
        /// setup, and any other value clears both before the single refresh.
        /// </summary>
        private void ChangedMapTS()
        {
            // Map / TS Icon
            if (BaseForm.StatusBarMapTS == MapTsType.TsOnly || BaseForm.StatusBarMapTS == MapTsType.MapTs)
            {
                pictureBox_Map.Icon = AppResources.LoadIcon(IconType.RemoteStatus_Icon);
                PbxDrawIcon(pictureBox_Map);
            }
            else
            {
                pictureBox_Map.Icon = null;
                PbxDrawFill(pictureBox_Map);
            }
            if (BaseForm.StatusBarMapTS == MapTsType.MapOnly || BaseForm.StatusBarMapTS == MapTsType.MapTs)
            {
                pictureBox_StationSetup.Icon = AppResources.LoadIcon(IconType.StationSetup);
                PbxDrawIcon(pictureBox_StationSetup);
            }
            else
            {
                pictureBox_StationSetup.Icon = null;
                PbxDrawFill(pictureBox_StationSetup);
            }

            RefleshStatusBar();
        }

        #endregion
    }
}
