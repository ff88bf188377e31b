/*
 * Runs the opening page of the road list stakeout wizard. Each time the page is activated, Read
 * asks RoadStakeoutControl for saved road stakeout info. If there is none, it disables the read
 * option; otherwise it restores the user's last choice from the registry. On OK the choice is
 * saved again, and then the page either asks to confirm and opens the choice page in New mode, or
 * reads the data from the database and opens the select page. Both next pages are created on first
 * use and kept on the shared RoadListData, so later visits reuse the same instances.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ObveDex.Mobile.App
{
	#region RoadListInitialForm

	internal sealed class RoadListInitialForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// Registry location of the remembered choice, stored as 1 when the read option was taken
		/// and 0 otherwise.
		/// </summary>
		private const string keyName = "App\\StakeoutRoad";
		private const string valName = "CoordSelectWay";

		private IContainer components = null;
		private BaseGroupBox groupBox;
		private RadioButton radioButton_Read;
		private RadioButton radioButton_New;
		private RoadListData m_Data;

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion


		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListInitialForm));
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.radioButton_Read = new System.Windows.Forms.RadioButton();
			this.radioButton_New = new System.Windows.Forms.RadioButton();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.groupBox.SuspendLayout();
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
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.radioButton_Read);
			this.groupBox.Controls.Add(this.radioButton_New);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// radioButton_Read
			// 
			resources.ApplyResources(this.radioButton_Read, "radioButton_Read");
			this.radioButton_Read.Name = "radioButton_Read";
			this.radioButton_Read.TabStop = false;
			// 
			// radioButton_New
			// 
			this.radioButton_New.Checked = true;
			resources.ApplyResources(this.radioButton_New, "radioButton_New");
			this.radioButton_New.Name = "radioButton_New";
			// 
			// RoadListInitialForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_list_init";
			this.MenuItemEndVisible = true;
			this.Name = "RoadListInitialForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Constructor

		/// <summary>
		/// Unlike the public constructor, this one gives the page its own new RoadListData rather
		/// than a shared one.
		/// </summary>
		private RoadListInitialForm()
		{
			InitializeComponent();

			m_Data = new RoadListData();
		}


		/// <summary>
		/// m_Data is assigned before InitializeComponent, and any RoadStakeout already held on the
		/// shared data is replaced with a fresh one bound to its DataCenter.
		/// </summary>
		public RoadListInitialForm(RoadListData data)
		{
			m_Data = data;

			InitializeComponent();

			m_Data.RoadStakeout = new RoadStakeout(m_Data.DataCenter);
		}

		#endregion


		#region Event

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The choice is saved before branching, so it is remembered even if the user then
				// declines the confirmation below.
				WriteReg(CheckMovePage);
				if (!CheckMovePage)
				{
					// The confirmation is asked only when saved data exists; with no saved data,
					// New proceeds without a prompt.
					if (radioButton_Read.Enabled)
					{
						DialogResult dr = MesBox.Show(Properties.Resources.QueMes_CreateNewRoadList, MessageBoxIcon.Question);
						if (dr != DialogResult.Yes)
						{
							return;
						}
					}

					MoveToTheChoicePage();
				}
				else
				{
					m_Data.ReadFromDB();
					// The cursor is put back to default after the database read and before the
					// select page is shown.
					Cursor.Current = Cursors.Default;
					MoveToTheSelectPage();
				}

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// A disabled read option always counts as New, even if its Checked state was left true.
		/// </summary>
		private bool CheckMovePage
		{
			get
			{
				if (!radioButton_Read.Enabled)
				{
					return false;
				}
				return radioButton_Read.Checked;
			}
		}


		private void MoveToTheChoicePage()
		{
			// RoadListChoiceForm画面を生成
			if (null == m_Data.RoadListChoiceForm)
			{
				m_Data.RoadListChoiceForm = new RoadListChoiceForm(m_Data);
				Add(m_Data.RoadListChoiceForm);
			}
			// The mode is set on every visit, including when an existing choice page is reused.
			m_Data.RoadListChoiceForm.TypeMode = RoadListChoiceForm.Type.New;

			// RoadListChoiceForm画面への移行
			MoveToThePage(m_Data.RoadListChoiceForm);
		}


		private void MoveToTheSelectPage()
		{
			// ListSelectForm画面を生成
			if (null == m_Data.RoadListSelectForm)
			{
				m_Data.RoadListSelectForm = new RoadListSelectForm(m_Data);
				Add(m_Data.RoadListSelectForm);
			}

			// ListSelectForm画面への移行
			MoveToThePage(m_Data.RoadListSelectForm);
		}


		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				CloseAll(false);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		#endregion


		#region OnPageLoad

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// 画像を設定
				pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.Project48);

                // ヘルプ用のメッセージを設定
                this.textBox_Mes.Text = Properties.Resources.Help_ListInitialize;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion


		#region OnActivated

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				Read();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// 読み込みボタン
		/// </summary>
		private void Read()
		{
			var infoList = RoadStakeoutControl.GetRoadSOInfoList(m_Data.DataCenter);
			// A null list is treated the same as an empty one: reading is impossible, so New is
			// forced.
			if (null == infoList || infoList.Count == 0)
			{
				radioButton_Read.Enabled = false;
				radioButton_New.Checked = true;
				return;
			}

			radioButton_Read.Enabled = true;
			// The registry value decides the default; for example, a stored 1 checks Read and
			// unchecks New.
			radioButton_Read.Checked = ReadReg();
			radioButton_New.Checked = !radioButton_Read.Checked;
		}
		#endregion


		#region MenuEnd

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion


		#region Registry

		private bool ReadReg()
		{
			// A missing value defaults to 0, giving New; any nonzero value means Read.
			int val = (int)RegistryMgr.GetValue(keyName, valName, 0);
			if (val != 0)
			{
				return true;
			}
			return false;
		}


		private void WriteReg(bool input)
		{
			int val;
			if (input)
			{
				val = 1;
			}
			else
			{
				val = 0;
			}
			RegistryMgr.SetValue(keyName, valName, val);
		}
		#endregion


		/// <summary>
		/// These wrappers are what InitializeComponent attaches to the base form's OK and Cancel
		/// events.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
	}
	#endregion
}
