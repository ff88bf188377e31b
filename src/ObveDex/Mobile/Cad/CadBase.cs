/*
 * Models drawable CAD entities in north/east coordinates, where entities report a bounding box
 * through GetExtents and boxes are merged with the Extents + operator. CadCoordinate maps a
 * Coordinate's east and north onto X and Y. Each concrete entity (point, line, polyline, vertex,
 * circle, clothoid, text, icon) sets its Type tag in its constructor. The clothoid holds most of
 * the logic, built from truncated power series in arc length and radius. ClothoidPreCalc must run
 * first, because it fixes the origin, length, orientation and series denominators that
 * ClothoidCalcOffset, ClothodCalcRotation and ClothoidCalcLength all read.
 */
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    #region CadCoordinate structure -------------------------------------
    /// <summary>
    /// Plain pair of doubles, with X holding east and Y holding north, which is the reverse of the
    /// north-first order of Coordinate's constructor.
    /// </summary>
    internal struct CadCoordinate
    {
        public double X;
        public double Y;
        public CadCoordinate(double x, double y)
        {
            X = x;
            Y = y;
        }
        /// <summary>
        /// Copies east into X and north into Y, so a Coordinate with north n and east e becomes
        /// CadCoordinate(e, n).
        /// </summary>
        public CadCoordinate(Coordinate c)
        {
            X = (double)c.E;
            Y = (double)c.N;
        }
        /// <summary>
        /// Swaps back to Coordinate's north-first argument order, so CadCoordinate(3, 7) yields a
        /// Coordinate with north 7 and east 3.
        /// </summary>
        public Coordinate ToCoordinate()
        {
            return new Coordinate(Y, X);
        }
    }
    #endregion

    #region IntCoordinate structure --------------------------------------
    /// <summary>
    /// Integer X/Y pair, used as the type of the m_Int… fields on the entities below.
    /// </summary>
    internal struct IntCoordinate
    {
        public int X;
        public int Y;
        public IntCoordinate(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
    #endregion

    #region PointSymbol class --------------------------------------------
    public class PointSymbol
    {
        /// <summary>
        /// 15 by 15 grid of bytes that describes the symbol's dots.
        /// </summary>
        internal byte[,] m_DotPattern;
        public PointSymbol()
        {
            m_DotPattern = new byte[15, 15];
        }
        /// <summary>
        /// Accepts any array whose total element count is 225, then keeps a reference to the
        /// caller's array rather than a copy.
        /// </summary>
        public PointSymbol(byte[,] pattern)
        {
            if (pattern.Length != 15 * 15)
            {
                throw (new System.ArgumentException("Array size must be [15][15]"));
            }
            m_DotPattern = pattern;
        }
        public void SetPattern(byte[,] pattern)
        {
            m_DotPattern = pattern;
        }
    }
    #endregion

    #region CadEntity class ----------------------------------------------
    /// <summary>
    /// Base of the drawable entities: each subclass sets Type in its constructor and supplies its
    /// own bounding box through GetExtents.
    /// </summary>
    public abstract class CadEntity
    {
        public enum EntityType
        {
            Point, Line, Polyline, Vertex, Circle, Clothoid, Text, Icon
        }
        public enum LineStyle
        {
            LayerDependence, SOLID, BORDER, CENTER, DASHDOT, DASHED, DIVIDE, DOT, HIDDEN, PHANTOM
        }
        public enum SearchBound
        {
            BasePoint, OffsetPoint
        }

        /// <summary>
        /// Default value for ColorNumber; it shares its name with LineStyle.LayerDependence, the
        /// style that line-type entities start with.
        /// </summary>
        public const int LayerDependence = 0;
        public int ColorNumber { get; set; }
        public bool Selected { get; set; }
        public int DataHandle { get; set; }
        public string Layer { get; set; }
        /// <summary>
        /// The setter is internal, so only code in this assembly can change the tag after
        /// construction.
        /// </summary>
        public EntityType Type { get; internal set; }
        internal bool Integerlized { get; set; }

        /// <summary>
        /// New entities start on layer "0" with ColorNumber 0, DataHandle -1 and Integerlized
        /// false, so subclasses only set their geometry and Type.
        /// </summary>
        protected CadEntity()
        {
            ColorNumber = LayerDependence;
            Layer = "0";
            DataHandle = -1;
            Integerlized = false;
        }
        internal abstract Extents GetExtents();
    }
    #endregion

    #region Extents Class ------------------------------------------------
    /// <summary>
    /// Axis-aligned box with X as east and Y as north. After Init the box is inverted (min above
    /// max), so any real box wins every comparison when the two are combined with +.
    /// </summary>
    internal class Extents
    {
        CadCoordinate m_Min;
        CadCoordinate m_Max;

        public CadCoordinate Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }
        public CadCoordinate Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>
        /// Midpoint of the box. On an Init'd box, double.MaxValue and double.MinValue cancel out,
        /// which gives (0, 0).
        /// </summary>
        public CadCoordinate Center
        {
            get
            {
                return new CadCoordinate(
                    (m_Max.X + m_Min.X) / 2.0,
                    (m_Max.Y + m_Min.Y) / 2.0);
            }
        }

        public double MinX
        {
            get { return m_Min.X; }
            set { m_Min.X = value; }
        }
        public double MinY
        {
            get { return m_Min.Y; }
            set { m_Min.Y = value; }
        }
        public double MaxX
        {
            get { return m_Max.X; }
            set { m_Max.X = value; }
        }
        public double MaxY
        {
            get { return m_Max.Y; }
            set { m_Max.Y = value; }
        }

        public Extents()
        {
            Init();
        }

        /// <summary>
        /// Zero-width, zero-height box around a single point.
        /// </summary>
        public Extents(double x, double y)
        {
            m_Min.X = m_Max.X = x;
            m_Min.Y = m_Max.Y = y;
        }

        /// <summary>
        /// Sorts each axis, so the corners may come in any order: (5, 1, 2, 4) gives Min (2, 1) and
        /// Max (5, 4).
        /// </summary>
        public Extents(double x1, double y1, double x2, double y2)
        {
            m_Min.X = System.Math.Min(x1, x2);
            m_Min.Y = System.Math.Min(y1, y2);
            m_Max.X = System.Math.Max(x1, x2);
            m_Max.Y = System.Math.Max(y1, y2);
        }

        /// <summary>
        /// Empty state: min at double.MaxValue and max at double.MinValue, so the first union with
        /// a real box yields exactly that box.
        /// </summary>
        public void Init()
        {
            m_Min.X = m_Min.Y = double.MaxValue;
            m_Max.X = m_Max.Y = double.MinValue;
        }

        /// <summary>
        /// Returns 0 instead of a negative span, both for a point box and for an Init'd empty box.
        /// </summary>
        public double GetHeight()
        {
            if (m_Max.Y > m_Min.Y)
            {
                return (m_Max.Y - m_Min.Y);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Same guard as GetHeight, applied along X.
        /// </summary>
        public double GetWidth()
        {
            if (m_Max.X > m_Min.X)
            {
                return (m_Max.X - m_Min.X);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Stores the values as given, without the per-axis sorting that the four-value constructor
        /// does.
        /// </summary>
        public void SetExtents(double minX, double minY, double maxX, double maxY)
        {
            m_Min.X = minX;
            m_Min.Y = minY;
            m_Max.X = maxX;
            m_Max.Y = maxY;
        }

        /// <summary>
        /// Per-axis union: (0,0)-(2,3) + (1,-1)-(4,2) gives (0,-1)-(4,3). new Extents() runs Init
        /// first, then the initializer overwrites all four values.
        /// </summary>
        public static Extents operator +(Extents A, Extents B)
        {
            Extents Z = new Extents()
            {
                MinX = (A.MinX < B.MinX) ? A.MinX : B.MinX,
                MinY = (A.MinY < B.MinY) ? A.MinY : B.MinY,
                MaxX = (A.MaxX > B.MaxX) ? A.MaxX : B.MaxX,
                MaxY = (A.MaxY > B.MaxY) ? A.MaxY : B.MaxY
            };
            return (Z);
        }
    }
    #endregion

    #region CadPointEntity class -----------------------------------------
    public class CadPointEntity : CadEntity
    {
        internal IntCoordinate m_IntLocation;

        public Coordinate Location   { get; set; }
        public string Name { get; set; }
        public PointSymbol Symbol { get; set; }
        public Point NameOffset { get; set; }

        public CadPointEntity(Coordinate pt, string name)
        {
            Location = pt;
            Name = name;
            NameOffset = new Point(5, -10);
            Type = EntityType.Point;
        }

        /// <summary>
        /// A point's box collapses to its location, so the name label and symbol add nothing to it.
        /// </summary>
        internal override Extents GetExtents()
        {
            return new Extents((double)Location.E, (double)Location.N);
        }
    }
    #endregion

    #region CadLineEntity class -------------------------------------------
    /// <summary>
    /// Two-point entity whose extents switch to BulgeParameter whenever Bulge is nonzero.
    /// </summary>
    public class CadLineEntity : CadEntity, ICadLine
    {
        internal IntCoordinate m_IntLocationStart;
        internal IntCoordinate m_IntLocationEnd;
        internal BulgeParameter m_BulgeParameter;

        public Coordinate LocationStart { get; set; }
        public Coordinate LocationEnd { get; set; }
        public double Bulge { get; set; }
        public LineStyle LineStyle { get; set; }
        public int LineWidth { get; set; }

        public LineStyle GetLineStyle()
        {
            return LineStyle;
        }
        public int GetLineWidth()
        {
            return LineWidth;
        }

        public CadLineEntity(Coordinate ptStart, Coordinate ptEnd)
        {
            LineStyle = LineStyle.LayerDependence;
            LineWidth = 1;
            LocationStart = ptStart;
            LocationEnd = ptEnd;
            Type = EntityType.Line;
            Bulge = 0.0;
        }
        internal override Extents GetExtents()
        {
            // Exact comparison: only a bulge of exactly 0.0 gets the box of the two endpoints. Any
            // other value, however small, goes to BulgeParameter.CalculateExtents.
            if (Bulge == 0.0)
            {
                return new Extents((double)LocationStart.E, (double)LocationStart.N,
                    (double)LocationEnd.E, (double)LocationEnd.N);
            }
            else
            {
                return BulgeParameter.CalculateExtents(LocationStart, LocationEnd, Bulge);
            }
        }
    }
    #endregion

    #region CadPolylineEntity class -------------------------------------
    /// <summary>
    /// Carries a code, line style and width. The class holds no coordinates of its own.
    /// </summary>
    public class CadPolylineEntity : CadEntity, ICadLine
    {
        public string Code { get; set; }
        public LineStyle LineStyle { get; set; }
        public int LineWidth { get; set; }
        
        public LineStyle GetLineStyle()
        {
            return LineStyle;
        }
        public int GetLineWidth()
        {
            return LineWidth;
        }

        public CadPolylineEntity()
        {
            LineStyle = LineStyle.LayerDependence;
            LineWidth = 1;
            Type = EntityType.Polyline;
        }
        internal override Extents GetExtents()
        {
            return null;
        }
    }
    #endregion

    #region CadVertexEntity class --------------------------------------
    /// <summary>
    /// Location plus Bulge, with a box that SetExtents can replace.
    /// </summary>
    public class CadVertexEntity : CadEntity
    {
        internal IntCoordinate m_IntLocation;
        internal BulgeParameter m_BulgeParameter;
        Extents m_Extents;

        public Coordinate Location { get; set; }
        public double Bulge { get; set; }

        public CadVertexEntity(Coordinate pt)
        {
            Location = pt;
            Type = EntityType.Vertex;
            Bulge = 0.0;
        }

        /// <summary>
        /// With no box stored through SetExtents, falls back to a zero-size box at Location. Once a
        /// box is set, that same Extents object is returned, so a caller that modifies it changes
        /// the vertex's box.
        /// </summary>
        internal override Extents GetExtents()
        {
            if (m_Extents == null)
            {
                return new Extents((double)Location.E, (double)Location.N);
            }
            else
            {
                return m_Extents;
            }
        }
        /// <summary>
        /// Passing null restores the point-box fallback.
        /// </summary>
        internal void SetExtents(Extents ext)
        {
            m_Extents = ext;
        }
    }
    #endregion

    #region CadCircleEntity class ------------------------------------------
    public class CadCircleEntity : CadEntity, ICadLine
    {
        internal IntCoordinate m_IntLocation;
        internal int m_IntRadius;
        internal int m_IntXMin;
        internal int m_IntYMin;
        internal int m_IntXMax;
        internal int m_IntYMax;

        public Coordinate Location { get; set; }
        public Distance Radius { get; set; }
        public LineStyle LineStyle { get; set; }
        public int LineWidth { get; set; }

        public LineStyle GetLineStyle()
        {
            return LineStyle;
        }
        public int GetLineWidth()
        {
            return LineWidth;
        }

        public CadCircleEntity(Coordinate pt, Distance radius)
        {
            Location = pt;
            Radius = radius;
            Type = EntityType.Circle;
            LineStyle = LineStyle.LayerDependence;
            LineWidth = 1;
        }

        /// <summary>
        /// Square box centred on Location with half-width Radius, computed in Distance before
        /// converting to double. East 50 and north 100 with radius 5 give east 45..55 and north
        /// 95..105.
        /// </summary>
        internal override Extents GetExtents()
        {
            return new Extents( (double)(Location.E - Radius), 
                                (double)(Location.N - Radius),
                                (double)(Location.E + Radius), 
                                (double)(Location.N + Radius));
        }
    }
    #endregion

    #region CadClothoidEntity class ------------------------
    /// <summary>
    /// Transition curve where radius times arc length equals A² along the curve, measured from an
    /// origin of zero curvature. A radius of 0 marks a straight end. The public properties are the
    /// inputs, and the m_ fields are derived from them by ClothoidPreCalc.
    /// </summary>
    public class CadClothoidEntity : CadEntity, ICadLine
    {
        internal Distance m_Length;
        internal double m_Radius;
        internal double m_Bearing;
        internal IntCoordinate m_IntStartPos;
        internal IntCoordinate m_IntEndPos;

        /// <summary>
        /// Lateral (m_Dx) and along-tangent (m_Dy) offsets of the end from m_Start, in the frame
        /// aligned with the origin's tangent; set at the end of ClothoidPreCalc.
        /// </summary>
        internal double m_Dx;
        internal double m_Dy;
        /// <summary>
        /// Series denominators: each is a fixed coefficient times (R·L) raised to the power in its
        /// name, where R·L is m_Radius times the arc length from the origin to the end.
        /// </summary>
        internal double m_PreCalc6RL1;
        internal double m_PreCalc40RL2;
        internal double m_PreCalc336RL3;
        internal double m_PreCalc3456RL4;
        internal double m_PreCalc42240RL5;
        internal double m_PreCalc599040RL6;
        internal double m_PreCalc9676800RL7;
        internal double m_PreCalc175472640RL8;
        internal double m_PreCalc3530096640RL9;
        internal double m_PreCalc78033715200RL10;


        /// <summary>
        /// m_OriginOffset is the arc length from the origin to the flatter end (0 when one end is
        /// straight). m_OriginAngle rotates the local frame into bearings in ClothodCalcRotation.
        /// </summary>
        internal Coordinate m_Origin;
        internal double m_OriginOffset;
        internal double m_OriginAngle;
        internal Coordinate m_Start;
        /// <summary>
        /// Local offsets of m_Start from the origin. ClothoidCalcOffsetMain subtracts them so that
        /// offsets are measured from m_Start.
        /// </summary>
        internal double m_StartOfsX;
        internal double m_StartOfsY;
        internal Coordinate m_End;

        public Coordinate StartLocation { get; set; }
        public Coordinate EndLocation { get; set; }
        public Distance StartRadius { get; set; }
        public Distance EndRadius { get; set; }
        public double A { get; set; }
        public LineStyle LineStyle { get; set; }
        public int LineWidth { get; set; }

        public LineStyle GetLineStyle()
        {
            return LineStyle;
        }
        public int GetLineWidth()
        {
            return LineWidth;
        }

        public CadClothoidEntity(Coordinate ptS, Coordinate ptE, 
            Distance startRadius, Distance endRadius, double paramA)
        {
            StartLocation = ptS;
            EndLocation = ptE;
            StartRadius = startRadius;
            EndRadius = endRadius;
            A = paramA;
            Type = EntityType.Clothoid;
            LineStyle = LineStyle.LayerDependence;
            LineWidth = 1;
        }

        /// <summary>
        /// Arc length from the origin to radius R is A²/|R| (0 for a straight end), so m_Length is
        /// the difference of the two ends: A = 100, StartRadius 0 and EndRadius 200 give 50 - 0 =
        /// 50. The curve is then oriented so that m_Start is the flatter end and m_Radius is the
        /// signed radius at m_End. CalcAngle runs last because it reads m_Origin, m_End and
        /// m_Radius.
        /// </summary>
        internal void CaclClothoidFactor()
        {
            double D = A * A;
            double E = (EndRadius == (Distance)0.0) ? 0.0 : D / (System.Math.Abs((double)EndRadius));
            double F = (StartRadius == (Distance)0.0) ? 0.0 : D / (System.Math.Abs((double)StartRadius));

            m_Length = (Distance)(System.Math.Abs(E - F));
            // A straight end is itself the origin, so no offset is needed. When that end is
            // EndLocation, the ends swap and the radius is negated so the turn direction survives
            // the reversed traversal.
            if ((StartRadius == (Distance)0.0) || (EndRadius == (Distance)0.0))
            {
                m_OriginOffset = 0;
                if (StartRadius == (Distance)0.0)
                {
                    m_Origin = m_Start = StartLocation;
                    m_End = EndLocation;
                    m_Radius = (double)EndRadius;
                }
                else
                {
                    m_Origin = m_Start = EndLocation;
                    m_End = StartLocation;
                    m_Radius = (double)(StartRadius * (Distance)(-1.0));
                }
            }
            else
            {
                // With both ends curved, the origin lies A²/Rmax of arc before the flatter end. A
                // = 100, StartRadius 400 and EndRadius 200 give m_OriginOffset 25 and m_Length 50
                // - 25 = 25; because |400| > |200|, the ends keep their order.
                double R = System.Math.Max(System.Math.Abs((double)StartRadius), System.Math.Abs((double)EndRadius));
                m_OriginOffset = (A * A) / R;

                if (System.Math.Abs((double)StartRadius) > System.Math.Abs((double)EndRadius))
                {
                    m_Origin = CalcOrigin(StartLocation, EndLocation, StartRadius, EndRadius);
                    m_Start = StartLocation;
                    m_End = EndLocation;
                    m_Radius = (double)EndRadius;
                }
                else
                {
                    // Reversed traversal: the ends swap and both radii are negated before the
                    // origin is fitted.
                    m_Origin = CalcOrigin(EndLocation, StartLocation,
                        EndRadius * (Distance)(-1.0), StartRadius * (Distance)(-1.0));
                    m_Start = EndLocation;
                    m_End = StartLocation;
                    m_Radius = (double)(StartRadius * (Distance)(-1));
                }
            }
            CalcAngle();
        }

        /// <summary>
        /// Fits the local series positions of both ends to the given world ends. (N, E) is the
        /// rotation-and-scale pair that maps the local chord PolarE - PolarS onto the world chord
        /// ce - cs, divided by the local chord's length squared. Applying that pair to PolarS and
        /// subtracting the result from cs gives the origin. A negative radius at either end
        /// multiplies both N components by -1. The local A shadows the property A inside this
        /// method.
        /// </summary>
        Coordinate CalcOrigin(Coordinate cs, Coordinate ce, Distance rs, Distance re)
        {
            double Sign = (((double)rs < 0.0) || ((double)re < 0.0)) ? -1 : 1;
            Coordinate PolarS = CalcPolarCoordinate((Distance)(System.Math.Abs((double)rs)));
            PolarS.N *= (Distance)Sign;
            Coordinate PolarE = CalcPolarCoordinate((Distance)(System.Math.Abs((double)re)));
            PolarE.N *= (Distance)Sign;

            double A = (double)(PolarE.N - PolarS.N);
            double B = (double)(PolarE.E - PolarS.E);
            double X = (double)(ce.N - cs.N);
            double Y = (double)(ce.E - cs.E);

            double S = 1.0 / (A * A + B * B);
            double N = S * (A * X + B * Y);
            double E = S * (B * X - A * Y);

            double nOrigin = (double)(cs.N - (Distance)N * PolarS.N - (Distance)E * PolarS.E);
            double eOrigin = (double)(cs.E + (Distance)E * PolarS.N - (Distance)N * PolarS.E);
            return new Coordinate(nOrigin, eOrigin);
        }

        /// <summary>
        /// Local position of the point where the curve reaches the given radius. L = A²/radius is
        /// the arc length there; N is the along-tangent coordinate and E the lateral one, each an
        /// eight-term alternating series in L²/R². A = 100 and radius 200 give L = 50, N ≈ 50 × (1
        /// - 0.0015625) ≈ 49.92 and E ≈ 2500/1200 × (1 - 0.0011) ≈ 2.08. Radius 0 returns the
        /// origin itself.
        /// </summary>
        Coordinate CalcPolarCoordinate(Distance radius)
        {
            double N;
            double E;

            if (radius == (Distance)0.0)
            {
                return new Coordinate(0, 0);
            }

            double L = (double)((Distance)(A * A) / radius);
            // A2 through A14 are even powers of L, not of the parameter A.
            double A2 = L * L;
            double A4 = A2 * A2;
            double A6 = A2 * A4;
            double A8 = A2 * A6;
            double A10 = A2 * A8;
            double A12 = A2 * A10;
            double A14 = A2 * A12;
            double R2 = (double)(radius * radius);
            double R4 = R2 * R2;
            double R6 = R2 * R4;
            double R8 = R2 * R6;
            double R10 = R2 * R8;
            double R12 = R2 * R10;
            double R14 = R2 * R12;

            double P40 = 40.0;
            double P3456 = 3456.0;
            double P599040 = 599040.0;
            double P175472640 = 175472640.0;
            double P78033715200 = 78033715200.0;
            double P49049763840000 = 49049763840000.0;
            double P41421544567603200 = 41421544567603200.0;
            double P56 = 56.0;
            double P7040 = 7040.0;
            double P1612800 = 1612800.0;
            double P588349440 = 588349440.0;
            double P313373491200 = 313373491200.0;
            double P229552894771200 = 229552894771200.0;
            double P221391014068224000 = 221391014068224000.0;

            N = L * (1 -
                A2 / (P40 * R2) +
                A4 / (P3456 * R4) -
                A6 / (P599040 * R6) +
                A8 / (P175472640 * R8) -
                A10 / (P78033715200 * R10) +
                A12 / (P49049763840000 * R12) -
                A14 / (P41421544567603200 * R14));

            E = (double)((Distance)A2 / ((Distance)6.0 * radius) *
                (Distance)(1 -
                A2 / (P56 * R2) +
                A4 / (P7040 * R4) -
                A6 / (P1612800 * R6) +
                A8 / (P588349440 * R8) -
                A10 / (P313373491200 * R10) +
                A12 / (P229552894771200 * R12) -
                A14 / (P221391014068224000 * R14)));

            return new Coordinate(N, E);
        }

        /// <summary>
        /// The bearing from origin to end, minus the end's polar angle L1 in the local frame, gives
        /// the frame's rotation; Dirc reverses the L1 term for negative radii. With an origin
        /// offset, m_Bearing also allows for the tangent turn at the flatter end, offset/(2·Rmax),
        /// where PolarL recovers Rmax as A²/offset. A = 100 and offset 25 give Rmax 400 and a turn
        /// of 25/800 = 0.03125 rad.
        /// </summary>
        void CalcAngle()
        {
            double D = A * A;
            double Dirc = (m_Radius < 0.0) ? -1 : 1;
            Angle Angle0 = m_Origin.CalcDirectionAngle(m_End);
            Coordinate PolarCoordinate = CalcPolarCoordinate((Distance)System.Math.Abs(m_Radius));
            Angle L1 = (Angle)System.Math.Atan2((double)PolarCoordinate.E, (double)PolarCoordinate.N);

            if (m_OriginOffset != 0.0)
            {
                double PolarL = D / m_OriginOffset;
                double PolarLv = m_OriginOffset / (PolarL * 2);
                m_Bearing = (double)(Angle.Normalization(Angle0 - (L1 - (Angle)PolarLv) * (Angle)Dirc));
                m_OriginAngle = (double)(Angle.Normalization(Angle0 - L1 * (Angle)Dirc));
            }
            else
            {
                m_Bearing = m_OriginAngle = (double)(Angle.Normalization(Angle0 - L1 * (Angle)Dirc));
            }
        }

        /// <summary>
        /// Must run before any offset, rotation or length query. It recomputes the factors, builds
        /// the denominators, records the start's local offset, rejects tangent turns above π/2
        /// between the ends, and finally replaces m_End with the series-computed end point.
        /// </summary>
        internal void ClothoidPreCalc()
        {
            CaclClothoidFactor();

            // Radius times total arc length from the origin: A = 100 with radius 200 and length 50
            // gives c = 10000, which is A².
            double c = (double)((Distance)m_Radius * (m_Length + (Distance)m_OriginOffset));
            double c2 = c;
            m_PreCalc6RL1 = 6.0 * c;
            m_PreCalc40RL2 = 40.0 * (c2 = c2 * c);
            m_PreCalc336RL3 = 336.0 * (c2 = c2 * c);
            m_PreCalc3456RL4 = 3456.0 * (c2 = c2 * c);
            m_PreCalc42240RL5 = 42240.0 * (c2 = c2 * c);
            m_PreCalc599040RL6 = 599040.0 * (c2 = c2 * c);
            m_PreCalc9676800RL7 = 9676800.0 * (c2 = c2 * c);
            m_PreCalc175472640RL8 = 175472640.0 * (c2 = c2 * c);
            m_PreCalc3530096640RL9 = 3530096640.0 * (c2 = c2 * c);
            m_PreCalc78033715200RL10 = 78033715200.0 * (c2 = c2 * c);
            // Zeroed first because ClothoidCalcOffsetMain subtracts them. The length-0 call then
            // returns the raw local position of the start, which is nonzero only when
            // m_OriginOffset > 0.
            m_StartOfsX = m_StartOfsY = 0.0;

            double dx = 0.0;
            double dy = 0.0;
            ClothoidCalcOffset(0.0, ref dx, ref dy);
            m_StartOfsX = dx;
            m_StartOfsY = dy;

            // The tangent angle at arc length s from the origin is s/(2R); this compares the end's
            // angle with the start's angle. Radii 400 and 200 with A = 100 give 50/400 - 25/800 =
            // 0.09375 rad, well under π/2.
            if (System.Math.Abs((double)((m_Length + (Distance)m_OriginOffset) / (Distance)(2 * System.Math.Abs(m_Radius)) -
                (Distance)(m_OriginOffset / (2 * System.Math.Max
                (System.Math.Abs((double)StartRadius), System.Math.Abs((double)EndRadius)))))) > System.Math.PI / 2.0)
            {
                throw new System.ArgumentException("Parameter error when change in direction > 90 degrees");
            }

            // The end's offset from m_Start, rotated into world coordinates, replaces the m_End
            // that CaclClothoidFactor took from the input points.
            ClothoidCalcOffset((double)m_Length, ref m_Dx, ref m_Dy);
            m_End = ClothodCalcRotation(m_Dx, m_Dy);
        }
        /// <summary>
        /// length counts from m_Start and is shifted to an origin-based length before the range
        /// check against the origin-to-end length; outside that range both outputs are 0. cdx
        /// receives the lateral part and cdy the along-tangent part.
        /// </summary>
        internal void ClothoidCalcOffset(double length, ref double cdx, ref double cdy)
        {
            length += m_OriginOffset;

            if ((length < 0.0) || (length > (double)(m_Length + (Distance)m_OriginOffset)))
            {
                cdx = cdy = 0.0;
            }
            else
            {
                Coordinate Dp = ClothoidCalcOffsetMain(length);
                cdx = (double)Dp.N;
                cdy = (double)Dp.E;
            }
        }

        /// <summary>
        /// Takes an origin-based length and returns the offset from m_Start in the local frame,
        /// with the lateral part as N and the along-tangent part as E. It reads the denominators,
        /// so ClothoidPreCalc must have filled them.
        /// </summary>
        Coordinate ClothoidCalcOffsetMain(double length)
        {
            double L2 = length * length;
            double L3 = L2 * length;
            double L5 = L3 * L2;
            double L7 = L5 * L2;
            double L9 = L7 * L2;
            double L11 = L9 * L2;
            double L13 = L11 * L2;
            double L15 = L13 * L2;
            double L17 = L15 * L2;
            double L19 = L17 * L2;
            double L21 = L19 * L2;

            // Lateral part: odd powers L³, L⁷ … L¹⁹ over the precomputed denominators. 50³/(6 ×
            // 10000) ≈ 2.083 matches E from CalcPolarCoordinate for the same curve.
            double n = L3 / m_PreCalc6RL1 - L7 / m_PreCalc336RL3 + L11 / m_PreCalc42240RL5 - L15 / m_PreCalc9676800RL7
                + L19 / m_PreCalc3530096640RL9 - m_StartOfsX;
            // Along-tangent part: L with alternating corrections from L⁵ to L²¹. For length 50 and
            // R·L = 10000, the first correction is 50⁵/(40 × 10⁸) ≈ 0.078.
            double e = length - L5 / m_PreCalc40RL2 + L9 / m_PreCalc3456RL4 - L13 / m_PreCalc599040RL6 + L17 / m_PreCalc175472640RL8
                - L21 / m_PreCalc78033715200RL10 - m_StartOfsY;
            return new Coordinate(n, e, (double)Distance.DataEmpty);
        }

        /// <summary>
        /// Turns a local offset (lateral dx, along dy) into world coordinates. atan2(dx, dy) plus
        /// m_OriginAngle gives a bearing from north, and the distance d along that bearing is added
        /// to m_Start. A zero offset returns m_Start.
        /// </summary>
        internal Coordinate ClothodCalcRotation(double dx, double dy)
        {
            double d = System.Math.Sqrt(dx * dx + dy * dy);
            double a = (d == 0.0) ? 0.0 : System.Math.Atan2(dx, dy);
            a += m_OriginAngle;
            double e = d * System.Math.Sin(a);
            double n = d * System.Math.Cos(a);
            return new Coordinate((double)(m_Start.N + (Distance)n), (double)(m_Start.E + (Distance)e));
        }

        /// <summary>
        /// Bisection for the length from m_Start whose along-tangent offset equals startDy; it
        /// returns that length and both offsets. Targets below 0 clamp to the start (all zero), and
        /// targets above m_Dy clamp to the end (m_Length, m_Dx, m_Dy). It assumes the along offset
        /// grows with length and needs ClothoidPreCalc to have run.
        /// </summary>
        internal void ClothoidCalcLength(double startDy, double tolerance, ref double len, ref double dx, ref double dy)
        {
            double low = 0.0 + m_OriginOffset;
            double cdyLow = 0.0;
            if (startDy < cdyLow)
            {
                len = low - m_OriginOffset;
                dx = 0.0;
                dy = 0.0;
                return;
            }
            double high = (double)(m_Length + (Distance)m_OriginOffset);
            double cdyHigh = m_Dy;
            if (startDy > cdyHigh)
            {
                len = high - m_OriginOffset;
                dx = m_Dx;
                dy = m_Dy;
                return;
            }
            // The 0.01 floor bounds the loop: a 25-unit span stops after 12 halvings, because
            // 25/2¹¹ ≈ 0.0122 is still above the tolerance and 25/2¹² ≈ 0.0061 is not.
            tolerance = System.Math.Max(tolerance, 0.01);
            double mid;
            double cdyMid;
            // do-while runs at least once, so the first midpoint always overwrites this initial
            // value before it is read.
            Coordinate Dp = new Coordinate(dx, dy);
            do
            {
                mid = (high + low) / 2.0;

                Dp = ClothoidCalcOffsetMain(mid);
                cdyMid = (double)Dp.E;
                if (cdyMid < startDy)
                {
                    low = mid;
                    cdyLow = cdyMid;
                }
                else
                {
                    high = mid;
                    cdyHigh = cdyMid;
                }
            } while (((high - low) > tolerance));
            // Taken from the last midpoint probed, which lies within the tolerance of the target,
            // and converted back to a length from m_Start.
            len = mid - m_OriginOffset;
            dx = (double)Dp.N;
            dy = cdyMid;
            return;
        }

        internal override Extents GetExtents()
        {
            // The box spans only StartLocation and EndLocation.
            return new Extents((double)StartLocation.E, (double)StartLocation.N,
                (double)EndLocation.E, (double)EndLocation.N);
        }
    }
    #endregion

    #region CadTextEntity class ----------------------------------------
    /// <summary>
    /// Anchor selects which of the twelve text reference positions Location marks. New text
    /// defaults to HLeft_VBottom with rotation 0.
    /// </summary>
    public class CadTextEntity : CadEntity
    {
        internal IntCoordinate m_IntLocation;
        internal int m_IntHeight;

        public enum AnchorPosition
        {
            HLeft_VTop, HCenter_VTop, HRight_VTop,
            HLeft_VCenter, HCenter_VCenter, HRight_VCenter, 
            HLeft_VBottom, HCenter_VBottom, HRight_VBottom,
            HLeft_VBaseline, HCenter_VBaseline, HRight_VBaseline
        }

        public Coordinate Location { get; set; }
        public string Text { get; set; }
        public AnchorPosition Anchor { get; set; }
        public Distance Height { get; set; }
        public double Rotation { get; set; }

        public CadTextEntity(Coordinate pt, string text, Distance height)
        {
            Location = pt;
            Text = text;
            Height = height;
            Type = EntityType.Text;
            Anchor = AnchorPosition.HLeft_VBottom;
            Rotation = 0.0;
        }

        internal override Extents GetExtents()
        {
            // Only the anchor point; Height and Text do not enlarge the box.
            return new Extents((double)Location.E, (double)Location.N);
        }
    }
    #endregion

    #region CadIconEntity class ----------------------------------------
    /// <summary>
    /// Both constructors set Offset to (0, 0) and SearchBound to BasePoint; the icon-only
    /// constructor leaves Location for the caller to assign.
    /// </summary>
    public class CadIconEntity : CadEntity
    {
        private Size m_Offset;
        internal IntCoordinate m_IntLocation;

        public Coordinate Location { get; set; }
        public Icon Icon { get; set; }
        public Size Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }
        public CadIconEntity(Coordinate pt, Icon icon)
        {
            Icon = icon;
            Type = EntityType.Icon;
            Location = pt;
            Offset = new Size(0, 0);
            SearchBound = SearchBound.BasePoint;
        }
        public CadIconEntity(Icon icon)
        {
            Icon = icon;
            Type = EntityType.Icon;
            Offset = new Size(0, 0);
            SearchBound = SearchBound.BasePoint;
        }

        public SearchBound SearchBound { get; set; }

        internal override Extents GetExtents()
        {
            // The box is the location point only; the icon's size and Offset are not counted.
            return new Extents((double)Location.E, (double)Location.N);
        }
    }
    #endregion

}
