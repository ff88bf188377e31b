namespace ObveDex.Mobile.App
{
    partial class InputMeasureCoordinateForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Designer generated code

        /// <summary> 
        /// Designer支援に必要なメソッドです - 
        /// InitializeComponentの内容をエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputMeasureCoordinateForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Name, "label_Name");
            // 
            // label_CoordN
            // 
            this.label_CoordN.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            // 
            // label_CoordE
            // 
            this.label_CoordE.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            // 
            // label_CoordZ
            // 
            this.label_CoordZ.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_N
            // 
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            // 
            // comboBox_E
            // 
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            // 
            // comboBox_Z
            // 
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            // 
            // label_Code
            // 
            this.label_Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Code, "label_Code");
            // 
            // label_Note
            // 
            this.label_Note.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Note, "label_Note");
            // 
            // label_Class
            // 
            this.label_Class.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Class, "label_Class");
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // button_CodeList
            // 
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            // 
            // comboBox_Class
            // 
            resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items1"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items2"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items3"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items4"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items5"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items6"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items7"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items8"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items9"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items10"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items11"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items12"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items13"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items14"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items15"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items16"));
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
            // InputMeasureCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_collect_msr";
            this.Name = "InputMeasureCoordinateForm";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
