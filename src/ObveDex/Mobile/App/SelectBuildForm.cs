/*
 * Lists the build forms of one cross-section in a single-column list and reports which row the
 * user picked. The caller must assign XSectionOrg before the page loads, because OnPageLoad reads
 * its BuildForm rows and Name without a null check, and any exception is shown through
 * ExceptionMessage. On OK, an in-range row index is copied to Index, which otherwise stays -1. The
 * form then closes unless ShowFlag is set, and ButtonOK_Click is raised so a listener can read
 * Index. Cancel only closes, and the End menu closes every screen after the user confirms.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 構築形状選択画面のクラス
    /// </summary>
    internal class SelectBuildForm : BaseFormNextPrev
    {
        /// <summary>選択対象の横断データ</summary>
        private XSection m_XSectionOrg;
        /// <summary>選択した行</summary>
        private int m_Index = -1;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_XSectionNameTitle;
        private System.Windows.Forms.Label label_XSectionName;
        private BaseListView listView;

        /// <summary>「OK」ボタン　クリック時イベント</summary>
        public event EventHandler ButtonOK_Click;
        /// <summary>
        /// 選択対象の横断データを設定します
        /// </summary>
        public XSection XSectionOrg
        {
            get { return m_XSectionOrg; }
            set { m_XSectionOrg = value; }
        }
        /// <summary>
        /// 選択された行を取得します
        /// </summary>
        public int Index
        {
            get { return m_Index; }
            private set { m_Index = value; }
        }

        public SelectBuildForm()
        {
            // The column is added only after InitializeComponent has created listView, and it
            // spans the list's maximum column width.
            InitializeComponent();

            //リストビューの項目の初期設定
            listView.AddColumns(Properties.Resources.XEditFormName, listView.ColumnsWidthMax);
        }

        /// <summary>
        /// 「OK」ボタン　クリック時イベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Because rows are added in BuildForm order, list row n corresponds to element n
                // of XSectionOrg.BuildForm.
                int index = listView.GetSelectedIndex();
                // A value outside 0 to Count-1, for example when no row is selected, is ignored.
                // Index is left unchanged and no event is raised.
                if (index >= 0 && index < this.listView.Items.Count)
                {
                    this.Index = index;
                    if (!ShowFlag)
                    {
                        // The form closes before the event is raised, so a listener sees Index
                        // already set.
                        this.Close();
                    }

                    if (this.ButtonOK_Click != null) this.ButtonOK_Click(this, EventArgs.Empty);
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }
        /// <summary>
        /// 「キャンセル」ボタン　クリック時イベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }

        /// <summary>
        /// 画面表示（時）
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                //リストビューの初期化

                this.listView.Items.Clear();
                // The list is cleared and rebuilt on every page load, giving one row per BuildForm
                // entry, so reloading never duplicates rows.
                foreach (DbBuildForm row in this.m_XSectionOrg.BuildForm)
                {
                    this.listView.AddList(row.Name);
                }
                // Scrolls back to the first row after the list is refilled.
                this.listView.ScrollToSelectedItems(0);

                //ラベル
                this.label_XSectionName.Text = this.m_XSectionOrg.Name;
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// アクティブ表示（時）
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                listView.Focus();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }

        /// <summary>
        /// メニューアイテム「終了」クリック時のイベントハンドラです
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // If the user answers anything other than Yes, nothing happens and this screen stays
            // open.
            try
            {
                // 終了しますか?
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.MessageExsitXSectionData, System.Windows.Forms.MessageBoxIcon.Question))
                {// Yes
                    // 全画面を終了します
                    CloseAll(true);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「OK」ボタン　クリック時イベントハンドラです
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // This handler is attached to the base ButtonOKClick event in InitializeComponent and
            // only forwards to the shared OK logic.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 「キャンセル」ボタンクリック時イベントハンドラです
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // This handler is attached to ButtonCancelClick in InitializeComponent and forwards to
            // the Cancel logic.
            Event_ButtonCancel_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_XSectionNameTitle = new System.Windows.Forms.Label();
            this.label_XSectionName = new System.Windows.Forms.Label();
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.label_XSectionName);
            this.panel_Top.Controls.Add(this.label_XSectionNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(466, 215);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 421);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
            // 
            // label_XSectionNameTitle
            // 
            this.label_XSectionNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionNameTitle.Location = new System.Drawing.Point(0, 1);
            this.label_XSectionNameTitle.Name = "label_XSectionNameTitle";
            this.label_XSectionNameTitle.Size = new System.Drawing.Size(46, 20);
            this.label_XSectionNameTitle.TabIndex = 4;
            this.label_XSectionNameTitle.Text = "断面:";
            // 
            // label_XSectionName
            // 
            this.label_XSectionName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionName.Location = new System.Drawing.Point(48, 3);
            this.label_XSectionName.Name = "label_XSectionName";
            this.label_XSectionName.Size = new System.Drawing.Size(190, 20);
            this.label_XSectionName.TabIndex = 3;
            this.label_XSectionName.Text = "横断名";
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 25);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(418, 179);
            this.listView.TabIndex = 2;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // SelectBuildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "design_xsect_select_build";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "SelectBuildForm";
            this.PanelBottom = false;
            this.Text = "横断データ";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
