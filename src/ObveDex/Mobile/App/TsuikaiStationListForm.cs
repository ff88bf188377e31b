/*
 * Shows the instrument stations of a set-observation dataset in a two-column list and leads the
 * user from a selected station to its edit, point-list, map and difference-result pages. Every
 * page works on the TsuikaiDBData passed to the constructor: handlers write the selected row into
 * its CurrentStatonNo, then ask its TsuikaiEditPageForm for the target page. The station list is
 * read from the data center in the constructor, shown in OnPageLoad, and read again after a
 * delete. The four base-class buttons get named aliases in SetButtonInstance and are enabled only
 * while a row is selected.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 対回観測 器械点一覧クラス
    /// </summary>
    internal sealed partial class TsuikaiStationListForm : BaseFormNextPrev
    {
        #region メンバ変数

        /// <summary>
        /// Shared with the other pages of the module; the station list kept here is what the list
        /// view rows are built from, index for index.
        /// </summary>
        private TsuikaiDBData m_Data;            // 対回観測のデータ
        /// <summary>
        /// Nonzero only between a click on the point-info button and the next activation, so
        /// OnActivated can tell that this page is being returned to from there.
        /// </summary>
        private int m_StationCount;              // 器械点数

        /// <summary>
        /// Read only when m_StationCount is nonzero, so a true value set at another time waits
        /// until the next return from the point-info page.
        /// </summary>
        private bool m_UpdView;                  // 表示更新

        #endregion

        #region プロパティ

        /// <summary>
        /// 表示更新
        /// </summary>
        public bool UpdView
        {
            set { m_UpdView = value; }
            get { return m_UpdView; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 対回観測 器械点一覧クラスのデフォルトコンストラクタ
        /// </summary>
        public TsuikaiStationListForm(TsuikaiDBData data)
        {
            try
            {
                // The designer code must run first, because SetButtonInstance and IniListView use
                // the buttons and list view it creates.
                InitializeComponent();

                m_Data = data;

                // ボタンのインスタンスを設定
                SetButtonInstance();

                // リストビュー 初期化
                IniListView();

                // リストの取得
                m_Data.TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(m_Data.DataCenter);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region ボタンイベント

        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void Event_button_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // Any value below zero means no row is selected, and then nothing is asked or
                // deleted.
                int index = listView_Data.GetSelectedIndex();

                if (index >= 0)
                {
                    // 器械点を削除しますか？
                    if (MesBox.Show(Properties.Resources.MessageConfirmDeleteStationOne, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Row index equals list index because SetListView adds rows in list order.
                        if (TsuikaiDataControl.DeleteTsuikaiStaion(m_Data.DataCenter, m_Data.TsuikaiStationList[index]))
                        {
                            // The list is read again from the data center rather than trimmed in
                            // memory, and the rebuild that follows also disables the buttons,
                            // since the cleared view has no selection.
                            m_Data.TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(m_Data.DataCenter);
                            SetListView();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 編集ボタン
        /// </summary>
        private void Event_button_Edit_Click(object sender, EventArgs e)
        {
            m_Data.CurrentStatonNo = listView_Data.GetSelectedIndex();
            this.MoveToThePage(m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.StationEdit));
        }

        /// <summary>
        /// 点番号一覧ボタン
        /// </summary>
        private void Event_button_Info_Click(object sender, EventArgs e)
        {
            // Records the count before leaving so that OnActivated can spot a different station
            // count on return and rebuild the list.
            m_StationCount = m_Data.TsuikaiStationList.Count;

            m_Data.CurrentStatonNo = listView_Data.GetSelectedIndex();
            this.MoveToThePage(m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.PointList));
        }

        /// <summary>
        /// 成果計算ボタン
        /// </summary>
        private void Event_button_Result_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CurrentStatonNo = listView_Data.GetSelectedIndex();
                // With no row selected the index is -1, so this lookup throws and the catch below
                // reports the error.
                m_Data.TsuikaiRawDataList = TsuikaiDataControl.GetTsuikaiPointList(m_Data.DataCenter, m_Data.TsuikaiStationList[m_Data.CurrentStatonNo]);

                // A fresh object is built on every click, so results from a station chosen earlier
                // do not carry over.
                m_Data.SvyData = new TsuikaiSvyData();

                // プロジェクトに保存されているパラメータ読込
                m_Data.SetupPrmListFromDB();

                // 現在選択中の器械点の観測データ取得
                m_Data.SetupSvyDatafromDB();

                // Set differences are computed for each observed point using the first parameter
                // set; the across-set difference below is computed only after this loop has
                // finished.
                for (int i = 0; i < m_Data.SvyData.PointData.Count; i++)
                {
                    // 回観測の較差計算
                    m_Data.SvyData.CalSetKakusa(m_Data.SvyData.TsuikaiPrmList[0], m_Data.MeterUnit, m_Data.SvyData.PointData[i]);
                }

                // 対回観測の較差計算
                m_Data.SvyData.CalTuiKakusa(m_Data.SvyData.TsuikaiPrmList[0].HTsuikaiNum, m_Data.MeterUnit);

                // 較差
                BaseTsuikaiResultForm p = (BaseTsuikaiResultForm)m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.EditResult);
                // Tells the shared result page to open on the across-set difference view.
                p.ViewType = ResultView.TuiKakusa;

                this.MoveToThePage(p);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 前へボタン
        /// </summary>
        private void Event_button_Prev_Click(object sender, EventArgs e)
        {
            try
            {
                this.CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械点一覧 行選択イベント
        /// </summary>
        private void Event_listView_Data_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool enable = (listView_Data.GetSelectedIndex() >= 0);

                SetButtonEnable(enable);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 較差ボタン クリック
        /// </summary>
        private void button_Result_Click(object sender, EventArgs e)
        {
            // The wrappers below only forward to the Event_ methods, which hold the actual work.
            Event_button_Result_Click(sender, e);
        }

        /// <summary>
        /// 削除ボタン クリック
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            Event_button_Delete_Click(sender, e);
        }

        /// <summary>
        /// 編集ボタン クリック
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_button_Edit_Click(sender, e);
        }

        /// <summary>
        /// 点情報ボタン クリック
        /// </summary>
        private void button_Info_Click(object sender, EventArgs e)
        {
            Event_button_Info_Click(sender, e);
        }

        /// <summary>
        /// 前へボタン クリック
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_button_Prev_Click(sender, e);
        }

        /// <summary>
        /// 地図ボタン クリック
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The OK button of the base form is labelled as the map button by SetButtonInstance,
            // so OK opens the map.
            OnButtonMapClicked();
        }

        /// <summary>
        /// 器械点一覧 行選択
        /// </summary>
        private void listView_Data_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_listView_Data_SelectedIndexChanged(sender, e);
        }

        #endregion

        #region 共通処理

        /// <summary>
        /// ページ内容の読み込みイベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first; the list is then built from the station list the
                // constructor read.
                base.OnPageLoad();

                // リスト初期化
                SetListView();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 起動時の処理
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // 点情報画面から戻ってきた場合の処理
                if (m_StationCount > 0)
                {
                    // For example, 5 stations when leaving and 4 now means a station was removed
                    // elsewhere, so the rows are rebuilt; an equal count rebuilds only if UpdView
                    // was set.
                    if (m_StationCount != m_Data.TsuikaiStationList.Count || m_UpdView)
                    {
                        SetListView();
                    }

                    // Both markers are cleared so that later activations do not rebuild the list
                    // again.
                    m_StationCount = 0;
                    m_UpdView = false;
                }

                listView_Data.Focus();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニュー 終了
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                m_Data.TsuikaiEditPageForm.AskEndModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 地図表示ボタン押下時の処理
        /// </summary>
        protected internal override void OnButtonMapClicked()
        {
            try
            {
                // Without a selection the last row is used, for example index 2 when three rows
                // are shown; an empty list gives -1.
                m_Data.CurrentStatonNo = listView_Data.GetSelectedIndex() >= 0 ? listView_Data.GetSelectedIndex() : listView_Data.Items.Count - 1;
                this.MoveToThePage(m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.Map));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストビュー 初期化処理
        /// </summary>
        private void IniListView()
        {
            // 表示領域の中の水平方向スクロールバーの領域は、
            // 横幅の計算対象からハズす必要がある
            int lwidth = listView_Data.ClientSize.Width - Common.Win32API.ScrollBarWidth;
            // The integer split gives any odd pixel to the second column, for example a usable
            // width of 601 gives 300 and 301.
            int colWidth1 = lwidth / 2;
            int colWidth2 = lwidth - colWidth1;

            // 外部ファイルからのカラムヘッダを取得・カラムヘッダ追加
            listView_Data.AddColumns(Properties.Resources.StationPointName, colWidth1);
            listView_Data.AddColumns(Properties.Resources.BsPointName, colWidth2);
        }

        /// <summary>
        /// リストビューのデータ表示
        /// </summary>
        private void SetListView()
        {
            // Clearing first keeps rows from doubling when the list is shown again.
            listView_Data.Items.Clear();

            // A null list leaves the view empty but still runs the button reset below.
            if (m_Data.TsuikaiStationList != null)
            {
                for (int i = 0; i < m_Data.TsuikaiStationList.Count; i++)
                {
                    // The first column shows the instrument point name and the second the
                    // backsight point name, matching the headers added in IniListView.
                    listView_Data.AddList(new object[]{
                                                         m_Data.TsuikaiStationList[i].InstrumentName,
                                                         m_Data.TsuikaiStationList[i].BackSightName
                                     });
                }
            }

            // ボタンの制御を更新
            SetButtonEnable(false);
        }


        /// <summary>
        /// ボタンのイネーブル制御
        /// </summary>
        /// <param name="enable"></param>
        private void SetButtonEnable(bool enable)
        {
            // The four buttons are switched together, so each of them is usable only while a row
            // is selected.
            button_Delete.Enabled = enable;     // 削除
            button_Edit.Enabled = enable;       // 編集
            button_Info.Enabled = enable;       // 点情報
            button_Result.Enabled = enable;     // 成果表示
        }


        /// <summary>
        /// ボタンのインスタンスを設定
        /// </summary>
        private void SetButtonInstance()
        {
            // The designer gives the base-class buttons their captions and click handlers; these
            // aliases let the rest of the class refer to them by role.
            button_Result = button_First;
            button_Delete = button_Second;
            button_Edit = button_Third;
            button_Info = button_Fourth;
            ButtonOK.Text = Properties.Resources.Map;
        }

        #endregion
    }
}
