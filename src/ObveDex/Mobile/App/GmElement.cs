/*
 * Wraps a stored line-element row (DbGmElement) of a horizontal alignment and adds three links the
 * row holds only as IDs: its start and end points as SurveyCoordinate values, and its related IP
 * as an IPPnt. GetGmElementList builds the wrappers from the data center's ListGM. It resolves
 * point IDs against ListEM and the IP against ListIP, falling back to a database lookup when the
 * IP is not in the list. CompareByCumulativeDist orders elements by station, puts nulls first and
 * breaks ties by element ID. CenterLineInputData uses these elements, matched by PI_ID, to rebuild
 * IP radius and A values.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    public class GmElement
    {
        #region

        /// <summary>
        /// The row behind this wrapper. Properties with internal setters write into this object.
        /// </summary>
        private DbGmElement DbGmElementField;

        /// <summary>
        /// Resolved coordinates kept only in the wrapper and filled by GetGmElementList. They are
        /// not stored in the row.
        /// </summary>
        SurveyCoordinate m_startPnt;
        SurveyCoordinate m_endPnt;
        /// <summary>
        /// Built from the DbPI found for PI_ID, or null when no IP is found.
        /// </summary>
        IPPnt m_ipPnt; 

        #endregion

        /// <summary>
        /// 平面線形線型要素ID
        /// </summary>
        internal int GmElementID
        {
            get { return DbGmElementField.GmElementID; }
        }

        /// <summary>
        /// 横断中心線交点ID
        /// </summary>
        internal int HorizontalID
        {
            get { return DbGmElementField.HorizontalID; }
        }

        /// <summary>
        /// 線形要素名
        /// </summary>
        public string ElementName
        {
            get { return DbGmElementField.ElementName; }
            internal set { DbGmElementField.ElementName = value; }
        }

        /// <summary>
        /// 始点
        /// </summary>
        public SurveyCoordinate StartPnt
        {
            get { return m_startPnt; }
            internal set { m_startPnt = value; }
        }

        /// <summary>
        /// ListEMのインデックス
        /// </summary>
        internal int StartPntID
        { 
            // GetGmElementList matches this value against ElementPntID in ListEM, not against a
            // position in that list.
            get { return DbGmElementField.StartPntID; }
        }

        /// <summary>
        /// 終点
        /// </summary>
        public SurveyCoordinate EndPnt
        {
            get { return m_endPnt; }
            internal set { m_endPnt = value; }
        }

        /// <summary>
        /// ListEMのインデックス
        /// </summary>
        internal int EndPntID
        {
            get { return DbGmElementField.EndPntID; }
        }

        /// <summary>
        /// 累加距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return DbGmElementField.CumulativeDist; }
            internal set { DbGmElementField.CumulativeDist = value; }
        }

        /// <summary>
        /// 関連IPのID
        /// </summary>
        internal int? PI_ID
        {
            // Null means the element has no related IP, and GetGmElementList then skips the
            // database fallback.
            get { return DbGmElementField.PI_ID; }
        }

        /// <summary>
        /// 関連IP
        /// </summary>
        public IPPnt RefIP
        {
            get { return m_ipPnt; }
            internal set { m_ipPnt = value; }
        }

        /// <summary>
        /// 線型要素
        /// </summary>
        public LineElementType LineType
        {
            get { return DbGmElementField.LineType; }
            internal set { DbGmElementField.LineType = value; }
        }

        /// <summary>
        /// 線形名
        /// </summary>
        public string LineName
        {
            get { return DbGmElementField.LineName; }
            internal set { DbGmElementField.LineName = value; }
        }

        /// <summary>
        /// 方向
        /// </summary>
        public DirectionType? Direction
        {
            get { return DbGmElementField.Direction; }
            internal set { DbGmElementField.Direction = value; }
        }

        /// <summary>
        /// 始点半径
        /// </summary>
        public Distance R1
        {
            get { return DbGmElementField.R1; }
            internal set { DbGmElementField.R1 = value; }
        }

        /// <summary>
        /// 終点半径
        /// </summary>
        public Distance R2
        {
            get { return DbGmElementField.R2; }
        }

        /// <summary>
        /// Ａ値
        /// </summary>
        public double A
        {
            // A stored null comes back as 0, so callers cannot tell a missing A value from a zero
            // one. CenterLineInputData copies this into an IP's A1/A2, so a missing value becomes
            // 0 there.
            get {
                if (DbGmElementField.A.HasValue)
                {
                    return DbGmElementField.A.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// 距離
        /// </summary>
        public Distance Length
        {
            get { return DbGmElementField.Length; }
        }

        /// <summary>
        /// 距離
        /// </summary>
        public bool LengthExport
        {
            get { return DbGmElementField.LengthExport; }
        }

        /// <summary>
        /// 接線角
        /// </summary>
        public Angle TangentAngle
        {
            get { return DbGmElementField.TangentAngle; }
            internal set { DbGmElementField.TangentAngle = value; }
        }

        /// <summary>
        /// 接線角情報入力済み情報
        /// </summary>
        public bool TangentAngleInputed
        {
            get { return DbGmElementField.TangentAngleInputed; }
            internal set { DbGmElementField.TangentAngleInputed = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public GmElement()
        {
            // A new instance gets an empty row, so the setters have somewhere to write.
            DbGmElementField = new DbGmElement();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="DbGmElement"></param>
        internal GmElement(DbGmElement DbGmElement)
        {
            // メンバに格納する
            DbGmElementField = DbGmElement;
        }

        /// <summary>
        /// 線形要素一覧を取得する
        /// </summary>
        /// <param name="instance"></param>
        public static List<GmElement> GetGmElementList(BaseDataCenter instance)
        {
            // メンバの確保
            List<GmElement> gmList = new List<GmElement>();

            // DBから検索した列をMemberListに追加
            foreach (DbGmElement aDB in instance.CoordinateControlList.ListGM)
            {
                // 生成
                GmElement aGm = new GmElement(aDB);

                // The start point is found by comparing StartPntID with each ElementPntID in
                // ListEM. The end point below is found the same way with EndPntID.
                SurveyCoordinate startPnt = CoordinateControl.ConvertToSurveyCoordinate(instance.CoordinateControlList.ListEM.Find(elem => elem.ElementPntID == aGm.StartPntID));
                aGm.StartPnt = startPnt;

                SurveyCoordinate endPnt = CoordinateControl.ConvertToSurveyCoordinate(instance.CoordinateControlList.ListEM.Find(elem => elem.ElementPntID == aGm.EndPntID));
                aGm.EndPnt = endPnt;

                // The in-memory IP list is checked first. The database is queried only when
                // nothing there matches and PI_ID has a value.
                DbPI refIp = instance.CoordinateControlList.ListIP.Find(ip => ip.PI_ID == aGm.PI_ID);
                if (refIp == null)
                {
                    if (aGm.PI_ID.HasValue)
                    {
                        // Uses the data center's open connection to load the single IP row.
                        refIp = DbPI.SearchDB(instance.DBConnection, aGm.PI_ID.Value);
                    }
                }
                // A new IPPnt is created for each element, so two elements that refer to the same
                // IP get separate IPPnt objects.
                aGm.RefIP = (refIp == null) ? null : new IPPnt(refIp);

                // 追加
                gmList.Add(aGm);
            }

            // The list is returned in ListGM order, not sorted. Callers sort with
            // CompareByCumulativeDist when they need station order.
            return gmList;
        }

        /// <summary>
        /// 累加距離で比較する
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static int CompareByCumulativeDist(GmElement lhs, GmElement rhs)
        {
            // Nulls sort before any element, and two nulls compare equal.
            if (lhs == null)
            {
                if (rhs != null)
                {
                    return -1;
                }
                return 0;
            }
            else if (rhs == null)
            {
                return 1;
            }

            // Elements are ordered by station first, using the Distance comparison operators.
            if (lhs.CumulativeDist < rhs.CumulativeDist)
            {
                return -1;
            }
            else if (lhs.CumulativeDist > rhs.CumulativeDist)
            {
                return 1;
            }
            else if (lhs.GmElementID < rhs.GmElementID)
            {
                return -1;
            }
            else if (lhs.GmElementID > rhs.GmElementID)
            {
                return 1;
            }
            return 0;
        }
    }
}
