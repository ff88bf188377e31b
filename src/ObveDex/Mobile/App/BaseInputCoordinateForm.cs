/*
 * A base form for entering one survey point: a name, N/E/Z coordinates, a code, a note and a point
 * class. At construction it fills the combo boxes from their saved input stacks, and WriteStack
 * saves them back. On each activation it re-reads the coordinate order setting and swaps the N and
 * E boxes, tracking the swap in m_ReLocation so focus and tab order follow the screen. The Check*
 * methods validate the entered coordinates, look for duplicate names through the DataCenter, and
 * report problems by message box and focus. CoordinateLog writes the saved point together with a
 * marker string derived from its class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.ComponentModel;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public class BaseInputCoordinateForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Fixed prefix for the stack keys. The point name, instrument name, code and note keys
        /// always use it. The N/E/Z keys use StackRoot instead, which starts out equal to this
        /// value but can be changed.
        /// </summary>
        private static string m_Root = "Coordinate";

        /// <summary>
        /// True while comboBox_N and comboBox_E sit in each other's positions. new bool() is false,
        /// so the form starts in the designer layout.
        /// </summary>
        private bool m_ReLocation = new bool();
        /// <summary>
        /// Set once by Intialize from the constructor argument; it decides which stack key the name
        /// box reads.
        /// </summary>
        bool m_IsInputInstrument = false;

        /// <summary>
        /// Used for duplicate-name searches and for logging. While it is null, CoordinateLog
        /// returns without writing anything.
        /// </summary>
        DataCenter m_Instance = null;
        /// <summary>
        /// Re-read on every activation; its Order value decides whether N and E are shown swapped.
        /// </summary>
        CoordinatePrmIO m_CoordRegistry = new CoordinatePrmIO();
        SurveyCoordinate m_CoordInput = null;
        List<SurveyCoordinate> m_CoorinateList = new List<SurveyCoordinate>();
        /// <summary>
        /// A field initializer may read the static m_Root, so every instance starts with the same
        /// stack root.
        /// </summary>
        string m_StackRoot = m_Root;

        /// <summary>
        /// Created on the first code-list request made while ShowFlag is false, then reused, so its
        /// CoordListClick handler is attached only once.
        /// </summary>
        CodeListSelectForm m_CodeList = null;
        bool m_SaveFlag = true;
        /// <summary>
        /// Filled only by DrawFace2.
        /// </summary>
        Distance m_TargetHeight = Distance.DataEmpty;

        /// <summary>
        /// Derived from the class text by GetPointType; it selects which dimension and
        /// duplicate-name checks apply.
        /// </summary>
        protected enum PointType
        {
            None,           //指定なし
            BenchMark,      //水準点
            Control         //基準点
        };

        /// <summary>
        /// Result of CheckSameNameOverWrite. OverWrite means the caller's coordinate has taken the
        /// existing record's CoordID.
        /// </summary>
        public enum PointNameStatus
        {
            UniquePointName,
            ExsitSamePointName,
            OverWrite
        }

        #region 初期化
        /// <summary>
        /// With mode false the name box reads the point-name stack rather than the instrument-name
        /// stack.
        /// </summary>
        public BaseInputCoordinateForm()
        {
            InitializeComponent();
            Intialize(false);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="mode"></param>
        private void Intialize(bool mode)
        {
            // Must be set before InitComboBoxStack, because that method picks the name stack key
            // from this flag.
            IsInputInstrument = mode;

            InitialComboBoxClass();
            // A virtual call made from the constructor, so an override runs before the derived
            // class's constructor body.
            InitComboBoxStack();
            button_CodeList.Icon = AppResources.LoadIcon(IconType.CodeList);
            OnInitalCodeVisible();

            ActiveControlComboBoxCoord();

            // The class box is hidden but keeps index 0 (none) from InitComboBoxStack.
            // GetPointType therefore returns None, and the type checks pass, unless the selection
            // is changed elsewhere.
            label_Class.Visible = false;
            comboBox_Class.Visible = false;
        }

        /// <summary>
        /// 座標値入力位置初期化
        /// </summary>
        private void InitialComboBoxLocation()
        {
            label_CoordN.Text = AppResources.GetLabelFirst(true);
            label_CoordE.Text = AppResources.GetLabelSecond(true);
            label_CoordZ.Text = AppResources.GetLabelThird(true);

            // Order 1 means the swapped layout is wanted. Because ReLocation is its own inverse,
            // the flag keeps swaps paired. On the first activation with Order 1 the flag is false,
            // so the boxes swap and the flag becomes true; a later activation with Order 1 does
            // nothing. If Order then becomes 0, the flag is true, so the boxes swap back and the
            // flag becomes false.
            m_CoordRegistry.Read();
            if (m_CoordRegistry.Order == 1)
            {
                if (m_ReLocation == true)
                    return;

                ReLocation();
                m_ReLocation = true;
                return;
            }

            if (m_ReLocation == false)
                return;

            ReLocation();
            m_ReLocation = false;
        }

        /// <summary>
        /// 再配置
        /// </summary>
        private void ReLocation()
        {
            // Positions and tab indices are swapped together, so Tab keeps following the visual
            // order after the swap.
            Point tmpPt = comboBox_N.Location;
            Point tmpPt2 = comboBox_E.Location;
            comboBox_E.Location = tmpPt;
            comboBox_N.Location = tmpPt2;

            int nTabIndex = comboBox_E.TabIndex;
            comboBox_E.TabIndex = comboBox_N.TabIndex;
            comboBox_N.TabIndex = nTabIndex;

            ActiveControlComboBoxCoord();
        }

        private void InitialComboBoxClass()
        {
            // CheckClass* and CnvKindMark compare item text, not index, so reordering these items
            // does not change classification. Index 0 must stay the "none" entry because
            // InitComboBoxStack selects index 0.
            comboBox_Class.Items.Clear();
            comboBox_Class.Items.Add(Resources.CoordinateClassificationNone);
            comboBox_Class.Items.Add(Resources.CoordinateClass4ControlPoint);
            comboBox_Class.Items.Add(Resources.CoordinateClass3ControlPoint);
            comboBox_Class.Items.Add(Resources.CoordinateClass2ControlPoint);
            comboBox_Class.Items.Add(Resources.CoordinateClass1ControlPoint);
            comboBox_Class.Items.Add(Resources.CoordinateClassSimplifiedBenchmark);
            comboBox_Class.Items.Add(Resources.CoordinateClass4BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateClass3BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateClass2BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateClass1BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateGrade4Trypod);
            comboBox_Class.Items.Add(Resources.CoordinateGrade3Trypod);
            comboBox_Class.Items.Add(Resources.CoordinateGrade2Trypod);
            comboBox_Class.Items.Add(Resources.CoordinateGrade1Trypod);
            comboBox_Class.Items.Add(Resources.CoordinateGrade3BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateGrade2BenchMark);
            comboBox_Class.Items.Add(Resources.CoordinateGrade1BenchMark);
        }

        /// <summary>
        /// スタックファイル読み込み
        /// </summary>
        protected virtual void InitComboBoxStack()
        {
            // The N/E/Z keys are built from StackRoot at the moment this runs. When it runs from
            // the constructor that is still m_Root, so changing StackRoot later affects these
            // boxes only if this method runs again.
            comboBox_N.ReadStack(RegInputCoordN, Distance.DataEmpty);
            comboBox_E.ReadStack(RegInputCoordE, Distance.DataEmpty);
            comboBox_Z.ReadStack(RegInputCoordZ, Distance.DataEmpty);

            if (IsInputInstrument == true)
            {
                comboBox_Name.ReadStack(RegKeyInputInstName, string.Empty);
            }
            else
            {
                comboBox_Name.ReadStack(RegKeyInputPointName, string.Empty);
            }

            comboBox_Code.ReadStack(RegKeyInputCode, string.Empty);
            comboBox_Note.ReadStack(RegKeyInputNote, string.Empty);

            // Code and note are blanked after their histories load, so the form opens with these
            // fields empty whatever ReadStack left in them.
            comboBox_Code.Text = string.Empty;
            comboBox_Note.Text = string.Empty;

            comboBox_Class.SelectedIndex = 0;
        }

        /// <summary>
        /// スタックファイルに保存
        /// </summary>
        protected void WriteStack()
        {
            comboBox_N.WriteStack();
            comboBox_E.WriteStack();
            comboBox_Z.WriteStack();
            comboBox_Name.WriteStack();
            // An empty code is not pushed onto the code stack. After a push the first stack item
            // is selected, whereas the note is written even when empty.
            if (comboBox_Code.Text != string.Empty)
            {
                comboBox_Code.WriteStack();
                comboBox_Code.SelectFirstStackItem();
            }



            comboBox_Note.WriteStack();
        }

        #endregion


        #region コンストラクタ
        /// <summary>
        /// Private, so derived forms cannot switch the name stack after construction.
        /// </summary>
        private bool IsInputInstrument
        {
            get
            {
                return m_IsInputInstrument;
            }
            set
            {
                m_IsInputInstrument = value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="mode"></param>
        public BaseInputCoordinateForm(bool mode)
        {
            // mode true makes the name box read the instrument-name stack (RegKeyInputInstName).
            InitializeComponent();
            Intialize(mode);
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 入力リスト
        /// </summary>
        public List<SurveyCoordinate> CoordinateList
        {
            get
            {
                // Returns the live list instance, so callers that add to it change the form's
                // list.
                return m_CoorinateList;
            }
            protected set
            {
                m_CoorinateList = value;
            }
        }

        /// <summary>
        /// スタック文字列
        /// </summary>
        public string StackRoot
        {
            get
            {
                // Only the N/E/Z stack keys depend on this; the name, code and note keys always
                // use m_Root.
                return m_StackRoot;
            }
            set
            {
                m_StackRoot = value;
            }
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        protected DataCenter DataCenter
        {
            get
            {
                return m_Instance;
            }
            set
            {
                m_Instance = value;
            }
        }

        /// <summary>
        /// 座標情報　idはオプション
        /// </summary>
        protected SurveyCoordinate CoordInput
        {
            get
            {
                return m_CoordInput;
            }
            set
            {
                m_CoordInput = value;
            }
        }

        /// <summary>
        /// 座標値
        /// </summary>
        protected Coordinate Coordinate
        {
            get
            {
                // Builds a new Coordinate on every read from the boxes' current Data, always in N,
                // E, Z order whether or not the boxes are swapped on screen.
                return new Coordinate(comboBox_N.Data, comboBox_E.Data, comboBox_Z.Data);
            }
        }

        protected bool SaveFlag
        {
            get
            {
                return m_SaveFlag;
            }
            set
            {
                m_SaveFlag = value;
            }
        }

        /// <summary>
        /// スタックファイル・ポイントNO
        /// （多重照会防止制御で使用するためパブリックに変更）
        /// </summary>
        public static string RegKeyInputPointName
        {
            get
            {
                // Static and built from m_Root alone, so other code can compute the same key
                // without an instance. Path.Combine joins the parts with the platform's directory
                // separator.
                return Path.Combine(m_Root, "InputPointName");
            }
        }

        public static string RegKeyInputInstName
        {
            get
            {
                return Path.Combine(m_Root, "PointNameInst");
            }
        }

        /// <summary>
        /// スタックファイル・コード
        /// </summary>
        internal static string RegKeyInputCode
        {
            get
            {
                return Path.Combine(m_Root, "InputCode");
            }
        }

        internal static string RegKeyInputNote
        {
            get
            {
                return Path.Combine(m_Root, "InputNote");
            }
        }

        internal string RegInputCoordN
        {
            get
            {
                // Instance-based, unlike the name/code/note keys, so each form can keep its own
                // coordinate history under StackRoot.
                return Path.Combine(StackRoot, "InputCoordN");
            }
        }

        internal string RegInputCoordE
        {
            get
            {
                return Path.Combine(StackRoot, "InputCoordE");
            }
        }

        internal string RegInputCoordZ
        {
            get
            {
                return Path.Combine(StackRoot, "InputCoordZ");
            }
        }
        #endregion

        #region 座標チェック
        /// <summary>
        /// 座標座標チェック
        /// </summary>
        /// <param name="coord">座標</param>
        public static bool CheckCoordOverRange(Coordinate coord)
        {
            // Fails with an error message when any axis is out of range. When the values are in
            // range, the result is the disk free space check, so true needs both checks to pass.
            if (CheckCoordOverRangeModule(coord) == false)
            {
                MesBox.Show(Resources.WarMes_CoordOverRange, MessageBoxIcon.Error);
                return false;
            }
            return JobManager.CheckDiskFreeSpace();
        }

        /// <summary>
        /// 座標値をチェックする
        /// </summary>
        /// <param name="coord">座標値</param>
        /// <returns>有効：true 無効：false</returns>
        private static bool CheckCoordOverRangeModule(Coordinate coord)
        {
            //南北値 N
            if (CheckCoordOverRange(coord.N, 9999999.999) == false)
            {
                // N and E share the limit 9999999.999; Z uses 9999.999. A value equal to the limit
                // passes.
                return false;
            }

            //東西値 E
            if (CheckCoordOverRange(coord.E, 9999999.999) == false)
            {
                return false;
            }

            //標高値 Z
            if (CheckCoordOverRange(coord.Z, 9999.999) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty value always passes. Otherwise the absolute value is converted to the
        /// configured distance unit before the comparison, so max applies to the number in that
        /// unit. With meters and max 9999.999, Z = -10000 gives 10000 &gt; 9999.999 and fails,
        /// while Z = -9999.5 passes.
        /// </summary>
        private static bool CheckCoordOverRange(Distance input, double max)
        {
            if (input == Distance.DataEmpty) return true;
            Distance dist = (Distance)Math.Abs(input);
            switch (ConstantData.DistanceUnit)
            {
                case DistanceUnit.IFeet:
                    dist = (Distance)dist.ToIFeet();
                    break;
                case DistanceUnit.UFeet:
                    dist = (Distance)dist.ToUFeet();
                    break;
                case DistanceUnit.Meter:
                    break;
            }
            if (dist > max)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 座標座標チェック
        /// </summary>
        /// <param name="coord">座標</param>
        protected bool CheckInputCoordData(Coordinate coord)
        {
            // A point name is required only while the name box is visible; a hidden name box skips
            // this check.
            if (comboBox_Name.Visible == true)
            {
                if (comboBox_Name.Text == string.Empty)
                {
                    MesBox.Show(Resources.MessageInputPointName, MessageBoxIcon.Exclamation);
                    comboBox_Name.Focus();
                    return false;
                }
            }

            // On failure, focus goes to whichever coordinate box is first on screen, taking the
            // N/E swap into account.
            if (CoordinateControl.CheckCoordinate(coord) == false)
            {
                MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
                //前後2つのコンボボックス
                ComboBoxCoordFirstFocus();
                return false;
            }
            return true;
        }

        protected bool CheckInputCoordDataWithPointType(Coordinate coord)
        {
            int iDimention;
            // Control classes are accepted only when CheckCoordinateDimension returns 1. Benchmark
            // classes are accepted for 1 or 3. Any other result is rejected, and the message
            // depends on whether the relevant boxes are editable. None and unknown classes are
            // never rejected here.
            PointType type = GetPointType(comboBox_Class.Text);

            switch (type)
            {
                case PointType.Control:
                    if (CoordinateControl.CheckCoordinateDimension(coord) != 1)
                    {
                        break;
                    }
                    // If N or E can still be edited, the user is asked to enter coordinates; if
                    // both are read-only, the warning says the point cannot be changed.
                    if (comboBox_N.ReadOnly == false || comboBox_E.ReadOnly == false)
                    {
                        MesBox.Show(Resources.WarMes_InputCoordWhenControlPt, MessageBoxIcon.Exclamation);
                        //前後2つのコンボボックス
                        ComboBoxCoordFirstFocus();
                        return false;
                    }
                    MesBox.Show(Resources.WarMes_NoChangeControl, MessageBoxIcon.Exclamation);
                    //前後2つのコンボボックス
                    ComboBoxCoordFirstFocus();
                    return false;
                case PointType.BenchMark:
                    iDimention = CoordinateControl.CheckCoordinateDimension(coord);
                    if (iDimention == 3 ||
                        iDimention == 1)
                    {
                        break;
                    }
                    // An editable Z box gets the missing-height message, a read-only one gets the
                    // cannot-change message; both focus Z.
                    if (comboBox_Z.ReadOnly == false)
                    {
                        MesBox.Show(Resources.WarMes_NoRecordNoHeight, MessageBoxIcon.Exclamation);
                        comboBox_Z.Focus();
                        return false;
                    }
                    MesBox.Show(Resources.WarMes_NoChangeBM, MessageBoxIcon.Exclamation);
                    comboBox_Z.Focus();
                    return false;
                case PointType.None:
                default:
                    //チェックなし
                    break;
            }

            return true;
        }

        protected bool CheckSameNameNotExist(SurveyCoordinate coordinate)
        {
            SurveyCoordinate coordOLD = new SurveyCoordinate();
            // Any same-name hit rejects the input. The existing record returned in coordOLD is not
            // used.
            if (CoordinateControl.CheckExistSameNameCoordinateByInput(
                m_Instance,
                coordinate, out coordOLD) == true)
            {
                MesBox.Show(Resources.MessageFailRecordSameName, MessageBoxIcon.Exclamation);
                comboBox_Name.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 同一名の基準点、水準点の存在チェック
        /// 既存基準点　and　ユーザ入力基準点
        /// 既存水準点　and  ユーザ入力水準点
        /// 座標入力画面のみで使用
        /// </summary>
        protected bool CheckSameNameNotExistBM_CP(SurveyCoordinate coord)
        {

            // Only benchmark and control classes are searched, passing type 2 and type 1
            // respectively to SearchCoordinateByType; every other class returns true.
            PointType type = GetPointType(comboBox_Class.Text);
            switch(type)
            {
                case PointType.BenchMark:
                    if (CheckSamenameFromDB(coord, 2))
                    {
                        MesBox.Show(Resources.MessageFailRecordSameName, MessageBoxIcon.Exclamation);
                        comboBox_Name.Focus();
                        return false;
                    }
                    break;
                case PointType.Control:
                    if (CheckSamenameFromDB(coord, 1))
                    {
                        MesBox.Show(Resources.MessageFailRecordSameName, MessageBoxIcon.Exclamation);
                        comboBox_Name.Focus();
                        return false;
                    }
                    break;
                default:
                    //チェック範囲外は必ず正常終了
                    break;
            }
            return true;
        }

        private bool CheckSamenameFromDB(SurveyCoordinate coord, int pointType)
        {
            List<SurveyCoordinate> listCoord =  CoordinateControl.SearchCoordinateByType(DataCenter, pointType);

            foreach (SurveyCoordinate elem in listCoord)
            {
                // A record with the same CoordID is not a duplicate, so saving an existing point
                // again under its own name passes.
                if (elem.PointName == coord.PointName &&
                    elem.CoordID != coord.CoordID)
                {
                    return true;
                }
            }
            return false;
        }

        protected PointNameStatus CheckSameNameOverWrite(ref SurveyCoordinate coordinate)
        {
            // 12.20. 同一ポイント名チェック
            PointNameStatus result = CheckSameNameOverWrite(m_Instance, ref coordinate);
            // Both branches return the same value; a kept duplicate additionally moves focus to
            // the name box.
            if (result == PointNameStatus.ExsitSamePointName)
            {
                comboBox_Name.Focus();
                return result;
            }
            return result;
        }

        private static PointNameStatus CheckSameNameOverWrite(
            BaseDataCenter instance,
            ref SurveyCoordinate coordinate)
        {
            SurveyCoordinate coordOLD = new SurveyCoordinate();
            // There are three outcomes. With no same-name record the result is UniquePointName.
            // With a same-name record from the same RecordedFunction, the user is asked: Yes
            // copies the old CoordID into coordinate and returns OverWrite, and No returns
            // ExsitSamePointName. A same-name record from a different function only shows a
            // warning and returns ExsitSamePointName.
            if (CoordinateControl.CheckExistSameNameCoordinateByInput(instance,
                coordinate, out coordOLD) == true)
            {
                if (coordinate.RecordedFunction == coordOLD.RecordedFunction)
                {
                    if (MesBox.Show(Resources.MessageConfirmOverWriteSameCoordinate,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        coordinate.CoordID = coordOLD.CoordID;
                        return PointNameStatus.OverWrite;
                    }

                    return PointNameStatus.ExsitSamePointName;
                }
                MesBox.Show(Resources.WarMes_UseInOtherMeasure, MessageBoxIcon.Warning);
                return PointNameStatus.ExsitSamePointName;
            }
            return PointNameStatus.UniquePointName;
        }

        protected bool CheckExsitCoordData()
        {
            // 値が入っている場合
            if (comboBox_N.Data != Distance.DataEmpty || comboBox_E.Data != Distance.DataEmpty)
            {
                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteInputData,
                                             MessageBoxIcon.Question))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 分類がなしかどうか
        /// </summary>
        protected static bool CheckClassNone(string input)
        {
            // An exact text match against the resource string decides.
            if (input == Resources.CoordinateClassificationNone)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 基準点の分類かどうか
        /// </summary>
        protected static bool CheckClassControlPoint(string input)
        {
            // Eight classes count as control points: the four control-point classes and the four
            // tripod grades. With the eight benchmark classes and "none", this covers all 17
            // entries of comboBox_Class.
            string[] resCheck =
            {
                Resources.CoordinateClass4ControlPoint,
                Resources.CoordinateClass3ControlPoint,
                Resources.CoordinateClass2ControlPoint,
                Resources.CoordinateClass1ControlPoint,
                Resources.CoordinateGrade4Trypod,
                Resources.CoordinateGrade3Trypod,
                Resources.CoordinateGrade2Trypod,
                Resources.CoordinateGrade1Trypod
            };
            foreach (string item in resCheck)
            {
                if (item == input)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 水準点の分類かどうか
        /// </summary>
        protected static bool CheckClassBenchmark(string input)
        {
            // Eight classes count as benchmarks: the simplified benchmark, four benchmark classes
            // and three benchmark grades.
            string[] resCheck =
            {
                Resources.CoordinateClassSimplifiedBenchmark,
                Resources.CoordinateClass4BenchMark,
                Resources.CoordinateClass3BenchMark,
                Resources.CoordinateClass2BenchMark,
                Resources.CoordinateClass1BenchMark,
                Resources.CoordinateGrade3BenchMark,
                Resources.CoordinateGrade2BenchMark,
                Resources.CoordinateGrade1BenchMark
            };
            foreach (string item in resCheck)
            {
                if (item == input)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 座標ログ出力
        protected void CoordinateLog(SurveyCoordinate coord)
        {
            // The marker comes from whatever the class box currently shows.
            CoordinateLog(m_Instance, coord, comboBox_Class.Text);
        }

        protected internal static void CoordinateLog(DataCenter instance, SurveyCoordinate coord, string classText)
        {
            // Without a DataCenter there is no log writer or station, so nothing is logged.
            if (instance == null)
            {
                return;
            }

            LogRecord log = new LogRecord(instance.LogWriter, instance.CurrentStation);
            string kindmark = CnvKindMark(classText);
            // The coordinate record is written between LogStart and LogEnd, with the class marker
            // attached.
            log.LogStart(TagNo.CrtPrmIO);
            log.LogOutDbCoord(coord, kindmark);
            log.LogEnd();
        }

        protected static string CnvKindMark(string className)
        {
            // Each of the 16 non-"none" class entries maps to a fixed marker; "none" or any other
            // text yields an empty string.
            if (className == Resources.CoordinateClass1ControlPoint) { return "K1C"; }
            if (className == Resources.CoordinateClass2ControlPoint) { return "K2C"; }
            if (className == Resources.CoordinateClass3ControlPoint) { return "K3C"; }
            if (className == Resources.CoordinateClass4ControlPoint) { return "K4C"; }
            if (className == Resources.CoordinateClass1BenchMark) { return "S1C"; }
            if (className == Resources.CoordinateClass2BenchMark) { return "S2C"; }
            if (className == Resources.CoordinateClass3BenchMark) { return "S3C"; }
            if (className == Resources.CoordinateClass4BenchMark) { return "S4C"; }
            if (className == Resources.CoordinateClassSimplifiedBenchmark) { return "SSC"; }
            if (className == Resources.CoordinateGrade1Trypod) { return "T1G"; }
            if (className == Resources.CoordinateGrade2Trypod) { return "T2G"; }
            if (className == Resources.CoordinateGrade3Trypod) { return "T3G"; }
            if (className == Resources.CoordinateGrade4Trypod) { return "T4G"; }
            if (className == Resources.CoordinateGrade1BenchMark) { return "S1G"; }
            if (className == Resources.CoordinateGrade2BenchMark) { return "S2G"; }
            if (className == Resources.CoordinateGrade3BenchMark) { return "S3G"; }
            return "";
        }

        #endregion

        #region メソッド
        /// <summary>
        /// 前後2つのコンボボックスでフォーカス移動
        /// </summary>
        protected void ComboBoxCoordFirstFocus()
        {
            // When N and E are swapped, E sits in the first position, so it receives focus.
            if (m_ReLocation == false)
            {
                comboBox_N.Focus();
            }
            else
            {
                comboBox_E.Focus();
            }
        }

        /// <summary>
        /// 点種別
        /// </summary>
        /// <param name="type"></param>
        protected PointType GetPointType(string type)
        {
            // Checked in the order none, benchmark, control. Text matching no class also gives
            // None, so such a point skips the type and duplicate checks.
            if (CheckClassNone(type) == true)
                return PointType.None;

            if (CheckClassBenchmark(type) == true)
                return PointType.BenchMark;

            if (CheckClassControlPoint(type) == true)
                return PointType.Control;

            return PointType.None;
        }

        protected void InitializeComboBoxInputData()
        {
            // 名称を表示
            if (CoordInput.PointName.Length > 0)
            {
                comboBox_Name.Text = CoordInput.PointName;
            }
            else
            {
                comboBox_Name.SelectFirstStackItem();
                comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
            }

            // 座標値を設定
            comboBox_N.Data = CoordInput.Coordinate.N;
            comboBox_E.Data = CoordInput.Coordinate.E;
            comboBox_Z.Data = CoordInput.Coordinate.Z;

            // 編集不可を設定
            if (CoordinateControl.CheckPointTypeT(CoordInput.Type, 352))
            {
                comboBox_N.ReadOnly = true;
                comboBox_E.ReadOnly = true;
                if (!CoordinateControl.CheckPointTypeT(
                        CoordInput.Type,
                        256)
                    )
                {
                    comboBox_Z.ReadOnly = true;
                }
            }

            comboBox_Code.Text = CoordInput.PointCode;
            comboBox_Note.Text = CoordInput.Note;
        }

        #endregion

        #region イベント
        private void Event_ButtonCodeList_Click(Object sender, EventArgs e)
        {
            try
            {
                // With ShowFlag set, the code list opens as a modal dialog and is disposed
                // afterwards. Otherwise it is shown as a page through MoveToThePage. On OK the
                // current code is pushed to the stack before being replaced.
                if (ShowFlag == true)
                {
                    using (CodeListSelectForm codeListForm = new CodeListSelectForm())
                    {
                        if (DialogResult.OK == codeListForm.ShowDialog())
                        {
                            //ラストコード格納
                            comboBox_Code.WriteStack();
                            comboBox_Code.Text = codeListForm.SelectedCode.Code;
                        }
                    }
                    return;
                }

                if (m_CodeList == null)
                {
                    m_CodeList = new CodeListSelectForm();
                    m_CodeList.CoordListClick += new EventHandler(codeListForm_ButtonOK_Click);
                    this.Add(m_CodeList);
                }
                MoveToThePage(m_CodeList);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of leaving the click handler.
                ExceptionMessage.Show(ex);
            }
        }

        private void codeListForm_ButtonOK_Click(object sender, EventArgs e)
        {
            //ラストコード格納
            comboBox_Code.WriteStack();
            comboBox_Code.Text = m_CodeList.SelectedCode.Code;
        }
        #endregion

        #region オーバーライドイベント
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Drawing errors are shown instead of propagating out of the paint path.
                Draw(draw);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Draw(DrawDraw draw)
        {
            // Draws a downward arrow for the first axis and a rightward arrow for the second axis
            // at fixed pixel positions, with the axis labels beside the arrowheads and the
            // coordinate system name between them.
            draw.DrawLineArrow(new Point(20, 15), new Point(20, 68));
            draw.DrawString(new Point(10, 78), AppResources.GetLabelFirstAxis());

            draw.DrawLineArrow(new Point(15, 20), new Point(80, 20));
            draw.DrawString(new Point(85, 25), AppResources.GetLabelSecondAxis());

            draw.DrawString(new Point(30, 50), AppResources.CoordinateSystem, DrawDraw.TextPosition.Center);
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The name stack is reloaded here only in the page mode, not when ShowFlag is set.
                if (ShowFlag == false)
                {
                    OnReadPointNameStack();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Re-run on every activation, so changes to the order or code display settings take
            // effect when the form comes back into view.
            InitialComboBoxLocation();
            OnInitalCodeVisible();
        }
        #region OnActivatedEvent
        protected virtual void OnInitalCodeVisible()
        {
            InportExportPrmIO prm = new InportExportPrmIO();
            prm.Read();
            // The code label, combo box and list button are shown or hidden together according to
            // the DspCode setting.
            label_Code.Visible = prm.DspCode;
            comboBox_Code.Visible = prm.DspCode;
            button_CodeList.Visible = prm.DspCode;
        }
        #endregion
        protected virtual void OnReadPointNameStack()
        {
            // The typed name is saved and restored around ReadStack, so reloading the history does
            // not lose the user's entry.
            string tmp_PointName = comboBox_Name.Text;
            comboBox_Name.JobDepend = true;
            comboBox_Name.ReadStack(RegKeyInputPointName, string.Empty);
            comboBox_Name.Text = tmp_PointName;
        }

        protected void ActiveControlComboBoxCoord()
        {
        }
        #endregion

        protected void DrawFace2(TSRawData input)
        {
            // Only the target height is kept from the raw data.
            m_TargetHeight = input.TargetHeight;
        }

        private void DrawFace2Main()
        {
        }


        private void button_CodeList_Click(object sender, EventArgs e)
        {
            Event_ButtonCodeList_Click(sender, e);
        }

        private void comboBox_Name_Validated(object sender, EventArgs e)
        {
            try
            {
                // Runs only while the form is visible, so validation during hiding or closing does
                // nothing; errors are shown instead of thrown.
                if (this.Visible == true)
                {
                    DrawFace2Main();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void comboBox_Code_Validated(object sender, EventArgs e)
        {
            try
            {
                // Runs only while the form is visible, like the name box handler.
                if (this.Visible == true)
                {
                    DrawFace2Main();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer-created combo boxes were built with the components container, so
            // disposing it releases them.
            if (disposing) { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        // メモ : 以降のメソッドの記述には、デザイナが必須です。
        // 変更するには、デザイナを使用してください。
        // コード エディタで変更しないでください。

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputCoordinateForm));
            this.comboBox_Class = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Note = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_CodeList = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_Code = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Class = new System.Windows.Forms.Label();
            this.label_Note = new System.Windows.Forms.Label();
            this.label_Code = new System.Windows.Forms.Label();
            this.comboBox_Z = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_E = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_N = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_CoordZ = new System.Windows.Forms.Label();
            this.label_CoordE = new System.Windows.Forms.Label();
            this.label_CoordN = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Class);
            this.panel_Top.Controls.Add(this.button_CodeList);
            this.panel_Top.Controls.Add(this.comboBox_Note);
            this.panel_Top.Controls.Add(this.comboBox_Code);
            this.panel_Top.Controls.Add(this.label_Class);
            this.panel_Top.Controls.Add(this.label_Note);
            this.panel_Top.Controls.Add(this.label_Code);
            this.panel_Top.Controls.Add(this.comboBox_Z);
            this.panel_Top.Controls.Add(this.comboBox_E);
            this.panel_Top.Controls.Add(this.comboBox_N);
            this.panel_Top.Controls.Add(this.comboBox_Name);
            this.panel_Top.Controls.Add(this.label_CoordZ);
            this.panel_Top.Controls.Add(this.label_CoordE);
            this.panel_Top.Controls.Add(this.label_CoordN);
            this.panel_Top.Controls.Add(this.label_Name);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // comboBox_Class
            // 
            this.comboBox_Class.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
            this.comboBox_Class.Name = "comboBox_Class";
            this.comboBox_Class.Null = true;
            this.comboBox_Class.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Class.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Note
            // 
            this.comboBox_Note.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Note.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Note.JobDepend = true;
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            this.comboBox_Note.Name = "comboBox_Note";
            this.comboBox_Note.Null = true;
            this.comboBox_Note.TwoByte = (ObveDex.Mobile.UIParts.StringType.TwoByte | ObveDex.Mobile.UIParts.StringType.ASCII);
            this.comboBox_Note.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // button_CodeList
            // 
            this.button_CodeList.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_CodeList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            this.button_CodeList.Name = "button_CodeList";
            this.button_CodeList.TabStop = false;
            this.button_CodeList.Click += new System.EventHandler(this.button_CodeList_Click);
            // 
            // comboBox_Code
            // 
            this.comboBox_Code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Code.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Code.JobDepend = true;
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            this.comboBox_Code.Name = "comboBox_Code";
            this.comboBox_Code.Null = true;
            this.comboBox_Code.TwoByte = (ObveDex.Mobile.UIParts.StringType.TwoByte | ObveDex.Mobile.UIParts.StringType.ASCII);
            this.comboBox_Code.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_Code.Validated += new System.EventHandler(this.comboBox_Code_Validated);
            // 
            // label_Class
            // 
            resources.ApplyResources(this.label_Class, "label_Class");
            this.label_Class.Name = "label_Class";
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            this.label_Note.Name = "label_Note";
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
            // 
            // comboBox_Z
            // 
            this.comboBox_Z.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Z.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Z.JobDepend = true;
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            this.comboBox_Z.Max = 9999.99;
            this.comboBox_Z.Min = -999.99;
            this.comboBox_Z.Name = "comboBox_Z";
            this.comboBox_Z.Null = true;
            this.comboBox_Z.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_E
            // 
            this.comboBox_E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_E.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_E.JobDepend = true;
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            this.comboBox_E.Max = 9999999.99;
            this.comboBox_E.Min = -9999999.99;
            this.comboBox_E.Name = "comboBox_E";
            this.comboBox_E.Null = true;
            this.comboBox_E.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_N
            // 
            this.comboBox_N.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_N.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_N.JobDepend = true;
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            this.comboBox_N.Max = 9999999.99;
            this.comboBox_N.Min = -9999999.99;
            this.comboBox_N.Name = "comboBox_N";
            this.comboBox_N.Null = true;
            this.comboBox_N.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.JobDepend = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_Name.Validated += new System.EventHandler(this.comboBox_Name_Validated);
            // 
            // label_CoordZ
            // 
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            this.label_CoordZ.Name = "label_CoordZ";
            // 
            // label_CoordE
            // 
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            this.label_CoordE.Name = "label_CoordE";
            // 
            // label_CoordN
            // 
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            this.label_CoordN.Name = "label_CoordN";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // BaseInputCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "BaseInputCoordinateForm";
            this.PanelButton = false;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected Label label_Name;
        protected Label label_CoordN;
        protected Label label_CoordE;
        protected Label label_CoordZ;
        protected ComboBoxString comboBox_Name;
        protected ComboBoxDistance comboBox_N;
        protected ComboBoxDistance comboBox_E;
        protected ComboBoxDistance comboBox_Z;
        protected Label label_Code;
        protected Label label_Note;
        protected Label label_Class;
        protected ComboBoxString comboBox_Note;
        protected BaseButton button_CodeList;
        protected ComboBoxString comboBox_Code;
        protected ComboBoxString comboBox_Class;


        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose(true).
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
