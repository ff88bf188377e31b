/*
 * A form for adding, editing or inserting one composed point of a cross section. The user picks an
 * input method and fills in some of width, slope percent, height difference and slope ratio.
 * OnPageLoad restores the remembered combo values and input method, sets the group title, and in
 * Edit mode pre-fills the fields from the existing point and keeps a copy of it. On OK the input
 * is checked and turned into a width/height pair, then handed to XSectionEditTool according to
 * Type; after that the remembered values are saved, ButtonOK_Click is raised and the form closes.
 * Type, Index and PointNameNo must be set before the form loads, because OnPageLoad reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断変化点追加・修正画面クラス
    /// </summary>
    internal sealed class EditXSectionPrmForm : BaseFormNextPrevPicture
    {
        /// <summary>勾配・法勾配入力用コンボボックス種別</summary>
        const ComboBoxDistanceType SlopeComboBoxType = (ComboBoxDistanceType)5;

        /// <summary>
        /// Holds the cross section being worked on; every XSectionEditTool call reads
        /// m_Data.XSection. It is set only by the public constructor.
        /// </summary>
        XSectionEditData m_Data = null;

        IContainer components = null;
        BaseGroupBox groupBox;
        RadioButton radioButton_Right;
        RadioButton radioButton_Left;
        Label label_Way;
        Label label_Width;
        Label label_Slope;
        Label label_dHeight;
        Label label_SlopeRatio;
        Label label_SlopeRatio2;
        ComboBoxString comboBox_Way;
        ComboBoxDistance comboBox_Width;
        ComboBoxDistance comboBox_Slope;
        ComboBoxDistance comboBox_dHeight;
        ComboBoxDistance comboBox_SlopeRatio;

        /// <summary>
        /// Starting number for point names, passed to every GetPntName call and to the add, edit
        /// and insert calls.
        /// </summary>
        int m_PointNameNo = 1;

        /// <summary>
        /// In Edit mode OnPageLoad replaces this with a copy of the point at IndexEdit, and OK
        /// passes it to EditComposedPoint. In Add and Insert mode it stays a fresh, empty
        /// ComposedPoint.
        /// </summary>
        ComposedPoint m_CmpEditBackup = new ComposedPoint();

        /// <summary>
        /// Only builds the controls, so Type stays Add (0), Index stays 0 and m_Data stays null.
        /// </summary>
        EditXSectionPrmForm()
        {
            InitializeComponent();
        }
        public EditXSectionPrmForm(XSectionEditData data)
        {
            // Sets the defaults Type Add and Index -1. The caller overrides them through the
            // public properties before the form is shown.
            InitializeComponent();
            //
            Type = TypeEdit.Add;
            Index = -1;
            m_Data = data;
        }

        /// <summary>編集処理タイプ</summary>
        public enum TypeEdit
        {
            /// <summary>
            /// These values choose which XSectionEditTool call OK makes, whether the side radio
            /// buttons are shown, and how the group title is built.
            /// </summary>
            Add = 0,
            Edit = 1,
            Insert = 2
        }

        /// <summary>編集処理タイプ設定</summary>
        public TypeEdit Type { get; set; }

        /// <summary>リストインデックス</summary>
        public int Index { get; set; }

        /// <summary>リストインデックス（修正）</summary>
        int IndexEdit
        {
            // Index is shifted by one when XSectionEditTool.IsRight reports the index as on the
            // right side. Example: Index 2 on the right gives 2 + 1 = 3; otherwise IndexEdit is 2.
            // Only the Edit-mode backup and the Edit title use this shifted value.
            get { return XSectionEditTool.IsRight(m_Data.XSection, Index) ? Index + 1 : Index; }
        }

        /// <summary>名称開始番号</summary>
        public int PointNameNo
        {
            get { return m_PointNameNo; }
            set { m_PointNameNo = value; }
        }

        /// <summary>OKボタン click イベントハンドラ</summary>
        public event EventHandler ButtonOK_Click;

        #region ===== EVENT PROCEDURE =====
        /// <summary>
        /// OKボタン clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckInputData already shows its own message and moves focus to the bad field,
                // so this only needs to return and leave the form open.
                if (!CheckInputData())
                {
                    return;
                }
                Distance dW, dH;
                // Fails when either result is empty. For example, in W_GD mode a slope ratio of 0
                // leaves dH empty, which CheckInputData does not catch.
                if (!CalcComposedPntPrm(out dW, out dH))
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputData, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The slope type goes in with the point; SetComboBoxData later maps it back
                // through GetInputTypeT to reselect the same input method when the point is
                // edited.
                SlopeType slopeType = GetSlopeType(comboBox_Way.SelectedIndex);
                XSection works = m_Data.XSection;
                switch (Type)
                {
                    case TypeEdit.Add:
                        // Only Add uses the radio buttons, to pick the side. Edit and Insert
                        // locate the point through Index, and Edit also passes the backup copy.
                        XSectionEditTool.AddComposedPoint(ref works, dW, dH, slopeType, radioButton_Right.Checked, PointNameNo);
                        break;
                    case TypeEdit.Edit:
                        XSectionEditTool.EditComposedPoint(ref works, Index, dW, dH, slopeType, m_CmpEditBackup, PointNameNo);
                        break;
                    case TypeEdit.Insert:
                        XSectionEditTool.InsertComposedPoint(ref works, Index, dW, dH, slopeType, PointNameNo);
                        break;
                }
                // Remembered values and the input method are saved only after the point has been
                // applied, so a rejected or cancelled entry leaves them unchanged.
                WriteStack();
                Write();

                // Subscribers are told before Close, so they can refresh while this form still
                // exists.
                if (ButtonOK_Click != null)
                {
                    ButtonOK_Click(this, e);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception is reported and the form stays open, so nothing after the failing
                // step runs.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力データチェック
        /// </summary>
        /// <returns></returns>
        bool CheckInputData()
        {
            // Checks depend on the input method: W_VP needs a slope and rejects width and slope
            // both 0; H_GD needs a ratio and a non-zero height; W_H rejects width and height both
            // 0; W_GD needs a ratio and a non-zero width; W needs a non-zero width. An index
            // outside 0–4 passes.
            switch ((InputTypeT)comboBox_Way.SelectedIndex)
            {
                case InputTypeT.W_VP:
                    if (comboBox_Slope.Data == Distance.DataEmpty)
                    {
                        MesBox.Show(Properties.Resources.MessageCheckInputData, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_Slope.Focus();
                        return false;
                    }
                    // Both zero would give dW = 0 and dH = 0 * 0 / 100 = 0, a point with no
                    // extent.
                    if ((comboBox_Width.Data == (Distance)0d) && (comboBox_Slope.Data == (Distance)0d))
                    {
                        MesBox.Show(Properties.Resources.WarMes_NotCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_Width.Focus();
                        return false;
                    }
                    break;
                case InputTypeT.H_GD:
                    if (comboBox_SlopeRatio.Data == Distance.DataEmpty)
                    {
                        MesBox.Show(Properties.Resources.MessageCheckInputData, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_SlopeRatio.Focus();
                        return false;
                    }
                    // A zero height in H_GD gives a width of |0 × ratio| = 0, so both values would
                    // be zero.
                    if (comboBox_dHeight.Data == (Distance)0d)
                    {
                        MesBox.Show(Properties.Resources.WarMes_NotCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_dHeight.Focus();
                        return false;
                    }
                    break;
                case InputTypeT.W_H:
                    if ((comboBox_Width.Data == (Distance)0d) && (comboBox_dHeight.Data == (Distance)0d))
                    {
                        MesBox.Show(Properties.Resources.WarMes_NotCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_Width.Focus();
                        return false;
                    }
                    break;
                case InputTypeT.W_GD:
                    if (comboBox_SlopeRatio.Data == Distance.DataEmpty)
                    {
                        MesBox.Show(Properties.Resources.MessageCheckInputData, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_SlopeRatio.Focus();
                        return false;
                    }
                    if (comboBox_Width.Data == (Distance)0d)
                    {
                        MesBox.Show(Properties.Resources.WarMes_NotCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_Width.Focus();
                        return false;
                    }
                    break;
                case InputTypeT.W:
                    if (comboBox_Width.Data == (Distance)0d)
                    {
                        MesBox.Show(Properties.Resources.WarMes_NotCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                        comboBox_Width.Focus();
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// 入力された情報から　横断構成点の要素幅と比高を算出する
        /// </summary>
        /// <param name="dW"></param>
        /// <param name="dH"></param>
        /// <returns></returns>
        bool CalcComposedPntPrm(out Distance dW, out Distance dH)
        {
            // Both start empty, so a selection matching no case makes the method return false.
            dW = Distance.DataEmpty;
            dH = Distance.DataEmpty;
            switch ((InputTypeT)comboBox_Way.SelectedIndex)
            {
                case InputTypeT.W_VP:
                    // 入力された要素幅と勾配より　比高を算出する
                    dW = comboBox_Width.Data;
                    // Slope is a percentage of the width. Example: width 5 and slope -2 give dH =
                    // 5 × -2 / 100 = -0.1.
                    dH = dW * comboBox_Slope.Data / (Distance)100d;
                    break;
                case InputTypeT.H_GD:
                    // 入力された比高と法勾配より　要素幅を算出する
                    dH = comboBox_dHeight.Data;
                    // Width is the absolute value of height times ratio, so the width is never
                    // negative while dH keeps its sign. Example: dH -2 and ratio 1.5 give dW = 3.
                    dW = (Distance)Math.Abs((double)(dH * comboBox_SlopeRatio.Data));
                    break;
                case InputTypeT.W_H:
                    // 入力された要素幅と比高をそのまま使用する
                    dW = comboBox_Width.Data;
                    dH = comboBox_dHeight.Data;
                    break;
                case InputTypeT.W_GD:
                    // 入力された要素幅と法勾配より　比高を算出する
                    dW = comboBox_Width.Data;
                    Distance gd = comboBox_SlopeRatio.Data;
                    // Height is width divided by ratio. Example: width 3 and ratio 1.5 give dH =
                    // 2. A zero ratio yields empty here, which turns into a false return below.
                    dH = (gd == (Distance)0d) ? Distance.DataEmpty : dW / gd;
                    break;
                case InputTypeT.W:
                    // 入力された要素幅＝算出要素幅 / 比高＝0 とする
                    dW = comboBox_Width.Data;
                    dH = (Distance)0d;
                    break;
            }
            // True only when both values were produced; an empty value means the point cannot be
            // built.
            return ((dW != Distance.DataEmpty) && (dH != Distance.DataEmpty));
        }

        /// <summary>
        /// 選択された入力方法から　勾配算出方法を取得する
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns></returns>
        static SlopeType GetSlopeType(int selectedIndex)
        {
            // This is the reverse of GetInputTypeT. An index outside the five methods yields
            // default(SlopeType).
            switch ((InputTypeT)selectedIndex)
            {
                case InputTypeT.W_VP:
                    return SlopeType.PercentWidth;
                case InputTypeT.H_GD:
                    return SlopeType.RateHeight;
                case InputTypeT.W_H:
                    return SlopeType.WidthHeight;
                case InputTypeT.W_GD:
                    return SlopeType.WidthRate;
                case InputTypeT.W:
                    return SlopeType.Width2D;
                default:
                    return default(SlopeType);
            }
        }

        /// <summary>
        /// 終了ボタン clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation before closing the whole chain of forms with
                // CloseAll(true); the current entry is not applied.
                if (MesBox.Show(Properties.Resources.MessageExsitXSectionData, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタン clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Event_ButtonCancel_Click(object sender, EventArgs e)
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

        /// <summary>
        /// ラジオボタン group 変化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Event_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // In Add mode the title names the point on the chosen side, so the title is
                // rebuilt and the group box repainted. This runs for both buttons as one checks
                // and the other unchecks.
                SetGroupBoxTitle();
                groupBox.Invalidate();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力方法変化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Event_ComboBoxWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows only the fields the chosen method reads in CalcComposedPntPrm and
                // CheckInputData. If the index matches no case, the current visibility is left as
                // it is.
                switch ((InputTypeT)comboBox_Way.SelectedIndex)
                {
                    case InputTypeT.W_VP:
                        VisibleWidth = true;
                        Visible_dHeight = false;
                        VisibleSlope = true;
                        VisibleSlopeRatio = false;
                        break;
                    case InputTypeT.H_GD:
                        VisibleWidth = false;
                        // Width is hidden in H_GD, so the height field moves up into the width
                        // row. In W_H the height field is placed in the slope row, below the
                        // width.
                        SetVisibledHeiht(true, false);
                        VisibleSlope = false;
                        VisibleSlopeRatio = true;
                        break;
                    case InputTypeT.W_H:
                        VisibleWidth = true;
                        SetVisibledHeiht(true, true);
                        VisibleSlope = false;
                        VisibleSlopeRatio = false;
                        break;
                    case InputTypeT.W_GD:
                        VisibleWidth = true;
                        Visible_dHeight = false;
                        VisibleSlope = false;
                        VisibleSlopeRatio = true;
                        break;
                    case InputTypeT.W:
                        VisibleWidth = true;
                        Visible_dHeight = false;
                        VisibleSlope = false;
                        VisibleSlopeRatio = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>入力方法種別</summary>
        enum InputTypeT
        {
            /// <summary>
            /// The order must match the items of comboBox_Way, because SelectedIndex is cast
            /// straight to this enum. The registry also stores that index, so reordering the items
            /// or the enum changes what saved values mean.
            /// </summary>
            W_VP = 0,
            H_GD = 1,
            W_H = 2,
            W_GD = 3,
            W = 4
        }

        /// <summary>要素幅表示フラグ　設定</summary>
        bool VisibleWidth
        {
            set
            {
                label_Width.Visible = value;
                comboBox_Width.Visible = value;
            }
        }

        /// <summary>比高表示フラグ　設定</summary>
        /// <param name="visible"></param>
        void SetVisibledHeiht(bool visible, bool mode)
        {
            Visible_dHeight = visible;
            // When mode is true the height field takes the slope row (y 120 for the combo); when
            // false it takes the width row (y 84).
            label_dHeight.Location = mode ? label_Slope.Location : label_Width.Location;
            comboBox_dHeight.Location = mode ? comboBox_Slope.Location : comboBox_Width.Location;
        }
        bool Visible_dHeight
        {
            set
            {
                label_dHeight.Visible = value;
                comboBox_dHeight.Visible = value;
            }
        }

        /// <summary>要素幅勾配表示フラグ　設定</summary>
        bool VisibleSlope
        {
            set
            {
                label_Slope.Visible = value;
                comboBox_Slope.Visible = value;
            }
        }

        bool VisibleSlopeRatio
        {
            set
            {
                label_SlopeRatio.Visible = value;
                label_SlopeRatio2.Visible = value;
                comboBox_SlopeRatio.Visible = value;
            }
        }
        #endregion
        #region ===== PROTECTED PROCEDURE =====

        /// <summary>初期設定</summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The order below matters. The side must be set before SetGroupBoxTitle, because
                // the Add title depends on it. Stacks and the registry are read before
                // SetComboBoxData, so an edited point's own values and method override the
                // remembered ones.
                base.OnPageLoad();
                // ラジオボタン順序初期化（左追加／右追加）
                InitRadioButton();
                // スタック読込
                ReadStack();
                // レジストリ情報読込
                Read();
                // 要素追加画面情報設定
                SetGroupBoxTitle();
                switch (Type)
                {
                    case TypeEdit.Add:  // 要素追加
                        VisibleRadioButton = true;
                        break;
                    case TypeEdit.Edit: // 要素修正
                        VisibleRadioButton = false;
                        SetComboBoxData();
                        // The backup is taken at IndexEdit, the side-adjusted index, while
                        // SetComboBoxData passes Index to CalcXSectionPrm.
                        m_CmpEditBackup = XSectionEditTool.CopyComposedPoint(m_Data.XSection, IndexEdit);
                        break;
                    case TypeEdit.Insert:   // 変化点差込
                        VisibleRadioButton = false;
                        break;
                }

                // 画像セット
                pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CalcS);

                // Called directly because assigning SelectedIndex its current value raises no
                // SelectedIndexChanged. This way the field visibility always matches the final
                // selection.
                Event_ComboBoxWay_SelectedIndexChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ラジオボタン初期化
        /// </summary>
        void InitRadioButton()
        {
            // With no composed points, or exactly one, the right side is checked. As the designer
            // leaves both buttons unchecked, the final fallback also checks Right, so Right ends
            // up checked every time. Checking it raises CheckedChanged and so SetGroupBoxTitle.
            XSection works = m_Data.XSection;
            if (works != null)
            {
                if (works.ComposedPoints == null)
                {
                    radioButton_Right.Checked = true;
                }
                else if (works.ComposedPoints.Count == 1)
                {
                    radioButton_Right.Checked = true;
                }
            }
            if ((!radioButton_Left.Checked) && (!radioButton_Right.Checked))
            {
                radioButton_Right.Checked = true;
            }
        }
        bool VisibleRadioButton
        {
            set
            {
                radioButton_Left.Visible = value;
                radioButton_Right.Visible = value;
            }
        }

        /// <summary>スタック読込</summary>
        void ReadStack()
        {
            // Loads each combo's remembered-value stack under its registry key, with fallbacks of
            // 5 for width, 0 for height, 0 for slope and 1 for ratio.
            comboBox_Width.ReadStack(XSectionEditReg.StackWidth, (Distance)5d);
            comboBox_dHeight.ReadStack(XSectionEditReg.StackHeight, (Distance)0d);
            comboBox_Slope.ReadStack(XSectionEditReg.StackSlope, (Distance)0d);
            comboBox_SlopeRatio.ReadStack(XSectionEditReg.StackSlopeRatio, (Distance)1d);
        }
        void WriteStack()
        {
            // Saves the four stacks; this is called only from a successful OK.
            comboBox_Width.WriteStack();
            comboBox_dHeight.WriteStack();
            comboBox_Slope.WriteStack();
            comboBox_SlopeRatio.WriteStack();
        }

        /// <summary>レジストリ情報読込</summary>
        void Read()
        {
            // The saved input method is read with 1 as the fallback value; index 1 is H_GD.
            object objSjType = RegistryMgr.GetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionInputWay, 1);
            int sjType = (int)objSjType;

            // An out-of-range value is ignored, leaving comboBox_Way on its current selection.
            if ((0 <= sjType) && (sjType < comboBox_Way.Items.Count))
            {
                comboBox_Way.SelectedIndex = sjType;
            }

        }
        /// <summary>レジストリ情報更新</summary>
        void Write()
        {
            // Stores the method that was just used, so the next opening starts with it.
            RegistryMgr.SetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionInputWay, comboBox_Way.SelectedIndex);
        }

        /// <summary>グループボックスタイトル欄セット</summary>
        void SetGroupBoxTitle()
        {
            string pntName;
            // Add names the point to be created on the chosen side. Edit names the point at
            // IndexEdit. Insert names both neighbouring points, at Index and Index + 1.
            switch (Type)
            {
                case TypeEdit.Add:      // 要素追加
                    pntName = XSectionEditTool.GetPntName(m_Data.XSection, radioButton_Right.Checked, PointNameNo);
                    groupBox.Title = string.Format(Properties.Resources.XEditGroupBoxAdd, pntName);
                    break;
                case TypeEdit.Edit:     // ポイント修正
                    pntName = XSectionEditTool.GetPntName(m_Data.XSection, IndexEdit, PointNameNo);
                    groupBox.Title = string.Format(Properties.Resources.XEditGroupBoxEdit, pntName);
                    break;
                case TypeEdit.Insert:   // ポイント挿入
                    {
                        string pntName1 = XSectionEditTool.GetPntName(m_Data.XSection, Index, PointNameNo);
                        string pntName2 = XSectionEditTool.GetPntName(m_Data.XSection, Index + 1, PointNameNo);
                        groupBox.Title = string.Format(Properties.Resources.XEditGroupBoxInsert, pntName1, pntName2);
                    }
                    break;
            }
        }

        /// <summary>
        /// 横断構成要素情報構成時線形および計算情報からコンボボックスへのデータセット
        /// </summary>
        /// <returns></returns>
        bool SetComboBoxData()
        {
            // All four values start empty and the slope type starts as Width2D. They are written
            // to the boxes only when CalcXSectionPrm succeeds; on failure the boxes keep their
            // stack values and the method is not changed.
            XSection works = m_Data.XSection;
            Distance dW = Distance.DataEmpty;
            Distance dH = Distance.DataEmpty;
            Distance dSlope = Distance.DataEmpty;
            Distance dSlopeRatio = Distance.DataEmpty;
            SlopeType slopeType = SlopeType.Width2D;

            if (XSectionEditTool.CalcXSectionPrm(works, Index, ref dW, ref dH, ref dSlope, ref dSlopeRatio, ref slopeType))
            {
                comboBox_Width.Data = dW;
                comboBox_dHeight.Data = dH;
                comboBox_Slope.Data = dSlope;
                comboBox_SlopeRatio.Data = dSlopeRatio;

                InputTypeT inputType = GetInputTypeT(slopeType);
                // The range check keeps a mapped method that comboBox_Way does not list from being
                // assigned. Assigning it raises SelectedIndexChanged, which updates which fields
                // are visible.
                if ((0 <= (int)inputType) && ((int)inputType < comboBox_Way.Items.Count))
                {
                    comboBox_Way.SelectedIndex = (int)inputType;
                }
                return true;
            }
            return false;
        }

        static InputTypeT GetInputTypeT(SlopeType slopeType)
        {
            // Maps a stored slope type back to the combo order. Any unknown type falls back to W,
            // the width-only method.
            switch (slopeType)
            {
                case SlopeType.PercentWidth:
                    return InputTypeT.W_VP;
                case SlopeType.RateHeight:
                    return InputTypeT.H_GD;
                case SlopeType.WidthHeight:
                    return InputTypeT.W_H;
                case SlopeType.WidthRate:
                    return InputTypeT.W_GD;
                case SlopeType.Width2D:
                    return InputTypeT.W;
                default:
                    return InputTypeT.W;
            }
        }
        #endregion

        /// <summary>
        /// The designer-wired handlers only forward to the Event_ methods, which hold the
        /// try/catch.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButton_CheckedChanged(sender, e);
        }

        private void comboBox_Way_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxWay_SelectedIndexChanged(sender, e);
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The combo boxes were created with components, so disposing the container releases
            // them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Height shares the width row and the slope ratio shares the slope row at first.
        /// Visibility, plus the moves in SetVisibledHeiht, decide which field is shown in each row.
        /// Width accepts 0 to 100, slope and height accept -100 to 100, and the ratio accepts -10
        /// to 10.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox = new BaseGroupBox();
            this.radioButton_Left = new RadioButton();
            this.radioButton_Right = new RadioButton();
            this.label_Way = new Label();
            this.label_Width = new Label();
            this.label_Slope = new Label();
            this.label_dHeight = new Label();
            this.label_SlopeRatio = new Label();
            this.label_SlopeRatio2 = new Label();
            this.comboBox_Way = new ComboBoxString(this.components);
            this.comboBox_Width = new ComboBoxDistance(this.components);
            this.comboBox_Slope = new ComboBoxDistance(this.components);
            this.comboBox_dHeight = new ComboBoxDistance(this.components);
            this.comboBox_SlopeRatio = new ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // textBox_Mes
            //
            this.textBox_Mes.Font = new Font("Tahoma", 10F);
            this.textBox_Mes.Text = "横断面構成点要素を設定してください。";
            //
            // button_First - button_Fourth
            //
            this.button_First.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.button_Second.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.button_Third.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.button_Fourth.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.comboBox_SlopeRatio);
            this.panel_Top.Controls.Add(this.comboBox_dHeight);
            this.panel_Top.Controls.Add(this.comboBox_Slope);
            this.panel_Top.Controls.Add(this.comboBox_Width);
            this.panel_Top.Controls.Add(this.comboBox_Way);
            this.panel_Top.Controls.Add(this.label_SlopeRatio2);
            this.panel_Top.Controls.Add(this.label_SlopeRatio);
            this.panel_Top.Controls.Add(this.label_dHeight);
            this.panel_Top.Controls.Add(this.label_Slope);
            this.panel_Top.Controls.Add(this.label_Width);
            this.panel_Top.Controls.Add(this.label_Way);
            this.panel_Top.Controls.Add(this.radioButton_Right);
            this.panel_Top.Controls.Add(this.radioButton_Left);
            this.panel_Top.Controls.Add(this.groupBox);
            this.panel_Top.Size = new Size(544, 229);
            //
            // panel_Button
            //
            this.panel_Button.Location = new Point(0, 421);
            //
            // panel_ButtonOK
            //
            this.panel_ButtonOK.Location = new Point(480, 421);
            //
            // groupBox
            //
            this.groupBox.Font = new Font("Tahoma", 11F);
            this.groupBox.Location = new Point(0, 25);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(426, 132);
            this.groupBox.TabIndex = 35;
            this.groupBox.TabStop = false;
            this.groupBox.Title = "の入力";
            //
            // radioButton_Left
            //
            this.radioButton_Left.Font = new Font("Tahoma", 11F);
            this.radioButton_Left.Location = new Point(99, 8);
            this.radioButton_Left.Name = "radioButton_Left";
            this.radioButton_Left.Size = new Size(100, 20);
            this.radioButton_Left.TabIndex = 1;
            this.radioButton_Left.Text = "左追加";
            this.radioButton_Left.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            //
            // radioButton_Right
            //
            this.radioButton_Right.Font = new Font("Tahoma", 11F);
            this.radioButton_Right.Location = new Point(280, 8);
            this.radioButton_Right.Name = "radioButton_Right";
            this.radioButton_Right.Size = new Size(100, 20);
            this.radioButton_Right.TabIndex = 2;
            this.radioButton_Right.Text = "右追加";
            this.radioButton_Right.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            //
            // label_Way
            //
            this.label_Way.Font = new Font("Tahoma", 11F);
            this.label_Way.Location = new Point(40, 50);
            this.label_Way.Name = "label_Way";
            this.label_Way.Size = new Size(110, 20);
            this.label_Way.TabIndex = 34;
            this.label_Way.Text = "入力方法:";
            //
            // label_Width
            //
            this.label_Width.Font = new Font("Tahoma", 11F);
            this.label_Width.Location = new Point(40, 87);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new Size(110, 20);
            this.label_Width.TabIndex = 33;
            this.label_Width.Text = "要素幅:";
            //
            // label_Slope
            //
            this.label_Slope.Font = new Font("Tahoma", 11F);
            this.label_Slope.Location = new Point(40, 121);
            this.label_Slope.Name = "label_Slope";
            this.label_Slope.Size = new Size(110, 20);
            this.label_Slope.TabIndex = 32;
            this.label_Slope.Text = "勾配(%):";
            //
            // label_dHeight
            //
            this.label_dHeight.Font = new Font("Tahoma", 11F);
            this.label_dHeight.Location = new Point(40, 87);
            this.label_dHeight.Name = "label_dHeight";
            this.label_dHeight.Size = new Size(110, 20);
            this.label_dHeight.TabIndex = 31;
            this.label_dHeight.Text = "比高:";
            //
            // label_SlopeRatio
            //
            this.label_SlopeRatio.Font = new Font("Tahoma", 11F);
            this.label_SlopeRatio.Location = new Point(40, 121);
            this.label_SlopeRatio.Name = "label_SlopeRatio";
            this.label_SlopeRatio.Size = new Size(110, 20);
            this.label_SlopeRatio.TabIndex = 30;
            this.label_SlopeRatio.Text = "法勾配(1:X):";
            //
            // label_SlopeRatio2
            //
            this.label_SlopeRatio2.Font = new Font("Tahoma", 11F);
            this.label_SlopeRatio2.Location = new Point(156, 121);
            this.label_SlopeRatio2.Name = "label_SlopeRatio2";
            this.label_SlopeRatio2.Size = new Size(28, 20);
            this.label_SlopeRatio2.TabIndex = 29;
            this.label_SlopeRatio2.Text = "1:";
            this.label_SlopeRatio2.TextAlign = ContentAlignment.TopCenter;
            //
            // comboBox_Way
            //
            this.comboBox_Way.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Way.Items.AddRange(new object[] {
                "要素幅-勾配(%)",
                "比高-法勾配(1:X)",
                "要素幅-比高",
                "要素幅-法勾配(1:X)",
                "要素幅のみ(二次元)"});
            this.comboBox_Way.Location = new Point(156, 48);
            this.comboBox_Way.Name = "comboBox_Way";
            this.comboBox_Way.Size = new Size(178, 26);
            this.comboBox_Way.TabIndex = 10;
            this.comboBox_Way.SelectedIndexChanged += new EventHandler(this.comboBox_Way_SelectedIndexChanged);
            //
            // comboBox_Width
            //
            this.comboBox_Width.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_Width.Location = new Point(156, 84);
            this.comboBox_Width.Max = 100D;
            this.comboBox_Width.Min = 0D;
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Size = new Size(178, 26);
            this.comboBox_Width.TabIndex = 12;
            //
            // comboBox_Slope
            //
            this.comboBox_Slope.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_Slope.Location = new Point(156, 120);
            this.comboBox_Slope.Max = 100D;
            this.comboBox_Slope.Min = -100D;
            this.comboBox_Slope.Name = "comboBox_Slope";
            this.comboBox_Slope.Size = new Size(178, 26);
            this.comboBox_Slope.TabIndex = 11;
            this.comboBox_Slope.Type = SlopeComboBoxType;
            this.comboBox_Slope.Unit = false;
            this.comboBox_Slope.UnitString = "%";
            //
            // comboBox_dHeight
            //
            this.comboBox_dHeight.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_dHeight.Location = new Point(156, 84);
            this.comboBox_dHeight.Max = 100D;
            this.comboBox_dHeight.Min = -100D;
            this.comboBox_dHeight.Name = "comboBox_dHeight";
            this.comboBox_dHeight.Size = new Size(178, 26);
            this.comboBox_dHeight.TabIndex = 28;
            //
            // comboBox_SlopeRatio
            //
            this.comboBox_SlopeRatio.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_SlopeRatio.Location = new Point(188, 120);
            this.comboBox_SlopeRatio.Max = 10D;
            this.comboBox_SlopeRatio.Min = -10D;
            this.comboBox_SlopeRatio.Name = "comboBox_SlopeRatio";
            this.comboBox_SlopeRatio.Size = new Size(146, 26);
            this.comboBox_SlopeRatio.TabIndex = 21;
            this.comboBox_SlopeRatio.Type = SlopeComboBoxType;
            this.comboBox_SlopeRatio.Unit = false;
            //
            // EditXSectionPrmForm
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(632, 453);
            this.HelpContents = "design_xsect_edit_elem";
            this.MapTsIcon = default(MapTsType);
            this.MenuItemEndVisible = true;
            this.Name = "EditXSectionPrmForm";
            this.Text = "横断変化点追加";
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
