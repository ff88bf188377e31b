using System;
namespace ObveDex.Mobile.App
{
	#region MapRoadCenterLineConfimationForm class

	/// <summary>
	/// Map form that shows the centre line for confirmation; OK and Cancel only close it, and no
	/// drawing is done here.
	/// </summary>
	internal sealed class MapRoadCenterLineConfimationForm:BaseMapRoadForm
	{
		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region フォームコントロールメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private MapRoadCenterLineConfimationForm()
		{
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// This constructor calls InitializeComponent, so the button types, help key and
		/// OK/Cancel handlers set there are wired for forms built through it.
		/// </summary>
		public MapRoadCenterLineConfimationForm(DataCenter dc, ObveDex.Mobile.DBManager.DbHorizontal horizontal ) : base(dc, horizontal)
		{
			InitializeComponent();
		}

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
				// CloseOK is the only path that ends this form with an OK result; Cancel just
				// closes it.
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
			// MapRoadCenterLineConfimationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_map_clconf";
			this.Name = "MapRoadCenterLineConfimationForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}	
	#endregion
}
