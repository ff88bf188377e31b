/*
 * Lets the user pick a cross section from all control lines and cross sections drawn on the map.
 * Both public constructors go through Initialize, which builds the controls and turns on selection
 * mode. It then draws all sections, preselects and zooms to a given section with a nonzero ID, and
 * draws the stations. Entity clicks go to roadCadControl.SelectedXSectionAll, whose callback
 * stores the chosen section in SelectedXSection, and OK closes only when CheckSelectedData passes.
 * OnPageLoad switches to a close-only button layout when SelectMode is false.
 */
using System;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	#region MapRoadXSectionForm class
	/// <summary>
	/// マップ上断面表示フォームを実装します。
	/// </summary>
	public sealed class MapRoadXSectionForm : BaseMapRoadForm
	{
		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region フォームコントロールメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private MapRoadXSectionForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// マップ上断面表示フォームを初期化します。
		/// </summary>
		/// <param name="dc">データセンター</param>
		public MapRoadXSectionForm(DataCenter dc) : base(dc)
		{
			// Passes null, so no section is preselected and no zoom to a section is made.
			Initialize(dc, null);
		}

		/// <summary>
		/// マップ上断面表示フォームを初期化します。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="xSection">管理断面</param>
		public MapRoadXSectionForm(DataCenter dc, XSection xSection) : base(dc)
		{
			Initialize(dc, xSection);
		}

		/// <summary>
		/// 初期化処理を行います。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="xSection">管理断面</param>
		private void Initialize(DataCenter dc, XSection xSection)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				InitializeComponent();

				// OnPageLoad reads this flag; while it stays true, the OK and Cancel button types
				// are left as InitializeComponent set them.
				this.SelectMode = true;

				// 管理線と管理断面を描画します。
				roadCadControl.DrawXSectionAll(this.DataCenter);

				// 管理断面を指定された場合は、描画データを設定します。
				if (xSection != null && xSection.DbXSection.XSectionID != 0)
				{
					// 選択管理断面を設定します。
					this.SelectedXSection = xSection;

					// Runs only for a section with a nonzero ID; an ID of 0 is treated as no
					// selection.
					this.roadCadControl.SetSelectedZoomWindow(xSection);
				}

				this.roadCadControl.DrawStation(this.DataCenter);
			}
			catch (Exception ex)
			{
				// Reset before the error dialog; the finally block repeats it for the normal path.
				Cursor.Current = Cursors.Default;
				UIParts.ExceptionMessage.Show(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		#region コントロールイベントハンドラ

		/// <summary>
		/// マップ画面の要素をクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_RoadCadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// The control works out which section was clicked and calls callBack_XSection with
				// it as sender.
				this.roadCadControl.SelectedXSectionAll(
					e,
					new EventHandler(callBack_XSection)
					);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 管理断面のイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発行元</param>
		/// <param name="e">イベント引数</param>
		private void callBack_XSection(Object sender, EventArgs e)
		{
			// 選択管理断面を設定します。
			this.SelectedXSection = (XSection)sender;
		}

		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 「ok」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.CheckSelectedData())
				{
					// Reached only when CheckSelectedData returns true; otherwise the form stays
					// open.
					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
                UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Cancel becomes Close and OK becomes None. These are the same button types the
				// center-line and element forms set in InitializeComponent.
				if (!SelectMode)
				{
					base.ButtonCancelType = UIParts.ButtonCancelType.Close;
					base.ButtonOKType = UIParts.ButtonOKType.None;
				}
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// cad上でエンティティをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void roadCadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
		{
			this.Event_RoadCadControl_SelectEntity(sender, e);

		}

		/// <summary>
		/// 「ok」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// roadCadControl
			// 
			this.roadCadControl.Font = new System.Drawing.Font("Arial", 10F);
			this.roadCadControl.SelectEntity += new Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// MapRoadXSectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_map_all";
			this.Name = "MapRoadXSectionForm";
			this.Text = "断面選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}	
	#endregion
}
