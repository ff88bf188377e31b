using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region はじめに

    /// <summary>
    /// 分割計算結果一覧の 測定対象から 観測フォーム(Designer)
    /// </summary>
    /// <remarks>
    /// 分割計算結果確認フォームの為
    /// BaseStakeoutMeasureForm を分割計算用にカスタマイズして作成。
    /// </remarks>

    #endregion

    internal sealed partial class DivisionStakeoutMeasureForm : StakeoutMeasureForm
    {
        #region プロパティ

        #endregion

        #region メンバー変数

        /// <summary>
        /// メンバ変数(アプリ起動時の初期化で生成される変数)
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 分割計算結果フォーム
        /// </summary>
        private DivisionResultForm m_Form;

        /// <summary>
        /// 分割計算 データ部品
        /// </summary>
        private BaseStakeoutData m_Data;

        #endregion

        #region 機能メソッド

        #region Dispose

        /// <summary>
        /// リソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        /// <remarks>
        /// このメソッドはマネージリソースを破棄する場合に使用します。
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォームデザイナによって変更可能
        /// このフォーム上で行われ必要なページ部品を初期化するメソッド.
        /// このメソッドの内容をコードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionStakeoutMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // pictureBox
            resources.ApplyResources(this.pictureBox, "pictureBox");
            // label_Info4
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // label_Info3
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // label_Info2
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // label_Info1
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // label_Data4
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // label_Data3
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // label_Data2
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // label_Data1
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // label_Title4
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // label_Title3
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // label_Title2
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // label_Title1
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // button_View
            resources.ApplyResources(this.button_View, "button_View");
            // pictureBox_Title4
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // pictureBox_Title3
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // pictureBox_Title2
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // pictureBox_Title1
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // label_Message
            resources.ApplyResources(this.label_Message, "label_Message");
            // pictureBox_Data1
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // pictureBox_Data2
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // pictureBox_Data3
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // pictureBox_Data4
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
            // button_First
            resources.ApplyResources(this.button_First, "button_First");
            // button_Second
            resources.ApplyResources(this.button_Second, "button_Second");
            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");
            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // this
            resources.ApplyResources(this, "$this");
            this.Name = "DivisionStakeoutMeasureForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ（Visualデザイナ用）
        /// </summary>
        public DivisionStakeoutMeasureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form">分割計算結果フォーム</param>
        /// <param name="data">計算部品</param>
        public DivisionStakeoutMeasureForm(DivisionResultForm form, BaseStakeoutData data)
            : base(data)
        {
            InitializeComponent();
            m_Form = form;
            m_Data = data;
        }

        #endregion

        #region ボタン

        /// <summary>
        /// 確定ボタンクリック
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 画面表示
                base.Module(
                    m_Form.GetCurrentStakeoutInfo(),
                    CoordinateControl.StakeoutType.StakeoutDivision,
                    recordForm_ButtonOK_Clicked,
                    m_Form);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録画面から帰った後の処理 (記録画面）
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void recordForm_ButtonOK_Clicked(Object sender, EventArgs e)
        {
            try
            {
                // 記録時の点名を登録
                CoordinateControlEx.RecordSuperClass rec =
                    (CoordinateControlEx.RecordSuperClass)sender;

                StakeoutInfo.MeasureCoordinate.PointName = 
                    rec.CoordinateControlEx.RecordedPointName;

                // 記録 
                m_Form.RecordModule(StakeoutInfo);

                // 分割計算結果一覧フォームヘ戻る
                base.Close(m_Form);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #endregion
    }
}
