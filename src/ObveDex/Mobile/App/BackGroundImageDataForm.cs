/*
 * Lists the background images stored in the database, one checkbox row each with a layer count,
 * and previews the selected image on a CAD map tab. InitListView reloads m_Data.BgiControls from
 * the database and rebuilds the rows in the same order, so a row index doubles as an index into
 * that list. Each selection change runs InitMap, which briefly shows only the selected image's
 * layers to frame the map, and InitButtonEnabled. Import and layer pages are created on first use,
 * added to the page manager, and their events reload the data. ClosedModule applies or discards
 * the checkbox state on close, and SynchroPageManage hosts a single synchronisation page.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.BgiManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Shares m_Data with the import and layer pages it creates. m_Data.BgiControls is replaced on
    /// every reload, so a list index is only meaningful against the latest load.
    /// </summary>
    internal sealed class BackGroundImageDataForm : BaseFormNextPrev
    {
        #region コントロール
        private IContainer components;
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private BaseListView listView;
        private TabControl tabControl;
        private TabPage tabPage_List;
        private TabPage tabPage_Map;
        private BaseButton button_Next;
        private BaseButton button_Prev;
        #endregion
        #region プロパティ
        /// <summary>
        /// Set only by the constructor that takes data. Every handler reads DataCenter and
        /// BgiControls through it.
        /// </summary>
        private BackGroundImageData m_Data;
        /// <summary>
        /// Null until the first import request. It is then kept for the life of the form.
        /// </summary>
        private BackGroundImageImportForm m_BackGroundImageImport;
        /// <summary>
        /// Null until the first layer request. The same instance is then reused for every image.
        /// </summary>
        private BackGroundImageLayerForm m_BackGroundImageLayer;
        /// <summary>
        /// Alias of the base form's third button, assigned in SetButtonInstance. It stays null when
        /// the parameterless constructor is used.
        /// </summary>
        private BaseButton button_Layer;
        private BaseButton button_Delete;
        #endregion
        #region コンストラクタ
        /// <summary>
        /// Builds the controls only. No columns are added, m_Data stays null and the button aliases
        /// are not set.
        /// </summary>
        public BackGroundImageDataForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run first so listView exists before columns are added.
        /// SetButtonInstance must run before any selection change, because InitButtonEnabled writes
        /// through button_Layer and button_Delete.
        /// </summary>
        public BackGroundImageDataForm(BackGroundImageData data)
        {
            InitializeComponent();
            m_Data = data;
            ListViewAddColumns(ref listView);
            SetButtonInstance();
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// The designer container also owns listView, which was constructed with it, so disposing
        /// the container releases it before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Routes the base form's first three buttons to add, delete and layer, while the fourth
        /// only receives resources. The list tab holds listView, and the map tab holds
        /// roadCadControl, its button strip and the next and previous buttons. Layout stays
        /// suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImageDataForm));
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.listView = new BaseListView(this.components);
            this.tabControl = new TabControl();
            this.tabPage_List = new TabPage();
            this.tabPage_Map = new TabPage();
            this.button_Next = new BaseButton();
            this.button_Prev = new BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_List.SuspendLayout();
            this.tabPage_Map.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new EventHandler(this.button_Add_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new EventHandler(this.button_Layer_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.None;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.None;
            // 
            // listView
            // 
            this.listView.Activation = ItemActivation.OneClick;
            this.listView.CheckBoxes = true;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_List);
            this.tabControl.Controls.Add(this.tabPage_Map);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPage_List
            // 
            this.tabPage_List.Controls.Add(this.listView);
            resources.ApplyResources(this.tabPage_List, "tabPage_List");
            this.tabPage_List.Name = "tabPage_List";
            // 
            // tabPage_Map
            // 
            this.tabPage_Map.Controls.Add(this.button_Next);
            this.tabPage_Map.Controls.Add(this.button_Prev);
            this.tabPage_Map.Controls.Add(this.cadButtonControl);
            this.tabPage_Map.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.tabPage_Map, "tabPage_Map");
            this.tabPage_Map.Name = "tabPage_Map";
            // 
            // button_Next
            // 
            this.button_Next.ButtonType = ButtonType.Normal;
            this.button_Next.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Next, "button_Next");
            this.button_Next.Name = "button_Next";
            this.button_Next.Click += new EventHandler(this.button_Next_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.ButtonType = ButtonType.Normal;
            this.button_Prev.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Prev, "button_Prev");
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Click += new EventHandler(this.button_Prev_Click);
            // 
            // BackGroundImageDataForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "dataio_bgimng";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "BackGroundImageDataForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_List.ResumeLayout(false);
            this.tabPage_Map.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #region メソッド

        /// <summary>
        /// Runs after InitializeComponent, so the Standard activation set here replaces the
        /// designer's OneClick setting.
        /// </summary>
        private static bool ListViewAddColumns(ref BaseListView listView)
        {
            if (listView != null)
            {
                //名称
                listView.AddColumns(
                    Properties.Resources.ListView_BgiName, 150);
                //レイヤ数
                listView.AddColumns(
                    Properties.Resources.ListView_BgiLayerCount,
                    listView.ColumnsWidthMax);
                //アクティベーションクリック制御
                listView.Activation = ItemActivation.Standard;
                // True only when columns were added. The constructor ignores the result.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads m_Data when called, so BgiControls must still be the list the rows were built
        /// from.
        /// </summary>
        internal bool ClosedModule(bool mode)
        {
            return ClosedModule(
                m_Data.DataCenter,
                m_Data.BgiControls,
                listView,
                mode,
                ref roadCadControl);
        }
        /// <summary>
        /// Applies the list's checkboxes to the map on close when mode is true, otherwise the
        /// stored visibility. The database is written only when
        /// mode is true, i.e. on OK or module end. The map layers are reset in both cases, which
        /// undoes InitMap's single-image preview. Does nothing and returns false if any argument is
        /// null.
        /// </summary>
        private static bool ClosedModule(
            DataCenter dc,
            List<BgiControl> bgiControls,
            BaseListView listView,
            bool mode,
            ref RoadCadControl roadCadControl)
        {
            if (dc != null &&
                bgiControls != null &&
                listView != null &&
                roadCadControl != null)
            {
                // Visible flags are copied from the checkboxes before EditManager runs, so the
                // database receives the checked state rather than the state loaded earlier.
                if (mode)
                {
                    /// BgiControlの表示非表示の設定
                    SetBgiControlVisible(listView, ref bgiControls);

                    /// DBの反映
                    BgiControl.EditManager(dc.DBConnection, bgiControls);
                }

                /// CadLayerの表示非表示の設定
                List<CadLayer> cadLayers = roadCadControl.GetBackGroundImageLayers();
                // Row c of the list is taken to be BgiControls[c]. AddList builds the rows in list
                // order, which keeps that pairing.
                for (int c = 0; c < listView.Items.Count; c++)
                {
                    // Returns null for a row with no matching control, and that row is skipped.
                    BgiControl bgiControl = GetBgiControl(bgiControls, c);
                    if (bgiControl != null)
                    {
                        // An unchecked row hides all of its image's layers. A checked row shows
                        // each layer according to its own stored Visible flag.
                        SetCadLayerVisible(
                            bgiControl, mode ? listView.Items[c].Checked : bgiControl.Visible, ref cadLayers);
                    }
                }

                //再描画(描画変更を元に戻すため)
                roadCadControl.ZoomExtent();

                return true;
            }
            return false;
        }

        /// BgiControlの表示非表示の設定
        private static bool SetBgiControlVisible(
            BaseListView listView, ref List<BgiControl> bgiControls)
        {
            if (listView != null && bgiControls != null)
            {
                // Walks the rows, not the controls, so a control beyond the last row keeps its
                // flag.
                for (int c = 0; c < listView.Items.Count; c++)
                {
                    BgiControl bgiControl = GetBgiControl(bgiControls, c);
                    if (bgiControl != null)
                    {
                        // A checked row sets Visible to true, and an unchecked row sets it to
                        // false.
                        bgiControl.Visible = listView.Items[c].Checked;
                    }
                }
                return true;
            }
            return false;
        }

        /// BgiLayersからCadLayersの検索
        private static bool SetCadLayerVisible(
            BgiControl bgiControl, bool mode, ref List<CadLayer> cadLayers)
        {
            if (bgiControl != null && bgiControl.BgiLayers != null && cadLayers != null)
            {
                foreach (BgiLayer bgiLayer in bgiControl.BgiLayers)
                {
                    // Matches by exact layer name and takes the first hit. A BgiLayer with no CAD
                    // layer of that name changes nothing.
                    CadLayer cadLayer =
                        cadLayers.Find(input => input.Name == bgiLayer.Name);
                    if (cadLayer != null)
                    {
                        // With mode true and bgiLayer.Visible false the layer is hidden. With mode
                        // false the layer is hidden whatever its own flag says.
                        cadLayer.Visible = mode ? bgiLayer.Visible : false;

                    }
                }
                return true;
            }
            return false;
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The module closes only after the user confirms. It closes with saving, like OK.
                if (BackGroundImageTool.AskEndModule())
                {   //モジュール終了
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so the form stays open.
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region イベントハンドラ

        protected override void OnPageLoad()
        {
            try
            {
                // The base page logic runs before any drawing.
                base.OnPageLoad();

                //画面表示
                roadCadControl.DrawCoordinate(m_Data.DataCenter);
                // Coordinates, stations and all cross sections are drawn from the same DataCenter,
                // and the cross sections are then hidden so only the images and coordinates show.
                roadCadControl.DrawStation(m_Data.DataCenter);
                roadCadControl.DrawXSectionAll(m_Data.DataCenter);

                roadCadControl.VisibleXSectionAll = false;

                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);

                //リスト表示
                InitListView(0);

                //リストをアクティブにする。
                listView.Focus();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// ListView初期化
        private void InitListView(int selectedIndex)
        {
            // Every call reloads from the database and replaces the shared list. Load, import and
            // delete all rely on this to see current data.
            m_Data.BgiControls =
                BgiControl.SearchDB(m_Data.DataCenter.DBConnection);
            AddList(m_Data.BgiControls, ref listView);
            // Clamps the requested row to the last one. For example, index 3 with three rows
            // becomes 2, and with no rows it becomes -1.
            if (selectedIndex >= listView.Items.Count)
            {
                selectedIndex = listView.Items.Count - 1;
            }
            // Selecting the row from code does not necessarily raise the list event, so the
            // handler is invoked directly to refresh the map and the buttons.
            listView.ScrollToSelectedItems(selectedIndex);
            Event_ListView_SelectedIndexChanged(this, new EventArgs());
        }
        /// ListViewにデータを追加する
        private static bool AddList(List<BgiControl> list, ref BaseListView listView)
        {
            // Clearing first keeps the rows in step with the list, one row per control.
            if (listView != null)
            {
                listView.Items.Clear();
            }
            if (list != null)
            {
                foreach (BgiControl bgiControl in list)
                {
                    // A control with no layer list shows a count of 0.
                    int count =
                        bgiControl.BgiLayers != null ?
                        bgiControl.BgiLayers.Count : 0;
                    // Title and layer count fill the two columns set up in ListViewAddColumns.
                    listView.AddList(
                        new object[] { bgiControl.Title, count.ToString() });
                    // The row just added is the last one, so the checkbox is set from that
                    // control's Visible flag.
                    listView.Items[listView.Items.Count - 1].Checked =
                        bgiControl.Visible;
                }
                // Returns true even for an empty list. It returns false only for a null list, and
                // the rows are already cleared by then.
                return true;
            }
            return false;
        }

        /// 「ＯＫ」ボタン
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // true saves the checkbox state to the database. Cancel passes false, which only
                // resets the map layers.
                CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// 「キャンセル」ボタン
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// 「新規取込」ボタン
        private void Event_ButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from creating or showing the import page end up in the message box below.
                MoveToTheAddPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The import page is created and subscribed only once. Later calls just navigate to it, so
        /// backGroundImage_Loaded is never attached twice.
        /// </summary>
        private void MoveToTheAddPage()
        {
            if (m_BackGroundImageImport == null)
            {
                m_BackGroundImageImport =
                    new BackGroundImageImportForm(m_Data);
                //イベントハンドラの追加
                m_BackGroundImageImport.BackGroundImageLoaded +=
                    new EventHandler(backGroundImage_Loaded);
                //ページの追加
                Add(m_BackGroundImageImport);
            }
            // Navigation happens on every call, whether the page was just created or reused.
            MoveToThePage(m_BackGroundImageImport);
        }

        /// (イベント)地図取込中
        private void backGroundImage_Loaded(object sender, EventArgs e)
        {
            try
            {
                // The new image data is loaded into the map first, and the list is then rebuilt
                // with the first row selected.
                BgiDataTool.LoadBgiData(m_Data.DataCenter, roadCadControl);
                InitListView(0);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// 「削除」ボタン
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion runs only on an explicit Yes.
                if (DialogResult.Yes ==
                    MesBox.Show(
                        Properties.Resources.QueMes_DeleteBackGroundImage,
                        MessageBoxIcon.Question))
                {
                    DeleteBackGroundImage();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Deletes the selected image from the database first, then its map layers, then reloads
        /// the list at the same index. InitListView moves that index to the new last row when the
        /// deleted row was last.
        /// </summary>
        private void DeleteBackGroundImage()
        {
            // The wait cursor stays on while the database and map work runs.
            Cursor.Current = Cursors.WaitCursor;
            //リストコントロール
            int index = listView.GetSelectedIndex();
            //BGIコントロール
            BgiControl bgiControl = GetBgiControl(m_Data.BgiControls, index);
            // With no selection the index is -1, GetBgiControl returns null and nothing is
            // deleted.
            if (bgiControl != null)
            {
                // The database rows and the map layers are both removed by the same BgiID.
                BgiControl.DeleteDB(m_Data.DataCenter.DBConnection, bgiControl.BgiID);
                roadCadControl.DeleteBackGroundImageLayers(bgiControl.BgiID);
                // Worked case: with three rows and index 2 deleted, two rows remain and
                // InitListView clamps the selection to 1.
                InitListView(index);
                InitMap();
            }
            Cursor.Current = Cursors.Default;
        }
        /// 「レイヤ」ボタン
        private void Event_ButtonLayer_Click(object sender, EventArgs e)
        {
            try
            {
                int index = listView.GetSelectedIndex();
                // Guards against no selection (-1) and against a list index that has no matching
                // control.
                if (0 <= index && index < m_Data.BgiControls.Count)
                {
                    // The control is taken straight from the shared list at the row's index.
                    BgiControl bgiControl = m_Data.BgiControls[index];
                    MoveToTheLayerPage(bgiControl);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The layer page is reused. Its BgiControl is reassigned on every visit, so it always
        /// edits the current selection.
        /// </summary>
        private void MoveToTheLayerPage(BgiControl bgiControl)
        {
            if (m_BackGroundImageLayer == null)
            {
                m_BackGroundImageLayer =
                    new BackGroundImageLayerForm(m_Data);
                //イベントハンドラの追加
                m_BackGroundImageLayer.Recorded +=
                    new EventHandler(backGroundImageLayer_Recorded);
                //ページの追加
                Add(m_BackGroundImageLayer);
            }
            // Reassigned before every navigation, even when the page already exists.
            m_BackGroundImageLayer.BgiControl = bgiControl;
            MoveToThePage(m_BackGroundImageLayer);
        }

        /// (イベント)地図レイヤの記録中
        private void backGroundImageLayer_Recorded(object sender, EventArgs e)
        {
            // Only the control data is reloaded here, not the list rows, and the map is then
            // re-framed with the updated layer visibility.
            try
            {
                m_Data.BgiControls = 
                    BgiControl.SearchDB(m_Data.DataCenter.DBConnection);
                InitMap();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// 「次へ＞＞」ボタン
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                NextPrevDataSelect(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// 「＜＜前へ」ボタン
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                NextPrevDataSelect(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Steps one row forward or back. A step past either end is ignored, so the selection never
        /// wraps around.
        /// </summary>
        private void NextPrevDataSelect(bool increment)
        {
            // Worked case: at row 0, previous gives -1 and is ignored. With no selection (-1),
            // next gives 0 and selects the first row if any exist.
            int index = listView.GetSelectedIndex();
            index = increment ? ++index : --index;
            if (0 <= index && index < listView.Items.Count)
            {
                listView.ScrollToSelectedItems(index);
                Event_ListView_SelectedIndexChanged(this, new EventArgs());
            }
        }

        private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The map is framed first and the buttons are then enabled for the same selection.
                InitMap();
                InitButtonEnabled();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Frames the map on the selected image only. It hides every non-background layer, shows
        /// only the selected image's layers and takes the extents, then restores the saved
        /// visibility. Without the restore, the other layers would stay hidden after the zoom.
        /// </summary>
        private void InitMap()
        {
            // With -1 or an index past the list, no control is found and the map is left as it is.
            int selectedIndex = listView.GetSelectedIndex();
            //BGIコントロール
            BgiControl bgiControl =
                GetBgiControl(m_Data.BgiControls, selectedIndex);
            if (bgiControl != null)
            {
                // Null when the map has no layers outside the background prefix, in which case the
                // map is left untouched.
                List<CadLayerData> layers = GetLayers(roadCadControl);

                if (layers != null)
                {
                    //レイヤ非表示
                    VisibleAllLalyer(layers, false);

                    //レイヤ表示
                    List<CadLayer> cadLayers =
                        roadCadControl.GetBackGroundImageLayers();
                    // Every background layer gets a value. It is visible only if the selected
                    // image has a layer of the same name marked visible, so other images' layers
                    // are hidden. The restore below covers only non-background layers, so this
                    // single-image state remains until ClosedModule resets it.
                    LayerVisibleBgi(bgiControl.BgiLayers, ref cadLayers);

                    //再描画
                    roadCadControl.RegenExtents();
                    // The extents are taken while only the selected image and no other layer is
                    // shown.
                    roadCadControl.ZoomExtent();

                    //レイヤ表示を元に戻す。
                    VisibleAllLalyer(layers, true);
                }
            }
        }

        /// Cadのレイヤ情報/(背景レイヤを除く)
        private static List<CadLayerData> GetLayers(RoadCadControl roadCadControl)
        {
            // Stays null, not empty, when no layer falls outside the background prefix. InitMap
            // relies on that to skip its work.
            List<CadLayerData> layers = null;
            if (roadCadControl != null)
            {
                CadLayer[] cadLayers = roadCadControl.GetCadLayers();
                if (cadLayers != null)
                {
                    for (int c = 0; c < cadLayers.Length; c++)
                    {
                        CadLayer temp = cadLayers[c];

                        // Keeps a layer only if its name does not start with the background
                        // prefix. A name containing the prefix further along is still kept.
                        if (0 != temp.Name.IndexOf(BgiControl.BgiLayerHeader))
                        {
                            // Records the layer's visibility as it is now, so it can be restored
                            // later.
                            CadLayerData data = new CadLayerData(temp);
                            if (layers == null)
                            {
                                layers = new List<CadLayerData>();
                            }
                            layers.Add(data);
                        }
                    }
                }
            }
            return layers;
        }
        /// 全てのレイヤの可視状態の変更
        private static bool VisibleAllLalyer(
            List<CadLayerData> list, bool visible)
        {
            if (list != null)
            {
                foreach (CadLayerData layer in list)
                {
                    // Passing false hides every layer. Passing true restores each layer's recorded
                    // state rather than forcing it visible, so a layer that was hidden before
                    // stays hidden.
                    layer.CadLayer.Visible = visible ? layer.Visible : false;
                }
                return true;
            }
            return false;
        }
        /// レイヤ情報を保持するためのクラス
        private class CadLayerData
        {
            /// <summary>
            /// Visible has a private setter, so the recorded state never changes after
            /// construction.
            /// </summary>
            public CadLayerData(CadLayer layer)
            {
                CadLayer = layer;
                Visible = layer.Visible;
            }

            public Boolean Visible { get; private set; }
            public CadLayer CadLayer { get; private set; }
        }

        /// ボタンの活性制御
        private void InitButtonEnabled()
        {
            // Row -1 means no selection, which disables all four buttons.
            int selectedIndex = listView.GetSelectedIndex();
            bool bgiSelect = 
                selectedIndex != -1 ? true : false;
            button_Layer.Enabled = bgiSelect;
            button_Delete.Enabled = bgiSelect;
            button_Next.Enabled = bgiSelect;
            button_Prev.Enabled = bgiSelect;

            // Worked case: with a single row selected at index 0, both conditions hold and Prev
            // and Next are both disabled.
            if (selectedIndex == 0)
            {
                button_Prev.Enabled = false;
            }
            if (selectedIndex == listView.Items.Count - 1)
            {
                button_Next.Enabled = false;
            }
        }
        #endregion

        #region static メソッド

        /// BgiControlの取得
        private static BgiControl GetBgiControl(List<BgiControl> list, int index)
        {
            // Returns null for a null list, a negative index or an index past the end, so callers
            // need only a null check.
            if (list != null && 0 <= index && index < list.Count)
            {
                return list[index];
            }
            return null;
        }
        /// BgiLayersからCadLayersの検索
        private static bool LayerVisibleBgi(
            List<BgiLayer> bgiLayers,
            ref List<CadLayer> cadLayers)
        {
            if (cadLayers != null && bgiLayers != null)
            {
                // Walks the CAD background layers, not the image's layers, so every background
                // layer ends with a definite state.
                for (int c = 0; c < cadLayers.Count; c++)
                {
                    cadLayers[c].Visible = GetVisible(cadLayers[c].Name, bgiLayers);
                }
                return true;
            }
            return false;
        }
        /// 可視状態の取得
        private static bool GetVisible(string layerName, List<BgiLayer> bgiLayers)
        {
            // A null or empty layer name counts as hidden.
            if (!string.IsNullOrEmpty(layerName) && bgiLayers != null)
            {
                // The first same-named layer wins. A name absent from this image hides the layer.
                BgiLayer bgiLayer = bgiLayers.Find(
                    input => input.Name == layerName);
                if (bgiLayer == null)
                {
                    return false;
                }
                else
                {
                    return bgiLayer.Visible;
                }
            }
            return false;
        }

        #endregion
        #region ボタンインスタンス

        /// <summary>
        /// The delete and layer actions live on the base form's second and third buttons. These
        /// fields are aliases to them, used for enabling and disabling.
        /// </summary>
        private void SetButtonInstance()
        {
            button_Delete = button_Second;
            button_Layer = button_Third;
        }

        #endregion

        #region イベント

        /// <summary>
        /// Wrappers wired by the designer. Each forwards to its Event_ method, which holds the
        /// error handling.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            Event_ButtonAdd_Click(sender, e);
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            Event_ButtonDelete_Click(sender, e);
        }

        private void button_Layer_Click(object sender, EventArgs e)
        {
            Event_ButtonLayer_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ListView_SelectedIndexChanged(sender, e);
        }

        #endregion
    }

    #region

    /// <summary>
    /// 同期画面を実装しています。
    /// </summary>
    public class SynchroPageManage : BaseFormPageManage
    {
        #region ユーザー設定項目

        /// <summary>
        /// 既存データを保持するフォーム
        /// </summary>
        private SynchronizerForm _SynchroForm;

        /// <summary>
        /// InitializeComponent never creates this container, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// デフォルトのコンストラクタ指定を無効にします。
        /// Forms デザイナはこのフォームを正しく使用するのに必要です。
        /// </summary>
        public SynchroPageManage()
        {
            // Adds no pages. Only the constructor that takes a DataCenter creates the
            // synchronisation page.
            InitializeComponent();
        }

        /// <summary>
        /// 同期クラスを表示します。
        /// </summary>
        /// <param name="dataCenter">開いているデータクラス</param>
        public SynchroPageManage(DataCenter dataCenter)
        {
            //システム設定項目
            InitializeComponent();

            //同期フォームの追加
            _SynchroForm = new SynchronizerForm(dataCenter);

            //ページの追加
            Add(_SynchroForm);
            // The synchronisation form is the only page, so the manager starts on index 0.
            MoveToTheStartPage(0);
        }
        /// 使用されているリソースに後処理を実行します。
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup runs when disposing is true. The base class releases its own
            // resources in either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Region

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Sets scaling, resources and the name only. This form declares no child controls of its
        /// own.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SynchroPageManage));
            this.SuspendLayout();
            // 
            // SynchroPageManage
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "SynchroPageManage";
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}
