/*
 * Builds the MDC export as one list of lines in a fixed order. An A header comes first, then a B
 * line with job, instrument, serial number and date, then each station's observations as C, D, E
 * and F lines, and a closing Z line. Each line is its text, a checksum from CalcCkS and ",\r\n".
 * ExportExecute reads station, backsight and observation rows from the database and sorts each
 * station's rows by measurement date. lastBBlock and lastCBlock keep B and C lines from repeating.
 * ExportExecute returns null, so its caller runs it once; import is not supported and throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// ＭＤＣデータのスペックを表すクラス
    /// </summary>
    internal class APARawState : State
    {
        /// <summary>
        /// ＭＤＣデータインポート
        /// </summary>
        /// <param name="strLine">文字列</param>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // ※ＭＤＣネイティブフォーマットはインポートしません。
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ＭＤＣデータエクスポート
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();

            // ループ変数流用用途で使用
            string lastBBlock = string.Empty, lastCBlock = string.Empty;

            // Ａブロック
            string aBlock = CreateABlockString(param);
            // The A line's content depends on DspCode (see CreateABlockString).
            stringList.Add(aBlock);

            // Ｂブロック
            DBConnection dbs = param.Connection;
            List<DbStation> dbList = DbStation.GetStationListFromDB(dbs);
            // With no station there is nothing to export, and ERR_NODATA is thrown before any
            // further block is built.
            if (dbList.Count == 0)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }

            // DateTime.MaxValue marks that no date has been found yet, and the loop below lowers
            // it. The later == test against MaxValue still works after relabelling as UTC, because
            // DateTime equality compares ticks and ignores Kind.
            DateTime dt = DateTime.MaxValue;
            dt = new DateTime(dt.Ticks, DateTimeKind.Utc);

            // dt is shared by all stations, so it ends as the earliest backsight date of any
            // station. The observation fallback runs for a station only while no date has been
            // found for any station so far.
            foreach (var db in dbList)
            {
                // 局数を保持しているのは丁張データだけ。丁張データの観測日時を求める。
                foreach (var bs in DbBSRawData.SearchDbByStationID(dbs, db.StationID))
                {
                    // The stored date is relabelled as UTC on the fetched object without changing
                    // its ticks, so the later ToLocalTime treats it as UTC.
                    bs.MsrDate = new DateTime(bs.MsrDate.Ticks, DateTimeKind.Utc);
                    if (dt > bs.MsrDate)
                    {
                        dt = bs.MsrDate;
                    }
                }
                // 丁張データがなかった場合。
                if (dt == DateTime.MaxValue)
                {
                    // TSRawData（基準方向検測は除く）の最初の観測日時を求める。
                    foreach(DbTSRawData ts in DbTSRawData.SearchDbByStationID(dbs, db.StationID))
                    {
                        ts.MsrDate = new DateTime(ts.MsrDate.Ticks, DateTimeKind.Utc);
                        if (dt > ts.MsrDate)
                        {
                            dt = ts.MsrDate;
                            // The break keeps the first row, in search order, that is earlier than
                            // dt; that row need not be the station's earliest.
                            break;
                        }
                    }
                }
            }

            // The observer is null, which string.Format writes as an empty field. If no date was
            // found at all, dt is still the MaxValue marker when it is formatted.
            string bBlock = CreateBBlockString(param.JobName, param.Instrument, param.SerialNumber, null, dt);
            // A new B block is emitted only when the date text differs.
            lastBBlock = bBlock;
            stringList.Add(bBlock);


            // 各観測局ごとにＣ→Ｄ→Ｅを出力
            foreach (var db in dbList)
            {
                // 基準点観測結果、基準方向観測結果、観測結果
                List<DbTSRawData> TSRawDataList;
                // The station's basic measurement rows and stake-out rows are merged into one
                // list.
                DbBasicMeasurePnt.SearchDbByStationID(dbs, db.StationID, out TSRawDataList);
                List<DbTSRawData> SOMsrList;
                DbStakeOut.SearchDbByStationID(dbs, db.StationID, out SOMsrList);
                TSRawDataList.AddRange(SOMsrList);

                //丁張設置局以外は昇準データを保持していない。観測局情報から入力値のデータを作成する
                if (db.LocalCoordSys == false)
                {
                    //BSRawDataで設定した観測データを取得する
                    List<DbBSRawData> BSRawDataList = DbBSRawData.SearchDbByStationID(dbs, db.StationID);
                    // A station without LocalCoordSys gets a backsight row built from its first
                    // BSRawData record, with its horizontal angle set to the station's
                    // BSInputAngle. With BackSight as H0 direction, CreateFBlockStringByTSRawData
                    // then writes that row's HA as the normalized difference BSInputAngle -
                    // BSInputAngle, which is zero.
                    DbTSRawData TSRawData = new DbTSRawData();
                    
                    //BSRawDataで設定した観測データがあった場合.
                    if (BSRawDataList != null && BSRawDataList.Count > 0)
                    {
                        //BSRawDataから、ATKファイルで必須のデータのみTSRawDataに上書きする。
                        //（HいくつかはTSRawDataに上書きされない場合あり）
                        DbBSRawData BSRawData = BSRawDataList[0];
                        TSRawData.Accuracy = BSRawData.Accuracy;
                        TSRawData.HA = db.BSInputAngle;
                        TSRawData.Ht = BSRawData.Ht;
                        TSRawData.MsrDate = BSRawData.MsrDate;
                        TSRawData.PointID = BSRawData.PointID;
                        TSRawData.PPM = BSRawData.PPM;
                        TSRawData.Pressure = BSRawData.Pressure;
                        TSRawData.PrismConst = BSRawData.PrismConst;
                        TSRawData.SD = BSRawData.SD;
                        TSRawData.StationID = BSRawData.StationID;
                        TSRawData.TargetType = BSRawData.TargetType;
                        TSRawData.Temperature = BSRawData.Temperature;
                        TSRawData.VA = BSRawData.VA;
                        //先頭にBSRawDataのデータを設定する.
                        TSRawDataList.Insert(0, TSRawData);
                    }
                }

                if (TSRawDataList != null && TSRawDataList.Count > 0)
                {
                    // The sort sets the F line order and the times in the D line; the inserted
                    // backsight row ends up wherever its date falls.
                    TSRawDataList.Sort(CompareByMsrDate);

                    // first marks the station's earliest row, which triggers the B, D and E lines;
                    // index numbers the F lines from 1 within each station.
                    bool first = true;
                    int index = 1;
                    foreach (var tsRawData in TSRawDataList)
                    {                        
                        // Cancellation is checked once per row.
                        CheckCancel(context);

                        if (first)
                        {
                            // The B line is rebuilt from the earliest row's date and added only
                            // when its text differs from the last B line. lastCBlock is then
                            // cleared, so a C line always follows a new B line.
                            bBlock = CreateBBlockString(param.JobName, param.Instrument, param.SerialNumber, null, new DateTime(tsRawData.MsrDate.Ticks, DateTimeKind.Utc));
                            // Ｂブロックの観測日時が変更した場合
                            if (string.Compare(lastBBlock, bBlock) != 0)
                            {
                                lastBBlock = bBlock;
                                stringList.Add(bBlock);
                                lastCBlock = string.Empty;
                            }
                        }

                        // The C line uses this row's temperature, pressure and PPM, and it is
                        // added only when its text changes, so consecutive rows with the same
                        // conditions share one C line.
                        bool meteorological = (param.Meteorological != 0);
                        string cBlock = CreateCBlockString(WeatherCode.Undefined, 0, param, 
                                                           tsRawData.Temperature, tsRawData.Pressure, tsRawData.PPM,
                                                           meteorological);
                        // Ｃブロックが変更した場合
                        if (string.Compare(lastCBlock, cBlock) != 0)
                        {
                            stringList.Add(cBlock);
                            lastCBlock = cBlock;
                        }

                        if (first)
                        {
                            string strPointName = "";
                            // The station point name stays empty when the station has no point ID
                            // or no matching name record.
                            if (db.StnPointID != null)
                            {
                                DbPointNameControl dbCtrl = DbPointNameControl.SearchDB(dbs, db.StnPointID.Value);
                                if (dbCtrl != null)
                                {
                                    strPointName = dbCtrl.PointName;
                                }
                            }

                            // Start and end times come from the first and last rows of the sorted
                            // list, relabelled as UTC and shown as local HH:mm.
                            DateTime dtStart = TSRawDataList[0].MsrDate;
                            DateTime dtEnd = TSRawDataList[TSRawDataList.Count - 1].MsrDate;
                            dtStart = new DateTime(dtStart.Ticks, DateTimeKind.Utc);
                            dtEnd = new DateTime(dtEnd.Ticks, DateTimeKind.Utc);
                            dtStart = dtStart.ToLocalTime();
                            dtEnd = dtEnd.ToLocalTime();

                            string dist = GetDistanceFormat(param.MeasureDistanceRoundMeter);

                            // Fields 4 and 5 are written back to back: "9911" followed by the row
                            // count padded to three digits, so 7 rows give "9911007". Field 1 is
                            // null and comes out empty, and the station's instrument height uses
                            // the MeasureDistanceRoundMeter format.
                            string dblock = string.Format("D,{0:s},{1:s},{2:dist},{3:s},{4:s}{5:000},{6:s},{7:s},"
                                                            .Replace("dist", dist),
                                                            strPointName, null,
                                                            GetDistanceByUnit(db.Hi, param.UnitDistance), "0", "9911",
                                                            TSRawDataList.Count,
                                                            dtStart.ToString("HH:mm"), dtEnd.ToString("HH:mm")
                                                            );
                            dblock = dblock + CalcCkS(dblock) + ",\r\n";

                            stringList.Add(dblock);

                            // With retry false, the E line reads E,0, before its checksum.
                            string eBlock = CreateEBlockString(false);

                            stringList.Add(eBlock);

                            first = false;
                        }

                        // Every row, the first included, becomes one F line numbered by index.
                        string fBlock = CreateFBlockStringByTSRawData(param, dbs, index, tsRawData, db.BSInputAngle);
                        stringList.Add(fBlock);
                        index++;
                    }

                }

            }

            // Ｚブロック
            string zBlock = CreateZBlockString();
            stringList.Add(zBlock);

            // Returning null ends the caller's state loop after this single pass.
            return null;
        }

        /// <summary>Ａブロック構文の操作</summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <returns>Ａブロック構文</returns>
        protected string CreateABlockString(DataExchangeParam param)
        {
            // Ａブロック部分構文ひな形作成
            string aBlock = string.Empty;
            // DspCode 0 gives "A,01,". DspCode 1 gives "A,02," followed by the software name and
            // version. Any other value throws a plain Exception, which ends the export.
            switch (param.DspCode)
            {
                case 0:
                    aBlock = string.Format("A,{0:s},", "01");
                    aBlock = aBlock + CalcCkS(aBlock) + ",\r\n";
                    break;
                case 1:
                    string strABlockFormat = "A,{0:s},{1:s},{2:s},";
                    string softName = param.SoftName;
                    string softVer = param.SoftVersion;
                    aBlock = string.Format(strABlockFormat, "02", softName, softVer);
                    aBlock = aBlock + CalcCkS(aBlock) + ",\r\n";
                    break;
                default:
                    throw new Exception();
            }
            return aBlock;
        }

        /// <summary>Ｂブロック構文の操作</summary>
        /// <param name="jobName">ジョブ名</param>
        /// <param name="instrument">機種</param>
        /// <param name="serialNumber">仮定番号</param>
        /// <param name="observer">観測者</param>
        /// <param name="time">時刻</param>
        /// <returns>Ｂブロック構文</returns>
        protected string CreateBBlockString(string jobName, string instrument, string serialNumber, string observer, DateTime time)
        {
            // Ｂブロック部分構文ひな形作成
            string bBlock = string.Format("B,{0:s},{1:s},{2:s},{3:s},{4:s},", 
                                        jobName, instrument, serialNumber, observer, time.ToLocalTime().ToString("yy/MM/dd"));
            return bBlock + CalcCkS(bBlock) + ",\r\n";
        }

        /// <summary>Ｃブロック構文の操作</summary>
        /// <param name="weatherCode">天候<br>0:不明、1:晴、2:曇、3:雨、4:雪、9:風</br></param>
        /// <param name="windScale">風速<br>0:普通、1:風強、2:おだやか</br></param>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <param name="temprature">気温</param>
        /// <param name="pressure">気圧</param>
        /// <param name="ppmValue">ｐｐｍ補正値</param>
        /// <param name="meteorological">気象補正</param>
        /// <returns>Ｃブロック構文</returns>
        protected string CreateCBlockString(WeatherCode weatherCode, int windScale, DataExchangeParam param,
                                            Temperature temprature, Pressure pressure, double? ppmValue, bool meteorological)
        {
            string cBlock;

            // The PPM field comes from ppmValue when it is present. Otherwise it comes from
            // temperature and pressure through TSControl.GetDistPPM when meteorological is set, or
            // is 0. Every branch writes the weather code as its number, the wind scale, the
            // temperature and pressure text, the PPM as an int, and a final 1.
            if (ppmValue == null)
            {
                if (meteorological)
                {
                    // The PPM double is wrapped as a Distance only to use Distance.Round with step
                    // 1 in meters, and the result is then cast to int.
                    int distppm = (int)(double)Distance.Round((Distance)TSControl.GetDistPPM((double)temprature, (double)pressure), DistanceUnit.Meter, 1d);
                    cBlock = string.Format("C,{0:D},{1:D},{2:s},{3:s},{4:D},{5:D},",
                        (int)weatherCode, windScale, temprature.ToString(), pressure.ToString(), distppm, 1);
                }
                else
                {
                    int distppm = 0;
                    cBlock = string.Format("C,{0:D},{1:D},{2:s},{3:s},{4:D},{5:D},",
                        (int)weatherCode, windScale, temprature.ToString(), pressure.ToString(), distppm, 1);
                }
            }
            else
            {
                int distppm = (int)(double)Distance.Round((Distance)ppmValue.Value, DistanceUnit.Meter, 1d);
                cBlock = string.Format("C,{0:D},{1:D},{2:s},{3:s},{4:D},{5:D},",
                    (int)weatherCode, windScale, temprature.ToString(), pressure.ToString(), distppm, 1);
            }
            cBlock = cBlock + CalcCkS(cBlock) + ",\r\n";
            return cBlock;
        }

        /// <summary>Ｆブロック構文の操作</summary>
        /// <returns>Ｆブロック構文</returns>
        protected string CreateFBlockStringByTkMeasureData(DataExchangeParam param, DBConnection connection, 
                                                  DbTkMeasuringCondition tkMeasuringCondition, DbTkMeasureData tkMeasureData, int directionIndex)
        {
            // Point name and code come from the direction point record, and the rules below then
            // set some measurement values to DataEmpty before CreateFBlockString formats them.
            DbTkDirectionPoint dbTkDirectionPoint = DbTkDirectionPoint.SearchDB(connection, tkMeasureData.DirPntID);
            string pt = dbTkDirectionPoint.PointName;
            string code = dbTkDirectionPoint.FCode;

            Distance ht = tkMeasureData.Ht;
            Angle va = tkMeasureData.VA;
            Angle ha = tkMeasureData.HA;
            Distance sd1 = tkMeasureData.SD1;
            Distance sd2 = tkMeasureData.SD2;
            Distance prismConst = tkMeasureData.PrismConst;
            string inputCode = string.Empty;

            // A collimation point never keeps its horizontal angle, and it keeps its vertical
            // angle only on repetition 1.
            if (dbTkDirectionPoint.PointType == TkPointType.Collimation)
            {
                // 視通点は代表１のみ有効
                if (tkMeasureData.TsuikaiNumber == 1)
                {
                    ha = Angle.DataEmpty;
                }
                else
                {
                    ha = Angle.DataEmpty;
                    va = Angle.DataEmpty;
                }
            }

            // Ｖ追回し1回のみ
            if (tkMeasuringCondition.VTsuikai == 0)
            {
                // With VTsuikai 0, only repetition 1 on face 1 keeps VA and Ht. With a nonzero
                // VTsuikai, VA and Ht are kept up to that repetition, so VTsuikai 2 blanks them on
                // repetition 3.
                if (tkMeasureData.TsuikaiNumber != 1 || tkMeasureData.Face2 == true)
                {
                    // 2回目以降の追回しは空白
                    va = Angle.DataEmpty;
                    ht = Distance.DataEmpty;
                }
            }
            else if(tkMeasuringCondition.VTsuikai < tkMeasureData.TsuikaiNumber)
            {
                // 2回目以降の追回しは空白
                va = Angle.DataEmpty;
                ht = Distance.DataEmpty;
            }

            // Without either distance the prism constant is blanked as well.
            if (sd1 == Distance.DataEmpty && sd2 == Distance.DataEmpty)
            {
                prismConst = Distance.DataEmpty;
            }

            // 入力方法のコード
            if ((tkMeasureData.InputCode & TkInputCode.SD) == TkInputCode.SD)
            {
                // 数値入力
                inputCode = inputCode + "1";
            }
            else
            {
                // 自動補正あり（ＴＳＲ）
                inputCode = inputCode + "0";
            }
            // inputCode is built as three digits in the order SD, VA, HA, each 1 when that
            // InputCode flag is set and 0 otherwise; SD and HA set without VA give "101".
            if ((tkMeasureData.InputCode & TkInputCode.VA) == TkInputCode.VA)
            {
                // 数値入力
                inputCode = inputCode + "1";
            }
            else
            {
                // 自動補正あり（ＴＳＲ）
                inputCode = inputCode + "0";
            }
            if ((tkMeasureData.InputCode & TkInputCode.HA) == TkInputCode.HA)
            {
                // 数値入力
                inputCode = inputCode + "1";
            }
            else
            {
                // 自動補正あり（ＴＳＲ）
                inputCode = inputCode + "0";
            }

            // When HTsuikai is 0, the repetition is passed as 0, which CreateFBlockString writes
            // as zone digit 9.
            int hTsuikai = (tkMeasuringCondition.HTsuikai == 0) ? 
                            0 : tkMeasureData.TsuikaiNumber;

            return CreateFBlockString(param, tkMeasureData.Face2, hTsuikai, directionIndex, pt, code,
                                    ht, va, ha, sd1, sd2, prismConst, inputCode);
        }

        /// <summary>Ｆブロック構文の操作</summary>
        /// <returns>Ｆブロック構文</returns>
        protected string CreateFBlockStringByTSRawData(DataExchangeParam param, DBConnection connection,
                                                       int index, DbTSRawData TSRawData, Angle bsInputAngle)
        {
            // Ｆブロック部分構文ひな形作成

            // 点名称取得
            DbPointNameControl dbPointNameControl = DbPointNameControl.SearchDB(connection, TSRawData.PointID);
            // Point name and code come from the point record for TSRawData.PointID.
            string pt = dbPointNameControl.PointName;

            // コード取得
            string code = dbPointNameControl.FCode;

            // 反射キャビネット高（器械高）
            Distance ht = TSRawData.Ht;

            // 鉛直角
            Angle va = TSRawData.VA;

            // 水平角
            Angle ha = TSRawData.HA;
            // With BackSight as H0 direction, the angle is measured from the station's backsight
            // input angle and normalized; otherwise the stored angle is written as is.
            switch (param.H0Direction)
            {
                case AngleH0Direction.BackSight:
                    // 水平０有効
                    ha = Angle.Normalization(TSRawData.HA - bsInputAngle);
                    break;
                default:
                    ha = TSRawData.HA;
                    break;
            }

            // 傾斜距離
            Distance sd1 = TSRawData.SD;

            // 水平距離
            Distance sd2 = Distance.DataEmpty;

            // 反射プリズム定数
            Distance prismConst = TSRawData.PrismConst;

            // These rows are written as face 1 with horizontal repetition 0 (zone digit 9), no
            // horizontal distance and input code "000".
            return CreateFBlockString(param, false, 0, index, pt, code,
                                    ht, va, ha, sd1, sd2, prismConst, "000");
        }

        /// <summary>Ｆブロック構文の操作</summary>
        /// <returns>Ｆブロック構文</returns>
        protected string CreateFBlockString(DataExchangeParam param, bool face2, int hTsuikai, int directionIndex,
                                            string pt, string code, Distance ht, Angle va, Angle ha,
                                            Distance sd1, Distance sd2, Distance prismConst, string inputCode)
        {
            try
            {
                // The zone is r for face 1 or l for face 2, then the repetition number or 9 when
                // it is 0, then the direction index in three digits: face 1, repetition 0 and
                // index 5 give "r9005".
                string strZone = string.Empty;

                // ゾーン部
                strZone = String.Format("{0:s}{1:D}{2:000}",
                                       (face2 == true) ? "l" : "r",
                                       (hTsuikai == 0) ? 9 : hTsuikai,
                                       directionIndex
                                      );
                // The prism constant is multiplied by 1000 before it is written with one decimal
                // place.
                prismConst *= 1000;

                // Ｆブロック部分構文ひな形作成
                string fBlock;
                // A non-numeric AngleRoundDms throws here, and the exception is handled by the
                // catch below.
                int angleRoundDms = Int32.Parse(param.AngleRoundDms);
                // The two layouts differ. With DspCode 0 the prism constant is field 1 and no code
                // is written. Otherwise field 1 is empty and the prism constant and code follow
                // the input code. Both layouts leave two empty fields before the input code.
                if (param.DspCode == 0)
                {
                    string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
                    string fBlockFormat = "F,{0:s},{1:f1},{2:dist},{3:s},{4:s},{5:s},{6:dist},{7:dist},,,{8:s},".Replace("dist", distFormat);

                    // Both angles are written in DMS and rounded by angleRoundDms.
                    string strHA = RoundEx.ToString(ha, AngleUnit.DMS, angleRoundDms);
                    string strVA = RoundEx.ToString(va, AngleUnit.DMS, angleRoundDms);

                    DistanceUnit exportUnit = param.UnitDistance;
                    fBlock = string.Format(fBlockFormat, pt, prismConst,
                                                      GetDistanceByUnit(ht, exportUnit),
                                                      strZone, strHA, strVA,
                                                      GetDistanceByUnit(sd1, exportUnit),
                                                      GetDistanceByUnit(sd2, exportUnit),
                                                      inputCode);
                }
                else
                {
                    string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
                    string fBlockFormat = "F,{0:s},{1:s},{2:dist},{3:s},{4:s},{5:s},{6:dist},{7:dist},,,{8:s},{9:f1},{10:s},"
                        .Replace("dist", distFormat);
                    string strHA = string.Empty, strVA = string.Empty;

                    strHA = RoundEx.ToString(ha, AngleUnit.DMS, angleRoundDms);
                    strVA = RoundEx.ToString(va, AngleUnit.DMS, angleRoundDms);

                    DistanceUnit exportUnit = param.UnitDistance;
                    fBlock = string.Format(fBlockFormat, pt, null,
                                                            GetDistanceByUnit(ht, exportUnit),
                                                            strZone, strHA, strVA,
                                                            GetDistanceByUnit(sd1, exportUnit),
                                                            GetDistanceByUnit(sd2, exportUnit),
                                                            inputCode, prismConst, code);
                }
                fBlock = fBlock + CalcCkS(fBlock) + ",\r\n";
                return fBlock;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and null is returned in place of a line; the
                // caller adds the result to the list unchanged.
                UIParts.ExceptionMessage.Show(ex);
                return null;
            }
        }

        /// <summary>Ｅブロック構文の操作</summary>
        /// <returns>Ｅブロック構文</returns>
        protected string CreateEBlockString(bool retry)
        {
            // The single field is 1 when retry is set and 0 otherwise.
            string eBlock = "E,{0:s},";
            string eBlockOutput;
            if (retry)
            {
                eBlockOutput = string.Format(eBlock, "1");
            }
            else
            {
                eBlockOutput = string.Format(eBlock, "0");
            }
            eBlockOutput = eBlockOutput + CalcCkS(eBlockOutput) + ",\r\n";
            return eBlockOutput;
        }
        /// <summary>Ｚブロック構文の操作</summary>
        /// <returns>Ｚブロック構文</returns>
        protected string CreateZBlockString()
        {
            // The Z line is "Z," followed by its checksum.
            string zBlock = "Z," + CalcCkS("Z,") + ",\r\n";
            return zBlock;
        }

        /// <summary>観測日時の比較（指定された２値を比較）</summary>
        private int CompareByMsrDate(DbTSRawData lhs, DbTSRawData rhs)
        {
            // DateTime.Compare orders by ticks and ignores Kind, so dates relabelled as UTC keep
            // their order.
            return DateTime.Compare(lhs.MsrDate, rhs.MsrDate);
        }
    }
}
