namespace TorviTra.Common
{
    /// <summary>
    /// 色モード (NameCard.INI [SysFiles] TRUETYPE、Util.GetColorMode の値)
    /// </summary>
    public static class ColorMode
    {
        /// <summary>ＣＭＹＫ</summary>
        public const int CMYK = 0;
    }
}
