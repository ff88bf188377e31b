/*
 * Lets a combo/text parent control enter an angle. It formats an Angle into the parent's Text and
 * NoUnitText using the rounding setting. When Data is read, it parses NoUnitText back into an
 * Angle. A private CheckInputData carries the unit, range and null rules: the constructor fills it
 * through InitializePrm and passes it to the parent, and the Min, Max and Null setters write into
 * it too. Reading Data while the parent has focus first validates the text, restoring the parent's
 * NoUnitTextBack if it fails. OnGetFocus and OnCreateString switch the displayed text between the
 * bare number and the rounded form.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
    /// <summary>角度コントロール用ツール</summary>
    internal class ToolAngle {
        //--------------------------- フィールド　--------------------------//
        private Angle m_Data = (Angle)0.0;

        /// <summary>
        /// The instance InitializePrm passes to the parent, so setters here change the rules the
        /// parent was given.
        /// </summary>
        private CheckInputData m_Check;
        private BaseComboTextParent m_Parent;
        /// <summary>
        /// m_Min, m_Max and m_Null mirror values written into m_Check, and their getters return
        /// these copies: 0 to 360 and not nullable until set.
        /// </summary>
        private double m_Min = 0;
        private double m_Max = 360;
        private bool m_Null = false;
        /// <summary>
        /// Replaced by ConstantData.AngleRound inside the constructor, so this 1 is never seen
        /// through RoundDecimal.
        /// </summary>
        private double m_RoundDecimal = 1;
        private double m_Default = Angle.DataEmpty;

        //--------------------------- メソッド　----------------------------//
        /// <summary>
        /// 角度コントロール用ツールを作成
        /// </summary>
        /// <param name="parent"></param>
        public ToolAngle(BaseComboTextParent parent) {
            // Both fields must be set before InitializePrm, which writes into m_Check and passes
            // it to m_Parent.
            m_Check = new CheckInputData();

            m_Parent = parent;

            //----- パラメータ初期化
            InitializePrm();
        }

        /// <summary>角度データ</summary>
        public Angle Data {
            set {
                // Setting writes both display strings at once, so the control shows the rounded
                // value.
                m_Data = value;
                ToString(m_Data);
            }
            get {
                // Validation runs first because it may replace NoUnitText with the backup. m_Data
                // is then overwritten by parsing the rounded text, so the getter returns what the
                // control shows rather than the exact value last set.
                CheckDataOnFocus();
                m_Data = Parse(m_Parent.NoUnitText);
                return m_Data;
            }
        }

        /// <summary>フォーカス移動時のデータチェック　文字入力して角度コントロールからフォーカスが外れた時もチェックする</summary>
        private void CheckDataOnFocus() {
            //フォーカスが外れている
            if (!m_Parent.Focused) return;

            //入力データ不正の場合はデータを戻してからフォーカスを戻す
            OnCheckValidatingCancel();
        }

        /// <summary>文字列を後処理して変換</summary>
        private Angle Parse(string input) {
            Angle data = Angle.DataEmpty;

            if (input == string.Empty) {
                data = Angle.DataEmpty;
            }
            else {
                // Any exception from Angle.Parse yields DataEmpty, the same result as empty text,
                // so a caller cannot tell blank input from unparseable input.
                try {
                    data = Angle.Parse(input, m_Check.UnitAngle);
                }
                catch {
                    data = Angle.DataEmpty;
                }
            }
            return data;
        }

        /// <summary>文字列を後処理して変換</summary>
        private void ToString(Angle input) {
            // Text gets the with-unit form (flag true) and NoUnitText the plain form (flag false),
            // both rounded with m_RoundDecimal in the current unit.
            m_Parent.Text = RoundEx.ToString(input, m_Check.UnitAngle, m_RoundDecimal, true);
            m_Parent.NoUnitText = RoundEx.ToString(input, m_Check.UnitAngle, m_RoundDecimal, false);
        }

        /// <summary>最小値</summary>
        public double Min {
            set {
                // Min, Max and Null setters write both m_Check and the mirror field, so the check
                // and the getter agree.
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
        internal double Default {
            set { m_Default = value; }
            get { return m_Default; }
        }

        //単位
        internal AngleUnit UnitAngle {
            // No mirror field: the unit lives only in m_Check, so Parse and ToString use a new
            // unit immediately.
            set { m_Check.UnitAngle = value; }
            get { return m_Check.UnitAngle; }
        }

        /// <summary>
        /// フォーカスが来た処理
        /// </summary>
        public void OnGetFocus() {
            // On focus the unit is dropped: Text becomes NoUnitText passed through
            // NumberDecimalSeparator.ReplaceToPeriod, so the user edits the bare number.
            m_Parent.Text = NumberDecimalSeparator.ReplaceToPeriod(m_Parent.NoUnitText);
        }

        /// <summary>
        /// 文字列を作成(単位付き)
        /// </summary>
        public void OnCreateString() {
            //文字列の後処理して表示
            //フォーカスがはずれたら表示する値も丸め後の値を表示する。
            string input = m_Parent.NoUnitText;

            // Uses the string overload of RoundEx.ToString, so the typed text is rounded without
            // first being parsed into an Angle.
            m_Parent.Text = RoundEx.ToString(input, m_Check.UnitAngle, m_RoundDecimal, true);
            m_Parent.NoUnitText = RoundEx.ToString(input, m_Check.UnitAngle, m_RoundDecimal, false);
        }

        /// <summary>入力した角度が正しいか否か検査する</summary>
        public bool OnCheckInputData() {
            // Only reports the result; unlike OnCheckValidatingCancel, it leaves the text as typed
            // when the check fails.
            return m_Check.CheckData(m_Parent.NoUnitText, this.RoundDecimal);
        }

        /// <summary>
        /// 必要に応じてメッセージを処理して入力チェック
        /// </summary>
        public void OnCheckValidatingCancel() {
            // SaveWarningMessage and RecoverWarningMessage bracket the check; keep them paired if
            // steps are added between them.
            m_Parent.SaveWarningMessage();
            if (!m_Check.CheckData(m_Parent.NoUnitText, this.RoundDecimal)) {
                // On failure both strings are rebuilt from NoUnitTextBack, so the invalid entry is
                // discarded.
                m_Parent.Text = RoundEx.ToString(m_Parent.NoUnitTextBack, m_Check.UnitAngle, this.RoundDecimal, true);
                m_Parent.NoUnitText = RoundEx.ToString(m_Parent.NoUnitTextBack, m_Check.UnitAngle, this.RoundDecimal, false);
            }
            m_Parent.RecoverWarningMessage();
        }

        ///<summary>パラメータ初期化</summary>
        internal void InitializePrm() {
            //コントロールの値を変更してからCheckInputDataの設定
            m_Check.UnitAngle = ConstantData.AngleUnit;
            m_Check.InputMode = InputMode.ANGLE;
            // Calling this again keeps Min, Max and Null as set, but resets the unit and
            // RoundDecimal to the ConstantData values.
            m_Check.Max = Max;
            m_Check.Min = Min;
            m_Check.Null = this.Null;
            m_RoundDecimal = ConstantData.AngleRound;

            //入力チェックオブジェクトのパラメータを親に登録
            m_Parent.InitCheckDataInstance(m_Check);
        }
    }
}
