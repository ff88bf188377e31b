/*
 * Produces a coordinate listing from the coordinates recorded by the cross-section coordinate
 * measure function. The listing is a G00 header, Z00, Z01 and A00 lines, one A01 line per
 * coordinate, and then A99 and G99. Coordinates are sorted by ComparisonByCoordID and numbered
 * from 1 in that order. If none exist, export stops with ERR_NODATA. If an A01 line is too long
 * for a packet, its point name is shortened from the end and the line is rebuilt. ExportExecute
 * returns null, so this state runs once per export.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// SIMA横断座標帳ステートクラス
    /// </summary>
    class SIMACrossRoadCoordState : State
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMACrossRoadCoordState()
            : base()
        {
            // This state is tagged as SIMA_COORD.
            Type = StateType.SIMA_COORD;
        }

        /// <summary>
        /// ファイル文字列を解析し、オーガナイザ形式にデータを変換する
        /// </summary>
        /// <param name="context">ImportModule周りのコンテキスト</param>
        /// <param name="param">所定のパラメータクラス</param>
        /// <param name="strLine">ファイル1行の文字列</param>
        /// <returns></returns>
        public override State ImportExecute(Context context, DataExchangeParam param,
                                              string strLine)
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
        public override State ExportExecute(Context context, DataExchangeParam param,
                                              out List<string> stringList)
        {
            // The helpers must run in this order: header, section markers, coordinate rows,
            // trailer. Each one appends to the same list.
            stringList = new List<string>();

            // G00
            AddG00(param, ref stringList);

            // Z00. A00
            AddZ00_A00(ref stringList);

            // A01
            AddA01Loop(param, ref stringList);

            // A99
            AddA99_G99(ref stringList);

            // Null means there is no further state, so the export finishes after this one call.
            return null;
        }

        /// <summary>
        /// G00を出力
        /// </summary>
        /// <param name="param">DataExchnageParam</param>
        void AddG00(DataExchangeParam param, ref List<string> stringList)
        {
            // The line ending comes from AddCRLF rather than being written into the literal.
            string formatStr = AddCRLF("G00,{0:s},{1:s}");
            string g00Str = string.Format(formatStr, 
                                      "04",
                                      param.JobName);
            stringList.Add(g00Str);        
        }

        /// <summary>
        /// Z00.A00を出力
        /// </summary>
        /// <param name="stringList"></param>
        void AddZ00_A00( ref List<string> stringList )
        {
            stringList.Add( AddCRLF("Z00,/座標/") );
            stringList.Add( AddCRLF("Z01,") );
            stringList.Add( AddCRLF("A00") );        
        }

        /// <summary>
        /// A01テーブルを出力
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        void AddA01Loop(DataExchangeParam param, ref List<string> stringList)
        {
            List<DbCoordinate> dbCoordList = SearchDbByRecordedFunction(param);

            // With no matching coordinates, the export is aborted with ERR_NODATA instead of
            // writing an empty table.
            if (dbCoordList == null || dbCoordList.Count == 0)
            {
                // データが存在しない場合はExceptionを投げる。
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }

            string formatCoord = GetCoordinateFormat(param.CoordinateRoundMeter);
            // {0,5} right-aligns the row counter in five characters, so 1 becomes "    1". The
            // three "coord" tokens are replaced with the coordinate format from the rounding
            // setting.
            string a01FormatStr = AddCRLF(@"A01,{0,5},{1:s},{2:coord},{3:coord},{4:coord}");
            a01FormatStr = a01FormatStr.Replace("coord", formatCoord);

            // A01　座標情報
            DistanceUnit distUnit = param.UnitDistance;
            // Row numbers start at 1 and follow the sorted order of the coordinates.
            int count = 1;
            foreach (DbCoordinate dbCoord in dbCoordList)
            {

                string pointName = dbCoord.PointCtrl.PointName;

                Distance coordN = dbCoord.CoordValue.N;
                Distance coordE = dbCoord.CoordValue.E;
                Distance coordZ = dbCoord.CoordValue.Z;

                string a01Str = string.Format(a01FormatStr, count, pointName,
                                               
                                               GetDistanceByUnit( coordN,distUnit ),
                                               GetDistanceByUnit ( coordE ,distUnit),
                                               GetDistanceByUnit( coordZ ,distUnit));

                //テーブルに記録する前に、文字数チェックをし、オーバーしている場合は、文字列を切り捨てる。
                //最終的に文字数チェックを実施する為、レコード数をカウントする必要がある。
                int charCount = CheckPacketSize( a01Str );
                // CheckPacketSize gives the number of characters that do not fit. When it is
                // positive, exactly that many characters are cut from the end of the point name
                // and the line is rebuilt with the same numbers. For example, an excess of 3 turns
                // "ABCDEFGH" into "ABCDE". Only the name is shortened, so the coordinates keep
                // their full precision.
                if ( charCount > 0)
                {
                    pointName = pointName.Remove( pointName.Length - charCount, charCount );
                    a01Str = string.Format( a01FormatStr, count , pointName, 
                                               GetDistanceByUnit( coordN, distUnit ),
                                               GetDistanceByUnit( coordE, distUnit ),
                                               GetDistanceByUnit( coordZ, distUnit) );
                }

                stringList.Add(a01Str);
                count++;
            }
        }

        /// <summary>
        /// TsRawData の指定された機能を検索する
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private List<DbCoordinate> SearchDbByRecordedFunction(DataExchangeParam param)
        {
           List<DbCoordinate> dbCoordList = new List<DbCoordinate>();

           // Only coordinates recorded with RecordedFunction.XSecCoordMeasure are selected.
           dbCoordList = DbCoordinate.SearchDbByRecordedFunction( param.Connection,
                                                                 RecordedFunction.XSecCoordMeasure );
           // An empty result is turned into null, which the caller treats as having no data.
           if (dbCoordList == null || dbCoordList.Count == 0)
            {
                return null;
            }

            // Sorting here fixes the row order and therefore the A01 numbering.
            dbCoordList.Sort(ComparisonByCoordID);

            return dbCoordList;
        }

        /// <summary>
        /// Writes the trailer, A99 then G99. The local variable is reused for the second line.
        /// </summary>
        void AddA99_G99(ref List<string> stringList)
        {
            // A99
            string a99Str = AddCRLF("A99");
            stringList.Add(a99Str);

            // G99
            a99Str = AddCRLF("G99");
            stringList.Add(a99Str);
        }


    }
}
