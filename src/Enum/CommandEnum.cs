namespace TorviTra.Enum
{
    /// <summary>
    /// アンドゥ・リドゥに登録する操作
    /// </summary>
    public enum CommandEnum
    {
        ADD,
        DELETE,
        MODIFY,
        MOVE,
        /// <summary>ページ属性の変更 (Dto は JaldarelPageDto)</summary>
        PAGE_CHANGE,
        CREATE_BLOCK,
        RELEASE_BLOCK,
        DELETE_BLOCK,
        /// <summary>下地画像の変更 (Dto は JaldarelShitajiInfoDto)</summary>
        SHITAJI_CHANGE
    }
}
