/*
 * Static helpers that copy correction settings into a TSRawData. SetTempPress takes temperature
 * and pressure from a CorrectionPrmIO newly created and read on each call, and the prism constant
 * from the current target setting, both via ReadTempPressPrm. SetPPM stores the instrument's
 * distance PPM or zero, depending on the meteorological correction mode.
 */
using Common = ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TSのコントロールクラスにないが共通の処理
    /// </summary>
    class TSCommonTool
    {
        /// <summary>
        /// TSRawDataに温度、気圧、プリズム定数の設定
        /// </summary>
        public static void SetTempPress(TSRawData tsRawData)
        {
            //温度、気圧、プリズム定数の読み込みと取得
            Common.Temperature temp;
            Common.Pressure press;
            Common.Distance prism;
            ReadTempPressPrm(out temp, out press, out prism);
            //温度、気圧、プリズム定数を設定
            tsRawData.SetTemperature(temp);
            tsRawData.SetPressure(press);
            tsRawData.SetPrismConst(prism);
        }

        /// <summary>
        /// TSRawDataにPPMの設定
        /// </summary>
        public static void SetPPM(ObveDex.Mobile.Communications.TSControl tsControl, TSRawData tsRawData)
        {
            //PPM補正ありの場合は、PPM値を取得して設定
            if (tsControl.CorrectionMeteorological == ObveDex.Mobile.Common.CorrectionValue.Correction)
            {
                tsRawData.SetPPM(ObveDex.Mobile.Communications.TSControl.GetDistPPM());
            }
            //なしの場合は、0を設定
            else
            {
                // Any mode other than Correction stores 0, so no meteorological correction is
                // applied.
                tsRawData.SetPPM(0d);
            }
        }

		public static  void ReadTempPressPrm(
			out Common.Temperature temp, out Common.Pressure press, out Common.Distance prism)
        {
            CorrectionPrmIO OCPIO = new CorrectionPrmIO();
            OCPIO.Read();
            temp = OCPIO.Temperature;
            press = OCPIO.Pressure;
            // The prism constant comes from the current target setting, not from the correction
            // parameters.
            TargetSetData target = TargetSetReg.ReadCurrent();
            prism = target.PrismConst;
        }
    }
}
