/*
 * Lets the user pick a cross-section position from a list of measurement points along a road while
 * two CAD views show it, one a plan map and one a cross-section. The data constructor stores the
 * road data and sets up the list columns. It hands both CAD controls and their host panels to one
 * XSecRoadDrawTool, which holds the shared display state: view mode, viewport and the point list
 * used for hit matching. On page load the list is filled from XRadialTool. Picking a row recentres
 * and redraws the views, and tapping a road point on the map selects and scrolls to its row. OK
 * saves the viewport and moves to a list form that is created once and reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断放射観測データ(路線)呼出(一覧選択)画面クラス
    /// </summary>
    internal sealed class XSecRoadListSelectForm : UIParts.BaseFormNextPrev
    {
        //============================================================
        //  プロパティ
        //============================================================
        //--------------------------------
        //  参照データ
        //--------------------------------
        /// <summary>
        /// 横断放射観測データ(路線)データ
        /// </summary>
        private XSecRoadData m_Data = null;

        /// <summary>
        /// CadControlオブジェクトハンドラ集約クラス
        /// </summary>
        private XSecRoadDrawTool m_XSecDraw = null;

        /// <summary>
        /// リスト画面クラス
        /// </summary>
        private XSecRoadListForm m_ListForm = null;

        /// <summary>
        /// 選択Index
        /// </summary>
        private int m_Index = -1;

        //--------------------------------
        //  部品
        //--------------------------------
        /// <summary>
        /// 表示切替ボタン
        /// </summary>
        private UIParts.BaseButton button_View = null;

        //============================================================
        //  コンストラクタ
        //============================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecRoadListSelectForm()
        {
            // Only the designer layout is built here; m_Data and m_XSecDraw stay null.
            InitializeComponent();		
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">横断放射観測データ(路線)データ</param>
        public XSecRoadListSelectForm(XSecRoadData data)
        {
            // Must run first: InitListView and the draw tool below use listView, the CAD controls
            // and the panels that InitializeComponent creates.
            InitializeComponent();


            m_Data = data;									// 横断放射観測データ(路線)データ
            InitListView();									// リストビュー部品初期化
            // From here on every drawing, view switch and point lookup goes through this one tool,
            // which receives both CAD controls and the panels that host them.
            m_XSecDraw = new XSecRoadDrawTool(data, roadCadControl, this.panel_Road, 
                xSecCadControl, this.panel_XSec);	        // CadControlオブジェクトハンドラ集約クラス
            
            // Formの部品を設定する
            SetButtonInstance();
            // Set after InitializeComponent so the label control already exists when it is
            // positioned.
            this.xSecCadControl.Label_XSection.Location = new Point(70, 210);
        }

        /// <summary>
        /// リストビュー初期表示
        /// </summary>
        private void InitListView()
        {
            // Name column gets half the list width passed through FormLocation.GetWidth; with the
            // designer width of 632 that is 316 before scaling.
            int Width = FormLocation.GetWidth(this.listView.Width/2);
            this.listView.AddColumns(Properties.Resources.PointName, Width, HorizontalAlignment.Left);
            // Cumulative-distance column takes the remaining width from ColumnsWidthMax and is
            // right-aligned for numbers.
            this.listView.AddColumns(Properties.Resources.ListView_XSecRoadCulumDist, this.listView.ColumnsWidthMax, HorizontalAlignment.Right);
        }


        /// <summary>
        /// 地図が横断図かどうか
        /// </summary>
        private bool IsMapXSec
        {
            get
            {
                // The view mode lives in the draw tool, not in this form, so DrawMap and the tool
                // always agree on which view is shown.
                return m_XSecDraw.IsMapXSec;
            }
            set
            {
                m_XSecDraw.IsMapXSec = value;
                // The button names the view it switches to. With true (cross-section shown) it
                // offers the map, and with false it offers the cross-section. OnPageLoad sets
                // true, which replaces the designer text.
                button_View.Text = m_XSecDraw.IsMapXSec ? Properties.Resources.ButtonXSecRoad_ToMap : Properties.Resources.ButtonXSecRoad_ToXSec;
            }
        }

        /// <summary>
        /// 選択Index
        /// </summary>
        private int Index
        {
            // Last point index picked on the map; -1 until a road point is tapped.
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// イベントデータリスト
        /// </summary>
        private List<XSecRoadDispData> ListData
        {
            // Owned by the draw tool; each entry carries the CadPointEntity drawn for one point,
            // which the lookups below compare against.
            get { return m_XSecDraw.ListData; }
        }



        //====+=======================================================
        //  メソッド
        //============================================================
        //----------------------------------------
        // OKボタン押下
        //----------------------------------------
        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors are shown to the user here instead of escaping the button event.
                MoveToTheListPage();                //  リスト画面に遷移する
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リスト画面を開く
        /// </summary>
        private void MoveToTheListPage()
        {
            //--------------------------------
            //  リストフォームを作る
            //--------------------------------
            if (m_ListForm == null)
            {
                //  リスト画面を生成する
                m_ListForm = new XSecRoadListForm(m_Data);
                // Add registers the list form as a page; keeping it in m_ListForm means later OK
                // presses return to the same form.
                Add(m_ListForm);
            }

            //--------------------------------
            //  リストフォームを表示する
            //--------------------------------
            m_XSecDraw.SetViewPortFromZoomWindow();
            // The viewport was read from the zoom window just before, so OnActivated can redraw
            // the same range when the user comes back.
            MoveToThePage(m_ListForm);                                  // ページ移動
        }

        //----------------------------------------
        // Cancelボタン押下
        //----------------------------------------
        /// <summary>
        /// Cancelボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes false, whereas the end-menu path passes true, and only after AskEndModule
                // confirms.
                CloseAll(false);                            //  画面を閉じる
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        //----------------------------------------
        // 表示切替ボタン押下
        //----------------------------------------
        /// <summary>
        /// 表示切替ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ViewSwitch_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the mode, which also relabels the button. For example, after load the
                // mode is true; one press makes it false and the button then offers the
                // cross-section.
                IsMapXSec = !IsMapXSec;                     // 表示切替
                // true makes DrawMap read the current zoom window into the viewport before drawing
                // in the new mode.
                DrawMap(true);
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        //----------------------------------------
        // 地図上で選択されたら
        //----------------------------------------
        /// <summary>
        /// 図上でエンティティが選択された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // The event can carry several entities; each one that matches runs the steps
                // below, so the last match sets Index, the icon and the list scroll.
                foreach (Cad.CadEntity pt in e.EntityList)
                {
                    if (pt != null && pt.Type == Cad.CadEntity.EntityType.Point)
                    {
                        Cad.CadPointEntity ce = new Cad.CadPointEntity(new Common.Coordinate(), "");
                        // The Type check above is what makes this cast hold; the instance created
                        // on the previous line is replaced at once.
                        ce = (Cad.CadPointEntity)pt;
                        // Returns -1 for points outside the road layer, so taps on cross-section
                        // points change nothing.
                        int index = FindSureyCoordinate(ce);            // 選択点のIndexを求める

                        if (0 <= index)
                        {
                            Index = index;
                            SelectIcon_Draw(index);                  // 選択アイコン表示

                            // Same search as FindSureyCoordinate but without the layer filter; for
                            // a point that passed the filter it returns the same i.
                            int index_select = GetSelectedIndex(ce);    // 選択インデックスを得る
                            listView.ScrollToSelectedItems(index_select);//リスト選択設定(スクロール)

                            // Beeps only when a point was matched.
                            Sound_Pic();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }
        
        /// <summary>
        /// 選択点のIndexを求める
        /// </summary>
        /// <param name="pt">選択点</param>
        /// <returns>選択点のIndex、見つからないときは-1</returns>
        private int FindSureyCoordinate(Cad.CadPointEntity pt)
        {
            // 中心線なら
            if (pt.Layer == m_XSecDraw.LayerNameRoad)
            {
                // Linear search comparing each entry's entity with ==; the first match wins.
                for (int i = 0; i < ListData.Count; i++)
                {
                    // 同一アドレスなら
                    if (ListData[i].CadPointEntity == pt)
                    {
                        return i;
                    }
                }
            }
            // Also reached for any layer other than LayerNameRoad, so the loop is skipped for
            // them.
            return -1;
        }

        /// <summary>
        /// 選択インデックスを得る
        /// </summary>
        /// <param name="pt">選択点</param>
        /// <returns>選択インデックス、見つからないときは-1</returns>
        private int GetSelectedIndex(Cad.CadPointEntity pt)
        {
            for (int i = 0; i < ListData.Count; i++)
            {
                // 同一アドレスなら
                if (ListData[i].CadPointEntity == pt)
                {
                    return i;
                }
            }
            return -1;
        }

        #region 選択アイコン表示/非表示

        /// <summary>
        /// 選択アイコン表示
        /// </summary>
        /// <param name="index">インデックス</param>
        private void SelectIcon_Draw(int index)
        {
            // Drawing of the selection icon is left to the draw tool, which locates the point by
            // this ListData index.
            m_XSecDraw.IconDraw_Select(index);
        }

        /// <summary>
        /// 選択アイコン非表示
        /// </summary>
        private void SelectIcon_Delete()
        {
            m_XSecDraw.IconDelete_Select();
        }
        #endregion
        #region ピピ音

        /// <summary>
        /// ピピ音を鳴らす
        /// </summary>
        private void Sound_Pic()
        {
            // A new Sound is built on each call to play the common pick sound.
            new Sound(Sound.CommonSound.Pic).Play();
        }

        #endregion
        //--------------------------------
        // リストビュー部品
        //--------------------------------
        /// <summary>
        /// リストビューで選択した項目が変わったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // リストビューで選択されている項目を取得
                int index0 = this.listView.GetSelectedIndex();
                // Guards against -1 when no row is selected, which includes the direct call from
                // OnPageLoad with an empty list.
                if (0 <= index0 && index0 < this.listView.Items.Count)
                {
                    string name = this.listView.Items[index0].Text;
                    // The row's first column, the point name, is the key; the map is redrawn only
                    // when the tool reports a center was set.
                    if (m_XSecDraw.CalcCenterCoordFromName(name) == true)    // 測点名から、図の中心座標を設定
                    {
                        // false skips reading the zoom window back into the viewport, so the new
                        // center is drawn as set.
                        DrawMap(false);
                    }
                }
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        //----------------------------------------
        // ページ初期化
        //----------------------------------------
        /// <summary>
        /// ページ初期化
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The cross-section view is the starting view; the setter also sets the button
                // text.
                IsMapXSec = true;                       //  表示コントロールの初期設定
                SetXSectionName();
                // Called directly so the views are drawn for the row chosen in SetXSectionName
                // without waiting for a user selection.
                Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);

                //  リストビューにアイテムが無いとき、OKボタンをDisableにする
                bool active = this.listView.Items.Count > 0;
                // With no rows the list page cannot be opened, so OK stays disabled.
                this.ButtonOK.Enabled = active;
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 横断位置リストを作る
        /// </summary>
        private void SetXSectionName()
        {
            // Measurement points come from the road's center data; when the list is null the
            // existing rows are left as they are.
            List<XRadialMeasurePnts> list = XRadialTool.GetXRadialMeasurePntsList(m_Data.DataCenter);
            if (list != null)
            {
                // Cleared first so a repeated page load does not append the same rows twice.
                this.listView.Items.Clear();
                foreach (XRadialMeasurePnts dat in list)
                {
                    // Adds the name and cumulative distance, matching the two columns made in
                    // InitListView.
                    this.listView.AddList(dat.Name, dat.CumulativeDist);
                }
                // Moves to row 0 so the first point is the initial selection.
                this.listView.ScrollToSelectedItems(0);
            }
        }

        //----------------------------------------
        // ページアクティブ時
        //----------------------------------------
        /// <summary>
        /// ページアクティブ時
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // Redraws with the viewport saved in OnDeactivate or before moving to the list
                // page, without reading the zoom window first.
                DrawMap(false);
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図描画
        /// </summary>
        /// <param name="mode">
        /// true：見ている範囲を維持したままで、描画領域サイズを変更するとき(他画面から戻ってきて、地図を表示するとき)
        /// false：見ている位置を、横断単位で切り替えるとき　または中心位置も変更するとき</param>
        private void DrawMap(bool mode)
        {
            // モードがtrueのときだけ、ビューポートを設定する
            if (mode == true)
            {
                // Only mode true reads the current zoom window into the viewport. The steps then
                // run in a set order: attribute data, then drawing, then the zoom window from the
                // viewport.
                m_XSecDraw.SetViewPortFromZoomWindow();      // ビューポート設定
            }

            m_XSecDraw.GetXSecData();                        // 属性表示データ取得
            m_XSecDraw.DrawMap();                            // 地図描画
            m_XSecDraw.ZoomWindowByViewPort();               // ウインドウ変更
        }

        //----------------------------------------
        // ページ非アクティブ時
        //----------------------------------------
        /// <summary>
        /// ページ非アクティブ時
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                // Saves what the user is looking at as the page leaves, so OnActivated can restore
                // it.
                m_XSecDraw.SetViewPortFromZoomWindow();          // ビューポート設定
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }
        
        //----------------------------------------
        // 終了メニュー押下時
        //----------------------------------------
        /// <summary>
        /// 終了メニュー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 観測(横断座標)を終了してよければ
                if (XSecCoordTool.AskEndModule())
                {
                    // Closes with true only after the user confirms ending the module; otherwise
                    // the page stays open.
                    CloseAll(true);
                }
            }
            catch (Exception exp)
            {
                UIParts.ExceptionMessage.Show(exp);
            }
        }

        //============================================================
        //	Event処理
        //============================================================
        //----------------------------------------
        // 部品設定
        //----------------------------------------
        /// <summary>
        /// 部品設定
        /// </summary>
        private void SetButtonInstance()
        {
            // button_First is the view-switch button; its Click is wired to
            // button_ViewSwitch_Click in InitializeComponent.
            button_View = this.button_First;
        }

        //============================================================
        //	自動生成
        //============================================================
        /// <summary>
        /// OKボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer handlers only forward to the Event_ methods above, which hold the error
            // handling.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Cancelボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 表示切替ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ViewSwitch_Click(object sender, EventArgs e)
        {
            Event_ViewSwitch_Click(sender, e);
        }

        /// <summary>
        /// リストビューで選択した項目が変わったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 図上でエンティティが選択された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
        {
            Event_CadControl_SelectEntity(sender, e);
        }


        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns the list view, so disposing it
            // releases that list view as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private IContainer components;

        /// <summary>
        /// Both panels sit at (0,0) in panel_Bottom with the same 300x240 size, so they overlap;
        /// both are passed to the draw tool.
        /// </summary>
        private Panel panel_Road;
        private Panel panel_XSec;

        /// <summary>
        /// Both CAD controls raise SelectEntity into the same handler; the layer check in
        /// FindSureyCoordinate tells their points apart.
        /// </summary>
        protected RoadCadControl roadCadControl;
        protected XSectionCadControl xSecCadControl;

        /// <summary>
        /// Small zoom-button strips placed at x 269, on the right edge of each 270-wide CAD
        /// control, each bound to its own control.
        /// </summary>
        private CadButtonControl cadButtonControlXSec;
        private CadButtonControl cadButtonControlRoad;

        private BaseListView listView;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cadButtonControlRoad = new CadButtonControl();
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControlXSec = new CadButtonControl();
            this.xSecCadControl = new XSectionCadControl();
            this.panel_Road = new System.Windows.Forms.Panel();
            this.panel_XSec = new System.Windows.Forms.Panel();
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Road.SuspendLayout();
            this.panel_XSec.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Text = "平面図";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_ViewSwitch_Click);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Size = new System.Drawing.Size(632, 175);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.panel_XSec);
            this.panel_Bottom.Controls.Add(this.panel_Road);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 175);
            this.panel_Bottom.Size = new System.Drawing.Size(300, 240);
            // 
            // cadButtonControlRoad
            // 
            this.cadButtonControlRoad.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlRoad.CadControl = this.roadCadControl;
            this.cadButtonControlRoad.DisplayRateVisible = false;
            this.cadButtonControlRoad.Location = new System.Drawing.Point(269, 0);
            this.cadButtonControlRoad.Name = "cadButtonControlRoad";
            this.cadButtonControlRoad.OperationMode = Cad.CadControl.OpeMode.ZoomWindow;
            this.cadButtonControlRoad.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControlRoad.TabIndex = 1;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 0);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = Cad.CadControl.OpeMode.ZoomWindow;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(270, 240);
            this.roadCadControl.TabIndex = 0;
            this.roadCadControl.SelectEntity += new Cad.CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // cadButtonControlXSec
            // 
            this.cadButtonControlXSec.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlXSec.CadControl = this.xSecCadControl;
            this.cadButtonControlXSec.DisplayRateVisible = false;
            this.cadButtonControlXSec.Location = new System.Drawing.Point(269, 0);
            this.cadButtonControlXSec.Name = "cadButtonControlXSec";
            this.cadButtonControlXSec.OperationMode = Cad.CadControl.OpeMode.ZoomWindow;
            this.cadButtonControlXSec.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControlXSec.TabIndex = 1;
            // 
            // xSecCadControl
            // 
            this.xSecCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSecCadControl.InfoLineLocation = new System.Drawing.Point(100, 120);
            this.xSecCadControl.InfoLineSize = new System.Drawing.Size(114, 55);
            this.xSecCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
            this.xSecCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 82);
            this.xSecCadControl.Location = new System.Drawing.Point(0, 0);
            this.xSecCadControl.Name = "xSecCadControl";
            this.xSecCadControl.OperationMode = Cad.CadControl.OpeMode.ZoomWindow;
            this.xSecCadControl.ShowScale = true;
            this.xSecCadControl.Size = new System.Drawing.Size(270, 240);
            this.xSecCadControl.TabIndex = 0;
            this.xSecCadControl.SelectEntity += new Cad.CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // panel_Road
            // 
            this.panel_Road.Controls.Add(this.roadCadControl);
            this.panel_Road.Controls.Add(this.cadButtonControlRoad);
            this.panel_Road.Location = new System.Drawing.Point(0, 0);
            this.panel_Road.Name = "panel_Road";
            this.panel_Road.Size = new System.Drawing.Size(300, 240);
            this.panel_Road.TabIndex = 1;
            // 
            // panel_XSec
            // 
            this.panel_XSec.Controls.Add(this.xSecCadControl);
            this.panel_XSec.Controls.Add(this.cadButtonControlXSec);
            this.panel_XSec.Location = new System.Drawing.Point(0, 0);
            this.panel_XSec.Name = "panel_XSec";
            this.panel_XSec.Size = new System.Drawing.Size(300, 240);
            this.panel_XSec.TabIndex = 0;
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.HideSelection = true;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(632, 175);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // XSecRoadListSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_xsecroad_listselect";
            this.MenuItemEndVisible = true;
            this.Name = "XSecRoadListSelectForm";
            this.Text = "横断放射観測データ(路線)";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Road.ResumeLayout(false);
            this.panel_XSec.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
