/*
 * Runs the stakeout measuring screen of the form-control workflow on top of
 * BaseStakeoutMeasureForm, sharing one FormCtrlData object with the rest of the module. The base
 * form's button and measure events are wired in InitializeComponent to thin form_ handlers, which
 * pass them on to the Event_ methods. OK takes a valid measurement, checks its slope distance,
 * stores the station and raw data in the shared object and moves to the record page. Cancel clears
 * that data and closes the form. The m_RecordForm flag links OK to OnActivated so the OK button is
 * disabled once when the user comes back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.StationSetup;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// STK 用計測フォームの実装部です。
	/// </summary>
    internal sealed class FormCtrlStakeoutMeasureForm : BaseStakeoutMeasureForm
	{
		private IContainer components;

        private FormCtrlInputForm m_Form;
        /// <summary>
        /// Shared module data: the current station, the raw measurement store, the page instances
        /// and the form title all come from here.
        /// </summary>
        private FormCtrlData m_Data;

		/// <summary>
		/// Set when OK leaves for the record page, read and cleared by OnActivated, and reset on
		/// every page load.
		/// </summary>
		private bool m_RecordForm;

		/// <summary>
        /// STK 用計測フォームを作成します。
		/// </summary>
        internal FormCtrlStakeoutMeasureForm(FormCtrlInputForm form, FormCtrlData data)
		{
			//
			// Windows フォーム デザイナのサポートに必要です。
			//
			this.InitializeComponent();

            m_Form = form;
            m_Data = data;
            // The base form's station is taken from the data center's current station at
            // construction.
            Station = m_Data.DataCenter.CurrentStation;
            this.Text = m_Data.GetFormTitle();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// label_Info4
			// 
			this.label_Info4.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Info3
			// 
			this.label_Info3.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Info2
			// 
			this.label_Info2.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Info1
			// 
			this.label_Info1.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Data4
			// 
			this.label_Data4.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Data3
			// 
			this.label_Data3.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Data2
			// 
			this.label_Data2.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Data1
			// 
			this.label_Data1.Font = new Font("Tahoma", 17F, FontStyle.Bold);
			// 
			// label_Title4
			// 
			this.label_Title4.Font = new Font("Tahoma", 15F, FontStyle.Bold);
			// 
			// label_Title3
			// 
			this.label_Title3.Font = new Font("Tahoma", 15F, FontStyle.Bold);
			// 
			// label_Title2
			// 
			this.label_Title2.Font = new Font("Tahoma", 15F, FontStyle.Bold);
			// 
			// label_Title1
			// 
			this.label_Title1.Font = new Font("Tahoma", 15F, FontStyle.Bold);
			// 
			// button_View
			// 
			this.button_View.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// pictureBox_Title4
			// 
			this.pictureBox_Title4.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// pictureBox_Title3
			// 
			this.pictureBox_Title3.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// pictureBox_Title2
			// 
			this.pictureBox_Title2.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// pictureBox_Title1
			// 
			this.pictureBox_Title1.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// label_Message
			// 
			this.label_Message.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			// 
			// button_First
			// 
			this.button_First.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// FormCtrlStakeoutMeasureForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(632, 453);
			this.Face2Draw = false;
			this.HelpContents = "surv_formctrl_stk";
			this.MenuItemEndVisible = true;
			this.MenuItemJobInfoVisible = true;
			this.Name = "FormCtrlStakeoutMeasureForm";
			this.TargetSetRecordWayVisible = false;
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ButtonMeasureClick += new EventHandler(this.form_ButtonMsr_Click);
			this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The form_ handlers are the targets wired in InitializeComponent; each forwards unchanged
		/// to its Event_ counterpart.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click( sender, e );
		}

		private void form_ButtonMsr_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMsr_Click( sender, e );
		}

		/// <summary>
		/// 計測が終了したときの処理です。
		/// </summary>
		public bool form_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			return this.Event_MeasureCompleted(sender, e);
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                // A click with no valid measurement does nothing.
                if (MeasureOK)
				{
                    // The station is copied before the length check, so it is stored even when the
                    // check returns early.
                    m_Data.Station.Copy(m_Data.DataCenter.CurrentStation);
                    // A rejected slope distance returns here, leaving the raw data and the current
                    // page unchanged.
                    if (!m_Data.CheckMaxMeasureLength(tsControl, this.TSRawData.SlopeDistance))
                    {
                        return;
                    }
                    m_Data.TSRawData.Copy(this.TSRawData);
                    m_Data.SetFormControlMeasurePoint();
                    Clear();
                    m_RecordForm = true;
                    MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.Record));
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Cancel is ignored while a measurement is still running.
				if (this.IsMeasuring() == false) 
				{
					m_Data.TSRawData.Empty();
					this.Clear();
					m_Data.DrawFlag = false;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonMsr_Click(object sender, EventArgs e)
		{
			try
			{
				// Each measure click copies the form's current raw data into the shared store.
				m_Data.TSRawData.Copy(this.TSRawData);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 計測が終了したときの処理です。
		/// </summary>
		public bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			try
			{
				// Every completed measurement is accepted with no further processing.
				return true;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				return false;
			}
		}

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                m_RecordForm = false;
                Message = Properties.Resources.StakeoutFormTitle;
                SetHelpContents();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// ヘルプコンテンツを設定します。
        /// </summary>
        private void SetHelpContents()
        {
            string helpText = "";
            // Control and User share one help key and Inspect has its own; any other value sets
            // empty help.
            switch (m_Data.TypeXSection)
            {
                case RecordModuleData.FormCtrlXSectionType.Control: helpText = "surv_formctrl_stk"; break;
                case RecordModuleData.FormCtrlXSectionType.Inspect: helpText = "surv_formctrl_stk_chk"; break;
                case RecordModuleData.FormCtrlXSectionType.User: helpText = "surv_formctrl_stk"; break;
            }
            HelpContents = helpText;
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The OK button is disabled only on the first activation after recording, because
                // the flag is cleared right away.
                if (m_RecordForm)
				{
                    ViewControl.ControlOK.Enabled = false;
                    m_RecordForm = false;
				}
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The module closes only when AskEndModule confirms.
                if (m_Data.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
	}
}
