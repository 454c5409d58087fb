namespace TorviTra.Enums
{
    /// <summary>
    /// 部品リストの並び順
    /// </summary>
    public enum SortTypeEnum
    {
        /// <summary>クリック判定順 (前面から)</summary>
        CLICK,
        /// <summary>描画順 (背面から)</summary>
        DRAW
    }
}
