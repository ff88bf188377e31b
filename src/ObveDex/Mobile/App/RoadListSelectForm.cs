/*
 * Lists road stakeout points in a virtual list view and on a map tab, and sends the selected point
 * on to a stakeout measuring page. UpdateVirtualList rebuilds the shared m_Data.StakeoutInfoList.
 * It groups points by cross section and orders them by the settings read from RoadListSortPrmIO,
 * then filters them by distance from the station and by finished state. The list view and the map
 * both read that list by index. DrawCadDataMain draws it on this form's own CAD layer, and point
 * entities carry the composed point ID so a tap can be matched back to a row. OnDeactivate saves
 * the selected ID and viewport, and OnActivated redraws and restores them. Child pages are created
 * on first use, added with Add, and reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 杭箭化杭弦扭況匆曳界蛙画人
    /// </summary>
    internal sealed partial class RoadListSelectForm : BaseFormNextPrev
    {
        /// <summary>
        /// Every entity this form draws goes on the layer with this name. FindSureyCoordinate
        /// accepts only taps on points from this layer, and the activate and deactivate handlers
        /// show and hide it.
        /// </summary>
        private const string Const_LayerName = "RoadListSelectForm";

        /// <summary>
        /// Shared road list data, handed to every child page so that they all work on the same
        /// StakeoutInfoList, viewport and station.
        /// </summary>
        private RoadListData m_Data = null;
        /// <summary>
        /// Wraps roadCadControl. Only the data constructor creates it, so a form built with the
        /// parameterless constructor has no drawer.
        /// </summary>
        private CadDraw m_CadDraw = null;

        /// <summary>
        /// The child pages are created on first use by their MoveTo methods and reused after that,
        /// so each is added to this form only once.
        /// </summary>
        private RoadListStakeoutMeasureForm m_StakeoutForm = null;
        private RoadListSortForm m_ListSort = null;
        private RoadListPointInfoForm m_PointInfoForm = null;

        /// <summary>
        /// The single marker for the selected point. SelectIcon_Draw creates it once and later only
        /// moves it. UpdateDrawAll resets it to null because a full redraw rebuilds the map.
        /// </summary>
        private CadIconEntity m_SelectIcon = null;

        /// <summary>
        /// Becomes true the first time a paint succeeds in drawing the station circle. After that,
        /// paint events skip the circle, and UpdateDrawAll redraws it itself while keeping the
        /// viewport.
        /// </summary>
        bool m_CadPaintFlag = false;
        /// <summary>
        /// ID of the composed point selected when the page was last left. SetCurrentID saves it (0
        /// when no row is selected), and SelectCurrentID and RecordDB_SelectNextPoint read it.
        /// </summary>
        private int m_CoordID = 0;

        #region ----- Constructor -----

        /// <summary>
        /// 杭箭化︾儢魆寢弦扭況暱﹛僨
        /// </summary>
        public RoadListSelectForm()
        {
            // Builds only the controls; m_Data and m_CadDraw stay null, so the page handlers that
            // use them cannot run on such an instance.
            this.InitializeComponent();
        }

        /// <summary>
        /// 杭箭化︾儢魆寢弦扭況暱﹛僨
        /// </summary>
        /// <param name="data">杭箭化︾儢魆屬倆手痲伏</param>
        public RoadListSelectForm(RoadListData data)
        {
            this.InitializeComponent();
            m_Data = data;
            // The drawer must exist before any handler draws, because SelectIcon_Draw and the
            // activate and deactivate handlers use it directly.
            m_CadDraw = new CadDraw(this.roadCadControl);

            this.roadCadControl.AddUserMenuItems_XSection(false);
            this.roadCadControl.AddUserMenuItems_Coordinate(true);

            // The columns are set up before any row is drawn, because
            // Event_VirtualListView_DrawListViewItem fills SubItems 0 to 4 by position.
            this.InitListView();

            this.AddImageList();

            // Applies the form's tab alignment to the control that holds the list page and the map
            // page.
            this.SetTabAlignment(this.tabControl);
        }

        /// <summary>
        /// Adds five columns, each half the list width as converted by FormLocation.GetWidth, so
        /// together they span two and a half list widths. Their order (name, cumulative, offset,
        /// code, cross section) must match the SubItems indices used when rows are drawn.
        /// </summary>
        private void InitListView()
        {
            // 侃倆方
            int columnWidth = this.FormLocation.GetWidth((this.virtualListView.Width / 2));
            this.virtualListView.AddColumns(Properties.Resources.ListViw_PointName, columnWidth, HorizontalAlignment.Left);
            this.virtualListView.AddColumns(Properties.Resources.Cumulative, columnWidth, HorizontalAlignment.Right);
            this.virtualListView.AddColumns(Properties.Resources.ListOffset, columnWidth, HorizontalAlignment.Right);
            this.virtualListView.AddColumns(Properties.Resources.ListViewTitle_Code, columnWidth, HorizontalAlignment.Left);
            this.virtualListView.AddColumns(Properties.Resources.XSectionName, columnWidth, HorizontalAlignment.Left);
        }

        private void AddImageList()
        {
            // Row icons come from this image list by the index that GetImageIndex returns: 0, 1 or
            // 2.
            this.virtualListView.SmallImageList = StakeoutTools.GetImageList();
        }

        #endregion

        #region ----- 馱朕屎 -----

        /// <summary>
        /// Deleting and recreating the layer makes each redraw start from an empty layer, so
        /// entities from an earlier list order are not left behind.
        /// </summary>
        internal void CadClear(CadDraw cadDraw, string layerName)
        {
            cadDraw.DeleteLayer(layerName);
            cadDraw.CreateLayer(layerName, true);
        }

        /// <summary>
        /// Returns null both when nothing is selected (index -1) and when the selected index lies
        /// past the end of a list that has since been filtered shorter.
        /// </summary>
        internal RoadStakeoutPointInfo GetCurrentStakeoutInfo()
        {
            int index = this.virtualListView.GetSelectedIndex();
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                return m_Data.StakeoutInfoList[index];
            }

            return null;
        }

        /// <summary>
        /// 嶄倆耽恬
        /// </summary>
        /// <param name="cadDraw">CADコ爛</param>
        internal void DrawCadDataMain(CadDraw cadDraw)
        {
            // 嶄倆耽恬油佩俳
            CadClear(cadDraw, RoadListSelectForm.Const_LayerName);

            // 嶄倆耽恬匳頭窃温垢
            SurveyCoordinate TSCoord = new SurveyCoordinate();
            // The instrument point and tripod icon are drawn only after station setup is done;
            // before that, TSCoord stays empty and is never added to the zoom set.
            if (m_Data.DataCenter.CurrentStation.SetupDone)
            {
                TSCoord.Coordinate = m_Data.DataCenter.CurrentStation.InstrumentCoordinate;
                cadDraw.DrawPoint("TS", TSCoord);
                cadDraw.DrawIcon(IconType.CoordTripod, TSCoord);
            }

            #region ----- 嶄倆汽啌佩 -----

            // Joins each entry to the next in the current list order with a green line of width 2,
            // so the path follows the sort. For 5 entries that is 4 lines; a list of 0 or 1
            // entries draws no line.
            for (int i = 0; i < m_Data.StakeoutInfoList.Count - 1; i++)
            {
                RoadStakeoutPointInfo start = m_Data.StakeoutInfoList[i];
                RoadStakeoutPointInfo end = m_Data.StakeoutInfoList[i + 1];

                CadLineEntity line = cadDraw.DrawLine(
                    start.StakeoutCoordinate,
                    end.StakeoutCoordinate,
                    CadDraw.CadDrawColor.Green);

                line.LineWidth = 2;
            }

            #endregion

            // Collects every coordinate that the final zoom must fit: each drawn point, the
            // station, and the measured position of finished points.
            List<SurveyCoordinate> listCoor = new List<SurveyCoordinate>();

            // 嶄倆
            foreach (RoadStakeoutPointInfo stakeoutInfo in m_Data.StakeoutInfoList)
            {
                // Entries with an empty point name get no point, no icon and no zoom coordinate,
                // although the connecting lines above still pass through them.
                if (stakeoutInfo.StakeoutCoordinate.PointName == string.Empty)
                {
                    continue;
                }

                SurveyCoordinate coord = new SurveyCoordinate(stakeoutInfo.StakeoutCoordinate);

                RoadStakeoutPointInfo roadInfo = stakeoutInfo;
                if (roadInfo != null)
                {
                    IconType pointType = StakeoutTools.GetStakeoutIconType(roadInfo);

                    // 嶄倆癒協透囮
                    CadPointEntity pt = cadDraw.DrawPoint(coord);
                    // Tags the point with its composed point ID so that a tap can be mapped back
                    // to a list row by FindSureyCoordinate and GetSelectedIndex.
                    pt.DataHandle = roadInfo.ComposedPoint.ComposedPntID;
                    cadDraw.DrawIcon(pointType, coord);
                    // The station coordinate is added once for each drawn point; the zoom window
                    // therefore always includes the instrument when setup is done.
                    if (m_Data.DataCenter.CurrentStation.SetupDone)
                    {
                        listCoor.Add(TSCoord);
                    }

                    listCoor.Add(coord);

                    // For finished points the measured coordinate is included too, so both the
                    // design point and where it was actually staked stay in view.
                    if (roadInfo.IsStakeoutFinished() == true)
                    {
                        listCoor.Add(roadInfo.MeasureCoordinate);
                    }
                }
            }

            // Fits the view to all collected coordinates; the list is cleared afterwards because
            // it is built fresh on each call.
            cadDraw.ZoomWindow(listCoor);
            listCoor.Clear();
        }

        internal void VisibleLayerFalse(CadDraw cadDraw)
        {
            // Only hides the layer; its entities stay, and OnActivated makes the layer visible
            // again.
            cadDraw.VisibleLayer(Const_LayerName, false);
        }

        /// <summary>
        /// Moves m_CoordID on to the entry after the one it names, wrapping to the first entry. For
        /// IDs [10, 20, 30] with m_CoordID 30, i is 2, SetNextData(3) is out of range, and
        /// m_CoordID becomes 10. If the ID is not in the list, m_CoordID is left unchanged.
        /// </summary>
        internal void RecordDB_SelectNextPoint()
        {
            this.GetNextIndex(this.virtualListView.GetSelectedIndex());
            // Resets the row count so that the list view matches the current list before the
            // selection is moved.
            this.virtualListView.ItemsCount = m_Data.StakeoutInfoList.Count;

            for (int i = 0; i < m_Data.StakeoutInfoList.Count; i++)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[i];
                if (info.ComposedPoint.ComposedPntID == m_CoordID)
                {
                    this.SetNextData(i + 1);
                    return;
                }

            }
        }

        /// <summary>
        /// Returns the next index, or 0 when the next one is past the end, or -1 when the list is
        /// empty. For count 3, index 2 gives 3, which is out of range, so it returns 0; index -1
        /// (no selection) also gives 0.
        /// </summary>
        private int GetNextIndex(int index)
        {
            index = index + 1;
            if (0 <= index && index < m_Data.StakeoutInfoList.Count) return index;

            index = 0;
            if (0 <= index && index < m_Data.StakeoutInfoList.Count) return index;

            return -1;
        }

        /// <summary>
        /// An index past the end falls back to the first entry, as a wrap. An empty list leaves
        /// m_CoordID as it was.
        /// </summary>
        private void SetNextData(int index)
        {
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[index];

                m_CoordID = info.ComposedPoint.ComposedPntID;
            }
            else if (m_Data.StakeoutInfoList.Count > 0)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[0];
                m_CoordID = info.ComposedPoint.ComposedPntID;
            }
        }

        /// <summary>
        /// Ignores an invalid index, for example when the list is empty. Otherwise it scrolls to
        /// the row and centres the map on the point, using the stored viewport and fetching the
        /// live one only the first time.
        /// </summary>
        private void ScrollAndSelectMap(int index)
        {
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                this.virtualListView.ScrollToSelectedItems(index);

                if(m_Data.ViewPort==null)
                {
                    m_Data.ViewPort = this.roadCadControl.GetCurrentViewport();
                }

                this.SelectMapData(index, m_Data.ViewPort);
            }
        }
        #endregion

        #region ----- 僻枢熾僨-僨氏 -----

        /// <summary>
        /// OK触晩クリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // The checks run in order: a valid row, then station setup, and only then the target.
            // Each failure returns without leaving the page.
            try
            {
                if (this.CheckInputData() == false)
                {
                    return;
                }

                if (m_Data.CheckStationSetup() == false)
                {
                    return;
                }

                RoadStakeoutPointInfo info = GetCurrentStakeoutInfo();
                if (info != null)
                {
                    // TargetCoordinate has to be set before MoveToThe_StakeOutPage, which reads
                    // its Coordinate for TurnToCoord.
                    m_Data.TargetCoordinate = info.StakeoutCoordinate;
                    MoveToThe_StakeOutPage();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 菜竺祉秘ー潤嗤
        /// </summary>
        /// <returns></returns>
        private bool CheckInputData()
        {
            // リスト選択確認
            int index = this.virtualListView.GetSelectedIndex();
            // A row counts as selected only when its index is within the current list.
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                // no process
            }
            else
            {
                MesBox.Show(Properties.Resources.WarMes_SelectListData, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 玖杭化僨廣へ豚垢
        /// </summary>
        private void MoveToThe_StakeOutPage()
        {
            // 僟僀絞
            if (m_StakeoutForm == null)
            {
                // The measuring page gets this form and the shared data; its title and end prompt
                // are copied once, at creation.
                m_StakeoutForm = new RoadListStakeoutMeasureForm(this, m_Data);
                m_StakeoutForm.Text = this.Text;
                m_StakeoutForm.MenuItemEndVisible = true;
                m_StakeoutForm.EndMessage = Properties.Resources.QueMes_EndStakeout;

                // Registered with this form once; later visits only update its point and target,
                // then navigate.
                this.Add(m_StakeoutForm);
            }

            // カ僊貧泣匆歌方
            m_StakeoutForm.CheckDimention = true;

            // 戦雫淫昆析
            int index = this.virtualListView.GetSelectedIndex();
            // With no valid selection, the page keeps the StakeoutInfo from its previous visit.
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                m_StakeoutForm.StakeoutInfo = m_Data.StakeoutInfoList[index];
            }

            // 杭箭淫昆析
            m_StakeoutForm.TurnToCoord = m_Data.TargetCoordinate.Coordinate;

            // 僟僀絞貧泣
            this.MoveToThePage(m_StakeoutForm);
        }

        /// <summary>
        /// Cancel触晩クリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel returns to the initial form stored on the shared data, not simply to
                // whichever page came before.
                this.Close(m_Data.RoadListInitialForm);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 侶炎触晩クリック
        /// </summary>
        private void Event_ButtonSort_Click(object sender, EventArgs e)
        {
            try
            {
                this.MoveToTherSortPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 歌方辛頭貧泣
        /// </summary>
        private void MoveToTherSortPage()
        {
            // 僟僀絞
            if (m_ListSort == null)
            {
                // The sort page edits the settings that UpdateVirtualList reads with prm.Read on
                // the next rebuild.
                m_ListSort = new RoadListSortForm(m_Data);
                this.Add(m_ListSort);
            }

            this.MoveToThePage(m_ListSort);
        }

        /// <summary>
        /// 均含触晩クリック
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.MoveToTheEditPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void MoveToTheEditPage()
        {
            // 僟僀絞
            if (m_Data.RoadListChoiceForm == null)
            {
                // The choice form is kept on m_Data rather than on this form, so any page holding
                // the same data reuses one instance.
                m_Data.RoadListChoiceForm = new RoadListChoiceForm(m_Data);
                this.Add(m_Data.RoadListChoiceForm);
            }

            // ReLoad runs before every navigation, so the choice page always opens in Edit mode
            // with a freshly read list.
            this.ReLoad();
            this.MoveToThePage(m_Data.RoadListChoiceForm);
        }

        private void ReLoad()
        {
            m_Data.RoadListChoiceForm.TypeMode = RoadListChoiceForm.Type.Edit;

            // Clears the list first so that repeated visits do not add the stored entries twice.
            m_Data.RoadListChoiceForm.ListData.Clear();

            List<RoadStakeoutPointInfo> list = new List<RoadStakeoutPointInfo>();
            // Fills the choice list from the stored entries, so it also shows points that this
            // page's filters have removed.
            m_Data.ReadFromDB(ref list);

            foreach (RoadStakeoutPointInfo data in list)
            {
                m_Data.RoadListChoiceForm.ListData.Add(data);
            }
        }

        /// <summary>
        /// 杭箭設協送隠球触晩 涙率
        /// </summary>
        private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is rebuilt only when StationSetupModule returns true; the station
                // filter and the zoom depend on the instrument position.
                if (m_Data.StationSetupModule())
                {
                    this.UpdateVirtualList();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 歌方屈曝触晩クリック
        /// </summary>
        private void Event_ButtonPointInfo_Click(object sender, EventArgs e)
        {
            try
            {
                this.MoveToThePointInfoPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void MoveToThePointInfoPage()
        {
            // 僟僀絞
            if (m_PointInfoForm == null)
            {
                // The clear handler is attached only here, when the page is created, so it is
                // never subscribed twice on later visits.
                m_PointInfoForm = new RoadListPointInfoForm(m_Data);
		        m_PointInfoForm.ButtonClearClick += new EventHandler(this.pointInfoForm_ButtonClear_Click);
                this.Add(m_PointInfoForm);
            }

            this.MoveToThePage(m_PointInfoForm);
        }

        /// <summary>
        /// 叔僢触晩クリック
        /// </summary>
        private void pointInfoForm_ButtonClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the list after the point info page clears data, so row icons and
                // filters reflect the change.
                this.UpdateVirtualList();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// MenuItem触晩設協クリック
        /// </summary>
        private void Event_MenuItemSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modally and disposed by the using block. The settings take effect at the
                // next rebuild, since UpdateVirtualList reads them afresh.
                using (StakeoutSettingForm settingForm = new StakeoutSettingForm(false))
                {
                    settingForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 嶄倆蒸云串触晩
        /// </summary>
        /// <param name="item"></param>
        /// <param name="index"></param>
        private void Event_VirtualListView_DrawListViewItem(
            ListViewItem item,
            int index)
        {
            try
            {
                // Called for each row the virtual list paints. An index outside the list returns
                // null, and the row is then left as it was.
                RoadStakeoutPointInfo info = this.GetBaseStakeoutInfo(index);
                if (info != null)
                {
                    SurveyCoordinate coord = info.StakeoutCoordinate;

                    // 匆協僌儍囃
                    int imageIndex = GetImageIndex(info);

                    item.ImageIndex = imageIndex;

                    item.SubItems[0].Text = coord.PointName;
                    item.SubItems[1].Text = AppResources.ToString(info.CumulativeDist);
                    // The offset is the point's CLLength minus the CLLength of its section's
                    // centre point, as stored during grouping. For example, 7.5 with a centre of
                    // 2.5 shows 5.0.
                    item.SubItems[2].Text = AppResources.ToString(info.ComposedPoint.CLLength - info.OffsetCLLength);
                    item.SubItems[3].Text = info.ComposedPoint.Code;
                    item.SubItems[4].Text = info.CenterPointName;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private RoadStakeoutPointInfo GetBaseStakeoutInfo(int index)
        {
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                return m_Data.StakeoutInfoList[index];
            }

            return null;
        }

        /// <summary>
        /// Record takes precedence over finished state: Record gives 2, a finished stakeout gives
        /// 0, and anything else gives 1.
        /// </summary>
        private int GetImageIndex(RoadStakeoutPointInfo info)
        {
            if (info.Record == true)
            {
                return 2;
            }

            // 杭箭歌方
            if (info.IsStakeoutFinished() == false)
            {
                // 杭箭涙
                return 1;
            }
            else
            {
                // 杭箭茅魂
                return 0;
            }
        }

        /// <summary>
        /// 蒸云串劾更更
        /// </summary>
        private void Event_VirtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int index = this.virtualListView.GetSelectedIndex();

                // Unlike ScrollAndSelectMap, a list click measures against the live viewport, so
                // the map recentres only when the point is outside what is visible now.
                this.SelectMapData(index, this.roadCadControl.GetCurrentViewport());
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Moves the selection marker to the entry. If the point already lies in the viewport, the
        /// map stays as it is; otherwise it is recentred with the same extent.
        /// </summary>
        private void SelectMapData(int index, Coordinate[] viewPort)
        {
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[index];
                SurveyCoordinate stakeoutCoord = info.StakeoutCoordinate;

                // 匳頭Icon嶄倆
                this.SelectIcon_Draw(stakeoutCoord);

                // 紫会富囚イ辞
                if (m_Data.IsViewPortUseful(viewPort) == true)
                {
                    // The point counts as inside when viewPort[0] is at or below it and
                    // viewPort[1] is above it, on both N and E.
                    if (viewPort[0].N <= stakeoutCoord.Coordinate.N && stakeoutCoord.Coordinate.N < viewPort[1].N &&
                        viewPort[0].E <= stakeoutCoord.Coordinate.E && stakeoutCoord.Coordinate.E < viewPort[1].E)
                    {
                        return;
                    }
                }

                // Keeps the extent and centres it on the point. With N 0..100 and E 0..50, a point
                // at N 150, E 20 gives N 100..200 and E -5..45.
                Distance width = (Distance)Math.Abs(viewPort[1].N - viewPort[0].N);
                Distance height = (Distance)Math.Abs(viewPort[1].E - viewPort[0].E);
                viewPort[0].N = stakeoutCoord.Coordinate.N - width / 2;
                viewPort[0].E = stakeoutCoord.Coordinate.E - height / 2;
                viewPort[1].N = stakeoutCoord.Coordinate.N + width / 2;
                viewPort[1].E = stakeoutCoord.Coordinate.E + height / 2;

                this.roadCadControl.ZoomWindow(viewPort);

                // Storing the viewport lets ScrollAndSelectMap and ZoomWindowByViewPort reuse this
                // view when the page is shown again.
                m_Data.ViewPort = viewPort;

            }
        }

        /// <summary>
        /// CadControl劾史氏
        /// </summary>
        private void Event_CadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Only point entities that belong to this layer and match a list ID count. When
                // several match, the last one decides the marker and the list row.
                CadPointEntity pt = null;
                bool bRet = false;
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity != null && entity.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity pointEntity;
                        pointEntity = new CadPointEntity(new ObveDex.Mobile.Common.Coordinate(), "");
                        pointEntity = (CadPointEntity)entity;
                        SurveyCoordinate surveyCoordinate = this.FindSureyCoordinate(pointEntity);
                        if (surveyCoordinate != null)
                        {
                            this.SelectIcon_Draw(surveyCoordinate);
                            pt = pointEntity;
                            bRet = true;
                        }
                    }
                }

                // 払移
                if (pt != null)
                {
                    // Scrolls the list to the last matched point so that the list follows the map
                    // tap.
                    this.ScrollToSelectedItems(pt);
                }

                // Speaker
                if (bRet == true)
                {
                    // Speaker出力
                    this.Sound_Pic();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private SurveyCoordinate FindSureyCoordinate(CadPointEntity pt)
        {
            SurveyCoordinate pointtype;
            // Points from other layers, such as those roadCadControl draws itself, give null and
            // are ignored.
            if (pt.Layer == RoadListSelectForm.Const_LayerName)
            {
                foreach (RoadStakeoutPointInfo info in m_Data.StakeoutInfoList)
                {
                    // Returns the first entry whose composed point ID equals the handle set in
                    // DrawCadDataMain.
                    if (info.ComposedPoint.ComposedPntID == pt.DataHandle)
                    {
                        pointtype = info.StakeoutCoordinate;
                        return pointtype;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns -1 when no entry has the point's handle; that value goes on to
        /// ScrollToSelectedItems unchanged.
        /// </summary>
        private int GetSelectedIndex(CadPointEntity pt)
        {
            for (int i = 0; i < m_Data.StakeoutInfoList.Count; i++)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[i];
                if (info.ComposedPoint.ComposedPntID == pt.DataHandle)
                {
                    return i;
                }
            }
            return -1;
        }

        #region ----- CAD -----

        /// <summary>
        /// 蒸云串劾更更譜崔
        /// </summary>
        private void SelectIcon_Draw(SurveyCoordinate coord)
        {
            // Draws the marker the first time; later calls move the same entity and apply the
            // change through EditEntity, so only one marker ever exists.
            if (m_SelectIcon == null)
            {
                m_SelectIcon = m_CadDraw.DrawIcon(IconType.SelectedPoint, coord.Coordinate);
            }
            else
            {
                m_SelectIcon.Location = coord.Coordinate;
                m_CadDraw.EditEntity(m_SelectIcon);
            }
        }

        /// <summary>
        /// 蒸云串更更
        /// </summary>
        private void ScrollToSelectedItems(CadPointEntity pt)
        {
            int index = this.GetSelectedIndex(pt);
            this.virtualListView.ScrollToSelectedItems(index);
        }

        private void Sound_Pic()
        {
            // A new Sound object is made for every tap.
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }

        /// <summary>
        /// Cad Redraw Event
        /// </summary>
        private void Event_CadControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // 揖んだ扮仟蓑
                if (m_CadPaintFlag == false)
                {
                    // DrawTSCircle returns false when the filter is off or setup is not done, so
                    // paints keep trying until the circle can be drawn.
                    if (this.DrawTSCircle(m_CadDraw))
                    {
                        m_CadPaintFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #endregion

        #region ----- Public Method -----

        /// <summary>
        /// 貧泣兜兵
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Base loading runs first. Building the list comes before the default zoom.
                base.OnPageLoad();

                // 方雫僨-僞屮秤歌方
                this.UpdateVirtualList();

                // 参嶄的馬鷹方律恷終軟攣算運蛍議距象
                MapSelectForm.ZoomDefaultWindow(this.roadCadControl);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void UpdateVirtualList()
        {
            // Settings are read afresh on every rebuild, so changes from the sort page or the
            // settings dialog take effect here.
            RoadListSortPrmIO prm = new RoadListSortPrmIO();
            prm.Read();

            #region ----- JIS織秤 -----

            // 倆手輔算
            // 1.侶炎継橿
            //  断曳頭謹鮫算茅議距象
            // 2.桃寡椎負秘算茅議距象
            //  栽喘頭謹鮫算茅議距象
            // 3.侶炎継橿払移丼桃寡椎負秘
            //  桃寡栽喘頭謹鮫算茅議距象
            // 4.桃寡継橿払移丼侶炎椎負秘
            //  椎負栽喘頭謹鮫算茅議距象
            // ---------------------

            List<List<RoadStakeoutPointInfo>> listStakeoutPnts = this.GetRoadStakeoutPointsList(prm);

            // The list is cleared only after GetRoadStakeoutPointsList has copied from it. The
            // groups are built from its contents and the stored list, and rebuilding refills it.
            m_Data.StakeoutInfoList.Clear();

            // Horizontal appends the groups one after another; vertical interleaves them position
            // by position.
            if (prm.SortHV == RoadListSortPrmIO.Sort_HV.Horizontal)
            {
                SetDataHorizontal(listStakeoutPnts);
            }
            else
            {
                SetDataVertical(listStakeoutPnts, prm);
            }

            // 杭袋
            FilterStation(prm);
            // The filters run after ordering and remove entries from the ordered list, so the
            // entries that remain keep their order.
            FilterUnMeasured(prm);
            #endregion

            // The virtual list shows exactly as many rows as remain after filtering.
            this.virtualListView.ItemsCount = m_Data.StakeoutInfoList.Count;

            // Scrolls to the first row whenever the list is not empty.
            if (m_Data.StakeoutInfoList.Count > 0)
            {
                // 謹友氏恬 噐彜蓑
                this.virtualListView.ScrollToSelectedItems(0);
            }
        }

        private List<List<RoadStakeoutPointInfo>> GetRoadStakeoutPointsList(RoadListSortPrmIO prm)
        {
            // The points still listed keep their entries; the stored list gives back the points
            // that an earlier filter removed, so a rebuild starts from every point again.
            List<RoadStakeoutPointInfo> listStakeoutPoint = new List<RoadStakeoutPointInfo>();
            listStakeoutPoint.AddRange(m_Data.StakeoutInfoList);
            List<RoadStakeoutPointInfo> stored = new List<RoadStakeoutPointInfo>();
            m_Data.ReadFromDB(ref stored);
            // Stored entries are added only when their composed point ID is not already in the
            // list, so the entries already listed take precedence and no point appears twice.
            listStakeoutPoint.AddRange(stored.FindAll(entry => !m_Data.StakeoutInfoList.Exists(listed => listed.ComposedPoint.ComposedPntID == entry.ComposedPoint.ComposedPntID)));

            List<XSection> xSections = m_Data.GetGXSections(listStakeoutPoint);
            // Sections are ordered by cumulative distance, ascending for Forward and descending
            // otherwise.
            xSections.Sort((x, y) => this.XSectionSort(x, y, prm));

            List<ComposedPoint> composedPts = new List<ComposedPoint>();

            List<List<RoadStakeoutPointInfo>> listStakeoutPnts = new List<List<RoadStakeoutPointInfo>>();
            for (int i = 0; i < xSections.Count; i++)
            {
                XSection xSection = xSections[i];

                composedPts.Clear();
                foreach (ComposedPoint cPoint in xSection.ComposedPoints)
                {
                    composedPts.Add(cPoint);
                }

                // 乏弌識象
                if (0 <= i + 1 && i + 1 < xSections.Count)
                {
                    XSection nextXS = xSections[i + 1];
                    if (RoundCalc.Compare(xSection.CumulativDist, nextXS.CumulativDist) == 0)
                    {
                        i++;

                        // 乏弌耽恬
                        foreach (ComposedPoint cPoint in nextXS.ComposedPoints)
                        {
                            composedPts.Add(cPoint);
                        }
                    }
                }

                // With Horizontal sort, the group number drives meander so that direction
                // alternates per group. With vertical sort, every group uses index 0, and meander
                // is applied later in SetDataVertical.
                int index = prm.SortHV == RoadListSortPrmIO.Sort_HV.Horizontal ? listStakeoutPnts.Count : 0;
                composedPts.Sort((x, y) => this.SortCLLength(x, y, prm, index));

                List<RoadStakeoutPointInfo> pnts = new List<RoadStakeoutPointInfo>();
                foreach (ComposedPoint pt in composedPts)
                {
                    // Composed points with no matching entry are dropped, so a group can end up
                    // shorter than its section, or empty.
                    RoadStakeoutPointInfo info = listStakeoutPoint.Find(entry => this.FindComposedPont(entry, pt));
                    if (info != null)
                    {
                        pnts.Add(info);
                    }
                }

                // duplicate point removal measures
                this.RemoveSameCoord(ref pnts);

                // Every entry in the group takes the cumulative distance and centre CLLength of
                // the group's first section, which the list then shows in its Cumulative and
                // Offset columns.
                foreach (RoadStakeoutPointInfo info in pnts)
                {
                    info.CumulativeDist = xSection.CumulativDist;
                    info.OffsetCLLength = xSection.CenterComposedPoint.CLLength;
                }

                // One group is added for each section or merged pair, even when it is empty; the
                // group number then still matches the meander index.
                listStakeoutPnts.Add(pnts);
            }

            return listStakeoutPnts;
        }

        private int XSectionSort(XSection x, XSection y, RoadListSortPrmIO prm)
        {
            // Distances equal after rounding compare as 0 and keep no particular order. For
            // example, 10 and 20 compare as -1, which stays -1 for Forward and becomes 1 for
            // Backward.
            int compareResult = RoundCalc.Compare(x.CumulativDist, y.CumulativDist);
            if (compareResult == 0)
            {
                return 0;
            }

            // 及肇/牙廖
            Int32 sortFB = prm.SortFB == RoadListSortPrmIO.Sort_FB.Forward ? 1 : -1;

            return compareResult * sortFB;
        }

        private int SortCLLength(ComposedPoint x, ComposedPoint y, RoadListSortPrmIO prm, int index)
        {
            int compareLength = RoundCalc.Compare(x.CLLength, y.CLLength);
            if (compareLength == 0)
            {
                return 0;
            }

            // 綜尖/綜尖
            int sortRL = prm.SortRL == RoadListSortPrmIO.Sort_RL.Left ? 1 : -1;

            // 崛了綜尖決
            if (prm.SortMeander)
            {
                // 距象酔鯉崛?
                if ((index % 2) != 0)
                {
                    sortRL = sortRL * -1;
                }
            }

            return compareLength * sortRL;
        }

        private bool FindComposedPont(RoadStakeoutPointInfo info, ComposedPoint point)
        {
            return info.ComposedPoint.ComposedPntID == point.ComposedPntID;
        }

        /// <summary>
        /// 毅過歌方
        /// </summary>
        /// <param name="listStakeoutPoint">杭箭歌方距象切栖</param>
        private void RemoveSameCoord(ref List<RoadStakeoutPointInfo> listStakeoutPoint)
        {
            // Removes each entry whose plan coordinate equals another's by RoundCalc.Equals2D.
            // After RemoveAt, j steps back so that the entry shifted into slot j is also checked.
            // For a, b and a2 where a equals a2, a2 is removed.
            for (int i = 0; i < listStakeoutPoint.Count; i++)
            {
                RoadStakeoutPointInfo frontInfo = listStakeoutPoint[i];
                for (int j = 1; j < listStakeoutPoint.Count; j++)
                {
                    RoadStakeoutPointInfo nextInfo = listStakeoutPoint[j];
                    if (RoundCalc.Equals2D(frontInfo.StakeoutCoordinate.Coordinate, nextInfo.StakeoutCoordinate.Coordinate) && i != j)
                    {
                        listStakeoutPoint.RemoveAt(j);
                        j--;
                    }
                }
            }
        }

        private void SetDataHorizontal(List<List<RoadStakeoutPointInfo>> listStakeoutPnts)
        {
            foreach (List<RoadStakeoutPointInfo> subList in listStakeoutPnts)
            {
                // Groups are appended whole, in section order.
                m_Data.StakeoutInfoList.AddRange(subList);
            }
        }

        private void SetDataVertical(List<List<RoadStakeoutPointInfo>> listStakeoutPnts, RoadListSortPrmIO prm)
        {
            // Goes row by row, taking the i-th entry from each group; groups too short for row i
            // are skipped.
            int max = this.FindMaxComposedPntsCount(listStakeoutPnts);
            // List方掲害方
            for (int i = 0; i < max; i++)
            {
                for (int j = 0; j < listStakeoutPnts.Count; j++)
                {
                    int index = 0;

                    if (prm.SortMeander)
                    {
                        // 小小
                        index = ((i % 2) != 0) ? listStakeoutPnts.Count - j - 1 : j;
                    }
                    else
                    {
                        // 麻構に
                        index = j;
                    }

                    if (0 <= i && i < listStakeoutPnts[index].Count)
                    {
                        RoadStakeoutPointInfo info = listStakeoutPnts[index][i];
                        m_Data.StakeoutInfoList.Add(info);
                    }
                }
            }
        }

        private int FindMaxComposedPntsCount(List<List<RoadStakeoutPointInfo>> listStakeoutPnts)
        {
            // An empty set of groups gives 0, and SetDataVertical then adds nothing.
            int max = 0;
            foreach (List<RoadStakeoutPointInfo> subList in listStakeoutPnts)
            {
                if (subList.Count > max)
                {
                    max = subList.Count;
                }
            }

            return max;
        }

        private void FilterStation(RoadListSortPrmIO prm)
        {
            if (prm.FilterStation)
            {
                Station station = m_Data.DataCenter.CurrentStation;
                // With no station setup there is no instrument position, so the filter does
                // nothing even when it is turned on.
                if (station.SetupDone == true)
                {
                    int count = m_Data.StakeoutInfoList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Walks from the end so that RemoveAt never shifts an entry that has not
                        // yet been checked.
                        int index = count - i - 1;
                        if (0 <= index && index < m_Data.StakeoutInfoList.Count)
                        {
                            Coordinate instrumentCoord = station.InstrumentCoordinate;
                            Coordinate stakeoutCoord = m_Data.StakeoutInfoList[index].StakeoutCoordinate.Coordinate;
                            Distance dist = instrumentCoord.CalcHorizontalDistance(stakeoutCoord);
                            // The test is strictly greater, so with a limit of 50 a point at 50.0
                            // stays and one at 50.1 goes.
                            if (dist > prm.DistanceFromStation)
                            {
                                m_Data.StakeoutInfoList.RemoveAt(index);
                            }
                        }
                    }
                }
            }
        }

        private void FilterUnMeasured(RoadListSortPrmIO prm)
        {
            if (prm.FilterUnMeasured)
            {
                int count = m_Data.StakeoutInfoList.Count;
                for (int i = 0; i < count; i++)
                {
                    // Also walks backwards for safe removal. Every entry with a finished stakeout
                    // is removed.
                    int index = count - i - 1;
                    if (0 <= index && index < m_Data.StakeoutInfoList.Count
                        && m_Data.StakeoutInfoList[index].IsStakeoutFinished() == true)
                    {
                        m_Data.StakeoutInfoList.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// 旺祥且Load汽Wake Up汽
        /// </summary>
        protected override void OnActivated()
        {
            // Restores the page state: full redraw, reselecting the saved ID, showing the layer,
            // then zooming to the stored viewport.
            try
            {
                base.OnActivated();
                Cursor.Current = Cursors.WaitCursor;

                // 杭箭距象更仇頼桃及幹秀禎仇荷恬耽恬
                this.UpdateDrawAll();

                // 匳頭選惚
                this.SelectCurrentID();

                // 紫羚き辛煽曝
                m_CadDraw.VisibleLayer(RoadListSelectForm.Const_LayerName, true);
                m_Data.ZoomWindowByViewPort(roadCadControl);
                
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// 選惚、仇荷恬厮強濶雫頼IDの隈誼
        /// </summary>
        private void SetCurrentID()
        {
            // Runs on deactivate, so the selected point can be found again by ID after the list is
            // rebuilt or reordered.
            int index = this.virtualListView.GetSelectedIndex();
            if (0 <= index && index < m_Data.StakeoutInfoList.Count)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[index];
                m_CoordID = info.ComposedPoint.ComposedPntID;
            }
            else
            {
                m_CoordID = 0;
            }
        }

        /// <summary>
        /// 匳頭選惚、
        /// </summary>
        private void SelectCurrentID()
        {
            // Selects the saved ID if it is still listed, otherwise the first row. An empty list
            // selects nothing, because ScrollAndSelectMap ignores the index.
            bool select = false;
            for (int i = 0; i < m_Data.StakeoutInfoList.Count; i++)
            {
                RoadStakeoutPointInfo info = m_Data.StakeoutInfoList[i];

                if (info.ComposedPoint.ComposedPntID == m_CoordID)
                {
                    this.ScrollAndSelectMap(i);
                    select = true;
                    break;
                }

            }

            if (!select)
            {
                int index = 0;
                this.ScrollAndSelectMap(index);
            }
        }

        /// <summary>
        /// Cadすべて嶄倆
        /// </summary>
        private void UpdateDrawAll()
        {
            // Icon譜崔
            m_SelectIcon = null;

            // 嶄倆中尖
            this.DrawCenterLine();

            // 嶄倆耽恬
            this.DrawCadDataMain(m_CadDraw);

            // 嶄倆TS能徭曜
            this.DrawTSCircle(m_CadDraw, m_CadPaintFlag);
        }

        /// <summary>
        /// 嶄倆中尖
        /// </summary>
        private void DrawCenterLine()
        {
            // 嶄倆中嶄
            this.roadCadControl.DrawCoordinate(m_Data.DataCenter);;

            // 嶄倆蛍暮垢方
            this.roadCadControl.DrawXSectionAll(m_Data.DataCenter);

            // 嶄倆駝失匆労
            this.roadCadControl.UnDrawStation();
        }

        /// <summary>
        /// 嶄倆TS能徭
        /// </summary>
        private bool DrawTSCircle(CadDraw cadDraw)
        {
            // Reads the settings itself, so the circle radius always matches the
            // DistanceFromStation that FilterStation uses.
            RoadListSortPrmIO prm = new RoadListSortPrmIO();
            prm.Read();

            // 戦雫歌方弖岷乏崙
            Station station = m_Data.DataCenter.CurrentStation;
            if (prm.FilterStation && station.SetupDone == true)
            {
                Coordinate cd = station.InstrumentCoordinate;
                cadDraw.DrawCircle(
                  cd,
                  prm.DistanceFromStation,
                  CadDraw.CadDrawColor.Green,
                  CadEntity.LineStyle.CENTER);

                // True only when the circle was drawn; the paint handler sets m_CadPaintFlag from
                // this result.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 嶄倆TS能徭
        /// </summary>
        private void DrawTSCircle(CadDraw cadDraw, bool cadPaintFlag)
        {
            // 揖んだ扮仟蓑
            if (cadPaintFlag == true)
            {
                // 衝結貧猟周
                Coordinate[] viewPort = cadDraw.CadControl.GetCurrentViewport();

                // The viewport is taken just before drawing and restored after it, so adding the
                // circle does not move the view.
                this.DrawTSCircle(cadDraw);

                // 嶄倆屈曝
                m_Data.ZoomWindowByViewPort(cadDraw.CadControl, viewPort);
            }
        }

        /// <summary>
        /// 貧泣云鞭兜兵
        /// </summary>
        protected override void OnDeactivate()
        {
            // Saves the view and the selection before hiding the layer, so OnActivated can restore
            // both.
            try
            {
                base.OnDeactivate();

                // Redraw兜森齢離業曝算鷹雫頼
                this.SetViewPortFromZoomWindow();

                // 選惚、⇧雫頼IDの隈誼
                this.SetCurrentID();

                // き辛駅垢中尖距象煽曝頒音末
                this.m_CadDraw.VisibleLayer(RoadListSelectForm.Const_LayerName, false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region ----- 釘秘囃 -----

        /// <summary>
        /// override設協釘秘囃TSクリック
        /// </summary>
        protected internal override void OnButtonTSClicked()
        {
            try
            {
                // TS試虞猟律互選責
                JobManagerTool jobManagerTool = new JobManagerTool(m_Data.DataCenter);

                // The list is rebuilt only when a job is selected and the station setup check
                // passes.
                if ((jobManagerTool.CheckSelected_JobInfo() ==true)
                && (m_Data.StationSetup.CheckStationSetupModule() == true))
                {
                    this.UpdateVirtualList();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {

                // を撹涙し厚負かを俊恬
                DialogResult ret = MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
                // The page ends only when the user answers Yes; any other answer leaves it open.
                if (DialogResult.Yes == ret)
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マネージฟ云靴Thread栽喘
        /// </summary>
        /// <param name="mode">chk[true=[NA30/という√false=[NA30/ない]]</param>
        public void CloseAll(bool mode)
        {
            // Clears the shared list and this form's layer before the base closes the pages.
            this.FlagInit();
            base.CloseAll(mode);
        }
        private void FlagInit()
        {
            m_Data.StakeoutInfoList.Clear();

            m_Data.StakeoutInfoList.Clear();
            // The layer is removed here; the next DrawCadDataMain recreates it through CadClear.
            m_CadDraw.DeleteLayer(Const_LayerName);
        }

        private void SetViewPortFromZoomWindow()
        {
            // Stores the current view on the shared data, where ZoomWindowByViewPort reads it on
            // the next activation.
            m_Data.SetViewPortFromZoomWindow(this.roadCadControl);
        }

        #endregion

        // **********************************
        //   僀儀儞ト x= ぷ꺍x= OO === ぷ꺍 x=x=
	    // OK・cancel触
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			// Wired to ButtonOKClick in InitializeComponent.
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

        // 僼傽儞僋僔乬僉乕
		private void button_StationSetup_Click(object sender, EventArgs e)
		{
			// Wired to button_First in InitializeComponent.
			this.Event_ButtonStationSetup_Click(sender, e);
		}
		private void button_Sort_Click(object sender, EventArgs e)
		{
			// Wired to button_Third in InitializeComponent.
			this.Event_ButtonSort_Click(sender, e);
		}
		private void button_Edit_Click(object sender, EventArgs e)
		{
			// Wired to button_Second in InitializeComponent.
			this.Event_ButtonEdit_Click(sender, e);
		}
        private void button_PointInfo_Click(object sender, EventArgs e)
        {
            // Wired to button_Fourth in InitializeComponent.
            this.Event_ButtonPointInfo_Click(sender, e);
        }

		private void menuItem_Setting_Click(object sender, System.EventArgs e)
		{
			this.Event_MenuItemSetting_Click(sender, e);
		}
		// 僀儀儞ト x= ぷ꺍x= OO === ぷ꺍 x=x=
		// **********************************
		private void virtualListView_DrawListViewItem(ListViewItem Item, int Index)
		{
			// Wired to the list view's DrawListViewItem event in InitializeComponent.
			this.Event_VirtualListView_DrawListViewItem(Item, Index);
		}
        private void virtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_VirtualListView_SelectedIndexChanged(sender, e);
        }
        private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Wired to roadCadControl's SelectEntity event in InitializeComponent.
            this.Event_CadControl_SelectEntity(sender, e);
        }
        private void cadControl_Paint(object sender, PaintEventArgs e)
        {
            // Wired to roadCadControl's Paint event, which fires on every redraw of the map.
            this.Event_CadControl_Paint(sender, e);
        }

        #endregion
    }
}
