/*
 * Exports the MDC data and refuses import: Import throws at once. Export runs the APARawState
 * chain until a state returns null, collecting every line it produces, then writes the lines to a
 * file or serial stream while updating progress. Over serial, each line must be acknowledged
 * before the next is sent, with at most MAX_RETRY_COUNT attempts per line, and WriteEndCode
 * follows the last line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// ＭＤＣデータのスペックを表すクラス
    /// </summary>
    internal class APARawContext : Context
    {
        #region message def

        /// <summary>
        /// This is the wait limit passed to DataRecivedWaitForACKorNCK for each line sent.
        /// </summary>
        private const int RESPONSE_TIMEOUT = 1000;

        #endregion


        #region publicメソッド

        /// <summary>
        /// インポート実行
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <param name="stream">データストリーム</param>
        public override void Import(DataExchangeParam param, DataStream stream, out List<Context.ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            // ※ＭＤＣネイティブフォーマットは、現在インポートできません。
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// エクスポート実行
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <param name="stream">データストリーム</param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new APARawState();
            List<string> stringList = new List<string>();
            List<string> outList;
            StateMessage = Properties.Resources.Msg_ExportCreateData;
            ProgressReport(0, 10);
            // Each ExportExecute returns the next state, and null ends the chain. APARawState
            // returns null after its single pass, so this loop runs once, followed by one
            // CheckCancel.
            while (state != null)
            {
                state = state.ExportExecute(this, param, out outList);
                stringList.AddRange(outList);
                CheckCancel();
            }
            // Building the lines covers progress 0 to 10, and writing them spreads 10 to 99 evenly
            // over the lines.
            ProgressReport(10, 99);
            double nowReportPos = 10;
            double progressPerLine = 0;
            if (stringList.Count != 0)
            {
                // Each line advances progress by (99 - 10) / count; 178 lines give 0.5 per line.
                // With no lines the value set below is never used, because both write loops are
                // empty.
                progressPerLine = (99 - nowReportPos) / stringList.Count;
            }
            else
            {
                progressPerLine = 99;
            }

            switch (stream.Type)
            {
                case StreamType.File:
                    foreach (string line in stringList)
                    {
                        {
                            // The message shows how many lines were written before this one,
                            // because WriteLine is incremented only after the write.
                            StateMessage = string.Format(Properties.Resources.Msg_Export, WriteLine);
                            Stream_WriteLine(stream, line);
                            WriteLine++;
                            ProgressReport(nowReportPos, nowReportPos+progressPerLine);
                            nowReportPos += progressPerLine;
                        }
                    }
                    break;
                case StreamType.Serial:
                    foreach (string line in stringList)
                    {
                        // Only the acknowledged branch sets it to true before leaving the retry loop.
                        bool acknowledged = false;
                        int retryCount = 0;
                        // Each attempt resends the whole line.
                        do
                        {
                            try
                            {
                                StateMessage = string.Format(Properties.Resources.Msg_Export, WriteLine);
                                Stream_WriteLine(stream, line);
                                // An acknowledgement enables the timer and leaves the retry loop.
                                // A negative answer or a TimeoutException disables the timer and
                                // counts as a failed attempt. Other exceptions leave Export at
                                // once.
                                if (DataRecivedWaitForACKorNCK(stream, RESPONSE_TIMEOUT))
                                {
                                    TimerEnable(true);
                                    acknowledged = true;
                                    break;
                                }
                                else
                                {
                                    TimerEnable(false);
                                }
                            }
                            catch (TimeoutException)
                            {
                                TimerEnable(false);
                            }

                            ++retryCount;

                        } while (retryCount < MAX_RETRY_COUNT);

                        if (acknowledged == false)
                        {
                            // エクスポートエラー（規定回数行っても応答なし）
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTTIMEOUT);
                        }

                        // The line counter and progress move only after a line has been
                        // acknowledged.
                        WriteLine++;
                        ProgressReport(nowReportPos, nowReportPos + progressPerLine);
                        nowReportPos += progressPerLine;
                    }
                    // The end code is sent only on serial streams, after the last acknowledged
                    // line.
                    WriteEndCode(stream);
                break;
            // For any other stream type the lines are built but nothing is written.
            default:
                    break;
            }
        }
        #endregion
    }




}
