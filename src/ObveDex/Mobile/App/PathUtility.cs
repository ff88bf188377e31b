/*
 * Builds and rewrites path strings, mostly for a removable storage folder that sits directly under
 * the root of a backslash-separated file system. A set of properties fixes that folder's on-disk
 * name, its display name, the root prefix and two backup locations. CheckUSBConnect joins the root
 * prefix and the on-disk name to probe for the folder. ChangeUSBPath and ChangeUSBName swap the
 * display name and the on-disk name inside a path, one direction each. The other static helpers
 * compute relative paths, shorten paths for display and join a folder with a file name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ObveDex.Mobile.App
{
    public class PathUtility
    {
        /// <summary>
        /// ディレクトリから相対パスを得る
        /// </summary>
        /// <param name="fromDirectory">基準とするディレクトリ</param>
        /// <param name="toPath">目的パス</param>
        /// <returns></returns>
        public static string RelativePathTo(string fromDirectory, string toPath)
        {
            // "From" path.
            if (fromDirectory == null)
            {
                throw new ArgumentNullException("fromDirectory");
            }

            // "To" path.
            if (toPath == null)
            {
                throw new ArgumentNullException("toPath");
            }

            // The root check runs only when both paths are rooted; roots are compared
            // case-insensitively, so "C:\" and "c:\" count as equal.
            if (System.IO.Path.IsPathRooted(fromDirectory) &&
                System.IO.Path.IsPathRooted(toPath))
            {
                if (string.Compare(System.IO.Path.GetPathRoot(fromDirectory),
                                   System.IO.Path.GetPathRoot(toPath), true) != 0)
                {
                    throw new ArgumentException(string.Format(
                        "The paths '{0} and '{1}' have different path roots.",
                        fromDirectory, toPath));
                }
            }

            List<string> relativePath = new List<string>();

            // Paths are split only on the platform separator, and a leading separator leaves an
            // empty first segment, e.g. "\A\B" becomes "", "A", "B".
            string[] fromDirectories =
                fromDirectory.Split(System.IO.Path.DirectorySeparatorChar);

            string[] toDirectories =
                toPath.Split(System.IO.Path.DirectorySeparatorChar);

            // Get the shortest of the two paths.
            int length = Math.Min(fromDirectories.Length, toDirectories.Length);

            // Use this to determine where the common path starts.
            int lastCommonRoot = -1;

            // Find common root.
            for (int x = 0; x < length; x++)
            {
                // Segments match case-insensitively, and the loop stops at the first difference,
                // so lastCommonRoot ends as the index of the last equal segment.
                if (string.Compare(fromDirectories[x], toDirectories[x], true) != 0)
                {
                    break;
                }

                lastCommonRoot = x;
            }

            // If we didn't find a common prefix, then throw.
            if (lastCommonRoot == -1)
            {
                // Two paths that both start with a separator already share the empty first
                // segment, so this is reached only when the first segments differ.
                throw new ArgumentException(string.Format(
                    "The paths '{0} and '{1}' do not have a common prefix path.",
                    fromDirectory, toPath));
            }

            // Build up the relative path.
            for (int x = lastCommonRoot + 1; x < fromDirectories.Length; x++)
            {
                // Each remaining from-segment adds one "..", but empty ones, such as the one left
                // by a trailing separator, are skipped. Example: "\A\B\C" and "\A\D\f.txt" share
                // "" and "A" (lastCommonRoot = 1), so B and C give "..\.." and the result is
                // "..\..\D\f.txt".
                if (fromDirectories[x].Length > 0)
                {
                    relativePath.Add("..");
                }
            }

            // If toPath equals fromDirectory, nothing is added here and the method returns an
            // empty string.
            for (int x = lastCommonRoot + 1; x < toDirectories.Length; x++)
            {
                relativePath.Add(toDirectories[x]);
            }

            // Copy to a string array.
            string[] relativeParts = new string[relativePath.Count];
            relativePath.CopyTo(relativeParts, 0);

            // Return combined path.
            return string.Join(Path.DirectorySeparatorChar + "", relativeParts);
        }

        public static string GetShortPath(string pathname)
        {
            if (pathname == null)
            {
                return string.Empty;
            }

            // Longer paths become "..." plus their last 21 characters, exactly 24 in all; a
            // 30-character path keeps characters 9 to 29.
            if (pathname.Length > 24)
            {
                pathname = "..." + pathname.Substring(pathname.Length - 24 + 3);
            }
            return pathname;
        }

        /// <summary>
        /// FileにPathを結合
        /// </summary>
        public static string GetCombinePath(string pathA, string filename)
        {
            string retFilename;
            // Only the bare root skips the extra separator: "\" and "a.txt" give "\a.txt", while
            // "\Data" gives "\Data\a.txt". A backslash is used whatever the platform separator is.
            if (pathA == @"\")
            {
                retFilename = pathA + filename;
            }
            else
            {
                retFilename = pathA + @"\" + filename;
            }
            return retFilename;
        }

        public static string USBMemoryPath
        {
            get { return "ハード ディスク"; }
        }

        /// <summary>
        /// USBメモリの判定をQi対応のものに変更。
        /// 従来の判定してりかん場合は："ハード ディスク
        /// QI対応時の判定                :"ハード ディスク２
        /// </summary>
        /// <returns>USBメモリのフォルダ名</returns>
        /// <remarks>
        /// "ハード ディスク"が読み取り専用とされているため、
        /// そのフォルダに"__IAMUSB.CFG"と言うファイルがあるかどうかで、
        /// USBメモリパスを判定。
        /// </remarks>
        private static string GetUSBMemoryPathForQi()
        {
            string usbMemory = "ハード ディスク";
            // The marker file is looked up under the folder name alone, without USBMemoryPathHead;
            // its presence switches the result to the name with "2" appended.
            string filePath = System.IO.Path.Combine(usbMemory, "__IAMUSB.CFG");
            if (System.IO.File.Exists(filePath) == false)
            {
                return  usbMemory;
            }
            else
            {
                return usbMemory + "2";
            }
        }

        public static string USBMemoryName
        {
            get { return "USBメモリ"; }
        }

        public static string USBMemoryPathHead
        {
            get { return @"\"; }
        }

        public static string USBBackupPath
        {
            // Derived from USBMemoryPath, so changing that property moves this backup path too.
            get { return @"\" + USBMemoryPath + @"\NTTS\Job"; }
        }

        public static string EQUBackupPath
        {
            get { return @"\My Documents\_BackupJob"; }
        }

        /// <summary>
        /// USBメモリが接続されたかどうか
        /// </summary>
        /// <returns>USBメモリが接続された場合true</returns>
        public static bool CheckUSBConnect()
        {
            string usbFullpath = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
            // Only direct subfolders of the root are listed, and CompareTo is culture-aware and
            // case-sensitive, so the folder must match USBMemoryPathHead + USBMemoryPath exactly.
            string[] subDirs = System.IO.Directory.GetDirectories(PathUtility.USBMemoryPathHead);
            foreach (string subdir in subDirs)
            {
                if (0 == subdir.CompareTo(usbFullpath))
                {
                    DirectoryInfo di = new DirectoryInfo(usbFullpath);
                    try
                    {
                        // Listing the files is only an access probe: an IOException means not
                        // connected, while other exception types reach the caller.
                        foreach (System.IO.FileInfo fi in di.GetFiles())
                        {
                        }
                    }
                    catch (System.IO.IOException)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// フルパスから USBMemoryName を USBMemoryPath へ置換。
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        public static string ChangeUSBPath(string fullPath)
        {
            // USBMemoryName を USBMemoryPath に変更
            int find = fullPath.IndexOf(USBMemoryName);
            // Only the first occurrence is replaced, because Replace is limited to the range
            // starting at find with the name's length. fullPath must not be null, since IndexOf is
            // called on it.
            if (find > -1)
            {
                StringBuilder stbFullPath = new StringBuilder(fullPath);
                StringBuilder stbReplace = stbFullPath.Replace(USBMemoryName, USBMemoryPath, find, USBMemoryName.Length);
                return stbReplace.ToString();
            }

            return fullPath;
        }

        /// <summary>
        /// フルパスから USBMemoryPath を USBMemoryName へ置換。
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        public static string ChangeUSBName(string fullPath)
        {
            // USBMemoryPath を USBMemoryName に変更
            int find = fullPath.IndexOf(USBMemoryPath);
            // Same single-occurrence rule as ChangeUSBPath, in the opposite direction.
            if (find > -1)
            {
                StringBuilder stbFullPath = new StringBuilder(fullPath);
                StringBuilder stbReplace = stbFullPath.Replace(USBMemoryPath, USBMemoryName, find, USBMemoryPath.Length);
                return stbReplace.ToString();
            }

            return fullPath;
        }
    }
}
