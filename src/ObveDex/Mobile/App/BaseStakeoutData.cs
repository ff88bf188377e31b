/*
 * Holds the state of one stakeout session and the angle-measurement form used alongside it.
 * BaseStakeoutInfo pairs a target coordinate with the coordinate and raw data measured for it.
 * BaseStakeoutData carries the data shared across a stakeout: the latest raw measurement, the
 * target and a working station. When the current station is not set up, the Station getter
 * supplies a working station and keeps a backup that ClearStation writes back. MeasureForm copies
 * its measurement into a caller-owned TSRawData on OK, empties it on Cancel, and asks its host
 * through events before a horizontal-angle reset.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region BaseStakeoutInfo

    /// <summary>
    /// Per-point stakeout record: the fixed target coordinate, the measured coordinate, and the raw
    /// data that produced it.
    /// </summary>
    public class BaseStakeoutInfo
    {
        private SurveyCoordinate m_stakeoutCoordinate;
        private SurveyCoordinate m_measureCoordinate;
        private TSRawData m_tsRawData;
        private bool m_record;

        public BaseStakeoutInfo( SurveyCoordinate stakeoutCoordinate )
        {
            m_stakeoutCoordinate = stakeoutCoordinate;
            m_measureCoordinate = new SurveyCoordinate();
            m_tsRawData = null;
            m_record = false;
        }
        public SurveyCoordinate StakeoutCoordinate
        { 
            get 
            { 
                return m_stakeoutCoordinate; 
            }
        }
        public SurveyCoordinate MeasureCoordinate
        {
            get { return m_measureCoordinate; }
            set { m_measureCoordinate = value; }
        }		
        public TSRawData TsRawData
        {
            get { return m_tsRawData; }
            // Attaching new raw data clears Record, so a fresh measurement counts as not yet
            // recorded until Record is set again.
            set { m_tsRawData = value; m_record = false; }
        }
        public bool Record
        {
            get { return m_record;}
            set { m_record = value; }
        }
        /// <summary>
        /// A point counts as finished once any raw data is attached; the Record flag plays no part
        /// here.
        /// </summary>
        public bool IsStakeoutFinished()
        {
            if ( m_tsRawData == null ) return false;
            return true;
        }
        /// <summary>
        /// Empty() is called on the existing MeasureCoordinate rather than replacing it, so code
        /// holding that object sees it emptied.
        /// </summary>
        public void Clear()
        {
            TsRawData = null;
            Record = false;
            MeasureCoordinate.Empty();
        }
    }
    #endregion

    #region BaseStakeoutData

    public abstract class BaseStakeoutData
    {
        private DataCenter m_DataCenter;
        private bool m_MeasureOK;
        private SurveyCoordinate m_targetCoordinate;
        /// <summary>
        /// Created up front so callers such as StakeoutMeasureForm.IsOK can Copy into it without a
        /// null check.
        /// </summary>
        private TSRawData m_TSRawData = new TSRawData();
        private Station m_Station;
        private Station m_StationBackup;
        private StationSetup m_StationSetup;

        #region プロパティ
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set { m_TSRawData = value; }
        }
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }
        public bool MeasureOK
        {
            get { return m_MeasureOK; }
            set { m_MeasureOK = value; }
        }
        /// <summary>
        /// Until the first assignment this returns null; after any assignment it never does,
        /// because null is turned into an empty SurveyCoordinate.
        /// </summary>
        public SurveyCoordinate TargetCoordinate
        {
            get { return m_targetCoordinate; }
            set
            {
                if ( value != null )
                {
                    // A new SurveyCoordinate is built from the value instead of keeping the
                    // caller's instance.
                    m_targetCoordinate = new SurveyCoordinate( value );
                }
                else
                {
                    m_targetCoordinate = new SurveyCoordinate();
                }
            }
        }
        /// <summary>
        /// Once the current station is set up it is always returned directly. Otherwise the first
        /// read builds m_StationBackup from the current station and picks the working station, and
        /// later reads return that cached working station.
        /// </summary>
        public Station Station
        {
            get
            {
                Station processStation = this.DataCenter.CurrentStation;
                
                if(processStation.SetupDone == true)
                {
                    return processStation;
                }
                
                if ( m_Station == null )
                {
                    // The backup is taken only on that first read, so ClearStation restores the
                    // station as it was before stakeout work began.
                    m_StationBackup = new Station();
                    m_StationBackup.Copy( processStation );
                    if ( processStation.IsPureNotSetupDone )
                    {
                        Station wk_station = new Station();
                        wk_station.SetBackSightAngle( 0 );
                        wk_station.SetInstrumentCoordinate( new Coordinate( 0, 0, 0 ) );
                        wk_station.SetInstrumentHeight( 0 );
                        wk_station.StationID = processStation.StationID;
                        m_Station = new Station();
                        m_Station.Copy( wk_station );
                    }
                    else
                    {
                        m_Station = processStation;
                    }
                }
                return m_Station;
            }
        }
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }
        #endregion

        public bool CheckStationSetup()
        {
            if ( this.StationSetup.CheckStationSetup() == true )
            {
                m_Station = this.DataCenter.CurrentStation;
                return true;
            }
            return false;
        }
        public bool CheckStationSetupDone()
        {
            return this.DataCenter.CurrentStation.SetupDone;
        }
        /// <summary>
        /// Same switch as CheckStationSetup, after the setup module reports success.
        /// </summary>
        public bool StationSetupModule()
        {
            if ( this.StationSetup.StationSetupModule() == true )
            {
                m_Station = this.DataCenter.CurrentStation;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads Station only for its side effect: it builds the backup and working station before
        /// they are needed.
        /// </summary>
        public void InitStation()
        {
            Station wk_station = this.Station;
        }
        /// <summary>
        /// Restores the backup only while setup is still not done. A completed setup is left in
        /// place, and nothing happens if Station was never read.
        /// </summary>
        public void ClearStation()
        {
            Station processStation = this.DataCenter.CurrentStation;
            if ( !processStation.SetupDone )
            {
                if ( m_StationBackup != null )
                {
                    processStation.Copy( m_StationBackup );
                }
            }
        }
    }
    #endregion

    public partial class MeasureForm : BaseMeasureForm
    {
        #region メンバ変数宣言
        /// <summary>
        /// Owned by the caller. OK fills it from the form's measurement, and Cancel empties it.
        /// </summary>
        private TSRawData m_TSRawData;						// 観測データ
        #endregion

        private MeasureForm()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Angle parameters are read before the form is shown. The angle control is made visible
        /// and the point-name fields are hidden, because this form measures angles only.
        /// </summary>
        public MeasureForm(DataCenter dataCenter, TSRawData tsRawData)
            : base()
        {
            InitializeComponent();
            this.Station = dataCenter.CurrentStation;
            this.m_TSRawData = tsRawData;
            m_AnglePrmIO.Read();
            this.ViewControl.ControlAngle.Visible = true;
            this.ViewControl.ControlPointNameLabel.Visible = false;
            this.ViewControl.ControlPointName.Visible = false;
            this.Message = Properties.Resources.Measure_Message;
        }
        #region イベント宣言
        public delegate void DataHAResetDelegate();
        public event DataHAResetDelegate DataHAReset;

        /// <summary>
        /// Called without a null test during a horizontal-angle reset, so the host must subscribe
        /// to this event and to CheckTSRawData before that button is used.
        /// </summary>
        public delegate bool CheckStationSetupDoneDelegate();
        public event CheckStationSetupDoneDelegate CheckStationSetupDone;

        public delegate bool CheckTSRawDataDelegate();
        public event CheckTSRawDataDelegate CheckTSRawData;
        #endregion
        #region メンバー宣言
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        private void form_ButtonCancelClick(object sender, EventArgs e)
        {
            Event_ButtonCancelClick(sender, e);

        }
        private bool form_ButtonHAReset_Click(object sender, EventArgs e)
        {
            return Event_FormButtonHAReset_Click(sender, e);
        }
        private void form_ButtonOKClick(object sender, EventArgs e)
        {
            Event_ButtonOKClick(sender, e);
        }
        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            return Event_MeasureCompleted(sender, e);
        }
        #endregion
        #region イベント処理
        /// <summary>
        /// Cancel is ignored while a measurement is running. Otherwise the caller's data is
        /// emptied, so the caller sees that no measurement was taken.
        /// </summary>
        private void Event_ButtonCancelClick(object sender, EventArgs e)
        {
            try
            {
                if (this.IsMeasuring() == false)
                {
                    m_TSRawData.Empty();
                    this.Clear();
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        private void Event_ButtonOKClick(object sender, EventArgs e)
        {
            try
            {
                // The form's measurement is copied into the caller's object before Clear and Close
                // run.
                m_TSRawData.Copy( TSRawData );
                this.Clear();
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
		#region 水平角リセット処理
        /// <summary>
        /// Returns true to let the reset go ahead. An established station setup is checked first,
        /// then existing survey data, each needing a Yes from the user. With neither present it
        /// returns true without asking. A No answer or an exception returns false.
        /// </summary>
        private bool Event_FormButtonHAReset_Click(object sender, EventArgs e)
        {
            try
            {
                if ( CheckStationSetupDone() == true )
                {
                    if ( MesBox.Show( Properties.Resources.QueMes_ClearStationSetup, MessageBoxIcon.Question ) == DialogResult.Yes )
                    {
                        if (DataHAReset != null)
                        {
                            DataHAReset();
                        }
                        this.Clear();
                        return true;
                    }
                    return false;
                }
                else if ( CheckTSRawData() == true )
                {
                    if ( MesBox.Show( Properties.Resources.QueMes_ClearSurvey, MessageBoxIcon.Question ) == DialogResult.Yes )
                    {
                        if (DataHAReset != null)
                        {
                            DataHAReset();
                        }
                        this.Clear();
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
            return false;
        }
		#endregion
        private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            return false;
        }
        #endregion
    }
}
