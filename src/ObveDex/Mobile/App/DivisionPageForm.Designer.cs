using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形管理 ページ制御画面
    /// </summary>
    internal sealed class DivisionPageForm : ObveDex.Mobile.UIParts.BaseFormPageManage
    {
        #region 後始末

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionPageForm));
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // DivisionPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div";
            this.Name = "DivisionPageForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        #region メンバ
        // 出来形データクラス
        private DivisionData m_Data;
        // 座標選択メインページ
        private DivisionInitialForm m_initialForm;

        // ステークアウト結果表示ページ
        private DivisionResultForm m_ResultForm;


        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DivisionPageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DivisionPageForm(DivisionData data)
        {
            try
            {
                // 砂カーソルを表示
                Cursor.Current = Cursors.WaitCursor;
                // 受け取ったデータクラスを変数に保存
                m_Data = data;

                // Windows フォーム デザイナ サポートに必要です。
                InitializeComponent();

                // 画面の初期設定
                Init();
            }
            catch (System.Exception ex)
            {
                // 砂カーソルを画面のデフォルトに戻す
                Cursor.Current = Cursors.Default;
                // 例外発生
                UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                // 砂カーソルを画面のデフォルトに戻す
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// 初期設定
        /// </summary>
        private void Init()
        {
            // 出来形管理　目次画面
            if (null == m_initialForm)
            {
                m_initialForm = new DivisionInitialForm(m_Data);
                Add(m_initialForm);
            }

            // ステークアウト結果表示ページ
            if (null == m_ResultForm)
            {
                m_ResultForm = new DivisionResultForm(m_Data);
                Add(m_ResultForm);
            }

            //最初の画面を表示
            MoveToTheStartPage(0);
        }

        #endregion
    }
}
