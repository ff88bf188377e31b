/*
 * Wraps one cross-section shape point record (DbComposedPnt) for the app layer and adds a
 * coordinate, a code string and a measurement-screen flag that live only on this object. Most
 * properties read and write the wrapped record directly, so two ComposedPoint objects built on the
 * same record see each other's changes. The copy constructors and the CopyComposedPoint overloads
 * instead hold whatever DbComposedPnt.Copy returns, not the source's record reference.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断形状データ点レコードクラスです。
    /// </summary>
    public class ComposedPoint
    {
        #region メンバ変数
        /// <summary>
        /// Held only on this object; no constructor or property writes it into the record.
        /// </summary>
        private Coordinate m_coord;                             // 座標値
        /// <summary>
        /// Taken from the record's CPCode at construction and kept separately afterwards; setting
        /// Code does not change CPCode.
        /// </summary>
        private string m_code;                                  // コード名
        /// <summary>
        /// Not part of the record; every constructor that does not copy from another ComposedPoint
        /// starts it as false.
        /// </summary>
        private bool m_measureFormCtrl;                         // 横断図測定画面制御フラグ
        private DbComposedPnt m_composedPnt;                    // 横断図形状データDBレコード
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// 引数なしコンストラクタです。
        /// </summary>
        public ComposedPoint()
        {
            // This form gets its own new record and an empty coordinate; m_code stays null because
            // it is not read from the new record.
            m_composedPnt = new DbComposedPnt();
            m_coord.N = m_coord.E = m_coord.Z = Distance.DataEmpty;
            m_measureFormCtrl = false;
        }
        
        /// <summary>
        /// DB情報からのコンストラクタです。
        /// </summary>
        /// <param name="composedPoint">DB情報</param>
        public ComposedPoint(DbComposedPnt composedPoint)
        {
            // A null argument is replaced by a fresh record, so the CPCode read below and every
            // property getter have a record to read from.
            if (composedPoint == null)
            {
                m_composedPnt = new DbComposedPnt();
            }
            else
            {
                m_composedPnt = composedPoint;
            }
            m_code = m_composedPnt.CPCode;
            m_coord.N = m_coord.E = m_coord.Z = Distance.DataEmpty;
            m_measureFormCtrl = false;
        }

        /// <summary>
        /// UI用のコンストラクタです。
        /// </summary>
        /// <param name="composedPoint">DB情報</param>
        /// <param name="coord">座標情報</param>
        public ComposedPoint(DbComposedPnt composedPoint, Coordinate coord)
        {
            // Keeps the caller's record by reference, so edits made through this point's
            // properties reach that same record.
            m_composedPnt = composedPoint;
            m_code = composedPoint.CPCode;
            m_coord = coord;
            m_measureFormCtrl = false;
        }
        
        /// <summary>
        /// UI用のコピーコンストラクタです。
        /// </summary>
        /// <param name="composedPoint">横断形状データ</param>
        public ComposedPoint(ComposedPoint composedPoint)
        {
            // Only the record goes through DbComposedPnt.Copy; the code string is shared, and the
            // coordinate is rebuilt from its N, E and Z values cast to double.
            m_composedPnt = CopyDbComposedPoint(composedPoint.m_composedPnt);
            m_code = composedPoint.m_code;
            m_coord = new Coordinate((double)composedPoint.m_coord.N, (double)composedPoint.m_coord.E, (double)composedPoint.m_coord.Z);
            m_measureFormCtrl = composedPoint.m_measureFormCtrl;
        }

        /// <summary>
        /// UI用のコピーコンストラクタ(座標値指定付き)です。
        /// </summary>
        /// <param name="composedPoint">横断形状データ</param>
        /// <param name="coord">座標情報</param>
        public ComposedPoint(ComposedPoint composedPoint, Coordinate coord)
        {
            m_composedPnt = CopyDbComposedPoint(composedPoint.m_composedPnt);
            m_code = composedPoint.m_code;
            // The position comes from the coord argument, not from the source point; everything
            // else matches the single-argument copy constructor.
            m_coord = new Coordinate((double)coord.N, (double)coord.E, (double)coord.Z);
            m_measureFormCtrl = composedPoint.m_measureFormCtrl;
        }

        /// <summary>
        /// 横断形状データのコピー(メソッド版)です。
        /// </summary>
        /// <param name="composedPoint">横断形状データ</param>
        /// <returns>コピーした横断形状データ</returns>
        public static ComposedPoint CopyComposedPoint(DbComposedPnt composedPoint)
        {
            // Goes through the DB constructor, so the result's Code is the copied record's CPCode,
            // its coordinate is empty and MeasuredFormCtrl is false.
            return new ComposedPoint(ComposedPoint.CopyDbComposedPoint(composedPoint));
        }

        /// <summary>
        /// 横断形状データのディープコピーです。
        /// </summary>
        /// <param name="composedPoint">横断形状データ</param>
        /// <returns>コピーした横断形状データ</returns>
        public static DbComposedPnt CopyDbComposedPoint(DbComposedPnt composedPoint)
        {
            return DbComposedPnt.Copy(composedPoint);
        }

        /// <summary>
        /// 横断形状データのディープコピーです。
        /// </summary>
        /// <param name="composedPoint">横断形状データ</param>
        /// <returns>コピーした横断形状データ</returns>
        public static ComposedPoint CopyComposedPoint(ComposedPoint composedPoint)
        {
            // The parameterless constructor runs first, and the initializer then replaces its
            // fresh record, which gives the same fields as the copy constructor.
            ComposedPoint newPnt =
                new ComposedPoint()
                {
                    m_composedPnt = ComposedPoint.CopyDbComposedPoint(composedPoint.m_composedPnt),
                    m_code = composedPoint.m_code,
                    m_coord = new Coordinate((double)composedPoint.Coordinate.N, (double)composedPoint.Coordinate.E, (double)composedPoint.Coordinate.Z),
                    m_measureFormCtrl = composedPoint.m_measureFormCtrl
                };
            return newPnt;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 横断形状データレコードのデータベースオブジェクトです。
        /// </summary>
        public DbComposedPnt ComposedPnt
        {
            get { return m_composedPnt; }
        }
        /// <summary>
        /// 座標値です。
        /// </summary>
        public Coordinate Coordinate
        {
            get { return m_coord; }
            set { m_coord = value; }
        }
        /// <summary>
        /// コード名です。
        /// </summary>
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        /// <summary>
        /// 斜面種別
        /// </summary>
        public SlopeType SlopeType
        {
            get { return m_composedPnt.SlopeType; }
            set { m_composedPnt.SlopeType = value; }
        }
        /// <summary>
        /// 左右区分
        /// </summary>
        public LocationType LocationType
        {
            get { return m_composedPnt.LocationType; }
            set { m_composedPnt.LocationType = value; }
        }
        /// <summary>
        /// 線番号
        /// </summary>
        public int LocationNumber
        {
            get
            {
                return m_composedPnt.LocationNumber;
            }
        }
        /// <summary>
        /// 構造物座標種別
        /// </summary>
        public ComponentType? ComponentType
        {
            get { return m_composedPnt.ComponentType; }
            // Only code in the same assembly can change the component type; outside callers can
            // only read it.
            internal set { m_composedPnt.ComponentType = value; }
        }

        /// <summary>
        /// CL/小口からの横距離
        /// </summary>
        public Distance CLLength
        {
            // Maps to the record's CLOffset, which XSectionLineInfo and XSectionLineElement read
            // as the point's horizontal position.
            get { return m_composedPnt.CLOffset; }
            set { m_composedPnt.CLOffset = value; }
        }
        /// <summary>
        /// 高さ
        /// </summary>
        public Distance Height
        {
            // Maps to the record's H; the line-calculation classes treat it as a signed height and
            // subtract the base point's value from the end point's.
            get { return m_composedPnt.H; }
            set { m_composedPnt.H = value; }
        }

        /// <summary>
        /// 法線点フラグ
        /// </summary>
        public bool Series
        {
            get { return m_composedPnt.SeriesPnt; }
        }
        /// <summary>
        /// 変移点の判断フラグ
        /// </summary>
        public bool? Existence
        {
            get { return m_composedPnt.Existence; }
            set { m_composedPnt.Existence = value; }
        }

        /// <summary>
        /// 横断図測定画面制御フラグ
        /// </summary>
        public bool MeasuredFormCtrl
        {
            get { return m_measureFormCtrl; }
            set { m_measureFormCtrl = value; }
        }

        /// <summary>
        /// 制御点フラグ
        /// </summary>
        public bool Control
        {
            get 
            {
                // null の場合は falseに
                if (m_composedPnt.Controled.HasValue)
                {
                    return m_composedPnt.Controled.Value;
                }
                return false;
            }
            // The setter always stores a definite true or false, so after any write the getter no
            // longer uses the null fallback.
            set { m_composedPnt.Controled = value; }
        }

        /// <summary>
        /// 横断形状データポイントID
        /// </summary>
        public int ComposedPntID
        {
            get { return m_composedPnt.ComposedPntID; }
        }

        /// <summary>
        /// 横断形状ブロックID
        /// </summary>
        public int BuildFormID
        {
            get { return m_composedPnt.BuildFormID; }
        }
        #endregion
    }
}
