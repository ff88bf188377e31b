/*
 * Offers Win32-style functions whose bodies run on WinForms and .NET. Window messages go by
 * reflection through Mono's internal XplatUI type, except two combo box messages, which are
 * handled on the ComboBox itself. The SIP calls read and write two static fields. GetDC and
 * ReleaseDC share a lock-guarded table from HDC to Graphics. File, disk and version calls use
 * DriveInfo, Assembly and FileVersionInfo. Version numbers are written in the VS_FIXEDFILEINFO
 * layout, which VerQueryValue then points back to.
 */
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

        /// <summary>
        /// Only the two version words exist, so GetFileVersionInfo writes 8 bytes and VerQueryValue
        /// reports that size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VS_FIXEDFILEINFO
        {
            public uint dwFileVersionMS;
            public uint dwFileVersionLS;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// ソフトウェア入力パネル(SIP)の情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SIPINFO
        {
            /// <summary>
            /// This class stores the struct whole and reads none of its fields; SipGetInfo keeps
            /// the caller's cbSize.
            /// </summary>
            public uint cbSize;
            public uint fdwFlags;
            public RECT rcVisibleDesktop;
            public RECT rcSipRect;
            public uint dwImDataSize;
            public IntPtr pvImData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CLSID
        {
            public int Data1;
            public short Data2;
            public short Data3;
            /// <summary>
            /// Marshals as eight inline bytes, so the array must hold eight when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data4;
        }

        /// <summary>
        /// 入力メソッドの列挙情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct IMENUMINFO
        {
            /// <summary>
            /// Fixed 32-character Unicode buffer in the marshalled layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szName;
            public CLSID clsid;
        }

        #endregion

        #region 定数

        /// <summary>コンボボックスのリストが開いているか(CB_GETDROPPEDSTATE)</summary>
        public const uint CB_GETDROPPEDSTATE = 0x0157;

        /// <summary>コンボボックスのリストを開閉する(CB_SHOWDROPDOWN)</summary>
        public const uint CB_SHOWDROPDOWN = 0x014F;

        /// <summary>縦スクロールバーの幅(SM_CXVSCROLL)</summary>
        public static int ScrollBarWidth
        {
            get { return SystemInformation.VerticalScrollBarWidth; }
        }

        #endregion

        #region ウィンドウメッセージ

        /// <summary>
        /// Looked up by name in the WinForms assembly; GetType gives null if the assembly has no
        /// such type, and CallXplatUI needs both types.
        /// </summary>
        private static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");

        private static readonly Type Msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");

        private static object CallXplatUI(string name, IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            // Resolved on every call by exact name and the parameter list (IntPtr, Msg, IntPtr,
            // IntPtr), static public or non-public.
            MethodInfo method = XplatUI.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, new Type[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The message number becomes a Msg enum value, and wParam and lParam are converted to
            // IntPtr.
            return method.Invoke(null, new object[] { hWnd, Enum.ToObject(Msg, (int)msg), (IntPtr)wParam, (IntPtr)lParam });
        }

        /// <summary>
        /// ウィンドウへメッセージを送り、処理されるまで待ちます。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            // A zero handle returns 0 without dispatching.
            if (hWnd == IntPtr.Zero)
                return 0;
            // Mono のコンボボックスは CB_ メッセージを処理しないので、コントロールで行います。
            ComboBox comboBox = Control.FromHandle(hWnd) as ComboBox;
            // FromHandle finds only managed controls, so other windows and non-combo controls skip
            // both branches.
            if (comboBox != null && msg == CB_GETDROPPEDSTATE)
                return comboBox.DroppedDown ? 1 : 0;
            if (comboBox != null && msg == CB_SHOWDROPDOWN)
            {
                // Any nonzero wParam opens the list; zero closes it.
                comboBox.DroppedDown = (wParam != 0);
                return 1;
            }
            // The IntPtr result is narrowed to int through ToInt64.
            return (int)((IntPtr)CallXplatUI("SendMessage", hWnd, msg, wParam, lParam)).ToInt64();
        }

        /// <summary>
        /// ウィンドウのメッセージキューへメッセージを置き、すぐに戻ります。
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            if (hWnd == IntPtr.Zero)
                return false;
            // The reflected result is unboxed as bool.
            return (bool)CallXplatUI("PostMessage", hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// フォーム(またはコントロール)の中でフォーカスを持つコントロールを返します。
        /// </summary>
        public static Control GetFocusedControl(Control parent)
        {
            Control focused = null;
            Control control = parent;
            // Follows ActiveControl down nested containers: Form, then an unfocused UserControl,
            // then a focused TextBox returns the TextBox. If nothing in the chain is Focused, the
            // deepest active control is returned, or null when parent has none.
            while (control != null)
            {
                if (control.Focused)
                    return control;
                ContainerControl container = control as ContainerControl;
                control = (container != null) ? container.ActiveControl : null;
                if (control != null)
                    focused = control;
            }
            return focused;
        }

        /// <summary>
        /// コントロールを含むフォームを返します。
        /// </summary>
        public static Form FindForm(Control control)
        {
            return (control != null) ? control.FindForm() : null;
        }

        #endregion

        #region SIP

        private static SIPINFO m_SipInfo;

        private static Guid m_CurrentIM = Guid.Empty;

        /// <summary>
        /// SIP の状態を取得します(デスクトップには SIP がないので、設定された状態を返します)。
        /// </summary>
        public static bool SipGetInfo(ref SIPINFO pSipInfo)
        {
            // Copies the stored state but keeps the caller's cbSize; before any SipSetInfo the
            // state is a default struct.
            uint size = pSipInfo.cbSize;
            pSipInfo = m_SipInfo;
            pSipInfo.cbSize = size;
            return true;
        }

        public static bool SipSetInfo(ref SIPINFO pSipInfo)
        {
            // Shared static state, written with no lock.
            m_SipInfo = pSipInfo;
            return true;
        }

        public static bool SipGetCurrentIM(ref Guid pClsid)
        {
            pClsid = m_CurrentIM;
            return true;
        }

        public static bool SipSetCurrentIM(byte[] pClsid)
        {
            // new Guid(byte[]) needs exactly 16 bytes and throws otherwise.
            m_CurrentIM = new Guid(pClsid);
            return true;
        }

        #endregion

        #region GDI

        private static readonly System.Collections.Generic.Dictionary<IntPtr, System.Drawing.Graphics> m_DCs = new System.Collections.Generic.Dictionary<IntPtr, System.Drawing.Graphics>();

        /// <summary>
        /// 文字の計測などに使うデバイスコンテキストを返します(画面の代わりに 96dpi のビットマップ)。
        /// </summary>
        public static IntPtr GetDC(IntPtr hWnd)
        {
            // hWnd is ignored. Each call makes a new 1×1 bitmap Graphics and takes its HDC, which
            // blocks other use of that Graphics until ReleaseDC.
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
            IntPtr hdc = graphics.GetHdc();
            // The table lets ReleaseDC find the Graphics that owns the HDC.
            lock (m_DCs)
                m_DCs[hdc] = graphics;
            return hdc;
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            System.Drawing.Graphics graphics;
            lock (m_DCs)
            {
                // An HDC not made by GetDC, or already released, returns 0.
                if (!m_DCs.TryGetValue(hDC, out graphics))
                    return 0;
                m_DCs.Remove(hDC);
            }
            // Runs outside the lock after the entry is removed, so a second ReleaseDC for the same
            // HDC returns 0 instead of releasing again.
            graphics.ReleaseHdc(hDC);
            graphics.Dispose();
            return 1;
        }

        [DllImport("gdiplus", EntryPoint = "GdipDisposeImage")]
        private static extern int GdipDisposeImage(IntPtr image);

        /// <summary>
        /// GetHbitmap で作ったビットマップを解放します(Mono ではGDI+のイメージ)。
        /// </summary>
        public static bool DeleteObject(IntPtr hObject)
        {
            // GDI+ returns status 0 (Ok) on success, and the handle must be a GDI+ image.
            return GdipDisposeImage(hObject) == 0;
        }

        #endregion

        #region ファイル情報

        /// <summary>
        /// path を含むドライブの空き容量と全容量をバイトで返します。
        /// </summary>
        public static bool GetDiskFreeSpaceEx(string path, ref ulong freeBytesAvailable, ref ulong totalBytes, ref ulong totalFreeBytes)
        {
            System.IO.DriveInfo drive = FindDrive(path);
            if (drive == null)
                return false;
            // Bytes; when no ready drive matches, false is returned and the ref values keep their
            // old contents.
            freeBytesAvailable = (ulong)drive.AvailableFreeSpace;
            totalBytes = (ulong)drive.TotalSize;
            totalFreeBytes = (ulong)drive.TotalFreeSpace;
            return true;
        }

        /// <summary>
        /// プログラムのあるドライブ（装置のフラッシュ）の容量をMBで返します。取得できなければ0。
        /// </summary>
        public static ulong GetFlashSize()
        {
            System.IO.DriveInfo drive = FindDrive(AppDomain.CurrentDomain.BaseDirectory);
            // Integer division by 1048576 (1024 × 1024) drops any partial megabyte.
            return (drive == null) ? 0UL : (ulong)drive.TotalSize / 1048576UL;
        }

        private static System.IO.DriveInfo FindDrive(string path)
        {
            System.IO.DriveInfo found = null;
            // Relative paths resolve against the current directory.
            string full = System.IO.Path.GetFullPath(path);
            foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName;
                // Keeps the ready drive with the longest matching root, so "/media/card/a" picks a
                // "/media/card/" mount over "/".
                if (drive.IsReady && full.StartsWith(root) && (found == null || root.Length > found.RootDirectory.FullName.Length))
                    found = drive;
            }
            return found;
        }

        /// <summary>
        /// 実行中のプログラムのファイル名を取得します。
        /// </summary>
        public static int GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize)
        {
            // Falls back to this assembly when there is no entry assembly; hModule is ignored.
            Assembly entry = Assembly.GetEntryAssembly() ?? typeof(Win32API).Assembly;
            string path = entry.Location;
            // Leaves room for a terminator: with nSize 10, a 15-character path is cut to 9
            // characters, and 9 is returned.
            if (path.Length >= nSize)
                path = path.Substring(0, nSize - 1);
            lpFilename.Length = 0;
            lpFilename.Append(path);
            return path.Length;
        }

        public static int GetFileVersionInfoSize(string lptstrFilename, out IntPtr lpdwHandle)
        {
            lpdwHandle = IntPtr.Zero;
            // Size of the two-uint layout, 8 bytes, which callers allocate before
            // GetFileVersionInfo.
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
            // lpData must hold at least the 8 bytes that GetFileVersionInfoSize returned.
            Marshal.StructureToPtr(fixedInfo, lpData, false);
            return true;
        }

        /// <summary>
        /// GetFileVersionInfo のデータから値を取り出します(ルート"\"は VS_FIXEDFILEINFO)。
        /// </summary>
        public static bool VerQueryValue(IntPtr pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen)
        {
            // Always points at the start of the block, and only the root query "\" returns true.
            lplpBuffer = pBlock;
            puLen = (uint)Marshal.SizeOf(typeof(VS_FIXEDFILEINFO));
            return lpSubBlock == @"\";
        }

        #endregion

        #region Focus

        /// <summary>
        /// ウィンドウにフォーカスを移し、それまでフォーカスを持っていたウィンドウを返します。
        /// </summary>
        public static IntPtr SetFocus(IntPtr hWnd)
        {
            Form active = Form.ActiveForm;
            // The previous focus is taken before Focus runs; afterwards it would be the target.
            Control previous = (active != null) ? GetFocusedControl(active) : null;
            Control target = Control.FromHandle(hWnd);
            // A handle with no managed control leaves focus unchanged but still returns the
            // previous handle.
            if (target != null)
                target.Focus();
            return (previous != null) ? previous.Handle : IntPtr.Zero;
        }

        #endregion

        #region キャプチャ

        /// <summary>
        /// マウスをキャプチャしているウィンドウのハンドルを返します(開いているフォームの中から探し、無ければ IntPtr.Zero)。
        /// </summary>
        public static IntPtr GetCapture()
        {
            // Searches open forms in order and returns the handle of the first capturing control
            // found.
            foreach (Form form in Application.OpenForms)
            {
                Control control = FindCapture(form);
                if (control != null)
                    return control.Handle;
            }
            return IntPtr.Zero;
        }

        private static Control FindCapture(Control parent)
        {
            // Depth-first, parent before children; the first match ends the search.
            if (parent.Capture)
                return parent;
            foreach (Control child in parent.Controls)
            {
                Control control = FindCapture(child);
                if (control != null)
                    return control;
            }
            return null;
        }

        #endregion
    }
}
