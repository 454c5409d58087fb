using System;

namespace TorviTra.Item.Dto
{
    /// <summary>
    /// Snapshot of the background (下地) image settings of ShitajiImageManager, kept for undo;
    /// it is not saved in layout files.
    /// </summary>
    [Serializable]
    public class JaldarelShitajiInfoDto : JaldarelItemBaseDto
    {
        /// <summary>表示フラグ</summary>
        public bool ShitajiDisplay { get; set; }
        /// <summary>位置調整用表示フラグ</summary>
        public bool ShitajiRealDisplay { get; set; }
        /// <summary>画像ファイルパス</summary>
        public string ImageFilePath { get; set; }
        /// <summary>画像表示X位置ミリ</summary>
        public int X { get; set; }
        /// <summary>画像表示Y位置ミリ</summary>
        public int Y { get; set; }
        /// <summary>回転補正</summary>
        public int KaitenHosei { get; set; }
        /// <summary>表示倍率[%]</summary>
        public int DisplayScale { get; set; }

        public JaldarelShitajiInfoDto() : base()
        {
            this.ImageFilePath = "";
            this.DisplayScale = 100;
        }
    }
}
