/*
 * Three settings classes each keep measurement or station-setup options in fields and copy them to
 * and from their own registry key under Settings. In every class, Read falls back to the same
 * values the field initializers use. Distances and angles pass through RegistryDistance and
 * RegistryAngle, and the other values pass through RegistryMgr as ints or strings. A small static
 * helper converts flags to and from the 0/1 integers that are stored.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App 
{
    /// <summary>
    /// Slope-measurement options: the way of measuring, a save-coordinate flag, a position choice
    /// and an added string, all under Settings\SurveySlope.
    /// </summary>
    public class SlopeMeasurePrmIO
    {
        public enum MeasureWay
        {
            Single,
            Continue,
        }

        public enum Position
        {
            None,
            Head,
        }

        const string keyName = @"Settings\SurveySlope";
        const string RegWay = "Way";
        const string RegSaveCoordinate = "SaveCoordinate";
        const string RegAddPosition = "AddPosition";
        const string RegAddString = "AddString";
        /// <summary>
        /// Shared by the field initializer and Read's fallback, so both give the same string when
        /// nothing is stored.
        /// </summary>
        static string AddStringDefault = "NMD";

        MeasureWay m_MeasureWay = MeasureWay.Single;
        bool m_SaveCoordinate = true;
        Position m_AddPosition = Position.Head;
        string m_AddString = AddStringDefault;

        public MeasureWay MsrWay
        {
            get { return m_MeasureWay; }
            set { m_MeasureWay = value; }
        }

        public bool SaveCoordinate
        {
            get { return m_SaveCoordinate; }
            set { m_SaveCoordinate = value; }
        }

        public Position AddPosition
        {
            get { return m_AddPosition; }
            set { m_AddPosition = value; }
        }

        public string AddString
        {
            get { return m_AddString; }
            set { m_AddString = value; }
        }

        public void Read()
        {
            int data;
            data = (int)RegistryMgr.GetValue(keyName, RegWay, (int)MeasureWay.Single);
            MsrWay = (MeasureWay)data;

            // The fallback 1 makes SaveCoordinate true when nothing is stored, which matches the
            // field initializer.
            data = (int)RegistryMgr.GetValue(keyName, RegSaveCoordinate, 1);
            SaveCoordinate = Tool.IntToBool(data);

            // Falls back to Head, the same as the field, even though None is the enum's zero
            // value.
            data = (int)RegistryMgr.GetValue(keyName, RegAddPosition, (int)Position.Head);
            AddPosition = (Position)data;

            AddString = (string)RegistryMgr.GetValue(keyName, RegAddString, AddStringDefault);
        }

        public void Write()
        {
            RegistryMgr.SetValue(keyName, RegWay, (int)MsrWay);
            RegistryMgr.SetValue(keyName, RegSaveCoordinate, Tool.BoolToInt(SaveCoordinate));
            RegistryMgr.SetValue(keyName, RegAddPosition, (int)AddPosition);
            RegistryMgr.SetValue(keyName, RegAddString, AddString);
        }
    }

    /// <summary>
    /// The same pattern as the slope options, limited to the way of measuring and the added string,
    /// under its own key.
    /// </summary>
    public class XSecCoordMeasurePrmIO
    {
        public enum MeasureWay
        {
            Single,
            Continue,
        }

        const string keyName = @"Settings\SurveyXSecCoord";
        const string RegWay = "Way";
        const string RegAddString = "AddString";
        /// <summary>
        /// Used both by the field initializer and as Read's fallback.
        /// </summary>
        static string addStringDefault = "OHK";

        MeasureWay m_MeasureWay = MeasureWay.Single;
        string m_AddString = addStringDefault;

        public MeasureWay MsrWay
        {
            get { return m_MeasureWay; }
            set { m_MeasureWay = value; }
        }

        public string AddString
        {
            get { return m_AddString; }
            set { m_AddString = value; }
        }

        public void Read()
        {
            int data;
            data = (int)RegistryMgr.GetValue(keyName, RegWay, (int)MeasureWay.Single);
            MsrWay = (MeasureWay)data;

            AddString = (string)RegistryMgr.GetValue(keyName, RegAddString, addStringDefault);
        }

        public void Write()
        {
            RegistryMgr.SetValue(keyName, RegWay, (int)MsrWay);
            RegistryMgr.SetValue(keyName, RegAddString, AddString);
        }
    }

    //TS設置の読み書きを行うクラス
    public class StationSetupPrmIO
    {
        const string keyName = @"Settings\StationSetup";
        const string RegDiffXY = "DiffXY";
        const string RegDiffZ = "DiffZ";
        const string RegDiffHD = "DiffHD";
        const string RegDiffVD = "DiffVD";
        const string RegSaveInst = "SaveInst";
        const string RegHAMin = "HAMin";
        const string RegHAMax = "HAMax";
        const string RegResectionDBDefaultPoint = "ResectionDBDefaultPoint";
        const string RegStationType = "StationType";

        /// <summary>
        /// Assigned from a double, so Distance converts implicitly from double; Read uses the same
        /// 0.01 as its fallback for each of the four distances.
        /// </summary>
        Distance m_DiffXY = 0.01d;	// X/Y座標の近接差
        Distance m_DiffZ = 0.01d;	// Z座標の近接差
        Distance m_DiffHD = 0.01d;	// 斜距離の近接差
        Distance m_DiffVD = 0.01d;	// 高低差の近接差
        bool m_SaveInstCoord = true;	// 観測位置座標保存フラグ
        /// <summary>
        /// Both limits are built with Angle.DegreeToRadian from 30 and 150, and Read repeats the
        /// same calls as its fallbacks.
        /// </summary>
        Angle m_HAMin = Angle.DegreeToRadian(30d);	// 交会観測の水平角Min
        Angle m_HAMax = Angle.DegreeToRadian(150d);	// 交会観測の水平角Max
        bool m_ResectionBSDefaultPoint = false; //Resection(擬似)でのBS点DefaultPoint登録フラグ

        //X/Y座標の近接差の取得と設定
        public Distance DiffXY
        {
            get { return m_DiffXY; }
            set { m_DiffXY = value; }
        }

        //Z座標の近接差の取得と設定
        public Distance DiffZ
        {
            get { return m_DiffZ; }
            set { m_DiffZ = value; }
        }

        //斜距離の近接差の取得と設定
        public Distance DiffHD
        {
            get { return m_DiffHD; }
            set { m_DiffHD = value; }
        }

        //高低差の近接差の取得と設定
        public Distance DiffVD
        {
            get { return m_DiffVD; }
            set { m_DiffVD = value; }
        }

        //観測位置座標保存フラグの取得と設定
        public bool SaveInstCoord
        {
            get { return m_SaveInstCoord; }
            set { m_SaveInstCoord = value; }
        }

        //交会観測のHAMinの取得と設定
        public Angle HAMin
        {
            get { return m_HAMin; }
            set { m_HAMin = value; }
        }

        //交会観測のHAMaxの取得と設定
        public Angle HAMax
        {
            get { return m_HAMax; }
            set { m_HAMax = value; }
        }

        //Resection(擬似)時のBS点DefaultPoint登録フラグの取得と設定
        public bool ResectionBSDefaultPoint
        {
            get { return m_ResectionBSDefaultPoint; }
            set { m_ResectionBSDefaultPoint = value; }
        }

        /// <summary>
        /// Stored as 0/1 under the StationType value, and it is false for a new instance and for an
        /// empty key.
        /// </summary>
        public bool StationSetupType
        {
            get;
            set;
        }

        //設置条件の読み出しメソッド
        public void Read()
        {
            // Distance values go through RegistryDistance rather than RegistryMgr, and each read
            // is paired with RegistryDistance.SetValue in Write.
            DiffXY = RegistryDistance.GetValue(keyName, RegDiffXY, 0.01d);
            DiffZ = RegistryDistance.GetValue(keyName, RegDiffZ, 0.01d);
            DiffHD = RegistryDistance.GetValue(keyName, RegDiffHD, 0.01d);
            DiffVD = RegistryDistance.GetValue(keyName, RegDiffVD, 0.01d);
            // The fallback 1 makes SaveInstCoord true when nothing is stored, matching the field.
            int data = (int)RegistryMgr.GetValue(keyName, RegSaveInst, 1);
            SaveInstCoord = Tool.IntToBool(data);
            HAMin = RegistryAngle.GetValue(keyName, RegHAMin, Angle.DegreeToRadian(30d));
            HAMax = RegistryAngle.GetValue(keyName, RegHAMax, Angle.DegreeToRadian(150d));
            // Stored under the ResectionDBDefaultPoint value name; the fallback 0 reads as false.
            data = (int)RegistryMgr.GetValue(keyName, RegResectionDBDefaultPoint, 0);
            ResectionBSDefaultPoint = Tool.IntToBool(data);
            data = (int)RegistryMgr.GetValue(keyName, RegStationType, 0);
            StationSetupType = Tool.IntToBool(data);
        }

        //設置条件の書き込みメソッド
        public void Write()
        {
            // All nine settings are written each time, using the same value names that Read uses.
            RegistryDistance.SetValue(keyName, RegDiffXY, DiffXY);
            RegistryDistance.SetValue(keyName, RegDiffZ, DiffZ);
            RegistryDistance.SetValue(keyName, RegDiffHD, DiffHD);
            RegistryDistance.SetValue(keyName, RegDiffVD, DiffVD);
            RegistryMgr.SetValue(keyName, RegSaveInst, Tool.BoolToInt(SaveInstCoord));
            RegistryAngle.SetValue(keyName, RegHAMin, HAMin);
            RegistryAngle.SetValue(keyName, RegHAMax, HAMax);
            RegistryMgr.SetValue(keyName, RegResectionDBDefaultPoint, Tool.BoolToInt(ResectionBSDefaultPoint));
            RegistryMgr.SetValue(keyName, RegStationType, Tool.BoolToInt(StationSetupType));
        }
    }

    /// <summary>
    /// Converts flags to and from the integers stored in the registry by the settings classes in
    /// this namespace.
    /// </summary>
    static class Tool
    {
        /// <summary>
        /// Only 0 maps to false; any other value, for example -1 or 2, maps to true.
        /// </summary>
        internal static bool IntToBool(int input)
        {
            bool result;
            if (input == 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Produces only 0 or 1, so a stored 2 that is read and then written back becomes 1.
        /// </summary>
        internal static int BoolToInt(bool input)
        {
            int result;
            if (input == false)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
    }
}
