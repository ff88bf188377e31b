/*
 * Parses the start of an APA-format text stream and writes its header record on export. On import,
 * each incoming line is tested against the shared block pattern. A line that is not a block keeps
 * the parser in this state. An 'A' header line of version 01 or 02 must pass a one-character
 * checksum before the parser moves to APACoordState. A 'G' line is handed straight to a new
 * APACoordState. On export, DataExchangeParam.DspCode picks which header line is emitted, and
 * APACoordState is always returned as the next state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// @addtogroup DataExchange
/// @{
namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// APA書式の簡略書式システムコードレコードの解析開始状態
    /// </summary>
    public class APACoordStartState : State
    {
        /// <summary>
        /// 実行後にセットするステートタイプの初期化
        /// </summary>
        public APACoordStartState()
        {
            // Type is set once here, so every instance reports APA_START no matter which caller
            // created it.
            Type = StateType.APA_START;
        }

        /// <summary>
        /// インポート処理
        /// </summary>
        /// <param name="context">自身の情報</param>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="strLine">APA書式の文字列</param>
        /// <returns>(実行中)自身 (実行後)状態遷移先のAPA書式(簡略)の座標系レコードの解析中状態</returns>
        public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
        {
            // RESTR_APA_BLOCK must expose a named group "block", which is read below. A
            // non-matching line returns this, so the caller keeps feeding lines to the start state
            // until a block line appears.
            System.Text.RegularExpressions.Regex reblock = new System.Text.RegularExpressions.Regex(RESTR_APA_BLOCK);
            System.Text.RegularExpressions.Match matchBlock = reblock.Match(strLine);
            if (matchBlock.Success != true)
            {
                return this;
            }

            if (matchBlock.Groups["block"].Value == "A")
            {
                // The first alternative takes the full version 02 layout: block, version, name,
                // software version and an optional checksum. The second takes the short layout
                // with only block, version and an optional checksum. The first alternative is
                // tried first, so a line carrying name and software version fills those groups.
                // Otherwise they read as empty strings.
                System.Text.RegularExpressions.Regex reS1 = new System.Text.RegularExpressions.Regex
                    (
                    "^(?:\\s*(?<block>A)\\s*,\\s*(?<ver>[0-9][1-9])\\s*,\\s*(?<name>[^,]*)\\s*,\\s*(?<soft_ver>[0-9.]*)\\s*,(\\s*(?<cks>.[^,]{0,1})\\s*,)?)"
                    + "|"
                    + "^(?:\\s*(?<block>A)\\s*,\\s*(?<ver>[0-9][1-9])\\s*,(\\s*(?<cks>.[^,]{0,1}),)?)"
                    );
                matchBlock = reS1.Match(strLine);
                if (matchBlock.Success == true)
                {
                    if (matchBlock.Groups["ver"].Value == "01")
                    {
                        string ver = matchBlock.Groups["ver"].Value;
                        string cks = matchBlock.Groups["cks"].Value;
                        ver = ver.Trim();
                        cks = cks.Trim();

                        // Version 01 carries no name fields, so the checksum covers only "A,01,".
                        // Example: the bytes 65+44+48+49+44 sum to 250, 250 % 64 = 58, and 58 + 32
                        // = 90. That is 'Z', the checksum written by the DspCode 0 export.
                        if (CheckBcc(("A," + ver + ","), cks) != true)
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.APA_ERR_CKSILLEGAL);
                        }
                        else
                        {
                            return (new APACoordState());
                        }
                    }

                    else if (matchBlock.Groups["ver"].Value == "02")
                    {
                        string ver = matchBlock.Groups["ver"].Value;
                        string soft_ver = matchBlock.Groups["soft_ver"].Value;
                        string name = matchBlock.Groups["name"].Value;
                        string cks = matchBlock.Groups["cks"].Value;
                        name.Trim();
                        cks.Trim();

                        // The checked text rebuilds the header from the captured fields with a
                        // trailing comma, so the checksum spans everything before the CKS field.
                        string bccString = "A," + ver + "," + name + "," + soft_ver + ",";

                        CheckBcc(bccString, cks);

                        if (CheckBcc(bccString, cks) != true)
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.APA_ERR_CKSILLEGAL);
                        }
                        else
                        {
                            return (new APACoordState());
                        }
                    }
                }
            }
            else if (matchBlock.Groups["block"].Value == "G")
            {
                // A 'G' line means coordinate records begin without an 'A' header. The same line
                // is passed to a fresh APACoordState, and the state it returns becomes the next
                // state.
                return (new APACoordState().ImportExecute(context, param, strLine));
            }

            // Reached for any block letter other than A or G, for an 'A' line that fits neither
            // layout, and for a version other than 01 or 02. For example, 03 passes the version
            // pattern but ends here.
            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
        }

        /// <summary>
        /// チェックサム(CKS)の検証
        /// 先頭がACK/NAKの場合は検証しない
        /// </summary>
        /// <param name="block">チェックサム計算対象の文字列</param>
        /// <param name="cks">受信したCKS文字</param>
        /// <returns>一致すればtrue</returns>
        static bool CheckBcc(String block, String cks)
        {
            // Every caller in this class passes text beginning with "A,", so block[0] always
            // exists.
            if (((byte)block[0] == 0x06) || ((byte)block[0] == 0x15))
            {
                return true;
            }

            // A missing CKS field fails the check, so such a header is rejected.
            if (cks == "")
            {
                return false;
            }

            byte check = 0;     //バイト変換チェック文字
            // Only the first character of cks is compared, although the capture may hold two.
            byte cks_byte = (byte)cks[0];  //バイト変換CKS文字

            for (int idx = 0; idx < block.Length; idx++)
            {
                check += (byte)block[idx];
            }
            // The byte sum wraps at 256, and 256 is a multiple of 64, so the remainder equals the
            // full sum mod 64. Adding 32 keeps the result in the printable range 32 to 95.
            check = (byte)(check % 64 + 32);

            if (cks_byte == check)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// エクスポート処理
        /// </summary>
        /// <param name="context">自身の情報</param>
        /// <param name="param">データ交換機能実行時パラメータ</param>
        /// <param name="stringList">APA書式から作成された情報</param>
        /// <returns>状態遷移先のAPA書式の座標系レコード状態</returns>
        public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();

            // DspCode 0 writes the fixed version 01 header, whose 'Z' satisfies CheckBcc. DspCode
            // 1 writes a version 02 header. Any other value adds no line, yet APACoordState still
            // follows.
            switch (param.DspCode)
            {
                case 0:
                    const string convertAPACoord1 = "A,01,Z,\r\n";
                    stringList.Add(convertAPACoord1);
                    break;
                case 1:
                    const string convertAPACoord2 = "A,{0:s},{1:s},{2:s},";
                    string softName = param.SoftName;
                    string softVersion = param.SoftVersion;
                    // Strings ignore the "s" format specifier, so the fields are inserted as
                    // given, and a null field formats as empty. State.CalcCkS receives the text
                    // including the trailing comma, the same span that CheckBcc covers on import.
                    string convertApaCoord2 = string.Format(convertAPACoord2, "02", softName, softVersion);
                    string convertApaCoordCks2 = convertApaCoord2 + State.CalcCkS(convertApaCoord2) + ",\r\n";
                    stringList.Add(convertApaCoordCks2);
                    break;
            }
            return (new APACoordState());
        }
    }
}
