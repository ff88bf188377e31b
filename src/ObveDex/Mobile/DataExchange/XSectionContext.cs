/*
 * Export-only context that writes the data as XML through the database connection's ExportXml. It
 * builds the output format from the parameter's Xml rounding, separator and schema settings, and
 * passes ProgressReport in for progress updates. Import always throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    internal class XSectionContext : Context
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
            // The rounding values and schema version come from the Xml-specific settings of param,
            // not from the general rounding settings used elsewhere.
            XmlOutputFormat format = new XmlOutputFormat(
                param.XmlCoordinateRoundMeter,
                param.XmlDistanceRoundMeter, cc[0], false, true,
                param.XmlSchemaVersion);

            param.Connection.ExportXml(param.FilePath, format, ProgressReport);
        }

    }
}
