/*
 * Displays rows of measurement values and survey coordinates in a details-view list on Windows
 * Mobile, and keeps its own record of which rows the user has picked, apart from the native
 * selection. Rows enter through the AddList/InsertList overloads. Object arrays are turned into
 * cell strings by ObjectToString, which spreads each coordinate over several cells. Coordinate
 * rows are also stored in m_SurveyCoordinate at the same index, so a picked row index can be
 * mapped back to its coordinate. Picks live in the slot list m_ListSelectedIndex, with -1 for an
 * empty slot, and are counted by m_Count. Picked rows get highlight colours, and the native
 * selection is cleared after each tap. To restore earlier picks, load the rows, then call
 * SetSelectedCoord, then SetSelectedList; GetSelectedCoord reads the picks back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
	/// <summary>補助情報機能リストビュー</summary>
	[SuppressMessage("Microsoft.Portability", "CA1901:PInvokeDeclarationsShouldBePortable", MessageId = "ObveDex.Mobile.Common.Win32API.GetSystemMetrics(System.Int32)", Justification="Windows Mobile version-specific DLL")]
	public class BaseListView : ListView
	{
		#region フィールド
		/// <summary>
		/// Number of slots currently filled by user picks. It is checked against m_MaxSelect to
		/// refuse further picks, and is reset to 0 by AllSelect, SetSelectedList and SelectedClear.
		/// </summary>
		private int m_Count;
		private IContainer components;
		/// <summary>
		/// SetBackColorRecover uses this as the background for even rows. Nothing in this class
		/// assigns it after construction.
		/// </summary>
		private Color m_BackColor = SystemColors.Window;
		/// <summary>
		/// InitCommon overwrites this with the control's initial ForeColor, and SetBackColorRecover
		/// uses it to undo the white highlight text.
		/// </summary>
		private Color m_ForeColor = SystemColors.Window;
		/// <summary>
		/// Passed to every AppResources.GetCoordinateFirst/GetCoordinateSecond call and to
		/// ObjectToString, so all displayed first and second coordinate components come from these
		/// same parameters.
		/// </summary>
		private CoordinatePrmIO m_Prm = new CoordinatePrmIO();
		/// <summary>
		/// CoordIDs handed in by SetSelectedCoord, one per slot and in order: 0 marks a blank slot,
		/// a negative ID marks data not saved in the database. SetSelectedList resolves them
		/// against m_SurveyCoordinate.
		/// </summary>
		private List<int> m_ListSelectedCoordID = new List<int>();
		/// <summary>
		/// One entry per selection slot, each a row index or -1 for empty. In single-pick mode only
		/// slot 0 is used. SelectNotSaveDBData can also leave a negative CoordID in a slot until
		/// SearchSeledtedListID replaces it with a row index.
		/// </summary>
		private List<int> m_ListSelectedIndex = new List<int>();
		/// <summary>
		/// Coordinates added through the SurveyCoordinate overloads, kept at the same index as
		/// their row. GetSelectedCoord indexes it with row numbers, so these indices match the
		/// Items indices only when every row was added through those overloads.
		/// </summary>
		private List<SurveyCoordinate> m_SurveyCoordinate = new List<SurveyCoordinate>();
		/// <summary>
		/// Number of selection slots. A value of 1 uses the SelectListEx path that replaces slot 0;
		/// more than 1 uses CountUp/CountDown and per-slot tracking.
		/// </summary>
		private int m_MaxSelect = 1;
		private bool m_MultiSelect;
		/// <summary>
		/// true: taps are turned into the custom highlight pick; false: the native ListView
		/// selection is used as it is.
		/// </summary>
		private bool m_SelectMode = true;
		#endregion

		#region 初期化
		/// <summary>初期化</summary>
		public BaseListView()
		{
			try
			{
				// Any failure during setup is shown through ExceptionMessage instead of being
				// thrown, so the control is still created, possibly only partly initialised.
				InitCommon();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>初期化</summary>
		/// <param name="container">コンテナ</param>
		public BaseListView(IContainer container)
		{
			try
			{
				// Adding the control to the container means the container's Dispose also disposes
				// this control.
				container.Add(this);
				InitCommon();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		private void InitCommon()
		{
			InitializeComponent();

			// Captured only after InitializeComponent, because ApplyResources there may change
			// ForeColor.
			m_ForeColor = ForeColor;	//列選択色用に初期値を保存
			Activation = ItemActivation.OneClick;
			// Loaded before any row is formatted, because every coordinate conversion in this
			// class passes m_Prm.
			m_Prm.Read();
		}
		#endregion

		#region プロパティ
		/// <summary>複数選択モード</summary>
		public bool MultiSelect
		{
			// Shadows ListView.MultiSelect with a local flag: the native multi-selection setting
			// is left unchanged, and the flag only chooses the branch in OnSelectedIndexChanged.
			get { return m_MultiSelect; }
			set { m_MultiSelect = value; }
		}

		/// <summary>行をフル選択</summary>
		public bool FullRowSelect
		{
			// Forwards to the base property.
			get { return base.FullRowSelect; }
			set { base.FullRowSelect = value; }
		}

		/// <summary>選択最大数</summary>
		public int MaxSelect
		{
			get { return m_MaxSelect; }
			set
			{
				m_MaxSelect = value;
				// Rebuilds the slot list with value entries of -1 and drops every current pick.
				// m_Count is not reset here. Example: MaxSelect = 3 gives [-1, -1, -1]; a value of
				// 0 or less leaves the list empty.
				m_ListSelectedIndex.Clear();

				for (int i = 0; i < value; i++)
				{
					int selectIndex = -1;
					m_ListSelectedIndex.Add(selectIndex);
				}
			}
		}

		/// <summary>選択モード true:任意項目選択 / false:チェックボックス</summary>
		public bool SelectMode
		{
			get { return m_SelectMode; }
			set { m_SelectMode = value; }
		}

		/// <summary>全カラム幅とスクロールバー幅を除いた残りの表示幅</summary>
		public int ColumnsWidthMax {
			get {
				// Adds up all column widths and subtracts them and the scrollbar width from the
				// control width, then scales the result with DPITool.GetWidth. Example: Width 240,
				// columns 100 and 80, scrollbar 16 gives 44 before scaling; the result goes
				// negative when the columns are wider than the control.
				int sum = 0;
				for (int i = 0; i < Columns.Count; i++)
				{
					sum += Columns[i].Width;
				}
				int size = Width - sum - Win32API.ScrollBarWidth;
				return DPITool.GetWidth(size);
			}
		}
		#endregion

		#region リスト
		/// <summary>カラム追加</summary>
		/// <param name="text">文字列</param>
		/// <param name="width">カラム幅</param>
		public void AddColumns(string text, int width)
		{
			// Defaults to left alignment and to VGA scaling of the width.
			AddColumns(text, width, HorizontalAlignment.Left, true);
		}
		/// <summary>カラム追加</summary>
		/// <param name="text">文字列</param>
		/// <param name="width">カラム幅</param>
		/// <param name="VGAflag">ture:VGA表示 / false:QVGA表示</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void AddColumns(string text, int width, bool VGAflag)
		{
			AddColumns(text, width, HorizontalAlignment.Left, VGAflag);
		}
		/// <summary>カラム追加</summary>
		/// <param name="text">文字列</param>
		/// <param name="width">カラム幅</param>
		/// <param name="alignment">テキスト行揃え</param>
		public void AddColumns(string text, int width, HorizontalAlignment alignment)
		{
			AddColumns(text, width, alignment, true);
		}
		/// <summary>カラム追加</summary>
		/// <param name="text">文字列</param>
		/// <param name="width">カラム幅</param>
		/// <param name="alignment">テキスト行揃え</param>
		/// <param name="VGAflag">true:VGA幅 / false:QVGA幅</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void AddColumns(string text, int width, HorizontalAlignment alignment, bool VGAflag)
		{
			ColumnHeader vchItem = new ColumnHeader();	//Declare Item Class

			vchItem.Text = text;
			// The raw width is kept only when VGAflag is false; otherwise DPITool.ChangeSizeX
			// replaces it.
			vchItem.Width = width;

			//コラム幅の変更
			if (VGAflag)
			{
				vchItem.Width = DPITool.ChangeSizeX(width);
			}

			vchItem.TextAlign = alignment;
			// Inserting at Columns.Count appends the column at the end.
			Columns.Insert(Columns.Count, vchItem);
		}
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void AddList(object[] values, int imageIndex)
		{
			// The constructor sizes the cell array from values, counting extra cells for
			// coordinates. The private ObjectToString method below must then fill that same array
			// in the same order. A value of an unhandled type writes no cell, so the values after
			// it shift left and the last cells stay null.
			ObjectToString makeList = new ObjectToString(values);	//オブジェクトのオフセットを取得する。

			//変換
			ObjectToString(values, makeList);

			//リスト登録
			AddList(makeList.Items, imageIndex);
		}
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void AddList(params object[] values)
		{
			// An imageIndex of -1 means the row shows no image.
			AddList(values, -1);
		}
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void AddList(SurveyCoordinate coord, int imageIndex)
		{
			// Produces four cells: point name, first component, second component and Z.
			string[] list = SurveyCoordToString(coord);

			//リスト登録
			m_SurveyCoordinate.Add(coord);
			AddList(list, imageIndex);
		}
		public void AddList(SurveyCoordinate coord)
		{
			AddList(coord, -1);
		}
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void AddList(string str, Distance data)
		{
			//リスト作成
			string[] list = new string[2];
			list[0] = str;
			// The Distance is formatted through AppResources, giving a two-cell row of label and
			// value.
			list[1] = AppResources.ToString(data);

			//リスト登録
			AddList(list);
		}
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void AddList(string[] item, int imageIndex)
		{
			//リスト登録
			ListViewItem list = new ListViewItem(item);
			// The first string becomes the item text and the rest become subitems.
			list.ImageIndex = imageIndex;
			Items.Add(list);
		}
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void AddList(string[] item)
		{
			AddList(item, -1);
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void InsertList(int index, object[] values, int imageIndex)
		{
			// Same conversion as AddList(object[], int); the only difference is that the row is
			// inserted at index.
			ObjectToString makeList = new ObjectToString(values);	//オブジェクトのオフセットを取得する。

			//変換
			ObjectToString(values, makeList);

			//リスト登録
			InsertList(index, makeList.Items, imageIndex);
		}
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void InsertList(int index, object[] values)
		{
			InsertList(index, values, -1);
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void InsertList(int index, string[] item, int imageIndex)
		{
			//リスト登録
			ListViewItem list = new ListViewItem(item);
			list.ImageIndex = imageIndex;
			Items.Insert(index, list);
		}
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void InsertList(int index, string[] item)
		{
			InsertList(index, item, -1);
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void InsertList(int index, SurveyCoordinate coord, int imageIndex)
		{
			string[] list = SurveyCoordToString(coord);

			//リスト登録
			m_SurveyCoordinate.Insert(index, coord);
			InsertList(index, list, imageIndex);
		}
		public void InsertList(int index, SurveyCoordinate coord)
		{
			InsertList(index, coord, -1);
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void InsertList(int index, string str, Distance data)
		{
			//リスト作成
			string[] list = new string[2];
			list[0] = str;
			list[1] = AppResources.ToString(data);

			//リスト登録
			InsertList(index, list);
		}
		#endregion

		#region 定形リスト
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical3D(SurveyCoordinate coord)
		{
			// Reads coord.Coordinate, so a null SurveyCoordinate throws before anything is added.
			AddListVertical3D(coord.Coordinate);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">2D是正時（座標項目無し）ラベルを何文字分ずらすか</param>
		public void AddListVertical3D(SurveyCoordinate coord, int offset)
		{
			AddListVertical3D(coord.Coordinate, offset, String.Empty);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		public void AddListVertical3D(SurveyCoordinate coord, string addString)
		{
			AddListVertical3D(coord.Coordinate, addString);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical3D(Coordinate coord)
		{
			AddListVertical3D(coord, 0, String.Empty);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">2D是正時（座標項目無し）ラベルを何文字分ずらすか</param>
		public void AddListVertical3D(Coordinate coord, int offset)
		{
			AddListVertical3D(coord, offset, String.Empty);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		public void AddListVertical3D(Coordinate coord, string addString)
		{
			AddListVertical3D(coord, 0, addString);
		}
		/// <summary>3次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">2D是正時（座標項目無し）ラベルを何文字分ずらすか</param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32,System.Int32,System.Int32,System.Int32)")]
		public void AddListVertical3D(Coordinate coord, int offset, string addString)
		{
			//表示用
			object[] values = new object[2 + offset];

			//2D Point
			AddListVertical2D(coord, offset, addString);

			//3rd Point
			for (int i = 0; i < offset; i++)
			{
				values[i] = String.Empty;
			}
			values[offset + 0] = AppResources.GetLabelThird() + addString;
			values[offset + 1] = AppResources.ToString(coord.Z, false);
			// The object[] goes through the params overload, so the strings pass the
			// ObjectToString string branch.
			AddList(values);
		}

		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical2D(SurveyCoordinate coord)
		{
			AddListVertical2D(coord.Coordinate);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">ラベルを何文字分ずらすか</param>
		public void AddListVertical2D(SurveyCoordinate coord, int offset)
		{
			AddListVertical2D(coord.Coordinate, offset, String.Empty);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		public void AddListVertical2D(SurveyCoordinate coord, string addString)
		{
			AddListVertical2D(coord.Coordinate, addString);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical2D(Coordinate coord)
		{
			AddListVertical2D(coord, 0, String.Empty);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">ラベルを何文字分ずらすか</param>
		public void AddListVertical2D(Coordinate coord, int offset)
		{
			AddListVertical2D(coord, offset, String.Empty);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		public void AddListVertical2D(Coordinate coord, string addString)
		{
			AddListVertical2D(coord, 0, addString);
		}
		/// <summary>2次元座標の要素を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="offset">ラベルを何文字分ずらすか</param>
		/// <param name="addString">表示ラベルAB文字に付け足す文字列</param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32,System.Int32,System.Int32)")]
		public void AddListVertical2D(Coordinate coord, int offset, string addString)
		{
			//表示用
			object[] values = new object[2 + offset];

			//First Point
			for (int i = 0; i < offset; i++)
			{
				values[i] = String.Empty;
			}
			values[offset + 0] = AppResources.GetLabelFirst() + addString;
			values[offset + 1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
			AddList(values);

			//Second Point
			for (int i = 0; i < offset; i++)
			{
				values[i] = String.Empty;
			}
			// Reusing values is possible because the previous AddList call already copied the
			// cells into a new string array.
			values[offset + 0] = AppResources.GetLabelSecond() + addString;
			values[offset + 1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
			AddList(values);
		}

		/// <summary>3次元座標の要素の差を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical3D_Diff(SurveyCoordinate coord)
		{
			AddListVertical3D_Diff(coord.Coordinate);
		}
		/// <summary>3次元座標の要素の差を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32)")]
		public void AddListVertical3D_Diff(Coordinate coord)
		{
			//表示用
			String[] values = new String[2];

			//2D Point
			AddListVertical2D_Diff(coord);

			//3rd Point
			values[0] = AppResources.GetLabelThirdDiff();
			values[1] = AppResources.ToString(coord.Z, false);
			AddList(values);
		}

		/// <summary>2次元座標の要素の差を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		public void AddListVertical2D_Diff(SurveyCoordinate coord)
		{
			AddListVertical2D_Diff(coord.Coordinate);
		}
		/// <summary>2次元座標の要素の差を縦に並べて表示する</summary>
		/// <param name="coord"></param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32)")]
		public void AddListVertical2D_Diff(Coordinate coord)
		{
			//表示用
			String[] values = new String[2];

			//First Point
			values[0] = AppResources.GetLabelFirstDiff();
			values[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
			AddList(values);
			
			//Second Point
			values[0] = AppResources.GetLabelSecondDiff();
			values[1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
			// The same string array is reused for the second row, because ListViewItem has already
			// built the first row's subitems from it.
			AddList(values);
		}

		/// <summary>2次元座標を垂直に出し、座標差を重ねて並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="diff"></param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32)")]
		public void AddListStakeout2D(Coordinate coord, Coordinate diff)
		{
			//表示用
			String[] values = new String[3];

			//First Point
			values[0] = AppResources.GetLabelFirst();
			values[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
			values[2] = AppResources.ToString(AppResources.GetCoordinateFirst(diff, m_Prm), false);
			AddList(values);
			
			//Second Point
			values[0] = AppResources.GetLabelSecond();
			values[1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
			values[2] = AppResources.ToString(AppResources.GetCoordinateSecond(diff, m_Prm), false);
			AddList(values);
		}
		/// <summary>3次元座標を垂直に出し、座標差を重ねて並べて表示する</summary>
		/// <param name="coord"></param>
		/// <param name="diff"></param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32)")]
		public void AddListStakeout3D(Coordinate coord, Coordinate diff)
		{
			//表示用
			String[] values = new String[3];

			//2D Point
			AddListStakeout2D(coord, diff);
			
			//3rd Point
			values[0] = AppResources.GetLabelThird();
			values[1] = AppResources.ToString(coord.Z, false);
			values[2] = AppResources.ToString(diff.Z, false);
			// The Z row follows the two rows from AddListStakeout2D, in the same label / coord /
			// diff layout.
			AddList(values);
		}
		#endregion

		#region UI操作
		//背景色変更
		/// <summary>背景色変更</summary>
		public void SetBackColor(int index, Color color)
		{
			// Indices out of range are ignored, including the -1 used for empty slots.
			if ((0 <= index) && (index < Items.Count))
			{
				Items[index].BackColor = color;
			}
		}

		//前景色変更
		/// <summary>前景色変更</summary>
		public void SetForeColor(int index, Color color)
		{
			if ((0 <= index) && (index < Items.Count))
			{
				Items[index].ForeColor = color;
			}
		}

		//背景色および前景色をデフォルトへ変更
		/// <summary>背景色をデフォルトへ変更</summary>
		public void SetBackColorRecover(int index)
		{
			if ((0 <= index) && (index < Items.Count))
			{
				// Restores the alternating stripe: odd rows get a white background and even rows
				// get m_BackColor, and both get m_ForeColor back. Example: index 3 becomes white.
				if (index % 2 != 0)
				{
					SetBackColor(index, Color.White);
					SetForeColor(index, m_ForeColor);
				}
				else
				{
					SetBackColor(index, m_BackColor);
					SetForeColor(index, m_ForeColor);
				}
			}
		}

		//リストをスクロール
		/// <summary>リストをスクロール</summary>
		/// <param name="index">選択インデックス</param>
		public void ScrollToSelectedItems(int index)
		{
			//リストが選択できない場合は何もしない
			if (index < 0)
			{
				return;
			}

			if (index > Items.Count - 1)
			{
				return;
			}

			// In native mode the row is selected and focused directly, and the control takes focus
			// so the selection is shown.
			if (!SelectMode)
			{	//Sheetボタンなどの入力機能が残っていた場合通過しない
				Items[index].Selected = true;
				Items[index].Focused = true;
				EnsureVisible(index);
				Focus();
				return;
			}

			//リストを選択する
			SelectListEx(index);

			//リストをスクロールする
			EnsureVisible(index);
		}
		#endregion

		#region 選択項目の状態
		/// <summary>選択中インデックス番号</summary>
		public int GetSelectedIndex()
		{
			// Returns -1 for an empty list. With several slots it returns slot 0. In native mode
			// it returns the focused row only if that row is also selected. In custom mode it
			// returns slot 0, because the native selection is cleared after each tap.
			if (Items.Count == 0)
			{
				return -1;
			}

			if (m_MaxSelect > 1)
			{
				return GetSelectedIndexEx();
			}

			if (!SelectMode)
			{	//Sheetボタンなどの入力機能が残っていた場合通過しない
				// The new item is discarded at once when FocusedItem is read.
				ListViewItem foc = new ListViewItem();
				foc = FocusedItem;
				if (foc == null)
				{
					return -1;
				}

				if (foc.Selected)
				{
					return foc.Index;
				}
				return -1;
			}

			return GetSelectedIndexEx();
		}

		/// <summary>選択済みインデックス番号</summary>
		public List<int> GetListSelectedIndex()
		{
			// Returns the internal list itself, so changes made by callers alter the control's
			// selection state.
			return m_ListSelectedIndex;
		}

		public List<int> GetListCheckedIndex()
		{
			// Uses the native Checked state, not the slots, so rows checked in any mode are
			// included.
			List<int> rList = new List<int>();

			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].Checked)
				{
					rList.Add(i);
				}
			}

			return rList;
		}

		/// <summary>リスト全選択または全解除</summary>
		/// <param name="mode">ture:選択 / false:解除</param>
		public void AllSelect(bool mode)
		{
			// Clears the count and empties the slot list before either branch runs.
			m_Count = 0;
			m_ListSelectedIndex.Clear();

			//リスト全選択モードに変更
			if (mode)
			{	//リストを全て選択済みへ
				// Puts rows 0 to MaxSelect-1 into slots 0 to MaxSelect-1 through SelectList.
				// SelectList colours only rows that exist but records every slot and counts it.
				// Example: MaxSelect 3 with two rows gives slots [0, 1, 2] and m_Count 3.
				for (int i = 0; i < m_MaxSelect; i++)
				{
					SelectList(i, i);
				}
			}
			else
			{	//リスト全選択モードの解除
				// Unchecks and recolours at most MaxSelect leading rows. The slot list stays empty
				// afterwards, so later picks are appended by CountUp.
				for (int i = 0; i < m_MaxSelect && i < Items.Count; i++)
				{
					Items[i].Checked = false;
					SetBackColorRecover(i);
				}
			}
		}

		/// <summary>リスト全チェックまたはチェック解除</summary>
		/// <param name="mode">true:チェックON false:チェックOFF</param>
		public void AllCheck(bool mode)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				// Sets the native Checked flag on every row.
				Items[i].Checked = mode;
			}
		}

		/// <summary>選択済みリスト状態をクリア</summary>
		public void SelectedClear()
		{
			m_Count = 0;
			// Writes the field directly and skips the MaxSelect setter, so m_ListSelectedIndex
			// keeps its current length. The rows stay in Items while their coordinates are dropped
			// from m_SurveyCoordinate.
			m_MaxSelect = 1;

			m_ListSelectedCoordID.Clear();
			m_SurveyCoordinate.Clear();
		}

		/// <summary>選択済みリストのセット</summary>
		/// <param name="listCoordSelect"></param>
		public void SetSelectedCoord(List<SurveyCoordinate> listCoordSelect)
		{
			// Appends to the existing IDs without clearing them. Slot i gets -1 for ID 0. For a
			// negative ID, slot i gets that ID and the coordinate is added as a new row. Positive
			// IDs are only recorded and are resolved later by SetSelectedList. Example: IDs [0,
			// 12, -2] leave slot 0 = -1, slot 1 unchanged, slot 2 = -2, plus one new row.
			SurveyCoordinate surveyCoord = null;
			for (int i = 0; i < listCoordSelect.Count; i++)
			{
				surveyCoord = listCoordSelect[i];
				m_ListSelectedCoordID.Add(surveyCoord.CoordID);

				//ブランクの選択中の場合
				if (surveyCoord.CoordID == 0)
				{
					SelectBlank(i);
				}	//DB登録されてないデータが選択中の場合
				else if (surveyCoord.CoordID < 0)
				{
					SelectNotSaveDBData(i, surveyCoord.CoordID);
					AddList(surveyCoord);
				}
			}
		}

		/// <summary>選択済みリストの表示</summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="int")]
		public void SetSelectedList()
		{
			// Resets the count before the picks are replayed from m_ListSelectedCoordID.
			m_Count = 0;

			//選択最大数が1のとき
			if (m_MaxSelect == 1)
			{
				SearchSelectedList();
			}
			else
			{
				SearchSeledtedListID();
			}
		}

		[SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", MessageId="ScrollToSelectedItems(System.Int32)")]
		private void SearchSelectedList()
		{
			// For each ID, finds the first row with that CoordID and scrolls to it. In custom mode
			// each match replaces slot 0, so the last ID found is the one left picked.
			foreach (int id in m_ListSelectedCoordID)
			{
				for (int i = 0; i < m_SurveyCoordinate.Count; i++)
				{
					if (m_SurveyCoordinate[i].CoordID == id)
					{	//スクロール移動
						ScrollToSelectedItems(i);
						break;
					}
				}
			}
		}

		/// <summary>リストの選択済み状態を取得</summary>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Collections.Generic.List`1.GetRange(System.Int32,System.Int32)")]
		public List<SurveyCoordinate> GetSelectedCoord()
		{
			// With several slots it returns exactly MaxSelect entries, one per slot, using an
			// emptied SurveyCoordinate for a -1 slot. It reads m_ListSelectedIndex[i] for every i
			// below MaxSelect, so the slot list must hold at least that many entries, as the
			// MaxSelect setter creates.
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			//複数選択時のリストを作成
			if (m_MaxSelect > 1)
			{
				SurveyCoordinate value;
				for (int i = 0; i < m_MaxSelect; i++)
				{
					value = new SurveyCoordinate();
					int index = m_ListSelectedIndex[i];

					if (index == -1)
					{
						value.Empty();
					}
					else
					{
						value = m_SurveyCoordinate[index];
					}
					list.Add(value);
				}
				return list;
			}
			
			//単一選択時のリストを作成
			int index2 = GetSelectedIndex();
			SurveyCoordinate rValue = new SurveyCoordinate();
			if (index2 == -1)
			{
				rValue.Empty();
			}
			else
			{
				rValue = m_SurveyCoordinate[index2];
			}
			list.Add(rValue);
			return list;
		}
		#endregion

		#region マウスイベント
		/// <summary>コントロールのチェック時</summary>
		/// <param name="sender">コントロール</param>
		/// <param name="e"></param>
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			//チェック操作かつ選択複数モードの場合
			if (m_MaxSelect > 1 && CheckBoxes)
			{
				CheckBoxItemCheck(e);
			}
		}

		/// <summary>チェックボックスによる選択</summary>
		/// <param name="e">チェック状態</param>
		private void CheckBoxItemCheck(ItemCheckEventArgs e)
		{
			// The focused row's native selection is dropped, so only the check and colour state
			// marks it.
			ListViewItem foc = new ListViewItem();
			foc = FocusedItem;
			if (foc != null && foc.Selected)
			{
				foc.Selected = false;
			}

			//チェック済みの場合
			if (e.NewValue == CheckState.Checked)
			{
				//チェック最大数に満たない場合
				if (m_Count < m_MaxSelect)
				{
					SetBackColor(e.Index, BaseForm.ActiveCaption);
					SetForeColor(e.Index, SystemColors.Window);
					if (foc != null)
					{
						//選択されたアイテムのカウント
						CountUp(e.Index);
					}
				}
				else
				{
					e.NewValue = CheckState.Unchecked;
				}
			}
			else
			{
				// Unchecking restores the stripe colours and frees the row's slot.
				SetBackColorRecover(e.Index);
				CountDown(e.Index);
			}
		}

		/// <summary>コントロールの選択インデックスの変更時</summary>
		/// <param name="e"></param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			//複数選択の場合
			if (MultiSelect)
			{
				if (SelectMode)
				{	//OnClick時
					if (ListViewSelectedItems())
					{
						base.OnSelectedIndexChanged(e);
					}
				}
				else
				{	//それ以外のモード
					base.OnSelectedIndexChanged(e);
				}
			}
			else//単一選択の場合
			{
				if (SelectMode)
				{	//OnClick時
					if (ListViewSeledtedItemEx())
					{
						base.OnSelectedIndexChanged(e);
					}
				}
				else
				{	//それ以外のモード
					base.OnSelectedIndexChanged(e);
				}
			}
		}
		#endregion

		#region protected methods
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		protected void SetBackColor()
		{
			// Light blue is the default highlight for the last row.
			SetBackColor(Color.LightBlue);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		protected void SetBackColor(Color input)
		{
			// Colours the last row, so at least one row must exist.
			Items[Items.Count - 1].BackColor = input;
		}
		#endregion

		#region Private methods

		/// <summary>オブジェクトを文字列に変換する</summary>
		/// <param name="values">値配列</param>
		/// <param name="output">オブジェクトのオフセットを保持するリストクラス</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void ObjectToString(object[] values, ObjectToString output)
		{
			// Dispatches on the short type name. Each handled value writes one cell, except
			// Coordinate, which writes three, and SurveyCoordinate, which writes four. These match
			// the 2 and 3 extra cells counted by ObjectToString.Check. A null writes an empty
			// cell.
			string name = String.Empty;

			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == null)
				{
					output.Set = String.Empty;
				}
				else
				{
					name = values[i].GetType().Name;
					if (name == typeof(Distance).Name)
					{
						output.Set = AppResources.ToString((Distance)values[i]);
					}
					else if (name == typeof(Angle).Name)
					{
						output.Set = AppResources.ToString((Angle)values[i]);
					}
					else if (name == typeof(Temperature).Name)
					{
						output.Set = AppResources.ToString((Temperature)values[i]);
					}
					else if (name == typeof(Pressure).Name)
					{
						output.Set = AppResources.ToString((Pressure)values[i]);
					}
					else if (name == typeof(int).Name)
					{
						int intValue = (int)values[i];
						output.Set = intValue.ToString();
					}
					else if (name == typeof(float).Name)
					{
						float floatValue = (float)values[i];
						output.Set = floatValue.ToString();
					}
					else if (name == typeof(double).Name)
					{
						double doubleValue = (double)values[i];

						// A NaN double shows as an empty cell. Any other double is converted to
						// Distance and formatted without its unit flag.
						if (Double.IsNaN(doubleValue))
						{
							output.Set = String.Empty;
						}
						else
						{
							output.Set = AppResources.ToString((Distance)doubleValue, false);
						}
					}
					else if (name == typeof(string).Name)
					{
						output.Set = (string)values[i];
					}
					else if (name == typeof(Coordinate).Name)
					{
						output.SetCoordinate((Coordinate)values[i], m_Prm);
					}
					else if (name == typeof(SurveyCoordinate).Name)
					{
						output.SetSurveyCoordinate((SurveyCoordinate)values[i], m_Prm);
					}
					else if (name == typeof(bool).Name)
					{
						bool boolValue = (bool)values[i];
						output.Set = boolValue.ToString();
					}
					else if (name == typeof(DateTime).Name)
					{
						DateTime dateValue = (DateTime)values[i];
						output.Set = dateValue.ToString();
					}
				}
			}
		}

		/// <summary>座標系に変換する</summary>
		/// <param name="coord">座標値</param>
		/// <returns>座標系によって表示された文字列配列</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Array.CreateInstance(System.Type,System.Int32)")]
		[SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
		private string[] SurveyCoordToString(SurveyCoordinate coord)
		{
			// A null coordinate gives an array of four null entries.
			string[] result = new String[4];
			if (coord == null)
			{
				return result;
			}

			result[0] = coord.PointName;
			result[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord.Coordinate, m_Prm), false);
			result[2] = AppResources.ToString(AppResources.GetCoordinateSecond(coord.Coordinate, m_Prm), false);
			result[3] = AppResources.ToString(coord.Coordinate.Z, false);

			return result;
		}

		/// <summary>リスト選択処理</summary>
		private bool ListViewSelectedItems()
		{
			// Needs a focused row that is also natively selected. The row's Checked flag serves as
			// the picked marker, so a tap on an unpicked row picks it and a tap on a picked row
			// unpicks it.
			ListViewItem foc = new ListViewItem();
			foc = FocusedItem;
			if (foc == null)
			{
				return false;
			}

			if (!foc.Selected)
			{
				return false;
			}

			if (!foc.Checked)
			{
				//リスト選択
				ListViewSelectedItems(true, foc);
			}
			else
			{
				//リスト選択
				ListViewSelectedItems(false, foc);
			}
			return true;
		}

		/// <summary>リスト選択処理</summary>
		/// <param name="value">選択状態へ変更する値</param>
		/// <param name="buff"></param>
		private void ListViewSelectedItems(bool value, ListViewItem buff)
		{
			//選択するアイテムがなくなった
			if (value && m_Count >= m_MaxSelect)
			{	//アイテムの選択中を解除
				// When the limit is reached, a new pick is refused and only the native selection
				// is removed.
				buff.Selected = false;
				return;
			}

			if (value)
			{
				//選択されたアイテムのカウント
				if (!CheckBoxes)
				{
					CountUp(buff.Index);
				}
			}
			else if (!CheckBoxes)
			{
				//選択されたアイテムのカウント
				CountDown(buff.Index);
			}

			buff.Checked = value;

			if (value)
			{
				SetBackColor(buff.Index, BaseForm.ActiveCaption);
				SetForeColor(buff.Index, SystemColors.Window);
			}
			else
			{
				SetBackColorRecover(buff.Index);
			}

			// Clearing the native selection leaves only the custom highlight visible, so tapping
			// the same row counts as a new change.
			buff.Selected = false;
		}

		/// <summary>選択カウント加算</summary>
		/// <param name="index">加算するIndex</param>
		private void CountUp(int index)
		{
			// Increments the count and fills the first free slot. If there is none, it appends
			// while the list is shorter than MaxSelect. Example: slots [4, -1, 7] and a pick of
			// row 9 give [4, 9, 7].
			m_Count++;

			//リスト番号登録
			for (int i = 0; i < m_ListSelectedIndex.Count; i++)
			{
				if (m_ListSelectedIndex[i] == -1)
				{
					m_ListSelectedIndex[i] = index;
					return;
				}
			}

			if (m_ListSelectedIndex.Count < m_MaxSelect)
			{
				m_ListSelectedIndex.Add(index);
			}
		}

		/// <summary>選択カウント減算</summary>
		/// <param name="index">減算するIndex</param>
		private void CountDown(int index)
		{
			// Decrements the count and frees the first slot holding index. The count still drops
			// when no slot matches.
			m_Count--;
			for (int i = 0; i < m_ListSelectedIndex.Count; i++)
			{
				if (m_ListSelectedIndex[i] == index)
				{
					m_ListSelectedIndex[i] = -1;
					return;
				}
			}
		}

		/// <summary>取り消し項目選択のセット</summary>
		/// <param name="index"></param>
		private void SelectBlank(int index)
		{
			// Sets the slot to -1 if it exists, otherwise appends -1. Appending lands at position
			// index only when the list is exactly index entries long.
			if (m_ListSelectedIndex.Count > index)
			{
				m_ListSelectedIndex[index] = -1;
			}
			else
			{
				m_ListSelectedIndex.Add(-1);
			}
		}

		/// <summary>DB登録されてないデータの選択済み状態のセット</summary>
		/// <param name="index">インデックス</param>
		/// <param name="id">id</param>
		private void SelectNotSaveDBData(int index, int id)
		{
			if (m_ListSelectedIndex.Count > index)
			{
				// Stores the negative CoordID itself, not a row index; SearchSeledtedListID later
				// replaces it with the index of the matching row.
				m_ListSelectedIndex[index] = id;
			}
			else
			{
				m_ListSelectedIndex.Add(id);
			}

		}

		private void SearchSeledtedListID()
		{
			for (int i = 0; i < m_ListSelectedCoordID.Count; i++)
			{
				//取り消し項目以外の時
				if (m_ListSelectedCoordID[i] != 0)
				{
					SearchSeledtedListID(i, m_ListSelectedCoordID[i]);
				}
			}
		}

		private void SearchSeledtedListID(int index, int id)
		{
			for (int i = 0; i < m_SurveyCoordinate.Count; i++)
			{	//ＩＤが同一の場合
				// The first row with that CoordID goes into slot index. This includes rows that
				// SetSelectedCoord appended for negative IDs.
				if (m_SurveyCoordinate[i].CoordID == id)
				{	//リストを選択する
					SelectList(index, i);
					return;
				}
			}
		}

		private void SelectList(int index, int listIndex)
		{
			// Slots at or beyond MaxSelect are ignored. The row is checked and coloured only if it
			// exists, but the slot is filled and counted either way.
			if (m_MaxSelect > index)
			{
				if (Items.Count > listIndex)
				{
					Items[listIndex].Checked = true;
					SetBackColor(listIndex, BaseForm.ActiveCaption);
					SetForeColor(listIndex, SystemColors.Window);
				}
				if (m_ListSelectedIndex.Count > index)
				{
					m_ListSelectedIndex[index] = listIndex;
				}
				else
				{
					m_ListSelectedIndex.Add(listIndex);
				}
				m_Count++;
			}
		}


		///<summary>選択済み項目の色付け</summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private bool ListViewSeledtedItemEx()
		{
			ListViewItem foc = new ListViewItem();
			// If reading FocusedItem throws, foc keeps the unattached placeholder, which is not
			// selected, so the method returns false below.
			try
			{
				foc = FocusedItem;
			}
			catch
			{
			}

			if (foc == null)
			{
				return false;
			}

			if (!foc.Selected)
			{
				return false;
			}

			// The previous pick in slot 0 gets its stripe colours back before the new row is
			// picked.
			int index = GetSelectedIndexEx();

			//既に選択済み項目が存在していた場合、のノーマル色に戻す。
			if (index >= 0)
			{
				SetBackColorRecover(index);
			}

			//リスト選択
			if (m_MaxSelect == 1)
			{	//フォーカスされているなら選択済みへ
				if (foc.Selected)
				{
					SelectListEx(foc.Index);
				}
			}

			//シート入力滞留解除
			foc.Selected = false;
			return true;
		}

		/// <summary>選択中インデックス番号の取得(１項目の場合)</summary>
		private int GetSelectedIndexEx()
		{
			// Returns slot 0, or -1 when no slots exist.
			if (m_ListSelectedIndex.Count == 0)
			{
				return -1;
			}
			return m_ListSelectedIndex[0];
		}

		private void SelectListEx(int index)
		{
			// The first pick appends slot 0. Later picks restore the old row's colours first;
			// SetBackColorRecover ignores -1. The new row always gets the highlight colours.
			if (m_ListSelectedIndex.Count == 0)
			{
				m_ListSelectedIndex.Add(index);
			}
			else
			{
				SetBackColorRecover(m_ListSelectedIndex[0]);
				m_ListSelectedIndex[0] = index;
			}
			SetBackColor(index, BaseForm.ActiveCaption);
			SetForeColor(index, SystemColors.Window);
		}
		#endregion
		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Disposes the components container only on explicit disposal, not from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListView));
			this.SuspendLayout();
			this.FullRowSelect = true;
			resources.ApplyResources(this, "$this");
			this.View = System.Windows.Forms.View.Details;
			this.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
