using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Cad;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.FormControl;

namespace ObveDex.Mobile.App
{
    public sealed class FormCtrlConfForm : BaseFormNextPrev
    {
        private RecordModuleData m_Data = null;
        private CadDraw m_CadDraw = null;
        private FormCtrlItemType m_ItemType;
        private List<FormCtrlItemType> m_ItemTypeList = new List<FormCtrlItemType>();
        private List<FormCtrlTarget> m_TargetList = new List<FormCtrlTarget>();
        //- 選択されてる座標データ格納用
        private FormCtrlMapSelectData m_FormCtrlMapSelectData = null;
        private MenuItem m_MenuItem_Thickness = null;
        private bool m_ComboBoxBlock = false;


        public FormCtrlConfForm(RecordModuleData data)
        {
            try
            {
                InitializeComponent();
                m_Data = data;
                // Created before any handler runs, because the selection handlers read and assign
                // PntList on it.
                FormCtrlMapSelectData = new FormCtrlMapSelectData();
                this.Text = m_Data.GetFormTitle();

                SetControl();
                // CadDraw wraps the section control and is shared by every draw and erase call in
                // this form.
                m_CadDraw = new CadDraw(xSectionCadControl);

                this.xSectionCadControl.Label_XSection.Location = new Point(80, 290);
                SetMapPropertyMenu();
                SetComboBox_ReadOnly(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void SetControl()
        {
            this.Text = m_Data.GetFormTitle();
            m_Data.SetComboIcon(this.comboBox_CtlTarget);
            m_Data.SetComboIcon(this.comboBox_CtlItems);
            m_Data.SetComboIcon(this.comboBox_SvyPoint);
            m_Data.SetComboIcon(this.comboBox_RefPoint);
        }


        private void SetComboBox_ReadOnly(bool readOnly)
        {

        }

        public event EventHandler ButtonOK_Click;

        private FormCtrlMapSelectData FormCtrlMapSelectData
        {
            get { return m_FormCtrlMapSelectData; }
            set { m_FormCtrlMapSelectData = value; }
        }

        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                //- 実測値全部使う場合入力情報の妥当性チェック不要
                bool allUseActualValue = (m_Data.ItemsPntIndex == -1);
                if (m_Data.ChkInputData(allUseActualValue))
                {
                    ComposedPoint cmpThicknessRef = new ComposedPoint();
                    // GetThicknessRefComposedPoint fills cmpThicknessRef through ref and reports
                    // the reference type. The controlled-data question is only asked when a
                    // reference point came back, the coordinates are not measured worker
                    // references for this section and survey type, and a 2D recorded reference
                    // exists. Choosing No keeps the current reference.
                    bool refType = RecordModuleData.GetThicknessRefComposedPoint(FormCtrlMapSelectData.PntList, m_Data.ItemsPntIndex_ThicknessRef, ref cmpThicknessRef);
                    //- 帳票モード記録し、且つ厚さ設計値から座標取得できない　
                    if (cmpThicknessRef != null && refType 
                        && !RecordModuleData.IsMeasuredCoordWorkerRefBySupervisor(m_Data.TypeXSection, m_Data.TypeSurvey, m_Data.CoordWorkerRef) 
                        && m_Data.CoordRecRef.IsExist2D()
                        && (refType)
                        && MesBox.Show(Resources.QueMes_SelectControledData, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        m_Data.SetupToComposedPoint_FromRef(cmpThicknessRef, FormControlMeasurePoint.MeasureSectionType.Controled);
                    }

                    //- 道路・出来形総延長計算
                    m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
                    m_Data.DrawFlag = false;
                    if (this.ButtonOK_Click != null)
                    {
                        this.ButtonOK_Click(this, e);
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Blocks ctlItems_XSectionControl while GetCtrlItems refills the item combo. A
                // selection change raised during the refill re-selects the entry that holds the
                // current composed point instead of redrawing. Keep the reset after the call so
                // later user picks draw normally.
                m_ComboBoxBlock = true;
                ctrTarget_XSectionControl();

                m_ComboBoxBlock = false;

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Index into m_ItemTypeList, which lines up with the target combo because ComboBox_AddItem
        /// fills both in the same order with NONE first.
        /// </summary>
        private void ctrTarget_XSectionControl()
        {
            if (m_ItemTypeList == null) return;
            int index = this.comboBox_CtlTarget.SelectedIndex;
            if (0 <= index && index < m_ItemTypeList.Count)
            {
                m_ItemType = m_ItemTypeList[index];
                m_Data.TypeSurvey = RecordModuleData.ItemTypeToTypeSurvey(m_ItemType);
                // Shows the item label and hides both point labels. The two-point cases below show
                // the survey point label again.
                VisibleCtlItems = true;

                //- 厚さラインメニュー有無
                bool thicknessMode = m_ItemType == FormCtrlItemType.Thickness;
                SetThicknessMenu(thicknessMode);

                //- 既設道路端ライン消す
                if (m_ItemType == FormCtrlItemType.Area)
                {
                    //- 複数線描いてる可能性あり
                    m_Data.EraseSelectLines(m_CadDraw);
                }
                else
                {
                    m_Data.EraseSelectLine(m_CadDraw);
                }

                switch (m_ItemType)
                {
                    case FormCtrlItemType.InvalidItem:
                    case FormCtrlItemType.SlopeLength: //法長
                    case FormCtrlItemType.Thickness: //'- 厚さ計測値
                    case FormCtrlItemType.Width:
                        //'- 構造物の中心線からの距離(座標軸を通すもの)
                        m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref this.comboBox_CtlItems, ref this.comboBox_SvyPoint, ref this.comboBox_RefPoint, m_CadDraw);
                        break;

                    case FormCtrlItemType.Length:
                    case FormCtrlItemType.Area: 
                    case FormCtrlItemType.Depth:
                        m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref this.comboBox_CtlItems, ref this.comboBox_SvyPoint, ref this.comboBox_RefPoint, m_CadDraw);
                        //- 両方の計測点が必要
                        m_Data.SetComboBoxItem(this.comboBox_SvyPoint, this.comboBox_RefPoint);
                        this.comboBox_SvyPoint.SetIconVisible(true);
                        this.label_SvyPoint.Visible = true;

                        //- 観測点設定する
                        SetComboBoxTwoPoint(m_Data.ComposedPoint, ref this.comboBox_SvyPoint);
                        break;

                    case FormCtrlItemType.Height:
                    case FormCtrlItemType.KousakubutsuStop: // '- 工作物の天端
                    case FormCtrlItemType.XSectArea:
                        m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref this.comboBox_CtlItems, ref this.comboBox_SvyPoint, ref this.comboBox_RefPoint, m_CadDraw);
                        this.comboBox_SvyPoint.SetIconVisible(true);
                        this.label_SvyPoint.Visible = true;

                        //- 観測点設定する
                        SetComboBoxTwoPoint(m_Data.ComposedPoint, ref this.comboBox_SvyPoint);
                        break;

                    default:
                        break;

                }
            }
        }

        private void SetMapPropertyMenu()
        {
            m_MenuItem_Thickness = new MenuItem();
            m_MenuItem_Thickness.Checked = false;
            m_MenuItem_Thickness.Text = RecordResource.LabelShowThickness;
            m_MenuItem_Thickness.Click += new EventHandler(menuItem_Thickness_Click);
        }

        private void SetThicknessMenu(bool Mode)
        {
            if (Mode == true)
            {
                // The check mark is synced from ActualSize each time the menu is added, since
                // menuItem_Thickness_Click stores the toggled state there.
                m_MenuItem_Thickness.Checked = m_Data.ActualSize;
                this.xSectionCadControl.UserMenuItems.Add(m_MenuItem_Thickness);
            }
            else
            {
                // Any non-thickness target removes the thickness menu, so it only appears while
                // the thickness target is selected.
                this.xSectionCadControl.UserMenuItems.Remove(m_MenuItem_Thickness);
            }
        }
        
        private static void SetComboBoxTwoPoint(ComposedPointEx cmp, ref ComboBoxString comboBox)
        {
            if (comboBox != null && cmp != null)
            {
                for (int index = 0; index < comboBox.Items_Count(); index++)
                {
                    if (comboBox.Items_ToString(index) == cmp.Code)
                    {
                        comboBox.IconSelectIndex = index;
                        break;
                    }
                }
            }
        }

        private bool VisibleCtlItems
        {
            set
            {
                this.label_CtlItems.Visible = value;
                this.label_RefPoint.Visible = !(value);
                this.label_SvyPoint.Visible = !(value);
            }
        }


        private void Event_ComboBoxCtlCtlItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                SetComboBox_ReadOnly(false);
                ctlItems_XSectionControl();
                SetComboBox_ReadOnly(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        private void ctlItems_XSectionControl()
        {
            if (!m_ComboBoxBlock)
            {
                int index = this.comboBox_CtlItems.IconSelectIndex;
                if (0 <= index && index < m_Data.ItemsPntList.Count)
                {
                    m_Data.ItemsPntIndex = index;
                    m_FormCtrlMapSelectData.PntList = m_Data.ItemsPntList[index].pntList;

                    //- 範囲線を描く
                    m_Data.DrawSelectLine(this.m_CadDraw, m_FormCtrlMapSelectData);

                    //- 観測点の地図上マーカ画像の描画、comboBoxの更新
                    SetSvyPoint();
                }
            }
            else
            {
                int index = GetSelectedIndex(m_Data.ItemsPntList, m_Data.ComposedPoint);
                m_ComboBoxBlock = false;
                comboBox_CtlItems.IconSelectIndex = index;
            }
        }
        /// <summary>
        /// Returns the index of the first group whose point list holds a point with the same Code
        /// as input. Codes alone are compared, so the first group wins when a code appears in
        /// several groups. Returns -1 on null arguments or no match.
        /// </summary>
        private static int GetSelectedIndex(List<RecordModuleData.TargetData> itemsPntList, ComposedPointEx input)
        {
            if (itemsPntList != null && input != null)
            {
                for (int index = 0; index < itemsPntList.Count; index++)
                {
                    RecordModuleData.TargetData data = itemsPntList[index];
                    for (int index2 = 0; index2 < data.pntList.Count; index2++)
                    {
                        ComposedPoint cmp = data.pntList[index2];
                        if (input.Code == cmp.Code)
                        {
                            return index;
                        }
                    }
                }
            }
            return -1;
        }

        private void SetSvyPoint()
        {
            int index = 0;
            switch (m_Data.TypeSurvey)
            {
                //- 構造物中心からの距離
                //- 構造物法長
                //- 厚さ（横断図）－方杭
                //- 出来形異常（始終点）
                //- 出来形異常
                case RecordModuleData.FormCtrlType.Width:
                case RecordModuleData.FormCtrlType.Slope:
                case RecordModuleData.FormCtrlType.Thickness:
                case RecordModuleData.FormCtrlType.Depth:
                case RecordModuleData.FormCtrlType.XSectArea:
                case RecordModuleData.FormCtrlType.Area:
                    //管理点から観測点を探す
                    ComposedPoint cmp = GetSvyPointSelectedCmp(m_Data.ComposedPoint, m_FormCtrlMapSelectData.PntList);
                    SetComboBox_SvyPointIcon(cmp, ref comboBox_SvyPoint, ref index);
                    SetupData(m_FormCtrlMapSelectData, index);
                    break;
                case RecordModuleData.FormCtrlType.None:
                case RecordModuleData.FormCtrlType.Height:
                    SetupData(m_FormCtrlMapSelectData, 0);
                    break;
                //- 出来形長さ
                case RecordModuleData.FormCtrlType.Length:
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the selection icon, copies the point into the survey data and looks up its
        /// stakeout coordinate. Returns false, doing nothing, when input is null or index is
        /// outside PntList.
        /// </summary>
        private bool SetupData(FormCtrlMapSelectData input, int index)
        {
            if (input != null)
            {
                ComposedPoint cmp = GetComposedPoint(input.PntList, index);
                if (cmp != null)
                {
                    m_Data.DrawSelectIcon(m_CadDraw, input, index);
                    m_Data.SetupToComposedPoint_FromSvy(cmp);

                    m_Data.FindStakeoutCoord(cmp);

                    return true;
                }
            }
            return false;
        }
        
        private void SetComboBox_SvyPointIcon(ComposedPoint cmp, ref ComboBoxString comboBox, ref int index)
        {
            if (cmp != null && comboBox != null)
            {
                // Icons are rebuilt from the current PntList on every call, so entries from an
                // earlier item group do not remain.
                comboBox.IconViewItem.Clear();
                foreach (ComposedPoint pp in m_FormCtrlMapSelectData.PntList)
                {
                    // A measured point always gets icon 2. Others take the icon GetNomsrIconIndex
                    // gives for that point.
                    int iconIndex = (m_Data.ChkPntMeasured(pp) == true) ? 2 : m_Data.GetNomsrIconIndex(pp);
                    FormCtrlTool.SetComboBoxIcon(ref comboBox, pp.Code, iconIndex);
                    if (pp == cmp)
                    {
                        // Read right after cmp's own entry is added, so it is the position of cmp
                        // among the entries added so far. index keeps the caller's value when cmp
                        // is not in PntList.
                        index = comboBox.Items_Count() - 1;
                        comboBox.IconSelectIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// Bounds-checked lookup: returns null for a null list or an index outside 0..Count-1, so
        /// callers can pass -1 directly.
        /// </summary>
        private static ComposedPoint GetComposedPoint(List<ComposedPoint> list, int index)
        {
            if (list != null)
            {
                if (0 <= index && index < list.Count)
                {
                    return list[index];
                }
            }
            return null;
        }

        /// <summary>
        /// A point matches only when both its coordinate (see CompareCoordinate) and its Code equal
        /// those of input. Returns null when nothing matches or an argument is null.
        /// </summary>
        private static ComposedPoint GetSvyPointSelectedCmp(ComposedPointEx input, List<ComposedPoint> list)
        {
            if (input != null && list != null)
            {
                int index = list.FindIndex(delegate(ComposedPoint data)
                {
                    return CompareCoordinate(data.Coordinate, input.Coordinate) && (data.Code == input.Code);
                });
                if (0 <= index && index < list.Count)
                {
                    return list[index];
                }
            }
            return null;
        }

        /// <summary>
        /// N and E must always match under RoundCalc.Compare. Z is compared only when neither side
        /// is Distance.DataEmpty, so a point without height matches one with height at the same
        /// plan position.
        /// </summary>
        private static bool CompareCoordinate(Coordinate a, Coordinate b)
        {
            if (RoundCalc.Compare(a.N, b.N) != 0)
            {
                return false;
            }
            if (RoundCalc.Compare(a.E, b.E) != 0)
            {
                return false;
            }
            if (a.Z != Distance.DataEmpty && b.Z != Distance.DataEmpty && RoundCalc.Compare(a.Z, b.Z) != 0)
            {
                return false;
            }
            return true;
        }


        private void Event_ComboBoxSvyPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                int index = this.comboBox_SvyPoint.IconSelectIndex;
                if (index >= 0)
                {
                    ComposedPoint cmp = GetComposedPoint(m_FormCtrlMapSelectData.PntList, index);
                    if (cmp != null)
                    {
                        m_Data.ComposedPoint.SetComposedPoint(cmp);

                        m_Data.DrawSelectIcon(m_CadDraw, m_FormCtrlMapSelectData, index);
                    }
                    //- 残りの一つは基準点にセットする
                    if (m_FormCtrlMapSelectData.PntList.Count >= 2)
                    {
                        int refIndex = (index == 0) ? 1 : 0;
                        ComposedPoint refCmp = GetComposedPoint(m_FormCtrlMapSelectData.PntList, refIndex);
                        if (refCmp != null)
                        {
                            m_Data.ComposedPointRef.SetComposedPoint(refCmp);
                            m_Data.SetupToComposedPoint_FromRef(refCmp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                //- マーカー画像を選択
                m_Data.CadControlSelectEntityMain(e, m_CadDraw, comboBox_CtlItems, comboBox_SvyPoint, comboBox_RefPoint, xSectionCadControl_functionPopup);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void xSectionCadControl_functionPopup(object sender, System.EventArgs e)
        {
            string title = string.Empty;
            string info = string.Empty;
            Size infoBoxSize = new Size();
            Size tickSize = new Size();
            Point keyLocation = new Point();

            // Positions are recalculated just before each popup so the text shows current road and
            // as-built values.
            m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
            RecordModuleData.CreatePopupStr(m_Data.ViewData, m_ItemType, this.xSectionCadControl, out title, out info, out infoBoxSize, out tickSize, out keyLocation);
            this.xSectionCadControl.SetPopupInfo(title, info, infoBoxSize, tickSize, keyLocation);
            this.xSectionCadControl.StartPopupTimer();
        }

        private void menuItem_Thickness_Click(object sender, System.EventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            item.Checked = !(item.Checked);
            m_Data.ActualSize = item.Checked;
            // The old thickness icon is deleted and cleared before redrawing, so toggling the menu
            // never leaves a stale icon on the drawing.
            if (m_FormCtrlMapSelectData.ThicknessPntIcon != null)
            {
                this.m_CadDraw.DeleteIcon(m_FormCtrlMapSelectData.ThicknessPntIcon);
                m_FormCtrlMapSelectData.ThicknessPntIcon = null;
            }
            m_Data.DrawCtlItems(m_CadDraw, true);
            m_Data.DrawThicknessLine(this.m_CadDraw, m_FormCtrlMapSelectData);
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                UpdateDataList();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void UpdateDataList()
        {
            // The section must be drawn before ZoomExtent so the extent covers its entities.
            m_Data.DrawFlag = false;
            m_Data.DrawXSection(this.xSectionCadControl);
            this.xSectionCadControl.ZoomExtent();

            //- 計算
            m_Data.CalcThicknessLength();

            //- 選択されてる断面を開くと同時に計測済みにする処理
            m_Data.SetSelectedXSectionMeasured();

            //- 管理項目
            List<FormCtrlTarget> xSectionList = FormCtrlTarget.GetFormCtrlTargetListAllFromDB(m_Data.DataCenter.DBConnection, m_Data.XSection.DbXSection.XSectionsID);
            // The target combos are rebuilt only when the target list was obtained. The menu end
            // string and help are set either way.
            bool gotList = FormCtrlForm.GetCtlTarget(m_Data.DataCenter, m_Data.XSection.BuildForm, ref m_TargetList, xSectionList);
            if (gotList)
            {
                //- 初期化
                this.comboBox_CtlItems.Items_Clear();
                this.comboBox_CtlItems.IconSelectIndex = -1;

                //- 管理対象リストビューの項目設定
                //- 記録モードの場合：全点計測＞１OUTPUT ELSE ALL-
                //- 計測モードの場合：全点計測＞ALL- ELSE 計測済＞MEASURED TEXTBOX ELSE [ALL-]
                bool allMeasured = FindAllCtrlPnt();
                SetComboTarget(m_Data, m_TargetList, allMeasured, ref m_ItemTypeList, ref this.comboBox_CtlTarget);

                m_Data.DrawIconType = true;

                //- 基本的に計算モード
                m_ComboBoxBlock = true;
                ComboBox_SetSelectedIndex(m_Data, m_ItemTypeList, ref comboBox_CtlTarget);
                m_ComboBoxBlock = false;
                this.comboBox_CtlItems.IconSelectIndex = m_Data.ItemsPntIndex;
            }
            this.MenuItemEndString = m_Data.GetMenuItemEndString();
            SetHelpContents();
        }

        /// <summary>
        /// Returns false and leaves the combo untouched when either list is null. Otherwise both
        /// the type list and the combo are rebuilt from scratch.
        /// </summary>
        private static bool SetComboTarget(RecordModuleData data, List<FormCtrlTarget> targetList, bool allMeasured, ref List<FormCtrlItemType> itemTypeList, ref ComboBoxString comboBox_CtlTarget)
        {
            if (itemTypeList != null && targetList != null)
            {
                itemTypeList.Clear();
                //- 起工測量表示と管理点表示のTEXTの文字配列
                FormCtrlItemType[] targetType;
                InitTargetTextTypeArray(out targetType);

                ComboBox_AddItem(data, targetList, targetType, allMeasured, ref itemTypeList, ref comboBox_CtlTarget);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fixes the order in which target types appear in the combo after the leading NONE entry.
        /// </summary>
        private static void InitTargetTextTypeArray(out FormCtrlItemType[] targetType)
        {
            //- 起工測量表示と管理点表示のTEXTの文字配列
            targetType = new FormCtrlItemType[10];
            targetType[0] = FormCtrlItemType.SlopeLength;
            targetType[1] = FormCtrlItemType.KousakubutsuStop;
            targetType[2] = FormCtrlItemType.Height;
            targetType[3] = FormCtrlItemType.Thickness;
            targetType[4] = FormCtrlItemType.XSectArea;
            targetType[5] = FormCtrlItemType.Area;
            targetType[6] = FormCtrlItemType.Width;
            targetType[7] = FormCtrlItemType.Depth;
            targetType[8] = FormCtrlItemType.Length;
            targetType[9] = FormCtrlItemType.Area;
        }

        /// <summary>
        /// NONE is always added first so combo index 0 maps to FormCtrlItemType.InvalidItem. A type is
        /// added only when one of its targets holds a point with the same BuildFormID and Code as
        /// the current composed point.
        /// </summary>
        private static void ComboBox_AddItem(RecordModuleData data, List<FormCtrlTarget> targetList, FormCtrlItemType[] targetTypes, bool allMeasured, ref List<FormCtrlItemType> itemTypeList, ref ComboBoxString comboBox_CtlTarget)
        {
            //- 構造物を示す文字(起工測量または管理点表示)列追加
            comboBox_CtlTarget.Items_Clear();
            comboBox_CtlTarget.IconSelectIndex = -1;
            FormCtrlForm.AddComboBoxCtlTarget(data, FormCtrlItemType.InvalidItem, allMeasured, ref comboBox_CtlTarget);
            itemTypeList.Add(FormCtrlItemType.InvalidItem);

            for (int index1 = 0; index1 < targetTypes.Length; index1++)
            {
                //''0:未施工　1:計測済み
                int itemCount = 0;
                int itemMsrCount = 0;
                bool find = false;

                foreach (FormCtrlTarget target in targetList)
                {
                    if (target.ControlItem == targetTypes[index1])
                    {
                        //- 計測点の数
                        CheckFormCtrlTarget(data.GetItemsPnt(target), data.ComposedPoint.GetComposedPoint(), ref itemCount, ref itemMsrCount, ref find);
                    }
                }
                //- found comoposed point,items in m_Data.TargetList
                if (find)
                {
                    //- mean: all point have been sureved
                    bool allSelected = (itemCount == itemMsrCount);
                    FormCtrlForm.AddComboBoxCtlTarget(data, targetTypes[index1], allSelected, ref comboBox_CtlTarget);
                    //'- 計測(未施工無)に対応
                    itemTypeList.Add(targetTypes[index1]);
                }
            }
        }
        
        /// <summary>
        /// find is set by any point matching cmpPnt's BuildFormID and Code, and it is never reset
        /// here. A point counts as measured only when it is both MeasuredFormCtrl and Control.
        /// Returns false without counting when either argument is null.
        /// </summary>
        private static bool CheckFormCtrlTarget(List<ComposedPoint> pntList, ComposedPoint cmpPnt, ref int itemCount, ref int itemMsrCount, ref bool find)
        {
            if (pntList != null && cmpPnt != null)
            {
                foreach (ComposedPoint pnt in pntList)
                {
                    if (cmpPnt.BuildFormID == pnt.BuildFormID && cmpPnt.Code == pnt.Code)
                    {
                        find = true;
                    }
                    if (pnt.MeasuredFormCtrl && pnt.Control)
                    {
                        itemMsrCount++;
                    }
                    ++itemCount;
                }
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// Selects the first type whose survey type equals data.TypeSurvey. Falls back to the first
        /// entry when nothing matched and the combo is not empty.
        /// </summary>
        private static void ComboBox_SetSelectedIndex(RecordModuleData data, List<FormCtrlItemType> itemTypeList, ref ComboBoxString comboBox_CtlTarget)
        {
            if(data != null && itemTypeList != null && comboBox_CtlTarget != null)
            {
                for (int i = 0; i < itemTypeList.Count; i++)
                {
                    if (RecordModuleData.ItemTypeToTypeSurvey(itemTypeList[i]) == data.TypeSurvey)
                    {
                        comboBox_CtlTarget.IconSelectIndex = i;
                        break;
                    }
                }
                if (comboBox_CtlTarget.SelectedIndex == -1 && comboBox_CtlTarget.Items_Count() >= 1)
                {
                    comboBox_CtlTarget.SelectedIndex = 0;
                }
            }
        }

        private void SetHelpContents()
        {
            string strContents = string.Empty;
            // The plan record way uses one help topic, and every other record way uses the
            // calculation-settings topic.
            if (m_Data.RecordWay == RecordModuleData.Record_Way.Record)
            {
                strContents = "surv_formctrl_conf";
            }
            else 
            {
                strContents = "msrdata_formctrl_calcset";
            }
            this.HelpContents = strContents;
        }

        /// <summary>
        /// Only points passing ChkAllPointsState are considered, and the loop stops at the first
        /// unmeasured one. Returns false when no point qualifies at all, not true.
        /// </summary>
        private bool FindAllCtrlPnt()
        {
            bool find = false;
            bool allMeasured = true;

            foreach(ComposedPoint cmpPnt in m_Data.XSection.ComposedPoints)
            {
                if (m_Data.ChkAllPointsState(cmpPnt))
                {
                    find = true;
                    if (!m_Data.ChkPntMeasured(cmpPnt))
                    {
                        allMeasured = false;
                        break;
                    }
                }
            }
            return find ? allMeasured : false;
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            // Reset on close after being set true in UpdateDataList, so other screens sharing
            // m_Data draw with their own icon type.
            m_Data.DrawIconType = false;
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole module closes only when AskEndModule agrees. Otherwise the form stays
                // open.
                if (m_Data.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void comboBox_CtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
        }

        private void comboBox_CtlItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxCtlCtlItems_SelectedIndexChanged(sender, e);  
        }

        private void comboBox_RefPoint_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBox_SvPoint_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listView_Items_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_CadControl_SelectEntity(sender, e);
        }

        private System.ComponentModel.IContainer components = null;
        private ComboBoxString comboBox_SvyPoint;
        private System.Windows.Forms.Label label_SvyPoint;
        private ComboBoxString comboBox_RefPoint;
        private System.Windows.Forms.Label label_RefPoint;
        private ComboBoxString comboBox_CtlItems;
        private System.Windows.Forms.Label label_CtlItems;
        private ComboBoxString comboBox_CtlTarget;
        private System.Windows.Forms.Label label_CtlTarget;
        private BaseListView ListView_Items;
        private System.Windows.Forms.ImageList imageList;
        private CadButtonControl cadButtonControl;
        private XSectionCadControl xSectionCadControl;
        private System.Windows.Forms.ImageList TargetImageList;
        private System.Windows.Forms.ImageList ItemsImageList;
        private System.Windows.Forms.ImageList RefImageList;
        private System.Windows.Forms.ImageList SvyImageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox_SvyPoint = new ComboBoxString(this.components);
            this.label_SvyPoint = new System.Windows.Forms.Label();
            this.comboBox_RefPoint = new ComboBoxString(this.components);
            this.label_RefPoint = new System.Windows.Forms.Label();
            this.comboBox_CtlItems = new ComboBoxString(this.components);
            this.label_CtlItems = new System.Windows.Forms.Label();
            this.comboBox_CtlTarget = new ComboBoxString(this.components);
            this.label_CtlTarget = new System.Windows.Forms.Label();
            this.ListView_Items = new BaseListView(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.TargetImageList = new System.Windows.Forms.ImageList(this.components);
            this.ItemsImageList = new System.Windows.Forms.ImageList(this.components);
            this.xSectionCadControl = new XSectionCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.RefImageList = new System.Windows.Forms.ImageList(this.components);
            this.SvyImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.ListView_Items);
            this.panel_Top.Controls.Add(this.comboBox_SvyPoint);
            this.panel_Top.Controls.Add(this.label_SvyPoint);
            this.panel_Top.Controls.Add(this.comboBox_RefPoint);
            this.panel_Top.Controls.Add(this.label_RefPoint);
            this.panel_Top.Controls.Add(this.comboBox_CtlItems);
            this.panel_Top.Controls.Add(this.label_CtlItems);
            this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
            this.panel_Top.Controls.Add(this.label_CtlTarget);
            this.panel_Top.Size = new System.Drawing.Size(320, 415);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(320, 2);
            this.panel_Bottom.Size = new System.Drawing.Size(312, 318);
            this.panel_Bottom.Visible = false;
            // 
            // comboBox_SvyPoint
            // 
            this.comboBox_SvyPoint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_SvyPoint.DropDownListIcon = true;
            this.comboBox_SvyPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SvyPoint.Location = new System.Drawing.Point(130, 104);
            this.comboBox_SvyPoint.Name = "comboBox_SvyPoint";
            this.comboBox_SvyPoint.Size = new System.Drawing.Size(160, 26);
            this.comboBox_SvyPoint.TabIndex = 4;
            this.comboBox_SvyPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_SvPoint_SelectedIndexChanged);
            // 
            // label_SvyPoint
            // 
            this.label_SvyPoint.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_SvyPoint.Location = new System.Drawing.Point(39, 106);
            this.label_SvyPoint.Name = "label_SvyPoint";
            this.label_SvyPoint.Size = new System.Drawing.Size(70, 20);
            this.label_SvyPoint.TabIndex = 5;
            this.label_SvyPoint.Text = "観測点:";
            // 
            // comboBox_RefPoint
            // 
            this.comboBox_RefPoint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_RefPoint.DropDownListIcon = true;
            this.comboBox_RefPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RefPoint.Location = new System.Drawing.Point(130, 75);
            this.comboBox_RefPoint.Name = "comboBox_RefPoint";
            this.comboBox_RefPoint.Size = new System.Drawing.Size(160, 26);
            this.comboBox_RefPoint.TabIndex = 3;
            this.comboBox_RefPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_RefPoint_SelectedIndexChanged);
            // 
            // label_RefPoint
            // 
            this.label_RefPoint.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RefPoint.Location = new System.Drawing.Point(39, 77);
            this.label_RefPoint.Name = "label_RefPoint";
            this.label_RefPoint.Size = new System.Drawing.Size(70, 20);
            this.label_RefPoint.TabIndex = 6;
            this.label_RefPoint.Text = "基準点:";
            // 
            // comboBox_CtlItems
            // 
            this.comboBox_CtlItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_CtlItems.DropDownListIcon = true;
            this.comboBox_CtlItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlItems.Location = new System.Drawing.Point(130, 41);
            this.comboBox_CtlItems.Name = "comboBox_CtlItems";
            this.comboBox_CtlItems.Size = new System.Drawing.Size(160, 26);
            this.comboBox_CtlItems.TabIndex = 1;
            this.comboBox_CtlItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlItems_SelectedIndexChanged);
            // 
            // label_CtlItems
            // 
            this.label_CtlItems.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_CtlItems.Location = new System.Drawing.Point(15, 43);
            this.label_CtlItems.Name = "label_CtlItems";
            this.label_CtlItems.Size = new System.Drawing.Size(100, 20);
            this.label_CtlItems.TabIndex = 7;
            this.label_CtlItems.Text = "管理項目:";
            // 
            // comboBox_CtlTarget
            // 
            this.comboBox_CtlTarget.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_CtlTarget.DropDownListIcon = true;
            this.comboBox_CtlTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlTarget.Location = new System.Drawing.Point(130, 13);
            this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
            this.comboBox_CtlTarget.Size = new System.Drawing.Size(160, 26);
            this.comboBox_CtlTarget.TabIndex = 0;
            this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
            // 
            // label_CtlTarget
            // 
            this.label_CtlTarget.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_CtlTarget.Location = new System.Drawing.Point(15, 15);
            this.label_CtlTarget.Name = "label_CtlTarget";
            this.label_CtlTarget.Size = new System.Drawing.Size(100, 20);
            this.label_CtlTarget.TabIndex = 8;
            this.label_CtlTarget.Text = "管理対象:";
            // 
            // ListView_Items
            // 
            this.ListView_Items.Font = new System.Drawing.Font("Tahoma", 11F);
            this.ListView_Items.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListView_Items.Location = new System.Drawing.Point(3, 136);
            this.ListView_Items.Name = "ListView_Items";
            this.ListView_Items.Size = new System.Drawing.Size(317, 242);
            this.ListView_Items.SmallImageList = this.imageList;
            this.ListView_Items.TabIndex = 2;
            this.ListView_Items.UseCompatibleStateImageBehavior = false;
            this.ListView_Items.View = System.Windows.Forms.View.Details;
            this.ListView_Items.SelectedIndexChanged += new System.EventHandler(this.listView_Items_SelectedIndexChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TargetImageList
            // 
            this.TargetImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.TargetImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.TargetImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ItemsImageList
            // 
            this.ItemsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ItemsImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ItemsImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.InfoLineLocation = new System.Drawing.Point(85, 2);
            this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 80);
            this.xSectionCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
            this.xSectionCadControl.InfoVisible = true;
            this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 82);
            this.xSectionCadControl.Location = new System.Drawing.Point(4, 73);
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = CadControl.OpeMode.Select;
            this.xSectionCadControl.ShowScale = true;
            this.xSectionCadControl.Size = new System.Drawing.Size(278, 245);
            this.xSectionCadControl.TabIndex = 1;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(281, 73);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
            this.cadButtonControl.TabIndex = 0;
            // 
            // RefImageList
            // 
            this.RefImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.RefImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.RefImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SvyImageList
            // 
            this.SvyImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.SvyImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.SvyImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FormCtrlConfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "surv_formctrl_prm";
            this.MenuItemEndString = "出来形観測を終了";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlConfForm";
            this.Text = "出来形観測";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
