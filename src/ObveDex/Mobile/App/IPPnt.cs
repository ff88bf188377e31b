/*
 * Presents one intersection-point record (DbPI) of the horizontal alignment to the app layer. Most
 * properties read and write the record directly, and the point name is read through the record's
 * PointCtrl object. GetIPPntList builds one wrapper per record in the data center's
 * coordinate-control IP list, in that list's order. The wrappers share the records, so setting
 * IPType, Direction, A1, R, A2, IA or Distance changes the data held by the data center.
 */
using System.Collections.Generic;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class IPPnt
    {
        #region メンバ変数
        /// <summary>
        /// The wrapped record; every property reads from it or writes to it.
        /// </summary>
        private DbPI DbPIField;
        #endregion

        #region プロパティ
        internal int PI_ID
        {
            get
            {
                // Internal identifiers with no setters; they come only from the record.
                return DbPIField.PI_ID;
            }
        }

        internal int HorizontalID
        {
            get
            {
                return DbPIField.HorizontalID;
            }
        }

        /// <summary>
        /// 点名を取得する
        /// </summary>
        public string PointName
        {
            get
            {
                // Goes through PointCtrl, so the record's PointCtrl must be set before this
                // property is read.
                return DbPIField.PointCtrl.PointName;
            }
        }

        /// <summary>
        /// IP属性を取得または設定する
        /// </summary>
        public IPType IPType
        {
            get
            {
                return DbPIField.IPType;
            }
            set
            {
                DbPIField.IPType = value;
            }
        }

        /// <summary>
        /// 反時計回り・時計回りを取得または設定する
        /// </summary>
        public DirectionType? Direction
        {
            get
            {
                // Nullable, so a point can have no direction; the value passes through unchanged.
                return DbPIField.Direction;
            }
            set
            {
                DbPIField.Direction = value;
            }
        }

        /// <summary>
        /// A1を取得または設定する
        /// </summary>
        public double? A1
        {
            get
            {
                // A1 and A2 are separate nullable numbers, each passed through without checks.
                return DbPIField.A1;
            }
            set
            {
                DbPIField.A1 = value;
            }
        }

        /// <summary>
        /// ＲＬを取得または設定する
        /// </summary>
        public Distance R
        {
            get
            {
                return DbPIField.R;
            }
            set
            {
                DbPIField.R = value;
            }
        }

        /// <summary>
        /// A2を取得または設定する
        /// </summary>
        public double? A2
        {
            get
            {
                return DbPIField.A2;
            }
            set
            {
                DbPIField.A2 = value;
            }
        }

        /// <summary>
        /// IAを取得または設定する
        /// </summary>
        public Angle IA
        {
            get
            {
                return DbPIField.IA;
            }
            set
            {
                DbPIField.IA = value;
            }
        }

        /// <summary>
        /// Dを取得または設定する
        /// </summary>
        public Distance Distance
        {
            get
            {
                return DbPIField.Distance;
            }
            set
            {
                DbPIField.Distance = value;
            }
        }

        /// <summary>
        /// 平面座標を取得する
        /// </summary>
        public Coordinate CoordValue
        {
            get
            {
                // Read-only here; the coordinate comes from the record.
                return DbPIField.CoordValue;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IPPnt()
        {
            // Starts from a fresh, empty record.
            this.DbPIField = new DbPI();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DbPI">IPデータ</param>
        public IPPnt(DbPI DbPI)
        {
            // Public, unlike the record constructors in the other wrappers, and stores the record
            // by reference.
            this.DbPIField = DbPI;
        }
        #endregion

        #region 関数
        /// <summary>
        /// IPリストを取得する
        /// </summary>
        /// <param name="instance">データセンター</param>
        /// <returns>IPリスト</returns>
        public static List<IPPnt> GetIPPntList(BaseDataCenter instance)
        {
            List<IPPnt> IP = new List<IPPnt>();
            // Reads the data center's coordinate-control IP list with no null check, so that list
            // must exist before this call.
            foreach (DbPI DbPI in instance.CoordinateControlList.ListIP)
            {
                IPPnt IPObj = new IPPnt(DbPI);
                IP.Add(IPObj);
            }
            return IP;
        }
        #endregion
    }
}
