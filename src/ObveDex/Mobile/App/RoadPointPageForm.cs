/*
 * Hosts the road-point measurement page flow, seeded with one RoadPointInitialForm built from the
 * road data and opened at page 0. The constructor shows a wait cursor while the layout and Init
 * run, shows any exception to the user and always restores the default cursor.
 */
using System;
using System.Xml.XPath;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.UIParts.CoordinateControlEx;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路点計測画面
    /// </summary>
    internal sealed class RoadPointPageForm : BaseFormPageManage
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用データ
        /// </summary>
        private RoadData m_Data;

        /// <summary>
        /// RoadPointInitialForm
        /// </summary>
        private RoadPointInitialForm m_InitialForm;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadPointPageForm));
            this.SuspendLayout();
            // 
            // RoadPointPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "RoadPointPageForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">道路データ</param>
        public RoadPointPageForm(RoadData data)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                m_Data = data;

                InitializeComponent();

                Init();
            }
            catch (Exception ex)
            {
                // The default cursor is restored before the error message so the dialog does not
                // appear under a wait cursor; the finally block restores it on success too.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        private void Init()
        {
            // The initial page is created and added only once, even if Init runs again;
            // MoveToTheStartPage(0) then moves to page index 0.
            if (m_InitialForm == null)
            {
                m_InitialForm = new RoadPointInitialForm(m_Data);
                Add(m_InitialForm);

            }
            MoveToTheStartPage(0);
        }
    }
}
