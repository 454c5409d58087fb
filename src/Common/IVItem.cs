namespace TorviTra.Common
{
    /// <summary>
    /// ＤＢ項目に対応する部品 (可変文字・可変画像) のＤＴＯ
    /// </summary>
    public interface IVItem
    {
        /// <summary>対象のＤＢ項目</summary>
        string DBitem { get; set; }
    }
}
