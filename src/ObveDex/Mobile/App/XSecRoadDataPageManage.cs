/*
 * Holds the page that lists road cross-section radial observation data. The constructor that takes
 * data stores the data object, then builds one list-selection page from it, registers that page
 * with Add and moves to page index 0. The constructor without parameters only lays out the form;
 * it adds no data and no pages.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断放射観測データのページ管理フォームです
    /// </summary>
    internal sealed class XSecRoadDataPageManage : BaseFormPageManage
    {
        #region [フィールド]

        /// <summary>
        /// Shared data object passed to the selection page. Only the data-taking constructor sets
        /// it, so it stays null when the form is built without parameters.
        /// </summary>
        XSecRoadData m_Data;                    //! 横断観測放射データ
        XSecRoadListSelectForm m_ListSelectForm;//! 横断放射観測選択フォーム

        private System.ComponentModel.IContainer components;

        #endregion // [フィールド]

        #region [コンストラクタ]

        /// <summary>
        /// 引数なしコンストラクタ
        /// </summary>
        public XSecRoadDataPageManage(
            )
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecRoadDataPageManage(
            XSecRoadData data )
        {
            InitializeComponent();

            m_Data = data;

            // Init has to run after m_Data is assigned, because the selection page is built from
            // m_Data.
            Init();
        }

        #endregion // [コンストラクタ]

        #region [プライベート関数]
        //! フォームの初期化
        private void Init(
            )
        {
            // 横断放射観測選択フォーム
            if ( null == m_ListSelectForm )
            {
                // The null check keeps this to at most one selection page, even if Init were
                // called again.
                m_ListSelectForm = new XSecRoadListSelectForm( m_Data );
                Add( m_ListSelectForm );
            }

            // Page selection comes after Add, so index 0 already has a page to show.
            MoveToTheStartPage( 0 );
        }
        #endregion // [プライベート関数]

        #region [Dispose処理]
        /// <summary>
        /// リソースをクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on explicit disposal; on the finalizer path
            // (disposing false) the call just goes to the base.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion // [Dispose処理]

        #region [コンポーネント初期化]
        private void InitializeComponent(
            )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( XSecRoadDataPageManage ) );
            this.SuspendLayout();
            // 
            // XSecRoadDataPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources( this, "$this" );
            this.Name = "XSecRoadDataPageManage";
            this.ResumeLayout( false );
        }
        #endregion // [コンポーネント初期化]
    }
}
