/*
 * Enum for text kinds; ASCII is zero, so an unset field is ASCII.
 */
namespace ObveDex.Mobile.UIParts
{
    public enum StringType
    {
        /// <summary>ASCIIのみ</summary>
        ASCII,
        /// <summary>2byte文字列を許可</summary>
        TwoByte
    }
}
