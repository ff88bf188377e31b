/*
 * Plays the data collector over a pseudo-terminal pair: the program opens COM1, which OBVEDEX_COM1
 * points at the pty's program end, while the test writes frames to the other end and a background
 * thread splits what comes back into LF-terminated frames on a BlockingCollection. Run sets up the
 * control, port and remote-command reception on UiThread, hands the test body a send action and
 * the reply queue, and undoes the setup in reverse order in finally. Frame, Bcc and Body build and
 * check frames in the protocol's SOH to EOT layout.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using Xunit;
using TS = ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.Tests.Communications
{
    /// <summary>
    /// The remote-command link (RemoteComm through TSControl) on a socat pty pair: the program's
    /// port is COM1 as the saved settings give it (BaseCommPrmForm.CommOpen), joined as a measure
    /// screen joins it (BaseMeasureForm.OnActivated); the test plays the data collector 'R'.
    /// </summary>
    [Collection("Instrument")]
    public class RemoteCommTests
    {
        /// <summary>
        /// ASCII control codes that delimit frames and carry the acknowledgement status.
        /// </summary>
        private const byte SOH = 1, STX = 2, ETX = 3, EOT = 4, ACK = 6, NACK = 0x15;

        [Fact]
        public void BatteryRequest_IsAcknowledgedAndAnswered_BadChecksumOnlyGetsNack()
        {
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_BATTERY", "70");
            Run((send, replies) =>
            {
                byte[] bad = Frame("?BAT");
                // Flips the lowest bit of the checksum byte, just before EOT, so only the checksum
                // is wrong.
                bad[bad.Length - 2] ^= 1;
                send(bad);
                // Replies run from 'T' to 'R' and end in CR LF; this NACK reply carries no STX to
                // ETX body.
                Assert.Equal(new byte[] { SOH, (byte)'T', (byte)'R', NACK, Bcc(Ascii("TR\x15")), EOT, 13, 10 }, Next(replies));

                send(Frame("?BAT"));
                Assert.Equal(new byte[] { SOH, (byte)'T', (byte)'R', ACK, Bcc(Ascii("TR\x06")), EOT, 13, 10 }, Next(replies));
                // (70 % * 5 + 50) / 100 = 4 of 5 steps.
                Assert.Equal("BAT:4", Body(Next(replies)));
                // Acknowledges the answer frame as the collector would.
                send(new byte[] { SOH, (byte)'R', (byte)'T', ACK, Bcc(Ascii("RT\x06")), EOT });
            });
        }

        [Fact]
        public void MsrCommand_MeasuresAndSendsTheSlopeDistance()
        {
            Environment.SetEnvironmentVariable("OBVEDEX_SIM_SD", "123.457");
            Run((send, replies) =>
            {
                // $DSN: send the slope distance of the next measurement; $MSR: measure.
                send(Frame("$DSN"));
                // Index 3 of an instrument reply is its status byte, after SOH, 'T' and 'R'.
                Assert.Equal(ACK, Next(replies)[3]);
                send(Frame("$MSR"));
                Assert.Equal(ACK, Next(replies)[3]);
                Assert.Equal(" SD:001234570", Body(Next(replies)));
            });
        }

        private static void Run(Action<Action<byte[]>, BlockingCollection<byte[]>> collector)
        {
            Container container = new Container();
            BaseSerialPort port = null;
            using (PtyPair pty = new PtyPair())
            using (FileStream other = pty.OpenOtherEnd())
            {
                // Set before CommOpen runs in the UI invoke below, and cleared again in finally.
                Environment.SetEnvironmentVariable("OBVEDEX_COM1", pty.ProgramEnd);
                BlockingCollection<byte[]> replies = new BlockingCollection<byte[]>();
                Thread reader = new Thread(() => ReadFrames(other, replies));
                // A background thread does not keep the process alive while ReadFrames is still
                // blocked in ReadByte.
                reader.IsBackground = true;
                reader.Start();
                try
                {
                    UiThread.Invoke(() =>
                    {
                        TS ts = new TS(container);
                        ts.PrismConst = (Distance)0d;
                        ts.AverageCount = 1;
                        TS.DataRecorder = TS.DataRecorderType.BellerioDR;
                        port = BaseCommPrmForm.CommOpen();
                        TS.CommObject = port;
                        TS.SetRemortComandDataReceived(true);
                        ts.RemortComandEnabled = true;
                        ts.WaitForDataReceived = false;
                    });
                    // Each send is flushed at once so the frame reaches the program before the
                    // test waits for a reply.
                    collector(bytes => { other.Write(bytes, 0, bytes.Length); other.Flush(); }, replies);
                }
                finally
                {
                    UiThread.Invoke(() =>
                    {
                        TS.SetRemortComandDataReceived(false);
                        TS.CommObject = null;
                        container.Dispose();
                        if (port != null)
                        {
                            port.Close();
                        }
                    });
                    Environment.SetEnvironmentVariable("OBVEDEX_COM1", null);
                }
            }
        }

        /// <summary>A frame from the collector 'R' to the instrument 'T'.</summary>
        private static byte[] Frame(string command)
        {
            byte[] body = Ascii("RT\x02" + command + "\x03");
            // SOH, body, checksum and EOT make three bytes more than the body; for "?BAT" the body
            // is 8 bytes and the frame 11.
            byte[] frame = new byte[body.Length + 3];
            frame[0] = SOH;
            body.CopyTo(frame, 1);
            // The checksum covers 'R', 'T', STX, the command and ETX, but not SOH.
            frame[frame.Length - 2] = Bcc(body);
            frame[frame.Length - 1] = EOT;
            return frame;
        }

        /// <summary>The protocol's checksum: byte sum modulo 64, plus 32.</summary>
        private static byte Bcc(byte[] bytes)
        {
            int sum = 0;
            foreach (byte b in bytes)
            {
                sum += b;
            }
            // The result lies in 32..95, printable ASCII; a low byte of 200 gives 200 % 64 + 32 =
            // 40.
            return (byte)((sum & 0xFF) % 64 + 32);
        }

        private static byte[] Ascii(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        /// <summary>The command of an instrument frame (between STX and ETX), its checksum checked.</summary>
        private static string Body(byte[] frame)
        {
            // An instrument data frame is SOH 'T' 'R' STX command ETX checksum EOT CR LF, nine
            // bytes besides the command.
            Assert.Equal(STX, frame[3]);
            Assert.Equal(ETX, frame[frame.Length - 5]);
            byte[] checkedPart = new byte[frame.Length - 5];
            // Checks indices 1 to Length-5: 'T', 'R', STX, the command and ETX.
            Array.Copy(frame, 1, checkedPart, 0, checkedPart.Length);
            Assert.Equal(Bcc(checkedPart), frame[frame.Length - 4]);
            return Encoding.ASCII.GetString(frame, 4, frame.Length - 9);
        }

        private static byte[] Next(BlockingCollection<byte[]> replies)
        {
            byte[] frame;
            // Waits at most 5 s for the reader thread to queue a frame.
            Assert.True(replies.TryTake(out frame, 5000), "no reply");
            return frame;
        }

        /// <summary>Splits what the instrument writes into frames ending in LF.</summary>
        private static void ReadFrames(Stream other, BlockingCollection<byte[]> replies)
        {
            MemoryStream frame = new MemoryStream();
            try
            {
                int b;
                while ((b = other.ReadByte()) >= 0)
                {
                    frame.WriteByte((byte)b);
                    // The LF stays in the frame; SetLength(0) then reuses the buffer for the next
                    // one.
                    if (b == 10)
                    {
                        replies.Add(frame.ToArray());
                        frame.SetLength(0);
                    }
                }
            }
            catch (Exception)
            {
                // The pty went away at the end of the test.
            }
        }
    }
}
