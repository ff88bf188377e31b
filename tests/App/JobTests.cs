/*
 * Drives the App's job management, logging, settings, cross-section and road centre-line work by
 * calling its forms' handlers and helpers directly. Private fields and methods are mostly reached
 * through reflection, via Call, Get and CallStatic. Modal forms run under UiScript: its Step
 * actions run while the dialog is shown, and its Dialogs list records the message boxes. Other
 * work runs on the shared UI thread through UiThread.Invoke. AppJob provides a job and its
 * DataCenter for the tests that need data. Tests that change state the whole process shares (job
 * paths, the current job, the package, parameter files, environment variables) save it and put it
 * back in finally. The road tests compare stored lengths, distances and coordinates with values
 * worked out by hand in their comments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.UIParts;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Tests.Communications;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>Job, log and settings jobs of the App through the classes their forms call.</summary>
    [Collection("UI")]
    public class JobTests
    {
        /// <summary>
        /// Public and non-public instance members are both searched, because most handlers and
        /// controls are private.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Names starting with "Event_" are called as event handlers, with the object as sender and
        /// EventArgs.Empty. Any other method is called with no arguments, so it must take none. An
        /// overloaded name makes GetMethod throw.
        /// </summary>
        private static object Call(object o, string method)
        {
            return o.GetType().GetMethod(method, Any).Invoke(o, method.StartsWith("Event_") ? new object[] { o, EventArgs.Empty } : null);
        }

        /// <summary>
        /// GetType().GetField only finds private fields declared on the runtime type itself. A
        /// private field of a base class is read through that base type instead, as with BaseForm's
        /// button_OK and BaseListForm's virtualListView below.
        /// </summary>
        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        [Fact]
        public void Job_IsCreatedOpenedCopiedRenamedAndDeleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obvedex-jobs-" + Guid.NewGuid().ToString("N"));
            // The job paths are static settings that all tests share, so they are kept here and
            // restored in finally.
            string oldPath = JobInfoPrmIO.JobPath, oldUsb = JobInfoPrmIO.JobPathUSB, oldJob = JobInfoPrmIO.JobFullPath;
            Directory.CreateDirectory(folder);
            // Answering Yes confirms the delete prompt further on.
            UiScript ui = new UiScript { Answer = "Yes" };
            try
            {
                ui.Run(() => new Form(), f =>
                {
                    // SetJobPath points the job folder at the temporary one, and JobPath is read
                    // from it just below.
                    JobInfoPrmIO.SetJobPath(folder);
                    DataCenter dc = new DataCenter();
                    // CreateJob OK: the path as it makes it, CreateNewJobFile, then the job manager opens the new job.
                    string a = PathUtility.GetCombinePath(JobInfoPrmIO.JobPath, "JobA") + JobInfoPrmIO.JobFileExt;
                    DBEngine.CreateJobDB(a);
                    // The new job is opened as the job manager opens it: JobFullPath must now name
                    // it, and its JobInfo must be readable.
                    Assert.True(JobReturn.JobInfo(dc, a));
                    Assert.Equal(a, JobInfoPrmIO.JobFullPath);
                    Assert.NotNull(new JobInfo(dc.DBConnection));

                    // SelectJob copy menu: CopyJobForm OK (new-job mode, to the job folder).
                    using (CopyJobForm copy = new CopyJobForm(dc, a))
                    {
                        // Checking checkBoxCopy selects the new-job mode. The copy, named JobB,
                        // goes to the job folder.
                        Get<CheckBox>(copy, "checkBoxCopy").Checked = true;
                        Get<Control>(copy, "textBox_NewJobName").Text = "JobB";
                        Assert.True((bool)Call(copy, "CopyJobFile"));
                    }
                    using (SelectJob select = new SelectJob(dc))
                    {
                        // SelectJob rename menu on JobB: ChangeJobName OK.
                        select.GetType().GetField("m_JobFullPath", Any).SetValue(select, PathUtility.GetCombinePath(folder, "JobB") + JobInfoPrmIO.JobFileExt);
                        // m_JobFullPath was set to JobB as a tap in the list would set it.
                        // ChangeJobName renames that file to JobC.
                        using (ChangeJobName rename = new ChangeJobName(dc, select))
                        {
                            Get<Control>(rename, "textBox_JobName").Text = "JobC";
                            Assert.True((bool)Call(rename, "Change_JobName"));
                        }
                        // SelectJob delete button on the open job JobA, confirmed.
                        Call(select, "SelectJob_Load");
                        // JobA's row is found by its text and selected. The load above must have
                        // listed it, or FindIndex returns -1.
                        BaseListView list = Get<BaseListView>(select, "listView_CurrentJob");
                        list.ScrollToSelectedItems(list.Items.Cast<ListViewItem>().ToList().FindIndex(i => i.Text == "JobA"));
                        // Delete on the open job, confirmed by the Yes answer.
                        Call(select, "Event_ButtonDelete_Click");
                    }
                    // Deleting the open job leaves the data center with no connection.
                    Assert.Null(dc.DBConnection);
                    // Only JobC remains: JobB became JobC and JobA was deleted.
                    Assert.Equal(new[] { "JobC.moj" }, Directory.GetFiles(folder, "*.moj").Select(Path.GetFileName));
                });
            }
            finally
            {
                JobInfoPrmIO.JobPath = oldPath;
                JobInfoPrmIO.JobPathUSB = oldUsb;
                JobInfoPrmIO.JobFullPath = oldJob;
                Directory.Delete(folder, true);
            }
            // Exactly one box mentions JobA, which is the delete confirmation.
            Assert.Single(ui.Dialogs, d => d.Contains("JobA"));
        }

        [Fact]
        public void RenameDialog_OnTheOpenJob_ShowsItsNameReadOnly_AndOkKeepsTheFile()
        {
            string oldJob = JobInfoPrmIO.JobFullPath;
            // JobFullPath names AppJob's open job once the AppJob is made, so it is read inside
            // the using.
            using (AppJob job = new AppJob())
            {
                string open = JobInfoPrmIO.JobFullPath;
                try
                {
                    new UiScript().Run(() => new Form(), f =>
                    {
                        using (SelectJob select = new SelectJob(job.DataCenter))
                        {
                            // The open job chosen in the list (as its tap sets the two fields).
                            select.GetType().GetField("m_JobFullPath", Any).SetValue(select, open);
                            // Both fields are set as a tap on the list row sets them: the open
                            // job's path and its item.
                            select.GetType().GetField("m_JobItem", Any).SetValue(select, new JobItem(open));
                            using (ChangeJobName rename = new ChangeJobName(job.DataCenter, select))
                            {
                                // OnPageLoad fills the name box from the selected job.
                                Call(rename, "OnPageLoad");
                                TextBoxString name = Get<TextBoxString>(rename, "textBox_JobName");
                                Assert.Equal(Path.GetFileNameWithoutExtension(open), name.Text);
                                // The open job cannot be renamed, so its name box is read-only.
                                Assert.True(name.ReadOnly);
                                // OK with the name unchanged must neither rename nor delete the
                                // file, which is checked after the UI closes.
                                Call(rename, "Event_ButtonOK_Click");
                            }
                        }
                    });
                }
                finally
                {
                    JobInfoPrmIO.JobFullPath = oldJob;
                }
                Assert.True(File.Exists(open));
            }
        }

        [Fact]
        public void ControlJob_TheOpenJobIsRefused()
        {
            string oldPath = JobInfoPrmIO.JobPath;
            UiScript ui = new UiScript();
            using (AppJob job = new AppJob())
            {
                try
                {
                    // SelectJob: the open job chosen in its folder's list, then 管理.
                    ui.Run(() => new Form(), f =>
                    {
                        // The job folder is set to the open job's own folder, so the open job
                        // shows in the list.
                        JobInfoPrmIO.SetJobPath(Path.GetDirectoryName(JobInfoPrmIO.JobFullPath));
                        using (SelectJob select = new SelectJob(job.DataCenter))
                        {
                            Call(select, "SelectJob_Load");
                            // Row 0 is selected as a tap would select it. The test takes it for
                            // the open job.
                            Get<BaseListView>(select, "listView_CurrentJob").ScrollToSelectedItems(0);
                            // 管理 (control job) on the open job.
                            Call(select, "Event_buttonControl_Click");
                        }
                    });
                }
                finally
                {
                    JobInfoPrmIO.JobPath = oldPath;
                }
                // The refusal leaves the control job path empty.
                Assert.Equal(string.Empty, job.DataCenter.ControlJobPath);
            }
            // The only box ends with the resource text that refuses the open job as a control job.
            Assert.Single(ui.Dialogs, d => d.EndsWith(ObveDex.Mobile.App.Properties.Resources.WarMesNotPermitSetControlOfSelectJob));
        }

        /// <summary>
        /// Runs open, which shows a picker of type T, and step on that picker once it is shown with
        /// no message box over it; closes the picker if the step left it open.
        /// </summary>
        private static void Pick<T>(Action open, Action<T> step) where T : Form
        {
            // Set by open or step on the UI thread and rethrown on the test thread after the wait.
            Exception error = null;
            // On the shared UI thread: under Mono a second thread reading X events can take the
            // expose event that the folder tree's scrolling waits for, and the picker then hangs.
            IAsyncResult done = UiThread.Form.BeginInvoke((MethodInvoker)delegate
            {
                // form carries state between ticks. Null means the picker has not been found yet;
                // non-null means step has run and the next tick closes the picker.
                T form = null;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // One tick after the step, the timer stops and closes the picker, whether or
                    // not the step left it open.
                    if (form != null)
                    {
                        timer.Stop();
                        form.Close();
                        return;
                    }
                    // SingleOrDefault throws if two visible pickers of type T are open at once.
                    form = Application.OpenForms.OfType<T>().SingleOrDefault(p => p.Visible);
                    // A MessageBoxForm on top means the picker is not ready for input. form is
                    // reset, so the search repeats on the next tick.
                    if (form != null && !Application.OpenForms.Cast<Form>().Any(b => b.GetType().Name == "MessageBoxForm"))
                    {
                        try { step(form); }
                        catch (Exception ex) { error = ex; }
                    }
                    else
                    {
                        form = null;
                    }
                };
                timer.Start();
                // open shows the picker modally and returns only once it closes. The timer's ticks
                // run inside that modal loop on the same UI thread.
                try { open(); }
                catch (Exception ex) { error = ex; }
                // Disposing stops a timer still running if the picker closed without a tick
                // closing it.
                timer.Dispose();
            });
            // A picker nobody closes keeps the UI thread in its modal loop, so the wait gives up
            // after 60 s.
            if (!done.AsyncWaitHandle.WaitOne(60000))
            {
                throw new TimeoutException("the picker did not close");
            }
            if (error != null)
            {
                // The exception is wrapped so the original, with its stack trace, stays as the
                // inner exception.
                throw new Exception(error.Message, error);
            }
        }

        [Fact]
        public void Pickers_OpenAtAUnixFolder_OkAndCancelGiveItBack()
        {
            // Beside the tests, not in the temp folder: the folder tree lists each folder on the way.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "obvedex-pick-" + Guid.NewGuid().ToString("N"));
            // The file picker is expected to list this empty a.csv.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.csv"), "");
            string cancelled = null, chosen = null;
            // FileChoice File makes the picker choose a file. InitialDirectory opens it at the
            // test's folder.
            FilerForm file = new FilerForm { FileChoice = FilerForm.ChoceType.File, InitialDirectory = folder };
            try
            {
                // The job manager's folder button (JobTool.FolderDialog): cancelled, then OK on the
                // folder it opens expanded and selected.
                Pick<FolderSelectForm>(() => cancelled = JobTool.FolderDialog(folder, JobInfoPrmIO.JobPathUSB), f => Call(f, "Event_ButtonCancel_Click"));
                // The folder the picker opens at is expected to be selected, so OK returns it.
                Pick<FolderSelectForm>(() => chosen = JobTool.FolderDialog(folder, JobInfoPrmIO.JobPathUSB), f => Call(f, "Event_ButtonOK_Click"));
                // A file picker (import, design file, My Menu) lists the folder's file, picked with OK.
                Pick<FileSelectForm>(() => file.ShowDialog(), f =>
                {
                    // Focusing the row is what OK takes as the chosen file.
                    Get<ListView>(f, "listView_Folder").Items.Cast<ListViewItem>().Single(i => i.Text == "a.csv").Focused = true;
                    Call(f, "Event_ButtonOK_Click");
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            // Cancel returns the folder the picker started from.
            Assert.Equal(folder, cancelled);
            // OK's result is normalised with GetFullPath before it is compared with the folder.
            Assert.Equal(folder, Path.GetFullPath(chosen));
            // The picker reports the file as a name within InitialDirectory.
            Assert.Equal(Path.Combine(folder, "a.csv"), Path.Combine(file.InitialDirectory, file.FileName));
        }

        [Fact]
        public void RecentJobs_ReopenedJobIsListedOnce_ClearEmptiesTheList()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obvedex-recent-" + Guid.NewGuid().ToString("N"));
            string oldPath = JobInfoPrmIO.JobPath, oldJob = JobInfoPrmIO.JobFullPath;
            Directory.CreateDirectory(folder);
            // Package 1 is set through the private static field, and Reset in finally undoes it.
            FieldInfo package = typeof(AppPackageTool).GetField("m_Package", BindingFlags.Static | BindingFlags.NonPublic);
            package.SetValue(null, 1u);
            List<int> counts = new List<int>();
            try
            {
                new UiScript { Answer = "Yes" }.Run(() => new Form(), f =>
                {
                    JobInfoPrmIO.SetJobPath(folder);
                    DataCenter dc = new DataCenter();
                    // Two new jobs opened by the job manager, then the first reopened from the recent list (OK).
                    foreach (string name in new[] { "JobA", "JobB" })
                    {
                        // The path is built as CreateJob builds it: job folder, name, job file
                        // extension.
                        string path = PathUtility.GetCombinePath(JobInfoPrmIO.JobPath, name) + JobInfoPrmIO.JobFileExt;
                        DBEngine.CreateJobDB(path);
                        // Each job opened through JobReturn.JobInfo is expected on the recent
                        // list, so both are listed.
                        Assert.True(JobReturn.JobInfo(dc, path));
                    }
                    using (SelectJob select = new SelectJob(dc))
                    {
                        // Only recent entries inside this test's folder are counted, so jobs
                        // recorded by other tests or runs do not matter.
                        Func<int> inFolder = () => Get<List<JobItem>>(select, "m_ListRecentJobItem").Count(j => j.JobFullPath.StartsWith(folder));
                        Call(select, "SelectJob_Load");
                        // The recent jobs tab is taken to be index 0.
                        Get<TabControl>(select, "tabControl").SelectedIndex = 0;
                        // The second row is reopened. Since both jobs are already listed, the
                        // count must stay at 2 and not become 3.
                        Get<BaseListView>(select, "listView_RecentJob").ScrollToSelectedItems(1);
                        Assert.True((bool)Call(select, "SetSelectedJob"));
                        // The form is reloaded so m_ListRecentJobItem reflects the reopen.
                        Call(select, "SelectJob_Load");
                        counts.Add(inFolder());
                        // The recent list's Clear menu, confirmed.
                        Call(select, "Event_MenuItemRecentJobClear_Click");
                        // Counted again after the recent list's Clear menu.
                        counts.Add(inFolder());
                    }
                    // The last job's connection is closed before the folder is deleted.
                    dc.DBConnection.Close();
                });
            }
            finally
            {
                AppPackageTool.Reset();
                JobInfoPrmIO.JobPath = oldPath;
                JobInfoPrmIO.JobFullPath = oldJob;
                Directory.Delete(folder, true);
            }
            // Two entries after the reopen (no duplicate), none after Clear.
            Assert.Equal(new[] { 2, 0 }, counts);
        }

        [Fact]
        public void DeletingTheOpenJob_UnderTheMainScreen_ShowsNoError()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obvedex-delete-" + Guid.NewGuid().ToString("N"));
            string oldPath = JobInfoPrmIO.JobPath, oldJob = JobInfoPrmIO.JobFullPath;
            Directory.CreateDirectory(folder);
            UiScript answers = new UiScript();
            // The instrument's hidden form lives on the shared UI thread, not on this test's.
            UiThread.Invoke(() => ObveDex.Mobile.Communications.SensorDataForm.GetInstance());
            try
            {
                MenuWalkTests.RunSta(() =>
                {
                    // The main module page manager hooks the map layers to the job's coordinate lists.
                    typeof(AppPackageTool).GetField("m_Package", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 1u);
                    // Boxes are answered every 150 ms on this thread's loop, and each one is
                    // recorded.
                    using (Timer boxes = new Timer { Interval = 150 })
                    using (HardStatusBarForm bar = MenuWalkTests.NewStatusBar())
                    using (MainModulePageManager manager = new MainModulePageManager())
                    {
                        boxes.Tick += (s, e) => answers.AnswerMessageBox(null);
                        boxes.Start();
                        // The main screen's own data center is used, so the manager's hooks on the
                        // job's lists are live when the job is deleted.
                        DataCenter dc = MenuWalkTests.DataOf(manager).DataCenter;
                        JobInfoPrmIO.SetJobPath(folder);
                        string a = PathUtility.GetCombinePath(JobInfoPrmIO.JobPath, "JobA") + JobInfoPrmIO.JobFileExt;
                        DBEngine.CreateJobDB(a);
                        Assert.True(JobReturn.JobInfo(dc, a));
                        // The job manager's Delete on the open job, confirmed.
                        using (SelectJob select = new SelectJob(dc))
                        {
                            Call(select, "SelectJob_Load");
                            // Delete on the open job, answered by the timer.
                            Call(select, "Event_ButtonDelete_Click");
                        }
                    }
                }, 60);
            }
            finally
            {
                AppPackageTool.Reset();
                JobInfoPrmIO.JobPath = oldPath;
                JobInfoPrmIO.JobFullPath = oldJob;
                Directory.Delete(folder, true);
            }
            // Exactly one box, titled 確認 (the text before '|'). An error box after the delete
            // would add a second title.
            Assert.Equal(new[] { "確認" }, answers.Dialogs.Select(d => d.Split('|')[0]));
        }

        /// <summary>A reading (degrees, metres) as the instrument gives it, at the time given.</summary>
        private static TSRawData Reading(double ha, double va, double sd, double ht, DateTime time)
        {
            // The angles go from degrees to radians: 90° becomes π/2. The distances are taken as
            // metres.
            TSRawData raw = new TSRawData();
            raw.SetData((Angle)(ha * Math.PI / 180), (Angle)(va * Math.PI / 180), (Distance)sd, (Distance)ht, time);
            return raw;
        }

        /// <summary>
        /// Basic measurement on a new job: BasicMeasureSaveRawInstForm OK records the station TS1
        /// (backsight BS1) from a reading, then the point P7 due east, 50 m level, is recorded.
        /// </summary>
        private static SurveyBasicData StationAndReading(DataCenter dc, TSRawData raw)
        {
            // The instrument's hidden form lives on the shared UI thread, not on this dialog's.
            UiThread.Invoke(() => ObveDex.Mobile.Communications.SensorDataForm.GetInstance());
            // The basic measurement data over the job's data center, with null as the second
            // argument.
            SurveyBasicData data = new SurveyBasicData(dc, null);
            // inst is assigned by Run's factory below and used by the Step, which runs while the
            // dialog is shown.
            BasicMeasureSaveRawInstForm inst = null;
            // Station TS1 and backsight BS1 are entered, then OK records the station from the
            // reading at HA 123.5°, VA 90°, 30 m, height 1.6. That reading is 2 s old.
            new UiScript().Step(() =>
            {
                Get<Control>(inst, "comboBox_NameInst").Text = "TS1";
                Get<Control>(inst, "comboBox_NameBS").Text = "BS1";
                Call(inst, "Event_ButtonOK_Click");
            }).Run(() => inst = new BasicMeasureSaveRawInstForm(data, Reading(123.5, 90, 30, 1.6, DateTime.UtcNow.AddSeconds(-2))), f => inst.ShowDialog());
            // The coordinate page is a form, so it is made and used on the shared UI thread.
            UiThread.Invoke(() =>
            {
                // BasicMeasureRecordFlow.SaveCoordData.
                using (BasicMeasureSaveCoordDataForm page = new BasicMeasureSaveCoordDataForm(data))
                {
                    page.TSRawData = raw;
                    // The target's coordinate is worked out from the station just recorded and the
                    // reading.
                    page.SetCoordinate(raw.PointName, dc.CurrentStation.GetTargetCoordinate(raw));
                    data.PointNameData.PointName = raw.PointName;
                    // RecordToDB_UnVisible stores the point under the given name without showing
                    // the page.
                    page.RecordToDB_UnVisible(data.PointNameData, 0, false);
                }
            });
            return data;
        }

        [Fact]
        public void BasicMeasure_StationAndReading_ExportAsSurveyorRaw()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                // P7 at HA 90°, VA 90° (level), 50 m, target height 1.6.
                TSRawData raw = Reading(90, 90, 50, 1.6, DateTime.UtcNow.AddSeconds(-1));
                raw.PointName = "P7";
                StationAndReading(dc, raw);

                // ExportForm.ExportData, survey data as surveyor raw: the log is read closed.
                string file = Path.Combine(Path.GetDirectoryName(JobInfoPrmIO.LogFileFullPath), "job.raw");
                // The file goes beside the job's log.
                DataExchangeParam param = new DataExchangeParam();
                param.FilePath = file;
                param.Connection = dc.DBConnection;
                param.LogFilePath = JobInfoPrmIO.LogFileFullPath;
                param.ExportFormat = ExportFormat.Bellerio_Raw;
                // Coordinates are rounded to the millimetre.
                param.CoordinateRoundMeter = "0.001";
                CoordinateControlList l = dc.CoordinateControlList;
                // The job's coordinate lists are handed to the exporter.
                param.SetGlobalList(l.ListCC, l.ListSS, l.ListUDF, l.ListCP, l.ListBM, l.ListMid, l.ListEM, l.ListIP);
                // The log is closed for the export, which reads it, and is reopened afterwards at
                // the same path.
                dc.LogWriter.Close();
                // Both callbacks (progress and button enabling) are left empty.
                new ObveDex.Mobile.DataExchange.DataExchange().Export(param, StreamType.File, ExportFormat.Bellerio_Raw, (done, next) => { }, enable => { });
                dc.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
                // Station line: TS1 and backsight BS1, 0.000, then 123.3000 twice. That is the
                // station reading's 123.5°, written as 123°30'00".
                Assert.Contains("ST,TS1,,BS1,,0.000,123.3000,123.3000", File.ReadAllText(file));
                // Side shot P7: the reading's target height 1.600 and distance 50.000.
                Assert.Contains("SS,P7,1.600,50.000,", File.ReadAllText(file));
            }
        }

        /// <summary>
        /// The import's error list (ErrorInfoForm) shows its columns inside the list, and no
        /// base OK at the bottom (it closed nothing; the list's own OK closes it).
        /// </summary>
        [Fact]
        public void ImportErrorList_ColumnsFitInTheList_NoDeadOk()
        {
            // One empty error entry is enough to lay out the list.
            using (ErrorInfoForm form = new ErrorInfoForm(new List<Context.ErrorInfo> { new Context.ErrorInfo() }))
            {
                ListView list = Get<ListView>(form, "listView");
                // The column widths together must fit in the list's client width, so no column
                // spills past its right edge.
                Assert.InRange(list.Columns.Cast<ColumnHeader>().Sum(c => c.Width), 0, list.ClientSize.Width);
                // The base form's OK panel is off, leaving the list's own OK.
                Assert.False(form.PanelButtonOK);
            }
        }

        [Fact]
        public void ObservationEdit_EmptiedNameIsWarnedOfAndNotSaved()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                TSRawData raw = Reading(90, 90, 50, 1.6, DateTime.UtcNow.AddSeconds(-1));
                raw.PointName = "P7";
                StationAndReading(dc, raw);
                // The first measured point of the current station is P7.
                DbBasicMeasurePnt point = DbBasicMeasurePnt.SearchDbByStationID(dc.DBConnection, dc.CurrentStation.StationID)[0];

                // ListViewBasicMeasure's edit: the name emptied, then a tap on OK.
                InputEditRawDataForm edit = null;
                UiScript ui = new UiScript();
                // The first step empties the name while its box has the focus, as typing would.
                ui.Step(() =>
                {
                    Control name = Get<Control>(edit, "comboBox_Name");
                    name.Focus();
                    name.Text = string.Empty;
                }).Step(() =>
                {
                    // button_OK is a private field of BaseForm, so it is read through that type.
                    Button ok = (Button)typeof(BaseForm).GetField("button_OK", Any).GetValue(edit);
                    ok.Focus();
                    // The focus moves to OK before the click, as a tap gives it.
                    ok.PerformClick();
                }).Run(() => edit = new InputEditRawDataForm(dc, dc.CurrentStation.StationID, point.BasicMsrPntID), f => edit.ShowDialog());
                // A warning box was shown.
                Assert.NotEmpty(ui.Dialogs);
                DbTSRawData stored = DbTSRawData.SearchDB(dc.DBConnection, point.TSRawID.Value);
                // The stored point name is still P7, so the emptied name was not saved.
                Assert.Equal("P7", DbPointNameControl.SearchDB(dc.DBConnection, stored.PointID).PointName);
            }
        }

        [Fact]
        public void CommSettings_AreSavedAndReadBack()
        {
            // CommPrmForm: m_CommPrmIO.Read(), the choices set, m_CommPrmIO.Write().
            CommPrmIO old = new CommPrmIO();
            // All current settings are read first and written back in finally, so the test leaves
            // them as it found them.
            old.Read();
            try
            {
                CommPrmIO prm = new CommPrmIO();
                // Read first, so fields not set here keep their stored values when written.
                prm.Read();
                prm.PortName = "COM7";
                prm.BaudRate = 9600;
                prm.DataBits = 7;
                prm.Parity = Parity.Even;
                prm.StopBits = StopBits.Two;
                prm.Write();

                CommPrmIO read = new CommPrmIO();
                read.Read();
                // A fresh instance reads back each value written.
                Assert.Equal(new object[] { "COM7", 9600, 7, Parity.Even, StopBits.Two },
                    new object[] { read.PortName, read.BaudRate, read.DataBits, read.Parity, read.StopBits });
            }
            finally
            {
                old.Write();
            }
        }

        [Fact]
        public void InitialSettings_OkKeepsTheAngleUnit()
        {
            // Utility > 設定の初期化 > OK, the units untouched (their tab is removed).
            ConstantData.AngleUnit = AngleUnit.DMS;
            InitialPrmForm form = null;
            // OK is pressed while the dialog is shown. Afterwards the angle unit must still be
            // DMS.
            new UiScript().Step(() => Call(form, "Event_ButtonOK_Click"))
                .Run(() => form = new InitialPrmForm(new DataCenterComponent().DataCenter.CurrentStation), f => f.ShowDialog());
            Assert.Equal(AngleUnit.DMS, ConstantData.AngleUnit);
        }

        [Fact]
        public void CodeList_ACommentKeepsTheCodesAfterIt()
        {
            // CodeListSelectForm reads a code list whose codes are separated by an XML comment.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            // Two codes with an XML comment node between them.
            File.WriteAllText(path, "<codeList><code remark=\"a\">A</code><!-- b --><code remark=\"b\">B</code></codeList>");
            CodeListSelectForm form = null;
            int codes = 0;
            try
            {
                new UiScript().Step(() =>
                {
                    // LoadCodeFile is private and is invoked while the form is shown.
                    form.GetType().GetMethod("LoadCodeFile", Any).Invoke(form, new object[] { path });
                    codes = Get<TreeView>(form, "treeView_Code").Nodes.Count;
                }).Run(() => form = new CodeListSelectForm(), f => f.ShowDialog());
            }
            finally
            {
                File.Delete(path);
            }
            // Both codes: reading goes on past the comment.
            Assert.Equal(2, codes);
        }

        [Fact]
        public void CommSettings_OkOpensTheChosenPort()
        {
            // CommPrmForm offers the COMn that have a device here and OK opens the one chosen, also when
            // the start opened none (the remote-command link then joins it on a measuring screen's activation).
            CommPrmIO old = new CommPrmIO();
            old.Read();
            DataCenter dc = new DataCenterComponent().DataCenter;
            // OBVEDEX_COM1 names the pty's program end as the device behind COM1, so the form
            // offers COM1. The pty is disposed after the finally clears the variable.
            using (PtyPair pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("OBVEDEX_COM1", pty.ProgramEnd);
                CommPrmForm form = null;
                try
                {
                    // No link open before the form, the case where the start opened none.
                    dc.CommObject = null;
                    new UiScript()
                        .Step(() =>
                        {
                            // Find searches recursively, since the controls sit inside panels.
                            ComboBox port = (ComboBox)form.Controls.Find("comboBox_PortName", true)[0];
                            port.SelectedItem = "COM1";
                            ((Button)form.Controls.Find("button_OK", true)[0]).PerformClick();
                        })
                        .Run(() => form = new CommPrmForm(), f => form.ShowDialog());
                    // OK is expected to put an open port on the data center.
                    Assert.True(dc.CommObject != null && dc.CommObject.IsOpen, "COM1 not opened");
                }
                finally
                {
                    // The port is closed and cleared, and the settings are written back, even when
                    // the assertion fails.
                    if (dc.CommObject != null)
                    {
                        dc.CommObject.Close();
                    }
                    dc.CommObject = null;
                    Environment.SetEnvironmentVariable("OBVEDEX_COM1", null);
                    old.Write();
                }
            }
        }

        [Fact]
        public void Memo_IsWrittenToTheLogAndShownInItsHtml()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                // MainMyMenu_CommonModule.memoForm_Recorded.
                LogRecord log = new LogRecord(dc.LogWriter, dc.CurrentStation);
                // One memo tag with its text. The Japanese text checks that non-ASCII text reaches
                // the HTML.
                log.LogStart(TagNo.Memo);
                log.LogOutValue<string>(AtrNo.MemoData, "memo-t8 測点");
                log.LogEnd();

                // LogConditionForm.MovoToTheFormLogVewr with today's range.
                LogViewData data = new LogViewData { LogFile = JobInfoPrmIO.LogFileFullPath };
                // The HTML is written beside the log, in the job's folder.
                string html = Path.Combine(Path.GetDirectoryName(data.LogFile), "log.htm");
                // LogSetting is left as a new LogViewData has it.
                Assert.True(LogToHTML.Transform(data.LogFile, html, data.LogSetting));
                // The memo text appears in the HTML.
                Assert.Contains("memo-t8 測点", File.ReadAllText(html));
            }
        }

        [Fact]
        public void FormControl_UserSectionRecordIsLogged()
        {
            using (AppJob job = new AppJob())
            {
                // FormCtrlRecordForm.Record of an arbitrary-section point (FormCtrlUserSurveySelectForm sets Any).
                FormControlMeasurePoint point = new FormControlMeasurePoint();
                // Any is the arbitrary-section type.
                point.Type = FormControlMeasurePoint.MeasureSectionType.Any;
                // An empty section and empty strings are enough for the record.
                new LogRecord(job.DataCenter.LogWriter, job.DataCenter.CurrentStation).LogSvyFormCalc(point, new XSection(), "", "", "");
                // The log names the arbitrary-section work.
                Assert.Contains("出来形観測-任意断面", File.ReadAllText(JobInfoPrmIO.LogFileFullPath));
            }
        }

        [Fact]
        public void LogCondition_SurveyWorksAllHaveNames()
        {
            // BaseLogConditionForm.OnPageLoad: the work list of the survey class (its spare slot showed the item type's name).
            object[] args = { null };
            // The method fills an out array. Invoke writes it back into args[0].
            typeof(BaseLogConditionForm).GetMethod("SetupSvyComboItemList", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            // Each work item must have a display name.
            foreach (object item in (Array)args[0])
                Assert.NotNull(item.GetType().GetProperty("DisplayName").GetValue(item, null));
        }

        /// <summary>A road BP (0,0), IP1 (100,0) R 50, EP (100,100) (or the points given) input as the centre-line forms do.</summary>
        private static DialogResult CreateRoad(DataCenter dc, double bpN = 0, double bpE = 0, double ipN = 100, double ipE = 0, double epN = 100, double epE = 100, double a = 0)
        {
            // CreateRoad OK (new road, IP coordinate method).
            using (CreateRoad create = new CreateRoad(dc, null))
            {
                // A new road R1 with a station pitch of 20 m.
                Get<Control>(create, "comboBox_RoadName").Text = "R1";
                Get<ComboBoxDistance>(create, "comboBoxPitch").Data = (Distance)20d;
                Call(create, "CreateRoadNew");
            }
            // The road's horizontal alignment, which CreateRoadNew has just put on the data
            // center.
            DbHorizontal horizontal = dc.Horizontal;
            // The list view only holds the centre-line input, so a new one is enough here.
            CenterLineData data = new CenterLineData(dc, horizontal, new BaseListView());
            // InputCenterLineBPForm OK: the start point.
            data.TempCoord = new SurveyCoordinate(bpN, bpE, 0, "BP");
            // BP is element point 0.
            data.AddElementList(data.TempCoord, 0);
            // The horizontal alignment is stored before the IPs are added.
            horizontal.UpdateToDB(dc.DBConnection);
            // InputCenterIPCDForm OK: IP1 with R 50 (turning right), then the end point.
            data.AddIPList(new SurveyCoordinate(ipN, ipE, 0, "IP1"), a, (Distance)50d, a, false, false, 0);
            // EP is added with radius 0 at position 1. For IP1, a fills the slots on both sides of
            // R 50: the clothoid tests pass 30, the others leave 0.
            data.AddIPList(new SurveyCoordinate(epN, epE, 0, "EP"), 0, (Distance)0d, 0, false, false, 1);
            // InputCenterPageForm finish.
            return CenterLineData.CalcCenterLine(data, true);
        }

        private static object CallStatic(Type type, string method, params object[] args)
        {
            // Static members, public or private. The args are passed as given, so out values come
            // back in the array.
            return type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
        }

        [Fact]
        public void XSection_IsInputOnTheRoadAndReadBack()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    // Defaults: BP (0,0), IP1 (100,0), EP (100,100), R 50. The tangent length is R
                    // tan 45° = 50, so BC is at 50, the arc is 50π/2 = 78.54, and EP is at 178.54.
                    Assert.Equal(DialogResult.OK, CreateRoad(dc));
                    // EditXSectionNameForm OK (centre point picked on the road), then EditXSectionMapForm
                    // with a 3.5 m 2 % lane each side, OK.
                    object[] args = { dc, "EP", new SurveyCoordinate(100, 100, 0, "EP"), null };
                    // CheckInputData puts the new section at EP into args[3].
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "CheckInputData", args));
                    XSection xs = (XSection)args[3];
                    XSectionEditTool.InitComposedPoints(ref xs, 1);
                    // 2 % of 3.5 m is 0.07, so the edge is 0.07 below the centre. The true and
                    // false arguments give the two sides.
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, true, 1));
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, false, 1));
                    args = new object[] { xs, true };
                    // SetXSectionBuildForm replaces args[0] with the built section.
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "SetXSectionBuildForm", args));
                    Assert.True(InputXSection.AddXSection(dc, (XSection)args[0], true));
                });
                List<DbXSection> list = DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID);
                // One section, at EP's 178.54.
                Assert.Equal(178.54, Math.Round((double)Assert.Single(list).CumulativeDist, 2));
            }
        }

        [Fact]
        public void XSection_OnARoadWithNoVertical_KeepsItsHeightsInItsMap()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    // A road with no vertical design, and a section with a 3.5 m 2 % lane on the left.
                    Assert.Equal(DialogResult.OK, CreateRoad(dc));
                    // The same section as above, on the left side only.
                    object[] args = { dc, "EP", new SurveyCoordinate(100, 100, 0, "EP"), null };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "CheckInputData", args));
                    XSection xs = (XSection)args[3];
                    XSectionEditTool.InitComposedPoints(ref xs, 1);
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, true, 1));
                    args = new object[] { xs, true };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "SetXSectionBuildForm", args));
                    Assert.True(InputXSection.AddXSection(dc, (XSection)args[0], true));
                    // MapXSectionControlForm (横断図) reads the section as SetupData does.
                    int id = DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID)[0].XSectionID;
                    // A new section is filled as the map screen fills it.
                    XSection map = new XSection();
                    XSectionControlEx.SetSelectedXSectionData(dc, map, id, XSectionControl.GetBuildFormList(dc, id, dc.XSectType));
                    // Centre 0, then the lane edge at -0.07: without a vertical design the input
                    // heights are kept.
                    Assert.Equal(new[] { 0, -0.07 }, map.ComposedPoints.Select(p => Math.Round((double)p.Height, 3)));
                });
            }
        }

        [Fact]
        public void XSecEdit_MovedToAnotherDistance_KeepsTheOldSectionWhenTheAddFails()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    Assert.Equal(DialogResult.OK, CreateRoad(dc));
                    object[] args = { dc, "EP", new SurveyCoordinate(100, 100, 0, "EP"), null };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "CheckInputData", args));
                    XSection xs = (XSection)args[3];
                    XSectionEditTool.InitComposedPoints(ref xs, 1);
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, true, 1));
                    args = new object[] { xs, true };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "SetXSectionBuildForm", args));
                    Assert.True(InputXSection.AddXSection(dc, (XSection)args[0], true));
                    // 編集: the section moved to 100 m with no points left, OK: the add fails, the old section stays.
                    int id = DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID)[0].XSectionID;
                    // The stored section is read back the way the edit screen gets it.
                    XSection old = new XSection();
                    XSectionControlEx.SetSelectedXSectionData(dc, old, id, XSectionControl.GetBuildFormList(dc, id, dc.XSectType));
                    // The edit works on a copy, so the old section stays as it was for the
                    // comparison.
                    XSection moved = XSectionControlEx.CopyXSection(dc, old);
                    moved.CumulativDist = (Distance)100d;
                    moved.ComposedPoints.Clear();
                    // A section with no points cannot be added, so the edit fails.
                    Assert.False(InputXSection.EditXSection(dc, old, moved, true));
                    // The old section is still stored once at 178.54, not deleted by the failed
                    // move.
                    Assert.Equal(178.54, Math.Round((double)Assert.Single(DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID)).CumulativeDist, 2));
                    // With its points the move is stored.
                    moved = XSectionControlEx.CopyXSection(dc, old);
                    moved.CumulativDist = (Distance)100d;
                    Assert.True(InputXSection.EditXSection(dc, old, moved, true));
                    // Moved with its points, it is stored once at 100.
                    Assert.Equal(100, Math.Round((double)Assert.Single(DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID)).CumulativeDist, 2));
                });
            }
        }

        [Fact]
        public void XSecEdit_TapeOffsetsAddedToTwoPointsInTurn_AreEachListedOnceAboveTheirPoint()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    Assert.Equal(DialogResult.OK, CreateRoad(dc));
                    // Points A and B, then tape offsets to A, B and A again; XSecEditSelectForm lists them by ReadAllData.
                    XMeasureControl control = new XMeasureControl(dc);
                    // A measurement set named X1, stored before its points so they can refer to
                    // its ID.
                    XMeasurePnts pnts = new XMeasurePnts { Name = "X1" };
                    control.AddToDB(pnts);
                    // A station at the origin with an instrument height of 1.5.
                    Station station = MeasureTests.SetStation(dc, 0, 0, 0, 1.5);
                    XMeasurePnt a = new XMeasurePnt { XMeasurePntsID = pnts.XMeasurePntsID };
                    // A at HA 10° and B at HA 20°, both level at 5 m.
                    TSRawData rawA = Reading(10, 90, 5, 1.5, DateTime.UtcNow);
                    rawA.PointName = "A";
                    control.AddToDB(station, a, rawA);
                    XMeasurePnt b = new XMeasurePnt { XMeasurePntsID = pnts.XMeasurePntsID };
                    TSRawData rawB = Reading(20, 90, 5, 1.5, DateTime.UtcNow);
                    rawB.PointName = "B";
                    control.AddToDB(station, b, rawB);
                    List<string> offsets = new List<string>();
                    foreach (XMeasurePnt p in new[] { a, b, a })
                    {
                        // 1 m wide, no height. The three offsets go to A, B and A again, in that
                        // order.
                        XMeasureTapeOffset t = new XMeasureTapeOffset { XMeasurePntID = p.XMeasurePntID, OffsetW = 1, OffsetH = 0 };
                        control.AddToDB(t);
                        // Each offset's ID is recorded as "T" plus the ID, in the order added.
                        offsets.Add("T" + t.XSTapeOffsetID);
                    }
                    List<XSecAllData> list = new XSecEditParts(dc).ReadAllData(pnts);
                    // Expected order: B's offset, B, then A's second and first offsets, then A.
                    // Each offset appears once, above its own point.
                    Assert.Equal(new[] { offsets[1], "P" + b.XMeasurePntID, offsets[2], offsets[0], "P" + a.XMeasurePntID },
                        list.Select(d => (d.AllDataType == AllDataType.XMeasurePnt ? "P" : "T") + d.PntID));
                });
            }
        }

        /// <summary>DesignXml20 with a level vertical at 10 and sections NO.1 (20 m) and NO.2+10 (50 m), each CL and R1.</summary>
        internal static string DesignWithSections()
        {
            // {0} is the section name and {1} its cumulative distance. Each section has CL at the
            // centre and R1 3 m right, 0.06 lower (2 %).
            string x = "<tsf:XSection name=\"{0}\" cumulativeDist=\"{1}\" controlSect=\"true\"><tsf:BuildForm name=\"Fill\">" +
                "<tsf:ComposedPnt code=\"CL\" location=\"Center\" existence=\"true\">0 0</tsf:ComposedPnt>" +
                "<tsf:ComposedPnt code=\"R1\" location=\"Right\" dataType=\"WidthHeight\" existence=\"true\">3 -0.06</tsf:ComposedPnt></tsf:BuildForm></tsf:XSection>";
            // A level vertical V1 at elevation 10 over 0–100 m is added after the horizontal, and
            // the two sections before the closing tag. NO.2+10 at 50 m is 2 × 20 + 10.
            return ObveDex.Mobile.Tests.DBManager.JobDatabaseTests.DesignXml20.Replace("</rgm:Horizontal>", "</rgm:Horizontal><rgm:Vertical Name=\"V1\" CumulativeDist=\"0\" Length=\"100\">" +
                "<rgm:PVI PVIType=\"始点\"><rgm:PVIPnt CumulativeDist=\"0\" E=\"10\"/></rgm:PVI><rgm:PVI PVIType=\"終点\"><rgm:PVIPnt CumulativeDist=\"100\" E=\"10\"/></rgm:PVI></rgm:Vertical>")
                .Replace("</tsf:TSFormControlData>", "<tsf:XSections refAlign=\"Main\" refVertical=\"V1\">" + string.Format(x, "NO.1", 20) + string.Format(x, "NO.2+10", 50) + "</tsf:XSections></tsf:TSFormControlData>");
        }

        [Fact]
        public void XSections_OfADesign_AreAllListedPastOneWithNoPoints()
        {
            // Selecting the road fills in a section at 40 m between the design's two; the centre
            // coded "CL" is taken there as a left point (XSectionBuilder.AddNewPnts), so it has none.
            using (AppJob job = new AppJob(DesignWithSections()))
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    // SelectRoad OK: the road's cross-section type, then the road.
                    DbAlignment road = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                    // The road's first cross-section type is made current, as SelectRoad sets it
                    // before the road.
                    dc.XSectType = XSectionControl.GetXSectTypeListByRoad(dc, road.AlignmentID)[0];
                    SelectRoad.SetSelectRoad(dc, road, DbHorizontal.SearchDB(dc.DBConnection, road.AlignmentID));
                    // The CAD component sets itself up from the selected road.
                    RoadCadComponent cad = new RoadCadComponent(new System.ComponentModel.Container());
                    cad.SetupRoadData(dc);
                    // Both design sections, in order, are listed.
                    Assert.Equal(new[] { "NO.1", "NO.2+10" }, cad.XSectionDataCtrl.Select(d => d.XSection.Name));
                });
            }
        }

        [Fact]
        public void RoadManager_InfoPaneShowsOnlyTheClickedRoad()
        {
            // A second road, Side, a 50 m straight, is added beside the design's Main.
            string xml = ObveDex.Mobile.Tests.DBManager.JobDatabaseTests.DesignXml20.Replace("</rgm:Alignments>", "<rgm:Alignment Name=\"Side\" RefCRS=\"JGD2000-9\">" +
                "<rgm:Horizontal Name=\"H2\" StartStationNO=\"0\" StartAddDist=\"0\" CumulativeDist=\"0\" EndStationNO=\"2\" EndAddDist=\"10\" Length=\"50\" Method=\"要素法\">" +
                "<rgm:StationEquation><rgm:Interval Main=\"20\"/></rgm:StationEquation>" +
                "<rgm:ElementPnts><rgm:ElementPnt Name=\"BP\" x=\"0\" y=\"0\"/><rgm:ElementPnt Name=\"EP\" x=\"50\" y=\"0\"/></rgm:ElementPnts>" +
                "<rgm:GmElement Name=\"E1\" StartElementPnt=\"BP\" EndElementPnt=\"EP\"><rgm:Line/></rgm:GmElement></rgm:Horizontal></rgm:Alignment></rgm:Alignments>");
            using (AppJob job = new AppJob(xml))
            {
                // SelectRoad (ジョブ ▸ 路線管理): a click on one road, then on the other.
                UiThread.Invoke(() =>
                {
                    using (SelectRoad form = new SelectRoad(job.DataCenter))
                    {
                        form.Show();
                        ListView roads = Get<ListView>(form, "listView");
                        // Row 0 is clicked, then row 1. The pane must show only the last one.
                        foreach (int i in new[] { 0, 1 })
                        {
                            roads.Items[i].Focused = true;
                            roads.Items[i].Selected = true;
                        }
                        ListView pane = Get<ListView>(form, "listView_Detail");
                        // The count of detail rows for a single road.
                        Assert.Equal(11, pane.Items.Count);
                        // Row 1 is Main, so the pane shows Main's details.
                        Assert.Equal("Main", roads.Items[1].Text);
                        // Main's horizontal alignment is H1.
                        Assert.Equal("H1", pane.Items[0].SubItems[1].Text);
                    }
                });
            }
        }

        [Fact]
        public void XSection_UserDetailPageClosesOnCancel()
        {
            using (AppJob job = new AppJob())
            {
                // ListViewXSectionSelectForm.MoveToThe_ViewDetailXSectionUser, then Cancel.
                UiThread.Invoke(() =>
                {
                    using (ViewDetailXSectionUserForm form = new ViewDetailXSectionUserForm(job.DataCenter))
                    {
                        form.Show();
                        ((Button)form.Controls.Find("button_Cancel2", true)[0]).PerformClick();
                        // Cancel hides the page.
                        Assert.False(form.Visible);
                    }
                });
            }
        }

        [Fact]
        public void Road_CenterLineByIPIsCalculatedIntoElements()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                // The default road: BP (0,0), IP1 (100,0), EP (100,100), R 50.
                UiThread.Invoke(() => Assert.Equal(DialogResult.OK, CreateRoad(dc)));
                List<DbGmElement> elements = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                // The elements are sorted by cumulative distance for a fixed order.
                elements.Sort(CenterLineData.CompareByCumulativeDist);
                // Straight from 0, arc from BC at 50 (R tan 45°), straight from EC at 50 + 78.54 =
                // 128.54.
                Assert.Equal(new[] { 0, 50, 128.54 }, elements.Select(e => Math.Round((double)e.CumulativeDist, 2)));
                // Total length 128.54 + 50 = 178.54.
                Assert.Equal(178.54, Math.Round((double)DbHorizontal.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID).Length, 2));
            }
        }

        [Fact]
        public void Road_StartPointNamedOffTheStations_IsNoStation()
        {
            // InputCenterLineBPForm OK reads the start point's name as a station; "BP" is none, so the
            // form takes the start station from its distance, while "NO.5+5" is station 5 + 5 m.
            Assert.Null(XSectionControl.ToNumberPoint("BP", "NO.", (Distance)20d, null, null));
            // With a pitch of 20, NO.5+5 is 5 × 20 + 5 = 105.
            Assert.Equal(105, (double)XSectionControl.ToNumberPoint("NO.5+5", "NO.", (Distance)20d, null, null).CumulativeDist, 6);
        }

        [Fact]
        public void Road_PointNamedByCumulativeDistance_KeepsTheZeroAfterThePoint()
        {
            // A road named by cumulative distance shows 10.05 m as 0K010.050, not 0K010.50.
            NamePrmIO name = new NamePrmIO();
            name.Read();
            // Names shown by cumulative distance with no prefix. The earlier settings are written
            // back in finally.
            new NamePrmIO { PntDspStyle = PointDspStyle.CumulativeDist, PrefixNO = string.Empty }.Write();
            try
            {
                // 10.05 m shows as 0 km, 010.050 m, with three decimals.
                Assert.Equal("0K010.050", new RoadPointName().ToString("10.05"));
            }
            finally
            {
                name.Write();
            }
        }

        [Fact]
        public void Road_StartingOffAStation_EndsAtItsStationByHand()
        {
            // BP 245.3 with pitch 20 is 12 + 5.3; 100 m on, 345.3 = 17 x 20 + 5.3.
            DbHorizontal horizontal = new DbHorizontal { CumulativeDist = (Distance)245.3, StartStationNO = 12, StartAddDist = (Distance)5.3, IntervalMain = (Distance)20d, Length = (Distance)100d };
            // The end is at 245.3 + 100 = 345.3, which is 17 × 20 + 5.3.
            CenterLineData.SetHorizontalStationNo(horizontal);
            Assert.Equal(17, horizontal.EndStationNO);
            Assert.Equal(5.3, (double)horizontal.EndAddDist, 6);
        }

        [Fact]
        public void Road_StationPointsOnACurveLieOnTheArc_RightAndLeft_AndOnAClothoid()
        {
            // R 50 through a right angle, BC 50 m from the start: NO.3 (60 m) lies 10 m into the
            // arc, 0.2 rad round. By hand: right curve (0,0)-(100,0)-(100,100), BC (50,0), centre
            // (50,50): (50 + 50 sin 0.2, 50 (1 - cos 0.2)), tangent 0.2; left curve
            // (100,200)-(100,300)-(200,300), BC (100,250), centre (150,250):
            // (100 + 50 (1 - cos 0.2), 250 + 50 sin 0.2), tangent π/2 - 0.2.
            double s = 50 * Math.Sin(0.2), c = 50 * (1 - Math.Cos(0.2));
            // Each row holds BP, IP and EP as N,E pairs, then the expected N, E and tangent of
            // NO.3.
            foreach (double[] road in new[] { new double[] { 0, 0, 100, 0, 100, 100, 50 + s, c, 0.2 },
                                              new double[] { 100, 200, 100, 300, 200, 300, 100 + c, 250 + s, Math.PI / 2 - 0.2 } })
            {
                // Each road gets its own job, so the single horizontal is the one just made.
                using (AppJob job = new AppJob())
                {
                    DataCenter dc = job.DataCenter;
                    UiThread.Invoke(() => Assert.Equal(DialogResult.OK, CreateRoad(dc, road[0], road[1], road[2], road[3], road[4], road[5])));
                    // NO.3 is the point at 60 m, matched within 1e-6.
                    DbIntermediatePnt no3 = DbIntermediatePnt.GetIntermediatePntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID)
                        .Single(p => Math.Abs((double)p.CumulativeDist - 60) < 1e-6);
                    // Coordinates and tangent are compared to three decimals.
                    Assert.Equal(road.Skip(6).Select(v => Math.Round(v, 3)),
                        new[] { (double)no3.CoordValue.N, (double)no3.CoordValue.E, (double)no3.TangentAngle }.Select(v => Math.Round(v, 3)));
                }
            }
            // The right curve with clothoids A 30 (R 50): 10 m past KA the point lies
            // (10 - 10^5 / (40 A^4), 10^3 / (6 A^2)) from KA, the tangent turned 10^2 / (2 A^2).
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                // The default road with clothoids A 30 on both sides of R 50.
                UiThread.Invoke(() => Assert.Equal(DialogResult.OK, CreateRoad(dc, a: 30)));
                List<DbGmElement> elements = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                elements.Sort(CenterLineData.CompareByCumulativeDist);
                List<DbElementPnt> points = DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                // KA is the start point of element 1, the first clothoid, since the elements are
                // sorted.
                Coordinate ka = points.Single(p => p.ElementPntID == elements[1].StartPntID).CoordValue;
                // 10 m into element 1, with offset 0.
                RoadPositionInfo at = RoadCalculator.CalcCoordinate(elements[1].CumulativeDist + 10, 0, points, elements, null, null, false);
                // With A 30: 10 - 10^5 / (40 × 810000) = 9.997 along the road (north), 1000 / (6 ×
                // 900) = 0.185 east, and a tangent of 100 / (2 × 900) = 0.056 rad.
                Assert.Equal(new[] { 9.997, 0.185, 0.056 },
                    new[] { (double)(at.CenterCoord.N - ka.N), (double)(at.CenterCoord.E - ka.E), (double)at.TangentLineAngle }.Select(v => Math.Round(v, 3)));
            }
        }

        [Fact]
        public void Road_APointBesideTheClothoidStart_HasItsOffset()
        {
            // The right curve with clothoids A 30: a point 5 m east of KA, square to the road
            // running north there, lies at KA's distance 5 m right of the centre line.
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() => Assert.Equal(DialogResult.OK, CreateRoad(dc, a: 30)));
                List<DbGmElement> elements = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                elements.Sort(CenterLineData.CompareByCumulativeDist);
                List<DbElementPnt> points = DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                Coordinate ka = points.Single(p => p.ElementPntID == elements[1].StartPntID).CoordValue;
                // The whole road is searched, from the first element's start to the last element's
                // end.
                RoadPositionInfo at = RoadCalculator.SearchPoint(new Coordinate(ka.N, ka.E + 5), elements[0].CumulativeDist,
                    elements[elements.Count - 1].CumulativeDist + elements[elements.Count - 1].Length, points, elements, null);
                // KA's cumulative distance, 5 m right.
                Assert.Equal(new[] { Math.Round((double)elements[1].CumulativeDist, 3), 5.0 },
                    new[] { (double)at.CumulativeDist, (double)at.OffsetDist }.Select(v => Math.Round(v, 3)));
            }
        }
    

        [Fact]
        public void BearingDistance_ARightArcTurnsRight()
        {
            // 角度距離入力: from the end of a straight 45° 50 m from (10,20), a right arc R 30 length 40.
            // By hand: chord 60 sin(2/3) at 45° + 2/3 rad gives (49.750, 92.196), tangent 45° + 4/3 rad.
            DbElementPnt start = new DbElementPnt();
            // The end of the straight: 50√0.5 = 35.355 added to each of 10 and 20.
            start.CoordValue = new Coordinate(10 + 50 * Math.Sqrt(0.5), 20 + 50 * Math.Sqrt(0.5));
            // A clockwise (right) arc of R 30 and length 40 turns 40 / 30 = 4/3 rad. Its chord is
            // 2 × 30 × sin(2/3).
            DbGmElement arc = new DbGmElement { LineType = LineElementType.CurveLine, Direction = DirectionType.CW, R1 = 30, Length = 40, TangentAngle = Math.PI / 4 };
            RoadPositionInfo end = BearingDistCalc.CalcCoordinate(start, arc);
            // The end point and the tangent 45° + 4/3 rad, to three decimals.
            Assert.Equal(new[] { 49.750, 92.196, Math.Round(Math.PI / 4 + 4 / 3d, 3) },
                new[] { (double)end.CenterCoord.N, (double)end.CenterCoord.E, (double)end.TangentLineAngle }.Select(v => Math.Round(v, 3)));
        }

        /// <summary>A road by bearing and distance (片押し法): BP (0,0) heading north, as CreateRoad and InputCenterLineBPForm store it.</summary>
        private static CenterLineData BearingRoad(DataCenter dc)
        {
            // A new road R1 with a pitch of 20 m, as in CreateRoad above.
            using (CreateRoad create = new CreateRoad(dc, null))
            {
                Get<Control>(create, "comboBox_RoadName").Text = "R1";
                Get<ComboBoxDistance>(create, "comboBoxPitch").Data = (Distance)20d;
                Call(create, "CreateRoadNew");
            }
            // CenterLine.InputCenterLine: 片押し法 chosen.
            dc.Horizontal.Method = HorizontalMethod.BearingDist;
            CenterLineData data = new CenterLineData(dc, dc.Horizontal, new BaseListView());
            // Input continues element by element from BP.
            data.EditMode = CenterLineData.EditModeT.CONTINUOUS_BP;
            // InputCenterLineBPForm OK: the start point, heading 0.
            data.AddElementList(new SurveyCoordinate(0, 0, 0, "BP"), 0);
            // The first element starts at the road's start distance, heading 0 (north).
            data.TempGmElem = new DbGmElement { CumulativeDist = dc.Horizontal.CumulativeDist, TangentAngle = 0 };
            dc.Horizontal.UpdateToDB(dc.DBConnection);
            // Page 1 is the first element after BP.
            data.PageNumber = 1;
            return data;
        }

        /// <summary>InputBearingDistForm on the data's page: set fills it in, OK, and the end point is named EP on InputRoadCoordinateForm.</summary>
        private static void BearingDistPage(CenterLineData data, Action<InputBearingDistForm> set)
        {
            InputBearingDistForm form = null;
            Form road = null;
            new UiScript().Step(() =>
            {
                set(form);
                // OK opens the coordinate form for the end point. This timer finds it while it is
                // shown.
                Timer coord = new Timer { Interval = 150 };
                coord.Tick += (s, e) =>
                {
                    InputRoadCoordinateForm open = Application.OpenForms.OfType<InputRoadCoordinateForm>().FirstOrDefault(f => f.Visible);
                    if (open != null)
                    {
                        coord.Stop();
                        Control name = (Control)typeof(BaseInputCoordinateForm).GetField("comboBox_Name", Any).GetValue(open);
                        // The end point gets the name EP only if the box is empty.
                        name.Text = name.Text.Length == 0 ? "EP" : name.Text;
                        Call(open, "Event_ButtonOK_Click");
                    }
                };
                coord.Start();
                // OK on the element page returns once the coordinate form has been answered.
                Call(form, "Event_ButtonOK_Click");
                coord.Dispose();
            }).Run(() =>
            {
                // ListViewRoadForm behind, its input list showing the road.
                road = new Form();
                // The data's list view sits on a shown form, as on ListViewRoadForm, so the page
                // can refresh it.
                data.ListView = new BaseListView { Dock = DockStyle.Fill, View = View.Details };
                road.Controls.Add(data.ListView);
                road.Show();
                data.ListView.AddColumns("Point", data.ListView.Width - 5, false);
                // The list is filled from the data before the page opens.
                ElementCalc.CreateListView(data);
                return form = new InputBearingDistForm(data);
            }, f => { form.ShowDialog(); road.Dispose(); });
        }

        [Fact]
        public void BearingDistance_AStraightInput_SavesTheCentreLineAsDone()
        {
            // 片押し法: BP (0,0), a straight 100 m north; the centre line is stored as done (完了).
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                CenterLineData data = null;
                UiThread.Invoke(() => data = BearingRoad(dc));
                // Only the length is set: a straight of 100 m.
                BearingDistPage(data, form => Get<ComboBoxDistance>(form, "comboBox_Length").Data = (Distance)100d);
                DbHorizontal horizontal = DbHorizontal.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                // The centre line is 100 m long.
                Assert.Equal(100, Math.Round((double)horizontal.Length, 3));
                // The alignment is stored as done.
                Assert.Equal(InputStat.Done, horizontal.InputStat);
            }
        }

        [Fact]
        public void BearingDistance_AnArcEditedToTurnLeft_TurnsLeft()
        {
            // 片押し法: BP (0,0) heading north, an arc R 50 length 50 input turning right, then edited
            // (list ▸ edit) to turn left. By hand: EP (50 sin 1, -50 (1 - cos 1)) = (42.074, -22.985).
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                CenterLineData data = null;
                UiThread.Invoke(() => data = BearingRoad(dc));
                BearingDistPage(data, form =>
                {
                    // An arc of R 50 and length 50, turning right by default.
                    Get<RadioButton>(form, "radioButton_Curve").Checked = true;
                    Get<ComboBoxDistance>(form, "comboBox_R").Data = (Distance)50d;
                    Get<ComboBoxDistance>(form, "comboBox_Length").Data = (Distance)50d;
                });
                // ListViewRoadForm edit on the arc's row.
                data.EditMode = CenterLineData.EditModeT.ONE;
                // Page 1 is the arc's row, edited in ONE mode.
                data.PageNumber = 1;
                // Only the direction is changed, to CCW.
                BearingDistPage(data, form => Get<RadioButton>(form, "radioButton_CCW").Checked = true);
                // The edit replaced the arc, so there is still a single element.
                DbGmElement arc = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID).Single();
                Coordinate ep = DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID).Single(p => p.ElementPntID == arc.EndPntID).CoordValue;
                Assert.Equal(DirectionType.CCW, arc.Direction);
                // 50 / 50 = 1 rad. Turning left from north: N = 50 sin 1 = 42.074, E = -50 (1 -
                // cos 1) = -22.985.
                Assert.Equal(new[] { 42.074, -22.985 }, new[] { (double)ep.N, (double)ep.E }.Select(v => Math.Round(v, 3)));
            }
        }

        [Fact]
        public void ElementRoad_AnArcsEndMoved_TakesTheNewArcLength()
        {
            // 要素法: BP (0,0) heading north, a right arc R 50 to P1 (50,50), a quarter circle 78.540;
            // P1 moved to (50 sin 60°, 25) and the centre line finished: the arc is 60°, 52.360.
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    using (CreateRoad create = new CreateRoad(dc, null))
                    {
                        Get<Control>(create, "comboBox_RoadName").Text = "R1";
                        Get<ComboBoxDistance>(create, "comboBoxPitch").Data = (Distance)20d;
                        Call(create, "CreateRoadNew");
                    }
                    // The element method, on the road made just above.
                    dc.Horizontal.Method = HorizontalMethod.Element;
                    CenterLineData data = new CenterLineData(dc, dc.Horizontal, new BaseListView());
                    data.AddElementList(new SurveyCoordinate(0, 0, 0, "BP"), 0);
                    // InputElemForm OK: P1 as the end of a right arc R 50.
                    data.AddElementList(new SurveyCoordinate(50, 50, 0, "P1"), 1);
                    DbGmElement arc = new DbGmElement();
                    // A clockwise arc of R 50 from BP, heading 0.
                    ElementCalc.SetCurveLine(arc, data.ElementList[0], dc.Horizontal.CumulativeDist, DirectionType.CW, (Distance)50d, 0);
                    Angle angle = Angle.DataEmpty;
                    // The arc is fixed between BP and P1, which sets its tangent and length.
                    ElementCalc.FixGmElement(data, arc, data.ElementList[0], data.ElementList[1], ref angle);
                    // The road's starting heading is taken from the arc.
                    dc.Horizontal.TangentAngle = arc.TangentAngle;
                    ElementCalc.CalcCenterLine(data);
                    // A quarter circle: 50π/2 = 78.540.
                    Assert.Equal(78.540, Math.Round((double)dc.Horizontal.Length, 3));
                    // ListViewRoadForm edit of P1, then finish.
                    data.AddElementList(new SurveyCoordinate(50 * Math.Sin(Math.PI / 3), 25, 0, "P1"), 1);
                    // Finishing works the arc out again from the new P1.
                    Assert.Equal(DialogResult.OK, CenterLineData.CalcCenterLine(data, true));
                });
                // The chord to (43.301, 25) is 50 = 2R sin(θ/2), so θ = 60° and the arc is 50π/3 =
                // 52.360.
                Assert.Equal(52.360, Math.Round((double)DbHorizontal.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID).Length, 3));
            }
        }

        [Fact]
        public void ElementRoad_InsertRetriedAfterAZeroRadius_IsSaved()
        {
            // 要素法: BP (0,0), a straight to P1 (100,0); list ▸ insert on P1: P2 (50,10) as an arc with
            // R left 0 (the message), then R 50 and OK again: the point is saved once.
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                CenterLineData data = null;
                UiThread.Invoke(() =>
                {
                    using (CreateRoad create = new CreateRoad(dc, null))
                    {
                        Get<Control>(create, "comboBox_RoadName").Text = "R1";
                        Get<ComboBoxDistance>(create, "comboBoxPitch").Data = (Distance)20d;
                        Call(create, "CreateRoadNew");
                    }
                    dc.Horizontal.Method = HorizontalMethod.Element;
                    data = new CenterLineData(dc, dc.Horizontal, new BaseListView());
                    data.AddElementList(new SurveyCoordinate(0, 0, 0, "BP"), 0);
                    data.AddElementList(new SurveyCoordinate(100, 0, 0, "P1"), 1);
                    DbGmElement line = new DbGmElement();
                    // A straight from BP with heading 0.
                    ElementCalc.SetStraightLine(line, data.ElementList[0], dc.Horizontal.CumulativeDist, 0);
                    Angle angle = Angle.DataEmpty;
                    ElementCalc.FixGmElement(data, line, data.ElementList[0], data.ElementList[1], ref angle);
                    ElementCalc.CalcCenterLine(data);
                });
                // Insert mode on page 1: the new point goes before P1.
                data.EditMode = CenterLineData.EditModeT.INSERT;
                data.PageNumber = 1;
                InputElemForm form = null;
                Form road = null;
                DialogResult[] ok = new DialogResult[2];
                new UiScript().Step(() =>
                {
                    // This overload of the OK handler takes three arguments and returns a
                    // DialogResult.
                    MethodInfo click = typeof(InputElemForm).GetMethod("Event_ButtonOK_Click", Any);
                    // P2 picked on the list screen.
                    typeof(InputElemForm).GetMethod("listmap_ButtonOK_Click", Any).Invoke(form, new object[] { new SurveyCoordinate(50, 10, 0, "P2"), EventArgs.Empty });
                    // The arc is chosen with R still empty.
                    Get<RadioButton>(form, "radioButton_Curve").Checked = true;
                    // The first OK is expected to show the message and return Cancel.
                    ok[0] = (DialogResult)click.Invoke(form, new object[] { null, null, true });
                    Get<ComboBoxDistance>(form, "comboBox_R").Data = (Distance)50d;
                    // With R 50 the second OK returns OK.
                    ok[1] = (DialogResult)click.Invoke(form, new object[] { null, null, true });
                }).Run(() =>
                {
                    road = new Form();
                    data.ListView = new BaseListView { Dock = DockStyle.Fill, View = View.Details };
                    road.Controls.Add(data.ListView);
                    road.Show();
                    data.ListView.AddColumns("Point", data.ListView.Width - 5, false);
                    ElementCalc.CreateListView(data);
                    return form = new InputElemForm(data);
                }, f => { form.ShowDialog(); road.Dispose(); });
                // Cancel first, then OK.
                Assert.Equal(new[] { DialogResult.Cancel, DialogResult.OK }, ok);
                // BP, P2 and P1: P2 saved once.
                Assert.Equal(3, DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID).Count);
                // Two elements, BP–P2 and P2–P1.
                Assert.Equal(2, DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID).Count);
            }
        }

        /// <summary>The coordinate list (ListViewCoordinate, Job ▸ coordinate data) with the job's point A.</summary>
        private static void CoordinateList(Action<ListViewCoordinate, BaseVirtualListView, DataCenter> step)
        {
            using (AppJob job = new AppJob())
            {
                // Control point A at 1000, 2000, height 50.
                CoordinateControl.AddToDB_ControlPoint(job.DataCenter, new SurveyCoordinate(1000, 2000, 50, "A"), string.Empty);
                ListViewCoordinate form = null;
                UiScript ui = new UiScript { Answer = "Yes" };
                // virtualListView is a private field of BaseListForm, read through that type. The
                // step runs while the list is shown.
                ui.Step(() => step(form, (BaseVirtualListView)typeof(BaseListForm).GetField("virtualListView", Any).GetValue(form), job.DataCenter))
                    .Run(() => form = new ListViewCoordinate(job.DataCenter), f => form.ShowDialog());
            }
        }

        [Fact]
        public void CoordinateList_ShowsEachValueUnderItsHeader()
        {
            CoordinateList((form, list, dc) =>
            {
                Coordinate a = new Coordinate(1000, 2000, 50);
                // Row 0 shows the name, then the first, second and third coordinates in the
                // configured order.
                Assert.Equal(new[] { "A", AppResources.ToString(AppResources.GetCoordinateFirst(a)), AppResources.ToString(AppResources.GetCoordinateSecond(a)), AppResources.ToString(AppResources.GetCoordinateThird(a)) },
                    list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(list.Columns.Count).Select(i => i.Text));
                // The headers after the name column follow the same order.
                Assert.Equal(new[] { AppResources.GetLabelFirst(), AppResources.GetLabelSecond(), AppResources.GetLabelThird() },
                    list.Columns.Cast<ColumnHeader>().Skip(1).Select(c => c.Text));
            });
        }

        [Fact]
        public void CoordinateList_DeleteRemovesTheSelectedPoint()
        {
            CoordinateList((form, list, dc) =>
            {
                // A tap on the first row, then Delete, confirmed.
                list.Items[0].Focused = true;
                // Focus and selection are set together, as a tap sets them.
                list.Items[0].Selected = true;
                // Delete, confirmed by the Yes answer.
                Call(form, "Event_ButtonDelete_Click");
                // The list and the database are both empty afterwards.
                Assert.Empty(form.ListAll);
                Assert.Empty(DbControlPoint.GetControlPointListFromDB(dc.DBConnection));
            });
        }

        [Fact]
        public void CoordinateList_OrderChangedInItsSettingsMovesTheHeadersToo()
        {
            CoordinatePrmIO prm = new CoordinatePrmIO();
            prm.Read();
            // The stored order is restored in finally.
            int old = prm.CoordListOrder;
            try
            {
                CoordinateList((form, list, dc) =>
                {
                    // List ▸ settings: the order Z, X, Y chosen, OK.
                    Timer answer = new Timer { Interval = 150 };
                    // The settings dialog is answered from the timer while it is shown modally.
                    answer.Tick += (s, e) =>
                    {
                        BaseListSettingForm open = Application.OpenForms.OfType<BaseListSettingForm>().FirstOrDefault(f => f.Visible);
                        if (open != null)
                        {
                            answer.Stop();
                            // Index 1 is the order Z, X, Y.
                            Get<ComboBox>(open, "comboBox_CoordOrder").SelectedIndex = 1;
                            Call(open, "Event_ButtonOK_Click");
                        }
                    };
                    answer.Start();
                    // The settings menu's handler is private to BaseListForm.
                    typeof(BaseListForm).GetMethod("Event_MenuItemSetting_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                    answer.Dispose();
                    Coordinate a = new Coordinate(1000, 2000, 50);
                    // The headers now read third, first, second.
                    Assert.Equal(new[] { AppResources.GetLabelThird(), AppResources.GetLabelFirst(), AppResources.GetLabelSecond() },
                        list.Columns.Cast<ColumnHeader>().Skip(1).Select(c => c.Text));
                    // The first value column now holds A's third coordinate.
                    Assert.Equal(AppResources.ToString(AppResources.GetCoordinateThird(a)), list.Items[0].SubItems[1].Text);
                });
            }
            finally
            {
                prm.CoordListOrder = old;
                prm.Write();
            }
        }

        [Fact]
        public void CoordinateEdit_TapOnAFilledBoxThenTypingReplacesItsValue()
        {
            using (AppJob job = new AppJob())
            {
                // The coordinate list's Edit on point A: a tap on the X box (its text box, as Mono's
                // combo box has one), the new value typed, then a tap on the next box.
                CoordinateControl.AddToDB_ControlPoint(job.DataCenter, new SurveyCoordinate(1000, 2000, 50, "A"), string.Empty);
                // A is read back from the database.
                SurveyCoordinate a = CoordinateControl.SearchCoordinateByType(job.DataCenter, PointTypeT.ControlPoint).First();
                InputEditCoordinateForm edit = null;
                new UiScript().Step(() =>
                {
                    // textbox_ctrl is the private text box inside Mono's ComboBox.
                    Control box = (Control)typeof(ComboBox).GetField("textbox_ctrl", Any).GetValue(Get<Control>(edit, "comboBox_N"));
                    // 0x201 is WM_LBUTTONDOWN with MK_LBUTTON. lParam holds y in its high word and
                    // x in its low word, the box's centre.
                    Win32API.PostMessage(box.Handle, 0x201, 1, (uint)(box.Height / 2 << 16 | box.Width / 2));
                    // 0x202 is WM_LBUTTONUP at the same point.
                    Win32API.PostMessage(box.Handle, 0x202, 0, (uint)(box.Height / 2 << 16 | box.Width / 2));
                }).Step(() => SendKeys.SendWait("1234.5"))
                .Step(() => Get<Control>(edit, "comboBox_E").Focus())
                .Step(() => Assert.Equal(1234.5, (double)Get<ComboBoxDistance>(edit, "comboBox_N").Data))
                .Run(() => edit = new InputEditCoordinateForm(job.DataCenter, a), f => edit.ShowDialog());
            }
        }

        [Fact]
        public void CoordinateCheck_RefusesNoCoordinatesAndXOnly()
        {
            // CoordinateControl.CheckCoordinate/CheckCoordinateDimension (the new-coordinate input's check).
            Distance o = Distance.DataEmpty;
            // Empty, X only, X and Y, Z only.
            Coordinate[] points = { new Coordinate(o, o, o), new Coordinate(1, o, o), new Coordinate(1, 2, o), new Coordinate(o, o, 3) };
            // Only no coordinates and X only are refused.
            Assert.Equal(new[] { false, false, true, true }, points.Select(CoordinateControl.CheckCoordinate));
            // The dimension is 0 for both refused cases, 2 for X and Y, and 1 for Z only.
            Assert.Equal(new[] { 0, 0, 2, 1 }, points.Select(CoordinateControl.CheckCoordinateDimension));
        }
    }
}
