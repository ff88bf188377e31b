using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Class of direction point selected data.
    /// </summary>
    public class DbTkDirectionPoint
    {
        /// <summary>
        /// A DbTkDirectionPoint holds no state of its own and reads and writes everything through
        /// the wrapped row.
        /// </summary>
        private TblTkDirectionPoint tblTkDirectionPointField;

        /// <summary>
        /// Primary key of direction point
        /// </summary>
        public int DirPntID
        {
            get { return this.tblTkDirectionPointField.DirPntID; }
            internal set { this.tblTkDirectionPointField.DirPntID = value; }
        }

        /// <summary>
        /// ForeignKey of station table
        /// </summary>
        public int StationID
        {
            get { return this.tblTkDirectionPointField.StationID; }
            set { this.tblTkDirectionPointField.StationID = value; }
        }

        /// <summary>
        /// Measuring condition ID
        /// </summary>
        public int MsrCndID
        {
            get { return this.tblTkDirectionPointField.MsrCndID; }
            set { this.tblTkDirectionPointField.MsrCndID = value; }
        }

        /// <summary>
        /// Point type.
        /// </summary>
        public TkPointType PointType
        {
            get { return this.tblTkDirectionPointField.PointType; }
            set { this.tblTkDirectionPointField.PointType = value; }
        }

        /// <summary>
        /// Point name
        /// </summary>
        public string PointName
        {
            get { return this.tblTkDirectionPointField.PointName; }
            set { this.tblTkDirectionPointField.PointName = value; }
        }

        /// <summary>
        /// FCode
        /// </summary>
        public string FCode
        {
            get { return this.tblTkDirectionPointField.FCode; }
            set { this.tblTkDirectionPointField.FCode = value; }
        }
        /// <summary>
        /// Initialize instance.
        /// </summary>
        public DbTkDirectionPoint()
        {
            this.tblTkDirectionPointField = new ObveDex.Mobile.DBManager.Tables.TblTkDirectionPoint();
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="tblTkDirectionPoint">Table class of direction point</param>
        internal DbTkDirectionPoint(TblTkDirectionPoint tblTkDirectionPoint)
        {
            this.tblTkDirectionPointField = tblTkDirectionPoint;
        }

        /// <summary>
        /// TK DIRECTION POINTƒe[ƒuƒ‹‚Ìî•ñ‚ğŒŸõ‚·‚é
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±î•ñ</param>
        /// <param name="id">‘ÎÛID</param>
        /// <returns>true:Š®—¹^false:¸”s</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblTkDirectionPoint tblTkDirectionPoint = TblTkDirectionPoint.ReadFromDB(dbConnection, id);
            if (tblTkDirectionPoint != null)
            {
                // When no row is found, the current row is kept and the method returns false.
                this.tblTkDirectionPointField = tblTkDirectionPoint;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no direction point has the given ID.
        /// </summary>
        public static DbTkDirectionPoint SearchDB(DBConnection dbConnection, int id)
        {
            DbTkDirectionPoint result = null;
            TblTkDirectionPoint tblTkDirectionPoint = TblTkDirectionPoint.ReadFromDB(dbConnection, id);
            if (tblTkDirectionPoint != null)
            {
                result = new DbTkDirectionPoint(tblTkDirectionPoint);
            }
            return result;
        }

        /// <summary>
        /// Add to DB
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblTkDirectionPointField.AddToDB(dbConnection);
        }

        /// <summary>
        /// TK DIRECTION POINTƒe[ƒuƒ‹‚Ì“o˜^Às
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        /// <param name="list">“o˜^‚·‚éƒŠƒXƒg</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTkDirectionPoint> list)
        {
            List<TblTkDirectionPoint> tblList = new List<TblTkDirectionPoint>(list.Count);
            foreach (DbTkDirectionPoint prePoint in list)
            {
                tblList.Add(prePoint.tblTkDirectionPointField);
            }
            TblTkDirectionPoint.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// TK DIRECTION POINTƒe[ƒuƒ‹‚ÌXV
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblTkDirectionPointField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// TK DIRECTION POINTƒe[ƒuƒ‹ƒf[ƒ^‚Ìíœ
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblTkDirectionPointField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblTkDirectionPoint.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// ŠÜ‚Ü‚ê‚éƒf[ƒ^‚Í‚·‚ÉíœÏ‚İ‚Å‚ ‚é‚Æ‚µ‚ÄA‚±‚Ìƒe[ƒuƒ‹‚Ì“o˜^ƒf[ƒ^‚ğíœ‚·‚é‚±‚Æ‚ªo—ˆ‚é‚Ü‚Å
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="id">Direction point ID.</param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
        {
            // The measure data rows for this direction point are deleted first, so the direction
            // point is removed last.
            List<int> list
                = TblTkMeasureData.GetPrimarykeyList(dbConnection, string.Format("DirPntID={0}", id), true);
            foreach (int measureDataID in list)
            {
                DbTkMeasureData.DeleteFromDB(dbConnection, measureDataID);
            }
            // This method opens no transaction; if it throws partway through, the rows already
            // deleted stay deleted unless the caller has a transaction of its own.
            DbTkDirectionPoint.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Counts the direction points recorded at the given station.
        /// </summary>
        public static int Count(DBConnection dbConnection, int stationID)
        {
            return TblTkDirectionPoint.Count(dbConnection, string.Format("StationID = {0}", stationID));
        }

        /// <summary>
        /// TK DIRECTION POINTƒe[ƒuƒ‹‚Ìî•ñ‚ğƒŠƒXƒg‚ÅŒŸõ‚·‚é
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±‚Ìî•ñ</param>
        /// <param name="searchCondition">ŒŸõğŒ</param>
        /// <returns>DbTkDirectionPoint‚ÌƒŠƒXƒg</returns>
        public static List<DbTkDirectionPoint> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Results are ordered by DirPntID, so the first point recorded at a station comes
            // first.
            List<TblTkDirectionPoint> tblList = TblTkDirectionPoint.SearchDB(dbConnection, searchCondition, "DirPntID");
            List<DbTkDirectionPoint> list = new List<DbTkDirectionPoint>(tblList.Count);
            foreach (TblTkDirectionPoint tbl in tblList)
            {
                list.Add(new DbTkDirectionPoint(tbl));
            }
            return list;
        }

        /// <summary>
        /// Read direction point list of a station from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="stationID">Search condition.</param>
        /// <returns>List of direction points.</returns>
        public static List<DbTkDirectionPoint> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            return SearchDB(dbConnection, string.Format("StationID={0}", stationID));
        }

        /// <summary>
        /// Read direction point list of a station and survey type from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="stationID">Search condition.</param>
        /// <param name="surveyType">Search condition.</param>
        /// <returns>List of direction points.</returns>
        public static List<DbTkDirectionPoint> SearchDbBySurveyType(DBConnection dbConnection,
            int stationID, TkSurveyType surveyType)
        {
            // A point is returned if its station has any direction point with the lowest-ID link
            // in TkMeasuringCondition, or if its own condition has the given station and survey
            // type; the OR means the first condition does not depend on the outer row.
            return SearchDB(dbConnection, string.Format(
                "EXISTS("
                + "SELECT 1 FROM TkMeasuringCondition "
                + "WHERE DirPntID IN (SELECT MIN(DirPntID) FROM TkDirectionPoint WHERE StationID={0}) "
                + "OR (StationID={0} AND SurveyType={1} AND TkDirectionPoint.MsrCndID=TkMeasuringCondition.MsrCndID)"
                + ")", stationID, (int)surveyType));
        }

        /// <summary>
        /// Read TkDirectionPoint of the back site at the station, if it Exists.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="stationID">Station ID.</param>
        /// <returns>Back sight direction point, or null.</returns>
        public static DbTkDirectionPoint GetBackSightFromDB(DBConnection dbConnection, int stationID)
        {
            // The back sight is taken to be the direction point with the lowest DirPntID at the
            // station; a station with no direction points gives null.
            List<DbTkDirectionPoint> list = SearchDB(dbConnection,
                string.Format("DirPntID IN (SELECT MIN(DirPntID) FROM TkDirectionPoint WHERE StationID={0})", stationID));
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }
    }
}
