/*
 * Holds cross-section data for road views. RoadComposedPntData pairs an XSection with an index
 * into its ComposedPoints and resolves that pair to a coordinate. XSectionData wraps an XSection
 * together with its build-form list and a CAD line entity. It exposes the section's name and
 * cumulative distance, plus a build-form name that is looked up once and then cached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    public class RoadComposedPntData
	{
	    private XSection m_XSection = new XSection();
	    /// <summary>
	    /// -1 marks that no composed point is selected. The field is public, so it can be changed
	    /// directly as well as through SelectedIndex.
	    /// </summary>
	    public int m_SelectedIndex = -1;

	    public RoadComposedPntData()
	    {
			m_SelectedIndex = -1;
	    }

	    public RoadComposedPntData(XSection xSection, int selectedIndex)
	    {
			m_XSection = xSection;
			m_SelectedIndex = selectedIndex;
	    }

	    public XSection XSection
	    {
		get
		{
		    return m_XSection;
		}

		set
		{
		    m_XSection = value;
		}
	    }

	    public int SelectedIndex
	    {
		get
		{
		    return m_SelectedIndex;
		}

		set
		{
		    m_SelectedIndex = value;
		}
	    }

	    /// <summary>
	    /// Guards against a null section and an index outside ComposedPoints. With three points,
	    /// index 2 gives the third point's coordinate, while 3 or -1 give a new Coordinate().
	    /// </summary>
	    public Coordinate Coordinate
	    {
		get
		{
		    if(m_XSection != null &&
					0 <= m_SelectedIndex && m_SelectedIndex < m_XSection.ComposedPoints.Count)
			return m_XSection.ComposedPoints[m_SelectedIndex].Coordinate;
		    else
			return new Coordinate();
		}
	    }

		/// <summary>
		/// Takes both the index and the section from input, replacing the current pair. input must
		/// not be null.
		/// </summary>
		public void Copy(RoadComposedPntData input)
		{
			m_SelectedIndex = input.SelectedIndex;
			m_XSection = input.XSection;
		}
	}

    public class XSectionData
    {
        private Cad.CadLineEntity m_XSectionEntity;
        private XSection m_XSection = new XSection();
        private List<DBManager.DbBuildForm> m_BuildForm;
        private string m_buildFormName = string.Empty;

        internal XSectionData(XSection xSec, List<DBManager.DbBuildForm> buildFom)
        {
            m_XSection = xSec;
            m_BuildForm = buildFom;
            // Starts as a line between two default coordinates until XSectionEntity is assigned.
            m_XSectionEntity = new CadLineEntity(new Coordinate(), new Coordinate());
        }

        public XSection XSection
        {
            get
            {
                return m_XSection;
            }
        }

        public List<DBManager.DbBuildForm> BuildForm
        {
            get
            {
                return m_BuildForm;
            }
            set
            {
                m_BuildForm = value;
            }
        }

        public CadLineEntity XSectionEntity
        {
            get
            {
                return m_XSectionEntity;
            }
            set
            {
                m_XSectionEntity = value;
            }
        }

        public string XSectionName
        {
            get
            {
                return m_XSection.Name;
            }
        }

        /// <summary>
        /// The name is looked up from m_XSection only once BuildForm is non-null, and kept after
        /// that. If the lookup returns an empty string, it is repeated on every read.
        /// </summary>
        public string BuildFormName
        {
            get
            {
                if (m_buildFormName == string.Empty &&
                       BuildForm != null)
                    m_buildFormName = XSectionControlEx.GetBuildFormName(m_XSection);
                return m_buildFormName;
            }
        }

		public Distance CumulativeDist
		{
			get { return m_XSection.CumulativDist; }
		}
	}

}
