/*
 * Collects the element points inside a curve section. Each B01 becomes the pending point and
 * commits the previous one with chainage 0. B03 sets the pending point's chainage in metres,
 * commits it and passes the section to SIMARoadRoadSectionElemAttributeState. C99 commits any
 * pending point and ends the curve after the same road and section checks as the other curve
 * states.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadSectionElemState : SIMARoadBaseState
    {
        private SIMAElementSection m_section;
        /// <summary>
        /// Point from the last B01 not yet added to the section. Each new instance starts with
        /// none, so a B01 passed in from another state opens a fresh point.
        /// </summary>
        private SIMAElementPoint m_point;

        public SIMARoadRoadSectionElemState(SIMAElementSection section)
        {
            this.Type = StateType.SIMA_ROAD_ROAD_SECTION_ELEM;
            this.m_section = section;
            this.m_point = null;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            string pattern = @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" +
                              @"|^(?:\s*(?<kind>B03)\s*,(?<add>[^,]*))" +
                              @"|^(?:\s*(?<kind>C99)\s*,)";
            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "B01")
                {
                    int no = int.Parse(m.Groups["no"].Value);
                    string tmp = m.Groups["name"].Value;
                    string name = tmp.Trim();

                    if (this.m_point != null)
                    {
                        // A point that never got a B03 is committed here with chainage 0.
                        this.m_section.AddToElementPoint(context, this.m_point);
                    }

                    this.m_point = new SIMAElementPoint(name, no, (Distance)0.0);
                }

                else if (type == "B03")
                {
                    double add = double.Parse(m.Groups["add"].Value);

                    // A B03 with no pending point is skipped, but the state still moves on to the
                    // attribute state.
                    if (this.m_point != null)
                    {
                        this.m_point.AddDist = State.DistanceToMeter(add, param.UnitDistance);
                        this.m_section.AddToElementPoint(context, this.m_point);
                    }

                    return new SIMARoadRoadSectionElemAttributeState(this.m_section);
                }

                else if (type == "C99")
                {
                    if (context.GetCurrentRoadData().Type != SIMARoadData.RoadType.CENTER_LINE)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    // Only radius and clothoid sections on a center line may end with C99, as in
                    // the start and attribute states.
                    if ((this.m_section.Type != SIMAElementSection.SectionType.clothoid) &&
                        (this.m_section.Type != SIMAElementSection.SectionType.radius))
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

                    // The last point is committed so that the end state receives the full list.
                    if (this.m_point != null)
                    {
                        this.m_section.AddToElementPoint(context, this.m_point);
                    }

                    return new SIMARoadRoadSectionEndState(this.m_section);
                }
            }
            return this;
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
