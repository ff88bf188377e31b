/*
 * Wraps a single GPS raw-measurement row (TblGPSRawData) behind the IDbRawBaseProp interface, with
 * typed properties that forward to the row. Deletion is handled differently from insert and
 * update. The instance delete runs in a transaction that also calls
 * DbPointNameControl.DeleteFromDbIfNoRef for the row's PointID, and the static delete by id loads
 * the row first so it follows that same path. The searches filter by CoordID or PointID, and a
 * null CoordID has its own condition.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager {

    public class DbGPSRawData : IDbRawBaseProp {
        private TblGPSRawData tblGPSRawDataField;

        public int GPSRawID {
            get { return tblGPSRawDataField.GPSRawID; }
            internal set { tblGPSRawDataField.GPSRawID = value; }
        }
        public int PointID {
            get { return tblGPSRawDataField.PointID; }
            set { tblGPSRawDataField.PointID = value; }
        }
        public Angle Latitude {
            get { return tblGPSRawDataField.Latitude; }
            set { tblGPSRawDataField.Latitude = value; }
        }
        public Angle Longitude {
            get { return tblGPSRawDataField.Longitude; }
            set { tblGPSRawDataField.Longitude = value; }
        }
        public int? NumSatellite {
            get { return tblGPSRawDataField.NumSatellite; }
            set { tblGPSRawDataField.NumSatellite = value; }
        }
        public DateTime MsrDate {
            get { return tblGPSRawDataField.MsrDate; }
            set { tblGPSRawDataField.MsrDate = value; }
        }
        public int? CoordID {
            get { return tblGPSRawDataField.CoordID; }
            set { tblGPSRawDataField.CoordID = value; }
        }
        public double? RMS {
            get { return tblGPSRawDataField.RMS; }
            set { tblGPSRawDataField.RMS = value; }
        }
        public int? EpocNum {
            get { return tblGPSRawDataField.EpocNum; }
            set { tblGPSRawDataField.EpocNum = value; }
        }

        /// <summary>
        /// A null stored StationID is read as 0. The setter always stores a value, so after writing
        /// 0 the row holds 0, not null.
        /// </summary>
        public int StationID {
            get { return tblGPSRawDataField.StationID == null ? 0 : (int)tblGPSRawDataField.StationID; }
            set { tblGPSRawDataField.StationID = value; }
        }

        public DbGPSRawData() {
            tblGPSRawDataField = new TblGPSRawData();
        }

        internal DbGPSRawData(TblGPSRawData tblGPSRawData) {
            tblGPSRawDataField = tblGPSRawData;
        }

        public bool ReadFromDB(DBConnection dbConnection, int id) {
            TblGPSRawData tblGPSRawData = TblGPSRawData.ReadFromDB(dbConnection, id);
            if (tblGPSRawData != null) {
                tblGPSRawDataField = tblGPSRawData;
                return true;
            }
            return false;
        }

        public static DbGPSRawData SearchDB(DBConnection dbConnection, int id) {
            DbGPSRawData result = null;
            TblGPSRawData tblGPSRawData = TblGPSRawData.ReadFromDB(dbConnection, id);
            if (tblGPSRawData != null) {
                result = new DbGPSRawData(tblGPSRawData);
            }
            return result;
        }

        public void AddToDB(DBConnection dbConnection) {
            tblGPSRawDataField.AddToDB(dbConnection);
        }

        public static void AddToDB(DBConnection dbConnection, List<DbGPSRawData> list) {
            List<TblGPSRawData> tblList = new List<TblGPSRawData>(list.Count);
            foreach (DbGPSRawData item in list) {
                tblList.Add(item.tblGPSRawDataField);
            }
            TblGPSRawData.AddToDB(dbConnection, tblList);
        }

        public void UpdateToDB(DBConnection dbConnection) {
            tblGPSRawDataField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// The row delete and the point-name cleanup sit in one transaction, so either both are
        /// committed or both are rolled back.
        /// </summary>
        public void DeleteFromDB(DBConnection dbConnection) {
            dbConnection.BeginTransaction();
            try {
                // DeleteFromDbIfNoRef runs only when the row delete returns true, and it receives
                // the PointID of the row just removed.
                if (tblGPSRawDataField.DeleteFromDB(dbConnection)) {
                    DbPointNameControl.DeleteFromDbIfNoRef(dbConnection, tblGPSRawDataField.PointID);
                }
                dbConnection.CommitTransaction();
            } catch {
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// The row is loaded first so the deletion goes through the transactional instance path
        /// with its PointID; an unknown id does nothing.
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id) {
            DbGPSRawData rawData = DbGPSRawData.SearchDB(dbConnection, id);
            if (rawData != null) {
                rawData.DeleteFromDB(dbConnection);
            }
        }

        internal static List<DbGPSRawData> SearchDB(DBConnection dbConnection, string searchCondition) {
            List<TblGPSRawData> tblList = TblGPSRawData.SearchDB(dbConnection, searchCondition, null);
            List<DbGPSRawData> list = new List<DbGPSRawData>(tblList.Count);
            foreach (TblGPSRawData item in tblList) {
                list.Add(new DbGPSRawData(item));
            }
            return list;
        }

        public static List<DbGPSRawData> SearchDbByCoordID(DBConnection dbConnection, int? coordID) {
            // A null coordID needs "CoordID IS NULL", because concatenating a null int? adds an
            // empty string and would leave just "CoordID = ".
            return SearchDB(dbConnection, coordID == null ? "CoordID IS NULL" : "CoordID = " + coordID);
        }

        public static List<DbGPSRawData> SearchDbByPointID(DBConnection dbConnection, int pointID) {
            return SearchDB(dbConnection, "PointID = " + pointID);
        }
    }

}
