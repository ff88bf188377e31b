/*
 * Runs a measuring screen that shows one data page of four values: a section name, a cumulative
 * distance, a height and a length. Each reading, whether live or completed, copies the current
 * station and the raw data into the shared FormCtrlData. It then recomputes the section and fills
 * the four values, or blanks them when the calculation fails. m_Result records whether the last
 * calculation filled the values, and it gates the OK button. OK checks the distance limit, updates
 * the measured point, may build the local plan and moves to the user input page; Cancel clears the
 * raw data and closes when no measurement is running.
 */
using System;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	internal sealed class FormCtrlUserMeasureForm : BaseMeasureForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only chooses which title OnActivated shows; it defaults to true.
		/// </summary>
		private bool m_XSectionCalc = true;
		public bool XSectionCalc
		{
			get { return m_XSectionCalc; }
			set { m_XSectionCalc = value; }
		}

		private FormCtrlData m_Data;
		/// <summary>
		/// Set true only by CreateMsrViewStr(ref) after the values are filled. It is set false on a
		/// failed calculation, after OK and after Cancel, and every place that enables ControlOK
		/// copies it.
		/// </summary>
		private bool m_Result;

		public FormCtrlUserMeasureForm(FormCtrlData data)
		{
			InitializeComponent();

			//コントロールリスト
			m_Data = data;
			Station = m_Data.DataCenter.CurrentStation;

			//画面を追加
			AddUserPage();

			// The angle and point-name controls are hidden because this page shows none of them.
			ViewControl.ControlAngle.Visible       = false;
			ViewControl.ControlPointName.Visible   = false;
			ViewControl.ControlPointNameLabel.Visible = false;

			//自動追尾が使用可能なら、開始
			TrackingEnabled = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlUserMeasureForm));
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
			// FormCtrlUserMeasureForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = Mobile.UIParts.ButtonCancelType.Close;
			resources.ApplyResources(this, "$this");
			this.Face2Draw = false;
			this.HelpContents = "surv_formctrl_msr";
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlUserMeasureForm";
			this.TargetSetRecordWayVisible = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonViewClick += new System.EventHandler(this.form_ButtonView_Click);
			this.MeasureDataRecv += new BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the single added page: titles and view types pair up by index, and these indices
		/// match the ListMsrF1Data slots that CreateMsrViewStr fills (0 name, 1 cumulative
		/// distance, 2 height, 3 length).
		/// </summary>
		private void AddUserPage()
		{
			MeasureDataTool dataTool = new MeasureDataTool();

			dataTool.ListTitleF1[0] = Resources.View_XSectionName;
			dataTool.ListTitleF1[1] = Resources.View_CumulativDist;
			dataTool.ListTitleF1[2] = Resources.View_Height;
			dataTool.ListTitleF1[3] = Resources.View_CLLength;

			dataTool.ListViewType[0] = MeasureDataTool.MeasureViewType.Other;
			dataTool.ListViewType[1] = MeasureDataTool.MeasureViewType.CumulativDist;
			dataTool.ListViewType[2] = MeasureDataTool.MeasureViewType.Distance;
			dataTool.ListViewType[3] = MeasureDataTool.MeasureViewType.Distance;

			dataTool.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
			ListData.Add(dataTool);
			// Selecting the same page index makes the page shown; VisibleRoadInfo compares MsrPage
			// against this value.
			MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
		}

		//[ok]ボタンクリック
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// Runs in order: distance check, measured point update, optional local plan, then a reset
		/// and a move to the user input page.
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				//最大測点間距離を超えていない事をチェック
				if (!m_Data.CheckMaxMeasureLength(tsControl, TSRawData.SlopeDistance))
				{
					// Returning here leaves m_Result and the page unchanged, so the user can
					// measure again.
					return;
				}

				//計算結果を取得して画面描画用の横断図形を更新する
				m_Data.SetFormControlMeasurePoint();

				//距離高さクールの計算局所座標系表示の時のみ
				if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
				{
					//計算局所線形を計算し、データセットに格納する
					CalcCLDiffHeightPlan();
				}

				// Clearing m_Result means ControlOK is disabled when OnActivated runs on this form
				// again, until a new reading succeeds.
				m_Data.DrawFlag = false;
				m_Result = false;

				Clear();
				MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.UserInput));
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//計算局所線形を計算し、データセットに格納する
		private void CalcCLDiffHeightPlan()
		{
			//制御方式が通常で高さが法線の場合
			if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
			{
				// With height control and a user point as the height, the local plan is cleared
				// instead of computed.
				if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
				{
					//法線始点の計算局所座標系をクリアにする
					m_Data.ViewData.ClearCLDiffHeightPlan();
					return;
				}
			}

			//計測距離を距離計算局所線形上の点を検索
			int indexCLLength = m_Data.FindCLLengthPoint();

			//距離計算局所線形上の点が見つかった場合
			if ((0 <= indexCLLength) && (indexCLLength < m_Data.XSection.ComposedPoints.Count))
			{
				//計算局所座標系を作成
				ComposedPointEx prevCPObj = new ComposedPointEx(m_Data.XSection.ComposedPoints[indexCLLength]);
				// Reached only when FindCLLengthPoint gave an index inside ComposedPoints; a value
				// such as -1, or 5 with five points, skips this and leaves the existing plan in
				// ViewData.
				m_Data.ViewData.CalcCLDiffHeightPlan(prevCPObj, m_Data.XSection);
			}
		}

		//[cancel]ボタンクリック
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				//測定中じゃなかったら
				if (!IsMeasuring())
				{
					// A click while measuring does nothing, so raw data is never emptied
					// mid-measurement.
					m_Data.TSRawData.Empty();
					m_Result = false;

					Clear();
					this.Close();
				}
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//[view]ボタンクリック
		private void form_ButtonView_Click(object sender, EventArgs e)
		{
			Event_ButtonView_Click(sender, e);
		}

		private void Event_ButtonView_Click(object sender, EventArgs e)
		{
			try
			{
				//道路情報を表示
				VisibleRoadInfo(true);

				//画面の表示項目を更新
				SetViewItem();
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//測定データ受信
		private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			Event_MeasureDataRecv(sender, e);
		}

		private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			try
			{
				//表示用データの文字列作成
				CreateMsrViewStr(e, false);

				//データリストの表示を更新する
				LabelDataRefresh();
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//測定完了
        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			return Event_MeasureCompleted(sender, e);
		}

		/// <summary>
		/// Returns true even when the section could not be calculated; false comes only from an
		/// exception.
		/// </summary>
		private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			try
			{
				//表示用データの文字列作成
				CreateMsrViewStr(e, true);
				//[ok]ボタン
				ViewControl.ControlOK.Enabled = m_Result;

				return true;
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
				return false;
			}
		}

		//表示用データの文字列作成
		private void CreateMsrViewStr(MeasureEventArgs e, bool mode)
		{
			//観測条件の現在値を計算用に保存する
			m_Data.Station.Copy(m_Data.DataCenter.CurrentStation);

			//測定結果の値を設定
			m_Data.TSRawData.Copy(e.TSRawData);

			//計算結果を取得して画面描画用の横断図形を更新する
			CalcResultStatus res = m_Data.GetXSection_User(false);

			//計算結果を取得して画面描画用の横断図形を更新する
			m_Data.SetFormControlMeasurePoint();

			// On any non-success status all four values are blanked and OK is disabled through
			// m_Result.
			if (res != CalcResultStatus.Success)
			{
				e.ListData[0].ListMsrF1Data[0] = string.Empty;
				e.ListData[0].ListMsrF1Data[1] = string.Empty;
				e.ListData[0].ListMsrF1Data[2] = string.Empty;
				e.ListData[0].ListMsrF1Data[3] = string.Empty;

				//測定完了時のみ
				if (mode)
				{
					//横断が算出できない旨のメッセージを表示
					string sMsg;
					// Bend gets its own message; every other failure shares the generic one.
					if (res == CalcResultStatus.Bend)
					{
						sMsg = Resources.WarMes_CannotCalcXSectionBecauseOfBend;
					}
					else
					{
						sMsg = Resources.WarMes_CannotCalcXSection;
					}
					Mobile.UIParts.MesBoxTimerForm f = new Mobile.UIParts.MesBoxTimerForm(sMsg, AppResources.GetCaptionConfirm(), 1000);
					f.ShowDialog();
				}

				m_Result = false;
			}
			else
			{
				CreateMsrViewStr(ref e);
			}
		}

		private void CreateMsrViewStr(ref MeasureEventArgs e)
		{
			//道路情報を表示するかどうかチェック
			bool bolRoadInfo = RoadUtility.CheckNumberPointOnCenterLineDuplicate(
                m_Data.DataCenter, m_Data.XSection.Name);
			// The road-info layout is redone only when the duplicate flag changes, not on every
			// reading.
			if (Duplicate != bolRoadInfo)
			{
				Duplicate = bolRoadInfo;
				VisibleRoadInfo(false);
			}

			e.ListData[0].ListMsrF1Data[0] = m_Data.XSection.Name;
			e.ListData[0].ListMsrF1Data[1] = AppResources.ToString(m_Data.XSection.CumulativDist);
			e.ListData[0].ListMsrF1Data[2] = AppResources.ToString(m_Data.ViewData.HeightMeasure);
			e.ListData[0].ListMsrF1Data[3] = AppResources.ToString(m_Data.ViewData.CLLengthMeasure);
			e.MeasureViewItem.Result = true;

			m_Result = true;
		}

		protected override void OnPageLoad()
		{
			try
			{
				// Starting with Duplicate false gives each page load the non-duplicate layout
				// until a reading says otherwise.
				Duplicate = false;
				VisibleRoadInfo(false);
				base.OnPageLoad();
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// Set first from the stored result, then recomputed below when raw data exists.
				ViewControl.ControlOK.Enabled = m_Result;

				if (m_XSectionCalc)
				{
					if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
					{
						Message = Resources.MsrUserFormTitle;
					}
					else
					{
						Message = Resources.MsrUserFormFirstTitle;
					}
				}
				else
				{
					Message = Resources.MsrUserFormSecondTitle;
				}

				// When earlier raw data holds a slope distance, the display is rebuilt from it
				// with a fresh MeasureViewItem; mode false avoids the message box.
				if (TSRawData.SlopeDistance != Mobile.Common.Distance.DataEmpty)
				{
					MeasureEventArgs e = new MeasureEventArgs(TSRawData, new MeasureViewItem(), ListData);
					CreateMsrViewStr(e, false);
					UserAddPageDataToListDspData();
					SetDataString();
					ViewControl.ControlOK.Enabled = m_Result;
				}
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//メニューの「觀測終了」
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The whole chain of forms is closed only if AskEndModule returns true.
				if (m_Data.AskEndModule())
				{
					CloseAll(true);
				}
			}
			catch (Exception er)
			{
				Mobile.UIParts.ExceptionMessage.Show(er);
			}
		}

		//道路情報を表示
		private void VisibleRoadInfo(bool mode)
		{
			//重複、横断一次の場合
			if (Duplicate && MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd0)
			{
				// Taken only when the section name is a duplicate and the added page is showing;
				// otherwise the labels are redone only if LabelOffsetY is nonzero.
				RoadInfoRefleshLabel(
                    Mobile.Common.DPITool.ChangeSizeY(-5), mode);
			}
			else    //その他
			{
				//ラベルの位置がもとに戻ってないとき
				if (LabelOffsetY != 0)
				{
					RoadInfoRefleshLabel(0, mode);
				}
			}
		}

		//道路情報を含めて再表示する
		private void RoadInfoRefleshLabel(int offsetY, bool mode)
		{
			//データリストの場所を再変更する
            LabelReLocation();

			// OnAngleChanged runs only for the View button path, where mode is true.
			if (mode)
			{
				//ラベルの位置を再変更する
				OnAngleChanged();
			}

			//タイトル部分を再独自する
			ResetTitle();
		}
	}
}
