/*
 * Reads and writes three station-name settings under a single registry key. The properties start
 * at 20.0, "No." and NO_AddDist, and Read passes the current values as fallbacks, so a value
 * missing from the registry keeps what the instance already holds.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 測点名の設定(測点ピッチ、測点No.のプレフィックス、測点表現方法)をレジストリに読み書きするクラス
    /// </summary>
    public class NamePrmIO
    {
        /// <summary>レジストリのキー</summary>
        private const string KeyName = @"Settings\Name";

        /// <summary>測点ピッチ</summary>
        public Distance Pitch { get; set; } = (Distance)20.0;

        /// <summary>測点No.のプレフィックス</summary>
        public string PrefixNO { get; set; } = "No.";

        /// <summary>測点表現方法</summary>
        public PointDspStyle PntDspStyle { get; set; } = PointDspStyle.NO_AddDist;

        /// <summary>レジストリから読み込む(ないものは既定値)</summary>
        public void Read()
        {
            Pitch = RegistryDistance.GetValue(KeyName, "Pitch", Pitch, 0.0001, DistanceUnit.Meter);
            // A pitch read back without a value is reset to 20.0.
            if (!Pitch.HasValue)
            {
                Pitch = (Distance)20.0;
            }
            PrefixNO = (string)RegistryMgr.GetValue(KeyName, "PrefixNO", PrefixNO);
            // The style is stored as an int and cast back; the cast accepts any int, even one with
            // no matching member.
            PntDspStyle = (PointDspStyle)(int)RegistryMgr.GetValue(KeyName, "PntDspStyle", (int)PntDspStyle);
        }

        /// <summary>レジストリへ書き込む</summary>
        public void Write()
        {
            RegistryDistance.SetValue(KeyName, "Pitch", Pitch, 0.0001, DistanceUnit.Meter);
            RegistryMgr.SetValue(KeyName, "PrefixNO", PrefixNO);
            RegistryMgr.SetValue(KeyName, "PntDspStyle", (int)PntDspStyle);
        }
    }
}
