/*
 * Static entry points for road design dialogs. Each opens a modal form inside a using block, so
 * the form is disposed once ShowDialog returns, and passes the DataCenter through. The vertical
 * dialog triggers recalculation when it reports edits, and the list and map pickers hand the
 * chosen SurveyCoordinate to a caller-supplied callback.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{	// ロード設計用ツールを管理するクラス
	public static class RoadPlan
	{	// 横断データ編集
		public static DialogResult RoadXSection(DataCenter instance)
		{
			using (XSectionDataPageManage form = new XSectionDataPageManage(new XSectionEditData(instance)))
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// 法線/縦断
		/// </summary>
		public static DialogResult RoadVertical(DataCenter instance)
		{
			DialogResult result = DialogResult.Cancel;

			using(ListViewVertical form = new ListViewVertical(instance))
			{
				result = form.ShowDialog();

				// 計算した中心線高に計画高を更新
				if(form.EditFlag == true)
				{
					// Runs only when the dialog reports edits. Center-line elevation is
					// recalculated first, then the CAD road data is set up.
					SelectRoad.CalcCenterLineElevation(instance);
					SelectRoad.SetupCadRoadData(instance);
				}

				return result;
			}
		}

		#region リスト地図タッチボタン

		/// <summary>
		/// リスト・地図起動
		/// </summary>
		internal static void ListButton(EventHandler callBackFunc, DataCenter dc, SurveyCoordinate InitCoord)
		{	// 選択フォーム
			using (ListSelectForm form = new ListSelectForm(dc))
			{
				form.SurveyCoordinate = InitCoord;
				form.SearchPointType = CoordSelectModule.Type.AllPoint;
				// The callback fires only on OK, with the chosen SurveyCoordinate as sender and
				// empty args. A null callback is skipped.
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (callBackFunc != null)
						callBackFunc(form.SurveyCoordinate, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// リスト・地図起動
		/// </summary>
		internal static void MapButton(EventHandler callBackFunc, DataCenter dc, SurveyCoordinate InitCoord)
		{	// 選択フォーム
			// Follows the same flow as ListButton, using the map picker.
			using (MapSelectForm form = new MapSelectForm(dc))
			{
				form.SurveyCoordinate = InitCoord;
				form.SearchPointType = CoordSelectModule.Type.AllPoint;
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (callBackFunc != null)
						callBackFunc(form.SurveyCoordinate, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// ロード設計用ツールボタンのアイコン設定
		/// </summary>
		/// <param name="button_List">リスト選択ボタン</param>
		/// <param name="button_Map">地図選択ボタン</param>
		internal static void SetButtonIcon(UIParts.BaseButton button_List,
			UIParts.BaseButton button_Map)
		{
			// Both buttons must be non-null.
			button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}
		#endregion

		#region 法面処理
		/// <summary>
		/// 法面処理
		/// </summary>
		public static bool FormControl(DataCenter instance)
		{
			return true;
		}
		#endregion
	}

}
