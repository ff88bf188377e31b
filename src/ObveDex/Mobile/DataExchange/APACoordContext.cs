/*
 * Imports and exports coordinates as text lines by passing each line to a chain of State objects
 * starting from APACoordStartState. Each call returns the next state, and null ends the chain.
 * Import reads from a file, remote file or serial stream, answers each serial line with ACK or
 * NCK, and records range and length errors per line instead of stopping. Export first builds every
 * line from the states and then writes them; on a serial link it waits for an acknowledgement per
 * line, with retries, and finishes with an end code. ReadLine, WriteLine and FileSize are counters
 * kept on the context.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// APA書式(簡略)の座標入出力コンテクスト
    /// A(開始) → G(座標) → Z(終了) の各ブロックを状態で処理する。
    /// </summary>
    class APACoordContext : Context
    {
        /// <summary>シリアル受信のタイムアウト時間（ミリ秒）</summary>
        private const int TIMEOUT = 3000;

        /// <summary>応答待ち時間（ミリ秒）</summary>
        private const int RESPONSE_TIMEOUT = 1000;

        public APACoordContext()
        {
            Initialize();
        }

        /// <summary>
        /// インポート実行
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <param name="stream">データストリーム</param>
        /// <param name="ErrorInfoList">エラー情報</param>
        public override void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            State state = new APACoordStartState();
            string strLine = string.Empty;
            string strBeforeLine = string.Empty;

            // ファイルサイズ
            FileSize = stream.GetFileSize();
            try
            {
                // The first line is read without the serial timeout; later serial reads use
                // TIMEOUT.
                strLine = Stream_ReadLine(stream);
                while (strLine != string.Empty)
                {
                    try
                    {
                        // If ImportExecute throws, state keeps its old value, so a line resent
                        // after an NCK is handled by the same state again.
                        state = state.ImportExecute(this, param, strLine);
                        if (stream.Type == StreamType.Serial)
                        {
                            // 受信した行を受け付けた
                            Stream_WriteLine(stream, GetACKCode());
                        }
                        if (stream.EndCode == true)
                        {
                            // This exception is caught by the outer handler, which ends the import
                            // without an error.
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE);
                        }
                    }
                    catch (DataExchangeException e)
                    {
                        // NCK is sent only on a serial stream; a checksum error from a file fails
                        // all three tests and is rethrown.
                        if (e.Id == DataExchangeException.DeExceptionID.APA_ERR_CKSILLEGAL && stream.Type == StreamType.Serial)
                        {
                            // チェックサム不一致：再送を要求する
                            Stream_WriteLine(stream, GetNCKCode());
                        }
                        else if (e.Id == DataExchangeException.DeExceptionID.ERR_OVERRANGE ||
                            e.Id == DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER ||
                            e.Id == DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER)
                        {
                            // The error is recorded with the point name from the current state and
                            // ReadLine before it is incremented, and reading continues with the
                            // next line.
                            ErrorInfoList = AddToErrorInfo(ErrorInfoList, e.Id, state.GetPointName(strLine, param), ReadLine);
                        }
                        else
                        {
                            throw e;
                        }
                    }

                    // The count rises for every line, including lines answered with NCK or
                    // recorded as errors.
                    ReadLine++;
                    switch (stream.Type)
                    {
                        case StreamType.File:
                        case StreamType.RemoteFile:
                            // For a remote file the size is read again on each line before
                            // progress is computed.
                            if (stream.Type == StreamType.RemoteFile)
                            {
                                FileSize = stream.GetFileSize();
                            }
                            if (0 < FileSize)
                            {
                                ProgressReport(CalcPercentReadSize(strBeforeLine), CalcNextReadSize(strLine));
                            }
                            break;
                        case StreamType.Serial:
                            // A serial stream has no total size, so progress cycles modulo 100: at
                            // ReadLine 250 it reports 50 to 51.
                            ProgressReport(ReadLine % 100, (ReadLine + 1) % 100);
                            break;
                    }
                    strBeforeLine = strLine;
                    strLine = string.Empty;

                    // Ｚブロックで終了
                    if (state != null)
                    {
                        strLine = (stream.Type == StreamType.Serial) ? Stream_ReadLine(stream, TIMEOUT) : Stream_ReadLine(stream);
                    }
                }
            }
            catch (DataExchangeException e)
            {
                if (e.Id != DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE)
                {
                    throw e;
                }
            }
            catch (TimeoutException e)
            {
                // On a serial stream a timeout ends the import and keeps what was already read;
                // for files it is rethrown.
                if (stream.Type != StreamType.Serial)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// エクスポート実行
        /// </summary>
        /// <param name="param">データエクスチェンジパラメータ</param>
        /// <param name="stream">データストリーム</param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new APACoordStartState();
            List<string> stringList = new List<string>();
            List<string> outList;
            StateMessage = Properties.Resources.Msg_ExportCreateData;
            ProgressReport(0, 10);
            // All lines are built before any is written, with a cancel check after each state;
            // progress covers 0 to 10 during this step.
            while (state != null)
            {
                state = state.ExportExecute(this, param, out outList);
                stringList.AddRange(outList);
                CheckCancel();
            }
            ProgressReport(10, 99);
            double nowReportPos = 10;
            // The range 10 to 99 is spread evenly over the lines: 178 lines gives 0.5 per line;
            // with no lines the value 99 is never used because the loop does not run.
            double progressPerLine = (stringList.Count != 0) ? (99 - nowReportPos) / stringList.Count : 99;

            foreach (string line in stringList)
            {
                StateMessage = string.Format(Properties.Resources.Msg_Export, WriteLine);
                if (stream.Type == StreamType.Serial)
                {
                    // 応答(ACK)を受けるまで同じ行を再送する
                    bool acknowledged = false;
                    // Every attempt counts, including one that timed out; after MAX_RETRY_COUNT
                    // attempts without an acknowledgement the export fails.
                    for (int retryCount = 0; retryCount < MAX_RETRY_COUNT && !acknowledged; retryCount++)
                    {
                        try
                        {
                            Stream_WriteLine(stream, line);
                            acknowledged = DataRecivedWaitForACKorNCK(stream, RESPONSE_TIMEOUT);
                            TimerEnable(acknowledged);
                        }
                        catch (TimeoutException)
                        {
                            // A timeout counts as a failed attempt, and the loop tries the same
                            // line again.
                            TimerEnable(false);
                        }
                    }
                    if (!acknowledged)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTTIMEOUT);
                    }
                }
                else
                {
                    Stream_WriteLine(stream, line);
                }
                WriteLine++;
                ProgressReport(nowReportPos, nowReportPos + progressPerLine);
                nowReportPos += progressPerLine;
            }
            if (stream.Type == StreamType.Serial)
            {
                // The end code is sent only once, after every line has been acknowledged.
                WriteEndCode(stream);
            }
        }
    }
}
