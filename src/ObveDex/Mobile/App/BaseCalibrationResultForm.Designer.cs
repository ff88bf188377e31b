using System;
using System.Text;

namespace ObveDex.Mobile.App
{
    internal class BaseCalibrationResultForm : ObveDex.Mobile.App.BaseCalibrationForm
    {
        #region Components Designer

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        } //Dispose

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.label_Message.BackColor = System.Drawing.Color.White;
            this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);

            // 
            // label_DataH
            // 
            this.label_DataH.BackColor = System.Drawing.Color.White;
            this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);

            this.label_DataH.Size = new System.Drawing.Size(100, 30);
            this.label_DataH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_DataV
            // 
            this.label_DataV.BackColor = System.Drawing.Color.White;
            this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);

            this.label_DataV.Size = new System.Drawing.Size(100, 30);
            this.label_DataV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_DataY
            // 
            this.label_DataY.BackColor = System.Drawing.Color.White;
            this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataY.Location = new System.Drawing.Point(195, 20);
            this.label_DataY.Size = new System.Drawing.Size(80, 30);
            this.label_DataY.Text = "Error";
            this.label_DataY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_DataX
            // 
            this.label_DataX.BackColor = System.Drawing.Color.White;
            this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataX.Location = new System.Drawing.Point(55, 20);
            this.label_DataX.Size = new System.Drawing.Size(80, 30);
            this.label_DataX.Text = "Error";
            this.label_DataX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_TitleY
            // 
            this.label_TitleY.BackColor = System.Drawing.Color.White;
            this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);

            this.label_TitleY.Size = new System.Drawing.Size(28, 26);
            this.label_TitleY.Text = "Yr";
            // 
            // label_TitleH
            // 
            this.label_TitleH.BackColor = System.Drawing.Color.White;
            this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);

            // 
            // label_TitleV
            // 
            this.label_TitleV.BackColor = System.Drawing.Color.White;
            this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);

            // 
            // label_TitleX
            // 
            this.label_TitleX.BackColor = System.Drawing.Color.White;
            this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);

            this.label_TitleX.Size = new System.Drawing.Size(28, 26);
            this.label_TitleX.Text = "Xr";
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
            // 
            // pictureBox_TitleX
            // 
            this.pictureBox_TitleX.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Mes.Size = new System.Drawing.Size(1, 1);
            this.pictureBox_Mes.Visible = false;
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBox_Mes.Location = new System.Drawing.Point(2, 2);
            this.textBox_Mes.Size = new System.Drawing.Size(314, 26);
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_First.Location = new System.Drawing.Point(2, 1);
            this.button_First.Size = new System.Drawing.Size(79, 30);
            this.button_First.Text = "再測";
            this.button_First.Visible = true;
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Second.Location = new System.Drawing.Point(83, 1);
            this.button_Second.Size = new System.Drawing.Size(79, 30);
            this.button_Second.Visible = true;
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 183);
            this.panel_Button.Size = new System.Drawing.Size(164, 32);
            // 
            // BaseCalibrationResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.Name = "BaseCalibrationResultForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Class
        #region CalibrationResultsData
        internal class CalibrationResultsData
        {
            #region Property
            public ObveDex.Mobile.Common.Angle TiltX
            {
                get { return m_TiltX; }
                set { m_TiltX = value; }
            } //TiltX

            public ObveDex.Mobile.Common.Angle TiltY
            {
                get { return m_TiltY; }
                set { m_TiltY = value; }
            } //TiltY

            public ObveDex.Mobile.Common.Angle ACV
            {
                get { return m_ACV; }
                set { m_ACV = value; }
            } //ACV

            public ObveDex.Mobile.Common.Angle ACH
            {
                get { return m_ACH; }
                set { m_ACH = value; }
            } //ACH

            public ObveDex.Mobile.Common.Angle HAx
            {
                get { return m_HAx; }
                set { m_HAx = value; }
            } //HAx

            #endregion

            #region Method

            public void Clear()
            {
                this.TiltX = ObveDex.Mobile.Common.Angle.DataEmpty;
                this.TiltY = ObveDex.Mobile.Common.Angle.DataEmpty;
                this.ACV = ObveDex.Mobile.Common.Angle.DataEmpty;
                this.ACH = ObveDex.Mobile.Common.Angle.DataEmpty;
                this.HAx = ObveDex.Mobile.Common.Angle.DataEmpty;
            } //ClearData
            #endregion

            #region Variables
            private ObveDex.Mobile.Common.Angle m_TiltX = ObveDex.Mobile.Common.Angle.DataEmpty;
            private ObveDex.Mobile.Common.Angle m_TiltY = ObveDex.Mobile.Common.Angle.DataEmpty;
            private ObveDex.Mobile.Common.Angle m_ACV = ObveDex.Mobile.Common.Angle.DataEmpty;
            private ObveDex.Mobile.Common.Angle m_ACH = ObveDex.Mobile.Common.Angle.DataEmpty;
            private ObveDex.Mobile.Common.Angle m_HAx = ObveDex.Mobile.Common.Angle.DataEmpty;
            #endregion
        }
        #endregion
        #endregion

        #region Variables

        private CalibrationResultsData m_ResultsData = new CalibrationResultsData();

        #endregion //Variables

        #region Constructor

        public BaseCalibrationResultForm()
            : base()
        {
            InitializeComponent();
        }


        public BaseCalibrationResultForm(CalibrationData data)
            : base(data)
        {
            InitializeComponent();
        } //Constructor

        #endregion Constructor

        #region Method
        
        public BaseCalibrationResultForm.CalibrationResultsData ResultsData
        {
            get { return m_ResultsData; }
            set { m_ResultsData = value; }
        }


        protected bool CheckAngle(ObveDex.Mobile.Common.Angle input, float range)
        {
            ObveDex.Mobile.Common.Angle WorkAngle = (ObveDex.Mobile.Common.Angle)(double)input.ToDegree();
            WorkAngle = WorkAngle * (ObveDex.Mobile.Common.Angle)60.0 * (ObveDex.Mobile.Common.Angle)60.0;
            WorkAngle = (ObveDex.Mobile.Common.Angle)Math.Abs((double)WorkAngle);

            if ((double)WorkAngle >= range)
            {
                return false;
            }
            return true;
        }


        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                if (Data == null)
                {
                    return;
                }

                this.panel_Button.BringToFront();
                
                InitFace2Title();                
                InitTitle();
                SetMeasureData();
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        } //OnPageLoad

        private void InitTitle()
        {
            m_MsrTitleStrs.Clear();

            if (this.TiltType == ObveDex.Mobile.Communications.TSControl.TiltSensorType.Dual)
            {
                ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr titleStr1
           = new ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr();

                titleStr1.TitleX = Resource.GetString(Resource.MessageIndex.Title_TiltX);
                titleStr1.TitleY = Resource.GetString(Resource.MessageIndex.Title_TiltY);
                titleStr1.TitleV = Resource.GetString(Resource.MessageIndex.Title_ACV);
               
                if (this.Data.SaveACH)
                {
                    titleStr1.TitleH = Resource.GetString(Resource.MessageIndex.Title_ACH);                    
                }
                else
                {
                    titleStr1.TitleH = String.Empty;
                }
                m_MsrTitleStrs.Add(titleStr1);


                ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr titleStr2
                    = new ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr();

                titleStr2.TitleX = String.Empty;
                titleStr2.TitleY = String.Empty;
                titleStr2.TitleV = Resource.GetString(Resource.MessageIndex.Title_HAx);
                titleStr2.TitleH = Resource.GetString(Resource.MessageIndex.Title_ACH);
                m_MsrTitleStrs.Add(titleStr2);
            }
            else
            {
                ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr titleStr1
                    = new ObveDex.Mobile.App.BaseCalibrationForm.MsrTitleStr();

                titleStr1.TitleX = Resource.GetString(Resource.MessageIndex.Title_Tilt);
                titleStr1.TitleY = String.Empty;
                titleStr1.TitleV = Resource.GetString(Resource.MessageIndex.Title_ACV);

                if (this.Data.SaveACH)
                {
                    titleStr1.TitleH = Resource.GetString(Resource.MessageIndex.Title_ACH);
                }
                else
                {
                    titleStr1.TitleH = String.Empty;
                }
                m_MsrTitleStrs.Add(titleStr1);
            }


            switch (this.CalibrationWay)
            {
                case ObveDex.Mobile.App.BaseCalibrationForm.CalibrationType.ACV:
                    InitTilte_ACV();
                    break;

                case ObveDex.Mobile.App.BaseCalibrationForm.CalibrationType.X:
                    InitTitle_X();
                    break;
            }

            SetTitleIcon();
        } //InitTitle

        private void InitFace2Title()
        {

        }

        private void InitTilte_ACV()
        {
            int index = 0;

            if ((index >= 0) && (index < m_MsrTitleStrs.Count))
            {
                this.label_TitleX.Text = m_MsrTitleStrs[index].TitleX;
                this.label_TitleY.Text = m_MsrTitleStrs[index].TitleY;
                this.label_TitleV.Text = m_MsrTitleStrs[index].TitleV;
                this.label_TitleH.Text = m_MsrTitleStrs[index].TitleH;
                
                this.Face2DrawTitle_Tilt(this.m_MsrTitleStrs[index].TitleX, this.m_MsrTitleStrs[index].TitleY,true);
                this.Face2DrawTitle_Angle(this.m_MsrTitleStrs[index].TitleV, this.m_MsrTitleStrs[index].TitleH);        
            }
        }

        private void InitTitle_X()
        {
            int index = 1;

            if ((index >= 0) && (index < m_MsrTitleStrs.Count))
            {
                this.label_TitleX.Text = m_MsrTitleStrs[index].TitleX;
                this.label_TitleY.Text = m_MsrTitleStrs[index].TitleY;
                this.label_TitleV.Text = m_MsrTitleStrs[index].TitleV;
                this.label_TitleH.Text = m_MsrTitleStrs[index].TitleH;
            
                this.Face2DrawTitle_AngleX(this.m_MsrTitleStrs[index].TitleV, this.m_MsrTitleStrs[index].TitleH);             
            }
        }

        private void SetMeasureData()
        {
            if (TiltType == ObveDex.Mobile.Communications.TSControl.TiltSensorType.Dual)
            {
                this.label_DataX.Text = GetTiltString(ResultsData.TiltX, 180);
                this.label_DataY.Text = GetTiltString(ResultsData.TiltY, 180);

                this.Face2DrawData_Tilt(GetTiltString(ResultsData.TiltX, 180), GetTiltString(ResultsData.TiltY, 180));
            }
            else
            {
                this.label_DataX.Text = GetTiltString(ResultsData.TiltY, 180);
                this.label_DataY.Text = String.Empty;

                this.Face2DrawData_Tilt(GetTiltString(ResultsData.TiltY, 180), String.Empty);
            }
    
            if (this.CalibrationWay == ObveDex.Mobile.App.BaseCalibrationForm.CalibrationType.ACV)
            {

                this.label_DataV.Text = GetTiltString(ResultsData.ACV, 180);

                if (this.Data.SaveACH)
                {
                    this.label_DataH.Text = GetTiltString(ResultsData.ACH, 30);
                }

                if (this.Data.SaveACH)
                {
                    this.Face2DrawData_ACVResults(GetTiltString(ResultsData.ACV, 180), GetTiltString(ResultsData.ACH, 30));
                }
                else
                {
                    this.Face2DrawData_ACVResults(GetTiltString(ResultsData.ACV, 180), String.Empty);
                }
                
            }
            else
            {
                this.label_DataV.Text = GetTiltString(ResultsData.HAx, 30);
                this.label_DataH.Text = GetTiltString(ResultsData.ACH, 30);

                this.Face2DrawData_XResults(GetTiltString(ResultsData.HAx, 30), GetTiltString(ResultsData.ACH, 30));
            }
        } //SetMeasureData

        /// <summary>
        /// 判定規定値内どうか
        /// </summary>
        protected bool JudgeOfRange(ObveDex.Mobile.Common.Angle input, float range)
        {
            if (input == ObveDex.Mobile.Common.Angle.DataEmpty)
            {
                return false;
            } //if

            double temp = input.ToDegree();
            temp *= 60.0 * 60.0;
            int tempInt = (int)temp;

            if (Math.Abs(tempInt) >= range)
            {
                return false;
            }
            return true;
        }   //JudgeOfRange

        protected override void OnActivated()
        {


        }

        #endregion //Method
    }
}
