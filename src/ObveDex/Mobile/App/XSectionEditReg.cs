/*
 * Supplies the fixed key and path strings under which cross-section editing settings are saved.
 * RegRoot joins App with the root name. The Stack keys join the root name with a key name without
 * App, and the remaining keys are plain names.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 設計値登録レジストリクラス
    /// </summary>
    static internal class XSectionEditReg
    {
        #region レジストリパス

        /// <summary>
        /// Shared root segment for RegRoot and every key built by GetRegKey; changing it moves all
        /// of them.
        /// </summary>
        static string m_Root = "XSectionData";

        /// <summary>
        /// 設計値登録のルート
        /// </summary>
        static internal string RegRoot
        {
            get { return System.IO.Path.Combine("App", m_Root); }
        }

        #endregion

        #region キー

        /// <summary>
        /// 設計値登録時の入力方法
        /// </summary>
        static internal string RegXSectionWay
        {
            get { return "XSectionWay"; }
        }

       

        /// <summary>
        /// Saved values are looked up by the exact text Dimention, so changing it leaves values
        /// saved under the old text unread.
        /// </summary>
        static internal string RegXSectionCopy
        {
            get
            {
                return "Dimention";
            }
        }

        /// <summary>
        /// 設計値登録時の設定基準ボタンの選択時保存
        /// </summary>
        static internal string RegXSectionLink
        {
            get { return "BenchMarkWay"; }
        }
        /// <summary>
        /// 設計値登録時の入力方法
        /// </summary>
        static internal string RegXSectionInputWay
        {
            get { return "XSectionInputWay"; }
        }

        static internal string StackCenterName
        {
            get { return GetRegKey("CenterName"); }
        }

        /// <summary>
        /// Path.Combine picks the platform separator, so on Windows CLHeight becomes
        /// XSectionData\CLHeight.
        /// </summary>
        static private string GetRegKey(string keyName)
        {
            return System.IO.Path.Combine(m_Root, keyName);
        }

        static internal string StackCenterNameUser
        {
            get { return GetRegKey("CenterNameUser"); }
        }

        static internal string StackCLHeight
        {
            get { return GetRegKey("CLHeight"); }
        }
        static internal string StackCLLength
        {
            get { return GetRegKey("CLLength"); }
        }
        static internal string StackWidth
        {
            get { return GetRegKey("Width"); }
        }

        static internal string StackHeight
        {
            get { return GetRegKey("Height"); }
        }

        static internal string StackSlope
        {
            get { return GetRegKey("Slope"); }
        }
        static internal string StackSlopeRatio
        {
            get { return GetRegKey("SlopeRatio"); }
        }
        #endregion
   

    }
 
}
