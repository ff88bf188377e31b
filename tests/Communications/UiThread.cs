using System;
using System.Threading;
using System.Windows.Forms;

namespace ObveDex.Mobile.Tests.Communications
{
    /// <summary>
    /// One STA thread with a running message loop, shared by the instrument tests: the
    /// instrument's hidden form (SensorDataForm) gets its notifications (message 1123) on the
    /// thread that created it, so every test creates and uses the program's instrument classes
    /// here and waits for their events from the test thread.
    /// </summary>
    internal static class UiThread
    {
        private static readonly object sync = new object();
        private static Form form;

        /// <summary>The form whose thread runs the loop (the SynchronizationObject of the tests).</summary>
        public static Form Form
        {
            get
            {
                lock (sync)
                {
                    if (form == null)
                    {
                        ManualResetEvent ready = new ManualResetEvent(false);
                        Thread thread = new Thread(() =>
                        {
                            form = new Form();
                            IntPtr handle = form.Handle;
                            ready.Set();
                            // Mono's X11 driver, reading the events of every window, can throw from this loop
                            // on an event of a window another test's thread is drawing or closing ("Collection
                            // was modified", a null reference): the loop runs on, or every later Invoke here
                            // would wait for ever.
                            while (true)
                            {
                                try
                                {
                                    Application.Run();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                        ready.WaitOne();
                    }
                    return form;
                }
            }
        }

        /// <summary>Runs action on the loop's thread and waits for it.</summary>
        public static void Invoke(Action action)
        {
            Exception error = null;
            Form.Invoke((MethodInvoker)delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            if (error != null)
            {
                throw new Exception("on the UI thread: " + error.Message, error);
            }
        }
    }
}
