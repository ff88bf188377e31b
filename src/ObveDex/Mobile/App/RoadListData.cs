/*
 * Holds the state shared by the road stakeout list screens: the cross-section list, the start and
 * end sections, the stakeout point info list, a cache of sub-pitch sections and a saved CAD
 * viewport. ReadFromDB builds the point info list by matching stakeout records from the data
 * center against the composed points of the global cross sections, with sub-pitch sections added
 * by AddSubPitchXSection. GetGXSections(listData) works the other way and collects the sections
 * that own the listed points. The stakeout and cross-section control objects are created on first
 * property access. The viewport methods save and restore the CAD zoom window.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    internal class RoadListData : BaseStakeoutData
    {
        /// <summary>
        /// Sections handed to RoadStakeout.CreateSOInfo by CreateStakeoutInfoList.
        /// </summary>
        private List<XSection> m_XSectionList = new List<XSection>();

        private XSection m_XSectionS = new XSection();
        private XSection m_XSectionE = new XSection();
        private RoadStakeout m_RoadStakeout;
        private XSectionControlApp m_XSectionControl;
        private bool m_DelLayer = false;
        /// <summary>
        /// Sub-pitch section cache. It is null until AddSubPitchXSection first loads it for a list
        /// of two or more sections, or until ReLoadSubPitch sets it. After that, every later
        /// AddSubPitchXSection call appends it as it is.
        /// </summary>
        private List<XSection> m_XSectionSubList = null;
        /// <summary>
        /// ReadFromDB() replaces this list rather than refilling it, so a reference taken earlier
        /// from StakeoutInfoList keeps the old contents.
        /// </summary>
        private List<RoadStakeoutPointInfo> m_stakeoutInfoList = new List<RoadStakeoutPointInfo>();
        /// <summary>
        /// Constractor
        /// </summary>
        public RoadListData()
        {
        }

        /// <summary>
        /// 縦断データリスト
        /// </summary>
        public List<XSection> XSectionList
        {
            get { return m_XSectionList; }
            set { m_XSectionList = value; }
        }
        /// <summary>
        /// 開始点(S点)
        /// </summary>
        public XSection XSectionS
        {
            get { return m_XSectionS; }
            set { m_XSectionS = value; }
        }
        /// <summary>
        /// 終了点(E点)
        /// </summary>
        public XSection XSectionE
        {
            get { return m_XSectionE; }
            set { m_XSectionE = value; }
        }
        /// <summary>
        /// 杭情報リスト
        /// </summary>
        internal List<RoadStakeoutPointInfo> StakeoutInfoList
        {
            get { return m_stakeoutInfoList; }
        }
        /// <summary>
        /// RoadStakeout
        /// </summary>
        public RoadStakeout RoadStakeout
        {
            get
            {
                // Created with the current DataCenter on first read. Assigning null through the
                // setter makes the next read build a new one.
                if (m_RoadStakeout == null)
                {
                    m_RoadStakeout = new RoadStakeout(DataCenter);
                }
                return m_RoadStakeout;
            }
            set { m_RoadStakeout = value; }
        }
        /// <summary>
        /// 縦断設定
        /// </summary>
        public XSectionControlApp XSectionControl
        {
            get
            {
                // Built on first read and then kept, since this property has no setter.
                if (m_XSectionControl == null)
                {
                    m_XSectionControl = new XSectionControlApp(DataCenter);
                }
                return m_XSectionControl;
            }
        }

        /// <summary>
        /// レイヤー削除
        /// </summary>
        public bool DelLayer
        {
            get { return m_DelLayer; }
            set { m_DelLayer = value; }
        }

        /// <summary>
        /// 杭情報リスト作成
        /// </summary>
        public void CreateStakeoutInfoList()
        {
            // The RoadStakeout property is used here, so the stakeout object is created on first
            // use if none has been assigned yet.
            RoadStakeout.CreateSOInfo(m_XSectionList);

            // The info list is left empty here. It is filled again only when ReadFromDB() assigns
            // a new list.
            m_stakeoutInfoList.Clear();
        }

        /// <summary>
        /// 出来形リストを作成する
        /// </summary>
        internal void ReadFromDB()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // A fresh list is filled and then swapped in. If reading throws, the assignment below
            // never runs and the previous list stays in place.
            List<RoadStakeoutPointInfo> list = new List<RoadStakeoutPointInfo>();
            ReadFromDB(ref list);
            m_stakeoutInfoList = list;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 出来形リストを作成する
        /// </summary>
        /// <param name="listData">出来形リストに設定するList<RoadStakeoutPointInfo></param>
        internal void ReadFromDB(ref List<RoadStakeoutPointInfo> listData)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // These sections include the sub-pitch ones appended by AddSubPitchXSection, so their
            // composed points can match too.
            List<XSection> xSectionList = GetGXSections();
            List<RoadSOInfo> roadSOInfoList = RoadStakeoutControl.GetRoadSOInfoList(DataCenter);
            // The caller's list is cleared first, so its old entries are dropped even when no
            // record matches.
            listData.Clear();
            // Every record is compared with every composed point of every section. Each match adds
            // one entry, so a point ID found in two sections yields two entries, and a record with
            // no match adds none. Output order follows roadSOInfoList.
            foreach (RoadSOInfo item in roadSOInfoList)
            {
                foreach (XSection xSection in xSectionList)
                {
                    foreach (ComposedPoint com in xSection.ComposedPoints)
                    {
                        if (com.ComposedPntID == item.ComposedPntID)
                        {
                            ComposedPoint compo = new ComposedPoint(com);
                            ObveDex.Mobile.Common.Coordinate offset = RoadData.CalcOffset(xSection);

                            SurveyCoordinate surPlanCo = new SurveyCoordinate(compo.Coordinate);
                            // The planned point's name is built from the section name, the
                            // composed point and the N component of the offset that
                            // RoadData.CalcOffset returns for the section.
                            surPlanCo.PointName = RoadData.StkPntNameElement(xSection.Name, compo, offset.N);

                            RoadStakeoutPointInfo stakeoutInfo = new RoadStakeoutPointInfo(xSection.Name, surPlanCo, compo, item);

                            SurveyCoordinate co = new SurveyCoordinate();
                            TSRawData tsData = new TSRawData();
                            // This also goes through the RoadStakeout property, so the stakeout
                            // object is created on first use if needed.
                            if (RoadStakeout.GetRoadSOCoordAndTSRawData(item, ref co, ref tsData))
                            {
                                // A stored measurement exists, so its coordinate and raw data are
                                // attached and the entry is flagged as recorded.
                                stakeoutInfo.MeasureCoordinate.Coordinate = co.Coordinate;
                                stakeoutInfo.TsRawData = tsData;
                                stakeoutInfo.Record = true;
                            }
                            else
                            {
                                // There is no stored measurement but the record is marked
                                // Measured. The entry gets a new empty TSRawData, and Record keeps
                                // whatever the RoadStakeoutPointInfo constructor set.
                                if (item.Measured == true)
                                {
                                    stakeoutInfo.TsRawData = new TSRawData();
                                }
                            }
                            listData.Add(stakeoutInfo);
                        }

                    }
                }
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// XSectionDataにてXSectionを取得
        /// </summary>
        /// <returns></returns>
        private List<XSection> GetGXSections()
        {
            List<XSectionData> xSectionDatas = XSectionControlEx.GetGlobalXSectionDataList();
            List<XSection> xSectionList = new List<XSection>();
            foreach (XSectionData data in xSectionDatas)
            {
                xSectionList.Add(data.XSection);
            }

            // This also sorts xSectionList by cumulative distance before the sub-pitch sections
            // are appended.
            AddSubPitchXSection(ref xSectionList);

            return xSectionList;
        }

        /// <summary>
        /// 小段杭も含むXSectionを取得
        /// </summary>
        /// <param name="listXSection"></param>
        private void AddSubPitchXSection(ref List<XSection> listXSection)
        {
            // Sorts in place with RoundCalc.Compare, so the first and last elements give the
            // distance range. The sub-pitch sections are appended after the sort, so the list is
            // ordered only up to where they begin.
            listXSection.Sort(delegate(XSection x, XSection y)
            {
                return RoundCalc.Compare(x.CumulativDist, y.CumulativDist);
            });

            // With zero or one section there is no range, so nothing is appended, even when the
            // cache is already filled.
            if (listXSection.Count >= 2)
            {
                // Loads only on first use. Later calls reuse this list even when listXSection
                // spans a different range: if the first call spans 0 to 200 and a later one spans
                // 100 to 300, the later call still gets the list loaded for 0 to 200.
                if (m_XSectionSubList == null)
                {
                    m_XSectionSubList = XSectionControlEx.GetXsectionList(DataCenter, listXSection[0].CumulativDist, listXSection[listXSection.Count - 1].CumulativDist, 4, DataCenter.XSectType);
                }
                if (m_XSectionSubList != null)
                {
                    
                    listXSection.AddRange(m_XSectionSubList);
                }
            }
             
        }
        
        /// <summary>
        /// 縦断データを取得する
        /// </summary>
        /// <param name="listData"></param>
        /// <returns></returns>
        public List<XSection> GetGXSections(List<RoadStakeoutPointInfo> listData)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            List<XSection> retList = new List<XSection>();
            List<XSectionData> xSectionDatas = XSectionControlEx.GetGlobalXSectionDataList();
           

            // Collects, without duplicates and in first-match order, each global section that owns
            // a composed point referenced by an entry of listData.
            foreach (RoadStakeoutPointInfo item in listData)
            {
                foreach (XSectionData xSectionData in xSectionDatas)
                {
                    foreach (ComposedPoint com in xSectionData.XSection.ComposedPoints)
                    {
                        if (com.ComposedPntID == item.RoadSOInfo.ComposedPntID)
                        {
                            AddXSection(xSectionData.XSection, ref retList);
                        }
                    }
                }
            }
            
                
            // Sorts retList and may append the cached sub-pitch sections, so the result can hold
            // more than the matched sections.
            AddSubPitchXSection(ref retList);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return retList;
        }

        /// <summary>
        /// 縦断データをリストに追加（重複なし）
        /// </summary>
        /// <param name="xsection"></param>
        /// <param name="listXSecion"></param>
        private void AddXSection(XSection xsection, ref List<XSection> listXSecion)
        {
            // Linear scan using ==. Each add costs up to one comparison per section already in the
            // list.
            foreach (XSection xSectionTmp in listXSecion)
            {
                if (xSectionTmp == xsection)
                {
                    return;
                }
            }
            listXSecion.Add(xsection);
        }

        /// <summary>
        /// 小段杭再設定
        /// </summary>
        public void ReLoadSubPitch()
        {
            // Rebuilds the sub-pitch cache from XSectionS to XSectionE, replacing whatever
            // AddSubPitchXSection loaded. Later AddSubPitchXSection calls append this new list.
            m_XSectionSubList = XSectionControlEx.GetXsectionList(DataCenter, XSectionS.CumulativDist, XSectionE.CumulativDist, 4, DataCenter.XSectType);
        }

        /// <summary>
        /// RoadListInitialForm
        /// </summary>
        public RoadListInitialForm RoadListInitialForm { get; set; }

        /// <summary>
        /// RoadListSelectForm
        /// </summary>
        public RoadListSelectForm RoadListSelectForm { get; set; }

        /// <summary>
        /// RoadListChoiceForm
        /// </summary>
        public RoadListChoiceForm RoadListChoiceForm { get; set; }


        /// <summary>
        /// Viewport saved by SetViewPortFromZoomWindow and applied by ZoomWindowByViewPort. It is
        /// null until first set.
        /// </summary>
        private Coordinate[] m_ViewPort = null;
        public Coordinate[] ViewPort
        {
            get { return m_ViewPort; }
            set { m_ViewPort = value; }
        }

        public void ZoomWindowByViewPort(CadControl roadCadControl, Coordinate[] viewPort)
        {
            // Zooms only when the control is visible and the viewport is usable. Otherwise the
            // current view is left as it is.
            if (roadCadControl.Visible && viewPort != null && IsViewPortUseful(viewPort))
            {
                roadCadControl.ZoomWindow(viewPort);
            }
        }

        public void ZoomWindowByViewPort(RoadCadControl roadCadControl)
        {
            ZoomWindowByViewPort(roadCadControl, ViewPort);
        }

        public bool IsViewPortUseful(Coordinate[] viewPort)
        {
            if (viewPort == null)
            {
                return false;
            }
            // A viewport is usable when it has at least two points and the first two differ in 2D
            // according to RoundCalc.Equals2D. For example, {(10,5),(10,5)} and any one-element
            // array are rejected. Elements after the second are not checked.
            if ((viewPort.Length >= 2) && RoundCalc.Equals2D(viewPort[0], viewPort[1]) == false)
            {
                return true;
            }
            return false;
        }

        public void SetViewPortFromZoomWindow(RoadCadControl roadCadControl)
        {
            // When the control is hidden, the previously saved ViewPort is kept.
            if (roadCadControl.Visible)
            {
                ViewPort = roadCadControl.GetCurrentViewport();
            }
        }
    }
}
