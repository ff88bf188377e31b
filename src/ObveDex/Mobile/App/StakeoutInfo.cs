
/*
 * Wraps a road stakeout record (RoadSOInfo) and its cross-section point as a stakeout target. It
 * keeps the record's Checked and Measured flags in step with this object's raw data and record
 * state. ElementInfo holds a flag plus a type and number that are fixed at construction.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	public class ElementInfo
	{
		private bool m_elementFlag;
		private LocationType m_elementType;
		private int m_elementNumber;

		public bool ElementFlag
		{
			get { return m_elementFlag; }
			set { m_elementFlag = value; }
		}
		public LocationType ElementType
		{
			get { return m_elementType; }
		}
		public int ElementNumber
		{
			get { return m_elementNumber; }
		}

		/// <summary>
		/// RXgN^
		/// </summary>
		public ElementInfo(bool Flag, LocationType Type, int Number)
		{
			m_elementFlag = Flag;
			m_elementType = Type;
			m_elementNumber = Number;
		}
	}

	public class RoadStakeoutPointInfo : BaseStakeoutInfo
	{
		//=====o[
		#region o[
		private RoadSOInfo m_roadSOInfo;
		private ComposedPoint m_composedPoint;
		private string m_centerPointName;
		private bool m_lineEnd;
		#endregion

		//=====W®²Ýð°æ¾·éÔ
		#region W®²Ýð°æ¾·éÔ
		public RoadSOInfo RoadSOInfo
		{
			get { return m_roadSOInfo; }
		}

		/// <summary> |Cgîñ
		/// </summary>
		public ComposedPoint ComposedPoint
		{
			get { return m_composedPoint; }
			set { m_composedPoint = value; }
		}

		/// <summary> ¯Ê
		/// </summary>
		public bool Checked
		{
			// The checked flag is stored on the shared RoadSOInfo, so every holder of that record
			// sees the change.
			get { return m_roadSOInfo.Checked; }
			set { m_roadSOInfo.Checked = value; }
		}
		
		/// <summary> 
		/// ½è6L¿f[^
		/// </summary>
		public TSRawData TsRawData
		{
			get { return base.TsRawData; }
			// Declared without override, so only access through a RoadStakeoutPointInfo reference
			// keeps Measured in step with non-null raw data.
			set
			{
				base.TsRawData = value;
				//DV æ¾µ½ÛÍA½èÏÝªÈ¢× sÊmç¹·é
				m_roadSOInfo.Measured = (base.TsRawData != null);
			}
		}

		/// <summary>
		/// L^ó(gbvÖÅLNsêéÆ^É·é
		/// </summary>
		public bool Record
		{
			get { return base.Record; }
			set
			{
				// Measured follows whichever of TsRawData or Record was set last.
				base.Record = value;
				//L^ó ÍA½èêÏ[Æ§¤
				m_roadSOInfo.Measured = value;
			}
		}

		/// <summary>
		/// ¼Êû¤Ì±C|Cg¼ÛÔ²½Ý»
		/// </summary>
		public string CenterPointName
		{
			get { return m_centerPointName; }
		}

		/// <summary>Æ~[\¾³HèïµÄ¢éiÉät±vÌ¼Ê¤ÊpêVXsz
		/// ú½è²ÖWD
		/// </summary>
		public bool lineEnd
		{
			get { return m_lineEnd; }
			set { m_lineEnd = value; }
		}
		#endregion

		//==£RXgN^
		#region ëRXgN^
		/// <summary>
		/// RXgN^
		/// </summary>
		public RoadStakeoutPointInfo(string xsectionName, SurveyCoordinate stakeoutCoordinate,
									 ComposedPoint composedPoint, RoadSOInfo roadSOInfo)
			: base(stakeoutCoordinate)
		{
			m_centerPointName = xsectionName;
			m_composedPoint = composedPoint;
			m_roadSOInfo = roadSOInfo;
			// Ties the record to this point's composed point ID.
			m_roadSOInfo.ComposedPntID = composedPoint.ComposedPntID;
			// The offset starts at an explicit 0.
			OffsetCLLength = (Distance)0.0;

			//_½èªI¹Ä¢éÖÍA·Å§·é
			if (roadSOInfo.Recorded)
			{
				TsRawData = new TSRawData();
				Record = true;
			}
		}
		#endregion

		#region æ¾Ý è
        /// <summary>ÔpI¹</summary>
        public Distance CumulativeDist{ get; set; }

		/// <summary>u©çªè</summary>
		public Distance OffsetCLLength{ get; set; }

		#endregion
	}
}
