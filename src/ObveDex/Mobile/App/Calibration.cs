/*
 * Asks the user whether to start calibration and, only on Yes, opens the calibration page-manager
 * form as a modal dialog and returns its result; any other answer returns Cancel. The question
 * text is first reloaded from the Message entries of the CommonResources XML.
 * LoadCalibrationModule opens the same form without asking.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region Enum
    enum CalibrationType
    { 
        Tilt,
        InstHeight
    }
    #endregion

    public class Calibration
    {
        public static DialogResult ShowDialog()
        {
            MyXMLDocumentRead_Calibration xr = new MyXMLDocumentRead_Calibration("CommonResources", false);
            xr.ReadData("Message", ReadMessage);

            if ( DialogResult.Yes == MesBox.Show(Resource.GetString(Resource.MessageIndex.QueMes_StartCalibration), MessageBoxIcon.Question))
            {
                // The wait cursor covers construction of the form and is reset before the modal
                // dialog shows; the using block disposes the form once the dialog closes.
                Cursor.Current = Cursors.WaitCursor;
                using ( CalibrationPageManageForm form = new CalibrationPageManageForm() )
                {
                    Cursor.Current = Cursors.Default;
                    return form.ShowDialog();
                }
            }
            else
            {
                return DialogResult.Cancel;
            }
        }

        private static void ReadMessage(System.Xml.XmlNode reader)
        {
            if (reader.Name.Equals("QueMes_StartCalibration"))
            { Resource.SetString(Resource.MessageIndex.QueMes_StartCalibration, reader); }
        }
        
        public static DialogResult LoadCalibrationModule()
        {
            using (CalibrationPageManageForm form2 = new CalibrationPageManageForm())
            { return form2.ShowDialog(); }
        }
    }
}
