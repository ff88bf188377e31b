/*
 * Writes survey work, such as observations, coordinates, calculation results, job settings and
 * stakeout checks, as tagged log records through a shared LogWriter. Each public record method
 * opens a record with LogStart, writes named attributes through LogOutAtrb or one of the
 * LogOutValue overloads, and closes it with LogEnd. Some helpers, such as OutObsData, the
 * coordinate writers and LogChildObsTsuiSetting, write attributes only and rely on the caller's
 * open record. Each write checks m_LogWriter for null first, so an instance built with a null
 * writer writes nothing. Numbers pass through AppResources formatting and ReplaceToPeriod.
 * AtrNo.MeasureKind given as an attribute number tells the coordinate and observation helpers to
 * skip that field.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出力データ保存クラス
    /// </summary>
    public class LogRecord
    {
        #region 定数定義

        #endregion
        #region クラス変数

        /// <summary>
        /// Destination of every record; when null, LogStart, LogEnd and every LogOut* method return
        /// before touching it, so constructing with a null writer is valid and silences output
        /// while record methods still evaluate their arguments.
        /// </summary>
        private Common.LogWriter m_LogWriter;
        /// <summary>
        /// Only BackSightAngle is read from the station, and it is read at the moment each
        /// horizontal angle is converted (OutObsData and the offset records), not cached here.
        /// </summary>
        private Station m_Station;
        /// <summary>
        /// Turns numeric attribute codes into their logged text inside LogOutAtrb.
        /// </summary>
        private LogAttribute m_attribute;

        private CoordinatePrmIO m_Prm = new CoordinatePrmIO();
        /// <summary>
        /// Supplies V0Direction and H0Direction for the VA and HA conversions in the REM, Tsuikai
        /// and offset records.
        /// </summary>
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        /// <param name="lw">ログ保存クラス</param>
        /// <param name="station">局設置クラス</param>
        public LogRecord(Common.LogWriter lw, Station station)
        {
            m_LogWriter = lw;
            m_Station = station;
            m_attribute = new LogAttribute();
            m_Prm.Read();
            // The settings are loaded once, before any record can be written; m_AnglePrmIO is
            // never re-read, so angle settings changed later reach only LogJobOpen and
            // LogInitialPrmAngle, which read their own AnglePrmIO.
            m_AnglePrmIO.Read();
        }

        /// <summary>デストラクタ</summary>
        ~LogRecord()
        {
            // The finalizer only drops the reference; nothing is flushed or closed on the writer
            // from here.
            m_LogWriter = null;
        }
        #endregion

        #region パブリックメソッド

        /// <summary>개별 레코드의 시작(Log記録情報)</summary>
        /// <param name="tagNo"> タグ番号</param>
        public void LogStart(TagNo tagNo)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) return;
            // The tag number is turned into its name by LogTools.CngTagName; every record method
            // in this class pairs this call with LogEnd, and child records (as in LogJobCreate)
            // are opened and closed inside their parent.
            m_LogWriter.WriteStart(LogTools.CngTagName(tagNo));
        }

        /// <summary>개별 레코드의 종료</summary>
        public void LogEnd()
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) return;
            // Takes no tag, so which record is closed depends on the strict LogStart/LogEnd
            // nesting kept by the callers in this class.
            m_LogWriter.WriteEnd();
        }
        #endregion

        #region パブリック_属性出力メソッド群
        /// <summary>列挙型の属性を記録(Log記録情報)</summary>
        /// <param name="atrNo">属性番号</param>
        /// <param name="value">記録する値 </param>
        public void LogOutAtrb(AtrNo atrNo, int value)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) return;

            // The attribute name is resolved the same way in every LogOut* method, so the name
            // written always comes from LogTools.CngAtrName.
            string atrName = LogTools.CngAtrName(atrNo);
            // Stays empty for any attribute number without a case below; for example
            // LogOutAtrb(AtrNo.Coord_N, 3) still writes the Coord_N name, but with an empty value
            // instead of the number.
            string attribute = string.Empty;

            // Each case picks the LogAttribute getter that translates the code; some numbers share
            // a getter: ProcessNo and MeasuringPoint use GetMPTType, Slopemode and Observation use
            // GetObserveType, and all three KatayamaType numbers use GetDefLineType.
            switch(atrNo)
            {
                case AtrNo.JobType:			//	ジョブの種類
                    attribute = m_attribute.GetJobType(value);
                    break;
                case AtrNo.Coord_PType:		// 01-05,辺長,角度,グリッド,その他,不明
                    attribute = m_attribute.GetPointType(value);
                    break;
                case AtrNo.ImportForm:		// 1:Brimeto L3,2:SdrPack
                    attribute = m_attribute.GetImportFormat(value);
                    break;
                case AtrNo.ExportForm:		// 1:エクスポートフォーマット
                    attribute = m_attribute.GetExportFormat(value);
                    break;
                case AtrNo.SvXSec_Weather:		// 1:晴れ2:曇り3:雨
                    attribute = m_attribute.GetWeatherType(value);
                    break;
                case AtrNo.SvXSec_WindForce:		// 1:微風2:軟風3:並風4:強風
                    attribute = m_attribute.GetWindForceType(value);
                    break;
                case AtrNo.IpMode:			// 1:1次/2:2次/3:3次
                    attribute = m_attribute.GetIPModeType(value);
                    break;
                case AtrNo.ProcessNo:		// 1：トータルステーション 観測(ノンプリ)型
                case AtrNo.MeasuringPoint:  // 1：鉄筋間隔計測
                    attribute = m_attribute.GetMPTType(value);
                    break;
                case AtrNo.MsrDirection:	// 1:凸/2:凹
                    attribute = m_attribute.GetDirectionType(value);
                    break;
                case AtrNo.Slopemode:       // 距離モード
                case AtrNo.Observation:     // 座標計算データ
                    attribute = m_attribute.GetObserveType(value);
                    break;
                case AtrNo.RemoteConfig:	// 1：フォルダ 2：ファイル
                    attribute = m_attribute.GetRemoteType(value);
                    break;
                case AtrNo.V1:              // 座標系設定
                    attribute = m_attribute.GetCoordSettingType(value);  
                    break;
                case AtrNo.CurveCalcType:
                    attribute = m_attribute.GetCurvePrmType(value);
                    break;
                case AtrNo.Tanperpen:
                    attribute = m_attribute.GetXSectionType(value);
                    break;
                case AtrNo.WorkType:
                    attribute = m_attribute.GetWorkerType(value);
                    break;
                case AtrNo.WorkKind:
                    attribute = m_attribute.GetFormCtrlType(value);
                    break;
                case AtrNo.PickupP:
                    attribute = m_attribute.GetStakeoutType(value);
                    break;
                case AtrNo.Type1:           // 1:外側 2:内側
                    attribute = m_attribute.GetCornerCutOffLineType(value);
                    break;
                case AtrNo.Type2:           // 1:外側 2:内側
                    attribute = m_attribute.GetCornerCutOffCurveType(value);
                    break;
                case AtrNo.KatayamaType:    // 1:オフセット 2:平行線
                case AtrNo.KatayamaType2:
                case AtrNo.KatayamaType3:
                    attribute = m_attribute.GetDefLineType(value);
                    break;
                case AtrNo.OfstHvtype:
                    attribute = m_attribute.GetOffsetCalcType(value);
                    break;
                case AtrNo.AngleCalcType:
                    attribute = m_attribute.GetAngleCalcType(value);
                    break;
                case AtrNo.IkpType:         // 1:現在観測点を後視点としない 2:後視点を現在観測点 3:現在観測点を後視点 
                case AtrNo.IkpType2:
                    attribute = m_attribute.GetStationSetupType(value);
                    break;
                case AtrNo.TKFlag:
                    attribute = m_attribute.GetBenchMarkType(value);
                    break;

                // 表面反射補正//
                case AtrNo.Input:			// 基準点の入力方法
                    attribute = m_attribute.GetTsuikaiTkType(value);
                    break;
                case AtrNo.InputSD:
                case AtrNo.InputHA:
                case AtrNo.InputVA:
                                            // LogChildObsTsuiData feeds these three attribute
                                            // numbers 0 or 1 from BoolToInt, and all three are
                                            // read with the same getter.
                                            attribute = m_attribute.GetTsuikaiInputtype(value);
                    break;
                case AtrNo.Kyosei:
                    attribute = m_attribute.GetTsuikaiFaceType(value);
                    break;
                case AtrNo.Point:          
                    attribute = m_attribute.GetTsuikaiPointType(value);
                    break;
                case AtrNo.Retry:
                    attribute = m_attribute.GetRetrytype(value);
                    break;
                case AtrNo.Batsu:
                    attribute = m_attribute.GetBackSightInfo(value);
                    break;

                // 単位入力//
                case AtrNo.Job_DUN:    // 距離入力単位
                    // LogInitialPrmUnitMain writes Job_DUN and Job_AUN as literal strings through
                    // LogOutValue, so these branches matter only when a caller passes a numeric
                    // unit code to LogOutAtrb.
                    attribute = m_attribute.DistanceUnitType(value);
                    break;
                case AtrNo.Job_AUN:       // 角度入力単位
                    attribute = m_attribute.AngleUnitType(value);
                    break;
                case AtrNo.Job_ZA0:    // Az方位角(Azimuth0Direction)基準方向
                    attribute = m_attribute.Azimuth0Type(value);
                    break;
                case AtrNo.Job_VA0:         // 鉛直角(VA0Direction)基準方向
                    attribute = m_attribute.VA0Type(value);
                    break;
                case AtrNo.Job_COD:  // X,Y出力方向
                    attribute = m_attribute.CoorOrderType(value);
                    break;
                case AtrNo.Job_HA0:
                    attribute = m_attribute.HA0Type(value);
                    break;

                // 土工単位入力
                case AtrNo.Dimention:
                    attribute = m_attribute.Dimention(value);
                    break;
            }

            // Written even when no case matched, so the attribute always appears in the record,
            // possibly with an empty value.
            m_LogWriter.WriteAttribute(atrName, attribute);

        }

        /// <summary>double(小数型)の属性を記録(Log記録情報)</summary>
        /// <param name="atrNo">属性番号</param>
        /// <param name="dbl">記録する値 </param>
        public void LogOutValue(AtrNo atrNo, double dbl)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) return;

            string atrName = LogTools.CngAtrName(atrNo);
            // The double is cast to Distance so it gets distance formatting; unlike the Distance
            // overload there is no DataEmpty test, so every double is formatted.
            string value = AppResources.ToString((Distance) dbl, false);

            // Every numeric string in this class goes through ReplaceToPeriod before it is
            // written, so all attribute values share one separator handling.
            value = NumberDecimalSeparator.ReplaceToPeriod(value);

            m_LogWriter.WriteAttribute(atrName, value);
        }

        /// <summary>Distance型の属性を記録(Log記録情報)</summary>
        /// <param name="atrNo">属性番号</param>
        /// <param name="dstn">記録する値 </param>
        public void LogOutValue(AtrNo atrNo, Distance dstn)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) {
                return;
            }

            string atrName = LogTools.CngAtrName(atrNo);
            string value = string.Empty;
            // A DataEmpty distance is not skipped: the attribute is still written, with an empty
            // string value, so callers that want it absent must test HasValue or DataEmpty
            // themselves, as the form and coordinate helpers do.
            if(dstn != Distance.DataEmpty)
            {
                value = AppResources.ToString(dstn, false);
                value = NumberDecimalSeparator.ReplaceToPeriod(value);
            }

            m_LogWriter.WriteAttribute(atrName, value);
        }

        /// <summary>Angle型の属性を記録(Logファイル記録情報)</summary>
        /// <param name="atrNo">属性番号</param>
        /// <param name="angle">記録する値 </param>
        public void LogOutValue(AtrNo atrNo, Angle angle)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) {
                return;
            }

            string atrName = LogTools.CngAtrName(atrNo);

            // Angles are formatted by ToString_Angle, which for DMS-style units turns the decimal
            // point into dash-separated fields.
            m_LogWriter.WriteAttribute(atrName, ToString_Angle(angle));
        }

        /// <summary>DateTime型の属性を記録(Logファイル記録情報)</summary>
        /// <param name="atrNo">属性番号</param>
        /// <param name="dateTime">記録する値</param>
        public void LogOutValue(AtrNo atrNo, DateTime dateTime)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null) {
                return;
            }

            string atrName = LogTools.CngAtrName(atrNo);
            // ToLocalTime converts a Utc value, leaves a Local value unchanged and treats an
            // Unspecified value as UTC; the parameterless ToString uses the current culture's
            // general pattern, which has no fractional seconds.
            string value = dateTime.ToLocalTime().ToString();

            m_LogWriter.WriteAttribute(atrName, value);
        }

        public void LogOutValueEx(AtrNo atrNo, DateTime dateTime)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null)
            {
                return;
            }

            string atrName = LogTools.CngAtrName(atrNo);
            // Same text as the DateTime overload; the milliseconds dropped by that format are
            // written separately below.
            string value = dateTime.ToLocalTime().ToString();
            m_LogWriter.WriteAttribute(atrName, value);

            atrName = LogTools.CngAtrName(AtrNo.MilliSecond);
            // Milliseconds are written as a plain integer without padding; a time at 5 ms after
            // the second is written as "5", and one at 789 ms as "789".
            m_LogWriter.WriteAttribute(atrName, dateTime.Millisecond.ToString());
        }

        /// <summary>指定された型の属性を記録(Log記録情報)</summary>
        /// <typeparam name="T">人力の型</typeparam>
        /// <param name="atrNo">属性番号</param>
        /// <param name="value">記録する値</param>
        public void LogOutValue<T>(AtrNo atrNo, T value)
        {
            // ログ保存クラスがnull なら記録しない
            if(m_LogWriter == null)
            {
                return;
            }

            // Catches every type without a closer overload; by C# overload rules an int argument
            // binds here with T = int (an exact match beats the int-to-double conversion), so
            // integers, strings and nullable ints reach WriteAttribute unformatted.
            string atrName = LogTools.CngAtrName(atrNo);

            m_LogWriter.WriteAttribute(atrName, value);
        }

        /// <summary>2D座標出力</summary>
        /// <param name="name">点名</param>
        /// <param name="coord">2D座標</param>
        /// <param name="atrP">座標点名の属性番号</param>
        /// <param name="atrN">座標Nの属性番号</param>
        /// <param name="atrE">座標Eの属性番号</param>   
        /// <param name="atrZ">座標Zの属性番号</param>
        public void LogOutCoord(string name, Coordinate coord, AtrNo atrP, AtrNo atrN, AtrNo atrE, AtrNo atrZ)
        {
            OutCrdData(name, coord, atrP, atrN, atrE, atrZ);
        }

        /// <summary>3D座標出力</summary>
        /// <param name="coord">3D座標</param>
        /// <param name="mode">MDモードフラグ(true：モードあり)</param>
        /// <param name="atrP">座標点名の属性番号</param>
        /// <param name="atrN">座標Nの属性番号</param>
        /// <param name="atrE">座標Eの属性番号</param>   
        /// <param name="atrZ">座標Zの属性番号</param>
        public void LogOutCoord(SurveyCoordinate coord, bool mode, AtrNo atrP, AtrNo atrN, AtrNo atrE, AtrNo atrZ)
        {
            // MeasureKind is the marker OutCrdData tests for, so with mode false no Z attribute is
            // written even when the coordinate has a height.
            AtrNo _atrZ = Equals(mode, true) ? atrZ : AtrNo.MeasureKind;        // ※AtrNo.MeasureKindは無効値の為
            OutCrdData(coord, atrP, atrN, atrE, _atrZ);
        }

        /// <summary>2D座標出力(点名属性記録無し)</summary>
        /// <param name="name">点名</param>
        /// <param name="coord">2D座標</param>
        public void LogOutCoord(string name, Coordinate coord)
        {
            OutCrdData(name, coord, AtrNo.Coord_Point, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
        }

        public void LogOutCoordP1(SurveyCoordinate coord, bool mode)
        {
            // P1 through P4 differ only in the attribute numbers used; whether Z is written
            // depends on mode, as in LogOutCoord.
            LogOutCoord(coord, mode, AtrNo.P1, AtrNo.N2, AtrNo.E3, AtrNo.Z4);
        }

        public void LogOutCoordP2(SurveyCoordinate coord, bool mode)
        {
            LogOutCoord(coord, mode, AtrNo.P2, AtrNo.N5, AtrNo.E6, AtrNo.Z7);
        }

        public void LogOutCoordP3(SurveyCoordinate coord, bool mode)
        {
            LogOutCoord(coord, mode, AtrNo.P3, AtrNo.N8, AtrNo.E9, AtrNo.Z10);
        }
        public void LogOutCoordP4(SurveyCoordinate coord, bool mode)
        {
            LogOutCoord(coord, mode, AtrNo.P4, AtrNo.N11, AtrNo.E12, AtrNo.Z13);

        }

        public void LogOutAzFrom2Pt(SurveyCoordinate coord1, SurveyCoordinate coord2)
        {

            // Direction angle from coord1 to coord2 built from the 2D coordinates; it is then
            // passed through TurnHAngle and Normalization, and written without opening a record,
            // so the caller supplies the surrounding LogStart/LogEnd.
            var az = BasicCalc2D.CalcDirAngByCoord(coord1.Coordinate, coord2.Coordinate);

            az = BasicCalc2D.TurnHAngle(az);
            az = az.Normalization();

            LogOutValue(AtrNo.HA_DifP1P2, az);
        }

        public void LogOutCoordCP1(SurveyCoordinate coord, Distance rad, bool mode)
        {
            // Passing MeasureKind as the Z attribute means the center height is never logged,
            // whatever mode is; mode therefore has no effect on what this method writes. Point
            // name, N and E come first, then the radius.
            LogOutCoord(coord, mode, AtrNo.CenterP, AtrNo.CenterN, AtrNo.CenterE, AtrNo.MeasureKind);
            LogOutValue(AtrNo.RadInt, rad);
        }

        public void LogOutCoordCP2(SurveyCoordinate coord, Distance rad, bool mode)
        {
            LogOutCoord(coord, mode, AtrNo.CenterP2, AtrNo.CenterN2, AtrNo.CenterE2, AtrNo.MeasureKind);
            LogOutValue(AtrNo.RadInt2, rad);
        }


        public void LogOutCoordC1(SurveyCoordinate coord, bool mode)
        {
            // Start and end points use their own attribute sets; Z follows the mode flag.
            LogOutCoord(coord, mode, AtrNo.StartP, AtrNo.StartN, AtrNo.StartE, AtrNo.StartZ);
        }

        public void LogOutCoordC2(SurveyCoordinate coord, bool mode)
        {
            LogOutCoord(coord, mode, AtrNo.EndP, AtrNo.EndN, AtrNo.EndE, AtrNo.EndZ);
        }

        public void LogChildCalArea(string pointName, Coordinate pointCoord)
        {
            // Name, N and E only; the MeasureKind Z attribute suppresses height.
            LogOutCoord(pointName, pointCoord, AtrNo.Coord_Point, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.MeasureKind);
        }

        #endregion

        #region パブリック_レコード出力メソッド群

        /// <summary>RDM 逆算結果 出力(計算)</summary>
        /// <param name="rdmResult"> RDM 逆算結果</param>
        public void LogOutCalcCoordToAngleDist(RdmResult rdmResult)
        {
            // Distance members go through the Distance overload (blank when DataEmpty) and rHa and
            // rVp through the Angle overload; LogChildObsRDM writes the same result but sends rVp
            // and rGd through ToString_rVp and ToString_rGD, which give the LogNothig text for
            // empty values.
            LogStart(TagNo.CogoCd2Rw);
            LogOutValue(AtrNo.Sd, rdmResult.rSd);
            LogOutValue(AtrNo.Vd, rdmResult.rVd);
            LogOutValue(AtrNo.Hd, rdmResult.rHd);
            LogOutValue(AtrNo.TSRaw_HA, rdmResult.rHa);
            LogOutValue(AtrNo.Vp, rdmResult.rVp);
            LogOutValue(AtrNo.Gd, rdmResult.rGd);
            LogEnd();
        }

        public void LogOutCalcCoordToAngleDist(Angle ca, Distance HDP1P2, Distance HDP1P3)
        {
            // Same tag as the RdmResult overload but with a corner angle and two horizontal
            // distances in place of the RDM fields.
            LogStart(TagNo.CogoCd2Rw);
            LogOutValue(AtrNo.Corner, ca);
            LogOutValue(AtrNo.StartDist, HDP1P2);
            LogOutValue(AtrNo.EndDist, HDP1P3);
            LogEnd();
        }

        #endregion

        #region パブリック_観測値出力メソット群

        /// <summary>観測値 出力</summary>
        /// <param name="coord">観測した座標</param>
        /// <param name="rawData">観測値データ</param>
        public void LogOutCoordObs(SurveyCoordinate coord, TSRawData rawData)
        {
            // mode is true, so Z is written whenever the coordinate has one; the observation
            // follows with the default attribute set, all inside the caller's record.
            LogOutCoord(coord, true, AtrNo.Coord_Point, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
            OutObsData(rawData);
        }


        public void LogOutObserve(TSRawData rawData)
        {
            OutObsData(rawData);
        }

        public void LogOutObsCoordP1(TSRawData rawData, SurveyCoordinate coord)
        {
            // The point name is written first under P1, and the coordinate is then written with
            // MeasureKind as its name attribute so the name is not repeated; prism constant, point
            // code and point type attributes are the same for P1 and P2.
            LogOutValue(AtrNo.P1, coord.PointName);
            OutObsData(rawData, AtrNo.TSRaw_P1SD, AtrNo.TSRaw_P1HA, AtrNo.TSRaw_P1VA, AtrNo.TSRaw_P1HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_P1OT, AtrNo.PointCode, AtrNo.Coord_PType);
            OutCrdData(coord, AtrNo.MeasureKind, AtrNo.N2, AtrNo.E3, AtrNo.Z4);
        }
        public void LogOutObsCoordP2(TSRawData rawData, SurveyCoordinate coord)
        {
            LogOutValue(AtrNo.P2, coord.PointName);
            OutObsData(rawData, AtrNo.TSRaw_P2SD, AtrNo.TSRaw_P2HA, AtrNo.TSRaw_P2VA, AtrNo.TSRaw_P2HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_P2OT, AtrNo.PointCode, AtrNo.Coord_PType);
            OutCrdData(coord, AtrNo.MeasureKind, AtrNo.N5, AtrNo.E6, AtrNo.Z7);
        }

        public void LogOutObsCoordK(SurveyCoordinate coord, TSRawData rawData)
        {
            // A null coordinate is skipped; the observation is always written, followed by
            // whichever F1 and F2 faces the raw data holds.
            if(coord != null) {
                OutCrdData(coord, AtrNo.BKN, AtrNo.BKE, AtrNo.BKZ, AtrNo.BKH);
            }
            OutObsData(rawData, AtrNo.BKSD, AtrNo.BKHA, AtrNo.BKVA, AtrNo.BKOH, AtrNo.TSRaw_PrismConst, AtrNo.BKOT, AtrNo.PointCode, AtrNo.Coord_PType);
            OutObsDataF1F2(rawData);
        }

        /// <summary>器械設定値・補正条件データ 出力</summary>
        /// <param name="rawData">観測値データ</param> 
        public void LogOutCondition(TSRawData rawData)
        {
            // Temperature and pressure carry the unit suffix taken from ConstantData, not from the
            // raw data; the prism constant uses its own formatter before separator replacement.
            LogOutValue(AtrNo.Temperature, ToString_Temperature(rawData.Temperature));
            LogOutValue(AtrNo.Pressure, ToString_Pressure(rawData.Pressure));

            string value = AppResources.ToString_PrismConst(rawData.PrismConst, false);
            value = NumberDecimalSeparator.ReplaceToPeriod(value);
            LogOutValue(AtrNo.TSRaw_PrismConst, value);
        }
        #endregion

        #region パブリック_データベースからのデータ出力メソッド群

        /// <summary>DBからのデータ 出力</summary>
        /// <param name="coord">観測した座標</param>
        /// <param name="kind">座標種類</param>
        public void LogOutDbCoord(SurveyCoordinate coord, string kind)
        {
            // All three axes go through the Distance overload, so an empty Z is written as an
            // empty value here, unlike OutCrdData, which leaves Z out.
            LogOutValue(AtrNo.Coord_Point, coord.PointName);
            LogOutValue(AtrNo.Coord_N, coord.Coordinate.N);
            LogOutValue(AtrNo.Coord_E, coord.Coordinate.E);
            LogOutValue(AtrNo.Coord_Z, coord.Coordinate.Z);
            LogOutValue(AtrNo.Coord_PType, coord.Type);
            LogOutValue(AtrNo.PointCode, coord.PointCode);
            LogOutValue(AtrNo.Coord_PNote, coord.Note);
            LogOutValue(AtrNo.Coord_PKind, kind);
            // The cast sends DataSource to the generic overload, so its numeric code is logged.
            LogOutValue(AtrNo.Coord_PSource, (int)coord.DataSource);
            // The timestamp is written with a separate millisecond attribute.
            LogOutValueEx(AtrNo.TSRaw_OT, coord.TimeStamp);
        }
        #endregion

        #region パブリック_計算ログ
        /// <summary>
        /// Produces the 0/1 codes that LogOutAtrb translates for Tanperpen, Kyosei, Retry, Batsu
        /// and InputSD/HA/VA; true gives 1, false gives 0.
        /// </summary>
        private static int BoolToInt(bool input)
        {
            if(input) {
                return 1;
            } else {
                return 0;
            }
        }
        #endregion

        #region パブリック_XML出力ログ

        /// <summary>XML適合 出力</summary>
        /// <param name="xMPnts">XML適合データ</param>
        /// <param name="temp">気温</param>
        /// <param name="press">気圧</param>
        public void LogOutXMeasurePnts(XMeasurePnts xMPnts, Temperature temp, Pressure press)
        {
            int date_pos;
            string date_s2;

            LogStart(TagNo.SvyXSectionCrt);

            // 日付の時間部分をカット
            DateTime date1 = xMPnts.CreateDate;
            // The creation date is shown in local time before the time part is cut.
            date1 = date1.ToLocalTime();
            var date_s1 = date1.ToString();
            date_pos = date_s1.IndexOf(' ');
            // Keeps the characters up to and including the first space, so for a culture whose
            // general format is date, space, time, only the date and a trailing space remain; with
            // no space IndexOf gives -1 and Substring(0, 0) yields an empty string.
            date_s2 = date_s1.Substring(0, date_pos + 1);

            // 出力開始
            LogOutValue(AtrNo.RoadName, xMPnts.Name);			// 路線名
            LogOutValue(AtrNo.SvXSec_Cumulative, xMPnts.CumulativeDist);	// 累加距離
            LogOutValue(AtrNo.SvXSec_DateTime, date_s2);				// 作成日付
            // Weather and wind codes are translated to text by LogOutAtrb through GetWeatherType
            // and GetWindForceType.
            LogOutAtrb(AtrNo.SvXSec_Weather, (int)xMPnts.WeatherCode.Value);		// 天気
            LogOutAtrb(AtrNo.SvXSec_WindForce, xMPnts.WindScale.Value);			// 風力
            // Temperature and pressure come from the parameters, not from xMPnts.
            LogOutValue(AtrNo.Temperature, ToString_Temperature(temp));			// 気温
            LogOutValue(AtrNo.Pressure, ToString_Pressure(press));				// 気圧
            LogOutValue(AtrNo.SvXSec_Model, xMPnts.MachineName);		// 機械名称
            LogOutValue(AtrNo.SvXSec_Serial, xMPnts.SerialNO);			// 機器番号
            LogOutValue(AtrNo.SvXSec_Worker, xMPnts.Observer);			// 観測者

            LogEnd();
        }

        /// <summary>XML適合/1次観測  出力</summary>
        /// <param name="smrPnt">路盤高測定位置</param>
        /// <param name="direction">測定方向</param>
        /// <param name="heightStake">路盤測定高さ</param>
        /// <param name="tsRawData">各種観測値</param>
        public void LogOutXMeasureFirstPrm(int smrPnt, int direction, Distance heightStake, TSRawData tsRawData)
        {
            // Position and direction codes become text through LogOutAtrb; the road-bed height
            // follows, then the full observation.
            LogStart(TagNo.SvyXSectionFprm);
            LogOutAtrb(AtrNo.MeasuringPoint, smrPnt);				// 測定位置区分
            LogOutAtrb(AtrNo.MsrDirection, direction);			// 測定方向
            LogOutValue(AtrNo.HeightStake, heightStake);		// 路盤高
            OutObsData(tsRawData);
            LogEnd();
        }

        /// <summary>XML適合/2次・3次観測 出力</summary>
        /// <param name="msrPnt">路盤高計測点位置</param>
        /// <param name="direction">測定方法</param>
        /// <param name="tsRawData">観測値データ</param>
        public void LogOutXMeasureSecondPrm(int msrPnt, int direction, TSRawData tsRawData)
        {
            // Same layout as the first observation record minus the height, under its own tag.
            LogStart(TagNo.SvyXSectionPram);
            LogOutAtrb(AtrNo.MeasuringPoint, msrPnt);				// 測定位置区分
            LogOutAtrb(AtrNo.MsrDirection, direction);			// 測定方向
            OutObsData(tsRawData);
            LogEnd();

        }

        /// <summary>XML適合/標尺  出力</summary>
        /// <param name="width">測定高線測定位置(左右)</param> 
        /// <param name="height">測定高線測定位置(上下)</param>
        public void LogOutXMeasurePole(Distance width, Distance height)
        {
            // Both values use the Distance overload, so an empty one is written blank.
            LogStart(TagNo.SvyXSectionPole);
            LogOutValue(AtrNo.ShopSetOffset, width);		// 測定高線位置(左右)
            LogOutValue(AtrNo.Height, height);		// 測定高線位置(上下)
            LogEnd();
        }

        #endregion

        #region パブリック_ジョブ制御ログ
        /// <summary>ジョブ制御情報-ジョブ作成 記録</summary>
        /// <param name="JobKind">ジョブの種類</param>
        /// <param name="DesignFile">設計データファイル</param>
        /// <param name="SaveFolder">保存先フォルダ</param>
        /// <param name="PrmIO">縮尺/地球曲率設定パラメータ</param>
        /// <param name="ApplicationName">アプリケーション名</param>
        /// <param name="ApplicationVersion">アプリケーションバージョン</param>
        /// <param name="InstrumentName">器械機種名</param>
        /// <param name="SerialNo">器械番号</param>
        /// <param name="DistanceUnit">距離単位</param>
        /// <param name="AngleUnit">角度単位</param>
        /// <param name="Azimuth0Direction">方位角単位</param>
        /// <param name="Va0Direction">鉛直角単位</param>
        /// <param name="CoordOrder">座標出力単位</param>
        /// <param name="Ha0Direction">水平角単位</param>
        /// <param name="TiltCorrectionVA">観測時の傾斜補正(鉛直面)</param>
        /// <param name="TiltCorrectionHA">観測時の傾斜補正(水平面)</param>
        /// <param name="TimeToCreate">時刻--ジョブ開始時刻</param>
        /// <param name="SelectionProjectName">選択案件名</param>
        public void LogJobCreate(int JobKind, string DesignFile, string SaveFolder, CorrectionPrmIO PrmIO
                               , string ApplicationName, string ApplicationVersion, string InstrumentName, string SerialNo
                               , int DistanceUnit, int AngleUnit, int Azimuth0Direction, int Va0Direction, int CoordOrder
                               , int Ha0Direction, int TiltCorrectionVA, int TiltCorrectionHA, DateTime TimeToCreate, string SelectionProjectName)
        {
            // Parent record: the two child records below are opened and closed between this
            // LogStart and the final LogEnd, so they nest inside JobCreate.
            LogStart(TagNo.JobCreate);
            // The job kind code is translated through GetJobType.
            LogOutAtrb(AtrNo.JobType, JobKind);
            LogOutValue(AtrNo.DesignFile, DesignFile);
            LogOutValue(AtrNo.SaveFolder, SaveFolder);

            // 子テーブル -- 制御パラメータ(縮尺/地球曲率パラメータ)
            LogChildJobCtrlPrmIO(PrmIO);

            // 子テーブル -- 制御パラメータ(ヘッダ情報)
            LogChildJobCtrlPrmHead(ApplicationName, ApplicationVersion, InstrumentName, SerialNo,
                                   DistanceUnit, AngleUnit, Azimuth0Direction, Va0Direction, CoordOrder,
                                   Ha0Direction, TiltCorrectionVA, TiltCorrectionHA, TimeToCreate, SelectionProjectName);

            LogEnd();

        }

        /// <summary>ジョブ制御情報-縮尺/地球曲率パラメータ 記録</summary>
        /// <param name="corrPrm">縮尺/地球曲率設定パラメータ</param>
        private void LogChildJobCtrlPrmIO(CorrectionPrmIO corrPrm)
        {
            // Child record holding the scale factor and the curvature/refraction switch.
            LogStart(TagNo.CrtPrmIO);

            // ScaleFactor is cast to Distance and turned into a string by RoundEx.ToString with
            // the configured distance unit and 6 as its precision argument; the string goes out
            // through the generic overload.
            LogOutValue(AtrNo.ScaleValue, RoundEx.ToString((Distance)corrPrm.ScaleFactor, ConstantData.DistanceUnit, 6));
            // The logged flag is inverted: correction enabled (true) is written as 0 and
            // correction disabled as 1.
            LogOutValue(AtrNo.ScaleEnableKind, corrPrm.CorrectionCurvatureRefraction == false ? 1 : 0);

            LogEnd();
        }

        /// <summary>ジョブ制御情報-ヘッダ情報 記録</summary>
        /// <param name="ApplicationName">アプリケーション名</param>
        /// <param name="ApplicationVersion">アプリケーションバージョン</param>
        /// <param name="InstrumentName">器械機種名</param>
        /// <param name="SerialNo">器械番号</param>
        /// <param name="DistanceUnit">距離単位</param>
        /// <param name="AngleUnit">角度単位</param>
        /// <param name="Azimuth0Direction">方位角単位</param>
        /// <param name="Va0Direction">鉛直角単位</param>
        /// <param name="CoordOrder">座標出力単位</param>
        /// <param name="Ha0Direction">水平角単位</param>
        /// <param name="TiltCorrectionVA">観測時の傾斜補正(鉛直面)</param>
        /// <param name="TiltCorrectionHA">観測時の傾斜補正(水平面)</param>
        /// <param name="TimeToCreate">時刻--ジョブ開始時刻</param>
        /// <param name="SelectionProjectName">選択案件名</param>
        private void LogChildJobCtrlPrmHead(string ApplicationName, string ApplicationVersion, string InstrumentName, string SerialNo
                                          , int distanceUnit, int angleUnit, int Azimuth0Direction, int Va0Direction, int CoordOrder
                                          , int Ha0Direction, int TiltCorrectionVA, int TiltCorrectionHA, DateTime TimeToCreate, string SelectionProjectName)
        {
            // Child record with application, instrument and unit settings.
            LogStart(TagNo.CtrPrmHead);

            LogOutValue(AtrNo.Job_SOFT, ApplicationName);
            LogOutValue(AtrNo.Job_VER, ApplicationVersion);
            LogOutValue(AtrNo.Job_INST, InstrumentName);
            LogOutValue(AtrNo.Job_SN, SerialNo);

            // Distance and angle units arrive as ints and are cast to enums, while temperature and
            // pressure units come from ConstantData; an int matching no DistanceUnit member leads
            // to an empty Job_DUN value.
            this.LogInitialPrmUnitMain((DistanceUnit)distanceUnit, (AngleUnit)angleUnit, ConstantData.TemperatureUnit, ConstantData.PressureUnit);

            // Direction and coordinate-order codes are translated through VA0Type, Azimuth0Type,
            // CoorOrderType and HA0Type in LogOutAtrb.
            LogOutAtrb(AtrNo.Job_ZA0, Azimuth0Direction);
            LogOutAtrb(AtrNo.Job_VA0, Va0Direction);
            LogOutAtrb(AtrNo.Job_COD, CoordOrder);
            LogOutAtrb(AtrNo.Job_HA0, Ha0Direction);

            // Both tilt flags are combined into one text attribute by ToString_Tilt.
            LogOutValue(AtrNo.Job_TILT, ToString_Tilt(TiltCorrectionVA, TiltCorrectionHA));
            // Goes through the DateTime overload, so no millisecond attribute is added.
            LogOutValue(AtrNo.Job_DATE, TimeToCreate);
            LogOutValue(AtrNo.Job_SPN, SelectionProjectName);

            LogEnd();
        }

        #endregion

        #region パブリック_座標データベースログ
        /// <summary>座標データ 作成</summary>
        /// <param name="survCoord">サーベイ座標クラス</param>
        public void LogCdtCreate(SurveyCoordinate survCoord)
        {
            // The point name is written under Name25; Z is omitted when DataEmpty.
            LogStart(TagNo.CdtCreate);
            OutCrdData(survCoord.PointName, survCoord.Coordinate, AtrNo.Name25, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
            LogEnd();
        }
        #endregion

        #region パブリック_出来形管理図            
        /// <summary>出来形管理図データ出力(子テーブル)</summary>
        /// <param name="rawData">交会した観測値</param>
        /// <param name="pointName">点名</param>
        /// <param name="cumulativeDist">累加距離</param> 
        /// <param name="offsetDist">ｵﾌｾｯﾄ距離</param>
        /// <param name="height">出来形高</param>
        /// <param name="coord">出来形管理図から算出した座標値</param>
        /// <param name="coordMsrCL">測定2点から算出されるCLの3次元座標</param>
        /// <param name="diffH">仕様値と路盤測定高の比較値</param>
        /// <param name="diffCL">仕様値とCL計測位置離れの比較値</param>
        /// <param name="diffXSec">仕様値と直交法の比較値</param>
        /// <param name="tanLineAngle">接線角</param>
        /// <param name="memo">メモ</param>
        /// <param name="mode">MDモード</param>
        public void LogChildAsBuiltData(TSRawData rawData, string pointName
                                      , Distance cumulativeDist, Distance offsetDist, Distance height, Coordinate coord
                                      , Coordinate coordMsrCL, Distance diffH, Distance diffCL, Distance diffXSec, Angle tanLineAngle
                                      , string memo, bool mode)
        {
            // The observation is written first, then the name and the stationing values.
            LogStart(TagNo.SvyAsBuiltData);			// タグを開始
            OutObsData(rawData);
            LogOutValue(AtrNo.Coord_Point, pointName);
            LogOutValue(AtrNo.Length, cumulativeDist);		    // 累加距離
            LogOutValue(AtrNo.ShopSetOffset, offsetDist);		// ｵﾌｾｯﾄ距離(測点で設定したオフセット距離)
            // With mode false the as-built height and both Z values are left out; N and E are
            // always written.
            if(mode) {
                LogOutValue(AtrNo.Height, height);		    // 出来形高
            }
            LogOutValue(AtrNo.DiffHeight, diffH);		        // 仕様値と路盤測定高の比較値
            LogOutValue(AtrNo.DiffCL, diffCL);			        // 仕様値とCL計測位置離れの比較値
            LogOutValue(AtrNo.DiffXSec, diffXSec);			    // 仕様値と直交法の比較値

            LogOutValue(AtrNo.CenterColumnX, coordMsrCL.N);			// 測定CL位置(X)
            LogOutValue(AtrNo.CenterColumnY, coordMsrCL.E);			// 測定CL位置(Y)
            if(mode)
            {
                LogOutValue(AtrNo.CenterColumnZ, coordMsrCL.Z);			//           (Z)
            }
            LogOutValue(AtrNo.DiffCoordX, coord.N);			    // 本線位置(X)(CLに対する)
            LogOutValue(AtrNo.DiffCoordY, coord.E);			    //           (Y)
            if(mode)
            {
                LogOutValue(AtrNo.DiffCoordZ, coord.Z);			    //           (Z)
            }
            LogOutValue(AtrNo.TanLineAngle, tanLineAngle);	    // 接線角
            // Only an exactly empty memo is omitted; LogChildObsRDM uses IsNullOrEmpty, which also
            // skips a null memo.
            if(memo != string.Empty)
            {
                LogOutValue(AtrNo.Memo, memo);				    // メモ
            }

            LogEnd();										        // タグを閉じる
        }

        #endregion

        #region パブリック_対辺傾斜計ログ

        /// <summary>観測 対辺傾斜計データ</summary>
        /// <param name="way">距離モード</param>
        /// <param name="areas3D">斜距離</param> 
        /// <param name="areas2D">水平距離</param>
        /// <param name="memo">メモ</param>
        public void LogChildObsSlope(int way, Distance areas3D, Distance areas2D, string memo)
        {
            LogStart(TagNo.SvySlope);			// タグを開始

            // The distance mode code becomes text through GetObserveType.
            LogOutAtrb(AtrNo.Slopemode, way);						// 距離モード
                                                                    // ＳＤ3D、ＨＤ2Dを表示する
            string tempValue = AppResources.ToStringArea(areas3D);
            // Areas use their own formatter, ToStringArea, before the separator is normalised; the
            // 2D area below follows the same two steps.
            tempValue = NumberDecimalSeparator.ReplaceToPeriod(tempValue);
            LogOutValue(AtrNo.Areas3D, tempValue);			// 斜距離
            tempValue = AppResources.ToStringArea(areas2D);
            tempValue = NumberDecimalSeparator.ReplaceToPeriod(tempValue);
            LogOutValue(AtrNo.Areas2D, tempValue);			// 水平距離

            if(memo != string.Empty)
            {
                LogOutValue(AtrNo.Memo, memo);					// 備考				
            }
            LogEnd();										// タグを閉じる
        }
        #endregion

        #region パブリック_RDMログ

        /// <summary>観測 RDMデータ</summary>
        /// <param name="rawData">観測値(観測した座標値)</param>
        /// <param name="nameFrom">観測者</param>
        /// <param name="nameSv">逆算する座標点名</param>
        /// <param name="rdmResult">RDM 計算結果</param>
        /// <param name="memo">備考</param>
        public void LogChildObsRDM(TSRawData rawData, string nameFrom, string nameSv
                                    , RdmResult rdmResult, string memo)
        {
            LogStart(TagNo.SvyRDMData);
            OutObsData(rawData);
            // A null or empty memo is skipped.
            if(!(String.IsNullOrEmpty(memo)))
            {
                LogOutValue(AtrNo.Memo, memo);					    // 備考				
            }
            // The observer name is written under the From attribute, followed by the point name
            // being back-calculated.
            LogOutValue(AtrNo.From, nameFrom);			    // 観測者
            LogOutValue(AtrNo.Coord_Point, nameSv);		        // 点名 

            LogOutValue(AtrNo.Sd, rdmResult.rSd);			// ＲＤＭ結果距離
            LogOutValue(AtrNo.Vd, rdmResult.rVd);			    // ＲＤＭ結果比高
            LogOutValue(AtrNo.Hd, rdmResult.rHd);			// ＲＤＭ結果水平距離
            LogOutValue(AtrNo.Ha, rdmResult.rHa);			    // ＲＤＭ結果水平角
            // ToString_rVp and ToString_rGD write the LogNothig text for empty values instead of a
            // blank.
            LogOutValue(AtrNo.Vp, ToString_rVp(rdmResult.rVp));			    // ＲＤＭ結果鉛直角
            LogOutValue(AtrNo.Gd, ToString_rGD(rdmResult.rGd));			    // ＲＤＭ結果地形距離
            LogEnd();										// タグを閉じる
        }

        #endregion

        #region パブリック_本杭ログ
        /// <summary>観測 本杭データ</summary>
        /// <param name="vA">本杭RHの鉛直角</param>
        /// <param name="hM">本杭高(オフセット高)</param>
        /// <param name="memo">備考</param>
        public void LogChildObsREM(Angle vA, Distance hM, string memo)
        {
            LogStart(TagNo.SvyREMData);            // タグを開始
            if(memo != string.Empty)
            {
                LogOutValue(AtrNo.Memo, memo);                  // 備考				
            }
            // The vertical angle is converted with V0Direction from the constructor snapshot
            // before being written.
            LogOutValue(AtrNo.TSRaw_VA, AppResources.ConvertVA(vA, m_AnglePrmIO.V0Direction));           // 鉛直角
            LogOutValue(AtrNo.OffsetHeight, hM);    // オフセット高
            LogEnd();                                       // タグを閉じる
        }
        #endregion

        #region パブリック_ｵﾌｾｯﾄ ログ

        /// <summary>観測 路線フォームデータ</summary>
        /// <param name="rawData">観測値</param>
        /// <param name="msrCoord">観測座標</param>
        /// <param name="result">路線計算結果</param>
        public void LogChildObsOfst(TSRawData rawData, SurveyCoordinate msrCoord, LineOffsetResult result)
        {
            // Line and curve versions write the same attributes and differ only in tag and result
            // type; the name is written first, then the observation and Sta/Ofs/Height.
            LogStart(TagNo.SvyOfsLineData);			// タグを開始
            LogOutValue(AtrNo.Coord_Point, msrCoord.PointName);
            OutObsData(rawData);					// 交会した観測値データ
            LogOutValue(AtrNo.Length, result.Sta);	// 累加距離
            LogOutValue(AtrNo.ShopSetOffset, result.Ofs);		// ｵﾌｾｯﾄ距離(測点で設定したオフセット距離)
            LogOutValue(AtrNo.Height, result.Height);	// 出来形高
            SurveyCoordinate tmpCoord = new SurveyCoordinate(msrCoord);
            // MeasureKind as the name attribute keeps the already written point name from
            // appearing twice; mode true lets Z appear when present.
            LogOutCoord(tmpCoord, true, AtrNo.MeasureKind, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);	// 計算結果
            LogEnd();										// タグを閉じる
        }

        /// <summary>観測 路線フォームデータ</summary>
        /// <param name="rawData">観測値</param>
        /// <param name="msrCoord">観測座標</param>
        /// <param name="result">路線計算結果</param>
        public void LogChildObsOfst(TSRawData rawData, SurveyCoordinate msrCoord, CurveOffsetResult result)
        {
            // Curve counterpart of the line-offset record above, under its own tag.
            LogStart(TagNo.SvyOfsCurvData);			// タグを開始
            LogOutValue(AtrNo.Coord_Point, msrCoord.PointName);
            OutObsData(rawData);					// 交会した観測値データ
            LogOutValue(AtrNo.Length, result.Sta);	// 累加距離
            LogOutValue(AtrNo.ShopSetOffset, result.Ofs);		// ｵﾌｾｯﾄ距離(測点で設定したオフセット距離)
            LogOutValue(AtrNo.Height, result.Height);	// 出来形高
            var tempCoord = new SurveyCoordinate(msrCoord);
            LogOutCoord(tempCoord, true, AtrNo.MeasureKind, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);	// 計算結果
            LogEnd();										// タグを閉じる
        }

        #endregion

        #region パブリック_土工管理図・路体路床

        /// <summary>工種選択のログ出力</summary>
        /// <param name="FormCtrlMsrPnt">測定位置クラス</param>
        /// <param name="xSection">断面クラス</param>
        /// <param name="WorkName">工種名称</param>
        /// <param name="worker">施工業者</param>
        /// <param name="workNote">工事名・箇所名</param>
        public void LogSvyFormCalc(FormControlMeasurePoint FormCtrlMsrPnt, XSection xSection, string WorkName
                                                    , string worker, string workNote)
        {
            // 主要地方道のタグNoの出力
            switch (FormCtrlMsrPnt.Type)
            {
                // PavementR and PavementC share the check tag; every other type, PavementAlpha
                // included, uses the observation tag here.
                case FormControlMeasurePoint.MeasureSectionType.PavementR:      // 主要地方道・路体
                case FormControlMeasurePoint.MeasureSectionType.PavementC:      // 主要地方道・路床
                    LogStart(TagNo.SvyFormChkCalc);
                    break;
                default:
                    LogStart(TagNo.SvyFormObsCalc);
                    break;
            }

            // Tanperpen is logged as 1 only for PavementAlpha and 0 for every other type.
            bool mode = FormCtrlMsrPnt.Type == FormControlMeasurePoint.MeasureSectionType.PavementAlpha;
            LogOutAtrb(AtrNo.Tanperpen, BoolToInt(mode));
            LogOutValue(AtrNo.RoadName, xSection.Name);
            // An empty name is replaced by the LogNothig resource text, so the attribute is never
            // blank for an empty string; worker and work note below follow the same rule.
            string workNameValue = Equals(WorkName, "") ? Properties.Resources.LogNothig : WorkName;
            LogOutValue(AtrNo.WorkName, workNameValue);

            // The log names four worker types and, last, the arbitrary section (任意断面), whose
            // type (Any, set by its select page) comes after them.
            LogOutAtrb(AtrNo.WorkType, Math.Min((int)FormCtrlMsrPnt.Type, 4));

            string workerValue = Equals(worker, "") ? Properties.Resources.LogNothig : worker;
            LogOutValue(AtrNo.Worker, workerValue);
            string workNoteValue = Equals(workNote, "") ? Properties.Resources.LogNothig : workNote;
            LogOutValue(AtrNo.WorkNote, workNoteValue);
            LogEnd();
        }

        /// <summary>土工管理図データ出力</summary>
        /// <param name="msrPnt">土工管理図測定位置データ</param>
        /// <param name="rawData">交会した観測値</param>
        /// <param name="heightDiff">横断図法の差と高さ(値がなければ記録しない)</param>
        /// <param name="clDiff">中心線法の差と高さ(値がなければ記録しない)</param>
        /// <param name="xSecDiff">直交法の差</param>
        public void LogSvyFormData(FormControlMeasurePoint msrPnt, TSRawData rawData
                            , Distance heightDiff, Distance clDiff, Distance xSecDiff)
        {
            // Three-way tag choice: PavementR/PavementC, PavementAlpha, and every other type;
            // LogSvyFormPairData uses the same split for its pair tags.
            switch (msrPnt.Type)
            {
                case FormControlMeasurePoint.MeasureSectionType.PavementR:      // 主要地方道・路体
                case FormControlMeasurePoint.MeasureSectionType.PavementC:      // 主要地方道・路床
                    LogStart(TagNo.SvyFormChkData);
                    break;
                case FormControlMeasurePoint.MeasureSectionType.PavementAlpha:  // 主要地方道・裏法           
                    LogStart(TagNo.SvyFormUserObsData);
                    break;
                default:
                    LogStart(TagNo.SvyFormObsData);
                    break;
            }
            // Point name and target point code are written before the observation.
            LogOutValue(AtrNo.PointName, msrPnt.SurveyCoordinate.PointName);
            LogOutValue(AtrNo.Chain, msrPnt.TargetPointCode);
            OutObsData(rawData);					// 交会した観測値データ
            // Each difference is written only when it has a value.
            if(heightDiff.HasValue)//diffheight（-0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.DiffHeight, heightDiff);			// 横断図法の差と高さ
            }
            if(clDiff.HasValue)//distCL（-0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.DiffCL, clDiff);				// 中心線法の差と高さ
            }
            // The orthogonal difference is left out for PavementAlpha and written for every other
            // type without a HasValue test.
            if(msrPnt.Type != FormControlMeasurePoint.MeasureSectionType.PavementAlpha)
            {
                LogOutValue(AtrNo.DiffXSec, xSecDiff);			// 直交法の差
            }

            LogEnd();									// タグを閉じる
        }

        /// <summary>土工管理図対辺データ出力</summary>
        /// <param name="msrPnt">土工管理図測定位置</param>
        /// <param name="pntRefCode">対辺礎点略称</param>
        /// <param name="type">データ区分</param>
        /// <param name="slope">法長</param>
        /// <param name="slopeDiff">法長差</param>
        /// <param name="width">幅</param>
        /// <param name="widthDiff">幅差</param>
        /// <param name="thick">層厚</param>
        /// <param name="thickDiff">層厚差</param>
        /// <param name="depth">深さ</param>
        /// <param name="depthDiff">深さ差</param>
        /// <param name="layers"> 層厚情報</param>
        /// <param name="isMeasuredCoordWorkerRefBySupervisor">土工管理点</param>
        public void LogSvyFormPairData(FormControlMeasurePoint msrPnt, string pntRefCode, int type
                        , Distance slope, Distance slopeDiff, Distance width, Distance widthDiff, Distance thick, Distance thickDiff
                        , Distance depth, Distance depthDiff
                        , List<string> layers, bool? isMeasuredCoordWorkerRefBySupervisor)
        {
            // Same tag split as LogSvyFormData, using the pair-data tags.
            switch (msrPnt.Type)
            {
                case FormControlMeasurePoint.MeasureSectionType.PavementR:      // 主要地方道・路体
                case FormControlMeasurePoint.MeasureSectionType.PavementC:      // 主要地方道・路床
                    LogStart(TagNo.SvyFormChkPairData);                        // タグを開始
                    break;
                case FormControlMeasurePoint.MeasureSectionType.PavementAlpha:  // 主要地方道・裏法
                    LogStart(TagNo.SvyFormUserObsPairData);                        // タグを開始
                    break;
                default:
                    LogStart(TagNo.SvyFormObsPairData);                        // タグを開始
                    break;
            }
            LogOutValue(AtrNo.PointName, msrPnt.SurveyCoordinate.PointName);    // 土工管理図測定位置
            LogOutValue(AtrNo.Chain, msrPnt.TargetPointCode);
            // The reference point code goes under From.
            LogOutValue(AtrNo.From, pntRefCode);					// 対辺礎点

            string workType = string.Empty;
            // Codes 1, 2, 4, 5 and 8 write measurements and set a work code; 0 and any other value
            // (for example 3) write none and leave workType empty, so no WorkKind attribute
            // follows.
            switch(type)
            {
                case 1:     // 幅観測
                    LogoutWidth(width, widthDiff);
                    workType = "WD";
                    break;
                case 2:     // 法長観測
                    LogOutSlope(slope, slopeDiff);
                    workType = "SD";
                    break;
                case 4:     // 層厚観測
                    // Thickness and its difference are each written only when present.
                    if(thick.HasValue)//thickness（0.000）を記録しなくてもよい
                    {
                        LogOutValue(AtrNo.Thick, thick);						// 層厚
                    }
                    if(thickDiff.HasValue)//diffThickness（0.000）を記録しなくてもよい
                    {
                        LogOutValue(AtrNo.ThingDiff, thickDiff);					// 層厚差
                    }
                    // 層厚情報(両方の情報出力対象外ならログ出力しない)
                    if(thick.HasValue && !Equals(layers, null) && layers.Count == 2)
                    {
                        // Index 0 is logged as the lower material and index 1 as the upper, and
                        // only when thickness has a value and the list holds exactly two entries.
                        LogOutValue(AtrNo.DownMaterial, layers[0]);                 // 層厚種類_下(名称)
                        LogOutValue(AtrNo.UpMaterial, layers[1]);                   // 層厚種類_上(名称)

                        // Equals on a nullable bool is true only when it has the value false; null
                        // or true skip the "CT" marker.
                        if(Equals(isMeasuredCoordWorkerRefBySupervisor, false))
                        {
                            LogOutValue(AtrNo.WithMaterial, "CT");      // 記録	
                        }
                    }
                    workType = "TH";
                    break;
                case 5:     // 深さ観測  「リセットする前の前円との差」と「リセットした時点の前円との差」を出力
                    LogOutDepth(depth, depthDiff);
                    workType = "DE";
                    break;
                case 8:    //道路用深さ深さ観測のログ出力
                    // Code 8 writes the width, slope and depth groups in that order, each part
                    // still subject to its own HasValue tests.
                    LogoutWidth(width, widthDiff);
                    LogOutSlope(slope, slopeDiff);
                    LogOutDepth(depth, depthDiff);
                    workType = "DB";
                    break;
                case 0:
                    break;
            }

            if(!string.IsNullOrEmpty(workType))
            {
                // The work code is written as a literal string through LogOutValue, not through
                // LogOutAtrb, so the GetFormCtrlType mapping that LogOutAtrb has for WorkKind is
                // not used here.
                LogOutValue(AtrNo.WorkKind, workType);						// 作業種類
            }
            LogEnd();												// タグを閉じる
        }

        /// <summary>
        /// Writes no tag; each value appears only when it has a value, and the other two helpers
        /// below follow the same pattern.
        /// </summary>
        private void LogoutWidth(Distance width, Distance widthDiff)
        {
            if (width.HasValue)            //width（0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.Width, width);						// 幅
            }
            if (widthDiff.HasValue)        //diffwidth（0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.DiffWidth, widthDiff);					// 幅差
            }
        }

        private void LogOutSlope(Distance slope, Distance slopeDiff)
        {
            if (slope.HasValue)            //legth（0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.Slope, slope);						// 法長
            }
            if (slopeDiff.HasValue)        //diffslope（0.000）を記録しなくてもよい
            {
                LogOutValue(AtrNo.DiffLength, slopeDiff);					// 法長差
            }
        }

        private void LogOutDepth(Distance depth, Distance depthDiff)
        {
            if (depth.HasValue)
            {
                LogOutValue(AtrNo.DepthValue, depth);            // 深さ値
            }
            if (depthDiff.HasValue)
            {
                LogOutValue(AtrNo.DepthDiff, depthDiff);        // 深さ差
            }
        }

        #endregion

        #region パブリック_トータルステーション(追開)

        /// <summary>追開観測 設定</summary>
        /// <param name="bSettings">測定追加器械の設定(レ無しの場合）</param>
        /// <param name="tks">追加観測時のオート点検観測間隔</param>
        /// <param name="htsui">標準偏差の追開警告マーク(水平)</param>
        /// <param name="vtsui">標準偏差の追開警告マーク(鉛直)</param>
        /// <param name="sdset">観測データを指定観測回数ごとに平均する機能は有効(距離)観測値を平均化観測値と置き換える</param>
        /// <param name="sddok">ばらつき監視機能は有効(距離)</param>
        /// <param name="bai">水平倍角</param>
        /// <param name="kan">器械高</param>
        /// <param name="kods">方向観測法の観測セット数</param>
        /// <param name="hkak">目標高</param>
        /// <param name="setn">基準点測量の観測セット数</param>
        /// <param name="setk">自由点の観測セット数</param>
        /// <param name="kodj">方向観測法観測方法(60度法)</param>
        public void LogChildObsTsuiSetting(bool bSettings, int tks, int htsui, int vtsui, int sdset,
                                           int sddok, int? bai, int? kan, int? kods, int? hkak, int? setn, int? setk, bool kodj)
        {
            // Opens no record, so the caller's record receives these attributes; bSettings gates
            // Htsui, Vtsui, SdSet, SdDok, Setn and Kodj, while Bai, Kan, Kods, Hkak and Setk are
            // always written.
            if(bSettings)
            {
                // A 0 here is logged as the literal string "0.5"; any other value is logged as the
                // integer, e.g. 2 gives 2.
                if(htsui == 0)
                {
                    LogOutValue(AtrNo.Htsui, "0.5");
                }
                else
                {
                    LogOutValue(AtrNo.Htsui, htsui);
                }

                if (vtsui == 0)
                {
                    LogOutValue(AtrNo.Vtsui, "0.5");
                }
                else
                {
                    LogOutValue(AtrNo.Vtsui, vtsui);
                }

                LogOutValue(AtrNo.SdSet, sdset);
                LogOutValue(AtrNo.SdDok, sddok);
            }

            // A non-null int? goes to the generic overload with T = int? and is written as is;
            // null is written as the LogNothig resource text, so each of these attributes always
            // has a value.
            if (bai != null)
            {
                LogOutValue(AtrNo.Bai, bai);
            }
            else
            {
                LogOutValue(AtrNo.Bai, Resources.LogNothig);
            }

            if (kan != null)
            {
                LogOutValue(AtrNo.Kan, kan);
            }
            else
            {
                LogOutValue(AtrNo.Kan, Resources.LogNothig);
            }

            if (kods != null)
            {
                LogOutValue(AtrNo.Kods, kods);
            }
            else
            {
                LogOutValue(AtrNo.Kods, Resources.LogNothig);
            }

            if (hkak != null)
            {
                LogOutValue(AtrNo.Hkak, hkak);
            }
            else
            {
                LogOutValue(AtrNo.Hkak, Resources.LogNothig);
            }

            if (bSettings)
            {
                // Setn appears only under bSettings, while Setk below is written regardless.
                if (setn != null)
                {
                    LogOutValue(AtrNo.Setn, setn);
                }
                else
                {
                    LogOutValue(AtrNo.Setn, Resources.LogNothig);
                }
            }

            if (setk != null)
            {
                LogOutValue(AtrNo.Setk, setk);
            }
            else
            {
                LogOutValue(AtrNo.Setk, Resources.LogNothig);
            }

            if (bSettings)
            {
                // A true flag is logged as the number 60; false writes the LogNothig text.
                if (kodj)
                {
                    LogOutValue(AtrNo.Kodj, 60);
                }
                else
                {
                    LogOutValue(AtrNo.Kodj, Resources.LogNothig);
                }
            }
        }

        /// <summary>追開観測 データ</summary>
        /// <param name="rawData">観測値</param>
        public void LogChildObsTsuiData(TsuikaiTSRawData rawData)
        {
            // One record per Tsuikai observation, headed by point name and Tsuikai number.
            LogStart(TagNo.SvyTsuikaiData);
            LogOutValue(AtrNo.Coord_Point, rawData.PointName);

            LogOutValue(AtrNo.Tsuikai, rawData.TsuikaiNumber);
            // Flags go out as 0/1 codes and the survey and point types as enum integers, all
            // translated by the Tsuikai getters in LogOutAtrb.
            LogOutAtrb(AtrNo.Kyosei, BoolToInt(rawData.Face1));
            LogOutAtrb(AtrNo.Input, (int)rawData.SurveyType);
            LogOutAtrb(AtrNo.Point, (int)rawData.PointType);
            LogOutAtrb(AtrNo.Retry, BoolToInt(rawData.RetryData));
            LogOutAtrb(AtrNo.Batsu, BoolToInt(rawData.BackSignt));

            // The corrected and the original slope distances are each written only when present.
            if(rawData.SlopeDistance.HasValue)//入力補正後の斜距離
            {
                LogOutValue(AtrNo.TsuiSD, rawData.SlopeDistance);
            }
            if(rawData.SlopeDistance2.HasValue)//表面反射 オリジナル観測値（生値）の斜距離
            {
                LogOutValue(AtrNo.OgnSD, rawData.SlopeDistance2);
            }
            // The horizontal angle is skipped for SETUP points and otherwise written as stored,
            // without the back-sight conversion that OutObsData applies.
            if(!Equals(rawData.PointType, TkPointType.SETUP))//入力座標点以外のみ格納                                                                
            {
                LogOutValue(AtrNo.TSRaw_HA, rawData.HorizontalAngle);
            }
            if (rawData.VerticalAngle.HasValue)//省略可なので、値がある場合のみログにて出力する
            {
                // Vertical angle and target height are optional and written only when present; the
                // angle is converted with the snapshot V0Direction.
                LogOutValue(AtrNo.TSRaw_VA, AppResources.ConvertVA(rawData.VerticalAngle, m_AnglePrmIO.V0Direction));
            }
            if (rawData.TargetHeight.HasValue)//省略可なので、値がある場合のみログにて出力する
            {
                LogOutValue(AtrNo.TSRaw_HT, rawData.TargetHeight);
            }
            LogOutValue(AtrNo.TSRaw_OT, rawData.TimeStamp);
            LogOutAtrb(AtrNo.InputSD, BoolToInt(rawData.InputSD));
            LogOutAtrb(AtrNo.InputHA, BoolToInt(rawData.InputHA));
            LogOutAtrb(AtrNo.InputVA, BoolToInt(rawData.InputVA));
            LogEnd();
        }

        #endregion

        #region パブリック_F1/F2 ログ
        /// <summary>F1 F2 データ 記録</summary>
        /// <param name="pointName">点名</param>
        /// <param name="rawData">座標観測値クラス</param>
        public void LogFobsBase(string pointName, TSRawData rawData)
        {
            // Point name, the observation, then whichever F1 and F2 faces exist.
            LogStart(TagNo.FobsBase);
            LogOutValue(AtrNo.Coord_Point, pointName);
            OutObsData(rawData);
            OutObsDataF1F2(rawData);
            LogEnd();
        }
        #endregion

        #region パブリック_ターゲットアドホック

        /// <summary>ターゲット設定情報 記録</summary>
        /// <param name="averageCount">測定回数</param>
        /// <param name="prismConst">反射鏡定数</param>
        /// <param name="targetKind">ターゲットの種類</param>
        /// <param name="heightTarget">目標高</param>
        /// <param name="accuracy">精度</param>
        /// <param name="Temp">気温</param>
        /// <param name="Press">気圧</param>
        public void LogOutTargetSet(int averageCount, Distance prismConst, string targetKind
                                  , Distance heightTarget, string accuracy, Temperature Temp, Pressure Press)
        {
            LogStart(TagNo.TargetSet);
            // The count is an int, so the generic overload writes it unformatted.
            LogOutValue(AtrNo.Count, averageCount);				// 測定回数
            string prismConstValue = AppResources.ToString_PrismConst(prismConst, false);
            prismConstValue = NumberDecimalSeparator.ReplaceToPeriod(prismConstValue);
            LogOutValue(AtrNo.TSRaw_PrismConst, prismConstValue);			// 反射鏡定数
            LogOutValue(AtrNo.TargetSet, targetKind);				// ターゲットの種類
            LogOutValue(AtrNo.TSRaw_HT, heightTarget);			// 目標高
            LogOutValue(AtrNo.Accuracy, accuracy);					// 精度
            LogOutValue(AtrNo.Temperature, ToString_Temperature(Temp));			// 気温
            LogOutValue(AtrNo.Pressure, ToString_Pressure(Press));				// 気圧
            // DateTime.Now is already Local, so the ToLocalTime step in the DateTime overload
            // leaves it unchanged.
            LogOutValue(AtrNo.TSRaw_OT, DateTime.Now);					// 時間
            LogEnd();
        }
        #endregion

        #region パブリック オフセット

        #region 巻尺オフセット
        /// <summary>
        /// オフセット - 巻尺オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param> 
        public void LogOutOfsTape(TSRawData rawData)
        {
            // Tape distances come first, then the angle-measurement values with HA converted using
            // H0Direction and the current back sight, and finally the standard observation
            // attributes.
            LogStart(TagNo.OfsTape);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);		// 基準点コード
            LogOutValue(AtrNo.TapeRightLeft, rawData.Offset.TapeRightLeft);		// 左右距離
            LogOutValue(AtrNo.TapeFowardBack, rawData.Offset.TapeFowardBack);		// 前後距離
            LogOutValue(AtrNo.TapeUpDown, rawData.Offset.TapeUpDown);		// 上下距離
            LogOutValue(AtrNo.AngleSD, rawData.Offset.AngleSD);			// 現在Θ点までの測定距離(PRM、AngleでのSDの取得データ)
            LogOutValue(AtrNo.AngleHA, AppResources.ConvertHA(rawData.Offset.AngleHA, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));			// 現在Θ点までの測定水平角(PRM、AngleでのHAの取得データ)
            LogOutValue(AtrNo.AngleVA, AppResources.ConvertVA(rawData.Offset.AngleVA, m_AnglePrmIO.V0Direction));			// 現在Θ点までの測定鉛直角(PRM、AngleでのVAの取得データ)
            LogOutValue(AtrNo.AngleTH, rawData.Offset.AngleTH);			// 現在Θ点の通常観測値のターゲットの高さ(PRM、AngleでのVAの取得データ)

            // This attribute list is the same one the one-argument OutObsData uses, so every
            // offset record ends with the standard observation block.
            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion

        #region 回転オフセット
        /// <summary>
        /// オフセット - 回転オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param>
        public void LogOutOfsAngle(TSRawData rawData)
        {
            // Same layout as the tape offset without the three tape distances.
            LogStart(TagNo.OfsAngle);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);		// 基準点コード
            LogOutValue(AtrNo.AngleSD, rawData.Offset.AngleSD);			// 現在Θ点までの測定距離(PRM、AngleでのSDの取得データ)
            LogOutValue(AtrNo.AngleHA, AppResources.ConvertHA(rawData.Offset.AngleHA, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));			// 現在Θ点までの測定水平角(PRM、AngleでのHAの取得データ)
            LogOutValue(AtrNo.AngleVA, AppResources.ConvertVA(rawData.Offset.AngleVA, m_AnglePrmIO.V0Direction));			// 現在Θ点までの測定鉛直角(PRM、AngleでのVAの取得データ)
            LogOutValue(AtrNo.AngleTH, rawData.Offset.AngleTH);			// 現在Θ点の通常観測値のターゲットの高さ(PRM、AngleでのVAの取得データ)

            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion

        #region 対辺オフセット
        /// <summary>
        /// オフセット - 対辺オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param>
        public void LogOutOfsTarget(TSRawData rawData)
        {
            // Only the three target distances precede the observation block.
            LogStart(TagNo.OfsTarget);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);		// 基準点コード
            LogOutValue(AtrNo.TargetP1P2, rawData.Offset.TargetP1P2);			// 現在Θ1、Θ2点までの測定距離
            LogOutValue(AtrNo.TargetP2Pt, rawData.Offset.TargetP2Pt);			// 現在Θ2、Θ3点までの測定距離
            LogOutValue(AtrNo.TargetP1P2Calc, rawData.Offset.TargetP1P2Calc);			// 現在Θ1、Θ2点の視準面を利用して計算した距離

            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion

        #region 平距オフセット
        /// <summary>
        /// オフセット - 平距オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param> 
        public void LogOutOfsHD(TSRawData rawData)
        {
            // Horizontal offset distance only, then the observation block.
            LogStart(TagNo.OfsHD);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);		// 基準点コード
            LogOutValue(AtrNo.HorizontalDstn, rawData.Offset.HorizontalDstn);		// 平距
            
            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion

        #region 斜距オフセット
        /// <summary>
        /// オフセット - 斜距オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param>
        public void LogOutOfsSD(TSRawData rawData)
        {
            LogStart(TagNo.OfsSD);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);		// 基準点コード
            // The slope distance is logged under SlopingDstn, followed by the same
            // angle-measurement values as the rotation offset.
            LogOutValue(AtrNo.SlopingDstn, rawData.Offset.SlopeDstn);		// 斜距
            LogOutValue(AtrNo.AngleSD, rawData.Offset.AngleSD);			// 現在Θ点までの測定距離(PRM、AngleでのSDの取得データ)
            LogOutValue(AtrNo.AngleHA, AppResources.ConvertHA(rawData.Offset.AngleHA, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));			// 現在Θ点までの測定水平角(PRM、AngleでのHAの取得データ)
            LogOutValue(AtrNo.AngleVA, AppResources.ConvertVA(rawData.Offset.AngleVA, m_AnglePrmIO.V0Direction));			// 現在Θ点までの測定鉛直角(PRM、AngleでのVAの取得データ)
            LogOutValue(AtrNo.AngleTH, rawData.Offset.AngleTH);			// 現在Θ点の通常観測値のターゲットの高さ(PRM、AngleでのVAの取得データ)

            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion
        #region 円柱オフセット
        /// <summary>
        /// オフセット - 円柱オフセット のログを記録
        /// </summary>
        /// <param name="rawData">観測値</param>
        public void LogOutOfsCylinder(TSRawData rawData)
        {
            // Cylinder offset: the Circle values are logged under the same AngleSD/HA/VA/TH
            // attributes the other offsets use.
            LogStart(TagNo.OfsCylinder);

            LogOutValue(AtrNo.BasePointCode, rawData.PointName);       // 基準点コード
            LogOutValue(AtrNo.AngleSD, rawData.Offset.CircleSD);			// 現在Θ点までの測定距離(PRM、AngleでのSDの取得データ)
            LogOutValue(AtrNo.AngleHA, AppResources.ConvertHA(rawData.Offset.CircleHA, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));			// 現在Θ点までの測定水平角(PRM、AngleでのHAの取得データ)
            LogOutValue(AtrNo.AngleVA, AppResources.ConvertVA(rawData.Offset.CircleVA, m_AnglePrmIO.V0Direction));			// 現在Θ点までの測定鉛直角(PRM、AngleでのVAの取得データ)
            LogOutValue(AtrNo.AngleTH, rawData.Offset.CircleTH);       // 現在Θ点の通常観測値のターゲットの高さ(PRM、AngleでのVAの取得データ)
            
            // The added slope distance reuses the SlopingDstn attribute; points a and b then get
            // their own HA/VA attributes, each converted like the main angle.
            LogOutValue(AtrNo.SlopingDstn, rawData.Offset.CircleAddSD);	// 計測点Θa(0度方向,90度方向)の測定距離(PRM、CircleCenterでのaSDの取得データ)
            LogOutValue(AtrNo.AngleHAa, AppResources.ConvertHA(rawData.Offset.CircleHA1, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));		// 計測点Θaの現在の測定水平角(PRM、CircleCenterでのaHAの取得データ)
            LogOutValue(AtrNo.AngleVAa, AppResources.ConvertVA(rawData.Offset.CircleVA1, m_AnglePrmIO.V0Direction));		// 計測点Θaの現在の測定鉛直角(PRM、CircleCenterでのaVAの取得データ)
            
            LogOutValue(AtrNo.AngleHAb, AppResources.ConvertHA(rawData.Offset.CircleHA2, m_AnglePrmIO.H0Direction, m_Station.BackSightAngle));	// 計測点Θbの現在の測定水平角(PRM、CircleCenterでのbHAの取得データ)
            LogOutValue(AtrNo.AngleVAb, AppResources.ConvertVA(rawData.Offset.CircleVA2, m_AnglePrmIO.V0Direction));		// 計測点Θbの現在の測定鉛直角(PRM、CircleCenterでのbVAの取得データ)
            LogOutValue(AtrNo.CircleRadian, rawData.Offset.CircleRadian);			// 現在Θ点からの求まるCenter点の半径

            OutObsData(rawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
            LogEnd();
        }
        #endregion
        #endregion

        #region パブリック_基準点観測/GPS点検
        /// <summary>基準点観測 _ GPS点検 軌道計算結果 出力(子テーブル)</summary>
        /// <param name="rawData">交会した観測値</param>
        /// <param name="fx">前後補正図距離</param>
        /// <param name="htd">レール路盤計測高さ</param>
        /// <param name="hod">最上段路盤計測高さ</param>
        /// <param name="hpd">直下路盤計測高さ</param>
        /// <param name="fcp">アイソウ量計測距離</param>
        /// <param name="fcl">直下水平計測距離</param>
        /// <param name="sl">道床バラスト厚さ</param>
        /// <param name="opsl">前後補正図</param>
        /// <param name="bpv">高低係数</param>
        /// <param name="bph">通り係数</param>
        /// <param name="memo">備考</param>
        public void LogChildStkRail(TSRawData rawData, Distance fx, Distance htd, Distance hod, Distance hpd
                                    , Distance fcp, Distance fcl, Distance sl, Distance opsl, Distance bpv, Distance bph, string memo)
        {
            // All ten rail values are written unconditionally through the Distance overload, so
            // empty ones appear blank; only the memo is optional.
            LogStart(TagNo.BatterRailData);            // タグを開始

            OutObsData(rawData);                // 交会した観測値

            LogOutValue(AtrNo.Fx, fx);			// 前後補正値
            LogOutValue(AtrNo.Htd, htd);		// ﾚｰﾙ路盤計測高さ
            LogOutValue(AtrNo.Hod, hod);		// 最上段路盤計測高さ
            LogOutValue(AtrNo.Hpd, hpd);		// 直下路盤計測高さ
            LogOutValue(AtrNo.Fcp, fcp);		// ｱｲｿｳ量計測距離
            LogOutValue(AtrNo.Fcl, fcl);		// 直下水平距離
            LogOutValue(AtrNo.Sl, sl);			// 道床ﾊﾞﾗｽﾄ厚
            LogOutValue(AtrNo.OPSL, opsl);		// 前後補正値
            LogOutValue(AtrNo.Bpv, bpv);		// 高低係数
            LogOutValue(AtrNo.Bph, bph);		// 通り係数
            if(memo != string.Empty)
            {
                LogOutValue(AtrNo.Memo, memo);	// 備考
            }
            LogEnd();							// タグを閉じる
        }
        #endregion

        #region パブリック_杭打ちログ

        /// <summary>杭打ち 座標データ 記録</summary>
        /// <param name="coord">設計座標</param>
        /// <param name="rawData">観測値</param>
        /// <param name="measureCoord">観測座標</param>
        public void LogChildStkCoord(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            // The road, angle-distance, division, offset, corner-line and corner-curve records
            // wrap the same body and differ only in tag; the offset record adds two attributes.
            LogStart(TagNo.StkCoord);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        /// <summary>杭打ち 共通データ 記録</summary>
        /// <param name="coord">設計座標</param>
        /// <param name="rawData">観測値</param>
        /// <param name="measureCoord">観測座標</param>
        private void LogChildStakeout(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            // Design point with name, then the observation, then the measured point, then the
            // design-to-measured difference.
            OutCrdData(coord, AtrNo.Coord_Point, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
            OutObsData(rawData);
            // The measured name and coordinate go under PointName and DiffCoordX/Y/Z; Z is omitted
            // when DataEmpty.
            OutCrdData(measureCoord.PointName, measureCoord.Coordinate, AtrNo.PointName, AtrNo.DiffCoordX, AtrNo.DiffCoordY, AtrNo.DiffCoordZ);
            // Always the 3D variant here, so a height difference is written when both heights
            // exist.
            OutCrdDiff3D(coord.Coordinate, measureCoord.Coordinate);
        }

        /// <summary>座標差(3D) 出力</summary>
        private void OutCrdDiff3D(Coordinate coord, Coordinate measure)
        {
            OutCrdDiff(coord, measure, true);
        }

        /// <summary>座標差(2D) 出力</summary>
        private void OutCrdDiff2D(Coordinate coord, Coordinate measure)
        {
            OutCrdDiff(coord, measure, false);
        }

        /// <summary>座標差 出力</summary>
        /// <param name="coord">設計座標</param>
        /// <param name="measure">観測座標</param>
        /// <param name="mode">Zを出力するか</param>
        private void OutCrdDiff(Coordinate coord, Coordinate measure, bool mode)
        {
            // The difference is computed by RoundCalc.Subtract with the measured coordinate as the
            // first argument.
            Coordinate diff = RoundCalc.Subtract(measure, coord);
            LogOutValue(AtrNo.DiffN, diff.N);
            LogOutValue(AtrNo.DiffE, diff.E);
            // DiffZ needs mode true and a height on both points; with an empty design Z, DiffN and
            // DiffE are still written but DiffZ is not.
            if(mode && coord.Z != Distance.DataEmpty && measure.Z != Distance.DataEmpty)
            {
                LogOutValue(AtrNo.DiffZ, diff.Z);
            }
        }

        public void LogChildStkRoad(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            LogStart(TagNo.StkRoadData);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        public void LogChildStkAngldstn(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            LogStart(TagNo.StkCd2RwData);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        public void LogChildStkDivision(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            LogStart(TagNo.StkDivisionData);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        public void LogChildStkOffset(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord, bool selectWayRefPoint, Distance diffH)
        {
            LogStart(TagNo.StkOfsLineData);
            LogChildStakeout(coord, rawData, measureCoord);
            // The bool becomes 1 or 0 and is written as an int through the generic overload.
            int wayValue = selectWayRefPoint ? 1 : 0;
            LogOutValue(AtrNo.SelectWayRefPoint, wayValue);
            LogOutValue(AtrNo.StkDiffHeight, diffH);
            LogEnd();
        }

        public void LogChildStkCornerL(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            LogStart(TagNo.StkCnrLineData);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        public void LogChildStkCornerC(SurveyCoordinate coord, TSRawData rawData, SurveyCoordinate measureCoord)
        {
            LogStart(TagNo.StkCnrCurvData);
            LogChildStakeout(coord, rawData, measureCoord);
            LogEnd();
        }

        #endregion

        #region パブリック_計算ログ(オフセット・参照点)

        /// <summary>オフセット計算(角度あり) 記録</summary>
        public void LogChildCalOfst(string name, Angle angle, Distance length, Distance width, Distance height, Coordinate coord)
        {
            // The angle variant uses CogoRw2Cd and the other overload uses CogoOfsLen; both write
            // the result under the Start attributes with Z omitted when empty.
            LogStart(TagNo.CogoRw2Cd);
            LogOutValue(AtrNo.OffsetAngle, angle);
            LogOutValue(AtrNo.Length, length);
            LogOutValue(AtrNo.ShopSetOffset, width);
            LogOutValue(AtrNo.Height, height);
            OutCrdData(name, coord, AtrNo.StartP, AtrNo.StartN, AtrNo.StartE, AtrNo.StartZ);
            LogEnd();
        }

        /// <summary>オフセット計算 記録</summary>
        public void LogChildCalOfst(string name, Distance length, Distance width, Distance height, Coordinate coord)
        {
            LogStart(TagNo.CogoOfsLen);
            LogOutValue(AtrNo.Length, length);
            LogOutValue(AtrNo.ShopSetOffset, width);
            LogOutValue(AtrNo.Height, height);
            OutCrdData(name, coord, AtrNo.StartP, AtrNo.StartN, AtrNo.StartE, AtrNo.StartZ);
            LogEnd();
        }

        /// <summary>参照点計算 記録</summary>
        public void LogChildCalRefPt(SurveyCoordinate coordRef, string clName, Coordinate clCoord, Distance width, Distance height, Distance addDist, string memo)
        {
            LogStart(TagNo.RefPtData);
            // Reference point first, then the center-line point name and coordinates.
            OutCrdData(coordRef, AtrNo.Coord_Point, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
            LogOutValue(AtrNo.CenterColumnName, clName);
            LogOutValue(AtrNo.CenterColumnX, clCoord.N);
            LogOutValue(AtrNo.CenterColumnY, clCoord.E);
            // The center-line Z is written only when it has a value.
            if(clCoord.Z != Distance.DataEmpty)
            {
                LogOutValue(AtrNo.CenterColumnZ, clCoord.Z);
            }
            LogOutValue(AtrNo.ShopSetOffset, width);
            LogOutValue(AtrNo.Height, height);
            LogOutValue(AtrNo.AddDist, addDist);
            if(memo != string.Empty)
            {
                LogOutValue(AtrNo.Memo, memo);	// 備考
            }
            LogEnd();
        }

        /// <summary>既知点による局設置 記録</summary>
        public void LogChildStnKwnp(string kPoint, Coordinate coord, TSRawData rawData, Angle dHA, Distance dVD, Distance dHD)
        {
            // The known point is named under StnRsct_KPoint, followed by the observation, both
            // faces if present, and the three differences.
            LogStart(TagNo.StnKwnp);
            OutCrdData(kPoint, coord, AtrNo.StnRsct_KPoint, AtrNo.Coord_N, AtrNo.Coord_E, AtrNo.Coord_Z);
            OutObsData(rawData);
            OutObsDataF1F2(rawData);
            LogOutValue(AtrNo.StnRsct_dHA, dHA);
            LogOutValue(AtrNo.StnRsct_dVD, dVD);
            LogOutValue(AtrNo.StnRsct_dHD, dHD);
            LogEnd();
        }

        #endregion

        #region イージーオフセット
        #region 開始・終了
        /// <summary>
        /// イージーオフセット - 開始のログを記録
        /// </summary>
        /// <param name="distanceUnit">距離単位</param>
        /// <param name="angleUnit">角度単位</param>
        /// <param name="tempUnit">温度単位</param>
        /// <param name="pressUnit">圧力単位</param>
        public void LogJobOpen(DistanceUnit distanceUnit, AngleUnit angleUnit, TemperatureUnit tempUnit, PressureUnit pressUnit)
        {
            // A fresh AnglePrmIO is read on every call, so these directions reflect the current
            // settings rather than the constructor snapshot.
            AnglePrmIO AnglePrm = new AnglePrmIO();
            AnglePrm.Read();

            LogStart(TagNo.CtrPrmHead);                                                             // タグを開始
            // Enum values are cast to int and translated by VA0Type and HA0Type.
            LogOutAtrb(AtrNo.Job_VA0, (int)AnglePrm.V0Direction);
            LogOutAtrb(AtrNo.Job_HA0, (int)AnglePrm.H0Direction);
            LogInitialPrmUnitMain(distanceUnit, angleUnit, tempUnit, pressUnit);

            LogEnd();																			// タグを閉じる
        }

        #endregion
        #region 単位変換
        #region 外部値
        /// <summary>
        /// 設定単位 - 角度 のログを記録
        /// </summary>
        public void LogInitialPrmAngle()
        {
            AnglePrmIO AnglePrm = new AnglePrmIO();
            AnglePrm.Read();

            // The two directions go under the JobCreate tag, while LogJobOpen writes them inside
            // CtrPrmHead along with the units.
            LogStart(TagNo.JobCreate);                                                             // タグを開始
            LogOutAtrb(AtrNo.Job_VA0, (int)AnglePrm.V0Direction);
            LogOutAtrb(AtrNo.Job_HA0, (int)AnglePrm.H0Direction);
            LogEnd();																			// タグを閉じる

        }

        /// <summary>
        /// 設定単位 - 単位 のログを記録
        /// </summary>
        /// <param name="distanceUnit">距離単位</param>
        /// <param name="angleUnit">角度単位</param>
        /// <param name="tempUnit">温度単位</param>
        /// <param name="pressUnit">圧力単位</param>
        public void LogInitialPrmUnit(DistanceUnit distanceUnit, AngleUnit angleUnit, TemperatureUnit tempUnit, PressureUnit pressUnit)
        {
            // Unit-only record wrapping the shared unit writer.
            LogStart(TagNo.CtrPrmHead);                                                             // タグを開始
            LogInitialPrmUnitMain(distanceUnit, angleUnit, tempUnit, pressUnit);
            LogEnd();																			// タグを閉じる
        }

        private void LogInitialPrmUnitMain(DistanceUnit distanceUnit, AngleUnit angleUnit, TemperatureUnit tempUnit, PressureUnit pressUnit)
        {
            // Opens no record and always writes four attributes in the order DUN, AUN, TUN, PUN.
            string value = string.Empty;
            // There is no default here, so a distance unit matching none of the three cases writes
            // an empty Job_DUN value.
            switch (distanceUnit)
            {
                case DistanceUnit.Meter:
                    value = "Metres";
                    break;
                case DistanceUnit.UFeet:
                    value = "Feet US";
                    break;
                case DistanceUnit.IFeet:
                    value = "Feet INTL";
                    break;
            }
            LogOutValue(AtrNo.Job_DUN, value);

            value = string.Empty;
            switch (angleUnit)
            {
                // DMS, Degree and any unlisted unit all log "DDDMMSS".
                default:
                case AngleUnit.DMS:
                case AngleUnit.Degree:
                    value = "DDDMMSS";
                    break;
                case AngleUnit.Gon:
                    value = "Gons";
                    break;
                case AngleUnit.Mil:
                    value = "Mils 6400";
                    break;
            }
            LogOutValue(AtrNo.Job_AUN, value);

            value = string.Empty;
            switch (tempUnit)
            {
                // Any unlisted temperature unit is logged as Celsius.
                default:
                case TemperatureUnit.Celsius:
                    value = "C";
                    break;
                case TemperatureUnit.Fahrenheit:
                    value = "F";
                    break;
            }
            LogOutValue(AtrNo.Job_TUN, value);

            value = string.Empty;
            switch (pressUnit)
            {
                case PressureUnit.MillimeterHg:
                    value = "mmHg";
                    break;
                // The default label shares its body with HechtPascal, so any unlisted pressure
                // unit logs "hPa".
                default:
                case PressureUnit.HechtPascal:
                    value = "hPa";
                    break;
                case PressureUnit.InchHg:
                    value = "inHg";
                    break;
            }
            LogOutValue(AtrNo.Job_PUN, value);
        }
        #endregion
        #region HA入力
        /// <summary>
        /// HA - HA入力 のログを記録
        /// </summary>
        /// <param name="input">入力HA</param>
        public void LogWriteSetHA(Angle input)
        {
            // The input angle is logged as given through ToString_Angle, without back-sight or
            // direction conversion.
            LogStart(TagNo.HASet);                                                             // タグを開始
            LogOutValue(AtrNo.TSRaw_HA, input);
            LogEnd();                                   // タグを閉じる
        }
        #endregion
        #endregion
        #endregion

        #region プライベートメソッド

        #region -- 座標出力

        /// <summary>2D座標出力</summary>
        /// <param name="name">点名</param>
        /// <param name="coord">２次元の座標</param>
        /// <param name="atrPN">座標点名の属性番号</param>
        /// <param name="atrN">座標Nの属性番号</param>
        /// <param name="atrE">座標Eの属性番号</param>
        /// <param name="atrZ">座標Zの属性番号</param>
        private void OutCrdData(string name, Coordinate coord,
                                AtrNo atrPN, AtrNo atrN, AtrNo atrE, AtrNo atrZ)
        {
            // The name is skipped when its attribute is MeasureKind or the name is null.
            if(atrPN != AtrNo.MeasureKind && name != null)
            {
                LogOutValue(atrPN, name);                           // 点名の属性を記録
            }
            // N and E are always written, blank when DataEmpty.
            LogOutValue(atrN, coord.N);                             // N座標属性を記録
            LogOutValue(atrE, coord.E);                             // E座標属性を記録
            // Z needs a real attribute number and a non-empty height.
            if(atrZ != AtrNo.MeasureKind && coord.Z != Distance.DataEmpty)
            {
                LogOutValue(atrZ, coord.Z);                         // Z座標属性を記録
            }
        }

        /// <summary>3D座標出力</summary>
        /// <param name="svyCoord">３次元の座標</param>
        /// <param name="atrPN">座標点名の属性番号</param>
        /// <param name="atrN">座標Nの属性番号</param>
        /// <param name="atrE">座標Eの属性番号</param>
        /// <param name="atrZ">座標Zの属性番号</param>
        private void OutCrdData(SurveyCoordinate svyCoord,
                                AtrNo atrPN, AtrNo atrN, AtrNo atrE, AtrNo atrZ)
        {
            // Unlike the 2D overload there is no null test on the point name.
            if(atrPN != AtrNo.MeasureKind)
            {
                LogOutValue(atrPN, svyCoord.PointName);             // 点名の属性を記録
            }
            LogOutValue(atrN, svyCoord.Coordinate.N);               // N座標属性を記録
            LogOutValue(atrE, svyCoord.Coordinate.E);               // E座標属性を記録
            if(atrZ != AtrNo.MeasureKind)
            {
                if(svyCoord.Coordinate.Z != Distance.DataEmpty)
                {
                    LogOutValue(atrZ, svyCoord.Coordinate.Z);       // Z座標属性を記録
                }
            }
        }

        #endregion

        #region -- 観測値出力

        /// <summary>観測値属性出力</summary>
        /// <param name="tsRawData">観測値</param>
        public void OutObsData(TSRawData tsRawData)
        {
            // The default attribute set used by most records.
            OutObsData(tsRawData, AtrNo.TSRaw_SD, AtrNo.TSRaw_HA, AtrNo.TSRaw_VA, AtrNo.TSRaw_HT, AtrNo.TSRaw_PrismConst, AtrNo.TSRaw_OT, AtrNo.PointCode, AtrNo.Coord_PType);
        }
        
        /// <summary>
        /// Adds the point code and point type after the core observation set.
        /// </summary>
        private void OutObsData(TSRawData tsRawData, AtrNo atrSD, AtrNo atrHA, AtrNo atrVA, AtrNo atrHT,
                                AtrNo atrPC, AtrNo atrOT, AtrNo atrPA, AtrNo atrPT)
        {
            // This path always logs horizontal distance under AtrNo.TSRaw_HD. Only the F1/F2 path gives
            // HD its own attribute.
            OutObsData(tsRawData, atrSD, AtrNo.TSRaw_HD, atrHA, atrVA, atrHT, atrPC, atrOT);
            // Point code and point type are written after the timestamp.
            LogOutValue(atrPA, tsRawData.PointCode);
            LogOutValue(atrPT, tsRawData.PointType);
        }
        private void OutObsData(TSRawData tsRawData, AtrNo atrSD, AtrNo atrHD, AtrNo atrHA, AtrNo atrVA, AtrNo atrHT,
                                AtrNo atrPC, AtrNo atrOT)
        {
            // 斜距離
            LogOutValue(atrSD, tsRawData.SlopeDistance);

            // Horizontal distance comes from ConvertHD applied to the whole raw record; the HA
            // that follows is made relative to the station's back sight with no H0Direction
            // argument, unlike the offset records.
            LogOutValue(atrHD, AppResources.ConvertHD(tsRawData));

            // 水平角
            LogOutValue(atrHA, AppResources.ConvertHA(tsRawData.HorizontalAngle, m_Station.BackSightAngle));

            // 鉛直角
            LogOutValue(atrVA, AppResources.ConvertVA(tsRawData.VerticalAngle));

            // 目標高
            if(atrHT != AtrNo.MeasureKind)
            {
                // F1/F2 output passes MeasureKind here, so target height is logged only with the
                // main observation.
                LogOutValue(atrHT, tsRawData.TargetHeight);
            }

            // 反射鏡定数
            string value = AppResources.ToString_PrismConst(tsRawData.PrismConst, false);
            // The prism constant goes through its own formatter, then the separator replacement.
            value = NumberDecimalSeparator.ReplaceToPeriod(value);
            LogOutValue(atrPC, value);

            // 観測時刻
            LogOutValue(atrOT, tsRawData.TimeStamp);
        }
        #endregion

        #region -- F1 F2 のログを記録
        /// <summary>観測値  F1 F2出力</summary>
        /// <param name="rawData">観測値</param>
        public void OutObsDataF1F2(TSRawData rawData)
        {
            // F1観測値が有れば記録
            if(rawData.TSRawData1 != null)
            {
                // Each face gets its own attribute numbers, including its own horizontal distance,
                // and each is written only when that face exists.
                OutObsData(rawData.TSRawData1,
                    AtrNo.TSRaw_SD1, AtrNo.TSRaw_HD1, AtrNo.TSRaw_HA1, AtrNo.TSRaw_VA1, AtrNo.MeasureKind, AtrNo.TSRaw_PrismConst1,
                    AtrNo.TSRaw_OT1);
            }
            // F2観測値が有れば記録
            if(rawData.TSRawData2 != null)
            {
                OutObsData(rawData.TSRawData2,
                    AtrNo.TSRaw_SD2, AtrNo.TSRaw_HD2, AtrNo.TSRaw_HA2, AtrNo.TSRaw_VA2, AtrNo.MeasureKind, AtrNo.TSRaw_PrismConst2,
                    AtrNo.TSRaw_OT2);
            }
        }

        #endregion

        #region -- LogString最適化メソッド
        // LogStringメソッドはシステム比べて遅いので最適化したメソッド

        /// <summary>角度型をログ出力用の文字列表現に変換</summary>
        /// <param name="angle">角度</param>
        /// <returns>ログ出力用の文字列表現</returns>
        private static string ToString_Angle(Angle angle)
        {
            // 出力した値の小数点を"-"置換
            string retStr = string.Empty;
            // pointFlag marks that the first period has been seen; decCnt counts digits after it.
            Boolean pointFlag = false;
            int decCnt = 0;

            // Formatting uses the global ConstantData.AngleUnit, not a per-call unit.
            string value = AppResources.ToString(angle, false);
            value = NumberDecimalSeparator.ReplaceToPeriod(value);

            // Gon and Mil strings are returned unchanged; every other unit is rewritten into
            // dash-separated fields.
            switch (ConstantData.AngleUnit)
            {
                case AngleUnit.Gon:
                case AngleUnit.Mil:    // "Mils 6400"
                    retStr = value;
                    break;
                default:
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Traced with "123.4530": "123", the first period becomes "-", then "45"
                        // followed by "-" after the second digit, then "30", giving "123-45-30"; a
                        // string with no period is returned unchanged.
                        if (value[i] == '.' && pointFlag == false)
                        {
                            retStr += "-";
                            pointFlag = true;
                        }
                        else
                        {
                            retStr += value[i];
                            if (pointFlag == true)
                            {
                                // Only the second decimal digit adds a dash, so with one decimal
                                // digit the result has just the first dash.
                                if (++decCnt == 2)
                                {
                                    retStr += "-";
                                }
                            }
                        }
                    }
                    break;
            }
            return retStr;
        }


        /// <summary>Ats/tiltをログ出力用の文字列表現に変換</summary>
        /// <param name="tiltVA">観測時の傾斜補正(鉛直面)</param>
        /// <param name="tiltHA">観測時の傾斜補正(水平面)</param>
        /// <returns>ログ出力用の文字列表現</returns>
        private static string ToString_Tilt(int tiltVA, int tiltHA)
        {
            string retStr = "";

            retStr += "VA:";
            // Any non-zero value counts as ON; tiltVA 1 and tiltHA 0 give "VA:ON HA:OFF".
            if (tiltVA == 0)
            {
                retStr += "OFF";
            }
            else
            {
                retStr += "ON";
            }

            retStr += " ";
            retStr += "HA:";

            if (tiltHA == 0)
            {
                retStr += "OFF";
            }
            else
            {
                retStr += "ON";
            }
            return retStr;
        }


        /// <summary>Temperature型をログ出力用の文字列表現に変換</summary>
        /// <param name="temp">気温</param>
        /// <returns>ログ出力用の文字列表現</returns>
        private string ToString_Temperature(Temperature temp)
        {
            // 出力した値の小数点を"."置換
            string retStr = AppResources.ToString(temp, false);
            // The unit letter is appended directly, so "20.5" in Celsius becomes "20.5C"; unlisted
            // units fall back to "C".
            retStr = NumberDecimalSeparator.ReplaceToPeriod(retStr);

            switch (ConstantData.TemperatureUnit)
            {
                default:
                case TemperatureUnit.Celsius:
                    retStr += "C";
                    break;
                case TemperatureUnit.Fahrenheit:
                    retStr += "F";
                    break;
            }
            return retStr;
        }


        /// <summary>Pressure型をログ出力用の文字列表現に変換</summary>
        /// <param name="press">気圧</param>
        /// <returns>ログ出力用の文字列表現</returns>
        private static string ToString_Pressure(Pressure press)
        {
            string retStr = AppResources.ToString(press, false);
            retStr = NumberDecimalSeparator.ReplaceToPeriod(retStr);

            // The suffix follows the global pressure unit, so "1000.0" becomes "1000.0hPa";
            // unlisted units fall back to "hPa".
            switch (ConstantData.PressureUnit)
            {
                default:
                case PressureUnit.HechtPascal:
                    retStr += "hPa";
                    break;
                case PressureUnit.InchHg:
                    retStr += "inHg";
                    break;
                case PressureUnit.MillimeterHg:
                    retStr += "mmHg";
                    break;
            }
            return retStr;
        }

        /// <summary>rVp(鉛直角)をログ出力用の文字列表現に変換</summary>
        /// <param name="rVp">鉛直角</param>
        /// <returns>ログ出力用の文字列表現</returns>
        public static string ToString_rVp(Angle rVp)
        {
            // An empty angle gives the LogNothig resource text instead of a number.
            if (rVp == Angle.DataEmpty) return Resources.LogNothig;

            // 出力した値の区切り文字を"."置換
            string retStr = AppResources.ToString_rVp(rVp);

            // Every comma is replaced, not just the decimal separator, so "1,5" becomes "1.5".
            return System.Text.RegularExpressions.Regex.Replace(retStr, @"[,]", @".");
        }

        /// <summary>rGD(勾配歩掛)をログ出力用の文字列表現に変換</summary>
        /// <param name="rGD">rGD(勾配歩掛)</param>
        /// <returns>ログ出力用の文字列表現</returns>
        public static string ToString_rGD(Distance rGD)
        {
            // An empty distance gives the LogNothig text.
            if(rGD == Distance.DataEmpty) return Resources.LogNothig;

            // 出力した値の区切り文字を"."置換
            string retStr = AppResources.ToString_rGd(rGD);

            // Same comma replacement as ToString_rVp.
            return System.Text.RegularExpressions.Regex.Replace(retStr, @"[,]", @".");
        }
        #endregion
        #endregion
    }

}
