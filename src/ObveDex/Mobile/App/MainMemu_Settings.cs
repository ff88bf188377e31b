/*
 * Builds the settings menu tree for the main menu and supplies the handlers its items run. The
 * constructor fills base.AppMenu with seven top-level items, plus a debug item when the debug
 * setting is on. The application settings item holds a child list sized by the installed packages
 * and the auto-focus flag, and calibration gains two children when auto-focus is on. Each handler
 * opens a modal dialog, or for hardware sends a message to the status bar, and returns a
 * DialogResult. InitialSettings stores the DataCenter from its sender so the job and distance-unit
 * callbacks raised by its dialog can use it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// メインメニューの初期選択画面
    /// </summary>
    class MainMemu_Settings : RootModule
    {
        /// <summary>
        /// Set only by InitialSettings from the sender's AppInstanceData; it is null until that
        /// item has run once, which distanceUnitChanged checks for.
        /// </summary>
        DataCenter m_DataCenter;

        /// <summary>
        /// Stays false with the parameterless constructor, which then leaves out the auto-focus
        /// settings child and the calibration children.
        /// </summary>
        private bool _isAutoFocus;

        #region "COMMON METHODS"

        /// <summary>
        /// デバッグ機能を利用するか？
        /// </summary>
        /// <returns></returns>
        private bool IsUseDebug()
        {
            // Reads the debug setting afresh on each call; MainMemuSettings calls it twice, once
            // to size AppMenu and once to add the item at index 7.
            DebugPrmIO io = new DebugPrmIO();
            io.Read();
            return io.IsDebug;
        }

        #endregion

        #region "SETTING METHODS"

        /// <summary>
        /// 通信設定を表示します。
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult CommSettings(object sender)
        {
            // The dialog is disposed on leaving the using block, after its result has been taken.
            using (CommPrmForm dlg = new CommPrmForm())
            {
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 共通設定を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult InitialSettings(object sender)
        {
            // The menu passes its AppInstanceData as sender; the DataCenter is kept in a field
            // before the dialog opens because the event handlers wired below read it from there.
            AppInstanceData instance = (AppInstanceData)sender;
            m_DataCenter = instance.DataCenter;

            using (InitialPrmForm dlg = new InitialPrmForm(m_DataCenter.CurrentStation,true))
            {
                dlg.IsSelectedJobInfoEvent += new InitialPrmForm.InitialPrmEventHandler(this.IsSelectedJobInfo);
                dlg.CreateNewJobEvent += new InitialPrmForm.InitialPrmEventHandler(this.CreateNewJob);

                dlg.DistanceUnitChanged += new EventHandler(this.distanceUnitChanged);

                // The handlers are attached before ShowDialog so the dialog can call back into
                // this menu while it is open.
                dlg.ShowDialog();
            }

            // OK is returned whatever the dialog returned.
            return DialogResult.OK;
        }
        /// <summary>
        /// ジョブが開かれているか確認
        /// </summary>
        /// <returns></returns>
        private bool IsSelectedJobInfo()
        {
            JobManagerTool jobIO = new JobManagerTool(this.m_DataCenter);

            // Lets InitialPrmForm ask whether a job is open, using the DataCenter captured in
            // InitialSettings.
            if (jobIO.IsSelected_JobInfo())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 新規ジョブを作成する
        /// </summary>
        /// <returns></returns>
        private bool CreateNewJob()
        {
            JobManagerTool jobIO = new JobManagerTool(this.m_DataCenter);

            // JobManagerNew is called with false; any result other than OK clears
            // JobInfoPrmIO.JobFullPath and reports failure to the dialog.
            if (DialogResult.OK == jobIO.JobManagerNew(false))
            {
                return true;
            }
            JobInfoPrmIO.JobFullPath = string.Empty;

            return false;
        }

        /// <summary>
        /// 距離の単位を変更した場合、道路データを変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void distanceUnitChanged(object sender, EventArgs e)
        {
            try
            {
                DataCenter dc = this.m_DataCenter;

                // The DataCenter, its connection and its current Horizontal must all exist;
                // otherwise a unit change does nothing here.
                if (dc != null && dc.DBConnection !=null && dc.Horizontal != null)
                {
                    // The alignment is looked up again by HorizontalID and, when found, set as the
                    // selected road and then passed to SetupCadRoadData, in that order.
                    DbAlignment dbAlignment  = DbAlignment.SearchDB(dc.DBConnection,dc.Horizontal.HorizontalID);
                    //裏でCadDataも再設定される
                    if (dbAlignment != null)
                    {
                        SelectRoad.SetSelectRoad(dc, dbAlignment, dc.Horizontal);
                        SelectRoad.SetupCadRoadData(dc);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so they do not propagate back
                // into the dialog that raised the event.
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 登録文字を表示します。
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult RegString(object sender)
        {
            using (EditRegStringForm dlg = new EditRegStringForm())
            {
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 登録コードを設定します。
        /// </summary>
        /// <returns></returns>
        private DialogResult RegCode(object sender)
        {
            using (CodeListSelectForm dlg = new CodeListSelectForm())
            {
                dlg.EditMode = true;
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// デバッグ設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult DebugPrmSettings(object sender)
        {
            using (DebugPrmSetForm dlg = new DebugPrmSetForm())
            {
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// ハードウェア設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult InitialHardSettings(object sender)
        {
            // Instead of opening a form, sends NWM_APPEVENT_NOTIFY to the status bar window with
            // the HardSubMenu bit and HardSetting event type, and returns OK whether or not the
            // send throws.
            try
            {
                //ハードウェアウィンドウを表示
                Win32API.SendMessage(BaseForm.HandleStatusBar, (uint)BaseForm.NTMessage.NWM_APPEVENT_NOTIFY, (uint)BaseForm.NTEventBit.HardSubMenu, (uint)BaseForm.NTStatusBarEventType.HardSetting);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return DialogResult.OK ;
        }

        /// <summary>
        /// 杭打設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult StakeoutSetting_Click(object sender)
        {
            // Cancel stays the result if creating or showing the dialog throws, since the
            // exception is shown and swallowed; the handlers below follow the same pattern.
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (StakeoutSettingForm dlg = new StakeoutSettingForm(true))
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        /// <summary>
        /// 追加設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult TsuikaiSetting_Click(object sender)
        {
            // Opens the Tsuikai settings dialog with false passed to its constructor; errors
            // become Cancel as in StakeoutSetting_Click.
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (TsuikaiSettingForm dlg = new TsuikaiSettingForm(false))
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        /// <summary>
        /// オートフォーカス設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult AutoFocusSetting_Click(object sender)
        {
            // Opens the auto-focus settings dialog; the menu item that runs it exists only when
            // _isAutoFocus is true.
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (var dlg = new AutoFocusSettingForm(false))
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }


        /// <summary>
        /// 基本設定
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult FormCtrlSetting_Click(object sender)
        {
            // Opens the basic settings dialog; its menu item exists only when
            // AppPackage.FormControl passes CheckPackage.
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (FormCtrlSettingForm dlg = new FormCtrlSettingForm())
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }
        /// <summary>
        /// Opens the slope settings dialog, with the Cancel default and the swallowed exception as
        /// in StakeoutSetting_Click.
        /// </summary>
        private DialogResult SlopeSetting_Click(object sender)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (SlopeSettingForm dlg = new SlopeSettingForm())
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        /// <summary>
        /// Opens the cross-section coordinate settings dialog, reached from the child item whose
        /// MenuItemString is Utility_SurveyXSection_Radial.
        /// </summary>
        private DialogResult XSecCoordSetting_Click(object sender)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                using (XSecCoordSettingForm dlg = new XSecCoordSettingForm())
                {
                    result = dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return result;
        }
        #endregion

        public MainMemu_Settings()
        {
            // Builds the menu without auto-focus entries, since _isAutoFocus keeps its default
            // false.
            MainMemuSettings();
        }

        public MainMemu_Settings(bool isAutoFocus)
        {
            // The flag must be set before MainMemuSettings runs, because it decides the child
            // counts and which entries are created.
            _isAutoFocus = isAutoFocus;
            MainMemuSettings();
        }

        private void MainMemuSettings()
        {
            // The top level has seven fixed entries at indices 0 to 6 (communication, initial,
            // application settings, hardware, registered strings, calibration, registered code)
            // and an eighth, debug, at index 7.
            int settingCount = 0;
            if (IsUseDebug())
            {
                settingCount = 7 + 1;
            }
            else
            {
                settingCount = 7;
            }
            // Each slot of this array is assigned below: indices 0 to 6 always and 7 only in the
            // debug case.
            base.AppMenu = new AppMenuItem[settingCount];

            //----------------------------------
            //Comm
            //----------------------------------
            base.AppMenu[0] = new AppMenuItem();
            base.AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_CommSettings);
            base.AppMenu[0].Title = Properties.Resources.TitleCommSettings;
            base.AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(CommSettings);
            base.AppMenu[0].MenuItemString = MyMenuDefine.Utility_CommSettings.ToString();
            //----------------------------------
            //Initial
            //----------------------------------
            base.AppMenu[1] = new AppMenuItem();
            base.AppMenu[1].Title = Properties.Resources.TitleInitialSettings;
            base.AppMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_InitialSettings);
            base.AppMenu[1].ExecFunc = new AppMenuItem.ExecFunction(InitialSettings);
            base.AppMenu[1].MenuItemString = MyMenuDefine.Utility_InitialSettings.ToString();
            //----------------------------------
            //Settings
            //----------------------------------
            base.AppMenu[2] = new AppMenuItem();
            base.AppMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_AppSettings);
            base.AppMenu[2].Title = Properties.Resources.TitleAppSettings;
            // This entry gets no ExecFunc; it acts as a parent whose ChildMenu is built below,
            // with HelpContents set.
            base.AppMenu[2].HelpContents = "sett_apli";

            base.AppMenu[2].MenuItemString = MyMenuDefine.Utility_AppSettings.ToString();

            // The count must match the entries filled in below: three always (stakeout, slope,
            // cross-section coordinates) plus one each for AppPackage.FormControl, the Tsuikai
            // package check and auto-focus; for example, with form control present, Tsuikai absent
            // and auto-focus on, the count is 5.
            int childCount = 3; // 杭打, Slope, XSecCoord
            if (AppPackageTool.CheckPackage(AppPackage.FormControl))
            {
                ++childCount;
            }
	
            if (AppPackageTool.CheckPackageTsuikai())
            {
                ++childCount;
            }
	
            if (_isAutoFocus)
            {
                ++childCount;
            }
            					
            // Slots are then filled in the fixed order stakeout, form control, Tsuikai, slope,
            // cross-section coordinates, auto-focus, skipping any absent optional entries.
            base.AppMenu[2].ChildMenu = new AppMenuItem[childCount];
            //----------------------------------
            //Stakeout
            //----------------------------------
            base.AppMenu[2].ChildMenu[0] = new AppMenuItem();
            base.AppMenu[2].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_StakeoutSettings);
            base.AppMenu[2].ChildMenu[0].Title = Properties.Resources.TitleStakeoutSettings;
            base.AppMenu[2].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(StakeoutSetting_Click);
            base.AppMenu[2].ChildMenu[0].MenuItemString = MyMenuDefine.Utility_StakeoutSetting.ToString();
            //----------------------------------
            //FormCtrl
            //----------------------------------
            int index = 1;
            // index is the next free child slot after stakeout at 0 and advances only when an
            // entry is added; this uses the same package check as the count, so the slot exists
            // exactly when the entry is added. In the example above, form control takes 1, slope
            // 2, cross-section coordinates 3 and auto-focus 4.
            if (AppPackageTool.CheckPackage(AppPackage.FormControl))
            {
                base.AppMenu[2].ChildMenu[index] = new AppMenuItem();
                base.AppMenu[2].ChildMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_FormCtrlSettings);
                base.AppMenu[2].ChildMenu[index].Title = Properties.Resources.TitleFormCtrlSettings;
                base.AppMenu[2].ChildMenu[index].ExecFunc = new AppMenuItem.ExecFunction(FormCtrlSetting_Click);
                base.AppMenu[2].ChildMenu[index].MenuItemString = MyMenuDefine.Utility_FormCtrlSettings.ToString();
                ++index;
            }

            //----------------------------------
            //Tsuikai
            //----------------------------------
            if (AppPackageTool.CheckPackageTsuikai())
            {
                // Added under the same CheckPackageTsuikai condition that raised childCount.
                base.AppMenu[2].ChildMenu[index] = new AppMenuItem();
                base.AppMenu[2].ChildMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_TsuikaiSettings);
                base.AppMenu[2].ChildMenu[index].Title = Properties.Resources.TitleTsuikaiSettings;
                base.AppMenu[2].ChildMenu[index].ExecFunc = new AppMenuItem.ExecFunction(TsuikaiSetting_Click);
                base.AppMenu[2].ChildMenu[index].MenuItemString = MyMenuDefine.Utility_TsuikaiSettings.ToString();
                ++index;
            }

            //----------------------------------
            //Slope
            //----------------------------------
            base.AppMenu[2].ChildMenu[index] = new AppMenuItem();
            base.AppMenu[2].ChildMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_SlopeSettings);
            base.AppMenu[2].ChildMenu[index].Title = Properties.Resources.TitleSlopeSettings;
            base.AppMenu[2].ChildMenu[index].ExecFunc = new AppMenuItem.ExecFunction(SlopeSetting_Click);
            base.AppMenu[2].ChildMenu[index].MenuItemString = MyMenuDefine.Utility_SlopeSettings.ToString();
            // Slope and cross-section coordinates are always added, so index advances here without
            // a condition.
            ++index;

            //----------------------------------
            //XSecCoord
            //----------------------------------
            base.AppMenu[2].ChildMenu[index] = new AppMenuItem();
            base.AppMenu[2].ChildMenu[index].LargeIcon = AppResources.LoadIcon(IconType.BRIMETO_226);
            base.AppMenu[2].ChildMenu[index].Title = Properties.Resources.TitleXSecCoordSettings;
            base.AppMenu[2].ChildMenu[index].ExecFunc = new AppMenuItem.ExecFunction(XSecCoordSetting_Click);
            base.AppMenu[2].ChildMenu[index].MenuItemString = MyMenuDefine.Utility_SurveyXSection_Radial.ToString();
            ++index;                    

            //----------------------------------
            //AutoFocus
            //----------------------------------
            if (_isAutoFocus)
            {
                // Filled only when _isAutoFocus is set, matching the extra slot counted for it;
                // when present it is the last child.
                base.AppMenu[2].ChildMenu[index] = new AppMenuItem();
                base.AppMenu[2].ChildMenu[index].LargeIcon = AppResources.LoadIcon(IconType.AutoFocus);
	            base.AppMenu[2].ChildMenu[index].Title = "AF設定";
	            base.AppMenu[2].ChildMenu[index].ExecFunc = new AppMenuItem.ExecFunction(AutoFocusSetting_Click);
                base.AppMenu[2].ChildMenu[index].MenuItemString = MyMenuDefine.Utility_TsuikaiSettings.ToString();
                ++index;
            }

            //----------------------------------
            //Hard
            //----------------------------------
            base.AppMenu[3] = new AppMenuItem();
            base.AppMenu[3].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_HardSettings);
            base.AppMenu[3].Title = Properties.Resources.TitleHardSettings;
            base.AppMenu[3].ExecFunc = new AppMenuItem.ExecFunction(InitialHardSettings);
            base.AppMenu[3].MenuItemString = MyMenuDefine.Utility_HardSettings.ToString();
            //----------------------------------
            //RegString
            //----------------------------------
            base.AppMenu[4] = new AppMenuItem();
            base.AppMenu[4].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RegString);
            base.AppMenu[4].Title = Properties.Resources.TitleRegString;
            base.AppMenu[4].ExecFunc = new AppMenuItem.ExecFunction(RegString);
            base.AppMenu[4].MenuItemString = MyMenuDefine.Utility_RegString.ToString();
            //----------------------------------
            //Calibration
            //----------------------------------
            int intCalibration = 5;            
            // intCalibration serves as a running index from here: 5 for calibration, 6 for
            // registered code and 7 for debug.
            base.AppMenu[intCalibration] = new AppMenuItem();
            base.AppMenu[intCalibration].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_Calibration);
            base.AppMenu[intCalibration].Title = Properties.Resources.TitleCalibration;
            base.AppMenu[intCalibration].HelpContents = "sett_calibration";
            base.AppMenu[intCalibration].MenuItemString = MyMenuDefine.Utility_Calibration.ToString();
            // With auto-focus, calibration becomes a parent of two children, auto-focus
            // calibration at 0 and zero calibration at 1, and gets no ExecFunc of its own; without
            // it, the entry runs InitialCalibration directly.
            if (_isAutoFocus)
            {
                base.AppMenu[intCalibration].ChildMenu = new AppMenuItem[2];
                int intIndex = 0;
                //中点法キャリブレーション追加                
                base.AppMenu[intCalibration].ChildMenu[intIndex] = new AppMenuItem();
                base.AppMenu[intCalibration].ChildMenu[intIndex].LargeIcon = AppResources.LoadIcon(IconType.AutoFocus);
	            base.AppMenu[intCalibration].ChildMenu[intIndex].Title = Properties.Resources.TitleCalibrationAutoFocus;
	            base.AppMenu[intCalibration].ChildMenu[intIndex].ExecFunc = new AppMenuItem.ExecFunction(CalibAutoFocus);
                base.AppMenu[intCalibration].ChildMenu[intIndex].MenuItemString = MyMenuDefine.Utility_CalibrationAutoFocus.ToString();
                intIndex++;

                base.AppMenu[intCalibration].ChildMenu[intIndex] = new AppMenuItem();
                base.AppMenu[intCalibration].ChildMenu[intIndex].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_Calibration);
                base.AppMenu[intCalibration].ChildMenu[intIndex].Title = Properties.Resources.TitleCalibrationZero;
                base.AppMenu[intCalibration].ChildMenu[intIndex].ExecFunc = new AppMenuItem.ExecFunction(InitialCalibration);
                base.AppMenu[intCalibration].ChildMenu[intIndex].MenuItemString = MyMenuDefine.Utility_CalibrationZero.ToString();
                intIndex++;
            }
            else
            {
                base.AppMenu[intCalibration].ExecFunc = new AppMenuItem.ExecFunction(InitialCalibration);
            }
            
            //----------------------------------
            //RegCode
            //----------------------------------
            intCalibration++;
            base.AppMenu[intCalibration] = new AppMenuItem();
            base.AppMenu[intCalibration].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RegCode);
            base.AppMenu[intCalibration].Title = Properties.Resources.TitleRegCode;
            base.AppMenu[intCalibration].ExecFunc = new AppMenuItem.ExecFunction(RegCode);

            base.AppMenu[intCalibration].MenuItemString = MyMenuDefine.Utility_RegCode.ToString();
            // Advances past registered code so the optional debug entry lands at index 7.
            intCalibration++;
            //----------------------------------
            //Debug
            //----------------------------------
            if (IsUseDebug())
            {
                // Reached only when IsUseDebug is true again here, which fills the eighth slot
                // reserved above.
                base.AppMenu[intCalibration] = new AppMenuItem();
                base.AppMenu[intCalibration].LargeIcon = null;
                base.AppMenu[intCalibration].Title = Properties.Resources.TitleDebug;
                base.AppMenu[intCalibration].ExecFunc = new AppMenuItem.ExecFunction(DebugPrmSettings);
                base.AppMenu[intCalibration].MenuItemString = MyMenuDefine.Utility_DebugPrmSettings.ToString();
            }
        }

        private DialogResult InitialCalibration(object sender)
        {
            try
            {
                // Returns the calibration dialog's result; an exception is shown and turned into
                // Cancel.
                return ObveDex.Mobile.App.Calibration.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 中点法キャリブレーション
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult CalibAutoFocus(Object sender)
        {
            try
            {
                // Starts the calibration module through LoadCalibrationModule and returns its
                // result, or Cancel after showing an exception.
                return ObveDex.Mobile.App.Calibration.LoadCalibrationModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return DialogResult.Cancel;
        }
    }
}
