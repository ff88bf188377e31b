/*
 * Exports data by stepping through a chain of State objects, starting with SIMACrossRawState, and
 * collecting the lines each step returns until a step returns null. It then writes those lines to
 * the stream and, for serial streams, sends an end code. Progress runs over 0–30 while lines are
 * gathered and 30–99 while they are written. Import is rejected with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ObveDex.Mobile.DataExchange
{
    class SIMACrossRawContext : Context
    {
        /// <summary>
        /// インポート（出力専用）
        /// </summary>
        public override void Import(DataExchangeParam param, DataStream stream, out List<Context.ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();
            throw new NotSupportedException();
        }

        /// <summary>
        /// 出力処理
        /// </summary>
        /// <param name="param"></param>
        /// <param name="stream"></param>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            State state = new SIMACrossRawState();
            List<String> outputString = new List<String>();


            ProgressReport(0, 30);

            while (state != null)
            {
                // Each step returns the next state and the lines it added, and null ends the loop.
                // CheckCancel runs after every step, so a cancel stops the chain between steps.
                state = state.ExportExecute(this, param, out var newoutputString);
                outputString.AddRange(newoutputString);
                CheckCancel();
            }

            ProgressReport(30, 99);
            double startProgressPos = 30;
            double length = 0;
            if (outputString.Count != 0)
            {
                // Spreads the 69 remaining progress points evenly over the lines. With 23 lines,
                // each write advances progress by 3.
                length = (99 - startProgressPos) / outputString.Count;
            }
            else
            {
                length = (99);
            }

            foreach (var s in outputString)
            {
                Stream_WriteLine(stream, s);
                ProgressReport(startProgressPos, startProgressPos + length);
                startProgressPos += length;
            }

            // The end code is written only for serial streams, after every line has been sent.
            if (stream.Type == StreamType.Serial)
            {
                this.WriteEndCode(stream);
            }
        }
    }
}
