/*
 * Adds display strings to cross-section line information. The constructor copies Length, Height,
 * LineWidth, Slope and SlopeRatio from an existing XSectionLineInfo and stores a formatted string
 * for each through AppResources. The string properties are readable everywhere but assignable only
 * inside the assembly.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断線情報クラスを拡張したクラスです。
    /// </summary>
    public class XSectionLineInfoEx : XSectionLineInfo
    {
        /// <summary>
        /// 横断線情報を移行するための拡張クラスです
        /// </summary>
        /// <param name="input"></param>
        public XSectionLineInfoEx(XSectionLineInfo input)
        {
            // The strings are fixed here or through the internal setters, and nothing in this
            // class recomputes them when a numeric value changes.
            Length = input.Length;
            LengthStr = AppResources.ToString(input.Length);

            Height = input.Height;
            HeightStr = AppResources.ToString(input.Height);

            LineWidth = input.LineWidth;
            LineWidthStr = AppResources.ToString( input.LineWidth);

            Slope = input.Slope;
            // Slope and SlopeRatio use their own formatters, ToString_rVp and ToString_rGdEx,
            // while the three distances share AppResources.ToString.
            SlopeStr = AppResources.ToString_rVp(input.Slope);

            SlopeRatio = input.SlopeRatio;
            SlopeRatioStr = AppResources.ToString_rGdEx(input.SlopeRatio);
        }

        /// <summary>
        /// 水平距離（表示用文字列）
        /// </summary>
        public string LengthStr
        {
            get
            {
                return m_LengthStr;
            }
            // Only code in this assembly can assign the string; outside it the property is
            // read-only.
            internal set
            {
                m_LengthStr = value;
            }

        }

        /// <summary>
        /// 高さ（表示用文字列）
        /// </summary>
        public string HeightStr
        {
            get
            {
                return m_HeightStr;
            }
            internal set
            {
                m_HeightStr = value;
            }
        }

        /// <summary>
        /// 延長距離（表示用文字列）
        /// </summary>
        public string LineWidthStr
        {
            get
            {
                return m_LineWidthStr;
            }
            internal set
            {
                m_LineWidthStr = value;
            }
        }
        /// <summary>
        /// 傾斜勾配（表示用文字列）
        /// [rVP]VP係数表記法 例)V=1, P=10の場合、1:10 と表記
        /// </summary>
        public string SlopeStr
        {
            get
            {
                return m_SlopeStr;
            }
            internal set
            {
                m_SlopeStr = value;
            }
        }
        /// <summary>
        /// 傾斜勾配（表示用文字列）
        /// [rVP]VP係数表記法
        /// </summary>
        public string SlopeRatioStr
        {
            get
            {
                return m_SlopeRatioStr;
            }
            internal set
            {
                m_SlopeRatioStr = value;
            }
        }

        /// <summary>
        /// Each backing field starts as string.Empty and is overwritten by the constructor with the
        /// AppResources result.
        /// </summary>
        private string m_LengthStr = string.Empty;
        private string m_HeightStr = string.Empty;
        private string m_LineWidthStr = string.Empty;
        private string m_SlopeStr = string.Empty;
        private string m_SlopeRatioStr = string.Empty;

        /// <summary>横断線情報（拡張）のリストを取得します。空のリストを返します。</summary>
        /// <param name="instance">座標データ保管クラス</param>
        /// <param name="xsec">横断情報</param>
        /// <returns></returns>
        public static List<XSectionLineInfoEx> GetXSectionLineInfoList(BaseDataCenter instance, XSection xsec)
        {
            //こちらが拡張クラスのリスト
            List<XSectionLineInfoEx> retVal = new List<XSectionLineInfoEx>();

            return retVal;
        }
    }
}
