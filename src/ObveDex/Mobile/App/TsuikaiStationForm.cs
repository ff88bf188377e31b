/*
 * Collects the station setup for a tsuikai survey: station name, instrument height, backsight,
 * weather, wind, temperature, pressure, instrument model and serial, worker and eccentric flag.
 * The constructor loads stacked history into the combo boxes. OnPageLoad then fills the controls
 * from saved settings, the connected instrument and the station history read from the database.
 * Next validates the input and, after confirmation, clears an existing setup. It then copies the
 * controls into m_Data.TsuikaiStation, persists those values, resets the survey data and moves to
 * the Measure page. The static helpers query the database for past stations and their direction
 * point names and counts, and OnPageLoad uses them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 対回観測器械設置 (TsuikaiStationForm)
    /// </summary>
    internal sealed partial class TsuikaiStationForm : BaseFormNextPrevPicture
    {
        //--- 定数宣言
        private const string m_strWorkerKey = "SurveyFormControl\\Worker";		// 操作者の Key

        //--- 変数宣言
        private TsuikaiData m_Data;
        
        //--- 続・環境設定の値取得のため変数宣言
        private CorrectionPrmIO m_CorrectionPrmIO = new CorrectionPrmIO();
        private InstrumentPrmIO m_InstrumentPrmIO = new InstrumentPrmIO();
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        //--- 器械点名, 後視点名リスト保存用変数
        private List<DbTkStation> m_ListStation = new List<DbTkStation>();

        //--- レジストリキー
        /// <summary>共通レジストリキー</summary>
        public static string RegRoot { get { return m_Root; } }
        /// <summary>キー文字列を取得</summary>
        private static string GetRegKey(string keyName)
        {
            // Joins m_Root and the key name with Path.Combine, so "Temperature" becomes
            // "Measure\Temperature" and "Pressure" becomes "Measure\Pressure" for the temperature
            // and pressure stacks.
            return System.IO.Path.Combine( m_Root, keyName );
        }
        /// <summary>気温設定用キー</summary>
        private static string StackTemperatureConst { get { return GetRegKey( "Temperature" ); } }
        /// <summary>気圧設定用キー</summary>
        private static string StackPressureConst { get { return GetRegKey( "Pressure" ); } }

        //--- 定数
		private static string m_Root = "Measure";		// スタックキーのルート

        //--------------------------------------------------------------------------
		/// <summary>対回観測器械設置コンストラクタ</summary>
        public TsuikaiStationForm(TsuikaiData data)
		{
            // InitializeComponent must run before ReadStackData, because ReadStackData fills combo
            // boxes that InitializeComponent creates. An exception is shown and not rethrown, so
            // the form can still be constructed in a partly initialised state.
            try
            {
                InitializeComponent();
                m_Data = data;
                this.ReadStackData();
                base.SetTabAlignment(this.tabControl);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region Event
        /// <summary>
        /// Each designer-bound handler forwards to an Event_ method and adds no logic of its own.
        /// </summary>
        private void button_Conf_Click(object sender, EventArgs e)
        {
            Event_ButtonConf_Click(sender, e);
        }
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }
        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }
        /// <summary>
        /// Validated and SelectedIndexChanged on both the temperature and pressure boxes go to one
        /// handler. Whichever box raised the event, that handler only reloads the pressure box from
        /// tsControl.MeasurementTempPress.press.
        /// </summary>
        private void comboBox_Temp_Validated(object sender, EventArgs e)
        {
            Event_ComboBoxTempPress_Changed(sender, e);
        }
        private void comboBox_Temp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxTempPress_Changed(sender, e);
        }
        private void comboBox_Press_Validated(object sender, EventArgs e)
        {
            Event_ComboBoxTempPress_Changed(sender, e);
        }
        private void comboBox_Press_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxTempPress_Changed(sender, e);
        }
        private void Event_ButtonConf_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog once it closes. Only an Abort result moves
                // this form to the Kubun page; any other result leaves it where it is.
                using (TsuikaiConfForm form = new TsuikaiConfForm(this.m_Data))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                    {
                        this.MoveToThePage(this.m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Going back simply closes this page, and nothing entered here is saved.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs before anything else. A failed check returns with the data, the
                // registry and the current station untouched.
                if (this.CheckInputData())
                {
                    // 観測情報クリア確認
                    if (this.m_Data.DataCenter.CurrentStation.SetupDone)
                    {
                        // Asked before anything is saved or reset, so answering No leaves the
                        // settings, the survey data and the existing setup as they were.
                        if (MesBox.Show(Properties.Resources.MessageConfirmStnClear, 
                            MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return; // 観測情報をクリアしない場合
                        }
                        // The existing setup is cleared only when the user answers Yes.
                        this.m_Data.DataCenter.CurrentStation.ClearSetup();
                    }

                    // The order matters. SetStationInfo copies the controls into TsuikaiStation.
                    // WriteStationInfo reads those values back from TsuikaiStation to persist
                    // them, so it must come second. InitSurveyParam then resets the survey data
                    // for the new station.
                    this.SetStationInfo();
                    this.WriteStationInfo();
                    this.InitSurveyParam();

                    // 観測開始
                    this.m_Data.Init1TsikaiMsrForm();
                    // The measurement form is initialised before the page switch, so the Measure
                    // page opens ready.
                    this.MoveToThePage(this.m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure));
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>入力値のチェック</summary>
        private bool CheckInputData()
        {
            // 器械点の入力チェック
            if (this.comboBox_PointName.Text == string.Empty)
            {
                // Empty names get a warning and are sent back to the station tab. Each failed
                // check stops at the first problem found.
                this.ShowMessage(comboBox_PointName, Properties.Resources.MsgWarning_StationNameIsEmpty);
                return false;
            }

            // 後視点の入力チェック
            if (this.comboBox_BSName.Text == string.Empty)
            {
                this.ShowMessage(comboBox_BSName, Properties.Resources.MsgWarning_BSnameIsEmpty);
                return false;
            }
            // 後視点が器械設置点と同じ場合
            if (this.comboBox_PointName.Text == this.comboBox_BSName.Text)
            {
                // The comparison is an exact, case-sensitive string match. "A1" against "a1"
                // passes, but "A1" against "A1" is rejected.
                this.ShowMessage(comboBox_BSName, Properties.Resources.MsgWarning_SameWithStationName);
                return false;
            }

            // 気温の入力チェック
            if (this.comboBox_Temperature.Data == Temperature.DataEmpty)
            {
                // A missing temperature or pressure shows no message. It switches to the weather
                // tab (index 1) and focuses the empty box.
                tabControl.SelectedIndex = 1;
                this.comboBox_Temperature.Focus();
                return false;
            }
            // 気圧の入力チェック
            if (this.comboBox_Pressure.Data == Pressure.DataEmpty)
            {
                tabControl.SelectedIndex = 1;
                this.comboBox_Pressure.Focus();
                return false;
            }
            return true;
        }
        /// <summary>データ入力チェックでNGの場合メッセージを表示する</summary>
        private void ShowMessage(ObveDex.Mobile.UIParts.ComboBoxString comboBox, string message)
        {
            // The warning is shown first. Then the station tab (index 0) is brought forward, so
            // the combo box that gets focus is visible.
            MesBox.Show(message, MessageBoxIcon.Warning);
            if (this.tabControl.SelectedIndex != 0)
            {
                this.tabControl.SelectedIndex = 0;
            }
            comboBox.Focus();
        }
        /// <summary>気温・気圧が変わった時の再表示</summary>
        private void Event_ComboBoxTempPress_Changed(object sender, EventArgs e)
        {
            // 計測情報の気温気圧で更新
            this.comboBox_Pressure.Data = this.tsControl.MeasurementTempPress.press;
        }
        #endregion Event

        /// <summary>ページ遷移前イベント</summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page load runs first, then this page fills its own controls.
                base.OnPageLoad();

                // レジストリ情報読み込み
                this.ReadStationInfo();

                // 器械点後視点履歴情報
                this.InitListStation();

                // 器械点組み合わせリスト初期化
                DbTkStation station = null;
                // These three steps overwrite the names set by ReadStationInfo. The backsight list
                // is rebuilt, and the backsight text becomes the most recent station name. The
                // station name then becomes the last direction point recorded for that station.
                // With no history, the station passed by ref stays null, so the station name is
                // set to empty.
                this.SetComboNameBSItems(this.comboBox_BSName);
                this.comboBox_BSName.Text = this.GetPointNameBS(ref station, string.Empty);
                this.comboBox_PointName.Text = this.GetPoitNameInst(station);
            }
            catch (Exception ex)
            {
                // Restores the default cursor in case the failure left it changed, then reports
                // the exception.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>器械点情報初期化</summary>
        private void InitListStation()
        {
            this.m_ListStation.Clear();
            // Replaces the list with a freshly queried one. The entries are newest first and have
            // no empty names.
            this.m_ListStation = GetListStation(m_Data.DataCenter);
        }
        /// <summary>後視点COMBOボックス初期化</summary>
        private void SetComboNameBSItems(ObveDex.Mobile.UIParts.ComboBoxString comboBox)
        {
            // Clears the items first, so reloading the page does not duplicate entries.
            comboBox.Items.Clear();
            foreach (DbTkStation station in this.m_ListStation)
            {
                comboBox.Items.Add(station.StationName);
            }            
        }
        /// <summary>後視点初期化</summary>
        private string GetPointNameBS(ref DbTkStation station, string pointName)
        {
            string pointNameBS = string.Empty;
            // indexBS is fixed at 0, so the first (newest) station is picked whenever the list has
            // any entries.
            int indexBS = 0;

            // For example, history [B, A] returns "B" and sets station to the B entry. An empty
            // list leaves station unchanged and returns pointName.
            if (0 <= indexBS && indexBS < this.m_ListStation.Count)
            {
                pointNameBS = this.m_ListStation[indexBS].StationName;
                station = this.m_ListStation[indexBS];
            }
            if (pointNameBS != string.Empty)
            {
                return pointNameBS;
            }
            return pointName;
        }
        /// <summary>観測点名取得処理</summary>
        private string GetPoitNameInst(DbTkStation station)
        {
            if (station != null)
            {
                // 点名リストから最終点名取得
                string last1 = string.Empty;
                string last2 = string.Empty;
                // last1 receives the name of the final direction point in the list the database
                // returns for this station. It stays empty when that station has no points.
                TsuikaiStationForm.GetLastPointName(this.m_Data.DataCenter, station, ref last1, ref last2);

                // 選択アイテム有無確認
                if (last1 == string.Empty)
                {
                    return string.Empty;
                }
                return last1;
            }
            return string.Empty;
        }
        /// <summary>観測終了メニューのイベント</summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Passes the end-of-survey request to the page form that owns the module.
                this.m_Data.TsuikaiPageForm.AskEndModule( true, false );
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region ComboBox/CheckBox等へのデータ初期化
        /// <summary>スタック情報から初期化</summary>
        private void ReadStackData()
        {
            // Loads each box's history under its key, passing 0 m, an empty string, 20 and 1013 as
            // the values supplied alongside the keys.
            comboBox_IH.ReadStack_Height((Distance)0d); // IH
            this.comboBox_Worker.ReadStack(TsuikaiStationForm.m_strWorkerKey, string.Empty);
            this.comboBox_Temperature.ReadStack(StackTemperatureConst, (Temperature)20d);
            this.comboBox_Pressure.ReadStack(StackPressureConst, (Pressure)1013d);
        }
        /// <summary>スタックに現在の値を記憶させる</summary>
        private void WriteStackData()
        {
            comboBox_IH.WriteStack(); // IH
            this.comboBox_Worker.WriteStack();
            this.comboBox_Temperature.WriteStack();
            this.comboBox_Pressure.WriteStack();
            // After the stacks are saved, the worker box is set to the first entry of its stack.
            this.comboBox_Worker.SelectFirstStackItem();
        }     

        #endregion ComboBox/CheckBox等へのデータ初期化
        #region Inter Module Setter/Getter
        /// <summary>ユーザの入力情報を戻す</summary>
        private void SetStationInfo()
        {
            // Clears first, so no earlier value survives in fields this method does not set.
            this.m_Data.TsuikaiStation.Clear();

            //--- 入力情報取得
            this.m_Data.TsuikaiStation.InstrumentName = comboBox_PointName.Text;						// 器械点, reg
            this.m_Data.TsuikaiStation.InstrumentHeight = comboBox_IH.Data;								// 器械高(m), reg
            this.m_Data.TsuikaiStation.BackSightName = comboBox_BSName.Text;							// 後視点, reg
            // The combo index is cast directly to the enum, so index 0 ("--") maps to enum value
            // 0. The item order must match the enum order.
            this.m_Data.TsuikaiStation.WeatherCode = (WeatherCode)comboBox_Wether.SelectedIndex;		// 天候
            this.m_Data.TsuikaiStation.WindCode = (WindScale)comboBox_Wind.SelectedIndex;				// 風力
            this.m_Data.TsuikaiStation.Temparature = this.comboBox_Temperature.Data;
            this.m_Data.TsuikaiStation.Pressure = this.comboBox_Pressure.Data;
            this.tsControl.Temperature = this.comboBox_Temperature.Data;
            this.tsControl.Pressure = this.comboBox_Pressure.Data;
            // 入力方法がデータレコーダ入力の場合、ppm入力可能とする
            if (TSControl.IsDataRecorderMode)
            {
                // In data recorder mode, the ppm typed by the user is stored. Otherwise ppm is
                // computed from the temperature and pressure assigned to tsControl just above, so
                // those two assignments must come before this branch.
                this.m_Data.TsuikaiStation.PPM = (double)this.comboBox_PPM.Data;
            }
            else
            {
                this.m_Data.TsuikaiStation.PPM = TSControl.GetDistPPM((double)this.tsControl.Temperature, (double)this.tsControl.Pressure);
            }
            this.m_Data.TsuikaiStation.ModelName = this.textBox_ModelName.Text;							// 機種
            this.m_Data.TsuikaiStation.SerialNO = this.textBox_SerialNo.Text;							// シリアルNo.
            this.m_Data.TsuikaiStation.Observer = this.comboBox_Worker.Text;							// 観測者
            // Only index 1 ("あり") sets true. Index 0 and -1 both give false.
            this.m_Data.TsuikaiStation.EccentricPnt = (this.comboBox_EccentricPnt.SelectedIndex == 1);	// 偏心観測

            // 補正を行うかどうか
            CorrectionPrmIO correctionPrmIO = new CorrectionPrmIO();
            correctionPrmIO.Read();
            this.m_Data.TsuikaiStation.AtmosphericCorrection = correctionPrmIO.CorrectionMeteorological;	// 大気補正
        }
        /// <summary>スタック情報から各フォームに設定する</summary>
        private void ReadStationInfo()
        {
            this.comboBox_PointName.Text = this.m_Data.TsuikaiStation.InstrumentName;		// 器械点
            this.comboBox_IH.SelectFirstStackItem();										// 器械高
            this.comboBox_BSName.Text = this.m_Data.TsuikaiStation.BackSightName;			// 後視点
            // The correction settings must be read before the temperature and pressure boxes are
            // loaded from them further down.
            this.m_CorrectionPrmIO.Read();													// 補正を行うかどうか
            //---- レジストリに記憶されている天候・風力を取得し、セットする処理をおこなう。
            this.comboBox_Wether.SelectedIndex = this.m_Data.ReadReg(TsuikaiIntReg.WeatherCode);
            // A stored index outside the item range leaves SelectedIndex at -1. In that case it
            // falls back to item 0, and the same fallback is applied to wind and the eccentric
            // flag.
            if (this.comboBox_Wether.SelectedIndex == -1)
            {
                this.comboBox_Wether.SelectedIndex = 0;
            }
            this.comboBox_Wind.SelectedIndex = this.m_Data.ReadReg(TsuikaiIntReg.WindCode);
            if (this.comboBox_Wind.SelectedIndex == -1)
            {
                this.comboBox_Wind.SelectedIndex = 0;
            }
            this.comboBox_Temperature.Data = this.m_CorrectionPrmIO.Temperature;
            this.comboBox_Pressure.Data = this.m_CorrectionPrmIO.Pressure;
            //---- 現在接続している器械から機種・シリアルNoを取得し、セットする処理をおこなう。
            this.textBox_ModelName.Text = this.tsControl.InstInformation.Name;
            this.textBox_SerialNo.Text = this.tsControl.InstInformation.Serial;
            this.comboBox_Worker.SelectFirstStackItem();

            this.comboBox_EccentricPnt.SelectedIndex = this.m_Data.ReadReg(TsuikaiIntReg.EccentricPnt);
            if (this.comboBox_EccentricPnt.SelectedIndex == -1)
            {
                this.comboBox_EccentricPnt.SelectedIndex = 0;
            }
            this.tabControl.SelectedIndex = 0;
        }
        /// <summary>各フォームでユーザが入力した値をレジストリに記憶する</summary>
        private void WriteStationInfo()
        {
            // Saves the instrument height, worker, temperature and pressure stacks first. The
            // values below are then taken from TsuikaiStation, which SetStationInfo has already
            // filled.
            WriteStackData(); // IH, Worker

            // 天候, 風力
            this.m_Data.WriteReg(TsuikaiIntReg.WeatherCode, (int)this.m_Data.TsuikaiStation.WeatherCode);
            this.m_Data.WriteReg(TsuikaiIntReg.WindCode, (int)this.m_Data.TsuikaiStation.WindCode);
            // 気温・気圧
            this.m_CorrectionPrmIO.Temperature	= this.m_Data.TsuikaiStation.Temparature;
            this.m_CorrectionPrmIO.Pressure		= this.m_Data.TsuikaiStation.Pressure;
            // Temperature and pressure are written back to the correction settings, so
            // ReadStationInfo loads them the next time the page opens.
            this.m_CorrectionPrmIO.Write();
            // 観測者
            this.m_Data.WriteReg(TsuikaiStrReg.Observer, this.m_Data.TsuikaiStation.Observer);
            // 偏心観測
            this.m_Data.WriteReg(TsuikaiIntReg.EccentricPnt, this.comboBox_EccentricPnt.SelectedIndex);
        }
        /// <summary>観測データ初期化処理</summary>
        private void InitSurveyParam()
        {
            // Resets the set counter to 1 and clears any collected survey data. The maximum point
            // count is then taken from the current tsuikai parameters.
            this.m_Data.CurrentTsuikaiNum = 1;
            // A new survey is measured in the normal mode (the class page leaves Preferences).
            this.m_Data.MsrMode = MeasureMode.Normal;
            this.m_Data.SvyData.Clear();
            this.m_Data.SvyData.PointDataMax = this.m_Data.GetTsuikaiTens(this.m_Data.TsuikaiPrm);
        }
        #endregion Inter Module Setter/Getter

        #region 外部参照用メソッド
        /// <summary>点名, 後視点名情報をリストで返す</summary>
        public static List<DbTkStation> GetListStation(DataCenter instance)
        {
            List<DbTkStation> result = new List<DbTkStation>();
            // ------------------------------------------------
            //	観測情報
            //	器械点, 後視点情報をリストで受け取る
            // ------------------------------------------------
            List<DbTkStation> list = DbTkStation.GetStationListFromDB(instance.DBConnection);
            // A null or empty result from the database gives an empty list. Reversing in place
            // puts the last entry returned first, and stations with an empty name are dropped.
            if ((list != null) && (list.Count > 0))
            {
                // 逆順で並び替え(直前に観測した器械点, 後視点が一番上にくるようにするため)
                list.Reverse();
                foreach (DbTkStation station in list)
                {
                    if (string.IsNullOrEmpty(station.StationName) == false)
                    {
                        result.Add(station);
                    }
                }
            }
            return result;
        }
        /// <summary>最終点名取得処理</summary>
        public static int GetLastPointName(DataCenter instance, DbTkStation station, ref string last1PointName, ref string last2PointName )
        {
            // ------------------------------------------------
            //	観測情報
            //	既存の点名情報を取得
            // ------------------------------------------------
            List<DbTkDirectionPoint> list = DbTkDirectionPoint.SearchDbByStationID( instance.DBConnection, station.StationID );
            if ((list != null) && (list.Count > 0))
            {
                // After the loop, last1 holds the final point name and last2 the one before it.
                // For points [P1, P2, P3], last1 is "P3" and last2 is "P2". With a single point,
                // last2 gets whatever last1 held on entry.
                foreach( DbTkDirectionPoint point in list )
                {
                    last2PointName = last1PointName;
                    last1PointName = point.PointName;
                }
                return list.Count;
            }
            // Returns -1 when the station has no points, leaving both ref strings as the caller
            // passed them.
            return -1;
        }
        /// <summary>観測点数取得処理</summary>
        public static int GetPointNum(DataCenter instance, DbTkStation station)
        {
            // ------------------------------------------------
            //	観測情報
            //	既存の点名情報を取得
            // ------------------------------------------------
            List<DbTkDirectionPoint> list = DbTkDirectionPoint.SearchDbByStationID(instance.DBConnection, station.StationID);
            if ((list != null) && (list.Count > 0))
            {
                return list.Count;
            }
            // Returns the point count for the station, or -1 when the query gives null or no rows.
            return -1;
        }
        #endregion 外部参照用メソッド

    }
}
