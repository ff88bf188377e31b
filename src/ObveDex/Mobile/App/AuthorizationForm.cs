/*
 * Shows a code entry screen with five four-digit boxes. On OK it joins them into a 20-character
 * code, which AuthCheck.CheckPassCode must accept before AuthCodePrmIO.Write stores it and CloseOK
 * closes the form. The constructor first loads the stored code through CheckModule, falls back to
 * AuthCheck.GetDefaultAuthCode when the stored one is not 20 characters, records in
 * AuthorizationCheck whether that code passes the check, and in Confirmation mode spreads it
 * across the boxes. Thin handlers wired by the designer forward to the Event_ methods, which move
 * focus forward as boxes fill and select a box's text when it gains focus.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 認証フォーム
    /// </summary>
    internal sealed partial class AuthorizationForm : BaseFormNextPrev
    {
        /// <summary>認証モード</summary>
        public enum Mode
        {
            ///<summary>認証⇒新規入力</summary>
            NewInput,
            ///<summary>認証⇒確認</summary>
            Confirmation
        }

        /// <summary>認証チェック</summary>
        private bool m_AuthorizationCheck;
        /// <summary>認証モード</summary>
        private Mode m_Mode;

        #region プロパティ
        /// <summary>
        /// 認証チェック
        /// </summary>
        public bool AuthorizationCheck
        {
            // Set only by CheckModule during construction, so it reflects the code loaded when the
            // form opened, not one typed and accepted later with OK.
            get { return m_AuthorizationCheck; }
        }
        #endregion

        /// <summary>
        /// コンストラクタのオーバライド
        /// </summary>
        private AuthorizationForm()
        {    
            // Runs only InitializeComponent, so m_Mode keeps its default NewInput, no stored code
            // is read and AuthorizationCheck stays false.
            InitializeComponent();
        }

        /// <summary>
        /// 一般のコンストラクタ
        /// </summary>
        public AuthorizationForm(Mode mode)
        {
            // デザイナ
            InitializeComponent();
            // The mode is stored before CheckModule runs, and the Confirmation test below reads
            // this field.
            m_Mode = mode;

            // セキュリティコードの読み込み
            string authorization = CheckModule(mode);

            // 表示セキュリティコードの設定
            if (m_Mode == Mode.Confirmation)
            {
                
                // Splits the code into five 4-character groups at offsets 0, 4, 8, 12 and 16, so
                // the string must hold at least 20 characters or Substring throws. For example,
                // "ABCDEFGHIJKLMNOPQRST" fills the boxes with "ABCD", "EFGH", "IJKL", "MNOP" and
                // "QRST".
                textBox_PassCode1.Text = authorization.Substring(0, 4);
                textBox_PassCode2.Text = authorization.Substring(4, 4);
                textBox_PassCode3.Text = authorization.Substring(8, 4);
                textBox_PassCode4.Text = authorization.Substring(12, 4);
                textBox_PassCode5.Text = authorization.Substring(16, 4);
            }

            // シリアル番号の表示
            label_SerialNo.Text += DeviceInfo.GetSerialNumber();

        }

        /// <summary>
        /// 認証チェック
        /// </summary>
        /// <param name="mode">認証モード</param>
        /// <returns>入力セキュリティコード</returns>
        private string CheckModule(Mode mode)
        {
            // Reads the persisted parameters first; AuthorizationCode is only meaningful after
            // Read.
            AuthCodePrmIO io = new AuthCodePrmIO();
            io.Read();
            string authCode = io.AuthorizationCode;     // 認証コード

            // Only a code of exactly 20 characters, the length of five full boxes, is checked as
            // stored; any other length, including empty, takes the default code instead.
            if (authCode.Length == 20)
            {
                m_AuthorizationCheck = AuthCheck.CheckPassCode(authCode) ? true : false;
                return authCode;
            }
            else
            {
                // The default code goes through the same CheckPassCode test, so AuthorizationCheck
                // reports whether the default itself is accepted.
                string defaultCode = AuthCheck.GetDefaultAuthCode();
                m_AuthorizationCheck = AuthCheck.CheckPassCode(defaultCode);
                return defaultCode;
            }
        }

        #region クリックイベント
        /// <summary>
        /// formのクリックイベント（OKクリック時）
        /// e> パラメータ
        /// </summary>
        private void form_buttonOK_Click(object sender, EventArgs e)
        {
            // The designer wires ButtonOKClick here, and the real work is kept in
            // Event_ButtonOK_Click.
            Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// formのクリックイベント（Cancelクリック時）
        /// e> パラメータ
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// セキュリティコード１の入力TextBoxにテキストが変更されたイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode1_TextChanged(object sender, EventArgs e)
        {
            Event_TextBoxPassCode1_TextChanged(sender, e);
        }
        /// <summary>
        /// セキュリティコード２の入力TextBoxにテキストが変更されたイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode2_TextChanged(object sender, EventArgs e)
        {
            Event_TextBoxPassCode2_TextChanged(sender, e);
        }
        /// <summary>
        /// セキュリティコード３の入力TextBoxにテキストが変更されたイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode3_TextChanged(object sender, EventArgs e)
        {
            Event_TextBoxPassCode3_TextChanged(sender, e);
        }
        /// <summary>
        /// セキュリティコード４の入力TextBoxにテキストが変更されたイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode4_TextChanged(object sender, EventArgs e)
        {
            Event_TextBoxPassCode4_TextChanged(sender, e);
        }
        /// <summary>
        /// セキュリティコード１の入力TextBoxのGotFocusイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode1_GotFocus(object sender, EventArgs e)
        {
            // Each GotFocus handler passes its own box rather than sender, so the shared routine
            // always selects text in the box that fired.
            Event_TextBoxPassCode_GotFocus(textBox_PassCode1);
        }
        /// <summary>
        /// セキュリティコード２の入力TextBoxのGotFocusイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode2_GotFocus(object sender, EventArgs e)
        {
            Event_TextBoxPassCode_GotFocus(textBox_PassCode2);
        }
        /// <summary>
        /// セキュリティコード3の入力TextBoxのGotFocusイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode3_GotFocus(object sender, EventArgs e)
        {
            Event_TextBoxPassCode_GotFocus(textBox_PassCode3);
        }
        /// <summary>
        /// セキュリティコード4の入力TextBoxのGotFocusイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode4_GotFocus(object sender, EventArgs e)
        {
            Event_TextBoxPassCode_GotFocus(textBox_PassCode4);
        }
        /// <summary>
        /// セキュリティコード5の入力TextBoxのGotFocusイベント
        /// e> パラメータ
        /// </summary>
        private void textBox_PassCode5_GotFocus(object sender, EventArgs e)
        {
            Event_TextBoxPassCode_GotFocus(textBox_PassCode5);
        }
        /// <summary>
        /// OKボタンクリック処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Joins the boxes in order, 1 to 5. If partly filled boxes such as "1234", "5678",
            // "9012", "3456" and "78" give 18 characters, CheckPassCode is never called and the
            // failure message is shown.
            try
            {
                // 入力コードの作成
                string authorization =
                                textBox_PassCode1.Text +
                                textBox_PassCode2.Text +
                                textBox_PassCode3.Text +
                                textBox_PassCode4.Text +
                                textBox_PassCode5.Text;

                // Writing and closing happen only when the length is exactly 20 and CheckPassCode
                // accepts the code; every other path leaves the form open and the stored code
                // untouched.
                if (authorization.Length == 20)
                {
                    if (AuthCheck.CheckPassCode(authorization))
                    {
                        // 認証コードの保存
                        AuthCodePrmIO.Write(authorization);

                        // フォームを閉じる
                        CloseOK();
                    }
                    else
                    {
                        MesBox.Show(Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error);
                    }
                }
                else if (authorization.Length == 0)
                {
                    // All five boxes empty gives a different message from a wrong or incomplete
                    // code.
                    MesBox.Show(Properties.Resources.ErrorAuthorizationNoPassCode, MessageBoxIcon.Error);
                }
                else
                {
                    MesBox.Show(Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error);
                }
            }
            catch (System.SystemException)
            {
                // A SystemException raised while checking or saving is reported as an ordinary
                // authorization failure. Any other exception goes to ExceptionMessage. This catch
                // must come before the general Exception one, since C# rejects a more specific
                // catch placed after a broader one.
                MesBox.Show(Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region キャンセルボタンクリックイベント
        /// <summary>
        /// キャンセルボタンクリック処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes with Close rather than CloseOK and without writing anything, so the
                // persisted code stays as it was.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region テキストボックス テキスト変更イベント
        /// <summary>
        /// セキュリティコード１テキスト変更処理
        /// </summary>
        private void Event_TextBoxPassCode1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // 入力文字数が４文字になったら、次のテキストボックスへ移動
                if (textBox_PassCode1.Text.Length == 4)
                {
                    // Moving focus triggers box 2's GotFocus handler, which selects its text so
                    // the next keystrokes replace it. Boxes 2 to 4 repeat this chain.
                    textBox_PassCode2.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// セキュリティコード２テキスト変更処理
        /// </summary>
        private void Event_TextBoxPassCode2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // 入力文字数が４文字になったら、次のテキストボックスへ移動
                if (textBox_PassCode2.Text.Length == 4)
                {
                    textBox_PassCode3.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// セキュリティコード３テキスト変更処理
        /// </summary>
        private void Event_TextBoxPassCode3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // 入力文字数が４文字になったら、次のテキストボックスへ移動
                if (textBox_PassCode3.Text.Length == 4)
                {
                    textBox_PassCode4.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// セキュリティコード４テキスト変更処理
        /// </summary>
        private void Event_TextBoxPassCode4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // 入力文字数が４文字になったら、次のテキストボックスへ移動
                if (textBox_PassCode4.Text.Length == 4)
                {
                    // Box 5 has no TextChanged handler, so focus stays there after the last four
                    // characters until the user presses OK.
                    textBox_PassCode5.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region テキストボックスGotFocusイベント
        /// <summary>
        /// テキストボックスGotFocus処理
        /// </summary>
        /// <param name="textBox">入力テキストボックス</param>
        private void Event_TextBoxPassCode_GotFocus(TextBox textBox)
        {
            try
            {
                // Runs on every focus change, including the automatic ones from the TextChanged
                // handlers. SelectAll makes typing overwrite a box's existing four characters,
                // such as those prefilled in Confirmation mode.
                InputPanelTool.SetNTKeyPad();
                textBox.SelectAll();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
    }
}
