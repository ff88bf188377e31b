/*
 * Holds six integer offset totals, all starting at 0, behind plain get and set properties. The ACV
 * result page adds its scaled corrections to VAOffset, TiltXOffset and TiltYOffset and sends each
 * new total to the instrument. HAOffset, TangentialOffset and PlummetOffset are stored the same
 * way.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Any int is accepted without checks, and the totals last as long as the owning
    /// CalibrationData keeps this instance.
    /// </summary>
    class CalibrationOffsetData
    {
        #region Field
        private int m_HAOffset = 0;
        private int m_VAOffset = 0;
        private int m_TiltXOffset = 0;
        private int m_TiltYOffset = 0;
        private int m_TangentialOffset = 0;
        private int m_PlummetOffset = 0;
        #endregion

        #region Property
        public int HAOffset
        {
            get
            {
                return m_HAOffset;
            }
            set
            {
                m_HAOffset = value;
            }
        }

        public int VAOffset
        {
            get
            {
                return m_VAOffset;
            }
            set
            {
                m_VAOffset = value;
            }
        }

        public int TiltXOffset
        {
            get
            {
                return m_TiltXOffset;
            }
            set
            {
                m_TiltXOffset = value;
            }
        }

        public int TiltYOffset
        {
            get
            {
                return m_TiltYOffset;
            }
            set
            {
                m_TiltYOffset = value;
            }
        }

        public int TangentialOffset
        {
            get
            {
                return m_TangentialOffset;
            }
            set
            {
                m_TangentialOffset = value;
            }
        }

        public int PlummetOffset
        {
            get
            {
                return m_PlummetOffset;
            }
            set
            {
                m_PlummetOffset = value;
            }
        }
        #endregion
    }
}
