/*
 * Holds the instrument-station setup menu and its launch logic, plus a small holder for
 * application data and a static offset callback. StationSetup builds one menu item with five child
 * items, each bound to a private handler. Each handler either runs the page-manager flow through
 * StationSetupModule(type) or opens the backsight check form. All of them work on one shared
 * StationSetupData instance (m_Data) that is cleared at the start of each setup run. A static end
 * flag lets an end-of-module confirmation, raised from outside the module, make
 * StationSetupModule(bool) report failure even when the submenu closes with OK. The
 * CheckStationSetup overloads gate other modules: they reopen the setup menu when no station is
 * set up, or when a 3D module finds no Z coordinate.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// アプリケーション管理用クラス
    /// </summary>
    /// <created>
    /// </created>
    /// <history>
    /// </history>
    public class AppInstanceData
    {
        /// <summary>
        /// Access object for assembly and module base data; it is fixed at construction and has no
        /// setter.
        /// </summary>
        private DataCenter m_DataCenter;
        private StationSetup m_StationSetup;

        /// <summary>
        /// プライベートコンストラクタ(newをさせないため)
        /// </summary>
        private AppInstanceData()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// アセンブリのデータと各モジュールの基本データはここで取得する
        /// </summary>
        /// <param name="dataCenter">アセンブリと各モジュールの基本データへのアクセス用インスタンス</param>
        public AppInstanceData(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            // With this constructor the StationSetup property returns null, so callers that read
            // it must allow for that.
            m_StationSetup = null;
        }

        /// <summary>
        /// コンストラクタ
        /// 各モジュールの入口で基本データを取得する場合に使用。
        /// (このモジュールのみで使用で取得したデータを後のモジュールに復帰する必要がない場合)
        /// アセンブリのデータと親モジュールのデータはここで取得する
        /// </summary>
        /// <param name="dataCenter">アセンブリと親モジュールの基本データへのアクセス用インスタンス</param>
        /// <param name="stationSetup">呼び出し元の基本データへのアクセス用インスタンス</param>
        public AppInstanceData(DataCenter dataCenter, StationSetup stationSetup)
        {
            m_DataCenter = dataCenter;
            m_StationSetup = stationSetup;
        }
        /// <summary>
        /// DataCenter
        /// </summary>
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
        }

        /// <summary>
        /// StationSetup
        /// </summary>
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
        }

        /// <summary>
        /// Auto-property that starts as false. Nothing in this class sets or reads it.
        /// </summary>
        public bool IsEndApplication
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 器械点設置メニュークラス
    /// </summary>	  
    /// <created>
    /// </created>
    /// <history>
    /// </history> 
    public class StationSetup : RootModule
    {
        /// <summary>
        /// Set to true by StationSetupModule(bool) after a setup finishes, or through the
        /// write-only CoordCheckDone property. It is read only in the return expression of
        /// CheckStationSetup.
        /// </summary>
        private bool m_CoordCheckDone;

        /// <summary>
        /// Shared state for the whole module. The same instance is passed to the page manager, the
        /// tools, the backsight check form and the instrument info form, so what one of them writes
        /// is what the others see.
        /// </summary>
        private StationSetupData m_Data = new StationSetupData();

        /// <summary>
        /// 器械点設置メニュー生成クラス
        /// </summary>
        /// <param name="dc"></param>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public StationSetup(DataCenter dc)
        {
            // A single top-level item. Its ChildMenu array is sized to exactly the five blocks
            // below, so adding a child without enlarging the array throws IndexOutOfRange.
            AppMenu = new AppMenuItem[1];

            m_Data.DataCenter = dc;

            AppMenu[0] = new AppMenuItem();
            AppMenu[0].HelpContents = "stn";            //オンラインヘルプのトピック
            AppMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationSetup;
            AppMenu[0].Comment = ObveDex.Mobile.App.Properties.Resources.CommentStationSetup;
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.StationSetup);
            AppMenu[0].MenuItemString = MyMenuDefine.StationSetup.ToString();
            AppMenu[0].CheckJobInfo = true;
            AppMenu[0].ChildMenu = new AppMenuItem[5];

            // The index advances once per block, so the submenu order is: known point, resection,
            // benchmark, known line, backsight check. StationSetupModule(bool) looks up the
            // known-line entry by Title rather than by this position.
            int i = 0;
            AppMenu[0].ChildMenu[i] = new AppMenuItem();
            AppMenu[0].ChildMenu[i].LargeIcon = AppResources.LoadIcon(IconType.StationKnown);
            AppMenu[0].ChildMenu[i].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationKnown;
            // ExecFunc binds the menu entry to a handler on this instance. Each handler returns
            // the DialogResult of the flow it opens.
            AppMenu[0].ChildMenu[i].ExecFunc = StationKnown;
            AppMenu[0].ChildMenu[i].CheckJobInfo = true;
            AppMenu[0].ChildMenu[i].MenuItemString = MyMenuDefine.StationSetup_Known.ToString();

            i++;
            AppMenu[0].ChildMenu[i] = new AppMenuItem();
            AppMenu[0].ChildMenu[i].LargeIcon = AppResources.LoadIcon(IconType.StationResectionPoints);
            AppMenu[0].ChildMenu[i].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationResectionPoints;
            AppMenu[0].ChildMenu[i].ExecFunc = ResectionPoints;
            AppMenu[0].ChildMenu[i].CheckJobInfo = true;
            AppMenu[0].ChildMenu[i].MenuItemString = MyMenuDefine.StationSetup_ResectionPoints.ToString();

            i++;
            AppMenu[0].ChildMenu[i] = new AppMenuItem();
            AppMenu[0].ChildMenu[i].LargeIcon = AppResources.LoadIcon(IconType.StationBenchmark);
            AppMenu[0].ChildMenu[i].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationBenchmark;
            AppMenu[0].ChildMenu[i].ExecFunc = StationBenchmark;
            AppMenu[0].ChildMenu[i].CheckJobInfo = true;
            AppMenu[0].ChildMenu[i].MenuItemString = MyMenuDefine.StationSetup_Benchmark.ToString();

            i++;
            AppMenu[0].ChildMenu[i] = new AppMenuItem();
            AppMenu[0].ChildMenu[i].LargeIcon = AppResources.LoadIcon(IconType.StationKnownLine);
            AppMenu[0].ChildMenu[i].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationKnownLine;
            AppMenu[0].ChildMenu[i].ExecFunc = StationKnownLine;
            AppMenu[0].ChildMenu[i].CheckJobInfo = true;
            AppMenu[0].ChildMenu[i].MenuItemString = MyMenuDefine.StationSetup_KnownLine.ToString();

            i++;
            AppMenu[0].ChildMenu[i] = new AppMenuItem();
            AppMenu[0].ChildMenu[i].LargeIcon = AppResources.LoadIcon(IconType.StationBSCheck);
            AppMenu[0].ChildMenu[i].Title = ObveDex.Mobile.App.Properties.Resources.TitleStationBSCheck;
            AppMenu[0].ChildMenu[i].ExecFunc = StationBSCheck;
            AppMenu[0].ChildMenu[i].CheckJobInfo = true;
            AppMenu[0].ChildMenu[i].MenuItemString = MyMenuDefine.StationSetup_BSCheck.ToString();
        }

        /// <summary>
        /// Returns the station held in the shared data. Its contents depend on the last setup run,
        /// because StationSetupModule clears m_Data first.
        /// </summary>
        public Station Station
        {
            get { return m_Data.Station; }
        }

        private DialogResult StationKnown(object sender)
        {
            return StationSetupModule(StationSetupType.KnownPoint);
        }

        /// <summary>
        ///  器械点設置モジュール。
        /// </summary>
        /// <returns>OK：器械点設置完了／Cancel：そうでない時</returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history>
        private DialogResult StationSetupModule(StationSetupType type)
        {
            // The shared data is cleared before the release or debug path is chosen, so both paths
            // start from an empty state. Any earlier station in m_Data is discarded at this point.
            m_Data.Clear();

            //水平角モーター動作、再試行間隔見直し
            DebugPrmIO io = new DebugPrmIO();
            // Reads the stored debug parameters. StationSetupWay in them decides whether the real
            // page flow or the manual-coordinate form runs.
            io.Read();

            switch (io.StationSetupWay)
            {
                case DebugWay.Release:
                    return Release(type);
                case DebugWay.Debug:
                    return Debug();
            }
            // Any way value other than Release or Debug falls through to the normal page flow.
            return Release(type);
        }

        private DialogResult Release(StationSetupType type)
        {
            // The type and mask flag must be on m_Data before the page manager is built, because
            // its constructor reads StationSetupType to choose its first page. The static end flag
            // is reset next, so a confirmation given in an earlier run does not end this one.
            m_Data.StationSetupType = type;
            m_Data.IsMaskControlAndBMPoint = IsMaskControlAndBMPoint;

            //フラグの初期化
            m_EndModuleFlag = false;

            DialogResult result;
            using (StationSetupPageManage pageManage = new StationSetupPageManage(m_Data))
            {//器械高取得
                // The result of the page manager's dialog is passed straight back. The using block
                // disposes the form before returning.
                result = pageManage.ShowDialog();
            }
            return result;

        }

        /// <summary>
        /// デバッグ用
        /// </summary>
        /// <returns></returns>
        private DialogResult Debug()
        {
            // Cancel is kept if the form is closed any way other than OK. The requested setup type
            // is not used on this path.
            DialogResult result = DialogResult.Cancel;
            using (InputDebugManualCoordinateForm form = new InputDebugManualCoordinateForm())
            {
                form.InputManualCoordWay = InputDebugManualCoordinateForm.CoordWay.StationSetup;
                // The completion message is shown from the form's OK click, before ShowDialog
                // returns here.
                form.ClickOK += new EventHandler(form_ClickOK);

                result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    //穴埋め
                    TSRawData tmpRawData = new TSRawData();
                    // Builds a measurement record from the entered backsight angle plus fixed
                    // values for the remaining fields, so SetStationData and the database insert
                    // receive a complete record.
                    tmpRawData.SetData(form.BSAngle, (Angle)(Math.PI / 2.0), 10, 0, DateTime.UtcNow);
                    tmpRawData.SetPressure(1013);
                    tmpRawData.SetPrismConst(0);
                    tmpRawData.SetTemperature(20);
                    tmpRawData.SetPPM(0);
                    tmpRawData.SetDeltaF1F2(0);

                    //器械点設置
                    StationSetupTools tools = new StationSetupTools(m_Data);


                    // Although the form returned OK, the module reports Cancel if the station data
                    // cannot be set. In that case nothing is written to the database.
                    if (!tools.SetStationData(null, tmpRawData, form.BSAngle, form.SurveyCoordinate, form.InstrumentHeight, string.Empty))
                    {
                        return DialogResult.Cancel;
                    }

                    //既知点観測としてデータベースに登録する
                    try
                    {
                        // A DCException from the insert is shown to the user, and the method still
                        // returns the form's OK result.
                        StationControl.AddToDBKnownStation(m_Data.DataCenter,
                                                m_Data.Station, tmpRawData,form.BSAngle);
                    }
                    catch (DCException ex)
                    {
                        MesBox.Show(ex.Message, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            return result;

        }

        private void form_ClickOK(object sender, EventArgs e)
        {
            try
            {
                // Shows the completion message in a MesBoxTimerForm created with 1000 as its last
                // argument. Any exception is reported through ExceptionMessage and not passed on
                // to the form's click handling.
                MesBoxTimerForm mesTimerForm = new MesBoxTimerForm(Properties.Resources.Mes_Completed, string.Empty, 1000);
                mesTimerForm.ShowDialog();
            }
            catch (Exception ce)
            {
                ExceptionMessage.Show(ce);
            }
        }

        private DialogResult ResectionPoints(object sender)
        {
            return StationSetupModule(StationSetupType.ResectionPoints);
        }

        /// <summary>
        /// H点の設置
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult StationBenchmark(object sender)
        {
            //器械点設置済みでないときはエラー
            if (m_Data.Station.SetupDone == false)
            {
                // The benchmark flow needs an existing station. This check reads m_Data.Station
                // before StationSetupModule clears it.
                MesBox.Show(Properties.Resources.WarMes_StationSetup, System.Windows.Forms.MessageBoxIcon.Warning);
                return DialogResult.Cancel;
            }

            return StationSetupModule(StationSetupType.Benchmark);
        }

        /// <summary>
        /// 既知線分上の設置(器械設置方法見直し(既知線分上の器械点設置を追加))
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult StationKnownLine(object sender)
        {
            // The known-line menu entry maps to setup type X.
            return StationSetupModule(StationSetupType.X);
        }

        /// <summary>
        /// 後視点チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        /// <created>2016/11/28
        /// </created>
        private DialogResult StationBSCheck(object sender)
        {
            //器械点設置済みでないときはエラー
            if (m_Data.Station.SetupDone == false)
            {
                // Like the benchmark entry, the backsight check is refused until m_Data.Station
                // reports that setup is done.
                MesBox.Show(Properties.Resources.WarMes_StationSetup, System.Windows.Forms.MessageBoxIcon.Warning);
                return DialogResult.Cancel;
            }

            //直前の器械点
            Station station = StationControl.GetLastStation(m_Data.DataCenter);
            // The station is fetched from the database. No previous station gives the same warning
            // as a station that was never set up.
            if (station != null)
            {
                //基本データの場合、BSチェック不可
                if (station.SetupWay == SetupWay.BaseXYZ)
                {
                    // A station whose SetupWay is BaseXYZ cannot be backsight-checked, and it gets
                    // its own warning.
                    MesBox.Show(Properties.Resources.WarMes_BSCheckOtherBaseXYZ, System.Windows.Forms.MessageBoxIcon.Warning);
                    return DialogResult.Cancel;
                }
                // Unlike the other entries, this path does not clear m_Data, so the check form
                // works on the data left by the last setup.
                m_Data.StationSetupType = StationSetupType.BSCheck;

                return BSCheckModule();

            }
            else
            {
                MesBox.Show(Properties.Resources.WarMes_StationSetup, System.Windows.Forms.MessageBoxIcon.Warning);
                return DialogResult.Cancel;
            }
        }

        private DialogResult BSCheckModule()
        {
            // Returns the backsight check form's result. AskUseInstrumentCoordinate also calls
            // this and ignores the value.
            using (BackSightCheckForm form = new BackSightCheckForm(m_Data))
            {
                return form.ShowDialog();
            }
        }

        private DialogResult StationQuick(object sender)
        {
            return StationSetupModule(StationSetupType.Quick);
        }

        private DialogResult StationBaseXYZ(object sender)
        {
            return StationSetupModule(StationSetupType.BaseXYZ);
        }

        /// <summary>
        /// 器械点座標、後視座標のオフセット計算
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public static bool RoadOffset(ref SurveyCoordinate coord)
        {
            // Each call creates a new StationSetupCallback. Its event is static, so the handler
            // registered through any instance is used, and the method returns false when none is
            // registered.
            StationSetupCallback cb = new StationSetupCallback();
            return cb.RoadOffset(ref coord);
        }

        public bool CoordCheckDone
        {
            // Write-only; the value is read back only inside CheckStationSetup.
            set { m_CoordCheckDone = value; }
        }

        public bool StationSetupModule(bool mode)
        {
            // Built with the DataCenter only, so the submenu receives a null StationSetup.
            AppInstanceData ad = new AppInstanceData(m_Data.DataCenter);
            // The mode is stored before the submenu opens, because Release copies it into m_Data
            // for each setup flow started from the menu.
            IsMaskControlAndBMPoint = mode;

            
            //器械点設置メニューの表示・非表示分岐
            for ( int j =0 ; j< AppMenu[0].ChildMenu.Length ; j++ ) 	
            { 
                // Only the known-line item depends on the database. It is matched by title, so
                // renaming the resource breaks the match. Without a database connection it keeps
                // its state.
                if (AppMenu[0].ChildMenu[j].Title == Properties.Resources.TitleStationKnownLine
                    && m_Data.DataCenter.DBConnection != null) 
                { 
                    // The known-line entry is enabled only when the database returns a null or
                    // empty XML path. Any non-empty path disables it.
                    string xmlPath = m_Data.DataCenter.DBConnection.GetXmlPathFromDB();
                    AppMenu[0].ChildMenu[j].Enable = (string.IsNullOrEmpty(xmlPath) ? true : false);
                    break; 
                } 
            }

            
            // True is returned only when three things hold: the submenu closed with OK, the end
            // flag was not raised during the session, and the data center's current station
            // reports setup done. Every other outcome returns false.
            if (DialogResult.OK == AppMenu[0].ShowSubMenu(ad))
            {
                // Raised by AskEndModule when the user confirmed ending the module during this
                // session.
                if (m_EndModuleFlag)
                {
                    return false;
                }
                else if (m_Data.DataCenter.CurrentStation.SetupDone)
                {
                    // A completed setup is recorded so CheckStationSetup can see it later.
                    m_CoordCheckDone = true;
                    return true;
                }

                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// 器械点設置モジュール起動関数
        /// </summary>
        /// <returns></returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history>
        public bool StationSetupModule()
        {            
            // Opens the setup menu with mode false.
            return this.StationSetupModule(false);
        }

        /// <summary>
        /// Private flag that carries the mode from StationSetupModule(bool) to Release, where it is
        /// copied into m_Data for each run.
        /// </summary>
        private bool IsMaskControlAndBMPoint
        {
            get;
            set;
        }
        /// <summary>
        /// 器械点設置済みかどうかチェックし、設置されていない場合は器械点設置モジュールへ移動します
        /// </summary>
        /// <returns>"true：器械点設置済み"</returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public bool CheckStationSetup()
        {
            // Two-dimensional check, so a missing Z never reopens setup.
            return CheckStationSetup(Dimention.Dimention_2D);
        }

        /// <summary>
        /// 器械点設置済みかどうかチェックし、設置されていない場合は器械点設置モジュールへ移動します
        /// </summary>
        /// <param name="dimention">次モジュールの要求次元</param>
        /// <returns>器械点設置済み：true</returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public bool CheckStationSetup(Dimention dimention ,bool mode )
        {
            //器械点設置を判定
            if (!CheckStationSetupDone())
            {
                // CheckStationSetupDone has already shown its warning. The caller receives the
                // result of the setup menu instead of true or false from the check.
                return StationSetupModule(mode);
            }

            //3次元入力が必要な場合、器械点設置を促す
            if (dimention == Dimention.Dimention_3D)
            {
                //座標は存在しない場合 次元をチェック
                if (m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty)
                {
                    // A 3D request with an empty Z shows a dimension warning and reopens setup,
                    // even though a 2D station is already set up.
                    MesBox.Show(Properties.Resources.WarMes_Dimention, MessageBoxIcon.Warning);
                    return StationSetupModule(mode);
                }
            }

            // Reached only when the station is set up and, for 3D, has a Z value. The expression
            // evaluates to true.
            return m_CoordCheckDone || true;
        }

        /// <summary>
        /// 器械点設置済みかどうかチェックし、設置されていない場合は器械点設置モジュールへ移動します
        /// </summary>
        /// <param name="dimention">次モジュールの要求次元</param>
        /// <returns>器械点設置済み：true</returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public bool CheckStationSetup(Dimention dimention)
        {
            // Defaults to mode false.
            return CheckStationSetup(dimention, false);
        }
        /// <summary>
        /// 器械点設置済みかどうかを判定
        /// </summary>
        /// <returns>器械点設置済み：true</returns>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        private bool CheckStationSetupDone()
        {
            //器械点設置済みでないときはエラー
            if (!m_Data.DataCenter.CurrentStation.SetupDone)
            {
                // Showing the warning here means every path through CheckStationSetup that reopens
                // setup tells the user why first.
                MesBox.Show(Properties.Resources.WarMes_StationSetup, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 器械座標の値を使用するかどうかを判定
        /// </summary>
        /// <returns>器械座標の値を使用する：true / 使用しない：false</returns>
        private bool AskUseInstrumentCoordinate()
        {
            // The form gets the shared data. OK means the stored instrument coordinate is used;
            // any other result means it is not.
            using (AskUseInstCoordForm f = new AskUseInstCoordForm(m_Data))
            {
                bool uic = false;
                if (DialogResult.OK == f.ShowDialog())
                {
                    uic = true;

                    // The backsight check runs only after OK and only when the form asks for it.
                    // Its result does not change the returned value.
                    if (f.BSCheck)
                    {
                        //後視点チェック
                        BSCheckModule();
                    }
                }

                return uic;
            }
        }

        public bool CheckStationSetupModule(bool mode)
        {
            // The instrument info form is shown first. The setup menu opens only if that form
            // returns OK; otherwise the method returns false.
            using (InstInfoForm InstInfoForm = new InstInfoForm(m_Data))
            {
                if (DialogResult.OK == InstInfoForm.ShowDialog())
                {//モジュール入口。器械高を取ってくる
                    return StationSetupModule(mode);
                }
                return false;
            }
        }

        public bool CheckStationSetupModule()
        {
            // Defaults to mode false.
            return CheckStationSetupModule(false);
        }

        /// <summary>
        /// モジュール終了前に呼び出されるｺｰﾙﾊﾞｯｸ
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static bool AskEndModule()
        {
            // Static so forms outside this class can call it. Answering Yes raises the shared end
            // flag and returns true; any other answer leaves the flag unchanged.
            if (DialogResult.Yes == MesBox.Show(Properties.Resources.Mes_EndStationSetup
                                                , MessageBoxIcon.Question))
            {
                m_EndModuleFlag = true;                            
                return true;
            }
            return false;
        }

        /// <summary>
        /// レイヤー名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string LayerName
        {
            // Fixed layer name, returned unchanged on every call.
            get { return "StationSetUpLayer"; }
        }

        /// <summary>
        /// 子杭のレジストリキー名取得処理
        /// </summary>
        /// <param name="keyName">"レジストリキー"</param>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        private static string GetRegKey(string keyName)
        {
            // Joins the module root and the key with the platform separator. For example,
            // "Instrument" gives StationSetup\Instrument on Windows.
            return System.IO.Path.Combine(m_Root, keyName);
        }

        /// <summary>
        /// 器械設置値を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackInstrument
        {
            // The Stack* names below all go through GetRegKey, so each one sits under the
            // StationSetup root.
            get { return GetRegKey("Instrument"); }
        }

        /// <summary>
        /// 前方交会法で求めたBS方位角を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackBSAngle
        {
            get { return GetRegKey("BSAngle"); }
        }

        internal static string StackBSCoord
        {
            get { return GetRegKey("BSCoord"); }
        }

        /// <summary>
        /// H点座標を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackCoordBenchimark
        {
            get { return GetRegKey("CoordBenchimark"); }
        }

        /// <summary>
        /// 後方交会法計算に使用した座標を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackCoordResection
        {
            get { return GetRegKey("CoordResection"); }
        }

        /// <summary>
        /// 標定座標X1を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackCoordRX1
        {
            get { return GetRegKey("CoordX1"); }
        }

        /// <summary>
        /// 標定座標X2を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackCoordRX2
        {
            get { return GetRegKey("CoordX2"); }
        }

        /// <summary>
        /// 水平角を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackHAAngle
        {
            get { return GetRegKey("HAAngle"); }
        }

        /// <summary>
        /// 方位角を記憶しているスタック名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string StackAZAngle
        {
            get { return GetRegKey("AZAngle"); }
        }

        /// <summary>
        /// レジストリのルートキー名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegRoot
        {
            // Adds one more level above the module root, giving App\StationSetup on Windows.
            get { return System.IO.Path.Combine("App", m_Root); }
        }

        /// <summary>
        /// GNSSアダプタと接続した器械座標取得方法
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegWay
        {
            // The Reg* names from here on are returned as they are and are not combined with a
            // root.
            get { return "Way"; }
        }

        /// <summary>
        /// ３次元／２次元のどちらかが入っているレジストリキー
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegDimention
        {
            get { return "Dimention"; }
        }

        /// <summary>
        /// H点の設置方法が入っているレジストリキー
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegBenchMarkWay
        {
            get { return "BenchMarkWay"; }
        }

        /// <summary>
        /// 器械高を計算した方法
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegCalcInstHeight
        {
            get { return "CalcInstHeight"; }
        }

        /// <summary>
        /// 簡易設置の移動式器械名
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        internal static string RegQuickInstName
        {
            get { return "QuickInstName"; }
        }

        #region 変数宣言
        /// <summary>
        /// フォームだけモジュール外に記述するので staticに焼き付け
        /// </summary>
        private static bool m_EndModuleFlag = false;

        /// <summary>
        /// カレントレジストリフォルダ
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        private static string m_Root = "StationSetup";
        #endregion
    }

    /// <summary>
    /// StationSetupのコールバック等 クラス
    /// </summary>
    /// <created>
    /// </created>
    /// <history>
    /// </history> 
    public class StationSetupCallback
    {
        /// <summary>
        /// 偏心オフセット取得コールバック関数
        /// </summary>
        /// <param name="coord">"偏心オフセット取得を行いたい座標"</param> 
        /// <returns>"偏心完了／未完了"</returns>  
        public delegate bool RoadOffsetEventHandler(ref SurveyCoordinate coord);

        #region 偏心オフセット関連
        /// <summary>
        /// コールバック関数登録用
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        static event RoadOffsetEventHandler OnRoadOffset;

        /// <summary>
        /// 偏心オフセット取得コールバック関数を登録する
        /// </summary>
        /// <param name="callbackFunc">"偏心オフセット取得コールバック関数"</param>  
        /// <created>
        /// </created>
        /// <history>
        /// 2007/11/27 コールバック関数を追加
        /// </history>
        public void SetCallBackFunction(RoadOffsetEventHandler callbackFunc)
        {
            //イベントの登録
            if (null == OnRoadOffset)
            {
                // Only the first registration takes effect. A later call, even with a different
                // handler, is ignored while one is registered.
                OnRoadOffset += callbackFunc;
            }
        }

        /// <summary>
        /// 偏心オフセット取得コールバック関数呼び出し
        /// </summary>
        /// <param name="coord">"偏心オフセット取得を行いたい座標"</param> 
        /// <returns>"偏心完了／未完了"</returns>    
        public bool RoadOffset(ref SurveyCoordinate coord)
        {
            // With no handler registered the coordinate is left untouched and the result is false.
            if (null != OnRoadOffset)
            {
                // The handler receives the coordinate by reference, so it can replace it in the
                // caller, and its bool result is returned unchanged.
                return OnRoadOffset(ref coord);
            }

            return false;
        }
        #endregion
    }



    /// <summary>
    /// ResourceManagerをまとめたクラス。
    /// </summary>
    /// <created>
    /// </created>
    /// <history>
    /// </history> 
    internal class StationResources
    {
        /// <summary>
        /// アイコンの種類指定列挙型。
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public enum IconType
        {
            /// <summary>
            /// 器械種類：ＴＰＳ２自動視準
            /// </summary>
            TPS2,
            /// <summary>
            /// 器械種類：ＧＳ
            /// </summary>
            GS,
            /// <summary>
            /// 既知点
            /// </summary>
            Known_Points,
            /// <summary>
            /// 残存片
            /// </summary>
            Backsight,
            /// <summary>
            /// 点の作成済み
            /// </summary>
            Point_Is_Pro,
            /// <summary>
            /// 点の作成済み(2007)
            /// </summary>
            Point_Is_Pro_2007,
            /// <summary>
            /// 点の削除
            /// </summary>
            Point_Del,
            /// <summary>
            /// 点の削除(2007)
            /// </summary>
            Point_Del_2007,
            /// <summary>
            /// 既知点観測
            /// </summary>
            Known_PO,
            /// <summary>
            /// 後視方位角
            /// </summary>
            Bsazimuth,
            /// <summary>
            /// 標高
            /// </summary>
            Altitude,
            /// <summary>
            /// 標高(2007)
            /// </summary>
            Altitude_2007,
            /// <summary>
            /// 距離の測定単位
            /// </summary>
            Measure_Dist
        }

        /// <summary>
        /// アイコンを読み込む(リソース＋サイズ指定)
        /// </summary>
        /// <param name="type">"タイプ(小、大)"</param>
        /// <retruns>"アイコン"</retruns>
        /// <created>
        /// </created>
        /// <history>
        /// </history>
        public static System.Drawing.Icon LoadIcon(IconType type)
        {
            return null;
        }
    }
}
