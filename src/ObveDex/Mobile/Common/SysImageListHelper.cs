/*
 * Attaches a system image list to a ListView or TreeView window by sending the list's handle to
 * the given window handle through Win32API.SendMessage. The list's ImageListSize and the
 * forStateImages flag choose which image slot gets it. The flag enums hold shell icon-state and
 * ImageList draw values, which callers can combine bitwise.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.Common
{
	public class SysImageListHelper
	{
		public enum SysImageListSize
		{
			largeIcons,
			smallIcons,
			extraLargeIcons
		}

		[Flags]
		public enum ShellIconStateConstants
		{
			ShellIconStateNormal = 0,
			ShellIconStateLinkOverlay = 32768,
			ShellIconStateSelected = 65536,
			ShellIconStateOpen = 2,
			ShellIconAddOverlays = 32
		}

		/// <summary>
		/// ILD_NORMAL is zero, so it has no bit of its own and testing it with HasFlag is always
		/// true.
		/// </summary>
		[Flags]
		public enum ImageListDrawItemConstants
		{
			ILD_NORMAL = 0,
			ILD_TRANSPARENT = 1,
			ILD_BLEND25 = 2,
			ILD_SELECTED = 4,
			ILD_MASK = 0x10,
			ILD_IMAGE = 0x20,
			ILD_ROP = 0x40,
			ILD_PRESERVEALPHA = 0x1000,
			ILD_SCALE = 0x2000,
			ILD_DPISCALE = 0x4000
		}

		/// <summary>
		/// ILS_NORMAL is likewise zero, so it only means that no other state bit is set.
		/// </summary>
		[Flags]
		public enum ImageListDrawStateConstants
		{
			ILS_NORMAL = 0,
			ILS_GLOW = 1,
			ILS_SHADOW = 2,
			ILS_SATURATE = 4,
			ILS_ALPHA = 8
		}

		private const int LVM_FIRST = 4096;

		private const int LVM_SETIMAGELIST = 4099;

		private const int LVSIL_NORMAL = 0;

		private const int LVSIL_SMALL = 1;

		private const int LVSIL_STATE = 2;

		private const int TV_FIRST = 4352;

		private const int TVM_SETIMAGELIST = 4361;

		private const int TVSIL_NORMAL = 0;

		private const int TVSIL_STATE = 2;

		/// <summary>
		/// 4099 is LVM_SETIMAGELIST (LVM_FIRST + 3). wParam 0, 1 and 2 are LVSIL_NORMAL,
		/// LVSIL_SMALL and LVSIL_STATE. forStateImages takes priority over the small-icon choice.
		/// </summary>
		public static void SetListViewImageList(IntPtr hwnd, ListView listView, SysImageList sysImageList, bool forStateImages)
		{
			IntPtr wParam = (IntPtr)LVSIL_NORMAL;
			// Only smallIcons selects LVSIL_SMALL. largeIcons and extraLargeIcons both stay on
			// LVSIL_NORMAL unless state images are requested.
			if (sysImageList.ImageListSize == SysImageListSize.smallIcons)
			{
				wParam = (IntPtr)LVSIL_SMALL;
			}
			if (forStateImages)
			{
				wParam = (IntPtr)LVSIL_STATE;
			}
			Win32API.SendMessage(hwnd, LVM_SETIMAGELIST, (uint)(int)wParam, (uint)(int)sysImageList.Handle);
		}

		/// <summary>
		/// 4361 is TVM_SETIMAGELIST (TV_FIRST + 9). Only TVSIL_NORMAL (0) or TVSIL_STATE (2) is
		/// sent, whatever the list's icon size.
		/// </summary>
		public static void SetTreeViewImageList(IntPtr hwnd, TreeView treeView, SysImageList sysImageList, bool forStateImages)
		{
			IntPtr wParam = (IntPtr)TVSIL_NORMAL;
			if (forStateImages)
			{
				wParam = (IntPtr)TVSIL_STATE;
			}
			Win32API.SendMessage(hwnd, TVM_SETIMAGELIST, (uint)(int)wParam, (uint)(int)sysImageList.Handle);
		}
	}
}
