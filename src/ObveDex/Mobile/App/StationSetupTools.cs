/*
 * Runs the station-setup steps over one shared StationSetupData. It checks chosen coordinates and
 * measured distances, shows warning or question dialogs, and computes the station position and BS
 * angle for the known-point, resection and X methods. It then sends the horizontal angle to the
 * TSControl instrument and records the finished Station. Each method reads or writes fields of
 * m_Data, so one step's output (CoordInst, AngleBS, ResectionResult, KnownLineResult,
 * IsUseControlAndBMPoint) becomes a later step's input. For resection and X, points are added with
 * Resection_AddData, Calc_Resection_X computes the position, SetAngleBS derives AngleBS, and
 * Send_Resection_X rotates the instrument, writes the station and registers it in the database.
 * Commands reach the instrument only when DebugPrmIO's StationSetupWay and CommWay are both
 * Release; otherwise those steps report success without sending anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
 using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Keeps no setup results of its own: everything it computes is written into the
	/// StationSetupData passed in. Because that type is a reference type, whoever holds the same
	/// instance sees the changes.
	/// </summary>
	class StationSetupTools
	{
		/// <summary>
		/// Shared setup state. It is dereferenced by nearly every method, so the constructor must
		/// receive a non-null instance.
		/// </summary>
		private StationSetupData m_Data = null;
		private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
        /// <summary>
        /// Read once at construction and used only by CheckMeasureLength for the length limit.
        /// Other methods create and Read a fresh DebugPrmIO on each call, so they see the settings
        /// as they are at call time.
        /// </summary>
        private DebugPrmIO m_DebugPrmIO = new DebugPrmIO();

		public StationSetupTools( StationSetupData input )
		{
			m_Data = input;
			m_AnglePrmIO.Read();
            m_DebugPrmIO.Read();
		}

		#region 共通ロジック


        #region 選択状態チェック

        /// <summary>
        /// 選択された座標のチェック
        /// （入力された座標のチェック）
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
		public bool CheckSelectCoord( SurveyCoordinate coord , string message )
		{

            // The caller supplies the "select a coordinate" text, so the same check serves
            // different screens.
            if (coord == null)
            {
				//座標を選んでください。
                MesBox.Show(message, MessageBoxIcon.Warning);
                return false;
            }

            // A coordinate without XY is rejected either way. An empty PointName means nothing was
            // chosen, so the caller's message is shown; a named point without XY gets the fixed
            // "no XY registered" warning.
            if (!coord.IsExist2D())
            {
				if( coord.PointName == string.Empty )
				{
					//座標を選んでください。
					MesBox.Show( message, MessageBoxIcon.Warning );
                    return false;
				}
				else
				{
					//この座標には、XY座標が登録されていません。
					MesBox.Show( Resources.WarMes_NotCoordData, MessageBoxIcon.Warning );
                    return false;
				}
            }

			// Z matters only in 3D mode. In 2D mode a point with XY goes straight to the
			// control-point check.
			if( m_Data.Dimention == Dimention.Dimention_3D )
			{
				//選択した座標のZが空白なら
				if( coord.Coordinate.Z == Distance.DataEmpty )
				{
					// When the instrument height is to be computed from the station's own Z, a
					// missing Z makes the point unusable, so setup stops here.
					if( m_Data.CalcHeightInstrument )
					{
						//この座標には、高さが登録されていません。
						MesBox.Show( Resources.WarMes_NotHgtData_NotGo, MessageBoxIcon.Warning );
                        return false;	// あり得ないが・・・
					}
					else
                    {
                        // The control-point check runs before the height notice. If it fails,
                        // possibly after the user answered No, the height warning is not shown.
                        if (!CheckSelectCoord_ControlOrBMPoint(coord))
                        {
                            return false;
                        }

						//この座標には、高さが登録されていません。
						MesBox.Show( Resources.WarMes_NotHgtData_Go, MessageBoxIcon.Warning );
						
						//2次元点の取り扱い
						return true;
					}
				}
				else
				{
                    //3次元点の取り扱い
                    return CheckSelectCoord_ControlOrBMPoint(coord);
                }
			}
			else
			{
				//3次元点の取り扱い
                return CheckSelectCoord_ControlOrBMPoint(coord);
			}

       	}

        /// <summary>
        /// 基準点点を使用するかどうか
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool CheckSelectCoord_ControlOrBMPoint(SurveyCoordinate input)
        {
            // For BaseLine jobs a point that is not a control or BM point needs confirmation. For
            // other job types any point passes and only the flag is recorded. On every true return
            // IsUseControlAndBMPoint is set; on false it is left unchanged.
            if (m_Data.DataCenter.JobInfo.JobType == JobType.BaseLine)
            {
                //選択した座標種別が基準点・既知点であれば
                if (StationSetupData.IsControlOrBMPoint(input.Type))
                {
                    m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.True;
                    return true;
                }
                else
                {
                    // Fresh settings are read so a changed debug menu takes effect without
                    // rebuilding this object.
                    DebugPrmIO prm = new DebugPrmIO();
                    prm.Read();
                    //デバッグメニューが？
                    if (prm.StationCoordType == DebugWay.Release)
                    {
                        //選択した座標は基準点ではありません。この座標は使用しますか?
                        if (DialogResult.Yes == MesBox.Show(Resources.WarMes_IsUseExceptCPorBMPoint, MessageBoxIcon.Question))
                        {
                            m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.False;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Outside Release mode a non-control point is accepted without asking, but
                        // is still marked as not a control point.
                        m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.False;
                        return true;
                    }
                }
            }
            else
            {
                //選択した座標種別が基準点であれば
                if (StationSetupData.IsControlOrBMPoint(input.Type))
                {
                    m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.True;
                }
                else
                {
                    m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.False;
                }
                return true;
            }
        }

  		/// <summary>
		/// 測定モード後の距離チェック
		/// </summary>
		/// <param name="tsRawData"></param>
		/// <returns></returns>
		public bool CheckMeasureLength(TSRawData tsRawData, TSControl tsControl)
		{
			// 基準点・渡し点・器械点用測距ポスト
			if( m_Data.DataCenter.JobInfo.JobType == JobType.BaseLine )
			{
                // The check uses >=, so a slope distance exactly equal to the grade's limit
                // already counts as too long. The limit comes from the constructor-time
                // m_DebugPrmIO and the instrument's JPGrade.
                if (tsRawData.SlopeDistance >= (double)m_DebugPrmIO.GetMaxMeasureLength(tsControl.InstInformation.JPGrade))
				{
					// ストップ
					DebugPrmIO prm = new DebugPrmIO();
					prm.Read();
					// With IsMaskControlAndBMPoint set and OverRangeStationMsrMaxLength at
					// Release, an over-long measurement is a hard stop. In every other case the
					// user may still choose to use it.
					if( m_Data.IsMaskControlAndBMPoint == true )
					{
						if( prm.OverRangeStationMsrMaxLength == DebugWay.Release )
						{
							// 範囲外にある器械点の測定はできません
							MesBox.Show( Resources.WarMes_OverLength, MessageBoxIcon.Error );
							return false;
						}
						return QueMes_OverSlopeDistance( tsRawData );
					}
					// ２次的な使用
					else
					{
						return QueMes_OverSlopeDistance( tsRawData );
					}
				}
				// Within the limit, or (below) for non-BaseLine jobs, no check is applied.
				return true;
			}
			// 単点観測
			else
			{
				// ステーション標準で何もしない
				return true;
			}
        }

		/// <summary>
		/// 斜距離が測定可能かどうか
		/// </summary>
		/// <param name="tsRawData"></param>
		/// <returns></returns>
		private bool QueMes_OverSlopeDistance( TSRawData tsRawData )
		{
			// 測定した斜距離は、機種の測定距離を超えています。このまま器械点に使用しますか？
			if( DialogResult.Yes == MesBox.Show( Resources.QueMes_OverSlopeDistance, MessageBoxIcon.Question ) )
			{
				// Accepting an over-long measurement downgrades the station so it is no longer
				// treated as a control-point setup.
				m_Data.IsUseControlAndBMPoint = StationSetupData.ControlAndBMPointType.False;
				return true;
			}
			// Declining empties the raw measurement, so the target has to be measured again before
			// it can be used.
			tsRawData.Empty();
            return false;		// 使用しない
		}

    	/// <summary>
        /// 測定可能距離取得
        /// </summary>
        /// <param name="maxMeasureLength"></param>
        /// <returns></returns>
		public bool GetMaxMeasureLength( TSControl tsControl , ref Distance maxMeasureLength )
		{
			// The result is returned through maxMeasureLength and the method always returns true.
			// The limit is looked up by the instrument's JPGrade in freshly read DebugPrmIO
			// settings.
			TSControl.JPGradeType ejpgrade = tsControl.InstInformation.JPGrade;

			DebugPrmIO prm = new DebugPrmIO();
			prm.Read();
			maxMeasureLength = prm.GetMaxMeasureLength( ejpgrade );
			return true;
		}
		

		#endregion

		/// <summary>
		/// 器械設置の完了チェック
		/// </summary>
		/// <returns></returns>
		public bool IsComplete()
		{
			// Setup counts as complete once CoordInst has N/E; a missing Z does not block
			// completion.
			return m_Data.CoordInst.IsExist2D();
		}

		/// <summary>
		/// 器械設置をやり直すときに、入力データを初期化
		/// </summary>
		public void Clear()
		{
			// 器械設置データの初期化
			m_Data.CoordInst.Empty();

			// 既知点管理配列の初期化
			if( m_Data.ResectionArray != null )
			{
				// ResectionArray may be null, but CoordInst is emptied unconditionally and so must
				// exist.
				m_Data.ResectionArray.Clear();
			}
            
        }

        /// <summary>
		/// 基準点から器械点設置
		/// </summary>
        /// <param name="input"></param>
		public bool SetStationData( TSControl tsControl , TSRawData tsRawData  , Angle angleBS , SurveyCoordinate input , Distance hi , string bsName )
        {
			// 水平角をセットする
			if( SetHAngle( tsControl , tsRawData , angleBS ) )
			{
				// Station data is written only after the instrument angle was set or skipped with
				// success. Reassigning angleBS inside SetHAngleOnbord changes only SetHAngle's own
				// parameter, so the station records the angleBS passed in here.
				SetStationData( angleBS , input , hi , bsName , tsRawData.DeltaF1F2 );
				return true;
			}
			return false;
		}

		/// <summary>
		/// 方位角から器械点設置
		/// </summary>
        /// <param name="deltaHA"></param>
        /// <param name="bsName"></param>
		/// <returns></returns>
		private bool SetStationData( TSControl tsControl , TSRawData tsRawData , Angle deltaHA, string bsName , Angle deltaF1F2 )
		{
			// TurnHAngle is the same direction conversion used by KnownPoint_CalcBSAngle,
			// SetAngleBS and X_CalcMain for values computed from coordinates.
			deltaHA = BasicCalc2D.TurnHAngle( deltaHA );

			// 傾斜補正後の水平角。（Delta値は、傾斜補正された水平角から求められているので。）
			Angle angleBS = tsRawData.HorizontalAngle + deltaHA;

		
			//角度視準
			if( RotateHAngle( tsControl , deltaHA , angleBS ) )
			{
				// Uses CoordInst and HeightInstrument as left by Resection_Calc or X_Calc, so a
				// successful Calc_Resection_X must precede this call.
				SetStationData( angleBS , m_Data.CoordInst , m_Data.HeightInstrument , bsName , deltaF1F2 );
				return true;
			}

			return false;
		}


		/// <summary>
		/// データセンターに器械点設置情報をセットする
		/// </summary>
		private void SetStationData( Angle angleBS , SurveyCoordinate input , Distance hi , string bsName , Angle deltaF1F2 )
		{
			// The BS angle is normalized before storing, so sums such as raw HA plus delta are
			// kept in the normal range.
			angleBS = angleBS.Normalization();
			m_Data.Station.SetBackSightAngle( angleBS );
			m_Data.Station.SetBackSightName( bsName );


			// ユーザデータポスト（ステーション）の値を更新
			Coordinate coord;
			// Instrument height depends on dimension and on whether the station has Z. In 2D it is
			// 0 and Z is dropped. In 3D it is hi when Z exists and 0 when it does not, e.g. a 3D
			// job whose station lacks Z is stored with height 0.
			Distance Hi = Distance.DataEmpty;
			if( m_Data.Dimention == Dimention.Dimention_2D )
			{
				Hi = 0.0;
				Coordinate c = input.Coordinate;
				// Rebuilds the coordinate from N and E only, so a Z value carried by a 2D-mode
				// point never reaches the station.
				coord = new Coordinate( c.N , input.Coordinate.E , Distance.DataEmpty );
			}
			else
			{
				if( input.Coordinate.Z != Distance.DataEmpty )
				{
					Hi = hi;
				}	
				else
				{
					Hi = 0.0;
				}
				coord = input.Coordinate;
			}
			m_Data.Station.SetInstrumentCoordinate( coord );
			m_Data.Station.SetInstrumentHeight( Hi );
			m_Data.Station.SetInstrumentName( input.PointName );
			m_Data.Station.SetSetupDone( true );
			bool bControlAndBMPoint = false;
			// Only BaseLine jobs honour the flag set by the selection checks; every other job type
			// records the station as using control points.
			if( m_Data.DataCenter.JobInfo.JobType == JobType.BaseLine )
			{
				bControlAndBMPoint = m_Data.IsUseControlAndBMPoint == StationSetupData.ControlAndBMPointType.True ? true : false;
			}
			else
			{
				bControlAndBMPoint = true;
			}
			m_Data.Station.SetIsUseControlAndBMPoint( bControlAndBMPoint );
			// デルタＦ１Ｆ２値
			m_Data.Station.SetDeltaF1F2( deltaF1F2 );

            // メモリーに保持する
            TSControl.Station.Copy(m_Data.Station);
		}

		#endregion

		#region TC器械の水平角操作

		/// <summary>
		/// TC器械に方位値を設定
		/// </summary>
        /// <param name="tsControl">TC軌道への接続情報</param>
		/// <param name="tsRawData">測定データ。非補正水平角(DegreeMinSec)が取られます。</param>
		/// <param name="angleBS">CalcBSAngleMeasureで求められた方位角値が入る。器械情報より取得した現在の水平角値が入る。</param>
		private static bool SetHAngle( TSControl tsControl , TSRawData tsRawData , Angle angleBS )
		{
			// Starts as true, so skipping the instrument command (debug settings or null
			// arguments) counts as success.
			bool bSuccess = true;
            if (tsControl != null && tsRawData != null)
            {
                DebugPrmIO prm = new DebugPrmIO();
                prm.Read();
                if (prm.StationSetupWay == DebugWay.Release && prm.CommWay == DebugWay.Release)
                {
                    // A wait cursor is shown, then there is a half-second pause before the angle
                    // is sent; the cursor is reset afterwards.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    System.Threading.Thread.Sleep(500);
                    bSuccess = SetHAngleModule(tsControl, tsRawData, ref angleBS);

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
			return bSuccess;
		}

		/// <summary>
		/// TS器械サーバーモジュールが做る処理
		/// </summary>
        /// <param name="tsControl">TC軌道への接続情報</param>
		/// <param name="tsRawData">measurementPost</param>
		/// <param name="angleBS">out</param>
		/// <returns></returns>
		private static bool SetHAngleModule(TSControl tsControl, TSRawData tsRawData, ref Angle angleBS)
		{
			// Null arguments return true without contacting the instrument.
			bool result = true;
            if (tsControl != null && tsRawData != null)
            {
                result = SetHAngleOnbord(tsControl, tsRawData, ref angleBS);
            }
			return result;

		}

		/// <summary>
		/// 方位角セット処理
		/// </summary>
        /// <param name="tsControl">TC軌道への接続情報</param>
		/// <param name="tsRawData">measurementPost</param>
		/// <returns></returns>
		private static bool SetHAngleOnbord(TSControl tsControl, TSRawData tsRawData, ref Angle angleBS)
		{
            if (tsControl != null && tsRawData != null)
            {
                // 傾斜補正後の水平角を同じにする。
                // 器械の傾き補正値をメジャーから取ってくる。（器械から水平角を取ると、すでに傾き補正が加わっている。）
                bool oldUpdated = tsControl.AngleUpdateEnabled;		// 角度自動取り込み
                tsControl.AngleUpdateEnabled = true;				// 角度自動取り込み

                // 器械の水平角に方位に対する補正角を加える
                Angle angleFixed = angleBS + ((tsControl.MeasureAngleData.HA) - tsRawData.HorizontalAngle);

                // Adds how far the instrument turned since the measurement to the target angle.
                // Example: angleBS 90°, instrument now reads 10°, measured HA was 8°, so 92° is
                // set and the reading matches the BS direction at the current pointing.
                angleBS = angleFixed.Normalization();

                // 水平角セット
                tsControl.SetHAngle(angleBS);

                tsControl.AngleUpdateEnabled = oldUpdated;	// 角度自動取り込み


                // 成果補正で使うから
                JobReturnPrmIO.WriteHAOffset(tsControl.GetHAngleOffset());
                // Lets pending UI messages run after the instrument call.
                System.Windows.Forms.Application.DoEvents();
            }

            // Reports success whether or not a command was sent.
            return true;
		}


		/// <summary>
		/// 水平角度視準
		/// </summary>
		/// <param name="dHA"></param>
		/// <param name="angleBS"></param>
		/// <returns></returns>
		private static bool RotateHAngle( TSControl tsControl , Angle dHA , Angle angleBS )
		{
			// Same gate as SetHAngle: the instrument is rotated only when both debug settings are
			// Release; otherwise true is returned.
			bool bResult = true;
            if (tsControl != null)
            {
                DebugPrmIO prm = new DebugPrmIO();
                prm.Read();
                if (prm.StationSetupWay == DebugWay.Release && prm.CommWay == DebugWay.Release)
                {
                    bResult = RotateHAngleModule(tsControl, dHA, angleBS);
                }
            }			
			return bResult;
		}

		/// <summary>
		/// 水平角度視準
		/// </summary>
		/// <param name="dHA"></param>
		/// <param name="angleBS"></param>
		/// <returns></returns>
		private static bool RotateHAngleModule( TSControl tsControl , Angle dHA , Angle angleBS )
		{
			if( tsControl == null )
			{
				return true;
			}
			return RotateHAngleOnbord( tsControl , dHA , angleBS );
		}

		private static bool RotateHAngleOnbord( TSControl tsControl , Angle dHA , Angle angleBS )
		{
            if (tsControl != null)
            {
                // Rotates by the difference dHA, not to an absolute angle.
                tsControl.RotateHAngle(dHA);
                System.Windows.Forms.Application.DoEvents();
            }
			return true;
		}


		#endregion

		#region 基準点方式


        /// <summary>
        /// BSの方位角計算
        /// </summary>
        /// <returns></returns>
        public Angle KnownPoint_CalcBSAngle()
		{
            // Without BS N/E no bearing can be computed, so DataEmpty is returned. CoordInst's N/E
            // is read without a check.
            if (!m_Data.CoordBS.IsExist2D())
            {
                return Angle.DataEmpty;
            }

			AngleDist knownData;
			BasicCalc2D.Status result = BasicCalc2D.GetAngleDistFromCoord
			( 
				m_Data.CoordInst.Coordinate , 
				m_Data.CoordBS.Coordinate , 
				out knownData
			);

			// The turn is applied before the status test; on a non-General status DataEmpty is
			// returned anyway.
			knownData.HaVal = BasicCalc2D.TurnHAngle(knownData.HaVal);

            if (result != BasicCalc2D.Status.General)
            {
                return Angle.DataEmpty;
            }

            return knownData.HaVal;		// 求めた水平角
        }

		/// <summary>
		/// BSの方位誤差計算
		/// </summary>
		public void KnownPoint_CalcBSDiff(TSRawData tsRawData)
		{
			// 正常測距の場合
			if( m_Data.StationSetupWay == StationSetupWay.Coordinate )
			{
				// Differences are computed only for the Coordinate setup way with a measured slope
				// distance; otherwise both are cleared to DataEmpty.
				if( tsRawData.SlopeDistance != Distance.DataEmpty )
				{
					// CalcHeightInstrument chooses which unknown to solve for: false derives the
					// station Z from BS, true derives the instrument height. Either way the
					// differences are then recomputed with the updated values.
					if( !m_Data.CalcHeightInstrument )
					{
                        //3次元点か、可能なら3次元点にする
                        GetCoordInstFromBSCalc(tsRawData);
						SetupStationInfo( tsRawData );
					}		
					else
					{
						//2次元点か、可能なら2次元点にする
                        GetInstHeightFromBSCoord( tsRawData );
						SetupStationInfo( tsRawData );
					}
				}
				else
				{
					m_Data.DiffVD = Distance.DataEmpty;
					m_Data.DiffHD = Distance.DataEmpty;
				}
			}
			else
			{
				m_Data.DiffVD = Distance.DataEmpty;
				m_Data.DiffHD = Distance.DataEmpty;
			}
		}

        /// <summary>
        /// 器械設置2次元点で、BS座標が3次元なら、器械点の高さを求める
        /// </summary>
        private void GetCoordInstFromBSCalc(TSRawData tsRawData)
        {
            // Acts only in 3D mode and only when IsCalcBM finds the station lacks Z while BS has
            // it; otherwise CoordInst is left as is.
            if (m_Data.Dimention == Dimention.Dimention_3D)
            {
                //器械設置が2次元点で、BSは3次元点の場合
                if (IsCalcBM(m_Data.CoordInst, m_Data.CoordBS))
                {
                    //3次元にキャスト
                    m_Data.CoordInst = GetCoordInstFromBSCalc(tsRawData, m_Data.CoordInst, m_Data.CoordBS);
                }
            }
        }

        /// <summary>
        /// True only when the instrument point has no Z and the BS point does.
        /// </summary>
        private bool IsCalcBM(SurveyCoordinate coordInst, SurveyCoordinate coordBS)
        {
            Coordinate point = coordInst.Coordinate;
            if (point.Z == Distance.DataEmpty)
            {
                if (coordBS.Coordinate.Z != Distance.DataEmpty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Station Z = BS Z + target height − measured vertical distance − instrument height.
        /// Example: 10.0 + 1.5 − 2.0 − 1.4 = 8.1. The result is a new SurveyCoordinate with
        /// coordInst's N/E and this Z.
        /// </summary>
        private SurveyCoordinate GetCoordInstFromBSCalc(TSRawData tsRawData, SurveyCoordinate coordInst, SurveyCoordinate coordBS)
        {
             //BS高さを求める
            Distance bsNewZ = coordBS.Coordinate.Z + tsRawData.TargetHeight - m_Data.Station.GetTargetVerticalDistance(tsRawData) - m_Data.HeightInstrument;

            //器械点高さ定数に代入する
            SurveyCoordinate newInst = new SurveyCoordinate(coordInst);
            newInst.Coordinate = new Coordinate(coordInst.Coordinate.N, coordInst.Coordinate.E, bsNewZ);

            return newInst;
        }

        /// <summary>
        /// 器械点の高さを求める
        /// </summary>
        private void GetInstHeightFromBSCoord(TSRawData tsRawData)
        {
            //器械点高さ＝BS高さ＋TH−SD−BS高さ
            Distance hI = m_Data.CoordBS.Coordinate.Z + tsRawData.TargetHeight - m_Data.Station.GetTargetVerticalDistance(tsRawData) - m_Data.CoordInst.Coordinate.Z;

            m_Data.HeightInstrument = hI;
        }

		/// <summary>
		/// 公共点設置情報を設定する
		/// </summary>
		private void SetupStationInfo( TSRawData tsRawData )
		{
			// A temporary Station with the current station coordinate and height supplies the
			// measured vertical and horizontal distances.
			Station station = new Station();

			// 器械点情報
			station.SetInstrumentCoordinate( m_Data.CoordInst.Coordinate );
			station.SetInstrumentHeight( m_Data.HeightInstrument );

			TSRawData data = new TSRawData( tsRawData );
			data.SetAngle( m_Data.AngleBS , tsRawData.VerticalAngle );

			// 2D差分算出処理
			Distance distInst2TargetHD = m_Data.HeightInstrument +
				station.GetTargetVerticalDistance(tsRawData) - m_Data.HeightTarget;

			// VDに注目する
			Distance distInst2BSVD = m_Data.CoordInst.Coordinate.CalcVerticalDistance( m_Data.CoordBS.Coordinate );
			// DiffVD = (instrument height + measured vertical distance − HeightTarget) −
			// coordinate height difference. Example: 1.5 + 2.0 − 1.5 = 2.0 measured vs 2.05 from
			// coordinates gives −0.05.
			m_Data.DiffVD = distInst2TargetHD - distInst2BSVD;

			// HDに注目する
			distInst2TargetHD = station.GetTargetHorizontalDistance(tsRawData);
			Distance distInst2BSHD = m_Data.CoordInst.Coordinate.CalcHorizontalDistance( m_Data.CoordBS.Coordinate );
			// DiffHD = measured horizontal distance − horizontal distance between the station and
			// BS coordinates.
			m_Data.DiffHD = distInst2TargetHD - distInst2BSHD;
		}

		#endregion


		#region 後方交会方式

        /// <summary>
        /// 座標に重複したものがあるかチェック
        /// </summary>
        /// <param name="coord">座標</param>
        /// <returns>重複していない場合はTrue</returns>
        public bool CheckSameCoord(SurveyCoordinate coord)
        {
            // Every stored entry is compared, checked or not, using only N/E via
            // RoundCalc.Equals2D. A null array means no duplicates.
            if (m_Data.ResectionArray != null)
            {
                for (int i = 0; i < m_Data.ResectionArray.Count; i++)
                {
                    ResectionArray target = m_Data.ResectionArray[i];
                    // XYがあるならば
                    if (RoundCalc.Equals2D(coord.Coordinate, target.Coord.Coordinate))
                    {
                        // 使用点と同じ座標があります
                        MesBox.Show(Resources.WarMes_SamePoint, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 最大測定数チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckMaxSelect()
        {
            // Cap per setup type: 10 for ResectionPoints, 3 for X. Any other type keeps 0, so a
            // non-null array then always refuses. Only checked entries count, e.g. 10 checked
            // resection points block an eleventh.
            int maxCount = 0;

            switch (m_Data.StationSetupType)
            {
                case StationSetupType.ResectionPoints:
                    maxCount = 10;
                    break;
                case StationSetupType.X:
                    maxCount = 3;
                    break;
            }

            if (m_Data.ResectionArray != null)
            {
                if (GetResectionCount() >= maxCount)
                {
                    MesBox.Show(Resources.WarMes_NoMoreSelectCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 選択した座標の数
        /// </summary>
        public int GetResectionCount()
        {
            // Counts checked entries only. ResectionArray must be non-null, since foreach over
            // null throws.
            int count = 0;
            foreach ( ResectionArray array in m_Data.ResectionArray)
            {
                if (array.Checked)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 後交会方式の選択座標にデータを追加する
        /// </summary>
        /// <param name="tsRawData"></param>
        public void Resection_AddData(TSRawData tsRawData)
        {
            // The entry takes the name and coordinate of CoordResection, starts checked and keeps
            // the given measurement object. ResectionArray must already exist.
            ResectionArray input = new ResectionArray();
            input.Coord.PointName = m_Data.CoordResection.PointName;
            input.Coord.Coordinate = m_Data.CoordResection.Coordinate;
            input.Checked = true;
            input.TSRawData = tsRawData;

            m_Data.ResectionArray.Add(input);

            // CoordResection is emptied so the next selection starts blank.
            m_Data.CoordResection.Empty();
        }

        /// <summary>
        /// 計算可能なデータが足りているか
        /// </summary>
        /// <returns></returns>
        public bool CanResectionCalcButtonEnable()
        {
            // Enabled by either rule: at least 3 checked points, or at least 2 checked points
            // whose slope distance is neither 0 nor DataEmpty. Example: 2 checked, only one with a
            // distance, stays disabled.
            bool bButtonEnable = false;
            int sum = 0;
            int sdCount = 0;

            for (int i = 0; i < m_Data.ResectionArray.Count; i++)
            {
                if (m_Data.ResectionArray[i].Checked)
                {
                    sum++;

                    if (m_Data.ResectionArray[i].TSRawData.SlopeDistance != 0 && m_Data.ResectionArray[i].TSRawData.SlopeDistance != Distance.DataEmpty)
                    {
                        sdCount++;
                    }
                }
            }

            if (3 <= sum)
            {
                bButtonEnable = true;
            }

            if (2 <= sdCount)
            {
                bButtonEnable = true;
            }
            return bButtonEnable;
        }

        /// <summary>
        /// BS点の方位角合わせ
        /// </summary>
        /// <param name="tsRawData"></param>
		public void SetAngleBS( TSRawData tsRawData )
		{
			// Adds the current raw HA to the computed deltaHA of the active method. For any other
			// setup type deltaHA stays DataEmpty before being turned and stored.
			Angle deltaHA = Angle.DataEmpty;
			switch (m_Data.StationSetupType)
			{
                case StationSetupType.ResectionPoints:
                    deltaHA = m_Data.ResectionResult.deltaHA + tsRawData.HorizontalAngle;
                    break;
                case StationSetupType.X:
                    deltaHA = m_Data.KnownLineResult.deltaHA + tsRawData.HorizontalAngle;
                    break;
			}

			// 極地線で逆回りの可能性があるので補正
			deltaHA = BasicCalc2D.TurnHAngle( deltaHA );

			// Normalized so AngleBS stays in range after the addition.
			deltaHA = deltaHA.Normalization();
			m_Data.AngleBS = deltaHA;
		}

        /// <summary>
        /// 後交会方式・X方式の計算
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="message"></param>
        /// <returns></returns>
		public bool Calc_Resection_X( bool mode , string message )
		{
			// mode decides whether a "cannot calculate" warning is shown. With mode false an
			// uncomputable state just returns false, like unknown setup types.
			switch( m_Data.StationSetupType )
			{
				case StationSetupType.ResectionPoints:
					// 計算可能？
					if( Resection_IsCalc() )
					{
						return Resection_Calc( mode );
					}
						// 警告
					else if( mode == true )
					{
						MesBox.Show( message , MessageBoxIcon.Warning );
						return false;
					}
					break;
				case StationSetupType.X:
					// 計算可能？
					if( X_IsCalc() )
					{
						return X_Calc( mode );
					}
						// 警告
					else if( mode == true )
					{
						MesBox.Show( message , MessageBoxIcon.Warning );
						return false;
					}
					break;
			}
			return false;
		}

        /// <summary>
        /// 後交会方式の計算
        /// </summary>
        /// <returns></returns>
		private bool Resection_IsCalc()
		{
			// Clears CoordInst whenever it returns false, so a stale position never outlives a
			// change in the selection.
			int count = GetResectionCount();
			
			// ２個未満のとき
			if( count < 2 )
			{
                m_Data.CoordInst.Empty();
                return false;
			}
			// 2箇所が斜距離のみならば
			else if( count == 2 )
			{
				// With exactly 2 points, both checked entries need a slope distance.
				if( GetResectionSD( 0 ) != Distance.DataEmpty && GetResectionSD( 1 ) != Distance.DataEmpty )
				{
					return true;
				}
				m_Data.CoordInst.Empty();
                return false;
			}
			// 11個以上のとき
			else if( count >= 11 )
			{
                // 11 or more is refused, matching the cap of 10 in CheckMaxSelect.
                m_Data.CoordInst.Empty();
                return false;
			}
			// ３箇所～１０箇所のときは、計算できる
			else if( count >= 3 )
			{
				return true;
			}
			else
			{
				if (m_Data.CoordInst != null)
				{
					m_Data.CoordInst.Empty();
					return false;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
        /// 斜距離を取得する
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private Distance GetResectionSD( int index ) 
		{
			// index counts checked entries only. Example: [checked, unchecked, checked] with index
			// 1 returns the third entry's distance; an index past the end gives DataEmpty.
			int count = 0;
			foreach( ResectionArray array in m_Data.ResectionArray )
			{
				if( array.Checked )
				{
					if( index == count )
					{
						return array.TSRawData.SlopeDistance;
					}
					count++;
				}
			}
			return Distance.DataEmpty;
		}	

		/// <summary>
		/// 後交会方式の計算
		/// </summary>
		/// <returns></returns>
		private bool Resection_Calc(bool mode)
		{
			// 角度の差を求める（警告を出す）
			CheckDelataAngle( mode );

			// 副計算
			if( Resection_CalcMain(mode) == false )
			{
				m_Data.CoordInst.Empty();
                return false;
			}
		
			// 成果
			m_Data.CoordInst = new SurveyCoordinate( m_Data.ResectionResult.tsPos );

			return true;
		}

        /// <summary>
        /// 観測した水平角の角度差のチェック
        /// </summary>
		private void CheckDelataAngle( bool mode )
		{
			// Collects the horizontal angles of checked entries in list order.
			int count = GetResectionCount();
			Angle[] array = new Angle[count];
			int index = 0;
			foreach( ResectionArray subArray in m_Data.ResectionArray )
			{
				if( subArray.Checked )
				{
					array[index] = subArray.TSRawData.HorizontalAngle;
					index++;
				}
			}
			// Only BaseLine jobs evaluate the spread; other jobs always clear OverRange.
			if (m_Data.DataCenter.JobInfo.JobType == JobType.BaseLine)
            {
				# region プログレスバー対象箇所

				if (!CheckDelataAngle(array))
				{ 
					m_Data.DataCenter.CurrentStation.OverRange = true;
					// The warning appears only for interactive calls (mode) when
					// IsMaskControlAndBMPoint is set; otherwise OverRange is just recorded.
					if (mode == true && m_Data.IsMaskControlAndBMPoint == true)
					{
						//発注者指定があるが、観測値の角度差が起きています。
						MesBox.Show(Resources.WarMes_DelataAngle, MessageBoxIcon.Warning);
						return;
					}
				}
				else
				{
					m_Data.DataCenter.CurrentStation.OverRange = false;
					return;
				}
				#endregion 
			}
			else
            {
				m_Data.DataCenter.CurrentStation.OverRange = false;
			}
 
		}

        /// <summary>
        /// 角度差の計算をする
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
		private bool CheckDelataAngle(Angle[] input)
		{
			// Checks every unordered pair once and returns true as soon as one pair's difference
			// lies in [HAMin, HAMax]. Fewer than 2 angles gives false.
			int count = input.Length;
			Angle deltaAngle;

			StationSetupPrmIO prm = new StationSetupPrmIO();
			prm.Read();
			for ( int i = 0 ; i < count - 1 ; i++ ) 
			{
				for( int j = i ; j < count - 1 ; j++ )
				{
					deltaAngle = CalcDeltaAngle( input[i] , input[j+1] );
					if( prm.HAMin <= deltaAngle && deltaAngle <= prm.HAMax )
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 角度差を計算する
		/// </summary>
		/// <param name="ang1"></param>
		/// <param name="ang2"></param>
		/// <returns></returns>
		private Angle CalcDeltaAngle( Angle ang1 , Angle ang2 )
		{
			if( ang1 == Angle.DataEmpty || ang2 == Angle.DataEmpty )
			{
				return Angle.DataEmpty;
			}
			// The difference is normalized and folded into 0..π. Example: 10° and 350° give 340°,
			// which exceeds π and becomes 20°.
			Angle result = ang2 - ang1;
			result = result.Normalization();
			if( (Angle)Math.PI < result )
			{
				result = (Angle)(Math.PI * 2.0) - result;
			}
			return result;
		}

		/// <summary>
		/// 後交会方式の副計算
		/// </summary>
		/// <returns></returns>
		private bool Resection_CalcMain( bool mode )
		{
			// AngleBS and CoordInst are cleared first, so a failure below leaves them empty rather
			// than holding an older result.
			try
			{
				// BSの方位値、器械設置値、初期化する
				m_Data.AngleBS = Angle.DataEmpty;
				m_Data.CoordInst.Empty();

				PointInfo[] ptInfo = null;
				ComvertToPointInfo( out ptInfo );

				// The solver gets the current instrument height along with the checked points'
				// coordinates and measurements.
				m_Data.ResectionResult = StationPosition.CalcResection( ptInfo , m_Data.HeightInstrument );
				
				// 各座標の残差をセットする
				int index = 0;
				// Residuals come back in the order of checked entries, the same order
				// ComvertToPointInfo used, so index walks ptInfo while i walks the full list.
				// Unchecked entries get empty gaps.
				for( int i = 0 ; i < m_Data.ResectionArray.Count ; i++ )
				{
					if ( m_Data.ResectionArray[i].Checked )
					{
						// 残差
						m_Data.ResectionArray[i].ResectionResidual = ptInfo[index].resectionRegidual;
                        index++;
					}
                    else
                    {
                        m_Data.ResectionArray[i].ResectionResidual.haGap = Angle.DataEmpty;
                        m_Data.ResectionArray[i].ResectionResidual.hdGap = Distance.DataEmpty;
                        m_Data.ResectionArray[i].ResectionResidual.vdgap = Distance.DataEmpty;

                    }
				}
			}
			catch( BaseException e )
			{
				// BaseException messages are shown only when mode is set. Any other exception is
				// always shown as an error. Both return false.
				if (mode == true)
				{
					// 器械設置計算2値の関数は例外機能を持たないのでmodeによって処理を変える
					MesBox.Show(e.Message, MessageBoxIcon.Warning);
				}
				return false;
			}
			catch( System.Exception e )
			{
				MesBox.Show( e.Message , MessageBoxIcon.Error );
				return false;
			}
			return true;
		}

        /// <summary>
        /// Builds one PointInfo per checked entry, in list order, with the measured HA, SD, VA and
        /// target height. Residuals start null for the solver to fill.
        /// </summary>
        private void ComvertToPointInfo(out PointInfo[] ptInfo)
        {
            int count = GetResectionCount();
            ptInfo = new PointInfo[count];
            int index = 0;
            for (int i = 0; i < m_Data.ResectionArray.Count; i++)
            {
                if (m_Data.ResectionArray[i].Checked)
                {
                    ptInfo[index] = new PointInfo();
                    ptInfo[index].coordinate = m_Data.ResectionArray[i].Coord.Coordinate;
                    ptInfo[index].rawDataInfo.Ha = m_Data.ResectionArray[i].TSRawData.HorizontalAngle;
                    ptInfo[index].rawDataInfo.Sd = m_Data.ResectionArray[i].TSRawData.SlopeDistance;
                    ptInfo[index].rawDataInfo.Va = m_Data.ResectionArray[i].TSRawData.VerticalAngle;
                    ptInfo[index].rawDataInfo.Ht = m_Data.ResectionArray[i].TSRawData.TargetHeight;
                    ptInfo[index].resectionRegidual = null;
                    index++;
                }
            }
        }

        /// <summary>
        /// Ｘ方式の計算
        /// </summary>
        /// <returns></returns>
        private bool X_Calc(bool mode)
        {
            // 副計算
            if (X_CalcMain(mode) == false)
            {
                // On failure CoordInst is emptied; on success it takes the KnownLineResult
                // position.
                m_Data.CoordInst.Empty();
                return false;
            }

            // 成果
            m_Data.CoordInst = new SurveyCoordinate(m_Data.KnownLineResult.tsPos);

            return true;
        }

        /// <summary>
        /// Ｘ方式の副計算
        /// </summary>
        /// <returns></returns>
        private bool X_CalcMain(bool mode)
        {
            try
            {
                // BSの方位値、器械設置値、初期化する
                m_Data.AngleBS = Angle.DataEmpty;
                m_Data.CoordInst.Empty();

                // 既知点入力の場合
                Angle deltaHA;
                // In the Angle way the entered AngleHA is turned to the instrument's direction.
                // Otherwise DataEmpty is passed to CalcKnownLine.
                if (m_Data.StationSetupWay == StationSetupWay.Angle)
                {
                    deltaHA = m_Data.AngleHA;

                    // 向きをTS制御に合わせて反対転換をする
                    deltaHA = BasicCalc2D.TurnHAngle(deltaHA);
                }
                else
                {
                    deltaHA = Angle.DataEmpty;
                }

                PointInfo[] ptInfo = null;
                ComvertToPointInfo(out ptInfo);

                m_Data.KnownLineResult = StationPosition.CalcKnownLine(ptInfo, deltaHA, m_Data.HeightInstrument);
                
                // 第2既知点を求める。（２点入力時に対応。）
                if (m_Data.StationSetupWay == StationSetupWay.Angle)
                {
                    m_Data.CoordP2.Empty();


                    // Distance between the two known points by the law of cosines, √(a² + b² −
                    // 2ab·cosΔ). Example: a = 30, b = 40, Δ = 90° gives 50.
                    Distance sd01 = ptInfo[0].HorizontalDistance;
                    Distance sd02 = ptInfo[1].HorizontalDistance;

                    Angle ang01 = ptInfo[0].rawDataInfo.Ha;
                    Angle ang02 = ptInfo[1].rawDataInfo.Ha;
                    Angle deltaAngle = ang02 - ang01;

                    // 第1既知点から第２既知点への距離
                    Distance sd012 = (Distance)Math.Sqrt((double)((sd01 * sd01) + (sd02 * sd02) - (2.0 * sd01 * sd02) * Math.Cos(deltaAngle)));

                    // 水平方向に計算
                    AngleDist knownData = new AngleDist( deltaHA, 
                                                        (Angle)(Math.PI / 2.0),             // HA90度
                                                        Distance.DataZero,          // 角度補正値は０度
                                                        sd012,                      // 1番目既知点と2番目仮想既知点の距離
                                                        Distance.DataZero );        // 角度視準点＝水平距離

                    // P2 is placed from the first known point along deltaHA at the computed
                    // distance.
                    Coordinate calcRawCoord = new Coordinate( ptInfo[ 0 ].coordinate.N , 
                                                              ptInfo[ 0 ].coordinate.E ,
                                                              ptInfo[ 0 ].coordinate.Z );

                    Coordinate coord2;
                    BasicCalc2D.Status result = BasicCalc2D.GetCoordFromAngDist( calcRawCoord , knownData , out coord2 );

                    // 3次元放置だと、楕円体を空けるので標高クリア。
                    coord2.Z = Distance.DataEmpty;

                    // CoordP2 was emptied above and is filled only on a General status, so a
                    // failed placement leaves it empty.
                    if (result == BasicCalc2D.Status.General)
                    {
                        m_Data.CoordP2.Coordinate = coord2;
                        m_Data.CoordP2.PointName = AppResources.Draw_P2;   // ＩＤをファイル出力の時に使用しているので、ブランクにしない。
                    }

                }
            }
            catch( BaseException e )
            {
                // Same error handling as Resection_CalcMain: BaseException shown only with mode,
                // other exceptions always shown.
                if (mode == true)
                {
                    // 器械設置計算2値の関数は例外機能を持たないのでmodeによって処理を変える
                    MesBox.Show(e.Message, MessageBoxIcon.Warning);
                }
                
                return false;
            }
            catch (System.Exception e )
            {
                MesBox.Show( e.Message , MessageBoxIcon.Error );
                return false;
            }
            return true;
        }



		/// <summary>
		/// 後交会方式・X方式の器械設置の計算
		/// </summary>
		/// <returns></returns>
		public bool Send_Resection_X( TSControl tsControl , TSRawData tsRawData , int index )
		{
			// Re-runs the computability check, which also empties CoordInst when it fails, before
			// touching the instrument or database.
			switch( m_Data.StationSetupType )
			{
				case StationSetupType.ResectionPoints:
					// そもそも、計算が行われているか
					if( !Resection_IsCalc() )
					{
						// 計算が不完全です
						MesBox.Show( Resources.WarMes_NotComplete , MessageBoxIcon.Warning );
						return false;
					}
					else
					{
						if( Resection_SetStation( tsControl , tsRawData , index ) )
						{
							return true;
						}
					}
					break;
				case StationSetupType.X:
					// そもそも、計算が行われているか
					if( !X_IsCalc() )
					{
						// 計算が不完全です
						MesBox.Show( Resources.WarMes_NotComplete , MessageBoxIcon.Warning );
						return false;
					}
					else
					{
						if( X_SetStation( tsControl , tsRawData , index ) )
						{
							return true;
						}
					}
					break;
			}
			return false;
		}

		private bool X_IsCalc()
		{
			int count = GetResectionCount();
			// The Angle way needs exactly 2 checked points and an entered AngleHA; otherwise 2 or
			// more checked points suffice. CoordInst is cleared on false.
			if( m_Data.StationSetupWay == StationSetupWay.Angle )
			{
				if( count == 2 && m_Data.AngleHA != Angle.DataEmpty )
				{
					return true;
				}
				else
				{
					m_Data.CoordInst.Empty();
					return false;
				}
			}
			else
			{
				if( count >= 2 )
				{
					return true;
				}
				else
				{
					m_Data.CoordInst.Empty();
					return false;
				}
			}
		}

        /// <summary>
		/// 器械点設置フォームから器械点を設置する
		/// </summary>
		/// <param name="tsRawData">選択した既知点の測定データ</param>
		/// <param name="index">リストインデックス</param>
		/// <returns></returns>
		private bool X_SetStation( TSControl tsControl , TSRawData tsRawData , int index )
		{
			try
			{
				// Unlike Resection_SetStation this collects every entry, checked or not, so index
				// refers to the full list.
				List< SurveyCoordinate> arrayStation = new List< SurveyCoordinate>();
				List< TSRawData > arrayTSRawData = new List< TSRawData >();

				foreach( ResectionArray array in m_Data.ResectionArray )
				{
					arrayStation.Add( array.Coord );
					arrayTSRawData.Add( array.TSRawData );
				}

				// 器械点設置処理
				bool result = SetStationData( tsControl , tsRawData , m_Data.KnownLineResult.deltaHA , arrayStation[index].PointName , tsRawData.DeltaF1F2 );
				// Stops before registering if the instrument rotation failed.
				if( result == false )
				{
					return false;
				}

                //記録機種を保持する
                m_Data.Station.EquipmentType = (EquipmentType)tsControl.InstInformation.JPGrade;
				
				// 器械点情報格納領域へ登録
				StationControl.AddToDBBaseLine( m_Data.DataCenter , m_Data.Station , arrayStation , arrayTSRawData , index );

                return true;
			}
			catch( DCException e )
			{
				// Only DCException is caught here; it is shown and false is returned.
				MesBox.Show( e.Message , MessageBoxIcon.Error );
			}
            return false;
		}

		/// <summary>
		/// 器械点設置フォームから器械点を設置する
		/// </summary>
		/// <param name="tsRawData">選択した既知点の測定データ</param>
		/// <param name="index">リストインデックス</param>
		/// <returns></returns>
		private bool Resection_SetStation( TSControl tsControl , TSRawData tsRawData , int index )
		{
			try
			{
				// Only checked entries are collected, so index is a position among checked
				// entries, not in ResectionArray.
				List< SurveyCoordinate > arrayStation = new List< SurveyCoordinate>();
				List< TSRawData > arrayTSRawData = new List< TSRawData >();

				foreach( ResectionArray array in m_Data.ResectionArray )
				{
                    //Checked = true のデータのみを計算用に持つ
					if ( array.Checked  )
					{
						arrayStation.Add( array.Coord );
						arrayTSRawData.Add( array.TSRawData );
					}

                }

				// 器械点設置処理
                bool result = SetStationData(tsControl, tsRawData, m_Data.ResectionResult.deltaHA, arrayStation[index].PointName, tsRawData.DeltaF1F2);
				if( result == false )
				{
					return false;
				}

                //記録機種を保持する
                m_Data.Station.EquipmentType = (EquipmentType)tsControl.InstInformation.JPGrade;

				// 器械点情報格納領域へ登録
				StationControl.AddToDBResection( m_Data.DataCenter , m_Data.Station , arrayStation , arrayTSRawData , index );
                
                return true;
			}
			catch( DCException e )
			{
				// DCException is shown to the user; any other exception returns false without a
				// message.
				MesBox.Show( e.Message , MessageBoxIcon.Error );
                return false;
			}
			catch
			{
				return false;
			}
		}

		#endregion



		/// <summary>
		/// 後交会方式で測定した座標の削除
		/// </summary>
		/// <param name="endCount"></param>
		public void RemoveResectionArrayAfterAt( int endCount )
		{
            // Trims the list to its first endCount entries, removing from the end. Example: 5
            // entries with endCount 2 removes 3. An endCount at or above Count removes nothing.
            int num = m_Data.ResectionArray.Count - endCount;
            for (int i = 0; i < num; i++)
            {
                // 末尾のインデックス
                int index = m_Data.ResectionArray.Count - 1;
                if (0 <= index && index < m_Data.ResectionArray.Count)
                {
                    // 末尾の要素を削除する
                    m_Data.ResectionArray.RemoveAt(index);
                }
            }
		}
	}
}
