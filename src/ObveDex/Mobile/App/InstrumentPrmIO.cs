/*
 * Holds the instrument settings (TS model, EDM type, grade class and serial number) and reads and
 * writes them under the registry key Settings\Target. Enum values are stored as ints, and TSType
 * gives each member an explicit number so that stored integers keep mapping to the same members.
 * EDMType and JPGradeType come from the imported namespaces, and a new instance holds its field
 * defaults until Read runs.
 */
using ObveDex.Mobile.Common;
using static ObveDex.Mobile.Communications.TSControl;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class InstrumentPrmIO
	{
		// TS種別設定
		public enum TSType
		{
			/// <summary>
			/// Other is -1 rather than 0, so both a new instance and an empty key report Other,
			/// whereas default(TSType) would be DTM500.
			/// </summary>
			Other = -1,				// その他
			DTM500 = 0,				// DTM-500
			DTM600 = 1,				// DTM-600
            NST200 = 2,             // NST-200
            NST300N = 3,            // NST-300N
            NST300NV = 4,           // NST-300NV
            GF400 = 5,              // GF-400
			GF400N = 6,				// GF-400N
		}

		const string keyName_TS = @"Settings\Target";		// TSのレジストリのキー
		const string TSTypeSec = "Instrument";				// TSタイプ設定用レジストリのセクション
		const string EDMTypeSec = "EDMType";				// EDM種別設定用レジストリのセクション
        const string JPGradeTypeSec = "Class";              // JPGrade種別設定用レジストリのセクション
        const string SNSec = "SerialNumber";				// SN設定用レジストリのセクション

		TSType m_TypeTS = TSType.Other;					// TS種別設定
		EDMType m_TypeEDM;								// EDM種別設定
        JPGradeType m_TypeJPGrade = JPGradeType.Standard;     // JPGrade種別設定

        string m_SerialNo = string.Empty;				// シリアル番号設定

        //TS種別設定の取得と設定
        public TSType TypeTS
		{
			get { return m_TypeTS; }
			set { m_TypeTS = value; }
		}

		//EDM種別設定の取得と設定
		public EDMType TypeEDM
		{
			get { return m_TypeEDM; }
			set { m_TypeEDM = value; }
		}

        //JPGrade種別設定の取得と設定
        public JPGradeType TypeJPGrade
        {
            get { return m_TypeJPGrade; }
            set { m_TypeJPGrade = value; }
        }

		//シリアル番号設定の取得と設定
		public string SerialNo
		{
			get { return m_SerialNo; }
			set { m_SerialNo = value; }
		}

		//測定条件情報の読み出しメソッド
		public void Read()
		{
			// The stored int is cast without a range check, so a number outside -1..6 becomes an
			// unnamed TSType value.
			TypeTS = (TSType)RegistryMgr.GetValue(keyName_TS, TSTypeSec, (int)TSType.Other);
            TypeJPGrade = (JPGradeType)RegistryMgr.GetValue(keyName_TS, JPGradeTypeSec, (int)JPGradeType.Standard);
			// Falls back to EDMType's zero value, which matches the uninitialised field.
			TypeEDM = (EDMType)RegistryMgr.GetValue(keyName_TS, EDMTypeSec, (int)default(EDMType));
            // The serial number falls back to an empty string, the same as the field initializer.
            SerialNo = (string)RegistryMgr.GetValue(keyName_TS, SNSec, string.Empty);
 		}

		//測定条件情報の書き込みメソッド（MCベース）
		public void Write()
		{
			// A single int local is reused for each enum's numeric value before it is written.
			int data = (int)TypeTS;
			RegistryMgr.SetValue(keyName_TS, TSTypeSec, data);
			data = (int)TypeEDM;
			RegistryMgr.SetValue(keyName_TS, EDMTypeSec, data);
            data = (int)TypeJPGrade;
            RegistryMgr.SetValue(keyName_TS, JPGradeTypeSec, data);
            RegistryMgr.SetValue(keyName_TS, SNSec, SerialNo);
		}
	}
}
