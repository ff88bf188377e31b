/*
 * Reads the point that closes a curve and starts the straight after it. The first B01 is held in
 * m_point. A B03 then gives it a chainage, commits the curve to the context and starts a new Line
 * section from the same point, so the curve and the straight share it. A B03 before any B01 and
 * lines of other kinds are ignored.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadSectionEndState : SIMARoadBaseState
    {
        /// <summary>
        /// End point of the curve; null until the first B01 after C99.
        /// </summary>
        private SIMAElementPoint m_point;
        private SIMAElementSection m_section;

        public SIMARoadRoadSectionEndState(SIMAElementSection section)
        {
            this.Type = StateType.SIMA_ROAD_ROAD_SECTION_END;
            this.m_section = section;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            string pattern = @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" +
                              @"|^(?:\s*(?<kind>B03)\s*,(?<add>[^,]*))";
            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "B01")
                {
                    // A second B01 commits the first point without a chainage and closes the
                    // curve; the second B01 line is then read as a point by the new straight.
                    if (this.m_point == null)
                    {
                        int no = int.Parse(m.Groups["no"].Value);
                        string tmp = m.Groups["name"].Value;
                        string name = tmp.Trim();

                        this.m_point = new SIMAElementPoint(name, no, (Distance)0.0);
                    }
                    else
                    {
                        this.m_section.AddToElementPoint(this.m_point);
                        context.AddToElementSection(this.m_section);

                        SIMAElementSection section = new SIMAElementSection(SIMAElementSection.SectionType.Line);
                        section.AddToElementPoint(this.m_point);

                        // The new straight already holds the shared point, so when it parses this
                        // B01 again, the line opens the point that follows.
                        return new SIMARoadRoadElemState(section).ImportExecute(context, param, strLine);
                    }
                }
                    
                else if (type == "B03")
                {
                    if (this.m_point == null)
                    {
                        return this;
                    }

                    // The chainage is converted to metres with the file's unit, as in the other
                    // states.
                    double add = double.Parse(m.Groups["add"].Value);
                    this.m_point.AddDist = State.DistanceToMeter(add, param.UnitDistance);
                    this.m_section.AddToElementPoint(context, this.m_point);
                    context.AddToElementSection(this.m_section);

                    // The same point object is added to both the closed curve and the new
                    // straight.
                    SIMAElementSection section = new SIMAElementSection(SIMAElementSection.SectionType.Line);
                    section.AddToElementPoint(context, this.m_point);

                    // SIMARoadRoadElemState continues with the straight; this line is not read
                    // again.
                    return new SIMARoadRoadElemState(section);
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
