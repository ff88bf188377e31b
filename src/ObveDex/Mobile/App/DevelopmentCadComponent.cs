using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.App;
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 開発図作図処理を行う。
    /// </summary>
    public class DevelopmentCadComponent : Component
    {
        #region メンバ変数

        private DevelopmentCadControl m_CadControl;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion メンバ変数

        #region コンストラクタ

		/// <summary>
		/// This constructor leaves m_CadControl null. SetupRoadData, ClearLayer and the property
		/// only work after SetNewInstance has been called.
		/// </summary>
		private DevelopmentCadComponent()
        {
            //
            // この呼び出しは、コンポーネント デザイナで必要です。
            //
            InitializeComponent();
		}
        /// <summary>
        /// 開発図作図処理を行う。
        /// </summary>
        /// <param name="container">コンポーネント</param>
        public DevelopmentCadComponent(IContainer container)
        {
            container.Add(this);
            //
            // この呼び出しは、コンポーネント デザイナで必要です。
            //
            InitializeComponent();

            // Passing false takes the control from DevelopmentCadStaticInstance instead of forcing
            // a new one. Every component built through this constructor may therefore draw on the
            // same control.
            m_CadControl = DevelopmentCadStaticInstance.GetInstance(false);
		}

		#endregion

        #region 公開メソッド
        /// <summary>
        /// インスタンスを設定する
        /// </summary>
        /// <param name="instance">データ</param>
        public void SetupRoadData(DataCenter instance)
        {
            try
            {
                // Cursor.Current is restored in finally, so the wait cursor ends even when
                // SetupData throws. The catch then shows that exception, so the user can tell
                // that setup failed, and the caller goes on with the drawing made so far.
                Cursor.Current = Cursors.WaitCursor;
                // データをセットアップ
                this.m_CadControl.SetupData(instance);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// CADのインスタンスを作り直す
        /// </summary>
        public void SetNewInstance()
        {
            // Passing true asks DevelopmentCadStaticInstance for a recreated control. The
            // DevelopmentCadControl property returns the new one from then on, so a reference read
            // before this call still points at the earlier control.
            this.m_CadControl = DevelopmentCadStaticInstance.GetInstance(true);
        }
        #endregion
        #region プロパティ

        /// <summary>
        /// CADコントロール管理用クラスのインスタンスを取得する。
        /// </summary>
        public DevelopmentCadControl DevelopmentCadControl
        {
            get
            {
                return this.m_CadControl;
            }
        }

        #endregion

        #region

        /// <summary>
        /// 開発図レイヤを削除する
        /// </summary>
        public void ClearLayer()
        {
            m_CadControl.DeleteLayer_Development();
        }
        #endregion
        #region Dispose
        /// <summary>
        /// 使用されているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. The CAD control comes from the static
            // instance, so this component does not dispose it.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {components = new System.ComponentModel.Container();}
        #endregion
    }
}
