/*
 * Wraps one TkMeasureData row (a TblTkMeasureData) as a business object whose properties read and
 * write straight through to that row, and adds the database operations around it. Saving a row
 * whose ValidData is set first clears ValidData on the other rows sharing its DirPntID,
 * TsuikaiNumber and Face2, inside a transaction on the caller's DBConnection, so the saved row is
 * left as the valid one of that group. Static helpers build SQL WHERE fragments with
 * string.Format, mostly selecting a station's rows through an EXISTS join to TkDirectionPoint on
 * DirPntID. They hand these fragments either to the table class for counting and searching or to
 * one private UPDATE that only clears ValidData.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbTkMeasureData : ITSMsrDistDetail
    {
        #region フィールド
        /// <summary>
        /// The single backing row; every property delegates to it, and a successful ReadFromDB
        /// replaces it with the freshly read row instead of copying values into it.
        /// </summary>
        private TblTkMeasureData tblTkMeasureDataField;
        #endregion

        #region プロパティ
        //-- テーブルプロパティ
        public int MsrPntID
        {
            get { return tblTkMeasureDataField.MsrPntID; }
            // Only the key's setter is internal, so code outside this assembly can read MsrPntID
            // but not assign it.
            internal set { tblTkMeasureDataField.MsrPntID = value; }
        }
        public int DirPntID
        {
            get { return tblTkMeasureDataField.DirPntID; }
            set { tblTkMeasureDataField.DirPntID = value; }
        }
        public int TsuikaiNumber
        {
            get { return tblTkMeasureDataField.TsuikaiNumber; }
            set { tblTkMeasureDataField.TsuikaiNumber = value; }
        }
        public bool Face2
        {
            get { return tblTkMeasureDataField.Face2; }
            set { tblTkMeasureDataField.Face2 = value; }
        }
        public bool ValidData
        {
            get { return tblTkMeasureDataField.ValidData; }
            set { tblTkMeasureDataField.ValidData = value; }
        }
        public bool RetryData
        {
            get { return tblTkMeasureDataField.RetryData; }
            set { tblTkMeasureDataField.RetryData = value; }
        }
        public TkInputCode InputCode
        {
            get { return tblTkMeasureDataField.InputCode; }
            set { tblTkMeasureDataField.InputCode = value; }
        }
        public Angle HA
        {
            get { return tblTkMeasureDataField.HA; }
            set { tblTkMeasureDataField.HA = value; }
        }
        public Angle VA
        {
            get { return tblTkMeasureDataField.VA; }
            set { tblTkMeasureDataField.VA = value; }
        }
        public Distance SD1
        {
            get { return tblTkMeasureDataField.SD1; }
            set { tblTkMeasureDataField.SD1 = value; }
        }
        public Distance SD2
        {
            get { return tblTkMeasureDataField.SD2; }
            set { tblTkMeasureDataField.SD2 = value; }
        }
        public Distance Ht
        {
            get { return tblTkMeasureDataField.Ht; }
            set { tblTkMeasureDataField.Ht = value; }
        }
        public Distance PrismConst
        {
            get { return tblTkMeasureDataField.PrismConst; }
            set { tblTkMeasureDataField.PrismConst = value; }
        }
        public DateTime MsrDate
        {
            get { return tblTkMeasureDataField.MsrDate; }
            set { tblTkMeasureDataField.MsrDate = value; }
        }
        public int Accuracy
        {
            get { return tblTkMeasureDataField.Accuracy; }
            set { tblTkMeasureDataField.Accuracy = value; }
        }
        public int TargetType
        {
            get { return tblTkMeasureDataField.TargetType; }
            set { tblTkMeasureDataField.TargetType = value; }
        }
        public TkSurveyType SurveyType
        {
            get { return tblTkMeasureDataField.SurveyType; }
            set { tblTkMeasureDataField.SurveyType = value; }
        }

        #endregion

        #region コンストラクタ
        public DbTkMeasureData()
        {
            this.tblTkMeasureDataField = new TblTkMeasureData();
        }

        /// <summary>
        /// Used by the static search methods to wrap rows returned by the table layer without
        /// reading them again.
        /// </summary>
        internal DbTkMeasureData(TblTkMeasureData tblTkMeasureData)
        {
            this.tblTkMeasureDataField = tblTkMeasureData;
        }
        #endregion

        #region 取得
        /// ----- ReadFromDB -----
        /// <summary>
        /// 現データを破棄し指定キーのデータを取得。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="id">MsrPntID</param>
        /// <returns>キーが存在すればTrueを、存在しなければFalseをリターンします。</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row is kept unchanged and false is returned; only a found row
            // replaces it.
            TblTkMeasureData tableData = TblTkMeasureData.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                this.tblTkMeasureDataField = tableData;
                return true;
            }

            return false;
        }

        /// ----- SearchDB -----
        /// <summary>
        /// 指定キーのデータを取得。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <returns>検索後のデータを再初期化しリターンします。</returns>
        public static DbTkMeasureData SearchDB(DBConnection dbConnection, int id)
        {
            // A missing key yields null here, whereas ReadFromDB reports a miss through its bool
            // result and keeps its old data.
            DbTkMeasureData data = null;
            TblTkMeasureData tableData = TblTkMeasureData.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                data = new DbTkMeasureData(tableData);
            }

            return data;
        }

        #endregion

        #region 登録
        /// ----- AddToDB -----
        /// <summary>
        /// データベースに登録。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // トランザクション開始
            if (this.ValidData)
            {
                // Clearing the group's other valid rows and inserting this one commit or roll back
                // together, so a failed insert restores the flags it cleared. The new row is not
                // yet in the table when InvalidateOne runs, so its own flag is not hit.
                dbConnection.BeginTransaction();
                try
                {
                    InvalidateOne(dbConnection, this.DirPntID, this.TsuikaiNumber, this.Face2);
                    this.tblTkMeasureDataField.AddToDB(dbConnection);
                    dbConnection.CommitTransaction();
                }
                catch
                {
                    // Rolling back before rethrowing undoes the ValidData changes and still hands
                    // the original exception to the caller.
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
            else
            {
                // A row that is not marked valid is inserted on its own, with no transaction and
                // no change to other rows.
                this.tblTkMeasureDataField.AddToDB(dbConnection);
            }
        }

        /// ----- AddToDB -----
        /// <summary>
        /// データベースに登録。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="list">登録するビジネスレイヤのリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTkMeasureData> list)
        {
            // Each item runs its own AddToDB, so every valid item gets a separate transaction and
            // an exception stops the loop with earlier items already committed. Items are
            // processed in list order, so when several valid items share DirPntID, TsuikaiNumber
            // and Face2, the last of them is the one left valid.
            foreach (DbTkMeasureData data in list)
            {
                data.AddToDB(dbConnection);
            }
        }

        /// ----- UpdateToDB -----
        /// <summary>
        /// データベースを更新。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // トランザクション開始
            if (this.ValidData)
            {
                // The same group as InvalidateOne plus MsrPntID<>this row, because this row
                // already exists and must keep its flag. Example: DirPntID 5, TsuikaiNumber 2,
                // Face2 true, MsrPntID 40 gives "DirPntID=5 AND TsuikaiNumber=2 AND Face2=1 AND
                // ValidData=1 AND MsrPntID<>40".
                string conditionSQL = string.Format(
                    "DirPntID={0} AND TsuikaiNumber={1} AND Face2={2} AND ValidData=1 AND MsrPntID<>{3}",
                    DirPntID, TsuikaiNumber, Face2 ? '1' : '0', this.MsrPntID);
                dbConnection.BeginTransaction();
                try
                {
                    InvalidateData_(dbConnection, conditionSQL);
                    this.tblTkMeasureDataField.UpdateToDB(dbConnection);
                    dbConnection.CommitTransaction();
                }
                catch
                {
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
            else
            {
                // Updating a row that is not marked valid leaves the other rows of its group
                // untouched.
                this.tblTkMeasureDataField.UpdateToDB(dbConnection);
            }
        }

        #endregion

        #region 削除
        /// ----- DeleteFromDB -----
        /// <summary>
        /// データベースから削除。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblTkMeasureDataField.DeleteFromDB(dbConnection);
        }

        /// ----- DeleteFromDB -----
        /// <summary>
        /// データベースから削除。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblTkMeasureData.DeleteFromDB(dbConnection, id);
        }

        #endregion

        #region クエリ
        /// ----- InvalidateAll -----
        /// <summary>
        /// 局データに紐付く測定値IDの有効データフラグをオフにします。
        /// 測定設定の DMax によって自動抽出した結果を登録（有効とする）時に、
        /// 局データに紐づく全ての測定値IDを無効とするために使用します。
        /// </summary>
        public static void InvalidateAll(DBConnection dbConnection, int stationID, int tsuikaiNumber)
        {
            // Matches every currently valid row whose direction point belongs to the station,
            // limited to one TsuikaiNumber; the rows are not restricted by Face2 or by survey
            // type.
            string conditionSQL = string.Format(
                "EXISTS (SELECT 1 FROM TkDirectionPoint WHERE StationID={0} AND TkDirectionPoint.DirPntID=TkMeasureData.DirPntID) AND TsuikaiNumber={1} AND ValidData=1",
                stationID, tsuikaiNumber);
            InvalidateData_(dbConnection, conditionSQL);
        }

        public static void InvalidateAll(DBConnection dbConnection, int stationID, TkSurveyType surveyType, int tsuikaiNumber)
        {
            // When the station has no back-sight point, nothing is cleared.
            DbTkDirectionPoint dbDirectionPoint = DbTkDirectionPoint.GetBackSightFromDB(dbConnection, stationID);

            if (dbDirectionPoint != null)
            {
                // Narrower than the overload above: a row's direction point must belong to the
                // station and be either the back sight found above or a point whose measuring
                // condition has the given survey type.
                string conditionSQL = string.Format(
                    "EXISTS(SELECT 1 FROM TkDirectionPoint WHERE StationID={0} AND TkDirectionPoint.DirPntID=TkMeasureData.DirPntID AND (DirPntID={1} OR MsrCndID IN (SELECT MsrCndID FROM TkMeasuringCondition WHERE SurveyType={2})) AND TsuikaiNumber={3} AND ValidData=1)",
                    stationID, dbDirectionPoint.DirPntID, (int)surveyType, tsuikaiNumber);
                InvalidateData_(dbConnection, conditionSQL);
            }
        }

        /// ----- InvalidateOne -----
        /// <summary>
        /// 局データに紐付く測定値IDの有効データフラグをオフにします。
        /// 指定された測定点IDに該当する測定値IDの有効データフラグをオフにする。
        /// </summary>
        public static void InvalidateOne(DBConnection dbConnection, int dirPntID, int tsuikaiNumber, bool face2)
        {
            // Face2 is written as the character 1 or 0. Example: dirPntID 5, tsuikaiNumber 1,
            // face2 false gives "DirPntID=5 AND TsuikaiNumber=1 AND Face2=0 AND ValidData=1".
            string conditionSQL = string.Format(
                "DirPntID={0} AND TsuikaiNumber={1} AND Face2={2} AND ValidData=1",
                dirPntID, tsuikaiNumber, (face2 ? '1' : '0'));
            InvalidateData_(dbConnection, conditionSQL);
        }

        /// ----- InvalidateData_ -----
        /// <summary>
        /// 局データに紐付く測定値IDの有効データフラグをオフにします。
        /// </summary>
        /// <param name="condition">UPDATE文のWHERE条件に設定</param>
        private static void InvalidateData_(DBConnection dbConnection, string condition)
        {
            // Shared by every invalidation path: the caller's fragment becomes the WHERE clause of
            // an UPDATE that only sets ValidData to 0.
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlisting in an open transaction lets AddToDB and UpdateToDB roll the flag
                // changes back; outside a transaction the UPDATE runs by itself.
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                // The condition is concatenated into the SQL text, so callers must pass a complete
                // WHERE expression.
                cmd.CommandText = ("UPDATE TkMeasureData SET ValidData=0 WHERE "
                                   + condition);

                SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
        }

        #endregion

        #region リスト取得
        public static int Count(DBConnection dbConnection, int stationID)
        {
            string conditionSQL = string.Format(
                "EXISTS (SELECT 1 FROM TkDirectionPoint WHERE StationID={0} AND TkDirectionPoint.DirPntID=TkMeasureData.DirPntID)",
                stationID);

            // Counts all of the station's measurements, whatever their ValidData, TsuikaiNumber or
            // Face2.
            return TblTkMeasureData.Count(dbConnection, conditionSQL);
        }

        public static List<DbTkMeasureData> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Rows come back ordered by MsrPntID, and each one is wrapped in a new
            // DbTkMeasureData.
            List<TblTkMeasureData> resList = TblTkMeasureData.SearchDB(dbConnection, searchCondition, "MsrPntID");

            List<DbTkMeasureData> list = new List<DbTkMeasureData>(resList.Count);
            foreach (TblTkMeasureData tblStation in resList)
            {
                list.Add(new DbTkMeasureData(tblStation));
            }

            return list;
        }

        public static List<DbTkMeasureData> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            // Same station join as Count, so valid and invalid rows are both returned.
            string searchCondition = string.Format(
                "EXISTS (SELECT 1 FROM TkDirectionPoint WHERE StationID={0} AND TkDirectionPoint.DirPntID=TkMeasureData.DirPntID)",
                stationID);

            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbTkMeasureData> SearchDbBySurveyType(DBConnection dbConnection, int stationID, TkSurveyType surveyType)
        {
            // Keeps station rows whose direction point is the station's lowest DirPntID or has a
            // condition of this survey type. TsuikaiNumber must be 1 or at most the HTsuikai of at
            // least one of the station's conditions of that type. Example: with one HTsuikai of 3,
            // values 1 to 3 pass and 4 fails. With no such condition only 1 passes, since <= ANY
            // over an empty set is false. ValidData is not filtered.
            string searchCondition = string.Format(
                "EXISTS(SELECT 1 FROM TkDirectionPoint WHERE StationID={0} AND TkDirectionPoint.DirPntID=TkMeasureData.DirPntID AND (DirPntID IN (SELECT MIN(DirPntID) FROM TkDirectionPoint WHERE StationID={0}) OR MsrCndID IN (SELECT MsrCndID FROM TkMeasuringCondition WHERE SurveyType={1})) AND (TsuikaiNumber=1 OR TsuikaiNumber <= ANY (SELECT HTsuikai FROM TkMeasuringCondition WHERE StationID={0} AND SurveyType={1})))",
                stationID,
                (int)surveyType);

            return SearchDB(dbConnection, searchCondition);
        }
        #endregion
    }
}
