/*
 * A map-mode list form for choosing a cross-section. OK stores the chosen section in the shared
 * RecordModuleData, loads that section's target list from the database, hides the road layer and
 * moves to the detail edit page. Cancel closes everything back to the tool menu, and the end menu
 * closes back to the site after the module confirms. Each time the form is activated it shows the
 * road layer again. If the data's Deleted flag is set, it reloads and redraws the sections, then
 * scrolls to the current one.
 */
using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
	/// <summary>
	/// 線形リストフォーム（地図モード、コントロールタイプ）クラス
	/// </summary>
	internal sealed class FormCtrlXSectionMapListForm : ListMapLoadFormControlForm {
		/// <summary>計測方法データ</summary>
		private RecordModuleData m_Data;

		/// <summary>コンポーネント</summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlXSectionMapListForm() {
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data"></param>
		public FormCtrlXSectionMapListForm(RecordModuleData data)
			: base(data.DataCenter, data.XSection) {
			InitializeComponent();
			this.m_Data = data;
		}

		#region イベントルーチン
		/// <summary>
		/// ＯＫボタンクリック
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e) {
			try {
				if (CheckSelectedListData()) {
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// SetSelectedXSection has to run first so that SelectedXSection, read two
					// lines below, holds the current choice.
					SetSelectedXSection();
					// Clearing the flag means returning to this form skips the reload unless the
					// flag is set again before then.
					this.m_Data.Deleted = false;
					this.m_Data.XSection = SelectedXSection;
					// This query uses the ID of the section just assigned, so it must stay after
					// that assignment.
					this.m_Data.TargetListAll = FormCtrlTarget.GetFormCtrlTargetListAllFromDB(this.m_Data.DataCenter.DBConnection, this.m_Data.XSection.DbXSection.XSectionsID);
					VisibleRoadLayer = false;					// 道路レイヤ非表示
					MoveToThePage(this.m_Data.GetPageInstance(FormCtrlEditPage.Detail));
				}
			}
			catch (System.Exception ex) {
				// The cursor is reset before the message box so the dialog is not shown under a
				// wait cursor. The finally block also resets it after success or a rejected
				// selection.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
			finally {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// キャンセルボタンクリック
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try {
				CloseAll(false);											// ツールメニューに戻る
			}
			catch (System.Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion  デリゲートルーチン


		/// <summary>
		/// フォームが表示
		/// </summary>
		protected override void OnActivated() {
			try {
				base.OnActivated();
				VisibleRoadLayer = true;						// 道路レイヤ表示
				// The reload and redraw happen only when the Deleted flag is set. Scrolling to the
				// current section runs on every activation.
				if (this.m_Data.Deleted) {
					XSectionDataReLoad();
					RedrawXSection();
				}
				ScrollToSelectedXSection(this.m_Data.XSection);
			}
			catch (System.Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 処理終了メニュー押下
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e) {
			try {
				// The flag passed to CloseAll differs from Cancel: true here and false there.
				if (this.m_Data.AskEndModule()) {		// 処理終了確認
					CloseAll(true);					// 現場に戻る
				}
			}
			catch (System.Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ＯＫボタンクリック
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void form_ButtonOK_Click(object sender, EventArgs e) {
			// The base form's OK event is forwarded to the shared handler.
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// キャンセルボタンクリック
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// components is never assigned in InitializeComponent, so the null check is what keeps
			// this from throwing.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Size = new System.Drawing.Size(632, 385);
			// 
			// FormCtrlXSectionMapListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_listmap_formctrl";
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlXSectionMapListForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
