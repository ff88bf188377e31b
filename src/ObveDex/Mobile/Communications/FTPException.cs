#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// FTPExceptionクラスは、FTP通信に失敗した場合に使用する例外クラスです。
    /// </summary>
    public class FTPException : Exception
    {
        #region Constructor

        /// <summary>
        /// FTPExceptionの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message"></param>
        internal FTPException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// FTPExceptionの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        internal FTPException(string message, Exception ex)
            : base(message, ex)
        {
        }

        #endregion
    }
}
