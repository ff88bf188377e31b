namespace ObveDex.Mobile.App
{
    using Common;
    using DBManager;
    
    /// <summary>
    /// Wraps a stored composed point; most properties read and write straight through to that
    /// point, so changes land on the shared database object.
    /// </summary>
    public class ComposedPointData
    {
        /// <summary>
        /// Target point; most members dereference it, so it must be non-null before they are used.
        /// </summary>
        private DbComposedPnt m_composedPnt;
        private DbComposedPnt m_center;
        /// <summary>
        /// Never set by the constructor; it stays null until assigned through ComposedPnt2.
        /// </summary>
        private DbComposedPnt m_composedPnt2;
        /// <summary>
        /// Width, height and slope are held only in this wrapper and are not written back to the
        /// stored point.
        /// </summary>
        private Distance m_Width;
        private Distance m_Height;
        private double m_VPercent;
        /// <summary>
        /// Neither argument is checked for null; a null composedPnt makes Code, SlopeType and the
        /// other pass-through members throw when read.
        /// </summary>
        public ComposedPointData(DbComposedPnt composedPnt, DbComposedPnt center)
        {
            m_composedPnt = composedPnt;
            m_center = center;
        }

        /// <summary>
        /// Gets or sets DbComposedPnt object associated with target position line.
        /// </summary>
        public DbComposedPnt ComposedPnt
        {
            get
            {
                return m_composedPnt;
            }
            set
            {
                m_composedPnt = value;
            }
        }

        public DbComposedPnt ComposedPnt2
        {
            get
            {
                return m_composedPnt2;
            }
            set
            {
                m_composedPnt2 = value;
            }
        }

        /// <summary>
        /// Gets or sets DbComposedPnt object associated with center position line.
        /// </summary>
        public DbComposedPnt CenterComposedPnt
        {
            get
            {
                return m_center;
            }
            set
            {
                m_center = value;
            }
        }

        public string Code
        {
            get
            {
                return m_composedPnt.CPCode;
            }
        }

        /// <summary>
        /// Gets or sets the type of the slope being hung up to the target position line.
        /// </summary>
        public SlopeType SlopeType
        {
            get
            {
                return m_composedPnt.SlopeType;
            }
            set
            {
                m_composedPnt.SlopeType = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference position (right / left / center).
        /// </summary>
        public LocationType LocationType
        {
            get
            {
                return m_composedPnt.LocationType;
            }
            set
            {
                m_composedPnt.LocationType = value;
            }
        }

        /// <summary>
        /// Gets the location number.
        /// </summary>
        public int LocationNumber
        {
            get
            {
                return m_composedPnt.LocationNumber;
            }
        }

        /// <summary>
        /// Gets or sets the cross-section component type.
        /// </summary>
        public ComponentType? ComponentType
        {
            get
            {
                return m_composedPnt.ComponentType;
            }
            // Settable only from within this assembly, although the getter is public.
            internal set
            {
                m_composedPnt.ComponentType = value;
            }
        }

        /// <summary>
        /// Maps to the stored point's CLOffset value.
        /// </summary>
        public Distance CLLength
        {
            get
            {
                return m_composedPnt.CLOffset;
            }
            set
            {
                m_composedPnt.CLOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the target position line.
        /// </summary>
        public Distance Height
        {
            // Reads and writes the stored point's H value, unlike LineHeight, which stays local to
            // this wrapper.
            get
            {
                return m_composedPnt.H;
            }
            set
            {
                m_composedPnt.H = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the target position line.
        /// </summary>
        public Distance LineWidth
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the target position line.
        /// </summary>
        public Distance LineHeight
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the slope of the target position line.
        /// </summary>
        public double Slope
        {
            get
            {
                return m_VPercent;
            }
            set
            {
                // Kept as a plain double with no range check; the stored point's slope type is
                // separate and unchanged by this value.
                m_VPercent = value;
            }
        }
        /// <summary>
        /// Gets a value indicating whether it is series point or not as a component type.
        /// </summary>
        public bool Series
        {
            get
            {
                return m_composedPnt.SeriesPnt;
            }
        }

        public bool? Existence
        {
            get
            {
                return m_composedPnt.Existence;
            }
            set
            {
                m_composedPnt.Existence = value;
            }
        }

        public int BuildFormID
        {
            get
            {
                return m_composedPnt.BuildFormID;
            }
        }
    }
}
