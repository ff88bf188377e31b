/*
 * Holds settings for each observation category (Takaku, Kyokai, Hosha) and each of six class
 * entries, Class1 to Class4 plus User1 and User2, and moves them between memory and registry
 * values under Settings\App\Tsuikai. ReadKubunReg builds eighteen KubunSet entries from built-in
 * defaults, overlaying registry values for the user entries and for the JosusaOver60 flag.
 * GetKubunSet then picks one entry by category and a 1–6 class number. WriteKubunsetReg writes
 * those values back, WriteKubunReg and ReadLevelReg persist the chosen class number per category,
 * and ReadReg and WriteReg persist the chosen category.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測区分をしまう入れ物
    /// </summary>
    public class TsuikaiKubunSettingData
    {
        #region レベル取得処理

        /// <summary>
        /// Category names; they serve as value names under m_LevelKey and as the Key1 selector that
        /// RegRoot maps to a subkey.
        /// </summary>
        internal static string m_Takaku = "Takaku";
        internal static string m_Kyokai = "Kyokai";
        internal static string m_Hosha = "Hosha";
        internal static string m_LevelKey = "Settings\\App\\Tsuikai\\Level";

        /// <summary>
        /// Per-category subkey roots. The trailing backslash lets Path.Combine in RegRoot append a
        /// class name directly, e.g. m_TakakuKey with "Class1" gives
        /// Settings\App\Tsuikai\Takaku\Class1.
        /// </summary>
        internal static string m_TakakuKey = "Settings\\App\\Tsuikai\\Takaku\\";
        internal static string m_KyokaiKey = "Settings\\App\\Tsuikai\\Kyokai\\";
        internal static string m_HoshaKey = "Settings\\App\\Tsuikai\\Hosha\\";

        /// <summary>
        /// Class subkey names, one for each class number used by WriteKubunsetReg and GetKubunSet:
        /// Class1 to Class4 are 1 to 4, User1 is 5, User2 is 6.
        /// </summary>
        internal static string m_strClass1 = "Class1";
        internal static string m_strClass2 = "Class2";
        internal static string m_strClass3 = "Class3";
        internal static string m_strClass4 = "Class4";
        internal static string m_strUser1 = "User1";
        internal static string m_strUser2 = "User2";

        /// <summary>
        /// Value names for individual KubunSet fields; only the user entries read and write these.
        /// </summary>
        internal static string m_strHTsuikaiNum = "HTsuikaiNum";
        internal static string m_strVTsuikaiNum = "VTsuikaiNum";
        internal static string m_strSdSetNum = "SdSetNum";
        internal static string m_strSdDokuteiNum = "SdDokuteiNum";

        /// <summary>
        /// Nullable tolerance values are stored as integers, with 0 standing for null in both
        /// directions.
        /// </summary>
        internal static string m_strBaikakusa = "Baikakusa";
        internal static string m_strKansokusa = "Kansokusa";
        internal static string m_strJosuusa = "Josuusa";
        internal static string m_strHKakusa = "HKakusa";
        internal static string m_strSetnaiKakusa = "SetnaiKakusa";
        internal static string m_strSetkanKakusa = "SetkanKakusa";

        /// <summary>
        /// Value name for the JosusaOver60 flag, stored as 1 or 0 and read and written for every
        /// class entry, not only the user ones.
        /// </summary>
        internal static string m_strJosuu60 = "JosusaOver60";

        /// <summary>
        /// Selected class number per category until ReadLevelReg runs; these match the fallbacks
        /// ReadLevelReg uses.
        /// </summary>
        private int m_TakakuLevel = 4;
        private int m_KyokaiLevel = 5;
        private int m_HoshaLevel = 6;

        /// <summary>
        /// Returns the key shared by ReadLevelReg and WriteKubunReg.
        /// </summary>
        public string RegRootLevel()
        {
            return m_LevelKey;
        }
        public int TakakuLevel { get { return m_TakakuLevel; } set { m_TakakuLevel = value; } }
        public int KyokaiLevel { get { return m_KyokaiLevel; } set { m_KyokaiLevel = value; } }
        public int HoshaLevel { get { return m_HoshaLevel; } set { m_HoshaLevel = value; } }

        /// <summary>
        /// Reads each category's selected class number from the value named after that category
        /// under m_LevelKey, where WriteKubunReg writes it, falling back to 4, 5 and 6 when a value
        /// is absent.
        /// </summary>
        public void ReadLevelReg()
        {
            TakakuLevel = (int)RegistryMgr.GetValue(RegRootLevel(), m_Takaku, 4);
            KyokaiLevel = (int)RegistryMgr.GetValue(RegRootLevel(), m_Kyokai, 5);
            HoshaLevel = (int)RegistryMgr.GetValue(RegRootLevel(), m_Hosha, 6);
        }

        /// <summary>
        /// Built-in defaults for the six class entries. GetKubunsetByReg starts every entry from
        /// one of these, and for User1 and User2 their values are the fallbacks when the registry
        /// holds none.
        /// </summary>
        private KubunSet Kubun_Class1 = new KubunSet(1, 2, 1, 2, 2, 15, 8, 10, null, 20, 20, true);
        private KubunSet Kubun_Class2 = new KubunSet(2, 3, 1, 2, 2, 30, 20, 30, null, 20, 20, true);
        private KubunSet Kubun_Class3 = new KubunSet(3, 2, 1, 2, 2, 30, 20, 30, null, 20, 20, true);
        private KubunSet Kubun_Class4 = new KubunSet(4, 2, 1, 2, 2, 60, 40, 60, null, 20, 20, true);
        private KubunSet Kubun_User1 = new KubunSet(5, 1, 1, 2, 2, null, null, 60, 60, 20, 20, true);
        private KubunSet Kubun_User2 = new KubunSet(6, 0, 0, 1, 2, null, null, null, null, 20, null, true);

        /// <summary>
        /// Per-category entries start as empty KubunSet objects and stay that way until
        /// ReadKubunReg replaces them, so GetKubunSet called earlier returns these empty sets.
        /// </summary>
        private KubunSet m_Takaku_Class1 = new KubunSet();
        private KubunSet m_Takaku_Class2 = new KubunSet();
        private KubunSet m_Takaku_Class3 = new KubunSet();
        private KubunSet m_Takaku_Class4 = new KubunSet();
        private KubunSet m_Takaku_User1 = new KubunSet();
        private KubunSet m_Takaku_User2 = new KubunSet();

        public KubunSet Takaku_Class1 { get { return m_Takaku_Class1; } set { m_Takaku_Class1 = value; } }
        public KubunSet Takaku_Class2 { get { return m_Takaku_Class2; } set { m_Takaku_Class2 = value; } }
        public KubunSet Takaku_Class3 { get { return m_Takaku_Class3; } set { m_Takaku_Class3 = value; } }
        public KubunSet Takaku_Class4 { get { return m_Takaku_Class4; } set { m_Takaku_Class4 = value; } }
        public KubunSet Takaku_User1 { get { return m_Takaku_User1; } set { m_Takaku_User1 = value; } }
        public KubunSet Takaku_User2 { get { return m_Takaku_User2; } set { m_Takaku_User2 = value; } }

        private KubunSet m_Kyokai_Class1 = new KubunSet();
        private KubunSet m_Kyokai_Class2 = new KubunSet();
        private KubunSet m_Kyokai_Class3 = new KubunSet();
        private KubunSet m_Kyokai_Class4 = new KubunSet();
        private KubunSet m_Kyokai_User1 = new KubunSet();
        private KubunSet m_Kyokai_User2 = new KubunSet();

        public KubunSet Kyokai_Class1 { get { return m_Kyokai_Class1; } set { m_Kyokai_Class1 = value; } }
        public KubunSet Kyokai_Class2 { get { return m_Kyokai_Class2; } set { m_Kyokai_Class2 = value; } }
        public KubunSet Kyokai_Class3 { get { return m_Kyokai_Class3; } set { m_Kyokai_Class3 = value; } }
        public KubunSet Kyokai_Class4 { get { return m_Kyokai_Class4; } set { m_Kyokai_Class4 = value; } }
        public KubunSet Kyokai_User1 { get { return m_Kyokai_User1; } set { m_Kyokai_User1 = value; } }
        public KubunSet Kyokai_User2 { get { return m_Kyokai_User2; } set { m_Kyokai_User2 = value; } }

        private KubunSet m_Hosha_Class1 = new KubunSet();
        private KubunSet m_Hosha_Class2 = new KubunSet();
        private KubunSet m_Hosha_Class3 = new KubunSet();
        private KubunSet m_Hosha_Class4 = new KubunSet();
        private KubunSet m_Hosha_User1 = new KubunSet();
        private KubunSet m_Hosha_User2 = new KubunSet();

        public KubunSet Hosha_Class1 { get { return m_Hosha_Class1; } set { m_Hosha_Class1 = value; } }
        public KubunSet Hosha_Class2 { get { return m_Hosha_Class2; } set { m_Hosha_Class2 = value; } }
        public KubunSet Hosha_Class3 { get { return m_Hosha_Class3; } set { m_Hosha_Class3 = value; } }
        public KubunSet Hosha_Class4 { get { return m_Hosha_Class4; } set { m_Hosha_Class4 = value; } }
        public KubunSet Hosha_User1 { get { return m_Hosha_User1; } set { m_Hosha_User1 = value; } }
        public KubunSet Hosha_User2 { get { return m_Hosha_User2; } set { m_Hosha_User2 = value; } }

        /// <summary>
        /// レジストリキーのルートをつくる
        /// </summary>
        /// <param name="Key1">観測区分</param>
        /// <param name="Key2">定義</param>
        /// <returns></returns>
        private String RegRoot(String Key1, String Key2)
        {
            // Any Key1 other than m_Takaku or m_Kyokai falls through to the Hosha root.
            if (Key1 == m_Takaku) return System.IO.Path.Combine(m_TakakuKey, Key2);
            else if (Key1 == m_Kyokai) return System.IO.Path.Combine(m_KyokaiKey, Key2);
            else return System.IO.Path.Combine(m_HoshaKey, Key2);
        }

        /// <summary>
        /// 観測区分の値を、レジストリから読み込みモジュールのメンバー変数に取り込む
        /// </summary>
        public void ReadKubunReg()
        {
            // Each call replaces the field through the out parameter; the Boolean result is not
            // used, and GetKubunsetByReg returns true on every path.
            GetKubunsetByReg(m_Takaku, m_strClass1, out m_Takaku_Class1);
            GetKubunsetByReg(m_Takaku, m_strClass2, out m_Takaku_Class2);
            GetKubunsetByReg(m_Takaku, m_strClass3, out m_Takaku_Class3);
            GetKubunsetByReg(m_Takaku, m_strClass4, out m_Takaku_Class4);
            GetKubunsetByReg(m_Takaku, m_strUser1, out m_Takaku_User1);
            GetKubunsetByReg(m_Takaku, m_strUser2, out m_Takaku_User2);

            GetKubunsetByReg(m_Kyokai, m_strClass1, out m_Kyokai_Class1);
            GetKubunsetByReg(m_Kyokai, m_strClass2, out m_Kyokai_Class2);
            GetKubunsetByReg(m_Kyokai, m_strClass3, out m_Kyokai_Class3);
            GetKubunsetByReg(m_Kyokai, m_strClass4, out m_Kyokai_Class4);
            GetKubunsetByReg(m_Kyokai, m_strUser1, out m_Kyokai_User1);
            GetKubunsetByReg(m_Kyokai, m_strUser2, out m_Kyokai_User2);

            GetKubunsetByReg(m_Hosha, m_strClass1, out m_Hosha_Class1);
            GetKubunsetByReg(m_Hosha, m_strClass2, out m_Hosha_Class2);
            GetKubunsetByReg(m_Hosha, m_strClass3, out m_Hosha_Class3);
            GetKubunsetByReg(m_Hosha, m_strClass4, out m_Hosha_Class4);
            GetKubunsetByReg(m_Hosha, m_strUser1, out m_Hosha_User1);
            GetKubunsetByReg(m_Hosha, m_strUser2, out m_Hosha_User2);
        }

        /// <summary>
        /// 現在の選択された観測区分をレジストリに書く
        /// </summary>
        /// <param name="KansokuKubun"></param>
        /// <param name="Kubun"></param>
        public void WriteKubunReg(int KansokuKubun, int Kubun)
        {
            String Key2 = "";

            // A KansokuKubun that is neither Takaku nor Kyokai is recorded under the Hosha name.
            // Kubun is stored as given, with no range check, and ReadLevelReg reads it back into
            // the matching Level property.
            if (KansokuKubun == (int)enumKansokuKubun.KansokuTakaku) Key2 = m_Takaku;
            else if (KansokuKubun == (int)enumKansokuKubun.KansokuKyokai) Key2 = m_Kyokai;
            else Key2 = m_Hosha;

            RegistryMgr.SetValue(RegRootLevel(), Key2, Kubun);
        }

        /// <summary>
        /// 設定値を保存する
        /// </summary>
        /// <param name="KansokuKubun"></param>
        /// <param name="KubunSet"></param>
        public void WriteKubunsetReg(int KansokuKubun, KubunSet KubunSet)
        {
            // Category and class resolve as elsewhere: an unmatched category maps to Hosha, and a
            // Class outside 1 to 6 keeps the User1 key.
            String Key1 = m_Takaku;
            if (KansokuKubun == (int)enumKansokuKubun.KansokuTakaku) Key1 = m_Takaku;
            else if (KansokuKubun == (int)enumKansokuKubun.KansokuKyokai) Key1 = m_Kyokai;
            else Key1 = m_Hosha;

            String Key2 = m_strUser1;
            if (KubunSet.Class == 1) Key2 = m_strClass1;
            else if (KubunSet.Class == 2) Key2 = m_strClass2;
            else if (KubunSet.Class == 3) Key2 = m_strClass3;
            else if (KubunSet.Class == 4) Key2 = m_strClass4;
            else if (KubunSet.Class == 5) Key2 = m_strUser1;
            else if (KubunSet.Class == 6) Key2 = m_strUser2;

            // ユーザー区分のみ登録
            if (KubunSet.Class == 5 || KubunSet.Class == 6)
            {
                // Only classes 5 and 6 persist counts and tolerances, because GetKubunsetByReg
                // reads these back only for the user entries; Class1 to Class4 always get the
                // built-in defaults on the next read.
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strHTsuikaiNum, KubunSet.HTsuikaiNum);
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strVTsuikaiNum, KubunSet.VTsuikaiNum);
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strSdSetNum, KubunSet.SdSetNum);
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strSdDokuteiNum, KubunSet.SdDokuteiNum);

                // A null tolerance is written as 0, which GetKubunsetByReg turns back into null,
                // so 0 and null share one stored value.
                int iBaikaku = KubunSet.Baikakusa.HasValue ? KubunSet.Baikakusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strBaikakusa, iBaikaku);

                int iKansoku = KubunSet.Kansokusa.HasValue ? KubunSet.Kansokusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strKansokusa, iKansoku);

                int iJosu = KubunSet.Josuusa.HasValue ? KubunSet.Josuusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strJosuusa, iJosu);

                int iHKaku = KubunSet.HKakusa.HasValue ? KubunSet.HKakusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strHKakusa, iHKaku);

                int iSetnai = KubunSet.SetnaiKakusa.HasValue ? KubunSet.SetnaiKakusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strSetnaiKakusa, iSetnai);

                int iSetkan = KubunSet.SetkanKakusa.HasValue ? KubunSet.SetkanKakusa.Value : 0;
                RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strSetkanKakusa, iSetkan);
            }
            // JosusaOver60 is written for every class. For a Class outside 1 to 6, it is the only
            // value written, and it goes under the User1 subkey.
            int iOver60 = KubunSet.JosusaOver60 == true? 1: 0;
            RegistryMgr.SetValue(RegRoot(Key1, Key2), m_strJosuu60, iOver60);
        }

        /// <summary>
        /// Builds one entry, starting from the matching built-in default. For user entries it
        /// overlays each registry value, using the default's own value as the fallback and turning
        /// a stored 0 into null for the tolerance fields. Every entry then reads JosusaOver60 from
        /// the registry, and an entry whose VTsuikaiNum is 0 always gets false.
        /// </summary>
        private bool GetKubunsetByReg(String Key1, String Key2, out KubunSet kubun)
        {
            kubun = new KubunSet();

            // レジストリを確認してから値を返す
            int iOver60 = 1;

            // ユーザー区分のみ読み込み
            if (Key2 == m_strClass1) 
            {
                kubun = Kubun_Class1;
            }
            else if (Key2 == m_strClass2) 
            {
                kubun = Kubun_Class2;
            }
            else if (Key2 == m_strClass3) 
            {
                kubun = Kubun_Class3;
            }
            else if (Key2 == m_strClass4) 
            {
                kubun = Kubun_Class4;
            }
            else
            {
                // Any Key2 reaching this branch other than User1, including an unknown name, is
                // read as User2.
                if (Key2 == m_strUser1) kubun = Kubun_User1;
                else kubun = Kubun_User2;

                int iHTsuikaiNum = kubun.HTsuikaiNum;
                int iVTsuikaiNum = kubun.VTsuikaiNum;
                int iSdSetNum = kubun.SdSetNum;
                int iSdDokuteiNum = kubun.SdDokuteiNum;

                // Null defaults become 0 as fallbacks, matching how WriteKubunsetReg stores null,
                // so a missing registry value restores the default's null.
                int ibaikaku = kubun.Baikakusa.HasValue ? kubun.Baikakusa.Value : 0;
                int ikansoku = kubun.Kansokusa.HasValue ? kubun.Kansokusa.Value : 0;
                int ijosu = kubun.Josuusa.HasValue ? kubun.Josuusa.Value : 0;
                int ihkaku = kubun.HKakusa.HasValue ? kubun.HKakusa.Value : 0;
                int isetnai = kubun.SetnaiKakusa.HasValue ? kubun.SetnaiKakusa.Value : 0;
                int isetkan = kubun.SetkanKakusa.HasValue ? kubun.SetkanKakusa.Value : 0;

                iOver60 = kubun.JosusaOver60 == true? 1: 0;

                kubun.HTsuikaiNum = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strHTsuikaiNum, iHTsuikaiNum);
                kubun.VTsuikaiNum = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strVTsuikaiNum, iVTsuikaiNum);
                kubun.SdSetNum = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strSdSetNum, iSdSetNum);
                kubun.SdDokuteiNum = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strSdDokuteiNum, iSdDokuteiNum);

                int iBaikaku = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strBaikakusa, ibaikaku);
                kubun.Baikakusa = iBaikaku == 0 ? null : iBaikaku;

                int iKansoku = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strKansokusa, ikansoku);
                kubun.Kansokusa = iKansoku == 0 ? null : iKansoku;

                int iJosu = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strJosuusa, ijosu);
                kubun.Josuusa = iJosu == 0 ? null : iJosu;

                int iHKaku = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strHKakusa, ihkaku);
                kubun.HKakusa = iHKaku == 0 ? null : iHKaku;

                int iSetnai = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strSetnaiKakusa, isetnai);
                kubun.SetnaiKakusa = iSetnai == 0 ? null : iSetnai;

                int iSetkan = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strSetkanKakusa, isetkan);
                kubun.SetkanKakusa = iSetkan == 0 ? null : iSetkan;
            }
            // For Class1 to Class4 the fallback is 1, since iOver60 starts at 1 and only the user
            // branch replaces it with the default's flag.
            iOver60 = (int)RegistryMgr.GetValue(RegRoot(Key1, Key2), m_strJosuu60, iOver60);
            // With no vertical count the flag is cleared whatever the registry holds, e.g. a
            // stored 1 still yields false when VTsuikaiNum is 0.
            if (kubun.VTsuikaiNum == 0) iOver60 = 0;
            
            // Only a stored 1 yields true; any other integer reads as false.
            kubun.JosusaOver60 = iOver60 == 1? true: false;

            return true;
        }

        /// <summary>
        /// Model family that decides which fixed classes SetKubunComboBoxItems offers;
        /// RapidSettings until a caller sets it.
        /// </summary>
        private int m_TSClass = (int)enumTSClass.RapidSettings;
        public int TSClass { get { return m_TSClass; } set { m_TSClass = value; } }

        /// <summary>
        /// Starts at -1 and is only held here for callers to set and read.
        /// </summary>
        private int m_CurrentKansokuKubun = -1;
        public int CurrentKansokuKubun { get { return m_CurrentKansokuKubun; } set { m_CurrentKansokuKubun = value; } }

        /// <summary>
        /// 観測区分をコンボボックスに設定する
        /// </summary>
        /// <param name="comboBox">コンボボックス</param>
        public void SetKubunComboBoxItems(ComboBoxString comboBox)
        {
            // Item order depends on TSClass, so a combo position is not a class number. With
            // RapidSettings, position 0 is Class4 and position 1 is User1. TSClass values not
            // listed behave like RapidSettings.
            switch (TSClass)
            {
                case (int)enumTSClass.HighRapidSettings:
                    comboBox.Items.Add(Resources.Class1);
                    comboBox.Items.Add(Resources.Class2);
                    comboBox.Items.Add(Resources.Class3);
                    comboBox.Items.Add(Resources.Class4);
                    break;
                case (int)enumTSClass.Pulsar:
                    comboBox.Items.Add(Resources.Class2);
                    comboBox.Items.Add(Resources.Class3);
                    comboBox.Items.Add(Resources.Class4);
                    break;
                case (int)enumTSClass.RapidSettings:
                default:
                    comboBox.Items.Add(Resources.Class4);
                    break;
            }
            // User1 and User2 are appended last for every TSClass.
            comboBox.Items.Add(Resources.User1);
            comboBox.Items.Add(Resources.User2);
        }

        /// <summary>
        /// Returns the stored entry for a category and a 1 to 6 class number. An unmatched category
        /// or class returns a new empty KubunSet rather than null.
        /// </summary>
        public KubunSet GetKubunSet(int KansokuKubun, int Kubun)
        {
            KubunSet kubunSettingData = new KubunSet();

            // コンボボックスから区分を取ってきて値を渡す
            if (KansokuKubun == (int)enumKansokuKubun.KansokuTakaku)
            {
                switch (Kubun)
                {
                    case 1:
                        kubunSettingData = Takaku_Class1;
                        break;
                    case 2:
                        kubunSettingData = Takaku_Class2;
                        break;
                    case 3:
                        kubunSettingData = Takaku_Class3;
                        break;
                    case 4:
                        kubunSettingData = Takaku_Class4;
                        break;
                    case 5:
                        kubunSettingData = Takaku_User1;
                        break;
                    case 6:
                        kubunSettingData = Takaku_User2;
                        break;
                    default:
                        break;
                }
            }
            else if (KansokuKubun == (int)enumKansokuKubun.KansokuKyokai)
            {
                switch (Kubun)
                {
                    case 1:
                        kubunSettingData = Kyokai_Class1;
                        break;
                    case 2:
                        kubunSettingData = Kyokai_Class2;
                        break;
                    case 3:
                        kubunSettingData = Kyokai_Class3;
                        break;
                    case 4:
                        kubunSettingData = Kyokai_Class4;
                        break;
                    case 5:
                        kubunSettingData = Kyokai_User1;
                        break;
                    case 6:
                        kubunSettingData = Kyokai_User2;
                        break;
                    default:
                        break;
                }
            }
            else if (KansokuKubun == (int)enumKansokuKubun.KansokuHosha)
            {
                switch (Kubun)
                {
                    case 1:
                        kubunSettingData = Hosha_Class1;
                        break;
                    case 2:
                        kubunSettingData = Hosha_Class2;
                        break;
                    case 3:
                        kubunSettingData = Hosha_Class3;
                        break;
                    case 4:
                        kubunSettingData = Hosha_Class4;
                        break;
                    case 5:
                        kubunSettingData = Hosha_User1;
                        break;
                    case 6:
                        kubunSettingData = Hosha_User2;
                        break;
                    default:
                        break;
                }
            }

            return kubunSettingData;
        }

        /// <summary>
        /// 選択された観測区分をレジストリから読み込み
        /// </summary>
        /// <returns></returns>
        public int ReadReg()
        {
            // Reads the selected category from the Kansokukubun value under App\Tsuikai, a
            // different key from the Settings\App\Tsuikai tree used elsewhere, defaulting to
            // Takaku.
            return (int)RegistryMgr.GetValue("App\\Tsuikai", "Kansokukubun", (int)enumKansokuKubun.KansokuTakaku);
        }

        /// <summary>
        /// 現在の選択された観測区分をレジストリに書く
        /// </summary>
        /// <param name="KansokuKubun"></param>
        public void WriteReg(int KansokuKubun)
        {
            // Writes the value ReadReg reads, without checking the category number.
            RegistryMgr.SetValue("App\\Tsuikai", "Kansokukubun", KansokuKubun);
        }
    }
    #endregion
}
