/*
 * Imports a DXF file into the database through a BgiManager bound to the connection in
 * DataExchangeParam, passing the file path and the block-expansion and text-import flags, and
 * turns the manager's progress counts into progress reports; Export does nothing.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.BgiManager;

namespace ObveDex.Mobile.DataExchange
{
    class DXFContext : Context
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DXFContext"/> class.
        /// </summary>
        public DXFContext()
        {
            Initialize();
        }
        /// <summary>
        /// インポート処理のラッパー
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        /// <param name="errorInfoList"></param>
        public override void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> errorInfoList)
        {
            errorInfoList = new List<ErrorInfo>();
            BgiManager.BgiManager bgiManager = new BgiManager.BgiManager(param.Connection);
            bgiManager.ImportFromDXF(param.FilePath, param.DxfExpandBlocks, param.DxfImportText, progressCallback);
            // ReadLine is set to 1 only after ImportFromDXF has returned.
            ReadLine = 1;
        }

        /// <summary>
        /// エキスポート処理のラッパー
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {

        }

        private void progressCallback(int input)
        {
            // Only counts divisible by 5 are reported, with a total five ahead: input 10 reports
            // 10 of 15, so the reported value stays below its total.
            if (input % 5 == 0)
            {
                int total = input + 5;
                ProgressReport(input, total);
            }
        }
    }
}
