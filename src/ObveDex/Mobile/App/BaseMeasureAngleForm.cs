/*
 * Base form for measuring angles only, built on the offset measurement form. The data constructor
 * copies the station from the offset data and leaves OK as the only enabled button. Page load
 * makes target height and point name read-only. It then reads the stored view items into a
 * MeasureDataTool, fills in default titles and copies both title lists into DspData. GetVAHAIndex
 * then turns the two entries of ListTitleF2 into positions for vertical angle, horizontal angle
 * and azimuth.
 */
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 角度データ計測するベースフォーム
    /// </summary>
    internal class BaseMeasureAngleForm : BaseMeasureOffsetForm
    {
        #region Control
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor only builds the controls; it sets no station and changes no
        /// button states.
        /// </summary>
        public BaseMeasureAngleForm()
        {
            InitializeComponent();
        }

        public BaseMeasureAngleForm(SurveyOffsetData data) : base(data)
        {
            InitializeComponent();

            // The station is taken from the offset data, because this form measures angles only
            // and does no setup of its own.
            this.Station = data.Station;

            this.ViewControl.ControlOK.Enabled = true;

            // Measuring, setup and target selection are turned off, so only OK is enabled here.
            this.ViewControl.ControlMeasure.Enabled = false;
            this.ViewControl.ControlSetup.Enabled = false;
            this.ViewControl.ControlTargetNo1.Enabled = false;
            this.ViewControl.ControlTargetNo2.Enabled = false;
            this.ViewControl.ControlView.Visible = false;
        }
        #endregion

        /// <summary>
        /// The base page load runs first, then target height and point name are made read-only so
        /// they cannot be edited on this form.
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();

            ViewControl.ControlTargetHeight.ReadOnly = true;
            ViewControl.ControlPointName.ReadOnly = true;

            MeasureDataTool m = new MeasureDataTool();
            OnReadViewItems(0, m, MeasureItemPrmIO.ModeType.Normal);
            // Default titles are set after the stored items are read, so the lists hold titles
            // even when no items were stored.
            m.SetDefaultTitleString();
            
            // Both title lists are copied into DspData, though GetVAHAIndex reads only
            // ListTitleF2.
            DspData.ListTitleF1 = m.ListTitleF1;
            DspData.ListTitleF2 = m.ListTitleF2;


        }

        /// <summary>
        /// 指定タイトル文字列を取得する
        /// </summary>
        /// <param name="indexVA"></param>
        /// <param name="indexHA"></param>
        /// <param name="indexAZ"></param>
        protected void GetVAHAIndex(out int indexVA, out int indexHA, out int indexAZ)
        {
            // An index stays at -1 when its title is not one of the two shown. Callers must check
            // for -1 before using it as an index.
            indexVA = -1;
            indexHA = -1;
            indexAZ = -1;

            // 必ずリストタイトルは２個ある
            switch (DspData.ListTitleF2[0])
            {
                // Example: a ListTitleF2 of {HA, VA} gives indexHA 0, indexVA 1 and indexAZ -1.
                // Entries 0 and 1 are both read, so the list needs at least two items.
                case MeasureDataTool.Title.VA: indexVA = 0; break;
                case MeasureDataTool.Title.HA: indexHA = 0; break;
                case MeasureDataTool.Title.AZ: indexAZ = 0; break;
            }

            // When both entries have the same title, the second one sets the index to 1.
            switch (DspData.ListTitleF2[1])
            {
                case MeasureDataTool.Title.VA: indexVA = 1; break;
                case MeasureDataTool.Title.HA: indexHA = 1; break;
                case MeasureDataTool.Title.AZ: indexAZ = 1; break;
            }

        }

        #region Erase Manual implemented
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing &&(components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies resources to the inherited labels, picture boxes and buttons while layout is
        /// suspended, and hides the target record-way option.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMeasureAngleForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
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
            // BaseMeasureAngleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseMeasureAngleForm";
            this.TargetSetRecordWayVisible = false;
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
