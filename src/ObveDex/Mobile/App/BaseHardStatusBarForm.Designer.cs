namespace ObveDex.Mobile.App
{
    partial class BaseHardStatusBarForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseHardStatusBarForm));
            this.panel_Info = new System.Windows.Forms.Panel();
			this.pictureBox_StationSetup = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox_Map = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattRight = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattLeft = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattEx = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Tilt = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Reticle = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_Lumiguide = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_LaserPointer = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Info
			// 
			this.panel_Info.BackColor = System.Drawing.Color.SkyBlue;
			this.panel_Info.Controls.Add(this.pictureBox_StationSetup);
			this.panel_Info.Controls.Add(this.pictureBox_Map);
            this.panel_Info.Controls.Add(this.pictureBox_BattRight);
			this.panel_Info.Controls.Add(this.pictureBox_BattLeft);
			this.panel_Info.Controls.Add(this.pictureBox_BattEx);
			this.panel_Info.Controls.Add(this.pictureBox_Tilt);
			this.panel_Info.Controls.Add(this.pictureBox_Reticle);
			this.panel_Info.Controls.Add(this.pictureBox_Lumiguide);
			this.panel_Info.Controls.Add(this.pictureBox_LaserPointer);
			resources.ApplyResources(this.panel_Info, "panel_Info");
			this.panel_Info.Name = "panel_Info";
            // 
            // pictureBox_StationSetup
            // 
            this.pictureBox_StationSetup.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_StationSetup, "pictureBox_StationSetup");
			this.pictureBox_StationSetup.Name = "pictureBox_StationSetup";
			this.pictureBox_StationSetup.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_Map
			// 
            this.pictureBox_Map.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_Map, "pictureBox_Map");
			this.pictureBox_Map.Name = "pictureBox_Map";
			this.pictureBox_Map.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_BattRight
			// 
			this.pictureBox_BattRight.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_BattRight, "pictureBox_BattRight");
			this.pictureBox_BattRight.Name = "pictureBox_BattRight";
			this.pictureBox_BattRight.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_BattLeft
			// 
			this.pictureBox_BattLeft.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_BattLeft, "pictureBox_BattLeft");
			this.pictureBox_BattLeft.Name = "pictureBox_BattLeft";
			this.pictureBox_BattLeft.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_BattEx
			// 
			this.pictureBox_BattEx.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_BattEx, "pictureBox_BattEx");
			this.pictureBox_BattEx.Name = "pictureBox_BattEx";
			this.pictureBox_BattEx.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_Tilt
			// 
			this.pictureBox_Tilt.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_Tilt, "pictureBox_Tilt");
			this.pictureBox_Tilt.Name = "pictureBox_Tilt";
			this.pictureBox_Tilt.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_Reticle
			// 
			this.pictureBox_Reticle.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_Reticle, "pictureBox_Reticle");
			this.pictureBox_Reticle.Name = "pictureBox_Reticle";
			this.pictureBox_Reticle.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_Lumiguide
			// 
			this.pictureBox_Lumiguide.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_Lumiguide, "pictureBox_Lumiguide");
			this.pictureBox_Lumiguide.Name = "pictureBox_Lumiguide";
			this.pictureBox_Lumiguide.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox_LaserPointer
			// 
			this.pictureBox_LaserPointer.BackColor = System.Drawing.Color.SkyBlue;
			resources.ApplyResources(this.pictureBox_LaserPointer, "pictureBox_LaserPointer");
			this.pictureBox_LaserPointer.Name = "pictureBox_LaserPointer";
			this.pictureBox_LaserPointer.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// tsControl
			// 
			this.tsControl.SynchronizationObject = this;
			this.tsControl.LaserPointerChanged += new System.EventHandler(this.tsControl_LaserPointerChanged);
			this.tsControl.TiltMoving += new System.EventHandler(this.tsControl_TiltMoving);
			this.tsControl.CorrConditionChanged += new ObveDex.Mobile.Communications.CorrConditionEventHandler(this.tsControl_CorrConditionChanged);
			this.tsControl.TiltStabled += new System.EventHandler(this.tsControl_TiltStabled);
			this.tsControl.BatteryChanged += new System.EventHandler(this.tsControl_BatteryChanged);
			// 
			// BaseHardStatusBarForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.panel_Info);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "BaseHardStatusBarForm";
			this.Closed += new System.EventHandler(this.form_Closed);
			this.EnabledChanged += new System.EventHandler(this.form_EnabledChanged);
			this.panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        protected System.Windows.Forms.Panel panel_Info;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_LaserPointer;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Lumiguide;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Reticle;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Tilt;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattEx;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattLeft;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattRight;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Map;
		protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_StationSetup;
		protected ObveDex.Mobile.Communications.TSControl tsControl;

        #endregion
    }
}
