/*
 * Wraps one basic measure point row (a TblBasicMeasurePnt), which can link to TS raw data through
 * TSRawID and to GPS raw data through GPSRawID, and passes single-row reads, inserts, updates and
 * deletes to the table class. Lookups by id, TSRawID or GPSRawID go through the table class's
 * search and return the first match or null. Lookups by coordinate and by station run their own
 * SQL on the connection's SqlCeConnection, join the connection's open transaction when one exists,
 * and fill new row objects straight from the data reader. One station overload also returns the
 * joined TS raw rows in a second list that lines up with the first.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 基本測量点テーブルのデータをデータベースへアクセスして操作するクラスです。
    /// </summary>
    public class DbBasicMeasurePnt
    {
        /// <summary>
        /// The wrapped row; the properties read and write it directly, and a successful ReadFromDB
        /// swaps in the newly read object.
        /// </summary>
        private TblBasicMeasurePnt tblBasicMeasurePntField;

        /// <summary>
        /// 基本測量点IDを取得または設定します。
        /// </summary>
        public int BasicMsrPntID { get { return tblBasicMeasurePntField.BasicMsrPntID; } internal set { tblBasicMeasurePntField.BasicMsrPntID = value; } }

        /// <summary>
        /// TS生サポートデータのTSRawIDの値を取得または設定します。
        /// </summary>
        public int? TSRawID { get { return tblBasicMeasurePntField.TSRawID; } set { tblBasicMeasurePntField.TSRawID = value; } }

        /// <summary>
        /// GPS生サポートデータのGPSRawIDの値を取得または設定します。
        /// </summary>
        public int? GPSRawID { get { return tblBasicMeasurePntField.GPSRawID; } set { tblBasicMeasurePntField.GPSRawID = value; } }

        /// <summary>
        /// 備考を取得または設定します。
        /// </summary>
        public string Note { get { return tblBasicMeasurePntField.Note; } set { tblBasicMeasurePntField.Note = value; } }

        #region --- 初期化 --------------------------------

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public DbBasicMeasurePnt()
        {
            // A new, unsaved row; AddToDB inserts it.
            this.tblBasicMeasurePntField = new TblBasicMeasurePnt();
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="tblBasicMeasurePnt">
        /// 基本測量点テーブルのデータを保持するクラスのオブジェクトを指定します。
        /// </param>
        internal DbBasicMeasurePnt(TblBasicMeasurePnt tblBasicMeasurePnt)
        {
            // Keeps the passed row object itself; the search methods use this to wrap rows they
            // have just read.
            this.tblBasicMeasurePntField = tblBasicMeasurePnt;
        }
        #endregion

        #region --- Instance methods -----------------------------

        /// <summary>
        /// データベースから読み込みます。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <returns>
        /// 成否
        /// </returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // A miss returns false and leaves the current row object in place, so the properties
            // still show the earlier values.
            TblBasicMeasurePnt tblBasicMeasurePnt = TblBasicMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblBasicMeasurePnt != null)
            {
                this.tblBasicMeasurePntField = tblBasicMeasurePnt;
                return true;
            }
            return false;
        }
        #endregion

        #region --- Static methods --------------------------------

        /// <summary>
        /// データベースから、IDを指定して単一のデータを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="id">
        /// IDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったデータが格納されているDbBasicMeasurePntオブジェクトを返します。
        /// 指定されたIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbBasicMeasurePnt SearchDB(DBConnection dbConnection, int id)
        {
            DbBasicMeasurePnt dbBasicMeasurePnt = null;
            // Returns null for an unknown id instead of throwing.
            TblBasicMeasurePnt tblBasicMeasurePnt = TblBasicMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblBasicMeasurePnt != null)
            {
                dbBasicMeasurePnt = new DbBasicMeasurePnt(tblBasicMeasurePnt);
            }
            return dbBasicMeasurePnt;
        }

        /// <summary>
        /// データベースにデータを追加します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblBasicMeasurePntField.AddToDB(dbConnection);
        }

        public static void AddToDB(DBConnection dbConnection, List<DbBasicMeasurePnt> list)
        {
            // Gathers the wrapped row objects, not copies, into one list for a single batch insert
            // by the table class; an empty input gives an empty batch.
            List<TblBasicMeasurePnt> tblBasicMeasurePntList = new List<TblBasicMeasurePnt>(list.Count);
            foreach (DbBasicMeasurePnt dbBasicMeasurePnt in list)
            {
                tblBasicMeasurePntList.Add(dbBasicMeasurePnt.tblBasicMeasurePntField);
            }
            TblBasicMeasurePnt.AddToDB(dbConnection, tblBasicMeasurePntList);
        }

        /// <summary>
        /// データベースに保存されたデータを編集します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblBasicMeasurePntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblBasicMeasurePntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// IDを指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblBasicMeasurePnt.DeleteFromDB(dbConnection, id);
        }
        #endregion

        #region --- Internal static methods --------------------------

        internal static List<DbBasicMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Shared by every list and single-row search in this class. A null condition is what
            // GetMeasurePntListFromDB passes for all rows, and BasicMsrPntID goes to the table
            // search as its third argument.
            List<TblBasicMeasurePnt> tblBasicMeasurePntList = TblBasicMeasurePnt.SearchDB(dbConnection, searchCondition, "BasicMsrPntID");

            // Each row is wrapped without copying; no match gives an empty list, never null.
            List<DbBasicMeasurePnt> dbBasicMeasurePntList = new List<DbBasicMeasurePnt>(tblBasicMeasurePntList.Count);
            foreach (TblBasicMeasurePnt tblBasicMeasurePnt in tblBasicMeasurePntList)
            {
                dbBasicMeasurePntList.Add(new DbBasicMeasurePnt(tblBasicMeasurePnt));
            }
            return dbBasicMeasurePntList;
        }
        #endregion

        #region --- More public statis methods ----------------------

        /// <summary>
        /// データベースに保存されているデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns>
        /// データベースに保存されているデータの一覧を示すDbBasicMeasurePntオブジェクトのリストを返します。
        /// </returns>
        public static List<DbBasicMeasurePnt> GetMeasurePntListFromDB(DBConnection dbConnection)
        {
            return SearchDB(dbConnection, null);
        }

        /// <summary>
        /// TSRawIDを指定してデータベースからデータを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="tsRawID">
        /// TSRawIDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったDbBasicMeasurePntオブジェクトを返します。
        /// 指定されたTSRawIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbBasicMeasurePnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID)
        {
            // Only the first element of the list is returned, so if several points share this
            // TSRawID the rest are dropped; an empty list gives null.
            List<DbBasicMeasurePnt> dbBasicMeasurePntList = SearchDB(dbConnection, "TSRawID = " + tsRawID);
            if (dbBasicMeasurePntList.Count != 0)
            {
                return dbBasicMeasurePntList[0];
            }
            return null;
        }

        /// <summary>
        /// GPSRawIDを指定してデータベースからデータを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="gpsRawID">
        /// GPSRawIDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったDbBasicMeasurePntオブジェクトを返します。
        /// 指定されたGPSRawIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbBasicMeasurePnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID)
        {
            // Same pattern as the TSRawID lookup, applied to the GPSRawID column: first match or
            // null.
            List<DbBasicMeasurePnt> dbBasicMeasurePntList = SearchDB(dbConnection, "GPSRawID = " + gpsRawID);
            if (dbBasicMeasurePntList.Count != 0)
            {
                return dbBasicMeasurePntList[0];
            }
            return null;
        }

        /// <summary>
        /// CoordIDを指定してデータベースからデータを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="coordID">
        /// CoordIDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったDbBasicMeasurePntオブジェクトを返します。
        /// 指定されたCoordIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbBasicMeasurePnt SearchDbByCoordID(DBConnection dbConnection, int coordID)
        {
            DbBasicMeasurePnt result = null;

            // The command is created on the connection's SqlCeConnection and joins the open
            // transaction when there is one, so it runs inside the same transaction as earlier
            // writes on that connection.
            using (SqlCeCommand sc = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sc.Transaction = dbConnection.Transaction;
                }

                // The first SELECT finds points whose TS raw row has this CoordID, and the second
                // finds points whose GPS raw row has it. UNION merges both and drops duplicate
                // rows, so a point reached through both links appears once.
                sc.CommandText = string.Format(
                    "SELECT BasicMeasurePnt.* FROM BasicMeasurePnt INNER JOIN TSRawData ON BasicMeasurePnt.TSRawID = TSRawData.TSRawID AND TSRawData.CoordID = {0}" +
                    " UNION " +
                    "SELECT BasicMeasurePnt.* FROM BasicMeasurePnt INNER JOIN GPSRawData ON BasicMeasurePnt.GPSRawID = GPSRawData.GPSRawID AND GPSRawData.CoordID = {0}",
                    coordID);
                using (SqlCeDataReader sr = SqlCeCommandTool.ExecuteReader(sc))
                {
                    // Only the first row is read. With several matches the query sets no order, so
                    // which point comes back is up to the database; no row leaves the result null.
                    if (sr.Read())
                    {
                        TblBasicMeasurePnt tblBasicMeasurePnt = new TblBasicMeasurePnt();
                        tblBasicMeasurePnt.ReadFromDB(sr);
                        result = new DbBasicMeasurePnt(tblBasicMeasurePnt);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 基本測量点の所属ステーション基準でステーションデータベースからローデータCoordIDを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="stationID">
        /// StationIDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったDbBasicMeasurePntオブジェクトのリストを返します。
        /// 見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBasicMeasurePnt> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            List<DbBasicMeasurePnt> result = new List<DbBasicMeasurePnt>();

            // The join runs through TsRawData, so only points whose TS raw row belongs to this
            // station are found, and points linked only by GPSRawID are not returned. Rows come
            // back in BasicMsrPntID order.
            string sql = "SELECT BasicMeasurePnt.* " +
                         "FROM BasicMeasurePnt INNER JOIN (TsRawData INNER JOIN Station ON Station.StationID = " + stationID +
                         " AND TsRawData.StationID = Station.StationID) ON " +
                         "TsRawData.TsRawID = BasicMeasurePnt.TsRawID " +
                         "ORDER BY BasicMsrPntID";

            using (SqlCeCommand sc = dbConnection.SqlConnection.CreateCommand())
            {
                // Joins the open transaction, as in the other hand-written queries here.
                if (dbConnection.Transaction != null)
                {
                    sc.Transaction = dbConnection.Transaction;
                }

                sc.CommandText = sql;
                using (SqlCeDataReader sr = SqlCeCommandTool.ExecuteReader(sc))
                {
                    // Each reader row becomes a new row object and wrapper; no match leaves the
                    // list empty.
                    while (sr.Read())
                    {
                        TblBasicMeasurePnt tblBasicMeasurePnt = new TblBasicMeasurePnt();
                        tblBasicMeasurePnt.ReadFromDB(sr);
                        result.Add(new DbBasicMeasurePnt(tblBasicMeasurePnt));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 基本測量点の所属ステーション基準でステーションデータベースからローデータCoordIDを検索し、見つかったデータを保持するDbBasicMeasurePntオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="stationID">
        /// StationIDを指定します。
        /// </param>
        /// <param name="tsList">
        /// TsRawDataテーブルのデータ
        /// </param>
        /// <returns>
        /// 見つかったDbBasicMeasurePntオブジェクトのリストを返します。
        /// 見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBasicMeasurePnt> SearchDbByStationID(DBConnection dbConnection, int stationID, out List<DbTSRawData> tsList)
        {
            List<DbBasicMeasurePnt> result = new List<DbBasicMeasurePnt>();
            // The out list is created before the query runs, so callers get an empty list, not
            // null, when nothing matches.
            tsList = new List<DbTSRawData>();

            // Selecting both tables' columns lets each reader row fill a measure point and its TS
            // raw row; the join and order are the same as in the single-list overload.
            string sql = "SELECT BasicMeasurePnt.*, TSRawData.* " +
                         "FROM BasicMeasurePnt INNER JOIN (TsRawData INNER JOIN Station ON Station.StationID = " + stationID +
                         " AND TsRawData.StationID = Station.StationID) ON " +
                         "TsRawData.TsRawID = BasicMeasurePnt.TsRawID " +
                         "ORDER BY BasicMsrPntID";

            using (SqlCeCommand sc = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sc.Transaction = dbConnection.Transaction;
                }

                sc.CommandText = sql;
                using (SqlCeDataReader sr = SqlCeCommandTool.ExecuteReader(sc))
                {
                    while (sr.Read())
                    {
                        // Both objects read from the same reader row, so tsList[i] holds the TS
                        // raw data for result[i] and the two lists always have the same length.
                        TblBasicMeasurePnt tblBasicMeasurePnt = new TblBasicMeasurePnt();
                        tblBasicMeasurePnt.ReadFromDB(sr);
                        result.Add(new DbBasicMeasurePnt(tblBasicMeasurePnt));

                        TblTSRawData tblTSRawData = new TblTSRawData();
                        tblTSRawData.ReadFromDB(sr);
                        tsList.Add(new DbTSRawData(tblTSRawData));
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
