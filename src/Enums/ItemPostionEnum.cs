/*
 * Hit-test result for the cursor over an item, with one member per edge and corner handle.
 */
namespace TorviTra.Enums
{
    /// <summary>
    /// カーソル位置が部品のどこにあるか (Non=外、Normal=本体、他はサイズ変更ハンドル)
    /// </summary>
    public enum ItemPostionEnum
    {
        Non,
        Normal,
        Left,
        Right,
        Top,
        Bottom,
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom
    }
}
