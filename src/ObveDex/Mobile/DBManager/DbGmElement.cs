/*
 * Wraps a single horizontal-geometry element row (TblGmElement). Typed properties forward directly
 * to the row, and CreateLineElement turns the row into a StraightLine, CurveLine or
 * ClothoidCurveLine calculation object, chosen by LineType. Searches are scoped by HorizontalID
 * and can add the element name or the start and end point ids. The text-condition search passes
 * CumulativeDist to the table layer. CompareByCumulativeDist gives a total order of elements by
 * CumulativeDist, with GmElementID breaking ties.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager {

    public class DbGmElement {
        /// <summary>
        /// Holds every property value; each getter and setter reads or writes this row directly.
        /// </summary>
        private TblGmElement tblGmElementField;

        public int GmElementID {
            get { return tblGmElementField.GmElementID; }
            internal set { tblGmElementField.GmElementID = value; }
        }
        public int HorizontalID {
            get { return tblGmElementField.HorizontalID; }
            set { tblGmElementField.HorizontalID = value; }
        }
        public string ElementName {
            get { return tblGmElementField.ElementName; }
            set { tblGmElementField.ElementName = value; }
        }
        public int StartPntID {
            get { return tblGmElementField.StartPntID; }
            set { tblGmElementField.StartPntID = value; }
        }
        public int EndPntID {
            get { return tblGmElementField.EndPntID; }
            set { tblGmElementField.EndPntID = value; }
        }
        public Distance CumulativeDist {
            get { return tblGmElementField.CumulativeDist; }
            set { tblGmElementField.CumulativeDist = value; }
        }
        public int? PI_ID {
            get { return tblGmElementField.PI_ID; }
            set { tblGmElementField.PI_ID = value; }
        }
        public LineElementType LineType {
            get { return tblGmElementField.LineType; }
            set { tblGmElementField.LineType = value; }
        }
        public string LineName {
            get { return tblGmElementField.LineName; }
            set { tblGmElementField.LineName = value; }
        }
        public DirectionType? Direction {
            get { return tblGmElementField.Direction; }
            set { tblGmElementField.Direction = value; }
        }
        public Distance R1 {
            get { return tblGmElementField.R1; }
            set { tblGmElementField.R1 = value; }
        }
        public Distance R2 {
            get { return tblGmElementField.R2; }
            set { tblGmElementField.R2 = value; }
        }
        public double? A {
            get { return tblGmElementField.A; }
            set { tblGmElementField.A = value; }
        }
        public Distance Length {
            get { return tblGmElementField.Length; }
            set { tblGmElementField.Length = value; }
        }
        public bool LengthExport {
            get { return tblGmElementField.LengthExport; }
            set { tblGmElementField.LengthExport = value; }
        }
        public Angle TangentAngle {
            get { return tblGmElementField.TangentAngle; }
            set { tblGmElementField.TangentAngle = value; }
        }
        public bool TangentAngleInputed {
            get { return tblGmElementField.TangentAngleInputed; }
            set { tblGmElementField.TangentAngleInputed = value; }
        }

        public DbGmElement() {
            tblGmElementField = new TblGmElement();
        }

        internal DbGmElement(TblGmElement tblGmElement) {
            tblGmElementField = tblGmElement;
        }

        /// <summary>
        /// Builds a new calculation object from the current property values every time it is
        /// called. Any LineType not matched below returns null.
        /// </summary>
        public LineElement CreateLineElement() {
            LineElement result = null;
            // Length, CumulativeDist and TangentAngle (set as TangentLineAngle) are copied for
            // every type. The curved types need more fields, listed in their own cases.
            switch (LineType) {
                case LineElementType.StraightLine:
                    result = new StraightLine() {
                        Length = Length,
                        CumulativeDist = CumulativeDist,
                        TangentLineAngle = TangentAngle
                    };
                    break;
                case LineElementType.CurveLine:
                    // Direction.Value throws InvalidOperationException when Direction is null, so
                    // a curve row must have a direction. R1 becomes Radius.
                    result = new CurveLine() {
                        Length = Length,
                        CumulativeDist = CumulativeDist,
                        TangentLineAngle = TangentAngle,
                        Direction = Direction.Value,
                        Radius = R1
                    };
                    break;
                case LineElementType.ClothoidCurveLine:
                    // Both Direction and A have to be non-null, or .Value throws. R1 becomes
                    // StartRadius and R2 becomes EndRadius; R2 is read only for clothoids.
                    result = new ClothoidCurveLine() {
                        Length = Length,
                        CumulativeDist = CumulativeDist,
                        TangentLineAngle = TangentAngle,
                        Direction = Direction.Value,
                        StartRadius = R1,
                        A = A.Value,
                        EndRadius = R2
                    };
                    break;
            }
            return result;
        }

        /// <summary>
        /// On a miss the current row is kept and false is returned.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id) {
            TblGmElement tblGmElement = TblGmElement.ReadFromDB(dbConnection, id);
            if (tblGmElement != null) {
                tblGmElementField = tblGmElement;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public static DbGmElement SearchDB(DBConnection dbConnection, int id) {
            DbGmElement result = null;
            TblGmElement tblGmElement = TblGmElement.ReadFromDB(dbConnection, id);
            if (tblGmElement != null) {
                result = new DbGmElement(tblGmElement);
            }
            return result;
        }

        public void AddToDB(DBConnection dbConnection) {
            tblGmElementField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Collects the wrapped rows in list order for a single table-level insert call; a null
        /// list or element throws NullReferenceException first.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbGmElement> list) {
            List<TblGmElement> tblList = new List<TblGmElement>(list.Count);
            foreach (DbGmElement item in list) {
                tblList.Add(item.tblGmElementField);
            }
            TblGmElement.AddToDB(dbConnection, tblList);
        }

        public void UpdateToDB(DBConnection dbConnection) {
            tblGmElementField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection) {
            tblGmElementField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id) {
            TblGmElement.DeleteFromDB(dbConnection, id);
        }

        internal static List<DbGmElement> SearchDB(DBConnection dbConnection, string searchCondition) {
            // Passes the column name CumulativeDist to the table search and wraps each returned
            // row in order.
            List<TblGmElement> tblList = TblGmElement.SearchDB(dbConnection, searchCondition, "CumulativeDist");
            List<DbGmElement> list = new List<DbGmElement>(tblList.Count);
            foreach (TblGmElement item in tblList) {
                list.Add(new DbGmElement(item));
            }
            return list;
        }

        public static List<DbGmElement> GetGmElementListFromDB(DBConnection dbConnection, int horizontalID) {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID);
        }

        public static List<DbGmElement> SearchDbByName(DBConnection dbConnection, int horizontalID, string name) {
            // No operator is written after ElementName, so the comparison has to come from the
            // text ConvertWildCard returns. Unlike the compound searches elsewhere, this method
            // has no ignore-marker check.
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID + " AND ElementName" + DBEngine.ConvertWildCard(name));
        }

        public static List<DbGmElement> SearchDbByStartPntID(DBConnection dbConnection, int horizontalID, int startPntID) {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID + " AND StartPntID = " + startPntID);
        }

        public static List<DbGmElement> SearchDbByEndPntID(DBConnection dbConnection, int horizontalID, int endPntID) {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID + " AND EndPntID = " + endPntID);
        }

        public static List<DbGmElement> SearchDbByStartPntIDAndEndPntID(DBConnection dbConnection, int horizontalID, int startPntID, int endPntID) {
            // For horizontalID 2, startPntID 10 and endPntID 11 the condition is "HorizontalID = 2
            // AND StartPntID = 10 AND EndPntID = 11".
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID + " AND StartPntID = " + startPntID + " AND EndPntID = " + endPntID);
        }

        /// <summary>
        /// The signature matches Comparison&lt;DbGmElement&gt;, so this method can be passed to
        /// List.Sort. A null element sorts before any non-null one, and two nulls compare equal.
        /// </summary>
        public static int CompareByCumulativeDist(DbGmElement lhs, DbGmElement rhs) {
            if (lhs == null) {
                if (rhs == null) {
                    return 0;
                }
                return -1;
            }
            if (rhs == null) {
                return 1;
            }
            // The distances are compared as doubles. If either is NaN, both tests are false and
            // the comparison falls through to the id.
            if ((double)lhs.CumulativeDist < (double)rhs.CumulativeDist) {
                return -1;
            } else if ((double)lhs.CumulativeDist > (double)rhs.CumulativeDist) {
                return 1;
            } else {
                // Equal distances are ordered by GmElementID, so different elements never compare
                // as equal. For example, two elements at 100.0 with ids 7 and 4 compare as 1,
                // placing id 4 first.
                if (lhs.GmElementID < rhs.GmElementID) {
                    return -1;
                } else if (lhs.GmElementID > rhs.GmElementID) {
                    return 1;
                } else {
                    return 0;
                }
            }
        }
    }

}
