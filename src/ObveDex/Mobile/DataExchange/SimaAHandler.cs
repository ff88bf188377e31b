/*
 * Two states that read and write the SIMA coordinate block, which is opened by A00, filled with
 * A01 records and closed by A99. On import, SIMACoordStartState skips lines until the block
 * starts, and SIMACoordState turns each A01 record into a DbCoordinate stored through
 * CoordinateAddToDB. Each ImportExecute returns the state for the next line, and returns null
 * after A99. On export, the start state writes the header lines and hands over to SIMACoordState,
 * which selects, sorts and formats the coordinates from the database and then writes the closing
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 座標頭Statクラス
    /// </summary>
    class SIMACoordStartState : State
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMACoordStartState()
        {
            Type = StateType.SIMA_COORD_START;
        }

        /// <summary>
        /// 取込み
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // The A00 alternative has no ^ anchor, so any line containing A00 matches it; the A01
            // alternative must start the line and needs at least five commas after A01.
            Regex reg = new Regex("(?:\\s*(?<kind>A00)\\s*)|" + "^(?:\\s*(?<kind>A01)\\s*,(?<no>[^,]*),(?<name>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*))");
            Match m = reg.Match(strLine);
            if (m.Success)
            {
                // An A01 line arriving without a preceding A00 is passed straight to a new
                // SIMACoordState, so that record is imported and not dropped; after A00, the
                // coordinate state takes over from the next line.
                if (m.Groups["kind"].Value == "A01")
                {
                    return new SIMACoordState().ImportExecute(context, param, strLine);
                }
                else
                {
                    return new SIMACoordState();
                }
            }
            else
            {
                return this;
            }

        }

        /// <summary>
        /// 書き出し
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        /// <returns></returns>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();
            // The header is written before any coordinate is checked; {0:s} and {1:s} insert the
            // strings unchanged.
            string strWork = string.Format("G00,{0:s},{1:s},\r\n", "04", param.JobName);
            stringList.Add(strWork);
            stringList.Add("Z00,/座標/,\r\n");
            stringList.Add("Z01,,\r\n");
            stringList.Add("A00,\r\n");

            return new SIMACoordState();
        }

    }

    /// <summary>
    /// 座標List Stateクラス
    /// </summary>
    class SIMACoordState : State
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMACoordState()
        {
            Type = StateType.SIMA_COORD;
        }

        /// <summary>
        /// 取込み
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // Lines matching neither A01 nor A99 are ignored, and the state stays the same.
            Regex reg = new Regex("^(?:\\s*(?<kind>A01)\\s*,(?<no>[^,]*),(?<name>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*))" + "|^(?:\\s*(?<kind>A99))");
            Match m = reg.Match(strLine);
            if (m.Success)
            {
                if (m.Groups["kind"].Value == "A99")
                {
                    // Null marks the end of the coordinate block; no further state follows.
                    return null;
                }

                String strName;
                String strSouth = m.Groups["x"].Value;
                String strGrand = m.Groups["y"].Value;
                String strHeight = m.Groups["z"].Value;
                DbCoordinate coordinate;

                // With PnToPt checked, the point name comes from the number field, which must
                // parse as an integer no greater than 99999 and must match RESTR_CMN_POINTNO.
                // int.Parse runs first, so a non-numeric field throws a FormatException and not
                // ERR_FORMAT. Otherwise the name field is used.
                if (param.PnToPt == System.Windows.Forms.CheckState.Checked)
                {
                    strName = m.Groups["no"].Value;

                    Regex regPoint = new Regex(RESTR_CMN_POINTNO);
                    Match matPoint = regPoint.Match(strName);
                    if (int.Parse(strName) > 99999 || !matPoint.Success)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                }
                else
                {
                    strName = m.Groups["name"].Value;
                }
                strName = strName.Trim();
                strSouth = strSouth.Trim();
                strGrand = strGrand.Trim();
                strHeight = strHeight.Trim();

                //データベースへ
                coordinate = CreateDbCoordinate(param, strName, strSouth, strGrand, strHeight, null, DistanceUnit.Meter);
                // CreateDbCoordinate is given DistanceUnit.Meter regardless of param.UnitDistance,
                // and one coordinate is stored for each A01 line.
                CoordinateAddToDB(param.Connection, context, coordinate, param);
            }

            return this;
        }

        /// <summary>
        /// 書き出し
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="stringList"></param>
        /// <returns></returns>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();

            int cnt = 1;
            //座標フォーマット
            string strCoordinateFormat = GetCoordinateFormat(param.CoordinateRoundMeter);
            //外出力フォーマット
            string outFormat = "A01,{0,5},{1:s},{2:coord},{3:coord},{4:coord},\r\n";
            // The coord placeholder in each numeric field is replaced by the rounding format from
            // GetCoordinateFormat; {0,5} right-aligns the running number in five characters, e.g.
            // 7 becomes "    7".
            outFormat = outFormat.Replace("coord", strCoordinateFormat);
            //座標リスト取得
            List<DbCoordinate> outputCoordList = new List<DbCoordinate>();
            // SIMA_CoordGrid matches neither branch, so the list stays empty and ERR_NODATA is
            // thrown after the loop.
            if (param.ExportFormat == ExportFormat.SIMA_CoordXSecMeasure)
            {
                //光波測点座標
                outputCoordList = DbCoordinate.SearchDbByRecordedFunction(param.Connection, RecordedFunction.XSecCoordMeasure);
            }
            else if (param.ExportFormat != ExportFormat.SIMA_CoordGrid)
            {
                int type = 383;
                List<DbCoordinate> doubleCoords = DbCoordinate.SearchDbByType(param.Connection, type);
                type = 0;
                List<DbCoordinate> point = DbCoordinate.SearchDbByType(param.Connection, type);

                //2重ＴＢＭを除去
                foreach (DbCoordinate undefinedcoord in point)
                {
                    // A type-383 entry is dropped when a type-0 entry has the same point name and
                    // an equal CoordValue, so each such pair is written once, from the type-0
                    // list.
                    doubleCoords.RemoveAll((coordinate) =>
                        {
                            return (undefinedcoord.PointCtrl.PointName == coordinate.PointCtrl.PointName
                                    && undefinedcoord.CoordValue == coordinate.CoordValue);
                        });
                }
                // After merging, entries whose PointType has bit 128 set are removed.
                outputCoordList.AddRange(doubleCoords);
                outputCoordList.AddRange(point);
                //カット点座標の削除対応
                outputCoordList.RemoveAll((coordinate) => { return ((coordinate.PointType & 128) != 0); });
            }
            // Output order follows ComparisonByCoordID, not the order in which the two lists were
            // merged.
            outputCoordList.Sort(ComparisonByCoordID);
            //出力文字列
            foreach (DbCoordinate coordinate in outputCoordList)
            {
                string name = coordinate.PointCtrl.PointName;
                Distance N = coordinate.CoordValue.N;
                Distance E = coordinate.CoordValue.E;
                Distance Z = coordinate.CoordValue.Z;
                DistanceUnit unit = param.UnitDistance;

                string line = string.Format(outFormat, cnt, name, GetDistanceByUnit(N, unit), GetDistanceByUnit(E, unit), GetDistanceByUnit(Z, unit));
                // A positive value from CheckPacketSize is taken as a count of characters to cut
                // from the end of the name before the line is rebuilt, e.g. 2 turns "BM-105A" into
                // "BM-10".
                int index = CheckPacketSize(line);
                if (index > 0)
                {
                    name = name.Remove(name.Length - index, index);
                    line = string.Format(outFormat, cnt, name, GetDistanceByUnit(N, unit), GetDistanceByUnit(E, unit), GetDistanceByUnit(Z, unit));
                }
                stringList.Add(line);

                cnt++;
            }

            // Checked after the loop, so with no coordinates the list is still empty when
            // ERR_NODATA is thrown.
            if (outputCoordList.Count == 0)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
            }

            stringList.Add("A99,\r\n");
            stringList.Add("G99,\r\n");

            // Null ends the export after the A99 and G99 closing lines.
            return null;
        }

        /// <summary>
        /// Returns the number field of an A01 line as read, without trimming, and an empty string
        /// for A99 or any other line.
        /// </summary>
        public override string GetPointName(string strLine, DataExchangeParam param)
        {
            Regex reg = new Regex("^(?:\\s*(?<kind>A01)\\s*,(?<no>[^,]*),(?<name>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*))" + "|^(?:\\s*(?<kind>A99))");
            Match m = reg.Match(strLine);
            string strValue = "";
            if (m.Success)
            {
                strValue = m.Groups["no"].Value;
            }
            return strValue;
        }
    }
}
