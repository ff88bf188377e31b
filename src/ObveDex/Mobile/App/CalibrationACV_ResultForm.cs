/*
 * Shows the result page of the ACV calibration step and, when the user goes on, writes the
 * measured corrections into the instrument's offset parameters. The data constructor aliases the
 * base page's first two buttons as Re-measure and 3-axis, picks the help text from SaveACH and
 * loads button captions from XML. On load, CheckResults decides whether OK and 3-axis may be used,
 * and Face-2 key events reach the same click handlers only while the matching button is enabled.
 * Re-measure clears data and returns to the ACV R page; 3-axis and OK both run SetOffsetDataToTS
 * first, then open the X step or close all pages.
 */
extern alias TSNative;

using System;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class CalibrationACV_ResultForm : BaseCalibrationResultForm
    {
        #region Field
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read only by CheckOKButtonEnabledEx: when true, an ACH outside its limit still allows OK
        /// unless the instrument's CorrectionAxis is Correction; when false, it never does.
        /// </summary>
        private bool m_domestic = true;

        /// <summary>
        /// Each value is used as an int index into m_PosStr, so ACV through OK map to slots 0 to 4
        /// of the five-slot array.
        /// </summary>
        private enum PointAndStringIndex
        {
            ACV,
            ACH,
            Redo,
            Turn,
            OK
        }
        private BaseMyXMLDocumentRead.PointAndString[] m_PosStr = new BaseMyXMLDocumentRead.PointAndString[5];
        #endregion
        #region Control

        /// <summary>
        /// Set only by SetButtonInstance, which only the data constructor calls; a form made with
        /// the parameterless constructor leaves both null.
        /// </summary>
        private BaseButton button_ReMeasure;
        private BaseButton button_ThreeX;
        #endregion

        /// <summary>
        /// Builds the designer layout only: no CalibrationData, button aliases, help text or XML
        /// captions.
        /// </summary>
        public CalibrationACV_ResultForm()
        {
            InitializeComponent();
        }

        public CalibrationACV_ResultForm(CalibrationData data)
            : base(data)
        {
            InitializeComponent();
            // The aliases must exist before ReadData below, because ReadButton writes the captions
            // through them.
            SetButtonInstance();

            Bitmap = ObveDex.Mobile.App.Properties.Resources.Save;
            // SaveACH selects one of two help messages; the same flag is passed to DrawFace2 when
            // the page loads.
            if (!Data.SaveACH)
            {
                textBox_Mes.Text = Resource.GetString(Resource.MessageIndex.Help_ResultsACV_OFF);             
            }
            else
            {
                textBox_Mes.Text = Resource.GetString(Resource.MessageIndex.Help_ResultsACV_ON);
            }

            // Captions found under the Button section replace designer texts such as "3軸"; if a
            // node is missing, the designer caption stays.
            MyXMLDocumentRead_Calibration xr = new MyXMLDocumentRead_Calibration("CalibrationACV_ResultForm");
            xr.ReadData("Button", ReadButton);
        }
        private void SetButtonInstance()
        {
            this.button_ReMeasure = this.button_First;
            this.button_ThreeX = this.button_Second;
        }

        private void ReadButton(System.Xml.XmlNode reader)
        {
            if (reader.Name.Equals("ReMeasure"))
            {
                this.button_ReMeasure.Text = reader.InnerText;
            }
            else if (reader.Name.Equals("ThreeX"))
            {
                this.button_ThreeX.Text = reader.InnerText;
            }
        }


        #region Event of Page Control Button

        /// <summary>
        /// Runs the base load first, then sets the button states from ResultsData; an exception
        /// anywhere is shown in a message box and the remaining steps are skipped.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // With an Axis1 sensor the 3-axis button is disabled whatever the results; with a
                // Dual sensor it follows CheckResults; any other TiltType leaves its Enabled state
                // as it was.
                switch (TiltType)
                {
                    case ObveDex.Mobile.Communications.TSControl.TiltSensorType.Axis1:
                        SetButtonXEnabled(false);
                        break;
                    case ObveDex.Mobile.Communications.TSControl.TiltSensorType.Dual:
                        SetButtonXEnabled(CheckButtonXEnabled(ResultsData));
                        break;
                }

                // For a Dual sensor OK and 3-axis end up in the same state, since both checks just
                // return CheckResults.
                SetButtonOKEnabled(CheckButtonOKEnabled(ResultsData));

                DrawFace2(Data.SaveACH);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタンのEnable or Disable を設定する
        /// </summary>
        private bool CheckButtonOKEnabled(CalibrationResultsData input)
        {
            if (!CheckResults(input))
            { return false; }                       
            return true;
        }

        /// <summary>
        /// X値の再計算が可能か判定する
        /// </summary>
        /// <param name="input">計測値と計測結果から計算した補正量のデータ</param>
        /// <returns>True:再計算が可能/False:再計算が不可能</returns>
        private bool CheckButtonXEnabled(CalibrationResultsData input)
        {
            if (!CheckResults(input))
            { return false; }       
            return true;
        }

        /// <summary>
        /// Every value that is not DataEmpty must pass CheckAngle with a limit of 180.0; empty
        /// values are skipped, so all-empty data passes. Example: ACV empty, TiltX passing and
        /// TiltY failing returns false at the TiltY check.
        /// </summary>
        private bool CheckResults(CalibrationResultsData input)
        {
            if (input.ACV != Angle.DataEmpty)
            {
                if (!CheckAngle(input.ACV, 180.0f))
                { return false; }
            }
            if (input.TiltX != Angle.DataEmpty)
            {
                if (!CheckAngle(input.TiltX, 180.0f))
                { return false; }
            }
            if (input.TiltY != Angle.DataEmpty)
            {
                if (!CheckAngle(input.TiltY, 180.0f))
                { return false; }
            }
            return true;         
        }

        /// <summary>
        /// ACH is judged with a tighter limit of 30.0; an empty ACH or one that passes returns
        /// true. A failing ACH returns false when m_domestic is false, or when it is true and
        /// CorrectionAxis equals Correction.
        /// </summary>
        private bool CheckOKButtonEnabledEx(CalibrationResultsData input)
        {
            if (input.ACH != Angle.DataEmpty)
            {
                if (!CheckAngle(input.ACH, 30.0f))
                {
                    if (m_domestic )
                    {
                        if (tsControl.CorrectionAxis == CorrectionValue.Correction)
                        { return false; }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// OKボタンのEnable状態を変更する
        /// </summary>
        /// <param name="enabled">True:Enableにする/False:Disableに設定する</param>
        private void SetButtonOKEnabled(bool enabled)
        {
            ButtonOK.Enabled = enabled;
        }
        private void SetButtonXEnabled(bool enabled)
        {
            button_ThreeX.Enabled = enabled;
        }

        private void DrawFace2(bool mode)
        {
        }

        /// <summary>
        /// Routes each position node to its slot by element name through GetPointAndString; nodes
        /// with other names are ignored.
        /// </summary>
        private void ReadPosition(System.Xml.XmlNode reader)
        {
            if (reader.Name.Equals("ACV"))
            {
                SetData(PointAndStringIndex.ACV, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("ACH"))
            {
                SetData(PointAndStringIndex.ACH, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("Redo"))
            {
                SetData(PointAndStringIndex.Redo, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("Turn"))
            {
                SetData(PointAndStringIndex.Turn, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("OK"))
            {
                SetData(PointAndStringIndex.OK, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
        }

        private void SetData(PointAndStringIndex index, BaseMyXMLDocumentRead.PointAndString input)
        {
            if ((int)PointAndStringIndex.ACV <= (int)index && (int)index <= m_PosStr.Length)
            {
                m_PosStr[(int)index] = input;
            }
        }

        /// <summary>
        /// Returns what SetData stored for the slot; a slot never filled is still null.
        /// </summary>
        private BaseMyXMLDocumentRead.PointAndString GetData(PointAndStringIndex index)
        {
            if ((int)PointAndStringIndex.ACV <= (int)index && (int)index <= m_PosStr.Length)
            {
                return m_PosStr[(int)index];
            }
            return null;
        }

        /// <summary>
        /// F1 ボタン、［再測定］ボタンはEnable 状態の場合、 ボタンClickイベントが発生する。(Redoの文字をクリックしてもボタンクリックイベントが発生する。）
        /// </summary>
        private void face2_ButtonReMeasure_Click(object sender, System.EventArgs e)
        {

            try
            {
                // The hardware key is ignored while the on-screen button is disabled, so both
                // input paths follow the same enable rules.
                if (button_ReMeasure.Enabled)
                {
                    button_ReMeasure_Click(sender, e);
                }                
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// MSR ボタン、［3軸計測］ボタンはEnable 状態の場合、 ボタンClickイベントが発生する。(Turnの文字をクリックしてもボタンクリックイベントが発生する。）
        /// </summary>
        private void face2_ButtonThreeX_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (button_ThreeX.Enabled)
                {
                    button_ThreeX_Click(sender, e);
                }               
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OK ボタン、［OK］ボタンはEnable 状態の場合、 ボタンClickイベントが発生する。(OKの文字をクリックしてもボタンクリックイベントが発生する。）
        /// </summary>
        private void face2_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ButtonOK.Enabled)
                {
                    form_ButtonOK_Click(sender, e);
                }                
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// ［再測定］ボタン click event.
        /// </summary>
        private void button_ReMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // ClearForRetry resets the set count, the X results and the angle arrays but keeps
                // ResultData_ACV; mode false moves to the ACV R page as an ordinary page rather
                // than as the start page.
                Data.ClearForRetry();
                Data.MoveToThe_ACV_RPage(this, false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ［3軸計測］ボタン click event.
        /// </summary>
        private void button_ThreeX_Click(object sender, EventArgs e)
        {
            try
            {
                // Offsets are written before leaving, and Point is switched to Point2 so it reads
                // Point2 when the X L page opens.
                SetOffsetDataToTS();

                Data.Point = CalibrationData.PointType.Point2;
                Data.MoveToThe_X_LPage(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ［保存］ボタン click event.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The corrections are written before CloseAll(true); if writing throws, CloseAll
                // is skipped and the error is shown.
                SetOffsetDataToTS();
                CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// TSのオフセットパラメーターにオフセット値の設定を行う
        /// </summary>        
        private void SetOffsetDataToTS()
        {
            // Each of ACV, TiltX and TiltY is applied only when JudgeOfRange accepts it with a
            // limit of 180.0. The value goes through AngleToSec and is multiplied by 16, then
            // subtracted from VAOffset or added to the tilt offset, and the new total is sent as a
            // 4-byte int via SetParameter. Example: if AngleToSec returns 3, VAOffset drops by 48
            // and TiltXOffset rises by 48. Because the totals accumulate, each call applies the
            // correction again.
            if (JudgeOfRange(Data.ResultData_ACV.ACV, 180.0f))
            {
                Data.OffsetDataUser.VAOffset -= AngleToSec(Data.ResultData_ACV.ACV) * 16;
                TSNative::TSControl.NCnfAPI.SetParameter(TSNative::TSControl.ParameterNo.TS_VA_HZP_X, BitConverter.GetBytes(Data.OffsetDataUser.VAOffset));
            }

            if (JudgeOfRange(Data.ResultData_ACV.TiltX, 180.0f))
            {
                Data.OffsetDataUser.TiltXOffset += AngleToSec(Data.ResultData_ACV.TiltX) * 16;
                TSNative::TSControl.NCnfAPI.SetParameter(TSNative::TSControl.ParameterNo.TS_TILT_X_HZP, BitConverter.GetBytes(Data.OffsetDataUser.TiltXOffset));
            }

            if (JudgeOfRange(Data.ResultData_ACV.TiltY, 180.0f))
            {
                Data.OffsetDataUser.TiltYOffset += AngleToSec(Data.ResultData_ACV.TiltY) * 16;
                TSNative::TSControl.NCnfAPI.SetParameter(TSNative::TSControl.ParameterNo.TS_TILT_Y_HZP, BitConverter.GetBytes(Data.OffsetDataUser.TiltYOffset));
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion



        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                panel_Top.SuspendLayout();
                panel_Bottom.SuspendLayout();
                panel_Button.SuspendLayout();
                this.SuspendLayout();
                // 
                // label_Message
                // 
                this.label_Message.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                this.label_Message.Visible = false;
                // 
                // label_DataH
                // 
                this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
                this.label_DataH.Text = "";
                // 
                // label_DataV
                // 
                this.label_DataV.Font = new Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
                this.label_DataV.Text = "0\"";
                // 
                // label_DataY
                // 
                this.label_DataY.Font = new Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
                this.label_DataY.Text = "0\"";
                // 
                // label_DataX
                // 
                this.label_DataX.Font = new Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
                this.label_DataX.Text = "0\"";
                // 
                // label_TitleY
                // 
                this.label_TitleY.Font = new Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
                this.label_TitleY.Text = "Y";
                // 
                // label_TitleH
                // 
                this.label_TitleH.Font = new Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
                this.label_TitleH.Text = "ACH";
                // 
                // label_TitleV
                // 
                this.label_TitleV.Font = new Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
                this.label_TitleV.Text = "ACV";
                // 
                // label_TitleX
                // 
                this.label_TitleX.Font = new Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
                this.label_TitleX.Text = "X";
                // 
                // pictureBox_TitleH
                // 
                this.pictureBox_TitleH.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                // 
                // pictureBox_TitleV
                // 
                this.pictureBox_TitleV.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                // 
                // pictureBox_TitleY
                // 
                this.pictureBox_TitleY.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                // 
                // pictureBox_TitleX
                // 
                this.pictureBox_TitleX.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                // 
                // pictureBox_Mes
                // 
                this.pictureBox_Mes.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                // 
                // textBox_Mes
                // 
                this.textBox_Mes.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
                // 
                // button_First
                // 
                this.button_First.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
                this.button_First.Click += new System.EventHandler(this.button_ReMeasure_Click);
                // 
                // button_Second
                // 
                this.button_Second.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
                this.button_Second.Text = "3軸";
                this.button_Second.Click += new System.EventHandler(this.button_ThreeX_Click);
                // 
                // button_Third
                // 
                this.button_Third.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
                // 
                // button_Fourth
                // 
                this.button_Fourth.Font = new Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
                // 
                // CalibrationACV_ResultForm
                // 
                base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.ClientSize = new System.Drawing.Size(318, 215);
                this.Name = "CalibrationACV_ResultForm";
                this.Face2ButtonMSRClick += new EventHandler(face2_ButtonThreeX_Click);
                this.Face2ButtonF1Click += new EventHandler(face2_ButtonReMeasure_Click);
                this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
                this.Face2ButtonOKClick += new EventHandler(face2_ButtonOK_Click);

                panel_Top.ResumeLayout(false);
                panel_Bottom.ResumeLayout(false);
                panel_Button.ResumeLayout(false);
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
