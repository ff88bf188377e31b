/*
 * Checks that opening a job fills the data center and that My Menu entries survive a round trip
 * through their XML file. It also drives the main page manager's My Menu on the STA thread that
 * MenuWalkTests.RunSta provides. The constructor makes a temporary folder and Dispose removes it
 * with everything in it, and xUnit builds a new instance for each test, so each test's job
 * databases go with it. Some tests change state the whole process shares: the My Menu file at
 * MyMenuXML.FullPath, JobInfoPrmIO.JobFullPath, the registry root and AppPackageTool's package
 * field. Those tests save that state first and put it back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>Opening a job fills the data center; My Menu edits go to its XML and back.</summary>
    [Collection("UI")]
    public class JobAndMyMenuTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps the folders of separate instances and runs apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "obvedex-job-" + Guid.NewGuid().ToString("N"));

        public JobAndMyMenuTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so the job databases the test created go with the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OpeningJob_FillsDataCenter_SecondJobReplacesFirst()
        {
            // Two empty job databases, so the test can check that opening the second replaces the
            // first.
            string first = Path.Combine(folder, "First.moj");
            string second = Path.Combine(folder, "Second.moj");
            DBEngine.CreateJobDB(first);
            DBEngine.CreateJobDB(second);
            MenuWalkTests.RunSta(() =>
            {
                DataCenter dc = new DataCenter();
                // JobInfo is expected to open the job on the given data center and record its path
                // as the current job.
                Assert.True(JobReturn.JobInfo(dc, first));
                Assert.True(dc.DBConnection.IsOpen);
                Assert.Equal(first, dc.DBConnection.DataSource);
                Assert.Equal(first, JobInfoPrmIO.JobFullPath);
                // The first connection is kept so that, after the next open, the test can check it
                // was closed and not just dropped.
                DBConnection old = dc.DBConnection;

                Assert.True(JobReturn.JobInfo(dc, second));
                // Opening the second job must close the first connection.
                Assert.False(old.IsOpen);
                Assert.Equal(second, dc.DBConnection.DataSource);
                Assert.Equal(second, JobInfoPrmIO.JobFullPath);
                // The last connection is closed here because nothing else closes it before Dispose
                // deletes the folder.
                dc.DBConnection.Close();
            }, 60);
        }

        [Fact]
        public void MyMenuEdits_WrittenToXml_ReadBack_EmptySlotsDropped()
        {
            string path = Path.Combine(folder, "MyMenu.xml");
            // The empty string in the middle is an unused slot, which the read below is expected
            // to leave out.
            List<string> items = new List<string> { MyMenuDefine.Stakeout_Coord.ToString(), string.Empty, MyMenuDefine.Job_Log.ToString() };
            // The third argument is the enabled flag, written here and checked after the read.
            Assert.True(MyMenuXML.Write(path, items, true));

            List<string> read = new List<string>();
            // Starting the flag at false means the later Assert.True shows that Read set it from
            // the file.
            bool enable = false;
            Assert.True(MyMenuXML.Read(path, ref read, ref enable));
            // The empty slot is dropped, and the other two entries keep their order.
            Assert.Equal(new[] { MyMenuDefine.Stakeout_Coord.ToString(), MyMenuDefine.Job_Log.ToString() }, read);
            Assert.True(enable);
        }

        /// <summary>
        /// My Menu's station setup shortcut, tapped while the selected job has no open database
        /// connection (as when a new job fails after the open one was closed), opens the station
        /// setup menu without an error box; so does its station picture.
        /// </summary>
        [Fact]
        public void MyMenuStationSetup_WithoutADatabaseConnection_OpensItsMenu()
        {
            string job = Path.Combine(folder, "Closed.moj");
            // The job file exists but is never opened, so the main screen's data center has no
            // connection.
            DBEngine.CreateJobDB(job);
            string myMenu = MyMenuXML.FullPath;
            // The My Menu file belongs to the whole program, so its text is kept (null if it did
            // not exist) and put back in the outer finally.
            string kept = File.Exists(myMenu) ? File.ReadAllText(myMenu) : null;
            string oldJob = JobInfoPrmIO.JobFullPath;
            List<string> seen = new List<string>();
            try
            {
                // A single StationSetup entry puts the shortcut on the first button, menuButton1.
                MyMenuXML.Write(myMenu, new List<string> { MyMenuDefine.StationSetup.ToString() }, true);
                MenuWalkTests.RunSta(() =>
                {
                    UiScript answers = new UiScript();
                    // A Forms timer ticks on this STA thread's message loop, so it keeps running
                    // while a modal menu or message box blocks the test's own code.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 150;
                    timer.Tick += (s, e) =>
                    {
                        // Any message box that is showing is answered and recorded in
                        // answers.Dialogs. The final assertion expects none.
                        answers.AnswerMessageBox(null);
                        foreach (Form form in Application.OpenForms)
                        {
                            // A station setup menu or bubble level that is showing is recorded by
                            // type name and closed, so the modal call that opened it returns. The
                            // return handles one form per tick.
                            if (form.Visible && (form is SubMenuForm || form is HardBubbleLevelForm))
                            {
                                seen.Add(form.GetType().Name);
                                form.Close();
                                return;
                            }
                            // The station picture opens the instrument info dialog first. Setting
                            // OK on it lets the flow go on to the menu.
                            if (form.Visible && form is InstInfoForm)
                            {
                                form.DialogResult = DialogResult.OK;
                                return;
                            }
                        }
                    };
                    ObveDex.Mobile.Common.RegistryMgr.RegistryRoot = @"Software\ObveDex\Mobile\LANDRiV-NivoZ\";
                    ObveDex.Mobile.Common.RegistryMgr.ApplicationName = @"LANDRiV";
                    // The package is set through the private static field, and
                    // AppPackageTool.Reset in finally undoes it.
                    typeof(AppPackageTool).GetField("m_Package", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 1u);
                    MainModulePageManager manager = null;
                    // The status bar form is made before the manager and disposed last.
                    HardStatusBarForm bar = MenuWalkTests.NewStatusBar();
                    try
                    {
                        // The timer starts before the manager exists, so a dialog shown while the
                        // main screen opens is also answered.
                        timer.Start();
                        manager = new MainModulePageManager();
                        manager.Show();
                        AppMainData data = MenuWalkTests.DataOf(manager);
                        JobInfoPrmIO.JobFullPath = job;
                        // Precondition: the selected job has no database connection, which is the
                        // case under test.
                        Assert.Null(data.DataCenter.DBConnection);
                        data.MoveToThe_MyMenu(manager);
                        // The My Menu page and its first button are private fields, so they are
                        // read by reflection.
                        object menu = typeof(AppMainData).GetField("m_MyMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(data);
                        Button button = (Button)menu.GetType().GetField("menuButton1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
                        // Anything recorded while the main screen opened is cleared, so only the
                        // two taps count.
                        seen.Clear();
                        // PerformClick runs the handler at once. The timer closes the menu it
                        // opens, and then the call returns.
                        button.PerformClick();
                        // The station picture opens the same menu after the instrument info dialog.
                        menu.GetType().GetMethod("Event_PictureBoxTS_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { null, EventArgs.Empty });
                        // Each recorded box becomes "box " plus the text before its first '|'. Any
                        // box therefore breaks the final comparison, which expects only the two
                        // menus.
                        seen.AddRange(answers.Dialogs.ConvertAll(d => "box " + d.Split('|')[0]));
                    }
                    finally
                    {
                        // Cleanup runs even when an assertion fails. The timer is disposed before
                        // the forms close, so it stops acting on them.
                        AppPackageTool.Reset();
                        timer.Dispose();
                        if (manager != null)
                        {
                            manager.Close();
                            manager.Dispose();
                        }
                        bar.Dispose();
                    }
                }, 60);
            }
            finally
            {
                // The current job path and the My Menu file are restored. The file is deleted if
                // there was none before.
                JobInfoPrmIO.JobFullPath = oldJob;
                if (kept == null) File.Delete(myMenu); else File.WriteAllText(myMenu, kept);
            }
            // One station setup menu per tap, and no box or bubble level in between.
            Assert.Equal(new[] { "SubMenuForm", "SubMenuForm" }, seen);
        }

        /// <summary>
        /// A saved My Menu entry the package lacks (form control) takes no button, so on a job
        /// made from a design file the known-line station setup disabled is the first button, and
        /// the coordinate stake-out after it stays enabled.
        /// </summary>
        [Fact]
        public void MyMenuKnownLine_AfterAnEntryThePackageLacks_IsTheButtonDisabled()
        {
            string job = Path.Combine(folder, "Design.moj");
            DBEngine.CreateJobDB(job);
            // This stores a design XML path in the job's info, which makes it a job made from a
            // design file. The using block closes the connection before the main screen opens the
            // job again.
            using (DBConnection db = new DBConnection(job))
            {
                db.Open();
                JobInfo info = new JobInfo(db) { XmlPath = Path.Combine(folder, "design.xml") };
                info.UpdateDB(db);
            }
            string myMenu = MyMenuXML.FullPath;
            string kept = File.Exists(myMenu) ? File.ReadAllText(myMenu) : null;
            string oldJob = JobInfoPrmIO.JobFullPath;
            bool[] enabled = null;
            try
            {
                // Survey_FormCtrl comes first. Since it takes no button, StationSetup_KnownLine is
                // expected on menuButton1 and Stakeout_Coord on menuButton2.
                MyMenuXML.Write(myMenu, new List<string> { MyMenuDefine.Survey_FormCtrl.ToString(), MyMenuDefine.StationSetup_KnownLine.ToString(), MyMenuDefine.Stakeout_Coord.ToString() }, true);
                MenuWalkTests.RunSta(() =>
                {
                    ObveDex.Mobile.Common.RegistryMgr.RegistryRoot = @"Software\ObveDex\Mobile\LANDRiV-NivoZ\";
                    ObveDex.Mobile.Common.RegistryMgr.ApplicationName = @"LANDRiV";
                    typeof(AppPackageTool).GetField("m_Package", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 1u);
                    MainModulePageManager manager = null;
                    HardStatusBarForm bar = MenuWalkTests.NewStatusBar();
                    try
                    {
                        manager = new MainModulePageManager();
                        manager.Show();
                        AppMainData data = MenuWalkTests.DataOf(manager);
                        // The job is opened into the main screen's own data center, so My Menu
                        // sees its design file.
                        Assert.True(JobReturn.JobInfo(data.DataCenter, job));
                        data.MoveToThe_MyMenu(manager);
                        object menu = typeof(AppMainData).GetField("m_MyMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(data);
                        Func<string, Button> button = name => (Button)menu.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
                        // Only the enabled states are captured inside the STA body. They are
                        // asserted after cleanup, so a failed assertion cannot skip restoring the
                        // shared state.
                        enabled = new[] { button("menuButton1").Enabled, button("menuButton2").Enabled };
                        // The connection is closed before the finally disposes the manager and the
                        // class deletes the folder.
                        data.DataCenter.DBConnection.Close();
                    }
                    finally
                    {
                        AppPackageTool.Reset();
                        if (manager != null)
                        {
                            manager.Close();
                            manager.Dispose();
                        }
                        bar.Dispose();
                    }
                }, 60);
            }
            finally
            {
                JobInfoPrmIO.JobFullPath = oldJob;
                if (kept == null) File.Delete(myMenu); else File.WriteAllText(myMenu, kept);
            }
            // The known-line station setup is disabled and the coordinate stake-out stays enabled.
            Assert.Equal(new[] { false, true }, enabled);
        }
    }
}
