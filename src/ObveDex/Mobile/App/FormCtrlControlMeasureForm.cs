/*
 * Runs the measurement screen for one form-control point: it takes total-station observations,
 * turns them into display values through the shared FormCtrlData, and fills three extra pages with
 * difference, plan and record figures. The base-class measurement events (data received, measure
 * completed, angle changed) all feed CreateMsrViewStr, which refreshes m_Data and writes strings
 * into entries 0 to 2 of the event's ListData. OK saves the observation into m_Data, moves to the
 * record page and sets m_RecordForm, so the next activation disables the OK control.
 * IsExsitRecordData decides whether the record page is skipped and how the page counter is drawn.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
	/// <summary>
	/// 出来形観測画面クラス
	/// </summary>
	internal sealed class FormCtrlControlMeasureForm : BaseMeasureForm {
        /// <summary>
        /// 入力画面
        /// </summary>
		private FormCtrlInputForm m_Form;

        /// <summary>
        /// 管理庵点情報
        /// </summary>
		private FormCtrlData m_Data;

        /// <summary>
        /// 記録画面移行フラグ
        /// </summary>
		private bool m_RecordForm;

		/// <summary>
		/// 必要なデザイナ変数
		/// </summary>
		private System.ComponentModel.IContainer components;

        #region デザイナ
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// The designer container is disposed only on an explicit dispose and only when it
			// exists; the base disposal runs in every case.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Sets fonts and colours on controls inherited from BaseMeasureForm and subscribes the
        /// base-class events to the form_ handlers below, between matching SuspendLayout and
        /// ResumeLayout calls.
        /// </summary>
        private void InitializeComponent() {
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Info4
			// 
			this.label_Info4.BackColor = System.Drawing.Color.White;
			this.label_Info4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// label_Info3
			// 
			this.label_Info3.BackColor = System.Drawing.Color.White;
			this.label_Info3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// label_Info2
			// 
			this.label_Info2.BackColor = System.Drawing.Color.White;
			this.label_Info2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// label_Info1
			// 
			this.label_Info1.BackColor = System.Drawing.Color.White;
			this.label_Info1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// label_Data4
			// 
			this.label_Data4.BackColor = System.Drawing.Color.White;
			this.label_Data4.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			// 
			// label_Data3
			// 
			this.label_Data3.BackColor = System.Drawing.Color.White;
			this.label_Data3.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			// 
			// label_Data2
			// 
			this.label_Data2.BackColor = System.Drawing.Color.White;
			this.label_Data2.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			// 
			// label_Data1
			// 
			this.label_Data1.BackColor = System.Drawing.Color.White;
			this.label_Data1.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			// 
			// label_Title4
			// 
			this.label_Title4.BackColor = System.Drawing.Color.White;
			this.label_Title4.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			// 
			// label_Title3
			// 
			this.label_Title3.BackColor = System.Drawing.Color.White;
			this.label_Title3.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			// 
			// label_Title2
			// 
			this.label_Title2.BackColor = System.Drawing.Color.White;
			this.label_Title2.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			// 
			// label_Title1
			// 
			this.label_Title1.BackColor = System.Drawing.Color.White;
			this.label_Title1.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			// 
			// button_View
			// 
			this.button_View.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// pictureBox_Title4
			// 
			this.pictureBox_Title4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// pictureBox_Title3
			// 
			this.pictureBox_Title3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// pictureBox_Title2
			// 
			this.pictureBox_Title2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// pictureBox_Title1
			// 
			this.pictureBox_Title1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// label_Message
			// 
			this.label_Message.BackColor = System.Drawing.Color.White;
			this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// button_First
			// 
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// FormCtrlControlMeasureForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Finish;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.Face2Draw = false;
			this.HelpContents = "surv_formctrl_msr";
			this.MenuItemEndVisible = true;
			this.MenuItemJobInfoVisible = true;
			this.Name = "FormCtrlControlMeasureForm";
			this.TargetSetRecordWayVisible = false;
			this.Text = "出来形観測";
			this.ViewMsrType = ObveDex.Mobile.App.ViewMsrControl.ViewType.Application;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonViewClick += new System.EventHandler(this.form_ButtonView_Click);
			this.MeasureDataRecv += new ObveDex.Mobile.App.BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.MeasureCompleted += new ObveDex.Mobile.App.BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// インスタンス初期化
		/// </summary>
		private void InitInstance() {
		}
		#endregion

		#region フォームイベント
		/// <summary>
		/// Each form_ handler only forwards to its Event_ counterpart, which holds the error
		/// handling.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e) {
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonView_Click(object sender, EventArgs e) {
			Event_ButtonView_Click(sender, e);
		}

		private void form_MeasureDataRecv(object sender, MeasureEventArgs e) {
			Event_MeasureDataRecv(sender, e);
		}

		/// <summary>
		/// Returns false only when building the display strings threw; otherwise true.
		/// </summary>
		public bool form_MeasureCompleted(object sender, MeasureEventArgs e) {
			return Event_MeasureCompleted(sender, e);
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="form">入力画面</param>
		/// <param name="data">管理庵点情報</param>
		public FormCtrlControlMeasureForm(FormCtrlInputForm form, FormCtrlData data)
			: base() {
			// InitializeComponent wires the event handlers before any field below is set.
			InitializeComponent();
			// m_Data must be assigned before AddUserPage, because AddUserPage reads
			// m_Data.TypeXSection to pick column titles.
			m_Form = form;
			m_Data = data;
			Station = m_Data.DataCenter.CurrentStation;

			AddUserPage();								// 個別ページ追加

			this.Text = m_Data.GetFormTitle();
			// Hides the angle and point-name controls of the shared view.
			ViewControl.ControlAngle.Visible = false;
			ViewControl.ControlPointName.Visible = false;				// Ｐ名称		
			ViewControl.ControlPointNameLabel.Visible = false;          // Ｐ名称ラベル

			Text = m_Data.GetFormTitle();
			InitInstance();
		}

		#region 追加ページ作成
        /// <summary>
        /// 追加ページ作成
        /// </summary>
		private void AddUserPage() {
			// 設計値との差画面
			MeasureDataTool user = new MeasureDataTool();
			// Starts from the default titles and then overrides the first three columns; the
			// fourth column gets an empty title and view type None, so only three rows carry data.
			user.SetDefaultTitleString();
			user.ListTitleF1[0] = Properties.Resources.View_DiffHeight;     // "高さの差";
			user.ListTitleF1[1] = Properties.Resources.View_DiffCLLength;   // "中央線長の差";
			user.ListTitleF1[2] = Properties.Resources.View_DiffXSection;  // "横断距離の差";
			user.ListTitleF1[3] = string.Empty;
			user.ListViewType[0] = MeasureDataTool.MeasureViewType.Other;
			user.ListViewType[1] = MeasureDataTool.MeasureViewType.Other;
			user.ListViewType[2] = MeasureDataTool.MeasureViewType.Other;
			user.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
			user.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
			ListData.Add(user);

			// 計画値 (変位)
			MeasureDataTool user2 = new MeasureDataTool();
			user2.SetDefaultTitleString();
			user2.ListTitleF1[0] = Properties.Resources.View_Plan;              // "計画値";
			// For the Control cross-section type the second column uses the View_Measure resource;
			// for every other type it uses a literal inspection-value title.
			user2.ListTitleF1[1] = (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control) ? Properties.Resources.View_Measure : "点検値";
			user2.ListTitleF1[2] = "差(設計)";
			user2.ListTitleF1[3] = string.Empty;
			user2.ListViewType[0] = MeasureDataTool.MeasureViewType.Other;
			user2.ListViewType[1] = MeasureDataTool.MeasureViewType.Other;
			user2.ListViewType[2] = MeasureDataTool.MeasureViewType.Other;
			user2.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
			user2.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd1;
			ListData.Add(user2);

			// 記録値 (変位)
			MeasureDataTool user3 = new MeasureDataTool();
			user3.SetDefaultTitleString();
			user3.ListTitleF1[0] = "記録値";
			user3.ListTitleF1[1] = (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control) ? Properties.Resources.View_Measure : "点検値";
			user3.ListTitleF1[2] = "差(記録)";
			user3.ListTitleF1[3] = string.Empty;
			user3.ListViewType[0] = MeasureDataTool.MeasureViewType.Other;
			user3.ListViewType[1] = MeasureDataTool.MeasureViewType.Other;
			user3.ListViewType[2] = MeasureDataTool.MeasureViewType.Other;
			user3.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
			user3.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd2;
			ListData.Add(user3);

			// Adding pages leaves the current page elsewhere, so it is set back to the first added
			// page.
			MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;		// 設計値との差画面に戻す
		}
		#endregion

		#region ボタンイベント
        /// <summary>
        /// ＯＫボタンを押した場合の処理(設計値との差観測)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e) {
			try {
				// Checks the slope distance against the allowed maximum; when the check fails the
				// click ends quietly with nothing saved.
				if (!m_Data.CheckMaxMeasureLength(tsControl, TSRawData.SlopeDistance)) {
					return;
				}

				// The copy must come before Clear, because Clear resets the observed values this
				// line reads.
				m_Data.TSRawData.Copy(TSRawData);		// 観測値コピー
				m_Data.SetFormControlMeasurePoint();	// 観測データ保存領域へ保存
				Clear();								// 観測値クリア

				// Set before leaving, so OnActivated disables the OK control when this screen
				// comes back.
				m_RecordForm = true;
				// 記録値画面に移行する
				MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.Record));
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

        /// <summary>
        /// キャンセルボタンを押下した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try {
				// While a measurement is running the click is ignored; otherwise the shared raw
				// data is emptied, the draw flag dropped and the form closed.
				if (IsMeasuring() == false) {
					m_Data.TSRawData.Empty();
					Clear();					// 観測値クリア
					m_Data.DrawFlag = false;
					Close();					// 画面を閉じる
				}
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

        // 観測ボタンを押下した時の処理
		private void Event_ButtonView_Click(object sender, EventArgs e) {
			try {
				// The view button can change the current page, so the title is rebuilt for the new
				// page.
				SetTitleMessage();
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region 親クラスのイベント
		/// <summary>
		/// 親クラスからの測定値受信リクエスト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MeasureDataRecv(object sender, MeasureEventArgs e) {
			try {
				CreateMsrViewStr(e);			// 測定値表示文字列生成
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 親クラスからの測定完了イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public bool Event_MeasureCompleted(object sender, MeasureEventArgs e) {
			try {
				CreateMsrViewStr(e);			// 測定値表示文字列生成
				return true;
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
				return false;
			}
		}

		/// <summary>
		/// 測定値表示文字列生成
		/// </summary>
		/// <param name="e"></param>
		private void CreateMsrViewStr(MeasureEventArgs e) {
			//設定情報を二度と変えないため、ここでもう一度コピーを行う。
			m_Data.Station.Copy(m_Data.DataCenter.CurrentStation);

			// 観測値から座標を算出
			SurveyCoordinate coord = new SurveyCoordinate();
			// Target coordinate comes from the station setup applied to the event's raw
			// observation, and it is labelled with the composed point's code.
			coord.Coordinate = m_Data.Station.GetTargetCoordinate(e.TSRawData);
			coord.PointName = m_Data.ComposedPoint.Code;
			m_Data.FormControlMeasurePoint.SurveyCoordinate = coord;
			m_Data.FormControlMeasurePoint.Type = m_Data.WorkerType;
			// The raw observation is kept in m_Data as well, and CalcFormCtrlAndRoadPos is then
			// given m_Data after the new point and observation are stored.
			m_Data.TSRawData.Copy(e.TSRawData);		// 観測値を記録

			// 画面中表示データを作成する
			m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

			// Control fills entry 0 with differences from plan; any other cross-section type fills
			// entry 0 with differences from the record. Entries 1 and 2 get plan and record rows
			// in both cases.
			if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control) {
				// 出来形・横断計測　計画値とデータが取得している場合
				SetDiffPlan(e);
				SetPlan(e);
				SetRecord(e, IsExsitRecordData);
			}
			else {
				// 出来形・点検計測　計画値は必ず取得しているます
				// 記録座標と観測値から横断距離の差と高さの差を計算
                SetDiffRecord(e, 0);
                SetPlan(e);
                SetRecord(e, IsExsitRecordData);

			}

			// 座標格納処理成功
			e.MeasureViewItem.Result = true;
		}

		/// <summary>
		/// 計画値との差情報格納
		/// </summary>
		/// <param name="e">測定時イベント引数</param>
		private void SetDiffPlan(MeasureEventArgs e) {
			// Each data column shows the absolute value of a plan difference, while the matching
			// string from ViewData goes into ListInfo at the same row.
			e.ListData[0].ListMsrF1Data[0] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.HeightDiffPlan));
			e.ListData[0].ListInfo[0] = m_Data.ViewData.HeightDiffPlanStr;
			e.ListData[0].ListMsrF1Data[1] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.CLLengthDiffPlan));
			e.ListData[0].ListInfo[1] = m_Data.ViewData.CLLengthDiffPlanStr;
			e.ListData[0].ListMsrF1Data[2] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.CumulativeDistDiffPlan));
			e.ListData[0].ListInfo[2] = m_Data.ViewData.CumulativeDistDiffPlanStr;
		}

        /// <summary>
		/// 記録値との差情報格納
		/// </summary>
		/// <param name="e">測定時イベント引数</param>
        private void SetDiffRecord(MeasureEventArgs e, int index)
        {
            // index selects which ListData entry gets the record differences; the shown code
            // passes only 0.
            e.ListData[index].ListMsrF1Data[0] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.HeightDiffRecord));
            e.ListData[index].ListInfo[0] = m_Data.ViewData.HeightDiffRecordStr;
            e.ListData[index].ListMsrF1Data[1] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.CLLengthDiffRecord));
            e.ListData[index].ListInfo[1] = m_Data.ViewData.CLLengthDiffRecordStr;
            e.ListData[index].ListMsrF1Data[2] = AppResources.ToString(FormControlView.Abs(m_Data.ViewData.CumulativeDistDiffRecord));
            e.ListData[index].ListInfo[2] = m_Data.ViewData.CumulativeDistDiffRecordStr;
        }

		/// <summary>
		/// 計画値情報格納
		/// </summary>
		/// <param name="e">測定時イベント引数</param>
		private void SetPlan(MeasureEventArgs e) {
			// Values start as DataEmpty and the survey type selects which ViewData quantities fill
			// them. Height and any type not listed fall to the height values: with TypeSurvey
			// Slope, for example, the plan row shows HeightPlan and HeightMeasure.
			Distance plan = Distance.DataEmpty;
			Distance measure = Distance.DataEmpty;
			Distance diff = Distance.DataEmpty;
			string diffStr = string.Empty;
			switch (m_Data.TypeSurvey) {
				case RecordModuleData.FormCtrlType.Thickness:
					plan = m_Data.ViewData.ThicknessPlan;
					measure = m_Data.ViewData.ThicknessMeasure;
					diff = m_Data.ViewData.ThicknessDiffPlan;
					diffStr = m_Data.ViewData.ThicknessDiffPlanStr;
					break;
				case RecordModuleData.FormCtrlType.Width:
					plan = m_Data.ViewData.WidthPlan;
					measure = m_Data.ViewData.WidthMeasure;
					diff = m_Data.ViewData.WidthDiffPlan;
					diffStr = m_Data.ViewData.WidthDiffPlanStr;
					break;
				case RecordModuleData.FormCtrlType.Depth:
					plan = m_Data.ViewData.DepthPlan;
					measure = m_Data.ViewData.DepthMeasure;
					diff = m_Data.ViewData.DepthDiffPlan;
					diffStr = m_Data.ViewData.DepthDiffPlanStr;
					break;
				case RecordModuleData.FormCtrlType.Length:
					plan = m_Data.ViewData.LengthPlan;
					measure = m_Data.ViewData.LengthMeasure;
					diff = m_Data.ViewData.LengthDiffPlan;
					diffStr = m_Data.ViewData.LengthDiffPlanStr;
					break;
				case RecordModuleData.FormCtrlType.Height:
				default:
					plan = m_Data.ViewData.HeightPlan;
					measure = m_Data.ViewData.HeightMeasure;
					diff = m_Data.ViewData.HeightDiffPlan;
					diffStr = m_Data.ViewData.HeightDiffPlanStr;
					break;
			}

			// Entry 1 holds plan, measured and absolute difference; only the difference row gets
			// an info string.
			e.ListData[1].ListMsrF1Data[0] = AppResources.ToString(plan);
			e.ListData[1].ListMsrF1Data[1] = AppResources.ToString(measure);
			e.ListData[1].ListMsrF1Data[2] = AppResources.ToString(FormControlView.Abs(diff));
			e.ListData[1].ListInfo[2] = diffStr;
		}

		/// <summary>
		/// 記録値情報格納
		/// </summary>
		/// <param name="e">測定時イベント引数</param>
		private void SetRecord(MeasureEventArgs e, bool mode) {
			Distance record = Distance.DataEmpty;
			Distance measure = Distance.DataEmpty;
			Distance diff = Distance.DataEmpty;
			string diffStr = string.Empty;

			// With mode false no case runs, so entry 2 shows DataEmpty in all three rows and an
			// empty info string. For Thickness, Width, Depth and Length the record and measured
			// values are shown as absolute values; for Height and unlisted types they are shown as
			// stored.
			if (mode == true) {
				switch (m_Data.TypeSurvey) {
					case RecordModuleData.FormCtrlType.Thickness:
						record = FormControlView.Abs(m_Data.ViewData.ThicknessRecord);
						measure = FormControlView.Abs(m_Data.ViewData.ThicknessMeasure);
						diff = m_Data.ViewData.ThicknessDiffRecord;
						diffStr = m_Data.ViewData.ThicknessDiffRecordStr;
						break;
					case RecordModuleData.FormCtrlType.Width:
						record = FormControlView.Abs(m_Data.ViewData.WidthRecord);
						measure = FormControlView.Abs(m_Data.ViewData.WidthMeasure);
						diff = m_Data.ViewData.WidthDiffRecord;
						diffStr = m_Data.ViewData.WidthDiffRecordStr;
						break;
					case RecordModuleData.FormCtrlType.Depth:
						record = FormControlView.Abs(m_Data.ViewData.DepthRecord);
						measure = FormControlView.Abs(m_Data.ViewData.DepthMeasure);
						diff = m_Data.ViewData.DepthDiffRecord;
						diffStr = m_Data.ViewData.DepthDiffRecordStr;
						break;
					case RecordModuleData.FormCtrlType.Length:
						record = FormControlView.Abs(m_Data.ViewData.LengthRecord);
						measure = FormControlView.Abs(m_Data.ViewData.LengthMeasure);
						diff = m_Data.ViewData.LengthDiffRecord;
						diffStr = m_Data.ViewData.LengthDiffRecordStr;
						break;
					case RecordModuleData.FormCtrlType.Height:
					default:
						record = m_Data.ViewData.HeightRecord;
						measure = m_Data.ViewData.HeightMeasure;
						diff = m_Data.ViewData.HeightDiffRecord;
						diffStr = m_Data.ViewData.HeightDiffRecordStr;
						break;
				}
			}

			e.ListData[2].ListMsrF1Data[0] = AppResources.ToString(record);
			e.ListData[2].ListMsrF1Data[1] = AppResources.ToString(measure);
			e.ListData[2].ListMsrF1Data[2] = AppResources.ToString(FormControlView.Abs(diff));
			e.ListData[2].ListInfo[2] = diffStr;
		}

		/// <summary>
		/// ページ開始処理
		/// </summary>
		protected override void OnPageLoad() {
			try {
				// The base page load runs before this class resets its own state.
				base.OnPageLoad();
				SetHelpContents();

				SetTitleMessage();
                // Clears the return-from-record flag, so a later activation leaves OK enabled.
                m_RecordForm = false;				
                // Passes the stakeout coordinate from m_Data to SetCoordForDebug.
                SetCoordForDebug(m_Data.CoordStakeout.Coordinate);

				Clear();					// 観測値クリア
                // Without record data the record page (PageAdd2) is marked as the page to pass
                // over, and if it is the current page the view is moved one step back with
                // MeasurePagePrevNext(false); with record data PassPageNum is -1.
                if (IsExsitRecordData) {
					PassPageNum = -1;
				}
				else {
					PassPageNum = (int)MeasureDataTool.MeasurePageIndexType.PageAdd2;
					// スキップページを含むかどうか・ページめくりしているか
					if (PassPageNum == MsrPage) {
						MeasurePagePrevNext(false);
					}
				}
				// Tracking is turned back on only at the end, after page and observation state are
				// reset.
				TrackingEnabled = true;			// トラッキング再開
			}
			catch (Exception e) {
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// ヘルプコンテンツ設定
		/// </summary>
		private void SetHelpContents() {
			// Control and User share one help key and Inspect has its own; any other type leaves
			// the help key empty.
			string help = "";
			switch (m_Data.TypeXSection) {
				case RecordModuleData.FormCtrlXSectionType.Control:
					help = "surv_formctrl_msr";
					break;
				case RecordModuleData.FormCtrlXSectionType.Inspect:
					help = "surv_formctrl_msr_chk";
					break;
				case RecordModuleData.FormCtrlXSectionType.User:
					help = "surv_formctrl_msr";
					break;
			}
			HelpContents = help;
		}

		// タイトル部分の切変
		private void SetTitleMessage() {
			string title = string.Empty;
			// The three added pages get page-specific titles; every other page shows the point
			// code followed by MsrControlFormTitle.
			if (MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd0 || MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd1 ||
					MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd2) {
				if (MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd0) {
					// On the difference page the suffix follows the cross-section type, matching
					// which differences CreateMsrViewStr placed in entry 0.
					title = m_Data.ComposedPoint.Code;
					if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control) {
						title += "(設計値との差)";
					}
					else {
						title += "(記録値との差)";
					}
				}
				else {
					// Length is not listed, so it falls to the default and shows the height label,
					// e.g. a Length survey titles PageAdd1 as the height label plus the
					// design-difference suffix.
					switch (m_Data.TypeSurvey) {
						case RecordModuleData.FormCtrlType.Height:
						default:
							title = Properties.Resources.List_Height;
							break;
						case RecordModuleData.FormCtrlType.Width:
							title = Properties.Resources.List_Width;
							break;
						case RecordModuleData.FormCtrlType.Slope:
							title = Properties.Resources.List_Slope;
							break;
						case RecordModuleData.FormCtrlType.Thickness:
							title = Properties.Resources.List_Thickness;
							break;
						case RecordModuleData.FormCtrlType.Depth:
							title = Properties.Resources.List_Depth;
							break;
					}

					if (MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd1) {
						title += "結果(設計値との差)";
					}
					else {
						title += "結果(記録値との差)";
					}
				}
			}
			else {
					title = m_Data.ComposedPoint.Code;
					title += Properties.Resources.MsrControlFormTitle;
			}
			Message = title;
		}

		/// <summary>
		/// 自画面アクティベート時の処理
		/// </summary>
		protected override void OnActivated() {
			try {
				base.OnActivated();
				// Runs once after returning from the record page: OK is disabled and the flag
				// cleared, so later activations leave OK as it is.
				if (m_RecordForm) {
					// 次の点に進むために、観測ボタン非活性！
					ViewControl.ControlOK.Enabled = false;
					m_RecordForm = false;
				}
			}
			catch (Exception e) {
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// 角度観測完了処理
		/// </summary>
		protected override void OnAngleChanged() {
			try {
				base.OnAngleChanged();

				// エラーが発生した場合につき、スキップ
				if (TSRawData.SlopeDistance != Distance.DataEmpty &&
						tsControl.MeasureDistStatus.Measuring != Communications.TSControl.MeasuringType.Error) {
					MeasureViewItem item = new MeasureViewItem();
					// The event arguments wrap the form's own TSRawData and ListData, so
					// CreateMsrViewStr writes straight into this form's pages.
					MeasureEventArgs e = new MeasureEventArgs(TSRawData, item, ListData);
					CreateMsrViewStr(e);			// 測定値表示文字列生成
					// 個別ページまでリストビューにコピーされないため
					UserAddPageDataToListDspData();
					SetViewItem();
				}
			}
			catch (Exception e) {
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// 子クラス：ビューコントロールにページ番号を表示する
		/// </summary>
		protected override void OnSetViewPageNum() {
			try {
                // With record data the base numbering is used; without it, PageAdd2 is passed
                // over, so this class counts the pages itself.
                if (IsExsitRecordData) {
                    base.OnSetViewPageNum();
                }
                else {
                    SetViewPageNum();
                }
			}
			catch (Exception e) {
				ExceptionMessage.Show(e);
			}
		}

        /// <summary>
		/// ビューコントロールにページ番号を表示する
		/// </summary>
		private void SetViewPageNum() {
            MeasureDataTool.MeasurePageIndexType page = (MeasureDataTool.MeasurePageIndexType)MsrPage;
            int num = 0;
            switch (page) {
                case MeasureDataTool.MeasurePageIndexType.PageAdd0:
                case MeasureDataTool.MeasurePageIndexType.PageAdd1:
                    // The enum value is shifted: PageAdd0 and PageAdd1 subtract 3, other pages add
                    // 3, so a page value of n on a base page is shown as n+3.
                    num = (int)page - 3;
                    break;
                case MeasureDataTool.MeasurePageIndexType.PageAdd2:
                    // The passed-over record page leaves the counter text unchanged.
                    return;
                default:
                    num = (int)page + 3;
                    break;
            }
            // The total is TotalPageNum - 1 because this method runs only when PageAdd2 is passed
            // over.
            ViewControl.ControlView.Text = num.ToString() + "/" + (TotalPageNum - 1).ToString();
		}

		/// <summary>
		/// メニュー選択（終了）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e) {
			try {
				// Everything is closed only when AskEndModule returns true; otherwise the screen
				// stays open.
				if (m_Data.AskEndModule()) {
					// 成功して終了する場合には、前画面を指示
					CloseAll(true);
				}
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 記録時のデータ数確認関数
		/// </summary>
		/// <value><c>true</c> if this instance is exsit record data; otherwise, <c>false</c>.</value>
		private bool IsExsitRecordData {
			get {
                // For Control, the first point never has record data; Width and Length need both
                // CoordRec and CoordRecRef to hold 3D coordinates, and the other survey types need
                // only CoordRec. Every other cross-section type checks CoordRec alone.
                if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control) {
                    // 途中の点
                    if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.FirstPoint) {
                        return false;
                    }

                    switch (m_Data.TypeSurvey) {
                        case RecordModuleData.FormCtrlType.Width:
                        case RecordModuleData.FormCtrlType.Length:
                            // 全てを見る
                            if (m_Data.CoordRec.IsExist3D() && m_Data.CoordRecRef.IsExist3D())
                                return true;
                            else
                                return false;
                        default:
                            break;
                    }

                    // 路面高または路肩高はあとの点だけをみる
                    if (m_Data.CoordRec.IsExist3D())
                        return true;
                    else
                        return false;

                }
                else {
                    if (m_Data.CoordRec.IsExist3D())
                        return true;
                    else
                        return false;
                }
			}
		}
		#endregion
	}
}
