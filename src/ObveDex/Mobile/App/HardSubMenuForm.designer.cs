namespace ObveDex.Mobile.App
{
    partial class HardSubMenuForm
    {
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.Communications.TSControl tsControl;
        private ObveDex.Mobile.UIParts.BaseButton button_Bubble;
        private ObveDex.Mobile.UIParts.BaseButton button_ReticleLight;
        private ObveDex.Mobile.UIParts.BaseButton button_LumiGuide;
        private ObveDex.Mobile.UIParts.BaseButton button_Laser;
        private ObveDex.Mobile.UIParts.BaseButton button_TSMode;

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
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardSubMenuForm));
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.button_Bubble = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ReticleLight = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_LumiGuide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Laser = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_TSMode = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Bubble_Click);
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
            this.panel_Top.Controls.Add(this.button_TSMode);
            this.panel_Top.Controls.Add(this.button_Bubble);
            this.panel_Top.Controls.Add(this.button_ReticleLight);
            this.panel_Top.Controls.Add(this.button_LumiGuide);
            this.panel_Top.Controls.Add(this.button_Laser);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // tsControl
            // 
            this.tsControl.ReticleChanged += new System.EventHandler(this.tsControl_ReticleChanged);
            this.tsControl.LaserPointerChanged += new System.EventHandler(this.tsControl_LaserPointerChanged);
            this.tsControl.LumiguideChanged += new System.EventHandler(this.tsControl_LumiguideChanged);
            // 
            // button_Bubble
            // 
            this.button_Bubble.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Bubble.Icon_Disable = null;
            this.button_Bubble.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Bubble, "button_Bubble");
            this.button_Bubble.Name = "button_Bubble";
            this.button_Bubble.TextUp = "整準";
            this.button_Bubble.Click += new System.EventHandler(this.button_Bubble_Click);
            // 
            // button_ReticleLight
            // 
            this.button_ReticleLight.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ReticleLight.Icon_Disable = null;
            this.button_ReticleLight.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ReticleLight, "button_ReticleLight");
            this.button_ReticleLight.Name = "button_ReticleLight";
            this.button_ReticleLight.TextUp = "レチクル照明";
            this.button_ReticleLight.Click += new System.EventHandler(this.button_ReticleLight_Click);
            // 
            // button_LumiGuide
            // 
            this.button_LumiGuide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_LumiGuide.Icon_Disable = null;
            this.button_LumiGuide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_LumiGuide, "button_LumiGuide");
            this.button_LumiGuide.Name = "button_LumiGuide";
            this.button_LumiGuide.TextUp = "ルミガイド";
            this.button_LumiGuide.Click += new System.EventHandler(this.button_Lumiguide_Click);
            // 
            // button_Laser
            // 
            this.button_Laser.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Laser.Icon_Disable = null;
            this.button_Laser.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Laser, "button_Laser");
            this.button_Laser.Name = "button_Laser";
            this.button_Laser.TextUp = "レーザー";
            this.button_Laser.Click += new System.EventHandler(this.button_LaserPointer_Click);
            // 
            // button_TSMode
            // 
            this.button_TSMode.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_TSMode.Icon_Disable = null;
            this.button_TSMode.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_TSMode, "button_TSMode");
            this.button_TSMode.Name = "button_TSMode";
            this.button_TSMode.TextUp = "TSモード";
            this.button_TSMode.Click += new System.EventHandler(this.button_TSMode_Click);
            // 
            // HardSubMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_hard";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "HardSubMenuForm";
            this.PanelBottom = false;
            this.PanelButtonOK = false;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.FocusedControlSelect;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
