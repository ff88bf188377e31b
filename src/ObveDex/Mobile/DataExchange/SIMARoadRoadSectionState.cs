/*
 * Import state for a road section that parses one line per call and returns the state that takes
 * the next line. B01 adds a point to the section, registers the section in the context and hands
 * the same line to a new SIMARoadRoadElemState. C00 starts a curve section, and C04 sets the
 * reference IP point and moves on to the attribute state. The section given to the constructor is
 * passed on to each following state. A line that matches none of the three record kinds raises
 * ERR_FORMAT.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.DataExchange
{
	class SIMARoadRoadSectionState : SIMARoadBaseState
	{
		private SIMAElementSection m_section;

		public SIMARoadRoadSectionState(SIMAElementSection section)
		{
			Type = State.StateType.SIMA_ROAD_ROAD_SECTION;
			m_section = section;
		}

		public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
		{
			// Each alternative is anchored and captures kind. For B01 and C04 it also captures a
			// 1–5 digit number and the raw name up to the next comma, so "B01, 12 ,P1 ," gives no
			// 12 and name "P1 ", which is trimmed below.
			Regex regex = new Regex(@"^(?:\s*(?<kind>C00)\s*,)" + "|" +
								    @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" + "|" +
									@"^(?:\s*(?<kind>C04)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))");
			Match m = regex.Match(strLine);
			if (m.Success)
			{
				string kind = m.Groups["kind"].Value;
				if(kind == "B01")
				{
					int pntNo = int.Parse(m.Groups["no"].Value);
					// The point is created with a distance of 0.
					SIMAElementPoint pnt = new SIMAElementPoint(m.Groups["name"].Value.Trim(), pntNo, (Distance)0.0);
					m_section.AddToElementPoint(context,pnt);
					context.AddToElementSection(m_section);
					// The B01 line is not consumed here; it is processed again by the element
					// state.
					return new SIMARoadRoadElemState().ImportExecute(context,param,strLine);
				}
				else if(kind == "C00")
				{
					// C00 is accepted only while the current road is a center line and the section
					// is a clothoid or radius section.
					if (context.GetCurrentRoadData().Type != SIMARoadData.RoadType.CENTER_LINE)
					{
						// 中心線のみサポート
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
					}
					if (m_section.Type != SIMAElementSection.SectionType.clothoid && m_section.Type != SIMAElementSection.SectionType.radius)
					{
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
					}
					return new SIMARoadRoadSectionStartState(m_section);
				}
				else if(kind == "C04")
				{
					// C04 has the same clothoid or radius requirement as C00, but no road-type
					// check.
					if (m_section.Type != SIMAElementSection.SectionType.clothoid && m_section.Type != SIMAElementSection.SectionType.radius)
					{
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
					}
					int pntNo = int.Parse(m.Groups["no"].Value);
					SIMAElementPoint pnt = new SIMAElementPoint(m.Groups["name"].Value.Trim(), pntNo, (Distance)0.0);
					// SetPointName is applied to the point before it becomes RefIP.
					SIMAElementSection.SetPointName(context, pnt);
					m_section.RefIP = pnt;
					return new SIMARoadRoadSectionAttributeState(m_section);
				}
			}
			else
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
			}
			return this;
		}

		public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
