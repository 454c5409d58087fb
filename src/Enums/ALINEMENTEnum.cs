namespace TorviTra.Enums
{
    /// <summary>
    /// 文字の配置 (保存値 ALINEMENT、LOF の TEXTPOS = TL .. BR)
    /// </summary>
    public enum ALINEMENTEnum
    {
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        ManLeft = 3,
        ManCenter = 4,
        ManRight = 5,
        BottomLeft = 6,
        BottomCenter = 7,
        BottomRight = 8
    }
}
