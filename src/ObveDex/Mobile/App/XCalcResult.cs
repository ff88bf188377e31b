/*
 * Holds one cross-section result: the data of XMsrResult plus a parent ID, a no-sort flag, a
 * vector flag and a point-name number. The copy constructor fills all of these through Copy.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測の結果データ
    /// </summary>
    class XCalcResult : XMsrResult
    {
        #region プロパティ

        /// <summary>
        ///　測点の親ＩＤ
        ///    または測点の測点IDが設定されます。
        /// </summary>
        /// <value>
        ///　測点の親ＩＤ
        /// </value>
        public int? ParentID
        {
            get
            {
                return m_ParentID;
            }
            set
            {
                m_ParentID = value;
            }
        }
        public bool NoSortFlag
        {
            get
            {
                return m_NoSortFlag;
            }
            set
            {
                m_NoSortFlag = value;
            }
        }
        public bool Vector
        {
            get
            {
                return m_Vector;
            }
            set
            {
                m_Vector = value;
            }
        }
        public int PointNameNum
        {
            get
            {
                return m_PointNameNum;
            }
            set
            {
                m_PointNameNum = value;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XCalcResult(){}
        /// <summary>
        /// A result built this way carries over every field that Copy handles from input, including
        /// the inherited ones.
        /// </summary>
        public XCalcResult(XCalcResult input)
        {
            Copy(input);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 全フィールドのコピーを行います。
        /// </summary>
        /// <param name="input"></param>
        protected void Copy(XCalcResult input)
        {
            // The base fields are copied first, then the four fields declared here.
            base.Copy(input);
            ParentID = input.ParentID;
            NoSortFlag = input.NoSortFlag;
            // PointNameNum is copied as well, so a copied result holds the source's value.
            PointNameNum = input.PointNameNum;
            Vector = input.Vector;
        }

        #endregion

        #region フィールド

        /// <summary>
        /// A new result starts with ParentID null, NoSortFlag false, Vector true and PointNameNum
        /// -1; copying replaces all four with the source's values.
        /// </summary>
        private int? m_ParentID;
        private bool m_NoSortFlag;
        private bool m_Vector = true;
        private int m_PointNameNum = -1;

        #endregion
    }
}
