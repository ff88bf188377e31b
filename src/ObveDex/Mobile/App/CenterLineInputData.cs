/*
 * Gathers the input data for a road's horizontal alignment from a BaseDataCenter: element points
 * converted to survey coordinates, the IP list and the line-element list. For line-element
 * alignments loaded from a design-data job, it then rebuilds each IP's radius, clothoid
 * parameters, type and missing direction from the line elements that share its PI_ID. The data
 * center is kept so that the road name, method and ID are read live from its Horizontal. Build
 * instances with GetCenterLineInputData, because the properties depend on
 * CreateCenterLineInputData having run.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路入力データ
    /// </summary>
    public class CenterLineInputData
    {
        /// <summary>
        /// Set only by CreateCenterLineInputData. HorizontalID, RoadName and Method dereference it,
        /// so reading them before that call throws a NullReferenceException.
        /// </summary>
        BaseDataCenter m_dc;

        /// <summary>
        /// Leaves every list and the data center null. GetCenterLineInputData is what fills them
        /// in.
        /// </summary>
        public CenterLineInputData()
        {

        }

        #region プロパティ

        /// <summary>
        /// HorizontalIDフィールドの値を取得する
        /// </summary>
        internal int HorizontalID
        {
            get { return m_dc.Horizontal.HorizontalID; }
        }

        public string RoadName
        {
            get { return m_dc.Horizontal.Name; }
        }

        public HorizontalMethod Method
        {
            get { return m_dc.Horizontal.Method; }
        }

        List<IPPnt> m_ipList;
        /// <summary>
        /// IPリスト
        /// </summary>
        public List<IPPnt> IPList
        {
            get { return m_ipList; }
        }

        List<SurveyCoordinate> m_elemList;
        /// <summary>
        /// ElememtPntリスト
        /// </summary>
        public List<SurveyCoordinate> ElementList
        {
            get { return m_elemList; }
        }

        List<GmElement> m_gmElemList;
        /// <summary>
        /// GmElementリスト
        /// </summary>
        public List<GmElement> GmElementList
        {
            get { return m_gmElemList; }
        }

        #endregion

        #region　非公開メソッド
        /// <summary>
        /// データベースから道路入力データを検索する
        /// </summary>
        /// <param name="instance"></param>
        internal void CreateCenterLineInputData(BaseDataCenter instance)
        {
            // メンバに格納する
            m_dc = instance;

            // Rebuilt from scratch on each call, in the same order as
            // instance.CoordinateControlList.ListEM.
            m_elemList = new List<SurveyCoordinate>();
            foreach (DbElementPnt elem in instance.CoordinateControlList.ListEM)
            {
                SurveyCoordinate elemPnt = CoordinateControl.ConvertToSurveyCoordinate(elem);

                m_elemList.Add(elemPnt);
            }

            m_ipList = IPPnt.GetIPPntList(instance);

            // Must be loaded before the IP rebuild below, because that loop searches this list by
            // PI_ID.
            m_gmElemList = GmElement.GetGmElementList(instance);

            // Only line-element alignments from design-data jobs have their IPs rebuilt from the line
            // elements; all other jobs keep the IP values as loaded.
            if (instance.Horizontal.Method == HorizontalMethod.Element
                && instance.IsDesignDataJob())
            {
                //方向、半径は%%RM%%等で上書きされる前の値を取得、なければＩＰ追加と同じロジック
                foreach (IPPnt ip in m_ipList)
                {
                    // Cleared first so that an IP with no matching line elements ends up as a
                    // plain Normal IP with radius and both A values at zero. Direction is not
                    // cleared; it keeps its loaded value unless a spiral supplies one.
                    ip.R = 0;
                    ip.A1 = 0;
                    ip.A2 = 0;
                    ip.IPType = IPType.Normal;

                    // Find returns the first match, so if several curve elements share this PI_ID,
                    // only the first one sets the radius and direction.
                    GmElement arc = m_gmElemList.Find(gm => gm.PI_ID == ip.PI_ID && gm.LineType == LineElementType.CurveLine);
                    if (arc != null)
                    {
                        ip.R = arc.R1;
                        ip.Direction = arc.Direction;
                        // An arc whose length is at least π·R turns through 180° or more. For
                        // example, with R1 = 50 any length of 157.08 or more marks the IP as
                        // Hairpin.
                        if ((double)arc.Length >= Math.PI * (double)arc.R1) { ip.IPType = IPType.Hairpin; }
                    }

                    List<GmElement> spirals = m_gmElemList.FindAll(gm => gm.PI_ID == ip.PI_ID && gm.LineType == LineElementType.ClothoidCurveLine);
                    if(spirals != null && spirals.Count > 0)
                    {
                        // Sorted by station so spirals[0] is the one that comes first along the
                        // road. Direction is taken from it only when the arc did not already
                        // provide one.
                        spirals.Sort(GmElement.CompareByCumulativeDist);
                        if(!ip.Direction.HasValue) { ip.Direction = spirals[0].Direction; }

                        // With two or more spirals, the first two in station order become A1
                        // (entry) and A2 (exit). Any further spirals are ignored.
                        if(spirals.Count > 1)
                        {
                            ip.A1 = spirals[0].A;
                            ip.A2 = spirals[1].A;
                        }
                        else if(arc != null)
                        {
                            // A single spiral before the arc is the entry spiral (A1). Otherwise
                            // it is the exit spiral (A2). Equal cumulative distances also give A2.
                            if(arc.CumulativeDist > spirals[0].CumulativeDist)
                                ip.A1 = spirals[0].A;
                            else
                                ip.A2 = spirals[0].A;
                        }
                        else
                            ip.A1 = spirals[0].A;
                    }
                }
            }

            return;
        }

        #endregion

        #region　公開メソッド


        /// <summary>
        /// 道路入力データを取得する
        /// </summary>
        /// <param name="instance"></param>
        public static CenterLineInputData GetCenterLineInputData(BaseDataCenter instance)
        {
            // 生成
            CenterLineInputData ret = new CenterLineInputData();

            // The only place in this document that creates and fills an instance, so the returned
            // object always has its lists and data center set.
            ret.CreateCenterLineInputData(instance);

            return ret;
        }

        #endregion
    }
}
