/*
 * Reads the lines that follow a curve's point record and decides where the curve goes next. On a
 * center line, C00 opens the curve's element list through SIMARoadRoadSectionStartState. A B01
 * instead closes the curve with that point and lets a new straight re-read the same line. Other
 * lines are ignored.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;

using ObveDex.Mobile.DataExchange.Properties;



namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadSectionAttributeState : SIMARoadBaseState
    {
        /// <summary>
        /// Curve section carried over from the previous state.
        /// </summary>
        private SIMAElementSection m_section;

        public SIMARoadRoadSectionAttributeState(SIMAElementSection section)
        {
            this.Type = StateType.SIMA_ROAD_ROAD_SECTION_ATTRIBUTE;
            this.m_section = section;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            string pattern = @"^(?:\s*(?<kind>C00)\s*,)" +
                              @"|^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))";
            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "C00")
                {
                    // C00 is valid only on a center line; on any other road type it is a format
                    // error.
                    if (context.GetCurrentRoadData().Type != SIMARoadData.RoadType.CENTER_LINE)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    else
                    {
                        return new SIMARoadRoadSectionStartState(this.m_section);
                    }
                }
                else if (type == "B01")
                {
                    int no = int.Parse(m.Groups["no"].Value);
                    string name = m.Groups["name"].Value.Trim();

                    // The point closes the curve with chainage 0 because no B03 has been read for
                    // it.
                    SIMAElementPoint point = new SIMAElementPoint(name, no, (Distance)0.0);

                    this.m_section.AddToElementPoint(context, point);
                    context.AddToElementSection(this.m_section);

                    // A fresh SIMARoadRoadElemState parses this B01 again, so the same point also
                    // becomes the first pending point of the new straight.
                    return new SIMARoadRoadElemState().ImportExecute(context, param, strLine);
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
