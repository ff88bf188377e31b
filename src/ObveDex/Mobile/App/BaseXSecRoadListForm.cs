/*
 * Ties a virtual list of cross-section display rows to two CAD views, a road plan and a
 * cross-section, and keeps the list selection, the highlighted CAD icon and the visible viewport
 * in step. The data constructor builds an XSecRoadDrawTool over both CAD controls and their
 * panels. That tool owns ListData, which the list view reads one row at a time through
 * RetrieveVirtualItem. Page-load and page-return hooks reload the tool's data, redraw it and reset
 * the list count, while activation and deactivation restore and save the viewport. Detail, edit
 * and delete actions check the selected row, then either move to child pages created once and
 * reused, or, in the index-based internal variants, show modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断入力画面（ベース）クラスです。
    /// </summary>
    public partial class BaseXSecRoadListForm : UIParts.BaseFormNextPrev
    {
        // 横断データ
        private XSecRoadData m_Data;

        // 描画データ
        private XSecRoadDrawTool m_XSecDraw;

        // 編集インスタンス
        private XSecRoadDetailForm m_DetailForm;
        /// <summary>
        /// Created on the first edit of a measure-point row and reused for every later one, so it
        /// is added to the page set only once.
        /// </summary>
        private XSecRoadEditForm m_XSecRoadEditForm;
        private XSecRoadEditPoleForm m_XSecRoadEditPoleForm;

        /// <summary>
        /// Alias of the base form's first button, assigned in SetButtonInstance; its caption is
        /// switched by SetViewButtonCaption whenever the view mode changes.
        /// </summary>
        private UIParts.BaseButton button_View;

        // リストビューデータ
        private int m_Index = -1;

        #region プロパティ
        /// <summary>
        /// 横断データを取得します。
        /// </summary>
        /// <value></value>
        protected XSecRoadData Data
        {
            // Returns null when the form was built with the parameterless constructor.
            get { return m_Data; }
        }

        /// <summary>
        /// 横断描画ツールを取得または設定します。
        /// </summary>
        /// <value></value>
        protected internal XSecRoadDrawTool XSecRoadDrawTool
        {
            // Most members reach the draw tool through this field or property, so it must be
            // non-null before any page event runs.
            get { return m_XSecDraw; }
            // Replacing the tool does not reload, redraw or reset the list; that happens only at
            // the next load or page return.
            set { m_XSecDraw = value; }
        }

        /// <summary>
        /// 平面図（true）・横断図（false）を取得または設定します。
        /// </summary>
        /// <value></value>
        protected bool IsMapXSec
        {
            // Reads the flag straight from the draw tool, so it reflects changes made through the
            // tool as well as through this property.
            get { return m_XSecDraw.IsMapXSec; }
            set
            {
                // The flag is stored before the caption update because SetViewButtonCaption reads
                // it back from the tool.
                m_XSecDraw.IsMapXSec = value;
                SetViewButtonCaption();
            }
        }
        /// <summary>
        /// 表示切替ボタン文字を設定します。
        /// </summary>
        private void SetViewButtonCaption()
        {
            // A true flag selects the ButtonXSecRoad_ToMap text, false selects
            // ButtonXSecRoad_ToXSec.
            button_View.Text = m_XSecDraw.IsMapXSec ? Resources.ButtonXSecRoad_ToMap : Resources.ButtonXSecRoad_ToXSec;
        }

        /// <summary>
        /// 表リストのインデックスを取得または設定します。
        /// </summary>
        /// <value></value>
        protected int Index
        {
            // Remembered row, -1 until a row is chosen; SetupListView uses it to restore the
            // selection after a reload.
            get { return m_Index; }
            // No range check on set; every reader checks it against ListData.Count before use.
            set { m_Index = value; }
        }

        /// <summary>
        /// 表示データを取得します。
        /// </summary>
        /// <value></value>
        protected internal List<XSecRoadDispData> ListData
        {
            // The list belongs to the draw tool and is re-read on every access, so after
            // GetXSecData this returns whatever rows that call produced.
            get { return m_XSecDraw.ListData; }
        }

        /// <summary>
        /// 表示画面のリロード時に、現在表示している座標を画面全体に表示させるかどうかを取得・設定します。
        /// </summary>
        public bool ZoomExtent { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 横断入力画面（ベース）クラスのインスタンスを生成します。
        /// </summary>
        public BaseXSecRoadListForm()
        {
            // Only the designer layout runs here; the draw tool, data and view button stay null
            // unless the data constructor follows.
            InitializeComponent();
        }

        /// <summary>
        /// 横断入力画面（ベース）クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="data">横断データ</param>
        public BaseXSecRoadListForm(XSecRoadData data) : this()
        {
            // Data and draw tool are set before SetButtonInstance and before any page event can
            // read them.
            m_Data = data;
            // The tool receives both CAD controls together with the panels that host them.
            m_XSecDraw = new XSecRoadDrawTool(data, this.roadCadControl, this.panel_Road, this.xSecCadControl, this.panel_XSec);

            // インスタンス取得
            this.SetButtonInstance();

            // Runs after InitializeComponent through this(), so the label already exists and this
            // position is the last one applied.
            this.xSecCadControl.Label_XSection.Location = new System.Drawing.Point(70, 210);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// リストビューを初期化します。
        /// </summary>
        protected void InitListView()
        {
            // Each of the four columns gets an equal share of the list width less 18, passed
            // through FormLocation.GetWidth; for a width of 631 that is (631 - 18) / 4 = 153 by
            // integer division before scaling.
            int wid = this.FormLocation.GetWidth((virtualListView.Width - 18) / 4);
            // Column order must match the sub-item order filled in
            // Event_VirtualListView_DrawListViewItem: name, cross-section value, center-line
            // width, elevation.
            this.virtualListView.AddColumns(Resources.PointName, wid, HorizontalAlignment.Left);
            this.virtualListView.AddColumns(Resources.ListView_XSecRoadDiffXSec, wid, HorizontalAlignment.Left);
            this.virtualListView.AddColumns(Resources.ListView_XSecRoadCLWidth, wid, HorizontalAlignment.Left);
            this.virtualListView.AddColumns(Resources.ListView_XSecDiffElev, wid, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Cadコントローラをクリアにします。
        /// </summary>
        protected void CadClear()
        {
            // Delegates entirely to the draw tool, which holds both CAD controls.
            m_XSecDraw.CadClear();
        }

        #region 詳細ボタンのイベント
        /// <summary>
        /// 詳細ボタンのクリック時の処理です。
        /// </summary>
        protected void Detail_Click()
        {
            // Any exception from validation or navigation is shown to the user here instead of
            // propagating to the caller.
            try
            {
                //リストビュー選択チェック（失敗した時は選択していないので、メッセージを表示する）
                if (CheckSelectData() == false)
                    return;

                //詳細ページへ
                MoveToTheDetailPage();
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// リストビューで選択した項目をチェックします
        /// </summary>
        /// <returns></returns>
        private bool CheckSelectData()
        {
            // A negative value means no row is selected.
            int index = virtualListView.GetSelectedIndex();

            //選択していない場合はメッセージボックスを表示して終了
            if (index < 0)
            {
                UIParts.MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Exclamation);
                return false;
            }

            // 選択したデータが有効な範囲内の場合
            if (index >= 0 && Data.DataCenter.CoordinateControlList.ListXSecRoad.Count > index)
                return true;

            // Reached when the index is past the data center's ListXSecRoad count; the check uses
            // that list, not ListData, so callers that index ListData check again.
            UIParts.MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// 詳細ページへ移動します。
        /// </summary>
        private void MoveToTheDetailPage()
        {
            // The detail form is created, subscribed and added only on first use, which keeps the
            // ButtonList_Click handler from being attached twice.
            if (m_DetailForm == null)
            {
                m_DetailForm = new XSecRoadDetailForm(m_Data, ListData);
                m_DetailForm.ButtonList_Click += detailForm_ButtonList_Click;
                Add(m_DetailForm);
            }

            // The target row is updated on every visit because the form is reused.
            m_DetailForm.Index = virtualListView.GetSelectedIndex();

            // Navigation happens after the index is set, so the detail page opens on the chosen
            // row.
            MoveToThePage(m_DetailForm);
        }

        /// <summary>
        /// 一覧ボタンのクリック処理です。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void detailForm_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                // The detail form passes the row index as a boxed int in sender; any other sender
                // type throws an InvalidCastException, which the catch below shows.
                this.Index = (int)sender;
                // Scrolls the list back to the row last viewed on the detail page.
                virtualListView.ScrollToSelectedItems(this.Index);
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }
        #endregion

        #region 削除ボタンのイベント
        /// <summary>
        /// 削除ボタンのクリック処理です。
        /// </summary>
        protected void DeleteData_Click()
        {
            // Shows the selection warning itself, so an empty selection just returns.
            if (CheckSelectData() == false)
                return;

            // The index is read again because CheckSelectData returns only a flag.
            int index = virtualListView.GetSelectedIndex();
            if (DeleteDataMain(index) == true)
            {
                // Redraw and list reset run only after a successful delete, so a cancelled
                // confirmation or a refused pole delete leaves the view unchanged.
                DrawMap();
                ListViewSetItem();
                // Moves the selection to the previous row; deleting row 0 passes -1, which
                // SelectListItem clamps to 0.
                SelectListItem(index - 1);
            }
        }

        /// <summary>
        /// データの削除を行います。
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns></returns>
        private bool DeleteDataMain(int index)
        {
            // Out-of-range indexes delete nothing.
            if (0 > index || ListData.Count <= index)
                return false;

            // Rows carrying a measure point go through the measure-point delete; all other rows
            // are handed to the pole delete in BaseXSecRoadPoleForm.
            XRadialMeasurePnt pnt = ListData[index].XRadialMeasurePnt;
            if (pnt != null)
                return DeleteMeasureData(index, ListData);
            else
                return BaseXSecRoadPoleForm.WriteDB_DeletePole(Data.DataCenter, ListData, index);
        }

        /// <summary>
        /// 横断計測データの削除
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="listData">リストデータ</param>
        /// <returns></returns>
        private bool DeleteMeasureData(int index, List<XSecRoadDispData> listData)
        {
            // The null check is repeated here because this method takes its own list argument.
            XRadialMeasurePnt pnt = listData[index].XRadialMeasurePnt;
            if (pnt == null)
                return false;

            // A point is deleted only when PoleExist is false; otherwise the warning below is
            // shown and false is returned.
            if (pnt.PoleExist == false)
                return DeleteFromDBXRadialMeasurePnt(index, pnt);

            UIParts.MesBox.Show(Resources.WarMes_DeleteNextPoleData, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 横断測点のDB削除
        /// </summary>
        /// <param name="pnt"></param>
        private bool DeleteFromDBXRadialMeasurePnt(int index, XRadialMeasurePnt pnt)
        {
            // Any answer other than Yes cancels the delete and returns false.
            if (DialogResult.Yes != UIParts.MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question))
                return false;

            // Deletes the single point record first, so the reload below sees only the points that
            // remain in its group.
            XRadialMeasureControl.DeleteFromDBXRadialMeasurePnt(Data.DataCenter, pnt.XRadialMeasurePntID);
            // Reloads the remaining points that share this point's XRadialMeasurePntsID.
            List<XRadialMeasurePnt> listPnt = XRadialMeasureControl.GetXRadialMeasurePntListFromDB(Data.DataCenter, pnt.XRadialMeasurePntsID);
            // When no points remain, whether the reload gives null or an empty list, the parent
            // group record is deleted as well.
            if (listPnt == null || listPnt.Count == 0)
                XRadialMeasureControl.DeleteFromDBXRadialMeasurePnts(Data.DataCenter, pnt.XRadialMeasurePntsID);

            // True tells DeleteData_Click to redraw and refresh the list.
            return true;
        }

        /// <summary>
        /// リストビューを選択します。
        /// </summary>
        /// <param name="index">Index</param>
        private void SelectListItem(int index)
        {
            // Negative values, such as the -1 produced after deleting row 0, become 0.
            if (index < 0)
                index = 0;

            // The upper bound is the data center's ListXSec count; when that list is empty nothing
            // is selected.
            if (0 <= index && index < Data.DataCenter.CoordinateControlList.ListXSec.Count)
            {
                // List scroll and CAD icon highlight are updated together so both views show the
                // same row.
                virtualListView.ScrollToSelectedItems(index);
                m_XSecDraw.IconDraw_Select(index);
            }
        }
        #endregion

        #region 編集ボタンのイベント
        /// <summary>
        /// 編集ボタンのクリック処理です。
        /// </summary>
        protected void EditData_Click()
        {
            // Shows its own warning, so an empty selection just returns.
            if (CheckSelectData() == false)
                return;

            int index = this.virtualListView.GetSelectedIndex();
            // The row is stored before navigating so the list can be restored to it when the page
            // is shown again.
            this.Index = index;
            this.MoveToTheEditPage(index);
        }

        /// <summary>
        /// 編集画面へ移動します。
        /// </summary>
        /// <param name="index">Index</param>
        private void MoveToTheEditPage(int index)
        {
            // Out-of-range indexes are ignored silently.
            if (0 > index || this.ListData.Count <= index)
                return;

            XSecRoadDispData data = this.ListData[index];
            // A measure point takes precedence; a row with both a point and a pole opens the
            // measure page.
            if (data.XRadialMeasurePnt != null)
            {
                this.MoveToTheMeasurePage(data);
                return;
            }

            // A row with neither a measure point nor a pole opens nothing.
            if (data.XRadialMeasurePole != null)
            {
                this.MoveToThePolePage(index);
                return;
            }
        }

        /// <summary>
        /// 編集ページ（測点）へ移動します。
        /// </summary>
        /// <param name="data">表示データ</param>
        private void MoveToTheMeasurePage(XSecRoadDispData data)
        {
            // The edit form is created once with button_OK_Click as its callback and reused on
            // later edits.
            if (m_XSecRoadEditForm == null)
            {
                m_XSecRoadEditForm = new XSecRoadEditForm(this.Data, this.button_OK_Click);
                this.Add(m_XSecRoadEditForm);
            }

            // The row is set on every visit because the form instance is shared.
            m_XSecRoadEditForm.XSecRoadDispData = data;

            // 次ページへ移動
            MoveToThePage(m_XSecRoadEditForm);
        }

        /// <summary>
        /// 横断編集画面のOKボタンのクリック処理です。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // 横断データを再表示
            OnPageLoad();
            // OnPageLoad reloads the data and resets the list; this sets the count and focus
            // again.
            ListViewSetItem();
        }

        /// <summary>
        /// 編集ページ（支柱）へ移動します。
        /// </summary>
        /// <param name="index">Index</param>
        private void MoveToThePolePage(int index)
        {
            // The pole edit form is created and added once, then reused.
            if (m_XSecRoadEditPoleForm == null)
            {
                m_XSecRoadEditPoleForm = new XSecRoadEditPoleForm(this.Data);
                this.Add(m_XSecRoadEditPoleForm);
            }

            // The pole form receives the row index, not the row itself as the measure form does.
            m_XSecRoadEditPoleForm.Index = index;

            // 次ページへ移動
            MoveToThePage(m_XSecRoadEditPoleForm);
        }
        #endregion

        /// <summary>
        /// Mapを描画します
        /// </summary>
        public void DrawMap()
        {
            // The current zoom window is saved as the viewport first, so the final step can
            // restore it after the data reload and redraw.
            XSecRoadDrawTool.SetViewPortFromZoomWindow();
            XSecRoadDrawTool.GetXSecData();
            XSecRoadDrawTool.DrawMap();
            // Restores the saved view so a redraw does not move the visible area.
            XSecRoadDrawTool.ZoomWindowByViewPort();
        }

        /// <summary>
        /// Mapに追加します。
        /// </summary>
        /// <param name="pnt">データ</param>
        /// <param name="coordID">座標系ID</param>
        public void AddMap(XRadialMeasurePnt pnt, int coordID)
        {
            // Adds one point to the tool's data without a full reload, then redraws; the viewport
            // is not saved or restored.
            XSecRoadDrawTool.AddXSecData(pnt, coordID);
            XSecRoadDrawTool.DrawMap();
        }

        /// <summary>
        /// 画面上の選択状態に指定されているデータを取得し、CADや画面に選択状態を反映します。
        /// </summary>
        protected void SelectData()
        {
            // Out-of-range or missing selections change nothing, leaving Index as it was.
            int index = this.virtualListView.GetSelectedIndex();

            if (0 > index || ListData.Count <= index)
                return;

            this.Index = index;

            // Highlights the matching icon in the CAD view so it agrees with the list.
            m_XSecDraw.IconDraw_Select(index);
        }

        /// <summary>
        /// 表示側から、削除ボタンが押されたときの処理をハンドリングします。
        /// </summary>
        /// <param name="index"></param>
        internal bool DeleteData_Click(int index)
        {
            // Data is reloaded first so that index refers to freshly loaded rows; no redraw or
            // list refresh happens here.
            XSecRoadDrawTool.GetXSecData();
            return DeleteDataMain(index);
        }

        /// <summary>
        /// 表示側から、編集ボタンが押されたときの処理をハンドリングします。
        /// </summary>
        /// <param name="index"></param>
        internal void EditData_Click(int index)
        {
            // Reloads data before the range check so the index is checked against current rows.
            XSecRoadDrawTool.GetXSecData();

            // Out-of-range indexes are ignored.
            if (0 > index || ListData.Count <= index)
                return;

            // Unlike the page-based edit, these edits run as modal dialogs that are disposed when
            // they close.
            XSecRoadDispData data = this.ListData[index];
            if (data.XRadialMeasurePnt != null)
            {
                using (var form = new XSecRoadEditForm(Data))
                {
                    form.XSecRoadDispData = data;

                    // Data is reloaded only when the dialog returns OK.
                    if (DialogResult.OK == form.ShowDialog())
                        XSecRoadDrawTool.GetXSecData();
                }
                return;
            }

            // Pole rows use the pole dialog, driven by index as on the page-based path.
            if (data.XRadialMeasurePole != null)
            {
                using (var form = new XSecRoadEditPoleForm(Data))
                {
                    form.Index = index;

                    // The reload runs only on OK, matching the measure-point branch.
                    if (DialogResult.OK == form.ShowDialog())
                        XSecRoadDrawTool.GetXSecData();
                }
            }
        }

        /// <summary>
        /// 【リストビューの描画イベント】
        /// </summary>
        /// <param name="item">リストビューの項目</param>
        /// <param name="index">Index</param>
        private void Event_VirtualListView_DrawListViewItem(ListViewItem item, int index)
        {
            // Fills one virtual row on demand; errors are shown to the user and leave the row
            // partly filled.
            try
            {
                // Indexes outside ListData leave the item blank.
                if (0 <= index && index < this.ListData.Count)
                {
                    SurveyCoordinate coord = this.ListData[index].SurveyCoordinate;
                    FromXSectionResult result = this.ListData[index].FromXSectionResult;
                    Common.Distance dist = Common.Distance.DataEmpty;
                    // Elevation is computed from the reflect point and the center-line offset; the
                    // distance returned through out is not used.
                    Common.Distance elev = XSecRoadCalc.CalcFormUserHeight(this.m_Data.DataCenter, result.ReflectPoint, Common.Distance.DataEmpty, Common.Distance.DataEmpty, result.FromCenterLine, out dist);

                    // Rows without a survey coordinate stay blank even though the elevation was
                    // computed.
                    if (coord != null)
                    {
                        // A new ListViewItem already has one sub-item, so the name overwrites it
                        // and the other three columns are appended in column order.
                        item.SubItems[0].Text = coord.PointName;
                        item.SubItems.Add(AppResources.ToString(result.FromXSection));
                        item.SubItems.Add(AppResources.ToString(result.FromCenterLine));
                        item.SubItems.Add(AppResources.ToString(elev));
                    }
                }
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 【Cadコントローラのオブジェクト選択時の処理】
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Wired to both CAD controls, so picks in either view reach this handler.
            try
            {
                // Non-point entities are skipped; when several points match, each one is selected
                // and plays a sound in turn, and the last one stays selected.
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity == null || entity.Type != CadEntity.EntityType.Point)
                        continue;

                    CadPointEntity pt = new CadPointEntity(new Common.Coordinate(), "");
                    pt = (CadPointEntity)entity;

                    // Returns -1 for points on other layers or points not found in ListData.
                    int index = FindSureyCoordinate(pt);
                    if (0 <= index)
                    {
                        Index = index;
                        m_XSecDraw.IconDraw_Select(index);
                        // Repeats the same search without the layer filter, so for a point already
                        // found it gives the same row index.
                        int selectIndex = GetSelectedIndex(pt);
                        virtualListView.ScrollToSelectedItems(selectIndex);
                        // Audible feedback for each matched point.
                        Sound_Pic();
                    }
                }
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// ListCoordinateControlの中から検索したppoindEntityと同じものを探出します
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private int FindSureyCoordinate(CadPointEntity pt)
        {
            // Only points on the draw tool's road or cross-section layer can match.
            if (pt.Layer != m_XSecDraw.LayerNameRoad && pt.Layer != m_XSecDraw.LayerNameXSec)
                return -1;

            // Linear search; the first row whose CadPointEntity compares equal with == wins.
            for (int i = 0; i < ListData.Count; ++i)
            {
                if (ListData[i].CadPointEntity == pt)
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// 引数と同じCADを持っているListCoordinateControlのインデックスを返す
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private int GetSelectedIndex(CadPointEntity pt)
        {
            // Same search as FindSureyCoordinate but on any layer; -1 when nothing matches.
            for (int i = 0; i < ListData.Count; ++i)
            {
                if (ListData[i].CadPointEntity == pt)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 音を出します
        /// </summary>
        private void Sound_Pic()
        {
            // A new Sound object is created for each play.
            new Sound(Sound.CommonSound.Pic).Play();
        }

        /// <summary>
        /// 【表リストビューの選択時処理】
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void Event_VirtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selections outside ListData are ignored, leaving Index and the map unchanged.
                int index = virtualListView.GetSelectedIndex();
                if (0 <= index && index < this.ListData.Count)
                {
                    // Index, map highlight and viewport are updated together.
                    this.Index = index;

                    // Map上のデータを選択
                    m_XSecDraw.IconDraw_Select(index);

                    // リストビューで選択したデータを見やすくする
                    SelectMapData(index);
                }
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 指定したindexのデータが画面内に表示されるように編集します
        /// </summary>
        /// <param name="index"></param>
        private void SelectMapData(int index)
        {
            // The current viewport is taken before the range check, corner 0 as the lower and
            // corner 1 as the upper bound.
            Common.Coordinate[] viewPort = this.XSecRoadDrawTool.GetCurrentViewPort();
            if (0 > index || ListData.Count <= index)
                return;

            // The coordinate used depends on the view mode: XSecCoordinate when IsMapXSec is true,
            // otherwise SurveyCoordinate.
            SurveyCoordinate coord = this.XSecRoadDrawTool.IsMapXSec ? ListData[index].XSecCoordinate : ListData[index].SurveyCoordinate;

            // 現在表示してるデータ内に指定したデータが存在するか
            if (this.XSecRoadDrawTool.IsViewPortUseful(viewPort))
            {
                // Half-open box test: a point exactly on the upper N or E edge counts as outside
                // and causes a recenter.
                if ((double)viewPort[0].N <= (double)coord.Coordinate.N && (double)coord.Coordinate.N < (double)viewPort[1].N &&
                    (double)viewPort[0].E <= (double)coord.Coordinate.E && (double)coord.Coordinate.E < (double)viewPort[1].E)
                {
                    // 存在するので、特に何もしない
                    return;
                }
            }

            // 指定したデータが存在していないので、データが見えるように作る
            Common.Distance diffN = (Common.Distance)Math.Abs((double)(viewPort[1].N - viewPort[0].N));
            // The current N and E spans are kept so the zoom level does not change.
            Common.Distance diffE = (Common.Distance)Math.Abs((double)(viewPort[1].E - viewPort[0].E));

            // The box is recentered on the point; with a view N 0 to 100 and a point at N 250, the
            // span is 100 and the new view is N 200 to 300.
            viewPort[0].N = coord.Coordinate.N - diffN / (Common.Distance)2.0;
            viewPort[0].E = coord.Coordinate.E - diffE / (Common.Distance)2.0;
            viewPort[1].N = coord.Coordinate.N + diffN / (Common.Distance)2.0;
            viewPort[1].E = coord.Coordinate.E + diffE / (Common.Distance)2.0;

            // Also reached when the viewport is not usable, in which case the box is built from
            // that viewport's spans.
            this.XSecRoadDrawTool.SetZoomWindow(viewPort);
        }

        /// <summary>
        /// 【リストビュー初期化処理】
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void Event_virtualListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                // A fresh item is built on every request, so each row always reflects the current
                // ListData.
                ListViewItem item = new ListViewItem();
                Event_VirtualListView_DrawListViewItem(item, e.ItemIndex);
                // If filling throws, the catch runs before this line, so e.Item is not set.
                e.Item = item;
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 画面が開かれた時の処理です。
        /// </summary>
        protected override void OnPageLoad()
        {
            // Exceptions from the load are shown to the user instead of propagating.
            try
            {
                base.OnPageLoad();

                // The base load runs first, then data, map and list are rebuilt.
                SetInitListMap();

                // Refreshes the caption in case the view mode changed while the form was away.
                SetViewButtonCaption();
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// リストと描画情報を作成します。
        /// </summary>
        private void SetInitListMap()
        {
            // 描画情報
            m_XSecDraw.GetXSecData();
            // GetXSecData must run before DrawMap so the map shows the current data.
            m_XSecDraw.DrawMap();

            // 表リスト
            SetupListView();
        }

        /// <summary>
        /// リストビューデータを作成します。
        /// </summary>
        private void SetupListView()
        {
            // Sets the row count, then restores the remembered row if it still fits the reloaded
            // list.
            ListViewSetItem();

            if (0 <= Index && Index < ListData.Count)
            {
                virtualListView.ScrollToSelectedItems(Index);
                m_XSecDraw.IconDraw_Select(Index);
            }
        }

        /// <summary>
        /// リストビューアイテム数を設定し、フォーカスを設定します。
        /// </summary>
        private void ListViewSetItem()
        {
            // The count is synced to ListData; rows are then produced on request through
            // RetrieveVirtualItem.
            virtualListView.ItemsCount = ListData.Count;
            // Focus goes to the list after each refresh.
            this.virtualListView.Focus();
        }

        /// <summary>
        /// 前ページへ戻った時の処理です。
        /// </summary>
        protected override void OnPageDecrement()
        {
            // Returning from a child page rebuilds data, map and list, so edits or deletes made
            // there appear.
            try
            {
                base.OnPageDecrement();
                SetInitListMap();
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 画面が表示された時の処理です。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The station is drawn on the road control only when IsMapXSec is false.
                if (!IsMapXSec)
                {
                    this.roadCadControl.DrawStation(this.Data.DataCenter);
                }
                // ZoomExtent is a one-shot flag: it fits the whole drawing once and is then
                // cleared, so later activations restore the saved viewport instead.
                if (ZoomExtent)
                {
                    this.XSecRoadDrawTool.ZoomExtent();
                    ZoomExtent = false;
                }
                else
                {
                    this.XSecRoadDrawTool.ZoomWindowByViewPort();
                }
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 画面が非アクティブになった時の処理です。
        /// </summary>
        protected override void OnDeactivate()
        {
            // Saves the current zoom window as the viewport so OnActivated can restore it.
            try
            {
                base.OnDeactivate();
                this.XSecRoadDrawTool.SetViewPortFromZoomWindow();
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 画面が閉じられた時の処理です。
        /// </summary>
        protected override void OnClosed()
        {
            try
            {
                // After base close, the road layer is removed from the road drawing.
                base.OnClosed();
                this.XSecRoadDrawTool.CadDrawRoad.DeleteLayer(m_XSecDraw.LayerNameRoad);
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 先頭ページボタンのインスタンスを設定します。
        /// </summary>
        private void SetButtonInstance()
        {
            // The base form's first button serves as the view toggle from here on.
            this.button_View = button_First;
        }
        #endregion

        /// <summary>
        /// Designer-wired handlers forward to the Event_ methods that hold the logic.
        /// </summary>
        private void virtualListView_DrawListViewItem(ListViewItem Item, int Index)
        {
            Event_VirtualListView_DrawListViewItem(Item, Index);
        }

        private void virtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_VirtualListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Also attached to xSecCadControl in the designer, so it handles picks from both views.
        /// </summary>
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_CadControl_SelectEntity(sender, e);
        }

        private void virtualListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            Event_virtualListView_RetrieveVirtualItem(sender, e);
        }
    }
}
