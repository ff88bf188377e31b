/*
 * Holds serial-port settings, together with a communication-type number and a TS-control flag, and
 * copies them to and from the registry key Settings\Comm. The field initializers and Read's
 * fallbacks use the same values (COM1, 38400, 8, None, One, None, 0, false). A fresh instance and
 * a Read of an empty key therefore give the same result. The System.IO.Ports enums are stored as
 * ints, and the flag is stored as 1 or 0.
 */
using System.IO.Ports;

namespace ObveDex.Mobile.App
{
    //通信条件の読み書きを行うクラス
    public class CommPrmIO
    {
        const string keyName = @"Settings\Comm";		//レジストリのキー
        const string CommTypeSec = "CommType";			//通信タイプ設定用レジストリのセクション
        const string PortNameSec = "PortName";			//ポート設定のレジストリセクション
        const string BaudRateSec = "BaudRate";			//通信速度設定のレジストリセクション
        const string DataBitsSec = "DataBits";			//データビット設定のレジストリセクション
        /// <summary>
        /// Read and Write share this constant, so changing its text changes the value name used and
        /// makes earlier stored stop-bit values unreachable.
        /// </summary>
        const string StopBitsSec = "StopBis";			//ストップビット設定のレジストリセクション
        const string ParitySec = "Parity";				//パリティ設定のレジストリセクション
        const string HandshakeSec = "Handshake";		//ハンドシェーク設定のレジストリセクション
        const string UseTSCommSec = "UseTSComm";		//TS制御設定のレジストリセクション
        int m_CommType = 0;						//通信タイプ設定
        string m_PortName = "COM1";				//ポート設定
        int m_BaudRate = 38400;					//通信速度設定
        int m_DataBits = 8;						//データビット設定
        Parity m_Parity = Parity.None;			//パリティ設定
        StopBits m_StopBits = StopBits.One;		//ストップビット設定
        Handshake m_Handshake = Handshake.None;	//ハンドシェーク設定
        bool m_UseTSComm = false;					//TS制御設定

        //通信タイプの取得と設定
        public int CommType
        {
            get { return m_CommType; }
            set { m_CommType = value; }
        }
        //ポート設定の取得と設定
        public string PortName
        {
            get { return m_PortName; }
            set { m_PortName = value; }
        }
        //通信速度設定の取得と設定
        public int BaudRate
        {
            get { return m_BaudRate; }
            set { m_BaudRate = value; }
        }
        //データビット設定の取得と設定
        public int DataBits
        {
            get { return m_DataBits; }
            set { m_DataBits = value; }
        }
        //パリティ設定の取得と設定
        public Parity Parity
        {
            get { return m_Parity; }
            set { m_Parity = value; }
        }
        //ストップビット設定の取得と設定
        public StopBits StopBits
        {
            get { return m_StopBits; }
            set { m_StopBits = value; }
        }
        //ハンドシェーク設定の取得と設定
        public Handshake Handshake
        {
            get { return m_Handshake; }
            set { m_Handshake = value; }
        }
        //TS制御設定の取得と設定
        public bool UseTSComm
        {
            get { return m_UseTSComm; }
            set { m_UseTSComm = value; }
        }

        //通信条件の読み出しメソッド
        public void Read()
        {
            // Each result is unboxed with a cast that matches the type of its fallback: int for 0,
            // 38400 and 8, and string for "COM1".
            CommType = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, CommTypeSec, 0);
            PortName = (string)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, PortNameSec, "COM1");
            BaudRate = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, BaudRateSec, 38400);
            DataBits = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, DataBitsSec, 8);
            // These enums round-trip as their numeric values; for example, Parity.Even is stored
            // as 2 and StopBits.One as 1.
            Parity = (Parity)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, ParitySec, (int)Parity.None);
            StopBits = (StopBits)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, StopBitsSec, (int)StopBits.One);
            Handshake = (Handshake)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, HandshakeSec, (int)Handshake.None);
            // Any non-zero stored integer reads as true, while Write only ever stores 1 or 0.
            UseTSComm = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, UseTSCommSec, 0) != 0;
        }

        //通信条件の書き込みメソッド
        public void Write()
        {
            // Every setting is written each time, so the key always ends up holding the full
            // current set.
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, CommTypeSec, CommType);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, PortNameSec, PortName);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, BaudRateSec, BaudRate);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, DataBitsSec, DataBits);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, ParitySec, (int)Parity);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, StopBitsSec, (int)StopBits);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, HandshakeSec, (int)Handshake);
            ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, UseTSCommSec, m_UseTSComm ? 1 : 0);
        }
    }
}
