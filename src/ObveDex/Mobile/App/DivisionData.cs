/*
 * Holds the state for splitting the segment between two points, P1 and P2, into equal parts and
 * for turning the resulting points into a list of stakeout targets. P1 and P2 are either chosen
 * from the point database or computed by CalcMsrPoints from raw observations against the current
 * station. CalcStakeOutDivision passes both coordinates and the division count to
 * BasicCalc2D.CalcDivision, keeps a slice of the returned points and names each one by its
 * position. The clear methods empty coordinates, observations and the list, and changing
 * CoordSelectWay raises the ClearObservedCoord flag.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App 
{
    /// <summary>
    /// 選択方法の列挙型
    /// </summary>
    public enum CoordSelectWay : int
    {
        /// <summary>
        /// 計算点ＤＢか
        /// </summary>
        SelectFromDB = 0,

        /// <summary>
        /// 観測か
        /// </summary>
        Survey = 1,
    }

    /// <summary>
    /// The wizard forms pass one instance of this class from page to page, so values set on one
    /// page are seen by the next.
    /// </summary>
    internal class DivisionData : BaseStakeoutData
    {
        #region メンバー変数 

        /// <summary>
        /// 計算一覧リスト
        /// </summary>
        private List<BaseStakeoutInfo> m_stakeoutInfoList = new List<BaseStakeoutInfo>();

        /// <summary>選択方法</summary>
        private CoordSelectWay m_CoordSelectWay;

        /// <summary>分割数(m_stkNumは新規に作ったので登録しない)</summary>
        private int m_DivNum = 1;                          

        /// <summary>計算点の総数</summary>
        private int m_stkNum;

        /// <summary>区間外の計算点を表示するか</summary>
        private bool m_OutsidePoint;

        /// <summary>
        /// 観測値をクリアするか（3.15V12 ADD)
        /// 座標系の選択が観測座標システムに
        /// 変更されたか否かを覚えておく
        /// </summary>
        private bool m_clearOservedCoord = true;

        /// <summary>標準座標との取り合い無しで区間計算するか</summary>
        private bool m_ReStationSetup;

        /// <summary>
        /// P1の座標プロパティ
        /// </summary>
        private SurveyCoordinate m_CoordP1 = new SurveyCoordinate();
        
        /// <summary>
        /// P2の座標プロパティ
        /// </summary>
        private SurveyCoordinate m_CoordP2 = new SurveyCoordinate();

        /// <summary>
        /// P1の観測値プロパティ
        /// </summary>
        private TSRawData m_TSRawDataP1 = new TSRawData();

        /// <summary>
        /// P2の観測値プロパティ
        /// </summary>
        private TSRawData m_TSRawDataP2 = new TSRawData();

        #endregion

        #region プロパティ

        /// <summary>
        /// 計算一覧リストのプロパティ
        /// </summary>
        public List<BaseStakeoutInfo> StakeoutInfoList
        {
            set { m_stakeoutInfoList = value; }
            get { return m_stakeoutInfoList; }
        }

        /// <summary>
        /// 選択方法のプロパティ
        /// </summary>
        public CoordSelectWay CoordSelectWay
        {
            set 
            { 
                // Only a real change of method raises the flag; assigning the same value again
                // leaves ClearObservedCoord untouched.
                if (m_CoordSelectWay != value)
                {
                    ClearObservedCoord = true;
                }
                m_CoordSelectWay = value;
            }
            get { return m_CoordSelectWay; }
        }

        /// <summary>
        /// 分割数のプロパティ
        /// </summary>
        public int DivNum
        {
            set { m_DivNum = value; }
            get { return m_DivNum; }
        }

        /// <summary>
        /// クリア観測座標フラグ
        /// </summary>
        public bool ClearObservedCoord
        {
            get {return m_clearOservedCoord;}
            set {m_clearOservedCoord = value;}
        }

        /// <summary>
        /// 計算点の総数
        /// </summary>
        public int StakeoutNum
        {
            set { m_stkNum = value; }
            get { return m_stkNum; }
        }

        /// <summary>
        /// 区間外の計算点を表示するのプロパティ
        /// </summary>
        public bool OutsidePoint
        {
            set { m_OutsidePoint = value; }
            get { return m_OutsidePoint; }
        }

        /// <summary>
        /// 標準座標との取り合い無しで区間計算するかどうかのプロパティ
        /// </summary>
        public bool ReStationSetup
        {
            set { m_ReStationSetup = value; }
            get { return m_ReStationSetup; }
        }

        /// <summary>
        /// P1 の座標プロパティ
        /// </summary>
        public SurveyCoordinate CoordP1
        {
            set { m_CoordP1 = value; }
            get { return m_CoordP1; }
        }

        /// <summary>
        /// P2 の座標プロパティ
        /// </summary>
        public SurveyCoordinate CoordP2
        {
            set { m_CoordP2 = value; }
            get { return m_CoordP2; }
        }

        /// <summary>
        /// P1 の観測値プロパティ
        /// </summary>
        public TSRawData TSRawDataP1
        {
            set { m_TSRawDataP1 = value; }
            get { return m_TSRawDataP1; }
        }

        /// <summary>
        /// P2 の観測値プロパティ
        /// </summary>
        public TSRawData TSRawDataP2
        {
            set { m_TSRawDataP2 = value; }
            get { return m_TSRawDataP2; }
        }

        #endregion

        #region メンバー関数

        #region 計算系
        /// <summary>
        /// 計算一覧の作成
        /// </summary>
        /// <returns>計算ステータス</returns>
        public BasicCalc2D.Status CalcStakeOutDivision()
        {
            BasicCalc2D.Status status;
            DivisionResult divisionResult = new DivisionResult();

            // 区間を分割数で分割する
            status = BasicCalc2D.CalcDivision(m_CoordP1.Coordinate,
                                              m_CoordP2.Coordinate,
                                              m_DivNum,
                                              out divisionResult);
            // Any status other than General returns at once and leaves m_stakeoutInfoList as it
            // was, so an earlier list survives a failed division.
            if (status != BasicCalc2D.Status.General)
            {
                return status;
            }

            int start = 0;
            int end = 0;

            // 区間内外の表示
            if (m_OutsidePoint)
            {
                start = 0;
                end = divisionResult.DivisionPtArray.Length;
            }
            else
            {
                // Without outside points, the first and last m_DivNum entries of the array are
                // skipped. For example, with m_DivNum 4 and an array of 13 points, i runs from 4
                // to 8 and the names become 0/4 to 4/4; with OutsidePoint set, i runs from 0 to 12
                // and the names go from -4/4 to 8/4.
                start = m_DivNum;
                end = divisionResult.DivisionPtArray.Length - m_DivNum;
            }
            // The list is emptied only after a successful division and just before refilling, so
            // it holds exactly the points from start up to end.
            m_stakeoutInfoList.Clear();

            // リストに加える
            for (int i = start; i < end; i++)
            {
                SurveyCoordinate surveyCoordinate = new SurveyCoordinate(divisionResult.DivisionPtArray[i]);
                // Names count from array index m_DivNum, which becomes 0/N; entries before it get
                // negative numerators.
                String name = (i- m_DivNum).ToString() + "/" + m_DivNum.ToString();
                surveyCoordinate.PointName = name;
                // Each point is wrapped in a new SurveyCoordinate and BaseStakeoutInfo, in array
                // order.
                m_stakeoutInfoList.Add(new BaseStakeoutInfo(surveyCoordinate));
            }

            return status;
        }
        #endregion

        #region 計算値下処理
        
        /// <summary>
        /// F4の観測値から座標を作成（基準点補正も)
        /// </summary>
        /// <param name="tsRawDataP1">P1の観測値</param>
        /// <param name="tsRawDataP2">P2の観測値</param>
        public void CalcMsrPoints(TSRawData tsRawDataP1, TSRawData tsRawDataP2)
        {
            // m_CoordP1 and m_CoordP2 are filled in place with the measured coordinates.
            StakeoutTools.CalcMsrPoint3D(Station, tsRawDataP1, AppResources.Draw_P1, ref m_CoordP1);
            // P2 is converted the same way from its own observation, labelled Draw_P2; neither
            // call reads the other point's result.
            StakeoutTools.CalcMsrPoint3D(Station, tsRawDataP2, AppResources.Draw_P2, ref m_CoordP2);
        }

        #endregion

        #region クリア系
        /// <summary>
        /// 全てのデータクリア
        /// </summary>
        public void Clear()
        {
            // Coordinates are emptied first, then observations; both helpers clear the stakeout
            // list as well.
            CoordClear();
            TsRawDataClear();
        }

        /// <summary>
        /// 座標クリア
        /// </summary>
        private void CoordClear()
        {
            m_CoordP1.Empty();
            m_CoordP2.Empty();
            // The list is built from P1 and P2, so it is dropped along with them.
            m_stakeoutInfoList.Clear();
        }

        /// <summary>
        /// 観測値クリア
        /// </summary>
        public void TsRawDataClear()
        {
            m_TSRawDataP1.Empty();
            m_TSRawDataP2.Empty();
            // The list is cleared here too, so DivisionInitialForm's Next button, which calls only
            // this method, leaves no list from an earlier pass.
            m_stakeoutInfoList.Clear();
        }
        /// <summary>
        /// 標定値関連のリセット
        /// </summary>
        public void DataHAReset()
        {
            // Besides clearing all data, this raises ClearObservedCoord and clears the setup of
            // the data center's current station.
            Clear();
            // ADD 3.15V12
            ClearObservedCoord = true;
            DataCenter.CurrentStation.ClearSetup();
        }
        #endregion

        #region 判定系

        /// <summary>
        /// データが入っているかチェック
        /// </summary>
        /// <returns>データが入っているならtrue</returns>
        public bool CheckTSRawData()
        {
            // データを入力するのはスロープのみ
            if (TSRawDataP1.SlopeDistance != Distance.DataEmpty || TSRawDataP2.SlopeDistance != Distance.DataEmpty)
            {
                // Only the slope distance is checked: if either P1 or P2 has one, data counts as
                // entered, and other observation fields are ignored.
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #endregion
    }
}
