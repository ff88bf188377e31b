/*
 * Plane surveying geometry on N/E/Z coordinates, exposed as static methods: azimuths, distances
 * and vertical angles between points, coordinates from angle and distance, corner cut-off lines
 * and arcs, station and offset against a line or a circular arc, division points, line and circle
 * intersections, polygon area and lengths, and radial or continuous measurement between points.
 * Most public methods clear their out results to empty values first, check inputs, and report the
 * outcome as a Status value instead of throwing. The higher-level routines build on a few shared
 * helpers: GetAngleDistFromCoord, GetCoordFromAngDist, CalcRdmMain and the GetIntersect methods.
 * The only shared state is the static azimuth reference zone, which TurnHAngle reads.
 */
using System;
using System.Collections;
using System.Drawing;
namespace ObveDex.Mobile.Common.Calculation
{
	/// <summary>
	/// 基本計算関連の2次元処理を実装しています。
	/// </summary>
	public class BasicCalc2D
	{
		#region 列挙型
		/// <summary>
		/// 終了ステータスを表す値を表します．
		/// </summary>
		public enum Status
		{
			/// <summary>
			/// 成功．
			/// </summary>
			General,
			/// <summary>
			/// 北方向線が平行．
			/// </summary>
			ParallelN,
			/// <summary>
			/// 東方向線が平行．
			/// </summary>
			ParallelE,
			/// <summary>
			/// 交点なし．
			/// </summary>
			NotCrossPt,
			/// <summary>
			/// 1点で交差．
			/// </summary>
			Cross1Point,
			/// <summary>
			/// 2点で交差．
			/// </summary>
			Cross2Point,
			/// <summary>
			/// エラー:引数不正．
			/// </summary>
			ErrorParameter,
			/// <summary>
			/// エラー:座標が同一であり方向角、距離が求まらない．
			/// </summary>
			ErrorSameCoord,
			/// <summary>
			/// エラー:線が平行であるため結果が得られない．
			/// </summary>
			ErrorParaLine,
			/// <summary>
			/// エラー:座標が存在しないため計算を行えない．
			/// </summary>
			ErrorInvalidCoord,
			/// <summary>
			/// エラー:形状が不正であるため結果が得られない(半径が曲線長より小さい等)．
			/// </summary>
			ErrorBadGeometry,
			/// <summary>
			/// エラー:頂点の点数並びが正しくない．
			/// </summary>
			ErrorPointArrayOrder,
			/// <summary>
			/// エラー:計測点の座標が不正．
			/// </summary>
			ErrorInvalidObservedPt
		}

		/// <summary>
		/// 予測方法を表す値を表します．
		/// </summary>
		public enum RdmType
		{
			/// <summary>
			/// 放射法．
			/// </summary>
			RdmRadial,
			/// <summary>
			/// 連続法．
			/// </summary>
			RdmContinue	
		}		

		/// <summary>
		/// 方位角の基準方向を表す値を表します．
		/// </summary>
		public enum Az_Zone
		{
			/// <summary>
			/// 北が基準．
			/// </summary>
			AZ_NORTH,
			/// <summary>
			/// 南が基準．
			/// </summary>
			AZ_SOUTH	
		}	
		#endregion	
	
		#region "定数定義"	
		/// <summary>
		/// Tolerance for values treated as zero: near-zero radii, near-zero line coefficients, the
		/// point-on-line test and an observed point lying at a circle centre.
		/// </summary>
		private const double CalcAccuracy = 0.00001;
		/// <summary>
		/// Sentinel for an undefined angle. The direction helpers return it for coincident or
		/// missing points, and the intersection code also compares Line2D.Slope and A against it to
		/// pick the special-case formulas.
		/// </summary>
		private const double D_OverRange = 1.0E+32;
		/// <summary>
		/// Tighter zero tolerance used by CalcRdmMain for near-zero distances and by the
		/// line–circle code when testing whether a horizontal line only just touches the circle.
		/// </summary>
		private const double CALC_OVERRANGE_MINMAX = 1.0E-10;
		#endregion

		#region "パブリック変数"
		/// <summary>
		/// 方位角の基準方向を保持する変数．
		/// </summary>
		public static Az_Zone m_AzZone = Az_Zone.AZ_NORTH;
        #endregion

		#region "パブリックプロパティ"
		/// <summary>
		/// 方位角の基準方向．
		/// </summary>
		public static Az_Zone AzZone
		{
			// The property and TurnHAngle both work on the same static field, so a value set here
			// applies to every caller in the process.
			get
			{
				return m_AzZone;
			}
			set
			{
				m_AzZone = value;
			}
		}
		#endregion

		#region "パブリックメソッド"

		/// <summary>
		/// 水平方向の２点間座標から、水平方向距離、高低差、直線距離、
		/// 水平磁方位角、鉛直角を算出する。
		/// </summary>
		/// <param name="Pt1">
		///	開始点座標。
		/// </param>
		/// <param name="Pt2">
		///	終止点座標。
		/// </param>
		/// <param name="angleDist">
		///	Pt1からPt2への放射法による距離(SD,HD,VD)角度(HA,VA)を格納する構造体。
		///	関数内でPt1→Pt2の水平方向距離、直線距離、高低差、
		///	水平磁方位角、鉛直角を計算し格納される。
		/// </param>
		/// <returns>
		///　処理結果
		/// </returns>
		public static Status GetAngleDistFromCoord(Coordinate Pt1, 
		Coordinate Pt2, out AngleDist angleDist)
		{
		
			// Define Local Parameters	
			Distance	Sd = 0;
			Distance	Hd = 0;
			Distance	Vd = 0;			
			
			// Every output is emptied before validation, so each error return hands back empty
			// values and never partial results.
			angleDist.VdVal = angleDist.HdVal = angleDist.SdVal = Distance.DataEmpty;
			angleDist.HaVal = angleDist.VaVal = Angle.DataEmpty;
			// Check Parameter Validity
			if (!Pt1.N.HasValue || 
				!Pt1.E.HasValue || 
				!Pt2.N.HasValue || 
				!Pt2.E.HasValue)
				return Status.ErrorParameter;

            // Coincident plan positions give no direction, so this check comes before any distance
            // or angle work.
            if (Pt1.Equals2D(Pt2))
				return Status.ErrorSameCoord;

			// Compute Distance
			CalcDistByCoord(Pt1, Pt2, out Sd, out Hd, out Vd);
			// The status of CalcDistByCoord is not inspected because its only failure, a missing N
			// or E, has already been ruled out above.
			angleDist.SdVal = Sd;
			angleDist.HdVal = Hd;
			angleDist.VdVal = Vd;

			// Compute Azimuth
			angleDist.HaVal = CalcDirAngByCoord(Pt1, Pt2);
			// Compute Vertical Angle
			angleDist.VaVal = CalcVAngByCoord(Pt1, Pt2);

            angleDist.HaVal = Angle.Normalization(angleDist.HaVal);
            angleDist.VaVal = Angle.Normalization(angleDist.VaVal);
	
			// The direction helpers signal an undefined angle with D_OverRange, so either angle
			// holding that value turns into ErrorInvalidCoord.
			if ((angleDist.HaVal == D_OverRange) || (angleDist.VaVal == D_OverRange))
				return Status.ErrorInvalidCoord;

			return Status.General;
		}

		/// <summary>
		/// 水平方向の３点間座標(Pt1、Pt2、Pt3)から、
		/// Pt1を原点として(Pt1→Pt2)間の水平角を求める。
		/// また、Pt1→Pt2、Pt1→Pt3それぞれの水平方向距離を求める。
		/// </summary>
		/// <param name="Pt1">基準点座標。</param>
		/// <param name="Pt2">後視点座標。</param>
		/// <param name="Pt3">前視点座標。</param>
		/// <param name="Ha">基準点座標、後視点座標、前視点座標から算出される、
		///　後視点を基準とした前視点の右回りの水平方向角度を返す参照渡し変数。</param>
		/// <param name="Hd1">基準点から後視点までの水平方向距離を返す参照渡し変数。</param>
		/// <param name="Hd2">基準点から前視点までの水平方向距離を返す参照渡し変数。</param>
		/// <returns>処理結果</returns>
		public static Status GetAngleDistFromCoord(Coordinate Pt1, Coordinate Pt2, Coordinate Pt3,
			out Angle Ha, out Distance Hd1, out Distance Hd2)
		{
			// Define Local Parameters
			AngleDist AngDist1 = new AngleDist();
			AngleDist AngDist2 = new AngleDist();
			// Outputs start empty so that every early return leaves them unset.
			Ha = Angle.DataEmpty;
			Hd1 = Distance.DataEmpty;
			Hd2 = Distance.DataEmpty;

			// All three pairs must be distinct. The apex coinciding with either sight point, or
			// the two sight points coinciding, each gives ErrorSameCoord before any azimuth is
			// taken.
			if (Pt1.Equals2D(Pt2) || 
				Pt1.Equals2D(Pt3) || 
				Pt2.Equals2D(Pt3))
				return Status.ErrorSameCoord;

			// Compute Distance & Azimuth
			Status ret1 = GetAngleDistFromCoord(Pt1, Pt2, out AngDist1);
			// Both azimuths are taken from Pt1, so their difference is the angle at Pt1 measured
			// clockwise from the backsight to the foresight.
			Status ret2 = GetAngleDistFromCoord(Pt1, Pt3, out AngDist2);

			if ((ret1 != Status.General) || (ret2 != Status.General))
			{   // 算出ステータスのどちらかが正常ではない場合は、ErrorInvalidCoordを返す
				return Status.ErrorInvalidCoord;
			}

			Ha = AngDist2.HaVal - AngDist1.HaVal;

			// A negative difference is wrapped by adding a full turn. Example: azimuth 30° to Pt2
			// and 10° to Pt3 gives −20°, which becomes 340°.
			if (Ha < 0)
				Ha = 2 * Math.PI - (-Ha);

			Ha = Angle.Normalization(Ha);
			Hd1 = AngDist1.HdVal;
			Hd2 = AngDist2.HdVal;

			return Status.General;
		}

		/// <summary>
		/// Pt1からAngleDistの水平角と水平距離から目標座標値を求める。
		/// </summary>
		/// <param name="Pt1">
		///	開始点座標。
		/// </param>
		/// <param name="angleDist">
		///	Pt1からPt2への放射法による距離(SD,HD,VD)と角度(HA,VA)を格納する構造体。
		///	このうち、水平角と水平距離を使用して目標座標値を求める。
		///	角度(VA)と距離(SD)は無視する。
		/// </param>
		/// <param name="coord">
		///	目標座標値を格納する構造体。
		/// </param>
		/// <returns>
		///　処理結果
		/// </returns>
		public static Status GetCoordFromAngDist(Coordinate Pt1, AngleDist angleDist, out Coordinate coord)
		{
			// Define Local Parameters	
			double dfTmpHd, dfTmpVd, dfTmpHa;
			// On the error return coord is still this default value.
			coord = new Coordinate();

			if (!Pt1.N.HasValue || !Pt1.E.HasValue)
			{
				return Status.ErrorInvalidCoord;	
			}

			// A negative horizontal distance becomes a positive one in the opposite direction.
			// Example: Hd −5 at azimuth 0 becomes Hd 5 at azimuth π, which lands 5 units south of
			// Pt1 either way.
			if (angleDist.HdVal < 0)
			{
				dfTmpHd = -angleDist.HdVal;
				dfTmpHa = Angle.Normalization(angleDist.HaVal + (Math.PI));
			}
			else
			{
				dfTmpHd = angleDist.HdVal;
				dfTmpHa = angleDist.HaVal;
			}
			
			// The height difference is taken from VdVal and added to Pt1's height below. VA and SD
			// are not used.
			dfTmpVd = angleDist.VdVal;
			
			// Azimuths run clockwise from north, so north takes the cosine and east takes the
			// sine. Example: Ha π/2 and Hd 10 give ΔN ≈ 0 and ΔE 10.
			double dfDeltN = (dfTmpHd * Math.Cos(dfTmpHa));
			double dfDeltE = (dfTmpHd * Math.Sin(dfTmpHa));

			coord.N = dfDeltN + Pt1.N;
			coord.E = dfDeltE + Pt1.E;

			// Z is Pt1.Z plus the height difference only when Pt1 has a height. Otherwise it is
			// set to zero, not left empty.
			if(Pt1.Z.HasValue)
			{
				coord.Z = dfTmpVd + Pt1.Z;
			}
			else
			{
				coord.Z = (Distance)0;	// 高さ情報を持っていないため。
			}
			
			return Status.General;
		}

		/// <summary>
		/// Pt1,Pt2,AngleDistから目標座標値を算出する。
		/// (Pt1からPt2への方向を起点としてAngleDist.HaVal回転した位置が目標座標)
		/// </summary>
		/// <param name="Pt1">
		///	開始点座標。
		/// </param>
		/// <param name="Pt2">
		///	終止点座標。
		/// </param>
		/// <param name="angleDist">
		///	Pt1からPt2への放射法による距離(SD,HD,VD)と角度(HA,VA)を格納する構造体。
		///	このうち、水平角と水平距離を使用して目標座標値を求める。
		///	角度(VA)と距離(SD)は無視する。
		/// </param>
		/// <param name="coord">
		///	目標座標値を格納する構造体。
		/// </param>
		/// <returns>
		///　処理結果
		/// </returns>
		public static Status GetCoordFromAngDist(Coordinate Pt1, Coordinate Pt2, AngleDist angleDist, out Coordinate coord)
		{
			coord = new Coordinate();
			RdmResult rdmResult = new RdmResult();

			// CalcRdmMain supplies the azimuth Pt1→Pt2 in rHa. Adding it converts the supplied
			// HaVal from an angle relative to that direction into an absolute azimuth. Example:
			// Pt1→Pt2 at 90° and HaVal 30° give azimuth 120°.
			Status ret = CalcRdmMain(Pt1, Pt2, out rdmResult);
			if (ret != Status.General)
			{
				return ret;
			}
			// Errors from CalcRdmMain, such as missing or coincident points, are passed back
			// unchanged with coord left at its default.
			angleDist.HaVal += rdmResult.rHa;

			return GetCoordFromAngDist(Pt1, angleDist, out coord);
		}

		/// <summary>
		/// CDataCalcSub.DiffPointで算出していた機能をメソッド化した。
		/// ２点座標から水平（平面）直距(HD)、高低差(VD)、斜距(SD)を算出する。
		/// </summary>
		/// <param name="Pt1">
		/// 開始点座標。
		///</param>
		/// <param name="Pt2">
		/// 終止語を標。
		/// </param>
		/// <param name="Sd">
		///	Pt1からPt2への直線距離を返す参照渡し変数。
		/// </param>
		/// <param name="Hd">
		///	Pt1からPt2への水平方向距離を返す参照渡し変数。
		/// </param>
		/// <param name="Vd">
		///	Pt1からPt2への高低差を返す参照渡し変数。
		/// </param>
		/// <returns>
		///	処理結果
		/// </returns>
		private static Status CalcDistByCoord(Coordinate Pt1, Coordinate Pt2, 
			out Distance Sd, out Distance Hd, out Distance Vd)
		{
			double	dfDist1,	//Pt1-Pt2の北方向距離の２乗
					dfDist2,	//Pt1-Pt2の東方向距離の２乗
					dfDist3;	//Pt1-Pt2の高低差の２乗
			// All three outputs are zero on the ErrorParameter return.
			Vd = Hd = Sd = (Distance)0;
			// Param check
			if ( !Pt1.N.HasValue ||
				!Pt1.E.HasValue ||
				!Pt2.N.HasValue ||
				!Pt2.E.HasValue )
				return Status.ErrorParameter ;

			// The squared plan differences are kept so the slope distance can reuse them.
			dfDist1 = Math.Pow((Pt1.N - Pt2.N), 2);
			dfDist2 = Math.Pow((Pt1.E - Pt2.E), 2);
			Hd = (Distance)Math.Sqrt(dfDist1 + dfDist2);

			// If either height is missing, the slope distance equals the plan distance and Vd is
			// 0. Example: (0,0,0) to (3,4,12) gives Hd 5, Sd 13, Vd 12.
			if(!Pt1.Z.HasValue || !Pt2.Z.HasValue)
			{
				Sd = Hd;
				Vd = (Distance)0;
			}
			else
			{
				dfDist3 = Math.Pow((Pt2.Z - Pt1.Z), 2);
				Sd = (Distance)Math.Sqrt(dfDist1 + dfDist2 + dfDist3);
				// Vd is signed: positive when Pt2 is higher than Pt1.
				Vd = Pt2.Z - Pt1.Z;
			}

			return Status.General;
		}

