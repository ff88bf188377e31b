/*
 * Builds a cross-section result listing and writes it line by line to a serial or in-memory
 * stream; reading this format is not supported. Export drives a state loop: it starts with
 * SIMACrossResultState, calls ExportExecute repeatedly and collects each call's lines until a call
 * returns null. It checks for cancellation after each call. It then writes the collected lines,
 * spreading progress evenly from 30 to 99. The state writes a G00 header, a Z00 line and one I00
 * line for the alignment. For each measure parameter it writes one I01 line and then one I02 line
 * per result, and it closes with I99 and G99.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// SIMA横断測定結果コンテキスト
    /// <remarks>
    /// ExportExecuteメソッドはAlignment + XMeasure単位で実行されます。
    /// JobData単位ではありませんので、その点注意
    /// </remarks>
    /// </summary>
    class SIMACrossResultContext : Context
    {
        /// <summary>
        /// ファイルからデータを読み込むメソッド
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        /// <param name="ErrorInfoList"></param>
        public override void Import( DataExchangeParam param, DataStream stream,
                                    out List<ErrorInfo> ErrorInfoList )
        {
            ErrorInfoList = new List<ErrorInfo>();
            // Import is unsupported for this format, so every call ends in NotSupportedException.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 横断測定結果ファイルをシリアル、もしくはメモリに吐き出すメソッド。
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        public override void Export( DataExchangeParam param, DataStream stream )
        {
            State state = new SIMACrossResultState();
            List<string> stringList = new List<string>();
            double percentStart;
            double percentStep;
            // The first progress band, 0 to 30, covers building the strings; writing them fills
            // the band from 30 to 99.
            base.ProgressReport( 0, 30 );

            // 1.変換文字列作成
            while ( state != null )
            {
                List<string> tmpStringList;
                // Each state returns the state to run next, and null ends the loop. Lines are
                // appended in the order the states produce them, which is the order they reach the
                // stream.
                state = state.ExportExecute( this, param, out tmpStringList );
                stringList.AddRange( tmpStringList );
                CheckCancel();
            }
          
            base.ProgressReport(30, 99);
            // 2.ファイル作成
            percentStart = 30;
            // The step divides the 69 remaining points evenly over the lines. For example, 10
            // lines give a step of 6.9, so the ranges are 30–36.9, 36.9–43.8 and so on, ending at
            // 99. With zero lines the step is 99, but the loop below never runs.
            percentStep = stringList.Count != 0 ? ( 99 - percentStart ) / stringList.Count : 99;
            foreach ( string lineStr in stringList )
            {
                Stream_WriteLine( stream, lineStr );
                base.ProgressReport(percentStart, percentStart + percentStep);
                percentStart += percentStep;
            }

            // Only serial streams get the end code; a memory stream ends with the last collected
            // line.
            if ( stream.Type == StreamType.Serial )
            {
                // EndCodeを出力する。
                WriteEndCode( stream );
            }
        }
    }

    /// <summary>
    /// SIMA横断測定結果ステートクラス
    /// </summary>
    class SIMACrossResultState : State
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
            // A fresh list is made on every call, and the caller appends it to its own list.
            stringList = new List<string>();

            // These lines put "\r\n" into the literal directly. The header carries the fixed "04"
            // field and the job name.
            string g00Str = string.Format( "G00,{0:s},{1:s},\r\n",
                                            "04",
                                            param.JobName );
            stringList.Add(g00Str);

            DBManager.DBConnection connection = param.Connection;

            // The alignment is looked up by HolizontalID. The index is fixed at 1, so exactly one
            // I00 line is written.
            int horizontalID = param.HolizontalID;
            int index = 1;
            stringList.Add( "Z00,/ 横断面/ \r\n" );
            DbAlignment alignment = DbAlignment.SearchDB( connection,
                                            horizontalID );
            string i00Str = string.Format( "I00,{0:d},{1:s},\r\n",
                                            index, alignment.Name );
            stringList.Add(i00Str);

            // Each measure parameter gives one I01 design-position line, followed by one I02 line
            // for each of its results, in list order.
            foreach ( DeSIMACrossParam measureParam in param.XmeasureParamList )
            {
                DbXMeasurePnts xMeasurePnts =
                    DbXMeasurePnts.SearchDB( connection, measureParam.XmeasurePntsID );
                List<XMsrResult> measureResultList = measureParam.ResultList;

                // I01 設計位置情報
                string name     = xMeasurePnts.Name;
                Distance cumuDist = xMeasurePnts.CumulativeDist;
                // The same lookup runs twice; the boolean picks the side, true for the left value
                // and false for the right.
                Distance centerHeightLeft = SIMACrossTool.GetCenterHeight(
                    connection, xMeasurePnts, true );
                Distance centerHeightRight = SIMACrossTool.GetCenterHeight(
                    connection, xMeasurePnts,false );
                string exeDistanceFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
                // The "dist" tokens are replaced with the format chosen by the rounding setting,
                // so the three distance fields share one precision.
                string i01FormatStr = "I01,{0:2},{1:dist},{2:dist},{3:dist},\r\n".Replace(
                   "dist", exeDistanceFormat );
                DistanceUnit distUnit = param.UnitDistance;
                // All distances are first converted to the unit in param.UnitDistance, then
                // formatted.
                string i01Str = string.Format( i01FormatStr, name, 
                                               GetDistanceByUnit( cumuDist, distUnit ),
                                               GetDistanceByUnit( centerHeightLeft, distUnit ),
                                               GetDistanceByUnit( centerHeightRight, distUnit ) );

                stringList.Add(i01Str);

                // I02　杭情報
                foreach ( XMsrResult measureResult in measureResultList )
                {
                    string poleName = measureResult.PointName;
                    Distance prismDist = measureResult.Length;
                    Distance height = measureResult.Height;
                    // The format and unit are recomputed for each result, but they depend only on
                    // param, so every I02 line uses the same ones.
                    string formatDisMeter = GetDistanceFormat(param.MeasureDistanceRoundMeter);
                    string i02FormatStr = "I02,{0:s},{1:dist},{2:dist},\r\n".Replace(
                       "dist", formatDisMeter );
                    DistanceUnit dispUnit = param.UnitDistance;
                    string i02Str = string.Format( i02FormatStr,
                                                    poleName,
                                                    GetDistanceByUnit(prismDist,dispUnit),
                                                    GetDistanceByUnit(height,dispUnit) );
                    stringList.Add(i02Str);
                }
            }

            // 終了コード
            string endStr = "I99,\r\n";
            stringList.Add(endStr);
            string g99Str = "G99,\r\n";
            stringList.Add(g99Str);
            // Returning null ends Export's loop after this single pass.
            return null;         
        }
    }
}
