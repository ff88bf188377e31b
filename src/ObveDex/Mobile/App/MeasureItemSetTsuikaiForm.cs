/*
 * Lets the user pick four measurement display items: two angles in slots 0 and 1, and two
 * distances in slots 2 and 3. The choices are kept in the registry under RegKey. On page load the
 * combo lists are filled first, and then the saved type codes are read and turned into list
 * indexes. OK checks that the two angle slots differ, converts each index back to a type code,
 * writes all four codes and closes. Cancel closes without writing. The static Read lets other code
 * get the saved codes without opening the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 追加測量表示項目設定画面クラス
    /// </summary>
    /// <CreateDate>2008/07/28</CreateDate>
    /// <UpDate>2008/07/28</UpDate>
    internal sealed class MeasureItemSetTsuikaiForm : BaseFormNextPrev
    {
        // <summary>
        // 必要なデザイナ変数です。
        // </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each combo's SelectedIndex is the only place the choice is held; ReadReg and WriteReg
        /// translate between it and the stored type code.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Item0;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Item1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Item2;
        private System.Windows.Forms.Label label_Item0;
        private System.Windows.Forms.Label label_Item1;
        private System.Windows.Forms.Label label_Item2;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Item3;
        private System.Windows.Forms.Label label_Item3;

        // <summary>
        // 使用されているリソースに後処理を実行します。
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // The four combo boxes are created with this container, so disposing it releases them;
            // the labels and group box belong to panel_Top instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureItemSetTsuikaiForm));
            this.comboBox_Item0 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Item1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Item2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Item0 = new System.Windows.Forms.Label();
            this.label_Item1 = new System.Windows.Forms.Label();
            this.label_Item2 = new System.Windows.Forms.Label();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_Item3 = new System.Windows.Forms.Label();
            this.comboBox_Item3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Item3);
            this.panel_Top.Controls.Add(this.label_Item3);
            this.panel_Top.Controls.Add(this.label_Item2);
            this.panel_Top.Controls.Add(this.comboBox_Item2);
            this.panel_Top.Controls.Add(this.label_Item1);
            this.panel_Top.Controls.Add(this.comboBox_Item1);
            this.panel_Top.Controls.Add(this.label_Item0);
            this.panel_Top.Controls.Add(this.comboBox_Item0);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // comboBox_Item0
            // 
            this.comboBox_Item0.CoordID = 0;
            this.comboBox_Item0.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item0.IconDataListVga = null;
            resources.ApplyResources(this.comboBox_Item0, "comboBox_Item0");
            this.comboBox_Item0.Name = "comboBox_Item0";
            this.comboBox_Item0.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Item0.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Item1
            // 
            this.comboBox_Item1.CoordID = 0;
            this.comboBox_Item1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item1.IconDataListVga = null;
            resources.ApplyResources(this.comboBox_Item1, "comboBox_Item1");
            this.comboBox_Item1.Name = "comboBox_Item1";
            this.comboBox_Item1.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Item1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Item2
            // 
            this.comboBox_Item2.CoordID = 0;
            this.comboBox_Item2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item2.IconDataListVga = null;
            resources.ApplyResources(this.comboBox_Item2, "comboBox_Item2");
            this.comboBox_Item2.Name = "comboBox_Item2";
            this.comboBox_Item2.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Item2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_Item0
            // 
            resources.ApplyResources(this.label_Item0, "label_Item0");
            this.label_Item0.Name = "label_Item0";
            // 
            // label_Item1
            // 
            resources.ApplyResources(this.label_Item1, "label_Item1");
            this.label_Item1.Name = "label_Item1";
            // 
            // label_Item2
            // 
            resources.ApplyResources(this.label_Item2, "label_Item2");
            this.label_Item2.Name = "label_Item2";
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // label_Item3
            // 
            resources.ApplyResources(this.label_Item3, "label_Item3");
            this.label_Item3.Name = "label_Item3";
            // 
            // comboBox_Item3
            // 
            this.comboBox_Item3.CoordID = 0;
            this.comboBox_Item3.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item3.IconDataListVga = null;
            resources.ApplyResources(this.comboBox_Item3, "comboBox_Item3");
            this.comboBox_Item3.Name = "comboBox_Item3";
            this.comboBox_Item3.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Item3.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // MeasureItemSetFormT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_titleset";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "MeasureItemSetFormT";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// OKボタンが押されたときのイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The work, including its exception handling, is done in Event_ButtonOK_Click.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Cancelボタンが押されたときのイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// MeasureItemSetFormT構築
        /// </summary>
        public MeasureItemSetTsuikaiForm()
        {
            // Besides building the controls, InitializeComponent hooks ButtonOKClick and
            // ButtonCancelClick, so the handlers are live from construction.
            InitializeComponent();
        }

#region レジストリ取得　Class
        /// <summary>
        /// コンボボックスの設定内容をレジストリから読み込む
        /// </summary>
        public static void Read(out int a, out int b, out int c, out int d)
        {
            // Defaults when nothing is saved are VA, HA, SD and SD. This default pair already
            // passes the duplicate check on OK.
            a = (int)RegistryMgr.GetValue(RegKey, "Item0", MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.VA));
            // Each value is a type code from ItemsTypeToInt, not a combo index; ReadReg converts
            // it with IntToSelectedIndex.
            b = (int)RegistryMgr.GetValue(RegKey, "Item1", MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.HA));
            c = (int)RegistryMgr.GetValue(RegKey, "Item2", MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.SD));
            d = (int)RegistryMgr.GetValue(RegKey, "Item3", MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.SD));
        }
#endregion

#region レジストリキー
        /// <summary>
        /// レジストリキーを取得
        /// </summary>
        private static string RegKey
        {
            get
            {
                // The same relative key is used by Read and WriteReg, so the values saved here are
                // the ones restored on the next load.
                return @"Settings\Measure\Settings\MeasureTsuikai";
            }
        }
#endregion

        /// <summary>
        /// ロード時に発生するイベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The lists must be filled before ReadReg, because setting SelectedIndex on an
                // empty combo would fail.
                base.OnPageLoad();

                // コンボボックスアイテム設定
                SetComboBoxItems();

                // 保存されている値（初期設定）をレジストリから復帰
                ReadReg();
            }
            catch (Exception ex)
            {
                // A failure is shown to the user rather than passed on, and the form stays up with
                // whatever was set before the error.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コンボボックスアイテム設定
        /// </summary>
        private void SetComboBoxItems()
        {
            // The first argument chooses the list, not the slot: 0 and 1 give angles, and 2 gives
            // distances.
            SetComboBoxItems(0, comboBox_Item0);
            SetComboBoxItems(1, comboBox_Item1);
            SetComboBoxItems(2, comboBox_Item2);
            // Slot 3 deliberately reuses list 2, so slots 2 and 3 both offer the distance choices
            // (HD, VD, SD). Slots 0 and 1 share the angle list.
            SetComboBoxItems(2, comboBox_Item3);
        }

        /// <summary>
        /// コンボボックスアイテム設定
        /// </summary>
        private void SetComboBoxItems(int index, ComboBox output)
        {
            // Clearing first keeps a repeated load from appending the same items twice.
            output.Items.Clear();

            // Any index other than 2, including a negative one, gets the angle list.
            switch (index)
            {
                case 0:
                case 1:
                default:
                    // The order added here fixes the SelectedIndex meaning used by
                    // IntToSelectedIndex and SelectedIndexToInt: angles are VA=0, HA=1.
                    output.Items.Add(Resources.Items_VA);	// 高度角
                    output.Items.Add(Resources.Items_HA);	// 水平角
                    break;
                case 2:
                    // Distances are HD=0, VD=1, SD=2. Reordering these lines without changing both
                    // conversion methods saves the wrong type.
                    output.Items.Add(Resources.Items_HD);		// 水平距離
                    output.Items.Add(Resources.Items_VD);		// 高低差
                    output.Items.Add(Resources.Items_SD);		// 斜距離
                    break;
            }
        }

        /// <summary>
        /// Int→SelectedIndex変換
        /// </summary>
        private int IntToSelectedIndex(int input)
        {
            // The index returned is only meaningful within the list the combo was filled with. VA
            // and HD both map to 0, and HA and VD both map to 1. An angle type stored for a
            // distance slot would therefore select a distance item instead.
            MeasureDataTool.MeasureViewItemsType type = MeasureItemSetForm.IntToItemsType(input);

            // Example: a stored SD code becomes type SD and returns 2, which is the third entry of
            // the distance list.
            switch (type)
            {
                // Any unrecognised stored value selects the first item of the list.
                default:
                    return 0;

                case MeasureDataTool.MeasureViewItemsType.VA:			    // 高度角
                    return 0;

                case MeasureDataTool.MeasureViewItemsType.HA:			    // 水平角
                    return 1;

                case MeasureDataTool.MeasureViewItemsType.HD:			    // 水平距離
                    return 0;

                case MeasureDataTool.MeasureViewItemsType.VD:			    // 高低差
                    return 1;

                case MeasureDataTool.MeasureViewItemsType.SD:			    // 斜距離
                    return 2;
            }
        }

        /// <summary>
        /// SelectedIndex→Int変換
        /// </summary>
        private int SelectedIndexToInt(bool mode, int input)
        {
            // Pass false for slots 0 and 1, which hold the angle list, and true for slots 2 and 3,
            // which hold the distance list. An out-of-range index, including -1 for no selection,
            // saves VA for the angle slots.
            if (!mode)
            {
                // 0, 1列目
                switch (input)
                {
                    // Example: a slot-0 index of 1 is the HA item, so the HA type code is saved.
                    case 0:
                        return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.VA);

                    case 1:
                        return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.HA);

                    default:
                        break;
                }

                // This is reached for any index outside 0 and 1.
                return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.VA);
            }

            // 2列目
            switch (input)
            {
                // Example: a slot-2 index of 2 is the SD item and saves the SD code, which Read
                // later turns back into index 2.
                case 0:
                    return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.HD);

                case 1:
                    return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.VD);

                case 2:
                    return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.SD);

                default:
                    break;
            }

            // Out-of-range or unselected indexes in the distance slots save HD.
            return MeasureItemSetForm.ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType.HD);
        }

        /// <summary>
        /// OKボタンが押下された場合に呼ばれる
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Only slots 0 and 1 are compared. Because they share the angle list, equal indexes
            // mean the same angle twice. Slots 2 and 3 may hold the same distance, as the SD/SD
            // default shows.
            try
            {
                // 重複チェック
                if (comboBox_Item0.SelectedIndex == comboBox_Item1.SelectedIndex)
                {
                    // Focus goes back to the first angle combo so the user can change one of the
                    // two.
                    MesBox.Show(Resources.WarMes_OrverRap, MessageBoxIcon.Warning);
                    comboBox_Item0.Focus();
                    // Returning here keeps the form open, and nothing is written to the registry.
                    return;
                }

                // レジストリに保存
                WriteReg();

                // 正常に復帰して画面を閉じる
                CloseOK();
            }
            catch (Exception ex)
            {
                // If WriteReg throws, CloseOK is skipped and the form stays open. Values written
                // before the failure stay in the registry.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンが押下された場合に呼ばれる
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel skips WriteReg, so the registry keeps the last saved choices, and the next
            // load shows those again.
            try
            {
                // 単純にキャンセルで帰宅
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストボックスの設定をレジストリから取り込み
        /// OnPageLoad で呼んでいる
        /// </summary>
        private void ReadReg()
        {
            int a, b, c, d;
            // With nothing saved, Read supplies the defaults, so all four combos always get a
            // valid index.
            Read(out a, out b, out c, out d);

            // Example: the defaults VA, HA, SD, SD give indexes 0, 1, 2, 2.
            comboBox_Item0.SelectedIndex = IntToSelectedIndex(a);
            comboBox_Item1.SelectedIndex = IntToSelectedIndex(b);
            comboBox_Item2.SelectedIndex = IntToSelectedIndex(c);
            comboBox_Item3.SelectedIndex = IntToSelectedIndex(d);
        }

        /// <summary>
        /// レジストリにコンボボックスの設定を保存
        /// </summary>
        private void WriteReg()
        {
            // The mode flag must match the list each combo was filled with: false for the angle
            // slots 0 and 1, and true for the distance slots 2 and 3.
            RegistryMgr.SetValue(RegKey, "Item0", SelectedIndexToInt(false, comboBox_Item0.SelectedIndex));
            RegistryMgr.SetValue(RegKey, "Item1", SelectedIndexToInt(false, comboBox_Item1.SelectedIndex));
            RegistryMgr.SetValue(RegKey, "Item2", SelectedIndexToInt(true, comboBox_Item2.SelectedIndex));
            RegistryMgr.SetValue(RegKey, "Item3", SelectedIndexToInt(true, comboBox_Item3.SelectedIndex));
        }
    }
}
