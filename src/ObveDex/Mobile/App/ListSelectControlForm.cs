/*
 * A list form that shows the coordinates of the control job, lets the user pick one row and adds
 * it as a new coordinate record. OnPageLoad loads ListCoord through
 * CoordinateControl.GetCoordinateListFromControlJob, and OnAddAllList rebuilds ListAll from
 * ListCoord according to the type flags of the sort settings, then sorts and filters it. On OK,
 * the selected row's CoordBase goes through CheckData, which looks for stored points with the same
 * name and may ask for a new name through InputEditPTCoordinateForm. AddToRecord then writes it to
 * the database, keeps the stored result in SurveyCoordinate and logs it. ButtonOK_Click and
 * ButtonCancel_Click let the caller react before the form closes.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 図根点リストから値を選択する画面クラス
    /// </summary>
    public sealed partial class ListSelectControlForm : BaseListForm
    {
        /// <summary>コントロールポイントリスト</summary>
        private System.Collections.Generic.List<DbCoordinate> m_ListCoord =
            new System.Collections.Generic.List<DbCoordinate>();
        
        /// <summary>デフォルトコンストラクタ</summary>
        private ListSelectControlForm()
        {
            // Only the designer controls are built; no DataCenter is passed to the base.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListSelectControlForm(DataCenter instance)
            : base(instance)
        {
            try
            {
                // Exceptions during setup are shown rather than thrown, so construction can finish
                // with the list view only partly set up.
                this.InitializeComponent();

                this.InitListView();
                // The search type is set after the list view is initialised.
                this.SearchPointType = CoordSelectModule.Type.AllPointControl;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>OKボタンをクリックしたとき発生するイベント</summary>
        public event EventHandler ButtonOK_Click;

        /// <summary>Cancelボタンをクリックしたとき発生するイベント</summary>
        public event EventHandler ButtonCancel_Click;
        #region event処理

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_SortSettings_Click(object sender, EventArgs e)
        {
            this.Event_SortSettings_Click(sender, e);
        }
        #endregion

        #region OnイベントHandler
        /// <summary>
        /// [OKボタン]クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 選択された値をイベントハンドラを通して返す
                CoordinateAllList selectData = null;

                // A negative index or one past ListAll leaves selectData null, which leads to the
                // selection warning below.
                int selectedIndex = this.virtualListView.GetSelectedIndex();
                if (0 <= selectedIndex && selectedIndex < this.ListAll.Count)
                {
                    selectData = this.ListAll[selectedIndex];
                }

                if (selectData != null)
                {
                    // A refused or cancelled check returns with the form still open, so the user
                    // can pick another row.
                    if (!this.CheckData(selectData.CoordBase))
                    {
                        return;
                    }

                    // The record is written before ButtonOK_Click fires, so subscribers see the
                    // stored SurveyCoordinate.
                    this.AddToRecord(selectData.CoordBase);

                    if (ButtonOK_Click != null)
                    {
                        ButtonOK_Click(sender, e);
                    }

                    // With ShowFlag set the form closes through CloseOK; otherwise it closes
                    // directly.
                    if (this.ShowFlag)
                    {
                        this.CloseOK();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    MesBox.Show(Properties.Resources.WarMes_SelectData, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 登録データのチェックを行う
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <returns>true:登録
        /// false:処理をキャンセルした
        /// </returns>
        private bool CheckData(DbCoordBase data)
        {
            // 指定点名のデータリストを取得する
            System.Collections.Generic.List<SurveyCoordinate> listCoord = CoordinateControl.SearchCoordinateByNameAndType(this.DataCenter.DBConnection, data.PointCtrl.PointName, 0, this.DataCenter.Horizontal.HorizontalID);
            // Existing points are searched by name with type 0 in the current horizontal ID; a
            // null or empty result means no conflict.
            if (listCoord == null || listCoord.Count == 0)
            {
                // 指定点名のデータリストが0個なら登録許可
                return true;
            }

            return this.CompareCoordinate(data, listCoord);
        }

        /// <summary>
        /// 同名点の既存データと登録データを比較する
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <param name="list">同名点のデータリスト</param>
        /// <returns>true:登録
        /// false:処理をキャンセルした
        /// </returns>
        private bool CompareCoordinate(DbCoordBase data, System.Collections.Generic.List<SurveyCoordinate> list)
        {
            // The selected data is converted again on each pass, but every pass returns, so the
            // conversion runs at most once.
            SurveyCoordinate existData;

            // 同名点があれば、登録データと既存データに対して順番に処理を行う
            foreach (SurveyCoordinate item in list)
            {
                // 登録用データへ変換する
                existData = CoordinateControl.ConvertToSurveyCoordinate(data);

                // Only the first same-name point is ever examined, since each branch returns; with
                // three matches, only list[0] is compared. A match by RoundCalc.Equals2D refuses
                // the record.
                if (RoundCalc.Equals2D(existData.Coordinate, item.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MessageConfirmSameCoordinate, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }

                // Yes opens the renaming dialog; any other answer cancels the record.
                System.Windows.Forms.DialogResult dr = MesBox.Show(Properties.Resources.MessageFailRecordSameName, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    // 点名変更の画面へ遷移する
                    using (InputEditPTCoordinateForm editPTCoordForm = new InputEditPTCoordinateForm(DataCenter, existData))
                    {
                        // OKボタンのイベントハンドラを登録
                        editPTCoordForm.ButtonOK_Click += new EventHandler(this.editPTCoordForm_ButtonOK_Click);

                        // 入力ダイアログを表示する
                        if (editPTCoordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // 入力された点名を登録用データに設定
                            data.PointCtrl.PointName = editPTCoordForm.CoordinateList[0].PointName;
                            // The new name is written into data.PointCtrl.PointName, which
                            // AddToRecord then uses as the point name.
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reached only with an empty list, which CheckData already handles before calling
            // here.
            return false;
        }

        /// <summary>
        /// Builds a record of type 0 with DataSource Upload from the selected point, stores it,
        /// converts the returned database row back into SurveyCoordinate, then shows the timed
        /// message and logs the record with an empty string.
        /// </summary>
        private void AddToRecord(DbCoordBase data)
        {
            SurveyCoordinate saveData = new SurveyCoordinate();
            saveData.Coordinate = data.CoordValue;
            saveData.PointName = data.PointCtrl.PointName;
            // A null feature code is stored as an empty string.
            saveData.PointCode = (data.PointCtrl.FCode == null) ? string.Empty : data.PointCtrl.FCode;
            saveData.Type = 0;

            saveData.DataSource = SurveyCoordinate.DataSourceT.Upload;

            DbCoordinate regdata = CoordinateControl.AddToDB_Coordinate(DataCenter, saveData);
            this.SurveyCoordinate = CoordinateControl.ConvertToSurveyCoordinate(regdata);
            MesBoxTimerForm.ShowRecordedMessage();
            BaseInputCoordinateForm.CoordinateLog(DataCenter, saveData, string.Empty);
        }

        /// <summary>
        /// Checks the name typed in the rename dialog; setting BlockClose tells the dialog whether
        /// it may close.
        /// </summary>
        private void editPTCoordForm_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 入力された値を取得する
                InputEditPTCoordinateForm inputForm = (InputEditPTCoordinateForm)sender;
                SurveyCoordinate saveData = inputForm.CoordinateList[0];

                // 指定点名のデータリストを取得する
                System.Collections.Generic.List<SurveyCoordinate> listCoord = CoordinateControl.SearchCoordinateByNameAndType(this.DataCenter.DBConnection, saveData.PointName, saveData.Type, this.DataCenter.Horizontal.HorizontalID);
                // Unlike CheckData, this search uses the entered record's own Type rather than
                // type 0.
                if (listCoord == null || listCoord.Count == 0)
                {
                    // 指定点名のデータリストが0個なら登録許可
                    inputForm.BlockClose = false;
                }
                else
                {
                    // BlockClose is set before the warning, so the dialog stays open for another
                    // name even when the message box is dismissed.
                    inputForm.BlockClose = true;

                    // 同名点があれば登録できない
                    MesBox.Show(Properties.Resources.MessageFailRecordSameName, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [Cancelボタン]クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Subscribers run first, then the form always closes, with no ShowFlag check as on
                // the OK path.
                if (this.ButtonCancel_Click != null)
                {
                    ButtonCancel_Click(sender, e);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [SortSettingsボタン]クリック処理
        /// </summary>
        private void Event_SortSettings_Click(object sender, EventArgs e)
        {
            // Opens the sort settings page and passes this form to it.
            try
            {
                // Sort Settingsページへの遷移
                this.MoveTotheSortPrmPage(this);
            }

            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region ListViewで必要なOnイベントのOverride
        /// <summary>
        /// OnPageLoadメソッドのオーバーライド（ページロード時の処理）
        /// </summary>
        protected sealed override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The wait cursor is reset both in catch and in finally, so the error message box
                // appears with the normal cursor.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // 図根点リストを取得する
                this.ListCoord = ObveDex.Mobile.App.CoordinateControl.GetCoordinateListFromControlJob(this.DataCenter);

                // 選択行リセット
                this.virtualListView.SelectedIndexClear();
            }
            catch (Exception ex)
            {
                // Reset before the message box; the finally block repeats it for the normal path.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                // Runs on both paths, so the wait cursor never outlives the load.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #region プロパティ

        /// <summary>
        /// コントロールポイント情報の設定または取得を行う。
        /// </summary>
        /// <value></value>
        private System.Collections.Generic.List<DbCoordinate> ListCoord
        {
            // OnPageLoad replaces the whole list; OnAddAllList iterates it to build ListAll.
            set
            {
                this.m_ListCoord = value;
            }
            get
            {
                return this.m_ListCoord;
            }
        }
        #endregion

        /// <summary>
        /// OnActivatedメソッドのオーバーライド
        /// </summary>
        protected sealed override void OnActivated()
        {
            // ListViewを更新する
            try
            {
                // The base activation runs first, then the list view is refreshed with a null
                // item.
                base.OnActivated();

                // 指定したSortでソートする。
                this.ListViewSetItem(null);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [AllListリスト]にアイテムを追加する
        /// </summary>
        protected sealed override void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem)
        {
            // ListAll is cleared first, so each call rebuilds the rows from ListCoord instead of
            // appending to earlier ones.
            try
            {
                // Sortの初期化を行なう
                this.ListAll.Clear();

                // One point can produce several rows: a PointType with both the control and
                // benchmark bits set, with UseCC and UseBM both true, is added twice.
                foreach (DbCoordinate data in this.ListCoord)
                {
                    // AllPointsで登録されているすべてのデータをリストに追加する
                    if (sortItem.UseCC)
                    {
                        // 図根点を追加する
                        this.AddAllList(data, PointTypeT.ControlPoint);
                    }
                    // Each flag is tested on its own, so the checks are not exclusive.
                    if (sortItem.UseSS)
                    {
                        // 街区を追加する
                        this.AddAllList(data, PointTypeT.StakeoutPoint);
                    }
                    // Only PointType 0 passes here, and such a point never passes any bit test
                    // above or below.
                    if (sortItem.UseUDF)
                    {
                        // 任意点を追加する
                        this.AddAllListUDF(data);
                    }
                    // Benchmark points are matched by their bit in PointType.
                    if (sortItem.UseBM)
                    {
                        // 水準点を追加する
                        this.AddAllList(data, PointTypeT.BenchMarkPoint);
                    }
                    // The enum value cast to int is used as the bit mask for this type.
                    if (sortItem.UseCP)
                    {
                        // 定点を追加する
                        this.AddAllList(data, (int)CoordSelectModule.Type.AllPointControl);
                    }
                }

                //Sortする
                this.Sort(ListAll, sortItem);

                // The extra check by name or code runs only when one of those filters is on, after
                // sorting.
                if (sortItem.UsePointName || sortItem.UseCode)
                {
                    CheckUseData(ListAll, sortItem);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [AllListリスト]にアイテムを追加する(種類チェックなし）
        /// </summary>
        /// <param name="data">一行のデータの図根点情報</param>
        /// <param name="pointTypeT">追加する種類</param>
        private void AddAllList(DbCoordinate data, int pointTypeT)
        {
            // Bit test: the point is added when any bit of pointTypeT is also set in its
            // PointType.
            if ((data.PointType & pointTypeT) != 0)
            {
                this.AddAllList(data);
            }
        }

        /// <summary>
        /// [AllListリスト]にアイテムを追加する(未知点のみ）
        /// </summary>
        /// <param name="data">一行のデータの図根点情報</param>
        private void AddAllListUDF(DbCoordinate data)
        {
            // Requires PointType to be exactly zero, meaning no type bits are set.
            if (data.PointType == 0)
            {
                this.AddAllList(data);
            }
        }

        /// <summary>
        /// [AllListリスト]にアイテムを追加する
        /// </summary>
        /// <param name="data">一行のデータの図根点情報</param>
        private void AddAllList(DbCoordinate data)
        {
            // データ取得
            CoordinateAllList coordinateAllList = new CoordinateAllList();
            // PointType and PointTypeT both end up as data.PointType, the first read back through
            // CoordBase, which is the same object.
            coordinateAllList.CoordBase = data;
            // 種別はPointTypeを登録する
            coordinateAllList.PointType = coordinateAllList.CoordBase.PointType;
            coordinateAllList.PointTypeT = data.PointType;
            // Rows are appended in ListCoord order; sorting happens later in OnAddAllList.
            this.ListAll.Add(coordinateAllList);
        }
        #endregion
        #endregion
    }
}
