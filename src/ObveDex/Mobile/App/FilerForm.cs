/*
 * Lets a caller set file or folder selection options and open a modal picker for them. Every
 * forwarding property reads and writes one FilerPrm instance. ShowDialog hands that same instance
 * to whichever form FileChoice picks, so the options must be set before ShowDialog is called.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// FileSelectFormとFolderSelectFormのFormを開く為の処理
    /// </summary>
    public class FilerForm
    {
        #region public Variable
        /// <summary>選択モード</summary>
        public enum ChoceType
        {
            /// <summary>
            /// File is the zero value of ChoceType, so a new FilerForm opens the file form unless
            /// FileChoice is set to Folder.
            /// </summary>
            File,	// ファイル
            Folder,	// フォルダー
        }
        /// <summary>ファイル名</summary>
        public string FileName { get { return m_Prm.FileName; } set { m_Prm.FileName = value; } }
        /// <summary>フィルター</summary>
        public string Filter { get { return m_Prm.Filter; } set { m_Prm.Filter = value; } }
        /// <summary>フィルターのインデックス</summary>
        public int FilterIndex { get { return m_Prm.FilterIndex; } set { m_Prm.FilterIndex = value; } }
        /// <summary>最初に開くフォルダ</summary>
        public string InitialDirectory { get { return m_Prm.InitialDirectory; } set { m_Prm.InitialDirectory = value; } }
        /// <summary>最初に開くフォルダ(USBドライブ）</summary>
        public string InitialDirectoryUSB { get { return m_Prm.InitialDirectoryUSB; } set { m_Prm.InitialDirectoryUSB = value; } }
        /// <summary>フォルダ固定フラグ</summary>
        public bool FolderFixed { get { return m_Prm.FolderFixed; } set { m_Prm.FolderFixed = value; } }
        /// <summary>USBドライブのみ有効</summary>
        public bool USBOnly { get { return m_Prm.USBOnly; } set { m_Prm.USBOnly = value; } }
        /// <summary>ファイル設定</summary>
        public ChoceType FileChoice { get { return m_FileChoice; } set { m_FileChoice = value; } }
        #endregion

        #region Private Variable
        /// <summary>パラメータ</summary>
        private FilerPrm m_Prm = new FilerPrm();
        /// <summary>パラメータ</summary>
        private ChoceType m_FileChoice;	// ファイル選択
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FilerForm()
        {
        }
        #endregion

        #region Public Method
        /// <summary>
        /// ShowDialogメソッド
        /// </summary>
        /// <returns>DialogResult</returns>
        public DialogResult ShowDialog()
        {
            // Stays Cancel if constructing or showing a form throws, so to the caller a failure
            // looks like a cancelled dialog.
            DialogResult result = DialogResult.Cancel;
            FileSelectForm fileSelectForm = null;
            FolderSelectForm folderSelectForm = null;

            try
            {
                // Any value other than File, including Folder, opens the folder form.
                if (FileChoice == ChoceType.File)
                {
                    fileSelectForm = new FileSelectForm(m_Prm);
                    result = fileSelectForm.ShowDialog();
                }
                else
                {
                    folderSelectForm = new FolderSelectForm(m_Prm);
                    result = folderSelectForm.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                // The cursor is reset to the normal pointer before the exception message is shown.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(exc);
            }
            finally
            {
                // Both forms are checked because only the one that was constructed is non-null.
                // Disposing here releases it whether ShowDialog returned or threw.
                if (fileSelectForm != null)
                {
                    fileSelectForm.Dispose();
                }
                if (folderSelectForm != null)
                {
                    folderSelectForm.Dispose();
                }
            }

            return result;
        }
        #endregion
    }
}
