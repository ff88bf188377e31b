using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.App;
using ObveDex.Mobile.DBManager;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>Opening a job fills the data center; My Menu edits go to its XML and back.</summary>
    [Collection("UI")]
    public class JobAndMyMenuTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "obvedex-job-" + Guid.NewGuid().ToString("N"));

        public JobAndMyMenuTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OpeningJob_FillsDataCenter_SecondJobReplacesFirst()
        {
            string first = Path.Combine(folder, "First.moj");
            string second = Path.Combine(folder, "Second.moj");
            DBEngine.CreateJobDB(first);
            DBEngine.CreateJobDB(second);
            MenuWalkTests.RunSta(() =>
            {
                DataCenter dc = new DataCenter();
                Assert.True(JobReturn.JobInfo(dc, first));
                Assert.True(dc.DBConnection.IsOpen);
                Assert.Equal(first, dc.DBConnection.DataSource);
                Assert.Equal(first, JobInfoPrmIO.JobFullPath);
                // Kept so the test can check that opening the second job closed the first one's
                // connection.
                DBConnection old = dc.DBConnection;

                Assert.True(JobReturn.JobInfo(dc, second));
                Assert.False(old.IsOpen);
                Assert.Equal(second, dc.DBConnection.DataSource);
                Assert.Equal(second, JobInfoPrmIO.JobFullPath);
                // Closed so that Dispose can delete the folder.
                dc.DBConnection.Close();
            }, 60);
        }

        [Fact]
        public void MyMenuEdits_WrittenToXml_ReadBack_EmptySlotsDropped()
        {
            string path = Path.Combine(folder, "MyMenu.xml");
            // The empty middle slot is written, but Read returns only the two named items, in
            // their order.
            List<string> items = new List<string> { MyMenuDefine.Stakeout_Coord.ToString(), string.Empty, MyMenuDefine.Job_Log.ToString() };
            Assert.True(MyMenuXML.Write(path, items, true));

            List<string> read = new List<string>();
            bool enable = false;
            Assert.True(MyMenuXML.Read(path, ref read, ref enable));
            Assert.Equal(new[] { MyMenuDefine.Stakeout_Coord.ToString(), MyMenuDefine.Job_Log.ToString() }, read);
            Assert.True(enable);
        }
    }
}
