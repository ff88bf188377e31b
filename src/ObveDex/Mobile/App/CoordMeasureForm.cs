/*
 * A dialog built on BaseMeasureForm takes one total-station reading for the station that
 * DataCenter marks as current. It hides the angle and point-name controls and starts with OK
 * disabled. The caller passes in a TSRawData object. OK copies the form's reading into it and
 * saves the target-height history, while cancel empties it, unless a measurement is running. The
 * designer-wired button events forward to the Event_ handlers, which show any exception instead of
 * letting it escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Form that takes one total-station reading; the caller's TSRawData receives it only on OK and
    /// is emptied on cancel.
    /// </summary>
    public class CoordMeasureForm : BaseMeasureForm
    {
        public event CheckStationSetupDoneDelegate CheckStationSetupDone;
        /// <summary>
        /// Null until the first handler is added. Delegate.Combine with null simply returns the
        /// added handler, and removing the last one sets this back to null.
        /// </summary>
        private CheckTSRawDataDelegate _CheckTSRawData;
        public event CheckTSRawDataDelegate CheckTSRawData
        {
            add
            {
                // Explicit accessors keep the delegate in a private field so the form can invoke
                // the combined handlers itself.
                _CheckTSRawData = (CheckTSRawDataDelegate)System.Delegate.Combine(_CheckTSRawData, value);
            }
            remove
            {
                _CheckTSRawData = (CheckTSRawDataDelegate)System.Delegate.Remove(_CheckTSRawData, value);
            }
        }

        /// <summary>
        /// This is the caller's object, not a copy. The form writes the result into it, so the
        /// caller reads the outcome from its own reference after the form closes.
        /// </summary>
        private TSRawData m_TSRawData;

        private System.ComponentModel.IContainer components;

        public CoordMeasureForm(DataCenter dataCenter, TSRawData tsRawData)
        {
            InitializeComponent();
            // dataCenter must not be null, because its CurrentStation is read here.
            Station = dataCenter.CurrentStation;

            m_TSRawData = tsRawData;

            ViewControl.ControlAngle.Visible = false;
            // OK starts disabled so the form cannot be confirmed before a reading exists.
            ViewControl.ControlOK.Enabled = false;
            ViewControl.ControlPointName.Visible = false;
            ViewControl.ControlPointNameLabel.Visible = false;

            Message = ObveDex.Mobile.App.Properties.Resources.MessageSightTarget;
        }

        /// <summary>
        /// The base load runs first, then Clear resets whatever reading the form shows.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                Clear();
            }
            catch (System.Exception e)
            {
                Mobile.UIParts.ExceptionMessage.Show(e);
            }
        }

        void Event_ButtonCancelClick(object sender, System.EventArgs e)
        {
            try
            {
                // While a measurement is running, cancel does nothing, so the form stays open and
                // the caller's data is left as it is.
                if (IsMeasuring() == false)
                {
                    m_TSRawData.Empty();
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        void Event_ButtonOKClick(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the reading shown on the form into the object passed by the caller, which
                // is how the result leaves the form.
                m_TSRawData.Copy(TSRawData);

                // Records the target height entered here into the combo box history before the
                // form closes.
                ComboBox_HT.WriteStack();

                // If Copy or WriteStack throws, this line is skipped, so the form stays open and
                // the error is shown.
                Close();
            }
            catch (System.Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Designer-wired handlers only forward, so the cancel and OK logic lives in one place
        /// each.
        /// </summary>
        void form_ButtonCancelClick(object sender, System.EventArgs e)
        {
            Event_ButtonCancelClick(sender, e);
        }

        void form_ButtonOKClick(object sender, System.EventArgs e)
        {
            Event_ButtonOKClick(sender, e);
        }

        public delegate bool CheckStationSetupDoneDelegate();
        public delegate bool CheckTSRawDataDelegate();

        #region Windows フォーム デザイナで生成されたコード
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while each control takes its localized resources, and resumed once
        /// the OK and cancel events are hooked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordMeasureForm));

            panel_Back.SuspendLayout();
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            SuspendLayout();
            // 
            // label_Info4
            // 
            label_Info4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            label_Info3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            label_Info2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            label_Info1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            label_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            label_Data3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            label_Data2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            label_Data1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            label_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            label_Title3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            label_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            label_Title1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            label_Message.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(pictureBox_Data4, "pictureBox_Data4");
            // 
            // button_First
            // 
            resources.ApplyResources(button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(button_Fourth, "button_Fourth");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(panel_Bottom, "panel_Bottom");
            // 
            // CoordMeasureForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Face2Draw = false;
            HelpContents = "so_btrail_tmsr";
            Name = "CoordMeasureForm";
            TargetSetRecordWayVisible = false;
            ButtonCancelClick += new System.EventHandler(this.form_ButtonCancelClick);
            ButtonOKClick += new System.EventHandler(this.form_ButtonOKClick);
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
