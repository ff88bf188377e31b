/*
 * A page container for the as-built measurement editing flow. Every page it builds receives the
 * same RecordModuleData, so state changed on one page is seen by the others. The constructor
 * registers itself in that data and attaches a new RecordControl. Init then picks the start page
 * from the section type. Pages are created lazily on first request, added once and reused
 * afterwards. When the edit form records a point, the region map page reloads its measurement data
 * for area and length survey types.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形管理観測データ編集フォーム管理
    /// </summary>
    public sealed class FormCtrlEditPageManage : BaseFormPageManage
    {
        #region メンバ変数
        /// <summary>記録管理データクラス</summary>
        private RecordModuleData m_Data;

        /// <summary>出来形管理画面</summary>
        private FormCtrlXSectionMapListForm m_XSectionSelect = null;

        /// <summary>出来形観測データ編集フォーム</summary>
        private FormCtrlEditForm m_EditForm = null;

        /// <summary>出来形管理画面（ユーザー任意断面）'12.04.26</summary>
        private FormCtrlUserSelectForm m_FormCtrlUserSelect = null;

        /// <summary>出来形管理画面（ユーザー任意断面確認）'12.04.26</summary>
        private FormCtrlUserConfForm m_ConfUserForm = null;

        /// <summary>出来形管理画面（面管理図面表示）</summary>
        private FormCtrlRegioMapForm m_RegioMap = null;

        /// <summary>出来形管理画面（面管理面積計算）</summary>
        private FormCtrlRegioAreaCalcForm m_AreaCalc = null;

        /// <summary>出来形管理画面（面管理長さ計算）</summary>
        private FormCtrlRegioLengthCalcForm m_LengthCalc = null;

        /// <summary>出来形管理画面</summary>
        private FormCtrlForm m_FormCtrlForm = null;

        /// <summary>コンテナ</summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">記録管理データクラス</param>
        public FormCtrlEditPageManage(RecordModuleData data)
        {
            // If any setup step throws, a message is shown and construction still completes,
            // possibly without a start page.
            try
            {
                //カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // The data is stored, and given this manager and a RecordControl, before Init, so
                // the pages created there receive the prepared object.
                m_Data = data;
                //【改修 2012.7.20 フォーム終了時のメモリエラー対策
                m_Data.FormCtrlPageForm = this;
                // Each construction replaces the data's RecordControl with a new one built over
                // its DataCenter.
                m_Data.RecordControl = new RecordControl(m_Data.DataCenter);

                InitializeComponent();

                Init();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                //カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>初期化</summary>
        private void Init()
        {
            // Stays null when TypeXSection matches none of the three cases, and is passed on as
            // null.
            BaseFormPageManage form = null; //'12.04.26

            switch (m_Data.TypeXSection) //'12.04.26
            {
                case RecordModuleData.FormCtrlXSectionType.Control: //定められた出来形管理データの場合
                    form = GetPageInstance(FormCtrlEditPage.XSecion);
                    break;
                case RecordModuleData.FormCtrlXSectionType.User: //ユーザー任意断面の場合
                    form = GetPageInstance(FormCtrlEditPage.XSecionUser); //ユーザー任意断面観測選択画面
                    break;
                case RecordModuleData.FormCtrlXSectionType.Regio: //面管理の場合 //'12.04.26
                    form = GetPageInstance(FormCtrlEditPage.RegioMap);
                    break;
            }

            // Receives the Control, User or Regio start page; other section types give null.
            MoveToTheStartPage(form);
        }

        /// <summary>
        /// Returns the page for pageNo. It is created and added on the first call and the same
        /// instance is returned afterwards; unlisted values give null.
        /// </summary>
        internal BaseFormPageManage GetPageInstance(FormCtrlEditPage pageNo)
        {
            switch (pageNo)
            {
                case FormCtrlEditPage.XSecion: // 出来形選択フォーム
                    if (m_XSectionSelect == null)
                    {
                        m_XSectionSelect = new FormCtrlXSectionMapListForm(m_Data);
                        Add(m_XSectionSelect);
                    }
                    return m_XSectionSelect;
                case FormCtrlEditPage.Detail: //標準任意選択画面
                    if (m_FormCtrlForm == null)
                    {
                        m_FormCtrlForm = new FormCtrlForm(m_Data);
                        Add(m_FormCtrlForm);
                    }
                    return m_FormCtrlForm;
                case FormCtrlEditPage.View: // 確認フォーム
                // View and Edit share one FormCtrlEditForm instance.
                case FormCtrlEditPage.Edit: // 編集フォーム
                    if (m_EditForm == null)
                    {
                        m_EditForm = new FormCtrlEditForm(m_Data);
                        // Subscribed only when the form is created, so the handler is attached
                        // once however often the page is requested.
                        m_EditForm.ButtonRecordClick += new EventHandler(editForm_ButtonRecord_Click);
                        Add(m_EditForm);
                    }
                    return m_EditForm;

                //以下'12.04.26
                case FormCtrlEditPage.Conf: // 出来形選択フォーム
                // Conf and XSecionUser share one FormCtrlUserSelectForm instance.
                case FormCtrlEditPage.XSecionUser: // ユーザー任意選択フォーム
                    if (m_FormCtrlUserSelect == null)
                    {
                        m_FormCtrlUserSelect = new FormCtrlUserSelectForm(m_Data);
                        Add(m_FormCtrlUserSelect);
                    }
                    return m_FormCtrlUserSelect;

                case FormCtrlEditPage.ConfUser: // ユーザー確認
                    if (m_ConfUserForm == null)
                    {
                        m_ConfUserForm = new FormCtrlUserConfForm(m_Data);
                        Add(m_ConfUserForm);
                    }
                    return m_ConfUserForm;

                //以下'12.09.06
                case FormCtrlEditPage.RegioMap: // 面管理図面画面
                    if (m_RegioMap == null)
                    {
                        m_RegioMap = new FormCtrlRegioMapForm(m_Data);
                        Add(m_RegioMap);
                    }
                    return m_RegioMap;

                case FormCtrlEditPage.AreaCalc: // 面積計算画面
                    if (m_AreaCalc == null)
                    {
                        m_AreaCalc = new FormCtrlRegioAreaCalcForm(m_Data);
                        Add(m_AreaCalc);
                    }
                    return m_AreaCalc;

                case FormCtrlEditPage.LengthCalc: // 長さ計算画面
                    if (m_LengthCalc == null)
                    {
                        m_LengthCalc = new FormCtrlRegioLengthCalcForm(m_Data);
                        Add(m_LengthCalc);
                    }
                    return m_LengthCalc;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Handles the edit form's ButtonRecordClick. It does nothing until the region map page has
        /// been created.
        /// </summary>
        private void editForm_ButtonRecord_Click(object sender, EventArgs e)
        {
            //'12.09.06 出来形管理（面管理）
            if (m_RegioMap != null && m_Data != null)
            {
                // Only the Area, AreaAll, Length and LengthAll survey types reload the map's
                // measurement data; other types leave it unchanged.
                switch (m_Data.TypeSurvey)
                {
                    case RecordModuleData.FormCtrlType.Area:
                    case RecordModuleData.FormCtrlType.AreaAll:
                    case RecordModuleData.FormCtrlType.LengthAll:
                    case RecordModuleData.FormCtrlType.Length:
                        m_RegioMap.GetMsrData();
                        break;
                }
            }
        }
        #endregion

        #region protectedメソッド

        /// <summary>リソースのクリーンアップ処理を実行</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自動生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlEditPageManage));
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // $this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            resources.ApplyResources(this, "$this");
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlEditPageManage";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
