/*
 * Extends the measuring form for stakeout, guiding the user toward a target point. It adds two
 * display pages to ListData: the first shows the horizontal-angle difference and horizontal
 * distance, and the second shows left/right, front/back and up/down offsets. Angle changes and
 * incoming measurement data both run through CalcAll, which refills those pages from a
 * CalcStakeout object, sets the instrument's Lumiguide and redraws a bubble diagram. The offsets
 * m_StakeoutRL and m_StakeoutBF, in whole millimetres, are shared by the Lumiguide logic and the
 * bubble drawing. The Coordinate setter creates the calculator, so it must run before OnActivated
 * or before any data with a slope distance arrives. CheckStakeoutMsrOK compares the measured point
 * with the target against stored tolerances and can ask the user to accept a miss.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆè¦ªãƒ•ã‚©ãƒ¼ãƒ ã‚¯ãƒ©ã‚¹
    /// </summary>
    public class BaseStakeoutMeasureForm : BaseMeasureForm
    {
        /// <summary>é«˜ä½Ž1mç›¸å½“ã®å¹…[pixel]</summary>
        const int BitmapMaxWidth = 50;

        /// <summary>ãƒ©ãƒ ã‚¤ã‚¬ã‚¤ãƒ‰æŽ¥ç¶šçŠ¶æ…‹</summary>
        bool m_LumiguideStatus = false;

        /// <summary>ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆè¨ˆç®—ã‚¯ãƒ©ã‚¹</summary>
        private CalcStakeout m_StakeoutCalc = null;

        /// <summary>èƒŒæ™¯ç”»åƒ</summary>
        private System.Drawing.Image m_ImageBack = null;
        /// <summary>æž ç”»åƒ</summary>
        private System.Drawing.Image m_ImageFrame = null;
        /// <summary>XYæ°´æº–å™¨ç”»åƒ</summary>
        private System.Drawing.Image m_ImageBubbleXY = null;
        /// <summary>ç¸¦ç”»åƒç¸®å°çŽ‡</summary>
        private double m_XRate;
        /// <summary>æ¨ªç”»åƒç¸®å°çŽ‡</summary>
        private double m_YRate;
        /// <summary>å·¦å³åå·®</summary>
        private int m_StakeoutRL;
        /// <summary>å‰å¾Œåå·®</summary>
        private int m_StakeoutBF;
        /// <summary>æ°´æº–å™¨è¡¨ç¤ºåº§æ¨™</summary>
        private System.Drawing.Point m_StakeoutXY;

        /// <summary>ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆè¡¨ç¤ºç”»é¢ã®ãƒ¢ãƒ¼ãƒ‰</summary>
        private bool m_StakeoutDiffViewMode;

        /// <summary>ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆåŸºæœ¬å‡¦ç†ãƒ‘ãƒ©ãƒ¡ã‚¿</summary>
        private StakeoutPrmIO m_Prm = new StakeoutPrmIO();

        /// <summary>ãƒ‡ãƒãƒƒã‚°å‡¦ç†ãƒ‘ãƒ©ãƒ¡ãƒ¼ã‚¿</summary>
        private DebugPrmIO m_DebugPrmIO = new DebugPrmIO();

        /// <summary>
        /// Four view-type slots, one per display item position. InitListMsrTypeBuff resets every
        /// slot to None whenever the form changes measure page or clears its view.
        /// </summary>
        MeasureDataTool.MeasureViewType[] m_ListMsrTypeBuff = new MeasureDataTool.MeasureViewType[4];
        /// <summary>
        /// Backing field for IsButtonTypeOnlyRecord; it is only stored and returned here.
        /// </summary>
        bool m_IsButtonTypeOnlyRecord;
        /// <summary>ç”»é¢æç”»ä¸­ãƒ•ãƒ©ã‚°</summary>
        bool m_Block = false;

        /// <summary>ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆåº§æ¨™</summary>
        SurveyCoordinate m_CoordStakeout = new SurveyCoordinate();

        /// <summary>
        /// Passed as the mode argument of CheckMsrOK, so by default the height difference is
        /// checked along with the horizontal distance; setting CheckDimention to false limits the
        /// check to XY.
        /// </summary>
        private bool m_CheckDimention = true;
        /// <summary>
        /// Builds the form with StakeoutDiffViewMode false, so page 1 carries offsets in slots 1 to
        /// 3. In designer mode the picture box is forced visible.
        /// </summary>
        public BaseStakeoutMeasureForm()
        {
            InitializeComponent();

            // False selects the layout where page 1 has no angle slot and the offsets start at
            // Item1.
            InitInstance(false);
            if (DesignSupport.IsDesignMode)
            {
                pictureBox.Visible = true;
            }
        }
        /// <summary>
        /// The caller picks the page layout. True puts the angle difference in slot 1 of page 1 and
        /// moves the three offsets to slots 2 to 4.
        /// </summary>
        public BaseStakeoutMeasureForm(bool mode)
        {
            InitializeComponent();

            InitInstance(mode);
        }
        /// <summary>
        /// Order matters here. Titles are registered first because AddUserPage looks them up
        /// through MeasureTitleTool.TitleStakeout. InitializeBitmap needs the picture box size set
        /// by InitializeComponent. m_Prm is read last and holds the tolerances used by Lumiguide
        /// and by the bubble scale.
        /// </summary>
        private void InitInstance(bool mode)
        {
            // Virtual call made during construction, so a subclass override runs before the
            // subclass constructor body has executed.
            OnInitStakeoutTitles();

            // ãƒ¦ãƒ¼ã‚¶ãƒ¼æ‹¡å¼µç”»é¢ç™»éŒ²
            AddUserPage(mode);

            //ãƒ“ãƒƒãƒˆãƒžãƒƒãƒ—åˆæœŸåŒ–
            InitializeBitmap();

            //è¡¨ç¤ºé …ç›®ã‚³ãƒ³ãƒˆãƒ­ãƒ¼ãƒ«åˆæœŸåŒ–
            ViewControl.ControlView.Visible = button_View.Visible;
            // Committing a new average count writes it to TargetSetData and the stored registry;
            // the control itself starts hidden.
            ViewControl.ControlAverageCount.Control.Validated += new EventHandler(comboBoxAverageCount_Validated);
            ViewControl.ControlAverageCount.Visible = false;
            ViewControl.ControlAverageCountLabel.Visible = false;
            // Target height is hooked on both Validated and SelectedIndexChanged, so every
            // selection immediately reapplies the height and recomputes through OnAngleChanged.
            ViewControl.ControlTargetHeight.Control.Validated += new EventHandler(comboBoxTargetHeight_Validated);
            ViewControl.ControlTargetHeight.Control.SelectedIndexChanged += new EventHandler(comboBoxTargetHeight_Validated);


            // ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆã®åŸºæœ¬è¨­å®šã‚’Readã™ã‚‹
            m_Prm.Read();

            // ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆã®åˆæœŸè¡¨ç¤ºãŒButtonã®ãƒ¢ãƒ¼ãƒ‰ã¯è¨˜éŒ²
            IsButtonTypeOnlyOK = false;
        }

        /// <summary>
        /// ãƒ¦ãƒ¼ã‚¶æ‹¡å¼µãƒšãƒ¼ã‚¸
        /// </summary>
        /// <param name="mode">åˆæœŸè¡¨ç¤ºãƒ‘ã‚¿ãƒ¼ãƒ³</param>
        private void AddUserPage(bool mode)
        {
            //ç”»é¢é–‹å§‹æ™‚è¡¨ç¤ºç”»é¢ã®ãƒ¢ãƒ¼ãƒ‰
            StakeoutDiffViewMode = mode;

            // Page PageAdd0 becomes ListData[0]. Slot 1 holds the angle difference and slot 2 the
            // horizontal distance, both written by View_DiffHA with index 0; slots 3 and 4 stay
            // empty.
            MeasureDataTool output0 = new MeasureDataTool();
            output0.SetDefaultTitleString();
            output0.ListTitleF1[(int)MeasureDataTool.ItemPos.Item1] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_dHA);
            output0.ListTitleF1[(int)MeasureDataTool.ItemPos.Item2] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.HD);
            output0.ListTitleF1[(int)MeasureDataTool.ItemPos.Item3] = string.Empty;
            output0.ListTitleF1[(int)MeasureDataTool.ItemPos.Item4] = string.Empty;
            output0.ListTitleF2[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.Title.Stakeout_dHA;
            output0.ListTitleF2[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.Title.HD;
            output0.ListTitleF2[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.Title.None;
            output0.ListTitleF2[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.Title.None;
            output0.ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Angle;
            output0.ListViewType[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.MeasureViewType.Distance;
            output0.ListViewType[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.MeasureViewType.None;
            output0.ListViewType[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.MeasureViewType.None;
            output0.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;

            //ã‚¹ãƒ†ãƒ¼ã‚·ãƒ§ãƒ³æŽ¨å®šã®è¨ˆç®—çµæžœã‚’è¡¨ç¤º 
            ListData.Add(output0);

            // Page PageAdd1 becomes ListData[1], the page View_StakeoutDiff fills with index 1.
            MeasureDataTool output1 = new MeasureDataTool();

            // Non-diff layout: slots 1 to 3 are offset placeholders whose titles are left empty,
            // because View_StakeoutDiff rewrites the titles on every update; slot 4 is unused.
            if (mode == false)
            {          
                //æ¸¬å®šä¸­ã®ãƒ‡ãƒ¼ã‚¿è¡¨ç¤º
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item1] = string.Empty;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item2] = string.Empty;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item3] = string.Empty;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item4] = string.Empty;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.Title.None;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.Title.None;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.Title.None;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.Title.None;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Stakeout_temp;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.MeasureViewType.Stakeout_temp;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.MeasureViewType.Stakeout_temp;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.MeasureViewType.None;
            }
            else
            {
                // Diff layout: slot 1 mirrors the angle difference, which View_DiffHA copies into
                // index + 1 when StakeoutDiffViewMode is true. Slots 2 to 4 receive the offsets.
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item1] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_dHA);
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.Title.Stakeout_dHA;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item2] = string.Empty;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item3] = string.Empty;
                output1.ListTitleF1[(int)MeasureDataTool.ItemPos.Item4] = string.Empty;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.Title.None;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.Title.None;
                output1.ListTitleF2[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.Title.None;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Angle;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item2] = MeasureDataTool.MeasureViewType.Stakeout_temp;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.MeasureViewType.Stakeout_temp;
                output1.ListViewType[(int)MeasureDataTool.ItemPos.Item4] = MeasureDataTool.MeasureViewType.Stakeout_temp;
            }
            output1.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd1;
            ListData.Add(output1);
        }

        /// <summary>
        /// Called by View_DiffHA with the page index and the calculator's horizontal angle; the
        /// body is empty.
        /// </summary>
        private void SetMsrData_HA(int index, Angle haAngle)
        {
        }

        #region ãƒ•ã‚©ãƒ¼ãƒ ã‚¤ãƒ™ãƒ³ãƒˆ
        /// <summary>
        /// The handlers in this region forward designer-wired events to the Event_ methods, which
        /// hold the logic and catch their own exceptions.
        /// </summary>
        private void form_ButtonView_Click(object sender, EventArgs e)
        {
            Event_ButtonView_Click(sender, e);
        }
        /// <summary>
        /// Lumiguide is restored only after Event_ButtonOK_Click has stopped distance measuring and
        /// ended the measurement.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
            LumiguideSwitchOff();
        }
        private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            Event_MeasureDataRecv(sender, e);
        }
        /// <summary>
        /// Fired by BasePictureBox whenever the bubble diagram is painted, including after CalcAll
        /// invalidates it on pages 5 and 6.
        /// </summary>
        private void pictureBox_OnPaintEvent(Graphics grp, PaintEventArgs e)
        {
            Event_PictureBox_OnPaintEvent(grp, e);
        }
        #endregion

        #region æ¸¬å®šç”»é¢

        //å­ã‚¯ãƒ©ã‚¹ã‹ã‚‰ã‚ªãƒ¼ãƒãƒ¼ãƒ©ã‚¤ãƒ‰ã•ã‚Œã‚‹

        /// <summary>
        /// ãƒšãƒ¼ã‚¸ãŒãƒ­ãƒ¼ãƒ‰ã•ã‚ŒãŸå‡¦ç†
        /// </summary>
        protected override void OnPageLoad()
        {
            // TrackingEnabled is turned on only after the base page load succeeds. Any exception
            // is shown to the user and not rethrown.
            try
            {
                base.OnPageLoad();
                TrackingEnabled = true;
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// æ¸¬å®šé …ç›®ã®èª¬æ˜Žæç”»
        /// </summary>
        protected override void OnFace2TopDrawString()
        {
            //ä½•ã‚‚ã—ãªã„
        }

        /// <summary>
        /// æ¸¬å®šé …ç›®ã®èª¬æ˜Žæç”»
        /// </summary>
        protected override void OnFace2DrawTitleString()
        {
            //ä½•ã‚‚ã—ãªã„
        }

        /// <summary>
        /// Puts the Lumiguide back to the state recorded in OnStartMsr whenever measuring stops.
        /// </summary>
        protected override void OnMeasureStopped()
        {
            LumiguideSwitchOff();
        }


        /// <summary>
        /// æ¸¬å®šé–‹å§‹ã—ãŸ
        /// </summary>
        /// <param name="targetSetData"></param>
        protected override void OnStartMsr(TargetSetData targetSetData)
        {
            try
            {
                // Records whether Lumiguide was in any setting other than OFF before the base
                // starts measuring, so LumiguideSwitchOff can later restore Confirm or OFF. On
                // instruments without LumiGuide the previous value of m_LumiguideStatus is kept.
                if (tsControl.InstInformation.LumiGuide)
                {
                    m_LumiguideStatus = tsControl.Lumiguide == TSControl.LumiguideSwitch.OFF ? false : true;
                }
                base.OnStartMsr(targetSetData);

            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ãƒ©ãƒ ã‚¤ã‚¬ã‚¤ãƒ‰ç¨®åˆ¥åˆ‡æ›¿
        /// ãƒ¬ã‚¤ã‚¶ãƒ¼èµ·å‹•ï¼†æ¸¬è·ä¸­ï¼†ãƒ—ãƒªã‚ºãƒ ãƒ¢ãƒ¼ãƒ‰ï¼†ãƒ—ãƒªã‚ºãƒ ä»¥å¤–ã®æ™‚ã®ã¿ã€ãƒ©ãƒ ã‚¤ã‚¬ã‚¤ãƒ‰ç¨®åˆ¥ã‚’è¨­å®šã™ã‚‹
        /// </summary>
        private void LumiguideSwitchNormal()
        {
            // Acts only when the instrument supports LumiGuide, the target type is Prism and
            // distance measuring is running; otherwise the current Lumiguide setting is left
            // alone.
            if (tsControl.InstInformation.LumiGuide)
            {
                if (tsControl.TargetType == TSControl.MsrTarget.Prism)
                {
                    if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
                    {
                        // The guide tolerance is converted to millimetres so it can be compared
                        // with m_StakeoutBF, the signed front/back offset in whole millimetres.
                        // For example, a tolerance of 0.05 gives a range of -50 to 50: an offset
                        // of 30 selects Confirm, -80 selects Back and 120 selects Foward.
                        Distance fromDist = m_Prm.ToleranceGuide * -1 * 1000;
                        Distance toDist = m_Prm.ToleranceGuide * 1000;
                        int msrData = m_StakeoutBF;

                        // A tolerance of zero or DataEmpty turns the guide off. Each branch writes
                        // the setting only when it differs from the current one.
                        if (m_Prm.ToleranceGuide == 0 || m_Prm.ToleranceGuide == Distance.DataEmpty)
                        {
                            if (tsControl.Lumiguide != TSControl.LumiguideSwitch.OFF)
                                tsControl.Lumiguide = TSControl.LumiguideSwitch.OFF;
                        }
                        else if (fromDist <= msrData && msrData <= toDist)
                        {
                            if (tsControl.Lumiguide != TSControl.LumiguideSwitch.Confirm)
                            { tsControl.Lumiguide = TSControl.LumiguideSwitch.Confirm; }
                        }
                        else if (msrData < fromDist)
                        {
                            if (tsControl.Lumiguide != TSControl.LumiguideSwitch.Back)
                            { tsControl.Lumiguide = TSControl.LumiguideSwitch.Back; }
                        }
                        else if (toDist < msrData)
                        {
                            if (tsControl.Lumiguide != TSControl.LumiguideSwitch.Foward)
                            { tsControl.Lumiguide = TSControl.LumiguideSwitch.Foward; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ãƒ©ãƒ ã‚¤ã‚¬ã‚¤ãƒ‰çŠ¶æ…‹clear
        /// </summary>
        private void LumiguideSwitchOff()
        {
            // Unlike LumiguideSwitchNormal, this writes the setting unconditionally: Confirm if
            // the guide was on when measuring started, otherwise OFF.
            if (tsControl.InstInformation.LumiGuide)
            {
                if (m_LumiguideStatus)
                    tsControl.Lumiguide = TSControl.LumiguideSwitch.Confirm;
                else
                {
                    tsControl.Lumiguide = TSControl.LumiguideSwitch.OFF;
                }
            }
        }
        #endregion

        #region ãƒ¡ãƒ‹ãƒ¥ãƒ¼
        /// <summary>
        /// Opens the stakeout display-item editor through Event_MenuItemViewItem_Click.
        /// </summary>
        private void menuItem_ViewItem_Click(object sender, EventArgs e)
        {
            Event_MenuItemViewItem_Click(sender, e);
        }
        #endregion

        #region Windows Form Designer generated code

        #region è¿½åŠ 
        /// <summary>
        /// Hosts the bubble diagram. Its size fixes m_XRate and m_YRate in InitializeBitmap, and
        /// its OnPaintEvent is routed to Event_PictureBox_OnPaintEvent.
        /// </summary>
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox;
        private MenuItem menuItem_ViewItem;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base form
            // dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStakeoutMeasureForm));
            this.pictureBox = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.menuItem_ViewItem = new System.Windows.Forms.MenuItem();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.pictureBox);
            this.panel_Top.Controls.SetChildIndex(this.panel_Back, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Message, 0);
            this.panel_Top.Controls.SetChildIndex(this.pictureBox, 0);
            this.panel_Top.Controls.SetChildIndex(this.button_View, 0);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_ViewItem);
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox_OnPaintEvent);
            // 
            // menuItem_ViewItem
            // 
            resources.ApplyResources(this.menuItem_ViewItem, "menuItem_ViewItem");
            this.menuItem_ViewItem.Click += new System.EventHandler(this.menuItem_ViewItem_Click);
            // 
            // BaseStakeoutMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseStakeoutMeasureForm";
            this.TSModeEnabled = true;
            this.ViewMsrType = ObveDex.Mobile.App.ViewMsrControl.ViewType.Stakeout;
            this.ButtonViewClick += new System.EventHandler(this.form_ButtonView_Click);
            this.MeasureDataRecv += new ObveDex.Mobile.App.BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ã‚¹ãƒ†ãƒ¼ã‚·ãƒ§ãƒ³çµæžœé¸æŠž
        /// <summary>
        /// ã‚¹ãƒ†ãƒ¼ã‚·ãƒ§ãƒ³åˆ—ã‚’é¸æŠž
        /// </summary>
        public SurveyCoordinate Coordinate
        {
            // The first assignment creates the calculator from the current Station, so Station
            // must already be set. Later assignments reuse the calculator, updating its target and
            // then re-reading the station.
            set
            {
                if (this.m_StakeoutCalc == null)
                {
                    this.m_StakeoutCalc = new CalcStakeout(this.Station, value.Coordinate);
                }
                else
                {
                    this.m_StakeoutCalc.CoordStakeout = value.Coordinate;
                    this.m_StakeoutCalc.SetStation(this.Station);

                }
                // A target with a height turns on slot 3 of page 1 so the up/down offset can be
                // shown; this setter never switches that slot off.
                if (value.Coordinate.Z != Distance.DataEmpty)
                {
                    ListData[1].ListViewType[(int)MeasureDataTool.ItemPos.Item3] = MeasureDataTool.MeasureViewType.Stakeout_temp;

                }
                m_CoordStakeout = value;
                // Clears the labels and the base data without the flag passed by the public Clear,
                // then returns the view to page 4 with the bubble hidden.
                Clear(false, true);
                SetCoordForDebug(value.Coordinate);
            }
            get
            {
                return m_CoordStakeout;
            }
        }

        /// <summary>
        /// Read by CheckStakeoutMsrOK each time it runs, so a change takes effect on the next
        /// check.
        /// </summary>
        public bool CheckDimention
        {
            set
            {
                m_CheckDimention = value;
            }
            get
            {
                return m_CheckDimention;
            }
        }

        /// <summary>
        /// benchmarkã¨ã®æ¸¬å®šå€¤ã‚’ãƒã‚§ãƒƒã‚¯ã™ã‚‹
        /// </summary>
        /// <returns>âˆš</returns>
        protected bool CheckStakeoutMsrOK()
        {
            // The one-argument overload always asks the user before failing an out-of-tolerance
            // point.
            return CheckStakeoutMsrOK(true);

        }

        /// <summary>
        /// benchmarkã¨ã®æ¸¬å®šå€¤ã‚’ãƒã‚§ãƒƒã‚¯ã™ã‚‹
        /// </summary>
        /// <param name="message">è­¦å‘Šè¡¨ç¤ºã™ã‚‹ã‹</param>
        /// <returns>âˆš</returns>
        protected bool CheckStakeoutMsrOK(bool message)
        {
            // Builds the measured target point from the Station and the latest raw data. It is
            // passed second; the stakeout target goes first, as the point the measurement is
            // compared against.
            Coordinate targetPt = Station.GetTargetCoordinate(TSRawData);
            return CheckMsrOK(Coordinate.Coordinate, targetPt, CheckDimention, message);
        }

        /// <summary>
        /// ãƒã‚§ãƒƒã‚¯åº§æ¨™ã¨æ¸¬å®šåº§æ¨™ã‚’æ¯”è¼ƒã—ã€å·®åˆ†ãŒè¨±å®¹ç¯„å›²å†…ã‹ã©ã†ã‹ã‚’åˆ¤æ–­
        /// </summary>
        /// <param name="targetPt">èª¿æŸ»ã—ãŸã„åº§æ¨™å€¤</param>
        /// <param name="coordSrv">æ¸¬å®šã—ãŸåº§æ¨™å€¤</param>
        /// <param name="message">è­¦å‘Šè¡¨ç¤ºã™ã‚‹ã‹</param>
        /// <returns>âˆš</returns>
        static private bool CheckMsrOK(Coordinate targetPt, Coordinate coordSrv, bool mode, bool message)
        {
            // æ°´å¹³è·é›¢ã‚’è¨ˆç®—
            Distance diffHD = targetPt.CalcHorizontalDistance(coordSrv);
            // A Coordinate is reused only as a holder. N carries the rounded horizontal distance,
            // E is marked empty, and Z carries the rounded absolute height difference.
            Coordinate diffPos = new Coordinate();
            // For example, a target at (100, 200, 10) and a measured point at (100.03, 200.04,
            // 10.02) give N = 0.05 and, after the abs in the Z step, Z = 0.02.
            diffPos.N = RoundCalc.Round(diffHD);
            diffPos.E = Distance.DataEmpty;
            if (mode)
            {
                // If either point lacks a height, mode is turned off and the check falls back to
                // CheckXY, so a missing Z never fails the height test.
                if (targetPt.Z.HasValue && coordSrv.Z.HasValue)
                {
                    diffPos.Z = targetPt.Z - coordSrv.Z;
                    diffPos.Z = (Distance)Math.Abs(diffPos.Z);
                    diffPos.Z = RoundCalc.Round(diffPos.Z);
                }
                else
                    mode = false;
            }

            // Both paths read fresh tolerances from storage instead of m_Prm, so they use whatever
            // is saved at the moment of the check.
            if (mode)
                return CheckXYZ(diffPos, message);
            else
                return CheckXY(diffPos, message);
        }

        /// <summary>
        /// Decision table. With an active XY tolerance (non-zero, non-empty), a point within XY
        /// passes if ToleranceZ is 0 or Z is within it, and otherwise raises the Z question. A
        /// point outside XY raises the XY question when Z is within or ToleranceZ is 0, and the XYZ
        /// question otherwise. When message is false, each of these cases returns false without a
        /// prompt; when it is true, answering Yes accepts the point.
        /// </summary>
        static private bool CheckXYZ(Coordinate diffPos, bool message)
        {
            // æœ¬è¨­å®šã«å¾“ã£ã¦åå·®ã‚’åˆ¤æ–­
            StakeoutPrmIO prmIO = new StakeoutPrmIO();
            prmIO.Read();

            // XYè¨±å®¹ç¯„å›²è¨­å®š
            if (prmIO.ToleranceXY != 0 && prmIO.ToleranceXY != Distance.DataEmpty)
            {
                // Example: ToleranceXY 0.03 and ToleranceZ 0.02 with N 0.02 and Z 0.05 gives the
                // Z-over question. With N 0.05 and Z 0.01 the XY-over question is asked below.
                if (diffPos.N <= prmIO.ToleranceXY)
                {
                    // Zè¨±å®¹ç¯„å›²ãŒç„¡åŠ¹
                    if (prmIO.ToleranceZ == 0)
                        return true;

                    //åå·®ã‚’å¤–ã‚Œã¦ã„ãªã„å ´åˆ
                    if (diffPos.Z <= prmIO.ToleranceZ)
                        return true;
                    else
                    {
                        if (message)
                        {
                            // Z comparison error
                            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_ZOver, MessageBoxIcon.Question))
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // A ToleranceZ of 0 is treated as "height within", so only the XY miss is
                    // reported.
                    if ((diffPos.Z <= prmIO.ToleranceZ) || (prmIO.ToleranceZ == 0))
                    {
                        if (message)
                        {
                            // XY comparison error
                            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_XYOver, MessageBoxIcon.Question))
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (message)
                        {
                            // Both XY and height are out of range, so a single combined question
                            // is asked.
                            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_XYZOver, MessageBoxIcon.Question))
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Zè¨±å®¹ç¯„å›²è¨­å®šãŒæœ‰åŠ¹
                if ((prmIO.ToleranceZ != 0) && (prmIO.ToleranceZ != Distance.DataEmpty))
                {
                    // Without an XY tolerance only the height is judged, and only when ToleranceZ
                    // is set.
                    if (diffPos.Z <= prmIO.ToleranceZ)
                    {
                        return true;
                    }
                    else
                    {
                        if (message)
                        {
                            // Z comparison error
                            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_ZOver, MessageBoxIcon.Question))
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Neither tolerance is set, so any point passes.
                return true;
            }
        }

        // XY ãƒã‚§ãƒƒã‚¯
        static private bool CheckXY(Coordinate diffPos, bool message)
        {
            // æœ¬è¨­å®šã«å¾“ã£ã¦åå·®ã‚’åˆ¤æ–­
            StakeoutPrmIO prmIO = new StakeoutPrmIO();
            // A ToleranceXY of zero or DataEmpty disables the check, and every point passes.
            // Otherwise the rounded horizontal distance in N is compared with the tolerance, and E
            // and Z are ignored.
            prmIO.Read();

            // è¨±å®¹ç¯„å›²è¨­å®šãŒç„¡åŠ¹
            if (prmIO.ToleranceXY == 0 || prmIO.ToleranceXY == Distance.DataEmpty)
            {
                return true;
            }

            //åå·®ã‚’å¤–ã‚Œã¦ã„ãªã„å ´åˆ
            if (diffPos.N <= prmIO.ToleranceXY)
                return true;
            else
            {
                // Out of tolerance: without a prompt the point fails; with a prompt, the user's
                // Yes accepts it.
                if (message)
                {
                    //  XY comparison error
                    if (DialogResult.Yes == MesBox.Show(Resources.QueMes_XYOver, MessageBoxIcon.Question))
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆè¡¨ç¤ºç”»é¢ã®ãƒ¢ãƒ¼ãƒ‰
        /// <summary>
        /// ã‚¹ãƒ†ã‚¤ã‚¢ã‚¦ãƒˆè¡¨ç¤ºç”»é¢ã®ãƒ¢ãƒ¼ãƒ‰
        /// </summary>
        internal bool StakeoutDiffViewMode
        {
            // Set only by AddUserPage in this class. It is read by GetMsrDataIndex and
            // View_DiffHA, so changing it later does not rebuild the slot layout already placed in
            // ListData[1].
            set
            {
                m_StakeoutDiffViewMode = value;
            }

            get
            {
                return m_StakeoutDiffViewMode;
            }
        }
        #endregion

        /// <summary>åŸºæº–ç‚¹ä¸€è¦§ç”»é¢ã‹ã‚‰è¨­å®šç”»é¢ã‚’èµ·å‹•ã•ã›ãŸï¼ˆãã®å¾Œã®å‡¦ç†ã®åˆ†å²ï¼‰ </summary>
        /// <remarks>ãƒˆãƒ©ãƒƒã‚­ãƒ³ã‚°ç”»é¢ã‹ã‚‰ãƒ•ãƒ©ã‚°ã ã‘å¤‰æ›´ã—ã¾ã—ãŸ</remarks>
        public bool SettingsClick { get; set; }

        /// <summary>
        /// ãƒœã‚¿ãƒ³ã®æŠ¼ä¸‹æ™‚å‹•ä½œãŒæ¸¬å®šã®ã¿ã®ã‚¿ã‚¤ãƒ—ã®ãƒ•ãƒ©ã‚°
        /// </summary>
        public bool IsButtonTypeOnlyOK { get; set; }

        /// <summary>
        /// ãƒœã‚¿ãƒ³ã®æŠ¼ä¸‹æ™‚å‹•ä½œãŒè¨˜éŒ²ã®ã¿ã®ã‚¿ã‚¤ãƒ—ã®ãƒ•ãƒ©ã‚°
        /// </summary>
        public bool IsButtonTypeOnlyRecord
        {
            get
            {
                return m_IsButtonTypeOnlyRecord;
            }

            set
            {
                m_IsButtonTypeOnlyRecord = value;
            }
        }

        /// <summary>
        /// ç”»é¢åˆæœŸåŒ–å…¨ä½“ãŒé‡ã„ãŸã‚ã‚¹ãƒ†ãƒ¼ã‚·ãƒ§ãƒ³ç”¨ã®ã‚¿ã‚¤ãƒˆãƒ«å‡¦ç†ã®ã¿åˆ†é›¢
        /// </summary>
        protected virtual void OnInitStakeoutTitles()
        {
            // Empties the stakeout title table, then registers eight titles. TitleStakeout later
            // looks up these entries when AddUserPage and View_StakeoutDiff label the slots.
            MeasureTitleTool.ClearStakeout();
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_dHA, Resources.Items_dHA);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.HD, Resources.Items_HD);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Front, Resources.Stakeout_Front);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Back, Resources.Stakeout_Back);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Left, Resources.Stakeout_Left);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Right, Resources.Stakeout_Right);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Up, Resources.Stakeout_Up);
            MeasureTitleTool.AddStakeout(MeasureDataTool.Title.Stakeout_Down, Resources.Stakeout_Down);
        }

        /// <summary>
        /// Ignores both arguments and always starts at PageAdd0 in Stakeout mode.
        /// </summary>
        protected override void OnFindFirstPage(MeasureDataTool.MeasurePageIndexType page, MeasureItemPrmIO.ModeType typeVisible)
        {
            base.OnFindFirstPage(MeasureDataTool.MeasurePageIndexType.PageAdd0, MeasureItemPrmIO.ModeType.Stakeout);
        }

        protected override void OnReadViewItems(int index, MeasureDataTool output, MeasureItemPrmIO.ModeType typeVisible)
        {
            // The mode argument is replaced with Stakeout, so stakeout item-visibility settings
            // are always the ones read.
            base.OnReadViewItems(index, output, MeasureItemPrmIO.ModeType.Stakeout);
        }

        #region å¤–éƒ¨IFã®å‡¦ç†å®Œäº†ã‚’è¦æ±‚
        /// <summary>
        /// æ°´å¹³è§’æº–å‚™å®Œäº†
        /// </summary>
        protected override void OnAngleChanged()
        {
            // Also called directly by the target-height handler to force a recalculation. In
            // designer mode, and when the debug setting selects DebugWay.Debug, nothing is updated
            // here.
            try
            {
                if (DesignSupport.IsDesignMode) { return; }
                if (m_DebugPrmIO.CommWay == DebugWay.Debug)
                {
                    //ç„¡å‡¦ç†
                }
                else
                {
                    TSControl.TMeasureAngleData angle = tsControl.MeasureAngleData;
                    // The latest horizontal and vertical angles are copied into the shared
                    // TSRawData before any recalculation reads it.
                    TSRawData.SetAngle(angle.HA, angle.VA);

                    // Results are recomputed only when CheckAngleReDraw reports a redraw and the
                    // instrument has a known N and E, since the differences cannot be located
                    // without the instrument position.
                    if (CheckAngleReDraw(true) == true)
                    {
                        if (Station.InstrumentCoordinate.N != Distance.DataEmpty)
                        {
                            if (Station.InstrumentCoordinate.E != Distance.DataEmpty)
                            {
                                CalcAll(TSRawData);

                                SetDataString();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// Page 0 is filled before page 1. View_StakeoutDiff refreshes m_StakeoutBF, which
        /// LumiguideSwitchNormal reads next, and Lumiguide is driven only when a slope distance
        /// exists. When a slope distance is present the calculator is used without a null check, so
        /// Coordinate must have been set.
        /// </summary>
        private void CalcAll(TSRawData tsRawData)
        {
            View_DiffHA(tsRawData, 0);
            View_StakeoutDiff(tsRawData, 1);

            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                LumiguideSwitchNormal();
            }

            // Page 4 only rebuilds the text. Pages 5 and 6 also repaint the bubble diagram. Any
            // other page uses the base text builder on the raw data.
            if (MsrPage == 4)
            {
                CreateViewStringStakeout();
            }
            else if (MsrPage == 5 || MsrPage == 6)
            {
                CreateViewStringStakeout();
                pictureBox.Invalidate();

            }
            else
            {
                CreateViewString(tsRawData);
            }
        }

        #region views
        /// <summary>
        /// Writes nothing unless a calculator exists and the target has N and E, and nothing when
        /// index falls outside ListData.
        /// </summary>
        private void View_DiffHA(TSRawData tsRawData, int index)
        {
            if (m_StakeoutCalc != null)
            {
                if (m_StakeoutCalc.CoordStakeout.N != Distance.DataEmpty)
                {
                    if (m_StakeoutCalc.CoordStakeout.E != Distance.DataEmpty)
                    {
                        Angle diffHA = m_StakeoutCalc.CalcDiffHA(tsRawData);

                        if (0 <= index && index < this.ListData.Count)
                        {
                            // The sign picks the direction type and the magnitude is displayed.
                            // For example, a difference of -0.5 is stored as 0.5 with
                            // Stakeout_dHA_Right, while 0.5 keeps Stakeout_dHA_Left.
                            if (diffHA < 0.0)
                            {
                                diffHA *= -1.0;

                                ListData[index].ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Stakeout_dHA_Right;
                                // In diff layout the next page gets the same direction and value
                                // in slot 1; index + 1 is not range-checked, and with index 0 it
                                // is page 1.
                                if (StakeoutDiffViewMode)
                                {
                                    ListData[index + 1].ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Stakeout_dHA_Right;
                                }
                            }
                            else
                            {
                                ListData[index].ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Stakeout_dHA_Left;
                                if (StakeoutDiffViewMode)
                                {
                                    ListData[index + 1].ListViewType[(int)MeasureDataTool.ItemPos.Item1] = MeasureDataTool.MeasureViewType.Stakeout_dHA_Left;
                                }
                            }

                            ListData[index].SetMsrData((int)MeasureDataTool.ItemPos.Item1, diffHA);
                            if (StakeoutDiffViewMode)
                            {
                                ListData[index + 1].SetMsrData((int)MeasureDataTool.ItemPos.Item1, diffHA);
                            }

                            // Slot 2 of page 0 takes the calculator's horizontal distance, read
                            // right after CalcDiffHA.
                            ListData[index].SetMsrData((int)MeasureDataTool.ItemPos.Item2, m_StakeoutCalc.HolizontalDistance);

                            SetMsrData_HA(index, m_StakeoutCalc.HorizontalAngle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ãƒ•ãƒ­ãƒ³ãƒˆ,ãƒãƒƒã‚¯,ãƒ¬ãƒ•ãƒˆ,ãƒ©ã‚¤ãƒˆtypeæƒ…å ±ã‚’è¨ˆç®—ã™ã‚‹
        /// </summary>
        private void View_StakeoutDiff(TSRawData tsRawData, int index)
        {
            // The three offsets go into consecutive slots starting at Item1, or at Item2 in diff
            // layout; this relies on the ItemPos values being consecutive integers.
            int eIndex = GetMsrDataIndex();

            // Before any distance exists, the slots get Left/Front/Up titles with empty values, so
            // the layout is shown without numbers.
            if (tsRawData.SlopeDistance == Distance.DataEmpty)
            {
                ListData[index].ListTitleF1[eIndex] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Left);
                ListData[index].ListTitleF2[eIndex] = MeasureDataTool.Title.Stakeout_Left;
                ListData[index].ListViewType[eIndex] = MeasureDataTool.MeasureViewType.Stakeout_Left;

                ListData[index].ListTitleF1[eIndex + 1] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Front);
                ListData[index].ListTitleF2[eIndex + 1] = MeasureDataTool.Title.Stakeout_Front;
                ListData[index].ListViewType[eIndex + 1] = MeasureDataTool.MeasureViewType.Stakeout_Front;

                ListData[index].ListTitleF1[eIndex + 2] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Up);
                ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.Stakeout_Up;
                ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.Stakeout_Up;

                ListData[index].SetMsrData(eIndex, Distance.DataEmpty);
                ListData[index].SetMsrData(eIndex + 1, Distance.DataEmpty);
                ListData[index].SetMsrData(eIndex + 2, Distance.DataEmpty);
            }
            else
            {
                // The millimetre copies are taken before the signs below are flipped, so
                // m_StakeoutRL and m_StakeoutBF keep their direction for the bubble and the
                // Lumiguide. For example, a Width of -0.0234 stores -23, since the cast truncates
                // toward zero, and the display shows Right 0.0234.
                m_StakeoutCalc.CalcDiff(tsRawData);

                m_StakeoutRL = (int)(m_StakeoutCalc.Width * 1000);
                m_StakeoutBF = (int)(m_StakeoutCalc.Length * 1000);

                if (0 <= index && index < this.ListData.Count)
                {
                    // å·¦å³åå·®è¨ˆç®—
                    if (m_StakeoutCalc.Width >= 0.0)
                    {
                        // å·¦åå·®
                        ListData[index].ListTitleF1[eIndex] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Left);
                        ListData[index].ListTitleF2[eIndex] = MeasureDataTool.Title.Stakeout_Left;
                        ListData[index].ListViewType[eIndex] = MeasureDataTool.MeasureViewType.Stakeout_Left;
                    }
                    else
                    {
                        // å³åå·®
                        ListData[index].ListTitleF1[eIndex] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Right);
                        ListData[index].ListTitleF2[eIndex] = MeasureDataTool.Title.Stakeout_Right;
                        ListData[index].ListViewType[eIndex] = MeasureDataTool.MeasureViewType.Stakeout_Right;
                        // The calculator's own Width is overwritten with its magnitude.
                        // OnSoundMeasure squares Width and Length, so it is unaffected by this
                        // sign change.
                        m_StakeoutCalc.Width *= -1.0;
                    }
                    ListData[index].SetMsrData(eIndex, m_StakeoutCalc.Width);

                    // å‰å¾Œåå·®è¨ˆç®—
                    if (m_StakeoutCalc.Length >= 0.0)
                    {
                        // å‰åå·®
                        ListData[index].ListTitleF1[eIndex + 1] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Front);
                        ListData[index].ListTitleF2[eIndex + 1] = MeasureDataTool.Title.Stakeout_Front;
                        ListData[index].ListViewType[eIndex + 1] = MeasureDataTool.MeasureViewType.Stakeout_Front;
                    }
                    else
                    {
                        // å¾Œåå·®
                        ListData[index].ListTitleF1[eIndex + 1] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Back);
                        ListData[index].ListTitleF2[eIndex + 1] = MeasureDataTool.Title.Stakeout_Back;
                        ListData[index].ListViewType[eIndex + 1] = MeasureDataTool.MeasureViewType.Stakeout_Back;
                        m_StakeoutCalc.Length *= -1.0;
                    }
                    ListData[index].SetMsrData(eIndex + 1, m_StakeoutCalc.Length);

                    // ä¸Šä¸‹åå·®è¨ˆç®—
                    Distance diffupdown = m_StakeoutCalc.DiffUpDown;
                    // A target without a height gives an empty up/down value, so the third slot is
                    // hidden with no title.
                    if (diffupdown == Distance.DataEmpty)
                    {
                        ListData[index].ListTitleF1[eIndex + 2] = String.Empty;
                        ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.None;
                        ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.None;
                    }
                    else if (diffupdown >= 0.0)
                    {
                        // ä¸Šåå·®
                        ListData[index].ListTitleF1[eIndex + 2] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Up);
                        ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.Stakeout_Up;
                        ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.Stakeout_Up;
                    }
                    else
                    {
                        // ä¸‹åå·®
                        ListData[index].ListTitleF1[eIndex + 2] = MeasureTitleTool.TitleStakeout(MeasureDataTool.Title.Stakeout_Down);
                        ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.Stakeout_Down;
                        ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.Stakeout_Down;
                        // Negative means below the target: the Down type is chosen and the
                        // magnitude is stored.
                        diffupdown *= -1.0;
                    }
                    ListData[index].SetMsrData(eIndex + 2, diffupdown);
                }
            }
        }

        /// <summary>
        /// X,Y,é«˜ã•ã®åå·®è¨ˆç®—
        /// </summary>
        private void View_CoordDiff(TSRawData tsRawData, int index)
        {
            if (m_StakeoutCalc != null)
            {
                if (m_StakeoutCalc.CoordStakeout.N != Distance.DataEmpty)
                {
                    if (m_StakeoutCalc.CoordStakeout.E != Distance.DataEmpty)
                    {
                        Coordinate stakeout1 = m_StakeoutCalc.CoordStakeout;
                        Coordinate rsltPt = Station.GetTargetCoordinate(tsRawData);

                        Coordinate diff = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
                        if (rsltPt.IsExist2D())
                            diff = rsltPt - stakeout1;
                        else
                            diff = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);

                        int eIndex = (int)MeasureDataTool.ItemPos.Item1;

                        if (tsRawData.SlopeDistance == Distance.DataEmpty)
                        {
                            ListData[index].ListTitleF1[eIndex] = AppResources.GetLabelFirstDiff();
                            ListData[index].ListTitleF2[eIndex] = MeasureDataTool.Title.dX;
                            ListData[index].ListViewType[eIndex] = MeasureDataTool.MeasureViewType.Distance;

                            ListData[index].ListTitleF1[eIndex + 1] = AppResources.GetLabelSecondDiff();
                            ListData[index].ListTitleF2[eIndex + 1] = MeasureDataTool.Title.dY;
                            ListData[index].ListViewType[eIndex + 1] = MeasureDataTool.MeasureViewType.Distance;

                            ListData[index].ListTitleF1[eIndex + 2] = AppResources.GetLabelThirdDiff();
                            ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.dZ;
                            ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.Distance;

                            ListData[index].SetMsrData(eIndex, Distance.DataEmpty);
                            ListData[index].SetMsrData(eIndex + 1, Distance.DataEmpty);
                            ListData[index].SetMsrData(eIndex + 2, Distance.DataEmpty);
                        }
                        else
                        {
                            if (0 <= index && index < this.ListData.Count)
                            {
                                ListData[index].ListTitleF1[eIndex] = AppResources.GetLabelFirstDiff();
                                ListData[index].ListTitleF2[eIndex] = MeasureDataTool.Title.dX;
                                ListData[index].ListViewType[eIndex] = MeasureDataTool.MeasureViewType.Distance;
                                ListData[index].SetMsrData(eIndex, AppResources.GetCoordinateFirst(diff));

                                ListData[index].ListTitleF1[eIndex + 1] = AppResources.GetLabelSecondDiff();
                                ListData[index].ListTitleF2[eIndex + 1] = MeasureDataTool.Title.dY;
                                ListData[index].ListViewType[eIndex + 1] = MeasureDataTool.MeasureViewType.Distance;
                                ListData[index].SetMsrData(eIndex + 1, AppResources.GetCoordinateSecond(diff));

                                if (diff.Z.HasValue == true)
                                {
                                    ListData[index].ListTitleF1[eIndex + 2] = AppResources.GetLabelThirdDiff();
                                    ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.dZ;
                                    ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.Distance;
                                }
                                else
                                {
                                    ListData[index].ListTitleF1[eIndex + 2] = string.Empty;
                                    ListData[index].ListTitleF2[eIndex + 2] = MeasureDataTool.Title.None;
                                    ListData[index].ListViewType[eIndex + 2] = MeasureDataTool.MeasureViewType.None;
                                }
                                ListData[index].SetMsrData(eIndex + 2, AppResources.GetCoordinateThird(diff));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// ãƒžãƒ«ãƒã‚µãƒ¼ãƒ“ã‚¹ã‚µãƒœãƒ¼ãƒˆ
        /// </summary>
        /// <returns>ãƒ‡ãƒ¼ã‚¿èª­è¾¼ã¿ä½ç½®ã®é¸æŠž</returns>
        private int GetMsrDataIndex()
        {
            // In diff layout slot 1 of page 1 holds the angle difference, so the offsets start one
            // slot later.
            int eIndex = (int)MeasureDataTool.ItemPos.Item1;

            if (StakeoutDiffViewMode)
            {
                eIndex = (int)MeasureDataTool.ItemPos.Item2;
            }
            else
            {
                eIndex = (int)MeasureDataTool.ItemPos.Item1;
            }
            return eIndex;
        }

        /// <summary>
        /// Copies the user page data into the display list first, then draws the titles and icons
        /// from it.
        /// </summary>
        private void CreateViewStringStakeout()
        {
            // ç”»é¢ã«æãpageçš„ãªdata
            UserAddPageDataToListDspData();

            // 4ä¸Šæ®µ
            SetTitleString(true);
            SetTitleIcon();
        }

        #region ç”»é¢è¡¨ç¤ºæ™‚ã€æ¸¬å®šå®Œæˆæ™‚ã€æ¸¬å®šãƒœã‚¿ãƒ³ç”¨ã‚¤ãƒ™ãƒ³ãƒˆå‡¦ç† 

        protected override void OnActivated()
        {
            try
            {
                // The calculator is repointed at the current Station before the base activation
                // runs. This throws if Coordinate was never set, and the catch below shows the
                // error.
                m_StakeoutCalc.SetStation(Station);
                base.OnActivated();
                m_DebugPrmIO.Read();

                // m_Block suppresses comboBoxAverageCount_Validated while the control is refilled
                // from stored settings, so loading a value does not write it straight back.
                m_Block = true;

                //ç·Šæ€¥æ™‚ã«åˆ·æ–°ã™ã‚‹
                TargetSetData targetSetData = TargetSetReg.ReadCurrent();
                ViewControl.ControlAverageCount.ReadStack();
                ViewControl.ControlAverageCount.Control.Data = targetSetData.AverageCount;

                //Z=iINST
                if (Station.InstrumentCoordinate.Z != Distance.DataEmpty)
                {
                    // When the instrument height is known but the stakeout target has no height,
                    // the target-height control and its label are hidden.
                    if (Coordinate.Coordinate.Z == Distance.DataEmpty)
                    {
                        ViewControl.ControlTargetHeight.Visible = false;
                        ViewControl.ControlTargetHeightLabel.Visible = false;
                    }
                }
                m_Block = false;

                // ãƒ‡ãƒ¼ã‚¿æ›´æ–°ã‚’è¡Œã†
                m_Prm.Read();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        protected override void OnButtonMsrClick(object sender, EventArgs e)
        {
            // Runs only from the stopped state. With averaging on, old values are cleared while
            // the current page is kept; from page 4 the form moves to page 5 and shows the bubble
            // diagram. The base click handler always runs afterwards.
            if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Stop)
            {
                if (this.TargetSetData.AverageCount != 0)
                {
                    Clear(true, false);
                }
                if (MsrPage == 4)
                {
                    MoveMeasurePage(5);
                    InitListMsrTypeBuff();
                    pictureBox.Visible = true;
                    ViewControl.ControlView.Visible = true;
                }
            }

            base.OnButtonMsrClick(sender, e);
        }

        /// <summary>
        /// æ¸¬å®šå®Œæˆæ™‚ã€å¤–éƒ¨ã‹ã‚‰ç¶™æ‰¿
        /// </summary>
        protected override void OnSoundMeasure()
        {
            // When near sound is enabled and the horizontal distance to the target is within
            // NearRange, the stakeout sound plays instead of the base sound. For example,
            // NearRange 0.1 with Length 0.06 and Width 0.08 gives 0.1, which plays the stakeout
            // sound and returns.
            try
            {
                if (m_Prm.UseNearSound)
                {
                    if (m_StakeoutCalc != null)
                    {
                        if (m_StakeoutCalc.Length != Distance.DataEmpty)
                        {
                            if (m_Prm.NearRange >= Math.Sqrt(m_StakeoutCalc.Length * m_StakeoutCalc.Length + m_StakeoutCalc.Width * m_StakeoutCalc.Width))
                            {
                                Sound sound = new Sound(Sound.CommonSound.Stakeout);
                                sound.Play();
                                return;
                            }
                        }
                    }
                }

                base.OnSoundMeasure();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region bitmap
        /// <summary>
        /// The background image sets the drawing coordinate system, and the rates scale it into the
        /// picture box. For example, a picture box 120 wide over a background 240 wide gives
        /// m_XRate 0.5.
        /// </summary>
        private void InitializeBitmap()
        {
            m_ImageBack = AppResources.LoadBitMap(BitMapType.BasePointTemp_ImageBack);
            m_ImageFrame = AppResources.LoadBitMap(BitMapType.BasePointTemp_ImageFrame);
            m_ImageBubbleXY = AppResources.LoadBitMap(BitMapType.BasePointTemp_ImageBubbleXY);

            // ç”»åƒä¸Šä¸‹å·¦å³ç¸®å°çŽ‡
            m_XRate = (double)pictureBox.Width / m_ImageBack.Width;
            m_YRate = (double)pictureBox.Height / m_ImageBack.Height;

            // æ°´æº–å™¨Xä½ç½®è¡¨ç¤ºåº§æ¨™
            m_StakeoutXY.Offset(BitmapMaxWidth, BitmapMaxWidth);
            m_StakeoutXY.Offset(-(int)(m_ImageBubbleXY.Width / 2.0), -(int)(m_ImageBubbleXY.Height / 2.0));
        }
        #endregion

        #region OnComboBox event
        /// <summary>
        /// AverageCountå¤‰æ›´ã‚¤ãƒ™ãƒ³ãƒˆã€€å¹³å‡å€¤ã®å›žæ•°
        /// </summary>
        private void comboBoxAverageCount_Validated(object sender, EventArgs e)
        {
            try
            {
                // Skipped while OnActivated is loading the control; otherwise the chosen count is
                // saved to TargetSetData and the registry, and the control's stack is written.
                if (m_Block == false)
                {

                    this.TargetSetData.AverageCount = ViewControl.ControlAverageCount.Control.Data;
                    TargetSetReg.WriteCurrent(this.TargetSetData);
                    ViewControl.ControlAverageCount.WriteStack();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ç›®æ¨™ã®é«˜ã•å¤‰æ›´ã‚¤ãƒ™ãƒ³ãƒˆ
        /// </summary>
        private void comboBoxTargetHeight_Validated(object sender, EventArgs e)
        {
            // The new height is applied to the shared raw data, and OnAngleChanged recomputes
            // every page with it.
            try
            {
                // ç›®æ¨™é«˜ã•ã®æ³¨å…¥
                TSRawData.SetTargetHeight(ViewControl.ControlTargetHeight.Data);
                OnAngleChanged();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region è¡¨ç¤º
        private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            try
            {
                // Incoming data is ignored unless IsMeasureing reports measuring, so late data
                // after a stop does not refresh the pages.
                if (IsMeasureing())
                {
                    CalcAll(e.TSRawData);
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Reads the debug settings on every call. Debug communication and data-recorder mode count
        /// as measuring regardless of the instrument's distance status.
        /// </summary>
        private bool IsMeasureing()
        {
            DebugPrmIO prmIO = new DebugPrmIO();
            prmIO.Read();

            if (prmIO.CommWay == DebugWay.Debug)
            {
                return true;
            }

            if (TSControl.IsDataRecorderMode)
            {
                return true;
            }
            else if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
            {
                return true;
            }

            return false;
        }

        private void Event_PictureBox_OnPaintEvent(Graphics grp, PaintEventArgs e)
        {
            try
            {
                // Background and frame are drawn at the origin. The bubble is drawn at its centred
                // position plus the deviation offset, and only once a slope distance exists.
                Point p = new Point(0, 0);
                DrawImage(grp, m_ImageBack, p);
                DrawImage(grp, m_ImageFrame, p);

                Size offset = GetGraphicOffset(m_ImageBubbleXY);
                Point ptBubbleXY = this.m_StakeoutXY;
                ptBubbleXY.X += offset.Width;
                ptBubbleXY.Y += offset.Height;
                if (TSRawData.SlopeDistance != Distance.DataEmpty)
                {
                    DrawImage(grp, m_ImageBubbleXY, ptBubbleXY);
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Scales both position and size from background pixels into the picture box. For example,
        /// at rate 0.5 a 20-pixel bubble at (40, 40) draws 10 pixels wide at (20, 20).
        /// </summary>
        private void DrawImage(Graphics grp, System.Drawing.Image image, Point pos)
        {
            //æç”»çŸ©å½¢
            Rectangle imgRect = new Rectangle((int)(pos.X * m_XRate), (int)(pos.Y * m_YRate), (int)(image.Width * m_XRate), (int)(image.Height * m_YRate));

            DrawImage(grp, image, imgRect);
        }

        private void DrawImage(Graphics grp, System.Drawing.Image image, Rectangle imgRect)
        {
            ImageAttributes ia;

            //å±žæ€§ã®è¨­å®š
            ia = new ImageAttributes();
            // The low and high color keys are the same color, so only pixels exactly matching the
            // image's top-left pixel are drawn transparent.
            ia.SetColorKey(
                BackgroundImageColor(image),
                BackgroundImageColor(image));

            //æç”»
            grp.DrawImage(image,
                            imgRect,
                            0,
                            0,
                            image.Width,
                            image.Height,
                            GraphicsUnit.Pixel,
                            ia);
        }

        //èƒŒæ™¯è‰²ã‚’å–å¾—
        private Color BackgroundImageColor(System.Drawing.Image image)
        {
            // Copies the image into a Bitmap just to read pixel (0, 0), then disposes the copy. It
            // runs twice for each image drawn.
            Bitmap bmp = new Bitmap(image);
            Color color = bmp.GetPixel(0, 0);
            bmp.Dispose();

            return color;
        }

        private Size GetGraphicOffset(System.Drawing.Image image)
        {
            Distance maxTolerance;
            // Without an XY tolerance the diagram uses a default of 0.5 as its scale.
            if (m_Prm.ToleranceXY == 0 || m_Prm.ToleranceXY == Distance.DataEmpty)
            {
                maxTolerance = 0.5;
            }
            else
            {
                maxTolerance = m_Prm.ToleranceXY;
            }

            int maxScaleXY;
            int dataBF, dataRL;

            // æ°´æº–å™¨ã®æœ€å¤§ç›®ç››è¡¨[mm]
            maxScaleXY = (int)(maxTolerance * 1000 * 50 / 25);

            dataBF = m_StakeoutBF;
            dataRL = m_StakeoutRL;

            // Clamps the offsets so the drawn bubble cannot leave the frame.
            Max(ref dataBF, ref dataRL, maxScaleXY);

            Size offsetPt = new Size();
            if (maxScaleXY != 0)
            {
                // Height is negated, so a positive front offset moves the bubble up. For example,
                // BF 30 and RL -15 at scale 60 give Height -25 and Width -12, with integer
                // division truncating -12.5.
                offsetPt.Height = -50 * dataBF / maxScaleXY;
                offsetPt.Width = BitmapMaxWidth * dataRL / maxScaleXY;
            }
            else
            {
                offsetPt.Height = 0;
                offsetPt.Width = 0;
            }

            // Positive pixel offsets are pushed one pixel further; zero and negative offsets are
            // left as computed.
            if (offsetPt.Width > 0)
            {
                offsetPt.Width += 1;
            }
            if (offsetPt.Height > 0)
            {
                offsetPt.Height += 1;
            }

            return offsetPt;
        }

        private void Max(ref int dataBF, ref int dataRL, int maxScaleXY)
        {
            // The limit shrinks by the bubble radius in scale units. For example, scale 60 with a
            // 20-pixel bubble gives 60 - 60*10/50 = 48, which maps to a 40-pixel centre shift, and
            // adding the 10-pixel radius reaches exactly the 50-pixel edge.
            int bubbleRadius = (int)(m_ImageBubbleXY.Width / 2.0);
            int maxScale = maxScaleXY - maxScaleXY * bubbleRadius / BitmapMaxWidth;

            // Any offset at or beyond the limit is set to the limit with its sign kept; for
            // example, 75 becomes 48 and -75 becomes -48.
            if (Math.Abs(dataBF) >= maxScale)
            {
                if (dataBF < 0)
                {
                    dataBF = -1 * maxScale;
                }
                else
                {
                    dataBF = maxScale;
                }
            }

            if (Math.Abs(dataRL) >= maxScale)
            {
                if (dataRL < 0)
                {
                    dataRL = -1 * maxScale;
                }
                else
                {
                    dataRL = maxScale;
                }
            }
        }
        #endregion

        #region ãƒœã‚¿ãƒ³ã‚¤ãƒ™ãƒ³ãƒˆ

        /// <summary>
        /// ãƒœã‚¿ãƒ³ï¼¯ï¼«ã‚¤ãƒ™ãƒ³ãƒˆ
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Marks the measurement as accepted, asks for a last distance stop, and ends the
                // measurement through the view control. The Lumiguide is restored afterwards by
                // form_ButtonOK_Click.
                MeasureOK = true;
                // æœ€å¾Œã®è·é›¢æ¸¬å®š
                ObveDex.Mobile.Communications.TSControl.MeasureStopDist();
                ViewControl.EndMsr(this.TargetSetData, this.ButtonOK);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// ãƒœã‚¿ãƒ³ViewæŠ¼ä¸‹ process
        /// </summary>
        private void Event_ButtonView_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the type buffer; the bubble diagram is shown only when the form is on
                // page 5.
                InitListMsrTypeBuff();
                if (MsrPage == 5)
                {
                    pictureBox.Visible = true;
                }
                else
                {
                    pictureBox.Visible = false;
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ãƒ¡ãƒ‹ãƒ¥ãƒ¼ã‚¤ãƒ™ãƒ³ãƒˆ

        private void Event_MenuItemViewItem_Click(object sender, EventArgs ex)
        {
            try
            {
                //è¡¨ç¤ºé …ç›®ã®è¨­å®š
                SetMseasureItemViewStakeout();
            }
            catch (Exception e)
            {
                UIParts.ExceptionMessage.Show(e);
            }
        }

        private void SetMseasureItemViewStakeout()
        {
            // è¡¨ç¤ºé …ç›®ç·¨é›†ç”»é¢ã¸
            using (MeasureItemSetStakeoutForm form = new MeasureItemSetStakeoutForm(MsrPage, IsVisibleCoordinatePage))
            {
                // On OK the dialog writes visibility settings into ListDspData through the same
                // list reference, then the current page is reloaded to apply them. The dialog is
                // disposed by the using block either way.
                if (DialogResult.OK == form.ShowDialog())
                {
                    // ç”»é¢å¤‰æ›´ã‚’è¡Œã†
                    List<MeasureDataTool> output = ListDspData;
                    form.GetMeasureItemVisibleInfo(ref output);

                    MoveMeasurePage(MsrPage);
                }
            }
        }
        #endregion

        /// <summary>
        /// è¡¨ç¤ºãƒªã‚»ãƒƒãƒˆ
        /// </summary>
        public void Clear()
        {
            // Full reset: labels, base data with mode true, and the view returns to page 4.
            Clear(true, true);
        }
        /// <summary>
        /// mode is handed to the base Clear; viewMode decides whether the page and the bubble are
        /// reset as well.
        /// </summary>
        private void Clear(bool mode, bool viewMode)
        {
            LabelDataClear();
            Clear(mode);
            if (viewMode)
            {
                ClearView();
            }
        }

        /// <summary>
        /// Virtual, so subclasses can change what a view reset does. The default returns to page 4
        /// and hides the bubble and the view control.
        /// </summary>
        protected virtual void ClearView()
        {
            MoveMeasurePage(4);
            InitListMsrTypeBuff();
            pictureBox.Visible = false;
            ViewControl.ControlView.Visible = false;
        }

        protected void InitListMsrTypeBuff()
        {
            // Sets every slot to None; the loop runs over the array's own length of four.
            for (int i = 0; i < m_ListMsrTypeBuff.Length; i++)
            {
                m_ListMsrTypeBuff[i] = MeasureDataTool.MeasureViewType.None;
            }
        }

        protected void SendStakeoutCommand()
        {
        }

        protected void SendStopCommand()
        {
        }
    }
}
