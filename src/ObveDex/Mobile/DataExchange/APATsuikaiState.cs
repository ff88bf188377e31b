/*
 * Builds the whole APA traverse export text in one ExportExecute call: an A record, then for each
 * station a B record and, for each of its measuring conditions, an optional C record, a D record
 * and E and F records for the measurement rows, and finally a Z record. Stations, conditions,
 * sight points and measurements are read through param.Connection and matched in memory by
 * StationID, MsrCndID and DirPntID. Two strings keep the last B and C texts across stations so
 * that repeats are not written again. GetDirectionIndex gives each sight point its 1-based place
 * in the condition's point list, and CompareByTsuikai and CompareByMsrData set the order of the F
 * rows.
 */
using ObveDex.Mobile.DBManager;
using System;
using System.Collections.Generic;

/// @addtogroup DataExchange
/// @{
namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// APA書式の走向観測方式
    /// </summary>
    class APATsuikaiState : APARawState
    {

        /// <summary>
        /// エクスポート処理
        /// </summary>
        /// <param name="context">自身の情報</param>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="stringList">APA書式から作成された情報</param>
        /// <returns>(実行中)自身 (実行後)状態遷移先のNone</returns>
        override public State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            // Builds the whole file in one call, A through Z records, and returns null so the
            // context loop stops.
            stringList = new List<string>();

            // The same connection is used for every database read below and is also passed to each
            // F record builder.
            DBConnection connection = param.Connection;

            // Holds the text of the last B record written, so it can be compared with the next
            // station's B text.
            string recordOldJobName = String.Empty;
            // Holds the text of the last C record written; it is emptied each time a new B record
            // goes out.
            string recordOldBlockName = String.Empty;

            //--------------------
            // Aブロックの作成
            //--------------------
            string aBlockString = CreateABlockString(param);
            // The A record is added first, before any station is read, so it always heads the
            // list.
            stringList.Add(aBlockString);

            //-----------
            // 測点取得
            //-----------
            List<DbTkStation> tkStationList = DbTkStation.GetStationListFromDB(connection);
            // A database with no stations stops the export with a no-data error.
            if (tkStationList.Count == 0)
            {
                // This throws out of ExportExecute, so the caller's loop never receives the list
                // that already holds the A record.
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }


            // All measurements, conditions and sight points are loaded once and then filtered per
            // station in memory.
            List<DbTkMeasureData> tkMeasureDataList = DbTkMeasureData.SearchDB(connection, null);      //すべてのデータ
            // Like the measurements, all conditions are loaded once and then filtered by StationID
            // for each station.
            List<DbTkMeasuringCondition> tkMeasuringConditionListAll = DbTkMeasuringCondition.SearchDB(connection, null);
            // Sight points carry both a StationID and a MsrCndID, and both are used for filtering:
            // per station here, and per condition further down.
            List<DbTkDirectionPoint> tkDirectionPointListAll = DbTkDirectionPoint.SearchDB(connection, null);

            // Stations are handled in the order GetStationListFromDB returns them, and that order
            // sets the order of the B, C and D records in the output.
            foreach (DbTkStation tkStation in tkStationList)
            {
                // Cancellation is checked once per station here, and again per condition and per
                // written row below.
                CheckCancel(context);

                // These lists are rebuilt for every station, so nothing from one station carries
                // over to the next except the last B and C texts.
                List<DbTkMeasureData> tkMeasureDataStation = new List<DbTkMeasureData>();
                List<DbTkMeasuringCondition> tkMeasuringConditionStationList = new List<DbTkMeasuringCondition>();
                List<DbTkDirectionPoint> tkDirectionPointStationList;

                //この測点の観測条件
                foreach (DbTkMeasuringCondition tkMeasuringCondition in tkMeasuringConditionListAll)
                {
                    // Only conditions whose StationID matches are kept, so a condition is never
                    // written under another station.
                    if (tkMeasuringCondition.StationID == tkStation.StationID)
                    {
                        tkMeasuringConditionStationList.Add(tkMeasuringCondition);
                    }
                }

                //測点に関係の持っている視準点を抽出する
                tkDirectionPointStationList = new List<DbTkDirectionPoint>();
                // This list holds the sight points of every condition of the station; the split by
                // MsrCndID comes later, inside the condition loop.
                foreach (DbTkDirectionPoint tkDirectionPoint in tkDirectionPointListAll)
                {
                    if (tkDirectionPoint.StationID == tkStation.StationID)
                    {
                        tkDirectionPointStationList.Add(tkDirectionPoint);
                    }
                }

                //--------------------------------------
                // 観測結果データから、測点に関係のある結果かを判別する
                //--------------------------------------
                foreach (DbTkMeasureData tkMeasureData in tkMeasureDataList)
                {
                    // A measurement belongs to this station when its sight point ID is among this
                    // station's sight points.
                    DbTkDirectionPoint hitTkDirectionPoint = tkDirectionPointStationList.Find(delegate (DbTkDirectionPoint dir)
                    {
                        // A match needs only the DirPntID; a measurement has no StationID test of
                        // its own and reaches a station only through its sight point.
                        return (dir.DirPntID == tkMeasureData.DirPntID);
                    }
                    );

                    // A measurement whose sight point is not among this station's points is left
                    // out here, and a measurement that matches no station is never exported.
                    if (hitTkDirectionPoint != null)
                    {
                        tkMeasureDataStation.Add(tkMeasureData);
                    }
                }

                // The earliest measurement time of the station goes into the B record; a station
                // with no measurements keeps DateTime.MaxValue.
                DateTime stationTime = System.DateTime.MaxValue;
                // A linear scan for the earliest MsrDate among this station's rows.
                foreach (DbTkMeasureData tkMeasureData in tkMeasureDataStation)
                {
                    // The strict comparison keeps the first of several rows that share the
                    // earliest time.
                    if (stationTime > tkMeasureData.MsrDate)
                        stationTime = tkMeasureData.MsrDate;
                }

                //-------------------------------
                // Bブロックの作成
                //-------------------------------
                string bBlockString = CreateBBlockString(param.JobName, tkStation.ModelName, tkStation.SerialNo, tkStation.Observer, stationTime);
                // A B record is written only when its text differs from the previous one. Writing
                // it resets the stored C text, so the next condition always writes a fresh C
                // record.
                if (String.Compare(recordOldJobName, bBlockString) != 0)
                {
                    // With an empty recordOldJobName, the first station always writes its B
                    // record.
                    stringList.Add(bBlockString);
                    // Keeps the text just written, so the next station writes no B record when its
                    // text is the same.
                    recordOldJobName = bBlockString;
                    // Clearing the C text makes the first C record under this B record always be
                    // written, even when it matches the one before.
                    recordOldBlockName = String.Empty;
                }


                // 測点に関係ある観測条件の取得
                foreach (DbTkMeasuringCondition tkMeasuringCondition in tkMeasuringConditionStationList)
                {
                    // Cancellation is checked before each condition as well as before each
                    // station.
                    CheckCancel(context);

                    //この条件の視準点
                    List<DbTkDirectionPoint> tkDirectionPointCondList = new List<DbTkDirectionPoint>();
                    // Starts at int.MaxValue so that any real ID replaces it; it stays at MaxValue
                    // only when the station has no sight points.
                    int listMin = int.MaxValue;
                    DbTkDirectionPoint targetDir = null;

                    //--------
                    // 基準点を最初にもってくる
                    //--------

                    //--------
                    //基準点の抽出
                    //--------
                    foreach (DbTkDirectionPoint tkDirectionPoint in tkDirectionPointStationList)
                    {
                        // The reference point is the station's sight point with the lowest ID,
                        // taken over all conditions, and it is listed first as index 1.
                        listMin = Math.Min(listMin, tkDirectionPoint.DirPntID);
                    }


                    // With no sight points, targetDir stays null, the condition list stays empty
                    // because every later add needs targetDir, and the empty-list check below ends
                    // the condition loop.
                    if (listMin != int.MaxValue)
                    {
                        // Find returns the first point with the lowest ID, and that point becomes
                        // the reference point of every condition of this station.
                        targetDir = tkDirectionPointStationList.Find(dir => dir.DirPntID == listMin);
                    }

                    //--------
                    // 基準点を算入
                    //--------
                    if (targetDir != null)
                    {
                        // The reference point is added first, so GetDirectionIndex always gives it
                        // index 1.
                        tkDirectionPointCondList.Add(targetDir);
                    }

                    //--------
                    // 基準点以外を算入
                    //--------
                    foreach (DbTkDirectionPoint tkDirectionPoint in tkDirectionPointStationList)
                    {
                        // The other points are kept only when they belong to this condition; the
                        // reference point is never added twice.
                        if (tkDirectionPoint.MsrCndID == tkMeasuringCondition.MsrCndID)
                        {
                            // With no reference point nothing is added here, which keeps the
                            // condition list empty.
                            if (targetDir != null && targetDir.DirPntID != tkDirectionPoint.DirPntID)
                            {
                                tkDirectionPointCondList.Add(tkDirectionPoint);
                            }
                        }
                    }

                    //------------------------------
                    // 条件データ抽出
                    //------------------------------
                    List<DbTkMeasureData> tkMeasureDataCond = new List<DbTkMeasureData>();
                    // The rows of this condition are taken from the station's rows and keep the
                    // order SearchDB returned them in.
                    foreach (DbTkMeasureData tkMeasureData in tkMeasureDataStation)
                    {

                        //--------
                        // この条件の観測種別データのみ
                        //--------
                        if (tkMeasureData.SurveyType != tkMeasuringCondition.SurveyType
                            && targetDir.DirPntID != tkMeasureData.DirPntID)
                        {
                            // A row is skipped only when its survey type differs and it is also
                            // not the reference point, so rows of the reference point pass
                            // whatever their survey type.
                            continue;
                        }


                        //--------
                        // 観測種別が単観測の場合は右側のみ
                        //--------
                        if (tkMeasuringCondition.HTsuikai == 0 && (tkMeasureData.Face2 == true || tkMeasureData.TsuikaiNumber != 1))
                        {
                            // With a round count of 0 (single observation), only face-1 rows of
                            // round 1 pass; for example, a face-1 row of round 2 is dropped.
                            continue;
                        }

                        //--------
                        // 方向数の制限
                        //--------
                        if (tkMeasuringCondition.HTsuikai != 0 && tkMeasureData.TsuikaiNumber > tkMeasuringCondition.HTsuikai)
                        {
                            // Rows beyond the condition's round count are dropped; for example,
                            // with HTsuikai 2, rows with TsuikaiNumber 3 or more are skipped.
                            continue;
                        }

                        // The row passed the survey type, single observation and round limit
                        // filters in that order.
                        tkMeasureDataCond.Add(tkMeasureData);
                    }

                    // Leaves the condition loop, so any later conditions of this station are
                    // skipped as well.
                    if (tkDirectionPointCondList.Count == 0)
                    {
                        break;
                    }

                    // A condition without measurements has no period to write and is skipped.
                    if (tkMeasureDataCond.Count == 0)
                    {
                        continue;
                    }

                    //-------------------------------
                    // Cブロックの作成
                    //-------------------------------
                    string cBlockString = CreateCBlockString(
                        tkStation.WeatherCode,
                        tkStation.WindScale,
                        param,
                        tkStation.Temperature,
                        tkStation.Pressure,
                        tkStation.PPM,
                        tkStation.AtmosphericCorrection
                    );

                    // Stations with identical atmospheric data share one C record.
                    if (String.Compare(recordOldBlockName, cBlockString) != 0)
                    {
                        // The C record is built only from station weather and atmospheric fields
                        // and param, so two conditions of the same station always give the same
                        // text.
                        stringList.Add(cBlockString);
                        // Stored so that the next condition or station with the same text writes
                        // no second C record.
                        recordOldBlockName = cBlockString;
                    }


                    //この条件の期間
                    DateTime condStartTime = new DateTime(tkMeasureDataCond[0].MsrDate.Ticks, DateTimeKind.Utc);
                    // The start and end times come from the first and last kept rows in database
                    // order, not from a search for the earliest and latest times.
                    DateTime condEndtTime = new DateTime(tkMeasureDataCond[tkMeasureDataCond.Count - 1].MsrDate.Ticks, DateTimeKind.Utc);
                    // The stored ticks are treated as UTC and converted to local time before they
                    // are formatted as HH:mm.
                    condStartTime = condStartTime.ToLocalTime();
                    condEndtTime = condEndtTime.ToLocalTime();

                    //TkMeasuringConditionの水平・鉛直の走向数
                    int tkMeasuringConditionHorzDirNum = (tkMeasuringCondition.HTsuikai != 0) ? tkMeasuringCondition.HTsuikai : 9; //走向数
                    // The vertical count follows the same rule, so VTsuikai 0 is written as 9.
                    int tkMeasuringConditionVartDirNum = (tkMeasuringCondition.VTsuikai != 0) ? tkMeasuringCondition.VTsuikai : 9; //走向数
                    // The set count and the Dokutei value are copied as they are and make up the
                    // last two digits of the status flag.
                    int tkMeasuringConditionMsrSet = tkMeasuringCondition.MsrSet;
                    int tkMeasuringConditionDokutei = tkMeasuringCondition.Dokutei;

                    // Eccentric stations write "1" and all others write "0".
                    string sec1Flag = (tkStation.EccentricPnt) ? "1" : "0";
                    string sec2Flag = string.Empty;
                    // Four digits run together, for example 2, 2, 1 and 0 give "2210"; a value of
                    // 10 or more would add a digit.
                    sec2Flag = tkMeasuringConditionHorzDirNum.ToString() + tkMeasuringConditionVartDirNum.ToString() + tkMeasuringConditionMsrSet.ToString() + tkMeasuringConditionDokutei.ToString();

                    // The distance format depends on the rounding setting and is used only for the
                    // instrument height field of the D record.
                    string distanceFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
                    // The "dist" placeholder is swapped for the distance format string before
                    // formatting. The direction count slot gets null, which formats as an empty
                    // field.
                    string dBlockString = string.Format("D,{0:s},{1:s},{2:dist},{3:s},{4:s}{5:000},{6:s},{7:s},".Replace("dist", distanceFormat),
                        tkStation.StationName,          //測点名称
                        null,               //方向数
                        GetDistanceByUnit(tkStation.Hi, param.UnitDistance),        //器械高
                        sec1Flag,           //偏心の有無フラグ
                        sec2Flag,           //観測状態フラグ
                        tkDirectionPointCondList.Count,             //視準点の数
                        condStartTime.ToString("HH:mm"),            //条件開始時刻
                        condEndtTime.ToString("HH:mm")              //条件終了時刻
                        );
                    // The checksum is worked out over the D text built so far, then a comma and
                    // CRLF end the record.
                    dBlockString += CalcCkS(dBlockString) + ",\r\n";
                    // The D record comes after any B or C record of this condition and before its
                    // E and F records.
                    stringList.Add(dBlockString);


                    //-------------------------------
                    // 単観測の場合はステータスを1にする
                    //-------------------------------
                    if (tkMeasuringCondition.HTsuikai == 0)
                    {
                        // This sets the flag on the loaded condition object only; nothing here
                        // writes it back to the database.
                        tkMeasuringCondition.StatusFlags = 1;
                    }

                    // For a round count of 0 this branch is always taken because of the assignment
                    // above; otherwise it depends on the StatusFlags value loaded from the
                    // database.
                    if (tkMeasuringCondition.StatusFlags == 1)
                    {
                        // Holds the rows for the first E section: the non-retry rows plus copied
                        // reference point rows for the later rounds.
                        List<DbTkMeasureData> tkMeasureDataListMsr = new List<DbTkMeasureData>();
                        // Collects the retry rows of this survey type; it is used only to decide
                        // whether a retry E section is written.
                        List<DbTkMeasureData> retryTkMeasureDataList = new List<DbTkMeasureData>();
                        // Keeps the copied reference point rows, so the retry section can copy
                        // them again for each round.
                        List<DbTkMeasureData> retryTkMeasureDataListRef = new List<DbTkMeasureData>();

                        foreach (DbTkMeasureData tkMeasureData in tkMeasureDataCond)
                        {
                            // Cancellation is checked for every row as the first E section is
                            // prepared.
                            CheckCancel(context);

                            //----------------
                            // リトライデータはスキップ
                            //----------------
                            if (tkMeasureData.RetryData)
                            {
                                // Retry measurements are held back for the second E section, and
                                // only those of this condition's survey type are kept.
                                if (tkMeasureData.SurveyType == tkMeasuringCondition.SurveyType)
                                {
                                    // Retry rows of other survey types are dropped without being
                                    // counted.
                                    retryTkMeasureDataList.Add(tkMeasureData);
                                }
                                continue;
                            }

                            //---------------
                            // 単観測の場合は右側だけ
                            //---------------
                            if (tkMeasuringCondition.HTsuikai == 0 && tkMeasureData.Face2)
                            {
                                continue;
                            }

                            // Rows that reach this point go into the first E section, before any
                            // reference point copies made from them.
                            tkMeasureDataListMsr.Add(tkMeasureData);

                            //TkDirectionPointの中にtkMeasureData.DirPntIDが含まれていて、タイプが基準点の場合は、複観測分を作製しなければならない


                            if (tkDirectionPointStationList.Find(dir => dir.DirPntID == tkMeasureData.DirPntID).PointType == TkPointType.StandardPoint)
                            {
                                // Adds one copy of the reference point row for each further round;
                                // for example, HTsuikai 3 adds copies with TsuikaiNumber 2 and 3,
                                // and HTsuikai 0 or 1 adds none.
                                for (int subi = 2; subi <= tkMeasuringCondition.HTsuikai; subi++)
                                {
                                    // Only the fields below are copied; MsrDate and every other
                                    // field keep the defaults of a new DbTkMeasureData.
                                    DbTkMeasureData tkMeasureDataInsert = new DbTkMeasureData();

                                    tkMeasureDataInsert.DirPntID = tkMeasureData.DirPntID;
                                    tkMeasureDataInsert.TsuikaiNumber = subi;
                                    tkMeasureDataInsert.Face2 = tkMeasureData.Face2;
                                    tkMeasureDataInsert.PrismConst = tkMeasureData.PrismConst;
                                    tkMeasureDataInsert.SurveyType = tkMeasureData.SurveyType;
                                    tkMeasureDataInsert.RetryData = tkMeasureData.RetryData;

                                    // The copy is listed in the first E section, so every round
                                    // there starts from the reference point.
                                    tkMeasureDataListMsr.Add(tkMeasureDataInsert);
                                    // The same copy object is also kept for the retry section,
                                    // which copies it again.
                                    retryTkMeasureDataListRef.Add(tkMeasureDataInsert);
                                }
                            }
                        }

                        // The order is round first, then face and point as set by
                        // CompareByTsuikai.
                        tkMeasureDataListMsr.Sort(CompareByTsuikai);

                        //------------
                        // Eブロックの出力(常用観測結果)
                        //------------
                        string eBlockString = CreateEBlockString(false);
                        // The first E record is written with false and the retry E record with
                        // true.
                        stringList.Add(eBlockString);

                        // Rows are written in the order that CompareByTsuikai has just set.
                        foreach (DbTkMeasureData tkMeasureData in tkMeasureDataListMsr)
                        {
                            CheckCancel(context);

                            //--------------------------
                            // 視準点Index&Pointを取得
                            //--------------------------
                            int tkDirectionPointIndex = GetDirectionIndex(tkDirectionPointCondList, tkMeasureData.DirPntID);

                            // The index passed to the F record is the point's 1-based place in
                            // this condition's list, so the reference point is always 1.
                            string fBlockString = CreateFBlockStringByTkMeasureData(param, connection, tkMeasuringCondition, tkMeasureData, tkDirectionPointIndex);
                            stringList.Add(fBlockString);
                        }

                        //------------
                        // Eブロックの出力(再観測結果)
                        //------------
                        if (retryTkMeasureDataList.Count > 0)
                        {
                            // A retry E record is written as soon as at least one retry row of
                            // this survey type exists, and removed below if no F row follows it.
                            eBlockString = CreateEBlockString(true);
                            stringList.Add(eBlockString);

                            // Used afterwards to drop the retry E record when nothing follows it.
                            int outputBlockPreStringCount = stringList.Count;       //Eブロックを出力する前のブロック数を保管しておく

                            // The group size is recomputed for every row from that row's round
                            // number.
                            int retryCount = 0;         //再観測データの数

                            //-------------------
                            // 複観測の場合は観測回数分倍になっている
                            //-------------------
                            int subRetryCount = 0;      //単観測の場合、基準点の数
                            // Counts the points of type StandardPoint in this condition's list;
                            // the count is used both for the group size and to decide whether
                            // reference point copies are added.
                            foreach (DbTkDirectionPoint tkDirectionPointCond in tkDirectionPointCondList)
                            {
                                if (tkDirectionPointCond.PointType == TkPointType.StandardPoint)
                                {
                                    subRetryCount++;
                                }
                            }

                            // pictureTkMeasureData collects the current retry group, and
                            // nonPictureTkMeasureData holds round-1 repeat rows until that group
                            // has been written.
                            List<DbTkMeasureData> pictureTkMeasureData = new List<DbTkMeasureData>();
                            List<DbTkMeasureData> nonPictureTkMeasureData = new List<DbTkMeasureData>();

                            //-------------------
                            // 比較用にDirPntIDを保持するため、デフォルト作成
                            //-------------------
                            DbTkMeasureData oldTkMeasureData = new DbTkMeasureData();

                            //-------------------
                            // tkMeasureList内のはMsrDate順で保持されているはずなので、
                            // Dateでソートする
                            //-------------------
                            tkMeasureDataCond.Sort(CompareByMsrData);

                            // This walks every row of the condition in time order, not only the
                            // retry rows, because non-retry rows also update the previous-row
                            // state.
                            foreach (DbTkMeasureData tkMeasureData in tkMeasureDataCond)
                            {
                                //-----------------
                                // 比較している観測点
                                //-----------------
                                if (tkMeasureData.TsuikaiNumber > 1)
                                {
                                    // Retry rows are written in full groups: one row per
                                    // non-reference point, doubled for the two faces. For example,
                                    // 4 points with 1 reference point and rounds > 0 gives (4 - 1)
                                    // * 2 = 6.
                                    retryCount = (tkMeasuringCondition.HTsuikai == 0) ? tkDirectionPointCondList.Count - subRetryCount : (tkDirectionPointCondList.Count - subRetryCount) * 2;
                                }
                                else
                                {
                                    // Round 1 groups include every point; for example, 4 points
                                    // give 8 rows when the round count is above 0, and 4 rows when
                                    // it is 0.
                                    retryCount = (tkMeasuringCondition.HTsuikai == 0) ? tkDirectionPointCondList.Count : tkDirectionPointCondList.Count * 2;
                                }

                                // Cancellation is checked once per row in the time-ordered walk.
                                CheckCancel(context);

                                //--------------------------
                                // 視準点Index&Pointを取得
                                //--------------------------
                                if (tkMeasureData.TsuikaiNumber == 1 && tkMeasureData.DirPntID == oldTkMeasureData.DirPntID &&
                                     tkMeasureData.Face2 == oldTkMeasureData.Face2 &&
                                     tkMeasureData.TsuikaiNumber == oldTkMeasureData.TsuikaiNumber)
                                {
                                    // A round-1 row that repeats the previous row's point and face
                                    // is written at once when no group is open, and otherwise held
                                    // until the group is complete.
                                    if (pictureTkMeasureData.Count == 0)
                                    {
                                        // The index comes from the same condition list, so
                                        // repeated rows keep the index used in the first E
                                        // section.
                                        int tkDirectionPointIndex = GetDirectionIndex(tkDirectionPointCondList, tkMeasureData.DirPntID);
                                        String fBlockString = CreateFBlockStringByTkMeasureData(param, connection, tkMeasuringCondition, tkMeasureData, tkDirectionPointIndex);
                                        // With no open group, the repeat row is written right away
                                        // and lands in its time order.
                                        stringList.Add(fBlockString);
                                    }
                                    else
                                    {
                                        // Held rows are written only after the open group is
                                        // complete; if it never completes, they are not written.
                                        nonPictureTkMeasureData.Add(tkMeasureData);
                                    }
                                }
                                else
                                {
                                    // Only retry rows of this survey type join a group; every
                                    // other row goes on only to update the previous-row state.
                                    if (tkMeasureData.RetryData && tkMeasureData.SurveyType == tkMeasuringCondition.SurveyType)
                                    {
                                        // A group is written only when its size equals retryCount
                                        // exactly, so the group size must match for output to
                                        // happen.
                                        pictureTkMeasureData.Add(tkMeasureData);
                                        // Once a full group is collected, it is written in round
                                        // order, followed by the rows that were waiting.
                                        if (pictureTkMeasureData.Count == retryCount)
                                        {
                                            //-----------------
                                            // 複観測の場合
                                            //-----------------
                                            if (subRetryCount > 0)
                                            {
                                                // Walks the reference point copies made for the
                                                // first E section and picks those of the same round
                                                // as the row that completed the group.
                                                foreach (DbTkMeasureData tkMeasureDataListMsrTmp in retryTkMeasureDataListRef)
                                                {
                                                    // Adds the copied reference point rows for the same
                                                    // round, so each retry round starts from the
                                                    // reference point again.
                                                    if (tkMeasureDataListMsrTmp.TsuikaiNumber <= tkMeasuringCondition.HTsuikai
                                                        && tkMeasureDataListMsrTmp.TsuikaiNumber > 1
                                                        && tkMeasureData.TsuikaiNumber == tkMeasureDataListMsrTmp.TsuikaiNumber)
                                                    {
                                                        // A new object is made for each group, so the copies
                                                        // in the first E section are never changed.
                                                        DbTkMeasureData tkMeasureDataInsert = new DbTkMeasureData();
                                                        tkMeasureDataInsert.DirPntID = tkMeasureDataListMsrTmp.DirPntID;
                                                        tkMeasureDataInsert.TsuikaiNumber = tkMeasureDataListMsrTmp.TsuikaiNumber;
                                                        tkMeasureDataInsert.Face2 = tkMeasureDataListMsrTmp.Face2;
                                                        tkMeasureDataInsert.PrismConst = tkMeasureDataListMsrTmp.PrismConst;
                                                        // Copies are marked as retry data whatever the
                                                        // source row held.
                                                        tkMeasureDataInsert.RetryData = true;
                                                        tkMeasureDataInsert.SurveyType = tkMeasureDataListMsrTmp.SurveyType;
                                                        // The copy joins the group before the sort, so it
                                                        // takes its place in the round, face and ID order.
                                                        pictureTkMeasureData.Add(tkMeasureDataInsert);
                                                    }
                                                }
                                            }

                                            // The same order as in the first E section: round,
                                            // then face and ID as CompareByTsuikai sets.
                                            pictureTkMeasureData.Sort(CompareByTsuikai);
                                            foreach (DbTkMeasureData tkMeasureDataTmp in pictureTkMeasureData)
                                            {
                                                CheckCancel(context);

                                                //--------------------------
                                                // 視準点Index&Pointを取得
                                                //--------------------------
                                                int tkDirectionPointIndex = GetDirectionIndex(tkDirectionPointCondList, tkMeasureDataTmp.DirPntID);
                                                String fBlockString = CreateFBlockStringByTkMeasureData(param, connection, tkMeasuringCondition, tkMeasureDataTmp, tkDirectionPointIndex);
                                                stringList.Add(fBlockString);
                                            }
                                            // Emptied after writing so the next group is counted
                                            // from zero.
                                            pictureTkMeasureData.Clear();

                                            //---------------
                                            //常用観測点できなかった点を書く
                                            //---------------
                                            foreach (DbTkMeasureData nonPictureMeasureDataTmp in nonPictureTkMeasureData)
                                            {
                                                // Held repeat rows are written after the group, in
                                                // the order they were collected.
                                                CheckCancel(context);
                                                //--------------------------
                                                // 視準点Index&Pointを取得
                                                //--------------------------
                                                int tkDirectionPointIndex = GetDirectionIndex(tkDirectionPointCondList, nonPictureMeasureDataTmp.DirPntID);
                                                String fBlockString = CreateFBlockStringByTkMeasureData(param, connection, tkMeasuringCondition, nonPictureMeasureDataTmp, tkDirectionPointIndex);
                                                stringList.Add(fBlockString);
                                            }
                                            // Emptied so held rows are written only once.
                                            nonPictureTkMeasureData.Clear();
                                        }
                                    }
                                }
                                // Updated for every row, including rows that were skipped; the
                                // first row is compared with a freshly made DbTkMeasureData.
                                oldTkMeasureData = tkMeasureData;
                            }

                            // If no F record came after the retry E record, that E record is
                            // removed.
                            if (outputBlockPreStringCount > 0 && outputBlockPreStringCount == stringList.Count)
                            {
                                // Nothing was added after the retry E record, so the last list
                                // entry is that E record and it is the one removed.
                                stringList.RemoveAt(outputBlockPreStringCount - 1);
                            }
                        }
                    }
                    else
                    {
                        // Conditions whose status flag is not 1 write all rows under one retry E
                        // record, in time order.
                        string eBlockString = CreateEBlockString(true);
                        // All rows of these conditions come under a single retry E record, with no
                        // first E section.
                        stringList.Add(eBlockString);

                        // Time order replaces the database order used for the period on the D
                        // record.
                        tkMeasureDataCond.Sort(CompareByMsrData);

                        foreach (DbTkMeasureData tkMeasureData in tkMeasureDataCond)
                        {
                            CheckCancel(context);

                            //--------------
                            // 再出力で自分の観測条件でないものはスキップする
                            //--------------
                            if (tkMeasureData.RetryData == true && tkMeasureData.SurveyType != tkMeasuringCondition.SurveyType)
                            {
                                // Retry rows of other survey types are skipped, while non-retry
                                // rows pass whatever their survey type.
                                continue;
                            }

                            //--------------------------
                            // 視準点Index&Pointを取得
                            //--------------------------
                            int tkDirectionPointIndex = GetDirectionIndex(tkDirectionPointCondList, tkMeasureData.DirPntID);

                            // Single observation writes face 1 only.
                            if (tkMeasuringCondition.HTsuikai == 0 && tkMeasureData.Face2 == true)
                                continue;

                            // The F record is written with the row's index in this condition's
                            // list; no rounds are copied in this branch.
                            String fBlockString = CreateFBlockStringByTkMeasureData(param, connection, tkMeasuringCondition, tkMeasureData, tkDirectionPointIndex);
                            stringList.Add(fBlockString);
                        }
                    }
                }
            }

            //---------------
            // Zブロックの作成
            //---------------
            string zBlockString = CreateZBlockString();
            // The Z record closes the list after every station and condition has been written.
            stringList.Add(zBlockString);

            // Returning null ends the state loop in the context.
            return null;

        }


        /// <summary>
        /// index検索
        /// </summary>
        /// <param name="tkDirectionPointList"></param>
        /// <param name="dirPntID"></param>
        /// <returns></returns>
        private int GetDirectionIndex(List<DbTkDirectionPoint> tkDirectionPointList, int dirPntID)
        {
            // Indexes start at 1; the reference point, which is listed first, gets 1. A missing ID
            // gives -1.
            int cnt = 1;

            // A linear search through the condition list in order, so the first matching point
            // decides the index.
            foreach (DbTkDirectionPoint tkDirectionPoint in tkDirectionPointList)
            {
                if (tkDirectionPoint.DirPntID == dirPntID)
                {
                    // For example, a list with IDs 7, 3 and 9 gives index 3 for ID 9.
                    return (cnt);
                }
                cnt++;
            }

            // -1 is returned when the ID is not in the list, including for an empty list.
            return -1;
        }

        /// <summary>
        /// 走向番号、望遠鏡の正反、視準点IDの順にソート
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        private Int32 CompareByTsuikai(DbTkMeasureData lhs, DbTkMeasureData rhs)
        {
            // A null rhs with a non-null lhs would throw here; only a null lhs is handled.
            if (lhs == null)
            {
                // Two null rows compare as equal.
                return rhs != null ? -1 : 0;  // if x == null and y != null, x < y
            }

            // The round number is the main key: lower rounds sort first, for example all round 1
            // rows before round 2.
            if (lhs.TsuikaiNumber < rhs.TsuikaiNumber)
                return -1;
            else if (lhs.TsuikaiNumber > rhs.TsuikaiNumber)
                return 1;
            else if (lhs.TsuikaiNumber % 2 != 0)
            {
                // Odd rounds put face 1 before face 2; face 1 rows sort by rising ID and face 2
                // rows by falling ID, so round 1 with points 1, 2 and 3 goes F1 1, 2, 3 and then
                // F2 3, 2, 1.
                if (lhs.Face2 == false && rhs.Face2 == true)
                {
                    return -1;
                }
                else if (lhs.Face2 == true && rhs.Face2 == false)
                {
                    return 1;
                }
                else if (lhs.Face2 == false && rhs.Face2 == false)
                {
                    if (lhs.DirPntID < rhs.DirPntID)
                    {
                        return -1;
                    }
                    else if (lhs.DirPntID > rhs.DirPntID)
                    {
                        return 1;
                    }
                }
                else if (lhs.Face2 == true && rhs.Face2 == true)
                {
                    if (lhs.DirPntID > rhs.DirPntID)
                    {
                        return -1;
                    }
                    else if (lhs.DirPntID < rhs.DirPntID)
                    {
                        return 1;
                    }
                }
            }
            else
            {
                // 偶数
                if (lhs.Face2 == false && rhs.Face2 == true)
                {
                    // Even rounds turn the order around: face 2 comes first with rising ID, then
                    // face 1 with falling ID, so round 2 goes F2 1, 2, 3 and then F1 3, 2, 1.
                    return 1;
                }
                else if (lhs.Face2 == true && rhs.Face2 == false)
                {
                    return -1;
                }
                else if (lhs.Face2 == false && rhs.Face2 == false)
                {
                    if (lhs.DirPntID < rhs.DirPntID)
                    {
                        return 1;
                    }
                    else if (lhs.DirPntID > rhs.DirPntID)
                    {
                        return -1;
                    }
                }
                else if (lhs.Face2 == true && rhs.Face2 == true)
                {
                    if (lhs.DirPntID > rhs.DirPntID)
                    {
                        return 1;
                    }
                    else if (lhs.DirPntID < rhs.DirPntID)
                    {
                        return -1;
                    }
                }
            }
            // Rows with the same round, face and ID compare as equal, and since List.Sort is not
            // stable their order among themselves is not fixed.
            return 0;
        }

        /// <summary>
        /// 測定データ時間でソート
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        private Int32 CompareByMsrData(DbTkMeasureData lhs, DbTkMeasureData rhs)
        {
            // Orders rows by measurement time, earliest first.
            return System.DateTime.Compare(lhs.MsrDate, rhs.MsrDate);
        }

    }
}
