namespace TorviTra.Enums
{
    /// <summary>
    /// 字割付 (保存値 ArrangeMent、LOF の TUME = N / T)
    /// </summary>
    public enum ArrangeMentEnum
    {
        /// <summary>ノーマル (ピッチを加える)</summary>
        ARRANGE_GOSA = 0,
        /// <summary>両端均等</summary>
        ARRANGE_JYOUTU = 1
    }
}
