/*
 * Shows one road element on the map, chosen by the index given to the constructor. Drawing is
 * deferred to OnPageLoad, which draws the coordinates (hidden), the center line and the stations,
 * then the element. DrawElement also returns the element's start and end coordinates through ref
 * parameters. The first Paint event uses those coordinates to zoom to the element and then zooms
 * out, and m_PaintFlag keeps later repaints from resetting the view. OK and Cancel both remove the
 * element layer before closing.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
namespace ObveDex.Mobile.App
{
	#region MapRoadElementForm class
	/// <summary>
	/// マップ上構成要素表示フォームを実装します。
	/// </summary>
	public sealed class MapRoadElementForm : BaseMapRoadForm
	{
		/// <summary>
		/// Holds -1 until the constructor sets it. It is passed to DrawElement to choose the
		/// element.
		/// </summary>
		private int m_Index = -1;
		
		private ObveDex.Mobile.Common.Coordinate m_CoordStart;
		private ObveDex.Mobile.Common.Coordinate m_CoordEnd;
		/// <summary>
		/// Becomes true on the first paint, so the zoom to the element happens only once.
		/// </summary>
		private bool m_PaintFlag = false;

		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region フォームコントロールメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private MapRoadElementForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// マップ上構成要素表示フォームを初期化します。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="index">インデックス</param>
		public MapRoadElementForm(DataCenter dc, int index) : base(dc)
		{
			this.InitializeComponent();
			m_Index = index;
		}
		#endregion

		#region コントロールイベントハンドラ
		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				roadCadControl.DeleteLayer_Element();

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
				roadCadControl.DeleteLayer_Element();

				this.CloseOK();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// パネルの描画処理が行なわれる時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_RoadCadControl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				if (!m_PaintFlag)
				{
					m_PaintFlag = true;

					roadCadControl.ZoomWindow(m_CoordStart, m_CoordEnd);
					// Widens the view after fitting the start-to-end window.
					roadCadControl.ZoomOut(20);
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
				
				Cursor.Current = Cursors.WaitCursor;

				roadCadControl.DrawCoordinate(this.DataCenter, this.roadCadComponent);
				roadCadControl.VisibleCoorinateLayer = false;
				roadCadControl.DrawCenterLine(this.DataCenter);
				roadCadControl.DrawStation(this.DataCenter);
				// m_Index selects the element. The start and end coordinates are written back here
				// and read by the first Paint.
				roadCadControl.DrawElement(this.DataCenter, m_Index, ref m_CoordStart, ref m_CoordEnd);
			}
			catch
			{
				Cursor.Current = Cursors.Default;
				UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageFailDrawCenterLine, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);

		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);

		}

		private void roadCadControl_Paint(object sender, PaintEventArgs e)
		{
			this.Event_RoadCadControl_Paint(sender, e);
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
			this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Paint);
			// 
			// label_XSectionName
			// 
			this.label_XSectionName.Visible = false;
			// 
			// label_XSectionNameTitle
			// 
			this.label_XSectionNameTitle.Visible = false;
			// 
			// MapRoadElementForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.None;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "tool_map_elem";
			this.Name = "MapRoadElementForm";
			this.Text = "構成要素";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}	
	#endregion
}
