/*
 * Holds the settings for one measuring target: average count, target kind, prism constant, target
 * height, accuracy, selected slot and record type. Four of the setters also rebuild a display
 * string from resource text. The constructor runs SetDefault through those setters, so the strings
 * are filled from the start. Copy takes the values from another instance. The static properties at
 * the end expose the same resource texts, so callers can build choice lists or compare them
 * against the display strings.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App {
	/// <summary>
	/// Holds one target's settings. The setters of AverageCount, TargetKind, Accuracy and
	/// RecordType also refresh the matching display strings, so the backing fields should not be
	/// assigned directly.
	/// </summary>
	public class TargetSetData {
		/// <summary>
		/// RecordTypeToString maps only Manual, Check and Record, so any later member leaves
		/// RecordTypeStr empty.
		/// </summary>
		public enum TargetRecordType {
			Manual,
			Check,
			Record,
			// 以下は呼び出し側(追加観測・測定画面)が比べる記録方法で、記録タイプの選択肢(0～2)には無い
			XYZ,
			XYZTSD,
			SOKUSHI,
			NonRelect
		}
		/// <summary>
		/// None is the zero value and the one SetDefault assigns; this enum has no display string.
		/// </summary>
		public enum TargetType {
			None,
			Target1,
			Target2,
			Target3
		}

		/// <summary>
		/// Field initialisers run before the constructor body, and SetDefault then reassigns every
		/// value through the setters.
		/// </summary>
		private int m_AverageCount = 1;
		private Mobile.Common.MeasureTarget m_TargetKind;
		private Mobile.Common.Distance m_PrismConst = 0;
		private Mobile.Common.Distance m_HeightTarget = 0;
		private Mobile.Common.MeasureAccuracy m_Accuracy = 
			Mobile.Common.MeasureAccuracy.Normal;
		private TargetType m_TargetSelectedType;
		private TargetRecordType m_RecordType;

		public TargetSetData() {
			SetDefault();
		}
		/// <summary>
		/// Only 0 is special here. A negative count is stored and shown as its number, so -1 gives
		/// "-1", and 3 gives "3".
		/// </summary>
		public int AverageCount {
			get { return m_AverageCount; }
			set {
				m_AverageCount = value;
				// An average count of 0 means continuous measuring and shows the continuous text
				// instead of the number.
				if (value == 0) {
					m_AverageCountStr = Properties.Resources.TargetSet_Contious;
					return;
				}
				m_AverageCountStr = m_AverageCount.ToString();
			}
		}
		public Mobile.Common.MeasureTarget TargetKind {
			get { return m_TargetKind; }
			set {
				m_TargetKind = value;
				m_TargetKindStr = TargetKindToString(m_TargetKind);
			}
		}
		/// <summary>
		/// PrismConst, HeightTarget and TargetSelectedType have no display strings, so their
		/// setters only store the value.
		/// </summary>
		public Mobile.Common.Distance PrismConst {
			get { return m_PrismConst; }
			set { m_PrismConst = value; }
		}
		public Mobile.Common.Distance HeightTarget {
			get { return m_HeightTarget; }
			set { m_HeightTarget = value; }
		}
		public Mobile.Common.MeasureAccuracy Accuracy {
			get { return m_Accuracy; }
			set {
			m_Accuracy = value;
			m_AccuracyStr = AccuracyToString(m_Accuracy);
			}
		}
		public TargetType TargetSelectedType {
			get { return m_TargetSelectedType; }
			set { m_TargetSelectedType = value; }
		}
		public TargetRecordType RecordType {
			get { return m_RecordType; }
			set { m_RecordType = value;
			m_RecordTypeStr = RecordTypeToString(value);
			}
		}

		/// <summary>
		/// This starts as "1" to match the initial m_AverageCount of 1.
		/// </summary>
		private string m_AverageCountStr = "1";
		public string AverageCountStr {
			get { return m_AverageCountStr; }
		}
		/// <summary>
		/// This starts empty, but SetDefault from the constructor fills it before any caller can
		/// read it.
		/// </summary>
		private string m_TargetKindStr = string.Empty;		
		public string TargetKindStr {
			get { return m_TargetKindStr; }
		}
		private string m_AccuracyStr = string.Empty;		
		public string AccuracyStr {
			get { return m_AccuracyStr; }
		}
		private string m_RecordTypeStr = string.Empty;		
		public string RecordTypeStr {
			get { return m_RecordTypeStr; }
		}

		/// <summary>
		/// Each setter touches only its own value and string, so the order of these assignments
		/// does not matter.
		/// </summary>
		public void SetDefault() {
			AverageCount = 1;
			TargetKind = Mobile.Common.MeasureTarget.Prism;
			PrismConst = 0;
			HeightTarget = 0;
			Accuracy = Common.MeasureAccuracy.Normal;
			TargetSelectedType = TargetType.None;
			RecordType = TargetRecordType.Manual;
		}
		/// <summary>
		/// Goes through the property setters for fields that have display strings so those strings
		/// are rebuilt from the copied values.
		/// </summary>
		public void Copy(TargetSetData input) {
			// A null input throws a NullReferenceException here, before any field has changed.
			AverageCount = input.AverageCount;
			TargetKind = input.TargetKind;
			m_PrismConst = input.PrismConst;
			m_HeightTarget = input.HeightTarget;
			// Reading input.m_Accuracy directly is allowed because private access in C# is per
			// class, not per instance.
			Accuracy = input.m_Accuracy;
			m_TargetSelectedType = input.TargetSelectedType;
			RecordType = input.RecordType;
		}

		#region Private ユーティリティ

		/// <summary>
		/// DirectReflection maps to the NonePrism text. Unknown and any other value falls to the
		/// default branch.
		/// </summary>
		private string TargetKindToString(Mobile.Common.MeasureTarget input) {
			switch (input) {
				case Mobile.Common.MeasureTarget.Prism:
					return Properties.Resources.TargetSet_Prism;
				case Mobile.Common.MeasureTarget.RefSheet:
					return Properties.Resources.TargetSet_RefSheet;
				case Mobile.Common.MeasureTarget.DirectReflection:
					return Properties.Resources.TargetSet_NonePrism;
				// DirectReflection and other kinds have no display text and give an empty string.
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Unknown and any unlisted accuracy reach the default branch.
		/// </summary>
		private static string AccuracyToString(Mobile.Common.MeasureAccuracy input) {
			switch (input) {
				case Mobile.Common.MeasureAccuracy.Normal:
					return Properties.Resources.TargetSet_AccuracyNormal;
				case Mobile.Common.MeasureAccuracy.Accurate:
					return Properties.Resources.TargetSet_AccuracyAccurate;
				case Mobile.Common.MeasureAccuracy.coarse:
					return Properties.Resources.TargetSet_AccuracyCoarse;
				// Touch has no display text and gives an empty string.
				default:
					return string.Empty;
			}
		}
		private static string RecordTypeToString(TargetRecordType input) {
			switch (input) {
				case TargetRecordType.Manual:
					return Properties.Resources.TargetSet_RecordTypeManual;
				case TargetRecordType.Check:
					return Properties.Resources.TargetSet_RecordTypeCheck;
				case TargetRecordType.Record:
					return Properties.Resources.TargetSet_RecordTypeRecord;
				default:
					return string.Empty;
			}
		}

		#endregion

		#region public ユーティリティ
		/// <summary>
		/// These return the same resource strings the converters use, so for example AccuracyStr
		/// equals Accuracy_Normal whenever Accuracy is Normal.
		/// </summary>
		public static string Accuracy_Accurate {
			get { return Properties.Resources.TargetSet_AccuracyAccurate; }
		}
		public static string Accuracy_Coarse {
			get { return Properties.Resources.TargetSet_AccuracyCoarse; }
		}
		public static string Accuracy_Normal {
			get { return Properties.Resources.TargetSet_AccuracyNormal; }
		}
		public static string RecordType_Check {
			get { return Properties.Resources.TargetSet_RecordTypeCheck; }
		}
		public static string RecordType_Manual {
			get { return Properties.Resources.TargetSet_RecordTypeManual; }
		}
		public static string RecordType_Record {
			get { return Properties.Resources.TargetSet_RecordTypeRecord; }
		}
		public static string Target_NonePrism {
			get { return Properties.Resources.TargetSet_NonePrism; }
		}
		public static string Target_Prism {
			get { return Properties.Resources.TargetSet_Prism; }
		}
		/// <summary>
		/// TargetKindToString never returns this text, so TargetKindStr never equals
		/// Target_Prism360.
		/// </summary>
		public static string Target_Prism360 {
			get { return Properties.Resources.TargetSet_Prism360; }
		}
		public static string Target_RefSheet {
			get { return Properties.Resources.TargetSet_RefSheet; }
		}
		/// <summary>
		/// This equals AverageCountStr whenever AverageCount is 0.
		/// </summary>
		public static string Contious {
			get { return Properties.Resources.TargetSet_Contious; }
		}
		#endregion
	}
}
