/*
 * Parses the opening records of a road line on import and writes every road line on export. On
 * import, a B01 line is passed unchanged to a new SIMARoadRoadElemState, so that point begins the
 * first straight. An F03 line stores the start chainage and the two pitches in the context,
 * converted from the file's unit with State.DistanceToMeter, and is then read again by
 * SIMARoadRoadAttributeState. On export, the roads in context.RoadList are written in list order.
 * Neighbouring sections share an end point, so only the first section writes its starting point.
 */
using System;
using System.Collections.Generic;


using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;

using ObveDex.Mobile.DataExchange.Properties;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// Waits for a road line's F03 attributes or its first B01; on export it writes every road
    /// line.
    /// </summary>
    class SIMARoadRoadStartState : SIMARoadBaseState
    {
        /// <summary>
        /// The state has no fields of its own; only Type is set, so any new instance acts the same
        /// as another.
        /// </summary>
        public SIMARoadRoadStartState()
        {
            this.Type = StateType.SIMA_ROAD_ROAD_START;
        }

        /// <summary>
        /// A line that matches neither B01 nor F03 returns this, so other records before a road
        /// line's first point are skipped.
        /// </summary>
        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // F03 needs a non-empty add field and three commas after the kind. The station and
            // middle fields may be empty, but a line with fewer fields does not match and is
            // skipped.
            string pattern = @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" +
                              @"|^(?:\s*(?<kind>F03)\s*,(?<add>[^,]+),(?<station>[^,]*),(?<middle>[^,]*))";

            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "B01")
                {
                    // The new element state gets the same B01 line, so this point becomes the
                    // first point of the first straight. Its return value becomes the next state.
                    return new SIMARoadRoadElemState().ImportExecute(context, param, strLine);
                }

                if (type == "F03")
                {
                    // The pattern accepts any text except commas, so a value that is not a number
                    // makes double.Parse throw a FormatException, not a DataExchangeException.
                    string add = m.Groups["add"].Value;
                    string station = m.Groups["station"].Value;
                    string middle = m.Groups["middle"].Value;

                    // Blank pitch fields default to a station pitch of 20.0 and a middle pitch of
                    // 0.0, in the file's distance unit before conversion.
                    if( station == "" )
                    {
                        station = "20.0";
                    }

                    if( middle == "" )
                    {
                        middle = "0.0";
                    }

                    // The three values keep their order: add, station, middle. The defaults are
                    // converted too, so a blank station field gives 20.0 in the file's unit, then
                    // converted to meters.
                    DistanceUnit unit = param.UnitDistance;
                    context.SetRoadAttribute(State.DistanceToMeter(double.Parse(add), unit),
                                             State.DistanceToMeter(double.Parse(station), unit),
                                             State.DistanceToMeter(double.Parse(middle), unit));

                    // The F03 line is read again by the attribute state.
                    return new SIMARoadRoadAttributeState().ImportExecute(context, param, strLine); 
                }
            }

            return this;
        }

        /// <summary>
        /// Each road gets Z00 and F00 headers, an F03 line for main and center lines, its sections,
        /// and F99; the file ends with G99. The return is always null.
        /// </summary>
        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            // A new list is built on each call. Every line added below ends with "\r\n", so the
            // caller can join the entries as they are.
            stringList = new List<string>();

            // Road numbers in F00 count from 1 in list order.
            int road_no = 1;

            // Both format strings are computed once for the whole export. They are put into the
            // templates below by replacing the placeholder words "coord" and "dist".
            string strCoordinateStringFormat = GetCoordinateFormat(param.CoordinateRoundMeter);
            string strDistStringFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);

            DistanceUnit unit = param.UnitDistance;

            foreach (SIMARoadData road in context.RoadList)
            {
                // These defaults are kept when road.Type matches none of the cases in the switch.
                string s_type = "";
                int c_type = -1;

                // Codes 1 to 5 in F00 match the road types; any other type writes an empty name
                // and -1.
                switch (road.Type)
                {
                    case SIMARoadData.RoadType.IP_LINE:
                        s_type = "/" + Resources.IP_LINE + "/";
                        c_type = 1;
                        break;
                    case SIMARoadData.RoadType.MAIN_LINE:
                        s_type = "/" + Resources.MAIN_LINE + "/";
                        c_type = 2;
                        break;
                    case SIMARoadData.RoadType.CENTER_LINE:
                        s_type = "/" + Resources.CENTER_LINE + "/";
                        c_type = 3;
                        break;
                    case SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT:
                        s_type = "/" + Resources.WIDTH_PALING_LINE_LEFT + "/";
                        c_type = 4;
                        break;
                    case SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT:
                        s_type = "/" + Resources.WIDTH_PALING_LINE_RIGHT + "/";
                        c_type = 5;
                        break;
                }

                // String does not implement IFormattable, so ":s" has no effect and the text is
                // inserted as it is.
                stringList.Add(string.Format("Z00,{0:s},\r\n", s_type));
                // Fields are the road number, a fixed 1, the road name and the type code. For
                // example, the second road in the list, a center line, gives "F00,2,1,<name>,3,".
                stringList.Add(string.Format("F00,{0:d},1,{1:s},{2:d},\r\n", road_no, road.Name, c_type));

                if ((road.Type == SIMARoadData.RoadType.MAIN_LINE) || (road.Type == SIMARoadData.RoadType.CENTER_LINE))
                {
                    // The pitches are rounded in place, so export changes the road data. They use
                    // the coordinate rounding setting while being printed with the distance
                    // format.
                    road.StationPitch.Round(unit,  double.Parse(param.CoordinateRoundMeter));
                    road.MiddlePitch.Round(unit,  double.Parse(param.CoordinateRoundMeter));
                    // The "dist" placeholder is replaced by the distance format, so "{0:dist}"
                    // becomes something like "{0:0.000}".
                    string lineF03 = string.Format("F03,{0:dist},{1:dist},{2:dist},\r\n".Replace("dist",strDistStringFormat), State.GetDistanceByUnit(road.StartAddDist, unit),State.GetDistanceByUnit(road.StationPitch, unit), State.GetDistanceByUnit(road.MiddlePitch, unit));
                    stringList.Add(lineF03);
                }

                // Sections are written in list order. This is also the order in which import added
                // them to the context.
                for (int i = 0; i < road.SectionList.Count; i++)
                {
                    SIMAElementSection section = road.SectionList[i];

                    // Only the first section writes its starting point; every later section begins
                    // at index 1, because its first point is the previous section's last point.
                    if (i == 0)
                    {
                        // The element is read without a count check, so the first section of a
                        // road needs at least one point.
                        SIMAElementPoint point = section.ElementPntList[0];
                        // "{0,5}" right-aligns the number in five characters, so point 12 is
                        // written as "   12". The B01 import pattern allows whitespace around the
                        // number, so it reads back.
                        string sb01 = string.Format("B01,{0,5},{1:s},\r\n", point.PointNo, point.PointName);
                        stringList.Add(sb01);

                        switch (road.Type)
                        {
                            case SIMARoadData.RoadType.CENTER_LINE:
                                if (point.AddDist != null)
                                {
                                    // B03 chainages use the coordinate format, while B04 and F03
                                    // distances use the distance format.
                                    string sb03 = string.Format("B03,{0:coord},\r\n".Replace("coord", strCoordinateStringFormat), State.GetDistanceByUnit(point.AddDist, unit));
                                    stringList.Add(sb03);
                        }
                                break;
                            case SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT:
                            case SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT:
                                // Assumes every point on a width paling line has a CenterPoint set
                                // by a B04 on import.
                                string sb04 = string.Format("B04,{0,5},{1:s},{2:dist},{3:dist},\r\n".Replace("dist",strDistStringFormat),point.CenterPoint.PointNo, point.CenterPoint.PointName, State.GetDistanceByUnit(point.AddDist, unit), State.GetDistanceByUnit(point.Offset, unit) );
                                stringList.Add(sb04);
                                break;
                        }
                    }

                    // A section type other than these three writes nothing here, apart from the
                    // starting point above when it is the first section.
                    switch (section.Type)
                    {
                        case SIMAElementSection.SectionType.Line:
                            // A straight writes each point after its first. For width paling
                            // lines, each point is followed by its B04 record; center lines add a
                            // B03 only when AddDist is not null.
                            for (int j = 1; j < section.ElementPntList.Count; j++)
                            {
                                SIMAElementPoint point = section.ElementPntList[j];
                                stringList.Add(string.Format("B01,{0,5},{1:s},\r\n", point.PointNo, point.PointName));

                                switch (road.Type)
                                {
                                    case SIMARoadData.RoadType.CENTER_LINE:
                                        if (point.AddDist != null)
                                        {
                                            string sb03 = string.Format("B03,{0:coord},\r\n".Replace("coord", strCoordinateStringFormat), State.GetDistanceByUnit(point.AddDist, unit) );
                                            stringList.Add(sb03);
                                        }
                                        break;
                                    case SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT:
                                    case SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT:
                                        string sb04 = string.Format("B04,{0,5},{1:s},{2:dist},{3:dist},\r\n".Replace("dist",strDistStringFormat),point.CenterPoint.PointNo, point.CenterPoint.PointName, State.GetDistanceByUnit(point.AddDist, unit), State.GetDistanceByUnit(point.Offset, unit));
                                        stringList.Add(sb04);
                                        break;
                                }
                            }
                            break;

                        case SIMAElementSection.SectionType.radius:

                            // div is 1 for a bend-type IP, and also when the section is longer
                            // than half a circle of its radius. For example, with radius 10 the
                            // half circle is about 31.42, so a length of 40 gives 1.
                            string strC01 = "C01,{0},{1:dist},\r\n".Replace("dist",strDistStringFormat);
                            // IPType.Hairpin forces div to 1. The length test below runs only when
                            // div is still 0.
                            int div = (section.IPType == IPType.Hairpin) ? 1 : 0;
                            if( (div == 0) && (3.141592653589793 * Math.Abs((double)section.Radius) < (double)section.Distance))
                            {
                                div = 1;
                            }
                            string scC01 = string.Format(strC01, div, State.GetDistanceByUnit(section.Radius, unit) );
                            stringList.Add(scC01);

                            // The reference IP is written as C04 only when the section has one.
                            if (section.RefIP != null)
                            {
                                string scC04 = string.Format("C04,{0,5},{1:s},\r\n", section.RefIP.PointNo, section.RefIP.PointName);
                                stringList.Add(scC04);
                            }

                            // C00 and C99 wrap the intermediate points only on center lines,
                            // matching the import check that rejects them on any other type.
                            if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                            {
                                stringList.Add("C00,\r\n");
                            }

                            // The first and last points are left out of the loop; the last one is
                            // written after C99 because import reads it in the end state.
                            for (int j = 1; j < section.ElementPntList.Count - 1; j++)
                            {
                                SIMAElementPoint point = section.ElementPntList[j];
                                stringList.Add(string.Format("B01,{0,5},{1:s},\r\n", point.PointNo, point.PointName));

                                if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                                {
                                    if (point.AddDist != null)
                                    {
                                        string format = "B03,{0:coord},\r\n";
                                        format = format.Replace("coord",strCoordinateStringFormat);
                                        stringList.Add( string.Format( format, State.GetDistanceByUnit(point.AddDist, unit) ));
                                    }
                                }
                            }

                            if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                            {
                                stringList.Add("C99,\r\n");
                            }

                            // Index Count - 1 is the point the next section starts from. When the
                            // curve has only two points, the loop above writes nothing and this is
                            // the only point written for the curve.
                            SIMAElementPoint point1 = section.ElementPntList[section.ElementPntList.Count - 1];
                            stringList.Add(string.Format("B01,{0,5},{1:s},\r\n", point1.PointNo, point1.PointName));

                            if (road.Type == SIMARoadData.RoadType.CENTER_LINE)
                            {
                                if (point1.AddDist != null)
                                {
                                    string format = "B03,{0:coord},\r\n";
                                    format = format.Replace("coord",strCoordinateStringFormat);
                                    stringList.Add( string.Format( format, State.GetDistanceByUnit(point1.AddDist, unit) ));
                                }
                            }
                            break;

                        case SIMAElementSection.SectionType.clothoid:
                            // ParamA passes through the same unit conversion as the radii when
                            // written.
                            string strC02 = "C02,{0:dist},{1:dist},{2:dist},\r\n".Replace("dist",strDistStringFormat);
                            // The three values are written in the order ParamA, start radius, end
                            // radius, which is the order in which the element state reads them
                            // from C02.
                            string scC02 = string.Format(strC02, State.GetDistanceByUnit(section.ParamA, unit),
                                                         State.GetDistanceByUnit(section.StartRadius, unit),
                                                         State.GetDistanceByUnit(section.EndRadius, unit) );
                            stringList.Add(scC02);

                            if (section.RefIP != null)
                            {
                                stringList.Add(string.Format("C04,{0,5},{1:s},\r\n", section.RefIP.PointNo, section.RefIP.PointName));
                            }

                            if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                            {
                                stringList.Add("C00,\r\n");
                            }

                            // As for C01, only the points between the first and the last are
                            // written inside C00 and C99.
                            for (int j = 1; j < section.ElementPntList.Count - 1; j++)
                            {
                                SIMAElementPoint point = section.ElementPntList[j];
                                stringList.Add(string.Format("B01,{0,5},{1:s},\r\n", point.PointNo, point.PointName));

                                if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                                {
                                    if (point.AddDist != null)
                                    {
                                        string format = "B03,{0:coord},\r\n";
                                        format = format.Replace("coord",strCoordinateStringFormat);
                                        stringList.Add( string.Format( format, State.GetDistanceByUnit(point.AddDist, unit) ));
                                    }
                                }
                            }

                            if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                            {
                                stringList.Add("C99,\r\n");
                            }

                            // The last point is written after C99 because import reads it in
                            // SIMARoadRoadSectionEndState, where it ends the curve and starts the
                            // next straight.
                            SIMAElementPoint point2 = section.ElementPntList[section.ElementPntList.Count - 1];
                            stringList.Add(string.Format("B01,{0,5},{1:s},\r\n", point2.PointNo, point2.PointName));

                            if( road.Type == SIMARoadData.RoadType.CENTER_LINE )
                            {
                                if (point2.AddDist != null)
                                {
                                    string format = "B03,{0:coord},\r\n";
                                    format = format.Replace("coord",strCoordinateStringFormat);
                                    stringList.Add( string.Format( format, State.GetDistanceByUnit(point2.AddDist, unit) ));
                                }
                            }
                            break;
                    }
                }
                // F99 closes each road. road_no increases after it, so F00 numbers follow list
                // order, including roads whose type wrote the code -1.
                stringList.Add("F99,\r\n");
                road_no++;
            }

            // G99 is written once after all roads. With an empty RoadList, the output is only
            // "G99,\r\n".
            stringList.Add("G99,\r\n");
            return null;
        }
    }
}
