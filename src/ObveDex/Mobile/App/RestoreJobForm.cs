/*
 * Dialog that restores a job file from a backup stored on the device or on a USB memory. The radio
 * buttons choose the backup folder, the folder button opens a FilerForm in that folder, and the
 * chosen file's name fills both the original name box and the new name box. On OK, the names are
 * checked, then CopyJobFile copies the job file, plus its log file if there is one, into the job
 * folder under the new name. It refuses to overwrite the job that the open connection is using and
 * asks before overwriting any other file. A successful restore shows a timed message and closes
 * with CloseOK. Designer events reach the logic through thin wrapper handlers.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// バックアップに対する作業ファイル復元画面
    /// </summary>
    internal sealed class RestoreJobForm : BaseFormNextPrev
    {
        /// <summary>
        /// オープン中のBaseDataCenter
        /// </summary>
        private BaseDataCenter m_Instance = null;

        /// <summary>
        /// 選択したバックアップのフルパス
        /// </summary>
        private string m_SelectedJobPath = string.Empty;

        /// <summary>
        /// 選択した先がEQUかUSBメモリー
        /// </summary>
        private string m_BackupPath = PathUtility.EQUBackupPath;

        /// <summary>
        /// 復元に成功したか
        /// </summary>
        private bool m_RestoreStatus = false;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BaseButton button_FileDialog;
        private Label label_OrgJobName;
        private Label label_NewJobName;
        private TextBoxString textBox_OrgJobName;
        private TextBoxString textBox_NewJobName;
        private RadioButton radioButton_USBMemory;
        private RadioButton radioButton_Equipment;
        private Label label_Path;

        /// <summary>
        /// 作業ファイル復元オブジェクトのコンストラクタ
        /// </summary>
        private RestoreJobForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }
        /// <summary>
        /// 作業ファイル復元オブジェクトのコンストラクタ
        /// </summary>
        /// <param name="instance">オープン中のBaseDataCenter</param>
        public RestoreJobForm(BaseDataCenter instance)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Kept only so that CopyJobFile can compare its destination with the data source of
            // the currently open connection.
            m_Instance = instance;

            // イメージリストからアイコンの取り出し
            button_FileDialog.Icon = AppResources.LoadIcon(IconType.Folder);

            // Limits what can be typed as the new name to the file-name pattern, because the text
            // becomes part of the destination path.
            textBox_NewJobName.StrPattern = StrPattern.GetFileNameStrPattern();

            // InitializeComponent has already wired CheckedChanged, so if this changes the state,
            // the device handler runs and sets m_BackupPath and clears both name boxes.
            radioButton_Equipment.Checked = true;
            // The original name is filled in only from the file dialog, so OK cannot run with a
            // typed source name.
            textBox_OrgJobName.ReadOnly = true;
        }

        /// <summary>
        /// 復元ボタンの処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Checks run in order: a source must be chosen, then a new name must be given, then
            // the copy is attempted. A failed copy returns focus to the new name box so the user
            // can choose another name.
            if (textBox_OrgJobName.Text == string.Empty)
            {
                MesBox.Show(Properties.Resources.MessageNoSelectJobFile, MessageBoxIcon.Warning);
            }
            else if (textBox_NewJobName.Text == string.Empty)
            {
                MesBox.Show(Properties.Resources.MessageNoInputCopyJob, MessageBoxIcon.Warning);
            }
            // 作業ファイルのコピー
            else if (CopyJobFile() == false)
            {
                textBox_NewJobName.Focus();
            }
            else
            {
                // 復元完了メッセージ
                ShowFinishMessage();
                // CloseOK is reached only after ShowFinishMessage returns, because that message is
                // shown modally.
                CloseOK();
            }
            return;
        }

        /// <summary>
        /// キャンセルボタンの処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_RestoreStatus == true)
                {
                    CloseOK();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception exp)
            {
                // Any exception raised while closing is shown to the user instead of being passed
                // to the event caller.
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ファイルダイアログボタンの処理
        /// </summary>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            FilerForm dlg = new FilerForm();
            dlg.FileChoice = FilerForm.ChoceType.File;
            dlg.Filter = Properties.Resources.FileDialog_Filter_Job;
            // The dialog opens in whichever backup folder the radio buttons last set, and
            // FolderFixed keeps it from remembering the folder.
            dlg.InitialDirectory = m_BackupPath;
            // ディレクトリ履歴を覚えておかない
            dlg.FolderFixed = true;
            // Openで使ったのでインデックスは0（フィルタ未指定の初期値は1）
            dlg.FilterIndex = 0;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The source path is built from the dialog's folder and file name. The new name
                // defaults to the original name, so picking "Site1.job" puts "Site1" in both
                // boxes.
                m_SelectedJobPath = PathUtility.GetCombinePath(dlg.InitialDirectory, dlg.FileName);
                textBox_OrgJobName.Text = Path.GetFileNameWithoutExtension(m_SelectedJobPath);
                textBox_NewJobName.Text = textBox_OrgJobName.Text;
                textBox_NewJobName.Focus();
            }
        }

        /// <summary>
        /// 端末ラジオボタンの処理
        /// </summary>
        private void Event_radioButtonEquipment_CheckedChanged(object sender, EventArgs e)
        {
            //端末が選ばれたら、端末のバックアップの場所を記録。
            if (radioButton_Equipment.Checked == true)
            {
                // OK checks these text boxes, so clearing them when the source changes forces a
                // new file to be picked from the new location.
                m_BackupPath = PathUtility.EQUBackupPath;
                textBox_OrgJobName.Text = string.Empty;
                textBox_NewJobName.Text = string.Empty;
            }
        }

        /// <summary>
        /// USBメモリーラジオボタンの処理
        /// </summary>
        private void Event_radioButtonUSBMemory_CheckedChanged(object sender, EventArgs e)
        {
            //USBメモリーが選ばれたら、USBメモリーのバックアップの場所を記録。
            if (radioButton_USBMemory.Checked == true)
            {
                // When no USB memory is detected, m_BackupPath and the name boxes are left
                // unchanged, and USBMemoryError switches back to the device button.
                if (PathUtility.CheckUSBConnect() == true)
                {
                    // 挿入されているとき
                    m_BackupPath = PathUtility.USBBackupPath;
                    textBox_OrgJobName.Text = string.Empty;
                    textBox_NewJobName.Text = string.Empty;
                }
                else
                {
                    // 挿入されていないとき
                    USBMemoryError();
                }
            }
        }
        /// <summary>
        /// USBMemory Error
        /// </summary>
        private void USBMemoryError()
        {
            // Both radio buttons are in panel_Top, so checking the device button unchecks the USB
            // button; its handler then sets m_BackupPath to the device folder and clears both name
            // boxes.
            MesBox.Show(Properties.Resources.WarMes_USBMemoryNotInsert, MessageBoxIcon.Warning);
            // いずれにしろ、チェックが外れているので作業ファイルと端末にしておく
            radioButton_Equipment.Checked = true;
            radioButton_Equipment.Focus();
        }

        /// <summary>
        /// バックアップから作業ファイルへのコピー
        /// </summary>
        private bool CopyJobFile()
        {
            bool success = false;
            bool overWrite = false;
            // The destination is the job folder plus the new name plus the job extension; for
            // example, "Site1" becomes Site1 with JobFileExt in the folder from GetJobPath.
            string destJobPath = PathUtility.GetCombinePath(JobInfoPrmIO.GetJobPath(),
                                                                    textBox_NewJobName.Text) + JobInfoPrmIO.JobFileExt;
            // 復元時に上書きするか
            if (File.Exists(destJobPath))
            {
                // 上書きする作業ファイルが開いていないか
                if (m_Instance.DBConnection != null && m_Instance.DBConnection.IsOpen == true
                    && m_Instance.DBConnection.DataSource == destJobPath)
                {
                    // The comparison with DataSource is an exact string match against the
                    // destination path; an open job with the same name is never overwritten.
                    MesBox.Show(Properties.Resources.MessageNotPermitRestoreOfSelectJob, MessageBoxIcon.Warning);
                    return false;
                }

                // 復元上書き前に確認
                if (MesBox.Show(Properties.Resources.QueMes_Overwrite, MessageBoxIcon.Question) == DialogResult.No)
                    return false;

                // overWrite becomes true only after the user agrees. When the file did not exist
                // at the check, File.Copy runs with overwrite false.
                overWrite = true;
            }

            // ファイルの使用容量チェック
            if (JobManager.CheckDiskFreeSpace(destJobPath) == false)
            {
                // The free-space check comes after the overwrite question, so a user who agrees to
                // overwrite can still be stopped here.
                return false;
            }

            // 作業ファイルにバックアップのファイルをコピー
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A failure of the job-file copy jumps to the outer catch, which shows an error
                // and returns false.
                File.Copy(m_SelectedJobPath, destJobPath, overWrite);

                // ファイルをコピー。対応するログファイルも。
                try
                {
                    // The log file is the source path with LogFileExt. It is copied with overwrite
                    // on, and any failure is ignored, so success still becomes true.
                    string srcLogPath = Path.ChangeExtension(m_SelectedJobPath, JobInfoPrmIO.LogFileExt);
                    string destLogPath = Path.ChangeExtension(destJobPath, JobInfoPrmIO.LogFileExt);
                    if (File.Exists(srcLogPath) == true)
                    {
                        File.Copy(srcLogPath, destLogPath, true);
                    }
                }
                catch
                {
                    // エラーになってもいい。
                    // ログファイルはなくてはならないものではない。
                }

                // バックアップを作業ファイルに復元した
                success = true;
            }
            catch
            {
                // The cursor is reset before the error box appears so that the message is not
                // shown under a wait cursor; finally resets it again on every path.
                Cursor.Current = Cursors.Default;
                MesBox.Show(Properties.Resources.MessageFailCopyJob, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return success;
        }

        /// <summary>
        /// 復元完了メッセージ表示
        /// </summary>
        private void ShowFinishMessage()
        {
            MesBoxTimerForm dlg =
                new MesBoxTimerForm(Properties.Resources.MessageCopyFinish,
                                    AppResources.GetCaptionConfirm(), 1000);
            // ShowDialog blocks until the timed message closes.
            dlg.ShowDialog();
        }


        #region Event Handler Wrapper
        /// <summary>
        /// Okボタンの処理
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The designer wires ButtonOKClick to this wrapper, which passes the call on
            // unchanged.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Cancelボタンの処理
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// ファイル位置ボタン（フォルダの絵の入った）のハンドラ
        /// </summary>
        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }
        private void radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
        {
            Event_radioButtonEquipment_CheckedChanged(sender, e);
        }

        private void radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
        {
            Event_radioButtonUSBMemory_CheckedChanged(sender, e);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // This disposes the designer container, which owns the two TextBoxString controls
                // created with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreJobForm));
            this.button_FileDialog = new BaseButton();
            this.label_OrgJobName = new Label();
            this.label_NewJobName = new Label();
            this.textBox_OrgJobName = new TextBoxString(this.components);
            this.textBox_NewJobName = new TextBoxString(this.components);
            this.radioButton_USBMemory = new RadioButton();
            this.radioButton_Equipment = new RadioButton();
            this.label_Path = new Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.radioButton_USBMemory);
            this.panel_Top.Controls.Add(this.radioButton_Equipment);
            this.panel_Top.Controls.Add(this.label_Path);
            this.panel_Top.Controls.Add(this.textBox_NewJobName);
            this.panel_Top.Controls.Add(this.label_NewJobName);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.textBox_OrgJobName);
            this.panel_Top.Controls.Add(this.label_OrgJobName);
            // 
            // button_FileDialog
            // 
            this.button_FileDialog.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new EventHandler(this.button_FileDialog_Click);
            // 
            // label_OrgJobName
            // 
            resources.ApplyResources(this.label_OrgJobName, "label_OrgJobName");
            this.label_OrgJobName.Name = "label_OrgJobName";
            // 
            // label_NewJobName
            // 
            resources.ApplyResources(this.label_NewJobName, "label_NewJobName");
            this.label_NewJobName.Name = "label_NewJobName";
            // 
            // textBox_OrgJobName
            // 
            resources.ApplyResources(this.textBox_OrgJobName, "textBox_OrgJobName");
            this.textBox_OrgJobName.Name = "textBox_OrgJobName";
            // 
            // textBox_NewJobName
            // 
            resources.ApplyResources(this.textBox_NewJobName, "textBox_NewJobName");
            this.textBox_NewJobName.Name = "textBox_NewJobName";
            this.textBox_NewJobName.Null = true;
            // 
            // radioButton_USBMemory
            // 
            resources.ApplyResources(this.radioButton_USBMemory, "radioButton_USBMemory");
            this.radioButton_USBMemory.Name = "radioButton_USBMemory";
            this.radioButton_USBMemory.CheckedChanged += new EventHandler(this.radioButton_USBMemory_CheckedChanged);
            // 
            // radioButton_Equipment
            // 
            resources.ApplyResources(this.radioButton_Equipment, "radioButton_Equipment");
            this.radioButton_Equipment.Name = "radioButton_Equipment";
            this.radioButton_Equipment.CheckedChanged += new EventHandler(this.radioButton_Equipment_CheckedChanged);
            // 
            // label_Path
            // 
            resources.ApplyResources(this.label_Path, "label_Path");
            this.label_Path.Name = "label_Path";
            // 
            // RestoreJobForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.HelpContents = "job_restore";
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "RestoreJobForm";
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
