/*
 * Keeps a Distance value and the two texts of a BaseComboTextParent in step. Text is shown and may
 * carry a unit, while NoUnitText holds only the number used for checking and parsing. The
 * constructor builds a CheckInputData, configures it in InitializePrm and registers it with the
 * parent; Min, Max, Null, UnitDistance and WarningMessage write through to it. Setting Data
 * formats the value into both texts. Reading Data first validates while the parent has focus,
 * restoring NoUnitTextBack on failure, and then parses NoUnitText. With Type set to Milli the
 * value is shown in millimetres: it is multiplied by 1000 for display and divided by 1000 on read,
 * the limits are scaled and rounding is to 1.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
    /// <summary>距離コントロール用ツール</summary>
    internal class ToolDistance {
        //--------------------------- フィールド　--------------------------//
        private Distance m_Data = (Distance)0.0;

        private CheckInputData m_Check;
        private BaseComboTextParent m_Parent;
        /// <summary>
        /// These are the default limits. InitializePrm copies them to m_Check unscaled, and only
        /// the Type setter multiplies them by 1000 for Milli.
        /// </summary>
        private double m_Min = -99999.99;
        private double m_Max = 99999.99;
        private bool m_Null = false;
        private bool m_Unit = true;
        private string m_UnitString = String.Empty;
        private DistanceType m_Type;
        /// <summary>
        /// InitializePrm replaces this with ConstantData.DistanceCoordinateRound during
        /// construction, so this initial value is not the one in use.
        /// </summary>
        private double m_RoundDecimal = 0.001;
        private Distance m_Default = Distance.DataEmpty;

        //--------------------------- メソッド　----------------------------//
        /// <summary>
        /// 距離コントロール用ツールを作成
        /// </summary>
        /// <param name="parent"></param>
        public ToolDistance(BaseComboTextParent parent) {
            // m_Check and m_Parent must both exist before InitializePrm, which writes to the first
            // and registers it with the second.
            m_Check = new CheckInputData();

            m_Parent = parent;

            //----- パラメータ初期化
            InitializePrm();
        }

        /// <summary>距離データ</summary>
        public Distance Data {
            set {
                m_Data = value;
                // Setting Data rewrites both parent texts at once and discards anything typed.
                ToString(m_Data);
            }
            get {
                // Reading has side effects: while the parent has focus, invalid text is replaced
                // by the saved value before parsing.
                CheckDataOnFocus();

                Distance tempData = Parse(m_Parent.NoUnitText);
                // In Milli mode the text is in millimetres: "1500" parses to 1500, which is
                // divided down to 1.5.
                if (Type == DistanceType.Milli)
                    tempData = tempData / (Distance)1000.0;

                m_Data = tempData;

                return m_Data;
            }
        }

        /// <summary>フォーカス移動時のデータチェック　文字入力して距離コントロールからフォーカスが外れた時もチェックする</summary>
        private void CheckDataOnFocus() {
            //フォーカスが外れている
            if (!m_Parent.Focused) return;

            //入力データ不正の場合はデータを戻してからフォーカスを戻す
            OnCheckValidatingCancel();
        }

        /// <summary>文字列を後処理して変換</summary>
        private Distance Parse(string input) {
            Distance data = Distance.DataEmpty;

            if (input == String.Empty) {
                data = Distance.DataEmpty;
            }
            else {
                try {
                    // Any failure from Distance.Parse is caught and gives DataEmpty, the same
                    // result as empty input, so bad text does not throw here.
                    data = Distance.Parse(input, UnitDistanceEx);
                }
                catch {
                    data = Distance.DataEmpty;
                }
            }
            return data;
        }

        /// <summary>最小値</summary>
        public double Min {
            set {
                // The Type setter scales m_Check's limits from these values, so for Milli set Min
                // and Max before Type. If they are set afterwards, m_Check gets the unscaled
                // value.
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
                m_Unit = value;
            }
            get {
                return m_Unit;
            }
        }

        /// <summary>単位を任意の文字列に変更</summary>
        public string UnitString {
            set {
                m_UnitString = value;

                // A non-empty custom unit turns off the built-in unit. Clearing it again leaves
                // Unit false until it is set back.
                if (value != String.Empty) {
                    m_Unit = false;
                }
            }
            get {
                return m_UnitString;
            }
        }

        /// <summary>距離,ミリ</summary>
        public DistanceType Type {
            set {
                m_Type = value;
                if (m_Type == DistanceType.Milli) {
                    // Milli rounds to whole millimetres and multiplies the limits by 1000, so
                    // 99999.99 becomes 99999990. Other types take the standard rounding and
                    // unscaled limits.
                    this.RoundDecimal = 1;
                    m_Check.Min = Min * 1000;
                    m_Check.Max = Max * 1000;
                }
                else {
                    this.RoundDecimal = ConstantData.DistanceCoordinateRound;
                    m_Check.Min = Min;
                    m_Check.Max = Max;
                }
            }
            get {
                return m_Type;
            }
        }

        public bool MinMaxNoConvert {
            set { m_Check.MinMaxNoConvert = value; }
            get { return m_Check.MinMaxNoConvert; }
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
        internal Distance Default {
            set { m_Default = value; }
            get { return m_Default; }
        }

        //単位
        internal DistanceUnit UnitDistance {
            set { m_Check.UnitDistance = value; }
            get { return m_Check.UnitDistance; }
        }

        //単位(Ex)
        internal DistanceUnit UnitDistanceEx {
            get {
                if (Type == DistanceType.Milli || Type == DistanceType.NoUnit)
                    return DistanceUnit.Meter;  //計算しても比率で計算されるので単位はmかftのどちらかでよい
                else
                    return UnitDistance;
            }
        }

        //単位(Ex)
        internal bool UnitEx {
            get {
                // Milli never asks RoundEx for the built-in unit; instead UnitStringEx appends
                // "mm", overriding any UnitString.
                if (Type == DistanceType.Milli)
                    return false;
                else
                    return Unit;
            }
        }

        //単位(Ex)
        internal string UnitStringEx {
            get {
                if (Type == DistanceType.Milli)
                    return "mm";
                else
                    return UnitString;
            }
        }

        internal bool WarningMessage {
            set { m_Check.WarningMessage = value; }
            get { return m_Check.WarningMessage; }
        }

        //------------------------------------------------------------//

        /// <summary>
        /// フォーカスが来た処理
        /// </summary>
        public void OnGetFocus() {
            // On focus the field shows the bare number from NoUnitText, passed through
            // NumberDecimalSeparator.ReplaceToPeriod, so the unit is not part of the edit.
            m_Parent.Text = NumberDecimalSeparator.ReplaceToPeriod(m_Parent.NoUnitText);
        }

        /// <summary>
        /// 文字列を作成(単位付き)
        /// </summary>
        public void OnCreateString() {
            //文字列の後処理して表示
            //フォーカスがはずれたら表示する値も丸め後の値を表示する。
            //内部値に戻すと丸め込みで誤差が発生するので文字に直接丸め込み
            string input = m_Parent.NoUnitText;

            // The typed text is rounded as text rather than parsed and reformatted. Text gets the
            // built-in unit when UnitEx is true; NoUnitText never does.
            m_Parent.Text = RoundEx.ToString(input, UnitDistanceEx, RoundDecimal, UnitEx);
            m_Parent.NoUnitText = RoundEx.ToString(input, UnitDistanceEx, RoundDecimal, false);
            AddUnitString();
        }

        /// <summary>
        /// 人が見る形で表示下
        /// </summary>
        private void AddUnitString() {
            //単位文字列を追加

            if (m_Parent.NoUnitText != String.Empty && UnitStringEx != String.Empty) {
                //単位以外の文字列を記憶
                string input = m_Parent.NoUnitText;

                //ビューの文字列を作成
                m_Parent.Text = m_Parent.NoUnitText;
                // Text is rebuilt from the bare number, so a suffix replaces the built-in unit:
                // NoUnitText "1500" in Milli mode shows as "1500 mm".
                m_Parent.Text += " ";
                m_Parent.Text += UnitStringEx;

                //単位を除いた文字列を復帰
                m_Parent.NoUnitText = input;
            }
        }

        /// <summary>入力した距離が正しいか否か検査する</summary>
        public bool OnCheckInputData() {
            return m_Check.CheckData(m_Parent.NoUnitText, RoundDecimal);
        }

        /// <summary>
        /// 必要に応じてメッセージを処理して入力チェック
        /// </summary>
        public void OnCheckValidatingCancel() {
            // The parent's warning-message state is saved before the check and restored after it.
            m_Parent.SaveWarningMessage();
            if (!m_Check.CheckData(m_Parent.NoUnitText, this.RoundDecimal)) {
                // When the check fails, both texts are rebuilt from NoUnitTextBack with the
                // current rounding and unit rule.
                m_Parent.Text = RoundEx.ToString(m_Parent.NoUnitTextBack, UnitDistanceEx, RoundDecimal, UnitEx);
                m_Parent.NoUnitText = RoundEx.ToString(m_Parent.NoUnitTextBack, UnitDistanceEx, RoundDecimal, false);
            }
            m_Parent.RecoverWarningMessage();
        }

        ///<summary>パラメータ初期化</summary>
        internal void InitializePrm() {
            //コントロールの値を変更してからCheckInputDataの設定
            m_Check.UnitDistance = ConstantData.DistanceUnit;
            // Sets up the check for distance input in ConstantData.DistanceUnit with the current
            // limits and null rule, and then applies the standard rounding.
            m_Check.InputMode = InputMode.DISTANCE;
            m_Check.Max = Max;
            m_Check.Min = Min;
            m_Check.Null = this.Null;
            RoundDecimal = ConstantData.DistanceCoordinateRound;

            //入力チェックオブジェクトのパラメータを親に登録
            m_Parent.InitCheckDataInstance(m_Check);
        }

        /// <summary>
        /// 入力値を文字列に直して表示
        /// </summary>
        /// <param name="input"></param>
        internal void ToString(Distance input) {
            // In Milli mode 1.5 becomes 1500 before rounding to whole millimetres, and it is shown
            // as "1500 mm".
            Distance tempData = input;
            if (Type == DistanceType.Milli)
                tempData = input * (Distance)1000.0;

            //丸め込んだ値を文字列に変換
            string temp = RoundEx.ToString(tempData, UnitDistanceEx, this.RoundDecimal, UnitEx);

            //距離文字列専用後処理
            if (UnitStringEx != String.Empty) {
                temp += " ";
                temp += UnitStringEx;
            }

            m_Parent.Text = temp;
            m_Parent.NoUnitText = RoundEx.ToString(tempData, UnitDistanceEx, RoundDecimal, false);
        }

        ///<summary>データを取得</summary>
        ///<returns>距離データ</returns>
        internal Distance GetData() {
            // Returns the last stored or read value without reading the text or validating it,
            // unlike the Data getter.
            return m_Data;
        }

        ///<summary>距離の単位形態</summary>
        public enum DistanceType {
            ///<summary>通常</summary>
            Default,
            ///<summary>桁数単位mm</summary>
            Milli,
            ///<summary>単位なし</summary>
            NoUnit
        }
    }
}
