/*
 * Turns a serial string of up to six characters, a product ID of up to 20 bits and a one-byte
 * version into a 20-digit decimal pass code, and turns such a code back into those three values.
 * GeneratePassCode packs each character into six bits and merges the ID and version into an 8-byte
 * buffer. Encord then reverses the byte order and scrambles the upper four bytes with bit swaps
 * and rotations, whose amounts come from a seed taken from the low 32 bits. ReverseFromPassCode
 * runs Decode, which undoes those steps in reverse order, and then unpacks the fields. Both
 * directions use the eight shuffle patterns stored by the constructor, so a code only decodes
 * correctly with the same patterns that produced it.
 */
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// パスコード暗号化クラス
    /// </summary>
    public class Encript
    {
        #region 定数
        /// <summary>
        /// Upper limit on serial length. The ASCII buffer gets one extra byte so a zero terminator
        /// always follows the characters.
        /// </summary>
        private const int LenSerial = 6;
        #endregion

        #region プライベートメンバ変数
        /// <summary>
        /// シャッフルパターン
        /// </summary>
        private string[] m_ShufflePattern;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="shufflePattern">コマンドコードシャッフル文字</param>
        public Encript(String[] shufflePattern)
        {
            // Maps a digit 0-7 to a single-bit mask, with index 0 as the most significant bit.
            // BitShaffle uses the same ordering.
            byte[] byteData = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };

            //コマンド文字を受切る
            if (shufflePattern.Length != 8)
            {
                throw new Exception("Arrey must be 8 items");
            }
            // Each pattern must be a permutation of the digits 0-7. Every digit clears its bit
            // from 0xFF, so temp reaches 0 only when all eight digits occur. A repeated digit
            // leaves some bit set and throws. A digit 8 or 9 throws IndexOutOfRangeException from
            // byteData, and a non-digit throws FormatException from int.Parse.
            for (int i = 0; i < 8; i++)
            {
                String pattern = shufflePattern[i];
                if (pattern.Length != 8)
                {
                    throw new Exception("Length of string must be 8 characters");
                }
                byte temp = 0xFF;
                for (int j = 0; j < 8; j++)
                {
                    Char ch = pattern[j];
                    int num = int.Parse(ch.ToString());
                    temp &= (byte)~byteData[num];
                }
                if (temp != 0)
                {
                    throw new Exception("String must use all 0 to 7 character");
                }
            }

            // The array is kept by reference. Encord and Decode choose one of its eight entries by
            // the low three bits of the seed.
            this.m_ShufflePattern = shufflePattern;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// パスコード生成（暗号化）
        /// </summary>
        /// <param name="serialString">シリアルナンバー</param>
        /// <param name="programID">プロダクトID</param>
        /// <param name="programVersion">バージョン</param>
        /// <returns></returns>
        public string GeneratePassCode(String serialString, int programID, int programVersion)
        {
            // Seven bytes hold six characters plus the zero that StringToAscii leaves unwritten.
            // CompressAscii and CountAsciiLength stop at that zero.
            byte[] asciiString = new byte[LenSerial + 1];
            // The ID must fit in 20 bits and the version in one byte. Out-of-range input returns
            // an empty string rather than throwing.
            if ((serialString.Length > LenSerial)
            || (programID < 0 || programID > 0x000FFFFF)
            || (programVersion < 0 || programVersion > 0x00FF))
            {
                return "";
            }

            String temp = String.Format("{0:6}", serialString);

            //パスコード対象のバイナリを作る
            StringToAscii(temp, asciiString);

            int length = 0;
            byte[] compressBuffer = new byte[10];
            compressBuffer.Initialize();
            CompressAscii(asciiString, compressBuffer, ref length);

            // Six characters give 36 bits, which rounds up to 5 bytes. Any other length throws
            // here, so in practice the serial must be exactly six characters. For example, five
            // characters give 30 bits, which rounds to 4 bytes and throws.
            if (length != 5)
            {
                throw new Exception();
            }

            //シリアルとプロダクトIDを合体する。下位にバージョンをいれるため、今は４ビット左シフト
            compressBuffer[4] = (byte)((compressBuffer[4] << 4) | (compressBuffer[4] >> 4));
            // Layout example for ID 0x12345: pVal is 0x123450 and tempb becomes {0x50, 0x34, 0x12,
            // 0x00}. Byte 4 holds the last serial nibble S in its high half; the swap moves S low,
            // ORing 0x50 gives 0x5S, and the second swap gives 0xS5. Bytes 5 and 6 then become
            // 0x34 and 0x12.
            UInt32 pVal = (UInt32)(programID << 4);
            byte[] tempb = new byte[4];
            IntToByte(pVal, tempb, 0);
            // tempb[3] is always 0 because the ID is at most 0xFFFFF, so byte 7 stays clear until
            // the version is written into it.
            for (int i = 0; i < 4; i++)
            {
                compressBuffer[4 + i] |= tempb[i];
            }
            //４ビット左シフトを戻す
            compressBuffer[4] = (byte)((compressBuffer[4] << 4) | (compressBuffer[4] >> 4));
            //プロダクトバージョンを入れる
            compressBuffer[7] = (byte)programVersion;

            ulong encodeBinary = 0;
            // All eight bytes are passed: serial bits in bytes 0-4, the ID in bytes 4-6 and the
            // version in byte 7.
            Encord(compressBuffer, 8, ref encodeBinary);

            // A ulong has at most 20 decimal digits, so D20 always yields exactly 20 digits,
            // zero-padded on the left.
            string passCode = String.Format("{0:D20}", encodeBinary);

            return passCode;
        }

        /// <summary>
        /// Inverts GeneratePassCode. It returns true whenever it completes. ulong.Parse throws on
        /// non-digits or on values above ulong.MaxValue, and a null passCode throws as well.
        /// </summary>
        public bool ReverseFromPassCode(string passCode, ref string serialString, ref int programID, ref int programVersion)
        {
            ulong encodeBinary = ulong.Parse(passCode);

            byte[] compressBuffer = new byte[8];
            int length = 0;
            compressBuffer.Initialize();

            //デコードする
            Decode(encodeBinary, compressBuffer, ref length);

            // Decode always reports 8, so this check only guards against changes to Decode.
            if (length != 8)
            {
                throw new Exception();
            }

            //プロダクトバージョンを取り出す
            programVersion = compressBuffer[7];

            uint pVal = 0;
            compressBuffer[4] = (byte)((compressBuffer[4] << 4) | (compressBuffer[4] >> 4));
            // After the nibble swap, bytes 4-6 read as ID<<4 with the serial nibble in the low
            // four bits and the version in the top byte. For example, bytes {0x5S, 0x34, 0x12, V}
            // give 0xV1234 5S, and masking with 0xFFFFF0 then shifting right by 4 yields 0x12345.
            ByteToInt(compressBuffer, 4, ref pVal);
            //プロダクトIDを取り出す
            programID = (((int)pVal) & 0xFFFFF0) >> 4;

            // Swapping the nibbles back restores the serial nibble to the high half, where
            // DecompressToAscii expects it.
            compressBuffer[4] = (byte)((compressBuffer[4] << 4) | (compressBuffer[4] >> 4));

            //プロダクトID部分を消してシリアルナンバー部分だけにする
            compressBuffer[4] &= 0xF0;

            //デコード
            byte[] asciiString = new byte[8];
            // Five bytes give 5*8/6 = 6 characters. Only the top nibble of byte 4 is read, because
            // 36 bits end there.
            DecompressToAscii(compressBuffer, 5, asciiString);

            String temp = "";
            // asciiString comes from a new array, so index 6 is zero and the string stops after
            // six characters.
            AsciiToString(asciiString, ref temp);

            serialString = temp;

            return true;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 文字列からバイナリを作る
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <param name="outBuf">出力配列</param>
        private static void StringToAscii(string inStr, byte[] outBuf)
        {
            // Only the low byte of each char is kept. No terminator is written; the caller's
            // zeroed buffer supplies one.
            for (int i = 0; i < inStr.Length; i++)
            {
                outBuf[i] = (byte)inStr[i];
            }
        }


        /// <summary>
        /// バイナリから文字列を作る
        /// </summary>
        /// <param name="inAscii">入力配列</param>
        /// <param name="result">出力文字列</param>
        private static void AsciiToString(byte[] inAscii, ref string result)
        {
            // Copies bytes up to the first zero, or the whole array if there is none.
            int size = CountAsciiLength(inAscii);

            result = "";
            for (int i = 0; i < size; i++)
            {
                result += (char)inAscii[i];
            }
        }

        /// <summary>
        /// バイナリの文字部分を6ビットにして圧縮して8ビットのバイナリを作る
        /// </summary>
        /// <param name="asciiString">入力文字列</param>
        /// <param name="compressBuff">出力バッファ</param>
        /// <param name="sizeByte">有効なバッファサイズ</param>
        private static void CompressAscii(byte[] asciiString, byte[] compressBuff, ref int sizeByte)
        {
            // Only even indexes are used, because encodeSizePoint cycles 0, 6, 4, 2, 0. Each mask
            // clears the six-bit slot of a 16-bit window; for example, mask[0] 0x03FF clears bits
            // 15-10.
            UInt16[] mask = { 0x3FF, 0x81FF, 0xC0FF, 0xE08F, 0xF03F, 0xF81F, 0xFC0F, 0xFE07 };
            int textSize;

            // This is ceil(n*6/8). For n = 6 it gives 36/8 = 4 with remainder 4, so 5 bytes.
            textSize = (CountAsciiLength(asciiString) * 6) / 8 + ((CountAsciiLength(asciiString) * 6) % 8 == 0 ? 0 : 1);
            sizeByte = textSize;

            compressBuff.Initialize();

            int encodeSizePoint = 0;
            int entryArrayNo = 0;

            // Each character is written through a 16-bit window over entryArrayNo and the
            // following byte, so compressBuff needs one spare byte past the last used index.
            for (int i = 0; asciiString[i] != 0; i++)
            {
                // Subtracting 0x20 maps 0x20-0x5F onto 0-63, and the shift places the six bits at
                // the top of the byte. A larger character loses high bits: 'a' (0x61) gives
                // 0x41<<2, which truncates to 0x04.
                byte tempDte = (byte)((asciiString[i] - 0x20) << 2);	//6ビットにする24に区切る
                UInt16 tempDte2 = (UInt16)(tempDte << (8 - encodeSizePoint));	//24に区切った数値を入力する位置まで移動させる
                UInt16 tempDte3 = (UInt16)(((compressBuff[entryArrayNo] << 8) | compressBuff[entryArrayNo + 1]));	//データを結合して書き込む16ビットにする
                tempDte3 = (UInt16)(tempDte3 & mask[encodeSizePoint]);	//マスク
                tempDte3 = (UInt16)(tempDte3 | tempDte2);	//目的数値の挿入
                compressBuff[entryArrayNo] = (byte)(tempDte3 >> 8);		//切り分けてブリキャスト
                compressBuff[entryArrayNo + 1] = (byte)(tempDte3 & 0xFF);

                encodeSizePoint = encodeSizePoint + 6;
                // Once six bits cross a byte boundary, the window moves one byte on and the
                // leftover offset carries over, as in 6+6 = 12, which becomes byte 1 at offset 4.
                if (encodeSizePoint >= 8)	//バイト変更判定
                {
                    entryArrayNo++;
                    encodeSizePoint = encodeSizePoint - 8;
                }
            }
        }

        /// <summary>
        ///  圧縮したバイナリから文字列を作る
        /// </summary>
        /// <param name="compressBuff">入力バッファ</param>
        /// <param name="sizeByte">入力バッファのサイズ</param>
        /// <param name="asciiString">出力文字列</param>
        private static void DecompressToAscii(byte[] compressBuff, int sizeByte, byte[] asciiString)
        {
            int sizeBit = 0;
            // Integer division drops the partial character. For 5 bytes, 40/6 = 6.
            int charLength = sizeByte * 8 / 6;

            int index = 0;
            // Each step reads two bytes big-endian and shifts the six-bit slot down by 10 minus
            // the bit offset. For six characters, index runs 0, 0, 1, 2, 3, 3, so no read goes
            // past byte 4.
            int i = 0;

            //送り量、最大ｂｉｔ確認
            for (i = 0; i < charLength; i++)
            {
                //1バイト　→　処理バイト
                UInt16 bufferWork = (UInt16)((compressBuff[index] << 8) | (compressBuff[index + 1] & 0xFF));
                //復号化する文字の位置に移動させる
                bufferWork = (UInt16)((bufferWork >> (10 - sizeBit)) & 0x3F);
                //数値を元に戻す
                byte bufferWork2 = (byte)(bufferWork + 0x20);
                //文字列に代入する
                asciiString[i] = bufferWork2;

                // This advances the bit offset the same way CompressAscii did, so slots line up.
                sizeBit = sizeBit + 6;
                if (sizeBit >= 8)
                {
                    index++;
                    sizeBit = sizeBit - 8;
                }
            }
            compressBuff[i] = 0;
        }


        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="compressBuff">入力バッファ</param>
        /// <param name="sizeByte">入力バッファのサイズ</param>
        /// <param name="encodeBinary">出力結果</param>
        private void Encord(byte[] compressBuff, int sizeByte, ref ulong encodeBinary)
        {
            // Only the first sizeByte entries are used. Reversing the order puts the version byte
            // first and the serial bytes in 4-7.
            byte[] byteIn = new byte[255];

            for (int i = 0; i < sizeByte; i++)
            {
                byteIn[sizeByte - i - 1] = compressBuff[i];
            }

            //リバースエンジニアリング防止シャッフル
            uint tempCode = 0;
            // The seed is the XOR of the eight nibbles of bytes 0-3, giving 0-15. Later steps only
            // touch bytes 4-7, so Decode can recompute the same seed.
            ByteToInt(byteIn, 0, ref tempCode);
            uint shuffuleSeed = (((tempCode >> 28) & 0x0000000F) ^ ((tempCode >> 24) & 0x0000000F) ^
                                ((tempCode >> 20) & 0x0000000F) ^ ((tempCode >> 16) & 0x0000000F) ^
                                ((tempCode >> 12) & 0x0000000F) ^ ((tempCode >> 8) & 0x0000000F) ^
                                ((tempCode >> 4) & 0x0000000F) ^ ((tempCode) & 0x0000000F));

            // The pattern is chosen by the seed's low three bits, so seeds s and s+8 share a
            // pattern.
            for (int i = 0; i < sizeByte - 4; i++)
            {
                BitShaffle(ref byteIn[4 + i], m_ShufflePattern[(shuffuleSeed & 0x07)]);
            }

            // Rotates bytes 4-7 as one 32-bit big-endian value, one bit per pass.
            for (int i = 0; i < (shuffuleSeed & 0x07); i++)
            {
                BitRotate(byteIn, 4, sizeByte - 4, true);
            }

            // This runs seed times (0-15), but over four bytes the net shift is seed mod 4
            // positions.
            for (int i = 0; i < shuffuleSeed; i++)
            {
                ByteRotate(byteIn, 4, sizeByte - 4, true);
            }

            // Bytes 0-3 are unchanged here, so the pass code's low 32 bits still give the seed.
            ByteToInt(byteIn, 0, ref encodeBinary);
        }

        /// <summary>
        /// Rebuilds the bytes, recomputes the seed from bytes 0-3, and undoes Encord's steps in
        /// reverse order.
        /// </summary>
        private void Decode(ulong encodeBinary, byte[] compressBuff, ref int pSizeByte)
        {
            //２値化バファをユニットクラスのバッファに渡す
            IntToByte(encodeBinary, compressBuff, 0);
            int sizeByte = 8;

            uint code = 0;
            ByteToInt(compressBuff, 0, ref code);

            uint shuffuleSeed = (((code >> 28) & 0x0000000F) ^ ((code >> 24) & 0x0000000F) ^
                                ((code >> 20) & 0x0000000F) ^ ((code >> 16) & 0x0000000F) ^
                                ((code >> 12) & 0x0000000F) ^ ((code >> 8) & 0x0000000F) ^
                                ((code >> 4) & 0x0000000F) ^ ((code) & 0x0000000F));

            // Right byte rotations undo the left ones, whatever the net amount.
            for (int i = 0; i < shuffuleSeed; i++)
            {
                ByteRotate(compressBuff, 4, sizeByte - 4, false);
            }

            for (int i = 0; i < (shuffuleSeed & 0x07); i++)
            {
                BitRotate(compressBuff, 4, sizeByte - 4, false);
            }

            // Applying BitShaffle again undoes it. The constructor forces the four digit pairs to
            // be disjoint, so each bit swap happens once and the whole shuffle is its own inverse.
            for (int i = 0; i < sizeByte - 4; i++)
            {
                BitShaffle(ref compressBuff[4 + i], m_ShufflePattern[(shuffuleSeed & 0x07)]);
            }

            // Reversing the bytes restores the order used by GeneratePassCode, with the version in
            // byte 7.
            for (int i = 0; i < sizeByte / 2; i++)
            {
                byte tempCode = compressBuff[i];
                compressBuff[i] = compressBuff[sizeByte - i - 1];
                compressBuff[sizeByte - i - 1] = tempCode;
            }

            pSizeByte = sizeByte;
        }
        /// <summary>
        /// ビットシャッフル
        /// </summary>
        /// <param name="exchangeByte">入力／出力バイト</param>
        /// <param name="pShiftOrder">シャッフルパターン</param>
        private static void BitShaffle(ref byte exchangeByte, string pShiftOrder)
        {
            byte[] byteData = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };

            // Digits are read in pairs, (0,1), (2,3), (4,5) and (6,7), and the bits at those two
            // positions are swapped.
            for (int i = 0; i < 4; i++)
            {
                //シャッフルパターンから２ビット分引っ張り出す
                string pVal = "";
                pVal += pShiftOrder[i * 2];
                byte src = byte.Parse(pVal);
                pVal = "";
                pVal += pShiftOrder[(i * 2) + 1];
                byte dst = byte.Parse(pVal);

                //ビットシャッフル
                bool srcVal = (exchangeByte & byteData[src]) == 0 ? false : true;
                // Both bits are read before either is written, which makes the step an exchange
                // rather than a copy.
                bool dstVal = (exchangeByte & byteData[dst]) == 0 ? false : true;
                if (srcVal)
                {
                    exchangeByte = (byte)(exchangeByte | byteData[dst]);
                }
                else
                {
                    exchangeByte = (byte)(exchangeByte & ~byteData[dst]);
                }
                if (dstVal)
                {
                    exchangeByte = (byte)(exchangeByte | byteData[src]);
                }
                else
                {
                    exchangeByte = (byte)(exchangeByte & ~byteData[src]);
                }
            }
        }
        /// <summary>
        /// Bit単位で回転
        /// </summary>
        /// <param name="sourceBuffer">入力バッファ</param>
        /// <param name="baseIndex">回転させる1バイト目の入力バッファのindex</param>
        /// <param name="byteSize">入力バッファのサイズ</param>
        /// <param name="rotOrder">true:左回転、false：右回転</param>
        private static void BitRotate(byte[] sourceBuffer, int baseIndex, int byteSize, bool rotOrder)
        {
            // flag carries the bit shifted out of one byte into the next.
            bool flag = false;

            if (rotOrder)
            {
                for (int i = 0; i < byteSize; i++)
                {
                    // Processing runs from the last byte toward baseIndex, so baseIndex is the
                    // most significant byte.
                    int index = baseIndex + byteSize - i - 1;
                    bool last_flg = flag;
                    flag = (sourceBuffer[index] & 0x80) == 0 ? false : true;

                    sourceBuffer[index] = (byte)(sourceBuffer[index] << 1);
                    if (last_flg)
                    {
                        sourceBuffer[index] |= 0x01;
                    }
                }

                // The MSB leaving the first byte wraps into the LSB of the last byte, completing
                // the rotation.
                if (flag)
                {
                    sourceBuffer[baseIndex + byteSize - 1] |= 0x01;
                }
            }
            else
            {
                // This is the mirror image: LSBs carry toward higher indexes, and the final carry
                // wraps into baseIndex's MSB.
                for (int i = 0; i < byteSize; i++)
                {
                    int index = baseIndex + i;
                    bool last_flg = flag;
                    flag = (sourceBuffer[index] & 0x01) == 0 ? false : true;

                    sourceBuffer[index] = (byte)(sourceBuffer[index] >> 1);
                    if (last_flg)
                    {
                        sourceBuffer[index] |= 0x80;
                    }
                }
                if (flag)
                {
                    sourceBuffer[baseIndex] |= 0x80;
                }
            }
        }

        /// <summary>
        /// A left rotation moves every byte one step toward baseIndex and puts the first byte at
        /// the end. A right rotation reverses this.
        /// </summary>
        private static void ByteRotate(byte[] sourceBuffer, int baseIndex, int byteSize, bool rotOrder)
        {
            if (rotOrder)
            {
                //rot左回転
                byte data = sourceBuffer[baseIndex];
                for (int i = 0; i < (byteSize - 1); i++)
                {
                    sourceBuffer[baseIndex + i] = sourceBuffer[baseIndex + i + 1];
                }
                sourceBuffer[baseIndex + byteSize - 1] = data;
            }
            else
            {
                //rot右回転
                byte data = sourceBuffer[baseIndex + byteSize - 1];
                for (int i = byteSize - 1; i > 0; i--)
                {
                    sourceBuffer[baseIndex + i] = sourceBuffer[baseIndex + i - 1];
                }
                sourceBuffer[baseIndex] = data;
            }
        }

        /// <summary>
        /// バイナリの文字列のサイズを返す
        /// </summary>
        /// <param name="ascBuf">入力バファ</param>
        /// <returns>バイナリの文字列のサイズ</returns>
        private static int CountAsciiLength(byte[] ascBuf)
        {
            // Returns the index of the first zero, or the array length if no zero occurs.
            int length;
            for (length = 0; length < ascBuf.Length; length++)
            {
                if (ascBuf[length] == 0)
                {
                    break;
                }
            }
            return (length);
        }


        #region 実数と配列の変換メソッド
        /// <summary>
        /// The conversions below are little-endian, with the least significant byte at bufIndex.
        /// </summary>
        private static void IntToByte(UInt16 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
        }
        /// <summary>
        /// For example, 0x123450 becomes {0x50, 0x34, 0x12, 0x00}.
        /// </summary>
        private static void IntToByte(UInt32 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
            buf[bufIndex + 2] = (byte)((i >> 16) & 0xFF);
            buf[bufIndex + 3] = (byte)((i >> 24) & 0xFF);
        }
        /// <summary>
        /// Writes eight bytes, so buf needs room through bufIndex+7.
        /// </summary>
        private static void IntToByte(UInt64 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
            buf[bufIndex + 2] = (byte)((i >> 16) & 0xFF);
            buf[bufIndex + 3] = (byte)((i >> 24) & 0xFF);
            buf[bufIndex + 4] = (byte)((i >> 32) & 0xFF);
            buf[bufIndex + 5] = (byte)((i >> 40) & 0xFF);
            buf[bufIndex + 6] = (byte)((i >> 48) & 0xFF);
            buf[bufIndex + 7] = (byte)((i >> 56) & 0xFF);
        }

        private static void ByteToInt(byte[] buf, int bufIndex, ref UInt16 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = (UInt16)(buf[bufIndex] | buf[bufIndex + 1] << 8);
        }
        /// <summary>
        /// The inverse of the UInt32 IntToByte, reading bytes bufIndex to bufIndex+3.
        /// </summary>
        private static void ByteToInt(byte[] buf, int bufIndex, ref UInt32 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = (UInt32)(buf[bufIndex] | buf[bufIndex + 1] << 8 | buf[bufIndex + 2] << 16 | buf[bufIndex + 3] << 24);
        }
        /// <summary>
        /// Each byte is widened to UInt64 before shifting, so shifts of 32 or more keep their bits.
        /// </summary>
        private static void ByteToInt(byte[] buf, int bufIndex, ref UInt64 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = buf[bufIndex] | (UInt64)buf[bufIndex + 1] << 8 | (UInt64)buf[bufIndex + 2] << 16 | (UInt64)buf[bufIndex + 3] << 24 |
                (UInt64)buf[bufIndex + 4] << 32 | (UInt64)buf[bufIndex + 5] << 40 | (UInt64)buf[bufIndex + 6] << 48 | (UInt64)buf[bufIndex + 7] << 56;
        }

        /// <summary>
        /// The signed variants use arithmetic shifts, but masking with 0xFF makes the bytes match
        /// the unsigned forms.
        /// </summary>
        private static void IntToByte(Int16 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
        }
        private static void IntToByte(Int32 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
            buf[bufIndex + 2] = (byte)((i >> 16) & 0xFF);
            buf[bufIndex + 3] = (byte)((i >> 24) & 0xFF);
        }
        private static void IntToByte(Int64 i, byte[] buf, int bufIndex)
        {
            /* 実数 →　配列へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            buf[bufIndex] = (byte)(i & 0xFF);
            buf[bufIndex + 1] = (byte)((i >> 8) & 0xFF);
            buf[bufIndex + 2] = (byte)((i >> 16) & 0xFF);
            buf[bufIndex + 3] = (byte)((i >> 24) & 0xFF);
            buf[bufIndex + 4] = (byte)((i >> 32) & 0xFF);
            buf[bufIndex + 5] = (byte)((i >> 40) & 0xFF);
            buf[bufIndex + 6] = (byte)((i >> 48) & 0xFF);
            buf[bufIndex + 7] = (byte)((i >> 56) & 0xFF);
        }

        private static void ByteToInt(byte[] buf, int bufIndex, ref Int16 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = (Int16)(buf[bufIndex] | buf[bufIndex + 1] << 8);
        }
        /// <summary>
        /// A byte at bufIndex+3 of 0x80 or more yields a negative result.
        /// </summary>
        private static void ByteToInt(byte[] buf, int bufIndex, ref Int32 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = buf[bufIndex] | buf[bufIndex + 1] << 8 | buf[bufIndex + 2] << 16 | buf[bufIndex + 3] << 24;
        }
        private static void ByteToInt(byte[] buf, int bufIndex, ref Int64 i)
        {
            /* 配列 → 実数へ */
            //LSB 〜 MSB(左右が下位バイト、上位バイト)
            i = buf[bufIndex] | (Int64)buf[bufIndex + 1] << 8 | (Int64)buf[bufIndex + 2] << 16 | (Int64)buf[bufIndex + 3] << 24 |
                (Int64)buf[bufIndex + 4] << 32 | (Int64)buf[bufIndex + 5] << 40 | (Int64)buf[bufIndex + 6] << 48 | (Int64)buf[bufIndex + 7] << 56;
        }
        #endregion

        #endregion
    }
}
