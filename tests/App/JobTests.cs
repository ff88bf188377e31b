using System;
using System.IO;
using System.IO.Ports;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Tests.Communications;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>Job, log and settings jobs of the App through the classes their forms call.</summary>
    [Collection("UI")]
    public class JobTests
    {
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
