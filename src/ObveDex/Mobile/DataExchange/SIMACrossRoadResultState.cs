/*
 * Exports cross-section results for one alignment. It writes a G00 header, a Z00 line, an I00 line
 * when the alignment is found, and then goes through the alignment's cross sections in
 * cumulative-distance order. Each section gets one I01 line, followed by one I02 line per measured
 * point. The points are ordered by centerline offset, with pole entries spliced in next to the
 * point they belong to. The I01 center height is interpolated from the points closest to the
 * centerline on each side. If no I02 line is written, the list is cleared and ERR_NODATA is
 * thrown.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// SIMA横断測定結果ステートクラス
    /// </summary>
    class SIMACrossRoadResultState : State
    {
        /// <summary>
        /// ファイル文字列を解析し、オーガナイザ形式にデータを変換する
        /// </summary>
        /// <param name="context">ImportModule周りのコンテキスト</param>
        /// <param name="param">所定のパラメータクラス</param>
        /// <param name="strLine">ファイル1行の文字列</param>
        /// <returns></returns>
        public override State ImportExecute( Context context, DataExchangeParam param, string strLine )
        {
            // Import is not implemented, so any call throws.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// オーガナイザデータを所定のファイル形式に変換する
        /// </summary>
        /// <param name="context">ExportModule周りのコンテキスト</param>
        /// <param name="param">所定のパラメータクラス</param>
        /// <param name="stringList">変換文字列記録用リスト</param>
        /// <returns></returns>
        public override State ExportExecute( Context context, DataExchangeParam param,
                                                out List<string> stringList )
        {
            stringList = new List<string>();

            //G00,
            AddG00( param, ref stringList );

            // Z00,
            AddZ00( ref stringList );


            // I00,
            AddI00( param, ref stringList );


            // The result is true only if at least one I02 line was added.
            bool result = AddMeasureData(param, ref stringList);


            // I99
            AddI99_G99( ref stringList );

            // The trailer has already been appended by this point, so on failure the whole list is
            // cleared before throwing.
            if (!result)
            {
                stringList.Clear();
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }

            //別階層の処理に移行することはないためNULLを返す
            return null;
        }


        #region 中心線座標の制限

        /// <summary>
        /// DbXSecRoadData is a flattened row holding the name, centerline offset and height. The
        /// loaders fill it from either a measured point or a pole record, setting only the matching
        /// reference.
        /// </summary>
        class DbXSecRoadData
        {
            public DbXSecRoadData()
            {
            }

            /// <summary>
            /// This copy constructor copies all five properties into a new instance, so a chosen
            /// nearest entry is held separately from the list element.
            /// </summary>
            public DbXSecRoadData(DbXSecRoadData input)
            {
                PointName = input.PointName;
                CLLength = input.CLLength;
                Height = input.Height;
                DbXRadialMeasurePnt = input.DbXRadialMeasurePnt;
                DbXRadialMeasurePole = input.DbXRadialMeasurePole;
            }


            public string PointName { get; set; }
            public Distance CLLength { get; set; }
            public Distance Height { get; set; }
            public DbXRadialMeasurePnt DbXRadialMeasurePnt { get; set; }
            public DbXRadialMeasurePole DbXRadialMeasurePole { get; set; }
        }

        /// <summary>
        /// Gテーブルを出力
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        void AddG00(DataExchangeParam param, ref List<string> stringList)
        {
            string g00FormatStr = AddCRLF("G00,{0:s},{1:s}");

            string g00Str = string.Format(g00FormatStr,
                                            "04",
                                            param.JobName);

            stringList.Add(g00Str);
        }

        /// <summary>
        /// Zテーブルを出力
        /// </summary>
        /// <param name="stringList"></param>
        void AddZ00(ref List<string> stringList)
        {
            string z00Str = AddCRLF("Z00,/ 横断面/");
            stringList.Add(z00Str);
        }

        /// <summary>
        /// Iテーブルを出力
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        void AddI00(DataExchangeParam param, ref List<string> stringList)
        {
            //平面線形 
            DBManager.DbAlignment alignment = DbAlignment.SearchDB(param.Connection, param.HolizontalID);
            // When the alignment is not found, the I00 line is left out and export continues.
            if (alignment != null)
            {
                string i00FormatStr = AddCRLF("I00,{0:d},{1:s}");
                // The index is fixed at 1, so at most one I00 line is written.
                int index = 1;
                string i00Str = string.Format(i00FormatStr,
                                                index, alignment.Name);
                stringList.Add(i00Str);
            }
        }

        /// <summary>
        /// I01を出力
        /// </summary>
        void AddI01(DataExchangeParam param, DbXRadialMeasurePnts xSec, List<DbXSecRoadData> listData, ref List<string> stringList)
        {

            // I01 設計位置情報
            Distance cumuDist = xSec.CumulativeDist;

            string formatDist = GetDistanceFormat(param.MeasureDistanceRoundMeter);
            string i01FormatStr = AddCRLF("I01,{0:2},{1:dist},{2:dist},{3:dist}");
            i01FormatStr = i01FormatStr.Replace("dist", formatDist);

            DistanceUnit distUnit = param.UnitDistance;

            // Both heights stay DataEmpty when the section has no entries.
            Distance centerHeightLeft = Distance.DataEmpty;
            Distance centerHeightRight = Distance.DataEmpty;
            // With two or more entries, the entries nearest the centerline on each side are found
            // and interpolated, and the one result fills both the left and right fields. A single
            // entry's own height is used for both.
            if (listData.Count >= 2)
            {
                DbXSecRoadData dataLeft = null, dataRight = null;

                foreach (DbXSecRoadData data in listData)
                {
                    // 左右の中心線座標に一番近い座標を取得する
                    SetMinCLLength(data, ref dataLeft, ref dataRight);
                }
                Distance tmp = CalcCenterHeight(dataLeft, dataRight);
                centerHeightLeft = tmp;
                centerHeightRight = tmp;
            }else if (listData.Count == 1)
            {
                centerHeightLeft = listData[0].Height;
                centerHeightRight = listData[0].Height;
            }



            // The section name fills placeholder 0, followed by cumulative distance and the two
            // heights, all converted to the chosen unit.
            string i01Str = string.Format(i01FormatStr, xSec.Name,
                                           GetDistanceByUnit(cumuDist, distUnit),
                                           GetDistanceByUnit(centerHeightLeft, distUnit),
                                           GetDistanceByUnit(centerHeightRight, distUnit));

            stringList.Add(i01Str);
        }

        //左右最も近いデータを取得する
        static bool SetMinCLLength(DbXSecRoadData data, ref DbXSecRoadData dataLeft,ref DbXSecRoadData dataRight)
        {

            // A null entry returns false; AddI01 ignores the return value.
            if (data == null)
            {
                return false;
            }

            // Entries whose offset is DataEmpty take no part in choosing a side.
            if (data.CLLength != Distance.DataEmpty)
            {
                // An offset of zero or more counts as the right side, and the smallest such offset
                // is kept. A negative offset counts as the left side, and the largest one, closest
                // to zero, is kept. For example, offsets -3.0, -1.2, 0.5 and 2.0 give left -1.2
                // and right 0.5. Because the comparisons are strict, the first entry seen wins a
                // tie.
                if (data.CLLength >= 0f)
                {
                    if (dataRight == null)
                    {
                        dataRight = new DbXSecRoadData(data);
                    }
                    else
                    {
                        if (data.CLLength < dataRight.CLLength)
                        {
                            dataRight = new DbXSecRoadData(data);
                        }
                    }
                }
                else
                {
                    if (dataLeft == null)
                    {
                        dataLeft = new DbXSecRoadData(data);
                    }
                    else
                    {
                        if (dataLeft.CLLength < data.CLLength)
                        {
                            dataLeft = new DbXSecRoadData(data);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This is a linear interpolation of height at offset zero between the nearest left and
        /// right entries. For example, left offset -1 with height 10 and right offset 3 with height
        /// 14 give valueCL 4, ret 1/4 × 4 = 1, and a result of 11.
        /// </summary>
        static Distance CalcCenterHeight(DbXSecRoadData dataLeft, DbXSecRoadData dataRight)
        {
            //中心線座標データ無し。
            if (dataRight == null && dataLeft == null)
                return Distance.DataEmpty;


            //左右どちらかのデータしか無い場合,データがあるほうの高さを返す
            if (dataRight != null && dataLeft == null)
                return dataRight.Height;
            // When only one side has data, its height is returned unchanged.
            if (dataRight == null && dataLeft != null)
                return dataLeft.Height;

            //左右の差を求める
            Distance valueCL = Math.Abs(dataLeft.CLLength) + dataRight.CLLength;
            // This check guards the division below against a zero total span.
            if (valueCL == 0.0)
            {
                return dataRight.Height;
            }
            else
            {
                Distance ret = Math.Abs(dataLeft.CLLength) / valueCL * (dataRight.Height - dataLeft.Height);
                return dataLeft.Height + ret;
            }
        }

        //I02を出力
        void AddI02(DataExchangeParam param, DbXSecRoadData data, ref List<string> stringList)
        {
            // Each I02 line carries the entry's name, its centerline offset and its height, with
            // both distances in the chosen unit and rounding.
            string formatDist = GetDistanceFormat(param.MeasureDistanceRoundMeter);

            string i02FormatStr = AddCRLF("I02,{0:s},{1:dist},{2:dist}");
            i02FormatStr = i02FormatStr.Replace("dist", formatDist);

            DistanceUnit distUnit = param.UnitDistance;

            // I02　杭情報
            string i02Str = string.Format(i02FormatStr,
                                            data.PointName,
                                            GetDistanceByUnit(data.CLLength, distUnit),
                                            GetDistanceByUnit(data.Height, distUnit));
            stringList.Add(i02Str);
        }

        /// <summary>
        /// Writes the trailer, I99 then G99. The same local variable is reused for both lines.
        /// </summary>
        void AddI99_G99(ref List<string> stringList)
        {
            // 終了コード
            string i99Str = AddCRLF("I99");
            stringList.Add(i99Str);
            i99Str = AddCRLF("G99");
            stringList.Add(i99Str);
        }


        /// <summary>
        /// 測量結果追加
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        bool AddMeasureData(DataExchangeParam param, ref List<string> stringList)
        {
            // The flag becomes true only after an I02 line is written, so sections with no points
            // leave it false.
            bool result = false;
            List<DbXRadialMeasurePnts> xSecList = GetXRadialMeasurePntsList(param.Connection, param.HolizontalID);

            if (xSecList != null)
            {
                // Sections come in ascending cumulative-distance order, because
                // GetXRadialMeasurePntsList sorts them.
                foreach (var xSec in xSecList)
                {
                    //中心線座標データ取得
                    List<DbXSecRoadData> list = GetXRadialMeasurePntList(xSec, param);

                    // The flag is declared inside the loop, so each section writes its I01 line
                    // just before its first I02 line. A section with no points writes neither
                    // line.
                    bool isFirst = true;

                    if (list != null)
                    {
                        foreach (var data in list)
                        {
                            if (isFirst)
                            {
                                // I01 設計位置情報出力と出力フラグ操作
                                AddI01(param, xSec, list, ref stringList);
                                isFirst = false;
                            }

                            AddI02(param, data, ref stringList);
                            result = true;

                        }
                    }
                    isFirst = true;
                }
            }

            return result;

        }

        //範囲測点取得
        static List<DbXRadialMeasurePnts> GetXRadialMeasurePntsList(DBManager.DBConnection dbConnection, int horizontalID)
        {
            // A null result from the database is passed through as null, and AddMeasureData then
            // writes nothing.
            List<DbXRadialMeasurePnts> xSecList = DbXRadialMeasurePnts.GetXRadialMeasurePntsListFromDB(dbConnection, horizontalID);

            if (xSecList != null)
            {
                // The sort is ascending by cumulative distance, with equality decided by
                // RoundCalc.Compare.
                xSecList.Sort((DbXRadialMeasurePnts x, DbXRadialMeasurePnts y) =>
                {
                    return CompareCumulativeDist(x, y);
                });
                return xSecList;
            }
            return null;
        }

        static int CompareCumulativeDist(DbXRadialMeasurePnts x, DbXRadialMeasurePnts y)
        {
            Distance cumulativeDistX = x.CumulativeDist;
            Distance cumulativeDistY = y.CumulativeDist;
            return RoundCalc.Compare(cumulativeDistX, cumulativeDistY);
        }


        //履歴中心線座標データ取得
        List<DbXSecRoadData> GetXRadialMeasurePntList(DbXRadialMeasurePnts xSec, DataExchangeParam param)
        {
            // Entries are sorted by centerline offset, negative to positive, before poles are
            // spliced in, so the splice positions are relative to that order.
            List<DbXSecRoadData> list = GetXRadialMeasurePntListFromDB(param, xSec.XRadialMeasurePntsID);
            if (list != null)
            {
                list.Sort((DbXSecRoadData aa, DbXSecRoadData bb) =>
                {
                    return CompareCLLength(aa, bb);
                });

                // list.Count is read again on each pass, so spliced poles are included. SetupPole
                // can also move i forward by reference to step past poles placed before the
                // current entry.
                for (int i = 0; i < list.Count; i++)
                {
                    SetupPole(ref i, param, ref list);
                }
            }

            return list;
        }

        //履歴中心線座標距離データ比較
        static int CompareCLLength(DbXSecRoadData aa, DbXSecRoadData bb)
        {
            Distance cllengthX = aa.CLLength;
            Distance cllengthY = bb.CLLength;
            return RoundCalc.Compare(cllengthX, cllengthY);
        }

        /// <summary>
        /// SetupPole works only on entries that come from a measured point with PoleExist set. The
        /// sign of the first pole whose OffsetW differs from 0 decides where the poles go. If that
        /// sign is positive, or every OffsetW is 0, the poles are inserted after the point in
        /// database order. If it is negative, they are reversed and inserted before the point, and
        /// i moves forward past them. For example, [P] with poles [a, b] becomes [b, a, P] with i =
        /// 2. The spliced poles have no measured-point reference, so later passes skip them.
        /// </summary>
        private static void SetupPole( ref int i,DataExchangeParam param,
            ref List<DbXSecRoadData> listData)
        {
            DbXSecRoadData currentXSecData = listData[i];


            if (currentXSecData.DbXRadialMeasurePnt != null
                && currentXSecData.DbXRadialMeasurePnt.PoleExist)
            {
                List<DbXSecRoadData> measurePoleList = GetXRadialMeasurePoleListFromDB(
                    param, currentXSecData.DbXRadialMeasurePnt.XRadialMeasurePntID);

                if (measurePoleList != null && measurePoleList.Count >= 1)
                {
                    int comp = 0;
                    foreach ( DbXSecRoadData dbData in measurePoleList)
                    {
                        // The comparison result stays at the value for the first non-zero pole. If
                        // every pole is zero, it ends at 0.
                        comp = RoundCalc.Compare((Distance)dbData.DbXRadialMeasurePole.OffsetW, (Distance)0.0);
                        if(comp != 0)
                        {
                            break;
                        }
                    }
                    
                    if (comp >= 0)
                    {
                        listData.InsertRange(i + 1, measurePoleList);
                    }
                    else
                    {
                        measurePoleList.Reverse();
                        listData.InsertRange(i, measurePoleList);

                        i = i + measurePoleList.Count;
                    }
                }
            }
        }

        static List<DbXSecRoadData> GetXRadialMeasurePntListFromDB(DataExchangeParam param, int xRadialMeasurePntsID)
        {
            List<DbXRadialMeasurePnt> xSecDataList = DbXRadialMeasurePnt.GetXRadialMeasurePntListFromDB(
                param.Connection, xRadialMeasurePntsID);
            // A null or empty point list gives null, so the section gets no I01 or I02 lines.
            if (xSecDataList != null && xSecDataList.Count > 0)
            {
                List<DbXSecRoadData> retList = new List<DbXSecRoadData>();

                foreach (var dbData in xSecDataList)
                {
                    DbXSecRoadData data = new DbXSecRoadData();
                    // Each point's name is found through its TSRawID; GetPointName returns an
                    // empty string if the name cannot be found.
                    data.PointName = GetPointName(param, (int)dbData.TSRawID);
                    data.DbXRadialMeasurePnt = dbData;
                    data.CLLength = dbData.CLOffset;
                    data.Height = dbData.Height;
                    retList.Add(data);
                }
                return retList;
            }

            return null;
        }

        static List<DbXSecRoadData> GetXRadialMeasurePoleListFromDB(DataExchangeParam param, int xRadialMeasurePntID)
        {
            List<DbXRadialMeasurePole> xSecDataList = DbXRadialMeasurePole.GetXRadialMeasurePoleListFromDB(
                param.Connection, xRadialMeasurePntID);

            // An empty pole list still returns an empty list, not null, which is why SetupPole
            // also checks Count.
            if (xSecDataList != null)
            {
                List<DbXSecRoadData> retList = new List<DbXSecRoadData>();

                foreach (var dbData in xSecDataList)
                {
                    DbXSecRoadData data = new DbXSecRoadData();
                    data.PointName = GetPointName(param, (int)dbData.TSRawID);
                    data.DbXRadialMeasurePole = dbData;
                    data.CLLength = dbData.CLOffset;
                    data.Height = dbData.Height;
                    retList.Add(data);
                }
                return retList;
            }
            return null;
        }

        static string GetPointName(DataExchangeParam param,int tsRawID)
        {

            // The name is resolved in two steps, raw data to point ID and then point ID to name
            // control. A miss at either step gives an empty string.
            DbTSRawData dbTSRawData = DbTSRawData.SearchDB(param.Connection, tsRawID);
            if (dbTSRawData != null)
            {
                DbPointNameControl dbPnc = DbPointNameControl.SearchDB(param.Connection, dbTSRawData.PointID);
                if (dbPnc != null)
                {
                    return dbPnc.PointName;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
