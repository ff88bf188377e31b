/*
 * Wraps a RoadPositionInfo (cumulative distance along the road, offset from the centre line,
 * centre and offset coordinates, and angle) and builds display names for road points. A name
 * starts with a station number that NumberPoint calculates from the cumulative distance, using the
 * data center's horizontal alignment and break list, and formats with a prefix from RoadInfoPrmIO.
 * When the offset is non-zero, a left or right label and the absolute offset are appended. The
 * class also derives heights for offset points from the centre height and a slope given in
 * percent. The internal property setters write straight into the wrapped RoadPositionInfo.
 */
using System;

using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路の位置情報
    /// </summary>
    public class RoadPosition
    {
        #region フィールド

        RoadPositionInfo m_RoadPosInfo;
        string m_name;
        string m_offsetName;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoadPosition()
        {
            // Name and OffsetPtName stay null until SetName is called.
            m_RoadPosInfo = new RoadPositionInfo();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cumulativeDist"></param>
        /// <param name="offsetDist"></param>
        /// <param name="centerCoord"></param>
        /// <param name="offsetCoord"></param>
        /// <param name="directionAngle"></param>
        internal RoadPosition(Distance cumulativeDist, Distance offsetDist, Coordinate centerCoord, Coordinate offsetCoord, Angle directionAngle)
        {
            // This constructor does not build names, so Name and OffsetPtName stay null until
            // SetName runs.
            m_RoadPosInfo = new RoadPositionInfo(cumulativeDist, offsetDist, centerCoord, offsetCoord, directionAngle);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="roadPos"></param>
        /// <param name="dc"></param>
        internal RoadPosition(RoadPositionInfo roadPos, BaseDataCenter dc)
        {
            m_RoadPosInfo = roadPos;
            // Names are built once here; later changes to the distance properties do not refresh
            // them.
            SetName(dc);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 道路の累加距離
        /// </summary>
        public Distance CumulativeDist { 
            get { return m_RoadPosInfo.CumulativeDist; }
            internal set { m_RoadPosInfo.CumulativeDist = value; }
        }
 
        /// <summary>
        /// オフセット量
        /// </summary>
        public Distance OffsetDist
        {
            get { return m_RoadPosInfo.OffsetDist; }
            internal set { m_RoadPosInfo.OffsetDist = value; }
        }
 
        /// <summary>
        /// 中心線上の座標
        /// </summary>
        public Coordinate CenterCoord
        {
            get { return m_RoadPosInfo.CenterCoord; } 
            internal set { m_RoadPosInfo.CenterCoord = value; }
        }

        /// <summary>
        /// オフセット位置の座標
        /// </summary>
        public Coordinate OffsetCoord
        {
            get { return m_RoadPosInfo.OffsetCoord; }
            internal set { m_RoadPosInfo.OffsetCoord = value; }
        }

        /// <summary>
        /// 垂線の角度
        /// </summary>
        public Angle TangentLineAngle
        {
            get { return m_RoadPosInfo.TangentLineAngle; }
            internal set { m_RoadPosInfo.TangentLineAngle = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            internal set { m_name = value; }
        }

        /// <summary>
        /// オフセット点名称
        /// </summary>
        public string OffsetPtName
        {
            get { return m_offsetName; }
            internal set { m_offsetName = value; }
        }

        #endregion

        #region 内部使用メソッド

        /// <summary>
        /// 中心座標とオフセット座標を入れ替える
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="offset"></param>
        public void ReplaceCenter(Coordinate coord, Distance offset)
        {
            // Only the centre coordinate and the offset distance change; OffsetCoord and the
            // stored names keep their old values.
            m_RoadPosInfo.CenterCoord = coord;
            m_RoadPosInfo.OffsetDist = offset;
        }

        /// <summary>
        /// 位置情報を取得する
        /// </summary>
        /// <returns></returns>
        public RoadPositionInfo GetRoadPositionInfo()
        {
            return m_RoadPosInfo;
        }

        #endregion

        #region 名称作成

        /// <summary>
        /// 道路累加距離を杭名称付で文字列変換
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="cumulativeDist">道路累加距離</param>
        /// <returns>杭名称付累加距離</returns>
        public static string GetRoadPositionToString(BaseDataCenter dc, Distance cumulativeDist)
        {
            var JobNo = dc.JobInfo;
            string str;
            string prefix;

            NumberPoint numberPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);
            // The station number is computed from the cumulative distance before it is formatted
            // with the prefix below.
            numberPoint.CalcStationNo(cumulativeDist);

            // 接頭文字の取得
            prefix = RoadInfoPrmIO.GetPrefix(dc);

            str = numberPoint.ToString(prefix);

            return str;

        }

        /// <summary>
        /// 道路座標を文字列変換(Centerを使用しない場合)
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="cumulativeDist">道路累加距離</param>
        /// <param name="offsetDist">オフセット量</param>
        /// <returns>杭名称付オフセット位置</returns>
        public static string GetRoadPositionToString(BaseDataCenter dc, 
                                                 Distance cumulativeDist, 
                                                 Distance offsetDist)
        {
            string str;
            string strOffset;

            str = GetRoadPositionToString(dc, cumulativeDist);

            strOffset = string.Empty;
            // The sign of the offset chooses the side. For example, 2.5 gives the Right label plus
            // 2.5 formatted, and -1.5 gives the Left label plus 1.5 formatted. A zero offset adds
            // no suffix.
            if (0 < (double)offsetDist)
            {
                strOffset = AppResources.RoadPoint_Right + AppResources.ToString(offsetDist);
            }
            if (0 > (double)offsetDist)
            {
                strOffset = AppResources.RoadPoint_Left + AppResources.ToString(offsetDist * -1);
            }

            return str + strOffset;
        }

        /// <summary>
        /// Z計算
        /// </summary>
        /// <param name="centerZ"></param>
        /// <param name="width"></param>
        /// <param name="slopeRate"></param>
        /// <returns></returns>
        public static Distance CalcZ(Distance centerZ, Distance width, double slopeRate)
        {

            if (centerZ.HasValue && width.HasValue) {
                // For example, centre Z 10.0, width 5.0 and a slope of 2 percent give 10.0 + 5.0 ×
                // 2 / 100 = 10.1.
                return centerZ + width * slopeRate / 100;
            }
            // If either the centre height or the width has no value, the centre height is returned
            // unchanged.
            return centerZ;
        }

        /// <summary>
        /// 路上位置情報のOffsetCoordinateのZの計算して上書き
        /// </summary>
        /// <param name="slopeRate"></param>
        public void SetOffsetCoordinateZ(double slopeRate)
        {
            // z stays DataEmpty when the centre has no height, and the offset coordinate is then
            // rebuilt with that empty height.
            Distance z = Distance.DataEmpty;
            if (this.m_RoadPosInfo.CenterCoord.Z.HasValue)
            {
                Distance sa;
                sa = Distance.DataEmpty;
                // The absolute offset is used, so left and right points at the same distance get
                // the same height change. For example, an offset of -3.0 with a slope of 2 percent
                // adds 0.06 to the centre Z.
                sa = (Distance)(Math.Abs((double)m_RoadPosInfo.OffsetDist) * slopeRate / 100);
                z =  m_RoadPosInfo.CenterCoord.Z + sa;
            }
            // The offset coordinate is rebuilt with its N and E unchanged; only Z is replaced.
            this.m_RoadPosInfo.OffsetCoord = new Coordinate((double)this.m_RoadPosInfo.OffsetCoord.N, (double)this.m_RoadPosInfo.OffsetCoord.E, (double)z);
        }

        /// <summary>
        /// 路上位置情報のOffsetCoordinateの設定
        /// </summary>
        /// <param name="coord"></param>
        public void SetOffsetCoordinate(Coordinate coord)
        {
            this.m_RoadPosInfo.OffsetCoord = coord;
        }

        /// <summary>
        /// 作成名称を内部変数に保管する
        /// </summary>
        /// <param name="dc"></param>
        internal void SetName(BaseDataCenter dc)
        {
            string strOffset;

            // Name holds the station text only; OffsetPtName adds the side label and the offset,
            // following the same sign rules as the three-argument GetRoadPositionToString.
            m_name = GetRoadPositionToString(dc, this.CumulativeDist);

            strOffset = string.Empty;
            if (0 > (double)this.OffsetDist)
            {
                strOffset = AppResources.RoadPoint_Left + AppResources.ToString(this.OffsetDist * -1);
            }
            if (0 < (double)this.OffsetDist)
            {
                strOffset = AppResources.RoadPoint_Right + AppResources.ToString(this.OffsetDist);
            }

            m_offsetName = m_name + strOffset;
        }

        /// <summary>
        /// 杭点名称生成
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="offsetDist"></param>
        /// <param name="addUnit"></param>
        /// <returns></returns>
        public static string GetOffsetPointName(BaseDataCenter dc, Distance cumulativeDist, Distance offsetDist, bool addUnit)
        {

            // A null data center or an empty cumulative distance gives an empty name, not an
            // exception.
            if (dc == null || cumulativeDist == Distance.DataEmpty)
            {
                return string.Empty;
            }

            string retName;
            string offsetName;

            //名称作成
            retName = GetRoadPositionToString(dc, cumulativeDist);

            offsetName = string.Empty;
            // An empty or zero offset adds no suffix. Otherwise the sign picks Right or Left, and
            // the magnitude is formatted with or without a unit according to addUnit; for example,
            // -2.0 gives the Left label plus 2.0.
            if (offsetDist != Distance.DataEmpty && (double)offsetDist != 0)
            {
                bool isRight = ((double)offsetDist > 0);
                offsetDist = (Distance)Math.Abs((double)offsetDist);
                offsetName = isRight ? AppResources.RoadPoint_Right : AppResources.RoadPoint_Left;
                offsetName += AppResources.ToString(offsetDist, addUnit);
            }

            return retName + offsetName;

        }


        #endregion
    }
}
