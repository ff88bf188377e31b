/*
 * Shows one target-set record for editing and saves it at a given index. The constructor hands the
 * designer's combo boxes and TSControl to a TargetSetDataEditControl with no record-type box,
 * initializes it, and keeps the index. OK makes that helper copy the controls back and store the
 * record before closing. Exceptions in the constructor and in both buttons are shown through
 * ExceptionMessage.Show and not rethrown.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 観測編集設定データを 1 件編集するフォームです。
    /// </summary>
    internal sealed partial class TargetSetSingleEditForm : BaseFormNextPrev {
        private TargetSetDataEditControl m_Tool;

        private TargetSetData m_TargetSetData = new TargetSetData();

        private int m_Index;

        private TargetSetSingleEditForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 観測編集設定データ、機器が完成データを積んでいるかどうか、及び設定フォームの番号のコンストラクタです。
        /// </summary>
        /// <param name="data">観測編集設定データ</param>
        /// <param name="index">設定フォームの番号</param>
        /// <param name="mode">機器が完成データを積んでいるかどうか</param>
        public TargetSetSingleEditForm(TargetSetData data, int index, bool mode) {
            try {
                m_TargetSetData = data;

                InitializeComponent();

                // Passing null for the record-type box makes the helper skip record type both when
                // showing and when saving.
                m_Tool = new TargetSetDataEditControl(
                    m_TargetSetData,
                    tsControl,
                    mode,
                    comboBox_AverageCount,
                    comboBox_TargetKind,
                    comboBox_Accuracy,
                    comboBox_PrismConst,
                    comboBox_HT,
                    null);
                // With both arguments false, the stack keys come from set 1, and with no
                // record-type box the record-screen flag has no effect; the completed-data mode
                // given above still controls the average box.
                m_Tool.Initialize(false, false);

                m_Index = index;
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        #region イベント
        /// <summary>
        /// OK ボタンのイベントです。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                m_Tool.Write(m_Index);
                // CloseOK runs only after Write succeeds; if Write throws, the message is shown
                // and the form stays open.
                CloseOK();
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Cancel ボタンのイベントです。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                // Cancel never calls Write, so neither the record store nor the stacks are
                // updated.
                Close();
            }
            catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォーム  ButtonOK Click イベントを処理します 。 
        /// </summary>
        /// <param name="sender">イベントのソース。</param>
        /// <param name="e">イベント データを格納している Event オブジェクト。</param>
        private void form_ButtonOK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// フォーム  ButtonCancel Click イベントを処理します 。 
        /// </summary>
        /// <param name="sender">イベントのソース。</param>
        /// <param name="e">イベント データを格納している Event オブジェクト。</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }
        #endregion
    }
}
