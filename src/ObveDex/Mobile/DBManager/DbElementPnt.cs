/*
 * Maps one element setting point onto three linked rows: an ElementPnt row, the Coordinate row
 * whose CoordID equals its ElementPntID, and the PointNameControl row named by that coordinate's
 * PointID. Reads fetch the rows one by one by ID, or fetch them in a single joined query that
 * takes a caller-built WHERE fragment. Writes and deletes run inside the connection's transaction
 * and set or clear the element-point bit in Coordinate.PointType. Deletes can also remove the
 * coordinate and point-name rows when no other point type still uses them.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

using Common = ObveDex.Mobile.Common;
using Tables = ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Adds the ElementPnt row to the point-name and coordinate data held by DbCoordBase, so every
    /// ID link between the three rows must be kept in step.
    /// </summary>
    public class DbElementPnt : DbCoordBase
    {
        /// <summary>
        /// Holds the ElementPnt row; after AddToDB its ElementPntID is the same key as the
        /// coordinate's CoordID.
        /// </summary>
        private Tables.TblElementPnt tblElementPntField;

        /// <summary>
        /// No DB method here reads or writes this value; it must be filled in before sorting with
        /// CompareByCumulativeDist.
        /// </summary>
        public Common.Distance _CumulativeDist { get; set; } // 累計距離(DB利用での一時的な情報)

        // 断面設定点ID
        public int ElementPntID
        {
            get { return tblElementPntField.ElementPntID; }
            internal set { tblElementPntField.ElementPntID = value; }
        }
        // 横断ID
        public int HorizontalID
        {
            get { return tblElementPntField.HorizontalID; }
            set { tblElementPntField.HorizontalID = value; }
        }

        #region Constructor
        /// <summary>
        /// Starts with an empty element row, so ElementPntID is 0 until AddToDB copies the
        /// coordinate's key into it.
        /// </summary>
        public DbElementPnt() :
            base()
        {
            tblElementPntField = new Tables.TblElementPnt();
        }

        public DbElementPnt(DbPointNameControl pointCtrl) :
            base(pointCtrl)
        {
            tblElementPntField = new Tables.TblElementPnt();
        }

        /// <summary>
        /// Builds on an existing coordinate's point-control and coordinate fields with a fresh
        /// element row, so AddToDB can take the update path when that coordinate already has a
        /// CoordID.
        /// </summary>
        public DbElementPnt(DbCoordBase coord) :
            base(coord.dbPointCtrlField, coord.tblCoordinateField)
        {
            tblElementPntField = new Tables.TblElementPnt();
        }

        /// <summary>
        /// Used by the search methods once all three rows have been loaded.
        /// </summary>
        internal DbElementPnt(DbPointNameControl dbPointCtrl, Tables.TblCoordinate tblCoordinate, Tables.TblElementPnt tblElementPnt)
            : base(dbPointCtrl, tblCoordinate)
        {
            tblElementPntField = tblElementPnt;
        }
        #endregion

        #region Read from DB
        /// <summary>
        /// Loads the three rows in chain order: element row, then the coordinate with the same ID,
        /// then the point-name row for its PointID. The fields are overwritten only when all three
        /// are found, so a false return leaves this instance as it was.
        /// </summary>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            Tables.TblElementPnt tblElementPnt;
            Tables.TblCoordinate tblCoordinate;
            DbPointNameControl dbPointCtrl;

            tblElementPnt = Tables.TblElementPnt.ReadFromDB(dbConnection, id);
            if (tblElementPnt != null)
            {
                tblCoordinate = Tables.TblCoordinate.ReadFromDB(dbConnection, tblElementPnt.ElementPntID);
                if (tblCoordinate != null)
                {
                    dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointCtrl != null)
                    {
                        dbPointCtrlField = dbPointCtrl;
                        tblCoordinateField = tblCoordinate;
                        tblElementPntField = tblElementPnt;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the same three-step lookup as ReadFromDB but returns a new object, or null if any
        /// link in the chain is missing.
        /// </summary>
        public static DbElementPnt SearchDB(DBConnection dbConnection, int id)
        {
            DbElementPnt result = null;

            Tables.TblElementPnt tblElementPnt = Tables.TblElementPnt.ReadFromDB(dbConnection, id);
            if (tblElementPnt != null)
            {
                Tables.TblCoordinate tblCoordinate = Tables.TblCoordinate.ReadFromDB(dbConnection, tblElementPnt.ElementPntID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointCtrl != null)
                    {
                        result = new DbElementPnt(dbPointCtrl, tblCoordinate, tblElementPnt);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// For example, horizontalID 5 gives the condition "HorizontalID = 5", which returns every
        /// element point of that horizontal ordered by ElementPntID.
        /// </summary>
        public static List<DbElementPnt> GetElementPntListFromDB(DBConnection dbConnection, int horizontalID)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString());
        }
        /// <summary>
        /// The condition is placed verbatim after WHERE, so it may name any column of the three
        /// joined tables; a null condition returns all element points.
        /// </summary>
        internal static List<DbElementPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<DbElementPnt> result = new List<DbElementPnt>();
            // Enlists in the connection's open transaction, if there is one, so rows written
            // earlier in that transaction are visible to this read.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    // 条件指定が無い場合
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        // Databases at version 205 or lower are queried without the
                        // RecordedFunction and RecDate columns; the newer schema reads them as
                        // well.
                        command.CommandText = @"SELECT ElementPnt.ElementPntID, ElementPnt.HorizontalID, Coordinate.CoordID," +
                            @" Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType," +
                            @" Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode" +
                            @" FROM ElementPnt INNER JOIN (Coordinate INNER JOIN PointNameControl" +
                            @" ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = ElementPnt.ElementPntID" +
                            @" ORDER BY ElementPnt.ElementPntID";
                    }
                    else
                    {
                        command.CommandText = @"SELECT ElementPnt.ElementPntID, ElementPnt.HorizontalID, Coordinate.CoordID," +
                            @" Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType," +
                            @" Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode" +
                            @" FROM ElementPnt INNER JOIN (Coordinate INNER JOIN PointNameControl" +
                            @" ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = ElementPnt.ElementPntID" +
                            @" ORDER BY ElementPnt.ElementPntID";
                    }
                }
                else
                {
                    // 検索条件指定あり
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        command.CommandText = @"SELECT ElementPnt.ElementPntID, ElementPnt.HorizontalID, Coordinate.CoordID," +
                            @" Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType," +
                            @" Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode" +
                            @" FROM ElementPnt INNER JOIN (Coordinate INNER JOIN PointNameControl" +
                            @" ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = ElementPnt.ElementPntID" +
                            @" WHERE " + searchCondition + @" ORDER BY ElementPnt.ElementPntID";
                    }
                    else
                    {
                        command.CommandText = @"SELECT ElementPnt.ElementPntID, ElementPnt.HorizontalID, Coordinate.CoordID," +
                            @" Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType," +
                            @" Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode" +
                            @" FROM ElementPnt INNER JOIN (Coordinate INNER JOIN PointNameControl" +
                            @" ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = ElementPnt.ElementPntID" +
                            @" WHERE " + searchCondition + @" ORDER BY ElementPnt.ElementPntID";
                    }
                }
                // Every row of the joined result is split into three table objects, each filling
                // itself from the same reader row.
                using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (dataReader.Read())
                    {
                        Tables.TblPointNameControl tblPointNameControl = new Tables.TblPointNameControl();
                        tblPointNameControl.ReadFromDB(dataReader);

                        Tables.TblCoordinate tblCoordinate = new Tables.TblCoordinate();
                        tblCoordinate.ReadFromDB(dataReader);

                        Tables.TblElementPnt tblElementPnt = new Tables.TblElementPnt();
                        tblElementPnt.ReadFromDB(dataReader);

                        // Each result gets its own new DbPointNameControl, even when several
                        // element points share one PointID.
                        result.Add(
                            new DbElementPnt(new DbPointNameControl(tblPointNameControl), tblCoordinate, tblElementPnt));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The text from ConvertWildCard is appended right after the column name, so it must supply
        /// the comparison operator as well as the value.
        /// </summary>
        public static List<DbElementPnt> SearchDbByName(DBConnection dbConnection, int horizontalID,
            string name)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND PointName"
                + DBEngine.ConvertWildCard(name));
        }
        public static List<DbElementPnt> SearchDbByCode(DBConnection dbConnection, int horizontalID,
            string code)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND FCode"
                + DBEngine.ConvertWildCard(code));
        }
        public static List<DbElementPnt> SearchDbByNameAndCode(DBConnection dbConnection, int horizontalID,
            string name, string code)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND PointName"
                + DBEngine.ConvertWildCard(name) + " AND FCode"
                + DBEngine.ConvertWildCard(code));
        }
        /// <summary>
        /// The parentheses keep the OR inside the horizontal filter; without them, FCode matches
        /// from any horizontal would be returned.
        /// </summary>
        public static List<DbElementPnt> SearchDbByNameOrCode(DBConnection dbConnection, int horizontalID,
            string name, string code)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND (PointName"
                + DBEngine.ConvertWildCard(name) + " OR FCode"
                + DBEngine.ConvertWildCard(code) + ")");
        }
        /// <summary>
        /// PointID is qualified with Coordinate because both Coordinate and PointNameControl have a
        /// PointID column in the join.
        /// </summary>
        public static List<DbElementPnt> SearchDbByPointID(DBConnection dbConnection, int horizontalID,
            int pointID)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND Coordinate.PointID = "
                + pointID.ToString());
        }
        public static List<DbElementPnt> SearchDbByPointIDAndCode(DBConnection dbConnection, int horizontalID,
            int pointID, string code)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND Coordinate.PointID = "
                + pointID.ToString() + " AND FCode" + DBEngine.ConvertWildCard(code));
        }
        public static List<DbElementPnt> SearchDbByPointIDOrCode(DBConnection dbConnection, int horizontalID,
            int pointID, string code)
        {
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString() + " AND (Coordinate.PointID = "
                + pointID.ToString() + " OR FCode" + DBEngine.ConvertWildCard(code) + ")");
        }
        /// <summary>
        /// Unlike the other searches, this one does not filter by horizontal, so it matches element
        /// points across all horizontals.
        /// </summary>
        public static List<DbElementPnt> SearchDbByDataSource(DBConnection dbConnection,
            DataSource dataSource)
        {
            return SearchDB(dbConnection, "DataSource = " + ((int)dataSource).ToString());
        }
        #endregion

        #region Write to DB
        /// <summary>
        /// Saves the point name, then the coordinate, then the element row, in that order, because
        /// each step needs the key produced by the step before it.
        /// </summary>
        public override void AddToDB(DBConnection dbConnection)
        {
            // The original PointType is saved so the catch block can undo the bit it adds if any
            // write fails.
            int pointType = tblCoordinateField.PointType;

            // エレメント設定点用ビットを加算
            tblCoordinateField.PointType = pointType | PointTypeT.ElementPoint;

            dbConnection.BeginTransaction();
            try
            {
                // A PointID of 0 means the point-name row has not been stored yet, so it is
                // inserted; otherwise the existing row is updated.
                if (dbPointCtrlField.PointID == 0)
                {
                    dbPointCtrlField.AddToDB(dbConnection);
                }
                else
                {
                    dbPointCtrlField.UpdateToDB(dbConnection);
                }
                tblCoordinateField.PointID = dbPointCtrlField.PointID;

                // An element row not yet saved that wraps an existing coordinate (CoordID nonzero)
                // turns that coordinate into an element point by updating it. For example, with
                // CoordID 37 and ElementPntID 0, coordinate 37 is updated and the element row is
                // stored as 37. Every other case inserts a new coordinate.
                if ((tblElementPntField.ElementPntID == 0) && (tblCoordinateField.CoordID != 0))
                    tblCoordinateField.UpdateToDB(dbConnection);
                else
                    tblCoordinateField.AddToDB(dbConnection);
                // The element row shares the coordinate's primary key; this is the link the
                // ReadFromDB and join queries rely on.
                tblElementPntField.ElementPntID = tblCoordinateField.CoordID;

                tblElementPntField.AddToDB(dbConnection);

                dbConnection.CommitTransaction();
            }
            catch
            {
                // Only the in-memory PointType is restored here; rolling back the database changes
                // is left to RollBackTransaction.
                tblCoordinateField.PointType = pointType;
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Each element runs its own AddToDB with its own commit, so an exception stops the loop at
        /// that element.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbElementPnt> list)
        {
            foreach (DbElementPnt elem in list)
            {
                elem.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// There is no insert path here, so all three rows must already exist in the database.
        /// </summary>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            dbConnection.BeginTransaction();
            try
            {
                dbPointCtrlField.UpdateToDB(dbConnection);
                // Realigns the coordinate with the point-name row's PointID before the coordinate
                // is written.
                if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
                {
                    tblCoordinateField.PointID = dbPointCtrlField.PointID;
                }
                tblCoordinateField.UpdateToDB(dbConnection);
                tblElementPntField.UpdateToDB(dbConnection);

                dbConnection.CommitTransaction();
            }
            catch
            {
                dbConnection.RollBackTransaction();
                throw;
            }
        }
        #endregion

        #region Delete from DB
        /// <summary>
        /// Deletes by this object's ElementPntID with coordinate cleanup on. Afterwards it clears
        /// the element bit in the in-memory PointType, so the object matches whatever coordinate
        /// may remain.
        /// </summary>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            DeleteFromDB(dbConnection, this.ElementPntID);
            // エレメント設定点用ビットを削除
            tblCoordinateField.PointType &= ~4;
        }
        /// <summary>
        /// Passes true for autoCoordDelete, so the coordinate and point-name rows are also removed
        /// when no other point type uses them.
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            DeleteFromDB(dbConnection, "ElementPntID = " + id.ToString(), true);
        }
        public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
        {
            DeleteFromDB(dbConnection, "ElementPntID = " + id.ToString(), autoCoordDelete);
        }
        /// <summary>
        /// Finds every GmElement whose StartPntID or EndPntID is this element point and deletes
        /// those first, then deletes the element point itself.
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
        {
            List<int> idList = Tables.TblGmElement.GetPrimarykeyList(
                dbConnection, string.Format("StartPntID = {0} OR EndPntID = {0}", id), true);
            foreach (int gmElementID in idList)
            {
                DbGmElement.DeleteFromDB(dbConnection, gmElementID);
            }
            DeleteFromDB(dbConnection, id);
        }
        /// <summary>
        /// Works in two phases: it first reads all matching keys and PointType values into a list,
        /// then closes the reader, then deletes each match in its own transaction.
        /// </summary>
        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition, bool autoCoordDelete)
        {
            List<DbCoordBase.DeleteParams> deleteParams = new List<DbCoordBase.DeleteParams>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // With no condition, PointNameControl is left out of the join. A condition may
                // test PointName or FCode, so that case joins the table in.
                if (searchCondition == null)
                {
                    command.CommandText = @"SELECT ElementPnt.ElementPntID, Coordinate.PointID, Coordinate.PointType"
                        + @" FROM ElementPnt INNER JOIN Coordinate ON Coordinate.CoordID = ElementPnt.ElementPntID";
                }
                else
                {
                    command.CommandText = @"SELECT ElementPnt.ElementPntID, Coordinate.PointID, Coordinate.PointType"
                        + @" FROM ElementPnt INNER JOIN (Coordinate INNER JOIN PointNameControl"
                        + @" ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID"
                        + @" = ElementPnt.ElementPntID WHERE " + searchCondition;
                }
                using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (dataReader.Read())
                    {
                        deleteParams.Add(new DbCoordBase.DeleteParams(
                            (int)dataReader["ElementPntID"], (int)dataReader["PointID"], (int)dataReader["PointType"]));
                    }
                }
            }
            // Each match commits on its own, so a failure rolls back only the current match;
            // matches already processed stay deleted.
            foreach (DbCoordBase.DeleteParams param in deleteParams)
            {
                dbConnection.BeginTransaction();
                try
                {
                    // The follow-up cleanup runs only when the element row was actually removed.
                    if (Tables.TblElementPnt.DeleteFromDB(dbConnection, param.coordID))
                    {
                        // The coordinate is kept, with only the element bit cleared, when the
                        // caller turned cleanup off or when PointType still has other bits set.
                        // For example, with autoCoordDelete true and no other bit set, the
                        // coordinate is deleted instead.
                        if (autoCoordDelete == false || (param.pointType & ~PointTypeT.ElementPoint) != 0)
                        {
                            Tables.TblCoordinate tblCoordinate = Tables.TblCoordinate.ReadFromDB(dbConnection, param.coordID);
                            tblCoordinate.PointType &= ~4;
                            tblCoordinate.UpdateToDB(dbConnection);
                        }
                        else
                        {
                            if (Tables.TblCoordinate.DeleteFromDB(dbConnection, param.coordID))
                            {
                                try
                                {
                                    // The point-name row may still be referenced by other
                                    // coordinates. A single integrity-violation error is therefore
                                    // taken to mean the row is still in use and is ignored; any
                                    // other error is rethrown.
                                    Tables.TblPointNameControl.DeleteFromDB(dbConnection, param.pointID);
                                }
                                catch (SqlCeException ex)
                                {
                                    if (ex.Errors.Count != 1 || ex.NativeError != DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR)
                                        throw;
                                }
                            }
                        }
                    }
                    dbConnection.CommitTransaction();
                }
                catch
                {
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
        }
        /// <summary>
        /// Deletes with cleanup on for every element point in the horizontal whose PointName
        /// matches the wildcard text.
        /// </summary>
        public static void DeleteFromDbByName(DBConnection dbConnection, int horizontalID,
            string name)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND PointName" + DBEngine.ConvertWildCard(name),
                true);
        }
        public static void DeleteFromDbByCode(DBConnection dbConnection, int horizontalID,
            string code)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND FCode" + DBEngine.ConvertWildCard(code),
                true);
        }
        public static void DeleteFromDbByNameAndCode(DBConnection dbConnection, int horizontalID,
            string name, string code)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND PointName" + DBEngine.ConvertWildCard(name)
                + " AND FCode" + DBEngine.ConvertWildCard(code),
                true);
        }
        public static void DeleteFromDbByNameOrCode(DBConnection dbConnection, int horizontalID,
            string name, string code)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND (PointName" + DBEngine.ConvertWildCard(name)
                + " OR FCode" + DBEngine.ConvertWildCard(code) + ")",
                true);
        }
        public static void DeleteFromDbByPointID(DBConnection dbConnection, int horizontalID,
            int pointID)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND Coordinate.PointID = " + pointID.ToString(),
                true);
        }
        public static void DeleteFromDbByPointIDAndCode(DBConnection dbConnection, int horizontalID,
            int pointID, string code)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND Coordinate.PointID = " + pointID.ToString()
                + " AND FCode" + DBEngine.ConvertWildCard(code),
                true);
        }
        /// <summary>
        /// As with the search variants, the parentheses keep the OR inside the horizontal filter.
        /// </summary>
        public static void DeleteFromDbByPointIDOrCode(DBConnection dbConnection, int horizontalID,
            int pointID, string code)
        {
            DeleteFromDB(dbConnection,
                "HorizontalID = " + horizontalID.ToString() + " AND (Coordinate.PointID = " + pointID.ToString()
                + " OR FCode" + DBEngine.ConvertWildCard(code) + ")",
                true);
        }
        #endregion

        /// <summary>
        /// 累計距離比較
        /// </summary>
        public static int CompareByCumulativeDist(DbElementPnt lhs, DbElementPnt rhs)
        {
            // A null element point sorts before any non-null one, and two nulls compare equal.
            if (lhs == null)
            {
                if (rhs == null)
                    return 0;

                return (-1);
            }

            if (rhs == null)
                return 1;

            // Distances are compared as doubles through Distance's explicit conversion.
            if ((double)lhs._CumulativeDist < (double)rhs._CumulativeDist)
                return (-1);

            if ((double)lhs._CumulativeDist > (double)rhs._CumulativeDist)
                return 1;

            // Equal distances fall back to ID order. For example, with both distances at 12.5 and
            // IDs 8 and 3, the result is 5, so ID 3 sorts first.
            return lhs.ElementPntID - rhs.ElementPntID;
        }
    }
}
