/*
 * Keeps an int and the two texts of a BaseComboTextParent in step, with no unit conversion and no
 * rounding of the text. The constructor builds a CheckInputData, sets it up and registers it with
 * the parent; Min, Max and Null write through to it. Setting Data writes the number to NoUnitText,
 * and the number followed by UnitString to Text. Reading Data validates while the parent is
 * focused and then parses NoUnitText.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
    /// <summary>整数情報コントロール用ツール</summary>
    internal class ToolInt {
        //--------------------------- フィールド　--------------------------//
        private int m_Data;

        private CheckInputData m_Check;
        private BaseComboTextParent m_Parent;

        private int m_Min = -99999;
        private int m_Max = 99999;
        private bool m_Null = false;
        private string m_UintString = String.Empty;
        /// <summary>
        /// A step of 1 is passed to every CheckData call, and InitializePrm resets it to 1.
        /// </summary>
        private double m_RoundDecimal = 1;
        private int m_Default = 0;

        //--------------------------- メソッド　----------------------------//
        /// <summary>
        /// 整数情報用ツールを作成
        /// </summary>
        /// <param name="parent"></param>
        public ToolInt(BaseComboTextParent parent) {
            // m_Check and m_Parent must both be set before InitializePrm uses them.
            m_Check = new CheckInputData();

            m_Parent = parent;

            //----- パラメータ初期化
            InitializePrm();
        }

        /// <summary>整数情報</summary>
        public int Data {
            set {
                m_Data = value;
                ToString(m_Data);
            }
            get {
                CheckDataOnFocus();

                // Reading has side effects: while the parent is focused, invalid text is first
                // replaced by NoUnitTextBack.
                m_Data = Parse(m_Parent.NoUnitText);

                return m_Data;
            }
        }

        /// <summary>フォーカス移動時のデータチェック　文字入力して整数情報コントロールからフォーカスが外れた時もチェックする</summary>
        private void CheckDataOnFocus() {
            //フォーカスが外れている
            if (!m_Parent.Focused) return;

            //入力データ不正の場合はデータを戻してからフォーカスを戻す
            OnCheckValidatingCancel();
        }

        /// <summary>文字列を後処理して変換</summary>
        private int Parse(string input) {
            int data = 0;

            if (input == string.Empty) {
                data = 0;
            }
            else {
                // The text is parsed as a double and cast, which truncates toward zero: "12.7"
                // gives 12 and "-3.9" gives -3. Nothing here catches errors, so text that
                // double.Parse cannot read throws out of Data. Empty text gives 0.
                data = (int)double.Parse(input);
            }
            return data;
        }

        /// <summary>文字列を後処理して変換</summary>
        private void ToString(int input) {
            string temp = input.ToString();

            //文字列専用後処理
            if (m_UintString != String.Empty) {
                // A value of 5 with UnitString "pcs" gives Text "5 pcs" and NoUnitText "5".
                temp += " ";
                temp += m_UintString;
            }

            m_Parent.Text = temp;
            m_Parent.NoUnitText = input.ToString();
        }

        /// <summary>最小値</summary>
        public int Min {
            set {
                m_Check.Min = value;
                m_Min = value;
            }
            get {
                return m_Min;
            }
        }

        /// <summary>最大値</summary>
        public int Max {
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

        /// <summary>単位</summary>
        public string UnitString {
            set {
                // Changing the unit does not redraw; it takes effect at the next Data set or
                // OnCreateString.
                m_UintString = value;
            }
            get {
                return m_UintString;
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

        //入力データのデフォルト値
        internal int Default {
            set { m_Default = value; }
            get { return m_Default; }
        }

        //------------------------------------------------------------//

        /// <summary>
        /// フォーカスが来た処理
        /// </summary>
        public void OnGetFocus() {
            // The bare number is shown as it stands, with no decimal-separator replacement.
            m_Parent.Text = m_Parent.NoUnitText;
        }

        /// <summary>
        /// 文字列を作成(単位付き)
        /// </summary>
        public void OnCreateString() {
            //文字列の後処理して表示
            //フォーカスがはずれたら表示する値も丸め後の値を表示する。
            string input = m_Parent.Text;

            // Both texts take the edited Text as it stands, with no rounding, and AddUnitString
            // then appends the unit to Text.
            m_Parent.Text = input;
            m_Parent.NoUnitText = input;
            AddUnitString();
        }

        /// <summary>
        /// 人が見る形で表示下
        /// </summary>
        private void AddUnitString() {
            //単位文字列を追加

            if (m_Parent.NoUnitText != String.Empty && m_UintString != String.Empty) {
                //単位以外の文字列を記憶
                string input = m_Parent.NoUnitText;

                m_Parent.Text = m_Parent.NoUnitText;
                m_Parent.Text += " ";
                m_Parent.Text += m_UintString;

                //単位を除いた文字列を復帰
                m_Parent.NoUnitText = input;
            }
        }

        /// <summary>入力した整数情報が正しいか否か検査する</summary>
        public bool OnCheckInputData() {
            return m_Check.CheckData(m_Parent.NoUnitText, m_RoundDecimal);
        }

        /// <summary>
        /// 必要に応じてメッセージを処理して入力チェック
        /// </summary>
        public void OnCheckValidatingCancel() {
            m_Parent.SaveWarningMessage();
            if (!m_Check.CheckData(m_Parent.NoUnitText, m_RoundDecimal)) {
                // When the check fails, both texts revert to NoUnitTextBack verbatim, and Text
                // gets no unit here.
                m_Parent.Text = m_Parent.NoUnitTextBack;
                m_Parent.NoUnitText = m_Parent.NoUnitTextBack;
            }
            m_Parent.RecoverWarningMessage();
        }

        ///<summary>パラメータ初期化</summary>
        internal void InitializePrm() {
            //コントロールの値を変更してからCheckInputDataの設定
            m_Check.UnitDistance = DistanceUnit.Meter;
            // The check object is given Meter and InputMode.DISTANCE, and the limits and null rule
            // are copied from the fields.
            m_Check.InputMode = InputMode.DISTANCE;
            m_Check.Max = Max;
            m_Check.Min = Min;
            m_Check.Null = Null;

            //表示切り捨て値
            m_RoundDecimal = 1;

            //入力チェックオブジェクトのパラメータを親に登録
            m_Parent.InitCheckDataInstance(m_Check);
        }
    }
}
