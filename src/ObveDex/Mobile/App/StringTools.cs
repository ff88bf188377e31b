using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 記録文字列作成用の文字列ツール
    /// </summary>
    internal static class StringTools
    {
        /// <summary>
        /// 鉛直角から望遠鏡の正反を判定し、記録の見出し("F1"：正、"F2"：反)を返す。
        /// </summary>
        /// <param name="va">鉛直角</param>
        /// <param name="v0Direction">鉛直角の0方向（va がどの0方向で表されているか）</param>
        /// <returns>"F1" または "F2"</returns>
        public static string GetAngleFaceString(Angle va, AngleV0Direction v0Direction)
        {
            // 天頂0の角度に直してから、180°未満を正とする
            double zenith = (v0Direction == AngleV0Direction.Zenith) ? (double)va : Math.PI / 2 - (double)va;
            zenith = Angle.Normalization(zenith);
            return (zenith < Math.PI) ? "F1" : "F2";
        }
    }
}
