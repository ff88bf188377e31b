/*
 * Runs the measurement step of station setup. The constructor builds a fresh Station with its
 * correction read, places the instrument at the origin and hides the map and station-setup
 * controls. The designer code wires the base form's Cancel, Measure, OK and face-2 button events
 * to the form_ handlers, which pass them on to the Event_ methods. A pre-measure click reads the
 * angles into TSRawData and copies them into a face-1 or face-2 slot, chosen by vertical angle.
 * The filled slots then decide FaceDirection, and OK writes the target height back into the
 * caller's StationSetupData before closing.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {

    /// <summary>
    /// 後方点設置、既知点補正測定フォーム
    /// </summary>
    internal sealed class StationSetupMeasureForm : BaseMeasureForm {

        /// <summary>
        /// 測定ポイント固定方法定義
        /// </summary>
        public enum FixedModeType {
            /// <summary>
            /// OnPageLoad acts only on Distance and AngleDistance; for the other values the OK
            /// button keeps whatever state the base page load gave it.
            /// </summary>
            Distance,
            AngleDistance,
            Angle,
            StationSetupBS,
        }


        #region private member

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Caller's setup data: read for the setup type, way, dimension and coordinates, and given
        /// HeightTarget when OK is pressed.
        /// </summary>
        private StationSetupData m_Data;

        /// <summary>
        /// One slot per face; Face1Done and Face2Done count a slot as filled once its
        /// HorizontalAngle differs from Angle.DataEmpty.
        /// </summary>
        private TSRawData m_TSRawDataF1 = new TSRawData();
        private TSRawData m_TSRawDataF2 = new TSRawData();

        private bool m_F1F2;

        #endregion

        #region Designer compatibility constructor

        /// <summary>
        /// Leaves m_Data, Station and the help key unset, so the handlers that read m_Data need the
        /// public constructor.
        /// </summary>
        private StationSetupMeasureForm()
        {
            InitializeComponent();
        }

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">StationSetupData</param>
        public StationSetupMeasureForm(StationSetupData data)
        {
            // m_Data must be assigned before SetHelpContents, which switches on
            // m_Data.StationSetupType.
            InitializeComponent();
            Station = new Station();
            Station.ReadCorrection();
            m_Data = data;
            SetHelpContents();
            ViewControl.ControlMap.Visible = false;
            ViewControl.ControlStationSetup.Visible = false;
            Station.SetSetupDone(true);
            // In 2D the instrument height is Distance.DataEmpty, so no elevation is carried; in 3D
            // the instrument sits at (0, 0, 0).
            if (data.Dimention == Dimention.Dimention_2D)
            {
                Station.SetInstrumentCoordinate(new Coordinate(0, 0, Distance.DataEmpty));
            }
            else
            {
                Station.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
            }
        }

        /// <summary>
        /// HelpContents設定
        /// </summary>
        private void SetHelpContents()
        {
            // Setup types not listed in the switch keep this initial value.
            string help = "";
            switch(m_Data.StationSetupType){
                case StationSetupType.KnownPoint:
                    help = "stn_known";
                    break;
                case StationSetupType.ResectionPoints:
                    help = "stn_resect";
                    break;
                case StationSetupType.X:
                    help = "stn_knownline";
                    break;
                case StationSetupType.Benchmark:
                    help = "stn_bm";
                    break;
            }
            HelpContents = help;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Face2ButtonF1Click is routed to the cancel handler and Face2ButtonOKClick to the OK
        /// handler. The form starts with Face2Draw off and FaceDirection None.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationSetupMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            this.label_Info4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            this.label_Info3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            this.label_Info2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            this.label_Info1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            this.label_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            this.label_Data3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            this.label_Data2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            this.label_Data1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            this.label_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            this.label_Title3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            this.label_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            this.label_Title1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            this.label_Message.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // StationSetupMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Face2Draw = false;
            this.FaceDirection = FaceDirectionType.None;
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "StationSetupMeasureForm";
            this.TargetSetCorrectionReadOnly = true;
            this.TargetSetRecordWayVisible = false;
            this.ViewMsrType = ViewMsrControl.ViewType.Application;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonMeasureClick += new System.EventHandler(this.form_ButtonMeasure_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion


        #region property

        /// <summary>
        /// Read only in OnPageLoad, so the caller sets it before the page loads.
        /// </summary>
        public FixedModeType FixedMode { get; set; }

        #endregion


        /// <summary>
        /// キャンセルボタンをクリックしたときの処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try{
                // A cancel pressed during a measurement is ignored and the form stays open.
                if(!IsMeasuring()){
                    Close();
                }
            }
            catch(System.Exception ex){
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタンをクリックしたときの処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try {
                // The target height is taken only when its control is shown; the combo's stack is
                // updated after m_Data gets the value.
                if (ViewControl.ControlTargetHeight.Visible) {
                    m_Data.HeightTarget = ComboBox_HT.Data;
                    ComboBoxHT_StackTargetSet();
                }
                CloseOK();
            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 測定開始
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonMeasure_Click(object sender, System.EventArgs e)
        {
            try 
            {

                // Debug parameters are reread on every click. Unless the way is Coordinate and the
                // comm way is Debug, this handler does nothing.
                if (m_Data.StationSetupWay == StationSetupWay.Coordinate)
                {
                    DebugPrmIO io = new DebugPrmIO();
                    io.Read();
                    if (io.CommWay == DebugWay.Debug)
                    {
                        // For a known point, the instrument coordinate and height come from m_Data
                        // before the backsight coordinate is handed to SetCoordForDebug.
                        if (m_Data.StationSetupType == StationSetupType.KnownPoint)
                        {
                            Station.SetInstrumentCoordinate(m_Data.CoordInst.Coordinate);
                            Station.SetInstrumentHeight(m_Data.HeightInstrument);
                        }
                        SetCoordForDebug(m_Data.CoordBS.Coordinate);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        override protected void OnPageLoad()
        {
            try {
                // The point the caller names: the base's page load puts the next point name's message in its place.
                string message = Message;
                base.OnPageLoad();
                // The saved text is passed through BaseMeasure.MeasureMessage and shown instead of
                // the base's message.
                Message = BaseMeasure.MeasureMessage(message);
                // In Distance mode OK stays disabled until a pre-measure click enables it.
                switch(FixedMode){
                    case FixedModeType.Distance:
                        ViewControl.ControlOK.Enabled = false;
                        break;
                    case FixedModeType.AngleDistance:
                        ViewControl.ControlOK.Enabled = true;
                        break;
                }
                // Set after base.OnPageLoad, so this overrides any value the base page load gave.
                PreMeasureEnabled = false;
            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        override protected int CurrentPageNum
        {
            get
            {
                // Shows MsrPage one-based: page index 0 is shown as 1.
                return MsrPage + 1;
            }
        }

        private void SetButtonF2Enabled(bool enabled)
        {
        }

        /// <summary>
        /// 測定完了イベント処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MeasureEventArgs</param>
        /// <returns>bool</returns>
        bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            try {
                if (ViewControl.ControlTracking.Visible) {
                    SetButtonF2Enabled(true);
                }

            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
            // Returns false on every path, including after a caught exception.
            return false;
        }

        /// <summary>
        /// 角度値変更イベント
        /// </summary>
        override protected void OnAngleChanged()
        {
            try {
                base.OnAngleChanged();

                if (Face1Done && !Face2Done && !Face1) {
                    FaceDirection = FaceDirectionType.Face2;
                }
                if (Face2Done && !Face1Done && Face1) {
                    FaceDirection = FaceDirectionType.Face2;
                }

                // The target height can be edited only while Face1 is true. Each assignment is
                // guarded, so it runs only when the state actually changes.
                if (!Face1)
                {
                    if (!ViewControl.ControlTargetHeight.ReadOnly)
                    {
                        ViewControl.ControlTargetHeight.ReadOnly = true;
                    }
                }
                else
                {
                    if (ViewControl.ControlTargetHeight.ReadOnly)
                    {
                        ViewControl.ControlTargetHeight.ReadOnly = false;
                    }
                }
            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Face2時のEntキーUp処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        protected override void OnKeyEntUpFace2(object sender, KeyEventArgs e) {
            try
            {
                base.OnKeyEntUpFace2(sender, e);
                // After the base handling, Ent on face 2 acts as OK only when Face2Draw is on and
                // the OK button is both enabled and visible.
                if (Face2Draw && ButtonOK.Control.Enabled && ButtonOK.Control.Visible)
                {
                    form_ButtonOK_Click(sender, e);
                }
            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        #region フォームイベント処理

        /// <summary>
        /// These wrappers carry the designer-wired names; the Event_ methods they call hold the
        /// try/catch.
        /// </summary>
        void form_ButtonCancel_Click(object sender, System.EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }

        void form_ButtonOK_Click(object sender, System.EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        void form_ButtonMeasure_Click(object sender, System.EventArgs e) {
            Event_ButtonMeasure_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// Empty override: the base is not called, so no first-page search happens for this form.
        /// </summary>
        override protected void OnFindFirstPage(MeasureDataTool.MeasurePageIndexType input, MeasureItemPrmIO.ModeType typeVisible)
        {
        }

        /// <summary>
        /// 事前測定情報をクリアする
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        protected override void OnButtonPreMeasureClick(object sender, System.EventArgs e) {
            try
            {
                m_F1F2 = true;

                // GetAngleRawData fills the inherited TSRawData, which is then copied into a face
                // slot. A second reading on the same face overwrites that slot.
                GetAngleRawData();
                // F1/F2の値を纏めてくれる
                SetF1F2TSRawData(TSRawData);

                // The face slots have just changed, so the direction is recomputed before the view
                // changes below.
                CheckF1F2();

                // 追尾状態を解除
                ViewControl.ControlTracking.Visible = false;
                // This enables OK, which lifts the disabled state that Distance mode set in
                // OnPageLoad.
                ViewControl.ControlOK.Enabled = true;

                // 読値クリア
                Clear();
            }
            catch (System.Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void SetF1F2TSRawData(TSRawData tsRawData)
        {
            // Face is chosen from the vertical angle alone: 1.5 rad lies in [0, π) and counts as
            // face 1; 4.7 rad, π itself or any negative value go to face 2.
            if (IsFace1(tsRawData))
            {
                TSRawDataF1.Copy(tsRawData);
            }
            else
            {
                TSRawDataF2.Copy(tsRawData);
            }

        }

        private bool IsFace1(TSRawData tsRawData)
        {
            if (0 <= tsRawData.VerticalAngle && tsRawData.VerticalAngle < System.Math.PI ) 
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Worked cases: neither face filled gives Face1, face 1 only gives Face1, both faces give
        /// Face2, face 2 only gives None.
        /// </summary>
        private void CheckF1F2()
        {
            // F1F2転換
            if (Face1Done)
            {
                if (!Face2Done)
                {
                    FaceDirection = FaceDirectionType.Face1;
                }
                else
                {
                    FaceDirection = FaceDirectionType.Face2;
                }
            }
            else
            {
                if (!Face2Done)
                {
                    FaceDirection = FaceDirectionType.Face1;
                }
                else
                {
                    FaceDirection = FaceDirectionType.None;
                }
            }

        }
        private bool Face12Done
        {
            get
            {
                // True only when both face slots are filled.
                if (Face1Done && Face2Done)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private bool Face1Done
        {
            get
            {
                // Only the horizontal angle is tested; the slot's other values are not checked.
                if (TSRawDataF1.HorizontalAngle != Angle.DataEmpty)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private bool Face2Done
        {
            get
            {
                if (TSRawDataF2.HorizontalAngle != Angle.DataEmpty)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Plain pass-through; Copy writes into the instance this property returns rather than
        /// replacing it.
        /// </summary>
        private TSRawData TSRawDataF1
        {
            set{ m_TSRawDataF1 = value; }
            get{ return m_TSRawDataF1; }
        }


        private TSRawData TSRawDataF2
        {
            set{ m_TSRawDataF2 = value; }
            get{ return m_TSRawDataF2; }
        }
        /// <summary>
        /// Disposes components when disposing and it exists, then always calls the base Dispose.
        /// </summary>
        override protected void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
