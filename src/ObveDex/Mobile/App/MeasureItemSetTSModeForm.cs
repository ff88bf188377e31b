/*
 * Configures which measurement items are shown in TS mode, as a dialog derived from
 * BaseMeasureItemSetForm with four added pages. Outside the base module, combo box texts come from
 * TSModeViewData entries, each pairing one of six measurement item types with a page. An entry's
 * text is the item label followed by a footer that depends on the page group. The same entry list
 * drives conversion both ways: a type becomes the text for the current page, and a text is looked
 * up back to its type. OnInitDialog loads the TS mode parameters, and OK writes them only after
 * both CheckInputData and CheckVisibleDataEx pass.
 */
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AppProperties = ObveDex.Mobile.App.Properties;


namespace ObveDex.Mobile.App
{
    internal sealed partial class MeasureItemSetTSModeForm : BaseMeasureItemSetForm
    {

        #region Constructor

        /// <summary>
        /// AddPageNum is set after InitializeComponent. The value 4 matches the AddPage0 to
        /// AddPage3 cases that Compare and ToStringFotter handle.
        /// </summary>
        public MeasureItemSetTSModeForm()
        {
            InitializeComponent();

            // 給点ページ数を設定
            AddPageNum = 4;
        }

        /// <summary>
        /// Forwards index and isVisibleCoordinatePage to the base constructor and is otherwise
        /// identical to the parameterless constructor.
        /// </summary>
        public MeasureItemSetTSModeForm(int index, bool isVisibleCoordinatePage)
            : base(index, isVisibleCoordinatePage)
        {

            InitializeComponent();

            // 給点ページ数を設定
            AddPageNum = 4;
        }

        #endregion


        #region Event

        /// <summary>
        /// Attached to the base ButtonOKClick event in InitializeComponent, and only forwards to
        /// Event_ButtonOK_Click.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }


