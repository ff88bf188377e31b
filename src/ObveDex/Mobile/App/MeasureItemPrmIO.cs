/*
 * Stores per-page lists of measurement display items, four entries per page, and a visible flag
 * for each page, in the registry through RegistryMgr. Read loads pages 0–3 from the Measure keys.
 * In TSMode it also appends pages 0–3 from the TSMode keys, so MeasureItems then holds eight
 * pages. Write splits the list back the same way, which is why Read must run first to set the mode
 * Write uses. On read, each item entry falls back to a built-in default; on write, an item equal
 * to that default is passed as null. Items are stored as integer codes mapped by ItemsTypeToInt
 * and IntToItemsType.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using static ObveDex.Mobile.App.MeasureDataTool;

namespace ObveDex.Mobile.App
{
	public class MeasureItemPrmIO
	{
		/// <summary>
		/// Holds one MeasureItemPrm per page, in page order; after Read in TSMode, indexes 4–7 are
		/// TSMode pages 0–3.
		/// </summary>
		public List<MeasureItemPrm> MeasureItems
		{
			get
			{
				return m_ListMeasureItems;
			}
			private set
			{
				m_ListMeasureItems = value;
			}
		}

		//	監視項目リストの列挙型
		public enum ModeType
		{
			Normal,
			TSMode,
			Stakeout
		}

		/// <summary>補助観測表示項目の読み込みを行う</summary>
		/// <param name="typeVisible">表示モード</param>
		public bool Read(ModeType typeVisible)
		{
			// Remembered so Write knows whether to split the list into Normal and TSMode halves
			// and which visible-flag suffix to use.
			m_TypeVisible = typeVisible;
			// Item keys always come from the Measure branch here; typeVisible only picks the
			// visible entry name, so Stakeout and Normal share items but keep separate flags.
			List<MeasureItemPrm> items = ReadPrmMain(TotalItems, ModeType.Normal, typeVisible);
			if (items != null)
			{
				MeasureItems = items;
				if (typeVisible == ModeType.TSMode)
				{
					// The TSMode pages are appended after the four Normal pages; if this read
					// yields nothing, the Normal pages alone are kept and the method still returns
					// true.
					items = ReadPrmMain(TotalItems, ModeType.TSMode, ModeType.TSMode);
					if (items != null)
					{
						MeasureItems.AddRange(items);
						return true;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>ファイルに書込み</summary>
		public bool Write()
		{
			switch (m_TypeVisible)
			{
				case ModeType.Normal:
				case ModeType.Stakeout:
					return WritePrm(TotalItems, ModeType.Normal, m_TypeVisible, MeasureItems);
				case ModeType.TSMode:
					// Example: with eight pages, the first call takes indexes 0–3 for the Measure
					// keys and the second takes 4–7 for the TSMode keys; if the list holds only
					// four pages, the second call finds no index in range, returns null and Write
					// returns false.
					List<MeasureItemPrm> lists = GetMeasureItemPrmList(0, TotalItems, MeasureItems);
					if (lists != null)
					{
						if (WritePrm(TotalItems, ModeType.Normal, ModeType.TSMode, lists))
						{
							lists = GetMeasureItemPrmList(TotalItems, TotalItems, MeasureItems);
							if (lists != null)
							{
								return WritePrm(TotalItems, ModeType.TSMode, ModeType.TSMode, lists);
							}
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Copies totalNum entries starting at startIndex; the Count check compares against
		/// totalNum only, so indexes past the end are skipped one by one and the result is null
		/// when none are in range.
		/// </summary>
		private static List<MeasureItemPrm> GetMeasureItemPrmList(int startIndex, int totalNum, List<MeasureItemPrm> measureItems)
		{
			List<MeasureItemPrm> lists = null;
			if (measureItems != null && measureItems.Count >= totalNum)
			{
				for (int i = 0; i < totalNum; i++)
				{
					MeasureItemPrm item = GetMeasureItemPrm(measureItems, i + startIndex);
					if (item != null)
					{
						if (lists == null) lists = new List<MeasureItemPrm>();
						lists.Add(item);
					}
				}
			}
			return lists;
		}

		/// <summary>
		/// Returns null for an out-of-range index instead of throwing, which callers treat as a
		/// missing page.
		/// </summary>
		private static MeasureItemPrm GetMeasureItemPrm(List<MeasureItemPrm> list, int index)
		{
			if (list != null && 0 <= index && index < list.Count)
			{
				return list[index];
			}
			return null;
		}

		//	デフォルトの補助観測表示項目を設定する
		public bool SetDefaultPrm()
		{
			// Writes the defaults to the registry only; MeasureItems keeps whatever was loaded
			// until Read is called again.
			return SetDefaultPrm(TotalItems, ModeType.Normal);
		}

		//	デフォルトの補助観測表示項目を設定する
		public bool SetDefaultPrmTSMode()
		{
			// The && stops after the first call if it fails, leaving the TSMode keys untouched.
			return SetDefaultPrm(TotalItems, ModeType.Normal) &&
				 SetDefaultPrm(TotalItems, ModeType.TSMode);
		}

		/// <summary>プライマリ画面の補助観測を読み込む</summary>
		/// <param name="page">読み込むページ</param>
		public static MeasureItemPrm ReadPrm(int page, ModeType typeVisible)
		{
			// Pages 0–3 map to the Measure keys; in TSMode, pages 4–7 map to TSMode pages 0–3,
			// e.g. page 5 reads TSMode page 1. Any other page, and any page past 3 in Normal or
			// Stakeout, gives null.
			if (0 <= page && page < TotalItems)
			{
				return ReadPrmSingle(page, ModeType.Normal, typeVisible);
			}
			else
			{
				switch (typeVisible)
				{
					case ModeType.Normal:
					case ModeType.Stakeout:
						break;
					case ModeType.TSMode:
						return ReadPrmSingle(page - TotalItems, ModeType.TSMode, typeVisible);
				}
			}
			return null;
		}

		/// <summary>
		/// The type argument selects the keys and defaults for both the items and the visible flag.
		/// </summary>
		private static MeasureItemPrm ReadPrmSingle(int page, ModeType type, ModeType typeVisible)
		{
			List<MeasureViewItemsType> listItem = new List<MeasureViewItemsType>();
			// Reads only the requested page, so the flat list holds four entries and slice 0 is
			// that page.
			if (ReadItems(page, page + 1, type, ref listItem))
			{
				List<MeasureViewItemsType> listItemPage = GetItemPage(listItem, 0);
				if (listItemPage != null)
				{
					return new MeasureItemPrm
					{
						ListItem = listItemPage,
						Visible = GetRegVisible(page, type, typeVisible)
					};
				}
			}
			return null;
		}

		/// <summary>
		/// Reads all pages into one flat list, four entries per page, then cuts it into pages with
		/// GetItemPage; each page's visible flag is read from that page's key.
		/// </summary>
		private static List<MeasureItemPrm> ReadPrmMain(int totalPage, ModeType type, ModeType typeVisible)
		{
			List<MeasureItemPrm> lists = null;
			List<MeasureViewItemsType> listItem = new List<MeasureViewItemsType>();
			if (ReadItems(0, totalPage, type, ref listItem))
			{
				for (int page = 0; page < totalPage; page++)
				{
					List<MeasureViewItemsType> list1 = GetItemPage(listItem, page);
					if (list1 != null)
					{
						MeasureItemPrm prm = new MeasureItemPrm();
						prm.ListItem = list1;
						prm.Visible = GetRegVisible(page, type, typeVisible);
						if (lists == null) lists = new List<MeasureItemPrm>();
						lists.Add(prm);
					}
				}
			}
			return lists;
		}

		/// <summary>
		/// Appends to listItem and always returns true; a missing entry yields the default item's
		/// code, and a None default is read as -1, which converts back to None.
		/// </summary>
		private static bool ReadItems(int startPage, int totalPage, ModeType type, ref List<MeasureViewItemsType> listItem)
		{
			for (int page = startPage; page < totalPage; page++)
			{
				string regKey = GetRegKey(page, type);
				for (int index = 0; index < TotalItems; index++)
				{
					string regEnt = GetRegEnt(index);
					int nInit = ItemsTypeToInt(GetDefaultValue(page, index, type));
					int n = (int)RegistryMgr.GetValue(regKey, regEnt, nInit);
					MeasureViewItemsType item = IntToItemsType(n);
					if (listItem == null) listItem = new List<MeasureViewItemsType>();
					listItem.Add(item);
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the same flat layout as ReadItems from the built-in defaults, without reading the
		/// registry.
		/// </summary>
		private static bool ReadItemsDefault(int totalPage, ModeType type, ref List<MeasureViewItemsType> listItem)
		{
			for (int page = 0; page < totalPage; page++)
			{
				for (int index = 0; index < TotalItems; index++)
				{
					MeasureViewItemsType item = GetDefaultValue(page, index, type);
					if (listItem == null) listItem = new List<MeasureViewItemsType>();
					listItem.Add(item);
				}
			}
			return true;
		}

		private static string GetRegKey(int page, ModeType type)
		{
			// Example: Normal page 2 gives Settings\Measure\Settings\Measure02; the page is
			// zero-padded to two digits.
			string regKey = "Settings\\Measure\\Settings\\";
			regKey += GetRegKeyDiff(type);
			regKey += page.ToString("00");
			return regKey;
		}

		private static string GetRegKeyDiff(ModeType type)
		{
			switch (type)
			{
				case ModeType.Normal:
					return "Measure";
				case ModeType.TSMode:
					return "TSMode";
				case ModeType.Stakeout:
					return "Stakeout";
			}
			// A value outside the three named ones falls back to the Measure branch.
			return "Measure";
		}

		private static string GetRegEnt(int index)
		{
			// Entries are named Item0 to Item3 within each page key.
			return string.Format("Item{0}", index);
		}

		private static bool GetItem(List<MeasureViewItemsType> list, int index, out MeasureViewItemsType data)
		{
			if (list != null && 0 <= index && index < list.Count)
			{
				data = list[index];
				return true;
			}
			else
			{
				data = MeasureViewItemsType.None;
				return false;
			}
		}

		/// <summary>
		/// Stakeout has no table of its own and uses the Normal defaults.
		/// </summary>
		private static MeasureViewItemsType GetDefaultValue(int page, int index, ModeType type)
		{
			switch (type)
			{
				case ModeType.Normal:
					return GetDefaultValue_Norma(page, index);
				case ModeType.TSMode:
					return GetDefaultValue_TSMode(page, index);
			}
			return GetDefaultValue_Norma(page, index);
		}

		/// <summary>
		/// Pages beyond 3 default to None at every index.
		/// </summary>
		private static MeasureViewItemsType GetDefaultValue_Norma(int page, int index)
		{
			MeasureViewItemsType value = MeasureViewItemsType.None;
			switch (page)
			{
				case 0:
					value = GetDefaultItem0(index);
					break;

				case 1:
					value = GetDefaultItem1(index);
					break;

				case 2:
					value = GetDefaultItem2(index);
					break;

				case 3:
					value = GetDefaultItem3(index);
					break;
			}
			return value;
		}

		/// <summary>
		/// Pages 0 and 2 share one default table, and pages 1 and 3 share the other.
		/// </summary>
		private static MeasureViewItemsType GetDefaultValue_TSMode(int page, int index)
		{
			MeasureViewItemsType value = MeasureViewItemsType.None;
			switch (page)
			{
				case 0:
				case 2:
					value = GetDefaultItemTSMode0(index);
					break;

				case 1:
				case 3:
					value = GetDefaultItemTSMode1(index);
					break;
			}
			return value;
		}

		/// <summary>
		/// Index 3 and any larger index default to None here and in the other default tables, so
		/// each page has three preset items and one empty slot.
		/// </summary>
		private static MeasureViewItemsType GetDefaultItem0(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.VA;
				case 1:
					return MeasureViewItemsType.HA;
				case 2:
					return MeasureViewItemsType.HD;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		private static MeasureViewItemsType GetDefaultItem1(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.HD;
				case 1:
					return MeasureViewItemsType.VD;
				case 2:
					return MeasureViewItemsType.SD;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		private static MeasureViewItemsType GetDefaultItem2(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.HL;
				case 1:
					return MeasureViewItemsType.VP;
				case 2:
					return MeasureViewItemsType.HD;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		private static MeasureViewItemsType GetDefaultItem3(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.X;
				case 1:
					return MeasureViewItemsType.Y;
				case 2:
					return MeasureViewItemsType.Z;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		private static MeasureViewItemsType GetDefaultItemTSMode0(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.rSD;
				case 1:
					return MeasureViewItemsType.rVD;
				case 2:
					return MeasureViewItemsType.rHD;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		private static MeasureViewItemsType GetDefaultItemTSMode1(int index)
		{
			switch (index)
			{
				case 0:
					return MeasureViewItemsType.rHA;
				case 1:
					return MeasureViewItemsType.rVP;
				case 2:
					return MeasureViewItemsType.rGD;
				case 3:
				default:
					return MeasureViewItemsType.None;
			}
		}

		/// <summary>
		/// Page p covers flat indexes p*4 to p*4+3, e.g. page 2 is 8–11. Indexes past the end are
		/// skipped, so a partial page comes back short and a page wholly past the end is null.
		/// </summary>
		private static List<MeasureViewItemsType> GetItemPage(List<MeasureViewItemsType> listItem, int page)
		{
			List<MeasureViewItemsType> list1 = null;
			for (int x = 0; x < TotalItems; x++)
			{
				int index1 = page * TotalItems + x;
				MeasureViewItemsType data;
				if (GetItem(listItem, index1, out data))
				{
					if (list1 == null) list1 = new List<MeasureViewItemsType>();
					list1.Add(data);
				}
			}
			return list1;
		}

		/// <summary>
		/// A missing entry defaults to 1, so a page is visible unless a value other than 1 is
		/// stored. The flag sits under the page key for type but its name carries the typeVisible
		/// suffix, e.g. VisibleStakeout.
		/// </summary>
		private static bool GetRegVisible(int page, ModeType type, ModeType typeVisible)
		{
			string regKey = GetRegKey(page, type);
			{
				string regVisible = "Visible";
				regVisible += GetRegKeyDiff(typeVisible);
				int visible = (int)RegistryMgr.GetValue(regKey, regVisible, 1);
				if (visible != 1)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Visible is passed as null and hidden as 0, the value GetRegVisible reads as hidden.
		/// </summary>
		private static void SetRegVisible(int page, bool visible, ModeType type, ModeType typeVisible)
		{
			int n = (visible) ? 1 : 0;
			string regKey = GetRegKey(page, type);
			{
				string regVisible = "Visible";
				regVisible += GetRegKeyDiff(typeVisible);
				if (visible)
				{
					RegistryMgr.SetValue(regKey, regVisible, null);
				}
				else
				{
					RegistryMgr.SetValue(regKey, regVisible, n);
				}
			}
		}

		/// <summary>
		/// WriteMain places flat entries by position, so the list is expected to hold every page
		/// with exactly four items for each item to land under its own page key.
		/// </summary>
		public static bool WritePrm(int totalPage, ModeType type, ModeType typeVisible, List<MeasureItemPrm> list)
		{
			if (list != null)
			{
				List<MeasureViewItemsType> listItem = new List<MeasureViewItemsType>();
				for (int page = 0; page < totalPage; page++)
				{
					// A page past the end of a shorter list counts as a null entry.
					MeasureItemPrm item = GetMeasureItemPrm(list, page);
					if (item != null)
					{
						listItem.AddRange(item.ListItem);
						SetRegVisible(page, item.Visible, type, typeVisible);
					}
				}
				return WriteMain(totalPage, type, listItem);
			}
			return false;
		}

		/// <summary>
		/// index runs over the flat list across pages and advances even when no entry exists there,
		/// so positions stay aligned with page*4+slot; slots past the end of the list are left
		/// unwritten.
		/// </summary>
		private static bool WriteMain(int totalPage, ModeType type, List<MeasureViewItemsType> listItem)
		{
			if (listItem != null)
			{
				int index = 0;
				for (int page = 0; page < totalPage; page++)
				{
					string regKey = GetRegKey(page, type);
					for (int x = 0; x < TotalItems; x++)
					{
						string regEnt = GetRegEnt(x);
						MeasureViewItemsType data;
						if (GetItem(listItem, index, out data))
						{
							MeasureViewItemsType initData = GetDefaultValue(page, x, type);
							// An item equal to its default is passed as null and any other item as
							// its code, e.g. HD on Normal page 0 goes as null in slot 2 but as 2
							// in slot 0.
							if (data == initData)
							{
								RegistryMgr.SetValue(regKey, regEnt, null);
							}
							else
							{
								int value = ItemsTypeToInt(data);
								RegistryMgr.SetValue(regKey, regEnt, value);
							}
						}
						index++;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds default pages, all visible, and writes them with type as both the item branch and
		/// the flag suffix, so Normal defaults reset the VisibleMeasure flags but not
		/// VisibleStakeout.
		/// </summary>
		public static bool SetDefaultPrm(int totalPage, ModeType type)
		{
			List<MeasureItemPrm> lists = null;
			List<MeasureViewItemsType> listItem = new List<MeasureViewItemsType>();
			if (ReadItemsDefault(totalPage, type, ref listItem))
			{
				for (int page = 0; page < totalPage; page++)
				{
					List<MeasureViewItemsType> list2 = GetItemPage(listItem, page);
					if (list2 != null)
					{
						MeasureItemPrm prm = new MeasureItemPrm();
						prm.ListItem = list2;
						prm.Visible = true;
						if (lists == null) lists = new List<MeasureItemPrm>();
						lists.Add(prm);
					}
				}
			}
			return WritePrm(totalPage, type, type, lists);
		}

		/// <summary>
		/// Codes 0–10 and 50–55 are the stored values and IntToItemsType is the exact inverse for
		/// them, e.g. rSD is 50; None or any unlisted type becomes -1.
		/// </summary>
		public static int ItemsTypeToInt(MeasureViewItemsType input)
		{
			switch (input)
			{
				case MeasureViewItemsType.VA:
					return 0;
				case MeasureViewItemsType.HA:
					return 1;
				case MeasureViewItemsType.HD:
					return 2;
				case MeasureViewItemsType.VD:
					return 3;
				case MeasureViewItemsType.SD:
					return 4;
				case MeasureViewItemsType.HL:
					return 5;
				case MeasureViewItemsType.VP:
					return 6;
				case MeasureViewItemsType.X:
					return 7;
				case MeasureViewItemsType.Y:
					return 8;
				case MeasureViewItemsType.Z:
					return 9;
				case MeasureViewItemsType.AZ:
					return 10;
				case MeasureViewItemsType.rSD:
					return 50;
				case MeasureViewItemsType.rHA:
					return 51;
				case MeasureViewItemsType.rHD:
					return 52;
				case MeasureViewItemsType.rVD:
					return 53;
				case MeasureViewItemsType.rVP:
					return 54;
				case MeasureViewItemsType.rGD:
					return 55;
				case MeasureViewItemsType.None:
				default:
					return -1;
			}
		}

		/// <summary>
		/// Any code not listed, including -1, reads back as None.
		/// </summary>
		public static MeasureViewItemsType IntToItemsType(int input)
		{
			switch (input)
			{
				case 0:
					return MeasureViewItemsType.VA;
				case 1:
					return MeasureViewItemsType.HA;
				case 2:
					return MeasureViewItemsType.HD;
				case 3:
					return MeasureViewItemsType.VD;
				case 4:
					return MeasureViewItemsType.SD;
				case 5:
					return MeasureViewItemsType.HL;
				case 6:
					return MeasureViewItemsType.VP;
				case 7:
					return MeasureViewItemsType.X;
				case 8:
					return MeasureViewItemsType.Y;
				case 9:
					return MeasureViewItemsType.Z;
				case 10:
					return MeasureViewItemsType.AZ;
				case 50:
					return MeasureViewItemsType.rSD;
				case 51:
					return MeasureViewItemsType.rHA;
				case 52:
					return MeasureViewItemsType.rHD;
				case 53:
					return MeasureViewItemsType.rVD;
				case 54:
					return MeasureViewItemsType.rVP;
				case 55:
					return MeasureViewItemsType.rGD;
				default:
					return MeasureViewItemsType.None;
			}
		}

		/// <summary>表示項目数</summary>
		private const int TotalItems = 4;

		/// <summary>モニター画面属性リスト</summary>
		private List<MeasureItemPrm> m_ListMeasureItems = new List<MeasureItemPrm>();

		/// <summary>
		/// Set by Read and used by Write; stays Normal, the enum's first value, until Read runs.
		/// </summary>
		private ModeType m_TypeVisible;

		#region MonitorItemPrm

		/// <summary>モニター画面属性</summary>
		public class MeasureItemPrm
		{
			public List<MeasureViewItemsType> ListItem
			{
				set
				{
					m_ListItem = value;
				}
				get
				{
					return m_ListItem;
				}
			}

			/// <summary>モニター画面属性</summary>
			public bool Visible { get; set; }

			/// <summary>
			/// Starts empty; the read and default paths replace it with a page slice from
			/// GetItemPage.
			/// </summary>
			private List<MeasureViewItemsType> m_ListItem = new List<MeasureViewItemsType>();
		}

		#endregion MonitorItemPrm
	}
}
