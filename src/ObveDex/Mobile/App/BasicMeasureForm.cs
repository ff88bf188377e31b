/*
 * Drives a basic measurement screen. It builds one SurveyBasicData and shares it with a
 * BasicMeasureRecordFlow save module and, once they are used, with the offset and multi-angle
 * sub-flows, then routes button, menu and window-message events into them. When a measurement
 * completes, a 500 ms one-shot timer starts. Its tick checks that the raw data holds a distance
 * and both angles, then, depending on the target record type, runs the same record path as the
 * Record button. Recording takes its data type from whichever sub-flow finished, then either sends
 * the result over the serial export and clears, or passes it to the save module. Before the TS
 * mode window opens, the current station and horizontal angle offset are saved, and they are
 * restored when it hides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public sealed class BasicMeasureForm : BaseMeasureForm
    {
        #region "メンバー変数"
        /// <summary>
        /// Import/export settings. Read again before each use, so a change to the record export
        /// target made elsewhere takes effect on the next check.
        /// </summary>
        private InportExportPrmIO m_InportExportPrmIO = new InportExportPrmIO();
        /// <summary>
        /// Icon placed on the Record button while recording goes out through the serial port. It is
        /// removed otherwise.
        /// </summary>
        private Bitmap m_ComBitmap = Resources.F2Title_COM_VGA;
        /// <summary>
        /// Set after the first activation, so the startup guide and the hardware bubble level run
        /// only once for this form instance.
        /// </summary>
        private bool m_BubbleLevelFlag = false;
        /// <summary>
        /// Created on the first TS mode request and reused afterwards.
        /// </summary>
        private TSModeForm m_TSModeForm = null;
        /// <summary>
        /// True while the TS mode window is open. It keeps a second window message from reopening
        /// it and from overwriting the saved station and offset.
        /// </summary>
        private bool m_TSModeBlock = false;
        /// <summary>
        /// Copy of the current station taken just before TS mode opens. It is copied back into the
        /// current station when that window hides.
        /// </summary>
        private Station m_StationBack = new Station();
        /// <summary>
        /// Horizontal angle offset saved with m_StationBack and reapplied when TS mode hides.
        /// </summary>
        private ObveDex.Mobile.Common.Angle m_HAOffsetBasic = ObveDex.Mobile.Common.Angle.DataEmpty;
        /// <summary>
        /// Debug settings read on page load. In debug mode, recording and raw-data capture also
        /// require RecordResult to be OK.
        /// </summary>
        private DebugPrmIO m_DebugPrmIO = new DebugPrmIO();
        /// <summary>
        /// Shared survey state. The save module, the offset flow and the multi-angle flow all read
        /// and write this same object.
        /// </summary>
        private SurveyBasicData m_Data = null;
        private BasicMeasureRecordFlow m_SaveModule = null;
        private WndProc m_WndProc = new WndProc();
        /// <summary>
        /// One-shot timer. form_MeasureCompleted starts it, and SetMeasureStoppedUser stops it on
        /// its first tick before doing anything else.
        /// </summary>
        private Timer m_StoppedTimer = new Timer();
        /// <summary>
        /// Created on the first offset request and passed by ref into LoadOffsetMeasure, so later
        /// requests reuse the same page.
        /// </summary>
        private OffsetPageManageForm m_OffsetPageManage = null;
        private MultiAnglePageManageForm m_Multi = null;
        #endregion

        #region "メンバー関数"

        /// <summary>
        /// 基本計測設定（プライベート）
        /// </summary>
        private BasicMeasureForm()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// m_Data must exist before the save module, because the module is built over it.
        /// this.Station must also be set before InitalStationSetup, which reads it.
        /// </summary>
        public BasicMeasureForm(DataCenter instance, StationSetup stationsetup, EventHandler moveToThePage)
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();

            m_Data = new SurveyBasicData(instance, stationsetup);
            m_Data.MsrFormInstance = this;
            m_SaveModule = new BasicMeasureRecordFlow(m_Data);
            this.Station = m_Data.DataCenter.CurrentStation;
            m_Data.DataCenter.CurrentStation.ReadCorrection();
            m_MoveToThePage = moveToThePage;
            InitalStationSetup();
            this.Message = BaseMeasure.MeasureMessage(this.ComboBox_Name.Text);
            // Reading Handle makes Windows Forms create the window handle now. It is registered
            // with message value 1280 so that matching window messages reach OnAppEventNotify.
            this.m_WndProc.SetOnWndProc(this.Handle, 1280u);
            this.m_WndProc.WndProcDataReceived += new WndProc.WndProcEventHandler(OnAppEventNotify);

            // Publishes this window as the target for map-station and TS mode notifications.
            // OnActivated registers it again as the map-station target each time the form becomes
            // active.
            BaseForm.HandleMapStation = this.Handle;
            BaseForm.HandleTSMode = this.Handle;
            this.m_StoppedTimer.Interval = 500;
            // Each tick checks whether the raw measurement is complete enough to act on, as armed
            // by form_MeasureCompleted.
            this.m_StoppedTimer.Tick += new EventHandler(this.SetMeasureStoppedUser);
        }

        /// <summary>
        /// A station that has not been set up gets placed at the origin (0, 0, 0) with instrument
        /// height 0. A station that has been set up is left unchanged. Called from the constructor
        /// and again after a station is cleared in AskMeessage.
        /// </summary>
        private void InitalStationSetup()
        {
            if (!this.Station.SetupDone)
            {
                this.Station.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
                this.Station.SetInstrumentHeight((Distance)0);
            }
        }

        internal void ReadStack_HT()
        {
            this.ComboBox_HT.ReadStack((Distance)0);
        }

        /// <summary>
        /// 基本計測画面「点名」にデフォルトの点名を反映する
        /// </summary>
        internal void SetDefaultPointName(object sender, EventArgs e)
        {
            // The new point name arrives as the sender, which must be a string. A null sender
            // leaves both the combo text and DefaultPointName unchanged.
            if (sender != null)
            {
                this.ComboBox_Name.Text = (String)sender;
                this.DefaultPointName = (String)sender;
            }
        }

        /// <summary>
        /// オフセット測量
        /// </summary>
        public static SurveyOffsetData LoadOffsetMeasure(DataCenter instance, StationSetup stationSetup, SurveyOffsetData offsetData, BaseFormPageManage parent, ref OffsetPageManageForm offsetPage, EventHandler buttonOK_Click)
        {
            // The caller's existing offset data is reused when given. Only a new object gets the
            // page parent assigned.
            if (offsetData == null)
            {
                offsetData = new SurveyOffsetData(instance);
                offsetData.PageParent = parent;
            }
            // The station is refreshed and the data cleared on every call, so a reused object
            // never carries a previous offset result.
            offsetData.Station = instance.CurrentStation;
            offsetData.Clear();

            // The page form is created only when the ref argument is null. Because the argument is
            // passed by ref, the caller's field keeps the form for the next call.
            if (offsetPage == null)
            {
                offsetPage = new OffsetPageManageForm(offsetData, parent, buttonOK_Click);
            }

            SurveyTSOffset cs = new SurveyTSOffset(offsetData, offsetPage);
            AppInstanceData data = new AppInstanceData(instance, stationSetup);
            // Runs the first entry of the offset menu with the current instance and station setup.
            // The filled offset data is returned for the caller to store.
            cs.AppMenu[0].Do(data);
            return offsetData;
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// Passes straight through to the base class value.
        /// </summary>
        internal MeasureDataTool.MeasurePageIndexType MeasurePageIndex
        {
            get
            {
                return base.MeasurePageIndex;
            }
            set
            {
                base.MeasurePageIndex = value;
            }
        }

        internal void PreMeasureStart()
        {
        }

        /// <summary>
        /// The point name currently typed or selected. RecordModule uses it as the starting name
        /// for the increment after a serial export.
        /// </summary>
        public string PointNameText
        {
            get { return this.ComboBox_Name.Text; }
        }

        #endregion

        #region "プライベート関数"

        /// <summary>
        /// Reads App\Main ActivePage from the registry, defaulting to 0. A value of 0 means the
        /// screen was started from TS mode, and any other value counts as started from My Menu.
        /// </summary>
        private bool IsMyMenu
        {  // マイメニュー　か　トータルステーションモードか
            get
            {
                int activePage = (int)RegistryMgr.GetValue("App\\Main", "ActivePage", 0);
                if (activePage == 0)//0：トータルステーションモードから起動
                {
                    return false;
                }
                else
                {
                    return true; // マイメニュー画面から起動
                }
            }
        }
        #endregion

        /// <summary>
        /// 途中終了を選択したときの処理(メニューを終了を選択)
        /// </summary>
        private bool m_BlockOnActDeactivated = false;
        /// <summary>
        /// When true, OnActivated returns at once and OnDeactivate skips the base deactivation.
        /// </summary>
        private bool BlockOnActDeactivated
        {
            get { return this.m_BlockOnActDeactivated; }
            set { this.m_BlockOnActDeactivated = value; }
        }
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Return information is cleared and every form closed only when the user answers
                // Yes. Any other answer leaves the survey running.
                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
                {
                    JobReturnPrmIO.Clear(); // 戻り情報をクリアする
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ精製時
        /// </summary>
        protected override void OnPageLoad()
        {
            // Base page loading runs first, so the base menus and controls exist before the quick
            // code item is removed from them.
            base.OnPageLoad();

            this.m_DebugPrmIO.Read();

            // クイックコードメニュー削除
            if (menuItem_QuickCodeMSR != null)
            {
                // The quick code item is removed from the menu, disposed and set to null. Because
                // the field becomes null, a later page load skips this block.
                this.BaseFormMenu.MenuItems.Remove(menuItem_QuickCodeMSR);
                menuItem_QuickCodeMSR.Dispose();
                menuItem_QuickCodeMSR = null;
            }

            // Enables the OK control, then sets its serial export icon to match the current
            // settings.
            base.ViewControl.ControlOK.SetEnabled(true, base.ButtonOK);
            this.ButtonOKShowComBitmap();
        }

        /// <summary>
        /// 「記録」ボタンに外部出力アイコンを表示する
        /// </summary>
        private void ButtonOKShowComBitmap()
        {
            // Settings are read again on each call, which happens on page load and on every
            // activation, so the icon follows changes made on other screens.
            m_InportExportPrmIO.Read();
            if (m_InportExportPrmIO.RecordExport == InportExportPrmIO.RecordExportType.SerialPort)
            {
                this.ButtonOK.GetBaseButtonControl().Image = this.m_ComBitmap;
            }
            else
            {
                this.ButtonOK.GetBaseButtonControl().Image = null;
            }
        }

        /// <summary>
        /// 水平角オフセット変更
        /// </summary>
        protected override void OnHAOffsetChanged()
        {
            try
            {
                // The base class handles the offset change first, then the save module is told so
                // its data matches.
                base.OnHAOffsetChanged();

                // データ
                m_SaveModule.HAOffsetChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アクティブ化時に呼ばれた場合
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // While activation handling is blocked, everything below is skipped, including the
                // first-time bubble level.
                if (this.BlockOnActDeactivated)
                {
                    return;
                }

                // Runs only on the first activation, because the flag stays true afterwards.
                if (!this.m_BubbleLevelFlag)
                {
                    this.StartupGuide();
                    this.ShowHardBubbleLevel(false);
                    this.m_BubbleLevelFlag = true;
                }

                base.OnActivated();

                // The Cancel button goes back to wherever the screen was started from: the main
                // menu when started from TS mode, otherwise My Menu.
                if (!this.IsMyMenu)
                {
                    this.ButtonCancelType = ButtonCancelType._MainMenu;
                }
                else
                {
                    this.ButtonCancelType = ButtonCancelType._MyMenu;
                }

                // SettingsChanged is shared across measurement forms. The first form to activate
                // after a change rebuilds its tool buttons and resets the flag, so another form
                // activating later does not rebuild its buttons for that change.
                if (BaseMeasureForm.SettingsChanged)
                {
                    this.RefreshBtnTool();
                    BaseMeasureForm.SettingsChanged = false;
                }

                BaseForm.HandleMapStation = this.Handle;
                this.ButtonOKShowComBitmap();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void StartupGuide()
        {
        }

        /// <summary>
        /// 非アクティブ化時に呼ばれた場合
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                // While blocked, the base deactivation is skipped.
                if (this.BlockOnActDeactivated)
                {
                }
                else
                {
                    base.OnDeactivate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「メニュー」ボタン
        /// </summary>
        private void Event_MainMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignored while a measurement is running. Otherwise the target height stack is
                // saved before leaving through m_MoveToThePage, if anything subscribed to it.
                if (this.IsMeasuring() == false)
                {
                    this.ComboBoxHT_StackTargetSet();
                    if (this.m_MoveToThePage != null)
                        this.m_MoveToThePage(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「記録」ボタンを押した・FL押下
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In debug mode, recording goes ahead only when RecordResult is OK.
                if (this.m_DebugPrmIO.CommWay == DebugWay.Debug)
                {
                    if (this.RecordResult != DialogResult.OK)
                    {
                        return;
                    }
                }
                // The Record button stays disabled while RecordModule runs and is enabled again in
                // finally, even when recording throws. This stops a second press or a second
                // automatic record from starting during a save.
                this.ButtonOK.Enabled = false;
                try
                {
                    RecordModule();
                }
                finally
                {
                    // 「記録」ボタンをイネーブル
                    this.ButtonOK.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Builds the record from the form state. The point name is reset to the combo text, and
        /// the type starts as Normal.
        /// </summary>
        private void RecordModule()
        {
            // データ初期化
            m_Data.PointNameData.Clear();
            m_Data.PointNameData.PointName = this.ComboBox_Name.Text;

            // データ種別
            m_Data.DataType = SurveyBasicData.RecordType.Normal;

            // データがある場合
            if (m_Data.OffsetData != null)
            {
                // A finished offset measurement replaces the form's raw data and marks the record
                // as Offset.
                if (m_Data.OffsetData.MeasureOK == true)
                {
                    this.MeasureOK = true;
                    this.TSRawData.Copy(m_Data.OffsetData.TSRawData);

                    // データ種別
                    m_Data.DataType = SurveyBasicData.RecordType.Offset;
                }
            }

            if (m_Data.MultiAngleData != null)
            {
                // Checked after the offset, so if both sub-flows report MeasureOK, the multi-angle
                // raw data and type are the ones kept.
                if (m_Data.MultiAngleData.MeasureOK)
                {
                    this.MeasureOK = true;
                    this.TSRawData.Copy(m_Data.MultiAngleData.TSRawData);

                    // データ種別
                    m_Data.DataType = SurveyBasicData.RecordType.MultiAngle;
                }
            }

            // The target height of the chosen raw data is written back to the height combo and
            // saved to its stack before recording.
            this.ComboBox_HT.Data = this.TSRawData.TargetHeight;
            this.ComboBoxHT_StackTargetSet();
            this.m_Data.BasicMeasureForm = this;
            this.m_Data.PageParent = this;
            bool boolControl = GetRecordFormFlag();

            // Only a Normal record can take the serial export path. Offset and multi-angle records
            // always go to the save module.
            if (m_Data.DataType == SurveyBasicData.RecordType.Normal)
            {
                m_InportExportPrmIO.Read();
                if (m_InportExportPrmIO.RecordExport == InportExportPrmIO.RecordExportType.SerialPort)
                {
                    // Sets the azimuth on the instrument control before sending the measurement
                    // through it.
                    this.tsControl.AngleH0Direction = AngleH0Direction; // 方位角を設定
                    this.tsControl.RemoteSendMsrData();

                    MesBoxTimerForm.ShowRecordedMessage(Resources.Mes_RecordCom);

                    // ポイント名インクリメント
                    this.SetPointNameIncrement(this.PointNameText);

                    // クリア処理
                    this.Clear();
                    // After a serial export, nothing is passed to the save module. The name has
                    // already been incremented and the form cleared.
                    return;
                }
            }


            // boolControl comes from GetRecordFormFlag and is passed to the save module with the
            // raw data, the instrument control and the point name data.
            m_SaveModule.SaveMeasureData(this, this.TSRawData, tsControl, boolControl, m_Data.PointNameData);
        }

        /// <summary>
        /// Reloads the current target settings into TargetSetData, the value Event_MeasureCompleted
        /// also switches on, and derives the flag from them.
        /// </summary>
        private bool GetRecordFormFlag()
        {
            bool boolFlag = true;
            this.TargetSetData = TargetSetReg.ReadCurrent();
            switch (this.TargetSetData.RecordType)
            {
                // Manual and Record give true and Check gives false. Any other record type keeps
                // the starting value, true.
                case  TargetSetData.TargetRecordType.Manual:
                case  TargetSetData.TargetRecordType.Record:
                    boolFlag = true;
                    break;
                case  TargetSetData.TargetRecordType.Check:
                    boolFlag = false;
                    break;
                default:
                    break;
            }
            if (m_Data.OffsetData != null)
            {// 「記録」ダイアログ表示
                // A finished offset or multi-angle measurement forces the flag to true whatever
                // the record type. For example, Check with a finished offset gives true.
                if (m_Data.OffsetData.MeasureOK == true)
                {
                    boolFlag = true;
                }
            }

            if (m_Data.MultiAngleData != null)
            {// 「記録」ダイアログ表示
                if (m_Data.MultiAngleData.MeasureOK)
                {
                    boolFlag = true;
                }
            }
            return boolFlag;
        }

        /// <summary>
        /// Called by the timer tick with null arguments and always returns false. Check records
        /// immediately. Record records only when the export target is not the serial port. Manual
        /// waits for the user to press Record.
        /// </summary>
        private bool Event_MeasureCompleted(TSRawData tsRawData, MeasureViewItem item, List<ListMeasureData> output)
        {
            try
            {
                switch (this.TargetSetData.RecordType)
                {
                    case TargetSetData.TargetRecordType.Check:
                        Record_MeasureCompleted();
                        break;
                    case TargetSetData.TargetRecordType.Record:
                        m_InportExportPrmIO.Read();
                        if (m_InportExportPrmIO.RecordExport != InportExportPrmIO.RecordExportType.SerialPort)
                        {
                            Record_MeasureCompleted();
                        }
                        break;
                    case TargetSetData.TargetRecordType.Manual:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return false;
        }

        private void Record_MeasureCompleted()
        {
            // Records only when no distance measurement is in progress. It uses the same path as
            // pressing Record.
            if (!tsControl.MeasureDistStartStatus)
            {
                Event_ButtonOK_Click(this, EventArgs.Empty);
            }
        }

        private void Event_MenuItemJobSelect_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxHT_StackTargetSet();
                // When job selection succeeds, the point name combo is reloaded from its stack
                // with "1" as the argument.
                if (m_SaveModule.JobManager())
                {
                    this.ComboBox_Name.ReadStack("1");
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_MenuItemDataEdit_Click(object sender, EventArgs e)
        {
            try
            {
                JobManagerTool jtool = new JobManagerTool(this.m_Data.DataCenter);
                // Data editing opens only when a job is selected.
                if (jtool.CheckSelected_JobInfo())
                {
                    DataEdit.SurveyCollection(this.m_Data.DataCenter);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_MenuItemPrmSet_Click(object sender, EventArgs e)
        {
            this.ComboBoxHT_StackTargetSet();
            // The parameter form is shown modally over the current station and disposed when it
            // closes.
            using (InitialPrmForm form = new InitialPrmForm(this.m_Data.DataCenter.CurrentStation))
            {
                form.ShowDialog();
            }
        }

        private void Event_MenuItemViewItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxHT_StackTargetSet();
                this.SetMseasureItemView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The return value tells the caller whether the HA reset icon needs resetting. With no
        /// setup and no measurement, it returns true without asking. If an exception is shown, it
        /// returns false.
        /// </summary>
        private bool Event_ButtonHAReset_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxHT_StackTargetSet();
                // A station that has been set up takes priority. The measurement clear question is
                // asked only when no station is set up and a measurement exists.
                if (this.m_Data.DataCenter.CurrentStation.SetupDone)
                { // ステーションをクリアする
                    return AskMeessage(Resources.QueMes_ClearStationSetup);
                }
                else
                {
                    if (this.MeasureOK)
                    { // 測定データをクリアする
                        return AskMeessage(Resources.QueMes_ClearSurvey);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return false;
        }

        private bool AskMeessage(string message)
        {
            // On Yes, the setup is cleared, the station goes back to the origin with zero height,
            // and the form is cleared.
            if (DialogResult.Yes == MesBox.Show(message, MessageBoxIcon.Question))
            {
                this.m_Data.DataCenter.CurrentStation.ClearSetup();
                InitalStationSetup();
                Clear(); // クリアする
                return true; // HAリセット対象アイコンのリセットが必要
            }
            return false; // HAリセット対象アイコンのリセットが不要
        }

        private void Event_ButtonOffset_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxHT_StackTargetSet();

                // All three checks must pass in order: job selected, station setup, then the raw
                // data save through callBackGetTSRaw. Only then does the offset flow start.
                if (m_SaveModule.CheckSelected_JobInfo())
                {
                    if (m_SaveModule.CheckStationSetup())
                    {
                        if (m_SaveModule.SetStationSetup_SaveRawData(callBackGetTSRaw, this.SetDefaultPointName))
                        {
                            // The stored offset data and page form are reused through
                            // LoadOffsetMeasure. Event_ButtonOK_Click is passed in, so confirming
                            // inside the offset flow goes through the normal record path.
                            m_Data.OffsetData = LoadOffsetMeasure(m_Data.DataCenter, m_Data.StationSetup, m_Data.OffsetData,
                                                        this, ref m_OffsetPageManage,
                                                        new EventHandler(Event_ButtonOK_Click));
                            this.m_Data.OffsetData.BasicMeasureForm = this;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Reads the angles into TSRawData and returns that data. In debug mode, it returns null
        /// unless RecordResult is OK.
        /// </summary>
        private TSRawData callBackGetTSRaw()
        {
            this.GetAngleRawData();
            // 測定待ち
            if (this.m_DebugPrmIO.CommWay == DebugWay.Debug)
            {
                if (this.RecordResult != DialogResult.OK)
                {
                    return null;
                }
            }
            return this.TSRawData;
        }

        private void Event_ButtonMultiAngle_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxHT_StackTargetSet();
                if (m_SaveModule.CheckSelected_JobInfo())
                {
                    // The station setup is checked only when the current station has not been set
                    // up. A station that has been set up goes straight to the multi-angle flow.
                    if (!m_Data.DataCenter.CurrentStation.SetupDone)
                    {
                        if (m_Data.StationSetup.CheckStationSetup())
                        {
                            LoadMultiAngleMeasre();
                        }
                    }
                    else
                    {
                        LoadMultiAngleMeasre();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void LoadMultiAngleMeasre()
        {
            // The first call creates both the multi-angle data and its page form. Later calls
            // reuse them and only clear the data.
            if (m_Multi == null)
            {
                m_Data.MultiAngleData = new MultiangleData(m_Data.DataCenter, m_Data.StationSetup);
                m_Multi = new MultiAnglePageManageForm(m_Data.MultiAngleData, this,
                                                   new EventHandler(Event_ButtonOK_Click));
            }
            m_Data.MultiAngleData.Clear();
            Face2PutImage();
            m_Multi.InitPages();
        }


        /// <summary>
        /// The timer is stopped first, so each measurement completion runs this at most once. It
        /// continues only when slope distance, horizontal angle and vertical angle all have values.
        /// </summary>
        private void SetMeasureStoppedUser(object sender, EventArgs e)
        {
            this.m_StoppedTimer.Enabled = false;
            if (this.TSRawData.SlopeDistance.HasValue == false)
            {
                return;
            }

            Angle RawHD = this.TSRawData.HorizontalAngle;
            if ((RawHD.HasValue == false) ||
                (this.TSRawData.VerticalAngle.HasValue == false))
            {
                return;
            }

            Event_MeasureCompleted(null, null, null);
        }

        private void OnAppEventNotify(Object sender, WndProcEventArgs e)
        {
            try
            {
                // When flag bit 32 is set in wParam, lParam holds a status. Only the map and
                // station setup statuses are acted on, and only when a job is selected.
                if ((e.wParam & 32u) != 0)
                {
                    BaseForm.NTStatusType NTstatus = (BaseForm.NTStatusType)e.lParam;
                    if ((NTstatus == BaseForm.NTStatusType.StatusMap) ||
                        (NTstatus == BaseForm.NTStatusType.StatusSSetup))
                    {
                        this.ComboBoxHT_StackTargetSet();
                        JobManagerTool jtool = new JobManagerTool(this.m_Data.DataCenter);
                        if (jtool.CheckSelected_JobInfo())
                        {
                            // Sets the station name, then opens the map dialog modally or runs the
                            // station setup module.
                            this.SetDefaultPointName();     // 局名を設定
                            if (NTstatus == BaseForm.NTStatusType.StatusMap)
                            {
                                using (BasicMeasureMapForm form = new BasicMeasureMapForm(this.m_Data.DataCenter))
                                {
                                    form.ShowDialog();
                                }
                            }
                            else
                            {
                                // Pending window messages are processed before the station setup
                                // module runs.
                                System.Windows.Forms.Application.DoEvents();
                                this.m_Data.StationSetup.CheckStationSetupModule();
                            }
                        }
                    }
                }

                // Checked separately from the block above. wParam is treated as a set of status
                // flags, so one message can also request TS mode.
                BaseForm.NTStatusType status = (BaseForm.NTStatusType)((int)e.wParam);
                if ((status & BaseForm.NTStatusType.TSMode) == BaseForm.NTStatusType.TSMode)
                {
                    ShowTSModeForm();
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        private void ShowTSModeForm()
        {
            // The block flag makes repeated requests do nothing until tsModeForm_Hided clears it.
            // This keeps the saved station and offset from being overwritten while the window is
            // open.
            if (this.m_TSModeBlock == false)
            {
                this.m_TSModeBlock = true;


                this.m_StationBack.Copy(this.m_Data.DataCenter.CurrentStation);

                this.m_HAOffsetBasic = this.tsControl.GetHAngleOffset();
                if (this.m_TSModeForm == null)
                {
                    this.m_TSModeForm = new TSModeForm(false);
                }
                // tsModeForm_Hided is passed in as the callback for when the window hides. The
                // window also receives the current station.
                this.m_TSModeForm.Show(new EventHandler(tsModeForm_Hided), this.m_Data.DataCenter.CurrentStation);
            }
        }

        /// <summary>
        /// Anything TS mode changed in the current station or the horizontal angle offset is
        /// undone, and then new TS mode requests are allowed again.
        /// </summary>
        private void tsModeForm_Hided(object sender, EventArgs e)
        {
            try
            {
                // 元のステーションデータに戻す
                this.m_Data.DataCenter.CurrentStation.Copy(this.m_StationBack);

                // 水平角オフセットを戻す
                this.SetHAngleOffset(this.m_HAOffsetBasic);
                this.m_TSModeBlock = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Measurement condition changes are blocked while the offset is set on the instrument
        /// control, and allowed again afterwards.
        /// </summary>
        private void SetHAngleOffset(ObveDex.Mobile.Common.Angle offset)
        {
            this.BlockMsrConditionChanged = true;
            this.tsControl.SetHAngleOffset(offset);
            this.BlockMsrConditionChanged = false;
        }
        protected override void OnFace2DrawRecordExport()
        {
            return;
        }

        protected override void OnFace2DrawTitleString()
        {
            return;
        }

        private void Event_Face2ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK control button must be both visible and enabled before the face 2 key
                // handling and the normal Record click run.
                if (this.ViewControl.ControlOK.ControlBtn.Visible)
                {
                    if (this.ViewControl.ControlOK.ControlBtn.Enabled)
                    {
                        this.OnKeyEntUpFace2(sender, (KeyEventArgs)e);
                        Event_ButtonOK_Click(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonF1F2_Click(object sender, EventArgs e)
        {
        }

        private void LoadF1F2Measre()
        {

        }

        private void Face2PutImage()
        {
        }

        /// <summary>
        /// クイック記録TS測定
        /// </summary>
        internal void QuickCodeMeasure(BaseFormPageManage pageParent, BasicMeasureForm basicMsrform)
        {
        }

        #region "デリゲート"

        /// <summary>
        /// Raised by Event_MainMenu_Click to leave this page. It is set from the constructor's
        /// moveToThePage argument.
        /// </summary>
        private event EventHandler m_MoveToThePage;

        #endregion

        #region "Windowsフォーム デザイナによって生成されたコード"

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose. The base class
            // handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureForm));
            this.menuItem_QuickCodeMSR = new System.Windows.Forms.MenuItem();
            this.menuItem_JobSelect = new System.Windows.Forms.MenuItem();
            this.menuItem_DataEdit = new System.Windows.Forms.MenuItem();
            this.menuItem_Sep1 = new System.Windows.Forms.MenuItem();
            this.menuItem_PrmSet = new System.Windows.Forms.MenuItem();
            this.menuItem_ViewItem = new System.Windows.Forms.MenuItem();
            this.menuItem_SurveyOffset = new System.Windows.Forms.MenuItem();
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            this.label_Info4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            this.label_Info3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            this.label_Info2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            this.label_Info1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            this.label_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            this.label_Data3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            this.label_Data2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            this.label_Data1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            this.label_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            this.label_Title3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            this.label_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            this.label_Title1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            this.label_Message.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_SurveyOffset);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_QuickCodeMSR);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_JobSelect);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_DataEdit);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Sep1);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_PrmSet);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_ViewItem);
            // 
            // menuItem_QuickCodeMSR
            // 
            resources.ApplyResources(this.menuItem_QuickCodeMSR, "menuItem_QuickCodeMSR");
            this.menuItem_QuickCodeMSR.Click += new System.EventHandler(this.menuItem_QuickCodeMSR_Click);
            // 
            // menuItem_JobSelect
            // 
            resources.ApplyResources(this.menuItem_JobSelect, "menuItem_JobSelect");
            this.menuItem_JobSelect.Click += new System.EventHandler(this.menuItem_JobSelect_Click);
            // 
            // menuItem_DataEdit
            // 
            resources.ApplyResources(this.menuItem_DataEdit, "menuItem_DataEdit");
            this.menuItem_DataEdit.Click += new System.EventHandler(this.menuItem_DataEdit_Click);
            // 
            // menuItem_Sep1
            // 
            resources.ApplyResources(this.menuItem_Sep1, "menuItem_Sep1");
            // 
            // menuItem_PrmSet
            // 
            resources.ApplyResources(this.menuItem_PrmSet, "menuItem_PrmSet");
            this.menuItem_PrmSet.Click += new System.EventHandler(this.menuItem_PrmSet_Click);
            // 
            // menuItem_ViewItem
            // 
            resources.ApplyResources(this.menuItem_ViewItem, "menuItem_ViewItem");
            this.menuItem_ViewItem.Click += new System.EventHandler(this.menuItem_ViewItem_Click);
            // 
            // menuItem_SurveyOffset
            // 
            resources.ApplyResources(this.menuItem_SurveyOffset, "menuItem_SurveyOffset");
            this.menuItem_SurveyOffset.Click += new System.EventHandler(this.form_ButtonOffset_Click);
            // 
            // BasicMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType._MainMenu;
            this.ButtonOKType = ButtonOKType.Record;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr";
            this.MenuItemEndVisible = true;
            this.Name = "BasicMeasureForm";
            this.RemortComandEnabled = true;
            this.TSModeEnabled = true;
            this.ButtonHAResetClick += new BaseMeasureForm.MeasureButtonAngleEventHandler(this.form_ButtonHAReset_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_MainMenu_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonF1F2Click += new System.EventHandler(this.form_ButtonF1F2_Click);
            this.ButtonMultiAngleClick += new System.EventHandler(this.form_ButtonMultiAngle_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #region "基本測量 コード"

        private void form_MainMenu_Click(object sender, System.EventArgs e)
        {
            this.Event_MainMenu_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_Face2ButtonOK_Click(object sender, System.EventArgs e)
        {
            this.Event_Face2ButtonOK_Click(sender, e);
        }

        private bool form_ButtonHAReset_Click(object sender, System.EventArgs e)
        {
            return this.Event_ButtonHAReset_Click(sender, e);
        }

        private void form_ButtonOffset_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonOffset_Click(sender, e);
        }

        private void form_ButtonMultiAngle_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonMultiAngle_Click(sender, e);
        }

        private void form_ButtonF1F2_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonF1F2_Click(sender, e);
        }

        /// <summary>
        /// Returns true at once and leaves the work to the timer tick 500 ms later, which checks
        /// that the measurement is complete and then decides whether to record.
        /// </summary>
        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            this.m_StoppedTimer.Enabled = true;// 測定安定開始処理（非同期）

            return true;
        }

        #endregion

        // 「ファイル」インポート
        private void menuItem_JobSelect_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemJobSelect_Click(sender, e);
        }

        // 「ファイル」編集
        private void menuItem_DataEdit_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemDataEdit_Click(sender, e);
        }

        // 「設定」
        private void menuItem_PrmSet_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemPrmSet_Click(sender, e);
        }

        // 「表示項目」
        private void menuItem_ViewItem_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemViewItem_Click(sender, e);
        }

        /// <summary>
        /// Passes this form as both the page parent and the basic measure form.
        /// </summary>
        private void menuItem_QuickCodeMSR_Click(object sender, System.EventArgs e)
        {
            this.QuickCodeMeasure(this, this);
        }


        #endregion

        #region "Windowsフォーム デザイナで必要です。"
        /// <summary>
        /// Windowsフォーム デザイナに必要なコード
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set to null and disposed in OnPageLoad after being removed from the menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem_QuickCodeMSR;
        private System.Windows.Forms.MenuItem menuItem_JobSelect;
        private System.Windows.Forms.MenuItem menuItem_DataEdit;
        private System.Windows.Forms.MenuItem menuItem_Sep1;
        private System.Windows.Forms.MenuItem menuItem_PrmSet;
        private System.Windows.Forms.MenuItem menuItem_ViewItem;
        /// <summary>
        /// Its click opens the offset flow through form_ButtonOffset_Click, as wired in
        /// InitializeComponent.
        /// </summary>
        private MenuItem menuItem_SurveyOffset;

        #endregion
    }
}
