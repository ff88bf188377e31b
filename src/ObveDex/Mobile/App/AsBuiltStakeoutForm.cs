/*
 * Runs the stakeout measurement screen for an as-built check and passes an accepted reading back
 * to a shared AsBuiltData. OK recomputes the as-built result from the form's current reading. When
 * the stakeout check passes, it copies that reading into the shared data and closes. Cancel
 * empties the shared reading instead, so the caller can tell the two outcomes apart. The designer
 * code wires the base form's OK, Cancel and measurement-completed events to private forwarders
 * that call the Event_ handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形確認画面 Stakeoutモード
	/// </summary>
	internal sealed class AsBuiltStakeoutForm : BaseStakeoutMeasureForm
	{
		#region Constructors
		/// <summary>
		/// 出来形確認画面
		/// </summary>
		public AsBuiltStakeoutForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 出来形確認画面
		/// </summary>
		public AsBuiltStakeoutForm(
			AsBuiltResultsForm form, 
			AsBuiltData data)
		{
			InitializeComponent();

			SetButtonInstance();
			m_Form = form;
			m_Data = data;
			// The station comes from the shared DataCenter, the same one CalcAsBuilt_Sv uses to
			// compute the target coordinate.
			base.Station = m_Data.DataCenter.CurrentStation;
			ViewControl.ControlPointName.Visible = false;
			ViewControl.ControlPointNameLabel.Visible = false;
			Message = Resources.Measure_Message;
		}

		#endregion

		#region メニュー終了
		/// <summary>
		/// 終了メニューボタン押下
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (SurveyAsBuilt.AskEndModule())
				{
					base.CloseAll(true);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		#endregion

		#region イベントハンドラー
		/// <summary>
		/// キャンセルボタン押下
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Cancel does nothing while a measurement is still running.
				if (IsMeasuring())
				{
					return;
				}

				Clear();
				m_Data.TSRawData.Empty();
				Close();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// OKボタン押下
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				bool duplicate = true;
				// Mode is true and the duplicate check is off, so duplicate always comes back
				// false here. A failed calculation returns at once and leaves the form open.
				bool ret = m_Data.CalcAsBuilt_Sv(base.TSRawData, true, false, ref duplicate);
				if (!ret)
				{
					return;
				}

				// 出来形確認は原則は座標パスからの計測以外では不可としているので、以降はバックパス等の判定を加味したり、
				// 設定を行う処理は省く。
				if (CheckStakeoutMsrOK())
				{
					m_Data.TSRawData.Copy(base.TSRawData);
					Clear();
					Close();
				}
				else
				{
					// A failed stakeout check keeps the form open and re-enables OK so that it can
					// be pressed again.
					ButtonOK.Enabled = true;
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// キーマスク判定
		/// </summary>
		private bool Event_MeasureCompleted(
			object sender, 
			MeasureEventArgs e)
		{
			// Returns false for every completed measurement.
			return false;
		}
		#endregion

		#region private
		/// <summary>
		/// インスタンスを設定
		/// </summary>
		private void SetButtonInstance()
		{
			button_OK = ButtonOK;
		}

		/// <summary>
		/// キャンセルボタン押下
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// OKボタン押下
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// キーマスク判定
		/// </summary>
		private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			return Event_MeasureCompleted(sender, e);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// クリーンアップ処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Applies the localized layout from resources and subscribes the three forwarders to the
		/// base form's events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsBuiltStakeoutForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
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
			// AsBuiltStakeoutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Face2Draw = false;
			this.HelpContents = "so_lead";
			this.MenuItemEndVisible = true;
			this.Name = "AsBuiltStakeoutForm";
			this.TargetSetRecordWayVisible = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Member
		private AsBuiltResultsForm m_Form = null;
		private AsBuiltData m_Data = null;
		private BaseButtonLap button_OK = null;
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
