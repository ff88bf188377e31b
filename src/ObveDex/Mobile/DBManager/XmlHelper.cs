using System;
using ObveDex.Mobile.Common;
using System.Xml;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XML 用のヘルパークラスです。
	/// </summary>
	class XmlHelper
	{
		/// <summary>
		/// 属性から Bool 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		/// <remarks>属性が無い場合は false を返します。</remarks>
		public static bool GetAttrBool(XmlNode xmlNode, string input)
		{
			return GetAttrBool(xmlNode, input, false);
		}

		/// <summary>
		/// 属性から Bool 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static bool GetAttrBool(XmlNode xmlNode, string input, bool defaultValue)
		{
			// The nullable overload only returns null when it is handed a null default, and a
			// plain bool can never be null, so the HasValue fallback below always takes the first
			// branch.
			bool? retVal = GetAttrBool(xmlNode, input, (bool?)defaultValue);
			if (retVal.HasValue)
				return retVal.Value;
			return defaultValue;
		}

		/// <summary>
		/// 属性から Bool 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static bool? GetAttrBool(XmlNode xmlNode, string input, bool? defaultValue)
		{
			if (xmlNode != null && xmlNode.Attributes != null && !string.IsNullOrEmpty(input))
			{
				XmlAttribute xmlAttribute = xmlNode.Attributes[input];
				if (xmlAttribute != null)
				{
					// Only the exact lowercase text "true" yields true, so "True", "TRUE" and "1"
					// all read as false rather than falling back to the default.
					return (xmlAttribute.Value == "true");
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// 属性から String 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static string GetAttrString(XmlNode xmlNode, string input)
		{
			return GetAttrString(xmlNode, input, null);
		}

		/// <summary>
		/// 属性から String 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static string GetAttrString(XmlNode xmlNode, string input, string defaultValue)
		{
			if (xmlNode != null && xmlNode.Attributes != null && !string.IsNullOrEmpty(input))
			{
				XmlAttribute xmlAttribute = xmlNode.Attributes[input];
				if (xmlAttribute != null)
				{
					return xmlAttribute.Value;
				}
			}
			return defaultValue;

		}

		/// <summary>
		/// 属性から Int 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		/// <remarks>属性が無い場合は 0 を返します。</remarks>
		public static int GetAttrInt(XmlNode xmlNode, string input)
		{
			// Passing 0 as the default means a missing or empty attribute reads as 0; .Value is
			// safe here only because the default is not null.
			return (XmlHelper.GetAttrInt(xmlNode, input, 0)).Value;
		}

		/// <summary>
		/// 属性から Int 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static int? GetAttrInt(XmlNode xmlNode, string input, int? defaultValue)
		{
			string s = GetAttrString(xmlNode, input);
			if (string.IsNullOrEmpty(s))
				return defaultValue;
			// int.Parse throws on text that is present but not an integer, so the default applies
			// only when the attribute is missing or empty, never when it holds bad text.
			return int.Parse(s);
		}

		/// <summary>
		/// 属性から Distance 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		/// <remarks>属性が無い場合はデータ欠損を返します。</remarks>
		public static Distance GetAttrDistance(XmlNode xmlNode, string input)
		{
			return XmlHelper.GetAttrDistance(xmlNode, input, Distance.DataEmpty);
		}

		/// <summary>
		/// 属性から Distance 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static Distance GetAttrDistance(XmlNode xmlNode, string input, Distance defaultValue)
		{
			string s = GetAttrString(xmlNode, input);
			if (string.IsNullOrEmpty(s))
				return defaultValue;
			// Like the int reader, a present but unparsable value throws from Distance.Parse
			// instead of returning the default.
			return Distance.Parse(s);
		}

		/// <summary>
		/// 属性から Angle 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
        /// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static Angle? GetAttrAngle(XmlNode xmlNode, string input, Angle? defaultValue)
		{
			if (xmlNode != null && xmlNode.Attributes != null && !string.IsNullOrEmpty(input))
			{
				XmlAttribute xmlAttribute = xmlNode.Attributes[input];
				if (xmlAttribute != null)
				{
					// Unlike the other typed readers, an empty attribute is still handed to
					// Angle.Parse instead of returning the default, and the text is always read in
					// DEGMMSS form.
					return Angle.Parse(xmlAttribute.Value, AngleUnit.DMS);
				}
			}
            return defaultValue;
		}

		/// <summary>
		/// 属性から Coordinate 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <returns>座標値</returns>
		public static Coordinate GetAttrCoordinate(XmlNode xmlNode)
		{
			if (xmlNode != null)
			{
				Distance x = GetAttrDistance(xmlNode, "x");
				Distance y = GetAttrDistance(xmlNode, "y");
				// The height comes from attribute "E", not "z"; the XML uses that name for the
				// third axis.
				Distance z = GetAttrDistance(xmlNode, "E");
				return new Coordinate((double)x, (double)y, (double)z);
			}
			// A null node yields a coordinate whose three axes all carry the Distance.DataEmpty
			// value, so callers test each axis against that marker instead of checking for null.
			return new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
		}

		/// <summary>
		/// 属性から LocationType 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static LocationType GetAttrLocationType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "Center":
						return LocationType.Center;
					case "Left":
						return LocationType.Left;
					case "Right":
						return LocationType.Right;
				}
			}
			return LocationType.Unknown;
		}

		/// <summary>
		/// 属性から ComponentType 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static ComponentType GetAttrComponentType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "Roadbed(Fill)":
						return ComponentType.RoadbedFill;
					case "Roadbed(Cut)":
						return ComponentType.RoadbedCut;
					case "Slope(Fill)":
						return ComponentType.SlopeFill;
					case "Slope(Cut)":
						return ComponentType.SlopeCut;
					case "Berm(Fill)":
						return ComponentType.BermFill;
					case "Berm(Cut)":
						return ComponentType.BermCut;
					case "Other":
						return ComponentType.Other;
					case "Roadbed":
						return ComponentType.Roadbed;
					case "Slope":
						return ComponentType.Slope;
					case "Berm":
						return ComponentType.Berm;
				}
			}
			// Text that matches none of the names falls back to -1, which is not one of the listed
			// members, so callers compare against (ComponentType)(-1) to spot bad input. The other
			// enum readers below follow the same rule.
			return (ComponentType)(-1);
		}

		/// <summary>
		/// 属性から SlopeType 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static SlopeType GetAttrSlopeType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "Percent":
						return SlopeType.PercentWidth;
					case "Rate":
						return SlopeType.RateHeight;
					case "WidthHeight":
						return SlopeType.WidthHeight;
				}
			}
			return (SlopeType)(-1);
		}

		/// <summary>
		/// 属性から HorizontalMethod 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static HorizontalMethod GetAttrHorizontalMethod(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "IP 法":
					// Both the spaced and unspaced spellings map to the same method, so either
					// form in the file reads the same way.
					case "IP法":
						return HorizontalMethod.IPCoord;
					case "要素法":
						return HorizontalMethod.Element;
				}
			}
			return (HorizontalMethod)(-1);
		}

		/// <summary>
		/// 属性から VerticalPviType 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static VerticalPviType GetAttrVerticalPviType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "始点":
						return VerticalPviType.StartPoint;
					case "中間点":
						return VerticalPviType.IntermediatePoint;
					case "終点":
						return VerticalPviType.EndPoint;
				}
			}
			return (VerticalPviType)(-1);
		}

		/// <summary>
		/// 属性から DateTime 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		/// <remarks>属性が無い場合は今日の日付を返します。</remarks>
		public static DateTime GetAttrDateTime(XmlNode xmlNode, string input)
		{
			// With no attribute the result is today's local midnight, which does not go through
			// the UTC conversion that parsed values get.
			return (XmlHelper.GetAttrDateTime(xmlNode, input, DateTime.Today)).Value;
		}

		/// <summary>
		/// 属性から DateTime 値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>属性値</returns>
		public static DateTime? GetAttrDateTime(XmlNode xmlNode, string input, DateTime? defaultValue)
		{
			string s = GetAttrString(xmlNode, input);
			if (string.IsNullOrEmpty(s))
				return defaultValue;
			// The parsed time is converted to UTC, so a time with no zone is treated as local. The
			// default given by the caller is returned as is, without that conversion.
			return DateTime.Parse(s).ToUniversalTime();
		}

        /// <summary>
        /// 属性から機械の型式値を取得します。
        /// </summary>
        /// <param name="xmlNode">要素</param>
        /// <param name="input">属性名</param>
        /// <returns>属性値</returns>
		public static EquipmentType GetAttrEquipmentType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "2級TS":
						return EquipmentType.Class2;
					case "3級TS":
						return EquipmentType.Class3;
					case "RTK-GNSS":
						return EquipmentType.RTK_GNSS;
				}
			}
            return (EquipmentType)(-1);
		}

        /// <summary>
        /// 属性から設置方式値を取得します。
        /// </summary>
        /// <param name="xmlNode">要素</param>
        /// <param name="input">属性名</param>
        /// <returns>属性値</returns>
		public static SetupWay GetAttrSetupWay(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "既知点設置":
						return SetupWay.Known;
					case "後方交会法":
						return SetupWay.Resection;
					case "ローカライゼーションあり":
						return SetupWay.Localized;
					case "ローカライゼーションなし":
						return SetupWay.Unlocalized;
				}
			}
			return (SetupWay)(-1);
		}

        /// <summary>
        /// 属性からReferenceType値を取得します。
        /// </summary>
        /// <param name="xmlNode">要素</param>
        /// <param name="input">属性名</param>
        /// <returns>属性値</returns>
		public static RefType GetAttrRefType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "2D":
						return RefType.Ref_2D;
					case "BM":
						return RefType.Ref_BM;
					case "3D":
						return RefType.Ref_3D;
				}
			}
			return (RefType)(-1);
		}

		/// <summary>
		/// 属性からターゲット種別番号を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		/// <remarks>該当しない場合は null を返します。</remarks>
		public static int? GetAttrTargetTypeNo(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "Prism":
						return 0;
					case "NonPrism":
						return 1;
				}
			}
			// Prism maps to 0 and NonPrism to 1; any other text, or a missing attribute, gives
			// null rather than a -1 value.
			return null;
		}

		/// <summary>
		/// 属性から計画機動作工種を示すEnumValueを取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static FormCtrlWorkType GetAttrFormCtrlWorkType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "RE_CutWork":
						return FormCtrlWorkType.RE_CutWork;
					case "RE_FillWork":
						return FormCtrlWorkType.RE_FillWork;
				}
			}
			return (FormCtrlWorkType)(-1);
		}

		/// <summary>
		/// 属性から計画機の管理項目を示すEnumValueを取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static FormCtrlItemType GetAttrFormCtrlItemType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "SlopeLength":
						return FormCtrlItemType.SlopeLength;
					case "Width":
						return FormCtrlItemType.Width;
					case "Height":
						return FormCtrlItemType.Height;
					case "Length":
						return FormCtrlItemType.Length;
					case "Thickness":
						return FormCtrlItemType.Thickness;
					case "Depth":
						return FormCtrlItemType.Depth;
					case "XSectArea":
						return FormCtrlItemType.XSectArea;
					case "Area":
						return FormCtrlItemType.Area;
				}
			}
			return (FormCtrlItemType)(-1);
		}

		/// <summary>
		/// 属性から計画機の測定点を示すEnumValueを取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static FormCtrlPntType GetAttrFormCtrlPntType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "Shoulder Toe":
						return FormCtrlPntType.ShoulderToe;
					case "Toe Shoulder":
						return FormCtrlPntType.ToeShoulder;
					case "Inner Outer":
						return FormCtrlPntType.InnerOuter;
					case "Left Right":
						return FormCtrlPntType.LeftRight;
					case "TargetPnt":
						return FormCtrlPntType.TargetPnt;
					case "Upper Lower":
						return FormCtrlPntType.UpperLower;
					case "Lower Upper":
						return FormCtrlPntType.LowerUpper;
					// This case never runs, because the empty check above already filters out "".
					// Empty and unknown text both reach None below.
					case "":
						return FormCtrlPntType.None;
				}
			}
			// Unlike the other enum readers, an unknown value here falls back to a real member,
			// None, rather than -1.
			return FormCtrlPntType.None;
		}

		/// <summary> 
		/// 属性からStationType値を取得します。
		/// </summary>
		/// <param name="xmlNode">要素</param>
		/// <param name="input">属性名</param>
		/// <returns>属性値</returns>
		public static StationType GetAttrStationType(XmlNode xmlNode, string input)
		{
			string s = GetAttrString(xmlNode, input);
			if (!string.IsNullOrEmpty(s))
			{
				switch (s)
				{
					case "NO":
						return StationType.NO;
					case "SP":
						return StationType.SP;
					case "STA":
						return StationType.STA;
					case "距離標":
						return StationType.Cumulative;
				}
			}
			return (StationType)(-1);
		}
	}
}
