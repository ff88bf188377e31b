/*
 * Checks that BaseSerialPort "COM7" talks through a pseudo-terminal pair that socat joins, with
 * the test reading and writing the other end as a plain FileStream. The port's end is put in
 * OBVEDEX_COM7 before the port is made. Bytes the test writes must come in through the port's
 * DataReceived handler, and text the port writes must be read back from the other end. PtyPair
 * owns the socat process and a temporary folder of links, and its Dispose removes both.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using ObveDex.Mobile.Communications;
using Xunit;

namespace ObveDex.Mobile.Tests.Communications
{
    /// <summary>
    /// The program's serial port (BaseSerialPort) on a pty pair made by socat: the program's end
    /// is reached through the COMn mapping, the test plays the other side.
    /// </summary>
    public class SerialPortTests
    {
        [Fact]
        public void BaseSerialPort_RaisesDataReceivedAndWritesThroughTheMappedPort()
        {
            using (PtyPair pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("OBVEDEX_COM7", pty.ProgramEnd);
                using (BaseSerialPort port = new BaseSerialPort("COM7", 38400, Parity.None, 8, StopBits.One))
                using (FileStream other = pty.OpenOtherEnd())
                {
                    StringBuilder received = new StringBuilder();
                    ManualResetEvent gotAll = new ManualResetEvent(false);
                    SerialData eventType = SerialData.Eof;
                    // This handler runs on the port's event thread, so gotAll is the test thread's
                    // only signal. Each call reads every waiting byte and compares the whole text
                    // so far, so "?BAT" split over several events still sets gotAll once, when its
                    // fourth byte arrives.
                    SerialDataReceivedEventHandler handler = (sender, e) =>
                    {
                        eventType = e.EventType;
                        BaseSerialPort sp = (BaseSerialPort)sender;
                        while (sp.BytesToRead > 0)
                        {
                            received.Append((char)sp.ReadByte());
                        }
                        // This is an exact match, so any extra byte means gotAll is never set and
                        // the wait at 52 fails.
                        if (received.ToString() == "?BAT")
                        {
                            gotAll.Set();
                        }
                    };
                    port.DataReceived += handler;
                    // Registration is checked here and again after removal at 65.
                    Assert.True(port.FindDataReceivedHandler(handler));
                    port.Open();
                    Assert.Equal("COM7", port.PortName);

                    byte[] request = Encoding.ASCII.GetBytes("?BAT");
                    other.Write(request, 0, request.Length);
                    other.Flush();
                    // The test waits at most 5 s, and the failure message shows what did arrive.
                    Assert.True(gotAll.WaitOne(5000), "received: " + received);
                    Assert.Equal(SerialData.Chars, eventType);

                    port.Write("OK");
                    byte[] reply = new byte[2];
                    int n = 0;
                    // A Read may return fewer bytes than asked for, so the loop adds up counts
                    // until both reply bytes are in.
                    while (n < 2)
                    {
                        n += other.Read(reply, n, 2 - n);
                    }
                    Assert.Equal("OK", Encoding.ASCII.GetString(reply));

                    port.DataReceived -= handler;
                    Assert.False(port.FindDataReceivedHandler(handler));
                    port.Close();
                }
            }
        }
    }

    /// <summary>A pty pair joined by socat; both ends are symbolic links in a temporary folder.</summary>
    internal sealed class PtyPair : IDisposable
    {
        private readonly Process socat;
        private readonly string folder;

        public PtyPair()
        {
            // A GUID in "N" form (32 hex digits) gives each pair its own folder, so concurrent
            // pairs never share link names.
            folder = Path.Combine(Path.GetTempPath(), "obvedex-pty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProgramEnd = Path.Combine(folder, "program");
            OtherEnd = Path.Combine(folder, "other");
            // Both ends are set to raw,echo=0, so nothing is line-edited or echoed back, and the
            // other end reads only what the port writes.
            ProcessStartInfo info = new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + OtherEnd);
            info.UseShellExecute = false;
            socat = Process.Start(info);
            Stopwatch watch = Stopwatch.StartNew();
            // socat makes the links after it starts, so the code polls every 20 ms and gives up
            // with TimeoutException after 5000 ms.
            while (!(File.Exists(ProgramEnd) && File.Exists(OtherEnd)))
            {
                if (watch.ElapsedMilliseconds > 5000)
                {
                    throw new TimeoutException("socat made no pty pair");
                }
                Thread.Sleep(20);
            }
        }

        public string ProgramEnd { get; private set; }

        public string OtherEnd { get; private set; }

        public FileStream OpenOtherEnd()
        {
            // A buffer size of 1 turns off FileStream buffering, so writes reach the pty at once
            // and reads return what it holds.
            return new FileStream(OtherEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Dispose()
        {
            if (!socat.HasExited)
            {
                socat.Kill();
                // Waiting for socat to exit before the recursive delete means the links are no
                // longer in use when the folder goes.
                socat.WaitForExit();
            }
            socat.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
