/*
 * Waits after an element point of a curve for either the next point or the end of the curve. A B01
 * goes back to SIMARoadRoadSectionElemState, which reads the same line again. A C99 closes the
 * curve after checks on the road and section types. Other lines are skipped.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;

// 「Base_DBmanager」の「Base.DBManager.dll」を参照に追加
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.DataExchange
{
    class SIMARoadRoadSectionElemAttributeState : SIMARoadBaseState
    {
        /// <summary>
        /// Curve section whose element points are being read.
        /// </summary>
        private SIMAElementSection m_section;

        public SIMARoadRoadSectionElemAttributeState(SIMAElementSection section)
        {
            this.Type = StateType.SIMA_ROAD_ROAD_SECTION_ELEM_ATTRIBUTE;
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

                if (type == "B01")
                {
                    // 中心線の場合は素通りで解析へ
                    return new SIMARoadRoadSectionElemState(this.m_section).ImportExecute(context, param, strLine);
                }
                else if (type == "C99")
                {
                    // C99 is accepted only on a center line and only for a radius or clothoid
                    // section; anything else raises ERR_FORMAT.
                    if (context.GetCurrentRoadData().Type != SIMARoadData.RoadType.CENTER_LINE)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    if ((this.m_section.Type != SIMAElementSection.SectionType.clothoid) &&
                        (this.m_section.Type != SIMAElementSection.SectionType.radius))
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    // SIMARoadRoadSectionEndState then expects the point that ends the curve.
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
