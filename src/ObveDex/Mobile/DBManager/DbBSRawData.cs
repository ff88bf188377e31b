/*
 * Wraps one measurement row (a TblBSRawData) holding slope distance, horizontal and vertical
 * angles, target height, prism constant, temperature, pressure, PPM, accuracy and target type, and
 * forwards every property and database call to it. Property edits change only the wrapped row
 * object, so they reach the database only when AddToDB or UpdateToDB is called. ReadFromDB reloads
 * an existing instance in place, while the static SearchDB overloads build new wrappers from the
 * table layer's results. Deletion runs in one transaction that also removes the referenced point
 * name when nothing else refers to it.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
	#region 後方交会法生データクラス
    /// <summary>
    /// 後方交会法生データ情報クラス
    /// </summary>
    public class DbBSRawData : ITSMsrDistDetail
    {
        #region フィールド定義
        /// <summary>
        /// テーブルの情報クラス
        /// </summary>
        private TblBSRawData tblBSRawDataField = null;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// 後方交会法生データのIDを読み書きする
        /// </summary>
        public int BSRawID
        {
            // The setter is internal, so code outside the assembly cannot assign a row ID and only
            // reads the one held by the wrapped row.
            get { return this.tblBSRawDataField.BSRawID; }
            internal set { this.tblBSRawDataField.BSRawID = value; }
        }
        /// <summary>
        /// 点名情報のIDを読み書きする
        /// </summary>
        public int PointID
        {
            get { return this.tblBSRawDataField.PointID; }
            set { this.tblBSRawDataField.PointID = value; }
        }
        /// <summary>
        /// 斜距離の距離を読み書きする
        /// </summary>
        public Distance SD
        {
            get { return this.tblBSRawDataField.SD; }
            set { this.tblBSRawDataField.SD = value; }
        }
        /// <summary>
        /// HAを読み書きする
        /// </summary>
        public Angle HA
        {
            get { return this.tblBSRawDataField.HA; }
            set { this.tblBSRawDataField.HA = value; }
        }
        /// <summary>
        /// VAを読み書きする
        /// </summary>
        public Angle VA
        {
            get { return this.tblBSRawDataField.VA; }
            set { this.tblBSRawDataField.VA = value; }
        }
        /// <summary>
        /// 目標物高を読み書きする
        /// </summary>
        public Distance Ht
        {
            get { return this.tblBSRawDataField.Ht; }
            set { this.tblBSRawDataField.Ht = value; }
        }
        /// <summary>
        /// プリズム定数を読み書きする
        /// </summary>
        public Distance PrismConst
        {
            get { return this.tblBSRawDataField.PrismConst; }
            set { this.tblBSRawDataField.PrismConst = value; }
        }
        /// <summary>
        /// 温度を読み書きする
        /// </summary>
        public Temperature Temperature
        {
            get { return this.tblBSRawDataField.Temperature; }
            set { this.tblBSRawDataField.Temperature = value; }
        }
        /// <summary>
        /// 気圧を読み書きする
        /// </summary>
        public Pressure Pressure
        {
            get { return this.tblBSRawDataField.Pressure; }
            set { this.tblBSRawDataField.Pressure = value; }
        }
        /// <summary>
        /// PPMを読み書きする
        /// </summary>
        public double? PPM
        {
            get { return this.tblBSRawDataField.PPM; }
            set { this.tblBSRawDataField.PPM = value; }
        }
        /// <summary>
        /// 測定日時を読み書きする
        /// </summary>
        public DateTime MsrDate
        {
            get { return this.tblBSRawDataField.MsrDate; }
            set { this.tblBSRawDataField.MsrDate = value; }
        }
        /// <summary>
        /// ステーション情報のIDを読み書きする
        /// </summary>
        public int StationID
        {
            get { return this.tblBSRawDataField.StationID; }
            set { this.tblBSRawDataField.StationID = value; }
        }
        /// <summary>
        /// 測定誤差を読み書きする
        /// </summary>
        public int Accuracy
        {
            get { return this.tblBSRawDataField.Accuracy; }
            set { this.tblBSRawDataField.Accuracy = value; }
        }
        /// <summary>
        /// ターゲットの種類を読み書きする
        /// </summary>
        public int TargetType
        {
            get { return this.tblBSRawDataField.TargetType; }
            set { this.tblBSRawDataField.TargetType = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbBSRawData()
        {
            // Gives every property a backing row to forward to; without it the first property
            // access on a new instance would dereference a null field.
            this.tblBSRawDataField = new TblBSRawData();
        }

        /// <summary>
        /// データベースから取得したテーブル情報を指定して初期化する。
        /// </summary>
        /// <param name="tblBSRawData">テーブル情報</param>
        internal DbBSRawData(TblBSRawData tblBSRawData)
        {
            // Adopts the given row object itself rather than a copy, so the wrapper and the caller
            // share one instance.
            this.tblBSRawDataField = tblBSRawData;
        }

        /// <summary>
        /// データベースから後方交会法生データ情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>後方交会法生データ情報</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
            // On a miss the current row is kept and false is returned, so a failed reload leaves
            // the earlier values and ID intact.
            TblBSRawData tblBSRawData = TblBSRawData.ReadFromDB(dbConnection, id);
			if (tblBSRawData != null)
			{
                this.tblBSRawDataField = tblBSRawData;
				return true;
			}
			return false;
		}

        /// <summary>
        /// データベースから後方交会法生データ情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>後方交会法生データ情報</returns>
		public static DbBSRawData SearchDB(DBConnection dbConnection, int id)
		{
			DbBSRawData result = null;
			// The static form returns null instead of false when no row has this ID, and builds a
			// new wrapper only on a hit.
			TblBSRawData tblBSRawData = TblBSRawData.ReadFromDB(dbConnection, id);
            if (tblBSRawData != null)
            {
                result = new DbBSRawData(tblBSRawData);
            }
            
			return result;
		}
        #endregion

        #region データベースアクセス
        /// <summary>
        /// 後方交会法生データ情報を追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void AddToDB(DBConnection dbConnection)
		{
			tblBSRawDataField.AddToDB(dbConnection);
		}

        /// <summary>
        /// 後方交会法生データ情報リストを追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param> 
        /// <param name="list">後方交会法生データ情報リスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbBSRawData> list)
		{
			// Gathers the wrapped row objects into one list, sized to the input count, so
			// TblBSRawData.AddToDB receives the whole batch in a single call; an empty input list
			// passes an empty batch.
			List<TblBSRawData> tblList = new List<TblBSRawData>(list.Count);
			foreach (DbBSRawData item in list)
			{
				tblList.Add(item.tblBSRawDataField);
			}

			TblBSRawData.AddToDB(dbConnection, tblList);
		}

        /// <summary>
        /// 後方交会法生データ情報を更新する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblBSRawDataField.UpdateToDB(dbConnection);
		}

        /// <summary>
        /// 後方交会法生データ情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
            // The row delete and the point-name cleanup share one transaction, so an exception in
            // either step rolls back both and is rethrown to the caller.
            dbConnection.BeginTransaction();
            try
            {
                // 後視点を削除する
                if (tblBSRawDataField.DeleteFromDB(dbConnection))
                {
                    // 点名情報削除
                    DbPointNameControl.DeleteFromDbIfNoRef(dbConnection,
                        tblBSRawDataField.PointID);
                }

                // Reached only when neither step threw; if DeleteFromDB returned false the
                // point-name check was skipped and the transaction is still committed.
                dbConnection.CommitTransaction();
            }
            catch (Exception)
            {
                dbConnection.RollBackTransaction();
                throw;
            }
		}

        /// <summary>
        /// 後方交会法生データ情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			// The row is loaded first because the instance delete needs its PointID for the
			// point-name cleanup; an ID with no row does nothing.
			DbBSRawData tblBSRawData = SearchDB(dbConnection, id);
			if (tblBSRawData != null)
			{
				tblBSRawData.DeleteFromDB(dbConnection);
			}
			
		}

        /// <summary>
        /// 検索条件を指定して、データベースから後方交会法生データ情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="searchCondition">検索条件文</param>
        /// <returns>後方交会法生データ情報配列</returns>
		internal static List<DbBSRawData> SearchDB(DBConnection dbConnection, string searchCondition)
		{
			// Each table row found becomes its own wrapper, and the result list is sized to the
			// number of rows returned.
			List<TblBSRawData> tblList = TblBSRawData.SearchDB(dbConnection, searchCondition, null);
			List<DbBSRawData> result = new List<DbBSRawData>(tblList.Count);
			foreach (TblBSRawData tblBSRawData in tblList)
			{
				result.Add(new DbBSRawData(tblBSRawData));
			}

			return result;
		}

        /// <summary>
        /// ステーションIDを指定して、検索する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="stationID">ステーションID</param>
        /// <returns></returns>
        public static List<DbBSRawData> SearchDbByStationID(DBConnection dbConnection,
            int stationID)
        {
			// Builds the condition from the integer, so station 12 gives the text "StationID =
			// 12".
			return SearchDB(dbConnection, "StationID = " + stationID.ToString());
        }       

        /// <summary>
        /// 点名IDを指定して、検索する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="pointID">点名ID</param>
        /// <returns></returns>
        public static List<DbBSRawData> SearchDbByPointID(DBConnection dbConnection, 
            int pointID)
        {
			// Same pattern on the point ID, so point 5 gives the condition "PointID = 5".
			return SearchDB(dbConnection, "PointID = " + pointID.ToString());
        }

        #endregion
    }
    #endregion
}
