/*
 * Keeps a cross-section reference point as three linked rows: a PointNameControl point name, a
 * Coordinate whose CoordID doubles as the XSectionRefPntID, and the XSectionRefPnt row itself; the
 * base DbCoordBase holds the first two. Reads by id follow that chain from the reference row to
 * its coordinate and then to its point name, and succeed only when all three exist. Writes run
 * inside a connection transaction in the order point name, coordinate, reference row, so each
 * later row can take the key produced by the earlier one. Deletion first collects matching ids
 * with a query, then removes each point in its own transaction, also dropping the coordinate and
 * point name when autoCoordDelete is set and the coordinate has no point-type bit besides
 * XSectionRefPoint.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSectionRefPnt  : DbCoordBase
    {
        /// <summary>
        /// Reference-point row. Its XSectionRefPntID is the same key as the coordinate's CoordID,
        /// as AddToDB sets it.
        /// </summary>
        private TblXSectionRefPnt tblXSectionRefPntField;
        public int XSectionRefPntID
        {
	        get { return tblXSectionRefPntField.XSectionRefPntID;}
		    internal set { tblXSectionRefPntField.XSectionRefPntID = value;}
	    }

        public int XSectionID
        {
            get { return tblXSectionRefPntField.XSectionID; }
            set { tblXSectionRefPntField.XSectionID = value; }
        }

        public string GroupName
        {
            get { return tblXSectionRefPntField.GroupName; }
            set { tblXSectionRefPntField.GroupName = value; }
        }

        public DateTime MsrDate
        {
            get { return tblXSectionRefPntField.MsrDate; }
            set { tblXSectionRefPntField.MsrDate = value; }
        }

        public DbXSectionRefPnt() : base()
        {
            tblXSectionRefPntField = new TblXSectionRefPnt();
        }

        public DbXSectionRefPnt(DbPointNameControl pointCtrl) : base(pointCtrl)
        {
            tblXSectionRefPntField = new TblXSectionRefPnt();
        }

        /// <summary>
        /// Takes the point-name and coordinate objects of an existing coordinate object and pairs
        /// them with a new, empty reference row.
        /// </summary>
        public DbXSectionRefPnt(DbCoordBase coord) : base(coord.dbPointCtrlField, coord.tblCoordinateField)
        {
            tblXSectionRefPntField = new TblXSectionRefPnt();
        }

        internal DbXSectionRefPnt(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate,
            TblXSectionRefPnt tblXSectionRefPnt)
            :
            base(dbPointCtrl, tblCoordinate)
        {
            tblXSectionRefPntField = tblXSectionRefPnt;
        }

        /// <summary>
        /// Assigns all three fields only after every lookup succeeds, so a miss at any step returns
        /// false and leaves this object unchanged. The coordinate is looked up by XSectionRefPntID
        /// because the two keys are equal.
        /// </summary>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblXSectionRefPnt tblXSectionRefPnt = TblXSectionRefPnt.ReadFromDB(dbConnection, id);
            if (tblXSectionRefPnt != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblXSectionRefPnt.XSectionRefPntID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPtCtrl =
                        DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPtCtrl != null)
                    {
                        dbPointCtrlField = dbPtCtrl;
                        tblCoordinateField = tblCoordinate;
                        tblXSectionRefPntField = tblXSectionRefPnt;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 網繩ID指定で、網繩参照点情報の読込
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DbXSectionRefPnt SearchDB(DBConnection dbConnection, int id)
        {
            // Same three-step lookup as ReadFromDB, but it returns a new object, or null when any
            // of the three rows is missing.
            DbXSectionRefPnt ret = null;
            TblXSectionRefPnt tblXSectionRefPnt = TblXSectionRefPnt.ReadFromDB(dbConnection, id);
            if (tblXSectionRefPnt != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblXSectionRefPnt.XSectionRefPntID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPtCtrl =
                        DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPtCtrl != null)
                    {
                        ret = new DbXSectionRefPnt(dbPtCtrl, tblCoordinate, tblXSectionRefPnt);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs one joined query over XSectionRefPnt, Coordinate and PointNameControl and builds
        /// each result from a single reader row, instead of the three lookups per point that the id
        /// search makes. The condition is appended after WHERE as raw SQL, so it may name columns
        /// of any of the three tables; null returns all rows.
        /// </summary>
        public static List<DbXSectionRefPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<DbXSectionRefPnt> list = new List<DbXSectionRefPnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlisting in the open transaction lets the query see rows written earlier in it.
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    // Databases at version 205 or lower are read without
                    // Coordinate.RecordedFunction and Coordinate.RecDate in the select list; newer
                    // ones include both columns.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, XSectionRefPnt.XSectionID, " +
                            "XSectionRefPnt.GroupName, XSectionRefPnt.MsrDate, Coordinate.CoordID, " +
                            "Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, " +
                            "Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, " +
                            "PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM XSectionRefPnt INNER JOIN " +
                            "(Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = " +
                            "Coordinate.PointID) ON Coordinate.CoordID = XSectionRefPnt.XSectionRefPntID";
                    }
                    else
                    {
                        cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, XSectionRefPnt.XSectionID, " +
                           "XSectionRefPnt.GroupName, XSectionRefPnt.MsrDate, Coordinate.CoordID, " +
                           "Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, " +
                           "Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, " +
                           "Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                           "FROM XSectionRefPnt INNER JOIN " +
                           "(Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = " +
                           "Coordinate.PointID) ON Coordinate.CoordID = XSectionRefPnt.XSectionRefPntID";
                    }
                }
                else
                {
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, XSectionRefPnt.XSectionID, " +
                            "XSectionRefPnt.GroupName, XSectionRefPnt.MsrDate, Coordinate.CoordID, " +
                            "Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, " +
                            "Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, " +
                            "PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM XSectionRefPnt INNER JOIN " +
                            "(Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = " +
                            "Coordinate.PointID) ON Coordinate.CoordID = XSectionRefPnt.XSectionRefPntID" + " WHERE " +
                            searchCondition;
                    }
                    else
                    {
                        cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, XSectionRefPnt.XSectionID, " +
                            "XSectionRefPnt.GroupName, XSectionRefPnt.MsrDate, Coordinate.CoordID, " +
                            "Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, " +
                            "Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, " +
                            "Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM XSectionRefPnt INNER JOIN " +
                            "(Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = " +
                            "Coordinate.PointID) ON Coordinate.CoordID = XSectionRefPnt.XSectionRefPntID" + " WHERE " +
                             searchCondition;
                    }
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // The three row objects each read their own columns from the same current
                        // reader row, and the point-name row is wrapped in a new
                        // DbPointNameControl.
                        TblPointNameControl tblPointNameControl = new TblPointNameControl();
                        tblPointNameControl.ReadFromDB(reader);
                        TblCoordinate tblCoordinate = new TblCoordinate();
                        tblCoordinate.ReadFromDB(reader);

                        TblXSectionRefPnt tblXSectionRefPnt = new TblXSectionRefPnt();
                        tblXSectionRefPnt.ReadFromDB(reader);
                        list.Add(new DbXSectionRefPnt(new DbPointNameControl(tblPointNameControl), tblCoordinate, tblXSectionRefPnt));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 網繩参照点テーブルから指定XSectionIDで全て
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="xsectionID"></param>
        /// <returns></returns>
        public static List<DbXSectionRefPnt> GetXSectionRefPntListFromDB(DBConnection dbConnection, int xsectionID)
        {
            // For example, xsectionID 12 gives the condition "XSectionID = 12".
            return SearchDB(dbConnection, "XSectionID = " + xsectionID.ToString());
        }

        public static List<DbXSectionRefPnt> SearchDbByName(DBConnection dbConnection, int xsectionID, string name)
        {
            // The name part is "PointName" followed directly by whatever DBEngine.ConvertWildCard
            // returns, so that method supplies the operator as well as the value.
            return SearchDB(dbConnection,
                "XSectionID = " + xsectionID.ToString() + " AND " +
                "PointName" + DBEngine.ConvertWildCard(name));
        }

        public static List<DbXSectionRefPnt> SearchDbByName(DBConnection dbConnection, string name)
        {
            return SearchDB(dbConnection,
                 "PointName" + DBEngine.ConvertWildCard(name));
        }

        /// <summary>
        /// 網繩參照点テーブルから指定XSectionIDと点IDで検索
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="xsectionID"></param>
        /// <param name="pointID"></param>
        /// <returns></returns>
        public static List<DbXSectionRefPnt> SearchDbByPointID(
            DBConnection dbConnection, int xsectionID, int pointID)
        {
            // PointID is qualified with Coordinate because the joined query also carries
            // PointNameControl.PointID, which would make a bare PointID ambiguous.
            return SearchDB(dbConnection,
                "XSectionID = " + xsectionID.ToString() + " AND " +
                "Coordinate.PointID = " + pointID.ToString());
        }

        /// <summary>
        /// Marks the coordinate as a reference point by OR-ing in PointTypeT.XSectionRefPoint,
        /// keeping its other flags. On failure, only this flag change is undone before the
        /// transaction is rolled back and the exception rethrown.
        /// </summary>
        public override void AddToDB(DBConnection dbConnection)
        {
            int orgPointType = tblCoordinateField.PointType;
            tblCoordinateField.PointType = orgPointType | PointTypeT.XSectionRefPoint;
            dbConnection.BeginTransaction();
            try
            {
                // A PointID of 0 means the point name has no row yet, so it is inserted; otherwise
                // the existing row is updated.
                if (dbPointCtrlField.PointID == 0)
                {
                    dbPointCtrlField.AddToDB(dbConnection);
                }
                else
                {
                    dbPointCtrlField.UpdateToDB(dbConnection);
                }

                // The coordinate takes the point's id, which the insert above may just have
                // assigned.
                tblCoordinateField.PointID = dbPointCtrlField.PointID;
                // A coordinate that already has a CoordID while this reference row has no id yet
                // is updated in place and reused; in every other case a new coordinate row is
                // added. For example, XSectionRefPntID 0 with CoordID 35 updates coordinate 35,
                // while XSectionRefPntID 0 with CoordID 0 adds one.
                if ((tblXSectionRefPntField.XSectionRefPntID == 0) && (tblCoordinateField.CoordID != 0))
                {
                    tblCoordinateField.UpdateToDB(dbConnection);
                }
                else
                {
                    tblCoordinateField.AddToDB(dbConnection);
                }
                // The reference row takes the coordinate's CoordID as its own key, which
                // ReadFromDB and the id SearchDB rely on.
                tblXSectionRefPntField.XSectionRefPntID = tblCoordinateField.CoordID;
                tblXSectionRefPntField.AddToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                tblCoordinateField.PointType = orgPointType;
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Adds items one at a time, in list order, through the single-item AddToDB; an exception
        /// stops the loop at the failing item.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbXSectionRefPnt> list)
        {
            foreach (DbXSectionRefPnt dbXSectionRefPnt in list)
            {
                dbXSectionRefPnt.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// Writes the three rows in one transaction in point, coordinate, reference order. Before
        /// it is written, the coordinate's PointID is set to the point's id.
        /// </summary>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            dbConnection.BeginTransaction();
            try
            {
                dbPointCtrlField.UpdateToDB(dbConnection);
                if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
                {
                    tblCoordinateField.PointID = dbPointCtrlField.PointID;
                }
                tblCoordinateField.UpdateToDB(dbConnection);
                tblXSectionRefPntField.UpdateToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                dbConnection.RollBackTransaction();
                throw;
            }

        }

        /// <summary>
        /// 網繩参照点レコード削除
        /// </summary>
        /// <param name="dbConnection"></param>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            // After the static delete, the 2048 bit of this object's coordinate PointType is
            // cleared, matching what the delete writes to a coordinate it keeps.
            DbXSectionRefPnt.DeleteFromDB(dbConnection, this.XSectionRefPntID);
            this.tblCoordinateField.PointType &= ~2048;
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Deletes with autoCoordDelete true, so the coordinate and point name can be removed
            // as well.
            DeleteFromDB(dbConnection, "XSectionRefPntID = " + id.ToString(), true);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
        {
            DeleteFromDB(dbConnection, "XSectionRefPntID = " + id.ToString(), autoCoordDelete);
        }


        /// <param name="dbConnection"></param>
        /// <param name="searchCondition">削除レコードの条件</param>
        /// <param name="autoCoordDelete">TYPECOORD_USERINPUT以外,TYPECOORD_IMPORT以外なら、座標行も削除か否か</param>
        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition,
            bool autoCoordDelete)
        {
            // All ids are collected and the reader is closed before any row is deleted, so no
            // delete runs while the reader is still open over the same tables.
            List<DeleteParams> list = new List<DeleteParams>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                // Without a condition, the query joins only Coordinate and covers every reference
                // row that has a coordinate. With a condition, PointNameControl is joined too, so
                // the condition can use PointName.
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM XSectionRefPnt INNER JOIN Coordinate ON Coordinate.CoordID = " +
                        "XSectionRefPnt.XSectionRefPntID";
                }
                else
                {
                    cmd.CommandText = "SELECT XSectionRefPnt.XSectionRefPntID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM XSectionRefPnt INNER JOIN (Coordinate INNER JOIN PointNameControl ON " +
                        "PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = " +
                        "XSectionRefPnt.XSectionRefPntID" + " WHERE " + searchCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        list.Add(new DeleteParams(
                            (int)reader["XSectionRefPntID"],
                            (int)reader["PointID"],
                            (int)reader["PointType"]));
                    }
                }
            }
            foreach (DeleteParams param in list)
            {
                // Each point is removed in its own transaction; a failure rolls back only that
                // point and ends the loop, leaving earlier points deleted.
                dbConnection.BeginTransaction();
                try
                {
                    // Nothing more is done for an id whose reference row the table class did not
                    // delete.
                    if (TblXSectionRefPnt.DeleteFromDB(dbConnection, param.coordID))
                    {
                        // The coordinate is kept when autoCoordDelete is false or its point type
                        // has any bit besides XSectionRefPoint. For example, a type with only that
                        // bit masks to 0, so with autoCoordDelete true the coordinate is deleted;
                        // a type with one more bit masks to nonzero and the coordinate is kept.
                        if (!autoCoordDelete
                            || ((param.pointType & ~PointTypeT.XSectionRefPoint) != 0))
                        {
                            // A kept coordinate is reread and stored again with bit 2048 of its
                            // PointType cleared.
                            TblCoordinate coordinate = TblCoordinate.ReadFromDB(dbConnection, param.coordID);
                            coordinate.PointType &= ~2048;
                            coordinate.UpdateToDB(dbConnection);
                        }
                        else
                        {
                            if (TblCoordinate.DeleteFromDB(dbConnection, param.coordID))
                            {
                                try
                                {
                                    // With its coordinate gone, deleting the point name is
                                    // attempted in the same transaction.
                                    TblPointNameControl.DeleteFromDB(dbConnection, param.pointID);
                                }
                                catch (SqlCeException e)
                                {
                                    // A single error with native code 25025 is ignored, leaving
                                    // the point name in place; any other SqlCeException is
                                    // rethrown and rolls back this point.
                                    if ((e.Errors.Count != 1) || (e.NativeError != 25025))
                                    {
                                        throw e;
                                    }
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

        public static void DeleteFromDbByName(DBConnection dbConnection, int xsectionID, string name)
        {
            // Uses the same condition form as SearchDbByName, deleting coordinates and point names
            // where the rules above allow.
            DeleteFromDB(dbConnection,
                "XSectionID = " + xsectionID.ToString() + " AND " +
                "PointName" + DBEngine.ConvertWildCard(name), true);
        }

        public static void DeleteFromDbByPointID(DBConnection dbConnection, int xsectionID, int pointID)
        {
            // Coordinate.PointID is qualified because PointNameControl, which also has a PointID
            // column, is joined whenever a condition is given.
            DeleteFromDB(dbConnection,
                "XSectionID = " + xsectionID.ToString() + " AND " +
                "Coordinate.PointID = " + pointID.ToString(), true);
        }
    }
}
