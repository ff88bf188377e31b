using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測:測定データ
    ///     データ内容：方向、斜距離
    /// </summary>
    internal class XSecMsrData
    {
        #region プロパティ

        /// <summary>
        /// <para>
        /// <strong>機能概要：座標情報</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// 座標情報を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// 座標情報を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public Coordinate Coord
        {
            get
            {
                return m_Coord;
            }
            set
            {
                m_Coord = value;
            }
        }

        /// <summary>
        /// <para>
        /// <strong>機能概要：観測情報</strong>
        /// </para>
        /// <para>
        /// <strong>getter：</strong>
        /// 観測情報を返します。
        /// </para>
        /// <para>
        /// <strong>setter：</strong>
        /// 観測情報を格納します。
        /// </para>
        /// <para>
        /// <strong>初期値：</strong>
        /// 新たにインスタンスを生成した場合、nullです。
        /// </para>
        /// </summary>
        public TSRawData TSRawData
        {
            get
            {
                return m_TSRawData;
            }
            set
            {
                // The value's contents are copied into the instance this object already owns, so
                // the caller's object is not stored and later changes to it do not show here.
                m_TSRawData.Copy(value);
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// Stored by reference, so changes made through the caller's Coordinate show up here too.
        /// </summary>
        private Coordinate m_Coord;

        /// <summary>
        /// Created up front so the setter always has a target to copy into; unlike Coord, this
        /// property is never null.
        /// </summary>
        private TSRawData m_TSRawData = new TSRawData();

        #endregion
    }
}
