using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Text.RegularExpressions;
namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// This class implements the context for the CSV format.
	/// </summary>
	class CSVContext : Context
	{
		/// <summary>
		/// Define of timeout(ms)
		/// </summary>
		private const int TIMEOUT = 3000;

		/// <summary>
		/// State pattern class
		/// </summary>
		private State m_state = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CSVContext()
		{
			// This one state is kept for every line of the import.
			m_state = new CSVCoordState();
			Initialize();
		}

		/// <summary>
		/// Import control
		/// </summary>
		/// <param name="param">Information for import</param>
		/// <param name="stream">Abstract Data-Stream class</param>
        /// <param name="ErrorInfoList">Error informatio list</param>
		public override void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> ErrorInfoList)
		{
            // Rejected points go into a new list on each import; other parsing errors are dropped
            // without a record.
            ErrorInfoList = new List<ErrorInfo>();

			string oldStrLine = string.Empty;
			string strLine = string.Empty;

			this.FileSize = stream.GetFileSize();

			try
			{
				// Read the first line
				strLine = Stream_ReadLine(stream);
                // Only for a remote file is a 0 to 1 percent report sent before the first line.
                if (stream.Type == StreamType.RemoteFile) 
                {
                    ProgressReport(0, 1);
                }
				while (strLine != String.Empty)
				{
                    try
                    {   // Processing changes depending on the type of exchange settings
                        // Line-level errors are caught below and the loop goes on, so one bad line
                        // does not stop the import.
                        m_state = m_state.ImportExecute(this, param, strLine);
                        // Confirm the reception of the end code when I'm serial
                        if (stream.EndCode)
                        {
                            // Thrown after the line has been processed, so the line that carries
                            // the end code is still imported.
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE);
                        }
                    }
                    catch (DataExchangeException e)
                    {
                        // Record the skipped point warnings
                        if (e.Id == DataExchangeException.DeExceptionID.ERR_OVERRANGE
                            ||e.Id == DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER
                            ||e.Id == DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER)
                        {
                            // Line numbers count from 1, hence ReadLine + 1 before the increment.
                            ErrorInfoList = AddToErrorInfo(ErrorInfoList, e.Id, m_state.GetPointName(strLine, param), ReadLine + 1);
                        }         
                    }
					ReadLine++;
					switch(stream.Type)
					{
						case StreamType.File:
							if (FileSize > 0)
							{
								// Update status
								ProgressReport(CalcPercentReadSize(oldStrLine), CalcNextReadSize(strLine));
							}
							break;

						case StreamType.RemoteFile:
							// After the remote file has been downloaded, its size can be calculated
							this.FileSize = stream.GetFileSize();
							if (FileSize > 0)
							{
								// Update status
								ProgressReport(CalcPercentReadSize(oldStrLine), CalcNextReadSize(strLine));
							}
							break;
						case StreamType.Serial:
							// Update status
							ProgressReport(ReadLine % 100, (ReadLine + 1) % 100);
							break;
					}
					oldStrLine = strLine;
					// Read the next line
					strLine = string.Empty;

					// A null state ends reading; strLine stays empty and the loop stops.
					if(m_state != null)
					{
						if (stream.Type == StreamType.Serial)
						{
							// Read timeout processing for the serial
							strLine = Stream_ReadLine(stream, CSVContext.TIMEOUT);
						}
						else
						{
							strLine = Stream_ReadLine(stream);
						}
					}
				}
			}
			catch (DataExchangeException e)
			{
				// Ignore if no end code
				if (e.Id != DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE)
				{
					// Transfer to an upper exception handler
					throw e;
				}
			}
			catch (TimeoutException e)
			{
				// For serial a read timeout means the sender has stopped, so it ends the import
				// normally; for files it is an error.
				if (stream.Type != StreamType.Serial)
				{
					throw e;
				}
			}
		}

		/// <summary>
		/// Export control
		/// </summary>
		/// <param name="param">Information for export</param>
		/// <param name="stream">Abstract Data-Stream class</param>
		public override void Export(DataExchangeParam param, DataStream stream)
		{
			// Now we initialize the state pattern class for the export processing
			State state = new CSVCoordState();
			// Maximum output configuration until create a data class
			List<string> stringList = new List<string>();
			// Create a message and progress report begins
			StateMessage = Properties.Resources.Msg_ExportCreateData;
			// Same progress split as ExportModule, but no CTRL-Z is written here.
			ProgressReport(0.0, 10);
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
				delta = (99.0 - currentPer) / stringList.Count;
			}
			foreach (string strLine in stringList)
			{
				Stream_WriteLine(stream, strLine);
				// Update progress
				WriteLine++;
				// Update progress bar
				StateMessage = String.Format(Properties.Resources.Msg_Export,
					WriteLine);
				ProgressReport(currentPer, currentPer + delta);
				currentPer += delta;
			}
		}
	}

	/// <summary>
	/// This class implements the State class for the CSV exchange processing
	/// </summary>
	class CSVCoordState : State
	{
		/// <summary>
		/// Pattern expression
		/// </summary>
		string m_pattern = null;
		/// <summary>
		/// Constructor
		/// </summary>
		public CSVCoordState()
		{
			Type = StateType.CSV_COORD;
		}

		/// <summary>
		/// Import control
		/// </summary>
		/// <param name="context">Context class</param>
		/// <param name="param">Information for import</param>
		/// <param name="strLine">The line loaded</param>
		/// <returns>State pattern class(if non-Conversion is null)</returns>
		public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
		{
			// Create a regular expression from the Import Items format
            if (m_pattern == null)
            {
                // The pattern is built once from the first IoOrder and kept, so later changes to
                // IoOrder do not apply to this state.
                m_pattern = CreateRegexPattern(param.IoOrder);
            }
			// Create a regular expression
			Regex regex = new Regex(m_pattern);
			Match match = regex.Match(strLine);
			if (match.Success)
			{
				// Point name
				string ptName = match.Groups["Pt"].Value;
				// Coordinates
				string x = match.Groups["X"].Value;
				string y = match.Groups["Y"].Value;
				string n = match.Groups["N"].Value;
				string e = match.Groups["E"].Value;
				string z = match.Groups["Z"].Value;
				string ptCd = match.Groups["Cd"].Value;	// Features
				string note = match.Groups["note"].Value;// Note
				// Check for leading and trailing blanks
				ptName = ptName.Trim();
				x = x.Trim();
				y = y.Trim();
				n = n.Trim();
				e = e.Trim();
				z = z.Trim();
				ptCd = ptCd.Trim();
				note = note.Trim();
				// Reverse Easting / Northing handling
				if (x == "")
                {
					// Columns named N/E fill X/Y when X/Y are empty, and the record below is built
					// from x and y.
					x = n;
                }
                if (y == "")
                {
					y = e;
                }
                // in case point data is null
                if (ptName == "" && x == "" && y == "" && z == "" && ptCd == "" && note == "")
                {
                    // do not insert in to Db
                    return this;
                }

				try
				{
					// Create a DB (DbCoordinate) class
					DbCoordinate newCoord = CreateDbCoordinate(param, ptName, x, y, z, ptCd, note);
					// INSERT execution
					CoordinateAddToDB(param.Connection, context, newCoord, param);
				}
				catch (DataExchangeException e2)
				{
					// Rethrows with only the id, which the import loop uses to pick the
					// rejected-point entries.
					throw new DataExchangeException(e2.Id);
				}
				// Return the state pattern class
				return this;
			}
			// Error
			throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
		}

		/// <summary>
		/// CSV Format converted to regular expressions for coordinate file
		/// </summary>
		private string CreateRegexPattern(string ioOrder)
		{
			// Create a regular expression from the Import Items format
			Regex regexInputItem = new Regex(RESTR_CSV_FORMAT);
			Match matchInputItem = regexInputItem.Match(ioOrder);
			if (matchInputItem.Success)
			{
				// Each item an array
				string[] itemStrs = new string[matchInputItem.Groups.Count - 1];
				int idx = 0;
				foreach (Group group in matchInputItem.Groups)
				{
					// Skips the whole-match group by its value, so an item whose text equals the
					// whole match is skipped too.
					if (group.Value != matchInputItem.Groups["0"].Value)
					{
						if (group.Value == "-" || group.Value == "")
						{
							// Unused or missing items get the None placeholder in the coordinate
							// pattern.
							itemStrs[idx] = Properties.Resources.None;
						}
						else
						{
							itemStrs[idx] = group.Value;
						}
						idx++;
					}
				}
				// Create a regular expression
				return string.Format(RESTR_CSV_COORD, itemStrs);
			}
			// Error
			return null;
		}

		/// <summary>
		/// Export control
		/// </summary>
		/// <param name="context">Context class</param>
		/// <param name="param">Information for export</param>
		/// <param name="stringList">Text created</param>
		/// <returns>State pattern class(if non-conversion is null)</returns>
		public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
		{
			stringList = new List<string>();
			// DB output coordinates
			List<DbCoordinate> coords = new List<DbCoordinate>();
			if (param.ExportFormat == ExportFormat.CSV_CrossRoadCoord)
			{
				coords = DbCoordinate.SearchDbByRecordedFunction(param.Connection, RecordedFunction.XSecCoordMeasure);
			}
			else if (param.ExportFormat == ExportFormat.CSV_Grid)
			{
				// Nothing to do
			}
			else if (param.ExportFormat == ExportFormat.CSV_Coord)
			{
                int surveyPointType = PointTypeT.StakeoutPoint | PointTypeT.MeasurePoint | PointTypeT.CalculatedPoint;
				// Spot coordinates acquired by code (except fixed)
				List<DbCoordinate> surveyCoords = DbCoordinate.SearchDbByType(param.Connection, surveyPointType);
				// Point coordinates of the regulation point　other
                List<DbCoordinate> fixCoords = DbCoordinate.SearchDbByType(param.Connection, PointTypeT.Undefined);
				foreach (DbCoordinate undefinedcoord in fixCoords)
				{
					// Removes survey points that also have a fixed point with the same name and
					// value, so each is written once, as the fixed point.
					surveyCoords.RemoveAll(coordinate =>
						undefinedcoord.PointCtrl.PointName == coordinate.PointCtrl.PointName &&
						undefinedcoord.CoordValue == coordinate.CoordValue);
				}
				coords.AddRange(surveyCoords);
				coords.AddRange(fixCoords);

                // Exclude the centering points
                coords.RemoveAll(coordinate =>
                        (coordinate.PointType & PointTypeT.IntersectionPoint) != 0);
			}
			// Sort by Coordinate ID
			coords.Sort(ComparisonByCoordID);
			// Create a text string from the CSV output format and the class array
			string strOutFormat = GetOutputFormat(param);
			double coordDigitDelta = DoubleParse(param.CoordinateRoundMeter);
			foreach (DbCoordinate dbCoord in coords)
			{
				CheckCancel(context);
				// Coordinate conversion
				string n = ToStringOutput(dbCoord.CoordValue.N, param.UnitDistance, coordDigitDelta);
				string e = ToStringOutput(dbCoord.CoordValue.E, param.UnitDistance, coordDigitDelta);
				string z = ToStringOutput(dbCoord.CoordValue.Z, param.UnitDistance, coordDigitDelta);
				string line = string.Format(strOutFormat, 
					                        dbCoord.PointCtrl.PointName,
					                        n, e, z,
					                        dbCoord.PointCtrl.FCode,
					                        dbCoord.Note);
				stringList.Add(line);
			}
			// No target data
			if (coords.Count == 0)
			{
				// Checked after the loop, so an empty CSV_Grid export, which never looks up
				// points, always fails.
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}
			// Null ends the export loop after one pass.
			return null;
		}
		/// <summary>
		/// Gets the CSV output format
		/// </summary>
		/// <param name="param">Information for export</param>
		/// <returns>CSV output format</returns>
		private static string GetOutputFormat(DataExchangeParam param)
		{
			string strOutFormat = "";
			// Create a regular expression from the CSV format
			Regex regexCSVFormat = new Regex(RESTR_CSV_FORMAT);
			Match matchCSVFormat = regexCSVFormat.Match(param.IoOrder);
			if (matchCSVFormat.Success)
			{
				for (int i = 1; i < matchCSVFormat.Groups.Count; i++)
				{
					if (matchCSVFormat.Groups[i].Value == "Pt")
					{
						strOutFormat += "{0:s}";
					}
					else if (matchCSVFormat.Groups[i].Value == "X" ||
						matchCSVFormat.Groups[i].Value == "N")
					{
						if (param.Definition == CoordinateDefinition.Survey)
						{
							// Index 1 is N and 2 is E, so for North/East the X/N column gets
							// Northing, otherwise Easting.
							strOutFormat += "{1:s}";
						}
						else
						{
							strOutFormat += "{2:s}";
						}
					}
					else if (matchCSVFormat.Groups[i].Value == "Y" ||
						matchCSVFormat.Groups[i].Value == "E")
					{
						if (param.Definition == CoordinateDefinition.Survey)
						{
							strOutFormat += "{2:s}";
						}
						else
						{
							strOutFormat += "{1:s}";
						}
					}
					else if (matchCSVFormat.Groups[i].Value == "Z")
					{
						strOutFormat += "{3:s}";
					}
					else if (matchCSVFormat.Groups[i].Value == "Cd")
					{
						strOutFormat += "{4:s}";
					}
					else if (matchCSVFormat.Groups[i].Value == "note")
					{
						strOutFormat += "{5:s}";
					}
					else if (matchCSVFormat.Groups[i].Value == "-")
					{
						// Nothing to do
					}
					else if (matchCSVFormat.Groups[i].Value == "")
					{
						// No more items
						break;
					}
					else
					{
						// Error
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
					}
					// A comma is added after every item but the last group, even after a skipped
					// "-" item, so column positions are kept.
					if (i < matchCSVFormat.Groups.Count - 1)
					{
						strOutFormat += ",";
					}
				}
				// CRLF is necessary because Stream_WriteLine only write a line
				strOutFormat += "\r\n";
				// Return
				return strOutFormat;
			}
			// Error
			return string.Empty;
		}

		/// <summary>
		/// Get point name
		/// </summary>
		/// <param name="strLine">Text</param>
		/// <param name="param">Information for import</param>
		/// <returns>Pont name</returns>
		public override string GetPointName(string strLine, DataExchangeParam param)
		{
			if (m_pattern == null)
			{
				// Builds the pattern here too, so this works before any ImportExecute call.
				m_pattern = CreateRegexPattern(param.IoOrder);
			}
			// Create a regular expression
			Regex regex = new Regex(m_pattern);
			Match match = regex.Match(strLine);
			string ptName = "";
			// A line that does not match gives an empty name, not an exception.
			if (match.Success)
			{
				// Point name
				ptName = match.Groups["Pt"].Value;
				// Check for leading and trailing blanks
				ptName = ptName.Trim();
			}
			// Return
			return ptName;
		}
	}
}
