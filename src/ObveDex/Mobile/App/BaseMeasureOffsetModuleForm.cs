/*
 * Provides the offset-survey sub-forms. They let the user confirm a target height that is then
 * stored in the measurement data. BaseMeasureOffsetModuleForm wires the OK buttons in its own
 * InitializeComponent. The OK handler saves the height selected in ComboBox_HT to the register and
 * the view stack. It sets that height on TSRawData, copies the result into Data.TSRawData1, then
 * clears and closes the form. MeasureAngleRefForm chains to that constructor, so it inherits the
 * handlers and only reapplies its own resources and help key.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// オフセット測量-区画内計測サブフォーム
    /// </summary>
    /// <see cref="ObveDex.Mobile.UIParts.BaseMeasureOffsetForm">オフセット測量-区画内計測サブフォーム</see>
    internal class BaseMeasureOffsetModuleForm : BaseMeasureOffsetForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseMeasureOffsetModuleForm()
        {
            // The private InitializeComponent subscribes ButtonOKClick and Face2ButtonOKClick.
            // Without this call, neither OK path would reach Event_ButtonOK_Click.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">オフセット計測データ</param>
        /// <remarks>
        /// 引数のオフセット計測データを使用し、サブフォームを生成します。
        /// </remarks>
        public BaseMeasureOffsetModuleForm(SurveyOffsetData data)
            : base(data)
        {
            // base(data) runs first, so the base form is built from the data before this class
            // applies its resources and handlers.
            InitializeComponent();
        }
        #endregion

        #region メンバ
        /// <summary>
        /// 指定位置設定-OKボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>
        /// オフセット測量-指定位置設定-OKボタンのクリックイベントです。<br />
        /// 設定値をセットし、フォームを閉じます。<br />
        /// 表示高設定値を再セットし、呼元へ通知します。<br />
        /// 表示高設定値のレジストリ保存用のコンボリストボックス表示位置をクリアします。
        /// </remarks>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            // Any failure below is shown through ExceptionMessage and skips CloseOK, so the form
            // stays open.
            try
            {
                #region "表示高設定値の設定/レジストリ保存コンボリストボックス表示位置-クリア"
                // The combo value is written as current before the height stack is saved, so both
                // stores hold the same selection.
                TargetSetReg.WriteCurrent(ComboBox_HT.Data);
                ViewControl.ControlTargetHeight.WriteStack();

                // The height must be set on TSRawData before the copy. Reversing these two lines
                // would copy the previous height into Data.TSRawData1.
                TSRawData.SetTargetHeight(ComboBox_HT.Data);
                Data.TSRawData1.Copy(TSRawData);
                #endregion
                // The remarks say Clear resets the combo display position kept for the registry,
                // and it runs before the form closes.
                Clear();
                CloseOK(); // フォームを閉じる
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 指定位置設定-OKボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>
        /// オフセット測量-指定位置設定-OKボタンのクリックイベントプロキシメソッドです。
        /// </remarks>
        private void form_ButtonOK_Click(Object sender, EventArgs e)
        {
            // Forwards to the shared OK logic with the same sender and arguments.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 指定位置設定-表2-OKボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>
        /// オフセット測量-指定位置設定-OKボタンのクリックイベントプロキシメソッドです。<br />
        /// OKボタンが表示可、入力可の場合に実行。
        /// </remarks>
        private void form_Face2ButtonOK_Click(Object sender, EventArgs e)
        {
            try
            {
                // The second-face OK key only acts when the on-screen OK button is both visible
                // and enabled. A hidden or disabled OK therefore cannot be triggered from this
                // key.
                if (ViewControl.ControlOK.ControlBtn.Visible
                 && ViewControl.ControlOK.ControlBtn.Enabled)
                {
                    Event_ButtonOK_Click(sender, e);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
        #endregion

        #region Window フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal comes from Dispose
            // rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMeasureOffsetModuleForm));
            panel_Back.SuspendLayout();
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // BaseMeasureOffsetModuleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseMeasureOffsetModuleForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion 

    }

    /// <summary>
    /// オフセット測量-区画内計測サブフォーム
    /// </summary>
    /// <see cref="BaseMeasureOffsetForm">オフセット測量-区画内計測サブフォーム</see>
    /// <remarks>
    /// 指定点設定画面で[測角パターン]を使用した場合、
    /// [Task]の画面構成定義よりフォームが生成されます。
    /// </remarks>
    internal sealed class MeasureAngleRefForm : BaseMeasureOffsetModuleForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MeasureAngleRefForm()
        {
            // Private, so this form can only be created with SurveyOffsetData. The base
            // parameterless constructor still runs first and wires the OK handlers.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">オフセット計測データ</param>
        /// <remarks>
        /// 引数のオフセット計測データを使用し、サブフォームを生成します。
        /// </remarks>
        public MeasureAngleRefForm(SurveyOffsetData data) : base(data)
        {
            // The base(data) chain runs BaseMeasureOffsetModuleForm's InitializeComponent first,
            // which subscribes the OK events. This class's InitializeComponent then reapplies
            // resources for this type and sets HelpContents, so it needs no handlers of its own.
            InitializeComponent();
        }
        #endregion

        #region Window フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureAngleRefForm));
            panel_Back.SuspendLayout();
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // MeasureAngleRefForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ofs_ang";
            this.Name = "MeasureAngleRefForm";
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion 
    }
}
