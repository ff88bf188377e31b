/*
 * Shows a Yes/No dialog with a message, caption and a check box, optionally with a toolbar holding
 * a cancel button. Callers use Show(message, caption, checkBoxMessage) and read Checked
 * afterwards. The parameterless Show and ShowDialog are hidden, so the form is shown only with its
 * texts. The toolbar and cancel button are built on the first showing and kept for later ones.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// MesBoxExForm の概要の説明です。
	/// </summary>
	public sealed class MesBoxExForm : 
		BaseSmallForm
	{
		#region コンストラクタ
		private const int m_ButtonWidth = 60;
		private const int m_ButtonHeight = 24;

		private Panel panelToolBar;
		private Button buttonCancel;
		/// <summary>
		/// Design height; the bottom 26 units hold the toolbar strip.
		/// </summary>
		private int m_DispHeight = 150;

		public MesBoxExForm()
		{
			try
			{
				InitializeComponent();

				SetSmallForm(this);
			}
			catch(Exception Exp)
			{
				ExceptionMessage.Show(Exp);
			}
		}
		#endregion

		#region 変数

		// 必要なデザイナ変数です。
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Message;
		private System.Windows.Forms.CheckBox checkBox_Add;
		private ObveDex.Mobile.UIParts.BaseButton button_No;
		private ObveDex.Mobile.UIParts.BaseButton button_Yes;

		#endregion

		#region プロパティ

		/// <summary>
		/// Can be preset before Show and read after it returns.
		/// </summary>
		public bool Checked
		{
			get
			{
				return checkBox_Add.Checked;
			}
			set
			{
				checkBox_Add.Checked = value;
			}
		}
		#endregion

		#region public メソッド

		public new DialogResult Show(string message, string caption, string checkBoxMessage)
		{
			// With a cancel type, the toolbar goes at y = 150 - 26 = 124 with the cancel button
			// inside; without one the client height shrinks to 124 so no empty strip remains.
			if (ButtonCancelType != ButtonCancelType.None)
			{
				CreateToolBar(this);
				CreateCancelButton(panelToolBar);
			}
			else
			{
				this.ClientSize = NewSize(200, m_DispHeight - 26);
			}

			this.Text = caption;

			label_Message.Text = message;
			checkBox_Add.Text = checkBoxMessage;

			return base.ShowDialog();
		}

		new public DialogResult ShowDialog()
		{
			// Returns No without displaying anything.
			return DialogResult.No;
		}

		new public void Show()
		{
		}

		#endregion

		#region 内部メソッド

		// 選択ボタン（はい）
		private void button_Yes_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			this.Close();
		}

		// 選択ボタン（いいえ）
		private void button_No_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.No;
			this.Close();
		}

		// 選択ボタン（キャンセル）
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Unlike Yes and No, closes without setting DialogResult.
			this.Close();
		}

		// ツールバーの作成
		private void CreateToolBar(Control parent)
		{
			if (parent == null)
				return;
			// Built on an earlier Show, so showing again adds no second toolbar.
			if (this.panelToolBar != null)
				return;

			this.panelToolBar = new System.Windows.Forms.Panel();
			this.panelToolBar.BackColor = BaseForm.ActiveCaption;
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Location = NewLocation(0, m_DispHeight - 26);
			this.panelToolBar.Size = NewSize(320, 26);
			// Replaces the width from NewSize with the form's client width.
			this.panelToolBar.Width = this.ClientSize.Width;
			parent.Controls.Add(this.panelToolBar);
		}

		// キャンセルボタンの作成
		private void CreateCancelButton(Control parent)
		{
			if (parent == null)
				return;
			if (this.buttonCancel != null)
				return;

			this.buttonCancel = new Button();
			this.buttonCancel.Location = NewLocation(1, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = NewSize(m_ButtonWidth,m_ButtonHeight);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = BaseForm.GetButtonCancelCaption(this.ButtonCancelType);
			this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
			buttonCancel.BackColor = Color.LightGray;
			parent.Controls.Add(this.buttonCancel);
		}

		#endregion

		#region デザイナで生成されたコード
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MesBoxExForm));
			this.label_Message = new System.Windows.Forms.Label();
			this.checkBox_Add = new System.Windows.Forms.CheckBox();
			this.button_No = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Yes = new ObveDex.Mobile.UIParts.BaseButton();
			this.SuspendLayout();
			// 
			// label_Message
			// 
			resources.ApplyResources(this.label_Message, "label_Message");
			this.label_Message.Name = "label_Message";
			// 
			// checkBox_Add
			// 
			resources.ApplyResources(this.checkBox_Add, "checkBox_Add");
			this.checkBox_Add.Name = "checkBox_Add";
			// 
			// button_No
			// 
			this.button_No.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.button_No, "button_No");
			this.button_No.IconSubOffset = new System.Drawing.Point(0, 0);
			this.button_No.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_No.Name = "button_No";
			this.button_No.Click += new System.EventHandler(this.button_No_Click);
			// 
			// button_Yes
			// 
			this.button_Yes.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.button_Yes, "button_Yes");
			this.button_Yes.IconSubOffset = new System.Drawing.Point(0, 0);
			this.button_Yes.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_Yes.Name = "button_Yes";
			this.button_Yes.Click += new System.EventHandler(this.button_Yes_Click);
			// 
			// MesBoxExForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.button_No);
			this.Controls.Add(this.button_Yes);
			this.Controls.Add(this.checkBox_Add);
			this.Controls.Add(this.label_Message);
			this.Name = "MesBoxExForm";
			this.Controls.SetChildIndex(this.label_Message, 0);
			this.Controls.SetChildIndex(this.checkBox_Add, 0);
			this.Controls.SetChildIndex(this.button_Yes, 0);
			this.Controls.SetChildIndex(this.button_No, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
