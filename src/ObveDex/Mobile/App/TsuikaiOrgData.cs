/*
 * Holds the record for one reversed-observation set. It stores index references into the
 * observation data array for the right face and the left face, along with horizontal and vertical
 * angles and two slope distances. TsuikaiPointData keeps a list of these in RmrOrgData, and its
 * SrcRmrIDR and SrcRmrIDL search that list by these two IDs. No logic runs here.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 逆転観測時、実施DB取得用観測データ配列へのIndex参照配列
    /// </summary>
    public class TsuikaiOrgData
    {
        /// <summary>
        /// Both IDs default to 0. The angle and distance fields start as DataEmpty, so an unset
        /// entry shows those markers rather than null.
        /// </summary>
        private int m_OrgDataIdR;

        /// <summary>実施DB取得用観測データ配列へのIndex参照(右回り)</summary>
        public int OrgDataIdR
        {
            get { return m_OrgDataIdR; }
            set { m_OrgDataIdR = value; }
        }

        private int m_OrgDataIdL;

        /// <summary>実施DB取得用観測データ配列へのIndex参照(左回り)</summary>
        public int OrgDataIdL
        {
            get { return m_OrgDataIdL; }
            set { m_OrgDataIdL = value; }
        }

        /// <summary>水平角of第一視準( 平均反映後 )(左回り）(秒)</summary>
        public Angle HAngle
        {
            get { return m_HAngle; }
            set { m_HAngle = value; }
        }
        private Angle m_HAngle = Angle.DataEmpty;

        /// <summary>鉛直角of第一視準( 平均反映後 )(秒)</summary>
        public Angle VAngle
        {
            get { return m_VAngle; }
            set { m_VAngle = value; }
        }
        private Angle m_VAngle = Angle.DataEmpty;

        /// <summary>斜距of第一視準（全てのターゲットタイプ)( 平均反映後 )(右回り）(m)</summary>
        public Distance SDistance1
        {
            get { return m_SDistance1; }
            set { m_SDistance1 = value; }
        }
        private Distance m_SDistance1 = Distance.DataEmpty;

        /// <summary>斜距of第二視準（全てのターゲットタイプ)( 平均反映後 )(左回り）(m)</summary>
        public Distance SDistance2
        {
            get { return m_SDistance2; }
            set { m_SDistance2 = value; }
        }
        private Distance m_SDistance2 = Distance.DataEmpty;
    }
}
