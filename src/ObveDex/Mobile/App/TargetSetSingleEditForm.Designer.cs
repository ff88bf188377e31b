namespace ObveDex.Mobile.App {
    partial class TargetSetSingleEditForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_AverageCount;
        private System.Windows.Forms.Label label_PrismConst;
        private System.Windows.Forms.Label label_TargetKind;
        private System.Windows.Forms.Label label_HT;
        private System.Windows.Forms.Label label_Accuracy;
        private ObveDex.Mobile.UIParts.ComboBoxInt comboBox_AverageCount;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_PrismConst;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_TargetKind;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Accuracy;
        private ObveDex.Mobile.Communications.TSControl tsControl;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetSetSingleEditForm));
            this.comboBox_Accuracy = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_TargetKind = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_PrismConst = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_AverageCount = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.label_Accuracy = new System.Windows.Forms.Label();
            this.label_HT = new System.Windows.Forms.Label();
            this.label_TargetKind = new System.Windows.Forms.Label();
            this.label_PrismConst = new System.Windows.Forms.Label();
            this.label_AverageCount = new System.Windows.Forms.Label();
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
            this.panel_Top.Controls.Add(this.comboBox_Accuracy);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.comboBox_TargetKind);
            this.panel_Top.Controls.Add(this.comboBox_PrismConst);
            this.panel_Top.Controls.Add(this.comboBox_AverageCount);
            this.panel_Top.Controls.Add(this.label_Accuracy);
            this.panel_Top.Controls.Add(this.label_HT);
            this.panel_Top.Controls.Add(this.label_TargetKind);
            this.panel_Top.Controls.Add(this.label_PrismConst);
            this.panel_Top.Controls.Add(this.label_AverageCount);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // comboBox_Accuracy
            // 
            this.comboBox_Accuracy.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Accuracy, "comboBox_Accuracy");
            this.comboBox_Accuracy.Name = "comboBox_Accuracy";
            this.comboBox_Accuracy.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Accuracy.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // comboBox_TargetKind
            // 
            this.comboBox_TargetKind.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_TargetKind, "comboBox_TargetKind");
            this.comboBox_TargetKind.Name = "comboBox_TargetKind";
            this.comboBox_TargetKind.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_TargetKind.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_PrismConst
            // 
            this.comboBox_PrismConst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PrismConst.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_PrismConst, "comboBox_PrismConst");
            this.comboBox_PrismConst.Max = 0.999;
            this.comboBox_PrismConst.Min = -0.999;
            this.comboBox_PrismConst.MinMaxNoConvert = true;
            this.comboBox_PrismConst.Name = "comboBox_PrismConst";
            this.comboBox_PrismConst.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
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
            // label_Accuracy
            // 
            resources.ApplyResources(this.label_Accuracy, "label_Accuracy");
            this.label_Accuracy.Name = "label_Accuracy";
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // label_TargetKind
            // 
            resources.ApplyResources(this.label_TargetKind, "label_TargetKind");
            this.label_TargetKind.Name = "label_TargetKind";
            // 
            // label_PrismConst
            // 
            resources.ApplyResources(this.label_PrismConst, "label_PrismConst");
            this.label_PrismConst.Name = "label_PrismConst";
            // 
            // label_AverageCount
            // 
            resources.ApplyResources(this.label_AverageCount, "label_AverageCount");
            this.label_AverageCount.Name = "label_AverageCount";
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // TargetSetSingleEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_tgtset";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "TargetSetSingleEditForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
