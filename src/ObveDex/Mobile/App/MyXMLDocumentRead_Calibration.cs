/*
 * Reader for Calibration.XML under the name Calibration. The one-argument constructor fixes the
 * mode flag to true.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class MyXMLDocumentRead_Calibration : BaseMyXMLDocumentRead
    {
        public MyXMLDocumentRead_Calibration(string key)
            : base(key, "Calibration.XML", "Calibration", true)
        {
        }
        public MyXMLDocumentRead_Calibration(string key, bool mode)
            : base(key, "Calibration.XML", "Calibration", mode)
        {
        }
    }
}
