namespace TorviTra.Enums
{
    /// <summary>
    /// 配置 (整列・等間隔)
    /// </summary>
    public enum ArrangeEnum
    {
        LEFT,
        RIGHT,
        TOP,
        BOTTOM,
        /// <summary>横方向に等間隔</summary>
        YOKO_INTERVAL,
        /// <summary>縦方向に等間隔</summary>
        TATE_INTERVAL
    }
}
