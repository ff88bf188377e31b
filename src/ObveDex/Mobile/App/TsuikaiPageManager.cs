/*
 * Runs a multi-page observation workflow in which each step is a separate form that shares one
 * TsuikaiData object. The constructor stores that data and gives it a back reference to this
 * manager. It then builds the layout with the top and bottom panels hidden, and opens the Kubun
 * page as the start page. GetPageInstance creates each page form the first time it is asked for,
 * registers it with Add, and returns the cached instance on later calls. AskEndModule asks the
 * user to confirm ending, and on Yes can reset the mode and return to the Kubun page.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Windows.Forms;
    using ObveDex.Mobile.UIParts;

    /// <summary>
    ///  追加点測量画面マネジャークラス
    /// </summary>
    internal sealed class TsuikaiPageManager : BaseFormPageManage
    {
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// データを保持する
        /// </summary>
        private TsuikaiData m_Data;

        /// <summary>
        /// 対回観測 区分設定画面
        /// </summary>
        private TsuikaiKubunForm m_TsuikaiKubun;
        /// <summary>
        /// 対回観測 器械点設置画面
        /// </summary>
        private TsuikaiStationForm m_TsuikaiStation;
        /// <summary>
        /// 対回観測 後視器械点設置画面
        /// </summary>
        private TsuikaiHaSettingForm m_TsuikaiHaSetting;
        /// <summary>
        /// 対回観測 観測画面
        /// </summary>
        private TsuikaiMeasureForm m_TsuikaiMeasure;
        /// <summary>
        /// 対回観測 記録画面
        /// </summary>
        private TsuikaiRecordForm m_TsuikaiRecord;
        /// <summary>
        /// 対回観測 手入力画面
        /// </summary>
        private TsuikaiManualForm m_TsuikaiManual;
        /// <summary>
        /// 対回観測 結果画面
        /// </summary>
        private TsuikaiResultForm m_TsuikaiResult;
        /// <summary>
        /// 対回観測　道路：作業結果画面
        /// </summary>
        private TsuikaiRmSettingForm m_TsuikaiRmSetting;

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing">マネージ、アンマネージ リソースを破棄する場合は true が入っています。</param>
        protected override void Dispose(bool disposing)
        {
            // In the shown code nothing assigns components, so this check keeps Dispose from being
            // called on null.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            // The base disposal runs whatever the value of disposing.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Visible = false;
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Visible = false;
            // 
            // TsuikaiPageManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.MenuItemEndString = "対回観測を終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiPageManager";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">共通データ</param>
        public TsuikaiPageManager(TsuikaiData data)
        {
            try
            {
                // The wait cursor covers layout setup and the creation of the first page form.
                Cursor.Current = Cursors.WaitCursor;

                m_Data = data;
                // This back reference must be set before Init runs, because page forms built there
                // receive m_Data. AskEndModule also reaches this manager through
                // m_Data.TsuikaiPageForm.
                m_Data.TsuikaiPageForm = this;

                // フォームを初期化
                InitializeComponent();

                // 初期化メソッド
                Init();
            }
            catch (Exception e)
            {
                // The cursor is reset before the error dialog so the dialog does not appear under
                // a wait cursor; finally resets it again in both paths.
                Cursor.Current = Cursors.Default;
                // The exception is shown and not rethrown, so construction still completes,
                // possibly without a start page.
                ExceptionMessage.Show(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // まずは最初に表示する画面を取得
            GetPageInstance(TsuikaiPage.Kubun);

            // 開始ページに移動する
            MoveToTheStartPage((int)TsuikaiPage.Kubun);
        }

        /// <summary>
        /// 画面インスタンスを返す
        /// </summary>
        /// <param name="pageNo">画面番号</param>
        /// <returns>画面のインスタンス</returns>
        internal BaseFormPageManage GetPageInstance(TsuikaiPage pageNo)
        {
            // Every case follows the same lazy pattern. For example, the first call with Measure
            // creates a TsuikaiMeasureForm and passes it to Add, and a second call returns that
            // same object without calling Add again. Each form is therefore added at most once per
            // manager.
            switch (pageNo)
            {
                // 対回観測 区分
                case TsuikaiPage.Kubun:
                    // The null check is what prevents a page from being created and added twice.
                    if (m_TsuikaiKubun == null)
                    {
                        m_TsuikaiKubun = new TsuikaiKubunForm(m_Data);
                        this.Add(m_TsuikaiKubun);
                    }

                    return m_TsuikaiKubun;

                // 対回観測 器械点設置
                case TsuikaiPage.Station:
                    if (m_TsuikaiStation == null)
                    {
                        m_TsuikaiStation = new TsuikaiStationForm(m_Data);
                        this.Add(m_TsuikaiStation);
                    }

                    return m_TsuikaiStation;

                // 対回観測 後視器械点設置
                case TsuikaiPage.HaSetting:
                    if (m_TsuikaiHaSetting == null)
                    {
                        m_TsuikaiHaSetting = new TsuikaiHaSettingForm(m_Data);
                        this.Add(m_TsuikaiHaSetting);
                    }

                    return m_TsuikaiHaSetting;

                //対回観測 観測
                case TsuikaiPage.Measure:
                    if (m_TsuikaiMeasure == null)
                    {
                        m_TsuikaiMeasure = new TsuikaiMeasureForm(m_Data);
                        this.Add(m_TsuikaiMeasure);
                    }

                    return m_TsuikaiMeasure;

                // 対回観測 記録
                case TsuikaiPage.Record:
                    if (m_TsuikaiRecord == null)
                    {
                        m_TsuikaiRecord = new TsuikaiRecordForm(m_Data);
                        this.Add(m_TsuikaiRecord);
                    }

                    return m_TsuikaiRecord;

                // 対回観測 手入力
                case TsuikaiPage.Manual:
                    if (m_TsuikaiManual == null)
                    {
                        m_TsuikaiManual = new TsuikaiManualForm(m_Data);
                        this.Add(m_TsuikaiManual);
                    }

                    return m_TsuikaiManual;

                // 対回観測 結果
                case TsuikaiPage.Result:
                    if (m_TsuikaiResult == null)
                    {
                        m_TsuikaiResult = new TsuikaiResultForm(m_Data);
                        this.Add(m_TsuikaiResult);
                    }

                    return m_TsuikaiResult;

                // 対回観測 道路：作業結果
                case TsuikaiPage.RmSetting:
                    if (m_TsuikaiRmSetting == null)
                    {
                        m_TsuikaiRmSetting = new TsuikaiRmSettingForm(m_Data);
                        this.Add(m_TsuikaiRmSetting);
                    }

                    return m_TsuikaiRmSetting;
            }

            // A value that matches no case falls back to the Kubun page. That page is non-null
            // once Init has run, because Init requests Kubun first.
            return m_TsuikaiKubun;
        }

        /// <summary>
        /// メッセージを表示しメニューを終了する
        /// </summary>
        /// <param name="bMode">画面表示切替のモード (true:初期画面に遷移 / false:計算実行画面に遷移)</param>
        /// <param name="bInitialForm">true:初期画面から　false：初期画面以外から</param>
        /// <returns>メッセージを返す</returns>
        internal DialogResult AskEndModule(bool bMode, bool bInitialForm)
        {
            // メッセージ用の文字列
            string strMsg = bInitialForm ? 
                Properties.Resources.MessageConfirmEndApp :
                Properties.Resources.MessageConfirmThisMsrEnd;

            // Any result other than Yes leaves the mode and the current page unchanged.
            DialogResult Ret = MesBox.Show(strMsg, MessageBoxIcon.Question);
            if (DialogResult.Yes == Ret)
            {
                // When bMode is false, a Yes answer only returns the result and leaves navigation
                // to the caller.
                if (bMode)
                {
                    // The measure mode is reset before navigating, so the Kubun page is shown with
                    // the selection mode already set.
                    m_Data.MsrMode = MeasureMode.MEASURE_SELECT;
                    // m_Data.TsuikaiPageForm was set to this manager in the constructor, so this
                    // returns the cached Kubun form and creates no new instance.
                    MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
                }
            }

            // The raw dialog result is returned so the caller can tell whether the user confirmed.
            return Ret;
        }
    }
}