		/// <summary>
		/// CDataCalcSub.VerticalAngleで算出していた機能をメソッド化した。
		/// ２点座標から鉛直角を算出する。
		/// </summary>
		/// <param name="Pt1">開始点座標。</param>
		/// <param name="Pt2">終止語を標。</param>
		/// <returns>算出した鉛直角。</returns>
		private static Angle CalcVAngByCoord(Coordinate Pt1, Coordinate Pt2)
		{	
			double dfDeltN = Pt2.N - Pt1.N;
			double dfDeltE = Pt2.E - Pt1.E;
			double dfDeltZ = Pt2.Z - Pt1.Z;
		
			// 水平距離と高低差がともに0の時
			double dfHoriDist = Math.Sqrt((dfDeltN * dfDeltN) + (dfDeltE * dfDeltE));
			Angle VerAngle;
			// Coincident points in plan and height have no vertical direction, so the D_OverRange
			// sentinel is returned.
			if( 0 == dfHoriDist && 0 == dfDeltZ)
			{
				// エラー値
				VerAngle = D_OverRange;
			}
			else
			{
				// Atan2 gives the elevation e above horizontal. 5π/2 − e equals π/2 − e plus one
				// full turn, which is the angle from the zenith: a level sight gives π/2 and
				// straight up gives 0 (each plus 2π before normalization).
				VerAngle = Math.Atan2(dfDeltZ,dfHoriDist);
				VerAngle = Math.PI * 5 / 2 - VerAngle;
				VerAngle = Angle.Normalization(VerAngle);
			}
			return VerAngle;
		}

		/// <summary>
		/// 2点間方向角(北=0)の計算
		/// CDataCalcSub.DirAngleで算出していた機能をメソッド化した。
		/// Pt1からPt2への方向角を算出する。
		/// </summary>
		///<param name="Pt1">開始点座標。</param>
		/// <param name="Pt2">終止語を標。</param>		
		/// <returns>方向角αを返す。ただし座標値が不正な場合はD_OverRange。</returns>
		public static Angle CalcDirAngByCoord(Coordinate Pt1, Coordinate Pt2){
			// A missing N or E returns the same sentinel as coincident points, so callers cannot
			// tell the two cases apart.
			if(!Pt1.N.HasValue || !Pt1.E.HasValue || !Pt2.N.HasValue || !Pt2.E.HasValue){
				return D_OverRange;
			}
			double dfDeltN = Pt2.N - Pt1.N;
			double dfDeltE = Pt2.E - Pt1.E;
			Angle DirAngle ;
			if (0 == dfDeltN && 0 == dfDeltE)
			{
				// エラー値
				DirAngle = D_OverRange;
			}
			else
			{
				// Atan2(ΔE, ΔN) measures clockwise from north and lies in (−π, π]. Example: due
				// east gives π/2 and due west gives −π/2. The value is not normalized here;
				// callers normalize it.
				DirAngle = Math.Atan2( dfDeltE, dfDeltN);
			}
			return DirAngle;
		}		
		#region 隅角の値を求める計算
		/// <summary>
		/// 隅角の値を求める計算
		/// </summary>
		/// <param name="type">計算方式</param>
		/// <param name="typeDist">計算方式で使用する数値</param>
		/// <param name="ptArray">点座標のコレクション</param>
        /// <param name="result">算出結果格納する変数</param>
		/// <returns>処理結果</returns>
		public static Status CalcCornerCutOffLine(CornerCutOffLineType type,
			Distance[] typeDist, Coordinate[] ptArray, out CornerCutOffLineResult result)
		{
			// 出力用の格納変数を初期化する
            result = new CornerCutOffLineResult();
			// Every point needs N and E. The code below is written for arrays of three points (two
			// leg ends, then the apex) or four points (two lines of two points each).
			for(int i = 0; i < ptArray.Length;i++)
			{
				if(!ptArray[i].N.HasValue || !ptArray[i].E.HasValue) 
				{
					return Status.ErrorInvalidCoord;
				}
			}

			// ①Pt3から1本目の線への垂線の足を求める
			Line2D  line = new Line2D(ptArray[0], ptArray[1]);
			Coordinate temp = new Coordinate();

			// This is the foot of the perpendicular from the third point onto the line through the
			// first two. For three points, that line joins the two leg ends.
			Status ret = GetIntersectPT(line, ptArray[2], ref temp);

			if(ret != Status.General)
			{
				return ret;
			}

			// For three points this distance is how far the apex lies from the line joining the
			// leg ends. Zero means the three points are collinear and there is no corner to cut.
			Distance dfDist = ptArray[2].CalcHorizontalDistance(temp);

			if(ptArray.Length == 3)
			{
				// 求めた交点とPt3の距離が0.0005m（0.5mm）より短いならば
				if(dfDist < 0.0005)
				{
					return Status.ErrorInvalidCoord;
				}
			}
			// 座標の数が４点だった場合
			else
			{
				// 全ての座標が重複しているならば
				if(ptArray[0].Equals2D(ptArray[1]) && ptArray[0].Equals2D(ptArray[2]) && ptArray[0].Equals2D(ptArray[3])
					&& ptArray[1].Equals2D(ptArray[2]) && ptArray[1].Equals2D(ptArray[3]) && ptArray[2].Equals2D(ptArray[3]))
				{
                    // This branch is entered only when all four points share one plan position. It
                    // then also measures the fourth point against the first line and rejects the
                    // input when both the third and fourth points lie within 0.0005 of it.
                    Coordinate tempPoint = new Coordinate();
					GetIntersectPT(line, ptArray[3], ref tempPoint);

					Distance tempDist = ptArray[3].CalcHorizontalDistance(tempPoint);
					if(dfDist < 0.0005 && tempDist < 0.0005)
					{
						return Status.ErrorInvalidCoord;
					}
				}
			}

			// ④座標が4点の場合は、入力された座標順が間違っていないか
			if (ptArray.Length == 4)
			{
				// In the four-point form the corner is the intersection of the line through points
				// 0–1 with the line through points 2–3.
				Line2D line1 = new Line2D(ptArray[0], ptArray[1]);
				Line2D line2 = new Line2D(ptArray[2], ptArray[3]);

				Coordinate line1Pt2 = new Coordinate();

				// Parallel lines, for which GetIntersect2L returns NotCrossPt, have no corner, and
				// that status is returned as is.
				Status retCross = GetIntersect2L(line1, line2, ref line1Pt2);

				if (retCross != Status.General)
				{
					return retCross;
				}
				
				// それぞれ直線を作って、交点Pt2がどちらかの直線上に存在していない場合（直線上にPt2があれば大丈夫）
				PartLine partLine1 = new PartLine(ptArray[0], ptArray[1]);
				// The second part line is built from the second pair of points.
				PartLine partLine2 = new PartLine(ptArray[2], ptArray[3]);

				// The corner must lie on at least one of the two segments. ErrorPointArrayOrder is
				// returned only when it lies outside both.
				StatusLineCoord existLine1 = partLine1.ExistOnPartLine(line1Pt2);
				StatusLineCoord existLine2 = partLine2.ExistOnPartLine(line1Pt2);

				// 交点Pt2が線分の上にないならば異常
				if ((existLine1 == StatusLineCoord.OUTSIDE_LINE) && (existLine2 == StatusLineCoord.OUTSIDE_LINE))
				{
					return Status.ErrorPointArrayOrder;
				}
			}
			
			// typeDist[0] is required for every type. typeDist[1] is needed only for
			// PointDistance, which sets the two legs independently.
			if (typeDist[0] == Distance.DataEmpty)
			{
				return Status.ErrorInvalidCoord;
			}

			if ((type == CornerCutOffLineType.PointDistance) && (typeDist[1] == Distance.DataEmpty))
			{
				return Status.ErrorInvalidCoord;
			}
			
			// With three points any coincident pair is rejected. With four points only the two
			// ends of the same line must differ, because a shared endpoint between the lines is
			// how the corner is given.
			if(ptArray.Length == 3)
			{
				// 共有点が同一座標でないかを確認
				if(ptArray[0].Equals2D(ptArray[1]) || ptArray[0].Equals2D(ptArray[2]) || ptArray[1].Equals2D(ptArray[2]))
				{
					return Status.ErrorSameCoord;
				}
			}
			else
			{
				// 始点と終点が同じ場合
				if (ptArray[0].Equals2D(ptArray[1]) || ptArray[2].Equals2D(ptArray[3]))
				{
					return Status.ErrorSameCoord;
				}
			}

			// ①各点の2直線をなす2線の内角を求める。
			Coordinate[] arrangePoint= new Coordinate[3];
			Distance[] arrangeDist = new Distance[2];
			Angle topAngle;

			bool bOpposite = false;
			// 2直線をなす2線の内角及び各点の並びを取得する
			Status retAngleDistCoord = GetTopAngleAndDistCoord(ptArray, out topAngle, out arrangePoint, out bOpposite);

			if(retAngleDistCoord != Status.General)
			{
				return retAngleDistCoord;
			}	
			
			// ②計算方式により、接点から頂点までの距離を求める
			if(type == CornerCutOffLineType.CutOffLength)
			{
				// Cut-off length: typeDist is the cut-off chord, and each tangent distance from the apex
				// is chord/2/sin(θ/2). A chord of 2 at θ=90° gives 1/sin45° ≈ 1.414.
				arrangeDist[0] = typeDist[0]/2/Math.Sin(topAngle/2);
				arrangeDist[1] = arrangeDist[0];
			}
			else if(type == CornerCutOffLineType.PerpendicularLine)
			{
				// PerpendicularLine: the tangent distance is typeDist[0]/cos(θ/2), the length
				// along a leg whose projection onto the angle bisector equals typeDist[0].
				// Example: θ = 90° and typeDist 1 give about 1.414.
				arrangeDist[0] = typeDist[0]/Math.Cos(topAngle/2);
				arrangeDist[1] = arrangeDist[0];
			}
			else if(type == CornerCutOffLineType.PointDistance)
			{
				// PointDistance gives each leg its own distance. When GetTopAngleAndDistCoord
				// swapped the legs, the distances are swapped too so that each stays with its
				// input leg.
				if(bOpposite)
				{
					arrangeDist[0] = typeDist[1];
					arrangeDist[1] = typeDist[0];
				}
				else
				{
					arrangeDist[0] = typeDist[0];
					arrangeDist[1] = typeDist[1];
				}
			}
			
			// 出力値の格納の準備
			result.CornerCutOffPtArray = new Coordinate[2];
			result.CornerCutOffPtArray[0] = new Coordinate();

			// ③交点から1本目の線の方向へ距離分離れた座標を求める
			AngleDist angleDist1 = new AngleDist(0, Math.PI/2, 0, arrangeDist[0], 0);
			GetCoordFromAngDist(arrangePoint[2], arrangePoint[0], angleDist1,out result.CornerCutOffPtArray[0]);
			result.CornerCutOffPtArray[1] = new Coordinate();

			// 交点から2本目の線の方向へ距離分離れた座標を求める
			AngleDist angleDist2 = new AngleDist(0, Math.PI/2, 0, arrangeDist[1], 0);
			GetCoordFromAngDist(arrangePoint[2],arrangePoint[1], angleDist2,out result.CornerCutOffPtArray[1]);
			
			// 求めた2点の並びが入力と逆ならば入れ替える。
			if(OpposeSidePoint(ptArray, result.CornerCutOffPtArray[0]))
			{
				Coordinate swapTemp;
				swapTemp = result.CornerCutOffPtArray[0];
				result.CornerCutOffPtArray[0] = result.CornerCutOffPtArray[1];
				result.CornerCutOffPtArray[1] = swapTemp;
			}
			
			// 求められた座標値の標高を空にする
			result.CornerCutOffPtArray[0].Z = Distance.DataEmpty;
			result.CornerCutOffPtArray[1].Z = Distance.DataEmpty;
			
			return Status.General;
		}

		#endregion
		
		#region 出隅角の値を求める計算
		/// <summary>
		/// 出隅角の値を求める計算
		/// </summary>
		/// <param name="type">計算方式</param>
		/// <param name="typeDist">計算方式に使用する値</param>
		/// <param name="divNum">分割数</param>
		/// <param name="ptArray">点座標のコレクション</param>
		/// <param name="result">算出結果を格納する構造体</param>
		public static Status CalcCornerCutOffCurve(CornerCutOffCurveType type, 
			Distance typeDist,int divNum, Coordinate[] ptArray, out CornerCutOffCurveResult result)
		{
			// 出力用格納変数を初期化する
            result = new CornerCutOffCurveResult();
			// The circle info starts empty, so callers see empty values on every early error
			// return.
			result.circleInfo = new CircleInfo();
			result.circleInfo.center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.circleInfo.Radius = Distance.DataEmpty;
			result.circleInfo.ArcLength = Distance.DataEmpty;
			
			// 分割数が正常でない場合はエラー
			if(divNum <= 0)
			{
				// divNum divides the arc's central angle and sizes the output as divNum + 1
				// points, so it must be positive.
				return Status.ErrorParameter;
			}
			
			// 想定半径が正常でない場合はエラー
			if (typeDist < 0)
			{ 
				// A negative radius or chord is rejected. Zero passes this check.
				return Status.ErrorParameter;
			}

			// Arcの長さを格納できるようにする。
            Distance dfArcLen = 0;
			
			// Circle中心までの角度を求める
			Angle DegAngle;
			Coordinate [] arrangePoint = new Coordinate[3];
			bool bOpposite = false;
			// DegAngle is the interior angle θ at the apex, and arrangePoint holds the ordered leg
			// ends and the apex, as in the straight cut-off.
			Status retAngleDistCoord = GetTopAngleAndDistCoord(ptArray, out DegAngle, out arrangePoint, out bOpposite);

			if(retAngleDistCoord != Status.General)
			{
				return retAngleDistCoord;
			}

			// 接線の長さ
			Distance dfT = 0;

			// （180-交点の角度）/2の角度を求める
            Angle dfTheta = Math.PI / 2 - DegAngle / 2;

			// 切り取り線をひく条件を判別
			if(type == CornerCutOffCurveType.CutOffLength)
			{
				// 斜め辺がそのまま想定半径として使用できる場合
				dfT = typeDist / 2 / Math.Sin(dfTheta);
				// CutOffLength: typeDist is the chord, and dfT is the radius chord/2/sin(dfTheta).
				// Here dfTheta = π/2 − θ/2, half of the arc's central angle π − θ. Example: θ =
				// 90° gives dfTheta 45°, and a chord of 2 gives radius ≈ 1.414. The chord itself
				// is kept in dfArcLen.
				dfArcLen = typeDist;
			}
			// 切り取り線を求める場合
			else
			{
				// Otherwise typeDist is the radius, and the chord is 2·r·sin(dfTheta). Example: r
				// = 1 and θ = 90° give a chord ≈ 1.414.
				dfT = typeDist;

				// （180-交点の角度）/2の角度の三角等号で切り取り線を求める
				dfArcLen = dfT * Math.Sin(dfTheta) * 2;
			}

			// ArcLength receives dfArcLen, which holds the chord computed above.
			result.circleInfo.ArcLength = dfArcLen;
			result.circleInfo.Radius = dfT;

            // The chord is passed as a CutOffLength to the three-point form, with the apex last.
            // That form's tangent distance, chord/2/sin(θ/2), equals r·tan(dfTheta), the tangent
            // length of this circle, so the tangent points come out on the circle.
            Distance[] pArcLen = new Distance[1];
			pArcLen[0] = dfArcLen;

            CornerCutOffLineResult resultCornerCutOffLine = new CornerCutOffLineResult();
			// 接点の座標を求める
            Status retCornerCutOff = CalcCornerCutOffLine(CornerCutOffLineType.CutOffLength,pArcLen,
				arrangePoint, out resultCornerCutOffLine);

			if(retCornerCutOff != Status.General)
			{
				return retCornerCutOff;
			}
			
			// 交点から接点への距離を求める
			Distance dfDist = arrangePoint[2].CalcHorizontalDistance(resultCornerCutOffLine.CornerCutOffPtArray[0]);
			// 交点から円の中心までの距離を求める
			dfDist = dfDist / Math.Cos(DegAngle / 2);
			// 交点の角度/2だけ回転した方向に円の中心がある
			AngleDist angleDist = new AngleDist(DegAngle/2, Math.PI/2, 0, dfDist, 0);
			
			// Pt3（基準）とPt1から角度DegAngle/2で距離dfDistのところにある円の中心を求める
			Coordinate coordCircleCenter;
			Status retCircleCore = GetCoordFromAngDist(arrangePoint[2],arrangePoint[0], angleDist, out coordCircleCenter);

			// The centre is stored before its status is checked, so on that error the caller still
			// receives it.
			result.circleInfo.center = coordCircleCenter;
			if(retCircleCore != Status.General)
			{
				return retCircleCore;
			}
			result.CornerCutOffPtArray = new Coordinate[divNum + 1];
			Angle thetaIncrement;

			// The two tangent points become the first and last array entries. The step sign makes
			// the intermediate points rotate from the first toward the last over the central angle
			// 2·dfTheta = π − θ. Example: θ = 90° and divNum 3 give 30° steps.
			if(OpposeSidePoint(ptArray, resultCornerCutOffLine.CornerCutOffPtArray[0]))
			{
				result.CornerCutOffPtArray[0] = resultCornerCutOffLine.CornerCutOffPtArray[1];
				result.CornerCutOffPtArray[divNum] = resultCornerCutOffLine.CornerCutOffPtArray[0];
				thetaIncrement = (dfTheta * 2)/ divNum;
			}
			else
			{
				result.CornerCutOffPtArray[0] = resultCornerCutOffLine.CornerCutOffPtArray[0];
				result.CornerCutOffPtArray[divNum] = resultCornerCutOffLine.CornerCutOffPtArray[1];
				thetaIncrement = -(dfTheta * 2)/ divNum;
			}
			for(int i = 1; i < divNum; i++)
			{
				// Each intermediate point is the centre→first-point direction turned by i steps,
				// at radius dfT from the centre.
				AngleDist angleDist1 = new AngleDist(thetaIncrement * i, Math.PI / 2, 0, dfT, 0);
				Status retRotate1 = GetCoordFromAngDist(coordCircleCenter, result.CornerCutOffPtArray[0], angleDist1, out result.CornerCutOffPtArray[i]);
				// Intermediate points get empty heights to match the end points, whose heights the
				// straight cut-off already cleared.
				result.CornerCutOffPtArray[i].Z = Distance.DataEmpty;
				if (retRotate1 != Status.General)
				{
					return retRotate1;
				}
			}

			return Status.General;		
		}

