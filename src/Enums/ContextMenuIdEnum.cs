/*
 * Several MainFrame Edit-menu items store one of these members in Tag and share
 * contextMenuToolStripMenuItem_Click as their click handler.
 */
namespace TorviTra.Enums
{
    /// <summary>
    /// コンテキストメニューの項目
    /// </summary>
    public enum ContextMenuIdEnum
    {
        /// <summary>属性の編集</summary>
        PROP,
        /// <summary>子属性の編集</summary>
        SELECT_CHILDITEM,
        DELETE,
        /// <summary>
        /// The three SOTAI members back the relative-selection items: all, vertical only,
        /// horizontal only.
        /// </summary>
        SELECT_SOTAI_ALL,
        SELECT_SOTAI_TATE_ONLY,
        SELECT_SOTAI_YOKO_ONLY,
        UP_LAYER,
        DOWN_LAYER,
        CONVERT_KAHEN,
        CONVERT_KOTEI,
        LEFT_ARRANGE,
        RIGHT_ARRANGE,
        UP_ARRANGE,
        DOWN_ARRANGE,
        YOKO_INTERVAL_ARRANGE,
        TATE_INTERVAL_ARRANGE,
        BLOCK,
        RELEASE_BLOCK,
        DELETE_BLOCK
    }
}
