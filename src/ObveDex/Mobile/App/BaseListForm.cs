/*
 * Shows survey coordinate points from a DataCenter in a virtual list view and lets the user
 * select, check, sort and filter them. ListViewSetItem and ListViewSetItemForce pick sort settings
 * for the current SearchPointType and rebuild m_ListAll through OnAddAllList. That step gathers
 * rows from the CoordinateControlList collections, sorts them and applies the name and code
 * filters, and a user-measured coordinate may then be placed on top. The virtual list view pulls
 * each row's text, icon and check state from m_ListAll through the DrawItem callback. The column
 * layout depends on m_InitListViewMode and CoordListOrder, and InitListView, DrawItem and
 * WriteListViewItemWidth must all use the same column order. Column widths are saved through
 * ListViewPrmIO when the form closes or when the coordinate order changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{  
    public class BaseListForm : BaseFormNextPrev
    {
        /// <summary>
        /// Single-bit values (1, 2, 4, 8, 16, 32) stored in CoordinateAllList.PointTypeT. Together
        /// with PointType, this tag tells which kind of collection a row came from, and it is
        /// passed to MapListTool.ConvertImageIndex to choose the row icon.
        /// </summary>
        private const int PointTypeT_CC = 1;
        private const int PointTypeT_BM = 2;
        private const int PointTypeT_EM = 4;
        private const int PointTypeT_PI = 8;
        private const int PointTypeT_IM = 16;
        private const int PointTypeT_MS = 32;

        /// <summary>
        /// 一覧の行の取得元テーブル（PointTypeT_*）
        /// </summary>
        public enum ListViewItemType
        {
            /// <summary>
            /// The enum values match the PointTypeT bits, so a row's PointTypeT can be compared
            /// directly with these members.
            /// </summary>
            Element = PointTypeT_EM,
            Pnt = PointTypeT_IM,
        }

        /// <summary>
        /// True when the list was built with the cumulative distance column after the name.
        /// DrawItem and WriteListViewItemWidth read this flag to shift every coordinate column one
        /// place right.
        /// </summary>
        private bool m_InitListViewMode;
        private DataCenter m_Instance;
        /// <summary>
        /// Current sort and filter settings. ListViewSetItem replaces them with a preset for some
        /// search types; for the other types they come from ReadSortPrmCoord in OnPageLoad or from
        /// the settings form.
        /// </summary>
        SortPrmSettingsForm.SortItemData m_SortItem = new SortPrmSettingsForm.SortItemData();
        /// <summary>
        /// Cached coordinate display settings. CoordListOrder chooses the column order, and
        /// CheckListViewTitle compares this cache with a fresh read to detect a change.
        /// </summary>
        private CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();

        private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();
        private CoordSelectModule.Type m_SearchPointType = CoordSelectModule.Type.AllPoint;
        /// <summary>
        /// Set while DrawItem copies a stored check state into an item, so the ItemCheck handler
        /// does not write that change back into m_ListAll.
        /// </summary>
        private bool m_ListViewItemCheck_Block = false;

        /// <summary>
        /// Backing rows for the virtual list view. The view holds no data of its own and reads rows
        /// from here by index, so ItemsCount must be set to this list's Count after each rebuild.
        /// </summary>
        private List<CoordinateAllList> m_ListAll = new List<CoordinateAllList>();
        /// <summary>
        /// Sort settings page created on first use by MoveTotheSortPrmPage when ShowFlag is false,
        /// then reused so the OK handler and the parent page are registered only once.
        /// </summary>
        private SortPrmSettingsForm m_SortPrmForm;
        private IContainer components;
        private ImageList imageList;
        protected BaseVirtualListView virtualListView;
        private MenuItem menuItem_Setting;
        /// <summary>
        /// Checked value that OnInitCheckBoxes gives to every row. It is true except during the
        /// ListViewSetItemForce overload that takes checkFlag.
        /// </summary>
        private bool m_CheckBoxesFlag = true;

        /// <summary>
        /// Only builds the controls; m_Instance stays null and no settings or icons are loaded.
        /// </summary>
        public BaseListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exceptions here are shown to the user and not rethrown, so a failure in Read or
        /// AddImageList leaves the form built but partly initialized.
        /// </summary>
        public BaseListForm(DataCenter dc)
        {
            try
            {
                InitializeComponent();
                m_Instance = dc;
                // Read before any column is built, because InitListView and DrawItem depend on
                // CoordListOrder.
                m_CoordinatePrmIO.Read();
               
                AddImageList();
            }
            catch (Exception ex)
            {
               
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the columns from scratch using stored widths, with the half-width default as a
        /// fallback. For example, with mode true and CoordListOrder 0 the columns are Name,
        /// Cumulative, First, Second, Third at indexes 0 to 4; with a non-zero order the last three
        /// become Third, First, Second.
        /// </summary>
        private void InitListView(bool mode)
        {
            // Returns early in design mode, so the designer never reads settings files.
            if (DesignSupport.IsDesignMode == true)
            {
                return;
            }

            int w = 0;
            int listViewWidth = ListViewDefaultWidth;

            virtualListView.Clear();
            virtualListView.Items.Clear();

            // Stored so later drawing and width saving use the same layout as the columns built
            // here.
            m_InitListViewMode = mode;

            ListViewPrmIO listViewPrmIO = new ListViewPrmIO();
            listViewPrmIO.Read(listViewWidth);

            virtualListView.AddColumns(
                Resources.PointName, listViewPrmIO.WidthName, HorizontalAlignment.Left);
            
            if (mode == true)
            {
                virtualListView.AddColumns(
                   Resources.ListView_Cumulative, listViewPrmIO.WidthCumulativeDist, HorizontalAlignment.Right);
            }
          
            if (m_CoordinatePrmIO.CoordListOrder == 0)
            {
                virtualListView.AddColumns(
                  AppResources.GetLabelFirst(), listViewPrmIO.WidthX, HorizontalAlignment.Right);
                
                virtualListView.AddColumns(
                  AppResources.GetLabelSecond(), listViewPrmIO.WidthY, HorizontalAlignment.Right);

                listViewWidth += w;              

                virtualListView.AddColumns(
                  AppResources.GetLabelThird(), listViewPrmIO.WidthZ, HorizontalAlignment.Right);
                
            }
            else
            {
                virtualListView.AddColumns(
                  AppResources.GetLabelThird(), listViewPrmIO.WidthZ, HorizontalAlignment.Right);
                
                virtualListView.AddColumns(
                  AppResources.GetLabelFirst(), listViewPrmIO.WidthX, HorizontalAlignment.Right);

                listViewWidth += w;              

                virtualListView.AddColumns(
                  AppResources.GetLabelSecond(), listViewPrmIO.WidthY, HorizontalAlignment.Right);
               
            }
      
        }

        /// <summary>
        /// Fills the image list in a fixed order, so the icons get indexes 0 to 6 (delete, base,
        /// SO, undefined, BM, PI, prime). MapListTool.ConvertImageIndex must return indexes in this
        /// same order.
        /// </summary>
        private void AddImageList()
        {
            Icon deleatbeIcon = AppResources.LoadIcon(IconType.Delete);
            Icon ccIcon = AppResources.LoadIcon(IconType.CoordBase);
            Icon ssIcon = AppResources.LoadIcon(IconType.CoordSO);
            Icon udfIcon = AppResources.LoadIcon(IconType.CoordUndefined);
            Icon bmIcon = AppResources.LoadIcon(IconType.CoordBM);
            Icon piIcon = AppResources.LoadIcon(IconType.PI);
            Icon imIcon = AppResources.LoadIcon(IconType.CoordPrime);

            // The image size is taken from the first icon and set before any image is added, so
            // all icons share that size.
            imageList.ImageSize = new Size(deleatbeIcon.Width, deleatbeIcon.Height);

            imageList.Images.Add(deleatbeIcon);
            imageList.Images.Add(ccIcon);
            imageList.Images.Add(ssIcon);
            imageList.Images.Add(udfIcon);
            imageList.Images.Add(bmIcon);
            imageList.Images.Add(piIcon);
            imageList.Images.Add(imIcon);
        }

        /// <summary>
        /// Coordinate the list is centred on. SetSortPrmSettins and OnSortPrmFormButtonOKClicked
        /// pass it back to ListViewSetItemForce after the sort settings change.
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get { return m_SurveyCoordinate; }
            set { m_SurveyCoordinate = value; }
        }

        /// <summary>
        /// 検索タイプアクセサ。
        /// </summary>
        public CoordSelectModule.Type SearchPointType
        {
            get { return m_SearchPointType; }
            // Columns are rebuilt only when switching into or out of AllPoint, because only
            // AllPoint shows the cumulative distance column. For example, CenterPoint to
            // DeleatablePoint keeps the columns, while CenterPoint to AllPoint rebuilds them with
            // mode true. The setter uses virtualListView, so it must not run before
            // InitializeComponent.
            set
            {
                CoordSelectModule.Type headerType = m_SearchPointType;
                m_SearchPointType = value;

                if ((headerType == CoordSelectModule.Type.AllPoint)
                    || (value == CoordSelectModule.Type.AllPoint))
                {
                    virtualListView.Clear();

                    bool mode = (value == CoordSelectModule.Type.AllPoint) ? true : false;
                    InitListView(mode);
                }
            }
        }

        protected DataCenter DataCenter
        {
            get { return m_Instance; }
        }

        protected internal List<CoordinateAllList> ListAll
        {
            get { return m_ListAll; }
        }

        protected SortPrmSettingsForm.SortItemData SortItem
        {
            get { return m_SortItem; }
            set { m_SortItem = value; }
        }

        protected bool ListViewItemCheck_Block
        {
            get { return m_ListViewItemCheck_Block; }
            set { m_ListViewItemCheck_Block = value; }
        }

        /// <summary>
        /// Builds the columns without the cumulative distance column.
        /// </summary>
        protected void InitListView()
        {
            InitListView(false);
        }

        /// <summary>
        /// Rebuilds the rows and selects coord while moving the view as little as possible.
        /// ItemsCount is reset only through SetVirtulaListView, and when the row count did not
        /// change and the target is already visible, the view only scrolls if that row is not
        /// already selected.
        /// </summary>
        protected void ListViewSetItem(SurveyCoordinate coord)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Four search types force a fixed preset of sort and filter settings. The other
                // types keep whatever m_SortItem already holds.
                switch (SearchPointType)
                {
                    case CoordSelectModule.Type.DeleatablePoint:
                        m_SortItem = SortPrmSettingsForm.GetDeleatablePoint();
                        break;
                    case CoordSelectModule.Type.CenterPoint:
                        m_SortItem = SortPrmSettingsForm.GetCenterData();
                        break;
                    case CoordSelectModule.Type.ExceptionRoadPoint:
                        m_SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
                        break;
                    case CoordSelectModule.Type.ControlAndBMPoint:
                        m_SortItem = SortPrmSettingsForm.GetControlAndBMData();
                        break;
                    case CoordSelectModule.Type.OfficePrint:
                        break;
                    case CoordSelectModule.Type.StakeoutList:
                        break;
                    default:
                        break;
                }

                OnAddAllList(coord, m_SortItem);

                // This runs after sorting and filtering, so an inserted user coordinate always
                // stays at index 0.
                OnInsertTopUserMsrCoordinate(coord);

                if (virtualListView.CheckBoxes == true)
                {
                    OnInitCheckBoxes();
                }

                int coordIDIndex = FindCoordIDIndex(coord);
                // When coord is absent and the count changed, the first selected row's real index
                // is kept as the scroll target before the selection is cleared.
                if (coordIDIndex == -1)  // 座標が存在しない場合
                {
                    if (virtualListView.ItemsCount == m_ListAll.Count)
                    {
                        virtualListView.SelectedIndexClearEx();
                    }
                    else
                    {
                        int index = virtualListView.GetSelectedRealIndex(0);
                        SetVirtulaListView(index);
                        virtualListView.SelectedIndexClearEx();
                    }
                }
                else  // 座標が存在した場合
                {
                    if (virtualListView.ItemsCount == m_ListAll.Count)
                    {
                        // When the target row is visible and the count is unchanged, the view
                        // scrolls only if nothing is selected or a different row is selected; if
                        // the target is already selected, nothing happens.
                        if (virtualListView.IsInsideViewArea(coordIDIndex))
                        {
                            int m_Index = virtualListView.GetSelectedIndex();
                            if (m_Index == -1)
                            {
                                virtualListView.ScrollToSelectedItems(coordIDIndex);
                            }
                            else if (m_Index != coordIDIndex)
                            {
                                virtualListView.ScrollToSelectedItems(coordIDIndex);
                            }
                        }
                        else
                        {
                            SetVirtulaListView(coordIDIndex);
                        }
                    }
                    else
                    {
                        SetVirtulaListView(coordIDIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Resizes the virtual list to m_ListAll and scrolls to index only when it is a valid row,
        /// so -1 just updates the count.
        /// </summary>
        private void SetVirtulaListView(int index)
        {
            virtualListView.ItemsCount = m_ListAll.Count;

            if (0 <= index && index < m_ListAll.Count)
            {
                virtualListView.ScrollToSelectedItems(index);
            }
        }
        /// <summary>
        /// Clears and refills m_ListAll from the collections enabled in sortItem, in this order:
        /// CC, SS, UDF, BM, CP, then EM with Mid. IP is added only when the search type is not
        /// AllPoint. The rows are then sorted, and filtered only when a name or code filter is
        /// enabled.
        /// </summary>
        protected virtual void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem)
        {
            m_ListAll.Clear();

            if (sortItem.UseCC == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListCC);
            }

            if (sortItem.UseSS == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListSS);
            }

            if (sortItem.UseUDF == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListUDF);
            }

            if (sortItem.UseBM == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListBM);
            }

            if (sortItem.UseCP == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListCP);
            }

            if (sortItem.UseEM == true)
            {
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListEM);
                AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListMid);

                if (SearchPointType != CoordSelectModule.Type.AllPoint)
                {
                    AddAllList(m_ListAll, m_Instance.CoordinateControlList.ListIP);
                }
            }

            // Hook for derived forms. It runs before sorting and filtering, so any rows they add
            // are sorted and filtered too.
            OnListAllAdded();

            Sort(m_ListAll, sortItem);
            if (sortItem.UsePointName == true || sortItem.UseCode == true)
            {
                CheckUseData(m_ListAll, sortItem);
            }
        }

        /// <summary>
        /// The overload used for each collection is chosen by its element type, and that choice
        /// decides the PointTypeT tag given to its rows.
        /// </summary>
        private void AddAllList(List<CoordinateAllList> data, List<DbControlPoint> coordList)
        {
            foreach (DbCoordBase coord in coordList)
            {
                AddToListAll(data, coord, PointTypeT_CC);
            }
        }

        private void AddAllList(List<CoordinateAllList> data, List<DbBenchMark> coordList)
        {
            foreach (DbCoordBase coord in coordList)
            {
                AddToListAll(data, coord, PointTypeT_BM);
            }
        }

        /// <summary>
        /// Only element and intermediate rows carry a cumulative distance. Each value is written
        /// into the row just appended, at data.Count - 1, replacing the DataEmpty that AddToListAll
        /// sets.
        /// </summary>
        private void AddAllList(List<CoordinateAllList> data, List<DbElementPnt> coordList)
        {
            for (int ii = 0; ii < coordList.Count; ii++)
            {
                DbCoordBase coord = coordList[ii];

                AddToListAll(data, coord, PointTypeT_EM);
                data[data.Count - 1].CumulativeDist = coordList[ii]._CumulativeDist;
            }
        }

        private void AddAllList(List<CoordinateAllList> data, List<DbIntermediatePnt> coordList)
        {
            for (int ii = 0; ii < coordList.Count; ii++)
            {
             
                DbCoordBase coord = coordList[ii];

                AddToListAll(data, coord, PointTypeT_IM);
                data[data.Count - 1].CumulativeDist = coordList[ii].CumulativeDist;
            }
        }

        private void AddAllList(List<CoordinateAllList> data, List<DbCoordinate> coordList)
        {
            foreach (DbCoordBase coord in coordList)
            {
                AddToListAll(data, coord, PointTypeT_MS);
            }
        }

        private void AddAllList(List<CoordinateAllList> data, List<DbPI> coordList)
        {
            foreach (DbCoordBase coord in coordList)
            {
                AddToListAll(data, coord, PointTypeT_PI);
            }
        }

        /// <summary>
        /// Wraps one point in a new row. The row keeps a reference to coord, takes its PointType,
        /// and gets the given PointTypeT tag with an empty cumulative distance.
        /// </summary>
        private void AddToListAll(List<CoordinateAllList> data, DbCoordBase coord, int pointTypeT)
        {
            CoordinateAllList coordAll = new CoordinateAllList();
            coordAll.CoordBase = coord;
            coordAll.PointType = coord.PointType;
            coordAll.PointTypeT = pointTypeT;
            coordAll.CumulativeDist = Distance.DataEmpty;
            data.Add(coordAll);
        }

        /// <summary>
        /// Sorts in place with List.Sort, which is not stable, so rows with equal keys may change
        /// their relative order.
        /// </summary>
        protected void Sort(List<CoordinateAllList> data, SortPrmSettingsForm.SortItemData sortItem)
        {
            if (sortItem.SortType == SortPrmSettingsForm.SortType.CoordID) // 0:時計回り
            {
                // In AllPoint the CoordID sort type orders rows by cumulative distance; SortOrder
                // true gives descending distance because x and y are swapped.
                if (SearchPointType == CoordSelectModule.Type.AllPoint)
                {
                    data.Sort(delegate(CoordinateAllList x, CoordinateAllList y)
                    {
                        return (sortItem.SortOrder) ?
                            CompareDistance(y.CumulativeDist, x.CumulativeDist) :
                            CompareDistance(x.CumulativeDist, y.CumulativeDist);
                    });
                }
                else
                {
                    data.Sort(delegate(CoordinateAllList x, CoordinateAllList y)
                    {
                        // Here SortOrder false gives descending CoordID (y compared with x), and
                        // true gives ascending.
                        if (sortItem.SortOrder == false)
                        {
                            return y.CoordBase.CoordID.CompareTo(x.CoordBase.CoordID);
                        }

                        // 昇順の場合

                        return x.CoordBase.CoordID.CompareTo(y.CoordBase.CoordID);
                    });
                }

            }
            else
            {
                // Sorts by point name with String.CompareTo; SortOrder true gives descending
                // names.
                data.Sort(delegate(CoordinateAllList x, CoordinateAllList y)
                {
                    return (sortItem.SortOrder) ?
                        y.CoordBase.PointCtrl.PointName.CompareTo(x.CoordBase.PointCtrl.PointName) :
                        x.CoordBase.PointCtrl.PointName.CompareTo(y.CoordBase.PointCtrl.PointName);
                });
            }

        }

        /// <summary>
        /// Three-way compare for Distance values: returns 0 when the == operator says they are
        /// equal, otherwise compares them as doubles. For example, a = 12.5 and b = 3.0 gives 1.
        /// </summary>
        private Int32 CompareDistance(Distance a, Distance b)
        {
            if (a == b)
            {
                return 0;
            }

            if ((double)a > (double)b)
            {
                 return 1;
            }
            return -1;
        }

        /// <summary>
        /// Resets every row's Checked to m_CheckBoxesFlag, so check marks made before a rebuild are
        /// not kept.
        /// </summary>
        protected virtual void OnInitCheckBoxes()
        {
            foreach(CoordinateAllList list in ListAll)
            {
                list.Checked = m_CheckBoxesFlag;
            }
        }

        protected virtual void OnListAllAdded()
        {
        }

        /// <summary>
        /// Removes rows that fail the enabled filters. The loop runs from the end so RemoveAt does
        /// not shift rows that are still to be visited. With both filters on, a row must pass both.
        /// With one filter on, the other flag stays false, so the row must pass the enabled one.
        /// For example, with only the name filter "AB", "ab12" is kept and "XAB" is removed.
        /// </summary>
        protected void CheckUseData(List<CoordinateAllList> listAll, SortPrmSettingsForm.SortItemData sortItem)
        {
            if (listAll.Count > 0)
            {
                for ( int ii = listAll.Count-1; ii >= 0; ii-- )
                {
                    CoordinateAllList data = listAll[ii];

                    bool isNameUseFlag = false;
                    bool isCodeUseFlag = false;

                    // (Name + Code) ではAndになるので、特別区分
                    // Nameが一致し、かつCodeが不一致 Codeが一致しない
                    if (sortItem.UsePointName == true && sortItem.UseCode == true)
                    {
                        isNameUseFlag = CheckUsePointName(data, sortItem);
                        isCodeUseFlag = CheckUseCode(data, sortItem);

                        // どちらかがFalseなら削除
                        if ((isNameUseFlag == false) || (isCodeUseFlag == false))
                        {
                            listAll.RemoveAt(ii);
                        }
                    }
                    else
                    {
                        if (sortItem.UsePointName == true)
                        {
                            isNameUseFlag = CheckUsePointName(data, sortItem);
                        }

                        if (sortItem.UseCode == true)
                        {
                            isCodeUseFlag = CheckUseCode(data, sortItem);
                        }

                        // どちらかがTrueなら削除しない
                        if ((isNameUseFlag == false) &&  (isCodeUseFlag == false))
                        {
                            listAll.RemoveAt(ii);
                        }
                    }

                }
            }

        }

        /// <summary>
        /// An empty filter passes every row. Otherwise the match ignores case and the filter must
        /// be a prefix of the name. For example, filter "p1" keeps "P10" (index 0) and drops "AP1"
        /// (index 1).
        /// </summary>
        private bool CheckUsePointName(CoordinateAllList data, SortPrmSettingsForm.SortItemData sortItem)
        {
            string useName1 = sortItem.PointName;

            if (String.IsNullOrEmpty(useName1) == true)
            {
                return true;
            }

            string checkName = data.CoordBase.PointCtrl.PointName;
            checkName = checkName.ToUpper();
            useName1 = useName1.ToUpper();

            // 部分一致させる
            int index = checkName.IndexOf(useName1);

            // Indexが前方一致(0スタート)してなければ、除外する
            if (index != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty filter passes every row, and a row with no code fails a non-empty filter.
        /// Otherwise the whole code must match, ignoring case: "abc" matches "ABC", but "AB" does
        /// not.
        /// </summary>
        private bool CheckUseCode(CoordinateAllList data, SortPrmSettingsForm.SortItemData sortItem)
        {
            string useCode = sortItem.Code;

            if (String.IsNullOrEmpty(useCode) == true)
            {
                return true;
            }

            string code = data.CoordBase.PointCtrl.FCode;
            if (String.IsNullOrEmpty(code) == true)
            {
                return false;
            }
          
            code = code.ToUpper();
            useCode = useCode.ToUpper();

            // 部分一致させない
            if (useCode != code)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A coordinate with a negative CoordID is not one of the stored rows. It is converted to a
        /// DbCoordinate and inserted at index 0 tagged PointTypeT_MS, and its CumulativeDist is
        /// left unset.
        /// </summary>
        protected virtual void OnInsertTopUserMsrCoordinate(SurveyCoordinate coord)
        {
            if (coord == null)
            {
                return;
            }

            // 表示しているコンボボックスに一客入れ込む
            if (coord.CoordID < 0 )
            {
                DbCoordinate insertData = CoordinateControl.ConvertToSetDbCoordinate(coord);

                CoordinateAllList coordAll = new CoordinateAllList();
                coordAll.CoordBase = insertData;
                coordAll.PointType = insertData.PointType;
                coordAll.PointTypeT = PointTypeT_MS;
                m_ListAll.Insert(0, coordAll);
            }
        }

        /// <summary>
        /// Returns -1 for null and 0 for a negative CoordID, which matches the row that
        /// OnInsertTopUserMsrCoordinate puts at index 0. Any other ID is found by a linear search.
        /// </summary>
        protected int FindCoordIDIndex(SurveyCoordinate coord)
        {
            if (coord == null)
            {
                return -1;
            }

            if (coord.CoordID < 0)
            {
                return 0;
            }

            return FindCoordIDIndex(0, coord.CoordID);
        }

        /// <summary>
        /// コンボボックスの何番目に、対象の座標が入っているか検索する。
        /// </summary>
        private int FindCoordIDIndex(int pointTypeT, int coordID)
        {
            // Returns the first row whose CoordID matches, or -1 when none does.
            for (int ii = 0; ii < m_ListAll.Count; ii++)
            {
                CoordinateAllList data = m_ListAll[ii];

                if (data.CoordBase.CoordID == coordID)
                {
                    return ii;
                }
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds with every row's check state set to checkFlag, then puts the default back to
        /// true for later rebuilds.
        /// </summary>
        protected void ListViewSetItemForce(SurveyCoordinate coord, bool checkFlag)
        {
            m_CheckBoxesFlag = checkFlag;
            ListViewSetItemForce(coord);
            m_CheckBoxesFlag = true;
        }


        /// <summary>
        /// Unlike ListViewSetItem, this always resets ItemsCount, then scrolls to coord only when
        /// its index is valid, with no check of the current selection or view area.
        /// </summary>
        protected void ListViewSetItemForce(SurveyCoordinate coord)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (SearchPointType)
                {
                    case CoordSelectModule.Type.DeleatablePoint:
                        m_SortItem = SortPrmSettingsForm.GetDeleatablePoint();
                        break;
                    case CoordSelectModule.Type.CenterPoint:
                        m_SortItem = SortPrmSettingsForm.GetCenterData();
                        break;
                    case CoordSelectModule.Type.ExceptionRoadPoint:
                        m_SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
                        break;
                    case CoordSelectModule.Type.ControlAndBMPoint:
                        m_SortItem = SortPrmSettingsForm.GetControlAndBMData();
                        break;
                    case CoordSelectModule.Type.OfficePrint:
                        break;
                    case CoordSelectModule.Type.StakeoutList:
                        break;
                    default:
                        break;
                }


                OnAddAllList(coord, m_SortItem);

                OnInsertTopUserMsrCoordinate(coord);

                if (virtualListView.CheckBoxes == true)
                {
                    OnInitCheckBoxes();
                }

                virtualListView.ItemsCount = m_ListAll.Count;

                int coordIDIndex = FindCoordIDIndex(coord);
                if (0 <= coordIDIndex && coordIDIndex < m_ListAll.Count)
                {
                    virtualListView.ScrollToSelectedItems(coordIDIndex);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }



        /// <summary>
        /// Builds a CoordData for a list index by looking up the row's CoordID in the DataCenter.
        /// It returns null for a negative index or when no coordinate with that ID is found. An
        /// out-of-range index looks up CoordID 0.
        /// </summary>
        protected CoordData GetCoordDataFromIndex(int index)
        {
            if (index < 0)
            {
                return null;
            }

            CoordData data = new CoordData();
            data.CoordID = GetCoordID(index);
            data.SurveyCoordinate = CoordinateControl.SearchCoordinateByID(m_Instance, data.CoordID);

            if (data.SurveyCoordinate == null)
            {
                return null;
            }

            return data;
        }

        /// <summary>
        /// The selected index is -1 when nothing is selected, and that case returns null through
        /// GetCoordDataFromIndex.
        /// </summary>
        protected CoordData GetCoordDataListSelected()
        {
            int index = virtualListView.GetSelectedIndex();
            return GetCoordDataFromIndex(index);
        }

        /// <summary>
        /// Returns 0 for an index outside m_ListAll instead of throwing.
        /// </summary>
        private int GetCoordID(int index)
        {
            if (0 <= index && index < m_ListAll.Count)
            {
                return m_ListAll[index].CoordBase.CoordID;
            }

            return 0;
        }

        /// <summary>
        /// Shows the sort settings as a modal dialog; on OK the list is rebuilt around the current
        /// SurveyCoordinate.
        /// </summary>
        protected void SetSortPrmSettins()
        {
            using (SortPrmSettingsForm sortPrmForm = new SortPrmSettingsForm())
            {
                sortPrmForm.SortItem = m_SortItem;
                sortPrmForm.SearchPointType = SearchPointType;
                if (DialogResult.OK == sortPrmForm.ShowDialog())
                {
                    ListViewSetItemForce(this.SurveyCoordinate);
                }
            }
        }


        /// <summary>
        /// ShowFlag true opens a modal dialog; otherwise the single page-style form is reused and
        /// the parent page manager is moved to it. In both paths, stored settings for the current
        /// search type are reloaded into m_SortItem, and SetInitializeComboBox runs last, after
        /// SortItem and SearchPointType are assigned.
        /// </summary>
        protected void MoveTotheSortPrmPage(BaseFormPageManage parent)
        {
            if (ShowFlag == true)
            {
                using (SortPrmSettingsForm sortPrmForm = new SortPrmSettingsForm())
                {
                    sortPrmForm.SortItem = m_SortItem;
                    m_SortItem.ReadSortPrmCoord(SearchPointType);
                    sortPrmForm.SearchPointType = SearchPointType;
                    sortPrmForm.SetInitializeComboBox();

                    if (DialogResult.OK == sortPrmForm.ShowDialog())
                    {
                        sortPrmForm_ButtonOK_Click(this, EventArgs.Empty);
                    }
                }

            }
            else
            {
                if (m_SortPrmForm == null)
                {
                    m_SortPrmForm = new SortPrmSettingsForm();
                    m_SortPrmForm.ButtonOK_Click += new EventHandler(sortPrmForm_ButtonOK_Click);
                    parent.Add(m_SortPrmForm);
                }

                m_SortPrmForm.SortItem = m_SortItem;
                m_SortItem.ReadSortPrmCoord(SearchPointType);
                m_SortPrmForm.SearchPointType = SearchPointType;
                m_SortPrmForm.SetInitializeComboBox();

                parent.MoveToThePage(m_SortPrmForm);
            }
        }

        /// <summary>
        /// Moves the list view out of panel_Top into another container and lets the list view
        /// adjust itself to the new parent.
        /// </summary>
        protected void ReControlsAdd(Control parent)
        {
            panel_Top.Controls.Remove(virtualListView);
            parent.Controls.Add(virtualListView);
            virtualListView.ReControlsAdd(parent);
        }

        /// <summary>
        /// Virtual-mode callback that fills one item from m_ListAll[index]. Indexes outside the
        /// list are ignored, and errors are shown to the user instead of being thrown back into the
        /// list view.
        /// </summary>
        private void Event_VirtualListView_DrawItem(ListViewItem item, Int32 index)
        {
            try
            {
                if (DesignSupport.IsDesignMode == true)
                {
                    return;
                }

                if (index < 0 || index >= m_ListAll.Count)
                {
                    return;
                }

                // The icon depends on both PointType and the PointTypeT tag, and indexes into the
                // image list filled by AddImageList.
                int imageIndex = MapListTool.ConvertImageIndex(m_ListAll[index].PointType, m_ListAll[index].PointTypeT);
                item.ImageIndex = imageIndex;

                DbCoordBase dbCoord = m_ListAll[index].CoordBase;

                // 自動計算によるProgrammaticChange発生を抑制
                if (virtualListView.CheckBoxes == true)
                {
                    ListViewItemCheck_Block = true;
                    item.Checked = m_ListAll[index].Checked;
                    ListViewItemCheck_Block = false;
                }

                // Starts at the name column. The cumulative column and then the coordinate columns
                // follow, in the same order InitListView used. For example, with mode true and
                // order 0 the subitems are name 0, cumulative 1, first 2, second 3, third 4.
                int pos = 0;             
                item.SubItems[pos++].Text = dbCoord.PointCtrl.PointName;


                // When the list has the cumulative distance column (InitListView(true)), it takes
                // subitem 1, pushing the coordinates one place right.
                if (m_InitListViewMode)
                {
                    AddSubItems(item, 1);
                    item.SubItems[pos++].Text = AppResources.ToString(m_ListAll[index].CumulativeDist);
             
                    
                }

                // Empty subitems are appended first so the indexes written below exist on the
                // item.
                AddSubItems(item, 3);
                if (m_CoordinatePrmIO.CoordListOrder == 0)
                {
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateFirst(dbCoord.CoordValue));
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateSecond(dbCoord.CoordValue));
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateThird(dbCoord.CoordValue));
                    
                }
                else
                {
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateThird(dbCoord.CoordValue));
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateFirst(dbCoord.CoordValue));
                    item.SubItems[pos++].Text = AppResources.ToString(AppResources.GetCoordinateSecond(dbCoord.CoordValue));
                }

                
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Appends count empty subitems so later writes by index have somewhere to go.
        /// </summary>
        private void AddSubItems(ListViewItem item, int count)
        {
            for (int i = 0; i < count; i++)
            {
                item.SubItems.Add(string.Empty);
            }
        }

        /// <summary>
        /// Copies a user check change into the row. e.Index is mapped through GetSelectedRealIndex
        /// to a real index in m_ListAll, and out-of-range results are ignored.
        /// </summary>
        private void Event_VirtualListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode == true)
                {
                    return;
                }
                // 自動計算によるProgrammaticChange発生を抑制
                if (m_ListViewItemCheck_Block == false)
                {
                    int index = virtualListView.GetSelectedRealIndex(e.Index);

                    if (0 <= index && index < this.ListAll.Count)
                    {
                        bool checkFlag = (e.NewValue == CheckState.Checked) ? true : false;
                        this.ListAll[index].Checked = checkFlag;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// After the settings dialog returns OK, the columns are rebuilt if the coordinate order
        /// changed, and ItemsCount is set again from m_ListAll.
        /// </summary>
        private void Event_MenuItemSetting_Click(object sender, EventArgs e)
        {
            try
            {
                using (BaseListSettingForm sortPrmForm = new BaseListSettingForm())
                {
                    if (DialogResult.OK == sortPrmForm.ShowDialog())
                    {
                        CheckListViewTitle();

                        virtualListView.ItemsCount = m_ListAll.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Loads the stored sort settings for the current search type, which ListViewSetItem uses
        /// for search types that have no fixed preset.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                if (DesignSupport.IsDesignMode == true)
                {
                    return;
                }

                base.OnPageLoad();

                m_SortItem.ReadSortPrmCoord(SearchPointType);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Rechecks the coordinate order each time the form is activated, so an order changed on
        /// another page is applied here.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                if (DesignSupport.IsDesignMode == true)
                {
                    return;
                }

                base.OnActivated();

                virtualListView.Focus();

                CheckListViewTitle();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the columns only when the stored coordinate order differs from the cached one.
        /// </summary>
        private void CheckListViewTitle()
        {
            CoordinatePrmIO coordinatePrmIO = new CoordinatePrmIO();
            coordinatePrmIO.Read();

            if (m_CoordinatePrmIO.CoordListOrder != coordinatePrmIO.CoordListOrder)
            {
                // Widths are saved before the cache is reread, because WriteListViewItemWidth maps
                // column indexes using the cached order that the current columns were built with.
                WriteListViewItemWidth(virtualListView, ListViewDefaultWidth, m_InitListViewMode);

                m_CoordinatePrmIO.Read();
                // The columns are rebuilt in the layout they had (with or without the cumulative
                // column), only the coordinate order changes.
                InitListView(m_InitListViewMode);
            }
        }

        /// <summary>
        /// Errors from rebuilding the list are shown here and not passed back to the settings form.
        /// </summary>
        private void sortPrmForm_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                OnSortPrmFormButtonOKClicked();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Hook run after the sort settings are confirmed; by default it rebuilds the list around
        /// the current SurveyCoordinate.
        /// </summary>
        protected virtual void OnSortPrmFormButtonOKClicked()
        {
            ListViewSetItemForce(this.SurveyCoordinate);
        }

        /// <summary>
        /// Saves the column widths when the form closes, using the layout that is currently shown.
        /// </summary>
        protected override void OnClosed()
        {
            try
            {
                base.OnClosed();

                WriteListViewItemWidth(virtualListView, ListViewDefaultWidth, m_InitListViewMode);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Reads the stored widths, then overwrites them column by column using the same index
        /// order as InitListView. When mode is false, WidthCumulativeDist keeps its stored value. A
        /// missing column falls back to defaultValule.
        /// </summary>
        private void WriteListViewItemWidth(ListView listView, int defaultValule, bool mode)
        {            
            ListViewPrmIO listViewPrmIO = new ListViewPrmIO();
            listViewPrmIO.Read(defaultValule);

            int index = 0;
            listViewPrmIO.WidthName = GetListViewItemWidth(listView, index, defaultValule);
            index += 1;

            if (mode == true)
            {
                listViewPrmIO.WidthCumulativeDist = GetListViewItemWidth(listView, index, defaultValule);
                index += 1;
            }
       
            if (m_CoordinatePrmIO.CoordListOrder == 0)
            {
                listViewPrmIO.WidthX = GetListViewItemWidth(listView, index, defaultValule);
                index += 1;
                listViewPrmIO.WidthY = GetListViewItemWidth(listView, index, defaultValule);
                index += 1;
                listViewPrmIO.WidthZ = GetListViewItemWidth(listView, index, defaultValule);
            }
            else
            {
                listViewPrmIO.WidthZ = GetListViewItemWidth(listView, index, defaultValule);
                index += 1;
                listViewPrmIO.WidthX = GetListViewItemWidth(listView, index, defaultValule);
                index += 1;
                listViewPrmIO.WidthY = GetListViewItemWidth(listView, index, defaultValule);
            }
           
            listViewPrmIO.Write(defaultValule);

        }

        /// <summary>
        /// Returns the column width converted by DPITool.GetWidth, or defaultValue when the list
        /// view, its columns or the index is missing.
        /// </summary>
        private int GetListViewItemWidth(ListView listView, int index, int defaultValue)
        {
            if (listView == null || listView.Columns == null)
            {
                return defaultValue;
            }
            if (0 <= index && index < listView.Columns.Count)
            {
                int width = listView.Columns[index].Width;
                return DPITool.GetWidth(width);
            }

            return defaultValue;
        }

        /// <summary>
        /// Half the list view's current width, passed through FormLocation.GetWidth. For example, a
        /// width of 480 gives 240 before conversion. It is used as the fallback width for every
        /// column.
        /// </summary>
        private int ListViewDefaultWidth
        {
            get
            {
                int adjustSize = 2;
                return FormLocation.GetWidth(virtualListView.Width / adjustSize);
            }
        }

        private void virtualListView_DrawItem(ListViewItem item, int index)
        {
            Event_VirtualListView_DrawItem(item, index);
        }

        private void virtualListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Event_VirtualListView_ItemCheck(sender, e);
        }

        /// <summary>
        /// One row of the list: the source point, its PointType, the PointTypeT tag of the
        /// collection it came from, an optional cumulative distance, and a check state that starts
        /// as true.
        /// </summary>
        public class CoordinateAllList
        {
            private DbCoordBase m_coordBase;
            private int m_pointType;
            private int m_PointTypeT;

            public DbCoordBase CoordBase
            {
                get { return m_coordBase; }
                set { m_coordBase = value; }
            }

            public int PointType
            {
                get { return m_pointType; }
                set { m_pointType = value; }
            }

            public int PointTypeT
            {
                get { return m_PointTypeT; }
                set { m_PointTypeT = value; }
            }

            public Distance CumulativeDist { get; set; }

            private bool m_Checked = true;
            public bool Checked
            {
                get { return m_Checked; }
                set { m_Checked = value; }
            }
        }

        /// <summary>
        /// Result of a lookup by list index. CoordID starts at -1 until it is set.
        /// </summary>
        public class CoordData
        {
            private SurveyCoordinate m_SurveyCoordinate;
            public SurveyCoordinate SurveyCoordinate
            {
                set
                {
                    m_SurveyCoordinate = value;
                }
                get
                {
                    return m_SurveyCoordinate;
                }
            }

            private int m_CoordID = -1;
            public int CoordID
            {
                set
                {
                    m_CoordID = value;
                }
                get
                {
                    return m_CoordID;
                }
            }
        }

        private void menuItem_Setting_Click(object sender, EventArgs e)
        {
            Event_MenuItemSetting_Click(sender, e);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the list view and menu item. It makes imageList the list view's small image list
        /// and wires the draw, check and menu handlers. The image list stays empty until the
        /// DataCenter constructor calls AddImageList.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListForm));
            this.imageList = new System.Windows.Forms.ImageList();
            this.virtualListView = new BaseVirtualListView();
            this.menuItem_Setting = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.virtualListView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Setting);
            // 
            // imageList
            // 
            resources.ApplyResources(this.imageList, "imageList");
            // 
            // virtualListView
            // 
            resources.ApplyResources(this.virtualListView, "virtualListView");
            this.virtualListView.AdjustmentCE = 2;
            this.virtualListView.AdjustmentCE_TSC2 = 1;
            this.virtualListView.AdjustmentCE_TSC3 = 1;
            this.virtualListView.AdjustmentPC = 2;
            this.virtualListView.Name = "virtualListView";
            this.virtualListView.SmallImageList = this.imageList;
            this.virtualListView.DrawListViewItem += new BaseVirtualListView.DrawListViewItemEventHandler(this.virtualListView_DrawItem);
            this.virtualListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.virtualListView_ItemCheck);
            // 
            // menuItem_Setting
            // 
            resources.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
            this.menuItem_Setting.Click += new System.EventHandler(this.menuItem_Setting_Click);
            // 
            // BaseListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseListForm";
            this.PanelBottom = false;
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
