/*
 * This is a list screen of coordinate points backed by the base form's ListAll and a virtual list
 * view. Button and menu handlers forward to Event_* methods, which open modal forms for new, edit,
 * detail and map views and refresh the list when a form reports changes. Deleting marks entries in
 * ListAll with a Checked flag, filters them through CoordinateControl's removability check, and
 * runs the deletion in a progress form. A warning is shown if any marked point could not be
 * removed. The detail form shares this form's ListAll and raises this form's new, edit and delete
 * handlers, so actions taken there act on the same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標データ画面。
	/// </summary>
	public sealed class ListViewCoordinate: BaseListForm
	{
		#region//Member※SurveyCollectionMember

		/// <summary>
		/// ボタン NEW
		/// </summary>
		private BaseButton		button_Edit;

		/// <summary>
		/// ボタン DELETE
		/// </summary>
		private BaseButton		button_Delete;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// メニュー 周辺図
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem_AllMap;

		#endregion

		#region//Method※SurveyCollectionMethod

		/// <summary>
		/// ボタンクラスをインスタンス化します。
		/// </summary>
		private void SetButtonInstance()
		{
			// This maps the base form's generic buttons to their roles: the third button edits and
			// the second deletes. It must run before SetButtonEnabled, which reads these two
			// fields.
			button_Edit = button_Third;
			button_Delete = button_Second;
		}
		
		#region//※SetupControlEvents.vm

		/// <summary>
		/// 共通パーツのボタン押下処理：
		/// Event_button_First_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void button_New_Click(object sender, EventArgs e)
		{
			// These thin handlers are wired to both the designer buttons and the detail form's
			// events, so both paths share one Event_* implementation.
			Event_ButtonNew_Click(sender, e);
		}

		/// <summary>
		/// 共通パーツのボタン押下処理：
		/// Event_button_Second_Click を呼び出します。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void button_Delete_Click(object sender, EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}

		/// <summary>
		/// 共通パーツのボタン押下処理：
		/// Event_button_Third_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void button_Edit_Click(object sender, EventArgs e)
		{
			Event_ButtonEdit_Click(sender, e);
		}
		
		/// <summary>
		/// 共通パーツのボタン押下イベント：
		/// Event_button_Fourth_Click を呼び出します。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void button_SortSettings_Click(object sender, EventArgs e)
		{
			Event_ButtonSortSettings_Click(sender, e);
		}

		/// <summary>
		/// 共通パーツのボタン押下イベント：
		/// Event_buttonCance_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		
		/// <summary>
		/// 共通パーツのボタン押下イベント：
		/// Event_buttonDetail_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonDetail_Click(sender, e);
		}

		/// <summary>
		/// メニューイベント：
		/// Event_mnItemAllMap_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void menuItem_AllMap_Click(object sender, EventArgs e)
		{
			Event_AllMap_Click(sender, e);
		}
		
		#endregion

		#endregion

		#region//Vendor Code
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewCoordinate));
            this.menuItem_AllMap = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_SortSettings_Click);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AllMap});
            // 
            // menuItem_AllMap
            // 
            this.menuItem_AllMap.Index = 9;
            resources.ApplyResources(this.menuItem_AllMap, "menuItem_AllMap");
            this.menuItem_AllMap.Click += new System.EventHandler(this.menuItem_AllMap_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Detail;
            this.HelpContents = "coord_view";
            this.MenuItemEndString = "座標データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "ListViewCoordinate";
            // 
            // イベント
            // 
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
		/// コンストラクタ
		/// </summary>
		private ListViewCoordinate(): base()
		{
			// This private constructor runs only InitializeComponent; it skips InitListView and
			// SetButtonInstance, so button_Edit and button_Delete stay null.
			InitializeComponent();
		}
		#endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="instance">データセンタ</param>
		public ListViewCoordinate(DataCenter instance): base(instance)
		{
			try
			{
				// 初期化
				InitializeComponent();
				// InitListView runs after InitializeComponent so the list view exists.
				// SetButtonInstance follows, so the button fields are set before OnPageLoad
				// enables them.
				InitListView();

				// 追加処理
				SetButtonInstance();
				
				Cursor.Current = Cursors.WaitCursor;
			}
			catch(Exception f)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(f);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		#region//※GUI処理

		/// <summary>
		/// [詳細]ボタン押下処理
		/// </summary>
		private void Event_ButtonDetail_Click(object sender, System.EventArgs e)
		{
			try
			{

				// The detail form opens only when a row is selected; with no selection the click
				// does nothing.
				if (GetCoordDataListSelected() != null)
				{
					using (var dsp = new ViewDetailCoordinate(DataCenter, ListAll, virtualListView.GetSelectedIndex()))
					{
						// Actions taken in the detail form run this list's handlers, which modify
						// ListAll, the same list instance the detail form pages through.
						dsp.ButtonDeleteClicked += button_Delete_Click;
						dsp.ButtonEditClicked += button_Edit_Click;
						dsp.ButtonNewClicked += button_New_Click;
	
						// When the detail dialog returns OK, this list form also closes with
						// CloseOK.
						if (DialogResult.OK == dsp.ShowDialog())
						{
							CloseOK();
						}
						else
						{

							virtualListView.Focus();

							// The list scrolls to the record the user last viewed in the detail
							// form, not to the one that opened it.
							virtualListView.ScrollToSelectedItems(dsp.SelectedIndex);
	
						}
					}
				}
			}
			catch(Exception f)
			{
				ExceptionMessage.Show(f);
			}
		}


		/// <summary>
		/// [新規]ボタン押下処理
		/// </summary>
		private void Event_ButtonNew_Click(object sender, System.EventArgs e)
		{
			// The list is refreshed only if the entry form reports at least one added coordinate.
			// The Edit/Delete enable state is recalculated in either case.
			using(var dsp = new InputManualCoordinateForm(DataCenter, int.MaxValue))
			{
				dsp.ShowDialog();

				// 変更が行われていれば登録したデータを表示
				if(dsp.CoordinateList.Count > 0)
				{
					ListViewSetItemForce(base.SurveyCoordinate);
				}
				
				// 「編集」、「削除」ボタンのEnabled制御を行う
				SetButtonEnabled();
			}
		}

		/// <summary>
		/// [削除]ボタン押下処理
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (GetCoordData(sender, e) != null)
				{
					if (DialogResult.Yes == MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question))
					{
						// Only the currently selected row is marked. SetupListAllChecked clears
						// every other flag first, so a single-row delete reuses the multi-delete
						// path without leftover marks.
						var all = ListAll;
						SetupListAllChecked(new[] { virtualListView.GetSelectedIndex() }, ref all);
						form_MultiDelete(all, EventArgs.Empty);
					}
				}
			}
			catch(Exception f)
			{
				ExceptionMessage.Show(f);
			}
		}


		/// <summary>
		/// 引数のコレクションのフラグ(bool Checked)をセットする
		/// </summary>
		/// <param name="items">ListViewの選択中項目(ListAllのインデックス)</param>
		/// <param name="listAll">座標データ全体リスト</param>
		/// <returns>true=正常終了、false=異常</returns>
		private static bool SetupListAllChecked(IList<int> items, ref List<CoordinateAllList> listAll)
		{
			// Null input returns false without changing anything. Otherwise all Checked flags are
			// cleared, then each listed index is set. For example, items {2, 9} with five entries
			// checks only entry 2, because 9 is out of range. Duplicate indices just set the same
			// flag twice.
			if(items != null && listAll != null)
			{
				foreach (var item in listAll)
				{
					item.Checked = false;
				}

				for (var cnt = 0; cnt < items.Count; cnt++)
				{
					var index = items[cnt];

					if (0 <= index && index < listAll.Count)
					{
						listAll[index].Checked = true;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// ScrollToSelectedItems(仮想リストビュー)
		/// </summary>
		private void ScrollToSelectedItems(int index)
		{
			// With an empty list there is nothing to scroll to, so any index is ignored.
			if (ListAll.Count == 0)
			{
				return;
			}
			
			if ((0) <= index && index < ListAll.Count)
			{
				virtualListView.ScrollToSelectedItems(index);
			}
			else
			{
				// An index one past the end falls back to the previous row. For example, index 5
				// with five entries scrolls to entry 4; index 7 scrolls nowhere.
				index--;
				if ((0) <= index && index < ListAll.Count)
				{
					virtualListView.ScrollToSelectedItems(index);
				}
			}
		}

		/// <summary>
		/// [削除]ボタン押下処理
		/// </summary>
		private void form_MultiDelete(object sender, EventArgs e)
		{
			try
			{
				// リストコレクションの取得
				var all = (List<CoordinateAllList>)sender;

				// The list is reloaded only when MultiDeleteModule returns true, which happens
				// whenever both arguments are non-null, even if nothing was removable.
				if (MultiDeleteModule(DataCenter, all))
				{
					// リストビュー表示はplaceCode毎に表示
					ListViewSetItemForce(null);
					// After a delete, the view resets to the first row and the buttons are
					// re-evaluated, since the list may now be empty.
					ScrollToSelectedItems(0);
					SetButtonEnabled();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [削除]ボタン押下処理_Module
		/// </summary>
		/// <param name="dataCenter">DataCenterクラス</param>
		/// <param name="listAll">コレクション</param>
		/// <returns>(true) 正常終了</returns>
		private static bool MultiDeleteModule(DataCenter dataCenter, List<CoordinateAllList> listAll)
		{
			if(dataCenter != null && listAll != null)
			{
				// リストビューのCheckedがついているコレクションを検索し残す
				var existNotDeletePoint = false;
				var deleteCoords = new List<DbCoordBase>();
				// Each checked entry is tested for removability. Removable ones are collected, and
				// any refusal only sets a flag, so one design or road point does not block the
				// others. For example, with three checked and one refused, two are deleted and a
				// warning follows.
				for(var cnt = 0; cnt < listAll.Count; cnt++)
				{
					var item = listAll[cnt];
					if(item.Checked)
					{
						var type = CoordinateControl.NotRemovableType.Enabled;
						if(CoordinateControl.CheckRemovableSelectedData(item.CoordBase, out type))
						{
							deleteCoords.Add(item.CoordBase);
						}
						else
						{
							if(!existNotDeletePoint)
							{
								existNotDeletePoint = true;
							}
						}
					}
				}

				// 削除可能データが存在するか
				if(deleteCoords != null && deleteCoords.Count > 0)
				{
					// The progress form is opened only when at least one point is removable; the
					// deletion itself runs inside it.
					using(var dsp = new CoordinateDeleteProgressForm(dataCenter, deleteCoords))
					{
						dsp.ShowDialog();
					}
				}
				
				// メッセージ表示
				ShowResultMessage(deleteCoords.Count, existNotDeletePoint);
				// This returns true whenever both arguments are non-null, regardless of how many
				// points were actually deleted.
				return true;
			}

			return false;
		}

		/// <summary>
		/// 削除不可能警告
		/// </summary>
		/// <param name="type">削除不可の警告種類</param>
		private static void WarningMessage(CoordinateControl.NotRemovableType type)
		{
			// Design and road types each get their own warning; Enabled and any other value show
			// nothing.
			switch (type)
			{
				case CoordinateControl.NotRemovableType.Design:
					MesBox.Show(Resources.MessageNotPermitDesignData, MessageBoxIcon.Warning);
					break;
				case CoordinateControl.NotRemovableType.Road:
					MesBox.Show(Resources.MessageNotPermitRoadData, MessageBoxIcon.Warning);
					break;
				case CoordinateControl.NotRemovableType.Enabled:
				default:
					break;
			}
		}

		/// <summary>
		/// 削除結果メッセージ
		/// </summary>
		/// <param name="deleteDataNum">削除データ数</param>
		/// <param name="IsExistNotDeleteData">削除不可のポイントが見つかったか</param>
		private static void ShowResultMessage(int deleteDataNum, bool IsExistNotDeleteData)
		{
			// The warning appears once per delete action, no matter how many points were refused.
			if(IsExistNotDeleteData)
			{
				// 削除不可のポイントが１つでも存在していた場合
				MesBox.Show(Resources.MessageNotPermitDeleteData, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// [編集]ボタン押下処理
		/// </summary>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				var data = GetCoordData(sender, e);
				if(data != null)
				{
					// Design-sourced points and points matching the type check against 28 are
					// rejected with a warning before the edit form opens.
					if (!IsEditData(data.SurveyCoordinate))
					{
						return;
					}

					// 点名編集画面
					InputEditCoordinateForm(data.SurveyCoordinate);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// コントロールからの呼出用
		/// </summary>
		/// <param name="sender">推定Sender or SelectedIndex</param>
		/// <param name="e">EventArgs</param>
		/// <returns>座標データ</returns>
		private CoordData GetCoordData(object sender, EventArgs e)
		{
			//変更修正結果
			CoordData cd = null;
			// A boxed int sender is treated as an index into the list. Any other sender falls back
			// to the current list-view selection.
			if(sender.GetType() == typeof(int))
			{
				// Indexの場合
				var index = (int)sender;
				cd = GetCoordDataFromIndex(index);
			}
			else
			{
				// Senderの場合
				cd = GetCoordDataListSelected();
			}
			return cd;
		}


		/// <summary>
		/// 編集可能データが
		/// </summary>
		/// <param name="cd">編集チェックするデータ</param>
		/// <returns>(false)編集不可</returns>
		private bool IsEditData(SurveyCoordinate cd)
		{
			// 設計データ編集不可
			if (cd.DataSource == SurveyCoordinate.DataSourceT.Design)
			{
				MesBox.Show(Resources.MessageNotPermitEditDesignData, MessageBoxIcon.Warning);
				// Returning false makes Event_ButtonEdit_Click return without opening the edit
				// form.
				return false;
			}

			// 道路データ編集不可
			if (CoordinateControl.CheckPointTypeT(cd.Type, 28))
			{
				MesBox.Show(Resources.MessageNotPermitEditRoadData, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 座標点編集画面表示
		/// </summary>
		/// <param name="cd">選択データ</param>
		private void InputEditCoordinateForm(SurveyCoordinate cd)
		{
			using (var dsp = new InputEditCoordinateForm(DataCenter, cd))
			{
				dsp.ShowDialog();

				// 変更が行われていれば編集したデータを表示
				if (dsp.CoordinateList.Count > 0)
				{
					// The list is refreshed around the edited point only if the edit form reports
					// a change.
					ListViewSetItemForce(cd);
				}				
			}
		}


		/// <summary>
		/// [並び替え設定]ボタン押下処理
		/// </summary>
		private void Event_ButtonSortSettings_Click(object sender, EventArgs e)
		{
			try
			{
				SetSortPrmSettins();
				
				// 「編集」、「削除」ボタンのEnabled制御を行う
				SetButtonEnabled();

				// ListVeiwからDrawImageを呼び出されてしまうため、意図的にRefreshが走るようにしている。
				Refresh();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// [終了]ボタン選択時処理
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [周辺図]ボタン押下処理
		/// </summary>
		private void Event_AllMap_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (var dsp = new MapAllForm(DataCenter))
				{
					dsp.ShowDialog();
				}

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#region//※共通処理

		#region//画面描画

		/// <summary>
		/// 画面表示処理。
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// The base load runs first; then the list is filled with the base form's
				// SurveyCoordinate and the buttons are set from the resulting count.
				ListViewSetItem(base.SurveyCoordinate );
                
				SetButtonEnabled();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		
		/// <summary>
		/// ボタンEnabled制御
		/// </summary>
		private void SetButtonEnabled()
		{
			// ボタンコントロールの設定	
			if (ListAll.Count == 0)
			{
				// With an empty list, Edit and Delete are disabled because neither has a row to
				// act on.
				button_Edit.Enabled = false;
				button_Delete.Enabled = false;
			}
			else
			{
				button_Edit.Enabled = true;
				button_Delete.Enabled = true;
			}
		}
		#endregion

		/// <summary>
		/// 終了処理
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The form closes only after the user confirms with Yes; any other answer leaves
				// it open.
				if (DialogResult.Yes == MesBox.Show(Resources.QueMes_CoordDataEndMes, MessageBoxIcon.Question))
				{
					base.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#region//Vendor Code

		/// <summary>
		/// 座標削除時のログデータ設定
		/// </summary>
		/// <param name="dataCenter">データセンタ</param>
		/// <param name="pointName">点名</param>
		private static void CoordDeleteLog(DataCenter dataCenter, string pointName)
		{
			// Without a LogWriter nothing is logged. Otherwise one CoordDelete record is written
			// holding the point name.
			if (dataCenter.LogWriter == null)
			{
				return;
			}

			var log = new LogRecord(dataCenter.LogWriter, dataCenter.CurrentStation);

            log.LogStart(TagNo.CoordDelete);
            log.LogOutValue(AtrNo.PointName, pointName);
			log.LogEnd();
		}
		#endregion
		#endregion
		#endregion
	}
}
