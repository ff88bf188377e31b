/*
 * Keeps a most-recent-first list of jobs in RecentJobPrmIO slots 0 to MAX-1. Each slot holds a
 * full path and a recent number that names the registry key Project\JobData\Job{n}. JobInfo moves
 * a known job to slot 0, or inserts a new one there with a free number, then records its key as
 * current. ClearRecent removes a job and closes the gap. Helpers shift slots one record at a time;
 * an empty path or a record that is not OK marks the list's end.
 */
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 最近使用したジョブ情報
    /// </summary>
    internal class RecentJobInfo
    {
        /// <summary>
        /// 最近使ったジョブから削除する
        /// </summary>
        /// <param name="fullPath">ジョブのフルパス</param>
        internal static void ClearRecent(string fullPath)
        {
            // 同じCD(フルパス)を探す
            int findindex = FindIndex(fullPath);
            if (findindex != -1)
            {
                // 同じCD(フルパス)があったら
                // みつかったところ以降を前に詰める(最近使ったジョブ)
                RecentJobPrmIO foundPrmIO = new RecentJobPrmIO();
                // Read before shifting, because the shift overwrites this slot.
                foundPrmIO.Read(findindex);
                RecentJobPrmIO.RemoveStack(foundPrmIO.RecentNumber);
                // Example: with slots 0–3 filled, removing slot 1 copies 2→1 and 3→2; FindEndIndex
                // then returns 3, and slot 3 is emptied with number -1.
                ShiftAfter_Forward(findindex + 1);

                // 最後尾位置を見つける
                int endindex = FindEndIndex();

                // 最後尾を空にする
                if (0 <= endindex)
                {
                    RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
                    recentJobPrmIO.WriteFullPath(endindex, string.Empty);
                    recentJobPrmIO.WriteRecentNumber(endindex, -1);
                }
            }
        }

        /// <summary>
        /// 開始・終了時に最近使ったジョブ情報の保存
        /// </summary>
        /// <param name="fullPath">ジョブのフルパス</param>
        internal static void JobInfo(string fullPath)
        {
            // 同じCD(フルパス)を探す
            int findIndex = FindIndex(fullPath);
            if (findIndex == -1)
            {
                // 同じCD(フルパス)がなかったら
                // リストの空き番号を見つける(近くのリストがよい)
                int newRecentNumber = FindFreeRecentNumber();

                // リストの空き番号に、CD・フルパスを書き込む
                ShiftAfter_Back(0);
                RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
                recentJobPrmIO.WriteFullPath(0, fullPath);
                recentJobPrmIO.WriteRecentNumber(0, newRecentNumber);

                // 表示用CDキーを変更する
                WriteCurrentJobKey(newRecentNumber, true);
            }
            else
            {
                // 同じCD(フルパス)があったら
                // 先頭からみつかったところまでをシフトする(最近使ったジョブ)
                RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
                // The found record stays in memory while its slot is overwritten, then goes to the
                // front. Example: found at 2, slot 1→2, slot 0→1, record→0.
                recentJobPrmIO.Read(findIndex);
                if (recentJobPrmIO.IsOK)
                {
                    ShiftBefore_Foward(findIndex);
                }

                // 先頭に書く
                recentJobPrmIO.Write(0);

                // 表示用CDキーを変更する
                WriteCurrentJobKey(recentJobPrmIO.RecentNumber, false);
            }
        }

        /// <summary>
        /// 現在のジョブキー情報を書く
        /// </summary>
        internal static void WriteCurrentJobKey(int index, bool mode)
        {
            // Clears leftover data under a reused number's key before it becomes current.
            if (mode == true)
            {
                // ジョブ番号のキーを削除
                RegistryMgr.DeleteSubKeyTree("Project\\JobData\\Job" + index.ToString());
            }
            RegistryMgr.SetValue("Project", "CurrentJobKey", "Project\\JobData\\Job" + index.ToString());
        }

        /// <summary>
        /// フルパスが検索にヒットしたらインデックスを求める
        /// </summary>
        private static int FindIndex(string fullPath)
        {
            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            for (int i = 0; i < RecentJobPrmIO.MAX; i++)
            {
                recentJobPrmIO.Read(i);
                // An empty path ends the search, so entries after a gap are never compared.
                if (recentJobPrmIO.FullPath == string.Empty)
                {
                    return -1;
                }
                // Compared as full paths, as JobItem keeps them (Mono turns \ into /).
                else if (Path.GetFullPath(recentJobPrmIO.FullPath) == Path.GetFullPath(fullPath))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// インデックスを詰める
        /// </summary>
        private static void ShiftAfter_Back(int index)
        {
            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            // Runs downward so each slot is copied to i+1 before it is overwritten. The old last
            // slot is lost, and records that are not OK are skipped.
            for (int i = RecentJobPrmIO.MAX - 2; i >= 0; i--)
            {
                if (i >= index)
                {
                    recentJobPrmIO.Read(i);
                    if (recentJobPrmIO.IsOK)
                    {
                        recentJobPrmIO.Write(i + 1);
                    }
                }
            }
        }

        /// <summary>
        /// インデックスを詰める
        /// </summary>
        private static void ShiftBefore_Foward(int index)
        {
            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            // Copies i-1 into i for i from index down to 1. Slot 0 keeps its content until the
            // caller writes it.
            for (int i = RecentJobPrmIO.MAX - 1; i > 0; i--)
            {
                if (i <= index)
                {
                    recentJobPrmIO.Read(i - 1);
                    if (recentJobPrmIO.IsOK)
                    {
                        recentJobPrmIO.Write(i);
                    }
                }
            }
        }

        /// <summary>
        /// インデックスを詰める
        /// </summary>
        private static void ShiftAfter_Forward(int index)
        {
            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            // Copies slot i into i-1 for each i at or after index. The last copied slot keeps its
            // old data, which ClearRecent blanks.
            for (int i = 1; i < RecentJobPrmIO.MAX; i++)
            {
                if (i >= index)
                {
                    recentJobPrmIO.Read(i);
                    if (recentJobPrmIO.IsOK)
                    {
                        recentJobPrmIO.Write(i - 1);
                    }
                }
            }
        }

        /// <summary>
        /// リストの空き番号を見つける(近くのリストがよい)
        /// </summary>
        private static int FindFreeRecentNumber()
        {
            int[] checkNumber = new int[RecentJobPrmIO.MAX];

            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            int lastNumber = -1;
            for (int i = 0; i < RecentJobPrmIO.MAX; i++)
            {
                recentJobPrmIO.Read(i);
                // Only numbers inside 0..MAX-1 are marked. Example: with 0, 1 and 3 in use and MAX
                // 5, the result is 2.
                if ((recentJobPrmIO.RecentNumber != -1)
                    && (0 <= recentJobPrmIO.RecentNumber)
                    && (recentJobPrmIO.RecentNumber < RecentJobPrmIO.MAX))
                {
                    checkNumber[recentJobPrmIO.RecentNumber] = 1;
                    lastNumber = recentJobPrmIO.RecentNumber;
                }
            }

            for (int i = 0; i < RecentJobPrmIO.MAX; i++)
            {
                if (checkNumber[i] == 0)
                {
                    return i;
                }
            }

            // Reached only when every number is taken; the last valid slot's number is reused.
            return lastNumber;
        }

        /// <summary>
        /// 最後尾位置を見つける
        /// </summary>
        private static int FindEndIndex()
        {
            RecentJobPrmIO recentJobPrmIO = new RecentJobPrmIO();
            for (int i = 0; i < RecentJobPrmIO.MAX; i++)
            {
                recentJobPrmIO.Read(i);
                // Gives the slot before the first record that is not OK: -1 when slot 0 fails,
                // MAX-1 when none fail.
                if (recentJobPrmIO.IsOK == false)
                {
                    return i - 1;
                }
            }

            return RecentJobPrmIO.MAX - 1;
        }
    }
}
