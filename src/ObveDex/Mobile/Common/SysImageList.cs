/*
 * Supplies a small-icon image list holding two blank 16×16 images. It picks index 0 for paths that
 * exist as directories and 1 for everything else.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// ファイル・フォルダのアイコンのイメージリスト(0:フォルダ、1:ファイル)。
    /// </summary>
    public class SysImageList
    {
        private ImageList m_ImageList = new ImageList();

        public SysImageList()
        {
            // Adds index 0, then index 1; IconIndex depends on this order.
            m_ImageList.Images.Add(new Bitmap(16, 16));
            m_ImageList.Images.Add(new Bitmap(16, 16));
        }

        public SysImageListHelper.SysImageListSize ImageListSize
        {
            get { return SysImageListHelper.SysImageListSize.smallIcons; }
        }

        public IntPtr Handle
        {
            get { return m_ImageList.Handle; }
        }

        public int IconIndex(string fileName, bool forceLoadFromDisk)
        {
            return IconIndex(fileName, forceLoadFromDisk, SysImageListHelper.ShellIconStateConstants.ShellIconStateNormal);
        }

        public int IconIndex(string fileName, bool forceLoadFromDisk, SysImageListHelper.ShellIconStateConstants iconState)
        {
            // forceLoadFromDisk and iconState are ignored, and missing paths and files both get 1.
            return Directory.Exists(fileName) ? 0 : 1;
        }
    }
}
