/*
 * Keeps the survey form-control settings in memory and copies them to and from the registry key
 * Settings\SurveyFormControl. Callers read or change the values through plain properties. Read
 * replaces every value with the stored one, or with the same default the field starts with. Write
 * stores every value back under the same value names. Distances go through RegistryDistance; the
 * flag, the position choice and the five label strings go through RegistryMgr. Nothing loads or
 * saves by itself, so property changes persist only after Write, and a Read discards any unsaved
 * change.
 */
using System;

using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    public class FormCtrlPrmIO {

        /// <summary>
        /// Every value below is stored under this one key. Renaming it, or any value name, leaves
        /// the settings already stored unread, and Read then falls back to the defaults.
        /// </summary>
        private const string keyName = "Settings\\SurveyFormControl";
        private const string RegDiffHeightLo = "Difference_HeightLo";
        private const string RegDiffHeightHi = "Difference_HeightHi";
        private const string RegDiffWidthLo = "Difference_WidthLo";
        private const string RegDiffWidthHi = "Difference_WidthHi";
        private const string RegDiffThicknessLo = "Difference_ThicknessLo";
        private const string RegDiffThicknessHi = "Difference_ThicknessHi";
        private const string RegDiffThicknessHD = "Difference_ThicknessHD";
        private const string RegDiffDepthLo = "Difference_DepthLo";
        private const string RegDiffDepthHi = "Difference_DepthHi";
        private const string RegDiffXSection = "Difference_XSection";
        private const string RegDiffCLLength = "Difference_CLLength";
        private const string RegSlopeLengthThreshold = "SlopeLengthThreshold";
        private const string RegDiffLengthLessCut = "DiffLengthLessCut";
        private const string RegDiffLengthLessFill = "DiffLengthLessFill";
        private const string RegDiffLengthOverCut = "DiffLengthOverCut";
        private const string RegDiffLengthOverFill = "DiffLengthOverFill";
        private const string RegSaveCoordinate = "SaveCoordinate";
        private const string RegAddPosition = "AddPosition";
        private const string RegStrControled = "StrControled";
        private const string RegStrQualityInspection = "StrQualityInspection";
        private const string RegStrBySupervisor = "StrBySupervisor";
        private const string RegStrByInspector = "StrByInspector";
        private const string RegStrExtraFormControl = "StrExtraFormControl";

        /// <summary>
        /// These defaults hold until Read runs, and each matches the fallback Read passes for the
        /// same value. An object that never reads and one that reads an empty key therefore hold
        /// the same numbers. Each Lo default sits at or below its Hi default, for example height
        /// from -0.05 to 0.05 and depth from 0 to 0.05.
        /// </summary>
        private Distance m_DiffHeightLo = -0.05;
        private Distance m_DiffHeightHi = 0.05;
        private Distance m_DiffWidthLo = -0.1;
        private Distance m_DiffWidthHi = 0.1;
        private Distance m_DiffThicknessLo = -0.045;
        private Distance m_DiffThicknessHi = 0.1;
        private Distance m_DiffThicknessHD = 0.05;
        private Distance m_DiffDepthLo = (Distance)0;
        private Distance m_DiffDepthHi = 0.05;
        private Distance m_DiffXSection = 0.1;
        private Distance m_DiffCLLength = 0.1;
        private Distance m_SlopeLengthThreshold = 5;
        /// <summary>
        /// All four length defaults are negative, and the Over pair (-4, -2) is far larger in size
        /// than the Less pair (-0.2, -0.1).
        /// </summary>
        private Distance m_DiffLengthLessCut = -0.2;
        private Distance m_DiffLengthLessFill = -0.1;
        private Distance m_DiffLengthOverCut = -4;
        private Distance m_DiffLengthOverFill = -2;
        /// <summary>
        /// Stored as an integer through Tool.BoolToInt and read back through Tool.IntToBool.
        /// </summary>
        private Boolean m_SaveCoordinate = false;
        /// <summary>
        /// Read casts the stored integer straight to this type, so the member order fixes the
        /// stored numbers: 0 is Head, 1 is Tail and 2 is None. Inserting or reordering members
        /// changes what existing settings mean. A stored number outside 0 to 2 is kept as an
        /// unnamed enum value.
        /// </summary>
        public enum Position {
            Head,
            Tail,
            None
        }
        /// <summary>
        /// Has no initializer, so it starts as Head, the member numbered 0, which is also the value
        /// Read uses when nothing is stored.
        /// </summary>
        private Position m_AddPosition;
        /// <summary>
        /// These are the label defaults. Read falls back to the same four strings, and to
        /// extraFormControlDefault for the fifth.
        /// </summary>
        private String m_StringControled = "GEN";
        private String m_StringQualityInspection = "HIN";
        private String m_StringBySupervisor = "KAN";
        private String m_StringByInspector = "KEN";
        /// <summary>
        /// Takes its value from the static extraFormControlDefault declared at the bottom. Static
        /// fields are set before any instance exists, so this starts as ETC even though that
        /// declaration comes later in the file.
        /// </summary>
        private String m_StringExtraFormControl = extraFormControlDefault;

        /// <summary>
        /// Every property below only stores or returns its field, with no range or null check. A Lo
        /// larger than its Hi, or a null string, is kept as given.
        /// </summary>
        public Distance DiffHeightLo {
            set { m_DiffHeightLo = value; }
            get { return m_DiffHeightLo; }
        }
        public Distance DiffHeightHi {
            set { m_DiffHeightHi = value; }
            get { return m_DiffHeightHi; }
        }
        public Distance DiffWidthLo {
            set { m_DiffWidthLo = value; }
            get { return m_DiffWidthLo; }
        }
        public Distance DiffWidthHi {
            set { m_DiffWidthHi = value; }
            get { return m_DiffWidthHi; }
        }
        public Distance DiffThicknessLo {
            set { m_DiffThicknessLo = value; }
            get { return m_DiffThicknessLo; }
        }
        public Distance DiffThicknessHi {
            set { m_DiffThicknessHi = value; }
            get { return m_DiffThicknessHi; }
        }
        public Distance DiffThicknessHD {
            set { m_DiffThicknessHD = value; }
            get { return m_DiffThicknessHD; }
        }
        public Distance DiffDepthLo {
            set { m_DiffDepthLo = value; }
            get { return m_DiffDepthLo; }
        }
        public Distance DiffDepthHi {
            set { m_DiffDepthHi = value; }
            get { return m_DiffDepthHi; }
        }
        public Distance DiffXSection {
            set { m_DiffXSection = value; }
            get { return m_DiffXSection; }
        }
        public Distance DiffCLLength {
            set { m_DiffCLLength = value; }
            get { return m_DiffCLLength; }
        }
        public Distance SlopeLengthThreshold {
            set { m_SlopeLengthThreshold = value; }
            get { return m_SlopeLengthThreshold; }
        }
        public Distance DiffLengthLessCut {
            set { m_DiffLengthLessCut = value; }
            get { return m_DiffLengthLessCut; }
        }
        public Distance DiffLengthLessFill {
            set { m_DiffLengthLessFill = value; }
            get { return m_DiffLengthLessFill; }
        }
        public Distance DiffLengthOverCut {
            set { m_DiffLengthOverCut = value; }
            get { return m_DiffLengthOverCut; }
        }
        public Distance DiffLengthOverFill {
            set { m_DiffLengthOverFill = value; }
            get { return m_DiffLengthOverFill; }
        }
        public Boolean SaveCoordinate {
            set { m_SaveCoordinate = value; }
            get { return m_SaveCoordinate; }
        }
        public Position AddPosition {
            set { m_AddPosition = value; }
            get { return m_AddPosition; }
        }
        public String StringControled {
            set { m_StringControled = value; }
            get { return m_StringControled; }
        }
        public String StringQualityInspection {
            set { m_StringQualityInspection = value; }
            get { return m_StringQualityInspection; }
        }
        public String StringBySupervisor {
            set { m_StringBySupervisor = value; }
            get { return m_StringBySupervisor; }
        }
        public String StringByInspector {
            set { m_StringByInspector = value; }
            get { return m_StringByInspector; }
        }
        public String StringExtraFormControl {
            set { m_StringExtraFormControl = value; }
            get { return m_StringExtraFormControl; }
        }

        /// <summary>
        /// Loads the settings in the same grouping as the fields: the sixteen distances, then the
        /// flag and the position, then the five strings. Each call passes a fallback equal to the
        /// field's initial value. A missing entry therefore resets that setting to its default
        /// rather than keeping what the object held before.
        /// </summary>
        public void Read() {

            // Negative fallbacks are wrapped in parentheses. Without them, (Distance)-0.05 would
            // parse as a subtraction from Distance instead of a cast of a negative number.
            DiffHeightLo = RegistryDistance.GetValue(
                keyName, RegDiffHeightLo, (Distance)(-0.05));
            DiffHeightHi = RegistryDistance.GetValue(
                keyName, RegDiffHeightHi, (Distance)0.05);
            DiffWidthLo = RegistryDistance.GetValue(
                keyName, RegDiffWidthLo, (Distance)(-0.1));
            DiffWidthHi = RegistryDistance.GetValue(
                keyName, RegDiffWidthHi, (Distance)0.1);
            DiffThicknessLo = RegistryDistance.GetValue(
                keyName, RegDiffThicknessLo, (Distance)(-0.045));
            DiffThicknessHi = RegistryDistance.GetValue(
                keyName, RegDiffThicknessHi, (Distance)0.1);
            DiffThicknessHD = RegistryDistance.GetValue(
                keyName, RegDiffThicknessHD, (Distance)0.05);
            DiffDepthLo = RegistryDistance.GetValue(
                keyName, RegDiffDepthLo, (Distance)0);
            DiffDepthHi = RegistryDistance.GetValue(
                keyName, RegDiffDepthHi, (Distance)0.05);
            DiffXSection = RegistryDistance.GetValue(
                keyName, RegDiffXSection, (Distance)0.1);
            DiffCLLength = RegistryDistance.GetValue(
                keyName, RegDiffCLLength, (Distance)0.1);
            SlopeLengthThreshold = RegistryDistance.GetValue(
                keyName, RegSlopeLengthThreshold, (Distance)5);
            DiffLengthLessCut = RegistryDistance.GetValue(
                keyName, RegDiffLengthLessCut, (Distance)(-0.2));
            DiffLengthLessFill = RegistryDistance.GetValue(
                keyName, RegDiffLengthLessFill, (Distance)(-0.1));
            DiffLengthOverCut = RegistryDistance.GetValue(
                keyName, RegDiffLengthOverCut, (Distance)(-4));
            DiffLengthOverFill = RegistryDistance.GetValue(
                keyName, RegDiffLengthOverFill, (Distance)(-2));

            // The flag is stored as an integer with 0 as the fallback. The same local i is reused
            // for the position below.
            Int32 i = (Int32)RegistryMgr.GetValue(
                keyName, RegSaveCoordinate, 0);
            SaveCoordinate = Tool.IntToBool(i);
            i = (Int32)RegistryMgr.GetValue(
                keyName, RegAddPosition, 0);
            // Cast with no range check, so a stored 1 gives Tail and a 2 gives None.
            AddPosition = (Position)i;

            // Each string is read with its matching default, so an absent entry gives, for
            // example, GEN for StringControled.
            StringControled = (String)RegistryMgr.GetValue(
                keyName, RegStrControled, "GEN");
            StringQualityInspection = (String)RegistryMgr.GetValue(
                keyName, RegStrQualityInspection, "HIN");
            StringBySupervisor = (String)RegistryMgr.GetValue(
                keyName, RegStrBySupervisor, "KAN");
            StringByInspector = (String)RegistryMgr.GetValue(
                keyName, RegStrByInspector, "KEN");
            StringExtraFormControl = (String)RegistryMgr.GetValue(
                keyName, RegStrExtraFormControl, extraFormControlDefault);
        }

        /// <summary>
        /// Saves every setting under the names Read uses, so a Write followed by a Read returns the
        /// same values. Bools are written as integers through Tool.BoolToInt, and the position as
        /// its enum number.
        /// </summary>
        public void Write() {

            RegistryDistance.SetValue(
                keyName, RegDiffHeightLo, DiffHeightLo);
            RegistryDistance.SetValue(
                keyName, RegDiffHeightHi, DiffHeightHi);
            RegistryDistance.SetValue(
                keyName, RegDiffWidthLo, DiffWidthLo);
            RegistryDistance.SetValue(
                keyName, RegDiffWidthHi, DiffWidthHi);
            RegistryDistance.SetValue(
                keyName, RegDiffThicknessLo, DiffThicknessLo);
            RegistryDistance.SetValue(
                keyName, RegDiffThicknessHi, DiffThicknessHi);
            RegistryDistance.SetValue(
                keyName, RegDiffThicknessHD, DiffThicknessHD);
            RegistryDistance.SetValue(
                keyName, RegDiffDepthLo, DiffDepthLo);
            RegistryDistance.SetValue(
                keyName, RegDiffDepthHi, DiffDepthHi);
            RegistryDistance.SetValue(
                keyName, RegDiffXSection, DiffXSection);
            RegistryDistance.SetValue(
                keyName, RegDiffCLLength, DiffCLLength);
            RegistryDistance.SetValue(
                keyName, RegSlopeLengthThreshold, SlopeLengthThreshold);
            RegistryDistance.SetValue(
                keyName, RegDiffLengthLessCut, DiffLengthLessCut);
            RegistryDistance.SetValue(
                keyName, RegDiffLengthLessFill, DiffLengthLessFill);
            RegistryDistance.SetValue(
                keyName, RegDiffLengthOverCut, DiffLengthOverCut);
            RegistryDistance.SetValue(
                keyName, RegDiffLengthOverFill, DiffLengthOverFill);

            // Written as an integer so that Read can turn it back with Tool.IntToBool.
            RegistryMgr.SetValue(
                keyName, RegSaveCoordinate, Tool.BoolToInt(SaveCoordinate));
            // This enum number is what Read casts back; for example, Tail is written as 1.
            RegistryMgr.SetValue(
                keyName, RegAddPosition, (Int32)AddPosition);

            RegistryMgr.SetValue(
                keyName, RegStrControled, StringControled);
            RegistryMgr.SetValue(
                keyName, RegStrQualityInspection, StringQualityInspection);
            RegistryMgr.SetValue(
                keyName, RegStrBySupervisor, StringBySupervisor);
            RegistryMgr.SetValue(
                keyName, RegStrByInspector, StringByInspector);
            RegistryMgr.SetValue(
                keyName, RegStrExtraFormControl, StringExtraFormControl);
        }

        /// <summary>
        /// Shared default for the fifth label. It both starts m_StringExtraFormControl and serves
        /// as Read's fallback, so changing it here changes both.
        /// </summary>
        private static string extraFormControlDefault = "ETC";
    }
}
