/*
 * Draws coordinate points, straight lines, arcs, clothoids and icons as CAD entities on named
 * layers. It puts coordinate points on five coordinate layers, choosing each point's layer and
 * symbol from its point type, and it finds and deletes background-image layers by name prefix.
 * InitializeCoordinateLayer rebuilds those layers from a DataCenter and fills both this control's
 * point list and the DataCenter's shared entity list. SetInstanceCoordinate lets another instance
 * reuse that drawing by copying the layers and sharing the point list. The azimuth, scale and
 * point-name toggles are picked from a settings icon's context menu, stored as 1/0 under a per-job
 * registry key and read back on every paint, so the constructor must load that key first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.BgiManager;

namespace ObveDex.Mobile.App
{
    public partial class BaseCadControl : CadControl
    {
        #region 定義、初期化
        #region 定義
        /// <summary>
        /// Names of the five coordinate layers. CreateLayer_* use them when a layer field is null,
        /// and SetInstanceCoordinate keeps the same names when it copies layers, so two controls
        /// sharing a drawing agree on layer names.
        /// </summary>
        internal const string Const_CoordinateCCLayerName = "CoordinateCC";
        internal const string Const_CoordinateSSLayerName = "CoordinateSS";
        internal const string Const_CoordinateUDFLayerName = "CoordinateUDF";
        internal const string Const_CoordinateBMLayerName = "CoordinateBM";
        internal const string Const_CoordinateCPLayerName = "CoordinateCP";

        /// <summary>
        /// CadControl用の表示切り替えアイテム値の項目
        /// </summary>
        protected enum DisplayItem
        {
            /// <summary>
            /// Each member maps to a registry value name in GetRegistryName; only Azimuth, Scale
            /// and PointName are read or written in this class.
            /// </summary>
            Azimuth,
            Scale,
            PointName,
            CenterLine,
            XSection,
            Coord,
            MaxCircle,
        }

        /// <summary>
        /// Holds a check state and a caption; nothing else in this class builds or reads it.
        /// </summary>
        public class LayerItem
        {
            public LayerItem(bool check, string text)
            {
            this.Checked = check;
            this.Text = text;
        }

        public System.Boolean Checked { get; set; }
        public System.String Text { get; set; }
    }
        #endregion

        #region 初期化
        /// <summary>
        /// The order matters: ReadJobDepend sets m_RegKey, which every later
        /// GetRegistry/SetRegistry call (including the ones in OnPaint) builds on.
        /// </summary>
        public BaseCadControl()
        {
            InitializeComponent();

            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            // Points are given a base size of 20 before any point entity is drawn; AdjustPointSize
            // later adapts it after a rebuild.
            PointSize = (Distance)20d;
            this.SetExtentMargin(15);
            pictureBox_MapProperty.Icon = AppResources.LoadIcon(IconType.Setting);
            // Created empty here so pictureBox_MapProperty_Click can test its Count without a null
            // check; callers add items through UserMenuItems.
            m_UserMenuItems = new List<System.Windows.Forms.MenuItem>();
            ReadJobDepend();

            // 方位角基準
            IsAzimuthNorth = BasicCalc2D.AzZone == BasicCalc2D.Az_Zone.AZ_NORTH;
        }

        #region カレントジョブ、ジョブのパス
        private void ReadJobDepend()
        {
            // Reads the current job path and falls back to an empty string when it is missing.
            m_JobPath = (string)RegistryMgr.GetValue("Project", 
                                                     "CurrentJobKey", 
                                                     string.Empty); 
            // The display settings live under <job>\App.Stack\MapInfo, so each job keeps its own
            // toggles. With an empty job path Path.Combine yields just "App.Stack\MapInfo".
            m_RegKey = System.IO.Path.Combine(m_JobPath, "App.Stack");
            m_RegKey = System.IO.Path.Combine(m_RegKey, "MapInfo");
        }
        #endregion
        #endregion
        #endregion

        #region プロパティ
        /// <summary>
        /// DataCenters
        /// </summary>
        public DataCenter DataCenter
        {
            // Must be set before DrawCoordinateAndEntity runs, because that method adds to this
            // instance's CoordinateControlList.CadEntities.
            get { return m_Instance; }
            set { m_Instance = value; }
        }

        /// <summary>
        /// コンテキストメニュー表示時に「方位」を表示するか
        /// </summary>
        protected bool MenuItemAzimuth
        {
            // When false, the context menu leaves out the azimuth item and OnPaint stops syncing
            // ShowAzimuth from the registry.
            get { return m_MenuItemAzimuth; }
            set { m_MenuItemAzimuth = value; }
        }
        /// <summary>
        /// コンテキストメニュー表示時に「点名,点コード」を表示するか
        /// </summary>
        protected bool MenuItemNameType
        {
            // Only picks the menu caption (point name or point code) for the same toggle; the
            // handler and registry value are the same either way.
            get { return m_MenuItemNameType; }
            set { m_MenuItemNameType = value;}
        }
        #endregion

        #region 描画
        #region 描画/個別
        #region レイヤー作成
        /// <summary>
        /// CADレイヤー新規作成
        /// </summary>
        /// <param name="layerName">レイヤー名</param>
        /// <param name="visible">表示非表示</param>
        /// <returns>新規作成したレイヤー</returns>
        protected CadLayer CreateCadLayer(string layerName, bool visible)
        {
            // New layers use color 0 and a solid line; the coordinate layers are all created
            // through here with visible = false.
            return new CadLayer(layerName, 0, CadEntity.LineStyle.SOLID, visible);
        }
        #endregion

        #region 点
        /// <summary>
        /// 点を描画
        /// </summary>
        /// <param name="coord">座標</param>
        /// <param name="pointName">点名</param>
        /// <param name="id">DataHandle</param>
        /// <param name="layer">レイヤー</param>
        /// <returns>描画した点要素</returns>
        protected CadPointEntity DrawPoint(Coordinate coord, string pointName, int id, CadLayer layer)
        {
            // A coordinate missing its northing or easting is skipped: nothing is added and null
            // is returned, so callers must check the result.
            if (!coord.N.HasValue || !coord.E.HasValue)
            {
                return null;
            }

            CadPointEntity pt = new CadPointEntity(coord, pointName);
            if (layer != null)
            {
                pt.Layer = layer.Name;
            }
            // The DataHandle links the drawn entity back to the data record id passed in.
            pt.DataHandle = id;
            this.AddEntity(pt);
            return pt;
        }

        /// <summary>
        /// 点を描画
        /// </summary>
        /// <param name="elem">DBコントロールポイント(クラス)</param>
        /// <param name="layer">レイヤー</param>
        /// <returns>描画点要素</returns>
        protected CadPointEntity DrawPoint(DbElementPnt elem, CadLayer layer)
        {
            // Uses the element's coordinate id as the data handle and its control point name as
            // the label.
            return DrawPoint(elem.CoordValue, elem.PointCtrl.PointName, elem.CoordID, layer);
        }
        #endregion

        #region 線
        /// <summary>
        /// 直線を描画
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="id">データハンドル</param>
        /// <param name="clolor">カラー</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>描画した直線要素</returns>
        protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, int id, int clolor, CadLayer layer)
        {
            // Both ends must have N and E; if either is missing, no line is added and null is
            // returned.
            if (!start.N.HasValue || !start.E.HasValue)
            {
                return null;
            }
            if (!end.N.HasValue || !end.E.HasValue)
            {
                return null;
            }

            CadLineEntity line = new CadLineEntity(start, end);
            if (layer != null)
            {
                line.Layer = layer.Name;
            }
            line.ColorNumber = clolor;
            line.DataHandle = id;
            this.AddEntity(line);
            return line;
        }

        /// <summary>
        /// 直線を描画
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="clolor">カラー</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>描画した直線要素</returns>
        protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, int clolor, CadLayer layer)
        {
            // -1 is passed as the data handle when the caller has no record to link.
            return DrawStraightLine(start, end, -1, clolor, layer);
        }

        /// <summary>
        /// 直線を描画
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>描画した直線要素</returns>
        protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, CadLayer layer)
        {
            // Defaults to handle -1 and color number 0.
            return DrawStraightLine(start, end, -1, 0, layer);
        }

        /// <summary>
        /// 円曲線描画
        /// </summary>
        /// <param name="elem">幾何構造要素</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="color">カラー(赤 = 1、…)</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>円曲線描画要素</returns>
        protected CadLineEntity DrawCurveLine(DbGmElement elem, Coordinate start, Coordinate end, int color, CadLayer layer)
        {
            // Same rule as the straight line: both ends need N and E or the method returns null.
            if (!start.N.HasValue || !start.E.HasValue)
            {
                return null;
            }
            if (!end.N.HasValue || !end.E.HasValue)
            {
                return null;
            }

            // データ取得
            CadLineEntity line = new CadLineEntity(start, end);
            
            // R1 is negated for counter-clockwise elements, so the sign of the radius, and so of
            // the bulge, follows the turning direction.
            double r1 = elem.Direction == DirectionType.CCW ? (double)(elem.R1 * (Distance)(-1d)) : (double)elem.R1;

            // A zero radius would divide by zero, so in that case the bulge stays 0 and the
            // segment is drawn as a straight chord.
            if (r1 != 0)
            {
                // Arc length over radius gives the swept angle in radians, signed by r1. Example:
                // Length 10, R1 20 clockwise gives angle 0.5.
                double angle = (double)(elem.Length / (Distance)r1);
                // Bulge is the tangent of a quarter of the swept angle: tan(0.5 × 0.25) =
                // tan(0.125) ≈ 0.1257 for the example, or ≈ -0.1257 if the element were
                // counter-clockwise.
                line.Bulge = Math.Tan(angle * 0.25);
            }
            else
            {
                line.Bulge = 0;
            }
            if (layer != null)
            {
                line.Layer = layer.Name;
            }
            line.ColorNumber = color;
            this.AddEntity(line);
            return line;
        }

        /// <summary>
        /// 円曲線描画
        /// </summary>
        /// <param name="elem">幾何構造要素</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>円曲線描画要素</returns>
        protected CadLineEntity DrawCurveLine(DbGmElement elem, Coordinate start, Coordinate end, CadLayer layer)
        {
            // Defaults the color number to 0.
            return DrawCurveLine(elem, start, end, 0, layer);
        }

        /// <summary>
        /// クロソイド曲線を描画
        /// </summary>
        /// <param name="elem">幾何構造要素</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="color">カラー(赤 = 1、…)</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>クロソイド曲線描画要素</returns>
        protected CadClothoidEntity DrawClothoidLine(DbGmElement elem, Coordinate start, Coordinate end, int color, CadLayer layer)
        {
            if (!start.N.HasValue || !start.E.HasValue)
            {
                return null;
            }
            if (!end.N.HasValue || !end.E.HasValue)
            {
                return null;
            }

            // Both end radii are read as given and negated together below for counter-clockwise
            // elements, so the entity sees a signed start and end radius.
            double r1 = (double)elem.R1;
            double r2 = (double)elem.R2;

            if (elem.Direction == DirectionType.CCW)
            {
                r1 = (double)(elem.R1 * (Distance)(-1d));
                r2 = (double)(elem.R2 * (Distance)(-1d));
            }

            // elem.A is a nullable value and .Value throws if it has none, so clothoid elements
            // passed here need a parameter A.
            CadClothoidEntity clothoid = new CadClothoidEntity(
                start, end,
                (Distance)r1, (Distance)r2,
                (double)elem.A.Value);

            if (layer != null) { clothoid.Layer = layer.Name; }
            clothoid.ColorNumber = color;
            this.AddEntity(clothoid);
            return clothoid;
        }

        /// <summary>
        /// クロソイド曲線を描画
        /// </summary>
        /// <param name="elem">幾何構造要素</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>クロソイド曲線描画要素</returns>
        protected CadClothoidEntity DrawClothoidLine(DbGmElement elem, Coordinate start, Coordinate end, CadLayer layer)
        {
            // Defaults the color number to 0.
            return DrawClothoidLine(elem, start, end, 0, layer);
        }
        #endregion

        #region アイコン
        /// <summary>
        /// 当初座標・割当座標のアイコンを描画
        /// </summary>
        /// <param name="coord">当初・割当座標</param>
        /// <param name="icon">アイコン</param>
        /// <param name="id">データハンドル</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>アイコン描画要素</returns>
        protected CadIconEntity DrawIcon(Coordinate coord, Icon icon, int id, CadLayer layer)
        {
            // Returns null, adding nothing, when the location lacks N or E or when no icon is
            // given.
            if (!coord.N.HasValue || !coord.E.HasValue)
            {
                return null;
            }
            if (icon == null)
            {
                return null;
            }

            CadIconEntity pt = new CadIconEntity(icon);
            // The icon is anchored at the given coordinate; its data handle defaults to -1 through
            // the shorter overload.
            pt.Location = coord;
            pt.DataHandle = id;
            if (layer != null)
            {
                pt.Layer = layer.Name;
            }
            this.AddEntity(pt);
            return pt;
        }

        /// <summary>
        /// 当初座標・割当座標のアイコンを描画
        /// </summary>
        /// <param name="coord">当初・割当座標</param>
        /// <param name="icon">アイコン</param>
        /// <param name="layer">描画レイヤー</param>
        /// <returns>アイコン描画要素</returns>
        protected CadIconEntity DrawIcon(Coordinate coord, Icon icon, CadLayer layer)
        {
            // -1 marks an icon not linked to a data record.
            return DrawIcon(coord, icon, -1, layer);
        }

        #endregion
        #endregion

        #region 描画/グループ化
        #region 座標
        /// <summary>
        /// Draws one coordinate point. When flag is true, the callback may change the entity's
        /// layer and symbol before the entity is added to the control.
        /// </summary>
        internal CadPointEntity DrawCoordinate(DbCoordBase coord, CadLayer layer, bool flag, LayerSmbolDelegate callback)
        {
            if (coord == null)
            {
                return null;
            }

            // The stored point type is converted first; points whose converted type is
            // IntermediatePoint are never drawn and yield null.
            int type = CoordinateControl.ConvertPointType(coord.PointType);
            if (type == PointTypeT.IntermediatePoint)
            {
                return null;
            }

            CadPointEntity pt;
            // Only a coordinate with both N and E produces an entity; otherwise the method falls
            // through to return null.
            if (coord.CoordValue.N.HasValue)
            {
                if (coord.CoordValue.E.HasValue)
                {
                    pt = new CadPointEntity(coord.CoordValue, coord.PointCtrl.PointName);

                    pt.DataHandle = coord.CoordID;
                    if (layer != null)
                    {
                        pt.Layer = layer.Name;
                    }

                    // The callback runs before AddEntity, so the layer and symbol it sets are
                    // already in place when the entity enters the control. A layer it assigns
                    // replaces the layer parameter.
                    if (flag == true && callback != null)
                    {
                        callback(coord, pt);
                    }

                    this.AddEntity(pt);
                    return pt;
                }
            }
            return null;
        }

        /// <summary>
        /// The callback DrawCoordinate uses to sort a point onto one of the five coordinate layers
        /// and give it a drawing symbol. Each of these layer fields must be non-null for the case
        /// that uses it, which CreateLayer_Coordinate or SetInstanceCoordinate ensure.
        /// </summary>
        private void SetLayerSmbol(DbCoordBase coord, CadPointEntity pt)
        {
            int type = CoordinateControl.ConvertPointType(coord.PointType);

            switch (type)
            {
                #region 由来の異なるコントロールポイントレイヤー
                // 既知、既知設定杭
                case PointTypeT.CalculatedPoint:
                    // Calculated points share the CC layer with the "other known" types handled in
                    // the default branch.
                    pt.Layer = LayerCoordinateCC.Name;
                    break;
                // 割当、道路メモリ杭
                case PointTypeT.StakeoutPoint:
                case PointTypeT.MeasurePoint:
                    pt.Layer = LayerCoordinateSS.Name;
                    break;
                // 未知
                case PointTypeT.Undefined:
                    pt.Layer = LayerCoordinateUDF.Name;
                    break;
                #endregion
                #region 値による選択の可能性があるレーヤー
                // GPS
                case PointTypeT.ControlPoint:
                    pt.Layer = LayerCoordinateCP.Name;
                    break;
                // 路線杭
                case PointTypeT.BenchMarkPoint:
                    pt.Layer = LayerCoordinateBM.Name;
                    break;
                // IPコードを除く Layer None
                case PointTypeT.IntermediatePoint:
                // Intermediate and invisible types get no layer here; only the symbol below is
                // set.
                case PointTypeT.InvisiblePoint:
                    break;
                #endregion
                // その他の既知
                default:
                    // Types with no case of their own are tested bit by bit. The 1 bit wins first:
                    // e.g. a value 9 has both bits 1 and 8 set but is treated as ControlPoint for
                    // its symbol while being placed on the CC layer, not the CP layer.
                    if ((type & 1) > 0)
                    {
                        type = PointTypeT.ControlPoint;
                        pt.Layer = LayerCoordinateCC.Name;
                    }
                    else if ((type & 8) > 0)
                    {
                        // When only bit 8 is set, the symbol becomes the one for IntersectionPoint
                        // and the layer is left unchanged.
                        type = PointTypeT.IntersectionPoint;
                    }
                    break;
            }

            //図面用記号設定
            pt.Symbol = MapListTool.GetPointSymbol(type);
        }
        /// <summary>
        /// 当初データのレイヤを作成して描画する
        /// </summary>
        /// <param name="coord">座標</param>
        /// <param name="layer">レイヤ</param>
        public CadPointEntity DrawCoordinate(DbCoordBase coord, CadLayer layer)
        {
            // Passes no layer on purpose, so SetLayerSmbol decides each point's layer from its
            // type.
            return this.DrawCoordinate(coord, layer, true, SetLayerSmbol);
        }
        #endregion
        #endregion
        #endregion


        #region イベントハンドラ
        #region CadControl
        /// <summary>
        /// CadControlリサイズ(Resize)
        /// <para>ユーザープロパティ認識ボタンの位置を調整</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cadControl_Resize(object sender, EventArgs e)
        {
            // Keeps the settings icon 4 pixels in from the bottom-right corner. Example: a 205×96
            // control with a 16×16 icon puts it at (185, 76), which matches the designer layout.
            try
            {
                // ユーザープロパティピクチャーの位置を調整する
                pictureBox_MapProperty.Location = new System.Drawing.Point(this.Width - pictureBox_MapProperty.Width - 4, this.Height - pictureBox_MapProperty.Height - 4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
 
        /// <summary>
        /// ユーザープロパティピクチャークリック(Click)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_MapProperty_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu is rebuilt on every click. Clearing first keeps items and their Click
                // handlers from piling up.
                this.contextMenu.MenuItems.Clear();

                #region 表示切り替え(プロパティ)

                // メニューアイテム方位
                if (m_MenuItemAzimuth)
                {
                    MenuItem miAzimuth = new MenuItem();
                    // Check states come from the control's current values, so each handler toggles
                    // by inverting the item's Checked state.
                    miAzimuth.Checked = this.ShowAzimuth;
                    miAzimuth.Text = Properties.Resources.MenuItem_Azimuth;
                    miAzimuth.Click += new EventHandler(this.menuItem_Azimuth_Click);
                    this.contextMenu.MenuItems.Add(miAzimuth);
                }

                // メニューアイテムスケール
                MenuItem miScale = new MenuItem();
                miScale.Checked = this.ShowScale;
                miScale.Text = Properties.Resources.MenuItem_Scale;
                miScale.Click += new EventHandler(this.menuItem_Scale_Click);
                this.contextMenu.MenuItems.Add(miScale);

                // メニューアイテム表示項目
                MenuItem miPointName = new MenuItem();
                miPointName.Checked = this.ShowPointName;
                if (m_MenuItemNameType)
                {
                    miPointName.Text = Properties.Resources.MenuItem_PointName;
                }
                else
                {
                    miPointName.Text = Properties.Resources.MenuItem_PointCode;
                }
                miPointName.Click += new EventHandler(this.menuItem_PointName_Click);
                this.contextMenu.MenuItems.Add(miPointName);
                #endregion

                #region CadControl用ユーザーメニュー
                // user menu item
                if (m_UserMenuItems.Count != 0)
                {
                    // User items are added as the same instances each time, so handlers attached
                    // by callers keep working across rebuilds.
                    foreach (MenuItem item in m_UserMenuItems)
                    {
                        this.contextMenu.MenuItems.Add(item);
                    }
                }
                #endregion

                // メニュー表示
                int height = this.contextMenu.MenuItems.Count * 19 + 2;     // メニューの数*19ピクセル
                // コントロールメニュー
                this.contextMenu.Show(this,
                        new System.Drawing.Point(this.Width - pictureBox_MapProperty.Width,
                                                 this.Height - pictureBox_MapProperty.Height - base.ChangeSizeY(height + 4)));
                                       // 上下のマージンを確保するため＋4

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CadControlコンテキストメニュー表示切替(点名)
        /// </summary>
        /// <param name="sender">要素</param>
        /// <param name="e">イベント</param>
        private void menuItem_PointName_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnuItem = (MenuItem)sender;
                // The point-name toggle goes through SetShowPointName rather than the property,
                // matching how OnPaint applies it.
                this.SetShowPointName(Change(mnuItem.Checked));

                // Saving the new state to the registry means OnPaint (here and in any instance
                // using the same job key) will apply it on the next paint.
                SetRegistry(DisplayItem.PointName, ShowPointName);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Returns the logical inverse of its input.
        /// </summary>
        private bool Change(bool input)
        {
            if (input)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// CadControlコンテキストメニュー表示切替(方位)
        /// </summary>
        /// <param name="sender">要素</param>
        /// <param name="e">イベント</param>
        private void menuItem_Azimuth_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnuItem = (MenuItem)sender;
                // The new state is the inverse of the check mark shown when the menu was built.
                this.ShowAzimuth = Change(mnuItem.Checked);

                SetRegistry(DisplayItem.Azimuth, ShowAzimuth);

                // Forces a repaint so the change shows at once; that repaint also re-reads the
                // value just saved.
                this.Refresh();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CadControlコンテキストメニュー表示切替(スケール)
        /// </summary>
        /// <param name="sender">要素</param>
        /// <param name="e">イベント</param>
        private void menuItem_Scale_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnuItem = (MenuItem)sender;
                // Same toggle, save and repaint sequence as azimuth, but always available because
                // the scale item is always in the menu.
                this.ShowScale = Change(mnuItem.Checked);

                SetRegistry(DisplayItem.Scale, ShowScale);

                this.Refresh();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CadControlコードの表示・非表示切替、CadEntity生成
        /// </summary>
        /// <param name="instance">DataClass</param>
        public void InitializeCoordinateLayer(DataCenter instance)
        {
            // Sets the data source first, because DrawCoordinateAndEntity adds entities to this
            // DataCenter's list.
            this.DataCenter = instance;

            // 図面(座標)層の削除
            this.DeleteLayer_Coordinate();

            // 図面(座標)層の生成
            this.CreateLayer_Coordinate();

            //ここにCAD要素を格納し、各CADControlで読み替えられるようにする
            this.DataCenter.CoordinateControlList.CadEntities.Clear();
            this.m_PointEntities.Clear();

            // The point lists are drawn in a fixed order: CC, SS, UDF, BM, CP, then intermediate
            // points. Points whose converted type is IntermediatePoint, or that lack N or E, are
            // left out by DrawCoordinate.
            foreach (DbCoordinate coord in instance.CoordinateControlList.ListCC)
            {   
                DrawCoordinateAndEntity(coord);
            }
            foreach (DbCoordinate coord in instance.CoordinateControlList.ListSS)
            {   
                DrawCoordinateAndEntity(coord);
            }
            foreach (DbCoordinate coord in instance.CoordinateControlList.ListUDF)
            {   
                DrawCoordinateAndEntity(coord);
            }
            foreach (DbCoordBase coord in instance.CoordinateControlList.ListBM)
            {   
                DrawCoordinateAndEntity(coord);
            }
            foreach (DbControlPoint coord in instance.CoordinateControlList.ListCP)
            {   
                DrawCoordinateAndEntity(coord);
            }
            foreach (DbIntermediatePnt coord in instance.CoordinateControlList.ListMid)
            {   
                DrawCoordinateAndEntity(coord);
            }

            
            // Point size is adjusted once after all points are added, not per point.
            this.AdjustPointSize();
        }

        private void DrawCoordinateAndEntity(DbCoordBase input)
        {
            // Goes through the public overload, so the layer and symbol come from SetLayerSmbol. A
            // point is recorded in both lists only when an entity was actually drawn.
            CadPointEntity pt = DrawCoordinate(input, null);
            if (pt != null)
            {
                m_PointEntities.Add(pt);
                DataCenter.CoordinateControlList.CadEntities.Add(pt);
            }
        }


        /// <summary>
        /// CadControl点要素取得
        /// </summary>
        public List<CadPointEntity> PointEntities
        {
            // Filled by InitializeCoordinateLayer. SetInstanceCoordinate can replace it with
            // another control's list instance, which is then shared, not copied.
            get { return m_PointEntities; }
            protected set { m_PointEntities = value; }
        }

        /// <summary>
        /// コンテキストメニューの取得
        /// </summary>
        /// <returns>コンテキストメニューアイテムリスト</returns>
        public List<MenuItem> UserMenuItems
        {
            // Returns the live list; items callers add here appear at the end of the settings menu
            // on its next opening.
            get { return m_UserMenuItems; }
        }

        /// <summary>
        /// Write-only switch that applies one visibility to all five coordinate layers. Layers
        /// still null are skipped by each setter.
        /// </summary>
        public virtual bool VisibleCoorinateLayer
        {
            set
            {
                VisibleCoordinateCC = value;
                VisibleCoordinateSS = value;
                VisibleCoordinateUDF = value;
                VisibleCoordinateBM = value;
                VisibleCoordinateCP = value;
            }
        }

        public void DrawCoordinate(DataCenter instance)
        {
            // Copying from the shared component must come first so the layer fields exist;
            // otherwise the visibility setters below would find null layers and do nothing.
            SetInstanceCoordinate(instance, this.roadCadComponent);
            // Copied layers keep the source's visibility, and the source layers start hidden, so
            // they are shown explicitly here.
            VisibleCoorinateLayer = true;
        }

        /// <summary>
        /// 共有の描画コントロールから座標の描画内容を複製する
        /// </summary>
        /// <param name="instance">DataClass</param>
        /// <param name="input">描画コンポーネント</param>
        internal virtual void SetInstanceCoordinate(DataCenter instance, RoadCadComponent input)
        {
            // Takes the drawing from the given component's control, shares its point list, and
            // gives this control its own copies of the five coordinate layers.
            this.DataCenter = instance;
            this.Duplicate(input.RoadCadControl);
            // This assigns a reference, so both controls point to the same List and later changes
            // to it are seen by both.
            PointEntities = input.RoadCadControl.PointEntities;
            // Layers are copied as new CadLayer objects, so visibility changes made here leave the
            // source control's layer objects unchanged.
            LayerCoordinateCC = CopyLayer(input.RoadCadControl.LayerCoordinateCC);
            LayerCoordinateSS = CopyLayer(input.RoadCadControl.LayerCoordinateSS);
            LayerCoordinateUDF = CopyLayer(input.RoadCadControl.LayerCoordinateUDF);
            LayerCoordinateBM = CopyLayer(input.RoadCadControl.LayerCoordinateBM);
            LayerCoordinateCP = CopyLayer(input.RoadCadControl.LayerCoordinateCP);
        }

        /// <summary>
        /// レイヤーを複製する
        /// </summary>
        /// <param name="input">複製元レイヤー</param>
        /// <returns>複製したレイヤー</returns>
        protected CadLayer CopyLayer(CadLayer input)
        {
            // A null layer stays null, so a source control whose layers were never created gives a
            // copy without them.
            if (input != null)
            {
                return new CadLayer(input.Name, input.ColorNumber, input.LineStyle, input.Visible);
            }
            return null;
        }

        /// <summary>
        /// Passing -1 deletes every background-image layer. Any other id deletes only layers whose
        /// name starts with that image's layer name.
        /// </summary>
        public void DeleteBackGroundImageLayers(Int32 bgiID)
        {
            System.Collections.Generic.List<CadLayer> cadLayers =
                        BaseCadControl.GetBackGroundImageLayers(this);
            // The helper returns null rather than an empty list when there are no such layers, so
            // the null check is needed.
            if (cadLayers != null)
            {
                String bgiLayerName;
                // The loop runs over a separate list built from GetCadLayers, so deleting layers
                // from the control does not change the collection being iterated.
                foreach (CadLayer layer in cadLayers)
                {
                    if (bgiID == -1)
                    {
                        this.DeleteLayer(layer.Name);
                    }
                    else
                    {
                        bgiLayerName =
                            BgiControl.GetBgiLayerName(bgiID);
                        // IndexOf == 0 is a prefix match on the layer name.
                        if (layer.Name.IndexOf(bgiLayerName) == 0)
                        {
                            this.DeleteLayer(layer.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point to the static search on this control; it can return null.
        /// </summary>
        public System.Collections.Generic.List<CadLayer> GetBackGroundImageLayers()
        {
            return BaseCadControl.GetBackGroundImageLayers(this);
        }
        /// <summary>
        ///  "BackGroundImage*"名からなるレイヤのリストを取得する
        /// </summary>
        /// <param name="cadControl">CadControl</param>
        /// <returns></returns>
        private static System.Collections.Generic.List<CadLayer> GetBackGroundImageLayers(CadControl cadControl)
        {
            // Stays null until the first match, so callers get null, not an empty list, when no
            // layer qualifies.
            System.Collections.Generic.List<CadLayer> bgiLayers
                    = null;

            if (cadControl != null)
            {
                CadLayer[] cadLayers = cadControl.GetCadLayers();
                if (cadLayers != null)
                {
                    foreach (CadLayer layer in cadLayers)
                    {
                        if (BaseCadControl.CheckBackGroundImageLayer(layer.Name))
                        {
                            if (bgiLayers == null)
                            {
                                bgiLayers = new System.Collections.Generic.List<CadLayer>();
                            }

                            bgiLayers.Add(layer);
                        }
                    }
                }
            }

            return bgiLayers;
        }
        /// <summary>
        /// A name counts as a background-image layer only if it starts with
        /// BgiControl.BgiLayerHeader; null or empty names never do.
        /// </summary>
        private static bool CheckBackGroundImageLayer(string layerName)
        {
            if (!string.IsNullOrEmpty(layerName))
            {
                int index = layerName.IndexOf(BgiControl.BgiLayerHeader);
                return index == 0? true : false;
            }
            return false;
        }
        #endregion
        #endregion

        #region レイヤ作成、削除
        #region プロパティ作成、削除（Coordinate）
        /// <summary>
        /// 座標を格納するレイヤー作成
        /// </summary>
        protected void CreateLayer_Coordinate()
        {
            #region 座標の表示指定
            // Each call creates its layer only if the field is null, so calling this twice does
            // not add duplicate layers.
            CreateLayer_CoordinateCC();
            CreateLayer_CoordinateSS();
            CreateLayer_CoordinateUDF();
            CreateLayer_CoordinateBM();
            CreateLayer_CoordinateCP();
            #endregion

        }

        private void CreateLayer_CoordinateCC()
        {
            if (this.LayerCoordinateCC == null)
            {
                // Created hidden. VisibleCoorinateLayer or the VisibleCoordinate* setters must be
                // used to show it.
                this.LayerCoordinateCC = this.CreateCadLayer(Const_CoordinateCCLayerName, false);
                this.AddLayer(this.LayerCoordinateCC);
            }
        }

        private void CreateLayer_CoordinateSS()
        {
            if (this.LayerCoordinateSS == null)
            {
                this.LayerCoordinateSS = this.CreateCadLayer(Const_CoordinateSSLayerName, false);
                this.AddLayer(this.LayerCoordinateSS);
            }
        }

        private void CreateLayer_CoordinateUDF()
        {
            if (this.LayerCoordinateUDF == null)
            {
                this.LayerCoordinateUDF = this.CreateCadLayer(Const_CoordinateUDFLayerName, false);
                this.AddLayer(this.LayerCoordinateUDF);
            }
        }

        private void CreateLayer_CoordinateBM()
        {
            if (this.LayerCoordinateBM == null)
            {
                this.LayerCoordinateBM = this.CreateCadLayer(Const_CoordinateBMLayerName, false);
                this.AddLayer(this.LayerCoordinateBM);
            }
        }

        private void CreateLayer_CoordinateCP()
        {
            if (this.LayerCoordinateCP == null)
            {
                this.LayerCoordinateCP = this.CreateCadLayer(Const_CoordinateCPLayerName, false);
                this.AddLayer(this.LayerCoordinateCP);
            }
        }
        
        /// <summary>
        /// 座標格納レイヤー削除
        /// </summary>
        protected void DeleteLayer_Coordinate()
        {
            #region 座標の表示指定
            // Pairs with CreateLayer_Coordinate: each step removes the layer from the control by
            // name and nulls the field, so the next create makes a new one.
            DeleteLayer_CoordinateCC();
            DeleteLayer_CoordinateSS();
            DeleteLayer_CoordinateUDF();
            DeleteLayer_CoordinateBM();
            DeleteLayer_CoordinateCP();
            #endregion
        }

        private void DeleteLayer_CoordinateCC()
        {
            if (this.LayerCoordinateCC != null)
            {
                // Deletion goes by name, so it also removes a copied layer that carries the same
                // name.
                this.DeleteLayer(this.LayerCoordinateCC.Name);
                // Nulling the field lets CreateLayer_CoordinateCC create it again and makes the
                // VisibleCoordinateCC setter a no-op until then.
                this.LayerCoordinateCC = null;
            }
        }

        private void DeleteLayer_CoordinateSS()
        {
            if (this.LayerCoordinateSS != null)
            {
                this.DeleteLayer(this.LayerCoordinateSS.Name);
                this.LayerCoordinateSS = null;
            }
        }

        private void DeleteLayer_CoordinateUDF()
        {
            if (this.LayerCoordinateUDF != null)
            {
                this.DeleteLayer(this.LayerCoordinateUDF.Name);
                this.LayerCoordinateUDF = null;
            }
        }

        private void DeleteLayer_CoordinateBM()
        {
            if (this.LayerCoordinateBM != null)
            {
                this.DeleteLayer(this.LayerCoordinateBM.Name);
                this.LayerCoordinateBM = null;
            }
        }

        private void DeleteLayer_CoordinateCP()
        {
            if (this.LayerCoordinateCP != null)
            {
                this.DeleteLayer(this.LayerCoordinateCP.Name);
                this.LayerCoordinateCP = null;
            }
        }
        #endregion
        #endregion
        #region 路線真位置

        /// <summary>
        /// 座標(当所座標入力点＋既知設定杭)表示フラグ
        /// </summary>
        internal bool VisibleCoordinateCC
        {
            set
            {
                // Does nothing if the layer has not been created. Otherwise the new flag is set on
                // the layer object and then passed to EditLayer so the control gets the change.
                if (this.LayerCoordinateCC != null)
                {
                    this.LayerCoordinateCC.Visible = value;
                    this.EditLayer(LayerCoordinateCC);
                }
            }
        }

        /// <summary>
        /// 座標(当所設定点＋事後座標格納点＋手動入力点)表示フラグ
        /// </summary>
        internal bool VisibleCoordinateSS
        {
            set
            {
                if (this.LayerCoordinateSS != null)
                {
                    this.LayerCoordinateSS.Visible = value;
                    this.EditLayer(LayerCoordinateSS);
                }
            }
        }

        /// <summary>
        /// 座標(UDF)表示フラグ
        /// </summary>
        internal bool VisibleCoordinateUDF
        {
            set
            {
                if (this.LayerCoordinateUDF != null)
                {
                    this.LayerCoordinateUDF.Visible = value;
                    this.EditLayer(LayerCoordinateUDF);
                }
            }
        }

        /// <summary>
        /// 座標(路線杭)表示フラグ
        /// </summary>
        internal bool VisibleCoordinateBM
        {
            set
            {
                if (this.LayerCoordinateBM != null)
                {
                    this.LayerCoordinateBM.Visible = value;
                    this.EditLayer(this.LayerCoordinateBM);
                }
            }
        }

        /// <summary>
        /// 座標(コントロールポイント)座標表示フラグ
        /// </summary>
        internal bool VisibleCoordinateCP
        {
            set
            {
                if (this.LayerCoordinateCP != null)
                {
                    this.LayerCoordinateCP.Visible = value;
                    this.EditLayer(this.LayerCoordinateCP);
                }
            }
        }
        #endregion

        #region プロパティ、フィールド（Coordinate
        #region 路線真位置
        /// <summary>
        /// 座標(当所設定点＋事後座標格納点＋手動入力点)表示レイヤ
        /// </summary>
        protected CadLayer LayerCoordinateSS
        {
            // Assigned by CreateLayer_CoordinateSS, nulled by DeleteLayer_CoordinateSS, or
            // replaced by a copy in SetInstanceCoordinate.
            get { return this.m_CoordinateSSLayer; }
            set { this.m_CoordinateSSLayer = value; }
        }
        /// <summary>
        /// 座標(当所入力点＋既設設定杭)表示レイヤ
        /// </summary>
        protected CadLayer LayerCoordinateCC
        {
            get { return this.m_CoordinateCCLayer; }
            set { this.m_CoordinateCCLayer = value; }
        }
        /// <summary>
        /// 座標(UDF)表示レイヤ
        /// </summary>
        protected CadLayer LayerCoordinateUDF
        {
            get { return this.m_CoordinateUDFLayer; }
            set { this.m_CoordinateUDFLayer = value; }
        }
        /// <summary>
        /// 座標(路線杭)表示レイヤ
        /// </summary>
        protected CadLayer LayerCoordinateBM
        {
            get { return this.m_CoordinateBMLayer; }
            set { this.m_CoordinateBMLayer = value; }
        }
        /// <summary>
        /// 座標(コントロールポイント)表示レイヤ
        /// </summary>
        protected CadLayer LayerCoordinateCP
        {
            get { return this.m_CoordinateCPLayer; }
            set { this.m_CoordinateCPLayer = value; }
        }
        #endregion
        #endregion
        #region /*Registry*/
        /// <summary>
        /// 表示切替情報をレジストリから取得する
        /// </summary>
        /// <param name="item">表示切替の項目名</param>
        /// <param name="defaultData">取得できない場合のデフォルト値</param>
        /// <returns></returns>
        protected bool GetRegistry(DisplayItem item, bool defaultData)
        {
            // Used by OnPaint to re-read each toggle; the default is returned when the value is
            // missing.
            return this.GetValue(item, defaultData);
        }
        private bool GetValue(DisplayItem item, bool defaultData)
        {
            string valueName = GetRegistryName(item);
            // The default is stored as 1/0 like saved values, and the result must be a boxed int
            // for this cast to succeed.
            int value = (int)RegistryMgr.GetValue(m_RegKey, valueName, this.BoolToInt(defaultData));
            // Only 1 reads as true; any other stored number reads as false.
            return IntToBool(value);
        }

        /// <summary>
        /// 地図情報をレジストリに保存する
        /// </summary>
        /// <param name="item">表示切替の項目名</param>
        /// <param name="data">保存データ</param>
        protected void SetRegistry(DisplayItem item, bool data)
        {
            SetValue(item, data);
        }

        private void SetValue(DisplayItem item, bool data)
        {
            string valueName = GetRegistryName(item);
            // Saved under the per-job key built in ReadJobDepend, as 1 for true and 0 for false.
            RegistryMgr.SetValue(this.m_RegKey, valueName, this.BoolToInt(data));
        }

        private string GetRegistryName(DisplayItem item)
        {
            // Each DisplayItem has its own registry value name.
            string name = string.Empty;
            switch (item)
            {
                case DisplayItem.Azimuth:
                    name = "Azimuth";
                    break;
                case DisplayItem.Scale:
                    name = "Scale";
                    break;
                case DisplayItem.PointName:
                    name = "PointName";
                    break;
                case DisplayItem.CenterLine:
                    name = "CenterLine";
                    break;
                case DisplayItem.XSection:
                    name = "XSection";
                    break;
                case DisplayItem.Coord:
                    name = "Coord";
                    break;
                case DisplayItem.MaxCircle:
                    name = "MaxCircle";
                    break;
                default:
                    break;
            }
            return name;
        }

        private int BoolToInt(bool data)
        {
            if (data)
            {
                // Pairs with IntToBool: true is written as 1, false as 0.
                return 1;
            }
            else
            {
                return 0;
            }
        }

        private bool IntToBool(int data)
        {
            // Only an exact 1 is true, so a corrupted or unexpected value falls back to false.
            if (data == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            // Picks up a changed global distance unit before drawing, so the display follows it
            // without an explicit call.
            if (this.DistanceUnit != UIParts.ConstantData.DistanceUnit)
            {
                this.DistanceUnit = UIParts.ConstantData.DistanceUnit;
            }

            // Each toggle is re-read from the registry on every paint, so a change saved by
            // another instance with the same job key takes effect here on its next paint. The
            // current value is the default, so a missing registry value changes nothing.
            if (m_MenuItemAzimuth)
            {
                bool azimuth = this.GetRegistry(DisplayItem.Azimuth, this.ShowAzimuth);
                // The setter is called only when the stored value differs, so an unchanged setting
                // does not run it on every paint.
                if (this.ShowAzimuth != azimuth)
                {
                    this.ShowAzimuth = azimuth;
                }
            }

            bool scale = this.GetRegistry(DisplayItem.Scale, this.ShowScale);
            if (this.ShowScale != scale)
            {
                this.ShowScale = scale;
            }

            bool point = this.GetRegistry(DisplayItem.PointName, this.ShowPointName);
            if (this.ShowPointName != point)
            {
                // Point names use SetShowPointName rather than a property, the same path as the
                // menu handler.
                this.SetShowPointName(point);
            }

            // Drawing happens only after all settings are synced, so one paint already shows the
            // stored state.
            base.OnPaint(e);
        }
        #endregion

        #region Disposed
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components such as roadCadComponent before the base
            // control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
               
        #region private

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox_MapProperty = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.roadCadComponent = new ObveDex.Mobile.App.RoadCadComponent(this.components);
            this.SuspendLayout();
            // 
            // pictureBox_MapProperty
            // 
            this.pictureBox_MapProperty.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox_MapProperty.Location = new System.Drawing.Point(185, 76);
            this.pictureBox_MapProperty.Name = "pictureBox_MapProperty";
            this.pictureBox_MapProperty.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_MapProperty.TabIndex = 0;
            this.pictureBox_MapProperty.Click += new System.EventHandler(this.pictureBox_MapProperty_Click);
            // 
            // BaseCadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.pictureBox_MapProperty);
            this.Name = "BaseCadControl";
            this.Size = new System.Drawing.Size(205, 96);
            this.Resize += new System.EventHandler(this.cadControl_Resize);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Signature of the callback DrawCoordinate calls to set a point's layer and symbol before
        /// the entity is added; SetLayerSmbol matches it.
        /// </summary>
        internal delegate void LayerSmbolDelegate(DbCoordBase coord, CadPointEntity pt);
        #endregion
        #endregion

        #region 変数
        /// <summary>
        /// 座標(当所設定点＋事後座標格納点＋手動入力点)表示レイヤ
        /// </summary>
        /// <remarks>各描画モジュールにおいて統一されている
        /// レイヤを使用すること</remarks>
        private CadLayer m_CoordinateSSLayer;
        
        /// <summary>
        /// 座標(当所入力点+既知設定杭)表示レイヤ
        /// </summary>
        /// <remarks>各描画モジュールにおいて統一されている
        /// レイヤを使用すること</remarks>
        private CadLayer m_CoordinateCCLayer;
        /// <summary>
        /// 座標(UDF)表示レイヤ
        /// </summary>
        private CadLayer m_CoordinateUDFLayer;
        /// <summary>
        /// 座標(路線杭)表示レイヤ
        /// </summary>
        private CadLayer m_CoordinateBMLayer;
        /// <summary>
        /// 座標(コントロールポイント)表示レイヤ
        /// </summary>
        private CadLayer m_CoordinateCPLayer;

        /// <summary>
        /// Backing field for DataCenter; null until InitializeCoordinateLayer,
        /// SetInstanceCoordinate or a caller sets it.
        /// </summary>
        private DataCenter m_Instance = null;
        private string m_JobPath = string.Empty;
        /// <summary>
        /// Registry key for the display toggles, built once in the constructor from the job path.
        /// </summary>
        private string m_RegKey = string.Empty;
        /// <summary>
        /// Both menu options start true, so by default the azimuth item is shown and the point
        /// toggle is labeled as point name.
        /// </summary>
        private bool m_MenuItemAzimuth = true;
        private bool m_MenuItemNameType = true;
        /// <summary>
        /// Starts as an empty list owned by this control; SetInstanceCoordinate may replace it with
        /// another control's list.
        /// </summary>
        private List<CadPointEntity> m_PointEntities = new List<CadPointEntity>();

        private List<System.Windows.Forms.MenuItem> m_UserMenuItems;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Its RoadCadControl is the source that DrawCoordinate(DataCenter) copies its drawing,
        /// points and layers from.
        /// </summary>
        private RoadCadComponent roadCadComponent;
        internal BasePictureBox pictureBox_MapProperty;
        /// <summary>
        /// Reused for every opening of the settings menu; its items are cleared and rebuilt on each
        /// click.
        /// </summary>
        internal System.Windows.Forms.ContextMenu contextMenu;
        #endregion
    }
}
