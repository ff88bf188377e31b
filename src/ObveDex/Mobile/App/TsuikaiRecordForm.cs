/*
 * Drives a confirmation page in a multi-page observation flow: it shows the point name, target
 * height, point type, record kind and an optional attribute code taken from a shared TsuikaiData,
 * and records them when OK is pressed. OnPageLoad fills the controls, and the selection handlers
 * write the chosen point type and record kind straight into m_Data's Temp fields. SetTempData
 * copies the typed values across before recording or moving to the manual page. OK is ignored
 * until the page has painted once after loading. Prev and the menu end item hand control back to
 * other pages through m_Data.TsuikaiPageForm.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class TsuikaiRecordForm : BaseFormNextPrev
    {
        private IContainer components;
        private TextBoxString textBox_PointName;
        private ComboBoxString comboBox_Syubetsu;
        private ComboBoxString comboBox_RecordKind;
        private Label label_Record;
        private Label label_Syubetsu;
        private ComboBoxString comboBox_Code;
        private BaseButton button_CodeList;
        private Label label_Property;
        private Label labelTitle;
        private ComboBoxDistance comboBox_HT;
        private Label label_TargetHeight;
        private Label label_PointName;
        /// <summary>
        /// The data object shared with the other pages; every handler reads and writes its Temp
        /// fields.
        /// </summary>
        private TsuikaiData m_Data;
        /// <summary>
        /// Cleared in OnPageLoad and set in OnPaint, so an OK press that arrives before the page
        /// has painted does nothing.
        /// </summary>
        private bool m_EventPaint;
        /// <summary>
        /// Set in OnPageLoad to whether the raw data holds a slope distance.
        /// </summary>
        private bool m_MsrSD;
        /// <summary>
        /// Another reference to button_First, set by SetButtonInstance; it stays null until the
        /// constructor runs that method.
        /// </summary>
        private BaseButton button_Manual;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The item order of comboBox_Syubetsu and comboBox_RecordKind matters, because the
        /// handlers cast SelectedIndex straight to TkPointType and RecordKind. button_First is
        /// repurposed as the manual-entry button, and both OK events share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.textBox_PointName = new TextBoxString(this.components);
            this.comboBox_Syubetsu = new ComboBoxString(this.components);
            this.comboBox_RecordKind = new ComboBoxString(this.components);
            this.label_Record = new Label();
            this.label_Syubetsu = new Label();
            this.comboBox_Code = new ComboBoxString(this.components);
            this.button_CodeList = new BaseButton();
            this.label_Property = new Label();
            this.labelTitle = new Label();
            this.comboBox_HT = new ComboBoxDistance(this.components);
            this.label_TargetHeight = new Label();
            this.label_PointName = new Label();
            base.panel_Top.SuspendLayout();
            base.panel_Button.SuspendLayout();
            base.SuspendLayout();
            this.button_First.Font = new Font("Tahoma", 11f, FontStyle.Bold);
            this.button_First.Location = new Point(2, 1);
            this.button_First.Size = new Size(79, 30);
            this.button_First.Text = "テープ";
            this.button_First.Visible = true;
            this.button_First.Click += new EventHandler(this.button_Manual_Click);
            this.button_Second.Font = new Font("Tahoma", 11f, FontStyle.Bold);
            this.button_Third.Font = new Font("Tahoma", 11f, FontStyle.Bold);
            this.button_Fourth.Font = new Font("Tahoma", 11f, FontStyle.Bold);
            base.panel_Top.Controls.Add(this.textBox_PointName);
            base.panel_Top.Controls.Add(this.comboBox_Syubetsu);
            base.panel_Top.Controls.Add(this.comboBox_RecordKind);
            base.panel_Top.Controls.Add(this.label_Record);
            base.panel_Top.Controls.Add(this.label_Syubetsu);
            base.panel_Top.Controls.Add(this.comboBox_Code);
            base.panel_Top.Controls.Add(this.button_CodeList);
            base.panel_Top.Controls.Add(this.label_Property);
            base.panel_Top.Controls.Add(this.labelTitle);
            base.panel_Top.Controls.Add(this.comboBox_HT);
            base.panel_Top.Controls.Add(this.label_TargetHeight);
            base.panel_Top.Controls.Add(this.label_PointName);
            base.panel_Top.Size = new Size(318, 181);
            base.panel_Button.Location = new Point(0, 183);
            base.panel_Button.Size = new Size(164, 32);
            this.textBox_PointName.Location = new Point(58, 30);
            this.textBox_PointName.Name = "textBox_PointName";
            this.textBox_PointName.Size = new Size(160, 0x18);
            this.textBox_PointName.TabIndex = 0;
            this.textBox_PointName.Text = "";
            this.textBox_PointName.TwoByte = StringType.ASCII;
            this.textBox_PointName.TextChanged += new EventHandler(this.textBox_PointName_TextChanged);
            this.comboBox_Syubetsu.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_Syubetsu.Items.Add("一般");
            this.comboBox_Syubetsu.Items.Add("偏心点");
            this.comboBox_Syubetsu.Items.Add("検測点");
            this.comboBox_Syubetsu.Location = new Point(0x3a, 0x51);
            this.comboBox_Syubetsu.Name = "comboBox_Syubetsu";
            this.comboBox_Syubetsu.Size = new Size(0x6f, 0x18);
            this.comboBox_Syubetsu.TabIndex = 2;
            this.comboBox_Syubetsu.TwoByte = StringType.ASCII;
            this.comboBox_Syubetsu.Type = ComboBoxStringType.Default;
            this.comboBox_Syubetsu.SelectedIndexChanged += new EventHandler(this.comboBox_Syubetsu_SelectedIndexChanged);
            this.comboBox_RecordKind.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_RecordKind.Items.Add("水平角+鉛直角+斜距離");
            this.comboBox_RecordKind.Items.Add("水平角+鉛直角");
            this.comboBox_RecordKind.Items.Add("水平角");
            this.comboBox_RecordKind.JobDepend = true;
            this.comboBox_RecordKind.Location = new Point(0x3a, 0x6a);
            this.comboBox_RecordKind.Name = "comboBox_RecordKind";
            this.comboBox_RecordKind.Size = new Size(0xb6, 0x18);
            this.comboBox_RecordKind.TabIndex = 3;
            this.comboBox_RecordKind.TwoByte = StringType.ASCII;
            this.comboBox_RecordKind.Type = ComboBoxStringType.Default;
            this.comboBox_RecordKind.SelectedIndexChanged += new EventHandler(this.comboBox_RecordKind_SelectedIndexChanged);
            this.label_Record.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.label_Record.Location = new Point(2, 0x6c);
            this.label_Record.Name = "label_Record";
            this.label_Record.Size = new Size(0x30, 20);
            this.label_Record.Text = "記録：";
            this.label_Syubetsu.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.label_Syubetsu.Location = new Point(2, 0x53);
            this.label_Syubetsu.Name = "label_Syubetsu";
            this.label_Syubetsu.Size = new Size(0x30, 20);
            this.label_Syubetsu.Text = "種別：";
            this.comboBox_Code.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_Code.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_Code.JobDepend = true;
            this.comboBox_Code.Location = new Point(0x3a, 0x83);
            this.comboBox_Code.Name = "comboBox_Code";
            this.comboBox_Code.Null = true;
            this.comboBox_Code.Size = new Size(0x67, 0x18);
            this.comboBox_Code.TabIndex = 4;
            this.comboBox_Code.TwoByte = StringType.ASCII;
            this.comboBox_Code.Type = ComboBoxStringType.Default;
            this.button_CodeList.ButtonType = ButtonType.Normal;
            this.button_CodeList.ImagePosition = ImagePosition.Center;
            this.button_CodeList.Location = new Point(160, 130);
            this.button_CodeList.Name = "button_CodeList";
            this.button_CodeList.Size = new Size(0x18, 0x18);
            this.button_CodeList.TabIndex = 5;
            this.button_CodeList.TabStop = false;
            this.button_CodeList.Click += new EventHandler(this.button_CodeList_Click);
            this.label_Property.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.label_Property.Location = new Point(2, 0x85);
            this.label_Property.Name = "label_Property";
            this.label_Property.Size = new Size(0x30, 20);
            this.label_Property.Text = "属性：";
            this.labelTitle.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.labelTitle.Location = new Point(2, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(310, 20);
            this.labelTitle.Text = "データを確認し、OKを押してください。";
            this.comboBox_HT.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_HT.Location = new Point(0x44, 0x38);
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Size = new Size(0x67, 0x18);
            this.comboBox_HT.TabIndex = 1;
            this.comboBox_HT.Type = ComboBoxDistanceType.Default;
            this.label_TargetHeight.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.label_TargetHeight.Location = new Point(2, 0x3a);
            this.label_TargetHeight.Name = "label_TargetHeight";
            this.label_TargetHeight.Size = new Size(0x40, 20);
            this.label_TargetHeight.Text = "測標高：";
            this.label_PointName.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            this.label_PointName.Location = new Point(2, 0x20);
            this.label_PointName.Name = "label_PointName";
            this.label_PointName.Size = new Size(0x30, 20);
            this.label_PointName.Text = "点名：";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(0x13e, 0xd7);
            this.Font = new Font("Tahoma", 11f, FontStyle.Regular);
            base.HelpContents = "surv_tsuikai_record";
            base.MapTsIcon = MapTsType.Nothing;
            base.MenuItemEndString = "この観測の終了";
            base.MenuItemEndVisible = true;
            base.Name = "TsuikaiRecordForm";
            base.PanelBottom = false;
            this.Text = "対回観測";
            base.ButtonCancelClick += new EventHandler(this.button_Prev_Click);
            base.ButtonOKClick += new EventHandler(this.button_OK_Click);
            base.Face2ButtonOKClick += new EventHandler(this.button_OK_Click);
            base.panel_Top.ResumeLayout(false);
            base.panel_Button.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run before SetButtonInstance, which reads button_First.
        /// Exceptions are shown rather than rethrown, so a failed constructor still returns a form.
        /// </summary>
        public TsuikaiRecordForm(TsuikaiData data)
        {
            try
            {
                this.InitializeComponent();
                this.SetButtonInstance();
                this.m_Data = data;
                this.button_CodeList.Icon = AppResources.LoadIcon(IconType.CodeList);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Blocks an OK that arrives between OnPageLoad and the first paint.
                if (!this.m_EventPaint)
                {
                    return;
                }
                // When validation fails, the form stays open.
                if (!this.m_Data.ChkEditData(this.textBox_PointName.Text, true))
                {
                    return;
                }
                // Copies the control values into m_Data before RecTsuikaiData is called, which
                // receives only empty angle and distance arguments.
                this.SetTempData();
                if (!this.m_Data.RecTsuikaiData(true, Angle.DataEmpty, Distance.DataEmpty, Distance.DataEmpty))
                {
                    return;
                }
                // Only a non-empty code is pushed onto the code stack; the first stack item is
                // then selected.
                if ((this.comboBox_Code.Text != string.Empty))
                {
                    this.comboBox_Code.WriteStack();
                    this.comboBox_Code.SelectFirstStackItem();
                }
                // An empty height is neither stacked nor written as the current target height.
                if ((this.comboBox_HT.Data != Distance.DataEmpty))
                {
                    this.comboBox_HT.WriteStack();
                    TargetSetReg.WriteCurrent(this.comboBox_HT.Data);
                }
                // Reached only when validation, recording and the stack updates all succeed.
                base.Close();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_button_Prev_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the measure page's next-form type to None before closing. The cast
                // assumes that page is a TsuikaiMeasureForm; an invalid cast is caught and shown.
                TsuikaiMeasureForm measureForm = (TsuikaiMeasureForm) this.m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
                measureForm.NFormType = TsuikaiMeasureForm.NextFormType.None;
                base.Close();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_button_CodeList_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is disposed after use, and the code text changes only when the dialog
                // returns OK.
                using (CodeListSelectForm form = new CodeListSelectForm())
                {
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        this.comboBox_Code.Text = form.SelectedCode.Code;
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_button_Manual_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the entered values first so the manual page works from what was typed
                // here.
                this.SetTempData();
                base.MoveToThePage(this.m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Manual));
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_comboBox_Syubetsu_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Check points clear the record kind to -1, make it read-only and hide the manual
                // button. The record-kind handler stores HaVa for the -1 index. Every other type
                // resets the record kind to HaVaSd.
                this.m_Data.TempPointType = (TkPointType) this.comboBox_Syubetsu.SelectedIndex;
                if (this.m_Data.TempPointType == TkPointType.Check)
                {
                    this.comboBox_RecordKind.SelectedIndex = -1;
                    this.comboBox_RecordKind.ReadOnly = true;
                    this.button_Manual.Visible = false;
                }
                else
                {
                    this.comboBox_RecordKind.SelectedIndex = this.RectypeToIndex(RecordKind.HaVaSd);
                    this.comboBox_RecordKind.ReadOnly = false;
                    this.button_Manual.Visible = true;
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_comboBox_RecordKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index -1 (no selection) maps to HaVa; any other index is cast directly. For
                // example, index 2 becomes (RecordKind)2, and Ha disables the manual button.
                if (this.comboBox_RecordKind.SelectedIndex == -1)
                {
                    this.m_Data.TempRecordKind = RecordKind.HaVa;
                }
                else
                {
                    this.m_Data.TempRecordKind = this.IndexToRectype(this.comboBox_RecordKind.SelectedIndex);
                }
                if (this.m_Data.TempRecordKind == RecordKind.Ha)
                {
                    this.button_Manual.Enabled = false;
                }
                else
                {
                    this.button_Manual.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// RemoveOrAddCheckPoint runs first so the item count is correct before the index range
        /// checks. For example, when the check entry has been removed (2 items) and TempPointType
        /// is 2, index 2 is not below 2, so entry 0 is selected. The code controls are shown only
        /// when the DspCode register is 1. TempPointName is synced last.
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            this.RemoveOrAddCheckPoint();
            this.m_EventPaint = false;
            this.m_MsrSD = this.m_Data.TsuikaiTSRawData.SlopeDistance.HasValue;
            this.textBox_PointName.Text = this.m_Data.TsuikaiTSRawData.PointName;
            this.comboBox_HT.Data = this.m_Data.TsuikaiTSRawData.TargetHeight;
            int index = (int) this.m_Data.TempPointType;
            if ((0 <= index) && (index < this.comboBox_Syubetsu.Items.Count))
            {
                this.comboBox_Syubetsu.SelectedIndex = index;
            }
            else
            {
                this.comboBox_Syubetsu.SelectedIndex = 0;
            }
            index = this.RectypeToIndex(this.m_Data.TempRecordKind);
            if ((0 <= index) && (index < this.comboBox_RecordKind.Items.Count))
            {
                this.comboBox_RecordKind.SelectedIndex = index;
            }
            else
            {
                this.comboBox_RecordKind.SelectedIndex = 0;
            }
            this.textBox_PointName.Visible = true;
            this.label_TargetHeight.Visible = true;
            this.comboBox_HT.ReadStack_Height((Distance) 0.0);
            this.label_Syubetsu.Visible = true;
            this.comboBox_Syubetsu.Visible = true;
            this.label_Record.Visible = true;
            this.comboBox_RecordKind.Visible = true;
            if (this.m_Data.ReadReg(TsuikaiIntReg.DspCode) == 1)
            {
                this.m_Data.CanShowProperty = true;
                this.comboBox_Code.ReadStack("InputCode", string.Empty);
                this.comboBox_Code.Text = "";
            }
            else
            {
                this.m_Data.CanShowProperty = false;
                this.comboBox_Code.Text = "";
            }
            this.label_Property.Visible = this.m_Data.CanShowProperty;
            this.comboBox_Code.Visible = this.m_Data.CanShowProperty;
            this.button_CodeList.Visible = this.m_Data.CanShowProperty;
            this.m_Data.TempPointName = this.textBox_PointName.Text;
        }

        /// <summary>
        /// Enables the OK handler once the page has actually been drawn.
        /// </summary>
        protected override void OnPaint()
        {
            base.OnPaint();
            this.m_EventPaint = true;
        }

        /// <summary>
        /// Passes the end request to the page form with fixed flags true and false.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                this.m_Data.TsuikaiPageForm.AskEndModule(true, false);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// Keeps the third point-type entry in step with RemoveCheckPoint: with 3 items it removes
        /// index 2, and with 2 items it re-adds the entry from resources. Any other count is left
        /// as it is.
        /// </summary>
        private void RemoveOrAddCheckPoint()
        {
            if (this.comboBox_Syubetsu.Items.Count == 3)
            {
                if (this.RemoveCheckPoint())
                {
                    this.comboBox_Syubetsu.Items.RemoveAt(2);
                }
            }
            else if ((this.comboBox_Syubetsu.Items.Count == 2) && !this.RemoveCheckPoint())
            {
                this.comboBox_Syubetsu.Items.Add(ObveDex.Mobile.App.Properties.Resources.CheckPoint);
            }
        }

        /// <summary>
        /// True when this is point index 0, or when either the horizontal or the vertical count in
        /// TsuikaiPrm is zero.
        /// </summary>
        private bool RemoveCheckPoint()
        {
            if (this.m_Data.SvyData.PointIndex == 0)
            {
                return true;
            }
            if ((this.m_Data.TsuikaiPrm.HTsuikaiNum == 0) || (this.m_Data.TsuikaiPrm.VTsuikaiNum == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The point type and record kind are not copied here because their selection handlers
        /// already store them.
        /// </summary>
        private void SetTempData()
        {
            this.m_Data.TempPointName = this.textBox_PointName.Text;
            this.m_Data.TempTargetHeight = this.comboBox_HT.Data;
            this.m_Data.TempAtrbCode = this.comboBox_Code.Text;
        }

        /// <summary>
        /// Identity cast, so list position i equals RecordKind value i. IndexToRectype is the
        /// inverse.
        /// </summary>
        private int RectypeToIndex(RecordKind recType)
        {
            return (int) recType;
        }

        private RecordKind IndexToRectype(int index)
        {
            return (RecordKind) index;
        }

        private void SetButtonInstance()
        {
            this.button_Manual = this.button_First;
        }

        /// <summary>
        /// Thin wrappers that forward each designer-wired event to its Event_ handler.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Event_button_OK_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_button_Prev_Click(sender, e);
        }

        private void button_CodeList_Click(object sender, EventArgs e)
        {
            this.Event_button_CodeList_Click(sender, e);
        }

        private void button_Manual_Click(object sender, EventArgs e)
        {
            this.Event_button_Manual_Click(sender, e);
        }

        private void comboBox_Syubetsu_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_comboBox_Syubetsu_SelectedIndexChanged(sender, e);
        }

        private void comboBox_RecordKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_comboBox_RecordKind_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Wired in InitializeComponent but does nothing; the point name is read only on OK or
        /// manual.
        /// </summary>
        private void textBox_PointName_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
