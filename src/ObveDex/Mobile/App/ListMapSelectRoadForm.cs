/*
 * Shows a list of road positions beside a CAD map so the user can pick one, and provides static
 * helpers that compute a road position on a named center line. The helpers open the form only when
 * more than one candidate exists. CalcRoadPositionForDupulicate fetches the candidates, computes
 * directly when there is a single one, or shows the form when there are several. The chosen item's
 * cumulative distance then goes to RoadCalc.CalcCoordinate. Inside the form, RoadPositionList
 * feeds both the list rows and the map points, and m_ListMapData links each drawn point entity
 * back to its RoadPosition, so map clicks and list selection stay in step. Each of the form's own
 * close and page-move methods removes the selection layer before handing off to the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Picker dialog for road positions. Rows of listView are added in the same order as
    /// RoadPositionList, so a row index is also an index into that list.
    /// </summary>
    public sealed class ListMapSelectRoadForm : ObveDex.Mobile.UIParts.BaseFormNextPrev
    {
        //
        // フィールド定義
        #region フィールド

        private List<MapData> m_ListMapData = new List<MapData>();
        /// <summary>
        /// Holds the candidates passed in by the caller. The selected entry is returned as the same
        /// object, not a copy.
        /// </summary>
        private List<RoadPosition> m_RoadPositionList = new List<RoadPosition>();
        
        /// <summary>
        /// Layer that DrawPoints creates and UnVisibleLayer deletes. FindRoadPosition accepts a
        /// clicked point only if it is on this layer.
        /// </summary>
        private const string m_LayerName = "ListMapSelect"; // 選択

        /// <summary>
        /// Two-tab switcher built by CreateTabButton: the first tab shows the list only, the second
        /// tab also shows the map panel.
        /// </summary>
        private TabButton m_TabButton;

        /// <summary>
        /// Created only by the public constructor. It stays null when the private constructor is
        /// used, which is why UnVisibleLayer checks it.
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// Last saved viewport. OnActivated zooms to it and OnDeactivate refreshes it, but only
        /// when the caller has already assigned one.
        /// </summary>
        private Coordinate[] m_ViewPort;

        /// <summary>
        /// Single marker for the current selection. DrawModule creates it on first use and moves it
        /// afterwards; DrawPoints resets it to null.
        /// </summary>
        private CadIconEntity m_Icon;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスの初期化    
        /// </summary>
        private ListMapSelectRoadForm()
        {
            InitializeComponent();
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 道路座標算出情報
        /// </summary>
        public RoadPosition RoadPosition { get; private set; }

        /// <summary>
        /// オブジェクトの参照
        /// </summary>
        DataCenter DataCenter { get; set; }

        /// <summary>
        /// 道路データリスト
        /// </summary>
        List<RoadPosition> RoadPositionList { get { return m_RoadPositionList; } set { m_RoadPositionList = value; } }

        /// <summary>
        /// 選択区分        
        /// </summary>
        TypeSelect Type_Select { get; set; }
        #endregion

        #region OKボタンクリックイベント プロパティ

        /// <summary>
        /// Raised from Event_ButtonOK_Click after RoadPosition has been set and before the form
        /// closes, so handlers can read the selection.
        /// </summary>
        public event System.EventHandler ButtonOK_Click;
        #endregion

        #region 記録成功後に本ダイアログを閉じないフラグ

        /// <summary>
        /// 記録成功後に本ダイアログを閉じないかどうか。
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }
        #endregion

        #region ビューポート

        /// <summary>
        /// CAD画面のビューポートを取得、設定する。
        /// 画面を戻ってきた場合に元の縮尺、スクロール位置に戻すため。
        /// </summary>
        public Coordinate[] ViewPort
        {
            get { return m_ViewPort; }
            set { m_ViewPort = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスの初期化    
        /// </summary>
        public ListMapSelectRoadForm(
            DataCenter instance,
            TypeSelect type,
            List<RoadPosition> listRoadPosition)                        
        {
            // The CAD helper must wrap roadCadControl, so InitializeComponent has to run first to
            // create that control.
            InitializeComponent();

            m_CadDraw = new CadDraw(this.roadCadControl);

            this.DataCenter = instance;
            this.RoadPositionList = listRoadPosition;
            this.Type_Select = type;

            // Tabs are built here, but the page is only initialized on activation by
            // InitializeTabPage.
            CreateTabButton();

            // For the Name selection type, the window caption is taken from the designer label
            // text. The XSection type keeps the caption from resources.
            if (Type_Select == TypeSelect.Name)
            {
                this.Text = this.label_NameText.Text;
            }
        }
        #endregion

        #region イベントハンドラ

        private void CreateTabButton()
        {
            this.m_TabButton = new TabButton(this.panel_Button);
            m_TabButton.Location = NewLocation(0, 0);
            {
                var i = new TabButtonItem();
                i.Icon = AppResources.LoadIcon(IconType.SelectList);
                i.Text = TabButton.TabList;
                i.ButtonClick += tabButton_List_Click;
                this.m_TabButton.Add(i);
            }
            {
                var i = new TabButtonItem();
                i.Icon = AppResources.LoadIcon(IconType.SelectMap);
                i.Text = TabButton.TabMap;
                i.ButtonClick += tabButton_Map_Click;
                this.m_TabButton.Add(i);
            }
        }

        private void InitializeTabPage()
        {
            this.m_TabButton.InitialzePage();
        }

        /// <summary>
        /// List tab hides the bottom panel that holds the map and its buttons.
        /// </summary>
        private void tabButton_List_Click(object sender, EventArgs e)
        {
            try
            {
                this.panel_Bottom.Visible = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// BringToFront keeps the map panel above the list panel when the two overlap.
        /// </summary>
        private void tabButton_Map_Click(object sender, EventArgs e)
        {
            try
            {
                this.panel_Bottom.Visible = true;
                this.panel_Bottom.BringToFront();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// form_ボタンOKのクリック処理
        /// </summary>
        void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// form_ボタンCancelのクリック処理
        /// </summary>
        void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }        
        
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_RoadCadControl_SelectEntity(sender, e);
        }

        /// <summary>
        /// 選択インデックス変更時
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EventListView_SelectedIndexChanged(sender, e);
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// ボタンOKのクリック処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A null result means no row is selected or the index is out of range. In that
                // case the warning below is shown and the form stays open.
                var roadPosition = this.GetRoadPositionListSelected();
                if (roadPosition != null)
                {
                    this.RoadPosition = roadPosition;

                    // Subscribers run before any close, and an exception from them reaches the
                    // catch below, which leaves the form open.
                    if (ButtonOK_Click != null)
                    {
                        ButtonOK_Click(sender, e);
                    }

                    // When BlockClose_AfterRecorded is true, the selection is published but the
                    // form stays open for another pick.
                    if (!this.BlockClose_AfterRecorded)
                    {
                        // 表示モードで開いている場合自動で元の画面に戻れないため
                        if (this.ShowFlag)
                        {
                            this.CloseOK();                            
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                }
                else
                {
                    MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択されている道路座標算出情報を取得する
        /// </summary>
        private RoadPosition GetRoadPositionListSelected()
        {
            // Bounds-checked because GetSelectedIndex may report a value outside the list. With 3
            // rows, index 3 or -1 both yield null.
            var index = listView.GetSelectedIndex();
            if (0 <= index && index < RoadPositionList.Count)
            {
                return RoadPositionList[index]; // 元データを返す
            }

            return null;
        }

        /// <summary>
        /// ボタンCancelのクリック処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// クリック処理
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Reset by every FindRoadPosition call, so after the loop it reflects only the
                // last point entity examined.
                var flag = false;

                // 先頭のエンティティ１点のみを有効とする
                foreach (var entity in e.EntityList)
                {
                    // Entities that are not points are skipped and leave the flag unchanged. The
                    // first point that maps to a road position ends the loop.
                    if (entity != null && entity.Type == CadEntity.EntityType.Point)
                    {
                        var pt = new CadPointEntity(default(Coordinate), "");
                        pt = (CadPointEntity)entity;
                        var rp = this.FindRoadPosition(pt, ref flag);
                        if (rp != null)
                        {
                            DrawModule(rp);
                            ListSelected(rp);
                            Sound_Pic();
                            break;
                        }
                    }
                }
                // Example: clicked entities are a line and then a point on another layer. The line
                // is skipped, the point sets flag to true, and the warning appears. A point found
                // on the selection layer breaks out first, so no warning is shown.
                if (flag)
                {
                    MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.WarMes_NoSelectPoint, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 道路座標算出情報取得
        /// </summary>
        /// <param name="pt">画面上クリックした座標</param>
        /// <param name="flag">座標が取れなかった場合をチェックして、Trueになる。</param>
        private RoadPosition FindRoadPosition(CadPointEntity pt, ref bool flag)
        {
            // The flag is true only when the point is on a different layer. A point on the
            // selection layer that has no matching entry returns null with the flag false, so no
            // warning follows.
            flag = false;

            if (pt.Layer == m_LayerName)
            {
                foreach (var data in this.m_ListMapData)
                {
                    // Matches the entity object returned by DrawPoint for that road position.
                    if (data.CadPointEntity == pt)
                    {
                        return data.RoadPosition;
                    }
                }
                return null;
            }
            else
            {
                flag = true;
            }

            return null;
        }

        /// <summary>
        /// 一覧の該当行を選択する
        /// </summary>
        /// <param name="roadPosition"></param>
        private void ListSelected(RoadPosition roadPosition)
        {
            // FindIndex returns -1 when there is no match, and the range check then skips
            // scrolling.
            var idx = FindIndex(roadPosition);
            if (0 <= idx && idx < RoadPositionList.Count)
            {
                this.listView.ScrollToSelectedItems(idx);
            }
        }

        /// <summary>
        /// 一覧内のインデックスを取得する
        /// </summary>
        /// <param name="roadPosition"></param>
        private int FindIndex(RoadPosition roadPosition)
        {
            // Linear search comparing against the same objects that DrawPoints stored in
            // m_ListMapData, so a position that came from the map finds its row.
            for (int i = 0; i < RoadPositionList.Count; i++)
            {
                var data = RoadPositionList[i];
                if (data == roadPosition)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// ピッ
        /// </summary>
        private static void Sound_Pic()
        {
            Sound sound = new Sound(Sound.CommonSound.Tap);
            sound.Play();
        }

        /// <summary>
        /// ピーッ
        /// </summary>
        private static void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }

        /// <summary>
        /// 選択点の表示
        /// </summary>        
        private void DrawModule(RoadPosition roadPosition)
        {
            // m_Icon is null after DrawPoints resets it, so the first selection draws the marker.
            // Later selections move it and call EditEntity to redraw it in place.
            if (this.m_Icon == null)
            {
                this.m_Icon = this.m_CadDraw.DrawIcon(IconType.MarkList, roadPosition.CenterCoord);
            }
            else
            {                
                this.m_Icon.Location = roadPosition.CenterCoord;
                this.m_CadDraw.EditEntity(this.m_Icon);
            }            

            this.label_XSec.Text = roadPosition.Name;

            // Shows the cumulative distance formatted by AppResources.ToString, the same value
            // that the static helpers later pass to RoadCalc.
            this.label_Culum.Text = AppResources.ToString(roadPosition.CumulativeDist);

        }

        /// <summary>
        /// 選択インデックス変更時
        /// </summary>
        private void EventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection can be cleared while rows change. A null result then leaves the marker
                // and labels as they were.
                var roadPosition = this.GetRoadPositionListSelected();
                if (roadPosition != null)
                {
                    this.DrawModule(roadPosition);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region 画面の表示及びリソースの解放 OnActivate,OnDeactivate,Close

        /// <summary>ページロードイベントのハンドラ </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Columns, map content and the point layer are prepared before rows are added, so
                // the selection handler below has a marker layer to draw into.
                this.InitListView();
                this.InitialView();

                this.DrawPoints();

                // Rows are cleared before refilling, so a second page load does not duplicate
                // entries.
                listView.Items.Clear();

                foreach (var roadPosition in this.RoadPositionList)
                {
                    this.listView.AddList(roadPosition.Name, roadPosition.CumulativeDist);
                }

                // Selects the last row. With 3 positions, idx is 2. With an empty list, idx is -1
                // and this block is skipped.
                var idx = RoadPositionList.Count - 1;
                if (0 <= idx && idx < RoadPositionList.Count)
                {
                    this.listView.ScrollToSelectedItems(idx);
                    // The handler is called directly so that the marker and labels show the last
                    // row right away.
                    this.listView_SelectedIndexChanged(this, EventArgs.Empty); // 一番下を選択チェック
                }
                // Restores the cursor after the wait cursor set in ShowDialog. The catch does the
                // same when loading fails.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        private void InitListView()
        {
            // The first column title depends on the selection type: the cross-section name for
            // XSection, and the point name otherwise.
            string name = 
                this.Type_Select == TypeSelect.XSection ? 
                    global::ObveDex.Mobile.App.Properties.Resources.ListView_XSecName :
                    global::ObveDex.Mobile.App.Properties.Resources.PointName;
            this.listView.AddColumns(name, 100, HorizontalAlignment.Left, true);
            // The cumulative distance column takes ColumnsWidthMax after the fixed 100-wide name
            // column.
            this.listView.AddColumns(global::ObveDex.Mobile.App.Properties.Resources.ListView_Cumulative, listView.ColumnsWidthMax, HorizontalAlignment.Right, true);
        }

        private void InitialView()  
        {
            // All cross sections are drawn and then hidden, so the user menu can turn them back on
            // when needed.
            this.roadCadControl.DrawCoordinate(this.DataCenter);
            this.roadCadControl.DrawStation(this.DataCenter);
            this.roadCadControl.DrawXSectionAll(this.DataCenter);

            this.roadCadControl.VisibleXSectionAll = false;

            // ユーザメニューに項目を追加
            this.roadCadControl.AddUserMenuItems_XSection(false);
            this.roadCadControl.AddUserMenuItems_Coordinate(true);

            // Only one title label is visible at a time, chosen from the same selection type as
            // the column title.
            this.label_NameTitle.Visible = this.Type_Select != TypeSelect.XSection;
            this.label_XSecTitle.Visible = this.Type_Select == TypeSelect.XSection;
        }        

        /// <summary>
        /// 点の描画
        /// </summary>
        private void DrawPoints()
        {
            // Deleting before creating rebuilds the layer from scratch each time, so repeated
            // loads do not stack duplicate points.
            this.m_CadDraw.DeleteLayer(m_LayerName);
            this.m_CadDraw.CreateLayer(m_LayerName);

            this.m_Icon = null;

            // Rebuilt in step with the layer, so every stored entity belongs to the current layer.
            this.m_ListMapData.Clear();
            foreach(var roadPosition in this.RoadPositionList)            
            {
                var pt = new SurveyCoordinate(roadPosition.CenterCoord);
                pt.PointName = roadPosition.Name;
                var data = new MapData();

                data.CadPointEntity = this.m_CadDraw.DrawPoint(pt);
                data.RoadPosition = roadPosition;

                this.m_ListMapData.Add(data);

                // The station icon is drawn at the same coordinate as the point, in addition to
                // the point itself.
                this.m_CadDraw.DrawIcon(IconType.MarkStation, pt);
            }
        }


        /// <summary>アクティベイトイベント ハンドラ </summary>
        protected override void OnActivated()
        {
            try
            {

                base.OnActivated();

                // Tab state is reset on every activation, so returning to this form starts from
                // the initial tab page.
                this.InitializeTabPage();

                this.roadCadControl.EnabledXSectionLayer_FromUserMenuItems(); // 横断をユーザメニューに戻す
                this.roadCadControl.EnabledCoordinateLayer_FromUserMenuItems(); // 座標をユーザメニューに戻す
                this.roadCadControl.VisibleCenterLine = true;


                if (this.ViewPort != null)
                {
                    // Restores the scale and scroll position saved by OnDeactivate, or the one the
                    // caller supplied.
                    this.roadCadControl.ZoomWindow(this.ViewPort);
                }

                this.listView.Focus();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                // The current viewport is captured only when ViewPort was already set. A caller
                // that never sets it gets no restore on return.
                if (this.ViewPort != null)
                {
                    this.ViewPort = this.roadCadControl.GetCurrentViewport();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ダイアログをクローズする</summary>
        public void Close()
        {
            //ダイアログを閉じ再表示したとき、現在地が表示されないため。
            this.UnVisibleLayer();
            // This method hides rather than overrides the base member, so the layer cleanup runs
            // only when it is called through a ListMapSelectRoadForm reference.
            base.Close();
        }
        
        /// <summary>
        /// Hides the road and coordinate layers and removes the selection layer before the form
        /// closes.
        /// </summary>
        private void UnVisibleLayer()
        {
            this.roadCadControl.VisibleRoadLayer = false;
            this.roadCadControl.VisibleCoorinateLayer = false;

            // m_CadDraw is null when the private constructor was used.
            if (this.m_CadDraw != null)
            {
                this.m_CadDraw.DeleteLayer(m_LayerName);
            }
        }

        /// <summary>表示モードの場合はメイン画面に戻る</summary>
        public void CloseOK()
        {
            //ダイアログを閉じ再表示したとき、現在地が表示されないため。
            this.UnVisibleLayer();
            // Used from Event_ButtonOK_Click when ShowFlag is set, so the form returns to the main
            // screen instead of closing.
            base.CloseOK();
        }
        /// <summary>親フォームを指定して破棄</summary>
        /// <param name="mode">true:メニューへ遷移する, false:スタートへ遷移する</param>
        public void CloseAll(bool mode)
        {
            //ダイアログを閉じ再表示したとき、現在地が表示されないため。
            this.UnVisibleLayer();
            base.CloseAll(mode);
        }
        /// <summary>指定ページへ移動する</summary>
        /// <param name="page">遷移先のページ番号</param>
        public void MoveToThePage(int page)
        {
            //ダイアログを閉じ再表示したとき、現在地が表示されないため。
            this.UnVisibleLayer();
            base.MoveToThePage(page);
        }        

        #endregion

        #region ShowDialog

        /// <summary>
        /// ShowDialog
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // The wait cursor stays on until OnPageLoad resets it after loading the list and map.
            Cursor.Current = Cursors.WaitCursor;
            return base.ShowDialog();
        }
        #endregion

        #region 座標算出

        /// <summary>
        /// 道路座標算出
        /// </summary>
        /// <param name="dc">データセンターのインスタンス</param>
        /// <param name="type">選択区分</param>
        /// <param name="centerName">中心線名称</param>
        /// <param name="message">対応する座標が見つからなかった場合のメッセージ。空文字をセットの場合は表示しない</param>
        /// <param name="point">算出結果</param>
        /// <returns>算出結果</returns>
        public static bool CalcRoadPosition(DataCenter dc, TypeSelect type, string centerName, string message, out RoadPosition point)
        {
            // Maps the three-way result to a bool: only OK returns true. Cancel and Abort both
            // return false, and point is null in either case.
            var ret = CalcRoadPositionForDupulicate(dc, type, centerName, message, out point);
            if (ret == DialogResult.OK)
            {                
                return true;
            }

            return false;
        }

        /// <summary>
        /// 道路座標算出
        /// </summary>
        /// <param name="dc">データセンターのインスタンス</param>
        /// <param name="type">選択区分</param>
        /// <param name="centerName">中心線名称</param>
        /// <param name="message">対応する座標が見つからなかった場合のメッセージ。空文字をセットの場合は表示しない</param>
        /// <param name="point">算出結果</param>
        /// <returns>算出結果</returns>
        public static DialogResult CalcRoadPositionForDupulicate(DataCenter dc, TypeSelect type, string centerName, string message, out RoadPosition point)
        {
            // point starts as null, so every early return leaves it null.
            point = null;
            var list = RoadUtility.GetNumberPointOnCenterLineDuplicate(dc, centerName);

            // Example: no candidates on the center line. The message is shown if it is not empty,
            // and Abort is returned without opening the form.
            if (list == null || list.Count == 0)
            {                
                if (!String.IsNullOrEmpty(message))
                {
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(message, MessageBoxIcon.Warning);
                }
                return DialogResult.Abort;
            }
            else
            {
                // With exactly one candidate, no dialog is shown and its cumulative distance is
                // used directly.
                if (list.Count == 1)
                {
                    CalcRoadPosition(dc, list[0].CumulativeDist, message, out point);
                }
                else
                {
                    // The dialog is disposed on leaving the block, after its RoadPosition has been
                    // read.
                    using (var dialog = new ListMapSelectRoadForm(dc, type, list))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            CalcRoadPosition(dc, dialog.RoadPosition.CumulativeDist, message, out point);
                        }
                        else
                        {
                            // Any dialog result other than OK is reported as Cancel, which callers
                            // can tell apart from Abort.
                            return DialogResult.Cancel;
                        }
                    }
                }
                // The private overload leaves point null when the calculation fails, and that case
                // is reported as Abort.
                if (point == null)
                {
                    return DialogResult.Abort;
                }
                return DialogResult.OK;
            }
        }

        private static bool CalcRoadPosition(DataCenter dc, Distance cumulativeDist, string message, out RoadPosition position)
        {
            // Recomputes the position from the cumulative distance with a zero second distance,
            // instead of reusing the candidate object.
            position = RoadCalc.CalcCoordinate(dc, cumulativeDist, (Distance)0d);

            // A failed calculation shows the same caller-supplied message used for the
            // empty-candidate case.
            if (position == null)
            {
                if (!String.IsNullOrEmpty(message))
                {
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(message, MessageBoxIcon.Warning);
                }

                return false;
            }

            return true;
        }

        #endregion

        #region MapData

        /// <summary>
        /// Links a drawn point entity to the RoadPosition it represents, so a map click can be
        /// resolved to list data.
        /// </summary>
        private class MapData
        {
            public CadPointEntity CadPointEntity { get; set; }

            public RoadPosition RoadPosition { get; set; }
        }

        #endregion

        #region クリーンアップ

        /// <summary>グラフィック スタック リソースを破棄</summary>
        /// <param name="disposing">破棄を有効にする->true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, which owns the list view created with it,
            // before base disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        
        #region コンポーネント デザイナのコード

        private System.ComponentModel.IContainer components;
        private BaseListView listView;
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private System.Windows.Forms.Label label_NameText;
        private System.Windows.Forms.Label label_NameTitle;
        private System.Windows.Forms.Label label_XSecTitle;
        private System.Windows.Forms.Label label_XSec;
        private System.Windows.Forms.Label label_CulumTitle;
        private System.Windows.Forms.Label label_Culum;

        /// <summary>
        /// Designer setup. It wires the map's SelectEntity event, the list's selection change, and
        /// the form's OK and Cancel events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMapSelectRoadForm));
            this.label_XSec = new System.Windows.Forms.Label();
            this.label_CulumTitle = new System.Windows.Forms.Label();
            this.label_Culum = new System.Windows.Forms.Label();
            this.label_XSecTitle = new System.Windows.Forms.Label();
            this.label_NameTitle = new System.Windows.Forms.Label();
            this.label_NameText = new System.Windows.Forms.Label();
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.label_XSec);
            this.panel_Top.Controls.Add(this.label_CulumTitle);
            this.panel_Top.Controls.Add(this.label_Culum);
            this.panel_Top.Controls.Add(this.label_XSecTitle);
            this.panel_Top.Controls.Add(this.label_NameTitle);
            this.panel_Top.Controls.Add(this.label_NameText);
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // label_XSec
            // 
            resources.ApplyResources(this.label_XSec, "label_XSec");
            this.label_XSec.Name = "label_XSec";
            // 
            // label_CulumTitle
            // 
            resources.ApplyResources(this.label_CulumTitle, "label_CulumTitle");
            this.label_CulumTitle.Name = "label_CulumTitle";
            // 
            // label_Culum
            // 
            resources.ApplyResources(this.label_Culum, "label_Culum");
            this.label_Culum.Name = "label_Culum";
            // 
            // label_XSecTitle
            // 
            resources.ApplyResources(this.label_XSecTitle, "label_XSecTitle");
            this.label_XSecTitle.Name = "label_XSecTitle";
            // 
            // label_NameTitle
            // 
            resources.ApplyResources(this.label_NameTitle, "label_NameTitle");
            this.label_NameTitle.Name = "label_NameTitle";
            // 
            // label_NameText
            // 
            resources.ApplyResources(this.label_NameText, "label_NameText");
            this.label_NameText.Name = "label_NameText";
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // ListMapSelectRoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "toolxsec_list_dual";
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "ListMapSelectRoadForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Chooses the wording of the title, column and caption: XSection for cross-section names,
        /// Name for point names.
        /// </summary>
        public enum TypeSelect
        {
            XSection, Name
        }

        #endregion
    }
}
