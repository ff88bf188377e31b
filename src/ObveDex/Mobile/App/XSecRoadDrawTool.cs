/*
 * Draws cross-section survey results for one station of a road alignment in two CAD views: a plan
 * map of the road and a cross-section profile. CalcCenterCoordFromName first sets the station
 * position and the design cross section in the shared XSecRoadData. GetXSecData or AddXSecData
 * then read the radial measurement points and poles stored for that station and turn each into an
 * offset from the center line. They keep these in ListData, sorted by offset, with each point's
 * poles placed next to it. DrawMap shows one of the two panels and redraws ListData there, and the
 * icon and viewport methods act on whichever view is visible. XRadialTool wraps the database
 * lookups, and XSecRoadDispData holds one displayed point.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public class XSecRoadDrawTool
    {
        private XSecRoadData Data
        {
            get { return this.m_Data; }
            set { this.m_Data = value; }
        }

        private RoadCadControl roadCadControl;
        private XSectionCadControl xSecCadControl;
        private System.Windows.Forms.Panel panelRoad;
        private System.Windows.Forms.Panel panelXSec;
        private XSecRoadData m_Data;
        /// <summary>
        /// Layer owned by this tool on the road control; CadClear deletes and recreates it, so
        /// everything drawn here is wiped on each redraw.
        /// </summary>
        private const string Const_LayerNameRoad = "XSecRoadResultsFormRoad";
        private const string Const_LayerNameXSec = "XSecRoadResultsFormXSec";
        /// <summary>
        /// Stake line and icon from the last DrawPointIconRoad call, kept so the next call can
        /// remove them before drawing new ones.
        /// </summary>
        private CadLineEntity m_LineEntityStake = null;
        private CadIconEntity m_IconStake = null;
        /// <summary>
        /// Display rows: main measurement points sorted by offset, each followed or preceded by its
        /// own pole rows. The grid index passed to the icon methods is an index into this list.
        /// </summary>
        private List<XSecRoadDispData> m_ListData = new List<XSecRoadDispData>();
        /// <summary>
        /// Icons for the selected row and the parent row. CadClear sets both to null after the
        /// layers are recreated, so the next draw creates fresh icons.
        /// </summary>
        private CadIconEntity m_IconDrawSelect = null;
        private CadIconEntity m_IconDrawParent = null;
        private CadDraw m_CadDrawRoad;
        private CadDraw m_CadDrawXSec;
        /// <summary>
        /// Static, so the chosen view and the saved viewports are shared by every instance. They
        /// persist when the tool is created again; the cross-section view is the default.
        /// </summary>
        private static bool m_IsMapXSec = true;
        private static Coordinate[] m_ViewPortRoad = null;
        private static Coordinate[] m_ViewPortXSec = null;

        public XSecRoadDrawTool(XSecRoadData data, RoadCadControl roadCad_Control, System.Windows.Forms.Panel panel_Road, XSectionCadControl xSecCad_Control, System.Windows.Forms.Panel panel_XSec)
        {
            this.Data = data;
            this.roadCadControl = roadCad_Control;
            this.xSecCadControl = xSecCad_Control;
            this.panelRoad = panel_Road;
            this.panelXSec = panel_XSec;
            this.m_CadDrawRoad = new CadDraw(roadCad_Control);
            this.m_CadDrawXSec = new CadDraw(xSecCad_Control);
            // All database lookups for points, poles and coordinates go through this helper, bound
            // to the same DataCenter as the data.
            this.XRadialTool = new XRadialTool(data.DataCenter);
        }

        public bool CalcCenterCoordFromName(string centerName)
        {
            // Clears the old position and cross section first, so any failed return leaves no
            // stale station behind, with one exception noted below.
            this.Data.RoadPosition = null;
            this.Data.XSection = new XSection();
            NumberPoint obj = RoadUtility.GetNumberPointOnCenterLine(this.m_Data.DataCenter, centerName);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (obj == null)
            {
                return false;
            }

            List<DbPVIPnt> listPVI = null;
            // Vertical points of intersection are passed only when a vertical alignment is set;
            // with a null list the calculator works without the profile.
            if (this.m_Data.DataCenter.Vertical.VerticalID != 0)
            {
                listPVI = this.m_Data.DataCenter.PVIPntList;
            }
            CoordinateControlList ctrlList = this.Data.DataCenter.CoordinateControlList;
            // Without entries in ListGM no position can be computed, so the method gives up,
            // leaving RoadPosition null.
            if (ctrlList.ListGM == null || ctrlList.ListGM.Count == 0)
            {
                return false;
            }
            // Computes the center-line coordinate at the point's cumulative distance with zero
            // offset; the result supplies CenterCoord, TangentLineAngle and CumulativeDist for the
            // later offset calculations.
            this.Data.RoadPosition = RoadCalculator.CalcCoordinate(
                obj.CumulativeDist, 0,
                ctrlList.ListEM, ctrlList.ListGM, listPVI,
                this.Data.DataCenter.AlignmentValid, false);

            // Both the position and the as-built check must succeed before the design cross
            // section is filled. If only the as-built check fails, RoadPosition stays set even
            // though false is returned.
            if (this.Data.RoadPosition != null
                && CalcAsBuilt(this.m_Data.RoadPosition.CenterCoord))
            {
                XSectionControlEx.CalcXSection(this.m_Data.DataCenter, obj.CumulativeDist, this.m_Data.XSection, this.m_Data.DataCenter.XSectType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only tests whether the as-built position can be computed between CumulativeBP and
        /// CumulativeEP; the computed value itself is discarded.
        /// </summary>
        private bool CalcAsBuilt(Coordinate coord)
        {
            RoadPosition asBuilt = RoadCalc.CalcAsBuilt(this.m_Data.DataCenter, coord, this.m_Data.CumulativeBP, this.m_Data.CumulativeEP, false);
            return (asBuilt != null);
        }

        private XRadialTool XRadialTool { get; set; }

        /// <summary>
        /// Rebuilds ListData from scratch for the current station. Because the list is cleared
        /// first, AddListData finds no old poles to carry over.
        /// </summary>
        public void GetXSecData()
        {
            this.ListData.Clear();
            List<XSecRoadListData> input = GetXSecRoadListData();
            AddListData(input);
        }

        /// <summary>
        /// Collects every measurement point stored at the station's cumulative distance and, after
        /// each one, its poles. It returns null, not an empty list, when no station position has
        /// been set.
        /// </summary>
        private List<XSecRoadListData> GetXSecRoadListData()
        {
            List<XSecRoadListData> listData = new List<XSecRoadListData>();
            if (this.Data.RoadPosition == null)
            {
                return null;
            }

            Distance cumulativeDist = this.Data.RoadPosition.CumulativeDist;
            List<XRadialMeasurePnt> pnts = this.XRadialTool.GetXRadialMeasurePntList(cumulativeDist);
            if (pnts != null)
            {
                foreach (XRadialMeasurePnt xPnt in pnts)
                {
                    // Poles are read only for a point that was itself accepted, meaning its raw
                    // record exists and its coordinate carries the radial measurement flag.
                    if (AddXRadialMeasurePnt(xPnt, ref listData))
                    {
                        if (xPnt.PoleExist)
                        {
                            AddXRadialMeasurePoles(xPnt, ref listData);
                        }
                    }
                }
            }
            return listData;
        }

        private bool AddXRadialMeasurePnt(XRadialMeasurePnt pnt, ref List<XSecRoadListData> listData)
        {
            // TSRawID must have a value here; Value on an empty nullable throws. The raw record
            // links the measurement to the coordinate ID that is looked up next.
            DbTSRawData tsRaw = DbTSRawData.SearchDB(this.Data.DataCenter.DBConnection, pnt.TSRawID.Value);
            if (tsRaw != null)
            {
                return FindDataFromGlobalList(tsRaw.CoordID, pnt, null, ref listData);
            }
            return false;
        }

        private void AddXRadialMeasurePoles(XRadialMeasurePnt pnt, ref List<XSecRoadListData> listData)
        {
            // Each pole follows the same raw-record-to-coordinate path as its point; poles whose
            // raw record or coordinate is missing are skipped silently.
            List<XRadialMeasurePole> poles = this.XRadialTool.GetXRadialMeasurePoleList(pnt);
            if (poles != null)
            {
                foreach (XRadialMeasurePole pole in poles)
                {
                    DbTSRawData tsRaw2 = DbTSRawData.SearchDB(this.Data.DataCenter.DBConnection, pole.TSRawID.Value);
                    if (tsRaw2 != null)
                    {
                        FindDataFromGlobalList(tsRaw2.CoordID, null, pole, ref listData);
                    }
                }
            }
        }

        /// <summary>
        /// Merges new entries into ListData while keeping the layout rule: main points sorted by
        /// offset and every pole grouped with its main point. Pole rows never take part in the
        /// sort; they are pulled out, collected, and placed again by InsertPoleData.
        /// </summary>
        private void AddListData(List<XSecRoadListData> input)
        {
            if (input == null)
            {
                return;
            }

            List<XSecRoadDispData> listPoles = new List<XSecRoadDispData>();

            // Poles already in ListData are taken out so the sort cannot move them; reversed
            // groups are collected backwards to restore their original order.
            for (int k = this.ListData.Count - 1; k >= 0; k--)
            {
                // A row with a main point stays in the list; every other row is a pole row and is
                // moved to listPoles.
                XSecRoadDispData old = this.ListData[k];
                if (old.XRadialMeasurePnt != null) continue;
                this.ListData.RemoveAt(k);
                if (old.IsReverse) listPoles.Add(old); else listPoles.Insert(0, old);
                // The flag is cleared because InsertPoleDataMain decides the side again and sets
                // it anew.
                old.IsReverse = false;
            }

            foreach (XSecRoadListData xSecRLData in input)
            {
                FromXSectionResult result;
                // Gives the signed distance of the measured coordinate from the center line,
                // measured across the tangent direction at the station's center coordinate.
                XSecRoadCalc.Calc(xSecRLData.Coord.Coordinate, this.Data.RoadPosition.CenterCoord, this.Data.RoadPosition.TangentLineAngle, out result);

                XSecRoadDispData data = new XSecRoadDispData(this.Data.DataCenter);
                data.SurveyCoordinate = new SurveyCoordinate(xSecRLData.Coord);
                data.SurveyCoordinate.PointName = xSecRLData.Coord.PointName;
                data.SurveyCoordinate.CoordID = xSecRLData.Coord.CoordID;
                // The cross-section coordinate puts the measured height and the offset from the
                // center line into a SurveyCoordinate. Compare sorts on its E component, and the
                // third value is left empty.
                data.XSecCoordinate = new SurveyCoordinate(xSecRLData.Coord.Coordinate.Z, (double)result.FromCenterLine, (double)Distance.DataEmpty);
                data.XSecCoordinate.PointName = xSecRLData.Coord.PointName;
                data.XSecCoordinate.CoordID = xSecRLData.Coord.CoordID;
                data.FromXSectionResult = result;
                data.XRadialMeasurePnt = xSecRLData.XRadialMeasurePnt;
                data.XRadialMeasurePole = xSecRLData.XRadialMeasurePole;

                // New main points join the sort, and new poles wait in listPoles with the poles
                // carried over from the old list.
                if (data.XRadialMeasurePnt != null) this.ListData.Add(data);
                else listPoles.Add(data);
            }

            // List.Sort is not stable, so two points with equal offsets after rounding may swap
            // places between rebuilds.
            this.ListData.Sort(delegate(XSecRoadDispData clLenA, XSecRoadDispData clLenB)
            {
                return Compare(clLenA, clLenB);
            });

            InsertPoleData(listPoles);
        }

        /// <summary>
        /// Orders rows by the E component of the cross-section coordinate, compared with RoundCalc
        /// rounding. For Rail and River structure types the getter negates E, so there the order
        /// runs the other way.
        /// </summary>
        private int Compare(XSecRoadDispData clLenA, XSecRoadDispData clLenB)
        {
            return RoundCalc.Compare(clLenA.XSecCoordinate.Coordinate.E, clLenB.XSecCoordinate.Coordinate.E);
        }

        private void InsertPoleData(List<XSecRoadDispData> listPoles)
        {
            // The loop re-reads Count each pass because InsertPoleDataMain grows the list and may
            // move i. Pole rows inserted after i have no main point, so later passes skip them.
            for (int i = 0; i < this.ListData.Count; i++)
            {
                XSecRoadDispData data = this.ListData[i];
                if (data.XRadialMeasurePnt != null 
                    && data.XRadialMeasurePnt.PoleExist) InsertPoleDataMain(ref i, listPoles);
            }
        }

        private void InsertPoleDataMain(ref int i, List<XSecRoadDispData> listPoles)
        {
            // Poles are matched to this row by point ID, and listPoles keeps its order, so poles
            // appear in the order they were collected.
            int xRadialID = GetXRadialID(this.ListData, i);
            Distance cLLength = GetXRadialCLLength(this.ListData, i);
            List<XSecRoadDispData> listPole = new List<XSecRoadDispData>();
            foreach (XSecRoadDispData pole in listPoles)
            {
                if (xRadialID == pole.XRadialMeasurePole.XRadialMeasurePntID) 
                    listPole.Add(pole);
            }
            if (listPole == null || listPole.Count < 1) 
                return;

            // The side is chosen from the sign of CLLength: zero or positive puts poles after the
            // point, negative before it. Where Data reports a river structure type, the side is
            // flipped. Example: CLLength -2.0 on a road gives mode -1; on a river it gives +1.
            int mode = (cLLength >= 0) ? 1 : -1;
            mode = (this.Data.IsStructureTypeRiver) ? (-1) * mode : mode;

            if (mode >= 0) 
            {
                this.ListData.InsertRange(i + 1, listPole); 
                return ;
            }
            // Poles placed before the point are reversed, so the pole list grows outward from the
            // point in both directions. IsReverse lets AddListData undo this reversal on the next
            // merge.
            listPole.Reverse();
            foreach (XSecRoadDispData pole in listPole) pole.IsReverse = true;
            this.ListData.InsertRange(i, listPole);
            // Example: a point at i=2 with poles A and B on the negative side becomes B at 2, A at
            // 3 and the point at 4. i becomes 4, so the caller's i++ moves on past the point.
            i = i + listPole.Count;
        }

        /// <summary>
        /// Returns 0 when the index is out of range or the row has no main point.
        /// </summary>
        private static int GetXRadialID(List<XSecRoadDispData> listData, int index)
        {
            XRadialMeasurePnt pnt = GetXRadialMeasurePnt(listData, index);
            if (pnt == null) return 0;
            return pnt.XRadialMeasurePntID;
        }

        /// <summary>
        /// Returns Distance.DataEmpty instead of a length when no main point is found at the index.
        /// </summary>
        private static Distance GetXRadialCLLength(List<XSecRoadDispData> listData, int index)
        {
            Distance empty = Distance.DataEmpty;

            XRadialMeasurePnt pnt = GetXRadialMeasurePnt(listData, index);
            if (pnt == null) return empty;

            return pnt.CLLength;
        }

        private static XRadialMeasurePnt GetXRadialMeasurePnt(List<XSecRoadDispData> listData, int index)
        {
            XRadialMeasurePnt result = null;
            if (listData != null)
            {
                if (0 <= index && index < listData.Count)
                {
                    result = listData[index].XRadialMeasurePnt;
                }
            }
            return result; 
        }

        /// <summary>
        /// Adds one point without clearing ListData and without reading its poles. Existing poles
        /// are pulled out, and the list is sorted and regrouped again by AddListData.
        /// </summary>
        public void AddXSecData(XRadialMeasurePnt pnt, int coordID)
        {
            List<XSecRoadListData> listData = new List<XSecRoadListData>();
            if (FindDataFromGlobalList(coordID, pnt, null, ref listData))
            {
                AddListData(listData);
            }
        }

        public void CadClear()
        {
            // Deleting and recreating both layers removes only entities this tool drew; other
            // layers on the controls stay untouched.
            this.CadDrawRoad.DeleteLayer(Const_LayerNameRoad);
            this.CadDrawRoad.CreateLayer(Const_LayerNameRoad);
            this.CadDrawXSec.DeleteLayer(Const_LayerNameXSec);
            this.CadDrawXSec.CreateLayer(Const_LayerNameXSec);
            m_IconDrawSelect = null;
            m_IconDrawParent = null;
        }

        /// <summary>
        /// The panel is switched before drawing, so Visible on the controls already matches the
        /// view when the icon and viewport methods run later.
        /// </summary>
        public void DrawMap()
        {
            if (IsMapXSec == true)
            {
                this.panelXSec.Visible = true;
                this.panelRoad.Visible = false;
                DrawXSec();
            }
            else
            {
                this.panelXSec.Visible = false;
                this.panelRoad.Visible = true;
                DrawXYMap();
            }
        }

        private bool FindDataFromGlobalList(int? coordID, XRadialMeasurePnt input, XRadialMeasurePole pole, ref List<XSecRoadListData> listData)
        {
            // A coordinate is accepted only when its Type has the radial measurement point flag
            // set. For a main point, pole is null; for a pole, input is null; this is how the two
            // kinds are told apart later.
            SurveyCoordinate surveyCoord = this.XRadialTool.SearchSurveyCoordinate(coordID);
            if (surveyCoord != null && (surveyCoord.Type & SurveyCoordinate.PointType.XRadialMsrPoint) > 0)
            {
                XSecRoadListData xSecRLData = new XSecRoadListData();
                xSecRLData.Coord = surveyCoord;
                xSecRLData.Coord.CoordID = surveyCoord.CoordID;
                xSecRLData.Coord.PointName = surveyCoord.PointName;
                xSecRLData.XRadialMeasurePnt = input;
                xSecRLData.XRadialMeasurePole = pole;
                listData.Add(xSecRLData);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the profile in ListData order, which is offset order with poles grouped in,
        /// joining each row to the next with a red segment. An empty list draws only the design
        /// section.
        /// </summary>
        private void DrawXSec()
        {
            CadClear();
            this.xSecCadControl.SetupData(this.Data.XSection);
            this.xSecCadControl.SetLabelXSectionText(Resources.View_XSection + m_Data.XSection.Name);

            // The last row gets a point and an icon but no segment, because it has no next row;
            // with a single row no line is drawn at all.
            for (int i = 0; i < this.ListData.Count; i++)
            {
                if (i != (this.ListData.Count - 1))
                {
                    SurveyCoordinate from = this.ListData[i].XSecCoordinate;
                    SurveyCoordinate to = this.ListData[i + 1].XSecCoordinate;
                    this.CadDrawXSec.DrawLine(from, to, CadDraw.CadDrawColor.Red);
                    // The returned point entity is stored on the row, so the row keeps a reference
                    // to what was drawn for it in the current view.
                    this.ListData[i].CadPointEntity = this.CadDrawXSec.DrawPoint(from);
                    this.CadDrawXSec.DrawIcon(IconType.XRadialMeasurePnt, from);
                }
                else
                {
                    SurveyCoordinate from = this.ListData[i].XSecCoordinate;
                    this.ListData[i].CadPointEntity = this.CadDrawXSec.DrawPoint(from);
                    this.CadDrawXSec.DrawIcon(IconType.XRadialMeasurePnt, from);
                }
            }
            this.xSecCadControl.ZoomExtent();
        }

        /// <summary>
        /// The road control's own cross sections are drawn first. CadClear then removes only this
        /// tool's layers, so those sections survive while the earlier points, user line and icons
        /// are dropped.
        /// </summary>
        public void DrawXYMap()
        {
            this.roadCadControl.DrawXSectionAll(this.Data.DataCenter);
            CadClear();
            DrawUserXSection();

            foreach (XSecRoadDispData data in this.ListData)
            {
                data.CadPointEntity = this.CadDrawRoad.DrawPoint(data.SurveyCoordinate);
                this.CadDrawRoad.DrawIcon(IconType.XRadialMeasurePnt, data.SurveyCoordinate);
            }
            // Also shows the other stored radial measurement coordinates as plain points, skipping
            // those already shown through ListData.
            for (int i = 0; i < this.Data.DataCenter.CoordinateControlList.ListXSecRoad.Count; i++) SetupData(i);
            this.roadCadControl.ZoomExtent();
        }

        /// <summary>
        /// Draws the design cross section on the plan map as one thick red line from its first to
        /// its last composed point. It draws nothing when the section is missing or has fewer than
        /// two points.
        /// </summary>
        private void DrawUserXSection()
        {
            if (this.Data.XSection == null) return;
            if (this.Data.XSection.ComposedPoints == null) return;
            if (this.Data.XSection.ComposedPoints.Count < 2) return;

            List<ComposedPoint> cmpPoints = this.Data.XSection.ComposedPoints;
            ComposedPoint cmpLeft = GetComposedPoint(false, cmpPoints);
            ComposedPoint cmpRight = GetComposedPoint(true, cmpPoints);
            if (cmpLeft == null || cmpRight == null) return;

            CadLineEntity line = this.CadDrawRoad.DrawLine(cmpLeft.Coordinate, cmpRight.Coordinate, CadDraw.CadDrawColor.Red);
            line.LineWidth = 2;
        }

        public void DrawPointIconRoad(Coordinate coordStk)
        {
            // The stake line runs from the given stake coordinate to the instrument position of
            // the current station. Only one stake line and icon exist at a time, since the old
            // ones are deleted first.
            Coordinate coordStn = this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate;
            CadDraw cad = this.CadDrawRoad;
            if (m_LineEntityStake != null)
            {
                cad.DeleteLine(m_LineEntityStake);
            }
            if (m_IconStake != null)
            {
                cad.DeleteIcon(m_IconStake);
            }

            this.m_LineEntityStake = cad.DrawLine(coordStk, coordStn, CadDraw.CadDrawColor.Blue);
            m_IconStake = CadDrawRoad.DrawIcon(IconType.ControlPointStake, coordStk);
        }

        /// <summary>
        /// false picks the first composed point and true the last; the range check returns null for
        /// an empty list.
        /// </summary>
        private ComposedPoint GetComposedPoint(bool mode, List<ComposedPoint> cmpPoints)
        {
            int index = (!mode) ? 0 : (cmpPoints.Count - 1);
            if (0 <= index && index < cmpPoints.Count)
            {
                return cmpPoints[index];
            }
            return null;
        }

        /// <summary>
        /// index addresses ListXSecRoad; entries without the radial measurement flag or already in
        /// ListData draw nothing. Points drawn here are not kept, so only CadClear removes them.
        /// </summary>
        private void SetupData(int index)
        {
            SurveyCoordinate surveyCoord = this.XRadialTool.GetXSecRoadSurveyCoordinate(index);
            if (surveyCoord != null)
            {
                if (!IsOnXSecData(surveyCoord))
                {
                    CadDrawRoad.DrawPoint(surveyCoord);
                }
            }
        }

        /// <summary>
        /// Matches by CoordID only and scans the whole list even after a match is found.
        /// </summary>
        private bool IsOnXSecData(SurveyCoordinate input)
        {
            bool result = false;
            foreach (XSecRoadDispData data in this.ListData)
            {
                if (data.SurveyCoordinate.CoordID == input.CoordID) result = true;
            }
            return result;
        }

        public void ZoomExtent()
        {
            if (IsMapXSec == true)
            {
                m_CadDrawXSec.CadControl.ZoomExtent();
            }
            else
            {
                m_CadDrawRoad.CadControl.ZoomExtent();
            }
        }

        /// <summary>
        /// The control is chosen by which panel is visible, while the coordinate is chosen by
        /// m_IsMapXSec. The two agree once DrawMap has run. An index outside ListData is ignored,
        /// and only one selection icon exists at a time.
        /// </summary>
        public void IconDraw_Select(int index)
        {
            if (0 <= index && index < this.ListData.Count)
            {
                CadDraw cad = (this.panelRoad.Visible) ? this.CadDrawRoad : this.CadDrawXSec;
                SurveyCoordinate surveyCoord = (m_IsMapXSec == true)
                    ? this.ListData[index].XSecCoordinate
                    : this.ListData[index].SurveyCoordinate;
                if (m_IconDrawSelect != null) IconDelete_Select();
                m_IconDrawSelect = cad.DrawIcon(IconType.SelectedPoint, surveyCoord.Coordinate);
            }
        }

        public void IconDelete_Select()
        {
            if (m_IconDrawSelect != null)
            {
                CadDraw cad = (this.panelRoad.Visible) ? this.CadDrawRoad : this.CadDrawXSec;
                cad.DeleteIcon(m_IconDrawSelect);
                m_IconDrawSelect = null;
            }
        }

        /// <summary>
        /// Unlike IconDraw_Select, there is no range check: index must be within ListData. An
        /// existing parent icon is moved with EditEntity, and a new one is drawn only after
        /// CadClear or on first use.
        /// </summary>
        public void IconDraw_Parent(int index)
        {
            CadDraw cad = (this.panelRoad.Visible) ? this.CadDrawRoad : this.CadDrawXSec;
            SurveyCoordinate surveyCoord = (m_IsMapXSec == true)
                ? this.ListData[index].XSecCoordinate
                : this.ListData[index].SurveyCoordinate;
            if (m_IconDrawParent != null)
            {
                m_IconDrawParent.Location = surveyCoord.Coordinate;
                cad.EditEntity(m_IconDrawParent);
            }
            else
            {
                m_IconDrawParent = cad.DrawIcon(IconType.GPS_SELECT, surveyCoord.Coordinate);
            }
        }

        public List<XSecRoadDispData> ListData
        {
            get { return this.m_ListData; }
            private set { this.m_ListData = value; }
        }

        public CadDraw CadDrawRoad
        {
            get { return this.m_CadDrawRoad; }
            private set { this.m_CadDrawRoad = value; }
        }

        public CadDraw CadDrawXSec
        {
            get { return this.m_CadDrawXSec; }
            private set { this.m_CadDrawXSec = value; }
        }

        public string LayerNameRoad
        {
            get { return XSecRoadDrawTool.Const_LayerNameRoad; }
        }

        public string LayerNameXSec
        {
            get { return XSecRoadDrawTool.Const_LayerNameXSec; }
        }

        public bool IsMapXSec
        {
            get { return XSecRoadDrawTool.m_IsMapXSec; }
            set { XSecRoadDrawTool.m_IsMapXSec = value; }
        }

        public Coordinate[] ViewPortRoad
        {
            get { return m_ViewPortRoad; }
            set { m_ViewPortRoad = value; }
        }

        public Coordinate[] ViewPortXSec
        {
            get { return m_ViewPortXSec; }
            set { m_ViewPortXSec = value; }
        }

        /// <summary>
        /// Restores the saved windows, each only for a control that is visible and has a saved
        /// window that passes IsViewPortUseful. Because the fields are static, a window saved by an
        /// earlier instance is reused.
        /// </summary>
        public void ZoomWindowByViewPort()
        {
            ZoomWindowByViewPort(this.roadCadControl, this.ViewPortRoad);
            ZoomWindowByViewPort(this.xSecCadControl, this.ViewPortXSec);
        }

        private void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort)
        {
            if (cadControl.Visible == true && viewPort != null)
            {
                if (this.IsViewPortUseful(viewPort))
                {
                    cadControl.ZoomWindow(viewPort);
                }
            }
        }

        /// <summary>
        /// Needs at least the two corners, and they must differ in plan. Two equal corners would
        /// give a zero-size window to zoom to.
        /// </summary>
        public bool IsViewPortUseful(Coordinate[] viewPort)
        {
            if (viewPort == null) return false;
            if (viewPort.Length < 2)
            {
                // viewPort[0]=topLeft,viewPort[1]=bottomRight
                return false;
            }
            if (RoundCalc.Equals2D(viewPort[0], viewPort[1])) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only visible controls are read, so the hidden view keeps the window saved for it last
        /// time.
        /// </summary>
        public void SetViewPortFromZoomWindow()
        {
            if (this.roadCadControl.Visible)
            {
                this.ViewPortRoad = this.roadCadControl.GetCurrentViewport();
            }
            if (this.xSecCadControl.Visible)
            {
                this.ViewPortXSec = this.xSecCadControl.GetCurrentViewport();
            }
        }

        /// <summary>
        /// The same window is applied to each visible control; normally only one is visible after
        /// DrawMap.
        /// </summary>
        public void SetZoomWindow(Coordinate[] viewPort)
        {
            if (this.roadCadControl.Visible)
            {
                this.roadCadControl.ZoomWindow(viewPort);
            }
            if (this.xSecCadControl.Visible)
            {
                this.xSecCadControl.ZoomWindow(viewPort);
            }
        }

        /// <summary>
        /// Falls back to the cross-section control whenever the road control is hidden, whether or
        /// not the cross-section control is visible.
        /// </summary>
        public Coordinate[] GetCurrentViewPort()
        {
            if (this.roadCadControl.Visible)
            {
                return this.roadCadControl.GetCurrentViewport();
            }
            else
            {
                return this.xSecCadControl.GetCurrentViewport();
            }
        }

        /// <summary>
        /// One candidate row before offset calculation. FindDataFromGlobalList sets only one of
        /// XRadialMeasurePnt and XRadialMeasurePole.
        /// </summary>
        internal class XSecRoadListData
        {
            public SurveyCoordinate Coord
            {
                get;
                set;
            }

            public XRadialMeasurePnt XRadialMeasurePnt
            {
                get;
                set;
            }

            public XRadialMeasurePole XRadialMeasurePole
            {
                get;
                set;
            }
        }
    }

    /// <summary>
    /// Database lookups for radial measurements, given both as static methods taking a DataCenter
    /// and as instance forwards using the one passed in at construction.
    /// </summary>
    internal class XRadialTool
    {
        public XRadialTool(DataCenter dc)
        {
            this.DataCenter = dc;
        }

        private DataCenter DataCenter { get; set; }

        /// <summary>
        /// Reads every measurement set from the database and sorts it by cumulative distance with
        /// rounding. A null result from the database is passed through unsorted.
        /// </summary>
        public static List<XRadialMeasurePnts> GetXRadialMeasurePntsList(DataCenter dc)
        {
            List<XRadialMeasurePnts> result = XRadialMeasureControl.GetXRadialMeasurePntsListFromDB(dc);
            if (result != null)
            {
                result.Sort(delegate(XRadialMeasurePnts x, XRadialMeasurePnts y)
                {
                    return SortCumulativeDist(x, y);
                });
            }
            return result;
        }

        public List<XRadialMeasurePnts> GetXRadialMeasurePntsList()
        {
            return GetXRadialMeasurePntsList(this.DataCenter);
        }

        private static int SortCumulativeDist(XRadialMeasurePnts x, XRadialMeasurePnts y)
        {
            return RoundCalc.Compare(x.CumulativeDist, y.CumulativeDist);
        }

        /// <summary>
        /// Returns the first set whose cumulative distance is equal after rounding; a null list
        /// from the database gives null.
        /// </summary>
        public static XRadialMeasurePnts GetXRadialMeasurePnts(DataCenter dc, Distance cumulativeDist)
        {
            // The list is read again on each call and is not sorted here, so the first match
            // follows the order the database returns.
            List<XRadialMeasurePnts> listPnts = XRadialMeasureControl.GetXRadialMeasurePntsListFromDB(dc);
            if (listPnts == null) return null;
            foreach (XRadialMeasurePnts pnts in listPnts)
            {
                if (RoundCalc.Subtract(cumulativeDist, pnts.CumulativeDist) == 0)
                {
                    return pnts;
                }
            }
            return null;
        }

        public XRadialMeasurePnts GetXRadialMeasurePnts(Distance cumulativeDist)
        {
            return GetXRadialMeasurePnts(this.DataCenter, cumulativeDist);
        }

        /// <summary>
        /// Finds the set at the station and reads its points by the set's ID. It returns null when
        /// no set lies at that distance.
        /// </summary>
        public static List<XRadialMeasurePnt> GetXRadialMeasurePntList(DataCenter dc, Distance cumulativeDist)
        {
            XRadialMeasurePnts pnts = GetXRadialMeasurePnts(dc, cumulativeDist);
            if (pnts != null)
            {
                return XRadialMeasureControl.GetXRadialMeasurePntListFromDB(dc, pnts.XRadialMeasurePntsID);
            }
            return null;
        }

        public List<XRadialMeasurePnt> GetXRadialMeasurePntList(Distance cumulativeDist)
        {
            return GetXRadialMeasurePntList(this.DataCenter, cumulativeDist);
        }

        public static List<XRadialMeasurePole> GetXRadialMeasurePoleList(DataCenter dc, int xRadialMeasurePntID)
        {
            return XRadialMeasureControl.GetXRadialMeasurePoleListFromDB(dc, xRadialMeasurePntID);
        }

        public List<XRadialMeasurePole> GetXRadialMeasurePoleList(int xRadialMeasurePntID)
        {
            return GetXRadialMeasurePoleList(this.DataCenter, xRadialMeasurePntID);
        }

        /// <summary>
        /// pt must not be null, since its ID is read directly.
        /// </summary>
        public static List<XRadialMeasurePole> GetXRadialMeasurePoleList(DataCenter dc, XRadialMeasurePnt pt)
        {
            return XRadialMeasureControl.GetXRadialMeasurePoleListFromDB(dc, pt.XRadialMeasurePntID);
        }

        public List<XRadialMeasurePole> GetXRadialMeasurePoleList(XRadialMeasurePnt pt)
        {
            return GetXRadialMeasurePoleList(this.DataCenter, pt.XRadialMeasurePntID);
        }

        /// <summary>
        /// tsRawID must have a value, since the cast throws on null. The coordinate is looked up
        /// only in the ListXSecRoad list held in memory, not in the database.
        /// </summary>
        public static SurveyCoordinate SearchSurveyCoordinateFromRawID(DataCenter dc, int? tsRawID)
        {
            DbTSRawData tsRaw = DbTSRawData.SearchDB(dc.DBConnection, (int)tsRawID);
            if (tsRaw != null)
            {
                DbCoordinate dbCoord = dc.CoordinateControlList.ListXSecRoad.Find(delegate(DbCoordinate aa)
                {
                    return aa.CoordID == tsRaw.CoordID;
                });
                if (dbCoord != null)
                {
                    return CoordinateControl.ConvertToSurveyCoordinate(dbCoord);
                }
            }
            return null;
        }

        public SurveyCoordinate SearchSurveyCoordinateFromRawID(int? tsRawID)
        {
            return SearchSurveyCoordinateFromRawID(this.DataCenter, tsRawID);
        }

        /// <summary>
        /// A null ID returns null. Otherwise the Find result is handed to the converter even when
        /// no coordinate matches.
        /// </summary>
        public static SurveyCoordinate SearchSurveyCoordinate(DataCenter dc, int? coordID)
        {
            if (coordID != null)
            {
                DbCoordinate dbCoord = dc.CoordinateControlList.ListXSecRoad.Find(delegate(DbCoordinate aa)
                {
                    return aa.CoordID == (int)coordID;
                });
                return CoordinateControl.ConvertToSurveyCoordinate(dbCoord);
            }
            return null;
        }

        public SurveyCoordinate SearchSurveyCoordinate(int? coordID)
        {
            return SearchSurveyCoordinate(this.DataCenter, coordID);
        }

        /// <summary>
        /// Returns a coordinate only for an index inside ListXSecRoad whose entry has the radial
        /// measurement flag. DrawXYMap walks every index through this method.
        /// </summary>
        public static SurveyCoordinate GetXSecRoadSurveyCoordinate(DataCenter dc, int index)
        {
            if (0 <= index && index < dc.CoordinateControlList.ListXSecRoad.Count)
            {
                DbCoordinate dbSurveCoord = dc.CoordinateControlList.ListXSecRoad[index];
                if (dbSurveCoord != null && (dbSurveCoord.PointType & PointTypeT.XRadialMsrPoint) > 0)
                {
                    return CoordinateControl.ConvertToSurveyCoordinate(dbSurveCoord);
                }
            }
            return null;
        }

        public SurveyCoordinate GetXSecRoadSurveyCoordinate(int index)
        {
            return GetXSecRoadSurveyCoordinate(this.DataCenter, index);
        }

        /// <summary>
        /// Returns null for a null ID or a missing raw record; otherwise the record is converted
        /// with the DataCenter's settings.
        /// </summary>
        public static TSRawData GetTSRawData(DataCenter dc, int? tsRawID)
        {
            if (tsRawID != null)
            {
                DbTSRawData tsRaw = DbTSRawData.SearchDB(dc.DBConnection, (int)tsRawID);
                if (tsRaw != null)
                {
                    return RawDataControl.ConvertToDc(dc, tsRaw);
                }
            }
            return null;
        }

        public TSRawData GetTSRawData(int? tsRawID)
        {
            return GetTSRawData(this.DataCenter, tsRawID);
        }

    }

    /// <summary>
    /// One displayed measurement: its plan coordinate, its cross-section coordinate and offset
    /// result, the main point or pole it came from, and whether it sits in a reversed pole group.
    /// </summary>
    public class XSecRoadDispData : XSecCoordDispData
    {
        private DataCenter m_DataCenter = null;
        private SurveyCoordinate m_XSecCoordinate = null;

        public XSecRoadDispData(DataCenter dc) {
            this.IsReverse = false;
            this.m_DataCenter = dc;
        }

		/// <summary>
		/// Reading this property returns the stored coordinate for most structure types. For Rail
		/// and River it returns a new copy with E negated, so the profile is mirrored. Example:
		/// stored E = 3.5 reads as -3.5.
		/// </summary>
		public SurveyCoordinate XSecCoordinate {
			get {return ConvertStructureTypeRever(m_XSecCoordinate);}
			set {this.m_XSecCoordinate = value;}
		}

		private SurveyCoordinate ConvertStructureTypeRever(SurveyCoordinate input) {
			if (input != null && IsStructureTypeRiver) {
                SurveyCoordinate output = new SurveyCoordinate(input);
                // N and Z are copied unchanged; only E changes sign.
                output.Coordinate = new Coordinate(input.Coordinate.N, (-1) * input.Coordinate.E, input.Coordinate.Z);
                return output;
            } 
            return input;
		}

        public FromXSectionResult FromXSectionResult { get; set; }

        public XRadialMeasurePnt XRadialMeasurePnt { get; set; }
        public XRadialMeasurePole XRadialMeasurePole { get; set; }
        /// <summary>
        /// Set by InsertPoleDataMain for poles placed before their point in reversed order, and
        /// cleared by AddListData when it pulls them out again.
        /// </summary>
        public bool IsReverse { get; set; }

        /// <summary>
        /// True for both Rail and River structure types, read from the job information each time
        /// the property is used.
        /// </summary>
        private bool IsStructureTypeRiver {
            get {
                switch (m_DataCenter.JobInfo.StructureType) {
                    case StructureType.Rail:
                    case StructureType.River:
                        return true;
                    default :
                        return false;
                }
            }
        }
    }
}
