/*
 * Handles application notifications whose wParam is a bit mask, so one message can trigger several
 * actions. They run in this order: status change, job info dialog, road selection, memo input. For
 * example, wParam 160 (32 | 128) runs the status switch and then opens the job info dialog. A
 * recorded memo is written to the job log through memoForm_Recorded.
 */
using System;

namespace ObveDex.Mobile.App
{
    class MainMyMenu_CommonModule
    {
        #region Fields

        // 通知フラグ
        private const uint StatusChangedFlag = 32u;
        private const uint RoadManagerFlag = 64u;
        private const uint JobInfoFlag = 128u;
        private const uint MemoInputFlag = 256u;

        private AppMainData m_Data;

        #endregion

        #region Methods

        public MainMyMenu_CommonModule (AppMainData data)
        {
            m_Data = data;
        }

        public void OnAppEventNotify(object sender, Common.WndProcEventArgs e)
        {
            try
            {
                // 測量ステータスの変更
                if ((e.wParam & StatusChangedFlag) != 0u)
                {
                    // lParam is read as a status type only when bit 32 is set. Statuses other than
                    // map and station setup are ignored.
                    switch ((UIParts.BaseForm.NTStatusType)e.lParam)
                    {
                        // プロジェクト
                        case UIParts.BaseForm.NTStatusType.StatusMap:
                            m_Data.MapView();   // マップ表示開始
                            break;
                        // 観測位置情報
                        case UIParts.BaseForm.NTStatusType.StatusSSetup:
                            m_Data.CheckStationSetupModule();
                            break;
                    }
                }

                // プロジェクト情報表示
                if ((e.wParam & JobInfoFlag) != 0u)
                {
                    MenuItemJobInfo();
                }

                // 道路選択
                if ((e.wParam & RoadManagerFlag) != 0u)
                {
                    // The read flag is cleared only when the road manager dialog returns true.
                    if (RoadManager.RoadManagerForm(m_Data.DataCenter) == true)
                    {
                        RecordModuleData.ReadFlag = false;          // ここで読み込みフラグを落とす
                    }
                }

                if ((e.wParam & MemoInputFlag) != 0u)
                {
                    MenuItemMemo();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any handler are shown, and the remaining flags in the same
                // message are skipped.
                UIParts.ExceptionMessage.Show(ex);
            }

            return;
        }

        private void MenuItemJobInfo()
        {
            using (JobInfoForm f = new JobInfoForm(m_Data.DataCenter))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// データメモボタンが押された
        /// </summary>
        private void MenuItemMemo()
        {
            JobManagerTool managerTool = new JobManagerTool(m_Data.DataCenter);
            // With no job selected, the memo dialog is not opened.
            if (managerTool.CheckSelected_JobInfo() == false)
            {
                return;
            }

            using (LogMemoInputForm form = new LogMemoInputForm(m_Data.DataCenter))
            {
                // The handler is attached before ShowDialog so that memos recorded while the
                // dialog is open get logged.
                form.Recorded += new EventHandler(memoForm_Recorded);
                form.VisibleListView = false;
                form.ShowDialog();
            }
        }

        private void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                LogMemoInputForm form = (LogMemoInputForm)sender;
                // An empty memo writes nothing and shows no message.
                if (string.IsNullOrEmpty(form.Memo) == false)
                {
                    // ログに情報を書き込む
                    LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
                    // LogStart, the value and LogEnd together write one memo record in that order.
                    log.LogStart(TagNo.Memo);

                    log.LogOutValue<string>(AtrNo.MemoData, form.Memo);

                    log.LogEnd();
                    // 記録した旨のメッセージを表示する
                    UIParts.MesBoxTimerForm.ShowRecordedMessage();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }

            return;
        }

        #endregion
    }
}
