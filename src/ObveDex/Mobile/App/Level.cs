/*
 * Named integer levels with explicit values 0 to 7; Class22 is 7, numbered after User2 rather than
 * next to Class2.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Şİ¼Şà‚É‚æ‚é‹N“®ƒŒƒxƒ‹
    /// ×Ş°À»ŞSV¼ŞÝ“à‚Ådefine’è‹`‚µ‚Ä‚¢‚é‚à‚Ì‚Æİ¸Šˆ‚¾‚ª‚¿‚ª‚¤
    /// ‚±‚¿‚ç‚àİ¸Šˆ
    /// </summary>
    public enum Level
    {
        UNKNOWN = 0,
        Class1 = 1,
        Class2 = 2,
        Class3 = 3,
        Class4 = 4,
        User1 = 5,
        User2 = 6,
        Class22 = 7,
    }
}
