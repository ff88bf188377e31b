/*
 * Keeps the horizontal and vertical zero-direction settings and the angle display format, and
 * copies them to and from the registry key Settings\Angle as plain integers. Nothing is loaded
 * when an instance is created, so the properties hold their field defaults until Read runs. Read
 * replaces each value with the stored one, and Write stores each current value back.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	public class AnglePrmIO 
	{
		// 角度表示形式種別
		public enum DegFormatType
		{
			DMS,
			Hyphen,
		}

		const string keyName = "Settings\\Angle";					// レジストリのキー
		const string H0DirectionSec = "H0Direction";				// H0方向設定用のレジストリのセクション
		const string V0DirectionSec = "V0Direction";				// V0方向設定用のレジストリのセクション
		const string AZ0DirectionSec = "AZ0Direction";				// AZ0方向設定用のレジストリのセクション
		const string DegFormatSec = "DegFormat";					// 角度表示形式設定用のレジストリのセクション
				
		AngleH0Direction m_H0Direction;								// H0方向
		AngleV0Direction m_V0Direction;								// V0方向
		DegFormatType m_DegFormat = DegFormatType.DMS;				// 角度表示形式種別

		//H0方向の取得と設定
		public AngleH0Direction H0Direction
		{
			get {return m_H0Direction;}
			set {m_H0Direction=value;}
		}
	
		//V0方向の取得と設定	
		public AngleV0Direction V0Direction
		{
			get {return m_V0Direction;}
			set {m_V0Direction=value;}
		}

		//角度表示形式の取得と設定
		public DegFormatType DegFormat
		{
			get { return m_DegFormat; }
			set { m_DegFormat = value; }
		}

		//角度情報の読み出しメソッド（MCベース）
		public void Read()
		{
			// default(AngleH0Direction) is the enum's zero value, so a missing entry gives
			// whichever member equals 0, the same as the uninitialised field.
			H0Direction = (AngleH0Direction)RegistryMgr.GetValue(keyName, H0DirectionSec, (int)default(AngleH0Direction));
			V0Direction = (AngleV0Direction)RegistryMgr.GetValue(keyName, V0DirectionSec, (int)default(AngleV0Direction));
            // The DMS fallback matches the field initializer, so a new instance and an empty key
            // give the same format.
            DegFormat = (DegFormatType)RegistryMgr.GetValue(keyName, DegFormatSec, (int)DegFormatType.DMS);
		}

		//角度情報の書き込みメソッド（MCベース）
		public void Write()
		{
			// Each enum is written as its int, and Read casts the int straight back without
			// checking it against the enum's members.
			RegistryMgr.SetValue(keyName, H0DirectionSec, (int)H0Direction);
			RegistryMgr.SetValue(keyName, V0DirectionSec, (int)V0Direction);
            RegistryMgr.SetValue(keyName, DegFormatSec, (int)DegFormat);
		}
	}
}
