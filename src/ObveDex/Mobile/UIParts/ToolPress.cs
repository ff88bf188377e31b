/*
 * Links a Pressure value to a parent combo/text control and keeps one CheckInputData checker in
 * step with the limits, null allowance and unit. The constructor creates the checker, and
 * InitializePrm configures it and registers it with the parent, so both use the same instance.
 * Setting Data writes the parent's Text (unit shown only when Unit is true) and NoUnitText (never
 * with unit). Reading Data first re-validates while the parent has focus, then parses NoUnitText.
 * The parent's focus, leave and validation handling call OnGetFocus, OnCreateString and
 * OnCheckValidatingCancel to switch between the editable number and the rounded display.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
    /// <summary>気圧コントロール用ツール</summary>
    internal class ToolPress {
        //--------------------------- フィールド　--------------------------//
        private ObveDex.Mobile.Common.Pressure m_Data = (ObveDex.Mobile.Common.Pressure)0.0;

        /// <summary>
        /// Min, Max and Null write through to this checker as well as to their own fields, so the
        /// parent's checks use the same limits the getters report.
        /// </summary>
        private CheckInputData m_Check;
        private BaseComboTextParent m_Parent;
        /// <summary>
        /// Default limits 533 to 1332 apply in whatever unit the check object is set to.
        /// </summary>
        private double m_Min = 533;
        private double m_Max = 1332;
        private bool m_Null = false;
        /// <summary>
        /// m_Unit only decides whether Text carries the unit; NoUnitText is always built without
        /// it.
        /// </summary>
        private bool m_Unit = true;
        /// <summary>
        /// Rounding step passed to both RoundEx.ToString and CheckData; UnitPressure and
        /// InitializePrm set it to 0.1 or 1.
        /// </summary>
        private double m_RoundDecimal = 1;
        /// <summary>
        /// Only stored and returned through Default.
        /// </summary>
        private ObveDex.Mobile.Common.Pressure m_Default = ObveDex.Mobile.Common.Pressure.DataEmpty;

        //--------------------------- メソッド　----------------------------//
        /// <summary>
        /// 気圧コントロール用ツールを作成
        /// </summary>
        /// <param name="parent"></param>
        public ToolPress(BaseComboTextParent parent) {
            // The checker must exist before InitializePrm, which sets it up and hands it to the
            // parent.
            m_Check = new CheckInputData();

            m_Parent = parent;

            //----- パラメータ初期化
            InitializePrm();
        }

        /// <summary>気圧データ</summary>
        public ObveDex.Mobile.Common.Pressure Data {
            set {
                m_Data = value;
                ToString(m_Data);
            }
            get {
                // Reading has a side effect: while the parent is focused, text that fails the
                // check is replaced from NoUnitTextBack before parsing.
                CheckDataOnFocus();
                // m_Data is overwritten from the current text, so a value set earlier is replaced
                // by whatever the parent now shows.
                m_Data = Parse(m_Parent.NoUnitText);
                return m_Data;
            }
        }

        /// <summary>フォーカス移動時のデータチェック　文字入力して気圧コントロールからフォーカスが外れた時もチェックする</summary>
        private void CheckDataOnFocus() {
            //フォーカスが外れている
            if (!m_Parent.Focused) return;

            //入力データ不正の場合はデータを戻してからフォーカスを戻す
            OnCheckValidatingCancel();
        }

        /// <summary>文字列を後処理して変換</summary>
        private ObveDex.Mobile.Common.Pressure Parse(string input) {
            ObveDex.Mobile.Common.Pressure data = ObveDex.Mobile.Common.Pressure.DataEmpty;

            // Empty text and any exception from Pressure.Parse both give DataEmpty, so bad input
            // reads as no data instead of throwing.
            if (input == string.Empty) {
                data = ObveDex.Mobile.Common.Pressure.DataEmpty;
            }
            else {
                try {
                    data = ObveDex.Mobile.Common.Pressure.Parse(input, m_Check.UnitPressure);
                }
                catch {
                    data = ObveDex.Mobile.Common.Pressure.DataEmpty;
                }
            }
            return data;
        }

        /// <summary>文字列を後処理して変換</summary>
        private void ToString(ObveDex.Mobile.Common.Pressure input) {
            // Both texts use the checker's current unit and m_RoundDecimal; only Text honours
            // m_Unit.
            m_Parent.Text = RoundEx.ToString(input,
                m_Check.UnitPressure, m_RoundDecimal, m_Unit);

            m_Parent.NoUnitText = RoundEx.ToString(input,
                m_Check.UnitPressure, m_RoundDecimal, false);
        }

        /// <summary>最小値</summary>
        public double Min {
            set {
                // The checker's limit changes at once; text already shown is not re-checked.
                m_Check.Min = value;
                m_Min = value;
            }
            get {
                return m_Min;
            }
        }

        /// <summary>最大値</summary>
        public double Max {
            set {
                m_Check.Max = value;
                m_Max = value;
            }
            get {
                return m_Max;
            }
        }

        /// <summary>ヌル</summary>
        public bool Null {
            set {
                m_Check.Null = value;
                m_Null = value;
            }
            get {
                return m_Null;
            }
        }

        /// <summary>true:単位有表示　false:単位無表示</summary>
        public bool Unit {
            set {
                // Only affects texts written later; the current Text is left as is.
                m_Unit = value;
            }
            get {
                return m_Unit;
            }
        }

        //表示切り捨て値
        internal double RoundDecimal {
            set {
                m_RoundDecimal = value;
            }
            get {
                return m_RoundDecimal;
            }
        }

        //デフォルト属性
        internal ObveDex.Mobile.Common.Pressure Default {
            set { m_Default = value; }
            get { return m_Default; }
        }

        //単位
        internal ObveDex.Mobile.Common.PressureUnit UnitPressure {
            set {
                m_Check.UnitPressure = value;
                // Inches of mercury are rounded to 0.1 and other units to whole numbers; the
                // getter also resets RoundDecimal, so reading the property changes it.
                RoundDecimal = (value == ObveDex.Mobile.Common.PressureUnit.InchHg) ? 0.1 : 1;
            }
            get {
                RoundDecimal = (m_Check.UnitPressure == ObveDex.Mobile.Common.PressureUnit.InchHg) ? 0.1 : 1;
                return m_Check.UnitPressure;
            }
        }

        /// <summary>
        /// フォーカスが来た処理
        /// </summary>
        public void OnGetFocus() {
            // On focus the unit is dropped, so the user edits the bare number taken from
            // NoUnitText.
            m_Parent.Text = ObveDex.Mobile.Common.NumberDecimalSeparator.ReplaceToPeriod(m_Parent.NoUnitText);
        }

        /// <summary>
        /// 文字列を作成(単位付き)
        /// </summary>
        public void OnCreateString() {
            //文字列の後処理して表示
            //フォーカスがはずれたら表示する値も丸め後の値を表示する。
            //内部値に戻すと丸め込みで誤差が発生するので文字に直接丸め込み
            string input = m_Parent.NoUnitText;

            // The typed string is rounded directly instead of going through a Pressure value, so
            // no conversion error is added to the displayed figure.
            m_Parent.Text = RoundEx.ToString(input,
                m_Check.UnitPressure, m_RoundDecimal, true);

            // The unit is always added first and only stripped afterwards when Unit is false, so
            // the unitless text comes from the same rounding.
            m_Parent.NoUnitText = RoundEx.ToString(input
                , m_Check.UnitPressure, m_RoundDecimal, false);

            if (m_Unit == false) {
                m_Parent.Text = m_Parent.NoUnitText;
            }
        }

        /// <summary>入力した気圧が正しいか否か検査する</summary>
        public bool OnCheckInputData() {
            // Checks only, with no revert and no warning-message handling.
            return m_Check.CheckData(m_Parent.NoUnitText, this.RoundDecimal);
        }

        /// <summary>
        /// 必要に応じてメッセージを処理して入力チェック
        /// </summary>
        public void OnCheckValidatingCancel() {
            // CheckData is wrapped by SaveWarningMessage and RecoverWarningMessage on the parent;
            // on failure both texts are rebuilt from NoUnitTextBack with the current unit and
            // rounding.
            m_Parent.SaveWarningMessage();
            if (!m_Check.CheckData(m_Parent.NoUnitText, this.RoundDecimal)) {
                m_Parent.Text = RoundEx.ToString(m_Parent.NoUnitTextBack,
                    m_Check.UnitPressure, this.RoundDecimal, Unit);
                m_Parent.NoUnitText = RoundEx.ToString(m_Parent.NoUnitTextBack,
                    m_Check.UnitPressure, this.RoundDecimal, false);
            }
            m_Parent.RecoverWarningMessage();
        }

        ///<summary>パラメータ初期化</summary>
        internal void InitializePrm() {
            //コントロールの値を変更してからCheckInputDataの設定
            m_Check.UnitPressure = ConstantData.PressureUnit;
            m_Check.InputMode = InputMode.PRESS;
            // Max, Min and Null copy the field values, so the defaults 533 and 1332 and a false
            // null flag reach the checker at construction.
            m_Check.Max = Max;
            m_Check.Min = Min;
            m_Check.Null = this.Null;
            // Rounding follows the default unit: 0.1 for inches of mercury, otherwise 1.
            m_RoundDecimal = (m_Check.UnitPressure == ObveDex.Mobile.Common.PressureUnit.InchHg) ? 0.1 : 1;

            //入力チェックオブジェクトのパラメータを親に登録
            m_Parent.InitCheckDataInstance(m_Check);
        }
    }
}
