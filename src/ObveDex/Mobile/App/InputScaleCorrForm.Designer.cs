namespace ObveDex.Mobile.App
{
	partial class InputScaleCorrForm
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputScaleCorrForm));
			this.label_ScaleCorr = new System.Windows.Forms.Label();
			this.comboBox_ScaleCalc = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_ScaleCurrent = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_ScaleCorr = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.radioButton_Calc = new System.Windows.Forms.RadioButton();
			this.radioButton_Current = new System.Windows.Forms.RadioButton();
			this.radioButton_Corr = new System.Windows.Forms.RadioButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.radioButton_Corr);
			this.panel_Top.Controls.Add(this.radioButton_Current);
			this.panel_Top.Controls.Add(this.radioButton_Calc);
			this.panel_Top.Controls.Add(this.comboBox_ScaleCorr);
			this.panel_Top.Controls.Add(this.comboBox_ScaleCurrent);
			this.panel_Top.Controls.Add(this.comboBox_ScaleCalc);
			this.panel_Top.Controls.Add(this.label_ScaleCorr);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// label_ScaleCorr
			// 
			resources.ApplyResources(this.label_ScaleCorr, "label_ScaleCorr");
			this.label_ScaleCorr.Name = "label_ScaleCorr";
			// 
			// comboBox_ScaleCalc
			// 
			this.comboBox_ScaleCalc.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_ScaleCalc, "comboBox_ScaleCalc");
			this.comboBox_ScaleCalc.Max = 1.0004D;
			this.comboBox_ScaleCalc.Min = 0.9996D;
			this.comboBox_ScaleCalc.Name = "comboBox_ScaleCalc";
			this.comboBox_ScaleCalc.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_ScaleCalc.Unit = false;
			// 
			// comboBox_ScaleCurrent
			// 
			this.comboBox_ScaleCurrent.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_ScaleCurrent, "comboBox_ScaleCurrent");
			this.comboBox_ScaleCurrent.Max = 1.0004D;
			this.comboBox_ScaleCurrent.Min = 0.9996D;
			this.comboBox_ScaleCurrent.Name = "comboBox_ScaleCurrent";
			this.comboBox_ScaleCurrent.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_ScaleCurrent.Unit = false;
			// 
			// comboBox_ScaleCorr
			// 
			this.comboBox_ScaleCorr.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_ScaleCorr, "comboBox_ScaleCorr");
			this.comboBox_ScaleCorr.Max = 1.0004D;
			this.comboBox_ScaleCorr.Min = 0.9996D;
			this.comboBox_ScaleCorr.Name = "comboBox_ScaleCorr";
			this.comboBox_ScaleCorr.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_ScaleCorr.Unit = false;
			// 
			// radioButton_Calc
			// 
			resources.ApplyResources(this.radioButton_Calc, "radioButton_Calc");
			this.radioButton_Calc.Name = "radioButton_Calc";
			this.radioButton_Calc.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton_Current
			// 
			resources.ApplyResources(this.radioButton_Current, "radioButton_Current");
			this.radioButton_Current.Name = "radioButton_Current";
			this.radioButton_Current.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton_Corr
			// 
			resources.ApplyResources(this.radioButton_Corr, "radioButton_Corr");
			this.radioButton_Corr.Name = "radioButton_Corr";
			this.radioButton_Corr.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// InputScaleCorrForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
			this.HelpContents = "job_corr";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "InputScaleCorrForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_ScaleCalc;
		private System.Windows.Forms.Label label_ScaleCorr;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_ScaleCorr;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_ScaleCurrent;
		private System.Windows.Forms.RadioButton radioButton_Corr;
		private System.Windows.Forms.RadioButton radioButton_Current;
		private System.Windows.Forms.RadioButton radioButton_Calc;
	}
}
