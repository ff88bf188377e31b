/*
 * Runs one step of a multi-angle reading on top of BaseMeasureMultiAngleForm and writes the result
 * into the shared MultiangleData. The data constructor disables four view controls and adds one
 * display page. Each activation may clear the form once, then fills the display rows from
 * Data.AngleMulti and Data.AngleAverage. The OK button, or the face-2 OK button when the OK
 * control is visible and enabled, stores GetHA(TSRawData) as AngleBS, updates the count and saved
 * raw data, clears and closes. Cancel hands off to the base end-menu handling.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal sealed class MultiAngleMeasureFormBS : BaseMeasureMultiAngleForm
    {
        /// <summary>
        /// Set from outside through ClearFlag; OnActivated reads it, clears the form and resets it,
        /// so one request causes exactly one clear.
        /// </summary>
        private bool m_ClearFlag;
        private IContainer components;
        private Label label_Hold;

        /// <summary>
        /// Only builds the controls: no data is passed to the base and no user page is added.
        /// </summary>
        private MultiAngleMeasureFormBS()
        {
            this.InitializeComponent();
        }

        public MultiAngleMeasureFormBS(MultiangleData data)
            : base(data)
        {
            this.InitializeComponent();
            base.ViewControl.ControlSetup.Enabled = false;
            base.ViewControl.ControlMeasure.Enabled = false;
            base.ViewControl.ControlTargetNo1.Enabled = false;
            base.ViewControl.ControlTargetNo2.Enabled = false;
            // Runs after the base constructor and InitializeComponent, because it appends to
            // base.ListData.
            this.AddUserPage();
        }

        /// <summary>
        /// Builds one page whose rows 0 and 1 are Wide and whose rows 2 and 3 are None with empty
        /// F1 titles. The same page index is set on the item and on the base, so the form opens on
        /// this page.
        /// </summary>
        private void AddUserPage()
        {
            MeasureDataTool item = new MeasureDataTool();
            item.SetDefaultTitleString();
            item.ListTitleF1[0] = ObveDex.Mobile.App.Properties.Resources.TitleF1_HR;
            item.ListTitleF1[1] = ObveDex.Mobile.App.Properties.Resources.TitleF1_Ave;
            item.ListTitleF1[2] = string.Empty;
            item.ListTitleF1[3] = string.Empty;
            item.ListTitleF2[0] = MeasureDataTool.Title.HR;
            item.ListTitleF2[1] = MeasureDataTool.Title.HAAve;
            item.ListTitleF2[2] = MeasureDataTool.Title.None;
            item.ListTitleF2[3] = MeasureDataTool.Title.None;
            item.ListViewType[0] = MeasureDataTool.MeasureViewType.Wide;
            item.ListViewType[1] = MeasureDataTool.MeasureViewType.Wide;
            item.ListViewType[2] = MeasureDataTool.MeasureViewType.None;
            item.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            item.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
            base.ListData.Add(item);
            base.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
        }

        public bool ClearFlag
        {
            get
            {
                return this.m_ClearFlag;
            }
            set
            {
                this.m_ClearFlag = value;
            }
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The reading is taken from the raw data currently held by the form.
                this.Data.AngleBS = GetHA(TSRawData);

                // A count of zero means this is the first reading, so AngleFirlstHA gets the same
                // value. Later readings leave it unchanged.
                if (this.Data.Count == 0)
                    this.Data.AngleFirlstHA = this.Data.AngleBS;
                this.Data.Count++;
                // The raw reading is copied before Clear() runs and before the form closes.
                this.Data.TSRawData1.Copy(TSRawData);
                Clear();
                this.CloseOK();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            base.OnMenuItemEndClick(sender, e);
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Reading and resetting the flag together means a later activation does not clear
                // again unless ClearFlag is set anew.
                if (this.ClearFlag)
                {
                    this.Clear();
                    this.ClearFlag = false;
                }
                // The strings are written into DspData before base.SetDataString() is called.
                SetF1F2DataString(this.DspData);
                base.SetDataString();
                this.DrawF2HAHold();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// F1 row 0 takes AngleMulti and row 1 takes AngleAverage in the default text form. The F2
        /// cells depend on the angle unit.
        /// </summary>
        private void SetF1F2DataString(ListMeasureData dspData)
        {
            dspData.ListMsrF1Data[0] = AppResources.ToString(this.Data.AngleMulti);
            dspData.ListMsrF1Data[1] = AppResources.ToString(this.Data.AngleAverage);
            // In Degree60 each angle is split into degree, minute and second cells; Degree, Gon
            // and Mil use one cell after the row is cleared.
            switch (ConstantData.AngleUnit)
            {
                case AngleUnit.DMS:
                    {
                        string sAngleD;
                        string sAngleM;
                        string sAngleS;
                        string sAngleDMSSign;
                        // The sign output is received but not written into any cell.
                        AppResources.ToStringDMSViewNoUnit(this.Data.AngleMulti, out sAngleD, out sAngleM, out sAngleS, out sAngleDMSSign);
                        dspData.ListMsrF2Data[0].ListF2Data[0] = sAngleD;
                        dspData.ListMsrF2Data[0].ListF2Data[1] = sAngleM;
                        dspData.ListMsrF2Data[0].ListF2Data[2] = sAngleS;
                        AppResources.ToStringDMSViewNoUnit(this.Data.AngleAverage, out sAngleD, out sAngleM, out sAngleS, out sAngleDMSSign);
                        dspData.ListMsrF2Data[1].ListF2Data[0] = sAngleD;
                        dspData.ListMsrF2Data[1].ListF2Data[1] = sAngleM;
                        dspData.ListMsrF2Data[1].ListF2Data[2] = sAngleS;
                        // Units not listed in this switch leave the F2 cells as they were.
                        return;
                    }
                case AngleUnit.Degree:
                case AngleUnit.Gon:
                case AngleUnit.Mil:
                    // Each row is cleared and then only cell 0 is written.
                    dspData.ListMsrF2Data[0].Clear();
                    dspData.ListMsrF2Data[0].ListF2Data[0] = AppResources.ToString(this.Data.AngleMulti, false);
                    dspData.ListMsrF2Data[1].Clear();
                    dspData.ListMsrF2Data[1].ListF2Data[0] = AppResources.ToString(this.Data.AngleAverage, false);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiAngleMeasureFormBS));
            this.label_Hold = new System.Windows.Forms.Label();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_Hold);
            this.panel_Top.Controls.SetChildIndex(this.panel_Back, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Hold, 0);
            this.panel_Top.Controls.SetChildIndex(this.button_View, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Message, 0);
            // 
            // label_Hold
            // 
            resources.ApplyResources(this.label_Hold, "label_Hold");
            this.label_Hold.Name = "label_Hold";
            // 
            // MultiAngleMeasureFormBS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "MultiAngleMeasureFormBS";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void DrawF2HAHold()
        {
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// This only acts when the OK button is both visible and enabled, so it behaves the same as
        /// pressing OK.
        /// </summary>
        private void form_Face2ButtonOK_Click(object sender, EventArgs e)
        {
            if (this.ViewControl.ControlOK.ControlBtn.Visible && this.ViewControl.ControlOK.ControlBtn.Enabled)
            {
                this.Event_ButtonOK_Click(sender, e);
            }
        }
    }
}
