/*
 * Wraps one grid measurement point's DB row: the ID, parent set ID, raw-data IDs and note all read
 * and write through the held DbGridMeasurePnt. A coordinate pair is kept beside that row, and
 * GridMeasureControl fills it when it lists a set's points. The constructor starts with an empty
 * row, which GridMeasureControl's Convert replaces with a row read from the database.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// GridMeasurePnt
    /// </summary>
    public class GridMeasurePnt 
    {

        #region << Fileld >>
        /// <summary>
        /// Backs every ID and note property below, and is replaced as a whole through the internal
        /// DbGridMeasurePnt setter.
        /// </summary>
        private DbGridMeasurePnt m_GridMeasurePnt;

        /// <summary>
        /// GridMeasurePnt用のDbCoordinate
        /// </summary>
        private DbCoordinate m_DbCoordinate;

        /// <summary>
        /// Starts as an empty SurveyCoordinate rather than null, so Coordinate is non-null until a
        /// caller sets it otherwise.
        /// </summary>
        private SurveyCoordinate m_Coordinate = new SurveyCoordinate();

        #endregion
        
        #region << Public Method >>
        /// <summary>
        /// GridMeasurePntの格納クラスです。
        /// </summary>
        public GridMeasurePnt()
        {
            m_GridMeasurePnt = new DbGridMeasurePnt();
        }
        #endregion

        
        #region << Property >>
        internal DbGridMeasurePnt DbGridMeasurePnt
        {
            get { return m_GridMeasurePnt; }
            set { m_GridMeasurePnt = value; }
        }

        public int GridMeasurePntID
        {
            // No setter; the ID is whatever the held row carries.
            get { return m_GridMeasurePnt.GridMeasurePntID; }
        }
        public int GridMeasurePntsID
        {
            get { return m_GridMeasurePnt.GridMeasurePntsID; }
            set { m_GridMeasurePnt.GridMeasurePntsID = value; }
        }
        public SurveyCoordinate Coordinate
        {
            get { return m_Coordinate; }
            set { m_Coordinate = value; }
        }

        public DbCoordinate DbCoordinate
        {
            get { return m_DbCoordinate; }
            set { m_DbCoordinate = value; }
        }
        /// <summary>
        /// TSRawDataのID
        /// </summary>
        public Int32? TSRawID
        {
            get { return m_GridMeasurePnt.TSRawID; }
            set { m_GridMeasurePnt.TSRawID = value; }
        }
        /// <summary>
        /// GPSRawDataのID
        /// </summary>
        public Int32? GPSRawID
        {
            get { return m_GridMeasurePnt.GPSRawID; }
            set { m_GridMeasurePnt.GPSRawID = value; }
        }
        public string Note
        {
            get { return m_GridMeasurePnt.Note; }
            set { m_GridMeasurePnt.Note = value; }
        }


        #endregion
    }
}
