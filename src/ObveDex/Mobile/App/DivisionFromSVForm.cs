/*
 * Runs the two-point screen of a stakeout division: the user measures points P1 and P2 with the
 * instrument, picks a division count from 1 to 100, and moves to the next page once the division
 * is calculated. Readings are kept both in two local TSRawData fields and in the shared
 * DivisionData. The P1 and P2 buttons push the local readings into DivisionData and open a
 * MeasureForm page that fills them in. OnActivated then copies any filled readings back, updates
 * the status boxes, and enables Next only when both points have a slope distance. Next computes
 * the coordinates, runs the checks and the calculation, and only then saves the division count and
 * the checkbox state.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測による2点入力の画面クラスです。
    /// </summary>
    internal sealed class DivisionFromSVForm : BaseFormNextPrevPicture
    {
        #region Constant

        /// <summary>
        /// 最小分割数
        /// </summary>
        private const int MinDivisionCnt = 1;
        /// <summary>
        /// 最大分割数
        /// </summary>
        private const int MaxDivisionCnt = 100;

        /// <summary>
        /// カスタマイズデータ用のレジストリのキー名
        /// </summary>
        private const string keyName = "App\\StakeoutDivision";

        /// <summary>
        /// 外挿点非表示をカスタマイズデータで管理するためのキー名
        /// </summary>
        private const string valName = "OutsidePoint";

        #endregion

        #region "Dispose"

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so this test covers a form whose
            // designer setup never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        #region "InitializeComponent"

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionFromSVForm));
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.button_P1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_P2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.textBox_P0 = new System.Windows.Forms.TextBox();
            this.textBox_P1 = new System.Windows.Forms.TextBox();
            this.button_DownDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_UpDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.cmbBox_DivNum = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.label_DivNum = new System.Windows.Forms.Label();
            this.checkBox_OutsidePoint = new System.Windows.Forms.CheckBox();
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
            this.panel_Top.Controls.Add(this.checkBox_OutsidePoint);
            this.panel_Top.Controls.Add(this.textBox_P1);
            this.panel_Top.Controls.Add(this.textBox_P0);
            this.panel_Top.Controls.Add(this.button_DownDiv);
            this.panel_Top.Controls.Add(this.button_UpDiv);
            this.panel_Top.Controls.Add(this.cmbBox_DivNum);
            this.panel_Top.Controls.Add(this.label_DivNum);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.button_P2);
            this.panel_Top.Controls.Add(this.button_P1);
            this.panel_Top.Controls.Add(this.label_P1);
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // button_P1
            // 
            this.button_P1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_P1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_P1, "button_P1");
            this.button_P1.Name = "button_P1";
            this.button_P1.Click += new System.EventHandler(this.button_P1_Click);
            // 
            // button_P2
            // 
            this.button_P2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_P2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_P2, "button_P2");
            this.button_P2.Name = "button_P2";
            this.button_P2.Click += new System.EventHandler(this.button_P2_Click);
            // 
            // textBox_P0
            // 
            this.textBox_P0.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P0, "textBox_P0");
            this.textBox_P0.Name = "textBox_P0";
            this.textBox_P0.ReadOnly = true;
            // 
            // textBox_P1
            // 
            this.textBox_P1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P1, "textBox_P1");
            this.textBox_P1.Name = "textBox_P1";
            this.textBox_P1.ReadOnly = true;
            // 
            // button_DownDiv
            // 
            this.button_DownDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_DownDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_DownDiv, "button_DownDiv");
            this.button_DownDiv.Name = "button_DownDiv";
            this.button_DownDiv.Click += new System.EventHandler(this.button_DownDiv_Click);
            // 
            // button_UpDiv
            // 
            this.button_UpDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_UpDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_UpDiv, "button_UpDiv");
            this.button_UpDiv.Name = "button_UpDiv";
            this.button_UpDiv.Click += new System.EventHandler(this.button_UpDiv_Click);
            // 
            // cmbBox_DivNum
            // 
            this.cmbBox_DivNum.Data = 2;
            this.cmbBox_DivNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_DivNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_DivNum.JobDepend = true;
            resources.ApplyResources(this.cmbBox_DivNum, "cmbBox_DivNum");
            this.cmbBox_DivNum.Max = 100;
            this.cmbBox_DivNum.Min = 1;
            this.cmbBox_DivNum.Name = "cmbBox_DivNum";
            this.cmbBox_DivNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_DivNum_SelectedIndexChanged);
            this.cmbBox_DivNum.Validated += new System.EventHandler(this.comboBox_DivNum_Validated);
            // 
            // label_DivNum
            // 
            resources.ApplyResources(this.label_DivNum, "label_DivNum");
            this.label_DivNum.Name = "label_DivNum";
            // 
            // checkBox_OutsidePoint
            // 
            resources.ApplyResources(this.checkBox_OutsidePoint, "checkBox_OutsidePoint");
            this.checkBox_OutsidePoint.Name = "checkBox_OutsidePoint";
            // 
            // DivisionFromSVForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Finish;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div_selpt";
            this.MenuItemEndVisible = true;
            this.Name = "DivisionFromSVForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// ボタンインスタンスの取得
        /// </summary>
        private void SetButtonInstance()
        {
            // Keeps the base form's OK button, which is labelled Next, so that SetViewData can
            // enable or disable it; it must be set before OnActivated calls SetViewData.
            button_OK = this.ButtonOK;
        }

        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose; the division
        /// combo box is constructed with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox_P1;
        private System.Windows.Forms.TextBox textBox_P0;
        private ObveDex.Mobile.UIParts.BaseButton button_P2;
        private ObveDex.Mobile.UIParts.BaseButton button_P1;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private ObveDex.Mobile.UIParts.BaseButton button_DownDiv;
        private ObveDex.Mobile.UIParts.BaseButton button_UpDiv;
        /// <summary>
        /// Holds the division count; InitializeComponent sets Min to 1, Max to 100 and an initial
        /// Data of 2, and the up and down buttons step it by one.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxInt cmbBox_DivNum;
        private System.Windows.Forms.Label label_DivNum;
        /// <summary>
        /// Its state is copied to m_Data.OutsidePoint on Next and persisted through ReadReg and
        /// WriteReg as 1 or 0.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_OutsidePoint;

        #endregion

        #region "コントロールイベント"

        /// <summary>
        /// Wired to ButtonOKClick in InitializeComponent; like the other wrappers here, it forwards
        /// to an Event_ method that holds the try/catch.
        /// </summary>
        private void button_Next_Click(object sender, System.EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// Wired to ButtonCancelClick, whose button type is Finish.
        /// </summary>
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }
        private void button_P1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonP1_Click(sender, e);
        }

        private void button_P2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonP2_Click(sender, e);
        }
        private void button_UpDiv_Click(object sender, System.EventArgs e)
        {
            Event_ButtonUpDiv_Click(sender, e);
        }

        private void button_DownDiv_Click(object sender, System.EventArgs e)
        {
            Event_ButtonDownDiv_Click(sender, e);
        }

        /// <summary>
        /// Both the Validated and the SelectedIndexChanged wrappers end in UpdateUpDownButton.
        /// </summary>
        private void comboBox_DivNum_Validated(object sender, System.EventArgs e)
        {
            Event_ComobBoxDivNum_Validated(sender, e);
        }

        private void comboBox_DivNum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxDivNum_SelectedValueChanged(sender, e);
        }
        #endregion

        #endregion

        #region "メンバ変数"
        /// <summary>
        /// Public, assigned in SetButtonInstance; SetViewData toggles its Enabled flag.
        /// </summary>
        public ObveDex.Mobile.UIParts.BaseButtonLap button_OK;
        /// <summary>
        /// Shared division data passed in by the constructor; this form and both MeasureForm pages
        /// read and write it.
        /// </summary>
        private DivisionData m_Data;
        /// <summary>
        /// Created on the first P1 click and then reused; m_MeasureFormP2 works the same way for
        /// P2.
        /// </summary>
        private MeasureForm m_MeasureFormP1;
        private MeasureForm m_MeasureFormP2;
        //P1測定データ
        private TSRawData m_tsRawDataP1 = new TSRawData();
        //P2測定データ
        private TSRawData m_tsRawDataP2 = new TSRawData();

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private DivisionFromSVForm()
        {
            // This path builds the form around a fresh DivisionData instead of a caller's
            // instance.
            InitializeComponent();
            m_Data = new DivisionData();
            SetBitmapAndMsg();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">分割データ</param>
        public DivisionFromSVForm(DivisionData data)
        {
            // Exceptions are shown through ExceptionMessage and not rethrown, so the caller still
            // receives the form instance.
            try
            {
                // Assigned before ReadReg and the measure pages, which all read or write through
                // m_Data.
                m_Data = data;
                InitializeComponent();
                SetButtonInstance();
                // Restores the last extended-point checkbox state; with no stored value the
                // default of 1 leaves it checked.
                ReadReg();
                SetIconButton();
                SetBitmapAndMsg();
                // Loads the last used division count from the stack, using 2 when none is stored;
                // it is written back only after Next succeeds.
                cmbBox_DivNum.ReadStack(StakeoutDivision.StackDivNum, 2);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 分割数増減ボタンのイメージ設定
        /// </summary>
        private void SetIconButton()
        {
            // Gives the count-stepping buttons their up and down arrow icons.
            button_UpDiv.Icon = AppResources.LoadIcon(IconType.Up);
            button_DownDiv.Icon = AppResources.LoadIcon(IconType.Down);
        }

        /// <summary>
        /// 説明文、イメージ表示
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // SelectionStart 0 puts the caret at the start of the explanation text.
            textBox_Mes.Text = Resources.MsgInput2PointFromSV;
            textBox_Mes.SelectionStart = 0;
            pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOut_Division);
            // Invalidate makes the picture box repaint with the newly loaded bitmap.
            pictureBox_Mes.Invalidate();
        }
        #endregion

        #region "イベントメソッド"

        private void Event_ButtonNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Computes the P1 and P2 coordinates from the measurements so the checks below
                // test current values.
                m_Data.CalcMsrPoints(m_tsRawDataP1, m_tsRawDataP2);
                //入力座標チェック
                if (!CheckInputCoord())
                {
                    return;
                }
                //座標一致チェック
                if (!CheckSameCoord())
                {
                    return;
                }

                // The count is saved only after both coordinate checks pass, so a rejected attempt
                // does not overwrite the stored count.
                cmbBox_DivNum.WriteStack();
                // DivNum is taken from the combo box right after the count is stored.
                m_Data.DivNum = cmbBox_DivNum.Data;
                // Three stakeout entries are reserved per division, so 4 divisions give 12
                // entries.
                m_Data.StakeoutNum = m_Data.DivNum * 3;
                m_Data.OutsidePoint = checkBox_OutsidePoint.Checked;
                // Recalculated after DivNum and OutsidePoint are set, so the points are derived
                // with the chosen settings.
                m_Data.CalcMsrPoints(m_tsRawDataP1, m_tsRawDataP2);
                // On failure, CalcStakeOutDivision has already shown a warning, so the handler
                // returns and stays on this page.
                if (!CalcStakeOutDivision())
                {
                    return;
                }
                // The checkbox state is stored only after the calculation succeeds.
                WriteReg();
                // Moves to the next page in the sequence only when every check and the calculation
                // have succeeded.
                MoveToThePage(1);
            }
            catch (Exception exp)
            {
                // Any exception in the Next sequence is shown, and the page does not move.
                ExceptionMessage.Show(exp);
            }
        }

        //入力座標チェック
        private bool CheckInputCoord()
        {
            //入力座標チェック
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP1, m_Data.Station))
            {
                // Focus is set on the status box of the point that failed, so the user can see
                // which measurement to redo.
                textBox_P0.Focus();
                // A failed check returns false without moving on; P2 is tested only after P1
                // passes, so only one box gets focus per attempt.
                return false;
            }

            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP2, m_Data.Station))
            {
                textBox_P1.Focus();
                return false;
            }
            // Both stored coordinates passed CheckSelectCoord against the station.
            return true;
        }

        //座標チェック
        private bool CheckSameCoord()
        {
            //座標一致チェック
            if (RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP2.Coordinate))
            {
                // Two points at the same position are rejected with a warning before any division
                // is calculated.
                MesBox.Show(Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        //計算
        private bool CalcStakeOutDivision()
        {
            // The calculation uses the DivNum, StakeoutNum and OutsidePoint values set just before
            // in Event_ButtonNext_Click.
            BasicCalc2D.Status status = m_Data.CalcStakeOutDivision();

            //計算OK
            if (status == BasicCalc2D.Status.General)
            {
                return true;
            }

            //計算エラー
            string strMes;
            // Maps each error status to a warning text; for example, ErrorSameCoord shows the same
            // message as CheckSameCoord.
            switch (status)
            {
                case BasicCalc2D.Status.ErrorSameCoord:
                    strMes = Resources.MsgErrorSameCoord;
                    break;
                case BasicCalc2D.Status.ErrorInvalidCoord:
                    strMes = Resources.MsgErrorInvalidCoord;
                    break;
                // UnCalculatable and any unknown status show the invalid-coordinate message.
                case BasicCalc2D.Status.ErrorParameter:
                default:
                    strMes = Resources.MsgErrorInvalidCoord;
                    break;
            }
            // Exactly one warning is shown for any non-General status, and false keeps the caller
            // on this page.
            MesBox.Show(strMes, MessageBoxIcon.Warning);
            return false;
        }


        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closes only this page, unlike the End menu, which calls CloseAll after
                // confirming.
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_ButtonP1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Stores this form's measurements in m_Data before leaving, so the measure page
                // opens with the current readings.
                CopyTSRawData();
                // The measure page is created if needed and then shown.
                MoveToThe_MeasureP1Page();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_ButtonP2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both points are copied whichever button is pressed, so the P2 page also sees the
                // current P1 reading in m_Data.
                CopyTSRawData();
                MoveToThe_MeasureP2Page();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Overwrites the shared readings for both points with this form's copies, including empty
        /// ones.
        /// </summary>
        private void CopyTSRawData()
        {
            m_Data.TSRawDataP1.Copy(m_tsRawDataP1);
            m_Data.TSRawDataP2.Copy(m_tsRawDataP2);
        }
        private void MoveToThe_MeasureP1Page()
        {
            // Each measure page is created and added once, then reused, so its handlers are
            // attached only once.
            if (m_MeasureFormP1 == null)
            {
                // The measure page writes its result into m_Data.TSRawDataP1; OnActivated copies
                // it back into this form.
                m_MeasureFormP1 = new MeasureForm( m_Data.DataCenter, m_Data.TSRawDataP1);
                // The measure page's checks and horizontal-angle reset are delegated to the shared
                // DivisionData methods.
                m_MeasureFormP1.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP1.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP1.CheckTSRawData += new MeasureForm.CheckTSRawDataDelegate(m_Data.CheckTSRawData);
                // The measure page shows the same title as this form.
                m_MeasureFormP1.Text = Text;
                // Add registers the page with the base form once; each later click only calls
                // MoveToThePage.
                Add(m_MeasureFormP1);
            }
            MoveToThePage(m_MeasureFormP1);
        }
        private void MoveToThe_MeasureP2Page()
        {
            if (m_MeasureFormP2 == null)
            {
                // Same setup as the P1 page, but bound to m_Data.TSRawDataP2.
                m_MeasureFormP2 = new MeasureForm(m_Data.DataCenter, m_Data.TSRawDataP2);
                m_MeasureFormP2.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP2.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP2.CheckTSRawData += new MeasureForm.CheckTSRawDataDelegate(m_Data.CheckTSRawData);
                m_MeasureFormP2.Text = Text;
                Add(m_MeasureFormP2);
            }
            MoveToThePage(m_MeasureFormP2);
        }
        private void Event_ButtonDownDiv_Click(object sender, System.EventArgs e)
        {
            try
            {
                // At the minimum of 1 the count is not lowered further.
                if (cmbBox_DivNum.Data <= MinDivisionCnt)
                {
                    return;
                }
                // After stepping, the buttons are refreshed; for example, going from 2 to 1
                // disables the down button.
                cmbBox_DivNum.Data = cmbBox_DivNum.Data - 1;
                UpdateUpDownButton();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 分割数増減ボタンの使用可能フラグ更新
        /// </summary>
        private void UpdateUpDownButton()
        {
            //減らすボタンの更新
            if (cmbBox_DivNum.Data <= MinDivisionCnt)
            {
                // Focus moves off the down button before it is disabled, so focus is not left on a
                // disabled control.
                button_UpDiv.Focus();
                // At the lower limit the down button is disabled.
                button_DownDiv.Enabled = false;
            }
            else
            {
                // Above the minimum the down button is usable again, for example after stepping up
                // from 1 to 2.
                button_DownDiv.Enabled = true;
            }

            //増やすボタンの更新
            if (cmbBox_DivNum.Data >= MaxDivisionCnt)
            {
                // The same focus hand-off as above, applied to the up button at the upper limit.
                button_DownDiv.Focus();
                // At the upper limit the up button is disabled.
                button_UpDiv.Enabled = false;
            }
            else
            {
                button_UpDiv.Enabled = true;
            }
        }

        private void Event_ButtonUpDiv_Click(object sender, System.EventArgs e)
        {
            try
            {
                // At the maximum of 100 the count is not raised further.
                if (cmbBox_DivNum.Data >= MaxDivisionCnt)
                {
                    return;
                }
                // For example, stepping from 99 to 100 disables the up button in
                // UpdateUpDownButton.
                cmbBox_DivNum.Data = cmbBox_DivNum.Data + 1;
                UpdateUpDownButton();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Choosing a value straight from the list also refreshes the buttons, so picking 100
        /// disables the up button.
        /// </summary>
        private void Event_ComboBoxDivNum_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                UpdateUpDownButton();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Runs again when the combo box is validated on losing focus, keeping the button states in
        /// line with its Data value.
        /// </summary>
        private void Event_ComobBoxDivNum_Validated(object sender, System.EventArgs e)
        {
            try
            {
                UpdateUpDownButton();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region "継承メソッド"

        /// <summary>
        /// Runs each time this page becomes active, including on return from a measure page.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The base activation runs before the data is synchronised.
                base.OnActivated();

                //クリアチェック
                if (m_Data.ClearObservedCoord)
                {
                    //P1点の測定データクリア
                    m_tsRawDataP1.Empty();

                    //P2点の測定データクリア
                    m_tsRawDataP2.Empty();

                    m_Data.TSRawDataP1.Empty();
                    m_Data.TSRawDataP2.Empty();

                    // The flag is reset, so the clearing happens once for each request set on the
                    // shared data.
                    m_Data.ClearObservedCoord = false;
                }

                //戻るボタンで載っとちゃった時の対処
                if (m_Data.TSRawDataP1.SlopeDistance != Distance.DataEmpty)
                {
                    // Readings are copied back only when the shared slope distance is filled, so
                    // an empty shared reading does not wipe a local one.
                    m_tsRawDataP1.Copy(m_Data.TSRawDataP1);
                }
                if (m_Data.TSRawDataP2.SlopeDistance != Distance.DataEmpty)
                {
                    m_tsRawDataP2.Copy(m_Data.TSRawDataP2);
                }
                // The display is refreshed after the local readings have been synchronised.
                SetViewData();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        private void SetViewData()
        {
            //測定未完グループ
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty)
            {
                // A point counts as measured when its SlopeDistance differs from
                // Distance.DataEmpty.
                textBox_P0.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P0.Text = AppResources.ComboBox_MSRNotFinished;
            }
            if (m_tsRawDataP2.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P1.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P1.Text = AppResources.ComboBox_MSRNotFinished;
            }

            // 観測点測定完了時のみ
            if ((m_tsRawDataP1.SlopeDistance != Distance.DataEmpty) &&
                (m_tsRawDataP2.SlopeDistance != Distance.DataEmpty))
            {
                // Next is enabled only with both points measured; for example, with P1 measured
                // and P2 empty, Next stays disabled.
                button_OK.Enabled = true;
            }
            else
            {
                button_OK.Enabled = false;
            }
        }

        /// <summary>
        /// 下部のメニュー「終了」ボタンが押されたときの動作
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // Asks whether to end the stakeout before anything is closed.
                DialogResult result = MesBox.Show(Resources.QueMes_EndStakeout, MessageBoxIcon.Question);

                // 「はい」
                if (result == DialogResult.Yes)
                {
                    // The user is asked first; CloseAll runs only on Yes, and any other answer
                    // leaves the screen open.
                    CloseAll(true);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region "レジストリ(カスタマイズ)"
        private void ReadReg()
        {
            // The initial 0 is always overwritten by the registry read below.
            int ketaNum = 0;

            // Only a stored value of exactly 1 checks the box; any other number unchecks it.
            ketaNum = (int)RegistryMgr.GetValue(keyName, valName, 1);
            if (1 == ketaNum )
            {
                checkBox_OutsidePoint.Checked = true;
            }
            else
            {
                checkBox_OutsidePoint.Checked = false;
            }
        }

        private void WriteReg()
        {
            int ketaNum = 0;

            if (checkBox_OutsidePoint.Checked == true)
            {
                ketaNum = 1;
            }
            else
            {
                ketaNum = 0;
            }

            // Stores 1 for checked and 0 for unchecked, matching ReadReg, which treats only 1 as
            // checked.
            RegistryMgr.SetValue(keyName, valName, ketaNum);
        }
        #endregion
        
    }
}
