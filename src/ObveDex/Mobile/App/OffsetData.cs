/*
 * Holds the shared working state for a line or curve offset calculation: the offset type and
 * curve-parameter method, endpoints P1 and P2, observed point PT, curve parameters and the last
 * results. Endpoints are set directly through properties or, in Survey mode, by CalcMsrPoints from
 * raw observations converted through the Station property. CalcOffset picks the BasicCalc2D
 * overload that matches OffsetType and CurvePrmWay, stores the result and throws
 * BasicCalc2DException on error statuses. Station returns the current station once setup is done,
 * otherwise a cached substitute built on first use.
 */
using System;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// オフセット計算用データクラス
	/// </summary>
	internal class OffsetData
	{
		//data
		private DataCenter m_DataCenter;
		private StationSetup m_StationSetup;
		private OffsetType m_OffsetType;
		private CurvePrmWay m_CurvePrmWay;
		/// <summary>
		/// Starts in Survey mode, so CalcMsrPoints converts observations to endpoints until another
		/// way is chosen.
		/// </summary>
		private CoordSelectWay m_CoordSelectWay = CoordSelectWay.Survey;
		/// <summary>
		/// Starts true and is set true again by a change of CoordSelectWay and by DataHAReset; no
		/// method here sets it false.
		/// </summary>
		private Boolean m_clearOservedCoord = true;

		// 計算用
		private Station m_Station;
		/// <summary>
		/// Copy of the current station, taken the first time Station is read while setup is not
		/// done.
		/// </summary>
		private Station m_StationBackup;

		/// <summary>
		/// Whether P1 and P2 have been obtained; Clear resets both to false.
		/// </summary>
		private Boolean m_P1;
		private Boolean m_P2;
		private SurveyCoordinate m_CoordP1 = new SurveyCoordinate();		// 端点座標
		private TSRawData m_TSRawDataP1 = new TSRawData();
		private SurveyCoordinate m_CoordP2 = new SurveyCoordinate();		// 端点座標
		private TSRawData m_TSRawDataP2 = new TSRawData();

		private SurveyCoordinate m_CoordPT = new SurveyCoordinate();		// 観測座標
		private TSRawData m_TSRawDataPT = new TSRawData();

		private LineOffsetResult m_LineOffsetResult = new LineOffsetResult();
		private CurveOffsetResult m_CurveOffsetResult = new CurveOffsetResult();
		/// <summary>
		/// Separate result filled by CalcCurveOffset_ForDraw, so drawing never overwrites the
		/// measured result in m_CurveOffsetResult.
		/// </summary>
		private CurveOffsetResult m_CurveOffsetResult_ForDraw = new CurveOffsetResult();

		// 座標同士での達成(主にオフセット用)用
		private Angle m_HA1;
		/// <summary>
		/// HA1, HA2, Radius and Length are the curve parameters; which of them CalcOffset reads
		/// depends on CurvePrmWay, and angles go through BasicCalc2D.TurnHAngle first.
		/// </summary>
		private Angle m_HA2;
		private Distance m_Radius;
		private Distance m_Length;

		// 観測値始点位置取得用
		private TSRawData m_TSRawData = new TSRawData();
		private Boolean m_Record = false;
		private Boolean m_MeasureOK = false;
		// プロパティ

		/// <summary>
		/// 保存先クラスの設定をします。
		/// </summary>
		public DataCenter DataCenter
		{
			get { return m_DataCenter; }
			set { m_DataCenter = value; }
		}
		/// <summary>
		/// 機械点補正クラスの設定をします。
		/// </summary>
		public StationSetup StationSetup
		{
			get { return m_StationSetup; }
			set { m_StationSetup = value; }
		}

		/// <summary>
		/// オフセットタイプを設定します。
		/// </summary>
		public OffsetType OffsetType
		{
			get { return m_OffsetType; }
			set { m_OffsetType = value; }
		}

		/// <summary>
		/// 座標選択方法を設定します。
		/// </summary>
		public CoordSelectWay CoordSelectWay
		{
			get { return m_CoordSelectWay; }
			set
			{
				// Only an actual change of the way marks observed coordinates for clearing;
				// assigning the same value again leaves the flag as it is.
				if(m_CoordSelectWay != value)
				{
					this.ClearObservedCoord = true;
				}
				m_CoordSelectWay = value;
			}
		}

		/// <summary>
		/// 曲線パラメータの指定方法を設定します。
		/// </summary>
		public CurvePrmWay CurvePrmWay
		{
			get { return m_CurvePrmWay; }
			set { m_CurvePrmWay = value; }
		}

		/// <summary>
		/// 観測値のクリアが必要か設定します。
		/// パラメータ指定時のみ設定する。
		/// </summary>
		public Boolean ClearObservedCoord
		{
			get { return m_clearOservedCoord; }
			set { m_clearOservedCoord = value; }
		}

		/// <summary>
		/// ステーション
		/// </summary>
		public Station Station
		{
			get
			{
				// While setup is done the live current station is returned and the cached fields
				// are not touched.
				Station c = this.DataCenter.CurrentStation;
				if(c.SetupDone)
				{
					return c;
				}
				else
				{
					// 標定未実施の場合、
					// 標定で使用するものをバックアップしておく
					if(m_Station == null)
					{
						// Runs only on the first read while not set up; later reads return the
						// cached m_Station even if the current station changes, since nothing in
						// this class sets it back to null.
						m_StationBackup = new Station();
						m_StationBackup.Copy(c);

						// A station never set up is replaced by a copy placed at (0,0,0) with zero
						// backsight angle and zero instrument height but the same StationID; any
						// other unfinished station is used by reference.
						if(c.IsPureNotSetupDone)
						{
							// 標準局で標定未実施の場合はその情報をそのまま使用する
							Station bs = new Station();
							bs.SetBackSightAngle((Angle)0d);
							bs.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
							bs.SetInstrumentHeight((Distance)0d);
							bs.StationID = c.StationID;

							m_Station = new Station();
							m_Station.Copy(bs);
						}
						else
						{
							// カレントステーションと同じ
							m_Station = c;
						}
					}
					return m_Station;
				}
			}
		}

		/// <summary>
		/// P1の取得済み確認を行います。
		/// </summary>
		public Boolean P1
		{
			get { return m_P1; }
			set { m_P1 = value; }
		}

		/// <summary>
		/// P1座標を設定します。
		/// </summary>
		public SurveyCoordinate CoordP1
		{
			get { return m_CoordP1; }
			set { m_CoordP1 = value; }
		}

		/// <summary>
		/// P1観測値を設定します。
		/// </summary>
		public TSRawData TSRawDataP1
		{
			get { return m_TSRawDataP1; }
			set { m_TSRawDataP1 = value; }
		}

		/// <summary>
		/// P2の取得済み確認を行います。
		/// </summary>
		public Boolean P2
		{
			get { return m_P2; }
			set { m_P2 = value; }
		}

		/// <summary>
		/// P2座標を設定します。
		/// </summary>
		public SurveyCoordinate CoordP2
		{
			get { return m_CoordP2; }
			set { m_CoordP2 = value; }
		}

		/// <summary>
		/// P2観測値を設定します。
		/// </summary>
		public TSRawData TSRawDataP2
		{
			get { return m_TSRawDataP2; }
			set { m_TSRawDataP2 = value; }
		}

		/// <summary>
		/// PT座標を設定します。
		/// </summary>
		public SurveyCoordinate CoordPT
		{
			get { return m_CoordPT; }
			set { m_CoordPT = value; }
		}

		/// <summary>
		/// PT観測値を設定します。
		/// </summary>
		public TSRawData TSRawDataPT
		{
			get { return m_TSRawDataPT; }
			set { m_TSRawDataPT = value; }
		}

		/// <summary>
		/// 直線計算結果を設定します。
		/// </summary>
		public LineOffsetResult LineOffsetResult
		{
			get { return m_LineOffsetResult; }
			set { m_LineOffsetResult = value; }
		}

		public ObveDex.Mobile.Common.Angle HA1
		{
			get { return m_HA1; }
			set { m_HA1 = value; }
		}
		public ObveDex.Mobile.Common.Angle HA2
		{
			get { return m_HA2; }
			set { m_HA2 = value; }
		}
		public ObveDex.Mobile.Common.Distance Radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}
		public ObveDex.Mobile.Common.Distance Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		/// <summary>
		/// 曲線計算結果を設定します。
		/// </summary>
		public CurveOffsetResult CurveOffsetResult
		{
			get { return m_CurveOffsetResult; }
			set { m_CurveOffsetResult = value; }
		}

		/// <summary>
		/// 曲線計算結果（描画用）を設定します。
		/// </summary>
		public CurveOffsetResult CurveOffsetResult_ForDraw
		{
			get { return m_CurveOffsetResult_ForDraw; }
			set { m_CurveOffsetResult_ForDraw = value; }
		}

		/// <summary>
		/// データをクリアします。
		/// </summary>
		public void Clear()
		{
			// Empties the endpoint and PT coordinates but only the P1 and P2 raw data;
			// TSRawDataPT, TSRawData, the curve parameters and the results keep their values.
			m_P1 = false;
			m_P2 = false;
			m_CoordP1.Empty();
			m_CoordP2.Empty();
			m_CoordPT.Empty();
			m_TSRawDataP1.Empty();
			m_TSRawDataP2.Empty();
		}
		/// <summary>
		/// 端点と観測座標をクリアし、標定も解除します。
		/// 標定方式(後方交会,TBM,2点,1点,標準局)、方位変更用。
		/// </summary>
		public void DataHAReset()
		{
			// 端点と観測座標をクリア
			this.Clear();

			// 観測値クリア
			ClearObservedCoord = true;

			// 標定解除
			this.DataCenter.CurrentStation.ClearSetup();
		}


		/// <summary>
		/// 現在のステーションのセットアップ状態を確認します。
		/// </summary>
		public Boolean CheckStationSetupDone()
		{
			Station s = this.DataCenter.CurrentStation;
			return s.SetupDone;
		}

		public Boolean CheckTSRawData()
		{
			// True when at least one of P1 or P2 holds a slope distance; false only when both are
			// DataEmpty.
			if (TSRawDataP1.SlopeDistance != Distance.DataEmpty
                || TSRawDataP2.SlopeDistance != Distance.DataEmpty)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public Boolean CheckSelectCoord(SurveyCoordinate coord)
		{
			// A null point shows the select-point warning; a point without 2D coordinates shows
			// the select-point warning when unnamed and the no-coordinate warning when named.
			// Callers only get the bool; the message box is a side effect.
			if(coord == null)
			{
				UIParts.MesBox.Show(Properties.Resources.WarMes_SelectPoint, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			if(!coord.IsExist2D())
			{
				if(coord.PointName == String.Empty)
				{
					UIParts.MesBox.Show(Properties.Resources.WarMes_SelectPoint, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
					UIParts.MesBox.Show(Properties.Resources.WarMes_NotCoordData, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			return true;
		}

		//---
		public TSRawData TSRawData { get { return m_TSRawData; } set { m_TSRawData = value; } }
		public Boolean Record { get { return m_Record; } set { m_Record = value; } }
		public Boolean MeasureOK { get { return m_MeasureOK; } set { m_MeasureOK = value; } }

		public void CalcMsrPoints(TSRawData tsRawDataP1, TSRawData tsRawDataP2)
		{
			// Only Survey mode derives P1 and P2 from raw observations through Station, naming
			// them with the drawing labels; in other modes the method does nothing and the
			// endpoints keep what was set directly.
			if(this.CoordSelectWay == CoordSelectWay.Survey)
			{
				this.CoordP1.Coordinate = this.Station.GetTargetCoordinate(tsRawDataP1);
				this.CoordP1.PointName = AppResources.Draw_P1;
				this.CoordP2.Coordinate = this.Station.GetTargetCoordinate(tsRawDataP2);
				this.CoordP2.PointName = AppResources.Draw_P2;
			}
		}

		/// <summary>
		/// 2つの座標を選択する必要があるかを返します。
		/// </summary>
		public Boolean IsSelectTwoPoint()
		{
			// Line offset and the StartFinish_Radius and Finish_HA curve ways need P1 and P2;
			// Radius_HA and Radius_Length build the curve from P1 plus parameters, matching the
			// overloads CalcOffset calls. A CurvePrmWay not listed also returns true.
			if(this.OffsetType == OffsetType.Line)				// 直線測設
			{
				return true;
			}
			// 曲線測設
			switch(this.CurvePrmWay)
			{
				case CurvePrmWay.StartFinish_Radius:
					break;
				case CurvePrmWay.Finish_HA:
					break;
				case CurvePrmWay.Radius_HA:
					return false;
				case CurvePrmWay.Radius_Length:
					return false;
			}
			return true;
		}

		/// <summary>
		/// 計算を実行します。
		/// </summary>
		/// <exception cref="BasicCalc2DException">計算メソッドがエラーを返した時に発生。</exception>
		internal void CalcOffset()
		{
			// Starts as General, so an OffsetType other than Line or Curve, or an unlisted
			// CurvePrmWay, runs no calculation and throws nothing.
			BasicCalc2D.Status ret = BasicCalc2D.Status.General;
			switch(OffsetType)
			{
				case OffsetType.Line:
					ret = BasicCalc2D.CalcLineOffset(CoordP1.Coordinate, CoordP2.Coordinate, CoordPT.Coordinate, out m_LineOffsetResult);
					break;
				case OffsetType.Curve:
					switch(CurvePrmWay)
					{
						case CurvePrmWay.StartFinish_Radius:
							ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, CoordP2.Coordinate, (Double)Radius, CoordPT.Coordinate, out m_CurveOffsetResult);
							break;
						case CurvePrmWay.Finish_HA:
							ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, CoordP2.Coordinate, BasicCalc2D.TurnHAngle(HA1), BasicCalc2D.TurnHAngle(HA2), CoordPT.Coordinate, out m_CurveOffsetResult);
							break;
						case CurvePrmWay.Radius_HA:
							ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, BasicCalc2D.TurnHAngle(HA1), BasicCalc2D.TurnHAngle(HA2), (Double)Radius, CoordPT.Coordinate, out m_CurveOffsetResult);
							break;
						case CurvePrmWay.Radius_Length:
							ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, BasicCalc2D.TurnHAngle(HA1), (Double)Radius, (Double)Length, CoordPT.Coordinate, out m_CurveOffsetResult);
							break;
					}
					break;
			}

			// Only the five listed error statuses raise BasicCalc2DException carrying the status;
			// General and any other status are accepted and the out result stands.
			switch (ret)
			{
				case BasicCalc2D.Status.ErrorParameter:
				case BasicCalc2D.Status.ErrorInvalidCoord:			// P1,P2なし
				case BasicCalc2D.Status.ErrorInvalidObservedPt:	// PTなし
				case BasicCalc2D.Status.ErrorSameCoord:			// P1=P2
				case BasicCalc2D.Status.ErrorBadGeometry:			// P1,PT,P2が一直線
					throw new BasicCalc2DException(ret);

				// 【20090727_仕様変更98版】
				case BasicCalc2D.Status.General:
				default:
					break;
			}
		}

		/// <summary>
		/// 曲線オフセットの表示用計算を実行します。
		/// </summary>
		public void CalcCurveOffset_ForDraw()
		{
			BasicCalc2D.Status ret = BasicCalc2D.Status.General;
			// PT is filled with DataEmpty values so the curve is computed from its defining
			// parameters alone, without an observed point, into the drawing result.
			Coordinate coordPT_TMP = new Coordinate((Double)Distance.DataEmpty,(Double)Distance.DataEmpty,(Double)Distance.DataEmpty);
			switch(this.CurvePrmWay)
			{
				case CurvePrmWay.StartFinish_Radius:
					ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, CoordP2.Coordinate, (Double)Radius, coordPT_TMP, out m_CurveOffsetResult_ForDraw);
					break;
				case CurvePrmWay.Finish_HA:
					ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, CoordP2.Coordinate, BasicCalc2D.TurnHAngle(HA1), BasicCalc2D.TurnHAngle(HA2), coordPT_TMP, out m_CurveOffsetResult_ForDraw);
					break;
				case CurvePrmWay.Radius_HA:
					ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, BasicCalc2D.TurnHAngle(HA1), BasicCalc2D.TurnHAngle(HA2), (Double)Radius, coordPT_TMP, out m_CurveOffsetResult_ForDraw);
					break;
				case CurvePrmWay.Radius_Length:
					ret = BasicCalc2D.CalcCurveOffset(CoordP1.Coordinate, BasicCalc2D.TurnHAngle(HA1), (Double)Radius, (Double)Length, coordPT_TMP, out m_CurveOffsetResult_ForDraw);
					break;
			}

			// Same status handling as CalcOffset.
			switch (ret)
			{
				case BasicCalc2D.Status.ErrorParameter:
				case BasicCalc2D.Status.ErrorInvalidCoord:			// P1,P2なし
				case BasicCalc2D.Status.ErrorInvalidObservedPt:	// PTなし
				case BasicCalc2D.Status.ErrorSameCoord:			// P1=P2
				case BasicCalc2D.Status.ErrorBadGeometry:			// P1,PT,P2が一直線
					throw new BasicCalc2DException(ret);

				// 【20090727_仕様変更98版】
				case BasicCalc2D.Status.General:
				default:
					break;
			}
		}

		/// <summary>
		/// 曲線検測  Ｉａ≠０′（０゛＜Ｉａ＜１２０゛及び ２４０  ＜Ｉａ＜３６０ ゛）　注記：０′はゼロプライムを表す。
		/// を確認します。
		/// </summary>
		public Boolean IsCheckIA()
		{
			// IA is compared in radians: 2π/3 is 120° and 4π/3 is 240°. For example IA = π/2 (90°)
			// returns true, IA = π (180°) returns false, and IA = 0 returns true because the lower
			// bound is inclusive.
			Angle ia = this.CurveOffsetResult.IA;

			if((0.0 <= ia && ia < (Math.PI * 2.0 / 3.0))					// 0゛＜Ｉａ＜１２０゛
				|| ((Math.PI * 4.0 / 3.0) < ia && ia <= (Math.PI * 2.0)))	// 240゛＜Ｉａ＜360゛
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// ヘルプ項目の取得
		/// </summary>
		public String GetHelpContents()
		{
			String ret = "";
			// Returns an empty string when OffsetType is neither Line nor Curve.
			switch(this.OffsetType)
			{
				case OffsetType.Line:
					ret = "surv_ofs_ln";
					break;
				case OffsetType.Curve:
					ret = "surv_ofs_cuv";
					break;
			}
			return ret;
		}
	}
}
