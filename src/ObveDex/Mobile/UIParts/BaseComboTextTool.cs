using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// テキストボックス・コンボボックス共通の入力処理(フォーカス、検証、文字列作成、SIP)
    /// </summary>
    internal class BaseComboTextTool
    {
        #region デリゲート・イベント

        /// <summary>処理イベント</summary>
        public delegate void EventDelegate();

        /// <summary>判定イベント</summary>
        public delegate bool EventBoolDelegate();

        /// <summary>フォーカスを受けた時</summary>
        public event EventDelegate OnGetFocus;

        /// <summary>入力値チェック</summary>
        public event EventBoolDelegate OnCheckInputData;

        /// <summary>文字列生成</summary>
        public event EventDelegate OnCreateString;

        /// <summary>入力不正時に入力前の値へ戻す</summary>
        public event EventDelegate OnCheckValidatingCancel;

        #endregion

        #region フィールド

        /// <summary>SIP のレジストリ</summary>
        private const string SIPPath = "Settings\\SIP";

        /// <summary>親</summary>
        private BaseComboTextParent m_Parent;

        /// <summary>入力の確定(文字列作成)が済んだか</summary>
        private bool m_DoneFlag = false;

        /// <summary>入力不正を警告した(そのメッセージの処理中)</summary>
        private bool m_Refused = false;

        /// <summary>フォーカスを受けた時に空だったか(入力前の値も空)</summary>
        private bool m_EmptyOnFocus = false;

        #endregion

        #region コンストラクタ

        public BaseComboTextTool(BaseComboTextParent parent)
        {
            m_Parent = parent;
        }

        #endregion

        #region メソッド

        /// <summary>入力確定フラグの初期化(フォーカスを受けた時)</summary>
        public void InitDoneFlag()
        {
            m_DoneFlag = false;
        }

        /// <summary>フォーカスを受けた時　入力前の値を退避して単位なしで表示</summary>
        public void GetFocus()
        {
            m_EmptyOnFocus = (m_Parent.Text.Length == 0 && m_Parent.NoUnitTextBack.Length == 0);
            if (m_Parent.Text.Length != 0)
            {
                m_Parent.NoUnitTextBack = m_Parent.NoUnitText;
            }
            if (OnGetFocus != null)
            {
                OnGetFocus();
            }
        }

        /// <summary>文字列が変わった時　入力中の文字列を単位なし文字列とする</summary>
        public void TextChanged(string text)
        {
            if (m_Parent.Focused && !m_Parent.ReadOnly)
            {
                m_Parent.NoUnitText = text;
            }
        }

        /// <summary>
        /// 他へ移動する時の検証　入力不正なら警告してフォーカスを戻す
        /// </summary>
        public void Validating(Control parent, CancelEventArgs e)
        {
            // Leaving a form by its Cancel checks no input, as on the device (Mono has made the button the form's
            // active control when it validates the box; Validated then puts back the text before the input).
            Control next = Win32API.GetFocusedControl(parent.FindForm());
            if (m_DoneFlag || (next != null && "BaseForm.ButtonCancel".Equals(next.Tag)))
            {
                return;
            }
            // Nor does a box that was empty when it got the focus, with no value before the input, and still is, keep
            // it from a button: the buttons beside a box fill it (line offset's 一覧 and 地図 after its refused OK put
            // the focus into the empty 点1). A box emptied by the user keeps its value before, so it is refused at
            // every click (the focus comes back into it empty after the message box).
            if (parent.GetContainerControl().ActiveControl is ButtonBase && m_EmptyOnFocus && m_Parent.Text.Length == 0)
            {
                return;
            }
            // Nor is a box checked again where the focus stays in it: Mono validates it when the form is activated
            // (a message box closed) while its group box still has it as the active control, and a second time in
            // one click into a text box (selected as the button goes down and again by the click).
            if (m_Refused || parent.GetContainerControl().ActiveControl == m_Parent.Control)
            {
                e.Cancel = true;
                return;
            }
            // The box's text is the input: Mono's combo box raises no TextChanged for a typed text equal to the one it
            // last matched to its list ("1" over a refused "1a", with "1.000" in the list). Not where it is the value
            // the code wrote with its unit (a measuring page's target height, written with the focus in the box).
            if (!m_Parent.Text.StartsWith(m_Parent.NoUnitText + " "))
            {
                m_Parent.NoUnitText = m_Parent.Text;
            }
            if (OnCheckInputData != null && !OnCheckInputData())
            {
                e.Cancel = true;
                m_Refused = true;
                parent.BeginInvoke(new MethodInvoker(delegate { m_Refused = false; }));
            }
        }

        /// <summary>検証後　入力を確定して単位付きで表示</summary>
        public void Valited()
        {
            if (m_DoneFlag)
            {
                return;
            }
            Fix();
        }

        /// <summary>
        /// フォーカスを失った時　検証されずに移動した場合も、入力不正は入力前の値に戻して確定する
        /// </summary>
        public void LostFocus()
        {
            if (m_DoneFlag)
            {
                return;
            }

            // 警告は検証(Validating)で出すので、ここでは黙ってチェックする
            m_Parent.SaveWarningMessage();
            bool result = (OnCheckInputData == null) || OnCheckInputData();
            m_Parent.RecoverWarningMessage();
            if (!result)
            {
                return;
            }
            Fix();
        }

        /// <summary>入力の確定</summary>
        private void Fix()
        {
            if (OnCheckValidatingCancel != null)
            {
                OnCheckValidatingCancel();
            }
            if (OnCreateString != null)
            {
                OnCreateString();
            }
            m_Parent.NoUnitTextBack = m_Parent.NoUnitText;
            m_DoneFlag = true;
        }

        /// <summary>フォーカスを受けたコントロールをフォームに通知</summary>
        public void SetFocusedControl(Control parent, Control focused)
        {
            BaseForm form = Win32API.FindForm(parent) as BaseForm;
            if (form != null)
            {
                form.FocusedControl = focused;
            }
        }

        #endregion

        #region SIP

        /// <summary>N-T KeyPad を開く</summary>
        public static void SIPOpenNTKeyPad(Control control)
        {
            InputPanelTool.SIPOpenNTKeyPad(control);
        }

        /// <summary>SIP を閉じる</summary>
        public static void SIPClose()
        {
            InputPanelTool.SIPClose();
        }

        /// <summary>レジストリに記録した SIP を開く</summary>
        public static void SIPOpenFromReg(Control control)
        {
            int index = (int)RegistryMgr.GetValue(SIPPath, "Index", 0);
            InputPanelTool.SIPOpen(control, index);
        }

        /// <summary>使っている SIP をレジストリに記録して閉じる</summary>
        public static void SIPCloseToReg()
        {
            RegistryMgr.SetValue(SIPPath, "Index", InputPanelTool.SIPIndex);
            InputPanelTool.SIPClose();
        }

        #endregion
    }
}
