/*
 * Draws a road alignment on the layers of a BaseCadControl and turns clicks on those drawings into
 * section picks for a caller's handler. The drawn parts are the centre line elements,
 * cross-section lines, composed points, intermediate and IP points, and the instrument station.
 * SetupRoadData deletes and recreates the road layers, draws the centre line, then runs several
 * passes through CallBackMain. CallBackMain keeps only sections inside the alignment's rounded
 * distance range and hands each one to a callback that branches on m_DrawType. m_DrawType is
 * shared state: every pass and every selection sets it first, because both the drawing helpers and
 * the selection code choose layers and lists from it. The zoom methods borrow layers and section
 * lists from another component's control through SetInstance, and the menu items keep their
 * checked state in the registry, which OnPaint reads back on each repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class RoadCadControl : BaseCadControl
    {
        // レイヤ-名
        private const string Const_CenterLineLayerName = "CenterLine";
        /// <summary>
        /// These three names are internal, unlike the other road layer names, and
        /// GetLayerTypeFromString maps them back to LayerType values.
        /// </summary>
        internal const string Const_CoordinateEMLayerName = "CoordinateEM";
        internal const string Const_CoordinateMidLayerName = "CoordinateMid";
        internal const string Const_CoordinateIPLayerName = "CoordinateIP";
        /// <summary>
        /// These names are also compared with entity.Layer in CheckSelectedEntity and
        /// SelectedFormControlData, so renaming one changes which picked entities are recognised.
        /// </summary>
        private const string Const_XSectionCtrlLayerName = "XSectionCtrl";
        private const string Const_XSectionAllLayerName = "XSectionAll";
        private const string Const_ComposedPntsPointCtrlLayerName = "ComposedPntsPointCtrl";
        private const string Const_ComposedPntsIconCtrlLayerName = "ComposedPntsIconCtrl";
        private const string Const_ComposedPntsPointAllLayerName = "ComposedPntsPointAll";
        private const string Const_ComposedPntsIconAllLayerName = "ComposedPntsIconAll";
        /// <summary>
        /// This layer is handled only by name through m_CadDraw: it is created in the constructor
        /// and recreated in DrawStation, with no CadLayer field of its own.
        /// </summary>
        private const string Const_InstrumentLayerName = "StationRoadMap";     // 測点のレイヤー名
        /// <summary>
        /// Used only by the single-element view that DrawElement builds.
        /// </summary>
        private const string Const_ElementLayerName = "Element";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The component whose control lends its layers and section lists to the one-argument zoom
        /// methods through SetInstance; DrawXSectionAllEx also reads its section list.
        /// </summary>
        private RoadCadComponent roadCadComponent;
        /// <summary>メニュー表示設定項目</summary>
        private ContextMenu contextMenu_XSection;
        /// <summary> レイヤー</summary>
        private CadLayer m_LayerCenterLine;                 // 中心杭　レイヤ
        /// <summary>
        /// Each layer field stays null until its create method runs, and the delete methods set it
        /// back to null, so null is the only test these methods use to decide whether a layer
        /// exists.
        /// </summary>
        private CadLayer m_LayerXSectionCtrl;               // 管理断面　レイヤ
        private CadLayer m_LayerXSectionAll;                // 設計断面　レイヤ
        private CadLayer m_LayerComposedPntsPointCtrl;      // 管理構成点座標　レイヤ
        private CadLayer m_LayerComposedPntsIconCtrl;       // 管理構成点アイコン　レイヤ
        private CadLayer m_LayerComposedPntsPointAll;       // 設計構成点座標　レイヤ
        private CadLayer m_LayerComposedPntsIconAll;        // 設計構成点アイコン　レイヤ
        private CadLayer m_CoordinateEMLayer;               // インターセクション座標のレイヤー
        private CadLayer m_CoordinateMidLayer;              // 通過点座標のレイヤー
        private CadLayer m_CoordinateIPLayer;               // 未使用座標のレイヤー
        private CadLayer m_ElementLayar;                    // 要素のレイヤー
        /// <summary>
        /// The point picked by the current click. CheckSelectedEntity sets it, and SelectedFunc
        /// resets it both before and after the selection runs, so it holds a value only during that
        /// call.
        /// </summary>
        private CadPointEntity m_PointEntity;               // 選択された構成点
        /// <summary> 測点</summary>
        private CadIconEntity m_CadIconEntity;      // アイコン図形
        /// <summary>
        /// Hold the most recent station point and tripod icon that DrawStation drew on the
        /// instrument layer.
        /// </summary>
        private CadPointEntity m_CadPointEntity;    // 点
        /// <summary> 断面画面表示タイプ</summary>
        private List<XSectionData> m_XSectionDataAll = new List<XSectionData>();
        /// <summary>
        /// m_XSectionDataAll ends up with one entry per drawn section line; m_XSectionDataCtrl
        /// holds separate entries for the control sections only. SetInstance can replace both
        /// references with another component's lists.
        /// </summary>
        private List<XSectionData> m_XSectionDataCtrl = new List<XSectionData>();
        /// <summary> 断面要素のリスト</summary>
        private List<CadLineEntity> m_XSectionEntityCtrl = new List<CadLineEntity>();
        /// <summary>
        /// The section lines hit by the current click, collected by CheckSelectedEntity and emptied
        /// at the start and end of SelectedFunc.
        /// </summary>
        private List<CadLineEntity> m_SelectedXSectionEntity = new List<CadLineEntity>();
        /// <summary> 断面の対象図形のリスト</summary>
        private List<XSectionsContextMenuData> m_ContextMenuData = new List<XSectionsContextMenuData>();
        /// <summary> 描画タイプ</summary>
        private DrawType m_DrawType;
        /// <summary>メニューリスト</summary>
        private int m_IndexCenterLine = -1;
        /// <summary>
        /// As with m_IndexCenterLine, -1 means the menu item was never added. The
        /// Enabled...FromUserMenuItems methods and OnPaint skip their work in that case.
        /// </summary>
        private int m_IndexXSection = -1;
        /// <summary>
        /// Besides marking the menu position, this value also decides whether OnPaint keeps the
        /// coordinate layers in step with the registry.
        /// </summary>
        private int m_IndexCoordinate = -1;

        public RoadCadControl()
        {
            InitializeComponent();
            // m_CadDraw has to exist before the next step creates the instrument layer, because
            // DrawStation and UnDrawStation later reach that layer by name through this object.
            this.m_CadDraw = new CadDraw(this);
            // 座標のレイヤー作成
            this.m_CadDraw.CreateLayer(Const_InstrumentLayerName);
        }
        #region 描画可否
        /// <summary>
        /// Write-only switch for all ten road layers at once. Each setter ignores a layer that has
        /// not been created, and the Element and instrument layers are not included.
        /// </summary>
        public bool VisibleRoadLayer
        {
            set
            {
                VisibleCenterLine = value;
                // Both section setters also reset every section line to its base color through
                // InitXSectionColor, so this switch clears any highlight.
                VisibleXSectionAll = value;
                VisibleComposedPntsPointAll = value;
                VisibleComposedPntsIconAll = value;
                VisibleXSectionCtrl = value;
                VisibleComposedPntsPointCtrl = value;
                VisibleComposedPntsIconCtrl = value;
                // The EM, Mid and IP setters refer to this class's own layer properties, not to
                // the base members they hide.
                VisibleCoordinateEM = value;
                VisibleCoordinateMid = value;
                VisibleCoordinateIP = value;
            }
        }
        #endregion
        /// <summary>
        /// The base call handles the base coordinate layers. This override then assigns the other
        /// control's centre line, Mid and IP layer objects directly, whereas SetInstance passes
        /// each layer through CopyLayer.
        /// </summary>
        internal override void SetInstanceCoordinate(DataCenter instance, RoadCadComponent input)
        {
            base.SetInstanceCoordinate(instance, input);
            LayerCenterLine = input.RoadCadControl.LayerCenterLine;
            LayerCoordinateMid = input.RoadCadControl.LayerCoordinateMid;
            LayerCoordinateIP = input.RoadCadControl.LayerCoordinateIP;
        }
        /// <summary>要素データを線分で描く</summary>
        /// <param name="elem">要素データ</param>
        /// <param name="layer">設定要素レイヤー</param>
        protected void DrawElementLine(DbGmElement elem, CadLayer layer)
        {
            // Color 0 and width 1 are passed, and width 1 leaves each entity's LineWidth
            // untouched.
            DrawElementLine(elem, 0, 1, layer);
        }

        /// <summary>要素データを線分で描く</summary>
        /// <param name="elem">要素データ</param>
        /// <param name="color">色</param>
        /// <param name="width">枠線の太さ</param>
        /// <param name="layer">設定要素レイヤー</param>
        private void DrawElementLine(DbGmElement elem, int color, int width, CadLayer layer)
        {
            // With no data center there is no database connection for the point lookups, so
            // nothing is drawn.
            if (this.DataCenter == null) return;
            // 要素を座標値を取得する
            Coordinate start = DbCoordinate.SearchDB(this.DataCenter.DBConnection, elem.StartPntID).CoordValue;
            Coordinate end = DbCoordinate.SearchDB(this.DataCenter.DBConnection, elem.EndPntID).CoordValue;

            // Only these three element types are handled; an element of any other LineType draws
            // nothing.
            switch (elem.LineType)
            {
                case LineElementType.StraightLine:
                    // A straight line needs only the two end points, while the curve and clothoid
                    // calls below also receive the element itself.
                    CadLineEntity straight = DrawStraightLine(
                        start, end, color, layer);
                    // Width 1 counts as the default, so LineWidth is only set when another width
                    // is asked for and the entity was created.
                    if (width != 1 && straight != null) straight.LineWidth = width;
                    break;

                case LineElementType.CurveLine:
                    // Handled like the straight line: the width is applied only when it is not 1
                    // and an entity was returned.
                    CadLineEntity curve = DrawCurveLine(elem, start, end, color, layer);
                    if (width != 1 && curve != null) curve.LineWidth = width;
                    break;

                case LineElementType.ClothoidCurveLine:
                    // The clothoid call returns its own entity type, which has its own LineWidth.
                    CadClothoidEntity clothoid = DrawClothoidLine(
                        elem, start, end, color, layer);
                    if (width != 1 && clothoid != null)
                        clothoid.LineWidth = width;
                    break;
            }
        }
        /// <summary>
        /// Draws the element, then marks its end point, and its start point too when
        /// writeStartPoint is true. Both coordinate records are returned through the ref parameters
        /// so the caller can chain elements.
        /// </summary>
        protected void DrawElementLineAndCoordinate(DbGmElement elem, int color, int width, bool writeStartPoint, CadLayer layer, ref DbCoordinate coordStart, ref DbCoordinate coordEnd)
        {
            // Returning early here leaves both ref parameters as the caller passed them.
            if (this.DataCenter == null) return;
            // 線分を描く
            DrawElementLine(elem, color, width, layer);
            // 始点終点の座標データを取得する
            DbCoordinate start = DbCoordinate.SearchDB(this.DataCenter.DBConnection, elem.StartPntID);
            DbCoordinate end = DbCoordinate.SearchDB(this.DataCenter.DBConnection, elem.EndPntID);
            // The outputs are assigned before any marker is drawn, so the caller gets the records
            // even when writeStartPoint is false.
            coordStart = start;
            coordEnd = end;
            //　座標の図形を描く
            if (writeStartPoint)
            {
                // SetupElementData asks for the start point only on the first element of its range
                // or where the chain breaks. Elsewhere the previous element's end marker already
                // stands on this point.
                base.DrawCoordinate(start, layer);
            }
            // The end point is always marked.
            base.DrawCoordinate(end, layer);
        }
        /// <summary>
        /// Chooses the layer from the kind of point in the event. Any type not listed returns null
        /// and draws nothing.
        /// </summary>
        public CadEntity DrawCoordinate(object sender, CoordinateControlList.CadDrawEventArgs e)
        {
            // Benchmarks, control points and user-defined points go to layers the base class
            // provides. Element points go to this class's EM layer and intermediate points to its
            // Mid layer. IP points have no case here.
            switch (e.Type)
            {
                case CoordinateControlList.Type.DbBenchMark:
                    return base.DrawCoordinate(e.Data.DbBenchMark, LayerCoordinateBM);
                case CoordinateControlList.Type.DbControlPoint:
                    return base.DrawCoordinate(e.Data.DbControlPoint, LayerCoordinateCP);
                case CoordinateControlList.Type.DbCoordinate:
                    return base.DrawCoordinate(e.Data.DbCoordinate, LayerCoordinateUDF);
                case CoordinateControlList.Type.DbElementPnt:
                    // LayerCoordinateEM is declared new in this class, so this uses the layer
                    // created by CreateLayer_CoordinateEM, not the base member it hides.
                    return base.DrawCoordinate(e.Data.DbElementPnt, LayerCoordinateEM);
                case CoordinateControlList.Type.DbIntermediatePnt:
                    return base.DrawCoordinate(e.Data.DbIntermediatePnt, LayerCoordinateMid);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the live list, not a copy, and SetInstance on another control takes the same
        /// reference, so both controls then work on one list.
        /// </summary>
        internal List<XSectionData> XSectionDataAll
        {
            get { return this.m_XSectionDataAll; }
        }
        internal List<XSectionData> XSectionDataCtrl
        {
            get { return this.m_XSectionDataCtrl; }
        }
        #region レイヤ　削除
        /// <summary>
        /// Removes every road layer. DeleteLayer_XSectionCtrl and DeleteLayer_XSectionAll also
        /// clear the matching section data lists, so that data and layers stay in step.
        /// </summary>
        internal void DeletaLayer_Road()
        {
            // A layer that was never created is skipped, and in that case the matching section
            // list is not cleared here either.
            DeleteLayer_CenterLine();
            DeleteLayer_XSectionCtrl();
            DeleteLayer_XSectionAll();
            DeleteLayer_ComposedPntsPointCtrl();
            DeleteLayer_ComposedPntsIconCtrl();
            DeleteLayer_ComposedPntsPointAll();
            DeleteLayer_ComposedPntsIconAll();
            DeleteLayer_CoordinateEM();
            DeleteLayer_CoordinateMid();
            DeleteLayer_CoordinateIP();
        }
        /// <summary>
        /// Each delete method acts only when the layer exists. Setting the field to null afterwards
        /// is what lets the matching create method build the layer again.
        /// </summary>
        private void DeleteLayer_CenterLine()
        {
            if (LayerCenterLine != null)
            {
                base.DeleteLayer(LayerCenterLine.Name);
                LayerCenterLine = null;
            }
        }
        private void DeleteLayer_XSectionCtrl()
        {
            if (LayerXSectionCtrl != null)
            {
                base.DeleteLayer(LayerXSectionCtrl.Name);
                LayerXSectionCtrl = null;
                // Each stored section keeps a reference to a line on the deleted layer, so the
                // list is cleared together with the layer.
                m_XSectionDataCtrl.Clear();
            }
        }
        private void DeleteLayer_XSectionAll()
        {
            if (LayerXSectionAll != null)
            {
                base.DeleteLayer(LayerXSectionAll.Name);
                LayerXSectionAll = null;
                m_XSectionDataAll.Clear();
            }
        }
        private void DeleteLayer_ComposedPntsPointCtrl()
        {
            if (LayerComposedPntsPointCtrl != null)
            {
                base.DeleteLayer(LayerComposedPntsPointCtrl.Name);
                LayerComposedPntsPointCtrl = null;
            }
        }
        private void DeleteLayer_ComposedPntsIconCtrl()
        {
            if (LayerComposedPntsIconCtrl != null)
            {
                base.DeleteLayer(LayerComposedPntsIconCtrl.Name);
                LayerComposedPntsIconCtrl = null;
            }
        }
        private void DeleteLayer_ComposedPntsPointAll()
        {
            if (LayerComposedPntsPointAll != null)
            {
                base.DeleteLayer(LayerComposedPntsPointAll.Name);
                LayerComposedPntsPointAll = null;
            }
        }
        private void DeleteLayer_ComposedPntsIconAll()
        {
            if (LayerComposedPntsIconAll != null)
            {
                base.DeleteLayer(LayerComposedPntsIconAll.Name);
                LayerComposedPntsIconAll = null;
            }
        }

        /// <summary>
        /// EM, Mid and IP are internal, so code outside this class can delete and recreate one
        /// coordinate layer on its own.
        /// </summary>
        internal void DeleteLayer_CoordinateEM()
        {
            if (LayerCoordinateEM != null)
            {
                base.DeleteLayer(LayerCoordinateEM.Name);
                LayerCoordinateEM = null;
            }
        }

        internal void DeleteLayer_CoordinateMid()
        {
            if (LayerCoordinateMid != null)
            {
                base.DeleteLayer(LayerCoordinateMid.Name);
                LayerCoordinateMid = null;
            }
        }

        internal void DeleteLayer_CoordinateIP()
        {
            if (LayerCoordinateIP != null)
            {
                base.DeleteLayer(LayerCoordinateIP.Name);
                LayerCoordinateIP = null;
            }
        }
        #endregion
        #region レイヤ　作成
        /// <summary>
        /// Each create method does nothing when its layer already exists. Call DeletaLayer_Road
        /// first to get empty layers.
        /// </summary>
        internal void CreateLayer_Road()
        {
            // Builds the same ten layers that DeletaLayer_Road removes; the Element and instrument
            // layers are handled separately.
            CreateLayer_CenterLine();
            CreateLayer_XSectionCtrl();
            CreateLayer_XSectionAll();
            CreateLayer_ComposedPntsPointCtrl();
            CreateLayer_ComposedPntsIconCtrl();
            CreateLayer_ComposedPntsPointAll();
            CreateLayer_ComposedPntsIconAll();
            CreateLayer_CoordinateEM();
            CreateLayer_CoordinateMid();
            CreateLayer_CoordinateIP();
        }
        private void CreateLayer_CenterLine()
        {
            if (LayerCenterLine == null)
            {
                // The layer gets its fixed name from the constants above, and the selection code
                // later compares entity.Layer against those same names.
                LayerCenterLine = this.CreateCadLayer(Const_CenterLineLayerName, false);
                base.AddLayer(LayerCenterLine);
            }
        }
        private void CreateLayer_XSectionCtrl()
        {
            if (LayerXSectionCtrl == null)
            {
                LayerXSectionCtrl = this.CreateCadLayer(Const_XSectionCtrlLayerName, false);
                base.AddLayer(LayerXSectionCtrl);
            }
        }
        private void CreateLayer_XSectionAll()
        {
            if (LayerXSectionAll == null)
            {
                LayerXSectionAll = this.CreateCadLayer(Const_XSectionAllLayerName, false);
                base.AddLayer(LayerXSectionAll);
            }
        }
        private void CreateLayer_ComposedPntsPointCtrl()
        {
            if (LayerComposedPntsPointCtrl == null)
            {
                LayerComposedPntsPointCtrl = this.CreateCadLayer(Const_ComposedPntsPointCtrlLayerName, false);
                base.AddLayer(LayerComposedPntsPointCtrl);
            }
        }
        private void CreateLayer_ComposedPntsIconCtrl()
        {
            if (LayerComposedPntsIconCtrl == null)
            {
                LayerComposedPntsIconCtrl = this.CreateCadLayer(Const_ComposedPntsIconCtrlLayerName, false);
                base.AddLayer(LayerComposedPntsIconCtrl);
            }
        }
        private void CreateLayer_ComposedPntsPointAll()
        {
            if (LayerComposedPntsPointAll == null)
            {
                LayerComposedPntsPointAll = this.CreateCadLayer(Const_ComposedPntsPointAllLayerName, false);
                base.AddLayer(LayerComposedPntsPointAll);
            }
        }
        private void CreateLayer_ComposedPntsIconAll()
        {
            if (LayerComposedPntsIconAll == null)
            {
                LayerComposedPntsIconAll = this.CreateCadLayer(Const_ComposedPntsIconAllLayerName, false);
                base.AddLayer(LayerComposedPntsIconAll);
            }
        }
        internal void CreateLayer_CoordinateEM()
        {
            if (LayerCoordinateEM == null)
            {
                LayerCoordinateEM = this.CreateCadLayer(Const_CoordinateEMLayerName, false);
                base.AddLayer(LayerCoordinateEM);
            }
        }

        internal void CreateLayer_CoordinateMid()
        {
            if (LayerCoordinateMid == null)
            {
                LayerCoordinateMid = this.CreateCadLayer(Const_CoordinateMidLayerName, false);
                base.AddLayer(LayerCoordinateMid);
            }
        }

        internal void CreateLayer_CoordinateIP()
        {
            if (LayerCoordinateIP == null)
            {
                LayerCoordinateIP = this.CreateCadLayer(Const_CoordinateIPLayerName, false);
                base.AddLayer(LayerCoordinateIP);
            }
        }
        #endregion
        #region レイヤ　とり出し
        /// <summary>
        /// Declared new, so it hides a base member with the same name, and base-class code that
        /// uses that member does not see the layer stored here.
        /// </summary>
        internal new CadLayer LayerCenterLine
        {
            get { return m_LayerCenterLine; }
            set { m_LayerCenterLine = value; }
        }
        internal CadLayer LayerXSectionCtrl
        {
            get { return m_LayerXSectionCtrl; }
            set { m_LayerXSectionCtrl = value; }
        }
        internal CadLayer LayerXSectionAll
        {
            get { return m_LayerXSectionAll; }
            set { m_LayerXSectionAll = value; }
        }
        internal CadLayer LayerComposedPntsPointCtrl
        {
            get { return m_LayerComposedPntsPointCtrl; }
            set { m_LayerComposedPntsPointCtrl = value; }
        }
        internal CadLayer LayerComposedPntsIconCtrl
        {
            get { return m_LayerComposedPntsIconCtrl; }
            set { m_LayerComposedPntsIconCtrl = value; }
        }
        internal CadLayer LayerComposedPntsPointAll
        {
            get { return m_LayerComposedPntsPointAll; }
            set { m_LayerComposedPntsPointAll = value; }
        }
        internal CadLayer LayerComposedPntsIconAll
        {
            get { return m_LayerComposedPntsIconAll; }
            set { m_LayerComposedPntsIconAll = value; }
        }
        /// <summary>
        /// Hides the base LayerCoordinateEM in the same way, so this class and its base each keep
        /// their own EM layer reference.
        /// </summary>
        protected new CadLayer LayerCoordinateEM
        {
            get { return this.m_CoordinateEMLayer; }
            set { this.m_CoordinateEMLayer = value; }
        }
        /// <summary>
        /// Mid and IP are protected rather than internal, so SetInstanceCoordinate reads them
        /// through the other control from inside this class.
        /// </summary>
        protected CadLayer LayerCoordinateMid
        {
            get { return this.m_CoordinateMidLayer; }
            set { this.m_CoordinateMidLayer = value; }
        }
        protected CadLayer LayerCoordinateIP
        {
            get { return this.m_CoordinateIPLayer; }
            set { this.m_CoordinateIPLayer = value; }
        }
        #endregion
        #region 可視不能設定
        /// <summary>
        /// Write-only. When the layer has not been created yet, the value is dropped and is not
        /// applied later.
        /// </summary>
        public bool VisibleCenterLine
        {
            set
            {
                // The layer's Visible flag is changed first and then passed to EditLayer; the same
                // pattern is used by every visibility setter below.
                if (LayerCenterLine != null)
                {
                    LayerCenterLine.Visible = value;
                    base.EditLayer(LayerCenterLine);
                }
            }
        }
        public bool VisibleXSectionAll
        {
            set
            {
                if (LayerXSectionAll != null)
                {
                    LayerXSectionAll.Visible = value;
                    base.EditLayer(LayerXSectionAll);
                    // Showing or hiding the layer also resets every section line to its base
                    // color: 1 for control sections, 0 otherwise. This discards any highlight set
                    // by SetSelectedXSectionColor.
                    InitXSectionColor(XSectionDataAll);
                }
            }
        }
        /// <summary>
        /// Each entry must already have XSectionEntity set. Entries in the control list get it only
        /// at the end of SetupXSectionCtrl.
        /// </summary>
        private void InitXSectionColor(List<XSectionData> input)
        {
            foreach (XSectionData data in input)
            {
                // Color 1 is the value AddToCadCtrl_XSection gives control sections when it draws
                // them, so this brings every line back to its drawn color. LayerDependence makes
                // the line use its layer's color.
                if (data.XSection.ControlSect == true) data.XSectionEntity.ColorNumber = 1;
                else data.XSectionEntity.ColorNumber = CadEntity.LayerDependence;
                base.EditEntity(data.XSectionEntity);
            }
        }
        /// <summary>
        /// Every entry in the control list is a control section, so InitXSectionColor sets all of
        /// these lines to color 1.
        /// </summary>
        public bool VisibleXSectionCtrl
        {
            set
            {
                if (LayerXSectionCtrl != null)
                {
                    LayerXSectionCtrl.Visible = value;
                    base.EditLayer(LayerXSectionCtrl);
                    InitXSectionColor(this.XSectionDataCtrl);
                }
            }
        }
        /// <summary>印刷用のＣＡＤ</summary>
        public bool VisibleXSectionAllForPrint
        {
            // Unlike VisibleXSectionAll, this sets every line to the layer color, control sections
            // included, so a printout shows no special color on any section.
            set
            {
                if (LayerXSectionAll != null)
                {
                    LayerXSectionAll.Visible = value;
                    base.EditLayer(LayerXSectionAll);
                    InitXSectionColorBlack(XSectionDataAll);
                }
            }
        }
        /// <summary>３Ｄ横断画面用の黒描画モジュール</summary>
        /// <param name="input"></param>
        private void InitXSectionColorBlack(List<XSectionData> input)
        {
            foreach (XSectionData data in input)
            {
                data.XSectionEntity.ColorNumber = CadEntity.LayerDependence;
                base.EditEntity(data.XSectionEntity);
            }
        }
        /// <summary>
        /// The composed-point and coordinate setters below only switch visibility and do not touch
        /// entity colors.
        /// </summary>
        internal bool VisibleComposedPntsPointAll
        {
            set
            {
                if (LayerComposedPntsPointAll != null)
                {
                    LayerComposedPntsPointAll.Visible = value;
                    base.EditLayer(LayerComposedPntsPointAll);
                }
            }
        }
        internal bool VisibleComposedPntsIconAll
        {
            set
            {
                if (LayerComposedPntsIconAll != null)
                {
                    LayerComposedPntsIconAll.Visible = value;
                    base.EditLayer(LayerComposedPntsIconAll);
                }
            }
        }
        internal bool VisibleComposedPntsPointCtrl
        {
            set
            {
                if (LayerComposedPntsPointCtrl != null)
                {
                    LayerComposedPntsPointCtrl.Visible = value;
                    base.EditLayer(LayerComposedPntsPointCtrl);
                }
            }
        }
        public bool VisibleComposedPntsIconCtrl
        {
            set
            {
                if (LayerComposedPntsIconCtrl != null)
                {
                    LayerComposedPntsIconCtrl.Visible = value;
                    base.EditLayer(LayerComposedPntsIconCtrl);
                }
            }
        }

        internal bool VisibleCoordinateEM
        {
            set
            {
                if (this.LayerCoordinateEM != null)
                {
                    this.LayerCoordinateEM.Visible = value;
                    base.EditLayer(this.LayerCoordinateEM);
                }
            }
        }

        public bool VisibleCoordinateMid
        {
            set
            {
                if (this.LayerCoordinateMid != null)
                {
                    this.LayerCoordinateMid.Visible = value;
                    base.EditLayer(this.LayerCoordinateMid);
                }
            }
        }

        public bool VisibleCoordinateIP
        {
            set
            {
                if (this.LayerCoordinateIP != null)
                {
                    this.LayerCoordinateIP.Visible = value;
                    base.EditLayer(this.LayerCoordinateIP);
                }
            }
        }
        #endregion
        #region 情報設定
        /// <summary>
        /// Rebuilds the whole road drawing. Nothing happens when instance is null or no road name
        /// is set.
        /// </summary>
        public void SetupRoadData(DataCenter instance)
        {
            // Check stores the instance in DataCenter and also requires a selected road name.
            // Without one, the existing drawing and lists are left as they are.
            if (Check(instance, true) == false) return;
            // コントロール制御
            if (m_RecordControl == null)
                m_RecordControl = new RecordControl(instance);
            // Deleting first is needed because the create methods skip layers that already exist.
            // The delete step also empties both section lists when their layers existed.
            DeletaLayer_Road();
            CreateLayer_Road();

            //　レイヤー上に図形作成
            SetupCenterLine(instance.Horizontal.HorizontalID, LayerCenterLine);
            // The order matters. SetupXSectionAll fills m_XSectionDataAll; SetXSectionCtrl copies
            // the control sections out of it; SetupXSectionCtrl then draws them and links each one
            // to its line. Both composed-point passes read those lists afterwards.
            SetupXSectionAll();
            // Copies the control sections out of the All list, so it only sees sections the All
            // pass actually drew.
            SetXSectionCtrl();
            // Draws the copied control sections on the control layer, then pairs each entry with
            // its line by position.
            SetupXSectionCtrl();
            // Draws composed points for every section in the All list, control sections included,
            // with their codes as names on the All point layer.
            SetComposedPntsAll();
            // Draws the control sections' composed points without names on the control point
            // layer.
            SetComposedPntsCtrl();
            //　中間点の描画
            SetIntermediatePnt(this.DataCenter, LayerCoordinateMid);
            // IP点の描画
            SetInterSectionPnt(this.DataCenter, LayerCoordinateIP);
            // 表示領域設定
            base.AdjustPointSize();
        }
        /// <summary>
        /// Always stores the instance in DataCenter when it is not null. With roadChack set, it
        /// also fails when the stored road name is empty.
        /// </summary>
        private bool Check(DataCenter instance, bool roadChack)
        {
            // A null instance fails at once and leaves DataCenter unchanged.
            if (CheckInstance(instance) == false) return false;
            if (roadChack == true)
                if (CheckSelectRoad() == false) return false;
            // Cannot be reached with a null DataCenter, because CheckInstance has just assigned a
            // non-null instance.
            if (this.DataCenter == null) this.DataCenter = instance;
            return true;
        }
        /// <summary>
        /// DataCenter is overwritten before anything else is checked, so a call that later fails
        /// the road check has still replaced it.
        /// </summary>
        private bool CheckInstance(DataCenter instance)
        {
            if (instance == null) return false;
            this.DataCenter = instance;
            return true;
        }
        /// <summary>
        /// The road name comes from RoadInfoPrmIO, not from the DataCenter instance, so it is the
        /// same for every instance.
        /// </summary>
        private static bool CheckSelectRoad()
        {
            if (RoadInfoPrmIO.GetRoadName().Length == 0) return false;
            return true;
        }
        /// <summary>対象中心線のみ、設定する</summary>
        /// <param name="horizontalID">横断リスト</param>
        /// <param name="layer">レイヤー設定</param>
        private void SetupCenterLine(int horizontalID, CadLayer layer)
        {
            // All elements of the given alignment are loaded, and each one is drawn with default
            // color and width.
            List<DbGmElement> elemList = DbGmElement.GetGmElementListFromDB(this.DataCenter.DBConnection, horizontalID);
            // 距離ソート
            elemList.Sort(DbGmElement.CompareByCumulativeDist);
            int i;
            // The list is sorted by cumulative distance, so the first element past the limit ends
            // the loop; every later element lies further along.
            for (i = 0; i < elemList.Count; i++)
            {
                // Elements whose cumulative distance lies more than 10000 beyond the alignment's
                // own cumulative distance are not drawn. Element points below are drawn without
                // this limit.
                if (elemList[i].CumulativeDist >
                    this.DataCenter.Horizontal.CumulativeDist + (Distance)10000.0) break;
                DrawElementLine(elemList[i], layer);
            }
            // Element points come from a separate query and are drawn without the distance limit.
            // Each point that is actually drawn is added to PointEntities.
            List<DbElementPnt> elemPntList = DbElementPnt.GetElementPntListFromDB(this.DataCenter.DBConnection, horizontalID);
            for (int j = 0; j < elemPntList.Count; j++)
            {
                CadPointEntity point = this.DrawPoint(elemPntList[j], layer);
                if (point != null) this.PointEntities.Add(point);
            }
        }
        /// <summary>設計断面を設定する</summary>
        public void SetupXSectionAll()
        {
            // The list is cleared here but is filled again by the callback
            // (AddToCadCtrl_XSection). The XSectionData objects made here only carry sections into
            // CallBackMain.
            this.m_XSectionDataAll.Clear();

            // 横断情報
            List<XSection> xsList = XSectionControlEx.GetXSectionListWithoutCoordinate(this.DataCenter, this.DataCenter.XSectType);
            // With no sections the All list stays empty, so the control and composed-point passes
            // that follow find nothing to draw.
            if (xsList == null || xsList.Count == 0) return;
            List<XSectionData> data = new List<XSectionData>();
            foreach (XSection xs in xsList)
            {
                // BuildForm starts as null, so SetBuildForm copies in the section's own build form
                // during the pass.
                XSectionData d = new XSectionData(xs, null);
                data.Add(d);
            }
            // m_DrawType must be set before CallBackMain, because CallBack_AddEntityXSection
            // decides what to draw from it.
            this.m_DrawType = DrawType.XSectionAll;
            // No selection event is passed, so input.e stays null in every callback of this pass.
            this.CallBackMain(data, null, CallBack_AddEntityXSection);
        }
        /// <summary>
        /// Copies only the control sections, with their build forms, from m_XSectionDataAll. This
        /// must run after SetupXSectionAll has filled that list.
        /// </summary>
        private void SetXSectionCtrl()
        {
            // Both lists are emptied here; m_XSectionEntityCtrl is refilled by the drawing pass in
            // SetupXSectionCtrl.
            m_XSectionDataCtrl.Clear();
            m_XSectionEntityCtrl.Clear();
            XSectionData ctrlData;

            foreach (XSectionData data in m_XSectionDataAll)
            {
                if (data.XSection.ControlSect == true)
                {
                    // A new entry is created instead of reusing the All entry. It shares the
                    // XSection object but will get its own line from the control layer, and it
                    // keeps the build form already stored in the All entry.
                    ctrlData = new XSectionData(data.XSection, data.BuildForm);
                    m_XSectionDataCtrl.Add(ctrlData);
                }
            }
        }
        /// <summary>管理断面を設定する</summary>
        private void SetupXSectionCtrl()
        {
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0) return;
            // With DrawType.XSectionCtrl, AddToCadCtrl_XSection puts each line on the control
            // layer and collects it in m_XSectionEntityCtrl instead of storing a new entry.
            this.m_DrawType = DrawType.XSectionCtrl;
            this.CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);
            // Assumes that the i-th line added to m_XSectionEntityCtrl belongs to the i-th control
            // section. The pairing breaks if any section was skipped by the distance range or by
            // the build-form filter.
            for (int i = 0; i < XSectionDataCtrl.Count; i++)
                XSectionDataCtrl[i].XSectionEntity = m_XSectionEntityCtrl[i];
        }
        /// <summary>構成点(設計断面表示レイヤ）を設定する</summary>
        private void SetComposedPntsAll()
        {
            // These entries were created by AddToCadCtrl_XSection with a build form already set,
            // so SetBuildForm keeps that form instead of reading it from the section again.
            if (m_XSectionDataAll == null || m_XSectionDataAll.Count == 0) return;
            this.m_DrawType = DrawType.ComposedPntsAll;
            this.CallBackMain(m_XSectionDataAll, null, CallBack_AddEntityXSection);
        }
        /// <summary>構成点(管理断面表示レイヤ）を設定する</summary>
        private void SetComposedPntsCtrl()
        {
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0) return;
            // Runs over the same control entries that SetupXSectionCtrl drew, so the same range
            // and build-form filters apply to the points.
            this.m_DrawType = DrawType.ComposedPntsCtrl;
            this.CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);
        }
        /// <summary>IP点のみ、設定する</summary>
        /// <param name="instance">データセンタ</param>
        /// <param name="layer">レイヤー設定</param>
        private void SetInterSectionPnt(DataCenter instance, CadLayer layer)
        {
            CadPointEntity point;
            // Reads the IP list from the given instance, not from DataCenter. A point is added to
            // PointEntities only when DrawCoordinate returns an entity.
            foreach (DbPI pi in instance.CoordinateControlList.ListIP)
            {
                point = base.DrawCoordinate(pi, layer);
                if (point != null)
                    this.PointEntities.Add(point);
            }
        }
        /// <summary>通過点のみ、設定する</summary>
        /// <param name="instance">データセンタ</param>
        /// <param name="layer">レイヤー設定</param>
        private void SetIntermediatePnt(DataCenter instance, CadLayer layer)
        {
            CadPointEntity point;
            // Same pattern as SetInterSectionPnt, but over the intermediate points.
            foreach (DbIntermediatePnt pi in instance.CoordinateControlList.ListMid)
            {
                point = base.DrawCoordinate(pi, layer);
                if (point != null)
                    this.PointEntities.Add(point);
            }
        }

        /// <summary>断面Callバック関数メイン処理</summary>
        /// <param name="xSections">画面断面情報</param>
        /// <param name="e">選択図形情報</param>
        /// <param name="callBack">コールバック関数</param>
        private void CallBackMain(List<XSectionData> xSections, SelectEntityEventArgs e, DrawXSectionMainDelegate callBack)
        {
            // Both ends of the alignment are rounded the same way as the section distances.
            // Example: CumulativeDist 100 and Length 250 let through sections whose rounded
            // distance is from 100 to 350, with both ends included.
            Distance startDist = RoundCalc.Round(this.DataCenter.Horizontal.CumulativeDist);
            Distance endDist = RoundCalc.Round(this.DataCenter.Horizontal.CumulativeDist + this.DataCenter.Horizontal.Length);
            // コールバック関数のためのデータコレクション
            XSectionCallBackData input = new XSectionCallBackData();

            // 設定画フォーム
            for (int i = 0; i < xSections.Count; i++)
            {
                // Both distance bounds and the value are rounded the same way, so a section
                // exactly at either end is not lost to rounding.
                Distance cumulativeDist = RoundCalc.Round(xSections[i].XSection.DbXSection.CumulativeDist);
                // A null callback means no section passes, so nothing happens.
                if (startDist <= cumulativeDist && cumulativeDist <= endDist && callBack != null)
                {
                    // BuildFormを設定する
                    SetBuildForm(xSections[i], input);
                    // 設定
                    input.Set(xSections[i].XSection, e);
                    // A callback returns true to stop the loop. The drawing callbacks never do
                    // this, while the selection callback does once it has handled a hit.
                    if (callBack(input) == true) return; // コールバック関数
                }
            }
        }
        /// <summary>
        /// The first time, the section's own build form is stored in the data. After that, the
        /// stored one is used, so a form set earlier is kept.
        /// </summary>
        private void SetBuildForm(XSectionData xSectionData, XSectionCallBackData input)
        {
            if (xSectionData.BuildForm == null)
            {
                xSectionData.BuildForm = xSectionData.XSection.BuildForm;
                input.BuildForm = xSectionData.XSection.BuildForm;
            }
            else
            {
                input.BuildForm = xSectionData.BuildForm;
            }
        }
        private bool CallBack_AddEntityXSection(XSectionCallBackData input)
        {
            //型式によって、要不要の選別
            if (IsUseTheBuildForm(input) == false) return false;

            // Sections hidden by IsUseTheBuildForm are not drawn, so they get no line, no label
            // and no entry in the All list.
            switch (this.m_DrawType)
            {
                case DrawType.XSectionAll:
                    // Only the All pass does this. Both arguments are the same XSection object, so
                    // the section data is loaded into the very object that the later passes reuse
                    // through the copied lists.
                    SetSelectedXSectionData(input, input.XSection);
                    AddToCadCtrl_XSection(input);
                    AddToCadCtrl_XSectionName(input.XSection);
                    break;
                case DrawType.XSectionCtrl:
                    // The control pass does not reload the section. It uses the XSection objects
                    // the All pass already loaded, through the entries SetXSectionCtrl copied.
                    AddToCadCtrl_XSection(input);
                    AddToCadCtrl_XSectionName(input.XSection);
                    break;
                case DrawType.ComposedPntsAll:
                    // Both composed-point passes call the same method, which picks the layer and
                    // the naming from m_DrawType.
                    AddToCadCtrl_ControlPoint(input.XSection);
                    break;
                case DrawType.ComposedPntsCtrl:
                    AddToCadCtrl_ControlPoint(input.XSection);
                    break;
                // This draw type is set only by DrawFormContrlData.
                case DrawType.ComposedPntsIcon:
                    AddToCadCtrl_ControlPntIcon(input.XSection); break;
                // Any other draw type, such as one left from a selection, draws nothing.
                default:
                    break;
            }
            // Always returns false, so drawing never ends the loop early.
            return false;
        }
        /// <summary>
        /// Draws the section as one line between its composed points with the smallest and largest
        /// CLLength. Sections with no composed points are skipped.
        /// </summary>
        private void AddToCadCtrl_XSection(XSectionCallBackData input)
        {
            if (input.XSection.ComposedPoints.Count <= 0) return;

            // Example: points with CLLength −5.0, 0.0 and 7.5 give a line from the −5.0 point to
            // the 7.5 point, whatever their order in the list.
            ComposedPoint min, max;
            min = max = input.XSection.ComposedPoints[0];
            foreach (ComposedPoint pnt in input.XSection.ComposedPoints)
            {
                // If several points have the same CLLength, the later one wins, for both the
                // minimum and the maximum.
                if (Math.Min(pnt.CLLength, min.CLLength) == pnt.CLLength)
                    min = pnt;
                // The first point seeds both the minimum and the maximum, so a section with a
                // single point gives a line from that point to itself.
                if (Math.Max(pnt.CLLength, max.CLLength) == pnt.CLLength)
                    max = pnt;
            }

            //線　設定
            CadLineEntity entity = new CadLineEntity(min.Coordinate, max.Coordinate);
            // 色
            if (input.XSection.ControlSect == true) entity.ColorNumber = 1;
            // レイヤー設定
            if (m_DrawType == DrawType.XSectionAll)
            {
                // The All layer must already exist; SetupRoadData creates every road layer before
                // it runs any pass.
                entity.Layer = this.LayerXSectionAll.Name;
                // The line's DataHandle holds BuildFormID. Selection and recoloring match sections
                // through this value.
                entity.DataHandle = input.XSection.BuildFormID;
                //レイヤー上に線を書く
                base.AddEntity(entity);
                //記憶
                XSectionData data = new XSectionData(input.XSection, input.BuildForm);
                // This line is what InitXSectionColor, SetSelectedXSectionColor and
                // DrawXSectionAllEx later read from the entry.
                data.XSectionEntity = entity;
                // The All list is rebuilt here with one entry per drawn line, so sections skipped
                // by the range or build-form filter have no entry.
                m_XSectionDataAll.Add(data);
            }
            else  // 管理断面　描画
            {
                // On the control pass no entry is created here; the pairing happens in
                // SetupXSectionCtrl after the pass.
                entity.Layer = this.LayerXSectionCtrl.Name;
                entity.DataHandle = input.XSection.BuildFormID;
                //レイヤー上に線を書く
                base.AddEntity(entity);
                // Control-section lines are collected here to be paired with m_XSectionDataCtrl by
                // index after the pass.
                m_XSectionEntityCtrl.Add(entity);
            }
        }
        private void AddToCadCtrl_XSectionName(XSection xSec)
        {
            // The label is placed at the first composed point; a section with no points is skipped,
            // as AddToCadCtrl_XSection skips it.
            if (xSec.ComposedPoints.Count <= 0) return;
            // The section name is shown at the first composed point in list order, not at the end
            // with the smallest CLLength.
            CadPointEntity point = new CadPointEntity(xSec.ComposedPoints[0].Coordinate, xSec.Name);
            if (m_DrawType == DrawType.XSectionAll)
            {
                // The label goes on the same layer as its line, so it is shown and hidden together
                // with the line.
                point.Layer = this.LayerXSectionAll.Name;
            }
            else
            {
                point.Layer = this.LayerXSectionCtrl.Name;
            }
            // The label is a point on the section layer. CheckSelectedEntity takes points only
            // from the composed-point layers, so a click never picks it as a composed point.
            point.Symbol = new PointSymbol();
            point.DataHandle = 0;
            point.NameOffset = new Point(5, -18);
            base.AddEntity(point);
        }
        private void AddToCadCtrl_ControlPoint(XSection xSec)
        {
            // Every composed point of the section is drawn, whatever its Control flag.
            for (int j = 0; j < xSec.ComposedPoints.Count; j++)
            {
                CadPointEntity point = null;
                if (m_DrawType == DrawType.ComposedPntsCtrl)
                {
                    // Control-layer points get no name, while the All layer below shows each
                    // point's Code.
                    point = new CadPointEntity(xSec.ComposedPoints[j].Coordinate, string.Empty);
                    point.Layer = this.LayerComposedPntsPointCtrl.Name;
                }
                else
                {
                    point = new CadPointEntity(xSec.ComposedPoints[j].Coordinate, xSec.ComposedPoints[j].Code);
                    point.Layer = this.LayerComposedPntsPointAll.Name;
                }
                // The DataHandle of a composed point is its index within the section.
                point.DataHandle = j;
                //レイヤー上に点を書く
                base.AddEntity(point);
            }
        }
        /// <summary>
        /// Control points are drawn as icons whose DataHandle is ComposedPntID, chosen by
        /// MeasuredFormCtrl. Other points are drawn as plain points whose handle is their index.
        /// </summary>
        private void AddToCadCtrl_ControlPntIcon(XSection xSec)
        {
            // The icon variable is only replaced when a control point loads an icon; it is not
            // reset between points.
            Icon icon = null;
            for (int j = 0; j < xSec.ComposedPoints.Count; j++)
            {
                // Only control points get icons; all other points become plain points on the same
                // icon layer.
                if (xSec.ComposedPoints[j].Control)
                {
                    if (xSec.ComposedPoints[j].MeasuredFormCtrl)
                        icon = AppResources.LoadIcon(IconType.RoadSymbol_CompPntsCTRL);  // 検査外
                    else
                        icon = AppResources.LoadIcon(IconType.RoadSymbol_CompPntsCTRLCheck);  // 検査済み
                    // When no icon could be loaded, nothing is drawn for that control point.
                    if (icon != null)
                    {
                        CadIconEntity iconEntity = new CadIconEntity(icon);
                        iconEntity.Location = xSec.ComposedPoints[j].Coordinate;
                        // An icon's handle is ComposedPntID, unlike the plain points here and in
                        // AddToCadCtrl_ControlPoint, whose handle is the point's index.
                        iconEntity.DataHandle = xSec.ComposedPoints[j].ComposedPntID;
                        iconEntity.Layer = this.LayerComposedPntsIconCtrl.Name;
                        base.AddEntity(iconEntity);
                    }
                }
                else
                {
                    CadPointEntity point = new CadPointEntity(xSec.ComposedPoints[j].Coordinate, string.Empty);
                    point.DataHandle = j;
                    point.Layer = this.LayerComposedPntsIconCtrl.Name;
                    base.AddEntity(point);
                }
            }
        }
        /// <summary>
        /// Loads the data of input's section and build form into xSec. The target can be a new
        /// empty XSection when a section is picked, or input.XSection itself during the drawing
        /// pass.
        /// </summary>
        private void SetSelectedXSectionData(XSectionCallBackData input, XSection xSec)
        {
            XSectionControlEx.SetSelectedXSectionData_WithoutMeasuredCheck(this.DataCenter, xSec, input.XSection.DbXSection, input.BuildForm);
        }
        /// <summary>
        /// Uses the low three attribute bits. A section is hidden only when the first build form
        /// has none of these bits set and the section's bits equal 4. Example: form 0, section 4 is
        /// hidden; form 1, section 4 is shown. A null or empty build form list is always shown.
        /// </summary>
        private bool IsUseTheBuildForm(XSectionCallBackData input) // 情報非表示、なしを対象にする
        {
            int targetVal = 7;
            if (input.BuildForm == null || input.BuildForm.Count == 0) return true;
            // Only the low three bits count on both sides. Example: section attributes 12 give 12
            // & 7 = 4, so with form attributes 8 (8 & 7 = 0) the section is hidden too.
            if (((input.BuildForm[0].Attributes & targetVal) == 0)
                && (input.XSection.DbXSection.Attributes & targetVal) == 4)
                return false;
            return true;
        }
        /// <summary>
        /// Plays the common tap sound; it is called each time a pick or a menu choice succeeds.
        /// </summary>
        private void Sound_Pic()
        {
            ObveDex.Mobile.App.Sound sound = new Sound(Sound.CommonSound.Tap);
            sound.Play();
        }
        public void ClearRoadData(DataCenter instance)
        {
            // No road-name check here, so the drawing can be cleared even when no road is
            // selected.
            if (Check(instance, false) == false) return;
            if (m_RecordControl == null)
                m_RecordControl = new RecordControl(instance);
            DeletaLayer_Road();
            CreateLayer_Road();
            // The delete step clears these lists only when their layers existed, so clearing them
            // here makes sure both lists end up empty in every case.
            this.m_XSectionDataAll.Clear();
            this.m_XSectionDataCtrl.Clear();
        }
        #endregion

        #region Zoom
        public void DrawCoordinate(DataCenter instance)
        {
            // Afterwards the Mid and IP layers of this class are shown; each setter does nothing
            // if its layer was never created.
            base.DrawCoordinate(instance);
            VisibleCoordinateMid = true;
            VisibleCoordinateIP = true;
        }

        /// <summary>
        /// Takes the EM, Mid and IP layers from another control's component rather than building
        /// them again.
        /// </summary>
        public void DrawCoordinate(DataCenter instance, RoadCadComponent roadCadComp)
        {
            SetInstanceCoordinate(instance, roadCadComp);
            // VisibleCoorinateLayer is a base member; Mid and IP are then shown separately through
            // this class's own setters.
            this.VisibleCoorinateLayer = true;
            VisibleCoordinateMid = true;
            VisibleCoordinateIP = true;
        }

        public void DrawXSectionAll(DataCenter instance)
        {
            // Takes layers and section lists from the roadCadComponent field. Hiding all layers
            // first means only the centre line and the design sections stay visible.
            SetInstance(instance, roadCadComponent);
            DoInvisibleAllLayer();
            VisibleCenterLine = true;
            // This setter also resets every design-section line to its base color.
            VisibleXSectionAll = true;
        }
        public void DrawXSectionAll(DataCenter instance, RoadCadComponent roadCadComp)
        {
            // Same as the one-argument overload, but the layers and lists come from the given
            // component.
            SetInstance(instance, roadCadComp);
            DoInvisibleAllLayer();
            VisibleCenterLine = true;
            VisibleXSectionAll = true;
        }
        /// <summary>
        /// Shares the section data lists and layers of the given component's control, so changes
        /// through this control affect those shared lists. Only the Mid layer among the coordinate
        /// layers is copied.
        /// </summary>
        private void SetInstance(DataCenter instance, RoadCadComponent input)
        {
            // DataCenter is replaced directly here, without the null check that Check applies.
            this.DataCenter = instance;
            base.Duplicate(input.RoadCadControl);
            // These assignments share the other control's lists by reference, so clearing or
            // refilling them here also changes that control.
            this.m_XSectionDataAll = input.XSectionDataAll;
            this.m_XSectionDataCtrl = input.XSectionDataCtrl;
            LayerCenterLine = CopyLayer(input.RoadCadControl.LayerCenterLine);
            LayerXSectionAll = CopyLayer(input.RoadCadControl.LayerXSectionAll);
            LayerXSectionCtrl = CopyLayer(input.RoadCadControl.LayerXSectionCtrl);
            LayerComposedPntsPointAll = CopyLayer(input.RoadCadControl.LayerComposedPntsPointAll);
            LayerComposedPntsIconAll = CopyLayer(input.RoadCadControl.LayerComposedPntsIconAll);
            LayerComposedPntsPointCtrl = CopyLayer(input.RoadCadControl.LayerComposedPntsPointCtrl);
            LayerComposedPntsIconCtrl = CopyLayer(input.RoadCadControl.LayerComposedPntsIconCtrl);
            // Only Mid is taken among the coordinate layers; this control's EM and IP layer fields
            // keep their earlier values.
            LayerCoordinateMid = CopyLayer(input.RoadCadControl.LayerCoordinateMid);
        }
        /// <summary>
        /// Hides the ten road layers; the Element and instrument layers keep their visibility. The
        /// two section setters also reset line colors.
        /// </summary>
        private void DoInvisibleAllLayer()
        {
            VisibleCenterLine = false;
            VisibleXSectionAll = false;
            VisibleComposedPntsPointAll = false;
            VisibleComposedPntsIconAll = false;
            VisibleXSectionCtrl = false;
            VisibleComposedPntsPointCtrl = false;
            VisibleComposedPntsIconCtrl = false;
            VisibleCoordinateEM = false;
            VisibleCoordinateMid = false;
            VisibleCoordinateIP = false;
        }

        /// <summary>
        /// Draws every section line of roadCadComponent in white directly, without changing any
        /// layer.
        /// </summary>
        public void DrawXSectionAllEx(DataCenter instance)
        {
            // This local CadDraw hides the m_CadDraw field. Every entry read below needs its
            // XSectionEntity, which AddToCadCtrl_XSection sets for each All entry.
            CadDraw m_CadDraw = new CadDraw(this);
            CadDraw.CadDrawColor color;
            foreach (XSectionData xSecData in this.roadCadComponent.XSectionDataAll)
            {
                color = CadDraw.CadDrawColor.BlackOrWhite;

                m_CadDraw.DrawLine(xSecData.XSectionEntity.LocationStart, xSecData.XSectionEntity.LocationEnd, color);
            }
        }

        public void DrawComposedPntAll(DataCenter instance)
        {
            // Shows the design sections' composed points on top of the same view DrawXSectionAll
            // builds.
            SetInstance(instance, roadCadComponent);
            DoInvisibleAllLayer();
            VisibleCenterLine = true;
            VisibleXSectionAll = true;
            VisibleComposedPntsPointAll = true;
        }
        #endregion Zoom
        #region Zoom管理
        public void DrawXSectionCtrl(DataCenter instance)
        {
            // After the control sections are shown, DrawFormContrlData rebuilds the control icon
            // layer and shows it.
            SetInstance(instance, roadCadComponent);
            DoInvisibleAllLayer();
            VisibleCenterLine = true;
            VisibleXSectionCtrl = true;
            DrawFormContrlData();
        }

        /// <summary>
        /// Rebuilds the control icon layer from recorded measure points. First it marks which
        /// composed points of each control section are measured, and only then draws the icons.
        /// </summary>
        private void DrawFormContrlData()
        {
            // With no control sections the icon layer is left as it was.
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0) return;

            // Deleting and then creating gives an empty icon layer, because the create method
            // alone would keep the old icons.
            DeleteLayer_ComposedPntsIconCtrl();
            CreateLayer_ComposedPntsIconCtrl();

            // The record control is created only when missing, from the current DataCenter.
            if (m_RecordControl == null)
                m_RecordControl = new RecordControl(this.DataCenter);

            // リスト化
            List<FormControlMeasurePoint> formControlPtlistEx = m_RecordControl.GetRecordMeasurePointListEx();

            // Every control section is checked against the same recorded list before the single
            // drawing pass below.
            for (int i = 0; i < m_XSectionDataCtrl.Count; i++)
            {
                XSectionData xSecData = m_XSectionDataCtrl[i];
                XSectionControlEx.SetSelectedXSectionMeasuredEx(xSecData.XSection, formControlPtlistEx);
            }
            // m_DrawType keeps this value after the method returns, until the next pass or
            // selection sets it again.
            this.m_DrawType = DrawType.ComposedPntsIcon;
            this.CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);
            // Uses the setter so the layer change is sent through EditLayer.
            this.VisibleComposedPntsIconCtrl = true;
        }

        public void DrawComposedPntCtrl(DataCenter instance)
        {
            // Like DrawXSectionCtrl, but the control composed points are shown as well as the
            // icons.
            SetInstance(instance, roadCadComponent);
            DoInvisibleAllLayer();
            VisibleCenterLine = true;
            VisibleXSectionCtrl = true;
            VisibleComposedPntsPointCtrl = true;
            DrawFormContrlData();
        }
        #endregion Zoom管理
        #region Zoom中心線
        public void DrawCenterLine(DataCenter instance)
        {
            // 中心杭の表示
            try
            {
                this.DataCenter = instance;
                // Only the centre line layer is rebuilt; every other layer keeps its content and
                // visibility.
                DeleteLayer_CenterLine();
                CreateLayer_CenterLine();
                SetupCenterLine(instance.Horizontal.HorizontalID, LayerCenterLine);
                VisibleCenterLine = true;
            }
            catch
            {
                // The road's length is left as it is; the caller reports the failure.
                throw;
            }

        }
        #endregion 中心線
        #region Zoom中間点、ＩＰ点
        public void DrawIntermediatePnt(DataCenter instance, CadLayer layer)
        {
            // Draws onto the layer the caller gives and does not create, clear or show it.
            SetIntermediatePnt(instance, layer);
        }
        #endregion
        #region 線形
        /// <summary>線形と両側要素点の表示を行う</summary>
        /// <param name="instance">データセンタ</param>
        /// <param name="index">線形要素のインデックス番号</param>
        /// <param name="coordStart">線形の始点座標</param>
        /// <param name="coordEnd">線形の終点座標</param>
        public void DrawElement(DataCenter instance, int index, ref Coordinate coordStart, ref Coordinate coordEnd)
        {
            this.DataCenter = instance;
            // A new layer each time means only the current element and its neighbours are visible.
            DeleteLayer_Element();
            CreateLayer_Element();
            LayerElement.Visible = true;
            SetupElementData(instance, index, LayerElement, ref coordStart, ref coordEnd);
        }
        private CadLayer LayerElement
        {
            get { return this.m_ElementLayar; }
            set { this.m_ElementLayar = value; }
        }
        private void CreateLayer_Element()
        {
            if (LayerElement == null)
            {
                LayerElement = this.CreateCadLayer(Const_ElementLayerName, false);
                base.AddLayer(LayerElement);
            }
        }
        /// <summary>
        /// Public, so callers can remove the element view without drawing a new one.
        /// </summary>
        public void DeleteLayer_Element()
        {
            if (LayerElement != null)
            {
                base.DeleteLayer(LayerElement.Name);
                LayerElement = null;
            }
        }
        private bool VisibleElement
        {
            set
            {
                if (LayerElement != null)
                {
                    LayerElement.Visible = value;
                    base.EditLayer(LayerElement);
                }
            }
        }
        /// <summary>
        /// Draws the element at index with its neighbours on each side, clipped at the ends of the
        /// list. The element at index is drawn in color 1 at width 4; the neighbours use color 0 at
        /// width 1. Example: index 3 of 10 elements draws 2, 3 and 4.
        /// </summary>
        private void SetupElementData(DataCenter dc, int index, CadLayer layer, ref Coordinate coordStart, ref Coordinate coordEnd)
        {

            // 要素データを取得する
            List<DbGmElement> elemList = DbGmElement.GetGmElementListFromDB(this.DataCenter.DBConnection, this.DataCenter.Horizontal.HorizontalID);
            //　不要な要素の削除
            for (int i = elemList.Count - 1; i >= 0; i--)
            {
                // Elements of almost zero length are removed before indexing, so index counts only
                // the elements that remain.
                if (Math.Abs(elemList[i].Length) < 10e-8) elemList.RemoveAt(i);
            }
            // Example: with five elements left, index 0 draws 0 and 1, index 4 draws 3 and 4, and
            // a single element draws only index 0. Index must lie from 0 to Count−1 after
            // filtering, otherwise elemList[j] throws ArgumentOutOfRangeException.
            int start = 0;
            int end = 0;
            if (index == 0)
            {
                start = index;
            }
            else
                start = index - 1;
            if (index == (elemList.Count - 1))
            {
                end = index;
            }
            else
                end = index + 1;

            // 表示レイヤーの描画
            for (int j = start; j <= end; j++)
            {
                DbGmElement tmpElem = elemList[j];
                // The first element of the range always draws its start point as well, since no
                // earlier element has marked it.
                bool bLineType = (j == start) ? true : false;
                // Only the chosen element is highlighted; its neighbours use color 0 and the
                // default width 1.
                int nColor = (j == index) ? 1 : 0;
                int nWidth = (j == index) ? 4 : 1;
                // 線形の接続が取れていない場合はindex番号の線分の始点から描く
                if (j == index)
                {
                    // When the element's start does not meet the previous element's end, its own
                    // start point is drawn as well.
                    if (tmpElem.StartPntID != elemList[start].EndPntID)
                    {
                        // When the joint does not match, the chosen element marks its own start
                        // point.
                        bLineType = true;
                    }
                }
                // 要素の線分、始点終点の座標点
                DbCoordinate coordS = new DbCoordinate();
                DbCoordinate coordE = new DbCoordinate();
                DrawElementLineAndCoordinate(tmpElem, nColor, nWidth, bLineType, layer, ref coordS, ref coordE);
                // 戻り値
                if (j == start && coordS != null)
                    coordStart = coordEnd = coordS.CoordValue;
                // Example: index 3 of ten elements gives coordStart from element 2's start point
                // and coordEnd from element 4's end point. With a single element, both come from
                // that one element.
                if (j == end && coordE != null)
                    coordEnd = coordE.CoordValue;
            }
        }
        #endregion 線形のズーム
        #region 断面
        #region 管理断面
        /// <summary>管理断面</summary>
        /// <param name="e"></param>
        public void SelectedXSectionCtrl(SelectEntityEventArgs e, EventHandler callBack)
        {
            // Picks work on the control layers and the control section list.
            SelectedFunc(DrawType.XSectionCtrl, e, callBack);
        }
        #endregion 管理断面
        #region 設計断面
        /// <summary>設計断面</summary>
        /// <param name="e"></param>
        public void SelectedXSectionAll(SelectEntityEventArgs e, EventHandler callBack)
        {
            // Picks work on the All layers and the All section list.
            SelectedFunc(DrawType.XSectionAll, e, callBack);
        }
        /// <summary>
        /// Holds the caller's handler for a single pick; each place that invokes it sets it to null
        /// right afterwards.
        /// </summary>
        private event EventHandler m_CallBack_SelectedXSection;
        /// <summary>
        /// Picks the lines and point of the given type under the click, then runs the matching
        /// section through the user callback. The callback is dropped after its first use, and the
        /// selection state is cleared on the way out.
        /// </summary>
        private void SelectedFunc(DrawType type, SelectEntityEventArgs e, EventHandler callBackUser)
        {
            // The base selection is released first, so earlier picks have no effect on this one.
            base.ReleaseSelection();
            // クリア
            m_SelectedXSectionEntity.Clear();
            m_PointEntity = null;
            m_DrawType = type;
            // 外部コールバック
            m_CallBack_SelectedXSection = callBackUser;
            // 選択対象図形
            CheckSelectedEntity(type, e);
            // 該当断面　呼び出し
            LoadSelectedEntityCallBackMain(e, CallBack_SelectedEntity);
            //　終了処置
            m_SelectedXSectionEntity.Clear();
            m_PointEntity = null;
        }
        /// <summary>選択対象図形</summary>
        /// <param name="type"></param>
        /// <param name="e"></param>
        private void CheckSelectedEntity(DrawType type, SelectEntityEventArgs e)
        {
            // レイヤー決定
            string xsLayerName = string.Empty;
            // The switch reads m_DrawType, which SelectedFunc has just set to the same value as
            // type.
            string pointLayerName = string.Empty;
            switch (m_DrawType)
            {
                #region スイッチ
                case DrawType.XSectionCtrl:
                case DrawType.ComposedPntsCtrl:
                    xsLayerName = Const_XSectionCtrlLayerName;
                    pointLayerName = Const_ComposedPntsPointCtrlLayerName;
                    break;
                case DrawType.XSectionAll:
                case DrawType.ComposedPntsAll:
                    xsLayerName = Const_XSectionAllLayerName;
                    pointLayerName = Const_ComposedPntsPointAllLayerName;
                    break;
                #endregion
            }
            // 線と点の情報抽出
            foreach (CadEntity entity in e.EntityList)
            {
                // Only lines on the section layer of the current mode are collected; labels and
                // other layers are ignored.
                if (entity.Type == CadEntity.EntityType.Line &&
                    entity.Layer == xsLayerName)
                {
                    CadLineEntity line = entity as CadLineEntity;
                    this.m_SelectedXSectionEntity.Add(line);
                }
                if (entity.Type == CadEntity.EntityType.Point &&
                    entity.Layer == pointLayerName)
                {
                    // When several points are hit, the last one wins.
                    this.m_PointEntity = entity as CadPointEntity;
                }
            }
        }
        /// <summary>
        /// Returns false only when lines were picked but there is no section data of that type. No
        /// picked lines also returns true.
        /// </summary>
        private bool LoadSelectedEntityCallBackMain(SelectEntityEventArgs e, DrawXSectionMainDelegate callBack)
        {
            // With no picked lines nothing is dispatched and the result is true.
            if (m_SelectedXSectionEntity.Count > 0)
            {

                List<XSectionData> xSections = null;
                #region スイッチ
                switch (m_DrawType)
                {
                    case DrawType.XSectionCtrl:
                    case DrawType.ComposedPntsCtrl:
                        xSections = this.m_XSectionDataCtrl;
                        break;
                    case DrawType.XSectionAll:
                    case DrawType.ComposedPntsAll:
                        xSections = this.m_XSectionDataAll;
                        break;
                }
                #endregion
                //　該当断面呼び出し
                if (xSections == null || xSections.Count == 0) return false;
                // The pick event is passed on, so each callback can read the click position
                // through input.e.
                CallBackMain(xSections, e, callBack);
            }
            return true;
        }
        /// <summary>
        /// Only sections whose BuildFormID matches a picked line are handled. Returning true stops
        /// CallBackMain.
        /// </summary>
        private bool CallBack_SelectedEntity(XSectionCallBackData input)
        {
            // Sections with no picked line that carries their BuildFormID are skipped, and so are
            // sections hidden by their build form.
            if (CheckSelectedBuildFormID(input) == false) return false;
            if (IsUseTheBuildForm(input) == false) return false; //型式によって、要不要の選別

            #region スイッチ
            switch (m_DrawType)
            {
                case DrawType.XSectionCtrl:
                case DrawType.XSectionAll:
                    // True ends CallBackMain, so at most one section is handled per click.
                    if (SelectedEntity_XSectionModule(input) == true) return true;
                    break;
                case DrawType.ComposedPntsCtrl:
                case DrawType.ComposedPntsAll:
                case DrawType.ComposedPntsIcon:
                    {
                        // Each picked line is tried in order, and the first one whose handle
                        // matches this section ends the search.
                        for (int i = 0; i < m_SelectedXSectionEntity.Count; i++)
                            if (SelectEntity_XSectionComposedPnt(this.m_SelectedXSectionEntity[i].DataHandle, input) == true)
                                return true;
                    }
                    break;
            }
            #endregion
            return false;
        }

        /// <summary>
        /// True when any picked line carries this section's BuildFormID.
        /// </summary>
        private bool CheckSelectedBuildFormID(XSectionCallBackData input)
        {
            foreach (CadLineEntity xsEntity in m_SelectedXSectionEntity)
            {
                if (xsEntity.DataHandle == input.XSection.BuildFormID) return true;
            }
            return false;
        }

        /// <summary>複数断面があったときのシリーズ処置</summary>
        /// <param name="dataHandle"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool SelectEntity_XSectionComposedPnt(int dataHandle, XSectionCallBackData input)
        {
            // On a match the sound plays before the handler runs, whether or not a callback is
            // set.
            if (dataHandle == input.XSection.BuildFormID)
            {
                Sound_Pic();
                SelectEntity_XSectionComposedPntMain(input);
                return true;
            }
            return false;
        }
        private void SelectEntity_XSectionComposedPntMain(XSectionCallBackData input)
        {
            if (m_CallBack_SelectedXSection != null)
            {
                // In section modes the callback gets an XSection. In point modes it gets a
                // RoadComposedPntData that pairs the section with the picked point's handle.
                if (m_DrawType == DrawType.XSectionAll || m_DrawType == DrawType.XSectionCtrl)
                {
                    // A new XSection is filled for the callback, so the caller does not get the
                    // object used for drawing.
                    XSection data = new XSection();
                    SetSelectedXSectionData(input, data);
                    m_CallBack_SelectedXSection(data, EventArgs.Empty);
                    // Cleared right after the call, so neither a later match nor a menu click in
                    // the same selection calls it again.
                    m_CallBack_SelectedXSection = null;
                }
                else
                {
                    // In point modes with no picked point, nothing is sent and the handler is
                    // kept.
                    if (m_PointEntity != null)
                    {
                        // The handle is the point's index within its section, as
                        // AddToCadCtrl_ControlPoint set it.
                        int id = this.m_PointEntity.DataHandle;
                        XSection data = new XSection();
                        SetSelectedXSectionData(input, data);
                        RoadComposedPntData dataClass = new RoadComposedPntData(data, id);
                        m_CallBack_SelectedXSection(dataClass, EventArgs.Empty);
                        m_CallBack_SelectedXSection = null;
                    }
                }
            }
        }
        private bool SelectedEntity_XSectionModule(XSectionCallBackData input)
        {
            // Several overlapping lines lead to the build-form menu or to a search. A single line
            // is matched directly.
            if (m_SelectedXSectionEntity.Count > 1)
            {
                // Several picked lines go through the build-form menu or the search below instead
                // of a direct match.
                return SelectedEntity_XSections(input);
            }
            if (m_SelectedXSectionEntity.Count == 1)
                return SelectEntity_XSectionComposedPnt(this.m_SelectedXSectionEntity[0].DataHandle, input);
            return false;
        }
        private bool SelectedEntity_XSections(XSectionCallBackData input)
        {
            // The menu and its data are rebuilt on each call, so only the current section's build
            // forms are offered.
            this.contextMenu_XSection.MenuItems.Clear();
            m_ContextMenuData.Clear();

            // When the section has build-form changes, the choice goes to a context menu and is
            // completed in contextMenu_item_Click. The callback is kept until then.
            if (input.XSection.XSectChg == true)
            {
                // One entry is built for each XSection this call returns, and each entry is shown
                // under its build-form name.
                List<XSection> xsList = XSectionControlEx.DbXSectionToXSections(this.DataCenter, input.XSection.DbXSection, true, this.DataCenter.XSectType);
                for (int i = 0; i < xsList.Count; i++)
                {
                    // コンテキストメニューに型式名を表示
                    MenuItem menu = new MenuItem();
                    menu.Text = XSectionControlEx.GetBuildFormName(xsList[i]);
                    menu.Click += new System.EventHandler(this.contextMenu_item_Click);
                    this.contextMenu_XSection.MenuItems.Add(menu);
                    // Pairs the menu item with its section and build form, so
                    // contextMenu_item_Click can find them by item reference.
                    XSectionsContextMenuData d = new XSectionsContextMenuData();
                        d.XSection = xsList[i];
                        d.BuildFormID = xsList[i].BuildFormID;
                        d.MenuItem = menu;
                        m_ContextMenuData.Add(d);
                }
                // 表示位置はマウスのラベル位置
                Point pos;
                if (input.e != null)
                {
                    // input.e is the event of this pick; the menu is placed at its mouse position.
                    pos = new Point(input.e.mea.X, input.e.mea.Y); // スケールに合わせた表示位置
                }
                else
                {
                    // Without an event the menu opens at the control's top-left corner.
                    pos = new Point(0, 0);
                }
                // Returning true ends CallBackMain. The handler stays set until a menu item is
                // clicked.
                this.contextMenu_XSection.Show(this, pos); //マウス位置で表示
                return true;
            }
            else
            {
                //　基本の測定
                for (int i = 0; i < m_SelectedXSectionEntity.Count; i++)
                    if (SelectEntity_XSectionComposedPnt(this.m_SelectedXSectionEntity[i].DataHandle, input) == true)
                        return true;
            }
            // No picked line matched this section, so the search continues with the next section.
            return false;
        }
        /// <summary>コンテキストメニュー選択時</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenu_item_Click(object sender, EventArgs e)
        {
            // Each entry is matched to the clicked item by reference, and the first match ends the
            // loop.
            MenuItem item = (MenuItem)sender;
            foreach (XSectionsContextMenuData data in m_ContextMenuData)
            {
                if (data.MenuItem == item)
                {
                    XSection xSec = new XSection();
                    // The section is loaded again into a new object by XSectionID and the chosen
                    // BuildFormID, rather than taken from the list.
                    XSectionControlEx.SetSelectedXSectionData(this.DataCenter, xSec, data.XSection.DbXSection.XSectionID, data.BuildFormID);

                    Sound_Pic();
                    //　設定　
                    if (m_CallBack_SelectedXSection != null)
                    {
                        // Invoked once, then cleared, so later clicks on the same menu do nothing
                        // more.
                        m_CallBack_SelectedXSection(xSec, EventArgs.Empty);
                        m_CallBack_SelectedXSection = null;
                    }
                    break;
                }
            }
        }
        #endregion
        /// <summary>構成点、管理断面での操作
        /// </summary>
        /// <param name="e"></param>
        public void SelectedComposedPntCtrl(SelectEntityEventArgs e, EventHandler callBack)
        {
            // Picks use the control layers and control list, and the callback gets a section
            // paired with a point.
            SelectedFunc(DrawType.ComposedPntsCtrl, e, callBack);
        }
        /// <summary>構成点、設計断面</summary>
        public void SelectedComposedPntAll(SelectEntityEventArgs e, EventHandler callBack)
        {
            // Same as SelectedComposedPntCtrl, but on the All layers and the All list.
            SelectedFunc(DrawType.ComposedPntsAll, e, callBack);
        }
        /// <summary> 構成点をクリックしたときの処置</summary>
        public FormControlMeasurePoint SelectedFormControlData(SelectEntityEventArgs e, XSection xSec)
        {
            // Only the returned measure point matters; point is just the current candidate while
            // the loop runs.
            CadPointEntity point = new CadPointEntity(new Coordinate(), string.Empty);
            FormControlMeasurePoint ms = null;
            foreach (CadEntity entity in e.EntityList)
            {
                if (entity.Type == CadEntity.EntityType.Point &&
                    entity.Layer == Const_ComposedPntsPointCtrlLayerName)
                {
                    point = entity as CadPointEntity;
                    if (point.Name == string.Empty) continue;
                    // A non-negative handle counts as a point index and must lie from 0 to
                    // ComposedPoints.Count−1 of the given section.
                    if (point.DataHandle >= 0 && xSec != null && point.DataHandle < xSec.ComposedPoints.Count)
                    {
                        // コントロールデータの探索 (the handle is the point's index within the section)
                        ms = m_RecordControl.FindMeasurePointByComposedPointID(xSec.ComposedPoints[point.DataHandle].ComposedPntID,  FormControlMeasurePoint.MeasureSectionType.Controled);
                        // The first point that finds a measure point ends the loop; otherwise the
                        // search goes on with the next entity.
                        if (ms != null)
                        {
                            Sound_Pic();
                            break;
                        }
                        else
                            point = null;
                    }
                    else if (point.DataHandle < 0)
                    {//初期値
                        // Negative handles are looked up among the recorded measure points of any
                        // type.
                        List<FormControlMeasurePoint> fList = m_RecordControl.GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType.Any);
                        // A negative DataHandle -n refers to entry n-1 of the Optional1 measure
                        // points. Example: -1 gives index 0.
                        int index = Math.Abs(point.DataHandle) - 1;
                        // Example: handle −3 gives index 2, which needs at least three recorded
                        // points.
                        if (fList != null && fList.Count > index)
                            ms = fList[index];
                        if (ms != null)
                        {
                            Sound_Pic();
                            break;
                        }
                        else
                            point = null;
                    }
                }
            }
            // Null when no picked point led to a recorded measure point.
            return ms;
        }
        /// <summary> 計測結果　選択用の情報</summary>
        /// <param name="xSection"></param>
        public void SetSelectedXSectionColor(XSection xSection, int color)
        {
            // Sections without a build form, or with BuildFormID 0, are never recolored. Only the
            // first matching line in each list changes.
            if (xSection.BuildForm.Count == 0 || xSection.BuildFormID == 0) return;
            // Both lists are searched, because a control section can have a line in each of them.
            SetSelectedXSectionColor(XSectionDataAll, xSection, color);
            SetSelectedXSectionColor(XSectionDataCtrl, xSection, color);
        }
        private void SetSelectedXSectionColor(List<XSectionData> input, XSection xSection, int color)
        {
            foreach (XSectionData data in input)
            {
                // A line's DataHandle is the BuildFormID that AddToCadCtrl_XSection stored, so
                // this finds the line for this section's build form.
                if (data.XSectionEntity.DataHandle == xSection.BuildFormID)
                {
                    data.XSectionEntity.ColorNumber = color;
                    base.EditEntity(data.XSectionEntity);
                    // Only the first matching line is recolored.
                    break;
                }
            }
        }

        public void SetSelectedZoomWindow(XSection xSection)
        {
            if (xSection.DbXSection.XSectionID == 0) return;
            // Zooms to the first and last composed points, so at least two are needed.
            if (xSection.ComposedPoints == null || xSection.ComposedPoints.Count < 2) return;
            // Example: with five composed points, the zoom window spans points 0 and 4 in list
            // order.
            Coordinate[] tmp = new Coordinate[2];
            tmp[0] = xSection.ComposedPoints[0].Coordinate;
            tmp[1] = xSection.ComposedPoints[xSection.ComposedPoints.Count - 1].Coordinate;
            // This local CadDraw hides the m_CadDraw field for this call.
            CadDraw m_CadDraw = new CadDraw(this);
            m_CadDraw.ZoomWindow(tmp);

        }

        #endregion
        #region CADコントロール
        /// <summary>
        /// Eight values; CoordinateCC and CoordinateSS correspond to layer names from the base
        /// class.
        /// </summary>
        public enum LayerType
        {
            CoordinateCC,
            CoordinateSS,
            CoordinateUDF,
            CoordinateBM,
            CoordinateCP,
            CoordinateEM,
            CoordinateMid,
            CoordinateIP
        }

        public static LayerType GetLayerTypeFromString(string input)
        {
            if (input == Const_CoordinateCCLayerName) return LayerType.CoordinateCC;
            if (input == Const_CoordinateSSLayerName) return LayerType.CoordinateSS;
            if (input == Const_CoordinateUDFLayerName) return LayerType.CoordinateUDF;
            if (input == Const_CoordinateBMLayerName) return LayerType.CoordinateBM;
            if (input == Const_CoordinateCPLayerName) return LayerType.CoordinateCP;
            if (input == Const_CoordinateEMLayerName) return LayerType.CoordinateEM;
            // The centre line layer maps to the same type as the EM layer.
            if (input == Const_CenterLineLayerName) return LayerType.CoordinateEM;
            if (input == Const_CoordinateMidLayerName) return LayerType.CoordinateMid;
            if (input == Const_CoordinateIPLayerName) return LayerType.CoordinateIP;
            // Any other name, including the section and composed-point layers, maps to
            // CoordinateUDF.
            return LayerType.CoordinateUDF;
        }
        private void SetComposedPoint(XSection xSec, DbBuildForm buildform)
        {
            // m_RecordControl must already exist here, since it is read for every composed point.
            List<DbComposedPnt> dbComposedPntList = DbComposedPnt.GetComposedPntListFromDB(this.DataCenter.DBConnection, buildform.BuildFormID);
            List<DbFormCtrlTarget> dbFormCtrlTargetList = DbFormCtrlTarget.GetFormCtrlTargetListFromDB(this.DataCenter.DBConnection, buildform.BuildFormID);

            for (int i = 0; i < dbComposedPntList.Count; i++)
            {
                ComposedPoint composedPoint = new ComposedPoint(dbComposedPntList[i]);
                // MeasuredFormCtrl is set on each new ComposedPoint from whether the record
                // control reports it as a control measure point.
                if (this.m_RecordControl.CheckMeasurePointControlByComposedPoint(composedPoint) == true)
                {//管理点
                    composedPoint.MeasuredFormCtrl = true;
                }
                else
                {//非対象
                    composedPoint.MeasuredFormCtrl = false;
                }
            }
        }

        /// <summary>器械点を表示する</summary>
        /// <param name="instance"></param>
        public void DrawStation(DataCenter instance)
        {
            // No road-name check here, so the station can be drawn without a selected road.
            if (this.Check(instance, false) == false) return;

            // The station is drawn only when setup is done and both N and E have values. Otherwise
            // the instrument layer is hidden but not deleted.
            if (this.DataCenter.CurrentStation.SetupDone == true)
            {
                // The station is drawn only when both the N value held in height and E have
                // values.
                Coordinate insC = this.DataCenter.CurrentStation.InstrumentCoordinate;
                Distance height = insC.N;
                if (height.HasValue)
                {
                    if (this.DataCenter.CurrentStation.InstrumentCoordinate.E.HasValue)
                    {
                        // The layer is recreated each time so that only one station marker
                        // remains.
                        this.m_CadDraw.DeleteLayer(Const_InstrumentLayerName);
                        // Deleting and then recreating leaves only the new point and icon on the
                        // layer.
                        this.m_CadDraw.CreateLayer(Const_InstrumentLayerName);
                        this.m_CadPointEntity = this.m_CadDraw.DrawPoint(
                            this.DataCenter.CurrentStation.InstrumentName,
                            this.DataCenter.CurrentStation.InstrumentCoordinate);
                        // The tripod icon is placed at the same coordinate as the named point.
                        this.m_CadIconEntity = this.m_CadDraw.DrawIcon(
                            IconType.CoordTripod,
                            this.DataCenter.CurrentStation.InstrumentCoordinate);
                        this.m_CadDraw.VisibleLayer(Const_InstrumentLayerName, true);
                    }
                    else
                        UnDrawStation();
                }
                else
                    UnDrawStation();
            }
            else
                UnDrawStation();
        }
        public void UnDrawCenterLine()
        {
            VisibleCenterLine = false;
        }

        /// <summary>
        /// The layer is hidden but kept, so the last station marker comes back when the layer is
        /// shown again.
        /// </summary>
        public void UnDrawStation()
        {
            this.m_CadDraw.VisibleLayer(Const_InstrumentLayerName, false);
        }
        #endregion
        #region キブン点、ズーム操作
        /// <summary> メニューリストに「中心線」を追加</summary>
        public void AddUserMenuItems_CenterLine(bool cHecked)
        {
            // CADコントロールにメニューを追加
            MenuItem item = new MenuItem();
            // A saved registry value takes priority over the given default. The menu position is
            // kept so that the Enabled...FromUserMenuItems methods can find it again.
            cHecked = GetRegistry(DisplayItem.CenterLine, cHecked);
            // The menu item shows the value read from the registry, and the same value is applied
            // to the layer below.
            item.Checked = cHecked;
            item.Text = Properties.Resources.menuItem_CenterLine;
            item.Click += new System.EventHandler(this.menuItem_CenterLine_Click);
            // The index is taken before Add, so it is the new item's position. Example: with three
            // items already present, it becomes 3.
            this.m_IndexCenterLine = this.UserMenuItems.Count;                          //格納位置を保存する；
            this.UserMenuItems.Add(item);
            // Applied right away; it has no effect if the centre line layer has not been created
            // yet.
            VisibleCenterLine = cHecked;
        }
        /// <summary> メニューリストに「横断図」を追加</summary>
        public void AddUserMenuItems_XSection(bool cHecked)
        {
            // CADコントロールにメニューを追加
            MenuItem item = new MenuItem();
            cHecked = GetRegistry(DisplayItem.XSection, cHecked);
            item.Checked = cHecked;
            item.Text = Properties.Resources.MenuItem_XSection;
            item.Click += new System.EventHandler(this.menuItem_XSection_Click);
            this.m_IndexXSection = this.UserMenuItems.Count;                          //格納位置を保存する；
            this.UserMenuItems.Add(item);
            // This setter also resets the design-section line colors.
            VisibleXSectionAll = cHecked;
        }
        /// <summary> メニューリストに「座標点」を追加</summary>
        public void AddUserMenuItems_Coordinate(bool cHecked)
        {
            // CADコントロールにメニューを追加
            MenuItem item = new MenuItem();
            cHecked = GetRegistry(DisplayItem.Coord, cHecked);
            item.Checked = cHecked;
            item.Text = Properties.Resources.MenuItem_Coord;
            item.Click += new System.EventHandler(this.menuItem_Coord_Click);
            this.m_IndexCoordinate = this.UserMenuItems.Count;                          //格納位置を保存する；
            this.UserMenuItems.Add(item);
            // Switches the base coordinate layers through VisibleCoorinateLayer.
            VisibleCoorinateLayer = cHecked;
        }
        /// <summary> メニューリストに「最大に拡大」を追加</summary>
        public void AddUserMenuItems_MaxCircle(bool cHecked)
        {
            // CADコントロールにメニューを追加
            MenuItem item = new MenuItem();
            cHecked = GetRegistry(DisplayItem.MaxCircle, cHecked);
            item.Checked = cHecked;
            item.Text = Properties.Resources.MenuItem_MaxCircl;
            item.Click += new System.EventHandler(this.menuItem_Coord_MaxCircle);
            // No position is stored and no layer is changed. The state reaches only the registry
            // and the MenuItemMaxCircleClic handlers.
            this.UserMenuItems.Add(item);
        }
        #region　初期値の描画
        public void EnabledCenterLineLayer_FromUserMenuItems()
        {
            // -1 means the item was never added. The range check guards against UserMenuItems
            // having fewer items than when the position was stored.
            if (m_IndexCenterLine == -1) return;
            if (0 <= m_IndexCenterLine && m_IndexCenterLine < this.UserMenuItems.Count)
            {
                VisibleCenterLine = this.UserMenuItems[m_IndexCenterLine].Checked;
            }
        }
        public void EnabledXSectionLayer_FromUserMenuItems()
        {
            if (m_IndexXSection == -1) return;
            if (0 <= m_IndexXSection && m_IndexXSection < this.UserMenuItems.Count)
            {
                VisibleXSectionAll = this.UserMenuItems[m_IndexXSection].Checked;
            }
        }
        public void EnabledCoordinateLayer_FromUserMenuItems()
        {
            if (m_IndexCoordinate == -1) return;
            if (0 <= m_IndexCoordinate && m_IndexCoordinate < this.UserMenuItems.Count)
            {
                VisibleCoorinateLayer = this.UserMenuItems[m_IndexCoordinate].Checked;
            }
        }
        #endregion
        #region メニューリスト　変動時の処置
        /// <summary> 「中心線表示」のチェック状態変更時</summary>
        private void menuItem_CenterLine_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
                // Windows Forms does not toggle Checked on a click, so the handler flips it,
                // applies it, then saves it to the registry.
                item.Checked = !item.Checked;
                VisibleCenterLine = item.Checked;
                SetRegistry(DisplayItem.CenterLine, item.Checked);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of leaving the menu event handler.
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary> 「横断図表示」のチェック状態変更時</summary>
        private void menuItem_XSection_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
                item.Checked = !item.Checked;
                VisibleXSectionAll = item.Checked;
                SetRegistry(DisplayItem.XSection, item.Checked);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary> 「座標点表示」のチェック状態変更時</summary>
        private void menuItem_Coord_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
                item.Checked = !item.Checked;
                VisibleCoorinateLayer = item.Checked;
                SetRegistry(DisplayItem.Coord, item.Checked);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>「最大に拡大」のチェック時</summary>
        private void menuItem_Coord_MaxCircle(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
                item.Checked = !item.Checked;
                SetRegistry(DisplayItem.MaxCircle, item.Checked);
                // The checked state is passed as the sender argument, and handlers are raised only
                // when at least one is attached.
                if (MenuItemMaxCircleClic != null) MenuItemMaxCircleClic(item.Checked, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// On every paint, the cross-section and coordinate layer visibility is brought back in
        /// line with the registry, so a change made elsewhere takes effect on the next repaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            bool cHecked;
            // The current visibility is the registry default, so without a stored value nothing
            // changes.
            if (m_IndexXSection != -1 && LayerXSectionAll != null)
            {
                cHecked = GetRegistry(DisplayItem.XSection, LayerXSectionAll.Visible);
                if (LayerXSectionAll.Visible != cHecked)
                {
                    VisibleXSectionAll = cHecked;
                }
            }
            // The CC layer stands for all coordinate layers; a mismatch on it switches them all
            // through VisibleCoorinateLayer.
            if (m_IndexCoordinate != -1 && LayerCoordinateCC != null)
            {
                cHecked = GetRegistry(DisplayItem.Coord, LayerCoordinateCC.Visible);
                if (LayerCoordinateCC.Visible != cHecked)
                {
                    VisibleCoorinateLayer = cHecked;
                }
            }
            // Visibility is brought in line before the base paints, so this repaint already shows
            // the new state.
            base.OnPaint(e);
        }
        #endregion
        #region イベント設定
        /// <summary>「最大に拡大」のチェック時</summary>
        public event EventHandler MenuItemMaxCircleClic;
        #endregion
        public bool GetMaxCircleStatus()
        {
            // Reads the stored state with false as the default; it does not look at the menu item.
            return GetRegistry(DisplayItem.MaxCircle, false);
        }
        #endregion
    }
}
