namespace TorviTra.Enums
{
    /// <summary>
    /// 文字方向 (保存値 StrDirection)
    /// </summary>
    public enum StrDirectionEnum
    {
        /// <summary>横組み</summary>
        HORIZONTAL = 0,
        /// <summary>縦組み</summary>
        VERTICAL = 1
    }
}
