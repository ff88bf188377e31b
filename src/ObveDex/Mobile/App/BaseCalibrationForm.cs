/*
 * Serves as the base form for calibration screens. Its first constructor call that receives
 * CalibrationData reads localized strings from XML: the window title and OK button text go
 * straight onto the form, and the menu, help, label and message strings go into the shared
 * Resource table. Later instances skip that read and only restore the cached title. Laser pointer
 * and battery events from tsControl are passed through LoadInvoke to the form's thread and shown
 * as icons in the top panel. Protected helpers give derived forms the tilt and angle data holders,
 * angle-to-seconds conversion with range checks, title icon placement and label font sizing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    partial class BaseCalibrationForm : BaseFormNextPrevPicture
    {
        #region varible
        /// <summary>
        /// Static, so all instances in the process share it. The data constructor sets it only
        /// after every XML read returns. If a read throws, it stays false and the next instance
        /// tries the read again.
        /// </summary>
        private static bool m_ReadFlag = false;
        /// <summary>
        /// Holds the title text captured by ReadTitle. Later instances need this copy because
        /// ReadTitle runs only during the first read.
        /// </summary>
        private static string m_TitleName = string.Empty;
        /// <summary>
        /// Holds four title strings, one each for X, Y, V and H. Each starts as an empty string
        /// rather than null.
        /// </summary>
        internal class MsrTitleStr
        {
            private string m_TitleX = string.Empty;
            private string m_TitleY = string.Empty;
            private string m_TitleV = string.Empty;
            private string m_TitleH = string.Empty;
            public string TitleX
            {
                get { return m_TitleX; }
                set { m_TitleX = value; }
            }
            public string TitleY
            {
                get { return m_TitleY; }
                set { m_TitleY = value; }
            }
            public string TitleV
            {
                get { return m_TitleV; }
                set { m_TitleV = value; }
            }
            public string TitleH
            {
                get { return m_TitleH; }
                set { m_TitleH = value; }
            }
        }
        /// <summary>
        /// Created per instance and starts empty.
        /// </summary>
        internal List<MsrTitleStr> m_MsrTitleStrs = new List<MsrTitleStr>();

        /// <summary>
        /// These three data holders start as fresh instances. Derived forms reach them through the
        /// protected properties below, which can also replace them.
        /// </summary>
        private TSControl.TMeasureTiltData m_TiltData = new TSControl.TMeasureTiltData();
        private TSControl.TMeasureAngleRawData m_AngleRawData = new TSControl.TMeasureAngleRawData();
        private TSControl.TMeasureAngleData m_AngleData = new TSControl.TMeasureAngleData();
        /// <summary>
        /// Created once in Init from the form's own surface. MeasureString does not use it; it
        /// makes its own Graphics instead.
        /// </summary>
        private Graphics m_Grp;
        private Bitmap m_Bitmap;
        protected TSControl.TMeasureTiltData TiltData
        {
            get { return m_TiltData; }
            set { m_TiltData = value; }
        }
        protected TSControl.TMeasureAngleRawData AngleRawData
        {
            get { return m_AngleRawData; }
            set { m_AngleRawData = value; }
        }
        protected TSControl.TMeasureAngleData AngleData
        {
            get { return m_AngleData; }
            set { m_AngleData = value; }
        }
        protected Bitmap Bitmap
        { get { return m_Bitmap; } set { m_Bitmap = value; } }

        internal enum CalibrationType
        {
            ACV,
            X,
        }
        private CalibrationType m_CalibrationType;
        public CalibrationType CalibrationWay
        {
            get { return m_CalibrationType; }
            set { m_CalibrationType = value; }
        }
        /// <summary>
        /// Has no setter. Its value is copied from tsControl.InstInformation.TiltSensor once, in
        /// Init.
        /// </summary>
        protected TSControl.TiltSensorType TiltType
        {
            get { return m_TiltType; }
        }
        /// <summary>
        /// Is the object passed to the data constructor. It stays null when the form is built with
        /// the parameterless constructor.
        /// </summary>
        protected CalibrationData Data
        {
            get { return m_Data; }
        }

        private TSControl.TiltSensorType m_TiltType;
        private CalibrationData m_Data;
        /// <summary>
        /// -1 means the rounding step has not been worked out yet. AngleRound replaces it on first
        /// read.
        /// </summary>
        private double m_AngleRound = -1;
        /// <summary>
        /// Computed lazily and then cached. An AngleAccuracy of 1 gives 0.5, and any other value,
        /// for example 5, gives 1. GetTiltString passes this step to RoundEx for both rounding and
        /// formatting. Because it is cached, later changes to AngleAccuracy are not picked up by
        /// the same form instance.
        /// </summary>
        protected double AngleRound
        {
            get
            {
                if (m_AngleRound == -1)
                {
                    if (tsControl.InstInformation.AngleAccuracy == 1)
                    {
                        m_AngleRound = 0.5;
                    }
                    else
                    {
                        m_AngleRound = 1;
                    }
                }
                return m_AngleRound;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before Init, because Init reads tsControl and the title
        /// picture boxes that InitializeComponent creates. This constructor never reads the XML and
        /// never sets the title from m_TitleName.
        /// </summary>
        public BaseCalibrationForm()
            : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Builds the form the same way as the parameterless constructor, then stores the
        /// calibration data. It also loads localized strings, or reuses the cached title if they
        /// were already loaded.
        /// </summary>
        public BaseCalibrationForm(CalibrationData data)
            : base()
        {
            InitializeComponent();

            Init();

            m_Data = data;

            // Only the first instance built through this constructor reads the XML. Any later
            // instance reuses the static results.
            if (m_ReadFlag == false)
            {
                // XMLデータを読込
                MyXMLDocumentRead_Calibration xml = new MyXMLDocumentRead_Calibration("CommonResources");

                // Each callback receives an XmlNode and compares its Name. ReadTitle and
                // ReadButton are instance methods because they change this form. The others are
                // static and write into the process-wide Resource string table, so every later
                // form can use them.
                xml.ReadTitle(new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadTitle));
                xml.ReadData("Help", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadHelp));
                xml.ReadData("Menu", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadMenu));
                xml.ReadData("Label", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadLabel));
                xml.ReadData("Face2Label", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadFace2Label));
                xml.ReadData("Message", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadMessage));
                xml.ReadData("Button", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(ReadButton));

                // Reached only if every read above returned without throwing.
                m_ReadFlag = true;
            }
            else
            {
                // ReadTitle does not run again for this instance, so the title is copied from the
                // value cached on the first read.
                Text = m_TitleName;
            }
        }

        /// <summary>
        /// Stores a Graphics for the form and the instrument's tilt sensor type. It gives the four
        /// title icons the form's back color and loads the same EDM2 icon into each. The icons stay
        /// in the designer positions until SetTitleIcon moves them beside their labels.
        /// </summary>
        private void Init()
        {
            m_Grp = CreateGraphics();
            // Reads from tsControl.InstInformation, so tsControl must already exist, which
            // InitializeComponent guarantees.
            m_TiltType = this.tsControl.InstInformation.TiltSensor;

            pictureBox_TitleX.BackColor = this.BackColor;
            pictureBox_TitleY.BackColor = this.BackColor;
            pictureBox_TitleV.BackColor = this.BackColor;
            pictureBox_TitleH.BackColor = this.BackColor;

            pictureBox_TitleX.Icon = AppResources.LoadIcon(IconType.EDM2);
            pictureBox_TitleY.Icon = AppResources.LoadIcon(IconType.EDM2);
            pictureBox_TitleV.Icon = AppResources.LoadIcon(IconType.EDM2);
            pictureBox_TitleH.Icon = AppResources.LoadIcon(IconType.EDM2);
        }

        /// <summary>
        /// Applies one color to every panel, label, icon box and the message text box. It then
        /// resizes the OK button control through DPITool.NewSize(70, 70) and clears that button's
        /// sub-icon.
        /// </summary>
        private void SetBackColor(System.Drawing.Color color)
        {
            this.panel_Top.BackColor = color;
            this.panel_Bottom.BackColor = color;
            this.panel_Button.BackColor = color;
            this.panel_ButtonOK.BackColor = color;

            this.label_Message.BackColor = color;
            this.label_DataH.BackColor = color;
            this.label_DataV.BackColor = color;
            this.label_DataY.BackColor = color;
            this.label_DataX.BackColor = color;
            this.label_TitleY.BackColor = color;
            this.label_TitleH.BackColor = color;
            this.label_TitleV.BackColor = color;
            this.label_TitleX.BackColor = color;

            this.pictureBox_TitleH.BackColor = color;
            this.pictureBox_TitleV.BackColor = color;
            this.pictureBox_TitleY.BackColor = color;
            this.pictureBox_TitleX.BackColor = color;
            this.pictureBox_LaserPointer.BackColor = color;
            this.pictureBox_BattEx.BackColor = color;
            this.pictureBox_BattLeft.BackColor = color;
            this.pictureBox_BattRight.BackColor = color;

            this.textBox_Mes.BackColor = color;
            ButtonOK.Control.Size = DPITool.NewSize(70, 70);

            ButtonOK.IconSub = null;
        }
        #endregion

        #region XmlRead
        /// <summary>
        /// XMLタイトル読み込み用
        /// </summary>
        /// <param name="reader"></param>
        private void ReadTitle(System.Xml.XmlNode reader)
        {
            // The node's inner text becomes the window title. It is also cached statically,
            // because later instances skip this callback.
            this.Text = reader.InnerText;
            m_TitleName = this.Text;
        }

        /// <summary>
        /// XMLメニュー読み込み用
        /// </summary>
        /// <param name="reader"></param>
        public static void ReadMenu(System.Xml.XmlNode reader)
        {
            // Matches the node name exactly and case-sensitively against known menu keys. It
            // passes the whole node to Resource.SetString under the MessageIndex entry of the same
            // name. Names that match nothing are ignored.
            if (reader.Name.Equals("MenuItemEndString"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemEndString, reader);
            }
            else if (reader.Name.Equals("MenuItemEndString2"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemEndString2, reader);
            }
            else if (reader.Name.Equals("MenuItemEndString3"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemEndString3, reader);
            }
            else if (reader.Name.Equals("MenuItemString"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemString, reader);
            }
            else if (reader.Name.Equals("MenuItemString2"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemString2, reader);
            }
            else if (reader.Name.Equals("MenuItemString3"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemString3, reader);
            }
            else if (reader.Name.Equals("MenuItemString4"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemString4, reader);
            }
            else if (reader.Name.Equals("MenuItemHardwarSettings"))
            {
                Resource.SetString(Resource.MessageIndex.MenuItemHardwarSettings, reader);
            }
        }

        /// <summary>
        /// XMLヘルプ読み込み用
        /// </summary>
        /// <param name="reader"></param>
        public static void ReadHelp(System.Xml.XmlNode reader)
        {
            // Uses the same exact-name match as ReadMenu, limited to the three result help
            // entries. Other node names are ignored.
            if (reader.Name.Equals("Help_ResultsACV_OFF"))
            {
                Resource.SetString(Resource.MessageIndex.Help_ResultsACV_OFF, reader);
            }
            else if (reader.Name.Equals("Help_ResultsACV_ON"))
            {
                Resource.SetString(Resource.MessageIndex.Help_ResultsACV_ON, reader);
            }
            else if (reader.Name.Equals("Help_ResultsX"))
            {
                Resource.SetString(Resource.MessageIndex.Help_ResultsX, reader);
            }
        }

        /// <summary>
        /// XMLラベル用
        /// </summary>
        /// <param name="reader"></param>
        public static void ReadLabel(System.Xml.XmlNode reader)
        {
            // Each label key in the XML maps to the MessageIndex entry with the identical name. A
            // new label needs both a MessageIndex member and a branch here, or its node is
            // silently skipped.
            if (reader.Name.Equals("Title_ACH"))
            {
                Resource.SetString(Resource.MessageIndex.Title_ACH, reader);
            }
            else if (reader.Name.Equals("Title_ACV"))
            {
                Resource.SetString(Resource.MessageIndex.Title_ACV, reader);
            }
            else if (reader.Name.Equals("Title_HAL"))
            {
                Resource.SetString(Resource.MessageIndex.Title_HAL, reader);
            }
            else if (reader.Name.Equals("Title_HAR"))
            {
                Resource.SetString(Resource.MessageIndex.Title_HAR, reader);
            }
            else if (reader.Name.Equals("Title_HAx"))
            {
                Resource.SetString(Resource.MessageIndex.Title_HAx, reader);
            }
            else if (reader.Name.Equals("Title_Set"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Set, reader);
            }
            else if (reader.Name.Equals("Title_Tilt"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt, reader);
            }
            else if (reader.Name.Equals("Title_Tilt1L"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt1L, reader);
            }
            else if (reader.Name.Equals("Title_Tilt1R"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt1R, reader);
            }
            else if (reader.Name.Equals("Title_Tilt2XL"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt2XL, reader);
            }
            else if (reader.Name.Equals("Title_Tilt2XR"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt2XR, reader);
            }
            else if (reader.Name.Equals("Title_Tilt2YL"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt2YL, reader);
            }
            else if (reader.Name.Equals("Title_Tilt2YR"))
            {
                Resource.SetString(Resource.MessageIndex.Title_Tilt2YR, reader);
            }
            else if (reader.Name.Equals("Title_TiltX"))
            {
                Resource.SetString(Resource.MessageIndex.Title_TiltX, reader);
            }
            else if (reader.Name.Equals("Title_TiltY"))
            {
                Resource.SetString(Resource.MessageIndex.Title_TiltY, reader);
            }
            else if (reader.Name.Equals("Title_VAL"))
            {
                Resource.SetString(Resource.MessageIndex.Title_VAL, reader);
            }
            else if (reader.Name.Equals("Title_VAR"))
            {
                Resource.SetString(Resource.MessageIndex.Title_VAR, reader);
            }
        }

        /// <summary>
        /// XMLFace2Labelメッセージ用
        /// </summary>
        /// <param name="reader"></param>
        public static void ReadFace2Label(System.Xml.XmlNode reader)
        {
            // Matches the measurement prompt keys the same way. The last branch, for MsrPress, has
            // no braces but is still part of the same else-if chain.
            if (reader.Name.Equals("MsrP1"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP1, reader);
            }
            else if (reader.Name.Equals("MsrP1l"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP1l, reader);
            }
            else if (reader.Name.Equals("MsrP1r"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP1r, reader);
            }
            else if (reader.Name.Equals("MsrP2"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP2, reader);
            }
            else if (reader.Name.Equals("MsrP2l"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP2l, reader);
            }
            else if (reader.Name.Equals("MsrP2r"))
            {
                Resource.SetString(Resource.MessageIndex.MsrP2r, reader);
            }

            else if (reader.Name.Equals("MsrPress"))
                Resource.SetString(Resource.MessageIndex.MsrPress, reader);
        }

        /// <summary>
        /// XMLメッセージ用
        /// </summary>
        /// <param name="reader"></param>
        public static void ReadMessage(System.Xml.XmlNode reader)
        {
            // One branch per message key, each mapping to the MessageIndex entry of the same name.
            // Every name is distinct, so branch order does not change the result.
            // OnMenuItemEndClick later reads the question text, dialog title and Yes/No button
            // captions that this method stores.
            if (reader.Name.Equals("MessageP1L"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP1L, reader);
            }
            else if (reader.Name.Equals("MessageP1R"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP1R, reader);
            }

            else if (reader.Name.Equals("MessageP2L"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP2L, reader);
            }
            else if (reader.Name.Equals("MessageP2R"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP2R, reader);
            }

            else if (reader.Name.Equals("MessageP1LQi"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP1LQi, reader);
            }
            else if (reader.Name.Equals("MessageP1RQi"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP1RQi, reader);
            }

            else if (reader.Name.Equals("MessageP2LQi"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP2LQi, reader);
            }
            else if (reader.Name.Equals("MessageP2RQi"))
            {
                Resource.SetString(Resource.MessageIndex.MessageP2RQi, reader);
            }

            else if (reader.Name.Equals("MessageInstHeightMsr"))
            {
                Resource.SetString(Resource.MessageIndex.MessageInstHeightMsr, reader);
            }
            else if (reader.Name.Equals("MessageInstHeightSet"))
            {
                Resource.SetString(Resource.MessageIndex.MessageInstHeightSet, reader);
            }

            else if (reader.Name.Equals("QueMes_EndSurvey"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_EndSurvey, reader);
            }
            else if (reader.Name.Equals("QueMes_EndTilt"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_EndTilt, reader);
            }
            else if (reader.Name.Equals("QueMes_EndInstHeight"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_EndInstHeight, reader);
            }

            else if (reader.Name.Equals("QueMes_ReMeasureF1"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_ReMeasureF1, reader);
            }
            else if (reader.Name.Equals("QueMes_ReMeasureF2"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_ReMeasureF2, reader);
            }

            else if (reader.Name.Equals("QueMes_SetOnCorrAxisF1"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_SetOnCorrAxisF1, reader);
            }
            else if (reader.Name.Equals("QueMes_SetOnCorrAxisF2"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_SetOnCorrAxisF2, reader);
            }

            else if (reader.Name.Equals("QueMes_StartCalibration"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_StartCalibration, reader);
            }
            else if (reader.Name.Equals("QueMes_StartInstHeight"))
            {
                Resource.SetString(Resource.MessageIndex.QueMes_StartInstHeight, reader);
            }

            else if (reader.Name.Equals("WarMes_DontTuch"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_DontTuch, reader);
            }

            else if (reader.Name.Equals("WarMes_RangeOverF1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RangeOverF1, reader);
            }
            else if (reader.Name.Equals("WarMes_RangeOverF2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RangeOverF2, reader);
            }

            else if (reader.Name.Equals("WarMes_RealTime30F1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTime30F1, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTime30F2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTime30F2, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTime90F1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTime90F1, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTime90F2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTime90F2, reader);
            }

            else if (reader.Name.Equals("WarMes_RealTimeF1Face1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTimeF1Face1, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTimeF1Face2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTimeF1Face2, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTimeF2Face1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTimeF2Face1, reader);
            }
            else if (reader.Name.Equals("WarMes_RealTimeF2Face2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_RealTimeF2Face2, reader);
            }

            else if (reader.Name.Equals("WarMes_ReStartF1"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_ReStartF1, reader);
            }
            else if (reader.Name.Equals("WarMes_ReStartF2"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_ReStartF2, reader);
            }

            else if (reader.Name.Equals("WarMes_TiltSettingsFirst"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_TiltSettingsFirst, reader);
            }

            else if (reader.Name.Equals("WarMes_SetOnBubble"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_SetOnBubble, reader);
            }
            else if (reader.Name.Equals("WarMes_SetOnBubbleMes"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_SetOnBubbleMes, reader);
            }

            else if (reader.Name.Equals("WarMes_DuringMSR"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_DuringMSR, reader);
            }
            else if (reader.Name.Equals("WarMes_DuringMSRDontTuch"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_DuringMSRDontTuch, reader);
            }
            else if (reader.Name.Equals("WarMes_CompleteMSR"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_CompleteMSR, reader);
            }

            else if (reader.Name.Equals("WarMes_OverTilt"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_OverTilt, reader);
            }
            else if (reader.Name.Equals("WarMes_OverTiltMsg"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_OverTiltMsg, reader);
            }

            else if (reader.Name.Equals("WarMes_TrunFail"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_TrunFail, reader);
            }
            else if (reader.Name.Equals("WarMes_InputInstHeight"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_InputInstHeight, reader);
            }
            else if (reader.Name.Equals("WarMes_Complete"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_Complete, reader);
            }
            else if (reader.Name.Equals("WarMes_Error"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_Error, reader);
            }
            else if (reader.Name.Equals("WarMes_Over"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_Over, reader);
            }
            else if (reader.Name.Equals("WarMes_Title"))
            {
                Resource.SetString(Resource.MessageIndex.WarMes_Title, reader);
            }

            else if (reader.Name.Equals("MessageButtonOK"))
            {
                Resource.SetString(Resource.MessageIndex.MessageButtonOK, reader);
            }
            else if (reader.Name.Equals("MessageButtonCancel"))
            {
                Resource.SetString(Resource.MessageIndex.MessageButtonCancel, reader);
            }
            else if (reader.Name.Equals("MessageButtonYes"))
            {
                Resource.SetString(Resource.MessageIndex.MessageButtonYes, reader);
            }
            else if (reader.Name.Equals("MessageButtonNo"))
            {
                Resource.SetString(Resource.MessageIndex.MessageButtonNo, reader);
            }
        }

        /// <summary>
        /// Only a node named "OK" is used, and its text becomes the OK button caption. Any other
        /// button node is ignored.
        /// </summary>
        private void ReadButton(System.Xml.XmlNode reader)
        {
            if (reader.Name.Equals("OK"))
            {
                ButtonOK.Text = reader.InnerText;
            }
        }
        #endregion

        #region Others

        /// <summary>
        /// エスケープ時用
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer wires the form's cancel button here. That makes cancel show the same
            // end confirmation as the end menu item, instead of closing the form directly.
            OnMenuItemEndClick(sender, e);
        }

        /// <summary>
        /// 測定・設定終了メニュークリック時
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Asks a Yes/No question using the question text, title and button captions stored by
            // ReadMessage. Only Yes calls CloseAll(true); No does nothing. Any exception is shown
            // through ExceptionMessage rather than escaping the event handler.
            try
            {
                if (DialogResult.Yes == MesBox.Show(Resource.GetString(Resource.MessageIndex.QueMes_EndSurvey),
                                                    Resource.GetString(Resource.MessageIndex.WarMes_Title),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    Resource.GetString(Resource.MessageIndex.MessageButtonYes),
                                                    Resource.GetString(Resource.MessageIndex.MessageButtonNo)))
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// レーザーポインタのステータスが変更された時
        /// </summary>
        private void tsControl_LaserPointerChanged(object sender, EventArgs e)
        {
            try
            {
                // LoadInvoke runs ChangedLaserPointer on the thread that owns the form, whichever
                // thread raised the event. An exception there comes back through Invoke and is
                // shown by the catch below.
                LoadInvoke(ChangedLaserPointer);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void ChangedLaserPointer()
        {
            // ON shows the LaserPointer icon. OFF shows LaserPointer1 if the instrument reports a
            // laser pointer, and otherwise clears the icon. Any other switch value leaves the icon
            // unchanged.
            switch (tsControl.LaserPointer)
            {
                case TSControl.HardwareSwitch.OFF:
                    if (this.tsControl.InstInformation.LaserPointer)
                        this.pictureBox_LaserPointer.Icon = AppResources.LoadIcon(IconType.LaserPointer1);
                    else
                        this.pictureBox_LaserPointer.Icon = null;
                    break;
                case TSControl.HardwareSwitch.ON:
                    this.pictureBox_LaserPointer.Icon = AppResources.LoadIcon(IconType.LaserPointer);
                    break;
            }
        }

        private void tsControl_BatteryChanged(object sender, EventArgs e)
        {
            try
            {
                // Updates the battery icons on the form's thread, following the same pattern as
                // the laser pointer handler.
                LoadInvoke(ChangedBattery);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Maps a charge value to one of six levels in steps of 20: exactly 0 gives level 0, 1–20
        /// gives 1, and so on up to 81–100, which gives 5. When mode is true it picks Batt0..Batt5,
        /// and when false Batt00..Batt05. For example, 45 falls in 40 &lt; 45 &lt;= 60, giving
        /// Batt3, or Batt03 when mode is false. A value below 0 or above 100 matches no branch and
        /// keeps the starting Batt0, even when mode is false.
        /// </summary>
        private Icon GetBatteryIcon(int battery, bool mode)
        {
            IconType icon = IconType.Batt0;

            if (battery == 0)
            {
                if (mode == true)
                {
                    icon = IconType.Batt0;
                }
                else
                {
                    icon = IconType.Batt00;
                }
            }
            else if (0 < battery && battery <= 20)
            {
                if (mode == true)
                {
                    icon = IconType.Batt1;
                }
                else
                {
                    icon = IconType.Batt01;
                }
            }
            else if (20 < battery && battery <= 40)
            {
                if (mode == true)
                {
                    icon = IconType.Batt2;
                }
                else
                {
                    icon = IconType.Batt02;
                }
            }
            else if (40 < battery && battery <= 60)
            {
                if (mode == true)
                {
                    icon = IconType.Batt3;
                }
                else
                {
                    icon = IconType.Batt03;
                }
            }
            else if (60 < battery && battery <= 80)
            {
                if (mode == true)
                {
                    icon = IconType.Batt4;
                }
                else
                {
                    icon = IconType.Batt04;
                }
            }
            else if (80 < battery && battery <= 100)
            {
                if (mode == true)
                {
                    icon = IconType.Batt5;
                }
                else
                {
                    icon = IconType.Batt05;
                }
            }

            return AppResources.LoadIcon(icon);
        }

        /// <summary>
        /// With either the left or the right battery in use, both internal battery icons are shown,
        /// using mode true, and the external one is hidden. With external power, only the external
        /// icon is shown, using mode false. Any other supply type leaves every icon and its
        /// visibility as they were.
        /// </summary>
        private void ChangedBattery()
        {
            switch (tsControl.BatteryInfo.Type)
            {
                case TSControl.CurrentUsed.BATTERY_LEFT:
                case TSControl.CurrentUsed.BATTERY_RIGHT:
                    this.pictureBox_BattLeft.Visible = true;
                    this.pictureBox_BattRight.Visible = true;
                    this.pictureBox_BattEx.Visible = false;
                    this.pictureBox_BattLeft.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryLeft, true);
                    this.pictureBox_BattRight.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryRight, true);
                    this.pictureBox_BattRight.BringToFront();
                    break;

                case TSControl.CurrentUsed.EXT:
                    this.pictureBox_BattLeft.Visible = false;
                    this.pictureBox_BattRight.Visible = false;
                    this.pictureBox_BattEx.Visible = true;
                    this.pictureBox_BattEx.Icon = GetBatteryIcon(tsControl.BatteryInfo.BatteryEx, false);
                    this.pictureBox_BattEx.BringToFront();
                    break;
            }
        }

        private delegate void funcDelegate();
        /// <summary>
        /// Off the owning thread, it calls Invoke, which blocks the caller until the UI thread has
        /// run the delegate and passes any exception back to the caller. The return stops the
        /// delegate from running a second time on the calling thread. On the owning thread, it
        /// calls the delegate directly.
        /// </summary>
        private void LoadInvoke(funcDelegate input)
        {
            if (InvokeRequired)
            {
                funcDelegate dele = new funcDelegate(input.Invoke);
                Invoke(dele);
                return;
            }

            input();
        }

        /// <summary>
        /// Flips the instrument's laser pointer between ON and OFF. Any other state is left alone.
        /// This handler only writes the property; the icon itself is updated only in
        /// ChangedLaserPointer.
        /// </summary>
        private void pictureBox_LaserPointer_Click(object sender, EventArgs e)
        {
            try
            {
                switch (tsControl.LaserPointer)
                {
                    case TSControl.HardwareSwitch.OFF:
                        tsControl.LaserPointer = TSControl.HardwareSwitch.ON;
                        break;

                    case TSControl.HardwareSwitch.ON:
                        tsControl.LaserPointer = TSControl.HardwareSwitch.OFF;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected void Face2DrawFrame()
        {
        }

        protected void Face2DrawTitle_Tilt(string titleX, string titleY, bool mode)
        {
        }

        protected void Face2DrawTitle_Angle(string titleV, string titleH)
        {
            Face2DrawTitle_AngleCommon(titleV, titleH, 1);
        }

        private void Face2DrawTitle_AngleCommon(string titleV, string titleH, int n)
        {
        }

        protected void Face2DrawTitle_AngleX(string titleV, string titleH)
        {
            Face2DrawTitle_AngleCommon(titleV, titleH, 0);
        }

        /// <summary>
        /// A value equal to Angle.DataEmpty is skipped. Otherwise the vertical angle is drawn at y
        /// = 1 + 10 = 11 and the horizontal angle at y = 1 + 10 + 10 = 21.
        /// </summary>
        protected void Face2DrawData_Angle(Angle dataVA, Angle dataHA)
        {
            const int OffSet = 1;
            const int Length = 10;

            if (dataVA != Angle.DataEmpty)
                Face2DrawAngleString(dataVA, OffSet + Length);
            if (dataHA != Angle.DataEmpty)
                Face2DrawAngleString(dataHA, OffSet + Length + Length);
        }

        protected void Face2DrawData_Tilt(string dataX, string dataY)
        {
        }

        protected void Face2DrawData_ACVResults(string dataVA, string dataHA)
        {
        }

        protected void Face2DrawData_XResults(string dataVA, string dataHA)
        {
        }

        /// <summary>
        /// 角度データの値書き込み
        /// </summary>
        /// <param name="input"></param>
        /// <param name="y"></param>
        protected void Face2DrawAngleString(Angle input, int y)
        {
        }

        protected void Face2DrawAngleUnitString(int y)
        {
        }

        /// <summary>
        /// Returns an empty string for DataEmpty. Otherwise it converts the angle to whole seconds,
        /// with halves rounded away from zero, and compares that count with range. Reaching or
        /// passing range in either sign gives "OVER"; otherwise the angle is rounded to AngleRound
        /// in DMS and formatted. For example, 0.1° gives 360 s, which is "OVER" against a range of
        /// 180 (ConstTilteResultRange). By contrast, -0.01° gives -36 s, which is formatted
        /// normally.
        /// </summary>
        protected string GetTiltString(Angle input, int range)
        {
            if (input == Angle.DataEmpty)
                return string.Empty;

            double angle = input.ToDegree();
            // 60 × 60 = 3600 turns degrees into seconds.
            angle *= 60 * 60;
            // Adding 0.5 to a positive value, or subtracting it from a negative one, before the
            // int cast gives round-half-away-from-zero, because the cast truncates toward zero.
            // For example, 12.5 becomes 13 and -12.5 becomes -13.
            if (angle >= 0)
                angle += 0.5f;
            else
                angle -= 0.5f;

            int value = (int)angle;

            string ret = string.Empty;
            // The range test uses the rounded whole-second value. The displayed text comes
            // separately from RoundEx applied to the original angle.
            if (Math.Abs(value) >= range)
            {
                ret = "OVER";
            }
            else
            {
                input = RoundEx.Round(input, AngleUnit.DMS, AngleRound);
                ret = RoundEx.ToStringSView(input, AngleRound);
            }

            return ret;
        }

        /// <summary>
        /// ラベル用アイコンを書き換える
        /// </summary>
        protected void SetTitleIcon()
        {
            PictureBoxReLocation(pictureBox_TitleX, label_TitleX);
            PictureBoxReLocation(pictureBox_TitleY, label_TitleY);

            PictureBoxReLocation(pictureBox_TitleV, label_TitleV);
            PictureBoxReLocation(pictureBox_TitleH, label_TitleH);
        }

        /// <summary>
        /// An empty label only hides the icon and leaves its location as it was. Otherwise the icon
        /// moves beside the label's text and becomes visible.
        /// </summary>
        private void PictureBoxReLocation(BasePictureBox pictureBox, Label label_Title)
        {
            if (label_Title.Text == string.Empty)
            {
                pictureBox.Visible = false;
            }
            else
            {
                pictureBox.Location = PictureBoxReLocation(label_Title);
                pictureBox.Visible = true;
            }
        }

        /// <summary>
        /// Virtual, so derived forms can change placement. It resizes the label to its measured
        /// text width plus 2, keeping the measured height. The returned point is the label's X plus
        /// the measured width, without the 2, at the label's own Y. For example, a label at (5, 24)
        /// whose text measures 20 wide becomes 22 wide, and its icon goes to (25, 24).
        /// </summary>
        protected virtual Point PictureBoxReLocation(Label label_Title)
        {
            Size size = MeasureString(label_Title);
            Size newSzie = new Size(size.Width + 2, size.Height);
            label_Title.Size = newSzie;

            //「ラベル」の位置の右下側に「ピクチャボックス」を動かす
            Point point = label_Title.Location;
            return new Point(point.X + size.Width, label_Title.Location.Y);
        }

        /// <summary>
        /// Creates a temporary Graphics for each call and disposes it after measuring. SizeF.ToSize
        /// truncates, so a text 20.7 pixels wide counts as 20.
        /// </summary>
        private Size MeasureString(Control input)
        {
            Graphics g = this.CreateGraphics();
            Size ret = g.MeasureString(input.Text, input.Font).ToSize();
            g.Dispose();

            return ret;
        }

        /// <summary>
        /// Uses the same rounding as GetTiltString but has no empty check and no range limit. For
        /// example, 0.5° gives 1800. Likewise, -0.0002° gives -0.72, which becomes -1.22 after
        /// subtracting 0.5 and -1 after the cast.
        /// </summary>
        protected int AngleToSec(Angle input)
        {
            double angle = input.ToDegree();
            angle *= 3600;
            if (angle >= 0)
                angle += 0.5f;
            else
                angle -= 0.5f;

            return (int)angle;
        }

        /// <summary>
        /// Copies the font name and style of label_TitleX onto all eight title and data labels at
        /// the given size. Afterwards the data labels, which the designer set to 17 point, share
        /// the title labels' face, style and size. Call SetTitleIcon after this so the icons follow
        /// the new text widths.
        /// </summary>
        protected void SetFontSize(float size)
        {
            string name = label_TitleX.Font.Name;
            System.Drawing.FontStyle style = label_TitleX.Font.Style;

            label_TitleX.Font = new Font(name, size, style);
            label_TitleY.Font = new Font(name, size, style);
            label_TitleV.Font = new Font(name, size, style);
            label_TitleH.Font = new Font(name, size, style);
            label_DataX.Font = new Font(name, size, style);
            label_DataY.Font = new Font(name, size, style);
            label_DataV.Font = new Font(name, size, style);
            label_DataH.Font = new Font(name, size, style);
        }
        #endregion     
    }
}
