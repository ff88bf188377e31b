/*
 * Moves total-station observations between the TSRawData objects the app works with and
 * DbTSRawData rows, and keeps the point-name table in step with them. The add path stamps a
 * missing time with UTC now, converts to a row, picks the station ID, validates station and point
 * IDs, inserts, and copies the new TSRawID back to the caller's object. Reads run the other way
 * through ConvertToDc, which also looks up the point name for each row. The add and update methods
 * report failures as DCException: ones already of that type pass through, any other becomes
 * ErrorAddToDB or ErrorUpdateToDB.
 */
using ObveDex.Mobile.DBManager;
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{

    /// <summary>
	/// 観測値管理クラス<br></br>
	/// 製品観測値とそのポイント名の関係付けを行います
	/// </summary>
	public class RawDataControl
	{
        #region 変数定義
        /// <summary>
        /// Data center used only by the instance SearchDB overload; the static methods take their
        /// own instance argument.
        /// </summary>
        protected BaseDataCenter m_Instance;
		#endregion

		#region public定義

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RawDataControl(BaseDataCenter instance)
        {
            m_Instance = instance;
        }
        #endregion

        #region PointID


        /// <summary>
        /// Set or create PointCtrl to raw data
        /// </summary>
	    /// <param name="instance">BaseDataCenter</param>
        /// <param name="rawData">raw data</param>
        internal static void AddToDB_PointName(BaseDataCenter instance, TSRawData rawData)
        {
            // A PointID of 0 marks a point not yet stored. A new name row is inserted and the
            // PointID it carries afterwards is written back to rawData, so later steps such as
            // CheckInputPrmID see that ID. A nonzero PointID leaves the table untouched.
            if (rawData.PointID == 0)
            {
                DbPointNameControl dbPtNameCtrl = new DbPointNameControl();
                dbPtNameCtrl.PointName = rawData.PointName;
                dbPtNameCtrl.FCode = rawData.PointCode;
                dbPtNameCtrl.AddToDB(instance.DBConnection);

                rawData.PointID = dbPtNameCtrl.PointID;

            }
        }
        internal static void UpdateToDB_PointName(BaseDataCenter instance,TSRawData rawData)
        {
            try
            {
                // Only an already stored point with a row found by its ID is renamed; PointID 0 or
                // a missing row does nothing.
                if (rawData.PointID != 0)
                {
                    DbPointNameControl dbPtNameCtrl = DbPointNameControl.SearchDB(instance.DBConnection, rawData.PointID);
                    if (dbPtNameCtrl != null)
                    {
                        dbPtNameCtrl.PointName = rawData.PointName;
                        dbPtNameCtrl.FCode = rawData.PointCode;
                        dbPtNameCtrl.UpdateToDB(instance.DBConnection);

                    }
                }
            }
            catch (DCException ex)
            {
                throw ex;
            }
            catch
            {
                throw new DCException(DCException.IDType.ErrorUpdateToDB);
            }
        }
        #endregion

        #region TSRawData

        internal static void UpdateToDB_TSRawData(BaseDataCenter instance,int tsRawID)
        {
            try
            {
                // Reloads the stored row rather than taking values from a TSRawData, so only
                // StationID changes. It is set to the current station and must pass
                // CheckInputPrmID before the write. An unknown tsRawID is a no-op.
                DbTSRawData dbRaw = DbTSRawData.SearchDB(instance.DBConnection, tsRawID);

                if (dbRaw != null)
                {
                    dbRaw.StationID = instance.CurrentStation.StationID;
                    CheckInputPrmID(instance, dbRaw);
                    dbRaw.UpdateToDB(instance.DBConnection);
                }
            }
            catch (DCException ex)
            {
                throw ex;
            }
            catch
            {
                throw new DCException(DCException.IDType.ErrorUpdateToDB);
            }
        }

        private static void CheckInputPrmID(BaseDataCenter instance, DbTSRawData dbRaw)
        {
            // Rejects a row whose StationID or PointID is 0, or whose station is not in the
            // database. A null search result fails the is test, so a missing station throws
            // ErrorInput too.
            if (dbRaw.StationID == 0) throw new DCException(DCException.IDType.ErrorInput);
            if (dbRaw.PointID == 0) throw new DCException(DCException.IDType.ErrorInput);
            if (!(DbStation.SearchDB(instance.DBConnection, dbRaw.StationID) is DbStation))
                throw new DCException(DCException.IDType.ErrorInput);
        }


        /// <summary>
        /// 観測値と観測datetimeを、指定されたポイント名の測点に、計算成果付で追加する。
        /// 観測値にすでにDateTimeが指定されていたら、それをそのまま使用する。
        /// 指定されていなかったら、UTCのNowを観測値のDateTimeにセットして記録する。
        /// </summary>
        /// <param name="instance">BaseDataCenter</param>
        /// <param name="rawData">追加するTSRawData</param>
        /// 
        internal static void AddToDB_TSRawData(BaseDataCenter instance, TSRawData rawData)
        {
            try
            {
                // Uses the data center's current station; SetStationID falls back to the
                // observation's own StationID when that station's ID is 0.
                AddToDB_TSRawData(instance,instance.CurrentStation,rawData);

            }
            catch (DCException ex)
            {
                throw ex;
            }
            catch
            {
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }


        internal static void AddToDB_TSRawData(BaseDataCenter instance,Station station, TSRawData rawData)
        {
            try
            {

                // Order matters: the timestamp is filled before conversion so MsrDate gets it, and
                // the station is chosen before validation so the check sees the final StationID.
                DbTSRawData dbRaw = GetDbTSRawData(instance, rawData);

                SetStationID(station, rawData, dbRaw);
                CheckInputPrmID(instance, dbRaw);

                dbRaw.AddToDB(instance.DBConnection);

                // Hands the TSRawID the row holds after AddToDB back to the caller's object.
                rawData.TSRawID = dbRaw.TSRawID;
            }
            catch (DCException ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }

        public static void AddToDB_TSRawData(BaseDataCenter instance, int coordID, TSRawData tsRawData)
        {
            try
            {
                // The coordinate lookup and the insert through the nested AddToDB_TSRawData calls
                // run in one transaction, so a failure at any step rolls back and nothing is
                // stored.
                instance.DBConnection.BeginTransaction();

                DbCoordinate dbCd = DbCoordinate.SearchDB(instance.DBConnection, coordID);
                // The observation is tied to the point that owns the coordinate, and CoordID is
                // set so ConvertDcToDb copies it into the row.
                tsRawData.PointID = dbCd.PointCtrl.PointID;
                tsRawData.CoordID = coordID;
                AddToDB_TSRawData(instance, tsRawData);

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex){
                instance.DBConnection.RollBackTransaction();
                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }

        private static DbTSRawData GetDbTSRawData(BaseDataCenter instance, TSRawData rawData)
        {
            // DateTime.MinValue means no time was given; the UTC now is set on rawData itself, so
            // the caller's object keeps it.
            if (rawData.TimeStamp == DateTime.MinValue)
            {
                rawData.SetTimeStamp(DateTime.UtcNow);
            }

            return RawDataControl.ConvertToDb(rawData);
        }

        private static void SetStationID(Station station, TSRawData rawData, DbTSRawData dbRaw)
        {
            // A station with ID 0 is treated as unset and the observation's own StationID is used;
            // CheckInputPrmID later rejects the row if both are 0.
            if (station.StationID == 0)
            {
                dbRaw.StationID = rawData.StationID;
            }
            else
            {
                dbRaw.StationID = station.StationID;
            }
        }

        /// <summary>
        /// 観測値リストを取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="stationID"></param>
        /// <returns></returns>
        internal static List<TSRawData> SearchDbByStationID(BaseDataCenter instance, int stationID)
        {
            List<DbTSRawData> dbRawList = DbTSRawData.SearchDbByStationID(instance.DBConnection, stationID);
            return ConvertToDc(instance, dbRawList);
        }

        internal static List<TSRawData> SearchDbByCoordID(BaseDataCenter instance,int coordID)
        {
            List<DbTSRawData> dbRawList = DbTSRawData.SearchDbByCoordID(instance.DBConnection, coordID);
            return ConvertToDc(instance, dbRawList);
        }

        /// <summary>
        /// idを指定して、1つの観測値を検索する
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TSRawData SearchDB(int id)
        {
            return SearchDB(m_Instance, id);
        }

        /// <summary>
        /// idを指定して、1つの観測値を検索する
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static TSRawData SearchDB(BaseDataCenter instance, int id)
        {
            var db = DbTSRawData.SearchDB(instance.DBConnection, id);
            // An id with no row gives null.
            if (db != null)
            {
                return ConvertToDc(instance, db);
            }
            return null;
        }

        internal static DbTSRawData ConvertToDb(TSRawData rawData)
        {
            DbTSRawData dbRaw = new DbTSRawData();
            ConvertDcToDb(rawData, dbRaw);
            return dbRaw;
        }

        public static TSRawData ConvertToDc(BaseDataCenter instance, DbTSRawData db)
        {
            TSRawData rawData = new TSRawData();
            rawData.SetData(db.HA, db.VA, db.SD, db.Ht, db.MsrDate);
            rawData.SetPrismConst(db.PrismConst);
            rawData.SetTemperature(db.Temperature);
            rawData.SetPressure(db.Pressure);
            rawData.SetPPM(db.PPM);
            rawData.TSRawID = db.TSRawID;
            rawData.StationID = db.StationID;
            rawData.PointID = db.PointID;
            // A null CoordID in the row becomes 0, the same value ConvertDcToDb treats as no
            // coordinate, so a round trip keeps the link absent.
            rawData.CoordID = db.CoordID.HasValue ? db.CoordID.Value : 0;

            rawData.SetTimeStamp(db.MsrDate);

            // Each converted row costs one extra point-name lookup by PointID.
            rawData.PointName = DbPointNameControl.SearchDB(instance.DBConnection, db.PointID).PointName;

            // Accuracy and TargetType are stored as integers and cast back to the enums.
            rawData.Accuracy = (MeasureAccuracy)db.Accuracy;
            rawData.TargetType = (MeasureTarget)db.TargetType;
            // 測点タイプが0だと検索、表示に差し支えがあるので、ATYPE_AVGに仮変換する。
            rawData.PointType = (db.PointType == RawPointTypeT.Undefined) ? RawPointTypeT.MeasurePoint : db.PointType;

            return rawData;
        }

        internal static List<TSRawData> ConvertToDc(BaseDataCenter instance, List<DbTSRawData> dbList)
        {
            List<TSRawData> rawList = null;
            // A null list gives null, not an empty list; an empty list gives an empty list.
            if (dbList != null)
            {
                rawList = new List<TSRawData>();
                foreach (var d in dbList)
                {
                    rawList.Add(RawDataControl.ConvertToDc(instance, d));
                }
            }
            return rawList;
        }

        internal static void ConvertDcToDb(TSRawData rawData, DbTSRawData dbRaw)
        {
            // Zero CoordID, StationID or PointID mean not set and are skipped, leaving the row's
            // own value; with ConvertToDb that is the value of a new DbTSRawData.
            if (rawData.CoordID != 0)
            {
                dbRaw.CoordID = rawData.CoordID;
            }

            dbRaw.HA = rawData.HorizontalAngle;
            dbRaw.Ht = rawData.TargetHeight;
            dbRaw.MsrDate = rawData.TimeStamp;
            dbRaw.Pressure = rawData.Pressure;
            dbRaw.PrismConst = rawData.PrismConst;
            dbRaw.SD = rawData.SlopeDistance;
            dbRaw.Temperature = rawData.Temperature;
            dbRaw.PPM = rawData.PPM;
            dbRaw.VA = rawData.VerticalAngle;

            dbRaw.Accuracy = (int)rawData.Accuracy;
            dbRaw.TargetType = (int)rawData.TargetType;

            // 測点タイプが0だと検索、表示に差し支えがあるので、ATYPE_AVGに仮変換する。
            dbRaw.PointType = (rawData.PointType == RawPointTypeT.Undefined) ? RawPointTypeT.MeasurePoint : rawData.PointType;
            if (rawData.StationID != 0)
            {
                dbRaw.StationID = rawData.StationID;
            }
            if (rawData.PointID != 0)
            {
                dbRaw.PointID = rawData.PointID;
            }
        }

        /// <summary>
        /// Converts each observation with ConvertToDb; like ConvertToDc, a null list returns null.
        /// </summary>
        internal static List<DbTSRawData> ConvertToDb(List<TSRawData> rawList)
        {
            List<DbTSRawData> dbList = null;
            if (rawList != null)
            {
                dbList = new List<DbTSRawData>();
                foreach (TSRawData raw in rawList)
                {
                    dbList.Add(ConvertToDb(raw));
                }
            }
            return dbList;
        }

        #endregion

        #endregion

    }
}