		/// <summary>
		/// 各点間の2直線をなす2線の内角を求める。
		/// </summary>
		/// <param name="ptArray">点座標配列</param>
		/// <param name="angle">2直線をなす2線の内角</param>
		/// <param name="distCoord">角を形成する2線の端点の座標と、交点の座標</param>
		/// <param name="bOpposite">向かい合った座標であるか</param>
		/// <returns></returns>
		private static Status GetTopAngleAndDistCoord(Coordinate[] ptArray, 
			out Angle angle, out Coordinate[] distCoord, out bool bOpposite)
		{
			angle = new Angle();
			distCoord = new Coordinate[3];
			bOpposite = false;
			bOpposite = false;
			// 座標の点数が3点だった場合
			if(ptArray.Length == 3)
			{
				// In the three-point form the last point is the apex and the first two are the leg
				// ends.
				distCoord[0] = ptArray[0];
				distCoord[1] = ptArray[1];
				distCoord[2] = ptArray[2];
			}
			// 座標の数が4だった場合
			else if(ptArray.Length == 4)
			{
				// 1番目と3番目が同じ座標ならば
				if(ptArray[0].Equals2D(ptArray[2]))
				{
					// When the two lines share an endpoint, that point is the apex and the other
					// two points are the leg ends. Example: [A, B, A, C] gives leg ends B and C
					// with apex A. The four branches cover each way the lines can touch.
					distCoord[0] = ptArray[1];
					distCoord[1] = ptArray[3];
					distCoord[2] = ptArray[0];
				}
				else if(ptArray[0].Equals2D(ptArray[3]))
				{
					distCoord[0] = ptArray[1];
					distCoord[1] = ptArray[2];
					distCoord[2] = ptArray[0];
				}
				else if(ptArray[1].Equals2D(ptArray[2]))
				{
					distCoord[0] = ptArray[0];
					distCoord[1] = ptArray[3];
					distCoord[2] = ptArray[1];
				}
				else if(ptArray[1].Equals2D(ptArray[3]))
				{
					distCoord[0] = ptArray[0];
					distCoord[1] = ptArray[2];
					distCoord[2] = ptArray[1];
				}
				else
				{
					// ここからときはすでに座標の順序が正常であることを確認しているので、
					// ptArray[0]から1直線目,2直線目2つの直線を作ることができれば大丈夫
					distCoord[0] = ptArray[0];
					// With no shared endpoint, the apex is the lines' intersection, and the legs
					// run toward the first point of line one and the last point of line two.
					Line2D line1 = new Line2D(ptArray[0], ptArray[1]);
					Line2D line2 = new Line2D(ptArray[2], ptArray[3]);

					Status ret = GetIntersect2L(line1, line2, ref distCoord[2]);
					if(ret != Status.General)
					{
						return ret;
					}
					
					distCoord[1] = ptArray[3];
				}
			}
			else
			{
				// 座標の点数が3点、4点以外の場合（異常）
				return Status.ErrorInvalidCoord;
			}
			
			Distance Hd1, Hd2;
			Hd1 = Distance.DataEmpty;
			Hd2 = Distance.DataEmpty;
			angle = Angle.DataEmpty;
			// 3点の座標から、中央の座標(distCoord[2])を原点として(distCoord[0]→distCoord[1])間の水平角、
			// distCoord[0]、distCoord[1]からそれぞれdistCoord[2]への水平方向距離を求める
			Status retAngDist = GetAngleDistFromCoord(distCoord[2],distCoord[0],distCoord[1],
				out angle,out Hd1,out Hd2);
			// The angle just computed is measured clockwise at the apex from the first leg end to
			// the second, and its error status is passed through.
			if(retAngDist != Status.General)
			{
				return retAngDist;
			}
			
			// 2直線をなす2線の内角を求める際に求めたatan2の値が180度以上になることを考慮して
			if(angle > Math.PI)
			{
				// 2πから引いて内角を求めて、distCoord[0]とdistCoord[1]の座標を入れ替える
				angle = 2 * Math.PI - angle;
				// After the swap, the clockwise angle from the first leg to the second equals the
				// interior angle. bOpposite tells callers that the legs are now in reverse order.
				// Example: a clockwise angle of 270° becomes an interior angle of 90°.
				Coordinate temp = distCoord[0];
				distCoord[0] = distCoord[1];
				distCoord[1] = temp;
				bOpposite = true;
			}

			return Status.General;
		}

		/// <summary>
		/// 求めた座標が、ptArrayの点の並びに対して逆側にあるかを確認
		/// </summary>
		/// <param name="ptArray">点座標配列</param>
		/// <param name="lineResultOpt">確認する座標</param>
		/// <returns>
		/// true:1本目の線より2本目の線に近い
		/// false:それ以外
		/// </returns>
		private static bool OpposeSidePoint(Coordinate[] ptArray, Coordinate lineResultOpt)
		{
			Distance DistanceChk;
			Line2D line1, line2;
			// 点の座標が3つの場合
			if(ptArray.Length == 3)
			{
				// With three points the two legs run from each leg end to the apex.
				line1 = new Line2D(ptArray[0], ptArray[2]);
				line2 = new Line2D(ptArray[1], ptArray[2]);
			}
			else
			{
				line1 = new Line2D(ptArray[0], ptArray[1]);
				line2 = new Line2D(ptArray[2], ptArray[3]);
			}

			Coordinate line1PointOpt = new Coordinate();
			Coordinate line2PointOpt = new Coordinate();

			// The feet of the perpendiculars from the point onto each leg line give its distance
			// to each line. A cut point lies on its own leg, so one of the two distances is about
			// zero.
			GetIntersectPT(line1, lineResultOpt, ref line1PointOpt);
			GetIntersectPT(line2, lineResultOpt, ref line2PointOpt);

			// 求めた座標から1本目の線、2本目の線それぞれへの距離を求める
			Distance Dist1 = lineResultOpt.CalcHorizontalDistance(line1PointOpt);
			// The result is true when the point is farther from the first line than from the
			// second, that is, when it lies on the second leg.
			DistanceChk = lineResultOpt.CalcHorizontalDistance(line2PointOpt);

			// 1本目の距離の方が2本目の距離よりも大きければtrue
			return Dist1 > DistanceChk;
		}

		#endregion

		#region カーブオフセット値を求める計算
		/// <summary>
		/// カーブオフセット値を求める計算
		/// </summary>
		/// <param name="Pt1">
		/// 円弧の始点の座標
		/// </param>
		/// <param name="Pt2">
		/// 円弧の終点側の接線上の座標
		/// </param>
		/// <param name="HA1">
		/// 始点の単位接線ベクトルの方位角
		/// </param>
		/// <param name="HA2">
		/// 終点の単位接線ベクトルの方位角
		/// </param>
		/// <param name="observedPt">
		/// 観測地点の座標（不要な場合は、N,Eを空にする）
		/// </param>
		/// <param name="result">
		/// 計算結果の出力用structure
		/// </param>
		/// <returns></returns>
		public static Status CalcCurveOffset(Coordinate Pt1, Coordinate Pt2,
			Angle HA1, Angle HA2, Coordinate observedPt, out CurveOffsetResult result)
		{
			// 出力用格納変数を初期化する。
			result.Center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			// Every result field is set before any check, so all error returns carry empty values.
			result.Radius = Distance.DataEmpty;
			result.ArcLength = Distance.DataEmpty;
			result.Pt2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.HA1 = Angle.DataEmpty;
			result.HA2 = Angle.DataEmpty;
			result.Sta = Distance.DataEmpty;
			result.Ofs = Distance.DataEmpty;
			result.Height = Distance.DataEmpty;
			result.PtOnCircle = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.bDiffHeightWithP1 = false;
			result.IA = Angle.DataEmpty;
			
			// 座標計算用構造体を作成する
			Coordinate unitVecP1 = new Coordinate();
			Coordinate normVecP1 = new Coordinate();
			Coordinate delOfOp2Op1 = new Coordinate();
			Coordinate unitVecP2 = new Coordinate();
			Coordinate opPt1 = new Coordinate();     //接線g1,g2の交点
			Coordinate AZop1 = new Coordinate();     //円弧の終端の座標
			double p2oDist;                          //始点から接線の交点までの距離
			double bufRadius = 0;    //半径（負の時は左回り）
			double ArcLen = 0;       //円弧の長さ
			double bufIA = 0;        //円弧の中心角
			double bufHA1;           //始点から円の中心への方向の反対方向
			Coordinate Po = new Coordinate();

			// 角度を正規化する
			HA1 = Angle.Normalization(HA1);
			HA2 = Angle.Normalization(HA2);

			// 入力パラメタチェックを行う
			if (!Pt1.N.HasValue || 
				!Pt1.E.HasValue ||
				!Pt2.N.HasValue || 
				!Pt2.E.HasValue)
			{
				return Status.ErrorInvalidCoord ;
			}
			if (Pt1.Equals2D(Pt2))
			{
				return Status.ErrorSameCoord;
			}			
			// Identical tangent directions define no curve.
			if (HA1 == HA2)
			{
				return Status.ErrorParameter;
			}

			//始点の法線方向の単位ベクトルを求める
			normVecP1.N = Math.Cos(HA1 + Math.PI/2);
			normVecP1.E = Math.Sin(HA1 + Math.PI/2);
			
			//終点の単位接線ベクトルを求める
			unitVecP2.N = Math.Cos(HA2);
			unitVecP2.E = Math.Sin(HA2);
			
			Line2D g1, g2;
			// g2 is the end tangent: the line through Pt2 and Pt2 plus the unit vector along HA2.
			Coordinate pNew = new Coordinate((double)Pt2.N, (double)Pt2.E);
			Coordinate pNew2 = new Coordinate((double)(Pt2.N+unitVecP2.N), (double)(Pt2.E+unitVecP2.E));
			g2 = new Line2D(pNew, pNew2);
			delOfOp2Op1.N = Pt2.N - Pt1.N;
			delOfOp2Op1.E = Pt2.E - Pt1.E;
			Coordinate tangentPt2;
			
			//始点と終点の接線が逆向きに平行になる場合（半円）
			if(Math.Abs(HA1-HA2) == Math.PI){
				// Exactly opposite tangents mean a semicircle. The diameter runs along the start
				// normal g1, and its intersection with the end tangent g2 is the far end AZop1.
				Coordinate pNew3 = new Coordinate((double)Pt1.N, (double)Pt1.E);
				Coordinate pNew4 = new Coordinate((double)(Pt1.N+normVecP1.N), (double)(Pt1.E+normVecP1.E));
				g1 = new Line2D(pNew3, pNew4);
						
				if(GetIntersect2L(g1, g2, ref AZop1) == Status.General){
					// The dot product of the start normal with Pt1→Pt2 is positive when Pt2 lies
					// to the right, which gives a positive radius. Example: Pt1 (0,0), HA1 north,
					// Pt2 (N 5, E 10), HA2 south: AZop1 is (0,10), the radius is 10/2 = 5 and the
					// centre is (0,5).
					double dfSignTmpSta = (double)(normVecP1.N*delOfOp2Op1.N)+(double)(normVecP1.E*delOfOp2Op1.E);
					bufRadius = dfSignTmpSta / Math.Abs(dfSignTmpSta)
						* Math.Sqrt(Math.Pow((AZop1.N - Pt1.N), 2) + Math.Pow((AZop1.E - Pt1.E), 2));
					bufRadius /= 2;
				
					// The centre is the midpoint of the diameter, the arc length is half the
					// circumference, and the central angle is ±π following the radius sign.
					Po = new Coordinate(((Pt1.N + AZop1.N) / 2),((Pt1.E + AZop1.E) / 2));
					ArcLen = Math.Abs(Math.PI * bufRadius);
			
					if(bufRadius < 0){
						bufIA = -Math.PI;}
					else{
						bufIA = Math.PI;}
				}
			}else{
				// In the general case the two tangent lines meet at opPt1, and the distance from
				// Pt1 to that point is the tangent length T.
				unitVecP1.N = Math.Cos(HA1);
				unitVecP1.E = Math.Sin(HA1);
			
				pNew = new Coordinate((double)Pt1.N, (double)Pt1.E);
				pNew2 = new Coordinate((double)(Pt1.N+unitVecP1.N), (double)(Pt1.E+unitVecP1.E));
				g1 = new Line2D(pNew,pNew2);
				
				//g1,g2の交点をopPt1とする
				if(GetIntersect2L(g1, g2, ref opPt1) != Status.General){
					return Status.ErrorParameter;
				}

				//始点から交点までの接線長
				p2oDist = Math.Sqrt(Math.Pow((opPt1.N - Pt1.N), 2) + Math.Pow((opPt1.E - Pt1.E), 2));

				//交角の補角の半分
				double halfAngle = (double)Angle.Normalization(HA2 - HA1);
				// halfAngle = (π − Δ)/2 for the turn Δ = HA2 − HA1, so R = T·tan(halfAngle) =
				// T/tan(Δ/2). Example: a 90° right turn with T = 10 gives R = 10. A turn that
				// normalizes to 270° gives a negative tangent and a negative (left) radius.
				halfAngle = (Math.PI - halfAngle) / 2;

				//半径
				bufRadius = Math.Tan(halfAngle) * p2oDist;
				// A radius this close to zero means degenerate tangents, so ErrorBadGeometry is
				// returned.
				if(Math.Abs(bufRadius) < CalcAccuracy){
					return Status.ErrorBadGeometry;
				}

				// Arc length is the circumference scaled by the turn, measured in the direction of
				// travel: HA2 − HA1 for right turns and HA1 − HA2 for left. Example: R = 10 and a
				// 90° right turn give 5π ≈ 15.71.
				ArcLen = 2*Math.PI*Math.Abs(bufRadius);
				if(bufRadius > 0){
					ArcLen = ArcLen * (double)Angle.Normalization(HA2 - HA1);
				}else{
					ArcLen = ArcLen * (double)Angle.Normalization(HA1 - HA2);
				}
				ArcLen = ArcLen / (2 * Math.PI);
				// The central angle comes from the arc length and carries the sign of the radius.
				bufIA = ArcLen / bufRadius;
			}

			bufIA = (double)Angle.Normalization((Angle)bufIA);
			result.IA = (Angle)bufIA;

			//始点から円の中心への方向の反対方向を求める
			if(bufRadius < 0){
				// bufHA1 is the direction from the centre to Pt1. A right turn puts the centre at
				// HA1 + π/2, so the reverse is HA1 − π/2. Example: HA1 north and R = 10 give
				// bufHA1 = west, so the centre lies 10 east of Pt1.
				bufHA1 = (double)Angle.Normalization(HA1 + Math.PI/2);
			}else{
				bufHA1 = (double)Angle.Normalization(HA1 - Math.PI/2);
			}

			if(Math.Abs(HA1-HA2) != Math.PI){
				//弧の中心点の座標Poを求める
				Po.N = Pt1.N - (Distance)(Math.Abs(bufRadius) * Math.Cos(bufHA1));
				Po.E = Pt1.E - (Distance)(Math.Abs(bufRadius) * Math.Sin(bufHA1));
				
				//円弧の終端の座標を求める
				AZop1.N = Po.N + (Distance)(Math.Abs(bufRadius) * Math.Cos(bufHA1 + bufIA));
				AZop1.E = Po.E + (Distance)(Math.Abs(bufRadius) * Math.Sin(bufHA1 + bufIA));

				//終点側の接線と円の接点を求める
				Line2D tangentLine = new Line2D(opPt1, Pt2);
				tangentPt2 = new Coordinate();
				GetIntersectPT(tangentLine, Po, ref tangentPt2);
			}else{
				// For the semicircle the end point is the one diametrically opposite Pt1: 2·Po −
				// Pt1.
				tangentPt2 = (Distance)2 * Po - Pt1;
			}
				
			// 計測地点の入力があるか
			if (!observedPt.N.HasValue || !observedPt.E.HasValue)
			{
				// Without an observed point only the geometry is returned, after rejecting an arc
				// that IsHairpin flags.
				if (IsHairpin(Pt1, tangentPt2, Po, (Distance)bufRadius))
				{
					return Status.ErrorParameter;
				}
				result.Center = Po;
				result.Radius = (Distance)bufRadius;
				result.ArcLength = (Distance)ArcLen;
				result.HA1 = HA1;
				result.HA2 = HA2;
				result.Pt2 = tangentPt2;
				return Status.General;
			}

			// 高さを補間して求めるかを判定する
			bool boolheight = false;
			// Heights are interpolated between the two ends when Pt1 lacks a height or when Pt2
			// lies within 0.05 of the computed arc end, so that Pt2 really is the arc end.
			// CurveOffsetMain still leaves Height empty whenever Pt1 has no height.
			if (!Pt1.Z.HasValue)
			{
				boolheight = true;
			}
			else if (Math.Sqrt(Math.Pow(Pt2.N - AZop1.N, 2) + Math.Pow(Pt2.E - AZop1.E, 2)) < 0.05)
			{
				boolheight = true;
			}
			return CurveOffsetMain(Po, (Angle)bufHA1, bufRadius, (Angle)bufIA, ArcLen, observedPt, Pt1, tangentPt2, HA1, HA2, 
				boolheight, ref result);
		}

