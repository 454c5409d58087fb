namespace TorviTra.Enum
{
    /// <summary>
    /// ページの向き (保存値 PAGEDIRC)
    /// </summary>
    public enum PageDirectionEnum
    {
        ALIGN = 0
    }
}
