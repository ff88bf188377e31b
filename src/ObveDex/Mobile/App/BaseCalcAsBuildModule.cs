/*
 * Sets the BP and EP points for as-built calculation from the two ends of the selected horizontal
 * alignment, then checks them by locating each one on the road with RoadCalc.CalcAsBuilt.
 * CurrentRoadInfo reads the alignment held by the DataCenter and gets its end coordinates from the
 * database. FindDefaultBPEP looks those coordinates up by ID, stores them in CoordBP and CoordEP,
 * and then calls CheckSelectedData, which reads them and fills CumulativeBP and CumulativeEP. The
 * static CheckSelectCoord overloads check a single picked coordinate and show the matching
 * warning.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 
	/// BaseCalcAsBuildModule クラス
	/// 
	/// ※ クラス概要 ※
	/// 
	/// </summary>
	public class BaseCalcAsBuildModule : BaseCalcAsBuiltData
	{
		#region プロパティ


		#endregion

		#region 外部へ公開するメンバ (コンストラクタ)

		/// <summary>
		/// 
		/// インスタンスを初期化します。
		/// 
		/// </summary>
		/// <param name="instance">DataCenterクラスのインスタンス</param>
		public BaseCalcAsBuildModule(DataCenter instance)
		{
			DataCenter = instance;
		}
		#endregion

		#region 外部へ公開するメンバ (メソッド)


		/// <summary>
		/// BP測点、EP測点を直線の始点、終点より設定する。
		/// </summary>
		public bool FindDefaultBPEP()
		{
			// 測点に使用する線形を取得
			CurrentRoadInfo crInfo = new CurrentRoadInfo(DataCenter);

			// Constructing CurrentRoadInfo throws DCException when no alignment is selected, and
			// that exception reaches the caller. StartPoint and EndPoint stay null when the
			// alignment has no geometry elements.
			SurveyCoordinate BpCoord = crInfo.StartPoint;
			if (BpCoord == null)
			{
				MesBox.Show(Resources.ErrMes_NotStart, MessageBoxIcon.Error);
				return false;
			}
			SurveyCoordinate EpCoord = crInfo.EndPoint;
			if (EpCoord == null)
			{
				MesBox.Show(Resources.ErrMes_NotStart, MessageBoxIcon.Error);
				return false;
			}
			CoordinateControl cc = new CoordinateControl(DataCenter);
			CoordBP = cc.SearchCoordinateByID(crInfo.StartPoint.CoordID);
			CoordEP = cc.SearchCoordinateByID(crInfo.EndPoint.CoordID);

			// FindDefaultBPEP returns true once both end points exist, whatever CheckSelectedData
			// returns. When that check fails, CumulativeBP and CumulativeEP keep their earlier
			// values.
			CheckSelectedData();

			return true;
		}

		/// <summary>
		/// 入力項目が正しいかチェックする。
		/// </summary>
		public bool CheckSelectedData()
		{
			// Each point is projected onto the road to get its cumulative distance. A null result
			// from either call fails the check before any field is changed.
			RoadPosition rpBP = RoadCalc.CalcAsBuilt(DataCenter, CoordBP.Coordinate, false);
			if (rpBP == null)
			{
				return false;
			}

			RoadPosition rpEP = RoadCalc.CalcAsBuilt(DataCenter, CoordEP.Coordinate, false);
			if (rpEP == null)
			{
				return false;
			}

			// EP must not lie before BP along the road, though equal distances pass. For example,
			// BP at 120 m and EP at 80 m gives -40, so the method returns false.
			if ((rpEP.CumulativeDist - rpBP.CumulativeDist) < 0)
			{
				return false;
			}

			// BPとEPの追加側長を設定する
			CumulativeBP = rpBP.CumulativeDist;
			CumulativeEP = rpEP.CumulativeDist;

			return true;
		}

		/// <summary>
		/// 座標の選択状態を確認する
		/// </summary>
		/// <param name="coord">確認対象の座標</param>
		/// <returns>true : 選択済み/false : 未選択</returns>
		public static bool CheckSelectCoord(SurveyCoordinate coord)
		{
			// Passes mode false, so an unselected coordinate always produces a warning.
			return CheckSelectCoord(coord, false);
		}

		/// <summary>
		/// 座標の選択状態を確認する
		/// </summary>
		/// <param name="coord">確認対象の座標</param>
		/// <param name="mode">trueで未選択時の警告非表示</param>
		/// <returns>true : 選択済み/false : 未選択</returns>
		public static bool CheckSelectCoord(SurveyCoordinate coord, bool mode)
		{
			// A null coordinate is warned about even when mode is true. Mode only silences the
			// empty-name case below.
			if (coord == null)
			{
				MesBox.Show(Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
				return false;
			}

			if (coord.IsExist2D() == false)
			{
				// When there are no 2D coordinates, an empty point name counts as unselected and
				// is silent if mode is true. A named point with no coordinates gets its own
				// warning regardless of mode.
				if (coord.PointName == string.Empty)
				{
					if (mode == true)
					{
						return false;
					}
					MesBox.Show(Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
					return false;
				}
				else
				{
					MesBox.Show(Resources.WarMes_NotCoordData, MessageBoxIcon.Warning);
					return false;
				}
			}
			return true;
		}
		#endregion
	}

	/// <summary>
	/// Resolves the start and end coordinates once, in the constructor. Every other property reads
	/// m_dc.Horizontal on each access, so those properties follow later changes to it.
	/// </summary>
	class CurrentRoadInfo
	{
		private BaseDataCenter m_dc;
		private SurveyCoordinate m_startPoint = null;
		private SurveyCoordinate m_endPoint = null;

		public CurrentRoadInfo(BaseDataCenter dc)
		{
			m_dc = dc;

			if (dc.Horizontal != null && dc.Horizontal.HorizontalID != 0 && dc.Horizontal == null)
			{
				dc.Horizontal = DbHorizontal.SearchDB (dc.DBConnection, dc.Horizontal.HorizontalID);
			}
			
			// The start point comes from the first geometry element's StartPntID and the end point
			// from the last element's EndPntID. When there are no elements, both stay null.
			if (dc.Horizontal != null)
			{
				List<DbGmElement> dbGmList = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
				if (dbGmList != null && dbGmList.Count > 0)
				{
					m_startPoint = CoordinateControl.ConvertToSurveyCoordinate(DbElementPnt.SearchDB (m_dc.DBConnection, dbGmList[0].StartPntID));
					m_endPoint = CoordinateControl.ConvertToSurveyCoordinate(DbElementPnt.SearchDB(m_dc.DBConnection, dbGmList[dbGmList.Count -1].EndPntID));
				}
			}
			else
			{
				throw new DCException(Resources.MessageWar_SelectRoad);
			}
		}

		/// <summary>
		/// 平面線形の線形ID
		/// </summary>
		public int HorizontalID
		{
			get { return m_dc.Horizontal.HorizontalID; }
		}

		/// <summary>
		/// 平面線形の線形名
		/// </summary>
		public string Name
		{
			get { return m_dc.Horizontal.Name; }
		}

		/// <summary>
		/// 平面線形の始点の追加距離
		/// </summary>
		public Distance StartCumulativeDist
		{
			get { return m_dc.Horizontal.CumulativeDist; }
		}

		/// <summary>
		/// 平面線形の終点の追加距離
		/// </summary>
		public Distance EndCumulativeDist
		{
			// Adds the alignment length to the start cumulative distance; for example, 100 m plus
			// 250 m gives 350 m.
			get { return m_dc.Horizontal.CumulativeDist + m_dc.Horizontal.Length; }
		}

		/// <summary>
		/// 接線角
		/// </summary>
		public Angle TangentAngle
		{
			get { return m_dc.Horizontal.TangentAngle; }
		}

		/// <summary>
		/// 線形全長
		/// </summary>
		public Distance Length
		{
			get { return m_dc.Horizontal.Length; }
		}

		/// <summary>水平線形間隔</summary>
		public Distance Pitch
		{
			get { return m_dc.Horizontal.IntervalMain; }
		}

		/// <summary>水平線形補間間隔</summary>
		public Distance SubPitch
		{
			get { return m_dc.Horizontal.IntervalSub; }
		}

		/// <summary>
		/// 平面線形の始点の座標
		/// </summary>
		public SurveyCoordinate StartPoint
		{
			get { return m_startPoint; }
		}

		/// <summary>平面線形の終点の座標</summary>
		public SurveyCoordinate EndPoint
		{
			get { return m_endPoint; }
		}
	}

}
