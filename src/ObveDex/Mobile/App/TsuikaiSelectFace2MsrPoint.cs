/*
 * Shows a modal dialog in which the user picks or types the point name for the next measurement,
 * then reports the choice back through its DialogResult. The constructor fills the combo box from
 * the caller's point list or pre-fills it with a name for free typing. The caller then reads
 * SelectedIndex or SelectedText. The button and menu events are wired in InitializeComponent and
 * end the dialog with OK, Cancel or Abort; only the menu's end item consults the shared data
 * object first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;


namespace ObveDex.Mobile.App
{
	internal class TsuikaiSelectFace2MsrPoint : BaseFormNextPrevPicture
	{
		private System.ComponentModel.IContainer components;

		private Label label_First;
		private Label label_Message1;
		private Label label_Message2;
		private Label label_PointName;
		private ComboBoxString comboBox_PointName;
		private TSControl tsControl;

		private TsuikaiData m_Data;
		private bool Initialized;

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.label_First = new System.Windows.Forms.Label();
			this.label_Message1 = new System.Windows.Forms.Label();
			this.label_PointName = new System.Windows.Forms.Label();
			this.label_Message2 = new System.Windows.Forms.Label();
			this.comboBox_PointName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);

			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);

			// 
			// button_First
			// 
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);

			// 
			// button_Second
			// 
			this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);

			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);

			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.button_Fourth.Click += new System.EventHandler(this.button_Face2F1_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_PointName);
			this.panel_Top.Controls.Add(this.label_Message2);
			this.panel_Top.Controls.Add(this.label_PointName);
			this.panel_Top.Controls.Add(this.label_Message1);
			this.panel_Top.Controls.Add(this.label_First);
			this.panel_Top.Size = new System.Drawing.Size(318, 181);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(0, 183);
			this.panel_Button.Size = new System.Drawing.Size(164, 32);
			// 
			// label_First
			// 
			this.label_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_First.Location = new System.Drawing.Point(6, 12);
			this.label_First.Visible = false;
			this.label_First.Name = "label_First";
			this.label_First.Size = new System.Drawing.Size(218, 19);
			// 
			// label_Message1
			// 
			this.label_Message1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Message1.Location = new System.Drawing.Point(13, 18);
			this.label_Message1.Name = "label_Message1";
			this.label_Message1.Size = new System.Drawing.Size(218, 19);
			this.label_Message1.Text = "観測点変更中です。";
			// 
			// label_PointName
			// 
			this.label_PointName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_PointName.Location = new System.Drawing.Point(71, 92);
			this.label_PointName.Visible = false;
			this.label_PointName.Name = "label_PointName";
			this.label_PointName.Size = new System.Drawing.Size(132, 21);
			// 
			// label_Message2
			// 
			this.label_Message2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Message2.Location = new System.Drawing.Point(30, 65);
			this.label_Message2.Name = "label_Message2";
			this.label_Message2.Size = new System.Drawing.Size(173, 19);
			this.label_Message2.Text = "現在選択中の点名";
			// 
			// comboBox_PointName
			// 
			this.comboBox_PointName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PointName.IconDataListVga = null;
			this.comboBox_PointName.Location = new System.Drawing.Point(70, 92);
			this.comboBox_PointName.Name = "comboBox_PointName";
			this.comboBox_PointName.Size = new System.Drawing.Size(154, 24);
			this.comboBox_PointName.TabIndex = 88;
			this.comboBox_PointName.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_PointName.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_PointName.SelectedIndexChanged += new System.EventHandler(this.comboBox_PointName_SelectedIndexChanged);
			// 
			// TsuikaiSelectFace2MsrPoint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
			this.ClientSize = new System.Drawing.Size(318, 215);
			this.Face2MessageVisible = false;
			this.HelpContents = @"surv_tsuikai_f2pntchn";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.MenuItemEndString = "この観測の終了";
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiSelectFace2MsrPoint";
			this.PanelBottom = false;
			this.Text = "対回観測";

			this.Face2ButtonMSRClick += new System.EventHandler(this.button_Face2Msr_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Face2ButtonF1Click += new System.EventHandler(this.button_Face2F1_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Face2OK_Click);
			this.Face2ButtonOKClick += new System.EventHandler(this.button_Face2OK_Click);

			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Thin handlers wired to the base form's events; each forwards to its Event_ counterpart
		/// in the Events region.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender,e);
		}

		private void button_Face2F1_Click(object sender , EventArgs e)
		{
			this.Event_button_Face2F1_Click(sender,e);
		}

		private void button_Face2Msr_Click(object sender, EventArgs e)
		{
			this.Event_button_Face2Msr_Click(sender,e);
		}

		private void button_Face2OK_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Face2OK_Click(sender, e);
		}
		private void comboBox_PointName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_comboBox_PointName_SelectedIndexChanged(sender,e);
		}

		#endregion

		#region Constructors

		public TsuikaiSelectFace2MsrPoint() {
			InitializeComponent();
		}

		/// <summary>
		/// Data must not be null because it is read at once. Only the first round, on Face1 in
		/// Normal mode, makes the box editable, showing currentName1R as typed text and ignoring
		/// points and currentIndex. Any other case makes it a fixed list, selecting currentIndex
		/// only when it is in range; for example, with three points, index 3 leaves nothing
		/// selected.
		/// </summary>
		public TsuikaiSelectFace2MsrPoint(TsuikaiData Data, List<string> points, int currentIndex, string currentName1R)
		{
			InitializeComponent();
			m_Data = Data;
			if (m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Normal) {
				comboBox_PointName.DropDownStyle = ComboBoxStyle.DropDown;
				comboBox_PointName.Text = currentName1R;
			}
			else {
				comboBox_PointName.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (string point in points){
					this.comboBox_PointName.Items.Add(point);
				}
				if (0 <= currentIndex && currentIndex < comboBox_PointName.Items.Count) {
					comboBox_PointName.SelectedIndex = currentIndex;
				}
			}
		}

		/// <summary>
		/// Meaningful after the dialog closes in list mode, where it is the chosen position in the
		/// caller's points list.
		/// </summary>
		internal int SelectedIndex {
			get { return comboBox_PointName.SelectedIndex; }
		}

		/// <summary>
		/// In the editable first-round mode this carries the name the user typed, since no item
		/// list exists there.
		/// </summary>
		internal string SelectedText {
			get { return comboBox_PointName.Text; }
		}
		#endregion

		#region Events

		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try {
				Cancel();
			}
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
		}

		/// <summary>
		/// DialogResult is set before Close so the caller sees Cancel rather than the default
		/// result.
		/// </summary>
		private void Cancel()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void Event_button_Face2F1_Click(object sender, EventArgs e) {
		}

		private void ChangeNextPoint()
		{
			ComboBoxString comboBox_PointCode = comboBox_PointName;
			int selectedIndex = comboBox_PointCode.SelectedIndex + 1;
			selectedIndex = (0 <= selectedIndex && selectedIndex < comboBox_PointCode.Items.Count) ? selectedIndex : 0;
			if (0 <= selectedIndex && selectedIndex < comboBox_PointCode.Items.Count) {
				comboBox_PointCode.SelectedIndex = selectedIndex;
			}
		}

		private void Event_button_Face2Msr_Click(object sender, EventArgs e) {
		}

		/// <summary>
		/// Both OK events are routed here; assigning DialogResult on a modal form closes it, so no
		/// Close call is needed.
		/// </summary>
		private void Event_button_Face2OK_Click(object sender, EventArgs e)
		{
            try
            {
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
		}

		private void Event_comboBox_PointName_SelectedIndexChanged(object sender, EventArgs e) {
            try
            {
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
		}

		#endregion

		#region Overrides
		#region Form
		/// <summary>
		/// Only a Yes from the page form's end prompt aborts the dialog; any other answer leaves it
		/// open for further input.
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e) {
            try
            {
                DialogResult ret = m_Data.TsuikaiPageForm.AskEndModule(false, false);
                if (ret == DialogResult.Yes) {
                    this.DialogResult = DialogResult.Abort;
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
		}

		/// <summary>
		/// Errors raised during base activation are shown to the user instead of escaping the
		/// event.
		/// </summary>
		protected override void OnActivated()
		{
			try{
				base.OnActivated();
                Initialized = true;
			}catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
			
		}
		#endregion

		#endregion
	}
}
