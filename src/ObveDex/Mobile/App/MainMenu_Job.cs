/*
 * Builds the job menu as a tree of AppMenuItem objects in the constructor, and supplies the
 * private handlers that its leaf entries call through ExecFunc. Each handler casts its sender to
 * AppInstanceData and builds a JobManagerTool on that instance's DataCenter. Unless it is the job
 * manager itself, it then checks the selection (job info, job info Ex, or road) and opens the
 * matching editor, dialog or data exchange, passing on its DialogResult or returning Cancel. The
 * DataCenter carried by the sender is the only state the handlers share; the log handler closes
 * its LogWriter and replaces it with a new one. Installed packages are queried only while the
 * constructor runs, and what they report then fixes how many entries appear and where each sits.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.Windows.Forms;
    using ObveDex.Mobile.DBManager;

    /// <summary>
    /// Builds the top-level job menu; entries and submenus depend on which packages are installed,
    /// so array sizes and indices must be kept in step with the same package checks.
    /// </summary>
    public class MainMenu_Job : RootModule
    {
        /// <summary>
        /// Every handler receives the AppInstanceData as sender; the cast throws
        /// InvalidCastException for anything else, which the catch turns into a message and a
        /// Cancel result.
        /// </summary>
        private DialogResult JobManager_Click(object sender)
        {
            // Starts as Cancel, so a failed cast or an exception inside JobManager leaves Cancel
            // as the result, because the assignment below never completes.
            DialogResult cancel = DialogResult.Cancel;
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // Unlike the other handlers this one opens without first checking for a selected
                // job, since it is where a job gets selected.
                cancel = new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).JobManager(true, false);
            }
            catch (Exception exception)
            {
                // Reached for any exception, including the InvalidCastException from the cast;
                // after the message, the method still returns normally with Cancel.
                ExceptionMessage.Show(exception);
            }
            // Passes on whatever JobManager returned, so this is the one top-level handler whose
            // result can be something other than Cancel without a selection check first.
            return cancel;
        }

        private DialogResult RoadManager_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // Uses the Ex variant of the job check, unlike the coordinate and observation
                // entries, and always returns Cancel whatever the road manager does.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfoEx())
                {
                    // Any result of this call is not used, so the menu cannot tell whether the
                    // road manager did anything.
                    RoadManager.RoadManagerForm(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the coordinate list only when a job is selected; both the selected and the
        /// unselected path give Cancel to the menu.
        /// </summary>
        private DialogResult CoordinateData_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // When this check is false, no dialog is shown and the method falls through to the
                // Cancel at the end.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    // The list view is disposed as soon as the dialog closes, so nothing from it
                    // may be kept after this block.
                    using (ListViewCoordinate coordinate = new ListViewCoordinate(appData.DataCenter))
                    {
                        // The list's own DialogResult is discarded, so the menu always sees Cancel
                        // from this entry.
                        coordinate.ShowDialog();
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        private DialogResult DesignCenter_Click(object sender)
        {
            // Unlike the vertical and cross-section design handlers, which pass on the callee's
            // DialogResult, this one turns the bool from RoadCenter into OK or Cancel.
            DialogResult cancel = DialogResult.Cancel;
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // The road centre editor runs only after the road check passes; OK is returned
                // only when both succeed.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad() && RoadManager.RoadCenter(appData.DataCenter))
                {
                    // For example, road check true and RoadCenter false gives Cancel; road check
                    // false means RoadCenter is never called, because && stops early.
                    cancel = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return cancel;
        }

        private DialogResult DesignXSection_Click(object sender)
        {
            // The road check has to pass before RoadXSection runs; its DialogResult then goes
            // straight back to the menu.
            DialogResult cancel = DialogResult.Cancel;
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    // Whatever RoadXSection returns becomes the result, including Cancel; an
                    // exception from it skips this assignment and leaves Cancel.
                    cancel = RoadPlan.RoadXSection(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return cancel;
        }

        /// <summary>
        /// Has the same shape as DesignXSection_Click, but calls RoadPlan.RoadVertical and passes
        /// its result through.
        /// </summary>
        private DialogResult DesignVertical_Click(object sender)
        {
            DialogResult cancel = DialogResult.Cancel;
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    cancel = RoadPlan.RoadVertical(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return cancel;
        }

        /// <summary>
        /// The observation handlers below return from inside the try, so the trailing Cancel is
        /// reached only when the check fails or an exception is caught.
        /// </summary>
        private DialogResult ObservationCollection_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // Collection needs only a selected job, not a road, unlike the cross-section and
                // form control entries.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    // Returns straight from inside the try; an exception from the editor still
                    // reaches the catch and ends as Cancel.
                    return DataEdit.SurveyCollection(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// The cross-section WL entry in the constructor is bound to this handler, so that entry
        /// needs a selected road before anything opens.
        /// </summary>
        private DialogResult ObservationXSection_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // A road check, whereas the coordinate and road cross-section siblings below check
                // only job info.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    return DataEdit.XSection(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Bound to the coordinate child of the cross-section group; this child is present whenever
        /// the Basic package is.
        /// </summary>
        private DialogResult ObservationXSecCoord_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // A job info check is enough here; no road has to be selected.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    // These two cross-section entries pass the whole sender, not only the
                    // DataCenter, so the callee gets the full instance data.
                    return DataEdit.XSecCoord(sender);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Bound to the second cross-section child, which exists only when the road package is
        /// installed.
        /// </summary>
        private DialogResult ObservationXSecRoad_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                // Gated by the job info check, just as the coordinate entry is; the road check is
                // not applied here.
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    return DataEdit.XSecRoad(sender);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// The three form control handlers below all need a selected road and pass only the
        /// DataCenter to their editors.
        /// </summary>
        private DialogResult ObservationFormCtrlControl_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    return DataEdit.FormCtrl_Control(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        private DialogResult ObservationFormCtrlUser_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    return DataEdit.FormCtrl_User(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Reached only through the third form control child, which the constructor adds only when
        /// FormControlV4 is installed.
        /// </summary>
        private DialogResult ObservationFormCtrlRegio_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobRoad())
                {
                    return DataEdit.FormCtrl_Regio(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Uses the job info check; this handler is bound to the last observation child, which
        /// appears only when the Tsuikai package check passes.
        /// </summary>
        private DialogResult ObservationTsuikai_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    return DataEdit.SurveyTsuikai(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Export and import each make a new DataExchangeClass for each call, so no exchange state
        /// is kept between menu uses.
        /// </summary>
        private DialogResult DataExport_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    return new ObveDex.Mobile.App.DataExchangeClass().DataOut(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Has the same shape as export, but calls DataIn; both need only a selected job.
        /// </summary>
        private DialogResult DataInport_Click(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    return new ObveDex.Mobile.App.DataExchangeClass().DataIn(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// No menu entry in the constructor points at this handler.
        /// </summary>
        private DialogResult DataInportBackGroundImage_Click(object sender)
        {
            // Follows the same job-info-gated pattern as the import handler, calling
            // DataInBackGroundImage instead.
            try
            {
                AppInstanceData appData = (AppInstanceData) sender;
                if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
                {
                    return new ObveDex.Mobile.App.DataExchangeClass().DataInBackGroundImage(appData.DataCenter);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Has no try/catch, so an exception here reaches the menu caller rather than being shown
        /// as a message.
        /// </summary>
        private DialogResult Log(object sender)
        {
            // An invalid sender throws here, and because there is no catch, the exception leaves
            // this method.
            AppInstanceData appData = (AppInstanceData) sender;
            if (new ObveDex.Mobile.App.JobManagerTool(appData.DataCenter).CheckSelected_JobInfo())
            {
                // This variable is never reassigned, so the value returned is always Cancel.
                DialogResult cancel = DialogResult.Cancel;
                // The job's writer is closed before the viewer gets the same file path; from here
                // until the finally block, the DataCenter holds a closed writer.
                appData.DataCenter.LogWriter.Close();
                try
                {
                    // If the viewer throws, the finally block still runs before the exception
                    // propagates, so logging resumes either way.
                    LogView.ShowDialog(JobInfoPrmIO.LogFileFullPath);
                }
                finally
                {
                    // A new writer on the same path replaces the closed one; if Create throws,
                    // this assignment never happens and the DataCenter keeps the closed writer.
                    appData.DataCenter.LogWriter = ObveDex.Mobile.Common.LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
                }
                // Always Cancel, whether or not the viewer was shown.
                return cancel;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Package checks run here only, once for each instance, so the menu shape is fixed at
        /// construction; the same check is repeated wherever it affects a size or a slot.
        /// </summary>
        public MainMenu_Job()
        {
            // Points at the next free top-level slot, and is advanced after each entry is
            // complete.
            int index = 0;
            // Seven slots cover the most entries possible: job, road, coordinate, design,
            // observation, data IO, log. Without the road package only five are filled and the
            // last two slots stay null, so consumers must allow null entries.
            base.AppMenu = new AppMenuItem[7];
            // The job manager is always placed in slot 0, whatever packages are installed.
            base.AppMenu[index] = new AppMenuItem();
            base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_JobManager);
            base.AppMenu[index].Title = App.Properties.Resources.TitleJobManager;
            base.AppMenu[index].ExecFunc = new AppMenuItem.ExecFunction(this.JobManager_Click);
            base.AppMenu[index].MenuItemString = MyMenuDefine.Job_JobManager.ToString();
            index++;
            // Road package gating is repeated at each place; changing it in one place and not the
            // others would shift indices and leave gaps.
            if (AppPackageTool.CheckPackageRoad())
            {
                // With the road package, this road manager entry takes slot 1 and pushes every
                // later entry down by one.
                base.AppMenu[index] = new AppMenuItem();
                base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RoadManager);
                base.AppMenu[index].Title = App.Properties.Resources.TitleRoadManager;
                base.AppMenu[index].ExecFunc = new AppMenuItem.ExecFunction(this.RoadManager_Click);
                base.AppMenu[index].MenuItemString = MyMenuDefine.Job_RoadManager.ToString();
                index++;
            }
            // Coordinate data goes in slot 2 with the road package or slot 1 without it; later
            // entries shift the same way.
            base.AppMenu[index] = new AppMenuItem();
            base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_CoordinateData);
            base.AppMenu[index].Title = App.Properties.Resources.TitleCoordinateData;
            base.AppMenu[index].ExecFunc = new AppMenuItem.ExecFunction(this.CoordinateData_Click);
            base.AppMenu[index].MenuItemString = MyMenuDefine.Job_CoordinateData.ToString();
            index++;
            if (AppPackageTool.CheckPackageRoad())
            {
                // Group entries such as this one get ChildMenu and HelpContents but no ExecFunc,
                // while leaf entries get ExecFunc and no HelpContents.
                base.AppMenu[index] = new AppMenuItem();
                base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DesignData);
                base.AppMenu[index].Title = App.Properties.Resources.TitleDesignData;
                base.AppMenu[index].HelpContents = "design";
                // The three design children are filled unconditionally, so this size stays 3
                // whenever the group exists.
                base.AppMenu[index].ChildMenu = new AppMenuItem[3];
                base.AppMenu[index].MenuItemString = MyMenuDefine.Job_DesignData.ToString();
                base.AppMenu[index].ChildMenu[0] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DesignCenterData);
                base.AppMenu[index].ChildMenu[0].Title = App.Properties.Resources.TitleDesignCenterData;
                base.AppMenu[index].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.DesignCenter_Click);
                base.AppMenu[index].ChildMenu[0].MenuItemString = MyMenuDefine.Job_DesignCenterData.ToString();
                base.AppMenu[index].ChildMenu[1] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DesignVerticalData);
                base.AppMenu[index].ChildMenu[1].Title = App.Properties.Resources.TitleDesignVerticalData;
                base.AppMenu[index].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.DesignVertical_Click);
                base.AppMenu[index].ChildMenu[1].MenuItemString = MyMenuDefine.Job_DesignVerticalData.ToString();
                base.AppMenu[index].ChildMenu[2] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DesignXSectionData);
                base.AppMenu[index].ChildMenu[2].Title = App.Properties.Resources.TitleDesignXSectionData;
                base.AppMenu[index].ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(this.DesignXSection_Click);
                base.AppMenu[index].ChildMenu[2].MenuItemString = MyMenuDefine.Job_DesignXSectionData.ToString();
                index++;
            }
            // The observation group lands in slot 4 with the road package or slot 2 without it.
            base.AppMenu[index] = new AppMenuItem();
            base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.ObservationData);
            base.AppMenu[index].HelpContents = "msrdata";
            base.AppMenu[index].Title = App.Properties.Resources.TitleObservationData;
            base.AppMenu[index].MenuItemString = MyMenuDefine.Job_ObservationData.ToString();
            // Child count must match the entries added below: collection always, then one entry
            // for each of the multi-set, basic (cross-section) and form control packages.
            int childCount = 1;
            // Counting order does not matter because the checks are only summed, e.g. Tsuikai,
            // Basic and FormControl all present gives 4; none present gives 1.
            if (AppPackageTool.CheckPackageTsuikai())
            {
                childCount++;
            }
            if (AppPackageTool.CheckPackage(AppPackage.Basic))
            {
                childCount++;
            }
            if (AppPackageTool.CheckPackage(AppPackage.FormControl))
            {
                childCount++;
            }
            base.AppMenu[index].ChildMenu = new AppMenuItem[childCount];
            // Children are filled in the order collection, Basic, FormControl, Tsuikai; e.g.
            // without Basic but with the other two, form control sits at 1 and Tsuikai at 2.
            int childIndex = 0;
            base.AppMenu[index].ChildMenu[childIndex] = new AppMenuItem();
            base.AppMenu[index].ChildMenu[childIndex].LargeIcon = AppResources.LoadIcon(IconType.ObservationCollectionData);
            base.AppMenu[index].ChildMenu[childIndex].Title = App.Properties.Resources.TitleObservationCollectionData;
            base.AppMenu[index].ChildMenu[childIndex].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationCollection_Click);
            base.AppMenu[index].ChildMenu[childIndex].MenuItemString = MyMenuDefine.Job_ObservationCollectionData.ToString();
            childIndex++;
            if (AppPackageTool.CheckPackage(AppPackage.Basic))
            {
                base.AppMenu[index].ChildMenu[childIndex] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].LargeIcon = AppResources.LoadIcon(IconType.ObservationXSectionData);
                base.AppMenu[index].ChildMenu[childIndex].Title = App.Properties.Resources.TitleObservationXSectionData;
                base.AppMenu[index].ChildMenu[childIndex].HelpContents = "msrdata_xsection_init";
                // Coordinate only without the road package, or coordinate, road and WL with it;
                // the size must follow the same check as the branch below.
                int xSectionChildCount = AppPackageTool.CheckPackageRoad() ? 3 : 1;
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu = new AppMenuItem[xSectionChildCount];
                base.AppMenu[index].ChildMenu[childIndex].MenuItemString = MyMenuDefine.Job_ObservationXSectionData.ToString();
                // The coordinate child always sits at position 0, so it is present whenever the
                // Basic package check passes.
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.ObservationXSecCoord);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].Title = App.Properties.Resources.TitleObservationXSecCoordData;
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationXSecCoord_Click);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].MenuItemString = MyMenuDefine.Job_ObservationXSecCoordData.ToString();
                // This check has to give the same answer as the one that sized the array;
                // otherwise slots 1 and 2 would be out of range or left null.
                if (AppPackageTool.CheckPackageRoad())
                {
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1] = new AppMenuItem();
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.ObservationXSecRoad);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].Title = App.Properties.Resources.TitleObservationXSecRoadData;
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationXSecRoad_Click);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].MenuItemString = MyMenuDefine.Job_ObservationXSecRoadData.ToString();
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2] = new AppMenuItem();
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.ObservationXSecWL);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].Title = App.Properties.Resources.TitleObservationXSecWLData;
                    // The WL entry reuses ObservationXSection_Click, which needs a road selected.
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationXSection_Click);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].MenuItemString = MyMenuDefine.Job_ObservationXSecWLData.ToString();
                }
                // Advanced once for the whole cross-section group, whether it has one child or
                // three.
                childIndex++;
            }
            if (AppPackageTool.CheckPackage(AppPackage.FormControl))
            {
                base.AppMenu[index].ChildMenu[childIndex] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].LargeIcon = AppResources.LoadIcon(IconType.ObservationFormControl);
                base.AppMenu[index].ChildMenu[childIndex].Title = App.Properties.Resources.TitleObservationFormControlData;
                base.AppMenu[index].ChildMenu[childIndex].MenuItemString = MyMenuDefine.Job_ObservationFormControl.ToString();
                base.AppMenu[index].ChildMenu[childIndex].HelpContents = "msrdata_form";
                // Control and user entries are always present; the third slot exists only with the
                // Regio package, matching the branch below.
                int formCtrlChildCount = AppPackageTool.CheckPackage(AppPackage.FormControlV4) ? 3 : 2;
                // Positions 0 and 1 are filled just below without a check, so the array must have
                // at least two slots.
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu = new AppMenuItem[formCtrlChildCount];
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.ObservationFormCtrl_ControlData);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].Title = App.Properties.Resources.TitleObservationFormCtrl_ControlData;
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationFormCtrlControl_Click);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[0].MenuItemString = MyMenuDefine.Job_ObservationFormCtrl_ControlData.ToString();
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.ObservationFormCtrl_UserData);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].Title = App.Properties.Resources.TitleObservationFormCtrl_UserData;
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationFormCtrlUser_Click);
                base.AppMenu[index].ChildMenu[childIndex].ChildMenu[1].MenuItemString = MyMenuDefine.Job_ObservationFormCtrl_UserData.ToString();
                // Hands the form control group's Do to SurveyFormCtrl so it can open this submenu
                // itself; it is set before the optional Regio child is filled in.
                ObveDex.Mobile.App.SurveyFormCtrl.ShowFormCtrlSubMenu(new AppMenuItem.ExecFunction(base.AppMenu[index].ChildMenu[childIndex].Do));
                if (AppPackageTool.CheckPackage(AppPackage.FormControlV4))
                {
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2] = new AppMenuItem();
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.ObservationFormCtrl_RegioData);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].Title = App.Properties.Resources.TitleObservationFormCtrl_RegioData;
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationFormCtrlRegio_Click);
                    base.AppMenu[index].ChildMenu[childIndex].ChildMenu[2].MenuItemString = MyMenuDefine.Job_ObservationFormCtrl_RegioData.ToString();
                }
                // Advanced once for the form control group, whatever its child count.
                childIndex++;
            }
            if (AppPackageTool.CheckPackageTsuikai())
            {
                // Tsuikai is always the last observation child, at position childCount minus one.
                base.AppMenu[index].ChildMenu[childIndex] = new AppMenuItem();
                base.AppMenu[index].ChildMenu[childIndex].LargeIcon = AppResources.LoadIcon(IconType.ObservationTsuikai);
                base.AppMenu[index].ChildMenu[childIndex].Title = App.Properties.Resources.TitleObservationTsuikaiData;
                base.AppMenu[index].ChildMenu[childIndex].ExecFunc = new AppMenuItem.ExecFunction(this.ObservationTsuikai_Click);
                base.AppMenu[index].ChildMenu[childIndex].MenuItemString = MyMenuDefine.Job_ObservationTsuikai.ToString();
                childIndex++;
            }
            // Advances past the observation entry only after all of its children are built.
            index++;
            // Data IO goes in slot 5 with the road package or slot 3 without it.
            base.AppMenu[index] = new AppMenuItem();
            base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DataIO);
            base.AppMenu[index].Title = App.Properties.Resources.TitleDataIO;
            base.AppMenu[index].MenuItemString = MyMenuDefine.Job_DataIO.ToString();
            base.AppMenu[index].HelpContents = "dataio";
            // The background image import handler is not among these two children.
            base.AppMenu[index].ChildMenu = new AppMenuItem[2];
            // Export is placed first and import second; these two slots are fixed regardless of
            // packages.
            base.AppMenu[index].ChildMenu[0] = new AppMenuItem();
            base.AppMenu[index].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DataOut);
            base.AppMenu[index].ChildMenu[0].Title = App.Properties.Resources.TitleDataOut;
            base.AppMenu[index].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.DataExport_Click);
            base.AppMenu[index].ChildMenu[0].MenuItemString = MyMenuDefine.Job_DataOut.ToString();
            base.AppMenu[index].ChildMenu[1] = new AppMenuItem();
            base.AppMenu[index].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_DataIn);
            base.AppMenu[index].ChildMenu[1].Title = App.Properties.Resources.TitleDataIn;
            base.AppMenu[index].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.DataInport_Click);
            base.AppMenu[index].ChildMenu[1].MenuItemString = MyMenuDefine.Job_DataIn.ToString();
            index++;
            // Log is always the last filled slot: 6 with the road package, 4 without.
            base.AppMenu[index] = new AppMenuItem();
            base.AppMenu[index].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_Log);
            base.AppMenu[index].Title = App.Properties.Resources.TitleLog;
            base.AppMenu[index].ExecFunc = new AppMenuItem.ExecFunction(this.Log);
            base.AppMenu[index].MenuItemString = MyMenuDefine.Job_Log.ToString();
            // After this, index equals the number of filled top-level slots, 7 or 5, which matches
            // the array length only when the road package is present.
            index++;
        }
    }
}
