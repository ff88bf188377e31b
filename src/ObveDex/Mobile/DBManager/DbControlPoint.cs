/*
 * Maps control points between a SQL Server Compact database and objects built from three table
 * rows. Those rows are a point name record, a Coordinate row, and a ControlPoint row whose
 * ControlPointID equals the coordinate's CoordID. DbCoordBase holds the shared point name and
 * coordinate state and exposes the coordinate values as properties, while DbControlPoint adds the
 * control point row and implements read, search, insert, update and delete. Searches run one
 * SELECT that joins the three tables, optionally filtered by a caller-built WHERE condition.
 * Writes run inside DBConnection transactions: adding sets the ControlPoint flag in the
 * coordinate's PointType, and deleting either clears bit 0 of it or removes the coordinate and
 * possibly the point name.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Control point view of a coordinate: the inherited point name control and coordinate row plus
    /// a TblControlPoint row; every database method keeps the ControlPoint row keyed by the
    /// coordinate's CoordID.
    /// </summary>
    public class DbControlPoint : DbCoordBase
    {
        /// <summary>
        /// The ControlPoint row; ReadFromDB, the join conditions and AddToDB all treat its
        /// ControlPointID as the CoordID of the matching Coordinate row.
        /// </summary>
        TblControlPoint tblControlPointField;

        public DbControlPoint()
            : base()
        {
            tblControlPointField = new TblControlPoint();
        }

        public DbControlPoint(DbPointNameControl pointCtrl)
            : base(pointCtrl)
        {
            tblControlPointField = new TblControlPoint();
        }

        /// <summary>
        /// Takes the other object's point name control and coordinate row by reference, not as
        /// copies, so later edits through either object are seen by both; only the control point
        /// row is new and empty.
        /// </summary>
        public DbControlPoint(DbCoordBase coord)
            : base(coord.dbPointCtrlField, coord.tblCoordinateField)
        {
            tblControlPointField = new TblControlPoint();
        }

        /// <summary>
        /// Used by the searches to wrap table objects they have already read, so no further
        /// database access happens here.
        /// </summary>
        internal DbControlPoint(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate,
                                TblControlPoint tblControlPoint)
            : base(dbPointCtrl, tblCoordinate)
        {
            tblControlPointField = tblControlPoint;
        }

        /// <summary>
        /// Set internally only, because AddToDB derives it from the coordinate's CoordID rather
        /// than from caller input.
        /// </summary>
        public int ControlPointID
        {
            get { return this.tblControlPointField.ControlPointID; }
            internal set { this.tblControlPointField.ControlPointID = value; }
        }

        public string ClassName
        {
            get { return this.tblControlPointField.ClassName; }
            set { this.tblControlPointField.ClassName = value; }
        }

        /// <summary>
        /// Loads by control point ID in three steps, ControlPoint row, then Coordinate row, then
        /// point name, and replaces all three fields only when every step finds a row; on any miss
        /// it returns false and leaves this object unchanged.
        /// </summary>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblControlPoint tblCP = TblControlPoint.ReadFromDB(dbConnection, id);
            if (tblCP != null)
            {
                // The Coordinate row is looked up with the control point's own ID, because the two
                // rows share one key.
                TblCoordinate tblCoord = TblCoordinate.ReadFromDB(dbConnection, tblCP.ControlPointID);
                if (tblCoord != null)
                {
                    DbPointNameControl dbPnc = DbPointNameControl.SearchDB(dbConnection, tblCoord.PointID);
                    if (dbPnc != null)
                    {
                        this.dbPointCtrlField = dbPnc;
                        this.tblCoordinateField = tblCoord;
                        this.tblControlPointField = tblCP;

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same three-step lookup as ReadFromDB, but it returns a new object, or null when any of
        /// the three rows is missing.
        /// </summary>
        public static DbControlPoint SearchDB(DBConnection dbConnection, int id)
        {
            DbControlPoint ret = null;

            TblControlPoint tblCP = TblControlPoint.ReadFromDB(dbConnection, id);
            if (tblCP != null)
            {
                TblCoordinate tblCoord = TblCoordinate.ReadFromDB(dbConnection, tblCP.ControlPointID);
                if (tblCoord != null)
                {
                    DbPointNameControl dbPnc = DbPointNameControl.SearchDB(dbConnection, tblCoord.PointID);
                    if (dbPnc != null)
                    {
                        ret = new DbControlPoint(dbPnc, tblCoord, tblCP);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs one joined SELECT and builds a DbControlPoint for each result row; a null condition
        /// lists every control point, otherwise the text is appended after WHERE as it stands. An
        /// empty result gives an empty list, never null.
        /// </summary>
        internal static List<DbControlPoint> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<DbControlPoint> dbCPList = new List<DbControlPoint>();

            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the command in the connection's open transaction, so a search made
                // during a write sees that write's uncommitted rows.
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    // Databases at version 205 or lower get a column list without
                    // Coordinate.RecordedFunction; later versions select it between DataSource and
                    // Note.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, ControlPoint.ClassName, " +
                                                        "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, " +
                                                        "Coordinate.E, Coordinate.Z, " +
                                                        "Coordinate.PointType, Coordinate.DataSource, " +
                                                        "Coordinate.Note, PointNameControl.PointName, " +
                                                        "PointNameControl.FCode " +
                                                        "FROM ControlPoint " +
                                                        "INNER JOIN (Coordinate " +
                                                        "INNER JOIN PointNameControl " +
                                                        "ON PointNameControl.PointID = Coordinate.PointID) " +
                                                        "ON Coordinate.CoordID = ControlPoint.ControlPointID";
                    }
                    else
                    {
                        sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, ControlPoint.ClassName, " +
                                                        "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, " +
                                                        "Coordinate.E, Coordinate.Z, " +
                                                        "Coordinate.PointType, Coordinate.DataSource, " +
                                                        "Coordinate.RecordedFunction, Coordinate.Note, " +
                                                        "PointNameControl.PointName, PointNameControl.FCode " +
                                                        "FROM ControlPoint " +
                                                        "INNER JOIN (Coordinate " +
                                                        "INNER JOIN PointNameControl " +
                                                        "ON PointNameControl.PointID = Coordinate.PointID) " +
                                                        "ON Coordinate.CoordID = ControlPoint.ControlPointID";
                    }
                }
                else if (dbConnection.GetDatabaseVersion() <= 205)
                {
                    // The filtered queries repeat the same two column lists by version, with the
                    // WHERE clause added at the end.
                    sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, ControlPoint.ClassName, " +
                                                    "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, " +
                                                    "Coordinate.E, Coordinate.Z, " +
                                                    "Coordinate.PointType, Coordinate.DataSource, " +
                                                    "Coordinate.Note, PointNameControl.PointName, " +
                                                    "PointNameControl.FCode " +
                                                    "FROM ControlPoint " +
                                                    "INNER JOIN (Coordinate " +
                                                    "INNER JOIN PointNameControl " +
                                                    "ON PointNameControl.PointID = Coordinate.PointID) " +
                                                    "ON Coordinate.CoordID = ControlPoint.ControlPointID " +
                                                    "WHERE " + searchCondition;
                }
                else
                {
                    sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, ControlPoint.ClassName, " +
                                                    "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, " +
                                                    "Coordinate.E, Coordinate.Z, " +
                                                    "Coordinate.PointType, Coordinate.DataSource, " +
                                                    "Coordinate.RecordedFunction, Coordinate.Note, " +
                                                    "PointNameControl.PointName, PointNameControl.FCode " +
                                                    "FROM ControlPoint " +
                                                    "INNER JOIN (Coordinate " +
                                                    "INNER JOIN PointNameControl " +
                                                    "ON PointNameControl.PointID = Coordinate.PointID) " +
                                                    "ON Coordinate.CoordID = ControlPoint.ControlPointID " +
                                                    "WHERE " + searchCondition;
                }
                // The reader is disposed before the command, and rows are consumed one at a time
                // while it is open.
                using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (sqlReader.Read())
                    {
                        // Each row fills three table objects from the same reader, each taking its
                        // own columns, and a new DbPointNameControl is built around the point name
                        // row.
                        TblPointNameControl tblPnc = new TblPointNameControl();
                        tblPnc.ReadFromDB(sqlReader);
                        TblCoordinate tblCoord = new TblCoordinate();
                        tblCoord.ReadFromDB(sqlReader);
                        TblControlPoint tblCP = new TblControlPoint();
                        tblCP.ReadFromDB(sqlReader);

                        dbCPList.Add(new DbControlPoint(new DbPointNameControl(tblPnc), tblCoord, tblCP));
                    }
                }
            }

            return dbCPList;
        }

        /// <summary>
        /// Returns every control point, using the unfiltered query.
        /// </summary>
        public static List<DbControlPoint> GetControlPointListFromDB(DBConnection dbConnection)
        {
            return SearchDB(dbConnection, null);
        }

        public static List<DbControlPoint> SearchDbByName(DBConnection dbConnection, string name)
        {
            // The text from ConvertWildCard follows the column name directly, so it supplies the
            // comparison part of the condition.
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name));
        }

        public static List<DbControlPoint> SearchDbByCode(DBConnection dbConnection, string code)
        {
            return SearchDB(dbConnection, "FCode" + DBEngine.ConvertWildCard(code));
        }

        public static List<DbControlPoint> SearchDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            // Both comparisons apply to the same row, so only points matching the name and the
            // code are returned.
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                          "FCode" + DBEngine.ConvertWildCard(code));
        }

        public static List<DbControlPoint> SearchDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                          "FCode" + DBEngine.ConvertWildCard(code));
        }

        public static List<DbControlPoint> SearchDbByPointID(DBConnection dbConnection, int pointID)
        {
            // The column is qualified because both Coordinate and PointNameControl have a PointID
            // column in the join.
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID.ToString());
        }

        public static List<DbControlPoint> SearchDbByPointIDAndCode(DBConnection dbConnection, 
                                                                    int pointID, string code)
        {
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                          "FCode" + DBEngine.ConvertWildCard(code));
        }

        public static List<DbControlPoint> SearchDbByPointIDOrCode(DBConnection dbConnection, 
                                                                   int pointID, string code)
        {
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID.ToString() + " OR " +
                                          "FCode" + DBEngine.ConvertWildCard(code));
        }

        public static List<DbControlPoint> SearchDbByDataSource(DBConnection dbConnection, DataSource dataSource)
        {
            // The enum is compared by its integer value, so DataSource must be stored as that
            // integer.
            return SearchDB(dbConnection, "DataSource = " + ((int)dataSource).ToString());
        }

        public override void AddToDB(DBConnection dbConnection)
        {
            // The original PointType is kept so the in-memory flag can be restored if the insert
            // fails.
            int ptype = this.tblCoordinateField.PointType;
            this.tblCoordinateField.PointType = ptype | PointTypeT.ControlPoint;

            dbConnection.BeginTransaction();
            try
            {
                // A PointID of 0 means the point name is not yet stored and gets inserted; any
                // other value updates the existing record.
                if (this.dbPointCtrlField.PointID == 0)
                {
                    this.dbPointCtrlField.AddToDB(dbConnection);
                }
                else
                {
                    this.dbPointCtrlField.UpdateToDB(dbConnection);
                }
                // Copied after the add or update so the coordinate points at the ID that the point
                // name control holds at this moment.
                this.tblCoordinateField.PointID = this.dbPointCtrlField.PointID;

                // A coordinate that already has a CoordID while this object has no control point
                // ID is updated in place, which writes the new flag; in every other case a new
                // Coordinate row is added.
                if (this.tblControlPointField.ControlPointID == 0 && this.tblCoordinateField.CoordID != 0)
                {
                    this.tblCoordinateField.UpdateToDB(dbConnection);
                }
                else
                {
                    this.tblCoordinateField.AddToDB(dbConnection);
                }
                // The control point takes the coordinate's CoordID as its key, so the coordinate
                // must be written first.
                this.tblControlPointField.ControlPointID = this.tblCoordinateField.CoordID;
                this.tblControlPointField.AddToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                this.tblCoordinateField.PointType = ptype;  // ロールバック
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Adds each element in turn, each through its own AddToDB transaction; an exception stops
        /// the loop, and later elements are not processed.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbControlPoint> list)
        {
            foreach (DbControlPoint dbCp in list)
            {
                dbCp.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// Writes all three rows in one transaction, in the order point name, coordinate, control
        /// point, so the coordinate picks up the point name's current PointID before it is saved.
        /// </summary>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            dbConnection.BeginTransaction();
            try
            {
                dbPointCtrlField.UpdateToDB(dbConnection);
                if(this.tblCoordinateField.PointID != this.dbPointCtrlField.PointID)
                {
                    this.tblCoordinateField.PointID = this.dbPointCtrlField.PointID;
                }
                this.tblCoordinateField.UpdateToDB(dbConnection);
                this.tblControlPointField.UpdateToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Deletes by this object's ID with automatic coordinate deletion, then clears bit 0 of the
        /// in-memory PointType; the stored IDs on this object are left as they were.
        /// </summary>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            DbControlPoint.DeleteFromDB(dbConnection, this.ControlPointID);
            this.tblCoordinateField.PointType &= ~1;
        }

        /// <summary>
        /// Defaults to removing the coordinate, and possibly the point name, when nothing else uses
        /// the coordinate.
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            DeleteFromDB(dbConnection, "ControlPointID = " + id.ToString(), true);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
        {
            DeleteFromDB(dbConnection, "ControlPointID = " + id.ToString(), autoCoordDelete);
        }

        /// <summary>
        /// Works in two phases: it first reads the ID, PointID and PointType of every matching row
        /// and closes the reader, then deletes each one in its own transaction. A failure rolls
        /// back only the current row, and earlier rows stay deleted.
        /// </summary>
        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition, bool autoCoordDelete)
        {
            List<DeleteParams> deletePrms = new List<DeleteParams>();

            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }

                // With no condition the join leaves out PointNameControl, because no name or code
                // filter needs it.
                if(searchCondition == null)
                {
                    sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, Coordinate.PointID, " +
                                             "Coordinate.PointType " +
                                             "FROM ControlPoint " +
                                             "INNER JOIN Coordinate " +
                                             "ON Coordinate.CoordID = ControlPoint.ControlPointID";
                }
                else
                {
                    sqlCommand.CommandText = "SELECT ControlPoint.ControlPointID, Coordinate.PointID, " +
                                             "Coordinate.PointType " +
                                             "FROM ControlPoint " +
                                             "INNER JOIN (Coordinate " +
                                             "INNER JOIN PointNameControl " +
                                             "ON PointNameControl.PointID = Coordinate.PointID) " +
                                             "ON Coordinate.CoordID = ControlPoint.ControlPointID " +
                                             "WHERE " + searchCondition;
                }
                using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (sqlReader.Read())
                    {
                        // Collects the values before any delete, so the reader is never open while
                        // rows are being removed.
                        deletePrms.Add(new DeleteParams((int)sqlReader["ControlPointID"],
                                                        (int)sqlReader["PointID"],
                                                        (int)sqlReader["PointType"]));
                    }
                }
            }

            foreach(DeleteParams dp in deletePrms)
            {
                dbConnection.BeginTransaction();
                try
                {
                    // Later steps run only if a ControlPoint row was actually deleted; if none
                    // was, the transaction commits with no change.
                    if (TblControlPoint.DeleteFromDB(dbConnection, dp.coordID))
                    {
                        // The coordinate is kept when the caller asked for that, or when its
                        // PointType has flags besides ControlPoint. For example, a coordinate
                        // flagged only as a control point is deleted when autoCoordDelete is true,
                        // but one that also carries another flag is kept.
                        if (autoCoordDelete == false || (dp.pointType & ~PointTypeT.ControlPoint) != 0)
                        {
                            TblCoordinate tblCoord = TblCoordinate.ReadFromDB(dbConnection, dp.coordID);
                            // A kept coordinate loses bit 0 of its PointType and is written back.
                            tblCoord.PointType &= ~1;
                            tblCoord.UpdateToDB(dbConnection);
                        }
                        else
                        {
                            // The point name is only considered once its coordinate row has been
                            // removed.
                            if (TblCoordinate.DeleteFromDB(dbConnection, dp.coordID))
                            {
                                try
                                {
                                    // The point name may still be used by other rows, so removing
                                    // it is attempted and may fail.
                                    TblPointNameControl.DeleteFromDB(dbConnection, dp.pointID);
                                }
                                catch (System.Data.SqlServerCe.SqlCeException sqlce)
                                {
                                    // A single integrity-violation error is ignored, which keeps
                                    // the point name row and lets the transaction commit; any
                                    // other SQL error is rethrown and rolls back this row.
                                    if (sqlce.Errors.Count == 1 && sqlce.NativeError == DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR) { }
                                    else throw sqlce;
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
        /// Name and code deletes always pass true, so a coordinate whose PointType has no other
        /// flag is removed along with its control point.
        /// </summary>
        public static void DeleteFromDbByName(DBConnection dbConnection, string name)
        {
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name), true);
        }

        public static void DeleteFromDbByCode(DBConnection dbConnection, string code)
        {
            DeleteFromDB(dbConnection, "FCode" + DBEngine.ConvertWildCard(code), true);
        }

        public static void DeleteFromDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                       "FCode" + DBEngine.ConvertWildCard(code), true);
        }

        public static void DeleteFromDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                       "FCode" + DBEngine.ConvertWildCard(code), true);
        }

        /// <summary>
        /// Removes every control point whose coordinate belongs to the given point name record.
        /// </summary>
        public static void DeleteFromDbByPointID(DBConnection dbConnection, int pointID)
        {
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID.ToString(), true);
        }

        public static void DeleteFromDbByPointIDAndCode(DBConnection dbConnection,
                                                        int pointID, string code)
        {
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                       "FCode" + DBEngine.ConvertWildCard(code), true);
        }

        public static void DeleteFromDbByPointIDOrCode(DBConnection dbConnection,
                                                       int pointID, string code)
        {
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID.ToString() + " OR " +
                                       "FCode" + DBEngine.ConvertWildCard(code), true);
        }
    }

    /// <summary>
    /// Shared state for objects built on a Coordinate row: the coordinate row and its point name
    /// control. The fields are internal so that derived types and the searches can pass them
    /// between objects without copying.
    /// </summary>
    public abstract class DbCoordBase
    {
        /// <summary>
        /// Holds the three values read for each row before a delete runs, so the reader can be
        /// closed first.
        /// </summary>
        internal struct DeleteParams
        {
            public int coordID;
            public int pointID;
            public int pointType;

            internal DeleteParams(int cid, int pid, int ptype)
            {
                coordID = cid;
                pointID = pid;
                pointType = ptype;
            }
        }

        internal TblCoordinate tblCoordinateField;
        internal DbPointNameControl dbPointCtrlField;

        /// <summary>
        /// Setting also copies the new control's PointID into the coordinate row, keeping the two
        /// in step for the next write.
        /// </summary>
        public DbPointNameControl PointCtrl
        {
            get { return this.dbPointCtrlField; }
            set
            {
                this.dbPointCtrlField = value;
                this.tblCoordinateField.PointID = this.dbPointCtrlField.PointID;
            }
        }

        public int CoordID
        {
            get { return this.tblCoordinateField.CoordID; }
            internal set { this.tblCoordinateField.CoordID = value; }
        }

        /// <summary>
        /// The getter builds a new Coordinate from N, E and Z each time, so changing the returned
        /// value does not alter this object; assign it back to store it.
        /// </summary>
        public ObveDex.Mobile.Common.Coordinate CoordValue
        {
            get { return new ObveDex.Mobile.Common.Coordinate(this.tblCoordinateField.N,
                                                                   this.tblCoordinateField.E,
                                                                   this.tblCoordinateField.Z); }
            set
            {
                this.tblCoordinateField.N = value.N;
                this.tblCoordinateField.E = value.E;
                this.tblCoordinateField.Z = value.Z;
            }
        }

        /// <summary>
        /// The setter keeps the low five bits of the stored value and takes only the higher bits
        /// from the caller. For example, stored 3 and value 37 give (3 &amp; 31) | (37 &amp; ~31) =
        /// 3 | 32 = 35.
        /// </summary>
        public int PointType
        {
            get
            {
                return this.tblCoordinateField.PointType;
            }
            set
            {
                this.tblCoordinateField.PointType = (this.tblCoordinateField.PointType & 31)
                                                    | (value & ~31);
            }
        }

        public DataSource DataSource
        {
            get { return this.tblCoordinateField.DataSource; }
            set { this.tblCoordinateField.DataSource = value; }
        }

        public string Note
        {
            get { return this.tblCoordinateField.Note; }
            set { this.tblCoordinateField.Note = value; }
        }

        public RecordedFunction RecordedFunction
        {
            get { return this.tblCoordinateField.RecordedFunction; }
            set { this.tblCoordinateField.RecordedFunction = value; }
        }

        public DateTime? RecDate
        {
            get { return this.tblCoordinateField.RecDate; }
            set { this.tblCoordinateField.RecDate = value; }
        }

        /// <summary>
        /// Starts with an empty point name control and an empty coordinate row, so nothing is
        /// linked to stored data until a read or a write.
        /// </summary>
        public DbCoordBase()
        {
            this.dbPointCtrlField = new DbPointNameControl();
            this.tblCoordinateField = new TblCoordinate();
        }

        public DbCoordBase(DbPointNameControl pointCtrl)
        {
            this.dbPointCtrlField = pointCtrl;
            this.tblCoordinateField = new TblCoordinate();
        }


        /// <summary>
        /// Takes both objects as given; the searches and DbControlPoint use it to wrap rows they
        /// have already read.
        /// </summary>
        internal DbCoordBase(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate)
        {
            this.dbPointCtrlField = dbPointCtrl;
            this.tblCoordinateField = tblCoordinate;
        }

        /// <summary>
        /// Derived types load, insert, update and delete all their rows through these four methods;
        /// ReadFromDB reports through its result whether the ID was found.
        /// </summary>
        public abstract bool ReadFromDB(DBConnection dbConnection, int id);

        public abstract void AddToDB(DBConnection dbConnection);

        public abstract void UpdateToDB(DBConnection dbConnection);

        public abstract void DeleteFromDB(DBConnection dbConnection);

    }
}
