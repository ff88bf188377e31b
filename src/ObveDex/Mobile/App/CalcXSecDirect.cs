/*
 * Decides from a horizontal angle whether a sighting lies on the expected side of a reference
 * direction, and returns the answer as a bool. CalcDirect stores the angle and flags, then
 * branches on MsrState: state 0 goes to CalcDirectXSection and any other value goes to
 * CalcDirectOther. Both paths keep state between calls. A call with svFirst set fixes the side for
 * later calls, and in state 0 it also records the angle as the reference, so it must come before
 * the calls that compare against it. In other states the reference comes only from the AngleHA_BS
 * setter, which must be set first.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class CalcXSecDirect
    {
        public int MsrState
        {
            set
            {
                m_MsrState = value;
            }
        }
        public Angle AngleHA_BS
        {
            set
            {
                m_HA_BS = value;
            }
        }
        public int? ParentID
        {
            get
            {
                return m_ParentID;
            }
            set
            {
                m_ParentID = value;
            }
        }

        public bool CalcDirect(Angle angHA,bool svFirst,bool leftSide)
        {
            // leftSide is stored only on a svFirst call; later calls ignore the argument and keep
            // the side from the last svFirst call.
            m_HA = angHA;
            m_SvFirst = svFirst;
            if (m_SvFirst)
            {
                m_LeftSide = leftSide;
            }
            if (m_MsrState == 0)
            {
                return CalcDirectXSection();
            }
            else
            {
                return CalcDirectOther();
            }
        }
        /// <summary>
        /// 道路位置指示以外の計算を行います。
        /// </summary>
        /// <returns></returns>
        private bool CalcDirectOther()
        {
            bool result = false;
            Angle BS = m_HA_BS;
            Angle Now = m_HA;

            // Shifts Now across the 0/2π seam so that Now and BS are compared on the same side of
            // it. Example: BS = 1.0 and Now = 5.0, which exceeds BS + π ≈ 4.14, so Now becomes 5.0
            // - 2π ≈ -1.28 and result is false.
            if(0 <= BS && BS <= Math.PI)
            {
                if(BS + Math.PI < Now)
                {
                    Now-= 2* Math.PI;
                }
            }
            else
            {
                if(BS - Math.PI > Now)
                {
                    Now += 2* Math.PI;
                }
            }

            if((Now - BS) >= 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            // On a svFirst call m_TSPos becomes result != m_LeftSide; on any other call it keeps
            // its earlier value.
            if(m_SvFirst)
            {
                if(result)
                {
                    if(!m_LeftSide)
                    {
                        m_TSPos = true;
                    }
                    else
                    {
                        m_TSPos = false;
                    }
                }
                else
                {
                    if(!m_LeftSide)
                    {
                        m_TSPos = false;
                    }
                    else
                    {
                        m_TSPos = true;
                    }
                }
            }

            // Returns m_TSPos == result. A svFirst call therefore yields !m_LeftSide. For the
            // right side, later calls yield true when result matches the one from that first call;
            // for the left side the answer is inverted.
            if(m_TSPos)
            {
                if(result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if(result)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }

        /// <summary>
        /// 横断観測(道路位置の指示)の計算を行います。
        /// </summary>
        /// <returns></returns>
        private bool CalcDirectXSection()
        {
            if (m_SvFirst)
            {
                m_HA_BS = m_HA;
                if (!m_LeftSide)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                bool isSmall;
                Angle difference;
                Angle HA = m_HA_BS;
                Angle nextHA = m_HA;
                // 4.5π/3 is 1.5π. When one angle is under π/2 and the other is above 1.5π, nextHA
                // is shifted across the seam. Example: HA = 0.2 and nextHA = 6.1 give nextHA ≈
                // -0.18 and difference ≈ -0.38, which lies within ±π/2.
                if(0 <= HA && HA < (Math.PI/2) && (4.5*Math.PI/3) < nextHA && nextHA <= 2*Math.PI)
                {
                    nextHA -= 2*Math.PI;
                }
                if((4.5*Math.PI/3) <= HA && HA < 2*Math.PI && 0 <= nextHA && nextHA < (Math.PI/2))
                {
                    nextHA += 2*Math.PI;
                }
                difference = nextHA - HA;
                if((-Math.PI/2) < difference && difference < (Math.PI/2))
                {
                    isSmall = true;
                }
                else
                {
                    isSmall = false;
                }
                // The right side returns isSmall, and the left side returns its inverse.
                if(!m_LeftSide)
                {
                    if(isSmall)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(isSmall)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        private Angle m_HA = 0;
        private Angle m_HA_BS = 0;
        private bool m_LeftSide;
        private bool m_SvFirst;
        private bool m_TSPos;
        private int m_MsrState;
        private int? m_ParentID = null;
    }
}
