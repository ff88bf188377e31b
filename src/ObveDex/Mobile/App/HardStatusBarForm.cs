/*
 * Mirrors instrument state onto a narrow column of status icons and opens the matching settings
 * windows. State arrives through tsControl events (Lumiguide, reticle, angle, distance
 * measurement) and through the base class's notifications. Each handler picks an icon, then calls
 * PbxDrawIcon or PbxDrawFill followed by RefleshStatusBar to repaint it. The timer blinks the
 * Lumiguide icon by swapping two cached icons, at an interval chosen from the Lumiguide
 * brightness. _compareHA and _compareVA hold angles captured at measurement time, and the angle
 * handler compares live angles with them to decide when to restore the reticle icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 任意で表示するハードウェアステータスバーフォーム
    /// </summary>
    public sealed partial class HardStatusBarForm : BaseHardStatusBarForm {

        #region フィールド

        /// <summary>
        /// Blink frame shown when m_LumiGuideFlag is false. It is loaded once in the constructor
        /// from IconType.Lumiguide1, so the field suffix and the icon type number differ by one.
        /// </summary>
        private Icon m_IconLumiGuide0;

        /// <summary>
        /// Blink frame shown when m_LumiGuideFlag is true, loaded from IconType.Lumiguide2. It is
        /// also the first frame shown whenever the Lumiguide is switched on.
        /// </summary>
        private Icon m_IconLumiGuide1;

        /// <summary>
        /// Records which blink frame is on screen: true means m_IconLumiGuide1. timer_tick flips it
        /// each tick, and LumigudeONChanged resets it to true.
        /// </summary>
        private bool m_LumiGuideFlag;

        /// <summary>
        /// Settings windows are created on first request, then kept and reused. Each is built at
        /// most once per status bar form and stays where it was first placed.
        /// </summary>
        private HardSubMenuLaserForm m_HardSubMenuLaserForm;
        private HardSubMenuLumiguideForm m_HardSubMenuLumiguideForm;
        private HardSubMenuReticleForm m_HardSubMenuReticleForm;

        #endregion

        #region プロパティ
        /// <summary>
        /// Gives other classes in the assembly access to the blink timer created in
        /// InitializeComponent.
        /// </summary>
        internal Timer Timer { get { return timer; } set { timer = value; } }
        #endregion

        #region パブリックメソッド
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// タイマが更新された時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void timer_tick(object sender, EventArgs e) {
            try {
                // Alternates the two frames: if frame 1 is shown, switch to frame 0, otherwise to
                // frame 1. At a 333 ms interval the icon changes three times a second, completing
                // an on/off cycle about every 666 ms.
                if (m_LumiGuideFlag) {
                    this.pictureBox_Lumiguide.Icon = this.m_IconLumiGuide0;
                    this.m_LumiGuideFlag = false;
                }
                else {
                    this.pictureBox_Lumiguide.Icon = this.m_IconLumiGuide1;
                    this.m_LumiGuideFlag = true;
                }
                // Assigning the icon alone does not update the bar. The box must be redrawn and
                // the bar refreshed, the same pair every handler here uses.
                this.PbxDrawIcon(this.pictureBox_Lumiguide);
                this.RefleshStatusBar();
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 機械定数(レチクル)が更新された時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void tsControl_ReticleChanged(object sender, EventArgs e) {
            try {
                // The handler only forwards to ChangedReticle through LoadInvoke; the icon work
                // happens there.
                LoadInvoke(new funcDelegate(ChangedReticle));
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 機械定数(レチクル)が更新された時
        /// </summary>
        private void ChangedReticle() {
            // Nothing is drawn when the instrument reports no reticle illumination, so the icon
            // keeps whatever it had. With illumination, OFF maps to the plain reticle icon and
            // each of the three lit levels to the same lit icon.
            if (tsControl.InstInformation.ReticleLight) {
                switch (tsControl.Reticle) {
                    case TSControl.ReticleSwitch.OFF:
                        this.pictureBox_Reticle.Icon = AppResources.LoadIcon(IconType.Reticle);
                        break;
                    case TSControl.ReticleSwitch.DEEP:
                    case TSControl.ReticleSwitch.WEAK:
                    case TSControl.ReticleSwitch.STRONG:
                        this.pictureBox_Reticle.Icon = AppResources.LoadIcon(IconType.Reticle1);
                        break;
                }
                // A Reticle value outside the four listed cases leaves the icon unchanged, but it
                // is still redrawn.
                this.PbxDrawIcon(this.pictureBox_Reticle);
                this.RefleshStatusBar();
            }
        }

        /// <summary>
        /// 機械定数(ルミガイド)が更新された時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void tsControl_LumiguideChanged(object sender, EventArgs e) {
            try {
                LoadInvoke(new funcDelegate(ChangedLumiguide));
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 機械定数(ルミガイド)が更新された時
        /// </summary>
        private void ChangedLumiguide() {
            // OFF is handled here for both instrument kinds. Every other value, including ones not
            // listed, goes to LumigudeONChanged.
            switch (tsControl.Lumiguide) {
                case TSControl.LumiguideSwitch.OFF:
                    // With Lumiguide hardware, the static unlit icon replaces the blink frames and
                    // the timer is stopped, so timer_tick no longer swaps them.
                    if (tsControl.InstInformation.LumiGuide) {
                        this.pictureBox_Lumiguide.Icon = AppResources.LoadIcon(IconType.Lumiguide0);
                        this.PbxDrawIcon(this.pictureBox_Lumiguide);
                        timer.Enabled = false;
                    }
                    else {
                        // Without Lumiguide hardware the slot is emptied: the icon is cleared and
                        // the box is filled instead of drawn.
                        this.pictureBox_Lumiguide.Icon = null;
                        this.PbxDrawFill(this.pictureBox_Lumiguide);
                    }
                    this.RefleshStatusBar();
                    break;
                case TSControl.LumiguideSwitch.High:
                case TSControl.LumiguideSwitch.Mid:
                case TSControl.LumiguideSwitch.Low:
                case TSControl.LumiguideSwitch.Flash:
                default:
                    this.LumigudeONChanged();
                    break;
            }
        }

        /// <summary>
        /// ルミガイド(ON)変更処理
        /// </summary>
        private void LumigudeONChanged() {
            // Does nothing without Lumiguide hardware, so in that case the timer is neither
            // retuned nor started.
            if (tsControl.InstInformation.LumiGuide) {
                // Brightness sets the blink period: High 100 ms, Mid 333 ms, Low 1000 ms, Flash
                // 2000 ms. Any other value falls to the default label next to Low and gets 1000
                // ms. The Flash case after default still matches Flash.
                switch (tsControl.Lumiguide) {
                    case TSControl.LumiguideSwitch.High: // 高輝度
                        timer.Interval = 100;
                        break;
                    case TSControl.LumiguideSwitch.Mid: // 中輝度
                        timer.Interval = 333;
                        break;
                    case TSControl.LumiguideSwitch.Low: // 低輝度
                    default:
                        timer.Interval = 1000;
                        break;
                    case TSControl.LumiguideSwitch.Flash: // フラッシュ
                        timer.Interval = 2000;
                        break;
                }

                // Every ON cycle starts on frame 1 with the flag in step, so the first tick
                // switches to frame 0.
                this.pictureBox_Lumiguide.Icon = m_IconLumiGuide1;
                this.m_LumiGuideFlag = true;
                this.PbxDrawIcon(this.pictureBox_Lumiguide);               
                this.RefleshStatusBar();

                // The timer is enabled only after the first frame is drawn, and ticks then run at
                // the interval chosen above.
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// ハードステータスバー下のあるサブメニュー表示処理
        /// </summary>
        private void ShowSubMenu() {
            using (HardSubMenuForm hsmForm = new HardSubMenuForm(this)) {
                // HardSubMenuBlock is true while the modal submenu is open. The using block
                // disposes the form once ShowDialog returns.
                base.HardSubMenuBlock = true;
                hsmForm.ShowDialog();
                base.HardSubMenuBlock = false;
            }
        }        

        /// <summary>
        /// レーザ調整設定フォーム表示処理
        /// </summary>
        /// <param name="point">表示位置</param>
        private void ShowLaserForm(Point point) {
            if (tsControl.InstInformation.LaserPointer) {
                // point is used only when the form is first created. Later calls with another
                // point reuse the existing form where it is.
                if (this.m_HardSubMenuLaserForm == null) {
                    this.m_HardSubMenuLaserForm = new HardSubMenuLaserForm(point.X,point.Y,this);
                }
                // Show is skipped while the form is visible, so repeated requests do not reopen
                // it.
                if (!this.m_HardSubMenuLaserForm.Visible)   this.m_HardSubMenuLaserForm.Show();
            }
        }


        /// <summary>
        /// ルミガイド設定フォーム表示処理
        /// </summary>
        /// <param name="point">表示位置</param>
        private void ShowLumiguideForm(Point point) {
            if (tsControl.InstInformation.LumiGuide) {
                if (this.m_HardSubMenuLumiguideForm == null) {
                    this.m_HardSubMenuLumiguideForm = new HardSubMenuLumiguideForm(point.X, point.Y,this);
                }
                if (!this.m_HardSubMenuLumiguideForm.Visible) this.m_HardSubMenuLumiguideForm.Show();
            }
        }

        /// <summary>
        /// レチクル調整設定フォーム表示処理
        /// </summary>
        /// <param name="point">表示位置</param>
        private void ShomReticleForm(Point point) {
            if (tsControl.InstInformation.ReticleLight) {
                if ((this.m_HardSubMenuReticleForm == null)) {
                    // Follows the same create-once and reuse pattern as the laser and Lumiguide
                    // forms, gated on reticle illumination support. The extra true argument is
                    // passed only here.
                    this.m_HardSubMenuReticleForm = new HardSubMenuReticleForm(point.X, point.Y, this,true);
                }
                if (!this.m_HardSubMenuReticleForm.Visible)this.m_HardSubMenuReticleForm.Show();
            }
        }

        /// <summary>
        /// バッテリ情報フォーム表示処理
        /// </summary>
        private void ShowBatteryStatusForm() {
            string executablePath = @"\Windows\PowerApplet.exe";
            string arguments = string.Empty;

            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = executablePath;
            processStartInfo.Arguments = arguments;
            processStartInfo.UseShellExecute = true;
            // Runs the power applet through the shell, then waits in this method until the applet
            // exits before releasing the process handle. The caller does not continue until the
            // applet is closed.
            Process process = Process.Start(processStartInfo);
            process.WaitForExit();
            process.Close();
            process.Dispose();
        }

        /// <summary>
        /// Reference angles taken when a prism distance is measured or autofocus completes at
        /// signal Lv0 or Lv1. They are reset to DataEmpty when a prism measurement is reset,
        /// stopped or switched to tracking. tsControl_AngleChanged compares live angles against
        /// them.
        /// </summary>
        private Angle _compareHA = Angle.DataEmpty;
        private Angle _compareVA = Angle.DataEmpty;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// ハードウェアステータスバーフォームの初期化処理
        /// </summary>
        internal HardStatusBarForm() {
            // InitializeComponent must run first so the picture boxes and timer exist. In the
            // designer the constructor stops right after it, before any instrument access.
            InitializeComponent();
            if (DesignSupport.IsDesignMode) return;

            // The blink frames are loaded once here and reused on every tick instead of being
            // reloaded.
            this.m_IconLumiGuide0 = AppResources.LoadIcon(IconType.Lumiguide1);
            this.m_IconLumiGuide1 = AppResources.LoadIcon(IconType.Lumiguide2);

            // Lays out the icon column for the autofocus capability before any icon is drawn into
            // its slot.
            MoveIcon(tsControl.InstInformation.AutoFocus);
            // Calling the change handlers directly draws the current Lumiguide, reticle and
            // battery state at start-up instead of waiting for a change event.
            tsControl_LumiguideChanged(this, EventArgs.Empty);
            tsControl_ReticleChanged(this, EventArgs.Empty);
            OnBatteryIconChanged();
        }
        #endregion

        protected override void OnShowHardSubMenu(BaseForm.NTStatusBarEventType type, Point point) {
            // The base class handles the request first. This form then opens the window matching
            // the icon type; types not listed do nothing here.
            base.OnShowHardSubMenu(type, point);

            switch (type) {
                case BaseForm.NTStatusBarEventType.HardSetting:
                    this.ShowSubMenu();
                    break;
                case BaseForm.NTStatusBarEventType.LaserPointer:
                    this.ShowLaserForm(point);
                    break;
                case BaseForm.NTStatusBarEventType.LumiGuide:
                    this.ShowLumiguideForm(point);
                    break;
                case BaseForm.NTStatusBarEventType.Reticle:
                    this.ShomReticleForm(point);
                    break;
                case BaseForm.NTStatusBarEventType.Battery:
                    this.ShowBatteryStatusForm();
                    break;
            }
        }

        protected override void OnAppEventNotify(BaseForm.NTEventBit eventBit, BaseForm.NTStatusBarEventType lParam) {
            try {
                base.OnAppEventNotify(eventBit, lParam);
                // The bits are tested independently. A notification carrying both StationSetup and
                // AutoFocusComplete opens the power settings first, then handles autofocus
                // completion.
                if ((eventBit & BaseForm.NTEventBit.StationSetup) != 0) {
                    this.InitialPrmFormPaggesPower();
                }
                //自動測距完了処理
                if ((eventBit & BaseForm.NTEventBit.AutoFocusComplete) != 0) {
                    this.OnAutoFocusComplete();
                }
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void tsControl_MsrDistChanged(object sender, MsrDistEventArgs e) {
            try {
                // Only the four listed event types have effects here; any other measurement event
                // is ignored.
                switch (e.EventType) {
                    case MsrDistEventType.ResetMsr:
                    case MsrDistEventType.StopMsr:
                    case MsrDistEventType.StartTrackingMsr:
                        // 測距終了・角度キャンセル
                        if (tsControl.TargetType == TSControl.MsrTarget.Prism) {
                            _compareHA = Angle.DataEmpty;
                            _compareVA = Angle.DataEmpty;
                        } else {
                            LoadInvoke(new funcDelegate(ChangedReticle));
                        }
                        break;

                    case MsrDistEventType.GetDistData:
                        // A single reading is used only on a prism target with AverageCount 0;
                        // with a nonzero count, the reference is set only by GetAveDist below.
                        // Both cases enable angle updates and store the measured HA and VA as the
                        // reference for tsControl_AngleChanged.
                        if (tsControl.TargetType == TSControl.MsrTarget.Prism && tsControl.AverageCount == 0) {
                            LoadInvoke(new funcDelegate(ChangeMSRSlopeDistance));
                            tsControl.AngleUpdateEnabled = true;
                            _compareHA = tsControl.MeasureDistData.HA;
                            _compareVA = tsControl.MeasureDistData.VA;
                        }
                        break;

                    case MsrDistEventType.GetAveDist:
                        // 測距完了で薬莢を変更する
                        if (tsControl.TargetType == TSControl.MsrTarget.Prism) {
                            LoadInvoke(new funcDelegate(ChangeMSRSlopeDistance));
                            _compareHA = tsControl.MeasureDistData.HA;
                            _compareVA = tsControl.MeasureDistData.VA;
                            tsControl.AngleUpdateEnabled = true;
                        }
                        break;

                    case MsrDistEventType.GetSignalData:
                        // 信号強度警報
                        LoadInvoke(new funcDelegate(this.ChangedSignal));
                        break;
                }
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }


        }

        #region 測定ステータスに閔わる処理
        // 信号強度(変更)
        private void ChangedSignal() {
            // Only Warning selects the low-signal icon. Lv0 to Lv4 and any other value show the
            // full-signal icon.
            switch (this.tsControl.MeasureDistStatus.SignalLevel) {
                case TSControl.SigLevel.Warning:
                    // 信号強度ワーニング
                    this.pictureBox_Signal.Icon = AppResources.LoadIcon(IconType.SignalLow);
                    break;
                case TSControl.SigLevel.Lv0:
                case TSControl.SigLevel.Lv1:
                case TSControl.SigLevel.Lv2:
                case TSControl.SigLevel.Lv3:
                case TSControl.SigLevel.Lv4:
                // 信号強度通常
                default:
                    this.pictureBox_Signal.Icon = AppResources.LoadIcon(IconType.SignalFull);
                    break;
            }
            this.PbxDrawIcon(this.pictureBox_Signal);
            this.RefleshStatusBar();
        }


        private void ChangeMSRSlopeDistance() {
            
        }

        private void ChangedSlopeDistanceCore(Distance slopeDistance) {
            if ((double)slopeDistance < 1.5) {
                this.pictureBox_Reticle.Icon = GetReticleIconType();
            } else if (1.5 <= (double)slopeDistance && (double)slopeDistance < 4.5) {
                this.pictureBox_Reticle.Icon = AppResources.LoadIcon(IconType.ReticleBarcodePrism);
            } else if (4.5 <= (double)slopeDistance && (double)slopeDistance < 10.0) {
                this.pictureBox_Reticle.Icon = AppResources.LoadIcon(IconType.ReticleReflector5mm);
            } else if (10.0 <= (double)slopeDistance && (double)slopeDistance < 18.0) {
                this.pictureBox_Reticle.Icon = AppResources.LoadIcon(IconType.ReticleReflector20mm);
            } else if (18.0 <= (double)slopeDistance) {
                this.pictureBox_Reticle.Icon = GetReticleIconType();
            }
            this.PbxDrawIcon(this.pictureBox_Reticle);
            this.RefleshStatusBar();
        }
  
        private Icon GetReticleIconType() {
            switch (this.tsControl.Reticle) {
                case TSControl.ReticleSwitch.OFF:
                    return AppResources.LoadIcon(IconType.Reticle);
                case TSControl.ReticleSwitch.DEEP:
                case TSControl.ReticleSwitch.WEAK:
                case TSControl.ReticleSwitch.STRONG:
                    return AppResources.LoadIcon(IconType.Reticle1);
            }
            return AppResources.LoadIcon(IconType.Reticle);
        }

        private void tsControl_AngleChanged(object sender, EventArgs e) {
            try {
                // Each difference is taken between ToDms values, so the 30 limit applies in that
                // form. For example, a stored HA whose ToDms is 10.0 and a live one of 45.0 give
                // 35.0, which reaches the limit.
                Angle deltaHA = (Angle)Math.Abs(_compareHA.ToDms() - tsControl.MeasureAngleData.HA.ToDms());
                Angle deltaVA = (Angle)Math.Abs(_compareVA.ToDms() - tsControl.MeasureAngleData.VA.ToDms());
                deltaHA = (Angle)Math.Abs((double)deltaHA);
                deltaVA = (Angle)Math.Abs((double)deltaVA);
                Angle deltaLimit = (Angle)30.0;
                // Either axis alone is enough. Once HA or VA has moved by 30 or more, the reticle
                // icon is rebuilt and angle updates are disabled. The measurement handlers and
                // ChangeAFSlopeDistance are where they are enabled again.
                if ((double)deltaHA >= (double)deltaLimit || (double)deltaVA >= (double)deltaLimit) {
                    LoadInvoke(new funcDelegate(ChangedReticle));
                    tsControl.AngleUpdateEnabled = false;
                }
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }        

        #endregion

        #region アイコンの移動エリア

        /// <summary>
        /// 傾斜補正アイコン移動
        /// </summary>
        /// <param name="isAutoFocus">自動測距中か　true:測距中</param>
        private void MoveIcon(bool isAutoFocus) {
            // Returns early if the signal box does not exist, leaving the layout untouched.
            if (this.pictureBox_Signal == null) return;

            // Slots are 24 design pixels apart. With autofocus, the signal icon takes slot 24, and
            // Lumiguide, reticle, tilt and battery move to 48, 72, 96 and 120. Without it, the
            // signal icon is hidden and those four move up one slot to 24, 48, 72 and 96. Each box
            // is filled before it moves, and both battery halves share a row with the external
            // battery.
            if (isAutoFocus) {
                this.pictureBox_Signal.Top = DPITool.ChangeSizeY(24);
                this.pictureBox_Signal.Visible = true;

                this.PbxDrawFill(this.pictureBox_Lumiguide);
                this.pictureBox_Lumiguide.Top = DPITool.ChangeSizeY(48);

                this.PbxDrawFill(this.pictureBox_Reticle);
                this.pictureBox_Reticle.Top = DPITool.ChangeSizeY(72);

                this.PbxDrawFill(this.pictureBox_Tilt);
                this.pictureBox_Tilt.Top = DPITool.ChangeSizeY(96);

                this.PbxDrawFill(this.pictureBox_BattEx);
                this.pictureBox_BattLeft.Top
                    = this.pictureBox_BattRight.Top
                    = this.pictureBox_BattEx.Top = DPITool.ChangeSizeY(120);

                // Once the signal icon is visible, its current level is drawn at once.
                this.ChangedSignal();
            } else {
                this.pictureBox_Signal.Visible = false;

                this.PbxDrawFill(this.pictureBox_Lumiguide);
                this.pictureBox_Lumiguide.Top = DPITool.ChangeSizeY(24);

                this.PbxDrawFill(this.pictureBox_Reticle);
                this.pictureBox_Reticle.Top = DPITool.ChangeSizeY(48);

                this.PbxDrawFill(this.pictureBox_Tilt);
                this.pictureBox_Tilt.Top = DPITool.ChangeSizeY(72);

                this.PbxDrawFill(this.pictureBox_BattEx);
                this.pictureBox_BattLeft.Top
                    = this.pictureBox_BattRight.Top
                    = this.pictureBox_BattEx.Top = DPITool.ChangeSizeY(96);
            }

            // The map icon keeps slot 152 in both layouts, so it does not shift with the others.
            this.PbxDrawFill(this.pictureBox_Map);
            this.pictureBox_Map.Top = DPITool.ChangeSizeY(152);
            // Called only after every box has reached its new position.
            this.OnTiltStatusIconChanged();
        }

        #endregion

        /// <summary>
        /// 電源の自動シャットダウン時間追加対応
        /// </summary>
        private void InitialPrmFormPaggesPower() {
            // Opens nothing if an InitialPrmForm is already showing. Otherwise it opens modally on
            // the Power page for the current station, and the form and data center component are
            // disposed when it closes.
            if (!InitialPrmForm.IsShowing) {
                using (DataCenterComponent dcc = new DataCenterComponent()) {
                    using (InitialPrmForm f = new InitialPrmForm(dcc.DataCenter.CurrentStation)) {
                        f.ActivePages = InitialPrmForm.Pages.Power;
                        f.ShowDialog();
                    }
                }
            }
        }

        // 自動測距完了処理
        private void OnAutoFocusComplete() {
            try {
                // Lv0 and Lv1 store the current angles as the reference and enable angle updates.
                // Lv2 to Lv4, Warning and any other level rebuild the reticle icon instead.
                switch (this.tsControl.MeasureDistStatus.SignalLevel) {
                    case TSControl.SigLevel.Lv0:
                    case TSControl.SigLevel.Lv1:
                        LoadInvoke(new funcDelegate(this.ChangeAFSlopeDistance));
                        break;
                    case TSControl.SigLevel.Lv2:
                    case TSControl.SigLevel.Lv3:
                    case TSControl.SigLevel.Lv4:
                    case TSControl.SigLevel.Warning:
                    default:
                        LoadInvoke(new funcDelegate(this.ChangedReticle));
                        break;
                }
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void ChangeAFSlopeDistance() {
            tsControl.AngleUpdateEnabled = true;
            // Unlike the distance events, the reference here comes from MeasureAngleData, the same
            // live angle data that tsControl_AngleChanged later compares with.
            _compareHA = tsControl.MeasureAngleData.HA;
            _compareVA = tsControl.MeasureAngleData.VA;
        }
    }
}
