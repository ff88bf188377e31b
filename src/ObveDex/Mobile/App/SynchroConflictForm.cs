/*
 * Shows the conflict files handed in by the caller and lets the user settle them one row at a
 * time. OnPageLoad builds one row per entry, in list order, and stores each entry in its row's
 * Tag. The OK handler reads the selected entry back and asks how to resolve it. It runs
 * SynchroProgresConflictForm with the stored paths and, on success, sets that entry's Action to
 * NoAction in the shared ConflictFiles list. When no pending entry is left, the whole screen chain
 * closes. The properties must be set before OnPageLoad runs, because it reads ConflictFiles
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using GARTEBEX.DataExchange.Models;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 同期画面
    /// </summary>
    public class SynchroConflictForm : BaseFormNextPrev
    {
        /// <summary>
        /// Owns listView through the BaseListView constructor, so listView is released when Dispose
        /// disposes this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BaseListView listView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SynchroConflictForm));
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.SelectMode = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // SynchroConflictForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sync_conf";
            this.MenuItemEndVisible = true;
            this.Name = "SynchroConflictForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The list reference itself is stored, so the Action changes made in the OK handler are
        /// visible to any caller holding the same list.
        /// </summary>
        public SynchroConflictForm(List<SyncFileInfo> conflictFiles, string localPath, string remotePath)
        {
            InitializeComponent();
            this.LocalPath = localPath;
            this.RemotePath = remotePath;
            this.ConflictFiles = conflictFiles;
        }

        /// <summary>
        /// Must not be null when the page loads; a null list makes Count throw, and the catch in
        /// OnPageLoad shows the exception.
        /// </summary>
        public List<SyncFileInfo> ConflictFiles { get; set; }
        public string LocalPath { get; set; }
        public string RemotePath { get; set; }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            // A failure while building the list is shown through ExceptionMessage instead of
            // leaving the handler.
            try
            {
                base.OnPageLoad();

                // The rows and the columns are both cleared because this page is reused and
                // reloaded with new conflict data.
                this.listView.Items.Clear();
                this.listView.Clear();
                // The second column is SubItems[1], which the OK handler rewrites after a
                // successful sync.
                this.listView.AddColumns(Properties.Resources.JobFileNameTitle, 200);
                this.listView.AddColumns(Properties.Resources.SyncInfo, 100);
                for (var ii = 0; ii < this.ConflictFiles.Count; ii++)
                {
                    this.listView.AddList(this.ConflictFiles[ii].FileName, GetSyncInfo(this.ConflictFiles[ii].Action));
                    var index = this.listView.Items.Count - 1;
                    // Blue marks a file already in step; pink marks one that still needs action.
                    var backColor = this.ConflictFiles[ii].Action == SyncAction.NoAction ? Color.LightBlue : Color.LightPink;
                    // Rows are added in ConflictFiles order, so a row index and a list index
                    // always match; the OK handler depends on this.
                    this.listView.SetBackColor(index, backColor);
                    // The OK handler reads the entry back from this Tag and not from the row text.
                    this.listView.Items[index].Tag = this.ConflictFiles[ii];
                }

                // With an empty list no row is selected, so OK only shows the select-a-file
                // warning.
                if (this.ConflictFiles.Count > 0)
                {
                    this.listView.ScrollToSelectedItems(0);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK ボタン
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // An index outside the rows, such as when nothing is selected, falls through to
                // the warning in the else branch.
                var index = listView.GetSelectedIndex();
                if (0 <= index && index < this.listView.Items.Count)
                {
                    SyncFileInfo item = this.listView.Items[index].Tag as SyncFileInfo;
                    // A row without a SyncFileInfo in its Tag is ignored silently.
                    if (item == null) { return; }
                    // Choosing an entry that is already in step only warns, and no dialog opens.
                    if (item.Action == SyncAction.NoAction)
                    {
                        var mes = String.Format(Properties.Resources.WarMes_AlreadySynced, item.FileName);
                        MesBox.Show(mes, MessageBoxIcon.Warning);
                        return;
                    }

                    DialogResult result = DialogResult.No;
                    var mes2 = string.Empty;

                    if (item.Action == SyncAction.Conflict)
                    {
                        // Throws if a conflict entry has no remote time.
                        var rmTime = item.ModifiedOnRemote.Value;

                        // The sync settings decide how the remote time is shown. Only the Connect
                        // service converts it to local time, while TCC and Device show it as
                        // stored.
                        var prm = new SynchroPrmIO();
                        prm.Read();
                        switch (prm.Service)
                        {
                            case SynchroPrmIO.ServiceType.Connect:
                                // 変換必要
                                rmTime = rmTime.ToLocalTime();
                                break;
                            case SynchroPrmIO.ServiceType.TCC:
                                break;
                            case SynchroPrmIO.ServiceType.Device:
                                break;
                        }

                        // ModifiedOnLocal is formatted through ToString, so a null local time
                        // appears as an empty string in the question.
                        mes2 = string.Format(Properties.Resources.QueMes_ConflictProcess, item.FileName, rmTime.ToString(), item.ModifiedOnLocal.ToString());
                        // For a conflict, Yes means the server version wins, No means the local
                        // version wins, and Cancel does nothing.
                        result = MesBox.Show(mes2, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }
                    else
                    {
                        // Upload is labelled with the Remote text and any other action with the
                        // Local text, the same labels GetSyncInfo shows in the list.
                        var str = item.Action == SyncAction.Upload ? Properties.Resources.Remote : Properties.Resources.Local;
                        mes2 = String.Format(Properties.Resources.QueMes_SyncProcess, item.FileName, str);
                        result = MesBox.Show(mes2, MessageBoxIcon.Question);
                        // Any answer other than Yes cancels a plain upload or download.
                        if (result != DialogResult.Yes) { return; }
                    }

                    // Only a Cancel answer on a conflict reaches this test as false; plain uploads
                    // and downloads have already returned unless the answer was Yes.
                    if (result != DialogResult.Cancel)
                    {
                        // true means the server version is kept. For example, a conflict answered
                        // No gives false, an upload gives true and a download gives false. Any
                        // other action returns without syncing.
                        bool isServerRule = true;
                        switch (item.Action)
                        {
                            case SyncAction.Conflict:
                                isServerRule = (result == DialogResult.Yes ? true : false);
                                break;
                            case SyncAction.Upload:
                                isServerRule = true;
                                break;
                            case SyncAction.Download:
                                isServerRule = false;
                                break;
                            default:
                                return;
                        }

                        // The progress dialog carries out the sync for this one entry and is
                        // disposed when the block ends.
                        using (var progressForm = new SynchroProgresConflictForm(item, this.LocalPath, this.RemotePath, isServerRule))
                        {
                            if (DialogResult.OK == progressForm.ShowDialog())
                            {
                                // Only the clicked entry is marked in step. The next pending entry
                                // is selected, and if none is left, FindIndex returns -1 and the
                                // screen closes below.
                                this.ConflictFiles[index].Action = SyncAction.NoAction;
                                this.listView.SetBackColor(index, Color.LightBlue);
                                this.listView.Items[index].SubItems[1].Text = GetSyncInfo(ConflictFiles[index].Action);
                                // For example, with entries [NoAction, Upload] after the first is
                                // settled, FindIndex returns 1, so the upload row becomes
                                // selected.
                                index = ConflictFiles.FindIndex(x => x.Action != SyncAction.NoAction);
                                this.listView.ScrollToSelectedItems(index);
                            }
                            else
                            {
                                MesBox.Show(Properties.Resources.WarMes_FaileSynchroFile, MessageBoxIcon.Warning);
                                // If one file fails, the user is warned and the whole screen chain
                                // closes.
                                this.CloseAll(true);
                                return;
                            }
                        }

                        // 現在表示件数内に未同期が存在しない場合、このサーバーとの
                        // 同期に関するデータが無いので画面を閉じる。
                        if (ConflictFiles.Any(x => x.Action != SyncAction.NoAction) == false)
                        {
                            // true is passed here, the same value used when the user ends from the
                            // menu.
                            this.CloseAll(true);
                        }
                    }
                }
                else
                {
                    // Shown when no row is selected.
                    MesBox.Show(Properties.Resources.WarMes_SelectSynchroFile, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニューアイテム[終了]押下時の処理
        /// </summary>
        /// <param name="sender">送信元の System.Object</param>
        /// <param name="e">イベントデータを格納しているSystem.EventArgs</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole chain closes only after the user confirms with Yes.
                if (MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// This overload takes a bool and is not called in this file.
        /// </summary>
        private string GetSyncInfo(bool isConflict)
        {
            if (!isConflict)
            {
                return Properties.Resources.Sync;
            }

            // その他は全て競合
            return Properties.Resources.Conflict;
        }

        /// <summary>
        /// Gives the status text for the second column. NoAction shows the Sync text, Upload the
        /// Remote text, Download the Local text and Conflict the Conflict text.
        /// </summary>
        private string GetSyncInfo(SyncAction action)
        {
            switch (action)
            {
                case SyncAction.NoAction:
                    return Properties.Resources.Sync;
                case SyncAction.Upload:
                    return Properties.Resources.Remote;
                case SyncAction.Download:
                    return Properties.Resources.Local;
                case SyncAction.Conflict:
                    return Properties.Resources.Conflict;
                // Any unknown action is shown as already in step.
                default:
                    return Properties.Resources.Sync;
            }
        }
    }
}
