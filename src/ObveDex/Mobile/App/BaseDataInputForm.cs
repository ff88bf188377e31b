/*
 * Base form for offset data-entry screens. It holds the SurveyOffsetData passed in by subclasses
 * and exposes it read-only. When the end menu item is chosen, it hands the decision to that data
 * object's AskEndMessage and shows any exception in a message box instead of letting it leave the
 * menu handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データ入力BaseForm
	/// </summary>
	internal class BaseDataInputForm : BaseFormNextPrevPicture
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Shared offset data. It stays null when the parameterless constructor is used.
		/// </summary>
		private SurveyOffsetData m_Data;

		/// <summary> 
		/// 使用するリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in this class, so only base.Dispose does any work here.
			if( disposing && (components != null) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDataInputForm));
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			// 
			// BaseDataInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.MenuItemEndVisible = true;
			this.Name = "BaseDataInputForm";
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseDataInputForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オフセットデータ</param>
		public BaseDataInputForm(SurveyOffsetData data) : base()
		{
			m_Data = data;
			InitializeComponent();
		}


		/// <summary>
		/// オフセットデータ
		/// </summary>
		public SurveyOffsetData Data
		{
			get{ return m_Data; }
		}


		/// <summary>
		/// メニュー完了をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//オフセット計算切替えを確認
				m_Data.AskEndMessage(this);
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}
	}
}
