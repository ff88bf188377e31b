/*
 * Extends XSecBaseMsrData with a settable reference to the cross-section coordinate list form,
 * through which XSecCoordDetailForm reads the row count and calls the list's edit and delete
 * actions.
 */
using System.Windows.Forms;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断観測データ用のデータクラス
    /// </summary>
    public class XSecCoordData : XSecBaseMsrData {
        private BaseXSecCoordListForm m_XSecCoordListForm = null;

        #region XSecCoordListForm
        /// <summary>
        /// XSecCoordListForm
        /// </summary>
        public BaseXSecCoordListForm XSecCoordListForm {
            get {
                return this.m_XSecCoordListForm;
            }
            set {
                m_XSecCoordListForm = value;
            }
        }
        #endregion
    }
}
