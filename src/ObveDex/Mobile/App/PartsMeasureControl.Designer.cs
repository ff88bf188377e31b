namespace ObveDex.Mobile.App
{
    partial class PartsMeasureControl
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartsMeasureControl));
            this.label_Prism = new System.Windows.Forms.Label();
            this.panel_TypeB = new System.Windows.Forms.Panel();
            this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_AverageCount = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.pictureBox_PrismType = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.button_MsrTypeB = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_TargetTypeBNo2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_TargetTypeBNo1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Offset = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Angle = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Setup = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_Tracking = new System.Windows.Forms.CheckBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.label_AverageCount = new System.Windows.Forms.Label();
            this.label_HT = new System.Windows.Forms.Label();
            this.panel_Message = new System.Windows.Forms.Panel();
            this.panel_Frame = new System.Windows.Forms.Panel();
            this.label_Message = new System.Windows.Forms.Label();
            this.panel_Title = new System.Windows.Forms.Panel();
            this.label_Title = new System.Windows.Forms.Label();
            this.panel_TypeB.SuspendLayout();
            this.panel_Message.SuspendLayout();
            this.panel_Frame.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Prism
            // 
            resources.ApplyResources(this.label_Prism, "label_Prism");
            this.label_Prism.Name = "label_Prism";
            // 
            // panel_TypeB
            // 
            this.panel_TypeB.BackColor = System.Drawing.Color.White;
            this.panel_TypeB.Controls.Add(this.comboBox_Name);
            this.panel_TypeB.Controls.Add(this.comboBox_AverageCount);
            this.panel_TypeB.Controls.Add(this.comboBox_HT);
            this.panel_TypeB.Controls.Add(this.pictureBox_PrismType);
            this.panel_TypeB.Controls.Add(this.button_MsrTypeB);
            this.panel_TypeB.Controls.Add(this.button_TargetTypeBNo2);
            this.panel_TypeB.Controls.Add(this.button_TargetTypeBNo1);
            this.panel_TypeB.Controls.Add(this.button_Offset);
            this.panel_TypeB.Controls.Add(this.button_Angle);
            this.panel_TypeB.Controls.Add(this.button_Setup);
            this.panel_TypeB.Controls.Add(this.checkBox_Tracking);
            this.panel_TypeB.Controls.Add(this.label_Name);
            this.panel_TypeB.Controls.Add(this.label_AverageCount);
            this.panel_TypeB.Controls.Add(this.label_HT);
            this.panel_TypeB.Controls.Add(this.label_Prism);
            resources.ApplyResources(this.panel_TypeB, "panel_TypeB");
            this.panel_TypeB.Name = "panel_TypeB";
            this.panel_TypeB.Click += new System.EventHandler(this.panel_Click);
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.JobDepend = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            // 
            // comboBox_AverageCount
            // 
            this.comboBox_AverageCount.Data = 0;
            this.comboBox_AverageCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_AverageCount.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_AverageCount, "comboBox_AverageCount");
            this.comboBox_AverageCount.Max = 99;
            this.comboBox_AverageCount.Min = 0;
            this.comboBox_AverageCount.Name = "comboBox_AverageCount";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99D;
            this.comboBox_HT.Min = -9.99D;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // pictureBox_PrismType
            // 
            resources.ApplyResources(this.pictureBox_PrismType, "pictureBox_PrismType");
            this.pictureBox_PrismType.Name = "pictureBox_PrismType";
            // 
            // button_MsrTypeB
            // 
            this.button_MsrTypeB.ButtonType = ObveDex.Mobile.UIParts.ButtonType.PushType;
            this.button_MsrTypeB.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MsrTypeB, "button_MsrTypeB");
            this.button_MsrTypeB.Name = "button_MsrTypeB";
            this.button_MsrTypeB.Click += new System.EventHandler(this.button_MsrTypeB_Click);
            // 
            // button_TargetTypeBNo2
            // 
            this.button_TargetTypeBNo2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Toggle;
            resources.ApplyResources(this.button_TargetTypeBNo2, "button_TargetTypeBNo2");
            this.button_TargetTypeBNo2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_TargetTypeBNo2.Name = "button_TargetTypeBNo2";
            this.button_TargetTypeBNo2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_TargetNo2_MouseDown);
            // 
            // button_TargetTypeBNo1
            // 
            this.button_TargetTypeBNo1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Toggle;
            resources.ApplyResources(this.button_TargetTypeBNo1, "button_TargetTypeBNo1");
            this.button_TargetTypeBNo1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_TargetTypeBNo1.Name = "button_TargetTypeBNo1";
            this.button_TargetTypeBNo1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_TargetNo1_MouseDown);
            // 
            // button_Offset
            // 
            this.button_Offset.ButtonType = ObveDex.Mobile.UIParts.ButtonType.PushType;
            this.button_Offset.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Offset, "button_Offset");
            this.button_Offset.Name = "button_Offset";
            this.button_Offset.TabStop = false;
            // 
            // button_Angle
            // 
            this.button_Angle.ButtonType = ObveDex.Mobile.UIParts.ButtonType.PushType;
            this.button_Angle.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Angle, "button_Angle");
            this.button_Angle.Name = "button_Angle";
            this.button_Angle.TabStop = false;
            // 
            // button_Setup
            // 
            this.button_Setup.ButtonType = ObveDex.Mobile.UIParts.ButtonType.PushType;
            this.button_Setup.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Setup, "button_Setup");
            this.button_Setup.Name = "button_Setup";
            this.button_Setup.TabStop = false;
            // 
            // checkBox_Tracking
            // 
            resources.ApplyResources(this.checkBox_Tracking, "checkBox_Tracking");
            this.checkBox_Tracking.Name = "checkBox_Tracking";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // label_AverageCount
            // 
            resources.ApplyResources(this.label_AverageCount, "label_AverageCount");
            this.label_AverageCount.Name = "label_AverageCount";
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // panel_Message
            // 
            this.panel_Message.BackColor = System.Drawing.Color.Black;
            this.panel_Message.Controls.Add(this.panel_Frame);
            this.panel_Message.Controls.Add(this.panel_Title);
            resources.ApplyResources(this.panel_Message, "panel_Message");
            this.panel_Message.Name = "panel_Message";
            // 
            // panel_Frame
            // 
            this.panel_Frame.BackColor = System.Drawing.Color.White;
            this.panel_Frame.Controls.Add(this.label_Message);
            resources.ApplyResources(this.panel_Frame, "panel_Frame");
            this.panel_Frame.Name = "panel_Frame";
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            // 
            // panel_Title
            // 
            this.panel_Title.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel_Title.Controls.Add(this.label_Title);
            resources.ApplyResources(this.panel_Title, "panel_Title");
            this.panel_Title.Name = "panel_Title";
            // 
            // label_Title
            // 
            this.label_Title.BackColor = System.Drawing.SystemColors.Highlight;
            this.label_Title.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(this.label_Title, "label_Title");
            this.label_Title.Name = "label_Title";
            // 
            // PartsMeasureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel_Message);
            this.Controls.Add(this.panel_TypeB);
            this.Name = "PartsMeasureControl";
            this.Closed += new System.EventHandler(this.form_Closed);
            this.panel_TypeB.ResumeLayout(false);
            this.panel_Message.ResumeLayout(false);
            this.panel_Frame.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_TypeB;

        private ObveDex.Mobile.UIParts.BaseButton button_Setup;
        private ObveDex.Mobile.UIParts.BaseButton button_Angle;
        private ObveDex.Mobile.UIParts.BaseButton button_Offset;
        private ObveDex.Mobile.UIParts.BaseButton button_TargetTypeBNo2;
        private ObveDex.Mobile.UIParts.BaseButton button_TargetTypeBNo1;
        private ObveDex.Mobile.UIParts.BaseButton button_MsrTypeB;
        private System.Windows.Forms.CheckBox checkBox_Tracking;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_AverageCount;
        private System.Windows.Forms.Label label_HT;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Name;
        private ObveDex.Mobile.UIParts.ComboBoxInt comboBox_AverageCount;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;

        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_PrismType;
        private System.Windows.Forms.Label label_Prism;

        /// <summary>
        /// メッセージ用の外枠パネル
        /// </summary>
        private System.Windows.Forms.Panel panel_Message;

        /// <summary>
        /// メッセージ用パネル
        /// </summary>
        private System.Windows.Forms.Label label_Message;

        /// <summary>
        /// メッセージ用タイトルパネル
        /// </summary>
        private System.Windows.Forms.Panel panel_Title;

        /// <summary>
        /// メッセージ用外枠パネル
        /// </summary>
        private System.Windows.Forms.Panel panel_Frame;

        /// <summary>
        /// メッセージ用タイトルラベル
        /// </summary>
        private System.Windows.Forms.Label label_Title;

        /// <summary>
        /// メニュー：OK
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton m_ButtonOK;

        /// <summary>
        /// 機能コントロール
        /// </summary>
        private ViewMsrControl m_ViewMsrControl;

        /// <summary>
        /// ターゲット選択コントロール
        /// </summary>
        private TargetSelectTool m_TargetSelect;

        /// <summary>
        /// ターゲット設定補正
        /// </summary>
        private bool m_TargetSetCorrectionReadOnly;
    }
}
