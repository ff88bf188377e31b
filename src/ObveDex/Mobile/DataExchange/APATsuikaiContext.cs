/*
 * Exports APA records by first walking a chain of states from APATsuikaiState and collecting all
 * their lines. The lines are then written to a file or serial stream while progress moves from 30
 * to 99. On a serial stream each line is resent until DataRecivedWaitForACKorNCK returns true, and
 * an end code follows the last line. Import always throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
    class APATsuikaiContext : Context
    {
        /// <summary>
        /// インポート
        /// [危険] インポートは使われていません
        /// </summary>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="stream">APA書式からダウンロードしてきた測量野帳記録装置のバイナリの生データが格納されているStream</param>
        /// <param name="ErrorInfoList">警告情報</param>
        public override void Import(DataExchangeParam param, DataStream stream, out List<Context.ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            throw new NotSupportedException();
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="stream">APA書式(データ設定バイナリ)からペーストする測量野帳記録装置のバイナリの生データが格納されているStream</param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new APATsuikaiState(); // APA記録形式.走向観測
            List<string> stringList = new List<string>();
            List<string> stateStringList;

            StateMessage = Properties.Resources.Msg_ExportCreateData;
            ProgressReport(0, 30);

            // Each state returns its successor, and a null return ends the chain. CheckCancel runs
            // after every step, so a cancellation stops the build between states.
            while (state != null)
            {
                state = state.ExportExecute(this, param, out stateStringList);
                stringList.AddRange(stateStringList);
                CheckCancel();
            }

            ProgressReport(30, 99);

            double Percentage = 30;
            // Each written line advances progress by an equal share of the 69 remaining points.
            // For 23 lines that is 69 / 23 = 3 per line. With no lines the write loops never run,
            // so the 99 fallback is never used as a step.
            double interval = (stringList.Count != 0) ? (99 - Percentage) / stringList.Count : 99;

            switch (stream.Type)
            {
                case StreamType.File:
                    foreach (string str in stringList)
                    {
                        Stream_WriteLine(stream, str);
                        WriteLine++;
                        StateMessage = string.Format(Properties.Resources.Msg_Export, WriteLine);
                        ProgressReport(Percentage, Percentage + interval);
                        Percentage += interval;
                    }
                    break;
                case StreamType.Serial:
                    foreach (string str in stringList)
                    {
                        int RetryCount = 0;

                        // A false return without a timeout also counts as a failed attempt, and
                        // the line is written again. RetryCount equals MAX_RETRY_COUNT after the
                        // loop only when every attempt failed, which the check below relies on.
                        while (RetryCount < MAX_RETRY_COUNT)
                        {
                            try
                            {
                                Stream_WriteLine(stream, str);
                                if (DataRecivedWaitForACKorNCK(stream, 1000))
                                {
                                    TimerEnable(true);
                                    break;
                                }
                            }
                            catch (System.TimeoutException)
                            {
                                TimerEnable(false);
                            }
                            RetryCount++;
                        }
                        if (RetryCount == MAX_RETRY_COUNT)
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTTIMEOUT);
                        }
                        WriteLine++;
                        StateMessage = string.Format(Properties.Resources.Msg_Export, WriteLine);
                        ProgressReport(Percentage, Percentage + interval);
                        Percentage += interval;
                    }
                    // The end code is sent only on a serial stream, after every line has been
                    // answered. File output gets none, and any other stream type writes nothing.
                    WriteEndCode(stream);
                    break;
                default:
                    break;
            }
        }
    }
}
