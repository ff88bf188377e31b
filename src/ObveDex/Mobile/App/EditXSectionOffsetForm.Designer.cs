using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class EditXSectionOffsetForm
    {
        private System.ComponentModel.IContainer components;
        private BaseGroupBox groupBox;
        private Label label_CLHeight;
        private Label label_CLLength;
        private ComboBoxDistance comboBox_CLHeight;
        private ComboBoxDistance comboBox_CLLength;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new BaseGroupBox();
            this.label_CLHeight = new Label();
            this.label_CLLength = new Label();
            this.comboBox_CLHeight = new ComboBoxDistance( this.components );
            this.comboBox_CLLength = new ComboBoxDistance( this.components );
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new Font( "Tahoma", 10F );
            this.textBox_Mes.Text = "横断面全体を「CL離れ(左右方向)」と「CL比高(上下方向)」にシフトさせます。";
            // 
            // button_First
            // 
            this.button_First.Font = new Font( "Tahoma", 11F, FontStyle.Bold );
            // 
            // button_Second
            // 
            this.button_Second.Font = new Font( "Tahoma", 11F, FontStyle.Bold );
            // 
            // button_Third
            // 
            this.button_Third.Font = new Font( "Tahoma", 11F, FontStyle.Bold );
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new Font( "Tahoma", 11F, FontStyle.Bold );
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.comboBox_CLLength );
            this.panel_Top.Controls.Add( this.comboBox_CLHeight );
            this.panel_Top.Controls.Add( this.label_CLLength );
            this.panel_Top.Controls.Add( this.label_CLHeight );
            this.panel_Top.Controls.Add( this.groupBox );
            this.panel_Top.Size = new Size( 543, 272 );
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new Point( 0, 421 );
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new Point( 480, 421 );
            // 
            // groupBox
            // 
            this.groupBox.Font = new Font( "Tahoma", 11F );
            this.groupBox.Location = new Point( 12, 15 );
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size( 402, 120 );
            this.groupBox.TabIndex = 15;
            this.groupBox.TabStop = false;
            this.groupBox.Title = "センター点のオフセット";
            // 
            // label_CLHeight
            // 
            this.label_CLHeight.Font = new Font( "Tahoma", 11F );
            this.label_CLHeight.Location = new Point( 38, 89 );
            this.label_CLHeight.Name = "label_CLHeight";
            this.label_CLHeight.Size = new Size( 86, 20 );
            this.label_CLHeight.TabIndex = 14;
            this.label_CLHeight.Text = "CL比高:";
            // 
            // label_CLLength
            // 
            this.label_CLLength.Font = new Font( "Tahoma", 11F );
            this.label_CLLength.Location = new Point( 38, 47 );
            this.label_CLLength.Name = "label_CLLength";
            this.label_CLLength.Size = new Size( 86, 20 );
            this.label_CLLength.TabIndex = 13;
            this.label_CLLength.Text = "CL離れ:";
            // 
            // comboBox_CLHeight
            // 
            this.comboBox_CLHeight.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_CLHeight.Location = new Point( 130, 86 );
            this.comboBox_CLHeight.Name = "comboBox_CLHeight";
            this.comboBox_CLHeight.Size = new Size( 150, 26 );
            this.comboBox_CLHeight.TabIndex = 11;
            // 
            // comboBox_CLLength
            // 
            this.comboBox_CLLength.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_CLLength.Location = new Point( 130, 44 );
            this.comboBox_CLLength.Name = "comboBox_CLLength";
            this.comboBox_CLLength.Size = new Size( 150, 26 );
            this.comboBox_CLLength.TabIndex = 12;
            // 
            // EditXSectionOffsetForm
            // 
            this.AutoScaleDimensions = new SizeF( 96F, 96F );
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size( 632, 453 );
            this.HelpContents = "design_xsect_edit_offset";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "EditXSectionOffsetForm";
            this.Text = "横断変化点追加";
            this.ButtonOKClick += new EventHandler( this.form_ButtonOK_Click );
            this.ButtonCancelClick += new EventHandler( this.form_ButtonCancel_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion
    }
}
