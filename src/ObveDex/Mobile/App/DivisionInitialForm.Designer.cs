namespace ObveDex.Mobile.App
{
    partial class DivisionInitialForm
    {
        // <summary>
        // Required designer variable.
        // </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionInitialForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_DB = new System.Windows.Forms.RadioButton();
            this.radioButton_SV = new System.Windows.Forms.RadioButton();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // pictureBox_Mes
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // textBox_Mes
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // button_First
            resources.ApplyResources(this.button_First, "button_First");
            // button_Second
            resources.ApplyResources(this.button_Second, "button_Second");
            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");
            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // panel_Top
            this.panel_Top.Controls.Add(this.groupBox);
            // groupBox
            this.groupBox.Controls.Add(this.radioButton_DB);
            this.groupBox.Controls.Add(this.radioButton_SV);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // radioButton_DB
            resources.ApplyResources(this.radioButton_DB, "radioButton_DB");
            this.radioButton_DB.Name = "radioButton_DB";
            this.radioButton_DB.TabStop = false;
            this.radioButton_DB.CheckedChanged += new System.EventHandler(this.radioButton_DB_CheckedChanged);
            // radioButton_SV
            this.radioButton_SV.Checked = true;
            resources.ApplyResources(this.radioButton_SV, "radioButton_SV");
            this.radioButton_SV.Name = "radioButton_SV";
            this.radioButton_SV.CheckedChanged += new System.EventHandler(this.radioButton_SV_CheckedChanged);
            // 
            // DivisionInitialForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Finish;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.HelpContents = "so_div";
            this.MenuItemEndVisible = true;
            this.Name = "DivisionInitialForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.RadioButton radioButton_DB;
        private System.Windows.Forms.RadioButton radioButton_SV;
    }
}
