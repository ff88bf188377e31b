/*
 * Holds the input of a text box or combo box as the control's displayed text, plus a text without
 * a unit and a saved copy of that text from before the input. It can also lay a Label over the
 * control to show the value read-only. ReadOnly only records the setting; SetReadOnly must be
 * called, once the control has a parent, to create, refresh or hide that label. ReadOnlyReLocation
 * and ReadOnlySize keep the label over the control after it moves or is resized. Text and
 * ReadOnlyVisible pass their changes on to the label once it exists. SaveWarningMessage and
 * RecoverWarningMessage form a pair around a check of the registered CheckInputData that runs
 * without a warning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// テキストボックス・コンボボックスの入力文字列と読み込み専用表示を管理するクラス
    /// </summary>
    public class BaseComboTextParent
    {
        #region フィールド

        /// <summary>入力コントロール</summary>
        private Control m_Control;

        /// <summary>true:コンボボックス　false:テキストボックス</summary>
        private bool m_Combo;

        /// <summary>読み込み専用時の表示ラベル</summary>
        private Label m_ReadOnlyLabel = null;

        /// <summary>入力チェックオブジェクト</summary>
        private CheckInputData m_Check = null;

        /// <summary>警告メッセージ表示の退避</summary>
        private bool m_WarningMessageBack = true;

        /// <summary>
        /// Both unit-less texts are never null, because their setters turn null into an empty
        /// string.
        /// </summary>
        private string m_NoUnitText = string.Empty;
        private string m_NoUnitTextBack = string.Empty;
        private bool m_ReadOnly = false;
        /// <summary>
        /// Visible starts true, and its setter also writes ReadOnlyVisible, so the two differ only
        /// after ReadOnlyVisible is set on its own.
        /// </summary>
        private bool m_Visible = true;
        private bool m_ReadOnlyVisible = true;
        /// <summary>
        /// Read only by SetReadOnly, so a change takes effect at the next call to it.
        /// </summary>
        private bool m_TypeFontSmall = false;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 入力コントロールの親を作成
        /// </summary>
        /// <param name="control">入力コントロール</param>
        /// <param name="combo">true:コンボボックス</param>
        public BaseComboTextParent(Control control, bool combo)
        {
            // Not checked for null; every member except the unit-less texts, the flags and the
            // warning pair reads the control, so it must be non-null.
            m_Control = control;
            m_Combo = combo;
        }

        #endregion

        #region プロパティ

        /// <summary>単位を除いた入力文字列</summary>
        public string NoUnitText
        {
            get { return m_NoUnitText; }
            // Null is stored as an empty string, so callers can read Length without a null check.
            set { m_NoUnitText = (value == null) ? string.Empty : value; }
        }

        /// <summary>入力前(最後に正しかった)の単位を除いた文字列</summary>
        public string NoUnitTextBack
        {
            get { return m_NoUnitTextBack; }
            set { m_NoUnitTextBack = (value == null) ? string.Empty : value; }
        }

        /// <summary>表示文字列</summary>
        public string Text
        {
            get { return m_Control.Text; }
            set
            {
                // The control is written only when the text differs, so setting an unchanged value
                // does not touch the control.
                if (m_Control.Text != value)
                {
                    m_Control.Text = value;
                }
                // The label, once created, mirrors every new text even while hidden.
                if (m_ReadOnlyLabel != null)
                {
                    m_ReadOnlyLabel.Text = value;
                }
            }
        }

        /// <summary>入力コントロール</summary>
        public Control Control
        {
            get { return m_Control; }
        }

        /// <summary>フォーカスを持っているか</summary>
        public bool Focused
        {
            // ContainsFocus also counts the focus when a child window of the control holds it.
            get { return m_Control.Focused || m_Control.ContainsFocus; }
        }

        /// <summary>読み込み専用</summary>
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }

        /// <summary>コントロールの表示</summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                // This hides or shows only the read-only label through ReadOnlyVisible; the input
                // control's own Visible is not changed here.
                ReadOnlyVisible = value;
            }
        }

        /// <summary>読み込み専用表示の表示</summary>
        public bool ReadOnlyVisible
        {
            get { return m_ReadOnlyVisible; }
            set
            {
                m_ReadOnlyVisible = value;
                if (m_ReadOnlyLabel != null)
                {
                    // The label shows only when read-only and visible; with ReadOnly false it
                    // stays hidden whatever value is given.
                    m_ReadOnlyLabel.Visible = m_ReadOnly && value;
                }
            }
        }

        /// <summary>読み込み専用表示を小さいフォントにする(長い数値用)</summary>
        public bool TypeFontSmall
        {
            get { return m_TypeFontSmall; }
            set { m_TypeFontSmall = value; }
        }

        #endregion

        #region メソッド

        /// <summary>入力チェックオブジェクトを登録</summary>
        public void InitCheckDataInstance(CheckInputData check)
        {
            m_Check = check;
        }

        /// <summary>警告メッセージの表示設定を退避して、表示しないようにする</summary>
        public void SaveWarningMessage()
        {
            if (m_Check != null)
            {
                // Call Save once per Recover: a second Save before Recover would store the false
                // it just wrote, and the original setting would be lost.
                m_WarningMessageBack = m_Check.WarningMessage;
                m_Check.WarningMessage = false;
            }
        }

        /// <summary>警告メッセージの表示設定を戻す</summary>
        public void RecoverWarningMessage()
        {
            if (m_Check != null)
            {
                m_Check.WarningMessage = m_WarningMessageBack;
            }
        }

        /// <summary>
        /// 読み込み専用表示を作成・更新する
        /// </summary>
        public void SetReadOnly()
        {
            if (m_ReadOnly)
            {
                Control parent = m_Control.Parent;
                if (parent == null)
                {
                    // With no parent yet, nothing is created; call again after the control is
                    // added to its container.
                    return;
                }
                // The label is created once and reused by later calls.
                if (m_ReadOnlyLabel == null)
                {
                    m_ReadOnlyLabel = new Label();
                    m_ReadOnlyLabel.BackColor = Color.WhiteSmoke;
                    m_ReadOnlyLabel.ForeColor = SystemColors.WindowText;
                    m_ReadOnlyLabel.BorderStyle = BorderStyle.FixedSingle;
                    m_ReadOnlyLabel.TextAlign = ContentAlignment.MiddleLeft;
                    m_ReadOnlyLabel.Name = m_Control.Name + "_ReadOnly";
                }
                // If the control has moved to another parent, the label is added there too.
                if (m_ReadOnlyLabel.Parent != parent)
                {
                    parent.Controls.Add(m_ReadOnlyLabel);
                }
                // With TypeFontSmall set, each call builds a new Font one point smaller than the
                // control's font, for example 10 pt becomes 9 pt.
                m_ReadOnlyLabel.Font = m_TypeFontSmall ? new Font(m_Control.Font.FontFamily, m_Control.Font.Size - 1, m_Control.Font.Style) : m_Control.Font;
                m_ReadOnlyLabel.Text = m_Control.Text;
                m_ReadOnlyLabel.TabStop = false;
                ReadOnlyReLocation();
                ReadOnlySize();
                // This uses the control's own Visible and not m_Visible, so a hidden input control
                // also hides its label.
                m_ReadOnlyLabel.Visible = m_ReadOnlyVisible && m_Control.Visible;
                // Brought to the front so that it covers the control it stands for.
                m_ReadOnlyLabel.BringToFront();
                // The covered control drops out of the tab order while read-only, and gets it back
                // in the else branch.
                m_Control.TabStop = false;
            }
            else
            {
                if (m_ReadOnlyLabel != null)
                {
                    // The label is kept for reuse and only hidden.
                    m_ReadOnlyLabel.Visible = false;
                }
                m_Control.TabStop = true;
            }
        }

        /// <summary>読み込み専用表示の位置を合わせる</summary>
        public void ReadOnlyReLocation()
        {
            if (m_ReadOnlyLabel != null)
            {
                m_ReadOnlyLabel.Location = m_Control.Location;
            }
        }

        /// <summary>読み込み専用表示の大きさを合わせる</summary>
        public void ReadOnlySize()
        {
            if (m_ReadOnlyLabel != null)
            {
                m_ReadOnlyLabel.Size = m_Control.Size;
            }
        }

        #endregion
    }
}
