namespace ObveDex.Mobile.App
{
    partial class BaseMapXSectionForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.label_XSectionNameTitle = new System.Windows.Forms.Label();
            this.label_XSectionName = new System.Windows.Forms.Label();
            this.xSectionCadControl = new XSectionCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.xSectionCadControl);
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.label_XSectionName);
            this.panel_Top.Controls.Add(this.label_XSectionNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(426, 230);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 421);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
            // 
            // label_XSectionNameTitle
            // 
            this.label_XSectionNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionNameTitle.Location = new System.Drawing.Point(0, 0);
            this.label_XSectionNameTitle.Name = "label_XSectionNameTitle";
            this.label_XSectionNameTitle.Size = new System.Drawing.Size(46, 20);
            this.label_XSectionNameTitle.TabIndex = 3;
            this.label_XSectionNameTitle.Text = "断面:";
            // 
            // label_XSectionName
            // 
            this.label_XSectionName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionName.Location = new System.Drawing.Point(48, 2);
            this.label_XSectionName.Name = "label_XSectionName";
            this.label_XSectionName.Size = new System.Drawing.Size(190, 20);
            this.label_XSectionName.TabIndex = 2;
            this.label_XSectionName.Text = "横断名";
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.InfoLineLocation = new System.Drawing.Point(60, 70);
            this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
            this.xSectionCadControl.InfoPointLocation = new System.Drawing.Point(50, 70);
            this.xSectionCadControl.InfoVisible = true;
            this.xSectionCadControl.LabelXSectionVisible = false;
            this.xSectionCadControl.Location = new System.Drawing.Point(0, 22);
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.PanCenter;
            this.xSectionCadControl.ShowScale = true;
            this.xSectionCadControl.Size = new System.Drawing.Size(312, 182);
            this.xSectionCadControl.TabIndex = 0;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(311, 21);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.PanCenter;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
            this.cadButtonControl.TabIndex = 1;
            // 
            // BaseMapXSectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "design_xsect_view";
            this.MenuItemEndString = "横断データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "BaseMapXSectionForm";
            this.Text = "横断図";
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_XSectionNameTitle;
        protected System.Windows.Forms.Label label_XSectionName;
        protected XSectionCadControl xSectionCadControl;
        private CadButtonControl cadButtonControl;

    }
}
