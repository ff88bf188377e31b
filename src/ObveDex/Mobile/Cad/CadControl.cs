using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    #region CadControl class ---------------------------------------------
    /// <summary>
    /// Map view: draws the points, lines, arcs, circles, clothoids, polylines, icons and texts it
    /// holds, layer by layer, with System.Drawing. The view is kept as a world centre (easting,
    /// northing), a scale in pixels per metre, a quarter-turn rotation and a display rate that
    /// stretches the northing axis (100 = true shape). The mouse pans, zooms into a window,
    /// centres or measures according to OperationMode; a tap selects the entities under it and
    /// raises SelectEntity.
    /// </summary>
    public class CadControl : UserControl
    {
        #region Nested types -------------------------------------------------
        /// <summary>
        /// What the pen does on the map. In every mode except None a tap (press and release in
        /// one place) selects; the mode decides what a drag does.
        /// </summary>
        public enum OpeMode
        {
            /// <summary>No reaction to the pen.</summary>
            None,
            /// <summary>A tap selects; a drag does nothing.</summary>
            Select,
            /// <summary>A drag moves the view.</summary>
            Pan,
            /// <summary>A drag opens a window that the view zooms into.</summary>
            ZoomWindow,
            /// <summary>A tap moves the tapped place to the centre of the view.</summary>
            PanCenter,
            /// <summary>Two taps show the horizontal distance between them.</summary>
            DistanceMeasure,
            /// <summary>Point setting; no caller sets it, it behaves like Select.</summary>
            OpeMode_SetPoint,
            /// <summary>End or convert; no caller sets it, it behaves like Select.</summary>
            OpeMode_EndOrConv,
        }

        /// <summary>
        /// Clockwise turn of the drawing on the screen; DEG90 puts north to the right.
        /// </summary>
        public enum Rotation
        {
            DEG0,
            DEG90,
            DEG180,
            DEG270,
        }

        /// <summary>
        /// Colour numbers of the drawing palette (CadEntity.ColorNumber, CadLayer.ColorNumber).
        /// 0 is not here: it means "take the layer's colour".
        /// </summary>
        public enum BaseColor
        {
            Red = 1,
            Yellow = 2,
            Green = 3,
            Cyan = 4,
            Blue = 5,
            Magenta = 6,
            /// <summary>Black on a light background, white on a dark one.</summary>
            Foreground = 7,
            Gray = 8,
            LightGray = 9,
            DarkRed = 10,
        }

        public delegate void SelectEntityHandler(object sender, SelectEntityEventArgs e);

        /// <summary>
        /// The entities found under a tap, nearest first, and the mouse event of the tap.
        /// </summary>
        public class SelectEntityEventArgs : EventArgs
        {
            private List<CadEntity> m_EntityList;
            private MouseEventArgs m_MouseEventArgs;

            public SelectEntityEventArgs(List<CadEntity> entityList, MouseEventArgs mea)
            {
                m_EntityList = entityList;
                m_MouseEventArgs = mea;
            }

            public List<CadEntity> EntityList
            {
                get { return m_EntityList; }
            }

            public MouseEventArgs mea
            {
                get { return m_MouseEventArgs; }
            }
        }
        #endregion

        #region Fields -------------------------------------------------------
        private const string DefaultLayerName = "0";
        /// <summary>Pixels the pen may move and still count as a tap.</summary>
        private const int TapTolerance = 4;
        /// <summary>Pixels around an entity that a tap still hits.</summary>
        private const int HitTolerance = 6;

        private List<CadLayer> m_Layers = new List<CadLayer>();
        private List<CadEntity> m_Entities = new List<CadEntity>();

        private double m_CenterE = 0.0;
        private double m_CenterN = 0.0;
        /// <summary>Pixels per metre along easting.</summary>
        private double m_Scale = 1.0;
        private Rotation m_Rotation = Rotation.DEG0;
        private int m_DisplayRate = 100;
        private int m_ExtentMargin = 10;
        /// <summary>A fit asked for while the control had no room; done at the next resize.</summary>
        private bool m_FitPending = false;
        private int m_FitMargin = 0;

        private OpeMode m_OperationMode = OpeMode.Select;
        private bool m_ShowAzimuth = false;
        private bool m_ShowScale = false;
        private bool m_ShowPointName = true;
        private bool m_IsAzimuthNorth = true;
        private bool m_ForceDrawPoint = false;
        private Distance m_PointSize = (Distance)15d;
        private DistanceUnit m_DistanceUnit = DistanceUnit.Meter;
        private Color m_BackgroundColor = Color.White;
        private Color m_SelectionColor = Color.Red;
        private int m_SelectionLineWidth = 2;

        private bool m_MouseDown = false;
        private bool m_Dragging = false;
        private Point m_DownPoint;
        private Point m_LastPoint;
        private double m_DownCenterE;
        private double m_DownCenterN;

        private bool m_MeasureStarted = false;
        private bool m_MeasureDone = false;
        private Coordinate m_MeasureStart;
        private Coordinate m_MeasureEnd;

        public event SelectEntityHandler SelectEntity;
        #endregion

        #region Constructor --------------------------------------------------
        public CadControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_Layers.Add(new CadLayer(DefaultLayerName, 0, CadEntity.LineStyle.SOLID, true));
        }
        #endregion

        #region Properties ---------------------------------------------------
        public OpeMode OperationMode
        {
            get { return m_OperationMode; }
            set
            {
                m_OperationMode = value;
                m_Dragging = false;
                m_MeasureStarted = false;
                m_MeasureDone = false;
                Invalidate();
            }
        }

        public Rotation CurrentRotation
        {
            get { return m_Rotation; }
        }

        /// <summary>
        /// Northing stretch in percent: 100 draws true shape, 500 draws heights five times
        /// larger (the vertical profile).
        /// </summary>
        public int DisplayRate
        {
            get { return m_DisplayRate; }
        }

        public bool ShowAzimuth
        {
            get { return m_ShowAzimuth; }
            set { m_ShowAzimuth = value; Invalidate(); }
        }

        public bool ShowScale
        {
            get { return m_ShowScale; }
            set { m_ShowScale = value; Invalidate(); }
        }

        public bool ShowPointName
        {
            get { return m_ShowPointName; }
        }

        /// <summary>
        /// True when azimuths count from north (the mark points north), false when they count
        /// from south.
        /// </summary>
        public bool IsAzimuthNorth
        {
            get { return m_IsAzimuthNorth; }
            set { m_IsAzimuthNorth = value; Invalidate(); }
        }

        /// <summary>
        /// All points are drawn, even where they crowd each other; otherwise a point that falls
        /// within PointSize pixels of one already drawn is left out.
        /// </summary>
        public bool ForceDrawPoint
        {
            get { return m_ForceDrawPoint; }
            set { m_ForceDrawPoint = value; Invalidate(); }
        }

        /// <summary>
        /// Screen size of a point in pixels: the room a point keeps for itself and the margin a
        /// fit leaves for it.
        /// </summary>
        public Distance PointSize
        {
            get { return m_PointSize; }
            set { m_PointSize = value; Invalidate(); }
        }

        /// <summary>Unit of the scale bar and of the measured distance.</summary>
        public DistanceUnit DistanceUnit
        {
            get { return m_DistanceUnit; }
            set { m_DistanceUnit = value; Invalidate(); }
        }

        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; Invalidate(); }
        }

        public Color SelectionColor
        {
            get { return m_SelectionColor; }
            set { m_SelectionColor = value; Invalidate(); }
        }

        public int SelectionLineWidth
        {
            get { return m_SelectionLineWidth; }
            set { m_SelectionLineWidth = value; Invalidate(); }
        }
        #endregion

        #region Layers -------------------------------------------------------
        /// <summary>
        /// Adds a layer; a layer of the same name is replaced.
        /// </summary>
        public void AddLayer(CadLayer layer)
        {
            if (layer == null)
            {
                return;
            }
            int index = FindLayerIndex(layer.Name);
            if (index >= 0)
            {
                m_Layers[index] = layer;
            }
            else
            {
                m_Layers.Add(layer);
            }
            Invalidate();
        }

        /// <summary>
        /// Removes the layer and every entity on it.
        /// </summary>
        public void DeleteLayer(string name)
        {
            int index = FindLayerIndex(name);
            if (index >= 0)
            {
                m_Layers.RemoveAt(index);
            }
            m_Entities.RemoveAll(delegate(CadEntity e) { return e.Layer == name; });
            Invalidate();
        }

        /// <summary>
        /// Takes over the given layer's settings for the layer of its name in this control (the
        /// given object takes that layer's place).
        /// </summary>
        public void EditLayer(CadLayer layer)
        {
            AddLayer(layer);
        }

        public CadLayer[] GetCadLayers()
        {
            return m_Layers.ToArray();
        }

        private int FindLayerIndex(string name)
        {
            return m_Layers.FindIndex(delegate(CadLayer l) { return l.Name == name; });
        }

        private CadLayer FindLayer(string name)
        {
            int index = FindLayerIndex(name);
            return index >= 0 ? m_Layers[index] : null;
        }
        #endregion

        #region Entities -----------------------------------------------------
        public void AddEntity(CadEntity entity)
        {
            if (entity == null)
            {
                return;
            }
            entity.Integerlized = false;
            m_Entities.Add(entity);
            Invalidate();
        }

        public void DeleteEntity(CadEntity entity)
        {
            DeleteEntityExceptUpdateScreen(entity);
            Invalidate();
        }

        /// <summary>
        /// Removes the entity without redrawing; the next redraw shows the change.
        /// </summary>
        public void DeleteEntityExceptUpdateScreen(CadEntity entity)
        {
            m_Entities.Remove(entity);
        }

        /// <summary>
        /// Removes all entities; the layers stay.
        /// </summary>
        public void DeleteEntityAll()
        {
            m_Entities.Clear();
            m_MeasureStarted = false;
            m_MeasureDone = false;
            Invalidate();
        }

        /// <summary>
        /// Redraws an entity whose values the caller has changed.
        /// </summary>
        public void EditEntity(CadEntity entity)
        {
            if (entity != null)
            {
                entity.Integerlized = false;
            }
            Invalidate();
        }

        /// <summary>
        /// A copy of the list of entities, in drawing order.
        /// </summary>
        public List<CadEntity> GetEntityList()
        {
            return new List<CadEntity>(m_Entities);
        }

        /// <summary>
        /// Takes the drawing of another control: the same entities and layers in lists of its
        /// own (so that layers edited here do not change the source), then fits the view.
        /// </summary>
        public void Duplicate(CadControl source)
        {
            if (source == null)
            {
                return;
            }
            m_Entities = new List<CadEntity>(source.m_Entities);
            m_Layers = new List<CadLayer>(source.m_Layers);
            m_DisplayRate = source.m_DisplayRate;
            // The taken layers may all be hidden yet; the view is fitted to the whole drawing.
            FitExtents(m_ExtentMargin, false);
        }

        /// <summary>
        /// Shows the entity as selected (SelectionColor, SelectionLineWidth).
        /// </summary>
        public void ActivateSelection(CadEntity entity)
        {
            if (entity != null)
            {
                entity.Selected = true;
            }
            Invalidate();
        }

        public void ReleaseSelection()
        {
            foreach (CadEntity entity in m_Entities)
            {
                entity.Selected = false;
            }
            Invalidate();
        }
        #endregion

        #region View ---------------------------------------------------------
        public void SetRotation(Rotation rotation)
        {
            m_Rotation = rotation;
            Invalidate();
        }

        /// <summary>
        /// Sets the northing stretch in percent, keeping the centre of the view.
        /// </summary>
        public void SetDisplayRate(int rate)
        {
            if (rate > 0)
            {
                m_DisplayRate = rate;
            }
            Invalidate();
        }

        /// <summary>
        /// Margin in pixels that ZoomExtent and the other fits leave around the drawing.
        /// </summary>
        public void SetExtentMargin(int margin)
        {
            m_ExtentMargin = margin;
        }

        public void SetShowPointName(bool show)
        {
            m_ShowPointName = show;
            Invalidate();
        }

        /// <summary>
        /// Redraws with the current view.
        /// </summary>
        public void Regen()
        {
            foreach (CadEntity entity in m_Entities)
            {
                entity.Integerlized = false;
            }
            Invalidate();
        }

        /// <summary>
        /// Measures the drawing again and fits the view to it.
        /// </summary>
        public void RegenExtents()
        {
            Regen();
            ZoomExtent();
        }

        /// <summary>
        /// Fits the view to all entities of the visible layers, leaving the extent margin.
        /// </summary>
        public void ZoomExtent()
        {
            FitExtents(m_ExtentMargin, true);
        }

        /// <summary>
        /// Fits the view to the drawing, leaving room for the points (PointSize) besides the
        /// extent margin.
        /// </summary>
        public void AdjustPointSize()
        {
            FitExtents(m_ExtentMargin + (int)System.Math.Ceiling((double)m_PointSize / 2), true);
        }

        /// <summary>
        /// Enlarges the drawing by rate percent around the centre of the view.
        /// </summary>
        public void ZoomIn(int rate)
        {
            m_Scale *= (100.0 + rate) / 100.0;
            Invalidate();
        }

        /// <summary>
        /// Reduces the drawing by rate percent around the centre of the view.
        /// </summary>
        public void ZoomOut(int rate)
        {
            m_Scale /= (100.0 + rate) / 100.0;
            Invalidate();
        }

        /// <summary>
        /// Fits the view to the box of the two corners.
        /// </summary>
        public bool ZoomWindow(Coordinate corner1, Coordinate corner2)
        {
            return ZoomWindow(new Coordinate[] { corner1, corner2 });
        }

        /// <summary>
        /// Fits the view to the box of the points that have N and E. Returns false (the view
        /// unchanged) when there are none or they make no box.
        /// </summary>
        public bool ZoomWindow(Coordinate[] points)
        {
            if (points == null)
            {
                return false;
            }
            Extents ext = new Extents();
            bool found = false;
            foreach (Coordinate c in points)
            {
                if (c.IsExist2D())
                {
                    ext = ext + new Extents((double)c.E, (double)c.N);
                    found = true;
                }
            }
            if (!found || (ext.GetWidth() == 0.0 && ext.GetHeight() == 0.0))
            {
                return false;
            }
            FitBox(ext, 0);
            return true;
        }

        /// <summary>
        /// The box of the world the view shows: [0] holds the smallest N and E, [1] the largest.
        /// </summary>
        public Coordinate[] GetCurrentViewport()
        {
            Size size = ClientSize;
            Point[] corners = new Point[] {
                new Point(0, 0), new Point(size.Width, 0),
                new Point(0, size.Height), new Point(size.Width, size.Height) };
            Extents ext = new Extents();
            foreach (Point p in corners)
            {
                CadCoordinate w = DeviceToWorld(p.X, p.Y);
                ext = ext + new Extents(w.X, w.Y);
            }
            return new Coordinate[] {
                new Coordinate(ext.MinY, ext.MinX),
                new Coordinate(ext.MaxY, ext.MaxX) };
        }

        public bool IsPointInViewport(Coordinate point)
        {
            return IsPointInRect(point, GetCurrentViewport());
        }

        /// <summary>
        /// True when the point lies in the box rect[0] (smallest N, E) to rect[1] (largest),
        /// edges included.
        /// </summary>
        public static bool IsPointInRect(Coordinate point, Coordinate[] rect)
        {
            if (rect == null || rect.Length < 2 || !point.IsExist2D())
            {
                return false;
            }
            return rect[0].N <= point.N && point.N <= rect[1].N &&
                rect[0].E <= point.E && point.E <= rect[1].E;
        }

        /// <summary>
        /// Scale of the map as its denominator (500 for 1:500), from the screen's pixel size.
        /// </summary>
        public double GetCurrentScale()
        {
            return MetresPerPixel() * DPITool.DPI / 0.0254;
        }

        /// <summary>
        /// Screen position (client pixels) of a world coordinate.
        /// </summary>
        public Point CoordinateToDevice(Coordinate coord)
        {
            PointF p = WorldToDevice((double)coord.E, (double)coord.N);
            return new Point((int)System.Math.Round(p.X), (int)System.Math.Round(p.Y));
        }

        /// <summary>
        /// A size in pixels of a 96 dpi layout, at the resolution of this screen.
        /// </summary>
        protected int ChangeSizeX(int x)
        {
            return DPITool.ChangeSizeX(x);
        }

        protected int ChangeSizeY(int y)
        {
            return DPITool.ChangeSizeY(y);
        }
        #endregion

        #region Transformation -----------------------------------------------
        private double RotationAngle()
        {
            switch (m_Rotation)
            {
                case Rotation.DEG90: return System.Math.PI / 2;
                case Rotation.DEG180: return System.Math.PI;
                case Rotation.DEG270: return System.Math.PI * 3 / 2;
                default: return 0.0;
            }
        }

        /// <summary>
        /// View offsets (right, up) in metres of a world point from the view centre, after the
        /// northing stretch and the clockwise rotation.
        /// </summary>
        private void WorldToView(double e, double n, out double rx, out double ry)
        {
            double dx = e - m_CenterE;
            double dy = (n - m_CenterN) * m_DisplayRate / 100.0;
            double a = RotationAngle();
            double cos = System.Math.Cos(a);
            double sin = System.Math.Sin(a);
            rx = dx * cos + dy * sin;
            ry = -dx * sin + dy * cos;
        }

        private PointF WorldToDevice(double e, double n)
        {
            double rx, ry;
            WorldToView(e, n, out rx, out ry);
            Size size = ClientSize;
            return new PointF((float)(size.Width / 2.0 + rx * m_Scale), (float)(size.Height / 2.0 - ry * m_Scale));
        }

        private PointF WorldToDevice(Coordinate c)
        {
            return WorldToDevice((double)c.E, (double)c.N);
        }

        private CadCoordinate DeviceToWorld(double x, double y)
        {
            Size size = ClientSize;
            double rx = (x - size.Width / 2.0) / m_Scale;
            double ry = (size.Height / 2.0 - y) / m_Scale;
            double a = RotationAngle();
            double cos = System.Math.Cos(a);
            double sin = System.Math.Sin(a);
            double dx = rx * cos - ry * sin;
            double dy = rx * sin + ry * cos;
            return new CadCoordinate(m_CenterE + dx, m_CenterN + dy * 100.0 / m_DisplayRate);
        }

        private double MetresPerPixel()
        {
            return 1.0 / m_Scale;
        }


        /// <summary>
        /// Box of the entities (of visible layers only, if asked); null when there is nothing to
        /// measure.
        /// </summary>
        private Extents GetDrawingExtents(bool visibleOnly)
        {
            Extents ext = new Extents();
            bool found = false;
            foreach (CadEntity entity in m_Entities)
            {
                if ((visibleOnly && !IsEntityVisible(entity)) || !HasLocation(entity))
                {
                    continue;
                }
                Extents e = entity.GetExtents();
                if (e == null)
                {
                    continue;
                }
                ext = ext + e;
                found = true;
            }
            return found ? ext : null;
        }

        private void FitExtents(int margin, bool visibleOnly)
        {
            Extents ext = GetDrawingExtents(visibleOnly);
            if (ext == null)
            {
                return;
            }
            FitBox(ext, margin);
        }

        /// <summary>
        /// Centres the view on the box and scales it so that the box, turned and stretched as it
        /// is drawn, fills the client area less the margin. A box without size is only centred.
        /// A control without room keeps the request until it is resized.
        /// </summary>
        private void FitBox(Extents ext, int margin)
        {
            m_CenterE = ext.Center.X;
            m_CenterN = ext.Center.Y;

            Size size = ClientSize;
            double width = size.Width - 2 * margin;
            double height = size.Height - 2 * margin;
            if (width <= 0 || height <= 0)
            {
                m_FitPending = true;
                m_FitMargin = margin;
                m_PendingBox = ext;
                Invalidate();
                return;
            }
            m_FitPending = false;

            double w = ext.GetWidth();
            double h = ext.GetHeight() * m_DisplayRate / 100.0;
            bool quarter = (m_Rotation == Rotation.DEG90 || m_Rotation == Rotation.DEG270);
            double viewW = quarter ? h : w;
            double viewH = quarter ? w : h;

            double scaleW = viewW > 0 ? width / viewW : double.MaxValue;
            double scaleH = viewH > 0 ? height / viewH : double.MaxValue;
            double scale = System.Math.Min(scaleW, scaleH);
            if (scale != double.MaxValue && scale > 0 && !double.IsInfinity(scale))
            {
                m_Scale = scale;
            }
            Invalidate();
        }

        private Extents m_PendingBox;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_FitPending && m_PendingBox != null)
            {
                Size size = ClientSize;
                if (size.Width > 2 * m_FitMargin && size.Height > 2 * m_FitMargin)
                {
                    FitBox(m_PendingBox, m_FitMargin);
                }
            }
        }
        #endregion

        #region Drawing ------------------------------------------------------
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(m_BackgroundColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.None;

            // Polyline vertices follow their polyline in the list; the run is drawn as one line.
            CadPolylineEntity polyline = null;
            List<CadVertexEntity> vertices = new List<CadVertexEntity>();
            Dictionary<long, bool> pointCells = new Dictionary<long, bool>();

            foreach (CadEntity entity in m_Entities)
            {
                if (entity.Type == CadEntity.EntityType.Vertex)
                {
                    if (polyline != null)
                    {
                        vertices.Add((CadVertexEntity)entity);
                    }
                    continue;
                }
                if (polyline != null)
                {
                    DrawPolyline(g, polyline, vertices);
                    polyline = null;
                    vertices.Clear();
                }
                if (!IsEntityVisible(entity))
                {
                    continue;
                }
                switch (entity.Type)
                {
                    case CadEntity.EntityType.Polyline:
                        polyline = (CadPolylineEntity)entity;
                        break;
                    case CadEntity.EntityType.Point:
                        DrawPointEntity(g, (CadPointEntity)entity, pointCells);
                        break;
                    case CadEntity.EntityType.Line:
                        DrawLineEntity(g, (CadLineEntity)entity);
                        break;
                    case CadEntity.EntityType.Circle:
                        DrawCircleEntity(g, (CadCircleEntity)entity);
                        break;
                    case CadEntity.EntityType.Clothoid:
                        DrawClothoidEntity(g, (CadClothoidEntity)entity);
                        break;
                    case CadEntity.EntityType.Text:
                        DrawTextEntity(g, (CadTextEntity)entity);
                        break;
                    case CadEntity.EntityType.Icon:
                        DrawIconEntity(g, (CadIconEntity)entity);
                        break;
                }
                entity.Integerlized = true;
            }
            if (polyline != null)
            {
                DrawPolyline(g, polyline, vertices);
            }

            DrawMeasure(g);
            DrawZoomWindowFrame(g);
            if (m_ShowScale)
            {
                DrawScaleBar(g);
            }
            if (m_ShowAzimuth)
            {
                DrawAzimuthMark(g);
            }
            base.OnPaint(e);
        }

        private bool IsEntityVisible(CadEntity entity)
        {
            CadLayer layer = FindLayer(entity.Layer);
            return layer == null || layer.Visible;
        }

        private static bool HasLocation(CadEntity entity)
        {
            switch (entity.Type)
            {
                case CadEntity.EntityType.Point:
                    return ((CadPointEntity)entity).Location.IsExist2D();
                case CadEntity.EntityType.Line:
                    return ((CadLineEntity)entity).LocationStart.IsExist2D() && ((CadLineEntity)entity).LocationEnd.IsExist2D();
                case CadEntity.EntityType.Vertex:
                    return ((CadVertexEntity)entity).Location.IsExist2D();
                case CadEntity.EntityType.Circle:
                    return ((CadCircleEntity)entity).Location.IsExist2D() && ((CadCircleEntity)entity).Radius.HasValue;
                case CadEntity.EntityType.Clothoid:
                    return ((CadClothoidEntity)entity).StartLocation.IsExist2D() && ((CadClothoidEntity)entity).EndLocation.IsExist2D();
                case CadEntity.EntityType.Text:
                    return ((CadTextEntity)entity).Location.IsExist2D();
                case CadEntity.EntityType.Icon:
                    return ((CadIconEntity)entity).Location.IsExist2D();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Foreground colour: black on a light background, white on a dark one.
        /// </summary>
        private Color ForegroundColor()
        {
            return m_BackgroundColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
        }

        private Color PaletteColor(int number)
        {
            switch ((BaseColor)number)
            {
                case BaseColor.Red: return Color.Red;
                case BaseColor.Yellow: return Color.Yellow;
                case BaseColor.Green: return Color.Lime;
                case BaseColor.Cyan: return Color.Cyan;
                case BaseColor.Blue: return Color.Blue;
                case BaseColor.Magenta: return Color.Magenta;
                case BaseColor.Gray: return Color.Gray;
                case BaseColor.LightGray: return Color.Silver;
                case BaseColor.DarkRed: return Color.DarkRed;
                default: return ForegroundColor();
            }
        }

        private Color EntityColor(CadEntity entity)
        {
            if (entity.Selected)
            {
                return m_SelectionColor;
            }
            if (entity.ColorNumber != CadEntity.LayerDependence)
            {
                return PaletteColor(entity.ColorNumber);
            }
            CadLayer layer = FindLayer(entity.Layer);
            return PaletteColor(layer != null ? layer.ColorNumber : 0);
        }

        private Pen CreatePen(CadEntity entity, ICadLine line)
        {
            int width = entity.Selected ? m_SelectionLineWidth : System.Math.Max(1, line.GetLineWidth());
            Pen pen = new Pen(EntityColor(entity), width);
            CadEntity.LineStyle style = line.GetLineStyle();
            if (style == CadEntity.LineStyle.LayerDependence)
            {
                CadLayer layer = FindLayer(entity.Layer);
                style = layer != null ? layer.LineStyle : CadEntity.LineStyle.SOLID;
            }
            float[] pattern = DashPattern(style);
            if (pattern != null)
            {
                pen.DashPattern = pattern;
            }
            return pen;
        }

        /// <summary>
        /// Dash lengths (in pen widths) of the line styles; null for a solid line.
        /// </summary>
        private static float[] DashPattern(CadEntity.LineStyle style)
        {
            switch (style)
            {
                case CadEntity.LineStyle.BORDER: return new float[] { 12, 3, 12, 3, 2, 3 };
                case CadEntity.LineStyle.CENTER: return new float[] { 16, 3, 4, 3 };
                case CadEntity.LineStyle.DASHDOT: return new float[] { 8, 3, 2, 3 };
                case CadEntity.LineStyle.DASHED: return new float[] { 8, 4 };
                case CadEntity.LineStyle.DIVIDE: return new float[] { 8, 3, 2, 3, 2, 3 };
                case CadEntity.LineStyle.DOT: return new float[] { 2, 3 };
                case CadEntity.LineStyle.HIDDEN: return new float[] { 4, 3 };
                case CadEntity.LineStyle.PHANTOM: return new float[] { 16, 3, 4, 3, 4, 3 };
                default: return null;
            }
        }

        private void DrawPointEntity(Graphics g, CadPointEntity point, Dictionary<long, bool> cells)
        {
            if (!point.Location.IsExist2D())
            {
                return;
            }
            PointF p = WorldToDevice(point.Location);
            if (!IsNearClient(p, 200))
            {
                return;
            }
            CadLayer layer = FindLayer(point.Layer);
            bool force = m_ForceDrawPoint || (layer != null && layer.ForceDrawPoint);
            if (!force)
            {
                // One point per cell of PointSize pixels; the others in it are left out.
                int cell = System.Math.Max(1, (int)(double)m_PointSize);
                long key = ((long)System.Math.Floor(p.X / cell) << 32) ^ (uint)(int)System.Math.Floor(p.Y / cell);
                if (cells.ContainsKey(key))
                {
                    return;
                }
                cells[key] = true;
            }

            Color color = EntityColor(point);
            int x = (int)System.Math.Round(p.X);
            int y = (int)System.Math.Round(p.Y);
            point.m_IntLocation = new IntCoordinate(x, y);
            if (point.Symbol != null && HasDots(point.Symbol))
            {
                byte[,] dots = point.Symbol.m_DotPattern;
                int rows = dots.GetLength(0);
                int cols = dots.GetLength(1);
                using (SolidBrush brush = new SolidBrush(color))
                {
                    for (int r = 0; r < rows; r++)
                    {
                        for (int c = 0; c < cols; c++)
                        {
                            if (dots[r, c] != 0)
                            {
                                g.FillRectangle(brush, x - cols / 2 + c, y - rows / 2 + r, 1, 1);
                            }
                        }
                    }
                }
            }
            else
            {
                // Plain point: a small cross.
                using (Pen pen = new Pen(color, point.Selected ? m_SelectionLineWidth : 1))
                {
                    g.DrawLine(pen, x - 3, y, x + 3, y);
                    g.DrawLine(pen, x, y - 3, x, y + 3);
                }
            }
            if (m_ShowPointName && !string.IsNullOrEmpty(point.Name))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    SizeF text = g.MeasureString(point.Name, Font);
                    // NameOffset places the label's lower left corner.
                    g.DrawString(point.Name, Font, brush, x + point.NameOffset.X, y + point.NameOffset.Y - text.Height / 2);
                }
            }
        }

        private static bool HasDots(PointSymbol symbol)
        {
            if (symbol.m_DotPattern == null)
            {
                return false;
            }
            foreach (byte b in symbol.m_DotPattern)
            {
                if (b != 0)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsNearClient(PointF p, int border)
        {
            return p.X >= -border && p.Y >= -border && p.X <= ClientSize.Width + border && p.Y <= ClientSize.Height + border;
        }

        private void DrawLineEntity(Graphics g, CadLineEntity line)
        {
            if (!line.LocationStart.IsExist2D() || !line.LocationEnd.IsExist2D())
            {
                return;
            }
            List<PointF> points = new List<PointF>();
            AddSegment(points, line.LocationStart, line.LocationEnd, line.Bulge);
            using (Pen pen = CreatePen(line, line))
            {
                DrawPoints(g, pen, points);
            }
        }

        /// <summary>
        /// Adds the device points of a straight segment or of an arc with the given bulge (the
        /// tangent of a quarter of the included angle; positive turns clockwise, as the Cad
        /// extents reckon it).
        /// </summary>
        private void AddSegment(List<PointF> points, Coordinate start, Coordinate end, double bulge)
        {
            double sx = (double)start.E, sy = (double)start.N;
            double ex = (double)end.E, ey = (double)end.N;
            if (points.Count == 0)
            {
                points.Add(WorldToDevice(sx, sy));
            }
            double dx = ex - sx;
            double dy = ey - sy;
            double chord = System.Math.Sqrt(dx * dx + dy * dy);
            if (bulge == 0.0 || chord == 0.0)
            {
                points.Add(WorldToDevice(ex, ey));
                return;
            }
            double theta = 4 * System.Math.Atan(bulge);
            // The centre lies on the right of the chord for a positive bulge under half a turn.
            double h = chord * (1 - bulge * bulge) / (4 * bulge);
            double cx = (sx + ex) / 2 + dy / chord * h;
            double cy = (sy + ey) / 2 - dx / chord * h;
            double radius = System.Math.Sqrt((sx - cx) * (sx - cx) + (sy - cy) * (sy - cy));
            double a0 = System.Math.Atan2(sy - cy, sx - cx);
            int steps = System.Math.Max(8, (int)(System.Math.Abs(theta) / (System.Math.PI / 36)));
            for (int i = 1; i <= steps; i++)
            {
                double a = a0 - theta * i / steps;
                if (i == steps)
                {
                    points.Add(WorldToDevice(ex, ey));
                }
                else
                {
                    points.Add(WorldToDevice(cx + radius * System.Math.Cos(a), cy + radius * System.Math.Sin(a)));
                }
            }
        }

        private static void DrawPoints(Graphics g, Pen pen, List<PointF> points)
        {
            if (points.Count >= 2)
            {
                g.DrawLines(pen, points.ToArray());
            }
        }

        private void DrawPolyline(Graphics g, CadPolylineEntity polyline, List<CadVertexEntity> vertices)
        {
            List<PointF> points = new List<PointF>();
            CadVertexEntity previous = null;
            foreach (CadVertexEntity vertex in vertices)
            {
                if (!vertex.Location.IsExist2D())
                {
                    continue;
                }
                if (previous == null)
                {
                    points.Add(WorldToDevice(vertex.Location));
                }
                else
                {
                    AddSegment(points, previous.Location, vertex.Location, previous.Bulge);
                }
                previous = vertex;
            }
            using (Pen pen = CreatePen(polyline, polyline))
            {
                DrawPoints(g, pen, points);
            }
        }

        private void DrawCircleEntity(Graphics g, CadCircleEntity circle)
        {
            if (!circle.Location.IsExist2D() || !circle.Radius.HasValue)
            {
                return;
            }
            double cx = (double)circle.Location.E;
            double cy = (double)circle.Location.N;
            double r = (double)circle.Radius;
            List<PointF> points = new List<PointF>();
            const int steps = 72;
            for (int i = 0; i <= steps; i++)
            {
                double a = 2 * System.Math.PI * i / steps;
                points.Add(WorldToDevice(cx + r * System.Math.Cos(a), cy + r * System.Math.Sin(a)));
            }
            using (Pen pen = CreatePen(circle, circle))
            {
                DrawPoints(g, pen, points);
            }
        }

        private void DrawClothoidEntity(Graphics g, CadClothoidEntity clothoid)
        {
            if (!clothoid.StartLocation.IsExist2D() || !clothoid.EndLocation.IsExist2D())
            {
                return;
            }
            List<PointF> points = new List<PointF>();
            try
            {
                clothoid.ClothoidPreCalc();
                double length = (double)clothoid.m_Length;
                const int steps = 32;
                for (int i = 0; i <= steps; i++)
                {
                    double dx = 0.0, dy = 0.0;
                    clothoid.ClothoidCalcOffset(length * i / steps, ref dx, ref dy);
                    points.Add(WorldToDevice(clothoid.ClothodCalcRotation(dx, dy)));
                }
            }
            catch (ArgumentException)
            {
                // The series is not used past a quarter turn; the chord stands in for the curve.
                points.Clear();
                points.Add(WorldToDevice(clothoid.StartLocation));
                points.Add(WorldToDevice(clothoid.EndLocation));
            }
            using (Pen pen = CreatePen(clothoid, clothoid))
            {
                DrawPoints(g, pen, points);
            }
        }

        private void DrawTextEntity(Graphics g, CadTextEntity text)
        {
            if (!text.Location.IsExist2D() || string.IsNullOrEmpty(text.Text))
            {
                return;
            }
            PointF p = WorldToDevice(text.Location);
            // The height is in metres of the drawing; it is kept readable on the screen.
            float pixels = text.Height.HasValue ? (float)((double)text.Height * m_Scale) : Font.Height;
            pixels = System.Math.Max(6f, System.Math.Min(pixels, 200f));
            using (Font font = new Font(Font.FontFamily, pixels, FontStyle.Regular, GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(EntityColor(text)))
            {
                SizeF size = g.MeasureString(text.Text, font);
                float x = 0f, y = 0f;
                int anchor = (int)text.Anchor;
                int horizontal = anchor % 3;
                int vertical = anchor / 3;
                if (horizontal == 1) x = -size.Width / 2;
                else if (horizontal == 2) x = -size.Width;
                if (vertical == 1) y = -size.Height / 2;
                else if (vertical >= 2) y = -size.Height;

                GraphicsState state = g.Save();
                g.TranslateTransform(p.X, p.Y);
                // Rotation is in radians, counter-clockwise like the drawing's angles on paper.
                g.RotateTransform((float)(-text.Rotation * 180.0 / System.Math.PI - RotationAngle() * 180.0 / System.Math.PI));
                g.DrawString(text.Text, font, brush, x, y);
                g.Restore(state);
            }
        }

        private void DrawIconEntity(Graphics g, CadIconEntity icon)
        {
            if (icon.Icon == null || !icon.Location.IsExist2D())
            {
                return;
            }
            Rectangle rect = IconRectangle(icon);
            g.DrawIcon(icon.Icon, rect);
            if (icon.Selected)
            {
                using (Pen pen = new Pen(m_SelectionColor, m_SelectionLineWidth))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// Screen box of an icon: centred on its location, moved by its Offset.
        /// </summary>
        private Rectangle IconRectangle(CadIconEntity icon)
        {
            PointF p = WorldToDevice(icon.Location);
            int w = icon.Icon != null ? icon.Icon.Width : 16;
            int h = icon.Icon != null ? icon.Icon.Height : 16;
            return new Rectangle((int)System.Math.Round(p.X) - w / 2 + icon.Offset.Width,
                (int)System.Math.Round(p.Y) - h / 2 + icon.Offset.Height, w, h);
        }

        private void DrawZoomWindowFrame(Graphics g)
        {
            if (m_Dragging && m_OperationMode == OpeMode.ZoomWindow)
            {
                using (Pen pen = new Pen(ForegroundColor(), 1))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, FrameRectangle(m_DownPoint, m_LastPoint));
                }
            }
        }

        private static Rectangle FrameRectangle(Point a, Point b)
        {
            return new Rectangle(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y),
                System.Math.Abs(a.X - b.X), System.Math.Abs(a.Y - b.Y));
        }

        private void DrawMeasure(Graphics g)
        {
            if (m_OperationMode != OpeMode.DistanceMeasure || !m_MeasureStarted)
            {
                return;
            }
            PointF start = WorldToDevice(m_MeasureStart);
            using (Pen pen = new Pen(m_SelectionColor, 1))
            {
                g.DrawEllipse(pen, start.X - 3, start.Y - 3, 6, 6);
                if (m_MeasureDone)
                {
                    PointF end = WorldToDevice(m_MeasureEnd);
                    g.DrawLine(pen, start, end);
                    g.DrawEllipse(pen, end.X - 3, end.Y - 3, 6, 6);
                    string text = FormatLength((double)m_MeasureStart.CalcHorizontalDistance(m_MeasureEnd));
                    using (SolidBrush brush = new SolidBrush(m_SelectionColor))
                    {
                        g.DrawString(text, Font, brush, (start.X + end.X) / 2 + 3, (start.Y + end.Y) / 2 + 3);
                    }
                }
            }
        }

        /// <summary>
        /// A length in metres written in the control's distance unit.
        /// </summary>
        private string FormatLength(double metres)
        {
            switch (m_DistanceUnit)
            {
                case DistanceUnit.IFeet:
                    return Distance.MeterToIFeet(metres).ToString("0.000") + "ft";
                case DistanceUnit.UFeet:
                    return Distance.MeterToUFeet(metres).ToString("0.000") + "ft";
                default:
                    return metres.ToString("0.000") + "m";
            }
        }

        /// <summary>
        /// Scale bar at the lower left: a round length (1, 2 or 5 times a power of ten, in the
        /// distance unit) about a quarter of the width long.
        /// </summary>
        private void DrawScaleBar(Graphics g)
        {
            double unitPerMetre = 1.0;
            string unitName = "m";
            if (m_DistanceUnit == DistanceUnit.IFeet)
            {
                unitPerMetre = Distance.MeterToIFeet(1.0);
                unitName = "ft";
            }
            else if (m_DistanceUnit == DistanceUnit.UFeet)
            {
                unitPerMetre = Distance.MeterToUFeet(1.0);
                unitName = "ft";
            }
            double target = ClientSize.Width / 4.0 * MetresPerPixel() * unitPerMetre;
            if (target <= 0 || double.IsInfinity(target) || double.IsNaN(target))
            {
                return;
            }
            double power = System.Math.Pow(10, System.Math.Floor(System.Math.Log10(target)));
            double length = power;
            if (power * 5 <= target) length = power * 5;
            else if (power * 2 <= target) length = power * 2;
            float pixels = (float)(length / unitPerMetre / MetresPerPixel());

            float x = 8;
            float y = ClientSize.Height - 8;
            Color color = ForegroundColor();
            using (Pen pen = new Pen(color, 1))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawLine(pen, x, y, x + pixels, y);
                g.DrawLine(pen, x, y - 4, x, y);
                g.DrawLine(pen, x + pixels, y - 4, x + pixels, y);
                string text = length.ToString("0.###") + unitName;
                SizeF size = g.MeasureString(text, Font);
                g.DrawString(text, Font, brush, x, y - 4 - size.Height);
            }
        }

        /// <summary>
        /// Azimuth mark at the upper left: an arrow towards north ("N"), or towards south ("S")
        /// when azimuths count from south, turned with the view.
        /// </summary>
        private void DrawAzimuthMark(Graphics g)
        {
            float cx = 20, cy = 26;
            float length = 14;
            double a = RotationAngle() + (m_IsAzimuthNorth ? 0.0 : System.Math.PI);
            // Screen direction of the arrow: north turned clockwise by the view rotation.
            float ux = (float)System.Math.Sin(a);
            float uy = (float)-System.Math.Cos(a);
            PointF tip = new PointF(cx + ux * length, cy + uy * length);
            PointF tail = new PointF(cx - ux * length, cy - uy * length);
            PointF left = new PointF(tip.X - ux * 6 + uy * 4, tip.Y - uy * 6 - ux * 4);
            PointF right = new PointF(tip.X - ux * 6 - uy * 4, tip.Y - uy * 6 + ux * 4);
            Color color = ForegroundColor();
            using (Pen pen = new Pen(color, 1))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawLine(pen, tail, tip);
                g.FillPolygon(brush, new PointF[] { tip, left, right });
                string text = m_IsAzimuthNorth ? "N" : "S";
                SizeF size = g.MeasureString(text, Font);
                g.DrawString(text, Font, brush, tip.X + ux * 8 - size.Width / 2, tip.Y + uy * 8 - size.Height / 2);
            }
        }
        #endregion

        #region Mouse --------------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_OperationMode == OpeMode.None || e.Button != MouseButtons.Left)
            {
                return;
            }
            m_MouseDown = true;
            m_Dragging = false;
            m_DownPoint = e.Location;
            m_LastPoint = e.Location;
            m_DownCenterE = m_CenterE;
            m_DownCenterN = m_CenterN;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_MouseDown)
            {
                return;
            }
            m_LastPoint = e.Location;
            if (!m_Dragging &&
                (System.Math.Abs(e.X - m_DownPoint.X) > TapTolerance || System.Math.Abs(e.Y - m_DownPoint.Y) > TapTolerance))
            {
                m_Dragging = true;
            }
            if (!m_Dragging)
            {
                return;
            }
            if (m_OperationMode == OpeMode.Pan)
            {
                MoveViewByDrag(e.Location);
            }
            else if (m_OperationMode == OpeMode.ZoomWindow)
            {
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_MouseDown)
            {
                return;
            }
            m_MouseDown = false;
            m_LastPoint = e.Location;
            if (m_Dragging)
            {
                m_Dragging = false;
                if (m_OperationMode == OpeMode.Pan)
                {
                    MoveViewByDrag(e.Location);
                }
                else if (m_OperationMode == OpeMode.ZoomWindow)
                {
                    Rectangle frame = FrameRectangle(m_DownPoint, e.Location);
                    if (frame.Width > TapTolerance && frame.Height > TapTolerance)
                    {
                        CadCoordinate a = DeviceToWorld(frame.Left, frame.Top);
                        CadCoordinate b = DeviceToWorld(frame.Right, frame.Bottom);
                        FitBox(new Extents(a.X, a.Y, b.X, b.Y), 0);
                    }
                    Invalidate();
                }
                return;
            }

            // A tap.
            CadCoordinate world = DeviceToWorld(e.X, e.Y);
            switch (m_OperationMode)
            {
                case OpeMode.PanCenter:
                    m_CenterE = world.X;
                    m_CenterN = world.Y;
                    Invalidate();
                    break;
                case OpeMode.DistanceMeasure:
                    if (!m_MeasureStarted || m_MeasureDone)
                    {
                        m_MeasureStart = world.ToCoordinate();
                        m_MeasureStarted = true;
                        m_MeasureDone = false;
                    }
                    else
                    {
                        m_MeasureEnd = world.ToCoordinate();
                        m_MeasureDone = true;
                    }
                    Invalidate();
                    break;
                default:
                    SelectAt(e);
                    break;
            }
        }

        /// <summary>
        /// Moves the view so that the world point under the pen's first touch follows the pen.
        /// </summary>
        private void MoveViewByDrag(Point current)
        {
            m_CenterE = m_DownCenterE;
            m_CenterN = m_DownCenterN;
            CadCoordinate from = DeviceToWorld(m_DownPoint.X, m_DownPoint.Y);
            CadCoordinate to = DeviceToWorld(current.X, current.Y);
            m_CenterE = m_DownCenterE + (from.X - to.X);
            m_CenterN = m_DownCenterN + (from.Y - to.Y);
            Invalidate();
        }

        /// <summary>
        /// Selects the entities under the tap (the previous selection is released) and raises
        /// SelectEntity with them, nearest first, when there is any.
        /// </summary>
        private void SelectAt(MouseEventArgs e)
        {
            List<CadEntity> hits = HitTest(e.Location);
            ReleaseSelection();
            if (hits.Count == 0)
            {
                return;
            }
            foreach (CadEntity entity in hits)
            {
                entity.Selected = true;
            }
            Invalidate();
            if (SelectEntity != null)
            {
                SelectEntity(this, new SelectEntityEventArgs(hits, e));
            }
        }

        private List<CadEntity> HitTest(Point p)
        {
            float tolerance = ChangeSizeX(HitTolerance);
            List<KeyValuePair<float, CadEntity>> found = new List<KeyValuePair<float, CadEntity>>();
            CadPolylineEntity polyline = null;
            CadVertexEntity previous = null;
            foreach (CadEntity entity in m_Entities)
            {
                if (entity.Type == CadEntity.EntityType.Vertex)
                {
                    CadVertexEntity vertex = (CadVertexEntity)entity;
                    if (polyline != null && vertex.Location.IsExist2D())
                    {
                        if (previous != null)
                        {
                            List<PointF> segment = new List<PointF>();
                            AddSegment(segment, previous.Location, vertex.Location, previous.Bulge);
                            float d = DistanceToPoints(p, segment);
                            if (d <= tolerance && !found.Exists(delegate(KeyValuePair<float, CadEntity> k) { return k.Value == polyline; }))
                            {
                                found.Add(new KeyValuePair<float, CadEntity>(d, polyline));
                            }
                        }
                        previous = vertex;
                    }
                    continue;
                }
                polyline = null;
                previous = null;
                if (!IsEntityVisible(entity) || (!HasLocation(entity) && entity.Type != CadEntity.EntityType.Polyline))
                {
                    continue;
                }
                float distance = float.MaxValue;
                switch (entity.Type)
                {
                    case CadEntity.EntityType.Polyline:
                        polyline = (CadPolylineEntity)entity;
                        continue;
                    case CadEntity.EntityType.Point:
                        distance = Distance2(p, WorldToDevice(((CadPointEntity)entity).Location));
                        break;
                    case CadEntity.EntityType.Text:
                        distance = Distance2(p, WorldToDevice(((CadTextEntity)entity).Location));
                        break;
                    case CadEntity.EntityType.Icon:
                        CadIconEntity icon = (CadIconEntity)entity;
                        if (icon.SearchBound == CadEntity.SearchBound.OffsetPoint)
                        {
                            Rectangle rect = IconRectangle(icon);
                            distance = rect.Contains(p) ? 0f : float.MaxValue;
                        }
                        else
                        {
                            distance = Distance2(p, WorldToDevice(icon.Location));
                        }
                        break;
                    case CadEntity.EntityType.Line:
                        CadLineEntity line = (CadLineEntity)entity;
                        List<PointF> points = new List<PointF>();
                        AddSegment(points, line.LocationStart, line.LocationEnd, line.Bulge);
                        distance = DistanceToPoints(p, points);
                        break;
                    case CadEntity.EntityType.Circle:
                        CadCircleEntity circle = (CadCircleEntity)entity;
                        PointF center = WorldToDevice(circle.Location);
                        PointF edge = WorldToDevice((double)circle.Location.E + (double)circle.Radius, (double)circle.Location.N);
                        distance = System.Math.Abs(Distance2(p, center) - Distance2(center, edge));
                        break;
                    case CadEntity.EntityType.Clothoid:
                        CadClothoidEntity clothoid = (CadClothoidEntity)entity;
                        List<PointF> chord = new List<PointF>();
                        chord.Add(WorldToDevice(clothoid.StartLocation));
                        chord.Add(WorldToDevice(clothoid.EndLocation));
                        distance = DistanceToPoints(p, chord);
                        break;
                }
                if (distance <= tolerance)
                {
                    found.Add(new KeyValuePair<float, CadEntity>(distance, entity));
                }
            }
            // Nearest first; entities at the same distance keep their drawing order.
            List<CadEntity> result = new List<CadEntity>();
            List<KeyValuePair<float, CadEntity>> sorted = new List<KeyValuePair<float, CadEntity>>(found);
            for (int i = 1; i < sorted.Count; i++)
            {
                KeyValuePair<float, CadEntity> item = sorted[i];
                int j = i - 1;
                while (j >= 0 && sorted[j].Key > item.Key)
                {
                    sorted[j + 1] = sorted[j];
                    j--;
                }
                sorted[j + 1] = item;
            }
            foreach (KeyValuePair<float, CadEntity> item in sorted)
            {
                result.Add(item.Value);
            }
            return result;
        }

        private static float Distance2(PointF a, PointF b)
        {
            float dx = a.X - b.X;
            float dy = a.Y - b.Y;
            return (float)System.Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Shortest distance from p to the line through the points.
        /// </summary>
        private static float DistanceToPoints(PointF p, List<PointF> points)
        {
            float best = float.MaxValue;
            for (int i = 1; i < points.Count; i++)
            {
                PointF a = points[i - 1];
                PointF b = points[i];
                float dx = b.X - a.X;
                float dy = b.Y - a.Y;
                float len2 = dx * dx + dy * dy;
                float t = len2 == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2;
                t = System.Math.Max(0, System.Math.Min(1, t));
                float d = Distance2(p, new PointF(a.X + t * dx, a.Y + t * dy));
                if (d < best)
                {
                    best = d;
                }
            }
            return best;
        }
        #endregion
    }
    #endregion
}
