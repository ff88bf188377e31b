/*
 * Collects the parameters that define a curve for an offset survey, as one page in a Next/Prev
 * page sequence. The constructor restores the last definition method and turn direction from the
 * registry, fills the value combo boxes from their stacks, and shows only the inputs that method
 * uses. Changing the method updates the shared OffsetData, lays the inputs out again and repaints
 * the preview drawn by OffsetDraw. Next saves both settings, copies the relevant values into
 * OffsetData with the radius signed by direction, and moves to a single LineOffsetForm page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Msg = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
	internal sealed class DefinitionCurvePrmForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Definition;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Radius;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_HA2;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_HA1;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Definition;
		private System.Windows.Forms.Label label_Radius;
		private System.Windows.Forms.Label label_Length;
		private System.Windows.Forms.Label label_HA2;
		private System.Windows.Forms.Label label_HA1;
		private System.Windows.Forms.RadioButton radioButton_CCW;
		private System.Windows.Forms.RadioButton radioButton_CW;
		
		/// <summary>
		/// Shared with OffsetDraw for the preview and handed to LineOffsetForm; this form writes
		/// CurvePrmWay, HA1, HA2, Length and Radius into it.
		/// </summary>
		private OffsetData m_Data;
		
		// 右回り／左回り
		private int m_CurveCWCCW;
		
		// 道路要素形状入力
		private LineOffsetForm m_LineOffset;
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Besides layout, this checks radioButton_CW, which runs its handler before ReadReg, and
		/// wires SelectedIndexChanged, so the index set in ReadReg already triggers a re-layout.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionCurvePrmForm));
            this.label_Definition = new System.Windows.Forms.Label();
            this.label_HA1 = new System.Windows.Forms.Label();
            this.label_HA2 = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.label_Radius = new System.Windows.Forms.Label();
            this.comboBox_Definition = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HA1 = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_HA2 = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Radius = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.radioButton_CCW = new System.Windows.Forms.RadioButton();
            this.radioButton_CW = new System.Windows.Forms.RadioButton();
            this.panel_Top.SuspendLayout();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Definition);
            this.panel_Top.Controls.Add(this.radioButton_CW);
            this.panel_Top.Controls.Add(this.radioButton_CCW);
            this.panel_Top.Controls.Add(this.comboBox_Radius);
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_HA2);
            this.panel_Top.Controls.Add(this.comboBox_HA1);
            this.panel_Top.Controls.Add(this.label_Radius);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.label_HA2);
            this.panel_Top.Controls.Add(this.label_HA1);
            this.panel_Top.Controls.Add(this.label_Definition);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // label_Definition
            // 
            resources.ApplyResources(this.label_Definition, "label_Definition");
            this.label_Definition.Name = "label_Definition";
            // 
            // label_HA1
            // 
            resources.ApplyResources(this.label_HA1, "label_HA1");
            this.label_HA1.Name = "label_HA1";
            // 
            // label_HA2
            // 
            resources.ApplyResources(this.label_HA2, "label_HA2");
            this.label_HA2.Name = "label_HA2";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            this.label_Length.Name = "label_Length";
            // 
            // label_Radius
            // 
            resources.ApplyResources(this.label_Radius, "label_Radius");
            this.label_Radius.Name = "label_Radius";
            // 
            // comboBox_Definition
            // 
            this.comboBox_Definition.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Definition.Items.Add(resources.GetString("comboBox_Definition.Items"));
            this.comboBox_Definition.Items.Add(resources.GetString("comboBox_Definition.Items1"));
            this.comboBox_Definition.Items.Add(resources.GetString("comboBox_Definition.Items2"));
            this.comboBox_Definition.Items.Add(resources.GetString("comboBox_Definition.Items3"));
            resources.ApplyResources(this.comboBox_Definition, "comboBox_Definition");
            this.comboBox_Definition.Name = "comboBox_Definition";
            this.comboBox_Definition.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Definition.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_Definition.SelectedIndexChanged += new System.EventHandler(this.comboBox_Definition_SelectedIndexChanged);
            // 
            // comboBox_HA1
            // 
            this.comboBox_HA1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HA1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HA1, "comboBox_HA1");
            this.comboBox_HA1.Name = "comboBox_HA1";
            // 
            // comboBox_HA2
            // 
            this.comboBox_HA2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HA2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HA2, "comboBox_HA2");
            this.comboBox_HA2.Name = "comboBox_HA2";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_Radius
            // 
            this.comboBox_Radius.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Radius.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Radius, "comboBox_Radius");
            this.comboBox_Radius.Max = 9999.99D;
            this.comboBox_Radius.Min = 0D;
            this.comboBox_Radius.Name = "comboBox_Radius";
            this.comboBox_Radius.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // radioButton_CCW
            // 
            resources.ApplyResources(this.radioButton_CCW, "radioButton_CCW");
            this.radioButton_CCW.Name = "radioButton_CCW";
            this.radioButton_CCW.TabStop = false;
            this.radioButton_CCW.CheckedChanged += new System.EventHandler(this.radioButton_CCW_CheckedChanged);
            // 
            // radioButton_CW
            // 
            this.radioButton_CW.Checked = true;
            resources.ApplyResources(this.radioButton_CW, "radioButton_CW");
            this.radioButton_CW.Name = "radioButton_CW";
            this.radioButton_CW.CheckedChanged += new System.EventHandler(this.radioButton_CW_CheckedChanged);
            // 
            // DefinitionCurvePrmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_ofs_cuv";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionCurvePrmForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Loads no registry or stack state and gives the form its own new OffsetData.
		/// </summary>
		private DefinitionCurvePrmForm()
		{
			InitializeComponent();
			
			m_Data = new OffsetData();
		}
		
		public DefinitionCurvePrmForm(OffsetData data)
		{
			// m_Data must be assigned before ReadReg, because setting the index there runs
			// comboBox_Definition_SelectedIndexChanged, which writes into m_Data. Failures are
			// only shown, so the form can still open partly initialized.
			try {
				m_Data = data;
				InitializeComponent();
				
				ReadReg();
				InitComboBox();
				SetViewData();
				
			} catch (Exception e) {
				ExceptionMessage.Show(e);
			}
		}
		
		/// <summary>
		/// The second argument is the fallback value for each stack: 0 for both angles, 10 for
		/// radius and length.
		/// </summary>
		private void InitComboBox()
		{
			comboBox_HA1.ReadStack(SurveyOffset.StackHA1 , (Angle) 0d);
			comboBox_HA2.ReadStack(SurveyOffset.StackHA2 , (Angle) 0d);
			comboBox_Radius.ReadStack(SurveyOffset.StackRadius , (Distance) 10d);
			comboBox_Length.ReadStack(SurveyOffset.StackLength , (Distance) 10d);
		}
		
		private void comboBox_Definition_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				// The cast relies on the combo's item order matching CurvePrmWay's values;
				// SetViewData's case numbers follow the same order.
				m_Data.CurvePrmWay = (CurvePrmWay) comboBox_Definition.SelectedIndex;
				SetViewData();
				
				pictureBox_Mes.Invalidate();
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try	{
				// Settings are saved before the values are read, so the method and direction are
				// stored even if reading a combo box fails.
				WriteReg();
				GetComboBox();
				MoveToThe_LineOffsetPage();
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void GetComboBox()
		{
			// Only the fields the chosen method uses are copied and written back to their stacks;
			// the others keep whatever OffsetData already held. Unknown methods are treated like
			// StartFinish_Radius.
			switch(m_Data.CurvePrmWay) {
				case CurvePrmWay.StartFinish_Radius:
				default:
					SetRadius();
					comboBox_Radius.WriteStack();
					break;
				case CurvePrmWay.Finish_HA:
					m_Data.HA1 = comboBox_HA1.Data;
					comboBox_HA1.WriteStack();
					
					m_Data.HA2 = comboBox_HA2.Data;
					comboBox_HA2.WriteStack();
					break;
				case CurvePrmWay.Radius_HA:
					m_Data.HA1 = comboBox_HA1.Data;
					comboBox_HA1.WriteStack();
					
					m_Data.HA2 = comboBox_HA2.Data;
					comboBox_HA2.WriteStack();
					
					SetRadius();
					comboBox_Radius.WriteStack();
					break;
				case CurvePrmWay.Radius_Length:
					m_Data.HA1 = comboBox_HA1.Data;
					comboBox_HA1.WriteStack();
					
					SetRadius();
					comboBox_Radius.WriteStack();
					
					m_Data.Length = comboBox_Length.Data;
					comboBox_Length.WriteStack();
					break;
			}
		}
		
		private void SetRadius()
		{
			// Direction is carried by the radius sign: an entered 25 becomes -25 when CCW is
			// selected, and stays 25 for CW.
			if (m_CurveCWCCW != (int) DBManager.DirectionType.CW) {
				m_Data.Radius = (-1) * comboBox_Radius.Data; 			// 左回り CCW ( 反時計回り )
				
			} else {
				m_Data.Radius = comboBox_Radius.Data;
			}
		}
		
		// バッファオフセットキー入力ページは1度しか開くことはない
		private void MoveToThe_LineOffsetPage()
		{
			// Later Next presses reuse the same page, so it is added to the sequence only once.
			if (m_LineOffset == null) {
				m_LineOffset = new LineOffsetForm(m_Data);
				Add(m_LineOffset);
			}
			
			MoveToThePage(m_LineOffset);
		}
		
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try {
				// Unlike the End menu, this closes without asking.
				CloseAll(false);
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		
		/// <summary>
		/// CheckedChanged fires on unchecking as well as checking, so clicking CW also runs this;
		/// the field ends up matching the checked button only because that button's event is
		/// handled last.
		/// </summary>
		private void Event_RadioButtonCCW_CheckedChanged(object sender, EventArgs e)
		{
			try {
				m_CurveCWCCW = (int) DBManager.DirectionType.CCW;
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void Event_RadioButtonCW_CheckedChanged(object sender, EventArgs e)
		{
			try {
				m_CurveCWCCW = (int) DBManager.DirectionType.CW;
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		// オフセットを終了しますか？
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try {
				if (SurveyOffset.AskEndModule()) {
					CloseAll(true);
				}
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try {
				// Draws from m_Data, so the preview follows CurvePrmWay and the values last copied
				// in GetComboBox.
				OffsetDraw.Draw(draw , m_Data);
				
			} catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		
		private void SetViewData()
		{
			textBox_Mes.Text = Msg.Help_Curve_SetPrm;
			textBox_Mes.SelectionStart = 0;
			
			// Visible controls get consecutive tab indexes starting at the definition combo's own
			// index; with that index at 0, case 0 gives the radius label 0, the radius box 1, CCW
			// 2 and CW 3.
			int tab = comboBox_Definition.TabIndex;
			
			// Rows sit 25 pixels apart, with each label 2 pixels below its box. An index outside 0
			// to 3 matches no case and leaves the layout unchanged.
			switch(comboBox_Definition.SelectedIndex) {
				case 0:		// 始終点・半径
					SetControlLocation(label_HA1			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_HA1			, 0 		, 0		, false	, 0);
					SetControlLocation(label_HA2			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_HA2			, 0 		, 0		, false	, 0);
					SetControlLocation(label_Length			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_Length		, 0 		, 0		, false	, 0);
					SetControlLocation(label_Radius			, 0 		, 27	, true	, tab++);
					SetControlLocation(comboBox_Radius		, 120		, 25	, true	, tab++);
					SetControlLocation(radioButton_CCW		, 40		, 100	, true	, tab++);
					SetControlLocation(radioButton_CW		, 120		, 100	, true	, tab++);
					
					break;
				case 1:		// 始終点・HA
					SetControlLocation(label_HA1			, 0 		, 27	, true	, tab++);
					SetControlLocation(comboBox_HA1			, 120		, 25	, true	, tab++);
					SetControlLocation(label_HA2			, 0 		, 52	, true	, tab++);
					SetControlLocation(comboBox_HA2			, 120		, 50	, true	, tab++);
					SetControlLocation(label_Length			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_Length		, 0 		, 0		, false	, 0);
					SetControlLocation(label_Radius			, 0 		, 27	, false	, 0);
					SetControlLocation(comboBox_Radius		, 0 		, 0		, false	, 0);
					SetControlLocation(radioButton_CCW		, 0 		, 0		, false	, 0);
					SetControlLocation(radioButton_CW		, 0 		, 0		, false	, 0);
					
					break;
				case 2:		// 半径・HA・始終点
					SetControlLocation(label_HA1			, 0 		, 27	, true	, tab++);
					SetControlLocation(comboBox_HA1			, 120		, 25	, true	, tab++);
					SetControlLocation(label_Radius			, 0 		, 52	, true	, tab++);
					SetControlLocation(comboBox_Radius		, 120		, 50	, true	, tab++);
					SetControlLocation(label_HA2			, 0 		, 77	, true	, tab++);
					SetControlLocation(comboBox_HA2			, 120		, 75	, true	, tab++);
					SetControlLocation(label_Length			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_Length		, 0 		, 0		, false	, 0);
					SetControlLocation(radioButton_CCW		, 40		, 100	, true	, tab++);
					SetControlLocation(radioButton_CW		, 120		, 100	, true	, tab++);
					
					break;
				case 3:		// 半径・弦長 ( １点目 － 次点 )
					SetControlLocation(label_HA1			, 0 		, 27	, true	, tab++);
					SetControlLocation(comboBox_HA1			, 120		, 25	, true	, tab++);
					SetControlLocation(label_HA2			, 0 		, 0		, false	, 0);
					SetControlLocation(comboBox_HA2			, 0 		, 0		, false	, 0);
					SetControlLocation(label_Radius			, 0 		, 52	, true	, tab++);
					SetControlLocation(comboBox_Radius		, 120		, 50	, true	, tab++);
					SetControlLocation(label_Length			, 0 		, 77	, true	, tab++);
					SetControlLocation(comboBox_Length		, 120		, 75	, true	, tab++);
					SetControlLocation(radioButton_CCW		, 40		, 100	, true	, tab++);
					SetControlLocation(radioButton_CW		, 120		, 100	, true	, tab++);
					
					break;
			}
		}
		
		private void SetControlLocation(Control control , int x , int y , bool visible , int tabIndex)
		{
			// Hidden controls keep their old location and tab index, so only visible ones need
			// correct values.
			control.Visible = visible;
			
			if (visible) {
				control.Location = NewLocation(x , y);
				control.TabIndex = tabIndex;
			}
		}
		
		private void ReadReg()
		{
			int value = 0;
			
			// A missing value reads as 0. Any value other than CW's checks the CCW button.
			m_CurveCWCCW = (int) RegistryMgr.GetValue(SurveyOffset.RegRoot , SurveyOffset.RegCurveCWCCW , 0);
			if (m_CurveCWCCW == (int) DBManager.DirectionType.CW) {
				radioButton_CW.Checked = true;
			} else {
				radioButton_CCW.Checked = true;
			}
			
			value = (int) RegistryMgr.GetValue(SurveyOffset.RegRoot , SurveyOffset.RegCurvePrmWay , 0);
			// This fires comboBox_Definition_SelectedIndexChanged, which already sets CurvePrmWay
			// and the layout; an index outside the item range throws and is reported by the
			// constructor.
			comboBox_Definition.SelectedIndex = value;
			m_Data.CurvePrmWay = (CurvePrmWay) value;
		}
		
		private void WriteReg()
		{
			// Stores the direction and the combo index in the same keys ReadReg loads on the next
			// open.
			RegistryMgr.SetValue(SurveyOffset.RegRoot , SurveyOffset.RegCurveCWCCW , m_CurveCWCCW);
			
			int value = comboBox_Definition.SelectedIndex;
			RegistryMgr.SetValue(SurveyOffset.RegRoot , SurveyOffset.RegCurvePrmWay , value);
		}

		/// <summary>
		/// The designer-wired handlers below only forward to the Event_ methods, which hold the
		/// logic and the error reporting.
		/// </summary>
		void button_Next_Click(object sender, EventArgs e)
		{
			Event_ButtonNext_Click(sender , e);
		}
		
		void button_Prev_Click(object sender, EventArgs e)
		{
			Event_ButtonPrev_Click(sender , e);
		}
		
		void radioButton_CCW_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonCCW_CheckedChanged(sender , e);
		}
		
		void radioButton_CW_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonCW_CheckedChanged(sender , e);
		}
		
	}
}
