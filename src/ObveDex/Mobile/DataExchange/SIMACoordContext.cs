/*
 * Imports and exports coordinate data as comma-separated records by passing each line through a
 * chain of state objects, where each step returns the state for the next. Import reads lines until
 * a read returns an empty string or the state chain ends. It checks each line's leading record
 * code against a fixed list, hands the line to the current state, and records overflow errors per
 * line instead of stopping. Export lets the states build all output lines first and then writes
 * them one by one. Serial streams get a read timeout on import and an end code after export.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange.Properties;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 座標入出力コンテクスト
    /// </summary>
    class SIMACoordContext : Context
    {
        /// <summary>タイムアウト時間（ミリ秒）</summary>
        private const int TIMEOUT = 3000;

        /// <summary>
        /// 内部状態
        /// </summary>
        private State m_state;

        /// <summary>
        /// 状態の設定
        /// </summary>
        public SIMACoordContext()
        {
            // Import continues from this state; Export builds its own start state and never reads
            // this field.
            m_state = new SIMACoordStartState();
            Initialize();
        }

        /// <summary>
        /// ファイルから入力する
        /// </summary>
        /// <param name="param">設定値</param>
        /// <param name="stream">読み取りストリーム</param>
		/// <param name="ErrorInfoList">エラー情報</param>
        public override void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> ErrorInfoList)
        {
			// Created fresh on each call, so errors from an earlier import are never carried over.
			ErrorInfoList = new List<ErrorInfo>();

            string strLine = string.Empty;
            // Holds the previous line, which is passed with the current one to the read-size
            // progress calculations.
            string strBeforeLine = string.Empty;

            // ファイルサイズ
            FileSize = stream.GetFileSize();

            try
            {
                // 1行を取得
                strLine = Stream_ReadLine(stream);

                // ファイルサイズが取得できない場合は、処理の終わりを 1 とする
                if (stream.Type == StreamType.RemoteFile)
                {
                    ProgressReport(0.0, 1.0);
                }

                // Also stops once the state chain has returned null, because the line is then
                // cleared and no new read is made.
                while (strLine != string.Empty)
                {
                    // 要素番号別に処理
                    Regex r = new
                    Regex(@"^\s*((A0[01])|(A99)|" +
                        @"(B0[1-4])|" +
                        @"(C0[0-4])|(C99)|(D00)|(D99)|" +
                        @"(E0[1-3])|(E99)|(F0[03])|(F99)|" +
                        @"(H0[01])|(H99)|" +
                        @"(I0[0-2])|(I99)|" +
                        @"(J0[0-8])|(J99)|" +
                        @"(L0[0-9])|(L1[0-6])|(L19)|(L99)|" +
                        @"(G00)|(G99)|(Z0[01]))\s*,");

                    if (r.Match(strLine).Success)
                    {
                        try
                        {
                            // If this call throws, the assignment is skipped and the state that
                            // failed stays current; that state is then asked for the point name
                            // below.
                            m_state = m_state.ImportExecute(this, param, strLine);
                            if (stream.EndCode == true)
                            {
                                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE);
                            }
                        }
                        catch(DataExchangeException e)
                        {
                            // Only value-range, point-name-length and code-length overflows are
                            // recorded, together with the point name from the failing line and the
                            // current ReadLine count. The loop then goes on to the next line.
                            if (e.Id == DataExchangeException.DeExceptionID.ERR_OVERRANGE ||
                                e.Id == DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER ||
                                e.Id == DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER)
                            {
                                ErrorInfoList = AddToErrorInfo(ErrorInfoList, e.Id, m_state.GetPointName(strLine, param), ReadLine);
                            }
                        }
                    }
                    else
                    {
                        // An unrecognised line aborts the whole import, because the outer handler
                        // rethrows every exchange error except the serial end code.
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }
                    
                    ReadLine++;
                    switch (stream.Type)
                    {
                        case StreamType.File:
                            if (0 < FileSize)
                            {
                                ProgressReport(CalcPercentReadSize(strBeforeLine), CalcNextReadSize(strLine));
                            }
                            break;
                        case StreamType.RemoteFile:
                            // The remote size is fetched again on every line, and progress is
                            // reported only once it is above zero.
                            FileSize = stream.GetFileSize();
                            if (0 < FileSize)
                            {
                                ProgressReport(CalcPercentReadSize(strBeforeLine), CalcNextReadSize(strLine));
                            }
                            break;
                        case StreamType.Serial:
                            ProgressReport(ReadLine % 100, (ReadLine + 1) % 100);
                            break;
                    }
                    strBeforeLine = strLine;
                    // Cleared so that, when the state chain has ended with null, no read is made
                    // and the loop condition ends the loop.
                    strLine = string.Empty;

                    if (m_state != null)
                    {
                        if (stream.Type == StreamType.Serial)
                        {
                            // Serial reads wait at most TIMEOUT (3000 ms); a TimeoutException
                            // raised here is handled below as the end of input.
                            strLine = Stream_ReadLine(stream, TIMEOUT);
                        }
                        else
                        {
                            strLine = Stream_ReadLine(stream);
                        }
                    }
                }
            }
            catch (DataExchangeException e)
            {
                // The serial end code counts as a normal finish, and every other exchange error
                // goes to the caller.
                if (e.Id != DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE)
                {
                    throw e;
                }
            }
            catch (TimeoutException e)
            {
                // On a serial stream a timeout ends the import quietly and keeps what was already
                // read; on other streams it propagates.
                if (stream.Type != StreamType.Serial)
                {
                    throw e;
                }
             
            }
        }
        
        /// <summary>
        /// メモリから出力する
        /// </summary>
        /// <param name="param">設定値</param>
        /// <param name="stream">書込みストリーム</param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            // 状態の初期化
            State state = new SIMACoordStartState();

            // 規格ファイル文字列リスト
            List<string> strAllData = new List<string>();

            // ファイルの生成処理
            this.StateMessage = Resources.Msg_ExportCreateData;
            // Building the data is shown as the 0 to 10 range, and writing it takes 10 to 99.
            this.ProgressReport(0, 10);
            // Each ExportExecute call hands back its lines and the next state, and a null state
            // ends the building phase.
            while (state != null)
            {
                List<string> strList;
                state = state.ExportExecute(this, param, out strList);
                strAllData.AddRange(strList);

                CheckCancel();
            }
            this.ProgressReport(10, 99);

            // ファイルの出力処理
            // 文字列を行ごとにファイルに書き出す。
            double value = 10;
            // Writing shares the 89 points between 10 and 99 equally; for example, 178 lines
            // advance 0.5 each. With no lines, the loop below does not run.
            double eachValue = strAllData.Count != 0 ? (99.0d - value) / strAllData.Count : 99;
            foreach (string str in strAllData)
            {
                Stream_WriteLine(stream, str);
                WriteLine++;

                this.ProgressReport(value, value + eachValue);
                value += eachValue;
            }

            // シリアル通信の場合のみ
            if (StreamType.Serial == stream.Type)
            {
                // Sent only for serial streams, and only after every line has been written.
                WriteEndCode(stream);
            }
        }
    }
}
