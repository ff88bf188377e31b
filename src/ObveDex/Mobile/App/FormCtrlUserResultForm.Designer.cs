namespace ObveDex.Mobile.App
{
    partial class FormCtrlUserResultForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlUserResultForm));
            this.cadButtonControl = new CadButtonControl();
            this.xSectionCadControl = new XSectionCadControl();
            this.comboBox_MsrTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_MsrTarget = new System.Windows.Forms.Label();
            this.comboBox_ConfPnt = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_ConfPnt = new System.Windows.Forms.Label();
            this.ListView_Detail = new BaseListView(this.components);
            this.label_Message = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Record_Click);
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
            this.button_Fourth.Click += new System.EventHandler(this.button_Remsr_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.ListView_Detail);
            this.panel_Top.Controls.Add(this.comboBox_ConfPnt);
            this.panel_Top.Controls.Add(this.label_ConfPnt);
            this.panel_Top.Controls.Add(this.comboBox_MsrTarget);
            this.panel_Top.Controls.Add(this.label_MsrTarget);
            this.panel_Top.Controls.Add(this.label_Message);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.DataCenter = null;
            this.xSectionCadControl.InfoVisible = true;
            resources.ApplyResources(this.xSectionCadControl, "xSectionCadControl");
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // comboBox_MsrTarget
            // 
            this.comboBox_MsrTarget.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_MsrTarget, "comboBox_MsrTarget");
            this.comboBox_MsrTarget.Name = "comboBox_MsrTarget";
            this.comboBox_MsrTarget.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_MsrTarget.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_MsrTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_MsrTarget_SelectedIndexChanged);
            // 
            // label_MsrTarget
            // 
            resources.ApplyResources(this.label_MsrTarget, "label_MsrTarget");
            this.label_MsrTarget.Name = "label_MsrTarget";
            // 
            // comboBox_ConfPnt
            // 
            this.comboBox_ConfPnt.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_ConfPnt, "comboBox_ConfPnt");
            this.comboBox_ConfPnt.Name = "comboBox_ConfPnt";
            this.comboBox_ConfPnt.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_ConfPnt.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_ConfPnt.SelectedIndexChanged += new System.EventHandler(this.comboBox_ConfPnt_SelectedIndexChanged);
            // 
            // label_ConfPnt
            // 
            resources.ApplyResources(this.label_ConfPnt, "label_ConfPnt");
            this.label_ConfPnt.Name = "label_ConfPnt";
            // 
            // ListView_Detail
            // 
            this.ListView_Detail.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.ListView_Detail, "ListView_Detail");
            this.ListView_Detail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListView_Detail.Name = "ListView_Detail";
            this.ListView_Detail.View = System.Windows.Forms.View.Details;
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            // 
            // FormCtrlUserResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Measure;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_formctrl_mng";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlUserResultForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private XSectionCadControl xSectionCadControl;
        private CadButtonControl cadButtonControl;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_MsrTarget;
        private System.Windows.Forms.Label label_MsrTarget;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_ConfPnt;
        private System.Windows.Forms.Label label_ConfPnt;
        private BaseListView ListView_Detail;
        private System.Windows.Forms.Label label_Message;
    }
}
