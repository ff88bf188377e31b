/*
 * Measurement screen for a single road point, built on BaseMeasureForm. Setup hides the angle and
 * point-name inputs, disables OK and ties the base form's OK and Cancel events to this form's
 * handlers. The RoadData passed in supplies the station and the TSRawData object, which OK fills
 * from the form's measurement and Cancel empties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Road擬似杭計測画面
    /// </summary>
    internal sealed class RoadPointMeasureForm : BaseMeasureForm
    {
        // from Winform template
        #region System Winform Designer Code

        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Besides applying layout resources, this turns off Face2Draw and the target record-way
        /// option, and subscribes the OK and Cancel forwarders to the base form's button events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadPointMeasureForm));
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
            // panel_Bottom
            // 
            resources.ApplyResources(panel_Bottom, "panel_Bottom");
            // 
            // RoadPointMeasureForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Face2Draw = false;
            HelpContents = "so_road_point_tmsr";
            Name = "RoadPointMeasureForm";
            TargetSetRecordWayVisible = false;
            ButtonCancelClick += new EventHandler(button_Cancel_Click);
            ButtonOKClick += new EventHandler(button_OK_Click);
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 計測データ
        /// </summary>
        private RoadData m_Data;
        /// <summary>
        /// TSRawData
        /// </summary>
        private TSRawData m_TSRawData;

        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="data">計測データ</param>
        public RoadPointMeasureForm(RoadData data)
        {
            try
            {
                // Exceptions are shown through ExceptionMessage and not rethrown, so construction
                // finishes even if a step failed, leaving the later fields unassigned.
                m_Data = data;
                InitializeComponent();
                SetFormCtrl();
                Station = m_Data.DataCenter.CurrentStation;
                // Keeps the RoadData's TSRawData object. OK and Cancel change this object rather
                // than replacing m_Data.TSRawData.
                m_TSRawData = m_Data.TSRawData;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォームを整える。
        /// </summary>
        private void SetFormCtrl()
        {
            ViewControl.ControlAngle.Visible = false;
            // OK starts disabled here.
            ViewControl.ControlOK.Enabled = false;
            //点名入力欄非表示
            ViewControl.ControlPointName.Visible = false;
            ViewControl.ControlPointNameLabel.Visible = false;
            Message = Resources.MessageSightTarget;
        }

        /// <summary>
        /// 中止
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                // Cancel is ignored while a measurement is running. Otherwise the shared raw data
                // is emptied before closing, so it carries no result.
                if (IsMeasuring() == false)
                {
                    m_TSRawData.Empty();
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 確認
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            try
            {
                // MeasureEnd is set before the copy, so it stays true even if a later step throws.
                // The form's TSRawData is then copied into the shared object and the ComboBox_HT
                // entry is written with WriteStack.
                m_Data.MeasureEnd = true;

                m_TSRawData.Copy(this.TSRawData);
                ComboBox_HT.WriteStack();
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Forwards the base form's ButtonCancelClick event, subscribed in InitializeComponent.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OK
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Forwards the base form's ButtonOKClick event, subscribed in InitializeComponent.
            Event_ButtonOK_Click(sender, e);
        }

    }
}
