/*
 * Holds measurement conditions as a thin view over one DbTkMeasuringCondition record. Every
 * property reads and writes that record's field directly, so the record carries all of the state.
 * StatusFlags converts between TKStatus and the stored int. CheckVaDifferanceFlag maps to a single
 * bit of ExSettingsFlags.
 */
using System;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 追開せん測量の計測条件を保持するクラス
	/// </summary>
	public class TsuikaiMeasuringCondition
	{
		#region private enum
		/// <summary>
		/// Bit values within the record's ExSettingsFlags int. Only the value 1 is defined, and
		/// this class never changes other bits.
		/// </summary>
		[Flags]
		private enum ExSettingFlags
		{
			/// <summary>鉛直差チェックをする</summary>
			CheckVADifferance = 1,
		}
		#endregion	

		/// <summary>
		/// Replaced as a whole through the DbTkMeasuringCondition property; the constructor starts
		/// it as a new empty record.
		/// </summary>
		private DbTkMeasuringCondition m_tkCondition;

		public TsuikaiMeasuringCondition()
		{
			m_tkCondition = new DbTkMeasuringCondition();
		}

		/// <summary>このTK測量条件に対応する、DB上の測量条件オブジェクトを取得/設定</summary>
		internal DbTkMeasuringCondition DbTkMeasuringCondition { get { return m_tkCondition; } set { m_tkCondition = value; } }

		#region プロパティ
		/// <summary>取得/設定 条件クラス識別条件ビットフラグ</summary>
		public TKStatus StatusFlags
		{
			get { return (TKStatus)m_tkCondition.StatusFlags; }
			set { m_tkCondition.StatusFlags = (int)value; }
		}

		/// <summary>定義済観測種別</summary>
		public TkSurveyType SurveyType
		{
			get { return m_tkCondition.SurveyType; }
			set { m_tkCondition.SurveyType = value; }
		}

		/// <summary>追開の場合の水平面限定値</summary>
		public int HTsuikai
		{
			get { return m_tkCondition.HTsuikai; }
			set { m_tkCondition.HTsuikai = value; }
		}

		/// <summary>追開の場合の陸上面限定値</summary>
		public int VTsuikai
		{
			get { return m_tkCondition.VTsuikai; }
			set { m_tkCondition.VTsuikai = value; }
		}

		/// <summary>交換測回数</summary>
		public int MsrSet
		{
			get { return m_tkCondition.MsrSet; }
			set { m_tkCondition.MsrSet = value; }
		}

		public int Dokutei
		{
			get { return m_tkCondition.Dokutei; }
			set { m_tkCondition.Dokutei = value; }
		}

		/// <summary>倍角差(最大計算値)</summary>
		public Angle MaxBaikakusa
		{
			get { return m_tkCondition.MaxBaikakusa; }
			set { m_tkCondition.MaxBaikakusa = value; }
		}

		/// <summary>観測差(最大計算値)</summary>
		public Angle MaxKansokusa
		{
			get { return m_tkCondition.MaxKansokusa; }
			set { m_tkCondition.MaxKansokusa = value; }
		}

		/// <summary>2C(検査値）</summary>
		public Angle MaxHKakusa
		{
			get { return m_tkCondition.MaxHKakusa; }
			set { m_tkCondition.MaxHKakusa = value; }
		}

		/// <summary>上下丁加算差(検査値）</summary>
		public Angle MaxJousuusa
		{
			get { return m_tkCondition.MaxJousuusa; }
			set { m_tkCondition.MaxJousuusa = value; }
		}

		/// <summary>セット内較差(検査値）</summary>
		public Distance MaxSetnaiKakusa
		{
			get { return m_tkCondition.MaxSetnaiKakusa; }
			set { m_tkCondition.MaxSetnaiKakusa = value; }
		}

		/// <summary>セット間較差(検査値）</summary>
		public Distance MaxSetkanKakusa
		{
			get { return m_tkCondition.MaxSetkanKakusa; }
			set { m_tkCondition.MaxSetkanKakusa = value; }
		}

		/// <summary>鉛直差チェックするフラグ</summary>
		public bool CheckVaDifferanceFlag
		{
			// True only when bit 1 is set, whatever the other bits hold. Example: 5 (binary 101)
			// gives true, and 4 gives false.
			get { return ((m_tkCondition.ExSettingsFlags & (int)ExSettingFlags.CheckVADifferance) == (int)ExSettingFlags.CheckVADifferance); }
			set
			{
				if(value)
				{
					// Setting ORs in bit 1 and leaves the other bits alone. Example: 6 becomes 7.
					m_tkCondition.ExSettingsFlags |= (int)ExSettingFlags.CheckVADifferance;
				}
				else
				{
					// Clearing masks out only bit 1. Example: 7 becomes 6, and 6 stays 6.
					m_tkCondition.ExSettingsFlags &= ~(int)ExSettingFlags.CheckVADifferance;
				}
			}
		}
		#endregion
	}
}
