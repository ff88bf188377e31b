/*
 * Holds the data import/export and recording settings and copies them to and from the registry key
 * Settings\IO. Read loads each value with a fallback, and Write stores each one back under the
 * same name. Enums are saved as their integer numbers, so a Write followed by a Read restores the
 * same choices.
 */
using System;

using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App {
    public class InportExportPrmIO {

        #region 列挙型

        // Import時のFileの中身。
        public enum InportDataType {
            /// <summary>
            /// Read casts the stored integer to this type, and Write stores the member's number.
            /// The order here therefore fixes the stored values: APA_Coord is 0 and SIMA_Coord_No
            /// is 4, so new members belong at the end.
            /// </summary>
            APA_Coord,
            SIMA_Coord_Name,
            CSV_Coord,
            SIMA_Road,
            SIMA_Coord_No
        }

        // Export時のFileの中身
        public enum ExportDataType {
            /// <summary>
            /// The same numbering rule applies here; FormControl_Temp, the eighth member, is stored
            /// as 7.
            /// </summary>
            APA_Coord,
            SIMA_Coord,
            CSV_Coord,
            SIMA_Road,
            SIMA_XSectionSurvey,
            SIMA_XSectionLH,
            FormControl_Result,
            FormControl_Temp
        }

        public enum RecordDataType {
            /// <summary>
            /// RecordData and RecordExport are stored by number too, and both fall back to 0, so
            /// RAW_XYZ and Equipment are their defaults.
            /// </summary>
            RAW_XYZ,
            RAW,
            XYZ
        }

        public enum RecordExportType {
            Equipment,
            SerialPort
        }
        #endregion
        private const string m_Key = "Settings\\IO";
        private const string m_RegDspCode = "DspCode";
        private const string m_RegIOOrder = "IOOrder";
        private const string m_RegInport = "InportFormat";
        private const string m_RegExport = "ExportFormat";
        private const string m_RegRecordGuide = "RecordGuide";
        private const string m_RegRecordExport = "RecordExport";
        private const string m_RegRecordData = "RecordData";
        private const string m_RegMsrExport = "MsrExport";

        /// <summary>
        /// Starts true, and Read's fallback for it is 1, where the other three flags fall back to
        /// 0.
        /// </summary>
        private Boolean m_DspCode = true;
        /// <summary>
        /// Default field order for import and export, kept as one comma-separated string; Read
        /// falls back to this same text.
        /// </summary>
        private String m_IOOrder = "Pt,N,E,Z,Cd";
        /// <summary>
        /// These enum fields have no initializer, so each starts at its first member, the same
        /// member Read picks when nothing is stored.
        /// </summary>
        private InportDataType m_InportFormat;
        private ExportDataType m_ExportFormat;
        private Boolean m_RecordGuide = false;
        private RecordExportType m_RecordExport;
        private RecordDataType m_RecordData;
        private Boolean m_MsrExport = false;

        public Boolean DspCode {
            set { m_DspCode = value; }
            get { return m_DspCode; }
        }
        public String IOOrder {
            set { m_IOOrder = value; }
            get { return m_IOOrder; }
        }
        public InportDataType InportFormat {
            set { m_InportFormat = value; }
            get { return m_InportFormat; }
        }
        public ExportDataType ExportFormat {
            set { m_ExportFormat = value; }
            get { return m_ExportFormat; }
        }
        public Boolean RecordGuide {
            set { m_RecordGuide = value; }
            get { return m_RecordGuide; }
        }
        public RecordExportType RecordExport {
            set { m_RecordExport = value; }
            get { return m_RecordExport; }
        }
        public RecordDataType RecordData {
            set { m_RecordData = value; }
            get { return m_RecordData; }
        }
        public Boolean MsrExport {
            set { m_MsrExport = value; }
            get { return m_MsrExport; }
        }

        #region 管理用ファンクション
        /// <summary>
        /// The enum values are cast straight from the stored value with no range check, so a stored
        /// number with no matching member is kept as an unnamed enum value.
        /// </summary>
        public void Read() {	// パラメータ読み込み

            Int32 i = (Int32)RegistryMgr.GetValue(
            m_Key, m_RegDspCode, 1);
            DspCode = Tool.IntToBool(i);
            IOOrder = (String)RegistryMgr.GetValue(m_Key, m_RegIOOrder, "Pt,N,E,Z,Cd");
            InportFormat = (InportDataType)RegistryMgr.GetValue(
                m_Key, m_RegInport, 0);
            ExportFormat = (ExportDataType)RegistryMgr.GetValue(
                m_Key, m_RegExport, 0);

            i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegRecordGuide, 0);
            RecordGuide = Tool.IntToBool(i);

            RecordExport = (RecordExportType)RegistryMgr.GetValue(
                m_Key, m_RegRecordExport, 0);
            RecordData = (RecordDataType)RegistryMgr.GetValue(
                m_Key, m_RegRecordData, 0);

            // Does in one expression what DspCode and RecordGuide do through the local i.
            MsrExport = Tool.IntToBool((Int32)RegistryMgr.GetValue(
                m_Key, m_RegMsrExport, 0));
        }

        /// <summary>
        /// Writes each value under the name Read uses. The three flags go through Tool.BoolToInt,
        /// and the four enums are written as Int32.
        /// </summary>
        public void Write() {	// パラメータ書き出し
            Int32 i = 0;

            i = Tool.BoolToInt(DspCode);
            RegistryMgr.SetValue(
                m_Key, m_RegDspCode,
                i
                );

            RegistryMgr.SetValue(
                m_Key, m_RegIOOrder,
                IOOrder);

            RegistryMgr.SetValue(
                m_Key, m_RegInport,
                (Int32)InportFormat
                );

            RegistryMgr.SetValue(
                m_Key, m_RegExport,
                (Int32)ExportFormat
                );

            i = Tool.BoolToInt(RecordGuide);
            RegistryMgr.SetValue(
                m_Key, m_RegRecordGuide,
                i);
            RegistryMgr.SetValue(
                m_Key, m_RegRecordExport,
                (Int32)RecordExport);
            RegistryMgr.SetValue(
                m_Key, m_RegRecordData,
                (Int32)RecordData);

            RegistryMgr.SetValue(
                m_Key, m_RegMsrExport,
                Tool.BoolToInt(MsrExport));
        }
        #endregion
    }
}
