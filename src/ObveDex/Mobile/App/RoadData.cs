
/*
 * Holds the working state for road stakeout: the chosen cross section with its list and index, 3D
 * mode, the current stakeout point and as-built base data. Static helpers build stakeout point
 * names and compute slope, height and center offset. Settings are stored under a key that ends in
 * the current horizontal alignment ID, so each alignment keeps its own left/right flag. The
 * cross-section controller is built lazily from DataCenter, which must be assigned before
 * XSectionControl is first read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	class RoadData : BaseStakeoutData
	{
		//=====¤ÊÏ
		#region ¤ÊÏ
		private const string valNameLR = "LeftRight";
		/// <summary>
		/// Same path as StakeoutRoad.StkoutRoadRegKey; RootKeyPath appends the alignment ID to it.
		/// </summary>
		private string m_keyName = @"App\StakeoutRoad";
		#endregion

		//=====o[
		#region o[
		//
		// ÊvÀWlø(²ÝÎÛÂ³²½Ý)
		//
		private XSection m_XSection = new XSection();

		//
		// ÊvÀW ð±Ì±ÌÊvW®²Ýð°æ¾µÄ¢é
		//
		private RecordModuleData.FormCtrlXSectionType m_XSectionType;

		//
		// ÊvðÊDV§äNX
		//
		private XSectionControlApp m_XSectionControl;

		//
		//û¤CfbNX
		//
		private int m_XSectionIndex = -1;

		//
		//O°Êïn
		//
		private bool m_stakeout3D = true;

		//
		//O°Êïn
		//
		private BaseStakeoutInfo m_stakeoutInfo;

		//
		//üf[^
		//
		private bool m_MeasureEnd;

		//
		//ÊvÊu©ç
		//
		private Coordinate m_UserXSectionMeasureCoordinate;

		//
		//ÊvXg
		//
		private List<XSection> m_XSectionList = new List<XSection>();

		//
		//ï·Kñ
		//
		private BaseCalcAsBuiltData m_BaseCalcAsBuiltData = new BaseCalcAsBuiltData();

		#endregion

		//=====RXgN^
		#region RXgN^

		//
		// Q[^[
		//
		public RoadData()
			: base()
		{
		}

		//
		// AKNZX pX
		//
		/// <summary>
		/// LðÌãèîñJ[pXðæ¾
		/// </summary>
		public string RootKeyPath
		{
			get
			{
				// Read on every get, so the path follows whichever alignment is current;
				// HorizontalID 7 gives App\StakeoutRoad\7.
				int horizontalID = DataCenter.Horizontal.HorizontalID;
				return Path.Combine(m_keyName, horizontalID.ToString());
			}
		}

		//
		// üf[^ãè
		//
		public bool MeasureEnd
		{
			get { return m_MeasureEnd; }
			set { m_MeasureEnd = value; }
		}

		//
		// ÊvÊu©ç
		//
		public Coordinate UserXSectionMeasureCoordinate
		{
			get { return m_UserXSectionMeasureCoordinate; }
			set { m_UserXSectionMeasureCoordinate = value; }
		}

		//
		// ÊvÀW(lø)
		//
		public XSection XSection
		{
			get { return m_XSection; }
			set { m_XSection = value; }
		}

		//
		// ÊvÀW(RecordModuleDataãÉÚÁµ½)
		//
		public RecordModuleData.FormCtrlXSectionType XSectionType
		{
			get { return m_XSectionType; }
			set { m_XSectionType = value; }
		}

		//
		// ÊvIfbNX P®
		//
		public int XSectionIndex
		{
			get { return m_XSectionIndex; }
			set { m_XSectionIndex = value; }
		}

		//
		// O°Êïn
		//
		public bool Stakeout3D
		{
			get { return m_stakeout3D; }
			set { m_stakeout3D = value; }
		}

		//
		// O°2DÀWêIðêIð
		//
		public BaseStakeoutInfo StakeoutInfo
		{
			get { return m_stakeoutInfo; }
			set { m_stakeoutInfo = value; }
		}

		//
		// ÊvXg
		//
		public List<XSection> XSectionList
		{
			get { return m_XSectionList; }
			set { m_XSectionList = value; }
		}

		/// <summary>  ÊvXgîñ(åªÝvZÏ¤ÊÛÄ¼)
		/// </summary>
		public BaseCalcAsBuiltData BaseCalcAsBuiltData
		{
			get { return m_BaseCalcAsBuiltData; }
		}

		/// <summary>  ÊvXgîñ(åªÝvZÏ¤ÊÛÄ¼)
		/// </summary>
		public XSectionControlApp XSectionControl
		{
			get
			{
				// Built on first access with the DataCenter of that moment and reused afterwards;
				// a later DataCenter change does not rebuild it.
				if (m_XSectionControl == null)
					m_XSectionControl = new XSectionControlApp(DataCenter);

				return m_XSectionControl;
			}

		}
		#endregion

		#region æ¾Ý è
		/// <summary> 
		/// VZ Õ·² CLLength ©ç³Ý®°öj öö X[X [h SlopeRate v»Ä¸·é
		/// </summary>
		public Distance CalcHeight(Distance CLLength, Distance slopeRate)
		{
			Distance height = 0;
			// A missing or zero rate gives height 0. Example: CLLength -5 and rate 2 give 5 × 2 /
			// 100 = 0.1, so the sign of CLLength does not affect the result.
			if (slopeRate.HasValue && slopeRate != 0)
			{
				height = System.Math.Abs(CLLength) * slopeRate / 100;
			}
			return height;
		}

		/// <summary> 
		/// VZ Õ·² CLLength ©ç³Ý®°öj öö Xõ Height v»Ä¸·é
		/// </summary>
		public Distance CalcSlope(Distance CLLength, Distance Height)
		{
			Distance slopeRate = 0;
			// A missing or zero height gives rate 0. Example: height 0.1 over CLLength 5 gives 0.1
			// / 5 × 100 = 2, the inverse of CalcHeight.
			if (Height.HasValue && Height != 0)
			{
				slopeRate = Height / System.Math.Abs(CLLength) * 100;
			}
			return slopeRate;
		}

		//
		// V¼ÊJn_úîñð¶¬µÄÔ·
		//
		public static string StkPntNameWlength(string centerName, bool lrFlag, Distance wLength)
		{
			string name = centerName;
			// A zero width returns the center name unchanged; otherwise the side text picked by
			// lrFlag and the width formatted through AppResources.ToString with 0.001 are
			// appended.
			if (wLength != 0)
			{
				string lrTxt = lrFlag ? AppResources.RoadPoint_Right : AppResources.RoadPoint_Left;
				name = name + lrTxt + AppResources.ToString(wLength, 0.001);
			}
			return name;
		}

		//
		// {îñð¶¬µÄÔ·
		//
		public static string StkPntNameElement(string centerName, ComposedPoint ComposedPoint, Distance offset)
		{
			//WOðQlÉoµÄ¨¢½Ì§£cÚWO(L1)ðµëÊp
			string name = centerName;
			// Center points keep the bare center name; only other location types get a side
			// suffix.
			if(ComposedPoint.LocationType != LocationType.Center)
			{
				string rlTxt = null;
				Distance rlWLength = System.Math.Abs(ComposedPoint.CLLength);
				// The offset is subtracted on the non-negative side and added on the negative
				// side: CLLength 5 with offset 2 gives 3, while CLLength -5 with offset 2 gives 7.
				if (ComposedPoint.CLLength >= 0)
					rlWLength -= offset;
				else
					rlWLength += offset; 

				rlWLength = System.Math.Abs(rlWLength);
				
				// The side text comes from LocationType, not from the sign of CLLength.
				rlTxt = (ComposedPoint.LocationType == LocationType.Right) ? 
					AppResources.RoadPoint_Right : AppResources.RoadPoint_Left;
				
				name = name + rlTxt + AppResources.ToString(rlWLength, 0.001);
			}
			return name;
		}
		

		//
		// WüðÔ·
		//
		public string GetRegistryPath(string keyName)
		{
			return Path.Combine(RootKeyPath, keyName);
		}

		//
		// ÊvW¼Ê(²Ý¼ÊÎÛ±²Ýf)ÌîñÔ·
		//
		/// <returns>[0] (X)div÷ø ^â°Ó, [1] ¼¨éÛÌö½°Ñ, [2] (Z)div÷ø ^â°Ó</returns>
		public static Coordinate CalcOffset(XSection xSection)
		{
			// FindCenterIndex returns -1 when there is no center point, and that case falls
			// through to the zero coordinate.
			int centerIndex = FindCenterIndex(xSection);
			if (0 <= centerIndex && centerIndex < xSection.ComposedPoints.Count)
			{
				// X is the center point's CLLength and Z is its height above the section's center
				// coordinate, e.g. Height 12.5 with CenterCoordinate.Z 12.0 gives Z 0.5; Y is 0.
				return new Coordinate
					((double)xSection.ComposedPoints[centerIndex].CLLength,
					 0,
					 (double)(xSection.ComposedPoints[centerIndex].Height - xSection.CenterCoordinate.Z));
			}
			else
			{
				return new Coordinate(0, 0, 0);
			}
		}

		//
		// ÊvW¼ÊÎÛ±²ÝÛ¤ÖÛÌ±Cfbq¤ÖÔ·
		//
		private static int FindCenterIndex(XSection xSection)
		{
			// Returns the first point typed Center, so if several exist the earliest one wins.
			for (int i = 0; i < xSection.ComposedPoints.Count; i++)
			{
				ComposedPoint composedPt = xSection.ComposedPoints[i];
				if (composedPt.LocationType == LocationType.Center)
				{
					return i;
				}
			}
			return -1;
		}

		//
		// WÖ°ÊðºÎÉÄ³ÔÎýýî¤òî±²ÙÔ·
		//
		public bool ReadLRFlagReg()
		{
			// A missing value defaults to 0; only a stored 1 reads as true.
			bool LRFlag = ((int)RegistryMgr.GetValue(RootKeyPath, valNameLR, 0) == 1);
			return LRFlag;
		}

		//
		// WÖ°ÊðµÉÁð Î°Õ
		//
		public void WriteLRFlagReg(bool LRFlag)
		{
			// Writes 1 or 0 under the alignment-specific key, which ReadLRFlagReg reads back.
			int work = LRFlag ? 1 : 0;
			RegistryMgr.SetValue(RootKeyPath, valNameLR, work);
		}
		#endregion
	}
}
