/*
 * Keeps the coordinate database and the in-memory coordinate lists in step. It converts between
 * the screen-side SurveyCoordinate and the database records, and it saves, updates and deletes
 * those records through the DBConnection held by a BaseDataCenter. Each change is then mirrored
 * into the matching list of instance.CoordinateControlList, which also draws the points. New and
 * changed data pass through SetToDbCoordinate and AddToGlobalList. Deletions go through
 * RemoveControlData, RemoveSurveyData and RemoveDbStakeOutData before the Coordinates row itself
 * is removed, and RemoveFromGlobalList clears both the lists and the drawn entities. Point types
 * are bit masks tested with CheckPointTypeT, name searches merge typed and untyped (PointType 0)
 * results, and multi-step deletes and stakeout records each run inside one transaction that is
 * rolled back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Mixes static helpers, which take the BaseDataCenter explicitly, with a few instance wrappers
    /// that use the one passed to the constructor.
    /// </summary>
    public class CoordinateControl
    {
        // プロパティ
        protected BaseDataCenter m_Instance;

        // 定数

        /// <summary>
        /// ポイント属性すべて(1,2,4,8,16,32,64,256)
        /// </summary>
        internal const int PointTypeAll = PointTypeT.ControlPoint
            | PointTypeT.BenchMarkPoint
            | PointTypeT.ElementPoint
            | PointTypeT.IntersectionPoint
            | PointTypeT.IntermediatePoint
            | PointTypeT.MeasurePoint
            | PointTypeT.StakeoutPoint
            | PointTypeT.CalculatedPoint;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CoordinateControl(BaseDataCenter instance)
        {
            // Only the instance search methods read m_Instance; the static methods work solely on
            // the instance argument they are given.
            m_Instance = instance;
        }

        /// <summary>
        /// DBに座標を保存し、SurveyCoordinateに情報を登録して返却する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        public static DbCoordinate AddToDB_Coordinate(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbCoordinate dbc;

            // ConvertToSetDbCoordinate builds a new record with no CoordID yet, and with a RecDate
            // that is either the coordinate's TimeStamp or the current UTC time.
            dbc = ConvertToSetDbCoordinate(coord);

            // The internal overload saves the row and then files it in the global list for its
            // type; CoordID is read only afterwards, so it is the value present after the save.
            AddToDB_Coordinate(instance, dbc);

            // SurveyCoordinateにDBのIDを記録しておく
            coord.CoordID = dbc.CoordID;
            // SurveyCoordinate,DbCoordinateのRecDateを見て、同期取れているか判断
            // 万が一、等でリネーム検索できない場合を考慮し、二重クリックの回避を試みる
            coord.TimeStamp = dbc.RecDate.Value;
            // アプリ稼動中、はずっとデータがあるので残しておく
            return dbc;
        }

        /// <summary>
        /// Saves before listing, so the record already holds its database CoordID when it is added
        /// and drawn; RemoveFromGlobalList later finds list entries by that CoordID.
        /// </summary>
        internal static void AddToDB_Coordinate(BaseDataCenter instance, DbCoordinate coord)
        {
            // DBに保存
            coord.AddToDB(instance.DBConnection);
            // グローバルリストにこのデータを追加する
            AddToGlobalList(instance, coord);
        }

        /// <summary>
        /// Same save-then-list sequence as AddToDB_Coordinate, but through DbBenchMark; the
        /// PointType held by the saved benchmark is written back to coord.Type together with the
        /// CoordID, and TimeStamp is left unchanged.
        /// </summary>
        public static void AddToDB_BenchMark(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            DbBenchMark bechMark = new DbBenchMark(ConvertToSetDbCoordinate(coord));
            bechMark.ClassName = className;
            // DBに保存
            bechMark.AddToDB(instance.DBConnection);
            // SurveyCoordinateにDBのIDを記録しておく
            coord.Type = bechMark.PointType;
            coord.CoordID = bechMark.CoordID;
            // グローバルリストにこのデータを追加する
            AddToGlobalList(instance, bechMark);
        }

        /// <summary>
        /// Control-point twin of AddToDB_BenchMark: className is stored on the DbControlPoint, and
        /// the DbControlPoint overload of AddToGlobalList files the entry in ListCP.
        /// </summary>
        public static void AddToDB_ControlPoint(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            DbControlPoint cp = new DbControlPoint(ConvertToSetDbCoordinate(coord));
            cp.ClassName = className;
            // DBに保存
            cp.AddToDB(instance.DBConnection);
            // SurveyCoordinateにDBのIDを記録しておく
            coord.Type = cp.PointType;
            coord.CoordID = cp.CoordID;
            // グローバルリストにこのデータを追加する
            AddToGlobalList(instance, cp);
        }

        /// <summary>
        /// DBに座標を保存する。
        /// すでに保存済みの場合は更新。
        /// まだ保存されてない場合は新規作成。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordinate"></param>
        public static void RecordToDB_Coordinate(BaseDataCenter instance, SurveyCoordinate coordinate)
        {
            // A CoordID of 0 marks a coordinate that was never saved; AddToDB_Coordinate writes
            // the new ID back, so a second call with the same object takes the update branch.
            if (coordinate.CoordID == 0)
            {
                AddToDB_Coordinate(instance, coordinate);
            }
            else
            {
                // When no Coordinates row has this ID, UpdateToDB_Coordinate writes nothing.
                UpdateToDB_Coordinate(instance, coordinate);
            }
        }

        /// <summary>
        /// DBから座標を削除する。
        /// 機能から記録された対象は、機能側でしか削除しない。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordID"></param>
        public static void DeleteCoordinate(BaseDataCenter instance, int coordID)
        {
            // Everything from the first delete to the commit runs in one transaction. Any
            // exception shows the delete-error message box and rolls back, and it is not passed
            // on, so the void return looks the same on failure as on success.
            try
            {
                // The record is loaded before the transaction opens, and its PointType decides
                // which of the removal helpers below run.
                DbCoordinate cd = DbCoordinate.SearchDB(instance.DBConnection, coordID);

                instance.DBConnection.BeginTransaction();

                // 座標の種類毎に削除できるものを削除する。
                // 座標管理から記録された座標を削除可能にする場合は、それぞれのDBの関連データの削除も行う必要がある。
                // ※Road系はさらに別スレッド並列して削除、hit記録、線形図の再描画、の必要がある。
                RemoveControlData(instance, coordID, cd);

                // 記録データを持つ場合
                bool isStaUseCoord = false;
                // The measured and stakeout flags are tested separately, so a coordinate carrying
                // both runs both helpers. Either one marks the point as used by a recording
                // function, which leaves the final Coordinates delete to those helpers.
                if (CheckPointTypeT(cd, PointTypeT.MeasurePoint))
                {
                    RemoveSurveyData(instance, coordID, cd);
                    isStaUseCoord = true;
                }
                // SO計算値
                if (CheckPointTypeT(cd, PointTypeT.StakeoutPoint))
                {
                    RemoveDbStakeOutData(instance, coordID, cd);
                    isStaUseCoord = true;
                }

                // 機能から記録された座標は、機能側で削除する。
                if (!isStaUseCoord)
                {
                    // 座標管理から手入力で記録されたデータは、Coordinatesから削除して終了。
                    DbCoordinateDeleteFromDB(instance, coordID, cd);
                }

                // The commit also covers the case where RemoveSurveyData only hid the point by
                // adding InvisiblePoint instead of deleting it.
                instance.DBConnection.CommitTransaction();

            }
            catch (Exception)
            {
                MesBox.Show(Properties.Resources.DCExceptionMes_ErrorDeleteToDB, System.Windows.Forms.MessageBoxIcon.Hand);
                // Rolling back undoes database changes only; entries already taken out of the
                // global lists and the drawing are not put back.
                instance.DBConnection.RollBackTransaction();
            }
        }

        // 座標管理からDB削除する座標
        // ※ロック解除用の座標管理特殊対応
        private static void RemoveControlData(BaseDataCenter instance, int coordID, DbCoordBase cd)
        {
            // 制御点
            if ((cd.PointType & PointTypeT.ControlPoint) > 0)
            {
                // The branches form an else-if chain in the order control, benchmark, element,
                // intermediate, so only the first matching flag is handled. Control points and
                // benchmarks lose only their own table row and leave the Coordinates row to the
                // caller, while element and intermediate points also delete the Coordinates row
                // here.
                DbControlPoint cp = DbControlPoint.SearchDB(instance.DBConnection, coordID);
                if (cp != null)
                {
                    DbControlPoint.DeleteFromDB(instance.DBConnection, cp.ControlPointID, false);
                }
                RemoveFromGlobalList(instance, cp);
            }
            // 水準点
            else if ((cd.PointType & PointTypeT.BenchMarkPoint) > 0)
            {
                DbBenchMark bm = DbBenchMark.SearchDB(instance.DBConnection, coordID);
                if (bm != null)
                {
                    bm.DeleteFromDB(instance.DBConnection);
                }
                RemoveFromGlobalList(instance, bm);
            }
            // エレメント
            else if ((cd.PointType & PointTypeT.ElementPoint) > 0)
            {
                DbElementPnt el = DbElementPnt.SearchDB(instance.DBConnection, coordID);
                if (el != null)
                {
                    // The element record is deleted by coordID, while the control point above is
                    // deleted by its own ControlPointID.
                    DbElementPnt.DeleteFromDB(instance.DBConnection, coordID, true);
                }
                RemoveFromGlobalList(instance, el);
                DbCoordinateDeleteFromDB(instance, coordID, cd);
            }
            // 中間点
            else if ((cd.PointType & PointTypeT.IntermediatePoint) > 0)
            {
                DbIntermediatePnt imPnt = DbIntermediatePnt.SearchDB(instance.DBConnection, coordID);
                if (imPnt != null)
                {
                    imPnt.DeleteFromDB(instance.DBConnection);
                }
                RemoveFromGlobalList(instance, imPnt);
                DbCoordinateDeleteFromDB(instance, coordID, cd);
            }
        }

        // SurveyData削除
        private static void RemoveSurveyData(BaseDataCenter instance, int coordID, DbCoordBase cd)
        {
            // 1. 計測
            List<DbTSRawData> tsLst = DbTSRawData.SearchDbByCoordID(instance.DBConnection, coordID);
            // Total-station raw records take precedence; the DbImpRawData records are examined
            // only when the coordinate has no DbTSRawData.
            if (tsLst != null && tsLst.Count > 0)
            {
                // 複数観測の内、自局観測 もしくは 他局観測　はどちらか1つ
                //（同一局に複数観測する場合は、計算値と自局観測の２つ記録される）
                // ただし、他局に自局観測のみ記録された場合、他局の値が前局に記録されるので、
                // 他局観測の検索値が複数件になる可能性もある。
                foreach (DbTSRawData ts in tsLst)
                {
                    // 2. EDM計測
                    DbBasicMeasurePnt bsmPnt = DbBasicMeasurePnt.SearchDbByTSRawID(instance.DBConnection, ts.TSRawID);
                    // Each raw record is matched against the linked measurement kinds in a fixed
                    // order (EDM, height, X-Sec, station reference, X measurement), and the first
                    // one found decides the action; continue skips the rest. The deleting kinds
                    // remove the measurement record, then the station data through
                    // RemoveStationData, then the Coordinates row.
                    if (bsmPnt != null)
                    {
                        bsmPnt.DeleteFromDB(instance.DBConnection);
                        RemoveStationData(instance, ts);
                        DbCoordinateDeleteFromDB(instance, coordID, cd);
                        continue;
                    }

                    // 3. 高さ計測
                    DbFormControlMeasurePnt fcPnt = DbFormControlMeasurePnt.SearchDbByTSRawID(instance.DBConnection, ts.TSRawID);
                    // A height-measurement link keeps every row and only ORs InvisiblePoint into
                    // the type. The coordinate is saved hidden and dropped from the in-memory
                    // lists, and because the caller marks the point as used, its Coordinates row
                    // survives the delete.
                    if (fcPnt != null)
                    {
                        cd.PointType = (cd.PointType | PointTypeT.InvisiblePoint);
                        cd.UpdateToDB(instance.DBConnection);
                        RemoveFromGlobalList(instance, cd);
                        continue;
                    }

                    // 4. X-Sec
                    DbXSecCoordMeasurePnt xsCr = DbXSecCoordMeasurePnt.SearchDbByTSRawID(instance.DBConnection, ts.TSRawID);
                    if (xsCr != null)
                    {
                        xsCr.DeleteFromDB(instance.DBConnection);
                        RemoveStationData(instance, ts);
                        DbCoordinateDeleteFromDB(instance, coordID, cd);
                        continue;
                    }

                    // 5. ステーション座標
                    DbStationRefPnt stFixPnt = DbStationRefPnt.SearchDbByTSRawID(instance.DBConnection, ts.TSRawID);
                    if (stFixPnt != null)
                    {
                        stFixPnt.DeleteFromDB(instance.DBConnection);
                        RemoveStationData(instance, ts);
                        DbCoordinateDeleteFromDB(instance, coordID, cd);
                        continue;
                    }

                    // 6. X計測
                    DbXMeasurePnt xPnt = DbXMeasurePnt.SearchDbByTSRawID(instance.DBConnection, ts.TSRawID);
                    if (xPnt != null)
                    {
                        xPnt.DeleteFromDB(instance.DBConnection);
                        RemoveStationData(instance, ts);
                        DbCoordinateDeleteFromDB(instance, coordID, cd);
                        continue;
                    }

                    // A raw record with none of the linked kinds still has its station data and
                    // the coordinate removed.
                    RemoveStationData(instance, ts);
                    DbCoordinateDeleteFromDB(instance, coordID, cd);
                }
            }
            else
            {
                // 7. 高さ計測(RL系)
                List<DbImpRawData> impRawData_list = DbImpRawData.SearchDbByCoordID(instance.DBConnection, coordID);
                // Each DbImpRawData record hides the coordinate the same way as the height branch
                // above. The only difference is what is deleted first: the related
                // height-measurement data when a DbFormControlMeasurePnt is linked, otherwise the
                // raw record itself. When neither list has entries nothing changes, and the caller
                // still skips the Coordinates delete.
                if (impRawData_list != null && impRawData_list.Count > 0)
                {
                    foreach (DbImpRawData impRawData in impRawData_list)
                    {
                        DbFormControlMeasurePnt fcPnt = DbFormControlMeasurePnt.SearchDbByImpRawID(instance.DBConnection, impRawData.ImpRawID);
                        if (fcPnt != null)
                        {
                            // RoadLink計測は高さ特殊扱い
                            DbFormControlMeasurePnt.DeleteRelatedDataFromDB(instance.DBConnection, fcPnt.FCMsrPntID, true);
                            // cd is the caller's object, so the added InvisiblePoint bit is also
                            // seen by the caller's later checks on the same record.
                            cd.PointType = (cd.PointType | PointTypeT.InvisiblePoint);
                            cd.UpdateToDB(instance.DBConnection);
                            RemoveFromGlobalList(instance, cd);
                        }
                        else
                        {
                            impRawData.DeleteFromDB(instance.DBConnection);
                            cd.PointType = (cd.PointType | PointTypeT.InvisiblePoint);
                            cd.UpdateToDB(instance.DBConnection);
                            RemoveFromGlobalList(instance, cd);
                        }
                    }
                }
            }
        }

        // 観測のステーションデータを削除する。（現局以外は残す、現局のみ削除する）
        private static void RemoveStationData(BaseDataCenter instance, DbTSRawData tsRaw)
        {
            // 同一局に複数観測すると、同じ観測IDが複数記録される。
            // UI側で削除される回数分、SQLで削除が走るが、
            //「放射●」のようなコード番号は、他測点で使われる可能性があるので、
            // TSRawDataのFixed値は、この時点では削除を許可しない。
            if (tsRaw.StationID == instance.CurrentStation.StationID)
            {
                // The branch depends on instance.CurrentStation at the time of deletion, so the
                // same raw record is deleted with a different flag depending on which station is
                // current.
                tsRaw.DeleteFromDB(instance.DBConnection, false);
            }
            else
            {
                tsRaw.DeleteFromDB(instance.DBConnection, true);
            }
        }

        // Coordinates削除
        private static void DbCoordinateDeleteFromDB(BaseDataCenter instance, int coordID, DbCoordBase cd)
        {
            // A null cd does nothing. Otherwise the row is deleted from the database first, and
            // then RemoveFromGlobalList clears the list entries and drawn point entities for
            // cd.CoordID.
            if (cd != null)
            {
                cd.DeleteFromDB(instance.DBConnection);
                RemoveFromGlobalList(instance, cd);
            }
        }

        // 杭打支援の削除
        private static void RemoveDbStakeOutData(BaseDataCenter instance, int coordID, DbCoordBase cd)
        {
            // The lookup uses cd.CoordID. If no stakeout row is linked, nothing is deleted, and
            // because the caller has already marked the point as used, the coordinate stays.
            DbStakeOut so = DbStakeOut.SearchDbByCoordID(instance.DBConnection, cd.CoordID);
            if (so != null)
            {
                // SO-Info
                List<DbSoCoordItemInfo> soInfoLst = DbSoCoordItemInfo.SearchDbBySO_ID(instance.DBConnection, so.SO_ID);
                if (soInfoLst != null && soInfoLst.Count > 0)
                {
                    foreach (DbSoCoordItemInfo soInfo in soInfoLst)
                    {
                        // Quality-info rows that refer to this stakeout are kept but detached by
                        // clearing SO_ID before the stakeout row goes, so GetSOCoordinate later
                        // finds no SO_ID on them.
                        soInfo.SO_ID = null;
                        soInfo.UpdateToDB(instance.DBConnection);
                    }
                }

                // 対空片削除
                DbStakeOut.DeleteFromDB(instance.DBConnection, so.SO_ID);

                // ステーション削除
                List<DbTSRawData> tsLst = DbTSRawData.SearchDbByCoordID(instance.DBConnection, cd.CoordID);
                // Station data is removed for every TS raw record of the coordinate before the
                // coordinate itself is deleted.
                foreach (DbTSRawData ts in tsLst)
                {
                    RemoveStationData(instance, ts);
                }

                DbCoordinateDeleteFromDB(instance, coordID, cd);
            }
        }

        /// <summary>
        /// Polled after each coordinate deleted outright in DeleteCoordinates; returning true ends
        /// the loop, and the work done so far is still committed.
        /// </summary>
        public delegate bool ProgressReportCanceledDelegate();

        /// <summary>
        /// DeleteCoordinates computes both percentages from the count of coordinates deleted
        /// outright and always passes timerEnable as false.
        /// </summary>
        public delegate void ProgressReportDelegate(int percentProgress, int percentNext, bool timerEnable);

        /// <summary>
        /// 複数座標の削除。
        /// 座標管理画面以外での座標削除時に使用。
        /// </summary>
        /// <param name="list">削除座標</param>
        /// <param name="progressReport">ユーザーにプログレスダイアログが表示される</param>
        ///     引数percentProgress(表示時のプログレスパーセント)  
        ///     引数percentNext(非表示時のプログレスパーセント)
        ///     引数timerEnable(時間表示付きのプログレスバーを使用する場合は、
        ///     最初の実装で使われる可能性のあるすべてのデリゲートが1回は呼ばれている必要があるため、タイマーのエンターをtrueにしてください)
        /// <param name="progressReportCanceled">ユーザーのキャンセル処理を受け取る、trueでキャンセル開始(削除処理を中止する)</param>
        public static void DeleteCoordinates(BaseDataCenter instance, List<DbCoordBase> list
            , ProgressReportDelegate progressReport, ProgressReportCanceledDelegate progressReportCanceled)
        {
            // The whole batch runs in one transaction, so a failure on any coordinate rolls back
            // the entire batch, shows the delete-error box and swallows the exception. A null list
            // commits an empty transaction.
            try
            {
                instance.DBConnection.BeginTransaction();

                if (list != null)
                {
                    // 存在をチェックしていない。
                    int progressCount = 0;
                    // Each entry goes through the same three-step removal as DeleteCoordinate, but
                    // uses the passed object's PointType directly instead of re-reading the record
                    // from the database.
                    foreach (DbCoordBase _cd in list)
                    {
                        int coordID = _cd.CoordID;
                        // 座標管理から削除できるものを削除する。
                        // 座標管理から記録された座標を削除可能にする場合は、それぞれのDBの関連データの削除も行う必要がある。
                        RemoveControlData(instance, coordID, _cd);

                        // 記録データを持つ場合
                        bool isStaUseCoord = false;
                        if (CheckPointTypeT(_cd, PointTypeT.MeasurePoint))
                        {
                            RemoveSurveyData(instance, coordID, _cd);
                            isStaUseCoord = true;
                        }
                        // SO
                        if (CheckPointTypeT(_cd, PointTypeT.StakeoutPoint))
                        {
                            RemoveDbStakeOutData(instance, coordID, _cd);
                            isStaUseCoord = true;
                        }

                        // 計測や杭打支援に利用されていない座標を削除する。
                        if (!isStaUseCoord)
                        {
                            DbCoordinateDeleteFromDB(instance, coordID, _cd);

                            // Only coordinates deleted outright are counted, so points handled by
                            // the measurement or stakeout helpers advance neither the progress nor
                            // the cancel check. Example with 4 entries, all deleted outright:
                            // after the first, percentProgress = 100*1/4 = 25 and percentNext =
                            // 100*2/4 = 50; after the last, 100 and 125.
                            progressCount++;

                            // ●プログレス：DB削除：期限付きプログレス
                            if (progressReport != null)
                            {
                                // 表示時　開始値；０％ ～　終了値　100％
                                int percentProgress = 100 * progressCount / list.Count;
                                // 非表示時;0% ～ 100%
                                int percentNext = 100 * (progressCount + 1) / list.Count;

                                progressReport(percentProgress, percentNext, false);
                            }
                            // ●プログレスキャンセル：DB削除：期限付きプログレス            
                            if (progressReportCanceled != null && progressReportCanceled())
                            {
                                // Breaking out still reaches CommitTransaction, so coordinates
                                // deleted before the cancel stay deleted.
                                break;
                            }

                        }
                    }
                }

                instance.DBConnection.CommitTransaction();

            }
            catch (Exception)
            {
                MesBox.Show(Properties.Resources.DCExceptionMes_ErrorDeleteToDB, System.Windows.Forms.MessageBoxIcon.Hand);
                instance.DBConnection.RollBackTransaction();
            }
        }

        /// <summary>
        /// Gives the reason a coordinate cannot be removed; CheckRemovableSelectedData reports
        /// exactly one value, even though the numbers could be combined as bits.
        /// </summary>
        public enum NotRemovableType
        {
            Enabled = 0x000,
            Design = 0x001,
            Road = 0x002,
        }

        /// <summary>
        /// 選択行の
        /// 設計座標の削除チェック、道路を含む座標の削除チェックを行う。
        /// ※削除不可のものが一つでもあれば削除バイフィングを不可にする
        /// </summary>
        /// <param name="coordID"></param>
        /// <returns></returns>
        public static bool CheckRemovableSelectedData(BaseDataCenter instance, int coordID, out NotRemovableType type)
        {
            // Loads the Coordinates row by ID and delegates to the overload below, so the stored
            // PointType and DataSource decide the answer.
            return CheckRemovableSelectedData(DbCoordinate.SearchDB(instance.DBConnection, coordID), out type);
        }


        /// <summary>
        /// The checks run in order, design source first and then the road-alignment types (element,
        /// intermediate, intersection), so a design element point reports Design. Any other
        /// coordinate is removable, including measured and stakeout points.
        /// </summary>
        public static bool CheckRemovableSelectedData(DbCoordBase coord, out NotRemovableType type)
        {
            // 設計座標
            if (coord.DataSource == DataSource.Design)
            {
                type = NotRemovableType.Design;
                return false;
            }
            // 道路関係
            else if (CheckPointTypeT(coord, PointTypeT.ElementPoint)
                || CheckPointTypeT(coord, PointTypeT.IntermediatePoint)
                || CheckPointTypeT(coord, PointTypeT.IntersectionPoint))
            {
                type = NotRemovableType.Road;
                return false;
            }

            // 削除可能
            type = NotRemovableType.Enabled;
            return true;
        }


        /// <summary>
        /// DBの座標情報を保存する。メソッドの種類はControlPointからCoordinatesへ。
        /// 最後にグローバルリストの情報を更新する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        public static void UpdateToDB_ControlPointToCoordinate(BaseDataCenter instance, SurveyCoordinate coord)
        {
            // Acts only when the point is currently a control point; otherwise nothing changes.
            // The list entry is removed while cp still has its control type, then the
            // control-point row is deleted and the Coordinates row is rewritten from coord.
            // coord.Type becomes the stored type and decides which list UpdateToDB_Coordinate
            // files the point in.
            DbControlPoint cp = DbControlPoint.SearchDB(instance.DBConnection, coord.CoordID);
            if (cp != null)
            {
                //グローバルリストから削除する。
                RemoveFromGlobalList(instance, cp);
                // 制御テーブルから削除する。
                DbControlPoint.DeleteFromDB(instance.DBConnection, cp.ControlPointID, false);
                // 座標テーブルから更新する。
                UpdateToDB_Coordinate(instance, coord);
            }
        }

        /// <summary>
        /// Benchmark counterpart of UpdateToDB_ControlPointToCoordinate; the benchmark row is
        /// deleted by its BenchMarkID.
        /// </summary>
        public static void UpdateToDB_BenchMarkToCoordinate(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbBenchMark bm = DbBenchMark.SearchDB(instance.DBConnection, coord.CoordID);
            if (bm != null)
            {
                //グローバルリストから削除する。
                RemoveFromGlobalList(instance, bm);
                // データベースから削除する。
                DbBenchMark.DeleteFromDB(instance.DBConnection, bm.BenchMarkID, false);
                // 座標テーブルから更新する。
                UpdateToDB_Coordinate(instance, coord);
            }
        }

        /// <summary>
        /// DBの座標情報を保存する。
        /// メソッドの種類はCoordinatesからControlPointへ変更。
        /// 最後にグローバルリストの情報を更新する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        public static void UpdateToDB_ControlPoint(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            // Updates the existing control point in place from coord and keeps its CoordID;
            // PointType and RecDate are not copied, and the global lists and drawing are left as
            // they are. coord.CoordID must belong to an existing control point.
            DbControlPoint cp = DbControlPoint.SearchDB(instance.DBConnection, coord.CoordID);
            cp.ClassName = className;
            cp.CoordValue = coord.Coordinate;
            cp.DataSource = (DataSource)coord.DataSource;
            cp.RecordedFunction = (RecordedFunction)coord.RecordedFunction;
            cp.Note = coord.Note;
            cp.PointCtrl.PointName = coord.PointName;
            cp.PointCtrl.FCode = coord.PointCode;
            // 座標テーブルから更新する。
            cp.UpdateToDB(instance.DBConnection);

        }

        /// <summary>
        /// Benchmark counterpart of UpdateToDB_ControlPoint, with the same requirement that a
        /// benchmark row exists for coord.CoordID.
        /// </summary>
        public static void UpdateToDB_BenchMark(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            DbBenchMark bm = DbBenchMark.SearchDB(instance.DBConnection, coord.CoordID);
            bm.ClassName = className;
            bm.CoordValue = coord.Coordinate;
            bm.DataSource = (DataSource)coord.DataSource;
            bm.RecordedFunction = (RecordedFunction)coord.RecordedFunction;
            bm.Note = coord.Note;
            bm.PointCtrl.PointName = coord.PointName;
            bm.PointCtrl.FCode = coord.PointCode;
            // 座標テーブルから更新する。
            bm.UpdateToDB(instance.DBConnection);
        }

        /// <summary>
        /// ConvertToDbCoordinate reloads the Coordinates row and overwrites it in memory with
        /// coord's values, Type included, before the list removal looks at it. The DbControlPoint
        /// built from that record is stored through AddToDB and filed in ListCP.
        /// </summary>
        public static void UpdateToDB_CoordinateToControlPoint(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            // Coordinateを取得
            DbCoordinate dbCoord = ConvertToDbCoordinate(instance, coord, coord.CoordID);
            // グローバルリストから削除する。
            RemoveFromGlobalList(instance, dbCoord);
            // ControlPointへ追加する。
            DbControlPoint cp = new DbControlPoint(dbCoord);
            cp.ClassName = className;
            cp.AddToDB(instance.DBConnection);
            // グローバルリストにこのデータを追加する
            AddToGlobalList(instance, cp);
        }

        /// <summary>
        /// Benchmark counterpart of UpdateToDB_CoordinateToControlPoint; the result is stored
        /// through DbBenchMark and filed in ListBM.
        /// </summary>
        public static void UpdateToDB_CoordinateToBenchMark(BaseDataCenter instance, SurveyCoordinate coord, string className)
        {
            // Coordinateを取得
            DbCoordinate dbCoord = ConvertToDbCoordinate(instance, coord, coord.CoordID);
            // グローバルリストから削除する。
            RemoveFromGlobalList(instance, dbCoord);
            // ControlPointへ追加する。
            DbBenchMark bm = new DbBenchMark(dbCoord);
            bm.ClassName = className;
            bm.AddToDB(instance.DBConnection);
            AddToGlobalList(instance, bm);
        }

        /// <summary>
        /// DbCoordinateの更新。
        /// グローバルリストも更新される。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static DbCoordinate UpdateToDB_Coordinate(BaseDataCenter instance, SurveyCoordinate coord)
        {
            // Returns null, writing nothing, when no row has coord.CoordID. Otherwise every field
            // set by SetToDbCoordinate replaces the stored value, and UpdateGlobalList moves the
            // entry into the list matching its possibly new type and redraws it.
            DbCoordinate dbc = ConvertToDbCoordinate(instance, coord, coord.CoordID);

            if (dbc != null)
            {
                dbc.UpdateToDB(instance.DBConnection);
                UpdateGlobalList(instance, dbc);
            }
            return dbc;
        }

        public static bool IsSameStation(BaseDataCenter instance, int currentStationID, int coordinateID)
        {
            // Xモードの場合に、他局の計測データを使用して計測(小口径、離心)した場合、
            // 前局の観測値@東西南北で記録されてしまうが、
            // これを修正するために、東西南北は前局による記録のため認める。
            // 逆に当局の観測値@東西南北から記録された場合は、X-10のステーション計算
            //（中心あるいは偏心計測）にて半径計測時となり、左右変位を記録可能とする。
            // X計測は計算値と計測値が近接して記録されているが、
            // 前局と当局のどちらで記録されたか確認しないで使用していた。
            // 当局観測であることを確認するようにした。これにより左右変位を記録可能とした。
            List<DbTSRawData> tsList = DbTSRawData.SearchDbByCoordID(instance.DBConnection, coordinateID);
            // True when the coordinate has no TS raw records at all, or when any of them was taken
            // at currentStationID. Example: records from stations 3 and 7 give true for station 7
            // and false for station 5.
            if (tsList.Count == 0
                || tsList.Find(raw => raw.StationID == currentStationID) != null)
            {
                return true;
            }
            return false;
        }
        #region グローバルデータを更新するフラグ無しVer.（レイヤの非表示が表示されてしまう)

        /// <summary>
        /// Changes only CoordValue; the name, type and other fields of the stored control point
        /// stay as they are. The remove-then-add pair redraws the point at its new position.
        /// Returns null, with nothing saved, when coord.CoordID is not a control point.
        /// </summary>
        public static DbControlPoint UpdateToDB_OnlyCoordinate_ControlPoint(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbControlPoint dbc = DbControlPoint.SearchDB(instance.DBConnection, coord.CoordID);

            if (dbc != null)
            {
                dbc.CoordValue = coord.Coordinate;
                dbc.UpdateToDB(instance.DBConnection);
                RemoveFromGlobalList(instance, dbc);
                AddToGlobalList(instance, dbc);
            }
            return dbc;
        }

        /// <summary>
        /// Same as UpdateToDB_OnlyCoordinate_ControlPoint, for benchmarks, which are filed back
        /// into ListBM.
        /// </summary>
        public static DbBenchMark UpdateToDB_OnlyCoordinate_BenchMark(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbBenchMark dbc = DbBenchMark.SearchDB(instance.DBConnection, coord.CoordID);

            if (dbc != null)
            {
                dbc.CoordValue = coord.Coordinate;
                dbc.UpdateToDB(instance.DBConnection);
                RemoveFromGlobalList(instance, dbc);
                AddToGlobalList(instance, dbc);
            }
            return dbc;
        }

        /// <summary>
        /// Same position-only update for element points; the DbElementPnt overload files the point
        /// back into ListEM.
        /// </summary>
        public static DbElementPnt UpdateToDB_OnlyCoordinate_ElementPnt(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbElementPnt dbc = DbElementPnt.SearchDB(instance.DBConnection, coord.CoordID);
            if (dbc != null)
            {
                dbc.CoordValue = coord.Coordinate;
                dbc.UpdateToDB(instance.DBConnection);
                RemoveFromGlobalList(instance, dbc);
                AddToGlobalList(instance, dbc);
            }
            return dbc;
        }

        /// <summary>
        /// Same position-only update for intermediate points, which are filed back into ListMid.
        /// </summary>
        public static DbIntermediatePnt UpdateToDB_OnlyCoordinate_IntermediatePnt(BaseDataCenter instance, SurveyCoordinate coord)
        {
            DbIntermediatePnt dbc = DbIntermediatePnt.SearchDB(instance.DBConnection, coord.CoordID);
            if (dbc != null)
            {
                dbc.CoordValue = coord.Coordinate;
                dbc.UpdateToDB(instance.DBConnection);
                RemoveFromGlobalList(instance, dbc);
                AddToGlobalList(instance, dbc);
            }
            return dbc;
        }

        #endregion

        #region Search系

        /// <summary>
        /// 座標をPointName（座標管理椀の名前）とPointTypeで検索する。
        /// 複数（計算値、計測値）あり得るので、リスト型で返す。
        /// 取得できない場合はnullが返却される。
        /// </summary>
        /// <param name="name">PointName（座標管理椀の名前）</param>
        /// <param name="horizontalID">平面線形のID</param>
        /// <returns></returns>
        public List<SurveyCoordinate> SearchCoordinateByName(string name, int horizontalID)
        {
            // Searches the given alignment's element, intersection and intermediate tables plus
            // the Coordinates table for all typed points (PointTypeAll, which has no
            // InvisiblePoint bit), then appends untyped points. Typed matches come first, and the
            // list is empty rather than null when nothing matches.
            List<SurveyCoordinate> lst = SearchCoordinateByNameAndType(m_Instance.DBConnection, name, PointTypeAll, horizontalID);

            // PointTypeT＝0の場合
            lst.AddRange(this.SearchCoordinateByNameAndType(name, 0));

            return lst;
        }

        /// <summary>
        /// 座標をPointName（座標管理椀の名前）で検索する。
        /// 複数（計算値、計測値）あり得るので、リスト型で返す。
        /// 取得できない場合はnullが返却される。
        /// </summary>
        /// <param name="name">PointName（座標管理椀の名前）</param>
        /// <returns></returns>
        public List<SurveyCoordinate> SearchCoordinateByName(string name)
        {
            // Like the overload above, but the alignment comes from m_Instance.Horizontal, which
            // must be set even for the type-0 search because its HorizontalID is read there too.
            List<SurveyCoordinate> lst = this.SearchCoordinateByNameAndType(name, PointTypeAll);

            // PointTypeT＝0の場合
            lst.AddRange(this.SearchCoordinateByNameAndType(name, 0));

            return lst;
        }

        /// <summary>
        /// 座標名(名称、点名）と属性を取得する。
        /// 見つからない場合は、空で返る。
        /// </summary>
        /// <param name="name">点名, or 座標管理の「名称」</param>
        /// <param name="pointType">属性指定可（属性指定無し;ALL）</param>
        /// <returns></returns>
        public List<SurveyCoordinate> SearchCoordinateByNameAndType(string name, int pointType)
        {
            return SearchCoordinateByNameAndType(m_Instance.DBConnection, name, pointType, m_Instance.Horizontal.HorizontalID);
        }

        /// <summary>
        /// インスタンスと、座標IDを使用して座標を検索する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SurveyCoordinate SearchCoordinateByID(BaseDataCenter instance, int id)
        {
            DbCoordinate dbc = DbCoordinate.SearchDB(instance.DBConnection, id);
            if (dbc == null)
            {
                return null;
            }
            return ConvertToSurveyCoordinate(dbc);
        }

        /// <summary>
        /// 座標IDを使用して座標を検索する。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SurveyCoordinate SearchCoordinateByID(int id)
        {
            return SearchCoordinateByID(m_Instance, id);
        }

        /// <summary>
        /// インスタンスと座標の属性を使用して座標を検索する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="pointType"></param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SearchCoordinateByType(BaseDataCenter instance, int pointType)
        {
            // Unlike the name searches, this returns null rather than an empty list when the
            // database search returns null.
            List<SurveyCoordinate> lst = null;
            List<DbCoordinate> lstdbc = DbCoordinate.SearchDbByType(instance.DBConnection, pointType);
            if (lstdbc != null)
            {
                lst = ConvertToSurveyCoordinate(lstdbc);
            }
            return lst;
        }

        /// <summary>
        /// 座標の属性を使用して座標を検索する。
        /// </summary>
        /// <param name="pointType"></param>
        /// <returns></returns>
        public List<SurveyCoordinate> SearchCoordinateByType(int pointType)
        {
            return SearchCoordinateByType(m_Instance, pointType);
        }

        /// <summary>
        /// 指定するCoordinateListで、DBファイルからRecordPointに関連するあるか検索。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="recordPnt"></param>
        /// <returns></returns>
        public static SurveyCoordinate SearchCoordinateByDbFormControlMeasurementPnt(BaseDataCenter instance, DbFormControlMeasurePnt recordPnt)
        {
            // 高さ計測の計測点がいづれかの値を使用しているかチェック
            if (!recordPnt.TSRawID.HasValue && !recordPnt.ImpRawID.HasValue && !recordPnt.GPSRawID.HasValue) return null;

            // 計測地点の取得
            int? coordID = null;
            // The three raw-data links are checked in turn, and each hit overwrites coordID, so
            // when several are set the TS raw record wins, then GPS, then Imp. Example: ImpRawID
            // and TSRawID both set and both found give the TS record's CoordID.
            if (recordPnt.ImpRawID.HasValue)
            {
                DbImpRawData imp = DbImpRawData.SearchDB(instance.DBConnection, recordPnt.ImpRawID.Value);
                if (imp != null)
                {
                    coordID = imp.CoordID;
                }
            }

            if (recordPnt.GPSRawID.HasValue)
            {
                DbGPSRawData gps = DbGPSRawData.SearchDB(instance.DBConnection, recordPnt.GPSRawID.Value);
                if (gps != null)
                {
                    coordID = gps.CoordID;
                }
            }

            if (recordPnt.TSRawID.HasValue)
            {
                DbTSRawData ts = DbTSRawData.SearchDB(instance.DBConnection, recordPnt.TSRawID.Value);
                if (ts != null)
                {
                    coordID = ts.CoordID;
                }
            }

            // コードを検索
            SurveyCoordinate pnt = null;
            // Null is returned when no link resolved to a raw record carrying a coordinate ID.
            if (coordID.HasValue)
            {
                pnt = ConvertToSurveyCoordinate(DbCoordinate.SearchDB(instance.DBConnection, coordID.Value));
            }
            return pnt;
        }

        /// <summary>
        /// コントロール点呼出での検索。
        /// 指定点が存在しない場合は0（0は、ポイント属性すべてと同じ)を検索する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SearchCoordinateControlJobByName(BaseDataCenter instance, string name)
        {
            // Only the control-job database is searched; without a control job the result is an
            // empty list, not null.
            List<SurveyCoordinate> lst = SearchCoordinateControlJobByNameAndType(instance, name, PointTypeAll);

            // PointTypeT＝0の場合
            lst.AddRange(SearchCoordinateControlJobByNameAndType(instance, name, 0));

            return lst;
        }

        /// <summary>
        /// コントロール点呼出での検索。
        /// 指定点が存在しない場合は0（0は、ポイント属性すべてと同じ)を検索する。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        /// <param name="pointType"></param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SearchCoordinateControlJobByNameAndType(BaseDataCenter instance, string name, int pointType)
        {
            List<SurveyCoordinate> lst = new List<SurveyCoordinate>();
            // コントロール点DB設定あり
            if (instance.IsSettedControlJob)
            {
                // A horizontalID of 0 skips the alignment tables, so the element, intersection and
                // intermediate bits stay in pointType and are matched against the control job's
                // Coordinates table.
                lst = SearchCoordinateByNameAndType(instance.ControlJobDBConnection, name, pointType, 0);
            }
            return lst;
        }

        /// <summary>
        /// コントロール点呼出での検索
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<DbCoordinate> GetCoordinateListFromControlJob(BaseDataCenter instance)
        {
            // The mask leaves out element, intermediate and intersection points, so road-alignment
            // points are not taken from the control job; untyped points are appended after the
            // typed ones.
            int pointType = PointTypeT.ControlPoint
                        | PointTypeT.BenchMarkPoint
                        | PointTypeT.MeasurePoint
                        | PointTypeT.StakeoutPoint
                        | PointTypeT.CalculatedPoint;


            List<DbCoordinate> lst = new List<DbCoordinate>();
            if (instance.IsSettedControlJob)
            {
                List<DbCoordinate> dbLst = DbCoordinate.SearchDbByType(instance.ControlJobDBConnection, pointType);

                if (dbLst != null)
                {
                    lst.AddRange(dbLst);
                }

                dbLst = DbCoordinate.SearchDbByType(instance.ControlJobDBConnection, 0);

                if (dbLst != null)
                {
                    lst.AddRange(dbLst);
                }
            }

            return lst;
        }

        /// <summary>
        /// 座標名(名称、点名）と属性を取得する。
        /// 見つからない場合は、空で返る。
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="name">点名, or 座標管理の「名称」</param>
        /// <param name="pointType">属性指定可（属性指定無し;ALL,属性の値で指定;それ以外)</param>
        /// <param name="horizontalID">属性の確認に利用する、Horizontalデーブル(-1はすべて対象データ)</param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SearchCoordinateByNameAndType(DBConnection dbConnection, string name, int pointType, int horizontalID)
        {
            // The result list is created up front, so every path returns a list, empty when
            // nothing matches.
            List<SurveyCoordinate> dstcd = new List<SurveyCoordinate>();

            // 属性未設定の場合
            if (pointType == 0)
            {
                // Type 0 searches only points with no type bits; the alignment tables are not
                // consulted.
                List<DbCoordinate> dscr = DbCoordinate.SearchDbByNameAndType(dbConnection, name, pointType);
                if (dscr != null)
                {
                    dstcd.AddRange(ConvertToSurveyCoordinate(dscr));
                }
            }
            else
            {
                // A non-zero horizontalID limits the element, intersection and intermediate
                // lookups to that alignment, and each table is searched only when its bit is in
                // pointType.
                if (horizontalID != 0)
                {
                    // Elementの確認
                    if (CheckPointTypeT(pointType, PointTypeT.ElementPoint))
                    {
                        List<DbElementPnt> lst = DbElementPnt.SearchDbByName(dbConnection, horizontalID, name);
                        // 横断の設計は線形と接合しない場合があるので、Nullチェックしておく。
                        if (lst != null)
                        {
                            foreach (DbElementPnt cr in lst)
                            {
                                dstcd.Add(ConvertToSurveyCoordinate(cr));
                            }
                        }
                    }

                    // PIの確認
                    if (CheckPointTypeT(pointType, PointTypeT.IntersectionPoint))
                    {
                        List<DbPI> lst = DbPI.SearchDbByName(dbConnection, horizontalID, name);
                        if (lst != null)
                        {
                            foreach (DbPI cr in lst)
                            {
                                dstcd.Add(ConvertToSurveyCoordinate(cr));
                            }
                        }
                    }

                    // 中間点の確認
                    if (CheckPointTypeT(pointType, PointTypeT.IntermediatePoint))
                    {
                        List<DbIntermediatePnt> lst = DbIntermediatePnt.SearchDbByName(dbConnection, horizontalID, name);
                        if (lst != null)
                        {
                            foreach (DbIntermediatePnt cr in lst)
                            {
                                dstcd.Add(ConvertToSurveyCoordinate(cr));
                            }
                        }
                    }

                    // Element, PI, 中間点は、-1(ALL)以外でのみ、いれるので、-1 と　Element or PI or　中間点でOK
                    pointType = pointType & ~(PointTypeT.ElementPoint | PointTypeT.IntermediatePoint | PointTypeT.IntersectionPoint);
                }

                // Element, PI, 中間点以外の検索
                if (pointType > 0)
                {
                    // With a horizontalID, the road bits have already been cleared, so the
                    // Coordinates table is not asked for them again. Example: PointTypeAll with
                    // horizontalID 5 searches the three alignment tables for alignment 5 and then
                    // the Coordinates table for the remaining five types; if only road bits were
                    // requested, pointType is now 0 and this query is skipped.
                    List<DbCoordinate> dscr = DbCoordinate.SearchDbByNameAndType(dbConnection, name, pointType);
                    if (dscr != null)
                    {
                        dstcd.AddRange(ConvertToSurveyCoordinate(dscr));
                    }
                }
            }
            return dstcd;
        }

        /// <summary>
        /// 作成予定の座標に既にあるかチェック。
        /// 重複チェックには座標名と属性を照らし合わせる。
        /// </summary>
        /// <param name="coordinate"></param>
        /// <param name="search">重複時には、レイヤから取得した座標になる。
        /// 上書き条件は、点名のみなので、idの値はレイヤからのリストに含まれる座標に一致。</param>
        /// <returns></returns>
        public static bool CheckExistSameNameCoordinateByInput(BaseDataCenter instance, SurveyCoordinate coordinate, out SurveyCoordinate search)
        {
            int pt = coordinate.Type;
            // Only the first match is returned, even when the same name and type occur several
            // times.
            List<DbCoordinate> lst = DbCoordinate.SearchDbByNameAndType(instance.DBConnection, coordinate.PointName, pt);

            if (lst != null && lst.Count > 0)
            {
                search = ConvertToSurveyCoordinate(lst[0]);
                return true;
            }

            search = null;
            return false;
        }

        /// <summary>
        /// 作成予定の座標に既にあるかチェック。
        /// 重複チェックには座標名と属性を照らし合わせる。
        /// SOで使用する。
        /// </summary>
        /// <param name="coordinate"></param>
        /// <param name="search">重複時には、レイヤから取得した座標になる。
        /// 上書き条件は、点名のみなので、idの値はレイヤからのリストに含まれる座標に一致。</param>
        /// <returns></returns>
        internal static bool CheckExistSameNameCoordinateByInput(BaseDataCenter instance, DbCoordinate coordinate, out DbCoordinate search)
        {
            int pt = coordinate.PointType;
            List<DbCoordinate> lst = DbCoordinate.SearchDbByNameAndType(instance.DBConnection, coordinate.PointCtrl.PointName, pt);
            // On a match, CopyToDbCoordinate copies the input's values onto the stored record, so
            // search keeps its own CoordID but carries the input's position, source, note, naming
            // and type.
            if (lst.Count > 0)
            {
                search = lst[0];
                CopyToDbCoordinate(coordinate, search);
            }
            else
            {
                search = null;
            }
            return lst.Count > 0;
        }

        private static void CopyToDbCoordinate(DbCoordinate fromCoord, DbCoordinate toCoord)
        {
            toCoord.CoordValue = new Coordinate((double)fromCoord.CoordValue.N, (double)fromCoord.CoordValue.E, (double)fromCoord.CoordValue.Z);
            toCoord.DataSource = fromCoord.DataSource;
            toCoord.Note = fromCoord.Note;

            // With a PointID of 0, only name and code are copied into the target's existing
            // PointCtrl; otherwise the source's whole PointCtrl replaces the target's.
            if (fromCoord.PointCtrl.PointID == 0)
            {
                toCoord.PointCtrl.PointName = fromCoord.PointCtrl.PointName;
                toCoord.PointCtrl.FCode = fromCoord.PointCtrl.FCode;
            }
            else
            {
                toCoord.PointCtrl = fromCoord.PointCtrl;
            }

            // RecordedFunction and RecDate are not copied, so the target keeps its own.
            toCoord.PointType = fromCoord.PointType;
        }

        #endregion

        #region 汎用メソッド

        /// <summary>
        /// NとEの値が入っているか確認。
        /// ※N、Eはどちらか一方だけ入力されている場合はfalse
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static bool CheckCoordinate(Coordinate coord)
        {
            // The three tests are mutually exclusive, and ret becomes true for exactly three
            // patterns: N, E and Z all set; N and E set with Z empty; or Z alone. Anything else is
            // false, for example N set with E empty, or N and Z set without E.
            bool ret = false;

            if (coord.N != Distance.DataEmpty)
            {
                if (coord.E != Distance.DataEmpty)
                {
                    if (coord.Z != Distance.DataEmpty)
                    {
                        ret = true;
                    }
                }
            }
            if (coord.N != Distance.DataEmpty)
            {
                if (coord.E != Distance.DataEmpty)
                {
                    if (coord.Z == Distance.DataEmpty)
                    {
                        ret = true;
                    }
                }
            }
            if (coord.N == Distance.DataEmpty)
            {
                if (coord.E == Distance.DataEmpty)
                {
                    if (coord.Z != Distance.DataEmpty)
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 入っている座標の数を判定
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static int CheckCoordinateDimension(Coordinate coord)
        {
            /// 入力座標がNとEの値が入っているか確認
            int dimcoord = 0;

            // Maps the same patterns as CheckCoordinate to counts: all three set gives 3, N and E
            // without Z gives 2, Z alone gives 1, and every other combination, such as only N or
            // only E, gives 0. CheckCoordinate is true exactly when this result is not 0.
            if(coord.N != Distance.DataEmpty)
            {
                if (coord.E != Distance.DataEmpty)
                {
                    if (coord.Z != Distance.DataEmpty)
                    {
                        dimcoord = 3;             /// N〇,E〇,H〇
                    }
                }
            }
            if (coord.N != Distance.DataEmpty)
            {
                if (coord.E != Distance.DataEmpty)
                {
                    if (coord.Z == Distance.DataEmpty)
                    {
                        dimcoord = 2;           /// N〇,E〇,H×
                    }
                }
            }
            if (coord.N == Distance.DataEmpty)
            {
                if (coord.E == Distance.DataEmpty)
                {
                    if (coord.Z != Distance.DataEmpty)
                    {
                        dimcoord = 1;        /// N×,E×,H〇
                    }
                }
            }
            return dimcoord;
        }

        /// <summary>
        /// 座標データの属性にその属性が入っているかどうか
        /// それ以外の属性が入っていても無視する
        /// </summary>
        /// <param name="coordinateType">座標データの属性</param>
        /// <param name="pointType">比較する属性</param>
        /// <returns></returns>
        public static bool CheckPointTypeT(int coordinateType, int pointType)
        {
            // True when the two masks share at least one bit, so a combined mask such as
            // MeasurePoint | StakeoutPoint asks for either flag. A pointType of 0 always gives
            // false.
            return (coordinateType & pointType) > 0;
        }

        public static bool CheckPointTypeT(DbCoordBase cd, int pointType)
        {
            // Same bit test, applied to the record's PointType.
            return (cd.PointType & pointType) > 0;
        }

        /// <summary>
        /// 	各Coordinateテーブル（種類まで取得できます）から座標を取得する。
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static SurveyCoordinate ConvertToSurveyCoordinate(DbCoordBase coord)
        {
            // A null RecDate becomes DateTime.MinValue in TimeStamp, which SetToDbCoordinate
            // treats as unset and replaces with the current UTC time on the next save.
            SurveyCoordinate cd = new SurveyCoordinate((double)coord.CoordValue.N
                , (double)coord.CoordValue.E
                , (double)coord.CoordValue.Z)
            {
                Type = coord.PointType,
                PointName = coord.PointCtrl.PointName,
                PointCode = coord.PointCtrl.FCode,
                CoordID = coord.CoordID,
                DataSource = (SurveyCoordinate.DataSourceT)coord.DataSource,
                RecordedFunction = (SurveyCoordinate.RecordedFunctionT)coord.RecordedFunction,
                Note = coord.Note,
                TimeStamp = coord.RecDate ?? DateTime.MinValue
            };
            return cd;
        }

        internal static List<SurveyCoordinate> ConvertToSurveyCoordinate(List<DbCoordinate> dbList)
        {
            List<SurveyCoordinate> cdl = new List<SurveyCoordinate>();
            // dbList must not be null; each caller shown checks it before calling.
            foreach (DbCoordinate s in dbList)
            {
                cdl.Add(ConvertToSurveyCoordinate(s));
            }
            return cdl;
        }

        public static DbCoordinate ConvertToSetDbCoordinate(SurveyCoordinate coord)
        {
            DbCoordinate cd = new DbCoordinate();

            SetToDbCoordinate(coord, cd);
            return cd;
        }

        private static void SetToDbCoordinate(SurveyCoordinate coord, DbCoordinate dbCoord)
        {
            dbCoord.CoordValue = new Coordinate((double)coord.Coordinate.N, (double)coord.Coordinate.E, (double)coord.Coordinate.Z);
            dbCoord.PointType = coord.Type;
            dbCoord.PointCtrl.PointName = coord.PointName;
            dbCoord.PointCtrl.FCode = coord.PointCode;
            dbCoord.Note = coord.Note;
            dbCoord.DataSource = (DataSource)coord.DataSource;
            dbCoord.RecordedFunction = (RecordedFunction)coord.RecordedFunction;
            // DateTime.MinValue in TimeStamp counts as no time set, so the record is stamped with
            // the current UTC time instead. Any other value is kept, which lets a reloaded
            // coordinate keep its original RecDate across updates.
            if (DateTime.MinValue != coord.TimeStamp)
            {
                dbCoord.RecDate = coord.TimeStamp;
            }
            else
            {
                dbCoord.RecDate = DateTime.UtcNow;
            }
        }


        public static DbCoordinate ConvertToDbCoordinate(BaseDataCenter instance, SurveyCoordinate coord, int id)
        {
            DbCoordinate cd = null;
            // The stored record is loaded first, so its CoordID and any fields SetToDbCoordinate
            // does not touch survive; null is returned when id is not found.
            cd = DbCoordinate.SearchDB(instance.DBConnection, id);
            if (cd != null)
            {
                SetToDbCoordinate(coord, cd);
            }
            return cd;
        }

        /// <summary>
        /// アプリ内で使用されている点属性をバイナリ値から選択して取り出す。
        /// 属性が固定（どれだけ入っていても固定）なので、このメソッドが存在する。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int ConvertPointType(int type)
        {
            // Returns a single flag chosen by fixed priority: InvisiblePoint, then calculated,
            // measured, stakeout, control, benchmark, element, intermediate, intersection.
            // Example: MeasurePoint | ControlPoint gives MeasurePoint, and InvisiblePoint combined
            // with anything gives InvisiblePoint. 0 comes back when none of these bits is set.
            if (CheckPointTypeT(type, PointTypeT.InvisiblePoint)) return PointTypeT.InvisiblePoint;
            if (CheckPointTypeT(type, PointTypeT.CalculatedPoint)) return PointTypeT.CalculatedPoint;
            if (CheckPointTypeT(type, PointTypeT.MeasurePoint)) return PointTypeT.MeasurePoint;
            if (CheckPointTypeT(type, PointTypeT.StakeoutPoint)) return PointTypeT.StakeoutPoint;
            if (CheckPointTypeT(type, PointTypeT.ControlPoint)) return PointTypeT.ControlPoint;
            if (CheckPointTypeT(type, PointTypeT.BenchMarkPoint)) return PointTypeT.BenchMarkPoint;
            if (CheckPointTypeT(type, PointTypeT.ElementPoint)) return PointTypeT.ElementPoint;
            if (CheckPointTypeT(type, PointTypeT.IntermediatePoint)) return PointTypeT.IntermediatePoint;
            if (CheckPointTypeT(type, PointTypeT.IntersectionPoint)) return PointTypeT.IntersectionPoint;

            return 0;
        }

        public static int ConvertPointType(int type, int input)
        {
            // A value that is already one flag, or 0, is returned unchanged. Otherwise the flag
            // named by input wins when it is present in type, and the others are tried in the
            // index order of PointTypeT_ToIndex, where calculated comes before invisible, unlike
            // in the one-argument overload.
            if (IsSingleType(type)) return type;

            int ret = 0;

            int ind = PointTypeT_ToIndex(input);
            if (ind != -1)
            {
                ret = CheckType(ind, type);
                if (ret != 0) return ret;
            }

            // Scans indices 0 to 7, skipping the one already tried. Example: type = ControlPoint |
            // MeasurePoint with input BenchMarkPoint tries index 5 first without a match, then
            // finds MeasurePoint at index 1. IntersectionPoint has no index, so inside a combined
            // type it is never chosen, and 0 results when no other indexed bit is present.
            for (int i = 0; i < 8; i++)
            {
                // すでに調べたものだった場合はスキャンだけして次に移行
                if (i != ind)
                {
                    ret = CheckType(i, type);
                    if (ret != 0) return ret;
                }
            }

            // エラー
            return 0;
        }

        /// <summary>
        /// Uses exact equality, not a bit test: MeasurePoint | ControlPoint is not single, while 0
        /// counts as single.
        /// </summary>
        private static bool IsSingleType(int type)
        {
            if (type == PointTypeT.InvisiblePoint) return true;
            else if (type == PointTypeT.CalculatedPoint) return true;
            else if (type == PointTypeT.MeasurePoint) return true;
            else if (type == PointTypeT.StakeoutPoint) return true;
            else if (type == PointTypeT.ControlPoint) return true;
            else if (type == PointTypeT.BenchMarkPoint) return true;
            else if (type == PointTypeT.ElementPoint) return true;
            else if (type == PointTypeT.IntermediatePoint) return true;
            else if (type == PointTypeT.IntersectionPoint) return true;
            else if (type == 0) return true;

            return false;
        }

        /// <summary>
        /// Indices 0 to 7 match the cases in CheckType; IntersectionPoint and any combined or
        /// unknown value give -1.
        /// </summary>
        private static int PointTypeT_ToIndex(int input)
        {
            switch (input)
            {
                case PointTypeT.CalculatedPoint:
                    return 0;
                case PointTypeT.MeasurePoint:
                    return 1;
                case PointTypeT.StakeoutPoint:
                    return 2;
                case PointTypeT.InvisiblePoint:
                    return 3;
                case PointTypeT.ControlPoint:
                    return 4;
                case PointTypeT.BenchMarkPoint:
                    return 5;
                case PointTypeT.ElementPoint:
                    return 6;
                case PointTypeT.IntermediatePoint:
                    return 7;
                default:
                    return -1;
            }
        }

        private static int CheckType(int index, int type)
        {
            int ret = 0;
            // Each index tests one flag against type and returns that flag or 0; an index outside
            // 0 to 7 returns 0.
            switch (index)
            {
                case 0:
                    ret = CheckType_CalculatedPoint(type);
                    break;
                case 1:
                    ret = CheckType_MeasurePoint(type);
                    break;
                case 2:
                    ret = CheckType_StakeoutPoint(type);
                    break;
                case 3:
                    ret = CheckType_InvisiblePoint(type);
                    break;
                case 4:
                    ret = CheckType_ControlPoint(type);
                    break;
                case 5:
                    ret = CheckType_BenchMarkPoint(type);
                    break;
                case 6:
                    ret = CheckType_ElementPoint(type);
                    break;
                case 7:
                    ret = CheckType_IntermediatePoint(type);
                    break;

            }
            return ret;
        }

        private static int CheckType_CalculatedPoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.CalculatedPoint))
            {
                return PointTypeT.CalculatedPoint;
            }
            return 0;
        }

        private static int CheckType_MeasurePoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.MeasurePoint))
            {
                return PointTypeT.MeasurePoint;
            }
            return 0;
        }

        private static int CheckType_StakeoutPoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.StakeoutPoint))
            {
                return PointTypeT.StakeoutPoint;
            }
            return 0;
        }

        private static int CheckType_ControlPoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.ControlPoint))
            {
                return PointTypeT.ControlPoint;
            }
            return 0;
        }

        private static int CheckType_BenchMarkPoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.BenchMarkPoint))
            {
                return PointTypeT.BenchMarkPoint;
            }
            return 0;
        }

        private static int CheckType_ElementPoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.ElementPoint))
            {
                return PointTypeT.ElementPoint;
            }
            return 0;
        }

        private static int CheckType_IntermediatePoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.IntermediatePoint))
            {
                return PointTypeT.IntermediatePoint;
            }
            return 0;
        }
        private static int CheckType_InvisiblePoint(int type)
        {
            if (CheckPointTypeT(type, PointTypeT.InvisiblePoint))
            {
                return PointTypeT.InvisiblePoint;
            }
            return 0;
        }


        /// <summary>
        /// 各Coordinateテーブル（種類まで取得できます）から座標を取得する。
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static DbElementPnt ConvertToElementPnt(SurveyCoordinate coord)
        {
            // Builds an unsaved element record field by field; HorizontalID is left at its
            // default.
            DbElementPnt cd = new DbElementPnt();

            cd.CoordValue = new Coordinate((double)coord.Coordinate.N, (double)coord.Coordinate.E, (double)coord.Coordinate.Z);
            cd.PointType = coord.Type;
            cd.PointCtrl.PointName = coord.PointName;
            cd.PointCtrl.FCode = coord.PointCode;
            cd.Note = coord.Note;
            cd.DataSource = (DataSource)coord.DataSource;
            cd.RecordedFunction = (RecordedFunction)coord.RecordedFunction;
            // Applies the same TimeStamp rule as SetToDbCoordinate: an unset TimeStamp becomes the
            // current UTC time.
            if (DateTime.MinValue != coord.TimeStamp)
            {
                cd.RecDate = coord.TimeStamp;
            }
            else
            {
                cd.RecDate = DateTime.UtcNow;
            }

            return cd;
        }


        private static DbElementPnt ConvertToElementPnt(BaseDataCenter instance, int horizontalID
                                                                        , int SurveyCoordID)
        {
            DbElementPnt elPnt = null;

            DbCoordinate cd = null;
            // A coordinate ID of 0 counts as no coordinate, and null is returned.
            if (SurveyCoordID != 0)
            {
                cd = ConvertToDbCoordinateByID(instance, SurveyCoordID);
            }

            if (cd != null)
            {
                // If the point already carries the element bit, the existing element record is
                // reused; only when it belongs to a different alignment is it stored again with
                // AddToDB under horizontalID and listed.
                if ((cd.PointType & PointTypeT.ElementPoint) > 0)
                {
                    elPnt = DbElementPnt.SearchDB(instance.DBConnection, SurveyCoordID);
                    if (elPnt.HorizontalID != horizontalID)
                    {
                        elPnt.HorizontalID = horizontalID;
                        elPnt.AddToDB(instance.DBConnection);
                        AddToGlobalList(instance, elPnt);
                    }
                }
                else
                {
                    // Otherwise the point becomes an element point. Z is dropped by rebuilding the
                    // coordinate from N and E only, the type is replaced by ElementPoint alone,
                    // and the coordinate is stored through AddToDB; a DbElementPnt wrapping it is
                    // then stored for horizontalID and added to ListEM.
                    cd.CoordValue = new Coordinate((double)cd.CoordValue.N, (double)cd.CoordValue.E);
                    cd.PointType = PointTypeT.ElementPoint;
                    cd.AddToDB(instance.DBConnection);

                    elPnt = new DbElementPnt(cd);
                    elPnt.HorizontalID = horizontalID;
                    elPnt.AddToDB(instance.DBConnection);
                    AddToGlobalList(instance, elPnt);
                }
            }

            return elPnt;
        }


        private static DbCoordinate ConvertToDbCoordinateByID(BaseDataCenter instance, int coordID)
        {
            DbCoordinate cd = null;
            // An ID of 0 returns null without a database query.
            if (coordID != 0)
            {
                cd = DbCoordinate.SearchDB(instance.DBConnection, coordID);
            }
            return cd;
        }

        #endregion

        #region グローバルデータ操作

        /// <summary>
        /// グローバルの座標リストに追加する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        private static void AddToGlobalList(BaseDataCenter instance, DbCoordinate coord)
        {
            // 点属性確認
            if (CheckPointTypeT(coord, PointTypeT.InvisiblePoint))
            {
                // Hidden points go into one of the function-specific lists chosen by
                // RecordedFunction (FormControl, XSecCoordMeasure, XRadialMeasure) and return
                // without drawing. A hidden point from any other function is not listed at all.
                switch (coord.RecordedFunction)
                {
                    // ロードリンク
                    case RecordedFunction.FormControl:
                        instance.CoordinateControlList.ListUVSS.Add(coord);
                        break;
                    // X-Sec
                    case RecordedFunction.XSecCoordMeasure:
                        instance.CoordinateControlList.ListXSec.Add(coord);
                        break;
                    // X-Sec Road
                    case RecordedFunction.XRadialMeasure:
                        instance.CoordinateControlList.ListXSecRoad.Add(coord);
                        break;
                }
                return;
            }
            else if (CheckPointTypeT(coord, PointTypeT.CalculatedPoint))
            {
                // Visible points are filed by the first match: calculated into ListCC, measured or
                // stakeout into ListSS, type 0 into ListUDF. Any other type, such as a point with
                // only the control bit, is drawn but not listed here, because control points and
                // benchmarks have their own overloads.
                instance.CoordinateControlList.ListCC.Add(coord);
            }
            else if (CheckPointTypeT(coord, PointTypeT.MeasurePoint | PointTypeT.StakeoutPoint))
            {
                instance.CoordinateControlList.ListSS.Add(coord);
            }
            else if (coord.PointType == 0)
            {
                instance.CoordinateControlList.ListUDF.Add(coord);
            }

            // 図面を更新
            instance.CoordinateControlList.DrawCoordinate(coord);
        }

        /// <summary>
        /// Chosen at compile time for a DbControlPoint argument; the entry goes to ListCP whatever
        /// its PointType bits say.
        /// </summary>
        private static void AddToGlobalList(BaseDataCenter instance, DbControlPoint coord)
        {
            instance.CoordinateControlList.ListCP.Add(coord);
            // 図面を更新
            instance.CoordinateControlList.DrawCoordinate(coord);
        }

        private static void AddToGlobalList(BaseDataCenter instance, DbBenchMark coord)
        {
            instance.CoordinateControlList.ListBM.Add(coord);
            // 図面を更新
            instance.CoordinateControlList.DrawCoordinate(coord);
        }

        /// <summary>
        /// グローバルの座標リストにエレメントを追加する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        public static void AddToGlobalList(BaseDataCenter instance, DbElementPnt coord)
        {
            // Public, unlike the other AddToGlobalList overloads; element points always go to
            // ListEM and are drawn.
            instance.CoordinateControlList.ListEM.Add(coord);
            // 図面を更新
            instance.CoordinateControlList.DrawCoordinate(coord);
        }

        private static void AddToGlobalList(BaseDataCenter instance, DbIntermediatePnt coord)
        {
            instance.CoordinateControlList.ListMid.Add(coord);
            // 図面を更新
            instance.CoordinateControlList.DrawCoordinate(coord);
        }

        /// <summary>
        /// グローバルの座標リストから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordID"></param>
        public static void RemoveFromGlobalList(BaseDataCenter instance, int coordID)
        {
            // Reloads the record so that its stored PointType decides which lists are searched; an
            // unknown ID changes nothing.
            DbCoordinate crd = DbCoordinate.SearchDB(instance.DBConnection, coordID);

            if (crd != null)
            {
                RemoveFromGlobalList(instance, crd);
            }
        }

        /// <summary>
        /// グローバルの座標リストから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        public static void RemoveFromGlobalList(BaseDataCenter instance, DbCoordBase coord)
        {
            // 点属性確認
            if (CheckPointTypeT(coord, PointTypeT.CalculatedPoint))
            {
                // The first group is exclusive (calculated; then measured, stakeout,
                // XSecCoordMsrPoint or XRadialMsrPoint; then type 0), while control, benchmark,
                // element and intermediate are each checked on their own. A point with several
                // bits is therefore removed from every list its bits select, and in each list only
                // the first entry with the same CoordID is removed.
                int index = instance.CoordinateControlList.ListCC.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListCC.RemoveAt(index);
                }
            }
            else if (CheckPointTypeT(coord, PointTypeT.MeasurePoint | PointTypeT.StakeoutPoint
                                                | PointTypeT.XSecCoordMsrPoint | PointTypeT.XRadialMsrPoint))
            {
                // The measured group also clears the three hidden-point lists, because
                // AddToGlobalList puts hidden FormControl and X-Sec points there rather than into
                // ListSS.
                int index = instance.CoordinateControlList.ListSS.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListSS.RemoveAt(index);
                }

                //道路
                index = instance.CoordinateControlList.ListUVSS.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListUVSS.RemoveAt(index);
                }

                //ｘｓ
                index = instance.CoordinateControlList.ListXSec.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListXSec.RemoveAt(index);
                }

                //ｘｓ２
                index = instance.CoordinateControlList.ListXSecRoad.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListXSecRoad.RemoveAt(index);
                }
            }
            else if (coord.PointType == 0)
            {
                int index = instance.CoordinateControlList.ListUDF.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListUDF.RemoveAt(index);
                }
            }

            if (CheckPointTypeT(coord, PointTypeT.ControlPoint))
            {
                int index = instance.CoordinateControlList.ListCP.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListCP.RemoveAt(index);
                }
            }
            if (CheckPointTypeT(coord, PointTypeT.BenchMarkPoint))
            {
                int index = instance.CoordinateControlList.ListBM.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListBM.RemoveAt(index);
                }
            }
            if (CheckPointTypeT(coord, PointTypeT.ElementPoint))
            {
                int index = instance.CoordinateControlList.ListEM.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListEM.RemoveAt(index);
                }
            }

            //中間点
            if (CheckPointTypeT(coord, PointTypeT.IntermediatePoint))
            {
                int index = instance.CoordinateControlList.ListMid.FindIndex(cd => cd.CoordID == coord.CoordID);
                if (index >= 0)
                {
                    instance.CoordinateControlList.ListMid.RemoveAt(index);
                }
            }

            //リストに保存されているカーソルを取り出して，
            //将来的に線系（弧、多角線）の取り扱いを考慮して全て消す
            List<CadEntity> ent = instance.CoordinateControlList.CadEntities;
            // Walks CadEntities from the end, so RemoveAt does not shift entries still to be
            // visited. Every point entity whose DataHandle equals the CoordID is erased from the
            // drawing and removed, and the bounds check skips any index that is no longer inside
            // the list.
            for (int i = ent.Count; i > 0; i--)
            {
                int j = i - 1;
                if ((0 <= j) && (j < ent.Count))
                {
                    if (ent[j].Type == CadEntity.EntityType.Point)
                    {
                        if (ent[j].DataHandle == coord.CoordID)
                        {
                            instance.CoordinateControlList.DeleteCoordinate(ent[j]);
                            ent.RemoveAt(j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グローバルの座標リストを更新する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coord"></param>
        internal static void UpdateGlobalList(BaseDataCenter instance, DbCoordinate coord)
        {
            // Removing before adding moves the entry into the list matching its current type and
            // draws it once; adding alone would leave the old entry next to the new one.
            RemoveFromGlobalList(instance, coord);
            AddToGlobalList(instance, coord);
        }


        #endregion

        #region ロードの杭打図記録。

        /// <summary>
        /// When a new stakeout is added, only StakeoutRoad_List and StakeoutRoad_Point change
        /// behaviour, recording the point under RecordedFunction.StakeoutRoad; every other value
        /// records it as Stakeout.
        /// </summary>
        public enum StakeoutType
        {
            StakeoutCoord = 0,
            StakeoutAngleDistance = 1,
            StakeoutDivision = 2,
            StakeoutOffset = 3,
            StakeoutCornerCut_Line = 4,
            StakeoutCornerCut_Curve = 5,
            StakeoutRoad_Point = 6,
            StakeoutRoad_List = 7,
            StakeoutCoord_List = 8,
            Intersection = 9,           // 交点杭
            IntersectionHtLine = 10,    // 交点杭（高さ線）
            BridgeCenter = 11,          // 橋梁中心杭 設計座標
            TunnelCenter = 12,          // トンネル中心杭 設計座標
        }

        /// <summary>
        /// CoordinateとTSRawDataにDBへ保存し、控テーブルにIDを保存する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="tsRawData"></param>
        /// <returns>保存できたSO_ID</returns>
        public static int RecordToDB_StakeoutData(BaseDataCenter instance, SurveyCoordinate sourceCoord, SurveyCoordinate stakeoutCoord, TSRawData tsRawData, StakeoutType type)
        {
            // SurveyCoordinateのIDが0だったら、データが存在していないのでAddToDB処理、
            // SurveyCoordinateが保存されているか確認し、
            // 存在しない場合:
            //      無いDB座標の更新はなので、グローバルリストの更新もない。
            //      AddToDB処理を行う。
            // 存在する場合:
            //      存在するDB座標の更新なので、
            //      グローバルリストは再チェックした上で、更新→UpdateToDBの処理を行う。
            if (stakeoutCoord.CoordID == 0)
            {
                // A stakeoutCoord with CoordID 0 is new. Each branch runs its own transaction and
                // returns the SO_ID of the stakeout row it wrote.
                return AddToDBStakeout(instance, sourceCoord, stakeoutCoord, tsRawData, type);
            }
            else
            {
                return UpdateToDBStakeout(instance, sourceCoord, stakeoutCoord, tsRawData, type);
            }
        }


        /// <summary>
        /// TSRawDataのValueに、CoordinateのIDを記録して、保存する
        /// 対象点名のPointIDも記録して、保存する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="rawData"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static int AddToDBStakeout(BaseDataCenter instance, SurveyCoordinate sourceCoord, SurveyCoordinate stakeoutCoord, TSRawData rawData, StakeoutType type)
        {
            try
            {
                // All inserts below share one transaction. A DCException is rethrown unchanged
                // after rollback, and any other exception becomes a DCException with ErrorAddToDB.
                instance.DBConnection.BeginTransaction();
                // Coordinateを登録する
                DbCoordinate dbcd = ConvStakeOutToDbCoordinate(instance, stakeoutCoord, false);

                // 記録機能を決定する
                switch (type)
                {
                    case StakeoutType.StakeoutRoad_List:
                    case StakeoutType.StakeoutRoad_Point:
                        dbcd.RecordedFunction = RecordedFunction.StakeoutRoad;
                        break;
                    default:
                        dbcd.RecordedFunction = RecordedFunction.Stakeout;
                        break;
                }

                // The coordinate's RecDate and the caller's TimeStamp are both set from the raw
                // data's time, so the saved point and the in-memory one carry the same time.
                dbcd.RecDate = rawData.TimeStamp;
                stakeoutCoord.TimeStamp = rawData.TimeStamp;

                dbcd.AddToDB(instance.DBConnection);
                // The coordinate is saved first because its CoordID has to be on rawData before
                // the raw record is stored.
                rawData.CoordID = dbcd.CoordID;

                // ポイントIDを保存して、TSRawDataをDBに登録する
                // SO座標が登録の場合、座標管理の設定どおりのポイント登録になる
                rawData.PointName = stakeoutCoord.PointName;
                rawData.PointCode = stakeoutCoord.PointCode;

                // Writing the ID back makes a later RecordToDB_StakeoutData call with the same
                // object take the update path.
                stakeoutCoord.CoordID = dbcd.CoordID;

                // グローバルリストにこのデータを追加する
                AddToGlobalList(instance, dbcd);

                // The point name is stored before the TS raw record, and the raw record before the
                // stakeout row, whose TSRawID is taken from the raw record just saved.
                RawDataControl.AddToDB_PointName(instance, rawData);
                RawDataControl.AddToDB_TSRawData(instance, rawData);

                // SO_ID(データに依存しない控え)をDBに登録
                DbStakeOut staOutData = new DbStakeOut();
                staOutData.TSRawID = rawData.TSRawID;
                staOutData.Note = dbcd.Note;

                staOutData.AddToDB(instance.DBConnection);
                instance.DBConnection.CommitTransaction();
                return staOutData.SO_ID;
            }
            catch (DCException dce)
            {
                instance.DBConnection.RollBackTransaction();
                throw dce;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorAddToDB, Properties.Resources.DCExceptionMes_ErrorAddToDB);
            }
        }

        private static int UpdateToDBStakeout(BaseDataCenter instance, SurveyCoordinate sourceCoord, SurveyCoordinate stakeoutCoord, TSRawData rawData, StakeoutType type)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                // Reloads the existing coordinate and overwrites it from stakeoutCoord, forcing
                // the stakeout type and the measured source; type is not consulted on this path.
                DbCoordinate dbcd = ConvStakeOutToDbCoordinate(instance, stakeoutCoord, true);

                dbcd.UpdateToDB(instance.DBConnection);
                rawData.CoordID = dbcd.CoordID;
                UpdateGlobalList(instance, dbcd);

                // ポイントIDは記録を分けていないのでスキップ

                List<TSRawData> lst = RawDataControl.SearchDbByCoordID(instance, rawData.CoordID);
                // Only the first TS raw record linked to the coordinate is updated, by its
                // TSRawID; the point name is not touched.
                if (lst != null && lst.Count > 0)
                {
                    RawDataControl.UpdateToDB_TSRawData(instance, lst[0].TSRawID);
                }

                // SO_ID(データに依存しない控え)をDBに更新
                DbStakeOut staOutData = DbStakeOut.SearchDbByCoordID(instance.DBConnection, dbcd.CoordID);
                // The stakeout row is found through the coordinate ID, and only its Note is
                // refreshed from the coordinate.
                staOutData.Note = dbcd.Note;

                staOutData.UpdateToDB(instance.DBConnection);
                instance.DBConnection.CommitTransaction();
                return staOutData.SO_ID;
            }
            catch (DCException dce)
            {
                instance.DBConnection.RollBackTransaction();
                throw dce;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorUpdateToDB, Properties.Resources.DCExceptionMes_ErrorAddToDB);
            }
        }

        private static DbCoordinate ConvStakeOutToDbCoordinate(BaseDataCenter instance, SurveyCoordinate stakeoutCoord, bool mode)
        {
            DbCoordinate cd = null;

            // True reloads the stored coordinate by CoordID and overwrites it; false builds a new
            // unsaved one. Either way PointType becomes exactly StakeoutPoint and DataSource
            // Measure, whatever stakeoutCoord.Type and DataSource held.
            if (mode)
            {
                cd = ConvertToDbCoordinate(instance, stakeoutCoord, stakeoutCoord.CoordID);
            }
            else
            {
                cd = ConvertToSetDbCoordinate(stakeoutCoord);
            }

            cd.PointType = PointTypeT.StakeoutPoint;
            cd.DataSource = DataSource.Measure;

            return cd;
        }
        #endregion

        #region 品質評価

        /// <summary>
        /// 品質評価の座標情報
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordinate"></param>
        /// <returns></returns>
        public static CoordSOInfo GetCoordSOInfo(BaseDataCenter instance, SurveyCoordinate coordinate)
        {
            CoordSOInfo ret = null;

            // The quality-info record is looked up with the coordinate's CoordID, and null means
            // none is stored.
            DbSoCoordItemInfo soInfo = DbSoCoordItemInfo.SearchDB(instance.DBConnection, coordinate.CoordID);
            if (soInfo != null)
            {
                ret = new CoordSOInfo(soInfo);
            }

            return ret;
        }

        public static void SetCoordSOInfo(BaseDataCenter instance, CoordSOInfo soInfo)
        {
            // Saving is left entirely to CoordSOInfo.UpdateToDB.
            soInfo.UpdateToDB(instance);
        }

        public static SurveyCoordinate GetSOCoordinate(BaseDataCenter dc, CoordSOInfo soInfo)
        {
            SurveyCoordinate ret = null;

            // Follows the chain from quality info to stakeout row to TS raw record to coordinate;
            // a cleared SO_ID, as left by RemoveDbStakeOutData, or a missing stakeout row gives
            // null.
            if (soInfo.SO_ID != null)
            {
                //品質評価の座標情報からSO控を取得
                DbStakeOut SOctrl = DbStakeOut.SearchDB(dc.DBConnection, (int)soInfo.SO_ID);

                if (SOctrl != null)
                {
                    //SO控から生データを取得
                    DbTSRawData TSdata = DbTSRawData.SearchDB(dc.DBConnection, (int)SOctrl.TSRawID);

                    if (TSdata.CoordID.HasValue)
                    {
                        //生データから座標情報を取得
                        ret = ConvertToSurveyCoordinate(DbCoordinate.SearchDB(dc.DBConnection, (int)TSdata.CoordID));

                        // TimeStamp is replaced by the raw record's MsrDate instead of keeping the
                        // coordinate's RecDate.
                        ret.TimeStamp = TSdata.MsrDate;
                    }
                }
            }

            return ret;
        }
        #endregion

        #region 使われていない処理(スマート杭打チェック機能で導入する為に生存)
        public static List<CoordSOInfo> GetCoordSOInfoList(BaseDataCenter dc)
        {
            // Every record returned by the search with a null key is wrapped in a CoordSOInfo, in
            // the order returned.
            List<DbSoCoordItemInfo> soList = DbSoCoordItemInfo.SearchDB(dc.DBConnection, null);

            List<CoordSOInfo> ret = new List<CoordSOInfo>();
            foreach (DbSoCoordItemInfo soInfo in soList)
            {
                ret.Add(new CoordSOInfo(soInfo));
            }

            return ret;
        }

        #endregion
    }
}
