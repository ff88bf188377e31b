/*
 * Shows the instrument's current horizontal angle and lets the user zero it, enter a value, or
 * pass control to an externally registered auto-sighting handler. Angle updates from tsControl go
 * through Event_TSControl_AngleChanged into label_HA, and they are turned on when the form
 * activates and off when it deactivates. The zero and input buttons hand the instrument work to
 * haControl. When that succeeds, they log the angle, clear the station setup in setup mode, and
 * close with OK. haControl's reset confirmation is forwarded to the public ButtonHAResetClick
 * event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 水平角画面。
    /// </summary>
    public sealed class HorizontalAngleForm : BaseFormNextPrev
    {
        #region イベント

        #region 自動視準ボタンイベント登録

        /// <summary>
        /// 自動視準ボタンのClickイベントを定義。
        /// </summary>
        public event EventHandler ButtonMultiAngleClick;

        #endregion


        #region 角度Reset処理イベント登録

        /// <summary>
        /// 角度Reset処理の動作イベントを定義。
        /// </summary>
        public event HAControl.MeasureButtonAngleEventHandler ButtonHAResetClick;

        #endregion


        #region 両照準ボタンイベント登録

        /// <summary>F1,F2 ボタンのClickイベントを定義。</summary>
	public event EventHandler ButtonF1F2Click;

        #endregion

        #endregion


        #region メンバ変数


        /// <summary>設置モード判定情報</summary>
        private Boolean m_Mode = true;

        /// <summary>DataCenterの公開インスタンス</summary>
        private DataCenter m_Instance;



        #endregion


        #region Constructor

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        private HorizontalAngleForm()
        {
            // Only builds the controls; m_Instance stays null and m_Mode keeps its default of
            // true.
            InitializeComponent();
        }


        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="instance">DataCenterの公開インスタンス。</param>
        /// <param name="mode">設置モード。</param>
        public HorizontalAngleForm(DataCenter instance, Boolean mode)
            : base()
        {
            InitializeComponent();

            // m_Instance must be assigned before the next call, because the label update reads
            // m_Instance.CurrentStation.BackSightAngle.
            m_Instance = instance;
            // Calling the handler directly fills label_HA once, before any AngleChanged event has
            // fired.
            tsControl_AngleChanged(this, EventArgs.Empty);
            this.SetHelpTextString();
            this.groupBox.Title = Properties.Resources.View_TitleHA;
            m_Mode = mode;
        }


        #endregion


        #region Help文字列の生成

        /// <summary>
        /// Help文字列を生成し保持する。
        /// </summary>
        private void SetHelpTextString()
        {
        }

        #endregion


        #region ボタンイベント

        /// <summary>
        /// HA0記録ボタンClickイベント
        /// </summary>
        private void button_HA0Set_Click(object sender, EventArgs e)
        {
            this.Event_ButtonHA0Set_Click(sender, e);
        }


        /// <summary>
        /// HA値記録ボタンClickイベント
        /// </summary>
        private void button_HAInput_Click(object sender, EventArgs e)
        {
            this.Event_ButtonHAInput_Click(sender, e);
        }


        /// <summary>
        /// 自動視準ボタン：Clickイベント
        /// </summary>
        private void button_MultiAngle_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMultiAngle_Click(sender, e);
        }

        #endregion


        #region 角度クラスイベント

        /// <summary>
        /// TSControl：角度クラス情報更新イベント
        /// </summary>
        private void tsControl_AngleChanged(object sender, EventArgs e)
        {
            this.Event_TSControl_AngleChanged(sender, e);
        }


        /// <summary>
        /// HA：HA0設定ボタンClickイベント
        /// </summary>
        private Boolean haControl_ButtonHAResetClick(object sender, EventArgs e)
        {
            return (this.Event_HAControl_ButtonHAResetClick(sender, e));
        }

        #endregion


        #region Formコントロールイベント

        /// <summary>
        /// Form：キャンセルボタンClickイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }


        /// <summary>アンマネージド リソースを解放し、オプションでマネージド リソースを解放します。
        /// 必要に応じてコントロールのcomponentsリストをクリーンアップするためにオーバーライードされます。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true。Falseの場合は、メソッドは呼び出されません。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns tsControl and haControl, since both were constructed
            // with it, so disposing it also disposes them.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion


        #region イベント処理

        /// <summary>
        /// HA0記録ボタン：Click時の処理
        /// </summary>
        private void Event_ButtonHA0Set_Click(Object sender, EventArgs e)
        {
            try
            {
                // If SetHA0 returns false, nothing is logged, the station is untouched and the
                // form stays open.
                if (this.haControl.SetHA0())
                {
                    // The log records zero cast to Angle rather than an angle read back from the
                    // instrument.
                    this.LogWriteSetHA((Angle)0.0);

                    // 設置モード時は器械点の設置情報をクリアする
                    if (m_Mode)
                    {
                        m_Instance.CurrentStation.ClearSetup();
                        if (TSControl.Station != null)
                        {
                            TSControl.Station.ClearSetup();
                        }
                    }

                    // The form closes with OK only on the success path; a thrown exception is
                    // shown instead and the form remains open.
                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 水平角設定のログを書き込む。
        /// </summary>
        /// <param name="input">設定した水平角。</param>
        private void LogWriteSetHA(Angle input)
        {
            // A new LogRecord is built on each call from the DataCenter's log writer and its
            // current station.
            LogRecord record = new LogRecord(m_Instance.LogWriter, m_Instance.CurrentStation);
            record.LogWriteSetHA(input);
        }


        /// <summary>
        /// HA値記録ボタン：Click時の処理
        /// </summary>
        private void Event_ButtonHAInput_Click(Object sender, EventArgs e)
        {
            try
            {
                // DataEmpty is only an initial value; when InputHA returns true, the angle it
                // wrote out is the one logged.
                Angle angle = Angle.DataEmpty;
                if (this.haControl.InputHA(out angle))
                {
                    this.LogWriteSetHA(angle);

                    // 設置モード時は器械点の設置情報をクリアする
                    if (m_Mode)
                    {
                        // Same clearing as the zero-set path, so either way of setting the angle
                        // invalidates an existing setup in setup mode.
                        m_Instance.CurrentStation.ClearSetup();
                        if (TSControl.Station != null)
                        {
                            TSControl.Station.ClearSetup();
                        }
                    }

                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 自動視準ボタン：Click時の処理
        /// </summary>
        private void Event_ButtonMultiAngle_Click(Object sender, EventArgs e)
        {
            try
            {
                // Copying the event to a local means the null check and the invocation use the
                // same delegate.
                EventHandler handler = this.ButtonMultiAngleClick;
                if (handler != null)
                {
                    handler(sender, e);
                    // The form closes only if a handler exists and returns without throwing; with
                    // no subscriber the click does nothing.
                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// TSControl：角度情報更新時の処理
        /// </summary>
        private void Event_TSControl_AngleChanged(Object sender, EventArgs e)
        {
            try
            {
                // The text comes from AppResources.ToStringHA, combining the measured HA from
                // tsControl with the current station's backsight angle.
                this.label_HA.Text = AppResources.ToStringHA(this.tsControl.MeasureAngleData.HA,
                                                             m_Instance.CurrentStation.BackSightAngle);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// HA：HA0設定ボタンClick時の処理
        /// </summary>
        private Boolean Event_HAControl_ButtonHAResetClick(Object sender, EventArgs e)
        {
            HAControl.MeasureButtonAngleEventHandler handler = this.ButtonHAResetClick;
            // With no subscriber this returns true, so haControl proceeds by default; otherwise
            // the handler's result decides, and with several subscribers only the last one's
            // return value counts.
            return (handler == null || handler(sender, e));
        }


        /// <summary>
        /// Form：キャンセルボタンClick時の処理
        /// </summary>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                // A plain Close, not CloseOK, so cancelling is distinguished from the success
                // paths.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// Formがロードし終えた時の動作
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 自動視準の処理が登録されていなければボタンを無効にする
                if (this.ButtonMultiAngleClick == null)
                {
                    this.button_MultiAngle.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// Formがアクティブになった時の動作
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Angle updates are enabled only while this form is active, which keeps label_HA
                // current.
                this.tsControl.AngleUpdateEnabled = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// Formが非アクティブになった時の動作
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                // Turning updates off on deactivation stops AngleChanged from reaching this form
                // while another screen is in front.
                this.tsControl.AngleUpdateEnabled = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #region [Designer generated code]

        /// <summary>
        /// Creates the child controls, applies their layout resources and wires each button,
        /// tsControl.AngleChanged and haControl.ButtonHAResetClick to the forwarding handlers
        /// above. It also sets base-form options such as help contents and hidden bottom and button
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(HorizontalAngleForm));
            this.button_HA0Set = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_HAInput = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MultiAngle = new ObveDex.Mobile.UIParts.BaseButton();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.label_HA = new System.Windows.Forms.Label();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.haControl = new ObveDex.Mobile.App.HAControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_HA0Set);
            this.panel_Top.Controls.Add(this.button_HAInput);
            this.panel_Top.Controls.Add(this.button_MultiAngle);
            this.panel_Top.Controls.Add(this.label_HA);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // button_HA0Set
            // 
            this.button_HA0Set.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_HA0Set.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_HA0Set, "button_HA0Set");
            this.button_HA0Set.Name = "button_HA0Set";
            this.button_HA0Set.Click += new System.EventHandler(this.button_HA0Set_Click);
            // 
            // button_HAInput
            // 
            this.button_HAInput.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_HAInput.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_HAInput, "button_HAInput");
            this.button_HAInput.Name = "button_HAInput";
            this.button_HAInput.Click += new System.EventHandler(this.button_HAInput_Click);
            // 
            // button_MultiAngle
            // 
            this.button_MultiAngle.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MultiAngle.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_MultiAngle, "button_MultiAngle");
            this.button_MultiAngle.Name = "button_MultiAngle";
            this.button_MultiAngle.Click += new System.EventHandler(this.button_MultiAngle_Click);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
            // 
            // label_HA
            // 
            resources.ApplyResources(this.label_HA, "label_HA");
            this.label_HA.Name = "label_HA";
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // haControl
            // 
            this.haControl.ButtonHAResetClick += new ObveDex.Mobile.App.HAControl.MeasureButtonAngleEventHandler(this.haControl_ButtonHAResetClick);
            // 
            // HorizontalAngleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ang";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "HorizontalAngleForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.PanelButtonOK = false;
            this.SIPEnabled = true;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Windows フォーム デザイナで使用される宣言

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BaseButton button_HA0Set;
        private BaseButton button_HAInput;
        /// <summary>
        /// Supplies the measured angle data and raises AngleChanged; its AngleUpdateEnabled flag is
        /// toggled by activation.
        /// </summary>
        private TSControl tsControl;
        private BaseButton button_MultiAngle;
        private Label label_HA;
        private BaseGroupBox groupBox;
        /// <summary>
        /// Performs the zero and input operations, and asks this form for reset confirmation
        /// through ButtonHAResetClick.
        /// </summary>
        private HAControl haControl;
        #endregion


        #endregion
    }
}
