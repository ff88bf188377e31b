namespace ObveDex.Mobile.App
{
    /// <summary>横断データの有無</summary>
    public enum XSectionPresence
    {
        /// <summary>横断データなし</summary>
        NoExists = -999,
    }
}
