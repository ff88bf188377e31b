/*
 * Parses the point records of a straight (line) stretch of a SIMA road file, one line per
 * ImportExecute call, and returns the state that should read the next line. B01 opens a pending
 * point, B03 gives it a chainage and commits it, and B04 attaches a center point and a signed
 * offset on width paling lines. The pending point waits in m_point until a later record commits
 * it. C01 and C02 close the straight, give its last point to a new radius or clothoid section and
 * move to SIMARoadRoadSectionState, while F99 commits what is left and returns to
 * SIMARoadStartState. A line that matches no record leaves the state unchanged.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadElemState : SIMARoadBaseState
    {
        /// <summary>
        /// Section being built: an empty Line section with the default constructor, or one the
        /// caller has already seeded with a point; CreateLineSection replaces it when a straight is
        /// split.
        /// </summary>
        private SIMAElementSection m_section;
        /// <summary>
        /// Point from the latest B01 that has not yet been added to m_section; null until the first
        /// B01.
        /// </summary>
        private SIMAElementPoint m_point;

        /// <summary>
        /// Used by SIMARoadRoadSectionEndState to continue with a straight that already holds the
        /// curve's end point as its first point.
        /// </summary>
        public SIMARoadRoadElemState(SIMAElementSection section)
        {
            this.m_section = section;
        }

        /// <summary>
        /// Starts with an empty straight, as when SIMARoadRoadSectionAttributeState leaves a curve
        /// on a B01 line.
        /// </summary>
        public SIMARoadRoadElemState()
        {
            this.Type = StateType.SIMA_ROAD_ROAD_ELEM;
            this.m_section = new SIMAElementSection(SIMAElementSection.SectionType.Line);
            this.m_point = null;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Records are matched from the start of the line, and every kind except B04 allows
            // leading spaces. The B01 number is limited to five digits, so int.Parse below cannot
            // overflow, but fields matched as [^,]* can still make double.Parse throw on
            // non-numeric text. Blank B04 fields give empty groups.
            string pattern = @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" 
                                  + @"|^(?:\s*(?<kind>B03)\s*,(?<add>[^,]*))"
                                  + @"|^(?:(?<kind>B04),(?:\s*(?<no>[0-9]{0,5})\s*)?,(?:\s*(?<name>[^,]*)\s*)?,(?:\s*(?<add>[^,]*)\s*)?,(?:\s*(?<offset>[.0-9]*)\s*)?)"
                                  + @"|^(?:\s*(?<kind>C01)\s*,\s*(?<div>[01])\s*,(?<radius>[^,]*))"
                                  + @"|^(?:\s*(?<kind>C02)\s*,\s*(?<paramA>-?[.0-9]+)\s*,\s*(?<start>-?[.0-9]+)\s*,\s*(?<end>-?[.0-9]+)\s*)"
                                  + @"|^(?:\s*(?<kind>F99)\s*,)";
            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            // A line that is none of these records falls through, and this same state reads the
            // next line.
            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "B01")
                {
                    int no = int.Parse(m.Groups["no"].Value);
                    string tmp = m.Groups["name"].Value;
                    string name = tmp.Trim();

                    // A point that never got a B03 is still committed, with chainage 0, before the
                    // new one replaces it.
                    if (this.m_point != null)
                    {
                        this.m_section.AddToElementPoint(context, this.m_point);  // Add
                    }

                    // The split is decided before the new point exists, so it looks only at points
                    // already committed to the section.
                    this.CreateLineSection(context);
                    this.m_point = new SIMAElementPoint(name, no, (Distance)0.0);
                }

                else if (type == "B03")
                {
                    // The chainage is converted to metres using the file's distance unit before it
                    // is stored on the pending point.
                    Distance add = double.Parse(m.Groups["add"].Value);

                    // A B03 with no B01 before it is a format error.
                    if (this.m_point == null)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

                    this.m_point.AddDist = State.DistanceToMeter(add, param.UnitDistance);
                    this.m_section.AddToElementPoint(context, this.m_point);  // Add
                    // The attribute records that follow a committed point are read by
                    // SIMARoadRoadElemAttributeState on the same section.
                    return new SIMARoadRoadElemAttributeState(this.m_section);
                }

                else if (type == "B04")
                {
                    // B04 is acted on only for left and right width paling lines; on other road
                    // types the line is skipped and the state stays.
                    SIMARoadData.RoadType roadType = context.GetCurrentRoadData().Type;
                    if( (roadType == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT) ||
                        (roadType == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT) )
                    {
                        if (this.m_point == null)
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                        }

                        // At least one of the center point's number and offset must be present.
                        if ((m.Groups["no"].Value == "") && (m.Groups["offset"].Value == ""))
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                        }

                        // Blank fields keep -1, null or Distance.DataEmpty instead of being
                        // parsed.
                        int no = -1;
                        string name = null;
                        Distance add = Distance.DataEmpty;
                        Distance offset = Distance.DataEmpty;

                        if (m.Groups["no"].Value != "")
                        {
                            no = int.Parse(m.Groups["no"].Value);
                        }
                        if (m.Groups["name"].Value != "")
                        {
                            name = m.Groups["name"].Value;
                            name = name.Trim();
                        }
                        if (m.Groups["add"].Value != "")
                        {
                            add = State.DistanceToMeter(double.Parse(m.Groups["add"].Value), param.UnitDistance);
                        }
                        if (m.Groups["offset"].Value != "")
                        {
                            offset = State.DistanceToMeter(double.Parse(m.Groups["offset"].Value), param.UnitDistance);
                        }

                        this.m_point.CenterPoint = new SIMAElementPoint(name, no, add);
                        // Left lines store the offset negated: an offset field of 2.5 becomes
                        // minus its metre value on a left line and plus it on a right line.
                        if (roadType == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT)
                        {
                            this.m_point.Offset = -offset;
                        }
                        else
                        {
                            this.m_point.Offset = offset;
                        }
                    }
                }

                else if (type == "C01")
                {
                    // A curve needs a current road, and it is refused on width paling lines.
                    SIMARoadData road = context.GetCurrentRoadData();
                    SIMAElementSection section = null;

                    if (road == null)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    if ((road.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT) ||
                        (road.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT))
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

                    string div = m.Groups["div"].Value;
                    double radius = double.Parse(m.Groups["radius"].Value);

                    // The new radius section is seeded below with the straight's last point, so
                    // the straight and the curve share their joint.
                    section = new SIMAElementSection(SIMAElementSection.SectionType.radius);

                    // The pending point and the straight are handed to the context only when a
                    // point is pending.
                    if (this.m_point != null)
                    {
                        this.m_section.AddToElementPoint(context, this.m_point);
                        context.AddToElementSection(this.m_section);
                    }

                    // If the straight has no points, the curve starts empty.
                    if (this.m_section.ElementPntList.Count > 0)
                    {
                        section.AddToElementPoint(context, this.m_section.GetTailElementPoint());
                    }

                    // The radius is converted with the same distance unit as the chainages.
                    section.Radius = State.DistanceToMeter(radius, param.UnitDistance);

                    // SIMARoadRoadSectionState reads the curve's own records next.
                    return new SIMARoadRoadSectionState(section);
                }

                else if (type == "C02")
                {
                    SIMARoadData road = context.GetCurrentRoadData();
                    SIMAElementSection section = null;

                    if (road == null)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    if( (road.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT) ||
                        (road.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT) )
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

                    double paramA = double.Parse(m.Groups["paramA"].Value);
                    double start = double.Parse(m.Groups["start"].Value);
                    double end = double.Parse(m.Groups["end"].Value);

                    section = new SIMAElementSection(SIMAElementSection.SectionType.clothoid);

                    // As for C01, the straight and its pending point are committed first, then the
                    // clothoid is seeded with the straight's last point.
                    if (this.m_point != null)
                    {
                        this.m_section.AddToElementPoint(this.m_point);
                        context.AddToElementSection(this.m_section);
                    }

                    if (this.m_section.ElementPntList.Count > 0)
                    {
                        section.AddToElementPoint(context, this.m_section.GetTailElementPoint());
                    }

                    // The clothoid parameter A and both radii are converted with the distance
                    // unit.
                    section.ParamA = State.DistanceToMeter(paramA, param.UnitDistance);
                    section.StartRadius = State.DistanceToMeter(start, param.UnitDistance);
                    section.EndRadius = State.DistanceToMeter(end, param.UnitDistance);

                    return new SIMARoadRoadSectionState(section);
                }

                else if (type == "F99")
                {
                    if (this.m_point != null)
                    {
                        this.m_section.AddToElementPoint(context, this.m_point);  // Add
                    }

                    // At the end of the road, a straight with fewer than two points is not stored.
                    if (this.m_section.ElementPntList.Count > 1)
                    {
                        context.AddToElementSection(this.m_section);
                    }

                    // SIMARoadStartState reads whatever follows the end of this road.
                    return new SIMARoadStartState();
                }
            }

            return this;
        }

        /// <summary>
        /// Closes the current straight when it holds two or more points and the context does not
        /// treat its last point as an intermediate point. The closed section goes to the context,
        /// and a new Line section starts from that same last point. Example: with A and B committed
        /// and B not intermediate, section A–B is stored and the next straight begins with B.
        /// </summary>
        private void CreateLineSection(SIMARoadContext context)
        {
            if ((this.m_section.Type == SIMAElementSection.SectionType.Line) &&
                (this.m_section.ElementPntList.Count > 1))
            {
                SIMAElementPoint point = this.m_section.GetTailElementPoint();

                if (!context.IsCheckIntermediatePnt(point.PointName))
                {
                    context.AddToElementSection(this.m_section);
                    this.m_section = new SIMAElementSection(SIMAElementSection.SectionType.Line);
                    this.m_section.AddToElementPoint(context, point);
                }
            }
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
