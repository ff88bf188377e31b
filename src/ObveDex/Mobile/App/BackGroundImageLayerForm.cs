/*
 * Lets the user turn the layers of one background image (BgiControl) on or off as checkboxes and
 * then saves the changes. When the page loads, the list is filled only if BgiControl has been
 * assigned. It shows each layer whose name begins with that image's layer-name prefix, with the
 * prefix removed. Each item is tagged with its layer and checked according to the layer's Visible
 * value. The toggle button checks every item when none is checked and unchecks them all otherwise,
 * and its caption is updated to match. OK copies each checkbox state into its layer and saves only
 * the layers whose visibility changed through the DataCenter's connection. It then raises Recorded
 * and closes.
 */
namespace ObveDex.Mobile.App
{
    #region Using
    using System;
    using System.Windows.Forms;
    using ObveDex.Mobile.UIParts;
    using System.Collections.Generic;
    using ObveDex.Mobile.BgiManager;
    using ObveDex.Mobile.App.Properties;

    #endregion Using

    internal sealed partial class BackGroundImageLayerForm : BaseFormNextPrev
    {
        /// <summary>
        /// Supplies the DataCenter whose DBConnection the OK handler uses for saving; it stays null
        /// when the parameterless constructor is used.
        /// </summary>
        private BackGroundImageData m_Data;

        #region Constructor

        public BackGroundImageLayerForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs the designer setup through this(), then adds the name column and binds
        /// button_AllChange to button_Second. Without SetButtonInstance, button_AllChange stays
        /// null and caption updates do nothing.
        /// </summary>
        public BackGroundImageLayerForm(BackGroundImageData data)
            : this()
        {
            this.m_Data = data;
            ListViewAddColumns(ref this.listView);
            this.SetButtonInstance();
        }

        #endregion

        #region Initalization
        /// <summary>
        /// ListViewのカラム設定処理
        /// </summary>
        /// <returns></returns>
        private static bool ListViewAddColumns(ref BaseListView listView)
        {
            if (listView != null)
            {
                listView.AddColumns(Resources.ListView_BgiLayerName, listView.ColumnsWidthMax);
                // Replaces the designer's OneClick activation with Standard.
                listView.Activation = ItemActivation.Standard;
                return true;
            }
            return false;
        }
        #endregion Initalization

        #region Properties
        /// <summary>
        /// 背景画像
        /// </summary>
        public BgiControl BgiControl { get; set; }
        #endregion

        #region Event
        /// <summary>
        /// Raised after OK has attempted the save and before the form closes, so a listener can
        /// refresh from the edited layers.
        /// </summary>
        public event EventHandler Recorded;
        #endregion
        #region Common Event
        /// <summary>
        /// The End menu item closes the whole page set only after the user answers Yes; exceptions
        /// are shown instead of being rethrown.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (BackGroundImageTool.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion Common Event

        #region From Event

