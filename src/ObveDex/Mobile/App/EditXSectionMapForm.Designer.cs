using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	partial class EditXSectionMapForm
	{
		// 各ボタン
		private BaseButton button_Insert;
		private BaseButton button_Edit;
		private BaseButton button_Delete;

		private System.ComponentModel.IContainer components = null;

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

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.label_XSectionTitle = new System.Windows.Forms.Label();
			this.label_XSection = new System.Windows.Forms.Label();
			this.cadButtonControl = new CadButtonControl();
			this.xSectionCadControl = new XSectionCadControl();
			this.button_Offset = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Text = "追加";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Second
			// 
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			this.button_Third.Text = "編集";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Text = "挿入";
			this.button_Fourth.Visible = true;
			this.button_Fourth.Click += new System.EventHandler(this.button_Insert_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_Offset);
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.xSectionCadControl);
			this.panel_Top.Controls.Add(this.label_XSection);
			this.panel_Top.Controls.Add(this.label_XSectionTitle);
			this.panel_Top.Size = new System.Drawing.Size(540, 232);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(0, 421);
			this.panel_Button.Size = new System.Drawing.Size(472, 32);
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
			// 
			// label_XSectionTitle
			// 
			this.label_XSectionTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSectionTitle.Location = new System.Drawing.Point(0, 1);
			this.label_XSectionTitle.Name = "label_XSectionTitle";
			this.label_XSectionTitle.Size = new System.Drawing.Size(60, 20);
			this.label_XSectionTitle.TabIndex = 6;
			this.label_XSectionTitle.Text = "断面:";
			// 
			// label_XSection
			// 
			this.label_XSection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSection.Location = new System.Drawing.Point(60, 2);
			this.label_XSection.Name = "label_XSection";
			this.label_XSection.Size = new System.Drawing.Size(180, 20);
			this.label_XSection.TabIndex = 5;
			this.label_XSection.Text = "横断名";
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.xSectionCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(417, 24);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
			this.cadButtonControl.TabIndex = 0;
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
			this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 140);
			this.xSectionCadControl.Location = new System.Drawing.Point(0, 24);
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.OperationMode = CadControl.OpeMode.Select;
			this.xSectionCadControl.ShowScale = true;
			this.xSectionCadControl.Size = new System.Drawing.Size(418, 179);
			this.xSectionCadControl.TabIndex = 1;
			this.xSectionCadControl.LabelXSectionVisible = false;
			this.xSectionCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
			// 
			// button_Offset
			// 
			this.button_Offset.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_Offset.ImagePosition = ImagePosition.Left;
			this.button_Offset.Location = new System.Drawing.Point(244, 204);
			this.button_Offset.Name = "button_Offset";
			this.button_Offset.Size = new System.Drawing.Size(72, 26);
			this.button_Offset.TabIndex = 4;
			this.button_Offset.Text = "オフセット";
			this.button_Offset.Click += new System.EventHandler(this.button_Offset_Click);
			// 
			// EditXSectionMapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "design_xsect_edit";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "EditXSectionMapForm";
			this.PanelBottom = false;
			this.Text = "横断変化点追加";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private BaseButton button_Offset;
		private XSectionCadControl xSectionCadControl;
		private CadButtonControl cadButtonControl;
		private System.Windows.Forms.Label label_XSection;
		private System.Windows.Forms.Label label_XSectionTitle;
	}
}
