/*
 * Adds the cross-section form-control and inspector-check entries to the app menu and runs each as
 * a modal page wizard. Either entry wraps the caller's AppInstanceData in a new FormCtrlData and
 * checks that a job road is selected and that the vertical-angle zero direction is Zenith. It then
 * resets that data, loads the default begin and end points and shows a FormCtrlPageManage over it.
 * FormCtrlData is the state every page is built with: measured and user coordinates, the selected
 * cross-section, and checks for point increment, measuring distance and station range.
 * FormCtrlPageManage creates each page on first request, caches it and starts at the cross-section
 * page; pages can reach each other through FormCtrlData.GetPageInstance once the manager has
 * registered itself on the data. The static string members supply registry paths and value names,
 * one of which CheckIncrementNumber reads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Communications;

#region FormCtrlData

namespace ObveDex.Mobile.App
{
    #region--- SurveyControlXSection()

    /// <summary>
    /// 工事基準点横断外形管理アプリケーション
    /// </summary>
    public class SurveyFormCtrl : RootModule
    {

        /// <summary>
        /// 
        /// </summary>
        public SurveyFormCtrl()
        {
            // Builds one top-level menu entry with two children; the parent gets an icon, title,
            // menu string and help topic but no ExecFunc, while each child binds one of the two
            // launch methods below.
            base.AppMenu = new AppMenuItem[1];

            base.AppMenu[0] = new AppMenuItem();
            base.AppMenu[0].LargeIcon   = AppResources.LoadIcon(IconType.SurveyFormCtrl);
            base.AppMenu[0].Title       = Resources.TitleSurveyFormCtrl;
            base.AppMenu[0].MenuItemString = MyMenuDefine.Survey_FormCtrl_Menu.ToString();
            base.AppMenu[0].HelpContents   = "surv_formctrl_init";

            // Child 0 starts cross-section control and child 1 the inspector check; both end in
            // SurveyFormMain and differ only in the FormCtrlXSectionType they pass.
            base.AppMenu[0].ChildMenu = new AppMenuItem[2];

            base.AppMenu[0].ChildMenu[0] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[0].LargeIcon  = AppResources.LoadIcon(IconType.SurveyFormCtrl);
            base.AppMenu[0].ChildMenu[0].Title      = Resources.TitleSurveyFormCtrl;
            base.AppMenu[0].ChildMenu[0].ExecFunc   = new AppMenuItem.ExecFunction(this.SurveyControlXSection);
            base.AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.Survey_FormCtrl.ToString();

            base.AppMenu[0].ChildMenu[1] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.SurveyInspectorCheck);
            base.AppMenu[0].ChildMenu[1].Title = Resources.TitleSurveyInspectorCheck;
            base.AppMenu[0].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.SurveyInspectorCheck);
            base.AppMenu[0].ChildMenu[1].MenuItemString = MyMenuDefine.Survey_InspectorCheck.ToString();
        }

        /// <summary>
        /// 横断外形管理メニューの実行
        /// </summary>
        /// <param name="sender">AppInstanceData</param>
        /// <returns>ダイアログの戻り値</returns>
        private DialogResult SurveyControlXSection(object sender)
        {
            // Cancel is the fallback result, returned when a check fails or any exception is
            // raised.
            DialogResult result = DialogResult.Cancel;
            try
            {
                // A sender that is not an AppInstanceData throws InvalidCastException here; the
                // catch below reports it and the method returns Cancel.
                AppInstanceData instance = (AppInstanceData)sender;
                // A fresh FormCtrlData is made for each launch, so no measurement state carries
                // over from an earlier run; only StationSetup is taken from the caller's instance.
                FormCtrlData data = new FormCtrlData(instance.DataCenter);
                data.StationSetup = instance.StationSetup;
                result = SurveyFormMain(data, RecordModuleData.FormCtrlXSectionType.Control);
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and not rethrown, so the menu framework always
                // gets a DialogResult back.
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        /// <summary>
        /// 外形管理の開始前チェックと実行
        /// </summary>
        /// <param name="data">FormCtrlData</param>
        /// <param name="type">横断の種類</param>
        /// <returns>ダイアログの戻り値</returns>
        private DialogResult SurveyFormMain(FormCtrlData data, RecordModuleData.FormCtrlXSectionType type)
        {
            // The two pre-checks run in order and short-circuit: the vertical-angle check, which
            // can open a settings dialog, runs only after a selected job road is confirmed. Either
            // failure yields Cancel.
            JobManagerTool jobManagerTool = new JobManagerTool(data.DataCenter);
            if (jobManagerTool.CheckSelected_JobRoad())
            {
                if (CheckVadirection(data))
                {
                    return FormCtrlModule(data, type);
                }
                return DialogResult.Cancel;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 鉛直角0方向のチェック
        /// </summary>
        /// <param name="data">FormCtrlData</param>
        /// <returns>true:使用可能</returns>
        private bool CheckVadirection(FormCtrlData data)
        {
            // Reads the stored angle parameters; any vertical zero direction other than Zenith
            // blocks the module.
            AnglePrmIO anglePrmIO = new AnglePrmIO();
            anglePrmIO.Read();
            if (anglePrmIO.V0Direction != AngleV0Direction.Zenith)
            {
                // When the direction is not Zenith the user is warned and the initial-parameter
                // dialog opens directly at its V0 direction page, so the setting can be changed
                // without leaving the menu.
                MesBox.Show(Resources.WarMes_Va0isAvairable, MessageBoxIcon.Warning);
                using (InitialPrmForm crtl = new InitialPrmForm(data.DataCenter.CurrentStation))
                {
                    crtl.ActivePages = InitialPrmForm.Pages.V0Direction;
                    crtl.ShowDialog();
                }
                // Parameters are read again after the dialog closes because the user may have
                // changed them there; the test below uses the fresh value.
                anglePrmIO.Read();
            }
            // Returns true only if the direction is Zenith now. Example: stored value not Zenith,
            // user switches it to Zenith in the dialog, result true; user closes the dialog
            // unchanged, result false.
            if (anglePrmIO.V0Direction != AngleV0Direction.Zenith)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 外形管理画面の表示
        /// </summary>
        /// <param name="data">FormCtrlData</param>
        /// <param name="type">横断の種類</param>
        /// <returns>ダイアログの戻り値</returns>
        private DialogResult FormCtrlModule(FormCtrlData data, RecordModuleData.FormCtrlXSectionType type)
        {
            // Resets all shared state before the wizard opens: base and coordinate data are
            // emptied, drawing is off, the survey type is None and the chosen cross-section type
            // is stored, so every run starts from the same baseline.
            data.Empty();
            data.DrawFlag = false;
            data.TypeSurvey = RecordModuleData.FormCtrlType.None;
            data.TypeXSection = type;
            data.XSection.Clear();

            // 既定の起点・終点を取得
            BaseCalcAsBuildModule calcModule = new BaseCalcAsBuildModule(data.DataCenter);
            // If no default begin/end pair can be found the module stops with Cancel; no message
            // is shown here.
            if (!calcModule.FindDefaultBPEP())
            {
                return DialogResult.Cancel;
            }
            // Begin and end coordinates and cumulative distances are kept on the data;
            // GetXSection_User later passes CumulativeBP and CumulativeEP into the road
            // calculations.
            data.CoordBP = calcModule.CoordBP;
            data.CoordEP = calcModule.CoordEP;
            data.CumulativeBP = calcModule.CumulativeBP;
            data.CumulativeEP = calcModule.CumulativeEP;

            // A null or empty cross-section list ends the run with a design-data warning, since
            // there is no section for the pages to work on.
            if (null == data.XSectionList || 0 == data.XSectionList.Count)
            {
                MesBox.Show(Resources.WarMes_HaveADesignProblem, MessageBoxIcon.Warning);
                return DialogResult.Cancel;
            }

            // For any job type other than Muramasa the user must answer Yes to a confirmation; No
            // or closing the box cancels. Muramasa jobs skip the question.
            if (data.DataCenter.JobInfo.JobType != JobType.Muramasa &&
                DialogResult.Yes != MesBox.Show(Resources.QueMes_StartNormalJob, MessageBoxIcon.Question))
            {
                return DialogResult.Cancel;
            }

            // The page manager is shown modally and disposed when it closes; its dialog result
            // becomes the menu item's result.
            using (FormCtrlPageManage form = new FormCtrlPageManage(data))
            {
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// 検査確認メニューの実行
        /// </summary>
        /// <param name="sender">AppInstanceData</param>
        /// <returns>ダイアログの戻り値</returns>
        private DialogResult SurveyInspectorCheck(object sender)
        {
            // Same flow as SurveyControlXSection, except that FormCtrlModule stores the Inspect
            // cross-section type in TypeXSection.
            DialogResult result = DialogResult.Cancel;
            try
            {
                AppInstanceData instance = (AppInstanceData)sender;
                FormCtrlData data = new FormCtrlData(instance.DataCenter);
                data.StationSetup = instance.StationSetup;
                result = SurveyFormMain(data, RecordModuleData.FormCtrlXSectionType.Inspect);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        #region FormCtrl

        /// <summary>
        /// Static, so the registered handler is shared by every SurveyFormCtrl instance and
        /// outlives each run.
        /// </summary>
        private static event AppMenuItem.ExecFunction m_OnCallSubMenu = null;
        /// <summary>
        /// 出来形管理メニュー表示させるとき使用する関数を登録するメソッドです
        /// </summary>
        /// <param name="func">呼び出しメソッド</param>
        public static void ShowFormCtrlSubMenu(AppMenuItem.ExecFunction func)
        {
            // Keeps at most one subscriber: an existing handler is discarded before func is added,
            // so a later registration replaces the earlier one instead of adding a second call.
            // Passing null leaves no handler at all.
            if ( null == m_OnCallSubMenu )
            {
                m_OnCallSubMenu += func;
                return;
            }
            m_OnCallSubMenu = null;
            m_OnCallSubMenu += func;
            return;
        }

        internal static void DoShowSubMenu(AppInstanceData sender)
        {
            // Does nothing when no handler is registered; otherwise the single registered function
            // receives the sender and its DialogResult is discarded.
            if ( null != m_OnCallSubMenu )
            {
                m_OnCallSubMenu(sender);
            }
        }
        #endregion

        #region レジストリキー文字列
        /// <summary>
        /// Path roots for the two key builders: GetRegKey places keys under m_Root and
        /// GetRegKey_Settings under m_Root_Settings.
        /// </summary>
        static string m_Root  = "SurveyFormControl";
        static string m_Root_Settings = "Name";

        static string GetRegKey(string keyName)
        {
            // Path.Combine joins with the platform directory separator; for example
            // GetRegKey("CoordSv") gives SurveyFormControl\CoordSv on Windows.
            return System.IO.Path.Combine(m_Root,keyName);
        }   

        static string GetRegKey_Settings(string keyName)
        {
            // Example: GetRegKey_Settings("Increment") gives Name\Increment on Windows.
            return System.IO.Path.Combine(m_Root_Settings, keyName);
        }
        #endregion

        #region レジストリ探索パス
        /// <summary>
        /// 座標系（参照中）探索パス
        /// </summary>
        static internal string StackCoordSv
        {
            get
            {
                // Each Stack* property builds a new string on every access from m_Root plus a
                // fixed key name; nothing is cached.
                return GetRegKey("CoordSv");
            }
        }

        /// <summary>
        /// 座標系（計画高参照）探索パス 
        /// </summary>
        static internal string StackCoordRef
        {
            get
            {
                return GetRegKey("CoordRef");
            }
        }

        /// <summary>
        /// 座標系（現場）探索パス
        /// </summary>
        static internal string StackCoordCL
        {
            get
            {
                return GetRegKey("CoordCL");
            }
        }

        /// <summary> 
        /// 工事件名探索パス
        /// </summary>      
        static internal string StackWorkName
        {
            get
            {
                return GetRegKey("WorkName");
            }
        }

        /// <summary>
        /// 請負者探索パス
        /// </summary>
        static internal string StackWorker
        {
            get
            {
                return GetRegKey("Worker");
            }
        }

        /// <summary>
        /// 備考探索パス
        /// </summary>
        static internal string StackWorkMemo
        {
            get
            {
                return GetRegKey("WorkMemo");
            }
        }
        #endregion

        #region 参照先設定用文字列
        /// <summary>
        /// 参照先キーパス
        /// </summary>
        static internal string RegRoot
        {
            get
            {
                // Gives App\SurveyFormControl on Windows, with the same root the Stack* paths use.
                return System.IO.Path.Combine("App", m_Root);
            }
        }      
        /// <summary>
        /// 参照先キーパス設定ファイル
        /// </summary>
        static internal string ResRoot_Settings
        {
            get
            {
                // Gives Settings\Name on Windows; CheckIncrementNumber reads the PointIncrement
                // value from this path.
                return System.IO.Path.Combine("Settings", m_Root_Settings);
            }
        }
        #endregion

        #region キー
        /// <summary>
        /// 計測対象ポイント区分保存パス
        /// </summary>
        static internal string RegTypeControl
        {
            get
            {
                // Bare value names with no path prefix, unlike the Stack* and root properties
                // above.
                return "TypeControl";
            }
        }

        /// <summary>
        /// 測定の種類キー
        /// </summary>
        static internal string RegTypeCheck
        {
            get
            {
                return "TypeCheck";
            }
        }

        /// <summary>
        /// 測定ページキー
        /// </summary>
        static internal string RegMeasurePage
        {
            get
            {
                return "MeasurePage";
            }
        }

        #endregion
        #region SurveyControlXSection
        /// <summary>
        /// ポイント番号の増分値
        /// </summary>
        static internal string PointIncrement
        {
            get
            {
                // Value name of the point-number increment; CheckIncrementNumber reads it under
                // ResRoot_Settings with a default of 1.
                return "Increment";
            }
        }

        /// <summary>
        /// レイヤー名
        /// </summary>
        static internal string LayerName
        {
            get
            {
                return "FormControlLayer";
            }
        }
        #endregion



    }
    #endregion




    #region FormCtrlData
    /// <summary>
    /// FormCtrlDataクラス
    /// </summary>
    public class FormCtrlData : RecordModuleData
    {
        /// <summary>
        /// FormCtrlData コンストラクタ
        /// </summary>
        /// <param name="dc"></param>
        public FormCtrlData(DataCenter dc)
            : base(dc)
        {
        }

        /// <summary>
        /// データセンター
        /// </summary>
        public new DataCenter DataCenter
        {
            get
            {
                return base.DataCenter;
            }
            // Because this property hides the base one with new, the station copy below happens
            // only when assigning through a FormCtrlData reference, not through a RecordModuleData
            // reference.
            set
            {
                base.DataCenter = value;
                // Station is copied from the data center's current station only when that
                // station's setup is done; otherwise Station keeps its previous contents.
                if (base.DataCenter.CurrentStation.SetupDone)
                {
                    base.Station.Copy(base.DataCenter.CurrentStation);
                }
            }
        }
        /// <summary>
        /// 器械点情報セットアップ
        /// </summary>
        private StationSetup m_StationSetup;
        /// <summary>
        /// 器械点情報セットアップ
        /// </summary>
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }


        /// <summary>
        /// for SurveyFormuser
        /// </summary>
        internal FormCtrlUserPhase FormCtrlUserPhase { get; set; }


        #region ユーザー横断測定結果格納用
        /// <summary>
        /// ユーザー横断測定完了
        /// </summary>
        private bool m_UserXsectionMeasured;

        /// <summary>
        /// ユーザー横断測定完了
        /// </summary>
        public bool UserXsectionMeasured
        {
            get { return m_UserXsectionMeasured; }
            set { m_UserXsectionMeasured = value; }
        }
        #endregion

        #region ユーザー任意点測定
        /// <summary>
        /// ユーザー任意測定
        /// </summary>
        private bool m_UserSvyPointMeasured;

        /// <summary>
        /// ユーザー
        /// </summary>
        public bool UserSvyPointMeasured
        {
            get { return m_UserSvyPointMeasured; }
            set { m_UserSvyPointMeasured = value; }
        }
        #endregion

        /// <summary>
        /// Set by the FormCtrlPageManage constructor; GetPageInstance dereferences it, so calling
        /// that before a manager exists throws NullReferenceException.
        /// </summary>
        private FormCtrlPageManage m_FormCtrlPageForm;
        public FormCtrlPageManage FormCtrlPageForm
        {
            get { return m_FormCtrlPageForm; }
            set { m_FormCtrlPageForm = value; }
        }

        /// <summary>
        /// Created with the object so CoordSv starts non-null; GetXSection_User writes the measured
        /// target coordinate into it.
        /// </summary>
        private SurveyCoordinate m_CoordSv = new SurveyCoordinate();
        /// <summary>
        /// 測定点の座標
        /// </summary>
        public SurveyCoordinate CoordSv
        {
            get { return m_CoordSv; }
            set { m_CoordSv = value; }
        }

        private CadLineEntity m_LineEntity;
        /// <summary>
        /// 面選択の際に参照した線データ
        /// </summary>
        public CadLineEntity LineEntity
        {
            get { return m_LineEntity; }
            set { m_LineEntity = value; }
        }

        /// <summary>
        /// 観測設定の記録ポイント名称
        /// </summary>
        private string m_RecordPoint;
        /// <summary>
        /// 観測設定の記録ポイント名称
        /// </summary>
        public string RecordPoint
        {
            get { return m_RecordPoint; }
            set { m_RecordPoint = value; }
        }
        private string m_ObsPointCode;

        /// <summary>
        /// 観測設定のコード名称
        /// </summary>
        public string ObsPointCode
        {
            get { return m_ObsPointCode; }
            set { m_ObsPointCode = value; }
        }

        /// <summary>
        /// ユーザー測定点の座標
        /// </summary>
        private SurveyCoordinate m_CoordUser = new SurveyCoordinate();
        /// <summary>
        /// ユーザー測定点の座標
        /// </summary>
        public SurveyCoordinate CoordUser
        {
            // Read-only reference: callers can change its contents but not replace the object, and
            // Empty clears it in place.
            get { return m_CoordUser; }
        }

        /// <summary>
        /// 空にする
        /// </summary>
        public new void Empty()
        {
            // Clears base state first, then both coordinate holders; FormCtrlModule calls this at
            // the start of every run.
            base.Empty();
            this.CoordSv.Empty();
            this.CoordUser.Empty();
        }

        private XSectionControlApp m_XSectionControlApp;
        /// <summary>
        /// XSectionControlApp型を取得
        /// </summary>
        public XSectionControlApp XSectionControlApp
        {
            get
            {
                // Created on first access with the DataCenter current at that moment; a later
                // DataCenter change does not rebuild it.
                if ( null == this.m_XSectionControlApp )
                {
                    this.m_XSectionControlApp = new XSectionControlApp( this.DataCenter );
                }
                return this.m_XSectionControlApp;
            }
        }


        /// <summary>
        /// ページ番号よりインスタンスを取得
        /// </summary>
        /// <param name="pageNo">ページ番号</param>
        /// <returns>ページ画面</returns>
        internal BaseFormPageManage GetPageInstance(FormCtrlPage pageNo)
        {
            // Forwards to the page manager, so any page holding this data can fetch or create
            // another page.
            return FormCtrlPageForm.GetPageInstance(pageNo);
        }

        /// <summary>
        /// 工種データベースから工事件名を取得
        /// </summary>
        /// <param name="instance">BaseDataCenter</param>
        /// <returns>工事件名</returns>
        public static string GetWorkNameFromStructureType(BaseDataCenter instance)
        {
                // 測設機能の構造物名称を取得　NDS3.0
                DbStructureInfo info = DbStructureInfo.SearchDB(instance.DBConnection);

                // Returns an empty string, not null, when no structure record is found.
                string workName = string.Empty;
                if( null != info )
                {
                    workName = info.WorkName;
                }
                return workName;
        }

        #region "離合配置指定"
        /// <summary>
        /// 最近接離合指定するメソッド
        /// </summary>
        /// <param name="mode">true:リスト指定, false:面指定</param>
        /// <returns>選択された場合true</returns>
        internal bool SelectMapList(bool mode)
        {
            DialogResult mbr = DialogResult.Cancel;

            // mode picks list selection (true) or map selection (false); both start from the
            // current XSection and report the choice through SelectedXSection.
            if (true == mode)
            {
                // リスト指定
                mbr = this.XSectionControlApp.ListSelectDekigata(base.XSection); 
            }
            else
            {
                // 面指定
                mbr = this.XSectionControlApp.MapSelectDekigata(base.XSection); 
            }

            // Only OK applies the choice: the new cross-section and its index in XSectionList are
            // stored, drawing is reset and both composed points are emptied because they belong to
            // the previous section. Any other result leaves the data untouched and returns false.
            if (mbr == DialogResult.OK)
            {
                base.XSection = this.XSectionControlApp.SelectedXSection;
                base.XsectionIndex = XSectionControl.GetXSectionIndex(base.XSectionList, base.XSection);
                base.DrawFlag = false;
                base.ComposedPoint.Empty();
                base.ComposedPointRef.Empty();
                return true;
            }
            return false;
        }
        #endregion

        #region "横断測定結果格納"
        /// <summary>
        /// 横断平面座標を3次元座標に変換して格納
        /// </summary>
        /// <param name="mode">XSectionMap:横断面図, XSectionControlList;横断図</param>
        /// <returns>計算結果状態</returns>
        
        internal CalcResultStatus GetXSection_User(bool mode)
        {

            // Turns the latest total-station raw reading into a target coordinate through the
            // current Station; both calculations below use this coordinate.
            this.CoordSv.Coordinate = base.Station.GetTargetCoordinate(base.TSRawData);
            
            XSection xSectionTemp = new XSection();

            // Two separate calculations on the same point within the BP–EP cumulative range:
            // CalcAsBuilt gives the road position, and CalcXSection fills xSectionTemp and yields
            // the status this method returns.
            RoadPosition roadPos = RoadCalc.CalcAsBuilt(this.DataCenter, this.CoordSv.Coordinate, base.CumulativeBP, base.CumulativeEP, false);

            CalcResultStatus calcResult = XSectionControlEx.CalcXSection(
                this.DataCenter, this.CoordSv.Coordinate, base.CumulativeBP, base.CumulativeEP, ref xSectionTemp);


            // A null road position means the point lies outside the controlled range; XSection is
            // reset to an empty section while RoadPosition keeps its previous value.
            if (null == roadPos)
            {
                // 外形管理外の場合
                base.XSection = new XSection();
            }
            else
            {
                #region 計算結果取得
                // Only when a road position exists are RoadPosition and the calculated
                // cross-section stored; the CalcXSection status is returned in either case.
                RoadPositionEx roadPosEx = new RoadPositionEx(roadPos);

                base.RoadPosition = roadPosEx;

                base.XSection = xSectionTemp;
                #endregion
            }
            return calcResult;
        }

        /// <summary>
        /// 外形測定点情報格納に測定情報をセットする
        /// </summary>
        internal void SetFormControlMeasurePoint()
        {
            // A new coordinate object is built instead of reusing CoordSv, and it is named after
            // the composed point's code.
            SurveyCoordinate targetCoordinate = new SurveyCoordinate();
            targetCoordinate.Coordinate = base.Station.GetTargetCoordinate( base.TSRawData);
            targetCoordinate.PointName  = base.ComposedPoint.Code;
            
            // 記録点情報に測定座標と種別をセットする
            base.FormControlMeasurePoint.SurveyCoordinate = targetCoordinate;
            // The worker type is taken from the base data at the moment of recording.
            base.FormControlMeasurePoint.Type = base.WorkerType;

            // 中心線や加算距離を更新する。=>記録点情報に中心線や加算距離を入れる
            base.ViewData.CalcFormCtrlAndRoadPos( this );

            // ViewData has to be recalculated by CalcFormCtrlAndRoadPos before these reads. The
            // centre-line length is copied only when it is not DataEmpty, so an empty result
            // leaves the earlier CLLength in place.
            if (base.ViewData.CLLengthMeasure != Distance.DataEmpty)
            {
                base.FormControlMeasurePoint.CLLength = base.ViewData.CLLengthMeasure;
            }

            // Planned and measured cumulative distances are copied unconditionally, even when
            // empty, together with the raw reading's time stamp.
            base.FormControlMeasurePoint.ControlSectCumulative = base.ViewData.CumulativeDistPlan;
            // 記録点情報に実測累加距離を記録する
            base.FormControlMeasurePoint.MeasureCumulative = base.ViewData.CumulativeDistMeasure;
            base.FormControlMeasurePoint.TimeStamp = base.TSRawData.TimeStamp;
        }
        #endregion
        /// <summary>
        /// IncrementNumberのチェック
        /// </summary>
        internal bool CheckIncrementNumber()
        {
            // Reads the increment from the Settings\Name path, falling back to 1 when no value is
            // stored.
            int increment = (int)RegistryMgr.GetValue(
                                        SurveyFormCtrl.ResRoot_Settings,
                                        SurveyFormCtrl.PointIncrement, 1);
            // A negative increment shows a warning and opens the settings dialog at its AddCode
            // page, after which the value is read again.
            if ( increment < 0 )
            {
                MesBox.Show(Resources.WarMes_IncrementMinus, MessageBoxIcon.Warning);
                using (InitialPrmForm crtl = new InitialPrmForm(this.DataCenter.CurrentStation))
                {
                    crtl.ActivePages = InitialPrmForm.Pages.AddCode;
                    crtl.ShowDialog();
                }
                increment = (int)RegistryMgr.GetValue(
                                        SurveyFormCtrl.ResRoot_Settings,
                                        SurveyFormCtrl.PointIncrement, 1);
            }

            // Only a positive increment passes. Examples: 1 gives true; 0 gives false without any
            // dialog; -2 changed to 5 in the dialog gives true; -2 left unchanged gives false.
            return 0 < increment;
        }

        /// <summary>
        /// 測定累加距離最大値チェック
        /// </summary>
        /// <param name="tsControl">TSControlクラス</param>
        /// <param name="slopeDistance">傾斜距離</param>
        internal bool CheckMaxMeasureLength(TSControl tsControl, Distance slopeDistance)
        {
            // 測定累加距離制限(通常ジョブのみ)
            if (this.DataCenter.JobInfo.JobType == JobType.Muramasa)
            {
                // The distance limit is checked only for Muramasa jobs; every other job type
                // returns true. Debug parameters are read fresh on each call.
                DebugPrmIO debugPrmIO = new DebugPrmIO();
                debugPrmIO.Read();
                // The base limit depends on the instrument's JPGrade; for Thickness_D and
                // Thickness_E structures it is replaced by the thickness limit for the same grade.
                Distance maxSlopeDistanceLength = debugPrmIO.GetMaxMeasureLength(tsControl.InstInformation.JPGrade);

                // 鉄筋
                if (this.DataCenter.JobInfo.StructureType == StructureType.Thickness_D ||
                    this.DataCenter.JobInfo.StructureType == StructureType.Thickness_E)
                {
                    maxSlopeDistanceLength = debugPrmIO.GetThicknessMaxMeasureLength(tsControl.InstInformation.JPGrade);
                }

                // 傾斜距離が上限以上か比較
                if ((double)maxSlopeDistanceLength <= (double)slopeDistance)
                {
                    // Reaching the limit already counts as over: with a limit of 500, a slope
                    // distance of exactly 500 is refused. The message starts with the formatted
                    // limit, followed by two warning texts.
                    string message = AppResources.ToString(maxSlopeDistanceLength);
                    message += Resources.WarMes_DistanceOverExt;
                    message += Resources.WarMes_DistanceOver;
                    MesBox.Show(message, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 器械点移動観測チェック
        /// </summary>
        public bool CheckStationOverRange()
        {
            // Debug parameters are read fresh on each call, so a changed setting applies to the
            // next check.
            DebugPrmIO debugPrmIO = new DebugPrmIO();
             debugPrmIO.Read();
             // The over-range test runs only when StationCoordType is Debug; then a station
             // flagged OverRange shows a warning and returns false. Every other case returns true.
             if (debugPrmIO.StationCoordType == DebugWay.Debug)
             {
                 // 鉛直化ありのとき、上限描除を行う

                if (this.DataCenter.CurrentStation.OverRange)
                {
                    MesBox.Show(Resources.WarMes_DelataAngle, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            return true; // 上限追除を行わないので、TRUE
        }

        #region スレッド処理用

        /// <summary>
        /// 画面の停止デリゲート
        /// </summary>
        public delegate void AddListDelegate();
        #endregion
    }

    #endregion

    #region FormCtrlPageManage
    /// <summary>
    /// FormCtrlPageManageクラス
    /// </summary>
    public sealed class FormCtrlPageManage : BaseFormPageManage
    {
        #region フィールド変数
        /// <summary>
        /// The data object passed in by FormCtrlModule; every page is constructed with this same
        /// instance.
        /// </summary>
        private FormCtrlData m_Data;
        /// <summary>
        /// Page cache: each field stays null until GetPageInstance first asks for that page, and
        /// then holds it for the manager's lifetime.
        /// </summary>
        private FormCtrlXSectionForm m_FormCtrlXSecion;
        private FormCtrlInputForm m_FormCtrlInput;
        private FormCtrlDetailForm m_FormCtlDetail;
        private FormCtrlStakeoutMeasureForm m_FormCtlStakeoutMeasure;
        private FormCtrlControlMeasureForm m_FormCtrlControlMeasure;
        private FormCtrlRecordForm m_FormCtrlRecord;
        private FormCtrlConfForm m_FormCtrlConf;
        private FormCtrlUserResultForm m_FormCtrlUserInput;
        private FormCtrlUserMeasureForm m_FormCtrlUserMeasureForm;
        private FormCtrlUserSurveySelectForm m_FormCtrlUserSelect;
        #endregion

        #region Disposeメソッド
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout: DPI-based scaling, a Prev-type cancel button, the end menu item
        /// visible, and the top, bottom and button panels hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCtrlPageManage ) );
            this.SuspendLayout();
            // 
            // FormCtrlPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            resources.ApplyResources( this, "$this" );
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlPageManage";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.PanelTop = false;
            this.ResumeLayout( false );

        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlPageManage(FormCtrlData data)
            : base()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The manager registers itself on the data before any page is built, so the page
                // created in Init can already reach other pages through
                // FormCtrlData.GetPageInstance.
                m_Data = data;
                m_Data.FormCtrlPageForm = this;
                // 記録モード
                m_Data.RecordWay = RecordModuleData.Record_Way.Record;
                // 記録モジュールインスタンス作成
                m_Data.RecordControl = new RecordControl(this.m_Data.DataCenter);

                // Record mode and a new RecordControl are set before InitializeComponent and Init,
                // so both exist when the first page is constructed.
                InitializeComponent();
                Init();
            }
            catch(Exception ex)
            {
                // Errors are reported and not rethrown, so the caller still receives this form and
                // shows it; the cursor is reset in both catch and finally.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 開始ページへ移動する
        /// </summary>
        private void Init()
        {
            // The cross-section page is always the start page and is created through the same
            // cache as every other page.
            base.MoveToTheStartPage(this.GetPageInstance(FormCtrlPage.XSecion));
        }



        internal BaseFormPageManage GetPageInstance(FormCtrlPage pageNo)
        {

            // Each case creates its page on first request, adds it to the manager and returns that
            // same instance on later requests.
            switch (pageNo)
            {
                case FormCtrlPage.XSecion:
                    if (null == m_FormCtrlXSecion)
                    {
                        m_FormCtrlXSecion = new FormCtrlXSectionForm(m_Data);
                        this.Add(m_FormCtrlXSecion);   
                    }
                    return m_FormCtrlXSecion;

                case FormCtrlPage.Input:
                    if (null == m_FormCtrlInput)
                    {
                        m_FormCtrlInput = new FormCtrlInputForm(m_Data);
                        this.Add(m_FormCtrlInput);
                    }
                    return m_FormCtrlInput;

                case FormCtrlPage.Detail:
                    if (null == m_FormCtlDetail)
                    {
                        m_FormCtlDetail = new FormCtrlDetailForm(m_Data);
                        this.Add(m_FormCtlDetail);
                    }
                    return m_FormCtlDetail;

                case FormCtrlPage.StakeoutMeasure:
                    if (null == m_FormCtlStakeoutMeasure)
                    {
                        // The stakeout and control measure pages receive m_FormCtrlInput as it is
                        // at their creation, which is null unless the Input page was requested
                        // earlier.
                        m_FormCtlStakeoutMeasure = new FormCtrlStakeoutMeasureForm(m_FormCtrlInput, m_Data);
                        this.Add(m_FormCtlStakeoutMeasure);
                    }
                    return m_FormCtlStakeoutMeasure;


                case FormCtrlPage.ControlMeasure:
                    if (null == m_FormCtrlControlMeasure)
                    {
                        m_FormCtrlControlMeasure = new FormCtrlControlMeasureForm(m_FormCtrlInput, m_Data);
                        // The control measure, record and user measure pages take their end-menu
                        // text from the data once at creation; later requests do not refresh it.
                        m_FormCtrlControlMeasure.MenuItemEndString = m_Data.GetMenuItemEndString();
                        this.Add(m_FormCtrlControlMeasure);
                    }
                    return m_FormCtrlControlMeasure;

                case FormCtrlPage.Record:
                    if (null == m_FormCtrlRecord)
                    {
                        m_FormCtrlRecord = new FormCtrlRecordForm(m_Data);
                        m_FormCtrlRecord.MenuItemEndString = m_Data.GetMenuItemEndString();
                        this.Add(m_FormCtrlRecord);
                    }
                    return m_FormCtrlRecord;

                case FormCtrlPage.Conf:
                    if (null == m_FormCtrlConf)
                    {
                        m_FormCtrlConf = new FormCtrlConfForm(m_Data);
                        this.Add(m_FormCtrlConf);
                    }
                    return m_FormCtrlConf;

                case FormCtrlPage.UserInput:
                    if (null == m_FormCtrlUserInput)
                    {
                        m_FormCtrlUserInput = new FormCtrlUserResultForm(m_Data);
                        this.Add(m_FormCtrlUserInput);
                    }
                    return m_FormCtrlUserInput;
                
                case FormCtrlPage.UserMeasure:

                    if (null == m_FormCtrlUserMeasureForm)
                    {
                        m_FormCtrlUserMeasureForm = new FormCtrlUserMeasureForm(m_Data);
                        m_FormCtrlUserMeasureForm.MenuItemEndString = m_Data.GetMenuItemEndString();
                        this.Add(m_FormCtrlUserMeasureForm);
                    }
                    return m_FormCtrlUserMeasureForm;
                case FormCtrlPage.UserSelect:
                    if (null == m_FormCtrlUserSelect)
                    {
                        m_FormCtrlUserSelect = new FormCtrlUserSurveySelectForm(m_Data);
                        this.Add(m_FormCtrlUserSelect);
                    }
                    return m_FormCtrlUserSelect;
                // Page values without a case give null, so callers must check the result before
                // use.
                default:
                    return null;
            }
        }
        #endregion
    }

    #endregion
}
#endregion
