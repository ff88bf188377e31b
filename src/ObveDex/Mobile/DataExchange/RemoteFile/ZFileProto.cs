using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.DataExchange.RemoteFile
{
    /// P/Invoke用コールバックの定義 ///

    // データ処理の進捗状況を返すコールバック
    [UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void ZProgressReportCallback(UInt32 processedSize, UInt32 fileSize);


    // ファイルデータ書き込みのコールバック
    [UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate Int32 ZWriteFileCallback(UInt32 dataSize);
}
