namespace ObveDex.Mobile.App
{
	partial class EditOrderForm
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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditOrderForm));
			this.label1 = new System.Windows.Forms.Label();
			this.listBoxSelectItems = new System.Windows.Forms.ListBox();
			this.listBoxAddItems = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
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
			this.panel_Top.Controls.Add(this.listBoxSelectItems);
			this.panel_Top.Controls.Add(this.listBoxAddItems);
			this.panel_Top.Controls.Add(this.label2);
			this.panel_Top.Controls.Add(this.label1);
			this.panel_Top.Controls.Add(this.buttonDelete);
			this.panel_Top.Controls.Add(this.buttonAdd);
			this.panel_Top.Controls.Add(this.buttonDown);
			this.panel_Top.Controls.Add(this.buttonUp);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// listBoxSelectItems
			// 
			resources.ApplyResources(this.listBoxSelectItems, "listBoxSelectItems");
			this.listBoxSelectItems.Name = "listBoxSelectItems";
			// 
			// listBoxAddItems
			// 
			resources.ApplyResources(this.listBoxAddItems, "listBoxAddItems");
			this.listBoxAddItems.Name = "listBoxAddItems";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Click += new System.EventHandler(this.button_Down_Click);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Click += new System.EventHandler(this.button_Up_Click);
			// 
			// EditOrderForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "dataio_export_orderedit";
			this.Name = "EditOrderForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Load += new System.EventHandler(this.form_Load);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.ListBox listBoxSelectItems;
		private System.Windows.Forms.ListBox listBoxAddItems;
		private System.Windows.Forms.Label label1;
	}
}
