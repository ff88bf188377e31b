/*
 * Sets up a job database in its own temp folder, either empty or imported from design XML, and
 * opens it on the UI thread as the job manager does. Dispose closes the connection and the log
 * writer, then deletes the folder. Measure points the simulated instrument at a target through the
 * OBVEDEX_SIM_* variables, starts an accurate prism measurement, and waits for the first averaged
 * distance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.Communications;
using TS = ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>
    /// A new job in a temp folder, opened the way the job manager opens one (JobReturn.JobInfo),
    /// and readings taken from the simulated instrument (OBVEDEX_SIM_*) through TSControl.
    /// </summary>
    internal sealed class AppJob : IDisposable
    {
        /// <summary>
        /// The "N" GUID gives each job a folder of its own, so jobs never share files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "obvedex-app-" + Guid.NewGuid().ToString("N"));
        public readonly DataCenter DataCenter = new DataCenter();

        /// <param name="designXml">A design data file the new job is made from, as the job manager imports it.</param>
        public AppJob(string designXml = null)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "Job.moj");
            if (designXml == null)
            {
                DBEngine.CreateJobDB(path);
            }
            else
            {
                string xml = Path.Combine(folder, "design.xml");
                File.WriteAllText(xml, designXml);
                XmlImportParam param = new XmlImportParam();
                param.IsVer4 = true;
                // A false result means the design data was not imported, so the job is not used.
                if (!DBEngine.CreateJobDB(path, xml, param, delegate { return false; }, null))
                {
                    throw new InvalidOperationException("design data not imported");
                }
            }
            UiThread.Invoke(() =>
            {
                if (!JobReturn.JobInfo(DataCenter, path))
                {
                    throw new InvalidOperationException("job not opened");
                }
            });
        }

        public void Dispose()
        {
            // The connection and log writer are closed first, so the folder's files are no longer
            // held open when it is deleted.
            DataCenter.DBConnection.Close();
            if (DataCenter.LogWriter != null)
            {
                DataCenter.LogWriter.Dispose();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>Measures the simulated target (degrees, metres) as the measuring forms do.</summary>
        public static TSRawData Measure(double ha, double va, double sd, double ht)
        {
            // Values from the settings file would win over the variables, so the file is cleared.
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_FILE", null);
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", va.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_SD", sd.ToString(System.Globalization.CultureInfo.InvariantCulture));
            ManualResetEvent done = new ManualResetEvent(false);
            // Filled by the event handler on the UI thread and read only after done is signalled.
            TSRawData raw = new TSRawData();
            Container container = new Container();
            UiThread.Invoke(() =>
            {
                TS ts = new TS(container);
                // The instrument keeps the horizontal angle set by a station setup: aim so that it reads ha.
                double aim = ha - (double)ts.GetHAngleOffset() * 180d / Math.PI;
                // The simulator reads HA as the pointing plus the offset: with an offset of 30°
                // and ha 100, aim is 70, and 70 + 30 reads back as 100.
                Environment.SetEnvironmentVariable("OBVEDEX_SIM_HA", aim.ToString(System.Globalization.CultureInfo.InvariantCulture));
                ts.SynchronizationObject = UiThread.Form;
                ts.PrismConst = (Distance)0;
                ts.AverageCount = 1;
                ts.MsrDistChanged += (s, e) =>
                {
                    // With AverageCount 1, the first averaged distance is the reading; other
                    // events are ignored.
                    if (e.EventType == ObveDex.Mobile.Communications.MsrDistEventType.GetAveDist)
                    {
                        TS.TMeasureDistData d = ts.MeasureDistData;
                        raw.SetData(d.HA, d.VA, d.SD, (Distance)ht);
                        raw.SetTimeStamp(DateTime.UtcNow);
                        done.Set();
                    }
                };
                TS.MeasureStartDist(TS.MsrMode.MSR_ACCURATE, TS.MsrTarget.Prism, false);
            });
            // Waits at most 10 s. The container is disposed either way, so the instrument object
            // is released before a timeout is thrown.
            bool measured = done.WaitOne(10000);
            UiThread.Invoke(() => container.Dispose());
            if (!measured)
            {
                throw new TimeoutException("no reading from the instrument");
            }
            return raw;
        }
    }
}
