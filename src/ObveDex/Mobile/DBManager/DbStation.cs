using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Class of Station data.
    /// </summary>
    public class DbStation
    {
        /// <summary>
        /// Every property reads and writes through this row object, so a DbStation holds no state
        /// of its own and always mirrors the row it wraps.
        /// </summary>
        private TblStation tblStationField;

        /// <summary>
        /// Primary key of Station
        /// </summary>
        public int StationID
        {
            // StationID has only an internal setter, so code outside this assembly can read the
            // key but never assign it.
            get { return this.tblStationField.StationID; }
            internal set { this.tblStationField.StationID = value; }
        }

        /// <summary>
        /// Point ID linked to PointNameControl
        /// </summary>
        public int? StnPointID
        {
            get { return this.tblStationField.StnPointID; }
            set { this.tblStationField.StnPointID = value; }
        }

        /// <summary>
        /// Ni coordinate of the setup station.
        /// </summary>
        public Distance Ni
        {
            get { return this.tblStationField.Ni; }
            set { this.tblStationField.Ni = value; }
        }

        /// <summary>
        /// Ei coordinate of the setup station.
        /// </summary>
        public Distance Ei
        {
            get { return this.tblStationField.Ei; }
            set { this.tblStationField.Ei = value; }
        }

        /// <summary>
        /// Zi coordinate of the setup station.
        /// </summary>
        public Distance Zi
        {
            get { return this.tblStationField.Zi; }
            set { this.tblStationField.Zi = value; }
        }

        /// <summary>
        /// Hi value of the setup station.
        /// </summary>
        public Distance Hi
        {
            get { return this.tblStationField.Hi; }
            set { this.tblStationField.Hi = value; }
        }

        /// <summary>
        /// true if the point location is set at local coordinates.
        /// </summary>
        public bool LocalCoordSys
        {
            get { return this.tblStationField.LocalCoordSys; }
            set { this.tblStationField.LocalCoordSys = value; }
        }

        /// <summary>
        /// Memo of survey point.
        /// </summary>
        public string Note
        {
            get { return this.tblStationField.Note; }
            set { this.tblStationField.Note = value; }
        }

        /// <summary>
        /// Backsight angle value.
        /// </summary>
        public Angle BSInputAngle
        {
            get { return this.tblStationField.BSInputAngle; }
            set { this.tblStationField.BSInputAngle = value; }
        }

        /// <summary>
        /// Delta F1-F2 value.
        /// </summary>
        public Angle DeltaF1F2
        {
            get { return this.tblStationField.DeltaF1F2; }
            set { this.tblStationField.DeltaF1F2 = value; }
        }

        /// <summary>
        /// Primary key of coordinate local.
        /// </summary>
        public int? CoordID
        {
            get { return this.tblStationField.CoordID; }
            set { this.tblStationField.CoordID = value; }
        }

        /// <summary>
        /// Type of measurement unit.
        /// </summary>
        public EquipmentType? EquipmentType
        {
            get { return tblStationField.EquipmentType; }
            set { tblStationField.EquipmentType = value; }
        }

        /// <summary>
        /// How to set the station.
        /// </summary>
        public SetupWay? SetupWay
        {
            get { return this.tblStationField.SetupWay; }
            set { this.tblStationField.SetupWay = value; }
        }

        /// <summary>
        /// Date and time of setting station.
        /// </summary>
        public DateTime? SetupDate
        {
            get { return this.tblStationField.SetupDate; }
            set { this.tblStationField.SetupDate = value; }
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        public DbStation()
        {
            // The parameterless constructor starts from a new empty row, which AddToDB can later
            // insert.
            this.tblStationField = new ObveDex.Mobile.DBManager.Tables.TblStation();
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="tblStation">Table class of Station</param>
        internal DbStation(TblStation tblStation)
        {
            // The passed row is stored as it is and not copied, so later changes through this
            // wrapper act on that same row object.
            this.tblStationField = tblStation;
        }

        /// <summary>
        /// Read Station data from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="id">Station ID.</param>
        /// <returns>true if the station was found.</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss this instance keeps its current row and the method returns false, so the
            // caller must check the result before trusting the properties.
            TblStation tblStation = TblStation.ReadFromDB(dbConnection, id);
            if (tblStation != null)
            {
                this.tblStationField = tblStation;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike ReadFromDB, this builds a new wrapper and returns null when no row has the given
        /// ID.
        /// </summary>
        public static DbStation SearchDB(DBConnection dbConnection, int id)
        {
            DbStation result = null;
            TblStation tblStation = TblStation.ReadFromDB(dbConnection, id);
            if (tblStation != null)
            {
                result = new DbStation(tblStation);
            }
            return result;
        }

        /// <summary>
        /// Add to DB
        /// </summary>
        /// <param name="dbConnection">DB</param>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblStationField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Each wrapper's own row object goes into the batch in list order, so the rows handed to
        /// TblStation.AddToDB are the same objects these wrappers hold.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<ObveDex.Mobile.DBManager.DbStation> list)
        {
            List<TblStation> tblList = new List<TblStation>(list.Count);
            foreach (ObveDex.Mobile.DBManager.DbStation station in list)
            {
                tblList.Add(station.tblStationField);
            }
            TblStation.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// Update Station data in DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblStationField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// –‚Œv’‚Ìƒf[ƒ^”‚ğæ“¾‚·‚é
        /// </summary>
        /// <param name="dbConnection">DB</param>
        /// <returns>–‚Œv’‚Ìƒf[ƒ^”</returns>
        public int CountRawData(DBConnection dbConnection)
        {
            // The station ID is joined into the condition text as an integer, so no quoting is
            // needed.
            return DBManager.Tables.TblTSRawData.Count(dbConnection, "StationID = " + this.tblStationField.StationID);
        }

        public static int CountRawData(DBConnection dbConnection, int stationID)
        {
            return DBManager.Tables.TblTSRawData.Count(dbConnection, "StationID = " + stationID);
        }
        /// <summary>
        /// Delete Station data from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // The station delete and the follow-up point-name cleanup run in one transaction, so
            // either both persist or neither does.
            dbConnection.BeginTransaction();
            try
            {
                // The point-name cleanup runs only when the station row was actually deleted; when
                // nothing was deleted, the transaction is still committed with no changes.
                if (this.tblStationField.DeleteFromDB(dbConnection))
                {
                    // Delete PointNameControl if no reference.
                    if (tblStationField.StnPointID.HasValue)
                    {
                        DbPointNameControl.DeleteFromDbIfNoRef(dbConnection, tblStationField.StnPointID.Value);
                    }
                }
                dbConnection.CommitTransaction();
            }
            catch
            {
                // Any failure rolls back the station delete as well, and the original exception is
                // rethrown unchanged for the caller.
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // When the ID is not found, this does nothing and does not throw.
            DbStation data = SearchDB(dbConnection, id);
            if (data != null)
            {
                data.DeleteFromDB(dbConnection);
            }
        }

        /// <summary>
        /// Read Station data from DataBase.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="searchCondition">SQL search condition.</param>
        /// <returns>List of Station.</returns>
        internal static List<DbStation> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Results are ordered by StationID, so the list comes back in key order.
            List<TblStation> tblList = ObveDex.Mobile.DBManager.Tables.TblStation.SearchDB(dbConnection, searchCondition, "StationID");
            List<DbStation> list = new List<DbStation>(tblList.Count);
            foreach (TblStation tbl in tblList)
            {
                list.Add(new DbStation(tbl));
            }
            return list;
        }

        /// <summary>
        /// Read Station list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>List of Station.</returns>
        public static List<DbStation> GetStationListFromDB(DBConnection dbConnection)
        {
            // A null condition means no WHERE clause, so every station row is returned.
            return SearchDB(dbConnection, null);
        }

        /// <summary>
        /// Read Station list from DB.(SurveyPointID)
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="pointID">Search condition.</param>
        /// <returns>List of Station.</returns>
        public static List<DbStation> SearchDbByPointID(DBConnection dbConnection, int? pointID)
        {
            // A null pointID matches stations whose StnPointID column is NULL, because "= NULL"
            // would match no row in SQL.
            return SearchDB(dbConnection, pointID.HasValue ? "StnPointID = " + pointID.ToString() : "StnPointID IS NULL");
        }

        /// <summary>
        /// Read Station list from DB.(Point Name)
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="name">Search condition(Point name).</param>
        /// <returns>List of Station.</returns>
        public static List<DbStation> SearchDbByName(DBConnection dbConnection, string name)
        {
            // This goes through SearchDb, the joined query, because PointName is a column of
            // PointNameControl, not of Station.
            return SearchDb(dbConnection, "PointName" + DBEngine.ConvertWildCard(name));
        }

        /// <summary>
        /// Search Station by joined PointNameControl and Station.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="searchCondition">SQL search condition.</param>
        /// <returns>List of Station.</returns>
        internal static List<DbStation> SearchDb(DBConnection dbConnection, string searchCondition)
        {
            // SearchDb differs from SearchDB in that it joins PointNameControl and adds no ORDER
            // BY.
            List<DbStation> result = new List<DbStation>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // The command joins the connection's open transaction, if there is one, so it can
                // see rows not yet committed within it.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    // Because this is an INNER JOIN, stations with a null StnPointID or with no
                    // matching PointNameControl row are left out.
                    command.CommandText =
                        "SELECT Station.StationID, Station.StnPointID, Station.Ni, Station.Ei, Station.Zi, Station.Hi, "
                        + " Station.LocalCoordSys, Station.Note, Station.BSInputAngle, Station.DeltaF1F2, Station.CoordID, "
                        + " Station.SetupWay, Station.EquipmentType, Station.SetupDate, " 
                        + "PointNameControl.PointName, PointNameControl.FCode "
                        + "FROM Station "
                        + "INNER JOIN PointNameControl ON PointNameControl.PointID = Station.StnPointID";
                }
                else
                {
                    // The condition text is appended as is after WHERE, so it must be a complete
                    // SQL expression that can refer to Station and PointNameControl columns.
                    command.CommandText =
                        "SELECT Station.StationID, Station.StnPointID, Station.Ni, Station.Ei, Station.Zi, Station.Hi, "
                        + " Station.LocalCoordSys, Station.Note, Station.BSInputAngle, Station.DeltaF1F2, Station.CoordID, "
                        + " Station.SetupWay, Station.EquipmentType, Station.SetupDate, "
                        + "PointNameControl.PointName, PointNameControl.FCode "
                        + "FROM Station "
                        + "INNER JOIN PointNameControl ON PointNameControl.PointID = Station.StnPointID WHERE "
                        + searchCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        TblStation tbl = new TblStation();
                        tbl.ReadFromDB(reader);
                        result.Add(new DbStation(tbl));
                    }
                }
            }
            return result;
        }
    }
}
