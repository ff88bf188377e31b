/*
 * A paging detail view over Data.MeasurePointList with Previous/Next, Delete and Edit.
 * Data.CurrentListIndex is the shared cursor. Each move or delete goes through UpdateAll, which
 * loads the current point into Data, recalculates, and refreshes the list, labels and button
 * states through ViewAll. The section and survey types are captured once in OnPageLoad and written
 * back after every UpdateAll. Data.DrawFlag links closing and re-activation: OK/Cancel and the
 * empty-after-delete path clear it, and OnActivated redraws only while it is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// FormCtrlPointViewFormクラス
	/// </summary>
	internal class FormCtrlPointViewForm : BaseFormCtrlPointViewForm
	{
		/// <summary>
		/// m_TypeXSection
		/// </summary>
		private RecordModuleData.FormCtrlXSectionType m_TypeXSection;
		/// <summary>
		/// m_TypeSurvey
		/// </summary>
		private RecordModuleData.FormCtrlType m_TypeSurvey;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlPointViewForm()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">RecordModuleData</param>
		public FormCtrlPointViewForm(RecordModuleData data)
			: base(data)
		{
			try
			{
				// Noバー用InitializeComponentメソッド呼び出し
				InitializeComponent();

				data.ViewData.InitListView(listView_Data);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// [OKボタン]押下時処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// DrawFlag is cleared before closing, so OnActivated knows to run ViewAll when
				// this page is activated again.
				Data.DrawFlag = false;

				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [次]ボタン押下時処理
		/// </summary>
		private void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// The index is not bounds-checked here. UpdateAll skips loading when the index is
				// out of range, and UpdateButtonView disables Next at the last point (index + 1 ==
				// Count).
				Data.CurrentListIndex++;
				UpdateAll();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [前]ボタン押下時処理
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				Data.CurrentListIndex--;
				UpdateAll();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// [削除]ボタン押下時処理
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// The index is read before DeleteMsrPoint and UpdateDataList change the list, so
				// the same position is used for the removal.
				int index = Data.CurrentListIndex; // 連続削除のために事前にキャッシュ
				if ((0 <= index) && (index < Data.MeasurePointList.Count))
				{
					// データ削除
					if (Data.DeleteMsrPoint(index, false) == true)
					{
						// 各データのリストを更新する
						UpdateDataList(index);
						
						// When the last point has been deleted, both paging buttons are disabled,
						// a timed message is shown, DrawFlag is cleared and the page closes.
						if (Data.MeasurePointList == null || Data.MeasurePointList.Count == 0)
						{
							button_Prev.Enabled = false;
							button_Next.Enabled = false;
							//メッセージ
							MesBoxTimerForm mesBox = new MesBoxTimerForm(Properties.Resources.MessageNoRecordPoint_Office, AppResources.GetCaptionConfirm(), 1000);
							mesBox.ShowDialog();
							
							Data.DrawFlag = false;

							//画面を閉じる
							Close();
						}
						else
						{
							// 断面端点は点名ではなく
							// XSectionControlの選択点を更新する、その際、点名がなかったら一つずらす
							if (Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control || Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
							{
								// For Control and User sections, the cross-section selection is
								// re-synced with the shortened point list.
								XSectionControlEx.SetSelectedXSectionMeasuredEx(Data.XSection, Data.MeasurePointList);
							}

							while (Data.CurrentListIndex >= Data.MeasurePointList.Count) Data.CurrentListIndex--;

							// The loop above pulls CurrentListIndex back inside the list. For
							// example, with three points at index 2, deleting leaves Count 2 and
							// the index becomes 1.
							UpdateButtonView();

							UpdateAll();
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [編集]ボタン押下時処理
		/// </summary>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				// After the edit page, OnActivated redraws this view only if DrawFlag is false at
				// that time.
				MoveToThePage(Data.GetPageInstance(FormCtrlEditPage.Edit));
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>ページ表示時にRecordModuleData内のデータを表示する</summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// These values are captured here and restored at the end of every UpdateAll,
				// overriding whatever the calls in between leave in Data.
				m_TypeXSection = Data.TypeXSection;
				m_TypeSurvey = Data.TypeSurvey;
				UpdateAll();

				// 図面を描いても良いか
				Data.DrawFlag = true;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>画面が戻ったら図面を書く</summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				// OnPageLoad sets DrawFlag to true, so activation redraws only after something has
				// cleared it.
				if (Data.DrawFlag == false)
				{
					ViewAll();
					Data.DrawFlag = true;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		//[終了]
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 終了処理を開始するか尋ねる
				if (Data.AskEndModule() == true)
				{
					base.CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// データ取得、表示、ボタンの表示
		/// </summary>
		private void UpdateAll()
		{
			// Loading happens only for an index inside the list. The recalculation and ViewAll
			// below still run when this guard fails.
			if ((IsExsitData == true) && ((0 <= Data.CurrentListIndex) && (Data.CurrentListIndex < Data.MeasurePointList.Count)))
			{
				// For Regio, the point's SurveyCoordinate is copied directly into Data.CoordRec
				// after SetInstance.
				if (m_TypeXSection == RecordModuleData.FormCtrlXSectionType.Regio)
				{
					// 同一インスタンスを防ぐ
					Data.SetInstance();

					// 測定点のデータを取得
					Data.CoordRec = Data.MeasurePointList[Data.CurrentListIndex].SurveyCoordinate;
				}
				else
				{
					// Other section types pass the point's code and list index so that SetInstance
					// itself fetches the measured point.
					Data.SetInstance(
						// 同一インスタンスを防ぐ
						Data.MeasurePointList[Data.CurrentListIndex].TargetPointCode,

						// 測定点のデータリストインデックスを指定して測定点データを取得
						Data.CurrentListIndex);
				}
			}

			
			// The recalculation runs before ViewAll, so the list shows the updated values.
			Data.ViewData.CalcFormCtrlAndRoadPos(Data);
			ViewAll();
			
			// Writes back the types captured in OnPageLoad.
			Data.TypeXSection = m_TypeXSection;
			Data.TypeSurvey = m_TypeSurvey;
		}

		/// <summary>出力・ラベルの書き込み</summary>
		private void ViewAll()
		{
			//データリソースをリストビューにコピー
			Data.ViewData.AddList(Data, listView_Data);

			// ラベルを更新する
			UpdateLabelView();

			// ボタンの表示を更新する
			UpdateButtonView();
		}


		/// <summary>各データのリストを更新する</summary>
		private void UpdateDataList(int index)
		{
			// Control rebuilds through Data.UpdateDataList, and User through SetXSection_User.
			// Regio and Inspect remove the entry at the given index directly.
			if (Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control)
			{
				Data.UpdateDataList();
			}
			else if(Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
			{
				Data.SetXSection_User();
			}
			else if(Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Regio)
			{
				// ListIndexReg is removed at the same index so that it stays aligned with
				// MeasurePointList.
				Data.MeasurePointList.RemoveAt(index);
				Data.ListIndexReg.RemoveAt(index);
			}
			else if(Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Inspect)
			{
				Data.MeasurePointList.RemoveAt(index);
			}
		}


		/// <summary>ラベルを表示する</summary>
		private void UpdateLabelView()
		{
			if ((IsExsitData == true) &&
				((0 <= Data.CurrentListIndex) && (Data.CurrentListIndex < Data.MeasurePointList.Count)))
			{
				label_PointNameInput.Text = Data.MeasurePointList[Data.CurrentListIndex].SurveyCoordinate.PointName;
				label_CodeInput.Text = Data.MeasurePointList[Data.CurrentListIndex].TargetPointCode;
			}
			else
			{
				label_PointNameInput.Text = "";
				label_CodeInput.Text = "";
			}
		}

		/// <summary>ボタンを表示する</summary>
		private void UpdateButtonView()
		{
			// 前
			bool flag = true;

			// Prev is disabled for a null list, at index 0, or for an empty list.
			if (Data.MeasurePointList == null)
			{
				flag = false;
			}
			else if (Data.CurrentListIndex == 0)
			{
				flag = false;
			}
			else if (Data.MeasurePointList.Count == 0)
			{
				flag = false;
			}

			button_Prev.Enabled = flag;


			// 次
			flag = true;

			// Next is disabled for a null list or at the last index. With an empty list and index
			// -1, index + 1 == 0 also disables it.
			if (Data.MeasurePointList == null)
			{
				flag = false;
			}
			else if ((Data.CurrentListIndex + 1) == Data.MeasurePointList.Count)
			{
				flag = false;
			}
			else if (Data.MeasurePointList.Count == 0)
			{
				flag = false;
			}

			button_Next.Enabled = flag;
		}


		#region イベント

		/// <summary>
		/// [OK]ボタン押下時の処理
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// [キャンセル]ボタン押下時の処理
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Cancel runs the OK handler, so both clear DrawFlag and close.
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>[次]ボタン押下時処理</summary>
		private void button_Next_Click(object sender, EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		/// <summary>[前]ボタン押下時処理</summary>
		private void button_Prev_Click(object sender, EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		/// <summary>[削除]ボタン押下時処理</summary>
		private void button_Delete_Click(object sender, EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}

		/// <summary>[編集]ボタン押下時処理</summary>
		private void button_Edit_Click(object sender, EventArgs e)
		{
			Event_ButtonEdit_Click(sender, e);
		}

		#endregion 

		#region デザイナ

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private BaseButton button_Next;
		private BaseButton button_Prev;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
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
		/// The third and fourth base buttons become Delete and Edit. The repeated SetChildIndex(…,
		/// 0) calls leave label_CodeInput frontmost, then label_Code, label_PointNameInput,
		/// label_PointName, listView_Data, button_Prev and button_Next.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_Next = new BaseButton();
			this.button_Prev = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView_Data
			// 
			this.listView_Data.Size = new Size(628, 327);
			// 
			// pictureBox_Mes
			// 
			this.pictureBox_Mes.Font = new Font("Tahoma", 11F);
			// 
			// button_Third
			// 
			this.button_Third.Text = "削除";
			this.button_Third.Visible = true;
			this.button_Third.Click += new EventHandler(this.button_Delete_Click);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Text = "編集";
			this.button_Fourth.Visible = true;
			this.button_Fourth.Click += new EventHandler(this.button_Edit_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_Prev);
			this.panel_Top.Controls.Add(this.button_Next);
			this.panel_Top.Controls.SetChildIndex(this.button_Next, 0);
			this.panel_Top.Controls.SetChildIndex(this.button_Prev, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView_Data, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_PointName, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_PointNameInput, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_Code, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_CodeInput, 0);
			// 
			// button_Next
			// 
			this.button_Next.Font = new Font("MS UI Gothic", 9F);
			this.button_Next.ImagePosition = ImagePosition.Left;
			this.button_Next.Location = new Point(544, 385);
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new Size(72, 26);
			this.button_Next.TabIndex = 18;
			this.button_Next.Text = "次>>";
			this.button_Next.Click += new EventHandler(this.button_Next_Click);
			// 
			// button_Prev
			// 
			this.button_Prev.Font = new Font("MS UI Gothic", 9F);
			this.button_Prev.ImagePosition = ImagePosition.Left;
			this.button_Prev.Location = new Point(468, 385);
			this.button_Prev.Name = "button_Prev";
			this.button_Prev.Size = new Size(72, 26);
			this.button_Prev.TabIndex = 17;
			this.button_Prev.Text = "<< 前";
			this.button_Prev.Click += new EventHandler(this.button_Prev_Click);
			// 
			// FormCtrlPointViewForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.Close;
			this.ClientSize = new Size(632, 453);
			this.HelpContents = "msrdata_formctrl_datadet";
			this.Name = "FormCtrlPointViewForm";
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
