/*
 * Sets up the calibration session and opens its first page. The constructor lays out the form,
 * then reads the end-menu label from the "CommonResources" XML through the ReadMenu callback. It
 * then marks the shared CalibrationData so ACH is not saved, opens the ACV_R page through that
 * data, and finally fills the data's user offsets from five instrument parameters. The hardware
 * status bar is a shared instance that CreateStatusBar shows once and places against this form,
 * and form_Move re-places it.
 */
extern alias TSNative;

using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Holds the one CalibrationData for the session, and moves between pages through calls on that
    /// object with this form as the argument.
    /// </summary>
    sealed class CalibrationPageManageForm : BaseFormPageManage
    {
        private IContainer components;
        /// <summary>
        /// Created at field initialisation, so it exists before InitializeComponent and before the
        /// constructor body uses it.
        /// </summary>
        private CalibrationData m_Data = new CalibrationData();
        /// <summary>
        /// Stays null until CreateStatusBar runs, and that method's null check means GetInstance,
        /// Show and the first SetLocation run only once per form.
        /// </summary>
        private HardStatusBarForm m_HardStatusBarForm;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalibrationPageManageForm));
            this.SuspendLayout();
            // 
            // CalibrationPageManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MenuItemEndString = "0点調整を終了";
            this.MenuItemEndVisible = true;
            this.Name = "CalibrationPageManageForm";
            this.ResumeLayout(false);
        }
        
        public CalibrationPageManageForm()
        {
            //フォームの初期化。
            this.InitializeComponent();
            MyXMLDocumentRead_Calibration readManage;
            // InitializeComponent runs before this, so the XML label replaces the designer's
            // end-menu text rather than being overwritten by it.
            readManage = new MyXMLDocumentRead_Calibration("CommonResources");
            readManage.ReadData("Menu", new BaseMyXMLDocumentRead.XMLReadCallBackFunc(this.ReadMenu));

            //ACHは常に保存しない
            m_Data.SaveACH = false;
            // The first page is shown before the offsets are read, so it starts with
            // OffsetDataUser not yet filled from the instrument.
            m_Data.MoveToThe_ACV_RPage(this, true);

            GetOffsetDataFromTS();

        }

        //読み込み処理Menu
        private void ReadMenu(System.Xml.XmlNode reader)
        {
            // Every other node the reader passes in is ignored.
            if (reader.Name.Equals("MenuItemEndString"))
            {
                base.MenuItemEndString = reader.InnerText;
            }
        }

        private void CreateStatusBar()
        {
            if (this.m_HardStatusBarForm == null)
            {
                this.m_HardStatusBarForm = HardStatusBarForm.GetInstance();
                this.m_HardStatusBarForm.Show();
                this.m_HardStatusBarForm.SetLocation(this);
            }
        }

        /// <summary>
        /// OffsetをTSから読み込み。
        /// </summary>
        private void GetOffsetDataFromTS()
        {
            // One 4-byte buffer is reused for every read; each value is converted before the next
            // GetParameter overwrites the buffer.
            byte[] data = new byte[4];
            // GetParameter fills the buffer, and BitConverter.ToInt32 reads its four bytes in
            // platform byte order, the same order the result screen uses when it writes these
            // offsets with GetBytes.
            TSNative::TSControl.NCnfAPI.GetParameter(TSNative::TSControl.ParameterNo.VAOffset, data);
            m_Data.OffsetDataUser.VAOffset = BitConverter.ToInt32(data, 0);

            TSNative::TSControl.NCnfAPI.GetParameter(TSNative::TSControl.ParameterNo.HAOffset, data);
            m_Data.OffsetDataUser.HAOffset = BitConverter.ToInt32(data, 0);

            TSNative::TSControl.NCnfAPI.GetParameter(TSNative::TSControl.ParameterNo.TiltXOffset, data);
            m_Data.OffsetDataUser.TiltXOffset = BitConverter.ToInt32(data, 0);

            TSNative::TSControl.NCnfAPI.GetParameter(TSNative::TSControl.ParameterNo.TiltYOffset, data);
            m_Data.OffsetDataUser.TiltYOffset = BitConverter.ToInt32(data, 0);

            TSNative::TSControl.NCnfAPI.GetParameter(TSNative::TSControl.ParameterNo.TangentialOffset, data);
            m_Data.OffsetDataUser.TangentialOffset = BitConverter.ToInt32(data, 0);
         }


        private void form_Move(object sender, EventArgs e)
        {
            try
            {
                // This assumes CreateStatusBar has already run; otherwise m_HardStatusBarForm is
                // null and the resulting exception is only shown as a message.
                this.m_HardStatusBarForm.SetLocation(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
