namespace ObveDex.Mobile.App
{
	sealed partial class BaseListSettingForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListSettingForm));
			this.label_CoordOrder = new System.Windows.Forms.Label();
			this.comboBox_CoordOrder = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.SuspendLayout();
			// 
			// label_CoordOrder
			// 
			resources.ApplyResources(this.label_CoordOrder, "label_CoordOrder");
			this.label_CoordOrder.Name = "label_CoordOrder";
			// 
			// comboBox_CoordOrder
			// 
			this.comboBox_CoordOrder.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CoordOrder.Items.Add(resources.GetString("comboBox_CoordOrder.Items"));
			this.comboBox_CoordOrder.Items.Add(resources.GetString("comboBox_CoordOrder.Items1"));
			resources.ApplyResources(this.comboBox_CoordOrder, "comboBox_CoordOrder");
			this.comboBox_CoordOrder.Name = "comboBox_CoordOrder";
			this.comboBox_CoordOrder.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_CoordOrder.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// BaseListSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.comboBox_CoordOrder);
			this.Controls.Add(this.label_CoordOrder);
			this.HelpContents = "coord_view_sett";
			this.Name = "BaseListSettingForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Load += new System.EventHandler(this.form_Load);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.Controls.SetChildIndex(this.label_CoordOrder, 0);
			this.Controls.SetChildIndex(this.comboBox_CoordOrder, 0);
			this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label_CoordOrder;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CoordOrder;
	}
}
