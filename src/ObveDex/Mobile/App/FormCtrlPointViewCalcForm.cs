/*
 * A detail page that shows one measured record in listView_Data and labels, with OK and Cancel
 * that simply close it. The constructor that takes a RecordModuleData keeps it in m_Data and
 * prepares the list columns. OnPageLoad then does the work in a fixed order: base load, the
 * cross-section area calculation (cross-section area type only), filling the list, the labels, and
 * finally sizing the list for the survey type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	#region CLASS

	/// <summary>
	/// NAME   :FormCtrlPointViewCalcForm
	/// </summary>
	internal sealed class FormCtrlPointViewCalcForm : BaseFormCtrlPointViewForm
	{
		#region CLASS_MEMBER

		/// <summary>
		/// m_Data
		/// </summary>
		private RecordModuleData m_Data;

		#endregion

		#region CLASS_メソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlPointViewCalcForm()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">RecordModuleData</param>
		public FormCtrlPointViewCalcForm(RecordModuleData data)
			: base(data)
		{
			try
			{
				// Noバー用InitializeComponentメソッド呼び出し
				InitializeComponent();

				// OnPageLoad reads TypeSurvey from this field and calls CalcXSectArea on it.
				m_Data = data;
				data.ViewData.InitListView(listView_Data);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region クラスメソッド

		// [OKボタン]
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// [キャンセルボタン]
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 画面が開いた時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// 断面積は先に計算
				if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.XSectArea)
				{
					// This runs before AddList fills listView_Data, so the rows built next include
					// the computed area.
					m_Data.CalcXSectArea();
				}


				// リストビューに座標を表示する
				Data.ViewData.AddList(Data, listView_Data);

				// ラベルに表示する座標系名と点名を表示する
				UpdateLabelView();

				// サイズの再設定
				SetupControlReSize();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 種類ラベルに表示する座標系名と点名を表示する
		/// </summary>
		private void UpdateLabelView()
		{
			// データがある場合
			if (IsExsitData == true)
			{
				// If data exists but the index is outside the list (for example index 3 with three
				// points), neither branch writes the labels, so they keep their previous text.
				// Only the no-data branch clears them.
				int index = Data.CurrentListIndex;

				if ((0 <= index) && (index < Data.MeasurePointList.Count))
				{
					label_PointNameInput.Text = Data.MeasurePointList[index].SurveyCoordinate.PointName;

					// コードが指定されているならばコードを優先する
					if (Data.ComposedPoint.Code != "")
					{
						// A non-empty ComposedPoint.Code takes priority over the current point's
						// own TargetPointCode. An empty string falls back to the point's code.
						label_CodeInput.Text = Data.ComposedPoint.Code;
					}
					else
					{
						label_CodeInput.Text = Data.MeasurePointList[index].TargetPointCode;
					}
				}
			}
			else
			{
				label_PointNameInput.Text = "";
				label_CodeInput.Text = "";
			}
		}

		/// <summary>
		/// 終了ボタンがクリックされた時
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 終了処理を開始するか尋ねる
				if (Data.AskEndModule() == true)
				{
					// The module closes only if AskEndModule returns true. Otherwise the page
					// stays open.
					base.CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// リストビューのサイズ再設定
		/// </summary>
		private void SetupControlReSize()
		{
			switch (Data.TypeSurvey)
			{
				case RecordModuleData.FormCtrlType.XSectArea:
				case RecordModuleData.FormCtrlType.StepHight:
					// For these two types the list starts at y 49 with height 363, so it ends at
					// 412 and leaves the top band free for the labels. The default case starts at
					// 0 with height 412, ending at the same 412, and is brought to the front so it
					// covers that band.
					listView_Data.Location = DPITool.NewLocation(new Point(0, 49));
					listView_Data.Size = DPITool.NewSize(new Size(631, 363));
					break;

				default:
					listView_Data.Location = DPITool.NewLocation(new Point(0, 0));
					listView_Data.Size = DPITool.NewSize(new Size(631, 412));
					listView_Data.BringToFront();
					break;
			}
		}

		#endregion

		#region EVENT_PROCEDURE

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
			Event_ButtonCancel_Click(sender, e);
		}


		#endregion

		#region デザイナ

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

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
		/// Sets the top panel and client size, and wires OK and Cancel to handlers that both just
		/// close the page.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Size = new Size(631, 415);
			// 
			// FormCtrlPointViewCalcForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Close;
			this.ButtonOKType = ButtonOKType.OK;
			this.ClientSize = new Size(632, 453);
			this.HelpContents = "msrdata_formctrl_datadet";
			this.Name = "FormCtrlPointViewCalcForm";
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
