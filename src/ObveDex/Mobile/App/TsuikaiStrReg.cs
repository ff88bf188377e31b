/*
 * Observer, at index zero, is the only string register defined.
 */
namespace ObveDex.Mobile.App
{
    // 出来形文字列型レジスタ定義
    public enum TsuikaiStrReg
    {
        Observer = 0,   // 観測者名
    }
}
