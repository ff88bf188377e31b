namespace ObveDex.Mobile.UIParts.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// UIParts の文字列・アイコンなどのリソース (ObveDex.Mobile.UIParts.Properties.Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("ObveDex.Mobile.UIParts.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// リソースを検索するときのカルチャ
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Icon AutoFocus
        {
            get { return (Icon)ResourceManager.GetObject("AutoFocus", resourceCulture); }
        }

        internal static Icon AutoFocus_VGA
        {
            get { return (Icon)ResourceManager.GetObject("AutoFocus_VGA", resourceCulture); }
        }

        internal static string Button_Abort
        {
            get { return ResourceManager.GetString("Button_Abort", resourceCulture); }
        }

        internal static string Button_Advance
        {
            get { return ResourceManager.GetString("Button_Advance", resourceCulture); }
        }

        internal static string Button_BasicSurvey
        {
            get { return ResourceManager.GetString("Button_BasicSurvey", resourceCulture); }
        }

        internal static string Button_Calc
        {
            get { return ResourceManager.GetString("Button_Calc", resourceCulture); }
        }

        internal static string Button_Cancel
        {
            get { return ResourceManager.GetString("Button_Cancel", resourceCulture); }
        }

        internal static string Button_Close
        {
            get { return ResourceManager.GetString("Button_Close", resourceCulture); }
        }

        internal static string Button_Complete
        {
            get { return ResourceManager.GetString("Button_Complete", resourceCulture); }
        }

        internal static string Button_Detail
        {
            get { return ResourceManager.GetString("Button_Detail", resourceCulture); }
        }

        internal static string Button_Finish
        {
            get { return ResourceManager.GetString("Button_Finish", resourceCulture); }
        }

        internal static string Button_List
        {
            get { return ResourceManager.GetString("Button_List", resourceCulture); }
        }

        internal static string Button_MainMenu
        {
            get { return ResourceManager.GetString("Button_MainMenu", resourceCulture); }
        }

        internal static string Button_Measure
        {
            get { return ResourceManager.GetString("Button_Measure", resourceCulture); }
        }

        internal static string Button_MyMenu
        {
            get { return ResourceManager.GetString("Button_MyMenu", resourceCulture); }
        }

        internal static string Button_Next
        {
            get { return ResourceManager.GetString("Button_Next", resourceCulture); }
        }

        internal static string Button_OK
        {
            get { return ResourceManager.GetString("Button_OK", resourceCulture); }
        }

        internal static string Button_Prev
        {
            get { return ResourceManager.GetString("Button_Prev", resourceCulture); }
        }

        internal static string Button_Record
        {
            get { return ResourceManager.GetString("Button_Record", resourceCulture); }
        }

        internal static string Button_Reset
        {
            get { return ResourceManager.GetString("Button_Reset", resourceCulture); }
        }

        internal static string Button_Stakeout
        {
            get { return ResourceManager.GetString("Button_Stakeout", resourceCulture); }
        }

        internal static Icon CancelButton
        {
            get { return (Icon)ResourceManager.GetObject("CancelButton", resourceCulture); }
        }

        internal static string Caption_ErrMes
        {
            get { return ResourceManager.GetString("Caption_ErrMes", resourceCulture); }
        }

        internal static string Caption_QueMes
        {
            get { return ResourceManager.GetString("Caption_QueMes", resourceCulture); }
        }

        internal static string Caption_WarMes
        {
            get { return ResourceManager.GetString("Caption_WarMes", resourceCulture); }
        }

        internal static Icon DownSmall
        {
            get { return (Icon)ResourceManager.GetObject("DownSmall", resourceCulture); }
        }

        internal static Icon Enter
        {
            get { return (Icon)ResourceManager.GetObject("Enter", resourceCulture); }
        }

        internal static string ErrMes_Record
        {
            get { return ResourceManager.GetString("ErrMes_Record", resourceCulture); }
        }

        internal static Bitmap Face2Mes_Enter
        {
            get { return (Bitmap)ResourceManager.GetObject("Face2Mes_Enter", resourceCulture); }
        }

        internal static Icon Menu
        {
            get { return (Icon)ResourceManager.GetObject("Menu", resourceCulture); }
        }

        internal static string Menu_AppEndString
        {
            get { return ResourceManager.GetString("Menu_AppEndString", resourceCulture); }
        }

        internal static string Menu_Help
        {
            get { return ResourceManager.GetString("Menu_Help", resourceCulture); }
        }

        internal static string Menu_JobInfo
        {
            get { return ResourceManager.GetString("Menu_JobInfo", resourceCulture); }
        }

        internal static string Menu_Memo
        {
            get { return ResourceManager.GetString("Menu_Memo", resourceCulture); }
        }

        internal static string Menu_Road
        {
            get { return ResourceManager.GetString("Menu_Road", resourceCulture); }
        }

        internal static string Menu_Separator
        {
            get { return ResourceManager.GetString("Menu_Separator", resourceCulture); }
        }

        internal static string Mes_Record
        {
            get { return ResourceManager.GetString("Mes_Record", resourceCulture); }
        }

        internal static Icon SIPAnk
        {
            get { return (Icon)ResourceManager.GetObject("SIPAnk", resourceCulture); }
        }

        internal static Icon SIPDirect
        {
            get { return (Icon)ResourceManager.GetObject("SIPDirect", resourceCulture); }
        }

        internal static Icon SIPHiragana
        {
            get { return (Icon)ResourceManager.GetObject("SIPHiragana", resourceCulture); }
        }

        internal static Icon SIPKana
        {
            get { return (Icon)ResourceManager.GetObject("SIPKana", resourceCulture); }
        }

        internal static Icon SIPZank
        {
            get { return (Icon)ResourceManager.GetObject("SIPZank", resourceCulture); }
        }

        internal static Icon SIPZkana
        {
            get { return (Icon)ResourceManager.GetObject("SIPZkana", resourceCulture); }
        }

        internal static string WarMes_ExceptNumData
        {
            get { return ResourceManager.GetString("WarMes_ExceptNumData", resourceCulture); }
        }

        internal static string WarMes_InputData
        {
            get { return ResourceManager.GetString("WarMes_InputData", resourceCulture); }
        }

        internal static string WarMes_InvalidInput
        {
            get { return ResourceManager.GetString("WarMes_InvalidInput", resourceCulture); }
        }

        internal static string WarMes_InvalidStringInput
        {
            get { return ResourceManager.GetString("WarMes_InvalidStringInput", resourceCulture); }
        }

        internal static string WarMes_NegaEnabelTop
        {
            get { return ResourceManager.GetString("WarMes_NegaEnabelTop", resourceCulture); }
        }

        internal static string WarMes_NegaInputMultiTimes
        {
            get { return ResourceManager.GetString("WarMes_NegaInputMultiTimes", resourceCulture); }
        }

        internal static string WarMes_NoHelpFile
        {
            get { return ResourceManager.GetString("WarMes_NoHelpFile", resourceCulture); }
        }

        internal static string WarMes_OverLength
        {
            get { return ResourceManager.GetString("WarMes_OverLength", resourceCulture); }
        }

        internal static string WarMes_OverRange
        {
            get { return ResourceManager.GetString("WarMes_OverRange", resourceCulture); }
        }

        internal static string WarMes_PeriodInputMultiTimes
        {
            get { return ResourceManager.GetString("WarMes_PeriodInputMultiTimes", resourceCulture); }
        }

        internal static string WarMes_PlusEnabelTop
        {
            get { return ResourceManager.GetString("WarMes_PlusEnabelTop", resourceCulture); }
        }

        internal static string WarMes_PlusInputMultiTimes
        {
            get { return ResourceManager.GetString("WarMes_PlusInputMultiTimes", resourceCulture); }
        }

        internal static string WarMes_TwoByteInput
        {
            get { return ResourceManager.GetString("WarMes_TwoByteInput", resourceCulture); }
        }
    }
}
