using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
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
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Call(object o, string method)
        {
            return o.GetType().GetMethod(method, Any).Invoke(o, method.StartsWith("Event_") ? new object[] { o, EventArgs.Empty } : null);
        }

        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        [Fact]
        public void Job_IsCreatedOpenedCopiedRenamedAndDeleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obvedex-jobs-" + Guid.NewGuid().ToString("N"));
            string oldPath = JobInfoPrmIO.JobPath, oldUsb = JobInfoPrmIO.JobPathUSB, oldJob = JobInfoPrmIO.JobFullPath;
            Directory.CreateDirectory(folder);
            UiScript ui = new UiScript { Answer = "Yes" };
            try
            {
                ui.Run(() => new Form(), f =>
                {
                    JobInfoPrmIO.SetJobPath(folder);
                    DataCenter dc = new DataCenter();
                    // CreateJob OK: the path as it makes it, CreateNewJobFile, then the job manager opens the new job.
                    string a = PathUtility.GetCombinePath(JobInfoPrmIO.JobPath, "JobA") + JobInfoPrmIO.JobFileExt;
                    DBEngine.CreateJobDB(a);
                    Assert.True(JobReturn.JobInfo(dc, a));
                    Assert.Equal(a, JobInfoPrmIO.JobFullPath);
                    Assert.NotNull(new JobInfo(dc.DBConnection));

                    // SelectJob copy menu: CopyJobForm OK (new-job mode, to the job folder).
                    using (CopyJobForm copy = new CopyJobForm(dc, a))
                    {
                        Get<CheckBox>(copy, "checkBoxCopy").Checked = true;
                        Get<Control>(copy, "textBox_NewJobName").Text = "JobB";
                        Assert.True((bool)Call(copy, "CopyJobFile"));
                    }
                    using (SelectJob select = new SelectJob(dc))
                    {
                        // SelectJob rename menu on JobB: ChangeJobName OK.
                        select.GetType().GetField("m_JobFullPath", Any).SetValue(select, PathUtility.GetCombinePath(folder, "JobB") + JobInfoPrmIO.JobFileExt);
                        using (ChangeJobName rename = new ChangeJobName(dc, select))
                        {
                            Get<Control>(rename, "textBox_JobName").Text = "JobC";
                            Assert.True((bool)Call(rename, "Change_JobName"));
                        }
                        // SelectJob delete button on the open job JobA, confirmed.
                        Call(select, "SelectJob_Load");
                        BaseListView list = Get<BaseListView>(select, "listView_CurrentJob");
                        list.ScrollToSelectedItems(list.Items.Cast<ListViewItem>().ToList().FindIndex(i => i.Text == "JobA"));
                        Call(select, "Event_ButtonDelete_Click");
                    }
                    Assert.Null(dc.DBConnection);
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
            Assert.Single(ui.Dialogs, d => d.Contains("JobA"));
        }

        [Fact]
        public void CommSettings_AreSavedAndReadBack()
        {
            // CommPrmForm: m_CommPrmIO.Read(), the choices set, m_CommPrmIO.Write().
            CommPrmIO old = new CommPrmIO();
            old.Read();
            try
            {
                CommPrmIO prm = new CommPrmIO();
                prm.Read();
                prm.PortName = "COM7";
                prm.BaudRate = 9600;
                prm.DataBits = 7;
                prm.Parity = Parity.Even;
                prm.StopBits = StopBits.Two;
                prm.Write();

                CommPrmIO read = new CommPrmIO();
                read.Read();
                Assert.Equal(new object[] { "COM7", 9600, 7, Parity.Even, StopBits.Two },
                    new object[] { read.PortName, read.BaudRate, read.DataBits, read.Parity, read.StopBits });
            }
            finally
            {
                old.Write();
            }
        }

        [Fact]
        public void CommSettings_OkOpensTheChosenPort()
        {
            // 006 CommPrmForm offers the COMn that have a device here and OK opens the one chosen, also when
            // the start opened none (the remote-command link then joins it on a measuring screen's activation).
            CommPrmIO old = new CommPrmIO();
            old.Read();
            DataCenter dc = new DataCenterComponent().DataCenter;
            using (PtyPair pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("OBVEDEX_COM1", pty.ProgramEnd);
                CommPrmForm form = null;
                try
                {
                    dc.CommObject = null;
                    new UiScript()
                        .Step(() =>
                        {
                            ComboBox port = (ComboBox)form.Controls.Find("comboBox_PortName", true)[0];
                            port.SelectedItem = "COM1";
                            ((Button)form.Controls.Find("button_OK", true)[0]).PerformClick();
                        })
                        .Run(() => form = new CommPrmForm(), f => form.ShowDialog());
                    Assert.True(dc.CommObject != null && dc.CommObject.IsOpen, "COM1 not opened");
                }
                finally
                {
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
                log.LogStart(TagNo.Memo);
                log.LogOutValue<string>(AtrNo.MemoData, "memo-t8 測点");
                log.LogEnd();

                // LogConditionForm.MovoToTheFormLogVewr with today's range.
                LogViewData data = new LogViewData { LogFile = JobInfoPrmIO.LogFileFullPath };
                string html = Path.Combine(Path.GetDirectoryName(data.LogFile), "log.htm");
                Assert.True(LogToHTML.Transform(data.LogFile, html, data.LogSetting));
                Assert.Contains("memo-t8 測点", File.ReadAllText(html));
            }
        }

        [Fact]
        public void LogCondition_SurveyWorksAllHaveNames()
        {
            // BaseLogConditionForm.OnPageLoad: the work list of the survey class (its spare slot showed the item type's name).
            object[] args = { null };
            typeof(BaseLogConditionForm).GetMethod("SetupSvyComboItemList", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            foreach (object item in (Array)args[0])
                Assert.NotNull(item.GetType().GetProperty("DisplayName").GetValue(item, null));
        }

        /// <summary>A road BP (0,0), IP1 (100,0) R 50, EP (100,100) input as the centre-line forms do.</summary>
        private static DialogResult CreateRoad(DataCenter dc)
        {
            // CreateRoad OK (new road, IP coordinate method).
            using (CreateRoad create = new CreateRoad(dc, null))
            {
                Get<Control>(create, "comboBox_RoadName").Text = "R1";
                Get<ComboBoxDistance>(create, "comboBoxPitch").Data = (Distance)20d;
                Call(create, "CreateRoadNew");
            }
            DbHorizontal horizontal = dc.Horizontal;
            CenterLineData data = new CenterLineData(dc, horizontal, new BaseListView());
            // InputCenterLineBPForm OK: the start point.
            data.TempCoord = new SurveyCoordinate(0, 0, 0, "BP");
            data.AddElementList(data.TempCoord, 0);
            horizontal.UpdateToDB(dc.DBConnection);
            // InputCenterIPCDForm OK: IP1 with R 50 (turning right), then the end point.
            data.AddIPList(new SurveyCoordinate(100, 0, 0, "IP1"), 0, (Distance)50d, 0, false, false, 0);
            data.AddIPList(new SurveyCoordinate(100, 100, 0, "EP"), 0, (Distance)0d, 0, false, false, 1);
            // InputCenterPageForm finish.
            return CenterLineData.CalcCenterLine(data, true);
        }

        private static object CallStatic(Type type, string method, params object[] args)
        {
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
                    Assert.Equal(DialogResult.OK, CreateRoad(dc));
                    // EditXSectionNameForm OK (centre point picked on the road), then EditXSectionMapForm
                    // with a 3.5 m 2 % lane each side, OK.
                    object[] args = { dc, "EP", new SurveyCoordinate(100, 100, 0, "EP"), null };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "CheckInputData", args));
                    XSection xs = (XSection)args[3];
                    XSectionEditTool.InitComposedPoints(ref xs, 1);
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, true, 1));
                    Assert.True(XSectionEditTool.AddComposedPoint(ref xs, (Distance)3.5, (Distance)(-0.07), SlopeType.WidthHeight, false, 1));
                    args = new object[] { xs, true };
                    Assert.True((bool)CallStatic(typeof(EditXSectionNameForm), "SetXSectionBuildForm", args));
                    Assert.True(InputXSection.AddXSection(dc, (XSection)args[0], true));
                });
                List<DbXSection> list = DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID);
                Assert.Equal(178.54, Math.Round((double)Assert.Single(list).CumulativeDist, 2));
            }
        }

        [Fact]
        public void Road_CenterLineByIPIsCalculatedIntoElements()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() => Assert.Equal(DialogResult.OK, CreateRoad(dc)));
                List<DbGmElement> elements = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                elements.Sort(CenterLineData.CompareByCumulativeDist);
                Assert.Equal(new[] { 0, 50, 128.54 }, elements.Select(e => Math.Round((double)e.CumulativeDist, 2)));
                Assert.Equal(178.54, Math.Round((double)DbHorizontal.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID).Length, 2));
            }
        }
    }
}
