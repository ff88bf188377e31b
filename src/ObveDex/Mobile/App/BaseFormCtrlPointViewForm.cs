/*
 * Shows, for one record module, a measurement point's name and observation code in labels above a
 * details list, on top of the next/previous picture form. The form keeps the RecordModuleData
 * given to its constructor and exposes it read-only. IsExsitData checks whether that data's
 * current list index points at an existing entry of its point list. The End menu item asks the
 * module before calling CloseAll.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// FormCtrlPointViewForm の概要の説明です。
	/// </summary>
	internal class BaseFormCtrlPointViewForm : ObveDex.Mobile.UIParts.BaseFormNextPrevPicture
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Protected, so derived forms can fill the details list and set the point name and code
		/// labels placed above it.
		/// </summary>
		protected BaseListView listView_Data;
		protected System.Windows.Forms.Label label_PointName;
		protected System.Windows.Forms.Label label_CodeInput;
		protected System.Windows.Forms.Label label_Code;
		protected System.Windows.Forms.Label label_PointNameInput;
		/// <summary>
		/// Set only by the data constructor; the parameterless constructor leaves it null, and
		/// Data, IsExsitData and the End handler read it without a null check.
		/// </summary>
		private RecordModuleData m_Data;

		public BaseFormCtrlPointViewForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// Any exception from setup is shown to the user instead of being thrown, so the form can
		/// still open with Data left null.
		/// </summary>
		public BaseFormCtrlPointViewForm(RecordModuleData data)
		{
			try
			{
				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				InitializeComponent();
				m_Data = data;
			}
			catch (Exception exp)
			{
				UIParts.ExceptionMessage.Show(exp);
			}
		}
		//============================================================================

		// プロパティ
		//============================================================================
		public RecordModuleData Data
		{
			get { return m_Data; }
		}
		/// <summary>
		/// True only when CurrentListIndex is within the point list, so an empty list always gives
		/// false.
		/// </summary>
		protected bool IsExsitData
		{
			get
			{
				int index = Data.CurrentListIndex;
				// A null MeasurePointList or an index outside the list gives false.
				if (Data.MeasurePointList == null || !(0 <= index && index < Data.MeasurePointList.Count))
				{
					return false;
				}

				if (Data.MeasurePointList != null && 0 < Data.MeasurePointList.Count) return true;
				return false;
			}
		}

		// 操作
		//============================================================================
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// AskEndModule and CloseAll run inside one try, so an exception from either is shown
			// as a message instead of leaving the handler.
			try
			{
				// The module closes only when the user confirms ending; a refusal leaves every
				// form open.
				if (Data.AskEndModule())
				{
					CloseAll(true);
				}
			}
			catch (Exception exp)
			{
				UIParts.ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, and the base form is disposed
			// in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView_Data = new BaseListView(this.components);
			this.label_PointName = new System.Windows.Forms.Label();
			this.label_PointNameInput = new System.Windows.Forms.Label();
			this.label_Code = new System.Windows.Forms.Label();
			this.label_CodeInput = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			this.pictureBox_Mes.Font = new System.Drawing.Font("Arial", 10F);
			this.pictureBox_Mes.Location = new System.Drawing.Point(3, 3);
			this.pictureBox_Mes.Size = new System.Drawing.Size(34, 37);
			this.pictureBox_Mes.Visible = false;
			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
			this.textBox_Mes.Location = new System.Drawing.Point(34, 3);
			this.textBox_Mes.Size = new System.Drawing.Size(32, 28);
			this.textBox_Mes.Visible = false;
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.label_CodeInput);
			this.panel_Top.Controls.Add(this.label_Code);
			this.panel_Top.Controls.Add(this.label_PointNameInput);
			this.panel_Top.Controls.Add(this.label_PointName);
			this.panel_Top.Controls.Add(this.listView_Data);
			this.panel_Top.Size = new System.Drawing.Size(631, 415);
			// 
			// listView_Data
			// 
			this.listView_Data.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView_Data.Location = new System.Drawing.Point(0, 49);
			this.listView_Data.Name = "listView_Data";
			this.listView_Data.SelectMode = false;
			this.listView_Data.Size = new System.Drawing.Size(631, 363);
			this.listView_Data.TabIndex = 1;
			this.listView_Data.UseCompatibleStateImageBehavior = false;
			this.listView_Data.View = System.Windows.Forms.View.Details;
			// 
			// label_PointName
			// 
			this.label_PointName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PointName.Location = new System.Drawing.Point(5, 4);
			this.label_PointName.Name = "label_PointName";
			this.label_PointName.Size = new System.Drawing.Size(48, 20);
			this.label_PointName.TabIndex = 3;
			this.label_PointName.Text = "点名:";
			// 
			// label_PointNameInput
			// 
			this.label_PointNameInput.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PointNameInput.Location = new System.Drawing.Point(121, 4);
			this.label_PointNameInput.Name = "label_PointNameInput";
			this.label_PointNameInput.Size = new System.Drawing.Size(134, 20);
			this.label_PointNameInput.TabIndex = 2;
			this.label_PointNameInput.Text = "点名";
			// 
			// label_Code
			// 
			this.label_Code.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Code.Location = new System.Drawing.Point(5, 28);
			this.label_Code.Name = "label_Code";
			this.label_Code.Size = new System.Drawing.Size(112, 20);
			this.label_Code.TabIndex = 1;
			this.label_Code.Text = "観測点コード:";
			// 
			// label_CodeInput
			// 
			this.label_CodeInput.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_CodeInput.Location = new System.Drawing.Point(121, 28);
			this.label_CodeInput.Name = "label_CodeInput";
			this.label_CodeInput.Size = new System.Drawing.Size(134, 20);
			this.label_CodeInput.TabIndex = 0;
			this.label_CodeInput.Text = "観測点コード";
			// 
			// FormCtrlPointViewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.MenuItemEndVisible = true;
			this.Name = "BaseFormCtrlPointViewForm";
			this.PanelBottom = false;
			this.Text = "出来形観測データ";
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
