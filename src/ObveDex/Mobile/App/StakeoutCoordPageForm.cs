/*
 * Page manager that hosts one page, the coordinate stakeout measuring form, built around the
 * shared StakeoutCoordData. Stepping back from that page, by cancel or after recording, closes the
 * whole page set.
 */
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標杭打ち ページ制御画面
    /// </summary>
    internal sealed class StakeoutCoordPageForm : ObveDex.Mobile.UIParts.BaseFormPageManage
    {
        private System.ComponentModel.IContainer components;

        /// <summary>座標杭打ちデータ</summary>
        private StakeoutCoordData m_Data;

        /// <summary>杭打ち観測ページ</summary>
        private StakeoutCoordMeasureForm m_MeasureForm;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Text = Properties.Resources.LogFamilyStkCoord;
            this.Name = "StakeoutCoordPageForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutCoordPageForm(StakeoutCoordData data)
        {
            try
            {
                // The wait cursor covers form and page construction; the finally block restores
                // the default cursor on success and failure alike.
                Cursor.Current = Cursors.WaitCursor;
                m_Data = data;
                InitializeComponent();

                // 杭打ち観測ページ
                m_MeasureForm = new StakeoutCoordMeasureForm(m_Data);
                m_MeasureForm.EndMessage = Properties.Resources.QueMes_EndSurvey;
                // The end message is set before the page is added, so it is in place however the
                // page is left.
                Add(m_MeasureForm);

                // Page 0 is the only page added.
                MoveToTheStartPage(0);
            }
            catch (System.Exception ex)
            {
                Cursor.Current = Cursors.Default;
                UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 杭打ち観測ページから戻った時（キャンセル・記録後）は一覧に戻る
        /// </summary>
        protected override void OnPageDecrement()
        {
            base.OnPageDecrement();
            // With a single page there is nothing earlier to return to, so CloseAll(false) ends
            // the page set after the base handling.
            CloseAll(false);
        }
    }
}