		/// <summary>
		/// 始点、始点と終点の接線方位角、半径からカーブオフセット値を求める計算
		/// </summary>
		/// <param name="Pt1">円弧の始点の座標</param>
		/// <param name="HA1">始点の単位接線ベクトルの方位角</param>
		/// <param name="HA2">終点の単位接線ベクトルの方位角</param>
		/// <param name="Radius">半径（負の時は左回り）</param>
		/// <param name="observedPt">観測地点の座標（不要な場合は、N,Eを空にする）</param>
		/// <param name="result">計算結果の出力用structure</param>
		/// <returns>処理結果</returns>
		public static Status CalcCurveOffset(Coordinate Pt1, Angle HA1, Angle HA2, double Radius,
			Coordinate observedPt, out CurveOffsetResult result)
		{
			// 出力用格納変数を初期化する。
			result.Center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Radius = Distance.DataEmpty;
			result.ArcLength = Distance.DataEmpty;
			result.HA1 = Angle.DataEmpty;
			result.HA2 = Angle.DataEmpty;
			result.Pt2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Sta = Distance.DataEmpty;
			result.Ofs = Distance.DataEmpty;
			result.Height = Distance.DataEmpty;
			result.PtOnCircle = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.bDiffHeightWithP1 = false;
			result.IA = Angle.DataEmpty;

			// 角度を正規化する
			HA1 = Angle.Normalization(HA1);
			HA2 = Angle.Normalization(HA2);

			// Equal tangent directions give no arc, and a zero radius gives no circle.
			if (HA1 == HA2)
			{
				return Status.ErrorParameter;
			}
			if (Radius == 0)
			{
				return Status.ErrorParameter;
			}

			// 円弧の長さを求める
			double arcLen;
			if (Radius > 0)
			{
				// Arc length is the normalized turn in the direction of travel times |R|. Example:
				// R = −20 with HA1 = 90° and HA2 = 0° gives a 90° left turn, so 20·π/2 ≈ 31.42.
				arcLen = (double)(Angle.Normalization(HA2 - HA1) * (Angle)Math.Abs(Radius));
			}
			else
			{
				arcLen = (double)(Angle.Normalization(HA1 - HA2) * (Angle)Math.Abs(Radius));
			}

			// 中心角を求める
			double ia = arcLen / Math.Abs(Radius);
			ia = (double)Angle.Normalization((Angle)ia);
			arcLen = ia * Math.Abs(Radius);

			// 始点から円の中心への方向の反対方向を求める
			double azCenter;
			// azCenter is the direction from the centre to Pt1, chosen by turning side as in the
			// tangent-line overload.
			if (Radius < 0)
			{
				azCenter = (double)Angle.Normalization(HA1 + Math.PI / 2);
			}
			else
			{
				azCenter = (double)Angle.Normalization(HA1 - Math.PI / 2);
			}

			// 円の中心を求める
			Coordinate center = new Coordinate();
			center.N = Pt1.N - (Distance)(Math.Abs(Radius) * Math.Cos(azCenter));
			center.E = Pt1.E - (Distance)(Math.Abs(Radius) * Math.Sin(azCenter));

			// 終点を求める
			Coordinate endPt;
			// The end point is Pt1 rotated about the centre by the central angle, with its sign
			// following the radius.
			if (Radius > 0)
			{
				endPt = Pt1.Rotate(center, (Angle)ia);
			}
			else
			{
				endPt = Pt1.Rotate(center, (Angle)(-ia));
			}

			// 計測地点の入力があるか
			if (!observedPt.N.HasValue || !observedPt.E.HasValue)
			{
				// The result fields are filled before the CanCreateCircle test, so on that
				// ErrorParameter return the caller still receives the geometry.
				if (IsHairpin(Pt1, endPt, center, (Distance)Radius))
				{
					return Status.ErrorParameter;
				}
				result.Center = center;
				result.Radius = (Distance)Radius;
				result.ArcLength = (Distance)arcLen;
				result.HA1 = HA1;
				result.HA2 = HA2;
				result.Pt2 = endPt;
				// CanCreateCircle checks that the chord is consistent with both tangent
				// directions.
				if (!CanCreateCircle(Pt1, endPt, HA1, HA2))
				{
					return Status.ErrorParameter;
				}
				return Status.General;
			}

			return CurveOffsetMain(center, (Angle)azCenter, Radius, (Angle)ia, arcLen, observedPt, Pt1, endPt, HA1, HA2,
				false, ref result);
		}

		/// <summary>
		/// 始点、始点の接線方位角、半径、曲線長からカーブオフセット値を求める計算
		/// </summary>
		/// <param name="Pt1">円弧の始点の座標</param>
		/// <param name="HA1">始点の単位接線ベクトルの方位角</param>
		/// <param name="Radius">半径（負の時は左回り）</param>
		/// <param name="ArcLength">曲線長</param>
		/// <param name="observedPt">観測地点の座標（不要な場合は、N,Eを空にする）</param>
		/// <param name="result">計算結果の出力用structure</param>
		/// <returns>処理結果</returns>
		public static Status CalcCurveOffset(Coordinate Pt1, Angle HA1, double Radius, double ArcLength,
			Coordinate observedPt, out CurveOffsetResult result)
		{
			// 出力用格納変数を初期化する。
			result.Center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Radius = Distance.DataEmpty;
			result.ArcLength = Distance.DataEmpty;
			result.HA1 = Angle.DataEmpty;
			result.HA2 = Angle.DataEmpty;
			result.Pt2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Sta = Distance.DataEmpty;
			result.Ofs = Distance.DataEmpty;
			result.Height = Distance.DataEmpty;
			result.PtOnCircle = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.bDiffHeightWithP1 = false;
			result.IA = Angle.DataEmpty;

			// 入力パラメタチェックを行う
			if (!Pt1.N.HasValue || !Pt1.E.HasValue)
			{
				return Status.ErrorInvalidCoord;
			}
			// A zero radius or a non-positive arc length cannot define an arc.
			if (Radius == 0 || ArcLength <= 0)
			{
				return Status.ErrorParameter;
			}

			// 角度を正規化する
			HA1 = Angle.Normalization(HA1);

			// 曲線長は円周を上限とする
			double arcLen;
			// The arc length is capped at the full circumference. Example: R = 5 and ArcLength 40
			// give 2π·5 ≈ 31.42.
			if (ArcLength > 2 * Math.PI * Math.Abs(Radius))
			{
				arcLen = 2 * Math.PI * Math.Abs(Radius);
			}
			else
			{
				arcLen = ArcLength;
			}

			// 中心角を求める
			double ia = arcLen / Math.Abs(Radius);
			ia = (double)Angle.Normalization((Angle)ia);

			// 始点から円の中心への方向の反対方向を求める
			double azCenter;
			if (Radius < 0)
			{
				azCenter = (double)Angle.Normalization(HA1 + Math.PI / 2);
			}
			else
			{
				azCenter = (double)Angle.Normalization(HA1 - Math.PI / 2);
			}

			// 円の中心を求める
			Coordinate center = new Coordinate();
			center.N = Pt1.N - (Distance)(Math.Abs(Radius) * Math.Cos(azCenter));
			center.E = Pt1.E - (Distance)(Math.Abs(Radius) * Math.Sin(azCenter));

			// 終点を求める
			Coordinate endPt;
			if (Radius > 0)
			{
				endPt = Pt1.Rotate(center, (Angle)ia);
			}
			else
			{
				endPt = Pt1.Rotate(center, (Angle)(-ia));
			}

			// 計測地点の入力があるか
			if (!observedPt.N.HasValue || !observedPt.E.HasValue)
			{
				if (IsHairpin(Pt1, endPt, center, (Distance)Radius))
				{
					return Status.ErrorParameter;
				}
				if (Radius > 0)
				{
					// The end tangent is HA1 plus the central angle for right turns and HA1 minus
					// it for left turns, and it is checked against the chord.
					if (!CanCreateCircle(Pt1, endPt, HA1, Angle.Normalization(HA1 + (Angle)ia)))
					{
						return Status.ErrorParameter;
					}
				}
				else if (!CanCreateCircle(Pt1, endPt, HA1, Angle.Normalization(HA1 - (Angle)ia)))
				{
					return Status.ErrorParameter;
				}
				result.Center = center;
				result.Radius = (Distance)Radius;
				result.ArcLength = (Distance)arcLen;
				result.HA1 = HA1;
				// HA2 is derived from HA1 and the central angle using the same sign rule.
				result.HA2 = Angle.Normalization(Radius > 0 ? HA1 + (Angle)ia : HA1 - (Angle)ia);
				result.Pt2 = endPt;
				return Status.General;
			}

			return CurveOffsetMain(center, (Angle)azCenter, Radius, (Angle)ia, arcLen, observedPt, Pt1, endPt,
				HA1, Angle.Normalization(Radius > 0 ? HA1 + (Angle)ia : HA1 - (Angle)ia), false, ref result);
		}

