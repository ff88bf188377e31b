/*
 * Writes the current target set to the station log, together with the temperature and pressure
 * read from the correction parameters. A missing target height is logged as 0.0.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// データコレクタ ターゲットタイプの記録クラス
    /// </summary>
    public class TargetSetRegEx : TargetSetReg
    {
        /// <summary>
        /// ターゲットセット情報のログ出力
        /// </summary>
        /// <param name="instance">インスタンス</param>
        public static void LogOutTargetSet(DataCenter instance)
        {
            LogRecord log = new LogRecord(instance.LogWriter, instance.CurrentStation);

            TargetSetData data = TargetSetReg.ReadCurrent();
            CorrectionPrmIO prmIO = new CorrectionPrmIO();
            prmIO.Read();

            // The height is nullable; filling in 0.0 here gives the log call a value for sets that
            // have no target height.
            if (!data.HeightTarget.HasValue)
            {
                data.HeightTarget = (Distance)0.0;
            }

            log.LogOutTargetSet(
                data.AverageCount,
                data.PrismConst,
                data.TargetKind.ToString(),
                data.HeightTarget,
                data.Accuracy.ToString(),
                prmIO.Temperature,
                prmIO.Pressure);
        }
    }
}
