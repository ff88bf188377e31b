/*
 * SIMAElementPaling groups element points that share one cumulative distance, tagging each point
 * with a road number. Points are kept in insertion order until SortByOffset reorders them by
 * offset. Callers can list road numbers, look up an offset by road number, compare a set of road
 * numbers, filter points by road number, count points on the same side of the centerline up to a
 * given offset, and intersect road-number lists. SIMAElementPoint holds a point's number, its name
 * with carriage returns and line feeds trimmed from both ends, an added distance, a center point
 * and an offset.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    internal class SIMAElementPaling
    {
        /// <summary>
        /// AddComposedPoint does not check for repeated road numbers, so the list may hold
        /// duplicates.
        /// </summary>
        private List<PalingComposedPoint> m_palingComposedPntList;
        private SIMAElementPoint m_centerPoint;
        private Distance m_cumulativeDist;

        public SIMAElementPoint CenterPoint { set { m_centerPoint = value; }
                                              get { return m_centerPoint; } }
        public Distance CumulativeDist
        {
            set { m_cumulativeDist = value; }
            get { return m_cumulativeDist; }
        }

        public SIMAElementPaling()
        {
            // The cumulative distance is DataEmpty and there is no center point until a caller
            // sets them.
            m_cumulativeDist = Distance.DataEmpty;
            m_centerPoint = null;
            m_palingComposedPntList = new List<PalingComposedPoint>();
        }

        public void AddComposedPoint( SIMAElementPoint point, int roadNo )
        {
            PalingComposedPoint composedPoint = new PalingComposedPoint( point, roadNo );
            m_palingComposedPntList.Add( composedPoint );
        }

        public List<int> GetRoadNoList()
        {
            List<int> roadNoList = new List<int>();
            foreach ( PalingComposedPoint composedPoint in m_palingComposedPntList )
            {
                roadNoList.Add( composedPoint.RoadNo );
            }
            return roadNoList;
        }

        /// <summary>
        /// Returns the offset of the first point with the given road number. If none matches, it
        /// throws ERR_FORMAT.
        /// </summary>
        public Distance GetOffset( int roadNo )
        {
            foreach ( PalingComposedPoint composedPoint in m_palingComposedPntList )
            {
                if ( composedPoint.RoadNo == roadNo )
                {
                    return composedPoint.Point.Offset;
                }
            }
            throw new DataExchangeException( DataExchangeException.DeExceptionID.ERR_FORMAT );
        }

        /// <summary>
        /// The result is true when the counts match and every listed road number exists here.
        /// Duplicates are not checked one for one: stored {1, 2, 3} against the list {1, 2, 2}
        /// still returns true.
        /// </summary>
        public bool CheckRoadNoPattern( List<int> roadNoList )
        {
            if ( roadNoList.Count != m_palingComposedPntList.Count )
            {
                return false;
            }
            foreach ( int roadNo in roadNoList )
            {
                bool Exist = false;
                foreach ( PalingComposedPoint composedPoint in m_palingComposedPntList )
                {
                    if ( composedPoint.RoadNo == roadNo )
                    {
                        Exist = true;
                    }
                }
                if ( !Exist )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The index refers to the current list order, which changes after SortByOffset. An
        /// out-of-range index throws ArgumentOutOfRangeException.
        /// </summary>
        public SIMAElementPoint GetElementPoint( int index )
        {
            return m_palingComposedPntList[index].Point;
        }

        public List<SIMAElementPoint> GetElementPointList()
        {
            List<SIMAElementPoint> pointList = new List<SIMAElementPoint>();
            foreach ( PalingComposedPoint point in m_palingComposedPntList )
            {
                pointList.Add( point.Point );
            }
            return pointList;
        }

        /// <summary>
        /// The result keeps the stored order, not the order of patternList.
        /// </summary>
        public List<SIMAElementPoint> GetElementPointList( List<int> patternList )
        {
            List<SIMAElementPoint> pointList = new List<SIMAElementPoint>();
            foreach ( PalingComposedPoint point in m_palingComposedPntList )
            {
                bool elementExist = false;
                foreach ( int roadNo in patternList )
                {
                    if ( point.RoadNo == roadNo )
                    {
                        elementExist = true;
                        break;
                    }
                }
                if ( elementExist )
                {
                    pointList.Add( point.Point );
                }
            }
            return pointList;
        }

        public int GetComposedCount()
        {
            return m_palingComposedPntList.Count;
        }

        /// <summary>
        /// Counts the points on the same side as the target whose offset lies between zero and the
        /// target's offset, inclusive. With stored offsets -4, -2, 1, 3 and 5, a target at 3 gives
        /// 2 (1 and 3), a target at -2 gives 1, and a target at 0 gives 0. The target itself counts
        /// if it is in the list.
        /// </summary>
        public int GetLocationNumber( SIMAElementPoint targetPoint )
        {
            Distance offset = targetPoint.Offset;
            int locationNo = 0;
            if ( offset > 0 )
            {
                foreach ( PalingComposedPoint point in m_palingComposedPntList )
                {
                    Distance pointOffset = point.Point.Offset;
                    if ( ( 0 < pointOffset ) && ( pointOffset <= offset ) )
                    {
                        locationNo++;
                    }
                }
            }
            else if ( offset < 0 )
            {
                foreach ( PalingComposedPoint point in m_palingComposedPntList )
                {
                    Distance pointOffset = point.Point.Offset;
                    if ( ( offset <= pointOffset ) && ( pointOffset < 0 ) )
                    {
                        locationNo++;
                    }
                }
            }
            return locationNo;
        }

        public void SortByOffset()
        {
            m_palingComposedPntList.Sort(
                delegate( PalingComposedPoint lhs, PalingComposedPoint rhs )
                {
                    // Points are ordered by ascending offset; when the difference is zero or more,
                    // the result is 1.
                    return ( ( lhs.Point.Offset - rhs.Point.Offset ) >= 0 ) ? 1 : -1;
                }
                );
        }


        /// <summary>
        /// The name is compared with exact, case-sensitive string equality.
        /// </summary>
        public bool isExistPointName( string pointName )
        {
            foreach ( PalingComposedPoint point in m_palingComposedPntList )
            {
                if ( point.Point.PointName == pointName )
                    return true;
            }
            return false;
        }

        public bool isExistRoadNo( int roadNo )
        {
            foreach ( PalingComposedPoint point in m_palingComposedPntList )
            {
                if ( point.RoadNo == roadNo )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the road numbers from nextPatternList that also exist here, in stored order,
        /// with one entry for each matching stored and listed pair. Stored {2, 5} with next {5, 7,
        /// 2} gives {2, 5}. If nothing matches, the input list object itself is returned.
        /// </summary>
        public List<int> MaskPatternList( List<int> nextPatternList )
        {
            List<int> maskedPatternList = new List<int>();
            foreach ( PalingComposedPoint point in m_palingComposedPntList )
            {
                foreach ( int roadNo in nextPatternList )
                {
                    if ( point.RoadNo == roadNo )
                    {
                        maskedPatternList.Add( roadNo );
                    }
                }
            }
            if ( maskedPatternList.Count == 0 )
            {
                return nextPatternList;
            }
            return maskedPatternList;
        }

        /// <summary>
        /// Masks the stored road numbers against themselves, so duplicates multiply: stored {1, 1}
        /// gives {1, 1, 1, 1}. An empty list returns that same empty list.
        /// </summary>
        public List<int> MaskPatternList()
        {
            List<int> patternList = GetRoadNoList();
            if ( patternList != null )
            {
                return MaskPatternList( patternList );
            }
            return null;
        }

        /// <summary>
        /// PalingComposedPoint pairs one element point with its road number inside the paling.
        /// </summary>
        private class PalingComposedPoint
        {
            private int m_roadNo;
            private SIMAElementPoint m_point;

            public SIMAElementPoint Point { get { return m_point; } set { m_point = value; } }
            public int RoadNo { get { return m_roadNo; } set { m_roadNo = value; } }

            public PalingComposedPoint( SIMAElementPoint point, int roadNo )
            {
                m_point = point;
                m_roadNo = roadNo;
            }
        }
    }

    public class SIMAElementPoint
    {
        private int m_pointNo;
        private string m_pointName;
        private Distance m_addDist;
        private SIMAElementPoint centerPoint;
        private Distance offset;

        public int PointNo { get { return m_pointNo; } set { m_pointNo = value; } }
        public string PointName
        {
            get { return m_pointName; }
            set
            {
                // Carriage returns and line feeds are trimmed only at the ends, and a null value
                // makes Trim throw.
                string userAddString = "\r\n";
                m_pointName = value.Trim(userAddString.ToCharArray());
            }
        }
        public Distance AddDist { get { return m_addDist; } set { m_addDist = value; } }
        public SIMAElementPoint CenterPoint { get { return centerPoint; } set { centerPoint = value; } }
        public Distance Offset { get { return offset; } set { offset = value; } }

        public SIMAElementPoint( string pointName, int pointNo, Distance addDist )
        {
            string userAddString = "\r\n";
            // A null name is left null, not trimmed.
            if ( pointName != null )
            {
                m_pointName = pointName.Trim( userAddString.ToCharArray() );
            }
            m_pointNo = pointNo;
            m_addDist = addDist;
        }

        public SIMAElementPoint()
        {
            m_pointName = null;
            // The default point has number -1, a DataEmpty added distance, and no offset or center
            // point set.
            m_pointNo = -1;
            m_addDist = Distance.DataEmpty;
        }
    }
}
