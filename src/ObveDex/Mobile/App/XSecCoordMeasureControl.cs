/*
 * Stores, edits, reads and deletes cross-section coordinate measurement points in the current job
 * database reached through BaseDataCenter.DBConnection. Each point is a DbXSecCoordMeasurePnt
 * record holding a note and a TSRawID, which leads to a TS raw observation that in turn carries a
 * coordinate ID and a point-name ID. The overwrite, add and delete methods run their steps inside
 * one transaction that is committed at the end; on failure they roll back, rethrow a DCException
 * as it is and turn any other exception into a DCException with an add, update or delete error
 * type. UpdateToDB_XSecCoordMeasurePnt runs three separate field updates without a transaction and
 * refreshes the global cross-section list when any of them changed something.
 * GetDbXSecCoordMeasurePnt and GetDbTSRawData are the lookups shared by the update and read paths.
 */
using System;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断座標計測データ管理
    /// </summary>
    public class XSecCoordMeasureControl
    {
        #region OverwriteToDB関数：横断座標計測点情報を上書き
        /// <summary>
        /// 横断座標計測点情報を上書き
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="coordinate">座標データ</param>
        /// <param name="tsRawData">TSRawDataData</param>
        /// <param name="note">備考</param>
        public static void OverwriteToDB_XSecCoordMeasurePnt(BaseDataCenter instance, SurveyCoordinate coordinate, TSRawData tsRawData, string note)
        {
            try
            {
                // The transaction opens before the lookup so that whichever branch runs below and
                // the final coordinate update are committed or rolled back together.
                instance.DBConnection.BeginTransaction();
                //DB検索
                DbXSecCoordMeasurePnt xsecCdMsrPnt = DbXSecCoordMeasurePnt.SearchDbByCoordID(instance.DBConnection, coordinate.CoordID);
                // No measurement point is linked to this coordinate yet, so a new observation and
                // a new link record are created for it.
                if (xsecCdMsrPnt == null)
                {
                    #region 検索結果がない場合
                    //引数チェック
                    if (coordinate.CoordID == 0)
                    {
                        // A zero CoordID is rejected with an update error before anything is
                        // written; the DCException catch rolls back and rethrows it.
                        throw new DCException(DCException.IDType.ErrorUpdateToDB);
                    }
                    //縦横断計測情報の追加
                    tsRawData.CoordID = coordinate.CoordID;
                    // The point-name ID is taken from the stored coordinate so the new observation
                    // refers to the same point record as that coordinate.
                    var coord = DbCoordinate.SearchDB(instance.DBConnection, coordinate.CoordID);
                    tsRawData.PointID = coord.PointCtrl.PointID;
                    // The link record is then created from tsRawData.TSRawID as it reads after
                    // this call.
                    RawDataControl.AddToDB_TSRawData(instance, tsRawData);
                    //横断座標計測情報の追加
                    AddToDB_XSecCoordMsrPnt(instance, note, tsRawData.TSRawID);
                    #endregion
                }
                else
                {
                    #region 検索結果がある場合
                    //備考の変更
                    if (xsecCdMsrPnt.Note != note)
                    {
                        // The note is written only when it differs, so an unchanged note causes no
                        // database write.
                        xsecCdMsrPnt.Note = note;
                        xsecCdMsrPnt.UpdateToDB(instance.DBConnection);
                    }
                    //TSRawDataの変更（TSRawData情報は既存データのTSRawDataIDを使用する）
                    var ts = DbTSRawData.SearchDB(instance.DBConnection, xsecCdMsrPnt.TSRawID.Value);
                    if (ts == null)
                    {
                        throw new DCException(DCException.IDType.ErrorUpdateToDB);
                    }
                    // The stored coordinate and point IDs are copied into the incoming observation
                    // before ConvertDcToDb copies its data onto the stored record, which is then
                    // written back.
                    tsRawData.CoordID = ts.CoordID.Value;
                    tsRawData.PointID = ts.PointID;
                    RawDataControl.ConvertDcToDb(tsRawData, ts);
                    ts.UpdateToDB(instance.DBConnection);
                    #endregion
                }
                //座標の変更
                CoordinateControl.UpdateToDB_Coordinate(instance, coordinate);
                // The commit comes only after the coordinate update, so a failure there also
                // undoes the observation and note changes above.
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                // A DCException raised inside the block is passed on after rollback, keeping its
                // error type.
                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Any other exception, including a null reference from a missing record, becomes
                // ErrorUpdateToDB after rollback.
                throw new DCException(DCException.IDType.ErrorUpdateToDB);
            }
        }
        #endregion
        #region UpdateToDB_XSecCoordMeasurePnt関数 : 横断座標計測点情報の更新
        /// <summary>
        /// 横断座標計測点情報の更新
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="id">ID</param>
        /// <param name="pointName">点名</param>
        /// <param name="ht">器械高</param>
        /// <param name="code">コード</param>
        /// <param name="note">備考</param>
        public static bool UpdateToDB_XSecCoordMeasurePnt(BaseDataCenter instance, Int32 id, string pointName, Distance ht, string code, string note)
        {
            //更新フラグ
            bool updateFlag = false;
            //横断座標計測点DBの取得
            string note2 = string.Empty;
            // If no record has this id, the lookup returns null and the next call throws when it
            // reads the record's TSRawID.
            var xsecCdMsrPnt = GetDbXSecCoordMeasurePnt(instance, id, out note2);
            //TSRawDataの取得
            DbTSRawData tsRawData = GetDbTSRawData(instance, xsecCdMsrPnt);
            //器械高の更新
            if (UpdateToDB_TSRawData(instance, tsRawData, ht))
            {
                // Each of the three updates is checked in its own if block, so each one runs even
                // when an earlier one already reported a change.
                updateFlag = true;
            }
            //点名,コードの更新
            if (UpdateToDB_PointName(instance, tsRawData, pointName, code))
            {
                updateFlag = true;
            }
            //備考の更新
            if (UpdateToDB_Note(instance, xsecCdMsrPnt, note))
            {
                updateFlag = true;
            }
            //フラグが1つでもTrueならグローバル変数を更新
            if (updateFlag)
            {
                // The global cross-section list is refreshed once, and only when at least one of
                // the updates wrote to the database.
                StationControl.SetGlobalListXSec(instance);
            }
            return updateFlag;
        }
        /// <summary>
        /// TSRawDataの更新
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="tsRawData"></param>
        /// <param name="ht"></param>
        /// <returns>器械高に変更があった場合はtrue</returns>
        public static bool UpdateToDB_TSRawData(BaseDataCenter instance, DbTSRawData tsRawData, Distance ht)
        {
            //器械高に変更がなければ処理終了
            if (RoundCalc.Compare(tsRawData.Ht, ht) == 0)
            {
                // When RoundCalc.Compare reports the old and new heights as equal, nothing is
                // written and false is returned.
                return false;
            }

            // Without a linked coordinate only the stored height changes.
            if (tsRawData.CoordID.HasValue)
            {
                //座標データの取得
                var coord = DbCoordinate.SearchDB(instance.DBConnection, tsRawData.CoordID.Value);
                //Z座標=nullならば計算しない
                if (coord.CoordValue.Z.HasValue)
                {
                    //器械高変更時、前のオフセット分を除去する
                    Distance subHt = ht - tsRawData.Ht;
                    // The height difference is taken off Z. Example: old Ht 1.500, new Ht 1.600
                    // gives subHt 0.100, so a stored Z of 10.000 becomes 9.900; N and E are kept
                    // as they are.
                    Coordinate newCoord = new Coordinate((double)coord.CoordValue.N, (double)coord.CoordValue.E, (double)(coord.CoordValue.Z - subHt));
                    coord.CoordValue = newCoord;
                    //座標変更を反映
                    coord.UpdateToDB(instance.DBConnection);
                    //グローバルリスト更新
                    CoordinateControl.UpdateGlobalList(instance, coord);
                }
            }
            //器械高変更を反映
            tsRawData.Ht = ht;
            // The new height is stored and true returned even when the coordinate has no Z or no
            // coordinate is linked.
            tsRawData.UpdateToDB(instance.DBConnection);
            return true;
        }
        /// <summary>
        /// 点名,コードの更新
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="tsRawData"></param>
        /// <param name="pointName"></param>
        /// <param name="code"></param>
        /// <returns>点名,コードに変更があった場合はtrue</returns>
        internal static bool UpdateToDB_PointName(BaseDataCenter instance, DbTSRawData tsRawData, string pointName, string code)
        {
            // A change in either the name or the code rewrites both on the point-name record; both
            // checks use ordinal string inequality.
            bool updateFlag = false;
            //点名コントロール情報の取得
            var pointCtrl = DbPointNameControl.SearchDB(instance.DBConnection, tsRawData.PointID);
            //点名,コードに変更がある場合
            if (pointName != pointCtrl.PointName || code != pointCtrl.FCode)
            {
                //点名,コードの変更
                pointCtrl.PointName = pointName;
                pointCtrl.FCode = code;
                pointCtrl.UpdateToDB(instance.DBConnection);
                //座標データの取得
                var coord = tsRawData.CoordID.HasValue ? DbCoordinate.SearchDB(instance.DBConnection, tsRawData.CoordID.Value) : null;
                if (coord != null)
                {
                    coord.PointCtrl.PointName = pointName;
                    coord.PointCtrl.FCode = code;
                    //グローバルリスト更新
                    CoordinateControl.UpdateGlobalList(instance, coord);
                }
                updateFlag = true;
            }
            return updateFlag;
        }
        /// <summary>
        /// 備考の更新
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsecCdMsrPnt"></param>
        /// <param name="note"></param>
        /// <returns>備考に変更があった場合はtrue</returns>
        private static bool UpdateToDB_Note(BaseDataCenter instance, DbXSecCoordMeasurePnt xsecCdMsrPnt, string note)
        {
            bool updateFlag = false;
            // Ordinal string inequality is used, so a null note and an empty note count as
            // different and cause a write.
            if (note != xsecCdMsrPnt.Note)
            {
                //備考の変更
                xsecCdMsrPnt.Note = note;
                xsecCdMsrPnt.UpdateToDB(instance.DBConnection);
                updateFlag = true;
            }
            return updateFlag;
        }
        #endregion
        #region AddToDB_NewCoordData関数：横断座標計測情報を追加
        /// <summary>
        /// 横断座標計測情報を追加
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="coordinate">座標データ</param>
        /// <param name="tsRawData">RawData</param>
        /// <param name="note">備考</param>
        /// <remarks>座標計算後に使用。TSRawDataにステーションIDが入っていることが前提となる。
        /// 番号の採番などを回避して登録するのに主に使用される。</remarks>
        public static void AddToDB_NewCoordData(BaseDataCenter instance, SurveyCoordinate coordinate, TSRawData tsRawData, string note)
        {
            try
            {

                instance.DBConnection.BeginTransaction();

                //座標を登録
                coordinate.Type = 640;
                // The coordinate is stored with the fixed type set just above and with the
                // cross-section measurement function as its recorded function.
                coordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.XSecCoordMeasure;
                CoordinateControl.AddToDB_Coordinate(instance, coordinate);

                // coordinate.CoordID as it reads after AddToDB_Coordinate is used both for the
                // observation's link and for the lookup below.
                tsRawData.CoordID = coordinate.CoordID;

                //座標IDから座標を取得し、点名IDを観測情報にセットする
                var coord = DbCoordinate.SearchDB(instance.DBConnection, coordinate.CoordID);
                // The observation takes its point-name ID from the stored coordinate so both refer
                // to the same point record.
                tsRawData.PointID = coord.PointCtrl.PointID;
                //観測情報を登録
                RawDataControl.AddToDB_TSRawData(instance, tsRawData);
                //関連情報を登録
                AddToDB_XSecCoordMsrPnt(instance, note, tsRawData.TSRawID);

                // The coordinate, the observation and the link record are committed together, or
                // the catches roll all three back.
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Exceptions other than DCException become ErrorAddToDB after rollback.
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }
        /// <summary>
        /// 横断座標計測情報を追加(DB)
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="note">備考</param>
        /// <param name="tsRawID"></param>
        private static void AddToDB_XSecCoordMsrPnt(BaseDataCenter instance, string note, int tsRawID)
        {
            // The link record holds only the note and the observation ID; GetDbTSRawData and the
            // delete path reach the observation through this TSRawID. Callers run it inside their
            // own transaction.
            DbXSecCoordMeasurePnt xsecCdMsrPnt = new DbXSecCoordMeasurePnt();
            xsecCdMsrPnt.Note = note;
            xsecCdMsrPnt.TSRawID = tsRawID;
            xsecCdMsrPnt.AddToDB(instance.DBConnection);
        }
        #endregion
        #region AddToDB_NewRawData関数：追加指示された横断座標キャプチャデータを追加
        /// <summary>
        /// 追加指示された横断座標キャプチャデータを追加
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="tsRawData">RawData</param>
        /// <param name="note">備考</param>
        public static void AddToDB_NewRawData(BaseDataCenter instance, TSRawData tsRawData, string note)
        {
            try
            {
                // No coordinate is created on this path: the point name is added first, then the
                // observation, and the link record last from the observation's TSRawID.
                instance.DBConnection.BeginTransaction();

                // 点名情報を追加
                RawDataControl.AddToDB_PointName(instance, tsRawData);
                // 測定値の保存
                RawDataControl.AddToDB_TSRawData(instance, tsRawData);
                // 横断座標計測情報を追加
                AddToDB_XSecCoordMsrPnt(instance, note, tsRawData.TSRawID);

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Exceptions other than DCException become ErrorAddToDB after rollback.
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }
        #endregion
        #region GetRawData関数：横断座標計測情報の取得
        /// <summary>
        /// 横断座標計測情報の取得
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="id">ID</param>
        /// <param name="note">備考</param>
        /// <returns>TSRawData</returns>
        public static TSRawData GetRawData(BaseDataCenter instance, Int32 id, out string note)
        {
            // A missing record gives null here, and GetDbTSRawData then throws while reading its
            // TSRawID.
            var xsecCdMsrPnt = GetDbXSecCoordMeasurePnt(instance, id, out note);
            DbTSRawData tsRawData = GetDbTSRawData(instance, xsecCdMsrPnt);
            TSRawData raw = RawDataControl.ConvertToDc(instance, tsRawData);
            //点名コントロール情報の取得
            var pointCtrl = DbPointNameControl.SearchDB(instance.DBConnection, tsRawData.PointID);
            // PointCode is replaced with the point record's FCode only when that record is found;
            // otherwise it keeps the value set by ConvertToDc.
            if (pointCtrl != null)
            {
                raw.PointCode = pointCtrl.FCode;
            }

            return raw;
        }
        /// <summary>
        /// DBから対象の横断座標計測情報を取得する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        private static DbXSecCoordMeasurePnt GetDbXSecCoordMeasurePnt(BaseDataCenter instance, Int32 id, out string note)
        {
            // When nothing matches the id, the out note is set to string.Empty and null is
            // returned, so callers must handle null.
            DbXSecCoordMeasurePnt xsecCdMsrPnt = DbXSecCoordMeasurePnt.SearchDB(instance.DBConnection, id);
            if (xsecCdMsrPnt == null)
            {
                note = string.Empty;
                return null;
            }
            note = xsecCdMsrPnt.Note;
            return xsecCdMsrPnt;
        }
        /// <summary>
        /// DBからTSRawDataを取得する
        /// </summary>
        /// <param name="xsecCdMsrPnt"></param>
        /// <returns></returns>
        private static DbTSRawData GetDbTSRawData(BaseDataCenter instance, DbXSecCoordMeasurePnt xsecCdMsrPnt)
        {
            // Reading .Value throws when the link record has no TSRawID, and a null record throws
            // before that.
            return DbTSRawData.SearchDB(instance.DBConnection, xsecCdMsrPnt.TSRawID.Value);
        }
        #endregion
        #region Delete_XSecCoordMeasurePnt関数：横断座標計測情報の削除
        /// <summary>
        /// 横断座標計測情報の削除
        /// </summary>
        /// <param name="xsecCdMsrPntID">ID</param>
        public static void Delete_XSecCoordMeasurePnt(BaseDataCenter instance, Int32 xsecCdMsrPntID)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                // A record is expected to exist; if the lookup returns null, the delete call
                // throws and the general catch reports ErrorDeleteToDB after rollback.
                var xsecCdMsrPnt = DbXSecCoordMeasurePnt.SearchDB(instance.DBConnection, xsecCdMsrPntID);

                //横断座標計測点情報の削除
                xsecCdMsrPnt.DeleteFromDB(instance.DBConnection);

                //観測点情報、座標情報の削除
                int? tsRawID = xsecCdMsrPnt.TSRawID;
                // The link record is removed first; the observation and its coordinate are removed
                // only when the link carries a TSRawID.
                if (tsRawID.HasValue)
                {
                    DbTSRawData tsRawData = DbTSRawData.SearchDB(instance.DBConnection, tsRawID.Value);
                    // Only the flag passed to DeleteFromDB depends on whether the observation's
                    // StationID equals the current station's StationID.
                    if(tsRawData.StationID == instance.CurrentStation.StationID)
                    {
                        //観測がステーションに属する場合は削除
                        tsRawData.DeleteFromDB(instance.DBConnection, false);
                    }
                    else
                    {
                        //観測がステーションに属さない場合は追加観測
                        tsRawData.DeleteFromDB(instance.DBConnection, true);
                    }
                    // 座標の削除
                    int? coordID = tsRawData.CoordID;
                    if (coordID.HasValue)
                    {
                        // The coordinate is taken out of the global list and then deleted from the
                        // database, only when the observation carries a CoordID.
                        CoordinateControl.RemoveFromGlobalList(instance, coordID.Value);
                        DbCoordinate.DeleteFromDB(instance.DBConnection, coordID.Value);
                    }
                }
                // All deletions commit together, so a failure at any step rolls back the link,
                // observation and coordinate deletions alike.
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Exceptions other than DCException become ErrorDeleteToDB after rollback.
                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }
        #endregion
    }
}
