/*
 * A base navigation page that adds four buttons to the inherited panel_Button and routes clicks on
 * the inherited top, bottom and button panels to one handler that closes the SIP. Each button
 * takes its layout from the resource entry matching its name, with its image centred. Any
 * exception raised while closing the SIP is shown through ExceptionMessage and is not passed on to
 * the caller.
 */
using System;


/// <summary>
/// BaseFormNextPrev の概要の説明です。2006.5.26
/// （１）次の画面に移行するボタンと前の変換に戻るボタンを表示する
/// （３）中心になる部分は空白になっていて、派生クラスでその部分を作成する
/// 
/// </summary>

using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.Win32;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ナビゲーションページ　基本クラス
	/// </summary>
	public class BaseFormNextPrev : BaseFormPageManage
	{
		#region コントロール

		/// <summary>
		/// Kept protected internal so derived pages can restyle these buttons;
		/// BaseFormNextPrevPicture sets each one's ButtonType after this class has built them.
		/// </summary>
		protected internal BaseButton	button_First;
		protected internal BaseButton	button_Second;
		protected internal BaseButton	button_Third;
		protected internal BaseButton	button_Fourth;

		#endregion

		#region デザイナー宣言
		private System.ComponentModel.IContainer components;

		#endregion 

		#region Framework
		//-----------------------------------------------------------------------------
		// パネルクリック
		//-----------------------------------------------------------------------------
		private void panel_Click(object sender, System.EventArgs e)
		{
			// The top, bottom and button panels all share this handler, so a click on any of them
			// takes the same SIP-closing path.
			Event_PanelClick( sender, e);
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose and only when it is set;
			// base.Dispose runs in every case.
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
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
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseFormNextPrev));
			this.button_Fourth = new BaseButton();
			this.button_Third = new BaseButton();
			this.button_Second = new BaseButton();
			this.button_First = new BaseButton();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Click += new System.EventHandler(this.panel_Click);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Click += new System.EventHandler(this.panel_Click);
			// 
			// panel_Button
			// 
			this.panel_Button.Controls.Add(this.button_Fourth);
			this.panel_Button.Controls.Add(this.button_Third);
			this.panel_Button.Controls.Add(this.button_Second);
			this.panel_Button.Controls.Add(this.button_First);
			this.panel_Button.Click += new System.EventHandler(this.panel_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_Fourth.Name = "button_Fourth";
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_Third.Name = "button_Third";
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_Second.Name = "button_Second";
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_First.Name = "button_First";
			// 
			// BaseFormNextPrev	
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "BaseFormNextPrev";
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor
		//-----------------------------------------------------------------------------
		// コンストラクタ
		//-----------------------------------------------------------------------------
		public BaseFormNextPrev()
		{

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#endregion

		#region Event

		private void Event_PanelClick(object sender, System.EventArgs e)
		{
			// Sipが表示されていれば、SIPを閉じて、
			// 表示されていなければそのまま終了
			try{
				// The try block means a failing SIPClose produces a message box instead of an
				// exception escaping the click event.
				SIPClose();
			}
			catch( Exception ex ) {
				// 例外
				ExceptionMessage.Show( ex);
			}
		}

		#endregion

	}
}
