using System;
using System.Text;

namespace ObveDex.Mobile.DataExchange.RemoteFile
{
    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Zmodem書き込み時の通知。
    /// </summary>
    /// <param name="name">ファイル名</param>
    /// <param name="size">ファイルサイズ</param>
    /// <returns>書き込んだデータ数</returns>
    ///////////////////////////////////////////////////////////////////////////
    public delegate UInt32 ZWriteFileCallback(StringBuilder name, int size);
    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// ReportProgressDelegate。
    /// </summary>
    /// <param name="size">転送するサイズ</param>
    /// <param name="transferred">転送された比</param>
    /// <remarks>ReportProgressDelegate</remarks>
    ///////////////////////////////////////////////////////////////////////////
    public delegate void ZProgressReportCallback(long size, long transferred);

}
