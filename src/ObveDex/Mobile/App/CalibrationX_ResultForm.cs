/*
 * Shows the result of an X calibration run and lets the operator measure again, continue
 * measuring, or accept the result. The constructor builds the layout, binds the base form's first
 * and second buttons as re-measure and continue, and loads button captions from a configuration
 * section. OnPageLoad then enables buttons from the result checks. Face-2 key events reach the
 * same click handlers, but only while the matching button is enabled. Accepting scales the ACH and
 * HAx results by 16, stores them in the user offset data, sends them to the instrument, offers to
 * switch on axis correction, and then calls CloseAll.
 */
extern alias TSNative;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// X三脚-結果画面
    /// </summary>
    class CalibrationX_ResultForm : BaseCalibrationResultForm
    {
        private IContainer components;
        /// <summary>
        /// Alias for the base form's first button, set in SetButtonInstance; ReadButton, the enable
        /// checks and the face-2 F1 handler all go through it.
        /// </summary>
        private BaseButton button_ReMeasure;
        private BaseButton button_Continue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only adjusts controls the base form already created: it hides the X and Y rows, places
        /// the ACV and ACH rows, and wires the first and second buttons and the form's OK and
        /// face-2 events to this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Message.Visible = false;
            // 
            // label_DataH
            // 
            this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataH.Location = new System.Drawing.Point(100, 60);
            this.label_DataH.Text = "0\"";
            // 
            // label_DataV
            // 
            this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataV.Location = new System.Drawing.Point(100, 24);
            this.label_DataV.Text = "0\"";
            // 
            // label_DataY
            // 
            this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataY.Text = "";
            this.label_DataY.Visible = false;
            // 
            // label_DataX
            // 
            this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataX.Text = "";
            this.label_DataX.Visible = false;
            // 
            // label_TitleY
            // 
            this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleY.Text = "Y";
            this.label_TitleY.Visible = false;
            // 
            // label_TitleH
            // 
            this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleH.Location = new System.Drawing.Point(0, 64);
            this.label_TitleH.Text = "ACH";
            // 
            // label_TitleV
            // 
            this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleV.Location = new System.Drawing.Point(0, 28);
            this.label_TitleV.Text = "ACV";
            // 
            // label_TitleX
            // 
            this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleX.Text = "X";
            this.label_TitleX.Visible = false;
            // 
            // pictureBox_TitleH
            // 
            this.pictureBox_TitleH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_TitleV
            // 
            this.pictureBox_TitleV.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_TitleY
            // 
            this.pictureBox_TitleY.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleY.Visible = false;
            // 
            // pictureBox_TitleX
            // 
            this.pictureBox_TitleX.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleX.Visible = false;
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_First.Click += new EventHandler(this.button_ReMeasure_Click);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Second.Text = "続ける";
            this.button_Second.Click += new EventHandler(this.button_Continue_Click);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // CalibrationX_ResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            this.CalibrationWay = CalibrationType.X;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.HelpContents = "init_tilt_san";
            this.Name = "CalibrationX_ResultForm";
            this.Face2ButtonMSRClick += new EventHandler(this.face2_ButtonContinue_Click);  //２面測定左ソフトキーボタン（続けて測定）
            this.Face2ButtonF1Click += new EventHandler(this.face2_ButtonReMeasure_Click);  //２面測定［F1］キーボタン（再測定）
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new EventHandler(this.face2_ButtonOK_Click);  //２面測定［MSR］キー及び右ソフトキーボタン

            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //位置名称定義（結果画面のデータ構造とポイント構造が違うので、別定義）
        private enum PointAndStringIndex
        {
            /// <summary>
            /// Each value is used directly as an index into m_PosStr, so the order is fixed and the
            /// five values match the array length of 5.
            /// </summary>
            HAx = 0,   //水平軸誤差 [0]
            ACH,       //視準軸誤差 [1]
            Redo,      //やり直す [2]
            Continue,  //続ける [3]
            OK,        //終了 [4]
        }
        //位置と文字情報
        private BaseMyXMLDocumentRead.PointAndString[] m_PosStr = new BaseMyXMLDocumentRead.PointAndString[5];     //TiltX


        public CalibrationX_ResultForm() { InitializeComponent(); }
        //コンストラクタ
        public CalibrationX_ResultForm(CalibrationData data)
            : base(data)
        {
            // Must run after base(data) has created the panels and buttons it adjusts.
            // SetButtonInstance must come before the caption read, because ReadButton writes
            // through the aliases.
            InitializeComponent();
            //インスタンスの設定
            SetButtonInstance();
            //アイコンの設定
            this.Bitmap = Properties.Resources.Save;

            //ヘルプを設定する
            this.textBox_Mes.Text = Resource.GetString(Resource.MessageIndex.Help_ResultsX);

            //各ボタンの文字列設定読込
            MyXMLDocumentRead_Calibration readManage = new MyXMLDocumentRead_Calibration("CalibrationX_ResultForm");
            // ReadButton handles each node passed from the "Button" section; nodes with any name
            // other than Redo, Continue or OK change nothing.
            readManage.ReadData("Button", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(this.ReadButton));
        }

        //インスタンス保存
        private void SetButtonInstance()
        {
            button_ReMeasure = this.button_First;
            button_Continue = this.button_Second;
        }

        //各ボタンの文字列設定
        private void ReadButton(System.Xml.XmlNode reader)
        {
            // Names are compared with string.Equals, so the match is exact and case-sensitive.
            if (reader.Name.Equals("Redo"))
            {
                button_ReMeasure.Text = reader.InnerText;
            }
            else if (reader.Name.Equals("Continue"))
            {
                button_Continue.Text = reader.InnerText;
            }
            else if (reader.Name.Equals("OK"))
            {
                base.ButtonOK.Text = reader.InnerText;
            }
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();    //親フォームの処理

                // Continue is disabled when SetCount is above 10 (11 or more) or when the results
                // fail the check. This code never enables it, so otherwise it keeps whatever state
                // it already had.
                if ((Data.SetCount > 10) || (!CheckResults(this.ResultsData) == true))  //補正値待ち完了回数がオーバの場合
                {
                    SetButtonContinueEnabled(false);    //｛続ける｝ボタンを使用不可にする
                }
                // OK is enabled exactly when CheckResults passes, so a failed check both disables
                // Continue and blocks OK.
                SetButtonOKEnabled(CheckResults(this.ResultsData));    //OKボタンの使用可否を設定する

                DrawFace2();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //計算結果の判断処理
        private bool CheckResults(CalibrationResultsData input)
        {
            // A value equal to Angle.DataEmpty is skipped, so a result with both values empty
            // passes. HAx is checked before ACH, and the first failure returns false; for example,
            // an empty HAx with an ACH that fails CheckAngle(…, 30) gives false.
            if (input.HAx != Angle.DataEmpty)
            {
                if (!CheckAngle(input.HAx, 30))  //水平軸誤差
                {
                    return false;    //チェック失敗
                }
            }

            if (input.ACH != Angle.DataEmpty)
            {
                if (!CheckAngle(input.ACH, 30))  //視準軸誤差
                {
                    return false;    //チェック失敗
                }
            }

            return true;     //判定無し
        }

        //表示の設定
        //｛OK｝ボタンの使用可否
        private void SetButtonOKEnabled(bool enabled)
        {
            base.ButtonOK.Enabled = enabled;
        }

        //表示の設定
        //｛続ける｝ボタンの使用可否
        private void SetButtonContinueEnabled(bool enabled)
        {
            this.button_Continue.Enabled = enabled;
        }

        //２面測定ｸﾞﾗﾌｨｶﾙ表示部の処理
        private void DrawFace2()
        {
        }

        //設定読込
        //位置情報
        private void ReadPosition(System.Xml.XmlNode reader)
        {
            // Maps each node name to its enum slot; any other name stores nothing.
            if (reader.Name.Equals("HAx"))
            {
                this.SetData(PointAndStringIndex.HAx, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("ACH"))
            {
                this.SetData(PointAndStringIndex.ACH, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("Redo"))
            {
                this.SetData(PointAndStringIndex.Redo, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("Continue"))
            {
                this.SetData(PointAndStringIndex.Continue, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
            else if (reader.Name.Equals("OK"))
            {
                this.SetData(PointAndStringIndex.OK, BaseMyXMLDocumentRead.GetPointAndString(reader));
            }
        }

        //保存
        private void SetData(PointAndStringIndex index, BaseMyXMLDocumentRead.PointAndString input)
        {
            if ((0 <= (int)index) && ((int)index <= this.m_PosStr.Length))
            {    //検索名前がストア済みの場合
                this.m_PosStr[(int)index] = input;    //上書き
            }
        }
        //検索
        private BaseMyXMLDocumentRead.PointAndString GetData(PointAndStringIndex index)
        {
            if ((0 <= (int)index) && ((int)index <= this.m_PosStr.Length))
            {    //検索名前がストア済みの場合
                return this.m_PosStr[(int)index];    //返す
            }

            return null;
        }

        //２面測定[F1]キーボタン
        private void face2_ButtonReMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // The key press triggers re-measure only while the on-screen button is enabled, so
                // a key cannot get around the disabling done in OnPageLoad.
                if (this.button_ReMeasure.Enabled == true)    //再測定ボタンが有効な場合
                {
                    button_ReMeasure_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void face2_ButtonContinue_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rule as F1: once OnPageLoad has disabled Continue (for example when
                // SetCount is above 10), the soft key does nothing.
                if (this.button_Continue.Enabled == true)    //続けるボタンが有効な場合
                {
                    button_Continue_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //２面測定［F2X［Y］］キーボタン及びソフトキーボタン
        private void face2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Accepting through a key follows the same rule, so results that fail CheckResults
                // cannot be written from the keypad.
                if (base.ButtonOK.Enabled == true)    //OKボタンが有効な場合
                {
                    form_ButtonOK_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //再測定
        private void button_ReMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the data and sets the Retry flag before returning to point 1 on the X
                // measurement page. Continue below goes to the same page without clearing, so
                // earlier data is kept.
                Data.ClearForRetry();
                Data.Retry = true;
                Data.Point = CalibrationData.PointType.Point1;
                Data.MoveToThe_X_RPage(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //続ける
        private void button_Continue_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike re-measure, this does not clear the data or set Retry; it only resets the
                // point to Point1 and moves to the same page.
                Data.Point = CalibrationData.PointType.Point1;
                Data.MoveToThe_X_RPage(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //OK
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {                //水平補正値
                // Both offsets are sent before the correction question, so they are already
                // applied even if the operator answers No.
                SetHAOffsetDataToTS();
                //接線補正値
                SetTangentialOffsetDataToTS();

                //校正軸補正
                if (tsControl.CorrectionAxis == CorrectionValue.Off)
                {
                    //確認画面を表示
                    DialogResult dResult = MessageBoxBothFaceForm.ShowQuestion(
                            Resource.GetString(Resource.MessageIndex.QueMes_SetOnCorrAxisF1)
                            , Resource.GetString(Resource.MessageIndex.QueMes_SetOnCorrAxisF2)
                            , Resource.GetString(Resource.MessageIndex.WarMes_Title)
                            , Resource.GetString(Resource.MessageIndex.MessageButtonYes)
                            , Resource.GetString(Resource.MessageIndex.MessageButtonNo));
                    // Any answer other than Yes leaves axis correction Off, and CloseAll still
                    // runs afterwards.
                    if (dResult == DialogResult.Yes)
                    {
                        tsControl.CorrectionAxis = CorrectionValue.Correction;
                    }
                }
                base.CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //水平補正値
        private void SetHAOffsetDataToTS()
        {
            // The horizontal offset comes from the ACH result, not from HAx, and is written only
            // when JudgeOfRange passes with 30. For example, if AngleToSec returns 5, then 80 is
            // stored and its BitConverter bytes are sent.
            if (JudgeOfRange(Data.ResultData_X.ACH, 30))
            {
                Data.OffsetDataUser.HAOffset = AngleToSec(Data.ResultData_X.ACH) * 16;
                TSNative::TSControl.NCnfAPI.SetParameter(TSNative::TSControl.ParameterNo.HAOffset, System.BitConverter.GetBytes(Data.OffsetDataUser.HAOffset));
            }
        }

        //接線補正値
        private void SetTangentialOffsetDataToTS()
        {
            // The tangential offset comes from the HAx result, also within the 30 range check. For
            // example, if AngleToSec returns -3, then -48 is stored and sent.
            if (JudgeOfRange(Data.ResultData_X.HAx, 30))
            {
                Data.OffsetDataUser.TangentialOffset = AngleToSec(Data.ResultData_X.HAx) * 16;
                TSNative::TSControl.NCnfAPI.SetParameter(TSNative::TSControl.ParameterNo.TangentialOffset, System.BitConverter.GetBytes(Data.OffsetDataUser.TangentialOffset));
            }
        }
    }
}
