/*
 * Scales pixel sizes and positions for screen density through the native MiscParts.dll, and
 * reports the DPI and a coarse display class. DPI, Type, ChangeSizeX/Y and GetWidth/Height first
 * check DesignSupport.IsDesignMode and, in design mode, return their input unchanged, 96 DPI or
 * VGA without calling the library. NewSize and NewLocation call the native functions regardless of
 * IsDesignMode.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.Common
{
	public static class DPITool
	{
		/// <summary>
		/// Cdecl entry points in MiscParts.dll, taking and returning pixel values as ints.
		/// </summary>
		private static class DllImportMiscParts
		{
			[DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
			internal static extern int ChangeSizeX(int x);

			[DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
			internal static extern int ChangeSizeY(int y);

			[DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
			internal static extern int DpiX();

			[DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
			internal static extern int GetWidth(int width);

			[DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
			internal static extern int GetHeight(int height);
		}

		public enum DisplayType
		{
			QVGA,
			VGA,
			/// <summary>PC の画面(呼び出し側が比べる値。Type はこの値を返さない)</summary>
			PC
		}

		public static int DPI
		{
			get
			{
				if (!DesignSupport.IsDesignMode)
				{
					return DllImportMiscParts.DpiX();
				}
				return 96;
			}
		}

		/// <summary>
		/// A DPI of 192 counts as VGA and every other DPI as QVGA.
		/// </summary>
		public static DisplayType Type
		{
			get
			{
				if (DesignSupport.IsDesignMode)
				{
					return DisplayType.VGA;
				}
				if (DllImportMiscParts.DpiX() == 192)
				{
					return DisplayType.VGA;
				}
				return DisplayType.QVGA;
			}
		}

		public static int ChangeSizeX(int x)
		{
			if (!DesignSupport.IsDesignMode)
			{
				return DllImportMiscParts.ChangeSizeX(x);
			}
			return x;
		}

		public static int ChangeSizeY(int y)
		{
			if (!DesignSupport.IsDesignMode)
			{
				return DllImportMiscParts.ChangeSizeY(y);
			}
			return y;
		}

		public static int GetWidth(int width)
		{
			if (!DesignSupport.IsDesignMode)
			{
				return DllImportMiscParts.GetWidth(width);
			}
			return width;
		}

		public static int GetHeight(int height)
		{
			if (!DesignSupport.IsDesignMode)
			{
				return DllImportMiscParts.GetHeight(height);
			}
			return height;
		}

		public static Size NewSize(int width, int height)
		{
			return new Size(DllImportMiscParts.ChangeSizeX(width), DllImportMiscParts.ChangeSizeY(height));
		}

		public static Size NewSize(Size size)
		{
			return new Size(DllImportMiscParts.ChangeSizeX(size.Width), DllImportMiscParts.ChangeSizeY(size.Height));
		}

		public static Point NewLocation(int x, int y)
		{
			return new Point(DllImportMiscParts.ChangeSizeX(x), DllImportMiscParts.ChangeSizeY(y));
		}

		public static Point NewLocation(Point point)
		{
			return new Point(DllImportMiscParts.ChangeSizeX(point.X), DllImportMiscParts.ChangeSizeY(point.Y));
		}
	}
}
