/*
 * Holds an integer id and a list of XMsrResult, both set through the constructor and exposed as
 * read/write properties.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    public class DeSIMACrossParam
    {
        private List<XMsrResult> m_resultList;
        private int m_xmeasurePntsID;

        /// <summary>
        /// Import / export project information
        /// </summary>
        public List<XMsrResult> ResultList
        {
            set { m_resultList = value; }
            get { return m_resultList; }
        }

        public int XmeasurePntsID
        {
            get { return m_xmeasurePntsID; }
            set { m_xmeasurePntsID = value; }
        }

       public DeSIMACrossParam(
            int xmeasurePntsID,
            List<XMsrResult> xmsrResultList
           )
        {
            m_xmeasurePntsID = xmeasurePntsID;
            // Stores the caller's list reference, so later changes to that list show through
            // ResultList.
            m_resultList = xmsrResultList;
        }

    }
}
