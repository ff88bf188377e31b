/*
 * Holds the state shared by every page of the calibration sequence and creates those pages on
 * demand. Each MoveToThe_ method builds its page with this object and registers it with the parent
 * page manager the first time, then navigates to it, so each page is added at most once per
 * instance. The ACV and X result pages are built together with the first measurement page of their
 * step, and their ResultsData is stored in ResultData_ACV and ResultData_X. Raw angles, tilt
 * readings, the current point and the user offset totals live here, so the pages can read and
 * update them between steps.
 */
using static ObveDex.Mobile.Communications.TSControl;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    class CalibrationData
    {
        #region Field

        /// <summary>
        /// Starts at 1, and Clear and ClearForRetry both reset it to 1.
        /// </summary>
        private int m_SetCount =1;

        /// <summary>
        /// Each array is 2 by 10: first index 0 or 1, second 0 to 9. Until
        /// ClearCalibrationSetAngleData runs, the cells hold the element type's default rather than
        /// DataEmpty.
        /// </summary>
        private Angle[,] m_HAr = new Angle[2, 10];
        private Angle[,] m_HAl = new Angle[2, 10];
        private Angle[,] m_VAr = new Angle[2, 10];
        private Angle[,] m_VAl = new Angle[2, 10];

        

        private TMeasureAngleData m_P1Angle = new TMeasureAngleData();
        private TMeasureAngleData m_P2Angle = new TMeasureAngleData();

        /// <summary>
        /// Tilt readings start as DataEmpty; neither Clear nor ClearForRetry resets them.
        /// </summary>
        private Angle m_Tyr = Angle.DataEmpty;
        private Angle m_Tyl = Angle.DataEmpty;
        private Angle m_Txr = Angle.DataEmpty;
        private Angle m_Txl = Angle.DataEmpty;

        /// <summary>
        /// Defaults to Point1, the enum's first value; the ACV result page sets Point2 before
        /// starting the X step.
        /// </summary>
        private CalibrationData.PointType m_Point;

        private CalibrationOffsetData m_OffsetDataUser = new CalibrationOffsetData();

        private bool m_retry = false;

        /// <summary>
        /// The page fields stay null until their MoveToThe_ method first runs; after that the same
        /// instance is reused.
        /// </summary>
        private CalibrationACV_MeasureRForm m_MsrR_ACVForm = null;

        private CalibrationACV_MeasureLForm m_MsrACV_LForm = null;

        private CalibrationACV_ResultForm m_ACV_ResultForm = null;
        

        /// <summary>
        /// Null until the matching result page is created, which is why Clear and ClearForRetry
        /// test them first.
        /// </summary>
        private BaseCalibrationResultForm.CalibrationResultsData m_ResultData_ACV;
        private BaseCalibrationResultForm.CalibrationResultsData m_ResultData_X;

        private bool m_SaveACH = false;

        public enum PointType
        {
            Point1,
            Point2
        }

        private CalibrationX_MeasureLForm m_MsrX_LForm = null;
        private CalibrationX_MeasureRForm m_MsrX_RForm = null;

        private CalibrationX_ResultForm m_X_ResultForm = null;

        #endregion

        #region Event call page manage

        /// <summary>
        /// The result page is created here, ahead of the measurement, so ResultData_ACV is set as
        /// soon as this step starts. With mode true the R page is opened as the start page; with
        /// false it is opened as an ordinary page, as the ACV result page's re-measure does.
        /// </summary>
        public void MoveToThe_ACV_RPage(BaseFormPageManage parent, bool mode)
        {
            if (m_MsrR_ACVForm == null)
            {
                m_MsrR_ACVForm = new CalibrationACV_MeasureRForm(this);
                parent.Add(m_MsrR_ACVForm);
            }
            if (m_ACV_ResultForm == null)
            {
                m_ACV_ResultForm = new CalibrationACV_ResultForm(this);
                ResultData_ACV = m_ACV_ResultForm.ResultsData;                
                parent.Add(m_ACV_ResultForm);
            }
            if (mode)
            {
                parent.MoveToTheStartPage(m_MsrR_ACVForm);
            }
            else
            {
                parent.MoveToThePage(m_MsrR_ACVForm);
            }
        }
        public void MoveToThe_ACV_LPage(BaseFormPageManage parent)
        {
            if (m_MsrACV_LForm == null)
            {
                m_MsrACV_LForm = new CalibrationACV_MeasureLForm(this);
                parent.Add(m_MsrACV_LForm);
            }
            parent.MoveToThePage(m_MsrACV_LForm);
        }
        /// <summary>
        /// Does nothing until MoveToThe_ACV_RPage has created the result page.
        /// </summary>
        public void MoveToThe_ACV_ResultPage(BaseFormPageManage parent)
        {
            if (m_ACV_ResultForm != null)
            {

                parent.MoveToThePage(m_ACV_ResultForm);
            }
        }
        /// <summary>
        /// Mirrors MoveToThe_ACV_RPage for the X step: the X result page and ResultData_X are set
        /// up here, before the X L measurement page is shown.
        /// </summary>
        public void MoveToThe_X_LPage(BaseFormPageManage parent)
        {
            if (m_MsrX_LForm == null)
            {
                m_MsrX_LForm = new CalibrationX_MeasureLForm(this);
                parent.Add(m_MsrX_LForm);
            }
            if (m_X_ResultForm == null)
            {
                m_X_ResultForm = new CalibrationX_ResultForm(this);
                ResultData_X = m_X_ResultForm.ResultsData;                
                parent.Add(m_X_ResultForm);
            }
            parent.MoveToThePage(m_MsrX_LForm);
        }
        public void MoveToThe_X_RPage(BaseFormPageManage parent)
        {
            if (m_MsrX_RForm == null)
            {
                m_MsrX_RForm = new CalibrationX_MeasureRForm(this);
                parent.Add(m_MsrX_RForm);
            }
            parent.MoveToThePage(m_MsrX_RForm);
        }
        /// <summary>
        /// Like MoveToThe_ACV_ResultPage, this does nothing until MoveToThe_X_LPage has run.
        /// </summary>
        public void MoveToThe_X_ResultPage(BaseFormPageManage parent)
        {
            if (m_X_ResultForm != null)
            {
                parent.MoveToThePage(m_X_ResultForm);
            }
        }
        #endregion

        #region Property

        public int SetCount
        {
            get
            {
                return m_SetCount;
            }
            set
            {
                m_SetCount = value;
            }
        }
        public PointType Point
        {
            get
            {
                return m_Point;
            }
            set
            {
                m_Point = value;
            }
        }
        public bool Retry
        {
            get
            {
                return m_retry;
            }
            set
            {
                m_retry = value;
            }
        }
        public BaseCalibrationResultForm.CalibrationResultsData ResultData_ACV
        {
            get
            {
                return m_ResultData_ACV;
            }
            set
            {
                m_ResultData_ACV = value;
            }
        }
        public BaseCalibrationResultForm.CalibrationResultsData ResultData_X
        {
            get
            {
                return m_ResultData_X;
            }
            set
            {
                m_ResultData_X = value;
            }
        }
        /// <summary>
        /// The getter returns the stored array itself, so writing its cells changes this object's
        /// data without going through the setter.
        /// </summary>
        public Angle[,] HAr
        {
            get
            {
                return m_HAr;
            }
            set
            {
                m_HAr = value;
            }
        }
        public Angle[,] HAl
        {
            get
            {
                return m_HAl;
            }
            set
            {
                m_HAl = value;
            }
        }
        public Angle[,] VAr
        {
            get
            {
                return m_VAr;
            }
            set
            {
                m_VAr = value;
            }
        }
        public Angle[,] VAl
        {
            get
            {
                return m_VAl;
            }
            set
            {
                m_VAl = value;
            }
        }

        public TMeasureAngleData P1Angle
        {
            get
            {
                return m_P1Angle;
            }
            set
            {
                m_P1Angle = value;
            }
        }
        public TMeasureAngleData P2Angle
        {
            get
            {
                return m_P2Angle;
            }
            set
            {
                m_P2Angle = value;
            }
        }
        public bool SaveACH
        {
            get
            {
                return m_SaveACH;
            }
            set
            {
                m_SaveACH = value;
            }
        }
        
        public Angle Tyr
        {
            get
            {
                return m_Tyr;
            }
            set
            {
                m_Tyr = value;
            }
        }
        public Angle Tyl
        {
            get
            {
                return m_Tyl;
            }
            set
            {
                m_Tyl = value;
            }
        }
        public Angle Txr
        {
            get
            {
                return m_Txr;
            }
            set
            {
                m_Txr = value;
            }
        }
        public Angle Txl
        {
            get
            {
                return m_Txl;
            }
            set
            {
                m_Txl = value;
            }
        }
        public CalibrationOffsetData OffsetDataUser
        {
            get
            {
                return m_OffsetDataUser;
            }
            set
            {
                m_OffsetDataUser = value;
            }
        }

        #endregion

        /// <summary>
        /// Resets the count, both result sets if they exist, every angle cell and Retry. Tilt
        /// readings, P1Angle, P2Angle, Point, SaveACH and OffsetDataUser keep their values.
        /// </summary>
        public void Clear()
        {
            SetCount = 1;
            if (ResultData_ACV != null)
            {
                ResultData_ACV.Clear();
            }
            if (ResultData_X != null)
            {
                ResultData_X.Clear();
            }
            ClearCalibrationSetAngleData();
            Retry = false;
        }

        public void ClearCalibrationSetAngleData()
        {
            // Each pass fills column i of both rows, so all 20 cells of each of the four arrays
            // become DataEmpty.
            for (int i = 0; i < 10; i++)
            {
                HAr.SetValue(Angle.DataEmpty, 0, i);
                HAl.SetValue(Angle.DataEmpty, 0, i);
                VAr.SetValue(Angle.DataEmpty, 0, i);
                VAl.SetValue(Angle.DataEmpty, 0, i);
                HAr.SetValue(Angle.DataEmpty, 1, i);
                HAl.SetValue(Angle.DataEmpty, 1, i);
                VAr.SetValue(Angle.DataEmpty, 1, i);
                VAl.SetValue(Angle.DataEmpty, 1, i);
            }
             
        }
        /// <summary>
        /// Differs from Clear only by keeping ResultData_ACV, so a retry started from the ACV
        /// result page leaves the ACV results in place.
        /// </summary>
        public void ClearForRetry()
        {
            SetCount = 1;
            if (ResultData_X != null)
            {
                ResultData_X.Clear();
            }
            ClearCalibrationSetAngleData();
            Retry = false;
        }
    }
}
