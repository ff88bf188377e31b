/*
 * Represents one job file in a list, keeping its full path, the last write time captured before
 * the file is read, and the job's settings data, which is loaded on first request. Reading the
 * settings can rewrite the file, so GetJobInfo raises a flag and RecoverTime writes the captured
 * time back through CeFile.SetLastWriteTime and clears the flag. Changing JobFullPath first
 * restores the time of the previous file, then captures the new file's time. RecoverTimeAll does
 * this for every item in a list and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 作業ファイルリストに表示されるアイテムのデータ
    /// 作業ファイル毎にのデータが入力される。
    /// </summary>
    internal class JobItem
    {
        #region コンストラクタ

        /// <summary>
        /// 作業ファイルリストに表示されるアイテムのデータのコンストラクタ
        /// </summary>
        public JobItem()
        {
            m_JobFullPath = null;
            m_TimeChangedField = false;
            m_JobInfo = null;
        }

        /// <summary>
        /// 作業ファイルリストに表示されるアイテムのデータのコンストラクタ
        /// </summary>
        /// <param name="fullpath">作業ファイルのフルパス</param>
        public JobItem(string fullpath)
        {
            // The flag is cleared before the JobFullPath setter runs, so its RecoverTime call does
            // nothing; the setter still normalizes the path and captures the file's current write
            // time.
            m_TimeChangedField = false;
            m_JobFullPath = null;
            JobFullPath = fullpath;
            m_JobInfo = null;
        }

        /// <summary>
        /// 作業ファイルリストに表示されるアイテムのデータのコンストラクタ
        /// </summary>
        /// <param name="file">FileInfo</param>
        public JobItem(FileInfo file)
        {
            m_TimeChangedField = false;
            // This path is taken from FileInfo.FullName as is and does not go through the setter,
            // so RecoverTime is not called and File.Exists is not checked.
            m_JobFullPath = file.FullName;
            m_LastTimeField = file.LastWriteTime;
            m_JobInfo = null;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 作業ファイル内の測量データ関連のデータ
        /// </summary>
        public JobInfo JobInfo
        {
            get { return m_JobInfo; }
            set { m_JobInfo = value; }
        }

        /// <summary>
        /// 作業ファイルのフルパス
        /// </summary>
        public string JobFullPath
        {
            set
            {
                // Path.GetFullPath normalizes the value before the comparison, so a relative path
                // and the equivalent absolute path count as the same file; a null value throws
                // here.
                string tmpPath = Path.GetFullPath(value);

                // The comparison is an exact, case-sensitive string match, so setting the same
                // path again keeps the flag and the captured time. If the new file does not exist,
                // m_LastTimeField keeps its earlier value.
                if ((m_JobFullPath == null) || m_JobFullPath != tmpPath)
                {
                    // 書き換えられていたら、書き換える前に経過時間を作業ファイルに戻す。
                    RecoverTime();

                    // 作業ファイルのフルパスを入力
                    m_JobFullPath = tmpPath;

                    // 作業ファイルの最終書き込み時刻の入力
                    if (File.Exists(tmpPath))
                        m_LastTimeField = File.GetLastWriteTime(tmpPath);
                }
            }
            get { return m_JobFullPath; }
        }

        /// <summary>
        /// 作業ファイルの最終書き込み時刻
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return m_LastTimeField; }
        }

        /// <summary>
        /// 作業ファイルの表示名
        /// </summary>
        public string DspName
        {
            get
            {
                // With no path set, the list shows "NO DATA"; otherwise only the file name without
                // its extension is shown, for example "Site1" for a path ending in "Site1.job".
                if (m_JobFullPath == null)
                {
                    return "NO DATA";
                }
                else
                {
                    return Path.GetFileNameWithoutExtension(m_JobFullPath);
                }
            }
        }

        /// <summary>
        /// 最近使ったファイル表示用
        /// 使った回数
        /// </summary>
        public int RecentNumber
        {
            get { return this.m_RecentNumber; }
            set { this.m_RecentNumber = value; }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// ファイル名をListViewに表示するための文字列にする
        /// </summary>
        /// <returns>表示用ファイル名</returns>
        public override string ToString()
        {
            return DspName;
        }

        /// <summary>
        /// JobFileの設定項目のデータを取得。
        /// </summary>
        /// <returns>JobFileの設定項目のデータ</returns>
        public JobInfo GetJobInfo()
        {
            // Settings are loaded only once per path. A failed load returns null and leaves
            // m_JobInfo null, so the next call tries again.
            if (m_JobInfo == null && m_JobFullPath != null)
            {
                try
                {
                    // The time-changed flag is set only after this constructor returns without
                    // throwing, so a failed load never causes a time write-back.
                    m_JobInfo = new JobInfo(m_JobFullPath);
                    // 日付をJobFileには隠れた項目
                    // JobFileが古かった場合には、この取り込みで書き換わってしまう。
                    // 日付が変わらないように対処する。

                    m_TimeChangedField = true;
                }
                catch
                {
                    return null;
                }
            }
            return m_JobInfo;
        }

        /// <summary>
        /// 作業ファイルの最終書き込み時刻を書き戻す
        /// </summary>
        public void RecoverTime()
        {
            // The flag makes this a no-op unless settings were loaded, and clearing it makes a
            // second call a no-op as well.
            if (m_TimeChangedField)
            {
                CeFile.SetLastWriteTime(m_JobFullPath, m_LastTimeField);
                m_TimeChangedField = false;
            }
        }

        /// <summary>
        /// 作業ファイルリストの時間を書き戻す
        /// </summary>
        /// <param name="list">作業ファイルリスト</param>
        public static void RecoverTimeAll(List<JobItem> list)
        {
            if (list != null)
            {
                foreach (JobItem workTemp in list)
                {
                    workTemp.RecoverTime();
                }
                // The list is cleared after every item has restored its time, so the caller's list
                // comes back empty.
                list.Clear();
                list = null;
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// 作業ファイルの最終書き込み時刻が書き換わった可能性があるか
        /// </summary>
        private bool m_TimeChangedField;

        /// <summary>
        /// JobFileのヘッダ部情報
        /// </summary>
        private JobInfo m_JobInfo;

        /// <summary>
        /// 作業ファイルのフルパス
        /// </summary>
        private string m_JobFullPath;

        /// <summary>
        /// 最終書き込み時刻
        /// </summary>
        private DateTime m_LastTimeField;

        /// <summary>
        /// 最近使ったファイル表示用
        /// 使った回数
        /// </summary>
        private int m_RecentNumber = -1;

        #endregion
    }
}
