/*
 * Runs the multi-page station setup dialog for one setup type. The constructor stores the shared
 * StationSetupData and builds StationSetupTools over it, runs the designer setup, then Init picks
 * a first page from StationSetupType. Each Init_ method clears the tools, sets the type again,
 * creates its page once, adds it to the base page manager and moves to page 0. Only the known
 * point, resection, benchmark and known-line types get a page. Any other type leaves the dialog
 * without pages.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 器械点設置のページ管理フォーム
    /// </summary>
    /// <created>
    /// </created>
    /// <history>
    /// </history>
    internal sealed class StationSetupPageManage : BaseFormPageManage
    {
        // ===========================================================================
        #region "定数、enum等の宣言"
        #endregion

        // ===========================================================================
        #region "変数の宣言"
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The same instance the caller passed in. Pages write into it, and the caller reads it
        /// after the dialog closes.
        /// </summary>
        private StationSetupData m_Data;
        /// <summary>
        /// Built over the same data object, so the Clear call in each Init_ method acts on the
        /// shared data.
        /// </summary>
        private StationSetupTools m_Tools;

        // 既知点の設置
        private KnownPoint_InstrumentForm m_KnownPoint_Instrument;

        // 後方交会法点
        private ResectionPoints_CoordForm m_ResectionPoints_Coord;

        // H点の設置
        private Benchmark_CoordForm m_Benchmark_Coord;
        // 既知線分上の設置
        private X_AngleCoordForm m_xAngleCoord;
        #endregion

        // ===========================================================================
        #region "プロパティ"
        #endregion

        // ===========================================================================
        #region "メソッド"
        #region "Disposeメソッド"
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing and the container exists, then
            // lets the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationSetupPageManage));
            this.SuspendLayout();

            resources.ApplyResources(this.panel_Top, "panel_Top");
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");


            // 
            // StationSetupPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            resources.ApplyResources(this, "$this");
            this.MenuItemEndVisible = true;
            this.Name = "StationSetupPageManage";
            this.ResumeLayout(false);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Private コンストラクタ
        /// </summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history>
        private StationSetupPageManage()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        // コンストラクタ
        public StationSetupPageManage(StationSetupData data)
        {
            // The wait cursor covers construction. An exception is shown to the user and not
            // rethrown, so the caller still receives a form, possibly without a page.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                m_Data = data;
                m_Tools = new StationSetupTools(data);

                // コンポジット デザイナ サポートに必要です。
                InitializeComponent();

                // Must run after InitializeComponent and after m_Data is set, because it reads
                // StationSetupType and adds pages to the base panels.
                Init();
            }
            catch(Exception e)
            {
                // The cursor is reset before the message box so the user does not see a wait
                // cursor while it is shown. The finally block resets it again on every path.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        // ___________________________________________________________________________
        #region "publicメソッド"

        #endregion

        // ___________________________________________________________________________
        #region "privateメソッド"
        /// <summary>
        /// Methodの初期化
        /// </summary>
        private void Init()
        {
            // The switch covers only four setup types. Types such as BSCheck have no case, and no
            // page is added for them.
            switch (m_Data.StationSetupType)
            {
                case StationSetupType.KnownPoint:
                    Init_KnownPoint();
                    break;
                case StationSetupType.ResectionPoints:
                    Init_ResectionPoints();
                    break;
                case StationSetupType.Benchmark:
                    Init_BenchiMark();
                    break;
                case StationSetupType.X:
                    Init_X();
                    break;
            }   
        }

        /// <summary>
        /// 既知点の設置
        /// </summary>
        private void Init_KnownPoint()
        {
            // Clearing through the tools comes first so the page starts from empty setup values.
            m_Tools.Clear();
            m_Data.StationSetupType = StationSetupType.KnownPoint;

            // 一枚目のページ (1)器械高／点の番号／座標の入力
            if (m_KnownPoint_Instrument == null)
            {
                // The page is created only when the field is null, so calling this again does not
                // add a duplicate page.
                m_KnownPoint_Instrument = new KnownPoint_InstrumentForm(StationSetupType.KnownPoint, m_Data);
                Add(m_KnownPoint_Instrument);
            }
            // Index 0 is the single page this flow adds.
            MoveToTheStartPage(0);
        }

        /// <summary>
        /// 後方交会法点の設置
        /// </summary>
        private void Init_ResectionPoints()
        {
            m_Tools.Clear();
            m_Data.StationSetupType = StationSetupType.ResectionPoints;

            // 一枚目のページ (1)器械高／点の番号／座標の入力
            if (m_ResectionPoints_Coord == null)
            {
                m_ResectionPoints_Coord = new ResectionPoints_CoordForm(m_Data);
                Add(m_ResectionPoints_Coord);
            }

            // Like the known-point flow, the resection flow starts on the one page it added.
            MoveToTheStartPage(0);
        }

        private void Init_X()
        {
            m_Tools.Clear();
            m_Data.StationSetupType = StationSetupType.X;

            // 一枚目のページ (1)器械高／点の番号／座標の入力
            if (m_xAngleCoord == null)
            {
                // The known-line flow uses one angle-and-coordinate page.
                m_xAngleCoord = new X_AngleCoordForm(m_Data);
                Add(m_xAngleCoord);
            }

            MoveToTheStartPage(0);
        }


        /// <summary>
        /// 器械高
        /// </summary>
        private void Init_BenchiMark()
        {
            // Benchmark setup also clears the shared data through the tools before its page is
            // shown.
            m_Tools.Clear();
            m_Data.StationSetupType = StationSetupType.Benchmark;

            // Created once and added once, then shown from index 0.
            if (m_Benchmark_Coord == null)
            {
                m_Benchmark_Coord = new Benchmark_CoordForm(m_Data);
                Add(m_Benchmark_Coord);
            }
            MoveToTheStartPage(0);
        }
        #endregion

        #endregion

        // ===========================================================================
        #region "イベント処理メソッド"
        #endregion
    }
}
