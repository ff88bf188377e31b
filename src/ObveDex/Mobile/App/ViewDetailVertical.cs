/*
 * Shows the details of one vertical alignment point, the one selected in a list view owned by the
 * caller, and lets the user page through, add, delete and edit points. Two list views are
 * involved: m_listView is the caller's list, whose selection drives everything, and this.listView
 * is the form's own two-column Label/Data grid, rebuilt by SetDataGridItem on every selection
 * change. New and Delete change the database, m_listView and m_listViewVertical.PVIList together,
 * then call SetDataGridItem and ButtonEnableSetting to bring the form back in line. EditFlag
 * reports to the caller whether any change succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;


using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 縦断データ画面
    /// </summary>
    sealed partial class ViewDetailVertical : BaseFormNextPrev
    {
        #region メンバー
        /// <summary>
        /// The caller's list view, not the designer's this.listView; its selected index picks the
        /// point shown, and Prev/Next move that selection.
        /// </summary>
        BaseListView m_listView;            // リストビュー
        /// <summary>
        /// Its PVIList is kept index-aligned with m_listView.Items, and Delete depends on that by
        /// removing the same index from both.
        /// </summary>
        ListViewVertical m_listViewVertical;
        DataCenter m_Instance;              // データセンター
        /// <summary>
        /// Set to true after any successful new, delete or edit; nothing in this class sets it back
        /// to false once the constructor has run.
        /// </summary>
        bool m_editFlag = false;            // 入力フラグ
        #endregion メンバー

        #region コード自動生成の後処理
        /// <summary>
        /// ボタンインスタンスの再設定
        /// </summary>
        private void SetButtonInstance()
        {
            // The designer declares button_New/Delete/Edit but never creates them, so they are
            // pointed at the base form's first three buttons here; without this the constructor
            // and ButtonEnableSetting would dereference null.
            this.button_New = this.button_First;
            this.button_Delete = this.button_Second;
            this.button_Edit = this.button_Third;
        }

        /// <summary>
        /// These designer-wired handlers only forward to the Event_* methods in the イベント region.
        /// </summary>
        private void button_ListView_Click(object sender, EventArgs e)
        {
            Event_ButtonListView_Click(sender, e);
        }

        private void button_New_Click(object sender, EventArgs e)
        {
            Event_ButtonNew_Click(sender, e);
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            Event_ButtonDelete_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        private void button_AllMap_Click(object sender, EventArgs e)
        {
            Event_ButtonAllMap_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }
        #endregion コード自動生成の後処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="listView">平面リストビュー</param>
        /// <param name="listViewVertical">縦断リストビュー</param>
        public ViewDetailVertical(DataCenter dc, BaseListView listView, ListViewVertical listViewVertical)
        {
            // Must come first so that the base-class buttons exist when SetButtonInstance aliases
            // them.
            InitializeComponent();
            SetButtonInstance();
            m_Instance = dc;
            m_listView = listView;
            m_listViewVertical = listViewVertical;
            m_editFlag = false;

            // 路線名
            this.label_RoadName.Text = RoadInfoPrmIO.GetRoadName();

            // ファイル共有フォルダの場合は、新規/削除/編集ボタンを表示しない。
            if (!string.IsNullOrEmpty(dc.DBConnection.GetXmlPathFromDB()))
            {
                // A non-empty XML path from the database hides the editing buttons, leaving only
                // navigation and the overall map.
                this.button_New.Visible = false;
                this.button_Delete.Visible = false;
                this.button_Edit.Visible = false;
            }

            // Columns must exist before SetDataGridItem adds rows, and the grid must be filled
            // before ButtonEnableSetting reads the selection state.
            InitListView();
            SetDataGridItem();
            ButtonEnableSetting();
        }

        /// <summary>
        /// リストビューの初期化
        /// </summary>
        private void InitListView()
        {
            // Clears rows only; columns are added right after, so this method is meant to run
            // once.
            this.listView.Items.Clear();

            // Label column fixed at 240; the data column takes ColumnsWidthMax from BaseListView.
            this.listView.AddColumns("Label", 240);
            this.listView.AddColumns("Data", this.listView.ColumnsWidthMax);
        }

        /// <summary>
        /// 編集済みフラグプロパティ
        /// </summary>
        public bool EditFlag
        {
            // Read only; callers check it after the dialog closes to decide whether the vertical
            // data changed.
            get
            {
                return m_editFlag;
            }            
        }

        #region イベント
        /// <summary>
        /// ボタン処理（全体表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonAllMap_Click(object sender, EventArgs e)
        {
            // Opens the whole vertical map modally; nothing on this form is refreshed afterwards.
            using (MapVerticalForm frm = new MapVerticalForm(m_Instance))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// ボタン処理（リストへ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListView_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button leads here and only closes the form; changes were already written
                // to the database as each one was made.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// ボタン処理（新規）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // 未設定の場合
                if (!m_Instance.Horizontal.Length.HasValue || (double)m_Instance.Horizontal.Length <= 0)
                {
                    // A new point is refused unless the horizontal alignment length is set and
                    // positive, e.g. a null or 0 Length stops here.
                    MesBox.Show(Properties.Resources.MessageNotCenterLine, MessageBoxIcon.Warning);
                    return;
                }

                // 縦断データ画面
                using (InputVerticalForm frm = new InputVerticalForm(this.m_Instance, null, InputVerticalForm.InputMode.NewInput))
                {
                    frm.ShowDialog();
                    // A non-empty PVIList on the input form is treated as the sign that something
                    // was saved; an empty one leaves everything untouched.
                    if (0 < frm.PVIList.Count)
                    {
                        // The index is captured before SetDataListView rebuilds the caller's list,
                        // so the same row position can be reselected afterwards.
                        int selectedIndex = ListViewVertical.GetSelectedIndex(m_listView);
                        m_listViewVertical.SetDataListView();
                        m_listView.ScrollToSelectedItems(selectedIndex);
                        SetDataGridItem();
                        ButtonEnableSetting();
                        m_editFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// ボタン処理（削除）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // A negative index means no row is selected, and the click does nothing.
                int selectedIndex = ListViewVertical.GetSelectedIndex(m_listView);
                if (0 <= selectedIndex)
                {
                    if (DialogResult.Yes == MesBox.Show(Properties.Resources.MessageQue_Delete, MessageBoxIcon.Question))
                    {
                        int id = ListViewVertical.GetSelectedID(m_listView, selectedIndex);
                        // The database row is deleted before the in-memory lists, so an exception
                        // from the database leaves both lists unchanged.
                        DbPVIPnt.DeleteFromDB(m_Instance.DBConnection, id);

                        // Both removals use the same index, which only holds while
                        // m_listView.Items and PVIList stay in the same order.
                        m_listView.Items.RemoveAt(selectedIndex);
                        m_listViewVertical.PVIList.RemoveAt(selectedIndex);

                        // The next row slides into the deleted position; e.g. deleting index 2 of
                        // 5 selects the new index 2, while deleting the last row (index 4) selects
                        // the new last row, index 3.
                        if (selectedIndex < m_listView.Items.Count)
                        {
                            m_listView.ScrollToSelectedItems(selectedIndex);
                        }
                        else
                        {
                            m_listView.ScrollToSelectedItems(m_listView.Items.Count - 1);
                        }

                        SetDataGridItem();
                        ButtonEnableSetting();
                        m_editFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }


        }

        /// <summary>
        /// ボタン処理（編集）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = ListViewVertical.GetSelectedIndex(m_listView);
                if (0 <= selectedIndex)
                {
                    int id = ListViewVertical.GetSelectedID(m_listView, selectedIndex);
                    // The point is loaded again from the database by the ID held in the list row,
                    // so the input form edits stored values, not the list text.
                    DbPVIPnt dbPVI = DbPVIPnt.SearchDB(m_Instance.DBConnection, id);

                    using (InputVerticalForm frm = new InputVerticalForm(this.m_Instance, dbPVI, InputVerticalForm.InputMode.Edit))
                    {
                        frm.ShowDialog();
                        // Only the detail grid is refreshed after an edit; the caller's list and
                        // the button states are left as they were.
                        if (0 < frm.PVIList.Count)
                        {
                            SetDataGridItem();
                            m_editFlag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// ボタン処理(キャンセル)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the OK path: closes without rolling back anything already saved.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// ボタン処理（前へ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Prev and Next move the caller's selection and then rebuild the grid and the
                // button states from it.
                int index = GetPrevIndex();
                if (0 <= index)
                {
                    m_listView.ScrollToSelectedItems(index);
                    SetDataGridItem();
                    ButtonEnableSetting();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン処理（次へ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                int index = GetNextIndex();
                if (0 <= index)
                {
                    m_listView.ScrollToSelectedItems(index);
                    SetDataGridItem();
                    ButtonEnableSetting();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニュー処理（端末終了押下処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Ending through the menu asks first and then closes through CloseOK, not Close.
                DialogResult res = MesBox.Show(Properties.Resources.MessageExsitVertical, MessageBoxIcon.Question);
                if (DialogResult.Yes == res)
                {
                    CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion イベント

        #region プライベート関数
        /// <summary>
        /// 前へ移動する先のインデックスを取得
        /// </summary>
        /// <returns>移動先のインデックス（未選択の場合は-1）</returns>
        private int GetPrevIndex()
        {
            // Returns -1 with no selection so the caller can skip the move; otherwise the result
            // is clamped to the first row, e.g. 0 gives -1 and is clamped to 0.
            int index = m_listView.GetSelectedIndex();
            if (index < 0)
            {
                return -1;
            }

            index--;
            if (index < 0)
            {
                index = 0;
            }

            return index;
        }

        /// <summary>
        /// 次へ移動する先のインデックスを取得
        /// </summary>
        /// <returns>移動先のインデックス（未選択の場合は-1）</returns>
        private int GetNextIndex()
        {
            int index = m_listView.GetSelectedIndex();
            if (index < 0)
            {
                return -1;
            }

            // Clamped to the last row: with 4 items and index 3, 4 becomes 3 again.
            index++;
            if (index >= m_listView.Items.Count)
            {
                index = m_listView.Items.Count - 1;
            }

            return index;
        }

        /// <summary>
        /// 選択されたアイテムをデータグリッドビューに表示
        /// </summary>
        private void SetDataGridItem()
        {
            // With no selection the grid is simply cleared in the else branch.
            int selectedIndex = ListViewVertical.GetSelectedIndex(m_listView);
            if (0 <= selectedIndex)
            {
                int id = ListViewVertical.GetSelectedID(m_listView, selectedIndex);
                DbPVIPnt dbPVIPnt = DbPVIPnt.SearchDB(m_Instance.DBConnection, id);
                Distance frontSlope = Distance.DataEmpty;
                Distance rearSlope = Distance.DataEmpty;
                Distance front = Distance.DataEmpty;
                Distance end = Distance.DataEmpty;

                // 前の勾配
                if (selectedIndex > 0)
                {
                    // The grade toward the previous point is only computed when one exists; for
                    // the first row frontSlope stays DataEmpty.
                    int beforeID = ListViewVertical.GetSelectedID(m_listView, selectedIndex - 1);
                    DbPVIPnt beforePVIPnt = DbPVIPnt.SearchDB(m_Instance.DBConnection, beforeID);

                    // Grade is the rise over the run between cumulative distances, e.g. PH 10.0 to
                    // 12.0 across distances 100 to 200 gives 2/100 = 0.02, shown as 2 after the
                    // ×100 below.
                    front = (dbPVIPnt.PH - beforePVIPnt.PH) / (dbPVIPnt.CumulativeDist - beforePVIPnt.CumulativeDist);
                    frontSlope = front * 100;

                    // A NaN grade, e.g. from two points with the same distance and elevation, is
                    // shown as empty rather than as NaN.
                    if (double.IsNaN(frontSlope))
                    {
                        frontSlope = Distance.DataEmpty;
                    }
                }

                // 次の勾配
                if (selectedIndex < m_listView.Items.Count - 1)
                {
                    int nextID = ListViewVertical.GetSelectedID(m_listView, selectedIndex + 1);
                    DbPVIPnt nextPVIPnt = DbPVIPnt.SearchDB(m_Instance.DBConnection, nextID);

                    end = (nextPVIPnt.PH - dbPVIPnt.PH) / (nextPVIPnt.CumulativeDist - dbPVIPnt.CumulativeDist);
                    rearSlope = end * 100;

                    if (double.IsNaN(rearSlope))
                    {
                        rearSlope = Distance.DataEmpty;
                    }
                }

                // The grid is only cleared after all lookups above have finished, so an exception
                // thrown there leaves the previous contents in place.
                this.listView.Items.Clear();
                List<DbBrake> brakeList = m_Instance.BrakeList;
                // The station number and the added distance are worked out from the cumulative
                // distance using the horizontal alignment and the break list.
                NumberPoint np = new NumberPoint(m_Instance.Horizontal,brakeList);
                        
                np.CalcStationNo(dbPVIPnt.CumulativeDist);

                this.listView.AddList(new object[] { Properties.Resources.VerticalStationNo,np.StationNO .ToString ()});
                this.listView.AddList(new object[] { Properties.Resources.VerticalAddDist, AppResources.ToString(np.AddDist, true) });
                this.listView.AddList(new object[] { Properties.Resources.VerticalCumulative, AppResources.ToString(dbPVIPnt.CumulativeDist, true) });
                this.listView.AddList(new object[] { Properties.Resources.VerticalElevation, AppResources.ToString(dbPVIPnt.PH, true) });
                // A NaN curve length is shown as 0; this only changes the object loaded for
                // display.
                if (dbPVIPnt.VCL.HasValue && double.IsNaN(dbPVIPnt.VCL))
                {
                    dbPVIPnt.VCL = 0;
                }
                this.listView.AddList(new object[] { Properties.Resources.VerticalCurveLength, AppResources.ToString(dbPVIPnt.VCL, true) });
                // A zero or missing curve length forces both VCL and VCR to 0, so the radius row
                // shows 0.
                if (dbPVIPnt.VCL.HasValue && dbPVIPnt.VCL != 0)
                {
                    if (!dbPVIPnt.VCR.HasValue)
                    {
                        // The radius is only derived when it is not stored, both neighbouring
                        // grades exist and they differ; a point at either end of the list never
                        // gets one.
                        if (end.HasValue &&
                           front.HasValue &&
                           !double.IsNaN(end) &&
                           !double.IsNaN(front) &&
                           (end - front) != 0)
                        {
                            // Uses the raw grades, not the percentages: VCL 60, front 0.02, end
                            // -0.01 gives |60 / -0.03| = 2000; nothing in this method writes the
                            // value back to the database.
                            dbPVIPnt.VCR = Math.Abs(dbPVIPnt.VCL / (end - front));
                        }
                    }
                }
                else
                {
                    dbPVIPnt.VCL = 0;
                    dbPVIPnt.VCR = 0;
                }
                this.listView.AddList(new object[] { Properties.Resources.VerticalRadius, AppResources.ToString(dbPVIPnt.VCR, true) });
                this.listView.AddList(new object[] { Properties.Resources.VerticalFrontSlope, AppResources.ToString_rVp((double)frontSlope) });
                this.listView.AddList(new object[] { Properties.Resources.VerticalRearSlope, AppResources.ToString_rVp((double)rearSlope) });
            }
            else
            {
                this.listView.Items.Clear();
            }
        }

        /// <summary>
        /// ボタンEnableのセット
        /// </summary>
        private void ButtonEnableSetting()
        {
            // Delete/Edit depend only on whether a row is selected, while Prev/Next also depend on
            // its position: with 3 items and index 2 selected, Prev is on and Next is off.
            int selectedIndex = ListViewVertical.GetSelectedIndex(m_listView);
            if (selectedIndex < 0)
            {
                button_Prev.Enabled = false;
                button_Next.Enabled = false;
                this.button_Delete.Enabled = false;
                this.button_Edit.Enabled = false;
                return;
            }
            else
            {
                this.button_Delete.Enabled = true;
                this.button_Edit.Enabled = true;
            }

            // A single row disables both navigation buttons, checked before the first/last cases
            // because index 0 would otherwise turn Next on.
            if (m_listView.Items.Count == 1)
            {
                button_Prev.Enabled = false;
                button_Next.Enabled = false;
                return;
            }

            if (selectedIndex == 0)
            {
                button_Prev.Enabled = false;
                button_Next.Enabled = true;
                return;
            }
            else if (m_listView.Items.Count - 1 == selectedIndex)
            {
                button_Prev.Enabled = true;
                button_Next.Enabled = false;
                return;
            }

            button_Prev.Enabled = true;
            button_Next.Enabled = true;
        }

        #endregion プライベート関数

    }
}
