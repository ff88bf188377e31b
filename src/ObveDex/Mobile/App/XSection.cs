/*
 * Holds one cross-section for the app: a DbXSection record plus in-memory state such as the
 * tangent angle, center coordinate, points and shape blocks. Only ControlSect, CumulativDist,
 * Attributes, DirectionAngle and TargetPntID write through to the record; the other properties
 * live on this object alone, and XSectChg prefers its own cached flag over the record's.
 * DirectionAzimuth combines TangentLineAngle with either a right angle or the record's
 * DirectionAngle. IsTangentPureAngle is true only for an explicit alignment of false when a
 * DirectionAngle is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断図レコードデータクラスです。
    /// </summary>
    public class XSection
    {
        #region メンバ変数
        /// <summary>
        /// Replaced in both constructors and by Clear; the DB constructor stores the caller's
        /// record by reference.
        /// </summary>
        private DbXSection m_DbXSection = new DbXSection();
        private Distance m_AddDistance;                        //追加距離
        /// <summary>
        /// Starts true in every constructor, and Clear leaves it unchanged; while it is true,
        /// DirectionAzimuth ignores DirectionAngle.
        /// </summary>
        private bool m_AlignmentFlag = true;
        private List<DbBuildForm> m_BuildForm;
        private Coordinate m_CenterCoordinate;                  //中心位置の座標
        /// <summary>
        /// Null until assigned through ComposedPoints, because no constructor creates the list;
        /// this is why Clear checks it first.
        /// </summary>
        private List<ComposedPoint> m_ComposedPoints;            //横断図ポイントリスト
        private string m_Name;                                  //中心位置の名前
        private int m_SatationNo;                               //計算前線形の測点Noからの測点番号
        private Angle m_TangentLineAngle;                       //接線角度
        /// <summary>
        /// Set to an empty point by the parameterless constructor and by Clear, but left null by
        /// the DB constructor.
        /// </summary>
        private ComposedPoint m_CenterComposedPoint;              //横断図中心点
        /// <summary>
        /// Cached override for the record's XSectChg: it starts false, the DB constructor copies
        /// the record's value into it, and it is the only thing the XSectChg setter writes.
        /// </summary>
        private bool? m_XSectChg = false;                       // XSECTCHG計算判定フラグ
        private StructureType m_structureType;                  // 線形構造物区分
        private int m_status;                                   // ビューの状態
        /// <summary>
        /// Created empty here; neither constructor nor Clear touches it.
        /// </summary>
        private List<List<ComposedPoint>> m_ComposedPntListByBuildForm = new List<List<ComposedPoint>>();   //横断位置情報(構造物毎)
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 引数なしコンストラクタです。
        /// </summary>
        public XSection()
        {
            m_DbXSection = new DbXSection();
            m_Name = string.Empty;
            m_DbXSection.CumulativeDist =  m_AddDistance = Distance.DataEmpty;
            m_DbXSection.ControlSect = false;
            m_TangentLineAngle = Angle.DataEmpty;
            m_BuildForm = new List<DbBuildForm>();
            m_CenterComposedPoint = new ComposedPoint();
            m_AlignmentFlag = true;
        }

        /// <summary>
        /// DB情報からのコンストラクタです。
        /// </summary>
        /// <param name="xsection">DB情報</param>
        public XSection(DbXSection xsection)
        {
            // The record is kept by reference, so CumulativDist and the other pass-through
            // properties change it directly.
            m_DbXSection = xsection;
            m_Name = string.Empty;
            m_AddDistance = Distance.DataEmpty;
            m_TangentLineAngle = Angle.DataEmpty;
            m_BuildForm = new List<DbBuildForm>();
            // Copies the record's flag into the cache, so later changes to the record's XSectChg
            // are not seen by the XSectChg getter.
            m_XSectChg = xsection.XSectChg;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 追加距離
        /// </summary>
        public Distance AddDistance
        {
            get { return m_AddDistance; }
            set { m_AddDistance = value; }
        }

        /// <summary>
        /// 横断図ID
        /// </summary>
        internal int XSectionID
        {
            get { return m_DbXSection.XSectionID; }
        }

        /// <summary>
        /// 横断形状ブロックID
        /// </summary>
        /// <value>
        /// 先頭の横断形状ブロックのIDです。横断形状ブロックがない場合は"0"が返却されます。
        /// </value>
        public int BuildFormID
        {
            get 
            {
                // Only the first shape block counts; with an empty list the ID is 0.
                if (m_BuildForm.Count <= 0)
                    return
                        0;
                return
                    m_BuildForm[0].BuildFormID;
            }
        }

        /// <summary>
        /// 横断図の形状です。
        /// </summary>
        public List<DbBuildForm> BuildForm
        {
            get { return m_BuildForm; }
            set { m_BuildForm = value; }
        }
        /// <summary>
        /// 中心座標
        /// </summary>
        public Coordinate CenterCoordinate
        {
            get { return m_CenterCoordinate; }
            set { m_CenterCoordinate = value; }
        }
       
        /// <summary>
        /// 横断図形状ポイントリスト
        /// </summary>
        public List<ComposedPoint> ComposedPoints
        {
            get { return m_ComposedPoints; }
            set { m_ComposedPoints = value; }
        }

        /// <summary>
        /// 中心位置の名前
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// 調整交点でローカル局座標への変換/調整交点外でローカル局座標への変換
        /// </summary>
        public bool AlignmentValid
        {
            get { return m_AlignmentFlag; }
            set { m_AlignmentFlag = value; }
        }
        /// <summary>
        /// 測点番号
        /// </summary>
        public int StationNo
        {
            get { return m_SatationNo; }
            set { m_SatationNo = value; }
        }
        /// <summary>
        /// 線形図の路線中心に対しての接線角度
        /// </summary>
        public Angle TangentLineAngle
        {
            get { return m_TangentLineAngle; }
            set { m_TangentLineAngle = value; }
        }
        /// <summary>
        /// 横断図レコードのデータベースオブジェクトアクセス
        /// </summary>
        public DbXSection DbXSection
        {
            get { return m_DbXSection; }
            set { m_DbXSection = value; }
        }
        /// <summary>
        /// 制御スイッチ
        /// </summary>
        public bool ControlSect
        {
            get { return m_DbXSection.ControlSect; }
            set { m_DbXSection.ControlSect = value; }
        }
        /// <summary>
        /// 計算済か
        /// </summary>
        public bool XSectChg
        {
            get 
            {
                // A cached value wins over the record; the record's own flag is read only when the
                // cache is null.
                if (m_XSectChg != null)
                {
                    return m_XSectChg.Value;
                }
                return m_DbXSection.XSectChg; 
            }
            // Writes only the cache, never m_DbXSection.XSectChg, so the record's stored flag does
            // not change here.
            set { m_XSectChg = value; }
        }
        /// <summary>
        /// 累積距離
        /// </summary>
        public Distance CumulativDist
        {
            get { return m_DbXSection.CumulativeDist; }
            set { m_DbXSection.CumulativeDist = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int Attributes
        {
            get { return m_DbXSection.Attributes; }
            set { m_DbXSection.Attributes = value; }
        }
        /// <summary>
        /// 中心地点のポイント
        /// </summary>
        public ComposedPoint CenterComposedPoint
        {
            get { return m_CenterComposedPoint; }
            set { m_CenterComposedPoint = value; }
        }
        /// <summary>
        /// 線形構造物区分
        /// </summary>
        public StructureType StructureType
        {
            get { return m_structureType; }
            set { m_structureType = value; }
        }

        /// <summary>
        /// ビューの状態
        /// </summary>
        public int Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// 調整交点外とした際の線形図の路線中心に対しての節線からの偏角
        /// </summary>
        public Angle? DirectionAngle
        {
            get { return m_DbXSection.DirectionAngle; }
            set { m_DbXSection.DirectionAngle = value; }
        }

        /// <summary>
        /// 交角方向への角度
        /// </summary>
        public Angle DirectionAzimuth
        {
            get 
            {
                // Example: with TangentLineAngle 0.3 and either no DirectionAngle or
                // AlignmentValid true, the result is 0.3 + Math.PI / 2, about 1.8708; with
                // AlignmentValid false and DirectionAngle 0.2, it is 0.5.
                if (m_DbXSection.DirectionAngle == null || m_AlignmentFlag == true)
                {
                    return TangentLineAngle + (Angle)(Math.PI / 2);
                }
                return TangentLineAngle + m_DbXSection.DirectionAngle.Value;
            }
        }
        /// <summary>
        /// 目標点ID
        /// </summary>
        public int? TargetPntID
        {
            get { return m_DbXSection.TargetPntID; }
            set { m_DbXSection.TargetPntID = value; }
        }
        #endregion

        /// <summary>
        /// Grouped point lists, created empty with the object; neither Clear nor the constructors
        /// replace or empty it.
        /// </summary>
        public List<List<ComposedPoint>> ComposedPntListByBuildForm
        {
            get { return m_ComposedPntListByBuildForm; }
            set { m_ComposedPntListByBuildForm = value; }
        }
        #region パブリックメソッド
        /// <summary>
        /// 初期化します。
        /// </summary>
        public void Clear()
        {
            // A new record replaces the old one; the previous record object is no longer
            // referenced here but is not modified.
            m_DbXSection = new DbXSection();
            m_DbXSection.CumulativeDist = m_AddDistance = Distance.DataEmpty;
            m_DbXSection.ControlSect = false;
            m_TangentLineAngle = Angle.DataEmpty;
            if (m_ComposedPoints != null)
            {
                // Empties the existing list in place, so any caller still holding the same list
                // reference sees it empty too.
                m_ComposedPoints.Clear();
            }
            this.CenterComposedPoint = new ComposedPoint();
            // Name, BuildForm, CenterCoordinate, AlignmentValid, XSectChg, StructureType, Status
            // and ComposedPntListByBuildForm keep their values after Clear.
            m_SatationNo = 0;
        }

        /// <summary>
        /// 横断図レコードを対象に計算型の接線角度かを返却します。
        /// </summary>
        /// <param name="alignment">計算対象が調整交点外から計算を行って調整交点外の計算したポイントかどうか
        /// (true 調整交点外から計算を行って調整交点外の計算したポイント/false 調整交点内から計算を行って調整交点外の計算したポイント)</param>
        /// <param name="xSection">横断図レコードデータクラス</param>
        /// <returns>
        /// <c>true</c>の場合、計算型の接線角度です。
        /// <c>false</c>の場合、計算型の接線角度ではありません。
        /// </returns>
        public static bool IsTangentPureAngle(bool? alignment, XSection xSection)
        {
            // Returns true only when both arguments are non-null, alignment is explicitly false
            // and the section has a DirectionAngle; a null alignment always gives false.
            if (xSection != null && alignment != null)
            {
                if (alignment == false)
                {
                    if (xSection.DirectionAngle != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 横断図レコードを対象に計算型の接線角度かを返却します。
        /// </summary>
        /// <param name="alignment">計算対象が調整交点外から計算を行って調整交点外の計算したポイントかどうか</param>
        /// <returns>
        /// <c>true</c>の場合、計算型の接線角度です。
        /// <c>false</c>の場合、計算型の接線角度ではありません。
        /// </returns>
        public bool IsTangentPureAngle(bool? alignment)
        {
            // Passes this instance, so the null check on the section always passes and only
            // alignment and DirectionAngle decide the result.
            return IsTangentPureAngle(alignment, this);
        }
        #endregion
    }
}
