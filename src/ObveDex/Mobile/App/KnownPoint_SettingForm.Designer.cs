namespace ObveDex.Mobile.App
{
	partial class KnownPoint_SettingForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnownPoint_SettingForm));
			this.groupBox_Diff = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.label_DiffHD = new System.Windows.Forms.Label();
			this.label_DiffVD = new System.Windows.Forms.Label();
			this.comboBox_DiffHD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffVD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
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
			this.panel_Top.Controls.Add(this.comboBox_DiffVD);
			this.panel_Top.Controls.Add(this.comboBox_DiffHD);
			this.panel_Top.Controls.Add(this.label_DiffVD);
			this.panel_Top.Controls.Add(this.label_DiffHD);
			this.panel_Top.Controls.Add(this.groupBox_Diff);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// groupBox_Diff
			// 
			resources.ApplyResources(this.groupBox_Diff, "groupBox_Diff");
			this.groupBox_Diff.Name = "groupBox_Diff";
			// 
			// label_DiffHD
			// 
			resources.ApplyResources(this.label_DiffHD, "label_DiffHD");
			this.label_DiffHD.Name = "label_DiffHD";
			// 
			// label_DiffVD
			// 
			resources.ApplyResources(this.label_DiffVD, "label_DiffVD");
			this.label_DiffVD.Name = "label_DiffVD";
			// 
			// comboBox_DiffHD
			// 
			this.comboBox_DiffHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffHD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_DiffHD, "comboBox_DiffHD");
			this.comboBox_DiffHD.Max = 0.05;
			this.comboBox_DiffHD.Min = 0D;
			this.comboBox_DiffHD.Name = "comboBox_DiffHD";
			this.comboBox_DiffHD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
			// 
			// comboBox_DiffVD
			// 
			this.comboBox_DiffVD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffVD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_DiffVD, "comboBox_DiffVD");
			this.comboBox_DiffVD.Max = 0.05;
			this.comboBox_DiffVD.Min = 0D;
			this.comboBox_DiffVD.Name = "comboBox_DiffVD";
			this.comboBox_DiffVD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
			// 
			// KnownPoint_SettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "stn_known_setting";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "KnownPoint_SettingForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Diff;
		private System.Windows.Forms.Label label_DiffHD;
		private System.Windows.Forms.Label label_DiffVD;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffHD;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffVD;
	}
}
