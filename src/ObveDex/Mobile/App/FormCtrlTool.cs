/*
 * Wraps survey points and road positions so a form control measurement screen can read them, and
 * supplies helpers for its lists and icon combo boxes. RoadPositionEx.Calculate projects a measure
 * point onto a cross section and adds that section's cumulative distance. ComposedPointEx and
 * RefMeasureCalcData copy values out of a source object into read-only properties, and
 * ComposedPointEx also keeps the source so it can be handed back. FormCtrlTool's static methods
 * tolerate null lists and bad indexes by returning -1, null or an empty string instead of
 * throwing. Those methods match points by Code, ComposedPntID or BuildFormID plus Code.
 */
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.App;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// RoadPosition，FromCenterLine拡張クラス
    /// </summary>
    public class RoadPositionEx
    {        
        #region  インスタンス

        /// <summary>
        /// 計算した矯正位置から線路上までの距離を設定（管理点表示/計測用）
        /// </summary>
        private Coordinate m_ReflectPoint;
        
        /// <summary>
        /// 中心線からの距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        private Distance m_CLLength = Distance.DataEmpty;

        /// <summary>
        /// 断面からの差を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        private Distance m_CumulativeDistDiff = Distance.DataEmpty;
        
        /// <summary>
        /// 水平距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        private Distance m_CumulativeDist = Distance.DataEmpty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// FromXSectionResultからのインスタンス生成
        /// </summary>
        /// <param name="input">変換するインスタンス</param>
        public RoadPositionEx(FromXSectionResult input)
        {
            // Only these three values come from the cross-section result; CumulativeDist keeps
            // DataEmpty until a caller such as Calculate assigns it.
            CLLength = input.FromCenterLine;
            CumulativeDistDiff = input.FromXSection;
            ReflectPoint = input.ReflectPoint;
        }

        /// <summary>
        /// RoadPositionからのインスタンス生成
        /// </summary>
        /// <param name="input">変換するインスタンス</param>
        public RoadPositionEx(RoadPosition input)
        {
            // From a RoadPosition, OffsetDist becomes CLLength, while CumulativeDistDiff stays
            // DataEmpty and ReflectPoint keeps its default.
            CumulativeDist = input.CumulativeDist;
            CLLength = input.OffsetDist;
        }

        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public RoadPositionEx() { }
        #endregion

        #region プロパティ
        /// <summary>
        /// 中心線からの距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        public Distance CLLength
        {
            get { return m_CLLength; }
            // The setter is internal, so code outside this assembly can only read the value; the
            // same holds for the other three properties.
            internal set { m_CLLength = value; }
        }

        /// <summary>
        /// 断面からの差を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        public Distance CumulativeDistDiff
        {
            get { return m_CumulativeDistDiff; }
            internal set { m_CumulativeDistDiff = value; }
        }

        /// <summary>
        /// 水平距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        public Distance CumulativeDist
        {
            get { return m_CumulativeDist; }
            internal set { m_CumulativeDist = value; }
        }

        /// <summary>
        /// 計算した矯正位置から線路上までの距離を設定（管理点表示/計測用）
        /// </summary>
        public Coordinate ReflectPoint
        {
            get { return m_ReflectPoint; }
            internal set { m_ReflectPoint = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 座標からXSection基準の中心線からの距離と中心線上に下ろした垂線を求める
        /// </summary>
        /// <param name="baseXSeciton">基本断面</param>
        /// <param name="measurePoint">計測点</param>
        public static RoadPositionEx Calculate(XSection baseXSeciton, Coordinate measurePoint)
        {
            // A point is used only when IsExist2D passes; otherwise the method returns null, so
            // every caller has to check the result before use.
            if (new SurveyCoordinate(measurePoint).IsExist2D())
            {
                // 平面にて、XSectionのLineとの垂線による距離を求める
                FromXSectionResult fromLine = FromXSection.Calculate(baseXSeciton, measurePoint);

                // RoadPositionに沿ってPositionを求める
                RoadPositionEx posData = new RoadPositionEx(fromLine);
                // XSectionのDistを足し込んで距離を算出する
                posData.CumulativeDist = baseXSeciton.CumulativDist + fromLine.FromXSection;
                return posData;
            }
            else
            {
                return null;
            }
        }
        #endregion

    }

    /// <summary>
    /// ComposedPoint拡張クラス
    /// </summary>
    public class ComposedPointEx
    {
        #region インスタンス
        /// <summary>
        /// ComposedPoint
        /// </summary>
        private ComposedPoint m_ComposedPoint = null;

        /// <summary>
        /// 制御点設定
        /// </summary>
        private bool m_Control = false;

        /// <summary>
        /// Copied from the source point; it has no setter, so it changes only through
        /// SetComposedPoint or Empty.
        /// </summary>
        private bool m_MeasuredFormCtrl = false;

        /// <summary>
        /// 中心線からの距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        private Distance m_CLLength = Distance.DataEmpty;

        /// <summary>
        /// 座標軸に対する点の名前を取得
        /// 数値なし：string.Empty（値は""）
        /// </summary>
        private string m_Code = string.Empty;

        /// <summary>
        /// 座標取得
        /// </summary>
        private Coordinate m_Coordinate = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
        
        /// <summary>
        /// 高さを取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        private Distance m_Height = Distance.DataEmpty;
        #endregion

        #region コンストラクタ
        public ComposedPointEx(){}
        public ComposedPointEx(ComposedPoint input)
        {
            // input must not be null, because SetComposedPoint reads its members directly.
            SetComposedPoint(input);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 中心線からの距離を取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        public Distance CLLength
        {
            get { return m_CLLength; }
        }

        /// <summary>
        /// 座標軸に対する点の名前を取得
        /// 数値なし：string.Empty（値は""）
        /// </summary>
        public string Code
        {
            get { return m_Code; }
        }

        /// <summary>
        /// 制御点設定
        /// </summary>
        bool Control
        {
            // With no access modifier this property is private, so only code inside
            // ComposedPointEx can read it.
            get { return m_Control; }
        }

        /// <summary>
        /// 座標を取得
        /// 数値なし：(BaseData.Distance.DataEmpty,BaseData.Distance.DataEmpty,BaseData.Distance.DataEmpty)
        /// </summary>
        public Coordinate Coordinate
        {
            get { return m_Coordinate; }
        }

        /// <summary>
        /// 高さを取得
        /// 数値なし：BaseData.Distance.DataEmpty
        /// </summary>
        public Distance Height
        {
            get { return m_Height; }
        }

        public bool MeasuredFormCtrl
        {
            get { return m_MeasuredFormCtrl; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// プロパティを無効化する
        /// </summary>
        public void Empty()
        {
            // Every field returns to its initial value and the source reference is dropped, so
            // GetComposedPoint returns null after this call.
            m_CLLength = Distance.DataEmpty;
            m_Code = string.Empty;
            m_Control = false;
            m_Coordinate = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
            m_Height = Distance.DataEmpty;
            m_MeasuredFormCtrl = false;
            m_ComposedPoint = null;
        }

        /// <summary>
        /// ComposedPointからComposedPointExへの格納を行う
        /// </summary>
        public void SetComposedPoint(ComposedPoint input)
        {
            // The values are read once, when this method runs; reassigning a property on input
            // later does not change the fields here.
            this.m_CLLength = input.CLLength;
            this.m_Code = input.Code;
            this.m_Control = input.Control;
            this.m_Coordinate = input.Coordinate;
            this.m_Height = input.Height;
            this.m_MeasuredFormCtrl = input.MeasuredFormCtrl;
            // The original object is kept so GetComposedPoint returns that same instance, not one
            // rebuilt from the copied fields.
            this.m_ComposedPoint = input;
        }

        /// <summary>
        /// ComposedPointExからComposedPointへの戻しを行う
        /// </summary>
        public ComposedPoint GetComposedPoint()
        {
            // Returns null for an object made with the parameterless constructor or after Empty.
            return this.m_ComposedPoint;
        }
        #endregion

    }


    /// <summary>
    /// 基準計測画面計算データクラス
    /// </summary>
    public class RefMeasureCalcData
    {
        #region ComposedPoint
        /// <summary>
        /// 高さ受け渡し用（基準点・基準高を参照）
        /// </summary>
        private Distance m_HeightPlan = Distance.DataEmpty;

        /// <summary>
        /// 高さ受け渡し用（今回計測した高さ）
        /// </summary>
        private Distance m_HeightMeasure = Distance.DataEmpty;

        /// <summary>
        /// 中心線からの距離受け渡し用（基準点・基準高を参照）
        /// </summary>
        private Distance m_CLLengthPlan = Distance.DataEmpty;

        /// <summary>
        /// 中心線からの距離受け渡し用（今回計測した距離）
        /// </summary>
        private Distance m_CLLengthMeasure = Distance.DataEmpty;
         
        /// <summary>
        /// 中心線からの距離受け渡し用（基準点・基準高を参照）
        /// </summary>
        private Distance m_CLDiffHeightPlan = Distance.DataEmpty;

        /// <summary>
        /// 中心線からの距離受け渡し用（今回計測した距離）
        /// </summary>
        private Distance m_CLDiffHeightMeasure = Distance.DataEmpty;

        /// <summary>
        /// These six properties are read-only; their values change only when GetViewData runs.
        /// </summary>
        public Distance HeightPlan
        {
            get { return this.m_HeightPlan; }
        }

        public Distance HeightMeasure
        {
            get { return this.m_HeightMeasure; }
        }

        public Distance CLLengthPlan
        {
            get { return this.m_CLLengthPlan; }
        }

        public Distance CLLengthMeasure
        {
            get { return this.m_CLLengthMeasure; }
        }

        public Distance CLDiffHeightPlan
        {
            get { return this.m_CLDiffHeightPlan; }
        }
        public Distance CLDiffHeightMeasure
        {
            get { return this.m_CLDiffHeightMeasure; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RefMeasureCalcData()
        {
        }

        #endregion

        #region メソッド
        /// <summary>
        /// Copies all six plan and measure values from viewData into this object, overwriting
        /// earlier ones; viewData must not be null.
        /// </summary>
        public void GetViewData(FormControlView viewData)
        {
            this.m_HeightPlan = viewData.HeightPlan;
            this.m_HeightMeasure = viewData.HeightMeasure;

            this.m_CLLengthPlan = viewData.CLLengthPlan;
            this.m_CLLengthMeasure = viewData.CLLengthMeasure;

            this.m_CLDiffHeightPlan = viewData.CLDiffHeightPlan;
            this.m_CLDiffHeightMeasure = viewData.CLDiffHeightMeasure;

        }

        #endregion
    }

    /// <summary>
    /// FormCtrl用地図IVew選択データクラス
    /// </summary>
    public class FormCtrlMapSelectData
    {
        /// <summary>
        /// 候補点データ格納用
        /// </summary>
        private List<ComposedPoint> m_PntList;
        
        /// <summary>
        /// 厚さ用画像データ格納用
        /// </summary>
        private CadIconEntity m_ThicknessPntIcon;

        /// <summary>
        /// 厚さ用測点データ格納用
        /// </summary>
        private ComposedPoint m_ThicknessPnt;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlMapSelectData(){	}

        /// <summary>
        /// The list is stored and returned as given; the constructor sets nothing, so it is null
        /// until assigned.
        /// </summary>
        public List<ComposedPoint> PntList
        {
            set { this.m_PntList = value; }
            get { return this.m_PntList; }
        }

        /// <summary>
        /// Plain storage with no checks; like ThicknessPnt, it is null until a caller assigns it.
        /// </summary>
        public CadIconEntity ThicknessPntIcon
        {
            set { this.m_ThicknessPntIcon = value; }
            get { return this.m_ThicknessPntIcon; }
        }

        public ComposedPoint ThicknessPnt
        {
            set { this.m_ThicknessPnt = value; }
            get { return this.m_ThicknessPnt; }
        }
    }

    /// <summary>
    /// ComposedPoint拡張クラス
    /// </summary>
    public class ComposedPointRegio : ComposedPoint
    {
        #region インスタンス
        /// <summary>
        /// REGIO名称
        /// </summary>
        private string m_regioName;
        
        #endregion

        #region コンストラクタ
        public ComposedPointRegio() { }
        /// <summary>
        /// The base constructor takes the point's data; RegioName is not set here and stays null
        /// until assigned.
        /// </summary>
        public ComposedPointRegio(ComposedPoint input) : base(input) { }
        #endregion

        /// <summary>
        /// REGIO名称
        /// </summary>
        public string RegioName
        {
            get { return m_regioName; }
            set { this.m_regioName = value; }
        }
    }    

    /// <summary>
    /// 置換管理計測画面ツールクラス
    /// </summary>
    public class FormCtrlTool
    {
        #region 静的メソッド
        /// <summary>
        /// PointList検索用＋Nullineで取りやめ
        /// </summary>
        public static int FindIndexByName(List<ComposedPoint> listCmp, string pointName)
        {
            // -1 means either a null list or no match, the same value FindIndex returns on a miss.
            int index = -1;
            if (listCmp != null)
            {
                // Returns the first point whose Code equals pointName with ordinal, case-sensitive
                // string comparison; a null pointName matches only a point whose Code is null.
                index = listCmp.FindIndex(cp => cp.Code == pointName);
            }
            return index;
        }

        /// <summary>
        /// リストの指定位置のComposedPointを取得する
        /// ArgumentOutOfRangeExecptionを排除する
        /// </summary>
        public static ComposedPoint GetComposedPoint(List<ComposedPoint> listCmp, int index)
        {
            // Both bounds are checked, so a negative index or one equal to Count gives null; for a
            // list of 3, index 3 returns null.
            if (listCmp != null && 0 <= index && index < listCmp.Count)
            {
                return listCmp[index];
            }
            return null;
        }

        /// <summary>
        /// 基準計測測点リストの指定位置のFormControlMeasurePointを取得する
        /// ArgumentOutOfRangeExecptionを排除する
        /// </summary>
        public static FormControlMeasurePoint GetFormControlMeasurePointIndex(List<FormControlMeasurePoint> measurePointList, int index)
        {
            if (measurePointList != null && 0 <= index && index < measurePointList.Count)
            {
                return measurePointList[index];
            }
            return null;
        }
        
        /// <summary>
        /// PointList検索用＋CompsedPointで取りやめ
        /// </summary>
        public static int FindIndexByComposedPoint(List<FormControlMeasurePoint> measurePointList, ComposedPoint cmpPnt)
        {
            // A linear scan for the first entry whose TargetPointCode equals cmpPnt.Code; a null
            // list or point gives -1.
            int index = -1;
            if (measurePointList != null && cmpPnt != null)
            {
                for (int i = 0; i < measurePointList.Count; i++)
                {
                    if (measurePointList[i].TargetPointCode == cmpPnt.Code)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// cmpPntと同じComposedPntIDのComposedPoinの取得
        /// </summary>
        public static ComposedPoint GetComposedPointByComposedPntID(List<ComposedPoint> listCmp, ComposedPoint cmpPnt)
        {
            if (cmpPnt != null && listCmp != null)
            {
                // Matches on ComposedPntID only and returns the first hit, or null when none
                // matches.
                return listCmp.Find(cp => cp.ComposedPntID == cmpPnt.ComposedPntID);
            }
            return null;
        }

        /// <summary>
        /// ComposedPointExのコンバート
        /// </summary>
        public static ComposedPoint GetComposedPntPoint(ComposedPointEx input)
        {
            // A null wrapper gives null; otherwise this returns the wrapped source point, which is
            // also null after Empty.
            if (input == null)
            {
                return null;
            }
            return input.GetComposedPoint();
        }

        /// <summary>
        /// リストの指定位置のComposedPoitRegioを取得する
        /// ArgumentOutOfRangeExecptionを排除する
        /// </summary>
        public static ComposedPointRegio GetComposedPointRegioIndex(List<ComposedPointRegio> regioPointList, int index)
        {
            // Same bounds rule as GetComposedPoint, applied to a list of ComposedPointRegio.
            if (regioPointList != null && 0 <= index && index < regioPointList.Count)
            {
                return regioPointList[index];
            }
            return null;
        }

        /// <summary>
        /// ComposedPointからXSectionDataに変換する
        /// </summary>
        public static XSectionData FindXSectionDataByComposedPoint(ComposedPoint cmp)
        {
            // Searches the global list in order and returns the first XSectionData whose cross
            // section holds a point with the same ComposedPntID as cmp; a null cmp always ends in
            // null.
            List<XSectionData> list = XSectionControlEx.GetGlobalXSectionDataList();
            if (list != null)
            {
                foreach (XSectionData xsectData in list)
                {
                    if (GetComposedPointByComposedPntID(xsectData.XSection.ComposedPoints, cmp) != null)
                    {
                        return xsectData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// cmpPntと同じFormID・Codeの測点を持つTargetDataの位置を取得する
        /// </summary>
        public static int FindIndexByComposedPoint(List<RecordModuleData.TargetData> itemsPntList, ComposedPoint cmpPnt, ComposedPoint cmpPntRef)
        {
            // A target qualifies when any of its points shares BuildFormID and Code with cmpPnt;
            // when a reference point is given, the same target must also hold a point matching it.
            if (itemsPntList != null && cmpPnt != null)
            {
                for (int i = 0; i < itemsPntList.Count; i++)
                {

                    RecordModuleData.TargetData data = itemsPntList[i];

                    if (data.pntList != null)
                    {
                        for (int j = 0; j < data.pntList.Count; j++)
                        {
                            ComposedPoint tmpCmp = GetComposedPoint(data.pntList, j);

                            if (tmpCmp != null && tmpCmp.BuildFormID == cmpPnt.BuildFormID && tmpCmp.Code == cmpPnt.Code)
                            {
                                // A ComposedPntID of 0 is treated as no reference, so the first
                                // target with a matching point is returned at once.
                                if (cmpPntRef != null && cmpPntRef.ComposedPntID != 0)
                                {
                                    // When the reference check fails, the scan moves on to later
                                    // targets; for example, with cmpPnt (form 5, code X) and
                                    // cmpPntRef (form 5, code Y, ID 9), a target holding only X
                                    // fails and a later target holding X and Y returns its index.
                                    if (CheckByComposedPoint(data, cmpPntRef))
                                    {
                                        return i;
                                    }
                                }
                                else
                                {
                                    return i;
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 格納されているTargetDataのpntListの中にcmpPntRef.pntCDと一致するか判定する
        /// </summary>
        private static bool CheckByComposedPoint(RecordModuleData.TargetData data, ComposedPoint cmpPntRef)
        {
            // Matching uses BuildFormID and Code, not ComposedPntID, even though the caller tests
            // ComposedPntID; a match with any one point in the target is enough.
            if (data.pntList != null && cmpPntRef != null)
            {
                //前後線のいずれかが同じであればOK
                for (int i = 0; i < data.pntList.Count; i++)
                {
                    ComposedPoint cmpPnt = GetComposedPoint(data.pntList, i);
                    if (cmpPnt != null && cmpPnt.BuildFormID == cmpPntRef.BuildFormID && cmpPnt.Code == cmpPntRef.Code)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// BaseComboBoxのIndexとStringの取得用
        /// </summary>
        public static string GetComboBoxIndexString(BaseComboBox comboBox)
        {
            if (comboBox != null)
            {
                // IconSelectIndex is checked against the item count, so a value such as -1 yields
                // an empty string.
                int tmp = comboBox.IconSelectIndex;
                if (0 <= tmp && tmp < comboBox.IconViewItem.Count)
                {
                    return comboBox.IconViewItem[tmp].Text;
                }
            }
            return string.Empty;
        }
 

         /// <summary>
        /// BaseComboBoxのIndexとStringの取得用
        /// </summary>
        public static string GetComboBoxIndexString(BaseComboBox comboBox, int index)
        {
            // The explicit index gets the same bounds check, so an index outside the items gives
            // an empty string.
            if (comboBox != null && 0 <= index && index < comboBox.IconViewItem.Count)
            {
                return comboBox.IconViewItem[index].Text;
            }
            return string.Empty;
        }
            
        /// <summary>
        /// BaseComboBoxの選択項目のアイコンが未設定か判定する
        /// </summary>
        public static bool CheckSelectedIndexIcon(BaseComboBox comboBox)
        {
            if (comboBox != null)
            {
                int tmp = comboBox.IconSelectIndex;
                if (0 <= tmp && tmp < comboBox.IconViewItem.Count)
                {
                    // Returns false when the selected item's ImageIndex is 2 and true for any
                    // other value; no valid selection also gives false.
                    return (comboBox.IconViewItem[tmp].ImageIndex == 2 ? false : true);
                }
            }
            return false;
        }
        
        /// <summary>
        /// ComboBoxのアイコンを設定する
        /// </summary>
        public static bool SetSelectedIndexIcon(ref ComboBoxString comboBox, int index)
        {
            // Only a visible combo box is changed; the item gets ImageIndex 2, which
            // CheckSelectedIndexIcon then reports as false, and DispSelectItem(false) is called
            // after the change.
            if (comboBox != null && 0 <= index && index < comboBox.IconViewItem.Count && comboBox.Visible == true)
            {
                comboBox.IconViewItem[index].ImageIndex = 2;
                comboBox.DispSelectItem(false);
                return true;
            }
            return false;
        }
    
        /// <summary>
        /// ComboBoxのアイコンを設定する
        /// </summary>
        public static bool SetSelectedIndexIcon(ref ComboBoxString comboBox)
        {
            // IconSelectIndex is read before the overload's null check, so comboBox must not be
            // null here.
            return SetSelectedIndexIcon(ref comboBox, comboBox.IconSelectIndex);
        }
     
        /// <summary>
        /// ComboBoxにアイコン付きの項目を追加する
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="code">項目の文字列</param>
        /// <param name="imageIndex">アイコンの番号</param>
        public static bool SetComboBoxIcon(ref ComboBoxString comboBox, string code, int imageIndex) 
        {
            // The item is appended at the end with the given ImageIndex unchecked; false is
            // returned only for a null combo box.
            if (comboBox != null)
            {
                ListViewItem li = new ListViewItem();
                li.Text = code;
                li.ImageIndex = imageIndex;
                comboBox.IconViewItem.Add(li);
                return true;
            }
            return false;
        }
        #endregion
    }
}
