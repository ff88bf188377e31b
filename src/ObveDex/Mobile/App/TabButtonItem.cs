/*
 * Holds the text, icon and click event for one tab, plus the BaseButton that TabButton.Add creates
 * and assigns; TabButton raises ButtonClick through LoadButtonClick whenever this entry is
 * selected.
 */
using System;
using System.Drawing;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TabButtonクラスで使用する、クラスです
    /// </summary>
    public class TabButtonItem
    {
        private string m_Text = string.Empty;

        private Icon m_Icon;

        /// <summary>
        /// 文字列
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { this.m_Text = value; }
        }

        /// <summary>
        /// アイコン
        /// </summary>
        public Icon Icon
        {
            get { return m_Icon; }
            set { this.m_Icon = value; }
        }

        /// <summary>
        /// クリックイベント
        /// </summary>
        public event EventHandler ButtonClick;

        /// <summary>
        /// Null until the item is passed to TabButton.Add.
        /// </summary>
        private BaseButton m_Button;

        internal BaseButton Button
        {
            get { return m_Button; }
            set { this.m_Button = value; }
        }

        /// <summary>
        /// クリックイベントの発生処理
        /// </summary>
        internal void LoadButtonClick(object sender, EventArgs e)
        {
            // With no subscribers, selecting the tab changes only the button state and raises
            // nothing.
            if (ButtonClick != null)
                ButtonClick(sender, e);
        }
    }
}
