/*
 * Browser page built on BaseFormPageManage. It puts back, forward, smaller-text and larger-text
 * buttons on the inherited button panel, and a WebBrowser filling the top panel. Text size is a
 * CSS zoom on the page body, taken from a fixed list of steps by an index. The size buttons move
 * the index and apply it again, and every finished page load applies it once more, so a newly
 * loaded page keeps the chosen size.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// HTML ページを表示するページの基本クラス
	/// （戻る・進む・文字縮小・文字拡大のボタンを持つ）
	/// </summary>
	internal class BaseBrowserForm : BaseFormPageManage
	{
		#region コントロール

		/// <summary>戻るボタン</summary>
		protected internal BaseButton Button_Back;
		/// <summary>進むボタン</summary>
		protected internal BaseButton Button_Forward;
		/// <summary>文字縮小ボタン</summary>
		protected internal BaseButton Button_Smaller;
		/// <summary>文字拡大ボタン</summary>
		protected internal BaseButton Button_Larger;

		/// <summary>HTML 表示</summary>
		private WebBrowser webBrowser_Page;

		#endregion

		#region フィールド

		// 表示倍率(%)の段階
		private static readonly int[] ZoomSteps = { 50, 75, 100, 125, 150, 200 };

		// 現在の表示倍率の段階(100%)
		private int m_ZoomIndex = 2;

		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public BaseBrowserForm()
		{
			InitializeComponent();
		}

		#endregion

		#region 初期化

		private void InitializeComponent()
		{
			this.Button_Back = new BaseButton();
			this.Button_Forward = new BaseButton();
			this.Button_Smaller = new BaseButton();
			this.Button_Larger = new BaseButton();
			this.webBrowser_Page = new WebBrowser();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Button
			// 
			this.panel_Button.Controls.Add(this.Button_Larger);
			this.panel_Button.Controls.Add(this.Button_Smaller);
			this.panel_Button.Controls.Add(this.Button_Forward);
			this.panel_Button.Controls.Add(this.Button_Back);
			// 
			// Button_Back
			// 
			this.Button_Back.Location = new System.Drawing.Point(2, 1);
			this.Button_Back.Size = new System.Drawing.Size(115, 30);
			this.Button_Back.Text = "戻る";
			this.Button_Back.Name = "Button_Back";
			this.Button_Back.Click += new System.EventHandler(this.Button_Back_Click);
			// 
			// Button_Forward
			// 
			this.Button_Forward.Location = new System.Drawing.Point(119, 1);
			this.Button_Forward.Size = new System.Drawing.Size(115, 30);
			this.Button_Forward.Text = "進む";
			this.Button_Forward.Name = "Button_Forward";
			this.Button_Forward.Click += new System.EventHandler(this.Button_Forward_Click);
			// 
			// Button_Smaller
			// 
			this.Button_Smaller.Location = new System.Drawing.Point(236, 1);
			this.Button_Smaller.Size = new System.Drawing.Size(115, 30);
			this.Button_Smaller.Text = "文字縮小";
			this.Button_Smaller.Name = "Button_Smaller";
			this.Button_Smaller.Click += new System.EventHandler(this.Button_Smaller_Click);
			// 
			// Button_Larger
			// 
			this.Button_Larger.Location = new System.Drawing.Point(353, 1);
			this.Button_Larger.Size = new System.Drawing.Size(115, 30);
			this.Button_Larger.Text = "文字拡大";
			this.Button_Larger.Name = "Button_Larger";
			this.Button_Larger.Click += new System.EventHandler(this.Button_Larger_Click);
			// 
			// webBrowser_Page
			// 
			this.webBrowser_Page.Dock = DockStyle.Fill;
			this.webBrowser_Page.Name = "webBrowser_Page";
			this.webBrowser_Page.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_Page_DocumentCompleted);
			// 
			// BaseBrowserForm
			// 
			this.panel_Top.Controls.Add(this.webBrowser_Page);
			this.Name = "BaseBrowserForm";
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// 表示する HTML ファイルを指定する
		/// </summary>
		/// <param name="path">HTML ファイルのフルパス</param>
		public void SetHTMLFullPath(string path)
		{
			// new Uri needs an absolute path or URI; a relative path throws UriFormatException
			// here.
			this.webBrowser_Page.Navigate(new Uri(path));
		}

		#endregion

		#region イベント処理

		private void Button_Back_Click(object sender, EventArgs e)
		{
			try
			{
				this.webBrowser_Page.GoBack();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Button_Forward_Click(object sender, EventArgs e)
		{
			try
			{
				this.webBrowser_Page.GoForward();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Button_Smaller_Click(object sender, EventArgs e)
		{
			try
			{
				// The index stays within 0..5, so presses below the 50% step or above the 200%
				// step do nothing.
				if (m_ZoomIndex > 0)
				{
					m_ZoomIndex--;
					ApplyZoom();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Button_Larger_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_ZoomIndex < ZoomSteps.Length - 1)
				{
					m_ZoomIndex++;
					ApplyZoom();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>読み込んだページにも現在の倍率を適用する</summary>
		private void webBrowser_Page_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// A newly loaded document has its own body style, so the zoom is set again after each
			// load.
			ApplyZoom();
		}

		#endregion

		#region プライベートメソッド

		/// <summary>表示中のページの文字の大きさを現在の倍率にする</summary>
		private void ApplyZoom()
		{
			HtmlDocument doc = this.webBrowser_Page.Document;
			// Before a page has loaded, the document or its body can be null; then nothing is
			// changed.
			if (doc != null && doc.Body != null)
			{
				// Replaces the body's whole inline style; index 3, for example, gives "zoom:125%".
				doc.Body.Style = "zoom:" + ZoomSteps[m_ZoomIndex] + "%";
			}
		}

		#endregion
	}
}
