namespace ObveDex.Mobile.App
{
    sealed partial class FormCtrlUserForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_MsrSectionType = new System.Windows.Forms.Label();
            this.label_CmpPoint = new System.Windows.Forms.Label();
            this.label_SvyItems = new System.Windows.Forms.Label();
            this.label_RefPoint = new System.Windows.Forms.Label();
            this.label_CtlTarget = new System.Windows.Forms.Label();
            this.comboBox_MsrType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_CtlTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_SvyItems = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_RefPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_CmpPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.xSectionCadControl = new ObveDex.Mobile.App.XSectionCadControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_CmpPoint);
            this.panel_Top.Controls.Add(this.comboBox_RefPoint);
            this.panel_Top.Controls.Add(this.comboBox_SvyItems);
            this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
            this.panel_Top.Controls.Add(this.comboBox_MsrType);
            this.panel_Top.Controls.Add(this.label_CmpPoint);
            this.panel_Top.Controls.Add(this.label_RefPoint);
            this.panel_Top.Controls.Add(this.label_SvyItems);
            this.panel_Top.Controls.Add(this.label_CtlTarget);
            this.panel_Top.Controls.Add(this.label_MsrSectionType);
            this.panel_Top.Size = new System.Drawing.Size(554, 134);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 134);
            this.panel_Bottom.Size = new System.Drawing.Size(554, 280);
            // 
            // label_MsrSectionType
            // 
            this.label_MsrSectionType.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_MsrSectionType.Location = new System.Drawing.Point(3, 8);
            this.label_MsrSectionType.Name = "label_MsrSectionType";
            this.label_MsrSectionType.Size = new System.Drawing.Size(80, 20);
            this.label_MsrSectionType.TabIndex = 28;
            this.label_MsrSectionType.Text = "観測タイプ:";
            // 
            // label_CmpPoint
            // 
            this.label_CmpPoint.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_CmpPoint.Location = new System.Drawing.Point(3, 104);
            this.label_CmpPoint.Name = "label_CmpPoint";
            this.label_CmpPoint.Size = new System.Drawing.Size(100, 20);
            this.label_CmpPoint.TabIndex = 25;
            this.label_CmpPoint.Text = "構成点:";
            // 
            // label_SvyItems
            // 
            this.label_SvyItems.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_SvyItems.Location = new System.Drawing.Point(3, 72);
            this.label_SvyItems.Name = "label_SvyItems";
            this.label_SvyItems.Size = new System.Drawing.Size(100, 20);
            this.label_SvyItems.TabIndex = 26;
            this.label_SvyItems.Text = "観測点:";
            // 
            // label_RefPoint
            // 
            this.label_RefPoint.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RefPoint.Location = new System.Drawing.Point(3, 104);
            this.label_RefPoint.Name = "label_RefPoint";
            this.label_RefPoint.Size = new System.Drawing.Size(100, 20);
            this.label_RefPoint.TabIndex = 26;
            this.label_RefPoint.Text = "基準点:";
            // 
            // label_CtlTarget
            // 
            this.label_CtlTarget.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_CtlTarget.Location = new System.Drawing.Point(3, 40);
            this.label_CtlTarget.Name = "label_CtlTarget";
            this.label_CtlTarget.Size = new System.Drawing.Size(100, 20);
            this.label_CtlTarget.TabIndex = 27;
            this.label_CtlTarget.Text = "計測対象:";
            // 
            // comboBox_MsrType
            // 
            this.comboBox_MsrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MsrType.Location = new System.Drawing.Point(106, 6);
            this.comboBox_MsrType.Name = "comboBox_MsrType";
            this.comboBox_MsrType.Size = new System.Drawing.Size(154, 26);
            this.comboBox_MsrType.TabIndex = 20;
            this.comboBox_MsrType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Msrtype_SelectedIndexChanged);
            // 
            // comboBox_CtlTarget
            // 
            this.comboBox_CtlTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlTarget.Location = new System.Drawing.Point(106, 38);
            this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
            this.comboBox_CtlTarget.Size = new System.Drawing.Size(154, 26);
            this.comboBox_CtlTarget.TabIndex = 21;
            this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
            // 
            // comboBox_SvyItems
            // 
            this.comboBox_SvyItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SvyItems.Location = new System.Drawing.Point(106, 70);
            this.comboBox_SvyItems.Name = "comboBox_SvyItems";
            this.comboBox_SvyItems.Size = new System.Drawing.Size(154, 26);
            this.comboBox_SvyItems.TabIndex = 22;
            this.comboBox_SvyItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_SvyItems_SelectedIndexChanged);
            // 
            // comboBox_RefPoint
            // 
            this.comboBox_RefPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RefPoint.Location = new System.Drawing.Point(106, 102);
            this.comboBox_RefPoint.Name = "comboBox_RefPoint";
            this.comboBox_RefPoint.Size = new System.Drawing.Size(154, 26);
            this.comboBox_RefPoint.TabIndex = 22;
            this.comboBox_RefPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_RefPoint_SelectedIndexChanged);
            // 
            // comboBox_CmpPoint
            // 
            this.comboBox_CmpPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CmpPoint.Location = new System.Drawing.Point(106, 102);
            this.comboBox_CmpPoint.Name = "comboBox_CmpPoint";
            this.comboBox_CmpPoint.Size = new System.Drawing.Size(154, 26);
            this.comboBox_CmpPoint.TabIndex = 24;
            this.comboBox_CmpPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_CmpPoint_SelectedIndexChanged);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(425, 21);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
            this.cadButtonControl.TabIndex = 0;
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
            this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 121);
            this.xSectionCadControl.Location = new System.Drawing.Point(12, 21);
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.xSectionCadControl.ShowScale = true;
            this.xSectionCadControl.Size = new System.Drawing.Size(414, 256);
            this.xSectionCadControl.TabIndex = 1;
            this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.xSectionCadControl_SelectEntity);
            // 
            // FormCtrlUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_formctrl.ctrl_dit";
            this.MenuItemEndString = "出来形観測データ編集の終了";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlUserForm";
            this.Text = "出来形観測データ";
            this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private global::ObveDex.Mobile.App.XSectionCadControl xSectionCadControl;
        private global::ObveDex.Mobile.App.CadButtonControl cadButtonControl;
        private global::System.Windows.Forms.Label label_MsrSectionType;
        private global::System.Windows.Forms.Label label_SvyItems;
        private global::System.Windows.Forms.Label label_RefPoint;
        private global::System.Windows.Forms.Label label_CtlTarget;
        private global::System.Windows.Forms.Label label_CmpPoint;
        private global::ObveDex.Mobile.UIParts.ComboBoxString comboBox_MsrType;
        private global::ObveDex.Mobile.UIParts.ComboBoxString comboBox_CtlTarget;
        private global::ObveDex.Mobile.UIParts.ComboBoxString comboBox_SvyItems;
        private global::ObveDex.Mobile.UIParts.ComboBoxString comboBox_RefPoint;
        private global::ObveDex.Mobile.UIParts.ComboBoxString comboBox_CmpPoint;
    }
}
