/*
 * Provides a base form for choosing, for each display page, which three measurement values are
 * shown and whether that page is visible. On load it reads a MeasureItemPrmIO, fills the page
 * selector with the labels DSP1 to DSPn, and maps each selector index to an Msr_Page whose integer
 * value is also the index into the MeasureItems list. Changing the page refills the three item
 * combo boxes and selects the stored values. Changing an item or the visible check box writes back
 * into the same in-memory entry. Two flags stop write-back while the combos are being refilled,
 * and cancel a page switch when two item combos hold the same text. Derived forms can override the
 * loading, list-filling and text-conversion hooks, and read the result through
 * GetMeasureItemVisibleInfo.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// AddPageNum has to be set before OnPageLoad runs, because the page count and both index
    /// conversions read it at load time and never recompute it afterwards.
    /// </summary>
    internal class BaseMeasureItemSetForm : BaseFormNextPrev
    {
        /// <summary>
        /// When true, the selector gets a fourth base page (DSP4, mapped to Page3) for the
        /// coordinate labels; when false, Page3 cannot be selected.
        /// </summary>
        private bool m_IsVisibleCoordinatePage;
        /// <summary>
        /// Number of added pages. They are listed first in the page selector, ahead of the base
        /// pages.
        /// </summary>
        private int m_AddPageNum;
        /// <summary>
        /// Set just before the page selector is reverted after failed validation, so that the
        /// re-entrant SelectedIndexChanged skips validation once and then clears the flag.
        /// </summary>
        private bool m_BlockPageSelectedIndexFlag;
        /// <summary>
        /// True while a page switch refills and reselects the item combos, so their
        /// SelectedIndexChanged events do not write half-built selections back into the parameter
        /// entry.
        /// </summary>
        private bool m_BlockFlag;
        private IContainer components = null;
        protected ComboBoxString comboBox_Item0;
        protected ComboBoxString comboBox_Item1;
        protected ComboBoxString comboBox_Item2;
        protected ComboBoxString comboBox_Page;
        private Label label_Page;
        private Label label_Item0;
        private Label label_Item1;
        private Label label_Item2;
        protected CheckBox checkBox_Visible;
        protected BaseGroupBox groupBox;
        private Label label_Message;

        private void comboBox_Page_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxPage_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// All three item combo boxes share this handler; which box fired does not matter, because
        /// the handler writes back all three.
        /// </summary>
        private void comboBox_Item_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxItem_SelectedIndexChanged(sender, e);
        }

        private void checkBox_Visible_CheckStateChanged(object sender, EventArgs e)
        {
            this.Event_CheckBoxVisible_CheckStateChanged(sender, e);
        }

        /// <summary>
        /// Msr_Page value to preselect on load. With the default of -1 and AddPageNum 0 the
        /// conversion gives -1, which fails the range check in OnPageLoad, so no page is
        /// preselected.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// The single parameter set this form edits. It is filled by OnInitDialog, and the event
        /// handlers change its entries in place.
        /// </summary>
        private MeasureItemPrmIO m_Prm = new MeasureItemPrmIO();

        public BaseMeasureItemSetForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only stores the values; they take effect in OnPageLoad.
        /// </summary>
        public BaseMeasureItemSetForm(int index, bool isVisibleCoordinatePage)
        {
            this.InitializeComponent();
            this.m_Index = index;
            this.m_IsVisibleCoordinatePage = isVisibleCoordinatePage;
        }

        public int AddPageNum
        {
            get
            {
                return this.m_AddPageNum;
            }
            set
            {
                this.m_AddPageNum = value;
            }
        }

        /// <summary>
        /// Exposes the parameter instance itself, so any changes a derived form makes go straight
        /// into the entries this form edits.
        /// </summary>
        protected MeasureItemPrmIO MsrItemPrm
        {
            get
            {
                return this.m_Prm;
            }
        }

        /// <summary>
        /// Converts the selector index to a page. Indices below AddPageNum are the added pages
        /// starting at AddPage0; the rest are the base pages shifted down. With AddPageNum 2, index
        /// 0 gives AddPage0 (4), index 1 gives AddPage1 (5), and index 3 gives 3 - 2 = Page1. When
        /// nothing is selected the index is -1: with AddPageNum 0 this gives the value -1, and with
        /// AddPageNum 2 it gives 3 (Page3).
        /// </summary>
        protected Msr_Page MsrPage
        {
            get
            {
                int pageIndex = this.comboBox_Page.SelectedIndex;
                int temp = pageIndex - this.AddPageNum;
                if (temp < 0)
                {
                    return (Msr_Page)((temp + this.AddPageNum) + (int)Msr_Page.AddPage0);
                }
                else
                {
                    return (Msr_Page)temp;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call. A box's position (0, 1, 2) is the slot index it reads
        /// from and writes to in an entry's ListItem.
        /// </summary>
        protected List<ComboBoxString> ListComboBox
        {
            get
            {
                List<ComboBoxString> list = new List<ComboBoxString>();
                list.Add(this.comboBox_Item0);
                list.Add(this.comboBox_Item1);
                list.Add(this.comboBox_Item2);
                return list;
            }
        }

        /// <summary>
        /// Three base pages, or four when the coordinate page is shown, plus the added pages. For
        /// example, with the coordinate page and AddPageNum 2 the selector lists DSP1 to DSP6.
        /// </summary>
        private int TotalDspPage
        {
            get
            {
                int totalDspPage = this.m_IsVisibleCoordinatePage ? 4 : 3;
                return (totalDspPage + this.AddPageNum);
            }
        }

        /// <summary>
        /// True only for the four base pages; any added page gives false.
        /// </summary>
        protected bool IsBaseModule
        {
            get
            {
                switch (this.MsrPage)
                {
                    case Msr_Page.Page0:
                    case Msr_Page.Page1:
                    case Msr_Page.Page2:
                    case Msr_Page.Page3:
                        return true;
                }
                return false;
            }
        }

        public bool GetMeasureItemVisibleInfo(ref List<MeasureDataTool> listDspData)
        {
            return GetMeasureItemVisibleInfo(this.MsrItemPrm, ref listDspData);
        }

        /// <summary>
        /// Pairs the parameter entries with listDspData by index, and ignores entries beyond
        /// listDspData's count. For each pair it copies Visible and the view-item types. The title
        /// is reset to its default only when that copy succeeded, which needs a non-null ListItem
        /// and a non-null MeasureViewItem array. The method returns true whenever all three inputs
        /// are non-null, even if no entry was paired.
        /// </summary>
        private static bool GetMeasureItemVisibleInfo(MeasureItemPrmIO msrItemPrm, ref List<MeasureDataTool> listDspData)
        {
            if (msrItemPrm != null && msrItemPrm.MeasureItems != null && listDspData != null)
            {
                for (int loop = 0; loop < msrItemPrm.MeasureItems.Count; loop++)
                {
                    MeasureItemPrmIO.MeasureItemPrm tempPrm = msrItemPrm.MeasureItems[loop];
                    if (0 <= loop && loop < listDspData.Count)
                    {
                        listDspData[loop].Visible = tempPrm.Visible;
                        MeasureDataTool.MeasureViewItemsType[] tempMeasureViewItem = listDspData[loop].MeasureViewItem;
                        if (CopyMeasureViewItem(tempPrm.ListItem, ref tempMeasureViewItem))
                        {
                            listDspData[loop].SetDefaultTitleString();
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies element by element into the existing array and never resizes it. Input items past
        /// the array length are dropped, and array slots past the input count keep their old
        /// values. For example, 3 inputs into a 2-slot array write slots 0 and 1 only.
        /// </summary>
        private static bool CopyMeasureViewItem(List<MeasureDataTool.MeasureViewItemsType> listInput, ref MeasureDataTool.MeasureViewItemsType[] list)
        {
            if (listInput != null && list != null)
            {
                for (int i = 0; i < listInput.Count; i++)
                {
                    MeasureDataTool.MeasureViewItemsType tempMeasureViewItem = listInput[i];
                    if (0 <= i && i < list.Length)
                    {
                        list[i] = tempMeasureViewItem;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The order matters: parameters are read first, then the selector is filled, then the
        /// selection is set. Setting the selection raises SelectedIndexChanged, which reads
        /// MsrItemPrm to load that page.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                this.OnInitDialog();
                SetComboBoxPages(this.TotalDspPage, ref this.comboBox_Page);
                // Inverse of MsrPage. With AddPageNum 2, Page1 (1) becomes combo index 3 and
                // AddPage1 (5) becomes combo index 1.
                int tempIndex = ConvertMsrPageToComboIndex(this.m_Index, this.AddPageNum);
                if (0 <= tempIndex && tempIndex < this.comboBox_Page.Items.Count)
                {
                    this.comboBox_Page.SelectedIndex = tempIndex;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Labels are 1-based, so totalDspPage 4 gives DSP1, DSP2, DSP3, DSP4. Clearing first means
        /// repeated calls do not stack items.
        /// </summary>
        private static bool SetComboBoxPages(int totalDspPage, ref ComboBoxString output)
        {
            if (output != null)
            {
                output.Items.Clear();
                for (int dspPage = 0; dspPage < totalDspPage; dspPage++)
                {
                    string tempItem = string.Format("DSP{0}", dspPage + 1);
                    output.Items.Add(tempItem);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With no added pages the page value already equals the combo index. Otherwise base pages
        /// (below AddPage0) are moved past the added pages, and added pages are moved down to start
        /// at 0.
        /// </summary>
        private static int ConvertMsrPageToComboIndex(int index, int addPageNum)
        {
            if (addPageNum == 0)
            {
                return index;
            }
            else
            {
                int temp = index - (int)Msr_Page.AddPage0;
                if (temp < 0)
                {
                    return (index + addPageNum);
                }
                else
                {
                    return temp;
                }
            }
        }

        /// <summary>
        /// Virtual hook called from OnPageLoad before the page selector is filled, so an override
        /// can change the parameters before the first page is shown. A failed read is shown to the
        /// user and does not stop loading.
        /// </summary>
        protected virtual void OnInitDialog()
        {
            try
            {
                this.MsrItemPrm.Read(MeasureItemPrmIO.ModeType.Normal);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Virtual hook that decides which choices the item combos offer for the current page. The
        /// base version fills only the four base pages.
        /// </summary>
        protected virtual void OnSetComboBoxItems()
        {
            try
            {
                List<ComboBoxString> listCombo = this.ListComboBox;
                SetComboBoxItems(this.MsrPage, ref listCombo);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Clears ReadOnly on all three boxes first, so the previous page's state does not carry
        /// over. Page0 offers VA/HA in the first two boxes and five values in the third. Page1 and
        /// Page2 offer seven values in every box. Page3 offers the three coordinate labels. On
        /// added pages the lists are left as they were. Fewer than three boxes returns false and
        /// changes nothing.
        /// </summary>
        private static bool SetComboBoxItems(Msr_Page page, ref List<ComboBoxString> listCombo)
        {
            if (listCombo != null && listCombo.Count >= 3)
            {
                ComboBoxString combobox0 = listCombo[0];
                ComboBoxString combobox1 = listCombo[1];
                ComboBoxString combobox2 = listCombo[2];

                SetComboBoxReadOnly(ref listCombo, false);
                Msr_Page temp = page;
                switch (temp)
                {
                    case Msr_Page.Page0:
                        SetComboBoxItemsRaw(ref combobox0);
                        SetComboBoxItemsRaw(ref combobox1);
                        SetComboBoxItemsNormal(ref combobox2);
                        break;

                    case Msr_Page.Page1:
                    case Msr_Page.Page2:
                        SetComboBoxItemsAll(ref combobox0);
                        SetComboBoxItemsAll(ref combobox1);
                        SetComboBoxItemsAll(ref combobox2);
                        break;

                    case Msr_Page.Page3:
                        SetComboBoxCoord(ref combobox0);
                        SetComboBoxCoord(ref combobox1);
                        SetComboBoxCoord(ref combobox2);
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two choices: vertical-angle and horizontal-angle texts.
        /// </summary>
        private static bool SetComboBoxItemsRaw(ref ComboBoxString comboBox)
        {
            List<string> list = new List<string>();

            list.Add(Resources.Items_VA);
            list.Add(Resources.Items_HA);
            return SetComboBoxItem(list, ref comboBox);
        }

        /// <summary>
        /// Adds the HD, VD and SD texts to the two angle choices, making five.
        /// </summary>
        private static bool SetComboBoxItemsNormal(ref ComboBoxString comboBox)
        {
            List<string> list = new List<string>();

            list.Add(Resources.Items_VA);
            list.Add(Resources.Items_HA);
            list.Add(Resources.Items_HD);
            list.Add(Resources.Items_VD);
            list.Add(Resources.Items_SD);
            return SetComboBoxItem(list, ref comboBox);
        }

        /// <summary>
        /// The widest list: the five above plus HL and VP, making seven.
        /// </summary>
        private static bool SetComboBoxItemsAll(ref ComboBoxString comboBox)
        {
            List<string> list = new List<string>();

            list.Add(Resources.Items_VA);
            list.Add(Resources.Items_HA);
            list.Add(Resources.Items_HD);
            list.Add(Resources.Items_VD);
            list.Add(Resources.Items_SD);
            list.Add(Resources.Items_HL);
            list.Add(Resources.Items_VP);
            return SetComboBoxItem(list, ref comboBox);
        }

        /// <summary>
        /// Coordinate choices use AppResources labels, not Resources.Items_ texts.
        /// </summary>
        private static bool SetComboBoxCoord(ref ComboBoxString comboBox)
        {
            List<string> list = new List<string>();

            list.Add(AppResources.GetLabelFirst());
            list.Add(AppResources.GetLabelSecond());
            list.Add(AppResources.GetLabelThird());
            return SetComboBoxItem(list, ref comboBox);
        }

        /// <summary>
        /// Lets the static selection helpers turn a stored type into display text through the
        /// virtual converter, so an override also changes which item gets matched.
        /// </summary>
        private delegate string ConvertToStringHandler(MeasureDataTool.MeasureViewItemsType input);

        /// <summary>
        /// Returns the exact text the combos were filled with, because selection matches by string
        /// equality. X, Y and Z map to the coordinate labels; None and any unlisted value map to an
        /// empty string.
        /// </summary>
        protected virtual string OnConvertMeasureViewItemsTypeToString(MeasureDataTool.MeasureViewItemsType input)
        {

            switch (input)
            {
                case MeasureDataTool.MeasureViewItemsType.AZ:
                    return Resources.Items_AZ;
                case MeasureDataTool.MeasureViewItemsType.HA:
                    return Resources.Items_HA;
                case MeasureDataTool.MeasureViewItemsType.HD:
                    return Resources.Items_HD;
                case MeasureDataTool.MeasureViewItemsType.HL:
                    return Resources.Items_HL;
                case MeasureDataTool.MeasureViewItemsType.None:
                    return string.Empty;
                case MeasureDataTool.MeasureViewItemsType.SD:
                    return Resources.Items_SD;
                case MeasureDataTool.MeasureViewItemsType.VA:
                    return Resources.Items_VA;
                case MeasureDataTool.MeasureViewItemsType.VD:
                    return Resources.Items_VD;
                case MeasureDataTool.MeasureViewItemsType.VP:
                    return Resources.Items_VP;
                case MeasureDataTool.MeasureViewItemsType.X:
                    return AppResources.GetLabelFirst();
                case MeasureDataTool.MeasureViewItemsType.Y:
                    return AppResources.GetLabelSecond();
                case MeasureDataTool.MeasureViewItemsType.Z:
                    return AppResources.GetLabelThird();
            }
            return string.Empty;
        }

        private delegate MeasureDataTool.MeasureViewItemsType ConvertToMeasureViewItemsTypeHandler(string input);

        /// <summary>
        /// Reverse of the type-to-text conversion for the eight Resources texts, checked in the
        /// order shown. Any other text gives None.
        /// </summary>
        protected virtual MeasureDataTool.MeasureViewItemsType OnConvertStringToMeasureViewItemsType(string input)
        {
            if (Resources.Items_AZ == input)
            {
                return MeasureDataTool.MeasureViewItemsType.AZ;
            }
            else if (Resources.Items_HA == input)
            {
                return MeasureDataTool.MeasureViewItemsType.HA;
            }
            else if (Resources.Items_HD == input)
            {
                return MeasureDataTool.MeasureViewItemsType.HD;
            }
            else if (Resources.Items_HL == input)
            {
                return MeasureDataTool.MeasureViewItemsType.HL;
            }
            else if (Resources.Items_SD == input)
            {
                return MeasureDataTool.MeasureViewItemsType.SD;
            }
            else if (Resources.Items_VA == input)
            {
                return MeasureDataTool.MeasureViewItemsType.VA;
            }
            else if (Resources.Items_VD == input)
            {
                return MeasureDataTool.MeasureViewItemsType.VD;
            }
            else if (Resources.Items_VP == input)
            {
                return MeasureDataTool.MeasureViewItemsType.VP;
            }
            else
            {
                return MeasureDataTool.MeasureViewItemsType.None;
            }
        }

        /// <summary>
        /// Everything inside runs with m_BlockFlag set, so the item-combo events raised by
        /// refilling and reselecting do not overwrite the stored entry.
        /// </summary>
        private void Event_ComboBoxPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_BlockFlag = true;
                ComboBoxPageSelectedIndexChangedMain();
                this.m_BlockFlag = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Validation runs first, so leaving a page whose three items clash is refused and the
        /// selector is reverted. After that the combos are unlocked and refilled for the new page,
        /// and the stored values are selected. Page3 is locked again after selection, because its
        /// choices are fixed.
        /// </summary>
        private void ComboBoxPageSelectedIndexChangedMain()
        {
            if (CheckSelectedDataModule() == false)
            {
                return;
            }
            #region 表示リスト更新
            this.checkBox_Visible.Enabled = true;
            List<ComboBoxString> listCombo = this.ListComboBox;
            SetComboBoxReadOnly(ref listCombo, false);
            OnSetComboBoxItems();
            #endregion 表示リスト更新

            #region プリファランス反映
            // Casting MsrPage to int gives the list index. An added page with no matching entry
            // gives null, which skips selection and the check box update.
            MeasureItemPrmIO.MeasureItemPrm measureItem = GetMeasureItemPrm(this.MsrItemPrm.MeasureItems, (int)this.MsrPage);
            if (measureItem != null)
            {
                MeasureItemToComboBoxItemsSelect(measureItem, new ConvertToStringHandler(this.OnConvertMeasureViewItemsTypeToString), ref listCombo);

                if (this.MsrPage == Msr_Page.Page3)
                {
                    SetComboBoxReadOnly(ref listCombo, true);
                }
                // Assigning the same Checked value raises no CheckStateChanged, so the handler is
                // called directly to apply the combo enable state and store Visible.
                if (this.checkBox_Visible.Checked == measureItem.Visible)
                {
                    Event_CheckBoxVisible_CheckStateChanged(this, EventArgs.Empty);
                }
                else
                {
                    this.checkBox_Visible.Checked = measureItem.Visible;
                }
            }
            #endregion プリファランス反映
        }

        /// <summary>
        /// If validation fails, the flag is set before the selector goes back to SelectedIndexOld.
        /// That assignment re-enters the page handler, finds the flag set, skips validation, clears
        /// the flag, and reloads the old page. The outer call then returns false and does nothing
        /// more.
        /// </summary>
        private bool CheckSelectedDataModule()
        {
            if (this.m_BlockPageSelectedIndexFlag == false && CheckInputData() == false)
            {
                this.m_BlockPageSelectedIndexFlag = true;
                this.comboBox_Page.SelectedIndex = this.comboBox_Page.SelectedIndexOld;
                return false;
            }
            this.m_BlockPageSelectedIndexFlag = false;
            return true;
        }

        /// <summary>
        /// Box n shows ListItem[n]. A slot that is missing or None leaves that box's selection
        /// unchanged.
        /// </summary>
        private static bool MeasureItemToComboBoxItemsSelect(MeasureItemPrmIO.MeasureItemPrm measureItem, ConvertToStringHandler callback, ref List<ComboBoxString> listCombo)
        {
            if (measureItem != null && listCombo != null)
            {
                for (int loop = 0; loop < listCombo.Count; loop++)
                {
                    ComboBoxString comboBox = listCombo[loop];
                    if (comboBox != null)
                    {
                        MeasureDataTool.MeasureViewItemsType value = MeasureDataTool.MeasureViewItemsType.None;
                        if (GetMeasureViewItemsType(measureItem, loop, ref value))
                        {
                            MeasureItemToComboBoxItemsSelectMain(value, callback, ref comboBox);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the type to text and selects the first item with equal text. If no item
        /// matches, the selection stays as it was and the method returns false.
        /// </summary>
        private static bool MeasureItemToComboBoxItemsSelectMain(MeasureDataTool.MeasureViewItemsType input, ConvertToStringHandler callback, ref ComboBoxString comboBox)
        {
            if (comboBox != null && input != MeasureDataTool.MeasureViewItemsType.None && callback != null)
            {
                string inputString = callback(input);
                for (int itemIndex = 0; itemIndex < comboBox.Items.Count; itemIndex++)
                {
                    string tempItem = (string)comboBox.Items[itemIndex];
                    if (tempItem == inputString)
                    {
                        comboBox.SelectedIndex = itemIndex;
                        return true;
                    }
                }
            }
            return false;
        }

        private void Event_ComboBoxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes made during a page switch are ignored here, because the page handler
                // writes the state itself.
                if (!this.m_BlockFlag)
                {
                    ComboBoxItemSelectedIndexChangedMain();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Writes all three boxes back, not just the one that changed, into the entry of the
        /// current page.
        /// </summary>
        private void ComboBoxItemSelectedIndexChangedMain()
        {
            MeasureItemPrmIO.MeasureItemPrm measureItem = GetMeasureItemPrm(this.MsrItemPrm.MeasureItems, (int)this.MsrPage);
            ComboBoxItemsSelectToMeasureItem(this.ListComboBox, new ConvertToMeasureViewItemsTypeHandler(this.OnConvertStringToMeasureViewItemsType), ref measureItem);
        }

        /// <summary>
        /// Boxes with no selection are skipped. Because text the converter does not recognise
        /// becomes None, selecting such an item stores None in that slot.
        /// </summary>
        private static bool ComboBoxItemsSelectToMeasureItem(List<ComboBoxString> listCombo, ConvertToMeasureViewItemsTypeHandler callback, ref MeasureItemPrmIO.MeasureItemPrm measureItem)
        {
            if (measureItem != null && listCombo != null)
            {
                for (int loop = 0; loop < listCombo.Count; loop++)
                {
                    ComboBoxString comboBox = listCombo[loop];
                    if (comboBox != null)
                    {
                        MeasureDataTool.MeasureViewItemsType value = MeasureDataTool.MeasureViewItemsType.None;
                        if (ComboBoxItemsSelectToMeasureItemMain(comboBox, callback, ref value))
                        {
                            SetMeasureViewItemsType(measureItem, loop, value);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A selection outside the item range leaves data untouched and returns false, so the
        /// caller does not write.
        /// </summary>
        private static bool ComboBoxItemsSelectToMeasureItemMain(ComboBoxString comboBox, ConvertToMeasureViewItemsTypeHandler callback, ref MeasureDataTool.MeasureViewItemsType data)
        {
            if (comboBox != null && callback != null)
            {
                int index = comboBox.SelectedIndex;
                if (0 <= index && index < comboBox.Items.Count)
                {
                    string tempItem = (string)comboBox.Items[index];
                    data = callback(tempItem);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The combos are enabled or disabled with the check box only while none of them is
        /// read-only, so a locked Page3 keeps its state. Visible is stored even when no combo state
        /// changes.
        /// </summary>
        private void Event_CheckBoxVisible_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                List<ComboBoxString> listCombo = this.ListComboBox;
                bool readOnly = IsComboBoxReadOnly(listCombo);
                if (readOnly == false)
                {
                    SetComboBoxEnabled(listCombo, this.checkBox_Visible.Checked);
                }
                MeasureItemPrmIO.MeasureItemPrm measureItem = GetMeasureItemPrm(this.MsrItemPrm.MeasureItems, (int)this.MsrPage);
                if (measureItem != null)
                {
                    measureItem.Visible = this.checkBox_Visible.Checked;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Returns false on the first pair of boxes with equal text, checking 0-1, then 0-2, then
        /// 1-2. This check is skipped entirely when any box is read-only, for example on Page3.
        /// </summary>
        protected bool CheckInputData()
        {
            bool message = true;
            List<ComboBoxString> listCombo = this.ListComboBox;
            if (IsComboBoxReadOnly(listCombo) == false)
            {
                if (listCombo != null && listCombo.Count >= 3)
                {
                    ComboBoxString comboBox0 = listCombo[0];
                    ComboBoxString comboBox1 = listCombo[1];
                    ComboBoxString comboBox2 = listCombo[2];
                    if (CompareSameSelected(comboBox0, comboBox1, message))
                    {
                        return false;
                    }
                    if (CompareSameSelected(comboBox0, comboBox2, message))
                    {
                        return false;
                    }
                    if (CompareSameSelected(comboBox1, comboBox2, message))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// On a match it warns and moves focus to the first box of the pair, so the user lands on
        /// one of the clashing boxes.
        /// </summary>
        private static bool CompareSameSelected(ComboBox comboBoxA, ComboBox comboBoxB, bool message)
        {
            if (CompareSameSelected(comboBoxA, comboBoxB))
            {
                if (message)
                {
                    MesBox.Show(Resources.WarMes_OrverRap, MessageBoxIcon.Warning);
                }
                comboBoxA.Focus();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both boxes need at least one item to be compared. Two boxes with items but no selection
        /// both yield empty text and count as equal.
        /// </summary>
        private static bool CompareSameSelected(ComboBox comboBoxA, ComboBox comboBoxB)
        {
            if (comboBoxA != null && comboBoxB != null && comboBoxA.Items.Count > 0 && comboBoxB.Items.Count > 0)
            {
                string textA = GetComboBoxItemsString(comboBoxA);
                string textB = GetComboBoxItemsString(comboBoxB);
                if (textA == textB)
                {
                    return true;
                }
            }
            return false;
        }

        protected bool CheckVisibleData()
        {
            return CheckVisibleDataMain(this.MsrItemPrm.MeasureItems);
        }

        /// <summary>
        /// length is the value of Page3, so the entries checked are indices 0, 1 and 2. True means
        /// all three exist and at least one is visible. Fewer than three entries gives false.
        /// </summary>
        private static bool CheckVisibleDataMain(List<MeasureItemPrmIO.MeasureItemPrm> measureItems)
        {
            if (measureItems != null)
            {
                int startIndex = (int)Msr_Page.Page0;
                int length = (int)Msr_Page.Page3;
                int offset = measureItems.Count - (int)Msr_Page.AddPage0;
                if (CheckVisibleData(startIndex, length, offset, measureItems) == false)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// False if any index in the range is missing, or if every entry in the range is hidden.
        /// </summary>
        private static bool CheckVisibleData(int startIndex, int length, int offset, List<MeasureItemPrmIO.MeasureItemPrm> measureItems)
        {
            List<MeasureItemPrmIO.MeasureItemPrm> temp = null;
            if (CopyList(startIndex, length, measureItems, ref temp))
            {
                if (IsIncludeVisiblePage(temp) == false)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reuses the caller's list when it is given, otherwise creates one on the first hit. It
        /// succeeds only when every index in the range was found. A length of 0 leaves the list
        /// null and returns false.
        /// </summary>
        private static bool CopyList(int startIndex, int length, List<MeasureItemPrmIO.MeasureItemPrm> listInput, ref List<MeasureItemPrmIO.MeasureItemPrm> list)
        {
            if (listInput != null)
            {
                if (list != null)
                {
                    list.Clear();
                }
                for (int loop = 0; loop < length; loop++)
                {
                    int index = startIndex + loop;
                    MeasureItemPrmIO.MeasureItemPrm temp = GetMeasureItemPrm(listInput, index);
                    if (temp != null)
                    {
                        if (list == null)
                        {
                            list = new List<MeasureItemPrmIO.MeasureItemPrm>();
                        }
                        list.Add(temp);
                    }
                }
                return (list != null && list.Count == length);
            }
            return false;
        }

        /// <summary>
        /// True as soon as one entry has Visible set.
        /// </summary>
        private static bool IsIncludeVisiblePage(List<MeasureItemPrmIO.MeasureItemPrm> list)
        {
            if (list != null)
            {
                MeasureItemPrmIO.MeasureItemPrm temp = list.Find(delegate(MeasureItemPrmIO.MeasureItemPrm input)
                {
                    return input.Visible;
                });
                if (temp != null)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        protected bool CheckVisibleDataEx()
        {
            return CheckVisibleDataMainEx(this.MsrItemPrm.MeasureItems);
        }

        /// <summary>
        /// Checks the added entries from AddPage0 to the end of the list. For example, Count 7
        /// checks indices 4, 5 and 6. With no added entries the length is zero or negative, the
        /// check is skipped, and the result is true.
        /// </summary>
        private static bool CheckVisibleDataMainEx(List<MeasureItemPrmIO.MeasureItemPrm> measureItems)
        {
            if (measureItems != null)
            {
                int startIndex = (int)Msr_Page.AddPage0;
                int length = measureItems.Count - startIndex;
                if (0 < length && CheckVisibleData(startIndex, length, length, measureItems) == false)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// true shows the information text in the bottom panel; false clears it.
        /// </summary>
        protected void SetMessage(bool mode)
        {
            string message = mode ? Resources.InfoMes_MsrItems : string.Empty;
            this.label_Message.Text = message;
        }

        /// <summary>
        /// Replaces the items with a single entry and selects it. A null or empty input becomes an
        /// empty string, so the box always holds exactly one item.
        /// </summary>
        protected static bool SetComboBoxItem(string input, ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                comboBox.Items.Clear();
                if (string.IsNullOrEmpty(input))
                {
                    input = string.Empty;
                }
                comboBox.Items.Add(input);
                comboBox.SelectedIndex = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the items and leaves nothing selected; callers then choose a selection, as the
        /// page handler does through MeasureItemToComboBoxItemsSelect.
        /// </summary>
        protected static bool SetComboBoxItem(List<string> input, ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                comboBox.Items.Clear();
                foreach (string item in input)
                {
                    comboBox.Items.Add(item);
                }
                return true;
            }
            return false;
        }

        protected static bool SetComboBoxReadOnly(ref List<ComboBoxString> listCombo, bool readOnly)
        {
            if (listCombo != null)
            {
                foreach (ComboBoxString comboBox in listCombo)
                {
                    comboBox.ReadOnly = readOnly;
                }
                return true;
            }
            return false;
        }

        protected static bool SetComboBoxEnabled(List<ComboBoxString> listCombo, bool enabled)
        {
            if (listCombo != null)
            {
                foreach (ComboBoxString comboBox in listCombo)
                {
                    comboBox.Enabled = enabled;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True if any box is read-only, which validation and the check box handler treat as a
        /// locked page.
        /// </summary>
        protected static bool IsComboBoxReadOnly(List<ComboBoxString> listCombo)
        {
            if (listCombo != null)
            {
                foreach (ComboBoxString comboBox in listCombo)
                {
                    if (comboBox.ReadOnly)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when there is no selection, which CompareSameSelected relies on.
        /// </summary>
        protected static string GetComboBoxItemsString(ComboBox comboBox)
        {
            string text = string.Empty;
            if (comboBox != null)
            {
                int index = comboBox.SelectedIndex;
                if (0 <= index && index < comboBox.Items.Count)
                {
                    text = (string)comboBox.Items[index];
                }
            }
            return text;
        }

        /// <summary>
        /// Bounds-checked read of one slot. Out-of-range leaves data unchanged and returns false.
        /// </summary>
        protected static bool GetMeasureViewItemsType(MeasureItemPrmIO.MeasureItemPrm input, int index, ref MeasureDataTool.MeasureViewItemsType data)
        {
            if (input != null && input.ListItem != null && 0 <= index && index < input.ListItem.Count)
            {
                data = input.ListItem[index];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bounds-checked write. It never grows ListItem, so a slot that does not exist is not
        /// created.
        /// </summary>
        protected static bool SetMeasureViewItemsType(MeasureItemPrmIO.MeasureItemPrm input, int index, MeasureDataTool.MeasureViewItemsType data)
        {
            if (input != null && input.ListItem != null && 0 <= index && index < input.ListItem.Count)
            {
                input.ListItem[index] = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null instead of throwing for a negative or too-large index, so callers can pass
        /// a page value that has no entry.
        /// </summary>
        protected static MeasureItemPrmIO.MeasureItemPrm GetMeasureItemPrm(List<MeasureItemPrmIO.MeasureItemPrm> list, int index)
        {
            if (list != null && 0 <= index && index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and takes their layout from the form's resources. It hooks the page
        /// combo, the three item combos and the check box to their handlers. DropDownList style
        /// means the user can pick only listed texts, which the string matching depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BaseMeasureItemSetForm));
            this.comboBox_Item0 = new ComboBoxString(this.components);
            this.comboBox_Item1 = new ComboBoxString(this.components);
            this.comboBox_Item2 = new ComboBoxString(this.components);
            this.comboBox_Page = new ComboBoxString(this.components);
            this.label_Page = new Label();
            this.label_Item0 = new Label();
            this.label_Item1 = new Label();
            this.label_Item2 = new Label();
            this.groupBox = new BaseGroupBox();
            this.checkBox_Visible = new CheckBox();
            this.label_Message = new Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.button_First, "button_First");
            componentResourceManager.ApplyResources(this.button_Second, "button_Second");
            componentResourceManager.ApplyResources(this.button_Third, "button_Third");
            componentResourceManager.ApplyResources(this.button_Fourth, "button_Fourth");
            this.panel_Top.Controls.Add(this.checkBox_Visible);
            this.panel_Top.Controls.Add(this.label_Item2);
            this.panel_Top.Controls.Add(this.comboBox_Item2);
            this.panel_Top.Controls.Add(this.label_Item1);
            this.panel_Top.Controls.Add(this.comboBox_Page);
            this.panel_Top.Controls.Add(this.comboBox_Item1);
            this.panel_Top.Controls.Add(this.label_Item0);
            this.panel_Top.Controls.Add(this.comboBox_Item0);
            this.panel_Top.Controls.Add(this.groupBox);
            this.panel_Bottom.Controls.Add(this.label_Message);
            componentResourceManager.ApplyResources(this.panel_Bottom, "panel_Bottom");
            this.comboBox_Item0.DropDownStyleEx = ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources(this.comboBox_Item0, "comboBox_Item0");
            this.comboBox_Item0.Name = "comboBox_Item0";
            this.comboBox_Item0.TwoByte = StringType.TwoByte;
            this.comboBox_Item0.Type = ComboBoxStringType.Default;
            this.comboBox_Item0.SelectedIndexChanged += new EventHandler(this.comboBox_Item_SelectedIndexChanged);
            this.comboBox_Item1.DropDownStyleEx = ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources(this.comboBox_Item1, "comboBox_Item1");
            this.comboBox_Item1.Name = "comboBox_Item1";
            this.comboBox_Item1.TwoByte = StringType.TwoByte;
            this.comboBox_Item1.Type = ComboBoxStringType.Default;
            this.comboBox_Item1.SelectedIndexChanged += new EventHandler(this.comboBox_Item_SelectedIndexChanged);
            this.comboBox_Item2.DropDownStyleEx = ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources(this.comboBox_Item2, "comboBox_Item2");
            this.comboBox_Item2.Name = "comboBox_Item2";
            this.comboBox_Item2.TwoByte = StringType.TwoByte;
            this.comboBox_Item2.Type = ComboBoxStringType.Default;
            this.comboBox_Item2.SelectedIndexChanged += new EventHandler(this.comboBox_Item_SelectedIndexChanged);
            this.comboBox_Page.DropDownStyleEx = ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources(this.comboBox_Page, "comboBox_Page");
            this.comboBox_Page.Name = "comboBox_Page";
            this.comboBox_Page.TwoByte = StringType.TwoByte;
            this.comboBox_Page.Type = ComboBoxStringType.Default;
            this.comboBox_Page.SelectedIndexChanged += new EventHandler(this.comboBox_Page_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.label_Page, "label_Page");
            this.label_Page.Name = "label_Page";
            componentResourceManager.ApplyResources(this.label_Item0, "label_Item0");
            this.label_Item0.Name = "label_Item0";
            componentResourceManager.ApplyResources(this.label_Item1, "label_Item1");
            this.label_Item1.Name = "label_Item1";
            componentResourceManager.ApplyResources(this.label_Item2, "label_Item2");
            this.label_Item2.Name = "label_Item2";
            this.groupBox.Controls.Add(this.label_Page);
            componentResourceManager.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            componentResourceManager.ApplyResources(this.checkBox_Visible, "checkBox_Visible");
            this.checkBox_Visible.Name = "checkBox_Visible";
            this.checkBox_Visible.CheckStateChanged += new EventHandler(this.checkBox_Visible_CheckStateChanged);
            componentResourceManager.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            componentResourceManager.ApplyResources(this, "$this");
            this.HelpContents = "msr_titleset";
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "BaseMeasureItemSetForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Values double as MeasureItems indices: 0 to 3 are base pages, and AddPage0 (4) is where
        /// added pages start, which both conversion methods rely on.
        /// </summary>
        protected enum Msr_Page
        {
            Page0 = 0,
            Page1 = 1,
            Page2 = 2,
            Page3 = 3,
            AddPage0 = 4,
            AddPage1 = 5,
            AddPage2 = 6,
            AddPage3 = 7,
            AddPage4 = 8,
            AddPage5 = 9,
            AddPage6 = 10,
        }
    }
}
