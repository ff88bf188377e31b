/*
 * Shows one record at a time as rows in a two-column list view and lets the user move between
 * records with the previous and next buttons or the left and right keys, or edit and delete the
 * current one. Subclasses supply the data by overriding OnListViewSetItem, which fills the list
 * for m_SelectedIndex, and OnDataCount, which returns the number of records. This class only
 * decides which index is current and which buttons are enabled. Edit and delete are handed to
 * subscribers of ButtonEditClicked and ButtonDeleteClicked, which receive the selected index,
 * boxed, as the sender argument instead of the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 基本観測データ表示詳細フォームクラス
    /// </summary>
    internal class BaseViewDetailForm : BaseFormNextPrev
    {
        /// <summary>リストビューで選択されているインデックス</summary>
        private int m_SelectedIndex;
        /// <summary>データセンター</summary>
        private DataCenter m_Instance;
        /// <summary>測点ID</summary>
        private int m_StationID;

        /// <summary>修正ボタン</summary>
        private BaseButton button_Edit;
        /// <summary>削除ボタン</summary>
        private BaseButton button_Delete;

        /// <summary>コンポーネント</summary>
        private IContainer components;
        /// <summary>進むボタン</summary>
        private BaseButton button_Next;
        /// <summary>戻るボタン</summary>
        private BaseButton button_Prev;
        /// <summary>一覧</summary>
        protected BaseListView listView;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BaseViewDetailForm()
        {
            // Only builds the controls: m_Instance stays null, m_SelectedIndex stays 0, and
            // button_Edit and button_Delete are never assigned on this path.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="index">選択されているインデックス</param>
        /// <param name="lvFlag">高身長化フラグ</param>
        public BaseViewDetailForm(DataCenter dc, int index, bool lvFlag)
        {
            // Must run first, because InitializeListView uses listView and SetButtonInstance uses
            // button_Third and button_Second.
            InitializeComponent();
            m_Instance = dc;
            m_SelectedIndex = index;
            // lvFlag is passed unchanged to both AddColumns calls.
            InitializeListView(lvFlag);
            // Must run before any call to SetButtonPrevNextEnabled, because that method sets
            // Enabled on button_Edit and button_Delete.
            SetButtonInstance();
        }
        /// <summary>
        /// 一覧の初期化
        /// </summary>
        /// <param name="lvFlag">高身長化フラグ</param>
        public void InitializeListView(bool lvFlag)
        {
            // Clears rows only, not columns, then adds two columns with empty titles, 250 and 300
            // wide; the header style is None, so the titles never show.
            this.listView.Items.Clear();
            this.listView.AddColumns(string.Empty, 250, lvFlag);
            this.listView.AddColumns(string.Empty,300, lvFlag);
            
        }
        /// <summary>
        /// previousボタン、nextボタンのデフォルトの状態をセットする
        /// </summary>
        /// <param name="count">データ数</param>
        private void SetPrevNextDefualtEnabled(int count)
        {
            //最後の一件を表示している場合
            if (m_SelectedIndex == count - 1)
            {
                //nextボタンを使用不可に
                this.button_Next.Enabled = false;
            }

            //最初の一件を表示している場合
            if (m_SelectedIndex == 0)
            {
                //previousボタンを使用不可に
                this.button_Prev.Enabled = false;
            }
        }
        #region プロパティ
        /// <summary>
        /// 選択行を保持
        /// </summary>
        public int SelectedIndex
        {
            get { return this.m_SelectedIndex; }
            // The protected setter lets subclasses move the current record without going through
            // the navigation logic or the button updates.
            protected set { this.m_SelectedIndex = value; }
        }
        /// <summary>
        /// データセンタ
        /// </summary>
        protected DataCenter DataCenter
        {
            // Read-only access to the data center given to the constructor; null after the default
            // constructor.
            get { return m_Instance; }
        }
        /// <summary>
        /// 測点ID
        /// </summary>
        protected int StationID
        {
            get { return m_StationID; }
            // Subclasses are expected to set this for the record they show; the MAP button passes
            // whatever value it holds at that moment.
            set { m_StationID = value; }
        }
        #endregion
        #region protected メソッド
        /// <summary>
        /// 継承先にて処理を記述してください。
        /// </summary>
        protected virtual void OnListViewSetItem()
        {
            // 継承先にて処理を記述してください。
        }
        /// <summary>
        /// 継承先にて処理を記述してください。(プロパティでも可)
        /// </summary>
        protected virtual int OnDataCount
        {
            // With this default of 0, navigation always ends with m_SelectedIndex set to -1 and
            // all four buttons disabled.
            get
            {
                // 継承先にて処理を記述してください。
                return 0;
            }
        }
        
        #endregion
        #region フォームのプロパティに対するイベント導入
        /// <summary>
        /// 終了ボタン押下時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Only a Yes answer closes the form; any other answer leaves it open.
            try
            {
                // 基本観測データ詳細フォームを終了しますか？
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndBasicMsrDataEdit, MessageBoxIcon.Question))
                {
                    CloseOK();//基本観測データ詳細フォームを終了する
                }
            }
            catch (Exception ex)
            {
                // 例外メッセージ表示処理
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The order matters: base loading first, then the list is filled for the incoming index,
        /// then the edge buttons are set from the record count.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                OnListViewSetItem();

                // This only ever disables buttons. For example, count 5 and index 4 disables next
                // and leaves prev as it was; count 1 and index 0 disables both. Edit and delete
                // are not touched here.
                SetPrevNextDefualtEnabled(OnDataCount);
            }
            catch (Exception ex)
            {
                // 例外メッセージ表示処理
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// MAPボタンが押された時
        /// </summary>
        protected internal override void OnButtonMapClicked()
        {
            try
            {
                //マップ画面を表示する
                using (BasicMeasureMapForm f = new BasicMeasureMapForm(m_Instance, StationID))
                {
                    // Modal; the using block disposes the map form once it closes.
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region 独自イベント
        /// <summary>
        /// 「削除」を押すと発生するイベント
        /// </summary>
        public event EventHandler ButtonDeleteClicked;

        /// <summary>
        /// 「修正」を押すと発生するイベント
        /// </summary>
        public event EventHandler ButtonEditClicked;
        #endregion
        #region フォームイベント処理
        /// <summary>
        /// 削除ボタンが押された時のイベント
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            // With no subscriber the delete button does nothing and shows no message.
            if (ButtonDeleteClicked != null)
            {
                try
                {
                    // 削除前の行を保持
                    int beforeCount = this.OnDataCount;

                    // 削除処理
                    ButtonDeleteClicked.Invoke(this.SelectedIndex, EventArgs.Empty);

                    // 削除後の行を保持
                    int afterCount = this.OnDataCount;

                    //削除前後に行数が変化した場合、、、
                    if (beforeCount != afterCount)
                    {
                        //前のデータを選択して表示、、、
                        this.SelectPrevNextStationData(false);
                        // The delete counts as done only if OnDataCount changed; the view then
                        // steps back one record. With 3 records, deleting index 2 leaves index 1,
                        // the new last record. Deleting index 0 clamps back to 0, which now shows
                        // the former second record. Deleting the only record gives index -1 and
                        // disables every button.
                        this.OnListViewSetItem();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionMessage.Show(ex);
                }
            }
        }

        /// <summary>
        /// 修正ボタンが押された時のイベント
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            // The list is redrawn after the handler returns, even when nothing was changed.
            if (ButtonEditClicked != null)
            {
                try
                {
                    // 値の修正処理
                    ButtonEditClicked.Invoke(this.SelectedIndex, EventArgs.Empty);

                    // 修正した値を表示するためにするために行を再描画
                    this.OnListViewSetItem();
                }
                catch (Exception ex)
                {
                    ExceptionMessage.Show(ex);
                }
            }
        }

        /// <summary>
        /// 戻るボタンが押された時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Prev and next share one routine; the flag chooses the direction.
                this.SelectPrevNextStationData(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 進むボタンが押された時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectPrevNextStationData(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 次の又は前の行のデータを表示する
        /// </summary>
        private void SelectPrevNextStationData(bool mode)
        {
            // 最初のインデックスを保持
            int index = m_SelectedIndex;
            // 進む（次へ）ボタン
            if (mode)
            {
                // インデックスを足して次に進む
                index++;
            }
            // 戻る（前へ）ボタン
            else
            {
                // インデックスを減らして前に戻る
                index--;
            }
            // インデックスの補正
            if (this.OnDataCount != 0)
            {
                // 減算後のインデックスが０未満になった場合0に戻す
                if (index < 0)
                {
                    // Clamping happens only when there is data, so pressing prev on the first
                    // record redraws the same record rather than leaving the range.
                    index = 0;
                }
                // 加算後のインデックスがデータ数以上になった場合は最大値に戻す
                if (index >= this.OnDataCount)
                {
                    // Example: with 4 records and index 3, next gives 4, which is clamped back to
                    // 3, so the last record is redrawn.
                    index = this.OnDataCount - 1;
                }
            }
            // 行の選択
            if (0 <= index && index < this.OnDataCount)
            {
                // After clamping, the index is always in range whenever the count is nonzero.
                m_SelectedIndex = index;
                OnListViewSetItem();
            }
            else
            {
                // Reached only when OnDataCount is 0; -1 tells OnListViewSetItem that no record is
                // selected.
                m_SelectedIndex = -1;
                OnListViewSetItem();
            }
            // 「前へ」「進む」ボタンの使用可能、不可能を判定
            SetButtonPrevNextEnabled(this.OnDataCount);
        }

        /// <summary>
        /// 「前へ」「進む」ボタンの使用可能、不可能を判定します
        /// </summary>
        protected void SetButtonPrevNextEnabled(int count)
        {
            // With no data, edit and delete are disabled together with navigation.
            if (count == 0)
            {
                this.button_Prev.Enabled = false;
                this.button_Next.Enabled = false;
                this.button_Edit.Enabled = false;
                this.button_Delete.Enabled = false;
            }
            else
            {
                this.button_Edit.Enabled = true;
                this.button_Delete.Enabled = true;
                // Strictly between the first and last index both directions are possible; Enabled
                // is only set when it is currently false.
                if (0 < m_SelectedIndex && m_SelectedIndex < count - 1)
                {
                    if (!this.button_Prev.Enabled) this.button_Prev.Enabled = true;
                    if (!this.button_Next.Enabled) this.button_Next.Enabled = true;
                }
                else if (m_SelectedIndex == 0)
                {
                    // A single record is both first and last, so neither direction is enabled.
                    if (count == 1)
                    {
                        this.button_Prev.Enabled = false;
                        this.button_Next.Enabled = false;
                    }
                    else
                    {
                        this.button_Prev.Enabled = false;
                        this.button_Next.Enabled = true;
                    }
                }
                else
                {
                    // Reached for the last index, count - 1, or for any index outside 0..count-1
                    // when a subclass calls this method directly.
                    if (count == 1)
                    {
                        this.button_Prev.Enabled = false;
                        this.button_Next.Enabled = false;
                    }
                    else
                    {
                        this.button_Prev.Enabled = true;
                        this.button_Next.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 左方向カーソルキーボタンが押された時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // While the list view has focus the key press changes no record.
                if (!this.listView.Focused)
                {
                    this.SelectPrevNextStationData(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 右方向カーソルキーが押された時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the left-key handler, moving forward instead of back.
                if (!this.listView.Focused)
                {
                    this.SelectPrevNextStationData(true);

                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// キャンセルボタンが押された時
        /// </summary>
        /// <param name="sender">コントロールのイベント元を保持します</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without the confirmation that the end menu item asks for.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region ボタンインスタンス設定
        /// <summary>
        /// ボタンのインスタンスを設定
        /// </summary>
        private void SetButtonInstance()
        {
            // The edit button is the third button and the delete button the second, which matches
            // the Click handlers attached to them in InitializeComponent.
            this.button_Edit = this.button_Third;
            this.button_Delete = this.button_Second;
        }
        #endregion
        /// <summary>
        /// Attached to both the OK and the Cancel events, so either one just closes the form.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// The handlers from here down are attached in InitializeComponent and only forward to the
        /// matching Event_ method, where the exception handling is done.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDelete_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            this.Event_ButtonEdit_Click(sender, e);
        }
        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_ButtonPrev_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            this.Event_ButtonNext_Click(sender, e);
        }
        private void form_ButtonLeft_Click(object sender, EventArgs e)
        {
            this.Event_ButtonLeft_Click(sender, e);
        }

        private void form_ButtonRight_Click(object sender, EventArgs e)
        {
            this.Event_ButtonRight_Click(sender, e);
        }

        #region コンポーネント
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the list view, which was created with this container, so disposing
            // it also releases the list view.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, whether or not disposing is true, so the base form can release its
            // own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseViewDetailForm));
            this.button_Next = new BaseButton();
            this.button_Prev = new BaseButton();
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new EventHandler(this.button_Edit_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.button_Next);
            this.panel_Top.Controls.Add(this.button_Prev);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // button_Next
            // 
            this.button_Next.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Next, "button_Next");
            this.button_Next.Name = "button_Next";
            this.button_Next.Click += new EventHandler(this.button_Next_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Prev, "button_Prev");
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Click += new EventHandler(this.button_Prev_Click);
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Name = "listView";
            this.listView.SelectMode = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            // 
            // BaseViewDetailForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Close;
            this.HelpContents = "msrdata_collect";
            this.MapTsIcon = MapTsType.MapOnly;
            this.MenuItemEndString = "基本観測データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "BaseViewDetailForm";
            this.PanelBottom = false;
            this.ButtonOKClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonLeftClick += new EventHandler(this.form_ButtonLeft_Click);
            this.ButtonRightClick += new EventHandler(this.form_ButtonRight_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
