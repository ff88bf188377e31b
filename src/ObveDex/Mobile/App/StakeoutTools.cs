/*
 * Static helpers for stakeout screens. They turn a station and one raw instrument observation into
 * a measured point, and they check a selected design point before stakeout, showing a warning box
 * when it fails. They also report whether a point is measured but not yet recorded, clear measured
 * data, and fill list views with per-point differences. There are two layouts, coordinate
 * differences (DB) and station-relative front/back and left/right (SV), each in 2D or 3D. Rows use
 * flags 0 (measured, unrecorded), 1 (unmeasured) and 2 (recorded), the same order as the images in
 * GetImageList.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 杭打ち処理で利用するユーティリティクラス(ツールクラス)です。
	/// </summary>
	public class StakeoutTools
	{
		/// <summary>
		/// 手簿の調査点1点の座標計算を行います。
		/// </summary>
		/// <param name="station">自局情報</param>
		/// <param name="tsRawData">計測点の器械観測値</param>
		/// <param name="pointName">測定点点名</param>
		/// <param name="svCoord">計測点座標</param>
		public static void CalcMsrPoint2D(
			Station station,
			TSRawData tsRawData,
			string pointName,
			ref SurveyCoordinate svCoord)
		{
			// A null observation returns without writing svCoord, so the caller's existing name
			// and coordinate stay as they were. The station is not null-checked.
			if (tsRawData == null)
				return;

			Coordinate cd = station.GetTargetCoordinate(tsRawData);
			// CalcMsrPoint3D keeps the Z that GetTargetCoordinate returns; this 2D variant marks
			// it empty, so the result carries only N and E.
			cd.Z = Distance.DataEmpty;	// Z座標の計算処理のため、Z値のみ初期化
			svCoord.Coordinate = cd;
			svCoord.PointName = pointName;
		}

		/// <summary>
		/// 手簿の調査点1点の座標計算を行います。
		/// </summary>
		/// <param name="station"></param>
		/// <param name="tsRawData"></param>
		/// <param name="pointName"></param>
		/// <param name="svCoord"></param>
		public static void CalcMsrPoint3D(
			Station station,
			TSRawData tsRawData,
			string pointName,
			ref SurveyCoordinate svCoord)
		{
			if (tsRawData == null)
				return;

			svCoord.Coordinate = station.GetTargetCoordinate(tsRawData);
			svCoord.PointName = pointName;
		}

		/// <summary>
		/// 選択された座標の整合性をチェックします。
		/// </summary>
		/// <param name="coord">選択座標</param>
		/// <param name="station">自局情報</param>
		/// <returns>【真】 問題ない場合  【偽】 問題ある場合</returns>
		public static bool CheckSelectCoord(SurveyCoordinate coord, Station station)
		{
			// A null selection shows the same warning as a point that has neither a name nor
			// coordinates.
			if (coord == null)
			{
				MesBox.Show(Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
				return false;
			}

			// A coordinate counts as missing only when N and E are both empty. A point with N set
			// and E empty passes this test.
			if (coord.Coordinate.N == Distance.DataEmpty &&
				coord.Coordinate.E == Distance.DataEmpty)
			{
				if (coord.PointName == string.Empty)
				{
					//点名もなければ座標値もない
					MesBox.Show(Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
				}
				else
				{
					//点名はあるが座標値がない
					MesBox.Show(Resources.WarMes_NotCoordData, MessageBoxIcon.Warning);
				}
				// Both warning branches reject the point, and only the message differs.
				return false;
			}

			// 自局点と同じ場所にある設計値はエラーとする。
			if (station != null)
			{
				// A null station skips this test. Otherwise a design point that RoundCalc.Equals2D
				// treats as equal to the instrument position is rejected.
				if (RoundCalc.Equals2D(coord.Coordinate, station.InstrumentCoordinate))
				{
					MesBox.Show(Resources.WarMes_SameInstCoord, MessageBoxIcon.Warning);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 現時点の設計データリストを見て、一つでも記録可能な点があれば|真|を返します。
		/// </summary>
		/// <param name="stakeoutInfoList">設計データのリスト</param>
		/// <returns>【真】 1点でも計測済みである場合  【偽】 1点も計測されていない場合</returns>
		public static bool CheckExitStakeoutFinished(List<BaseStakeoutInfo> stakeoutInfoList)
		{
			// An empty list gives false. A null list throws at the foreach.
			bool isRecord = false;

			foreach (BaseStakeoutInfo info in stakeoutInfoList)
			{
				// Returns at the first entry that is finished but not recorded. An entry that is
				// finished and already recorded does not count.
				if (info.IsStakeoutFinished() && !info.Record)
				{
					isRecord = true;
					return isRecord;
				}
			}

			return isRecord;
		}

		/// <summary>
		/// 設計データを見て、記録可能な点であれば|真|を返します。
		/// </summary>
		/// <param name="stakeoutInfo">設計データ</param>
		/// <returns>【真】 計測済みで未記録である場合  【偽】 それ以外の場合</returns>
		public static bool CheckExitStakeoutFinished(BaseStakeoutInfo stakeoutInfo)
		{
			// Single-item form of the list check, using the same finished-and-unrecorded
			// condition.
			if (stakeoutInfo.IsStakeoutFinished() && !stakeoutInfo.Record)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 杭打ち済み点の情報を削除します。
		/// 7点設定では杭打ち点を作っているのでその点を消すときにこれを使います。
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		public static void ClearMeasuredStakeoutPoint(BaseStakeoutInfo stakeoutInfo)
		{
			// Clears both the raw observation and the measured coordinate. The design coordinate
			// in StakeoutCoordinate is not touched.
			stakeoutInfo.TsRawData = null;
			stakeoutInfo.MeasureCoordinate.Empty();
		}

		#region DiffViewGroup用

		/// <summary>
		/// 観測結果詳細のListViewに設計データリストを表示します。
		/// 2次元表示
		/// </summary>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		public static void SetListViewDetailDB2D(
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			// The header is built before the rows because SetHeaderColumnDetailDB clears the list
			// view, which would also remove any rows already added.
			SetHeaderColumnDetailDB(false, listView);
			SetListViewDetailDB(false, input, listView);
		}

		/// <summary>
		/// カラムヘッダを作ります。
		/// </summary>
		/// <param name="mode">trueであれば3次元用 falseであれば2次元用</param>
		/// <param name="listView">ListView</param>
		private static void SetHeaderColumnDetailDB(bool mode, BaseListView listView)
		{
			// Column widths are passed to AddColumns. The fourth, vertical column is added only in
			// 3D mode.
			const int pointCol = 80;	//設計点
			const int diffNCol = 60;	//切盛
			const int diffECol = 60;	//左右
			const int diffZCol = 60;	//上下

			// Clearing first lets the same view switch between the 2D and 3D layouts without
			// leftover columns.
			listView.Clear();

			listView.AddColumns(Resources.ListView_StakeoutPt, pointCol, HorizontalAlignment.Left);
			listView.AddColumns(AppResources.GetLabelFirstDiff(), diffNCol, HorizontalAlignment.Right);
			listView.AddColumns(AppResources.GetLabelSecondDiff(), diffECol, HorizontalAlignment.Right);
			if (mode)
				listView.AddColumns(AppResources.GetLabelThirdDiff(), diffZCol, HorizontalAlignment.Right);
		}

		/// <summary>
		/// 設計座標リストを基にオフセット値を算出し、表示は切盛・左右(・上下)表示で行います。
		/// 通常盛は赤表示で反映は楕円表示で反映します。
		/// 記録済みの場合は青表示となります。
		/// </summary>
		/// <param name="mode">trueであれば3次元用 falseであれば2次元用</param>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		private static void SetListViewDetailDB(
			bool mode,
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			// The array length matches the column count for the mode. One array is reused for
			// every row, and each branch overwrites every slot before AddList, so no value leaks
			// from the previous row.
			string[] values;
			if (mode)
				values = new[] { string.Empty, string.Empty, string.Empty, string.Empty };
			else
				values = new[] { string.Empty, string.Empty, string.Empty };

			foreach (BaseStakeoutInfo info in input)
			{
				if (info.IsStakeoutFinished())
				{
					//[勾配が考慮された]　設計座標
					Coordinate sCoord = info.StakeoutCoordinate.Coordinate;
					//座標誤差
					Coordinate diff = new Coordinate(
						Distance.DataEmpty,
						Distance.DataEmpty,
						Distance.DataEmpty);

					// When the slope distance is empty, diff stays all-empty and the columns show
					// the formatting of DataEmpty. Finished entries are expected to have non-null
					// TsRawData here.
					if (info.TsRawData.SlopeDistance != Distance.DataEmpty)
						diff = info.MeasureCoordinate.Coordinate - sCoord;

					values[0] = info.StakeoutCoordinate.PointName;
					values[1] = AppResources.ToString(diff.N, false);
					values[2] = AppResources.ToString(diff.E, false);
					if (mode)
						values[3] = AppResources.ToString(diff.Z, false);


					// Recorded rows use flag 2 and measured but unrecorded rows use flag 0.
					int colorFlag = info.Record ? 2 : 0;
					listView.AddList(values, colorFlag);
				}
				else
				{
					values[0] = info.StakeoutCoordinate.PointName;
					values[1] = string.Empty;
					values[2] = string.Empty;
					if (mode)
						values[3] = string.Empty;

					// Unmeasured rows keep only the point name and use flag 1.
					listView.AddList(values, 1);
				}
			}
		}

		/// <summary>
		/// 観測結果詳細のListViewに設計データリストを表示します。
		/// 3次元表示
		/// </summary>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		public static void SetListViewDetailDB3D(
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			SetHeaderColumnDetailDB(true, listView);
			SetListViewDetailDB(true, input, listView);
		}
		#endregion

		#region StationViewGroup用
		/// <summary>
		/// 観測結果詳細のListViewに設計データリストを表示します。
		/// 2次元表示
		/// </summary>
		/// <param name="station"></param>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		public static void SetListViewDetailSV2D(
			Station station,
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			// Same order as the DB pair: clear and build the header, then add the rows.
			SetHeaderColumnDetailSV(false, listView);
			SetListViewDetailSV(station, false, input, listView);
		}

		/// <summary>
		/// カラムヘッダを作ります。
		/// </summary>
		/// <param name="mode">trueであれば3次元用 falseであれば2次元用</param>
		/// <param name="listView">ListView</param>
		private static void SetHeaderColumnDetailSV(bool mode, BaseListView listView)
		{
			const int pointCol = 80;	//設計点
			const int diffNCol = 60;	//前後
			const int diffECol = 60;	//左右
			const int diffZCol = 60;	//上下

			listView.Clear();

			// Unlike the DB header, these columns use the AddColumns overload without an explicit
			// alignment.
			listView.AddColumns(Resources.ListView_StakeoutPt, pointCol);
			listView.AddColumns(Resources.ListView_FrontBack, diffNCol);
			listView.AddColumns(Resources.ListView_LeftRight, diffECol);
			if (mode)
				listView.AddColumns(Resources.ListView_UpDown, diffZCol);
		}

		/// <summary>
		/// 設計座標リストを基にオフセット値を算出し、表示を前後左右(・上下)表示で行います。
		/// 通常盛は赤表示で反映は楕円表示で反映します。
		/// 記録済みの場合は青表示となります。
		/// </summary>
		/// <param name="station"></param>
		/// <param name="mode">trueであれば3次元用 falseであれば2次元用</param>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		private static void SetListViewDetailSV(
			Station station,
			bool mode,
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			string[] values;
			if (mode)
				values = new[] { string.Empty, string.Empty, string.Empty, string.Empty };
			else
				values = new[] { string.Empty, string.Empty, string.Empty };

			foreach (BaseStakeoutInfo info in input)
			{
				if (info.IsStakeoutFinished())
				{
					//[勾配が考慮された]　設計座標
					Coordinate sCoord = info.StakeoutCoordinate.Coordinate;
					// CalcStakeout is built from the station and the design coordinate. CalcDiff
					// with the stored observation then fills Length, Width and DiffUpDown.
					CalcStakeout calc = new CalcStakeout(station, sCoord);
					calc.CalcDiff(info.TsRawData);
					// Length and Width are negated before display, so a computed Length of 0.120
					// appears as -0.120. DiffUpDown is shown without negation.
					calc.Width *= (Distance)(-1.0);
					calc.Length *= (Distance)(-1.0);
					values[0] = info.StakeoutCoordinate.PointName;
					// Length fills the front/back column and Width fills the left/right column,
					// matching the header order.
					values[1] = AppResources.ToString(calc.Length, false);
					values[2] = AppResources.ToString(calc.Width, false);
					if (mode)
						values[3] = AppResources.ToString(calc.DiffUpDown, false);

					int colorFlag = info.Record ? 2 : 0;
					listView.AddList(values, colorFlag);
				}
				else
				{
					values[0] = info.StakeoutCoordinate.PointName;
					values[1] = string.Empty;
					values[2] = string.Empty;
					if (mode)
						values[3] = string.Empty;

					listView.AddList(values, 1);
				}
			}
		}

		/// <summary>
		/// 観測結果詳細のListViewに設計データリストを表示します。
		/// 3次元表示
		/// </summary>
		/// <param name="station"></param>
		/// <param name="input">設計データのリスト</param>
		/// <param name="listView">ListView</param>
		public static void SetListViewDetailSV3D(
			Station station,
			List<BaseStakeoutInfo> input,
			BaseListView listView)
		{
			SetHeaderColumnDetailSV(true, listView);
			SetListViewDetailSV(station, true, input, listView);
		}
		#endregion

		/// <summary>
		/// 照査結果表示用コントロールで表示するアイコンのリストを返します。
		/// Index0  IconType.StakeoutFinished		計測済み・未記録アイコン
		/// Index1  IconType.StakeoutUnFinished	未計測アイコン
		/// Index2  IconType.StakeoutRegistered	記録済みアイコン
		/// </summary>
		/// <returns>照査結果表示用コントロールで表示するリスト</returns>
		public static ImageList GetImageList()
		{
			// The order of the Add calls below fixes the indices 0, 1 and 2. Those indices line up
			// with the row flags used in the list views.
			System.Drawing.Icon iconWarn = AppResources.LoadIcon(IconType.StakeoutFinished);
			System.Drawing.Icon iconMeasured = AppResources.LoadIcon(IconType.StakeoutUnFinished);
			System.Drawing.Icon iconRecorded = AppResources.LoadIcon(IconType.StakeoutRegistered);
			//ImageList作成
			ImageList imgList = new ImageList();
			// The image size comes from the first icon only, and every image is held at that size.
			imgList.ImageSize = new System.Drawing.Size(iconWarn.Width, iconWarn.Height);
			//Index0  IconType.StakeoutFinished
			//Index1  IconType.StakeoutUnFinished
			//Index2  IconType.StakeoutRegistered
			imgList.Images.Add(iconWarn);
			imgList.Images.Add(iconMeasured);
			imgList.Images.Add(iconRecorded);
			return imgList;
		}


		/// <summary>
		/// 照査結果表示用コントロールに設定するアイコンのタイプを返します。
		/// 【計測済み・未記録】 IconType.StakeoutFinished
		/// 【記録済み】 IconType.StakeoutRegistered
		/// 【未計測・データなし】 IconType.StakeoutUnFinished
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public static IconType GetStakeoutIconType(BaseStakeoutInfo info)
		{
			// A null info gets the same unmeasured icon as an entry that is not finished.
			if (info != null)
			{
				//計測済み
				if (info.IsStakeoutFinished())
				{
					//記録済みかどうか
					if (info.Record == false)
						return IconType.StakeoutFinished;
					else
						return IconType.StakeoutRegistered;
				}
				//未計測
				else
					return IconType.StakeoutUnFinished;
			}

			//データなし
			return IconType.StakeoutUnFinished;
		}
	}
}
