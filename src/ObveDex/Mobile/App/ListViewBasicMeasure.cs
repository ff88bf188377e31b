/*
 * Shows a two-level list of basic survey data: the upper list holds stations read from the
 * database, and the lower list holds the basic measurement points of the station selected above.
 * Row positions are mapped back to database records through two lists kept in step with the rows,
 * m_StationIDs for stations and m_BasicMsrPnts for points. Whichever list last got focus sets
 * SelectedType, and the detail, delete and edit buttons act on that list. Those actions open modal
 * dialogs and then rebuild or trim the lists. Building the station list can also delete unused
 * local stations from the database as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 基本観測データ編集画面
    /// </summary>
    sealed partial class ListViewBasicMeasure : BaseFormNextPrev
    {
        //--------------------
        //### フィールド ###
        //--------------------

        private DataCenter m_Instance;

        /// <summary>
        /// 選択中のリスト種別
        /// </summary>
        private Type m_SelectedType;

        /// <summary>
        /// 局属性ID一覧
        /// </summary>
        private List<int> m_StationIDs = new List<int>();

        /// <summary>
        /// 基本観測点一覧
        /// </summary>
        private List<DbBasicMeasurePnt> m_BasicMsrPnts = new List<DbBasicMeasurePnt>();

        //--------------------
        //### 列挙型 ###
        //--------------------

        /// <summary>
        /// リスト種別
        /// </summary>
        private enum Type : int
        {
            /// <summary>
            /// Tells which list the shared detail/delete/edit buttons act on; StationData is 0, so
            /// it is also the value before either list has had focus.
            /// </summary>
            StationData = 0,
            RawData = 1,
        }

        //--------------------
        //### コンストラクタ ###
        //--------------------

        /// <summary>
        /// 観測データの編集（デフォルトインスタンス生成）
        /// </summary>
        public ListViewBasicMeasure()
        {
            // Only builds the controls; m_Instance stays null and both lists stay empty, so the
            // DataCenter overload is the one that can load data.
            InitializeComponent();
        }

        /// <summary>
        /// 観測データの編集
        /// </summary>
        public ListViewBasicMeasure(DataCenter dc)
            : this()
        {
            // m_Instance has to be set first because every later step reads
            // m_Instance.DBConnection; the columns are added before SetListView_StationData adds
            // any rows.
            m_Instance = dc;
            InitListView_StationData();
            InitListView_RawData();
            SetListView_StationData();
        }

        //----------------------------
        //### 初期化 ###
        //----------------------------

        /// <summary>
        /// ListView_StationDataの初期化を行います。
        /// </summary>
        private void InitListView_StationData()
        {
            // Four columns: the point name and three right-aligned coordinate columns whose labels
            // come from AppResources.
            this.listView_StationData.AddColumns(Properties.Resources.StationPointName, 140);
            this.listView_StationData.AddColumns(AppResources.GetLabelFirst(), 160, HorizontalAlignment.Right);
            this.listView_StationData.AddColumns(AppResources.GetLabelSecond(), 160, HorizontalAlignment.Right);
            this.listView_StationData.AddColumns(AppResources.GetLabelThird(), 160, HorizontalAlignment.Right);

            Icon icon = AppResources.LoadIcon(IconType.Station);
            // The ImageList scales its images to ImageSize, so it is set from the icon's own size
            // to keep the station icon unscaled.
            imageList.ImageSize = new Size(icon.Width, icon.Height);
            imageList.Images.Add(icon);
            listView_StationData.Items.Clear();
        }
        /// <summary>
        /// ListViewの初期化を行います。
        /// </summary>
        private void InitListView_RawData()
        {
            // Six visible columns: the point name and five right-aligned raw observation values.
            this.listView_RawData.AddColumns(Properties.Resources.DekigataMeasurePointName, 120);
            this.listView_RawData.AddColumns(Properties.Resources.RawSD, 100, HorizontalAlignment.Right);
            this.listView_RawData.AddColumns(Properties.Resources.RawHD, 100, HorizontalAlignment.Right);
            this.listView_RawData.AddColumns(Properties.Resources.RawHA, 100, HorizontalAlignment.Right);
            this.listView_RawData.AddColumns(Properties.Resources.RawVA, 100, HorizontalAlignment.Right);
            this.listView_RawData.AddColumns(Properties.Resources.RawHT, 100, HorizontalAlignment.Right);
            listView_RawData.Items.Clear();
        }

        //--------------------
        //### プロパティ ###
        //--------------------

        /// <summary>
        /// 選択中のリスト種別
        /// </summary>
        private Type SelectedType
        {
            // Only the two GotFocus handlers set this value; the button handlers only read it.
            get { return m_SelectedType; }
            set { m_SelectedType = value; }
        }

        /// <summary>
        /// データベースの基準点から局情報一覧リストを生成する
        /// </summary>
        private void SetListView_StationData()
        {
            // The rows are listed in the reverse of the order GetStationListFromDB returns. When
            // that call gives null or no stations, the existing rows and IDs are left as they are.
            List<DbStation> stations = DbStation.GetStationListFromDB(m_Instance.DBConnection);
            if (stations != null && stations.Count > 0)
            {
                stations.Reverse();
                listView_StationData.Items.Clear();
                // m_StationIDs is rebuilt along with the rows so that row n and m_StationIDs[n]
                // always name the same station.
                m_StationIDs.Clear();
                foreach (DbStation item in stations)
                {
                    // This overload may skip a station, but it then adds neither a row nor an ID,
                    // so the two lists stay aligned.
                    SetListView_StationData(item);
                }
            }
        }

        private void SetListView_StationData(DbStation station)
        {
            // A true result means the station was just deleted from the database, so it must not
            // be listed.
            if (ClearUnUseStation(station)) { return; }

            // Holds two values, the display name and a Coordinate, while InitListView_StationData
            // set up four columns.
            object[] obj = new object[2];

            //ポイント名称とポイント座標の表示を決定します。
            //DB基準点が局属性を保持
            string PointName = string.Empty;
            obj[0] = PointName;

            // A null or zero StnPointID means there is no linked point name, and the name stays
            // empty.
            if (station.StnPointID != null && station.StnPointID != 0)
            {
                DbPointNameControl pt = DbPointNameControl.SearchDB(m_Instance.DBConnection, (int)station.StnPointID);

                if (pt != null && !string.IsNullOrEmpty(pt.PointName))
                {
                    obj[0] = pt.PointName;
                }
            }
            //ローカル系で局名称を入力していない場合
            if ((string)obj[0] == string.Empty && station.LocalCoordSys == true)
            {
                // Only the first raw record is examined. If it has a linked X measure point, the
                // station gets no row at all; if it has none, the loop breaks and listing goes on.
                // With no raw records, listing also goes on.
                List<DbTSRawData> TSRaws = DbTSRawData.SearchDbByStationID(m_Instance.DBConnection, station.StationID);
                foreach (DbTSRawData TSRaw in TSRaws)
                {
                    DbXMeasurePnt Xp = DbXMeasurePnt.SearchDbByTSRawID(m_Instance.DBConnection, TSRaw.TSRawID);
                    if (Xp == null)
                    {
                        break;
                    }
                    else
                    {
                        return;
                    }

                }
            }
            //座標はDB基準点
            Coordinate coord = new Coordinate((double)station.Ni, (double)station.Ei, (double)station.Zi);
            obj[1] = coord;

            // Passed as AddList's second argument: 0 for the station that
            // DataCenter.CurrentStation names and 1 for all others.
            int index = 1;
            //現在作業中の局属性の場合は、アイテムを選択状態にして追加する
            if (m_Instance.CurrentStation.StationID == station.StationID)
            {
                index = 0;
            }

            this.listView_StationData.AddList(obj, index);
            // The ID is added in the same step as the row to keep the index mapping that
            // GetSelectedStationID relies on.
            m_StationIDs.Add(station.StationID);
        }
        /// <summary>
        /// 基本測量点が存在せず、使わない局情報を消す
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        private bool ClearUnUseStation(DbStation station)
        {
            // A station is removed only when all these hold: it has no basic measurement points,
            // it is not the current station, it has zero raw data, it uses a local coordinate
            // system, and it has no linked point with a non-empty name.
            List<DbBasicMeasurePnt> pnts = DbBasicMeasurePnt.SearchDbByStationID(m_Instance.DBConnection, station.StationID);

            if (pnts == null || pnts.Count == 0)
            {
                if (m_Instance.CurrentStation.StationID != station.StationID &&
                    station.CountRawData(m_Instance.DBConnection) == 0 && station.LocalCoordSys == true)
                {
                    // When DeleteStationWithBS throws a DCException, the message is shown and
                    // false is returned, so the station is still listed.
                    try
                    {
                        DbPointNameControl pt = null;
                        if (station.StnPointID != null)
                        {
                            pt = DbPointNameControl.SearchDB(m_Instance.DBConnection, (int)station.StnPointID);
                        }
                        if (pt == null || string.IsNullOrEmpty(pt.PointName))
                        {
                            StationControl.DeleteStationWithBS(m_Instance, station);
                            return true;
                        }
                    }
                    catch (DCException ex)
                    {
                        MesBox.Show(ex.Message, MessageBoxIcon.Error);
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// ListView_StationDataのSelectedIndex変更に伴い
        /// ListView_RawDataを生成します。
        /// </summary>
        /// <param name="index">ListView_StationDataのSelectedIndex</param>
        private void SetListView_RawData(int index)
        {
            // An ID of 0 means the index is outside m_StationIDs; the raw list is then left
            // exactly as it was, not cleared.
            int id = GetSelectedStationID(index);
            if (id > 0)
            {
                listView_RawData.Items.Clear();

                // The point list is replaced as a whole and reversed below, so that
                // m_BasicMsrPnts[n] stays the record behind raw row n.
                m_BasicMsrPnts = DbBasicMeasurePnt.SearchDbByStationID(m_Instance.DBConnection, id);
                if (m_BasicMsrPnts != null && m_BasicMsrPnts.Count > 0)
                {
                    m_BasicMsrPnts.Reverse();

                    foreach (DbBasicMeasurePnt raw in m_BasicMsrPnts)
                    {
                        SetListView_RawData(raw);
                    }
                }
                // Goes through the helper, which also focuses the raw list and so sets
                // SelectedType to RawData through its GotFocus handler.
                ScrollToSelectedItems(listView_RawData, 0);
            }
        }

        private void SetListView_RawData(DbBasicMeasurePnt raw)
        {
            // Each row reads three records: the raw observation, its point name, and the station's
            // backsight angle that ToStringHA uses to format HA.
            DbTSRawData data = DbTSRawData.SearchDB(m_Instance.DBConnection, (int)raw.TSRawID);
            string name = DbPointNameControl.SearchDB(m_Instance.DBConnection, data.PointID).PointName;
            Angle StationAngle = BaseInputRawDataForm.GetBSInputAngle(m_Instance, data.StationID);

            // The first six values fill the six columns in the order InitListView_RawData set up;
            // the measurement date and the two IDs follow them.
            listView_RawData.AddList(new object[]
            {
                name,
                data.SD,
                AppResources.ConvertHD(data),
                AppResources.ToStringHA(data.HA, StationAngle),
                AppResources.ToStringVA(data.VA),
                data.Ht,
                data.MsrDate,
                raw.BasicMsrPntID,
                raw.TSRawID
            });
        }

        /// <summary>
        /// 局属性ID配列から局属性IDを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetSelectedStationID(int index)
        {
            // Any index outside the list, including the -1 for no selection, gives 0; callers
            // treat only positive IDs as valid.
            if (0 <= index && index < m_StationIDs.Count)
            {
                return m_StationIDs[index];
            }
            return 0;
        }

        /// <summary>
        /// 基本観測点ID配列から基本観測点IDを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetSelectedBasicMsrPntID(int index)
        {
            // Same rule as GetSelectedStationID, but against m_BasicMsrPnts, so it depends on that
            // list matching the raw rows.
            if (0 <= index && index < m_BasicMsrPnts.Count)
            {
                return m_BasicMsrPnts[index].BasicMsrPntID;
            }
            return 0;
        }

        //--------------------
        //### イベント ###
        //--------------------

        /// <summary>
        /// 呼び出し先等からページに戻ったときに処理をします。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The steps show the first station's points and end with focus on the raw list, so
                // SelectedType becomes RawData.
                base.OnPageLoad();
                listView_StationData.Focus();
                this.listView_StationData.ScrollToSelectedItems(0);
                SetListView_RawData(0);
                listView_RawData.Focus();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン_詳細 押下
        /// </summary>
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            int selectedIndex;
            // Chooses by the list that last had focus, not by which list holds a selection.
            if (this.SelectedType == Type.StationData)
            {
                selectedIndex = listView_StationData.GetSelectedIndex();
                Detail_StationData(selectedIndex);
                listView_StationData.Focus();
            }
            else
            {
                selectedIndex = listView_RawData.GetSelectedIndex();
                Detail_RawData(selectedIndex);
                listView_RawData.Focus();
            }

        }
        private void Detail_StationData(int index)
        {
            if (CheckSelected_StationData(index))
            {
                // The dialog gets the whole ID list and the start index; the index it reports on
                // closing is then used to restore the selection here.
                using (ViewDetailStationDataForm form = new ViewDetailStationDataForm(m_Instance, m_StationIDs, index))
                {
                    form.ButtonEditClicked += button_Edit_Click;
                    form.ButtonDeleteClicked += button_Delete_Click;
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        // OK from the detail dialog closes this screen too, with an OK result.
                        CloseOK();
                    }
                    else
                    {
                        listView_StationData.Focus();
                        listView_StationData.ScrollToSelectedItems(form.SelectedIndex);
                        // Called directly so that the raw list follows the station that the dialog
                        // last showed.
                        Event_ListViewStation_SelectedIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        private bool CheckSelected_StationData(int index)
        {
            // Fails for -1 (no selection) and for any index past the last row, and warns the user.
            if (0 <= index && index < this.listView_StationData.Items.Count)
            {
                return true;
            }
            MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
            return false;
        }

        private void Detail_RawData(int index)
        {
            if (CheckSelected_RawData(index))
            {
                // Unlike the station case, the lists are not rebuilt after this dialog closes;
                // only the scroll position and focus are restored.
                using (ViewDetailRawDataForm form = new ViewDetailRawDataForm(m_Instance, m_BasicMsrPnts, index))
                {
                    form.ButtonEditClicked += button_Edit_Click;
                    form.ButtonDeleteClicked += button_Delete_Click;
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        CloseOK();
                    }
                    else
                    {
                        listView_RawData.Focus();
                        listView_RawData.ScrollToSelectedItems(form.SelectedIndex);
                    }
                }
            }
        }
        private bool CheckSelected_RawData(int index)
        {
            if (0 <= index && index < this.listView_RawData.Items.Count)
            {
                return true;
            }
            MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 選択された観測データ一覧の対象インデックスを取得します。
        /// 指定がない場合は-1となります。
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private int GetSelectedRawDataIndex(object sender)
        {
            // A caller can pass a row index boxed as an int in sender to name the row directly;
            // any other sender falls back to the list's selection.
            if (sender.GetType() == typeof(int))
            {
                return (int)sender;
            }
            return listView_RawData.GetSelectedIndex();
        }

        /// <summary>
        /// 選択された局属性一覧の対象インデックスを取得します。
        /// 指定がない場合は-1となります。
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private int GetSelectedStationDataIndex(object sender)
        {
            if (sender.GetType() == typeof(int))
            {
                return (int)sender;
            }
            return listView_StationData.GetSelectedIndex();
        }


        /// <summary>
        /// ボタン_削除 押下
        /// </summary>
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // A DCException from the database layer is shown as a plain error, and any other
                // exception goes to ExceptionMessage.
                if (this.SelectedType == Type.StationData)
                {
                    int index = GetSelectedStationDataIndex(sender);
                    Delete_StationData(index);
                    listView_StationData.Focus();
                }
                else
                {
                    int index = GetSelectedRawDataIndex(sender);
                    Delete_RawData(index);
                    listView_RawData.Focus();
                }
            }
            catch (DCException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void Delete_StationData(int index)
        {
            if (CheckDelete_StationData(index))
            {
                // The row text is used as the name in the confirmation prompt.
                string name = listView_StationData.Items[index].Text;

                if (ShowDeleteConfirmMessage(Properties.Resources.Station, name))
                {
                    int id = GetSelectedStationID(index);

                    // Removes the station together with all its basic measurement points; the
                    // in-memory lists are trimmed after it so they match what was deleted.
                    StationControl.Delete_StationAndAllBasicMsrPnts(m_Instance, id);
                    
                    m_StationIDs.RemoveAt(index);
                    // The raw rows belonged to the deleted station, so both the points and their
                    // rows are cleared.
                    m_BasicMsrPnts.Clear();
                    listView_StationData.Items[index].Selected = false;
                    listView_StationData.Items.RemoveAt(index);
                    listView_RawData.Items.Clear();

                    if (this.listView_StationData.Items.Count > 0)
                    {
                        // Example: with three rows, deleting index 2 leaves two, so the selection
                        // moves to index 1. Deleting index 0 instead leaves the old row 1 at index
                        // 0, and its points are loaded there.
                        if (index >= listView_StationData.Items.Count)
                        {
                            index = listView_StationData.Items.Count - 1;
                            ScrollToSelectedItems(this.listView_StationData, index);
                        }
                        else
                        {
                            // Loads the points first and then reselects the station row, so focus
                            // ends on the station list.
                            SetListView_RawData(index);
                            listView_StationData.Items[index].Selected = true;
                            listView_StationData.Focus();
                        }

                    }
                }
            }
        }
        private bool CheckDelete_StationData(int index)
        {
            // Refuses the current working station and any station that
            // StationControl.CanDeleteTheStation rejects; an index with no known ID gets the
            // generic select-data warning.
            if (0 <= index && index < this.listView_StationData.Items.Count)
            {
                int id = GetSelectedStationID(index);
                if (id > 0)
                {
                    if (id == m_Instance.CurrentStation.StationID)
                    {
                        MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageNotPermitDeleteCurrentStation, MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        if (!StationControl.CanDeleteTheStation(m_Instance, id))
                        {
                            MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageFailDeleteUseOthers, MessageBoxIcon.Warning);
                            return false;
                        }
                        return true;
                    }
                }
                MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                return false;
            }
            MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
            return false;
        }

        private void Delete_RawData(int index)
        {
            // The bounds check alone guards this path; no current-item rule applies to points.
            if (CheckSelected_RawData(index))
            {
                string name = listView_RawData.Items[index].Text;
                if (ShowDeleteConfirmMessage(Properties.Resources.MeasurePoint, name))
                {
                    int id= GetSelectedBasicMsrPntID(index);
                    BasicMeasureControl.Delete_BasicMeasurePnt(m_Instance, id);
                    // Removing from m_BasicMsrPnts at the same index keeps it aligned with the raw
                    // rows.
                    m_BasicMsrPnts.RemoveAt(index);
                    this.listView_RawData.Items.RemoveAt(index);
                    
                    // Moves the selection to the row above. Example: deleting row 3 selects row 2,
                    // and deleting row 0 gives -1, which the helper raises to 0.
                    index--;
                    ScrollToSelectedItems(this.listView_RawData, index);
                }
            }
        }

        /// <summary>
        /// リストビューのインデックス移動
        /// </summary>
        /// <param name="input"></param>
        /// <param name="index"></param>
        private void ScrollToSelectedItems(BaseListView input, int index)
        {
            // Negative indexes, such as -1 after deleting the first row, are raised to 0 before
            // scrolling.
            if (index < 0)
            {
                index = 0;
            }
            // Focusing the list after scrolling also updates SelectedType through its GotFocus
            // handler.
            input.ScrollToSelectedItems(index);
            input.Focus();
        }


        private static bool ShowDeleteConfirmMessage(string deleteType, string deleteName)
        {
            // Only a Yes answer counts as confirmation; any other result cancels the delete.
            if (DialogResult.Yes == MesBox.Show(string.Format(Properties.Resources.MessageDeleteConfirmFormat, deleteType, deleteName), MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///ボタン_編集 押下
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectedType == Type.StationData)
                {
                    int index = GetSelectedStationDataIndex(sender);
                    if (Edit_StationData(index))
                    {
                        // The whole station list is rebuilt from the database because the edit can
                        // change the display text; this leaves no row selected.
                        SetListView_StationData();
                        //局の表示テキストが変更されるため、選択アイテム設定
                        listView_StationData.Items[index].Selected = true;
                        listView_StationData.Items[index].Focused = true;
                    }
                    listView_StationData.Focus();
                }
                else
                {
                    // Read before the edit dialog opens, because the raw list is rebuilt for this
                    // station row afterwards.
                    int indexStaiton = listView_StationData.GetSelectedIndex();

                    int index = GetSelectedRawDataIndex(sender);
                    if (Edit_RawData(index))
                    {
                        SetListView_RawData(indexStaiton);
                        //近点の表示テキストが変更されるため、選択アイテム設定
                        listView_RawData.Items[index].Selected = true;
                        listView_RawData.Items[index].Focused = true;
                    }
                    listView_RawData.Focus();
                }
            }
            catch (DCException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 局情報編集
        /// </summary>
        /// <returns></returns>
        private bool Edit_StationData(int index)
        {
            // True only when the edit dialog closes with OK; an invalid index shows the warning
            // and returns false.
            if (CheckSelected_StationData(index))
            {
                int StationID = GetSelectedStationID(index);
                using (InputEditStationDataForm form = new InputEditStationDataForm(m_Instance, StationID))
                {
                    if (DialogResult.OK == form.ShowDialog())
                    {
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

        /// <summary>
        /// 観測点編集
        /// </summary>
        /// <returns></returns>
        private bool Edit_RawData(int index)
        {
            if (CheckSelected_RawData(index))
            {
                // The station ID comes from the station list's current selection, and the point ID
                // comes from the raw row index.
                int StationIndex = listView_StationData.GetSelectedIndex();
                int StationID = GetSelectedStationID(StationIndex);
                int id = GetSelectedBasicMsrPntID(index);

                using (InputEditRawDataForm form = new InputEditRawDataForm(m_Instance, StationID, id))
                {
                    if (DialogResult.OK == form.ShowDialog())
                    {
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

        /// <summary>
        /// ボタン_キャンセル 押下
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without the OK result that the detail dialogs and the end menu item use.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ListView_StationData SelectedIndexChanged
        /// </summary>
        private void Event_ListViewStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int index = listView_StationData.GetSelectedIndex();
                // GetSelectedIndex gives -1 while the selection is empty, which the check skips;
                // this happens briefly during changes.
                if (index >= 0)
                {
                    this.SetListView_RawData(index);
                    // SetListView_RawData leaves focus on the raw list, so focus is moved back
                    // here to keep SelectedType at StationData.
                    listView_StationData.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ListViewStation_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Focus is the only thing that switches SelectedType, so a list must get focus
                // before the buttons can act on it.
                this.SelectedType = Type.StationData;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ListViewRaw_GotFocus(object sender, EventArgs e)
        {
            try
            {
                this.SelectedType = Type.RawData;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 終了ボタン押下を行います。
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes with an OK result only after the user answers Yes.
                if (DialogResult.Yes == MesBox.Show(ObveDex.Mobile.App.Properties.Resources.QueMes_EndBasicMsrDataEdit, MessageBoxIcon.Question))
                {
                    CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        protected internal override void OnButtonMapClicked()
        {
            try
            {
                //局情報選択中index取得
                int index = listView_StationData.GetSelectedIndex();
                //局ID取得
                int stationId = GetSelectedStationID(index);
                //基本観測マップ画面表示
                using (BasicMeasureMapForm mapForm = new BasicMeasureMapForm(m_Instance, stationId))
                {
                    // With no station selected, GetSelectedStationID gives 0, and that value is
                    // passed to the map form.
                    mapForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------
        //### イベント用 ###
        //--------------------
        private void button_Detail_Click(object sender, EventArgs e)
        {
            // The designer wires these button and list handlers, and the detail dialogs wire the
            // edit and delete ones. Each one forwards unchanged to the matching Event_ method that
            // holds the logic.
            this.Event_ButtonDetail_Click(sender, e);
        }
        private void button_Delete_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDelete_Click(sender, e);
        }
        public void button_Edit_Click(object sender, EventArgs e)
        {
            this.Event_ButtonEdit_Click(sender, e);
        }
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void listViewStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ListViewStation_SelectedIndexChanged(sender, e);
        }
        private void listViewStation_GotFocus(object sender, EventArgs e)
        {
            this.Event_ListViewStation_GotFocus(sender, e);
        }
        private void listViewRaw_GotFocus(object sender, EventArgs e)
        {
            this.Event_ListViewRaw_GotFocus(sender, e);
        }
    }
}
