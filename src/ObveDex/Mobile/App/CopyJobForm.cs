/*
 * Copies a job file in one of two ways: to a new job with a generated unique name in a chosen
 * equipment or USB folder, or to a backup folder under the same name. The constructor fills the
 * source and destination names from the selected job path and sets up the radio, checkbox and path
 * controls. Event handlers, reached through wrapper methods, keep the shown names and destination
 * in step with the checkbox and the radio buttons. On OK, CopyJobFile gets the real folder from
 * GetNewPath, checks for name clashes and free space, and copies the job and its log file; the
 * form closes only if the copy succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


using ObveDex.Mobile.App.Properties;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ジョブのコピーフォーム
    /// </summary>
    /// <remarks>
    /// </remarks>
    /// <seealso cref="BaseFormNextPrev"/>
    internal sealed partial class CopyJobForm : BaseFormNextPrev
    {
        #region フィールド
        /// <summary>
        /// Full path of the source job file, set by the constructor and by the file dialog;
        /// SetJobName derives both names from it and CopyJobFile copies from it.
        /// </summary>
        private string m_SelectedJobPath = string.Empty;

        private BaseDataCenter m_Instance;

        /// <summary>
        /// When true, Cancel closes through CloseOK instead of Close.
        /// </summary>
        private bool m_CopyStatus;

        /// <summary>
        /// Destination folder on the equipment; starts as JobInfoPrmIO.JobPath and changes through
        /// the folder dialog. CreateCopyToJobName also checks for free names in this folder.
        /// </summary>
        private string m_PathEqu = string.Empty;

        /// <summary>
        /// Destination folder on USB memory, replaced by the folder dialog when the USB radio
        /// button is checked.
        /// </summary>
        private string m_PathUSB = string.Empty;

        #endregion

        #region コンストラクタ(オブジェクト生成)
        /// <summary>
        /// ジョブのコピーフォームの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// 供用クラスには使用できません。
        /// </remarks>
        private CopyJobForm()
        {
            // Only builds the controls; every field keeps its default value.
            this.InitializeComponent();
        }

        /// <summary>
        /// ジョブのコピーフォームの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="instance">データインスタンス</param>
        /// <param name="selectedJobPath">ジョブファイルのパス</param>
        /// <remarks>
        /// </remarks>
        public CopyJobForm(BaseDataCenter instance, string selectedJobPath)
        {
            // Controls must exist before the fields and text boxes below are filled.
            this.InitializeComponent();

            this.m_Instance = instance;
            // SetJobName reads this path, so it must be stored before that call.
            this.m_SelectedJobPath = selectedJobPath;

            // フォームの初期化
            this.SetJobName();

            // 複写先パスを機器内ジョブパスにしておく
            this.m_PathEqu = JobInfoPrmIO.JobPath;

            // フォルダダイアログボタンのアイコンをセットする
            this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.Folder);
            // Both dialog buttons use the same folder icon.
            this.button_FolderDialog.Icon = AppResources.LoadIcon(IconType.Folder);

            // Limits what can be typed as the new job name to the file-name pattern.
            this.textBox_NewJobName.StrPattern = StrPattern.GetFileNameStrPattern();

            this.SetCopyPath();
            // Checking the equipment button raises CheckedChanged when its state changes, which
            // redraws the destination through SetCopyPath.
            this.radioButton_Equipment.Checked = true;
            this.m_PathUSB = JobInfoPrmIO.JobPathUSB;

            // If the stored USB job path is not recognised as a USB memory path, the default USB
            // memory path built from its head and folder parts is used.
            if (JobInfoPrmIO.IsUSBMemoryPath(this.m_PathUSB) == false)
            {
                this.m_PathUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
            }

            // コントロールの入力を不可にする
            this.textBox_OrgJobName.ReadOnly = true;
            this.textBox_Path.ReadOnly = true;
            // The path box and folder button stay disabled until the new-job checkbox is checked.
            this.SetPathCtrl(false);
        }

        #endregion

        #region  新規のジョブ名作成処理
        /// <summary>
        /// 新規のジョブ名作成処理
        /// </summary>
        /// <param name="fromName"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string CreateCopyToJobName(string fromName)
        {
            string copyToJobName = null;
            string headerName = null;

            for (int copyCount = 0; ; copyCount++)
            {
                // On the first pass the header format gets an empty string. Later passes insert
                // "(n)". For a source named A, the candidates are header("")+A, then
                // header("(1)")+A, then header("(2)")+A, and so on.
                if (copyCount == 0)
                {
                    headerName = string.Format(Properties.Resources.JobCopyToHeaderFormat, "") + fromName;
                    copyToJobName = PathUtility.GetCombinePath(this.m_PathEqu, headerName) + JobInfoPrmIO.JobFileExt;
                }
                else
                {
                    string count = string.Format("({0})", copyCount);
                    headerName = string.Format(Properties.Resources.JobCopyToHeaderFormat, count) + fromName;
                    copyToJobName = PathUtility.GetCombinePath(this.m_PathEqu, headerName) + JobInfoPrmIO.JobFileExt;
                }

                // The loop has no upper bound and stops at the first candidate file that does not
                // exist in m_PathEqu.
                if (File.Exists(copyToJobName) == false)
                {
                    break;
                }
            }

            // Only the bare name goes back to the text box; GetNewPath supplies the folder again
            // when the copy runs.
            return Path.GetFileNameWithoutExtension(copyToJobName);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// OKボタンをクリックしたときの処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // 複写元のジョブが選択されていない場合はエラー表示
                if (this.textBox_OrgJobName.Text == string.Empty)
                {
                // Both empty-name checks return before any file work is done.
                MesBox.Show(
                        Resources.MessageNoSelectJob,
                        MessageBoxIcon.Warning);
                       return;
                }

                // 複写先のジョブ名が入力されなかった場合はエラー表示
                if (this.textBox_NewJobName.Text == string.Empty)
                {
                    MesBox.Show(
                    Resources.MessageNoInputCopyJob,
                    MessageBoxIcon.Warning);
                    return;
                }

                // ジョブ複写
                if (this.CopyJobFile() == true)
                {
                    // ジョブ変更ログ
                    this.CopyJobLog();

                     //ジョブコピー完了
                    this.ShowFinishMessage();
                    // CloseOK runs only after the copy and the finish message have both completed.
                    this.CloseOK();
                }
                else
                {
                    // A failed copy keeps the form open and puts focus on the new name so it can
                    // be changed.
                    this.textBox_NewJobName.Focus();
                }
            }

        /// <summary>
        /// キャンセルボタンをクリックしたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_CopyStatus)
                {
                    // Any exception from closing is shown as a message instead of propagating.
                    CloseOK();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// ファイルダイアログボタンをクリックしたときの処理
        /// </summary>
        private void Event_ButtonFileDialog_Click(object sender, System.EventArgs e)
        {
            // コピー元ジョブファイル
            FilerForm frm = new FilerForm();
            frm.FileChoice = FilerForm.ChoceType.File;
            frm.Filter = Properties.Resources.FileDialog_Filter_Job;
            // Opens the dialog in the equipment and USB job folders and preselects the current
            // source name with the job extension.
            frm.InitialDirectory = JobInfoPrmIO.JobPath;
            frm.InitialDirectoryUSB = JobInfoPrmIO.JobPathUSB;
            frm.FileName = this.textBox_OrgJobName.Text + JobInfoPrmIO.JobFileExt;
            frm.FolderFixed = true;
            frm.FilterIndex = 0;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The source path is rebuilt from the dialog's InitialDirectory and FileName.
                // SetJobName then refreshes the source name, the new name and the shown
                // destination.
                m_SelectedJobPath = PathUtility.GetCombinePath(frm.InitialDirectory, frm.FileName);
                SetJobName();
            }
        }

        /// <summary>
        /// フォルダーダイアログボタンクリック時の処理
        /// </summary>
        private void Event_ButtonFolderDialog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the folder that matches the checked radio button is replaced; the other one
                // is kept.
                if (this.radioButton_USBMemory.Checked)
                {
                    // USB指定の場合
                    this.m_PathUSB = JobTool.FolderDialogUSB(this.m_PathEqu, this.m_PathUSB);
                }
                else
                {
                    // 機器内指定の場合
                    this.m_PathEqu = JobTool.FolderDialog(this.m_PathEqu, string.Empty);
                }
                // Redraws the destination so the text box shows the new folder.
                this.SetCopyPath();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 【複写先】ラジオボタン(機器内)の状態が変わったときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void Event_radioButtonEquipment_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_Equipment.Checked)
            {
                // 複写先パスを描く
                this.SetCopyPath();
            }
        }

        /// <summary>
        /// 【複写先】ラジオボタン(USBメモリ)の状態が変わったときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void Event_radioButtonUSBMemory_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_USBMemory.Checked)
            {
                // If no USB memory is connected, USBMemoryError warns and re-checks the equipment
                // button, which in turn raises the equipment handler.
                if (PathUtility.CheckUSBConnect())
                {// USBが接続されている
                    // 複写先パスを描く
                    this.SetCopyPath();
                }
                else
                {
                    this.USBMemoryError();
                }
            }
        }

        /// <summary>
        /// 【新しいジョブ】チェックボックスの状態が変わったときの処理
        /// </summary>
        private void Event_checkBoxCopy_CheckStateChanged(object sender, System.EventArgs e)
        {
            // ジョブ名を書く
            if (this.checkBoxCopy.CheckState == CheckState.Checked)
            {
                // Checked means a new job: the path controls are enabled and a unique name is
                // generated.
                this.SetPathCtrl(true);
                this.textBox_NewJobName.Text = this.CreateCopyToJobName(this.textBox_OrgJobName.Text);
            }
            else
            {
                // Unchecked means a backup copy: the new name equals the source name and the
                // destination becomes a backup label.
                this.SetPathCtrl(false);
                this.textBox_NewJobName.Text = this.textBox_OrgJobName.Text;
            }

            // 複写先パスを描く
            this.SetCopyPath();
        }

        #endregion

        #region ジョブ複写処理メソッド

        /// <summary>
        /// ジョブ名を描く
        /// </summary>
        private void SetJobName()
        {
            // 複写ジョブ名
            this.textBox_OrgJobName.Text = System.IO.Path.GetFileNameWithoutExtension(this.m_SelectedJobPath);

            // 複写先
            if (this.checkBoxCopy.CheckState == CheckState.Checked)
            {
                // Uses the same branching as the checkbox handler, so a newly picked source also
                // gets a unique name when the checkbox is on.
                this.textBox_NewJobName.Text = this.CreateCopyToJobName(this.textBox_OrgJobName.Text);
            }
            else
            {
                this.textBox_NewJobName.Text = this.textBox_OrgJobName.Text;
            }

            // 複写先パスを描く
            this.SetCopyPath();

            // フォーカス
            this.textBox_NewJobName.Focus();
        }

        /// <summary>
        /// USBメモリエラーメッセージ
        /// </summary>
        private void USBMemoryError()
        {
            MesBox.Show(
                    Resources.WarMes_USBMemoryNotInsert,
                    MessageBoxIcon.Warning);
            // Falls back to the equipment destination so the form never stays on USB without a
            // connected device.
            this.radioButton_Equipment.Checked = true;
            this.radioButton_Equipment.Focus();
        }

        /// <summary>
        /// 複写先パスをセットする
        /// </summary>
        private void SetCopyPath()
        {
            // Only sets the display text; GetNewPath branches the same way to pick the real
            // folder, and the two must be changed together.
            string newPath = string.Empty;

            // 複写先パスを描く
            if (this.checkBoxCopy.CheckState == CheckState.Checked)
            {
                if (this.radioButton_USBMemory.Checked)
                {
                    // The USB path is converted by ChangeUSBName before being shortened for
                    // display.
                    newPath = PathUtility.ChangeUSBName(this.m_PathUSB);
                }
                else
                {
                    newPath = this.m_PathEqu;
                }
                newPath = PathUtility.GetShortPath(newPath);
            }
            else
            {
                if (this.radioButton_USBMemory.Checked)
                {
                    // In backup mode only a label is shown, not the backup folder path.
                    newPath = AppResources.GetLabelUSBBackupName();
                }
                else
                {
                    newPath = AppResources.GetLabelEQUBackupName();
                }
            }
            this.textBox_Path.Text = newPath;
        }

        /// <summary>
        /// 複写元パスを表示するコントロールの用途指定
        /// </summary>
        private void SetPathCtrl(bool mode)
        {
            // ReadOnly and Enabled are both set from the same flag, together with the folder
            // button.
            this.textBox_Path.ReadOnly = mode;
            this.textBox_Path.Enabled = mode;
            this.button_FolderDialog.Enabled = mode;
        }

        /// <summary>
        /// 複写元ジョブファイルを複写先ジョブファイルに複写する
        /// </summary>
        /// <returns>
        /// 複写にエラーが発生しず、ファイルの複写が成功していればtrueを返す。
        /// false 複写に失敗していればfalse
        /// </returns>
        private bool CopyJobFile()
        {
            // Every early return gives false, so the OK handler keeps the form open.
            bool result = false;
            bool overwrite = false;

            string newPath;
            try
            {
                // GetNewPath can throw, for example when it creates the backup folder; that
                // failure is reported as a failed copy.
                newPath = this.GetNewPath();
            }
            catch
            {
                MesBox.Show(
                    Resources.MessageFailCopyJob,
                    MessageBoxIcon.Error);
                return result;
            }
            string newFileName = PathUtility.GetCombinePath(newPath, this.textBox_NewJobName.Text) + JobInfoPrmIO.JobFileExt;

            if (this.m_SelectedJobPath == newPath)
            {
                // 同名
                MesBox.Show(
                    Resources.MessageNotPermitSameName,
                    MessageBoxIcon.Warning);
                return result;
            }

            // In new-job mode a clash with an existing file is rejected outright; in backup mode
            // the user is asked, and answering Yes sets overwrite for File.Copy.
            if (File.Exists(newFileName))
            {// すでに同名のジョブがあったら
                if (this.checkBoxCopy.CheckState == CheckState.Checked)
                {
                    MesBox.Show(
                        Resources.MessageAlreadyJobCopy,
                        MessageBoxIcon.Warning);
                    return result;
                }
                else
                {
                    if (MesBox.Show(
                            Properties.Resources.QueMes_Overwrite,
                            MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return result;
                    }
                    overwrite = true;
                }
            }

            // Checks free space for the destination before copying; when it fails, this method
            // shows no message of its own.
            if (!JobManager.CheckDiskFreeSpace(newFileName))
            {
                return false;
            }

            try
            {
                // エクスプローラを WaitCursor にする
                Cursor.Current = Cursors.WaitCursor;

                // ジョブのコピー
                File.Copy(this.m_SelectedJobPath, newFileName, overwrite);

                // ジョブのログがあったらそれもコピーする
                try
                {
                    // The log file shares the job's base name and only the extension changes, so
                    // the log copy follows the new job name.
                    string logPath = System.IO.Path.ChangeExtension(m_SelectedJobPath, JobInfoPrmIO.LogFileExt);
                    string newLogPath = System.IO.Path.ChangeExtension(newFileName, JobInfoPrmIO.LogFileExt);

                    if (File.Exists(logPath))
                    {
                        // Any existing destination log is overwritten. Errors from the log copy
                        // are swallowed, so a failed log copy still leaves result true.
                        File.Copy(logPath, newLogPath, true);
                    }
                }
                catch
                {
                }
                result = true;
            }
            catch
            {
                MesBox.Show(
                    Resources.MessageFailCopyJob,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is reset whether the copy succeeds or throws.
                Cursor.Current = Cursors.Default;
            }
            return result;
        }
        /// <summary>
        /// 新しいジョブのパスを取得。
        /// </summary>
        /// <returns>
        /// 【新しいジョブ】チェックボックスがオンだったら、【一時保存先】ラジオボタンの状態に応じたパスを返す。
        /// チェックボックスがオフだったら、【図面】ラジオボタンののパスを返す。
        /// </returns>
        private string GetNewPath()
        {
            string path = string.Empty;
            if (this.checkBoxCopy.CheckState == CheckState.Checked)
            {
                if (this.radioButton_USBMemory.Checked)
                {
                    path = this.m_PathUSB;
                }
                else
                {
                    path = this.m_PathEqu;
                }
            }
            else
            {
                if (this.radioButton_USBMemory.Checked)
                {
                    // Backup mode ignores the chosen folders and uses a fixed backup path for the
                    // selected medium.
                    path = PathUtility.USBBackupPath;
                }
                else
                {
                    path = PathUtility.EQUBackupPath;
                }
                // Only backup folders are created here; the new-job folders are used as they are.
                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }
            }
            return path;
        }
        /// <summary>
        /// ジョブ変更ログを取る
        /// </summary>
        private void CopyJobLog()
        {
        }

        /// <summary>
        /// ジョブコピー完了メッセージ
        /// </summary>
        private void ShowFinishMessage()
        {
            // Shows the completion message modally, so the form closes only after it is dismissed.
            new MesBoxTimerForm(Resources.MessageCopyFinish, AppResources.GetCaptionConfirm(), 1000).ShowDialog();
        }

        #endregion

        #region Wrapper
        /// <summary>
        /// The designer wires events to these wrappers, and each one only forwards to its matching
        /// Event_ handler.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        private void button_FolderDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFolderDialog_Click(sender, e);
        }

        private void radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
        {
            Event_radioButtonEquipment_CheckedChanged(sender, e);
        }

        private void radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
        {
            Event_radioButtonUSBMemory_CheckedChanged(sender, e);
        }

        private void checkBoxCopy_CheckStateChanged(object sender, EventArgs e)
        {
            Event_checkBoxCopy_CheckStateChanged(sender, e);
        }


        #endregion
    }
}
