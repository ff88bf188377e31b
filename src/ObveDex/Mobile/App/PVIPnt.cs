/*
 * Turns the data center's vertical-alignment points (DbPVIPnt) into PVIPnt objects and fills in
 * values computed from neighbouring points. GetPVIPntList wraps each record, names it from its
 * cumulative distance, sorts by distance, and then calls SetCalculationData. That method needs the
 * sorted order, because each point's gradients come from the point before and the point after it.
 * The name, line type and both slopes live only in the wrapper, while CumulativeDist, PH, VCL and
 * VCR write into the shared record, so the VCL and VCR values computed here change the record
 * itself.
 */
using System;
using System.Collections.Generic;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class PVIPnt
    {
        #region メンバ変数
        private DbPVIPnt DbPVIPntField;
        /// <summary>
        /// These four values are kept only in the wrapper, not in the record, and are filled in by
        /// GetPVIPntList.
        /// </summary>
        private string m_name;
        private PVILineType m_pviILineType;
        /// <summary>
        /// The slopes start at zero and are replaced by SetCalculationData.
        /// </summary>
        private Distance m_frontSlope = (Distance)0d;
        private Distance m_rearSlope = (Distance)0d;
        #endregion

        #region プロパティ
        internal int PVIPntID
        {
            get
            {
                return DbPVIPntField.PVIPntID;
            }
        }

        internal int VerticalID
        {
            get
            {
                return DbPVIPntField.VerticalID;
            }
        }

        /// <summary>
        /// 点名を取得または設定する
        /// </summary>
        public string PointName
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// PVI線種を取得または設定する
        /// </summary>
        public PVILineType PVILineType
        {
            get
            {
                return m_pviILineType;
            }
            set
            {
                m_pviILineType = value;
            }
        }

        /// <summary>
        /// 距離標準を取得または設定する
        /// </summary>
        public Distance CumulativeDist
        {
            get
            {
                return DbPVIPntField.CumulativeDist;
            }
            set
            {
                // Writes into the shared record; if this changes, the list must be sorted again
                // and recalculated.
                DbPVIPntField.CumulativeDist = value;
            }
        }

        /// <summary>
        /// PHを取得または設定する
        /// </summary>
        public Distance PH
        {
            get
            {
                return DbPVIPntField.PH;
            }
            set
            {
                DbPVIPntField.PH = value;
            }
        }

        /// <summary>
        /// VCLを取得または設定する
        /// </summary>
        public Distance VCL
        {
            get
            {
                return DbPVIPntField.VCL;
            }
            set
            {
                DbPVIPntField.VCL = value;
            }
        }

        /// <summary>
        /// VCRを取得または設定する
        /// </summary>
        public Distance VCR
        {
            get
            {
                return DbPVIPntField.VCR;
            }
            set
            {
                DbPVIPntField.VCR = value;
            }
        }

        /// <summary>
        /// 前方相対勾配を取得または設定する
        /// </summary>
        public Distance FrontSlope
        {
            get
            {
                return m_frontSlope;
            }
            set
            {
                m_frontSlope = value;
            }
        }

        /// <summary>
        /// 後方相対勾配を取得または設定する
        /// </summary>
        public Distance RearSlope
        {
            get
            {
                return m_rearSlope;
            }
            set
            {
                m_rearSlope = value;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PVIPnt()
        {
            this.DbPVIPntField = new DbPVIPnt();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DbPVIPnt">PVIデータ</param>
        internal PVIPnt(DbPVIPnt DbPVIPnt)
        {
            // Stores the record by reference, so the computed VCL and VCR go back into it.
            this.DbPVIPntField = DbPVIPnt;
        }
        #endregion

        #region 関数
        /// <summary>
        /// PVIリストを取得
        /// </summary>
        /// <param name="instance">データセンター</param>
        /// <returns>PVIリスト</returns>
        public static List<PVIPnt> GetPVIPntList(BaseDataCenter instance)
        {
            List<PVIPnt> PVI = new List<PVIPnt>();
            // With no point list in the data center, an empty list is returned and nothing is
            // calculated.
            if (instance.PVIPntList != null)
            {
                foreach (DbPVIPnt DbPVIPnt in instance.PVIPntList)
                {                                
                    PVIPnt Pvi = new PVIPnt(DbPVIPnt);
                    // The name is derived from the cumulative distance through XSectionControl,
                    // not read from the record.
                    Pvi.PointName = XSectionControl.GetCenterName(instance, Pvi.CumulativeDist);
                    PVI.Add(Pvi);
                }

                // PVIデータを距離標を使ってソートする
                PVI.Sort(CompareByCumulativeDist);

                // 計算された値をセットする
                SetCalculationData(PVI);
            }

            return PVI;
        }

        /// <summary>
        /// PVIデータを距離標を使ってソートする
        /// </summary>
        /// <param name="lhs">左辺アイテム</param>
        /// <param name="rhs">右辺アイテム</param>
        /// <returns>左辺が大きければ１、左辺が小さければ−１、左右が等しければ０</returns>
        public static int CompareByCumulativeDist(PVIPnt lhs, PVIPnt rhs)
        {
            // Delegates to the record comparison so the wrapper list sorts the same way as the
            // records.
            return DbPVIPnt.CompareByCumulativeDist(lhs.DbPVIPntField, rhs.DbPVIPntField);
        }

        /// <summary>
        /// 計算された値をセットする
        /// </summary>
        /// <param name="pviList">PVIリスト</param>
        private static void SetCalculationData(List<PVIPnt> pviList)
        {
            // Each point gets a gradient toward the previous point (ended1) and toward the next
            // point (ended2). The first point has no previous gradient and the last has no next
            // one, so those stay DataEmpty.
            for (int i = 0; i < pviList.Count; i++)
            {
                Distance frontSlope = Distance.DataEmpty;
                Distance rearSlope = Distance.DataEmpty;
                Distance ended1 = Distance.DataEmpty;
                Distance ended2 = Distance.DataEmpty;

                PVIPnt currentPvi = pviList[i];

                // 前方相対勾配を計算する
                if (i > 0)
                {
                    int previousIndex = i - 1;
                    PVIPnt previousPvi = pviList[previousIndex];

                    // Rise over run. For example, previous PH 10 at distance 100 and current PH 12
                    // at distance 200 give 2 / 100 = 0.02, which becomes a FrontSlope of 2
                    // (percent).
                    ended1 = (currentPvi.PH - previousPvi.PH) / (currentPvi.CumulativeDist - previousPvi.CumulativeDist);
                    frontSlope = ended1 * (Distance)100d;

                    // A NaN, as from 0/0 when two points share both distance and PH, is stored as
                    // DataEmpty instead of NaN.
                    if (double.IsNaN(frontSlope)) frontSlope = Distance.DataEmpty;

                }

                // 後方相対勾配を計算する
                if (i < pviList.Count - 1)
                {
                    int nextIndex = i + 1;
                    PVIPnt nextPvi = pviList[nextIndex];

                    // The same calculation toward the next point. For example, the next point at
                    // PH 11 and distance 300 gives -1 / 100 = -0.01, which becomes a RearSlope of
                    // -1.
                    ended2 = (nextPvi.PH - currentPvi.PH) / (nextPvi.CumulativeDist - currentPvi.CumulativeDist);
                    rearSlope = ended2 * (Distance)100d;

                    if (double.IsNaN(rearSlope)) rearSlope = Distance.DataEmpty;
                }

                currentPvi.FrontSlope = frontSlope;
                currentPvi.RearSlope = rearSlope;

                // A NaN VCL is reset to 0, so the check below treats it as having no curve.
                if (currentPvi.VCL.HasValue && double.IsNaN(currentPvi.VCL)) currentPvi.VCL = 0.0;
                if (currentPvi.VCL.HasValue && (currentPvi.VCL != (Distance)0.0))
                {
                    // シンメトリカルの場合
	                if (!(currentPvi.VCR.HasValue) &&
	                    ended2.HasValue && ended1.HasValue &&
	                    !double.IsNaN(ended2) && !double.IsNaN(ended1) &&
	                    ended2 - ended1 != 0.0)
	                {
	                    // For a symmetric curve with no VCR of its own, VCR = |VCL / (ended2 −
	                    // ended1)|. With VCL 50, ended1 0.02 and ended2 -0.01, that is 50 / 0.03 ≈
	                    // 1666.7. The guards above skip this when either gradient is missing or
	                    // NaN, or when the gradient change is zero.
	                    currentPvi.VCR = (Distance)Math.Abs((double)(currentPvi.VCL / (ended2 - ended1)));
	                }
                }
                // シンメトリカルではない場合
                else
                {
                    // A VCL that is missing or zero means no vertical curve, so VCL and VCR are
                    // both set to 0 in the record.
                    currentPvi.VCL = currentPvi.VCR = 0.0;
                }

                // VCLが値を持つ場合はSymmetrical、0の場合はIPとする
                currentPvi.PVILineType = (currentPvi.VCL.HasValue && currentPvi.VCL != (Distance)0.0) ? PVILineType.CurveLine : PVILineType.StraightLine;
            }
        }
        #endregion

    }
}
