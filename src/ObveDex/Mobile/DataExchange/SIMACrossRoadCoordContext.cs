/*
 * Exports cross-section road coordinates by handing a fresh SIMACrossRoadCoordState to the shared
 * ExportModule routine. Import is unsupported and always throws NotSupportedException.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
    class SIMACrossRoadCoordContext : Context
    {
        /// <summary>
        /// ファイルからデータを読み込むメソッド
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        /// <param name="ErrorInfoList"></param>
        public override void Import(DataExchangeParam param, DataStream stream,
            out List<ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 中心線座標ファイルをシリアル、もしくはメモリに吐き出すメソッド。
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new SIMACrossRoadCoordState();
            // A new state is created on each export, so no lines or counters carry over between
            // exports.
            ExportModule(state, param, stream);

           
        }
    }
}
