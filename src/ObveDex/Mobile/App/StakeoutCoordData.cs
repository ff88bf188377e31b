/*
 * Holds the single point being staked out; the page form passes one instance to the measure form,
 * which reads its design coordinate and logs against its data center.
 */
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標杭打ちのデータクラス
    /// </summary>
    internal class StakeoutCoordData : BaseStakeoutData
    {
        /// <summary>杭打ち中の点の情報</summary>
        private BaseStakeoutInfo m_StakeoutInfo;

        /// <summary>
        /// 杭打ち中の点の情報
        /// </summary>
        public BaseStakeoutInfo StakeoutInfo
        {
            get { return m_StakeoutInfo; }
            set { m_StakeoutInfo = value; }
        }
    }
}
