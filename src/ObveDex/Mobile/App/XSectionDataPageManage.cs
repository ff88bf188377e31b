/*
 * Hosts the cross-section editing pages and always starts at a list page built from the given edit
 * data. The constructor stores the data before calling Init so that the list page receives it, and
 * it shows a wait cursor until setup finishes or fails. ShowDialog clears the shared static
 * MapAllForm reference before display. If that reference has been set while the dialog was open,
 * the cross-section in development on that map is deleted after the dialog closes and the
 * reference is cleared again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断データ
    /// </summary>
    public sealed class XSectionDataPageManage : BaseFormPageManage
    {
        // 横断データ
        private XSectionEditData m_Data;
        // 一覧
        private ListViewXSectionSelectForm m_ListViewXSection;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 平面図を表示する　：　全画面
        /// </summary>
        static MapAllForm m_MapAll = null;

        /// <summary>
        /// 使用しているのは平面図全画面のインスタンス
        /// </summary>
        internal static MapAllForm MapAllForm { get { return m_MapAll; } set { m_MapAll = value; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSectionDataPageManage(XSectionEditData data)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                m_Data = data;
                InitializeComponent();

                // Init creates the list page only if none exists yet and makes it the start page.
                Init();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        // 初期化
        private void Init()
        {
            // 編集画面一覧
            if (m_ListViewXSection == null)
            {
                // 編集画面一覧
                m_ListViewXSection = new ListViewXSectionSelectForm(m_Data);
                // 画面を追加
                this.Add(m_ListViewXSection);
            }
            // 一覧画面から開始
            MoveToTheStartPage(m_ListViewXSection);
        }

        /// <summary>
        /// 画面を表示し、閉じた後に地図（全画面）の作成中の横断を片付けます
        /// </summary>
        public DialogResult ShowDialog()
        {
            // 表示前の地図（全画面）を解除
            if (m_MapAll != null)
            {
                // Clearing the reference first means a map left over from an earlier dialog is not
                // cleaned up by this one.
                m_MapAll = null;
            }

            DialogResult result = base.ShowDialog();

            if (m_MapAll != null)
            {
                // This runs after the modal dialog returns, so the in-progress cross-section is
                // removed whatever the dialog result was.
                m_MapAll.DeleteXSectionAtDevelopment();
                m_MapAll = null;
                return result;
            }
            return result;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XSectionDataPageManage));
            this.SuspendLayout();
            // 
            // XSectionDataPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.MenuItemEndVisible = true;
            this.Name = "XSectionDataPageManage";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.PanelTop = false;
            this.ResumeLayout(false);
        }
    }
}
