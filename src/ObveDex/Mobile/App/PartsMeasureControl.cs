/*
 * Builds a measurement panel and hands it to a caller-supplied host panel, then binds its widgets
 * to a ViewMsrControl so that code working through that control reaches these buttons and combo
 * boxes. A TargetSelectTool, built over the two target toggles, the prism label and icon and the
 * target height combo, redraws target data when either toggle is pressed. ReadCurrentTargetSetData
 * replays the selection stored in TargetSetReg through the same handlers using synthetic mouse
 * events. Pressing the measure button writes the target-height stack and stores the height with
 * TargetSetReg.WriteCurrent. The ViewMsrType setter hides or disables controls for each view type,
 * and the message panel stays on this form for callers to show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 測定フォーム
    /// </summary>
    public sealed partial class PartsMeasureControl : Form
    {
        /// <summary>
        /// メッセージ2
        /// </summary>
        private string m_MessageF2String = string.Empty;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PartsMeasureControl()
        {
            // Only the designer controls exist after this constructor; m_ViewMsrControl,
            // m_TargetSelect and m_ButtonOK stay null, so the target, measure and view-type
            // members need the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="input">配置先</param>
        /// <param name="station">局設定</param>
        /// <param name="panel">対象パネル</param>
        /// <param name="viewControl">機能コントロール</param>
        /// <param name="buttonOK">メニュー：OK</param>
        /// <param name="menu">追加メニュー</param>
        /// <param name="callback">ターゲット設定変更時呼び出し</param>
        public PartsMeasureControl(FormLocation input, Station station, Panel panel, ViewMsrControl viewControl, BaseButton buttonOK, Panel panel_ButtonOK, ButtonCancelLap buttonCancel, BaseButton button_View, ContextMenu menu, EventHandler callback)
        {
            InitializeComponent();

            // The field must be set before InitInstance runs, because InitInstance builds the
            // target tool from this.m_ViewMsrControl rather than from its parameter.
            this.m_ViewMsrControl = viewControl;
            this.m_ViewMsrControl.ControlMenu = menu;

            this.m_ViewMsrControl.ControlCancel = buttonCancel;
            this.m_ViewMsrControl.ControlView.ControlBtn = button_View;

            // Moves the TypeB panel into the host, binds the widgets and creates m_TargetSelect,
            // which the callback subscription below depends on.
            this.InitInstance(input, station, panel, viewControl, buttonOK, panel_ButtonOK);

            // A null callback is skipped; otherwise it is attached to the tool's change event
            // through its Invoke method.
            if (callback != null)
            {
                this.m_TargetSelect.TargetSetDataChanged += callback.Invoke;
            }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="input">配置先</param>
        /// <param name="station">局設定</param>
        /// <param name="panel">対象パネル</param>
        /// <param name="viewControl">機能コントロール</param>
        /// <param name="buttonOK">メニュー：OK</param>
        private void InitInstance(FormLocation input, Station station, Panel panel, ViewMsrControl viewControl, BaseButton buttonOK, Panel panel_ButtonOK)
        {
            // A WinForms control has only one parent, so adding panel_TypeB to the host takes it
            // off this form; the form keeps only panel_Message.
            panel.Controls.Add(this.panel_TypeB);
            this.panel_TypeB.Location = new Point(0, 0);

            // Must come before InitInstance(viewControl), which passes m_ButtonOK on to
            // ControlOK.ControlBtn; reversing the two would pass null.
            this.m_ButtonOK = buttonOK;

            this.InitInstance(viewControl);

            // The tool takes ControlTargetHeight.Control, which the previous call has just set to
            // comboBox_HT, so this has to follow it. The null check keeps a single tool if this
            // method runs again.
            if (this.m_TargetSelect == null)
            {
                this.m_TargetSelect = new TargetSelectTool(
                    this.button_TargetTypeBNo1,
                    this.button_TargetTypeBNo2,
                    this.label_Prism,
                    this.pictureBox_PrismType,
                    this.m_ViewMsrControl.ControlTargetHeight.Control);
            }

            // Target 1 starts pressed; ReadCurrentTargetSetData or ShowTargetInfo can switch the
            // toggles later.
            this.button_TargetTypeBNo1.Pushed = true;
            this.button_MsrTypeB.Icon = AppResources.LoadIcon(IconType.Property);
        }

        /// <summary>
        /// 画面属性初期化
        /// </summary>
        /// <param name="instance">機能コントロール</param>
        private void InitInstance(ViewMsrControl instance)
        {
            // Each slot now refers to a designer widget of this form, so property changes made
            // through the view control, such as in Initialize_SmallIcon, act on these controls.
            instance.ControlAngle.ControlBtn = this.button_Angle;
            instance.ControlMeasure.ControlBtn = this.button_MsrTypeB;
            instance.ControlOK.ControlBtn = this.m_ButtonOK;
            instance.ControlPointName.Control = this.comboBox_Name;
            instance.ControlPointNameLabel.Control = this.label_Name;
            instance.ControlAverageCount.Control = this.comboBox_AverageCount;
            instance.ControlAverageCountLabel.Control = this.label_AverageCount;
            instance.ControlSetup.ControlBtn = this.button_Setup;
            instance.ControlTargetHeight.Control = this.comboBox_HT;
            instance.ControlTargetHeightLabel.Control = this.label_HT;
            instance.ControlTargetNo1.ControlBtn = this.button_TargetTypeBNo1;
            instance.ControlTargetNo2.ControlBtn = this.button_TargetTypeBNo2;
            instance.ControlTracking = this.checkBox_Tracking;
            instance.ControlPreMeasure.ControlBtn = this.button_Offset;

            // Both are hidden right after binding, so the tracking check box and the offset button
            // never show unless another caller makes them visible again.
            instance.ControlTracking.Visible = false;
            instance.ControlPreMeasure.Visible = false;
        }

        #endregion

        #region イベント

        /// <summary>
        /// イベント対応：事前
        /// </summary>
        private void button_Up_Click(object sender, EventArgs e)
        {
            this.Event_ButtonUp_Click(sender, e);
        }

        /// <summary>
        /// イベント対応：事後
        /// </summary>
        private void button_Down_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDown_Click(sender, e);
        }

        /// <summary>
        /// イベント対応：測定
        /// </summary>
        private void button_MSRTypeA_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMSRTypeA_Click(sender, e);
        }

        /// <summary>
        /// イベント対応：測定
        /// </summary>
        private void button_MsrTypeB_Click(object sender, EventArgs e)
        {
            // The designer subscribes this handler in InitializeComponent, so it runs before any
            // handler added later by ButtonMsrClick, and the height is stored before the caller's
            // measure code runs.
            this.Event_ButtonMsrTypeB_Click(sender, e);
        }

        /// <summary>
        /// イベント対応：ターゲット選択No1
        /// </summary>
        private void button_TargetNo1_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown, not Click, so the tool refreshes on the press; the public target
            // methods also call this directly with synthetic events.
            this.Event_ButtonTargetNo1_MouseDown(sender, e);
        }

        /// <summary>
        /// イベント対応：ターゲット選択No2
        /// </summary>
        private void button_TargetNo2_MouseDown(object sender, MouseEventArgs e)
        {
            this.Event_ButtonTargetNo2_MouseDown(sender, e);
        }

        /// <summary>
        /// イベント対応：TypeBのパネル
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            // The designer wires this to clicks on panel_TypeB itself, not to its child controls.
            this.Event_Panel_Click(sender, e);
        }

        /// <summary>
        /// フォームClosedイベントのイベントハンドラです。
        /// フォントを解放します。
        /// </summary>
        private void form_Closed(object sender, EventArgs e)
        {
            // フォントを解放する
            this.Font = null;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// メッセージパネル
        /// </summary>
        public Panel MessageBox
        {
            get
            {
                // panel_Message is not moved to the host, so it stays a child of this form.
                return this.panel_Message;
            }
        }

        /// <summary>
        /// メッセージ1
        /// </summary>
        public string MessageF1String
        {
            get
            {
                // Reads and writes the message label directly, so the text shows at once.
                return this.label_Message.Text;
            }
            set
            {
                this.label_Message.Text = value;
            }
        }

        /// <summary>
        /// メッセージ2
        /// </summary>
        public string MessageF2String
        {
            get
            {
                // The value is only stored here; nothing shown here displays it.
                return this.m_MessageF2String;
            }
            set
            {
                this.m_MessageF2String = value;
            }
        }

        /// <summary>
        /// プリズムアイコン
        /// </summary>
        public BasePictureBox PrismIcon
        {
            get
            {
                return this.pictureBox_PrismType;
            }
        }

        /// <summary>
        /// プリズムラベル
        /// </summary>
        public Label PrismLabel
        {
            get
            {
                return this.label_Prism;
            }
        }

        /// <summary>
        /// TypeBのパネル
        /// </summary>
        public Panel Panel
        {
            get
            {
                return this.panel_TypeB;
            }
        }

        /// <summary>
        /// ターゲット設定補正 ReadOnly属性
        /// </summary>
        public bool TargetSetCorrectionReadOnly
        {
            get
            {
                return this.m_TargetSetCorrectionReadOnly;
            }
            set
            {
                this.m_TargetSetCorrectionReadOnly = value;
            }
        }

        /// <summary>
        /// Viewの種類
        /// </summary>
        public ViewMsrControl.ViewType ViewMsrType
        {
            // Write-only; each assignment applies the hide and disable rules for that view type
            // and needs m_ViewMsrControl to be set.
            set
            {
                this.Initialize_SmallIcon(value);
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 現在のターゲット設定データ読み込み
        /// </summary>
        public void ReadCurrentTargetSetData()
        {
            // Passes true, so the selected target's data is also redrawn.
            this.ReadCurrentTargetSetData(true);
        }

        /// <summary>
        /// 現在のターゲット設定データ読み込み
        /// </summary>
        public void ReadCurrentTargetSetData(bool mode)
        {
            // The flag is turned into a fake mouse event at (0,0); IsRefresh maps it back: mode
            // true gives None and yields true, mode false gives Left and yields false.
            MouseButtons mod = mode ? MouseButtons.None : MouseButtons.Left;
            MouseEventArgs e = new MouseEventArgs(mod, 0, 0, 0, 0);

            // A stored value of 0 selects target 1 and 1 selects target 2. A value of 2 refreshes
            // with no target, passing mode straight through. Any other value does nothing.
            switch (TargetSetReg.CurrentSelected)
            {
                case 0:
                    this.button_TargetNo1_MouseDown(this, e);
                    break;

                case 1:
                    this.button_TargetNo2_MouseDown(this, e);
                    break;

                case 2:
                    this.m_TargetSelect.Refresh(TargetSetData.TargetType.None, mode);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// ターゲット1ボタンのイベントを起こします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TargetTypeNo1Click(object sender, EventArgs e)
        {
            // A None button at (0,0) makes IsRefresh return true. The sender and e arguments are
            // ignored, so this method can be attached to any EventHandler event.
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
            this.button_TargetNo1_MouseDown(this, mouse);
        }

        /// <summary>
        /// ターゲット2ボタンのイベントを起こします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TargetTypeNo2Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
            this.button_TargetNo2_MouseDown(this, mouse);
        }

        /// <summary>
        /// ターゲット情報表示
        /// </summary>
        public void ShowTargetInfo(TargetSetData tsd)
        {
            // Any type other than Target1, None included, leaves button 2 pressed; the two toggles
            // are always set opposite to each other.
            if (tsd.TargetSelectedType == TargetSetData.TargetType.Target1)
            {
                this.button_TargetTypeBNo1.Pushed = true;
                this.button_TargetTypeBNo2.Pushed = false;
            }
            else
            {
                this.button_TargetTypeBNo1.Pushed = false;
                this.button_TargetTypeBNo2.Pushed = true;
            }
            this.m_TargetSelect.ShowPrismConst(tsd.TargetKind, tsd.PrismConst);
        }

        /// <summary>
        /// TypeB測定メニュー呼出
        /// </summary>
        public void ButtonMsrClick(EventHandler input)
        {
            // Every call adds one more subscription and nothing removes them, so registering the
            // same handler twice runs it twice per click; null is ignored. The five methods below
            // follow the same rule.
            if (input != null)
            {
                this.button_MsrTypeB.Click += input.Invoke;
            }
        }

        /// <summary>
        /// TypeB測定設定メニュー呼出
        /// </summary>
        public void ButtonSetupClick(EventHandler input)
        {
            if (input != null)
            {
                this.button_Setup.Click += input.Invoke;
            }
        }

        /// <summary>
        /// TypeB角度メニュー呼出
        /// </summary>
        public void ButtonAngleClick(EventHandler input)
        {
            if (input != null)
            {
                this.button_Angle.Click += input.Invoke;
            }
        }

        /// <summary>
        /// TypeB事前計測メニュー呼出
        /// </summary>
        public void ButtonOffsetClick(EventHandler input)
        {
            if (input != null)
            {
                this.button_Offset.Click += input.Invoke;
            }
        }

        /// <summary>
        /// TypeBターゲット1メニュー呼出
        /// </summary>
        public void ButtonTarget1Click(EventHandler input)
        {
            if (input != null)
            {
                // Attaches to Click, while the tool's refresh is wired to MouseDown on the same
                // button.
                this.button_TargetTypeBNo1.Click += input.Invoke;
            }
        }

        /// <summary>
        /// TypeBターゲット2メニュー呼出
        /// </summary>
        public void ButtonTarget2Click(EventHandler input)
        {
            if (input != null)
            {
                this.button_TargetTypeBNo2.Click += input.Invoke;
            }
        }

        #endregion

        #region 非公開メソッド

        #region イベントハンドラ

        /// <summary>
        /// イベント対応：事前
        /// </summary>
        private void Event_ButtonUp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// イベント対応：事後
        /// </summary>
        private void Event_ButtonDown_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// イベント対応：測定
        /// </summary>
        private void Event_ButtonMSRTypeA_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors are caught and shown through ExceptionMessage instead of propagating out
                // of the event.
                this.m_ViewMsrControl.ControlTargetHeight.WriteStack();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// イベント対応：測定
        /// </summary>
        private void Event_ButtonMsrTypeB_Click(object sender, EventArgs e)
        {
            try
            {
                // The stack is written first; if WriteStack throws, WriteCurrent is skipped and
                // the exception is shown.
                this.m_ViewMsrControl.ControlTargetHeight.WriteStack();

                TargetSetReg.WriteCurrent(this.m_ViewMsrControl.ControlTargetHeight.Data);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// イベント対応：ターゲット選択No1
        /// </summary>
        private void Event_ButtonTargetNo1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The flag tells the tool whether to redraw the target data as well as select the
                // target.
                bool refresh = IsRefresh(e);
                this.m_TargetSelect.Refresh(TargetSetData.TargetType.Target1, refresh);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// イベント対応：ターゲット選択No2
        /// </summary>
        private void Event_ButtonTargetNo2_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bool refresh = IsRefresh(e);
                this.m_TargetSelect.Refresh(TargetSetData.TargetType.Target2, refresh);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// 表示更新を行う
        /// </summary>
        /// <param name="e">マウスイベント</param>
        /// <returns>表示するか否か</returns>
        private static bool IsRefresh(MouseEventArgs e)
        {
            // A real press with both coordinates nonzero always refreshes, for example (12,30). At
            // (0,30) the test fails and the result depends on the button: a Left press gives
            // false, and a synthetic None event gives true.
            if (e.X != 0 && e.Y != 0)
            {
                return true;
            }

            return e.Button == MouseButtons.None;
        }

        #endregion

        /// <summary>
        /// サイズの初期設定
        /// </summary>
        private void Initialize_SmallIcon(ViewMsrControl.ViewType type)
        {
            // The branches only change the properties they name and nothing resets them. After
            // Angle and then Application, the point name stays hidden because Application leaves
            // it alone. Other view types change nothing.
            switch (type)
            {
                case ViewMsrControl.ViewType.Angle:
                    {
                        // Every branch below also disables ControlOK.
                        this.m_ViewMsrControl.ControlAngle.Visible = false;
                        this.m_ViewMsrControl.ControlStationSetup.Visible = false;
                        this.m_ViewMsrControl.ControlMap.Visible = false;

                        this.m_ViewMsrControl.ControlPointNameLabel.Visible = false;
                        this.m_ViewMsrControl.ControlPointName.Visible = false;
                        this.m_ViewMsrControl.ControlOK.Enabled = false;
                    }
                    break;

                case ViewMsrControl.ViewType.Application:
                    {
                        this.m_ViewMsrControl.ControlAngle.Visible = false;
                        this.m_ViewMsrControl.ControlStationSetup.Visible = false;
                        this.m_ViewMsrControl.ControlMap.Visible = false;

                        this.m_ViewMsrControl.ControlOK.Enabled = false;
                    }
                    break;

                case ViewMsrControl.ViewType.Tsuikai:
                    {
                        // Tsuikai keeps the angle button but recaptions it, and leaves the map and
                        // point name unchanged.
                        this.m_ViewMsrControl.ControlAngle.Text = Resources.PointInfo;

                        this.m_ViewMsrControl.ControlPreMeasure.Visible = false;
                        // The pre-measure button gets the angle caption and no icon but stays
                        // hidden.
                        this.m_ViewMsrControl.ControlPreMeasure.Text = Resources.BtnCaptionAngle;
                        this.m_ViewMsrControl.ControlPreMeasure.Icon = null;

                        this.m_ViewMsrControl.ControlStationSetup.Visible = false;

                        this.m_ViewMsrControl.ControlOK.Enabled = false;
                    }
                    break;

                case ViewMsrControl.ViewType.Stakeout:
                    {
                        this.m_ViewMsrControl.ControlAngle.Visible = false;
                        // Only Stakeout sets station setup and map visible, so it can undo an
                        // earlier Angle or Application setting.
                        this.m_ViewMsrControl.ControlStationSetup.Visible = true;
                        this.m_ViewMsrControl.ControlMap.Visible = true;

                        this.m_ViewMsrControl.ControlPointNameLabel.Visible = false;
                        this.m_ViewMsrControl.ControlPointName.Visible = false;
                        this.m_ViewMsrControl.ControlOK.Enabled = false;
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// パネルをクリックしたとき、キーボードを消します
        /// </summary>
        private void Event_Panel_Click(object sender, EventArgs e)
        {
            try
            {
                // A new InputPanel is created on every click, and Enabled is cleared only when it
                // is currently true; any exception is shown through ExceptionMessage.
                InputPanel inputPanel = new InputPanel(false);

                if (inputPanel.Enabled)
                {
                    inputPanel.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
    }
}
