using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 分割計算結果一覧の 測定対象から 観測フォーム
    /// </summary>
    /// <remarks>
    /// 分割計算結果確認フォームの為
    /// BaseStakeoutMeasureForm を分割計算用にカスタマイズして作成。
    /// </remarks>
    internal sealed partial class DivisionStakeoutMeasureForm : StakeoutMeasureForm
    {
        #region プロパティ （なし）
        #endregion

        #region 機能メソッド

        #region コンストラクタ（デフォルト） (なし)
        #endregion

        #region 応答イベント

        /// <summary>
        /// 確定ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The designer wires ButtonOKClick to this handler; the real work lives in
            // Event_ButtonOK_Click in the designer file, which opens the record screen for the
            // current division point.
            Event_ButtonOK_Click(sender, e);
        }

        #endregion

        #endregion
    }
}
