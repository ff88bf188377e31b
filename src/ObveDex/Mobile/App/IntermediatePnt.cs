/*
 * Wraps intermediate-point rows (DbIntermediatePnt) on a horizontal alignment.
 * GetIntermediatePntList merges two sources. First come points generated from the alignment's
 * element points by CreateElemMidList. Then come stored intermediate points, except any at a
 * cumulative distance already taken. The merged list is sorted by station. CreateElemMidList finds
 * each element point's station and tangent angle, either from the line element that starts at it
 * or by searching for the point along the alignment with RoadCalculator.SearchPoint. It drops
 * points it cannot place. It also sorts the data center's ListEM in place and may write a computed
 * elevation back into an element point.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 中間点
    /// </summary>
    public class IntermediatePnt
    {
        #region メンバ変数

        /// <summary>
        /// The row behind this wrapper. The settable properties write into it.
        /// </summary>
        private DbIntermediatePnt DbIntermediatePntField;

        #endregion

        /// <summary>
        /// 中間点ID
        /// </summary>
        internal int IntermediatePntID
        {
            get { return DbIntermediatePntField.IntermediatePntID; }
        }

        /// <summary>
        /// 横断中心線交点ID
        /// </summary>
        internal int HorizontalID
        {
            get { return DbIntermediatePntField.HorizontalID; }
        }

        /// <summary>
        /// 点名
        /// </summary>
        public string PoinName
        {
            // Reads through PointCtrl, so that must be set on the row.
            get { return DbIntermediatePntField.PointCtrl.PointName; }
        }
        /// <summary>
        /// 累加距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return DbIntermediatePntField.CumulativeDist; }
            set { DbIntermediatePntField.CumulativeDist = value; }
        }

        /// <summary>
        /// 接線角
        /// </summary>
        public Angle TangentAngle
        {
            get { return DbIntermediatePntField.TangentAngle; }
            set { DbIntermediatePntField.TangentAngle = value; }
        }
        /// <summary>
        /// 座標値
        /// </summary>
        public Coordinate CoordValue
        {
            get { return DbIntermediatePntField.CoordValue; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int Attributes
        {
            get { return DbIntermediatePntField.Attributes; }
            set { DbIntermediatePntField.Attributes = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public IntermediatePnt()
        {
            DbIntermediatePntField = new DbIntermediatePnt();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="DbIntermediatePnt"></param>
        internal IntermediatePnt(DbIntermediatePnt DbIntermediatePnt)
        {
            // メンバに格納する
            DbIntermediatePntField = DbIntermediatePnt;
        }

        /// <summary>
        /// 中間点一覧を取得する
        /// </summary>
        /// <param name="instance"></param>
        public static List<IntermediatePnt> GetIntermediatePntList(BaseDataCenter instance)
        {
            // メンバの確保
            List<IntermediatePnt> ipntList = new List<IntermediatePnt>();

            // 単点の中心杭
            foreach (DbIntermediatePnt aDB in CreateElemMidList(instance))
            {
                // 生成
                IntermediatePnt aPnt = new IntermediatePnt(aDB);

                // 追加
                ipntList.Add(aPnt);
            }

            // DBから検索した列をMemberListに追加
            foreach (DbIntermediatePnt rsDB in instance.CoordinateControlList.ListMid)
            {
                // Generated points take priority. A stored point is skipped when RoundCalc.Compare
                // reports its station as equal to any point already in the list. Because the list
                // grows as this loop runs, duplicate stored rows also keep only the first one.
                IntermediatePnt res = ipntList.Find(elem => RoundCalc.Compare(elem.CumulativeDist, rsDB.CumulativeDist) == 0);
                if(res == null)
                {
                    // 生成
                    IntermediatePnt aPnt = new IntermediatePnt(rsDB);

                    // 追加
                    ipntList.Add(aPnt);
                }
            }

            // 累加距離でソート
            ipntList.Sort(CompareByCumulativeDist);

            // Returned in ascending station order via DbIntermediatePnt.CompareByCumulativeDist.
            return ipntList;
        }

        /// <summary>
        /// Returns one generated row per element point that can be placed on the alignment, in
        /// station order. The rows are built only in memory and are not saved by this method.
        /// </summary>
        public static List<DbIntermediatePnt> CreateElemMidList(BaseDataCenter instance)
        {
            List<DbIntermediatePnt> elemMidList = new List<DbIntermediatePnt>();

            // Sorts the shared ListEM in place, so callers will see it reordered. The ListEM[0]
            // check further down depends on this sort.
            instance.CoordinateControlList.ListEM.Sort(DbElementPnt.CompareByCumulativeDist);
            foreach (DbElementPnt ept in instance.CoordinateControlList.ListEM)
            {
                DbIntermediatePnt dpn = new DbIntermediatePnt();
                Angle tanAngle = Angle.DataEmpty;
                // A point that starts a line element takes that element's start station and stored
                // tangent angle directly (the final else branch).
                DbGmElement gmElem = instance.CoordinateControlList.ListGM.Find(gm => gm.StartPntID == ept.CoordID);
                if (gmElem == null)
                {
                    // A point that only ends an element is searched for between that element's
                    // start station and start + length.
                    gmElem = instance.CoordinateControlList.ListGM.Find(gm => gm.EndPntID == ept.CoordID);
                    if (gmElem != null)
                    {
                        RoadPositionInfo roadInfo = RoadCalculator.SearchPoint(ept.CoordValue,
                            gmElem.CumulativeDist, (gmElem.CumulativeDist + gmElem.Length),
                            instance.CoordinateControlList.ListEM, instance.CoordinateControlList.ListGM, instance.AlignmentValid);
                        if (roadInfo != null)
                        {
                            tanAngle = roadInfo.TangentLineAngle;
                            dpn.CumulativeDist = roadInfo.CumulativeDist;
                        }
                        else
                        {
                            // If the search fails, the element's stored tangent angle is used. The
                            // station is start + length, or just start when the length is NaN.
                            tanAngle = gmElem.TangentAngle;
                            if (!double.IsNaN(gmElem.Length))
                            {
                                dpn.CumulativeDist = gmElem.CumulativeDist + gmElem.Length;
                            }
                            else
                            {
                                dpn.CumulativeDist = gmElem.CumulativeDist;
                            }
                        }
                    }
                    else
                    {
                        // A point that no element uses is searched for along the whole alignment,
                        // widened by 1 on each side. For example, a start of 0 and a length of 500
                        // gives a window of -1 to 501.
                        RoadPositionInfo roadInfo = RoadCalculator.SearchPoint(ept.CoordValue,
                            (instance.Horizontal.CumulativeDist - 1),
                            (instance.Horizontal.CumulativeDist + instance.Horizontal.Length + 1),
                            instance.CoordinateControlList.ListEM, instance.CoordinateControlList.ListGM, instance.AlignmentValid);
                        if (roadInfo != null)
                        {
                            dpn.CumulativeDist = roadInfo.CumulativeDist;
                            tanAngle = roadInfo.TangentLineAngle;
                        }
                        else
                        {
                            // If that search also fails, the first point in station order falls
                            // back to the alignment's start station, and any other point to its
                            // own stored _CumulativeDist.
                            if (instance.CoordinateControlList.ListEM.Count > 0 && ept.CoordID == instance.CoordinateControlList.ListEM[0].ElementPntID)
                            {
                                dpn.CumulativeDist = instance.Horizontal.CumulativeDist;
                            }
                            else
                            {
                                dpn.CumulativeDist = ept._CumulativeDist;
                            }
                        }
                        // A point with no Z gets an elevation interpolated from the
                        // vertical-profile points at its station. This replaces ept.CoordValue, so
                        // the shared element point is changed too.
                        if (!ept.CoordValue.Z.HasValue && instance.PVIPntList != null && instance.PVIPntList.Count > 0)
                        {
                            ept.CoordValue = new Coordinate(ept.CoordValue.N, ept.CoordValue.E, RoadCalculator.CalcElevation(dpn.CumulativeDist, instance.PVIPntList, false));
                        }
                    }
                }
                else
                {
                    tanAngle = gmElem.TangentAngle;
                    if (gmElem == null)
                    {
                        dpn.CumulativeDist = instance.Horizontal.CumulativeDist;
                    }
                    else
                    {
                        dpn.CumulativeDist = gmElem.CumulativeDist;
                    }
                }
                // The common fields are copied from the element point after any elevation update
                // above, so the generated row carries the new Z.
                dpn.CoordValue = ept.CoordValue;
                dpn.PointType = 4;
                dpn.PointCtrl = ept.PointCtrl;
                dpn.HorizontalID = ept.HorizontalID;
                dpn.DataSource = ept.DataSource;
                dpn.Note = ept.Note;
                // NaN or infinite angles are replaced with Angle.DataEmpty.
                if (double.IsNaN(tanAngle) || double.IsInfinity(tanAngle))
                {
                    dpn.TangentAngle = Angle.DataEmpty;
                }
                else
                {
                    dpn.TangentAngle = tanAngle;
                }
                // Only points with a finite station and a TangentAngle that HasValue are added.
                // Anything else is built but dropped.
                if (double.IsNaN(dpn.CumulativeDist) || double.IsInfinity(dpn.CumulativeDist))
                {
                    dpn.CumulativeDist = Distance.DataEmpty;
                }
                else if (!dpn.TangentAngle.HasValue)
                {
                    //逆算出来ないものは登録しない
                }
                else
                {
                    elemMidList.Add(dpn);
                }
            }

            // The result follows the sorted ListEM order, minus any points that were dropped.
            return elemMidList;
        }


        /// <summary>
        /// 累加距離で比較する
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static int CompareByCumulativeDist(IntermediatePnt lhs, IntermediatePnt rhs)
        {
            // Hands the comparison to the DbIntermediatePnt rule. Neither argument may be null,
            // since both are dereferenced.
            return DbIntermediatePnt.CompareByCumulativeDist(lhs.DbIntermediatePntField, rhs.DbIntermediatePntField);

        }
    }
}
