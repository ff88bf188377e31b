/*
 * Shows import errors in a small form, one row per error with point name, line number and cause,
 * and closes when OK is pressed. The list constructor builds the three columns first, then fills
 * the rows, then applies the small-form layout. Any exception during those steps is shown in a
 * message and not rethrown. The parameterless constructor only creates the controls and leaves the
 * list empty.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using static ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>インポート時のエラーを表示するフォーム</summary>
    internal sealed partial class ErrorInfoForm : UIParts.BaseSmallForm
    {
        #region コンストラクタ

        public ErrorInfoForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        /// <param name="infoList">エラー情報リスト</param>
        public ErrorInfoForm(List<ErrorInfo> infoList)
        {
            try
            {
                InitializeComponent();
                // The columns must exist before AddList runs, because each row fills point name,
                // line number and cause in that column order.
                InitList();
                AddList(infoList);
                base.SetSmallForm(this);
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }
        #endregion

        #region リストビュー初期化
        /// <summary>
        /// リストビューの初期化
        /// </summary>
        private void InitList()
        {
            listView.AddColumns(Properties.Resources.PointName, 50);
            listView.AddColumns(Properties.Resources.LineNumber, 60);
            listView.AddColumns(Properties.Resources.Cause, 110);
        }
        #endregion

        #region リストビュー追加
        /// <summary>
        /// リストにデータをbindする
        /// </summary>
        /// <param name="infoList">追加するエラー情報</param>
        private void AddList(List<ErrorInfo> infoList)
        {
            // Clearing first means a second call replaces the rows instead of appending to them.
            listView.Items.Clear();
            string cause;
            ListViewItem lvi;
            foreach(var info in infoList)
            {
                // Any id other than the four handled below leaves the cause column empty for that
                // row.
                cause = "";
                switch (info.id)
                {
                    case DataExchangeException.DeExceptionID.ERR_OVERRANGE:
                        cause = Resources.Err_OverRange;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER:
                        cause = Resources.Err_PtNameLength_Over;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER:
                        cause = Resources.Err_CodeLength_Over;
                        break;
                    case DataExchangeException.DeExceptionID.RXL_ERR_PointName:
                        cause = Resources.Err_PointName;
                        break;
                }
                // 取得した順に画面に表示
                lvi = new ListViewItem();
                // Only an exactly empty name is replaced by the Unknown text. Rows keep the order
                // of the input list.
                lvi.Text = info.PointName == "" ? Properties.Resources.Unknown : info.PointName;
                lvi.SubItems.Add(info.LineNumber.ToString());
                lvi.SubItems.Add(cause);
                listView.Items.Add(lvi);
            }
        }
        #endregion

        #region OKボタン押下
        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // フォームを閉じる
                base.Close();
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }
        #endregion

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The designer wires the button's Click to this method. It forwards to
            // Event_ButtonOK_Click, where the close and any error message are handled.
            Event_ButtonOK_Click(sender,e);
        }
    }
}
