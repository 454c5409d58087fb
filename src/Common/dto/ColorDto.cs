/*
 * Carries one colour as two independent sets of integer components, red/green/blue and
 * cyan/magenta/yellow/key, with no range checks and no conversion between them.
 */
namespace TorviTra.Common.dto
{
    public class ColorDto
    {
        /// <summary>
        /// RGBの色名称用文字
        /// </summary>
        int colorR;
        int colorG;
        int colorB;

        /// <summary>
        /// CMYKの色名登録用文字
        /// </summary>
        int colorC;
        /// <summary>
        /// The CMYK fields are stored apart from the RGB ones. Setting one set leaves the other
        /// unchanged, so callers that need both must fill both.
        /// </summary>
        int colorM;
        int colorY;
        int colorK;

        /// <summary>
        /// Rの設定値を取得、設定
        /// </summary>
        public int COLOR_R
        {
            get { return colorR; }
            // Any int is accepted, and every component defaults to 0 until set.
            set { colorR = value; }
        }

        /// <summary>
        /// Gの設定値を取得、設定
        /// </summary>
        public int COLOR_G
        {
            get { return colorG; }
            set { colorG = value; }
        }

        /// <summary>
        /// Bの設定値を取得、設定
        /// </summary>
        public int COLOR_B
        {
            get { return colorB; }
            set { colorB = value; }
        }

        /// <summary>
        /// Cの設定値を取得、設定
        /// </summary>
        public int COLOR_C
        {
            get { return colorC; }
            set { colorC = value; }
        }

        /// <summary>
        /// Mの設定値を取得、設定
        /// </summary>
        public int COLOR_M
        {
            get { return colorM; }
            set { colorM = value; }
        }

        /// <summary>
        /// Yの設定値を取得、設定
        /// </summary>
        public int COLOR_Y
        {
            get { return colorY; }
            set { colorY = value; }
        }

        /// <summary>
        /// Kの設定値を取得、設定
        /// </summary>
        public int COLOR_K
        {
            get { return colorK; }
            set { colorK = value; }
        }
    }
}
