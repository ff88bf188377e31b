/*
 * Holds a list of boolean check flags that starts empty and can be replaced as a whole.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    class XSectionCheck
    {
        public XSectionCheck()
        {}

        private List<bool> m_CheckPoints = new List<bool>(); 
        public List<bool> CheckPoints
        {
            get { return m_CheckPoints; }
            set { m_CheckPoints = value; }
        }
    }
}
