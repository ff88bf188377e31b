/*
 * Wraps one TkStation row (a TblTkStation) as a business object whose properties delegate to that
 * row, and acts as the entry point to a station's related data. Its instance helpers pass
 * StationID to the measuring-condition, direction-point and measure-data classes for counting and
 * listing. DeleteRelatedDataFromDB starts the cascade station, then conditions, then direction
 * points, removing dependents before their parents. Static search methods wrap table rows in new
 * objects, and GetStationListFromDB lists every station.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbTkStation
    {
        #region フィールド
        /// <summary>
        /// The backing row for all properties; ReadFromDB replaces it only when the key is found.
        /// </summary>
        private TblTkStation tblTkStationField;
        #endregion

        #region プロパティ
        //-- テーブルプロパティ
        public int StationID
        {
            get { return tblTkStationField.StationID; }
            // The key can be read by anyone but assigned only inside this assembly.
            internal set { tblTkStationField.StationID = value; }
        }
        public string StationName
        {
            get { return tblTkStationField.StationName; }
            set { tblTkStationField.StationName = value; }
        }
        public Distance Hi
        {
            get { return tblTkStationField.Hi; }
            set { tblTkStationField.Hi = value; }
        }
        public string ModelName
        {
            get { return tblTkStationField.ModelName; }
            set { tblTkStationField.ModelName = value; }
        }
        public string SerialNo
        {
            get { return tblTkStationField.SerialNo; }
            set { tblTkStationField.SerialNo = value; }
        }
        public string Observer
        {
            get { return tblTkStationField.Observer; }
            set { tblTkStationField.Observer = value; }
        }
        public bool EccentricPnt
        {
            get { return tblTkStationField.EccentricPnt; }
            set { tblTkStationField.EccentricPnt = value; }
        }
        public WeatherCode WeatherCode
        {
            get { return tblTkStationField.WeatherCode; }
            set { tblTkStationField.WeatherCode = value; }
        }
        public int WindScale
        {
            get { return tblTkStationField.WindScale; }
            set { tblTkStationField.WindScale = value; }
        }
        public Temperature Temperature
        {
            get { return tblTkStationField.Temperature; }
            set { tblTkStationField.Temperature = value; }
        }
        public Pressure Pressure
        {
            get { return tblTkStationField.Pressure; }
            set { tblTkStationField.Pressure = value; }
        }
        public double? PPM
        {
            get { return tblTkStationField.PPM; }
            set { tblTkStationField.PPM = value; }
        }
        public bool AtmosphericCorrection
        {
            get { return tblTkStationField.AtmosphericCorrection; }
            set { tblTkStationField.AtmosphericCorrection = value; }
        }
        #endregion

        #region コンストラクタ
        public DbTkStation()
        {
            this.tblTkStationField = new TblTkStation();
        }

        /// <summary>
        /// Lets the static searches wrap table rows without reading them again.
        /// </summary>
        internal DbTkStation(TblTkStation tblTkStation)
        {
            this.tblTkStationField = tblTkStation;
        }
        #endregion

        #region 取得
        /// ----- ReadFromDB -----
        /// <summary>
        /// 現データを破棄し指定キーのデータを取得。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="id">StationID</param>
        /// <returns>キーが存在すればTrueを、存在しなければFalseをリターンします。</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // A miss keeps the current row and returns false.
            TblTkStation tableData = TblTkStation.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                this.tblTkStationField = tableData;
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
        public static DbTkStation SearchDB(DBConnection dbConnection, int id)
        {
            // A missing key yields null, not an empty object.
            DbTkStation data = null;
            TblTkStation tableData = TblTkStation.ReadFromDB(dbConnection, id);

            if (tableData != null)
            {
                data = new DbTkStation(tableData);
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
            // Inserts only the station row; its conditions, direction points and measurements are
            // saved through their own classes.
            tblTkStationField.AddToDB(dbConnection);
        }

        /// ----- AddToDB -----
        /// <summary>
        /// データベースに登録。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="list">登録するビジネスレイヤのリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTkStation> list)
        {
            // The backing rows are collected and inserted by the table layer in one batch call.
            List<TblTkStation> tableListData = new List<TblTkStation>(list.Count);

            foreach (DbTkStation data in list)
            {
                tableListData.Add(data.tblTkStationField);
            }

            TblTkStation.AddToDB(dbConnection, tableListData);
        }

        /// ----- UpdateToDB -----
        /// <summary>
        /// データベースを更新。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Writes only the station row, with no effect on related records.
            tblTkStationField.UpdateToDB(dbConnection);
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
            // Deletes only the station row; use DeleteRelatedDataFromDB to remove its dependents
            // too.
            tblTkStationField.DeleteFromDB(dbConnection);
        }

        /// ----- DeleteFromDB -----
        /// <summary>
        /// データベースから削除。
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblTkStation.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 局IDに紐付く測定設定IDで参照されているオブジェクトを削除。
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
        {
            // この局IDに紐付く測定設定IDのリストを取得し測定設定IDを参照しているオブジェクトを削除
            List<int> list = TblTkMeasuringCondition.GetPrimarykeyList(dbConnection, string.Format("StationID={0}", id), true);
            // Each of the station's conditions is removed together with its direction points'
            // dependents before the station row goes, so children always precede their parents. No
            // transaction wraps the cascade, so a failure partway leaves earlier deletions in
            // place.
            foreach (int msrCndID in list)
            {
                DbTkMeasuringCondition.DeleteRelatedDataFromDB(dbConnection, msrCndID);
            }

            DeleteFromDB(dbConnection, id);
        }

        #endregion

        #region リスト取得
        public static int Count(DBConnection dbConnection)
        {
            // Passes no condition, the same as the all-stations search in GetStationListFromDB.
            return TblTkStation.Count(dbConnection, null);
        }

        public int CountMeasuringCondition(DBConnection dbConnection)
        {
            // Counts by this object's StationID, so the key must be loaded or set before this
            // call.
            return DbTkMeasuringCondition.Count(dbConnection, this.StationID);
        }
        public int CountDirectionPoint(DBConnection dbConnection)
        {
            return DbTkDirectionPoint.Count(dbConnection, this.StationID);
        }
        public int CountMeasureData(DBConnection dbConnection)
        {
            // Measurements hold no StationID of their own; the count reaches them through their
            // direction points and includes both valid and invalid rows.
            return DbTkMeasureData.Count(dbConnection, this.StationID);
        }
        /// <summary>
        /// The condition is used as raw SQL, which is why this overload stays internal; results are
        /// ordered by StationID.
        /// </summary>
        internal static List<DbTkStation> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblTkStation> tableListData = TblTkStation.SearchDB(dbConnection, searchCondition, "StationID");

            List<DbTkStation> list = new List<DbTkStation>(tableListData.Count);
            foreach (TblTkStation tblStation in tableListData)
            {
                list.Add(new DbTkStation(tblStation));
            }

            return list;
        }

        //-- すべての局データを取得
        public static List<DbTkStation> GetStationListFromDB(DBConnection dbConnection)
        {
            return SearchDB(dbConnection, null);
        }

        //-- 局名で検索
        public static List<DbTkStation> SearchDbByName(DBConnection dbConnection, string name)
        {
            // Only the column name is prepended, so the text returned by ConvertWildCard is
            // appended directly after StationName and must start with the comparison.
            return SearchDB(dbConnection, "StationName" + DBEngine.ConvertWildCard(name));
        }

        //-- 局の測定設定参照
        public List<DbTkMeasuringCondition> GetMeasuringConditionListFromDB(DBConnection dbConnection)
        {
            return DbTkMeasuringCondition.SearchDbByStationID(dbConnection, this.StationID);
        }

        //-- 局の視準点参照
        public List<DbTkDirectionPoint> GetDirectionPointListFromDB(DBConnection dbConnection)
        {
            // Lists the station's direction points through the direction-point class.
            return DbTkDirectionPoint.SearchDbByStationID(dbConnection, this.StationID);
        }

        //-- 局の後視点参照
        public DbTkDirectionPoint GetBackSightFromDB(DBConnection dbConnection)
        {
            // This is the same back-sight lookup that DbTkMeasureData.InvalidateAll uses, so it
            // can return null when the station has none.
            return DbTkDirectionPoint.GetBackSightFromDB(dbConnection, this.StationID);
        }

        //-- 局の測定値参照 
        public List<DbTkMeasureData> GetMeasureDataListFromDB(DBConnection dbConnection)
        {
            // Returns every measurement of the station, valid or not, ordered by MsrPntID.
            return DbTkMeasureData.SearchDbByStationID(dbConnection, this.StationID);
        }

        #endregion
    }
}
