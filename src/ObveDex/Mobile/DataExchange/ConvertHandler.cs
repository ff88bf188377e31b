/*
 * Runs a database conversion through DBEngine while reporting progress and honouring a cancel
 * request. Convert stores the two callbacks, takes the total item count from
 * DBEngine.ConvertDataCount, registers ConvertCountCallback as DBEngine.CountCallback and then
 * starts Convert205to400. Each callback adds its count to a running total and reports a
 * percentage. SetCancelFlag only sets a flag, and the next progress callback turns it into an
 * ERR_USERABORT exception.
 */
using System;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    public class ConvertHandler
    {
        private bool m_Cancel = false;
        private int m_ConvertTotal;
        private int m_ConvertCount;
        private ProgressReportDelegate m_progressCallback;
        private ProgressTimerEnableDelegate m_timerEnableCallback;
        private string m_OldPath = string.Empty;
        private string m_NewPath = string.Empty;

        public ConvertHandler(string oldPath, string newPath)
        {
            m_OldPath = oldPath;
            m_NewPath = newPath;
        }

        public void Convert(DBConnection connection, ProgressReportDelegate progressReportCallback, ProgressTimerEnableDelegate timerEnableCallback)
        {
            m_progressCallback = progressReportCallback;
            m_timerEnableCallback = timerEnableCallback;

            m_ConvertTotal = DBEngine.ConvertDataCount(connection);
            m_ConvertCount = 0;
            // Registered before the conversion starts so counts reported during Convert205to400
            // reach this instance's running total.
            DBEngine.CountCallback = new ConvertCountDelegate(ConvertCountCallback);
            DBEngine.Convert205to400(connection, m_OldPath, m_NewPath);
        }

        public void SetCancelFlag()
        {
            m_Cancel = true;
        }

        public void CheckCancel()
        {
            if (m_Cancel)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
            }
        }


        private bool ConvertCountCallback(int count)
        {
            bool ret = false;

            CheckCancel();

            m_ConvertCount += count;
            // A zero total counts as complete (rate 1.0); e.g. total 200 after counts of 50 gives
            // 0.25, so 25 and 26 are reported.
            double rate = (m_ConvertTotal != 0) ? m_ConvertCount / (double)m_ConvertTotal : 1.0;
            int percent = (int)(rate * 100);
            m_progressCallback(percent, percent + 1);

            ret = m_Cancel;
            return ret;
        }
    }
}