		/// <summary>
		/// 始点、終点、半径からカーブオフセット値を求める計算
		/// </summary>
		/// <param name="Pt1">円弧の始点の座標</param>
		/// <param name="Pt2">円弧の終点の座標</param>
		/// <param name="Radius">半径（負の時は左回り）</param>
		/// <param name="observedPt">観測地点の座標（不要な場合は、N,Eを空にする）</param>
		/// <param name="result">計算結果の出力用structure</param>
		/// <returns>処理結果</returns>
		public static Status CalcCurveOffset(Coordinate Pt1, Coordinate Pt2, double Radius,
			Coordinate observedPt, out CurveOffsetResult result)
		{
			// 出力用格納変数を初期化する。
			result.Center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Radius = Distance.DataEmpty;
			result.ArcLength = Distance.DataEmpty;
			result.HA1 = Angle.DataEmpty;
			result.HA2 = Angle.DataEmpty;
			result.Pt2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.Sta = Distance.DataEmpty;
			result.Ofs = Distance.DataEmpty;
			result.Height = Distance.DataEmpty;
			result.PtOnCircle = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			result.bDiffHeightWithP1 = false;
			result.IA = Angle.DataEmpty;

			// 入力パラメタチェックを行う
			if (!Pt1.N.HasValue || !Pt1.E.HasValue)
			{
				return Status.ErrorInvalidCoord;
			}

			// 始点と終点の距離（弦長）
			double chordLen = Math.Sqrt((double)((Pt2.N - Pt1.N) * (Pt2.N - Pt1.N) + (Pt2.E - Pt1.E) * (Pt2.E - Pt1.E)));

			if (Radius == 0)
			{
				return Status.ErrorParameter;
			}
			// 直径より弦長が長い場合は円弧ができない
			if (2 * Math.Abs(Radius) < chordLen)
			{
				// A chord longer than the diameter fits no circle of this radius. Example: |R| = 5
				// and a chord of 12 are rejected, while a chord of exactly 10 is allowed.
				return Status.ErrorParameter;
			}

			// 弦の方位角を求める
			Angle chordAz = Angle.DataEmpty;
			// Chord azimuth clockwise from north. A chord with no east change is due north or due
			// south. Otherwise π/2 − atan2(ΔN, ΔE) converts the mathematical angle to an azimuth.
			// Example: ΔN 0 and ΔE 1 give π/2 (east).
			if (Pt2.E == Pt1.E)
			{
				chordAz = (Angle)(Pt2.N > Pt1.N ? 0 : Math.PI);
			}
			else
			{
				chordAz = (Angle)(-Math.Atan2((double)(Pt2.N - Pt1.N), (double)(Pt2.E - Pt1.E)) + Math.PI / 2);
			}

			// 始点、終点を中心とする円の交点が円弧の中心の候補となる
			Circle2D circle1 = new Circle2D(Pt1, Math.Abs(Radius));
			Circle2D circle2 = new Circle2D(Pt2, Math.Abs(Radius));
			Coordinate[] crossPts = new Coordinate[2];
			GetIntersectCC(circle1, circle2, ref crossPts);

			Coordinate center = new Coordinate();
			Angle ia = Angle.DataEmpty;
			Distance hd1 = Distance.DataEmpty;
			Distance hd2 = Distance.DataEmpty;
			// ia is the clockwise angle Pt1→Pt2 seen from the first candidate centre.
			GetAngleDistFromCoord(crossPts[0], Pt1, Pt2, out ia, out hd1, out hd2);

			// 円弧の回転方向から中心を選ぶ
			if (crossPts[1].N == Distance.DataEmpty && crossPts[1].E == Distance.DataEmpty)
			{
				// When only one candidate exists, which happens when the chord is exactly a
				// diameter, it is used regardless of turning direction.
				center = crossPts[0];
			}
			else if (Radius > 0)
			{
				// The chosen centre makes the arc in the radius's turning direction no longer than
				// a semicircle. For R > 0 the clockwise angle from that centre must be below π.
				// For R < 0 it must be π or more, which means the counterclockwise angle is at
				// most π.
				if (ia < Math.PI)
				{
					center = crossPts[0];
				}
				else
				{
					center = crossPts[1];
				}
			}
			else if (ia < Math.PI)
			{
				center = crossPts[1];
			}
			else
			{
				center = crossPts[0];
			}

			// When the second candidate is chosen, the angle is recomputed from that centre.
			if (center == crossPts[1])
			{
				GetAngleDistFromCoord(crossPts[1], Pt1, Pt2, out ia, out hd1, out hd2);
			}

			// 中心角を求める
			if (Radius > 0)
			{
				// For R < 0 the clockwise angle is converted to the counterclockwise central
				// angle. Example: clockwise 300° gives 60°.
				ia = Angle.Normalization(ia);
			}
			else
			{
				ia = Angle.Normalization((Angle)(2 * Math.PI) - ia);
			}
			result.IA = ia;

			// 円弧の長さを求める
			Distance arcLen = (Distance)(Math.Abs(Radius) * (double)ia);

			// 始点の接線方位角を求める
			Angle startAz = Angle.DataEmpty;
			if (Radius > 0)
			{
				// The tangent–chord angle is half the central angle. Example: chord azimuth 90°
				// with ia = 60° and R > 0 gives a start tangent of 60° and an end tangent of 120°.
				startAz = chordAz - ia / (Angle)2;
			}
			else
			{
				startAz = chordAz + ia / (Angle)2;
			}
			startAz = Angle.Normalization(startAz);

			// 曲線長は円周を上限とする
			if (arcLen > 2 * Math.PI * Math.Abs(Radius))
			{
				// The cap at the circumference matches the other overloads.
				arcLen = (Distance)(2 * Math.PI * Math.Abs(Radius));
			}

			// 始点から円の中心への方向の反対方向を求める
			Angle azCenter = Angle.DataEmpty;
			if (Radius < 0)
			{
				// azCenter follows the same centre→start rule as the other overloads.
				azCenter = Angle.Normalization(startAz + (Angle)(Math.PI / 2));
			}
			else
			{
				azCenter = Angle.Normalization(startAz - (Angle)(Math.PI / 2));
			}

			// 計測地点の入力があるか
			if (!observedPt.N.HasValue || !observedPt.E.HasValue)
			{
				// The no-observation path applies the hairpin test and the tangent check, then
				// returns the given Pt2 as the end point.
				if (IsHairpin(Pt1, Pt2, center, (Distance)Radius))
				{
					return Status.ErrorParameter;
				}
				if (Radius > 0)
				{
					if (!CanCreateCircle(Pt1, Pt2, startAz, Angle.Normalization(startAz + ia)))
					{
						return Status.ErrorParameter;
					}
				}
				else if (!CanCreateCircle(Pt1, Pt2, startAz, Angle.Normalization(startAz - ia)))
				{
					return Status.ErrorParameter;
				}
				result.Center = center;
				result.Radius = (Distance)Radius;
				result.ArcLength = arcLen;
				result.HA1 = startAz;
				result.HA2 = Angle.Normalization(Radius > 0 ? startAz + ia : startAz - ia);
				result.Pt2 = Pt2;
				return Status.General;
			}

			// Height is measured relative to Pt1 (bCalcZ false).
			return CurveOffsetMain(center, azCenter, Radius, ia, (double)arcLen, observedPt, Pt1, Pt2,
				startAz, Angle.Normalization(Radius > 0 ? startAz + ia : startAz - ia), false, ref result);
		}

		/// <summary>
		/// 計算終了後にレスポンスに結果を書き込むのが冗長なため、CalcCurveOffset()後半部分をメソッド化した。
		/// </summary>
		/// <param name="Po">円の中心座標</param>
		/// <param name="AZop1"></param>
		/// <param name="Radius">半径</param>
		/// <param name="IA">Arcの中心角度</param>
		/// <param name="Len">Arcの長さ</param>
		/// <param name="observedPt">計測点</param>
		/// <param name="Pt1">始点</param>
		/// <param name="Pt2">終点</param>
		/// <param name="Ha1">始点の接線方位角</param>
		/// <param name="Ha2">終点の接線方位角</param>
		/// <param name="bCalcZ">高さを始点と終点から補間して求めるか</param>
		/// <param name="result">計算結果</param>
		/// <returns></returns>
		private static Status CurveOffsetMain(Coordinate Po, Angle AZop1, 
			double Radius, Angle IA, double Len, Coordinate observedPt, 
			Coordinate Pt1, Coordinate Pt2, Angle Ha1, Angle Ha2,
			bool bCalcZ, ref CurveOffsetResult result)
		{
			// Arcの長さが半円周を超えている場合はエラー
			if (Len > System.Math.Abs(Radius) * Math.PI)
			{
				// With an observed point, arcs longer than half the circumference are rejected.
				// Example: R = 10 allows arc lengths up to about 31.42.
				return Status.ErrorBadGeometry;
			}
			Coordinate Pt2O = new Coordinate();
			
			if(!observedPt.N.HasValue 
				|| !observedPt.E.HasValue)
			{
				// This repeats the callers' check, so the method also stands on its own.
				return Status.ErrorInvalidCoord;
			}

			// 計測点が円の中心と同じ位置の場合は計算できない
			if(observedPt.CalcHorizontalDistance(Po) < CalcAccuracy)
			{ 
				// An observed point at the centre has no direction from the centre, so no point on
				// the circle can be chosen.
				return Status.ErrorInvalidObservedPt;
			}
				// Compute AngleDist Po -> observedPt
			AngleDist angleDist1;
			// The azimuth from the centre to the observed point decides whether the observation
			// falls within the arc's angular range.
			GetAngleDistFromCoord(Po, observedPt, out angleDist1);

			// 計測点が円弧の範囲外ならば、接線上の計算とする
			if(!EffectiveAngle(Pt1, Pt2, Po, (Distance)Radius, angleDist1.HaVal))
			{
				// Outside that range, the observation is measured along the tangent line at the
				// nearer arc end instead, and the result is General.
				Line2D vertical = GetPerpendicularLine(Pt1, Pt2, Ha1, Ha2, observedPt);
				CalcResultOftheLineCase(vertical, Po, Radius, IA, Len, observedPt, Pt1, Pt2, Ha1, Ha2, ref result);
				return Status.General;
			}
			
			// 円の中心と計測点を通る直線
			Line2D Line = new Line2D(Po, observedPt);

			// 円の半径を絶対値化する
			Circle2D cCenter = new Circle2D(Po, Math.Abs(Radius));

			// 2点の座標の配列を生成
			Coordinate[] pCrossPoint = new Coordinate[2];

			// 直線と円の交点を求める
			Status ret = GetIntersectLC(Line, cCenter, ref pCrossPoint);

			// 直線と円に交点がないならばエラー
			if (ret == Status.NotCrossPt)
			{
				// The line through the centre and the observed point crosses the circle in front
				// of and behind the centre. No crossing means the circle computation failed.
				return Status.ErrorInvalidCoord;
			}

			AngleDist distCoord = new AngleDist();
			AngleDist distCoord2 = new AngleDist();

			// 直線が1点で交差している
			if (ret == Status.Cross1Point)
			{
				// A single crossing must itself lie on the arc.
				Pt2O = pCrossPoint[0];
				GetAngleDistFromCoord(Po, Pt2O, out distCoord);
				if(!EffectiveAngle(Pt1, Pt2, Po, (Distance)Radius, distCoord.HaVal))
				{
					return Status.ErrorInvalidCoord;
				}
			}
			// 交点が2点存在するならば
			else
			{
				// 円の中心から各交点への方向角を格納する
				GetAngleDistFromCoord(Po, pCrossPoint[0], out distCoord);
				GetAngleDistFromCoord(Po, pCrossPoint[1], out distCoord2);

				distCoord.HaVal = Angle.Normalization(distCoord.HaVal);
				distCoord2.HaVal = Angle.Normalization(distCoord2.HaVal);

				// 範囲内に該当するものあるか
				bool bInRange1 = EffectiveAngle(Pt1, Pt2, Po, (Distance)Radius, distCoord.HaVal);
				bool bInRange2 = EffectiveAngle(Pt1, Pt2, Po, (Distance)Radius, distCoord2.HaVal);

                // When both crossings fall on the arc, the one nearer the observed point is taken,
                // which is the crossing on the observed point's side of the centre.
                if (bInRange1 && bInRange2)
				{
					// 計測点から１つ目の座標との距離を求める
					Distance dfOldDist = pCrossPoint[0].CalcHorizontalDistance(observedPt);

					// 計測点から２つ目の座標の距離を求める
					Distance dfOldDist2 = pCrossPoint[1].CalcHorizontalDistance(observedPt);

					// １つ目の座標が近い場合
					if(dfOldDist < dfOldDist2)
					{
						Pt2O = pCrossPoint[0];
					}

					// ２つ目の座標が近い場合
					else
					{
						Pt2O = pCrossPoint[1];
					}
				}
				// １つ目の交点のみ範囲内
				else if(bInRange1)
				{
					Pt2O = pCrossPoint[0];
				}
				// ２つ目の交点のみ範囲内
				else if(bInRange2)
				{
					Pt2O = pCrossPoint[1];
				}
					// どちらの交点も範囲外
				else
				{
					// When neither crossing lies on the arc, the tangent-line measurement is used,
					// as for an out-of-range azimuth.
					Line2D vertical = GetPerpendicularLine(Pt1, Pt2, Ha1, Ha2, observedPt);
					CalcResultOftheLineCase(vertical, Po, Radius, IA, Len, observedPt, Pt1, Pt2, Ha1, Ha2, ref result);
		 			return Status.General;
				}
			}
			// 始点(PT1)からPt2Oまでの中心角を求める
			Angle tempAZpp1 = new Angle();
			Distance dfTempD1, dfTempD2;

			// The angle at the centre is measured in the direction of travel: clockwise Pt1→Pt2O
			// for right turns, with the order reversed for left turns. Example: R = 10 and 30°
			// give Sta ≈ 5.236.
			if(Radius > 0)
			{
				GetAngleDistFromCoord(Po, Pt1, Pt2O, out tempAZpp1, out dfTempD1, out dfTempD2);
			}
			else
			{
				GetAngleDistFromCoord(Po, Pt2O, Pt1, out tempAZpp1, out dfTempD1, out dfTempD2);
			}

			// カーブオフセット値⇒弧長を求める
			result.Sta = (Distance)(System.Math.Abs((double)tempAZpp1) * System.Math.Abs(Radius));
			// オフセット値を計算する
			if(WidthSignPlus((Po.CalcHorizontalDistance(observedPt) < System.Math.Abs(Radius)), Radius))
			{
				// The offset is positive inside the circle for right turns and outside it for left
				// turns. In both cases points to the right of the direction of travel are
				// positive, because a positive radius puts the centre on the right.
				result.Ofs = observedPt.CalcHorizontalDistance(Pt2O);
			}
			else
			{
				result.Ofs = observedPt.CalcHorizontalDistance(Pt2O)*(-1);
			}

			// The centre is copied field by field into the result's Center.
			result.Center.N = Po.N;
			result.Center.E = Po.E;
			result.Radius = (Distance)Radius;
			result.ArcLength = (Distance)Len;
			result.HA1 = Ha1;
			result.HA2 = Ha2;
			result.Pt2 = Pt2;
			result.PtOnCircle = Pt2O;

			// 高さの算出
			if (!Pt1.Z.HasValue ||
				!observedPt.Z.HasValue)
			{
				result.Height = Distance.DataEmpty;
				result.bDiffHeightWithP1 = false;
			}
			else
			{
			    // Without interpolation, Height is relative to Pt1 and the flag is set. With
			    // interpolation, the reference height runs linearly from Pt1.Z to Pt2.Z over the
			    // arc. Example: 10 to 14 over Len 20, Sta 5 gives 11, so an observed 12 yields 1.
			    if(!bCalcZ)
				{
					result.Height = observedPt.Z - Pt1.Z;
					result.bDiffHeightWithP1 = true;
				}
				else
				{
					result.Height = observedPt.Z - (Pt1.Z + (Pt2.Z - Pt1.Z) * result.Sta / (Distance)Len);
					result.bDiffHeightWithP1 = false;
				}
			}		

			return Status.General;
		}
		
		/// <summary>
		/// オフセット値の符号を正にするかを、円の内外と半径の符号から判定する
		/// </summary>
		/// <param name="bInCircle"></param>
		/// <param name="Radius"></param>
		/// <returns></returns>
		private static bool WidthSignPlus(bool bInCircle, double Radius)
		{
			// Example: a point inside the circle gives true for R = 10 and false for R = −10.
			if (Radius> 0)
			{
				return bInCircle;
			}
			else
			{
				return !bInCircle;
			}

		}

		/// <summary>
		/// CDataCalcSub.EffectiveAngleで行っていた計算をメソッドにした。
		/// 円の中心からみた方向角currentAngleが、Pt1からPt2までの円弧の範囲内にあるかを判定する。
		/// </summary>
		/// <param name="Pt1"></param>
		/// <param name="Pt2"></param>
		/// <param name="Center"></param>
		/// <param name="Radius"></param>
		/// <param name="currentAngle"></param>
		/// <returns></returns>
		private static bool EffectiveAngle(Coordinate Pt1, Coordinate Pt2, 
			Coordinate Center, Distance Radius, Angle currentAngle)
		{
			Angle startAngle, endAngle;

			bool bEffective = false;

			// Get each Angle of Pt1,Pt2,currentPt based on Center;
            startAngle = Angle.Normalization(System.Math.Atan2((Pt1.E - Center.E), (Pt1.N - Center.N)));
            // The azimuths of the arc ends as seen from the centre, compared below with
            // currentAngle.
            endAngle = Angle.Normalization(System.Math.Atan2((Pt2.E - Center.E), (Pt2.N - Center.N)));

			// The absolute value is never negative, so each `<= 0` test is true only for exact
			// equality. The six tests accept currentAngle equal to either end, directly or one
			// turn away.
			if (System.Math.Abs(startAngle - currentAngle) <= 0)
			{
				return true;
			}
			else if (System.Math.Abs(endAngle - currentAngle) <= 0)
			{
				return true;
			}
			else if (System.Math.Abs(startAngle - currentAngle + 2 * Math.PI) <= 0)
			{
				return true;
			}
			else if (System.Math.Abs(endAngle - currentAngle + 2*Math.PI) <= 0)
			{
				return true;
			}
			else if (System.Math.Abs(startAngle - currentAngle - 2 * Math.PI) <= 0)
			{
				return true;
			}
			else if (System.Math.Abs(endAngle - currentAngle - 2 * Math.PI) <= 0)
			{
				return true;
			}
			else
			{
				// If Radius is plus, Pt1, currentPt, Pt2 should be right sequence, else should be reversed.
				if (Radius > 0)
				{
					// Right turns run clockwise from startAngle to endAngle. When the range wraps
					// past zero, an angle is inside if it is ≥ start or ≤ end. Example: start 350°
					// and end 20° accept 5° and reject 180°.
					if (startAngle < endAngle)
					{
						if ((currentAngle <= endAngle) && 
							(currentAngle >= startAngle))
						{
							bEffective = true;
						}
					}
					else
					{
						if ((currentAngle <= endAngle) || 
							(currentAngle >= startAngle))
						{
							bEffective = true;
						}
					}
				}
				else
				{
					// Left turns mirror the rule, running counterclockwise from startAngle down to
					// endAngle, with the same wrap-around handling.
					if (startAngle > endAngle)
					{
						if ((currentAngle >= endAngle) && 
							(currentAngle <= startAngle))
						{
							bEffective = true;	
						}
					}
					else
					{
						if ((currentAngle <= startAngle) || 
							(currentAngle >= endAngle))
						{
							bEffective = true;	
						}
					}
				}
			}

			return bEffective;
		}
        #endregion

