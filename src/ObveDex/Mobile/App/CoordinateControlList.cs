/*
 * Loads survey points from the database into separate in-memory lists, split by point type, by the
 * function that recorded them and by the current horizontal alignment. It also passes single
 * records to CAD drawing and deletion callbacks. InitialCoordinate fills every list in a fixed
 * order and only then raises OnCreateCadLayer, so a handler sees finished lists. Each loader
 * empties the old list, swaps in the database result, turns a null result into an empty list and
 * then removes points by their PointType flags. The DrawCoordinate overloads wrap one record, call
 * OnDrawCadControl and keep any returned entity in CadEntities.
 */
using System;
using System.Collections.Generic;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class CoordinateControlList
    {        
        #region フィールド
		
        private CadControl m_CadControl = null;
        
        #endregion
        
		
		#region プロパティ

        /// <summary>
        /// Setters accept any list, null included, which is why ClearAllCoordinateList and the
        /// loaders test for null. Each loader replaces the instance, so a reference taken before
        /// loading is emptied and then left behind.
        /// </summary>
        public List<DbCoordinate> ListCC
        {
            get { return m_listCC; }
            set { m_listCC = value; }   
        }
        
        /// <summary>
        /// Holds measure and stakeout points that are visible and carry neither the control-point
        /// flag nor the bench-mark flag, as filtered by GetListSSFromDB.
        /// </summary>
        public List<DbCoordinate> ListSS
        {
            get { return m_listSS; }
            set { m_listSS = value; }      
        }
        
        /// <summary>
        /// Holds points of type Undefined with the invisible ones removed. Unlike ListCC and
        /// ListSS, points with control or bench-mark flags are not removed here.
        /// </summary>
        public List<DbCoordinate> ListUDF
        {
            get { return m_listUDF; }
            set { m_listUDF = value; }       
        }

        /// <summary>
        /// Filled by the same database query as ListSS, but only the points flagged invisible are
        /// kept.
        /// </summary>
        public List<DbCoordinate> ListUVSS
        {
            get { return m_listUVSS; }
            set { m_listUVSS = value; }
        }

        /// <summary>
        /// Holds points recorded by the cross-section coordinate measurement function, with no
        /// visibility filtering.
        /// </summary>
        public List<DbCoordinate> ListXSec
        {
            get { return m_listXSec; }
            set { m_listXSec = value; }       
        }

        /// <summary>
        /// Holds points recorded by the radial cross-section function. GetListXSecFromDB fills it
        /// together with ListXSec, and it is likewise not filtered.
        /// </summary>
        public List<DbCoordinate> ListXSecRoad
        {
            get { return m_ListXSecRoad; }
            set { m_ListXSecRoad = value; }
        }
		
        /// <summary>
        /// Control points, and the bench marks below, come from their own database getters, and
        /// only their invisible entries are removed.
        /// </summary>
        public List<DbControlPoint> ListCP
        {
            get { return m_listCP; }
            set { m_listCP = value; }         
        }
        
        public List<DbBenchMark> ListBM
        {
            get { return m_listBM; }
            set { m_listBM = value; }      
        }
        
        /// <summary>
        /// Intermediate points, element points and IP points belong to the current horizontal
        /// alignment. They stay empty when dc.Horizontal.HorizontalID is NotFound.
        /// </summary>
        public List<DbIntermediatePnt> ListMid
        {
            get { return m_listMid; }
            set { m_listMid = value; }   
        }
        
        public List<DbElementPnt> ListEM
        {
            get { return m_listEM; }
            set { m_listEM = value; }         
        }

        public List<DbPI> ListIP
        {
            get { return m_listIP; }
            set { m_listIP = value; }       
        }
        
        /// <summary>
        /// Holds the geometry elements of the current alignment, loaded without any visibility
        /// filter.
        /// </summary>
        public List<DbGmElement> ListGM
        {
            get { return m_listGM; }
            set { m_listGM = value; }
        }
		
        /// <summary>
        /// Holds pairs of name and cumulative distance (see ElementPnt). ClearAllCoordinateList
        /// empties it along with the other lists.
        /// </summary>
        public List<ElementPnt> ListEMDist
        {
            get { return m_ListEMDist; }
            set { m_ListEMDist = value; }
        }

        /// <summary>
        /// Entities returned by OnDrawCadControl collect here in drawing order. DeleteCoordinate
        /// does not remove them.
        /// </summary>
        public List<CadEntity> CadEntities
        {
            get { return m_CadEntities; }
            set { m_CadEntities = value; }
        }

        public CadControl CadControl
        {
            get { return m_CadControl; }
            set { m_CadControl = value; }
        }
        #endregion
        
        
        #region イベント
		
        /// <summary>
        /// Raised by ClearAllCoordinateList with this as sender, and by InitialCoordinate with the
        /// boxed mode flag as sender. A handler cannot rely on one sender type.
        /// </summary>
        public EventHandler OnCreateCadLayer;
        
        /// <summary>
        /// Tells a draw handler which single member of CadDrawEventArgs.Data holds the record. The
        /// explicit values keep each member's number fixed even if members are reordered.
        /// </summary>
        public enum Type
        {
            DbCoordinate = 0,
            DbControlPoint = 1,
            DbBenchMark = 2,
            DbIntermediatePnt = 3,
            DbElementPnt = 4,
        }

        /// <summary>
        /// Holds one record of the five kinds. DrawCoordinate sets only the member that matches
        /// CadDrawEventArgs.Type and leaves the other four null.
        /// </summary>
        public class Data
        {
            private DbCoordinate m_DbCoordinate;
            private DbControlPoint m_DbControlPoint;
            private DbBenchMark m_DbBenchMark;
            private DbIntermediatePnt m_DbIntermediatePnt;
            private DbElementPnt m_DbElementPnt;

            public DbCoordinate DbCoordinate
            {
                get { return m_DbCoordinate; }
                set { m_DbCoordinate = value; }
            }

            public DbControlPoint DbControlPoint
            {
                get { return m_DbControlPoint; }
                set { m_DbControlPoint = value; }
            }

            public DbBenchMark DbBenchMark
            {
                get { return m_DbBenchMark; }
                set { m_DbBenchMark = value; }
            }

            public DbIntermediatePnt DbIntermediatePnt
            {
                get { return m_DbIntermediatePnt; }
                set { m_DbIntermediatePnt = value; }
            }

            public DbElementPnt DbElementPnt
            {
                get { return m_DbElementPnt; }
                set { m_DbElementPnt = value; }
            }
        }

        /// <summary>
        /// Event data for OnDrawCadControl, in which Type selects the Data member to read.
        /// </summary>
        public class CadDrawEventArgs : EventArgs
        {
            private Type m_Type;

            public Type Type
            {
                get { return m_Type; }
                set { m_Type = value; }
            }

            /// <summary>
            /// Created together with the args and exposed without a setter, so a handler always
            /// finds a Data instance to read from.
            /// </summary>
            private Data m_Data = new Data();

            public Data Data
            {
                get { return m_Data; }
            }
        }

        /// <summary>
        /// The handler returns the entity it drew, or null when it drew nothing.
        /// </summary>
        public delegate CadEntity CadDrawEventHandler(object sender, CadDrawEventArgs e);

        /// <summary>
        /// A public delegate field, not an event, so any caller can invoke or replace it. When
        /// several handlers are attached, only the last one's return value reaches DrawCoordinate.
        /// </summary>
        public CadDrawEventHandler OnDrawCadControl;

        public delegate void CadDeleteEventHandler(CadEntity entity);
        
        /// <summary>
        /// Receives the entity to delete. DeleteCoordinate does nothing when no handler is set.
        /// </summary>
        public CadDeleteEventHandler OnDeleteCoordinate;

        /// <summary>
        /// Does nothing without a handler. The record is passed both as sender and in e.Data. A
        /// returned entity is appended to CadEntities, and a null return leaves CadEntities
        /// unchanged.
        /// </summary>
        internal void DrawCoordinate(DbCoordinate coord)
        {
            if (OnDrawCadControl != null)
            {
                // イベント発生
                CadDrawEventArgs e = new CadDrawEventArgs();
                e.Type = Type.DbCoordinate;
                e.Data.DbCoordinate = coord;

                // Cadエンティティを取得
                CadEntity entity = OnDrawCadControl(coord, e);
                if (entity != null)
                    this.CadEntities.Add(entity);
            }
        }

        /// <summary>
        /// This overload and the three below repeat the same steps for control points, bench marks,
        /// intermediate points and element points. They differ only in the Type tag and the Data
        /// member they set.
        /// </summary>
        internal void DrawCoordinate(DbControlPoint coord)
        {
            if (OnDrawCadControl != null)
            {
                // イベント発生
                CadDrawEventArgs e = new CadDrawEventArgs();
                e.Type = Type.DbControlPoint;
                e.Data.DbControlPoint = coord;

                // Cadエンティティを取得
                CadEntity entity = OnDrawCadControl(coord, e);
                if (entity != null)
                    this.CadEntities.Add(entity);
            }
        }
        
        internal void DrawCoordinate(DbBenchMark coord)
        {
            if (OnDrawCadControl != null)
            {
                // イベント発生
                CadDrawEventArgs e = new CadDrawEventArgs();
                e.Type = Type.DbBenchMark;
                e.Data.DbBenchMark = coord;

                // Cadエンティティを取得
                CadEntity entity = OnDrawCadControl(coord, e);
				if (entity != null)
                    this.CadEntities.Add(entity);
            }
        }
        
        internal void DrawCoordinate(DbIntermediatePnt coord)
        {
            if (OnDrawCadControl != null)
            {
                // イベント発生
                CadDrawEventArgs e = new CadDrawEventArgs();
                e.Type = Type.DbIntermediatePnt;
                e.Data.DbIntermediatePnt = coord;

                // Cadエンティティを取得
                CadEntity entity = OnDrawCadControl(coord, e);
                if (entity != null)
                    this.CadEntities.Add(entity);
            }
        }
        
        internal void DrawCoordinate(DbElementPnt coord)
        {
            if (OnDrawCadControl != null)
            {
                // イベント発生
                CadDrawEventArgs e = new CadDrawEventArgs();
                e.Type = Type.DbElementPnt;
                e.Data.DbElementPnt = coord;

                // Cadエンティティを取得
                CadEntity entity = OnDrawCadControl(coord, e);
                if (entity != null)
                    this.CadEntities.Add(entity);
            }
        }
        
        /// <summary>
        /// Passes the entity on to OnDeleteCoordinate and leaves CadEntities as it is.
        /// </summary>
        internal void DeleteCoordinate(CadEntity entity)
        {
            if (OnDeleteCoordinate != null)
                OnDeleteCoordinate.Invoke(entity);
        }
        
        #endregion
		
		
		#region コンストラクタ
        
		public CoordinateControlList()
        {
        }
        
        #endregion
        
        #region リストデータ定義

        /// <summary>
        /// Every list starts empty, so the properties return non-null lists until a caller assigns
        /// null.
        /// </summary>
        private List<DbCoordinate> m_listCC = new List<DbCoordinate>();
        private List<DbCoordinate> m_listSS = new List<DbCoordinate>();
        private List<DbCoordinate> m_listUDF = new List<DbCoordinate>();
        private List<DbCoordinate> m_listUVSS = new List<DbCoordinate>();
        private List<DbCoordinate> m_listXSec = new List<DbCoordinate>();
        private List<DbControlPoint> m_listCP = new List<DbControlPoint>();
        private List<DbBenchMark> m_listBM = new List<DbBenchMark>();
        private List<DbIntermediatePnt> m_listMid = new List<DbIntermediatePnt>();
        private List<DbElementPnt> m_listEM = new List<DbElementPnt>();
        private List<DbPI> m_listIP = new List<DbPI>();
        private List<DbGmElement> m_listGM = new List<DbGmElement>();
        private List<ElementPnt> m_ListEMDist = new List<ElementPnt>();
        private List<CadEntity> m_CadEntities = new List<CadEntity>();
		private List<DbCoordinate> m_ListXSecRoad = new List<DbCoordinate>();
		
        /// <summary>
        /// Pairs a name with a cumulative distance. The distance starts as Distance.DataEmpty and
        /// the name as an empty string until they are set.
        /// </summary>
        public class ElementPnt
        {
            private Distance m_CumulativDist = Distance.DataEmpty;
           
			public Distance CumulativDist
            {
                get { return m_CumulativDist; }
                set { m_CumulativDist = value; }
            }

            private string m_Name = string.Empty;
           
			public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
		
		
		#region メソッド

		/// <summary>
		/// Empties ten of the lists in place, so code holding those references sees them empty.
		/// ListUVSS, ListXSec, ListXSecRoad and CadEntities keep their contents. The layer event is
		/// raised only after the lists are cleared.
		/// </summary>
		public void ClearAllCoordinateList()
        {
            if (ListBM != null)
                ListBM.Clear();
            
			if (ListCC != null)
                ListCC.Clear();
            
			if (ListCP != null)
                ListCP.Clear();
            
			if (ListEM != null)
                ListEM.Clear();

            if (ListEMDist != null)
                ListEMDist.Clear();
            
			if (ListGM != null)
                ListGM.Clear();
            
			if (ListMid != null)
                ListMid.Clear();
            
			if (ListIP != null)
                ListIP.Clear();

            if (ListSS != null)
                ListSS.Clear();
            
			if (ListUDF != null)
                ListUDF.Clear();

            if (OnCreateCadLayer != null)
                OnCreateCadLayer(this, EventArgs.Empty);		// OnCreateCadLayerイベント投げ→CadControlListのCreateCadLayerへ
        }

        
        /// <summary>
        /// Loads the lists that do not depend on the alignment first, then the alignment lists, and
        /// raises OnCreateCadLayer last so its handler works on complete data. This method does not
        /// use mode except to pass it on as the event's sender.
        /// </summary>
        public void InitialCoordinate(BaseDataCenter dc, bool mode)
        {
            GetListCCFromDB(dc);

            GetListSSFromDB(dc);
            
            GetListUVSSFromDB(dc);
            
            GetListXSecFromDB(dc);
            
            GetListUDFFromDB(dc);

            GetListCPFromDB(dc);
            
            GetListBMFromDB(dc);

            #region 道路関連の座標

            InitialRoadCoordinate(dc);

            #endregion

            if (OnCreateCadLayer != null)
                OnCreateCadLayer(mode, EventArgs.Empty);        // OnCreateCadLayerイベント投げ→CadControlListのCreateCadLayerへ
        }

        /// <summary>
        /// 水平線形以下の道路関連の点
        /// </summary>
        /// <param name="dc"></param>
        public void InitialRoadCoordinate(BaseDataCenter dc)
        {
            GetListMidFromDB(dc);

            GetListEMFromDB(dc);

            GetListIPFromDB(dc);

            GetListGMFromDB(dc);
        }

        #region DBからList作成

        /// <summary>
        /// Keeps calculated points, removing invisible ones first and then any flagged as control
        /// point or bench mark. For example, a point whose PointType has both CalculatedPoint and
        /// ControlPoint set drops out of ListCC.
        /// </summary>
        private void GetListCCFromDB(BaseDataCenter dc)
        {
            #region コントロールポイント初期化

            // Clearing the old instance matters only to code that still holds it, because the
            // search result replaces ListCC right after.
            if (ListCC == null)
                ListCC = new List<DbCoordinate>();
            else
            {
                ListCC.Clear();
            }

            #endregion

            #region 対象DBコントロールポイント取得

            ListCC = DbCoordinate.SearchDbByType(dc.DBConnection, PointTypeT.CalculatedPoint);

            // SearchDbByType may return null, and an empty list spares the filters and later
            // callers from null checks.
            if (ListCC == null)
                ListCC = new List<DbCoordinate>();
            #endregion

            #region 不可視データの除去
            RemoveInvisibleDataFromGlobalList(ListCC);
            #endregion

            #region コントロールポイント除去
            RemoveControlDataFromGlobalList(ListCC);
            #endregion

        }

        private void RemoveInvisibleDataFromGlobalList(List<DbCoordinate> list)
        {
            // Walks from the end so that RemoveAt does not shift items not yet visited. A forward
            // loop would skip the element after each removal. For example, with invisible items at
            // indices 1 and 2, removing index 2 first leaves index 1 where it was.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if ((list[i].PointType & PointTypeT.InvisiblePoint) > 0)
                {
                    list.RemoveAt(i);
                }
            }
        }

        private void RemoveControlDataFromGlobalList(List<DbCoordinate> list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Removes a point if either flag bit is set. Any other flags in PointType do not
                // affect the result.
                if ((list[i].PointType & (PointTypeT.ControlPoint | PointTypeT.BenchMarkPoint)) > 0)
                {
                    list.RemoveAt(i);
                }
            }
        }


        private void GetListSSFromDB(BaseDataCenter dc)
        {
            #region スタック初期化

            if (ListSS == null)
                ListSS = new List<DbCoordinate>();
            else
                ListSS.Clear();
            #endregion

            #region 対象DBコントロールポイント取得

            ListSS = DbCoordinate.SearchDbByType(dc.DBConnection, (PointTypeT.MeasurePoint | PointTypeT.StakeoutPoint));

            if (ListSS == null)
                ListSS = new List<DbCoordinate>();
            #endregion

            #region 不可視データの除去
            // The order of the two filters does not change the result, since both only remove, and
            // a point removed by either one is gone.
            RemoveInvisibleDataFromGlobalList(ListSS);
            #endregion

            #region コントロールポイント除去
            RemoveControlDataFromGlobalList(ListSS);
            #endregion

        }

        /// <summary>
        /// Runs the same query as GetListSSFromDB but keeps only the invisible points. This
        /// includes any point flagged as control point or bench mark, since no control filter runs
        /// here.
        /// </summary>
        private void GetListUVSSFromDB(BaseDataCenter dc)
        {
            #region 不要点初期化

            if (ListUVSS == null)
                ListUVSS = new List<DbCoordinate>();
            else
            {
                ListUVSS.Clear();
            }

            #endregion

            #region 対象DBコントロールポイント取得

            ListUVSS = DbCoordinate.SearchDbByType(dc.DBConnection, (PointTypeT.MeasurePoint | PointTypeT.StakeoutPoint));

            if (ListUVSS == null)
                ListUVSS = new List<DbCoordinate>();
            #endregion

            #region 表示データのみなら除去

            RemoveVisibleDataFromGlobalList(ListUVSS);

            #endregion
        }

        private void RemoveVisibleDataFromGlobalList(List<DbCoordinate> list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Keeps a point only when its InvisiblePoint bit is set. A measure point flagged
                // invisible stays, and a plain measure point is removed.
                if ((list[i].PointType & PointTypeT.InvisiblePoint) == 0)
                {
                    list.RemoveAt(i);
                }
            }
        }

        private void GetListXSecFromDB(BaseDataCenter dc)
        {
            #region 断面コントロールポイント初期化

            if (ListXSec == null)
                ListXSec = new List<DbCoordinate>();
            else
            {
                ListXSec.Clear();
            }

            #endregion

            #region 対象DBコントロールポイント取得

            // Cross-section points are chosen by the function that recorded them, not by
            // PointType, and neither list is filtered for visibility.
            ListXSec = DbCoordinate.SearchDbByRecordedFunction(dc.DBConnection, RecordedFunction.XSecCoordMeasure);

            if (ListXSec == null)
                ListXSec = new List<DbCoordinate>();
            #endregion

            if (ListXSecRoad == null)
                ListXSecRoad = new List<DbCoordinate>();
            else
            {
                ListXSecRoad.Clear();
            }

            ListXSecRoad = DbCoordinate.SearchDbByRecordedFunction(dc.DBConnection, RecordedFunction.XRadialMeasure);

            if (ListXSecRoad == null)
                ListXSecRoad = new List<DbCoordinate>();
        }

        private void GetListUDFFromDB(BaseDataCenter dc)
        {
            #region 不定コントロールポイント初期化

            if (ListUDF == null)
                ListUDF = new List<DbCoordinate>();
            else
            {
                ListUDF.Clear();
            }

            #endregion

            #region 不定コントロールポイント取得

            // No control-point filter runs here, so Undefined points keep any control or
            // bench-mark flags they carry.
            ListUDF = DbCoordinate.SearchDbByType(dc.DBConnection, PointTypeT.Undefined);

            if (ListUDF == null)
                ListUDF = new List<DbCoordinate>();
            #endregion

            #region 不可視データの除去
            RemoveInvisibleDataFromGlobalList(ListUDF);
            #endregion
        }

        private void GetListCPFromDB(BaseDataCenter dc)
        {
            #region コントロールポイント初期化

            if (ListCP == null)
                ListCP = new List<DbControlPoint>();
            else
            {
                ListCP.Clear();
            }

            #endregion

            #region 対象DBコントロールポイント取得

            ListCP = DbControlPoint.GetControlPointListFromDB(dc.DBConnection);
            if (ListCP == null)
                ListCP = new List<DbControlPoint>();

            #endregion

            #region 不可視データを取り除く

            // Uses the same backward removal as RemoveInvisibleDataFromGlobalList, written inline
            // because that helper takes only DbCoordinate lists.
            for (int i = ListCP.Count - 1; i >= 0; i--)
            {
                if ((ListCP[i].PointType & PointTypeT.InvisiblePoint) > 0)
                {
                    ListCP.RemoveAt(i);
                }
            }

            #endregion
        }

        private void GetListBMFromDB(BaseDataCenter dc)
        {
            #region BM初期化

            if (ListBM == null)
                ListBM = new List<DbBenchMark>();
            else
            {
                ListBM.Clear();
            }

            #endregion

            #region 対象BM取得

            ListBM = DbBenchMark.GetBenchMarkListFromDB(dc.DBConnection);
            if (ListBM == null)
                ListBM = new List<DbBenchMark>();

            #endregion

            #region 不可視データを取り除く

            // As with ListCP, invisible bench marks are removed by walking from the end backwards.
            for (int i = ListBM.Count - 1; i >= 0; i--)
            {
                if ((ListBM[i].PointType & PointTypeT.InvisiblePoint) > 0)
                {
                    ListBM.RemoveAt(i);
                }
            }

            #endregion
        }

        public void GetListMidFromDB(BaseDataCenter dc)
        {
            #region 中間点初期化

            if (ListMid == null)
                ListMid = new List<DbIntermediatePnt>();
            else
            {
                ListMid.Clear();
            }

            #endregion

            #region 対象DBセンターライン取得

            // Without a current alignment the list stays empty after the clear above.
            // dc.Horizontal itself must not be null, since it is read here.
            if (dc.Horizontal.HorizontalID != (int)DbItemID.NotFound)
            {
                ListMid = DbIntermediatePnt.GetIntermediatePntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                if (ListMid == null)
                    ListMid = new List<DbIntermediatePnt>();


                #region 不可視データを取り除く

                for (int i = ListMid.Count - 1; i >= 0; i--)
                {
                    if ((ListMid[i].PointType & PointTypeT.InvisiblePoint) > 0)
                    {
                        ListMid.RemoveAt(i);
                    }
                }
                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Loads the element points of the current alignment, removes invisible ones, fills in each
        /// point's cumulative distance and sorts by it. ListEM therefore ends up in order along the
        /// alignment.
        /// </summary>
        public void GetListEMFromDB(BaseDataCenter dc)
        {
            #region EM初期化

            if (ListEM == null)
                ListEM = new List<DbElementPnt>();
            else
            {
                ListEM.Clear();
            }

            #endregion

            #region 対象DB要素点取得

            if (dc.Horizontal.HorizontalID != (int)DbItemID.NotFound)
            {
                ListEM = DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                if (ListEM == null)
                    ListEM = new List<DbElementPnt>();


                #region 不可視データを取り除く

                for (int i = ListEM.Count - 1; i >= 0; i--)
                {
                    if ((ListEM[i].PointType & PointTypeT.InvisiblePoint) > 0)
                    {
                        ListEM.RemoveAt(i);
                    }
                }
                #endregion

                // Runs only when an alignment exists and only after filtering, so distances are
                // computed just for the visible points kept in ListEM.
                CalcListEM_CumulativeDist(dc);
            }

            #endregion
        }

        private void CalcListEM_CumulativeDist(BaseDataCenter dc)
        {
            // The search reads fresh, unfiltered element and geometry lists from the database
            // instead of using ListEM or ListGM. Invisible element points therefore still shape
            // the alignment, and the result does not depend on whether GetListGMFromDB has run.
            List<DbElementPnt> listEM = DbElementPnt.GetElementPntListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
            List<DbGmElement> listGM = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
            Distance startDist = dc.Horizontal.CumulativeDist;
            //終点は始点＋水平線形全長＋0.01m
            Distance endDist = startDist + dc.Horizontal.Length + (Distance)0.01;
            for (int i = 0; i < ListEM.Count; i++)
            {
                RoadPositionInfo info = RoadCalculator.SearchPoint(ListEM[i].CoordValue,
                    startDist, endDist, listEM, listGM, true);
                // When a point cannot be placed on the alignment, its existing _CumulativeDist is
                // kept.
                if (info != null)
                {
                    ListEM[i]._CumulativeDist = info.CumulativeDist;
                }
            }

            // Sorts in place by cumulative distance, so a point that could not be placed sorts by
            // whatever value it already held.
            ListEM.Sort(DbElementPnt.CompareByCumulativeDist);
        }

        public void GetListIPFromDB(BaseDataCenter dc)
        {
            #region IP初期化

            if (ListIP == null)
                ListIP = new List<DbPI>();
            else
            {
                ListIP.Clear();
            }

            #endregion

            #region 対象DBPI取得

            // Uses the same alignment check and invisible-point removal as the intermediate and
            // element points.
            if (dc.Horizontal.HorizontalID != (int)DbItemID.NotFound)
            {
                ListIP = DbPI.GetPIListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                if (ListIP == null)
                    ListIP = new List<DbPI>();
                #region 不可視データを取り除く

                for (int i = ListIP.Count - 1; i >= 0; i--)
                {
                    if ((ListIP[i].PointType & PointTypeT.InvisiblePoint) > 0)
                    {
                        ListIP.RemoveAt(i);
                    }
                }
                #endregion
            }

            #endregion
        }

        public void GetListGMFromDB(BaseDataCenter dc)
        {
            #region GM初期化

            if (ListGM == null)
                ListGM = new List<DbGmElement>();
            else
            {
                ListGM.Clear();
            }

            #endregion

            #region 対象DBGM取得

            // Loads geometry elements for the current alignment only and does not filter them by
            // visibility.
            if (dc.Horizontal.HorizontalID != (int)DbItemID.NotFound)
            {
                ListGM = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                if (ListGM == null)
                    ListGM = new List<DbGmElement>();
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
