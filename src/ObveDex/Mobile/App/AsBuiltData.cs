/*
 * Holds the state of one as-built check session and turns a single total-station reading into an
 * as-built result. Setup code fills in the plan values, the begin and end points inherited from
 * the base class, and an AsBuildView calculator. CalcAsBuilt_Sv then converts a reading into a
 * measured coordinate, places it on the road through RoadCalc, and hands that road position plus
 * the plan values to AsBuildView. CoordMeasure and TSRawData have getters only, so every caller
 * shares and changes the same instances in place.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形確認データ
	/// </summary>
	internal class AsBuiltData : BaseCalcAsBuiltData
	{
		#region Constructors
		/// <summary>
		/// 出来形確認データ
		/// </summary>
		public AsBuiltData()
			: base()
		{
		}

		#endregion 

		#region property 
		/// <summary>
		/// 設定
		/// </summary>
		public StationSetup StationSetup
		{
			get { return m_StationSetup; }
			set { m_StationSetup = value; }
		}

		/// <summary>
		/// 次元
		/// </summary>
		public Dimention Dimention
		{
			get { return m_Dimention; }
			set { m_Dimention = value; }
		}

		/// <summary>
		/// 計測位置情報
		/// </summary>
		public RoadPosition RoadMeasure
		{
			get { return m_RoadMeasure; }
			set { m_RoadMeasure = value; }
		}

		/// <summary>
		/// 計画位置情報
		/// </summary>
		public RoadPosition RoadPlan
		{
			get { return m_RoadPlan; }
			set { m_RoadPlan = value; }
		}

		/// <summary>
		/// 出来形描画用位置情報
		/// </summary>
		public RoadPosition RoadPositionForDraw
		{
			get { return m_RoadPositionForDraw; }
			set { m_RoadPositionForDraw = value; }
		}

		/// <summary>
		/// 計測平面位置
		/// </summary>
		public SurveyCoordinate CoordMeasure
		{
			get { return m_CoordMeasure; }
		}

		/// <summary>
		/// 計画断面位置
		/// </summary>
		public SurveyCoordinate CoordCenter
		{
			get { return m_CoordCenter; }
			set { m_CoordCenter = value; }
		}

		/// <summary>
		/// 図面中心線情報
		/// </summary>
		public ComposedPoint CenterComposedPoint
		{
			get { return m_CenterComposedPoint; }
			set { m_CenterComposedPoint = value; }
		}

		/// <summary>
		/// 累距
		/// </summary>
		public Distance CumulativeDistPlan
		{
			get { return m_CumulativeDistPlan; }
			set { m_CumulativeDistPlan = value; }
		}

		/// <summary>
		/// 幅員：値
		/// </summary>
		public Distance Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		/// <summary>
		/// 法勾配：値
		/// </summary>
		public Distance Slant
		{
			get { return m_Slant; }
			set { m_Slant = value; }
		}

		/// <summary>
		/// センター高：値
		/// </summary>
		public Distance Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

		/// <summary>
		/// 出来形計算モジュール
		/// </summary>
		public CalcAsBuildView AsBuildView
		{
			get { return m_AsBuildView; }
			set { m_AsBuildView = value; }
		}

		/// <summary>
		/// Laser測定データ
		/// </summary>
		public TSRawData TSRawData
		{
			get { return m_TSRawData; }
		}

		#endregion

		#region Method 
		/// <summary>
		/// 計画平面座標
		/// 計画断面座標
		/// </summary>
		public void Clear()
		{
			// Empties the four coordinate objects in place rather than replacing them. Road
			// positions, plan distance, Width, Height and Slant keep their values.
			this.CoordCenter.Empty();
			this.CoordMeasure.Empty();

			CoordBP.Empty();
			CoordEP.Empty();
		}

		/// <summary>
		/// Ｓｖ計測時
		/// </summary>
		public bool CalcAsBuilt_Sv(
			TSRawData tsRawData, 
			bool mode, 
			bool duplicateCalcFlag, 
			ref bool duplicate)
		{
			// Reset first so that every return path, including the early failures, reports no
			// duplicate.
			duplicate = false;
			// A reading without a slope distance cannot be turned into a coordinate. The measured
			// coordinate, the calculator output and RoadMeasure are all cleared, and the call
			// fails. AsBuildView must already be assigned, because its field starts as null.
			if (tsRawData.SlopeDistance == Distance.DataEmpty)
			{
				// Coord算出不可
				CoordMeasure.Empty();

				AsBuildView.Clear();
				RoadMeasure = null;
				return false;
			}

			// 計測位置算出
			CoordMeasure.Coordinate = this.DataCenter.CurrentStation.GetTargetCoordinate(tsRawData);

			// 計測位置座標算出
			this.RoadMeasure = RoadCalc.CalcAsBuilt(
				this.DataCenter, 
				this.CoordMeasure.Coordinate, 
				CumulativeBP, 
				CumulativeEP, 
				mode);
			// RoadCalc gives null when the point cannot be placed on the road. RoadMeasure then
			// stays null, the calculator is cleared and false is returned. CoordMeasure keeps the
			// computed coordinate.
			if (this.RoadMeasure != null)
			{
				// 出来形情報取得
				AsBuildView.Calc(
					this.RoadMeasure,
					this.CoordMeasure,
					this.CoordCenter,
					this.CumulativeDistPlan,
					this.Dimention,
					this.Width,
					this.Height,
					this.Slant,
					CumulativeBP,
					CumulativeEP);

				// The duplicate check runs only when a plan position is set, BrakeList has at
				// least one entry and the caller asked for it. Its outcome goes out through
				// duplicate and does not change the true return value.
				if (this.RoadPlan != null && this.DataCenter.BrakeList != null && this.DataCenter.BrakeList.Count != 0)
				{
					// 追加  BM--->通番用
					if (duplicateCalcFlag)
					{	// 計画位置[0+000]に通番の計測点が存在するかチェック
						duplicate = RoadUtility.CheckNumberPointOnCenterLineDuplicate(
										this.DataCenter,
										this.RoadPlan.Name);
					}
				}
				return true;
			}
			AsBuildView.Clear();
			return false;
		}

		#endregion

		#region Member
		private StationSetup m_StationSetup = null;
		private Dimention m_Dimention = Dimention.Dimention_2D; // 次元
		private RoadPosition m_RoadMeasure = new RoadPosition(); // 計測平面点
		private RoadPosition m_RoadPlan = null; // 計画平面位置
		private RoadPosition m_RoadPositionForDraw = null; // 出来形描画用
		private SurveyCoordinate m_CoordMeasure = new SurveyCoordinate(); // 出来形計算用
		private ComposedPoint m_CenterComposedPoint = new ComposedPoint(); // 中心線情報
		private SurveyCoordinate m_CoordCenter = new SurveyCoordinate(); // 出来形計算用
		private Distance m_CumulativeDistPlan = Distance.DataEmpty; // 累距
		//--------------------
		// 以下の値を設定して、ListView表示・Register保存の処理を行います。
		//--------------------
		private Distance m_Width = Distance.DataEmpty;// 幅員：値
		/// <summary>
		/// Width starts as DataEmpty, while Slant and Height start at zero, so a fresh object
		/// already carries numeric slope and height values.
		/// </summary>
		private Distance m_Slant = (Distance)0d;// 法勾配：値
		private Distance m_Height = (Distance)0d;// センター高：値
		private TSRawData m_TSRawData = new TSRawData(); // Laser計測データ
		private CalcAsBuildView m_AsBuildView = null;// 出来形計算モジュール
		#endregion
	}
}
