/*
 * Stores target measurement settings in the registry under Settings\Measure, with one subkey per
 * numbered target plus root values for the current index, the selected slots and the per-slot
 * record types. Read and Write convert each field between TargetSetData and registry integers or
 * distances, using the enum converters for kind and accuracy. Entry 00 is the head and is always
 * returned. From index 2 on, an entry counts as present only while its average count is not
 * negative, and ReadList and ReadCurrent use this to find the end of the list. IsPrismDistance
 * decides which value name holds the prism constant, for reads and writes alike.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ObveDex.Mobile.App {
	// Targets register

	// Registry
	// Settings
	//	+ Measure
	//  + Target01
	//  + Target01
	//    ＋ AveraveCount : 平均回数
	//    ＋ TargetKind : ターゲットの種類
	//    ＋ PrismConstInt : プリズム定数
	//    ＋ PrismConstDist : プリズム定数 
	//    ＋ HT : ターゲット高
	//    ＋ Accuracy :観測精度
	//  + Target02
	// CurrentTarget : 使われているTargetデータ
	//

	public class TargetSetReg {
		#region Constract

		// Registry sub-key
		private const string m_RegRoot = @"Settings\Measure";
		/// <summary>
		/// Joined to m_RegRoot and a two-digit index by GetValueName.
		/// </summary>
		private const string m_RegKey = @"Target";

		// Current Registry Key
		private const string regCurrent = "CurrentTarget";

		// Current selected mode
		private const string regCurrentSelected = "CurrentSelected";

		// Target1 selected mode
		private const string regTarget1Selected = "Target1Selected";

		// Target2 selected mode
		private const string regTarget2Selected = "Target2Selected";

		// Target3 selected mode
		private const string regTarget3Selected = "Target3Selected";
		
		// Registry key
		private const string regAverageCount = "AverageTime";
		private const string regAccuracy = "Accuracy";
		private const string regTargetKind = "Mode";
		private const string regHT = "TargetHeight";
		private const string regPrismConstInt = "PrismConstant_mm";
		private const string regPrismConstDist = "PrismConstant_submm";
		private const string regRecordType = "RecordType";
		private const string regLogoutput = "Logoutput";

		// プリズム定数をm単位の表示にする時にはTrue
		private static bool m_IsPrismDistance = false;

		#endregion

		/// <summary>
		/// defAve is returned as the average count when the value is absent; callers pass -1 so
		/// that a missing entry shows up as a negative AverageCount.
		/// </summary>
		private static TargetSetData Read(int index, int defAve) {
			TargetSetData targetData = new TargetSetData();

			// key name
			string valueName = GetValueName(index);

			// Render average - 平均回数
			targetData.AverageCount = (int)Mobile.Common.
				RegistryMgr.GetValue(valueName, regAverageCount, defAve);

			int targetInt;
			// Render target Kind - ターゲットの種類
			int defTargetInt = index == 1 ? 2 : 0;

			// When no kind is stored, entry 01 defaults to 2 (DirectReflection) and every other
			// entry to 0 (Prism).
			targetInt = (int)Mobile.Common.RegistryMgr.
				GetValue(valueName, regTargetKind, defTargetInt);
			targetData.TargetKind = IntToTargetKind(targetInt);

			// Render offset - ターゲット加算距離 (反射光定数/プリズム定数/高さ)
			Mobile.Common.Distance RegDefPrismDist = (Mobile.Common.Distance)(m_IsPrismDistance ? 0.0001 : UIParts.ConstantData.DistanceCoordinateRound);
			// The value name and the extra argument both depend on m_IsPrismDistance, and Write
			// builds them the same way, so the constant reads back what was written only while
			// IsPrismDistance keeps its value.
			targetData.PrismConst = UIParts.RegistryDistance.GetValue(valueName, PrismConstDistReg, (Mobile.Common.Distance)0, (double)RegDefPrismDist, UIParts.ConstantData.DistanceUnit);
			targetData.HeightTarget = UIParts.RegistryDistance.
				GetValue(valueName, regHT, (Mobile.Common.Distance)0);

			// Render accuracy - 観測精度
			Mobile.Common.MeasureAccuracy defAccuracy = (index == 0 ? Common.MeasureAccuracy.Accurate : Common.MeasureAccuracy.Normal);
			// The default accuracy is Accurate (1) for the head entry 0 and Normal (0) for the
			// rest.
			int accuracyInt = AccuracyToInt(defAccuracy);

			targetInt = (int)Mobile.Common.RegistryMgr.GetValue(valueName, regAccuracy,
				accuracyInt);
			targetData.Accuracy = IntToAccuracy(targetInt);


			return targetData;
		}
		/// <summary>
		/// Uses a default count of 1, so a missing entry still comes back with AverageCount 1 and
		/// cannot be told apart from a stored one.
		/// </summary>
		public static TargetSetData Read(int index) {
			return Read(index, 1);
		}

		/// <summary>
		/// With IsPrismDistance false the constant is under PrismConstant_mm, otherwise under
		/// PrismConstant_submm.
		/// </summary>
		private static string PrismConstDistReg {
			get {
				if (!m_IsPrismDistance)
					return regPrismConstInt;

				return regPrismConstDist;
			}
		}


		// Read current target.
		public static TargetSetData ReadCurrent() {
			TargetSetData data = new TargetSetData();

			// get current index
			int index = GetCurrentIndex();
			// Index 0 is the head, which ReadHead always supplies.
			if (index == 0) {
				data = ReadHead();
				data.RecordType = ReadCurrentRecordType();
				return data;
			}

			// ヘッダ以外
			data = Read(index, TargetSetReg.TargetSetMinCount <= index ? -1 : 1);
			//　無い場合はヘッダ
			if (data.AverageCount < 0) {
				// For index 2 and above, a missing entry reads as -1; index 1 defaults to 1 and so
				// falls back only when a negative count is stored. The stored index is reset to 0
				// before the head is returned, so later calls read the head directly.
				Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regCurrent, 0);
				data = ReadHead();
				data.RecordType = ReadCurrentRecordType();
				return data;
			}
			// RecordType comes from the slot named by CurrentSelected, not from the target subkey.
			data.RecordType = ReadCurrentRecordType();
			return data;
		}


		// Read target list
		public static List<TargetSetData> ReadList() {
			List<TargetSetData> list = new List<TargetSetData>();

			// Read Head data - 先頭データを読み出す
			list.Add(ReadHead());

			// Read data from register - レジストリから複数データを読み出す
			int listCounts;
			// Scans indices 1 to 19 and stops at the first absent entry, so a gap hides every
			// later entry even if those are stored.
			for (listCounts = 1; listCounts < 20; listCounts ++) {
				TargetSetData tempData = new TargetSetData();
				int dafaultCount = TargetSetReg.TargetSetMinCount <= listCounts ? -1 : 1;
				tempData = Read(listCounts, dafaultCount);
				if (tempData.AverageCount < 0) {
					break;
				}
				list.Add(tempData);
			}

			// Reached only when entry 01 itself reads a negative count; a default TargetSetData is
			// added so the list has at least two entries.
			if (list.Count <= 1) {
				TargetSetData tempData = new TargetSetData();
				list.Add(tempData);
			}

			// Select Target1
			int selected = TargetSetReg.Target1Selected;
			// Target1Selected defaults to 0 and Target2Selected to 1. An index at or past the end
			// of the list is ignored, and if both name the same entry the Target2 mark is the one
			// that stays.
			if (selected < list.Count) {
				list[selected].TargetSelectedType = TargetSetData.TargetType.Target1;
			}

			// Select Target2
			selected = TargetSetReg.Target2Selected;
			if (selected < list.Count) {
				list[selected].TargetSelectedType = TargetSetData.TargetType.Target2;
			}


			return list;
		}

		/// <summary>
		/// Entries below this index get a default average count of 1 and are always treated as
		/// present.
		/// </summary>
		private static int TargetSetMinCount {
			get {
				return 2;
			}
		}

		// Write current target
		// 保存されているキー/索引がCurrentで設定されているキーに上書きする
		public static void WriteCurrent(TargetSetData data) {
			// get current index
			int index = GetCurrentIndex();
			// Writes the fields to the current index, then the record type to the slot named by
			// CurrentSelected.
			Write(index, data);
			WriteCurrentRecordType(data);
		}
		public static void WriteCurrent(Mobile.Common.Distance heigntTarget) {
			// ReadCurrent can reset a current index that points past the end to 0, and then the
			// new height is written to the head.
			TargetSetData targetData = TargetSetReg.ReadCurrent();
			
			// Nothing is written when the height is unchanged.
			if (targetData.HeightTarget == heigntTarget) {
				// 変更がない
				return;
			}

			targetData.HeightTarget = heigntTarget;
			TargetSetReg.WriteCurrent(targetData);
		}

		// 書き出し
		// Write
		public static void Write(int index, TargetSetData data) {
			// key name
			string valueName = GetValueName(index);

			// Render average - 平均回数
			int intvalue = data.AverageCount; 
			Mobile.Common.RegistryMgr.SetValue(valueName, regAverageCount, intvalue);

			// Render target Kind - ターゲットの種別
			intvalue = TargetKindToInt(data.TargetKind);
			Mobile.Common.RegistryMgr.SetValue(valueName, regTargetKind, intvalue);

			// Render offset - ターゲット加算関係

			Mobile.Common.Distance RegDefPrismDist = (Mobile.Common.Distance)(m_IsPrismDistance ? 0.0001 : UIParts.ConstantData.DistanceCoordinateRound);
			UIParts.RegistryDistance.SetValue(valueName, PrismConstDistReg, data.PrismConst, (double)RegDefPrismDist, UIParts.ConstantData.DistanceUnit);
			UIParts.RegistryDistance.SetValue(valueName, regHT, data.HeightTarget);

			// Render accuracy - 観測精度
			intvalue = AccuracyToInt(data.Accuracy);
			Mobile.Common.RegistryMgr.SetValue(valueName, regAccuracy, intvalue);
		}

		/// <summary>
		/// Returns 0, the head, when nothing has been stored.
		/// </summary>
		public static int GetCurrentIndex() {
			int intvalue = (int)Mobile.Common.RegistryMgr.
				GetValue(m_RegRoot, regCurrent, 0);
			return intvalue;
		}
		public static void SetCurrentIndex(int index) {
			Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regCurrent, index);
		}

		#region Enum Convert

		/// <summary>
		/// Any value other than -1, 1 or 2 maps to Prism, which TargetKindToInt writes as 0, so
		/// these four kinds read back as written.
		/// </summary>
		public static Mobile.Common.MeasureTarget IntToTargetKind(int input) {
			switch (input) {
				case -1:
					return Mobile.Common.MeasureTarget.Unknown;
				case 1:
					return Mobile.Common.MeasureTarget.RefSheet;
				case 2:
					return Mobile.Common.MeasureTarget.DirectReflection;
				default:
					return Mobile.Common.MeasureTarget.Prism;
			}
		}
		public static int TargetKindToInt(Mobile.Common.MeasureTarget input) {
			switch (input) {
				case Mobile.Common.MeasureTarget.Unknown:
					return -1;
				case Mobile.Common.MeasureTarget.Prism:
					return 0;
				case Mobile.Common.MeasureTarget.RefSheet:
					return 1;
				case Mobile.Common.MeasureTarget.DirectReflection:
					return 2;
				default:
					return 0;
			}
		}
		/// <summary>
		/// Unrecognised integers fall back to Normal, the same value AccuracyToInt uses as its
		/// default.
		/// </summary>
		public static Mobile.Common.MeasureAccuracy IntToAccuracy(int input) {
			switch (input) {
				case 0:
					return Mobile.Common.MeasureAccuracy.Normal;
				case 1:
					return Mobile.Common.MeasureAccuracy.Accurate;
				case 2:
					return Mobile.Common.MeasureAccuracy.coarse;
				case -1:
					return Mobile.Common.MeasureAccuracy.Unknown;
				default:
					return Mobile.Common.MeasureAccuracy.Normal;
			}
		}
		public static int AccuracyToInt(Mobile.Common.MeasureAccuracy input) {
			switch (input) {
				case Common.MeasureAccuracy.Normal:
					return 0;
				case Common.MeasureAccuracy.Accurate:
					return 1;
				case Common.MeasureAccuracy.coarse:
					return 2;
				case Common.MeasureAccuracy.Unknown:
					return -1;
				default:
					return 0;
			}
		}

		// これから保存になる値
		// 観測データの種別:  手動による観測又は取得したデータ/　確認観測データ　/記録データ
		public static TargetSetData.TargetRecordType ReadRecordType(TargetSetData.TargetType type) {
			string rec = regRecordType;
			switch (type) {
				case TargetSetData.TargetType.Target1:
					rec += "0";
					break;
				case TargetSetData.TargetType.Target2:
					rec += "1";
					break;
				case TargetSetData.TargetType.Target3:
					rec += "2";
					break;
				default:
					rec += "0";
					break;
			}
			int intvalue = (int)Mobile.Common.RegistryMgr.GetValue(m_RegRoot, rec, 0);
			return (TargetSetData.TargetRecordType)intvalue;
		}
		/// <summary>
		/// Uses the same suffix mapping as ReadRecordType, so the two must change together.
		/// </summary>
		public static void WriteRecordType(TargetSetData.TargetType type, TargetSetData.TargetRecordType data) {
			string rec = regRecordType;
			switch (type) {
				case TargetSetData.TargetType.Target1:
					rec += "0";
					break;
				case TargetSetData.TargetType.Target2:
					rec += "1";
					break;
				case TargetSetData.TargetType.Target3:
					rec += "2";
					break;
				default:
					rec += "0";
					break;
			}
			Mobile.Common.RegistryMgr.SetValue(m_RegRoot, rec, (int)data);
		}


		#endregion

		
		/// <summary>
		/// Returns false for every brand value.
		/// </summary>
		public static bool IsUseDirectReflection(int brand) {
			return false;
		}

		#region public

		/// <summary>
		/// A slot number from 0 to 2, which ReadCurrentRecordType and WriteCurrentRecordType map to
		/// Target1 to Target3.
		/// </summary>
		public static int CurrentSelected {
			get {
				return (int)Mobile.Common.RegistryMgr.GetValue(m_RegRoot, regCurrentSelected, 0);
			}
			set {
				Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regCurrentSelected, value);
			}
		}
		/// <summary>
		/// The defaults 0, 1 and 2 of the three slot properties point at distinct list entries when
		/// nothing is stored.
		/// </summary>
		public static int Target1Selected {
			get {
				return (int)Mobile.Common.RegistryMgr.GetValue(m_RegRoot, regTarget1Selected, 0);
			}
			set {
				Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regTarget1Selected, value);
			}
		}
		public static int Target2Selected {
			get {
				return (int)Mobile.Common.RegistryMgr.GetValue(m_RegRoot, regTarget2Selected, 1);
			}
			set {
				Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regTarget2Selected, value);
			}
		}
		public static int Target3Selected {
			get {
				return (int)Mobile.Common.RegistryMgr.GetValue(m_RegRoot, regTarget3Selected, 2);
			}
			set {
				Mobile.Common.RegistryMgr.SetValue(m_RegRoot, regTarget3Selected, value);
			}
		}
		/// <summary>
		/// Static and not saved to the registry, so it must be set before Read or Write for them to
		/// use the intended value name.
		/// </summary>
		public static bool IsPrismDistance {
			get { return m_IsPrismDistance; }
			set { m_IsPrismDistance = value; }
		}
		#endregion private

		// これからの値

		// current Read Record Type TargetSetData.TargetRecordType
		private static TargetSetData.TargetRecordType ReadCurrentRecordType() {
			
			// Values other than 0, 1 and 2 leave type as Target1, so the record type is then read
			// from RecordType0.
			int selected = TargetSetReg.CurrentSelected;
			TargetSetData.TargetType type = TargetSetData.TargetType.Target1;

			// current selected
			switch (selected) {
				case 0:
					type = TargetSetData.TargetType.Target1;
					break;
				case 1:
					type = TargetSetData.TargetType.Target2;
					break;
				case 2:
					type = TargetSetData.TargetType.Target3;
					break;
			}

			return ReadRecordType(type);
		}
		/// <summary>
		/// Uses the same slot mapping as ReadCurrentRecordType, so the record type written here is
		/// the one ReadCurrent reads back.
		/// </summary>
		private static void WriteCurrentRecordType(TargetSetData data) {
			int selected = TargetSetReg.CurrentSelected;
			TargetSetData.TargetType type = TargetSetData.TargetType.Target1;

			// current selected
			switch (selected) {
				case 0:
					type = TargetSetData.TargetType.Target1;
					break;
				case 1:
					type = TargetSetData.TargetType.Target2;
					break;
				case 2:
					type = TargetSetData.TargetType.Target3;
					break;
			}

			TargetSetReg.WriteRecordType(type, data.RecordType);

		}

		private static TargetSetData ReadHead() {
			TargetSetData data = new TargetSetData();
			// Read(0) defaults the count to 1, so the clamp below applies only to a stored
			// negative value; this keeps the head usable as the fallback in ReadCurrent and as the
			// first element of ReadList.
			data = Read(0);
			if (data.AverageCount < 0) {
				data.AverageCount = 1;
			}
			data.RecordType = ReadCurrentRecordType();
			return data;
		}

		// その他
		// 関数

		private static string GetValueName(int index) {
			// Example on a backslash-separated platform: index 3 gives Settings\Measure\Target03,
			// while 100 or more gives three digits.
			string name = Path.Combine(m_RegRoot, m_RegKey);
			name += index.ToString("00");
			return name;
		}

	}
}
