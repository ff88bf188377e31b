/*
 * Handles OK on the right-face X measuring screen and decides where the calibration goes next.
 * Both the on-screen OK and the face-2 key reach form_ButtonOK_Click; the key path is taken only
 * while ButtonOK is enabled. After the warning and the HA drift check, the form either offers a
 * remeasure or advances. At Point1 it goes to the left page. Otherwise it raises SetCount, and
 * once that count reaches 4 it computes ACH and HAx into Data.ResultData_X and opens the result
 * page. All state lives in the CalibrationData passed to the base constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using static ObveDex.Mobile.Communications.TSControl;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// X三脚-右側測定画面
    /// </summary>
    class CalibrationX_MeasureRForm : BaseCalibrationMeasureForm
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            
            // 
            // label_DataH
            // 
            this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataH.Text = "  0ﾟ00'00\"";

            // 
            // label_DataV
            // 
            this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataV.Text = "  0ﾟ00'00\"";

            // 
            // label_DataY
            // 
            this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataY.Text = "0\"";
            this.label_DataY.Visible = false;
            // 
            // label_DataX
            // 
            this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataX.Text = "0\"";
            this.label_DataX.Visible = false;

            // 
            // label_TitleY
            // 
            this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleY.Size = new System.Drawing.Size(28, 26);
            this.label_TitleY.Text = "Yl";
            this.label_TitleY.Visible = false;
            // 
            // label_TitleH
            // 
            this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleH.Size = new System.Drawing.Size(44, 26);
            this.label_TitleH.Text = "HAl";
            // 
            // label_TitleV
            // 
            this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleV.Size = new System.Drawing.Size(42, 26);
            this.label_TitleV.Text = "VAl";
            // 
            // label_TitleX
            // 
            this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleX.Size = new System.Drawing.Size(120, 20);
            this.label_TitleX.Text = "Xl";
            

            // 
            // pictureBox_TitleH
            // 
            this.pictureBox_TitleH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleH.Location = new System.Drawing.Point(47, 96);
            // 
            // pictureBox_TitleV
            // 
            this.pictureBox_TitleV.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleV.Location = new System.Drawing.Point(45, 60);
            // 
            // pictureBox_TitleY
            // 
            this.pictureBox_TitleY.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleY.Location = new System.Drawing.Point(171, 24);
            // 
            // pictureBox_TitleX
            // 
            this.pictureBox_TitleX.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_TitleX.Location = new System.Drawing.Point(125, 24);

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
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // CalibrationX_MeasureRForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CalibrationWay = CalibrationType.X;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.FaceDirection = FaceDirectionType.Face1;
            this.HelpContents = "init_tilt_san";
            this.Name = "CalibrationX_MeasureRForm";
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new EventHandler(this.face2_ButtonOK_Click); //現在の水平角のセットボタン（２面測定）

            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public CalibrationX_MeasureRForm() { InitializeComponent(); }
        //コンストラクタ
        public CalibrationX_MeasureRForm(CalibrationData data)
            : base(data)
        {
            InitializeComponent();
        }


        /// <summary>
        ///  ２面測定「OK」ボタン及びソフトキーボタン押下時のイベント
        /// </summary>
        private void face2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Because of this check, a face-2 key cannot trigger OK while the on-screen OK is
                // disabled.
                if (this.ButtonOK.Enabled == true)
                {
                    form_ButtonOK_Click(sender, e);   
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///  「OK」ボタン押下時のイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //注意メッセージ
                ShowDontTuchMessage();

                // HA is checked after the "don't touch" warning; if it has drifted, the set is not
                // saved and a remeasure is offered.
                if (CheckDiffHA() == true)//HAがずれていない場合
                {
                    SetDataAndNextPage();    //データ保存及び直から
                }
                else
                {
                    CheckReMeasure();    //再測定
                }
                
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //データ保存及び直からの判断①
        private void SetDataAndNextPage()
        {
            if (Data.Point == CalibrationData.PointType.Point1)//点0の場合
            {
                Data.MoveToThe_X_LPage(this);    //X校正左側測定画面へ
            }
            else                    //点1の場合
            {
                // SetCount is increased only after a Point1 measurement, so one set covers both
                // points.
                Data.SetCount++;    //測定完了回数＋1

                // For example, SetCount goes from 3 to 4, so the result is computed; from 2 to 3,
                // the form returns to the right page for another set.
                if (Data.SetCount >= 4)  //測定完了回数が4に達する場合
                {
                    // count is SetCount - 1, so with SetCount 4 three sets are averaged.
                    CalcErrorFor3Axes(Data.SetCount - 1);    //計算【水平軸誤差】
                    Data.MoveToThe_X_ResultPage(this);       //X校正結果画面へ移動
                }
                else
                {
                    // Point is reset before the page change, so the next right-face measurement
                    // starts a new set at Point1.
                    Data.Point = CalibrationData.PointType.Point1;
                    Data.MoveToThe_X_RPage(this);
                }
            }
        }

        //計算【水平軸誤差】
        private void CalcErrorFor3Axes(int count)
        {
            int horPos, verPos;
            // HAl_AVE sums the collimation terms and HAr_AVE sums the horizontal-axis terms,
            // whatever their names suggest.
            Angle HAl_AVE = 0, HAr_AVE = 0, ACH_Temp = 0;
            Angle VA = 0;
            Angle HAx_Temp = 0;

            //視準軸誤差計算
            horPos = (int)CalibrationData.PointType.Point1;   //PointType→｛Point0(0),Point1(1),MSR(2)｝
            // Collimation averaging starts at index 1, skipping set 0, so it divides by count - 1,
            // for example 3 - 1 = 2 sets.
            for (int i = 1; i < count; i++) //「１」から「測定完了回数－１」まで
            {
                //（［（HAl(1)－HAr(1)をラジアンに換算）－180］÷2）＋180
                ACH_Temp = (Data.HAl[horPos, i] - Data.HAr[horPos, i] - (Angle)Math.PI) / 2;
                // A negative face difference is shifted by π so that (diff - π)/2 stays near zero
                // instead of near -π.
                if ((Data.HAl[horPos, i] - Data.HAr[horPos, i]) < 0)
                {
                    // For example, a difference of π + 0.002 gives 0.001 directly. A difference of
                    // -π + 0.002 gives -π + 0.001, and adding π here brings it to 0.001.
                    ACH_Temp += (Angle)Math.PI;
                }
                //（［（HAl(1)－HAr(1)をラジアンに換算）－180］÷2）＋180
                HAl_AVE += ACH_Temp;
            }
            // This is reached only when count is at least 3, so count - 1 is never zero here.
            ACH_Temp = HAl_AVE / (count - 1);
            Data.ResultData_X.ACH = ACH_Temp;                     //「ACH(1)」

            //傾斜誤差計算
            verPos = (int)CalibrationData.PointType.Point2;   //PointType→｛Point0(0),Point1(1),MSR(2)｝
            // The horizontal-axis average uses every set from 0 and divides by count.
            for (int i = 0; i < count; i++) //「０」から「測定完了回数－１」まで
            {
                //（［（HAl(0)－HAr(0)をラジアンに換算）－180］÷2）＋180
                HAx_Temp = (Data.HAl[verPos, i] - Data.HAr[verPos, i] - (Angle)Math.PI) / 2;
                if ((Data.HAl[verPos, i] - Data.HAr[verPos, i]) < 0)
                {
                    HAx_Temp += (Angle)Math.PI;
                }
                //（［（HAl(0)－HAr(0)をラジアンに換算）－180］÷2）＋180
                HAr_AVE += HAx_Temp;
            }
            // The mean includes set 0, unlike the ACH mean above.
            HAx_Temp = HAr_AVE / count;
            Angle VAl_VAr_Temp = 0;
            for (int i = 0; i < count; i++)
            {
                // Readings between 1.5π and 2π are moved below zero so that angles just under 2π
                // and just above 0 subtract by a small amount, not about 2π.
                if ((Data.VAr[verPos, i] < Math.PI * 2) && (Data.VAr[verPos, i] > Math.PI * 1.5))
                {
                    // The shift is written back into Data.VAr, so the stored readings stay shifted
                    // after this method returns.
                    Data.VAr[verPos, i] -= (Angle)(Math.PI * 2);//LK用（VA1:6.4073 VA2:0.1）(6.4073-6.283>0.1-6.28)
                }
                if ((Data.VAr[horPos, i] < Math.PI * 2) && (Data.VAr[horPos, i] > Math.PI * 1.5))
                {
                    Data.VAr[horPos, i] -= (Angle)(Math.PI * 2);
                }
                // Each set adds (right reading at Point2 - right reading at Point1) minus (left
                // reading at Point2 - left reading at Point1).
                VAl_VAr_Temp += Data.VAr[verPos, i] - Data.VAr[horPos, i];  
                VAl_VAr_Temp -= Data.VAl[verPos, i] - Data.VAl[horPos, i];
            }
            // The result is the mean of 2·count face differences, the right-face and left-face
            // terms of each set.
            VAl_VAr_Temp /= ((Angle)(count * 2));
            // When the mean vertical difference is zero, tan and sin would divide by zero, so HAx
            // keeps its value of 0.
            if (VAl_VAr_Temp != 0)
            {
                // HAx = mean horizontal-axis term / tan(v) - ACH / sin(v), where v is the mean
                // vertical difference just computed.
                VA = HAx_Temp / (Angle)Math.Tan(VAl_VAr_Temp) - ACH_Temp / (Angle)Math.Sin(VAl_VAr_Temp);
            }
            Data.ResultData_X.HAx = VA;                     //「HAx(1)」
        }
    }
}
