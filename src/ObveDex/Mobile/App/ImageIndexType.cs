namespace ObveDex.Mobile.App
{
    // 出来形管理のコンボボックス・リストのアイコン番号
    public enum ImageIndexType
    {
        /// <summary>
        /// 計測済み（未計測は 0、確認の未計測は 1: RecordModuleData.GetNomsrIconIndex）
        /// </summary>
        Measured = 2
    }
}
