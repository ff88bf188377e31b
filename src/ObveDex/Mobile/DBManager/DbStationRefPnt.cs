/*
 * Wraps one station reference row in a class whose properties read and write that row directly, so
 * edits land in the same table object that the save, update and delete calls later hand to the
 * table layer. Instances come from the public constructor, from ReadFromDB, which swaps in a
 * freshly read row, or from the search methods, which wrap each row the table-level search
 * returns. The column lookups build a condition string such as StationID = 12 and route it through
 * the shared SearchDB, which sorts by StationRefPntID.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Wrapper over one station reference row; the nullable raw IDs and CoordID hold the optional
    /// links to measured or coordinate data.
    /// </summary>
    public class DbStationRefPnt
    {
        /// <summary>
        /// Every property and database call goes through this row; ReadFromDB replaces it only when
        /// a row was found.
        /// </summary>
        private TblStationRefPnt tblStationRefPntField;

        public int StationRefPntID
        {
            get { return tblStationRefPntField.StationRefPntID; }
            // Unlike the other columns, the key can be set only from inside this assembly.
            internal set { tblStationRefPntField.StationRefPntID = value;  }
        }

        public int StationID
        {
            get { return tblStationRefPntField.StationID; }
            set { tblStationRefPntField.StationID = value; }
        }

        public int? TSRawID
        {
            get { return tblStationRefPntField.TSRawID; }
            set { tblStationRefPntField.TSRawID = value; }
        }

        public int? GPSRawID
        {
            get { return tblStationRefPntField.GPSRawID; }
            set { tblStationRefPntField.GPSRawID = value; }
        }

        public int? CoordID
        {
            get { return tblStationRefPntField.CoordID; }
            set { tblStationRefPntField.CoordID = value; }
        }

        public int? BSRawID
        {
            get { return tblStationRefPntField.BSRawID; }
            set { tblStationRefPntField.BSRawID = value; }
        }

        public RefType RefType
        {
            get { return tblStationRefPntField.RefType; }
            set { tblStationRefPntField.RefType = value; }
        }

        public DbStationRefPnt()
        {
            tblStationRefPntField = new TblStationRefPnt();
        }

        internal DbStationRefPnt(TblStationRefPnt tblRefPnt)
        {
            tblStationRefPntField = tblRefPnt;
        }

        /// <summary>
        /// When no row has the id, the current row is kept unchanged and false is returned, so the
        /// caller's earlier values stay in place.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblStationRefPnt tblRefPnt = TblStationRefPnt.ReadFromDB(dbConnection, id);
            if (tblRefPnt != null)
            {
                tblStationRefPntField = tblRefPnt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static form of ReadFromDB that returns a new wrapper instead of filling this one, or
        /// null when no row has the id.
        /// </summary>
        public static DbStationRefPnt SearchDB(DBConnection dbConnection, int id)
        {
            DbStationRefPnt ret = null;
            TblStationRefPnt tblRefPnt = TblStationRefPnt.ReadFromDB(dbConnection, id);
            if (tblRefPnt != null)
            {
                ret = new DbStationRefPnt(tblRefPnt);
            }
            return ret;
        }

        public void AddToDB(DBConnection dbConnection)
        {
            tblStationRefPntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Unwraps every item and hands the rows to the table layer in one call.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbStationRefPnt> list)
        {
            // Sized to the input count; an empty input list still reaches the table-layer call,
            // with no rows.
            List<TblStationRefPnt> tbltList = new List<TblStationRefPnt>(list.Count);
            foreach (DbStationRefPnt dbRefPnt in list)
            {
                tbltList.Add(dbRefPnt.tblStationRefPntField);
            }
            TblStationRefPnt.AddToDB(dbConnection, tbltList);
        }

        public void UpdateToDB(DBConnection dbConnection)
        {
            tblStationRefPntField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblStationRefPntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// Deletes by key without first loading a row into a wrapper.
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblStationRefPnt.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Results are ordered by StationRefPntID, so the single-result lookups below return the
        /// lowest ID when several rows match.
        /// </summary>
        internal static List<DbStationRefPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The caller's condition text is passed on unchanged as the filter, with
            // StationRefPntID as the sort column.
            List<TblStationRefPnt> tbltList =
                TblStationRefPnt.SearchDB(dbConnection, searchCondition,
                    "StationRefPntID");
            List<DbStationRefPnt> list = new List<DbStationRefPnt>(tbltList.Count);
            foreach (TblStationRefPnt tblt in tbltList)
            {
                // Each wrapper takes the row object from the table-level list itself, not a new
                // one.
                list.Add(new DbStationRefPnt(tblt));
            }
            return list;
        }

        public static List<DbStationRefPnt> GetRefPnListFromDB(DBConnection dbConnection)
        {
            // The list comes back in StationRefPntID order, as every SearchDB result does.
            return SearchDB(dbConnection, null);
        }

        /// <summary>
        /// Returns null when nothing matches; only the first match is returned.
        /// </summary>
        public static DbStationRefPnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID)
        {
            // The id is an int, so the condition holds only digits, for example TSRawID = 7; under
            // SQL comparison rules rows whose TSRawID is null never match.
            List<DbStationRefPnt> list = DbStationRefPnt.SearchDB(dbConnection,
                "TSRawID = " + tsRawID.ToString());
            if (list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

        public static DbStationRefPnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID)
        {
            // Same pattern as the TSRawID lookup, applied to the GPSRawID column.
            List<DbStationRefPnt> list = DbStationRefPnt.SearchDB(dbConnection,
                "GPSRawID = " + gpsRawID.ToString());
            if (list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

        public static DbStationRefPnt SearchDbByBSRawID(DBConnection dbConnection, int bsRawID)
        {
            // Same pattern again on BSRawID; of several matching rows, the one with the lowest
            // StationRefPntID is returned.
            List<DbStationRefPnt> list = DbStationRefPnt.SearchDB(dbConnection,
                "BSRawID = " + bsRawID.ToString());
            if (list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

        public static DbStationRefPnt SearchDbByCoordID(DBConnection dbConnection, int coordID)
        {
            // Matches on CoordID, which is also nullable, so rows with no coordinate link are
            // never found here.
            List<DbStationRefPnt> list = DbStationRefPnt.SearchDB(dbConnection,
                "CoordID = " + coordID.ToString());
            if (list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

        public static List<DbStationRefPnt> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            // Unlike the single lookups above, every match is returned, and no match gives an
            // empty list rather than null.
            return DbStationRefPnt.SearchDB(dbConnection,
                "StationID = " + stationID.ToString());
        }
    }
}
