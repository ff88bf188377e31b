/*
 * Pairs a DbHorizontal record with a cross-section type, which starts as a new XSectType instead
 * of null.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class DbHorizontalEx
    {
        private DbHorizontal m_Horizontal;
        public DbHorizontal Horizontal { get => m_Horizontal; set => m_Horizontal = value; }

        public XSectType XSectType { get => m_XSectType; set => m_XSectType = value; }
        private XSectType m_XSectType = new XSectType();

    }
}
