using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測:情報
    /// </summary>
    internal class XSecPrm
    {
        #region プロパティ

        /// <summary>
        /// <para>
        /// <strong>機能概要：（測定値）T2原点</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// （測定値）T2原点を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// （測定値）T2原点を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public XSecMsrData MsrDataBS
        {
            get
            {
                return m_MsrDataBS;
            }
            set
            {
                // Stores the reference as given; no copy is made, unlike the TSRawData setter on
                // XSecMsrData.
                m_MsrDataBS = value;
            }
        }
        /// <summary>
        /// <para>
        /// <strong>機能概要：（測定値）T3基準</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// （測定値）T3基準を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// （測定値）T3基準を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public XSecMsrData MsrDataBM
        {
            get
            {
                return m_MsrDataBM;
            }
            set
            {
                // Stores the reference as given, so the caller and this object share the same
                // measured data.
                m_MsrDataBM = value;
            }
        }
        /// <summary>
        /// <para>
        /// <strong>機能概要：（計算値）標高/横距（T2原点）</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// （計算値）標高/横距（T2原点）を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// （計算値）標高/横距（T2原点）を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public XCalcResult CalcBS_LH
        {
            get
            {
                return m_CalcBS_LH;
            }
            set
            {
                // The computed T2 origin result is held by reference; replacing it does not alter
                // the previous object.
                m_CalcBS_LH = value;
            }
        }
        /// <summary>
        /// <para>
        /// <strong>機能概要：（計算値）標高/横距（T3基準）</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// （計算値）標高/横距（T3基準）を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// （計算値）標高/横距（T3基準）を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public XCalcResult CalcBM_LH
        {
            get
            {
                return m_CalcBM_LH;
            }
            set
            {
                // The computed T3 reference result is held by reference and may stay null if it
                // was never calculated.
                m_CalcBM_LH = value;
            }
        }
        /// <summary>
        /// <para>
        /// <strong>機能概要：（計算値）標高/横距（測点）</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// （計算値）標高/横距（測点）を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// （計算値）標高/横距（測点）を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public XCalcResult CalcFW_LH
        {
            get
            {
                return m_CalcFW_LH;
            }
            set
            {
                // The computed station result is held by reference and may stay null until a
                // calculation sets it.
                m_CalcFW_LH = value;
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// The two measured shots and three computed results start null and are filled
        /// independently, so readers must check each before use.
        /// </summary>
        private XSecMsrData m_MsrDataBS;
        private XSecMsrData m_MsrDataBM;

        /// <summary>
        /// The T2 origin result, the T3 reference result and the station result are kept as
        /// separate objects so one can be replaced without touching the others.
        /// </summary>
        private XCalcResult m_CalcBS_LH;
        private XCalcResult m_CalcBM_LH;
        private XCalcResult m_CalcFW_LH;

        #endregion
    }
}
