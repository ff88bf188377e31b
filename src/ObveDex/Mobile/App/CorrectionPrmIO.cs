/*
 * Holds the correction settings in memory and copies them to and from the registry key
 * Settings\Correction. Read loads each value with a default for a missing entry, and Write stores
 * them back under the same value names, with every flag saved as 1 or 0. The scale-correction
 * switch has no registry value of its own: Read derives it from the scale factor and turns it on
 * only when that factor is not 1.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class CorrectionPrmIO
	{
		#region private 変数
		/// <summary>
		/// Before Read runs, curvature-refraction correction is off. Read turns it on when the
		/// registry has no entry for it.
		/// </summary>
		private bool m_CorrectionCurvatureRefraction;
		private bool m_CorrectionProjection;
		private bool m_CorrectionScale = true;
		private bool m_CorrectionMeteorological = true;
		private bool m_CorrectionAxis = true;
		private int m_CorrectionTilt = 2;
		/// <summary>
		/// Registry subkey; each *Sec constant and IsCalcCorrectionScaleReg is a value name under
		/// it.
		/// </summary>
		private const string keyName = @"Settings\Correction";
		private const string CorrectionCurvatureRefractionSec = "CorrectionCurvatureRefraction";
		private const string CorrectionProjectionSec = "CorrectionProjection";
		private const string CurvatureRefractionParameterSec = "CurvatureRefractionParameter";
		private const string CorrectionMeteorologicalSec = "CorrectionMeteorological";
		private const string CorrectionAxisSec = "CorrectionAxis";
		private const string CorrectionTiltSec = "CorrectionTilt";
		private const string ScaleFactorSec = "ScaleFactor";
		private const string TemperatureSec = "Temperature";
		private const string PressureSec = "Pressure";
		private const string IsCalcCorrectionScaleReg = "IsCalcCorrectionScale";
		/// <summary>
		/// These initial values match the defaults that Read uses when the registry has no entry.
		/// </summary>
		private Distance m_CurvatureRefractionParameter = (Distance)0.133;
		private double m_ScaleFactor = 1;
		private Temperature m_Temperature = (Temperature)20d;
		private Pressure m_Pressure = (Pressure)1013d;
		#endregion

		#region public　プロパティ
		/// <summary>曲率・球差補正するか否か取得（設定）する</summary>
		public bool CorrectionCurvatureRefraction
		{
			get
			{
				return m_CorrectionCurvatureRefraction;
			}
			set
			{
				m_CorrectionCurvatureRefraction = value;
			}
		}

		/// <summary>投影補正するか否か取得（設定）する</summary>
		public bool CorrectionProjection
		{
			get
			{
				return m_CorrectionProjection;
			}
			set
			{
				m_CorrectionProjection = value;
			}
		}

		/// <summary>尺度補正するか否か取得（設定）する</summary>
		public bool CorrectionScale
		{
			get
			{
				return m_CorrectionScale;
			}
			set
			{
				m_CorrectionScale = value;
			}
		}

		/// <summary>気象補正するか否か取得（設定）する</summary>
		public bool CorrectionMeteorological
		{
			get
			{
				return m_CorrectionMeteorological;
			}
			set
			{
				m_CorrectionMeteorological = value;
			}
		}

		/// <summary>軸誤差補正するか否か取得（設定）する</summary>
		public bool CorrectionAxis
		{
			get
			{
				return m_CorrectionAxis;
			}
			set
			{
				m_CorrectionAxis = value;
			}
		}

		/// <summary>傾き補正するしない（0）、1軸（1）、2軸（2）取得（設定）する</summary>
		public int CorrectionTilt
		{
			get
			{
				return m_CorrectionTilt;
			}
			set
			{
				m_CorrectionTilt = value;
			}
		}

		/// <summary>曲率・球差補正の屈折係数取得（設定）する</summary>
		public Distance CurvatureRefractionParameter
		{
			get
			{
				return m_CurvatureRefractionParameter;
			}
			set
			{
				m_CurvatureRefractionParameter = value;
			}
		}

		/// <summary>スケール係数の値取得（設定）する</summary>
		public double ScaleFactor
		{
			get
			{
				return m_ScaleFactor;
			}
			set
			{
				m_ScaleFactor = value;
			}
		}

		/// <summary>気温取得（設定）する</summary>
		public Temperature Temperature
		{
			get
			{
				return m_Temperature;
			}
			set
			{
				m_Temperature = value;
			}
		}

		/// <summary>気圧取得（設定）する</summary>
		public Pressure Pressure
		{
			get
			{
				return m_Pressure;
			}
			set
			{
				m_Pressure = value;
			}
		}

		/// <summary>尺度補正計算するしないの設定を取得/設定する</summary>
		public bool IsCalcCorrectionScale { get; set; }
		#endregion

		#region public メソッド
		/// <summary>補正設定をレジストリから読み込む</summary>
		public void Read()
		{
			int tmp;
			// Each flag is stored as an int. IntToBool treats only 1 as true, so any other stored
			// number, such as 2, reads as false.
			tmp = (int)RegistryMgr.GetValue(keyName, CorrectionCurvatureRefractionSec, 1);
			CorrectionCurvatureRefraction = IntToBool(tmp);
			tmp = (int)RegistryMgr.GetValue(keyName, CorrectionProjectionSec, 0);
			CorrectionProjection = IntToBool(tmp);
			CurvatureRefractionParameter = RegistryDistance.GetValue(keyName,
				CurvatureRefractionParameterSec,
					(Distance)0.133,
					DistanceUnit.Meter);
			tmp = (int)RegistryMgr.GetValue(keyName, CorrectionMeteorologicalSec, 1);
			CorrectionMeteorological = IntToBool(tmp);
			tmp = (int)RegistryMgr.GetValue(keyName, CorrectionAxisSec, 1);
			CorrectionAxis = IntToBool(tmp);
			// Stored as-is with no range check, so any int in the registry becomes the tilt
			// setting.
			CorrectionTilt = (int)RegistryMgr.GetValue(keyName, CorrectionTiltSec, 2);
			m_ScaleFactor = (double)RegistryDistance.GetValue(keyName,
                ScaleFactorSec,
                    (Distance)1d,
                    1e-6,
                    DistanceUnit.Meter);
			// Factors outside 0.9996 to 1.0004 fall back to 1. Example: 1.0002 is kept and turns
			// scale correction on, while 1.0010 becomes 1 and turns it off.
			if (0.9996 <= m_ScaleFactor && m_ScaleFactor <= 1.0004)
			{
			}
			else
			{
				m_ScaleFactor = 1;
			}
			if (m_ScaleFactor == 1)
			{
				m_CorrectionScale = false;
			}
			else
			{
				m_CorrectionScale = true;
			}
			m_Temperature = RegistryTemperature.GetValue(keyName, TemperatureSec, (Temperature)20d);
			m_Pressure = RegistryPressure.GetValue(keyName, PressureSec, (Pressure)1013d);
			int flag = 0;
			// A missing entry gives 0, so IsCalcCorrectionScale defaults to false.
			tmp = (int)RegistryMgr.GetValue(keyName, IsCalcCorrectionScaleReg, flag);
			IsCalcCorrectionScale = IntToBool(tmp);
		}

		/// <summary>補正設定をレジストリへ書き込む</summary>
		public void Write()
		{
			// Writes every setting except CorrectionScale, which Read rebuilds from ScaleFactor.
			int tmp;
			tmp = BoolToInt(CorrectionCurvatureRefraction);
			RegistryMgr.SetValue(keyName, CorrectionCurvatureRefractionSec, tmp);
			tmp = BoolToInt(CorrectionProjection);
			RegistryMgr.SetValue(keyName, CorrectionProjectionSec, tmp);
			RegistryDistance.SetValue(keyName, CurvatureRefractionParameterSec, CurvatureRefractionParameter, DistanceUnit.Meter);
			tmp = BoolToInt(CorrectionMeteorological);
			RegistryMgr.SetValue(keyName, CorrectionMeteorologicalSec, tmp);
			tmp = BoolToInt(CorrectionAxis);
			RegistryMgr.SetValue(keyName, CorrectionAxisSec, tmp);
			RegistryMgr.SetValue(keyName, CorrectionTiltSec, CorrectionTilt);
			// ScaleFactor passes through RegistryDistance as a Distance with the same extra
			// arguments Read uses, so the two stay in step.
			RegistryDistance.SetValue(keyName, ScaleFactorSec, (Distance)m_ScaleFactor, 1e-6, DistanceUnit.Meter);
			RegistryTemperature.SetValue(keyName, TemperatureSec, m_Temperature);
			RegistryPressure.SetValue(keyName, PressureSec, m_Pressure);
			tmp = BoolToInt(IsCalcCorrectionScale);
			RegistryMgr.SetValue(keyName, IsCalcCorrectionScaleReg, tmp);
		}
		#endregion

		#region private メソッド

		/// <summary>int型をbool型に変換</summary>
		private bool IntToBool(int input)
		{
			// Only exactly 1 maps to true; 0, 2 and negative numbers all give false.
			if (input == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>bool型をint型に変換</summary>
		private int BoolToInt(bool input)
		{
			if (input)
			{
				return 1;
			}
			return 0;
		}
		#endregion
	}
}
