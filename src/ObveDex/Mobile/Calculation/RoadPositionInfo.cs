/*
 * Holds one position relative to a road: cumulative distance along the baseline, offset from the
 * centre line, the centre and offset coordinates, and two direction angles. Either every field
 * starts as an empty sentinel, or the five-value constructor fills all of them except
 * TangentPureAngle, which stays empty until it is set. Both angles pass through
 * Angle.Normalization on each constructor or setter write, so readers get them already normalized.
 * The distance and coordinate properties store whatever is assigned, unchanged.
 */
using Mobile = ObveDex.Mobile;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// 道路内の位置情報を格納する構造体
    /// 基準線終点からの累距、オフセット距離、中心杭の座標、オフセット位置の座標、方向角を含みます。
    /// </summary>
    public class RoadPositionInfo
    {
        /// <summary>
        /// Backing fields, filled by both constructors and otherwise written only through the
        /// property setters.
        /// </summary>
        private Mobile.Common.Distance cumulativeDistField;
        private Mobile.Common.Distance offsetDistField;
        private Mobile.Common.Coordinate centerCoordField;
        private Mobile.Common.Coordinate offsetCoordField;
        private Mobile.Common.Angle tangentLineAngleField;
        private Mobile.Common.Angle tangentPureAngleField;

        /// <summary>
        /// 道路内の位置情報を格納するクラスのデフォルトコンストラクタ
        /// </summary>
        public RoadPositionInfo()
        {
            // Distances start as DataEmpty, so an unfilled position can be told apart from a real
            // zero distance.
            this.cumulativeDistField = Mobile.Common.Distance.DataEmpty;
            this.offsetDistField = Mobile.Common.Distance.DataEmpty;
            // Each coordinate is built with DataEmpty in all three components rather than being
            // left at a default value.
            this.centerCoordField = new Mobile.Common.Coordinate(Mobile.Common.Distance.DataEmpty,
                Mobile.Common.Distance.DataEmpty, Mobile.Common.Distance.DataEmpty);
            this.offsetCoordField = new Mobile.Common.Coordinate(Mobile.Common.Distance.DataEmpty,
                Mobile.Common.Distance.DataEmpty, Mobile.Common.Distance.DataEmpty);
            // Empty angles are new Angle instances holding Angle.DataEmpty, and they skip the
            // normalization that the setters apply.
            this.tangentLineAngleField = new Mobile.Common.Angle(Mobile.Common.Angle.DataEmpty);
            this.tangentPureAngleField = new Mobile.Common.Angle(Mobile.Common.Angle.DataEmpty);
        }

        /// <summary>
        /// 道路内の位置情報を格納するクラスのコンストラクタ
        /// </summary>
        /// <param name="cumulativeDist">基準線の累距</param>
        /// <param name="offsetDist">中心線からのオフセット距離</param>
        /// <param name="centerCoord">中心線上の座標</param>
        /// <param name="offsetCoord">オフセットした位置の座標</param>
        /// <param name="directionAngle">視線(y軸)方向と方向杭終点から視点の方向角の和</param>
        public RoadPositionInfo(Mobile.Common.Distance cumulativeDist, Mobile.Common.Distance offsetDist, Mobile.Common.Coordinate centerCoord, Mobile.Common.Coordinate offsetCoord, Mobile.Common.Angle directionAngle)
        {
            this.cumulativeDistField = cumulativeDist;
            this.offsetDistField = offsetDist;
            this.centerCoordField = centerCoord;
            this.offsetCoordField = offsetCoord;
            // The direction is normalized here just as the TangentLineAngle setter does, so both
            // ways in store the same form.
            this.tangentLineAngleField = Mobile.Common.Angle.Normalization(directionAngle);
            // This constructor takes no pure-direction input, so that angle stays empty until
            // TangentPureAngle is assigned.
            this.tangentPureAngleField = new Mobile.Common.Angle(Mobile.Common.Angle.DataEmpty);
        }

        /// <summary>
        /// 基準線終点からの累距
        /// </summary>
        public Mobile.Common.Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set { cumulativeDistField = value; }
        }

        /// <summary>
        /// 中心線からのオフセット距離
        /// </summary>
        public Mobile.Common.Distance OffsetDist
        {
            get { return offsetDistField; }
            set { offsetDistField = value; }
        }

        /// <summary>
        /// 中心線上の座標
        /// </summary>
        public Mobile.Common.Coordinate CenterCoord
        {
            get { return centerCoordField; }
            set { centerCoordField = value; }
        }

        /// <summary>
        /// オフセットした位置の座標
        /// </summary>
        public Mobile.Common.Coordinate OffsetCoord
        {
            get { return offsetCoordField; }
            set { offsetCoordField = value; }
        }

        /// <summary>
        /// 視線(y軸)方向と方向杭終点から視点の方向角の和
        /// </summary>
        public Mobile.Common.Angle TangentLineAngle
        {
            get { return tangentLineAngleField; }
            // Normalizing on every write means callers can assign raw sums of directions and the
            // getter needs no further work.
            set { tangentLineAngleField = Mobile.Common.Angle.Normalization(value); }
        }

        /// <summary>
        /// 直線方向と方向杭終点から視点の方向角の和
        /// </summary>
        public Mobile.Common.Angle TangentPureAngle
        {
            get { return tangentPureAngleField; }
            // Same normalization as TangentLineAngle, so both angles are kept in one form.
            set { tangentPureAngleField = Mobile.Common.Angle.Normalization(value); }
        }
    }
}
