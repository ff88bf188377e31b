using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 道路データシミュレーション用道路情報ファイル入出力基底状態クラス
    /// </summary>
    public abstract class SIMARoadBaseState : State
    {
        /// <summary>
        /// Stateインターフェース実装
        /// </summary>
        /// <param name="context">現在のコンテキスト</param>
        /// <param name="param">設定パラメータ</param>
        /// <param name="strLine">インポート文字列</param>
        /// <returns>処理後の状態</returns>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // Road states work through the SIMARoadContext overload, so calling this general
            // overload always throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stateインターフェース実装
        /// </summary>
        /// <param name="context">現在のコンテキスト</param>
        /// <param name="param">設定パラメータ</param>
        /// <param name="stringList">エクスポート文字列</param>
        /// <returns>処理後の状態</returns>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            // As with import, the general export overload always throws; the typed overload must
            // be used.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 道路データシミュレーション用道路情報ファイルインポート処理
        /// </summary>
        /// <param name="context">現在のコンテキスト</param>
        /// <param name="param">設定パラメータ</param>
        /// <param name="strLine">インポート文字列</param>
        /// <returns>処理後の状態</returns>
        public abstract SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine);
        
        /// <summary>
        /// 道路データシミュレーション用道路情報ファイルエクスポート処理
        /// </summary>
        /// <param name="context">現在のコンテキスト</param>
        /// <param name="param">設定パラメータ</param>
        /// <param name="stringList">エクスポート文字列</param>
        /// <returns>処理後の状態</returns>
        public abstract SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList);
    }
}
