namespace TorviTra.Enums
{
    /// <summary>
    /// ツールボタンで選ばれている編集モード
    /// </summary>
    public enum EditStatusEnum
    {
        /// <summary>選択</summary>
        CURSOR,
        /// <summary>ハンド (スクロール)</summary>
        HAND,
        /// <summary>固定文字</summary>
        JALDAREL_STRING,
        /// <summary>可変文字</summary>
        JALDAREL_V_STRING,
        /// <summary>ブロック</summary>
        BLOCK,
        /// <summary>固定画像</summary>
        JALDAREL_PICTURE,
        /// <summary>可変画像</summary>
        JALDAREL_V_PICTURE,
        /// <summary>罫線</summary>
        JALDAREL_RULEDLINE
    }
}
