/*
 * Builds a description of the device the program runs on: executable path, file version, serial
 * number, model number, series type, series name, program group and program name.
 * GetCurrentInformation starts from the running process's own executable, and
 * GetInstalledInformation starts from the first of three fixed install paths that exists. Both
 * hand that path to GetInformationMain, which fills the properties in a fixed order. The model
 * number picks a series type, with some model numbers also checking the serial number, a registry
 * description or the executable's file name. Convert then maps the series type to the display
 * strings and group.
 */
using Microsoft.Win32;
using ObveDex.Mobile.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 端末の情報を保持します。
    /// </summary>
    public class DeviceInfo
    {
        #region Property

        /// <summary>
        /// シリアル番号を取得します。
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// バージョンを取得します。
        /// </summary>
        public Version Version { get; private set; }

        #endregion Property


        #region Field

        // LANDRiVのインストールパス
        private readonly string _FullPathLANDRiV = @"\Program Files\LANDRiV\LANDRiV.exe";
        // LanDecoのインストールパス
        private readonly string _FullPathLanDeco = @"\Program Files\LanDeco\LanDeco.exe";
        // SurveyBasicのインストールパス
        private readonly string _FullPathSurveyBasic = @"\Program Files\Survey Basic\Survey Basic.exe";

        #endregion Field


        #region Enum

        /// <summary>
        /// プログラムのグループです。
        /// </summary>
        public enum Group
        {
            /// <summary>
            /// Unknown is the constructor's starting value for ProgramGroup and what Convert leaves
            /// when no case matches the series type.
            /// </summary>
            Unknown = -1,
            Const = 0,
            Survey = 1,
            SITECH = 2,
            Kentem = 3,
            International = 4,
        }

        /// <summary>
        /// シリーズのタイプです。
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Unknown is only set by the constructor; GetSeriesType and its helpers return None,
            /// never Unknown, for a model or serial they don't recognise.
            /// </summary>
            Unknown = -1,
            None = 0,
            Nivo = 1,
            M3 = 2,
            SurveyBasic_Nivo = 3,
            Nivo_Z = 4,
            SurveyBasic_XF = 5,
            C5 = 6,
            TRINITY = 7,
            Nivo_i = 8,
            Focus35 = 9,
            TSC3 = 10,
            TSC2 = 11,
            S3_C = 12,
            S3_S = 13,
            Nomad_C = 14,
            Nomad_K = 15,
            T41_C = 16,
            T41_K = 17,
            TCU = 18,
            Focus35_C7 = 19,
        }

        #endregion Enum


        #region Public

        /// <summary>
        /// <see cref="DeviceInfo"/> クラスのコンストラクタです。
        /// </summary>
        public DeviceInfo()
        {
            // Sets the "not yet read" state; GetCurrentInformation or GetInstalledInformation must
            // be called to fill these properties. Until then Version stays null and SeriesType
            // stays Unknown.
            ModelNumber = 0;
            ModuleFileName = string.Empty;
            ProgramGroup = Group.Unknown;
            ProgramName = string.Empty;
            SerialNumber = string.Empty;
            SeriesName = string.Empty;
            SeriesType = Type.Unknown;
            Version = null;
        }

        /// <summary>
        /// 機種番号を取得します。
        /// [敬称略] ※下記以外は、本製品では使用しません。
        /// 鬼軍曹：06
        /// Nomad：08
        /// MiniT：09 ※Nivo, M3
        /// Focus 35：10
        /// TSC3：11
        /// S3：12
        /// TCU：13
        /// T41：14
        /// xxx：25 ※TRINITY
        /// xxx：26 ※Focus 35(VERTEX C7)
        /// </summary>
        public uint ModelNumber { get; private set; }

        /// <summary>
        /// ファイル名を取得します。(フルパス指定)
        /// </summary>
        public string ModuleFileName { get; private set; }

        /// <summary>
        /// プログラムのグループを取得します。
        /// </summary>
        public Group ProgramGroup { get; private set; }

        /// <summary>
        /// プログラム名を取得します。
        /// </summary>
        public string ProgramName { get; private set; }

        /// <summary>
        /// シリーズ名を取得します。
        /// </summary>
        public string SeriesName { get; private set; }

        /// <summary>
        /// シリーズのタイプを取得します。
        /// </summary>
        public Type SeriesType { get; private set; }

        /// <summary>
        /// シリアル番号を取得します。
        /// </summary>
        public static string GetSerialNumber()
        {
            // GetSerialNumberPC returns a fixed string, so every call returns the same serial
            // number regardless of the device.
            return GetSerialNumberPC();
        }

        /// <summary>
        /// 現在、起動している端末の情報を取得します。
        /// </summary>
        public void GetCurrentInformation()
        {
            // Uses the full path of the running process's executable as the module file name, so
            // the Nomad and T41 branches match on the name of this program's own executable.
            GetInformationMain(GetModuleFileName());
        }

        #endregion Public


        #region Private

        /// <summary>
        /// 情報を取得します。
        /// </summary>
        private void GetInformationMain(string moduleFileName)
        {
            // ModuleFileName is set first because the file version read and the Nomad and T41
            // series checks below all use it.
            ModuleFileName = moduleFileName;

            // GetFileInfo returns null for a missing file, so an empty module name leaves Version
            // null.
            Version = GetFileInfo(ModuleFileName);
            SerialNumber = GetSerialNumber();
            // AWCLIB_GetModelNumber returns 0, so GetSeriesType takes its case 0 and yields None,
            // which Convert maps to "PC", Group.Const and "LANDRiV" whenever a module file name is
            // present.
            ModelNumber = AWCLIB_GetModelNumber();

            // ※DeviceInfo_GetSeriesType関数では、機種番号、シリアル番号、ファイル名、レジストリ情報を使用して判定
            var reg_Desc = (string)GetValue("Ident", "Desc", string.Empty);
            // Both values come from HKLM\Ident. A missing key or value becomes string.Empty, so
            // the Contains checks in the series helpers always receive a string.
            var reg_Name = (string)GetValue("Ident", "Name", string.Empty);
            SeriesType = GetSeriesType(ModelNumber, SerialNumber, ModuleFileName, reg_Desc, reg_Name);

            // With an empty module path the series name, group and program name keep their
            // previous values, which are the constructor's empty strings and Unknown on a first
            // call. Version, SerialNumber, ModelNumber and SeriesType are still overwritten above.
            if (!string.IsNullOrEmpty(moduleFileName))
            {
                Convert(SeriesType, out string seriesName, out Group programGroup, out string programName);

                SeriesName = seriesName;

                ProgramGroup = programGroup;
                ProgramName = programName;
            }
        }

        /// <summary>
        /// モジュールファイル名を取得します。
        /// </summary>
        private static string GetModuleFileName()
        {
            // A null module handle makes the Win32 call return the path of the current process's
            // executable. Paths longer than the 1024-character buffer come back truncated.
            var sb = new StringBuilder(1024);
            _ = Win32API.GetModuleFileName(IntPtr.Zero, sb, 1024);
            return sb.ToString();
        }

        /// <summary>
        /// 指定したパスの情報を取得します。
        /// </summary>
        private static Version GetFileInfo(string path)
        {
            // Checking existence first lets a missing or empty path return null without calling
            // the version API.
            if (!File.Exists(path))
            {
                return null;
            }

            // ptr starts at zero so the finally block frees only memory that was actually
            // allocated.
            var ptr = IntPtr.Zero;

            try
            {
                var unuse = IntPtr.Zero;
                // The handle that comes back through unuse is passed straight on to
                // GetFileVersionInfo, and the buffer size comes from this call.
                var size = Win32API.GetFileVersionInfoSize(path, out unuse);
                ptr = Marshal.AllocHGlobal(size);

                // The early return still runs the finally block, so the buffer is freed on this
                // path too.
                if (!Win32API.GetFileVersionInfo(path, unuse, size, ptr))
                {
                    return null;
                }

                // The root path "\" queries the VS_FIXEDFILEINFO block inside the version
                // resource, and pData points into the allocated buffer. The buffer must therefore
                // stay allocated until PtrToStructure has copied the structure out.
                Win32API.VerQueryValue(ptr, @"\", out var pData, out _);

                var item = (Win32API.VS_FIXEDFILEINFO)Marshal.PtrToStructure(
                    pData, typeof(Win32API.VS_FIXEDFILEINFO)
                    );

                // Each 32-bit word holds two 16-bit parts. For example, dwFileVersionMS 0x00030001
                // and dwFileVersionLS 0x00020004 give 3.1.2.4.
                return new Version(
                    (int)item.dwFileVersionMS >> 16,
                    (int)item.dwFileVersionMS & 0xFFFF,
                    (int)item.dwFileVersionLS >> 16,
                    (int)item.dwFileVersionLS & 0xFFFF);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        /// <summary>
        /// レジストリ情報を取得します。
        /// </summary>
        /// <param name="key">取得先KEY</param>
        /// <param name="ent">取得する情報の名称</param>
        /// <param name="defaultData">情報がなかった場合に返す値</param>
        private static object GetValue(string key, string ent, object defaultData)
        {
            // Opens the subkey read-only under HKEY_LOCAL_MACHINE. A missing subkey gives null,
            // and the default is then returned.
            var regkey = Registry.LocalMachine.OpenSubKey(key, false);
            object o = null;

            if (regkey != null)
            {
                o = regkey.GetValue(ent);
                // The key is closed right after the single read so the handle is not held.
                regkey.Close();
            }

            // A null default means the caller gets null back when the value is missing.
            if (o == null && defaultData != null)
            {
                o = defaultData;
            }
            return o;
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// </summary>
        private static Type GetSeriesType(uint modelNumber, string serialNumber, string moduleFileName, string reg_Desc, string reg_Name)
        {
            // Model number 0 and any number not listed both yield None. Models 8, 9, 12, 14 and 25
            // need extra checks, and the remaining listed numbers map directly to one type.
            switch (modelNumber)
            {
                case 0: // 無し
                           return Type.None;
                case 6:   // SPS(光速くん)
                           return Type.TSC2;
                case 8:  // Nomad
                    return GetSeriesTypeNomad(moduleFileName);
                case 14: // T41
                    return GetSeriesTypeT41(moduleFileName);
                case 9:  // Nivo or M3
                    return GetSeriesTypeQM(serialNumber, reg_Desc);
                case 10: // Focus 35
                           return Type.Focus35;
                case 11: // TSC3
                    return Type.TSC3;
                case 12: // S3
                    return GetSeriesTypeS3();
                case 13: // TCU
                    return Type.TCU;
                case 25: // TRINITY or C5 or Nivo-Z
                    return GetSeriesTypeQGA(serialNumber, reg_Desc);
                case 26: // Focus 35(VERTEX C7)
                    return Type.Focus35_C7;
                default:
                    return Type.None;
            }
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// (機種番号 ＝ 09) → (Nivo or M3)
        /// </summary>
        private static Type GetSeriesTypeQM(string serialNumber, string reg_Desc)
        {
            // The serial number is tested before the registry description. A serial containing
            // "C5" returns here, either Nivo or None, without reaching the "E0" or
            // description-only checks below.
            if (serialNumber.Contains("C5"))
            {
                if (reg_Desc.Contains("Bellerio,Nivo"))
                {
                    return Type.Nivo;
                }

                return Type.None;
            }

            // For a serial containing "C8", only the M3 description gives M3; any other
            // description gives None.
            if (serialNumber.Contains("C8"))
            {
                if (reg_Desc.Contains("Brimeto,Brimeto M3"))
                {
                    return Type.M3;
                }

                return Type.None;
            }

            // A serial containing "E0" gives Nivo_i without looking at the registry description.
            if (serialNumber.Contains("E0"))
            {
                /* Nivo-i */
                return Type.Nivo_i;
            }

            // These description-only checks are reached only when the serial contains none of
            // "C5", "C8" or "E0".
            if (reg_Desc.Contains("Bellerio,Nivo"))
            {
                /* XF用SurveyBasic(Nivo用) */
                return Type.SurveyBasic_Nivo;
            }

            if (reg_Desc.Contains(@"Brimeto,Brimeto M3"))
            {
                /* XF用SurveyBasic(M3用) */
                return Type.SurveyBasic_Nivo;
            }

            return Type.None;
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// (機種番号 ＝ 25) → (TRINITY or C5 or Nivo-Z)
        /// </summary>
        private static Type GetSeriesTypeQGA(string serialNumber, string reg_Desc)
        {
            // "E77" is tested before "E7" because any serial containing "E77" also contains "E7".
            // For example, an "E77" serial with a "Nivo-Z" description fails this test and then
            // matches Nivo_Z below.
            if (serialNumber.Contains("E77") && reg_Desc.Contains("TRINITY"))
            {
                /* TRINITY */
                return Type.TRINITY;
            }

            // An "E7" serial whose description mentions neither Nivo-Z nor Brimeto C5 falls
            // through to None.
            if (serialNumber.Contains("E7"))
            {
                if (reg_Desc.Contains("Nivo-Z"))
                {
                    /* Nivo-Z */
                    return Type.Nivo_Z;
                }

                if (reg_Desc.Contains("Brimeto C5"))
                {
                    /* C5 */
                    return Type.C5;
                }
            }

            return Type.None;
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// (機種番号 ＝ 08) → (Nomad)
        /// </summary>
        private static Type GetSeriesTypeNomad(string moduleFileName)
        {
            // Strips the folder and extension, so "\Program Files\LanDeco\LanDeco.exe" gives
            // "LanDeco". The == comparison is case-sensitive, so "landriv" would give None.
            var filename = System.IO.Path.GetFileNameWithoutExtension(moduleFileName);

            if (filename == "LANDRiV")
            {
                return Type.Nomad_C;
            }
            else if (filename == "LanDeco")
            {
                return Type.Nomad_K;
            }

            return Type.None;
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// (機種番号 ＝ 14) → (T41)
        /// </summary>
        private static Type GetSeriesTypeT41(string moduleFileName)
        {
            // Uses the same file-name rule as the Nomad check but returns the T41 types.
            var filename = System.IO.Path.GetFileNameWithoutExtension(moduleFileName);

            if (filename == "LANDRiV")
            {
                return Type.T41_C;
            }
            else if (filename == "LanDeco")
            {
                return Type.T41_K;
            }

            return Type.None;
        }

        /// <summary>
        /// 指定した情報をもとに、シリーズのタイプを取得します。
        /// (機種番号 ＝ 12) → (S3)
        /// </summary>
        private static Type GetSeriesTypeS3()
        {
            // S3-Sの場合は、下記のSDカードのパスが存在する。
            // それ以外は、「\Program Files\LANDRiV for S3s」「\Program Files\SurveyBasic」という
            // ディレクトリも存在するので、使用できない。
            if (!File.Exists(@"\Disk\Program Files\efit\efit.exe"))
            {
                // A device without the efit executable on the \Disk card is treated as S3_C.
                return Type.S3_C;
            }

            return Type.S3_S;
        }

        /// <summary>
        /// シリーズのタイプを元に、シリーズ名、プログラムグループ、プログラム名を取得します。
        /// </summary>
        private static void Convert(Type seriesType, out string seriesName, out Group programGroup, out string programName)
        {
            // The outputs get defaults first so that a type with no case, such as Unknown, yields
            // empty names and Group.Unknown.
            seriesName = string.Empty;
            programGroup = Group.Unknown;
            programName = string.Empty;

            switch (seriesType)
            {
                case Type.None:
                    seriesName = "PC";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.Nivo:
                    seriesName = "Nivo";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.M3:
                    seriesName = "M3";
                    programGroup = Group.Survey;
                    programName = "LANDRiV";
                    break;
                case Type.SurveyBasic_Nivo:
                    seriesName = "Nivo";
                    programGroup = Group.International;
                    programName = "SurveyBasic";
                    break;
                case Type.Nivo_i:
                    seriesName = "Nivo-i";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.Nivo_Z:
                    seriesName = "Nivo-Z";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.C5:
                    seriesName = "C5";
                    programGroup = Group.Survey;
                    programName = "LANDRiV";
                    break;
                case Type.TRINITY:
                    seriesName = "TRINITY";
                    programGroup = Group.SITECH;
                    programName = "LANDRiV";
                    break;
                case Type.SurveyBasic_XF:
                    seriesName = "XF";
                    programGroup = Group.International;
                    programName = "SurveyBasic";
                    break;
                case Type.Focus35:
                // Both Focus 35 variants share one series name, group and program name.
                case Type.Focus35_C7:
                    seriesName = "Focus";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.Nomad_C:
                    seriesName = "Nomad";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.Nomad_K:
                    seriesName = "Nomad";
                    programGroup = Group.Kentem;
                    programName = "LanDeco for Nomad";
                    break;
                case Type.S3_C:
                    seriesName = "S3c";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.S3_S:
                    seriesName = "S3";
                    programGroup = Group.Survey;
                    programName = "LANDRiV for S3s";
                    break;
                case Type.T41_C:
                    seriesName = "T41";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.T41_K:
                    seriesName = "T41";
                    programGroup = Group.Kentem;
                    programName = "LanDeco";
                    break;
                case Type.TCU:
                    seriesName = "TCU";
                    programGroup = Group.Survey;
                    programName = "LANDRiV";
                    break;
                // TSC2 and TSC3 produce identical results, so callers cannot tell them apart from
                // these three values.
                case Type.TSC2:
                    seriesName = "SPS";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
                case Type.TSC3:
                    seriesName = "SPS";
                    programGroup = Group.Const;
                    programName = "LANDRiV";
                    break;
            }
        }

        /// <summary>
        /// インストール一覧から端末の情報を取得します。
        /// </summary>
        public bool GetInstalledInformation()
        {
            // Paths are tried in list order, so when LANDRiV and LanDeco are both installed,
            // LANDRiV is chosen.
            var moduleFileName = GetInstallFileName(new List<string> { _FullPathLANDRiV, _FullPathLanDeco, _FullPathSurveyBasic });

            // GetInformationMain runs even when nothing is found. In that case SerialNumber,
            // ModelNumber and SeriesType are still refreshed, Version becomes null, and the name
            // properties are left unchanged.
            GetInformationMain(moduleFileName);

            // Returns true only when one of the three install paths exists.
            return !string.IsNullOrEmpty(moduleFileName);
        }

        /// <summary>
        /// インストール先のファイル名(フルパス)を取得します。
        /// </summary>
        private static string GetInstallFileName(List<string> list)
        {
            // A null or empty list returns string.Empty rather than throwing.
            if (list != null && list.Count > 0)
            {
                foreach (var fullPath in list)
                {
                    if (File.Exists(fullPath))
                    {
                        return fullPath;
                    }
                }
            }
            return string.Empty;
        }

        private static uint AWCLIB_GetModelNumber() { return 0; }
        private static string GetSerialNumberPC() { return "CS1C505376"; }
        private static string GetSerialNumberCESimulator() { return "E050300"; }

        private static string GetFirstPhysicalAddress()
        {
            // Takes the first address in interface enumeration order. PhysicalAddress.ToString
            // writes the bytes as hex digits without separators, and the result is an empty string
            // when no interface is up.
            var physicalAddress = GetLocalPhysicalAddress();
            if (physicalAddress != null && physicalAddress.Count > 0)
            {
                return physicalAddress[0].ToString();
            }
            return string.Empty;
        }

        private static List<PhysicalAddress> GetLocalPhysicalAddress()
        {
            var list = new List<PhysicalAddress>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                var status = nic.OperationalStatus;

                // Only interfaces that are up are included, so a disconnected adapter's address
                // never appears in the list.
                if (status == OperationalStatus.Up)
                {
                    list.Add(nic.GetPhysicalAddress());
                }
            }
            return list;
        }

        #endregion Private
    }
}
