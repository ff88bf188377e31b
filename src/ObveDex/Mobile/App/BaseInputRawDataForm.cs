/*
 * A base page for entering one raw observation (TSRawData). It shows the observation's values in a
 * two-column list, and the user edits point name, target height, code and note in combo boxes
 * whose histories are read under BaseInputCoordinateForm's registry key constants. The DataCenter
 * constructor loads those histories, the code-display setting and the angle parameters. Each
 * activation in page mode reloads the settings, and every activation decides whether target height
 * is shown. Derived forms fill the list with SetListView_TSRawData, validate with CheckPointName
 * and save histories with WriteStack. The code-list button opens CodeListSelectForm as a modal
 * dialog or as a page on the next/prev chain, depending on ShowFlag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  生観連最/漁栄/大了鮎権
    /// </summary>
    public class BaseInputRawDataForm : BaseFormNextPrev
    {
        /// <summary>
        ///  重漁鰯綬貧議幻検鯉軟
        /// </summary>
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        /// <summary>
        ///  コ距リ更陰議申仇損畳業悶鯉軟
        /// </summary>
        private DataCenter m_Instance;
        /// <summary>
        /// Shared data context, set by the DataCenter constructor. SetListView_TSRawData and
        /// OnActivated dereference its CurrentStation, so a form built with the parameterless
        /// constructor must have this set before those run.
        /// </summary>
        protected DataCenter DataCenter
        {
            get { return m_Instance; }
            set { m_Instance = value; }
        }

        /// <summary>
        ///  現囂議凝凋コ距荷雫鉱心
        /// </summary>
        private CodeListSelectForm m_CodeList;

        /// <summary>
        /// コ距荷雫申コ距議可怏性坿軸崔軟
        /// </summary>
        private bool m_VisibleCode = true;
        /// <summary>
        /// Setting this shows or hides the code label, code combo and list button together and
        /// records the choice. InitalCodeVisible sets the same three controls directly from the
        /// import/export settings.
        /// </summary>
        protected bool VisibleCode
        {
            get { return m_VisibleCode; }
            set
            {
                m_VisibleCode = value;
                label_Code.Visible = value;
                comboBox_Code.Visible = value;
                button_CodeList.Visible = value;
            }
        }

        #region Componentデザイナによって坿紗された
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Code;
        private System.Windows.Forms.Label label_Note;
        private ObveDex.Mobile.UIParts.BaseButton button_CodeList;
        protected BaseListView listView;
        protected System.Windows.Forms.Label label_HT;
        /// <summary>
        /// Target height entry, limited by the designer to -9.99 through 99.99. OnActivated shows
        /// or hides it, and that visibility also decides whether SetListView_TSRawData adds a
        /// height row.
        /// </summary>
        protected ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Name;
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Code;
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Note;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: 塘妬持窮Windows Form デザイナで励集坿追さています。
        // 園現塘妬持厚だ選仇噐Windows Form デザイナで塘妬持するか、
        // IDE丼寂 この選仇凋謹すると、励貫糎さ喘ことがあります。
        // 吉貧坪貧念長宥鮫編盾坿嶄侭隈と方頭でご塘妬がください。
        // 謝女厚だにこのルーチンの塘妬持痕を削人しないでください。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseInputRawDataForm));
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.comboBox_Note = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_CodeList = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_Code = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Note = new System.Windows.Forms.Label();
            this.label_Code = new System.Windows.Forms.Label();
            this.label_HT = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.label_Code);
            this.panel_Top.Controls.Add(this.label_Note);
            this.panel_Top.Controls.Add(this.label_HT);
            this.panel_Top.Controls.Add(this.label_Name);
            this.panel_Top.Controls.Add(this.button_CodeList);
            this.panel_Top.Controls.Add(this.comboBox_Code);
            this.panel_Top.Controls.Add(this.comboBox_Note);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.comboBox_Name);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // listView
            // 
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.TabStop = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // comboBox_Note
            // 
            this.comboBox_Note.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Note.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            this.comboBox_Note.Name = "comboBox_Note";
            this.comboBox_Note.Null = true;
            this.comboBox_Note.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Note.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // button_CodeList
            // 
            this.button_CodeList.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_CodeList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            this.button_CodeList.Name = "button_CodeList";
            this.button_CodeList.Click += new System.EventHandler(this.button_CodeList_Click);
            // 
            // comboBox_Code
            // 
            this.comboBox_Code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Code.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            this.comboBox_Code.Name = "comboBox_Code";
            this.comboBox_Code.Null = true;
            this.comboBox_Code.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Code.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.JobDepend = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointNameIncrement;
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
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // BaseInputRawDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseInputRawDataForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void button_CodeList_Click(object sender, System.EventArgs e)
        {
            // Forwards to Event_ButtonCodeList_Click, which holds the exception handling.
            this.Event_ButtonCodeList_Click(sender, e);
        }
        #endregion

        /// <summary>
        ///  生観 BaseInputRawDataForm 議壓崙鯉軟。
        /// </summary>
        public BaseInputRawDataForm()
        {
            // Builds only the controls. Histories, icon, code visibility, list columns and angle
            // parameters are not loaded, and DataCenter stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Controls are created first because every later step touches them, then the shared
        /// DataCenter is stored before histories, button icon, code visibility, list columns and
        /// angle parameters are loaded.
        /// </summary>
        public BaseInputRawDataForm(DataCenter instance)
        {
            InitializeComponent();
            m_Instance = instance;

            // ComboBoxの塘什
            InitComboBoxStack();

            // 贋刈否伏議塘妬持
            button_CodeList.Icon = AppResources.LoadIcon(IconType.CodeList);

            // コ距荷雫申コ距仟祥占人議墮協
            InitalCodeVisible();

            // ListViewのヘッダ協吉
            InitListView();

            //酒守苦符業患秤博謄惚3痕方業塘今会議和升
            m_AnglePrmIO.Read();
        }

        /// <summary>
        ///  ComboBox 議七仟塘什朔
        /// </summary>
        private void InitComboBoxStack()
        {
            // 弌塀兜兵旺弘も塘什
            comboBox_Name.ReadStack(BaseInputCoordinateForm.RegKeyInputPointName, string.Empty);

            // 偖拘旺弘も塘什
            comboBox_Code.ReadStack(BaseInputCoordinateForm.RegKeyInputCode, string.Empty);

            // 和蝕旺弘も塘什
            comboBox_Note.ReadStack(BaseInputCoordinateForm.RegKeyInputNote, string.Empty);

            // 泌惚厚得允しない
            comboBox_Code.Text = string.Empty;
            // Code and note start blank after their histories load, while the point name text is
            // left as ReadStack leaves it.
            comboBox_Note.Text = string.Empty;
        }

        /// <summary>
        /// コ距荷雫申コ距仟祥占人議墮協
        /// </summary>
        private void InitalCodeVisible()
        {
            //酒守業患秤匯編議庁方議坪議和升重瑳痕鮫編議光械鏡嶄可怏性
            InportExportPrmIO inportExportPrmIO = new InportExportPrmIO();
            // Settings are read fresh on each call, so a changed code-display option takes effect
            // the next time OnActivated runs with ShowFlag false.
            inportExportPrmIO.Read();

            // One flag, DspCode, drives label, combo and list button, so the three are shown or
            // hidden together.
            this.label_Code.Visible = inportExportPrmIO.DspCode;        //以協佔卦指
            this.comboBox_Code.Visible = inportExportPrmIO.DspCode;
            this.button_CodeList.Visible = inportExportPrmIO.DspCode;
        }

        /// <summary>
        /// ListView議ヘッダ協吉
        /// </summary>
        private void InitListView()
        {
            // Columns are cleared first so a repeated call does not add duplicate columns. Item
            // names get width 80 and right-aligned values width 120.
            listView.Columns.Clear();
            listView.AddColumns(Properties.Resources.ListView_Item, 80);
            listView.AddColumns(Properties.Resources.ListView_Data, 120, HorizontalAlignment.Right);

            // The list starts empty, and rows come only from SetListView_TSRawData.
            listView.Items.Clear();
        }

        /// <summary>
        /// 入力内容をスタックへ書き込む
        /// </summary>
        protected void WriteStack()
        {
            // The point name history is written unconditionally, even when the name is blank.
            comboBox_Name.WriteStack();

            // コードは入力がある時だけ書き込む
            if (comboBox_Code.Text != string.Empty)
            {
                // An empty code is never pushed into the history, and after a push the first
                // history item is selected.
                comboBox_Code.WriteStack();
                comboBox_Code.SelectFirstStackItem();
            }

            // Unlike the code, the note is written even when empty.
            comboBox_Note.WriteStack();
        }

        /// <summary>
        /// 点名が入力されているか確認する
        /// </summary>
        protected bool CheckPointName()
        {
            // Only the empty string is rejected, so a name of spaces passes. On failure the
            // warning is shown and focus returns to the name box, so the caller only needs to stop
            // on false.
            if (comboBox_Name.Text == string.Empty)
            {
                MesBox.Show(Properties.Resources.MessageInputPointName, MessageBoxIcon.Warning);
                comboBox_Name.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 観測データをListViewに表示する
        /// </summary>
        /// <param name="tsRawData"></param>
        protected void SetListView_TSRawData(TSRawData tsRawData)
        {
            // On null the previous rows stay, because the list is cleared only after this check.
            if (null == tsRawData)
            {
                return;
            }

            listView.Items.Clear();

            // 斜距離と水平距離
            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                // Slope and horizontal distance rows appear only when the slope distance holds a
                // value. The horizontal distance is derived by AppResources.ConvertHD from the
                // whole observation.
                listView.AddList(new object[] { Properties.Resources.ListView_SD, AppResources.ToString(tsRawData.SlopeDistance) });
                listView.AddList(Properties.Resources.ListView_HD, AppResources.ConvertHD(tsRawData));
            }

            // 角度
            Angle bsInputAngle = GetBSInputAngle(this.DataCenter, this.DataCenter.CurrentStation.StationID);
            // The horizontal angle is formatted together with the station's backsight input angle,
            // which is DataEmpty when no station row is found.
            listView.AddList(new object[] { Properties.Resources.ListView_HA, AppResources.ToStringHA(tsRawData.HorizontalAngle, bsInputAngle) });
            listView.AddList(new object[] { Properties.Resources.ListView_VA, AppResources.ToStringVA(tsRawData.VerticalAngle) });

            // ターゲット高
            if (comboBox_HT.Visible)
            {
                // This mirrors OnActivated: a hidden height box means no height row. Example: a
                // set-up station with an empty instrument Z and an observation with a slope
                // distance gives SD, HD, HA, VA, prism constant, date and time, with no HT.
                listView.AddList(new object[] { Properties.Resources.ListView_HT, AppResources.ToString(tsRawData.TargetHeight) });
            }

            // プリズム定数と観測日時
            listView.AddList(new object[] { Properties.Resources.ListView_PrismConst, AppResources.ToString_PrismConst(tsRawData.PrismConst) });
            // Date and time are two separate rows taken from the same TimeStamp.
            listView.AddList(new object[] { Properties.Resources.ListView_MeasureDate, AppResources.ToStringDate(tsRawData.TimeStamp) });
            listView.AddList(new object[] { Properties.Resources.ListView_MeasureTime, AppResources.ToStringTime(tsRawData.TimeStamp) });
        }

        /// <summary>
        /// 器械点のBS入力角を取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="stationID"></param>
        /// <returns></returns>
        public static Angle GetBSInputAngle(DataCenter instance, int stationID)
        {
            // This default is returned when no station row matches stationID.
            Angle bsInputAngle = Angle.DataEmpty;

            // instance must not be null, since its DBConnection is read for the lookup.
            DbStation dbStation = DbStation.SearchDB(instance.DBConnection, stationID);
            if (null != dbStation)
            {
                bsInputAngle = dbStation.BSInputAngle;
            }

            return bsInputAngle;
        }

        /// <summary>
        /// 幻検羨床
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Base page-load runs before the name history is reloaded.
                base.OnPageLoad();

                if (!this.ShowFlag)
                {
                    #region 兜兵旺弘も議弌塀
                    //兜兵戎議峺協艮涙属塘什玖だ系議贋刈心頭
                    string pointname = comboBox_Name.Text;
                    // In page mode (ShowFlag false), the typed name is saved, the history is
                    // reloaded with JobDepend set, and the text is restored, so the reload cannot
                    // replace what the user entered.
                    this.comboBox_Name.JobDepend = true;

                    comboBox_Name.ReadStack(BaseInputCoordinateForm.RegKeyInputPointName, string.Empty);
                    comboBox_Name.Text = pointname;
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported in a message box instead of leaving the override.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 幻検嫌欺
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // Base activation runs first. Settings are reread only in page mode, and a modal
                // showing keeps what was loaded before.
                base.OnActivated();
                if (!this.ShowFlag)
                {
                    // コ距荷雫申コ距仟祥占人議墮協
                    this.InitalCodeVisible();
                    //酒守苦符業患秤博謄惚3痕方業塘今会議和升
                    m_AnglePrmIO.Read();
                }

                // Target height is hidden only when the station is set up and its instrument Z is
                // DataEmpty. Before setup, or with a known Z, the box is shown and enabled.
                if (this.DataCenter.CurrentStation.SetupDone)
                {
                    if (this.DataCenter.CurrentStation.InstrumentCoordinate.Z != Distance.DataEmpty)
                    {
                        this.label_HT.Visible = true;
                        this.comboBox_HT.Visible = true;
                        this.comboBox_HT.Enabled = true;
                    }
                    else
                    {
                        // Hiding also makes SetListView_TSRawData skip the height row, and Enabled
                        // is left as it was.
                        this.label_HT.Visible = false;
                        this.comboBox_HT.Visible = false;
                    }
                }
                else
                {
                    this.label_HT.Visible = true;
                    this.comboBox_HT.Visible = true;
                    this.comboBox_HT.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン「コ距リスト」がクリックされた凄の
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCodeList_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The current target height is saved to its history before moving to the code
                // list.
                comboBox_HT.WriteStack();

                //嶄侭隠塞升雫孀心頭
                if (this.ShowFlag)
                {
                    // In modal mode, a new list form is created and disposed on each click, and
                    // the code box changes only on OK.
                    using (CodeListSelectForm codeListForm = new CodeListSelectForm())
                    {
                        if (DialogResult.OK == codeListForm.ShowDialog())
                        {
                            // 弌塀偖拘旺弘
                            this.comboBox_Code.Text = codeListForm.SelectedCode.Code;
                        }
                    }
                }
                else
                {
                    // InputCoordinateForm デザイナで隈菊さったInputGridCode豚巖ち強噐徭嬬竃嬶
                    if (null == m_CodeList)
                    {
                        // In page mode, the list page is created once, wired to
                        // codeListForm_ButtonOK_Click and added to the page chain. Later clicks
                        // reuse it, so the handler is attached only once.
                        m_CodeList = new CodeListSelectForm();
                        m_CodeList.CoordListClick += new System.EventHandler(codeListForm_ButtonOK_Click);
                        this.Add(m_CodeList);
                    }

                    // 弖醍
                    this.MoveToThePage(m_CodeList);
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 兆欺钎議応核待亟舞が、クリックされた凄に仇しまして竃す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void codeListForm_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // The old code goes into history before the selection replaces it. This handler reads
            // m_CodeList, so it serves only the page created in Event_ButtonCodeList_Click.
            comboBox_Code.WriteStack();
            this.comboBox_Code.Text = m_CodeList.SelectedCode.Code;
        }
    }
}
