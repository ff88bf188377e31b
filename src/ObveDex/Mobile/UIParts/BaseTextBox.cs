/*
 * A TextBox that hands its focus, validation, text and read-only behaviour to a BaseComboTextTool,
 * which is built on a BaseComboTextParent wrapping this control. Both constructors create the
 * parent first and the tool from it, then attach the virtual hooks OnGetFocus, OnCheckInputData,
 * OnCreateString and OnCheckValidatingCancel so subclasses can override them. The shadowing Text,
 * Location, Visible and Size setters pass changes on to the parent only while ReadOnly is true.
 * GotFocus sets m_FocusedFlag and opens the input panel; LostFocus runs the tool's LostFocus only
 * if that flag is set, then clears it. Every event handler returns at once in design mode and
 * shows exceptions through ExceptionMessage instead of letting them leave the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	// BaseTextBoxのクラス。
	public class BaseTextBox : TextBox
	{
		/// <summary>文字制御の親。</summary>
		protected BaseComboTextParent m_ToolParent;
		/// <summary>ベースツール。</summary>
		BaseComboTextTool m_BaseTool;
		/// <summary>フォーカスを最後に与えられたフラグ。
		/// Validatingイベントにフォーカスを他ボタンに与えたことを通知する。</summary>
		bool m_FocusedFlag = false;
		private System.ComponentModel.IContainer components;

		#region 初期化

		public BaseTextBox()
		{
			// このメソッドの呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// InitializeComponent runs before this line, so m_ToolParent is still null during it;
			// the null checks in the properties allow for that.
			m_ToolParent = new BaseComboTextParent(this, false);

			// ベースツールに親を渡す。
			m_BaseTool = new BaseComboTextTool(m_ToolParent);

			// ベースツールのイベントを登録。
			m_BaseTool.OnGetFocus		   += new BaseComboTextTool.EventDelegate(OnGetFocus);
			m_BaseTool.OnCheckInputData	   += new BaseComboTextTool.EventBoolDelegate(OnCheckInputData);
			m_BaseTool.OnCreateString	   += new BaseComboTextTool.EventDelegate(OnCreateString);
			m_BaseTool.OnCheckValidatingCancel += new BaseComboTextTool.EventDelegate(OnCheckValidatingCancel);

		}

		/// <summary>
		/// フォームにホストされた新しいコンポーネントを作成します -
		/// 基本コンポーネントはフォームに自動的には追加されません。
		/// これは、IContainer サポートが必要な
		/// ホスト フォームにコンポーネントを追加するために使用できます。
		/// </summary>
		/// <param name="container">コンポーネントの容器</param>
		public BaseTextBox(System.ComponentModel.IContainer container)
		{
			///
			/// Windows.Forms クラス コンポジション デザイナ サポートに必要です。
			///
			container.Add(this);

			// The designer container is joined before initialization, then the wiring is the same
			// as in the parameterless constructor.
			InitializeComponent();
			m_ToolParent = new BaseComboTextParent(this, false);

			// ベースツールに親を渡す。
			m_BaseTool = new BaseComboTextTool(m_ToolParent);

			// ベースツールのイベントを登録。
			m_BaseTool.OnGetFocus			   += new BaseComboTextTool.EventDelegate(OnGetFocus);
			m_BaseTool.OnCheckInputData			   += new BaseComboTextTool.EventBoolDelegate(OnCheckInputData);
			m_BaseTool.OnCreateString			   += new BaseComboTextTool.EventDelegate(OnCreateString);
			m_BaseTool.OnCheckValidatingCancel += new BaseComboTextTool.EventDelegate(OnCheckValidatingCancel);
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// This property hides TextBox.ReadOnly and keeps the flag in m_ToolParent; base.ReadOnly
		/// is never set here. The getter returns false while m_ToolParent is null.
		/// </summary>
		public bool ReadOnly
		{
			get{ return ( null != m_ToolParent ) && ( m_ToolParent.ReadOnly ); }
			set
			{
				if( null != m_ToolParent )
				{
					m_ToolParent.ReadOnly = value;
					// 直ちにReadOnly込みのサイズを求める。
					m_ToolParent.SetReadOnly();
				}

			}
		}

		[System.ComponentModel.DefaultValue( "" )]
		public new string Text
		{
			get{ return base.Text; }
			set
			{
				base.Text = value;

				// The base text is always updated, and the parent gets a copy only in read-only
				// mode.
				if( ( ReadOnly ) && ( null != m_ToolParent ) )
				{
					m_ToolParent.Text = value;
				}
			}
		}

		public new Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;

				if( ( ReadOnly ) && ( null != m_ToolParent ) )
				{
					// In read-only mode the parent is told to follow the control's new position.
					m_ToolParent.ReadOnlyReLocation();
				}
			}
		}

		/// <summary>
		/// コントロールを表示するかしないかの値を制御する値。
		/// </summary>
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible  = value;

				if( ( ReadOnly ) && ( null != m_ToolParent ) )
				{
					m_ToolParent.ReadOnlyVisible = value;
				}
			}
		}

		public new Size Size
		{
			get{ return base.Size; }
			set
			{
				base.Size = value;

				if( ( ReadOnly ) && ( null != m_ToolParent ) )
				{
					// In read-only mode the parent is told that the control's size has changed.
					m_ToolParent.ReadOnlySize();
				}
			}
		}

		/// <summary>コントロールのフォント。</summary>
		[System.ComponentModel.DefaultValue( typeof( System.Drawing.Font ), "Tahoma, 11pt" )]
		public new Font Font
		{
			get{ return base.Font; }
			set
			{
				base.Font = value;
			}
		}
		#endregion

		#region イベント関連

		/// <summary>フォーカスを受けた時</summary>
		private void textBox_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}

				if( null != m_BaseTool )
				{
					// The tool's flag is reset on every focus gain, even in read-only mode; the
					// rest of the focus handling is skipped when read-only.
					m_BaseTool.InitDoneFlag();

					if( !ReadOnly )
					{
						// This marks that focus came through this handler so that the next
						// LostFocus runs the tool's LostFocus step.
						m_FocusedFlag = true;
						m_BaseTool.GetFocus();
						// テキスト選択
						this.SelectAll();
						if ( Visible && Enabled && !ReadOnly ) {
							this.OnSIPOpen();
						}
						// The control is passed as both arguments of SetFocusedControl.
						m_BaseTool.SetFocusedControl( this, this );
					}
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		/// <summary>他画面に移動</summary>
		private void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}
				if( !ReadOnly && null != m_BaseTool )
				{
					// The parent form and the cancel arguments go to the tool, so it can stop
					// focus from leaving; read-only boxes skip this check.
					m_BaseTool.Validating(this.Parent, e);
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		/// <summary>他画面に移動した後</summary>
		private void textBox_Validated(object sender, System.EventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}
				if( !ReadOnly && null != m_BaseTool )
				{
					m_BaseTool.Valited();
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		/// <summary>フォーカスを失ったとき</summary>
		private void textBox_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}

				if( !ReadOnly )
				{
					// BaseTextBoxのGotFocusが発生してからLostFocusが呼ばれた時
					if( null != m_BaseTool )
					{
						// If focus is lost without a matching non-read-only GotFocus, the tool's
						// LostFocus is skipped; the flag is always reset so the step runs at most
						// once per focus.
						if( m_FocusedFlag )
						{
							// 数値リミット
							m_BaseTool.LostFocus();
						}

						m_FocusedFlag = false;
					}
					
					// The input panel is closed whenever a non-read-only box loses focus, whether
					// or not the flag was set.
					this.OnSIPClose();
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		/// <summary>Textが変わった時</summary>
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}

				if( null != m_BaseTool )
				{
					// Text changes reach the tool even in read-only mode.
					m_BaseTool.TextChanged( Text );
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		/// <summary>親が変わった時</summary>
		private void textBox_ParentChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( DesignSupport.IsDesignMode )
				{
					return;
				}

				// A new parent makes the read-only layout be worked out again at once.
				if( null != m_ToolParent )
				{
					// 直ちにReadOnly込みのサイズを求める。
					m_ToolParent.SetReadOnly();
				}
			}
			catch( Exception e2 )
			{
				ExceptionMessage.Show( e2 );
			}
		}

		#endregion

		#region イベントハンドラ

		/// <summary>フォーカスを受けた時</summary>
		protected virtual void OnGetFocus(){}
		/// <summary>入力値チェック。</summary>
		protected virtual bool OnCheckInputData(){return true;}
		/// <summary>文字列生成</summary>
		protected virtual void OnCreateString(){}
		/// <summary>検証中止確認</summary>
		protected virtual void OnCheckValidatingCancel(){}

		/// <summary>SIPが開いた</summary>
		protected virtual void OnSIPOpen()
		{
			// Subclasses can override this to open a different input panel; the base version
			// passes the control to the tool's static helper.
			BaseComboTextTool.SIPOpenNTKeyPad( this );
		}

		/// <summary>SIPが閉じた</summary>
		protected virtual void OnSIPClose()
		{
			BaseComboTextTool.SIPClose();
		}

		#endregion

		#region Componentデザイナで生成されたコード 

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// not from the finalizer: the font may already be finalized, and the text box measures it
			if( disposing && !InvokeRequired )
			{
				Font = null;
			}
			// The designer container is disposed only on an explicit Dispose, before the base
			// class releases the control.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTextBox));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.Validated += new System.EventHandler(this.textBox_Validated);
			this.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.ParentChanged += new System.EventHandler(this.textBox_ParentChanged);
			this.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
