/*
 * Two wrappers, one around a ComboBoxDistance and one around a ComboBoxString, expose the
 * control's value and read or write it through the control's stack methods. They also re-raise the
 * control's Validated and SelectedIndexChanged events to their own subscribers. Each constructor
 * hooks the wrapped control's events once, and the private handlers forward them with the original
 * sender. Any exception a subscriber throws is caught and shown through ExceptionMessage instead
 * of escaping the control's event. The string wrapper also passes a DropDownStyleChanged on as a
 * SelectedIndexChanged, and it reads its stack value under a settable path that defaults to
 * "InputPointName".
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ComboBoxLap ラップクラス
    /// </summary>
    public class ComboBoxDistLap
    {
        /// <summary>
        /// ComboBoxDistance ComboBoxDistance基底クラス
        /// </summary>
        private ComboBoxDistance m_InstanceDist = null;

        /// <summary>
        /// ComboBox Validatedイベントデリゲードフィールド
        /// </summary>
        private EventHandler Validated_handler;

        /// <summary>
        /// ComboBox SelectedIndexChangedイベントデリゲードフィールド
        /// </summary>
        private EventHandler SelectedIndexChanged_handler;

        /// <summary>
        /// ComboBoxDistLap 初期化を行います。
        /// </summary>
        /// <param name="instance">ComboBoxDistance インスタンス</param>
        public ComboBoxDistLap(ComboBoxDistance instance)
        {
            // instance is used on the next lines to hook its events, so it must not be null when
            // the wrapper is built.
            m_InstanceDist = instance;

            // Class C# レベルでのイベントを設定
            m_InstanceDist.Validated += new EventHandler(comboBox_Validated);
            // These subscriptions are not removed in this class, so the control holds a reference
            // to this wrapper for as long as the control lives.
            m_InstanceDist.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Data 値取得・更新を行います。
        /// </summary>
        public Distance Data
        {
            get
            {
                if (m_InstanceDist != null) return m_InstanceDist.Data;
                // With no wrapped control the getter falls back to Distance.DataEmpty, never null.
                return Distance.DataEmpty;
            }

            set
            {
                // Without a wrapped control the assigned value is dropped without any error.
                if (m_InstanceDist != null) m_InstanceDist.Data = value;
            }
        }

        /// <summary>
        /// ReadStack スタックから値を読み込みます。
        /// </summary>
        /// <param name="def">デフォルトの値</param>
        public void ReadStack(Distance def)
        {
            // Only a visible control reads the stack; a hidden one keeps its current Data and def
            // is ignored. The read goes through the control's ReadStack_Height method.
            if (m_InstanceDist != null && m_InstanceDist.Visible == true)
                m_InstanceDist.ReadStack_Height(def);
        }

        /// <summary>
        /// WriteStack 値をスタックに書き込みます。
        /// </summary>
        public void WriteStack()
        {
            // Visible-only, like ReadStack; use WriteStackUnvisible to store the value of a hidden
            // control.
            if (m_InstanceDist != null && m_InstanceDist.Visible == true) m_InstanceDist.WriteStack();
        }

        /// <summary>
        /// WriteStack 非表示状態の値をスタックに書き込みます。
        /// </summary>
        public void WriteStackUnvisible()
        {
            // No visibility check here, so this writes even when the control is hidden.
            if (m_InstanceDist != null) m_InstanceDist.WriteStackUnvisible();
        }


        /// <summary>
        /// Validated Validatedイベントを登録します。
        /// </summary>
        public event EventHandler Validated
        {
            add
            {
                // Subscribers are kept in this wrapper's own delegate, not on the control;
                // comboBox_Validated is what invokes them.
                this.Validated_handler += value;
            }
            remove
            {
                this.Validated_handler -= value;
            }
        }

        /// <summary>
        /// SelectedIndexChanged SelectedIndexChangedイベントを登録します。
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                // Kept apart from the control's own event list; comboBox_SelectedIndexChanged
                // invokes these subscribers.
                this.SelectedIndexChanged_handler += value;
            }
            remove
            {
                this.SelectedIndexChanged_handler -= value;
            }
        }

        /// <summary>
        /// ComboBox Validatedイベントハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Validated(object sender, EventArgs e)
        {
            try
            {
                // The sender passed on is the wrapped control, not this wrapper. If one subscriber
                // throws, the rest of the delegate chain is skipped and the exception is shown
                // below, not rethrown.
                if (Validated_handler != null) Validated_handler(sender, e);
            }
            catch(Exception err)
            {
                // Showing the error here keeps the exception out of the control's own Validated
                // processing.
                ExceptionMessage.Show(err);
            }
        }


        /// <summary>
        /// ComboBox SelectedIndexChangedイベントハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same forwarding as Validated: original sender and arguments, and a throwing
                // subscriber stops the chain and is shown below.
                if (SelectedIndexChanged_handler != null) SelectedIndexChanged_handler(sender, e);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
    }

    /// <summary>
    /// ComboBoxLap ラップクラス
    /// </summary>
    public class ComboBoxStringLap
    {
        /// <summary>
        /// ComboBoxString ComboBoxString基底クラス
        /// </summary>
        private ComboBoxString m_InstanceStr = null;

        /// <summary>
        /// ComboBox Validatedイベントデリゲードフィールド
        /// </summary>
        private EventHandler Validated_handler;

        /// <summary>
        /// ComboBox SelectedIndexChangedイベントデリゲードフィールド
        /// </summary>
        private EventHandler SelectedIndexChanged_handler;

        /// <summary>
        /// コントロールのスタックパス
        /// </summary>
        private string m_StackPath = "InputPointName";

        /// <summary>
        /// ComboBoxStringLap 初期化を行います。
        /// </summary>
        /// <param name="instance"></param>
        public ComboBoxStringLap(ComboBoxString instance)
        {
            // Same contract as the distance wrapper: instance is dereferenced right away, so it
            // must not be null.
            m_InstanceStr = instance;

            // Class C# レベルでのイベントを設定
            m_InstanceStr.Validated += new EventHandler(comboBox_Validated);
            m_InstanceStr.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
            // A change of drop-down style reaches the same subscribers as a selection change; see
            // comboBox_DropDownStyleChanged.
            m_InstanceStr.DropDownStyleChanged += new EventHandler(comboBox_DropDownStyleChanged);
        }

        /// <summary>
        /// Data 値取得・更新を行います。
        /// </summary>
        public string Text
        {
            get
            {
                if (m_InstanceStr != null) return m_InstanceStr.Text;
                // Returns an empty string when no control is wrapped.
                return string.Empty;
            }

            set
            {
                if (m_InstanceStr != null) m_InstanceStr.Text = value;
            }
        }

        /// <summary>
        /// ReadStack スタックから値を読み込みます。
        /// </summary>
        /// <param name="def">デフォルトの値</param>
        public void ReadStack(string def)
        {
            if (m_InstanceStr != null)
            {
                // JobDepend is set to true before every read, and the read uses StackPath, so
                // StackPath has to be set before this call if the default is not wanted. Unlike
                // the distance wrapper, this reads whether or not the control is visible.
                m_InstanceStr.JobDepend = true;
                m_InstanceStr.ReadStack(this.StackPath, def);
            }
        }

        /// <summary>
        /// コントロールのスタックパスを取得・設定します。
        /// </summary>
        public string StackPath
        {
            get { return m_StackPath; }
            // The value is not checked; it only takes effect on the next ReadStack call.
            set { m_StackPath = value; }
        }

        /// <summary>
        /// WriteStack 値をスタックに書き込みます。
        /// </summary>
        public void WriteStack()
        {
            // Unlike the distance wrapper, this writes whether or not the control is visible, and
            // it does not pass StackPath.
            if (m_InstanceStr != null) m_InstanceStr.WriteStack();
        }

        /// <summary>
        /// コントロールを表示しているか調べます。
        /// </summary>
        public bool IsVisible()
        {
            // Reports the wrapped control's Visible flag. Callers can check it before ReadStack or
            // WriteStack, since this wrapper's read and write do not.
            return m_InstanceStr.Visible;
        }

        /// <summary>
        /// Validated Validatedイベントを登録します。
        /// </summary>
        public event EventHandler Validated
        {
            add
            {
                this.Validated_handler += value;
            }
            remove
            {
                this.Validated_handler -= value;
            }
        }

        /// <summary>
        /// SelectedIndexChanged SelectedIndexChangedイベントを登録します。
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                this.SelectedIndexChanged_handler += value;
            }
            remove
            {
                this.SelectedIndexChanged_handler -= value;
            }
        }

        /// <summary>
        /// ComboBox Validatedイベントハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Validated(object sender, EventArgs e)
        {
            try
            {
                // Forwards with the control as sender; a throwing subscriber ends the chain and is
                // shown below.
                if (Validated_handler != null) Validated_handler(sender, e);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }


        /// <summary>
        /// ComboBox SelectedIndexChangedイベントハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same forwarding as Validated, reaching the subscribers of this wrapper's
                // SelectedIndexChanged event.
                if (SelectedIndexChanged_handler != null) SelectedIndexChanged_handler(sender, e);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// ComboBox DropDownStyleChangedイベントハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_DropDownStyleChanged(object sender, EventArgs e)
        {
            try
            {
                // Invokes the SelectedIndexChanged subscribers, so they also run when only the
                // drop-down style changed, and they receive the style change's EventArgs.
                if (SelectedIndexChanged_handler != null) SelectedIndexChanged_handler(sender, e);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
    }
}
