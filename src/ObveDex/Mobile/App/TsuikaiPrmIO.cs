/*
 * Loads and saves survey parameters for the traverse, border and radial survey types through
 * RegistryMgr, backed by a default table per level. ReadKubun and ReadLevel restore the current
 * survey type and the level chosen for each type. ReadParam then fills the instance's properties,
 * either from the default table or, for the User1 and User2 levels, from registry values under a
 * key built from survey type and level. WriteParam stores them back under the same key. Nullable
 * values are kept in the registry as integers, with zero standing for null. The file also holds
 * two plain data structs and a helper that logs the managed heap size to a text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using System.Text;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Carries the same per-level parameter set as a row of the private default table, with an int
    /// Class in place of a Level; the constructor copies each argument into its field.
    /// </summary>
    public struct KubunSet
    {
        public int Class;
        public int HTsuikaiNum;
        public int VTsuikaiNum;
        public int SdSetNum;
        public int SdDokuteiNum;
        /// <summary>
        /// As in the default table, null marks a value that a level does not have.
        /// </summary>
        public int? Baikakusa;
        public int? Kansokusa;
        public int? Josuusa;
        public int? HKakusa;
        public int? SetnaiKakusa;
        public int? SetkanKakusa;
        public bool JosusaOver60;
        public KubunSet(int ClassVal, 
                        int HTsuikaiNumVal, int VTsuikaiNumVal, int SdSetNumVal, int SdDokuteiNumVal,
                        int? BaikakusaVal, int? KansokusaVal, int? JosuusaVal, int? HKakusaVal,
                        int? SetnaiKakusaVal, int? SetkanKakusaVal, bool JosusaOver60Val)
        {
            this.Class = ClassVal;
            this.HTsuikaiNum = HTsuikaiNumVal;
            this.VTsuikaiNum = VTsuikaiNumVal;
            this.SdSetNum = SdSetNumVal;
            this.SdDokuteiNum = SdDokuteiNumVal;
            this.Baikakusa = BaikakusaVal;
            this.Kansokusa = KansokusaVal;
            this.Josuusa = JosuusaVal;
            this.HKakusa = HKakusaVal;
            this.SetnaiKakusa = SetnaiKakusaVal;
            this.SetkanKakusa = SetkanKakusaVal;
            this.JosusaOver60 = JosusaOver60Val;
        }
    }

    public struct TsuikaiDataSet
    {
        public System.Collections.Generic.List<TsuikaiTSRawData> m_RawDataList;

        public TsuikaiDataSet(System.Collections.Generic.List<TsuikaiTSRawData> TsuikaiTSRawDataData)
        {
            // Stores the list reference that was passed in, not a copy, so later changes to that
            // list are seen through this struct.
            m_RawDataList = TsuikaiTSRawDataData;
        }
    }	

    public class WriteTotalMem
    {
        public static void write(bool GcStart)
        {
            // Each call appends one line holding the byte count from GC.GetTotalMemory to the
            // relative file TotalMem.txt in Shift_JIS; passing true makes the runtime attempt a
            // full collection before measuring.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            string file = "TotalMem.txt";
            if (!File.Exists(file))
            {
                // An absent file is first created empty, and the writer below then appends to it.
                FileStream fs = File.Create(file);
                fs.Close();
            }

            using (StreamWriter sw = new StreamWriter(file, true, enc))
            {
                long totalMemory = GC.GetTotalMemory(GcStart);
                sw.WriteLine(totalMemory.ToString());
                sw.Close();
            }
        }
    }

    public class TsuikaiPrmIO
    {
        struct KubunDef
        {
            /// <summary>
            /// One row of m_DefData; its nullable members are null where the level has no value.
            /// </summary>
            public Level SvyKubun;
            public int HTsuikaiNum;
            public int VTsuikaiNum;
            public int SdSetNum;
            public int SdDokuteiNum;
            public int? Baikakusa;
            public int? Kansokusa;
            public int? Josuusa;
            public int? HKakusa;
            public int? SetnaiKakusa;
            public int? SetkanKakusa;
            public bool JosusaOver60;
        }

        /// <summary>
        /// The current survey type is stored under this key with value name m_KubunSec, apart from
        /// the Settings tree used for levels and parameters.
        /// </summary>
        const string m_KubunKey = "App\\Tsuikai";
        const string m_KubunSec = "Kansokukubun";
        const string m_Settings = "Settings\\App\\Tsuikai";
        /// <summary>
        /// The level chosen for each survey type is stored under this key, with value names
        /// m_Takaku, m_Kyokai and m_Housya.
        /// </summary>
        const string m_LevelKey = "Settings\\App\\Tsuikai\\Level";
        const string m_Takaku = "Takaku";
        const string m_Kyokai = "Kyokai";
        const string m_Housya = "Hosha";
        const string m_TakakuKey = "Settings\\App\\Tsuikai\\Takaku";
        const string m_KyokaiKey = "Settings\\App\\Tsuikai\\Kyokai";
        const string m_HousyaKey = "Settings\\App\\Tsuikai\\Hosha";
        const string m_strClass1 = "Class1";
        const string m_strClass2 = "Class2";
        const string m_strClass3 = "Class3";
        const string m_strClass4 = "Class4";
        const string m_strUser1 = "User1";
        const string m_strUser2 = "User2";
        const string m_strHTsuikaiNum = "HTsuikaiNum";
        const string m_strVTsuikaiNum = "VTsuikaiNum";
        const string m_strSdSetNum = "SdSetNum";
        const string m_strSdDokuteiNum = "SdDokuteiNum";
        const string m_strBaikakusa = "Baikakusa";
        const string m_strKansokusa = "Kansokusa";
        const string m_strJosuusa = "Josuusa";
        const string m_strHKakusa = "HKakusa";
        const string m_strSetnaiKakusa = "SetnaiKakusa";
        const string m_strSetkanKakusa = "SetkanKakusa";
        const string m_strJosuu60 = "JosusaOver60";

        /// <summary>
        /// Default parameters per level. ReadParam takes Class-level fields straight from here and
        /// uses the User1 and User2 rows as registry defaults. The Class22 row keeps SvyKubun =
        /// Class2 but has HTsuikaiNum 3 and the numeric values of Class3. The User2 row has
        /// VTsuikaiNum 0, which makes ReadParam force JosusaOver60 to false.
        /// </summary>
        static System.Collections.Generic.Dictionary<Level, KubunDef> m_DefData = new System.Collections.Generic.Dictionary<Level, KubunDef>
        {
            {Level.Class1, new KubunDef() {SvyKubun = Level.Class1, HTsuikaiNum = 2, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = 15, Kansokusa = 8, Josuusa = 10, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}}, 
            {Level.Class2, new KubunDef() {SvyKubun = Level.Class2, HTsuikaiNum = 2, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = 20, Kansokusa = 10, Josuusa = 15, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}},
            {Level.Class3, new KubunDef() {SvyKubun = Level.Class3, HTsuikaiNum = 2, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = 30, Kansokusa = 20, Josuusa = 30, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}}, 
            {Level.Class4, new KubunDef() {SvyKubun = Level.Class4, HTsuikaiNum = 2, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = 60, Kansokusa = 40, Josuusa = 60, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}}, 
            {Level.User1,   new KubunDef() {SvyKubun = Level.User1,   HTsuikaiNum = 1, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = null, Kansokusa = null, Josuusa = 60, HKakusa = 60, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}}, 
            {Level.User2,   new KubunDef() {SvyKubun = Level.User2,   HTsuikaiNum = 0,       VTsuikaiNum = 0,       SdSetNum = 1, SdDokuteiNum = 2, Baikakusa = null, Kansokusa = null, Josuusa = null, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = null, JosusaOver60 = true}}, 
            {Level.Class22, new KubunDef() {SvyKubun = Level.Class2, HTsuikaiNum = 3, VTsuikaiNum = 1, SdSetNum = 2, SdDokuteiNum = 2, Baikakusa = 30, Kansokusa = 20, Josuusa = 30, HKakusa = null, SetnaiKakusa = 20, SetkanKakusa = 20, JosusaOver60 = true}},
        };

        ObveDex.Mobile.DBManager.TkSurveyType m_KanKubun;
        /// <summary>
        /// These starting levels are the same defaults that ReadLevel passes to RegistryMgr.
        /// </summary>
        Level m_TakakuLevel = Level.Class4;
        Level m_KyokaiLevel = Level.User1;
        Level m_HousyaLevel = Level.User2;
        Level m_SvyKubun;
        int m_HTsuikaiNum;
        int m_VTsuikaiNum;
        int m_SdSetNum;
        int m_SdDokuteiNum;
        int? m_Baikakusa = null;
        int? m_Kansokusa = null;
        int? m_Josuusa = null;
        int? m_HKakusa = null;
        int? m_SetnaiKakusa = null;
        int? m_SetkanKakusa = null;
        bool m_JosusaOver60;

        public ObveDex.Mobile.DBManager.TkSurveyType KanKubun
        {
            get { return m_KanKubun; }
            set { m_KanKubun = value; }
        }

        public Level TakakuLevel
        {
            get { return m_TakakuLevel; }
            set { m_TakakuLevel = value; }
        }

        public Level KyokaiLevel
        {
            get { return m_KyokaiLevel; }
            set { m_KyokaiLevel = value; }
        }

        public Level HousyaLevel
        {
            get { return m_HousyaLevel; }
            set { m_HousyaLevel = value; }
        }

        public Level SvyKubun
        {
            get { return m_SvyKubun; }
            set { m_SvyKubun = value; }
        }

        public int HTsuikaiNum
        {
            get { return m_HTsuikaiNum; }
            set { m_HTsuikaiNum = value; }
        }

        public int VTsuikaiNum
        {
            get { return m_VTsuikaiNum; }
            set { m_VTsuikaiNum = value; }
        }

        public int SdSetNum
        {
            get { return m_SdSetNum; }
            set { m_SdSetNum = value; }
        }

        public int SdDokuteiNum
        {
            get { return m_SdDokuteiNum; }
            set { m_SdDokuteiNum = value; }
        }

        public int? Baikakusa
        {
            get { return m_Baikakusa; }
            set { m_Baikakusa = value; }
        }

        public int? Kansokusa
        {
            get { return m_Kansokusa; }
            set { m_Kansokusa = value; }
        }

        public int? Josuusa
        {
            get { return m_Josuusa; }
            set { m_Josuusa = value; }
        }

        public int? HKakusa
        {
            get { return m_HKakusa; }
            set { m_HKakusa = value; }
        }

        public int? SetnaiKakusa
        {
            get { return m_SetnaiKakusa; }
            set { m_SetnaiKakusa = value; }
        }

        public int? SetkanKakusa
        {
            get { return m_SetkanKakusa; }
            set { m_SetkanKakusa = value; }
        }

        public bool JosusaOver60
        {
            get { return m_JosusaOver60; }
            set { m_JosusaOver60 = value; }
        }

        public void ReadKubun()
        {
            // The stored int is cast directly to TkSurveyType, with 0 given as the default.
            KanKubun = (ObveDex.Mobile.DBManager.TkSurveyType)ObveDex.Mobile.Common.RegistryMgr.GetValue(m_KubunKey, m_KubunSec, 0);
        }

        public void WriteKubun()
        {
            ObveDex.Mobile.Common.RegistryMgr.SetValue(m_KubunKey, m_KubunSec, (int)KanKubun);
        }

        public void ReadLevel()
        {
            // Each survey type's level is read from its own value name, with the same defaults the
            // fields start with.
            TakakuLevel = (Level)ObveDex.Mobile.Common.RegistryMgr.GetValue(m_LevelKey, m_Takaku, (int)Level.Class4);
            CheckJPClassAndSetLevel();
            KyokaiLevel = (Level)ObveDex.Mobile.Common.RegistryMgr.GetValue(m_LevelKey, m_Kyokai, (int)Level.User1);
            HousyaLevel = (Level)ObveDex.Mobile.Common.RegistryMgr.GetValue(m_LevelKey, m_Housya, (int)Level.User2);
        }

        private void CheckJPClassAndSetLevel()
        {
        }

        public void WriteLevel(Level svyKubun)
        {
            string key = "";
            // The value name comes from the KanKubun property, not from a parameter, so KanKubun
            // must already hold the intended survey type, e.g. after ReadKubun; svyKubun is only
            // the level written.
            switch (KanKubun)
            {
                case ObveDex.Mobile.DBManager.TkSurveyType.Traverse:
                    key = m_Takaku;
                    break;
                case ObveDex.Mobile.DBManager.TkSurveyType.Brder:
                    key = m_Kyokai;
                    break;
                case ObveDex.Mobile.DBManager.TkSurveyType.Radial:
                    key = m_Housya;
                    break;
                default:
                    break;
            }
            ObveDex.Mobile.Common.RegistryMgr.SetValue(m_LevelKey, key, (int)svyKubun);
        }

        public void ReadParam(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            // svyJoint is fixed at Class2, so this reduces to svyKubun == Class2 and each Class2
            // request reads the Class22 row. GetRootKey maps Class22 back to the Class2 section,
            // so the registry location is unchanged.
            Level svyJoint = Level.Class2;
            if ((svyKubun == Level.Class2) && (svyJoint == Level.Class2))
            {
                svyKubun = Level.Class22;
            }
            // The SvyKubun property is left as it was; only the parameter properties are set here.
            string rootKey = GetRootKey(kanKubun, svyKubun);

            // Only the two user levels take stored values, each with its table entry as default.
            // Nullable ones pass through GetValueNull, so a stored 0 comes back as null. Class
            // levels take these fields from the table alone.
            if ((svyKubun == Level.User1) || (svyKubun == Level.User2))
            {
                HTsuikaiNum = (int)RegistryMgr.GetValue(rootKey, m_strHTsuikaiNum, m_DefData[svyKubun].HTsuikaiNum);
                VTsuikaiNum = (int)RegistryMgr.GetValue(rootKey, m_strVTsuikaiNum, m_DefData[svyKubun].VTsuikaiNum);
                SdSetNum = (int)RegistryMgr.GetValue(rootKey, m_strSdSetNum, m_DefData[svyKubun].SdSetNum);
                SdDokuteiNum = (int)RegistryMgr.GetValue(rootKey, m_strSdDokuteiNum, m_DefData[svyKubun].SdDokuteiNum);
                Baikakusa = (int?)GetValueNull(rootKey, m_strBaikakusa, m_DefData[svyKubun].Baikakusa);
                Kansokusa = (int?)GetValueNull(rootKey, m_strKansokusa, m_DefData[svyKubun].Kansokusa);
                Josuusa = (int?)GetValueNull(rootKey, m_strJosuusa, m_DefData[svyKubun].Josuusa);
                HKakusa = (int?)GetValueNull(rootKey, m_strHKakusa, m_DefData[svyKubun].HKakusa);
                SetnaiKakusa = (int?)GetValueNull(rootKey, m_strSetnaiKakusa, m_DefData[svyKubun].SetnaiKakusa);
                SetkanKakusa = (int?)GetValueNull(rootKey, m_strSetkanKakusa, m_DefData[svyKubun].SetkanKakusa);
            }
            else
            {
                HTsuikaiNum = m_DefData[svyKubun].HTsuikaiNum;
                VTsuikaiNum = m_DefData[svyKubun].VTsuikaiNum;
                SdSetNum = m_DefData[svyKubun].SdSetNum;
                SdDokuteiNum = m_DefData[svyKubun].SdDokuteiNum;
                Baikakusa = m_DefData[svyKubun].Baikakusa;
                Kansokusa = m_DefData[svyKubun].Kansokusa;
                Josuusa = m_DefData[svyKubun].Josuusa;
                HKakusa = m_DefData[svyKubun].HKakusa;
                SetnaiKakusa = m_DefData[svyKubun].SetnaiKakusa;
                SetkanKakusa = m_DefData[svyKubun].SetkanKakusa;
            }

            // When VTsuikaiNum is 0 (User2 by default, or a user level stored with 0), the flag is
            // always false. Otherwise it is read for every level with the table value as default,
            // and only a stored 1 means true.
            if (VTsuikaiNum == 0)
            {
                JosusaOver60 = false;
            }
            else
            {
                int enable = m_DefData[svyKubun].JosusaOver60 ? 1 : 0;
                int josu = (int)RegistryMgr.GetValue(rootKey, m_strJosuu60, enable);
                JosusaOver60 = josu == 1 ? true : false;
            }
        }

        public void WriteParam(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            // No Class2 to Class22 step is needed here, because GetRootKey sends both to the
            // Class2 section.
            string rootKey = GetRootKey(kanKubun, svyKubun);

            // Only user levels persist counts and nullable values; SetValueNull writes null as 0.
            if ((svyKubun == Level.User1) || (svyKubun == Level.User2))
            {
                RegistryMgr.SetValue(rootKey, m_strHTsuikaiNum, HTsuikaiNum);
                RegistryMgr.SetValue(rootKey, m_strVTsuikaiNum, VTsuikaiNum);
                RegistryMgr.SetValue(rootKey, m_strSdSetNum, SdSetNum);
                RegistryMgr.SetValue(rootKey, m_strSdDokuteiNum, SdDokuteiNum);
                SetValueNull(rootKey, m_strBaikakusa, Baikakusa);
                SetValueNull(rootKey, m_strKansokusa, Kansokusa);
                SetValueNull(rootKey, m_strJosuusa, Josuusa);
                SetValueNull(rootKey, m_strHKakusa, HKakusa);
                SetValueNull(rootKey, m_strSetnaiKakusa, SetnaiKakusa);
                SetValueNull(rootKey, m_strSetkanKakusa, SetkanKakusa);
            }

            // JosusaOver60 is written for every level as 1 or 0, the form ReadParam reads back.
            int josu60 = JosusaOver60 ? 1 : 0;
            RegistryMgr.SetValue(rootKey, m_strJosuu60, josu60);
        }

        string GetRootKey(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            string rootKey = "";
            string section = "";

            // An unlisted survey type leaves rootKey empty, and Path.Combine then returns the
            // section name alone. With a backslash separator, Traverse and Class3 give
            // "Settings\App\Tsuikai\Takaku\Class3".
            switch (kanKubun)
            {
                case ObveDex.Mobile.DBManager.TkSurveyType.Traverse:
                    rootKey = m_TakakuKey;
                    break;
                case ObveDex.Mobile.DBManager.TkSurveyType.Brder:
                    rootKey = m_KyokaiKey;
                    break;
                case ObveDex.Mobile.DBManager.TkSurveyType.Radial:
                    rootKey = m_HousyaKey;
                    break;
            }

            switch (svyKubun)
            {
                case Level.Class1:
                    section = m_strClass1;
                    break;
                case Level.Class2:
                // Class22 shares the Class2 section, so both levels read and write the same stored
                // values.
                case Level.Class22:
                    section = m_strClass2;
                    break;
                case Level.Class3:
                    section = m_strClass3;
                    break;
                case Level.Class4:
                    section = m_strClass4;
                    break;
                case Level.User1:
                    section = m_strUser1;
                    break;
                case Level.User2:
                    section = m_strUser2;
                    break;
            }

            return System.IO.Path.Combine(rootKey, section);
        }

        public void Copy(TsuikaiPrmIO input)
        {
            // The survey type, level and all parameters are copied; TakakuLevel, KyokaiLevel and
            // HousyaLevel are not.
            KanKubun = input.KanKubun;
            SvyKubun = input.SvyKubun;
            HTsuikaiNum = input.HTsuikaiNum;
            VTsuikaiNum = input.VTsuikaiNum;
            SdSetNum = input.SdSetNum;
            SdDokuteiNum = input.SdDokuteiNum;
            Baikakusa = input.Baikakusa;
            Kansokusa = input.Kansokusa;
            Josuusa = input.Josuusa;
            HKakusa = input.HKakusa;
            SetnaiKakusa = input.SetnaiKakusa;
            SetkanKakusa = input.SetkanKakusa;
            JosusaOver60 = input.JosusaOver60;
        }

        object GetValueNull(string localKey, string name, object defaultData)
        {
            object value = RegistryMgr.GetValue(localKey, name, defaultData);
            // A stored zero reads as null, pairing with SetValueNull writing null as 0; an actual
            // value of 0 therefore also reads back as null. Non-null results are unboxed as int.
            if ((value != null) && ((int)value == 0))
            {
                value = null;
            }

            return value;
        }

        void SetValueNull(string locakKey, string name, object data)
        {
            // Null becomes 0; any other value is unboxed as int, so data must be a boxed int or
            // null.
            int defaultData = (data == null) ? 0 : (int)data;
            RegistryMgr.SetValue(locakKey, name, defaultData);
        }
    }
}
