namespace ObveDex.Mobile.UIParts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Class : KeySender.
    /// Key input to the current active window.
    /// </summary>
    internal sealed class KeySender
    {
        /// <summary>
        /// the max extent to deposit.
        /// </summary>
        private const int MAX_KEYS = 18;

        /// <summary>
        /// Input-context handle.
        /// </summary>
        /// <param name="hWnd">Window handle.</param>
        /// <returns>An input context (HIMC) associated with a specified window.</returns>
        [DllImport("Imm32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr ImmGetContext(IntPtr hWnd);

        /// <summary>
        /// Input-context handle.
        /// </summary>
        /// <param name="hWnd">Window handle.</param>
        /// <param name="hIMC">Input-context handle.</param>
        /// <returns>An input context (HIMC) successful call this function is valid value.</returns>
        [DllImport("Imm32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        /// <summary>
        /// Open status of the input context.
        /// </summary>
        /// <param name="hIMC">Input-context handle.</param>
        /// <returns>If the input context is opened the function is valid value.</returns>
        [DllImport("Imm32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern bool ImmSetOpenStatus(IntPtr hIMC);

        /// <summary>
        /// Open status of the input context.
        /// </summary>
        /// <param name="hIMC">Input-context handle.</param> 
        /// <param name="fOpen">
        /// Open status of the input context. This parameter has the following values.
        /// Value The following is a meaning.
        /// TRUE = open
        /// FALSE= close.
        /// </param>
        /// <returns>If the input context is opened or closed and the function is valid value.</returns>
        [DllImport("Imm32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern bool ImmSetOpenStatus(IntPtr hIMC, int fOpen);
      
        /// <summary>
        /// define keyboard instance.
        /// </summary>
        private static KeySender instance_ = new KeySender();

        /// <summary>
        /// define keyboard object.
        /// </summary>
        private object lockKeybord_ = new object();

        /// <summary>
        /// define keybordvbuffer object.
        /// </summary>
        private object lockKeyBuffer_ = new object();  

        /// <summary>
        /// define keyboard input stream.
        /// </summary>
        private Queue<string> keybordQueue_ = new Queue<string>();

        /// <summary>
        /// count keyboard num.
        /// </summary>
        private int keyCount_;

        /// <summary>
        /// Prevents a default instance of the KeySender class from being created.
        /// </summary>
        private KeySender()
        {
        }

        /// <summary>
        /// Gets instance.
        /// </summary>
        public static KeySender Instance
        {
            // There is a single shared instance, so all callers use one queue and one key count.
            get { return instance_; }
        }

        /// <summary>
        /// Limit SIP input text.
        /// </summary>
        /// <param name="target">Target window.</param>
        public void ImeOff(Control target)
        {
            // Any exception, including one from handle creation, is swallowed and the IME state is
            // left as it was.
            try
            {
                // This is the same lock the sender uses, so the IME is never switched while
                // SendWait is running.
                lock (lockKeybord_)
                {
                    // Reading Handle creates the window handle if it does not exist yet.
                    IntPtr targetHandle = target.Handle;
                    IntPtr imeHandle = ImmGetContext(targetHandle);
                    ImmSetOpenStatus(imeHandle, 0);
                    // The context from ImmGetContext is released with the same window handle it
                    // came from.
                    ImmReleaseContext(targetHandle, imeHandle);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// to fill keyboard buffer.
        /// </summary>
        /// <param name="keys">key string.</param>
        public void SendAsync(string keys)
        {
            // Keys are counted outside the lock. A null string throws here before anything is
            // queued.
            int keyNum = this.CountKeys(keys);
            lock (lockKeyBuffer_)
            {
                // Empty strings, and strings that would bring the total to MAX_KEYS or more, are
                // dropped silently. With 10 keys queued, an 8-key string gives 18, which is not
                // below 18, so it is rejected.
                if (keyNum > 0 && keyCount_ + keyNum < MAX_KEYS)
                {
                    keybordQueue_.Enqueue(keys);
                    keyCount_ += keyNum;
                    Action actinKey = SendKey_;
                    // Every accepted string starts its own background worker. Several workers may
                    // drain the same queue, and lockKeybord_ keeps their SendWait calls one at a
                    // time.
                    actinKey.BeginInvoke(null, null);
                }
            }
        }

        /// <summary>
        /// Clear the input buffer.
        /// </summary>
        public void Clear()
        {
            lock (lockKeyBuffer_)
            {
                keybordQueue_.Clear();
                keyCount_ = 0;
            }

            // Taking and releasing the send lock makes Clear wait until any SendWait in progress
            // has finished.
            lock (lockKeybord_)
            {
            }
        }

        /// <summary>
        /// keyboard input display.
        /// </summary>
        private void SendKey_()
        {
            lock (lockKeybord_)
            while (true)
            {
                string keys = null;
                lock (lockKeyBuffer_)
                {
                    if (keybordQueue_.Count() > 0)
                    {
                        keys = keybordQueue_.Dequeue();
                        // The count drops by the same amount SendAsync added for this string.
                        keyCount_ -= this.CountKeys(keys);
                    }
                    else
                    {
                        // An empty queue resets the count to 0 before the worker exits.
                        keyCount_ = 0;
                        return;
                    }
                }

                if (!string.IsNullOrEmpty(keys))
                {
                    // The string is sent outside the buffer lock, so SendAsync can queue more
                    // while keys are being typed.
                    lock (lockKeybord_)
                    {
                        try
                        {
                            // A failing send is swallowed, and the loop moves on to the next
                            // string.
                            SendKeys.SendWait(keys);
                            Cursor.Position = Cursor.Position;
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  value counting method.
        /// </summary>
        /// <param name="keys">key string.</param>
        /// <returns>counter value.</returns>
        private int CountKeys(string keys)
        {
            // Keystrokes are counted in SendKeys syntax: a plain character counts one, parentheses
            // count zero, and a braced name counts one. For example, "AB{ENTER}" gives 3 and
            // "+(ab)" gives 3.
            int num = 0;
            bool usingSlash = false;
            int endIndex = 0;
            foreach (char c in keys)
            {
                if (!usingSlash)
                {
                    if (c == '{')
                    {
                        usingSlash = true;
                        endIndex = 0;
                    }
                    else
                    {
                        if (c == '(' || c == ')')
                        {
                            continue;
                        }

                        num += 1;
                    }
                }
                else
                {
                    // A '}' straight after '{' does not close the brace, so "{}}" counts as one
                    // key. An unclosed '{' stops counting for the rest of the string.
                    if (c == '}' && endIndex > 0)
                    {
                        usingSlash = false;
                        num += 1;
                    }

                    ++endIndex;
                }
            }

            return num;
        }
    }
}
