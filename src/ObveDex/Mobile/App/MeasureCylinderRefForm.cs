/*
 * Cylinder-offset measurement page built on the offset module form. It hides the point-name input,
 * and on OK it writes DefaultPointName into the first observation of the shared SurveyOffsetData.
 * At each page load it picks the guidance message from IsRecord, so IsRecord must be set before
 * the page loads to take effect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 円柱オフセット中心位置マップ書きクラス
    /// </summary>
    internal sealed class MeasureCylinderRefForm : BaseMeasureOffsetModuleForm
    {
        #region メンバー変数

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read only in OnPageLoad to choose between the two cylinder messages.
        /// </summary>
        private bool m_IsRecord;

        #endregion

        #region 破棄

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing">リソースを破棄する場合は true 、それ以外の場合は false </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region デザイナ サポートに必要なメソッド

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MeasureCylinderRefForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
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
            // MeasureCylinderRefForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ofs_column";
            this.Name = "MeasureCylinderRefForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region アプリケーション

        /// <summary>
        /// フォーム OKボタンをクリックした時のイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        MeasureCylinderRefForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data"></param>
        public MeasureCylinderRefForm(SurveyOffsetData data)
            : base(data)
        {
            this.InitializeComponent();

            // 点名の入力欄を非表示にする
            this.ViewControl.ControlPointName.Visible = false;
            this.ViewControl.ControlPointNameLabel.Visible = false;
        }
        #endregion

        #region イベント

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // フォームを終了するとき、DefaultPointNameを記録する
                this.Data.TSRawData1.PointName = this.DefaultPointName;
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// ページロード
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();

            // True selects the center-surface message and false the surface message. Changing
            // IsRecord after load has no effect until the next load.
            this.MessageNormal = this.IsRecord ? Resources.Mes_OffsetCylinderCenterSurface
                : Resources.Mes_OffsetCylinderSurface;
        }
        #endregion

        #region 外部プロパティ

        /// <summary>
        /// レコードなのかを取得/設定する
        /// </summary>
        public bool IsRecord
        {
            get { return this.m_IsRecord; }
            set { this.m_IsRecord = value; }
        }

        #endregion


    }
}
