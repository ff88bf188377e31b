/*
 * Holds one template's id and string together with left and right lists of SIMAElementSection, all
 * supplied by the constructor. Only the template string can be replaced afterwards.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    public class PallingData
    {
        private string m_template;
        private List<SIMAElementSection> m_leftPalingSectionList;
        private List<SIMAElementSection> m_rightPalingSectionList;
        public int TemplateID
        {
            get { return m_templateID; }
        }
        public string TemplateString
        {
            get { return m_template; }
            set { m_template = value; }
        }
        public List<SIMAElementSection> LeftPalingSectionList
        {
            get { return m_leftPalingSectionList; }
        }
        public List<SIMAElementSection> RightPalingSectionList
        {
            get { return m_rightPalingSectionList; }
        }
        /// <summary>
        /// The -1 initializer is always replaced by the constructor argument.
        /// </summary>
        private int m_templateID = -1;
        /// <summary>
        /// The lists are stored by reference, so later changes the caller makes to them show
        /// through the getters.
        /// </summary>
        public PallingData(int templateID, List<SIMAElementSection> leftPalingSectionList, List<SIMAElementSection> rightPallingSectionList, string templateString)
        {
            m_templateID = templateID;
            m_leftPalingSectionList = leftPalingSectionList;
            m_rightPalingSectionList = rightPallingSectionList;
            m_template = templateString;
        }
    }
}