        /// <summary>
        /// 方位角の基準方向が南の場合、方位角を180度回転させる
        /// </summary>
        /// <param name="HA">方位角</param>
        /// <returns>基準方向に合わせた方位角</returns>
        public static Angle TurnHAngle(Angle HA)
        {
            // Reads the shared static zone. The south reference adds half a turn. Example: 30°
            // becomes 210°.
            if (m_AzZone == Az_Zone.AZ_SOUTH)
            {
                HA = Angle.Normalization(HA + Math.PI);
            }
            return HA;
        }

		#region 割出点の座標を求める計算

		/// <summary>
		/// 割出点の座標を求める計算
		/// </summary>
		/// <param name="startPt">始点点座標</param>
		/// <param name="endPt">終点点座標</param>
		/// <param name="DivNum">分割数</param>
		/// <param name="result">出力結果</param>
		/// <returns>処理結果</returns>		
		public static Status CalcDivision(Coordinate startPt, Coordinate endPt, int DivNum,
			out DivisionResult result)
		{
			// 出力用格納変数を初期化する
			result = new DivisionResult();
			 
			// Points are rejected by comparing to DataEmpty rather than by HasValue, unlike the
			// other methods.
			if((startPt.N == Distance.DataEmpty) || (startPt.E == Distance.DataEmpty) || 
				(endPt.N == Distance.DataEmpty) || (endPt.E == Distance.DataEmpty))
			{
				return Status.ErrorInvalidCoord ;
			}

			//座標が同じだったらエラー
			if(startPt.Equals2D(endPt))
			{
				return Status.ErrorSameCoord;
			}

			//どちらかの点の標高が無い場合は、もう一方の標高を入れる
			if(startPt.Z.HasValue)
			{
				// A missing height is copied from the other point so that interpolation has values
				// at both ends.
				if(!endPt.Z.HasValue)
				{
					endPt.Z = startPt.Z;
				}
			}
			if(!startPt.Z.HasValue)
			{
				if(endPt.Z.HasValue)
				{
					startPt.Z = endPt.Z;
				}
			}
			// 割出点の座標を格納する配列
			result.DivisionPtArray = new Coordinate[3*DivNum+1];
						
			
			// 指定分割数
			for(int i = 0; i <= 3*DivNum;i++)
			{
				// t runs from −1 to 2 in steps of 1/DivNum, giving points (1−t)·start + t·end.
				// Index DivNum is the start, 2·DivNum is the end, and the outer thirds extend one
				// full length beyond each. Example: DivNum 2 from 0 to 10 gives −10, −5, 0, 5, 10,
				// 15, 20.
				double t = (i / (double)DivNum)-1;
				result.DivisionPtArray[i] = (Distance)(1-t)*startPt+(Distance)t*endPt;
			}
			return Status.General;
		}
        #endregion

		#region　交点を求める計算
		/// <summary>
		/// 交点を求める計算
		/// </summary>
		/// <param name="rP1s">1本目の線の始点座標</param>
		/// <param name="rP1e">1本目の線の終点座標</param>
		/// <param name="rP2s">2本目の線の始点座標</param>
		/// <param name="rP2e">2本目の線の終点座標</param>
		/// <param name="intersect">交点を格納する</param>
		/// <returns>処理結果</returns>
		public static Status GetIntersect4p(
			Coordinate rP1s, Coordinate rP1e,
			Coordinate rP2s, Coordinate rP2e,
			ref Coordinate intersect)
		{
			// 使用するLine2Dクラスの変数
			Line2D line1, line2;

			// それぞれ2つが等しくないかを調べる
			if (rP1s.Equals2D(rP1e) || rP2s.Equals2D(rP2e))
			{
				// Each line needs two distinct points to have a direction.
				return Status.ErrorSameCoord;
			}

			line1 = new Line2D(rP1s, rP1e);
			line2 = new Line2D(rP2s, rP2e);

            return GetIntersect2L(line1, line2, ref intersect);
        }

		/// <summary>
		/// 2直線の交点を求める計算
        /// </summary>
        /// <param name="rL1">1本目の線</param>
        /// <param name="rL2">2本目の線</param>
		/// <param name="rIntersect">算出した交点座標</param>
		/// <returns>処理状態</returns>
		public static Status GetIntersect2L(Line2D rL1, Line2D rL2, ref Coordinate rIntersect)
		{
			// The intersection carries no height.
			rIntersect.Z = Distance.DataEmpty;
            // 2直線の傾きが同じかを調べる
            if (rL1.GetSlope() == rL2.GetSlope())
            {
                // Equal slopes mean parallel or identical lines, so there is no single crossing.
                return Status.NotCrossPt;
            }

			// 交点を求める
			if (rL1.Slope == D_OverRange)
			{
				// A line whose Slope is the D_OverRange sentinel is handled as E = InterceptE. The
				// other line is handled as N = Slope·E + InterceptN, evaluated at that E.
				rIntersect.N = rL2.Slope * rL1.InterceptE + rL2.InterceptN;
				rIntersect.E = rL1.InterceptE;
			}
			else if (rL2.Slope == D_OverRange)
			{
				rIntersect.N = rL1.Slope * rL2.InterceptE + rL1.InterceptN;
				rIntersect.E = rL2.InterceptE;
			}
			else
			{
				// The general case eliminates one unknown from the form a·E + b·N = c. Example: E
				// + N = 2 and E − N = 0 give N = 2/2 = 1 and E = 2/2 = 1.
				double a1 = rL1.A;				
				double b1 = rL1.B;
				double c1 = rL1.C;
				
				double a2 = rL2.A;
				double b2 = rL2.B;
				double c2 = rL2.C;

				// When a2 is zero the second line is b2·N = c2, which fixes N directly.
				if (a2 == 0)
				{
					rIntersect.N = c2 / b2;
				}
				else
				{
					rIntersect.N = (c1 - (a1 * c2) / a2) / (b1 - (a1 * b2) / a2);
				}

				rIntersect.E = (c1 - (b1 * c2) / b2) / (a1 - (b1 * a2) / b2);
			}
            return Status.General;

		}

