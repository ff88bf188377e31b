/*
 * Carries the raw bytes of a remote command that was not recognised, keyword included, to
 * subscribers through the matching handler delegate.
 */
#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// 未知のリモートコマンドを受信したイベントのデータ
    /// </summary>
    public class UnknownRemoteCommandEventArgs : EventArgs
    {
        /// <summary>
        /// UnknownRemoteCommandEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="command">キーワードを含むデータ部</param>
        public UnknownRemoteCommandEventArgs(byte[] command)
        {
            // Only the array reference is stored, so later changes to the caller's array show
            // through Command.
            this.Command = command;
        }

        /// <summary>
        /// キーワードを含むデータ部を取得します。
        /// </summary>
        public byte[] Command { get; private set; }
    }

    public delegate void UnknownRemoteCommandEventHandler(object sender, UnknownRemoteCommandEventArgs e);
}
