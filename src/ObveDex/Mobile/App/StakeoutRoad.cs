
/*
 * Registers the road stakeout menu, one parent item with two children for point stakeout and list
 * stakeout, and opens the matching modal form for each. Both launchers reset the station's
 * coordinate check and require a selected road job and default begin and end points. When a check
 * fails they return OK or Cancel without showing a form. List stakeout also needs at least one
 * designed cross section. The static properties build names for stored settings, some under the
 * StakeoutRoad root and some bare.
 */
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class StakeoutRoad : RootModule
	{
		//=====Ô¤
		#region Ô¤
		public const string StkoutRoadRegKey = @"App\StakeoutRoad";
		#endregion

		//=====RXgN^
		#region RXgN^
		/// <summary>
		/// RXgN^
		/// </summary>
		public StakeoutRoad()
		{
			// Ë¦[ÌèðÝè
			AppMenu = new AppMenuItem[1];
			AppMenu[0] = new AppMenuItem();
			AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.StakeoutRoad);
			AppMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleStakeoutRoad;
			AppMenu[0].MenuItemString = MyMenuDefine.Stakeout_Road.ToString();
			// Two slots, filled below with the point entry and then the list entry.
			AppMenu[0].ChildMenu = new AppMenuItem[2];
			AppMenu[0].HelpContents = "so_road";
            

			//  Êº[ÌèðÝè
			AppMenu[0].ChildMenu[0] = new AppMenuItem();
			AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.StakeoutRoadPoint);
			AppMenu[0].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleStakeoutRoadPoint;
			AppMenu[0].ChildMenu[0].ExecFunc = RoadPoint;
			AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.Stakeout_RoadPoint.ToString();

			//  ¾î[ÌèðÝè
			AppMenu[0].ChildMenu[1] = new AppMenuItem();
			AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.StakeoutRoadList);
			AppMenu[0].ChildMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleStakeoutRoadList;
			AppMenu[0].ChildMenu[1].ExecFunc = RoadList;
			AppMenu[0].ChildMenu[1].MenuItemString = MyMenuDefine.Stakeout_RoadList.ToString();
		}
		#endregion

		#region StackoutPoint
		//
		//RoadPoint
		//¼H_WðsÁÄº[]
		//
		private DialogResult RoadPoint(object sender)
		{
			// sender must be an AppInstanceData, because the cast throws otherwise.
			AppInstanceData appData = (AppInstanceData)sender;
			RoadData data = new RoadData();
			data.DataCenter = appData.DataCenter;
			data.StationSetup = appData.StationSetup;
			// Reset before the checks, so it stays false even when no form is shown.
			data.StationSetup.CoordCheckDone = false;
			
			// øatH  µÈ¢Æ 
			JobManagerTool tool = new JobManagerTool(data.DataCenter);
			// No selected road job returns OK, while missing begin and end points return Cancel.
			if (tool.CheckSelected_JobRoad() != true) return DialogResult.OK;
			
			BaseCalcAsBuildModule Module = new BaseCalcAsBuildModule(data.DataCenter);
			if (Module.FindDefaultBPEP() == false) return DialogResult.Cancel;

			// The as-built data gets the DataCenter and the begin and end coordinates and
			// cumulative distances found above before the form receives it.
			data.BaseCalcAsBuiltData.DataCenter = data.DataCenter;
			data.BaseCalcAsBuiltData.CoordBP = Module.CoordBP;
			data.BaseCalcAsBuiltData.CoordEP = Module.CoordEP;
			data.BaseCalcAsBuiltData.CumulativeBP = Module.CumulativeBP;
			data.BaseCalcAsBuiltData.CumulativeEP = Module.CumulativeEP;

			// The form is disposed when the dialog closes, and its result goes back to the menu.
			using(RoadPointPageForm form = new RoadPointPageForm(data))
			{
			    return form.ShowDialog();
            }
		}
		#endregion

		#region StakeoutList
		//
		//RoadList
		//@¼H_WðsÁÄº[üðð¾·éiå©Ý²Ýj
		//
		private DialogResult RoadList(object sender)
		{
			AppInstanceData appData = (AppInstanceData)sender;
			RoadListData data = new RoadListData();
			data.DataCenter = appData.DataCenter;
			data.StationSetup = appData.StationSetup;
			data.StationSetup.CoordCheckDone = false;
			
			// øatH  µÈ¢Æ 
			JobManagerTool tool = new JobManagerTool(data.DataCenter);
			if (tool.CheckSelected_JobRoad() != true) return DialogResult.OK;

			BaseCalcAsBuildModule Module = new BaseCalcAsBuildModule(data.DataCenter);
			if (Module.FindDefaultBPEP() == false) return DialogResult.Cancel;

			RecordModuleData recordModuleData = new RecordModuleData(data.DataCenter);
			// A null or empty cross-section list shows a warning and cancels before the list form
			// opens.
			if(recordModuleData.XSectionList == null || recordModuleData.XSectionList.Count == 0)
			{
				MesBox.Show(Properties.Resources.WarMes_HaveADesignProblem, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}

			using (RoadListPageForm form = new RoadListPageForm(data))
			{
			    return form.ShowDialog();
            }
		}
		#endregion

		#region L[
        public static string RegRoot
        {
            get { return "StakeoutRoad"; }
        }

        private static string GetRegKey(string keyName)
        {
            // Joins the root with the name, e.g. CenterNo becomes StakeoutRoad\CenterNo.
            string path = Path.Combine(RegRoot, keyName);
            return path;
        }

		/// <summary>¼ÊÔ</summary>
		public static string StackCenterNo
		{
			get
			{
				return GetRegKey("CenterNo");
			}
		}

		/// <summary>¼ÊÔÝèlp</summary>
		public static string StackCenterAddDist
		{
			get
			{
				return GetRegKey("CenterAddDist");
			}
		}

		/// <summary>ÔpI¹</summary>
		public static string StackCumulativeDist
		{
			get
			{
				return GetRegKey("CumulativeDist");
			}
		}

		/// <summary>u©çªè</summary>
		public static string StackOffset
		{
			get
			{
				return GetRegKey("Offset");
			}
		}

		/// <summary>Zï</summary>
		public static string StackVertInterval
		{
			get
			{
				return GetRegKey("VertInterval");
			}
		}

		/// <summary>Xõ</summary>
		public static string StackSlopeRate
		{
			get
			{
				return GetRegKey("SlopeRate");
			}
		}

		/// <summary>ÊvZêJnÔ</summary>
		public static string StackXSecSp
		{
			get
			{
				// Unlike the names above, this name and the cross-section and pitch names after it
				// are not placed under RegRoot.
				return "XSectionStart";
			}
		}

		/// <summary>ÊvZêI¹Ô</summary>
		public static string StackXSecEp
		{
			get
			{
				return "XSectionEnd";
			}
		}


		/// <summary>ÊvZêJnÔ</summary>
		public static string StackXSecSubSp
		{
			get
			{
				return "XSectionSubStart";
			}
		}

		/// <summary>ÊvZêI¹Ô</summary>
		public static string StackXSecSubEp
		{
			get
			{
				return "XSectionSubEnd";
			}
		}

		/// <summary>jbY\ü¤ÔÔ</summary>
		public static string StackPitchWidth
		{
			get
			{
				return "PitchWidth";
			}
		}
		#endregion
	}
}
