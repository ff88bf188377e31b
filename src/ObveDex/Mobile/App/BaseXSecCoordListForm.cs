/*
 * Shows the cross-section intersection coordinates held in the data center's ListXSec in two
 * places at once: a virtual list and a CAD view of points. OnPageLoad rebuilds m_ListData from
 * ListXSec. It keeps only entries flagged as XSecCoordMsrPoint and inserts each one at the front,
 * so the list shows the newest entry first. The public SetupData() adds just the last entry in the
 * same way. Selecting a list row and picking a CAD point both move one shared selection icon, and
 * CAD picks are matched back to rows by comparing the stored entity with ==. Delete, edit and
 * detail actions read the selected row, change the database or open another form, then refresh;
 * Index carries a row to restore the next time the form is activated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断交点計算結果画面
    /// </summary>
    public class BaseXSecCoordListForm : BaseFormNextPrev
    {
        #region フィールド

        // レイヤー名
        private const String Const_LayerName = "XSecCoordResultsForm";

        /// <summary>
        /// データ情報
        /// </summary>
        private XSecCoordData m_Data;

        // CAD描画クラス
        private CadDraw m_CadDraw;

        /// <summary>
        /// 明細.
        /// </summary>
        private XSecCoordDetailForm m_DetailForm;

        //選択アイコン
        private CadIconEntity m_SelectIcon = null;

        //戻ってきた時にインデックスを保存する用.
        private int m_Index = -1;

        /// <summary>
        ///  表示用情報一覧
        /// </summary>
        private List<XSecCoordDispData> m_ListData = new List<XSecCoordDispData>();

        #endregion

        #region 初期設定

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public BaseXSecCoordListForm()
        {
            // This constructor only builds the controls, so m_Data and m_CadDraw stay null; any
            // member that uses Data or CadDraw needs the constructor that takes XSecCoordData.
            InitializeComponent();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">XSecCoordData</param>
        public BaseXSecCoordListForm(XSecCoordData data)
        {
            // InitializeComponent has to run first, because it creates roadCadControl, which
            // CadDraw wraps just below.
            InitializeComponent();
            m_Data = data;
            // Stores this form on the shared data object, so code that holds the same
            // XSecCoordData can reach this list form.
            m_Data.XSecCoordListForm = this;
            m_CadDraw = new CadDraw(roadCadControl);
        }

        protected XSecCoordData Data
        {
            get { return m_Data; }
        }

        protected CadDraw CadDraw
        {
            get { return m_CadDraw; }
        }

        /// <summary>
        /// Row to reselect the next time the form is activated; -1 means none. OnActivated uses the
        /// value once and then sets it back to -1.
        /// </summary>
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// This is the live list, and the same instance is passed to the detail form, so rows added
        /// or removed here are visible there.
        /// </summary>
        public List<XSecCoordDispData> ListData
        {
            get { return m_ListData; }
        }

        /// <summary>
        ///  ListViewの項目設定
        /// </summary>
        protected void InitListView()
        {
            // 列設定
            int width = FormLocation.GetWidth((virtualListView.Width - 18) / 4);
            // The four columns share one width: the list width minus 18, divided by 4 with integer
            // division, then passed through FormLocation.GetWidth. For example, 631 gives 613 / 4
            // = 153 before that adjustment.
            virtualListView.AddColumns(Properties.Resources.PointName, width, HorizontalAlignment.Left);
            virtualListView.AddColumns(AppResources.GetLabelFirst(), width, HorizontalAlignment.Right);
            virtualListView.AddColumns(AppResources.GetLabelSecond(), width, HorizontalAlignment.Right);
            virtualListView.AddColumns(AppResources.GetLabelThird(), width, HorizontalAlignment.Right);
        }

        #endregion

        #region CAD

        /// <summary>
        ///  CAD表示クリア
        /// </summary>
        protected void CadClear()
        {
            // Deleting and recreating the layer removes every point drawn on it. The icon
            // reference is cleared so the next SelectIcon_Draw creates a new icon instead of
            // moving the old one.
            CadDraw.DeleteLayer(Const_LayerName);
            CadDraw.CreateLayer(Const_LayerName);
            m_SelectIcon = null;
        }

        #endregion

        #region ボタン操作

        /// <summary>
        ///  明細ボタンクリック
        /// </summary>
        protected void Detail_Click()
        {
            try
            {
                // The detail page opens only when CheckSelectData accepts the selection; any
                // exception is shown in a message box and does not propagate.
                if (CheckSelectData())
                {
                    MoveToTheDetailPage();
                }
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        ///  明細を開く為のチェック処理
        /// </summary>
        /// <returns>可否</returns>
        bool CheckSelectData()
        {
            // A negative index means no row is selected, and the user gets a warning.
            int index = virtualListView.GetSelectedIndex();
            if (index < 0)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                return false;
            }

            // The upper bound is taken from the source list ListXSec rather than from ListData.
            // Both rejection paths show the same warning.
            if (0 <= index &&
                index < Data.DataCenter.CoordinateControlList.ListXSec.Count)
                return true;

            // 選択値が不正
            MesBox.Show(Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        ///  選択データの明細ページに遷移
        /// </summary>
        private void MoveToTheDetailPage()
        {
            // ページがなければ作る
            if (m_DetailForm == null)
            {
                // The detail form is created once and reused for later visits, so the
                // ButtonList_Click handler is subscribed only once.
                m_DetailForm = new XSecCoordDetailForm(Data, ListData);
                m_DetailForm.ButtonList_Click += detailForm_ButtonList_Click;

                Add(m_DetailForm);
            }

            // Set on every visit, so the detail form opens at whichever row is currently selected.
            m_DetailForm.Index = virtualListView.GetSelectedIndex();

            // 明細画面に移動
            base.MoveToThePage(m_DetailForm);
        }

        // detailFormで一覧確認ボタンが押された時に実行する処理
        private void detailForm_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                // The detail form passes the row index as the sender, a boxed int. A sender of
                // another type throws InvalidCastException, which the catch below shows. The
                // stored Index lets OnActivated reselect the row when the user returns.
                Index = (int)sender;
                //受け取ったインデックスを戻ってきた時に反映させる子画面で処理
                virtualListView.ScrollToSelectedItems(Index);
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        ///  削除ボタンクリック
        /// </summary>
        protected void DeleteData_Click()
        {
            // XS座標が選択されているのかチェック
            if (CheckSelectData())
            {
                int index = virtualListView.GetSelectedIndex();
                // 削除処理
                if (DeleteData_Click(index))
                {
                    // １行上を選択
                    ListViewSetItem();
                    // ListViewSetItem first shrinks ItemsCount to the new ListData count, then the
                    // row above is selected. Deleting row 3 selects row 2; deleting row 0 gives
                    // -1, which SelectListItem clamps to the new row 0.
                    SelectListItem(index - 1);
                }
            }
        }

        /// <summary>
        /// アイテムを選択状態にする.
        /// </summary>
        /// <param name="index">リスト番号</param>
        private void SelectListItem(int index)
        {
            // Clamping turns the -1 produced by deleting the first row into 0.
            if (index < 0)
                index = 0;

            if (0 <= index &&
                index < Data.DataCenter.CoordinateControlList.ListXSec.Count)
            {
                virtualListView.ScrollToSelectedItems(index);
                // Returns null when the index is past the end of ListData, for example when the
                // list is now empty; in that case no icon is drawn.
                SurveyCoordinate coord = GetSurveyCoordinate(index);
                if (coord != null)
                {
                    // 位置に移動
                    SelectIcon_Draw(coord);
                }
            }
        }

        /// <summary>
        ///  編集ボタンクリック
        /// </summary>
        protected void EditData_Click()
        {
            if (CheckSelectData())
            {
                int index = virtualListView.GetSelectedIndex();
                // The row is remembered so OnActivated can restore it after the edit dialog
                // closes.
                Index = index;
                EditData_Click(index);
            }
        }

        /// <summary>
        /// 削除ボタンクリック.
        /// </summary>
        /// <param name="index">リスト番号</param>
        /// <returns>クリック可否</returns>
        internal bool DeleteData_Click(int index)
        {
            // Nothing is deleted unless the user answers Yes. Returning false tells the caller to
            // skip refreshing and reselecting.
            if (DialogResult.Yes != MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question))
                return false;

            // Null when the index is outside ListData, and then nothing is deleted.
            SurveyCoordinate coord = GetSurveyCoordinate(index);
            if (coord == null)
                return false;

            // データ削除
            DbXSecCoordMeasurePnt pnt = DbXSecCoordMeasurePnt.SearchDbByCoordID(Data.DataCenter.DBConnection, coord.CoordID);
            // The database record is found through the coordinate's CoordID and deleted by its
            // measure-point ID. Only after that are the CAD point and the in-memory row removed.
            XSecCoordMeasureControl.Delete_XSecCoordMeasurePnt(Data.DataCenter, pnt.XSecCoordMsrPntID);

            // リストと画面から削除
            DeleteData(index);

            return true;
        }

        /// <summary>
        /// データを削除する.
        /// </summary>
        /// <param name="index">リスト番号</param>
        private void DeleteData(int index)
        {
            // リストから削除
            if (0 <= index &&
                index < ListData.Count)
            {
                // 表示から削除
                CadDraw.DeletePoint(ListData[index].CadPointEntity);
                // The selection icon is removed whichever row was deleted; the next selection
                // creates a new one.
                SelectIcon_Delete();
                // The CAD entity was read from ListData[index] before this call, because RemoveAt
                // shifts the later rows down by one.
                ListData.RemoveAt(index);
            }
        }

        /// <summary>
        ///  編集ボタンクリック
        /// </summary>
        internal void EditData_Click(int index)
        {
            // An out-of-range index does nothing and no dialog opens.
            if (0 <= index && index < ListData.Count)
            {
                // The CoordID of the row leads to the measure-point record, and that record's ID
                // is what the edit form receives, together with button_OK_Click as its callback.
                int coordid = ListData[index].SurveyCoordinate.CoordID;

                DbXSecCoordMeasurePnt pnt = DbXSecCoordMeasurePnt.SearchDbByCoordID(Data.DataCenter.DBConnection, coordid);

                using (XSecCoordEditForm form = new XSecCoordEditForm(Data.DataCenter, pnt.XSecCoordMsrPntID, new EventHandler(button_OK_Click)))
                {
                    // ShowDialog blocks until the edit form closes; the using block disposes it
                    // afterwards.
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Callback given to the edit form. It rebuilds ListData and the CAD points from ListXSec
        /// and then resets the list's item count.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //全体再描画
            OnPageLoad();
            ListViewSetItem();
        }

        #endregion

        #region virtualListView

        /// <summary>
        ///  ListViewの内容を書き直すときのイベント(ListViewが仮想モードの時)
        /// </summary>
        private void Event_VirtualListView_DrawListViewItem(ListViewItem item, int index)
        {
            try
            {
                // Null for an out-of-range index, which leaves the row with an empty first column.
                SurveyCoordinate coord = GetSurveyCoordinate(index);
                if (coord != null)
                {
                    // SubItems[0] is the item's own text. The three coordinate values are appended
                    // in the same order as the columns added in InitListView.
                    item.SubItems[0].Text = coord.PointName;
                    item.SubItems.Add(AppResources.ToString(AppResources.GetCoordinateFirst(coord)));
                    item.SubItems.Add(AppResources.ToString(AppResources.GetCoordinateSecond(coord)));
                    item.SubItems.Add(AppResources.ToString(AppResources.GetCoordinateThird(coord)));
                }
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        #endregion

        #region CADコントロールのハンドラ

        /// <summary>
        ///  CAD座標選択ハンドラ
        /// </summary>
        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Every picked point entity is handled. If several match, the icon ends on the
                // last one and the sound plays once for each match.
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity != null && entity.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity pt = new CadPointEntity(new Coordinate(), "");
                        pt = (CadPointEntity)entity;
                        // Returns null for entities that are not on this form's layer or not in
                        // ListData; those picks are ignored.
                        SurveyCoordinate coord = FindSureyCoordinate(pt);

                        if (coord != null)
                        {
                            // 選択アイコン表示
                            SelectIcon_Draw(coord);
                            // リストの選択位置
                            int index = GetSelectedIndex(pt);
                            // Finds the row by the same == comparison against the stored entity.
                            virtualListView.ScrollToSelectedItems(index);

                            // 選択音
                            Sound_Pic();
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }
        #endregion

        #region CAD関連　関数

        /// <summary>
        ///  SurveyCoordinateを取得する
        /// </summary>
        /// <param name="pt">CADデータ</param>
        /// <returns>SurveyCoordinate</returns>
        private SurveyCoordinate FindSureyCoordinate(CadPointEntity pt)
        {
            // Only points on this form's layer name are considered.
            if (pt.Layer == Const_LayerName)
            {
                foreach (XSecCoordDispData item in ListData)
                {
                    // Compared with == against the entity that SetupData stored when it drew the
                    // point.
                    if (item.CadPointEntity == pt)
                        return item.SurveyCoordinate;
                }
            }
            return null;
        }

        /// <summary>
        ///  選択されたアイテムのリスト位置番号取得
        /// </summary>
        /// <param name="pt">CADデータ</param>
        /// <returns>リストの選択位置</returns>
        private int GetSelectedIndex(CadPointEntity pt)
        {
            // Linear scan over ListData; returns -1 when no row holds this entity.
            for (int index = 0; index < ListData.Count; index++)
            {
                if (ListData[index].CadPointEntity == pt)
                    return index;
            }

            return -1;

        }

        /// <summary>
        /// 横断交点アイコンを描画
        /// </summary>
        protected void SelectIcon_Draw(SurveyCoordinate coord)
        {
            // One icon is shared by the whole form. It is created on first use and afterwards
            // moved and redrawn through EditEntity.
            if (m_SelectIcon == null)
            {
                m_SelectIcon = CadDraw.DrawIcon(IconType.SelectedPoint, coord.Coordinate);
            }
            else
            {
                m_SelectIcon.Location = coord.Coordinate;
                CadDraw.EditEntity(m_SelectIcon);
            }
        }

        /// <summary>
        ///  横断交点アイコンを削除
        /// </summary>
        private void SelectIcon_Delete()
        {
            // The null check makes repeated calls harmless, and nulling the field lets
            // SelectIcon_Draw create a new icon later.
            if (m_SelectIcon != null)
            {
                CadDraw.DeleteIcon(m_SelectIcon);
                m_SelectIcon = null;
            }
        }

        /// <summary>
        ///  選択時の音
        /// </summary>
        private void Sound_Pic()
        {
            // 再生
            Sound sound = new Sound(Sound.CommonSound.Pic);
            // A new Sound object is created for every pick.
            sound.Play();
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        ///  ListViewの選択が変更されたときのイベント
        /// </summary>
        private void Event_VirtualListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The icon is drawn only for an index inside m_ListData; nothing happens when the
                // selection is empty.
                int index = virtualListView.GetSelectedIndex();
                // アイコン描画
                if (0 <= index && index < m_ListData.Count)
                {
                    SelectIcon_Draw(m_ListData[index].SurveyCoordinate);
                }
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        ///  ListViewの内容を書き直すときのイベント(ListViewが仮想モードの時)
        /// </summary>
        private void Event_VirtualListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                // In virtual mode the list asks for each row when it needs it; a fresh item is
                // filled from ListData at e.ItemIndex and handed back.
                ListViewItem item = new ListViewItem();
                Event_VirtualListView_DrawListViewItem(item, e.ItemIndex);
                e.Item = item;
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        ///  ページロード時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base class runs first; after that the CAD layer and the list are emptied, so
                // repeated loads do not duplicate points or rows.
                base.OnPageLoad();

                CadClear();

                m_ListData.Clear();
                for (int index = 0; index < Data.DataCenter.CoordinateControlList.ListXSec.Count; index++)
                {
                    // Each flagged entry is inserted at the front, which reverses the order. For
                    // example, ListXSec [A, B, C] with all three flagged gives ListData [C, B, A].
                    SetupData(index);
                    // Runs on every pass, so after a load Index is 0 when ListXSec has entries and
                    // unchanged when it is empty.
                    Index = 0;
                }
                // Zooms the CAD view to fit everything drawn.
                roadCadControl.ZoomExtent();
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        ///  リストと表示に値を設定
        /// </summary>
        /// <param name="index">座標のインデックス</param>
        private void SetupData(int index)
        {
            DbCoordBase coordBase = GetCoordBase(index);
            // PointType is a bit set, and the entry is kept only when the XSecCoordMsrPoint bit is
            // set. A null from an out-of-range index is skipped.
            if (coordBase != null && (coordBase.PointType & PointTypeT.XSecCoordMsrPoint) > 0)
            {
                XSecCoordDispData data = new XSecCoordDispData();

                // 座標情報
                SurveyCoordinate coord = new SurveyCoordinate(coordBase.CoordValue);
                coord.CoordID = coordBase.CoordID;
                coord.PointName = coordBase.PointCtrl.PointName;

                // 表示
                data.CadPointEntity = CadDraw.DrawPoint(coord);

                // 座標情報
                data.SurveyCoordinate = coord;

                // Inserting at 0 keeps the newest entry first, which matches the order that the
                // public SetupData() relies on.
                ListData.Insert(0, data);
            }
        }

        /// <summary>
        ///  座標コントロールから座標値を取得
        /// </summary>
        /// <param name="index">座標のインデックス</param>
        /// <returns>座標値</returns>
        private DbCoordBase GetCoordBase(int index)
        {
            // Returns null outside 0 to Count-1 of ListXSec.
            if (0 <= index && index < Data.DataCenter.CoordinateControlList.ListXSec.Count)
            {
                return Data.DataCenter.CoordinateControlList.ListXSec[index];
            }
            return null;
        }

        /// <summary>
        ///  アクティブ処理
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // 道路モデルを表示
                roadCadControl.DrawStation(Data.DataCenter);
                
                ListViewSetItem();
                
                // The saved row is applied once and then reset to -1, so later activations do not
                // jump back to it.
                if (Index != -1 && 0 <= Index && Index < m_ListData.Count)
                {
                    this.virtualListView.ScrollToSelectedItems(Index);
                    this.SelectIcon_Draw(m_ListData[Index].SurveyCoordinate);
                    Index = -1;
                }
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }
        /// <summary>
        ///  ListView設定
        /// </summary>
        private void ListViewSetItem()
        {
            // ListViewのアイテム数設定
            virtualListView.ItemsCount = ListData.Count;
            // ItemsCount tells the virtual list how many rows to request through
            // RetrieveVirtualItem; focus then moves to the list.
            virtualListView.Focus();
        }

        /// <summary>
        ///  最後に追加された座標を一覧と表示に設定
        /// </summary>
        public void SetupData()
        {
            //CoordinateControlListに追加された最後の座標のみ一覧に描画する（全座標再描画を防止）
            int last = Data.DataCenter.CoordinateControlList.ListXSec.Count - 1;
            // last is -1 when ListXSec is empty, and then nothing is added. Otherwise only the
            // newest entry is inserted at the front, and only if its flag is set.
            if (0 <= last && last < Data.DataCenter.CoordinateControlList.ListXSec.Count)
            {
                SetupData(last);
            }
            // Zooms to fit, so the newly added point is in view.
            roadCadControl.ZoomExtent();
        }
        #endregion

        #region 関数
        /// <summary>
        /// 座標情報を取得します.
        /// </summary>
        /// <param name="index">リスト番号</param>
        /// <returns>座標情報</returns>
        public SurveyCoordinate GetSurveyCoordinate(int index)
        {
            // Shared range check for the row accessors; returns null outside 0 to Count-1 of
            // ListData.
            if (0 <= index && index < ListData.Count)
            {
                return ListData[index].SurveyCoordinate;
            }

            return null;
        }
        #endregion

        #region virtualListView EventHandler

        // ListViewの選択が変更された時のイベント
        private void virtualListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // These designer-wired handlers only forward to the Event_ methods that contain the
            // logic.
            this.Event_VirtualListView_SelectedIndexChanged(sender, e);
        }

        #endregion

        #region CADコントロールのEventHandler

        // CADのエンティティが選択された時のイベント
        private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_CadControl_SelectEntity(sender, e);
        }

        #endregion

        #region 仮想モードのListView EventHandler

        /// <summary>
        ///  ListViewの内容を書き直すときのイベント(ListViewが仮想モードの時)
        /// </summary>
        private void VirtualListView_RetrieveVirtualItem(object sender, System.Windows.Forms.RetrieveVirtualItemEventArgs e)
        {
            this.Event_VirtualListView_RetrieveVirtualItem(sender, e);
        }

        #endregion

        #region コンポーネント

        private System.ComponentModel.IContainer components = null;
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private BaseVirtualListView virtualListView;

        /// <summary>
        ///  使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when managed resources are being released, then lets
            // the base class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  画面部品の初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.virtualListView = new BaseVirtualListView();
            this.cadButtonControl = new CadButtonControl();
            this.roadCadControl = new RoadCadControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.virtualListView);
            this.panel_Top.Controls.Add(this.roadCadControl);
            this.panel_Top.Size = new System.Drawing.Size(631, 415);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(545, 159);
            this.panel_Bottom.Size = new System.Drawing.Size(86, 256);
            // 
            // virtualListView
            // 
            this.virtualListView.AdjustmentCE = 2;
            this.virtualListView.AdjustmentPC = 2;
            this.virtualListView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.virtualListView.FullRowSelect = true;
            this.virtualListView.HideSelection = false;
            this.virtualListView.ItemsCount = 0;
            this.virtualListView.Location = new System.Drawing.Point(0, 0);
            this.virtualListView.MultiSelect = false;
            this.virtualListView.Name = "virtualListView";
            this.virtualListView.Size = new System.Drawing.Size(631, 158);
            this.virtualListView.TabIndex = 0;
            this.virtualListView.UseCompatibleStateImageBehavior = false;
            this.virtualListView.View = System.Windows.Forms.View.Details;
            this.virtualListView.VirtualMode = true;
            this.virtualListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.VirtualListView_RetrieveVirtualItem);
            this.virtualListView.SelectedIndexChanged += new System.EventHandler(this.virtualListView_SelectedIndexChanged);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(253, 159);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
            this.cadButtonControl.TabIndex = 0;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 159);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(256, 256);
            this.roadCadControl.TabIndex = 1;
            this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // BaseXSecCoordListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.MenuItemEndVisible = true;
            this.Name = "BaseXSecCoordListForm";
            this.PanelBottom = false;
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// 横断交点表示情報
    /// </summary>
    public class XSecCoordDispData
    {
        // CADポイントオブジェクト
        CadPointEntity m_CadPointEntity;

        // 座標
        private SurveyCoordinate m_Coord;


        /// <summary>
        /// CADポイントオブジェクト
        /// </summary>
        public CadPointEntity CadPointEntity
        {
            // This entity reference is the key that CAD picks are matched against to find the row.
            get { return m_CadPointEntity; }
            set { m_CadPointEntity = value; }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get { return m_Coord; }
            set { m_Coord = value; }
        }
    }
}
