/*
 * Registers the as-built check as an application menu entry and starts it when chosen. The entry
 * calls AsBuilt, which builds a fresh AsBuiltData from the application instance and requires a
 * road job to be selected. SurveyAsBuildMain then resets the data, finds the default begin and end
 * points, and shows the page manager as a modal dialog. The static members supply registry key
 * paths, layer names and the shared end-of-module confirmation.
 */
using System;
using System.Windows.Forms;
using System.IO;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形確認起動
	/// </summary>
	public class SurveyAsBuilt : RootModule
	{

		#region コンストラクタ
		/// <summary>
		/// 出来形確認画面起動
		/// </summary>
		public SurveyAsBuilt()
			: base()
		{
			AppMenu = new AppMenuItem[1];
			AppMenu[0] = new AppMenuItem();
			AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyAsBuilt);
			AppMenu[0].Title = Resources.TitleSurveyAsBuilt;
			AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(AsBuilt);
			AppMenu[0].MenuItemString = MyMenuDefine.Survey_AsBuilt.ToString();
		}
		#endregion

		#region メニュー起動
		/// <summary>
		/// 出来形確認起動
		/// </summary>
		private DialogResult AsBuilt(
			object sender)
		{
			DialogResult ret = DialogResult.Cancel;
			try
			{
				// The menu passes an AppInstanceData as sender. Any other type throws here; the
				// exception is caught below and the method returns Cancel.
				AppInstanceData appInstanceData = (AppInstanceData)sender;
				AsBuiltData data = new AsBuiltData();
				data.DataCenter = appInstanceData.DataCenter;
				data.StationSetup = appInstanceData.StationSetup;

				// 路線選択
				JobManagerTool jobTool = new JobManagerTool(data.DataCenter);
				if (jobTool.CheckSelected_JobRoad())
				{
					return SurveyAsBuildMain(data);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
			return ret;
		}

		/// <summary>
		/// 出来形確認起動
		/// </summary>
		private DialogResult SurveyAsBuildMain(
			AsBuiltData data)
		{
			// Each start clears the coordinate-check flag and the data's coordinates, so none of
			// these carry over from an earlier run.
			data.StationSetup.CoordCheckDone = false;
			data.Clear();

			// BP/EP取得
			BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(data.DataCenter);
			// Without default begin and end points the module does not open. Otherwise the four
			// values found are copied into the data before the page manager receives it.
			if (!module.FindDefaultBPEP())
			{
				return DialogResult.Cancel;
			}
			data.CoordBP = module.CoordBP;
			data.CoordEP = module.CoordEP;
			data.CumulativeBP = module.CumulativeBP;
			data.CumulativeEP = module.CumulativeEP;

			// モジュール起動
			using (AsBuiltPageManage manage = new AsBuiltPageManage(data))
			{
				// The page manager is disposed once its dialog closes, and the dialog's result
				// becomes the menu result.
				return manage.ShowDialog();
			}
		}
		#endregion

		#region Registry
		private static string m_Root = "SurveyAsBuilt"; // レジストリ：ルート

		private static string GetRegKey(string keyName)
		{
			// Keys are relative to the module root. For example, "Width" becomes
			// SurveyAsBuilt\Width with the Windows separator.
			return Path.Combine(m_Root, keyName);
		}

		/// <summary>
		/// レジストリ キー用 文字列BP座標
		/// </summary>
		public static string StackCoordBP
		{
			get { return GetRegKey("CoordBP"); }
		}

		/// <summary>
		/// レジストリ キー用 文字列EP座標
		/// </summary>
		public static string StackCoordEP
		{
			get { return GetRegKey("CoordEP"); }
		}

		/// <summary>
		/// レジストリ キー用 文字列計画座標
		/// </summary>
		public static string StackCoordPlan
		{
			get { return GetRegKey("CoordPlan"); }
		}

		/// <summary>
		/// レジストリ キー用 文字列幅員
		/// </summary>
		public static string StackWidth
		{
			get { return GetRegKey("Width"); }
		}

		/// <summary>
		/// レジストリ キー用 文字列センター高
		/// </summary>
		public static string StackHeight
		{
			get { return GetRegKey("CenterHeight"); }
		}

		/// <summary>
		/// レジストリ キー用 文字列法勾配
		/// </summary>
		public static string StackSlant
		{
			get { return GetRegKey("Slant"); }
		}

		/// <summary>
		/// レジストリ ルート ディレクトリ
		/// </summary>
		public static string RegRoot
		{
			get { return Path.Combine("App", m_Root); }
		}

		/// <summary>
		/// レジストリ キー用 文字列次元
		/// </summary>
		public static string RegDimention
		{
			// Unlike the Stack keys, this name and RegSaveCoord are bare names that are not
			// combined with the root.
			get { return "Dimention"; }
		}

		/// <summary>
		/// レジストリ キー用 文字列座標保存
		/// </summary>
		public static string RegSaveCoord
		{
			get { return "SaveCoord"; }
		}
		#endregion

		#region Layer
		/// <summary>
		/// ラス図レイヤー名
		/// </summary>
		public static string LayerName
		{
			get { return "SurveyAsBuiltLayer"; }
		}

		/// <summary>
		/// ラス図レイヤー名
		/// </summary>
		public static string LayerNameDB
		{
			get { return "SurveyAsBuiltLayerDB"; }
		}
		#endregion

		#region static public
		/// <summary>
		/// モジュールの終了
		/// </summary>
		internal static bool AskEndModule()
		{
			// Only an explicit Yes ends the module; every other answer returns false.
			if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

	}
}
