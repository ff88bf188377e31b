/*
 * Reads and writes the coordinate lines of an APA exchange: each G line carries one point, and a Z
 * line closes the data. During import, APACoordState takes each G line and checks its trailing
 * checksum when param.FilePath is empty. It then parses the point name, three coordinates and an
 * optional code, and stores the point through CoordinateAddToDB. It returns itself so the next
 * line comes back to it, and it hands a Z line to APACoordEndState, whose null result ends the
 * import. During export it turns stored coordinates into checksummed G lines and returns
 * APACoordEndState, which adds the closing Z line and returns null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// ＡＰＡ座標データ（Ｇブロック）のステート
    /// </summary>
    public class APACoordState : State
    {
        /// <summary>Ｇブロック構文の正規表現</summary>
        private const string RESTR_G_BLOCK = "(^(?:\\s*(?<block>G)\\s*,(?<pt>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*),(?<code>[^,]*),?))|(^(?:\\s*(?<block>G)\\s*,(?<pt>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*),))";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public APACoordState()
        {
            Type = State.StateType.APA_COORD;
        }

        /// <summary>
        /// 座標データインポート
        /// </summary>
        /// <param name="strLine">文字列</param>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            Match match;
            // line is the text the G pattern is matched against; it may lose its checksum tail
            // below, while strLine stays whole for the Z check.
            string line = strLine;

            // チェックサムの確認
            Regex checkRegex = new Regex(RESTR_APA_GBLOCK);
            // The checksum is checked only when the line matches RESTR_APA_GBLOCK and
            // param.FilePath is empty; in every other case line keeps its full text.
            match = checkRegex.Match(strLine);
            if (match.Success && param.FilePath == string.Empty)
            {
                // The checksum character is taken as the fourth character from the end, and those
                // four characters are cut off. For a line ending in checksum, comma, CR and LF, as
                // export writes it, this leaves exactly the text that was passed to CalcCkS.
                string cks = line.Substring(strLine.Length - 4, 1);
                line = line.Remove(strLine.Length - 4, 4);
                // On a mismatch nothing is stored and APA_ERR_CKSILLEGAL is thrown.
                if (CalcCkS(line) != cks)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.APA_ERR_CKSILLEGAL);
                }
            }

            // Ｇブロック
            Regex gBlockRegex = new Regex(RESTR_G_BLOCK);
            // A match needs a G tag after optional leading whitespace, then point, X, Y and Z
            // fields each followed by a comma; the code group is empty when no code field follows.
            match = gBlockRegex.Match(line);
            if (match.Success)
            {
                string pointName = match.Groups["pt"].Value;
                string x = match.Groups["x"].Value;
                string y = match.Groups["y"].Value;
                string z = match.Groups["z"].Value;
                string code = match.Groups["code"].Value;
                pointName = pointName.Trim();
                x = x.Trim();
                y = y.Trim();
                z = z.Trim();
                code = code.Trim();
                // The code is kept only when DspCode is 1, which is also the only case in which
                // export writes a code column.
                if (param.DspCode != 1)
                {
                    code = string.Empty;
                }
                // The trimmed strings and param.UnitDistance go to CreateDbCoordinate, and the
                // result is written through param.Connection.
                DbCoordinate coordinate = CreateDbCoordinate(param, pointName, x, y, z, code, param.UnitDistance);
                CoordinateAddToDB(param.Connection, context, coordinate, param);
                // Returning this keeps the import in the G state for the following line.
                return this;
            }

            // Ｚブロック
            Regex zBlockRegex = new Regex(RESTR_APA_BLOCK_Z);
            // The Z check uses the untouched strLine, because line may have lost its last four
            // characters above.
            match = zBlockRegex.Match(strLine);
            if (match.Success)
            {
                // A new APACoordEndState checks the Z line's checksum, and its null result becomes
                // this call's result.
                return new APACoordEndState().ImportExecute(context, param, strLine);
            }

            // A line that is neither a G line nor a Z line stops the import with ERR_FORMAT.
            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
        }

        /// <summary>
        /// 座標データエクスポート
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();

            // Ｇブロック部分構文ひな形作成
            string coordFormat = GetCoordinateFormat(param.CoordinateRoundMeter);
            string gBlockFormat;
            if (param.DspCode == 1)
            {
                gBlockFormat = "G,{0:s},{1:coord},{2:coord},{3:coord},{4:s},";
            }
            else
            {
                gBlockFormat = "G,{0:s},{1:coord},{2:coord},{3:coord},";
            }
            // Each "coord" placeholder becomes the numeric format from param.CoordinateRoundMeter,
            // so the N, E and Z values share one rounding.
            gBlockFormat = gBlockFormat.Replace("coord", coordFormat);

            int coordType = 383;
            // Two lists are read: coordinates of type 383 and coordinates of type 0. The type 0
            // list is written in full.
            List<DbCoordinate> definedList = DbCoordinate.SearchDbByType(param.Connection, coordType);
            coordType = 0;
            List<DbCoordinate> undefinedList = DbCoordinate.SearchDbByType(param.Connection, coordType);

            // 未定義座標と同じ点名・座標値のものは除く
            foreach (DbCoordinate undefinedcoord in undefinedList)
            {
                // A type 383 entry whose point name and coordinate value both equal those of a
                // type 0 entry is dropped, so such a point is written only once, from the type 0
                // list.
                definedList.RemoveAll(coordinate =>
                    undefinedcoord.PointCtrl.PointName == coordinate.PointCtrl.PointName &&
                    undefinedcoord.CoordValue == coordinate.CoordValue);
            }

            List<DbCoordinate> coordList = new List<DbCoordinate>();
            coordList.AddRange(definedList);
            coordList.AddRange(undefinedList);
            // Entries with bit 128 of PointType set are left out, whichever list they came from.
            coordList.RemoveAll(coordinate => (coordinate.PointType & 128) != 0);
            coordList.Sort(ComparisonByCoordID);

            foreach (DbCoordinate coord in coordList)
            {
                string pointName = coord.PointCtrl.PointName;
                Distance n = coord.CoordValue.N;
                Distance e = coord.CoordValue.E;
                Distance z = coord.CoordValue.Z;
                string code = coord.PointCtrl.FCode;
                DistanceUnit exportUnit = param.UnitDistance;
                string gBlock;
                if (param.DspCode == 1)
                {
                    gBlock = string.Format(gBlockFormat, pointName, GetDistanceByUnit(n, exportUnit),
                                           GetDistanceByUnit(e, exportUnit), GetDistanceByUnit(z, exportUnit), code);
                    // CheckPacketSize gives how many characters the line is too long. The surplus
                    // is cut from the end of the longer of point name and code, and from the code
                    // when both are equal. Example: a 12-character name, a 5-character code and a
                    // surplus of 3 leave a 9-character name, and the line is formatted again.
                    int overSize = CheckPacketSize(gBlock);
                    if (overSize > 0)
                    {
                        // 長い方を切り詰める
                        if (pointName.Length > code.Length)
                        {
                            pointName = pointName.Remove(pointName.Length - overSize, overSize);
                        }
                        else
                        {
                            code = code.Remove(code.Length - overSize, overSize);
                        }
                        gBlock = string.Format(gBlockFormat, pointName, GetDistanceByUnit(n, exportUnit),
                                               GetDistanceByUnit(e, exportUnit), GetDistanceByUnit(z, exportUnit), code);
                    }
                }
                else
                {
                    gBlock = string.Format(gBlockFormat, pointName, GetDistanceByUnit(n, exportUnit),
                                           GetDistanceByUnit(e, exportUnit), GetDistanceByUnit(z, exportUnit));
                    // Without a code column, only the point name can be shortened.
                    int overSize = CheckPacketSize(gBlock);
                    if (overSize > 0)
                    {
                        pointName = pointName.Remove(pointName.Length - overSize, overSize);
                        gBlock = string.Format(gBlockFormat, pointName, GetDistanceByUnit(n, exportUnit),
                                               GetDistanceByUnit(e, exportUnit), GetDistanceByUnit(z, exportUnit));
                    }
                }
                // The checksum is computed over the line without its terminator, and ",\r\n"
                // follows it.
                gBlock = gBlock + CalcCkS(gBlock) + ",\r\n";
                stringList.Add(gBlock);
            }

            // This test runs after the loop: with no coordinates the loop writes nothing, and the
            // export fails with ERR_NODATA.
            if (coordList.Count == 0)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }

            // Returning the end state makes the caller collect the Z line next.
            return new APACoordEndState();
        }

        /// <summary>
        /// 点名取得
        /// </summary>
        /// <param name="strLine">文字列</param>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override string GetPointName(string strLine, DataExchangeParam param)
        {
            // This is the same G pattern as import, applied to the line as given; the result is an
            // empty string when the line does not match.
            Regex gBlockRegex = new Regex(RESTR_G_BLOCK);
            Match match = gBlockRegex.Match(strLine);
            string pointName = "";
            if (match.Success)
            {
                pointName = match.Groups["pt"].Value;
                pointName = pointName.Trim();
            }
            return pointName;
        }
    }

    /// <summary>
    /// ＡＰＡ座標データ終了（Ｚブロック）のステート
    /// </summary>
    internal class APACoordEndState : State
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public APACoordEndState()
        {
            Type = State.StateType.APA_END;
        }

        /// <summary>
        /// Ｚブロックインポート
        /// </summary>
        /// <param name="strLine">文字列</param>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // When strLine is not a Z line, nothing is checked and null is still returned, which
            // ends the import.
            Regex zBlockRegex = new Regex(RESTR_APA_BLOCK_Z);
            Match match = zBlockRegex.Match(strLine);
            if (match.Success)
            {
                string block = match.Groups["block"].Value;
                string cks = match.Groups["cks"].Value;
                // The checksum covers the block text plus a comma, for example "Z," for a bare Z.
                string blockText = block.Trim() + ",";
                cks = cks.Trim();
                if (!CheckBcc(blockText, cks))
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.APA_ERR_CKSILLEGAL);
                }
            }
            return null;
        }

        /// <summary>チェックサムの確認</summary>
        /// <param name="block">ブロック文字列</param>
        /// <param name="cks">チェックサム</param>
        /// <returns>一致すればtrue</returns>
        private static bool CheckBcc(string block, string cks)
        {
            if (cks == null)
            {
                return false;
            }
            // The character codes are summed in a byte, so the total wraps modulo 256, and sum %
            // 64 + 32 maps it into 32..95. Example for "Z,": 90 + 44 = 134, 134 % 64 = 6, and 6 +
            // 32 = 38, the '&' character.
            byte sum = 0;
            // Only the first character of cks is compared.
            byte expected = (byte)cks[0];
            for (int i = 0; i < block.Length; i++)
            {
                sum += (byte)block[i];
            }
            sum = (byte)(sum % 64 + 32);
            if (expected == sum)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ｚブロックエクスポート
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();
            // The '&' is the value CheckBcc computes for "Z," (see the example above), so this
            // fixed line passes the import check.
            string zBlock = "Z,&,\r\n";
            stringList.Add(zBlock);
            // Returning null ends the caller's export loop.
            return null;
        }
    }
}
