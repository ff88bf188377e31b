/*
 * Builds the backsight and foresight measurement forms once and adds them to the parent measure
 * form. It wires the foresight form's record event to the handler passed to the constructor. Both
 * forms share one MultiangleData instance. Each call to InitPages clears that data and shows the
 * backsight form first, so a reused form starts from zero.
 */
namespace ObveDex.Mobile.App {
    using System;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.App.Properties;

	/// <summary>
	/// 
	/// 多角測定画面を管理するクラス
	/// 
	/// </summary>
	internal class MultiAnglePageManageForm {

        #region "フィールド・定数"
        private MultiangleData m_Data;
        private BasicMeasureForm m_Parent;
        private event EventHandler m_RecordClieck;
        private MultiAngleMeasureFormBS m_MultiAngleBS;
        private MultiAngleMeasureFormFS m_MultiAngleFS;

        #endregion

        #region "Public メソッド"
        /// <summary>
        /// 
        /// コンストラクタ
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="parent"></param>
        /// <param name="recordClieck"></param>
        public MultiAnglePageManageForm(MultiangleData data, BasicMeasureForm parent, EventHandler recordClieck) {
            this.m_Data = data;              //データクラス
            this.m_Parent = parent;          //基本測定画面
            // A new instance always has a null event at this point, so the handler is registered
            // exactly once per instance.
            if (this.m_RecordClieck == null) {
                this.m_RecordClieck += recordClieck;     //測定・記録　イベントの登録
            }
        }
        #endregion

        #region "Public 関数"

        /// <summary>
        /// 
        /// 多角測定画面の管理を初期化
        /// （前視・後視画面の初期化）
        /// 
        /// </summary>
        public void InitPages() {
            try {
                // The wait cursor stays on while the forms are built. The finally block restores
                // it, even if an exception is thrown.
                Cursor.Current = Cursors.WaitCursor;
                //測定Form生成
                if (this.m_MultiAngleBS == null) {
                    this.m_MultiAngleBS = new MultiAngleMeasureFormBS(this.m_Data);              //多角測定後視画面
                    this.m_Parent.Add(this.m_MultiAngleBS);
                }
                if (this.m_MultiAngleFS == null) {
                    this.m_MultiAngleFS = new MultiAngleMeasureFormFS(this.m_Data);              //多角測定前視画面
                    // Binding Invoke captures the delegate as it is at this call. Handlers added
                    // to m_RecordClieck later do not reach the form.
                    this.m_MultiAngleFS.RecordClick += this.m_RecordClieck.Invoke;              //イベントの登録
                    this.m_Parent.Add(this.m_MultiAngleFS);
                }

                // Both page links point to the same basic measure form.
                this.m_Data.PageParent = this.m_Parent;          //ページ設定
                this.m_Data.PageRecNext = this.m_Parent;

                // Clearing runs after the forms exist and before navigation. Reused forms
                // therefore see reset angles, count and MeasureOK.
                this.m_Data.Clear();

                //基本測定画面の最初は後視を表示
                this.m_MultiAngleBS.ClearFlag = true;
                this.m_Parent.MoveToThePage(this.m_MultiAngleBS);
            } catch (Exception e) {
                // The cursor is restored before the message is shown, so the dialog does not
                // appear under the wait cursor.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(e);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion
    }
}
