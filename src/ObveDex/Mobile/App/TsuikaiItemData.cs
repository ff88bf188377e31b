/*
 * Holds the editable values for one observation row. A right-target group and a left-target group
 * each carry a data ID, horizontal and zenith angles and two slope distances, alongside two input
 * flags and two nullable integers. Angle and distance fields start as DataEmpty, IDs as 0, flags
 * as false and the nullable integers as null. Copy overwrites every field from another instance.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 対回データ観測データ追加データ設定クラス
    /// </summary>
    public class TsuikaiItemData
    {
        /// <summary>
        /// 測距結果の表示、入力設定プロパティ
        /// </summary>
        private bool m_InputSD;
        /// <summary>
        /// The property only stores the flag; nothing in this class reads it, so its effect on
        /// display and input is decided by the callers.
        /// </summary>
        public bool InputSD
        {
            get { return m_InputSD; }
            set { m_InputSD = value; }
        }
        /// <summary>
        /// 天頂角結果の表示、入力設定プロパティ
        /// </summary>
        private bool m_InputVA;
        /// <summary>
        /// Stored the same way as InputSD, with no side effects on the zenith angle fields.
        /// </summary>
        public bool InputVA
        {
            get { return m_InputVA; }
            set { m_InputVA = value; }
        }

        #region 目標右

        /// <summary>
        /// 観測データID
        /// </summary>
        private int m_RawDataIdR;
        /// <summary>
        /// A fresh instance holds 0 here because the field has no initializer; Copy overwrites it.
        /// </summary>
        public int RawDataIdR
        {
            get { return m_RawDataIdR; }
            set { m_RawDataIdR = value; }
        }
        /// <summary>
        /// 水平角のプロパティ
        /// </summary>
        private Common.Angle m_HAngleR = Common.Angle.DataEmpty;
        /// <summary>
        /// Starts as Common.Angle.DataEmpty, so an untouched instance reports DataEmpty instead of
        /// a measured angle; the setter accepts any value without a check.
        /// </summary>
        public Common.Angle HAngleR
        {
            get { return m_HAngleR; }
            set { m_HAngleR = value; }
        }
        /// <summary>
        /// 天頂角のプロパティ
        /// </summary>
        private Common.Angle m_VAngleR = Common.Angle.DataEmpty;
        public Common.Angle VAngleR
        {
            get { return m_VAngleR; }
            set { m_VAngleR = value; }
        }
        /// <summary>
        /// 斜距離のプロパティ
        /// </summary>
        private Common.Distance m_SDistance1R = Common.Distance.DataEmpty;
        /// <summary>
        /// SDistance1R and SDistance2R start as DataEmpty and are independent, so setting the raw
        /// slope distance does not update the tilt-corrected one.
        /// </summary>
        public Common.Distance SDistance1R
        {
            get { return m_SDistance1R; }
            set { m_SDistance1R = value; }
        }
        /// <summary>
        /// 斜距離（傾斜補正後）のプロパティ
        /// </summary>
        private Common.Distance m_SDistance2R = Common.Distance.DataEmpty;
        public Common.Distance SDistance2R
        {
            get { return m_SDistance2R; }
            set { m_SDistance2R = value; }
        }

        #endregion
        #region 目標左

        /// <summary>
        /// 観測データID
        /// </summary>
        private int m_RawDataIdL;
        /// <summary>
        /// The left-target group mirrors the right one field for field, and Copy transfers both
        /// groups.
        /// </summary>
        public int RawDataIdL
        {
            get { return m_RawDataIdL; }
            set { m_RawDataIdL = value; }
        }
        /// <summary>
        /// 水平角のプロパティ
        /// </summary>
        private Common.Angle m_HAngleL = Common.Angle.DataEmpty;
        public Common.Angle HAngleL
        {
            get { return m_HAngleL; }
            set { m_HAngleL = value; }
        }
        /// <summary>
        /// 天頂角のプロパティ
        /// </summary>
        private Common.Angle m_VAngleL = Common.Angle.DataEmpty;
        public Common.Angle VAngleL
        {
            get { return m_VAngleL; }
            set { m_VAngleL = value; }
        }
        /// <summary>
        /// 斜距離のプロパティ
        /// </summary>
        private Common.Distance m_SDistance1L = Common.Distance.DataEmpty;
        public Common.Distance SDistance1L
        {
            get { return m_SDistance1L; }
            set { m_SDistance1L = value; }
        }
        /// <summary>
        /// 斜距離（傾斜補正後）のプロパティ
        /// </summary>
        private Common.Distance m_SDistance2L = Common.Distance.DataEmpty;
        public Common.Distance SDistance2L
        {
            get { return m_SDistance2L; }
            set { m_SDistance2L = value; }
        }

        #endregion
        #region はーふはんしゅう
        /// <summary>
        /// ハーフ反視倍角プロパティ
        /// </summary>
        private int? m_HaBaikak;
        /// <summary>
        /// Nullable, so an absent value stays null rather than 0, both in a new instance and after
        /// Copy from an instance with no value.
        /// </summary>
        public int? HaBaikak
        {
            get
            {
                return m_HaBaikak;
            }
            set
            {
                m_HaBaikak = value;
            }
        }
        /// <summary>
        /// ハーフ反視較差プロパティ
        /// </summary>
        private int? m_HaKakusa;
        public int? HaKakusa
        {
            get
            {
                return m_HaKakusa;
            }
            set
            {
                m_HaKakusa = value;
            }
        }
        #endregion
        #region メソッド

        /// <summary>
        /// オブジェクトの複製
        /// </summary>
        /// <param name="input"></param>
        public void Copy(TsuikaiItemData input)
        {
            // All fourteen fields are overwritten from input, including both flags and both
            // nullable integers, so afterward this instance matches input in every value. Input
            // must not be null, or the first read throws a NullReferenceException.
            m_InputSD = input.InputSD;
            m_InputVA = input.InputVA;
            m_RawDataIdR = input.RawDataIdR;
            // Angle and Distance values are assigned as the getters return them. Whether the two
            // instances then share objects depends on whether Common.Angle and Common.Distance are
            // value or reference types.
            m_HAngleR = input.HAngleR;
            m_VAngleR = input.VAngleR;
            m_SDistance1R = input.SDistance1R;
            m_SDistance2R = input.SDistance2R;
            m_RawDataIdL = input.RawDataIdL;
            m_HAngleL = input.HAngleL;
            m_VAngleL = input.VAngleL;
            m_SDistance1L = input.SDistance1L;
            m_SDistance2L = input.SDistance2L;
            m_HaBaikak = input.HaBaikak;
            m_HaKakusa = input.HaKakusa;
        }
        #endregion
    }
}
