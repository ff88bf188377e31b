/*
 * Modal form that shows an AppMenuItem's children as up to eight buttons and runs the chosen
 * child. The constructor takes the item's title, fills the button list, and applies each child's
 * large icon, title and Enable flag. It also hides unused buttons and, for five or more children,
 * rearranges the first four. A click runs the matching child's Do with the sender this form was
 * created with, and an OK result makes this form close with OK too, which ShowSubMenu returns to
 * its own parent. Closing clears the button list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Text.RegularExpressions;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  サブメニューフォーム
    /// </summary>
    public class SubMenuForm : BaseForm
    {

       //フォーム　管理用
        private IContainer components = null;

        //子メニュー(サブメニュー)
        private List<BaseButton> m_Button = new List<BaseButton>();
        /// <summary>
        /// Eight designer buttons. m_Button holds them in order, so index i corresponds to
        /// ChildMenu[i].
        /// </summary>
        private BaseButton button1;
        private BaseButton button2;
        private BaseButton button3;
        private BaseButton button4;
        private BaseButton button5;
        private BaseButton button6;
        private BaseButton button7;
        private BaseButton button8;

        private AppMenuItem m_AppMenuItem;
        /// <summary>
        /// The sender given to AppMenuItem.ShowSubMenu, passed on unchanged to each child's Do.
        /// </summary>
        private object m_Instance = null;

        /// <summary>
        /// SubMenuForm の コンストラクタ
        /// </summary>
        protected SubMenuForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SubMenuForm の コンストラクタ
        /// </summary>
        /// <param name="appMenuItem"></param>
        /// <param name="sender"></param>
        public SubMenuForm(AppMenuItem appMenuItem, object sender)
        {
            // Order matters here: the buttons exist only after InitializeComponent, and
            // ButtonIconText and ButtonReLocation index m_Button, which ButtonToList fills.
            InitializeComponent();
            this.m_AppMenuItem = appMenuItem;
            this.m_Instance = sender;
            this.Text = this.GetTitle();
            this.ButtonToList();
            this.ButtonIconText();
            this.ButtonReLocation();
            FormLocation.OffsetFlag = true;
        }

        /// <summary>
        /// ボタンをリストに格納
        /// </summary>
        private void ButtonToList()
        {
            this.m_Button.Add(button1);
            this.m_Button.Add(button2);
            this.m_Button.Add(button3);
            this.m_Button.Add(button4);
            this.m_Button.Add(button5);
            this.m_Button.Add(button6);
            this.m_Button.Add(button7);
            this.m_Button.Add(button8);
        }

        /// <summary>
        /// ボタンに反映
        /// </summary>
        private void ButtonIconText()
        {
            for (int i = 0; i < this.m_AppMenuItem.ChildMenu.Length; i++)
            {
                m_Button[i].Icon = m_AppMenuItem.ChildMenu[i].LargeIcon;
                m_Button[i].Text = m_AppMenuItem.ChildMenu[i].Title;
                m_Button[i].Enabled = m_AppMenuItem.ChildMenu[i].Enable;
            }

            // Buttons past the last child are hidden. For example, three children leave indices 3
            // to 7 invisible, so no click can reach beyond ChildMenu.
            for (int i = m_AppMenuItem.ChildMenu.Length; i < this.m_Button.Count; i++)
            {
                m_Button[i].Visible = false;
            }
        }

        /// <summary>
        /// ボタン配置
        /// </summary>
        private void ButtonReLocation()
        {
            // With five to eight children, the first four buttons move into two columns taken from
            // the X positions of button5 and button6, at Y 24 and 66, and are resized to 147 by
            // 38. With four or fewer, the designer layout is kept.
            if (this.m_AppMenuItem.ChildMenu.Length >= 5)
            {
                int oneX = button5.Location.X;
                int twoX = button6.Location.X;

                m_Button[0].Location = NewLocation(oneX, 24);
                m_Button[1].Location = NewLocation(twoX, 24);
                m_Button[2].Location = NewLocation(oneX, 66);
                m_Button[3].Location = NewLocation(twoX, 66);

                for (int i = 0; i < 4; i++)
                {
                    this.m_Button[i].Size = NewSize(147, 38);
                }
            }
        }

        /// <summary>
        /// メニュータイトルを取得する処理
        /// </summary>
        /// <returns></returns>
        private string GetTitle()
        {
            string title = this.m_AppMenuItem.Title;

            // A title with exactly one ampersand has it doubled, e.g. "A&B" becomes "A&&B". Split
            // yields one more piece than there are ampersands, so "A&&B" counts two and, like any
            // title with two or more, is left as it is.
            if (System.Text.RegularExpressions.Regex.Match(title, @"[&]").Success)
            {
                if (title.Split('&').Length - 1 == 1)
                {
                    title = title.Replace("&", "&&");
                }
            }

            return title;
        }

        /// <summary>
        /// リソースを使用するすべてをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the buttons belong to Controls and are
            // released by the base Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 自動生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubMenuForm));
            this.button1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button4 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button5 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button6 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button7 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button8 = new ObveDex.Mobile.UIParts.BaseButton();
            this.SuspendLayout();

            // button1
            resources.ApplyResources(this.button1, "button1");
            this.button1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button1.Name = "button1";
            this.button1.WideView = true;
            this.button1.Click += new System.EventHandler(button_Click);

            // button2
            resources.ApplyResources(this.button2, "button2");
            this.button2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button2.Name = "button2";
            this.button2.WideView = true;
            this.button2.Click += new System.EventHandler(button_Click);

            // button3
            resources.ApplyResources(this.button3, "button3");
            this.button3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button3.Name = "button3";
            this.button3.WideView = true;
            this.button3.Click += new System.EventHandler(button_Click);

            // button4
            resources.ApplyResources(this.button4, "button4");
            this.button4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button4.Name = "button4";
            this.button4.WideView = true;
            this.button4.Click += new System.EventHandler(button_Click);

            // button5
            resources.ApplyResources(this.button5, "button5");
            this.button5.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button5.Name = "button5";
            this.button5.WideView = true;
            this.button5.Click += new System.EventHandler(button_Click);

            // button6
            resources.ApplyResources(this.button6, "button6");
            this.button6.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button6.Name = "button6";
            this.button6.WideView = true;
            this.button6.Click += new System.EventHandler(button_Click);

            // button7
            resources.ApplyResources(this.button7, "button7");
            this.button7.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button7.Name = "button7";
            this.button7.WideView = true;
            this.button7.Click += new System.EventHandler(button_Click);

            // button8
            resources.ApplyResources(this.button8, "button8");
            this.button8.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button8.Name = "button8";
            this.button8.WideView = true;
            this.button8.Click += new System.EventHandler(button_Click);

            // SubMenuForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.None;
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.MenuMain = BaseFormMenu;
            this.Name = "SubMenuForm";
            this.PanelButtonOK = false;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.FocusedControlSelect;
            this.ButtonCancelClick += new System.EventHandler(form_ButtonClose_Click);
            this.Closed += new System.EventHandler(form_Closed);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.button3, 0);
            this.Controls.SetChildIndex(this.button4, 0);
            this.Controls.SetChildIndex(this.button5, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.button7, 0);
            this.Controls.SetChildIndex(this.button8, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);

        }
        #endregion 自動生成コード

        /// <summary>
        /// ボタンクリックイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, EventArgs e)
        {
            this.Event_Button_Click(sender, e);
        }

        /// <summary>
        /// 閉じるクリックイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonClose_Click(object sender, EventArgs e)
        {
            this.Event_ButtonClose_Click(sender, e);
        }

        /// <summary>
        /// クローズイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Closed(object sender, EventArgs e)
        {
            this.Event_Closed(sender, e);
        }


        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's TabIndex, applied from the form resources, serves as the ChildMenu
                // index, so it must match the button's position in m_Button.
                int buttonNum = ((BaseButton)sender).TabIndex;
                
                // Only OK leads to CloseOK. Any other result, including Cancel from a refused
                // pre-check, keeps this menu open for another choice.
                if (this.m_AppMenuItem.ChildMenu[buttonNum].Do(m_Instance) == DialogResult.OK)
                {
                    this.CloseOK();
                }

                
            }
            catch (Exception ex)
            {
                // Errors from the child's work are shown to the user here instead of escaping the
                // click handler.
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Closed(object sender, EventArgs e)
        {
            try
            {
                // Drops the references to the buttons once the form has closed; nothing refills
                // the list afterwards.
                m_Button.Clear();
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

    }
}
