using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 図面上の点から座標を検索するクラス
    /// </summary>
    public class FindSurveyCoordinate
    {
        /// <summary>
        /// 検索対象のジョブデータ
        /// </summary>
        private DataCenter m_DataCenter;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">検索対象のジョブデータ</param>
        public FindSurveyCoordinate(DataCenter instance)
        {
            m_DataCenter = instance;
        }

        /// <summary>
        /// 点要素に対応する座標を取得
        /// </summary>
        /// <param name="pt">図面上の点</param>
        /// <returns>座標（見つからない場合はnull）</returns>
        public SurveyCoordinate Find(CadPointEntity pt)
        {
            // The drawn points carry the CoordID as DataHandle. IDs of the separate coordinate
            // tables can repeat, so the drawn location must match too.
            if (pt == null || pt.DataHandle < 0 || m_DataCenter == null || m_DataCenter.CoordinateControlList == null)
            {
                return null;
            }
            CoordinateControlList list = m_DataCenter.CoordinateControlList;
            DbCoordBase coord = Find(list.ListCC, pt) ?? Find(list.ListSS, pt) ?? Find(list.ListUDF, pt)
                ?? Find(list.ListBM, pt) ?? Find(list.ListCP, pt) ?? Find(list.ListEM, pt)
                ?? Find(list.ListMid, pt) ?? Find(list.ListIP, pt);
            if (coord == null)
            {
                return null;
            }
            return CoordinateControl.ConvertToSurveyCoordinate(coord);
        }

        private static DbCoordBase Find<T>(List<T> list, CadPointEntity pt) where T : DbCoordBase
        {
            if (list == null)
            {
                return null;
            }
            foreach (T coord in list)
            {
                if (coord.CoordID == pt.DataHandle && coord.CoordValue.Equals2D(pt.Location))
                {
                    return coord;
                }
            }
            return null;
        }
    }
}
