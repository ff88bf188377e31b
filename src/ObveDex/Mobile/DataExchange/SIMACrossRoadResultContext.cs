using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// SIMA横断測定結果コンテキスト
    /// <remarks>
    /// ExportExecuteメソッドはAlignment + XMeasure単位で実行されます。
    /// JobData単位ではありませんので、その点注意
    /// </remarks>
    /// </summary>
    class SIMACrossRoadResultContext : Context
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
        /// 横断測定結果ファイルをシリアル、もしくはメモリに吐き出すメソッド。
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new SIMACrossRoadResultState();
            // The shared ExportModule drives the state and writes its lines.
            ExportModule(state, param, stream);
        }
    }
}
