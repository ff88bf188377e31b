/*
 * Shows a coordinate list next to a CAD map and keeps each row's check state in step with a check
 * icon drawn for it on the map. After the base page load fills ListAll, the icons are drawn on
 * their own layer and each icon's DataHandle holds its row's CoordID. That ID is how list checks,
 * map picks and the select/unselect button find each other. ListViewItemCheck_Block is shared
 * state: while it is true, list check events leave the icons alone, which covers construction,
 * inactive periods and programmatic refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 一覧+地図検索画面共通クラス
    /// </summary>
    public class BaseListMapSearchForm : BaseListForm
    {
        #region --- メンバ変数 ---

        /// <summary>アイコンレイヤ名</summary>
        private const string Const_LayerName = "ListMapSearchForm";

        /// <summary>CADデータ</summary>
        private CadDraw m_CadDraw = null;

        /// <summary>ListCadIconEntity</summary>
        private readonly List<CadIconEntity> m_ListCadIconEntity = new List<CadIconEntity>();

        /// <summary>SelectIcon。複数選択不可</summary>
        private CadIconEntity m_SelectIcon = null;

        /// <summary>初起動中フラグ</summary>
        private bool m_isOnPageLoad = false;

        /// <summary>選択指定NEZD</summary>
        private CoordData m_CoordData = new CoordData();

        /// <summary>選択/解除ボタン</summary>
        private BaseButton button_AllChange;

        /// <summary>コンポーネント</summary>
        private IContainer components = null;

        /// <summary>地図コントロール</summary>
        private RoadCadControl roadCadControl;

        /// <summary>地図操作ボタン</summary>
        private CadButtonControl cadButtonControl;

        /// <summary>一覧/地図タブ</summary>
        protected TabControl tabControl;

        /// <summary>一覧タブ</summary>
        protected TabPage tabPage_List;

        /// <summary>地図タブ</summary>
        private TabPage tabPage_Map;

        /// <summary>CustomListView 掲載データ メンバ　チェックボックス</summary>
        /// <remarks>
        /// CustomListView→RealIndexアクセスに置き換えられた為、使用しない。
        /// </remarks>
        private class ListCheckData
        {
            public ListCheckData(bool checkedFlag, int coordID)
            {
                Checked = checkedFlag;
                CoordID = coordID;
            }

            /// <summary>チェックボックス状態</summary>
            public bool Checked { get; private set; }

            /// <summary>データID</summary>
            public int CoordID { get; private set; }
        }

        #endregion



        #region --- コンストラクタ ---

        /// <summary>デフォルト</summary>
        public BaseListMapSearchForm()
        {
            // Only builds the controls; the CAD wrapper, button binding and list setup are done by
            // the DataCenter constructor.
            InitializeComponent();
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="dc">データセンタ</param>
        public BaseListMapSearchForm(DataCenter dc)
            : base(dc)
        {
            InitializeComponent();
            SetButtonInstance();

            InitListView();

            // CadDraw wraps roadCadControl, so it can only be built after InitializeComponent has
            // created the control.
            m_CadDraw = new CadDraw(roadCadControl);
            roadCadControl.AddUserMenuItems_XSection(false);
            roadCadControl.AddUserMenuItems_Coordinate(true);

            // Check events stay blocked until OnPageLoad clears the flag, so turning on the
            // checkboxes and filling the list do not edit icons that do not exist yet.
            ListViewItemCheck_Block = true;
            virtualListView.CheckBoxes = true;

            SearchPointType = CoordSelectModule.Type.DeleatablePoint;
        }
        #endregion


        #region --- プロパティ ---

        /// <summary>NEZD</summary>
        public CoordData CoordData
        {
            // May be set to null; OnInitCheckBoxes then leaves every row unchecked. It only
            // affects check states when set before OnPageLoad runs.
            get { return m_CoordData; }
            set { m_CoordData = value; }
        }

        /// <summary>「削除対象選択」テキストを返却する</summary>
        public static string Resources_Button_SelectDelete
        {
            get
            {
                return Properties.Resources.Button_SelectDelete;
            }
        }

        /// <summary>「データが選択されていません」テキストを返却する</summary>
        protected string Resources_WarMes_SelectData
        {
            get
            {
                return Properties.Resources.WarMes_SelectData;
            }
        }

        #endregion



        #region --- 静的メソッド ---

        /// <summary>リストデータ選択状態判定</summary>
        /// <returns>true:選択している項目が有る</returns>
        protected static bool IsSelectedData(List<CoordinateAllList> listAll)
        {
            // A null or empty list gives false; the loop stops at the first checked row.
            var ret = false;
            if (listAll != null)
            {
                for (var i = 0; i < listAll.Count; i++)
                {
                    if (listAll[i].Checked == true)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }
        #endregion



        #region --- イベントハンドラ―定義 ---

        /// <summary>ソート設定イベント</summary>
        /// <remarks>
        /// 以下処理を記述しない理由
        /// ・選択を継続する為、データはクリアしない。
        /// ・ボタンのキャプションを「選択/解除」にするとソート後のアイコン画像のチェックを全て戻す必要がある為。
        /// </remarks>
        private void Event_SortSettings_Click(object sender, EventArgs e)
        {
            try
            {
                base.MoveTotheSortPrmPage(this);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>選択/解除イベント</summary>
        private void Event_ButtonSelectChanged_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBoxesModule();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>チェックボックス状態切替</summary>
        private void CheckBoxesModule()
        {
            // The button toggles on the state before the click. If any row is checked, all are
            // cleared; if none is, all are checked. Example: three rows with one checked gives
            // flag true, so every row and icon goes to unchecked and the caption becomes the
            // all-select text.
            var flag = IsSelectedData(ListAll);
            ListViewSetItemForce(null, !flag);
            DrawCheckIcon_Refresh(!flag);
            
            // Passing the pre-toggle flag shows the all-select caption exactly when nothing is
            // checked after the toggle, which matches the !IsSelectedData calls elsewhere.
            SetButtonAllChangeCaption(flag);
            // Re-applies list visibility for the current tab after the forced list refresh.
            tabControl_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>ButtonAllChangeキャプション切替</summary>
        private void SetButtonAllChangeCaption(bool mode)
        {
            // true means nothing is selected, so the button offers select-all; false means
            // something is selected, so it offers unselect.
            var caption = (mode) ? Properties.Resources.Button_AllSelect : Properties.Resources.Button_UnSelect;
            button_AllChange.Text = caption;
        }

        #region --- Cad座標アイコンチェック状態切替 ---

        /// <summary>指定したアイコンのチェック状態切替</summary>
        private void DrawCheckIcon_Refresh(bool checkedFlag)
        {
            // Both icon images are loaded once and shared by every entity in the loop.
            var CheckOnIcon = AppResources.LoadIcon(IconType.CheckOn);
            var CheckOffIcon = AppResources.LoadIcon(IconType.CheckOff);

            for (var i = 0; i < m_ListCadIconEntity.Count; i++)
            {
                var ce = m_ListCadIconEntity[i];
                ce.Icon = (checkedFlag) ? CheckOnIcon : CheckOffIcon;
                m_CadDraw.EditEntity(ce);
            }
        }

        /// <summary>CadControlのEntity選択イベント</summary>
        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                CadIconEntity lastIcon = null;
                var soundFlag = false;
                // A pick can hold several entities. Each icon that maps to a row is toggled on its
                // own, so two picked icons are both flipped, whatever their previous states.
                foreach (var entity in e.EntityList)
                {
                    if ((entity != null) && (entity.Type == CadEntity.EntityType.Icon))
                    {
                        var pt = new CadIconEntity(null);
                        pt = (CadIconEntity)entity;
                        // Only icons on this form's layer can match, so other map icons in the
                        // pick are skipped.
                        var coord = FindSureyCoordinate(pt, ListAll);
                        if (coord != null)
                        {
                            SelectIcon_Change(coord, pt, m_CadDraw);
                            lastIcon = pt;
                            soundFlag = true;
                        }
                    }
                }

                // Only the last toggled icon's row is scrolled to.
                if (lastIcon != null)
                {
                    RefreshVirtualView(lastIcon);
                }
                if (soundFlag == true)
                {
                    // The sound plays once per pick, not once per toggled icon.
                    Sound.Play(Sound.CommonSound.Pic);
                }

                var aFlag = IsSelectedData(ListAll);
                SetButtonAllChangeCaption(!aFlag);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>アイコンに対応する座標の検索</summary>
        /// <param name="pt">検索対象</param>
        /// <param name="listAll">全検索リスト</param>
        /// <returns>null:NG</returns>
        private static CoordinateAllList FindSureyCoordinate(CadIconEntity pt, List<CoordinateAllList> listAll)
        {
            // Entities from other layers return null even when their DataHandle equals a CoordID.
            // Otherwise this is a linear search, and the first row with a matching ID wins.
            if ((pt != null) && (listAll != null) && (pt.Layer == Const_LayerName))
            {
                foreach (CoordinateAllList rr in listAll)
                {
                    if (rr.CoordBase.CoordID == pt.DataHandle)
                    {
                        return rr;
                    }
                }
            }
            return null;
        }

        /// <summary>アイコンに対応する項目のindexを返却する</summary>
        private static int GetSelectedIndex(CadIconEntity pt, List<CoordinateAllList> listAll)
        {
            // Unlike FindSureyCoordinate, the layer is not checked here. The result is the
            // position in ListAll, or -1 when nothing matches.
            if ((pt != null) && (listAll != null))
            {
                for (var i = 0; i < listAll.Count; i++)
                {
                    var rr = listAll[i];
                    if (rr.CoordBase.CoordID == pt.DataHandle)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>選択中のアイコンのチェック状態切替</summary>
        private static void SelectIcon_Change(CoordinateAllList coord, CadIconEntity pt, CadDraw cadDraw)
        {
            if (coord != null && pt != null && cadDraw != null)
            {
                // Flips the row state first, then picks the icon from the new state, so the map
                // shows the row's current check.
                coord.Checked = !(coord.Checked);
                var iconType = (coord.Checked) ? IconType.CheckOn : IconType.CheckOff;
                pt.Icon = AppResources.LoadIcon(iconType);
                cadDraw.EditEntity(pt);
            }
        }

        /// <summary>選択ポイントの描画</summary>
        private static void SelectIcon_Draw(CoordinateAllList data, CadDraw cadDraw, ref CadIconEntity selectIcon)
        {
            if (data != null && cadDraw != null)
            {
                // The coordinate is converted before the old marker is removed, so the replacement
                // is drawn at this row's position.
                var sc = CoordinateControl.ConvertToSurveyCoordinate(data.CoordBase);

                // 最前面ポインタを一回消す
                if (selectIcon != null)
                {
                    // The ref parameter lets the caller's field drop the deleted marker and hold
                    // the new one, so only one selected-point marker exists at a time.
                    cadDraw.DeleteIcon(selectIcon);
                    selectIcon = null;
                }
                selectIcon = cadDraw.DrawIcon(IconType.SelectedPoint, sc.Coordinate);
            }
        }

        #endregion

        /// <summary>VirtualView表示のみ更新する</summary>
        private void RefreshVirtualView(CadIconEntity ce)
        {
            // With the block set, Event_VirtualListView_ItemCheck ignores any check events raised
            // while the item count is reset. This refresh therefore does not toggle icons a second
            // time.
            ListViewItemCheck_Block = true;
            virtualListView.ItemsCount = ListAll.Count;

            // When no row matches the icon, -1 is passed straight on to the scroll call.
            var index = GetSelectedIndex(ce, ListAll);
            virtualListView.ScrollToSelectedItems(index);
            ListViewItemCheck_Block = false;
        }

        /// <summary>CoordinateIDを用いて、一つのSurveyCoordinateを返却する</summary>
        internal static CoordinateAllList GetCoordinateAllListFromCoordID(DataCenter dc, int coordID)
        {
            // The lists are searched in a fixed order and the first match wins, each list tagging
            // its result with its own PointTypeT value. Example: an ID found in both ListCC and
            // ListSS comes back from ListCC with 256. An ID found in no list returns null.
            var dbCoord1 = dc.CoordinateControlList.ListCC.Find(c => c.CoordID == coordID);
            if (dbCoord1 != null)
            {
                return ConvertDbCoordBase(dbCoord1, 256);
            }
            var dbCoord2 = dc.CoordinateControlList.ListSS.Find(c => c.CoordID == coordID);
            if (dbCoord2 != null)
            {
                return ConvertDbCoordBase(dbCoord2, 32);
            }
            var dbCoord3 = dc.CoordinateControlList.ListUDF.Find(c => c.CoordID == coordID);
            if (dbCoord3 != null)
            {
                return ConvertDbCoordBase(dbCoord3, 0);
            }
            var dbCoord4 = dc.CoordinateControlList.ListBM.Find(c => c.CoordID == coordID);
            if (dbCoord4 != null)
            {
                return ConvertDbCoordBase(dbCoord4, 2);
            }
            var dbCoord5 = dc.CoordinateControlList.ListCP.Find(c => c.CoordID == coordID);
            if (dbCoord5 != null)
            {
                return ConvertDbCoordBase(dbCoord5, 1);
            }
            var dbCoord6 = dc.CoordinateControlList.ListEM.Find(c => c.CoordID == coordID);
            if (dbCoord6 != null)
            {
                return ConvertDbCoordBase(dbCoord6, 4);
            }
            var dbCoord7 = dc.CoordinateControlList.ListMid.Find(c => c.CoordID == coordID);
            if (dbCoord7 != null)
            {
                return ConvertDbCoordBase(dbCoord7, 16);
            }
            var dbCoord8 = dc.CoordinateControlList.ListIP.Find(c => c.CoordID == coordID);
            if (dbCoord8 != null)
            {
                return ConvertDbCoordBase(dbCoord8, 8);
            }
            return null;
        }

        /// <summary>DbCoordBase=>CoordinateAllList変換</summary>
        private static CoordinateAllList ConvertDbCoordBase(DbCoordBase dbCoord, int pointTypeT)
        {
            // The result is always created checked, and PointType is taken from the database
            // object.
            return new CoordinateAllList
            {
                Checked = true,
                CoordBase = dbCoord, // リストと同じ要素なので、値はリストと同じになる
                PointType = dbCoord.PointType,
                PointTypeT = pointTypeT,
            };
        }

        /// <summary>リスト項目の左のチェックを変更された</summary>
        private void Event_VirtualListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // ListViewの選択状態をRealIndexに受ける
                if (ListViewItemCheck_Block == false)
                {
                    // e.Index is a display position; it is mapped to the ListAll position before
                    // use, and out-of-range results are ignored.
                    var structIndex = virtualListView.GetSelectedRealIndex(e.Index);
                    if ((0 <= structIndex) && (structIndex < ListAll.Count))
                    {
                        var coordID = ListAll[structIndex].CoordBase.CoordID;
                        var ce = m_ListCadIconEntity.Find(ic => ic.DataHandle == coordID);
                        if (ce != null)
                        {
                            // e.NewValue is used because the event carries the state the item is
                            // changing to, so the icon shows the new state.
                            var iconType = (e.NewValue == CheckState.Checked) ? IconType.CheckOn : IconType.CheckOff;
                            ce.Icon = AppResources.LoadIcon(iconType);
                            m_CadDraw.EditEntity(ce);
                        }
                        virtualListView.ScrollToSelectedItems(structIndex);

                        // Also centres the map on the selected row.
                        Event_VirtualListView_SelectedIndexChanged(this, EventArgs.Empty);
                    }

                    // The caption is worked out again from ListAll after each user check.
                    var aFlag = IsSelectedData(ListAll);
                    SetButtonAllChangeCaption(!aFlag);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>リスト項目の選択が変更された</summary>
        private void Event_VirtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the selection maps to a valid ListAll position.
                var structIndex = virtualListView.GetSelectedIndex();

                if ((0 <= structIndex) && (structIndex < ListAll.Count))
                {
                    var coord = ListAll[structIndex];

                    var sc = CoordinateControl.ConvertToSurveyCoordinate(coord.CoordBase);
                    var vp = roadCadControl.GetCurrentViewport();
                    // Keeps the current zoom and moves the window so the point is at its centre.
                    // Example: a view with N from 100 to 140 has a range of 40, so a point at N
                    // 500 gives a new window from 480 to 520; E is handled the same way.
                    Distance nsrange = Math.Abs(vp[1].N - vp[0].N);
                    Distance ewrange = Math.Abs(vp[1].E - vp[0].E);

                    vp[0].N = sc.Coordinate.N - (nsrange / 2);
                    vp[0].E = sc.Coordinate.E - (ewrange / 2);

                    vp[1].N = sc.Coordinate.N + (nsrange / 2);
                    vp[1].E = sc.Coordinate.E + (ewrange / 2);

                    roadCadControl.ZoomWindow(vp);

                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #endregion



        #region --- オーバロード ---

        /// <summary>画表示操作</summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The flag is true only around this call, so OnInitCheckBoxes uses its load-time
                // rule here and the base rule at other times.
                m_isOnPageLoad = true;
                ListViewSetItem(null);
                m_isOnPageLoad = false;

                // 必要な描画だけ実施する
                DrawCenterLine();
                // Clearing before drawing stops icons and m_ListCadIconEntity entries from being
                // added twice on a reload.
                CadClear();
                DrawIcons();

                // From here on, user checks in the list update the map icons.
                ListViewItemCheck_Block = false;
                this.virtualListView.ResetVScrollBarLocation();

                //MapPageのタブコントロール表示状態切替
                if (!(base.ShowFlag))
                {
                    tabControl_SelectedIndexChanged(this, EventArgs.Empty);
                }

                //動作モードSelectボタン状態
                var flag = IsSelectedData(ListAll);
                // Shows the all-select caption when nothing is checked.
                SetButtonAllChangeCaption(!flag);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>画表示再構築に必要なCad情報を削除する</summary>
        private void CadClear()
        {
            // Deleting and creating the layer again removes every old icon. The entity list and
            // marker reference are cleared with it, so none of them point at deleted entities.
            m_CadDraw.DeleteLayer(Const_LayerName);
            m_CadDraw.CreateLayer(Const_LayerName, true);
            m_ListCadIconEntity.Clear();
            m_SelectIcon = null;
        }

        /// <summary>XSectionCadControlを用いて、中心線の描画・更新を行う</summary>
        private void DrawCenterLine()
        {
            roadCadControl.DrawXSectionAll(this.DataCenter);
            roadCadControl.DrawCoordinate(this.DataCenter);
            roadCadControl.UnDrawStation();
        }

        /// <summary>MapPageのListMapSearchFormをアイコン描画する</summary>
        private void DrawIcons()
        {
            var CheckOnIcon = AppResources.LoadIcon(IconType.CheckOn);
            var CheckOffIcon = AppResources.LoadIcon(IconType.CheckOff);

            foreach (var ri in ListAll)
            {
                SurveyCoordinate sc = CoordinateControl.ConvertToSurveyCoordinate(ri.CoordBase);

                // Rows without a point name or 2D coordinates get no icon. m_ListCadIconEntity can
                // therefore be shorter than ListAll, and its lookups by DataHandle allow for a
                // missing icon.
                if ((sc.PointName != string.Empty) && (sc.IsExist2D()))
                {
                    var ri_Icon = (ri.Checked) ? CheckOnIcon : CheckOffIcon;
                    var ce = m_CadDraw.DrawIcon(ri_Icon, sc.Coordinate);
                    // The icon is tied to its row by CoordID, which every icon-to-row lookup in
                    // this form depends on.
                    ce.DataHandle = sc.CoordID;
                    m_ListCadIconEntity.Add(ce);
                }
            }
        }

        /// <summary>FormActivated時処理</summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The icons are shown only while the form is active and hidden again in
                // OnDeactivate.
                m_CadDraw.VisibleLayer(Const_LayerName, true);
                ListViewItemCheck_Block = false;

                //MapPageのタブコントロール表示状態切替
                if (base.ShowFlag)
                {
                    tabControl_SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>FormActivated離脱時処理</summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                m_CadDraw.VisibleLayer(Const_LayerName, false);

                // Blocks list check handling while the form is not active; OnActivated clears the
                // block again.
                ListViewItemCheck_Block = true;
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>起動時初期ボックスチェック状態設定</summary>
        /// <remarks>
        /// 指定座標のみチェックする
        /// </remarks>
        protected override void OnInitCheckBoxes()
        {
            // During page load only the row whose CoordID equals CoordData.CoordID is checked; if
            // CoordData is null, no row is checked. At other times the base rule applies.
            if (m_isOnPageLoad == true)
            {
                foreach (var pp in ListAll)
                {
                    pp.Checked = (CoordData != null) && (pp.CoordBase.CoordID == CoordData.CoordID);
                }
            }
            else
            {
                base.OnInitCheckBoxes();
            }
        }

        /// <summary>ソート指定OKボタン押下時の処理</summary>
        /// <remarks>
        /// Cad描画を再描画する
        /// 選択をリセットする
        /// </remarks>
        protected override void OnSortPrmFormButtonOKClicked()
        {
            try
            {
                // Unchecks every row and rebuilds the icons from the re-sorted list, so all icons
                // start unchecked.
                ListViewSetItemForce(null, false);
                this.CadClear();
                this.DrawIcons();

                // Nothing is checked after the reset, so the caption offers select-all.
                SetButtonAllChangeCaption(true);
                tabControl_SelectedIndexChanged(this, EventArgs.Empty);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #region --- ボタン初期化 ---

        /// <summary>ボタンインスタンス設定</summary>
        /// <remarks>
        /// VisibleExを使用するようにする
        /// </remarks>
        private void SetButtonInstance()
        {
            // The base form's second button becomes the select/unselect toggle. This must run
            // before any caption update, because those write to button_AllChange.
            button_AllChange = button_Second;
            virtualListView.SetUseVisibleEx(true);
        }

        #endregion
        #endregion

        /// <summary>ソート設定ボタン押下イベント</summary>
        private void button_SortSettings_Click(object sender, EventArgs e)
        {
            // Forwards the click to the handler that catches and shows exceptions.
            Event_SortSettings_Click(sender, e);
        }

        /// <summary>選択/解除ボタン押下イベント</summary>
        private void button_SelectChanged_Click(object sender, EventArgs e)
        {
            // Forwards the click to the toggle handler, which catches and shows exceptions.
            Event_ButtonSelectChanged_Click(sender, e);
        }

        /// <summary>リスト項目の左のチェックを変更された</summary>
        private void virtualListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Forwards the event to the handler that syncs the map icon with the list check.
            Event_VirtualListView_ItemCheck(sender, e);
        }

        /// <summary>リスト項目の選択が変更された</summary>
        private void virtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards the event to the handler that centres the map on the selected row.
            Event_VirtualListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>CadControlのEntity選択イベント</summary>
        private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Forwards map picks to the handler that toggles rows and icons.
            Event_CadControl_SelectEntity(sender, e);
        }

        /// <summary>MapPageのTabControl切替時処理</summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Tab 0 is the list page; any other tab hides the list view, so it does not cover
                // the map page.
                if (tabControl.SelectedIndex == 0)
                {
                    //リスト画面
                    virtualListView.SetVisibleEx(true);
                }
                else
                {
                    //マップ画面
                    virtualListView.SetVisibleEx(false);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #region --- デザイナ ---

        /// <summary>使用中のリソースを解放する</summary>
        /// <param name="disposing">マネージリソースを破棄する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created it, so only a created container is
            // disposed before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>画面部品の初期化</summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseListMapSearchForm));
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.tabControl = new TabControl();
            this.tabPage_List = new TabPage();
            this.tabPage_Map = new TabPage();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_Map.SuspendLayout();
            this.SuspendLayout();

            // virtualListView
            this.virtualListView.AdjustmentCE = 0;
            this.virtualListView.AdjustmentCE_TSC2 = 0;
            this.virtualListView.AdjustmentPC = 1;
            resources.ApplyResources(this.virtualListView, "virtualListView");
            this.virtualListView.SelectedIndexChanged += new EventHandler(this.virtualListView_SelectedIndexChanged);
            this.virtualListView.ItemCheck += new ItemCheckEventHandler(this.virtualListView_ItemCheck);

            // button_First
            resources.ApplyResources(this.button_First, "button_First");

            // button_Second
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new EventHandler(this.button_SelectChanged_Click);

            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");

            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new EventHandler(this.button_SortSettings_Click);

            // panel_Top
            this.panel_Top.Controls.Add(this.tabControl);
            this.panel_Top.Controls.SetChildIndex(this.tabControl, 0);
            this.panel_Top.Controls.SetChildIndex(this.virtualListView, 0);

            // panel_Button
            resources.ApplyResources(this.panel_Button, "panel_Button");

            // roadCadControl
            this.roadCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);

            // cadButtonControl
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;

            // tabControl
            this.tabControl.Controls.Add(this.tabPage_List);
            this.tabControl.Controls.Add(this.tabPage_Map);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);

            // tabPage_List
            resources.ApplyResources(this.tabPage_List, "tabPage_List");
            this.tabPage_List.Name = "tabPage_List";

            // tabPage_Map
            this.tabPage_Map.Controls.Add(this.cadButtonControl);
            this.tabPage_Map.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.tabPage_Map, "tabPage_Map");
            this.tabPage_Map.Name = "tabPage_Map";

            // BaseListMapSearchForm
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "BaseListMapSearchForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_Map.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
