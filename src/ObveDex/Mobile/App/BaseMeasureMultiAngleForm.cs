/*
 * Provides the shared base for multi-angle measurement forms. It holds the MultiangleData passed
 * to its constructor and exposes it, along with Face-2 bitmaps and message text, to subclasses.
 * GetHA and GetVA read the inherited Face1 flag, so callers always get angles corrected to face-1
 * values. Activation shows the current observation count, and page load turns pre-measurement off.
 * The TS button re-checks the station setup module only when a job is selected. The end menu asks
 * for confirmation, then clears the multi-angle data and returns to the parent page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 多回non計測時の機能を持った測量計測フォーム
    /// </summary>
    internal class BaseMeasureMultiAngleForm : BaseMultiAngleMeasureForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 計測数ラベル
        /// </summary>
        private System.Windows.Forms.Label label_Count;

        /// <summary>
        /// 多回non計測情報
        /// </summary>
        private MultiangleData m_Data;

        /// <summary>
        /// グラフィック イメージ
        /// </summary>
        private System.Drawing.Bitmap m_Face2Bitmap;

        /// <summary>
        /// グラフィック イメージ
        /// </summary>
        private System.Drawing.Bitmap m_Face2MessageBmp;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMeasureMultiAngleForm));
            this.label_Count = new System.Windows.Forms.Label();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_Count);
            this.panel_Top.Controls.SetChildIndex(this.panel_Back, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Count, 0);
            this.panel_Top.Controls.SetChildIndex(this.button_View, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Message, 0);
            // 
            // label_Count
            // 
            resources.ApplyResources(this.label_Count, "label_Count");
            this.label_Count.Name = "label_Count";
            // 
            // BaseMeasureMultiAngleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ang_bi";
            this.MenuItemEndVisible = true;
            this.Name = "BaseMeasureMultiAngleForm";
            this.TargetSetRecordWayVisible = false;
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 多回non計測情報を取得する。
        /// </summary>
        protected MultiangleData Data
        {
            // Stays null when the parameterless constructor was used; members that read it then
            // throw into their catch blocks and show the exception.
            get { return m_Data; }
        }

        /// <summary>
        /// Face-2 用 グラフィック イメージ
        /// </summary>
        protected System.Drawing.Bitmap Face2Bitmap
        {
            get { return m_Face2Bitmap; }
            set { m_Face2Bitmap = value; }
        }

        /// <summary>
        /// Face-2 用 計測メッセージ画像
        /// </summary>
        protected System.Drawing.Bitmap Face2MessageBmp
        {
            get { return m_Face2MessageBmp; }
            set { m_Face2MessageBmp = value; }
        }

        /// <summary>
        /// Face-2 用 計測メッセージ文字列
        /// </summary>
        protected string Face2MessageStr { get; set; }

        /// <summary>
        /// 水平角を取得する。
        /// </summary>
        /// <param name="tsRawData"></param>
        /// <returns></returns>
        protected Angle GetHA(TSRawData tsRawData)
        {
            Angle haAngle;
            // Face-1 readings pass through unchanged; a Face-2 reading is turned by half a turn
            // (π) so both faces give the same direction, e.g. 100° becomes 280°.
            if (Face1)
            {
                haAngle = tsRawData.HorizontalAngle;
            }
            else
            {
                // inverse
                haAngle = tsRawData.HorizontalAngle + (Angle)Math.PI;
                haAngle = haAngle.Normalization();
            }
            haAngle = haAngle.Normalization();
            return haAngle;
        }

        /// <summary>
        /// 鉛直角を取得する。
        /// </summary>
        /// <param name="tsRawData"></param>
        /// <returns></returns>
        protected Angle GetVA(TSRawData tsRawData)
        {
            Angle vaAngle;
            // A Face-2 vertical angle is mirrored as 2π minus the reading, e.g. 270° becomes 90°,
            // which matches the face-1 value.
            if (Face1)
            {
                vaAngle = tsRawData.VerticalAngle;
            }
            else
            {
                // inverse
                vaAngle = (Angle)(Math.PI * 2.0) - tsRawData.VerticalAngle;
                vaAngle = vaAngle.Normalization();
            }
            vaAngle = vaAngle.Normalization();
            return vaAngle;
        }

        /// <summary>
        /// アクティブ後に発生する。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // After the base activation, the count label is rewritten from Data.Count.
                base.OnActivated();

                // 計測数
                this.label_Count.Text = Resources.View_TitleN + Data.Count.ToString();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化する。
        /// </summary>
        public BaseMeasureMultiAngleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="data">多回non計測情報</param>
        public BaseMeasureMultiAngleForm(MultiangleData data)
        {
            InitializeComponent();

            // Forms built with data take their station from the data's DataCenter, so they work
            // against its current station.
            this.Station = data.DataCenter.CurrentStation;
            m_Data = data;
        }

        /// <summary>
        /// ページが表示されたときに実行したい処理を実装する。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // This runs after base.OnPageLoad, so the value set here is the one left in place.
                this.PreMeasureEnabled = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン [EDM] あるいは メニュー [TS操作] をクリックした時の処理を
        /// 実装する。
        /// </summary>
        protected internal override void OnButtonTSClicked()
        {
            try
            {
                JobManagerTool jobManager = new JobManagerTool(m_Data.DataCenter);
                // Nothing is checked or read unless a job is selected.
                if (jobManager.CheckSelected_JobInfo())
                {
                    // 予期しないTSのバージョンアップ対応
                    // 「観測終了」メニュークリック時にStationSetup()へ遷移時
                    // TSから「カウトダウン中...」が表示される。
                    System.Windows.Forms.Application.DoEvents();

                    // ＴＳとの接続とバージョン確認
                    m_Data.StationSetup.CheckStationSetupModule();
                    // After the module check, the point name combo box reads its stack with key
                    // "0".
                    base.ComboBox_Name.ReadStack("0");
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// メニュー [観測終了] をクリックしたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの発生源を格納しているObjectオブジェクトを指定する。</param>
        /// <param name="e">イベントのデータを格納しているEventArgsオブジェクトを指定する。</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 多回non観測を終了しますか。
                if (MesBox.Show(Resources.QueMes_EndAngle, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // On Yes, the multi-angle data is cleared before the form is cleared and the
                    // parent page shown; No leaves everything as it is.
                    Data.Clear();
                    Face2ClearScreen();

                    base.Clear();
                    base.MoveToThePage(m_Data.PageParent);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 多回no観測数を取得する。
        /// </summary>
        /// <returns></returns>
        protected override int OnGetMultiAngleCount()
        {
            // This is the same count that the count label shows.
            return m_Data.Count;
        }

        /// <summary>
        /// Face-2 描画
        /// </summary>
        protected void Face2ClearScreen()
        {
        }
    }
}
