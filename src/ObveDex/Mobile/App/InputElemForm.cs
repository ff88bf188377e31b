/*
 * Drives one page of center-line entry by the element method: the user picks an end point and a
 * segment type (straight, arc or clothoid) with its radius and parameter values, and each
 * confirmed point becomes part of the shared CenterLineData. All state lives in m_data, whose
 * PageNumber selects which point and element the page shows. InitializeComponentData reloads the
 * controls from it on construction, on load, on page load, after stepping back and after each add
 * in continuous entry. OK adds the point, builds the element from the previous point, updates the
 * horizontal alignment totals and the list view, then closes or moves to the next page, and takes
 * back the added point if the element cannot be built. Cancel steps back through pages after
 * asking whether unsaved input may be discarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using DbGmElement = ObveDex.Mobile.DBManager.DbGmElement;
using DbElementPnt = ObveDex.Mobile.DBManager.DbElementPnt;
using DbCoordBase = ObveDex.Mobile.DBManager.DbCoordBase;
using LineElementType = ObveDex.Mobile.DBManager.LineElementType;
using DirectionType = ObveDex.Mobile.DBManager.DirectionType;

namespace ObveDex.Mobile.App
{
    // 中心線の座標入力（要素法）
    internal sealed partial class InputElemForm : BaseFormNextPrev
    {
        /// <summary>
        /// Shared with the list view owner; PageNumber, ElementList, GmElemList, TempCoord and
        /// TempGmElem in it are read and written by most steps of this form.
        /// </summary>
        private CenterLineData m_data;                          // リストビューの値
        /// <summary>
        /// Another name for the base form's first button, so it can be hidden in single-edit and
        /// insert modes.
        /// </summary>
        private BaseButton button_Finish;
        /// <summary>
        /// Created once in InitializeSelectCoord and bound to comboBox_PT; it must exist before
        /// SetComboBoxItems runs.
        /// </summary>
        private CoordSelectModule m_CoordSelect;
        /// <summary>
        /// Last selected index at or past the fixed entries of comboBox_PT, restored after the
        /// edit-point dialog; it is -1 until such an entry has been selected.
        /// </summary>
        private int m_ComboBoxPt_OldSelectedIndex = -1;         // 後付加コンボボックスで変更前のインデックス

        public InputElemForm(CenterLineData data)
        {
            m_data = data;
            // button_First already exists here, since InitializeComponent only sets its
            // properties, so the alias can be taken first.
            SetButtonInstance();
            InitializeComponent();
            panel1.BackColor = BackColor;
            //リストボタン
            button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
            button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
            // Overrides the Default type that InitializeComponent assigns.
            comboBox_PT.Type = ComboBoxStringType.PointName;
            // Applies field visibility for the designer default, where the straight-line radio is
            // checked, hiding the radius, parameter and direction inputs.
            InitializeComponentEx();
            // 座標選択(後付加)初期化
            InitializeSelectCoord();
            // Must follow InitializeSelectCoord, because SetComboBoxItems inside it wires
            // m_CoordSelect.
            InitializeComponentData();
            // Single-element edit and insert are one-shot: Cancel closes instead of stepping back,
            // and both the finish button and the end menu item are hidden.
            if (m_data.EditMode == CenterLineData.EditModeT.ONE ||
                m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                ButtonCancelType = ButtonCancelType.Cancel;
                MenuItemEndVisible = false;
                button_Finish.Visible = false;
            }
        }

        /// <summary>
        /// コンピコンポーネントの初期化とデータの読み込みと表示
        /// </summary>
        private void InitializeComponentData()
        {
            // Detached while items and selection are reset, so SelectedIndex = -1 and the loaded
            // point name do not run the point-selection logic; the matching += at the end keeps
            // one subscription although this method runs several times.
            comboBox_PT.SelectedIndexChanged -= new System.EventHandler(comboBox_PT_SelectedIndexChanged);

            // Puts the fixed new-point and edit-point entries at the top of the list.
            SetComboBoxItems(true);

            // Each input recalls its earlier values from its own history stack; the empty string
            // and 0.0 are the defaults passed in.
            comboBox_PT.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.RoadPointName), string.Empty);
            comboBox_PT.SelectedIndex = -1;

            comboBox_R1.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius1), 0.0);
            comboBox_R.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius), 0.0);
            comboBox_A.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA), 0.0);
            comboBox_R2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius2), 0.0);

            // A page equal to the element count is a fresh point past the last one, and insert
            // always starts blank; both clear the inputs and the pending coordinate.
            if (this.m_data.PageNumber == this.m_data.ElementList.Count ||
                m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                comboBox_PT.Text = string.Empty;
                this.m_data.TempCoord = null;
                comboBox_R1.Data = 0.0;
                comboBox_R.Data = 0.0;
                comboBox_A.Data = 0.0;
                comboBox_R2.Data = 0.0;
            }
            else
            {
                //CenterLineDataクラスのフィールド変数で管理されているリストビューのインデックスを取得
                int index = this.m_data.PageNumber;

                DbGmElement gmElem;
                // Element page-1 is the one built from ElementList[page-1] and ElementList[page]
                // when OK was pressed; if GmElemList is shorter, the element kept in TempGmElem
                // from an earlier step is used.
                if (this.m_data.GmElemList.Count > index - 1)
                {
                    gmElem = this.m_data.GmElemList[index - 1];
                    this.m_data.TempGmElem = gmElem;
                }
                else
                {
                    gmElem = this.m_data.TempGmElem;
                }

                DbElementPnt elem = this.m_data.ElementList[index];
                // A missing parameter is written as 0 into the element object itself, so A.Value
                // can be read here and when changes are compared.
                if (!gmElem.A.HasValue)
                {
                    gmElem.A = 0.0;
                }

                //入力パネルの初期値の設定
                comboBox_R.Data = gmElem.R1;
                // R1 fills both the arc radius box and the clothoid start-radius box; only one of
                // them is visible for a given type.
                comboBox_R1.Data = gmElem.R1;
                comboBox_A.Data = gmElem.A.Value;
                comboBox_R2.Data = gmElem.R2;

                //入力コンボボックスの初期値の設定
                comboBox_PT.SetComboBoxItems(elem.PointCtrl.PointName, 0);

                //TempCoordに要素の終点座標を代入
                m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(elem);
                // Reset to 0, as in the other places in this form that assign TempCoord.
                m_data.TempCoord.CoordID = 0;

                // Checking a radio fires radioButton_CheckedChanged, which reapplies field
                // visibility for the loaded type.
                switch (gmElem.LineType)
                {
                    case LineElementType.StraightLine:
                        radioButton_Line.Checked = true;
                        break;
                    case LineElementType.CurveLine:
                        radioButton_Curve.Checked = true;
                        break;
                    case LineElementType.ClothoidCurveLine:
                        radioButton_Clothoid.Checked = true;
                        break;
                }

                // Any direction other than CW, including the one stored on a straight element,
                // selects counter-clockwise.
                switch (gmElem.Direction)
                {
                    case DirectionType.CW:
                        radioButton_CW.Checked = true;
                        break;
                    default:
                        radioButton_CCW.Checked = true;
                        break;
                }

            }
            comboBox_PT.SelectedIndexChanged += new System.EventHandler(comboBox_PT_SelectedIndexChanged);
            this.m_data.ListView.Focus();
        }

        #region コンボボックスのデータをスタックに書き込む

        /// <summary>
        /// コンボボックスのデータをスタックに書き込む
        /// </summary>
        private void WriteComboBoxStack()
        {

            // Only boxes visible for the current type are pushed into their history stacks, so an
            // arc entry does not record the hidden clothoid values.
            if (comboBox_R1.Visible)
            {
                comboBox_R1.WriteStack();
            }
            if (comboBox_R.Visible)
            {
                comboBox_R.WriteStack();
            }
            if (comboBox_A.Visible)
            {
                comboBox_A.WriteStack();
            }
            if (comboBox_R2.Visible)
            {
                comboBox_R2.WriteStack();
            }
        }

        #endregion

        #region 要素法中心線呼出時の初期処理

        /// <summary>
        ///要素法中心線呼出時の初期処理
        /// </summary>
        private void InitializeComponentEx()
        {
            // The three type radios share panel_Top, so WinForms keeps one checked; each branch
            // sets the visibility of every input.
            if (radioButton_Line.Checked)
            {
                panel1.Visible = false;

                label_R.Visible = false;
                comboBox_R.Visible = false;
                comboBox_A.Visible = false;
                label_A.Visible = false;
                label_R2.Visible = false;
                comboBox_R2.Visible = false;
                comboBox_R1.Visible = false;
            }
            
            // comboBox_R and comboBox_R1 sit at the same spot, so label_R is shared and retitled:
            // start radius (R1) for a clothoid, plain radius for an arc.
            if (radioButton_Clothoid.Checked)
            {
                panel1.Visible = true;

                label_R.Visible = true;
                comboBox_R.Visible = false;
                comboBox_R1.Visible = true;
                label_A.Visible = true;
                comboBox_A.Visible = true;
                label_R2.Visible = true;
                comboBox_R2.Visible = true;
                label_R.Text = Properties.Resources.RoadStartRadius + Properties.Resources.RoadStartRadiusR1
                    + Properties.Resources.Colon;
            }
            
            if (radioButton_Curve.Checked)
            {
                // An arc shows the direction choice and a single radius only.
                panel1.Visible = true;

                label_R.Visible = true;
                comboBox_R.Visible = true;
                comboBox_R1.Visible = false;
                label_A.Visible = false;
                comboBox_A.Visible = false;
                label_R2.Visible = false;
                comboBox_R2.Visible = false;
                label_R.Text = Properties.Resources.RoadRadius + Properties.Resources.Colon;
            }
        }
        #endregion

        #region 座標情報設定

        /// <summary>
        /// 座標情報設定
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Created once, so repeated calls keep the same module and only rebind its settings.
            if (m_CoordSelect == null)
            {
                m_CoordSelect = new CoordSelectModule(m_data.DataCenter);
            }

            m_CoordSelect.ComboBox = comboBox_PT;

            m_CoordSelect.SearchPointType =
                CoordSelectModule.Type.ExceptionRoadPoint;

            // Duplicate point-name checks go through m_data.ExistSameName.
            m_CoordSelect.IsExistSameName =
                new InputRoadCoordinateForm.IsExistSameNameDelegate(
                    m_data.ExistSameName);
        }
        #endregion

        #region コンボボックスにデータを格納
        /// <summary>
        /// コンボボックスにデータを格納
        /// </summary>
        /// <param name="editFlg">trueの場合、編集ポイントの選択を可能にする</param>
        private void SetComboBoxItems(bool editFlg)
        {
            // Order matters: index 0 is the new-point entry and index 1 the edit-point entry, and
            // comboBox_PT.AddString.Count later tells where point entries begin.
            List<string> items = new List<string>();

            items.Clear();

            // 新規ポイント
            items.Add(AppResources.ComboBox_NewPoint);

            // Removing before adding keeps a single subscription of the edit-point callback
            // however often this is called.
            m_CoordSelect.SelectedIndexChangedSecond -= new
                CoordSelectModule.SelectedIndexChangedSecondDelegete(CoordSelect_SelectedIndexChangedSecond);

            if (editFlg)
            {
                // 編集ポイント
                items.Add(Properties.Resources.ComboBox_EditPoint);

                m_CoordSelect.SelectedIndexChangedSecond += new
                    CoordSelectModule.SelectedIndexChangedSecondDelegete(CoordSelect_SelectedIndexChangedSecond);
            }
            else
            {
                m_CoordSelect.SelectedIndexChangedSecond -= new
                    CoordSelectModule.SelectedIndexChangedSecondDelegete(CoordSelect_SelectedIndexChangedSecond);
            }

            comboBox_PT.SetAddString(items);
        }
        #endregion

        #region ボタンを1/2に分割
        //ボタンを1/2に分割
        private void SetButtonInstance()
        {
            // button_Finish is just another name for button_First, not a separate control.
            button_Finish = button_First;
        }
        #endregion

        #region OnActivated
        protected override void OnActivated()
        {
            base.OnActivated();
        }
        #endregion
 
        #region ページ更新呼び出し時の処理

        /// <summary>
        /// ページ更新呼び出し時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            // 入力画面の表示
            base.OnPageLoad();
            // Each page change reloads the controls from m_data.PageNumber.
            InitializeComponentData();
        }
        #endregion

        #region 再入力設定呼び出し時の処理

        /// <summary>
        /// 再入力設定呼び出し時の処理
        /// </summary>
        protected override void OnPageDecrement()
        {
            // 再入力呼出
            base.OnPageDecrement();
        }
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Loads the controls again at load time, after the pass made in the constructor.
            this.InitializeComponentData();
        }
        #endregion

        #region 終点主要点選択変更
        /// <summary>
        /// 終点主要点選択変更
        /// </summary>
        private void Event_comboBox_PT_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The module resolves the selected entry; a named coordinate becomes the pending end
            // point with CoordID reset to 0 and its name shown in the combo.
            SurveyCoordinate coord = m_CoordSelect.SelectedIndexChanged();
            if (coord != null)
            {
                // 変更
                if (!string.IsNullOrEmpty(coord.PointName))
                {
                    coord.CoordID = 0;
                    this.comboBox_PT.SetComboBoxItems(coord.PointName, coord.CoordID);
                    m_data.TempCoord = coord;
                }
            }

            // 選択する項目数を取得する
            int n = comboBox_PT.AddString.Count;

            // 上下コンボボックスが変更される前のインデックスの保存
            if (comboBox_PT.SelectedIndex - (n) >= 0)
            {
                // Only indexes at or past the fixed entries are remembered; with two fixed
                // entries, picking index 3 stores 3, while picking index 1 (edit point) keeps the
                // previous value.
                m_ComboBoxPt_OldSelectedIndex = comboBox_PT.SelectedIndex;
            }

            // Selection is then set to index 2, the first slot after the two fixed entries, or
            // cleared when the list has no such slot.
            if (comboBox_PT.Items.Count > 2)
            {
                comboBox_PT.SelectedIndex = 2;
            }
            else
            {
                comboBox_PT.SelectedIndex = -1;
            }
        }
        #endregion

        #region 第２選択項目選択処理(サブ画面呼出)
        /// <summary>
        /// 第２選択項目選択処理(サブ画面呼出)
        /// </summary>
        private bool CoordSelect_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Detached so the SelectedIndex changes below do not re-enter the point-selection
            // handler; both return paths attach it again.
            this.comboBox_PT.SelectedIndexChanged -= new EventHandler(comboBox_PT_SelectedIndexChanged);

            // Editing needs an already named pending point; otherwise the selection is cleared and
            // false is returned.
            if (m_data.TempCoord == null || string.IsNullOrEmpty(m_data.TempCoord.PointName))
            {
                MesBox.Show(Properties.Resources.MessageNotPermitEditData,
                    MessageBoxIcon.Exclamation);
                comboBox_PT.SelectedIndex = -1;
                this.comboBox_PT.SelectedIndexChanged += new EventHandler(comboBox_PT_SelectedIndexChanged);
                return false;
            }

            // The dialog works on a copy, so TempCoord changes only when the dialog returns OK
            // with at least one coordinate.
            SurveyCoordinate coord1 = new SurveyCoordinate(m_data.TempCoord);
            using (InputRoadCoordinateForm form = new InputRoadCoordinateForm
                (m_data.DataCenter, coord1, m_data.ExistSameName))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.CoordinateList.Count > 0)
                    {
                        // Only the first returned coordinate is used.
                        m_data.TempCoord.Copy(form.CoordinateList[0]);
                        m_data.TempCoord.CoordID = 0;
                        this.comboBox_PT.SetComboBoxItems(m_data.TempCoord.PointName, m_data.TempCoord.CoordID);
                    }
                }
                else
                {
                    //キー入力ボタンのキャンセルを押した場合
                    this.comboBox_PT.SetComboBoxItems(m_data.TempCoord.PointName, m_data.TempCoord.CoordID);
                }
            }

            // 上下コンボボックスを1つ前のインデックスに戻す
            comboBox_PT.SelectedIndex = m_ComboBoxPt_OldSelectedIndex;

            this.comboBox_PT.SelectedIndexChanged += new EventHandler(comboBox_PT_SelectedIndexChanged);

            // The ref parameter is left untouched; the edited point is held in TempCoord.
            return true;
        }
        #endregion

        #region カーソルキー変更ボタン押下
        /// <summary>
        /// カーソルキー変更ボタン押下
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {

            // When IsCancelOK is false, the button does nothing.
            if (!this.IsCancelOK)
            {
                // 再入力して保存していない要素の取り消し操作が不可能の場合
                return;
            }

            // 入力データの新規登録がないかチェック
            if (this.CheckExistNewInputData())
            {
                // 未保存のデータがある場合は処理終了
                return;
            }

            // 再入力ではない場合、画面を閉じる
            if (this.m_data.EditMode == CenterLineData.EditModeT.ONE ||
                m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                // Single edit and insert have no previous page to go to, so Cancel just closes.
                this.Close();
                return;
            }

            // ページ番号を再デクリメントし、画面を再表示する
            this.m_data.PageNumber--;
            // Page 0 holds only the first point, with no element before it, so Cancel on page 1
            // decrements to 0 and closes the form.
            if (this.m_data.PageNumber == 0)
            {
                // それ以下になる場合、終了
                Close();
                return;
            }
            // Otherwise the previous page is reloaded with its saved point and element.
            this.InitializeComponentData();
        }
        #endregion

        #region OK Button押下
        /// <summary>
        /// OK Button押下
        /// </summary>
        private DialogResult Event_ButtonOK_Click(object sender, EventArgs e, bool check)
        {
            //保存されていないデータの取消のために代入
            int currentPageNumber = this.m_data.PageNumber;
            int currentElementCount = this.m_data.ElementList.Count;

            //チェックオフ・・・追加ボタン
            //チェックオン・・・OKボタン
            if (!check && comboBox_PT.Text.Length == 0)
            {
                //チェックオフかつ値が空の場合は終了
                return DialogResult.OK;
            }
            if (check && comboBox_PT.Text.Length == 0)
            {
                //チェックオンかつ値が空の場合はメッセージ
                MesBox.Show(Properties.Resources.MessageCheckInputData,
                    MessageBoxIcon.Exclamation);
                return DialogResult.Cancel;
            }
            // Both callers stop here when no end point has been resolved or it lacks 2D
            // coordinates.
            if (m_data.TempCoord == null || !m_data.TempCoord.IsExist2D())
            {
                MesBox.Show(Properties.Resources.MessageCheckInputData,
                    MessageBoxIcon.Exclamation);
                return DialogResult.Cancel;
            }
            try
            {
                //リスト表示・修正に使用するインデックス
                int index = this.m_data.PageNumber;

                //挿入の場合、リストの個数をインデックスとする
                if (m_data.EditMode == CenterLineData.EditModeT.INSERT)
                {
                    index = this.m_data.ElementList.Count;
                }

                // データテーブル作成(DbElementPnt、DbGmElement)
                this.m_data.AddElementList(m_data.TempCoord, index);

                //追加後ボタンを押すと次の行を選択する
                this.m_data.PageNumber++;

                // The first point only starts the line; an element is built from the second point
                // on, e.g. the first OK stores point 0 and moves to page 1, and the second stores
                // point 1, moves to page 2 and builds element 0.
                if (this.m_data.PageNumber > 1)
                {
                    SetGmElement(index - 1); //始点の座標と終点の座標からGmElementのClothoid、Curve、LineのデータテーブルにTempElementの値を格納

                    Angle angle = Angle.DataEmpty;
                    // FixGmElement completes the element from its two points; a zero radius or
                    // parameter has already raised DCException in SetGmElement and is handled
                    // below.
                    ElementCalc.FixGmElement(m_data, m_data.TempGmElem, m_data.ElementList[index - 1], m_data.ElementList[index], ref angle);

                    if (this.m_data.PageNumber == 2)
                    {
                        // The alignment's tangent angle is taken from its first element only.
                        m_data.Horizontal.TangentAngle = m_data.TempGmElem.TangentAngle;
                    }
                    // Total length grows by each added element and is saved to the database before
                    // the center line is recalculated.
                    m_data.Horizontal.Length += m_data.TempGmElem.Length;
                    m_data.Horizontal.UpdateToDB(m_data.DataCenter.DBConnection);

                    WriteComboBoxStack();

                    // Cleared so the next page starts with no pending point.
                    m_data.TempCoord = null;

                    // 要素法中心線作成
                    ElementCalc.CalcCenterLine(m_data);

                    // リストを更新
                    ElementCalc.UpdateListView(index - 1, m_data);

                    // In insert mode, rows are swapped upward one at a time from the last row down
                    // to row PageNumber.
                    if (m_data.EditMode == CenterLineData.EditModeT.INSERT)
                    {
                        // 下から順番に入れ替えを行う
                        for (int i = this.m_data.ListView.Items.Count - 1; i > this.m_data.PageNumber - 1; i--)
                        {
                            this.m_data.SwapListViewUP(i);
                        }
                    }

                    m_data.ListViewSelectChange(m_data.PageNumber);

                    if (m_data.EditMode == CenterLineData.EditModeT.ONE ||
                        m_data.EditMode == CenterLineData.EditModeT.INSERT)
                    {
                        CloseOK(); //中点の挿入と要素の修正は次の入力画面を作らせない
                    }
                    else
                    {
                        // Continuous entry reloads this form for the next, blank page.
                        this.InitializeComponentData();
                    }
                }


                // Also returned when only the first point was stored and no element was built.
                return DialogResult.OK;
            }
            catch (DCException ex)
            {
                // ErrorInput, which SetGmElement throws for a zero radius or parameter, gets the
                // generic input message; other errors show their own text.
                if (ex.ID == DCException.IDType.ErrorInput)
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputData,
                        MessageBoxIcon.Exclamation);
                }
                else
                {
                    MesBox.Show(ex.Message, MessageBoxIcon.Exclamation);
                }
                // The page number is restored and the end point appended for the failed element is
                // taken back, so the form stays on the same page and a retry adds the point once.
                this.m_data.PageNumber = currentPageNumber;
                if (this.m_data.ElementList.Count > currentElementCount)
                {
                    this.m_data.DeleteElementFromDB(this.m_data.ElementList[currentElementCount]);
                    this.m_data.ElementList.RemoveAt(currentElementCount);
                    this.m_data.TempCoord.CoordID = 0;
                }
                return DialogResult.Cancel;
            }
        }
        #endregion

        #region 追加後終了選択メニュー押下
        /// <summary>
        /// 追加後終了選択メニュー押下
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {

            // Tries to add the current page without the empty-name check: an empty point name
            // passes through as OK, while invalid input stops the finish.
            if (Event_ButtonOK_Click(null, null, false) != DialogResult.OK)
            {
                return;
            }

            // In continuous entry from the start point, all input screens close only after
            // ConfirmFinish returns Yes; other modes close just this form.
            if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP)
            {
                try
                {
                    // 全ての入力画面終了
                    if (CenterLineData.ConfirmFinish(m_data) == DialogResult.Yes)
                    {
                        CloseAll(true);
                    }
                }
                catch
                {

                }

            }
            else
            {
                // 入力を終了する
                Close();
            }
        }
        #endregion

        #region リストボタン押下
        /// <summary>
        /// リストボタン押下
        /// </summary>
        private void Event_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                // The list picker reports the chosen coordinate to listmap_ButtonOK_Click;
                // exceptions are shown rather than passed on.
                m_data.ListButton(new EventHandler(listmap_ButtonOK_Click));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void listmap_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The callback gets the chosen SurveyCoordinate as sender; a sender of any other
                // type fails the cast and is reported by the catch.
                SurveyCoordinate selectedCoord = (SurveyCoordinate)sender;
                selectedCoord.CoordID = 0;
                // 終点CombBox
                this.comboBox_PT.SetComboBoxItems(selectedCoord.PointName,
                                        selectedCoord.CoordID);

                m_data.TempCoord = selectedCoord;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }
        #endregion

        #region マップボタン押下
        /// <summary>
        /// マップボタン押下
        /// </summary>
        private void Event_ButtonMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Same callback as the list button, so a map pick updates the combo and TempCoord
                // in the same way.
                m_data.MapButton(new EventHandler(listmap_ButtonOK_Click));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region SetGmElement

        /// <summary>
        /// 入力されたポイント情報を元に中心線の情報を要素法で作成して保存
        /// </summary>
        /// <param name="index">要素のインデックス</param>
        private void SetGmElement(int index)
        {
            //拡幅要素のデータテーブルから、変更を行いたい要素の情報を取得
            DbGmElement gmElem;
            // Start distance of the element; it stays DataEmpty when the previous element is not
            // in GmElemList.
            Distance st = Distance.DataEmpty;
            DirectionType dir = DirectionType.CW;
            // Insert always gets a new element object, as does an index past the end of
            // GmElemList; otherwise the stored element is overwritten in place.
            if (this.m_data.GmElemList.Count <= index
                 || m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                gmElem = new DbGmElement();//追加・挿入なら改めてElementを作る
            }
            else
            {
                gmElem = this.m_data.GmElemList[index];
            }

            //作成途中でもリスト表示に影響するのでとりあえずTempGmElemに格納
            this.m_data.TempGmElem = gmElem;
            // The first element starts at the alignment's cumulative distance and later ones at
            // the previous element's start plus its length, e.g. 100.0 + 25.5 gives 125.5.
            if (index == 0)
            {
                st = this.m_data.Horizontal.CumulativeDist;
            }
            else if (m_data.GmElemList.Count > index - 1)
            {
                st = this.m_data.GmElemList[index - 1].CumulativeDist
                    + m_data.GmElemList[index - 1].Length;
            }

            //終点座標取得
            DbElementPnt elem = this.m_data.ElementList[index];

            //要素法中心線作成 
            if (this.radioButton_Line.Checked) //直線
            {
                // A straight line needs no radius or direction.
                ElementCalc.SetStraightLine(gmElem, elem, st, index);
            }

            if (this.radioButton_Curve.Checked) //円弧
            {
                // A zero radius is rejected with ErrorInput, which Event_ButtonOK_Click turns into
                // the input message and a rollback.
                if (this.comboBox_R.Data == 0.0)
                {
                    throw new DCException(DCException.IDType.ErrorInput,
                    Properties.Resources.MessageCheckInputData);
                }

                dir = this.radioButton_CW.Checked ? DirectionType.CW : DirectionType.CCW;

                ElementCalc.SetCurveLine(gmElem, elem, st, dir, this.comboBox_R.Data, index);
            }

            if (this.radioButton_Clothoid.Checked) //クロソイド
            {
                if (this.comboBox_A.Data == 0.0)
                {
                    throw new DCException(DCException.IDType.ErrorInput,
                    Properties.Resources.MessageCheckInputData);
                }

                // A must be nonzero; R1 or R2 may each be 0, but not both.
                if (this.comboBox_R1.Data == 0.0 && this.comboBox_R2.Data == 0.0)
                {
                    throw new DCException(DCException.IDType.ErrorInput,
                    Properties.Resources.MessageCheckInputData);
                }

                dir = this.radioButton_CW.Checked ? DirectionType.CW : DirectionType.CCW;

                ElementCalc.SetClothoidLine(gmElem, elem, st, dir, this.comboBox_R1.Data, (double)this.comboBox_A.Data, this.comboBox_R2.Data, index);
            }
        }
        #endregion

        #region 入力データの新規登録がないかチェック
        /// <summary>
        /// 入力データの新規登録がないかチェック
        /// </summary>
        /// <returns>true:新規登録有 false:新規登録無</returns>
        private bool CheckExistNewInputData()
        {
            // 新規入力ページの場合
            if (this.m_data.PageNumber == this.m_data.ElementList.Count)
            {
                // On the blank page past the last point, a typed point name counts as unsaved
                // input; with no name, a nonzero radius under the arc type also counts.
                bool result = false;

                if (this.comboBox_PT.Text.Length != 0)
                {
                    result = true;
                }
                else
                {
                    if (radioButton_Line.Checked)
                    {
                        result = false;
                    }
                    if (radioButton_Curve.Checked && this.comboBox_R.Data != 0.0)
                    {
                        result = true;
                    }
                    if (radioButton_Clothoid.Checked && this.comboBox_R1.Data != 0.0
                        || this.comboBox_R2.Data != 0.0 || this.comboBox_A.Data != 0.0)
                    {
                        result = true;
                    }

                }

                // The result means "stay on this page": answering Yes to discarding gives false so
                // the caller goes on, and any other answer gives true and stops it.
                if (result)
                {
                    DialogResult mesResult =
                        MesBox.Show(Properties.Resources.QueMes_DeleteInputData,
                        MessageBoxIcon.Question);

                    // はい押下
                    if (mesResult == DialogResult.Yes)
                    {
                        // 新規登録なし
                        return false;
                    }

                    // 新規登録あり
                    return true;
                }
                // 新規登録なし
                return false;
            }

            // 修正ページの場合

            // データ比較用
            bool findChanges = false;
            // 設定前の中心線情報
            DbGmElement beforeGmElem;
            // 設定前の終点座標
            DbElementPnt afterElem;
            Coordinate beforeCoord;

            // 元情報取得
            beforeGmElem = this.m_data.GmElemList[this.m_data.PageNumber - 1];
            // The edit page compares against element PageNumber-1 and point PageNumber, the same
            // pair InitializeComponentData loaded.
            afterElem = this.m_data.ElementList[this.m_data.PageNumber];

            // 終点座標比較
            if ((afterElem.PointCtrl.PointName != comboBox_PT.Text) ||
                (!(beforeCoord = afterElem.CoordValue).Equals(m_data.TempCoord.Coordinate)))
            {
                findChanges = true;
            }
            // LineTypeの違い
            if (beforeGmElem.LineType == LineElementType.StraightLine && !radioButton_Line.Checked
                || beforeGmElem.LineType == LineElementType.CurveLine && !radioButton_Curve.Checked
                || beforeGmElem.LineType == LineElementType.ClothoidCurveLine && !radioButton_Clothoid.Checked)
            {
                // A different segment type counts as a change by itself; values are compared only
                // when the type is unchanged.
                findChanges = true;
            }
            // LineType比較
            if (beforeGmElem.LineType == LineElementType.CurveLine && radioButton_Curve.Checked)
            {
                //DirectionType比較
                if ((beforeGmElem.Direction == DirectionType.CW && !radioButton_CW.Checked) ||
                    (beforeGmElem.Direction == DirectionType.CCW && !radioButton_CCW.Checked))
                {
                    findChanges = true;
                }
                //R比較
                if (RoundCalc.Compare(beforeGmElem.R1, this.comboBox_R.Data) != 0)
                {
                    // RoundCalc.Compare returns 0 for values it treats as equal, so only a nonzero
                    // result marks a change.
                    findChanges = true;
                }
            }
            // Clothoid elements compare direction, R1, A and R2 in the same way as the arc case.
            if (beforeGmElem.LineType == LineElementType.ClothoidCurveLine && radioButton_Clothoid.Checked)
            {
                //DirectionType比較
                if ((beforeGmElem.Direction == DirectionType.CW && !radioButton_CW.Checked) ||
                    (beforeGmElem.Direction == DirectionType.CCW && !radioButton_CCW.Checked))
                {
                    findChanges = true;
                }
                //R1比較
                if (RoundCalc.Compare(beforeGmElem.R1, this.comboBox_R1.Data) != 0)
                {
                    findChanges = true;
                }
                //A比較
                if (RoundCalc.Compare((Distance)beforeGmElem.A.Value, this.comboBox_A.Data) != 0)
                {
                    findChanges = true;
                }
                //R2比較
                if (RoundCalc.Compare(beforeGmElem.R2, this.comboBox_R2.Data) != 0)
                {
                    findChanges = true;
                }
            }

            // データに変化があれば確認メッセージ
            if (findChanges)
            {
                // Same answer mapping as on the blank page, asked with the edit-data question.
                DialogResult mesResult =
                    MesBox.Show(Properties.Resources.QueMes_DeleteEditData,
                    MessageBoxIcon.Question);

                // はい押下
                if (mesResult == DialogResult.Yes)
                {
                    // 新規登録なし
                    return false;
                }

                // 新規登録あり
                return true;
            }
            // 新規登録なし
            return false;
        }
        #endregion

        /// <summary>
        /// ラジオボタンの変更検知
        /// </summary>
        /// <param name="e">チェックされると"Checked=true"チェック解除されると"Checked=false"</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for both the newly checked and the unchecked radio; InitializeComponentEx
            // recomputes visibility from the current states each time.
            InitializeComponentEx();
        }

        //リストボタン押下
        private void button_List_Click(object sender, EventArgs e)
        {
            Event_ButtonList_Click(sender, e);
        }

        //マップボタン押下
        private void button_Map_Click(object sender, EventArgs e)
        {
            Event_ButtonMap_Click(sender, e);
        }

        //終点主要点選択変更
        private void comboBox_PT_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_comboBox_PT_SelectedIndexChanged(sender, e);
        }

        // カーソルキー変更ボタン押下
        private void InputCenterElemForm_ButtonCancelClick(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        //OK Button押下
        private void baseButtonOK_Click(object sender, EventArgs e)
        {
            // The DialogResult is dropped; failing paths have already shown their message.
            Event_ButtonOK_Click(sender, e, true);
        }

        private void button_Finish_Click(object sender, EventArgs e)
        {
            // The finish button does the same as the end menu item.
            OnMenuItemEndClick(sender, e);
        }

        
    }
}
