namespace ObveDex.Mobile.App {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	partial class ListMapSearchPlusForm {
		#region フィールド

		#region フォーム

		#endregion フォーム

		#endregion フィールド

		#region 画面イニシャライズ
		/// <summary>画面初期化</summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMapSearchPlusForm));
			panel_Top.SuspendLayout();
			panel_Button.SuspendLayout();
			SuspendLayout();

			//virtualListView
			resources.ApplyResources(virtualListView, "virtualListView");

			//button_First
			resources.ApplyResources(button_First, "button_First");

			//button_Second
			resources.ApplyResources(button_Second, "button_Second");

			//button_Third
			resources.ApplyResources(button_Third, "button_Third");

			//button_Fourth
			resources.ApplyResources(button_Fourth, "button_Fourth");

			//MainForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelClick += new EventHandler(form_ButtonCancel_Click);
			this.ButtonOKClick += new EventHandler(form_ButtonOK_Click);
			this.HelpContents = "design_center_plus_delete";
			resources.ApplyResources(this, "$this");
			this.Name = "ListMapSearchPlusForm";

			panel_Top.ResumeLayout(false);
			panel_Button.ResumeLayout(false);
			ResumeLayout(false);
		}	//InitializeComponent()
		#endregion 画面イニシャライズ
	}	//ListMapSearchPlusForm
}	//ObveDex.Mobile.App
