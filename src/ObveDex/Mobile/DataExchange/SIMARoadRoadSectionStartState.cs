/*
 * Opens the list of element points of a curve after C00. Only B01 and C99 are accepted: a B01 is
 * passed with its line to SIMARoadRoadSectionElemState. A C99 is first checked for a center line
 * and a radius or clothoid section, then passed on the same way. Any other line is a format error,
 * whereas the other curve states ignore unknown lines.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadSectionStartState : SIMARoadBaseState
    {
        private SIMAElementSection m_section;

        public SIMARoadRoadSectionStartState(SIMAElementSection section)
        {
            this.Type = StateType.SIMA_ROAD_ROAD_SECTION_START;
            this.m_section = section;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            string pattern = @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))" +
                              @"|^(?:\s*(?<kind>C99)\s*,)";
            Regex r = new Regex(pattern);
            Match m = r.Match(strLine);

            if (m.Success)
            {
                string type = m.Groups["kind"].Value;

                if (type == "C99")
                {
                    // C99 at this point is checked for a center line and a radius or clothoid
                    // section before being passed on.
                    if (context.GetCurrentRoadData().Type != SIMARoadData.RoadType.CENTER_LINE)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    if ((this.m_section.Type != SIMAElementSection.SectionType.clothoid) &&
                        (this.m_section.Type != SIMAElementSection.SectionType.radius))
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                }

                // The new element state parses this line again, so a C99 here ends the curve with
                // no element points.
                return new SIMARoadRoadSectionElemState(this.m_section).ImportExecute(context, param, strLine);
            }
            // Unmatched lines, blank ones included, raise ERR_FORMAT.
            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
