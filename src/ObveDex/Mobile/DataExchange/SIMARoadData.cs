/*
 * Describes one route for road calculation: its group and route numbers, name, kind, starting
 * cumulative distance, stake and intermediate pitches, and the sections that make it up. Sections
 * are kept in the order they are added. CompareByGroupNo orders routes by group number and then
 * route number, with null entries first, for use as a sort comparison. GetCumulativeDist searches
 * all sections for an already computed cumulative distance of a point with a given name.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange.Properties;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 道路計算設定クラス
    /// </summary>
    public class SIMARoadData
    {
        /// <summary>
        /// 道路種別
        /// </summary>
        public enum RoadType
        {
            /// <summary>
        	/// IP線
        	/// </summary>
        	IP_LINE,
            /// <summary>
        	/// 幹線
        	/// </summary>
        	MAIN_LINE,
	    	/// <summary>
        	/// 中心線
        	/// </summary>
        	CENTER_LINE,
	    	/// <summary>
        	/// 幅杭線左
        	/// </summary>
        	WIDTH_PALING_LINE_LEFT,
	    	/// <summary>
        	/// 幅杭線右
        	/// </summary>
        	WIDTH_PALING_LINE_RIGHT,
        }
        
        /// <summary>グループ番号(IPセット番号)</summary>
        private int m_groupNo;

        /// <summary>路線名</summary>
        private string m_name;

        /// <summary>路線番号</summary>
        private int m_no;

        /// <summary>路線タイプ</summary>
        private RoadType m_type;

        /// <summary>開始累加距離</summary>
        private Distance m_startAddDist;

        /// <summary>杭ピッチ</summary>
        private Distance m_stationPitch;

        /// <summary>中被ピッチ</summary>
        private Distance m_middlePitch;

        /// <summary>Sectionリスト</summary>
        private List<SIMAElementSection> m_sectionList;

        /// <summary>
        /// グループ番号プロパティ
        /// </summary>
        public int GroupNo
        {
            get { return m_groupNo; }
            set { m_groupNo = value; }
        }
        
        /// <summary>
        /// 路線名プロパティ
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 路線番号プロパティ
        /// </summary>
        public int No
        {
            get { return m_no; }
            set { m_no = value; }
        }

        /// <summary>
        /// 路線タイププロパティ
        /// </summary>
        public RoadType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 開始累加距離プロパティ
        /// </summary>
        public Distance StartAddDist
        {
            get { return m_startAddDist; }
            // Like the two pitches, this is not set by the constructor and stays at its type
            // default until assigned.
            set { m_startAddDist = value; }
        }

        /// <summary>
        /// 杭ピッチプロパティ
        /// </summary>
        public Distance StationPitch
        {
            get { return m_stationPitch; }
            set { m_stationPitch = value; }
        }

        /// <summary>
        /// 中被ピッチプロパティ
        /// </summary>
        public Distance MiddlePitch
        {
            get { return m_middlePitch; }
            set { m_middlePitch = value; }
        }

        /// <summary>
        /// 道路要素区間リストプロパティ
        /// </summary>
        public List<SIMAElementSection> SectionList
        {
            get { return m_sectionList; }
            // Assigning replaces the list that AddToSectionList and GetCumulativeDist work on.
            set { m_sectionList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupNo">グループ番号</param>
        /// <param name="roadNo">路線番号</param>
        /// <param name="roadName">路線名</param>
        /// <param name="roadType">道路種別</param>
        public SIMARoadData(int groupNo, int roadNo, String roadName, RoadType roadType)
        {
            // 道路要素区間リスト
            m_sectionList = new List<SIMAElementSection>();

            // グループ番号(IPセット番号)
            m_groupNo = groupNo;

            // 路線番号
            m_no = roadNo;
            
            // 路線名
            m_name = roadName;

            // 路線タイプ
            m_type = roadType;
        }

        /// <summary>
        /// 要素区間リスト要素追加
        /// </summary>
        /// <param name="Section">道路要素区間</param>
        public void AddToSectionList(SIMAElementSection Section )
        {
            // Sections keep insertion order, which is also the order GetCumulativeDist searches
            // them.
            m_sectionList.Add(Section);
        }

        /// <summary>
        /// グループ番号、路線番号によるソート処理
        /// </summary>
        public static int CompareByGroupNo(SIMARoadData lhs, SIMARoadData rhs)
        {
            // A null route sorts before any route, and two nulls compare equal.
            if (lhs == null)
            {
                if (rhs == null)
                {
                    return 0;
                }
                return -1;
            }
            else
            {
                if (rhs == null)
                {
                    return 1;
                }

                // Group number decides first and route number only breaks ties; for example, (1,5)
                // vs (2,1) gives -1, and (1,5) vs (1,3) gives 1.
                if (lhs.GroupNo < rhs.GroupNo)
                {
                    return -1;
                }
                else if (lhs.GroupNo > rhs.GroupNo)
                {
                    return 1;
                }

                if (lhs.No < rhs.No)
                {
                    return -1;
                }
                else if (lhs.No > rhs.No)
                {
                    return 1;
                }
            }
            // Reached with equal group and route numbers, or with both routes null.
            return 0;
        }

        /// <summary>
        /// 指定した累加距離計算要素点と同名要素点の累加距離を算出
        /// </summary>
        /// <param name="searchPoint">検索要素点</param>
        /// <returns></returns>
        public Distance GetCumulativeDist(SIMAElementPoint searchPoint)
        {
            // 道路要素区間毎にチェック
            foreach (SIMAElementSection section in m_sectionList)
            {
                // 要素区間の要素点毎にチェック
                foreach (SIMAElementPoint point in section.ElementPntList)
                {
                    // 検索要素点名と一致したら
                    if (point.PointName == searchPoint.PointName)
                    {
                        // 加算距離が計算済みか
                        if (point.AddDist != Distance.DataEmpty)
                        {
                            // Returns the first match in section-then-point order that already has
                            // a computed distance. Same-named points still at DataEmpty are
                            // skipped, so a later copy of the name can supply the value.
                            return point.AddDist;
                        }
                    }
                }
            }
            // DataEmpty means no same-named point has a distance yet, which includes a route with
            // no sections or no points.
            return Distance.DataEmpty;
        }
    }
}
