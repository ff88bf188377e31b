/*
 * Wraps a RoadCadControl taken from RoadCadStaticInstance, forwarding road data setup and removal
 * and exposing the cross-section lists that the control computes. SetNewInstance swaps the held
 * control, after which every property and method works on the replacement. The rotation and the
 * RoadDataSetuped handler are kept here, and the handler is stored in a static field.
 */
namespace ObveDex.Mobile.App
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections.Generic;
	using ObveDex.Mobile.Common;
	using ObveDex.Mobile.UIParts;
	using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.DBManager;

	/// <summary>
	/// 
	/// RoadCadComponent クラス
	/// 
	/// 道路線形地図ビュー CAD コンポーネント
	/// 
	/// </summary>
    public partial class RoadCadComponent : Component
	{
		#region field

		private RoadCadControl m_CadControl;
		private CadControl.Rotation m_CurrentRotation;

		// RoadCadControlの変更を通知するイベント
		private static EventHandler m_RoadDataSetuped;

		# endregion

        #region プロパティ

		/// <summary>
		/// 
		/// 中心線のデータを使用する辺長法計算時に計算された横断情報を取得します。
		/// 
		/// </summary>
		public List<XSectionData> XSectionDataAll
		{
			get { return m_CadControl.XSectionDataAll; }
		}

		/// <summary>
		/// 
		/// 中心線のデータを使用する辺長法計算時に計算された横断情報を取得します。
		/// 
		/// </summary>
		public List<XSectionData> XSectionDataCtrl
		{
			get { return m_CadControl.XSectionDataCtrl; }
		}

		/// <summary>
		/// RoadCadControlクラスのインスタンスあるいはnullを返します。
		/// </summary>
		public RoadCadControl RoadCadControl
		{
			get { return this.m_CadControl; }
		}

		/// <summary>
		/// 現在設定している 回転角を取得/設定します。
		/// </summary>
		public CadControl.Rotation CurrentRotation
		{
			get { return this.m_CurrentRotation; }
			set { this.m_CurrentRotation = value; }
		}

		/// <summary>
		/// 線形データ変更時に発生するイベントを取得/設定します。
		/// </summary>
		public EventHandler RoadDataSetuped
		{
			// Because the backing field is static, setting this through any instance replaces the
			// handler for all RoadCadComponent instances.
			get { return RoadCadComponent.m_RoadDataSetuped; }
			set { RoadCadComponent.m_RoadDataSetuped = value; }
		}

        #endregion

		#region 外部へ公開するメンバ (コンストラクタ)

		/// <summary>
		/// 
		/// デフォルトコンストラクタ。
		/// 
		/// </summary>
        private RoadCadComponent()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 
		/// デフォルトコンストラクタ。
		/// </summary>
		public RoadCadComponent(IContainer container)
		{
			// Adding the component to the container first means that disposing the container also
			// disposes this component.
			container.Add(this);

			this.InitializeComponent();

			// GetInstance receives false here and true in SetNewInstance.
			this.m_CadControl = RoadCadStaticInstance.GetInstance(false);
		}
		#endregion

		#region method

		/// <summary>
		/// 
		/// 道路線形データをCADコントロールへ設定する。
		/// 
		/// </summary>
		public void SetupRoadData(DataCenter instance)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Any exception from the control's setup is discarded without a message, and the
				// finally block always restores the default cursor.
				this.m_CadControl.SetupRoadData(instance);
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// 
		/// 道路線形データを CAD コントロールから削除する。
		/// 
		/// </summary>
		public void ClearRoadData(DataCenter instance)
		{
            // Unlike SetupRoadData, this lets exceptions reach the caller and leaves the cursor
            // unchanged.
            this.m_CadControl.ClearRoadData(instance);
		}

		#endregion

        #region プライベートメソッド

        /// <summary>
        /// CAD コントロールのインスタンスを生成する。
        /// </summary>
        public void SetNewInstance()
        {
            this.m_CadControl = RoadCadStaticInstance.GetInstance(true);
        }
        #endregion
	}
}
