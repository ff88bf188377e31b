/*
 * Carries a calculation failure as an exception. One constructor takes a BasicCalc2D status, one
 * takes a polygon-area status, and two take plain text. The status constructors use a switch to
 * map each known status to a localised resource message, falling back to the default text, and set
 * a flag that records which kind of status was given. The Status and PolygonAreaStatus getters
 * return the stored value only when its flag is set and General otherwise, and ToString returns
 * the chosen message.
 */
using System;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Carries either a BasicCalc2D status or a PolygonAreaStatus together with a localised
	/// message. The status that was not supplied reports Success.
	/// </summary>
	public class BasicCalc2DException : ApplicationException
	{ 
			/// <summary>
			/// Every constructor sets this flag, and ToString checks it to choose between the bare
			/// message and the stack trace followed by the message.
			/// </summary>
			bool m_MessageFlag = false;
			string m_Message = "";
			/// <summary>
			/// Each status field has a flag because its zero default cannot be told apart from a
			/// real status; the getters use the flag to fall back to General.
			/// </summary>
			bool m_StatusFlag = false;
			Common.Calculation.BasicCalc2D.Status m_Status = 0;
			bool m_PolygonAreaStatusFlag = false;
			Common.Calculation.PolygonAreaStatus m_PolygonAreaStatus = 0;
			/// <summary>
			/// The text is not passed to the base constructor, so the inherited Exception.Message
			/// keeps the framework default while this class's Message returns the resource text.
			/// </summary>
			public BasicCalc2DException(Common.Calculation.BasicCalc2D.Status status)
			{
				m_StatusFlag = true;
				m_Status = status;
				m_MessageFlag = true;
				// Statuses without their own text keep the default error message.
				m_Message = Properties.Resources.ErrMes_Dfault;
				switch(status)
				{ 
				 
					case Common.Calculation.BasicCalc2D.Status.ErrorBadGeometry:
						m_Message = Properties.Resources.ErrMes_ErrorBadGeometry;
						break;
					case Common.Calculation.BasicCalc2D.Status.ErrorInvalidCoord:
						m_Message = Properties.Resources.ErrMes_ErrorInvalidCoord;
						break;
					case Common.Calculation.BasicCalc2D.Status.ErrorInvalidObservedPt:
						m_Message = Properties.Resources.ErrMes_ErrorInvalidObservedPt;
						break;
					case Common.Calculation.BasicCalc2D.Status.ErrorParaLine:
						m_Message = Properties.Resources.ErrMes_ErrorParaLine;
						break;
					case Common.Calculation.BasicCalc2D.Status.ErrorParameter:
						m_Message = Properties.Resources.ErrMes_ErrorParameter;
						break;
					case Common.Calculation.BasicCalc2D.Status.ErrorSameCoord:
						m_Message = Properties.Resources.ErrMes_ErrorSameCoord;
						break;
					case Common.Calculation.BasicCalc2D.Status.NotCrossPt:
						m_Message = Properties.Resources.ErrMes_NotCrossPt;
						break;


					default:
						break;
				}
			}
		/// <summary>
		/// This constructor leaves m_StatusFlag false, so Status on an exception built here reports
		/// General, while PolygonAreaStatus returns the value passed in.
		/// </summary>
		public BasicCalc2DException(Common.Calculation.PolygonAreaStatus status)
		{
			m_PolygonAreaStatusFlag = true;
			m_PolygonAreaStatus = status;
			m_MessageFlag = true;
			m_Message = Properties.Resources.ErrMes_Dfault;

			// ErrorInvalidCoord and ErrorSameCoord reuse the same resource texts as the geometry
			// constructor, so both status kinds show the same words for those cases.
			switch (status) {

				case Common.Calculation.PolygonAreaStatus.ErrorInvalidCoord:
					m_Message = Properties.Resources.ErrMes_ErrorInvalidCoord;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorZHasNotValue:
					m_Message = Properties.Resources.ErrMes_ErrorZHasNotValue;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorSameCoord:
					m_Message = Properties.Resources.ErrMes_ErrorSameCoord;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorInvalidCoordNum:
					m_Message = Properties.Resources.ErrMes_ErrorInvalidCoordNum;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorInvalidCrossLine:
					m_Message = Properties.Resources.ErrMes_ErrorInvalidCrossLine;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorLineIsOverBorder:
					m_Message = Properties.Resources.ErrMes_ErrorLineIsOverBorder;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorOverMaximamCrossLine:
					m_Message = Properties.Resources.ErrMes_ErrorOverMaximamCrossLine;
					break;
				case Common.Calculation.PolygonAreaStatus.ErrorPtIsOverBorder:
					m_Message = Properties.Resources.ErrMes_ErrorPtIsOverBorder;
					break;
				// This warning status also travels as an exception and carries the warning text.
				case Common.Calculation.PolygonAreaStatus.ErrorTriangleIsnotFull:
					m_Message = Properties.Resources.WarMes_TriangleIsNotFull;
					break;


				default:
					break;
			}

		}

		/// <summary>
		/// Neither status flag is set, so Status and PolygonAreaStatus both report General; the
		/// text also goes to the base, so both Message properties agree.
		/// </summary>
		public BasicCalc2DException(string message)
			: base(message) {
			m_MessageFlag = true;
			m_Message = message;
		}
		public BasicCalc2DException(string message, System.Exception innerException)
			: base(message, innerException) {
			m_MessageFlag = true;
			m_Message = message;
		}

		/// <summary>
		/// Hides the base Message and returns the text chosen here, which for the status
		/// constructors is the resource text rather than the base message.
		/// </summary>
		public string Message
		{
			// This property is declared without override, so a caller that holds the object as
			// Exception or ApplicationException reads the base Message instead.
			get { return m_Message; }
		}

		public Common.Calculation.BasicCalc2D.Status Status
		{
			get 
			{ 
				if (m_StatusFlag)
				{ 
					return m_Status; 
				}
				return Common.Calculation.BasicCalc2D.Status.General; 
			}
		}
		public Common.Calculation.PolygonAreaStatus PolygonAreaStatus {
			get {
				if (m_PolygonAreaStatusFlag) {
					return m_PolygonAreaStatus;
				}
				return Common.Calculation.PolygonAreaStatus.General;
			}
		}
		public override string ToString()
		{
			// Every constructor shown sets the flag, so only the message is returned.
			if (!m_MessageFlag)
			{ 
				string tempString = this.StackTrace;
				tempString += "\n";
				tempString += this.Message;
				return tempString;
			}
			return this.Message;
		}

	}

}
