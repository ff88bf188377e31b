/*
 * Measures toward a stakeout target and hands the result on to be stored. StakeoutMeasureForm
 * works on a shared BaseStakeoutData: page load takes its target, OK copies the raw measurement
 * into it and sets MeasureOK, and Cancel clears MeasureOK. Module then derives the measured
 * coordinate from the station. It either closes the form or passes the point to
 * StakeoutMsrCoordRecordTool, which prepares the stakeout and measured coordinates and opens a
 * CoordinateControlEx page to record them. Recording happens only when the station is set up and
 * the stakeout settings ask for coordinates to be saved.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Gets the stakeout and measured coordinates of one point ready and opens the page that
    /// records them.
    /// </summary>
    public class StakeoutMsrCoordRecordTool
    {
        private CoordinateControlEx m_CoordinateCtrl;
        private BaseStakeoutInfo m_stakeoutInfo;
        private SurveyCoordinate m_svCoord;

        /// <summary>
        /// Requires stakeoutInfo.TsRawData to be set, as Module does beforehand. The measured point
        /// takes the stakeout point's name and the station's ID. The control receives m_svCoord by
        /// ref, so it can change the coordinate it records.
        /// </summary>
        public void InputStakeoutCoordinateAndAddToDB_Page(BaseFormPageManage page, BaseStakeoutData m_Data, BaseStakeoutInfo stakeoutInfo, CoordinateControl.StakeoutType type, EventHandler OnRecorded, EventHandler OnCanceled)
        {
            SurveyCoordinate sc = new SurveyCoordinate( stakeoutInfo.StakeoutCoordinate );
            sc.Type = SurveyCoordinate.PointType.StakeoutPoint;
            stakeoutInfo.MeasureCoordinate.Type = SurveyCoordinate.PointType.MeasurePoint;
            if ( type == CoordinateControl.StakeoutType.IntersectionHtLine ||
                 type == CoordinateControl.StakeoutType.Intersection )
            {
                stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.Stakeout;
            }
            else
            {
                stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.Stakeout;
            }
            stakeoutInfo.MeasureCoordinate.PointName = stakeoutInfo.StakeoutCoordinate.PointName;
            stakeoutInfo.TsRawData.StationID = m_Data.Station.StationID;
            this.m_stakeoutInfo = stakeoutInfo;
            this.m_svCoord = new SurveyCoordinate( stakeoutInfo.MeasureCoordinate );
            // Created once and reused by later calls on the same tool.
            if (m_CoordinateCtrl == null)
            {
                m_CoordinateCtrl = new CoordinateControlEx( m_Data.DataCenter );
            }

            // A measured coordinate outside the allowed range ends the call quietly: no page opens
            // and neither callback runs.
            if (!BaseInputCoordinateForm.CheckCoordOverRange( m_svCoord.Coordinate)) 
            {
                return; 
            }

            m_CoordinateCtrl.InputStakeoutCoordinateAndAddToDB_Page(page, m_Data.DataCenter, sc, ref m_svCoord, m_stakeoutInfo.TsRawData, type, OnRecorded, OnCanceled);

            
        }

        /// <summary>
        /// Without a callback it does nothing. With one, it builds a fresh control named after the
        /// stakeout point, wraps it in a RecordSuperClass with 0, and passes that to the callback
        /// synchronously as the sender.
        /// </summary>
        public void RecordLog( BaseStakeoutData data, BaseStakeoutInfo info, EventHandler OnRecorded )
        {
            if ( OnRecorded != null )
            {
                CoordinateControlEx cce = new CoordinateControlEx( data.DataCenter );
                cce.RecordedPointName = info.StakeoutCoordinate.PointName;
                CoordinateControlEx.RecordSuperClass rsc = new CoordinateControlEx.RecordSuperClass( 0, cce );
                OnRecorded( rsc, EventArgs.Empty );
            }
        }

    };

    public partial class StakeoutMeasureForm : BaseStakeoutMeasureForm
    {
        private String m_EndMessage = String.Empty;
        private BaseStakeoutData m_Data;
        private String m_LayerName;
        private CadDraw m_CadDraw;
        private BaseStakeoutInfo m_stakeoutInfo;
        private StakeoutMsrCoordRecordTool m_tool;
        private BaseFormPageManage m_Form;

        public StakeoutMeasureForm()
        {
            InitializeComponent();
            this.AutoScroll = false;
        }
        public StakeoutMeasureForm( BaseStakeoutData data )
        {
            Init( data );
            this.AutoScroll = false;    // 観測画面にスクロールバーを出さない
        }

        #region イベント処理
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click( sender, e );
        }
        private bool form_MeasureCompleted( object sender, MeasureEventArgs e )
        {
            return Event_MeasureCompleted( sender, e );
        }

        private void menuItem_Settings_Click(object sender, EventArgs e)
        {
            Event_MenuItem_SettingsClick(sender, e);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Write-only. When set, confirming End deletes this layer from m_CadDraw.
        /// </summary>
        public String LayerName
        {
            set { m_LayerName = value; }
        }
        public CadDraw CadDraw
        {
            get { return m_CadDraw; }
            set { m_CadDraw = value; }
        }
        /// <summary>
        /// InitializeComponent runs first, so the designer-built controls exist before the station,
        /// page index and message are applied to them.
        /// </summary>
        private void Init( BaseStakeoutData data )
        {
            InitializeComponent();
            m_Data = data;
            this.Station = m_Data.Station;
            this.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
            this.Message = Properties.Resources.Measure_Message;
        }
        public String EndMessage
        {
          get { return m_EndMessage; }
          set { m_EndMessage = value; }
        }
        /// <summary>
        /// Null until Module has run with a successful measurement.
        /// </summary>
        protected BaseStakeoutInfo StakeoutInfo
        {
            get { return m_stakeoutInfo;}
        }
        #endregion

        /// <summary>
        /// Reads IsOK once, which has side effects. The raw data is stored as a new TSRawData built
        /// from the shared one, and the measured coordinate is derived from the station and that
        /// raw data. After that the point goes to the recording page when IsRecord holds; otherwise
        /// the form closes, either to the given page or on its own.
        /// </summary>
        protected void Module(BaseStakeoutInfo input, CoordinateControl.StakeoutType type, EventHandler recordForm_ButtonOK_Clicked, BaseFormPageManage page)
        {
            m_Form = page;
            if (IsOK)
            {
                m_stakeoutInfo = input;
                m_stakeoutInfo.TsRawData = new TSRawData(m_Data.TSRawData);
                m_stakeoutInfo.MeasureCoordinate.Coordinate = m_Data.Station.GetTargetCoordinate(m_Data.TSRawData);
                if ( IsRecord )
                {
                    if ( m_tool == null )
                    {
                        m_tool = new StakeoutMsrCoordRecordTool();
                    }
                    m_tool.InputStakeoutCoordinateAndAddToDB_Page( this, m_Data, m_stakeoutInfo, type, recordForm_ButtonOK_Clicked, recordForm_ButtonCancel_Clicked );
                }
                else
                {
                    if (m_Form == null)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.Close(m_Form);
                    }
                }
            }
    
        }

        /// <summary>
        /// Has side effects. On success it marks the shared data as measured and copies this form's
        /// raw data into it. On failure it re-enables the OK button so the user can measure again.
        /// </summary>
        protected Boolean IsOK
        {
            get
            {
                if (this.CheckStakeoutMsrOK())
                {
                    m_Data.MeasureOK = true;
                    m_Data.TSRawData.Copy(this.TSRawData);
                    return true;
                }
                this.ButtonOK.Enabled = true;
                return false;
            }
        }
        /// <summary>
        /// Reads the stakeout settings on every call, and only when the station is set up. Without
        /// a setup it returns false, so nothing is recorded.
        /// </summary>
        protected Boolean IsRecord
        {
            get
            {
                if (m_Data.Station.SetupDone == true)
                {
                    StakeoutPrmIO prmIO = new StakeoutPrmIO();
                    prmIO.Read();
                    return prmIO.SaveCoordinate;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Yes discards the pending coordinate and closes back to the stored page, or closes this
        /// form when there is none. No calls Close(this) instead.
        /// </summary>
        private void recordForm_ButtonCancel_Clicked(object sender, EventArgs e)
        {
            if (MesBox.Show(Properties.Resources.QueMes_ClearStnMsrCoordinate, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (m_Form == null)
                {
                    Close();
                }
                else
                {
                    Close(m_Form);
                }
            }
            else
            {
                this.Close( this );
                return;
            }
            return;
        }

        /// <summary>
        /// Ignored while measuring. Otherwise MeasureOK is cleared, so callers can tell the form
        /// closed without a measurement.
        /// </summary>
        private void Event_ButtonCancel_Click( object sender, EventArgs e )
        {
            try
            {
                if ( this.IsMeasuring() == false )
                {
                    m_Data.MeasureOK = false;
                    this.Close();
                }
            }
            catch ( Exception exc )
            {
                ExceptionMessage.Show( exc );
            }
        }
        private Boolean Event_MeasureCompleted( object sender, MeasureEventArgs e )
        {
            return false;
        }

        /// <summary>
        /// SettingsClick is set before the dialog opens. The OK button type is recomputed only when
        /// the dialog returns OK, because the save-coordinate setting may have changed.
        /// </summary>
        private void Event_MenuItem_SettingsClick(object sender, EventArgs e)
        {
            try
            {
                using (StakeoutSettingForm form = new StakeoutSettingForm(false))
                {
                    this.SettingsClick = true;
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        SetButtonOKType();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// The target is assigned before base.OnPageLoad runs. The message is then built from that
        /// target's point name.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
				bool AFPowerSave = this.tsControl.AFPowerSave == ObveDex.Mobile.Communications.TSControl.AFPowerSaveMode.AFOn;
                this.Coordinate = m_Data.TargetCoordinate;
                base.OnPageLoad();
                this.Message = BaseMeasure.MeasureMessage( this.Coordinate.PointName );
                SetButtonOKType();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// A fixed OK-only or Record-only mode wins, in that order. Otherwise the button follows
        /// IsRecord, so saving coordinates with a set-up station gives Record and any other case
        /// gives OK.
        /// </summary>
        private void SetButtonOKType()
        {
            if (this.IsButtonTypeOnlyOK)
            {
                this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            }
            else if (this.IsButtonTypeOnlyRecord)
            {
                this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Record;
            }
            else
            {
                this.ButtonOKType = IsRecord ? ObveDex.Mobile.UIParts.ButtonOKType.Record : ObveDex.Mobile.UIParts.ButtonOKType.OK;
            }
        }

        /// <summary>
        /// Runs after a Yes to EndMessage. The stakeout layer is deleted only when LayerName was
        /// set, and then every form is closed.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MesBox.Show(EndMessage, MessageBoxIcon.Question);
                if (DialogResult.Yes == result)
                {
                    if (m_LayerName != null)
                    {
                        m_CadDraw.DeleteLayer(m_LayerName);
                    }
                    this.CloseAll( true );
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        /// <summary>
        /// The map opens only when a job is selected.
        /// </summary>
        protected internal override void OnButtonMapClicked()
        {
            try
            {
                if (this.SetStakeoutPointName())
                {
                    base.OnButtonMapClicked();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        /// <summary>
        /// The target combo box is always set up, but the default point name is applied, and true
        /// returned, only when a job is selected.
        /// </summary>
        private Boolean SetStakeoutPointName()
        {
            this.ComboBoxHT_StackTargetSet();
            JobManagerTool jobTool = new JobManagerTool( m_Data.DataCenter );
            if ( jobTool.CheckSelected_JobInfo() )
            {
                this.SetDefaultPointName();
                return true;
            }
            return false;
        }
        /// <summary>
        /// The stakeout command is sent only when a job is selected, the station setup module check
        /// passes, and the station is set up.
        /// </summary>
        protected internal override void OnButtonTSClicked()
        {
            try
            {
                if (this.SetStakeoutPointName() == true)
                {
                    if (m_Data.StationSetup.CheckStationSetupModule() == true)
                    {
                        if ( this.Station.SetupDone )
                        {
                            this.SendStakeoutCommand();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
    }

}
