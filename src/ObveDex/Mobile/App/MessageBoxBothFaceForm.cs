/*
 * Static wrappers that show a message box through MesBox with a warning or question icon. The
 * question variant returns MesBox's DialogResult to the caller.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    class MessageBoxBothFaceForm
    {
		/// <summary>「メッセージボックス」ダイアログを表示する。</summary>
		public static void ShowWarning( string messageF1, string messageF2, string caption, string buttonOK )
		{
            MesBox.Show(messageF1, MessageBoxIcon.Warning);
		}
		/// <summary>「メッセージボックス」ダイアログを表示する。</summary>
		public static DialogResult ShowQuestion( string messageF1, string messageF2, string caption, string buttonOK, string buttonCancel )
		{
                return MesBox.Show(messageF1, MessageBoxIcon.Question);
        }
    }
}
