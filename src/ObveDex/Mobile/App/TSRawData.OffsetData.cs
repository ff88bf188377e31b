/*
 * Holds the offset inputs attached to a TSRawData record as plain get/set pairs, with no
 * validation, conversion or derived values. The values cover tape offsets in three directions,
 * angle-offset readings (SD, HA, VA, TH), target P1/P2 distances, horizontal and slope distances,
 * and circle readings that include two extra HA/VA pairs. Tape offsets start at zero, while the
 * other readings start at DataEmpty, so an unset reading can be told apart from a measured zero.
 * TSRawData.CopyMain assigns the OffsetData reference itself, so a copied record and its source
 * share one instance and a change through either is seen by both.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	public partial class TSRawData
	{
		public class OffsetData
		{
			/// <summary>
			/// Starts at 2; the setter accepts any int with no range check.
			/// </summary>
			private int m_OffsetType = 2;

			/// <summary>
			/// The three tape offsets default to zero rather than DataEmpty, so an untouched record
			/// reads as a zero offset, not a missing one.
			/// </summary>
			private Distance m_TapeRightLeft = 0.0;

			private Distance m_TapeFowardBack = 0.0;

			private Distance m_TapeUpDown = 0.0;

			/// <summary>
			/// From here on every reading starts as DataEmpty until a caller sets it.
			/// </summary>
			private Distance m_AngleSD = Distance.DataEmpty;

			private Angle m_AngleHA = Angle.DataEmpty;

			private Angle m_AngleVA = Angle.DataEmpty;

			private Distance m_AngleTH = Distance.DataEmpty;

			private Distance m_TargetP1P2 = Distance.DataEmpty;

			private Distance m_TargetP2Pt = Distance.DataEmpty;

			/// <summary>
			/// Kept apart from TargetP1P2; nothing in this class computes or links one from the
			/// other.
			/// </summary>
			private Distance m_TargetP1P2Calc = Distance.DataEmpty;

			private Distance m_HorizontalDstn = Distance.DataEmpty;

			private Distance m_SlopeDstn = Distance.DataEmpty;

			private Distance m_CircleSD = Distance.DataEmpty;

			private Angle m_CircleHA = Angle.DataEmpty;

			private Angle m_CircleVA = Angle.DataEmpty;

			private Distance m_CircleTH = Distance.DataEmpty;

			private Distance m_CircleAddSD = Distance.DataEmpty;

			/// <summary>
			/// The suffixed pairs HA1/VA1 and HA2/VA2 are stored independently of
			/// CircleHA/CircleVA.
			/// </summary>
			private Angle m_CircleHA1 = Angle.DataEmpty;

			private Angle m_CircleVA1 = Angle.DataEmpty;

			private Angle m_CircleHA2 = Angle.DataEmpty;

			private Angle m_CircleVA2 = Angle.DataEmpty;

			private Distance m_CircleRadian = Distance.DataEmpty;

			/// <summary>
			/// Settable from any code, while TSRawData.Offset, which holds this object, has an
			/// internal setter.
			/// </summary>
			public int OffsetType
			{
				get
				{
					return m_OffsetType;
				}
				set
				{
					m_OffsetType = value;
				}
			}

			public Distance TapeRightLeft
			{
				get
				{
					return m_TapeRightLeft;
				}
				set
				{
					m_TapeRightLeft = value;
				}
			}

			public Distance TapeFowardBack
			{
				get
				{
					return m_TapeFowardBack;
				}
				set
				{
					m_TapeFowardBack = value;
				}
			}

			public Distance TapeUpDown
			{
				get
				{
					return m_TapeUpDown;
				}
				set
				{
					m_TapeUpDown = value;
				}
			}

			public Distance AngleSD
			{
				get
				{
					return m_AngleSD;
				}
				set
				{
					m_AngleSD = value;
				}
			}

			public Angle AngleHA
			{
				get
				{
					return m_AngleHA;
				}
				set
				{
					m_AngleHA = value;
				}
			}

			public Angle AngleVA
			{
				get
				{
					return m_AngleVA;
				}
				set
				{
					m_AngleVA = value;
				}
			}

			public Distance AngleTH
			{
				get
				{
					return m_AngleTH;
				}
				set
				{
					m_AngleTH = value;
				}
			}

			public Distance TargetP1P2
			{
				get
				{
					return m_TargetP1P2;
				}
				set
				{
					m_TargetP1P2 = value;
				}
			}

			public Distance TargetP2Pt
			{
				get
				{
					return m_TargetP2Pt;
				}
				set
				{
					m_TargetP2Pt = value;
				}
			}

			public Distance TargetP1P2Calc
			{
				get
				{
					return m_TargetP1P2Calc;
				}
				set
				{
					m_TargetP1P2Calc = value;
				}
			}

			public Distance HorizontalDstn
			{
				get
				{
					return m_HorizontalDstn;
				}
				set
				{
					m_HorizontalDstn = value;
				}
			}

			public Distance SlopeDstn
			{
				get
				{
					return m_SlopeDstn;
				}
				set
				{
					m_SlopeDstn = value;
				}
			}

			public Distance CircleSD
			{
				get
				{
					return m_CircleSD;
				}
				set
				{
					m_CircleSD = value;
				}
			}

			public Angle CircleHA
			{
				get
				{
					return m_CircleHA;
				}
				set
				{
					m_CircleHA = value;
				}
			}

			public Angle CircleVA
			{
				get
				{
					return m_CircleVA;
				}
				set
				{
					m_CircleVA = value;
				}
			}

			public Distance CircleTH
			{
				get
				{
					return m_CircleTH;
				}
				set
				{
					m_CircleTH = value;
				}
			}

			public Distance CircleAddSD
			{
				get
				{
					return m_CircleAddSD;
				}
				set
				{
					m_CircleAddSD = value;
				}
			}

			public Angle CircleHA1
			{
				get
				{
					return m_CircleHA1;
				}
				set
				{
					m_CircleHA1 = value;
				}
			}

			public Angle CircleVA1
			{
				get
				{
					return m_CircleVA1;
				}
				set
				{
					m_CircleVA1 = value;
				}
			}

			public Angle CircleHA2
			{
				get
				{
					return m_CircleHA2;
				}
				set
				{
					m_CircleHA2 = value;
				}
			}

			public Angle CircleVA2
			{
				get
				{
					return m_CircleVA2;
				}
				set
				{
					m_CircleVA2 = value;
				}
			}

			/// <summary>
			/// This auto-property starts at default(Distance), not DataEmpty as the other readings
			/// do.
			/// </summary>
			public Distance CircleRadian { get; set; }
		}
	}
}
