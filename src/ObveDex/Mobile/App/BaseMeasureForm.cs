/*
 * Drives a measurement screen from a TSControl component: its angle, distance-progress, condition,
 * correction and remote UI events are marshalled to the UI thread, stored through the PrmIO and
 * TargetSetReg stores, and drawn in four rows of title, data and info labels. Rows come from
 * m_ListDspData, which holds four fixed pages followed by one page per ListData entry; MsrPage
 * picks the page that CreateViewString, SetTitleString, SetTitleIcon and SetDataString draw. A
 * measurement starts in OnButtonMsrClick, advances through OnEdmDataReceived and ends by raising
 * MeasureDataRecv and MeasureCompleted, whose handlers may fill ListData. InitInstance runs once
 * on the first OnPageLoad, and OnActivated re-reads settings and redraws on every showing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Builds on BaseFormNextPrev, whose panel_Top, panel_Button, panel_Bottom, first to fourth
    /// buttons, ButtonOK and hardware-key events InitializeComponent configures and hooks here;
    /// subclasses override the virtual On... members to supply page content and react to results.
    /// </summary>
    public class BaseMeasureForm : ObveDex.Mobile.UIParts.BaseFormNextPrev
    {
        #region Const

        /// <summary>
        /// Signature of ButtonHAResetClick; OnButtonAngleClick wraps any subscribers in an
        /// HAControl.MeasureButtonAngleEventHandler and attaches them to the HorizontalAngleForm it
        /// opens.
        /// </summary>
        public delegate bool MeasureButtonAngleEventHandler(object sender, EventArgs e);
        
        /// <summary>
        /// Signature of MeasureDataRecv, raised for every distance reading stored by SetTSRawData
        /// and once when the manual entry dialog is confirmed; handlers get TSRawData, m_ViewItem
        /// and ListData and may fill ListData for pages 4 and up.
        /// </summary>
        public delegate void MeasureDataRecvHandler(object sender, MeasureEventArgs e);
        
        /// <summary>
        /// Signature of MeasureCompleted; the places in this class that raise it do not read the
        /// returned bool.
        /// </summary>
        public delegate bool MeasureCompletedHandler(object sender, MeasureEventArgs e);

        #endregion Const

        #region Fields

        /// <summary>
        /// Container handed to the constructors of tsControl and dataCenterComponent; Dispose
        /// releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label label_Info4;
        protected System.Windows.Forms.Label label_Info3;
        protected System.Windows.Forms.Label label_Info2;
        protected System.Windows.Forms.Label label_Info1;
        protected System.Windows.Forms.Label label_Data4;
        protected System.Windows.Forms.Label label_Data3;
        protected System.Windows.Forms.Label label_Data2;
        protected System.Windows.Forms.Label label_Data1;
        protected System.Windows.Forms.Label label_Title4;
        protected System.Windows.Forms.Label label_Title3;
        protected System.Windows.Forms.Label label_Title2;
        protected System.Windows.Forms.Label label_Title1;
        protected ObveDex.Mobile.UIParts.BaseButton button_View;
        /// <summary>
        /// Instrument component whose events feed most handlers in this class; its MeasureAngleData
        /// and MeasureDistData supply readings, while the static TSControl members start and stop
        /// distance measurement.
        /// </summary>
        protected ObveDex.Mobile.Communications.TSControl tsControl;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Title4;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Title3;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Title2;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Title1;
        protected System.Windows.Forms.Label label_Message;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Data1;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Data2;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Data3;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Data4;
        protected System.Windows.Forms.Panel panel_Back;
        /// <summary>
        /// Supplies the DataCenter given to HorizontalAngleForm and TargetSetRegEx.LogOutTargetSet,
        /// and the CommObject that OnActivated assigns to TSControl when none is set yet.
        /// </summary>
        private DataCenterComponent dataCenterComponent;
        /// <summary>
        /// Drives title icon blinking during a distance measurement: TitleIconBlink_Start enables
        /// it at 300 ms, each tick flips m_BlinkFlag, and TitleIconBlink_Stop disables it with the
        /// icon left shown.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Created on the first remote stakeout request that arrives while this form is visible and
        /// reused for later ones; Stakeout only updates its Coordinate before moving to it.
        /// </summary>
        private TSModeStakeoutForm m_TSModeStakeoutForm;
        /// <summary>
        /// Running-measurement icons loaded once in OnInitMsrTitles; LoadIconRun picks the
        /// non-prism one for DirectReflection targets and the prism one otherwise.
        /// </summary>
        private Icon m_MsrRunNonPrismIcon;
        private Icon m_MsrRunPrismIcon;
        /// <summary>
        /// True once TSRawData holds an accepted distance result. ClearCommon, start events and
        /// prism constant or target type changes reset it; LoadIconSD reads it to choose the slope
        /// distance icon, and Event_ButtonOK_Click takes an angle-only reading while it is false.
        /// </summary>
        private bool m_MeasureOK;
        /// <summary>
        /// Station used for horizontal distance, coordinate page permission and target height
        /// visibility; set through the Station property, which may also push an adjusted copy to
        /// TSControl.
        /// </summary>
        private Station m_Station;
        private ViewMsrControl.ViewType m_ViewType;
        private bool m_RemortComandEnabled;
        private bool m_EditPrismConst;
        private bool m_Duplicate;
        private bool m_isPreMeasureing;
        private bool m_TSModeEnabled;
        private bool m_TargetSetCorrectionReadOnly;
        private bool m_SetupWayBS;
        /// <summary>
        /// Helper owning the measure, setup, angle, offset and target buttons, the face warning
        /// MessageBox, the prism icon and label, and target set reading; created in Initialize with
        /// OnReadCurrent as its read callback.
        /// </summary>
        internal PartsMeasureControl m_BtnTool;
        /// <summary>
        /// Wrapper around the target height control; its Data goes into TSRawData and into the
        /// current target set's HeightTarget.
        /// </summary>
        private ComboBoxDistLap m_ComboBox_HT;
        /// <summary>
        /// Wrapper around the point name control; its text becomes DefaultPointName through the
        /// Validated and SelectedIndexChanged handlers.
        /// </summary>
        private ComboBoxStringLap m_ComboBox_Name;
        /// <summary>
        /// Page type of the starting page; FindFirstPage sets it and MoveMeasurePage updates it
        /// from the page it lands on.
        /// </summary>
        private MeasureDataTool.MeasurePageIndexType m_MeasurePageIndex;
        /// <summary>
        /// Current target set. The TargetSetData property writes through to TargetSetReg, while
        /// OnReadCurrent stores into this field directly so a read from the register is not written
        /// back.
        /// </summary>
        private TargetSetData m_TargetSetData;
        /// <summary>
        /// False until the first OnPageLoad has run InitInstance. While false, Clear also calls
        /// OnClear; once true, setting FaceDirection triggers an immediate redraw check.
        /// </summary>
        private bool m_ActivatedFlag;
        /// <summary>
        /// When true, CheckAngleReDrawMain refuses redraws unless a distance measurement is
        /// running; OnActivated resets it to false.
        /// </summary>
        private bool m_Face2DrawBlockFlag;
        private bool m_UnVisibleCoordinatePage;
        /// <summary>
        /// With m_VisibleCount, counts angle redraws in OnAngleChanged: while set, the second
        /// redraw clears it and resets the count to zero.
        /// </summary>
        private bool m_AngleVisible;
        private int m_VisibleCount;
        /// <summary>
        /// Set when a running measurement is stopped by OnButtonMsrClick or IsMeasuring and cleared
        /// when StartMsr begins a new one; SetMeasureStoppedMain uses it to skip the normal
        /// completion after an abort.
        /// </summary>
        private bool m_MsrAbortFlag;
        /// <summary>
        /// Set while the manual measurement dialog is in use; OnActivated skips its OnAngleChanged
        /// call once when this is set and then clears it.
        /// </summary>
        private bool m_DebugManual;
        /// <summary>
        /// While true, SetMeasureStoppedMain does not raise MeasureCompleted; SetDataWhenAverage0
        /// sets it around its own stop.
        /// </summary>
        private bool m_BlockMeasureCompleted;
        /// <summary>
        /// Blink phase flipped on every timer tick and passed as the visibility of the blinking
        /// title icon.
        /// </summary>
        private bool m_BlinkFlag;
        /// <summary>
        /// True while the running-measurement icon is shown over a data row; Face1TitleIconBlink
        /// advances that icon on each tick only while it is set.
        /// </summary>
        private bool m_RDashFlag;
        /// <summary>
        /// Phase of RDashIconMove once the icon reaches the right edge: the first time it hides the
        /// picture box, the next time it shows it again from offset zero.
        /// </summary>
        private bool m_PictureBoxDashIconFlag;
        private Point m_SDIconLocation;
        /// <summary>
        /// Index into m_ListDspData of the page being drawn; 0 to 3 are the fixed pages, 4 and up
        /// are ListData pages.
        /// </summary>
        private int m_MsrPage;
        /// <summary>
        /// Base vertical offset added to every row position in LabelTitleReLocation.
        /// </summary>
        private int m_LabelOffsetY;

        /// <summary>
        /// Correction settings re-read on each OnActivated; GetTitleByteCorr and LoadIconCorr check
        /// its scale and projection flags.
        /// </summary>
        private CorrectionPrmIO m_CorrectionPrmIO = new CorrectionPrmIO();
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
        private CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();
        private InportExportPrmIO m_InportExportPrmIO = new InportExportPrmIO();
        private DebugPrmIO m_DebugPrmIO = new DebugPrmIO();
        /// <summary>
        /// Auto-focus settings read once in Initialize; TurnToCoord does nothing unless StakeoutAF
        /// is set.
        /// </summary>
        private AutoFocusPrmIO _AutoFocusPrm = new AutoFocusPrmIO();
        /// <summary>
        /// Reading of the current measurement, filled from tsControl, the manual dialog or
        /// HAControl.GetAngle and emptied by OnClearTSRawData.
        /// </summary>
        private TSRawData m_TSRawData = new TSRawData();
        /// <summary>
        /// Created with the form by a field initializer, so ViewControl is available before
        /// InitializeComponent runs.
        /// </summary>
        private ViewMsrControl m_ViewMsrControl = new ViewMsrControl();
        private DialogResult m_RecordResult = DialogResult.OK;
        private bool m_BlockInvalidOperation = true;
        private bool m_PreMeasureEnabled = true;
        private bool m_TrackingEnabled = true;
        private bool m_Face2Draw = true;
        /// <summary>
        /// None makes CheckRealTimeMessage hide the face warning and report no mismatch; Face1 or
        /// Face2 makes it warn when the instrument is on the other face.
        /// </summary>
        private FaceDirectionType m_FaceDirection = FaceDirectionType.None;
        private bool m_TargetSetRecordWayVisible = true;
        /// <summary>
        /// DataEmpty means readings are shown as measured; any other value replaces the horizontal
        /// angle and the station's back sight angle in the copies built by GetTSRawAndStation.
        /// </summary>
        private Angle m_AngleBS = Angle.DataEmpty;
        /// <summary>
        /// Extra pages filled by subclasses or by MeasureDataRecv and MeasureCompleted handlers;
        /// entry i is shown as page 4 + i of m_ListDspData.
        /// </summary>
        private List<ListMeasureData> m_ListData = new List<ListMeasureData>();
        /// <summary>
        /// Row layouts built by CreateMeasureLocations; LabelReLocation and Duplicate index it by
        /// position, so its order must stay as built.
        /// </summary>
        private List<MeasureLocation> m_MeasureLocations = new List<MeasureLocation>();
        /// <summary>
        /// Page index that MeasurePagePrevNext steps over; -1 means no page is skipped.
        /// </summary>
        private int m_PassPageNum = -1;
        /// <summary>
        /// Target coordinate for the manual measurement path; when it holds a 2D position,
        /// MeasureStartDist_Manual derives a TSRawData from it and the station.
        /// </summary>
        private SurveyCoordinate m_CoordForDebug = new SurveyCoordinate();
        /// <summary>
        /// Job path seen at the last SetDefaultPointName or SetDefaultPointNameFlag call; a
        /// different current path counts as a job change.
        /// </summary>
        private string m_JobFullPathOld = string.Empty;
        private bool m_CheckAngleChanged = true;
        /// <summary>
        /// Average count passed to ViewControl.StartMsr on start events; OnStartMsr updates it only
        /// when a measurement actually starts.
        /// </summary>
        private int _AverageCount = 1;
        /// <summary>
        /// Horizontal distance of the last reading from Station.GetTargetHorizontalDistance, passed
        /// to SetMsrData; reset to DataEmpty together with the raw data.
        /// </summary>
        private Distance m_HorizontalDistance = Distance.DataEmpty;
        /// <summary>
        /// Row whose title icon blinks during a measurement, found by FindIndex; -1 means none, and
        /// the blink and running icon helpers ignore any index outside the page's titles.
        /// </summary>
        private int m_TitleEndIconIndex = -1;
        /// <summary>
        /// Which distance-type row, counted from the bottom, FindIndex picks for blinking; with 1
        /// it takes the lowest one.
        /// </summary>
        internal int m_Doktsu = 1;
        internal List<Point> m_Face2TitleIconPos = new List<Point>();
        /// <summary>
        /// View item passed with TSRawData and ListData in every MeasureEventArgs this class
        /// creates.
        /// </summary>
        private MeasureViewItem m_ViewItem = new MeasureViewItem();
        /// <summary>
        /// Page currently drawn. InitDspData assigns m_ListDspData[MsrPage] to it, so it is the
        /// same object as that list entry, not a copy.
        /// </summary>
        private ListMeasureData m_DspData = new ListMeasureData();
        /// <summary>
        /// All display pages: indexes 0 to 3 from OnInitViewItems, then one per ListData entry from
        /// AddNewPages.
        /// </summary>
        private List<MeasureDataTool> m_ListDspData = new List<MeasureDataTool>();

        /// <summary>
        /// Static, so every BaseMeasureForm shares it; OnButtonSetupClick sets it when the target
        /// set call reports a change, and nothing here resets it.
        /// </summary>
        private static bool m_SettingsChanged = false;
        /// <summary>
        /// Static point name shared by all instances, so a name set on one measurement screen is
        /// where the next one starts.
        /// </summary>
        private static string m_DefaultPointName = string.Empty;
        /// <summary>
        /// Static suppression flag: while true, tsControl_MsrConditionChanged ignores average
        /// count, horizontal angle offset and target type events; it is raised around OnReadCurrent
        /// and MeasureStartDist, which write those same tsControl values.
        /// </summary>
        private static bool m_BlockMsrConditionChanged = false;

        #endregion Fields

        #region Designer

        /// <summary>
        /// Disposes the designer container before handing over to the base form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the labels and picture boxes of the four rows on panel_Back,
        /// applies resource layout, and subscribes to tsControl events, the timer tick, panel and
        /// view button clicks and the base form's hardware button events; layout stays suspended
        /// while controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMeasureForm));
            this.label_Info4 = new System.Windows.Forms.Label();
            this.label_Info3 = new System.Windows.Forms.Label();
            this.label_Info2 = new System.Windows.Forms.Label();
            this.label_Info1 = new System.Windows.Forms.Label();
            this.label_Data4 = new System.Windows.Forms.Label();
            this.label_Data3 = new System.Windows.Forms.Label();
            this.label_Data2 = new System.Windows.Forms.Label();
            this.label_Data1 = new System.Windows.Forms.Label();
            this.label_Title4 = new System.Windows.Forms.Label();
            this.label_Title3 = new System.Windows.Forms.Label();
            this.label_Title2 = new System.Windows.Forms.Label();
            this.label_Title1 = new System.Windows.Forms.Label();
            this.button_View = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Back = new System.Windows.Forms.Panel();
            this.pictureBox_Data4 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Data3 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Data2 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Data1 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Title4 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Title3 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Title2 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Title1 = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.label_Message = new System.Windows.Forms.Label();
            this.dataCenterComponent = new DataCenterComponent(this.components);
            this.timer = new System.Windows.Forms.Timer();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Back.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.button_First, "button_First");
            resources.ApplyResources(this.button_Second, "button_Second");
            resources.ApplyResources(this.button_Third, "button_Third");
            resources.ApplyResources(this.button_Fourth, "button_Fourth");

            this.panel_Top.Controls.Add(this.button_View);
            this.panel_Top.Controls.Add(this.label_Message);
            this.panel_Top.Controls.Add(this.panel_Back);
            resources.ApplyResources(this.panel_Top, "panel_Top");

            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");

            resources.ApplyResources(this.panel_Button, "panel_Button");

            resources.ApplyResources(this.label_Info4, "label_Info4");
            this.label_Info4.Name = "label_Info4";

            resources.ApplyResources(this.label_Info3, "label_Info3");
            this.label_Info3.Name = "label_Info3";

            resources.ApplyResources(this.label_Info2, "label_Info2");
            this.label_Info2.Name = "label_Info2";

            resources.ApplyResources(this.label_Info1, "label_Info1");
            this.label_Info1.Name = "label_Info1";

            resources.ApplyResources(this.label_Data4, "label_Data4");
            this.label_Data4.Name = "label_Data4";

            resources.ApplyResources(this.label_Data3, "label_Data3");
            this.label_Data3.Name = "label_Data3";

            resources.ApplyResources(this.label_Data2, "label_Data2");
            this.label_Data2.Name = "label_Data2";

            resources.ApplyResources(this.label_Data1, "label_Data1");
            this.label_Data1.Name = "label_Data1";

            resources.ApplyResources(this.label_Title4, "label_Title4");
            this.label_Title4.Name = "label_Title4";

            resources.ApplyResources(this.label_Title3, "label_Title3");
            this.label_Title3.Name = "label_Title3";

            resources.ApplyResources(this.label_Title2, "label_Title2");
            this.label_Title2.Name = "label_Title2";

            resources.ApplyResources(this.label_Title1, "label_Title1");
            this.label_Title1.Name = "label_Title1";

            this.button_View.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            resources.ApplyResources(this.button_View, "button_View");
            this.button_View.Icon_Disable = null;
            this.button_View.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_View.Name = "button_View";
            this.button_View.TabStop = false;
            this.button_View.Click += new System.EventHandler(this.button_View_Click);

            this.panel_Back.BackColor = System.Drawing.Color.White;
            this.panel_Back.Controls.Add(this.pictureBox_Data4);
            this.panel_Back.Controls.Add(this.pictureBox_Data3);
            this.panel_Back.Controls.Add(this.pictureBox_Data2);
            this.panel_Back.Controls.Add(this.pictureBox_Data1);
            this.panel_Back.Controls.Add(this.pictureBox_Title4);
            this.panel_Back.Controls.Add(this.pictureBox_Title3);
            this.panel_Back.Controls.Add(this.pictureBox_Title2);
            this.panel_Back.Controls.Add(this.pictureBox_Title1);
            this.panel_Back.Controls.Add(this.label_Info4);
            this.panel_Back.Controls.Add(this.label_Info3);
            this.panel_Back.Controls.Add(this.label_Info2);
            this.panel_Back.Controls.Add(this.label_Info1);
            this.panel_Back.Controls.Add(this.label_Data4);
            this.panel_Back.Controls.Add(this.label_Data3);
            this.panel_Back.Controls.Add(this.label_Data2);
            this.panel_Back.Controls.Add(this.label_Data1);
            this.panel_Back.Controls.Add(this.label_Title4);
            this.panel_Back.Controls.Add(this.label_Title3);
            this.panel_Back.Controls.Add(this.label_Title2);
            this.panel_Back.Controls.Add(this.label_Title1);
            resources.ApplyResources(this.panel_Back, "panel_Back");
            this.panel_Back.Name = "panel_Back";
            this.panel_Back.Click += new System.EventHandler(this.panel_Click);

            this.pictureBox_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
            this.pictureBox_Data4.Name = "pictureBox_Data4";

            this.pictureBox_Data3.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            this.pictureBox_Data3.Name = "pictureBox_Data3";

            this.pictureBox_Data2.BackColor = System.Drawing.Color.White;
            this.pictureBox_Data2.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            this.pictureBox_Data2.Name = "pictureBox_Data2";

            this.pictureBox_Data1.BackColor = System.Drawing.Color.White;
            this.pictureBox_Data1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            this.pictureBox_Data1.Name = "pictureBox_Data1";

            this.pictureBox_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            this.pictureBox_Title4.Name = "pictureBox_Title4";

            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            this.pictureBox_Title3.Name = "pictureBox_Title3";

            this.pictureBox_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            this.pictureBox_Title2.Name = "pictureBox_Title2";

            this.pictureBox_Title1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            this.pictureBox_Title1.Name = "pictureBox_Title1";

            this.tsControl.SynchronizationObject = this;
            this.tsControl.MsrConditionChanged += new ObveDex.Mobile.Communications.MsrConditionEventHandler(this.tsControl_MsrConditionChanged);
            this.tsControl.InvalidOperation += new System.EventHandler(this.tsControl_InvalidOperation);
            this.tsControl.UIChangeRequest += new ObveDex.Mobile.Communications.UIRequestEventHandler(this.tsControl_UIChangeRequest);
            this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
            this.tsControl.MsrDistChanged += new ObveDex.Mobile.Communications.MsrDistEventHandler(this.tsControl_MsrDistChanged);
            this.tsControl.CorrConditionChanged += new ObveDex.Mobile.Communications.CorrConditionEventHandler(this.tsControl_CorrConditionChanged);
            this.tsControl.TiltOverRange += new System.EventHandler(this.tsControl_TiltOverRange);

            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";

            this.timer.Tick += new System.EventHandler(this.timer_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseMeasureForm";
            this.PanelButton = false;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.Face2ButtonMSRClick += new System.EventHandler(this.form_Face2ButtonMSR_Click);
            this.ButtonUpClick += new System.EventHandler(this.form_ButtonUp_Click);
            this.ButtonDownClick += new System.EventHandler(this.form_ButtonDown_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2ButtonF1_Click);
            this.ButtonRightClick += new System.EventHandler(this.form_ButtonRight_Click);
            this.ButtonMSR2Click += new System.EventHandler(this.form_ButtonMSR2_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonMSR1Click += new System.EventHandler(this.form_ButtonMSR1_Click);
            this.ButtonLeftClick += new System.EventHandler(this.form_ButtonLeft_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Back.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Functions(Delegate)

        /// <summary>
        /// Parameterless delegate that LoadInvoke and LoadBeginInvoke use to run a Change... or UI
        /// method on the form's thread.
        /// </summary>
        protected delegate void funcDelegate();

        /// <summary>
        /// Parameterless delegate used by Event_TSControl_AngleChanged to marshal
        /// Invoke_OnAngleChanged.
        /// </summary>
        delegate void funcDelegete();

        /// <summary>
        /// Delegate with the MsrDistChanged signature, so Event_TSControl_EdmDataReceived can
        /// Invoke Invoke_OnEdmDataReceived with the original sender and arguments.
        /// </summary>
        delegate void funcDelegete2(object sender, MsrDistEventArgs e);

        /// <summary>
        /// Runs input on the thread that owns the form; tsControl events can arrive on another
        /// thread, and the Change... handlers touch controls, so they are routed through here.
        /// </summary>
        protected void LoadInvoke(funcDelegate input)
        {
            if (this.InvokeRequired)
            {
                funcDelegate f = new funcDelegate(input);
                // Invoke blocks the caller until input has finished on the UI thread.
                this.Invoke(f);
            }
            else
            {
                input();
            }
        }

        /// <summary>
        /// Queues input on the UI thread and returns at once, even when already on that thread, so
        /// input runs after the current handler completes.
        /// </summary>
        protected void LoadBeginInvoke(funcDelegate input)
        {
            funcDelegate f = new funcDelegate(input);
            this.BeginInvoke(f);
        }

        #endregion Functions(Delegate)

        #region Functions

        // Constructor

        public BaseMeasureForm()
        {
            // Design mode only builds controls and the button helper; Initialize works with
            // tsControl, TargetSetReg and stored parameters.
            if (DesignSupport.IsDesignMode)
            {
                this.Initialize_DesignMode();
            }
            else
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Minimal setup for the designer: controls, debug parameters and m_BtnTool, which receives
        /// m_Station while it is still null.
        /// </summary>
        private void Initialize_DesignMode()
        {
            InitializeComponent();

            m_DebugPrmIO.Read();

            m_BtnTool = new PartsMeasureControl(this.FormLocation, m_Station, panel_Bottom, 
                                                this.ViewControl, 
                                                this.ButtonOK.GetBaseButtonControl(), this.panel_ButtonOK, 
                                                this.ButtonCancel, button_View, this.BaseFormMenu,
                                                OnReadCurrent);
        }

        /// <summary>
        /// Runtime setup: controls, debug parameters, row titles and layouts, auto-focus settings,
        /// the button helper with its current target set, then the height and name combo wrappers
        /// and background colours.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            this.tsControl.SynchronizationObject = this;
            
            m_DebugPrmIO.Read();

            // Registers row titles in MeasureTitleTool and loads the running icons before any page
            // is built.
            this.OnInitMsrTitles();

            // Builds the nine row layouts for a maximum width of 296, from which each
            // GetMeasureLocation_ method subtracts the data column start.
            this.MeasureLocations = CreateMeasureLocations(296);

            // Static setting, so it applies to TSControl as a whole, not just this form's
            // instance.
            TSControl.DataRecorder = TSControl.DataRecorderType.BellerioDR;
            _AutoFocusPrm.Read();
            // OnReadCurrent is the callback through which m_BtnTool delivers target set data; it
            // stores the data and pushes average count, prism constant and target type to
            // tsControl.
            m_BtnTool = new PartsMeasureControl(this.FormLocation, m_Station, panel_Bottom, 
                                                this.ViewControl, 
                                                this.ButtonOK.GetBaseButtonControl(), this.panel_ButtonOK, 
                                                this.ButtonCancel, button_View, this.BaseFormMenu,
                                                OnReadCurrent);

            // Reads the current target set through the helper just built, so the OnReadCurrent
            // callback can fill m_TargetSetData before the combos are wired.
            m_BtnTool.ReadCurrentTargetSetData();
            // Wraps the target height control; Validated saves the value to the target set and the
            // combo history, while selection and data changes only redraw.
            m_ComboBox_HT = new ComboBoxDistLap(ViewControl.ControlTargetHeight.Control);
            #region イベントにして入力の確定
            m_ComboBox_HT.Validated += new EventHandler(comboBoxHT_Validated);
            m_ComboBox_HT.SelectedIndexChanged += new EventHandler(comboBoxHT_SelectedIndexChanged);
            ViewControl.ControlTargetHeight.DataChaged += new EventHandler(comboBoxHT_SelectedIndexChanged);
            #endregion

            // Wraps the point name control; each of its three events copies the text into
            // DefaultPointName unless m_BlockComboBox is set.
            m_ComboBox_Name = new ComboBoxStringLap(ViewControl.ControlPointName.Control);
            #region イベントにして入力の確定
            m_ComboBox_Name.Validated += new EventHandler(comboBoxName_Validated);
            m_ComboBox_Name.SelectedIndexChanged += new EventHandler(comboBoxName_SelectedIndexChanged);
            ViewControl.ControlPointName.TextChaged += new EventHandler(comboBoxName_SelectedIndexChanged);
            #endregion

            // The average count entry is hidden on this form; the count still reaches tsControl
            // through OnReadCurrent.
            ViewControl.ControlAverageCount.Visible = false;
            ViewControl.ControlAverageCountLabel.Visible = false;

            // Gives the row panel and title icons the form's background; the designer set most of
            // them to white.
            panel_Back.BackColor = this.BackColor;
            pictureBox_Title1.BackColor = this.BackColor;
            pictureBox_Title2.BackColor = this.BackColor;
            pictureBox_Title3.BackColor = this.BackColor;
            pictureBox_Title4.BackColor = this.BackColor;
        }

        /// <summary>
        /// One-time setup run from the first OnPageLoad: button handlers are attached, pages built,
        /// the first visible page chosen, m_DspData pointed at it, and the face warning MessageBox
        /// added hidden to panel_Top.
        /// </summary>
        private void InitInstance()
        {
            m_BtnTool.ButtonMsrClick(OnButtonMsrClick);
            m_BtnTool.ButtonSetupClick(OnButtonSetupClick);
            m_BtnTool.ButtonAngleClick(OnButtonAngleClick);
            m_BtnTool.ButtonOffsetClick(OnButtonPreMeasureClick);
            m_BtnTool.ButtonTarget1Click(OnButtonTargetClick);
            m_BtnTool.ButtonTarget2Click(OnButtonTargetClick);

            // Pages must exist before OnFindFirstPage searches m_ListDspData for the starting
            // page.
            this.OnInitViewItems();

            OnFindFirstPage(this.MeasurePageIndex, MeasureItemPrmIO.ModeType.Normal );

            // Makes m_DspData the page chosen by OnFindFirstPage.
            InitDspData();

            ViewControl.InitializeCancelButtonData();

            ViewControl.Initialize(this.Visible, this.TargetSetData);
            // The face warning MessageBox sits on panel_Top at DPITool.NewLocation(28, 55) and
            // starts hidden; RealTimeMessageEnabled shows it.
            panel_Top.Controls.Add(m_BtnTool.MessageBox);
            m_BtnTool.MessageBox.Location = DPITool.NewLocation(28, 55);
            m_BtnTool.MessageBox.Visible = false;
        }

        /// <summary>
        /// Saves the entered height into the current target set and combo history, then lets
        /// subclasses redraw the height.
        /// </summary>
        private void comboBoxHT_Validated(object sender, EventArgs e)
        {
            ComboBoxHT_StackTargetSet();
            OnFace2DrawHT();
        }

        /// <summary>
        /// Only redraws; the value is not stored until Validated or a button that calls
        /// ComboBoxHT_StackTargetSet.
        /// </summary>
        private void comboBoxHT_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnFace2DrawHT();
        }

        /// <summary>
        /// Set by SetDefaultPointName while it reloads the name combo's history, so text changes
        /// made by ReadStack do not overwrite DefaultPointName.
        /// </summary>
        private bool m_BlockComboBox = false;
        private void comboBoxName_Validated(object sender, EventArgs e)
        {
            // Skipped while the history is being reloaded; otherwise the typed or selected name
            // becomes the shared default name.
            if (!m_BlockComboBox)
            {
                this.DefaultPointName = ComboBox_Name.Text;
                OnFace2DrawName();
            }
        }

        private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_BlockComboBox)
            {
                this.DefaultPointName = ComboBox_Name.Text;
                OnFace2DrawName();
            }
        }

        private void button_View_Click(object sender, EventArgs e)
        {
            Event_ButtonView_Click(sender, e);
        }
        
        /// <summary>
        /// Event_ButtonUp_Click
        /// </summary>
        private void form_ButtonUp_Click(object sender, EventArgs e)
        {
            Event_ButtonUp_Click(sender, e);
        }

        /// <summary>
        /// Event_ButtonDown_Click
        /// </summary>
        private void form_ButtonDown_Click(object sender, EventArgs e)
        {
            Event_ButtonDown_Click(sender, e);
        }

        /// <summary>
        /// Event_ButtonLeft_Click
        /// </summary>
        private void form_ButtonLeft_Click(object sender, EventArgs e)
        {
            Event_ButtonLeft_Click(sender, e);
        }

        /// <summary>
        /// Event_ButtonRight_Click
        /// </summary>
        private void form_ButtonRight_Click(object sender, EventArgs e)
        {
            Event_ButtonRight_Click(sender, e);
        }

        /// <summary>
        /// Event_Timer_Tick
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Event_Timer_Tick(sender, e);
        }

        /// <summary>
        /// Event_ButtonMSR1_Click
        /// </summary>
        private void form_ButtonMSR1_Click(object sender, EventArgs e)
        {
            // Stores the on-screen height for target set 1 before Event_ButtonMSR1_Click selects
            // it and measures.
            BaseMeasureForm.HardMsrButton(TargetSetReg.Target1Selected, this.ComboBox_HT.Data);
            Event_ButtonMSR1_Click(sender, e);
        }

        /// <summary>
        /// Event_ButtonMSR2_Click
        /// </summary>
        private void form_ButtonMSR2_Click(object sender, EventArgs e)
        {
            BaseMeasureForm.HardMsrButton(TargetSetReg.Target2Selected, this.ComboBox_HT.Data);
            Event_ButtonMSR2_Click(sender, e);
        }

        /// <summary>
        /// Keeps the height shown in ComboBox_HT when a hardware key switches target sets. If
        /// targetMsr is already current, the height goes into the current set. Otherwise set
        /// targetMsr is rewritten only when the current set's height differs: current 1.600 and
        /// combo 1.500 gives set targetMsr 1.500; both 1.500 leaves set targetMsr with its own
        /// stored height.
        /// </summary>
        private static void HardMsrButton(int targetMsr, Distance heightTarget)
        {
            if (TargetSetReg.CurrentSelected == targetMsr)
            {
                TargetSetReg.WriteCurrent(heightTarget);
            }
            else
            {
                TargetSetData curent = TargetSetReg.ReadCurrent();
                if (curent.HeightTarget != heightTarget)
                {
                    TargetSetData msrData = TargetSetReg.Read(targetMsr);
                    msrData.HeightTarget = heightTarget;
                    TargetSetReg.Write(targetMsr, msrData);
                }
            }
        }

        /// <summary>
        /// Event_ButtonMSR0_Click
        /// </summary>
        private void form_Face2ButtonMSR_Click(object sender, EventArgs e)
        {
            // The Face2 measure key acts only while the on-screen measure button is visible and
            // enabled, so it cannot start or stop a measurement the screen does not offer.
            try
            {
                if (this.Face2Draw)
                {
                    if (this.ViewControl.ControlMeasure.ControlBtn.Visible && this.ViewControl.ControlMeasure.ControlBtn.Enabled)
                    {
                       this. OnButtonMsrClick(sender, e);
                    }
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Event_ButtonF1F2_Click
        /// </summary>
        private void form_Face2ButtonF1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Key down only draws OK as pressed; the action happens on key up in OnKeyEntUpFace2.
        /// </summary>
        protected override void OnKeyEntDownFace2(object sender, KeyEventArgs e)
        {
            try
            {
                if (Face2Draw)
                {
                    if (this.ButtonOK.Control.Enabled && this.ButtonOK.Control.Visible)
                    {
                        this.ButtonOK.Control.ReDraw(true);
                    }
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Key up redraws OK as released and runs the same handler as clicking OK, provided OK is
        /// enabled and visible.
        /// </summary>
        protected override void OnKeyEntUpFace2(object sender, KeyEventArgs e)
        {
            try
            {
                if (Face2Draw)
                {
                    if (this.ButtonOK.Control.Enabled && this.ButtonOK.Control.Visible)
                    {
                        this.ButtonOK.Control.ReDraw(false);
                        Event_ButtonOK_Click(sender, e);
                    }
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonOKHard_Click(object sender, EventArgs e)
        {
            try
            {
                ObveDex.Mobile.UIParts.BaseButton btn = this.ViewControl.ControlMeasure.ControlBtn;

                if (btn.Visible && btn.Enabled)
                {
                    btn.Focus();

                    if (btn.Focused)
                    {
                        OnButtonMsrClick(sender, e);
                    }
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Event_PanelClick
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            Event_PanelClick(sender, e);
        }
        
        /// <summary>
        /// Event_TSControl_AngleChanged
        /// </summary>
        private void tsControl_AngleChanged(object sender, EventArgs e)
        {
            Event_TSControl_AngleChanged(sender, e);
        }

        /// <summary>
        /// Event_TSControl_EdmDataReceived
        /// </summary>
        private void tsControl_MsrDistChanged(object sender, MsrDistEventArgs e)
        {
            Event_TSControl_EdmDataReceived(sender, e);
        }

        /// <summary>
        /// Event_TSControl_TiltOverRange
        /// </summary>
        private void tsControl_TiltOverRange(object sender, EventArgs e)
        {
            Event_TSControl_TiltOverRange(sender, e);
        }

        /// <summary>
        /// Dispatches remote UI requests. DispDefault calls the overridable hook directly, next
        /// page and buzzer go through LoadInvoke, and stakeout queues itself with BeginInvoke
        /// inside OnRemoteDspStakeOut; other request types are ignored.
        /// </summary>
        private void tsControl_UIChangeRequest(object sender, UIRequestEventArgs e)
        {
            try
            {
                switch (e.EventType)
                {
                    case UIRequestEventType.DispDefault:
                        OnRemoteDispDefault();
                        break;

                    case UIRequestEventType.DispNext:
                        LoadInvoke(ChangeDispNextk);
                        break;

                    case UIRequestEventType.DspStakeOut:
                        OnRemoteDspStakeOut();
                        break;

                    case UIRequestEventType.SoundBuzzer:
                        LoadInvoke(SoundBuzzer);
                        break;
                }

            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Acts like the view button, moving to the next visible page, but only while this form is
        /// shown.
        /// </summary>
        private void ChangeDispNextk()
        {
            if (this.Visible)
            {
                Event_ButtonView_Click(this, EventArgs.Empty);
            }
        }

        private void SoundBuzzer()
        {
            Sound sn = new Sound(Sound.CommonSound.Measure);
            sn.Play();
        }

        /// <summary>
        /// Each flag is tested on its own, so one event carrying several flags runs several
        /// handlers in the order listed, each synchronously on the UI thread.
        /// </summary>
        private void tsControl_CorrConditionChanged(object sender, CorrConditionEventArgs e)
        {
            try
            {
                if ((e.EventType & CorrConditionEventType.CorrectionAxisChanged) > 0)
                {
                    LoadInvoke(ChangeCorrectionAxisChanged);
                }

                if ((e.EventType & CorrConditionEventType.CorrectionCurveRefChanged) > 0)
                {
                    LoadInvoke(ChangeCorrectionCurveRef);
                }

                if ((e.EventType & CorrConditionEventType.CorrectionMeteorologicalChanged) > 0)
                {
                    LoadInvoke(ChangeCorrectionMeteorological);
                }

                if ((e.EventType & CorrConditionEventType.CorrectionTiltChanged) > 0)
                {
                    LoadInvoke(ChangeCorrectionTilt);
                }

                if ((e.EventType & CorrConditionEventType.PressureChanged) > 0)
                {
                    LoadInvoke(ChangePressure);
                }

                if ((e.EventType & CorrConditionEventType.TemperatureChanged) > 0)
                {
                    LoadInvoke(ChangeTemperature);
                }

            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Copies tsControl's axis correction into the stored correction settings and clears the
        /// reading; a value other than Off or Correction leaves the stored flag as it was.
        /// </summary>
        private void ChangeCorrectionAxisChanged()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            switch (tsControl.CorrectionAxis)
            {
                case CorrectionValue.Off:
                    io.CorrectionAxis = false;
                    break;

                case CorrectionValue.Correction:
                    io.CorrectionAxis = true;
                    break;
            }
            io.Write();

            // The displayed reading was taken under the old setting, so it is discarded.
            this.Clear();
        }

        /// <summary>
        /// Copies curvature and refraction settings from TSControl.Station into the stored settings
        /// and clears the reading.
        /// </summary>
        private void ChangeCorrectionCurveRef()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            io.CorrectionCurvatureRefraction = TSControl.Station.CorrectionCurvatureRefraction;
            io.CurvatureRefractionParameter = TSControl.Station.CurvatureRefractionParameter;
            io.Write();
            this.Clear();
        }

        private void ChangeCorrectionMeteorological()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            switch (tsControl.CorrectionMeteorological)
            {
                case CorrectionValue.Off:
                    io.CorrectionMeteorological = false;
                    break;

                case CorrectionValue.Correction:
                    io.CorrectionMeteorological = true;
                    break;
            }
            io.Write();

            this.Clear();
        }

        /// <summary>
        /// Maps tsControl's tilt correction to the stored number: OFF or any unlisted value 0,
        /// TCR_SINGLE 1, TCR_DUAL 2. Unlike the other correction handlers it does not call Clear,
        /// so the current reading stays on screen.
        /// </summary>
        private void ChangeCorrectionTilt()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            switch (tsControl.CorrectionTilt)
            {
                case TSControl.CorrectionTiltValue.OFF:
                default:
                    io.CorrectionTilt = 0;
                    break;

                case TSControl.CorrectionTiltValue.TCR_SINGLE:
                    io.CorrectionTilt = 1;
                    break;

                case TSControl.CorrectionTiltValue.TCR_DUAL:
                    io.CorrectionTilt = 2;
                    break;
            }
            io.Write();
        }

        /// <summary>
        /// Stores tsControl's pressure and clears the reading. The comparison happens before the
        /// write, so the target set is logged out only when the value really changed and the form
        /// is visible; a repeat of the same pressure only clears.
        /// </summary>
        private void ChangePressure()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();

            bool changed = false;

            if (io.Pressure != tsControl.Pressure)
            {
                changed = true;
            }

            io.Pressure = tsControl.Pressure;
            io.Write();
            
            this.Clear();

            if (changed && this.Visible)
            {
                TargetSetRegEx.LogOutTargetSet(this.dataCenterComponent.DataCenter);
            }
        }

        /// <summary>
        /// Same pattern as ChangePressure for temperature: compare, store, clear, and log out the
        /// target set only on a real change while visible.
        /// </summary>
        private void ChangeTemperature()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();

            bool changed = false;

            if (io.Temperature != tsControl.Temperature)
            {
                changed = true;
            }

            io.Temperature = tsControl.Temperature;
            io.Write();

            this.Clear();

            if (changed && this.Visible)
            {
                TargetSetRegEx.LogOutTargetSet(dataCenterComponent.DataCenter);
            }
        }

        /// <summary>
        /// Routes measuring condition flags to their handlers on the UI thread. Average count,
        /// horizontal angle offset and target type are ignored while m_BlockMsrConditionChanged is
        /// set. The four unit flags each call ChangeUnit, so an event with several unit flags runs
        /// it more than once.
        /// </summary>
        private void tsControl_MsrConditionChanged(object sender, MsrConditionEventArgs e)
        {
            try
            {
                if ((e.EventType & MsrConditionEventType.AverageCountChanged) > 0)
                {
                    if (!m_BlockMsrConditionChanged)
                    {
                        LoadInvoke(ChangeAverageCount);
                    }
                }

                if ((e.EventType & MsrConditionEventType.CoordLabelChanged) > 0)
                {
                    LoadInvoke(ChangeCoordLabel);
                }

                if ((e.EventType & MsrConditionEventType.CoordSystemChanged) > 0)
                {
                    LoadInvoke(ChangeCoordSystem);
                }

                if ((e.EventType & MsrConditionEventType.HAngleOffset) > 0)
                {
                    if (!m_BlockMsrConditionChanged)
                    {
                        LoadInvoke(ChangeHAngleOffset);
                    }
                }

                if ((e.EventType & MsrConditionEventType.HiChanged) > 0)
                {
                    LoadInvoke(ChangeInstrumentHeight);
                }

                if ((e.EventType & MsrConditionEventType.HtChanged) > 0)
                {
                    LoadInvoke(ChangeTargetHeight);
                }

                if ((e.EventType & MsrConditionEventType.InstCoordChanged) > 0)
                {
                    LoadInvoke(ChangeStation);
                }

                if ((e.EventType & MsrConditionEventType.PrismConstChanged) > 0)
                {
                    LoadInvoke(ChangePrismConst);
                }

                if ((e.EventType & MsrConditionEventType.TargetTypeChanged) > 0)
                {
                    if (!m_BlockMsrConditionChanged)
                    {
                        LoadInvoke(ChangeTargetType);
                    }
                }

                if ((e.EventType & MsrConditionEventType.VAngle0DirectionChanged) > 0)
                {
                    LoadInvoke(ChangeVAngle0Direction);
                }

                if ((e.EventType & MsrConditionEventType.UnitAngleChanged) > 0)
                {
                    LoadInvoke(ChangeUnit);
                }

                if ((e.EventType & MsrConditionEventType.UnitDistChanged) > 0)
                {
                    LoadInvoke(ChangeUnit);
                }

                if ((e.EventType & MsrConditionEventType.UnitTempChanged) > 0)
                {
                    LoadInvoke(ChangeUnit);
                }

                if ((e.EventType & MsrConditionEventType.UnitPressChanged) > 0)
                {
                    LoadInvoke(ChangeUnit);
                }

            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Copies tsControl's average count into the current target set and the average count
        /// control; the TargetSetData setter writes the set to TargetSetReg a second time and
        /// refreshes m_BtnTool.
        /// </summary>
        private void ChangeAverageCount()
        {
            TargetSetData tsData = TargetSetReg.ReadCurrent();
            tsData.AverageCount = tsControl.AverageCount;
            TargetSetReg.WriteCurrent(tsData);
            this.TargetSetData = tsData;

            this.ViewControl.ControlAverageCount.Data = tsData.AverageCount;
        }

        /// <summary>
        /// A new instrument height makes the station setup out of date, so setup is marked not done
        /// and the reading cleared.
        /// </summary>
        private void ChangeInstrumentHeight()
        {
            this.Station.SetInstrumentHeight(TSControl.Station.InstrumentHeight);
            this.Station.SetSetupDone(false);
            this.Clear();
        }

        /// <summary>
        /// Resets the current target height to ConstantData.TargetHeight rather than reading one
        /// from tsControl, stores it and shows it in the height control.
        /// </summary>
        private void ChangeTargetHeight()
        {
            TargetSetData msrData = TargetSetReg.ReadCurrent();
            msrData.HeightTarget = ConstantData.TargetHeight;
            TargetSetReg.WriteCurrent(msrData);
            this.TargetSetData = msrData;

            this.ViewControl.ControlTargetHeight.Data = ConstantData.TargetHeight;
            
            this.Clear();
        }

        /// <summary>
        /// Stores the coordinate label style chosen on the instrument, with XYZ stored as XYH; when
        /// visible, OnActivated redraws titles with the new labels.
        /// </summary>
        private void ChangeCoordLabel()
        {
            CoordinatePrmIO io = new CoordinatePrmIO();
            io.Read();
            switch (TSControl.CoordLabel)
            {
                case CoordinateDspLabel.NEZ:
                    io.DspLabel = CoordinatePrmIO.Label.NEZ;
                    break;

                case CoordinateDspLabel.XYZ:
                    io.DspLabel = CoordinatePrmIO.Label.XYH;
                    break;
            }
            io.Write();

            if (this.Visible)
            {
                this.OnActivated();
            }
        }

        /// <summary>
        /// Stores the coordinate order: Survey becomes NEZ and Mathematics YXH, other values leave
        /// it unchanged. A visible form redraws through OnActivated.
        /// </summary>
        private void ChangeCoordSystem()
        {
            CoordinatePrmIO io = new CoordinatePrmIO();
            io.Read();
            switch (TSControl.CoordSystem)
            {
                case CoordinateDefinition.Survey:
                    io.Order = CoordinatePrmIO.CoordinateOrder.NEZ;
                    break;

                case CoordinateDefinition.Mathematics:
                    io.Order = CoordinatePrmIO.CoordinateOrder.YXH;
                    break;
            }
            io.Write();

            if (this.Visible)
            {
                this.OnActivated();
            }
        }

        /// <summary>
        /// A changed horizontal angle offset clears any completed setup before the reading is
        /// cleared and subclasses are told through OnHAOffsetChanged.
        /// </summary>
        private void ChangeHAngleOffset()
        {
            if (this.Station.SetupDone)
            {
                this.Station.ClearSetup();
            }
            this.Clear();

            this.OnHAOffsetChanged();
        }

        /// <summary>
        /// Takes the instrument coordinate from TSControl.Station, marks setup not done and clears
        /// the reading.
        /// </summary>
        private void ChangeStation()
        {
            this.Station.SetInstrumentCoordinate(TSControl.Station.InstrumentCoordinate);
            this.Station.SetSetupDone(false);
            this.Clear();
        }

        /// <summary>
        /// Stores the new prism constant in the current target set; a reading taken with the old
        /// constant is no longer accepted, so MeasureOK is dropped and the screen cleared.
        /// </summary>
        private void ChangePrismConst()
        {
            TargetSetData targetSetData = TargetSetReg.ReadCurrent();
            targetSetData.PrismConst = tsControl.PrismConst;
            TargetSetReg.WriteCurrent(targetSetData);
            this.TargetSetData = targetSetData;

            if (MeasureOK)
            {
                MeasureOK = false;
            }
            this.Clear();
        }

        /// <summary>
        /// Maps the instrument's target type into the current target set: NonPrism to
        /// DirectReflection, Prism to Prism. Any other type, such as Tracking, leaves TargetKind as
        /// read.
        /// </summary>
        private void ChangeTargetType()
        {
            TargetSetData targetSetData = TargetSetReg.ReadCurrent();
            switch (tsControl.TargetType)
            {
                case TSControl.MsrTarget.NonPrism:
                    targetSetData.TargetKind = ObveDex.Mobile.Common.MeasureTarget.DirectReflection;
                    break;

                case TSControl.MsrTarget.Prism:
                    targetSetData.TargetKind = ObveDex.Mobile.Common.MeasureTarget.Prism;
                    break;
            }
            TargetSetReg.WriteCurrent(targetSetData);
            this.TargetSetData = targetSetData;

            if (MeasureOK)
            {
                MeasureOK = false;
            }
            this.Clear();
        }

        /// <summary>
        /// Stores the vertical zero direction in the shared m_AnglePrmIO and redraws through
        /// OnActivated when visible.
        /// </summary>
        private void ChangeVAngle0Direction()
        {
            m_AnglePrmIO.Read();
            m_AnglePrmIO.V0Direction = tsControl.VA0Direction;
            m_AnglePrmIO.Write();

            if (this.Visible)
            {
                this.OnActivated();
            }
        }

        /// <summary>
        /// Re-reads the height control's parameters for the new units, then reads its value and
        /// assigns it back so the control holds it under those parameters, and clears the reading.
        /// </summary>
        private void ChangeUnit()
        {
            this.ViewControl.ControlTargetHeight.Control.InitializePrm();
            Distance targetHeight = this.ViewControl.ControlTargetHeight.Data;
            this.ViewControl.ControlTargetHeight.Data = targetHeight;

            this.Clear();
        }

        /// <summary>
        /// Forwarded only in data recorder mode and while BaseHardStatusBarForm.PwwResumeRunning is
        /// false.
        /// </summary>
        private void tsControl_InvalidOperation(object sender, EventArgs e)
        {
            if (TSControl.IsDataRecorderMode && !BaseHardStatusBarForm.PwwResumeRunning)
            {
                Event_TsControl_InvalidOperation(sender, e);
            }
        }

        internal virtual void OnRemoteDispDefault()
        {
        }

        /// <summary>
        /// Uses BeginInvoke so the stakeout page is opened after the current event handler has
        /// returned.
        /// </summary>
        protected virtual void OnRemoteDspStakeOut()
        {
            try
            {
                LoadBeginInvoke(Stakeout);
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Opens the stakeout page at the coordinate sent by the instrument, creating it the first
        /// time; requests while the form is hidden are dropped.
        /// </summary>
        private void Stakeout()
        {
            if (this.Visible)
            {
                if (m_TSModeStakeoutForm == null)
                {
                    m_TSModeStakeoutForm = new TSModeStakeoutForm(Station, false);
                    this.Add(m_TSModeStakeoutForm);
                }
                SurveyCoordinate coord = new SurveyCoordinate(TSControl.StakeoutCoordinate);
                m_TSModeStakeoutForm.Coordinate = coord;
                this.MoveToThePage(m_TSModeStakeoutForm);
            }
        }

        /// <summary>
        /// OnButtonTargetClick
        /// </summary>
        internal virtual void OnButtonTargetClick(object sender, EventArgs e)
        {
            // The base version only restores the default cursor.
            try
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void tsControl_FocusAutoAdjustmentCompleted(object sender, EventArgs e)
        {
            try
            {
                LoadBeginInvoke(FocusAutoAdjustmentCompleted);
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        private void FocusAutoAdjustmentCompleted()
        {
            OnFocusAutoAdjustmentCompleted();
        }

        protected virtual void OnFocusAutoAdjustmentCompleted()
        {
        }

        /// <summary>
        /// ターゲットセットAF設定
        /// </summary>
        public Coordinate TurnToCoord
        {
            // Set-only: with stakeout auto-focus on, focuses the instrument for the slope distance
            // from the station's instrument coordinate to value; otherwise assignment has no
            // effect.
            set
            {
                if (!_AutoFocusPrm.StakeoutAF)
                {
                    return;
                }

                tsControl.FocusToPosition(Station.InstrumentCoordinate.CalcSlopeDistance(value));
            }
        }

        #endregion Functions

        #region Properties

        public bool MeasureOK
        {
            get { return m_MeasureOK; }
            protected set { m_MeasureOK = value; }
        }

        /// <summary>
        /// Reads label_Message as is; setting passes the text through LabelTool.ConvertText for
        /// this label, whereas MessageNormal assigns it unchanged.
        /// </summary>
        public string Message
        {
            get 
            {
                return label_Message.Text;
            }
            set 
            {
                LabelTool tool = new LabelTool(this, label_Message);
                label_Message.Text = tool.ConvertText(value);
            }
        }

        public string MessageNormal
        {
            get
            {
                return label_Message.Text;
            }
            set
            {
                label_Message.Text = value;
            }
        }

        /// <summary>
        /// Stores the station and, when remote commands are enabled, sends TSControl a copy in
        /// which an instrument coordinate without a 2D position becomes 0, 0, 0 and an empty
        /// instrument height becomes 0; the stored station itself is not altered. Setting null only
        /// clears the field.
        /// </summary>
        public Station Station
        {
            get { return m_Station; }
            set 
            { 
                m_Station = value;

                if (value != null && RemortComandEnabled)
                {
                    Station tempStation = new Station();
                    tempStation.Copy(value);
                    
                    SurveyCoordinate coord = new SurveyCoordinate(value.InstrumentCoordinate);

                    if (!coord.IsExist2D())
                    {
                        tempStation.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
                    }
                    if (value.InstrumentHeight == Distance.DataEmpty)
                    {
                        tempStation.SetInstrumentHeight(0);
                    }
                    TSControl.Station = tempStation;
                }
            }
        }

        /// <summary>
        /// データ
        /// </summary>
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            protected set { m_TSRawData = value; }
        }

        public ViewMsrControl ViewControl { get { return m_ViewMsrControl; } }

        /// <summary>
        /// Also passed to m_BtnTool, which must therefore exist before this is set.
        /// </summary>
        public ViewMsrControl.ViewType ViewMsrType
        {
            get { return m_ViewType; }
            set
            {
                m_ViewType = value;
                m_BtnTool.ViewMsrType = value;
            }
        }

        public bool RemortComandEnabled
        {
            get { return m_RemortComandEnabled; }
            set { m_RemortComandEnabled = value; }
        }

        /// <summary>
        /// After the base cancel button type changes, the view control rebuilds its cancel button
        /// data.
        /// </summary>
        public ButtonCancelType ButtonCancelType
        {
            get { return base.ButtonCancelType; }
            set
            {
                base.ButtonCancelType = value;
                if (this.ViewControl != null)
                {
                    this.ViewControl.InitializeCancelButtonData();
                }
            }
        }

        public DialogResult RecordResult
        {
            get { return m_RecordResult; }
            set { m_RecordResult = value; }
        }

        public bool EditPrismConst
        {
            get { return m_EditPrismConst; }
            set { m_EditPrismConst = value; }
        }

        /// <summary>
        /// Also shows or hides the OffsetY part of layout 6, the CumulativDist layout built by
        /// GetMeasureLocation_Road.
        /// </summary>
        protected bool Duplicate
        {
            get { return m_Duplicate; }
            set 
            { 
                m_Duplicate = value;
                MeasureLocations[6].OffsetY.Visible = value;
            }
        }

        /// <summary>
        /// 測定操作をブロックするフラグ
        /// </summary>
        public bool BlockInvalidOperation
        {
            get { return m_BlockInvalidOperation; }
            set { m_BlockInvalidOperation = value; }
        }

        protected bool IsPreMeasureing
        {
            get { return false; }
            set { m_isPreMeasureing = value; }
        }

        /// <summary>
        /// 予備測定可能か
        /// </summary>
        protected bool PreMeasureEnabled
        {
            get { return m_PreMeasureEnabled; }
            set { m_PreMeasureEnabled = value; }
        }

        /// <summary>
        /// 自動追尾可能か
        /// </summary>
        protected bool TrackingEnabled
        {
            // Set-only: also shows or hides the tracking control, whose state MeasureStartDist
            // reads.
            set
            {
                m_TrackingEnabled = value;
                ViewControl.ControlTracking.Visible = value;
            }
        }

        /// <summary>
        /// True when the instrument reports face 1; CheckRealTimeMessage compares it with
        /// FaceDirection.
        /// </summary>
        public bool Face1
        {
            get
            {
                if (TSControl.GetAngleFace() == TSControl.AngleFace.Face1)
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
        /// True while the face warning MessageBox is shown; StartMsr refuses to start and
        /// OnDeactivate skips the base deactivation while it is.
        /// </summary>
        public bool RealTimeMessage
        {
            get
            {
                return this.m_BtnTool.MessageBox.Visible;
            }
        }

        public bool Face2Draw
        {
            get { return m_Face2Draw; }
            set { m_Face2Draw = value; }
        }

        /// <summary>
        /// After activation, a new direction is checked at once, which may show or hide the face
        /// warning.
        /// </summary>
        public FaceDirectionType FaceDirection
        {
            get { return m_FaceDirection; }
            set 
            { 
                m_FaceDirection = value; 

                if (m_ActivatedFlag)
                {
                    CheckAngleReDraw(true);
                }
            }
        }

        public bool TSModeEnabled
        {
            get { return m_TSModeEnabled; }
            set { m_TSModeEnabled = value; }
        }

        /// <summary>
        /// ターゲットセット記録方式欄visible
        /// </summary>
        public bool TargetSetRecordWayVisible
        {
            get { return m_TargetSetRecordWayVisible; }
            set { m_TargetSetRecordWayVisible = value; }
        }

        public bool TargetSetCorrectionReadOnly
        {
            get { return m_TargetSetCorrectionReadOnly; }
            set { m_TargetSetCorrectionReadOnly = value; }
        }

        protected AngleH0Direction AngleH0Direction
        {
            get { return m_AnglePrmIO.H0Direction; }
        }

        protected AngleV0Direction AngleV0Direction
        {
            get { return m_AnglePrmIO.V0Direction; }
        }

        /// <summary>
        /// Static, shared by all instances of this class.
        /// </summary>
        public static bool SettingsChanged
        {
            get { return BaseMeasureForm.m_SettingsChanged; }
            set { BaseMeasureForm.m_SettingsChanged = value; }
        }

        public Angle AngleBS
        {
            get { return m_AngleBS; }
            set { m_AngleBS = value; }
        }

        public bool SetupWayBS
        {
            get { return m_SetupWayBS; }
            set { m_SetupWayBS = value; }
        }

        protected PartsMeasureControl BtnTool
        {
            get { return m_BtnTool; }
        }

        protected ComboBoxDistLap ComboBox_HT
        {
            get { return m_ComboBox_HT; }
        }

        protected ComboBoxStringLap ComboBox_Name
        {
            get { return m_ComboBox_Name; }
        }

        protected MeasureDataTool.MeasurePageIndexType MeasurePageIndex
        {
            get { return m_MeasurePageIndex; }
            set { m_MeasurePageIndex = value; }
        }

        protected List<ListMeasureData> ListData
        {
            get { return m_ListData; }
            set { m_ListData = value; }
        }

        /// <summary>
        /// The setter writes the value to TargetSetReg as current before storing it, then asks
        /// m_BtnTool to re-read with argument false; the null check covers any set made before
        /// Initialize builds m_BtnTool.
        /// </summary>
        protected TargetSetData TargetSetData
        {
            get { return m_TargetSetData; }
            set
            {
                TargetSetReg.WriteCurrent(value);

                m_TargetSetData = value;

                if (m_BtnTool != null)
                {
                    m_BtnTool.ReadCurrentTargetSetData(false);
                }
            }
        }

        /// <summary>
        /// Backed by a static field shared by all instances; setting it also refreshes the message
        /// line through OnDefaultPointNameChanged.
        /// </summary>
        protected string DefaultPointName
        {
            get { return BaseMeasureForm.m_DefaultPointName; }
            set 
            { 
                BaseMeasureForm.m_DefaultPointName = value;
                OnDefaultPointNameChanged();
            }
        }

        /// <summary>
        /// Static flag whose setter first runs Application.DoEvents, so window messages already
        /// queued, such as marshalled condition events, are handled under the old value before the
        /// flag changes.
        /// </summary>
        protected bool BlockMsrConditionChanged
        {
            get { return BaseMeasureForm.m_BlockMsrConditionChanged; }
            set 
            { 
                Application.DoEvents();
                BaseMeasureForm.m_BlockMsrConditionChanged = value;
            }
        }

        protected bool ActivatedFlag
        {
            get { return m_ActivatedFlag; }
            set { m_ActivatedFlag = value; }
        }

        public bool Face2DrawBlockFlag
        {
            get { return m_Face2DrawBlockFlag; }
            set { m_Face2DrawBlockFlag = value; }
        }

        protected bool UnVisibleCoordinatePage
        {
            get { return m_UnVisibleCoordinatePage; }
            set { m_UnVisibleCoordinatePage = value; }
        }

        protected List<MeasureLocation> MeasureLocations
        {
            get { return m_MeasureLocations; }
            set { m_MeasureLocations = value; }
        }

        protected int PassPageNum
        {
            get { return m_PassPageNum; }
            set { m_PassPageNum = value; }
        }

        #endregion Properties

        #region Method

        /// <summary>
        /// Clears the reading and redraws the data labels.
        /// </summary>
        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// Clear
        /// </summary>
        internal void Clear(bool mode)
        {
            // Reset order: data and flags first, then the view control, then the face warning and
            // blinking, so later redraws start from empty data.
            ClearCommon(mode);

            ViewControl.Initialize(Visible, this.TargetSetData);

            RealTimeMessageDisable();
            TitleIconBlink_Stop(true);

            // OnClear runs only while m_ActivatedFlag is false, that is before the first
            // OnPageLoad.
            if (!m_ActivatedFlag)
            {
                OnClear();
            }
        }

        /// <summary>
        /// Shared reset for Clear, StartMsr and IsMeasuring: drops MeasureOK and the raw data,
        /// empties measured values and info text of every display page and ListData entry,
        /// optionally redraws data labels, resets the slope distance icon, and refreshes the angle
        /// except in the Tsuikai view.
        /// </summary>
        private void ClearCommon(bool mode)
        {
            MeasureOK = false;

            this.OnClearTSRawData();

            for (int i = 0; i < ListDspData.Count; i++)
            {
                ListDspData[i].ListMsrDataEmpty();
                ListDspData[i].ListInfoEmpty();
            }
            for (int i = 0; i < ListData.Count; i++)
            {
                ListData[i].ListMsrDataEmpty();
                ListData[i].ListInfoEmpty();
            }

            // mode false leaves the labels showing old text; Clear() and StartMsr pass true.
            if (mode)
            {
                SetDataString();
            }

            ChangeIconSD();

            if (this.ViewMsrType != ViewMsrControl.ViewType.Tsuikai)
            {
                OnAngleChanged();
            }
        }

        /// <summary>
        /// Hook for subclasses with extra raw data; the base empties TSRawData and the horizontal
        /// distance.
        /// </summary>
        internal virtual void OnClearTSRawData()
        {
            this.TSRawData.Empty();
            m_HorizontalDistance = Distance.DataEmpty;
        }

        internal virtual void OnClear()
        {
            OnAngleChanged();
        }

        /// <summary>
        /// Clears first, then reloads the current target set so the reset screen uses the stored
        /// settings.
        /// </summary>
        public void Clear_ReadCurrentTargetSet()
        {
            Clear();
            this.TargetSetData = TargetSetReg.ReadCurrent();
        }

        public void RefreshBtnTool()
        {
            m_BtnTool.ReadCurrentTargetSetData();
        }

        public void SetFocus_PanelBack()
        {
            panel_Back.Focus();
        }

        /// <summary>
        /// EventHandler-shaped entry point: sender must be the point name string, so any other
        /// sender type throws InvalidCastException; afterwards the reading is cleared.
        /// </summary>
        public void SetPointNameIncrement(object sender, EventArgs e)
        {
            string str = (string)sender;
            SetPointNameIncrement(str);
            Clear();
        }

        /// <summary>
        /// Loads the name history, records name in it, then shows the incremented name as the new
        /// default, so the next measurement gets the following point name.
        /// </summary>
        public void SetPointNameIncrement(string name)
        {
            this.ComboBox_Name.ReadStack("1");
            this.ComboBox_Name.Text = name;
            this.ComboBox_Name.WriteStack();
            this.ComboBox_Name.Text = ObveDex.Mobile.UIParts.PointNameUtility.IncrementPointName(name);
            this.DefaultPointName = ComboBox_Name.Text;
            OnFace2DrawName();
        }

        /// <summary>
        /// MeasureDataRecv
        /// </summary>
        public event MeasureDataRecvHandler MeasureDataRecv;

        /// <summary>
        /// Raised when a measurement finishes without abort or the manual dialog is confirmed,
        /// after MeasureDataRecv; SetMeasureStoppedMain skips it while BlockMeasureCompleted is
        /// set.
        /// </summary>
        public event MeasureCompletedHandler MeasureCompleted;

        /// <summary>
        /// Raised first on every measure press, whether it starts or stops a measurement.
        /// </summary>
        public event EventHandler ButtonMeasureClick;

        /// <summary>
        /// Raised after a running measurement has been stopped by the measure press.
        /// </summary>
        public event EventHandler ButtonMeasureCanceled;

        /// <summary>
        /// Forwarded to the HorizontalAngleForm opened by OnButtonAngleClick, as are the next two
        /// events.
        /// </summary>
        public event MeasureButtonAngleEventHandler ButtonHAResetClick;

        public event EventHandler ButtonMultiAngleClick;

        public event EventHandler ButtonF1F2Click;

        /// <summary>
        /// Raised after a page change from the view button, arrow paging, MeasurePageTop or
        /// MeasurePageEnd.
        /// </summary>
        public event EventHandler ButtonViewClick;

        /// <summary>
        /// Lets the user choose visible items for the current page; on OK the dialog updates
        /// ListDspData through a local reference and the page is redrawn. temp is not written back
        /// to the field, so only changes made to the existing list or its items take effect.
        /// </summary>
        protected void SetMseasureItemView()
        {
            using (MeasureItemSetForm form = new MeasureItemSetForm(MsrPage, IsVisibleCoordinatePage))
            {
                DialogResult result = form.ShowDialog();

                if (DialogResult.OK == result)
                {
                    // ListDspData ( 元データ )
                    List<MeasureDataTool> temp = this.ListDspData;
                    form.GetMeasureItemVisibleInfo(ref temp);

                    this.MoveMeasurePage(MsrPage);
                }
            }
        }

        /// <summary>
        /// Re-reads item choice and visibility from stored settings for each index that casts to
        /// one of the four fixed page types, then resets its titles; other indexes fall to default
        /// and are skipped.
        /// </summary>
        private void ReadViewItems()
        {
            for (int i = 0; i < m_ListDspData.Count; i++)
            {
                switch ((MeasureDataTool.MeasurePageIndexType)i)
                {
                    case MeasureDataTool.MeasurePageIndexType.PageRawData:
                        break;
                    case MeasureDataTool.MeasurePageIndexType.PageDistance:
                        break;
                    case MeasureDataTool.MeasurePageIndexType.PageSlope:
                        break;
                    case MeasureDataTool.MeasurePageIndexType.PageCoordinate:
                        break;
                    default:
                        continue;
                }
                MeasureDataTool viewItem = m_ListDspData[i];
                OnReadViewItems(i, viewItem, MeasureItemPrmIO.ModeType.Normal);

                viewItem.SetDefaultTitleString();
            }
        }

        /// <summary>
        /// Shows the bubble level by sending a message to the status bar window, with a synchronous
        /// tilt sound first when mode is true; nothing happens if the bubble level is already
        /// visible.
        /// </summary>
        protected void ShowHardBubbleLevel(bool mode)
        {
            if (!BaseHardBubbleLevelForm.HardBubbleLevelVisible)
            {
                // 非表示中
                if (mode)
                {
                    Sound.PlaySync(Sound.CommonSound.Tilt);
                }
                Win32API.SendMessage(BaseForm.HandleStatusBar, 1280, 4, 0);
            }
        }

        /// <summary>
        /// If a distance measurement is running, stops it as an abort, clears the reading, resets
        /// the view and blinking, and returns true; otherwise returns false and changes nothing.
        /// </summary>
        protected bool IsMeasuring()
        {
            if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
            {
                m_MsrAbortFlag = true;

                TSControl.MeasureStopDist();

                ClearCommon(true);

                this.ViewControl.Initialize(Visible, this.TargetSetData);
                TitleIconBlink_Stop(true);

                // 測定中である
                return true;
            }
            return false;
        }

        protected void SetCoordForDebug(Coordinate coord)
        {
            m_CoordForDebug.Coordinate = coord;
        }

        /// <summary>
        /// Switches to page, or to the next visible page after it, and redraws; out-of-range pages
        /// are ignored. LabelReLocation blanks title and data text, so it precedes SetTitleString
        /// and SetDataString, and SetTitleIcon follows SetTitleString because icon positions depend
        /// on the measured title width.
        /// </summary>
        protected void MoveMeasurePage(int page)
        {
            if (0 <= page && page < m_ListDspData.Count)
            {
                MsrPage = page;
                // FindVisiblePage wraps forward past hidden pages, and past the coordinate page
                // when it may not be shown.
                MsrPage = FindVisiblePage(MsrPage, IsVisibleCoordinatePage, ListDspData, ViewMsrType);

                MeasurePageIndex = ListDspData[MsrPage].MeasurePageIndex;

                this.OnSetViewPageNum();

                SetTitleStringCoord();
                this.OnFace2MeasureDataCrear();

                // Positions rows for the new page's view types before the text below is written.
                LabelReLocation();

                InitDspData();

                CreateViewString(TSRawData);
                SetTitleString(true);
                SetTitleIcon();
                SetDataString();
            }
        }

        /// <summary>
        /// The Angle view keeps msrPage as given; other views search the Visible flags of
        /// listDspData.
        /// </summary>
        private static int FindVisiblePage(int msrPage, bool isVisibleCoordinatePage, List<MeasureDataTool> listDspData, ViewMsrControl.ViewType viewType)
        {
            if (viewType != ViewMsrControl.ViewType.Angle)
            {
                List<bool> visibleList = ConvertMeasureDataToolListToVisibleList(listDspData);

                if (visibleList != null)
                {
                    return FindVisiblePage(msrPage, isVisibleCoordinatePage, visibleList);
                }
            }

            return msrPage;
        }

        /// <summary>
        /// Projects each page's Visible flag into a list in the same order; a null input gives
        /// null.
        /// </summary>
        private static List<bool> ConvertMeasureDataToolListToVisibleList(List<MeasureDataTool> listInput)
        {
            if (listInput != null)
            {
                List<bool> result = new List<bool>();

                foreach (MeasureDataTool item in listInput)
                {
                    result.Add(item.Visible);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Same projection for stored item settings, used by FindFirstPage before pages are
        /// consulted.
        /// </summary>
        protected static List<bool> ConvertMeasureItemPrmListToVisibleList(List<MeasureItemPrmIO.MeasureItemPrm> listInput)
        {
            if (listInput != null)
            {
                List<bool> result = new List<bool>();

                foreach (MeasureItemPrmIO.MeasureItemPrm item in listInput)
                {
                    result.Add(item.Visible);
                }

                return result;
            }
            return null;
        }

        /// <summary>
        /// Returns the first visible page at or after msrPage, wrapping to 0, and skips index 3
        /// unless isVisibleCoordinatePage. Example: visible T,F,F,T,F,F from msrPage 4 with the
        /// coordinate page hidden checks 4, 5, wraps and returns 0. If nothing qualifies, msrPage
        /// comes back unchanged.
        /// </summary>
        protected static int FindVisiblePage(int msrPage, bool isVisibleCoordinatePage, List<bool> listVisible)
        {
            int page = msrPage;
            // A start beyond the list is returned as is rather than wrapped.
            if (msrPage >= listVisible.Count)
            {
                return msrPage;
            }

            for (int i = 0; i < listVisible.Count; i++)
            {
                int check = page + i;
                // On running past the end, page becomes -i so that check restarts at 0 and then
                // counts up; the loop still tries listVisible.Count positions in total.
                if (listVisible.Count <= check)
                {
                    page = -1 * i;
                    check = page + i;
                }
                if (0 <= check && check < listVisible.Count)
                {
                    if (isVisibleCoordinatePage)
                    {// 座標確認 or 現在値は座標可視である
                    }
                    else
                    {
                        // Index 3 is the coordinate page in the fixed page order.
                        if (check == 3)
                        {
                            continue;
                        }
                    }
                    if (listVisible[check])
                    {
                        page = check;
                        return page;
                    }
                }
            }
            return msrPage;
        }

        /// <summary>
        /// ComboBox M.HT. stack write
        /// </summary>
        protected void ComboBoxHT_StackTargetSet()
        {
            // M.HT. target save
            this.TargetSetData.HeightTarget = ComboBox_HT.Data;
            // The line above changes the TargetSetData object in place, without its setter; this
            // stores the height as current in TargetSetReg before the combo history is saved.
            TargetSetReg.WriteCurrent(this.TargetSetData.HeightTarget);
            // M.HT. combo save
            ComboBox_HT.WriteStack();
        }

        /// <summary>
        /// ComboBox M.HT. stack read
        /// </summary>
        public void ComboBoxHT_StackTargetGet(Distance TargetHeight)
        {
            // M.HT. target save
            if (TargetHeight != ComboBox_HT.Data)
            {
                // M.HT. combo save
                ComboBox_HT.ReadStack(ComboBox_HT.Data);
            }
        }

        /// <summary>
        /// Empties the four data labels, repainting each immediately.
        /// </summary>
        protected void LabelDataClear()
        {
            label_Data1.Text = string.Empty;
            label_Data1.Refresh();
            label_Data2.Text = string.Empty;
            label_Data2.Refresh();
            label_Data3.Text = string.Empty;
            label_Data3.Refresh();
            label_Data4.Text = string.Empty;
            label_Data4.Refresh();
        }

        /// <summary>
        /// Forces an immediate repaint of the data labels; OnEdmDataReceived calls it after each
        /// reading.
        /// </summary>
        protected void LabelDataRefresh()
        {
            label_Data1.Refresh();
            label_Data2.Refresh();
            label_Data3.Refresh();
            label_Data4.Refresh();
        }

        /// <summary>
        /// 測位名フラグ設定
        /// </summary>
        protected void SetDefaultPointNameFlag()
        {
            // Records the current job so the next SetDefaultPointName treats it as unchanged.
            m_JobFullPathOld = JobInfoPrmIO.JobFullPath;
        }

        /// <summary>
        /// 測位名設定
        /// </summary>
        public void SetDefaultPointName()
        {
            // Picks the starting point name by job. When JobFullPath is empty the name is set to
            // "1". A different job loads history set "0" and, if the name combo is visible, uses
            // the increment of its text. The same job loads history set "1" and restores the
            // shared DefaultPointName. ReadStack runs with m_BlockComboBox set so its text changes
            // do not reach DefaultPointName.
            string file = JobInfoPrmIO.JobFullPath;

            if (file != string.Empty)
            {
                // 本体登録ジョブがではない
                if (m_JobFullPathOld != file)
                {// ジョブの変更がある
                    m_BlockComboBox = true;
                    ComboBox_Name.ReadStack("0");
                    m_BlockComboBox = false;
                    if (ComboBox_Name.IsVisible())
                    {
                        ComboBox_Name.Text = ObveDex.Mobile.UIParts.PointNameUtility.IncrementPointName(ComboBox_Name.Text);
                        DefaultPointName = ComboBox_Name.Text;
                    }
                    m_JobFullPathOld = file;
                }
                else
                {// ジョブの変更がない
                    // 記録測点名の最後に数字を強制配置する
                    m_BlockComboBox = true;
                    ComboBox_Name.ReadStack("1");
                    m_BlockComboBox = false;
                    ComboBox_Name.Text = DefaultPointName;
                    OnDefaultPointNameChanged();
                }
            }
            else
            {// 本体登録ジョブである
                ComboBox_Name.Text = "1";
                DefaultPointName = ComboBox_Name.Text;
            }
        }

        /// <summary>
        /// Refreshes the message line for the new name, only outside the Tsuikai view and only when
        /// the point name control is visible, enabled and editable.
        /// </summary>
        private void OnDefaultPointNameChanged()
        {
            if (this.ViewMsrType != ViewMsrControl.ViewType.Tsuikai)
            {
                if (this.ViewControl.ControlPointName.Visible && this.ViewControl.ControlPointName.Enabled && !this.ViewControl.ControlPointName.ReadOnly)
                {
                    this.OnMessageTitleValidated();
                }
            }
        }

        // 水平角退避ボタンOK
        protected void GetAngleRawData()
        {
            // Takes the OK path directly: finishes a count-0 reading or takes an angle-only
            // reading, then copies height and name into TSRawData.
            this.Event_ButtonOK_Click(this, EventArgs.Empty);
        }

        protected void ReadAnglePrmIO()
        {
            m_AnglePrmIO.Read();
        }

        /// <summary>
        /// Redraws titles and icons without the Face2 title hook, titles first because icon
        /// placement measures their text.
        /// </summary>
        protected void ResetTitle()
        {
            this.SetTitleStringCoord();
            this.SetTitleString(false);
            this.SetTitleIcon();
        }

        protected bool CheckAngleChanged()
        {
            return true;
        }

        private void ClearAverageCount()
        {
        }
        #endregion Method

        #region Event

        /// <summary>
        /// OnPageLoad
        /// </summary>
        protected override void OnPageLoad()
        {
            // Runs on each page load: one-time InitInstance, then fresh angle, coordinate and
            // import/export settings and target set, point name setup, item choices and row
            // positions.
            try
            {
                // m_ActivatedFlag is set only after InitInstance returns, so an exception inside
                // it leaves the flag false and setup is tried again on the next load.
                if (!m_ActivatedFlag)
                {
                    InitInstance();
                    m_ActivatedFlag = true;
                }

                m_AnglePrmIO.Read();

                m_CoordinatePrmIO.Read();
                m_InportExportPrmIO.Read();

                this.TargetSetData = TargetSetReg.ReadCurrent();
                // The Angle and Tsuikai views do not set up a point name.
                if (this.ViewMsrType != ViewMsrControl.ViewType.Angle && this.ViewMsrType != ViewMsrControl.ViewType.Tsuikai)
                {
                    SetDefaultPointName();
                }
                // Has ViewControl report measure button enable and visibility changes to
                // ButtonMsrEnableVisibleChanged, which keeps the prism icon in step.
                ViewControl.ButtonMsrEnableVisibleChanged(ButtonMsrEnableVisibleChanged);

                // Re-reads item choices on every load, so stored changes appear without rebuilding
                // pages.
                this.ReadViewItems();                
                
                LabelReLocation();
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// OnActivated
        /// </summary>
        protected override void OnActivated()
        {
            // Runs each time the form is shown: subclass hook first, then fresh debug and
            // correction settings, angle updates and remote command state, page and title redraw,
            // target height, prism icon and a tilt check.
            try
            {
                this.OnActivatedEx();

                m_DebugPrmIO.Read();

                m_CorrectionPrmIO.Read();
                
                tsControl.AngleUpdateEnabled = true;

                if (this.RemortComandEnabled)
                {
                    // Uses the data center's communication object only when TSControl has none
                    // yet.
                    if (TSControl.CommObject == null)
                    {
                        TSControl.CommObject = dataCenterComponent.DataCenter.CommObject;
                    }
                    TSControl.SetRemortComandDataReceived(true);
                }

                tsControl.RemortComandEnabled = RemortComandEnabled;
                tsControl.WaitForDataReceived = false;

                // Allows redraws again; CheckAngleReDrawMain refuses them while this flag is set.
                this.Face2DrawBlockFlag = false;
                panel_ButtonOK.BringToFront();

                OnSetViewPageNum();

                NotVisibleCordinatePage();

                this.Face2DrawInit();

                // Skipped once right after the manual dialog was confirmed, then the flag is
                // cleared so later activations refresh again.
                if (!m_DebugManual)
                {
                    OnAngleChanged();
                }
                m_DebugManual = false;
                this.SetTitleStringCoord();
                this.SetTitleString(false);
                this.SetTitleIcon();
                this.InitTargetHeight();

                // Brings the prism icon in line with the measure button's current state.
                ButtonMsrEnableVisibleChanged(this, EventArgs.Empty);

                // A tilt already out of range at activation is handled as if TiltOverRange had
                // fired, but only when tilt correction is on.
                if (tsControl.GetTiltCorrStatus() == TSControl.TiltCorrStatus.OverRange 
                    && m_CorrectionPrmIO.CorrectionTilt != 0)
                {
                    Event_TSControl_TiltOverRange(this, EventArgs.Empty);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// NotVisibleCordinatePage
        /// </summary>
        private void NotVisibleCordinatePage()
        {
            // While Station.IsPureNotSetupDone is true and the coordinate page is not allowed, a
            // form sitting on the coordinate page moves on to the next page.
            if (Station.IsPureNotSetupDone
                && !IsVisibleCoordinatePage
                && MsrPage < m_ListDspData.Count)
            {
                if (m_ListDspData[MsrPage].MeasurePageIndex == MeasureDataTool.MeasurePageIndexType.PageCoordinate)
                {
                    this.MoveMeasurePage(this.GetNextPageIndex());
                }
            }
        }

        /// <summary>
        /// SetTitleStringCoord
        /// </summary>
        private void SetTitleStringCoord()
        {
            // Only for page 3: points m_DspData at that page, resets its default titles and copies
            // its first-face titles into m_DspData.
            if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
            {
                int i = 3;
                if (i == MsrPage)
                {
                    InitDspData();
                    MeasureDataTool viewItem = m_ListDspData[i];
                    viewItem.SetDefaultTitleString();
                    m_DspData.ListTitleF1 = viewItem.ListTitleF1;
                }
            }
        }

        /// <summary>
        /// Points m_DspData at the current page object; with MsrPage out of range, m_DspData keeps
        /// whatever it held.
        /// </summary>
        protected void InitDspData()
        {
            if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
            {
                m_DspData = m_ListDspData[MsrPage];
            }
        }

        /// <summary>
        /// InitTargetHeight
        /// </summary>
        private void InitTargetHeight()
        {
            // The Tsuikai view keeps its own height; other views reload it from the current target
            // set.
            if (this.ViewMsrType != ViewMsrControl.ViewType.Tsuikai)
            {
                this.TargetSetData = TargetSetReg.ReadCurrent();
                m_ComboBox_HT.Data = this.TargetSetData.HeightTarget;
            }

            if (this.Station != null)
            {
                bool TargetHeightVisible = false;

                // Target height is shown when the instrument coordinate has a Z, or without one
                // only until setup is done: Z empty and set up hides it, Z empty and not set up
                // shows it, Z present shows it.
                if (this.Station.InstrumentCoordinate.Z == Distance.DataEmpty)
                {
                    TargetHeightVisible = !this.Station.SetupDone;
                }
                else
                {
                    TargetHeightVisible = true;
                }

                ViewControl.ControlTargetHeight.Visible = TargetHeightVisible;
                ViewControl.ControlTargetHeightLabel.Visible = TargetHeightVisible;

                this.OnFace2DrawHTPT();
            }
        }

        /// <summary>
        /// Shows the prism icon and label only when the measure control is visible and its button
        /// enabled; before m_BtnTool exists nothing happens.
        /// </summary>
        private void ButtonMsrEnableVisibleChanged(object sender, System.EventArgs e)
        {
            if (m_BtnTool != null)
            {
                if (!this.ViewControl.ControlMeasure.Visible)
                {
                    this.PrismVisible = false;
                    return;
                }
                if (!this.ViewControl.ControlMeasure.ControlBtn.Enabled)
                {
                    this.PrismVisible = false;
                    return;
                }
                this.PrismVisible = true;
            }
        }

        /// <summary>
        /// Set-only shortcut for the prism icon and label on m_BtnTool.
        /// </summary>
        private bool PrismVisible
        {
            set
            {
                m_BtnTool.PrismIcon.Visible = value;
                m_BtnTool.PrismLabel.Visible = value;
            }
        }

        /// <summary>
        /// Deactivate
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                // While the face warning is up, base deactivation is skipped.
                if (!m_BtnTool.MessageBox.Visible)
                {
                    base.OnDeactivate();
                }

                // Turns off angle updates and remote command handling on tsControl while the form
                // is not active.
                tsControl.AngleUpdateEnabled = false;
                tsControl.RemortComandEnabled = false;

                BlockInvalidOperation = true;

                OnMeasureStopped();


                bool f = RealTimeMessage;

                this.TitleIconBlink_Stop(true);
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Event_ButtonAngle_Click
        /// </summary>
        protected virtual void OnButtonAngleClick(object sender, EventArgs e)
        {
            // Saves the entered height before the modal angle dialog opens.
            ComboBoxHT_StackTargetSet();

            using (HorizontalAngleForm angleForm = new HorizontalAngleForm(this.dataCenterComponent.DataCenter, true))
            {
                // Subscribers of this form's events are attached to the dialog's events, so
                // presses in the dialog reach them.
                if (ButtonHAResetClick != null)
                {
                    angleForm.ButtonHAResetClick += new HAControl.MeasureButtonAngleEventHandler(ButtonHAResetClick);
                }
                if (ButtonMultiAngleClick != null)
                {
                    angleForm.ButtonMultiAngleClick += new EventHandler(ButtonMultiAngleClick);
                }
                if (ButtonF1F2Click != null)
                {
                    angleForm.ButtonF1F2Click += new EventHandler(ButtonF1F2Click);
                }

                // OK means the horizontal angle may have changed, so subclasses hear about it
                // through OnHAOffsetChanged.
                if (DialogResult.OK == angleForm.ShowDialog())
                {
                    OnHAOffsetChanged();
                }
            }
        }

        protected virtual void OnHAOffsetChanged()
        {
        }

        /// <summary>
        /// Reads stored item settings for typeVisible and picks the starting page from them.
        /// </summary>
        protected virtual void OnFindFirstPage( MeasureDataTool.MeasurePageIndexType page, MeasureItemPrmIO.ModeType typeVisible )
        {
            MeasureItemPrmIO io = new MeasureItemPrmIO();
            io.Read( typeVisible );

            FindFirstPage(page, io.MeasureItems);
        }

        /// <summary>
        /// OnAngleChanged
        /// </summary>
        protected virtual void OnAngleChanged()
        {
            // Live angle display only in Release communication; other modes take angles from the
            // manual dialog.
            if (m_DebugPrmIO.CommWay == DebugWay.Release)
            {
                // CheckAngleReDraw also shows or hides the face warning as a side effect.
                if (this.CheckAngleReDraw(true))
                {
                    TSControl.TMeasureAngleData msrAngleData = tsControl.MeasureAngleData;
                    TSRawData.SetAngle(msrAngleData.HA, msrAngleData.VA);

                    this.CreateViewString(this.TSRawData);
                    this.SetDataString();

                    // While m_AngleVisible is set, the count goes 0, 1, 2, and at 2 the flag is
                    // cleared and the count reset to 0.
                    if (m_AngleVisible)
                    {
                        if (++m_VisibleCount == 2)
                        {
                            m_AngleVisible = false;
                            m_VisibleCount = 0;
                        }
                    }
                }
            }
        }

        #region 描画チェック

        /// <summary>
        /// Wrapper returning CheckAngleReDrawMain's answer.
        /// </summary>
        internal bool CheckAngleReDraw(bool mode)
        {
            if (this.CheckAngleReDrawMain(mode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether live angles may be drawn: yes during a distance measurement, no while
        /// m_Face2DrawBlockFlag is set, otherwise only when the instrument face matches
        /// FaceDirection; that face check also shows or hides the warning.
        /// </summary>
        private bool CheckAngleReDrawMain(bool mode)
        {
            if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
            {
                return true;
            }

            if (m_Face2DrawBlockFlag)
            {
                return false;
            }

            if (!CheckRealTimeMessage(true))
            {
                return true;
            }
            return false;
        }

        #endregion 描画チェック

        /// <summary>
        /// Callback from m_BtnTool with the target set as sender. The field is set without the
        /// setter, so nothing is written to TargetSetReg and m_BtnTool is not asked to read again.
        /// It then pushes average count, prism constant and target type to tsControl and updates
        /// the measure button icon.
        /// </summary>
        private void OnReadCurrent(object sender, EventArgs e)
        {
            m_TargetSetData = (TargetSetData)sender;

            ViewControl.ControlAverageCount.ReadStack();
            ViewControl.ControlAverageCount.Data = this.TargetSetData.AverageCount;
            tsControl.AverageCount = this.TargetSetData.AverageCount;

            Distance prismPT = this.TargetSetData.PrismConst;
            // The prism constant is written only when it differs from tsControl's value.
            if (tsControl.PrismConst != prismPT)
            {
                tsControl.PrismConst = prismPT;
            }

            // Target type is written under the static block flag so tsControl_MsrConditionChanged
            // ignores the matching TargetTypeChanged.
            m_BlockMsrConditionChanged = true;
            switch (this.TargetSetData.TargetKind)
            {
                case ObveDex.Mobile.Common.MeasureTarget.DirectReflection:
                    tsControl.TargetType = TSControl.MsrTarget.NonPrism;
                    break;

                case ObveDex.Mobile.Common.MeasureTarget.RefSheet:
                case ObveDex.Mobile.Common.MeasureTarget.Unknown:
                case ObveDex.Mobile.Common.MeasureTarget.Prism:
                default:
                    tsControl.TargetType = TSControl.MsrTarget.Prism;
                    break;

                // Tracking maps to tsControl's Tracking type here, unlike MeasureStartDist, which
                // measures Tracking targets as NonPrism.
                case ObveDex.Mobile.Common.MeasureTarget.Tracking:
                    tsControl.TargetType = TSControl.MsrTarget.Tracking;
                    break;
            }
            m_BlockMsrConditionChanged = false;

            this.ViewControl.SetMeasureButtonIcon(m_TargetSetData);
        }

        /// <summary>
        /// Pre-measure is enabled only for prism targets.
        /// </summary>
        protected virtual void OnButtonPreMsrEnableChanged()
        {
            bool result = this.TargetSetData.TargetKind == ObveDex.Mobile.Common.MeasureTarget.Prism;
            ViewControl.ControlPreMeasure.Enabled = result;
        }

        /// <summary>
        /// Registers a title string for each measured quantity and an empty title for None, then
        /// loads the two running-measurement icons.
        /// </summary>
        protected virtual void OnInitMsrTitles()
        {
            MeasureTitleTool.ClearMsr();
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.HA, ObveDex.Mobile.App.Properties.Resources.Items_HA );
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.AZ, ObveDex.Mobile.App.Properties.Resources.Items_AZ);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.HAAve, ObveDex.Mobile.App.Properties.Resources.Items_Ave);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.VA, ObveDex.Mobile.App.Properties.Resources.Items_VA);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.HL, ObveDex.Mobile.App.Properties.Resources.Items_HL);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.HD, ObveDex.Mobile.App.Properties.Resources.Items_HD);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.SD, ObveDex.Mobile.App.Properties.Resources.Items_SD);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.VD, ObveDex.Mobile.App.Properties.Resources.Items_VD);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.VP, ObveDex.Mobile.App.Properties.Resources.Items_VP);
            MeasureTitleTool.AddMsr(MeasureDataTool.MeasureViewItemsType.None, string.Empty);
            m_MsrRunNonPrismIcon = AppResources.LoadIcon(IconType.MsrRunNonPrism);
            m_MsrRunPrismIcon = AppResources.LoadIcon(IconType.MsrRunPrism);
        }

        /// <summary>
        /// Rebuilds the page list: pages 0 to 2 take items and visibility from stored settings,
        /// page 3 is fixed to X, Y and Z, and AddNewPages appends one page per ListData entry.
        /// </summary>
        internal virtual void OnInitViewItems()
        {
            m_ListDspData.Clear();

            MeasureDataTool viewItem;

            // 現在値＋可読化
            viewItem = new MeasureDataTool();
            OnReadViewItems(0, viewItem, MeasureItemPrmIO.ModeType.Normal);
            viewItem.SetDefaultTitleString();
            viewItem.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageRawData;
            m_ListDspData.Add(viewItem);

            // 距離
            viewItem = new MeasureDataTool();
            OnReadViewItems(1, viewItem, MeasureItemPrmIO.ModeType.Normal);
            viewItem.SetDefaultTitleString();
            viewItem.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageDistance;
            m_ListDspData.Add(viewItem);

            // 勾配距離
            viewItem = new MeasureDataTool();
            OnReadViewItems(2, viewItem, MeasureItemPrmIO.ModeType.Normal);
            viewItem.SetDefaultTitleString();
            viewItem.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageSlope;
            m_ListDspData.Add(viewItem);

            // 座標
            viewItem = new MeasureDataTool();
            // Coordinate page items are set here rather than read from settings, and its Visible
            // flag is not set here.
            viewItem.MeasureViewItem[0] = MeasureDataTool.MeasureViewItemsType.X;
            viewItem.MeasureViewItem[1] = MeasureDataTool.MeasureViewItemsType.Y;
            viewItem.MeasureViewItem[2] = MeasureDataTool.MeasureViewItemsType.Z;
            viewItem.SetDefaultTitleString();
            viewItem.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageCoordinate;
            m_ListDspData.Add(viewItem);

            AddNewPages();
        }

        /// <summary>
        /// The measure button toggles: a running distance measurement is stopped as an abort,
        /// otherwise a new one starts. NotSupportedException gets a fixed message box; other
        /// exceptions go to the common dialog.
        /// </summary>
        protected virtual void OnButtonMsrClick(object sender, EventArgs e)
        {
            try
            {
                if (ButtonMeasureClick != null)
                {
                    ButtonMeasureClick(sender, e);
                }

                if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
                {
                    m_MsrAbortFlag = true;

                    TSControl.MeasureStopDist();

                    this.TitleIconBlink_Stop(true);

                    // With averaging the partial reading is discarded; with a count of 0 the last
                    // reading stays on screen.
                    if (tsControl.AverageCount != 0)
                    {
                        Clear();
                    }

                    if (ButtonMeasureCanceled != null)
                    {
                        ButtonMeasureCanceled(sender, e);
                    }
                }
                else
                {
                    m_MsrAbortFlag = false;
                    StartMsr();
                }
            }
            catch (System.NotSupportedException)
            {
                // Fixed text shown when the instrument rejects the operation with
                // NotSupportedException.
                MesBox.Show("ライカ専用 : プリズム定数変更できません");
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        private void StartMsr()
        {
            // No measurement starts while the face warning is shown.
            if (this.m_BtnTool.MessageBox.Visible)
            {
                return;
            }
            // Clears before starting so start events find an empty reading.
            ClearCommon(true);
            // Release communication measures on the instrument; other modes open the manual entry
            // dialog.
            if (m_DebugPrmIO.CommWay == DebugWay.Release)
            {
                OnStartMsr( this.TargetSetData );
            }
            else
            {
                MeasureStartDist_Manual();
            }
        }

        /// <summary>
        /// Maps accuracy and target kind to tsControl settings, starts a distance measurement and
        /// returns whether it started. DirectReflection and Tracking measure as NonPrism; RefSheet,
        /// Unknown and Prism as Prism; an unlisted accuracy uses MSR_ACCURATE.
        /// </summary>
        protected bool MeasureStartDist(TargetSetData targetSetData, int averageCount)
        {
            TSControl.MsrMode msrMode;
            switch (targetSetData.Accuracy)
            {
                case ObveDex.Mobile.Common.MeasureAccuracy.coarse:
                    msrMode = TSControl.MsrMode.MSR_FAST;
                    break;

                case ObveDex.Mobile.Common.MeasureAccuracy.Normal:
                    msrMode = TSControl.MsrMode.MSR_NORMAL;
                    break;

                case ObveDex.Mobile.Common.MeasureAccuracy.Accurate:
                    msrMode = TSControl.MsrMode.MSR_ACCURATE;
                    break;

                default:
                    msrMode = TSControl.MsrMode.MSR_ACCURATE;
                    break;
            }

            TSControl.MsrTarget msrTarget;
            switch (targetSetData.TargetKind)
            {
                case ObveDex.Mobile.Common.MeasureTarget.DirectReflection:
                case ObveDex.Mobile.Common.MeasureTarget.Tracking:
                    msrTarget = TSControl.MsrTarget.NonPrism;
                    break;

                case ObveDex.Mobile.Common.MeasureTarget.RefSheet:
                case ObveDex.Mobile.Common.MeasureTarget.Unknown:
                case ObveDex.Mobile.Common.MeasureTarget.Prism:
                default:
                    msrTarget = TSControl.MsrTarget.Prism;
                    break;
            }

            // With tracking checked, the measurement runs with average count 0 and MSR_ACCURATE
            // whatever is stored, e.g. coarse accuracy with 3 averages still starts as accurate
            // with 0.
            if (ViewControl.ControlTracking.Visible == true        // 目標物を追尾
                && ViewControl.ControlTracking.Enabled == true
                && ViewControl.ControlTracking.Checked == true)
            {
                // Condition events from the average count and target type writes are blocked, and
                // finally lifts the block even if the start throws.
                BlockMsrConditionChanged = true;

                bool rc = false;
                try
                {
                    tsControl.AverageCount = 0;
                    tsControl.TargetType = msrTarget;
                    msrMode = TSControl.MsrMode.MSR_ACCURATE;

                    rc = TSControl.MeasureStartDist(msrMode, msrTarget, false);
                }
                finally
                {
                    BlockMsrConditionChanged = false;
                }

                return rc;
            }
            else
            {
                // The normal path passes the requested average count to tsControl before starting.
                tsControl.AverageCount = averageCount;
                tsControl.TargetType = msrTarget;
                return TSControl.MeasureStartDist(msrMode, msrTarget, false);
            }
        }

        /// <summary>
        /// Manual path: in TS mode (SetupWayBS false) a default reading is computed from the debug
        /// coordinate, then the user edits it in MeasureManualForm. On OK it is completed like an
        /// instrument reading and MeasureDataRecv and MeasureCompleted are raised; on cancel the
        /// view is reset.
        /// </summary>
        private void MeasureStartDist_Manual()
        {
            if (!SetupWayBS)        // TS mode
            {
                if (m_CoordForDebug.IsExist2D())
                {
                    TSRawData = TSRawData.CalcTSRawData(
                        this.Station.InstrumentCoordinate,
                        this.Station.InstrumentHeight,
                        m_CoordForDebug.Coordinate,
                        ConstantData.TargetHeight, false);
                }
                else
                {
                    this.TSRawData.Empty();
                    m_HorizontalDistance = Distance.DataEmpty;
                }
            }

            m_RecordResult = DialogResult.OK;

            using (MeasureManualForm form = new MeasureManualForm(this.TSRawData, this.Station, m_CoordForDebug))
            {
                m_DebugManual = true;
                if (DialogResult.OK == form.ShowDialog())
                {
                    TSRawData.Copy(form.TSRawData);
                    // Reapplies the copied angles, slope distance and target height through
                    // SetData before temperature, pressure, ppm and metadata are added.
                    TSRawData.SetData(TSRawData.HorizontalAngle, TSRawData.VerticalAngle, TSRawData.SlopeDistance, TSRawData.TargetHeight);
                    BaseMeasure.SetTempPress(TSRawData);
                    BaseMeasure.SetPPM(tsControl, TSRawData);
                    TSRawData.SetTimeStamp(DateTime.UtcNow);
                    TSRawData.SetAccuracy(this.TargetSetData.Accuracy);
                    TSRawData.SetTargetType(this.TargetSetData.TargetKind);
                    TSRawData.PointName = DefaultPointName;

                    MeasureOK = true;
                    // Horizontal distances are computed after the raw data is complete, since both
                    // Station methods take TSRawData.
                    m_HorizontalDistance = Station.GetTargetHorizontalDistance(TSRawData);
                    Distance hd_tag = Station.GetTargetHorizontalDistanceEx(TSRawData);
                    TSRawData.SetHorizontalDistance(hd_tag, m_HorizontalDistance);

                    // Handlers may fill ListData; UserAddPageDataToListDspData then copies it into
                    // the extra pages.
                    if (MeasureDataRecv != null)
                    {
                        MeasureEventArgs e = new MeasureEventArgs(TSRawData, m_ViewItem, ListData);
                        MeasureDataRecv(this, e);
                        UserAddPageDataToListDspData();
                    }

                    ViewControl.EndMsr(this.TargetSetData, ButtonOK);
                    if (MeasureCompleted != null)
                    {
                        MeasureEventArgs e = new MeasureEventArgs(TSRawData, m_ViewItem, ListData);

                        MeasureCompleted(this, e);

                        UserAddPageDataToListDspData();
                    }

                    TitleIconBlink_Stop(false);

                    ChangeIconSD();
                }
                else
                {
                    // Cancel leaves no accepted reading and clears m_DebugManual so the next
                    // activation does not skip OnAngleChanged.
                    m_DebugManual = false;
                    MeasureOK = false;
                    ViewControl.Initialize(Visible, this.TargetSetData);
                }

                // Runs after both OK and cancel, so the screen shows whatever TSRawData now holds.
                this.SetViewItem();
                this.SetTitleIcon();
            }          
        }

        /// <summary>
        /// Copies ListData[i] into display page 4 + i when that page exists, then re-points
        /// m_DspData. Example: 2 ListData entries with only 5 pages updates page 4 from entry 0,
        /// and entry 1 has no page and is skipped.
        /// </summary>
        protected void UserAddPageDataToListDspData()
        {
            int offset = 4;
            for (int i = 0; i < ListData.Count; i++)
            {
                int index = offset + i;
                if (0 <= index && index < ListDspData.Count)
                {
                    ListDspData[index].Copy(ListData[i]);
                }
            }
            InitDspData();
        }

        /// <summary>
        /// Starts with the target set's own average count and keeps it for the progress display
        /// only if the start succeeded.
        /// </summary>
        protected virtual void OnStartMsr(TargetSetData targetSetData)
        {
            if (MeasureStartDist(targetSetData, targetSetData.AverageCount))
            {
                _AverageCount = targetSetData.AverageCount;
            }
        }

        /// <summary>
        /// EventButtonSetup
        /// </summary>
        protected virtual void OnButtonSetupClick(object sender, EventArgs e)
        {
            try
            {
                ComboBoxHT_StackTargetSet();

                // Calls TargetSetModule.TargetSetCurrent with the form's record-way visibility and
                // read-only choice; a true result is re-read into m_BtnTool and flagged in the
                // static SettingsChanged.
                bool modify = TargetSetModule.TargetSetCurrent(false, TargetSetRecordWayVisible, TargetSetCorrectionReadOnly, false);
                
                if (modify)
                {
                    m_BtnTool.ReadCurrentTargetSetData();

                    SettingsChanged = true;
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        protected virtual void OnButtonPreMeasureClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles distance measurement events on the UI thread while the form is visible: each
        /// reading is stored and announced, an average result finishes the measurement and stops
        /// the instrument, and a stop event goes to SetMeasureStopped.
        /// </summary>
        internal virtual void OnEdmDataReceived(object sender, MsrDistEventArgs e)
        {
            switch (e.EventType)
            {
                // A measurement start (also one asked for by a remote command) starts the progress
                // display and blinking, and clears the previous result.
                case MsrDistEventType.StartAccMsr:         // 計測中
                case MsrDistEventType.StartNormalMsr:
                case MsrDistEventType.StartFastMsr:
                case MsrDistEventType.StartTrackingMsr:
                    MeasureOK = false;
                    TSRawData.Empty();

                    ChangeIconSD();
                    ViewControl.StartMsr(_AverageCount);
                    TitleIconBlink_Start();
                    break;

                // Every distance reading updates TSRawData, raises MeasureDataRecv, repaints the
                // data labels and plays the measure sound.
                case MsrDistEventType.GetDistData:             // 測定結果

                    this.RDashIconBlink_Stop(false);
                    SetTSRawData();

                    this.LabelDataRefresh();

                    SendMsrCoordinate();

                    SoundMeasure();

                    // With average count 0, each reading is accepted at once and OK takes the
                    // enabled state ViewControl holds for after a measurement.
                    if (tsControl.AverageCount == 0 && !IsPreMeasureing)
                    {
                        ViewControl.ControlOK.SetEnabled(ViewControl.ControlOK_AfterMsr.Enabled, ButtonOK);

                        MeasureOK = true;
                    }
                    break;

                // Average result: stored without raising MeasureDataRecv, blinking stopped, slope
                // distance icon updated and the instrument told to stop.
                case MsrDistEventType.GetAveDist:           // ＯＫ相当
                    MeasureOK = true;
                    SetupTSRawData();

                    TitleIconBlink_Stop(true);
                    ChangeIconSD();
                    TSControl.MeasureStopDist();
                    break;

                // Stop event from the instrument, after completion or after an abort.
                case MsrDistEventType.StopMsr:             // キャンセル
                    SetMeasureStopped();
                    break;
            }
        }

        /// <summary>
        /// Stores the latest reading, lets MeasureDataRecv handlers fill ListData pages, then
        /// redraws.
        /// </summary>
        private void SetTSRawData()
        {
            SetupTSRawData();

            // ユーザーのための処理
            if (MeasureDataRecv != null)
            {
                MeasureEventArgs e = new MeasureEventArgs(TSRawData, m_ViewItem, ListData);
                MeasureDataRecv(this, e);
                UserAddPageDataToListDspData();
            }

            SetViewItem();
        }

        /// <summary>
        /// Builds TSRawData from tsControl's distance data and the height in ComboBox_HT, adds
        /// temperature, pressure, ppm, time, accuracy, target type and DefaultPointName, then
        /// derives both horizontal distances from the completed reading.
        /// </summary>
        private void SetupTSRawData()
        {
            TSControl.TMeasureDistData msrDistData = tsControl.MeasureDistData;
            TSRawData.SetData(msrDistData.HA, msrDistData.VA, msrDistData.SD, m_ComboBox_HT.Data);
            BaseMeasure.SetTempPress(TSRawData);
            BaseMeasure.SetPPM(tsControl, TSRawData);
            TSRawData.SetTimeStamp(DateTime.UtcNow);
            TSRawData.SetAccuracy(this.TargetSetData.Accuracy);
            TSRawData.SetTargetType(this.TargetSetData.TargetKind);
            TSRawData.PointName = DefaultPointName;
            m_HorizontalDistance = Station.GetTargetHorizontalDistance(TSRawData);
            Distance hd_tag = Station.GetTargetHorizontalDistanceEx(TSRawData);
            TSRawData.SetHorizontalDistance(hd_tag, m_HorizontalDistance);
        }

        /// <summary>
        /// Plays the measurement sound through the overridable OnSoundMeasure.
        /// </summary>
        protected void SoundMeasure()
        {
            if (!IsPreMeasureing)
            {
                OnSoundMeasure();
            }
        }

        protected void SetViewItem()
        {
            CreateViewString(TSRawData);  // 現在値の作成＋データ表示(界磁２の場合)
            SetDataString();        // 現在値表示
        }

        /// <summary>
        /// Entry for the stop event; the work is in SetMeasureStoppedMain.
        /// </summary>
        private void SetMeasureStopped()
        {
            if (!IsPreMeasureing)
            {
                SetMeasureStoppedMain();
            }
        }

        /// <summary>
        /// Finishes a measurement. Without an abort it ends the view's measuring state, redraws and
        /// raises MeasureCompleted unless blocked, redrawing again because handlers may have
        /// changed ListData. After an abort it resets the view when averaging, or keeps the last
        /// reading with OK enabled when the count is 0.
        /// </summary>
        private void SetMeasureStoppedMain()
        {
            OnMeasureStopped();
            TitleIconBlink_Stop(true);

            if (!m_MsrAbortFlag)
            {
                ViewControl.EndMsr(this.TargetSetData, ButtonOK);

                this.SetViewItem();

                if (MeasureCompleted != null && !BlockMeasureCompleted)
                {
                    MeasureEventArgs e = new MeasureEventArgs(this.TSRawData, m_ViewItem, ListData);
                    MeasureCompleted(this, e);

                    UserAddPageDataToListDspData();
                    SetViewItem();
                }
            }
            else
            {
                if (tsControl.AverageCount != 0)
                {
                    ViewControl.Initialize(Visible, this.TargetSetData);
                }
                else
                {
                    // Count 0: the last reading stays usable, so OK stays enabled.
                    ViewControl.ControlOK_AfterMsr.Enabled = true;
                    ViewControl.EndMsr(this.TargetSetData, ButtonOK);
                }
            }
        }

        protected virtual void OnMeasureStopped()
        {
        }

        protected virtual void OnMeasureStart()
        {
        }

        /// <summary>
        /// Shows the standard measure message built from the current default point name.
        /// </summary>
        protected virtual void OnMessageTitleValidated()
        {
            this.Message = BaseMeasure.MeasureMessage(this.DefaultPointName);
        }

        /// <summary>
        /// Default measurement sound; subclasses may replace it.
        /// </summary>
        protected virtual void OnSoundMeasure()
        {
            Sound sn = new Sound(Sound.CommonSound.Measure);
            sn.Play();
        }

        private void SendMsrCoordinate()
        {
        }

        private void Event_ButtonView_Click(object sender, EventArgs e)
        {
            try
            {
                this.MeasurePagePrevNext(true);
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Moves one page forward (mode true) or back, wrapping, only while the view control is
        /// shown. A page equal to PassPageNum is stepped over: with PassPageNum 2 and MsrPage 1,
        /// next is 2, so MsrPage becomes 2 and next becomes 3.
        /// </summary>
        protected void MeasurePagePrevNext(bool mode)
        {
            if (this.ViewControl.ControlView.Visible)
            {
                int next = 0;

                if (mode)
                {
                    next = GetNextPageIndex();
                    if (PassPageNum != -1 && PassPageNum == next)
                    {
                        this.MsrPage = next;
                        next = GetNextPageIndex();
                    }
                }
                else
                {
                    next = GetPrevPageIndex();
                    if (PassPageNum != -1 && PassPageNum == next)
                    {
                        this.MsrPage = next;
                        next = GetPrevPageIndex();
                    }
                }
                // MoveMeasurePage may move further forward if the target page is hidden.
                this.MoveMeasurePage(next);

                if (this.ButtonViewClick != null)
                {
                    this.ButtonViewClick(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Jumps to the top page (first ListData page, or page 0 without ListData) and raises
        /// ButtonViewClick only if the page actually changes.
        /// </summary>
        private void MeasurePageTop()
        {
            if (this.ViewControl.ControlView.Visible)
            {
                int next = 0;

                next = GetTopPageIndex();

                if (this.MsrPage != next)
                {
                    this.MoveMeasurePage(next);

                    if (this.ButtonViewClick != null)
                    {
                        this.ButtonViewClick(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Jumps to the end page from GetEndPageIndex, raising ButtonViewClick only on an actual
        /// change.
        /// </summary>
        protected void MeasurePageEnd()
        {
            if (this.ViewControl.ControlView.Visible)
            {
                int next = 0;

                next = GetEndPageIndex();

                if (this.MsrPage != next)
                {
                    this.MoveMeasurePage(next);

                    if (this.ButtonViewClick != null)
                    {
                        this.ButtonViewClick(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Paging keys are ignored while the point name, target height or average count entry has
        /// focus, so paging does not happen while one of those fields is being edited.
        /// </summary>
        private bool CanMeasurePageChange
        {
            get
            {
                if (this.ViewControl.ControlPointName.Control.Focused)
                {
                    return false;
                }

                if (this.ViewControl.ControlTargetHeight.Control.Focused)
                {
                    return false;
                }

                if (this.ViewControl.ControlAverageCount.Control.Focused)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The Angle view alternates between pages 0 and 1; otherwise the next index, wrapping from
        /// the last page to 0. Hidden pages are handled afterwards by MoveMeasurePage.
        /// </summary>
        private int GetNextPageIndex()
        {
            if (ViewMsrType == ViewMsrControl.ViewType.Angle)
            {
                if (MsrPage == 0)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            if (m_ListDspData.Count - 1 == MsrPage)
            {
                return 0;
            }
            else
            {
                return MsrPage + 1;
            }
        }

        private static int GetNextPageIndex(int msrPage, List<MeasureDataTool> listDspData, ViewMsrControl.ViewType viewType)
        {
            if (listDspData != null)
            {
                if (viewType == ViewMsrControl.ViewType.Angle)
                {
                    if (msrPage == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                if (listDspData.Count - 1 == msrPage)
                {
                    return 0;
                }
                return msrPage + 1;
            }

            return msrPage;
        }

        /// <summary>
        /// Previous page, matching the numbering that puts ListData pages first. The Angle view
        /// alternates 0 and 1. Without ListData: one back, wrapping from 0 to the end page. With
        /// ListData, page 0 goes to the last ListData page, and when the coordinate page is not
        /// allowed page 4 goes to 2. Example with 2 entries and coordinate hidden: 0 to 5, 5 to 4,
        /// 4 to 2, 2 to 1.
        /// </summary>
        private int GetPrevPageIndex()
        {
            if (ViewMsrType == ViewMsrControl.ViewType.Angle)
            {
                if (MsrPage == 0)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            if (ListData.Count == 0)
            {
                if (MsrPage == 0)
                {
                    return GetEndPageIndex();
                }
                else
                {
                    return MsrPage - 1;
                }
            }

            if (!IsVisibleCoordinatePage)
            {
                if (MsrPage == 0)
                {
                    return 4 + ListData.Count - 1;
                }
                else if (MsrPage == 4)
                {
                    return 2;
                }
                else
                {
                    return MsrPage - 1;
                }
            }
            else
            {
                if (MsrPage == 0)
                {
                    return 4 + ListData.Count - 1;
                }
                else
                {
                    return MsrPage - 1;
                }
            }
        }

        /// <summary>
        /// The top page is the first ListData page (index 4) when there are any, otherwise 0.
        /// </summary>
        private int GetTopPageIndex()
        {
            if (ListData.Count == 0)
            {
                return 0;
            }

            return 4;
        }

        /// <summary>
        /// End page. Angle view: 1. Without ListData: the last page, or the one before when the
        /// coordinate page is not allowed, e.g. 4 pages gives 3 or 2. With ListData the fixed pages
        /// come last in the numbering, so the end is 3, or 2 without the coordinate page.
        /// </summary>
        private int GetEndPageIndex()
        {
            if (ViewMsrType == ViewMsrControl.ViewType.Angle)
            {
                return 1;
            }

            if (ListData.Count == 0)
            {
                if (!IsVisibleCoordinatePage)
                {
                    return ListDspData.Count - 2;
                }
                return ListDspData.Count - 1;
            }

            if (!IsVisibleCoordinatePage)
            {
                return 2;
            }

            return 3;
        }

        /// <summary>
        /// Up key: previous page unless an entry field has focus.
        /// </summary>
        private void Event_ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CanMeasurePageChange)
                {
                    this.MeasurePagePrevNext(false);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Down key: next page unless an entry field has focus.
        /// </summary>
        private void Event_ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CanMeasurePageChange)
                {
                    this.MeasurePagePrevNext(true);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Left key: top page unless an entry field has focus.
        /// </summary>
        private void Event_ButtonLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CanMeasurePageChange)
                {
                    this.MeasurePageTop();
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Right key: end page unless an entry field has focus.
        /// </summary>
        private void Event_ButtonRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CanMeasurePageChange)
                {
                    this.MeasurePageEnd();
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Selects target type 1 through m_BtnTool and then measures, only while the measure button
        /// is visible and enabled.
        /// </summary>
        private void Event_ButtonMSR1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ViewControl.ControlMeasure.ControlBtn.Visible && this.ViewControl.ControlMeasure.ControlBtn.Enabled)
                {
                    m_BtnTool.TargetTypeNo1Click(sender, e);
                    OnButtonMsrClick(sender, e);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Selects target type 2 through m_BtnTool and then measures, only while the measure button
        /// is visible and enabled.
        /// </summary>
        private void Event_ButtonMSR2_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ViewControl.ControlMeasure.ControlBtn.Visible && this.ViewControl.ControlMeasure.ControlBtn.Enabled)
                {
                    m_BtnTool.TargetTypeNo2Click(sender, e);
                    OnButtonMsrClick(sender, e);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Event_ButtonOK_Click
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // OK handling. In Release communication a running count-0 measurement is finished
            // first. If there is still no accepted reading, an angle-only reading is taken and
            // completed with temperature, pressure, ppm and time. The entered height and name are
            // then copied into TSRawData.
            try
            {
                if (m_DebugPrmIO.CommWay == DebugWay.Release)
                {
                    SetDataWhenAverage0();
                }

                if (!MeasureOK)
                {
                    if (m_DebugPrmIO.CommWay == DebugWay.Release)
                    {
                        // HAControl.GetAngle shows its wait message unless the record type is
                        // NonRelect.
                        bool waitMessageDisplayForAngle = TargetSetData.RecordType != TargetSetData.TargetRecordType.NonRelect;

                        // A failed angle reading returns before height and name are copied.
                        if (!HAControl.GetAngle(tsControl, TSRawData, true, waitMessageDisplayForAngle))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // GetAngle_Manual sets MeasureOK true for its dialog; it is reset here so
                        // an angle taken this way does not leave MeasureOK set.
                        GetAngle_Manual();
                        MeasureOK = false;
                    }

                    BaseMeasure.SetTempPress(this.TSRawData);
                    BaseMeasure.SetPPM(tsControl, this.TSRawData);
                    this.TSRawData.SetTimeStamp(DateTime.UtcNow);
                }

                // Uses the name combo's current text, whereas SetupTSRawData uses
                // DefaultPointName.
                this.TSRawData.SetTargetHeight(ComboBox_HT.Data);
                TSRawData.PointName = ComboBox_Name.Text;
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        private bool BlockMeasureCompleted
        {
            get
            {
                return m_BlockMeasureCompleted;
            }
            set
            {
                m_BlockMeasureCompleted = value;
            }
        }

        /// <summary>
        /// When a measurement with average count 0 is running, takes its latest reading as final,
        /// stops the instrument and finishes through SetMeasureStopped with MeasureCompleted
        /// blocked.
        /// </summary>
        protected void SetDataWhenAverage0()
        {
            if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring &&
                tsControl.AverageCount == 0 &&
                !IsPreMeasureing)
            {
                MeasureOK = true;
                this.SetupTSRawData();
                TitleIconBlink_Stop(true);
                ChangeIconSD();

                // Blocked so this stop does not raise MeasureCompleted; the flag is lifted right
                // after.
                BlockMeasureCompleted = true;
                TSControl.MeasureStopDist();
                SetMeasureStopped();
                BlockMeasureCompleted = false;
            }
        }

        /// <summary>
        /// Manual angle entry: the dialog is told to leave slope distance empty, TSRawData is
        /// replaced only on OK, and the screen is redrawn either way; m_RecordResult keeps the
        /// dialog result.
        /// </summary>
        private void GetAngle_Manual()
        {
            using (MeasureManualForm form = new MeasureManualForm(this.Station))
            {
                MeasureOK = true;
                form.SDNull = true;
                m_RecordResult = form.ShowDialog();
                if (m_RecordResult == DialogResult.OK)
                {
                    TSRawData.Copy(form.TSRawData);
                }

                SetViewItem();
                this.SetTitleIcon();
            }
        }

        private void Event_PanelClick(object sender, EventArgs e)
        {
            try
            {
                // Tapping the row panel closes the soft input panel if it is open and moves focus
                // to the panel.
                InputPanel ip = new InputPanel(false);

                if (ip.Enabled)
                {
                    ip.Enabled = false;
                }

                SetFocus_PanelBack();
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Event_Timer_Tick
        /// </summary>
        private void Event_Timer_Tick(object sender, EventArgs e)
        {
            // Each tick flips the blink phase and applies it to the title icon of
            // m_TitleEndIconIndex, which also advances the running icon.
            try
            {
                if (!m_BlinkFlag)
                {
                    m_BlinkFlag = true;
                }
                else
                {
                    m_BlinkFlag = false;
                }
                this.Face1TitleIconBlink(m_TitleEndIconIndex, m_BlinkFlag);
                this.Face2TitleIconBlink(m_TitleEndIconIndex, m_BlinkFlag);
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Starts blinking for a new measurement: chooses the row, shows the running icon on it and
        /// starts the 300 ms timer, then calls OnMeasureStart.
        /// </summary>
        internal void TitleIconBlink_Start()
        {
            if (!IsPreMeasureing)
            {
                m_TitleEndIconIndex = this.FindIndex();
                this.RDashIconBlink_Start();

                timer.Interval = 300;
                timer.Enabled = true;
            }
            this.OnMeasureStart();
        }

        /// <summary>
        /// Chooses the row to animate on the current page, scanning rows 3 down to 0: the
        /// m_Doktsu-th distance or coordinate row, else the lowest row that is not None, else -1.
        /// Example with m_Doktsu 1 and rows Angle, Angle, Distance, None: row 3 is None, row 2 is
        /// Distance and is returned.
        /// </summary>
        private int FindIndex()
        {
            int count = 0;
            for (int i = 3; i >= 0; i--)
            {
                MeasureDataTool.MeasureViewType viewTitle = m_DspData.ListViewType[i];
                if (viewTitle == MeasureDataTool.MeasureViewType.Distance
                    || viewTitle == MeasureDataTool.MeasureViewType.DistanceCorr
                    || viewTitle == MeasureDataTool.MeasureViewType.DistanceSD
                    || viewTitle == MeasureDataTool.MeasureViewType.CoordinateCorr
                    || viewTitle == MeasureDataTool.MeasureViewType.Coordinate)
                {
                    if (++count == m_Doktsu)
                    {
                        return i;
                    }
                }
            }

            for (int i = 3; i >= 0; i--)
            {
                if (m_DspData.ListViewType[i] != MeasureDataTool.MeasureViewType.None)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Stops blinking: a running timer is disabled, the title icon left visible and the running
        /// icon removed; with the timer off, the running icon is still removed when a row was
        /// chosen. The row is then forgotten.
        /// </summary>
        internal void TitleIconBlink_Stop(bool stop)
        {
            if (timer.Enabled)
            {
                timer.Enabled = false;
                this.Face1TitleIconBlink(m_TitleEndIconIndex, true);
                this.Face2TitleIconBlink(m_TitleEndIconIndex, true);
                this.RDashIconBlink_Stop(stop);
            }
            else
            {
                if (m_TitleEndIconIndex >= 0)
                {
                    this.RDashIconBlink_Stop(stop);
                }
            }
            m_TitleEndIconIndex = -1;
        }

        /// <summary>
        /// Shows or hides the title icon of row index and, while the running icon is active, moves
        /// it one step; invalid or None rows are ignored.
        /// </summary>
        internal void Face1TitleIconBlink(int index, bool value)
        {
            if (0 <= index && index < m_DspData.ListTitleF1.Count)
            {
                if (m_DspData.ListViewType[index] != MeasureDataTool.MeasureViewType.None)
                {
                    switch (index)
                    {
                        case 0:
                            pictureBox_Title1.Visible = value;
                            if (m_RDashFlag)
                            {
                                RDashIconMove(pictureBox_Data1);
                            }
                            break;
                        case 1:
                            pictureBox_Title2.Visible = value;
                            if (m_RDashFlag)
                            {
                                RDashIconMove(pictureBox_Data2);
                            }
                            break;
                        case 2:
                            pictureBox_Title3.Visible = value;
                            if (m_RDashFlag)
                            {
                                RDashIconMove(pictureBox_Data3);
                            }
                            break;
                        case 3:
                            pictureBox_Title4.Visible = value;
                            if (m_RDashFlag)
                            {
                                RDashIconMove(pictureBox_Data4);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Places the running icon over the chosen row's data label.
        /// </summary>
        internal void RDashIconBlink_Start()
        {
            m_RDashFlag = true;
            Face1RDashIconBlink(m_TitleEndIconIndex, true);
        }

        /// <summary>
        /// Hides the running icon of the chosen row and stops its movement on later ticks.
        /// </summary>
        internal void RDashIconBlink_Stop(bool stop)
        {
            m_RDashFlag = false;
            Face1RDashIconBlink(m_TitleEndIconIndex, false);
        }

        /// <summary>
        /// Face1RDashIconBlink
        /// </summary>
        private void Face1RDashIconBlink(int index, bool value)
        {
            // Maps row index to its title icon, data label and running icon picture box; invalid
            // or None rows are ignored.
            if (0 <= index && index < m_DspData.ListTitleF1.Count)
            {
                if (m_DspData.ListViewType[index] != MeasureDataTool.MeasureViewType.None)
                {
                    switch (index)
                    {
                        case 0:
                            RDashIconSetting(pictureBox_Title1, label_Data1, pictureBox_Data1, value);
                            break;
                        case 1:
                            RDashIconSetting(pictureBox_Title2, label_Data2, pictureBox_Data2, value);
                            break;
                        case 2:
                            RDashIconSetting(pictureBox_Title3, label_Data3, pictureBox_Data3, value);
                            break;
                        case 3:
                            RDashIconSetting(pictureBox_Title4, label_Data4, pictureBox_Data4, value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the running icon in place of the row's data text. Example: title icon at x 100, 20
        /// wide, data label at x 128, 160 wide: the box starts at x 122 and is 166 wide, ending at
        /// the label's right edge 288. The data text is blanked and the UI thread then sleeps 100
        /// ms.
        /// </summary>
        private void RDashIconSetting(BasePictureBox pictureBox_Title, Label label_Data, BasePictureBox pictureBox, bool value)
        {
            if (value)
            {
                pictureBox.Icon = LoadIconRun();
                pictureBox.ImageOffsetH = 0;
                pictureBox.Location = new Point(pictureBox_Title.Location.X + pictureBox_Title.Width + 2, label_Data.Location.Y);
                pictureBox.Size = new Size((label_Data.Location.X + label_Data.Width) - pictureBox.Location.X, label_Data.Height);
                label_Data.Text = string.Empty;

                System.Threading.Thread.Sleep(100);
            }
            pictureBox.Visible = value;
        }

        /// <summary>
        /// Moves the running icon one scaled icon width right per tick. When the next step would
        /// cross the box width it hides the box, and on the following tick shows it again from
        /// offset 0. Example: width 166, icon 16: offsets 16 to 160, hidden at 160, then 176
        /// triggers the reset to 0.
        /// </summary>
        private void RDashIconMove(BasePictureBox pictureBox)
        {
            int h = DPITool.ChangeSizeX(pictureBox.Icon.Width);

            pictureBox.ImageOffsetH += h;
            if (pictureBox.ImageOffsetH + h >= pictureBox.Width)
            {
                if (!m_PictureBoxDashIconFlag)
                {
                    pictureBox.Visible = false;
                    m_PictureBoxDashIconFlag = true;
                }
                else
                {
                    pictureBox.Visible = true;
                    m_PictureBoxDashIconFlag = false;
                    pictureBox.ImageOffsetH = 0;
                }
            }
            pictureBox.Refresh();
        }

        /// <summary>
        /// Event_TSControl_AngleChanged
        /// </summary>
        private void Event_TSControl_AngleChanged(object sender, EventArgs e)
        {
            // Marshals angle updates to the UI thread and waits for them.
            try
            {
                if (this.InvokeRequired)
                {
                    funcDelegete function = new funcDelegete(Invoke_OnAngleChanged);
                    this.Invoke(function);
                }
                else
                {
                    Invoke_OnAngleChanged();
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// Ignores angle updates while the form is hidden or the bubble level is shown.
        /// </summary>
        private void Invoke_OnAngleChanged()
        {
            if (this.Visible && !BaseHardBubbleLevelForm.HardBubbleLevelVisible )
            {
                OnAngleChanged();
            }
        }

        /// <summary>
        /// Event_TSControl_EdmDataReceived
        /// </summary>
        private void Event_TSControl_EdmDataReceived(object sender, MsrDistEventArgs e)
        {
            // Marshals distance events, with their arguments, to the UI thread.
            try
            {
                if (this.InvokeRequired)
                {
                    funcDelegete2 function = new funcDelegete2(Invoke_OnEdmDataReceived);
                    this.Invoke(function, sender, e);
                }
                else
                {
                    Invoke_OnEdmDataReceived(sender, e);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        /// <summary>
        /// A hidden form ignores distance events.
        /// </summary>
        private void Invoke_OnEdmDataReceived(object sender, MsrDistEventArgs e)
        {
            if (this.Visible)
            {
                OnEdmDataReceived(sender, e);
            }
        }

        /// <summary>
        /// Event_TSControl_TiltOverRange
        /// </summary>
        private void Event_TSControl_TiltOverRange(object sender, EventArgs e)
        {
            // On tilt over range while visible, a running measurement is aborted and the bubble
            // level shown with sound.
            try
            {
                if (Visible)
                {
                    IsMeasuring();
                    ShowHardBubbleLevel(true);
                }
            }
            catch (Exception fe)
            {
                ExceptionMessage.Show(fe);
            }
        }

        private void Event_TsControl_InvalidOperation(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row layout for angle values: title at 2 and data from 128 to xMax, both scaled. If
        /// DPITool leaves 128 unscaled, the data width is 296 - 128 = 168.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Angle(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(120, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(128);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;
            }

            return result;
        }

        /// <summary>
        /// Distance layout, with the same measures as the angle layout.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Distance(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(120, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(128);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;
            }

            return result;
        }

        /// <summary>
        /// Stakeout layout: a 60-wide title at 0, data from 58, and 100 left free on the right,
        /// e.g. 296 - 58 - 100 = 138 wide at unit scale.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Stakeout(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = 0;
                result.Title.Size = new Size(60, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(58);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX) - 100, 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;
            }

            return result;
        }

        /// <summary>
        /// Coordinate layout: a 60-wide title at 20 and data from 70 to xMax.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Coord(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(20);
                result.Title.Size = new Size(60, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(70);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;
            }

            return result;
        }

        /// <summary>
        /// The only layout with InfoVisible set: data from 108 ends 40 short of xMax, leaving room
        /// for the info column.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Form(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = 0;
                result.Title.Size = new Size(100, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(108);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX) - 40, 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                //info Z 要素数表示
                result.Info.LocationX = DPITool.ChangeSizeX(xMax - 40);
                // The info column is 40 wide and starts at xMax - 40, right after the data column.
                result.Info.Size = new Size(40, 20);
                result.Info.TextAlign = ContentAlignment.TopLeft;

                result.InfoVisible = true;
            }

            return result;
        }

        private MeasureLocation GetMeasureLocation_Wide(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(65, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(78);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;
            }

            return result;
        }

        /// <summary>
        /// Road layout for CumulativDist rows: 20-high rows in font size 9 and an OffsetY built
        /// from four scaled values, which LabelReLocation and LabelTitleReLocation read.
        /// </summary>
        private MeasureLocation GetMeasureLocation_Road(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(120, 20);
                result.Title.TextAlign = ContentAlignment.TopLeft;
                result.Title.FontSize = 9;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(128);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 20);
                result.Data.TextAlign = ContentAlignment.TopRight;
                result.Data.FontSize = 9;

                result.InfoVisible = false;

                result.OffsetY = new MeasureLocationOffset(DPITool.ChangeSizeX(-8),
                                                           DPITool.ChangeSizeX(128),
                                                           DPITool.ChangeSizeX(-25),
                                                           DPITool.ChangeSizeX(-36));
            }

            return result;
        }

        private MeasureLocation GetMeasureLocation_TsuikaiAngle(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(120, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(128);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;

                // Rows are packed 10 closer each: title Y 4, 30, 56, 82 and data Y 2, 28, 54, 80
                // before scaling.
                int yOffset = 10;
                result.Title.LocationY[0] = DPITool.ChangeSizeY(4);
                result.Title.LocationY[1] = DPITool.ChangeSizeY(40 - yOffset);
                result.Title.LocationY[2] = DPITool.ChangeSizeY(76 - (yOffset * 2));
                result.Title.LocationY[3] = DPITool.ChangeSizeY(112 - (yOffset * 3));

                result.Data.LocationY[0] = DPITool.ChangeSizeY(2);
                result.Data.LocationY[1] = DPITool.ChangeSizeY(38 - yOffset);
                result.Data.LocationY[2] = DPITool.ChangeSizeY(74 - (yOffset * 2));
                result.Data.LocationY[3] = DPITool.ChangeSizeY(110 - (yOffset * 3));
            }

            return result;
        }

        /// <summary>
        /// Same row packing as the Tsuikai angle layout, with a 130-wide title.
        /// </summary>
        private MeasureLocation GetMeasureLocation_TsuikaiDistance(int xMax)
        {
            MeasureLocation result = new MeasureLocation();

            {// 可変項目
                //カラムラベルタイトル部位置調整
                result.Title.LocationX = DPITool.ChangeSizeX(2);
                result.Title.Size = new Size(130, 25);
                result.Title.TextAlign = ContentAlignment.TopLeft;

                //カラムラベルデータ部位置調整
                result.Data.LocationX = DPITool.ChangeSizeX(128);
                result.Data.Size = new Size(xMax - DPITool.GetWidth(result.Data.LocationX), 30);
                result.Data.TextAlign = ContentAlignment.TopRight;

                result.InfoVisible = false;

                int yOffset = 10;
                result.Title.LocationY[0] = DPITool.ChangeSizeY(4);
                result.Title.LocationY[1] = DPITool.ChangeSizeY(40 - yOffset);
                result.Title.LocationY[2] = DPITool.ChangeSizeY(76 - (yOffset * 2));
                result.Title.LocationY[3] = DPITool.ChangeSizeY(112 - (yOffset * 3));

                result.Data.LocationY[0] = DPITool.ChangeSizeY(2);
                result.Data.LocationY[1] = DPITool.ChangeSizeY(38 - yOffset);
                result.Data.LocationY[2] = DPITool.ChangeSizeY(74 - (yOffset * 2));
                result.Data.LocationY[3] = DPITool.ChangeSizeY(110 - (yOffset * 3));
            }

            return result;
        }

        #endregion Event

        #region リアルタイムメッセージの表示

        private void Face2DrawInit()
        {
        }

        /// <summary>
        /// Compares the instrument face with FaceDirection and returns true on mismatch; with mode
        /// true it also shows the matching warning pair or hides the warning. Example:
        /// FaceDirection Face2 with the instrument on face 1 shows the Face2 messages and returns
        /// true; None hides and returns false.
        /// </summary>
        private bool CheckRealTimeMessage(bool mode)
        {
            switch (FaceDirection)
            {
                case FaceDirectionType.Face1:
                    {
                        if (!Face1)
                        {
                            if (mode)
                            {
                                this.RealTimeMessageEnabled(ObveDex.Mobile.App.Properties.Resources.WarMes_RealTimeF1Face1, ObveDex.Mobile.App.Properties.Resources.WarMes_RealTimeF2Face1);
                            }
                            return true;
                        }
                        else
                        {
                            if (mode)
                            {
                                this.RealTimeMessageDisable();
                            }
                            return false;
                        }
                    }
                case FaceDirectionType.Face2:
                    {
                        if (Face1)
                        {
                            if (mode)
                            {
                                this.RealTimeMessageEnabled(ObveDex.Mobile.App.Properties.Resources.WarMes_RealTimeF1Face2, ObveDex.Mobile.App.Properties.Resources.WarMes_RealTimeF2Face2);
                            }
                            return true;
                        }
                        else
                        {
                            if (mode)
                            {
                                this.RealTimeMessageDisable();
                            }
                            return false;
                        }
                    }
                case FaceDirectionType.None:
                default:
                    {
                        if (mode)
                        {
                            this.RealTimeMessageDisable();
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// Shows the warning once; while it is already visible, new texts are not applied.
        /// </summary>
        private void RealTimeMessageEnabled(string messageF1, string messageF2)
        {
            if (!m_BtnTool.MessageBox.Visible)
            {
                m_BtnTool.MessageBox.Visible = true;
                m_BtnTool.MessageF1String = messageF1;
                m_BtnTool.MessageF2String = messageF2;
                m_BtnTool.MessageBox.BringToFront();

                this.ViewControl.WarningMessage();
            }
        }

        /// <summary>
        /// Hiding the warning also resets the view control.
        /// </summary>
        private void RealTimeMessageDisable()
        {
            if (m_BtnTool.MessageBox.Visible)
            {
                m_BtnTool.MessageBox.Visible = false;
                this.ViewControl.Initialize(Visible, this.TargetSetData);
            }
        }

        protected int Face2Offset
        {
            get
            {
                return 0;
            }
        }

        internal virtual void OnFace2RealTimeMessage(string message)
        {
        }

        protected virtual void OnFace2TopDrawString()
        {
        }

        internal virtual void OnFace2DrawFrame()
        {
        }

        /// <summary>
        /// OnFace2MeasureDataCrear
        /// </summary>
        protected virtual void OnFace2MeasureDataCrear()
        {
        }

        internal virtual void OnFace2DrawHTPT()
        {
        }

        internal virtual void OnFace2DrawHT()
        {
        }

        protected virtual void OnFace2DrawName()
        {
        }

        internal virtual void OnFace2DrawDataString()
        {
        }

        /// <summary>
        /// Face2DrawDataString
        /// </summary>
        private void Face2DrawDataString(int index, int y)
        {
        }

        /// <summary>
        /// Face2DrawAngleString
        /// </summary>
        private void Face2DrawAngleString(int index, int y)
        {
        }

        /// <summary>
        /// Face2DrawDistanceString
        /// </summary>
        private void Face2DrawDistanceString(int index, int y, bool mode)
        {
        }

        private void Face2DrawDistanceString(int index, int y)
        {
            Face2DrawDistanceString(index, y, false);
        }

        /// <summary>
        /// Face2DrawSlopeString
        /// </summary>
        private void Face2DrawSlopeString(int index, int x, int y)
        {
        }

        /// <summary>
        /// ToRight
        /// </summary>
        private static string ToRight(string input, int length)
        {
            int num = length - input.Length;

            string result = string.Empty;
            for (int i = 0; i < num; i++)
            {
                result += " ";
            }
            result += input;
            return result;
        }

        private bool IsFace2Update()
        {
            return true;
        }

        protected virtual void OnFace2DrawTitleString()
        {
        }

        internal Point Face2DrawTitleStringMain(int y, int index, string addString)
        {
            if (m_DspData.ListTitleF2[index] != MeasureDataTool.Title.None)
            {
            }
            return new Point(0, 0);
        }

        /// <summary>
        /// Returns the title byte for row index on the current page by its view type; correction
        /// types defer to GetTitleByteCorr and unlisted types share the default.
        /// </summary>
        internal byte GetTytleByte(int index)
        {
            switch (m_ListDspData[MsrPage].ListViewType[index])
            {
                case MeasureDataTool.MeasureViewType.Angle:
                case MeasureDataTool.MeasureViewType.Tsuikai_Angle:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.AngleAverage:
                    return 0x16;
                case MeasureDataTool.MeasureViewType.AngleSigma:
                    return 0x14;
                case MeasureDataTool.MeasureViewType.Distance:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.DistanceCorr:
                    return GetTitleByteCorr();
                case MeasureDataTool.MeasureViewType.DistanceSD:
                case MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.Coordinate:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.CoordinateCorr:
                    return GetTitleByteCorr();
                case MeasureDataTool.MeasureViewType.Other:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.Wide:
                    return 0x3a;
                case MeasureDataTool.MeasureViewType.Stakeout_Right:
                case MeasureDataTool.MeasureViewType.Stakeout_dHA_Right:
                    return 0x10;
                case MeasureDataTool.MeasureViewType.Stakeout_Left:
                case MeasureDataTool.MeasureViewType.Stakeout_dHA_Left:
                    return 0x11;
                case MeasureDataTool.MeasureViewType.Stakeout_Back:
                case MeasureDataTool.MeasureViewType.Stakeout_Up:
                    return 0x12;
                case MeasureDataTool.MeasureViewType.Stakeout_Front:
                case MeasureDataTool.MeasureViewType.Stakeout_Down:
                    return 0x13;
                default:
                    return 0x3a;
            }
        }

        /// <summary>
        /// Chooses between two title bytes depending on whether scale or projection correction is
        /// on.
        /// </summary>
        private byte GetTitleByteCorr()
        {
            if (m_CorrectionPrmIO.CorrectionScale || m_CorrectionPrmIO.CorrectionProjection)
            {
                return 0x1b;
            }
            return 0x3a;
        }

        internal Size DrawFace2TilteBitmap(Point pos, MeasureDataTool.Title title)
        {
            return new Size(1, 1);
        }

        internal virtual void OnFace2DrawUnitString()
        {
        }

        private void Face2DrawUnitString(int index, int y)
        {
            if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
            {
                MeasureDataTool.MeasureViewType viewTitle = m_ListDspData[MsrPage].ListViewType[index];
                switch (viewTitle)
                {
                    case MeasureDataTool.MeasureViewType.Angle:
                    case MeasureDataTool.MeasureViewType.AngleAverage:
                    case MeasureDataTool.MeasureViewType.AngleSigma:
                    case MeasureDataTool.MeasureViewType.Stakeout_dHA_Right:   // 度分秒
                    case MeasureDataTool.MeasureViewType.Stakeout_dHA_Left:    // 度分秒
                    case MeasureDataTool.MeasureViewType.Tsuikai_Angle:
                        Face2DrawAngleUnitString(y);
                        break;

                    case MeasureDataTool.MeasureViewType.Distance:
                    case MeasureDataTool.MeasureViewType.DistanceCorr:
                    case MeasureDataTool.MeasureViewType.DistanceSD:
                    case MeasureDataTool.MeasureViewType.Other:
                    case MeasureDataTool.MeasureViewType.Stakeout_Right:       // m
                    case MeasureDataTool.MeasureViewType.Stakeout_Left:        // m
                    case MeasureDataTool.MeasureViewType.Stakeout_Back:        // m
                    case MeasureDataTool.MeasureViewType.Stakeout_Front:       // m
                    case MeasureDataTool.MeasureViewType.Stakeout_Up:          // m
                    case MeasureDataTool.MeasureViewType.Stakeout_Down:        // m
                    case MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD:
                        {
                            string unitString = AppResources.GetUnitDistanceStr();
                            Face2DrawUnit(y, unitString);
                        }
                        break;

                    case MeasureDataTool.MeasureViewType.Coordinate:           // m
                    case MeasureDataTool.MeasureViewType.CoordinateCorr:
                        {
                            string unitString = AppResources.GetUnitDistanceStr();
                            Face2DrawUnit(y, unitString, true);
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.CumulativDist:           // m
                    case MeasureDataTool.MeasureViewType.Wide:           // m
                    case MeasureDataTool.MeasureViewType.SlopeVP:
                    case MeasureDataTool.MeasureViewType.SlopeGP:
                    case MeasureDataTool.MeasureViewType.Stakeout_temp:
                    default:
                        break;
                }
            }
        }

        private void Face2DrawUnit(int y, string input, bool mode)
        {
        }

        private void Face2DrawUnit(int y, string input)
        {
            Face2DrawUnit(y, input, false);
        }

        private void Face2DrawAngleUnitString(int y)
        {
        }

        protected virtual void OnFace2DrawRecordExport()
        {
        }

        internal void ChangeIconSDFace2()
        {
        }

        private void Face2TitleIconBlink(int index, bool mode)
        {
        }

        private void RDashMarkMove()
        {
        }

        protected void GetFace2ImageBfRealTime()
        {
        }

        #endregion リアルタイムメッセージの表示

        protected ListMeasureData DspData
        {
            get { return m_DspData; }
            set { m_DspData = value; }
        }
        /// <summary>
        /// Read-only property, but the list it returns can still be changed through it.
        /// </summary>
        protected List<MeasureDataTool> ListDspData
        {
            get { return m_ListDspData; }
        }

        /// <summary>
        /// Public read, protected write; no range check here, so callers keep it within
        /// m_ListDspData.
        /// </summary>
        public int MsrPage
        {
            get { return m_MsrPage; }
            protected set { m_MsrPage = value; }
        }

        /// <summary>
        /// Number of visible pages for the page counter. The Angle view counts 2. When the
        /// coordinate page is not allowed, a visible page 3 is left out, e.g. Visible T,T,F,T,T
        /// gives 4 - 1 = 3.
        /// </summary>
        protected int TotalPageNum
        {
            get
            {
                if (ViewMsrType == ViewMsrControl.ViewType.Angle)
                {
                    return 2;
                }

                if (IsVisibleCoordinatePage)
                {
                    return GetTotalVisiblePageNum(ListDspData);
                }
                else
                {
                    bool visibleCoordPage = GetVisibleCoordPage(ListDspData);

                    int VisibleCoord = visibleCoordPage ? 1 : 0;
                    return GetTotalVisiblePageNum(ListDspData) - VisibleCoord;
                }

            }
        }

        /// <summary>
        /// Visible flag of page 3, or false when there is no such page.
        /// </summary>
        private static bool GetVisibleCoordPage(List<MeasureDataTool> listDspData)
        {
            if (listDspData != null)
            {
                int index = 3;
                if (0 <= index && index < listDspData.Count)
                {
                    return listDspData[index].Visible;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts pages with Visible set; a null list counts 0.
        /// </summary>
        private static int GetTotalVisiblePageNum(List<MeasureDataTool> listDspData)
        {
            int result = 0;

            if (listDspData != null)
            {
                foreach (MeasureDataTool item in listDspData)
                {
                    if (item.Visible)
                    {
                        result++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The coordinate page may be shown only when the instrument coordinate has a 2D position
        /// and UnVisibleCoordinatePage is false.
        /// </summary>
        protected internal bool IsVisibleCoordinatePage
        {
            get
            {
                SurveyCoordinate coord = new SurveyCoordinate(this.m_Station.InstrumentCoordinate);

                if (coord.IsExist2D())
                {
                    if (!UnVisibleCoordinatePage)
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

        /// <summary>
        /// Position of MsrPage in the page counter, numbering ListData pages before fixed pages.
        /// Example with 2 entries and all 6 pages visible: page 4 is 1, page 5 is 2, page 0 is 3
        /// and page 1 is 4.
        /// </summary>
        protected virtual int CurrentPageNum
        {
            get
            {
                if (ListData == null || ListData.Count == 0)
                {
                    return GetDspPageNum(0, MsrPage, ListDspData);
                }
                else
                {
                    // On a fixed page this count from 4 is 0, so the position becomes the ListData
                    // pages plus the fixed pages up to MsrPage.
                    int page = GetDspPageNum(4, MsrPage, ListDspData);
                    if (page <= 0)
                    {
                        int before = GetDspPageNum(0, MsrPage, ListDspData);
                        int after = GetDspPageNum(4, 4 + ListData.Count, ListDspData);
                        page = after + before;
                        return page;
                    }
                    else
                    {
                        return page;
                    }
                }
            }
        }

        /// <summary>
        /// Counts visible pages with index from startIndex through msrPage inclusive; indexes
        /// outside the list are ignored and a start past msrPage gives 0.
        /// </summary>
        private static int GetDspPageNum(int startIndex, int msrPage, List<MeasureDataTool> listDspData)
        {
            int result = 0;

            if (listDspData != null)
            {
                for (int i = startIndex; i < msrPage + 1; i++)
                {
                    if (0 <= i && i < listDspData.Count)
                    {
                        if (listDspData[i].Visible)
                        {
                            result++;
                        }
                    }
                }
            }
            return result;
        }

        protected int LabelOffsetY
        {
            get { return m_LabelOffsetY; }
            set { m_LabelOffsetY = value; }
        }

        /// <summary>
        /// Fills the current fixed page's display strings from working copies of the reading and
        /// station; ListData pages only re-point m_DspData, since their strings come from ListData.
        /// </summary>
        protected void CreateViewString(TSRawData tsRawData)
        {
            Station tempStation = new Station();
            TSRawData tempTSRaw = new TSRawData();

            // Works on copies so a back sight angle override leaves TSRawData and m_Station
            // unchanged.
            GetTSRawAndStation(tsRawData, ref tempTSRaw, ref tempStation);

            if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
            {
                switch (m_ListDspData[MsrPage].MeasurePageIndex)
                {
                    case MeasureDataTool.MeasurePageIndexType.PageRawData:
                    case MeasureDataTool.MeasurePageIndexType.PageDistance:
                    case MeasureDataTool.MeasurePageIndexType.PageSlope:
                    case MeasureDataTool.MeasurePageIndexType.PageCoordinate:
                        m_ListDspData[MsrPage].SetMsrData(tempTSRaw, tempStation, this.AngleH0Direction, this.AngleV0Direction, m_HorizontalDistance, m_CoordinatePrmIO);
                        InitDspData();
                        break;

                    default:
                        InitDspData();
                        break;
                }


            }
        }

        /// <summary>
        /// Fills the outputs with copies. With AngleBS set, the horizontal angle is replaced by
        /// AngleBS and the station gets AngleBS as back sight; otherwise plain copies are made,
        /// skipping null inputs.
        /// </summary>
        private void GetTSRawAndStation(TSRawData tsRawData, ref TSRawData outTSRaw, ref Station outStation)
        {
            if (this.AngleBS != Angle.DataEmpty)
            {
                TSRawData wkTSRawData = new TSRawData(tsRawData);
                wkTSRawData.SetAngle(this.AngleBS, tsRawData.VerticalAngle);
                Station wkStation = new Station(this.m_Station);
                wkStation.SetBackSightAngle(this.AngleBS);

                outTSRaw.Copy(wkTSRawData);
                outStation.Copy(wkStation);
            }
            else
            {
                if (tsRawData != null)
                {
                    outTSRaw.Copy(tsRawData);
                }

                if (this.m_Station != null)
                {
                    outStation.Copy(this.m_Station);
                }
            }
        }

        /// <summary>
        /// Writes the four first-face titles and row visibility when the page has at least 4
        /// titles; mode true also lets subclasses draw the Face2 titles.
        /// </summary>
        protected void SetTitleString(bool mode)
        {
            if (m_DspData.ListTitleF1.Count >= 4)
            {
                SetLabelVisible();
                label_Title1.Text = m_DspData.ListTitleF1[0];
                label_Title2.Text = m_DspData.ListTitleF1[1];
                label_Title3.Text = m_DspData.ListTitleF1[2];
                label_Title4.Text = m_DspData.ListTitleF1[3];
                if (mode)
                {
                    OnFace2DrawTitleString();
                }
            }
        }

        /// <summary>
        /// A row's title and data labels are visible exactly when its view type is not None.
        /// </summary>
        private void SetLabelVisible()
        {
            bool lVisible = false;

            // 1
            lVisible = GetLabelVisible(0);
            label_Title1.Visible = lVisible;
            label_Data1.Visible = lVisible;

            // 2
            lVisible = GetLabelVisible(1);
            label_Title2.Visible = lVisible;
            label_Data2.Visible = lVisible;

            // 3
            lVisible = GetLabelVisible(2);
            label_Title3.Visible = lVisible;
            label_Data3.Visible = lVisible;

            // 4
            lVisible = GetLabelVisible(3);
            label_Title4.Visible = lVisible;
            label_Data4.Visible = lVisible;
        }

        private bool GetLabelVisible(int index)
        {
            if (m_DspData.ListViewType[index] == MeasureDataTool.MeasureViewType.None)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the four measured values and info texts when the page holds at least 4 values,
        /// then calls the Face2 hook.
        /// </summary>
        protected void SetDataString()
        {
            if (m_DspData.ListMsrF1Data.Count >= 4)
            {
                label_Data1.Text = m_DspData.ListMsrF1Data[0];
                label_Data2.Text = m_DspData.ListMsrF1Data[1];
                label_Data3.Text = m_DspData.ListMsrF1Data[2];
                label_Data4.Text = m_DspData.ListMsrF1Data[3];

                label_Info1.Text = m_DspData.ListInfo[0];
                label_Info2.Text = m_DspData.ListInfo[1];
                label_Info3.Text = m_DspData.ListInfo[2];
                label_Info4.Text = m_DspData.ListInfo[3];

                this.OnFace2DrawDataString();
            }
        }

        /// <summary>
        /// Layouts in the index order LabelReLocation and Duplicate rely on: 0 angle, 1 distance, 2
        /// stakeout, 3 coordinate, 4 other, 5 wide, 6 CumulativDist, 7 Tsuikai angle, 8 Tsuikai
        /// distance.
        /// </summary>
        private List<MeasureLocation> CreateMeasureLocations(int xMax)
        {
            List<MeasureLocation> result = new List<MeasureLocation>() 
            {
                GetMeasureLocation_Angle(xMax),      // Angle 0
                GetMeasureLocation_Distance(xMax),   // Distance 1
                GetMeasureLocation_Stakeout(xMax),   // Stakeout_Right 2
                GetMeasureLocation_Coord(xMax),      // Coordinate 3
                GetMeasureLocation_Form(xMax),       // Other 4
                GetMeasureLocation_Wide(xMax),       // WideCp 5
                GetMeasureLocation_Road(xMax),       // CumulativDist 6
                GetMeasureLocation_TsuikaiAngle(xMax), // TsuikaiAngle 7
                GetMeasureLocation_TsuikaiDistance(xMax) // TsuikaiDist 8
            };

            return result;
        }

        /// <summary>
        /// Positions each of the four rows from the layout matching its view type; None and
        /// unlisted types leave the row where it was. A layout with an OffsetY sets offsetY for the
        /// rows after it, and info label visibility follows the last handled row.
        /// </summary>
        protected void LabelReLocation()
        {
            int? offsetY = null;

            for (int i = 0; i < 4; i++)
            {
                switch (m_ListDspData[MsrPage].ListViewType[i])
                {
                    case MeasureDataTool.MeasureViewType.Angle:
                    case MeasureDataTool.MeasureViewType.AngleAverage:
                    case MeasureDataTool.MeasureViewType.AngleSigma:
                    case MeasureDataTool.MeasureViewType.Stakeout_dHA_Right:
                    case MeasureDataTool.MeasureViewType.Stakeout_dHA_Left:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[0]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[0]);
                            this.LabelInfoReLocationVisible = MeasureLocations[0].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Distance:
                    case MeasureDataTool.MeasureViewType.DistanceCorr:
                    case MeasureDataTool.MeasureViewType.DistanceSD:
                    case MeasureDataTool.MeasureViewType.SlopeVP:
                    case MeasureDataTool.MeasureViewType.SlopeGP:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[1]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[1]);
                            this.LabelInfoReLocationVisible = MeasureLocations[1].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Stakeout_Right:
                    case MeasureDataTool.MeasureViewType.Stakeout_Left:
                    case MeasureDataTool.MeasureViewType.Stakeout_Back:
                    case MeasureDataTool.MeasureViewType.Stakeout_Front:
                    case MeasureDataTool.MeasureViewType.Stakeout_Up:
                    case MeasureDataTool.MeasureViewType.Stakeout_Down:
                    case MeasureDataTool.MeasureViewType.Stakeout_temp:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[2]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[2]);
                            this.LabelInfoReLocationVisible = MeasureLocations[2].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Coordinate:
                    case MeasureDataTool.MeasureViewType.CoordinateCorr:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[3]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[3]);
                            this.LabelInfoReLocationVisible = MeasureLocations[3].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Other:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[4]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[4]);
                            this.LabelInfoReLocationVisible = MeasureLocations[4].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Wide:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[5]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[5]);
                            this.LabelInfoReLocationVisible = MeasureLocations[5].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.CumulativDist:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[6]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[6]);
                            this.LabelInfoReLocationVisible = MeasureLocations[6].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Tsuikai_Angle:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[7]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[7]);
                            this.LabelInfoReLocationVisible = MeasureLocations[7].InfoVisible;
                        }
                        break;
                    case MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD:
                        {
                            GetOffsetY(ref offsetY, MeasureLocations[8]);

                            LabelTitleReLocation(i, offsetY, MeasureLocations[8]);
                            this.LabelInfoReLocationVisible = MeasureLocations[8].InfoVisible;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the other part of item's OffsetY into offsetY; layouts without OffsetY leave it
        /// unchanged.
        /// </summary>
        private void GetOffsetY(ref int? offsetY, MeasureLocation item)
        {
            if (item.OffsetY != null)
            {
                int otherValue = 0;
                item.OffsetY.GetOtherOffset(ref otherValue);
                offsetY = otherValue;
            }
        }

        private void LabelTitleReLocation(int item, int? offsetY, MeasureLocation input)
        {
            switch (item)
            {
                case 0:
                    LabelTitleReLocation(item, input, offsetY, label_Title1, label_Data1, label_Info1);
                    break;
                case 1:
                    LabelTitleReLocation(item, input, offsetY, label_Title2, label_Data2, label_Info2);
                    break;
                case 2:
                    LabelTitleReLocation(item, input, offsetY, label_Title3, label_Data3, label_Info3);
                    break;
                case 3:
                    LabelTitleReLocation(item, input, offsetY, label_Title4, label_Data4, label_Info4);
                    break;
            }
        }

        /// <summary>
        /// Moves and sizes the title, data and info labels of one row. Y is the layout's row Y plus
        /// LabelOffsetY plus the other offset, unless this layout has its own OffsetY, which
        /// replaces the other offset. Title and data text is blanked. Alignment, font and back
        /// color are only reassigned when different, and a font change builds a new Font with the
        /// same name and style.
        /// </summary>
        private void LabelTitleReLocation(int item, MeasureLocation input, int? offsetY_Other, Label label_Title, Label label_Data, Label label_Info)
        {
            int offsetY = this.LabelOffsetY;
            if (offsetY_Other != null)
            {
                offsetY += offsetY_Other.Value;
            }

            if (input.OffsetY != null)
            {
                offsetY = this.LabelOffsetY;
                int ownValue = 0;
                input.OffsetY.GetOwnOffset(ref ownValue);
                offsetY += ownValue;
            }

            label_Title.Text = string.Empty;
            label_Title.Location = new Point(input.Title.LocationX, input.Title.LocationY[item] + offsetY);
            if (label_Title.TextAlign != input.Title.TextAlign)
            {
                label_Title.TextAlign = input.Title.TextAlign;
            }
            label_Title.Size = this.NewSize(input.Title.Size.Width, input.Title.Size.Height);
            if (label_Title.Font.Size != input.Title.FontSize)
            {
                label_Title.Font = new Font(label_Title.Font.Name, input.Title.FontSize, label_Title.Font.Style);
            }

            if (label_Title.BackColor != label_Title.Parent.BackColor)
            {
                label_Title.BackColor = label_Title.Parent.BackColor;
            }

            label_Data.Text = string.Empty;
            label_Data.Location = new Point(input.Data.LocationX, input.Data.LocationY[item] + offsetY);
            if (label_Data.TextAlign != input.Data.TextAlign)
            {
                label_Data.TextAlign = input.Data.TextAlign;
            }
            label_Data.Size = this.NewSize(input.Data.Size.Width, input.Data.Size.Height);
            if (label_Data.Font.Size != input.Data.FontSize)
            {
                label_Data.Font = new Font(label_Data.Font.Name, input.Data.FontSize, label_Data.Font.Style);
            }
            if (label_Data.BackColor != label_Data.Parent.BackColor)
            {
                label_Data.BackColor = label_Data.Parent.BackColor;
            }

            label_Info.Location = new Point(input.Info.LocationX, input.Info.LocationY[item] + offsetY);
            if (label_Info.TextAlign != input.Info.TextAlign)
            {
                label_Info.TextAlign = input.Info.TextAlign;
            }
            label_Info.Size = this.NewSize(input.Info.Size.Width, input.Info.Size.Height);
            if (label_Info.Font.Size != input.Info.FontSize)
            {
                label_Info.Font = new Font(label_Info.Font.Name, input.Info.FontSize, label_Info.Font.Style);
            }
            if (label_Info.BackColor != label_Info.Parent.BackColor)
            {
                label_Info.BackColor = label_Info.Parent.BackColor;
            }
        }

        private bool LabelInfoReLocationVisible
        {
            set
            {
                label_Info1.Visible = value;
                label_Info2.Visible = value;
                label_Info3.Visible = value;
            }
        }

        /// <summary>
        /// Appends a copy of each ListData entry with page index 4, 5 and so on in list order.
        /// </summary>
        private void AddNewPages()
        {
            int count = 0;
            foreach (ListMeasureData data in ListData)
            {
                MeasureDataTool copy = new MeasureDataTool();
                copy.Copy(data);
                copy.MeasurePageIndex = (MeasureDataTool.MeasurePageIndexType)(4 + count);

                m_ListDspData.Add(copy);

                count++;
            }
        }

        protected virtual void OnSetViewPageNum()
        {
            if (this.ViewMsrType != ViewMsrControl.ViewType.Tsuikai)
            {
                // Shows the counter as current/total, e.g. 3/5; the Tsuikai view leaves the button
                // text alone.
                this.button_View.Text = this.CurrentPageNum.ToString() + "/" + this.TotalPageNum.ToString();
            }
        }

        /// <summary>
        /// Copies the first three stored items and the Visible flag for page index; with no stored
        /// entry, output is left unchanged.
        /// </summary>
        protected virtual void OnReadViewItems(int index, MeasureDataTool output, MeasureItemPrmIO.ModeType typeVisible)
        {
            MeasureItemPrmIO.MeasureItemPrm measureData = MeasureItemPrmIO.ReadPrm(index, typeVisible);
            if (measureData != null)
            {
                output.MeasureViewItem[0] = measureData.ListItem[0];
                output.MeasureViewItem[1] = measureData.ListItem[1];
                output.MeasureViewItem[2] = measureData.ListItem[2];
                output.Visible = measureData.Visible;
            }
        }

        /// <summary>
        /// Places each title icon just after its title text, then loads the icons; titles must
        /// already be set because placement measures their text.
        /// </summary>
        internal void SetTitleIcon()
        {
            PictureBoxReLocation(0, pictureBox_Title1, label_Title1);
            PictureBoxReLocation(1, pictureBox_Title2, label_Title2);
            PictureBoxReLocation(2, pictureBox_Title3, label_Title3);
            PictureBoxReLocation(3, pictureBox_Title4, label_Title4);
            SetTitleIconMain();
        }

        /// <summary>
        /// Hides the icon of a None row; otherwise shows it after the title text with its
        /// background matched to the panel.
        /// </summary>
        private void PictureBoxReLocation(int index, BasePictureBox pictureBox, Label label)
        {
            if (m_DspData.ListViewType[index] == MeasureDataTool.MeasureViewType.None)
            {
                pictureBox.Visible = false;
            }
            else
            {
                if (!pictureBox.Visible)
                {
                    pictureBox.Visible = true;
                }
                pictureBox.Location = PictureBoxReLocation(label, pictureBox);
                if (pictureBox.BackColor != pictureBox.Parent.BackColor)
                {
                    pictureBox.BackColor = pictureBox.Parent.BackColor;
                }
            }
        }

        /// <summary>
        /// The icon goes at the title's X plus its text width, bottom-aligned with the title.
        /// Example: title at (2, 4), 25 high, text 50 wide, icon 16 high gives (52, 13).
        /// </summary>
        private Point PictureBoxReLocation(Label label_Title, BasePictureBox pictureBox)
        {
            Size strSize = MeasureString(label_Title);
            int Y;
            Point point = label_Title.Location;
            Y = point.Y + (label_Title.Height - pictureBox.Height);
            return new Point(label_Title.Location.X + strSize.Width, Y);
        }

        /// <summary>
        /// Measures text with a Graphics created and disposed per call; ToSize truncates the
        /// fractional size.
        /// </summary>
        private Size MeasureString(Control input)
        {
            Graphics g = this.CreateGraphics();
            Size result = g.MeasureString(input.Text, input.Font).ToSize();
            g.Dispose();
            return result;
        }

        /// <summary>
        /// Sets each row's title icon from its view type on the current page; an out-of-range
        /// MsrPage leaves the icons unchanged.
        /// </summary>
        private void SetTitleIconMain()
        {
            Icon icon = null;
            for (int i = 0; i < 4; i++)
            {
                if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
                {
                    icon = LoadIcon(m_ListDspData[MsrPage].ListViewType[i]);
                    switch (i)
                    {
                        case 0:
                            pictureBox_Title1.Icon = icon;
                            break;
                        case 1:
                            pictureBox_Title2.Icon = icon;
                            break;
                        case 2:
                            pictureBox_Title3.Icon = icon;
                            break;
                        case 3:
                            pictureBox_Title4.Icon = icon;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Icon for a view type; types not listed, such as CumulativDist and Stakeout_temp, get
        /// null like None.
        /// </summary>
        internal Icon LoadIcon(MeasureDataTool.MeasureViewType type)
        {
            Icon icon = null;
            switch (type)
            {
                case MeasureDataTool.MeasureViewType.Angle:
                case MeasureDataTool.MeasureViewType.SlopeVP:
                case MeasureDataTool.MeasureViewType.Tsuikai_Angle:
                case MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD:
                    icon = AppResources.LoadIcon(IconType.MsrColon);
                    break;
                case MeasureDataTool.MeasureViewType.AngleAverage:
                    icon = AppResources.LoadIcon(IconType.mainTB0082);
                    break;
                case MeasureDataTool.MeasureViewType.AngleSigma:
                    icon = AppResources.LoadIcon(IconType.MsrSigma);
                    break;
                case MeasureDataTool.MeasureViewType.Distance:
                    icon = AppResources.LoadIcon(IconType.MsrColon);
                    break;
                case MeasureDataTool.MeasureViewType.DistanceCorr:
                    icon = LoadIconCorr();
                    break;
                case MeasureDataTool.MeasureViewType.DistanceSD:
                    icon = LoadIconSD();
                    break;
                case MeasureDataTool.MeasureViewType.Coordinate:
                    icon = AppResources.LoadIcon(IconType.MsrColon);
                    break;
                case MeasureDataTool.MeasureViewType.CoordinateCorr:
                    icon = LoadIconCorr();
                    break;
                case MeasureDataTool.MeasureViewType.Other:
                    icon = AppResources.LoadIcon(IconType.MsrColon);
                    break;
                case MeasureDataTool.MeasureViewType.Wide:
                    icon = AppResources.LoadIcon(IconType.MsrColon);
                    break;
                case MeasureDataTool.MeasureViewType.Stakeout_Back:
                case MeasureDataTool.MeasureViewType.Stakeout_Up:
                    icon = AppResources.LoadIcon(IconType.StakeArrowUp);
                    break;
                case MeasureDataTool.MeasureViewType.Stakeout_Front:
                case MeasureDataTool.MeasureViewType.Stakeout_Down:
                    icon = AppResources.LoadIcon(IconType.StakeArrowDown);
                    break;
                case MeasureDataTool.MeasureViewType.Stakeout_Left:
                case MeasureDataTool.MeasureViewType.Stakeout_dHA_Left:
                    icon = AppResources.LoadIcon(IconType.StakeArrowLeft);
                    break;
                case MeasureDataTool.MeasureViewType.Stakeout_Right:
                case MeasureDataTool.MeasureViewType.Stakeout_dHA_Right:
                    icon = AppResources.LoadIcon(IconType.StakeArrowRight);
                    break;
                case MeasureDataTool.MeasureViewType.None:
                    icon = null;
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Correction rows get a distinct icon when scale or projection correction is on.
        /// </summary>
        private Icon LoadIconCorr()
        {
            Icon icon;
            if (m_CorrectionPrmIO.CorrectionScale || m_CorrectionPrmIO.CorrectionProjection)
            {
                icon = AppResources.LoadIcon(IconType.MsrColonCorr);
            }
            else
            {
                icon = AppResources.LoadIcon(IconType.MsrColon);
            }
            return icon;
        }

        /// <summary>
        /// The slope distance icon depends on MeasureOK, which is why ChangeIconSD follows the
        /// MeasureOK changes in ClearCommon, OnEdmDataReceived and SetDataWhenAverage0.
        /// </summary>
        private Icon LoadIconSD()
        {
            Icon icon;
            if (MeasureOK)
            {
                icon = AppResources.LoadIcon(IconType.mainTB0082);
            }
            else
            {
                icon = AppResources.LoadIcon(IconType.MsrColon);
            }
            return icon;
        }

        /// <summary>
        /// Running icon by target kind; only DirectReflection gets the non-prism one.
        /// </summary>
        private Icon LoadIconRun()
        {
            Icon icon;
            if (m_TargetSetData.TargetKind == ObveDex.Mobile.Common.MeasureTarget.DirectReflection )
            {
                icon = m_MsrRunNonPrismIcon;
            }
            else
            {
                icon = m_MsrRunPrismIcon;
            }
            return icon;
        }

        /// <summary>
        /// Chooses the starting MsrPage: the first page visible from pageIndex by stored item
        /// settings, then the m_ListDspData entry with that page index; when none matches, page 0.
        /// </summary>
        internal void FindFirstPage(MeasureDataTool.MeasurePageIndexType pageIndex
                                    , List<MeasureItemPrmIO.MeasureItemPrm> measureItems)
        {
            int result = 0;
            bool find = false;

            // Visibility comes from measureItems, not from the pages, while the coordinate page
            // rule uses the current station.
            int resultVisibleIndex = FindVisiblePage((int)pageIndex, IsVisibleCoordinatePage, measureItems);

            MeasurePageIndex = (MeasureDataTool.MeasurePageIndexType)resultVisibleIndex;
            foreach (MeasureDataTool viewItem in m_ListDspData)
            {
                if (viewItem.MeasurePageIndex == MeasurePageIndex)
                {
                    MsrPage = result;
                    find = true;
                    break;
                }
                result++;
            }

            if (!find)
            {
                MsrPage = 0;
            }
        }

        /// <summary>
        /// Null settings keep the requested page.
        /// </summary>
        private static int FindVisiblePage(int data, bool isVisibleCoordinatePage, List<MeasureItemPrmIO.MeasureItemPrm> measureItems)
        {
            if (measureItems != null)
            {
                List<bool> listVisible = ConvertMeasureItemPrmListToVisibleList(measureItems);

                return FindVisiblePage(data, isVisibleCoordinatePage, listVisible);
            }

            return data;
        }

        /// <summary>
        /// Updates slope distance icons for both faces.
        /// </summary>
        internal void ChangeIconSD()
        {
            ChangeIconSDFace1();
            ChangeIconSDFace2();
        }

        /// <summary>
        /// Only DistanceSD rows are touched, reloading their icon from the current MeasureOK.
        /// </summary>
        private void ChangeIconSDFace1()
        {
            for (int i = 0; i < 4; i++)
            {
                Icon icon = null;
                if (0 <= MsrPage && MsrPage < m_ListDspData.Count)
                {
                    MeasureDataTool.MeasureViewType viewTitle = m_ListDspData[MsrPage].ListViewType[i];
                    if (viewTitle == MeasureDataTool.MeasureViewType.DistanceSD)
                    {
                        icon = LoadIcon(viewTitle);
                        switch (i)
                        {
                            case 0:
                                pictureBox_Title1.Icon = icon;
                                break;
                            case 1:
                                pictureBox_Title2.Icon = icon;
                                break;
                            case 2:
                                pictureBox_Title3.Icon = icon;
                                break;
                            case 3:
                                pictureBox_Title4.Icon = icon;
                                break;
                        }
                    }
                }
            }
        }
    }
}
