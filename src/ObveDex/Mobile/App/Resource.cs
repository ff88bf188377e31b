/*
 * Static string table for the calibration screens, indexed by MessageIndex. SetString stores an
 * XML node's InnerText and GetString reads it back. Both share one static array, so each slot
 * keeps the last text set for it for the rest of the program.
 */
using System.Xml;

namespace ObveDex.Mobile.App
{
    class Resource
    {
        /// <summary>
        /// Values are implicit, counting up from 0 in declaration order (Help_ResultsACV_OFF is 0),
        /// and each is used directly as an index into m_Strings. The member count must therefore
        /// stay within its 256 slots, or the extra members can be neither stored nor read.
        /// </summary>
        internal enum MessageIndex : int
        {
            Help_ResultsACV_OFF,
            Help_ResultsACV_ON,
            Help_ResultsX,
            MenuItemEndString,
            MenuItemEndString2,
            MenuItemEndString3,
            MenuItemString,
            MenuItemString2,
            MenuItemString3,
            MenuItemString4,
            MenuItemHardwarSettings,
            MessageP1L,
            MessageP1R,
            MessageP2L,
            MessageP2R,
            MessageP1LQi,
            MessageP1RQi,
            MessageP2LQi,
            MessageP2RQi,
            MessageInstHeightMsr,
            MessageInstHeightSet,
            QueMes_EndSurvey,
            QueMes_EndTilt,
            QueMes_EndInstHeight,
            QueMes_ReMeasureF1,
            QueMes_ReMeasureF2,
            QueMes_SetOnCorrAxisF1,
            QueMes_SetOnCorrAxisF2,
            QueMes_StartCalibration,
            QueMes_StartTilt,
            QueMes_StartInstHeight,
            Title_ACH,
            Title_ACV,
            Title_HAL,
            Title_HAR,
            Title_HAx,
            Title_Set,
            Title_Tilt,
            Title_Tilt1L,
            Title_Tilt1R,
            Title_Tilt2XL,
            Title_Tilt2XR,
            Title_Tilt2YL,
            Title_Tilt2YR,
            Title_TiltX,
            Title_TiltY,
            Title_VAL,
            Title_VAR,
            WarMes_DontTuch,
            WarMes_RangeOverF1,
            WarMes_RangeOverF2,
            WarMes_RealTime30F1,
            WarMes_RealTime30F2,
            WarMes_RealTime90F1,
            WarMes_RealTime90F2,
            WarMes_RealTimeF1Face1,
            WarMes_RealTimeF1Face2,
            WarMes_RealTimeF2Face1,
            WarMes_RealTimeF2Face2,
            WarMes_ReStartF1,
            WarMes_ReStartF2,
            WarMes_TiltSettingsFirst,
            WarMes_SetOnBubble,
            WarMes_SetOnBubbleMes,
            WarMes_DuringMSR,
            WarMes_DuringMSRDontTuch,
            WarMes_CompleteMSR,
            WarMes_OverTilt,
            WarMes_OverTiltMsg,
            WarMes_TrunFail,
            WarMes_InputInstHeight,
            WarMes_Complete,
            WarMes_Error,
            WarMes_Over,
            WarMes_Title,
            MessageButtonOK,
            MessageButtonCancel,
            MessageButtonYes,
            MessageButtonNo,
            MsrP1,
            MsrP1l,
            MsrP1r,
            MsrP2,
            MsrP2l,
            MsrP2r,
            MsrPress
        }
        /// <summary>
        /// The size is fixed at 256 and indexes outside it are ignored. A slot stays null until
        /// SetString fills it.
        /// </summary>
        private static string[] m_Strings = new string[256];
        internal static void SetString(MessageIndex index, XmlNode input)
        {
            // Guards ints cast to MessageIndex that lie outside the array, e.g. (MessageIndex)300
            // is dropped silently. input itself must not be null, because InnerText is read
            // directly.
            if ((0 <= (int)index) && ((int)index < m_Strings.Length))
            {
                m_Strings[(int)index] = input.InnerText;
            }
        }
        /// <summary>
        /// Never returns null: an unset slot and an out-of-range index both give string.Empty. For
        /// example, GetString(MessageIndex.MsrPress) before any SetString call returns empty text.
        /// </summary>
        internal static string GetString(MessageIndex index)
        {
            if ((0 <= (int)index) && ((int)index < m_Strings.Length))
            {
                string result = m_Strings[(int)index];
                if (result == null)
                {
                    return string.Empty;
                }
                return result;
            }
            return string.Empty;
        }     
    }
}
