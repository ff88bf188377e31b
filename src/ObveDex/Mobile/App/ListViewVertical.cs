/*
 * Shows the PVI points of the current vertical alignment as a list, one row per point with a
 * station name, cumulative distance and elevation, read from the database and sorted by cumulative
 * distance. The constructor builds the columns and fills the list, and each new, edit or detail
 * dialog that reports changes causes the list to be re-read through SetDataListView and m_editFlag
 * to be set. Delete removes a point from the database, the list view row and m_pviList at the same
 * index, so list order and m_pviList order must match. Cancel, OK and the end menu close only
 * after CheckEditData approves. When the database returns a non-empty XML path, the new, delete
 * and edit buttons are hidden, and the start/end type repair and the close-time curve check are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 縦断設計リスト画面
    /// </summary>
    internal sealed class ListViewVertical : BaseFormNextPrev
    {
        #region メンバー変数

        // ボタン
        private BaseButton button_Edit;
        private BaseButton button_New;
        private BaseButton button_Delete;
        private BaseButtonLap button_Detail;

        // デザイナで使用する変数
        private System.ComponentModel.IContainer components;       // コンポーネントコレクション
        private System.Windows.Forms.Label label_RoadName;
        private System.Windows.Forms.Label label_RoadNameTitle;
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// リストView
        /// </summary>
        private BaseListView listView;

        /// <summary>
        /// PVIリスト
        /// </summary>
        private List<DbPVIPnt> m_pviList;
        /// <summary>
        /// データセンター
        /// </summary>
        private DataCenter m_Instance;

        /// <summary>
        /// ブレークポイントイベントの情報
        /// </summary>
        private List<DbBrake> m_brake;
        /// <summary>
        /// 接頭辞
        /// </summary>
        private string m_prefix;

        /// <summary>
        /// データが編集されたスフラグ
        /// </summary>
        private bool m_editFlag;

        #endregion

        #region 画面の初期化処理
        /// <summary>
        /// Gives the base form's generic buttons their roles on this screen. It must run after
        /// InitializeComponent, which wires the click handlers to those same buttons. It must also
        /// run before any code touches button_New, button_Delete, button_Edit or button_Detail,
        /// because those fields are null until then.
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_Detail = this.ButtonOK;
            this.button_New = this.button_First;
            this.button_Delete = this.button_Second;
            this.button_Edit = this.button_Third;
        }

        // 確認ボタン
        private void button_Detail_Click(object sender, System.EventArgs e) { this.Event_ButtonDetail_Click(sender, e); }
        // 新規ボタン
        private void button_New_Click(object sender, System.EventArgs e) { this.Event_ButtonNew_Click(sender, e); }
        // 削除ボタン
        private void button_Delete_Click(object sender, System.EventArgs e) { this.Event_ButtonDelete_Click(sender, e); }
        // 編集ボタン
        private void button_Edit_Click(object sender, System.EventArgs e) { this.Event_ButtonEdit_Click(sender, e); }
        // 全体図ボタン
        private void button_AllMap_Click(object sender, System.EventArgs e) { this.Event_ButtonAllMap_Click(sender, e); }
        // キャンセルボタン
        private void form_ButtonCancel_Click(object sender, System.EventArgs e) { this.Event_ButtonCancel_Click(sender, e); }
        #endregion

        #region リソース破棄処理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the image list and the list view created
            // in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_RoadName = new System.Windows.Forms.Label();
            this.label_RoadNameTitle = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Text = "新規";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Text = "全体図";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_AllMap_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.label_RoadName);
            this.panel_Top.Controls.Add(this.label_RoadNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(630, 415);
            // 
            // label_RoadName
            // 
            this.label_RoadName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RoadName.Location = new System.Drawing.Point(48, 5);
            this.label_RoadName.Name = "label_RoadName";
            this.label_RoadName.Size = new System.Drawing.Size(551, 20);
            this.label_RoadName.TabIndex = 1;
            this.label_RoadName.Text = "路線名";
            // 
            // label_RoadNameTitle
            // 
            this.label_RoadNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RoadNameTitle.Location = new System.Drawing.Point(0, 5);
            this.label_RoadNameTitle.Name = "label_RoadNameTitle";
            this.label_RoadNameTitle.Size = new System.Drawing.Size(48, 20);
            this.label_RoadNameTitle.TabIndex = 2;
            this.label_RoadNameTitle.Text = "路線:";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 28);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(630, 380);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // ListViewVertical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Cancel;
            this.ButtonOKType = ButtonOKType.Detail;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "design_vertical";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndString = "縦断データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "ListViewVertical";
            this.PanelBottom = false;
            this.Text = "縦断データ";
            this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 公開
        /// <summary>
        /// データが編集されたスフラグ
        /// </summary>
        public bool EditFlag
        {
            // Set to true after any detail edit, new entry or deletion on this form. Nothing here
            // ever resets it, so it means "changed at least once since the form opened".
            get { return m_editFlag; }
        }

        /// <summary>
        /// PVIリストを返却する
        /// </summary>
        /// <returns>PVIリスト</returns>
        internal List<DbPVIPnt> PVIList
        {
            // Returns the list last loaded by ReadDbPVIPnt. It is null if no load has reached the
            // database call yet, for example when VerticalID is 0 on the first load.
            get { return m_pviList; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        public ListViewVertical(DataCenter dc)
        {
            // Shows a wait cursor while the form loads the database contents. The finally block
            // restores the cursor even when loading throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                InitializeComponent();
                m_Instance = dc;
                this.SetButtonInstance();
                // The break list is kept so that AddList can compute station numbers for points
                // that have no cross-section name.
                this.m_brake = dc.BrakeList;

                this.label_RoadName.Text = RoadInfoPrmIO.GetRoadName();
                // A non-empty XML path hides the editing buttons and leaves only detail viewing
                // and the overall map.
                if (!string.IsNullOrEmpty(dc.DBConnection.GetXmlPathFromDB()))
                {
                    this.button_New.Visible = false;
                    this.button_Delete.Visible = false;
                    this.button_Edit.Visible = false;
                }

                // InitListView must come first, because it sets m_prefix and fills the image list
                // that AddList uses for every row.
                this.InitListView();
                this.SetDataListView();
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region リストビュー制御

        /// <summary>
        /// リストビューの初期化
        /// </summary>
        private void InitListView()
        {
            //選択方法を変更する
            this.listView.SelectMode = true;
            // Allows only one selected row, so GetSelectedIndex returns a single row index.
            this.listView.MaxSelect = 1;

            //リストビューの幅を取得
            int width = this.listView.Width / 3;

            //カラム数を定義
            this.listView.AddColumns(Mobile.App.Properties.Resources.PointName, width - 10, false);
            // Each column takes a third of the list width and the first one is 10 px narrower. For
            // a width of 630 that gives 210, so the columns are 200, 210 and 210. AddList also
            // passes a fourth value, the PVI ID, which GetSelectedID reads back from SubItems[3].
            this.listView.AddColumns(Mobile.App.Properties.Resources.Cumulative + "    ", width, HorizontalAlignment.Right, false);
            this.listView.AddColumns(Mobile.App.Properties.Resources.Elevation + "    ", width, HorizontalAlignment.Right, false);
            this.listView.Items.Clear();

            //接頭辞
            this.m_prefix = RoadInfoPrmIO.GetPrefix(m_Instance);

            //イメージリストをビューワにセット
            this.listView.SmallImageList = this.imageList;

            //Iconリスト
            Icon mark = AppResources.LoadIcon(IconType.MarkP);
            // Image index 0 is the MarkP icon and index 1 is the Mark icon. AddList uses index 1
            // for points with a nonzero vertical curve length.
            Icon mark2 = AppResources.LoadIcon(IconType.Mark);

            //イメージサイズを指定する
            this.imageList.ImageSize = new Size(mark.Width, mark.Height);

            //マーク画像を追加する
            this.imageList.Images.Add(mark);
            this.imageList.Images.Add(mark2);
        }
        #endregion

        /// <summary>
        /// 詳細設定画面を表示する
        /// </summary>
        private void Event_ButtonDetail_Click(object sender, System.EventArgs e)
        {
            // Opens the detail dialog for the selected row only. When no row is selected,
            // GetSelectedIndex returns -1 and nothing happens.
            try
            {
                //リストビューの選択行のインデックスを取得
                int index = GetSelectedIndex(this.listView);
                //選択行のでデータが存在する場合
                if (index >= 0)
                {
                    //縦断詳細設定画面を作成
                    using (ViewDetailVertical viewDetailVertical = new ViewDetailVertical(this.m_Instance, this.listView, this))
                    {
                        // The dialog gets the list view and this form, and its result is read only
                        // after the dialog has closed.
                        DialogResult res = viewDetailVertical.ShowDialog();
                        // The list is reloaded whenever the dialog reports edits, whatever button
                        // closed it.
                        if (viewDetailVertical.EditFlag)
                        {
                            this.SetDataListView();
                            this.m_editFlag = true;
                        }

                        //OKボタンで閉じられた場合
                        if (res == DialogResult.OK && CheckEditData())
                        {
                            // OK from the detail dialog closes this form too, but only if
                            // CheckEditData passes. Otherwise the form stays open after the
                            // warning.
                            CloseOK();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 縦断入力画面を表示する
        /// </summary>
        private void Event_ButtonNew_Click(object sender, System.EventArgs e)
        {
            // Needs a horizontal alignment with a positive length. A null length or a length of 0
            // or less shows a warning and opens no dialog.
            try
            {
                //平面線形のデータが存在しない場合
                if (this.m_Instance.Horizontal.Length == null || 0 >= (double)this.m_Instance.Horizontal.Length)
                {
                    //警告メッセージを表示する
                    MesBox.Show(Mobile.App.Properties.Resources.MessageNotCenterLine, MessageBoxIcon.Warning);
                    return;
                }

                //縦断入力画面を作成
                using (InputVerticalForm inputVerticalForm = new InputVerticalForm(this.m_Instance, null, InputVerticalForm.InputMode.NewInput))
                {
                    // The dialog counts as successful when its PVIList is not empty. Only then is
                    // the list reloaded and the edit flag set.
                    inputVerticalForm.ShowDialog();
                    //PVI情報登録が正常に行われた場合
                    if (0 < inputVerticalForm.PVIList.Count)
                    {
                        this.SetDataListView();
                        this.m_editFlag = true;
                    }

                }
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択行を削除する
        /// </summary>
        private void Event_ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // Deletes the selected point after the user confirms. m_pviList is the same list
            // object that ReadDbPVIPnt stored in the data center's PVIPntList, so the RemoveAt
            // also shows up there. For example, with 3 rows and row 2 deleted, the count becomes
            // 2, which equals the index, so the index moves to 1 and that row is scrolled into
            // view. Deleting the only row gives index -1 and a count of 0, so the delete, edit and
            // detail buttons are disabled.
            try
            {
                //リストビューの選択行のインデックスを取得
                int index = GetSelectedIndex(this.listView);
                //選択行のでデータが存在する場合
                if (index >= 0)
                {
                    //本当に削除してもよろしいですか
                    if (MesBox.Show(Mobile.App.Properties.Resources.MessageQue_Delete, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //PVIIDを取得
                        int pviID = GetSelectedID(this.listView, index);

                        //DBのPVIから削除
                        DbPVIPnt.DeleteFromDB(this.m_Instance.DBConnection, pviID);
                        //リストビューのselectedIndex行を削除
                        this.listView.Items.RemoveAt(index);
                        //PVIリストのindex行を削除
                        m_pviList.RemoveAt(index);

                        //indexがリストビューの行数と等しい場合
                        if (index == this.listView.Items.Count)
                        {
                            //select行を一つ上の行に変更する
                            index = this.listView.Items.Count - 1;
                        }
                        //indexが0以上かつアイテム数が0以上
                        if (0 <= index && 0 < this.listView.Items.Count)
                        {
                            //選択行をスクロールで表示する
                            this.listView.ScrollToSelectedItems(index);
                        }
                        //アイテム数が0の場合
                        else
                        {
                            //編集・削除・詳細ボタンを無効化する
                            this.button_Delete.Enabled
                                = this.button_Edit.Enabled
                                = this.button_Detail.Enabled = false;
                        }
                        // Set only after a confirmed deletion. Declining the question or having no
                        // selection leaves the flag unchanged.
                        this.m_editFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 縦断編集画面を表示する
        /// 
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                //リストビューの選択行のインデックスを取得
                int index = GetSelectedIndex(this.listView);
                //選択行のでデータが存在する場合
                if (index >= 0)
                {
                    //PVIIDを取得
                    int pviID = GetSelectedID(this.listView, index);

                    // Loads the point again from the database by its ID, instead of using the
                    // m_pviList entry, so the edit dialog starts from the stored values.
                    DbPVIPnt pvi = DbPVIPnt.SearchDB(this.m_Instance.DBConnection, pviID);

                    //縦断入力画面を作成
                    using (InputVerticalForm inputVerticalForm = new InputVerticalForm(this.m_Instance, pvi, InputVerticalForm.InputMode.Edit))
                    {
                        // As with new entry, success is judged by whether the dialog's PVIList
                        // contains any points.
                        inputVerticalForm.ShowDialog();
                        //PVI情報登録が正常に行われた場合
                        if (0 < inputVerticalForm.PVIList.Count)
                        {
                            this.SetDataListView();
                            this.m_editFlag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 全体図画面を表示する
        /// </summary>
        private void Event_ButtonAllMap_Click(object sender, System.EventArgs e)
        {
            // Opens the overall map modally. It sets no edit flag and does not reload the list.
            using (MapVerticalForm mapVerticalForm = new MapVerticalForm(this.m_Instance))
            {
                mapVerticalForm.ShowDialog();
            }
        }

        #region キャンセルボタンクリックイベント
        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Cancel closes with a plain Close, but only when CheckEditData allows it. A
                // failed check keeps the form open.
                if (CheckEditData())
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                //例外メッセージ
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            // The end menu asks for confirmation first, then runs CheckEditData, then closes with
            // an OK result.
            try
            {
                //縦断設計を終了しますか
                if (DialogResult.Yes == MesBox.Show(Mobile.App.Properties.Resources.MessageExsitVertical, MessageBoxIcon.Question))
                {
                    if (CheckEditData())
                    {
                        //ダイアログをOKで閉じる
                        this.CloseOK();
                    }
                }
            }
            catch (Exception ex)
            {
                //例外エラー
                ExceptionMessage.Show(ex);
            }
        }

        #region 縦断データ一覧作成
        /// <summary>
        /// リストビュー作成
        /// </summary>
        internal void SetDataListView()
        {
            //リストビューをクリア
            this.listView.Items.Clear();

            //DBからPVI情報取得失敗の場合
            if (!ReadDbPVIPnt())
            {
                // Reading fails when no vertical alignment is set or when it has no points. The
                // list stays empty and the row buttons are disabled. This returns before the
                // XML-path repair step.
                this.button_Delete.Enabled = false;
                this.button_Edit.Enabled = false;
                this.button_Detail.Enabled = false;
                return;
            }

            // The start/end type repair only runs for alignments without an XML path.
            if (string.IsNullOrEmpty(this.m_Instance.DBConnection.GetXmlPathFromDB()))
            {
                //DB移行対応
                CheckAndUpdate();
            }

            // Rows are added in the sorted m_pviList order, so each list view index equals the
            // m_pviList index. The delete handler depends on this.
            foreach (DbPVIPnt pvi in m_pviList)
            {
                //リストビューに追加
                AddList(pvi);
            }

            // Scrolls to the first row after a reload.
            this.listView.ScrollToSelectedItems(0);

            // The buttons are enabled only when rows exist. Reaching this point requires at least
            // one point, because ReadDbPVIPnt returns false on an empty list.
            if (0 < this.listView.Items.Count)
            {
                //編集・削除・詳細ボタンを有効化する
                this.button_Delete.Enabled = true;
                this.button_Edit.Enabled = true;
                this.button_Detail.Enabled = true;
            }


            // Gives the list view keyboard focus after every reload.
            this.ActiveControl = this.listView;
        }

        /// <summary>
        /// DbからPVI情報を取得する。
        /// </summary>
        /// <returns>True:取得できた Fase:取得できない</returns>
        private bool ReadDbPVIPnt()
        {
            //縦断が未設定の場合
            if (0 == this.m_Instance.Vertical.VerticalID)
            {
                // A VerticalID of 0 means no alignment is set. m_pviList and the data center's
                // list keep their previous contents in that case.
                return false;
            }
            //DBからPVI情報を取得
            this.m_pviList = DbPVIPnt.GetPVIPntListFromDB(this.m_Instance.DBConnection, this.m_Instance.Vertical.VerticalID);
            // The data center receives the same list object, so the sort below and any later
            // RemoveAt also apply to its PVIPntList.
            this.m_Instance.PVIPntList = this.m_pviList;

            if (null == this.m_pviList || 0 == this.m_pviList.Count)
            {
                return false;
            }

            // Sorts in place with DbPVIPnt.CompareByCumulativeDist, which sets the row order and
            // the indexes that AddList and delete rely on.
            this.m_pviList.Sort(new Comparison<DbPVIPnt>(DbPVIPnt.CompareByCumulativeDist));
            return true;
        }

        /// <summary>
        /// DB移行対応
        /// </summary>
        private void CheckAndUpdate()
        {
            //始終測点が不正な場合
            if (this.m_pviList[0].PVItype != VerticalPviType.StartPoint)
            {
                // Forces the first point in sorted order to be the start point and writes the
                // change to the database.
                this.m_pviList[0].PVItype = VerticalPviType.StartPoint;
                this.m_pviList[0].UpdateToDB(this.m_Instance.DBConnection);
            }
            // With a single point, lastIndex is 0, so that point stays the start point and is not
            // also made the end point.
            int lastIndex = this.m_pviList.Count - 1;

            //終点の場合
            if (0 != lastIndex && this.m_pviList[lastIndex].PVItype != VerticalPviType.EndPoint)
            {
                this.m_pviList[lastIndex].PVItype = VerticalPviType.EndPoint;
                this.m_pviList[lastIndex].UpdateToDB(this.m_Instance.DBConnection);
            }
            //PVIを更新する
            for (int index = 0; index < this.m_pviList.Count; index++)
            {
                //始点・終点以外の場合
                if (index != 0 && index != lastIndex && this.m_pviList[lastIndex].PVItype != VerticalPviType.IntermediatePoint)
                {
                    this.m_pviList[index].PVItype = VerticalPviType.IntermediatePoint;
                    this.m_pviList[index].UpdateToDB(this.m_Instance.DBConnection);
                }
            }
        }

        /// <summary>
        /// 縦断データ一覧にデータを追加する
        /// </summary>
        /// <param name="pvi">PVI点</param>
        private void AddList(DbPVIPnt pvi)
        {

            string strPointName = string.Empty;
            // Uses the name of the matching element in the coordinate control list when one is
            // found for this cumulative distance.
            CoordinateControlList.ElementPnt elem = XSectionControl.FindXSectionName(pvi.CumulativeDist, this.m_Instance.CoordinateControlList.ListEMDist);
            if (elem != null)
            {
                strPointName = elem.Name;
            }
            else
            {
                // Otherwise the station number is computed from the horizontal alignment and the
                // break list, and formatted with the prefix read in InitListView.
                NumberPoint num = new NumberPoint(this.m_Instance.Horizontal, this.m_brake);
                num.CalcStationNo(pvi.CumulativeDist);
                strPointName = num.ToString(this.m_prefix);
            }
            
            // The fourth value is the PVI ID. GetSelectedID parses it back from sub-item 3.
            object[] rows = new object[] { strPointName, pvi.CumulativeDist, pvi.PH, pvi.PVIPntID };
            // A NaN curve length is replaced with 0 on the in-memory point only. This method does
            // not write it to the database.
            if (pvi.VCL != null && double.IsNaN((double)pvi.VCL))
            {
                pvi.VCL = (Distance)0.0;
            }
            // Curve length 60 gives image 1, while a null or 0 length gives image 0.
            int imageIndex = (pvi.VCL != null && pvi.VCL != (Distance)0.0) ? 1 : 0;
            this.listView.AddList(rows, imageIndex);
        }
        #endregion

        #region チェック・名称を返す


        /// <summary>
        /// Returns true when the form may close. With a non-empty XML path, or when nothing was
        /// edited, it always returns true. Otherwise it returns false after a warning if the first
        /// or last sorted point has a curve length that RoundCalc.Compare finds nonzero. For
        /// example, a first point with length 0 and a last point with length 40 fail the check.
        /// </summary>
        private bool CheckEditData()
        {
            //縦断設計の入力方法が地図面入力以外の場合
            if (string.IsNullOrEmpty(this.m_Instance.DBConnection.GetXmlPathFromDB()))
            {
                // 縦断設計のデータを変更しない場合はこれ以降の処理は行わないビューワを閉じる
                if (!this.EditFlag)
                {
                    return true;
                }
                // 縦断設計データの先頭と終端に縦断曲線を作成しているかのチェック
                if (null != this.m_pviList && 0 < this.m_pviList.Count)
                {
                    if ((this.m_pviList[0].VCL != null && RoundCalc.Compare(this.m_pviList[0].VCL, (Distance)0.0) != 0) ||
                        (this.m_pviList[this.m_pviList.Count - 1].VCL != null && RoundCalc.Compare(this.m_pviList[this.m_pviList.Count - 1].VCL, (Distance)0.0) != 0))
                    {
                        //縦断設計の始終点に縦断曲線を作成することが出来ません。
                        MesBox.Show(Mobile.App.Properties.Resources.MessageNotPermitVerticalStartEndCurve, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// リストビューのインデックスを返す
        /// </summary>
        internal static int GetSelectedIndex(BaseListView input)
        {
            // Turns any negative result from the list view into -1, which callers treat as "no
            // selection".
            int selectedIndex = input.GetSelectedIndex();
            if (selectedIndex < 0)
            {
                return -1;
            }
            return selectedIndex;
        }
        /// <summary>
        /// リストビューのIDを返す
        /// </summary>
        /// <param name="input">リストビュー</param>
        /// <param name="index">インデックス</param>
        /// <returns></returns>
        internal static int GetSelectedID(BaseListView input, int index)
        {
            // Returns -1 when the index is out of range or when sub-item 3 is missing or is not an
            // integer.
            int ID = -1;
            try
            {
                if (0 <= index && index < input.Items.Count)
                {
                    ID = int.Parse(input.Items[index].SubItems[3].Text);
                }
                else
                {
                    ID = -1;
                }
            }
            catch
            {
                ID = -1;
            }
            return ID;
        }
        #endregion
    }
}
