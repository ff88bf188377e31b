/*
 * Shows the details of one instrument station, chosen by SelectedIndex from a list of station IDs.
 * OnListViewSetItem loads the DbStation record, then ListView_SetItemStation looks up the station
 * point's name and the name of the first backsight record's point. It then lists the station name,
 * its coordinates, instrument height, backsight name and backsight angle. OnDataCount gives
 * BaseViewDetailForm the number of IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 器械点詳細表示クラス
    /// </summary>
    internal sealed partial class ViewDetailStationDataForm : BaseViewDetailForm
    {
        /// <summary>
        /// IDs to browse; each station record is loaded from the database when its index is shown.
        /// </summary>
        private List<int> m_StationIDs;

        /// <summary>
        /// Supporting Visual Studio designer
        /// </summary>
        public ViewDetailStationDataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="stationIDs">器械点ID一覧</param>
        /// <param name="index">リスト番号</param>
        public ViewDetailStationDataForm(DataCenter dc, List<int> stationIDs, int index)
            : base(dc, index, true)
        {
            InitializeComponent();
            this.m_StationIDs = stationIDs;
        }

        /// <summary>
        /// リストビューのアイテム設定
        /// </summary>
        protected override void OnListViewSetItem()
        {
            if (0 <= SelectedIndex && SelectedIndex < m_StationIDs.Count)
            {
                int stationID = m_StationIDs[SelectedIndex];
                // StationID is set before the lookup, so it changes even when the station record
                // is missing.
                this.StationID = stationID;

                // 器械点情報取得
                DbStation station = DbStation.SearchDB(this.DataCenter.DBConnection, stationID);

                // A missing station returns without clearing, so the view keeps whatever rows it
                // already holds.
                if (station == null)
                {
                    return;
                }

                ListView_SetItemStation(station);
            }
            else
            {
                listView.Items.Clear();
            }
        }

        /// <summary>
        /// リストビューのアイテム設定(器械点)
        /// </summary>
        /// <param name="station">データベース器械点レコードオブジェクト</param>
        private void ListView_SetItemStation(DbStation station)
        {
            // Both names stay empty when the station has no point ID or no backsight record.
            string stnPointName = string.Empty;
            string bsPointName = string.Empty;

            // ＳＴＮ点の名前取得
            if (station.StnPointID != null)
            {
                stnPointName = DbPointNameControl.SearchDB(this.DataCenter.DBConnection, (int)station.StnPointID).PointName;
            }

            // ＢＳ点の名前取得
            List<DbBSRawData> bsRaw = DbBSRawData.SearchDbByStationID(this.DataCenter.DBConnection, station.StationID);
            // Only the first backsight record found for the station supplies the backsight name.
            if (bsRaw != null && bsRaw.Count > 0)
            {
                bsPointName = DbPointNameControl.SearchDB(this.DataCenter.DBConnection, bsRaw[0].PointID).PointName;
            }
            
            // Ni, Ei and Zi become one Coordinate, whose labels and formatting for each axis come
            // from AppResources.
            Coordinate stnPoint = new Coordinate(station.Ni, station.Ei, station.Zi);

            listView.Items.Clear();
            listView.AddList(Properties.Resources.StationPointName, stnPointName);
            listView.AddList(AppResources.GetLabelFirst(), AppResources.GetCoordinateFirst(stnPoint));
            listView.AddList(AppResources.GetLabelSecond(), AppResources.GetCoordinateSecond(stnPoint));
            // The third-axis row is omitted when Z holds Distance.DataEmpty.
            if (stnPoint.Z != Distance.DataEmpty)
            {
                listView.AddList(AppResources.GetLabelThird(), AppResources.GetCoordinateThird(stnPoint));
            }
            listView.AddList(Properties.Resources.HI, AppResources.ToString(station.Hi, true));
            listView.AddList(Properties.Resources.BsPointName, bsPointName);
            listView.AddList(Properties.Resources.BsHA, AppResources.ToString(station.BSInputAngle, true));
        }

        /// <summary>
        /// 外部から入力情報の数を取得
        /// </summary>
        protected override int OnDataCount
        {
            get
            {
                // Number of station IDs passed in, matching the bound that OnListViewSetItem
                // checks.
                return m_StationIDs.Count;
            }
        }

    }
}
