/*
 * Shows a list of survey coordinates next to a CAD map and lets the user pick one, either by
 * selecting a list row or by tapping a point drawn on the map. On page load every coordinate is
 * drawn on a dedicated layer. A map tap is matched back to the list by comparing the point's
 * DataHandle with each coordinate's CoordID. One arrow icon marks the current pick and is moved
 * rather than redrawn. OK stores a new SurveyCoordinate built from the selected row and raises
 * ButtonOK_Click, and every close or page switch hides the road and coordinate layers and deletes
 * the dedicated layer first.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標リスト/図面表示 画面クラス
    /// </summary>
    public sealed class ListMapSelectForm : BaseListForm
    {
        #region =====< 定数 >======================================================================
        /// <summary>
        /// CAD用レイヤー名
        /// </summary>
        private const string m_LayerName = "ListMapSelect";
        #endregion =====< 定数 >===================================================================

        #region =====< 変数 >======================================================================

        #region --- WindowControl ---
        private IContainer components;
        /// <summary>
        /// CAD view hosted in panel_Bottom; InitializeComponent wires its SelectEntity event to the
        /// map-pick handler.
        /// </summary>
        private RoadCadControl roadCadControl;
        /// <summary>
        /// Zoom and pan buttons; InitializeComponent points its CadControl at roadCadControl, so
        /// they act on that map.
        /// </summary>
        private CadButtonControl cadButtonControl;
        #endregion --- WindowControl ---

        /// <summary>
        /// CADクラス
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// 座標クラス
        /// </summary>
        private List<SurveyCoordinate> m_ListCoord = new List<SurveyCoordinate>();

        /// <summary>
        /// 表示範囲
        /// </summary>
        private Coordinate[] m_ViewPort;

        /// <summary>
        /// [図面/座標リスト] のタブボタン
        /// </summary>
        private TabButton m_TabButton;

        /// <summary>
        /// [OK]ボタンのクリックのイベント
        /// </summary>
        public event EventHandler ButtonOK_Click;

        /// <summary>
        /// [キャンセル]ボタンのクリックのイベント
        /// </summary>
        public event EventHandler ButtonCancel_Click;
        #endregion =====< 変数 >===================================================================

        #region =====< プロパティ >================================================================

        /// <summary>
        /// 座標リスト
        /// </summary>
        public List<SurveyCoordinate> ListCoord
        {
            // The list is read at page load to draw the map points and to fill ListAll, and
            // GetCoordinateListSelected uses the list-view index directly as an index into this
            // list.
            set { m_ListCoord = value; }
            get { return m_ListCoord; }
        }

        /// <summary>
        /// [OK]ボタンクリック後の画面遷移をブロックする
        /// </summary>
        public bool BlockClose_AfterRecorded
        {
            // When true, OK still stores the pick and raises ButtonOK_Click, but the form stays
            // open.
            set;
            get;
        }

        /// <summary>
        /// 表示範囲
        /// </summary>
        public Coordinate[] ViewPort
        {
            // A non-null value makes OnActivated zoom the map to it and OnDeactivate overwrite it
            // with the current view; if null, neither happens.
            set { m_ViewPort = value; }
            get { return m_ViewPort; }
        }

        #endregion =====< プロパティ >============================================================

        #region =====< イベントハンドラー >========================================================

        /// <summary>
        /// [OK]ボタンクリック時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Flow: take the selected row, store it, notify subscribers, then close unless closing
            // is blocked; with no selection, only a warning is shown.
            try
            {
                SurveyCoordinate coord = GetCoordinateListSelected();
                if (coord != null)
                {
                    // Assigned before the event is raised, so ButtonOK_Click subscribers can read
                    // the picked coordinate.
                    SurveyCoordinate = coord;
                    // OK時のイベント
                    if (ButtonOK_Click != null)
                    {
                        ButtonOK_Click(sender, e);
                    }
                    // OK時の動作が、画面遷移なしの場合は、「前の画面に戻る」
                    if (BlockClose_AfterRecorded == false)
                    {
                        // ShowFlag chooses between CloseOK and Close; both overrides hide and
                        // delete the layers first.
                        if (ShowFlag)
                        {
                            CloseOK();
                        }
                        else
                        {
                            Close();
                        }
                    }
                }
                else
                {
                    // 座標項目が選択されていないためメッセージ表示
                    MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by a subscriber, is shown to the user instead
                // of being rethrown.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択データ取得
        /// </summary>
        private SurveyCoordinate GetCoordinateListSelected()
        {
            // No selection or a stale index fails the range check and yields null, which the
            // callers treat as nothing picked.
            int index = virtualListView.GetSelectedIndex();
            if (0 <= index && index < ListCoord.Count)
            {
                // A new object built from the list entry is returned, not the entry itself.
                return new SurveyCoordinate(ListCoord[index]);
            }
            return null;
        }

        /// <summary>
        /// [キャンセル]ボタンクリック時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CADコントロールで座標を選択した動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // FindSureyCoordinate overwrites this on each point entity, so after the loop it
                // reflects only the last point entity examined.
                bool flag = false;
                // The loop stops at the first point entity that matches a coordinate. Example: a
                // foreign-layer point followed by a matching one ends with flag false, so no
                // warning is shown. A point on this layer whose handle matches no CoordID also
                // leaves flag false and does nothing.
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity != null)
                    {
                        // タイプが点の場合求める
                        if (entity.Type == CadEntity.EntityType.Point)
                        {
                            CadPointEntity pt = new CadPointEntity(new Coordinate(), "");
                            pt = (CadPointEntity)entity;
                            SurveyCoordinate coord = FindSureyCoordinate(pt, ref flag);
                            if (coord != null)
                            {
                                // The order is: move the icon, scroll the list to the same
                                // coordinate, then play the success sound.
                                DrawSelectIcon(coord);
                                // 選択した点を表示
                                ListSelected(coord);
                                // 成功 
                                Sound_Pic();
                                break;
                            }
                        }
                    }
                }

                // 座標点でないことを警告
                if (flag == true)
                {
                    // 座標点ではありません。
                    MesBox.Show(Resources.WarMes_NoSelectPoint, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標ポイント検索取得
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private SurveyCoordinate FindSureyCoordinate(CadPointEntity pt, ref bool flag)
        {
            // Reset on every call, so a true value always refers to this point.
            flag = false;
            // Only points on this form's own layer can map to a list entry; points on the road or
            // coordinate layers set flag so the caller can warn.
            if (pt.Layer == m_LayerName)
            {
                // Linear search; with duplicate CoordIDs the first entry wins.
                foreach (SurveyCoordinate c in ListCoord)
                {
                    // IDが一致する座標を求める
                    if (c.CoordID == pt.DataHandle)
                    {
                        return new SurveyCoordinate(c);
                    }
                }
            }
            else
            {
                // 座標点でない
                flag = true;
            }
            // Null is returned both for foreign-layer points and for own-layer points with no
            // matching ID; only the flag tells these cases apart.
            return null;
        }

        /// <summary>
        /// 座標リストのListViewで選択した座標の色変え
        /// </summary>
        /// <param name="coord"></param>
        private void ListSelected(SurveyCoordinate coord)
        {
            // Matching is by CoordID, so the first entry with that ID is scrolled to.
            int index = FindIndex(coord);
            // FindIndex returns -1 when no ID matches, and the range check then skips scrolling.
            if (0 <= index && index < ListCoord.Count)
            {
                // The list view is scrolled to the row matching the map pick.
                virtualListView.ScrollToSelectedItems(index);
            }
        }

        /// <summary>
        /// 位置を探す
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        private int FindIndex(SurveyCoordinate coord)
        {
            for (int index = 0; index < ListCoord.Count; index++)
            {
                SurveyCoordinate c = ListCoord[index];
                if (coord.CoordID == c.CoordID)
                    return index;
            }
            // -1 is the not-found value that ListSelected checks for.
            return -1;
        }

        /// <summary>
        /// サウンド(成功)
        /// </summary>
        private static void Sound_Pic()
        {
            Sound s = new Sound(Sound.CommonSound.Pic);
            s.Play();
        }

        /// <summary>
        /// サウンド(失敗)
        /// </summary>
        private static void Sound_Fail()
        {
            Sound s = new Sound(Sound.CommonSound.Fail);
            s.Play();
        }

        /// <summary>
        /// 選択した座標アイコン
        /// </summary>
        private CadIconEntity m_Icon;

        /// <summary>
        /// 選択した座標アイコン表示
        /// </summary>
        /// <param name="coord"></param>
        private void DrawSelectIcon(SurveyCoordinate coord)
        {
            // 選択点アイコンの表示
            if (m_Icon == null)
            {
                // On first use, the icon is created. DrawPoints sets m_Icon back to null when it
                // rebuilds the layer, so the next pick draws a new icon instead of editing a stale
                // one.
                m_Icon = m_CadDraw.DrawIcon(IconType.ArrowDown, coord);
            }
            else
            {
                // Later picks move the existing icon, and EditEntity pushes the new location to
                // the CAD view.
                m_Icon.Location = coord.Coordinate;
                m_CadDraw.EditEntity(m_Icon);
            }
        }

        /// <summary>
        /// 座標リスト選択した点を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_VirualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes while the list is disabled or hidden do not move the icon.
                if (virtualListView.Enabled == false || virtualListView.Visible == false)
                {
                    return;
                }
                SurveyCoordinate coord = GetCoordinateListSelected();
                if (coord == null)
                {
                    // Nothing is selected, so the icon stays where it was.
                    return;
                }

                // 選択点アイコンの表示
                DrawSelectIcon(coord);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 開始イベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, then the layer is rebuilt, and only then is the
                // selection mirrored on the map.
                base.OnPageLoad();
                DrawPoints();

                // 先頭を基本座標にコピー
                int index = 0;
                // The index is fixed at 0, so a non-empty list copies its first coordinate into
                // SurveyCoordinate. An empty list leaves SurveyCoordinate unchanged.
                if (0 <= index && index < ListCoord.Count)
                {
                    SurveyCoordinate.Copy(ListCoord[index]);
                }
                ListViewSetItem(SurveyCoordinate);
                // The handler is called directly so the icon appears for the initial selection
                // without a user action.
                virtualListView_SelectedIndexChanged(this, EventArgs.Empty);
                // Clears the wait cursor that ShowDialog set. The catch clears it too, so a failed
                // load does not leave the hourglass showing.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;

                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アイコンの表示
        /// </summary>
        private void DrawPoints()
        {
            // 一時レイヤーの削除
            m_CadDraw.DeleteLayer(m_LayerName);
            // レイヤーを作成
            m_CadDraw.CreateLayer(m_LayerName);
            // The layer that held the icon was just deleted, so the reference is dropped and
            // DrawSelectIcon creates a fresh icon.
            m_Icon = null;
            // Each coordinate becomes a point on this layer, which is how FindSureyCoordinate
            // recognises map picks.
            foreach (SurveyCoordinate coord in ListCoord)
            {
                // 座標ポイントを表示
                m_CadDraw.DrawPoint(coord);
            }
        }

        /// <summary>
        /// アクティブになったときのイベント
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The tab pages are re-initialised and layer visibility is re-applied on every
                // activation, not only the first.
                base.OnActivated();

                // 図面/座標リストの［図面］、［座標リスト］のタブボタンの初期化
                InitializeTabPage();

                // ユーザーメニュー「線/施工」のレイヤーを表示
                roadCadControl.EnabledXSectionLayer_FromUserMenuItems();

                // ユーザーメニュー「座標」を表示
                roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();

                // 中央線を表示
                roadCadControl.VisibleCenterLine = true;

                // 表示領域を次の前の画面の状態に戻す。
                if (ViewPort != null)
                {
                    // Restores the view saved by OnDeactivate or supplied by the caller.
                    roadCadControl.ZoomWindow(ViewPort);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アクティブが解除されたときのイベント
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();

                // 表示領域を次の画面に引き渡に保管する。
                if (ViewPort != null)
                {
                    // Saved only when a viewport was supplied, so a null ViewPort stays null.
                    ViewPort = roadCadControl.GetCurrentViewport();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標リスト表示用項目追加
        /// </summary>
        protected override void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem)
        {
            try
            {
                // ListAll is rebuilt from ListCoord on every call, keeping it in the same order as
                // ListCoord.
                ListAll.Clear();
                foreach (SurveyCoordinate c in ListCoord)
                {
                    CoordinateAllList c1 = new CoordinateAllList();
                    // A positive CoordID is converted through DataCenter using that ID. Zero or
                    // negative IDs go through ConvertToSetDbCoordinate with the coordinate alone.
                    if (c.CoordID > 0)
                    {
                        c1.CoordBase = CoordinateControl.ConvertToDbCoordinate(this.DataCenter, c, c.CoordID);
                    }
                    else
                    {
                        c1.CoordBase = CoordinateControl.ConvertToSetDbCoordinate(c);
                    }
                    // PointType is taken from the converted base coordinate, while PointTypeT
                    // keeps the source coordinate's Type.
                    c1.PointType = c1.CoordBase.PointType;
                    c1.PointTypeT = c.Type;
                    ListAll.Add(c1);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [座標リスト] 画面トップへの挿入処理
        /// </summary>
        /// <param name="coord"></param>
        protected override void OnInsertTopUserMsrCoordinate(SurveyCoordinate coord)
        {
            // [座標リスト/図面表示] 画面では、処理なし
        }
        #endregion =====< イベントハンドラー >====================================================

        #region =====< パブリック メソッド >=======================================================

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        public new void Close()
        {
            // レイヤーを非表示
            UnVisibleLayer();

            // Because these close methods use new rather than override, a call through a
            // base-class reference goes straight to the base and skips UnVisibleLayer.
            base.Close();
        }

        /// <summary>
        /// レイヤーを非表示
        /// </summary>
        private void UnVisibleLayer()
        {
            // 道路レイヤーを非表示
            roadCadControl.VisibleRoadLayer = false;
            // 座標レイヤーを非表示
            roadCadControl.VisibleCoorinateLayer = false;
            // レイヤー削除
            if (m_CadDraw != null)
            {
                // m_CadDraw is null when the parameterless constructor was used, hence the guard.
                m_CadDraw.DeleteLayer(m_LayerName);
            }
        }

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        public new void CloseOK()
        {
            // レイヤーを非表示
            UnVisibleLayer();

            // Same cleanup as Close, then the base OK close.
            base.CloseOK();
        }

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        /// <param name="mode">true:デフォルトで閉じる false:以前に開いた画面の状態で閉じる</param>
        public new void CloseAll(bool mode)
        {
            // レイヤーを非表示
            UnVisibleLayer();

            // Layers are cleared before the base closes the form chain.
            base.CloseAll(mode);
        }

        /// <summary>
        /// 指定ページに切り替える
        /// </summary>
        public new void MoveToThePage(int page)
        {
            // レイヤーを非表示
            UnVisibleLayer();

            // Leaving for another page also clears the layers.
            base.MoveToThePage(page);
        }

        /// <summary>
        /// 画面を表示します。
        /// </summary>
        /// <returns></returns>
        public new DialogResult ShowDialog()
        {
            // カーソルを砂時計にする
            Cursor.Current = Cursors.WaitCursor;
            // The wait cursor set here stays until OnPageLoad resets it.
            return base.ShowDialog();
        }

        #endregion =====< パブリック メソッド >===================================================

        #region =====< プライベート メソッド >=====================================================

        #region --- コンストラクタ ---
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ListMapSelectForm()
        {
            // Designer-only constructor; it creates no CadDraw, tab buttons or map content.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListMapSelectForm(DataCenter instance)
            : base(instance)
        {
            try
            {
                // Must run first: CadDraw wraps roadCadControl, and the tab button needs
                // panel_Button, both of which are set up here.
                InitializeComponent();
                // ListViewの初期化
                InitListView();

                // CADクラス初期化
                m_CadDraw = new CadDraw(this.roadCadControl);

                // TabButtonの作成
                CreateTabButton();

                // 道路座標表示
                this.roadCadControl.DrawCoordinate(this.DataCenter);

                // 測点表示
                this.roadCadControl.DrawStation(this.DataCenter);

                // 施工現場のレイヤー表示
                this.roadCadControl.DrawXSectionAll(this.DataCenter); // 一度描画しないと非表示できない
                this.roadCadControl.VisibleXSectionAll = false;

                // ユーザーメニュー「線/施工」の登録
                this.roadCadControl.AddUserMenuItems_XSection(false);

                // ユーザーメニュー「座標」の登録
                this.roadCadControl.AddUserMenuItems_Coordinate(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion --- コンストラクタ ---

        #region --- UI用 イベント ---

        /// <summary>
        /// [図面/座標リスト] の［座標リスト］、［図面］のタブボタンを作成します
        /// </summary>
        private void CreateTabButton()
        {
            // Tabs are placed at the top-left of panel_Button; the List tab is added before the
            // Map tab.
            m_TabButton = new TabButton(panel_Button);
            m_TabButton.Location = NewLocation(0, 0);

            // 座標リスト
            TabButtonItem itemList = new TabButtonItem();
            itemList.Icon = AppResources.LoadIcon(IconType.SelectList);
            itemList.Text = TabButton.TabList;
            // Only toggles panel_Bottom, the panel that holds the CAD controls.
            itemList.ButtonClick += new System.EventHandler(tabButton_List_Click);
            m_TabButton.Add(itemList);

            // 図面
            TabButtonItem itemMap = new TabButtonItem();
            itemMap.Icon = AppResources.LoadIcon(IconType.SelectMap);
            itemMap.Text = TabButton.TabMap;
            itemMap.ButtonClick += new System.EventHandler(tabButton_Map_Click);
            m_TabButton.Add(itemMap);
        }

        /// <summary>
        /// [図面/座標リスト] の［図面］、［座標リスト］のタブボタンの初期化します
        /// </summary>
        private void InitializeTabPage()
        {
            // Called from OnActivated so the tab state is reset each time the form becomes active.
            m_TabButton.InitialzePage();
        }

        /// <summary>
        /// [図面/座標リスト] の『座標リスト』のタブボタンがクリックされたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButton_List_Click(object sender, EventArgs e)
        {
            try
            {
                // 座標リスト表示
                panel_Bottom.Visible = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [図面/座標リスト] の『図面』のタブボタンがクリックされたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButton_Map_Click(object sender, EventArgs e)
        {
            try
            {
                // CADコントロール表示
                panel_Bottom.Visible = true;
                // Brings the map panel above the list so it covers it.
                panel_Bottom.BringToFront();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion --- UI用 イベント ---

        /// <summary>
        /// [OK]ボタンのクリックのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // Designer-wired entry point that delegates to the real handler.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// [キャンセル]ボタンのクリックのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// CADコントロールで座標を選択した動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Designer-wired SelectEntity handler that delegates to the map-pick logic.
            Event_RoadCadControl_SelectEntity(sender, e);
        }

        /// <summary>
        /// Wired in InitializeComponent and also called directly by OnPageLoad.
        /// </summary>
        private void virtualListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_VirualListView_SelectedIndexChanged(sender, e);
        }
        #endregion =====< プライベート メソッド >===================================================

        #region 画面制御 Windowsフォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and components is non-null; the
            // base disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(ListMapSelectForm));
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // virtualListView
            // 
            res.ApplyResources(this.virtualListView, "virtualListView");
            this.virtualListView.SelectedIndexChanged += new System.EventHandler(this.virtualListView_SelectedIndexChanged);
            // 
            // button_First
            // 
            res.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            res.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            res.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            res.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            res.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            res.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            res.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            res.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            // 
            // ListMapSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            res.ApplyResources(this, "$this");
            this.HelpContents = "toolcoord_listmap";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.Name = "ListMapSelectForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion 画面制御 Windowsフォーム デザイナで生成されたコード
    }
}
