/*
 * A wizard page for choosing which completed set of a set observation to measure again. The caller
 * must set MsrEndNum before the page loads. OnPageLoad then fills the list with two or three
 * choices and preselects the set that CalcMaxHkakusa returns. OK records the re-measure mode and
 * chosen set in the shared TsuikaiData, deletes that set's stored data and moves to the next page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測 再測入力フォーム
	/// </summary>
	internal sealed class TsuikaiRmSettingForm : BaseFormNextPrev
	{
		/// <summary>
		/// Measurement state shared with the other pages; the OK handler writes the re-measure mode
		/// and set number into it.
		/// </summary>
		private TsuikaiData m_Data;

		/// <summary>
		/// Number of completed sets; it decides whether the list offers two or three choices.
		/// </summary>
		private int m_MsrEndNum = 0;
		/// <summary>
		/// Must be set before OnPageLoad runs, because that method builds the list from it and
		/// passes it to CalcMaxHkakusa.
		/// </summary>
		public int MsrEndNum
		{
			set
			{
				m_MsrEndNum = value;
			}
			get
			{
				return m_MsrEndNum;
			}
		}

		private IContainer components;
		private ComboBoxString comboBox_ReMeasureNum;
		private Label label_Second;
		private Label label_First;
		private Label label_ReMeasureNum;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">測量データ</param>
		public TsuikaiRmSettingForm(TsuikaiData data)
		{
			// Construction errors are shown to the user instead of being thrown to the caller.
			try
			{
				InitializeComponent();
			
				m_Data = data;
			}
			catch (Exception f)
			{
				ExceptionMessage.Show(f);
			}
		}

		#region イベント

		/// <summary>
		/// With no list selection, the handler changes no state and stays on this page.
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// リストで選択されているかどうか
			if (comboBox_ReMeasureNum.SelectedIndex != -1)
			{
				// 対回観測データリストクラスに再測情報を保存
				m_Data.MsrMode = MeasureMode.ReMsrTsuikai;
				// Set numbers are 1-based, so list index 0 is set 1; this value must be set before
				// the delete call below, which uses it.
				m_Data.CurrentTsuikaiNum = comboBox_ReMeasureNum.SelectedIndex + 1;
				m_Data.SvyData.DelTsuikaiData(m_Data.TsuikaiPrm.KanKubun, m_Data.CurrentTsuikaiNum, m_Data.MsrMode);
				// Only the first set resets the measuring form state before measuring again; later
				// sets go to the horizontal-angle setting page.
				if (m_Data.CurrentTsuikaiNum == 1)
				{
					// 初期化
					m_Data.Init1TsikaiMsrForm();
					MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure));
				}
				else
				{
					MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
				}
			}
		}

		/// <summary>
		///  中止ボタンが押下されたときに発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception f)
			{
				ExceptionMessage.Show(f);
			}
		}
		#endregion

		/// <summary>
		/// 表示ページに遷移するときに発生するイベント
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();

			// 通常と対回数が違う場合は設定しなおす
			if (m_MsrEndNum != comboBox_ReMeasureNum.Items.Count)
			{
				comboBox_ReMeasureNum.Items.Clear();

				// 再測観測候補選択肢
				comboBox_ReMeasureNum.Items.Add(Resources.TsuikaiNum1);
				comboBox_ReMeasureNum.Items.Add(Resources.TsuikaiNum2);
				if (m_MsrEndNum == 3)
				{
					comboBox_ReMeasureNum.Items.Add(Resources.TsuikaiNum3);
				}
			}
			// CalcMaxHkakusa returns a 1-based set number, so subtracting 1 gives the combo index;
			// a result of 0 gives index -1, which leaves nothing selected and makes OK do nothing.
			comboBox_ReMeasureNum.SelectedIndex = m_Data.CalcMaxHkakusa(m_MsrEndNum) - 1;
		}

		/// <summary>
		/// メニュー[この測量を終了]Click時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				m_Data.TsuikaiPageForm.AskEndModule(true, false);
			}
			catch (Exception f)
			{
				ExceptionMessage.Show(f);
			}
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			// The designer wires this handler to both ButtonOKClick and Face2ButtonOKClick, so
			// both buttons take the same path.
			Event_ButtonOK_Click(sender, e);
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void comboBox_ReMeasureNum_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// The container owns the combo box, so disposing it also releases the combo box.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the combo box and labels in panel_Top and connects the button and list events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.comboBox_ReMeasureNum = new ComboBoxString(this.components);
			this.label_Second = new Label();
			this.label_First = new Label();
			this.label_ReMeasureNum = new Label();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_ReMeasureNum);
			this.panel_Top.Controls.Add(this.label_Second);
			this.panel_Top.Controls.Add(this.label_First);
			this.panel_Top.Controls.Add(this.label_ReMeasureNum);
			this.panel_Top.Size = new Size(318, 149);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new Point(0, 151);
			this.panel_Bottom.Size = new Size(318, 30);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new Point(0, 183);
			this.panel_Button.Size = new Size(164, 32);
			// 
			// comboBox_ReMeasureNum
			// 
			this.comboBox_ReMeasureNum.DropDownStyleEx = ComboBoxStyle.DropDownList;
			this.comboBox_ReMeasureNum.Location = new Point(100, 85);
			this.comboBox_ReMeasureNum.Name = "comboBox_ReMeasureNum";
			this.comboBox_ReMeasureNum.Size = new Size(111, 24);
			this.comboBox_ReMeasureNum.TabIndex = 60;
			this.comboBox_ReMeasureNum.TwoByte = StringType.TwoByte;
			this.comboBox_ReMeasureNum.Type = ComboBoxStringType.Default;
			this.comboBox_ReMeasureNum.SelectedIndexChanged += new EventHandler(this.comboBox_ReMeasureNum_SelectedIndexChanged);
			// 
			// label_Second
			// 
			this.label_Second.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.label_Second.Location = new Point(5, 28);
			this.label_Second.Name = "label_Second";
			this.label_Second.Size = new Size(310, 19);
			this.label_Second.Text = "再測する対回数を設定してください。";
			// 
			// label_First
			// 
			this.label_First.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.label_First.Location = new Point(5, 5);
			this.label_First.Name = "label_First";
			this.label_First.Size = new Size(218, 19);
			this.label_First.Text = "再測を開始します。";
			// 
			// label_ReMeasureNum
			// 
			this.label_ReMeasureNum.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.label_ReMeasureNum.Location = new Point(8, 87);
			this.label_ReMeasureNum.Name = "label_ReMeasureNum";
			this.label_ReMeasureNum.Size = new Size(90, 20);
			this.label_ReMeasureNum.Text = "再測対回数：";
			// 
			// TsuikaiRmSettingForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Abort;
			this.ButtonOKType = ButtonOKType.Next;
			this.ClientSize = new Size(318, 215);
			this.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.HelpContents = "surv_tsuikai_remsrset";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndString = "この観測の終了";
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiRmSettingForm";
			this.Text = "対回観測";
			this.ButtonCancelClick += new EventHandler(this.button_Cancel_Click);
			this.ButtonOKClick += new EventHandler(this.button_OK_Click);
			this.Face2ButtonOKClick += new EventHandler(this.button_OK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
