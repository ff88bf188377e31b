namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 出来形管理対象(FormCtrlTarget)の BuildFormID に入れる特別な値。
    /// 実際の BuildFormID (IDENTITY) は 1 から始まるので、これらとは重ならない。
    /// </summary>
    public enum BuildFormAttribute
    {
        Invalid = -1,           // 未登録 (最初の構成点が見つかった時点で登録する)
        ExistingOfTarget = 0,   // 構築形状に結び付かない管理対象
    }
}
