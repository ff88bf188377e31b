/*
 * Runs one top-level form as a page manager that hosts several page forms inside a single window.
 * Add moves each page's top, bottom, button and OK panels into the manager's controls, hidden and
 * offset for the hardware button strip and title bar, and records the page in the manager's list.
 * MoveToThePage, CloseOK and Close change the current index stored on the manager, show the new
 * page's panels, hide the old ones, resize the manager and copy the page's title, icon, menu and
 * keyboard state onto it, calling the OnClosed, OnDeactivate and OnPageLoad hooks along the way.
 * Activation, paint, closing, key and hardware button events on the manager are passed to the
 * current page, or handled by the manager itself when it has no pages. Static flags shared by all
 * instances stop the activation, deactivation and closing handlers from running nested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.UIParts
{
    /// <summary>基本画面コントロールクラス</summary>
    /// <remarks>基本画面コントロールクラス</remarks>
    public class BaseFormPageManage : BaseForm
    {
        #region Enumeration

        #endregion Enumeration

        #region Delegate

        #endregion Delegate

        #region Event Defenition

        #endregion Event Defenition

        #region Field Definition

        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>画面上部Panel</summary>
        protected internal System.Windows.Forms.Panel panel_Top;

        /// <summary>画面下部Panel</summary>
        protected internal System.Windows.Forms.Panel panel_Bottom;

        /// <summary>ボタンPanel</summary>
        protected internal System.Windows.Forms.Panel panel_Button;

        /// <summary>親フォームインスタンス</summary>
        private BaseFormPageManage m_Parent;

        /// <summary>最前面表示状態</summary>
        private bool m_ZOderTop;

        /// <summary>
        /// Stored visibility wishes for the three panels, all on by default. ChangePanelVisible
        /// reads them through PanelTop, PanelBottom and PanelButton to decide which panels of a
        /// page to show. OnActivated writes them back onto the panels, so they outlast any hiding
        /// done during page switches.
        /// </summary>
        private bool m_Panel_Top = true;

        private bool m_Panel_Bottom = true;

        private bool m_Panel_Button = true;

        /// <summary>FormClosingイベント排他処理</summary>
        /// <remarks>FormClosingイベント排他処理</remarks>
        private static bool m_OnClosingBlock = false;

        /// <summary> 表示中の子フォームのインデックス番号</summary>
        private int m_Page = -1;

        /// <summary> 子フォームリスト</summary>
        private List<BaseFormPageManage> m_ListInstance = new List<BaseFormPageManage>();

        /// <summary> OnActivatedイベント排他処理</summary>
        private static bool m_BlockOnActivated = false;

        /// <summary> OnDeactivateイベント排他処理</summary>
        private static bool m_BlockOnDeactivate = false;

        /// <summary> 親フォーム探索用の一時領域</summary>
        private static BaseFormPageManage m_temp = new BaseFormNextPrev();

        /// <summary> OnActivatedイベント排他処理</summary>
        private static bool m_OnActivatedBlock = false;

        /// <summary> OnDeactivateイベント排他処理</summary>
        private static bool m_OnDeactivateBlock = false;

        #endregion Field Definition

        #region function forms events
        /// <summary>作成処理</summary>
        private void form_CreateToolBarEvent(object sender, EventArgs e)
        {
            // Hooked to CreateToolBarEvent in the constructor; restyles the cancel button of the
            // page currently shown once the toolbar exists.
            Event_CreateToolBarEvent(sender, e);
        }
        /// <summary>キャンセルボタンクリック処理</summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // イベント処理
            Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>アクティブ処理</summary>
        private void form_Activated(object sender, EventArgs e)
        {
            // イベント処理
            Event_Activated(sender, e);
        }
        /// <summary>非アクティブ処理</summary>
        private void form_Deactivate(object sender, EventArgs e)
        {
            // イベント処理
            Event_Deactivate(sender, e);
        }
        /// <summary>画面ロード処理</summary>
        private void form_Load(object sender, EventArgs e)
        {
            // イベント処理
            Event_Load(sender, e);
        }
        /// <summary>画面再表示処理</summary>
        private void form_Paint(object sender, PaintEventArgs e)
        {
            // イベント処理
            Event_Paint(sender, e);
        }
        /// <summary>Closeイベント発生前に実行される処理</summary>
        /// <param name="e">引き数</param>
        /// <remarks>Closeイベント発生前に実行される処理</remarks>
        protected internal override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the manager form acts here; a page has m_Parent set and passes through. With
            // pages registered, the close request goes to the current page's DoButtonCancelClick,
            // and an m_Page of -1 makes GetInstance fall back to the manager itself. The static
            // m_OnClosingBlock is raised around the call, so a closing raised again from inside
            // that handler, on any instance, skips the work instead of recursing.
            try
            {
                //	親フォームの場合
                if (this.m_Parent == null)
                {
                    //	子フォームが登録されている場合
                    if (this.ListInstance.Count > 0)
                    {
                        //	イベント排他処理
                        if (!m_OnClosingBlock)
                        {
                            //	イベント排他処理用フラグ
                            m_OnClosingBlock = true;
                            //	子画面処理メソッド実行
                            this.GetInstance(this.m_Page).DoButtonCancelClick(e);
                            //	イベント排他処理用フラグ
                            m_OnClosingBlock = false;
                        }
                    }
                    //	子フォームが登録されていない場合
                    else
                    {
                        //	イベント排他処理
                        if (!m_OnClosingBlock)
                        {
                            //	イベント排他処理用フラグ
                            m_OnClosingBlock = true;
                            //	クローズ処理の起動メソッド
                            this.DoButtonCancelClick(e);
                            //	イベント排他処理用フラグ
                            m_OnClosingBlock = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the close goes on with
                // whatever Cancel value e already holds.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>Componentを初期化します。</summary>
        /// <remarks>※UI パーツデザイナで自動生成されます。<br/>
        /// 　 内容を編集した場合は、UI パーツデザイナで正しく表示できなくなります。</remarks>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseFormPageManage));
            this.panel_Button = new System.Windows.Forms.Panel();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            this.panel_Button.Name = "panel_Button";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            this.panel_Bottom.Name = "panel_Bottom";
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            this.panel_Top.Name = "panel_Top";
            // 
            // BaseFormPageManage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Button);
            this.Name = "BaseFormPageManage";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonUpClick += new System.EventHandler(this.form_ButtonUp_Click);
            this.ButtonDownClick += new System.EventHandler(this.form_ButtonDown_Click);
            this.ButtonLeftClick += new System.EventHandler(this.form_ButtonLeft_Click);
            this.ButtonRightClick += new System.EventHandler(this.form_ButtonRight_Click);
            this.Activated += new System.EventHandler(this.form_Activated);
            this.Deactivate += new System.EventHandler(this.form_Deactivate);
            this.Load += new System.EventHandler(this.form_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.form_Paint);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region function

        #region function init
        /// <summary>
        /// Resets the manager before a page switch: the cancel button goes back to plain Cancel
        /// style and the manager's own four panels are hidden, leaving only the panels that
        /// ChangePanelVisible turns on for the page. Callers run it only when they are the manager,
        /// so PageManage here is this form.
        /// </summary>
        private void Init()
        {
            // 最終画面終了時の戻り
            this.ButtonCancelType = ButtonCancelType.Cancel;

            PageManage.panel_Top.Visible    = false;
            PageManage.panel_Bottom.Visible = false;
            PageManage.panel_Button.Visible = false;
            PageManage.panel_ButtonOK.Visible = false;
        }

        /// <summary>子フォーム管理情報設定処理</summary>
        /// <param name="Parent">親フォームインスタンス</param>
        /// <param name="instance">現在起動しているフォームインスタンス</param>
        /// <returns>処理結果（子フォームリストのインデックス番号）</returns>
        /// <remarks>子フォーム管理情報設定処理</remarks>
        private int Add(BaseFormPageManage parent, BaseFormPageManage instance)
        {
            // The parent link is set first because every later step reads through it:
            // ShiftPanelLocation on the instance looks up PageManage, which is now the parent, and
            // uses the parent's FormLocation to decide on the title bar offset.
            instance.m_Parent = parent;
            // Appending gives the page the next index. Adding the same form twice stores it twice,
            // and FindPageIndex will only ever report the first slot.
            parent.ListInstance.Add(instance);

            // Each panel is hidden before it changes hands, placed by the parent's layout rule,
            // shifted right by the hardware button strip width, then passed to ShiftPanelLocation
            // for the further offset.
            instance.panel_Top.Visible = false;
            parent.AddjustControlLocation(instance.panel_Top);
            ShiftControlHorizontal(instance.panel_Top, HardButtonPanelWidth);
            // Below the parent's title bar when it already shows one.
            instance.ShiftPanelLocation(ref instance.panel_Top);
            // In Windows Forms, adding a control to another control collection takes it out of its
            // old parent, so from here the panel lives on the manager and the page form itself no
            // longer holds it.
            parent.Controls.Add(instance.panel_Top);

            instance.panel_Button.Visible = false;
            parent.AddjustControlLocation(instance.panel_Button);
            ShiftControlHorizontal(instance.panel_Button, HardButtonPanelWidth);
            instance.ShiftPanelLocation(ref instance.panel_Button);
            parent.Controls.Add(instance.panel_Button);

            // The OK panel comes from the base form and gets the same hide, place, shift and move
            // steps as the three panels declared here.
            instance.panel_ButtonOK.Visible = false;
            parent.AddjustControlLocation(instance.panel_ButtonOK);
            ShiftControlHorizontal(instance.panel_ButtonOK, HardButtonPanelWidth);
            instance.ShiftPanelLocation(ref instance.panel_ButtonOK);
            parent.Controls.Add(instance.panel_ButtonOK);

            instance.panel_Bottom.Visible = false;
            parent.AddjustControlLocation(instance.panel_Bottom);
            ShiftControlHorizontal(instance.panel_Bottom, HardButtonPanelWidth);
            instance.ShiftPanelLocation(ref instance.panel_Bottom);
            parent.Controls.Add(instance.panel_Bottom);

            // Index of the new entry: with two pages already registered, Count becomes 3 and the
            // new page gets 3 minus 1, that is 2.
            return (parent.ListInstance.Count - 1);
        }

        /// <summary>子フォーム遷移処理</summary>
        /// <param name="parent">親フォームインスタンス</param>
        /// <param name="nextPage">次のフォームインスタンス</param>
        /// <param name="index">子フォームリストのインデックス番号</param>
        /// <remarks>子フォーム遷移処理</remarks>
        private void ChangePanelVisible(BaseFormPageManage parent, BaseFormPageManage nextPage, int index)
        {
            //	表示ページがTopパネルを使用する場合
            if (nextPage.PanelTop == true)
            {
                //	Topパネルを表示する
                nextPage.panel_Top.Visible = true;
            }
            //	表示ページがBottomパネルを使用する場合
            if (nextPage.PanelBottom == true)
            {
                //	Bottomパネルを表示する
                nextPage.panel_Bottom.Visible = true;
                //	Bottomパネルを最前面に表示する
                nextPage.panel_Bottom.BringToFront();
            }
            //	表示ページがボタンパネルを使用する場合
            if (nextPage.PanelButton == true)
            {
                //	ボタンパネルを表示する
                nextPage.panel_Button.Visible = true;
            }

            //	OKボタンパネルを使用する場合
            if (nextPage.PanelButtonOK == true)
            {
                //	OKボタンパネルを表示する
                nextPage.panel_ButtonOK.Visible = true;
                //	OKボタンパネルを最前面に表示する
                nextPage.panel_ButtonOK.BringToFront();
            }

            //	親ページのヘルプURLを表示ページのヘルプURLに再設定する
            parent.HelpContents = nextPage.HelpContents;

            //	画面遷移前ページのインデックス番号が0以上の場合
            if (parent.m_Page >= 0)
            {
                //	画面遷移前ページの設定
                BaseFormPageManage BackInstance = null;
                //	子フォーム処理クラスより画面遷移前ページのインスタンスを取得する
                BackInstance = parent.GetInstance(parent.m_Page);
                //	別画面に遷移した場合は、上部パネル・下部パネルを非表示にする。
                if (parent.m_Page != index)
                {
                    // The previous page's panels are hidden only when the target differs; showing
                    // the page that is already current leaves its panels up. The flag checks above
                    // only ever turn panels on, so a page with a flag off keeps the hidden state
                    // given to it by Add or by this step.
                    BackInstance.panel_Top.Visible = false;
                    BackInstance.panel_Bottom.Visible = false;
                    BackInstance.panel_Button.Visible = false;
                    BackInstance.panel_ButtonOK.Visible = false;
                }
            }
            //	子フォームが使用するインデックス番号を更新する
            parent.m_Page = index;
            //	親フォームサイズを子フォームサイズに設定する（タイトルバーを出している親はその高さを足す）
            Size size = parent.Size;
            // The old size was saved first so a change can be detected below. The manager takes
            // the designed size of the page form, even though only the page's panels were moved
            // over.
            parent.Size = nextPage.Size;
            if (parent.FormLocation.OffsetFlag)
            {
                // Panels were pushed down by TitleBarHeight in ShiftPanelLocation when OffsetFlag
                // is set, so the window grows by the same amount to keep the bottom panel inside
                // it.
                parent.Height += TitleBarHeight;
            }
            //	表示した親は大きさが変わったら画面の中央に置き直す（置かれた所のままでは画面からはみ出す）
            if (parent.IsHandleCreated && parent.Size != size)
            {
                // Centering needs a window handle; before the manager is created there is nothing
                // on screen to move, and an unchanged size keeps the position the user already
                // sees.
                parent.CenterToScreen();
            }
        }

        /// <summary>親フォームのボタンイベントに子フォームのボタンイベントを接続</summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="instance">親フォームのボタンイベントを使用する子フォームのインスタンス</param>
        private void SetButtonInstance(BaseFormPageManage parent, BaseFormPageManage instance)
        {
        }
        #endregion function init

        /// <summary>戻るボタンの表示処理</summary>
        /// <remarks>戻るボタンの表示処理</remarks>
        private void ChangeButtonStyle()
        {
            // Every listed style except None draws the cancel button through ButtonCancel.Change
            // with this page; None and any value not listed hide the button.
            switch (this.ButtonCancelType)
            {
                //	戻る
                case ButtonCancelType.Cancel:
                    //	戻る
                case ButtonCancelType.Close:
                    //	戻る
                case ButtonCancelType.Finish:
                    //	戻る
                case ButtonCancelType.Prev:
                    //	戻る
                case ButtonCancelType._MainMenu:
                    //	戻る
                case ButtonCancelType._MyMenu:
                    //	戻る
                case ButtonCancelType._Survey:
                    //	戻る
                case ButtonCancelType._CancelIcon:
                    //	戻るボタンをイメージにして表示する
                    ButtonCancel.Change(this);
                    break;

                //	None
                case ButtonCancelType.None:
                    //	戻るボタンを表示しない
                    ButtonCancel.Visible = false;
                    break;
                //	default
                default:
                    //	戻るボタンを表示しない
                    ButtonCancel.Visible = false;
                    break;
            }
        }
        #endregion function

        #region function forms events
        /// <summary>上ボタンクリック処理</summary>
        private void form_ButtonUp_Click(object sender, EventArgs e)
        {
            // イベント処理
            Event_ButtonUp_Click(sender, e);
        }
        /// <summary>下ボタンクリック処理</summary>
        private void form_ButtonDown_Click(object sender, EventArgs e)
        {
            // イベント処理
            Event_ButtonDown_Click(sender, e);
        }
        /// <summary>左ボタンクリック処理</summary>
        private void form_ButtonLeft_Click(object sender, EventArgs e)
        {
            // イベント処理
            Event_ButtonLeft_Click(sender, e);
        }
        /// <summary>右ボタンクリック処理</summary>
        private void form_ButtonRight_Click(object sender, EventArgs e)
        {
            // イベント処理
            Event_ButtonRight_Click(sender, e);
        }
        #endregion function forms events

        #region constructor/destructor
        /// <summary>コンストラクタ</summary>
        /// <remarks>コンストラクタ</remarks>
        public BaseFormPageManage()
        {
            // InitializeComponent must run first because it creates the panels colored below. The
            // designer code sets the bottom panel to white, and this step replaces that with the
            // form's BackColor, as it does for the other two panels.
            try
            {
                //コンポーネントの初期化
                this.InitializeComponent();
                this.panel_Button.BackColor = this.BackColor;
                this.panel_Top.BackColor    = this.BackColor;
                this.panel_Bottom.BackColor = this.BackColor;

                CreateToolBarEvent += new EventHandler(form_CreateToolBarEvent);
                SetButtonInstance(this, this);
            }
            catch (Exception ex)
            {
                // A failure while building the form is shown to the user and the constructor still
                // returns, so steps after the failing one, such as attaching the toolbar handler,
                // may not have run.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>Disposeメソッド</summary>
        /// <param name="disposing">Disposeが起動されているか</param>
        /// <remarks> Disposeメソッド
        /// <br>子フォームも更新する</br></remarks>
        protected override void Dispose(bool disposing)
        {
            //すべてのフォームをdisposeする
            DisposeAll();

            // DisposeAll runs before the disposing check and acts only on a manager, so pages are
            // disposed along with their manager; the designer container is disposed only on an
            // explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion constructor/destructor

        #region property
        /// <summary>子フォームのみ使用・アプリケーション実行時は使用不可</summary>
        /// <remarks>子フォームのみ使用・アプリケーション実行時は使用不可</remarks>
        public new string Text
        {
            get { return base.Text; }

            set
            {
                // The manager sets its own caption. A page forwards the text to the manager, whose
                // window shows the page's panels. As this property hides the base one with new,
                // the forwarding happens only when the form is used through this class or a
                // subclass.
                if (m_Parent == null)
                {
                    base.Text = value;
                    return;
                }

                PageManage.Text = value;
            }
        }

        /// <summary>Visibleプロパティ</summary>
        /// <remarks>Visibleプロパティ</remarks>
        public new bool Visible
        {
            get
            {
                // Visible here means this form's content is the one on screen: the manager must be
                // able to take focus and, when pages are registered, this form must be the current
                // page. Example: with Page 1, the page at index 0 gets FindPageIndex 0 and returns
                // false. The manager itself is not in the list, so it gets -1 and counts as
                // visible only while Page is -1, meaning no page is shown.
                int indexPage = 0;
                if (PageManage.ListInstance.Count > 0)
                {
                    indexPage = FindPageIndex(this);
                    if (this.Page == indexPage)
                    {
                        if (PageManage.CanFocus)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (PageManage.CanFocus)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>ベースフォームのVisibleプロパティ</summary>
        /// <remarks>ベースフォームのVisibleプロパティ</remarks>
        private bool BaseVisible()
        {
            // Reads the Visible that this class hides with new, for code that needs the form's own
            // window state.
            return base.Visible;
        }

        /// <summary>画面上部Panelの表示／非表示プロパティ</summary>
        /// <remarks>画面上部Panelの表示／非表示プロパティ</remarks>
        [Category("Appearance")]
        [Description("画面上部Panelの表示／非表示を設定します。")]
        [DefaultValue(true)]
        public bool PanelTop
        {
            get { return m_Panel_Top; }
            // Storing the wish and applying it to the panel at once keeps the two in step. The
            // stored value is what ChangePanelVisible and OnActivated read later, so setting the
            // panel's Visible directly would be replaced on the next activation.
            set
            {
                m_Panel_Top = value;
                this.panel_Top.Visible = value;
            }
        }

        /// <summary>画面下部Panelの表示／非表示プロパティ</summary>
        /// <remarks>画面下部Panelの表示／非表示プロパティ</remarks>
        [Category("Appearance")]
        [Description("画面下部Panelの表示／非表示を設定します。")]
        [DefaultValue(true)]
        public bool PanelBottom
        {
            get { return m_Panel_Bottom; }
            set
            {
                m_Panel_Bottom = value;
                this.panel_Bottom.Visible = value;
            }
        }

        /// <summary>ボタンPanelの表示／非表示プロパティ</summary>
        /// <remarks>ボタンPanelの表示／非表示プロパティ</remarks>
        [Category("Appearance")]
        [Description("ボタンPanelの表示／非表示を設定します。")]
        [DefaultValue(true)]
        public bool PanelButton
        {
            get { return m_Panel_Button; }
            set
            {
                m_Panel_Button = value;
                this.panel_Button.Visible = value;
            }
        }

        /// <summary>フルスクリーンモードの表示管理</summary>
        /// <remarks>フルスクリーンモードの表示管理</remarks>
        public new bool FullScreen
        {
            get { return base.FullScreen; }
            set
            {
                // Only a page with a manager above it touches the manager's title bar; a form
                // without a parent just stores the value.
                BaseFormPageManage parentControl = FindPageManageParentControl();
                if (parentControl != null)
                {
                    if (parentControl.PanelTitleBar != null)
                    {
                        parentControl.PanelTitleBar.Visible = !value;

                        // The comparison uses the old base value, so the panel layout is adjusted
                        // once per real change and not when the same value is set again.
                        if (value != base.FullScreen)
                        {
                            parentControl.AddjustControlLocationFullScreen(panel_Top, value);
                        }
                    }
                }
                // The value is stored in every case, even when no manager or title bar was found.
                base.FullScreen = value;
            }
        }
        #endregion property

        #region function custom
        /// <summary>タイトルバーにコントロールを追加する処理</summary>
        /// <param name="control">追加するコントロール</param>
        /// <returns>boolean値</returns>
        /// <remarks>タイトルバーにコントロールを追加する処理</remarks>
        public bool AddControlOnTheTitleBar(Control control)
        {
            // For a page the control goes onto the manager's title bar; for a form without a
            // parent, onto its own. If a page's manager has no title bar the method returns false
            // without trying the page's own bar. A null control also gives false.
            if (control != null)
            {
                BaseFormPageManage parentControl = FindPageManageParentControl();

                if (parentControl != null)
                {
                    if (parentControl.PanelTitleBar != null)
                    {
                        parentControl.PanelTitleBar.Controls.Add(control);
                        return true;
                    }
                }
                else if (this.PanelTitleBar != null)
                {
                    this.PanelTitleBar.Controls.Add(control);
                    return true;
                }
            }
            return false;
        }

        /// <summary>他のControlを処理をする前に、このControlを処理する事を許可する</summary>
        /// <value>boolean値</value>
        /// <remarks>他のControlを処理をする前に、このControlを処理する事を許可する</remarks>
        public static bool BlockOnActivated
        {
            // Static, so one flag serves every form. MoveToTheStartPage raises it around a page
            // switch, and Event_Activated lowers it again after handling any Activated event, so
            // the block covers at most the next activation.
            get { return m_BlockOnActivated; }
            set { m_BlockOnActivated = value; }
        }

        /// <summary>他のControlを処理をする前に、このControlを処理する事を許可する</summary>
        /// <value>boolean値</value>
        /// <remarks>他のControlを処理をする前に、このControlを処理する事を許可する</remarks>
        public static bool BlockOnDeactivate
        {
            // Static as well. LoadOnDeactivate raises it around a page's OnDeactivate call, during
            // which Event_Deactivate only records z-order; Event_Deactivate clears it after every
            // deactivation event.
            get { return m_BlockOnDeactivate; }
            set { m_BlockOnDeactivate = value; }
        }
        #endregion function custom

        #region function foms act
        /// <summary>子フォーム管理情報設定処理</summary>
        /// <param name="instance">現在起動しているフォームインスタンス</param>
        /// <returns>処理結果（子フォームリストのインデックス番号）</returns>
        /// <remarks>子フォーム管理情報設定処理</remarks>
        public int Add(BaseFormPageManage instance)
        {
            // The page joins the list of the manager found above this form, or this form's own
            // list when none is found, which makes this form its manager.
            BaseFormPageManage parentControl = null;
            //	親フォーム処理インスタンスを取得に失敗した場合
            if ((parentControl = FindPageManageParentControl()) == null)
            {
                parentControl = this;
            }
            SetButtonInstance(parentControl, instance);
            // Returns the new page's index, the number MoveToThePage expects.
            return Add(parentControl, instance);
        }

        /// <summary>子フォーム表示処理</summary>
        /// <param name="index">子フォームリストのインデックス番号</param>
        /// <param name="mode">遷移前画面のインデックス番号を記録するかどうか</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>子フォーム表示処理</remarks>
        public bool MoveToThePage(int index,bool mode)
        {
            // IsPageOK is the only failing case; every path past it returns true. Example with
            // pages 0 to 2 and Page 0: MoveToThePage(2, true) runs OnClosed on page 0, stores 0 as
            // page 2's back link and then shows page 2 with OnPageLoad.
            if (IsPageOK(index))
            {
                if (Page >= 0)
                {
                    // Page of -1 means nothing is shown yet, so there is no page to notify.
                    PageManage.GetInstance(Page).OnClosed();
                }

                if (mode)
                {
                    if (index != Page)
                    {
                        // The back link is kept on the target form and read later by its Close().
                        // Moving to the current page leaves it alone, so a page never becomes its
                        // own back target this way.
                        PageManage.GetInstance(index).m_PageBack = Page;
                    }
                }
                    // Forward moves always call OnPageLoad; the mode argument here only decides
                    // about the back link.
                    return MoveToThePage_Main(index, true);
            }
            return false;
        }

        /// <summary>子フォーム表示処理</summary>
        /// <param name="index">子フォームリストのインデックス番号</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>子フォーム表示処理</remarks>
        public bool MoveToThePage(int index)
        {
            // The default keeps the back link.
            return MoveToThePage(index, true);
        }

        /// <summary>子フォーム表示処理</summary>
        /// <param name="form">子フォームインスタンス</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>子フォーム表示処理</remarks>
        public bool MoveToThePage(BaseFormPageManage form)
        {
            //	表示ページを取得
            int indexPage = this.FindPageIndex(form);

            // A form not in the list gives -1, which passes IsPageOK only when page management is
            // on; the move then lands on the manager's own view through the GetInstance fallback.
            return MoveToThePage(indexPage);
        }

        /// <summary>アプリケーションの起動画面を変更する処理</summary>
        /// <param name="index">子フォームリストのインデックス番号</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>アプリケーションの起動画面を変更する処理</remarks>
        public bool MoveToTheStartPage(int index)
        {
            //	OnActivatedをキャンセルする
            BlockOnActivated = true;
            // Activated events raised while the window is rearranged skip the page activation
            // sequence. Event_Activated also clears the flag itself, so it may already be false
            // when reset below.
            bool returnValue = MoveToThePage(index);
            //	OnActivatedの制限を解除する
            BlockOnActivated = false;
            return returnValue;
        }

        /// <summary>アプリケーションの起動画面を変更する処理</summary>
        /// <param name="form">子フォームインスタンス</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>アプリケーションの起動画面を変更する処理</remarks>
        public bool MoveToTheStartPage(BaseFormPageManage form)
        {
            //	OnActivatedをキャンセルする
            BlockOnActivated = true;
            bool returnValue = MoveToThePage(form);
            //	OnActivatedの制限を解除する
            BlockOnActivated = false;
            return returnValue;
        }

        /// <summary>子フォーム終了処理（最終画面で使用）</summary>
        /// <remarks>子フォーム終了処理（最終画面で使用）</remarks>
        public void CloseOK()
        {
            //	親フォームが無い場合
            if (m_Parent == null)
            {
                //	クローズ処理（OK）
                base.CloseOK();
                // A form without a parent has no pages to walk, so it finishes through the base
                // form's OK close.
                return;
            }

            //	起動前画面に戻るときの処理設定処理
            this.PageManage.GetInstance(this.Page).OnClosed();

            //	子画面処理　次ページに移動する。
            int  Index = Page + 1;

            //　子画面の設定
            if (IsPageOK(Index))
            {
                // The next page records the current page as its back link before the switch
                // changes Page. MoveToThePage_Main runs its OnPageLoad once, after its panels are
                // shown, as MoveToThePage does.
                PageManage.GetInstance(Index).m_PageBack = Page;
                MoveToThePage_Main(Index, true);
            }
            else
            {
                // Past the last page the form returns to its own back link instead. Example with
                // page management off, pages 0 to 2, on page 2 reached from page 1: index 3 fails
                // IsPageOK, so the move goes back to page 1 without changing any back link. With
                // page management on, index 3 passes and GetInstance falls back to the manager.
                Index = this.m_PageBack;
                if (IsPageOK(Index))
                {
                    // This path also calls OnPageLoad on the page being returned to.
                    MoveToThePage_Main(Index, true);
                }
            }
            // クローズ処理（OK）は行わない
            m_FormClosingCancelAbord = true;
        }

        /// <summary>子フォーム終了処理</summary>
        /// <remarks>子フォーム終了処理</remarks>
        public void Close()
        {
            // Uses this form's own back link, set when it was moved to.
            int index = PageBack;
            this.Close(index);
        }

        /// <summary>子フォーム終了処理</summary>
        /// <param name="index">指定する前画面Index番号</param>
        /// <remarks>子フォーム終了処理</remarks>
        public void Close(int index)
        {
            // OnClosed on the current entry runs before the parent check, so a manager closing
            // itself also notifies the page it shows.
            this.PageManage.GetInstance(this.Page).OnClosed();
            //	親フォームが無い場合
            if (this.m_Parent == null)
            {
                // A form without a parent closes its window through the base form.
                base.Close();
                return;
            }
            //	前画面の設定
            if (IsPageOK(index))
            {
                // The page being returned to gets OnPageDecrement, and the move passes false so
                // its OnPageLoad is not called again.
                this.PageManage.GetInstance(index).OnPageDecrement();
                // 指定された画面に移動する
                MoveToThePage_Main(index, false);
            }
            else
            {
                // With no valid back page the manager gets OnPageDecrement and takes its own view
                // back. Example: a page reached while Page was -1 has back link -1; with page
                // management off, its Close() lands here.
                m_Parent.OnPageDecrement();
                // 子画面が存在しない場合
                MoveToThePage_PageManage();
            }
            // クローズ処理（OK）は行わない
            m_FormClosingCancelAbord = true;
        }

        /// <summary>子フォーム終了処理</summary>
        /// <param name="form">前画面のControlインスタンス</param>
        /// <remarks>子フォーム終了処理</remarks>
        public void Close(BaseFormPageManage form)
        {
            //	表示ページを取得
            int indexPage = FindPageIndex(form);

            Close(indexPage);
        }

        /// <summary>一括閉じる処理</summary>
        /// <param name="mode">OKmode値</param>
        /// <remarks>一括閉じる処理</remarks>
        public void CloseAll(bool mode)
        {
            //	親画面の場合
            if (m_Parent == null)
            {
                // The manager closes straight away without calling OnClosed on its pages; a page
                // closing all calls OnClosed on every registered page in list order first.
                BaseClose(mode);
                return;
            }
            //	キャンセル判定処理
            for(int i=0;i< PageManage.ListInstance.Count;i++)
            {
                PageManage.GetInstance(i).OnClosed();
            }
            //	クローズを起動
            PageManage.BaseClose(mode);
        }

        /// <summary>一括閉じる処理</summary>
        /// <param name="mode">OKmode値</param>
        /// <remarks>一括閉じる処理</remarks>
        private void BaseClose(bool mode)
        {
            //	OKならOKクローズ
            if (mode)
            {
                // base here is the base form, so the Close overloads of this class and their page
                // logic are bypassed and the window itself closes.
                base.CloseOK();
            }
            else
            {
                //	通常クローズ
                base.Close();
            }
        }

        /// <summary>フォームへのポップアップメニュ追加処理</summary>
        /// <param name="menu">追加するコントロール</param>
        /// <param name="pos">表示場所</param>
        /// <remarks>フォームへのポップアップメニュ追加処理</remarks>
        protected void ShowContextMenu(ContextMenu menu, Point pos)
        {
            // The menu is shown on the manager, the window holding the page's panels, and pos is
            // taken in the manager's client coordinates.
            menu.Show(this.PageManage, pos);
        }
        #endregion function foms act

        //====================================================================================================
        // Internal
        //====================================================================================================
        #region function forms read-act
        /// <summary>指定された子フォームを読込処理</summary>
        /// <param name="index">インデックス番号</param>
        /// <returns>処理結果（マージンを設定されたインデックス番号を返します）</returns>
        /// <remarks>指定された子フォームを読込処理</remarks>
        protected BaseFormPageManage GetInstance(int index)
        {
            // Any index outside the list, including -1, yields this form, so out-of-range indexes
            // never yield null. On the manager with m_Page of -1 that is the manager itself, which
            // is how events fall back to its own handlers.
            if (0 <= index && index < m_ListInstance.Count)
            {
                return m_ListInstance[index];
            }
            else
            {
                return this;
            }
        }

        /// <summary>指定したコントロールにボタンオフセットマージンを設定処理</summary>
        /// <param name="input">指定するコントロールを設定</param>
        /// <returns>処理結果</returns>
        /// <remarks>指定したコントロールにボタンオフセットマージンを設定処理</remarks>
        public bool ShiftPanelLocation(ref Panel input)
        {
            if (input != null)
            {
                bool offsetFlag = false;
                // FormLocation is read from the manager, so a page's panels follow the manager's
                // title bar setting; without a FormLocation no vertical offset is added.
                if (PageManage.FormLocation != null)
                {
                    offsetFlag = PageManage.FormLocation.OffsetFlag;
                }
                // Example: a panel at (0, 40) ends at (HardButtonPanelWidth, 40), or at
                // (HardButtonPanelWidth, 40 plus TitleBarHeight) when OffsetFlag is set.
                if (!offsetFlag)
                {
                    input.Location = new Point(
                        input.Location.X + HardButtonPanelWidth, input.Location.Y);
                }
                else
                {
                    input.Location = new Point(
                        input.Location.X + HardButtonPanelWidth, input.Location.Y + TitleBarHeight);
                }
                // True once the panel was moved; a null panel gives false and nothing changes.
                return true;
            }
            else
            { return false; }
        }
        #endregion function forms read-act

        #region property forms read-act

        /// <summary>制御対象フォーム</summary>
        /// <remarks>制御対象フォーム</remarks>
        internal BaseFormPageManage PageManage
        {
            get
            {
                // The manager is one step up: a page's parent, or this form for a form without
                // one. Page, IsUsePageManager, IsCancelOK and the page list are all read through
                // it, so the pages share the manager's state.
                return m_Parent == null ? this : m_Parent;
            }
        }

        /// <summary>子フォームに登録されている番号</summary>
        /// <remarks>子フォームに登録されている番号</remarks>
        protected int Page
        {
            // Stored on the manager; -1 means no page is shown and the manager's own view is
            // active.
            get { return this.PageManage.m_Page; }
            set { this.PageManage.m_Page = value; }
        }

        /// <summary>子フォームリスト</summary>
        /// <value>子フォームリスト</value>
        /// <remarks>子フォームリスト</remarks>
        internal List<BaseFormPageManage> ListInstance
        {
            // Each form has a list, but Add appends to the list of the form chosen as parent, so a
            // page's own list normally stays empty.
            get { return m_ListInstance; }
            set { m_ListInstance = value; }
        }

        /// <summary>フォーカスされているコントロール</summary>
        /// <remarks>フォーカスされているコントロール</remarks>
        internal Control FocusedControl
        {
            get
            {
                // The manager reports the focus of the page shown, since the focus state is kept
                // on the page; a page reports its own.
                if (m_Parent == null)
                {
                    return this.GetInstance(this.m_Page).GetBaseFocusedControl();
                }
                else
                {
                    return this.GetBaseFocusedControl();
                }
            }
            set
            {
                if (m_Parent == null)
                {
                    this.GetInstance(this.m_Page).SetBaseFocusedControl(value);
                }
                else
                {
                    this.SetBaseFocusedControl(value);
                }
            }
        }

        /// <summary>ベースフォームクラスの取得処理</summary>
        /// <returns>処理結果（ベースフォームクラスを取得する）</returns>
        /// <remarks>ベースフォームクラスの取得処理</remarks>
        private Control GetBaseFocusedControl()
        {
            // base.FocusedControl can only be reached from inside the instance itself, so this
            // helper lets the manager read the hidden base value of a page.
            return base.FocusedControl;
        }

        /// <summary>ベースフォームクラスの設定処理</summary>
        /// <param name="value">入力値</param>
        /// <remarks>ベースフォームクラスの設定処理</remarks>
        private void SetBaseFocusedControl(Control value)
        {
            base.FocusedControl = value;
        }

        /// <summary>戻り前画面のIndex番号の取得処理</summary>
        /// <value>戻り前画面のIndex番号</value>
        /// <remarks>戻り前画面のIndex番号の取得処理</remarks>
        protected int PageBack
        {
            // Back link of this form, -1 until MoveToThePage or CloseOK moves to it with a back
            // link recorded.
            get { return this.m_PageBack; }
        }
        private int m_PageBack = -1;

        /// <summary>フルスクリーンモードの設定処理</summary>
        /// <remarks>フルスクリーンモードの設定処理</remarks>
        protected void SetFullSchreen(bool value)
        {
            BaseFormPageManage parentControl = FindPageManageParentControl();

            // Unlike the FullScreen setter, nothing is stored when there is no manager or its
            // title bar is missing.
            if (parentControl != null)
            {
                if (parentControl.PanelTitleBar != null)
                {
                    parentControl.PanelTitleBar.Visible = !value;

                    // FullScreen here is the new property, whose getter reads the base value, so
                    // the check sees the state before this call.
                    if (value != FullScreen)
                    {
                        parentControl.AddjustControlLocationFullScreen(panel_Top, value);
                    }
                    // Storing through the property runs its setter, which sets the title bar
                    // visibility and stores the base value.
                    FullScreen = value;

                }
            }
        }

        /// <summary>呼ばれた時に子フォーム管理メソッドを使用するかを判定する処理</summary>
        /// <value>呼ばれた時に子フォーム管理メソッドを使用するかのboolean値</value>
        /// <remarks>呼ばれた時に子フォーム管理メソッドを使用するかを判定する処理</remarks>
        protected bool IsUsePageManager
        {
            get
            {
                // Stored on the manager so every page sees the same setting. When on, IsPageOK
                // accepts indexes outside the list.
                return this.PageManage.m_IsUsePageManager;
            }
            set
            {
                this.PageManage.m_IsUsePageManager = value;
            }
        }
        private bool m_IsUsePageManager = false;

        /// <summary>キャンセルボタンが押された後の処理</summary>
        /// <value>キャンセルボタンが押された後のboolean値</value>
        /// <remarks>キャンセルボタンが押された後の処理</remarks>
        protected bool IsCancelOK
        {
            get
            {
                // Set by the cancel handler: true when cancel was pressed with no page shown,
                // false after a page handled it.
                return this.PageManage.m_IsCancelOK;
            }
        }
        private bool m_IsCancelOK = false;

        /// <summary>親フォームクラスが完了されているか判断する処理</summary>
        /// <value>親フォームクラスが完了されているかのboolean値</value>
        /// <remarks>親フォームクラスが完了されているか判断する処理</remarks>
        private bool IsLoadOK
        {
            get
            {
                // True only for a manager that has a current page, for example Page 0; a page
                // form, or a manager at -1, gives false and handles buttons and keys itself.
                if (m_Parent == null && Page >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion property forms read-act

        #region function api interface
        /// <summary>画面アクティブ処理</summary>
        /// <remarks>画面アクティブ処理
        /// <br>アプリ起動中にこの画面にフォーカスがあたった際に呼ばれる処理</br></remarks>
        protected virtual void OnActivated()
        {
            // Restores the stored panel wishes on activation. An override that does not call this
            // base body leaves the panels as the last switch left them.
            this.panel_Top.Visible = m_Panel_Top;
            this.panel_Bottom.Visible = m_Panel_Bottom;
            this.panel_Button.Visible = m_Panel_Button;
        }
        /// <summary>アクティブ処理の実行</summary>
        /// <remarks>アクティブ処理の実行</remarks>
        protected void OnActivatedEx()
        {
            // Same restore, but not virtual, so it runs even where OnActivated is overridden.
            this.panel_Top.Visible = m_Panel_Top;
            this.panel_Bottom.Visible = m_Panel_Bottom;
            this.panel_Button.Visible = m_Panel_Button;
        }

        /// <summary>非アクティブ処理</summary>
        /// <remarks>非アクティブ処理
        /// <br>アプリ起動中、別画面に遷移した際に呼ばれる処理</br></remarks>
        protected virtual void OnDeactivate()
        {

        }

        /// <summary>画面ロード処理</summary>
        /// <remarks>画面ロード処理
        /// <br>呼ばれた時に処理するメソッド(アプリ起動時)</br></remarks>
        protected virtual void OnPageLoad()
        {

        }

        /// <summary>画面更新処理</summary>
        /// <remarks>画面更新処理
        /// <br>Paintイベントが発生した際に呼ばれる処理</br></remarks>
        protected virtual void OnPaint()
        {
        }

        /// <summary>終了時処理（全アプリ終了処理）</summary>
        /// <remarks>終了時処理（全アプリ終了処理）
        /// <br>全画面が終了する際に呼ばれる処理</br></remarks>
        protected virtual void OnClosed()
        {
        }

        /// <summary>終了時処理（キャンセルボタン押下時）</summary>
        /// <remarks>終了時処理（キャンセルボタン押下時）
        /// <br>アプリ起動中にキャンセルボタンで画面が終了する際に呼ばれる処理</br></remarks>
        protected virtual void OnFinalize()
        {

        }

        /// <summary>画面閉じ押下時処理</summary>
        /// <remarks>画面閉じ押下時処理
        /// <br>ChangePage メソッド使用時、閉じるボタンを押下したら前画面に戻る処理を前画面で行そのままPreで処理(UI側で遷移処理)</br></remarks>
        protected virtual void OnPageDecrement()
        {
        }
        #endregion function api interface

        //====================================================================================================
        // Private
        //====================================================================================================
        #region function forms api
        /// <summary>指定された画面に移動する		m_Pageを更新されます</summary>
        /// <param name="index">アクティブにする画面のインデックス番号</param>
        /// <remarks>指定された画面に移動する
        /// <br>m_Pageを更新します</br></remarks>
        private bool MoveToThePage_Main(int index,bool mode)
        {
            //	親フォーム処理の場合
            if (this.m_Parent == null)
            {
                // Init runs only when this is the manager; a page calling in from CloseOK skips
                // it, and the manager's own panels keep their state.
                Init();
            }
            //	前画面の非アクティブ化処理
            this.LoadOnDeactivate();

            // The target comes from the manager's list, or is the manager itself for an index
            // outside it. OnPageLoad runs after the panels are shown and only when mode is true,
            // so the backward moves made by Close skip it.
            BaseFormPageManage instance = null;
            //	子フォーム処理情報の取得に成功した場合
            if ((instance = PageManage.GetInstance(index)) != null)
            {
                //	子フォーム遷移時の処理
                ChangePanelVisible(PageManage, instance, index);

                //	子フォーム処理の初期化処理
                if(mode)
                        instance.OnPageLoad();
            }

            // Only when a status bar window exists: the page's MapTs icon and the page itself are
            // published through BaseForm's static fields, and SendMessage delivers the change
            // notice synchronously, so the bar redraws before the switch finishes.
            if (BaseForm.HandleStatusBar != IntPtr.Zero)
            {
                // 軌跡用アイコン表示処理
                BaseForm.StatusBarMapTS = instance.MapTsIcon;

                //アクティブ時のインスタンスを格納
                BaseForm.Instance = instance;
                //表示せねばならないメッセージが発生した時は、ここで強制的に再描画する
                Win32API.SendMessage(BaseForm.HandleStatusBar, (uint)NTMessage.NWM_APPEVENT_NOTIFY, (uint)NTEventBit.MapTsChanged, 0u);
            }

            // Copies title, icon, menu and keyboard state from the page onto the manager and
            // reports the activation.
            SetOnActivated(instance);

            // Returns true on every path that reaches it.
            return true;
        }

        /// <summary>非アクティブ処理が発生した場合の処理</summary>
        /// <remarks>非アクティブ処理が発生した場合の処理</remarks>
        private void LoadOnDeactivate()
        {
            //	非アクティブ処理の過剰起動を防ぐ処理
            //	宣言されているか、インデックス番号の取得に失敗した場合
            if (!BaseFormPageManage.BlockOnDeactivate
                && 0 <= Page && Page < PageManage.ListInstance.Count)
            {
                //子フォーム処理情報の取得
                BaseFormPageManage instance = PageManage.GetInstance(Page);
                //非アクティブ処理を過剰に呼ぶことを防ぐ処理
                BaseFormPageManage.BlockOnDeactivate = true;
                //	子フォーム処理の非アクティブ処理の実行
                instance.OnDeactivate();
                //	非アクティブ処理を過剰に呼ぶことを防ぐ処理
                BaseFormPageManage.BlockOnDeactivate = false;
            }

        }

        /// <summary>親画面にエーリアスを表示処理</summary>
        /// <param name="instance">アクティブにする画面クラス</param>
        /// <remarks>子親画面にエーリアスを表示処理</remarks>
        private void SetOnActivated(BaseFormPageManage instance)
        {
            //	子画面の情報を親画面に反映する
            PageManage.Text = instance.Text;
            // Text on the manager goes to its own caption, since the manager has no parent;
            // Caption is set to the same page text.
            PageManage.Caption = instance.Text;

            //	親フォームのアイコンを最小化した時に子フォームが起動していたら
            //	一番上に表示する、若しくは起動時にタイトルバーに子フォームのエーリアスを表示する
            PageManage.MapTsIcon = instance.MapTsIcon;

            //	戻るボタンの押下条件設定処理
            instance.ChangeButtonStyle();

            //	アプリケーション設定処理
            //	親フォームと子フォームのメニュ項目情報のインスタンスをチェックし、
            //	空白になったら、子フォームの新規メニュー情報を親フォームに格納する
            //	BaseFormにコンストラクタで生成されている子メニュウ情報で、
            //	コンストラクタでした場合は、子フォームのメニューは動的に
            //	生成されているものとして扱う

            //	親クラスと子クラスのメニュインスタンス情報を確認して、
            //	メニュー情報を移行する
            SetMenuMainInstance(PageManage, instance);

            //	キーボードの表示処理
            if (!instance.SIPEnabled)
            {
                // The software keyboard follows the page: closed unless the page enables it.
                SIPClose();
            }
            else
            {
                SIPOpen(false);
            }
            //	親フォームに、表示されている子フォームのアクティブ処理を通知する
            PageManage.Event_Activated(this, EventArgs.Empty);

        }

        /// <summary>子フォームが使用するインデックス番号を再定義する処理</summary>
        /// <remarks>子フォームが使用するインデックス番号を再定義する処理</remarks>
        private void MoveToThePage_PageManage()
        {
            //	親フォームの場合
            if (m_Parent == null)
            {
                // Reached from Close on a page, where m_Parent is set, so Init is skipped on that
                // path.
                Init();
            }
            //	以前表示していたフォームの終了処理
            LoadOnDeactivate();

            // The manager itself is the target: ChangePanelVisible with index -1 shows the
            // manager's panels by its own flags, hides the previous page's panels and leaves
            // m_Page at -1, so GetInstance falls back to the manager from then on.
            BaseFormPageManage Instance = m_Parent;

            //　遷移時の処理
            ChangePanelVisible(PageManage, Instance, -1);

            //	子フォームが使用するインデックス番号をNullにする処理
            m_Parent.m_Page = -1;

            //	親フォームを最前面にアクティブ化する
            SetOnActivated(Instance);
        }

        /// <summary>親フォームの親Controlを探す処理</summary>
        /// <returns>親フォームの親Controlの存在確認boolean値</returns>
        /// <remarks>親フォームの親Controlを探す処理</remarks>
        private BaseFormPageManage FindPageManageParentControl()
        {
            // A form without a parent has no manager above it and gets null;
            // FindPageManageParentControlEx turns that into this form.
            if (m_Parent == null)
            {
                return null;
            }
            // m_temp is static, so the search works in one field shared by all forms.
            m_temp = m_Parent;
            // For a page registered directly under a form without a parent, the first round sees
            // that form has no parent and returns it. The loop is capped at 256 rounds and gives
            // null when the cap is reached.
            for (int i = 0; i < 256; i++)
            {
                if (m_temp.m_Parent == null)
                {
                    return m_Parent;
                }
                m_temp = m_Parent.m_Parent;
            }
            return null;
        }

        /// <summary>親フォームの親Controlを返します</summary>
        /// <returns>親コントロールが存在ししない場合は自分を返します</returns>
        /// <remarks>親フォームの親Controlを返します</remarks>
        public BaseFormPageManage FindPageManageParentControlEx()
        {
            // Never null: a form with no manager above it answers with itself.
            BaseFormPageManage bfm = FindPageManageParentControl();
            if (bfm == null)
            {
                return this;
            }
            return bfm;
        }

        /// <summary>対象ページのインデックス番号の存在を確認する</summary>
        /// <param name="index">子フォームリストのインデックス番号</param>
        /// <returns>子フォームリストのインデックス番号の存在確認boolean値</returns>
        /// <remarks>対象ページのインデックス番号の存在を確認する</remarks>
        private bool IsPageOK(int index)
        {
            // Example with three pages: index 1 passes here; index 5 or -1 is refused unless page
            // management is on, in which case it passes and later lookups fall back to the
            // manager.
            if (0 <= index && index < PageManage.ListInstance.Count) // 最低限の整合性チェック
            {
                return true;
            }
            if (!this.IsUsePageManager)
            {
                return false; // ページ管理を使わない（ページ管理不要な場合）
            }
            return true;   // ページ管理が必要だが、登録がないページを指定されたら OK にする
        }

        /// <summary>子フォームのインデックス番号を探す処理</summary>
        /// <param name="instance">子フォームインスタンス</param>
        /// <returns>登録されているインデックス番号を返します</returns>
        /// <remarks>子フォームのインデックス番号を探す処理
        /// <br>該当が無い時は -1を返します</br></remarks>
        private int FindPageIndex(BaseFormPageManage instance)
        {
            // Compares references and returns the first match, or -1 when the form was never
            // added.
            for (int i = 0; i < PageManage.ListInstance.Count; i++)
            {
                if (PageManage.GetInstance(i) == instance) return i;
            }
            return -1;
        }

        #endregion function forms api


        #region function event
        /// <summary>登録されている子フォームを一括破棄する処理</summary>
        private void DisposeAll()
        {
            // Only the manager acts, disposing its registered pages and skipping any already
            // disposed. The list is cleared afterwards, so a later Dispose finds nothing to
            // repeat.
            if (m_Parent == null && PageManage != null)
            {
                for (int i = 0; i < PageManage.ListInstance.Count; i++)
                {
                    BaseFormPageManage instance = PageManage.ListInstance[i];
                    if (instance != null)
                    {
                        if (!instance.IsDisposed && instance.Handle != IntPtr.Zero)
                        {
                            instance.Dispose();
                            instance = null;
                        }
                    }
                }
                if (PageManage.ListInstance != null)
                {
                    PageManage.ListInstance.Clear();
                }
            }
        }
        #endregion function event

        //====================================================================================================
        // Event
        //====================================================================================================
        #region function event
        /// <summary>コンストラクタで行われる処理</summary>
        /// <param name="obj">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_CreateToolBarEvent(object obj, EventArgs e)
        {
            try
            {
                // With Page -1 this runs only when page management is on, and then GetInstance
                // styles the manager's own cancel button.
                if (this.IsPageOK(this.Page))
                {
                    PageManage.GetInstance(this.Page).ChangeButtonStyle();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>戻るボタン押下時の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Example: a manager on page 0 with pages registered sends cancel to page 0's
                // LoadCancelClick, and IsCancelOK ends false. A page form, or a manager with no
                // page shown, records true instead. A manager whose Page is valid but whose list
                // is empty changes nothing.
                if (IsLoadOK)
                {
                    if (ListInstance.Count > 0)
                    {
                        GetInstance(m_Page).LoadCancelClick(e);
                        PageManage.m_IsCancelOK = false;
                    }
                }
                else
                {
                    PageManage.m_IsCancelOK = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>アクティブ後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_Activated(object sender, EventArgs e)
        {
            try
            {
                // With BlockOnActivated set, only the z-order mark is updated and the page
                // activation hooks do not run.
                if (!BlockOnActivated)
                {
                    // 親フォームの場合
                    if (m_Parent == null)
                    {
                        if (ListInstance.Count > 0)
                        {
                            // 他の画面処理からActivateのシーケンスが実行された場合に
                            // Activateイベントの多重処理を防ぐ
                            if (!m_OnActivatedBlock)
                            {
                                // Activateイベントの多重処理防止処理
                                m_OnActivatedBlock = true;

                                // Order matters: the page is marked topmost, its OnActivated
                                // restores panels, the menu plus button is set from the page, the
                                // activation timer is stopped, and only then is focus put back on
                                // the page's last active control. The static m_OnActivatedBlock
                                // makes Activated events raised during this sequence skip it.
                                GetInstance(m_Page).m_ZOderTop = true;
                                GetInstance(m_Page).OnActivated();
                                GetInstance(m_Page).SetMenuButtonPlus();
                                //	処理時間計測
                                BaseForm.ActivatedTimer_StopWatch(true);

                                GetInstance(m_Page).SetActiveControl();

                                //	Activateイベントの多重処理防止処理
                                m_OnActivatedBlock = false;
                            }
                            // Runs for every unblocked activation with pages, even when the
                            // sequence above was skipped.
                            ParentFormReSize();
                        }
                        else
                        {
                            if (!m_OnActivatedBlock)
                            {
                                m_OnActivatedBlock = true;
                                // Without pages the manager runs the same sequence on itself,
                                // minus the menu plus button step.
                                m_ZOderTop = true;
                                OnActivated();
                                BaseForm.ActivatedTimer_StopWatch(true);

                                SetActiveControl();

                                m_OnActivatedBlock = false;
                            }
                        }
                    }
                }
                else
                {
                    if (m_Parent == null)
                    {
                        if (ListInstance.Count > 0)
                        {
                            GetInstance(m_Page).m_ZOderTop = true;
                        }
                        else
                        {
                            m_ZOderTop = true;
                        }
                    }
                }
                // Cleared after every Activated event on any form, so a block lasts only until the
                // next activation.
                BlockOnActivated = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Gives focus back to the control last active on this form; nothing happens when none is
        /// set.
        /// </summary>
        private void SetActiveControl()
        {
            if (this.ActiveControl != null)
            {
                this.ActiveControl.Focus();
            }
        }

        private void ParentFormReSize()
        {
        }

        private void SetMenuButtonPlus()
        {
            // The plus button is shown only when this page's menu was added by the user; the
            // manager's SetMenuButtonPlus overload displays the result.
            bool bmenu = false;
            if (m_MenuAddbyUser)
            {
                bmenu = true;
            }
            PageManage.SetMenuButtonPlus(bmenu);
        }

        /// <summary>非アクティブ後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_Deactivate(object sender, EventArgs e)
        {
            // Mirrors Event_Activated: the manager marks the current page, or itself, as no longer
            // topmost and calls OnDeactivate once; a page form does nothing but clear the flag.
            try
            {
                //	親フォーム処理の場合
                if (m_Parent == null)
                {
                    //	非アクティブ処理の起動判定処理
                    if (!BlockOnDeactivate)
                    {
                        //	子フォームが使用するフォーム情報が宣言されている場合
                        if (ListInstance.Count > 0)
                        {
                            //	非アクティブ処理の処理条件判定処理
                            if (!m_OnDeactivateBlock)
                            {
                                //	非アクティブ処理の処理条件宣言処理
                                m_OnDeactivateBlock = true;

                                //	子画面の前に最小化されていた場合の処理判定処理
                                GetInstance(m_Page).m_ZOderTop = false;
                                //	子画面処理の非アクティブ処理を起動
                                GetInstance(m_Page).OnDeactivate();

                                //	非アクティブ処理の処理条件判定解除処理
                                m_OnDeactivateBlock = false;
                            }
                        }
                        //	子フォームが使用するフォーム情報が宣言されていない場合
                        else
                        {
                            if (!m_OnDeactivateBlock)
                            {
                                m_OnDeactivateBlock = true;
                                //	子画面の前に最小化されていた場合の処理判定処理
                                m_ZOderTop = false;
                                // m_OnDeactivateBlock is static, so a Deactivate raised from
                                // within OnDeactivate on any form is ignored.
                                OnDeactivate();
                                m_OnDeactivateBlock = false;
                            }
                        }
                    }
                    else
                    {
                        //	子フォームが使用するフォーム情報が宣言されている場合
                        if (ListInstance.Count > 0)
                        {
                            //	子画面の前に最小化されていた場合の処理判定処理
                            GetInstance(m_Page).m_ZOderTop = false;
                        }
                        else
                        {
                            //	子画面の前に最小化されていた場合の処理判定処理
                            m_ZOderTop = false;
                        }
                    }
                }
                //	非アクティブ処理の起動判定状態を解除する処理
                BlockOnDeactivate = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ロード時の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_Load(object sender, EventArgs e)
        {
            // OnPageLoad runs on Load only when ShowFlag is set; pages moved to later get their
            // OnPageLoad from MoveToThePage_Main instead.
            try
            {
                // フォームの起動時フラグが true (表示状態) の場合
                if (ShowFlag)
                    OnPageLoad();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>再描画時の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_Paint(object sender, EventArgs e)
        {
            // Only the manager repaints, and it passes the paint to the current page's OnPaint, or
            // to its own with no pages registered.
            try
            {
                //	親フォーム処理の場合
                if (m_Parent == null)
                {
                    if (ListInstance.Count > 0)
                    {
                        //	子画面処理の再描画処理を起動する（ページ管理）
                        GetInstance(m_Page).OnPaint();
                    }
                    else
                    {
                        //	子画面処理の再描画処理を起動する
                        OnPaint();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>上ボタンクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonUp_Click(object sender, EventArgs e)
        {
            // Direction key presses reach a page only when the manager has a current page and
            // pages registered; otherwise the press is dropped. Down, left and right below use the
            // same guard.
            try
            {
                //	親クラスを正しく読み込んで、子フォーム処理の情報保持があるか、親フォーム処理の情報保持がある場合
                if (IsLoadOK && ListInstance.Count > 0)
                {
                    GetInstance(m_Page).LoadButtonUpClick(e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>下ボタンクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                //	親クラスを正しく読み込んで、子フォーム処理の情報保持があるか、親フォーム処理の情報保持がある場合
                if (IsLoadOK && ListInstance.Count > 0)
                {
                    GetInstance(m_Page).LoadButtonDownClick(e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>左ボタンクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonLeft_Click(object sender, EventArgs e)
        {
            try
            {
                //	親クラスを正しく読み込んで、子フォーム処理の情報保持があるか、親フォーム処理の情報保持がある場合
                if (IsLoadOK && ListInstance.Count > 0)
                {
                    GetInstance(m_Page).LoadButtonLeftClick(e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>右ボタンクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonRight_Click(object sender, EventArgs e)
        {
            try
            {
                //	親クラスを正しく読み込んで、子フォーム処理の情報保持があるか、親フォーム処理の情報保持がある場合
                if (IsLoadOK && ListInstance.Count > 0)
                {
                    GetInstance(m_Page).LoadButtonRightClick(e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>メインメニューをクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuMainClick(object sender, EventArgs e)
        {
            // 親フォームの場合
            if (m_Parent == null)
            {
                // The page's main context menu is shown anchored to the manager window.
                if (ListInstance.Count > 0)
                {
                    GetInstance(m_Page).ShowContextMenuMain(this);
                }
                else
                {
                    ShowContextMenuMain(this);
                }
            }
        }

        /// <summary>終了ボタンクリック後の処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
        }
        /// <summary>フォーカスがあるコントロールのKEY_DOWN処理の後処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyEntDown(object sender, KeyEventArgs e)
        {
            // A manager with a current page hands the key to that page; in every other case,
            // including on page forms, this form's own KeyEntDown runs.
            try
            {
                if (IsLoadOK)
                {
                    if (ListInstance.Count > 0)
                    {
                        GetInstance(m_Page).KeyEntDown(sender, e);
                    }
                    else
                    {
                        KeyEntDown(sender, e);
                    }
                }
                else
                {
                    KeyEntDown(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>フォーカスがあるコントロールのKEY_UP処理の後処理</summary>
        /// <param name="sender">送信コントロール</param>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyEntUp(object sender, KeyEventArgs e)
        {
            // Same routing as key down.
            try
            {
                if (IsLoadOK)
                {
                    if (ListInstance.Count > 0)
                    {
                        GetInstance(m_Page).KeyEntUp(sender, e);
                    }
                    else
                    {
                        KeyEntUp(sender, e);
                    }
                }
                else
                {
                    KeyEntUp(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>設計モードから生成されたイベント以外に処理を追加するメソッド</summary>
        /// <param name="e">イベント引数</param>
        /// <remarks>設計モードから生成されたイベント以外に処理を追加するメソッド</remarks>
        protected override bool OnKeyEntUpNext(KeyEventArgs e)
        {
            bool bRet = false;
            try
            {
                //親フォームの場合
                if (m_Parent == null)
                {
                    // Focus moves through the manager's controls, where the page panels live;
                    // FocusedControl on the manager already resolves to the current page's focus.
                    bRet = this.MoveNextControl(FocusedControl, e);
                }
                else
                {
                    // A page hands the move to its manager, passing its own focused control.
                    bRet = this.FindPageManageParentControl().MoveNextControl(FocusedControl, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return bRet;
        }

        protected override bool OnButtonMenuFocused(object sender, KeyEventArgs e)
        {
            //	親フォーム処理の場合
            if (m_Parent == null)
            {
                // The manager handles menu button focus through the base form; a page forwards to
                // its parent's handler.
                return base.OnButtonMenuFocused(sender, e);
            }
            return m_Parent.OnButtonMenuFocused(sender, e);
        }

        /// <summary>ソフトウェアキーボード非表示処理</summary>
        /// <remarks>ソフトウェアキーボード非表示処理</remarks>
        internal override void OnSIPClose()
        {
            //親フォームの場合
            if (m_Parent == null)
            {
                //	子フォームが登録されている場合
                if (ListInstance.Count > 0)
                {
                    //	キーボードを非表示にする処理
                    if (!GetInstance(m_Page).SIPEnabled)
                    {
                        // The keyboard stays open when the current page enables it; a manager
                        // without pages always closes it, and page forms do nothing here.
                        SIPClose();
                    }
                }
                else
                {
                    //	キーボードを非表示にする処理
                    SIPClose();
                }
            }
        }

        /// <summary>[TS接続]ボタン押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonTSClicked()
        {
            //	親フォーム処理の場合
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    // The manager hands the press to the current page; if the page keeps this
                    // override, that call finds m_Parent set and goes to the base form, so it does
                    // not loop back. Without pages, or on a page form, the base form's handler
                    // runs.
                    GetInstance(m_Page).OnButtonTSClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonTSClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonTSClicked();
            }
        }

        /// <summary>ボタンTiltExチェンジ押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonTiltClicked()
        {
            // Same routing as the TS button: the manager forwards to the current page, which ends
            // in the base handler.
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    GetInstance(m_Page).OnButtonTiltClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonTiltClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonTiltClicked();
            }
        }

        /// <summary>[地図]ボタン押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonMapClicked()
        {
            // Map button, routed the same way as TS.
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    GetInstance(m_Page).OnButtonMapClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonMapClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonMapClicked();
            }
        }

        /// <summary>[設定]ボタン押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonSettingClicked()
        {
            // Setting button, routed the same way as TS.
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    GetInstance(m_Page).OnButtonSettingClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonSettingClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonSettingClicked();
            }
        }

        /// <summary>[AR]ボタン押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonARClicked()
        {
            //	親フォーム処理の場合
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    // AR button, routed the same way as TS.
                    GetInstance(m_Page).OnButtonARClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonARClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonARClicked();
            }
        }

        /// <summary>[カメラ]ボタン押下イベント</summary>
        /// <remarks>ボタンがクリックされた時にの処理。</remarks>
        protected internal override void OnButtonCameraClicked()
        {
            //	親フォーム処理の場合
            if (m_Parent == null)
            {
                //	子フォーム処理の情報保持がある場合
                if (ListInstance.Count > 0)
                {
                    // Camera button, routed the same way as TS.
                    GetInstance(m_Page).OnButtonCameraClicked();
                }
                else
                {
                    //親処理
                    base.OnButtonCameraClicked();
                }
            }
            //	子フォーム処理の場合
            else
            {
                base.OnButtonCameraClicked();
            }
        }
        #endregion function event
    }
}
