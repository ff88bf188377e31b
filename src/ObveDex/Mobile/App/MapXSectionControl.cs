/*
 * Provides two cross-section drawing pages built on BaseMapXSectionForm. The first has previous
 * and next buttons that step through cross sections. The second is reduced to a cancel-style
 * button. When the first page steps, it asks the base class for the neighbouring cross section,
 * passes its ID and BuildForm with the shared SelectedXSection to XSectionControlEx, then updates
 * the name label and CAD control and re-evaluates which step buttons are enabled. OK raises
 * OnButtonOKClick before the page closes. The reduced page sets its OK type to None and wires only
 * the cancel event.
 */
using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	#region 横断図作成（[<<前][次>>]ボタン有り）

	/// <summary>
	/// 横断図作成クラス（[<<前][次>>]ボタンあり） [Ver1.5.0] 2010.09.17
	/// 
	/// ◎マスタによる操作を認めない。
	/// 
	/// 表示方法　　　Ｘ－Ｙ
	/// 基準方向　　　Ｙ－Ｘ
	/// 測地系　　　　任意
	/// 単位　　　　　ｍ、ｍｍ
	/// 小数点以下桁数　３桁
	/// 
	/// [Ver1.5.1] 2010.10.04 横断図切り替え時の処理修正
	/// </summary>
	internal sealed class MapXSectionControlForm : BaseMapXSectionForm
	{
		#region 宣言
		#endregion
		#region 構築

		/// <summary>
		/// 横断図作成クラスのデフォルトコンストラクタ。
		/// </summary>
		public MapXSectionControlForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 横断図作成クラスのコンストラクタ。
		/// </summary>
		/// <param name="dc">DataOperationクラス。</param>
		public MapXSectionControlForm( DataCenter dc )
			: base( dc )
		{
			// The base constructor receives the DataCenter before InitializeComponent runs.
			// InitializeComponent adjusts inherited controls such as panel_Top and
			// xSectionCadControl without creating them.
			InitializeComponent();
		}
		#endregion
		#region 開放

		/// <summary>
		/// 横断図作成クラスのリソースを開放する。
		/// </summary>
		/// <param name="disposing">アンマネージリソースを開放する場合は true。それ以外は false。</param>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose (disposing true) and
			// only when one exists. The base call follows in every case.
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
		#endregion
		#region 公開メソッド
		#endregion
		#region メソッド
		/// <summary>
		/// ページ読込時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The prev/next enabling below reads SelectedXSection only after the base load has
				// run, so it sees whatever that load left there.
				base.OnPageLoad(); //[Ver1.5.1] 2010.10.04 横断図切り替え時の処理修正

				//前・次ボタンの有効状態を設定する。
				SetButtonNextPrevEnabled( this.SelectedXSection, this.button_Prev, this.button_Next );
			}
			catch ( Exception ex )
			{
				// Any exception from loading or button setup is shown to the user instead of
				// propagating, and the page stays open.
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// OKボタンのクリック処理
		/// </summary>
		void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// The event is raised only when it has a subscriber. It fires before Close, so a
				// handler can still read this page's SelectedXSection.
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
		/// Event_ButtonPrev_Click
		void Event_ButtonPrev_Click( object sender, EventArgs e )
		{
			try
			{
				// Passing false asks for the previous cross section; Event_ButtonNext_Click passes
				// true for the next one.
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

			// A null result means no neighbouring cross section was returned. In that case the
			// drawing, label and button states are all left as they were.
			if ( null != sedata )
			{
				// The section is loaded into the page first, and the button states are then
				// computed from the same sedata.XSection so the two agree.
				SetupData( sedata.XSection );

				//前・次ボタンの有効状態を設定する。
				SetButtonNextPrevEnabled( sedata.XSection, this.button_Prev, this.button_Next );
			}
		}
		/// <summary>
		/// データの設定
		/// </summary>
		private void SetupData( XSection xSection )
		{
			// 共通部品横断図作成用
			XSectionControlEx.SetSelectedXSectionData( DataCenter, SelectedXSection, xSection.DbXSection.XSectionID, xSection.BuildForm );
			// The CAD control below is handed SelectedXSection, not xSection, so what it draws
			// follows whatever the XSectionControlEx call above left in that shared object.
			this.label_XSectionName.Text = xSection.Name;
			this.xSectionCadControl.SetupData( SelectedXSection );
		}
		/// <summary>
		/// [次>>]ボタンクリック処理
		/// </summary>
		/// Event_ButtonNext_Click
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
		/// <summary>
		/// This is attached to the base form's ButtonOKClick in InitializeComponent. It routes that
		/// event into the handler that has the exception guard.
		/// </summary>
		void form_ButtonOK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}

		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		/// <summary>
		/// This is attached to button_Prev.Click; button_Next_Click is attached to
		/// button_Next.Click in the same way.
		/// </summary>
		void button_Prev_Click( object sender, EventArgs e )
		{
			Event_ButtonPrev_Click( sender, e );
		}

		void button_Next_Click( object sender, EventArgs e )
		{
			Event_ButtonNext_Click( sender, e );
		}
		#endregion

		#region デザイナで生成したソース
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.button_Next = new BaseButton();
			this.button_Prev = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_XSectionName
			// 
			//[Ver1.5.0] 60 -> 48
			this.label_XSectionName.BackColor = System.Drawing.SystemColors.Control;
			this.label_XSectionName.Location = new System.Drawing.Point( 48, 1 );
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.Font = new System.Drawing.Font( "Arial", 10F );
			//[Ver1.5.0] 220 -> 208
			this.xSectionCadControl.Size = new System.Drawing.Size( 385, 208 );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.button_Next );
			this.panel_Top.Controls.Add( this.button_Prev );
			//[Ver1.5.0] 224 -> 232
			this.panel_Top.Size = new System.Drawing.Size( 537, 232 );
			this.panel_Top.Controls.SetChildIndex( this.button_Prev, 0 );
			this.panel_Top.Controls.SetChildIndex( this.button_Next, 0 );
			this.panel_Top.Controls.SetChildIndex( this.label_XSectionName, 0 );
			this.panel_Top.Controls.SetChildIndex( this.xSectionCadControl, 0 );
			// 
			// button_Next
			// 
			this.button_Next.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular,
			                                                 System.Drawing.GraphicsUnit.Point, 128);
			this.button_Next.ImagePosition = ImagePosition.Center;
			//[Ver1.5.0] UPdate
			this.button_Next.Location = new System.Drawing.Point( 465, 203 );
			this.button_Next.Name = "button_Next";
			//[Ver1.5.0]UPdate
			this.button_Next.Size = new System.Drawing.Size( 72, 26 );
			this.button_Next.TabIndex = 3;
			this.button_Next.Text = "次>>";
			this.button_Next.Click += new System.EventHandler( this.button_Next_Click );
			// 
			// button_Prev
			// 
			this.button_Prev.Font = new System.Drawing.Font( "MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular,
			                                                 System.Drawing.GraphicsUnit.Point, 128);
			this.button_Prev.ImagePosition = ImagePosition.Center;
			//[Ver1.5.0]UPdate
			this.button_Prev.Location = new System.Drawing.Point( 391, 203 );
			this.button_Prev.Name = "button_Prev";
			//[Ver1.5.0]UPdate
			this.button_Prev.Size = new System.Drawing.Size( 72, 26 );
			this.button_Prev.TabIndex = 2;
			this.button_Prev.TabStop = false;
			this.button_Prev.Text = "<<前";
			this.button_Prev.Click += new System.EventHandler( this.button_Prev_Click );
			// 
			// AutoScaleDimensions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// 
			// form_ClientSize
			// 
			this.ClientSize = new System.Drawing.Size( 632, 453 );
			this.Name = "MapXSectionControlForm";
			this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		#region コンポーネントクラスを宣言すると使用できます

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

		#endregion
		#region ボタン

		/// <summary>
		/// 次へボタン
		/// </summary>
		private BaseButton button_Next;
		/// <summary>
		/// 前へボタン。
		/// </summary>
		private BaseButton button_Prev;
		#endregion

		#region イベント処理
		/// <summary>
		/// OKクリック処理用デリゲート。
		/// </summary>
		public event System.EventHandler OnButtonOKClick;

		#endregion
	}
	#endregion

	#region 横断図作成（[次へ><<前]ボタン無し）

	//[Ver1.5.0] 2010.09.17 横断図作成クラスの新規追加
	/// <summary>
	/// 横断図作成クラス（[<<前][次>>]ボタン無し） [Ver1.5.0] 2010.09.17
	/// 
	/// ◎マスタによる操作を認めない。
	/// 
	/// 表示方法　　　Ｘ－Ｙ
	/// 基準方向　　　Ｙ－Ｘ
	/// 測地系　　　　任意
	/// 単位　　　　　ｍ、ｍｍ
	/// 小数点以下桁数　３桁
	/// </summary>
	internal sealed class MapXSectionUserForm : BaseMapXSectionForm
	{
		#region 宣言
		#endregion
		#region 構築

		/// <summary>
		/// 横断図作成クラスのデフォルトコンストラクタ。
		/// </summary>
		public MapXSectionUserForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 横断図作成クラスのコンストラクタ。
		/// </summary>
		/// <param name="dc">DataOperationクラス。</param>
		public MapXSectionUserForm( DataCenter dc )
			: base( dc )
		{
			// Construction is the same as on the stepping page. This layout adds no buttons and
			// hides OK by setting ButtonOKType to None.
			InitializeComponent();
		}
		#endregion
		#region 開放

		/// <summary>
		/// 横断図作成クラスのリソースを開放する。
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
		#endregion
		#region 公開メソッド
		#endregion
		#region メソッド

		/// <summary>
		/// Cancelボタンのクリック処理
		/// </summary>
		void Event_ButtonClose_Click( object sender, EventArgs e )
		{
			// Closing is the only action this page offers, and an error during it is shown rather
			// than thrown.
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
		/// Subscribed to ButtonCancelClick, so that event only closes this form.
		/// </summary>
		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonClose_Click( sender, e );
		}
		#endregion

		#region デザイナで生成したソース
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
			// label_XSectionName
			// 
			//[Ver1.5.0] 60 -> 48
			this.label_XSectionName.BackColor = System.Drawing.SystemColors.Control;
			this.label_XSectionName.Location = new System.Drawing.Point( 48, 1 );
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.Font = new System.Drawing.Font( "Arial", 10F );
			this.xSectionCadControl.Size = new System.Drawing.Size( 386, 208 );
			// 
			// panel_Top
			// 
			this.panel_Top.Size = new System.Drawing.Size( 540, 274 );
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
			this.Name = "MapXSectionUserForm";
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		#region コンポーネントクラスを宣言すると使用できます

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

		#endregion
		#region ボタン
		#endregion
		#region イベント処理
		#endregion
	}
	#endregion
}
