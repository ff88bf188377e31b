/*
 * Shows a dialog for entering one manual observation as HA, VA, SD1, optional SD2 and a target
 * height, prefilled with the HA, VA, SD1 and SD2 values MeasureManualTsuikaiDataPrmIO saved last
 * time. On OK it fills a TsuikaiTSRawData with those inputs plus temperature and pressure, a UTC
 * timestamp and the current target accuracy and type. It then saves the inputs back and calls
 * CloseOK; callers read the TsuikaiTSRawData property afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed class MeasureManualTsuikaiForm : BaseFormNextPrev
	{
		/// <summary>
		/// Filled only by the OK handler; a caller reading TsuikaiTSRawData after Cancel gets this
		/// unfilled instance.
		/// </summary>
		TsuikaiTSRawData m_TsuikaiTSRawData = new TsuikaiTSRawData();
		public MeasureManualTsuikaiForm(int Dokuteisuu)
		{
			InitializeComponent();
			//読込み
			MeasureManualTsuikaiDataPrmIO prm = new MeasureManualTsuikaiDataPrmIO();
			prm.Read();
			textBox_HA.Data = prm.HA;
			textBox_VA.Data = prm.VA;
			textBox_SD1.Data = prm.SD1;
			textBox_SD2.Data = prm.SD2;

			//覚えたものがもし設定範囲以外なら0を表示する
			comboBox_HT.ReadStack_Height((Distance)0d);
			
			// A second slope distance is offered only when the count is not 1. When it is hidden,
			// textBox_SD2 still keeps the value it loaded, but it is not passed to
			// SetSlopeDistance2 on OK.
			if (Dokuteisuu == 1)
			{
				label_SD1.Text = "斜距離";
				label_SD2.Visible = false;
				textBox_SD2.Visible = false;
			}
			else
			{
				label_SD1.Text = "斜距離1";
				label_SD2.Visible = true;
				textBox_SD2.Visible = true;
			}
		}

		public TsuikaiTSRawData TsuikaiTSRawData
		{
			get
			{
				return m_TsuikaiTSRawData;
			}
		}

		#region event

		/// <summary>取消ボタン押下</summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				// 例外の表示
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>OKボタン押下</summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// SetData comes first; the later setters add fields to the same object, and
				// BaseMeasure.SetTempPress receives it after the distances are set.
				m_TsuikaiTSRawData.SetData(textBox_HA.Data, textBox_VA.Data,
						textBox_SD1.Data, comboBox_HT.Data);
				if (textBox_SD2.Visible)
				{
					m_TsuikaiTSRawData.SetSlopeDistance2(textBox_SD2.Data);
				}
				BaseMeasure.SetTempPress(m_TsuikaiTSRawData);
				m_TsuikaiTSRawData.SetTimeStamp(DateTime.UtcNow);
				var targetSetData = TargetSetReg.ReadCurrent();
				m_TsuikaiTSRawData.SetAccuracy(targetSetData.Accuracy);
				m_TsuikaiTSRawData.SetTargetType(targetSetData.TargetKind);
				MeasureManualTsuikaiDataPrmIO prm = new MeasureManualTsuikaiDataPrmIO();
				prm.HA = textBox_HA.Data;
				prm.VA = textBox_VA.Data;
				prm.SD1 = textBox_SD1.Data;
				// SD2 is saved even when hidden, so a value entered for a count other than 1
				// survives a single-distance session.
				prm.SD2 = textBox_SD2.Data;
				prm.Write();
				comboBox_HT.WriteStack();

				// Reached only if every step above succeeded; any exception shows a message and
				// leaves the dialog open.
				base.CloseOK();
			}
			catch (Exception ex)
			{
				// 例外の表示
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Wired to ButtonCancelClick in InitializeComponent; form_ButtonOK_Click is wired to
		/// ButtonOKClick the same way.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// comboBox_HT accepts -9.99 to 99.99, both distance boxes have a minimum of 0, and only
		/// textBox_SD2 may be left empty.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureManualTsuikaiForm));
			this.label_HA = new System.Windows.Forms.Label();
			this.label_VA = new System.Windows.Forms.Label();
			this.label_SD1 = new System.Windows.Forms.Label();
			this.label_SD2 = new System.Windows.Forms.Label();
			this.textBox_HA = new ObveDex.Mobile.UIParts.TextBoxAngle(this.components);
			this.textBox_VA = new ObveDex.Mobile.UIParts.TextBoxAngle(this.components);
			this.textBox_SD1 = new ObveDex.Mobile.UIParts.TextBoxDistance(this.components);
			this.textBox_SD2 = new ObveDex.Mobile.UIParts.TextBoxDistance(this.components);
			this.label_HT = new System.Windows.Forms.Label();
			this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.comboBox_HT);
			this.panel_Top.Controls.Add(this.label_HT);
			this.panel_Top.Controls.Add(this.textBox_SD2);
			this.panel_Top.Controls.Add(this.textBox_SD1);
			this.panel_Top.Controls.Add(this.textBox_VA);
			this.panel_Top.Controls.Add(this.textBox_HA);
			this.panel_Top.Controls.Add(this.label_SD2);
			this.panel_Top.Controls.Add(this.label_SD1);
			this.panel_Top.Controls.Add(this.label_VA);
			this.panel_Top.Controls.Add(this.label_HA);
			// 
			// label_HA
			// 
			resources.ApplyResources(this.label_HA, "label_HA");
			this.label_HA.Name = "label_HA";
			// 
			// label_VA
			// 
			resources.ApplyResources(this.label_VA, "label_VA");
			this.label_VA.Name = "label_VA";
			// 
			// label_SD1
			// 
			resources.ApplyResources(this.label_SD1, "label_SD1");
			this.label_SD1.Name = "label_SD1";
			// 
			// label_SD2
			// 
			resources.ApplyResources(this.label_SD2, "label_SD2");
			this.label_SD2.Name = "label_SD2";
			// 
			// textBox_HA
			// 
			resources.ApplyResources(this.textBox_HA, "textBox_HA");
			this.textBox_HA.Name = "textBox_HA";
			// 
			// textBox_VA
			// 
			resources.ApplyResources(this.textBox_VA, "textBox_VA");
			this.textBox_VA.Name = "textBox_VA";
			// 
			// textBox_SD1
			// 
			resources.ApplyResources(this.textBox_SD1, "textBox_SD1");
			this.textBox_SD1.Min = 0D;
			this.textBox_SD1.Name = "textBox_SD1";
			// 
			// textBox_SD2
			// 
			resources.ApplyResources(this.textBox_SD2, "textBox_SD2");
			this.textBox_SD2.Min = 0D;
			this.textBox_SD2.Name = "textBox_SD2";
			this.textBox_SD2.Null = true;
			// 
			// label_HT
			// 
			resources.ApplyResources(this.label_HT, "label_HT");
			this.label_HT.Name = "label_HT";
			// 
			// comboBox_HT
			// 
			this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
			this.comboBox_HT.Max = 99.99D;
			this.comboBox_HT.Min = -9.99D;
			this.comboBox_HT.Name = "comboBox_HT";
			this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
			// 
			// MeasureManualTsuikaiForm
			// 
			this.ActiveControl = this.textBox_HA;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "MeasureManualTsuikaiForm";
			this.SIPEnabled = true;
			this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label label_HA;
		private System.Windows.Forms.Label label_VA;
		private System.Windows.Forms.Label label_SD2;
		private System.Windows.Forms.Label label_SD1;
		private TextBoxDistance textBox_SD1;
		private TextBoxAngle textBox_VA;
		private TextBoxAngle textBox_HA;
		private TextBoxDistance textBox_SD2;
		private ComboBoxDistance comboBox_HT;
		private System.Windows.Forms.Label label_HT;
		#endregion
	}
}
