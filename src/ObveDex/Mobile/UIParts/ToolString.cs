/*
 * Holds the input rules for a text control in a private CheckInputData. Null, StrPattern and
 * MaxLength read and write it directly, and its input mode is derived from TwoByte and CheckData.
 * The constructor passes it to the parent through InitializePrm, and OnCheckInputData runs
 * CheckString on the parent's Text.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
    /// <summary>文字列コントロール用ツール</summary>
    internal class ToolString {
        //--------------------------- フィールド　--------------------------//
        private CheckInputData m_Check;
        private BaseComboTextParent m_Parent;
        /// <summary>
        /// Defaults allow two-byte text with checking on, so a new instance starts in STRING_2BYTE
        /// mode.
        /// </summary>
        private StringType m_TwoByte = StringType.TwoByte;
        private bool m_CheckData = true;

        //--------------------------- メソッド　----------------------------//
        /// <summary>
        /// 文字列コントロール用ツールを作成
        /// </summary>
        /// <param name="parent"></param>
        public ToolString(BaseComboTextParent parent) {
            m_Check = new CheckInputData();

            m_Parent = parent;

            //----- パラメータ初期化
            InitializePrm();
        }

        /// <summary>ヌル</summary>
        public bool Null {
            set { m_Check.Null = value; }
            get { return m_Check.Null; }
        }

        /// <summary>入力文字列をチェックする正規表現</summary>
        public string StrPattern {
            set { m_Check.StrPattern = value; }
            get { return m_Check.StrPattern; }
        }

        /// <summary>最大入力文字列長</summary>
        public int MaxLength {
            set { m_Check.MaxLength = value; }
            get { return m_Check.MaxLength; }
        }

        /// <summary>２バイト文字列入力を許可するか</summary>
        public StringType TwoByte {
            set {
                m_TwoByte = value;
                SetInputMode();
            }
            get { return m_TwoByte; }
        }

        /// <summary>入力データのチェックを行うか</summary>
        public bool CheckData {
            set {
                m_CheckData = value;
                SetInputMode();
            }
            get { return m_CheckData; }
        }

        /// <summary>入力チェックの種類を設定</summary>
        private void SetInputMode() {
            // CheckData off wins and gives NOCHECK whatever TwoByte is; otherwise TwoByte gives
            // STRING_2BYTE and any other StringType gives STRING. Both setters recompute this.
            if (!m_CheckData)
                m_Check.InputMode = InputMode.NOCHECK;
            else if (m_TwoByte == StringType.TwoByte)
                m_Check.InputMode = InputMode.STRING_2BYTE;
            else
                m_Check.InputMode = InputMode.STRING;
        }

        /// <summary>入力した文字列が正しいか否か検査する</summary>
        public bool OnCheckInputData() {
            // Checks the parent's Text as typed and changes nothing when it fails.
            return m_Check.CheckString(m_Parent.Text);
        }

        ///<summary>パラメータ初期化</summary>
        internal void InitializePrm() {
            SetInputMode();

            //入力チェックオブジェクトのパラメータを親に登録
            m_Parent.InitCheckDataInstance(m_Check);
        }
    }
}
