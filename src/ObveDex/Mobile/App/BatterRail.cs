/*
 * Adds one main-menu entry for the batter rail stakeout. When it is chosen, the entry builds a
 * BatterRailData from the running app's data center and station setup. It then checks that a road
 * job is selected, that default start and end points can be found and that cross-section data
 * exists. Only then does it show BatterRailPageForm modally and return that dialog's result.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class BatterRail : RootModule
    {
        public BatterRail()
        {
            AppMenu = new AppMenuItem[1];

            AppMenu[0] = new AppMenuItem();
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_BatterRail);
            AppMenu[0].Title = Properties.Resources.TitleBatterRail;
            // The menu framework calls this delegate with the AppInstanceData as sender, which
            // BatterRailExecution casts back to get the data center and station setup.
            AppMenu[0].ExecFunc = BatterRailExecution;
            AppMenu[0].MenuItemString = MyMenuDefine.Stakeout_BatterRail.ToString();
        }

        private DialogResult BatterRailExecution(object sender)
        {
            AppInstanceData clsAppData = (AppInstanceData)sender;
            BatterRailData appData = new BatterRailData();
            appData.DataCenter = clsAppData.DataCenter;
            appData.StationSetup = clsAppData.StationSetup;

            JobManagerTool jobManager = new JobManagerTool(appData.DataCenter);
            if (!jobManager.CheckSelected_JobRoad())
            {
                // A missing road job returns OK rather than Cancel, and nothing further is set up.
                return DialogResult.OK;
            }

            // Reset only after the job check passes, so a failed job check leaves the flag as it
            // was.
            appData.StationSetup.CoordCheckDone = false;

            //--- Get Calculation As Built
            BaseCalcAsBuildModule calcAsBuild = new BaseCalcAsBuildModule(appData.DataCenter);
            // If no default start and end points are found, the tool ends with Cancel and shows no
            // message of its own.
            if (!calcAsBuild.FindDefaultBPEP())
            {
                return DialogResult.Cancel;
            }
            // Copies the start and end coordinates and cumulative values into the shared as-built
            // data so the page form can read them from appData.
            appData.BaseCalcAsBuiltData.DataCenter = appData.DataCenter;
            appData.BaseCalcAsBuiltData.CoordBP = calcAsBuild.CoordBP;
            appData.BaseCalcAsBuiltData.CoordEP = calcAsBuild.CoordEP;
            appData.BaseCalcAsBuiltData.CumulativeBP = calcAsBuild.CumulativeBP;
            appData.BaseCalcAsBuiltData.CumulativeEP = calcAsBuild.CumulativeEP;

            //--- Judge there is Cross section data or not
            RecordModuleData recordData = new RecordModuleData(appData.DataCenter);
            // A null list and an empty list are both treated as having no design cross sections.
            if (recordData.XSectionList == null || recordData.XSectionList.Count == 0)
            {
                MesBox.Show(Properties.Resources.WarMes_HaveADesignProblem, MessageBoxIcon.Warning);
                return DialogResult.Cancel;
            }

            DialogResult ret;
            // The using block disposes the form once the dialog closes; its result is kept in ret
            // first.
            using (BatterRailPageForm BatterRailPage = new BatterRailPageForm(appData))
            {
                ret = BatterRailPage.ShowDialog();
            }
            return ret;
        }
    }
}
