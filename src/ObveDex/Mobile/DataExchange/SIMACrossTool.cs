/*
 * Static helpers that the cross-section export uses to choose values from a measurement set, with
 * fallbacks. FindCenter finds the set's center point: first a type-16 point whose TPNumber is 30,
 * otherwise the first type-1 point. GetCenterHeight builds on FindCenter. The other helpers map TP
 * numbers to record type codes, swap in a fixed start-point label, and choose between stored
 * fields by comparing them with Distance.DataEmpty.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    class SIMACrossTool
    {
        /// <summary>
        /// TPNumber that marks the center stake, and also the type code written for it.
        /// </summary>
        private const int m_Center = 30;
        private const int m_WidthWidth = 1;
        /// <summary>
        /// Compared with a set's HeightType in GetStartPointName.
        /// </summary>
        private const int m_WidthCenter = 2;

        static public DbXMeasurePnt FindCenter(DBConnection connection, DbXMeasurePnts input)
        {
            List<DbXMeasurePnt> list = new List<DbXMeasurePnt>();

            // A type-16 match whose TPNumber equals Center wins over any type-1 point.
            list = DbXMeasurePnt.SearchDbByNameAndType(connection, input.XMeasurePntsID, 16);
            foreach (DbXMeasurePnt pnt in list)
            {
                if (pnt.TPNumber == Center)
                {
                    return pnt;
                }
            }

            list.Clear();

            list = DbXMeasurePnt.SearchDbByNameAndType(connection, input.XMeasurePntsID, 1);

            // Without a center-numbered type-16 point, the first type-1 result is used; null is
            // returned when there is none.
            if (list.Count != 0)
            {
                return list[0];
            }

            return null;
        }

        static public int Center
        {
            get { return m_Center; }
        }

        /// <summary>
        /// For example, 3 gives 24, while 30 (Center) stays 30.
        /// </summary>
        static public int GetTPNumber(int input)
        {
            if (input == Center)
            {
                return Center;
            }
            return input + 21;
        }
        /// <summary>
        /// Returns 30 for the center TP number and 1 for anything else.
        /// </summary>
        static public int GetCenterPointType(int input)
        {
            if (input == Center)
            {
                return Center;
            }
            return 1;
        }

        static public int WidthWidth
        {
            get { return m_WidthWidth; }
        }
        static public int WidthCenter
        {
            get { return m_WidthCenter; }
        }

        /// <summary>
        /// Returns the fixed label instead of input only when type equals WidthCenter (2).
        /// </summary>
        static public string GetStartPointName(string input, int type)
        {
            if (type == WidthCenter)
            {
                return "幅杭";
            }
            return input;
        }
        /// <summary>
        /// With a center point, returns HeightCenter and adds the stake length only when mode is
        /// false and the stake length is stored; HeightCenter 10.0 with stake 0.3 gives 10.0 for
        /// true and 10.3 for false. Without a center point, returns HeightBuff when both WidthInput
        /// and HeightBuff are stored, else HeightCenter.
        /// </summary>
        static public Distance GetCenterHeight(DBConnection connection, DbXMeasurePnts input, bool mode)
        {
            DbXMeasurePnt pnt = SIMACrossTool.FindCenter(connection, input);
            if (pnt != null)
            {
                if (pnt.StakeLen != Distance.DataEmpty)
                {
                    if (mode == true)
                    {
                        return input.HeightCenter;
                    }
                    else
                    {
                        return input.HeightCenter + pnt.StakeLen;
                    }
                }
                return input.HeightCenter;
            }

            if (input.WidthInput != Distance.DataEmpty && input.HeightBuff != Distance.DataEmpty)
            {
                return input.HeightBuff;
            }

            return input.HeightCenter;
        }
        /// <summary>
        /// Returns the set's HeightRef when it is stored, otherwise the zi passed in.
        /// </summary>
        static public Distance GetHeightRef(DbXMeasurePnts input, Distance zi)
        {
            if (input.HeightRef != Distance.DataEmpty)
            {
                return input.HeightRef;
            }
            return zi;
        }
        static public Distance GetWidth(DbXMeasurePnts input)
        {
            if (input.Width != Distance.DataEmpty)
            {
                return input.Width;
            }
            if (input.WidthInput != Distance.DataEmpty)
            {
                return input.WidthInput;
            }

            return Distance.DataEmpty;
        }
    }
}
