/*
 * Shows two CAD maps after the known-point observation calculation. One map shows the points
 * observed from a single instrument station. The other shows every qualifying station, its
 * observed points and a line linking consecutive stations. Observation records are read from the
 * database for each station into BasicRawData, and points with no stored coordinate are placed
 * from horizontal angle, vertical angle and slope distance. When the current station is not set
 * up, station positions are chained: a station's observations are matched against a later
 * station's, and a shared point or a mutual sighting fixes the later station's coordinates.
 * InitForm runs in the constructors before OnPageLoad draws both maps, and the tab handler then
 * switches which of the two layers is visible.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    using static ObveDex.Mobile.UIParts.DrawDraw;

    /// <summary>
    /// 既知点観測計算後地図情報
    /// </summary>
    public sealed partial class BasicMeasureMapForm : BaseFormNextPrev
    {
        /// <summary>
        /// Holds a point computed in the local frame of an earlier station during station chaining,
        /// together with the raw observation it came from. It also holds the observing station's
        /// name and its index in the station list, which the foresight calculation uses to find its
        /// reference station.
        /// </summary>
        class CoordDataPack : SurveyCoordinate
        {
            private BasicRawData m_BasicRawData = new BasicRawData();

            /// <summary>干渉点調整計算情報</summary>
            public BasicRawData BasicRawData
            {
                get { return m_BasicRawData; }
                set { m_BasicRawData = value; }
            }

            /// <summary>
            /// Backing field for StationName, filled from the DbStation Note that
            /// ChkStationXMeasure set to the station's point name.
            /// </summary>
            private String m_Note = String.Empty;
            /// <summary>器械点名称</summary>
            public String StationName
            {
                get { return m_Note; }
                set { m_Note = value; }
            }

            /// <summary>
            /// Index into the reversed, filtered station list; CalObsStationCoord uses it to pick
            /// the reference DbStation for the foresight case.
            /// </summary>
            private Int32 m_StationIndex = 0;
            /// <summary>器械点インデックス</summary>
            public Int32 StationIndex
            {
                get { return m_StationIndex; }
                set { m_StationIndex = value; }
            }

        }

        /// <summary>
        /// Pairs a candidate station's observation list with that station's name, so
        /// CalObsStationCoord can test whether an earlier station sighted it by name.
        /// </summary>
        class RawDataPack
        {
            /// <summary>
            /// Null when GetObsData found no observations for the station; CalObsStationCoord
            /// treats that as "cannot compute".
            /// </summary>
            private List<BasicRawData> m_BasicRawDataList;

            /// <summary>干渉点調整計算情報</summary>
            public List<BasicRawData> BasicRawDataList
            {
                get { return m_BasicRawDataList; }
                set { m_BasicRawDataList = value; }
            }

            private String m_Note = String.Empty;
            /// <summary>器械点名称</summary>
            public String StationName
            {
                get { return m_Note; }
                set { m_Note = value; }
            }
        }

        //-----------------------------------
        // パブリック メソッド
        //-----------------------------------
        /// <summary>
        /// 既知点観測計算後地図情報
        /// </summary>
        public BasicMeasureMapForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 既知点観測計算後地図情報
        /// </summary>
        /// <param name="instance">DataCenterクラスのインスタンス</param>
        public BasicMeasureMapForm(DataCenter instance)
        {
            InitializeComponent();

            // Sets the data source, tab alignment and user menu items before any drawing can use
            // m_DataCenter.
            InitForm(instance);
        }

        /// <summary>
        /// 既知点観測計算後地図情報
        /// </summary>
        /// <param name="instance">DataCenterクラスのインスタンス</param>
        /// <param name="stationID">器械点ID</param>
        public BasicMeasureMapForm(DataCenter instance, Int32 stationID)
        {
            InitializeComponent();

            // InitForm sets both tab flags to true, so the flag change below has to come after it
            // to take effect.
            InitForm(instance);

            // タブの削除
            tabControl.TabPages.RemoveAt(1);

            // 全体座標値
            VisibleTab_AllPointsMap = false;

            // 器械点ID
            StationID = stationID;
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        /// <param name="instance">DataCenterクラスのインスタンス</param>
        private void InitForm(DataCenter instance)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Every later drawing and database lookup reads this instance, so it must be set
                // before OnPageLoad runs.
                m_DataCenter = instance;

                // タブ配置の設定
                SetTabAlignment(tabControl);

                // Centre-line, cross-section and coordinate menu items are added only for a set-up
                // station, matching the layers OnPageLoad draws under the same condition.
                if (m_DataCenter.CurrentStation.SetupDone)
                {
                    // ユーザーメニュー項目の追加
                    roadCadControl_ObsPoints.AddUserMenuItems_CenterLine(true);
                    roadCadControl_ObsPoints.AddUserMenuItems_XSection(true);
                    roadCadControl_ObsPoints.AddUserMenuItems_Coordinate(true);
                    roadCadControl_AllPoints.AddUserMenuItems_CenterLine(true);
                    roadCadControl_AllPoints.AddUserMenuItems_XSection(true);
                    roadCadControl_AllPoints.AddUserMenuItems_Coordinate(true);
                }

                // Both maps are drawn by default; the single-station constructor clears the
                // all-points flag afterwards.
                VisibleTab_ObsPointsMap = true;
                VisibleTab_AllPointsMap = true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            Cursor.Current = Cursors.Default;
        }

        //-----------------------------------
        // プロパティ
        //-----------------------------------
        /// <summary>
        /// 器械点ID
        /// </summary>
        private Int32 StationID
        {
            // Zero means no station was passed in, and callers fall back to
            // m_DataCenter.CurrentStation.
            get { return m_StationID; }
            set { m_StationID = value; }
        }

        /// <summary>障害物地図」タブ表示</summary>
        private Boolean VisibleTab_ObsPointsMap
        {
            get;
            set;
        }

        /// <summary>全体座標値」タブ表示</summary>
        private Boolean VisibleTab_AllPointsMap
        {
            get;
            set;
        }

        //-----------------------------------
        // 編集イベントハンドラ
        //-----------------------------------
        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(Object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                // 例外のスロー
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///  タブコントロール選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 is the obs-points map. Each layer may still be null when its drawing method
            // returned early for lack of data, hence the null checks.
            if (tabControl.SelectedIndex == 0)
            {
                // 「障害物地図」タブ
                if (m_ObsLayer != null)
                {
                    m_ObsLayer.Visible = true;
                }
                if (m_AllLayer != null)
                {
                    m_AllLayer.Visible = false;
                }
            }
            else
            {
                // 「全体座標値」タブ

                if (m_ObsLayer != null)
                {
                    m_ObsLayer.Visible = false;
                }
                if (m_AllLayer != null)
                {
                    m_AllLayer.Visible = true;
                }
            }
        }

        /// <summary>
        /// 前画面の情報をメンバに設定する
        /// </summary>
        protected override void OnPageLoad()
        {
            // base.OnPageLoad()処理の前に記述
            try
            {
                // Runs the base page-load work before the wait cursor is set and the maps are
                // drawn.
                base.OnPageLoad();

                Cursor.Current = Cursors.WaitCursor;

                // Cross-section and coordinate layers are drawn on both controls only for a set-up
                // station; the station itself is drawn only on the obs-points control.
                if (m_DataCenter.CurrentStation.SetupDone)
                {
                    // XS計画線に中心線をロード(XS登録結果の取得)
                    roadCadControl_ObsPoints.DrawXSectionAll(m_DataCenter);
                    roadCadControl_ObsPoints.DrawCoordinate(m_DataCenter);
                    roadCadControl_AllPoints.DrawXSectionAll(m_DataCenter);
                    roadCadControl_AllPoints.DrawCoordinate(m_DataCenter);
                }

                if (m_DataCenter.CurrentStation.SetupDone)
                {
                    roadCadControl_ObsPoints.DrawStation(m_DataCenter);
                }

                // After the single-station constructor this flag is false, so only the obs-points
                // map is built.
                if (VisibleTab_ObsPointsMap)
                {
                    DrawObsPointsMap();
                }

                if (VisibleTab_AllPointsMap)
                {
                    DrawAllPointsMap();
                }

                // 「障害物地図」を表示
                tabControl.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Page表示時処理
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Restores the centre-line, cross-section and coordinate layer visibility from the
                // user menu, but only on the control of the tab currently shown.
                if (m_DataCenter.CurrentStation.SetupDone)
                {
                    if (tabControl.SelectedIndex == 0)
                    {
                        roadCadControl_ObsPoints.EnabledCenterLineLayer_FromUserMenuItems();
                        roadCadControl_ObsPoints.EnabledXSectionLayer_FromUserMenuItems();
                        roadCadControl_ObsPoints.EnabledCoordinateLayer_FromUserMenuItems();
                    }
                    else
                    {
                        roadCadControl_AllPoints.EnabledCenterLineLayer_FromUserMenuItems();
                        roadCadControl_AllPoints.EnabledXSectionLayer_FromUserMenuItems();
                        roadCadControl_AllPoints.EnabledCoordinateLayer_FromUserMenuItems();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Page非表示時処理
        /// </summary>
        protected override void OnClosed()
        {
            base.OnClosed();

            // Hides both map layers by name when the page closes; the layers are deleted and
            // rebuilt the next time their map is drawn.
            new CadDraw(roadCadControl_ObsPoints).VisibleLayer(ObsPointsLayer, false);
            new CadDraw(roadCadControl_AllPoints).VisibleLayer(AllPointsLayer, false);
        }

        /// <summary>
        /// 「障害物地図」画面表示
        /// </summary>
        private void DrawObsPointsMap()
        {
            // Uses the station passed to the constructor if there is one, otherwise the current
            // station.
            Int32 stationID = (StationID != 0) ? StationID : m_DataCenter.CurrentStation.StationID;
            List<BasicRawData> obsData = GetObsData(stationID);
            // Returning here leaves any earlier ObsPointsLayer in place, because the delete below
            // is not reached.
            if (obsData == null)
            {
                return;
            }
            Station station = GetStation();

            // CAD取得
            CadDraw cadDraw = new CadDraw(roadCadControl_ObsPoints);
            // The old layer is removed before the station check, so a missing station leaves the
            // map empty instead of stale.
            cadDraw.DeleteLayer(ObsPointsLayer);

            if (station == null)
            {// 器械高設定のためこれ以上処理しない
                return;
            }

            // Fills in CD for observations that had no stored coordinate, so each entry has a
            // position before drawing.
            CalObsCoord(station, obsData);

            // レイヤー作成
            m_ObsLayer = cadDraw.CreateLayer(ObsPointsLayer, false);

            // 器械点
            cadDraw.DrawIcon(IconType.CoordTripod, station.InstrumentCoordinate);

            // 観測
            foreach (BasicRawData obsRawData in obsData)
            {
                // Observations with a slope distance are drawn from their full survey coordinate.
                // Those without one are drawn as a plain symbol at the position CalObsCoord
                // estimated.
                if (true == obsRawData.SD.HasValue)
                {
                    cadDraw.DrawPoint(obsRawData.Name, obsRawData.CD);
                }
                else
                {
                    cadDraw.DrawPoint(obsRawData.Name, obsRawData.CD.Coordinate, -1, new PointSymbol());
                }
                cadDraw.DrawLine(station.InstrumentCoordinate, obsRawData.CD.Coordinate);
            }

            // Zooms to fit everything drawn, with a margin of 30 around the extent.
            roadCadControl_ObsPoints.SetExtentMargin(30);
            roadCadControl_ObsPoints.ZoomExtent();
        }

        /// <summary>
        /// 器械点取得
        /// </summary>
        /// <returns>器械点データ</returns>
        private Station GetStation()
        {
            // Uses the constructor's station, resolved first to a DbStation and then to a Station,
            // or else the current station.
            Station station = null;
            if (StationID != 0)
            {
                DbStation dbstation = DbStation.SearchDB(m_DataCenter.DBConnection, StationID);
                station = StationControl.SearchDB(m_DataCenter, dbstation.StationID);
            }
            else
            {
                station = m_DataCenter.CurrentStation;
            }
            return station;
        }

        /// <summary>
        /// 「観測点地図」画面表示
        /// </summary>
        private void DrawAllPointsMap()
        {
            // Null means no station passed both checks in GetStationData, and the all-points map
            // is left as it was.
            List<DbStation> stationList = GetStationData();

            if (stationList == null)
            {
                return;
            }

            // 逆順にする
            stationList.Reverse();

            // CAD取得
            CadDraw cadDraw = new CadDraw(roadCadControl_AllPoints);
            cadDraw.DeleteLayer(AllPointsLayer);

            // レイヤー作成
            m_AllLayer = cadDraw.CreateLayer(AllPointsLayer, false);

            // 器械点座標計算
            if (!m_DataCenter.CurrentStation.SetupDone)
            {
                // Station coordinates are derived by chaining only when the current station is not
                // set up. A set-up station's list holds only stations with nonzero stored
                // coordinates, which ChkStationSetup enforces.
                CalStationCoord(stationList);
            }

            for (Int32 staCount = 0; staCount < stationList.Count; staCount++)
            {
                // A station without observations is skipped here, so its own point is not drawn.
                // The next station still links back to it, using its stored coordinates.
                List<BasicRawData> basicRawDataList = GetObsData(stationList[staCount].StationID);
                if (basicRawDataList == null)
                {
                    continue;
                }

                // 器械点
                Coordinate stationPoint = new Coordinate(stationList[staCount].Ni, stationList[staCount].Ei, stationList[staCount].Zi);
                Station station = new Station();
                station.SetInstrumentCoordinate(stationPoint);
                // Height 0 and the stored backsight angle place each station's observations in the
                // common frame that chaining produced.
                station.SetInstrumentHeight(0);
                station.SetBackSightAngle(stationList[staCount].BSInputAngle);
                CalObsCoord(station, basicRawDataList);

                // 器械点描画
                cadDraw.DrawPoint(stationList[staCount].Note, stationPoint);

                // 観測
                foreach (BasicRawData obsRawData in basicRawDataList)
                {
                    if (true == obsRawData.SD.HasValue)
                    {
                        cadDraw.DrawPoint(obsRawData.Name, obsRawData.CD);
                    }
                    else
                    {
                        cadDraw.DrawPoint(obsRawData.Name, obsRawData.CD.Coordinate, -1, new PointSymbol());
                    }
                    cadDraw.DrawLine(stationPoint, obsRawData.CD.Coordinate);
                }
                // Links this station to the previous list entry with a solid line, so the stations
                // are joined in list order.
                if (staCount != 0)
                {
                    Coordinate lastPoint = new Coordinate(stationList[staCount - 1].Ni, stationList[staCount - 1].Ei, stationList[staCount - 1].Zi);
                    cadDraw.DrawLine(lastPoint, stationPoint, CadDraw.CadDrawColor.BlackOrWhite, CadEntity.LineStyle.SOLID, LineWidth.Regular);
                }
            }
            // 器械点
            cadDraw.DrawIcon(IconType.CoordTripod, m_DataCenter.CurrentStation.InstrumentCoordinate);

            roadCadControl_AllPoints.SetExtentMargin(30);
            roadCadControl_AllPoints.ZoomExtent();
        }

        /// <summary>
        /// 器械点情報取得
        /// </summary>
        /// <returns>器械点情報</returns>
        private List<DbStation> GetStationData()
        {
            // Keeps only stations that pass both the setup-state check and the cross-section
            // check; an empty result is returned as null so callers can test one condition.
            List<DbStation> retList = new List<DbStation>();
            List<DbStation> dbStationList = DbStation.GetStationListFromDB(m_DataCenter.DBConnection);
            foreach (DbStation station in dbStationList)
            {
                if (!ChkStationSetup(station))
                {
                    continue;
                }
                if (!ChkStationXMeasure(station))
                {
                    continue;
                }
                retList.Add(station);
            }
            if (retList.Count == 0)
            {
                retList = null;
            }
            return retList;
        }

        /// <summary>
        /// 器械点情報設定状態チェック
        /// </summary>
        /// <param name="station">器械点情報</param>
        /// <returns>true : OK / false : NG</returns>
        private Boolean ChkStationSetup(DbStation station)
        {
            // A station with both Ni and Ei equal to zero counts as having no coordinates. It is
            // kept only when the current station is not set up, while a station with coordinates
            // is kept only when it is. The map therefore never mixes the two kinds.
            if (station.Ni == 0.0 && station.Ei == 0.0)
            {
                if (m_DataCenter.CurrentStation.SetupDone)
                {
                    return false;
                }
            }
            else
            {
                if (!m_DataCenter.CurrentStation.SetupDone)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// XS計画線会場器械点チェック
        /// </summary>
        /// <param name="station">器械点情報</param>
        /// <returns>true : OK / false : NG</returns>
        private Boolean ChkStationXMeasure(DbStation station)
        {
            // Resolves the station's point name, which is left empty when there is no nonzero
            // point ID, no name record, or an empty name.
            String stationName = string.Empty;
            if (station.StnPointID.HasValue && station.StnPointID != 0)
            {
                DbPointNameControl dbPn = DbPointNameControl.SearchDB(m_DataCenter.DBConnection, station.StnPointID.Value);
                if (dbPn != null)
                {
                    if (!string.IsNullOrEmpty(dbPn.PointName))
                    {
                        stationName = dbPn.PointName;
                    }
                }
            }

            // XS計画線器械点
            if (stationName == string.Empty)
            {
                // For an unnamed station in a local coordinate system, only the first TS raw
                // record decides the result. If that record has a cross-section measurement point
                // the station is rejected; otherwise the loop stops and the station is kept.
                if (station.LocalCoordSys)
                {
                    List<DbTSRawData> tsRawDataList = DbTSRawData.SearchDbByStationID(m_DataCenter.DBConnection, station.StationID);
                    foreach (DbTSRawData tsRaw in tsRawDataList)
                    {
                        DbXMeasurePnt dbXMPoint = DbXMeasurePnt.SearchDbByTSRawID(m_DataCenter.DBConnection, tsRaw.TSRawID);
                        if (dbXMPoint == null)
                        {
                            break;
                        }
                        return false;
                    }
                }
            }

            // Stores the resolved name (possibly empty) in Note. The drawing and chaining code
            // later reads it as the station label and for name matching.
            station.Note = stationName;
            return true;
        }

        /// <summary>
        /// 器械点座標計算
        /// </summary>
        /// <param name="stationList"></param>
        private void CalStationCoord(List<DbStation> stationList)
        {
            // The last station has no later station to fix, so the outer loop stops one short.
            for (Int32 staCount = 0; staCount < stationList.Count - 1; staCount++)
            {
                // 今回器械点の観測データ取得
                RawDataPack rawNowStation = new RawDataPack();
                // A station without observations cannot fix anyone else, so chaining moves on to
                // the next station as the reference.
                rawNowStation.BasicRawDataList = GetObsData(stationList[staCount].StationID);
                if (rawNowStation.BasicRawDataList == null)
                {
                    continue;
                }

                // 座標計算
                Coordinate stationPoint = new Coordinate(stationList[staCount].Ni, stationList[staCount].Ei, stationList[staCount].Zi);
                Station station = new Station();
                station.SetInstrumentCoordinate(stationPoint);
                // Height 0 and no backsight leave these coordinates in this station's own local
                // frame, which is the frame CalcPrevStationBS and CalcPrevStationFS work in.
                station.SetInstrumentHeight(0);
                rawNowStation.StationName = stationList[staCount].Note;
                List<CoordDataPack> coordList = new List<CoordDataPack>();
                foreach (BasicRawData obsRawData in rawNowStation.BasicRawDataList)
                {
                    CoordDataPack coordData = new CoordDataPack();
                    coordData.PointName = obsRawData.Name;
                    // A missing distance is replaced by 1.0, so the point carries only a
                    // direction. CalObsStationCoord's shared-point match ignores such entries by
                    // checking the original SD.
                    Distance sd = (obsRawData.SD.HasValue) ? obsRawData.SD : 1.0;
                    coordData.Coordinate = CalTargetCoord(station, obsRawData.HA, obsRawData.VA, sd);
                    coordData.BasicRawData = obsRawData;
                    coordData.StationName = stationList[staCount].Note;
                    coordData.StationIndex = staCount;
                    coordList.Add(coordData);
                }

                //親器械点の座標の計算に失敗した場合はループを抜ける
                Boolean isCalc = false;
                // Searches forward for the first later station that shares a measured point with
                // this station or has a mutual sighting with it. Stations passed over on the way
                // are handled when the outer loop reaches them.
                for (Int32 nextIndex = staCount + 1; nextIndex < stationList.Count; nextIndex++)
                {
                    rawNowStation.BasicRawDataList = GetObsData(stationList[nextIndex].StationID);
                    rawNowStation.StationName = stationList[nextIndex].Note;

                    if (rawNowStation != null)
                    {
                        if (CalObsStationCoord(stationList, nextIndex, coordList, rawNowStation))
                        {
                            isCalc = true;
                            break;
                        }
                    }
                }
                // If no later station could be fixed from this one, chaining ends and the
                // remaining stations keep their stored coordinates.
                if (!isCalc)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 接続後点器械点座標計算
        /// </summary>
        /// <param name="stationList">器械点リスト</param>
        /// <param name="index">計算対象の器械点インデックス</param>
        /// <param name="coordList">座標リスト</param>
        /// <param name="rawDataList">観測データ</param>
        private Boolean CalObsStationCoord(List<DbStation> stationList, Int32 index, List<CoordDataPack> coordList, RawDataPack rawDataList)
        {
            // The coordinates and backsight are written into this DbStation taken from the list,
            // and DrawAllPointsMap later reads the list entries.
            DbStation staiton = stationList[index];
            if (!staiton.Ni.HasValue || !staiton.Ei.HasValue)
            {
                return false;
            }

            // 測量点がないため計算できない
            if (rawDataList.BasicRawDataList == null)
            {// 後ろの器械点の方式計算を行う
                return false;
            }

            // First strategy (backsight type): a point measured with a distance from both stations
            // under the same name. The first such match fixes the position.
            foreach (BasicRawData raw in rawDataList.BasicRawDataList)
            {
                if (raw.SD.HasValue)
                {
                    foreach (CoordDataPack coord in coordList)
                    {
                        if (raw.Name == coord.PointName && coord.BasicRawData.SD.HasValue)
                        {
                            CalcPrevStationBS(ref staiton, raw, coord.Coordinate);
                            return true;
                        }
                    }
                }
            }

            // Second strategy (foresight type): the earlier station sighted this station by its
            // name, and this station sighted the earlier one back with a distance.
            foreach (CoordDataPack coord in coordList)
            {
                if (rawDataList.StationName == coord.PointName)
                {
                    foreach(BasicRawData raw in rawDataList.BasicRawDataList)
                    {
                        if( raw.Name == coord.StationName && raw.SD.HasValue)
                        {
                            // The reference is the station that built coordList, which differs
                            // from index-1 when the forward search skipped an entry.
                            CalcPrevStationFS(ref staiton, stationList[coord.StationIndex], raw, coord.BasicRawData.HA);
                            return true;
                        }
                    }
                }
            }


            // 既知点設置の場合は座標を未設定に戻す
            if (staiton.SetupWay.GetValueOrDefault() == SetupWay.Known)
            {
                staiton.Ni = staiton.Ei = staiton.Zi = Distance.DataEmpty;
            }

            return false;
        }

        /// <summary>
        /// BS型器械点座標計算
        /// </summary>
        /// <param name="station"></param>
        /// <param name="raw"></param>
        /// <param name="coord"></param>
        private void CalcPrevStationBS(ref DbStation station, BasicRawData raw, Coordinate coord)
        {
            // Computes the shared point from this station's provisional coordinates, then takes
            // the direction from that point back to the station. This is the observation vector
            // reversed.
            Coordinate stationPoint = new Coordinate(station.Ni, station.Ei, station.Zi);
            Station stationNow = new Station();
            stationNow.SetInstrumentCoordinate(stationPoint);
            stationNow.SetInstrumentHeight(0);
            Coordinate measureCoord = CalTargetCoord(stationNow, raw.HA, raw.VA, raw.SD);
            Angle angle = measureCoord.CalcDirectionAngle(stationPoint);

            // Starting from the shared point's coordinate in the reference frame, the station is
            // placed along that reversed direction at the same distance and vertical angle. Only a
            // shift is applied; the backsight angle stays unchanged.
            measureCoord = new Coordinate(coord.N, coord.E, coord.Z);
            stationNow.SetInstrumentCoordinate(measureCoord);
            stationNow.SetInstrumentHeight(0);
            stationPoint = CalTargetCoord(stationNow, angle, raw.VA, raw.SD);

            station.Ni = stationPoint.N;
            station.Ei = stationPoint.E;
            station.Zi = stationPoint.Z;
        }

        /// <summary>
        /// 前視型器械点座標計算
        /// </summary>
        /// <param name="stationPrev">計算対象の器械点</param>
        /// <param name="stationNow">基準の器械点</param>
        /// <param name="raw">観測データ</param>
        /// <param name="ha1">水平角</param>
        private void CalcPrevStationFS(ref DbStation stationPrev, DbStation stationNow, BasicRawData raw, Angle ha1)
        {
            // ２点の方位角
            Coordinate stationPoint = new Coordinate(); 

            // If the reference station has no plan coordinates, the origin (0, 0) is used and its
            // height is kept.
            if(stationNow.Ni.HasValue && stationNow.Ei.HasValue)
            {
                stationPoint = new Coordinate(stationNow.Ni, stationNow.Ei, stationNow.Zi);
            }
            else
            {
                stationPoint = new Coordinate(0.0, 0.0, stationNow.Zi);
            }
            Station station = new Station();
            station.SetInstrumentCoordinate(stationPoint);
            station.SetInstrumentHeight(0);

            // Orientation of the target station from the reciprocal sightings. The reference sees
            // the target at ha1, the target sees the reference at raw.HA, and the two directions
            // differ by π. Example in radians: ha1 0.5, raw.HA 1.2 and BSInputAngle 0 give π + 0.5
            // − 1.2 ≈ 2.44.
            Angle backSight = Math.PI + ha1 - raw.HA + stationNow.BSInputAngle;

            // Measuring the reverse sighting from the reference and taking the direction back
            // gives the reference-to-target vector in the target's unrotated frame.
            Coordinate measureCoord = CalTargetCoord(station, raw.HA, raw.VA, raw.SD);
            Angle angle = measureCoord.CalcDirectionAngle(stationPoint);

            Coordinate point = CalTargetCoord(station, angle, raw.VA, raw.SD);
            // Rotating about the reference by the orientation angle turns that vector into the
            // common frame before the result is written to the target.
            Coordinate point2 = point.Rotate(stationPoint, backSight);

            stationPrev.Ni = point2.N;
            stationPrev.Ei = point2.E;
            stationPrev.Zi = point2.Z;

            // The orientation is kept so that DrawAllPointsMap places this station's observations
            // in the same frame.
            stationPrev.BSInputAngle = backSight;
        }


        /// <summary>
        /// 器械点に紐づく障害物情報取得
        /// </summary>
        /// <param name="StationID">器械点ID</param>
        /// <returns>器械点と紐づく任意点情報</returns>
        private List<BasicRawData> GetObsData(Int32 StationID)
        {
            // Stays null for a station ID of zero or less, or when the station has no basic
            // measurement records, and callers treat null as "no observations".
            List<BasicRawData> dlpobsData = null;

            // 障害物の観測情報を取得
            if (StationID > 0)
            {
                // 器械点に紐づくTSRawDataIDを取得
                List<DbBasicMeasurePnt> dbbasicData = DbBasicMeasurePnt.SearchDbByStationID(m_DataCenter.DBConnection, StationID);

                if (dbbasicData.Count > 0)
                {
                    dlpobsData = new List<BasicRawData>();

                    // 観測箇所リストを作成
                    foreach (DbBasicMeasurePnt basicData in dbbasicData)
                    {
                        BasicRawData basicRaw = new BasicRawData();

                        // TSRawDataの取得
                        DbTSRawData tsData = DbTSRawData.SearchDB(m_DataCenter.DBConnection, basicData.TSRawID.Value);
                        basicRaw.Name = DbPointNameControl.SearchDB(m_DataCenter.DBConnection, tsData.PointID).PointName;
                        basicRaw.SD = tsData.SD;
                        basicRaw.HA = tsData.HA;
                        basicRaw.VA = tsData.VA;
                        // CD is filled only when the raw record has a stored coordinate. Otherwise
                        // it stays null, and CalObsCoord computes a position later.
                        if (tsData.CoordID.HasValue)
                        {
                            DbCoordinate dbCoord = DbCoordinate.SearchDB(m_DataCenter.DBConnection, tsData.CoordID.Value);
                            basicRaw.CD = CoordinateControl.ConvertToSurveyCoordinate(dbCoord);
                        }
                        dlpobsData.Add(basicRaw);
                    }
                }
            }
            return dlpobsData;
        }

        /// <summary>
        /// 対象点座標を求める
        /// </summary>
        /// <param name="station">器械点情報</param>
        /// <param name="HA"></param>
        /// <param name="VA"></param>
        /// <param name="SD"></param>
        /// <returns></returns>
        private Coordinate CalTargetCoord(Station station, Angle HA, Angle VA, Distance SD)
        {
            // Wraps the angles and distance as a TS observation and lets the station apply its
            // instrument coordinate and height to produce the target point.
            TSRawData para = new TSRawData();
            para.SetAngle(HA, VA);
            para.SetSlopeDistance(SD);
            return station.GetTargetCoordinate(para);
        }

        /// <summary>障害物の座標情報を算出</summary>
        /// <param name="station">器械点情報</param>
        /// <param name="rawDataList">障害物リスト</param>
        private void CalObsCoord(Station station, List<BasicRawData> rawDataList)
        {
            // 最大SDを算出
            Distance SD_MAX = Distance.DataEmpty;
            // Finds the largest slope distance in the list. Observations with no distance are
            // drawn at that range so that they stay in proportion to the others.
            foreach (BasicRawData rawData in rawDataList)
            {
                if (SD_MAX < rawData.SD)
                {
                    SD_MAX = rawData.SD;
                }
            }
            // If no observation has a distance, 10.0 is used; for example, SDs of 12.5, empty and
            // 30.0 place the empty one at 30.0.
            if (!SD_MAX.HasValue)
            {
                SD_MAX = 10.0;
            }

            for (Int32 i = 0; i < rawDataList.Count; i++)
            {
                // Entries that already have a coordinate, stored or computed on an earlier call,
                // are left as they are.
                if (rawDataList[i].CD == null)
                {
                    Distance SD = !(rawDataList[i].SD.HasValue) ? SD_MAX : rawDataList[i].SD;
                    rawDataList[i].CD = new SurveyCoordinate();
                    // Adding the station's backsight angle turns the raw horizontal angle into a
                    // direction in the map frame.
                    rawDataList[i].CD.Coordinate = CalTargetCoord(station, (rawDataList[i].HA + station.BackSightAngle), rawDataList[i].VA, SD);
                }
            }
        }

        /// <summary>
        ///  キャンセルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Designer-wired handler that forwards to the shared cancel logic.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        ///  タブコントロール選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Designer-wired handler that forwards to the shared tab-switch logic.
            Event_TabControl_SelectedIndexChanged(sender, e);
        }
    }

    public partial class BasicMeasureMapForm
    {
        //-----------------------------------
        // メンバ変数
        //-----------------------------------
        private DataCenter m_DataCenter = null;
        /// <summary>
        /// Set by DrawObsPointsMap and stays null until that map is drawn with a station. The tab
        /// handler checks it before changing visibility.
        /// </summary>
        private CadLayer m_ObsLayer = null;
        private CadLayer m_AllLayer = null;
        /// <summary>
        /// The same names are used to delete, create and hide the layers, so they must match across
        /// DrawObsPointsMap, DrawAllPointsMap and OnClosed.
        /// </summary>
        private String ObsPointsLayer = "ObsPointsLayer";        // CADレイヤー名
        private String AllPointsLayer = "AllPointsLayer";        // CADレイヤー名
        /// <summary>
        /// Backing field for StationID; zero means the current station is used.
        /// </summary>
        private Int32 m_StationID = 0;
    }

    public partial class BasicMeasureMapForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureMapForm));
            this.tabPage_AllPoints = new System.Windows.Forms.TabPage();
            this.cadButtonControl_AllPoints = new CadButtonControl();
            this.roadCadControl_AllPoints = new RoadCadControl();
            this.tabPage_ObsPoints = new System.Windows.Forms.TabPage();
            this.cadButtonControl_ObsPoints = new CadButtonControl();
            this.roadCadControl_ObsPoints = new RoadCadControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabPage_AllPoints.SuspendLayout();
            this.tabPage_ObsPoints.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // tabPage_AllPoints
            // 
            this.tabPage_AllPoints.Controls.Add(this.cadButtonControl_AllPoints);
            this.tabPage_AllPoints.Controls.Add(this.roadCadControl_AllPoints);
            resources.ApplyResources(this.tabPage_AllPoints, "tabPage_AllPoints");
            this.tabPage_AllPoints.Name = "tabPage_AllPoints";
            // 
            // cadButtonControl_AllPoints
            // 
            this.cadButtonControl_AllPoints.ButtonType = CadButtonControl.CadButtonType.WideCadButtonRotation;
            this.cadButtonControl_AllPoints.CadControl = this.roadCadControl_AllPoints;
            this.cadButtonControl_AllPoints.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl_AllPoints, "cadButtonControl_AllPoints");
            this.cadButtonControl_AllPoints.Name = "cadButtonControl_AllPoints";
            this.cadButtonControl_AllPoints.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DistanceMeasure;
            // 
            // roadCadControl_AllPoints
            // 
            this.roadCadControl_AllPoints.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl_AllPoints.DataCenter = null;
            resources.ApplyResources(this.roadCadControl_AllPoints, "roadCadControl_AllPoints");
            this.roadCadControl_AllPoints.Name = "roadCadControl_AllPoints";
            this.roadCadControl_AllPoints.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DistanceMeasure;
            this.roadCadControl_AllPoints.ShowAzimuth = true;
            // 
            // tabPage_ObsPoints
            // 
            this.tabPage_ObsPoints.Controls.Add(this.cadButtonControl_ObsPoints);
            this.tabPage_ObsPoints.Controls.Add(this.roadCadControl_ObsPoints);
            resources.ApplyResources(this.tabPage_ObsPoints, "tabPage_ObsPoints");
            this.tabPage_ObsPoints.Name = "tabPage_ObsPoints";
            // 
            // cadButtonControl_ObsPoints
            // 
            this.cadButtonControl_ObsPoints.ButtonType = CadButtonControl.CadButtonType.WideCadButtonRotation;
            this.cadButtonControl_ObsPoints.CadControl = this.roadCadControl_ObsPoints;
            this.cadButtonControl_ObsPoints.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl_ObsPoints, "cadButtonControl_ObsPoints");
            this.cadButtonControl_ObsPoints.Name = "cadButtonControl_ObsPoints";
            this.cadButtonControl_ObsPoints.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DistanceMeasure;
            // 
            // roadCadControl_ObsPoints
            // 
            this.roadCadControl_ObsPoints.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl_ObsPoints.DataCenter = null;
            resources.ApplyResources(this.roadCadControl_ObsPoints, "roadCadControl_ObsPoints");
            this.roadCadControl_ObsPoints.Name = "roadCadControl_ObsPoints";
            this.roadCadControl_ObsPoints.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DistanceMeasure;
            this.roadCadControl_ObsPoints.ShowAzimuth = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_ObsPoints);
            this.tabControl.Controls.Add(this.tabPage_AllPoints);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.form_tabControl_SelectedIndexChanged);
            // 
            // BasicMeasureMapForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.HelpContents = "tool_map_all";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.Name = "BasicMeasureMapForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabPage_AllPoints.ResumeLayout(false);
            this.tabPage_ObsPoints.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// 「障害物地図」タブ
        /// </summary>
        private System.Windows.Forms.TabPage tabPage_ObsPoints;
        /// <summary>
        /// Button bar bound in InitializeComponent to roadCadControl_ObsPoints, with rotation
        /// buttons and distance-measure mode.
        /// </summary>
        private CadButtonControl cadButtonControl_ObsPoints;
        /// <summary>
        /// CAD view for the single-station map and for the cross-section, coordinate and station
        /// drawings added in OnPageLoad.
        /// </summary>
        private RoadCadControl roadCadControl_ObsPoints;
        /// <summary>
        /// Holds the obs-points page at index 0 and the all-points page at index 1, and the
        /// visibility switching depends on that order.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// 「全体座標値」タブ
        /// </summary>
        private System.Windows.Forms.TabPage tabPage_AllPoints;
        /// <summary>
        /// Button bar bound to roadCadControl_AllPoints, set up the same way as the obs-points one.
        /// </summary>
        private CadButtonControl cadButtonControl_AllPoints;
        /// <summary>
        /// CAD view for the station network map drawn by DrawAllPointsMap.
        /// </summary>
        private RoadCadControl roadCadControl_AllPoints;
    }
}
