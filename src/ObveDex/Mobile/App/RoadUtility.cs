/*
 * Resolves a station name typed by the user into positions on the road centre line. The name is
 * first looked up among registered element points, as a whole and then after splitting off a
 * trailing signed offset. Only if that fails is it parsed as a station number plus offset.
 * GetNumberPointOnCenterLine returns one NumberPoint. The duplicate variant also collects every
 * centre-line coordinate the same station number reaches when the cut/fill end-point list
 * (dc.BrakeList) is applied, because one station number can land at several cumulative distances,
 * and it returns them sorted along the road.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    public class RoadUtility
    {
        /// <summary>
        /// True only when the name resolves to two or more positions; a null or single-entry result
        /// counts as not duplicated.
        /// </summary>
        public static bool CheckNumberPointOnCenterLineDuplicate(DataCenter dc, string pointName)
        {
            List<RoadPosition> listposition = GetNumberPointOnCenterLineDuplicate(dc, pointName);
            if (listposition != null && listposition.Count > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for an empty name or when nothing resolves. The bare catch swallows
        /// exceptions, so any positions collected before a failure are still sorted and returned.
        /// </summary>
        public static List<RoadPosition> GetNumberPointOnCenterLineDuplicate(DataCenter dc, string pointName)
        {
            if (string.IsNullOrEmpty(pointName))
            {
                return null;
            }

            NumberPoint numPoint = null;

            List<RoadPosition> listPosition = new List<RoadPosition>();

            try
            {
                RoadPointName roadPointName = new RoadPointName();

                // A name found among element points yields exactly one position (the else branch),
                // so the multi-position search runs only for station-number input.
                numPoint = GetNumberPoint_FromDB(dc, pointName);

                if (numPoint == null)
                {
                    // This call only acts as a gate: its result is replaced below, but a null
                    // here, from an unparseable name or a point inside an end-point range, ends
                    // the search.
                    numPoint = GetNumberPoint_FromStationInput(dc, pointName, Distance.DataEmpty);
                    if (numPoint == null)
                    {
                        return null;
                    }

                    roadPointName.CreateRoadData_FromPointName(pointName);

                    // ★路線にない名前が入力された場合は、セットしない
                    Distance cd = roadPointName.CumulativeDist;
                    if (!cd.HasValue)
                    {
                        return null;
                    }

                    if (!roadPointName.AddDist.HasValue)
                    {
                        // A station given without an offset is treated as +0, so
                        // CalcCumulativeDist always receives a defined distance.
                        roadPointName.AddDist = (Distance)0.0;
                    }

                    RoadPosition position = null;
                    // First candidate: the station measured with no end points applied, added only
                    // when SearchNearestDist finds no end point for that distance.
                    numPoint = new NumberPoint(dc.Horizontal, null);
                    if (numPoint.CalcCumulativeDist(roadPointName.StationNO, roadPointName.AddDist))
                    {
                        // 入力した測点名称の切土盛土端部点のみ検索
                        DbBrake brakeData = NumberPoint.SearchNearestDist(numPoint.CumulativeDist, dc.BrakeList);
                        if (brakeData == null)
                        {
                            position = RoadCalc.CalcCoordinate(dc, numPoint.CumulativeDist, 0.0);
                            if (position != null)
                            {
                                listPosition.Add(position);
                            }
                        }
                    }


                    // End points are appended one at a time and the station is recomputed against
                    // each growing prefix, since each one can shift where a station number lands.
                    // With breaks 0..i applied, the result is kept only if it falls short of break
                    // i+1's distance, or if i is the last break. Example with three breaks: i=0
                    // uses [b0] with limit b1, and i=2 uses all three with no limit.
                    List<DbBrake> depBrakeList = new List<DbBrake>();
                    RoadPosition position1 = null;

                    for (int i = 0; i < dc.BrakeList.Count; i++)
                    {
                        depBrakeList.Add(dc.BrakeList[i]);

                        numPoint = new NumberPoint(dc.Horizontal, depBrakeList);
                        if (numPoint.CalcCumulativeDist(roadPointName.StationNO, roadPointName.AddDist))
                        {

                            // 切土盛土端部点より測点が大きい場合は、描かない．
                            DbBrake temp = null;

                            // 切土盛土リストから限界点を取得
                            if (i + 1 < dc.BrakeList.Count)
                            {
                                temp = dc.BrakeList[i + 1];
                            }

                            // 端部点以下であるか、限界点がない場合は切土盛土端部点DBに格納
                            if (temp == null || temp.CumulativeDist > numPoint.CumulativeDist)
                            {

                                // 二重に入力されている場合は表示しない
                                position1 = listPosition.Find(po => RoundCalc.Compare(po.CumulativeDist, numPoint.CumulativeDist) == 0);
                                if (position1 == null)
                                {
                                    position = RoadCalc.CalcCoordinate(dc, numPoint.CumulativeDist, 0.0);
                                    if (position != null)
                                    {
                                        listPosition.Add(position);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // CompareByCumulativeDist below tolerates a null entry here and sorts it
                    // first.
                    RoadPosition po = RoadCalc.CalcCoordinate(dc, numPoint.CumulativeDist, 0.0);
                    listPosition.Add(po);
                }
            }
            catch
            {
            }

            // An empty list is reported as null, so callers test for null rather than Count == 0.
            if (listPosition.Count == 0)
            {
                return null;
            }

            // Ascending cumulative distance puts positions in the order they occur along the road.
            listPosition.Sort(new Comparison<RoadPosition>(CompareByCumulativeDist));

            return listPosition;
        }

        /// <summary>
        /// Null-aware ascending comparer: null sorts before any position, and two nulls are equal.
        /// Example: distances 120.0 and 80.0 return 1, placing 80.0 first.
        /// </summary>
        public static int CompareByCumulativeDist(RoadPosition lhs, RoadPosition rhs)
        {
            if (lhs == null)
            {
                if (rhs != null)
                    return -1;
                else
                    return 0;
            }
            if (rhs == null)
                return 1;

            if (lhs.CumulativeDist < rhs.CumulativeDist)
                return -1;
            if (lhs.CumulativeDist > rhs.CumulativeDist)
                return 1;
            return 0;
        }

        /// <summary>
        /// Same lookup order as the duplicate search, but only the first resolved point is
        /// returned; any exception yields null.
        /// </summary>
        public static NumberPoint GetNumberPointOnCenterLine(DataCenter dc, string pointName)
        {
            if (string.IsNullOrEmpty(pointName))
            {
                return null;
            }

            NumberPoint numPoint = null;

            try
            {
                numPoint = GetNumberPoint_FromDB(dc, pointName);
                if (numPoint == null)
                {
                    numPoint = GetNumberPoint_FromStationInput(dc, pointName, Distance.DataEmpty);
                    if (numPoint == null)
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }

            return numPoint;
        }

        /// <summary>
        /// Parses pointName as station number plus offset and computes its cumulative distance with
        /// all end points applied. The name must be longer than the route prefix from
        /// RoadInfoPrmIO, so a bare prefix returns null. When addData has a value it is added on
        /// top of the parsed offset; the callers here pass DataEmpty, so only the parsed offset
        /// counts.
        /// </summary>
        private static NumberPoint GetNumberPoint_FromStationInput(DataCenter dc, string pointName, Distance addData)
        {
            NumberPoint numPoint = null;
            string prefix = RoadInfoPrmIO.GetPrefix(dc);
            Distance add_dist = (Distance)0f;

            if (pointName.Length > prefix.Length)
            {
                RoadPointName road_name = new RoadPointName();
                road_name.CreateRoadData_FromPointName(pointName);
                if (road_name.Success == true)
                {
                    Distance distance = road_name.AddDist;
                    if (distance.HasValue)
                    {
                        add_dist = road_name.AddDist;
                    }
                    if (addData.HasValue)
                    {
                        add_dist += addData;
                    }

                    numPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);
                    if (numPoint.CalcCumulativeDist(road_name.StationNO, add_dist))
                    {
                        // Rejects the point when the distance parsed from the name, not
                        // numPoint's, lies in any end point's half-open range [before station *
                        // IntervalMain + BeforAddDist, after station * IntervalMain +
                        // AfterAddDist). Example: with IntervalMain 20, before No.5+5 and after
                        // No.6+0, the range is [105, 120), so a name at 110 returns null.
                        foreach (DbBrake brake in dc.BrakeList)
                        {
                            if (brake.BeforStationNO * dc.Horizontal.IntervalMain + brake.BeforAddDist <= road_name.CumulativeDist &&
                                road_name.CumulativeDist < brake.AfterStationNO * dc.Horizontal.IntervalMain + brake.AfterAddDist)
                            {
                                 // ポイントは求めない
                                numPoint = null;
                            }
                        }
                    }
                }
            }
            return numPoint;
        }

        /// <summary>
        /// An element point whose whole name matches wins; only if none does is a trailing signed
        /// offset split off and the remainder searched with that offset.
        /// </summary>
        private static NumberPoint GetNumberPoint_FromDB(DataCenter dc, string pointName)
        {
            NumberPoint numPoint = null;

            // 「測点名称＋追加距離」
            numPoint = SearchElementPnt(dc, pointName, Distance.DataEmpty);

            if (numPoint == null)
            {
                Distance addDist = Distance.DataEmpty;
                // 「測点名称」
                DivideAddDist(ref pointName, ref addDist);
                numPoint = SearchElementPnt(dc, pointName, addDist);
            }

            return numPoint;
        }

        /// <summary>
        /// 測点名を測点名と追加距離に分割する
        /// </summary>
        /// <param name="stationName">測点名（+BCS）を格納する文字列（ref）</param>
        /// <param name="addDist">追加距離を戻り値とする（ref）</param>
        private static void DivideAddDist(ref string stationName, ref Distance addDist)
        {
            // Reversing lets the regex find the last + or - of the original. The reversed text up
            // to and including that sign, reversed back, is the signed offset. Example: "No.3+5.5"
            // reversed is "5.5+3.oN", the match at 3 gives "5.5+", and add_dist is "+5.5".
            string rstation = PointNameUtility.StrRev(stationName);
            Match match = Regex.Match(rstation, "[+-]");
            string rbuff = string.Empty;
            if (match.Success)
            {
                rbuff = rstation.Substring(0, match.Index + 1);
            }
            string add_dist = PointNameUtility.StrRev(rbuff);
            // With no sign, or when Parse throws, both ref arguments stay unchanged, so the caller
            // searches the full name with DataEmpty.
            if (add_dist != string.Empty)
            {
                try
                {
                    addDist = Distance.Parse(add_dist, ConstantData.DistanceUnit);
                    // Takes the remaining reversed characters after the sign; in the example,
                    // Substring(4, 4) gives "3.oN", which becomes "No.3".
                    string station = rstation.Substring(match.Index + 1, rstation.Length - add_dist.Length);
                    stationName = PointNameUtility.StrRev(station);
                }
                catch
                {
                    ;
                }
            }
        }

        /// <summary>
        /// Takes the first element point with that name, projects its coordinate onto the
        /// horizontal alignment, and builds a NumberPoint from the resulting cumulative distance
        /// plus addDist; returns null when no point matches or the projection fails.
        /// </summary>
        private static NumberPoint SearchElementPnt(DataCenter dc, string stationName, Distance addDist)
        {
            NumberPoint numPoint = null;

            List<DbElementPnt> searchedPoint = SearchDbByName(dc, stationName);
            if (searchedPoint != null && searchedPoint.Count > 0)
            {
                Distance exdist = (Distance)0.01;
                // The window is widened by 0.01 at both ends; an alignment starting at 100 with
                // length 50 searches 99.99 to 150.01.
                Distance distmin = dc.Horizontal.CumulativeDist - exdist;
                Distance distmax = dc.Horizontal.CumulativeDist + dc.Horizontal.Length + exdist;

                RoadPositionInfo roadPos = RoadCalculator.SearchPoint(searchedPoint[0].CoordValue, distmin, distmax,
                    dc.CoordinateControlList.ListEM, dc.CoordinateControlList.ListGM
                    , dc.AlignmentValid);
                if (roadPos != null)
                {
                    Distance cumu = roadPos.CumulativeDist;

                    DbBrake brakeData = NumberPoint.SearchNearestOverDist(cumu, dc.BrakeList);
                    // When the offset carries the point past the end point from
                    // SearchNearestOverDist (cumu < end point < cumu + addDist), only
                    // CalcCumulativeDistForSP sets the result and SetCumulativeDist is skipped.
                    // Example: cumu 100, addDist 30 and an end point at 120 take this branch.
                    if (brakeData != null && addDist != Distance.DataEmpty) // 追加距離あり・切り土盛土端部点関係で測点NOに追加距離が入力が必要
                    {
                        if (cumu < brakeData.CumulativeDist && brakeData.CumulativeDist < cumu + addDist)
                        {
                            numPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);
                            numPoint.CalcCumulativeDistForSP(cumu + addDist, dc.Horizontal.IntervalMain);
                        }
                        else
                        {
                            cumu += addDist;
                            numPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);
                            numPoint.CalcCumulativeDistForSP(cumu, dc.Horizontal.IntervalMain);
                            numPoint.SetCumulativeDist(cumu);
                        }
                    }
                    else
                    {
                        // Without an offset the projected distance is used as is, and it is also
                        // stored via SetCumulativeDist.
                        if (addDist != Distance.DataEmpty)
                        {
                            cumu += addDist;
                        }
                        
                        numPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);
                        numPoint.CalcCumulativeDistForSP(cumu, dc.Horizontal.IntervalMain);
                        numPoint.SetCumulativeDist(cumu);
                    }
                }
            }
            return numPoint;
        }

        /// <summary>
        /// Returns null when ListEM is null and an empty list when nothing matches;
        /// SearchElementPnt treats both as not found.
        /// </summary>
        private static List<DbElementPnt> SearchDbByName(DataCenter dc, string stationName)
        {
            if (dc.CoordinateControlList.ListEM != null)
            {
                return dc.CoordinateControlList.ListEM.FindAll(elmPnt => ComparePointName(elmPnt, stationName));
            }
            return null;
        }

        /// <summary>
        /// Ordinal, case-sensitive equality on the whole name; entries without a PointCtrl never
        /// match.
        /// </summary>
        private static bool ComparePointName(DbElementPnt elmPnt, string name)
        {
            return (elmPnt != null && elmPnt.PointCtrl != null && elmPnt.PointCtrl.PointName == name);
        }
    }

}
