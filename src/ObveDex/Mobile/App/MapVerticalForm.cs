/*
 * Shows the vertical alignment as a view-only drawing, with the road name above it and a column of
 * CAD buttons bound to the drawing control. The constructor builds the controls, loads the data
 * center into the drawing and then sets the initial display rate. Both the OK and cancel events of
 * the base form go to one handler that only closes the form. Operation mode None is set on both
 * the drawing and the buttons, so nothing can be edited here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 縦断全体図画面
    /// </summary>
    public sealed class MapVerticalForm : BaseForm
    {

        #region デザイナ
        #region メンバー変数
        /// <summary>
        /// デザイナー変数
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Label1
        /// </summary>
        private System.Windows.Forms.Label label_RoadNameTitle;
        /// <summary>
        /// Label2
        /// </summary>
        private System.Windows.Forms.Label label_RoadName;
        /// <summary>
        /// VerticalCadControl
        /// </summary>
        private VerticalCadControl verticalCadControl;
        /// <summary>
        /// CadButtonControl
        /// </summary>
        private CadButtonControl cadButtonControl;

        #endregion

        #region イベント紐づけ
        // キャンセルボタン
        private void form_ButtonCancel_Click(object sender, System.EventArgs e) { this.Event_ButtonCancel_Click(sender, e); }
        #endregion

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。
        /// 
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base disposal runs whether or not
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_RoadNameTitle = new System.Windows.Forms.Label();
            this.label_RoadName = new System.Windows.Forms.Label();
            this.verticalCadControl = new VerticalCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.SuspendLayout();
            // 
            // label_RoadNameTitle
            // 
            this.label_RoadNameTitle.Font = new Font("Tahoma", 11F);
            this.label_RoadNameTitle.Location = new Point(0, 5);
            this.label_RoadNameTitle.Name = "label_RoadNameTitle";
            this.label_RoadNameTitle.Size = new Size(48, 20);
            this.label_RoadNameTitle.TabIndex = 3;
            this.label_RoadNameTitle.Text = "路線:";
            // 
            // label_RoadName
            // 
            this.label_RoadName.Font = new Font("Tahoma", 11F);
            this.label_RoadName.Location = new Point(48, 5);
            this.label_RoadName.Name = "label_RoadName";
            this.label_RoadName.Size = new Size(551, 20);
            this.label_RoadName.TabIndex = 2;
            this.label_RoadName.Text = "路線名";
            // 
            // verticalCadControl
            // 
            this.verticalCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.verticalCadControl.Location = new Point(0, 28);
            this.verticalCadControl.Name = "verticalCadControl";
            this.verticalCadControl.OperationMode = CadControl.OpeMode.None;
            this.verticalCadControl.ShowScale = true;
            this.verticalCadControl.Size = new Size(599, 359);
            this.verticalCadControl.TabIndex = 1;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.verticalCadControl;
            this.cadButtonControl.DisplayRateVisible = true;
            this.cadButtonControl.Location = new Point(598, 28);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.None;
            this.cadButtonControl.Size = new Size(32, 166);
            this.cadButtonControl.TabIndex = 4;
            // 
            // MapVerticalForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.None;
            this.ButtonOKType = ButtonOKType.None;
            this.ClientSize = new Size(632, 453);
            this.Controls.Add(this.verticalCadControl);
            this.Controls.Add(this.label_RoadName);
            this.Controls.Add(this.label_RoadNameTitle);
            this.Controls.Add(this.cadButtonControl);
            this.HelpContents = "design_vertical";
            this.Location = new Point(0, 0);
            this.Name = "MapVerticalForm";
            this.Text = "縦断図";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Controls.SetChildIndex(this.cadButtonControl, 0);
            this.Controls.SetChildIndex(this.label_RoadNameTitle, 0);
            this.Controls.SetChildIndex(this.label_RoadName, 0);
            this.Controls.SetChildIndex(this.verticalCadControl, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        public MapVerticalForm(DataCenter dc)
        {
            // Drawing setup failures are reported to the user instead of being thrown, so the
            // caller's using block still opens an empty form.
            try
            {
                // The wait cursor is set inside the try, so the finally block restores it on every
                // path.
                Cursor.Current = Cursors.WaitCursor;
                // InitializeComponent must come first, because the steps below use the controls it
                // creates.
                InitializeComponent();

                // The road name is read the same way as on the list screen, so both screens show
                // the same route title.
                this.label_RoadName.Text = RoadInfoPrmIO.GetRoadName();

                // SetupData must run before SetInitVerticalRate, since the initial rate is taken
                // from the control that has just been loaded.
                this.verticalCadControl.SetupData(dc);
                this.cadButtonControl.SetInitVerticalRate();

            }
            catch
            {
                // The default cursor is restored before the message box so the wait cursor does
                // not stay up while the error is shown.
                Cursor.Current = Cursors.Default;
                // After this message the constructor returns normally, and the form still opens,
                // possibly without a drawing.
                MesBox.Show(Mobile.App.Properties.Resources.MessageCannotDraw, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Closing a modal dialog ends ShowDialog in the caller, and the caller does not use
            // the result.
            try
            {
                //ダイアログを閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }
    }
}
