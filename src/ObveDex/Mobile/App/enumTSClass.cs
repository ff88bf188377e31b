namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 器械の種類(選べる観測区分が変わる)
    /// </summary>
    public enum enumTSClass
    {
        /// <summary>1～4級と User1/User2</summary>
        HighRapidSettings,
        /// <summary>2～4級と User1/User2</summary>
        Pulsar,
        /// <summary>4級と User1/User2</summary>
        RapidSettings,
    }
}
