/*
 * Shows one RecordModuleData record as a read-only three-column list. The data constructor stores
 * the record, takes the window title from it and builds the columns. OnPageLoad then picks the
 * help key from the record's section type, has the record's ViewData read, and lets that ViewData
 * fill the list. OK and Cancel both only close the form, and each handler reports any exception
 * through ExceptionMessage instead of letting it escape.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.UIParts;

    /// <summary>情報詳細</summary>
    public class FormCtrlDetailForm : BaseFormNextPrev
    {
        /// <summary>コンポーネント</summary>
        private IContainer components;

        /// <summary>一覧ビュー</summary>
        private BaseListView listView;

        /// <summary>ファームコントロールデータ</summary>
        private RecordModuleData m_Data;

        #region メソッド

        /// <summary>
        /// 後始末する
        /// </summary>
        /// <param name="disposing">マネージリソース</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; with disposing false,
            // managed objects are left alone, and the base class is called in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更してはならない
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCtrlDetailForm));
            this.listView = new BaseListView(this.components);
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.button_First, "button_First");

            resources.ApplyResources(this.button_Second, "button_Second");

            resources.ApplyResources(this.button_Third, "button_Third");

            resources.ApplyResources(this.button_Fourth, "button_Fourth");

            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.SelectMode = false;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;

            resources.ApplyResources(this, "$this");
            this.HelpContents = "msrdata_formctrl_datadet";
            this.Name = "FormCtrlDetailForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlDetailForm()
        {
            // Leaves m_Data null, so a page load on a form built this way fails at the first Data
            // access and ends in the error message.
            this.InitializeComponent();
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">計測データ</param>
        public FormCtrlDetailForm(RecordModuleData data)
        {
            // InitializeComponent must run first because it creates listView, which InitListView
            // fills; m_Data must be set before the title line reads it through Data.
            this.InitializeComponent();
            this.m_Data = data;

            // タイトル
            this.Text = this.Data.GetFormTitle();
            this.InitListView();
        }

        /// <summary>
        /// 一覧ビューの初期化
        /// </summary>
        private void InitListView()
        {
            // The three widths add up to 84 + 91 + 44 = 219, and the third column gets an empty
            // header text.
            const int ColumnKeyWidth = 84;
            const int ColumnValueWidth = 91;
            const int ColumnUnitWidth = 44;
            this.listView.AddColumns(Resources.List_Column, ColumnKeyWidth);
            this.listView.AddColumns(Resources.List_Data, ColumnValueWidth);
            this.listView.AddColumns(string.Empty, ColumnUnitWidth);
        }
        #region プロパティ

        /// <summary>
        /// 計測データを取得する
        /// </summary>
        private RecordModuleData Data
        {
            get { return this.m_Data; }
        }
        #endregion
        #region イベント

        /// <summary>
        /// [OK]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // OK and Cancel behave the same here: neither handler saves or changes anything
                // before closing.
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// [キャンセル]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>フォーム画面遷移時処理</summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Read runs before AddListDetail so the list is built from freshly read data; an
                // exception in any step skips the remaining steps and shows a message.
                base.OnPageLoad();

                // ヘルプ表示
                this.SetHelpContents();

                // 読む
                this.Data.ViewData.Read();

                // 表示
                this.Data.ViewData.AddListDetail(this.Data, this.listView);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// ヘルプを表示する
        /// </summary>
        private void SetHelpContents()
        {
            // Control and User both map to "surv_formctrl_rec" and Inspect to
            // "surv_formctrl_rec_chk"; any other section type keeps the empty string, which still
            // replaces the designer's "msrdata_formctrl_datadet" key.
            string strHelpContents = string.Empty;
            switch (this.m_Data.TypeXSection)
            {
                case RecordModuleData.FormCtrlXSectionType.Control:
                    strHelpContents = "surv_formctrl_rec";
                    break;
                case RecordModuleData.FormCtrlXSectionType.Inspect:
                    strHelpContents = "surv_formctrl_rec_chk";
                    break;
                case RecordModuleData.FormCtrlXSectionType.User:
                    strHelpContents = "surv_formctrl_rec";
                    break;
            }

            this.HelpContents = strHelpContents;
        }
        #region Eventハンドラ

        /// <summary>
        /// [OK]ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer-wired wrapper that only forwards to the Event_ handler.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// [キャンセル]ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        #endregion
        #endregion
    }
}
