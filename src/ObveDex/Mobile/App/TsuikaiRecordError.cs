namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ‰Á‘®ÌŞÙ—İ’ËÞØ»²ÍŞÌà¯¸ÃŞ¨¸(à²ÌŞİã‰º)
    /// </summary>
    public enum TsuikaiRecordError
    {
        /// <summary>
        /// µ°À—L‚è‚¹‚¸‚»‚Ì‘¼ƒGƒ‰[
        /// </summary>
        Error_InvalidInputData = -3,

        /// <summary>
        /// ³ÍŞºÝ°À–¼‚ª“¯‚¶‚à‚Ì‚ª‚ ‚é
        /// </summary>
        Error_SameWithOtherPointName = -2,

        /// <summary>
        /// ŒvŒabcd‚Æ“¯‚¶ƒ|ƒCƒ“ƒg–¼‚ğİ’èè—æ
        /// </summary>
        Error_SameWithStationName = -1,

        /// <summary>
        /// ³í
        /// </summary>
        OK = 0,

        /// <summary>
        /// ‘O‰ñİ’èƒf[ƒ^¶³Ø½«‚Ü‚½‚ÍRecorde‚ğ‰Ÿ‚µ‚Ä‚¢‚È‚¢(‰Á‘®ÌŞÙCOGOİ’è—p)
        /// </summary>
        BeforeRecord = 1
    };
}
