namespace ObveDex.Mobile.App {
    partial class BaseXSecDetailForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label_Type = new System.Windows.Forms.Label();
            this.pictureBox = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.listView = new BaseListView(this.components);
            this.button_Next = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Prev = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F);
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_DeleteData_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_EditData_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Next);
            this.panel_Top.Controls.Add(this.button_Prev);
            this.panel_Top.Controls.Add(this.label_Type);
            this.panel_Top.Controls.Add(this.pictureBox);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Size = new System.Drawing.Size(633, 414);
            // 
            // label_Type
            // 
            this.label_Type.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Type.Location = new System.Drawing.Point(61, 4);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(100, 20);
            this.label_Type.TabIndex = 22;
            this.label_Type.Text = "種別";
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox.Location = new System.Drawing.Point(29, 7);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(16, 16);
            this.pictureBox.TabIndex = 18;
            this.pictureBox.TabStop = false;
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(0, 24);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(630, 334);
            this.listView.TabIndex = 19;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // button_Next
            // 
            this.button_Next.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_Next.Location = new System.Drawing.Point(548, 364);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(72, 26);
            this.button_Next.TabIndex = 21;
            this.button_Next.Text = "次 >>";
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_Prev.Location = new System.Drawing.Point(470, 364);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(72, 26);
            this.button_Prev.TabIndex = 20;
            this.button_Prev.Text = "<< 前";
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            // 
            // BaseXSecDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.List;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.MenuItemEndVisible = true;
            this.Name = "BaseXSecDetailForm";
            this.PanelBottom = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Type;
        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox;
        protected BaseListView listView;
        private ObveDex.Mobile.UIParts.BaseButton button_Next;
        private ObveDex.Mobile.UIParts.BaseButton button_Prev;
    }
}
