using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.Tests.UIParts
{
    /// <summary>
    /// Drives a form the way a person would: one step per timer tick on the form's own UI thread
    /// (an STA thread with a message loop under Xvfb), while a second timer answers any message
    /// box that opens and remembers its caption and text.
    /// </summary>
    internal sealed class UiScript
    {
        private readonly List<Action> m_Steps = new List<Action>();
        private Exception m_Error;

        /// <summary>Caption and text of every message box answered, in order.</summary>
        public readonly List<string> Dialogs = new List<string>();

        /// <summary>The button text pressed on the next message box (null: the first button).</summary>
        public string Answer;

        public UiScript Step(Action step)
        {
            m_Steps.Add(step);
            return this;
        }

        /// <summary>Message boxes answered so far, emptied.</summary>
        public List<string> TakeDialogs()
        {
            List<string> result = new List<string>(Dialogs);
            Dialogs.Clear();
            return result;
        }

        /// <summary>The UIParts resource text the program shows for name.</summary>
        public static string Resource(string name)
        {
            ResourceManager manager = new ResourceManager("ObveDex.Mobile.UIParts.Properties.Resources", typeof(BaseForm).Assembly);
            return manager.GetString(name);
        }

        /// <summary>
        /// Runs start on a new STA thread (it shows the form and so runs the message loop) and the
        /// steps from a timer, then rethrows the first failure.
        /// </summary>
        public void Run(Func<Form> create, Action<Form> show)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    Form form = create();
                    int next = 0;
                    System.Windows.Forms.Timer steps = new System.Windows.Forms.Timer();
                    steps.Interval = 300;
                    steps.Tick += (s, e) =>
                    {
                        steps.Stop();
                        try
                        {
                            if (next < m_Steps.Count)
                            {
                                m_Steps[next++]();
                                steps.Start();
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_Error = ex;
                        }
                        form.Close();
                    };
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
                    answer.Interval = 150;
                    answer.Tick += (s, e) => AnswerMessageBox(form);
                    steps.Start();
                    answer.Start();
                    show(form);
                    steps.Dispose();
                    answer.Dispose();
                    form.Dispose();
                }
                catch (Exception ex)
                {
                    if (m_Error == null)
                    {
                        m_Error = ex;
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(60000))
            {
                throw new TimeoutException("the form did not close");
            }
            if (m_Error != null)
            {
                throw new Exception("UI step failed: " + m_Error.Message, m_Error);
            }
        }

        internal void AnswerMessageBox(Form main)
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open == main || !open.Visible || open.GetType().Name != "MessageBoxForm")
                {
                    continue;
                }
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Button pressed = null;
                foreach (Control control in open.Controls)
                {
                    Button button = control as Button;
                    if (button != null && button.Visible && (Answer == null ? pressed == null : button.Text == Answer))
                    {
                        pressed = button;
                    }
                }
                Dialogs.Add(open.Text + "|" + (text != null ? (string)text.GetValue(open) : string.Empty));
                if (pressed != null)
                {
                    pressed.PerformClick();
                }
                return;
            }
        }
    }
}
