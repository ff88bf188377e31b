/*
 * Wraps one grid measurement set's DB row. Its name, note, start and end times, grid type, and
 * vertical and horizontal angle and distance intervals are exposed as properties that read and
 * write the held DbGridMeasurePnts. The constructor starts with an empty row. GridMeasureControl
 * replaces that row with one read from the database, and stores the row on add and update.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// GridMeasurePnts
    /// </summary>
    public class GridMeasurePnts 
    {

        #region << Fileld >>
        /// <summary>
        /// Every property reads and writes this row, so swapping it through the internal
        /// DbGridMeasurePnts setter changes all of them at once.
        /// </summary>
        private DbGridMeasurePnts m_GridMeasurePnts;

        #endregion
        
        #region << Public Method >>

        /// <summary>
        /// Square/Radiusの格納クラスです。
        /// </summary>
        public GridMeasurePnts()
        {
            m_GridMeasurePnts = new DbGridMeasurePnts();
        }

        #endregion

        
        #region << Property >>
        internal DbGridMeasurePnts DbGridMeasurePnts
        {
            get { return m_GridMeasurePnts; }
            set { m_GridMeasurePnts = value; }
        }

        public int GridMeasurePntsID
        {
            // No setter; the set ID is whatever the row holds.
            get { return m_GridMeasurePnts.GridMeasurePntsID; }
        }
        public GridMeasureType GridMeasureType
        {
            // The row stores the grid type as an Int32, cast in both directions here; a stored
            // number with no matching GridMeasureType member still comes back, as an unnamed enum
            // value.
            get { return (GridMeasureType)m_GridMeasurePnts.GridType; }
            set { m_GridMeasurePnts.GridType = (Int32)value; }
        }
        public DateTime DateTimeStart
        {
            get { return m_GridMeasurePnts.DateTimeStart; }
            set { m_GridMeasurePnts.DateTimeStart = value; }
        }
        public DateTime DateTimeEnd
        {
            get { return m_GridMeasurePnts.DateTimeEnd; }
            set { m_GridMeasurePnts.DateTimeEnd = value; }
        }
        public Angle IntervalVerticalAngle
        {
            get { return m_GridMeasurePnts.IntervalVerticalAngle; }
            set { m_GridMeasurePnts.IntervalVerticalAngle = value; }
        }
        public Angle IntervalHorizontalAngle
        {
            get { return m_GridMeasurePnts.IntervalHorizontalAngle; }
            set { m_GridMeasurePnts.IntervalHorizontalAngle = value; }
        }
        public Distance IntervalVerticalDistance
        {
            get { return m_GridMeasurePnts.IntervalVerticalDistance; }
            set { m_GridMeasurePnts.IntervalVerticalDistance = value; }
        }
        public Distance IntervalHorizontalDistance
        {
            get { return m_GridMeasurePnts.IntervalHorizontalDistance; }
            set { m_GridMeasurePnts.IntervalHorizontalDistance = value; }
        }
        public string Name
        {
            get { return m_GridMeasurePnts.Name; }
            set { m_GridMeasurePnts.Name = value; }
        }
        public string Note
        {
            get { return m_GridMeasurePnts.Note; }
            set { m_GridMeasurePnts.Note = value; }
        }

        #endregion
    }
}
