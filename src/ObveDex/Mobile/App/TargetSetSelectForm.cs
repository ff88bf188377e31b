/*
 * Lets the user pick, create, edit and delete target sets for one target slot (Target1, Target2 or
 * Target3), and on OK stores the choice in TargetSetReg. OnPageLoad reads the saved list into
 * m_ListData, fills the upper list view and selects the row remembered for the slot. Selecting a
 * row fills the lower detail list and enables or disables the edit and delete buttons. Edits
 * change only m_ListData and set EditFlag, which disables Cancel. OK moves the slot tag to the
 * chosen row, writes the per-slot indexes and, if anything was edited, rewrites the whole list;
 * m_Mode makes the average count display as 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// データコレクタ ターゲットタイプ画面
    /// </summary>
    internal sealed class TargetSetSelectForm : BaseFormNextPrev
    {
        #region コンストラクタ

        /// <summary>
        /// データコレクタ ターゲットタイプ画面のインスタンスを初期化します。
        /// </summary>
        private TargetSetSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// データコレクタ ターゲットタイプ画面のインスタンスを初期化します。
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="mode">補正用ON/OFFモード</param>
        public TargetSetSelectForm(TargetSetData data, bool mode)
        {
            try
            {
                // 初期化
                InitializeComponent();
                // Runs after InitializeComponent, so the delete and edit fields refer to the base
                // form's second and third buttons, which InitializeComponent wires to the delete
                // and edit handlers.
                SetButtonInstance();

                //
                m_TargetSetData = data;
                m_Mode = mode;

                //
                // DPIに合わせアイコンをロードし、設定する
                Icon icon = AppResources.LoadIcon(IconType.Ico16_SS06_AverageCount);
                // The image list size is taken from the loaded DPI-dependent icon and set before
                // the icon is added. The icon becomes image index 0, the row marker used by
                // ListViewSetIcon and ScrollToSelectedItems.
                imageList.ImageSize = new Size(icon.Width, icon.Height);
                imageList.Images.Add(icon);

                // リストビュー初期化
                InitListView();
                InitListView_Detail();
            }
            catch (Exception ex)
            {
                // Any failure during setup is shown to the user and the form is still created,
                // possibly with an empty image list or without columns.
                ExceptionMessage.Show(ex);
            }
        }

        private void InitListView()
        {
            // Six columns in the order AddList fills them: row number, average count, prism
            // constant, target kind, target height and accuracy.
            listView.AddColumns(Resources.TargetSet_No, 30);
            listView.AddColumns(Resources.TargetSet_AverageCount, 80);
            listView.AddColumns(Resources.TargetSet_PrismConst, 90);
            listView.AddColumns(Resources.TargetSet_Target, 80);
            listView.AddColumns(Resources.TargetSet_HT, 80);
            listView.AddColumns(Resources.TargetSet_Accuracy, 80);
           
        }

        private void InitListView_Detail()
        {
            listView_Detail.AddColumns(Resources.ListView_Column_Column, 100);
            listView_Detail.AddColumns(Resources.ListView_Column_Data, 110);
        }

        #endregion
        
        #region プロパティ

        public TargetSetData TargetSetData
        {
            // Only this form sets the result; it stays the object passed in until OK replaces it
            // with the chosen row.
            private set { m_TargetSetData = value; }
            get { return m_TargetSetData; }
        }
        
        // 編集データのフラグ
        private bool EditFlag
        {
            // Setting true also disables Cancel, and this class never enables it again.
            set { m_EditFlag = value; if (value) button_Cancel.Enabled = false; }
            get { return m_EditFlag; }
        }
        private bool m_EditFlag;

        // 最低必要数目
        private int MinItems
        {
            get { return m_MinItems; }
        }
        /// <summary>
        /// Delete is refused while the list has this many rows or fewer, so a delete never leaves
        /// fewer than two sets.
        /// </summary>
        private int m_MinItems = 2;

        #endregion

        #region イベント
        /// <summary>
        /// ページ表示時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The slot comes from the data passed in; it decides which rows are selectable and
                // which tag OK moves.
                m_TargetSelectedType = this.TargetSetData.TargetSelectedType;
                
                // リスト初期化
                m_ListData = TargetSetReg.ReadList();
                AddList();

                // 子画面の前回の選択データをセット
                int index = GetIndexTargetType();
                // If the stored index lies outside the list, ScrollToSelectedItems does nothing
                // and no row starts marked.
                ScrollToSelectedItems(index);
                m_SelectedIndexOld = index;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        private int GetIndexTargetType()
        {
            int index = -1;
            // Maps the slot to its remembered row. Target3 has its own index, and None or any
            // other value falls back to Target1's index.
            switch (m_TargetSelectedType)
            {
                case TargetSetData.TargetType.Target1:
                    index = TargetSetReg.Target1Selected;
                    break;
                case TargetSetData.TargetType.Target2:
                    index = TargetSetReg.Target2Selected;
                    break;
                case TargetSetData.TargetType.Target3:
                    index = TargetSetReg.Target3Selected;
                    break;
                default:
                    index = TargetSetReg.Target1Selected;
                    break;
            }
            return index;
        }

        /// <summary>
        /// ターゲットタイプの新規作成
        /// </summary>
        private void Event_ButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // リスト上限チェック
                if (m_ListData.Count >= 10)
                {
                    // At most ten sets can exist: with ten or more rows this warning is shown and
                    // no dialog opens.
                    MesBox.Show(Resources.WarMes_NoMoreCreateData, MessageBoxIcon.Warning);
                    return;
                }

                TargetSetData target = new TargetSetData();
                target.SetDefault();
                // The new set is tagged with this form's slot, so after EditNew clears the
                // previous holder it is the only row carrying that slot.
                target.TargetSelectedType = m_TargetSelectedType;

                // 設定画面を表示
                using (TargetSetSingleEditForm form = new TargetSetSingleEditForm(target, 0, m_Mode))
                {
                    // Only an OK result changes the list. AddList then rebuilds the rows, so the
                    // last row, the new set, is the one focused.
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        // 新規作成結果を反映
                        EditNew(target);
                        // 編集したデータ有無のセット
                        EditFlag = true;

                        // リスト更新
                        AddList();

                        // 登録結果にフォーカスを当てる
                        ScrollToSelectedItems(listView.Items.Count - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ターゲットタイプを新規登録
        /// </summary>
        /// <param name="input"></param>
        private void EditNew(TargetSetData input)
        {
            // ターゲットを選択解除
            ClearSelected();

            // ClearSelected above keeps a single row per slot, because the input was already
            // tagged with this form's slot. A new instance filled by Copy is stored, not the
            // object handed to the dialog.
            TargetSetData data = new TargetSetData();
            data.Copy(input);

            // リストに追加
            m_ListData.Add(data);

            // 反映して選択チェック
            listView.ScrollToSelectedItems(listView.Items.Count - 1);
        }

        /// <summary>
        /// 選択データ削除
        /// </summary>
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // インデックスの取得
                int index = listView.GetSelectedIndex();

                // 削除処理可能かを確認
                if (!CheckDeletableData(index))
                {
                    return;
                }

                // 問い合わせ
                DialogResult dr = MesBox.Show(Resources.QueMes_DeleteSelectedData, MessageBoxIcon.Question);
                if (DialogResult.Yes != dr)
                {
                    return;
                }

                // 選択データの削除
                listView.Items.RemoveAt(index);
                // Removing the data row at the same index keeps m_ListData aligned with the view
                // rows before the view is rebuilt.
                m_ListData.RemoveAt(index);

                EditFlag = true;
                listView.SelectedClear();
                listView.Items.Clear();
                // After the rebuild, the index read from TargetSetReg, which this form writes only
                // on OK, still counts positions from before the delete. Example: the slot's row is
                // 3. Deleting row 3 searches for a new row from 2 down to 0, then from 3 upward.
                // Deleting row 2 instead shifts the remembered row to 2, and if that row is still
                // selectable for this slot it stays chosen; otherwise the same search runs around
                // 2. Deleting a row after 3 leaves 3 as it is.
                AddList();

                // 削除前の選択インデックスを取得
                int TargetSelectedIndex = GetTargetSelectedIndex();

                //----------   選択データ次表示  ----------//
                if (index == TargetSelectedIndex)
                {
                    // 削除しても選択されてない場合
                    SetDefaultSelected(index);
                }
                else
                {
                    // 選択データが削除処理を行う場合
                    if (TargetSelectedIndex > index)
                        TargetSelectedIndex--;

                    // 同じデータが選択可能
                    if (FindSelectableData(TargetSelectedIndex)) return;

                    // 同じデータが選択できない場合
                    SetDefaultSelected(index);

                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択データ削除前の確認
        /// </summary>
        /// <param name="index">ソースの現在の選択行インデックス</param>
        /// <returns>削除できたら正</returns>
        private bool CheckDeletableData(int index)
        {
            // データが選択されているか
            if (index < 0)
            {
                MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                return false;
            }

            // ターゲットタイプが最低必要数目以下だったら
            if (listView.Items.Count <= MinItems)
            {
                // With two rows or fewer, no delete passes, whatever row is selected.
                MesBox.Show(Resources.WarMes_NoMoreData, MessageBoxIcon.Warning);
                return false;
            }

            // ターゲットタイプ１と２は消せない
            if (index == 0 || index == 1)
            {
                // Rows 0 and 1 can never be deleted, however many rows exist.
                MesBox.Show(Resources.WarMes_NoDeleteTarget12, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定したデータが選択可能かチェック
        /// </summary>
        /// <param name="i">現在選択している行</param>
        /// <returns>選択データがなかったら偽</returns>
        private bool FindSelectableData(int i)
        {
            // 指定したデータが選択可能かチェック
            if (IsSelectableTheIndex(i))
            {
                // A selectable row gets the marker icon, is scrolled into view and is tagged with
                // this form's slot; other rows keep their tags.
                ListViewSetIcon(i);
                listView.ScrollToSelectedItems(i);
                
                // ターゲットのタイプも指定されたタイプに書き換える
                TargetSetData target = GetTargetSetData(m_ListData, i);
                if (target != null)
                {
                    target.TargetSelectedType = m_TargetSelectedType;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ターゲット１、２の選択データ取得
        /// </summary>
        private int GetTargetSelectedIndex()
        {
            // Only Target2 has its own case here; Target3 and None read Target1's index, unlike
            // GetIndexTargetType.
            switch (m_TargetSelectedType)
            {
                case TargetSetData.TargetType.Target2:
                    return TargetSetReg.Target2Selected;
                default:
                    return TargetSetReg.Target1Selected;
            }
        }

        /// <summary>
        /// 削除データの一つ前の選択データから検索、それで見つからないなら次のデータから検索
        /// </summary>
        /// <param name="index">削除データの位置</param>
        private void SetDefaultSelected(int index)
        {
            // 削除データから一つ前の行から検索
            for (int i = index - 1; i >= 0; i--)
            {
                // Example: after deleting row 3 of six rows, rows 2, 1 and 0 are tried, then rows
                // 3 and 4 (the former rows 4 and 5). The first selectable row wins, and if none is
                // selectable, no row is tagged.
                if (FindSelectableData(i))
                    return;
            }
            
            // 削除データから一つ後の行から検索
            for (int i = index; i < m_ListData.Count; i++)
            {
                if (FindSelectableData(i))
                    return;
            }
        }

        /// <summary>
        /// ターゲットタイプの編集
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // インデックスの取得
                int index = listView.GetSelectedIndex();
                // An unselected or out-of-range index gives null, so Edit does nothing without a
                // selection.
                TargetSetData target = GetTargetSetData(m_ListData, index);
                if (target == null)
                {
                    return;
                }

                // 設定画面を表示
                using (TargetSetSingleEditForm form = new TargetSetSingleEditForm(target, index, m_Mode))
                {
                    // The list's own object goes to the dialog with its row index; only an OK
                    // result replaces the row, sets EditFlag and rebuilds the list.
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        // 編集結果を反映
                        EditEditAt(target, index);

                        // 編集したデータ有無のセット
                        EditFlag = true;

                        // リスト更新
                        AddList();

                        // 編集結果にフォーカスを当てる
                        ScrollToSelectedItems(index);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ターゲットタイプを再編集する
        /// </summary>
        /// <param name="input"></param>
        /// <param name="index"></param>
        private void EditEditAt(TargetSetData input, int index)
        {
            // The row is replaced by a fresh instance filled by Copy, so its position and all
            // other rows stay unchanged.
            TargetSetData data = new TargetSetData();
            data.Copy(input);

            // リストの編集する番地に書き換える
            m_ListData[index] = data;
        }

        /// <summary>
        ///　リストビューの選択内容が変更したときの処理
        /// </summary>
        private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int index = listView.GetSelectedIndex();
                // A cleared selection reports a negative index; the buttons and detail list then
                // keep their previous state.
                if (index < 0)
                {
                    return;
                }

                // ボタンの選択可能設定
                SetButtonEnabled(index);

                // 詳細リスト表示
                AddList_Detail(index);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 指定したデータが選択可能かチェック
        /// </summary>
        /// <param name="index">現在選択している行</param>
        /// <returns>指定したデータが選択可能なら正</returns>
        private bool IsSelectableTheIndex(int index)
        {
            TargetSetData target = GetTargetSetData(m_ListData, index);
            if (target == null)
            {
                return false;
            }

            // Example: in a form for Target1, a row tagged Target2 is not selectable, while rows
            // tagged Target1, Target3 or None are. In a form for Target3, rows tagged Target1 or
            // Target2 are not selectable.
            switch (target.TargetSelectedType)
            {
                case TargetSetData.TargetType.Target1:
                case TargetSetData.TargetType.Target2:
                    if (target.TargetSelectedType == m_TargetSelectedType)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case TargetSetData.TargetType.None:
                case TargetSetData.TargetType.Target3:
                default:
                    return true;
            }
        }

        /// <summary>
        /// その値が選択できない場合
        /// </summary>
        /// <param name="index">現在選択している行</param>
        /// <returns>警告メッセージ</returns>
        private string GetWarningMessage(int index)
        {
            // Starts at 1, which is also the number used for None and for any tag outside the
            // three slots.
            int targetNo = 1;

            TargetSetData target = GetTargetSetData(m_ListData, index);
            if (target == null)
            {
                return string.Empty;
            }

            switch (target.TargetSelectedType)
            {
                case TargetSetData.TargetType.Target1:
                    targetNo = 1;
                    break;
                case TargetSetData.TargetType.Target2:
                    targetNo = 2;
                    break;
                case TargetSetData.TargetType.Target3:
                    targetNo = 3;
                    break;
                default:
                    targetNo = 1;
                    break;
            }

            // The slot number is inserted into the resource text; for example, a row already
            // holding Target2 gives 2.
            return string.Format(Resources.WarMes_NoSelectUsingTarget, targetNo.ToString());
        }

        /// <summary>
        /// ターゲット情報オブジェクトの取得
        /// </summary>
        /// <param name="targetSetDatas">使用しているデータリストを指定</param>
        /// <param name="index">選択番号</param>
        /// <returns>ターゲット情報オブジェクト、失敗時ならNULL</returns>
        private static TargetSetData GetTargetSetData(List<TargetSetData> targetSetDatas, int index)
        {
            // リストの異常
            if (null == targetSetDatas) return null;

            // チェック
            if (index < 0 || targetSetDatas.Count <= index)
            {
                // A negative index, or one at or past Count, returns null instead of throwing.
                return null;
            }

            return targetSetDatas[index];
        }

        /// <summary>
        /// ボタンの選択可能設定
        /// </summary>
        /// <param name="index">選択番号</param>
        private void SetButtonEnabled(int index)
        {
            bool enable = IsSelectableTheIndex(index);

            // Edit and delete are enabled together for a selectable row and both disabled
            // otherwise; for rows 0 and 1, delete is then turned off again.
            ButtonEnabled = enable;

            // 現在選択しているデータがタイプ１か２のものだったら削除は不可能
            if (enable)
            {
                button_Delete.Enabled = (index == 0 || index == 1) ? false : true;
            }
        }



        /// <summary>
        /// ＯＫ選択
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                int index = listView.GetSelectedIndex();
                TargetSetData target = GetTargetSetData(m_ListData, index);
                if (target == null)
                {
                    return;
                }
                //----------   使用データを決定して、書き換え   ----------//
                // 使用を決めたデータを記録
                if (index >= 0)
                {
                    // TargetSetReg's current index is set here, ahead of the selectability check
                    // below, and that check's early return does not reset it.
                    TargetSetReg.SetCurrentIndex(index);
                }
                else
                {
                    MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                    return;
                }

                // 該当する設定のデータ確認
                if (!IsSelectableTheIndex(index))
                {
                    // メッセージの表示
                    MesBox.Show(GetWarningMessage(index), MessageBoxIcon.Warning);
                    return;
                }

                // ターゲットを選択解除
                ClearSelected();

                // 選択したデータの表示
                target.TargetSelectedType = m_TargetSelectedType;

                // ClearSelected and the tag above leave exactly one row holding this slot for
                // WriteTargetSelectedIndex to find. The indexes are stored on every OK; the list
                // is written only when EditFlag is set.
                WriteTargetSelectedIndex();
                WriteTargetSetListData();

                this.TargetSetData = target;

                // Closes with an OK result after TargetSetData has been set to the chosen row.
                base.CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択されているデータの保存
        /// </summary>
        private void WriteTargetSelectedIndex()
        {
            // Every row is scanned, and the last row tagged with a slot sets that slot's index. A
            // slot with no tagged row keeps its stored index, and Target3 tags are not written
            // here.
            for (int i = 0; i < m_ListData.Count; i++)
            {
                if (m_ListData[i].TargetSelectedType == TargetSetData.TargetType.Target1)
                {
                    TargetSetReg.Target1Selected = i;
                }
                if (m_ListData[i].TargetSelectedType == TargetSetData.TargetType.Target2)
                {
                    TargetSetReg.Target2Selected = i;
                }
            }
        }

        /// <summary>
        /// データの保存
        /// </summary>
        private void WriteTargetSetListData()
        {
            // 編集があったときだけ書き込む
            // なかったら書き込まない
            if (EditFlag)
            {
                // Example: with four rows, entries 0 to 3 are written, and an entry with
                // AverageCount -1 goes to index 4, after the last row.
                int index = 0;

                // データ保存
                foreach (TargetSetData data in m_ListData)
                {
                    TargetSetReg.Write(index, data);
                    index++;
                }

                // 最後に選択データなしを保存
                TargetSetData empty = new TargetSetData();
                empty.AverageCount = -1;
                TargetSetReg.Write(index, empty);
            }

        }

        /// <summary>
        /// キャンセル選択
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without setting TargetSetData, so it stays the object passed in; the
                // button is already disabled after any edit.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択を全取り消し（タイプ１、２限定）
        /// </summary>
        private void ClearSelected()
        {
            foreach (TargetSetData target in m_ListData)
            {
                // Only rows holding this form's slot become None; rows holding another slot keep
                // their tag.
                if (target.TargetSelectedType == m_TargetSelectedType)
                {
                    target.TargetSelectedType = TargetSetData.TargetType.None;
                }
            }
        }

        /// <summary>
        /// 指定した項目のアイコンを変更
        /// </summary>
        /// <param name="index">選択インデックス</param>
        private void ListViewSetIcon(int index)
        {
            int i = 0;
            // ターゲットのアイコンを変更する
            foreach (ListViewItem item in listView.Items)
            {
                // Image index 0 is the icon loaded in the constructor and -1 shows none, so only
                // the given row carries the marker; an out-of-range index clears all markers.
                item.ImageIndex = ((i == index) ? 0 : -1);
                i++;
            }
        }        

        
        /// <summary>
        /// リストスペックを作成する（ターゲットスペック）
        /// </summary>
        private void AddList()
        {
            const int COLUMN = 6; // 列数(目安)
            object[] array = new object[COLUMN];

            // リストをクリア
            listView.Items.Clear();

            int rowIndex = 0; // 行
            foreach (TargetSetData data in m_ListData)
            {
                int columnIndex = 0; // 列
                // Row numbers are 1-based: the first set is shown as 1.
                array[columnIndex++] = (rowIndex + 1).ToString();

                // 平均回数
                // 補正用の場合は１で統一する
                if (m_Mode == false)
                {
                    // Outside correction mode the stored average count is shown; in correction
                    // mode the else branch shows 1 for every row.
                    array[columnIndex++] = data.AverageCountStr;
                }
                else
                {
                    int value = 1;
                    array[columnIndex++] = value.ToString();
                }

                array[columnIndex++] = AppResources.ToString_PrismConst(data.PrismConst);
                array[columnIndex++] = data.TargetKindStr;
                // The height goes into the row as the object itself, not as a string formatted
                // here.
                array[columnIndex++] = data.HeightTarget;
                array[columnIndex++] = data.AccuracyStr;

                // リストにいれる
                listView.AddList(array);
                rowIndex++;
            }
        }


        /// <summary>
        /// 詳細リストスペックを作成する
        /// </summary>
        /// <param name="index">詳細リスト表示インデックス</param>
        private void AddList_Detail(int index)
        {
            // スペック表作成
            const int COLUMN = 2; // 列数(目安)
            // One array is reused for all five detail rows, each holding a caption and a value, in
            // the same order as the upper list's columns.
            object[] array = new object[COLUMN];

            // リストをクリア
            listView_Detail.Items.Clear();

            // インデックスで該当するターゲットセットを取得
            TargetSetData data = GetTargetSetData(m_ListData, index);
            if (data == null)
                return;

            // 平均回数
            array[0] = Resources.TargetSet_AverageCount;
            // Same rule as AddList: correction mode shows 1 as the average count.
            if (m_Mode == false)
            {
                array[1] = data.AverageCountStr;
            }
            else
            {
                int value = 1;
                array[1] = value.ToString();
            }
            listView_Detail.AddList(array);

            // プリズム定数
            array[0] = Resources.TargetSet_PrismConst;
            array[1] = AppResources.ToString_PrismConst(data.PrismConst);
            listView_Detail.AddList(array);

            // ターゲット
            array[0] = Resources.TargetSet_Target;
            array[1] = data.TargetKindStr;
            listView_Detail.AddList(array);

            // ターゲット高さ
            array[0] = Resources.TargetSet_HT;
            array[1] = data.HeightTarget;
            listView_Detail.AddList(array);

            // 精度認証
            array[0] = Resources.TargetSet_Accuracy;
            array[1] = data.AccuracyStr;
            listView_Detail.AddList(array);
        }

        /// <summary>
        /// 指定された行にフォーカスを合わせる
        /// </summary>
        /// <param name="index"></param>
        private void ScrollToSelectedItems(int index)
        {
            if (0 <= index && index < listView.Items.Count)
            {
                // Marks the row with image 0, then runs the selection handler, which updates the
                // buttons and the detail list from the list view's selected index. AddList_Detail
                // then fills the detail list for the given index directly.
                listView.Items[index].ImageIndex = 0;
                listView.ScrollToSelectedItems(index);
                Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
                AddList_Detail(index);
            }
        }

        #endregion


        #region 内部フィールド

        /// <summary>データ</summary>
        private List<TargetSetData> m_ListData = new List<TargetSetData>();

        /// <summary>画面に渡されたターゲットセット</summary>
        private TargetSetData m_TargetSetData;

        /// <summary> 選択ターゲットタイプ </summary>
        private TargetSetData.TargetType m_TargetSelectedType;

        /// <summary>選択前のインデックスの記録</summary>
        private int m_SelectedIndexOld = -1;

        /// <summary> 補正用ON/OFFモード </summary>
        private bool m_Mode;

        #endregion

        #region 設計者により生成されたコード
              
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BaseListView listView;
        private System.Windows.Forms.ImageList imageList;
        private BaseListView listView_Detail;
        private BaseButtonLap button_Cancel;
        private BaseButton button_Delete;
        private BaseButton button_Edit;

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer container and the components created with it, such as the
                // two list views.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetSetSelectForm));
            this.listView = new BaseListView(this.components);
            this.imageList = new System.Windows.Forms.ImageList();
            this.listView_Detail = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView_Detail);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.SmallImageList = this.imageList;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // imageList
            // 
            resources.ApplyResources(this.imageList, "imageList");
            // 
            // listView_Detail
            // 
            resources.ApplyResources(this.listView_Detail, "listView_Detail");
            this.listView_Detail.Name = "listView_Detail";
            // 
            // TargetSetSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_tgtset";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "TargetSetSelectForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// ボタンのインスタンス設定
        /// </summary>
        private void SetButtonInstance()
        {
            // Delete and edit are the base form's second and third buttons, the same ones
            // InitializeComponent wires to the delete and edit handlers.
            button_Cancel = base.ButtonCancel;
            button_Delete = this.button_Second;
            button_Edit = this.button_Third;
        }

        /// <summary>
        /// 削除と編集のボタンが使用すか否かを決める指定
        /// </summary>
        private bool ButtonEnabled
        {
            set
            {
                // Sets both buttons to the same value; SetButtonEnabled then adjusts delete for
                // rows 0 and 1.
                button_Edit.Enabled = value;
                button_Delete.Enabled = value;
            }
        }
               
        /// <summary>
        /// ターゲットタイプを新規登録
        /// </summary>
        private void button_New_Click(object sender, System.EventArgs e)
        {
            // These designer-wired handlers forward to the Event_ methods, which hold the logic
            // and show any exception to the user.
            Event_ButtonNew_Click(sender, e);
        }

        /// <summary>
        /// 選択データ削除
        /// </summary>
        private void button_Delete_Click(object sender, System.EventArgs e)
        {
            Event_ButtonDelete_Click(sender, e);
        }

        /// <summary>
        /// ターゲットタイプの編集
        /// </summary>
        private void button_Edit_Click(object sender, System.EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// リストビューの選択変更
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// OK選択
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// キャンセル選択
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        #endregion
    }
}
