/*
 * Base form that fills a two-column list view with observed values set against their limits,
 * colouring each row light pink when it is over the limit and light blue otherwise. The
 * constructor stores the TsuikaiDBData, gives role names to the base form's generic buttons, and
 * sets the end-menu text and the column headers. OnPageLoad then picks one of three views from
 * ViewType: a single point's setup result (SetKakusaR/L), a paged list of Tsuikai results stepped
 * through m_DispPage with the Prev/Next buttons, or an empty Radial result for HanTuikai. The
 * SetViewCtrl variants set button visibility, m_DispPage and m_MsrTsuikai before SetSetKakusa or
 * SetTuiKakusa clears and refills the list. Whether CurrentTsuikaiNum is zero decides the labels,
 * the OK button type and what the end menu does.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class BaseTsuikaiResultForm : BaseFormNextPrev
    {
        /// <summary>
        /// 対回のデータ
        /// </summary>
        private TsuikaiDBData m_Data = null;

        /// <summary>
        /// 対回計算結果を保存したかの確認フラグ
        /// </summary>
        private bool m_MsrTsuikai = false;

        /// <summary>
        /// 設置観測結果区分
        /// </summary>
        public BaseTsuikaiResultForm()
        {
        }

        /// <summary>
        /// 対回観測結果区分
        /// </summary>
        public BaseTsuikaiResultForm(TsuikaiDBData data)
        {
            // The order matters here. InitializeComponent creates the controls and captions the
            // base buttons before SetButtonInstance aliases them, and SetListViewTitle reads
            // listView_Data.Width, which exists only after InitializeComponent. Any exception is
            // shown rather than rethrown, so the form object is still returned.
            try
            {
                InitializeComponent();
                m_Data = data;
                SetButtonInstance();
                SetMenuItemEndString();
                SetListViewTitle();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 前区分ボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Event_button_Prev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This check runs before the decrement: if the shown page was the last one,
                // stepping back makes a next page available again. With 3 results on page 2, Next
                // is re-enabled, the page becomes 1, and Prev stays enabled.
                if (m_DispPage + 1 == m_Data.SvyData.ResultData.Count)
                    button_Next.Enabled = true;
                // The pre-decrement moves m_DispPage before indexing. The index stays in range
                // only because Prev is disabled at page 0.
                SetTuiKakusa(m_Data.SvyData.ResultData[--m_DispPage]);
                if (m_DispPage == 0)
                    button_Prev.Enabled = false;
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 次区分ボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Event_button_Next_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This mirrors the Prev handler. Leaving page 0 re-enables Prev, then the page is
                // advanced and shown, and Next is disabled once the page reaches ResultData.Count
                // - 1. With 3 results, pressing Next on page 1 shows page 2 and disables Next.
                if (m_DispPage == 0)
                    button_Prev.Enabled = true;
                SetTuiKakusa(m_Data.SvyData.ResultData[++m_DispPage]);
                if (m_DispPage + 1 == m_Data.SvyData.ResultData.Count)
                    button_Next.Enabled = false;
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 戻るボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_form_ButtonCancel(object sender, System.EventArgs e)
        {
            try
            {
                // The form closes without setting DialogResult, unlike the end menu, which sets
                // Abort.
                this.Close();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private ResultView m_ViewType;
        /// <summary>
        /// ViewType chooses which view OnPageLoad builds, and AddListSetKakusa uses it to pick the
        /// left or right value. It has to be set before the page loads; any value other than the
        /// four handled cases adds no rows.
        /// </summary>
        public ResultView ViewType
        {
            get { return m_ViewType; }
            set { m_ViewType = value; }
        }

        /// <summary>
        /// 表示用のページカウント（対回の場合0始まり）
        /// </summary>
        protected int m_DispPage = 0; // 表示するページ数

        ///////////////////////////////////////////////////////////////////////////
        // override関数
        ///////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// ページロードイベント
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            switch (ViewType)
            {
                case ResultView.SetKakusaR:
                case ResultView.SetKakusaL:
                    // In the setup views, SetViewCtrl(pntData) hides paging, so only the current
                    // point's values are listed.
                    TsuikaiPointData pntData = m_Data.SvyData.GetCurrentData();
                    SetViewCtrl(pntData);
                    SetSetKakusa(pntData);
                    break;
                case ResultView.TuiKakusa:
                    // SetViewCtrl() must run first, because it sets m_DispPage (the remeasured
                    // KanKubun's page, or 0) and m_MsrTsuikai. The SetTuiKakusa call below needs
                    // both, for the page index and for its label and OK-button mode.
                    SetViewCtrl();
                    SetTuiKakusa(m_Data.SvyData.ResultData[m_DispPage]);
                    break;
                case ResultView.HanTuikai:
                    // SetViewCtrlH sets m_MsrTsuikai, so SetTuiKakusa takes the Finish branch
                    // whenever CurrentTsuikaiNum is not 0. The new result has KanKubun set to
                    // Radial, which puts the Hosha text in the title.
                    SetViewCtrlH();
                    TsuikaiResultData result = new TsuikaiResultData();
                    result.KanKubun = TkSurveyType.Radial;
                    SetTuiKakusa(result);
                    break;
            }
        }


        /// <summary>
        /// OnMenuItemEndClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // アプリ終了の確認
                if (m_Data.CurrentTsuikaiNum == 0)
                {
                    // With no Tsuikai measured yet, ending is handed to the edit page form's
                    // AskEndModule. This matches the MenuItemEnd_TsuikaiEdit text chosen in
                    // SetMenuItemEndString.
                    m_Data.TsuikaiEditPageForm.AskEndModule();
                }
                else
                {
                    // Otherwise the user confirms ending this measurement. Yes closes the form
                    // with DialogResult.Abort, a result distinct from the back button's plain
                    // close; No leaves the form open.
                    if (MesBox.Show(Properties.Resources.MessageConfirmThisMsrEnd, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.Abort;
                        this.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストビューにタイトルを設定する。
        /// </summary>
        private void SetListViewTitle()
        {
            // ListView 列見出しの作成
            const double ratio = 0.02;
            const double nameratio_1 = 0.42;

            // To size the columns, 2% of the list width is held back and the rest is split 42/58.
            // At the designer width of 455, mwidth = 455 - 9 = 446, nwidth1 = (int)187.32 = 187
            // and nwidth2 = 259.
            int width = listView_Data.Width;
            int mwidth = width - (int)(width * ratio);
            int nwidth1 = (int)(mwidth * nameratio_1);
            int nwidth2 = mwidth - nwidth1;

            ////////////////////////////////////
            // 列見出し
            ////////////////////////////////////
            listView_Data.AddColumns(Properties.Resources.SettingItems, nwidth1);
            listView_Data.AddColumns(Properties.Resources.ObsrvAndLimit, nwidth2);
        }

        /// <summary>
        /// 対回メニューの終了メニューの文字列設定
        /// </summary>
        private void SetMenuItemEndString()
        {
            // This uses the same CurrentTsuikaiNum == 0 test as OnMenuItemEndClick and
            // SetTuiKakusa, so the menu text, the menu action and the labels stay in step.
            if (m_Data.CurrentTsuikaiNum == 0)
            {
                MenuItemEndString = Properties.Resources.MenuItemEnd_TsuikaiEdit;
            }
            else
            {
                MenuItemEndString = Properties.Resources.MenuItemEnd_TsuikaiMsr;
            }
        }

        /// <summary>
        /// リストビューに対回結果データをセットする。
        /// </summary>
        /// <param name="result"></param>
        private void AddListTuiKakusa(TsuikaiResultData result)
        {
            // Rows are added in a fixed order and coloured by position, so Items[0] to Items[4]
            // match these rows only because SetTuiKakusa clears the list first. Each cell reads
            // value/limit: 12 and 20 give "12″/20″", and a null on either side shows "--".
            string dataStr = CnvAnglItem(result.Baikakusa, result.LimitBaikakusa);
            listView_Data.AddList(new object[] { Properties.Resources.Baikakusa, dataStr});
            listView_Data.Items[0].BackColor = GetItemColor(result.OverBaikakusa);

            dataStr = CnvAnglItem(result.Kansokusa, result.LimitKansokusa);
            listView_Data.AddList(new object[] { Properties.Resources.Kansokusa, dataStr });
            listView_Data.Items[1].BackColor = GetItemColor(result.OverKansokusa);

            dataStr = CnvAnglItem(result.KoudoJosusa, result.LimitKoudoJosusa);
            listView_Data.AddList(new object[] { Properties.Resources.KodoJosuusa, dataStr });
            listView_Data.Items[2].BackColor = GetItemColor(result.OverKoudoJosusa);

            // The fourth row is a distance, so it goes through the distance formatter instead of
            // the angle one.
            dataStr = CnvDstnItem(result.SetkanKakusa, result.LimitSetkanKakusa);
            listView_Data.AddList(new object[] { Properties.Resources.SetkanKakusa, dataStr });
            listView_Data.Items[3].BackColor = GetItemColor(result.OverSetkanKakusa);

            dataStr = CnvAnglItem(result.Hkakusa, result.LimitHkakusa);
            listView_Data.AddList(new object[] { Properties.Resources.HKakusa, dataStr });
            listView_Data.Items[4].BackColor = GetItemColor(result.OverHkakusa);
        }

        /// <summary>
        /// リストビューに設置観測結果データをセットする。
        /// </summary>
        /// <param name="pntData"></param>
        private void AddListSetKakusa(TsuikaiPointData pntData)
        {
            // 左右視準差は表示中の面（右または左）のもの
            bool left = (ViewType == ResultView.SetKakusaL);
            // The setup view has three rows. Only the first switches between the L and R value and
            // over-flag, chosen from ViewType; both share one limit.
            string dataStr = CnvDstnItem(left ? pntData.SetnaiKakusaL : pntData.SetnaiKakusaR, pntData.LimitSetnaiKakusa);
            listView_Data.AddList(new object[] { Properties.Resources.SetnaiKakusa, dataStr });
            listView_Data.Items[0].BackColor = GetItemColor(left ? pntData.OverSetnaiKakusaL : pntData.OverSetnaiKakusaR);

            dataStr = CnvDstnItem(pntData.SetkanKakusa, pntData.LimitSetkanKakusa);
            listView_Data.AddList(new object[] { Properties.Resources.SetkanKakusa, dataStr });
            listView_Data.Items[1].BackColor = GetItemColor(pntData.OverSetkanKakusa);

            dataStr = CnvAnglItem(pntData.KoudoJosu, pntData.LimitKoudoJosu);
            listView_Data.AddList(new object[] { Properties.Resources.KodoJosuusa, dataStr });
            listView_Data.Items[2].BackColor = GetItemColor(pntData.OverKoudoJosu);
        }

        /// <summary>
        /// 画面の表示の制御をおこなう
        /// </summary>
        /// <param name="pntData"></param>
        private void SetViewCtrl(TsuikaiPointData pntData)
        {
            // 表示制御
            labelTopMessage.Text = Properties.Resources.FormTitle_1TsuikaiWarnigNormal;
            labelTopMessage.Text += pntData.PointName;
            labelBtmMessage.Text = Properties.Resources.GoToNextStep;

            // In the setup view, Delete is shown and Add is hidden. Cancel and paging are hidden
            // as well, since only one point's values are listed.
            button_Delete.Visible = true;
            button_Add.Visible = false;
            button_Remsr.Enabled = pntData.IsReMeasure();

            // ButtonCancelを非表示にする
            ButtonCancel.Visible = false;

            // 前区分ボタン、次区分ボタン
            button_Prev.Visible = false;
            button_Next.Visible = false;
        }

        /// <summary>
        /// 画面の表示の制御をおこなう
        /// </summary>
        private void SetViewCtrl()
        {
            // ボタンの表示制御に必要な値の算出
            int EndTnum = m_Data.GetEndTsuikai();
            // m_MsrTsuikai is true when the Tsuikai number from GetEndTsuikai equals HTsuikaiNum
            // of the first parameter entry, and SetTuiKakusa then uses the Finish mode.
            // TsuikaiPrmList must have at least one entry here.
            m_MsrTsuikai = (EndTnum == m_Data.SvyData.TsuikaiPrmList[0].HTsuikaiNum);

            // 表示制御
            button_Add.Visible = (m_Data.CurrentTsuikaiNum == 1 && m_Data.MsrMode == MeasureMode.Normal);
            // Add was just made visible only in Normal mode on Tsuikai 1. Delete is never shown in
            // this view.
            button_Delete.Visible = false;

            // ButtonCancelを1対回未観測の時だけ表示する
            ButtonCancel.Visible = m_Data.CurrentTsuikaiNum == 0;

            // Once a Tsuikai has been measured, OK, Remeasure and Info are shown and Cancel is
            // hidden. Before that, only Cancel is offered.
            ButtonOK.Visible = m_Data.CurrentTsuikaiNum != 0;
            button_Remsr.Visible = m_Data.CurrentTsuikaiNum != 0;
            button_info.Visible = m_Data.CurrentTsuikaiNum != 0;

            // The map icon is suppressed before the first Tsuikai.
            MapTsIcon = m_Data.CurrentTsuikaiNum == 0 ? MapTsType.Nothing : MapTsType.MapTs;

            // 表示する結果データがない場合
            if (m_Data.SvyData.ResultData.Count == 1)
            {
                // A single result needs no paging, so both paging buttons are hidden and page 0 is
                // shown.
                button_Prev.Visible = false;
                button_Next.Visible = false;
                m_DispPage = 0;
            }
            else // 結果データが存在する場合
            {
                // In remeasure mode, the starting page is the first TsuikaiPrmList entry whose
                // KanKubun matches the one being remeasured. If none matches, m_DispPage keeps its
                // earlier value. For example, entries [Traverse, Radial] with a Radial remeasure
                // start at page 1, which OnPageLoad then uses as the ResultData index.
                if (m_Data.MsrMode == MeasureMode.ReMsrTsuikai)
                {
                    ////////////////////////////////////
                    // 再測定の場合
                    ////////////////////////////////////
                    for (int i = 0; i < m_Data.SvyData.TsuikaiPrmList.Count; i++)
                    {
                        if (m_Data.SvyData.TsuikaiPrmList[i].KanKubun == m_Data.TsuikaiPrm.KanKubun)
                        {
                            m_DispPage = i;
                            break;
                        }
                    }
                }
                else
                {
                    ////////////////////////////////////
                    // 通常の場合
                    ////////////////////////////////////
                    m_DispPage = 0;
                }
                button_Prev.Visible = true;
                button_Next.Visible = true;
                // The paging state follows from the chosen page: Prev is off on page 0, and Next
                // is off on the last TsuikaiPrmList entry. With 3 entries on page 1, both are
                // enabled.
                button_Prev.Enabled = (m_DispPage != 0);
                button_Next.Enabled = !(m_DispPage + 1 == m_Data.SvyData.TsuikaiPrmList.Count);
            }
        }

        /// <summary>
        /// 画面の表示の制御をおこなう
        /// </summary>
        private void SetViewCtrlH()
        {
            // For the HanTuikai view, forcing m_MsrTsuikai to true makes SetTuiKakusa use the
            // Finish labels and OK type whenever CurrentTsuikaiNum is not 0. Add is shown; Delete,
            // Cancel and paging are hidden.
            m_MsrTsuikai = true;
            button_Add.Visible = true;
            button_Delete.Visible = false;
            ButtonCancel.Visible = false;
            button_Prev.Visible = false;
            button_Next.Visible = false;
        }

        /// <summary>
        /// 距離のデータをリストビューに表示するためのデータを作成する。
        /// </summary>
        /// <param name="kakusa"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private string CnvDstnItem(int? kakusa, int? limit)
        {
            // Value and limit are joined as value/limit, each formatted by CnvDstnString.
            return CnvDstnString(kakusa, DataType.Data) + "/" +
                   CnvDstnString(limit, DataType.Limit);

        }

        /// <summary>
        /// 距離の文字列をリストビューに表示するためのデータを作成する。
        /// </summary>
        /// <returns></returns>
        private string CnvDstnString(int? obsData, DataType Type)
        {
            // 距離の単位
            string dunit = "mm";
            string result = string.Empty;

            if (obsData.HasValue)
            {
                ////////////////////////////////////
                // データ値の場合（以下のリミットも含む）
                ////////////////////////////////////
                if (Type == DataType.Data)
                {
                    // NoSeparator stays true when a value is at or above the display bound (10000
                    // when MeterUnit is 0.0001, 1000 otherwise), and such values print as "***"
                    // instead of a number.
                    bool NoSeparator = true;
                    if (m_Data.MeterUnit == 0.0001)
                    {
                        ////////////////////////////////////
                        // フィート入力の場合
                        ////////////////////////////////////
                        if (obsData < 10000)
                        {
                            // フィートの入力可能範囲は+-10,000となるため、
                            // 入力可能範囲の-10,000から10,000の範囲とした。
                            NoSeparator = false;
                            // Below 10 there is only one digit, so "0." is put in front and 5
                            // gives "0.5mm". From 10 up, the last digit is split off as the
                            // decimal, so 1234 gives "123.4mm".
                            if (obsData < 10)
                            {
                                ////////////////////////////////////
                                // フィートで0.0001未満の時
                                ////////////////////////////////////
                                result = "0." + obsData.ToString();
                            }
                            else
                            {
                                ////////////////////////////////////
                                // フィートの入力が可能な場合
                                ////////////////////////////////////
                                result = obsData.ToString();
                                // 下位1桁はmmになることは確定しているので小数点編集を行う
                                result = result.Insert(result.Length - 1, ".");
                            }
                            result += dunit;
                        }
                    }
                    else
                    {
                        ////////////////////////////////////
                        // メートル入力の場合
                        ////////////////////////////////////
                        if (obsData < 1000)
                        {
                            ////////////////////////////////////
                            // メートルで1mm未満の時
                            ////////////////////////////////////
                            NoSeparator = false;
                            // For example, 500 gives "500mm", while 1000 or more falls through to
                            // "***".
                            result = obsData.ToString() + dunit;
                        }
                    }

                    if (NoSeparator)
                    {
                        ////////////////////////////////////
                        // メートルで1mm以上の時
                        //  またはフィートで0.0001m以上の時
                        ////////////////////////////////////
                        result = "***";
                    }
                }
                else
                {
                    ////////////////////////////////////
                    // リミット値の場合
                    ////////////////////////////////////
                    result = obsData.ToString();
                    // Limits are never replaced by "***". When MeterUnit is 0.0001, the last digit
                    // is split off in the same way, so 50 gives "5.0mm".
                    if (m_Data.MeterUnit == 0.0001)
                    {
                        ////////////////////////////////////
                        // フィートで入力した場合フィートで表示する
                        ////////////////////////////////////
                        // 下位1桁はmmになることは確定しているので小数点編集を行う
                        result = result.Insert(result.Length - 1, ".");
                    }
                    result += dunit;
                }
            }
            else
            {
                // A null value or limit shows "--".
                result = "--";
            }

            return result;
        }

        /// <summary>
        /// 角度のデータをリストビューに表示するためのデータを作成する。
        /// </summary>
        /// <param name="kakusa"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private string CnvAnglItem(int? kakusa, int? limit)
        {
            // Value and limit are joined as value/limit, each formatted by CnvAnglString.
            return CnvAnglString(kakusa, DataType.Data) + "/" +
                   CnvAnglString(limit, DataType.Limit);
        }

        /// <summary>
        /// 角度の文字列をリストビューに表示するためのデータを作成する。
        /// </summary>
        /// <returns></returns>
        private string CnvAnglString(int? obsData, DataType Type)
        {
            // 単位
            string Second = "″";
            string result = string.Empty;

            if (obsData.HasValue)
            {
                ////////////////////////////////////
                // データ値の場合（以下のリミットも含む）
                ////////////////////////////////////
                if (Type == DataType.Data)
                {
                    // Values of 1000 or more print "***", and 45 prints "45″". Limits print at any
                    // size, and null gives "--".
                    if (obsData < 1000)
                    {
                        result = obsData.ToString() + Second;
                    }
                    else
                    {
                        result = "***";
                    }
                }
                else
                {
                    ////////////////////////////////////
                    // リミット値の場合
                    ////////////////////////////////////
                    result = obsData.ToString() + Second;
                }
            }
            else
            {
                result = "--";
            }

            return result;
        }

        /// <summary>
        /// リミットオーバーの場合の項目の背景色を取得する。
        /// </summary>
        /// <param name="over"></param>
        /// <returns></returns>
        private System.Drawing.Color GetItemColor(bool over)
        {
            // Light blue marks a value within its limit; light pink marks one over it.
            var result = System.Drawing.Color.LightBlue;
            if (over)
            {
                result = System.Drawing.Color.LightPink;
            }

            return result;
        }

        /// <summary>
        /// 設置観測結果画面用のViewを表示する。
        /// </summary>
        /// <param name="pntData"></param>
        protected void SetSetKakusa(TsuikaiPointData pntData)
        {
            // ButtonOkタイプの設定
            ButtonOKType = ButtonOKType.Next;
            // リストの内容をクリア
            listView_Data.Items.Clear();
            // 結果のリストを作成する
            AddListSetKakusa(pntData);
        }
        /// <summary>
        /// 対回結果画面用のViewを表示する。
        /// </summary>
        protected void SetTuiKakusa(TsuikaiResultData result)
        {
            // ボタンのタイプ、ラベル文字を設定
            if (m_Data.CurrentTsuikaiNum == 0)
            {
                // There are three title modes. Before any Tsuikai, the survey-result title is used
                // with Record. While measuring, the current number is prefixed to the title with
                // Next. Once m_MsrTsuikai is set, the title has no number and goes with Finish.
                labelTopMessage.Text = Properties.Resources.ResultSurveyTsuikai;
                labelBtmMessage.Text = "";
                ButtonOKType = ButtonOKType.Record;
            }
            else
            {
                if (m_MsrTsuikai == false)
                {
                    // For example, CurrentTsuikaiNum 2 gives "2" followed by the
                    // FormTitle_TsuikaiNormal text.
                    labelTopMessage.Text = m_Data.CurrentTsuikaiNum +
                        Properties.Resources.FormTitle_TsuikaiNormal;
                    labelBtmMessage.Text = Properties.Resources.GoToNextStep;
                    ButtonOKType = ButtonOKType.Next;
                }
                else
                {
                    labelTopMessage.Text = Properties.Resources.FormTitle_TsuikaiNormal;
                    labelBtmMessage.Text = Properties.Resources.GoToAppEnd;
                    ButtonOKType = ButtonOKType.Finish;
                }
            }
            // The survey kind is appended in parentheses. A KanKubun other than Traverse, Brder or
            // Radial leaves "()".
            labelTopMessage.Text += "(";
            switch (result.KanKubun)
            {
                case TkSurveyType.Traverse:
                    labelTopMessage.Text += Properties.Resources.Takaku;
                    break;
                case TkSurveyType.Brder:
                    labelTopMessage.Text += Properties.Resources.Kyokai;
                    break;
                case TkSurveyType.Radial:
                    labelTopMessage.Text += Properties.Resources.Hosha;
                    break;
            }
            labelTopMessage.Text += ")";

            // 再測ボタンの有効可無
            button_Remsr.Enabled = result.IsReMeasure();
            // リストの内容を一旦クリア
            listView_Data.Items.Clear();
            // 結果のリストを作成する
            AddListTuiKakusa(result);
        }

        /// <summary>
        /// The base form's generic buttons get role names: First is Remeasure, Second Info, Third
        /// Delete and Fourth Add, matching the captions set in InitializeComponent. The
        /// view-control methods use only these names, so this has to run before OnPageLoad.
        /// </summary>
        private void SetButtonInstance()
        {
            button_Add = button_Fourth;
            button_info = button_Second;
            button_Delete = button_Third;
            button_Remsr = button_First;
        }

        /// <summary>
        /// The designer hooks these private handlers, which forward to the Event_ methods.
        /// </summary>
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_button_Prev_Click(sender, e);
        }

        private void button_Next_Click(object sender, System.EventArgs e)
        {
            Event_button_Next_Click(sender, e);
        }

        private void form_ButtonCancel(object sender, System.EventArgs e)
        {
            Event_form_ButtonCancel(sender, e);
        }

        ///////////////////////////////////////////////////////////////////////////
        // 内部型
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// データの属性を定義する型
        /// </summary>
        private enum DataType
        {
            /// <summary>実際の観測値</summary>
            Data,
            /// <summary>リミット値</summary>
            Limit
        };

        ///////////////////////////////////////////////////////////////////////////
        // デザイナ
        ///////////////////////////////////////////////////////////////////////////
        private BaseButton button_Delete;
        /// <summary>
        /// These role buttons are not created in InitializeComponent; SetButtonInstance points them
        /// at the base class's buttons.
        /// </summary>
        private BaseButton button_Add;
        private BaseButton button_Remsr;
        private BaseButton button_info;
        private System.ComponentModel.IContainer components;
        private Label labelBtmMessage;
        protected Label labelTopMessage;
        private TSControl tsControl;
        protected BaseButton button_Next;
        protected BaseButton button_Prev;
        protected BaseListView listView_Data;

        /// <summary>
        /// The components container holds the list view and the TSControl, and it is released
        /// before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This creates the labels, list view, paging buttons and TSControl and places them on
        /// panel_Top. It also captions the base form's four generic buttons, hides the base button
        /// panels, and hooks the Prev, Next and Cancel handlers, all with layout suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelBtmMessage = new Label();
            this.listView_Data = new BaseListView(this.components);
            this.labelTopMessage = new Label();
            this.button_Next = new BaseButton();
            this.button_Prev = new BaseButton();
            this.tsControl = new TSControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // button_First
            //
            this.button_First.Text = "再測";
            this.button_First.Visible = true;
            //
            // button_Second
            //
            this.button_Second.Text = "点情報";
            this.button_Second.Visible = true;
            //
            // button_Third
            //
            this.button_Third.Text = "点削除";
            this.button_Third.Visible = true;
            //
            // button_Fourth
            //
            this.button_Fourth.Text = "点追加";
            this.button_Fourth.Visible = true;
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.button_Next);
            this.panel_Top.Controls.Add(this.button_Prev);
            this.panel_Top.Controls.Add(this.listView_Data);
            this.panel_Top.Controls.Add(this.labelBtmMessage);
            this.panel_Top.Controls.Add(this.labelTopMessage);
            this.panel_Top.Size = new System.Drawing.Size(543, 277);
            //
            // panel_Bottom
            //
            this.panel_Bottom.Location = new System.Drawing.Point(0, 234);
            this.panel_Bottom.Size = new System.Drawing.Size(543, 40);
            //
            // panel_Button
            //
            this.panel_Button.Location = new System.Drawing.Point(3, 237);
            this.panel_Button.Visible = false;
            //
            // panel_ButtonOK
            //
            this.panel_ButtonOK.Location = new System.Drawing.Point(382, 277);
            this.panel_ButtonOK.Visible = false;
            //
            // labelBtmMessage
            //
            this.labelBtmMessage.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelBtmMessage.Location = new System.Drawing.Point(5, 158);
            this.labelBtmMessage.Name = "labelBtmMessage";
            this.labelBtmMessage.Size = new System.Drawing.Size(232, 20);
            this.labelBtmMessage.TabIndex = 10;
            //
            // listView_Data
            //
            this.listView_Data.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView_Data.Location = new System.Drawing.Point(8, 53);
            this.listView_Data.Name = "listView_Data";
            this.listView_Data.SelectMode = false;
            this.listView_Data.Size = new System.Drawing.Size(455, 125);
            this.listView_Data.TabIndex = 0;
            this.listView_Data.UseCompatibleStateImageBehavior = false;
            this.listView_Data.View = View.Details;
            //
            // labelTopMessage
            //
            this.labelTopMessage.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelTopMessage.Location = new System.Drawing.Point(12, 19);
            this.labelTopMessage.Name = "labelTopMessage";
            this.labelTopMessage.Size = new System.Drawing.Size(232, 20);
            this.labelTopMessage.TabIndex = 11;
            //
            // button_Next
            //
            this.button_Next.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.button_Next.ImagePosition = ImagePosition.Left;
            this.button_Next.Location = new System.Drawing.Point(382, 194);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(72, 26);
            this.button_Next.TabIndex = 9;
            this.button_Next.Text = "次区分>>";
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            //
            // button_Prev
            //
            this.button_Prev.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.button_Prev.ImagePosition = ImagePosition.Left;
            this.button_Prev.Location = new System.Drawing.Point(304, 194);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(72, 26);
            this.button_Prev.TabIndex = 8;
            this.button_Prev.Text = "<<前区分";
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            //
            // tsControl
            //
            this.tsControl.VA0Direction = AngleV0Direction.Zenith;
            //
            // BaseTsuikaiResultForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Next;
            this.ClientSize = new System.Drawing.Size(544, 272);
            this.HelpContents = "msrdata_tsuikai_result";
            this.MapTsIcon = MapTsType.MapTs;
            this.MenuItemEndString = "この観測の終了";
            this.MenuItemEndVisible = true;
            this.Name = "BaseTsuikaiResultForm";
            this.PanelBottom = false;
            this.Text = "対回観測";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
