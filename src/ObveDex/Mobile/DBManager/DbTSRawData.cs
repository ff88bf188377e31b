/*
 * Wraps one TblTSRawData row of total-station raw measurement values and exposes its columns as
 * properties that read and write through that row. Loading either replaces the wrapped row in
 * place (ReadFromDB) or builds a new wrapper around a fetched row (SearchDB). Saving and updating
 * forward to the table object. Deleting runs in a transaction that also passes the row's point ID
 * to DbPointNameControl.DeleteFromDbIfNoRef and, on request, removes an emptied station with its
 * backsight raw rows. The string-condition SearchDB is the shared query path behind the station,
 * coordinate and point lookups, each of which builds a condition string.
 */
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// TS 生測量データベースクラス
    /// </summary>
    public class DbTSRawData : IDbRawBaseProp, ITSMsrDistDetail
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbTSRawData()
        {
            // A new instance gets an empty row so every property accessor has a target before any
            // database read; such an instance is filled through the setters and then passed to
            // AddToDB.
            tblTSRawDataField = new TblTSRawData();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tblTSRawData">TS 生測量データテーブル</param>
        internal DbTSRawData(TblTSRawData tblTSRawData)
        {
            // The row given by the table layer is stored and used directly, so the property
            // setters write into that same row object.
            tblTSRawDataField = tblTSRawData;
        }
        #endregion

        #region property

        /// <summary>
        /// Every property delegates to this row, and ReadFromDB swaps in a freshly loaded one. The
        /// static list AddToDB reads this field on each instance it is given to collect the rows
        /// for one batch insert.
        /// </summary>
        private TblTSRawData tblTSRawDataField;

        /// <summary>
        /// TS 生測量データID
        /// </summary>
        public int TSRawID
        {
            get { return tblTSRawDataField.TSRawID; }
            // The ID setter is internal, so code outside this assembly can read the key but not
            // change it.
            internal set { tblTSRawDataField.TSRawID = value; }
        }

        /// <summary>
        /// 点番号管理ID
        /// </summary>
        public int PointID
        {
            get { return tblTSRawDataField.PointID; }
            set { tblTSRawDataField.PointID = value; }
        }

        /// <summary>
        /// 器械点ID
        /// </summary>
        public int StationID
        {
            get { return tblTSRawDataField.StationID; }
            set { tblTSRawDataField.StationID = value; }
        }

        /// <summary>
        /// 斜距[m]
        /// </summary>
        public Distance SD
        {
            get { return tblTSRawDataField.SD; }
            set { tblTSRawDataField.SD = value; }
        }

        /// <summary>
        /// 水平角[rad]
        /// </summary>
        public Angle HA
        {
            get { return tblTSRawDataField.HA; }
            set { tblTSRawDataField.HA = value; }
        }

        /// <summary>
        /// 天頂角[rad]
        /// </summary>
        public Angle VA
        {
            get { return tblTSRawDataField.VA; }
            set { tblTSRawDataField.VA = value; }
        }

        /// <summary>
        /// 器械高/反射体高[m]
        /// </summary>
        public Distance Ht
        {
            get { return tblTSRawDataField.Ht; }
            set { tblTSRawDataField.Ht = value; }
        }

        /// <summary>
        /// プリズム定数[m]
        /// </summary>
        public Distance PrismConst
        {
            get { return tblTSRawDataField.PrismConst; }
            set { tblTSRawDataField.PrismConst = value; }
        }

        /// <summary>
        /// 気温[℃]
        /// </summary>
        public Temperature Temperature
        {
            get { return tblTSRawDataField.Temperature; }
            set { tblTSRawDataField.Temperature = value; }
        }

        /// <summary>
        /// 気圧[hPa]
        /// </summary>
        public Pressure Pressure
        {
            get { return tblTSRawDataField.Pressure; }
            set { tblTSRawDataField.Pressure = value; }
        }

        /// <summary>
        /// 大気補正PPM
        /// </summary>
        public double? PPM
        {
            // PPM is nullable, so a row may carry no atmospheric correction value at all.
            get { return tblTSRawDataField.PPM; }
            set { tblTSRawDataField.PPM = value; }
        }

        /// <summary>
        /// 測量実施年月日
        /// </summary>
        public System.DateTime MsrDate
        {
            get { return tblTSRawDataField.MsrDate; }
            set { tblTSRawDataField.MsrDate = value; }
        }

        /// <summary>
        /// 観測値座標計算データID
        /// </summary>
        public int? CoordID
        {
            // CoordID may be null; SearchDbByCoordID turns a null argument into an IS NULL
            // condition so such rows can still be found.
            get { return tblTSRawDataField.CoordID; }
            set { tblTSRawDataField.CoordID = value; }
        }

        /// <summary>
        /// 観測精度
        /// </summary>
        public int Accuracy
        {
            get { return tblTSRawDataField.Accuracy; }
            set { tblTSRawDataField.Accuracy = value; }
        }

        /// <summary>
        /// ターゲットの種類
        /// </summary>
        public int TargetType
        {
            get { return tblTSRawDataField.TargetType; }
            set { tblTSRawDataField.TargetType = value; }
        }

        /// <summary>
        /// 点種別
        /// </summary>
        public int PointType
        {
            get { return tblTSRawDataField.PointType; }
            set { tblTSRawDataField.PointType = value; }
        }

        /// <summary>
        /// 属性
        /// </summary>
        public int Attributes
        {
            get { return tblTSRawDataField.Attributes; }
            set { tblTSRawDataField.Attributes = value; }
        }
        #endregion

        #region method

        /// <summary>
        /// IDで読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">目的のTS生測量情報テーブルのID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row is left as it was and false is returned, so a failed read
            // does not discard values already loaded or edited in this instance.
            TblTSRawData tbltsRawData = TblTSRawData.ReadFromDB(dbConnection, id);
            if (tbltsRawData != null)
            {
                tblTSRawDataField = tbltsRawData;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 検索で読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">対象データのプライマリキー</param>
        /// <returns>成功：DbTSRawData、失敗：null</returns>
        public static DbTSRawData SearchDB(DBConnection dbConnection, int id)
        {
            // Unlike ReadFromDB this returns a new wrapper, or null when no row has the id, so
            // callers must check the result before using it.
            DbTSRawData result = null;
            TblTSRawData tbltsRawData = TblTSRawData.ReadFromDB(dbConnection, id);
            if (tbltsRawData != null)
            {
                result = new DbTSRawData(tbltsRawData);
            }
            return result;
        }

        /// <summary>
        /// TS生測量情報テーブルにデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblTSRawDataField.AddToDB(dbConnection);
        }

        /// <summary>
        /// TS生測量情報テーブルを複数レコードデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="list">TS生測量情報テーブルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTSRawData> list)
        {
            // The rows are collected in input order with the capacity preset to the input count,
            // then handed to the table layer in one call. A null list throws at list.Count.
            List<TblTSRawData> tblList = new List<TblTSRawData>(list.Count);
            foreach (DbTSRawData dbTSRawData in list)
            {
                tblList.Add(dbTSRawData.tblTSRawDataField);
            }
            TblTSRawData.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// TS生測量情報テーブルを更新する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblTSRawDataField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// TS生測量情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="delEmptyStation">器械点に該当データがなくなれば器械点登録情報を削除する</param>
        public void DeleteFromDB(DBConnection dbConnection, bool delEmptyStation)
        {
            // The row delete and all the cleanup below happen inside one transaction, so they are
            // committed together or rolled back together.
            dbConnection.BeginTransaction();
            try
            {
                // Cleanup runs only when the row delete reports success; if it returns false the
                // transaction is still committed with nothing changed.
                if (tblTSRawDataField.DeleteFromDB(dbConnection))
                {
                    // PointID and StationID are read from the in-memory row after its database row
                    // is gone, which still works because this object keeps its values.
                    DbPointNameControl.DeleteFromDbIfNoRef(dbConnection, tblTSRawDataField.PointID);
                    // The count check runs only when delEmptyStation is true, because of the
                    // short-circuit. It is taken after this row's delete: for a station with two
                    // TS rows, deleting the first leaves one and keeps the station, and deleting
                    // the second leaves zero and removes it.
                    if (delEmptyStation && DbStation.CountRawData(dbConnection, tblTSRawDataField.StationID) == 0)
                    {
                        // The station's backsight raw rows are found by StationID and each is
                        // deleted before the station row itself is removed.
                        var bsList = DbBSRawData.SearchDB(dbConnection, "StationID = " + tblTSRawDataField.StationID);
                        foreach (var bs in bsList)
                        {
                            bs.DeleteFromDB(dbConnection);
                        }
                        DbStation.DeleteFromDB(dbConnection, tblTSRawDataField.StationID);
                    }
                }
                dbConnection.CommitTransaction();
            }
            catch
            {
                // Any exception rolls back the whole transaction, and the bare throw rethrows it
                // with its original stack trace.
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// TS生測量情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">TS生測量情報テーブルのプライマリーID</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // The row is loaded first so the instance delete has PointID and StationID for its
            // cleanup; an unknown id does nothing. False is passed, so the station is kept even if
            // it ends up with no raw data.
            DbTSRawData data = SearchDB(dbConnection, id);
            if (data != null)
            {
                data.DeleteFromDB(dbConnection, false);
            }
        }
        #endregion

        /// <summary>
        /// Shared query path: the condition text goes to the table search, and each returned row is
        /// wrapped one-for-one in the order the table layer returns them.
        /// </summary>
        internal static List<DbTSRawData> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblTSRawData> tblList = TblTSRawData.SearchDB(dbConnection, searchCondition, null);
            List<DbTSRawData> result = new List<DbTSRawData>(tblList.Count);
            foreach (var tbl in tblList)
            {
                result.Add(new DbTSRawData(tbl));
            }
            return result;
        }

        /// <summary>
        /// 器械点IDからデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="stationID">器械点登録情報ID</param>
        /// <returns>取得した器械点IDからデータベース情報リスト</returns>
        public static List<DbTSRawData> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            // For stationID 5 the condition is "StationID = 5".
            return SearchDB(dbConnection, "StationID = " + stationID);
        }

        /// <summary>
        /// 観測値座標計算データIDからデータベース情報取得
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="coordID">観測値座標計算データID</param>
        /// <returns>取得した観測値座標計算データIDからデータベース情報リスト</returns>
        public static List<DbTSRawData> SearchDbByCoordID(DBConnection dbConnection, int? coordID)
        {
            // A null coordID needs its own branch because concatenating null yields "CoordID = "
            // with nothing after it; 12 gives "CoordID = 12".
            return SearchDB(dbConnection, (coordID != null) ? "CoordID = " + coordID : "CoordID IS NULL");
        }

        /// <summary>
        /// 点番号管理IDからデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="pointID">点番号管理ID</param>
        /// <returns>取得した点番号管理IDからデータベース情報</returns>
        public static List<DbTSRawData> SearchDbByPointID(DBConnection dbConnection, int pointID)
        {
            return SearchDB(dbConnection, "PointID = " + pointID);
        }
    }
}
