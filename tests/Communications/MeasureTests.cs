/*
 * Drives TSControl against the simulated instrument, whose angles and slope distance the tests set
 * through OBVEDEX_SIM_* environment variables. Each test builds the control in a Container on
 * UiThread and records what its event handlers or properties deliver. The test thread waits on a
 * wait handle set from a handler, asserts on the recorded values, and disposes the container on
 * UiThread in a finally block, so every access to the control happens on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using Xunit;
using TS = ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.Tests.Communications
{
    /// <summary>
    /// Measuring through the program's instrument component (TSControl, SensorDataForm) on the
    /// simulated instrument, whose target is set with the OBVEDEX_SIM_* variables.
    /// </summary>
    [Collection("Instrument")]
    public class MeasureTests
    {
        /// <summary>
        /// Degrees to radians: the simulator variables are given in degrees and the control's
        /// angles are compared in radians.
        /// </summary>
        private const double Deg = Math.PI / 180d;

        [Fact]
        public void MeasureStartDist_DeliversTheAveragedTrueSlopeDistanceWithAPrismConstant()
        {
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_HA", "30");
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", "80");
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_SD", "100.000");
            // The target moves a little between the readings: the second and third are these.
            string[] next = { "100.006", "100.003" };

            // Filled by the handler on the UI thread and read by the test thread only after the
            // stopped event is set.
            List<MsrDistEventType> events = new List<MsrDistEventType>();
            List<double> readings = new List<double>();
            TS.TMeasureDistData average = new TS.TMeasureDistData();
            ManualResetEvent stopped = new ManualResetEvent(false);
            Container container = new Container();
            TS ts = null;
            int uiThread = 0;
            int eventThread = -1;

            UiThread.Invoke(() =>
            {
                uiThread = Thread.CurrentThread.ManagedThreadId;
                ts = new TS(container);
                ts.SynchronizationObject = UiThread.Form;
                ts.AngleUpdateEnabled = false;
                ts.PrismConst = (Distance)(-0.030);
                // With AverageCount 3 the control takes three distance readings before it raises
                // GetAveDist, as the expected event sequence shows.
                ts.AverageCount = 3;
                ts.TargetType = TS.MsrTarget.Prism;
                ts.MsrDistChanged += (sender, e) =>
                {
                    eventThread = Thread.CurrentThread.ManagedThreadId;
                    events.Add(e.EventType);
                    if (e.EventType == MsrDistEventType.GetDistData)
                    {
                        readings.Add((double)ts.MeasureDistData.SD);
                        // After the first reading Count is 1 and next[0] (100.006) is set, after
                        // the second next[1] (100.003); the third reading changes nothing.
                        if (readings.Count <= next.Length)
                        {
                            Environment.SetEnvironmentVariable("OBVEDEX_SIM_SD", next[readings.Count - 1]);
                        }
                    }
                    else if (e.EventType == MsrDistEventType.GetAveDist)
                    {
                        average = ts.MeasureDistData;
                    }
                    else if (e.EventType == MsrDistEventType.StopMsr)
                    {
                        stopped.Set();
                    }
                };
                // Called after the handler is attached, so StartAccMsr is recorded too.
                Assert.True(TS.MeasureStartDist(TS.MsrMode.MSR_ACCURATE, TS.MsrTarget.Prism, false));
            });

            try
            {
                Assert.True(stopped.WaitOne(10000), "no StopMsr; events: " + string.Join(",", events));
                Assert.Equal(new[]
                {
                    MsrDistEventType.StartAccMsr, MsrDistEventType.GetDistData, MsrDistEventType.GetDistData,
                    MsrDistEventType.GetDistData, MsrDistEventType.GetAveDist, MsrDistEventType.StopMsr
                }, events.ToArray());
                // The handler ran on the UI thread, the thread of the form given as
                // SynchronizationObject.
                Assert.Equal(uiThread, eventThread);
                // The instrument adds the -30 mm constant to each reading, the program subtracts it.
                Assert.Equal(new[] { 100.000, 100.006, 100.003 }, readings.ToArray(), new Tolerance(1e-9));
                // The average of 100.000, 100.006 and 100.003 is 300.009 / 3 = 100.003.
                Assert.Equal(100.003, (double)average.SD, 9);
                Assert.Equal(30 * Deg, (double)average.HA, 9);
                Assert.Equal(80 * Deg, (double)average.VA, 9);
                UiThread.Invoke(() => Assert.Equal(TS.MeasuringType.Stop, ts.MeasureDistStatus.Measuring));
            }
            finally
            {
                UiThread.Invoke(() => container.Dispose());
            }
        }

        [Fact]
        public void AngleChanged_ReachesSubscriberOnItsThreadWithTheNewAngle()
        {
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_HA", "45");
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", "95");

            List<TS.TMeasureAngleData> angles = new List<TS.TMeasureAngleData>();
            AutoResetEvent changed = new AutoResetEvent(false);
            Container container = new Container();
            TS ts = null;
            int uiThread = 0;
            int eventThread = -1;
            Angle offset = Angle.DataEmpty;

            UiThread.Invoke(() =>
            {
                uiThread = Thread.CurrentThread.ManagedThreadId;
                ts = new TS(container);
                // The expected horizontal angles add this offset, read before any event, to the
                // simulated angle.
                offset = ts.GetHAngleOffset();
                ts.SynchronizationObject = UiThread.Form;
                ts.AngleChanged += (sender, e) =>
                {
                    eventThread = Thread.CurrentThread.ManagedThreadId;
                    // The lock pairs with the one at the read below, since the handler adds on the
                    // UI thread while the test thread reads.
                    lock (angles)
                    {
                        angles.Add(ts.MeasureAngleData);
                    }
                    changed.Set();
                };
            });

            try
            {
                // The AutoResetEvent is cleared by each successful wait, so the second wait needs
                // a further AngleChanged.
                Assert.True(changed.WaitOne(5000), "no AngleChanged");
                Assert.Equal(uiThread, eventThread);
                // Compared in 0..2π: an offset of -60° would give 45° - 60° = -15°, which
                // Normalize turns into 345°.
                Assert.Equal(Normalize(45 * Deg + offset), (double)angles[0].HA, 9);
                Assert.Equal(95 * Deg, (double)angles[0].VA, 9);

                // The instrument is turned: a new event with the new angle.
                Environment.SetEnvironmentVariable("OBVEDEX_SIM_HA", "46.5");
                Assert.True(changed.WaitOne(5000), "no AngleChanged after turning");
                TS.TMeasureAngleData last;
                lock (angles)
                {
                    last = angles[angles.Count - 1];
                }
                Assert.Equal(Normalize(46.5 * Deg + offset), (double)last.HA, 9);
            }
            finally
            {
                UiThread.Invoke(() => container.Dispose());
            }
        }

        [Fact]
        public void RawAngle_CountsTheVerticalFromTheHorizonAsTheCalibrationPagesExpect()
        {
            // The calibration's first point wants the telescope level (raw VA within 3° of 0 on face 1,
            // of 180° on face 2) and takes the vertical index error as half of (face 1 + face 2 - 180°).
            Container container = new Container();
            try
            {
                double[] raw = new double[2];
                UiThread.Invoke(() =>
                {
                    TS ts = new TS(container);
                    Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", "90.5");
                    // The asserts expect 359.5° for 90.5° and 180.51° for 269.49°, that is 90°
                    // minus the simulated value, wrapped into 0..360°.
                    raw[0] = (double)ts.MeasureAngleRawData.VA;
                    Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", "269.49");
                    raw[1] = (double)ts.MeasureAngleRawData.VA;
                });
                Assert.Equal(359.5 * Deg, raw[0], 9);
                Assert.Equal(180.51 * Deg, raw[1], 9);
                // Face 1 reads near 360° rather than 0°, so π more is taken off: (359.5° + 180.51°
                // - 180°) / 2 = 180.005°, minus 180° gives 0.005°.
                Assert.Equal(0.005 * Deg, (raw[0] + raw[1] - Math.PI) / 2 - Math.PI, 9);
            }
            finally
            {
                // Resets the simulated vertical angle to 90° even when an assertion fails.
                Environment.SetEnvironmentVariable("OBVEDEX_SIM_VA", "90");
                UiThread.Invoke(() => container.Dispose());
            }
        }

        private static double Normalize(double ha)
        {
            // C#'s % keeps the sign of the dividend, so -π/2 stays -π/2 here and the next line
            // turns it into 3π/2.
            ha %= 2 * Math.PI;
            return ha < 0 ? ha + 2 * Math.PI : ha;
        }

        private class Tolerance : IEqualityComparer<double>
        {
            private readonly double tolerance;

            public Tolerance(double tolerance)
            {
                this.tolerance = tolerance;
            }

            public bool Equals(double x, double y)
            {
                return Math.Abs(x - y) <= tolerance;
            }

            public int GetHashCode(double obj)
            {
                // A constant hash puts every value in one bucket, so any hashing use falls back to
                // the tolerant Equals instead of separating near-equal values by hash.
                return 0;
            }
        }
    }
}
