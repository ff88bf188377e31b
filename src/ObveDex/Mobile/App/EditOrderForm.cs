/*
 * Lets the user build an ordered, comma-separated list of field labels by moving items between a
 * selected list (listBoxSelectItems) and an available list (listBoxAddItems), then reordering the
 * selected ones with the Up and Down buttons. The caller sets Order before showing the form. Load
 * parses it into the two lists, and OK validates the selection and writes it back into Order. The
 * static helpers read and write the stored orders under the registry key Settings\IO. They
 * translate between stored tokens (Pt, N, E, Z, Cd, note) and display labels according to the
 * Order and Label values under Settings\Coordinate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 入力項目の登録画面の実装クラスです。
	/// </summary>
	internal sealed partial class EditOrderForm : BaseFormNextPrev
	{
		// ========================================================================
		// 定数

		private const int MAX_ITEM = 10;

		// ========================================================================
		// メンバ変数

		private bool m_PointNameDeletable;
		/// <summary>
		/// Comma-separated display labels, with "-" marking a blank slot. Load reads this string
		/// and OK rebuilds it.
		/// </summary>
		private string m_order;
		/// <summary>
		/// Placeholder item that stands for a blank slot. It can be added to the selected list any
		/// number of times, and it is saved as "-".
		/// </summary>
		private readonly string m_blank = Properties.Resources.EditOrderItemBlank;
		/// <summary>
		/// Display names of the six selectable items. Index 0, the point name, gets special
		/// handling in Delete and in CheckOederFormat.
		/// </summary>
		private readonly string[] m_itemlist = new string[]
		{
			Properties.Resources.PointName,
			AppResources.GetLabelFirst(),
			AppResources.GetLabelSecond(),
			AppResources.GetLabelThird(),
			Properties.Resources.FCode,
			Properties.Resources.Note
		};


		// ------------------------------------------------------------------------
		// Public メソッドコール

		/// <summary>
		/// 指定された順番を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetIOOrder()
		{
			// Returns the stored tokens untranslated. If nothing is stored, the default
			// "Pt,N,E,Z,Cd" is returned.
			string order = (string)RegistryMgr.GetValue(
				"Settings\\IO", "IOOrder", "Pt,N,E,Z,Cd");
			return order;
		}

		/// <summary>
		/// スクリーンの設定に従った指定された順番を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetIOOrderGrid()
		{
			string order = (string)RegistryMgr.GetValue(
				"Settings\\IO", "IOOrderGrid", "E,N,Z");
			return order;
		}

		/// <summary>
		/// 項目を区切り文字で区切って返す
		/// 区切り文字はカンマ
		/// </summary>
		/// <returns></returns>
		public static string GetIOOrderString()
		{
			// Same registry value as GetIOOrder, but translated into display labels.
			return GetIOOrderString("IOOrder", "Pt,N,E,Z,Cd");
		}

		/// <summary>
		/// 項目を区切り文字で区切って返す
		/// 区切り文字はカンマ
		/// </summary>
		/// <returns></returns>
		private static string GetIOOrderString(string regValue, string defaultdata)
		{
			//順位を取得
			string Order = (string)RegistryMgr.GetValue(
				"Settings\\IO", regValue, defaultdata);

			//定義を取得
			int Definition = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Definition", 0);

			//順位を取得
			int Coordinate = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Order", 0);

			//ラベルを取得
			int Label = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Label", 0);

			// Maps the stored N and E tokens onto X and Y. With Coordinate 0 and Label 1,
			// "Pt,N,E,Z,Cd" becomes "Pt,Y,X,Z,Cd". A nonzero Coordinate swaps the two Label cases.
			// Any Label value other than 0 or 1 leaves N and E unchanged.
			if (Coordinate == 0)
			{
				switch (Label)
				{
					case 0:
						Order = Order.Replace("N", "X");
						Order = Order.Replace("E", "Y");
						break;
					case 1:
						Order = Order.Replace("N", "Y");
						Order = Order.Replace("E", "X");
						break;
				}
			}
			else
			{
				switch (Label)
				{
					case 1:
						Order = Order.Replace("N", "X");
						Order = Order.Replace("E", "Y");
						break;
					case 0:
						Order = Order.Replace("N", "Y");
						Order = Order.Replace("E", "X");
						break;
				}
			}
			//2010/12/21 座標交換に伴う取得順序変更
			Order = Order.Replace("Xote", "note");
			Order = Order.Replace("Yote", "note");
			string getOrder = Order;
			// Token-to-label replacement runs last, after the N/E step has finished with the short
			// tokens.
			getOrder = getOrder.Replace("Pt", Properties.Resources.PointName);
			getOrder = getOrder.Replace("Cd", Properties.Resources.FCode);
			getOrder = getOrder.Replace("note", Properties.Resources.Note);
			return getOrder;
		}

		/// <summary>
		/// 項目を区切り文字で区切って返す
		/// 区切り文字はカンマ
		/// </summary>
		/// <returns></returns>
		public static string GetIOOrderStringGrid()
		{
			return GetIOOrderString("IOOrderGrid", "E,N,Z");
		}

		/// <summary>
		/// 指定された順番をセットする
		/// </summary>
		/// <returns></returns>
		public static void SetIOOrder(string order)
		{
			// The grid variant below writes to IOOrderGrid through the same translation.
			SetIOOrder("IOOrder", order);
		}

		/// <summary>
		/// 指定された順番をセットする
		/// 定義に依存する形になっている（条件取得など）
		/// TEXTは座標設定依存なので、マッピングを変えて格納する
		/// ラベル同様座標依存
		/// </summary>
		/// <param name="order"></param>
		private static void SetIOOrder(string regValue, string order)
		{
			//定義を取得
			int Definition = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Definition", 0);

			//順位を取得
			int Coordinate = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Order", 0);

			//ラベルを取得
			int Label = (int)RegistryMgr.GetValue(
				"Settings\\Coordinate", "Label", 0);

			// 表示文字列を逆変換する。
			order = order.Replace(Properties.Resources.PointName, "Pt");
			// Display labels go back to their tokens before the X/Y step, so that step only sees
			// the coordinate letters.
			order = order.Replace(Properties.Resources.FCode, "Cd");
			order = order.Replace(Properties.Resources.Note, "note");

			//座標系に依存して反転するラベル命名を基に戻します。
			//2010/12/21 座標交換前の状態に数値変換処理を行います。
			if (Coordinate == 0)
			{
				// Each branch undoes the matching branch in GetIOOrderString. For example, with
				// Coordinate 0 and Label 1, "Y,X,Z" is stored as "N,E,Z", and reading it back
				// gives "Y,X,Z" again.
				switch (Label)
				{
					case 0:
						order = order.Replace("X", "N");
						order = order.Replace("Y", "E");
						break;
					case 1:
						order = order.Replace("Y", "N");
						order = order.Replace("X", "E");
						break;
				}
			}
			else
			{
				switch (Label)
				{
					case 0:
						order = order.Replace("Y", "N");
						order = order.Replace("X", "E");
						break;
					case 1:
						order = order.Replace("X", "N");
						order = order.Replace("Y", "E");
						break;
				}
			}

			// 文字列を格納する。
			RegistryMgr.SetValue("Settings\\IO", regValue, order);
		}

		/// <summary>
		/// 指定された順番をセットする
		/// </summary>
		/// <param name="order"></param>
		public static void SetIOOrderGrid(string order)
		{
			SetIOOrder("IOOrderGrid", order);
		}

		// ========================================================================
		// 構築・消滅

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pointNameDeletable">点名を削除可能にするかどうか</param>
		public EditOrderForm(bool pointNameDeletable)
		{
			InitializeComponent();
			// This flag decides whether Delete may remove the point name and whether
			// CheckOederFormat requires it.
			m_PointNameDeletable = pointNameDeletable;
		}


		// ========================================================================
		// Public プロパティ

		public string Order
		{
			get { return m_order; }
			set { m_order = value; }
		}

		// ========================================================================
		// Private デリゲート

		private void form_Load(object sender, EventArgs e)
		{
			// Each handler here is wired up in InitializeComponent and only forwards to the
			// matching Event_ method.
			this.Event_Load(sender, e);
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			this.Event_ButtonAdd_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDelete_Click(sender, e);
		}

		private void button_Up_Click(object sender, EventArgs e)
		{
			this.Event_ButtonUp_Click(sender, e);
		}

		private void button_Down_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDown_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}


		// ========================================================================
		// Private メソッド

		// ------------------------------------------------------------------------
		// メッセージハンドラ

		/// <summary>
		/// フォームロード時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				//正規表現を使って入力順データを取得する。
				Regex MyRegex = new Regex(@"(?:(?<1>[^,]*),?(?<2>[^,]*),?(?<3>[^,]*),?(?<4>[^,]*),?(?<5>[^,]*),?(?<6>[^,]*),?(?<7>[^,]*),?(?<8>[^,]*),?(?<9>[^,]*),?(?<10>[^,]*))");

				// The pattern captures up to ten comma-separated fields into groups 1 to 10, and
				// fields that are absent capture empty. For example, "A,-,B" gives A, -, B and
				// seven empty groups.
				Match m = MyRegex.Match(m_order);

				//登録データがあれば既にチェックがあることがわかるので全て左のリストボックスに入れてそれ以外を右のリストボックスに入れる。
				//登録データがなければ全てを右のリストボックスに入れる。
				if (m.Success == true)
				{
					foreach (Group g in m.Groups)
					{
						// Group 0 is the whole match, not a field, so it is skipped.
						if (g.Equals(m.Groups[0]) == false)
						{
							if (g.Value != "")
							{
								if (g.Value != "-")
								{
									listBoxSelectItems.Items.Add(g.Value);
								}
								else
								{
									// A "-" field shows as the blank placeholder.
									listBoxSelectItems.Items.Add(m_blank);
								}
							}
						}
					}
					// The available list always offers exactly one blank.
					listBoxAddItems.Items.Add(m_blank);

					// Every known item that is not already selected is offered on the right, so
					// each named item appears in only one list.
					foreach (string item in m_itemlist)
					{
						bool flag = false;
						foreach (object o in this.listBoxSelectItems.Items)
						{
							if ((string)o == item)
							{
								flag = true;
							}
						}
						if (flag == false)
						{
							listBoxAddItems.Items.Add(item);
						}
					}
				}
				else
				{
					for (int i = 0; i < MAX_ITEM; i++)
					{
						listBoxSelectItems.Items.Add(m_itemlist[i]);
					}
					listBoxAddItems.Items.Add(m_blank);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// Addボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				object o = listBoxAddItems.SelectedItem;

				//登録数が最大未満かつ、リストの選択がなされていて、左リストが最大選択数以下なら左リストボックスに行を追加する。
				if ((o != null) && (listBoxSelectItems.Items.Count < MAX_ITEM))
				{
					listBoxSelectItems.Items.Add(o);

					//ブランク追加の場合は右側を削除しないように
					if ((string)o != m_blank)
					{
						// Named items move across to the selected list. The blank stays on the
						// right so it can be added again.
						listBoxAddItems.Items.Remove(o);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// Deleteボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				object o = listBoxSelectItems.SelectedItem;

				//左のリストから削除する
				//点名非削除オプションONの場合
				// +	選択がなされている時
				//  +	選択項目が点名の時は除外する
				//  +	選択項目がブランクの時は除外する
				if (o != null)
				{
					// When the point name is not deletable, selecting it and pressing Delete does
					// nothing.
					if (m_PointNameDeletable == true || !((string)o == m_itemlist[0]))
					{
						// A removed blank is not returned to the right, because the right list
						// already keeps one.
						if ((string)o != m_blank)
						{
							listBoxAddItems.Items.Add(o);
						}
						// Removes by index rather than by value, so when there are several blanks,
						// the selected one is removed and not the first match.
						listBoxSelectItems.Items.RemoveAt(listBoxSelectItems.SelectedIndex);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// Upボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonUp_Click(object sender, EventArgs e)
		{
			try
			{
				//左リストボックスの選択行を上に1行移動する
				if (listBoxSelectItems.SelectedIndex < 0)
				{
					return;
				}

				int i = listBoxSelectItems.SelectedIndex;
				// Row 0 cannot move up. The item is removed, reinserted one row higher and
				// reselected, so repeated clicks keep moving the same item. For example, index 3
				// moves to 2.
				if (i > 0)
				{
					object o = listBoxSelectItems.SelectedItem;
					listBoxSelectItems.Items.RemoveAt(i);
					listBoxSelectItems.Items.Insert(i - 1, o);
					listBoxSelectItems.SelectedIndex = i - 1;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// Downボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonDown_Click(object sender, EventArgs e)
		{
			try
			{
				//左リストボックスの選択行を下に1行移動する
				if (listBoxSelectItems.SelectedIndex < 0)
				{
					return;
				}

				int i = listBoxSelectItems.SelectedIndex;
				// The last row cannot move down. Otherwise this mirrors Up with i + 1.
				if (i < (listBoxSelectItems.Items.Count - 1))
				{
					object o = listBoxSelectItems.SelectedItem;
					listBoxSelectItems.Items.RemoveAt(i);
					listBoxSelectItems.Items.Insert(i + 1, o);
					listBoxSelectItems.SelectedIndex = i + 1;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// OKボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// If validation fails, a warning is shown and the form stays open with m_order
				// unchanged.
				if (!CheckOederFormat())
				{
					string message = Properties.Resources.MessageCheckEditOrder;
					MesBox.Show(message, MessageBoxIcon.Warning);
					return;
				}

				string order = null;

				//状態を出力形式に変更する
				foreach (object o in listBoxSelectItems.Items)
				{
					// Each entry is written with a trailing comma, and the blank is written as
					// "-". For example, [A, blank, B] gives "A,-,B,", and the Remove below trims
					// it to "A,-,B", the form that Load parses.
					if ((string)o != "")
					{
						if ((string)o == m_blank)
						{
							order += "-";
						}
						else
						{
							order += (string)o;
						}
						order += ",";
					}
				}
				m_order = order.Remove(order.Length - 1, 1);

				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択された項目が入力順として有効かどうかをチェックします。
		/// </summary>
		/// <returns></returns>
		private bool CheckOederFormat()
		{
			// These flags record which required labels appear anywhere in the selected list. Their
			// position does not matter.
			bool CheckPt = false;
			bool FirstSet = false;
			bool SecondSet = false;
			bool ThirdSet = false;

			//選択行ごとに処理を行う
			foreach (object o in listBoxSelectItems.Items)
			{

				if ((string)o == m_itemlist[0])
				{
					CheckPt = true;
				}
				if ((string)o == AppResources.GetLabelFirst())
				{
					FirstSet = true;
				}
				if ((string)o == AppResources.GetLabelSecond())
				{
					SecondSet = true;
				}
				if ((string)o == AppResources.GetLabelThird())
				{
					ThirdSet = true;
				}
			}

			//既定で最低限の項目のチェック（点名オプション時は点名なし時のみチェックする）
			//２次元系では座標項目がN,E共通のものとX,Y共通のもの含めて２つ以上の時は品質管理誤差が出るので条件に入れる
			if (m_PointNameDeletable == false)
			{
				// The selection passes if it has both the first and second labels, or has the
				// third. When the point name is not deletable, it must also be present. For
				// example, the point name plus the third label passes, but the first label alone
				// fails.
				if (CheckPt)
				{
					if ((FirstSet && SecondSet) || (ThirdSet == true))
					{
						return true;
					}
				}
			}
			else
			{
				if ((FirstSet && SecondSet) || (ThirdSet == true))
				{
					return true;
				}
			}
			// Reached when the required combination is missing.
			return false;
		}

		/// <summary>
		/// Cancelボタンクリック時のイベントを処理します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Closes without touching m_order, so Order keeps the value the caller set.
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
