/*
 * Lets the user pick coordinate points from a list and confirm their deletion. The designer wires
 * the base OK and Cancel events to form_ButtonOK_Click and form_ButtonCancel_Click, which pass
 * straight on to the Event_ handlers. OnListAllAdded first trims ListAll, dropping points whose
 * CoordID is in the data center's element list, or is an intermediate point with attribute bit 2
 * clear. On confirmation, ButtonOK_Click is raised with ListAll as sender, and then the form
 * closes.
 */
namespace ObveDex.Mobile.App {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using ObveDex.Mobile.DBManager;
	using ObveDex.Mobile.UIParts;

	public sealed partial class ListMapSearchPlusForm : BaseListMapSearchForm {
		#region フィールド

		/// <summary>
		/// Handlers of ButtonOK_Click. It is null until a subscriber is added, so it is checked
		/// before it is invoked.
		/// </summary>
		private EventHandler m_ButtonOKClick;

		#region Button

		/// <summary>
		/// Assigned only in SetButtonInstance, which points it at button_Second.
		/// </summary>
		private ObveDex.Mobile.UIParts.BaseButton button_AllChange;

		#endregion

		#region StateImageList

		private System.ComponentModel.IContainer components = null;

		#endregion

		#endregion

		#region プロパティ



		#endregion

		#region イベント

		public event EventHandler ButtonOK_Click {
			// Adding and removing handlers lock on the instance, so changes to m_ButtonOKClick made from
			// different threads do not overwrite each other.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_ButtonOKClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_ButtonOKClick -= value; }
		}

		#endregion

		#region メソッド

		#region 初期化

		public ListMapSearchPlusForm() {
			InitializeComponent();
		}	//ListMapSearchPlusForm()

		public ListMapSearchPlusForm(DataCenter dataCenter) :
			base(dataCenter) {
			InitializeComponent();

			// The search covers every point type (AllPoint), not a subset.
			this.SearchPointType = CoordSelectModule.Type.AllPoint;

			SetTabAlignment(tabControl);
			ReControlsAdd(tabPage_List);
		}	//ListMapSearchPlusForm(DataCenter)
		#endregion 初期化

		#region クリックイベント発生時

		#region OK
		private void Event_ButtonOK_Click(object sender, System.EventArgs e) {
			try {
				// With nothing selected, the user gets a warning and the form stays open; no event
				// is raised.
				if (IsSelectedData(ListAll) == false) {
					MesBox.Show(Resources_WarMes_SelectData, MessageBoxIcon.Warning);
					return;
				}	//if

				// Subscribers run only when the user answers Yes. Any other answer leaves the form
				// open with nothing changed.
				if (MesBox.Show(Properties.Resources.MessageQue_Delete,
					MessageBoxIcon.Question) == DialogResult.Yes) {
					if (m_ButtonOKClick != null) {
						// Subscribers receive the ListAll list itself as sender, not the form, so
						// they must cast sender to read the chosen points.
						m_ButtonOKClick(ListAll, EventArgs.Empty);
					}	//if

					CloseOK();
				}	//if
			} catch(Exception ex) {
				// Restores the default cursor before the error is shown.
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(ex);
			}	//try-catch
		}	//Event_ButtonOK_Click(object, System.EventArgs)
		#endregion OK

		#region キャンセル
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e) {
			try {
				Close();
			} catch(Exception ex) {
				ExceptionMessage.Show(ex);
			}	//try-catch
		}	//Event_ButtonCancel_Click(object, System.EventArgs)
		#endregion キャンセル


		/// <summary>
		/// Removes points that must not be offered for deletion from the list that ListAll returns.
		/// Errors are shown rather than thrown.
		/// </summary>
		protected override void OnListAllAdded() {
			try {
				List<CoordinateAllList> listAll = ListAll;

				RemoveElementPnt(DataCenter.CoordinateControlList.ListEM, ref listAll);

				RemoveIntermediatePnt(DataCenter.CoordinateControlList.ListMid, ref listAll);
			} catch(Exception ex) {
				ExceptionMessage.Show(ex);
			}	//try-catch
		}	//OnListAllAdded();

