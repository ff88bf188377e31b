/*
 * Configures which measurement items are shown in stakeout mode, as a dialog derived from
 * BaseMeasureItemSetForm with two added pages. InitializeComponent attaches the base form's
 * ButtonOKClick and ButtonCancelClick events to the form_ handlers, which forward to the Event_
 * methods. OnInitDialog loads the stakeout parameters into MsrItemPrm, and OnSetComboBoxItems
 * fills and locks the three item combo boxes for the current page. OK validates the input, writes
 * MsrItemPrm and closes the dialog. Each of these steps catches its own exceptions and shows them
 * through ExceptionMessage.Show instead of letting them escape.
 */
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AppProperties = ObveDex.Mobile.App.Properties;


namespace ObveDex.Mobile.App
{
	internal sealed partial class MeasureItemSetStakeoutForm : BaseMeasureItemSetForm
	{

        #region Constructor

        /// <summary>
        /// Uses the base default constructor. AddPageNum is set only after InitializeComponent has
        /// applied the resources and attached the OK and Cancel handlers.
        /// </summary>
        public MeasureItemSetStakeoutForm()
		{
			InitializeComponent();

			// 給点ページ数を設定
			AddPageNum = 2;
		}

        /// <summary>
        /// Passes index and isVisibleCoordinatePage straight to the base constructor and otherwise
        /// does the same setup as the parameterless constructor.
        /// </summary>
        public MeasureItemSetStakeoutForm(int index, bool isVisibleCoordinatePage)
            : base(index, isVisibleCoordinatePage)
		{
			
			InitializeComponent();

			// 給点ページ数を設定
			AddPageNum = 2;
		}

        #endregion


        #region Event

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
            // A failed Read is only reported, and the method returns normally.
            try
            {
                // モードパラメータ の 読込み
                MsrItemPrm.Read(MeasureItemPrmIO.ModeType.Stakeout);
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

                // Base-module forms keep the base item lists and only make them read-only. Other
                // forms get the fixed stakeout labels below, also read-only, and the Visible box
                // is forced checked and disabled.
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
                    
                    // STAKEOUTの出力値はすべて固定とし、 [Visible]チェックボックスもチェックのみの表示   ※グレーアウト
                    SetComboBoxReadOnly(ref listComboBox, true);
                    checkBox_Visible.Checked = true;
                    checkBox_Visible.Enabled = false;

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
            // Needs at least three combo entries. With a null or shorter list nothing is changed
            // and false is returned, and entries after the third are ignored.
            if (listCombo == null || 3 > listCombo.Count)
                return false;

            ComboBoxString combo1 = listCombo[0];
            ComboBoxString combo2 = listCombo[1];
            ComboBoxString combo3 = listCombo[2];

            // Only AddPage0 and AddPage1 are handled here. For any other page the combos are left
            // as they are, and true is still returned.
            switch (page)
            {
                    // ページ 1
                case Msr_Page.AddPage0:
                    SetComboBoxItem(AppProperties.Resources.Items_dHA, ref combo1);
                    SetComboBoxItem(AppProperties.Resources.Items_HD, ref combo2);
                    // The first page fills only two slots, so the third slot receives
                    // string.Empty.
                    SetComboBoxItem(string.Empty, ref combo3);
                    break;
                    // ページ 2
                case Msr_Page.AddPage1:
                    SetComboBoxItem(AppProperties.Resources.Items_StakeoutRightLeft, ref combo1);
                    SetComboBoxItem(AppProperties.Resources.Items_StakeoutFrontBack, ref combo2);
                    SetComboBoxItem(AppProperties.Resources.Items_StakeoutUpDown, ref combo3);
                    break;
            }

            return true;
        }

        #endregion


        #region Event Method

        /// <summary> [OK] ボタン イベント </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When validation fails, the dialog stays open and nothing is written. Write runs
                // before CloseOK, so if Write throws, the dialog does not close and the error is
                // shown.
                if(CheckInputData())
                {
                    // モードパラメータ の 書込み
                    MsrItemPrm.Write();

                    // OK終了
                    CloseOK();
                }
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
