/*
 * Drives a TS-mode stakeout observation screen on top of BaseStakeoutMeasureForm, switching
 * between measure pages and showing or hiding the result view. A remote stakeout command is passed
 * through LoadInvoke to RemoteDspStakeOut, which copies TSControl.StakeoutCoordinate into
 * Coordinate and moves to page 4. Measurement data that arrives while on page 4 moves the screen
 * to page 5 and reveals the picture box and ControlView. Page load and ClearView hide both views
 * again, so the shared MsrPage value decides whether incoming data advances the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TSモード杭打ち観測フォーム
    /// </summary>
    public class TSModeStakeoutForm : BaseStakeoutMeasureForm
    {
        private IContainer components;

        /// <summary>
        /// コンストラクタ（デフォルト）
        /// </summary>
        public TSModeStakeoutForm()
            : base(false)
        {
            // The parameterless constructor passes false to the base, leaves Station unassigned
            // and does not change the ViewControl settings made by the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="station">基準点情報</param>
        /// <param name="mode">登録基準点／確認基準点</param>
        public TSModeStakeoutForm(Station station, bool mode)
            : base(mode)
        {
            InitializeComponent();
            // The station is stored after the designer setup, and the map and station-setup link
            // are hidden for this mode.
            Station = station;
            //---------------------
            // TSControl
            //---------------------
            ViewControl.ControlOK_AfterMsr.Enabled = false;                        // 設定/記録/オフセットはOff
            ViewControl.ControlMap.Visible = false;                // マップ表示はOff
            ViewControl.ControlStationSetup.Visible = false;       // 基準点設置リンクはOff
        }

        #region イベント

        /// <summary>
        /// 取消
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 観測データ受信
        /// </summary>
        private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            try
            {
                // Data only advances the screen from page 4, the page that RemoteDspStakeOut and
                // ClearView move to. Data received on any other page is ignored here.
                if (MsrPage == 4)
                {
                    MoveMeasurePage(5);                // 観測Ⅲへ移動
                    // The visibility checks mean that repeated data on page 4 only sets these
                    // flags when they are still false.
                    if (ViewControl.ControlView.Visible == false)
                    {
                        // 自動生成のビューを画面に表示
                        ViewControl.ControlView.Visible = true;
                    }
                    if (pictureBox.Visible == false)
                    {
                        pictureBox.Visible = true;
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
        #endregion

        #region リモートイベント

        /// <summary>
        /// 初期画面表示コマンド
        /// </summary>
        internal override void OnRemoteDispDefault()
        {
            try
            {
                // The default-screen command closes this form by passing the base Close method to
                // LoadInvoke.
                LoadInvoke(new funcDelegate(base.Close));
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 座標計算
        /// </summary>
        protected override void OnRemoteDspStakeOut()
        {
            try
            {
                LoadInvoke(new funcDelegate(RemoteDspStakeOut));
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #endregion

        #region  メソッド

        /// <summary>
        /// 杭打ち座標取得
        /// </summary>
        private void RemoteDspStakeOut()
        {
            // The wait flag on tsControl is cleared before the new stakeout coordinate is read and
            // applied.
            tsControl.WaitForDataReceived = false;
            // Coordinateプロパティへのセット
            SurveyCoordinate coordinate = new SurveyCoordinate(TSControl.StakeoutCoordinate);
            Coordinate = coordinate;
            // The page is only moved when the screen is not already on page 4, so a repeated
            // command does not re-enter it.
            if (MsrPage != 4)
            {
                MoveMeasurePage(4);
            }
        }

        /// <summary>
        /// 測定項目選択時処理（施工モード）
        /// </summary>
        protected void ButtonMsrClick(object sender, EventArgs e)
        {
            try
            {
                OnButtonMsrClick(sender, e);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 観測結果の表示位置を検索
        /// </summary>
        /// <param name="page">ページ番号</param>
        /// <param name="typeVisible">測定項目非表示フォーム使用区分</param>
        protected override void OnFindFirstPage(MeasureDataTool.MeasurePageIndexType page, MeasureItemPrmIO.ModeType typeVisible)
        {
            // 測定項目読込
            MeasureItemPrmIO io = new MeasureItemPrmIO();
            // Both parameters are ignored. The Stakeout measure items are always read, and the
            // search always starts from PageAdd0.
            io.Read(MeasureItemPrmIO.ModeType.Stakeout);
            FindFirstPage(MeasureDataTool.MeasurePageIndexType.PageAdd0, io.MeasureItems);
            // The view is hidden until measurement data arrives on page 4.
            pictureBox.Visible = false;
            ViewControl.ControlView.Visible = false;
        }
        #endregion

        #region 画面イベント
        /// <summary>
        /// ページロード
        /// </summary>
        protected override void OnPageLoad()
        {
            // The base load runs first. The first-page search then hides the result view.
            base.OnPageLoad();

            //最初のページを検索
            OnFindFirstPage(MeasureDataTool.MeasurePageIndexType.PageAdd0, MeasureItemPrmIO.ModeType.Stakeout);
        }
        #endregion

        /// <summary>
        /// 画面クリア
        /// </summary>
        protected override void ClearView()
        {
            // Returning to page 4 and hiding the view restores the state in which the next
            // received data moves the screen to page 5 again.
            MoveMeasurePage(4);          // 観測前へ移動
            InitListMsrTypeBuff();
            pictureBox.Visible = false;                                                     // 自動生成のビューを隠す
            ViewControl.ControlView.Visible = false;                                        // 自動生成のビューを隠す
        }

        /// <summary>
        /// フォーム破棄
        /// </summary>
        ///<param name="disposing">マネージ アンマネージ双方のリソースを破棄する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it is not null. The base
            // cleanup runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナにより生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TSModeStakeoutForm));
            panel_Back.SuspendLayout();
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            SuspendLayout();
            //
            // pictureBox
            //
            resources.ApplyResources(this.pictureBox, "pictureBox");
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
            // TSModeStakeoutForm
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            MapTsIcon = MapTsType.Nothing;
            Name = "TSModeStakeoutForm";
            RemortComandEnabled = true;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.MeasureDataRecv += new MeasureDataRecvHandler(this.form_MeasureDataRecv);
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
