/*
 * Runs the measuring screen for an offset survey: each reading is turned into a target coordinate
 * from the current station, and the offset is computed into the shared OffsetData. Received data
 * and completed measurements both go through CalcAll, which fills three list cells with
 * along-line, across-line and height values. A completed measurement also shows calculation errors
 * and enables OK only on success. OK stores a copy of the raw reading plus its coordinate and
 * closes; Cancel, when nothing is being measured, marks the result rejected and empties the target
 * point.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

using Msg = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
	internal sealed class OffsetMeasureForm : BaseSurveyMeasureForm
	{
		/// <summary>
		/// Shared with the caller's pages; every result of this form is written into it.
		/// </summary>
		private OffsetData m_Data = null;
		
		private BaseButtonLap button_OK;
		
		#region デザイン
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private OffsetMeasureForm()
		{
			InitializeComponent();
		}
		
		public OffsetMeasureForm(OffsetData data)
		{
			InitializeComponent();
			
			// Must follow InitializeComponent, since it caches the base OK button that the
			// measure-completed handler enables or disables.
			SetButtonInstance();
			
			m_Data = data;
			
			// The station must already be set in the data center, since every target coordinate is
			// computed from it.
			Station = m_Data.DataCenter.CurrentStation;
			
			ViewControl.ControlPointNameLabel.Visible	= false;
			ViewControl.ControlPointName.Visible		= false;
			
			Message = Msg.Measure_Message;
			// The help topic comes from the data, so it can differ between line and curve offsets.
			HelpContents = m_Data.GetHelpContents();
			
			AddUserPage();
		}
		
		private void AddUserPage()
		{
			// Adds one extra list page with three distance columns, which CalcAll fills in the
			// same order.
			ListMeasureData data = new ListMeasureData();
			
			data.ListTitleF1[ 0] = Msg.ListView_OffsetLength;
			data.ListTitleF1[ 1] = Msg.ListView_OffsetWidth;
			data.ListTitleF1[ 2] = Msg.ListView_OffsetHeight;
			data.ListViewType[0] = MeasureDataTool.MeasureViewType.Distance;
			data.ListViewType[1] = MeasureDataTool.MeasureViewType.Distance;
			data.ListViewType[2] = MeasureDataTool.MeasureViewType.Distance;
			
			ListData.Add(data);

			MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
		}

		#region 属性

		// デフォルトの測定点名
		internal new string DefaultPointName
		{
			// Get and set pass straight through to the base property.
			get { return base.DefaultPointName; }
			set { base.DefaultPointName = value; }
		}

		#endregion
		
		// オフセットを終了しますか？
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try {
				// All pages close only after the user confirms ending the module; declining leaves
				// this form open.
				if (SurveyOffset.AskEndModule()) {
					CloseAll(true);
				}
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try {
				// Cancel does nothing while a measurement is running; otherwise it marks the
				// result as not accepted and clears the target point.
				if (!IsMeasuring()) {
					m_Data.MeasureOK = false;
					Clear();
					m_Data.CoordPT.Empty();
					Close();
				}
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try {
				m_Data.MeasureOK = true;
				// The raw data is copied, so later measurements on this form do not change what
				// was stored in OffsetData.
				m_Data.TSRawData.Copy(TSRawData);
				// The coordinate is recomputed from the form's current raw data, the same reading
				// that was just copied.
				m_Data.CoordPT.Coordinate = m_Data.Station.GetTargetCoordinate(TSRawData);
				
				Clear();
				Close();
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			try {
				// Completing a measurement shows an error box when the offset can't be computed;
				// OK is enabled only if the calculation succeeded.
				bool ret = CalcAll(e, true);
				
				button_OK.Enabled = ret;
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
			
			// Always returns false whether the calculation succeeded or failed; only the OK button
			// state reflects the result.
			return false;
		}
		
		private bool CalcAll(MeasureEventArgs e, bool flag)
		{
			bool ret = false;
			
			try {
				// The coordinate is stored before CalcOffset runs, so if the offset calculation
				// throws, m_Data.CoordPT still holds the new coordinate while the cells are
				// cleared.
				m_Data.CoordPT.Coordinate = m_Data.Station.GetTargetCoordinate(e.TSRawData);
				
				m_Data.CalcOffset();
				
				ret = true;
				
				// Along-line, across-line and height go to cells 0 to 2, matching the column
				// titles set in AddUserPage.
				if (m_Data.OffsetType == OffsetType.Line) {
					e.ListData[0].ListMsrF1Data[ 0] = AppResources.ToString(m_Data.LineOffsetResult.Sta);
					e.ListData[0].ListMsrF1Data[ 1] = AppResources.ToString(m_Data.LineOffsetResult.Ofs);
					e.ListData[0].ListMsrF1Data[ 2] = AppResources.ToString(m_Data.LineOffsetResult.Height);
				} else {
					e.ListData[0].ListMsrF1Data[ 0] = AppResources.ToString(m_Data.CurveOffsetResult.Sta);
					e.ListData[0].ListMsrF1Data[ 1] = AppResources.ToString(m_Data.CurveOffsetResult.Ofs);
					e.ListData[0].ListMsrF1Data[ 2] = AppResources.ToString(m_Data.CurveOffsetResult.Height);
				}
				
			} catch (BasicCalc2DException ex) {
				// Calculation errors blank all three cells so no stale result stays visible; the
				// flag only decides whether a message box appears.
				e.ListData[0].ListMsrF1Data[ 0] = string.Empty;
				e.ListData[0].ListMsrF1Data[ 1] = string.Empty;
				e.ListData[0].ListMsrF1Data[ 2] = string.Empty;
				
				if (flag) {
					MesBox.Show(ex.Message , MessageBoxIcon.Error);
				}
				
				ret = false;
				
			} catch (Exception ex) {
				// Any other exception is always shown, whatever the flag says, and also counts as
				// a failed calculation.
				ExceptionMessage.Show(ex);
				ret = false;
			}
			
			return ret;
		}
		
		private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			try {
				// Streaming data updates the list quietly: calculation errors clear the cells
				// without showing a message box.
				CalcAll(e , false);
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		private void SetButtonInstance()
		{
			// Kept in a field so Event_MeasureCompleted can toggle OK after each measurement.
			button_OK = ButtonOK;
		}
		
		void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender , e);
		}

		void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender , e);
		}

		bool form_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			return Event_MeasureCompleted(sender , e);
		}

		void form_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			Event_MeasureDataRecv(sender , e);
		}
		#endregion
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetMeasureForm));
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
            // OffsetMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Face2Draw = false;
            this.FaceDirection = FaceDirectionType.Face1;
            this.MenuItemEndVisible = true;
            this.Name = "OffsetMeasureForm";
            this.TargetSetRecordWayVisible = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.MeasureDataRecv += new BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
