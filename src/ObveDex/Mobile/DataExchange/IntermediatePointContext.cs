/*
 * Provides export only: Export builds an XmlOutputFormat from the XML settings in the parameters
 * and has the connection write the XML to param.FilePath, passing ProgressReport on. Import always
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 中間点取得RXL(XML)出力コンテクスト
    /// 道路データを中間点付きでXMLに書き出す（ファイル出力のみ）。
    /// </summary>
    internal class IntermediatePointContext : Context
    {
        /// <summary>
        /// インポート（出力専用）
        /// </summary>
        public override void Import(DataExchangeParam param, DataStream stream, out List<Context.ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            throw new NotSupportedException();
        }

        public override void Export(DataExchangeParam param, DataStream stream)
        {
            // 角度区切り文字は先頭の一文字を使う
            char[] cc = param.XmlAngleDmsSepalateChar.ToCharArray();
            // The rounding values and the schema version come straight from the parameters; with a
            // separator setting of ":-" only ':' is passed.
            XmlOutputFormat format = new XmlOutputFormat(
                param.XmlCoordinateRoundMeter,
                param.XmlDistanceRoundMeter, cc[0], true, false,
                param.XmlSchemaVersion);

            // The file is written by the connection to param.FilePath, and the context's
            // ProgressReport is passed in for progress updates.
            param.Connection.ExportXml(param.FilePath, format, ProgressReport);
        }
    }
}
