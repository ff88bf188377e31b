/*
 * Kinds of data stream; NONE comes first, so it is the default value 0.
 */
namespace ObveDex.Mobile.DataExchange
{
    #region StreamType
    public enum StreamType
    {
        NONE,
        File,
        Serial,
        RemoteFile,
    }
    #endregion
}
