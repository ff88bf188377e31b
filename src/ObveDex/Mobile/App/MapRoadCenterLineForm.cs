/*
 * Shows a read-only map of the road. The constructor draws the coordinate layer and hides it, then
 * draws the center line and stations on roadCadControl. Any drawing failure shows one failure
 * message instead of an exception dialog, and the finally block resets the wait cursor in every
 * case. OK and Cancel from the base form route to handlers that close the form, and
 * InitializeComponent sets the OK button type to None.
 */
using System;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	#region MapRoadCenterLineForm class
	/// <summary>
	/// マップ上中心線表示フォームを実装します。
	/// </summary>
	public sealed class MapRoadCenterLineForm : BaseMapRoadForm
	{
		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region フォームコントロールメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private MapRoadCenterLineForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// マップ上中心線表示フォームを初期化します。
		/// </summary>
		/// <param name="dc">データセンター</param>
		public MapRoadCenterLineForm(DataCenter dc) : base(dc)
		{
			try
			{
				// The wait cursor covers the drawing. Both catch blocks reset it before the
				// message box so that it is not shown during the message.
				Cursor.Current = Cursors.WaitCursor;

				InitializeComponent();

				// The coordinate layer is drawn from roadCadComponent and then hidden, so only the
				// center line and stations stay visible.
				this.roadCadControl.DrawCoordinate(this.DataCenter, this.roadCadComponent);
				this.roadCadControl.VisibleCoorinateLayer = false;
				this.roadCadControl.DrawCenterLine(this.DataCenter);
				this.roadCadControl.DrawStation(this.DataCenter);
			}
			catch(ArgumentException)
			{
				Cursor.Current = Cursors.Default;
				UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageFailDrawCenterLine, MessageBoxIcon.Error);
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
				this.CloseOK();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion	
	
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);

		}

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
			this.roadCadControl.Font = new System.Drawing.Font("Tahoma", 9F);
			// 
			// label_XSectionName
			// 
			this.label_XSectionName.Visible = false;
			// 
			// label_XSectionNameTitle
			// 
			this.label_XSectionNameTitle.Visible = false;
			// 
			// MapRoadCenterLineForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.None;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "tool_map_cl";
			this.Name = "MapRoadCenterLineForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}	
	#endregion
}
