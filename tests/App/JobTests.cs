using System;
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
        public void Job_IsCreatedOpenedCopiedAndDeleted()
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
                        // SelectJob delete button on the open job JobA, confirmed.
                        Call(select, "SelectJob_Load");
                        BaseListView list = Get<BaseListView>(select, "listView_CurrentJob");
                        list.ScrollToSelectedItems(list.Items.Cast<ListViewItem>().ToList().FindIndex(i => i.Text == "JobA"));
                        Call(select, "Event_ButtonDelete_Click");
                    }
                    Assert.Null(dc.DBConnection);
                    Assert.Equal(new[] { "JobB.moj" }, Directory.GetFiles(folder, "*.moj").Select(Path.GetFileName));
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
    }
}