        /// <summary>
        /// イベントオブジェクト。フォーム呼び出し時に発生。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                if (this.BgiControl != null)
                {
                    InitalizeListView(this.BgiControl, ref this.listView);
                    // Runs after the list is filled so the caption reflects the checked states
                    // that were just loaded.
                    SetButtonAllChangeCaption(this.listView, ref this.button_AllChange);
                    this.label_Name.Text = this.BgiControl.Title;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// ListView系の初期化
        /// </summary>
        /// <returns></returns>
        private static bool InitalizeListView(BgiControl bgiControl, ref BaseListView listView)
        {
            // Returns false and leaves the list untouched if either argument is null; otherwise
            // the list is cleared and rebuilt from bgiControl.BgiLayers.
            if (bgiControl != null && listView != null)
            {
                listView.Items.Clear();
                foreach (BgiLayer layer in bgiControl.BgiLayers)
                {
                    // The prefix depends only on bgiControl.BgiID, so it is the same for every
                    // layer in the loop.
                    string name = BgiControl.GetBgiLayerName(bgiControl.BgiID);
                    int index = layer.Name.IndexOf(name);
                    // Only names that start with the prefix are listed. For example, with a prefix
                    // "BG1_", the layer "BG1_Road" appears as "Road", while "X_BG1_Road" gives
                    // index 2 and is skipped.
                    if (index == 0)
                    {
                        string nme = layer.Name.Substring(name.Length, layer.Name.Length - name.Length);
                        ListViewItem lvi = new ListViewItem(nme);
                        // Keeps the layer with its item so that EditLayer can read it back from
                        // Tag on OK.
                        lvi.Tag = layer;
                        lvi.Checked = layer.Visible;
                        listView.Items.Add(lvi);
                    }
                }  
                return true;
            }
            return false;
        }

        /// <summary>
        /// OKボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The save result is not checked: Recorded and Close run whether EditLayer returns
                // true or false, and an exception skips both.
                EditLayer(m_Data.DataCenter, this.BgiControl, this.listView);
                if(this.Recorded != null)
                {
                    this.Recorded.Invoke(this, EventArgs.Empty);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 背景画像の情報を編集、保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="bgiControl"></param>
        /// <param name="listView"></param>
        /// <returns></returns>
        private static bool EditLayer(DataCenter dc, BgiControl bgiControl, BaseListView listView)
        {
            // Returns false without saving if any argument or the layer list is null.
            if (dc != null && listView != null && bgiControl != null && bgiControl.BgiLayers != null)
            {
                List<BgiLayer> layers = new List<BgiLayer>();
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    BgiLayer bgiLayer = (BgiLayer)listView.Items[i].Tag;
                    // Each layer's old visibility is compared with its checkbox, and only changed
                    // layers are collected. For example, a visible layer left checked is skipped,
                    // while one that was unchecked gets Visible false and is added.
                    bool isModeChange = bgiLayer.Visible;
                    bgiLayer.Visible = listView.Items[i].Checked;
                    if (isModeChange != bgiLayer.Visible)
                    {
                        layers.Add(bgiLayer);
                    }
                }
                // Receives an empty list when no checkbox was changed.
                return BgiControl.EditLayer(dc.DBConnection, layers);
            }
            return false;
        }
        /// <summary>
        /// Cancelボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without reading the checkboxes, so no layer's Visible value is written or
                // saved.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 全てのチェックボックスを反転
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeListViewItemsChecked(ref this.listView);
                SetButtonAllChangeCaption(this.listView, ref this.button_AllChange);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ListViewのチェックを反転
        /// </summary>
        /// <param name="listView"></param>
        /// <returns></returns>
        private static bool ChangeListViewItemsChecked(ref BaseListView listView)
        {
            if (listView != null)
            {
                // If any item is checked, all items are unchecked; if none is, all are checked.
                // With three items and one checked, the result is all three unchecked.
                bool mode = IsSelectedData(listView);
                ChangeListViewItemsCheckedMain(!mode, ref listView);
                return true;
            }
            return false;
        }

        /// <summary>
        /// いずれかの項目が選択されているか判定
        /// </summary>
        /// <param name="listView"></param>
        /// <returns></returns>
        private static bool IsSelectedData(BaseListView listView)
        {
            // Stops at the first checked item; returns false for a null or empty list.
            bool mode = false;
            if (listView != null)
            {
                int index;
                for (index = 0; index < listView.Items.Count; index++)
                {
                    if (listView.Items[index].Checked == true)
                    {
                        mode = true;
                        break;
                    }
                }
            }
            return mode;
        }

        /// <summary>
        /// ListViewのチェックを設定
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="listView"></param>
        /// <returns></returns>
        private static bool ChangeListViewItemsCheckedMain(bool mode, ref BaseListView listView)
        {
            if (listView != null)
            {
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    listView.Items[i].Checked = mode;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// ボタンのキャプションを切り替え
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        private static bool SetButtonAllChangeCaption(BaseListView listView, ref BaseButton button)
        {
            if (listView != null)
            {
                // Uses the same test as the toggle: the Button_AllSelect caption appears when
                // nothing is checked, and Button_UnSelect appears when at least one item is.
                bool mode = IsSelectedData(listView);
                SetButtonAllChangeCaptionMain(!mode, ref button);
                return true;
            }
            return false;
        }

        /// <summary>
        /// ボタンのキャプションを切り替え
        /// </summary>
        /// <param name="mode">真なら"選択へ"</param>
        /// <param name="button_AllChange"></param>
        /// <returns></returns>
        private static bool SetButtonAllChangeCaptionMain(bool mode, ref BaseButton button_AllChange)
        {

            // Returns false and changes nothing when the button has not been bound.
            if (button_AllChange != null)
            {
                string cap = mode == true ? Resources.Button_AllSelect : Resources.Button_UnSelect;
                button_AllChange.Text = cap;
                return true;
            }
            return false;
        }

        #endregion From Event
    }
}
