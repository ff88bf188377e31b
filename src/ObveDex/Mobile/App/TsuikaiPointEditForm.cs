/*
 * Edit page for one Tsuikai observation point. On load it takes the point at CurrentPointNo from
 * the shared TsuikaiRawDataList and fills the name, code and target-height boxes. OK validates and
 * compares the input, asks for confirmation, writes it into the record and calls
 * TsuikaiDataControl.EditTsuikaiPoint. If that refuses, the old values are put back; on success
 * the input histories are saved and the page closes to the point view with EditFlag set.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測データ 観測点編集画面
	/// </summary>
	internal sealed class TsuikaiPointEditForm : BaseFormNextPrev
	{
		#region メンバ変数

		/// <summary>対回データ編集クラス</summary>
		private TsuikaiDBData m_Data;
		/// <summary>編集中の観測点</summary>
		private TsuikaiTSRawData m_RawData;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">対回データクラス</param>
		public TsuikaiPointEditForm(TsuikaiDBData data)
		{
			try
			{
				InitializeComponent();
				// m_RawData stays unset until OnPageLoad, which must run before OK is used.
				m_Data = data;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region ボタンクリックイベント処理

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <remarks>
		/// （１）入力値を観測点に反映してDBを更新し、観測点表示画面に戻る。
		/// （２）点名が空、または同じ器械点の別の観測点と同名なら更新しない。
		/// </remarks>
		private void Event_button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				//点名の入力チェック
				if (comboBox_PointName.Text == string.Empty)
				{
					MesBox.Show(Properties.Resources.WarMes_InputPointName, MessageBoxIcon.Exclamation);
					// An empty name warns and keeps the page open with nothing changed.
					return;
				}

				//変更がなければそのまま戻る
				if (!IsChanged())
				{
					// Unchanged input closes without confirmation or database write.
					this.Close();
					return;
				}

				if (MesBox.Show(Properties.Resources.MessageConfirmEditPoint, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					// Declining leaves the page open with the input still in the boxes.
					return;
				}

				//入力値の反映
				string oldName = m_RawData.PointName;
				string oldCode = m_RawData.PointCode;
				Distance oldHeight = m_RawData.TargetHeight;
				m_RawData.PointName = comboBox_PointName.Text;
				m_RawData.PointCode = comboBox_PointCode.Text;
				// Target height is written only for set 1, matching what the page shows.
				if (m_RawData.TsuikaiNumber == 1)
				{
					m_RawData.TargetHeight = comboBox_TH.Data;
				}

				//DB更新
				if (!TsuikaiDataControl.EditTsuikaiPoint(m_Data.DataCenter, m_RawData))
				{
					//同名の観測点があるため更新できない
					m_RawData.PointName = oldName;
					// All three values are restored, even those the user did not change, so the
					// record matches the database again.
					m_RawData.PointCode = oldCode;
					m_RawData.TargetHeight = oldHeight;
					// Returning keeps the page open so the name can be corrected.
					MesBox.Show(Properties.Resources.MessageAlreadyExistSameName, MessageBoxIcon.Exclamation);
					return;
				}

				//入力スタックの書き込み
				comboBox_PointName.WriteStack();
				// Histories are written only after a successful update.
				comboBox_PointCode.WriteStack();

				//観測点表示画面に再描画を要求して戻る
				TsuikaiPointViewForm view = (TsuikaiPointViewForm)m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.PointView);
				// EditFlag asks the point view to redraw the edited point when shown.
				view.EditFlag = true;
				this.Close(view);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 戻るボタン
		/// </summary>
		private void Event_button_Prev_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region 画面制御・イベント

		/// <summary>
		/// 画面ロード時のイベントハンドラ
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				//表示中の観測点を編集対象にする
				m_RawData = m_Data.TsuikaiRawDataList[m_Data.CurrentPointNo];
				// The point is chosen by m_Data.CurrentPointNo, so this page edits whichever point
				// the view was showing.
				SetPointInfo();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// オプションメニューの「終了」がクリックされた時に呼び出されます。
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				//終了
				m_Data.TsuikaiEditPageForm.AskEndModule();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region 画面描画処理

		/// <summary>
		/// 観測点情報を画面にセット
		/// </summary>
		private void SetPointInfo()
		{
			// Histories are loaded first, then the boxes get the point's current values.
			comboBox_PointName.ReadStack("Tsuikai\\PointName", string.Empty);
			comboBox_PointCode.ReadStack("Tsuikai\\PointCode", string.Empty);

			comboBox_PointName.Text = m_RawData.PointName;
			comboBox_PointCode.Text = m_RawData.PointCode;
			comboBox_TH.Data = m_RawData.TargetHeight;

			//観測点高は1対回目の観測点のみ編集できる（観測点表示画面と同じ）
			label_TH.Visible = (m_RawData.TsuikaiNumber == 1);
			// Hidden for later sets; IsChanged and OK also ignore target height there.
			comboBox_TH.Visible = (m_RawData.TsuikaiNumber == 1);
		}

		/// <summary>
		/// 入力値が変更されたか
		/// </summary>
		private bool IsChanged()
		{
			// Plain string comparison, so a change of letter case alone counts as a change.
			if (comboBox_PointName.Text != m_RawData.PointName) return true;
			if (comboBox_PointCode.Text != m_RawData.PointCode) return true;
			// Target height counts only for set 1, since it is hidden and never written otherwise.
			if (m_RawData.TsuikaiNumber == 1 && comboBox_TH.Data != m_RawData.TargetHeight) return true;
			return false;
		}

		#endregion

		#region デザイナが生成したコード

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Label label_PointName;
		private System.Windows.Forms.Label label_PointCode;
		private System.Windows.Forms.Label label_TH;
		private ComboBoxString comboBox_PointName;
		private ComboBoxString comboBox_PointCode;
		private ComboBoxDistance comboBox_TH;

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_PointName = new System.Windows.Forms.Label();
			this.label_PointCode = new System.Windows.Forms.Label();
			this.label_TH = new System.Windows.Forms.Label();
			this.comboBox_PointName = new ObveDex.Mobile.UIParts.ComboBoxString();
			this.comboBox_PointCode = new ObveDex.Mobile.UIParts.ComboBoxString();
			this.comboBox_TH = new ObveDex.Mobile.UIParts.ComboBoxDistance();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			//
			// panel_Top
			//
			this.panel_Top.Controls.Add(this.comboBox_TH);
			this.panel_Top.Controls.Add(this.comboBox_PointCode);
			this.panel_Top.Controls.Add(this.comboBox_PointName);
			this.panel_Top.Controls.Add(this.label_TH);
			this.panel_Top.Controls.Add(this.label_PointCode);
			this.panel_Top.Controls.Add(this.label_PointName);
			this.panel_Top.Size = new System.Drawing.Size(628, 400);
			//
			// label_PointName
			//
			this.label_PointName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PointName.Location = new System.Drawing.Point(20, 30);
			this.label_PointName.Name = "label_PointName";
			this.label_PointName.Size = new System.Drawing.Size(200, 26);
			this.label_PointName.Text = Properties.Resources.PointName;
			//
			// comboBox_PointName
			//
			this.comboBox_PointName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.comboBox_PointName.Location = new System.Drawing.Point(230, 30);
			this.comboBox_PointName.Name = "comboBox_PointName";
			this.comboBox_PointName.Size = new System.Drawing.Size(300, 26);
			this.comboBox_PointName.TabIndex = 0;
			//
			// label_PointCode
			//
			this.label_PointCode.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PointCode.Location = new System.Drawing.Point(20, 80);
			this.label_PointCode.Name = "label_PointCode";
			this.label_PointCode.Size = new System.Drawing.Size(200, 26);
			this.label_PointCode.Text = "コード";
			//
			// comboBox_PointCode
			//
			this.comboBox_PointCode.Font = new System.Drawing.Font("Tahoma", 11F);
			this.comboBox_PointCode.Location = new System.Drawing.Point(230, 80);
			this.comboBox_PointCode.Name = "comboBox_PointCode";
			this.comboBox_PointCode.Size = new System.Drawing.Size(300, 26);
			this.comboBox_PointCode.TabIndex = 1;
			//
			// label_TH
			//
			this.label_TH.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_TH.Location = new System.Drawing.Point(20, 130);
			this.label_TH.Name = "label_TH";
			this.label_TH.Size = new System.Drawing.Size(200, 26);
			this.label_TH.Text = Properties.Resources.RawHT;
			//
			// comboBox_TH
			//
			this.comboBox_TH.Font = new System.Drawing.Font("Tahoma", 11F);
			this.comboBox_TH.Location = new System.Drawing.Point(230, 130);
			this.comboBox_TH.Name = "comboBox_TH";
			this.comboBox_TH.Size = new System.Drawing.Size(300, 26);
			this.comboBox_TH.TabIndex = 2;
			this.comboBox_TH.Type = ComboBoxDistanceType.TargetHeight;
			//
			// TsuikaiPointEditForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = UIParts.ButtonOKType.OK;
			this.ButtonOKClick += new System.EventHandler(this.Event_button_OK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.Event_button_Prev_Click);
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_tsuikai_msrptedit";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiPointEditForm";
			this.PanelBottom = false;
			this.Text = "対回観測データ編集";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
