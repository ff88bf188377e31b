/*
 * Collects a memo, optionally above a list that mirrors a caller's list view. On each page load it
 * clears the list and calls the constructor callback with the list view as sender, so the caller
 * can fill it, for example through InitListView and AddList. It then reads the memo history and
 * applies the list's visibility. OK copies the combo text into Memo and writes it to the history.
 * It then raises Recorded and closes, unless BlockClose_AfterRecorded is set.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class LogMemoInputForm : BaseFormPageManage
	{
		#region フィールド

		private BaseDataCenter m_Instance = null;	//親データベースの参照
		private string m_Memo = string.Empty;
		/// <summary>
		/// Starts true, so the list is shown unless a caller turns it off before the page loads.
		/// </summary>
		private bool m_VisibleListView = true;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_Memo;
		private ComboBoxString comboBox_Memo;
		protected BaseListView listView;

		#endregion フィールド

		#region コンストラクタ

		public LogMemoInputForm()
		{
			InitializeComponent();
		}

		public LogMemoInputForm(BaseDataCenter instance)
		{
			InitializeComponent();

			m_Instance = instance;
		}

		public LogMemoInputForm(BaseDataCenter instance, EventHandler callBack)
		{
			InitializeComponent();

			m_Instance = instance;
			// Called from OnPageLoad with listView as sender, not this form.
			m_CallBackFunc = callBack;
		}

		#endregion

		#region イベント

		//コールバック関数
		private event EventHandler m_CallBackFunc = null;

		//メモ入力完了イベント
		public event EventHandler Recorded = null;

		#endregion

		#region	プロパティ

		/// <summary>
		/// メモ・
		/// </summary>
		public string Memo
		{
			set { m_Memo = value; }
			get { return m_Memo; }
		}

		/// <summary>
		/// リストビューの表示設定
		/// </summary>
		public bool VisibleListView
		{
			set { m_VisibleListView = value; }
			// The getter is private, so callers can only set the value.
			private get { return m_VisibleListView; }
		}

		/// <summary>
		/// 記録後の画面終了を抑止する
		/// </summary>
		public bool BlockClose_AfterRecorded
		{
			// Defaults to false, so the page closes after Recorded unless a caller sets this.
			set;
			get;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// リストのフィールド構造と親のフィールド構造を合わす
		/// </summary>
		/// <param name="input"></param>
		public void InitListView(BaseListView input)
		{
			// Copies each column's header and width. When DPI is not 96 the width is halved with
			// integer division, so 75 becomes 37.
			for (int i = 0; i < input.Columns.Count; i++)
			{
				Int32 columnWidth = input.Columns[i].Width;
				if (DPITool.DPI != 96)
				{
					columnWidth /= 2;
				}
				listView.AddColumns(input.Columns[i].Text, columnWidth);
			}

			// Builds a new Font from the input's name, size and style instead of assigning the
			// input's Font object.
			listView.Font = new System.Drawing.Font(
				input.Font.Name,
				input.Font.Size,
				input.Font.Style
				);

			listView.HeaderStyle = input.HeaderStyle;
		}

		/// <summary>
		/// 親のリストをリストに追加する。
		/// </summary>
		/// <param name="input"></param>
		public void AddList(BaseListView input)
		{
			// When the input has no columns, no rows are copied, even if it has items.
			if (0 < input.Columns.Count)
			{
				// A single buffer is reused for every row, and every cell is overwritten on each
				// pass.
				string[] sTmp = new string[input.Columns.Count];
				for (int nItem = 0; nItem < input.Items.Count; nItem++)
				{
					for (int nCol = 0; nCol < input.Columns.Count; nCol++)
					{
						// Rows shorter than the column count get null for missing cells; with 3
						// columns and 2 subitems, the third cell is null.
						if (0 <= nCol && nCol < input.Items[nItem].SubItems.Count)
						{
							sTmp[nCol] = input.Items[nItem].SubItems[nCol].Text;
						}
						else
						{
							sTmp[nCol] = null;
						}
					}

					listView.AddList(sTmp);
				}
			}
		}
		#endregion

		#region Event Buttonの処理
		/// <summary>
		/// Event_ButtonOK処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Set before Recorded is raised, so Recorded handlers can read the entered text
				// through Memo.
				this.Memo = comboBox_Memo.Text;

				// 記録時にコンボボックスへ入力値を登録
				comboBox_Memo.WriteStack();

				OnButtonOKClick();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Event_ButtonCancel処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion Event Buttonの処理

		#region Event Form(Base)の処理

		/// <summary>
		/// 画面出力直後を捕らえるイベント
		/// </summary>
		protected override void OnPageLoad()
		{
			// Order matters: the list is cleared before the callback refills it, and visibility is
			// applied after the history is read.
			try
			{
				//Form
				base.OnPageLoad();

				//clear
				listView.Clear();

				//コールバック関数の呼び出し
				if (m_CallBackFunc != null) m_CallBackFunc(listView, EventArgs.Empty);

				//メモの履歴を読みこみ
				comboBox_Memo.ReadStack("Memo\\Memo", string.Empty);

				// メモの表示設定
				listView.Visible = this.VisibleListView;

				//隠すなら空白にしておく
				if (!this.VisibleListView)
				{
					// Runs after ReadStack, so any text present then is blanked when the list is
					// hidden.
					comboBox_Memo.Text = string.Empty;
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// ButtonOKクリックイベント
		/// </summary>
		protected virtual void OnButtonOKClick()
		{
			try
			{
				// Raised before any closing, whatever the value of BlockClose_AfterRecorded.
				if (this.Recorded != null)
				{
					this.Recorded(this, EventArgs.Empty);
				}

				// ShowFlag, from the base class, decides between an OK close and a plain Close.
				if (!BlockClose_AfterRecorded)
				{
					//呼び出し元が次計測を促して来た場合
					if (ShowFlag)
					{
						//OKで終了
						this.CloseOK();
					}
					else
					{
						this.Close();
					}
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion Event Form(Base)の処理

		#region Event ButtonFormの処理

		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion Event ButtonFormの処理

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogMemoInputForm));
			this.label_Memo = new System.Windows.Forms.Label();
			this.comboBox_Memo = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.listView = new BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.listView);
			this.panel_Top.Controls.Add(this.comboBox_Memo);
			this.panel_Top.Controls.Add(this.label_Memo);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// label_Memo
			// 
			resources.ApplyResources(this.label_Memo, "label_Memo");
			this.label_Memo.Name = "label_Memo";
			// 
			// comboBox_Memo
			// 
			this.comboBox_Memo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Memo.JobDepend = true;
			resources.ApplyResources(this.comboBox_Memo, "comboBox_Memo");
			this.comboBox_Memo.Name = "comboBox_Memo";
			this.comboBox_Memo.Null = true;
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// LogMemoInputForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Record;
			this.HelpContents = "log_memo";
			this.Name = "LogMemoInputForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
