/*
 * Wraps one TkMeasuringCondition row (a TblTkMeasuringCondition) as a business object whose
 * properties delegate to that row, with read, insert, update, delete and search calls passed on to
 * the table class. Conditions belong to a station through StationID. Direction points refer to a
 * condition through MsrCndID, and DeleteRelatedDataFromDB relies on this link to remove those
 * points' dependents before the condition itself. Search helpers build WHERE fragments by
 * StationID and SurveyType and wrap each returned row.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbTkMeasuringCondition
    {
        #region フィールド
        /// <summary>
        /// The backing row that every property reads and writes; a successful ReadFromDB swaps it
        /// for the newly read row.
        /// </summary>
        private TblTkMeasuringCondition tblTkMeasuringConditionField;
        #endregion

        #region プロパティ
        //-- テーブルプロパティ
        public int MsrCndID
        {
            get { return tblTkMeasuringConditionField.MsrCndID; }
            // Only the key's setter is internal, so outside code can read MsrCndID but not assign
            // it.
            internal set { tblTkMeasuringConditionField.MsrCndID = value; }
        }
        public int StationID
        {
            get { return tblTkMeasuringConditionField.StationID; }
            set { tblTkMeasuringConditionField.StationID = value; }
        }
        public TkSurveyType SurveyType
        {
            get { return tblTkMeasuringConditionField.SurveyType; }
            set { tblTkMeasuringConditionField.SurveyType = value; }
        }
        public int HTsuikai
        {
            get { return tblTkMeasuringConditionField.HTsuikai; }
            set { tblTkMeasuringConditionField.HTsuikai = value; }
        }
        public int VTsuikai
        {
            get { return tblTkMeasuringConditionField.VTsuikai; }
            set { tblTkMeasuringConditionField.VTsuikai = value; }
        }
        public int MsrSet
        {
            get { return tblTkMeasuringConditionField.MsrSet; }
            set { tblTkMeasuringConditionField.MsrSet = value; }
        }
        public int Dokutei
        {
            get { return tblTkMeasuringConditionField.Dokutei; }
            set { tblTkMeasuringConditionField.Dokutei = value; }
        }
        public int StatusFlags
        {
            get { return tblTkMeasuringConditionField.StatusFlags; }
            set { tblTkMeasuringConditionField.StatusFlags = value; }
        }
        public Angle MaxBaikakusa
        {
            get { return tblTkMeasuringConditionField.MaxBaikakusa; }
            set { tblTkMeasuringConditionField.MaxBaikakusa = value; }
        }
        public Angle MaxKansokusa
        {
            get { return tblTkMeasuringConditionField.MaxKansokusa; }
            set { tblTkMeasuringConditionField.MaxKansokusa = value; }
        }
        public Angle MaxJousuusa
        {
            get { return tblTkMeasuringConditionField.MaxJousuusa; }
            set { tblTkMeasuringConditionField.MaxJousuusa = value; }
        }
        public Angle MaxHKakusa
        {
            get { return tblTkMeasuringConditionField.MaxHKakusa; }
            set { tblTkMeasuringConditionField.MaxHKakusa = value; }
        }
        public Distance MaxSetnaiKakusa
        {
            get { return tblTkMeasuringConditionField.MaxSetnaiKakusa; }
            set { tblTkMeasuringConditionField.MaxSetnaiKakusa = value; }
        }
        public Distance MaxSetkanKakusa
        {
            get { return tblTkMeasuringConditionField.MaxSetkanKakusa; }
            set { tblTkMeasuringConditionField.MaxSetkanKakusa = value; }
        }

        public int ExSettingsFlags
        {
            get { return tblTkMeasuringConditionField.ExSettingsFlags; }
            set { tblTkMeasuringConditionField.ExSettingsFlags = value; }
        }
        #endregion

        #region コンストラクタ
        public DbTkMeasuringCondition()
        {
            this.tblTkMeasuringConditionField = new TblTkMeasuringCondition();
        }

        /// <summary>
        /// Lets the static search methods wrap rows from the table layer without another read.
        /// </summary>
        internal DbTkMeasuringCondition(TblTkMeasuringCondition tblTkMeasuringCondition)
        {
            this.tblTkMeasuringConditionField = tblTkMeasuringCondition;
        }
        #endregion

        #region 取得
        /// ----- ReadFromDB -----
        /// <summary>
        /// 現データを破棄し指定キーのデータを取得。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="id">MsrCndID</param>
        /// <returns>キーが存在すればTrueを、存在しなければFalseをリターンします。</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // A miss keeps the current row and returns false; only a found row replaces it.
            TblTkMeasuringCondition tableData = TblTkMeasuringCondition.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                this.tblTkMeasuringConditionField = tableData;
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
        public static DbTkMeasuringCondition SearchDB(DBConnection dbConnection, int id)
        {
            // Returns null for a missing key instead of reporting it through a bool as ReadFromDB
            // does.
            DbTkMeasuringCondition data = null;
            TblTkMeasuringCondition tableData = TblTkMeasuringCondition.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                data = new DbTkMeasuringCondition(tableData);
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
            // No invalidation or transaction is involved; the row is inserted as it stands.
            this.tblTkMeasuringConditionField.AddToDB(dbConnection);
        }

        /// ----- AddToDB -----
        /// <summary>
        /// データベースに登録。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="list">登録するビジネスレイヤのリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTkMeasuringCondition> list)
        {
            // Unlike the per-item loop in DbTkMeasureData, the backing rows are gathered and
            // handed to the table layer in one batch call.
            List<TblTkMeasuringCondition> tableListData = new List<TblTkMeasuringCondition>(list.Count);

            foreach (DbTkMeasuringCondition data in list)
            {
                tableListData.Add(data.tblTkMeasuringConditionField);
            }

            TblTkMeasuringCondition.AddToDB(dbConnection, tableListData);
        }

        /// ----- UpdateToDB -----
        /// <summary>
        /// データベースを更新。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Writes the current row as it stands, with no checks on related direction points or
            // measurements.
            this.tblTkMeasuringConditionField.UpdateToDB(dbConnection);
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
            // Removes only this row; DeleteRelatedDataFromDB is the path that also clears
            // dependents.
            this.tblTkMeasuringConditionField.DeleteFromDB(dbConnection);
        }

        /// ----- DeleteFromDB -----
        /// <summary>
        /// データベースから削除。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblTkMeasuringCondition.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 測定設定IDに紐付く視準点IDで参照されているオブジェクトを削除。
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
        {
            // この測定設定IDに紐付く視準点IDのリストを取得し視準点IDを参照しているオブジェクトを削除
            List<int> list = TblTkDirectionPoint.GetPrimarykeyList(dbConnection, string.Format("MsrCndID={0}", id), true);
            // Each direction point using this condition has its dependents removed first, and the
            // condition row is deleted last so no dependent is left pointing at it. No transaction
            // is opened here, so an exception partway leaves the earlier deletions in place.
            foreach(int dirPntID in list)
            {
                DbTkDirectionPoint.DeleteRelatedDataFromDB(dbConnection, dirPntID);
            }

            DeleteFromDB(dbConnection, id);
        }
        #endregion

        #region リスト取得
        public static int Count(DBConnection dbConnection, int stationID)
        {
            // The fragment has no quoting, since the station key is an integer.
            return TblTkMeasuringCondition.Count(dbConnection, string.Format("StationID = {0}", stationID));
        }

        public static List<DbTkMeasuringCondition> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Results are ordered by MsrCndID, and each row gets its own wrapper.
            List<TblTkMeasuringCondition> tableListData = TblTkMeasuringCondition.SearchDB(dbConnection, searchCondition, "MsrCndID");

            List<DbTkMeasuringCondition> list = new List<DbTkMeasuringCondition>(tableListData.Count);
            foreach (TblTkMeasuringCondition tblStation in tableListData)
            {
                list.Add(new DbTkMeasuringCondition(tblStation));
            }

            return list;
        }

        //-- 局IDで検索
        public static List<DbTkMeasuringCondition> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            // Returns every condition of the station, of all survey types, ordered by MsrCndID.
            return SearchDB(dbConnection, string.Format("StationID={0}", stationID));
        }

        public static DbTkMeasuringCondition SearchDbBySurveyType(DBConnection dbConnection, int stationID, TkSurveyType surveyType)
        {
            // The extra space in the fragment does not affect the SQL. The enum is written as its
            // integer value, matching how the table stores SurveyType.
            List<DbTkMeasuringCondition> list = SearchDB(dbConnection, string.Format("StationID={0}  AND SurveyType={1}", stationID, (int)surveyType));
            if (list.Count != 0)
            {
                // Only the first match in MsrCndID order is returned; any further conditions of
                // the same station and type are ignored.
                return list[0];
            }
            return null;
        }
        #endregion
    }
}
