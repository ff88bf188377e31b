/*
 * Provides export only: Export passes a new BellerioRawState to ExportModule with the given
 * parameters and stream, and Import always throws NotSupportedException after setting an empty
 * error list.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// Bellerio-Raw(Surveyor Raw Data)出力コンテクスト
    /// ジョブのログからBellerioRawStateが作成した行を書き出す。インポートはありません。
    /// </summary>
    class BellerioRawContext : Context
    {
        /// <summary>
        /// インポート（Bellerio-Rawは出力専用）
        /// </summary>
        public override void Import(DataExchangeParam param, DataStream stream, out List<Context.ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            throw new NotSupportedException();
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="stream">書込みストリーム</param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            ExportModule(new BellerioRawState(), param, stream);
        }
    }
}
