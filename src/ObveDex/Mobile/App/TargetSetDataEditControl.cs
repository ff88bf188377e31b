/*
 * Binds one TargetSetData record to a fixed group of combo boxes and moves values in both
 * directions. Initialize must run first: it fills the target, accuracy and record-type item lists,
 * loads each box's stacked history from keys under the Measure root, and then copies the record
 * into the boxes. Write later copies the boxes back into the held record and hands it to
 * TargetSetReg.Write. The target-kind list built during initialization also sets m_IsNonePrism,
 * which decides how index 1 is read back. In completed-data mode, m_AverageCount carries the
 * record's count past a read-only box that only shows 1.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using System.IO;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 観測編集設定クラスのコントロールタイルを設定できるクラスです。
    /// </summary>
    internal class TargetSetDataEditControl {
        #region メンバ変数
        /// <summary>
        /// 観測編集設定データを保持します。
        /// </summary>
        private TargetSetData m_TargetSetData;

        /// <summary>
        /// TSControl を保持します。
        /// </summary>
        private TSControl m_TSControl;

        /// <summary>
        /// 観測回数コントロールを保持します。
        /// </summary>
        private ComboBoxInt comboBox_Ave;

        /// <summary>
        /// 測定対象コントロールを保持します。
        /// </summary>
        private ComboBoxString comboBox_Target;

        /// <summary>
        /// 精度コントロールを保持します。
        /// </summary>
        private ComboBoxString comboBox_Accuracy;

        /// <summary>
        /// プリズム定数コントロールを保持します。
        /// </summary>
        private ComboBoxDistance comboBox_Prism;

        /// <summary>
        /// 目標高コントロールを保持します。
        /// </summary>
        private ComboBoxDistance comboBox_HT;

        /// <summary>
        /// 記録タイプコントロールを保持します。
        /// </summary>
        private ComboBoxString comboBox_RecordType;

        /// <summary>
        /// 観測編集画面時、機器が完成データを積んでいたらtrueを保持します。
        /// falseは積んでないです。
        /// </summary>
        private bool m_Mode;

        /// <summary>
        /// 観測回数のダミー数値を保持します。
        /// </summary>
        private int m_AverageCount = 1;

        /// <summary>
        /// 測定対象がノンプリズムならtrue、レフシートのみならfalseを保持します。
        /// </summary>
        private bool m_IsNonePrism = true;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 観測編集設定データ、TSControl、観測編集画面時、機器が完成データを積んでいたらtrue、
        /// 観測回数コントロール、測定対象コントロール、精度コントロール、
        /// プリズム定数コントロール、目標高コントロール、記録タイプコントロールのコンストラクタです。
        /// </summary>
        /// <param name="data">観測編集設定データ</param>
        /// <param name="tsControl">TSControl</param>
        /// <param name="mode">観測編集画面時、機器が完成データを積んでいたらtrue</param>
        /// <param name="comboBox_AverageCount">観測回数コントロール</param>
        /// <param name="comboBox_TargetKind">測定対象コントロール</param>
        /// <param name="comboBox_accuracy">精度コントロール</param>
        /// <param name="comboBox_PrismConst">プリズム定数コントロール</param>
        /// <param name="comboBox_ht">目標高コントロール</param>
        /// <param name="comboBox_recordType">記録タイプコントロール</param>
        public TargetSetDataEditControl(TargetSetData data, TSControl tsControl,
            bool mode, ComboBoxInt comboBox_AverageCount,
            ComboBoxString comboBox_TargetKind, ComboBoxString comboBox_accuracy, ComboBoxDistance comboBox_PrismConst,
            ComboBoxDistance comboBox_ht, ComboBoxString comboBox_recordType) {
            m_TargetSetData = data;
            m_TSControl = tsControl;
            // m_Mode governs the average-count handling in both copy directions and the read-only
            // state set in InitializeComboBox. It is separate from the mode argument of
            // Initialize, which only picks the stack keys.
            m_Mode = mode;
            
            comboBox_Ave = comboBox_AverageCount;
            comboBox_Target = comboBox_TargetKind;
            comboBox_Accuracy = comboBox_accuracy;
            comboBox_Prism = comboBox_PrismConst;
            // Prism constant rounding follows the same TargetSetReg.IsPrismDistance flag that
            // picks the _submm or _mm stack keys: 0.1 when it is true, 1 otherwise.
            comboBox_Prism.SetRoundDecimal(TargetSetReg.IsPrismDistance ? 0.1 : 1);
            comboBox_HT = comboBox_ht;
            // This box may be null; every use of comboBox_RecordType checks for null first, so a
            // caller without a record-type box skips that field entirely.
            comboBox_RecordType = comboBox_recordType;
        }
        #endregion

        /// <summary>
        /// TargetSetData を取得または設定をします。
        /// </summary>
        public TargetSetData TargetSetData {
            get {
                return m_TargetSetData;
            }
            set {
                // Replacing the record does not refresh the boxes, so DataToControlPrm is needed
                // to show it; Write copies into whichever record is held at that time.
                m_TargetSetData = value;
            }
        }

        /// <summary>
        /// コンボボックスを初期化し、観測編集設定データを反映します。 
        /// </summary>
        /// <param name="mode">観測編集画面時、機器が完成データを積んでいたらtrue</param>
        /// <param name="modeRecMode">記録画面の場合はtrue</param>
        public void Initialize(bool mode, bool modeRecMode) {
            // Order matters: the item lists must exist before DataToControlPrm sets SelectedIndex
            // values, and the stacked history is read before the record's values are assigned to
            // the boxes.
            InitializeComboBox(mode, modeRecMode);
            DataToControlPrm(m_TargetSetData);
        }

        /// <summary>
        /// 観測編集クラスへデータを書き込みます。
        /// </summary>
        /// <param name="index">観測編集クラスのインデックス</param>
        public void Write(int index) {
            ControlPrmToData(m_TargetSetData);
            TargetSetReg.Write(index, m_TargetSetData);
        }

        /// <summary>
        /// 観測編集のコントローラーの値をデータへ書き込みます。
        /// </summary>
        /// <param name="output">書き込むデータ</param>
        private void ControlPrmToData(TargetSetData output) {
            // In completed-data mode the box is read-only and shows 1, so the count saved earlier
            // in m_AverageCount is written back instead of the displayed value.
            if (!m_Mode) {
                output.AverageCount = comboBox_Ave.Data;
            }
            else {
                output.AverageCount = m_AverageCount;
            }

            // A disabled prism box leaves the record's existing PrismConst untouched.
            if (comboBox_Prism.Enabled == true) {
                output.PrismConst = comboBox_Prism.Data;
            }

            output.HeightTarget = comboBox_HT.Data;
            // The accuracy list holds Normal at index 0 and Accurate at 1, and
            // TargetSetReg.IntToAccuracy turns that index into the record's value.
            output.Accuracy = TargetSetReg.IntToAccuracy(comboBox_Accuracy.SelectedIndex);
            // m_IsNonePrism is true when the instrument offers non-prism without reflector sheet,
            // and false whenever the reflector-sheet bit is set, so index 1 means direct
            // reflection in the first case and reflector sheet in the second.
            if (m_IsNonePrism) {
                // Only this branch treats no selection (-1) as Unknown; in the reflector-sheet
                // branch -1 reaches default and is stored as Prism.
                if (-1 == comboBox_Target.SelectedIndex) {
                    output.TargetKind = MeasureTarget.Unknown;
                }
                else {
                    switch (comboBox_Target.SelectedIndex) {
                        case 0:
                        default:
                            output.TargetKind = MeasureTarget.Prism;
                            break;
                        case 1:
                            output.TargetKind = MeasureTarget.DirectReflection;
                            break;
                    }
                }
            }
            else {
                // Here -1 and any index above 1 both land on default and store Prism.
                switch (comboBox_Target.SelectedIndex) {
                    case 0:
                    default:
                        output.TargetKind = MeasureTarget.Prism;
                        break;
                    case 1:
                        output.TargetKind = MeasureTarget.RefSheet;
                        break;
                }
            }

            // 記録タイプ
            if (comboBox_RecordType != null) {
                // Three items means the Manual entry was added, so the index is cast straight to
                // TargetRecordType; this relies on the enum values following the item order
                // Manual, Check, Record.
                if (comboBox_RecordType.Items.Count == 3) {
                    output.RecordType = (TargetSetData.TargetRecordType)comboBox_RecordType.SelectedIndex;
                }
                else if (comboBox_RecordType.Items.Count == 2) {
                    // Two items means Manual was left out for the record screen, so index 0 is
                    // Check and 1 is Record; -1 falls to default and stores Check.
                    switch (comboBox_RecordType.SelectedIndex) {
                        case 0:
                        default:
                            output.RecordType = TargetSetData.TargetRecordType.Check;
                            break;
                        case 1:
                            output.RecordType = TargetSetData.TargetRecordType.Record;
                            break;
                    }
                }
            }

            // Stacks are written after the record is filled; the average stack is always written,
            // the prism stack only when that box is editable.
            comboBox_Ave.WriteStack();
            if (comboBox_Prism.ReadOnly == false) {
                comboBox_Prism.WriteStack();
            }
        }

        /// <summary>
        /// 指定されたキー名からデータが格納されているフルパスのを取得をします。 
        /// </summary>
        /// <param name="keyName">指定したキー名</param>
        /// <returns>フルパス</returns>
        private static string GetRegKey(string keyName) {
            // Example: keyName Average1 joins to Measure, the platform path separator and
            // Average1, giving Measure\Average1 on Windows.
            return Path.Combine(m_Root, keyName);
        }

        #region static プロパティ
        internal static string StackAverage1 {
            get {
                return TargetSetDataEditControl.GetRegKey("Average1");
            }
        }

        /// <summary>
        /// Set 2 is read when Initialize gets mode true, set 1 when false; both average keys are
        /// internal, so the rest of the assembly can reach them.
        /// </summary>
        internal static string StackAverage2 {
            get {
                return TargetSetDataEditControl.GetRegKey("Average2");
            }
        }

        private static string StackPrismConst1 {
            get {
                // Example: IsPrismDistance true gives Measure\PrismConst1_submm, false gives
                // Measure\PrismConst1_mm, so history kept at 0.1 and at 1 rounding stays apart.
                return TargetSetDataEditControl.GetRegKey(TargetSetReg.IsPrismDistance ? "PrismConst1_submm" : "PrismConst1_mm");
            }
        }

        private static string StackPrismConst2 {
            get {
                return TargetSetDataEditControl.GetRegKey(TargetSetReg.IsPrismDistance ? "PrismConst2_submm" : "PrismConst2_mm");
            }
        }

        private static string StackTemperatureConst {
            get {
                return TargetSetDataEditControl.GetRegKey("Temperature");
            }
        }

        private static string StackPressureConst {
            get {
                return TargetSetDataEditControl.GetRegKey("Pressure");
            }
        }

        /// <summary>
        /// フォルダのパスを返します。
        /// </summary>
        public static string RegRoot {
            get {
                return m_Root;
            }
        }
        #endregion

        /// <summary>
        /// コンボボックスを初期化します。
        /// </summary>
        /// <param name="mode">観測編集画面時、機器が完成データを積んでいたらtrue</param>
        /// <param name="modeRecMode">記録画面の場合はtrue</param>
        private void InitializeComboBox(bool mode, bool modeRecMode) {
            // SelectableEDMTarget is a bit set from the connected instrument's information; each
            // supported target adds one item in the fixed order prism, non-prism, reflector sheet.
            TSControl.SelectableEDMTargetBit target = m_TSControl.InstInformation.SelectableEDMTarget;
            TSControl.SelectableEDMTargetBit prism = TSControl.SelectableEDMTargetBit.Prism;
            TSControl.SelectableEDMTargetBit nonePrism = TSControl.SelectableEDMTargetBit.NonePrism;
            TSControl.SelectableEDMTargetBit reflectorSheet = TSControl.SelectableEDMTargetBit.ReflectorSheet;

            ComboBox combo = comboBox_Target;

            // Clearing first keeps repeated initialization from duplicating items.
            combo.Items.Clear();
            if ((target & prism) != TSControl.SelectableEDMTargetBit.None) {
                combo.Items.Add(TargetSetData.Target_Prism);
            }
            // If neither the non-prism nor the reflector-sheet bit is set, m_IsNonePrism keeps its
            // previous value, initially true.
            if ((target & nonePrism) != TSControl.SelectableEDMTargetBit.None) {
                combo.Items.Add(TargetSetData.Target_NonePrism);
                m_IsNonePrism = true;
            }
            if ((target & reflectorSheet) != TSControl.SelectableEDMTargetBit.None) {
                combo.Items.Add(TargetSetData.Target_RefSheet);
                m_IsNonePrism = false;
            }

            combo = comboBox_Accuracy;
            combo.Items.Clear();
            combo.Items.Add(TargetSetData.Accuracy_Normal);
            combo.Items.Add(TargetSetData.Accuracy_Accurate);

            // Manual appears only outside the record screen, giving three items instead of two;
            // ControlPrmToData and DataToControlPrm use that item count to tell the layouts apart.
            combo = comboBox_RecordType;
            if (combo != null) {
                combo.Items.Clear();
                if (!modeRecMode) {
                    combo.Items.Add(TargetSetData.RecordType_Manual);
                }
                combo.Items.Add(TargetSetData.RecordType_Check);
                combo.Items.Add(TargetSetData.RecordType_Record);
            }

            // スタックデータ
            if (mode == false) {
                // The mode argument, not m_Mode, picks stack set 1 or 2 for the average count and
                // prism constant.
                comboBox_Ave.ReadStack(TargetSetDataEditControl.StackAverage1, 1);
                comboBox_Prism.ReadStack(TargetSetDataEditControl.StackPrismConst1, 0);
            }
            else {
                comboBox_Ave.ReadStack(TargetSetDataEditControl.StackAverage2, 1);
                comboBox_Prism.ReadStack(TargetSetDataEditControl.StackPrismConst2, 0);
            }

            comboBox_HT.ReadStack_Height(0);

            // Only the average box is locked in completed-data mode; DataToControlPrm then shows 1
            // in it and keeps the real count in m_AverageCount.
            if (m_Mode) {
                comboBox_Ave.ReadOnly = true;

            }
        }

        /// <summary>
        /// 指定されたの観測編集データを各種定数コントローラーへ書き込みます。
        /// </summary>
        /// <param name="data">観測編集データ</param>
        public void DataToControlPrm(TargetSetData data) {
            if (!m_Mode) {
                // A negative count is rewritten to 1 in the record itself before display, e.g. -3
                // becomes 1; zero is kept.
                if (data.AverageCount < 0) {
                    data.AverageCount = 1;
                }
                comboBox_Ave.Data = data.AverageCount;
            }
            else {
                comboBox_Ave.Data = 1;
                m_AverageCount = data.AverageCount;
            }
            comboBox_Prism.Data = data.PrismConst;
            comboBox_HT.Data = data.HeightTarget;
            comboBox_Accuracy.SelectedIndex = TargetSetReg.AccuracyToInt(data.Accuracy);
            DataToTargetTypePrm(data);

            // 記録モード
            if (comboBox_RecordType != null) {
                if (comboBox_RecordType.Items.Count == 3) {
                    // Same direct cast as ControlPrmToData's three-item case, in reverse.
                    comboBox_RecordType.SelectedIndex = (int)data.RecordType;
                }
                else if (comboBox_RecordType.Items.Count == 2) {
                    // With two items, Manual and Check both show as index 0, so a Manual record
                    // saved from this layout comes back as Check; any other value leaves the
                    // selection as it was.
                    switch (data.RecordType) {
                        case TargetSetData.TargetRecordType.Manual:
                        case TargetSetData.TargetRecordType.Check:
                            comboBox_RecordType.SelectedIndex = 0;
                            break;
                        case TargetSetData.TargetRecordType.Record:
                            comboBox_RecordType.SelectedIndex = 1;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたデータを測定対象コントローラーへ書き込みます。
        /// </summary>
        /// <param name="data">指定したデータ</param>
        private void DataToTargetTypePrm(TargetSetData data) {
            // A kind mapped to 0 selects the first item and any other value the second, but only
            // if the list is long enough; with one item, a non-zero kind leaves the selection
            // unchanged.
            int value = TargetSetReg.TargetKindToInt(data.TargetKind);
            switch (value) {
                case 0:
                    if (comboBox_Target.Items.Count >= 1) {
                        comboBox_Target.SelectedIndex = 0;
                    }
                    break;
                default:
                    if (comboBox_Target.Items.Count >= 2) {
                        comboBox_Target.SelectedIndex = 1;
                    }
                    break;
            }
        }

        #region フィールド
        /// <summary>
        /// レジストリアパス
        /// </summary>
        private static string m_Root = "Measure";
        #endregion
    }
}
