/*
 * Reads and writes per-job registry values under "Project\\JobData", one numbered pair of values
 * per slot: JobFilePath{index} and RecentNumber{index}. Read fills the two fields from a slot, and
 * IsOK reports whether both differ from the fallback values passed to the registry reads. Write
 * stores the fields back to a slot. The individual Read/Write helpers are public and can be called
 * without touching the fields. RemoveStack deletes the App.Stack subtree that belongs to a
 * numbered JOB subkey.
 */
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 作業ファイル個別のパラメータリストのI/Oクラス
    /// </summary>
    internal class RecentJobPrmIO
    {
        /// <summary>
        /// 作業ファイル個別のパラメータリストのI/Oクラスのコンストラクタ
        /// </summary>
        public RecentJobPrmIO() { }

        /// <summary>
        /// 作業ファイルのレジストリのキー名
        /// </summary>
        private const string RegJobDataKey = "Project\\JobData";

        /// <summary>
        /// 最近使った作業ファイルへのフルパスのレジストリの名称
        /// </summary>
        private const string RegJobFilePathValue = "JobFilePath";

        /// <summary>
        /// 記録する上限の回数のレジストリの名称
        /// </summary>
        private const string RegRecentNumberValue = "RecentNumber";

        /// <summary>
        /// アプリケーションスタックのレジストリの名称
        /// </summary>
        private const string RegAppStackValue = "App.Stack";

        /// <summary>
        /// 作業ページのフルパス
        /// </summary>
        private string m_FullPath = string.Empty;

        /// <summary>
        /// 使った回数
        /// レジストリから読み出し
        /// </summary>
        private int m_RecentNumber = -1;

        /// <summary>
        /// 作業ページのフルパスの取得
        /// </summary>
        public string FullPath
        {
            // FullPath and RecentNumber have no setters and change only in Read, so Write called
            // before any Read stores string.Empty and -1.
            get { return m_FullPath; }
        }
        /// <summary>
        /// 使った回数
        /// </summary>
        public int RecentNumber
        {
            get { return m_RecentNumber; }
        }
        /// <summary>
        /// 作業ページのパラメータが正しいか
        /// </summary>
        public bool IsOK
        {
            get
            {
                // An entry counts as valid only when neither field equals the fallback passed in
                // Read: string.Empty for the path and -1 for the count.
                if (FullPath != string.Empty && RecentNumber != -1)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// 記録する上限の回数
        /// </summary>
        public static int MAX
        {
            // This always returns the constant 20; nothing in this class uses it.
            get { return 20; }
        }

        /// <summary>
        /// レジストリから作業ページのファイル情報を索引で指定した場所から読み込み
        /// </summary>
        /// <param name="index">レジストリから読み込む場所</param>
        public void Read(int index)
        {
            // For index 3, this reads the values named "JobFilePath3" and "RecentNumber3".
            m_FullPath = ReadFullPath(index);
            m_RecentNumber = ReadRecentNumber(index);
        }

        /// <summary>
        /// 作業ページのファイル情報をレジストリに書き込む
        /// </summary>
        /// <param name="index">レジストリに書き込む場所</param>
        public void Write(int index)
        {
            // This writes both fields under the same numbered names that Read uses, so a Read
            // followed by a Write with the same index stores the values unchanged.
            WriteFullPath(index, m_FullPath);
            WriteRecentNumber(index, m_RecentNumber);
        }

        /// <summary>
        /// 作業ページの指定したファイルパスをレジストリから読み込む。
        /// </summary>
        /// <param name="index">レジストリから読み込む場所</param>
        /// <returns>パス名</returns>
        public string ReadFullPath(int index)
        {
            // The value name is the base name plus the decimal index, and string.Empty is passed
            // as the fallback; the cast requires the stored value to be a string.
            return (string)RegistryMgr.GetValue(RegJobDataKey,
                                    RegJobFilePathValue + index.ToString(), string.Empty);
        }

        /// <summary>
        /// 作業ページの指定したファイルパスをレジストリに記録する。
        /// </summary>
        /// <param name="index">レジストリに書き込む場所</param>
        /// <param name="fullPath">フルパス</param>
        public void WriteFullPath(int index, string fullPath)
        {
            RegistryMgr.SetValue(RegJobDataKey,
                                    RegJobFilePathValue + index.ToString(), fullPath);
        }

        /// <summary>
        /// 指定したファイルを使った回数をレジストリから読み込む。
        /// </summary>
        /// <param name="index">レジストリから読み込む場所</param>
        /// <returns>使った回数</returns>
        public int ReadRecentNumber(int index)
        {
            // The unboxing cast requires the stored value to be a boxed int; -1 is passed as the
            // fallback, and IsOK treats that value as missing.
            return (int)RegistryMgr.GetValue(RegJobDataKey,
                                                RegRecentNumberValue + index.ToString(), -1);
        }

        /// <summary>
        /// 指定したファイルを使った回数をレジストリに記録する。
        /// </summary>
        /// <param name="index">レジストリに書き込む場所</param>
        /// <param name="data">使った回数</param>
        public void WriteRecentNumber(int index, int data)
        {
            RegistryMgr.SetValue(RegJobDataKey,
                                    RegRecentNumberValue + index.ToString(), data);
        }

        /// <summary>
        /// 作業ファイルアプリケーションスタックをレジストリから消去
        /// </summary>
        /// <param name="index">レジストリから消去する場所</param>
        public static void RemoveStack(int index)
        {
            // For index 2, this gives "Project\\JobData\\JOB2"; note that the index is appended to
            // the combined path, not passed to Path.Combine.
            string jobKey = Path.Combine(RegJobDataKey, "JOB") + index.ToString();
            // Continuing the example, the subtree deleted is "Project\\JobData\\JOB2\\App.Stack".
            string jobKeyName = Path.Combine(jobKey, RegAppStackValue);
            RegistryMgr.DeleteSubKeyTree(jobKeyName);
        }
    }
}
