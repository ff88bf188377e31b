/*
 * Opens the main module page manager as a modal dialog and checks, from a Windows Forms timer
 * polling Application.OpenForms, that a visible HardBubbleLevelForm appears within ten seconds;
 * the timer then presses that form's OK button and closes the manager so that ShowDialog returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>The start behind the licence check, on a desktop (the README's commands run a window manager).</summary>
    [Collection("UI")]
    public class StartTests
    {
        [Fact]
        public void FirstActivation_ShowsTheBubbleLevel()
        {
            bool shown = false;
            MenuWalkTests.RunSta(() =>
            {
                ObveDex.Mobile.Common.RegistryMgr.RegistryRoot = @"Software\ObveDex\Mobile\LANDRiV-NivoZ\"; // as AppMain sets them
                ObveDex.Mobile.Common.RegistryMgr.ApplicationName = @"LANDRiV";
                // Sets AppPackageTool's private static m_Package to 1 through reflection before
                // any form is built; the finally block calls AppPackageTool.Reset.
                typeof(AppPackageTool).GetField("m_Package", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 1u);
                HardStatusBarForm bar = MenuWalkTests.NewStatusBar();
                MainModulePageManager manager = new MainModulePageManager();
                DateTime until = DateTime.Now.AddSeconds(10);
                // This is the Windows Forms timer, so Tick runs on this thread inside the message
                // loop that ShowDialog runs.
                Timer timer = new Timer();
                timer.Interval = 100;
                // BasicMeasureForm.OnActivated shows the electronic bubble level on its first activation.
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // The OR keeps shown true once any tick has seen the form.
                        shown |= form is HardBubbleLevelForm && form.Visible;
                    }
                    if (shown || DateTime.Now > until)
                    {
                        timer.Stop();
                        // Iterates a copy, because pressing OK can close a form and change
                        // OpenForms during the loop.
                        foreach (Form form in new System.Collections.Generic.List<Form>(System.Linq.Enumerable.OfType<Form>(Application.OpenForms)))
                        {
                            if (form is HardBubbleLevelForm) ((Button)form.Controls.Find("button_OK", true)[0]).PerformClick();
                        }
                        // Closing the manager ends ShowDialog; at the deadline this happens even
                        // when no bubble level was seen, and the assertion below then fails.
                        manager.Close();
                    }
                };
                try
                {
                    timer.Start();
                    manager.ShowDialog();
                }
                finally
                {
                    timer.Dispose();
                    manager.Dispose();
                    bar.Dispose();
                    AppPackageTool.Reset();
                }
            }, 60);
            Assert.True(shown, "no bubble level on the first activation");
        }
    }
}
