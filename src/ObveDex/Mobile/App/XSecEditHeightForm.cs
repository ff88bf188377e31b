/*
 * Shows and edits the height and distance inputs of one cross-section measurement point held in an
 * XSecEditData. Each activation derives three mode flags from the point's HeightType and its child
 * points, then sets the labels, combo-box histories and values to match. Painting uses the same
 * flags to choose the guide diagram. OK writes the combo values back onto XMeasurePnts, saves the
 * input histories, stores the point through XMeasureControl, sets EditFlag true and closes. Cancel
 * sets EditFlag false and closes. All three flags are false until SetViewData first runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.XMeasureModule;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測(標高編集)
    /// </summary>
    internal sealed partial class XSecEditHeightForm : BaseFormNextPrevPicture
    {
        #region コンストラクタ
        public XSecEditHeightForm(XSecEditData data)
        {
            // m_Data is stored before InitializeComponent. Any exception is shown through
            // ExceptionMessage rather than thrown to the caller.
            try
            {
                m_Data = data;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// 更新ボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // EditFlag is set and the form closed only when UpdateToDB completes. On an
                // exception the message is shown, the form stays open and EditFlag is unchanged.
                UpdateToDB();
                m_Data.EditFlag = true;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// データベースの更新を行います。
        /// </summary>
        private void UpdateToDB()
        {
            // HeightInput is written before GetHeightCenter runs on the same XMeasurePnts object.
            // EccentricDist, WidthInput and HeightBuff are written afterwards, so that call sees
            // the new height and the previous distance values.
            m_Data.XMeasurePnts.HeightInput = comboBox_HeightInput.Data;
            m_Data.XMeasurePnts.HeightCenter = (double)XMeasureCalc.GetHeightCenter(m_Data.DataCenter, m_Data.XMeasurePnts);
            // IsRefPosCenter returns true whenever IsStartPosCenter does, so m_RefHeightCL is true
            // whenever m_ModeCL is. Center data is therefore written exactly when m_RefHeightCL is
            // true.
            if (m_ModeCL)
            {
                SetCenterData();
            }
            else
            {
                if (m_RefHeightCL)
                {
                    SetCenterData();
                }
                else
                {
                    SetWidthData();
                }
            }
            // The input histories are saved before the database write, so they are kept even if
            // the control's UpdateToDB throws.
            comboBox_HeightInput.WriteStack();
            comboBox_Length.WriteStack();
            comboBox_HeightBuff.WriteStack();
            m_Data.XMeasureControl.UpdateToDB(m_Data.XMeasurePnts);
        }
        /// <summary>
        /// リフレクター高(センター)を設定します。
        /// </summary>
        private void SetCenterData()
        {
            // A hidden or disabled box is skipped, so its displayed value cannot overwrite the
            // stored one.
            if (comboBox_Length.Enabled && comboBox_Length.Visible)
            {
                m_Data.XMeasurePnts.EccentricDist = comboBox_Length.Data;
            }
        }
        /// <summary>
        /// リフレクター高(横距(左)、横距(右))を設定します。
        /// </summary>
        private void SetWidthData()
        {
            // In the flat-point layout comboBox_Length is disabled and only displays Width, so
            // WidthInput is left unchanged. HeightBuff is written only in the layout where the
            // center-height box is visible.
            if (comboBox_Length.Enabled && comboBox_Length.Visible)
            {
                m_Data.XMeasurePnts.WidthInput = comboBox_Length.Data;
            }
            if (comboBox_HeightBuff.Enabled && comboBox_HeightBuff.Visible)
            {
                m_Data.XMeasurePnts.HeightBuff = comboBox_HeightBuff.Data;
            }

        }
        /// <summary>
        /// 閉じるボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.EditFlag = false;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// メニュー：終了選択時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // When AskEndModule returns false, the form stays as it was.
                if (XSecEditData.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// アクティブ時の処理です。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // Modes and displayed values are rebuilt on every activation, so returning to this
                // form reloads them from m_Data.
                base.OnActivated();
                SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// データをセットします。
        /// </summary>
        private void SetViewData()
        {
            // All three flags must be set before SetViewDataMain, which reads them.
            m_ModeBM = IsBenchMark();
            m_ModeCL = IsStartPosCenter();
            m_RefHeightCL = IsRefPosCenter();
            SetViewDataMain();

            textBox_Mes.Text = XSectionResource.Help_EditHeight;
            // テキスト0文字目が表示されるよう、カーソル設定
            textBox_Mes.SelectionStart = 0;
        }
        /// <summary>
        /// BMを選択か判断をします。
        /// </summary>
        /// <returns></returns>
        private bool IsBenchMark()
        {
            XMeasureControl control = new XMeasureControl(m_Data.DataCenter);
            List<XMeasurePnt> list = new List<XMeasurePnt>();
            // Fetches the child points of this point. The point counts as BM only when it has two
            // or more children and the first one is a BMPoint that is not a backsight; fewer than
            // two children returns false.
            list = control.SearchDbByParentID(m_Data.XMeasurePnts.XMeasurePntsID, null);
            // 後視以外、かつ、BM
            if(list.Count >= 2 && (!list[0].BackSight && list[0].PointType == XMsrPointTypeT.BMPoint) )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 横断観測測定で指定した場所がセンターか判定を行います。
        /// </summary>
        private bool IsStartPosCenter()
        {
            // Only the three width-based HeightType values return false. Any other value counts as
            // a center start.
            if(m_Data.XMeasurePnts.HeightType == XMeasureCalc.BMWidth)
            {
                return false;
            }
            else if(m_Data.XMeasurePnts.HeightType == XMeasureCalc.WidthCenter)
            {
                return false;
            }
            else if(m_Data.XMeasurePnts.HeightType == XMeasureCalc.WidthWidth)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 測定時のリフレクター高がセンターであるかを判定を行います。
        /// </summary>
        private bool IsRefPosCenter()
        {
            if (IsStartPosCenter())
            {
                return true;
            }
            // Only BMWidth, WidthCenter and WidthWidth reach this point, and of these only
            // WidthCenter returns true.
            if (m_Data.XMeasurePnts.HeightType == XMeasureCalc.WidthCenter)
            {
                return true;
            }
            else if(m_Data.XMeasurePnts.HeightType == XMeasureCalc.WidthWidth)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// モードによってデータをセットします。
        /// </summary>
        private void SetViewDataMain()
        {
            // In BM mode m_ModeCL alone picks the layout, with the BM height label. Otherwise the
            // center layout is used whenever m_RefHeightCL is true, which covers every case where
            // m_ModeCL is true.
            if (m_ModeBM)
            {
                if (m_ModeCL)
                {
                    SetViewData_Center(XSectionResource.View_EditHeight_BM);
                }
                else
                {
                    SetViewData_Width(XSectionResource.View_EditHeight_BM);
                }
            }
            else
            {
                if (m_ModeCL)
                {
                    SetViewData_Center(XSectionResource.View_EditHeigth_CL);
                }
                else
                {
                    if (m_RefHeightCL)
                    {
                        SetViewData_Center(XSectionResource.View_EditHeigth_CL);
                    }
                    else
                    {
                        SetViewData_Width(XSectionResource.View_EditHeight_Width);
                    }
                }
            }
        }
        /// <summary>
        /// センター位置測定時のラベル表記、データをセットします。
        /// </summary>
        /// <param name="input"></param>
        private void SetViewData_Center(String input)
        {
            this.label_Height.Text = input;
            this.label_Length.Text = XSectionResource.View_EditLengthEccentric;
            // The center layout hides the center-height entry and shrinks the group box to a
            // height of 100. Here comboBox_Length edits EccentricDist.
            this.label_HeightCenter.Visible = false;
            this.comboBox_HeightBuff.Visible = false;
            this.groupBox.Size = NewSize(300, 100);
            this.comboBox_HeightInput.ReadStack(XSecEditData.StackHeight, Distance.DataEmpty);
            this.comboBox_Length.ReadStack(XSecEditData.StackLengthEccentric, Distance.DataEmpty);
            this.comboBox_HeightInput.Data = m_Data.XMeasurePnts.HeightInput;
            this.comboBox_Length.Data = m_Data.XMeasurePnts.EccentricDist;
        }
        /// <summary>
        /// 道路横断位置測定時のラベル表記、データをセットします。
        /// </summary>
        /// <param name="input"></param>
        private void SetViewData_Width(String input)
        {
            this.label_Height.Text = input;
            this.label_Length.Text = XSectionResource.View_EditLengthWidth;
            // 中心杭以外
            if (m_Data.XMeasurePnts.Width == Distance.DataEmpty)
            {
                this.label_HeightCenter.Visible = true;
                this.comboBox_HeightBuff.Visible = true;
                this.comboBox_Length.Enabled = true;
                this.groupBox.Size = NewSize(300, 130);
                this.comboBox_HeightInput.ReadStack(XSecEditData.StackHeight, Distance.DataEmpty);
                this.comboBox_Length.ReadStack(XSecEditData.StackLengthWidth, Distance.DataEmpty);
                this.comboBox_HeightBuff.ReadStack(XSecEditData.StackHeightCenter, Distance.DataEmpty);
                this.comboBox_HeightInput.Data = m_Data.XMeasurePnts.HeightInput;
                this.comboBox_Length.Data = m_Data.XMeasurePnts.WidthInput;
                this.comboBox_HeightBuff.Data = m_Data.XMeasurePnts.HeightBuff;
            }
            // 両方ともWidth
            else if (m_Data.XMeasurePnts.WidthInput != Distance.DataEmpty)
            {
                this.label_HeightCenter.Visible = false;
                this.comboBox_HeightBuff.Visible = false;
                this.comboBox_Length.Enabled = true;
                this.groupBox.Size = NewSize(300, 130);
                this.comboBox_HeightInput.ReadStack(XSecEditData.StackHeight, Distance.DataEmpty);
                this.comboBox_Length.ReadStack(XSecEditData.StackLengthWidth, Distance.DataEmpty);
                this.comboBox_HeightInput.Data = m_Data.XMeasurePnts.HeightInput;
                this.comboBox_Length.Data = m_Data.XMeasurePnts.WidthInput;
            }
            // 片方が平坦地点
            else
            {
                this.label_HeightCenter.Visible = false;
                this.comboBox_HeightBuff.Visible = false;
                this.comboBox_Length.Enabled = false;
                this.groupBox.Size = NewSize(300, 130);
                this.comboBox_HeightInput.ReadStack(XSecEditData.StackHeight, Distance.DataEmpty);
                this.comboBox_HeightInput.Data = m_Data.XMeasurePnts.HeightInput;
                this.comboBox_Length.Data = m_Data.XMeasurePnts.Width;
            }
        }

        #region 描画処理
        /// <summary>
        /// 描画時の処理です。
        /// </summary>
        /// <param name="draw"></param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The diagram is chosen from m_ModeCL alone. For a WidthCenter point it therefore
                // shows the width layout while the entries use the center layout.
                XSecEditDraw.Draw(draw, m_ModeBM, m_ModeCL);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// OKボタンクリック時の処理です。
        /// </summary>
        private void button_Update_Click(object sender, EventArgs e)
        {
            // Reached from ButtonOKClick, which InitializeComponent wires up.
            Event_ButtonUpdate_Click(sender, e);
        }
        /// <summary>
        /// キャンセルボタンクリック時の処理です。
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Reached from ButtonCancelClick, which InitializeComponent wires up.
            Event_ButtonClose_Click(sender, e);
        }

        #endregion

        #region フィールド

        /// <summary>
        /// EditFlag on this object is set true on save and false on cancel.
        /// </summary>
        private XSecEditData m_Data;
        /// <summary>
        /// The three mode flags are set together in SetViewData on each activation; all are false
        /// before the first one.
        /// </summary>
        private Boolean m_ModeBM;
        private Boolean m_ModeCL;
        private Boolean m_RefHeightCL;

        #endregion
    }
}