		/// <summary>
		/// Removes from listAll the first entry whose CoordID matches each point in list. It
		/// returns false without changes if either list is null, and true otherwise. Example: list
		/// IDs {5, 9} with listAll IDs {9, 5, 9} first removes 9 at position 0, then 5, leaving
		/// {9}.
		/// </summary>
		private static bool RemoveElementPnt(List<DbElementPnt> list,
				ref List<CoordinateAllList> listAll) {
			if (list == null || listAll == null) {
				return false;
			}	//if

			// Walks list from last to first; index runs from Count-1 down to 0, so the range check
			// always passes.
			for (int i = 0; i < list.Count; i++) {
				int index = list.Count - i - 1;
				if (0 <= index && index < list.Count) {
					DbElementPnt coord = list[index];

					index = listAll.FindIndex(
						delegate(CoordinateAllList cd) {
							return cd.CoordBase.CoordID == coord.CoordID;
						});

					// FindIndex returns -1 when no entry matches, and the range check skips that
					// case.
					if (0 <= index && index < listAll.Count) {
						listAll.RemoveAt(index);
					}	//if
				}	//if
			}	//for

			return true;
		}	//RemoveElementPnt(List<DbElementPnt>, List<BaseListForm.CoordinateAllList>)

		/// <summary>
		/// Does the same removal as RemoveElementPnt, except that intermediate points whose
		/// Attributes has bit 2 set stay in listAll.
		/// </summary>
		private static bool RemoveIntermediatePnt(List<DbIntermediatePnt> list,
				ref List<CoordinateAllList> listAll) {
			if (list == null || listAll == null) {
				return false;
			}	//if

			for (int i = 0; i < list.Count; i++) {
				int index = list.Count - i - 1;
				if (0 <= index && index < list.Count) {
					DbIntermediatePnt coord = list[index];

					if ((coord.Attributes & 2) == 0) {
						index = listAll.FindIndex(
							delegate(CoordinateAllList cd) {
								return cd.CoordBase.CoordID == coord.CoordID;
							});

						if (0 <= index && index < listAll.Count) {
							listAll.RemoveAt(index);
						}	//if
					}	//if
				}	//if
			}	//for

			return true;
		}	//RemoveIntermediatePnt(List<DbIntermediatePnt>, List<BaseListForm.CoordinateAllList>)
		#endregion クリックイベント発生時

		#region 表示処理

		#region ボタンの表示

		/// <summary>ボタンの表示</summary>
		private void SetButtonInstance() {
			// 全部/選択
			button_AllChange = button_Second;

			//ズームウィンドウのサイズをビューポートにセット
			virtualListView.SetUseVisibleEx(true);
		}	//SetButtonInstance()

		#endregion ボタンの表示


		#region ほかフォーム、クラスからの状態(ビューポート)

		/// <summary>ズームウィンドウのサイズをビューポートにセット</summary>
		private void SetViewPortFromZoomWindow() {
		}	//SetViewPortFromZoomWindow()

		#endregion ほかフォーム、クラスからの状態(ビューポート)

		#endregion 表示処理


		#region イベント発生メソッド

		#region クリックイベント

		/// <summary>
		/// Designer-wired handler for the base ButtonOKClick event; it only forwards the call.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e) {
			Event_ButtonOK_Click(sender, e);
		}	//form_ButtonOK_Click(object, System.EventArgs)

		private void form_ButtonCancel_Click(object sender, System.EventArgs e) {
			Event_ButtonCancel_Click(sender, e);
		}	//form_ButtonCancel_Click(object, System.EventArgs)
		#endregion クリックイベント

		#endregion イベント発生メソッド

		#region 破棄
		/// <summary>コンポーネントの後始末</summary>
		protected override void Dispose(bool disposing) {
			// components is released only on an explicit Dispose (disposing true); the finalizer
			// path skips managed cleanup.
			if (disposing && (components != null)) {
				components.Dispose();
			}	//if
			base.Dispose(disposing);
		}	//Dispose(bool)
		#endregion 破棄

		#endregion メソッド
	}	//ListMapSearchPlusForm
}	//ObveDex.Mobile.App
