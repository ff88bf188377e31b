/*
 * Provides two cross-section result list pages built on BaseViewDetailXSectionForm; on each, the
 * fourth button opens a cross-section drawing page. The page with prev/next buttons creates one
 * MapXSectionControlForm on first use, subscribes to its OK event and registers it through
 * base.Add. On every visit it reinitialises that page with the current SelectedXSection and
 * XSectionDatas before MoveToThePage. When that drawing page's OK fires, its selection is copied
 * back here and OnPageLoad reruns. Stepping copies the neighbouring section, refreshes the list
 * and recomputes the buttons. The page without those buttons reuses one MapXSectionUserForm, only
 * assigns it the current selection, and copies nothing back.
 */
using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	#region 横断結果一覧編集（[<<前][次>>]ボタンあり）

	/// <summary>
	/// 平面図参照クラス・マスタ・未定義・確定などの分岐処理をレイアウトなどで制御。2010.09.07
	/// 
	/// ◎マスタによる操作を認めない。
	/// 
	/// 表示方法　　　Ｘ－Ｙ
	/// 基準方向　　　Ｙ－Ｘ
	/// 測地系　　　　任意
	/// 単位　　　　　ｍ、ｍｍ
	/// 小数点以下桁数　３桁
	/// </summary>
	internal sealed class ViewDetailXSectionControlForm : BaseViewDetailXSectionForm
	{
		#region 宣言

		/// <summary>
		/// [<<前][次>>]ボタンありの横断図作成フォーム
		/// </summary>
		private MapXSectionControlForm m_MapXSectionControl;
		#endregion
		#region 構築

		/// <summary>
		/// 横断結果一覧編集クラスのデフォルトコンストラクタ。
		/// </summary>
		public ViewDetailXSectionControlForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 横断結果一覧編集クラスのコンストラクタ。
		/// </summary>
		/// <param name="dc">DataOperationクラス。</param>
		public ViewDetailXSectionControlForm( DataCenter dc )
			: base( dc )
		{
			InitializeComponent();
			// InitializeListView runs only in the DataCenter constructor, after
			// InitializeComponent has resized listView and listViewXsecInfo. The parameterless
			// constructor builds the layout only.
			InitializeListView();
		}
		#endregion
		#region 開放

		/// <summary>
		/// 横断結果一覧編集クラスのリソースを開放する。
		/// </summary>
		/// <param name="disposing">アンマネージリソースを開放する場合は true。それ以外は false。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region 公開プロバティ
		#endregion
		#region プロパティ
		#region イベント処理

		/// <summary>
		/// OKクリック処理用デリゲート。
		/// </summary>
		public event System.EventHandler OnButtonOKClick;

		/// <summary>
		/// ページ読込時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The prev/next enabling below reads SelectedXSection after the base load.
				// xSectionMap_ButtonOK_Click reruns this whole method after copying a selection
				// back.
				base.OnPageLoad();

				//前・次ボタンの有効状態を設定する。
				SetButtonNextPrevEnabled( this.SelectedXSection, this.button_Prev, this.button_Next );
			}
			catch ( Exception ex )
			{
				// Load errors are shown to the user and not propagated, so the list page stays
				// open with whatever state it reached.
				ExceptionMessage.Show( ex );
			}
		}
		#endregion
		#region 公開メソッド
		#endregion
		#region メソッド
		/// <summary>
		/// 変更横断図表示ボタンのクリック処理
		/// </summary>
		void Evet_ButtonAllMap_Click( object sender, EventArgs e )
		{
			try
			{
				using ( MapRoadXSectionForm frm = new MapRoadXSectionForm( this.DataCenter, SelectedXSection ) )
				{
					if ( System.Windows.Forms.DialogResult.OK == frm.ShowDialog() )
					{
						CopyXSection( frm.SelectedXSection );
						SetListView( frm.SelectedXSection );
						SetButtonNextPrevEnabled( frm.SelectedXSection, this.button_Prev, this.button_Next );
					}
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// 横断図ボタンのクリック処理
		/// </summary>
		void Event_ButtonXSectionMap_Click( object sender, EventArgs e )
		{
			try
			{
				//横断図作成を転用・・・横断作成
				if ( null == m_MapXSectionControl )
				{
					// The drawing page is created once and kept in m_MapXSectionControl. The OK
					// subscription and base.Add happen only on this first pass, so repeated clicks
					// neither register the page twice nor stack duplicate handlers.
					m_MapXSectionControl = new MapXSectionControlForm( this.DataCenter );

					//OKクリック時
					m_MapXSectionControl.OnButtonOKClick += new System.EventHandler( this.xSectionMap_ButtonOK_Click );

					base.Add( m_MapXSectionControl );
				}
				// This runs on every click, so the drawing page always starts from this page's
				// current SelectedXSection and XSectionDatas, even after the list has been stepped
				// with prev/next.
				m_MapXSectionControl.InitXSection( SelectedXSection, XSectionDatas );

				// By this point the page has been registered through base.Add, either on this
				// click or on an earlier one.
				base.MoveToThePage( m_MapXSectionControl );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// OKクリック処理用デリゲート。
		/// </summary>
		private void xSectionMap_ButtonOK_Click( Object sender, EventArgs e )
		{
			try
			{
				// The drawing page can step to a different section with its own buttons, so its
				// SelectedXSection is copied into this page first. OnPageLoad then reruns the base
				// load and recomputes the prev/next buttons for the copied section.
				CopyXSection( m_MapXSectionControl.SelectedXSection );
				OnPageLoad();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// 登録ボタンのクリック処理
		/// </summary>
		void Event_ButtonListView_Click( object sender, EventArgs e )
		{
			try
			{
				// This handler is reached from the base ButtonOKClick through
				// button_ListView_Click. The event fires before Close so subscribers can read this
				// page's selection while it is still open.
				if ( OnButtonOKClick != null )
					OnButtonOKClick( this, EventArgs.Empty );

				//ページを閉じる
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// Cancelボタンのクリック処理
		/// </summary>
		void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				//ページを閉じる
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// [<<前]ボタンクリック処理
		/// </summary>
		void Event_ButtonPrev_Click( object sender, EventArgs e )
		{
			try
			{
				// Passing false steps back; Event_ButtonNext_Click passes true to step forward.
				XSectionNextPrev( false );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// 横断図の読み込み処理(次 or 前を指定した表示)
		/// </summary>
		private void XSectionNextPrev( bool mode )
		{
			//横断図情報の追加と選択された横断図情報の取得
			XSectionData sedata = GetXSectionDataNextPrev( this.SelectedXSection, mode );

			// A null result leaves the selection, the list and both button states unchanged.
			if ( null != sedata )
			{
				// The section is copied into this page's selection first, and the list and button
				// states are then rebuilt from that same section.
				CopyXSection( sedata.XSection );
				SetListView( sedata.XSection ); //[Ver1.3.3] 2010.06.015 次へ前へボタンで、編集不可の横断データを開くとラベルが更新されない。
				//前・次ボタンの有効状態を設定する。
				SetButtonNextPrevEnabled( sedata.XSection, this.button_Prev, this.button_Next );
			}
		}

		/// <summary>
		/// [次>>]ボタンクリック処理
		/// </summary>
		void Event_ButtonNext_Click( object sender, EventArgs e )
		{
			try
			{
				XSectionNextPrev( true );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		void button_AllMap_Click( object sender, EventArgs e )
		{
			Evet_ButtonAllMap_Click( sender, e );
		}

		/// <summary>
		/// This and the neighbouring one-line handlers are the targets wired in
		/// InitializeComponent. Each forwards to the corresponding guarded Event_ handler.
		/// </summary>
		void button_XSectionMap_Click( object sender, EventArgs e )
		{
			Event_ButtonXSectionMap_Click( sender, e );
		}

		void button_ListView_Click( object sender, EventArgs e )
		{
			Event_ButtonListView_Click( sender, e );
		}

		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		void button_Prev_Click( object sender, EventArgs e )
		{
			Event_ButtonPrev_Click( sender, e );
		}

		void button_Next_Click( object sender, EventArgs e )
		{
			Event_ButtonNext_Click( sender, e );
		}
		#endregion
		#endregion

		#region デザイナで生成したソース

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.button_Prev = new BaseButton();
			this.button_Next = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			//[Ver1.5.0]166 -> 180
			this.tabControl.Size = new System.Drawing.Size( 546, 180 );
			// 
			// listView
			// 
			//[Ver1.5.0] 204 -> 152
			this.listView.Size = new System.Drawing.Size( 542, 152 );
			// 
			// listViewXsecInfo
			// 
			//[Ver1.5.0] 214 -> 152
			this.listViewXsecInfo.Size = new System.Drawing.Size( 542, 152 );
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F );
			this.button_Fourth.Text = "横断図";
			this.button_Fourth.Visible = true;
			this.button_Fourth.Click += new System.EventHandler( this.button_XSectionMap_Click );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.button_Next );
			this.panel_Top.Controls.Add( this.button_Prev );
			//[Ver1.5.0]255 -> 232
			this.panel_Top.Size = new System.Drawing.Size( 546, 232 );
			this.panel_Top.Controls.SetChildIndex( this.button_Prev, 0 );
			this.panel_Top.Controls.SetChildIndex( this.button_Next, 0 );
			this.panel_Top.Controls.SetChildIndex( this.tabControl, 0 );
			// 
			// button_Prev
			// 
			this.button_Prev.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular,
			                                                 System.Drawing.GraphicsUnit.Point, 128);
			this.button_Prev.ImagePosition = ImagePosition.Center;
			this.button_Prev.Location = new System.Drawing.Point( 390, 206 );
			this.button_Prev.Name = "button_Prev";
			this.button_Prev.Size = new System.Drawing.Size( 72, 26 );
			this.button_Prev.TabIndex = 17;
			this.button_Prev.Text = "<< 前";
			this.button_Prev.Click += new System.EventHandler( this.button_Prev_Click );
			// 
			// button_Next
			// 
			this.button_Next.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular,
			                                                 System.Drawing.GraphicsUnit.Point, 128);
			this.button_Next.ImagePosition = ImagePosition.Center;
			this.button_Next.Location = new System.Drawing.Point( 465, 205 );
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new System.Drawing.Size( 72, 26 );
			this.button_Next.TabIndex = 18;
			this.button_Next.Text = "次 >>";
			this.button_Next.Click += new System.EventHandler( this.button_Next_Click );
			// 
			// AutoScaleDimensions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// 
			// form_ClientSize
			// 
			this.ClientSize = new System.Drawing.Size( 632, 453 );
			this.Name = "ViewDetailXSectionControlForm";
			this.ButtonOKClick += new System.EventHandler( this.button_ListView_Click );
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		#region ボタン

		/// <summary>
		/// 前へボタン。
		/// </summary>
		private BaseButton button_Prev;
		/// <summary>
		/// 次へボタン
		/// </summary>
		private BaseButton button_Next;
		#endregion
	}
	#endregion

	#region 横断結果一覧編集（[次へ><<前]ボタン無し）

	//[Ver1.5.0] 2010.09.17 [次へ><<前]ボタン無しで画面表示
	/// <summary>
	/// 平面図参照クラス・マスタ・未定義・確定などの分岐処理をレイアウトなどで制御。2010.09.07
	/// 
	/// ◎マスタによる操作を認めない。
	/// 
	/// 表示方法　　　Ｘ－Ｙ
	/// 基準方向　　　Ｙ－Ｘ
	/// 測地系　　　　任意
	/// 単位　　　　　ｍ、ｍｍ
	/// 小数点以下桁数　３桁
	/// </summary>
	internal sealed class ViewDetailXSectionUserForm : BaseViewDetailXSectionForm
	{
		#region 宣言

		/// <summary>
		/// [<<前][次>>]ボタン無しのフォームを内部で使用するためのフォーム変数
		/// </summary>
		private MapXSectionUserForm m_MapXSectionUser;
		#endregion
		#region 構築

		/// <summary>
		/// 横断結果一覧編集クラスのデフォルトコンストラクタ。
		/// </summary>
		public ViewDetailXSectionUserForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 横断結果一覧編集クラスのコンストラクタ。
		/// </summary>
		/// <param name="dc">DataOperationクラス。</param>
		public ViewDetailXSectionUserForm( DataCenter dc )
			: base( dc )
		{
			InitializeComponent();
			// As on the stepping page, the list view is set up only when a DataCenter is supplied,
			// after the designer layout has sized it.
			InitializeListView();
		}
		#endregion
		#region 開放

		/// <summary>
		/// 横断結果一覧編集クラスのリソースを開放する。
		/// </summary>
		/// <param name="disposing">アンマネージリソースを開放する場合は true。それ以外は false。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region 公開プロバティ
		#endregion
		#region プロパティ
		/// <summary>
		/// ページ読込時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// This page has no prev/next buttons to refresh, so only the base load runs, under
				// the same exception guard.
				base.OnPageLoad();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion
		#region 公開メソッド
		#endregion
		#region メソッド
		/// <summary>
		/// 横断図ボタンのクリック処理
		/// </summary>
		void Event_ButtonXSectionMap_Click( object sender, EventArgs e )
		{
			try
			{
				//横断図作成を転用する
				if ( null == m_MapXSectionUser )
				{
					// The drawing page is created and registered once. No OK handler is
					// subscribed, so nothing chosen there flows back into this page.
					m_MapXSectionUser = new MapXSectionUserForm( this.DataCenter );

					base.Add( m_MapXSectionUser );
				}
				// The selection is assigned on every click so the drawing page shows this page's
				// current section. Unlike the stepping page, InitXSection and XSectionDatas are
				// not used here.
				m_MapXSectionUser.SelectedXSection = this.SelectedXSection;

				base.MoveToThePage( m_MapXSectionUser );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// 登録ボタンのクリック処理
		/// </summary>
		void Event_ButtonListView_Click( object sender, EventArgs e )
		{
			try
			{
				//ページを閉じる
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// Cancelボタンのクリック処理
		/// </summary>
		void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			// Cancel is the only active button type on this page (OK is set to None), and it just
			// closes the page.
			try
			{
				//ページを閉じる
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		void button_XSectionMap_Click( object sender, EventArgs e )
		{ 
			Event_ButtonXSectionMap_Click( sender, e);
		}
		/// <summary>
		/// This is attached to the base ButtonCancelClick in InitializeComponent and routes it into
		/// the guarded close handler.
		/// </summary>
		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}
		#endregion

		#region デザイナで生成したソース
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point( 0, 23 );
			//[611] 240 -> 209
			this.tabControl.Size = new System.Drawing.Size( 540, 209 );
			// 
			// listView
			// 
			//[611] 220 -> 178
			this.listView.Size = new System.Drawing.Size( 536, 178 );
			// 
			// listViewXsecInfo
			// 
			//[611] 220 -> 178 -> 182
			this.listViewXsecInfo.Size = new System.Drawing.Size( 536, 182 );
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F );
			this.button_Fourth.Text = "横断図";
			this.button_Fourth.Visible = true;
			this.button_Fourth.Click += new System.EventHandler( this.button_XSectionMap_Click );
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Size = new System.Drawing.Size( 150, 32 ); //[Ver1.5.0] 2010.09.17
			// 
			// AutoScaleDimensions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Cancel;
			this.ButtonOKType = ButtonOKType.None;
			// 
			// form_ClientSize
			// 
			this.ClientSize = new System.Drawing.Size( 632, 453 );
			this.Name = "ViewDetailXSectionUserForm";
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		#region コンポーネントクラスを宣言すると使用できます...
		#endregion
		#region ボタン
		#endregion
		#region イベント処理
		#endregion
	}
	#endregion
}
