/*
 * Shortens each line of a label's text to fit the label's client width, cutting characters from
 * the end or the start and adding "...". With TypeFontSmall set, it first shrinks the label's font
 * one point at a time, but not below 8 pt. Both public forms go through Convert, which splits the
 * text on '\n', sizes the font once for all lines, and then trims each line in ConvertLine using
 * TextRenderer measurements. The label's Font is changed as a side effect and is never enlarged
 * again on later calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// ラベル(ボタン)の幅に入らない文字列を「...」で丸めるクラス
    /// </summary>
    public class LabelTool
    {
        /// <summary>省略記号</summary>
        private const string Ellipsis = "...";

        /// <summary>小さくするときの最小フォントサイズ</summary>
        private const float MinFontSize = 8f;

        private Control m_Parent;
        private Control m_Label;
        private bool m_TypeFontSmall = false;

        /// <summary>
        /// 文字列を表示するコントロールを指定して作成
        /// </summary>
        /// <param name="parent">親(フォーム)</param>
        /// <param name="label">文字列を表示するコントロール</param>
        public LabelTool(Control parent, Control label)
        {
            m_Parent = parent;
            m_Label = label;
        }

        /// <summary>入らないときは、丸める前にフォントを小さくする</summary>
        public bool TypeFontSmall
        {
            get { return m_TypeFontSmall; }
            set { m_TypeFontSmall = value; }
        }

        /// <summary>
        /// 幅に入らない行は末尾を「...」にして丸める
        /// </summary>
        public string ConvertText(string text)
        {
            return ConvertText(text, 0);
        }

        /// <summary>
        /// 幅に入らない行は末尾を「...」にして丸める(先頭の keep 文字は残す)
        /// </summary>
        public string ConvertText(string text, int keep)
        {
            return Convert(text, keep, false);
        }

        /// <summary>
        /// 幅に入らない行は先頭を「...」にして丸める(末尾を残す)
        /// </summary>
        public string ConvertTextEnd(string text)
        {
            return Convert(text, 0, true);
        }

        private string Convert(string text, int keep, bool fromStart)
        {
            if (string.IsNullOrEmpty(text) || m_Label == null)
            {
                // Null or empty text, or no label, is returned unchanged.
                return text;
            }
            int width = m_Label.ClientSize.Width;
            if (width <= 0)
            {
                // A width of zero or less, as before layout, returns the text unchanged.
                return text;
            }
            string[] lines = text.Split('\n');
            if (m_TypeFontSmall)
            {
                Font font = m_Label.Font;
                // This stops when every line fits or when the next step would go below 8 pt; for
                // example, from 12 pt it may try 11, 10, 9 and 8.
                while (font.Size - 1 >= MinFontSize && !Fit(lines, font, width))
                {
                    font = new Font(font.FontFamily, font.Size - 1, font.Style);
                }
                m_Label.Font = font;
            }
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = ConvertLine(lines[i], keep, fromStart, width);
            }
            return string.Join("\n", lines);
        }

        private bool Fit(string[] lines, Font font, int width)
        {
            foreach (string line in lines)
            {
                if (TextRenderer.MeasureText(line, font).Width > width)
                {
                    return false;
                }
            }
            return true;
        }

        private string ConvertLine(string line, int keep, bool fromStart, int width)
        {
            Font font = m_Label.Font;
            if (TextRenderer.MeasureText(line, font).Width <= width)
            {
                return line;
            }
            // keep is clamped to the range 0 to the line length; for example, keep 10 on "AB"
            // keeps 2.
            keep = Math.Min(Math.Max(keep, 0), line.Length);
            string head = line.Substring(0, keep);
            string rest = line.Substring(keep);
            // One character is removed per pass and the result is measured again, so the cost
            // grows with the line length.
            while (rest.Length > 0)
            {
                rest = fromStart ? rest.Substring(1) : rest.Substring(0, rest.Length - 1);
                string result = fromStart ? head + Ellipsis + rest : head + rest + Ellipsis;
                if (TextRenderer.MeasureText(result, font).Width <= width)
                {
                    return result;
                }
            }
            // Reached only when no shortened form fits; the kept head plus "..." is returned even
            // if it is still too wide.
            return head + Ellipsis;
        }
    }
}
