/*
 * Provides a string-entry combo box with a history stack of up to 20 stored strings, each
 * optionally paired with a CoordID under a matching value name. Items holds the AddString rows
 * first and the stack rows after them; m_ItemsName and m_ItemsID mirror only the stack rows, so
 * stack index i is Items[i + AddString.Count]. ReadStack and every WriteStack variant end in
 * StackRead_CoordID, which clears and rebuilds all three lists from storage and picks the
 * selection and text. The Road type adds station and cumulative-distance naming through
 * RoadPointName and NamePrmIO. The DropDown PointName type replaces a selected history name with
 * its incremented form, finishing the step in a WM_CTLCOLOREDIT hook on the parent.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using WndProcCallback = ObveDex.Mobile.UIParts.WndProcHooker.WndProcCallback;
using RegistryMgr = ObveDex.Mobile.Common.RegistryMgr;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 文字列入力用コンボボックス
	/// </summary>
	public class ComboBoxString : BaseComboBox
	{
		#region 定数

		/// <summary>WM_CTLCOLOREDIT メッセージ</summary>
		private const uint WM_CTLCOLOREDIT = 0x0133;

		/// <summary>スタック最大数</summary>
		private const int StackMax = 20;

		#endregion

		#region インスタンス

		/// <summary>文字列入力クラス</summary>
		private ToolString m_Tool = null;
		/// <summary>
		/// Shown, and incremented for PointNameIncrement on the first read, when the stack holds no
		/// entries.
		/// </summary>
		private string m_Default = String.Empty;
		private string m_StackPath = String.Empty;
		/// <summary>
		/// m_ItemsID and m_ItemsName are parallel lists; a removal or insertion in one must be
		/// matched in the other, or CoordIDs pair with the wrong names.
		/// </summary>
		private List<int> m_ItemsID = new List<int>();
		private List<string> m_ItemsName = new List<string>();
		/// <summary>
		/// Set by comboBox_SelectedIndexChanged after it replaces the text with an incremented
		/// name; cleared by the WM_CTLCOLOREDIT callback or by the Text setter.
		/// </summary>
		private bool m_IncrementFlag = false;
		private string m_IncName = "";
		private int m_SelIndex = 0;
		private bool m_UseSIP_NTKeyPad = false;
		//入力チェック
		private ComboBoxStringType m_Type;
		//形式
		private ToolDistance m_ToolDistance = null;
		private PointDspStyle m_PointDspStyle;
		private int m_CoordID = 0;
		/// <summary>
		/// When true, WriteStack stores a CoordID with the text and the auto-increment on selection
		/// is turned off; SetComboBoxItems, SetAddString and reading a valid stored CoordID all
		/// turn it on.
		/// </summary>
		private bool m_CoordIDMode = false;
		/// <summary>
		/// Stays true until the parent's window procedure has been hooked, so the hook is installed
		/// at most once.
		/// </summary>
		bool m_SetCallback = true;

		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 文字列入力用コンボボックスのデフォルトコンストラクタ
		/// </summary>
		public ComboBoxString()
		{
			m_Tool = new ToolString(m_ToolParent);
			InitializeComponent();
			InitializePrm();
		}

		/// <summary>
		/// 文字列入力用コンボボックスコンストラクタ
		/// </summary>
		/// <param name="container">コンテナ</param>
		public ComboBoxString(IContainer container)
		{
			// Windows フォーム デザイナ サポートに必要です。
			container.Add(this);
			m_Tool = new ToolString(m_ToolParent);
			InitializeComponent();
			InitializePrm();
		}

		/// <summary>
		/// パラメータ初期化
		/// </summary>
		private void InitializePrm()
		{
			SetSelectedIndexMode(false);
		}

		#endregion
		
		#region プロパティ

		/// <summary>
		/// 入力文字列がstring.Emptyでも良いか？設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力文字列がstring.Emptyでも良いか？設定します。"),
		 DefaultValue(false)]
		public bool Null
		{
			get { return m_Tool.Null; }
			set { m_Tool.Null = value; }
		}

		/// <summary>
		/// 入力文字列をチェックする正規表現文字列を設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力文字列をチェックする正規表現文字列を設定します。"),
		 DefaultValue("")]
		public string StrPattern
		{
			get { return m_Tool.StrPattern; }
			set { m_Tool.StrPattern = value; }
		}

		/// <summary>
		/// ２バイト文字列入力を許可するか設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("２バイト文字列入力を許可するか設定します。"),
		 DefaultValue(StringType.TwoByte)]
		public StringType TwoByte
		{
			get { return m_Tool.TwoByte; }
			set { m_Tool.TwoByte = value; }
		}

		/// <summary>
		/// 入力データのチェックを行うか設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力データのチェックを行うか設定します。"),
		 DefaultValue(true)]
		public bool CheckData
		{
			get { return m_Tool.CheckData; }
			set { m_Tool.CheckData = value; }
		}

		/// <summary>
		/// 最大入力文字列長を設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("最大入力文字列長を設定します。"),
		 DefaultValue(32)]
		public int MaxLength
		{
			get { return m_Tool.MaxLength; }
			set { m_Tool.MaxLength = value; }
		}


		/// <summary>
		/// N-T KeyPadを強制的に利用するか？設定します。
		/// (false -> 強制的にN-T KeyPad利用しない(レジストリから利用するSIP Index取得、表示)　true : 強制的にN-T KeyPad利用)
		/// </summary>
		[Category("Appearance"),
		Description("N-T KeyPadを強制的に利用するか？設定します。(false -> 強制的にN-T KeyPad利用しない(レジストリから利用するSIP Index取得、表示)　true : 強制的にN-T KeyPad利用)"),
		DefaultValue(false)]
		public bool UseSIP_NTKeyPad
		{
			get { return m_UseSIP_NTKeyPad; }
			set { m_UseSIP_NTKeyPad = value; }
		}

		/// <summary>
		/// 同時クリア処理
		/// </summary>
		new public string Text
		{
			get { return base.Text; }
			set
			{
				// The selection is cleared first so the selected item cannot override the new
				// text, and CoordID and any pending increment are reset so assigned text is not
				// saved as a stored coordinate.
				SelectedIndex = -1;
				base.Text = value;
				m_CoordID = 0;
				this.m_IncrementFlag = false;
			}
		}

		/// <summary>
		/// 入力／チェック／スタック保存場所を選択します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力／チェック／スタック保存場所を選択します。"),
		 DefaultValue(ComboBoxStringType.Default)]
		public ComboBoxStringType Type
		{
			get { return m_Type; }
			set
			{
				m_Type = value;
				if (value == ComboBoxStringType.Road)
				{
					// The distance tool and the display style are created only on the first switch
					// to Road; later changes to NamePrmIO settings are not read again.
					if (m_ToolDistance == null)
					{
						m_ToolDistance = new ToolDistance(this.m_ToolParent);
						m_ToolDistance.Unit = false;
						m_ToolDistance.WarningMessage = false;
						NamePrmIO nameprmio = new NamePrmIO();
						nameprmio.Read();
						m_PointDspStyle = nameprmio.PntDspStyle;
					}
				}
			}
		}

		/// <summary>
		/// 座標DBの CoordID取得プロパティ(CoordIDの設定はSetComboBoxItemsを利用する)
		/// </summary>
		[Category("Appearance"),
		 Description("座標DBの CoordID取得プロパティ(CoordIDの設定はSetComboBoxItemsを利用する)"),
		 DefaultValue(0)]
		public int CoordID
		{
			get
			{
				return m_CoordID;
			}
			set
			{
				m_CoordID = value;
			}
		}

		#endregion

		#region 外部メソッド

		/// <summary>
		/// スタックデータを読み込む
		/// </summary>
		/// <param name="stackPath">スタック保存場所</param>
		/// <param name="defaultData">スタックデータがないならば、テキストに表示するデータ</param>
		public void ReadStack(string stackPath, string defaultData)
		{
			//初期化
			if (stackPath == String.Empty)
			{
				return;
			}
			m_StackPath = stackPath;
			m_Default = defaultData;
			
			// flag true marks a caller's read; PointNameIncrement then shows an incremented name
			// instead of selecting an entry.
			StackRead_CoordID(stackPath, true);
		}

		/// <summary>
		/// スタックデータを保存する
		/// </summary>	
		public void WriteStack()
		{
			WriteStackModule();
		}

		/// <summary>
		/// スタックデータを保存する
		/// </summary>	
		public void WriteStack(bool mode)
		{
			WriteStackModule();
			// The mode argument is not read. With Null set, StackRead_CoordID leaves the selection
			// at -1, so the new head entry is selected again here.
			if (Null)
			{
				//２回目のデータ取り込みを避けるため、アイテムを選択状態にする。
				SelectFirstStackItem();
			}
		}

		private void WriteStackModule()
		{
			//スタック保存
			if (Enabled)
			{
				if (m_CoordIDMode)
				{
					// This is the smallest CoordID that counts as real: Road accepts 0, other
					// types need at least 1. For example, a non-Road box whose text was typed
					// (m_CoordID 0) saves and re-reads nothing.
					int coordid;
					if (Type == ComboBoxStringType.Road)
					{
						coordid = 0;
					}
					else
					{
						coordid = 1;
					}

					if (m_CoordID >= coordid)
					{
						WriteStackDataToReg_CoordID();
						StackRead_CoordID(m_StackPath, false);
					}
				}
				else
				{
					this.WriteStackDataToReg_String();
					StackRead_CoordID(m_StackPath, false);
				}
			}
		}

		/// <summary>
		/// CoordIDを指定せずにスタックデータを保存する
		/// </summary>	
		public void WriteStack_AsString()
		{
			if (Enabled)
			{
				this.WriteStackDataToReg_String();
				StackRead_CoordID(m_StackPath, false);
			}
		}

		/// <summary>
		/// 指定したCoordIDのスタックを削除します。
		/// </summary>
		/// <param name="coordID">削除する CoordID</param>
		public void RemoveStack_CoordID(int coordID)
		{
			if (!Visible)
			{
				return;
			}

			// index refers to the stack lists; adding AddString.Count converts it to the matching
			// Items row after StackRemove has shortened the lists.
			int index = this.StackFindSameData(coordID);
			if (index != -1)
			{
				StackRemove(m_StackPath, index);
				index += this.AddString.Count;
				this.Items.RemoveAt(index);
			}
		}

		/// <summary>
		/// 点名スタック設定
		/// </summary>
		/// <param name="defaultData"></param>
		public void ReadStack_PointName(string defaultData)
		{
			this.ReadStack("PointName", defaultData);
			if (this.TwoByte != StringType.TwoByte)
			{
				this.TwoByte = StringType.TwoByte;
			}
		}

		/// <summary>
		/// コンボボックスのアイテムの設定
		/// </summary>
		/// <param name="pointName">アイテムに表示する文字列</param>
		/// <param name="coordID">表示する文字列の CoordID</param>
		public void SetComboBoxItems(string pointName, int coordID)
		{
			// CoordID mode is switched on and m_CoordID stored before any check, so even a
			// rejected negative ID changes both.
			m_CoordIDMode = true;
			this.DoSelectedIndexChanged = true;
			m_CoordID = coordID;
			if (m_CoordID < 0)
			{
				return;
			}

			if (pointName == null)
			{
				SelectedIndex = -1;
				return;
			}
			if (pointName == string.Empty)
			{
				SelectedIndex = -1;
				return;
			}

			int index = this.StackFindSameData(coordID);
			if (index == -1)
			{
				Items.Add(pointName);
				m_ItemsName.Add(pointName);
				m_ItemsID.Add(coordID);

				this.SelectedIndex = this.Items.Count - 1;
			}
			else
			{
				// Converts a stack index to an Items row; for example, with two AddString rows,
				// stack index 1 is Items[3]. A changed name is inserted before the old row, which
				// is then removed, so the row keeps its position.
				index += this.AddString.Count;
				if (0 <= index && index < this.Items.Count)
				{
					if ((string)Items[index] != pointName)
					{
						this.Items.Insert(index, pointName);
						this.Items.RemoveAt(index + 1);
					}
					this.SelectedIndex = index;
				}
			}
			this.DoSelectedIndexChanged = false;
		}

		/// <summary>
		/// 追加表示文字列
		/// </summary>
		/// <param name="str">アイテム</param>
		new public void SetAddString(List<string> str)
		{
			base.SetAddString(str);
			m_CoordIDMode = true;
		}

		/// <summary>
		/// スタック先頭を選択状態にする
		/// </summary>	
		public void SelectFirstStackItem()
		{
			// The first stack row sits right after the AddString rows and is selected only if at
			// least one exists.
			int index = this.AddString.Count;
			if (this.Items.Count - index >= 1)
			{
				this.SelectedIndex = index;
			}
		}

		/// <summary>
		/// 座標DBのCoordID取得プロパティ
		/// </summary>	
		public int GetCoordID(int index)
		{
			// index is a stack index, not an Items row; an index outside m_ItemsID throws
			// ArgumentOutOfRangeException.
			return m_ItemsID[index];
		}

		/// <summary>
		/// コンボボックスで選択しているアイテムを変更する
		/// </summary>
		/// <param name="input">選択しているアイテムから変更したい文字列</param>
		public void ChangeStackString(string input)
		{
			int index = SelectedIndex;
			if (0 <= index && index < Items.Count)
			{
				// Changes only the shown row and text; storage and m_ItemsName keep the old string
				// until the next write.
				Items[index] = input;
				base.Text = input;
			}
		}

		/// <summary>
		/// 亘長値の表示書式
		/// </summary>
		public void WriteStack_RoadName(PointDspStyle pointDspStyle)
		{
			// NO_AddDist saves the text as is, the cumulative styles first turn it into a
			// distance, and any other style saves nothing.
			switch (pointDspStyle)
			{
				case PointDspStyle.NO_AddDist:
					{
						this.WriteStack();
						break;
					}
				case PointDspStyle.CumulativeDist:
				case PointDspStyle.SP_CumulativeDist:
					{
						this.WriteStack_RoadName(this.Text);
						break;
					}
			}
		}

		private void WriteStack_RoadName(string pointName)
		{
			RoadPointName rpname = new RoadPointName();
			rpname.CreateRoadData_FromPointName(pointName);

			string str = string.Empty;
			if (RoadPointName.IsIntegerNumber(rpname.CumulativeDist))
			{
				// A whole distance is saved as a plain integer after measure rounding; for
				// example, 120 gives "120". Other distances use coordinate rounding.
				str = ((int)(double)RoundEx.Round(rpname.CumulativeDist, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound)).ToString();
			}
			else
			{
				str = ToStringFromDistance(rpname.CumulativeDist);
			}

			// Assigning Text resets m_CoordID to 0, which the Road CoordID check still accepts.
			Text = str;
			this.WriteStack();
		}

		private static string ToStringFromDistance(Distance input)
		{
			return RoundEx.ToString(input, ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound, false);
		}

		/// <summary>
		/// 亘長値＋指定数の表示書式
		/// </summary>
		/// <param name="pointDspStyle"></param>
		/// <param name="increment"></param>
		public void PointNameIncrement_RoadName(PointDspStyle pointDspStyle, int increment)
		{
			switch (pointDspStyle)
			{
				// An unknown style falls through to the station format.
				default:
				case PointDspStyle.NO_AddDist:
					{
						this.Text = this.IncrementPointName_Station(this.Text, increment);
						break;
					}
				case PointDspStyle.CumulativeDist:
				case PointDspStyle.SP_CumulativeDist:
					{
						this.Text = this.IncrementPointName_Distance(this.Text, increment);
						break;
					}
			}
		}

		private string IncrementPointName_Station(string inputName, int increment)
		{
			Distance distance = Distance.DataEmpty;
			{
				RoadPointName rpname = new RoadPointName();
				rpname.CreateRoadData_FromPointName(this.Text);
				if (rpname.Success)
				{
					distance = rpname.CumulativeDist;
				}
			}

			string str = string.Empty;
			if (distance != Distance.DataEmpty)
			{
				distance += increment;
				NamePrmIO prmio = new NamePrmIO();
				prmio.Read();

				// The distance is split into a station number and a remainder; for example, 250
				// with a pitch of 100 gives station 2 and offset 50, so the result is PrefixNO +
				// "2+" + the formatted 50.
				int stationNo = (int)(distance / prmio.Pitch);
				Distance off = distance - stationNo * prmio.Pitch;
				str = prmio.PrefixNO + stationNo.ToString() + "+" + ToStringFromDistance(off);
			}
			else
			{
				// Text that is not a road point name is incremented as an ordinary point name.
				str = PointNameUtility.IncrementPointName(inputName);
			}
			return str;
		}

		private string IncrementPointName_Distance(string inputName, int increment)
		{
			//亘長値を数値として変換する
			Distance distance = Distance.DataEmpty;
			try
			{
				// A plain distance is tried first; if parsing throws, the text is parsed as a road
				// point name, and if that also fails the generic increment is used.
				distance = Distance.Parse(inputName);
			}
			catch
			{
				//形式チェック
				RoadPointName rpname = new RoadPointName();
				rpname.CreateRoadData_FromPointName(inputName);
				if (rpname.Success)
				{
					distance = rpname.CumulativeDist;
				}
			}

			//入力データがあればインクリメントした亘長値を作成
			string str = string.Empty;
			if (distance != Distance.DataEmpty)
			{
				distance += increment;
				//小数ではない場合
				if (RoadPointName.IsIntegerNumber(distance))
				{
					str = ((int)(double)RoundEx.Round(distance, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound)).ToString();
				}
				else
				{
					str = ToStringFromDistance(distance);
				}
			}
				//入力データがなければ米印名設定
			else
			{
				str = PointNameUtility.IncrementPointName(inputName);
			}
			return str;
		}

		#endregion

		#region クラス内のメソッド

		//CoordID付き文字列の保存
		private void WriteStackDataToReg_CoordID()
		{
			//データなし
			if (Text == string.Empty)
			{
				return;
			}
			//場所なし
			if (m_StackPath == String.Empty)
			{
				return;
			}

			//スタックから指定CoordIDがあるかのチェック
			int index = StackFindSameData(m_CoordID);

			//スタック保存場所のチェック
			StackShiftWrite_CoordID(m_StackPath, index);

			string key = GetStackKey(m_StackPath);
			string str = GetStackName(0);
			RegistryMgr.SetValue(key, str, Text);

			str = GetStackName_CoordID(0);
			RegistryMgr.SetValue(key, str, m_CoordID);
		}

		//保存場所から文字列とCoordIDを読み込む
		private void StackRead_CoordID(string keyName, bool flag)
		{
			// All three lists are cleared together so they stay aligned, then the AddString rows
			// are re-added ahead of the stack rows.
			Items.Clear();
			m_ItemsName.Clear();
			m_ItemsID.Clear();

			//追加表示文字列
			foreach (string add in AddString)
			{
				Items.Add(add);
			}

			string key = GetStackKey(keyName);
			string first = string.Empty;
			for (int i = 0; i < StackMax; i++)
			{
				string name = GetStackName(i);
				string item = (string)RegistryMgr.GetValue(key, name, string.Empty);
				// A stored string is cut at its first NUL character, so trailing nulls do not
				// become part of the item.
				Match match = Regex.Match(item, "[\0]");
				if (match.Success)
				{
					item = item.Substring(0, match.Index);
				}

				name = GetStackName_CoordID(i);
				int coordID = (int)RegistryMgr.GetValue(key, name, 0);

				// The first empty slot ends the list, so the stack is read as a contiguous run
				// starting at slot 0 and holds at most StackMax entries.
				if (item == string.Empty)
				{
					break;
				}
				if (i == 0)
				{
					first = item;
				}
				Items.Add(item);
				m_ItemsName.Add(item);
				m_ItemsID.Add(coordID);

				// Road stacks treat CoordID 0 as a real coordinate; other types need 1 or more.
				// Any such entry switches the control into CoordID mode (m_CoordIDMode).
				int minID;
				if (Type == ComboBoxStringType.Road)
				{
					minID = 0;
				}
				else
				{
					minID = 1;
				}
				if (coordID >= minID)
				{
					m_CoordIDMode = true;
				}
			}

			int addCount = AddString.Count;
			// Only the stack rows are counted, because the AddString rows are always present.
			if (Items.Count - addCount == 0)
			{
				//スタックデータなし
				if (m_Type == ComboBoxStringType.PointNameIncrement && flag)
				{
					SelectedIndex = -1;
					Text = PointNameUtility.IncrementPointName(m_Default);
				}
				else
				{
					SelectedIndex = -1;
					Text = m_Default;
				}
				// With Null set, the plain default is shown even for PointNameIncrement,
				// overriding the incremented text chosen above.
				if (Null)
				{
					SelectedIndex = -1;
					Text = m_Default;
				}
			}
			else
			{
				// For PointNameIncrement, a caller's read shows the incremented first entry with
				// no selection, while a re-read after saving selects the stored head.
				if (m_Type == ComboBoxStringType.PointNameIncrement)
				{
					if (flag)
					{
						SelectedIndex = -1;
						first = PointNameUtility.IncrementPointName(first);
						Text = first;
					}
					else
					{
						SelectedIndex = addCount;
					}
				}
				else if (addCount == 0)
				{
					if (Items.Count == 0)
					{
						SelectedIndex = -1;
					}
					else
					{
						SelectedIndex = 0;
					}
				}
				else
				{
					SelectedIndex = addCount;
				}
				// With Null set, the selection is always cleared, so the box starts without a
				// chosen entry.
				if (Null)
				{
					SelectedIndex = -1;
				}
			}
		}

		//保存場所からCoordIDがあるか？
		protected int StackFindSameData(int input)
		{
			// Returns the first stack index holding that CoordID, or -1 if none does.
			int i = 0;
			foreach (int row in m_ItemsID)
			{
				if (row == input)
				{
					return i;
				}
				i++;
			}
			return -1;
		}

		//CoordIDを保存する
		protected void StackShiftWrite_CoordID(string keyName, int index)
		{
			// Entries above index move one slot down, entries below it keep their slots, and the
			// entry at index is dropped so it can be rewritten at slot 0. For example, with
			// [A,B,C] and index 1, A moves to slot 1 and C stays at slot 2; with -1, every entry
			// moves down one slot, and anything pushed to slot StackMax or beyond is not read
			// back.
			string str;
			bool flag = false;

			for (int i = 0; i < m_ItemsID.Count; i++)
			{
				if (index == i)
				{
					flag = true;
				}
				else
				{
					string key = GetStackKey(keyName);
					if (!flag)
					{
						str = GetStackName_CoordID(i + 1);
						RegistryMgr.SetValue(key, str, m_ItemsID[i]);

						str = GetStackName(i + 1);
						RegistryMgr.SetValue(key, str, m_ItemsName[i]);
					}
				}
			}
		}

		//CoordIDの保存場所名
		private string GetStackName_CoordID(int index)
		{
			// Produces two-digit names, CoordID00 to CoordID19, alongside the stack's string
			// names.
			return "CoordID" + index.ToString("00");
		}

		/// <summary>
		/// Entries after index move up one slot in storage before the lists drop index; for
		/// example, removing 0 from three entries writes the old entries 1 and 2 to slots 0 and 1.
		/// An index outside the lists makes RemoveAt throw.
		/// </summary>
		protected void StackRemove(string keyName, int index)
		{
			string str;
			bool flag = false;
			for (int i = 0; i < m_ItemsID.Count; i++)
			{
				if (index == i)
				{
					flag = true;
				}
				else if (flag)
				{
					string key = GetStackKey(keyName);
					str = GetStackName_CoordID(i - 1);
					RegistryMgr.SetValue(key, str, m_ItemsID[i]);

					str = GetStackName(i - 1);
					RegistryMgr.SetValue(key, str, m_ItemsName[i]);
				}
			}

			m_ItemsID.RemoveAt(index);
			m_ItemsName.RemoveAt(index);

			// After removal, Count is the old last slot whose entry was shifted down; clearing it
			// keeps the stack from showing the last item twice.
			int lastIndex = m_ItemsID.Count;
			{
				string key = GetStackKey(keyName);
				str = GetStackName_CoordID(lastIndex);
				RegistryMgr.SetValue(key, str, 0);

				str = GetStackName(lastIndex);
				RegistryMgr.SetValue(key, str, string.Empty);
			}
		}

		//文字列の保存
		private void WriteStackDataToReg_String()
		{
			//データなし
			if (Text == string.Empty)
			{
				return;
			}
			//場所なし
			if (m_StackPath == String.Empty)
			{
				return;
			}
			//コンボボックス
			if (this.DropDownStyle == ComboBoxStyle.DropDown
				&& this.Type == ComboBoxStringType.PointName)
			{
				// In a DropDown PointName box, any stored name whose increment equals the current
				// text is removed before saving, so the name that produced the text does not stay
				// alongside it.
				this.RemoveBasePoint();
			}

			//スタックから指定データがあるかのチェック
			int index = StackFindSameData(Text);

			//スタック保存場所のチェック
			StackShiftWrite(m_StackPath, index);

			int i = 0;
			string str = string.Empty;

			//保存場所の名前
			str = GetStackName(i);
			RegistryMgr.SetValue(GetStackKey(m_StackPath), str, Text);
		}

		private void RemoveBasePoint()
		{
			for (int i = 0; i < m_ItemsName.Count; ++i)
			{
				if (PointNameUtility.IncrementPointName(m_ItemsName[i]) == this.Text)
				{
					string key = GetStackKey(m_StackPath);
					this.StackShiftUpWrite(key, i);
					string str = this.Text;
					// Removing a row can change the edit text, so the saved text is put back
					// through base.Text, which leaves CoordID and the increment flag untouched.
					this.Items.RemoveAt(i + this.AddString.Count);
					if (str != this.Text)
					{
						base.Text = str;
					}
					m_ItemsName.RemoveAt(i);
					m_ItemsID.RemoveAt(i);
					// Stepping back makes the loop check the entry that moved into this position.
					--i;
				}
			}
		}

		private void StackShiftUpWrite(string keyName, int index)
		{
			int addCount = this.AddString.Count;
			// Each slot from index on receives the next stack row from Items, which still holds
			// the row being removed, and the last slot is written empty; keyName must already be a
			// full stack key.
			for (int i = index ; i < Items.Count - addCount ; i++)
			{
				string str = GetStackName(i);
				string item = string.Empty;
				if ( 0 <= i + 1 && i + 1 < this.Items.Count - addCount)
				{
					item = (string)Items[i + 1 + addCount];
					item = OnStackItemsReadWrite(item, false);
				}
				else
				{
					item = string.Empty;
				}
				RegistryMgr.SetValue(keyName, str, item);
			}
		}

		/// <summary>
		/// コンボボックスの初期化時に入力される文字列を作成します。
		/// </summary>
		protected override void OnCreateString()
		{
			if (Type == ComboBoxStringType.Road)
			{
				// For Road, a trailing '+' is removed and the name is rebuilt by RoadPointName,
				// and the CoordID is cleared because the text no longer matches a stored
				// coordinate.
				Text = this.GetCenterName();
				RoadPointName road = new RoadPointName();
				Text = road.ToString(this.Text);
				m_CoordID = 0;
			}
		}

		/// <summary>
		/// CheckingValidation 距離の"+"を取って返します。
		/// </summary>
		private string GetCenterName()
		{
			string str = this.Text;
			int index = str.Length - 1;
			// For example, "No.3+" becomes "No.3"; an empty string fails the bounds check and is
			// returned unchanged.
			if (0 <= index && index < str.Length && str[index] == '+')
			{
				str = str.Remove(index, 1);
			}
			return str;
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		protected override bool OnCheckInputData()
		{
			if (Type == ComboBoxStringType.Road)
			{
				// Road always passes validation, whatever the tools report. Only CumulativeDist
				// uses the distance check; SP_CumulativeDist and the other styles use the string
				// check.
				if (m_PointDspStyle == PointDspStyle.CumulativeDist)
				{
					m_ToolDistance.OnCheckInputData();
					return true;
				}
				else
				{
					m_Tool.OnCheckInputData();
					return true;
				}
			}
			return m_Tool.OnCheckInputData();
		}

		#endregion

		#region オーバーライド メソッド

		/// <summary>
		/// SIP開く
		/// </summary>
		protected override void OnSIPOpen()
		{
			// When UseSIP_NTKeyPad is false, the input panel is chosen from stored settings; when
			// it is true, the N-T KeyPad is forced.
			if (this.UseSIP_NTKeyPad == false)
			{
				BaseComboTextTool.SIPOpenFromReg(this);
			}
			else
			{
				BaseComboTextTool.SIPOpenNTKeyPad(this);
			}
		}

		/// <summary>
		/// SIP閉じる
		/// </summary>
		protected override void OnSIPClose()
		{
			if (this.UseSIP_NTKeyPad == false)
			{
                BaseComboTextTool.SIPCloseToReg();
			}
			else
			{
				base.OnSIPClose();
			}
		}

		private void comboBox_GotFocus(object sender, EventArgs e)
		{
			if (DropDownStyle == ComboBoxStyle.DropDown && m_Type == ComboBoxStringType.PointName)
			{
				if (m_SetCallback)
				{
					Control parent = this.Parent;
					// Without a parent, nothing is hooked and m_SetCallback stays true, so the
					// hook is tried again on the next focus.
					if (parent != null)
					{
						WndProcHooker.HookWndProc(parent, WM_CtlColorEdit, WM_CTLCOLOREDIT);
						m_SetCallback = false;
					}
				}
			}
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Add a combobox selection change process
			if (m_ItemsID.Count == 0)
			{
				m_CoordID = 0;
			}
			else
			{
				// AddString rows and rows past the stack lists map to CoordID 0; stack rows map to
				// their stored ID.
				int addcnt= AddString.Count;
				if (SelectedIndex >= addcnt)
				{
					int idx = SelectedIndex - addcnt;
					if (m_ItemsID.Count > idx)
					{
						m_CoordID = m_ItemsID[idx];
					}
					else
					{
						m_CoordID = 0;
					}
				}
				else
				{
					m_CoordID = 0;
				}
			}

			// Only DropDown PointName boxes outside CoordID mode replace a chosen name with its
			// incremented form; the flag keeps this to once until the callback or the Text setter
			// clears it.
			if (DropDownStyle == ComboBoxStyle.DropDown && m_Type == ComboBoxStringType.PointName && !m_CoordIDMode)
			{
				if (!m_IncrementFlag)
				{
					m_IncrementFlag = true;
					m_IncName = PointNameUtility.IncrementPointName(this.Text);
					base.Text = m_IncName;
					this.Invalidate();
					m_CoordID = 0;
					m_SelIndex = this.SelectedIndex;
				}
			}
		}

		// callback function to control COMBOLIST color
		private int WM_CtlColorEdit(IntPtr hWnd, uint msg, uint wParam,
		  int lParam, ref bool handled)
		{
			if (m_IncrementFlag)
			{
				m_IncrementFlag = false;
				// If the chosen row was not the first, it is moved to the front and every row in
				// Items is rewritten to storage slots from 0 on. The incremented text is then
				// shown again and selected; the method always returns 0 and leaves handled
				// unchanged.
				if (m_SelIndex > 0)
				{
					this.ReplacementName();
					string key = GetStackKey(m_StackPath);
					for (int i = 0; i < Items.Count; ++i)
					{
						string str = GetStackName(i);
						string item = (string)Items[i];
						RegistryMgr.SetValue(key, str, item);
					}
				}
				base.Text = m_IncName;
				this.SelectAll();
			}
			return 0;
		}

		private void ReplacementName()
		{
			// The row at m_SelIndex is moved to position 0 in both Items and m_ItemsName.
			object obj = Items[m_SelIndex];
			string str = m_ItemsName[m_SelIndex];
			Items.RemoveAt(m_SelIndex);
			m_ItemsName.RemoveAt(m_SelIndex);
			Items.Insert(0, obj);
			m_ItemsName.Insert(0, str);
		}		

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DropDownStyle = ComboBoxStyle.DropDown;
			this.GotFocus += new EventHandler(comboBox_GotFocus);
			this.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
