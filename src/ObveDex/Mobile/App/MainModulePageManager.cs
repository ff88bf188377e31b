/*
 * Builds and hosts the main-module page set. The constructor creates the designer components (TS
 * control, road and development CAD, data center), shows the hardware status bar and then builds
 * the menu. The menu lives in m_Data.RootModule as a jagged array of categories. Each
 * SetMainMenu_* call writes at m_CategoryIndex and then advances it, so the order of the calls
 * decides where each category sits. Once the categories exist, every module gets a GetRootModule
 * delegate and its OnInitialModule call, the job data center is checked, TS correction settings
 * are aligned with the stored parameters and the basic measure page is added. CAD events raised by
 * the coordinate list are routed to the road CAD control, and failures are shown through
 * ExceptionMessage rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

#region BackCompatibleDirective
#endregion

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// メインモジュール画面のページマネージャです。
    /// </summary>
    internal sealed class MainModulePageManager : BaseFormNextPrev
    {
        /// <summary>
        /// 基本計測位置設定画面
        /// </summary>
        private BasicMeasureForm m_MeasureForm;

        /// <summary>
        /// アプリケーションデータクラスのインスタンスを返します。
        /// </summary>
        private AppMainData m_Data = new AppMainData();

        /// <summary>
        /// 経路カテゴリ配列のインデックスを保持する
        /// </summary>
        private int m_CategoryIndex = 0;

        /// <summary>
        /// ハードキー表示ページ
        /// </summary>
        private HardStatusBarForm m_HardStatusBarForm;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private IContainer components;

        /// <summary>
        /// TS制御
        /// </summary>
        private TSControl tsControl;

        /// <summary>
        /// 道路Cadコンポーネント
        /// </summary>
        private RoadCadComponent roadCadComponent;

        /// <summary>
        /// データセンタコンポーネント
        /// </summary>
        private DataCenterComponent dataCenterComponent;

        /// <summary>
        /// 展開図Cadコンポーネント
        /// </summary>
        private DevelopmentCadComponent developmentCadComponent;


        /// <summary>
        /// メインメニュー作成処理
        /// </summary>
        private void Initalize_MainMenu()
        {
            // メインモジュール管理イベントにファンクション登録
            CreateRootModuleInstance();

            // 標準座標系取得処理
            if (!JobManagerTool.JobReturnManager(m_Data.DataCenter))
            {
                // データセンタにグローバル座標系／ローカル座標系系でない座標系が
                // 設定されている　又は　観測データにｶﾚﾝﾄ以外で座標系でない予定が
                // 設定されている場合はデータセンタをクリアする。
                JobManager.Clear(dataCenterComponent.DataCenter);

                // トップ画面で使用しているデータセンタと現座標系情報をクリアする
                JobInfoPrmIO.WriteCurrentJobKey();
            }

            // 自動補正の初期値が異なるので整合させておく
            InitializeTSCorrInfo();

            // The guard means the measure page is built and added only once. It relies on
            // m_Data.RootModule and m_Data.StationSetup, which CreateRootModuleInstance has
            // already filled, so moving this block above that call would pass nulls into
            // ScanMenuItems and BasicMeasureForm.
            if (m_MeasureForm == null)
            {
                //マイメニュー用メソッド呼び出し
                MyMenuTool.ScanMenuItems(m_Data.RootModule);

                // 基本計測位置設定画面生成
                m_MeasureForm = new BasicMeasureForm(
                    dataCenterComponent.DataCenter,
                    m_Data.StationSetup,
                    m_Data.MoveToThe_MainOrMyMenu);

                // ページ追加
                Add(m_MeasureForm);
            }

            // インスタンスを生成した時、一回だけ呼び出す。
            m_Data.NewMainMenuForm();

            // The main menu's starting tab is stored in the registry under ActivePage: 1 when
            // MyMenu is enabled, otherwise 0.
            int tabIndex = (MyMenuXML.EnableMyMenu == true) ? 1 : 0;
            RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "ActivePage", tabIndex);

            // 開始ページへ移動
            MoveToTheStartPage(0);
        }

        /// <summary>
        /// 自動補正用セッティングの整合処理
        /// </summary>
        private void InitializeTSCorrInfo()
        {
            // Laser pointer, plummet and Lumiguide are set to fixed values here; unlike the
            // settings below, they are not read from a parameter file.
            tsControl.LaserPointer = TSControl.HardwareSwitch.ON;
            tsControl.LaserPlummet
                = TSControl.LaserPlummetSwitch.NoBlink;
            tsControl.Lumiguide = TSControl.LumiguideSwitch.OFF;

            // Ｖ０方向の整合に他観測のセッティングを使っているので
            // セッティングファイルより取得して自動補正の物と整合させる
            AnglePrmIO sAngPrmIO = new AnglePrmIO();
            // Read fills the parameter object from its settings source, and the vertical-angle
            // zero direction is copied from it into the TS control.
            sAngPrmIO.Read();
            tsControl.VA0Direction = sAngPrmIO.V0Direction;

            // 自動補正用セッティングも整合してやる
            CorrectionPrmIO sCorrPrmIO = new CorrectionPrmIO();
            // The stored correction parameters supply both boolean switches and the pressure and
            // temperature values applied below.
            sCorrPrmIO.Read();

            // 通信経路で補正保存版を叩く場合　sCorrPrmIO.Readのままの値で良い
            // 計測処理で補正系を使用する時だけ通信で補正を叩けば良い
            if (!sCorrPrmIO.CorrectionMeteorological)
            {
                // A false meteorological flag maps to CorrectionValue.Off and a true one to
                // CorrectionValue.Correction. No other values are produced.
                tsControl.CorrectionMeteorological
                    = CorrectionValue.Off;
            }
            else
            {
                tsControl.CorrectionMeteorological
                    = CorrectionValue.Correction;
            }

            // Axis correction follows the same boolean-to-CorrectionValue mapping as the
            // meteorological flag above.
            if (!sCorrPrmIO.CorrectionAxis)
            {
                tsControl.CorrectionAxis
                    = CorrectionValue.Off;
            }
            else
            {
                tsControl.CorrectionAxis
                    = CorrectionValue.Correction;
            }

            // Pressure is assigned only when the stored value differs from the TS control's
            // current one, so equal values leave the property untouched.
            if (sCorrPrmIO.Pressure != tsControl.Pressure)
            {
                tsControl.Pressure = sCorrPrmIO.Pressure;
            }

            // Temperature uses the same compare-then-assign rule as pressure.
            if (sCorrPrmIO.Temperature != tsControl.Temperature)
            {
                tsControl.Temperature = sCorrPrmIO.Temperature;
            }
        }

        /// <summary>
        /// メインメニュー測量用メニュー作成
        /// </summary>
        private void SetMainMenu_Survey()
        {
            // The survey category depends on the package checks in order. Basic-only or
            // Tsuikai-plus-basic is tested first, then form-control-only, then
            // form-control-plus-basic. If none match, no category is written and m_CategoryIndex
            // does not advance, so the following categories move up one slot and the last slot
            // stays null.
            if (IsBasicOnly || IsTsuikaiAndBasic)
            {
                // The array length must equal the number of entries written below. With Tsuikai
                // that is XSection, Tsuikai, Slope, Remote, Offset and AsBuilt, which is 6;
                // without Tsuikai it is 5.
                int length = (AppPackageTool.CheckPackageTsuikai()) ? 6 : 5;

                int rootModuleIndex = 0;
                m_Data.RootModule[m_CategoryIndex] = new RootModule[length];
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyXSection();
                if (AppPackageTool.CheckPackageTsuikai())
                {
                    m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyTsuikai();
                }
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveySlope();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyRemote();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyOffset();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyAsBuilt();
                m_CategoryIndex++;
            }
            else if (IsFormControlOnly)
            {
                int length = 1;

                int rootModuleIndex = 0;
                m_Data.RootModule[m_CategoryIndex] = new RootModule[length];
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyFormCtrl();
                m_CategoryIndex++;
            }
            else if (IsFormControlAndBasic)
            {
                // The form-control entry comes first, so the length is one more than in the basic
                // branch: 7 with Tsuikai and 6 without.
                int length = (AppPackageTool.CheckPackageTsuikai()) ? 7 : 6;

                int rootModuleIndex = 0;
                m_Data.RootModule[m_CategoryIndex] = new RootModule[length];
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyFormCtrl();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyXSection();
                if (AppPackageTool.CheckPackageTsuikai())
                {
                    m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyTsuikai();
                }
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveySlope();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyRemote();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyOffset();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new SurveyAsBuilt();
                m_CategoryIndex++;
            }
        }

        /// <summary>
        /// メインメニュー杭打ち用メニュー作成
        /// </summary>
        private void SetMainMenu_Stakeout()
        {
            // With the road package, BatterRail and StakeoutRoad are written ahead of the five
            // common stakeout entries, giving 2 + 5 = 7; without it the length is 5.
            int length = (AppPackageTool.CheckPackageRoad()) ? 7 : 5;

            int rootModuleIndex = 0;
            m_Data.RootModule[m_CategoryIndex] = new RootModule[length];
            if (AppPackageTool.CheckPackageRoad())
            {
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new BatterRail();
                m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutRoad();
            }
            m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutCoord();
            m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutAngleDist();
            m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutDivision();
            m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutOffset();
            m_Data.RootModule[m_CategoryIndex][rootModuleIndex++] = new StakeoutCorner();
            m_CategoryIndex++;
        }

        /// <summary>
        /// スクリーン移動処理
        /// </summary>
        private void form_Move(object sender, EventArgs e)
        {
            // The hardware status bar is kept positioned against this form.
            Load_Move(sender, e);
        }

        /// <summary>
        /// フォームアクティブ化時の処理
        /// </summary>
        private void form_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// フォームクローズ処理
        /// </summary>
        private void form_Closed(object sender, EventArgs e)
        {
            // Closing this form hides the shared status bar but does not dispose it.
            m_HardStatusBarForm.Visible = false;
        }

        /// <summary>
        /// メインモジュール画面のページマネージャを初期化します。
        /// </summary>
        /// <remarks>
        /// 以下の処理を行います。
        /// 　フォームの初期化を行います。
        /// 　ステータスバーを基本ページに切り替えます。
        /// 　メインメニューを作成します。
        /// </remarks>
        public MainModulePageManager()
        {
            // Every failure during construction is shown to the user and swallowed, so the
            // constructor still returns an instance even when menu building fails part way.
            try
            {
                // Creates tsControl and the CAD and data-center components. Everything later in
                // the constructor dereferences them, so this call must come first.
                InitializeComponent();

                // Sets the default help file through the static BaseForm.HelpDefault.
                BaseForm.HelpDefault = Resources.HelpFileName;

                // カーソルを「待機カーソル」に変更する
                Cursor.Current = Cursors.WaitCursor;
                
                // ステータスバー作成
                CreateStatusBar();

                // メインメニュー作成処理
                Initalize_MainMenu();
            }
            catch (Exception ex)
            {
                // カーソルを「デフォルトのカーソル」に変更する
                Cursor.Current = Cursors.Default;
                // The wait cursor is reset in both the catch and the finally, so the default
                // cursor is restored on every path.
                ExceptionMessage.Show(ex);
            }
            finally
            {
                // カーソルを「デフォルトのカーソル」に変更する
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// のぼり機能として"測量・杭打ち"のいずれも持たない場合はtrueを返す
        /// </summary>
        private bool IsBasicOnly
        {
            get
            {
                // True only when GetApricationFromPackage returns exactly 1 for the current
                // package.
                if (AppPackageTool.GetApricationFromPackage(m_Data.Package)
                    == 1u)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// のぼり機能として"基本＋Tsuikai"の場合はtrueを返す
        /// </summary>
        private bool IsTsuikaiAndBasic
        {
            get
            {
                // True only when the application value is exactly 5.
                if (AppPackageTool.GetApricationFromPackage(m_Data.Package)
                    == 5u)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// のぼり機能として"出来形計測のみ"の場合はtrueを返す
        /// </summary>
        private bool IsFormControlOnly
        {
            get
            {
                // True only when the application value is exactly 2.
                if(AppPackageTool.GetApricationFromPackage(m_Data.Package)
                    == 2u)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// のぼり機能として"出来形計測＋基本"の場合はtrueを返す
        /// </summary>
        private bool IsFormControlAndBasic
        {
            get
            {
                // Unlike the properties above, this one tests the raw Package bits directly. For
                // example, Package 3 has both bit 1 and bit 2 set and returns true, while Package
                // 1 returns false.
                if((m_Data.Package & 1u) != 0)
                {
                    if((m_Data.Package & 2u) != 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// のぼり機能として"出来形計測&杭打ち&測量"の場合はtrueを返す
        /// </summary>
        private bool IsIsTsuikaiAndFormControlAndBasic
        {
            get
            {
                // True only when bits 1, 2 and 4 are all set. For example, Package 7 returns true
                // and Package 3 returns false.
                if ((m_Data.Package & 1u) != 0
                    && (m_Data.Package & 2u) != 0
                    && (m_Data.Package & 4u) != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// ステータスバー作成
        /// </summary>
        private void CreateStatusBar()
        {
            // In the designer the status bar is never created, so m_HardStatusBarForm stays null.
            if(DesignSupport.IsDesignMode)
            {
                return;
            }
            if (m_HardStatusBarForm == null)
            {
                // The status bar comes from BaseHardStatusBarForm.GetInstance and is shown at
                // once, then placed relative to this form.
                m_HardStatusBarForm = BaseHardStatusBarForm.GetInstance();
                m_HardStatusBarForm.Show();
                m_HardStatusBarForm.SetLocation(this);
            }
        }

        /// <summary>
        /// メインメニュー、モジュールデータを作成
        /// </summary>
        private void CreateRootModuleInstance()
        {
            // Package and DataCenter must be set before the menu is built, because the Is*
            // properties read m_Data.Package and Initalize_MainMenu later passes m_Data.DataCenter
            // to JobReturnManager.
            m_Data.Package = AppPackageTool.Package;
            m_Data.DataCenter = dataCenterComponent.DataCenter;

            // Cadにデリゲートをセットする。
            dataCenterComponent.DataCenter.CoordinateControlList
                .CadControl = roadCadComponent.RoadCadControl;

            // 座標値管理クラスにCad関連のイベントデリゲートをセットする
            dataCenterComponent.DataCenter.CoordinateControlList.
                OnCreateCadLayer += OnCreateCadLayer;
            // Drawing and deletion requests from the coordinate list are routed to the handlers
            // below, which forward them to the road CAD control.
            dataCenterComponent.DataCenter.CoordinateControlList.
                OnDrawCadControl += OnDrawCoordinate;
            dataCenterComponent.DataCenter.CoordinateControlList.
                OnDeleteCoordinate += OnDeleteCoordinate;

            // 道路ライセンス(のぼり1ライセンス)がないときは５カテゴリ
            // あるときは６カテゴリ
            if (!AppPackageTool.CheckPackage(AppPackage.Basic))
            {
                // Five category slots are used when the Basic package check fails. The COGO
                // category is left out and Utility and StationSetup move up one position.
                m_Data.RootModule = new RootModule[5][];

                // Job must be built first: SetMainMenu_StationSetup writes into
                // m_Data.RootModule[0][0] and expects that entry to be the job menu.
                SetMainMenu_Job();
                SetMainMenu_Survey();
                SetMainMenu_Stakeout();
                SetMainMenu_Utility();
                SetMainMenu_StationSetup();
            }
            else
            {
                // Six slots are used when the Basic package is present, with COGO placed between
                // Stakeout and Utility.
                m_Data.RootModule = new RootModule[6][];

                SetMainMenu_Job();
                SetMainMenu_Survey();
                SetMainMenu_Stakeout();
                SetMainMenu_Cogo();
                SetMainMenu_Utility();
                SetMainMenu_StationSetup();
            }

            // Delegates are assigned before OnInitialModule runs, so every module can already
            // reach the full menu array from that hook.
            SetRootModule();
            LoadOnInitialModule();
        }


        /// <summary> ジョブメニューを作成 </summary>
        private void SetMainMenu_Job()
        {
            // Each single-entry category follows the same pattern: allocate a one-element array at
            // the current index, fill it, then advance the index.
            m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
            m_Data.RootModule[m_CategoryIndex][0] = new MainMenu_Job();
            m_CategoryIndex++;
        }

        /// <summary> コゴメニューを作成 </summary>
        private void SetMainMenu_Cogo()
        {
            m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
            m_Data.RootModule[m_CategoryIndex][0] = new Cogo();
            m_CategoryIndex++;
        }

        /// <summary> その他設定　メニューを作成 </summary>
        private void SetMainMenu_Utility()
        {
            m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
            // The settings menu is built with the auto-focus value from the TS control's
            // instrument information, so tsControl must already exist.
            m_Data.RootModule[m_CategoryIndex][0] =
                new MainMemu_Settings(tsControl.InstInformation.AutoFocus);
            m_CategoryIndex++;
        }


        /// <summary> 器械点設定 </summary>
        private void SetMainMenu_StationSetup()
        {
            m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
            m_Data.RootModule[m_CategoryIndex][0] =
                new StationSetup(dataCenterComponent.DataCenter);
            // The StationSetup instance is kept in m_Data so that funcRoadOffset and
            // BasicMeasureForm can use it later.
            m_Data.StationSetup = (StationSetup)m_Data.RootModule[m_CategoryIndex][0];
            // The job menu at [0][0] receives the same StationSetup object through its Object
            // property.
            m_Data.RootModule[0][0].Object = (StationSetup)m_Data.RootModule[m_CategoryIndex][0];

            // funcRoadOffset is registered as the road-offset callback through a new
            // StationSetupCallback instance.
            StationSetupCallback stationSetupCallback = new StationSetupCallback();
            stationSetupCallback.SetCallBackFunction(funcRoadOffset);
        }

        bool funcRoadOffset(ref SurveyCoordinate coord)
        {
            // A new AppInstanceData is built from the current data center and station setup on
            // every call. Cogo.CalcRoadOffset then adjusts coord in place and its boolean result
            // is returned unchanged.
            AppInstanceData instance = new AppInstanceData(m_Data.DataCenter, m_Data.StationSetup);
            return Cogo.CalcRoadOffset(instance, ref coord);
        }

        /// <see cref="ObveDex.Mobile.App.RootModule.GetRootModule"/>
        private void SetRootModule()
        {
            // Null category slots and null entries are skipped. Such slots exist when a survey
            // branch writes nothing and leaves the last category unfilled.
            for (int i = 0; i < m_Data.RootModule.Length; i++)
            {
                if (m_Data.RootModule[i] != null)
                {
                    foreach (RootModule module in m_Data.RootModule[i])
                    {
                        if (module != null)
                        {
                            // The anonymous method captures this and reads m_Data.RootModule each
                            // time it is called, so a module always sees the array currently held
                            // in m_Data rather than a copy taken here.
                            module.GetRootModule =
                                delegate()
                                {
                                    return m_Data.RootModule;
                                };
                        }
                    }
                }
            }
        }

        /// <summary>各ページのInitialize後の処理をコールする</summary>
        /// <remarks></remarks>
        private void LoadOnInitialModule()
        {
            // Walks the same jagged array as SetRootModule and calls each non-null module's
            // OnInitialModule in category order, then in entry order.
            for (int i = 0; i < m_Data.RootModule.Length; i++)
            {
                if (m_Data.RootModule[i] != null)
                {
                    foreach (RootModule module in m_Data.RootModule[i])
                    {
                        if (module != null)
                        {
                            module.OnInitialModule();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// スクリーン移動処理
        /// </summary>
        private void Load_Move(object sender, EventArgs e)
        {
            try
            {
                // Any failure while repositioning the status bar is shown rather than thrown back
                // into the move event.
                m_HardStatusBarForm.SetLocation(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Cadレイヤー作成処理
        /// </summary>
        private void OnCreateCadLayer(object sender, EventArgs e)
        {
            try
            {
                bool newRoad = false;

                // The sender carries the new-road flag as a boxed bool. Any other sender type
                // leaves newRoad false and takes the plain reload path. A null sender makes
                // GetType throw, and that exception is shown by the catch below.
                Type type = sender.GetType();
                if(type == typeof(bool))
                {
                    newRoad = (bool)sender;
                }

                if(newRoad)
                {
                    // For a new road, the road CAD instance is replaced and its road data cleared
                    // before the coordinate layers and BGI are loaded again.
                    roadCadComponent.SetNewInstance();
                    // Roadごとの座標種削除のみ行う
                    roadCadComponent.RoadCadControl.ClearRoadData(dataCenterComponent.DataCenter);
                    // Road層を取得する
                    roadCadComponent.RoadCadControl.InitializeCoordinateLayer(dataCenterComponent.DataCenter);
                    // BGIを削除する
                    BgiDataTool.LoadBgiData(dataCenterComponent.DataCenter, roadCadComponent.RoadCadControl);
                    // The development-view CAD is also replaced and its layers cleared, so nothing
                    // from the previous road remains in either view.
                    developmentCadComponent.SetNewInstance();
                    developmentCadComponent.ClearLayer();
                    //「もと計画とりこみ」及び地図登録画面で表示した背景地図データをクリアする
                    MapSelectForm.Clear();
                    // The background map data held by MapSelectForm and MapAllForm is cleared too.
                    MapAllForm.Clear();
                }
                else
                {
                    // 層を取得する
                    roadCadComponent.RoadCadControl.InitializeCoordinateLayer(dataCenterComponent.DataCenter);
                    // BGI情報を取得、追加する
                    BgiDataTool.LoadBgiData(dataCenterComponent.DataCenter, roadCadComponent.RoadCadControl);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標値の描画を行う
        /// </summary>
        private CadEntity OnDrawCoordinate(object sender, CoordinateControlList.CadDrawEventArgs e)
        {
            try
            {
                // Returns the entity created by the road CAD control. On an exception the error is
                // shown and null is returned instead.
                return roadCadComponent.RoadCadControl.DrawCoordinate(sender, e);
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return null;
        }

        /// <summary>
        /// 座標値の削除を行う
        /// </summary>
        private void OnDeleteCoordinate(CadEntity entity)
        {
            try
            {
                // Deletes the entity through the road CAD control's DeleteEntityExceptUpdateScreen
                // method, with any exception shown instead of thrown.
                roadCadComponent.RoadCadControl.DeleteEntityExceptUpdateScreen(entity);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region 破棄処理
        /// <summary>
        /// 使用しているリソースを破棄する
        /// </summary>
        /// <param name="disposing">リソースを破棄する場合は true</param>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns tsControl, the CAD components and the data-center component,
                // because InitializeComponent constructs them with it. Disposing it therefore
                // disposes all of them.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(MainModulePageManager));
            this.tsControl = new TSControl(components);
            this.roadCadComponent = new RoadCadComponent(components);
            this.dataCenterComponent = new DataCenterComponent(components);
            this.developmentCadComponent = new DevelopmentCadComponent(components);
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            // MainModulePageManager
            // 
            this.tsControl.SynchronizationObject = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "MainModulePageManager";
            this.Closed += new System.EventHandler(this.form_Closed);
            this.Activated += new System.EventHandler(this.form_Activated);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
