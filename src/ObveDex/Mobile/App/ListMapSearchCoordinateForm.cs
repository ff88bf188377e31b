/*
 * Shows a list and map search form that searches deletable coordinate points and lets the user
 * pick some for deletion. The base form's OK and Cancel events are wired in InitializeComponent to
 * private handlers, which pass them on to the Event_ methods. On OK, the form first requires at
 * least one selected item in ListAll, then asks for delete confirmation. It then raises
 * ButtonOK_Click with ListAll as the sender so a subscriber can act on the selection, and closes
 * through CloseOK. Cancel just closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標削除表示のコントローラクラスを定義します。
	/// </summary>
	public sealed class ListMapSearchCoordinateForm : BaseListMapSearchForm
	{
		/// <summary>
		/// Once SetButtonInstance runs, this refers to the same instance as button_Second, so it is
		/// never created or disposed on its own.
		/// </summary>
		private BaseButton button_AllChange;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;

		#region privateメソッド

		/// <summary>
		/// ファンクションキーボタンインスタンスにボタン配置番号にしたがって、ボタンインスタンスを格納する
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_AllChange = this.button_Second;

			// 表示仕様切り替え
			this.virtualListView.SetUseVisibleEx(true);
		}

		/// <summary>
		/// [Ｒｅ]ボタンの動作
		/// </summary>
		private void SetViewPortFromZoomWindow() { }

		/// <summary>
		/// フォームエレメント[OK]のClickイベントハンドラです。
		/// </summary>
		/// <param name="sender">object型です。イベントを発生させたインスタンスが渡されます。</param>
		/// <param name="e">System.EventArgs型です。イベント関連の属性が渡されます。</param>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			// Only passes the call on, so OK handling stays in Event_ButtonOK_Click.
			this.Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// フォームエレメント[Cancel]のClickイベントハンドラです。
		/// </summary>
		/// <param name="sender">object型です。イベントを発生させたインスタンスが渡されます。</param>
		/// <param name="e">System.EventArgs型です。イベント関連の属性が渡されます。</param>
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		///  フォームで使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose, not on the
			// finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コンポーネント デザイナ ファイルで Form デザイン画面から生成された部分<br></br>
		/// この機能のサポートに必要です。コードの内容を編集しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMapSearchCoordinateForm));

            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // virtualListView
            // 
            resources.ApplyResources(this.virtualListView, "virtualListView");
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
            // ListMapSearchCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "coord_delete";
            this.Name = "ListMapSearchCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// 座標削除クラスの初期化を行い、初期利用時のデフォルトコンストラクタです。
		/// </summary>
		public ListMapSearchCoordinateForm()
		{

			// 必要なコントロールのレイアウトと初期化を行います。
			this.InitializeComponent();
		}
		/// <summary>
		//	座標削除クラスの初期化を行います。
		/// </summary>
		/// <param name="dataCenter">DataCenter型の座標削除対象データを含んだDataCenter。</param>
		public ListMapSearchCoordinateForm(DataCenter dataCenter)
			: base(dataCenter)
		{
			// 必要なコントロールのレイアウトと初期化を行います。
			this.InitializeComponent();

			// 検索座標種別
			this.SearchPointType = CoordSelectModule.Type.DeleatablePoint;

			// タブを左右に張り付ける
			base.SetTabAlignment(this.tabControl);

			// 全選択のタブページを追加
			base.ReControlsAdd(this.tabPage_List);
		}

		/// <summary>
		/// Event<br></br>
		/// OK ボタンの動作着手<br></br>
		/// </summary>
		public event System.EventHandler ButtonOK_Click;

		/// <summary>
		/// OK ボタンの動作着手
		/// </summary>
		/// <param name="sender">呼出し所を抽象化した型を受け取ります。</param>
		/// <param name="e">EventArgs 型です。</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// Any exception is shown to the user and swallowed, so the form stays open and CloseOK
			// is not reached.
			try
			{
				// 表示されているデータを対象にデータが選択されているかチェックする
				if (!BaseListMapSearchForm.IsSelectedData(this.ListAll))
				{
					// Returning here leaves the form open and raises no event, so the user can
					// still make a selection.
					MesBox.Show(base.Resources_WarMes_SelectData, MessageBoxIcon.Warning);
					return;
				}

				// 削除してもよいかの確認
				if (DialogResult.Yes != MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageQue_Delete, MessageBoxIcon.Question)) return;

				// OK ボタンイベントとして ListView を any イベント に渡す
				if (this.ButtonOK_Click != null) ButtonOK_Click(this.ListAll, System.EventArgs.Empty);

				// OK 終了
				base.CloseOK();
			}
			catch (Exception ex)
			{
				// Covers failures in subscribers to ButtonOK_Click as well as in CloseOK.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Cancel ボタンの動作着手
		/// </summary>
		/// <param name="sender">呼出し所を抽象化した型を受け取ります。</param>
		/// <param name="e">EventArgs 型です。</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Closes without calling CloseOK and without raising ButtonOK_Click.
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
