/*
 * List page for cross-section radial observation data. The list data and the detail, delete and
 * edit actions come from BaseXSecCoordListForm; this class sets up the list view and maps its
 * buttons to those actions. OK opens the detail view, the second and third buttons delete and
 * edit, Cancel ends the module directly, and the End menu item asks first.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断放射観測データの一覧
    /// </summary>
    sealed partial class XSecCoordListForm : BaseXSecCoordListForm {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordListForm() {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordListForm(XSecCoordData data)
            : base(data) {
            InitializeComponent();
            // InitListView runs after InitializeComponent, so the designer settings are in place
            // before the list is set up.
            InitListView();
        }

        #region イベント

        #region OKボタン押下

        /// <summary>
        /// 詳細画面（`XSecCoordDetailForm`）を呼び出す。
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                Detail_Click();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region キャンセルボタン押下

        /// <summary>
        /// オペレーターが中止を選択した場合の処理です。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            // Cancel calls CloseAll(false) without asking for confirmation, while the End menu
            // item below asks first and passes true.
            try {
                //モジュールを終了する。
                CloseAll(false);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 削除ボタン押下
        /// <summary>
        /// 削除ボタン処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_DeleteData_Click(object sender, EventArgs e) {
            try {
                // This handler calls the parameterless DeleteData_Click, while XSecCoordDetailForm
                // calls the overload that takes a row index.
                DeleteData_Click();

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 編集ボタン押下
        /// <summary>
        /// 編集ボタン処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_EditData_Click(object sender, EventArgs e) {
            try {
                // The split is the same as for delete: XSecCoordDetailForm calls the index
                // overload of EditData_Click.
                EditData_Click();

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// モジュール終了ボタンが押された時に呼ばれます。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e) {
            try {
                // CloseAll(true) runs only after a Yes answer to the end-module question.
                if (XSecCoordTool.AskEndModule()) {
                    CloseAll(true);
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }


        #region フォーム上のボタン押下
        /// <summary>
        /// フォーム上のボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e) {
            // The designer wires the form's OK and Cancel events and the delete and edit buttons
            // to these forwarders, which pass their arguments on unchanged.
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_DeleteData_Click(object sender, EventArgs e) {
            this.Event_DeleteData_Click(sender, e);
        }

        private void button_EditData_Click(object sender, EventArgs e) {
            this.Event_EditData_Click(sender, e);
        }
        #endregion
        #endregion
    }
}
