namespace ObveDex.Mobile.App
{
    partial class AuthorizationForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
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
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthorizationForm));
            this.textBox_PassCode1 = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.textBox_PassCode2 = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.textBox_PassCode3 = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.textBox_PassCode4 = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.textBox_PassCode5 = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_Message1 = new System.Windows.Forms.Label();
            this.label_Message2 = new System.Windows.Forms.Label();
            this.label_SerialNo = new System.Windows.Forms.Label();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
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
            this.panel_Top.Controls.Add(this.label_SerialNo);
            this.panel_Top.Controls.Add(this.label_Message2);
            this.panel_Top.Controls.Add(this.label_Message1);
            this.panel_Top.Controls.Add(this.label4);
            this.panel_Top.Controls.Add(this.label3);
            this.panel_Top.Controls.Add(this.label2);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.textBox_PassCode5);
            this.panel_Top.Controls.Add(this.textBox_PassCode4);
            this.panel_Top.Controls.Add(this.textBox_PassCode3);
            this.panel_Top.Controls.Add(this.textBox_PassCode2);
            this.panel_Top.Controls.Add(this.textBox_PassCode1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // textBox_PassCode1
            // 
            this.textBox_PassCode1.Data = 0;
            resources.ApplyResources(this.textBox_PassCode1, "textBox_PassCode1");
            this.textBox_PassCode1.Max = 9999;
            this.textBox_PassCode1.Min = 0;
            this.textBox_PassCode1.Name = "textBox_PassCode1";
            this.textBox_PassCode1.TextChanged += new System.EventHandler(this.textBox_PassCode1_TextChanged);
            this.textBox_PassCode1.GotFocus += new System.EventHandler(this.textBox_PassCode1_GotFocus);
            // 
            // textBox_PassCode2
            // 
            this.textBox_PassCode2.Data = 0;
            resources.ApplyResources(this.textBox_PassCode2, "textBox_PassCode2");
            this.textBox_PassCode2.Max = 9999;
            this.textBox_PassCode2.Min = 0;
            this.textBox_PassCode2.Name = "textBox_PassCode2";
            this.textBox_PassCode2.TextChanged += new System.EventHandler(this.textBox_PassCode2_TextChanged);
            this.textBox_PassCode2.GotFocus += new System.EventHandler(this.textBox_PassCode2_GotFocus);
            // 
            // textBox_PassCode3
            // 
            this.textBox_PassCode3.Data = 0;
            resources.ApplyResources(this.textBox_PassCode3, "textBox_PassCode3");
            this.textBox_PassCode3.Max = 9999;
            this.textBox_PassCode3.Min = 0;
            this.textBox_PassCode3.Name = "textBox_PassCode3";
            this.textBox_PassCode3.TextChanged += new System.EventHandler(this.textBox_PassCode3_TextChanged);
            this.textBox_PassCode3.GotFocus += new System.EventHandler(this.textBox_PassCode3_GotFocus);
            // 
            // textBox_PassCode4
            // 
            this.textBox_PassCode4.Data = 0;
            resources.ApplyResources(this.textBox_PassCode4, "textBox_PassCode4");
            this.textBox_PassCode4.Max = 9999;
            this.textBox_PassCode4.Min = 0;
            this.textBox_PassCode4.Name = "textBox_PassCode4";
            this.textBox_PassCode4.TextChanged += new System.EventHandler(this.textBox_PassCode4_TextChanged);
            this.textBox_PassCode4.GotFocus += new System.EventHandler(this.textBox_PassCode4_GotFocus);
            // 
            // textBox_PassCode5
            // 
            this.textBox_PassCode5.Data = 0;
            resources.ApplyResources(this.textBox_PassCode5, "textBox_PassCode5");
            this.textBox_PassCode5.Max = 9999;
            this.textBox_PassCode5.Min = 0;
            this.textBox_PassCode5.Name = "textBox_PassCode5";
            this.textBox_PassCode5.GotFocus += new System.EventHandler(this.textBox_PassCode5_GotFocus);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label_Message1
            // 
            resources.ApplyResources(this.label_Message1, "label_Message1");
            this.label_Message1.Name = "label_Message1";
            // 
            // label_Message2
            // 
            resources.ApplyResources(this.label_Message2, "label_Message2");
            this.label_Message2.Name = "label_Message2";
            // 
            // label_SerialNo
            // 
            resources.ApplyResources(this.label_SerialNo, "label_SerialNo");
            this.label_SerialNo.Name = "label_SerialNo";
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // AuthorizationForm
            // 
            this.ActiveControl = this.textBox_PassCode1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "main_passcode";
            this.Name = "AuthorizationForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_buttonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.TextBoxInt textBox_PassCode5;
        private ObveDex.Mobile.UIParts.TextBoxInt textBox_PassCode4;
        private ObveDex.Mobile.UIParts.TextBoxInt textBox_PassCode3;
        private ObveDex.Mobile.UIParts.TextBoxInt textBox_PassCode2;
        private ObveDex.Mobile.UIParts.TextBoxInt textBox_PassCode1;
        private System.Windows.Forms.Label label_SerialNo;
        private System.Windows.Forms.Label label_Message2;
        private System.Windows.Forms.Label label_Message1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ObveDex.Mobile.Communications.TSControl tsControl;
    }
}
