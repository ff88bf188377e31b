/*
 * Holds one road-element section: its kind (line, circular curve or clothoid), its geometric
 * parameters and a list of element points. Points are appended either as given or after
 * SetPointName copies a name from the road context. SetPointName finds the point's number in the
 * context's coordinate number list and takes the name from the coordinate list at the same index.
 * The list can then be read by position, searched by name or number, trimmed, or reordered by
 * cumulative distance. What counts as first or last depends on that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 道路要素区間クラス
    /// </summary>
    public class SIMAElementSection
    {
        /// <summary>
        /// 道路要素区間タイプ定義
        /// </summary>
        public enum SectionType
        {
            /// <summary>
            /// 直線
            /// </summary>
            Line,
            /// <summary>
            /// 円曲線
            /// </summary>
            radius,
            /// <summary>
            /// クロソイド円
            /// </summary>
            clothoid,
        }
        
        /// <summary>パラメータ(種類)</summary>
        SectionType m_type;

        /// <summary>パラメータ(半径)</summary>
        Distance m_radius;

        /// <summary>パラメータ(IP種別)</summary>
        IPType m_iptype;

        /// <summary>パラメータ(クロソイドA)</summary>
        double m_paramA;

        /// <summary>パラメータ(始端半径)</summary>
        Distance m_startRadius;

        /// <summary>パラメータ(終端半径)</summary>
        Distance m_endRadius;

        /// <summary>要素点リスト</summary>
        List<SIMAElementPoint> m_elementPntList;

        /// <summary>基準IP(IP、道路始終端以外の要素点が1点の時に設定)</summary>
        SIMAElementPoint m_refIP;

        /// <summary>
        /// 種類プロパティ
        /// </summary>
        public SectionType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 半径プロパティ
        /// </summary>
        public Distance Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// IP種別プロパティ
        /// </summary>
        public IPType IPType
        {
            get { return m_iptype; }
            set { m_iptype = value; }
        }

        /// <summary>
        /// クロソイドパラメータプロパティ
        /// </summary>
        public double ParamA
        {
            get { return m_paramA; }
            set { m_paramA = value; }
        }

        /// <summary>
        /// 始端半径プロパティ
        /// </summary>
        public Distance StartRadius
        {
            get { return m_startRadius; }
            set { m_startRadius = value; }
        }

        /// <summary>
        /// 終端半径プロパティ
        /// </summary>
        public Distance EndRadius
        {
            get { return m_endRadius; }
            set { m_endRadius = value; }
        }

        /// <summary>
        /// 要素点リストプロパティ
        /// </summary>
        public List<SIMAElementPoint> ElementPntList
        {
            get { return m_elementPntList; }
            // Assigning replaces the list that every add, search, removal and sort method works
            // on.
            set { m_elementPntList = value; }
        }
        
        /// <summary>
        /// 基準IPプロパティ
        /// </summary>
        public SIMAElementPoint RefIP
        {
            get { return m_refIP; }
            // Stays null, as set in the constructor, until a value is assigned here.
            set { m_refIP = value; }
        }

        /// <summary>
        /// Not set by the constructor; it holds only what is assigned through the Distance
        /// property.
        /// </summary>
        Distance m_distance;
        /// <summary>
        /// IPからTC、CC、CTまでの長さプロパティ
        /// </summary>
        public Distance Distance
        {
            get { return m_distance; }
            set { m_distance = value; }
        }

        /// <summary>
        /// Also left unset by the constructor.
        /// </summary>
        double m_tangentLineAngle;
        /// <summary>
        /// 接線方向角プロパティ
        /// </summary>
        public double TangentLineAngle
        {
            get { return m_tangentLineAngle; }
            set { m_tangentLineAngle = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMAElementSection(SectionType type)
        {
            // 道路要素区間タイプ
            m_type = type;
            // 要素点リスト
            m_elementPntList = new List<SIMAElementPoint>();
            // 基準IP
            m_refIP = null;
        }

        /// <summary>
        /// 要素点リスト要素追加（DB座標から要素点名を取得して設定）
        /// </summary>
        /// <param name="elementPoint">要素点</param>
        public void AddToElementPoint(SIMARoadContext context, SIMAElementPoint elementPoint)
        {
            // The name is set before the point is added, so a point whose number is not found is
            // still added with its existing name.
            SetPointName(context, elementPoint);
            m_elementPntList.Add(elementPoint);
        }

        /// <summary>
        /// 要素点に点名を設定
        /// </summary>
        /// <param name="context">道路計算コンテキスト</param>
        /// <param name="elementPoint">要素点</param>
        public static void SetPointName(SIMARoadContext context, SIMAElementPoint elementPoint)
        {
            // The two lists are read as parallel: the position of a number in CoordinateNumberList
            // is used as the index into CoordinateList.
            var targetList = context.CoordinateList;
            List<int> cdnoList = context.CoordinateNumberList;

            // With no number list, the point is left unchanged.
            if (cdnoList != null)
            {

                // Takes the first matching number, so later duplicates are never used; -1 means
                // not found.
                int index = cdnoList.FindIndex(delegate(int no)
                {
                    return no == elementPoint.PointNo;
                });

                if (index >= 0)
                {
                    // Overwrites any name the point already had.
                    elementPoint.PointName = targetList[index].PointCtrl.PointName;
                }
            }
        }

        /// <summary>
        /// 要素点リスト要素追加
        /// </summary>
        /// <param name="elementPoint">要素点</param>
        public void AddToElementPoint(SIMAElementPoint elementPoint)
        {
            // Appends without touching the point's name.
            m_elementPntList.Add(elementPoint);
        }

        /// <summary>
        /// 要素点リスト最初の要素（要素点IDが最も小さい要素）を返す
        /// </summary>
        /// <returns></returns>
        public SIMAElementPoint GetTopElementPoint()
        {
            // Returns whatever is first in list order, which is the smallest cumulative distance
            // only after SortByCumulativeDist. An empty list throws ArgumentOutOfRangeException.
            return m_elementPntList[0];
        }

        /// <summary>
        /// 要素点リスト最後の要素（要素点IDが最も大きい要素）を返す
        /// </summary>
        /// <returns></returns>
        public SIMAElementPoint GetTailElementPoint()
        {
            // Same rule for the last entry, and it also throws on an empty list.
            return m_elementPntList[m_elementPntList.Count - 1];
        }

        /// <summary>
        /// 要素点を返す
        /// </summary>
        /// <returns></returns>
        public SIMAElementPoint GetElementPoint(int index)
        {
            // A negative index or one past the end yields null instead of an exception.
            if(0 > index || m_elementPntList.Count <= index)
                return null;

            return m_elementPntList[index];
        }

        /// <summary>
        /// 要素点の削除
        /// </summary>
        /// <param name="index"></param>
        public void RemoveElementPoint(int index)
        {
            // Out-of-range indexes are ignored, and after a removal the later points shift down by
            // one.
            if (0 > index || m_elementPntList.Count <= index) 
                return;

            m_elementPntList.RemoveAt(index);
        }

        /// <summary>
        /// nameのIDを持つ要素点名を検索
        /// </summary>
        /// <param name="pointName">点名</param>
        public SIMAElementPoint SearchPoint(string pointName)
        {
            // Linear scan in list order: the first point with an equal name wins, and null is
            // returned when none matches.
            for (int i = 0; i < this.ElementPntList.Count; i++)
			{
                if(this.ElementPntList[i].PointName == pointName)
                    return this.ElementPntList[i];
			}
            return null;
        }

        /// <summary>
        /// nameのIDを持つ要素点番号を検索
        /// </summary>
        /// <param name="pointNo">要素点番号</param>
        public SIMAElementPoint SearchPoint(int pointNo)
        {
            // Same scan, matching by point number instead of name.
            for (int i = 0; i < this.ElementPntList.Count; i++)
            {
                if(this.ElementPntList[i].PointNo == pointNo) {
                    return this.ElementPntList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 累加距離でソート
        /// </summary>
        public void SortByCumulativeDist()
        {
            // Reorders the list in place by ascending AddDist. List.Sort is not stable, so points
            // with equal distances may change their relative order.
            m_elementPntList.Sort(ComparsionByCumulativeDist);
        }

        /// <summary>
        /// 累加距離でソート時の比較処理
        /// </summary>
        private int ComparsionByCumulativeDist(SIMAElementPoint lhs, SIMAElementPoint rhs)
        {
            // Only the sign of the difference is used; for example, 12.5 - 20.0 = -7.5 gives -1,
            // so lhs sorts first, and equal distances give 0.
            double cmpResult = (double)(lhs.AddDist - rhs.AddDist);
            if (cmpResult < 0)
            {
                return -1;
            }
            else if (cmpResult > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

    }
}
