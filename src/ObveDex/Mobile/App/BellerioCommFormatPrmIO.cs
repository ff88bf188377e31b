/*
 * Stores one setting, the communication type, as an integer under Settings\Comm\Bellerio. Read
 * falls back to NTS when nothing is stored, while a new instance starts at Normal, the enum's zero
 * value, until Read runs.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    //通信条件の読み書きを行うクラス
    public class BellerioCommFormatPrmIO
    {
        public enum Comm_Type
        {
            Normal,
            NTS,
        }

        const string keyName = @"Settings\Comm\Bellerio";  //レジストリのキー
        const string CommTypeSec = "CommType";          //通信タイプ設定用レジストリのセクション

        //通信タイプの取得と設定
        public Comm_Type CommType { get; set; }

        //通信条件の読み出しメソッド
        public void Read()
        {
            CommType = (Comm_Type)RegistryMgr.GetValue(keyName, CommTypeSec, (int)Comm_Type.NTS);
        }

        //通信条件の書き込みメソッド
        public void Write()
        {
            RegistryMgr.SetValue(keyName, CommTypeSec, (int)CommType);
        }
    }
}
