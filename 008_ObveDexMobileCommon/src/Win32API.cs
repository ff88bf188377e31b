using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// OS の API 呼び出しをまとめたクラス。
    /// Mono WinForms 上で動くよう、ウィンドウメッセージは WinForms のメッセージキューへ、
    /// ファイル情報は .NET の API へ渡します。
    /// </summary>
    public static class Win32API
    {
        #region 構造体

        [StructLayout(LayoutKind.Sequential)]
        public struct VS_FIXEDFILEINFO
        {
            public uint dwFileVersionMS;
            public uint dwFileVersionLS;
        }

        #endregion

        #region ウィンドウメッセージ

        private static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");

        private static readonly Type Msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");

        private static object CallXplatUI(string name, IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            MethodInfo method = XplatUI.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, new Type[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null);
            return method.Invoke(null, new object[] { hWnd, Enum.ToObject(Msg, (int)msg), (IntPtr)wParam, (IntPtr)lParam });
        }

        /// <summary>
        /// ウィンドウへメッセージを送り、処理されるまで待ちます。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            if (hWnd == IntPtr.Zero)
                return 0;
            return (int)((IntPtr)CallXplatUI("SendMessage", hWnd, msg, wParam, lParam)).ToInt64();
        }

        /// <summary>
        /// ウィンドウのメッセージキューへメッセージを置き、すぐに戻ります。
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            if (hWnd == IntPtr.Zero)
                return false;
            return (bool)CallXplatUI("PostMessage", hWnd, msg, wParam, lParam);
        }

        #endregion

        #region GDI

        [DllImport("gdiplus", EntryPoint = "GdipDisposeImage")]
        private static extern int GdipDisposeImage(IntPtr image);

        /// <summary>
        /// GetHbitmap で作ったビットマップを解放します(Mono ではGDI+のイメージ)。
        /// </summary>
        public static bool DeleteObject(IntPtr hObject)
        {
            return GdipDisposeImage(hObject) == 0;
        }

        #endregion

        #region ファイル情報

        /// <summary>
        /// 実行中のプログラムのファイル名を取得します。
        /// </summary>
        public static int GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize)
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? typeof(Win32API).Assembly;
            string path = entry.Location;
            if (path.Length >= nSize)
                path = path.Substring(0, nSize - 1);
            lpFilename.Length = 0;
            lpFilename.Append(path);
            return path.Length;
        }

        public static int GetFileVersionInfoSize(string lptstrFilename, out IntPtr lpdwHandle)
        {
            lpdwHandle = IntPtr.Zero;
            return Marshal.SizeOf(typeof(VS_FIXEDFILEINFO));
        }

        /// <summary>
        /// ファイルのバージョンを lpData へ VS_FIXEDFILEINFO として書き込みます。
        /// </summary>
        public static bool GetFileVersionInfo(string lptstrFilename, IntPtr dwHandle, int dwLen, IntPtr lpData)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(lptstrFilename);
            VS_FIXEDFILEINFO fixedInfo = new VS_FIXEDFILEINFO();
            fixedInfo.dwFileVersionMS = (uint)((info.FileMajorPart << 16) | info.FileMinorPart);
            fixedInfo.dwFileVersionLS = (uint)((info.FileBuildPart << 16) | info.FilePrivatePart);
            Marshal.StructureToPtr(fixedInfo, lpData, false);
            return true;
        }

        /// <summary>
        /// GetFileVersionInfo のデータから値を取り出します(ルート"\"は VS_FIXEDFILEINFO)。
        /// </summary>
        public static bool VerQueryValue(IntPtr pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen)
        {
            lplpBuffer = pBlock;
            puLen = (uint)Marshal.SizeOf(typeof(VS_FIXEDFILEINFO));
            return lpSubBlock == @"\";
        }

        #endregion
    }
}
