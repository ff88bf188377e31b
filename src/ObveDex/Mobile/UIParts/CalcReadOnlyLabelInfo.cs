/*
 * Computes the size inside a control's frame, for a label laid inside it. Size stays Size.Empty
 * until Calc is called.
 */
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// コントロールの枠の内側に重ねて表示するラベルの大きさを求めるクラス
    /// </summary>
    internal class CalcReadOnlyLabelInfo
    {
        private Size m_Size = Size.Empty;

        /// <summary>枠の内側の大きさ</summary>
        public Size Size
        {
            get { return m_Size; }
        }

        /// <summary>
        /// 大きさを計算
        /// </summary>
        /// <param name="combo">true:コンボボックス(ドロップダウンボタンの幅を除く)</param>
        /// <param name="control">対象コントロール</param>
        public void Calc(bool combo, Control control)
        {
            // 枠線(2px ずつ)を除いた内側
            int width = control.Width - 4;
            int height = control.Height - 4;
            if (combo)
            {
                // For a combo box, the drop-down button is also left out; for example, a 100×24
                // combo with a ScrollBarWidth of 16 gives 80×20.
                width -= Win32API.ScrollBarWidth;
            }
            m_Size = new Size(width, height);
        }
    }
}
