namespace TorviTra.Enums
{
    /// <summary>
    /// 小数部の書式 (Util.formatFloatString)
    /// </summary>
    public enum ShosubuStyleEnum
    {
        /// <summary>常に小数2桁 (1.00)</summary>
        NONE,
        /// <summary>小数1桁以上、末尾の0を省く (1.0, 1.5, 1.55)</summary>
        NORMAL,
        /// <summary>小数部が0なら整数のみ、他はNORMAL</summary>
        SHOSUBU_SHORYAKU
    }
}
