using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// This class implements the context for the state pattern.
	/// </summary>
	public abstract class Context
	{
		/// <summary>
		/// Serial communication end code
		/// </summary>
		private const char ACK_CODE   = (char)6;		// [0x06]ACK
		/// <summary>
		/// NCK is the negative reply byte; the receive loop stops on either this or ACK.
		/// </summary>
		private const char NCK_CODE   = (char)21;		// [0x15]NCK
		/// <summary>
		/// Written as its own line to mark the end of a serial export.
		/// </summary>
		private const char CTRLZ_CODE = (char)26;		// [0x1A]CTRL-Z
		
		/// <summary>
		/// The number of serial reception error retries
		/// </summary>
		protected const int MAX_RETRY_COUNT = 60;

		/// <summary>
		/// Serial port write timeout(ms)
		/// </summary>
		private const int C_PORT_TIMEOUT = 500;

		/// <summary>
		/// Line number of the currently imported(exported)
		/// </summary>
		private int m_readLine = 0;
		/// <summary>
		/// Both counters are read back by their setters to build the status message, so set them
		/// through the properties.
		/// </summary>
		private int m_writeLine = 0;

		/// <summary>
		/// Size of files
		/// </summary>
		private long m_fileSize = 0;

		/// <summary>
		/// Current progress
		/// </summary>
		private double m_progressValue = 0.0;

		/// <summary>
		/// Cumulative size of the current reading
		/// </summary>
		private long m_readDataSize = 0;

		/// <summary>
		/// Flag for being cancelled
		/// </summary>
		private bool m_cancel = false;

		/// <summary>
		/// Only AddToErrorInfo fills a list, and that is the list passed in, so this one stays null
		/// unless a caller assigns it.
		/// </summary>
		private List<ErrorInfo> m_errList = null;

		/// <summary>
		/// State pattern class
		/// </summary>
		private State m_state = null;

		/// <summary>
		/// Set only by context_Timeout; nothing shown reads it.
		/// </summary>
		private bool m_timeout = false;

		/// <summary>
		/// Progress report callback
		/// </summary>
		private ProgressReportDelegate m_progressCallback;

		/// <summary>
		/// Timer enable callback
		/// </summary>
		private ProgressTimerEnableDelegate m_timerEnableCallback;

		/// <summary>
		/// Message
		/// </summary>
		private string m_stateMessage = string.Empty;

		/// <summary>
		/// Import / export control
		/// </summary>
		public abstract void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> ErrorInfoList);
		public abstract void Export(DataExchangeParam param, DataStream stream);

		/// <summary>
		/// Called while import
		/// </summary>
		public int ReadLine
		{
			get { return m_readLine; }
			set
			{
				m_readLine = value;
				// Setting the line count also rewrites StateMessage, so any message set before
				// this is lost.
				StateMessage = String.Format(Properties.Resources.Msg_Import,
					m_readLine);
			}
		}

		public int WriteLine
		{
			get { return m_writeLine; }
			set
			{
				m_writeLine = value;
				StateMessage = String.Format( Properties.Resources.Msg_Export,
					m_writeLine);
			}
		}

		/// <summary>
		/// Set (get) the size of files
		/// </summary>
		public long FileSize
		{
			set { m_fileSize = value; }
			get { return m_fileSize; }
		}

		/// <summary>
		/// Set (get) the current progress
		/// </summary>
		public double ProgressValue
		{
			get { return m_progressValue; }
			set { m_progressValue = value; }
		}

		/// <summary>
		/// Set (get) cumulative size of the current reading
		/// </summary>
		public long ReadDataSize
		{
			set { m_readDataSize = value; }
			get { return m_readDataSize; }
		}

		/// <summary>
		/// Set the flag for being cancelled
		/// </summary>
		public bool Cancel
		{
			set { m_cancel = value; }
			get { return m_cancel; }
		}

		/// <summary>
		/// Error processing list
		/// </summary>
		public List<ErrorInfo> ErrList
		{
			set { m_errList = value; }
			get { return m_errList; }
		}

		/// <summary>
		/// In state pattern class
		/// </summary>
		public State State
		{
			set { m_state = value; }
			get { return m_state; }
		}

		/// <summary>
		/// Type of the progress report
		/// </summary>
		public ProgressReportDelegate ProgressReportCallback
		{
			set { m_progressCallback = value; }
		}

		/// <summary>
		/// Type of the progress report
		/// </summary>
		public ProgressTimerEnableDelegate TimerEnableCallback
		{
			set { m_timerEnableCallback = value; }
		}

		/// <summary>
		/// Message
		/// </summary>
		public String StateMessage
		{
			get { return m_stateMessage; }
			set { m_stateMessage = value; }
		}

		/// <summary>
		/// Working the structure of the error processing
		/// </summary>
		public struct ErrorInfo
		{
			public string PointName;	// Point Name
			public int LineNumber;		// Line Number ( on your error)
			public DataExchangeException.DeExceptionID id;	// Reason for the error
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public void Initialize()
		{
			// The line counters are reset through their setters, which format a count of zero;
			// StateMessage is cleared afterwards so it ends empty. The timer callback is left as
			// it is.
			ReadLine = 0;
			WriteLine = 0;
			StateMessage = String.Empty;
			m_cancel = false;
			ReadDataSize = 0;
			FileSize = 0;
			ProgressValue = 0.0;
			ProgressReportCallback = null;
		}

		/// <summary>
		/// Calculate the progress of file reading
		/// </summary>
		/// <param name="readString">Character read</param>
		/// <returns>Progress</returns>
		protected double CalcPercentReadSize(String readString)
		{
			// An empty string adds nothing, so an empty read leaves ReadDataSize unchanged.
			if (readString != String.Empty)
			{
				// Counts UTF-16 chars, not bytes, so for multibyte text this can fall behind
				// FileSize and the percent stays below 100.
				this.ReadDataSize += readString.ToCharArray().Length;
			}
			double result;
			if (this.m_fileSize > 0)
			{
				result = ReadDataSize / (double)this.m_fileSize;
			}
			else
			{
				// With no known size, each line counts as 3 percent, e.g. line 20 gives 60; from
				// line 34 on it passes 100 and ProgressReport drops the update.
				result = m_readLine * 0.03;
			}
			return result * 100;
		}

		/// <summary>
		/// Calculate the progress of file reading as the last of this process
		/// </summary>
		/// <param name="readString">Character read</param>
		/// <returns>Progress</returns>
		protected double CalcNextReadSize(String readString)
		{
			// Unlike CalcPercentReadSize this does not store the total, so it can be called for a
			// look-ahead without moving ReadDataSize.
			long totalSize = this.ReadDataSize;
			if (readString != String.Empty)
			{
				totalSize += readString.ToCharArray().Length;
			}
			double result;
			if (this.m_fileSize > 0)
			{
				result = totalSize / (double)this.m_fileSize;
			}
			else
			{
				// One line ahead of CalcPercentReadSize, e.g. line 20 gives 63.
				result = (m_readLine + 1) * 0.03;
			}
			return result * 100;
		}

		/// <summary>
		/// Verify that canceled
		/// </summary>
		public void CheckCancel()
		{
			if (m_cancel)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
			}
		}

		/// <summary>
		/// Progress bar update
		/// </summary>
		/// <param name="percentCompleted">Current progress</param>
		/// <param name="percentNext">Progress to the next step</param>
		public void ProgressReport(double percentCompleted, double percentNext)
		{
			ProgressReport(percentCompleted, percentNext, true);
		}

		/// <summary>
		/// Progress bar update
		/// </summary>
		/// <param name="percentCompleted">Current progress</param>
		/// <param name="percentNext">Progress to the next step</param>
		/// <param name="timerEnable">Timer function</param>
		public void ProgressReport(double percentCompleted, double percentNext, bool timerEnable)
		{
			// Every progress report is also a cancel point, so cancelling throws ERR_USERABORT
			// from inside whichever loop is reporting.
			CheckCancel();
			if (timerEnable && m_timerEnableCallback != null)
			{
				m_timerEnableCallback(true);
			}
			// Callback registration isn't
			// Parameter out of range?
			if (m_progressCallback != null &&
				0 <= percentCompleted && percentCompleted <= 100 &&
				0 <= percentNext && percentNext <= 100)
			{
				// Processing for the important part of the progress callback
				m_progressCallback((int)percentCompleted, (int)percentNext);
			}
		}

		/// <summary>
		/// Timer function enable / disable switching
		/// </summary>
		/// <param name="enable">Timer function enable</param>
		public void TimerEnable(bool enable)
		{
			if (m_timerEnableCallback != null)
			{
				m_timerEnableCallback(enable);
			}
		}

		/// <summary>
		/// Get ACK (accept) code for serial communication
		/// </summary>
		/// <returns>ACK code</returns>
		protected string GetACKCode()
		{
			// Reply frame: the control byte, a comma, the checksum State.CalcCkS gives for those
			// two characters, a comma and CRLF.
			return new String(ACK_CODE, 1) + "," +
					State.CalcCkS(new String(ACK_CODE, 1) + ",") + ",\r\n";
		}
		/// <summary>
		/// Get NCK (deny) code for serial communication
		/// </summary>
		/// <returns>NCK code</returns>
		protected string GetNCKCode()
		{
			return new String(NCK_CODE, 1) + "," +
					State.CalcCkS(new String(NCK_CODE, 1) + ",") + ",\r\n";
		}

		/// <summary>
		/// End process of serial communication
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		protected void WriteEndCode(DataStream stream)
		{
			stream.WriteLine(CTRLZ_CODE.ToString());	// CTRL-Z
		}

		/// <summary>
		/// Reception process of serial communication
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		/// <param name="waitTime">Wait time</param>
		private void DataRecivedWait(DataStream stream, int waitTime)
		{
			// Processing only for serial
			if (stream.Type != StreamType.Serial)
			{
				return;
			}
#pragma warning disable 219
			int readSize = ((SerialPort)stream.CommObject).BytesToRead;
#pragma warning restore 219
			// Does not wait: it throws TimeoutException at once if nothing is buffered.
			if (((SerialPort)stream.CommObject).BytesToRead > 0)
			{
				return; // Read
			}
			else
			{
				throw new TimeoutException();
			}
		}

		/// <summary>
		/// Read end processing
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		protected string Stream_ReadLine(DataStream stream)
		{
			return Stream_ReadLine(stream, Timeout.Infinite);
		}

		/// <summary>
		/// Read end processing
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		/// <param name="timeout">Timeout(ms)</param>
		protected string Stream_ReadLine(DataStream stream, int timeout)
		{
			return stream.ReadLine(timeout);
		}

		/// <summary>
		/// Wait for serial communication to ACK (receive) or NACK
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		/// <returns>Reception success</returns>
		protected bool DataRecivedWaitForACKorNCK(DataStream stream, int timeout)
		{
			string readStr = String.Empty;
			bool isACK = false;
			bool isNCK = false;
			// ACK or NACK reception is requested
			do
			{
				try
				{
					// When ERR_SERIAL_END_CODE is swallowed, readStr keeps its previous value, so
					// a line read earlier can be tested again.
					readStr = Stream_ReadLine(stream, timeout);
				}
				catch (DataExchangeException e)
				{
					// Anything but the end code, including a timeout, leaves the loop by
					// exception, so the caller sees an exception, not false.
					if (e.Id != DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE)
					{
						throw e;	// Rethrow if not an error about the ctrl + z
					}
				}
				if (readStr.Length > 0)
				{
					// Only the first character is tested; the rest of the line, checksum included,
					// is not checked here.
					if (readStr.ToCharArray()[0] == ACK_CODE)
					{
						isACK = true;
					}
					else
					{
						if (readStr.ToCharArray()[0] == NCK_CODE)
						{
							isNCK = true;
						}
					}
				}
			}
			while (isACK == false && isNCK == false);
			return isACK;
		}

		/// <summary>
		/// Write end processing
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		/// <param name="strLine">Text</param>
		protected void Stream_WriteLine(DataStream stream, string strLine)
		{
			Stream_WriteLine(stream, strLine, Timeout.Infinite);
		}

		/// <summary>
		/// Write end processing
		/// </summary>
		/// <param name="stream">Abstract Data-Stream class</param>
		/// <param name="strLine">Text</param>
		/// <param name="timeout">Timeout(ms)</param>
		protected void Stream_WriteLine(DataStream stream, string strLine, int timeout)
		{
			// Counts elapsed time in C_PORT_TIMEOUT steps, e.g. a 3000 ms timeout allows 6 failed
			// writes of 500 ms.
			int waittime = 0;
			// Export Text
			if (stream.Type == StreamType.Serial)
			{
				while (true)
				{
                    // Process export
                    stream.CommObject.WriteTimeout = C_PORT_TIMEOUT;
					// User cancel process
					CheckCancel();
					try
					{
						stream.WriteLine(strLine);
					}
					catch (TimeoutException)
					{
						// The timer is switched off on every failed write and nothing in this loop
						// turns it back on.
						TimerEnable(false);
						// A timeout of 0 or Timeout.Infinite (-1) retries without limit.
						if (timeout > 0)
						{
							waittime += C_PORT_TIMEOUT;
							if (waittime >= timeout)
							{
								throw new TimeoutException();
							}
						}
						continue;
					}
					catch
					{
						// Any other write failure becomes one export-connection error and the
						// original exception is dropped.
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTCOMMECTION);
					}
					break;
				}
			}
			else
			{
				stream.WriteLine(strLine);
			}
		}

		// Timeout
		private void context_Timeout(Object state)
		{
			m_timeout = true;
		}

		// Add an entry to the error information list
        internal List<ErrorInfo> AddToErrorInfo(List<ErrorInfo> ErrorInfoList,
			DataExchangeException.DeExceptionID id, string ptName, int lineNum)
		{
			// Error data to save the results
			ErrorInfo work = new ErrorInfo();
			work.id = id;
			work.PointName = ptName;
			work.LineNumber = lineNum;
			ErrorInfoList.Add(work);

			// The same list is returned, filled in place; the return value is only for the
			// caller's convenience.
			return ErrorInfoList;
		}

		/// <summary>
		/// Export control
		/// </summary>
		/// <param name="param">Information for export</param>
		/// <param name="stream">Abstract Data-Stream class</param>
		protected void ExportModule(State state, DataExchangeParam param, DataStream stream)
		{
			List<string> stringList = new List<string>();
			// Create a message and progress report begins
			StateMessage = Properties.Resources.Msg_ExportCreateData;
			// 0 to 10 percent is set aside for building the lines, 10 to 99 for writing them.
			ProgressReport(0.0, 10);
			// Maximum output configuration until create a data class
			while (state != null)
			{
				List<string> stateStrings;
				state = state.ExportExecute(this, param, out stateStrings);
				stringList.AddRange(stateStrings);
				CheckCancel();
			}
            // Export Text
            ProgressReport(10.0, 99.0);
			double currentPer = 10.0;		// Current progress
			double delta = 0.0;
			if (stringList.Count == 0)
			{
				delta = 99.0;		// Number of lines: 0
			}
			else
			{
				// The 89 points are split evenly, e.g. 178 lines give 0.5 percent per line.
				delta = (99.0 - currentPer) / stringList.Count;
			}
			foreach (string strLine in stringList)
			{
				Stream_WriteLine(stream, strLine);
				// Update progress
				WriteLine++;
				// Update progress bar
				ProgressReport(currentPer, currentPer + delta);
				// Percent is accumulated as a double, so rounding can stop it a little short of
				// 99.
				currentPer += delta;
			}
			// End process
			if (stream.Type == StreamType.Serial)
			{
				// The end code goes after the last line, so receivers read up to it.
				WriteEndCode(stream);	// CTRL-Z
			}
		}
	}
}
