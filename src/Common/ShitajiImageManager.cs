/*
 * Holds an underlay image for a form and draws it on screen or on the printer. loadPicture loads
 * the file named by ImageFilePath into BgImage, disposing any earlier image. Paint places it at
 * X/Y given in millimetres and sizes it from the image's pixel size, resolution and DisplayScale
 * percentage. A nonzero KaitenHosei sends drawing through RotateImage, which turns the image by
 * that angle in an off-screen buffer and scales it onto the target. The class does not implement
 * IDisposable, so callers must call Dispose themselves.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DTCTBL2;

namespace TorviTra.Common
{
    /// <summary>帳票下じき画像 管理クラス </summary>
    public class ShitajiImageManager
    {
        /// <summary> 表示フラグ </summary>
        private bool shitajiDisplay;
        /// <summary> 位置調整用表示フラグ </summary>
        private bool shitajiRealDisplay;
        /// <summary> 画像ファイルパス</summary>
        private string imageFilePath;
        /// <summary> 画像表示X位置ミリ </summary>
        private int x;
        /// <summary> 画像表示Y位置ミリ </summary>
        private int y;
        /// <summary> 回転補正ミリ </summary>
        private int kaitenHosei;
        /// <summary> 表示倍率[％]</summary>
        private int displayScale;
        /// <summary> Bitmapデータ </summary>
        private Image bgImage;

        /// <summary>表示フラグ</summary>
        public bool ShitajiDisplay { get => shitajiDisplay; set => shitajiDisplay = value; }
        /// <summary>位置調整用表示フラグ</summary>
        public bool ShitajiRealDisplay { get => shitajiRealDisplay; set => shitajiRealDisplay = value; }
        /// <summary>画像ファイルパス</summary>
        public string ImageFilePath { get => imageFilePath; set => imageFilePath = value; }
        /// <summary>画像表示X位置ミリ</summary>
        public int X { get => x; set => x = value; }
        /// <summary>画像表示Y位置ミリ</summary>
        public int Y { get => y; set => y = value; }
        /// <summary>回転補正ミリ</summary>
        public int KaitenHosei { get => kaitenHosei; set => kaitenHosei = value; }
        /// <summary>表示倍率[%]</summary>
        public int DisplayScale { get => displayScale; set => displayScale = value; }
        /// <summary>Image Data</summary>
        public Image BgImage { get => bgImage; set => bgImage = value; }

        /// <summary>コンストラクタ</summary>
        public ShitajiImageManager()
        {
            this.ShitajiDisplay = false;
            this.ShitajiRealDisplay = false;
            this.ImageFilePath = "";
            this.X = 0;
            this.Y = 0;
            this.KaitenHosei = 0;
            this.DisplayScale = 100;
        }

        /// <summary>解放処理</summary>
        public void Dispose()
        {
            if (this.BgImage != null)
            {
                BgImage.Dispose();
                this.BgImage = null;
            }
        }

        /// <summary>Imageクラスへ画像データを取り込む</summary>
        public void loadPicture()
        {
            if (this.BgImage != null)
            {
                BgImage.Dispose();
                this.BgImage = null;
            }

            // Any load failure, such as a missing path or a file that is not an image, leaves
            // BgImage null, and Paint then draws nothing.
            try
            {
                this.BgImage = Image.FromFile(ImageFilePath);
            }
            catch
            {
                this.BgImage = null;
            }
        }

        /// <summary> 背景画像表示 </summary>
        ///  <param name="g">Graphics</param>
        ///  <param name="scale">表示倍率 1.0</param>
        ///  <param name="printerFlg">印刷フラグ</param>
        public void Paint(Graphics g, float scale, bool printerFlg)
        {
            if(BgImage == null)
            {
                return;
            }

            if (!this.ShitajiDisplay)
            {
                return;
            }
            
            int x = Util.ConvertMilMeterXToPixcelX(this.X, scale, printerFlg);
            int y = Util.ConvertMilMeterYToPixcelY(this.Y, scale, printerFlg);

            // The size goes through millimetres: from pixel count, the image's own DPI and
            // DisplayScale to millimetres, then to output pixels with the view scale and printer
            // flag, the same path the position takes.
            int widthMM = Util.ConvertPixcelXToMilMeterX(BgImage.Width, BgImage.HorizontalResolution,this.DisplayScale);
            int heightMM = Util.ConvertPixcelYToMilMeterY(BgImage.Height, BgImage.VerticalResolution,this.DisplayScale);

            int width = Util.ConvertMilMeterXToPixcelX(widthMM, scale,printerFlg);
            int height = Util.ConvertMilMeterYToPixcelY(heightMM, scale,printerFlg);

            if (this.KaitenHosei != 0)
            {
                RotateImage(g, this.KaitenHosei, x, y, width, height,printerFlg);
            }
            else
            {
                g.DrawImage(BgImage, x, y, width, height);
            }
        }

        /// <summary> 回転画像表示 </summary>
        /// <param name="g">Graphics</param>
        /// <param name="kakudo">回転角</param>
        /// <param name="x">表示Ｘ</param>
        /// <param name="y">表示Ｙ</param>
        /// <param name="width">表示Ｗ</param>
        /// <param name="height">表示Ｈ</param>
        ///  <param name="printerFlg">印刷フラグ</param>
        public void RotateImage(Graphics g, int kakudo, int x, int y, int width, int height,bool printerFlg)
        {
            // 回転角度
            Single rad = kakudo;

            // The working bitmaps are sized from the image at its natural size (scale 100, view
            // scale 1); the requested width and height enter only through the final scaling.
            // RotateTransform below takes degrees, so kakudo is used as degrees.
            int WidthMM = Util.ConvertPixcelXToMilMeterX(BgImage.Width, BgImage.HorizontalResolution, 100);
            int HeightMM = Util.ConvertPixcelYToMilMeterY(BgImage.Height, BgImage.VerticalResolution, 100);
            int imageWidth = Util.ConvertMilMeterXToPixcelX(WidthMM, 1,printerFlg);
            int imageHeight = Util.ConvertMilMeterYToPixcelY(HeightMM, 1,printerFlg);

            // 回転後の画像サイズ
            int rzdx = (int)Math.Sqrt((Double)(imageWidth * imageWidth + imageHeight * imageHeight)) + 1;
            // rzdx is the natural image's diagonal plus one, a square side that holds the image at
            // any angle; rzdy is the same for the requested size, and their ratio scales the
            // buffer. Example: a 300x400 natural image gives rzdx 501, and a 150x200 target gives
            // rzdy 251 and rateScale about 0.501.
            int rzdy = (int)Math.Sqrt((Double)(width * width + height * height)) + 1;
            float rateScale =  (float)rzdy / (float)rzdx;
            try
            {

                // Both bitmaps take the resolution of g, and the catch below is empty, so any
                // failure here simply draws nothing.
                using (Bitmap mapBuf = new Bitmap(rzdx, rzdx, g))
                {
                    using (Bitmap map = new Bitmap(imageWidth, imageHeight, g))
                    {
                        // 回転画像の中心位置
                        int startX = (rzdx - imageWidth) / 2;
                        // Offsets that centre the natural image in the square buffer; in the
                        // example, (501-300)/2 = 100 and (501-400)/2 = 50.
                        int startY = (rzdx - imageHeight) / 2; // *ｷﾞﾘｷﾞﾘｾｰﾌﾞ

                        // 画像を展開
                        using (Graphics lg = Graphics.FromImage(map))
                        {
                            lg.PageUnit = GraphicsUnit.Pixel;
                            lg.DrawImage(BgImage, 0, 0);
                        }

                        // 回転して別の画像に展開
                        using (Graphics g2 = Graphics.FromImage(mapBuf))
                        {
                            // w and h are the buffer centre. Moving it to the origin, rotating,
                            // then moving back with MatrixOrder.Append turns the image about that
                            // centre instead of its top-left corner.
                            int w = rzdx / 2;
                            int h = rzdx / 2;
                            g2.PageUnit = GraphicsUnit.Pixel;

                            // 背景消去
                            if (printerFlg)
                            {
                                // The buffer corners the rotated image leaves uncovered are filled
                                // with white on paper and with the control colour on screen.
                                g2.Clear(Color.White);
                            }
                            else
                            {
                                g2.Clear(SystemColors.Control);
                            }

                            // 座標変換
                            g2.TranslateTransform(-w, -h);

                            // 回転
                            g2.RotateTransform(rad, MatrixOrder.Append);

                            // 反転させた座標系
                            g2.TranslateTransform(w, h, MatrixOrder.Append);

                            // 画像の拡大時のアルゴリズム
                            g2.InterpolationMode = InterpolationMode.HighQualityBilinear;


                            g2.DrawImage(map, startX, startY);
                        }

                        // The centring offsets shrink by the same ratio, and the scaled buffer is
                        // drawn shifted up and left by them so the image lands near x, y. In the
                        // example, 100 and 50 become 50 and 25, and the 501-pixel square is drawn
                        // as 251 pixels at (x-50, y-25).
                        int newWidth = (int)(startX * rateScale);
                        int newHeight = (int)(startY * rateScale);

                        // 作成した画像を描画
                        g.DrawImage(mapBuf, new Rectangle(x - newWidth, y - newHeight, rzdy, rzdy),
                            0, 0, rzdx, rzdx, GraphicsUnit.Pixel);

                    }
                }
            }
            catch { }
        }
    }
}