        /// <summary> 初期化ダイアログ </summary>
        protected override void OnInitDialog()
        {
            // A failed Read is reported through ExceptionMessage.Show, and the method returns
            // normally.
            try
            {
                // モードパラメータ の 読込み
                MsrItemPrm.Read(MeasureItemPrmIO.ModeType.TSMode);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary> ComboBox の Itemを更新 </summary>
        protected override void OnSetComboBoxItems()
        {
            try
            {

                // The non-base branch leaves the combos editable and does not touch
                // checkBox_Visible; only the base-module branch makes the combos read-only.
                if (IsBaseModule)
                {
					base.OnSetComboBoxItems();

                    // TBASEモデルは計測項目選択リストを非表示
                    List<ComboBoxString> listComboBox = this.ListComboBox;
                    SetComboBoxReadOnly(ref listComboBox, true);

                }
                else
                {
                    List<ComboBoxString> listComboBox = this.ListComboBox;
                    SetComboBoxItems(this.MsrPage, ref listComboBox);
                }

                // コンボボックスの設定
                SetMessage(IsBaseModule);
            }
            catch (Exception ex)
            {
                // 予期せぬ例外
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary> ComboBoxにセットするアイテムを設定する </summary>
        static private bool SetComboBoxItems(Msr_Page page, ref List<ComboBoxString> listCombo)
        {
            // A null list, or one with fewer than three entries, is left unchanged and false is
            // returned. Entries after the third are ignored.
            if (listCombo == null || 3 > listCombo.Count)
                return false;

            ComboBoxString combo1 = listCombo[0];
            ComboBoxString combo2 = listCombo[1];
            ComboBoxString combo3 = listCombo[2];

            // 表示用 文字列の生成
            List<TSModeViewData> source = GetTSModeViewDataList();
            List<MeasureDataTool.MeasureViewItemsType> types = GetMeasurViewItemTypeList();


            // Yields one string per type, in GetMeasurViewItemTypeList order, each resolved for
            // this page. For example, page AddPage3 and type rHD match the entry (rHD, AddPage2),
            // which gives Items_rHD followed by Items_Continuance. For a page outside AddPage0 to
            // AddPage3, every string is empty.
            List<string> radiationItems = GetStringList(source, types, page);

            // All three combos receive the same six-item list.
            SetComboBoxItem(radiationItems, ref combo1);
            SetComboBoxItem(radiationItems, ref combo2);
            SetComboBoxItem(radiationItems, ref combo3);

            return true;
        }


        /// <summary>
        /// Pairs a measurement item type with the page it is labelled for. Both properties are set
        /// only in the constructor.
        /// </summary>
        private class TSModeViewData
        {
            public TSModeViewData(MeasureDataTool.MeasureViewItemsType input, Msr_Page msrPage)
            {
                this.MeasureViewItemsType = input;
                this.MsrPage = msrPage;
            }
            public MeasureDataTool.MeasureViewItemsType MeasureViewItemsType { get; private set; }

            /// <summary>
            /// Built on every read by joining the item label and the page footer; either part may
            /// be empty.
            /// </summary>
            public string Text
            {
                get
                {
                    string item = ToStringMeasureViewItemsType(this.MeasureViewItemsType);
                    string footer = ToStringFotter(this.MsrPage);

                    return item + footer;
                }
            }

            /// <summary>
            /// Only the six types listed in GetMeasurViewItemTypeList have labels. Any other type,
            /// including None, gives an empty string.
            /// </summary>
            private static string ToStringMeasureViewItemsType(MeasureDataTool.MeasureViewItemsType input)
            {
                switch (input)
                {
                    case MeasureDataTool.MeasureViewItemsType.rGD:
                        return AppProperties.Resources.Items_rGD;
                    case MeasureDataTool.MeasureViewItemsType.rHA:
                        return AppProperties.Resources.Items_rHA;
                    case MeasureDataTool.MeasureViewItemsType.rHD:
                        return AppProperties.Resources.Items_rHD;
                    case MeasureDataTool.MeasureViewItemsType.rSD:
                        return AppProperties.Resources.Items_rSD;
                    case MeasureDataTool.MeasureViewItemsType.rVD:
                        return AppProperties.Resources.Items_rVD;
                    case MeasureDataTool.MeasureViewItemsType.rVP:
                        return AppProperties.Resources.Items_rVP;

                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Pages 0 and 1 share the Radiation footer, and pages 2 and 3 share the Continuance
            /// footer. Any other page gets no footer.
            /// </summary>
            private static string ToStringFotter(Msr_Page msrPage)
            {
                switch (msrPage)
                {
                    case Msr_Page.AddPage0:
                    case Msr_Page.AddPage1:
                        return AppProperties.Resources.Items_Radiation;

                    case Msr_Page.AddPage2:
                    case Msr_Page.AddPage3:
                        return AppProperties.Resources.Items_Continuance;

                    default:
                        return string.Empty;
                }
            }

            public Msr_Page MsrPage { get; private set; }
        }

        /// <summary>
        /// Builds twelve entries: the six types tagged AddPage0, followed by the same six tagged
        /// AddPage2. Pages 1 and 3 get no entries of their own, because Compare maps them onto
        /// these two groups. The list is rebuilt on each call.
        /// </summary>
        static private List<TSModeViewData> GetTSModeViewDataList()
        {
            List<MeasureDataTool.MeasureViewItemsType> types = GetMeasurViewItemTypeList();

            List<TSModeViewData> viewData = new List<TSModeViewData>();

            foreach (MeasureDataTool.MeasureViewItemsType type in types)
            {
                TSModeViewData data = new TSModeViewData(type, Msr_Page.AddPage0);
                viewData.Add(data);
            }

            foreach (MeasureDataTool.MeasureViewItemsType type in types)
            {
                TSModeViewData data = new TSModeViewData(type, Msr_Page.AddPage2);
                viewData.Add(data);
            }

            return viewData;
        }

        /// <summary>
        /// The order of this list sets the order of items in each combo box, through GetStringList.
        /// </summary>
        static private List<MeasureDataTool.MeasureViewItemsType> GetMeasurViewItemTypeList()
        {
            List<MeasureDataTool.MeasureViewItemsType> types = new List<MeasureDataTool.MeasureViewItemsType>();

            types.Add(MeasureDataTool.MeasureViewItemsType.rGD);
            types.Add(MeasureDataTool.MeasureViewItemsType.rHA);
            types.Add(MeasureDataTool.MeasureViewItemsType.rHD);
            types.Add(MeasureDataTool.MeasureViewItemsType.rSD);
            types.Add(MeasureDataTool.MeasureViewItemsType.rVD);
            types.Add(MeasureDataTool.MeasureViewItemsType.rVP);

            return types;
        }

        /// <summary>
        /// The result holds one entry per listType element, and an entry is empty when no match is
        /// found. A null argument gives an empty list.
        /// </summary>
        static private List<string> GetStringList(List<TSModeViewData> listData, List<MeasureDataTool.MeasureViewItemsType> listType, BaseMeasureItemSetForm.Msr_Page msrPage)
        {
            List<string> listString = new List<string>();

            if (listData != null && listType != null)
            {
                for (int i = 0; i < listType.Count; i++)
                {
                    listString.Add(ConvertMeasureViewItemsTypeToString(listData, listType[i], msrPage));
                }
            }

            return listString;
        }


        /// <summary> 文字列をMeasureViewItemsTypeに変換 </summary>
        protected override MeasureDataTool.MeasureViewItemsType OnConvertStringToMeasureViewItemsType(string input)
        {
            // Base-module forms keep the base conversion; otherwise the text is looked up in the
            // TS mode entries.
            if (IsBaseModule)
            {
                return base.OnConvertStringToMeasureViewItemsType(input);
            }
            else
            {
                return ConvertStringToMeasureViewItemsType(input);
            }
        }

        /// <summary>
        /// Returns the type of the first entry whose Text equals input exactly, so Items_rHA
        /// followed by Items_Radiation gives rHA. The page group of the matched entry is not
        /// returned, and text that matches no entry gives None.
        /// </summary>
        static private MeasureDataTool.MeasureViewItemsType ConvertStringToMeasureViewItemsType(string input)
        {
            List<TSModeViewData> list = GetTSModeViewDataList();
            if (list != null)
            {
                TSModeViewData found = list.Find(delegate(TSModeViewData data) { return (data.Text == input); });
                if (found != null)
                    return found.MeasureViewItemsType;
            }

            return MeasureDataTool.MeasureViewItemsType.None;
        }


        /// <summary> MeasureViewItemsTypeを文字列に変換 </summary>
        protected override string OnConvertMeasureViewItemsTypeToString(MeasureDataTool.MeasureViewItemsType input)
        {

            // The text for a type depends on the current MsrPage, so the same type yields a
            // Radiation or a Continuance label depending on the page shown.
            if (IsBaseModule)
            {
                return base.OnConvertMeasureViewItemsTypeToString(input);
            }
            else
            {
                List<TSModeViewData> listData = GetTSModeViewDataList();
                return ConvertMeasureViewItemsTypeToString(listData, input, this.MsrPage);
            }
        }

        /// <summary>
        /// Returns the Text of the first entry that Compare accepts, or an empty string when none
        /// does.
        /// </summary>
        static private string ConvertMeasureViewItemsTypeToString(List<TSModeViewData> list, MeasureDataTool.MeasureViewItemsType input, Msr_Page msrPage)
        {
            if (list != null)
            {
                TSModeViewData found = list.Find(delegate(TSModeViewData data) { return (Compare(data, input, msrPage)); });
                if (found != null)
                    return found.Text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Requires an equal type, then maps the requested page onto its stored group: AddPage0 and
        /// AddPage1 onto AddPage0 entries, and AddPage2 and AddPage3 onto AddPage2 entries. Any
        /// other page never matches.
        /// </summary>
        static private bool Compare(TSModeViewData data, MeasureDataTool.MeasureViewItemsType input, Msr_Page msrPage)
        {
            if (data.MeasureViewItemsType == input)
            {
                switch (msrPage)
                {
                    case BaseMeasureItemSetForm.Msr_Page.AddPage0:
                    case BaseMeasureItemSetForm.Msr_Page.AddPage1:
                        return (data.MsrPage == Msr_Page.AddPage0);

                    case BaseMeasureItemSetForm.Msr_Page.AddPage2:
                    case BaseMeasureItemSetForm.Msr_Page.AddPage3:
                        return (data.MsrPage == Msr_Page.AddPage2);
                }
            }

            return false;
        }

        #endregion


        #region Event Method

        /// <summary> [OK] ボタン イベント </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order, and each failure returns before MsrItemPrm.Write,
                // leaving the dialog open.
                if (!CheckInputData())
                {
                    return;
                }

                // 4列目"Unkown"は設定できない
                if (CheckVisibleDataEx() == false)
                {
                    // The values 1 and 4 are passed as format arguments to the
                    // WarMes_MsrItemVisible resource text.
                    string message = string.Format(AppProperties.Resources.WarMes_MsrItemVisible, 1, 4);
                    MesBox.Show(message, MessageBoxIcon.Warning);
                    return;
                }

                // モードパラメータ の 書込み
                MsrItemPrm.Write();

                // OK終了
                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary> [Cancel] ボタン イベント </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without calling MsrItemPrm.Write.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

    }
}
