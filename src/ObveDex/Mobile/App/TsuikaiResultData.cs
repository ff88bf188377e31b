/*
 * Holds the outcome of a reversed-observation setting: the observation kind, five differences in
 * integer form, and a threshold and an over-threshold flag for each. Nothing is computed here;
 * callers fill every value, and IsReMeasure only combines the five flags. Four of the differences
 * share names with values TsuikaiPointData computes, while the vertical constant difference is
 * named KoudoJosusa here.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 逆転観測設定処理結果のデータ配列
    /// </summary>
    public class TsuikaiResultData
    {
        private TkSurveyType m_KanKubun;

        /// <summary>観測種類区分</summary>
        public TkSurveyType KanKubun
        {
            get { return m_KanKubun; }
            set { m_KanKubun = value; }
        }

        /// <summary>
        /// Each difference stays null until a caller assigns it, and this class never compares it
        /// with its limit.
        /// </summary>
        private int? m_Baikakusa;

        /// <summary>倍角差[秒]</summary>
        public int? Baikakusa
        {
            get { return m_Baikakusa; }
            set { m_Baikakusa = value; }
        }

        private int? m_Kansokusa;

        /// <summary>観測差[秒]</summary>
        public int? Kansokusa
        {
            get { return m_Kansokusa; }
            set { m_Kansokusa = value; }
        }

        private int? m_KoudoJosusa;

        /// <summary>高度定数差[秒]</summary>
        public int? KoudoJosusa
        {
            get { return m_KoudoJosusa; }
            set { m_KoudoJosusa = value; }
        }

        private int? m_SetkanKakusa;

        /// <summary>倍観高低差</summary>
        public int? SetkanKakusa
        {
            get { return m_SetkanKakusa; }
            set { m_SetkanKakusa = value; }
        }

        private int? m_Hkakusa;

        /// <summary>交会差</summary>
        public int? Hkakusa
        {
            get { return m_Hkakusa; }
            set { m_Hkakusa = value; }
        }

        /// <summary>
        /// The limits may be null and are only stored here; nothing in this class reads them.
        /// </summary>
        private int? m_LimitBaikakusa;

        /// <summary>倍角差しきい値[秒]</summary>
        public int? LimitBaikakusa
        {
            get { return m_LimitBaikakusa; }
            set { m_LimitBaikakusa = value; }
        }

        private int? m_LimitKansokusa;

        /// <summary>観測差しきい値[秒]</summary>
        public int? LimitKansokusa
        {
            get { return m_LimitKansokusa; }
            set { m_LimitKansokusa = value; }
        }

        private int? m_LimitKoudoJosusa;

        /// <summary>高度定数差しきい値[秒]</summary>
        public int? LimitKoudoJosusa
        {
            get { return m_LimitKoudoJosusa; }
            set { m_LimitKoudoJosusa = value; }
        }

        private int? m_LimitSetkanKakusa;

        /// <summary>観測器械間差しきい値</summary>
        public int? LimitSetkanKakusa
        {
            get { return m_LimitSetkanKakusa; }
            set { m_LimitSetkanKakusa = value; }
        }

        private int? m_LimitHkakusa;

        /// <summary>交会差しきい値</summary>
        public int? LimitHkakusa
        {
            get { return m_LimitHkakusa; }
            set { m_LimitHkakusa = value; }
        }

        /// <summary>
        /// The flags default to false and change only when callers set them.
        /// </summary>
        private bool m_OverBaikakusa;

        /// <summary>倍角差超えフラグ</summary>
        public bool OverBaikakusa
        {
            get { return m_OverBaikakusa; }
            set { m_OverBaikakusa = value; }
        }

        private bool m_OverKansokusa;

        /// <summary>観測差超えフラグ</summary>
        public bool OverKansokusa
        {
            get { return m_OverKansokusa; }
            set { m_OverKansokusa = value; }
        }

        private bool m_OverKoudoJosusa;

        /// <summary>高度定数差超えフラグ</summary>
        public bool OverKoudoJosusa
        {
            get { return m_OverKoudoJosusa; }
            set { m_OverKoudoJosusa = value; }
        }

        private bool m_OverSetkanKakusa;

        /// <summary>観測器械間差しきい値超えフラグ</summary>
        public bool OverSetkanKakusa
        {
            get { return m_OverSetkanKakusa; }
            set { m_OverSetkanKakusa = value; }
        }

        private bool m_OverHkakusa;

        /// <summary>交会差超えフラグ</summary>
        public bool OverHkakusa
        {
            get { return m_OverHkakusa; }
            set { m_OverHkakusa = value; }
        }

        /// <summary>
        /// 再測しきい値超えチェックを行う
        /// </summary>
        public bool IsReMeasure()
        {
            // Returns true when at least one of the five flags is set; OverHkakusa alone is
            // enough. Only the flags count, so a difference above its limit whose flag was never
            // set does not trigger a remeasure.
            if (!this.OverBaikakusa &&
                !this.OverKansokusa &&
                !this.OverKoudoJosusa &&
                !this.OverSetkanKakusa &&
                !this.OverHkakusa)
            {
                return false;
            }
            return true;
        }

    }
}
