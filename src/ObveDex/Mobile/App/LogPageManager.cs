/*
 * Hosts the log viewing pages. Given LogViewData, it creates one LogConditionForm, adds it and
 * opens it as the start page. The parameterless constructor adds no page.
 */
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal class LogPageManager : BaseFormPageManage
	{
		#region フィールド

		private LogViewData m_Data = null;		//ログのデータ

		private LogConditionForm m_LogCondition = null;	//条件の設定

		private System.ComponentModel.IContainer components = null;
		#endregion フィールド

		#region 構築
		public LogPageManager()
		{
			InitializeComponent();
		}

		public LogPageManager(LogViewData data)
		{
			InitializeComponent();

			m_Data = data;

			Init();
		}

		/// <summary>
		/// メモリ確保と最初の画面を指定する
		/// </summary>
		private void Init()
		{
			// The null check keeps the condition page to a single instance if Init runs again.
			if (null == m_LogCondition)
			{
				m_LogCondition = new LogConditionForm(this.m_Data);
				this.Add(m_LogCondition);
			}

			//スタート画面
			this.MoveToTheStartPage(m_LogCondition);
		}
		#endregion 構築

		#region Windows フォーム デザイナで生成されたコード

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogPageManager));
			this.SuspendLayout();
			// 
			// LogPageManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.MenuItemEndVisible = true;
			this.Name = "LogPageManager";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.PanelTop = false;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