		/// <summary>
		/// 円と直線の交点を求める
		/// </summary>
		/// <param name="rL1">線</param>
		/// <param name="rC1">円</param>
		/// <param name="intersect">交点</param>
		/// <returns>処理状態</returns>
		public static Status GetIntersectLC(Line2D rL1, 
			Circle2D rC1, ref Coordinate[] intersect)
		{
            // The circle centre is the point from which distances to the line are measured.
            Coordinate sPoint1 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            sPoint1 = rC1.cdCenter;
			double r = rC1.radious;

            // The caller's array must hold two entries. Both are emptied, and unused entries stay
            // empty on return.
            intersect[0].N = intersect[0].E = intersect[0].Z = Distance.DataEmpty;
			intersect[1].N = intersect[1].E = intersect[1].Z = Distance.DataEmpty;

			// A radius below tolerance is rejected.
			if (rC1.radious < CalcAccuracy)
			{
				return Status.ErrorParameter;
			}

            double a, b, c, d;
            Coordinate sPoint2;
            Status result;
			
			// 円の中心から直線への垂線の足を求める
            sPoint2 = new Coordinate();
			// The foot of the perpendicular from the centre onto the line is computed here.
			result = GetIntersectPT(rL1, sPoint1, ref sPoint2);
			if (result < 0)
			{
				return Status.ErrorParameter;
			}

			// x-constの直線の場合
			if (rL1.A == D_OverRange)
			{
				// 交点を計算する
				double d1 = rL1.C / rL1.B;

				// In this branch N is fixed at C/B. The quadratic in E is E² − 2cE·E + (cE² +
				// (d1−cN)² − r²) = 0. b holds +2cE, so the roots are written as (b ± √d)/2.
				a = 1;
                b = 2 * sPoint1.E;
				c = (sPoint1.E * sPoint1.E + ((Distance)d1 - sPoint1.N)
							* ((Distance)d1 - sPoint1.N) - (Distance)(r * r));

				// ｂ＾２－４ａｃを求める
				d = b * b - 4 * a * c;

				// 交点なし
				if (d < 0)
				{
					result = Status.NotCrossPt;
				}
				// 交点１個
				else if (d == 0)
				{
					intersect[0].N = d1;
					intersect[0].E = (Distance)(0.5 * (b /a));
					result = Status.Cross1Point;
				}
				// 交点２個
				else
				{
					d = Math.Sqrt(d);
					intersect[0].N = intersect[1].N = d1;

					intersect[0].E = (Distance)(0.5 * ((b - d) / a));
					intersect[1].E = (Distance)(0.5 * ((b + d) / a));
					
					result = Status.Cross2Point;
				}
			}
			// 通常の線の場合
			else
			{
				// An A near zero means a line of constant N. If the centre's distance to it
				// exceeds r by more than the tolerance, there is no crossing. Otherwise E = cE ±
				// √(r² − (N − cN)²).
				if (Math.Abs(rL1.A) < CalcAccuracy)
				{
                    Coordinate pNew = new Coordinate();
					GetIntersectPT(rL1, sPoint1, ref pNew);
					double dfPt = pNew.CalcHorizontalDistance(sPoint1);

					if ((dfPt - r) > CALC_OVERRANGE_MINMAX)
					{
						return Status.NotCrossPt;
					}
					intersect[0].N = (Distance)(rL1.C / rL1.B);
					intersect[1].N = intersect[0].N;
					intersect[0].E = sPoint1.E + (Distance)(Math.Sqrt(Math.Pow(r, 2) - Math.Pow(intersect[0].N - sPoint1.N, 2)));
					intersect[1].E = sPoint1.E - (Distance)(Math.Sqrt(Math.Pow(r, 2) - Math.Pow(intersect[0].N - sPoint1.N, 2)));
					// Equal roots mean the line only touches the circle, so the second entry is
					// emptied.
					if (intersect[0].E == intersect[1].E)
					{// 交点が1つならば
						intersect[1].N = intersect[1].E = Distance.DataEmpty;
						return Status.Cross1Point;
					}
					else // 交点が2つならば
					{
						return Status.Cross2Point;
					}
				}
				else
				{
					// Substituting E = y·N + z (y = −B/A, z = C/A) into the circle equation gives
					// a·N² − b·N + c = 0. Example: centre (0,0), r = 5, line E = N give N = E =
					// ±3.536.
					double y = -rL1.B / rL1.A;
					double z = rL1.C / rL1.A;
						
					a = 1 + y * y;
					b = 2 * (sPoint1.N + (Distance)y * sPoint1.E - (Distance)(y * z));
					c = (Distance)(Math.Pow(sPoint1.N, 2) + Math.Pow(z, 2))
									- (Distance)(2 * z) * sPoint1.E
									+ (Distance)Math.Pow(sPoint1.E, 2)
									- (Distance)(r * r);

					// ｂ＾２－４ａｃを求める
					d = b * b - 4 * a * c;
					
					// 交点なし
					if (d < 0)
					{
						result = Status.NotCrossPt;
					}
					// 交点１個
					else if (d == 0)
					{
						intersect[0].N = (Distance)(0.5 * (b /a));
						intersect[0].E = (Distance)y * intersect[0].N + (Distance)z;
						result = Status.Cross1Point;
					}
					// 交点２個
					else
					{
						d = Math.Sqrt(d);
						intersect[0].N = (Distance)(0.5 * ((b - d) / a));
						intersect[1].N = (Distance)(0.5 * ((b + d) / a));

						intersect[0].E = (Distance)y * intersect[0].N + (Distance)z;
						intersect[1].E = (Distance)y * intersect[1].N + (Distance)z;
						
						result = Status.Cross2Point;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 円と円の交点を求める
		/// </summary>
		/// <param name="rC1">1つめの円</param>
		/// <param name="rC2">2つめの円</param>
		/// <param name="intersect"> 交点</param>
		/// <returns>処理状態</returns>
		public static Status GetIntersectCC(Circle2D rC1, 
			Circle2D rC2, ref Coordinate[] intersect)
		{
            Coordinate sPoint1 = rC1.cdCenter;

			// Both entries start empty, and the second stays empty when there is only one
			// crossing.
			intersect[0].N = Distance.DataEmpty;
			intersect[0].E = Distance.DataEmpty;
			intersect[0].Z = Distance.DataEmpty;
			intersect[1].N = Distance.DataEmpty;
			intersect[1].E = Distance.DataEmpty;
			intersect[1].Z = Distance.DataEmpty;

			// Identical circles have infinitely many common points and are rejected.
			if (rC1.cdCenter.Equals2D(rC2.cdCenter) && rC1.radious == rC2.radious) 
			{
				return Status.ErrorParameter;
			}
			double dfNorm_C1C2N = (double)(rC2.cdCenter.N - rC1.cdCenter.N);
			double dfNorm_C1C2E = (double)(rC2.cdCenter.E - rC1.cdCenter.E);
			double dfDistC1C2 = dfNorm_C1C2N * dfNorm_C1C2N + dfNorm_C1C2E * dfNorm_C1C2E;
			double dfNorm_C1C2 = Math.Sqrt(dfDistC1C2);
			
			double dfNorm_C1C2_uN = dfNorm_C1C2N / dfNorm_C1C2;
			double dfNorm_C1C2_uE = dfNorm_C1C2E / dfNorm_C1C2;

			// AH is the distance from the first centre, along the centre line, to the common
			// chord: (d² + r1² − r2²)/(2d). h is the half-chord. Example: centres 6 apart with r1
			// = r2 = 5 give AH = 3 and h = 4.
			double dfNorm_AH = 0.5 * (dfDistC1C2 + rC1.radious * rC1.radious - rC2.radious * rC2.radious) / dfNorm_C1C2;
			double dfNorm_hh = rC1.radious * rC1.radious - dfNorm_AH * dfNorm_AH;

			// The square root is taken before the sign test, but the negative case returns
			// NotCrossPt before h is used. Example: continuing the case above, with the first
			// centre at (0,0), the crossings are (3, −4) and (3, 4).
			double dfNorm_h = Math.Sqrt(dfNorm_hh);

			if (dfNorm_hh < 0) 
			{
				return Status.NotCrossPt;
			}

			intersect[0].N = sPoint1.N + (Distance)(dfNorm_C1C2_uN * dfNorm_AH) + (Distance)(dfNorm_C1C2_uE * dfNorm_h);
			intersect[0].E = sPoint1.E + (Distance)(dfNorm_C1C2_uE * dfNorm_AH) - (Distance)(dfNorm_C1C2_uN * dfNorm_h);
			intersect[1].N = sPoint1.N + (Distance)(dfNorm_C1C2_uN * dfNorm_AH) - (Distance)(dfNorm_C1C2_uE * dfNorm_h);
			intersect[1].E = sPoint1.E + (Distance)(dfNorm_C1C2_uE * dfNorm_AH) + (Distance)(dfNorm_C1C2_uN * dfNorm_h);

			// Only an exactly zero h makes the two points identical, which yields Cross1Point.
			if ((intersect[0].N == intersect[1].N) && (intersect[0].E == intersect[1].E)) 
			{
				intersect[1].N = Distance.DataEmpty;
				intersect[1].E = Distance.DataEmpty;
				return Status.Cross1Point;
			} 
			else 
			{
				return Status.Cross2Point;
			}
		}

		/// <summary>
		/// 点から直線への垂線の足を求める
		/// </summary>
		/// <param name="rL1"></param>
		/// <param name="rP1"></param>
		/// <param name="rIntersect"></param>
		/// <returns></returns>
		public static Status GetIntersectPT(Line2D rL1, Coordinate rP1,
			ref Coordinate rIntersect)
		{
			// The line is held as a·E + b·N = c, which the formulas below rely on.
			double a = rL1.A;
			double b = rL1.B;
			double c = rL1.C;

			// 垂線の計算		
            rIntersect.Z = Distance.DataEmpty;
			
			// その線の座標の傾き0度判定　等しい誤差をゼロとみなす
			if(System.Math.Abs(b) < CalcAccuracy)
			{
				// A b near zero means a line of constant E = c/a. The foot of the perpendicular
				// keeps the point's N.
				rIntersect.N = rP1.N;
				rIntersect.E = (Distance)(c / a);
				return Status.General;				
			}
			// 点が線上にある場合
			if(System.Math.Abs((a * rP1.E + b * rP1.N - c)) < CalcAccuracy)
			{
				// A point already on the line is its own foot.
				rIntersect.N = rP1.N;
				rIntersect.E = rP1.E;
				return Status.General;			
			}
			// 点を通り、元の直線に垂直な直線を作成して交点を求める
			Line2D tmpL1 = new Line2D((b), -(a) , 
				  (double)((b)*rP1.E- (a)*rP1.N));

            // The coefficients (b, −a, b·E − a·N) describe, in the same a·E + b·N = c form, the
            // perpendicular through the point. Its crossing with the line is the foot.
            return GetIntersect2L(rL1, tmpL1, ref rIntersect);
			
		}
		#endregion

		#region オフセット値を求める計算
		/// <summary>
		/// オフセット値を求める計算
		/// </summary>
		/// <param name="Pt1">開始点座標</param>
		/// <param name="Pt2">終止語を標</param>
		/// <param name="observedPt">計測座標</param>
		/// <param name="result">出力結果</param>
		/// <returns>処理結果</returns>
		public static Status CalcLineOffset(Coordinate Pt1, Coordinate Pt2, 
			Coordinate observedPt, out LineOffsetResult result)
		{
			// 出力用の変数を初期化する。
			result.Po = new Coordinate();
			// Outputs are emptied so that error returns carry no values.
			result.Sta = Distance.DataEmpty;
			result.Ofs = Distance.DataEmpty;
			result.Height = Distance.DataEmpty;
			
			// 必須項目のnullチェックを行う
			if(!Pt1.N.HasValue || 
				!Pt1.E.HasValue ||
				!Pt2.N.HasValue ||
				!Pt2.E.HasValue ||
				!observedPt.N.HasValue ||
				!observedPt.E.HasValue )
			{
				return Status.ErrorInvalidCoord;
			}

			//座標情報が同一の場合
			if(Pt1.Equals2D(Pt2))
			{
				return Status.ErrorSameCoord;
			}

			//どちらかの点の標高が無い場合は、もう一方の標高を入れる
			if(Pt1.Z.HasValue)
			{
				// A missing height is copied from the other point so that height interpolation
				// along the line is possible.
				if(!Pt2.Z.HasValue)
				{
					Pt2.Z = Pt1.Z;
				}
			}
			if(!Pt1.Z.HasValue)
			{
				if(Pt2.Z.HasValue)
				{
					Pt1.Z = Pt2.Z;
				}
			}
			
			// PT１からPT２のベクトル
			Coordinate vecP1P2 = new Coordinate();
			vecP1P2.N = Pt2.N - Pt1.N;
			vecP1P2.E = Pt2.E - Pt1.E;
			
			// 単位ベクトルを求める
			Coordinate[] PtArrayTmp = new Coordinate[2];
			PtArrayTmp[0] = Pt1;
			PtArrayTmp[1] = Pt2;
			// With two points, the polyline length is simply |Pt1Pt2|.
			double leng = GetLineLengh2D(PtArrayTmp);

            Coordinate unitVec = new Coordinate();
            unitVec.N = vecP1P2.N / (Distance)leng;
            unitVec.E = vecP1P2.E / (Distance)leng;

            // Sta is the projection on the line direction. Ofs is positive to the right of
            // Pt1→Pt2. Example: Pt1 (0,0), Pt2 (N 10, E 0), observed (4,3) give Sta 4, Ofs 3 and
            // foot (4,0).
            result.Sta = unitVec.N * (observedPt.N - Pt1.N) + unitVec.E * (observedPt.E - Pt1.E);
            result.Ofs = -(unitVec.E * (observedPt.N - Pt1.N) - unitVec.N * (observedPt.E - Pt1.E));
			result.Po.N = Pt1.N + result.Sta * unitVec.N;
			result.Po.E = Pt1.E + result.Sta * unitVec.E;

			// 高さの算出
			// observedPtまたはpt1の高さが無いときは、高さに関する値は無し
			if (observedPt.Z.HasValue && Pt1.Z.HasValue)
			{
				// The reference height is interpolated along Sta. Example: heights 10 and 20 over
				// length 10 with Sta 4 give 14, so an observed 15 gives Height 1.
				result.Po.Z = Pt1.Z + (Pt2.Z - Pt1.Z) * result.Sta / (Distance)leng;
				result.Height = observedPt.Z - result.Po.Z;
			}
			else
			{
				result.Po.Z = Distance.DataEmpty;
				result.Height = Distance.DataEmpty;
			}

			return Status.General;
		}

        #endregion
		
		#region 2点間座標からオフセット量分離して、離れた座標を求める計算
		/// <summary>
		///　方向角とSTAから求めた点を使い、オフセット量分離れた座標を求める
		/// </summary>
		/// <param name="Pt1">基準とする座標</param>
		/// <param name="angle">座標オフセット定める方向角度</param>
		/// <param name="dfSta">座標オフセット定める方向に出すSTA</param>
		/// <param name="Offset">座標オフセット定める方向に出すオフセット量</param>
		/// <param name="dfVd">加算する高さ</param>
		/// <param name="coord">オフセット値を返す参照渡し変数</param>
		/// <returns></returns>
		public static Status GetCoordFromOffset(Coordinate Pt1, Angle angle, 
			Distance dfSta, Distance Offset, Distance dfVd, out Coordinate coord)
		{
			// 出力用格納変数を初期化する
			coord = new Coordinate();
			// Computer SD From Hd
			AngleDist tempAngDist = new AngleDist(angle, Math.PI/2, 0, (Distance)Math.Abs(dfSta), 0);

			// Compute Coordinate
			Coordinate tempIP = new Coordinate();
			// tempIP is a point |dfSta| from Pt1 along the angle. It only fixes the direction for
			// the two-point overload, which then applies the signed STA.
			if ((Status.General != 
				GetCoordFromAngDist(Pt1, tempAngDist, out tempIP)))
			{
				return Status.ErrorInvalidCoord;
			}
			// Add Height
			if (!Pt1.Z.HasValue)
			{
				// Without a height on Pt1, the helper point gets no height either.
				tempIP.Z = Distance.DataEmpty;
			}

			// Check parameter
			if (angle == D_OverRange)
			{
                // The D_OverRange sentinel for the angle is tested after the helper point was
                // built, and coord is reset before ErrorInvalidCoord is returned.
                coord = new Coordinate();
				return Status.ErrorInvalidCoord;
			}

			return GetCoordFromOffset(Pt1, tempIP, dfSta, Offset, dfVd, out coord);
		}
				
		/// <summary>
		/// Pt1からPt2への方向に対して、STAとオフセット量分離れた座標を求める
		/// </summary>
		/// <param name="Pt1">開始点座標</param>
		/// <param name="Pt2">終止語を標</param>
		/// <param name="dfSta">座標オフセットを定める方向に出す座標変更量ｽﾃｰｼｮﾝ</param>
		/// <param name="Offset">座標オフセットを定める方向に出す座標オフセット量</param>
		/// <param name="dfVd">加算する高さ</param>
		/// <param name="coord">オフセット値を返す参照渡し変数</param>
		/// <returns>処理結果</returns>
		public static Status GetCoordFromOffset(Coordinate Pt1, Coordinate Pt2, 
			Distance dfSta, Distance Offset, Distance dfVd, out Coordinate coord)
		{
			// 全ての引数値はDataEmptyならば、値を0とする。
			if (dfVd == Distance.DataEmpty)
			{
				// Empty STA, offset or height increment each count as zero.
				dfVd = (Distance)0;
			}
			if (dfSta == Distance.DataEmpty)
			{
				dfSta = (Distance)0;
			}
			if (Offset == Distance.DataEmpty)
			{
				Offset = (Distance)0;
			}

			// 出力用格納変数を初期化する
			coord = new Coordinate();

            // 必須項目のnullチェックを行う
			if(!Pt1.N.HasValue || 
				!Pt1.E.HasValue ||
				!Pt2.N.HasValue ||
				!Pt2.E.HasValue)
			{
				return Status.ErrorParameter;
			}

			// 2座標の座標値が同一ならばエラー
			if (Pt1 == Pt2)
			{ 
				return Status.ErrorSameCoord;
			}

			//どちらかの点の標高が無い場合は、もう一方の標高を入れる
			if(!Pt1.Z.HasValue && Pt2.Z.HasValue)
			{
				Pt1.Z = Pt2.Z;
			}
			if(Pt1.Z.HasValue)
			{
				if(!Pt2.Z.HasValue)
				{
					Pt2.Z = Pt1.Z;
				}
			}

			double dfMx = Pt2.N - Pt1.N;
			double dfMy = Pt2.E - Pt1.E;

			double dfDeltX;
			double leng = Math.Sqrt(dfMx*dfMx+dfMy*dfMy);
			double dfNX = dfMx/leng;
			double dfNY = dfMy/leng;
			
			// With unit vector u along Pt1→Pt2, the result is Pt1 + Sta·u + Offset·(−uE, uN), so a
			// positive offset lies to the right. Example: Pt1 (0,0), Pt2 (10,0), Sta 4, Offset 3
			// give (4,3), the inverse of CalcLineOffset.
			coord.N = Pt1.N + (Distance)dfNX*dfSta - (Distance)dfNY*Offset;
			coord.E = Pt1.E + (Distance)dfNY*dfSta + (Distance)dfNX*Offset;
			
			if(Pt1.Z.HasValue)
			{
				dfDeltX = Pt2.Z - Pt1.Z;
				// The height follows the Pt1→Pt2 grade over Sta, plus dfVd.
				coord.Z = Pt1.Z + (Distance)(dfDeltX)*dfSta/(Distance)leng + dfVd;
			}
			else
			{
				coord.Z = Distance.DataEmpty;
				//高さ情報をもっていないため、高さ情報なし
			}

			return Status.General;
		}
		#endregion

        #region 描画関連

        /// <summary>
        /// 点の座標に倍率を掛ける。
        /// </summary>
        /// <param name="pt">点</param>
        /// <param name="per">倍率</param>
        /// <returns>倍率を掛けた点</returns>
        public static Point MultiplyScalerToPoint(Point pt, double per)
        {
            // Casting to int truncates toward zero. Example: (3,5) × 1.5 gives (4,7).
            return new Point((int)(pt.X * per), (int)(pt.Y * per));
        }

        /// <summary>
        /// サイズに倍率を掛ける。
        /// </summary>
        /// <param name="size">サイズ</param>
        /// <param name="per">倍率</param>
        /// <returns>倍率を掛けたサイズ</returns>
        public static Size MultiplyScalerToSize(Size size, double per)
        {
            // The size goes through the point scaling, so it truncates the same way.
            Point pt = MultiplyScalerToPoint(new Point(size.Width, size.Height), per);
            return new Size(pt.X, pt.Y);
        }

        #endregion

        #region 図形関連

        /// <summary>
        /// 座標配列の３点以上から得られる多角形の面積を求める。
        /// </summary>
        /// <param name="pointArray">
        /// 座標配列。
        /// </param>
        /// <returns>
        /// 算出された面積値。[m2]
        /// </returns>
        public static double GetPolygonArea(Coordinate[] pointArray)
        {
            int num = pointArray.Length;            // 要素数を得る
            double area = 0;                        // 面積
            double residual = 0;                    // 面積の残差

            // Fewer than three points enclose no area.
            if (num <= 2)
            {
                return 0;
            }

            // ２点目以降の座標から、面積の計算を行う            
            for (int i = 1; i < num; i++)
            {
                // 座標値が空の点は計算に含めない
                if (pointArray[i].N.HasValue 
                    && pointArray[i].E.HasValue)
                {
                    // 面積値を求める
                    AddApexForCalcArea(pointArray[0], pointArray[i - 1], pointArray[i], ref area, ref residual);
                }
            }
            // The closing term from the last point back to the first is added in CalcAreaMain.
            // Example: (0,0), (0,1), (1,1), (1,0) sum to −2, so the area is 1.
            return CalcAreaMain(pointArray[0], pointArray[num-1], area, residual);
        }

        /// <summary>
        /// 座標法による面積計算の実行
        /// </summary>
        /// <param name="originalPnt">開始座標</param>
        /// <param name="LastPnt">最後の座標</param>
        /// <param name="FstPnt">算出点</param>
        /// <param name="area">この時点での面積計算結果を格納。</param>
        /// <param name="rest">この時点での残差を格納。</param>
        private static void AddApexForCalcArea(Coordinate originalPnt, Coordinate LastPnt, Coordinate FstPnt, ref double area, ref double rest)
        {
            double dLastN = LastPnt.N;
            double dLastE = LastPnt.E;
            double dFstN = FstPnt.N;
            double dFstE = FstPnt.E;

            // Compensated summation: y adds the rounding carried over from the previous steps, and
            // rest keeps what this addition lost, so long vertex lists keep their precision.
            double tmpArea = area;
            double y = rest + (dLastN * dFstE - dFstN * dLastE);
            area = area + y;

            rest = y + (tmpArea - area);
        }

        private static double CalcAreaMain(Coordinate originalPnt, Coordinate LastPnt, double area, double rest)
        {
            double dLastN = LastPnt.N;
            double dLastE = LastPnt.E;
            double dOguriN = originalPnt.N;
            double dOguriE = originalPnt.E;

            // The closing cross product and the last remainder are added, and half the absolute
            // value gives the area, independent of vertex order.
            area = System.Math.Abs(area + (dLastN * dOguriE - dOguriN * dLastE) + rest) / 2;

            return area;
        }
        
        /// <summary>
        /// 座標配列の２点以上から得られる線の長さ（２次元）を求める。
        /// </summary>
        /// <param name="pointArray">
        /// 座標配列。
        /// </param>
        /// <returns>
        /// 算出された線長値。[m]
        /// </returns>
        /// <remarks>
        /// </remarks>
		public static double GetLineLengh2D(Coordinate[] pointArray){
			int	num = pointArray.Length;		// 要素数を得る
			double	lengh = 0;								// 距離;

			// 座標値が空の点があれば処理を行わない
			for(int i=0;i<num-1;i++)
			{
				// The check covers indexes 0 to num−2. Any empty point there returns 0, the same
				// value as an empty or single-point array.
				if (!pointArray[i].N.HasValue ||
					!pointArray[i].E.HasValue) 
				{
					return 0;
				}
			}
			// ２点目以降の座標から、線長（２次元）の計算を行う
			for(int i=0;i<num-1;i++)
			{
				double n = Math.Sqrt(Math.Pow((pointArray[i].N - pointArray[i+1].N),2)+Math.Pow((pointArray[i].E - pointArray[i+1].E),2));
				lengh += n;
			}
			return lengh;
		}
		
		/// <summary>
		/// 座標配列の３点以上から得られる多角形の長さ（２次元：始点と終点を含む）を求める。
		/// </summary>
		/// <param name="pointArray">
		/// 座標配列。
		/// </param>
		/// <returns>
		/// 算出された線長値。[m]
		/// </returns>
		/// <remarks>
		/// </remarks>
		public static double GetPolygonLengh2D(Coordinate[] pointArray){			
			int num = pointArray.Length;            // 要素数を得る

			double length = GetLineLengh2D(pointArray);
			// The closing side is added only when the open length is nonzero, so an empty array or
			// empty points still give 0 without indexing the array.
			if(length != 0){
				length += pointArray[0].CalcHorizontalDistance(pointArray[num - 1]);
			}
			return length;
		}
		
		/// <summary>
		/// 座標配列の２点以上から得られる線の長さ（３次元）を求める。
		/// </summary>
		/// <param name="pointArray">
		/// 座標配列。
		/// </param>
		/// <returns>
		/// 算出された線長値。[m]
		/// </returns>
		public static double GetLineLengh3D(Coordinate[] pointArray){
			int	num = pointArray.Length;		// 要素数を得る
			double	lengh;			 					// 距離

			// 座標値が空の点があれば処理を行わない
			for(int i=0;i<num-1;i++)
			{
				// Heights are required as well. Any point missing N, E or Z returns 0.
				if (!pointArray[i].N.HasValue ||
					!pointArray[i].E.HasValue || 
					!pointArray[i].Z.HasValue) 
				{
					return 0;
				}
			}
			// ２点目以降の座標から、線長（３次元）の計算を行う
			lengh = 0;
			for(int i=0;i<num-1;i++)
			{
				if (!pointArray[i].N.HasValue ||
					!pointArray[i].E.HasValue ||
					!pointArray[i].Z.HasValue)
				{
					return 0;
				}
				double n = Math.Sqrt(Math.Pow((pointArray[i].N - pointArray[i+1].N),2)+Math.Pow((pointArray[i].E - pointArray[i+1].E),2)+Math.Pow((pointArray[i].Z - pointArray[i+1].Z),2));
				lengh += n;
			}
			return lengh;
		}
		
		
		/// <summary>
		/// 座標配列の３点以上から得られる多角形の長さ（３次元：始点と終点を含む）を求める。
		/// </summary>
		/// <param name="pointArray">
		/// 座標配列。
		/// </param>
		/// <returns>
		/// 算出された線長値。[m]
		/// </returns>
		/// <remarks>
		/// </remarks>
		public static double GetPolygonLengh3D(Coordinate[] pointArray){			
			int num = pointArray.Length;            // 要素数を得る

			double length = GetLineLengh3D(pointArray);
			if(length != 0){
				// The closing side uses the slope distance so that it matches the 3D sides.
				length += pointArray[0].CalcSlopeDistance(pointArray[num - 1]);
			}
			return length;
		}

        #endregion	

        #region 放射法

        /// <summary>
        /// 放射法によりCalcRdmMainで出された結果を返す。
        /// </summary>
        /// <param name="rdmPtArray"></param>
        /// <param name="tsPos"></param>
        /// <param name="rdmResult"></param>
        /// <returns></returns>
        public static Status CalcRDMRadial(ArrayList rdmPtArray, Coordinate tsPos, out RdmResult rdmResult)
        {
            rdmResult = new RdmResult();

            // Radial measures from the first point, so each new point is measured from the same
            // origin.
            return CalcRdm(rdmPtArray, tsPos, RdmType.RdmRadial, out rdmResult);
        }

        /// <summary>
        ///  連続法によりCalcRdmMainで出された結果を返す。
        /// </summary>
        /// <param name="rdmPtArray"></param>
        /// <param name="tsPos"></param>
        /// <param name="rdmResult"></param>
        /// <returns></returns>
        public static Status CalcRDMContinue(ArrayList rdmPtArray, Coordinate tsPos, out RdmResult rdmResult)
        {
            rdmResult = new RdmResult();

            return CalcRdm(rdmPtArray, tsPos, RdmType.RdmContinue, out rdmResult);
        }
        
        /// <summary>
        /// 放射法または連続法による2点間の計算を行う。
        /// </summary>
        /// <param name="rdmPtArray">計測した座標のコレクション</param>
        /// <param name="tsPos">現在のTSの位置</param>
        /// <param name="type">計算方法</param>
        /// <param name="rdmResult">結果表示用格納構造体</param>
        /// <returns></returns>
        private static Status CalcRdm(ArrayList rdmPtArray, Coordinate tsPos, RdmType type,
            out RdmResult rdmResult)
        {
            // 座標の数
            int num = rdmPtArray.Count;

            // 移動先の座標を求める為の格納用
            Coordinate P1 = new Coordinate();
            Coordinate P2 = new Coordinate();

            rdmResult = new RdmResult();
            // The last point is always the target.
            P2 = (Coordinate)rdmPtArray[num - 1];

            // 座標の個数が1点のみの場合には現在のTSの場所にする
            if (num == 1)
            {
                // With a single point, the measurement starts from the instrument position.
                // Otherwise radial uses the first point and continuous the previous one. Example:
                // [A, B, C] gives A→C radially and B→C continuously.
                P1 = tsPos;
            }
            else
            {
                if (type == RdmType.RdmRadial)
                {
                    P1 = (Coordinate)rdmPtArray[0];
                }
                else
                {
                    P1 = (Coordinate)rdmPtArray[num - 2];
                }
            }

            return CalcRdmMain(P1, P2, out rdmResult);
        }


        public static Status CalcRdmMain(Coordinate Pt1, Coordinate Pt2, out RdmResult rdmResult)
        {
            rdmResult = new RdmResult();

            // 座標が存在するかを調べる
            if (!Pt1.N.HasValue ||
                !Pt1.E.HasValue ||
                !Pt2.N.HasValue ||
                !Pt2.E.HasValue)
            {
                return Status.ErrorInvalidCoord;
            }

            //どちらかの点の標高が無い場合は、もう一方の標高を入れる
            if(!Pt1.Z.HasValue && Pt2.Z.HasValue)
            {
                // A missing height is copied from the other point, so the height difference is 0
                // rather than undefined.
                Pt1.Z = Pt2.Z;
            }
            if(Pt1.Z.HasValue)
            {
                if(!Pt2.Z.HasValue)
                {
                    Pt2.Z = Pt1.Z;
                }
            }

            // 座標の値が同一だったらエラー
            if (Pt1.Equals(Pt2))
            {
                return Status.ErrorSameCoord;
            }

            // Compute Distance
            // 水平距離を求める
            rdmResult.rHd = Pt2.CalcHorizontalDistance(Pt1);

            // After the copying, both heights are missing only when neither point had one.
            if (!Pt1.Z.HasValue && !Pt2.Z.HasValue) 
            {
                rdmResult.rSd = rdmResult.rHd;
                rdmResult.rVd = (Distance)0;
            }
            else
            {
                // 傾斜距離を求める
                rdmResult.rSd = Pt2.CalcSlopeDistance(Pt1);

                // 垂直距離を求める
                rdmResult.rVd = Pt2.Z - Pt1.Z;
            }
            
            // Compute Az
            if(Math.Abs(rdmResult.rHd) < CALC_OVERRANGE_MINMAX)
            {
                // With near-zero plan distance the azimuth is undefined and left empty.
                rdmResult.rHa = Angle.DataEmpty;
            }
            else if((Pt2.N - Pt1.N == 0) && (Pt2.E - Pt1.E == 0))
            {
                rdmResult.rHa = Angle.DataEmpty;
            }
            else
            {
                rdmResult.rHa = Math.Atan2(Pt2.E - Pt1.E, Pt2.N - Pt1.N);
                rdmResult.rHa = Angle.Normalization(rdmResult.rHa);
            }

            if(Math.Abs(rdmResult.rHd) < CALC_OVERRANGE_MINMAX)
            {
                rdmResult.rVp = Angle.DataEmpty;
            }
            else
            {
                // rVp is the grade in percent, held in an Angle. Example: Vd 2 over Hd 50 gives 4.
                rdmResult.rVp = (Angle)(rdmResult.rVd / rdmResult.rHd * 100);
            }

            if (Math.Abs(rdmResult.rVd) < CALC_OVERRANGE_MINMAX)
            {
                rdmResult.rGd = Distance.DataEmpty;
            }
            else
            {
                // rGd is the horizontal run per unit of rise. Example: 50/2 = 25. It is empty for
                // level lines.
                rdmResult.rGd = rdmResult.rHd / rdmResult.rVd;
            }
            return Status.General;
        }
        #endregion
	
		#endregion	
		#region　内部処理メソッド

        /// <summary>
        /// 計測点に近い方の点を通り、その点の接線方位角をもつ直線を求める。
        /// </summary>
        /// <param name="Pt1">開始点座標。</param>
        /// <param name="Pt2">終止語を標。</param>
        /// <param name="HA1">開始点の角度</param>
        /// <param name="HA2">終始点の角度</param>
        /// <param name="observedPnt">計測座標</param>
        /// <returns>求めた直線</returns>
        private static Line2D GetPerpendicularLine(Coordinate Pt1, Coordinate Pt2, Angle HA1, Angle HA2, Coordinate observedPnt)
        {
            // 並びがパラメータの１個目、２個目どちらに計測点が近い
            Distance dfDist1 = observedPnt.CalcHorizontalDistance(Pt1);
            Distance dfDist2 = observedPnt.CalcHorizontalDistance(Pt2);
            // The line runs through the nearer end point along that end's tangent azimuth. Ties go
            // to Pt2.
            Coordinate Pt = dfDist1 < dfDist2 ? Pt1 : Pt2;
            Angle HA = dfDist1 < dfDist2 ? HA1 : HA2;
            Line2D ret = new Line2D(Pt, (double)HA);
            return ret;
        }

        /// <summary>
        ///計測位置が、曲線範囲以外であった場合の結果を返すメソッド
        /// </summary>
        /// <param name="line">垂線</param>
        /// <param name="Po">中心座標</param>
        /// <param name="Radius">半径</param>
        /// <param name="IA">円弧の中心角</param>
        /// <param name="Len">曲線長</param>
        /// <param name="observedPt">計測点</param>
        /// <param name="Pt1">１つ目の点</param>
        /// <param name="Pt2">２つ目の点</param>
        /// <param name="Ha1">Pt1の接線方位角</param>
        /// <param name="Ha2">Pt2の接線方位角</param>
        /// <param name="result">算出結果の出力分</param>
        /// <returns></returns>
        private static Status CalcResultOftheLineCase(Line2D line, Coordinate Po,
            double Radius,  Angle IA, double Len, Coordinate observedPt, Coordinate Pt1, Coordinate Pt2, 
            Angle Ha1, Angle Ha2, ref CurveOffsetResult result)
        {
            Coordinate perpendicularPt = new Coordinate();

            // 垂線の足と各点線上での距離を求める
            GetIntersectPT(line, observedPt, ref perpendicularPt);

            Distance staCoord1 = perpendicularPt.CalcHorizontalDistance(Pt1);
            Distance staCoord2 = perpendicularPt.CalcHorizontalDistance(Pt2);

            // 垂線の足がPt1に近い場合はPt1を原点にして、計算距離を求める
            if(staCoord1 < staCoord2)
            {
                // Before the start, Sta is minus the distance back from Pt1.
                result.Sta = (-1) * staCoord1;
            }
            else
            {
                // 半径が正の場合
                if (Radius >= 0)
                {
                    // Past the end, Sta is the arc length plus the distance beyond Pt2. Example: R
                    // = 10, IA = π/2 and 3 beyond give 18.71. For left turns with IA above π, the
                    // complementary arc 2π|R| − |R|·IA is used.
                    result.Sta = (Distance)(System.Math.Abs(Radius) * (double)IA + (double)staCoord2);
                }
                else
                {
                    // 中心角が0～πの場合
                    if ((0 <= IA) && (IA <= Math.PI))
                        result.Sta = (Distance)(System.Math.Abs(Radius) * (double)IA + (double)staCoord2);
                    else
                        result.Sta = (Distance)(2 * Math.PI * System.Math.Abs(Radius) - System.Math.Abs(Radius) * (double)IA + (double)staCoord2);
                }
            }

            // The offset magnitude is the distance from the observed point to the tangent line.
            result.Ofs = perpendicularPt.CalcHorizontalDistance(observedPt);

            //  垂線の足と円の中心との直距を求める
            Distance D = Po.CalcHorizontalDistance(perpendicularPt);
            // 中心と計測座標の距離と、中心と垂線の足の距離によりオフセットの符号を決める
            if (WidthSignPlus(Po.CalcHorizontalDistance(observedPt) < D, Radius) != true)
            {
                // The sign follows WidthSignPlus, with "inside" meaning nearer the centre than the
                // foot.
                result.Ofs = (-1) * result.Ofs;
            }

            // 垂線の足が近かった点が高さを算出する対象に
            Distance tempHigh = staCoord1 < staCoord2 ? Pt1.Z : Pt2.Z;
            if (observedPt.Z.HasValue && tempHigh.HasValue)
            {
                result.Height = observedPt.Z - tempHigh;
            }
            else
            {
                //高さ情報が無効の場合は0を代入
                result.Height = (Distance)0;
            }

            // The geometry fields are filled as in the arc path, but PtOnCircle stays empty.
            result.HA1 = Ha1;
            result.Center = Po;
            result.Radius = (Distance)Radius;
            result.ArcLength = (Distance)Len;
            result.HA1 = Ha1;
            result.HA2 = Ha2;
            result.Pt2 = Pt2;

            return Status.General;

        }

        /// <summary>
        /// 始点と終点の接線方位角から、円弧を作成できるかを確認する
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="HA1"></param>
        /// <param name="HA2"></param>
        /// <returns></returns>
        private static bool CanCreateCircle(Coordinate P1, Coordinate P2, Angle HA1, Angle HA2)
        {
            // The chord in each direction is rotated about the origin by minus that end's tangent
            // azimuth, so the tangent lies along a common axis.
            Coordinate TrackP1P2 = P2 - P1;

            TrackP1P2 = TrackP1P2.Rotate(new Coordinate(0, 0, 0), -HA1);

            Coordinate TrackP2P1 = P1 - P2;

            TrackP2P1 = TrackP2P1.Rotate(new Coordinate(0, 0, 0), -HA2);

            // 回転後の東方向の座標が0に近い場合はエラー
            if (System.Math.Abs(TrackP1P2.E) < 0.0000001)
            {
                // A rotated east component near zero means the chord runs along the tangent.
                // Opposite signs at the two ends also fail, so both must be nonzero and share a
                // sign.
                return false;
            }

            // 回転後の東方向の座標が0に近い場合はエラー
            if (System.Math.Abs(TrackP2P1.E) < 0.0000001)
            {
                return false;
            }

            // 2座標の東方向の座標の積がマイナスならばエラー
            if ((TrackP1P2.E * TrackP2P1.E) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 点が円弧の回転方向に対して逆側にあるかを確認する関数
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Po"></param>
        /// <param name="Radius"></param>
        /// <returns></returns>
        private static bool IsHairpin(Coordinate P1, Coordinate P2, Coordinate Po, Distance Radius)
        {
            Angle dfAngle1 = Angle.DataEmpty;
            Distance dfd1, dfd2;
            dfd1 = dfd2 = Distance.DataEmpty;

            // This is the clockwise angle from P1 to P2 seen from the centre.
            GetAngleDistFromCoord(Po, P1, P2, out dfAngle1, out dfd1, out dfd2);

            // An arc is flagged when it runs longer than a semicircle in the radius's turning
            // direction. Example: R > 0 with a clockwise angle of 200° returns true.
            if (Radius > 0)
            {
                if (dfAngle1 > Math.PI)
                    return true;
            }
            else
            {
                if (dfAngle1 < Math.PI)
                    return true;
            }

            return false;
        }

        #endregion

    }
}
