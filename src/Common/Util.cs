/*
 * Static helpers for drawing and printing laid-out items. They convert between screen or printer
 * pixels and millimetres held as hundredths, format and parse those hundredth values, read
 * settings and recent-file history from two INI files, and convert RGB and CMYK. They also look up
 * items, detect circular position references, guess text encodings and run a license check against
 * the machine's network physical addresses. The pixel conversions read DPI values that Init and
 * InitPrinter store in static fields, so those must run before the matching screen or printer
 * conversions: while a DPI is still zero, pixel-to-millimetre calls throw DivideByZeroException
 * and millimetre-to-pixel calls return 0. Colour mode, file encoding, the item index counter and
 * the last picture folder are also static and shared by every caller. Item lookups and the loop
 * check look at top-level items and one level of children, while the unique-name and type searches
 * recurse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TorviTra.Enums;
using TorviTra.Common.dto;
using System.Net.NetworkInformation;
using TorviTra.View;
using System.Reflection;
using TorviTra.Item;
using TorviTra.Item.Dto;
using System.Drawing.Printing;

namespace TorviTra.Common
{
    /// <summary>
    /// Only static members are declared, so the class works as a container for helpers whose static
    /// fields hold process-wide state.
    /// </summary>
    class Util
    {
        /// <summary>
        /// color_mode 有り＝１　無し＝０
        /// </summary>
        private static int? colorMode = null;

        /// <summary>
        /// Screen DPI stored by Init; it stays 0 until Init has run, and the screen
        /// pixel-to-millimetre conversions divide by it.
        /// </summary>
        private static decimal dpiX;
        private static decimal dpiY;

        /// <summary>
        /// Printer DPI, set by either InitPrinter overload and refreshed by getPrinterMarginPixcel
        /// on its non-preview path.
        /// </summary>
        private static decimal printerDpiX;
        private static decimal printerDpiY;
        /// <summary>
        /// Encoding used by isHankaku, loaded from the INI on the first call and then kept for the
        /// rest of the process, so later INI edits are not picked up.
        /// </summary>
        private static Encoding encoding = null;

        /// <summary>
        /// Millimetre values are carried as integers in hundredths, so 1.00 mm is 100; the
        /// conversions multiply or divide by this factor.
        /// </summary>
        private static decimal PRECISION = 100;

        /// <summary>
        /// Matches the run of digits at the very start of a string and is shared by
        /// convertZoomValue and getFrontDigitString: "125％" yields "125", while " 125" with a
        /// leading space yields no match.
        /// </summary>
        static Regex regex = new Regex("^\\d+", RegexOptions.Singleline);

        //オブジェクトのインデックスカウンタ
        private static long itemIndex = 0;

        //半角カタカナ
        private static String HALF_KANA = "ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
        
        /// <summary>
        /// 画像を開いた最終フォルダ
        /// </summary>
        public static string lastPictureDirectory { set; get; }

        public static Form ApplicationWindow { set; get; }

        //======================================
        //JALDAREL INI ファイルパス
        //======================================
        private static string INI_FILEPATH = "Jaldarel.ini";

        /// <summary>
        /// Second INI file, read for the colour mode and the colour profile path; the other
        /// settings come from INI_FILEPATH.
        /// </summary>
        private static string INI_NAMECARD = "NameCard.INI";

        /// <summary>
        /// Reads SysFiles/TRUETYPE from NameCard.INI on the first call only. A value that int.Parse
        /// rejects, such as an empty or non-numeric string, is cached as 0, so the INI is not
        /// consulted again even after it changes.
        /// </summary>
        public static int GetColorMode()
        {
            if (!colorMode.HasValue)
            {
                IniFileControler ifc = new IniFileControler(INI_NAMECARD);
                String value = ifc.GetIniValue("SysFiles", "TRUETYPE");
                try
                {
                    colorMode = int.Parse(value);
                }
                catch
                {
                    colorMode = 0;
                }
            }

            return colorMode.Value;
        }


        /// <summary>
        /// 使用しているマシンのDPIを取得する
        /// </summary>
        /// <param name="g"></param>
        public static void Init(Graphics g)
        {
            // Graphics reports DPI as float; storing it as decimal keeps the later conversions in
            // decimal arithmetic, where 25.4 and the factor 100 are exact.
            dpiX = (decimal)g.DpiX;
            dpiY = (decimal)g.DpiY;
        }

        public static void InitPrinter(Graphics g)
        {
            printerDpiX = (decimal)g.DpiX;
            printerDpiY = (decimal)g.DpiY;
        }

        /// <summary>
        /// getPrinterMarginPixcel calls this on its print path, so printer conversions made after
        /// it use the resolution of the page being printed.
        /// </summary>
        public static void InitPrinter(PageSettings pageInfo)
        {
            // 品質の段階 (High など) で指定された解像度は X, Y が負の値なので、プリンタの描画面から取る
            if (pageInfo.PrinterResolution.X < 0 || pageInfo.PrinterResolution.Y < 0)
            {
                // A measurement Graphics for the selected printer and page reports the device's
                // actual DPI; it is disposed as soon as the two values have been copied.
                using (Graphics g = pageInfo.PrinterSettings.CreateMeasurementGraphics(pageInfo))
                {
                    InitPrinter(g);
                }
                return;
            }
            // A fixed resolution such as 600×600 is taken directly, giving printerDpiX =
            // printerDpiY = 600.
            printerDpiX = pageInfo.PrinterResolution.X;
            printerDpiY = pageInfo.PrinterResolution.Y;
        }



        /// <summary>
        /// オブジェクトの識別インデックス作成
        /// </summary>
        /// <returns></returns>
        public static long GetItemIndex()
        {
            // Returns the value before incrementing, so the first call gives 0, the next 1, and so
            // on; nothing in this class resets the counter.
            long ret = itemIndex;
            itemIndex++;
            return ret;

        }

        /// <summary>
        /// The flag-taking overloads only choose between the screen DPI fields (set by Init) and
        /// the printer DPI fields (set by InitPrinter); the arithmetic is in the single-purpose
        /// methods further down.
        /// </summary>
        public static int ConvertPixcelXToMilMeterX(int pixcel, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertPixcelXToMilMeterXForPrinter(pixcel);
            }
            else
            {
                return ConvertPixcelXToMilMeterX(pixcel);
            }
        }

        public static int ConvertPixcelYToMilMeterY(int pixcel, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertPixcelYToMilMeterYForPrinter(pixcel);
            }
            else
            {
                return ConvertPixcelYToMilMeterY(pixcel);
            }
        }

        /// <summary>
        /// milMeter is in hundredths of a millimetre, and scale is a plain multiplier on the
        /// resulting pixel count, for example a zoom of 1.5.
        /// </summary>
        public static int ConvertMilMeterXToPixcelX(int milMeter,float scale, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertMilMeterXToPixcelXForPrinter(milMeter,scale);
            }
            else
            {
                return ConvertMilMeterXToPixcelX(milMeter,scale);
            }
        }


        public static int ConvertMilMeterYToPixcelY(int milMeter,float scale, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertMilMeterYToPixcelYForPrinter(milMeter,scale);
            }
            else
            {
                return ConvertMilMeterYToPixcelY(milMeter,scale);
            }
        }

        /// <summary>
        /// The _Float variants keep the fractional pixel, which the int versions truncate toward
        /// zero.
        /// </summary>
        public static float ConvertMilMeterXToPixcelX_Float(int milMeter, float scale, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertMilMeterXToPixcelXForPrinter_Float(milMeter, scale);
            }
            else
            {
                return ConvertMilMeterXToPixcelX_Float(milMeter, scale);
            }
        }


        public static float ConvertMilMeterYToPixcelY_Float(int milMeter, float scale, bool printerFlg)
        {
            if (printerFlg)
            {
                return ConvertMilMeterYToPixcelYForPrinter_Float(milMeter, scale);
            }
            else
            {
                return ConvertMilMeterYToPixcelY_Float(milMeter, scale);
            }
        }


        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelXToMilMeterX(int pixcel)
        {

            // Truncates toward zero. At 96 DPI, 100 px gives 100 / 96 × 25.4 × 100 = 2645.83,
            // returned as 2645 (26.45 mm).
            return (int)((decimal)pixcel / dpiX * (25.4m) * PRECISION);
        }

        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelYToMilMeterY(int pixcel)
        {

            // Same as the X version, but divides by dpiY, which can differ from dpiX.
            return (int)((decimal)pixcel / dpiY * (25.4m) * PRECISION);
        }

        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelXToMilMeterX(int pixcel, float dpi)
        {
            // Uses the caller's DPI instead of the stored one, for instance an image's own
            // resolution: 300 px at 300 dpi gives 2540. A dpi of 0 makes the decimal division
            // throw.
            return (int)((decimal)pixcel / (decimal)dpi * (25.4m) * PRECISION);
        }

        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelYToMilMeterY(int pixcel, float dpi)
        {
            return (int)((decimal)pixcel / (decimal)dpi * (25.4m) * PRECISION);
        }

        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelXToMilMeterX(int pixcel, float dpi, int scale)
        {
            // The caller's scale takes the place of PRECISION, so scale 100 matches the
            // two-argument overload and scale 10 returns tenths of a millimetre: 300 px at 300 dpi
            // with scale 10 gives 254.
            return (int)((decimal)pixcel / (decimal)dpi * (25.4m) * (int)scale);
        }

        /// <summary>
        /// dotをミリに変換
        /// 画像は100倍した値で処理を行うため、戻り値も100倍する
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertPixcelYToMilMeterY(int pixcel, float dpi, int scale)
        {
            return (int)((decimal)pixcel / (decimal)dpi * (25.4m) * (int)scale);
        }

        /// <summary>
        /// ミリをdotに変換
        /// 画像は100倍した値で処理を行うため、第一引数に100倍した値を渡す
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertMilMeterXToPixcelX(int milMeter, float scale)
        {

            // Inverse of ConvertPixcelXToMilMeterX: 2540 (25.40 mm) at 96 DPI with scale 1.5 gives
            // 25.40 × 96 / 25.4 × 1.5 = 144. Because each direction truncates, a round trip can
            // drift by one unit.
            return (int)((decimal)milMeter / PRECISION * dpiX / (25.4m) * (decimal)scale);
        }

        /// <summary>
        /// ミリをdotに変換
        /// 画像は100倍した値で処理を行うため、第一引数に100倍した値を渡す
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static int ConvertMilMeterYToPixcelY(int milMeter, float scale)
        {

            // Uses dpiY, and returns 0 until Init has stored a DPI.
            return (int)((decimal)milMeter / PRECISION * dpiY / (25.4m) * (decimal)scale);
        }

        public static int ConvertPixcelXToMilMeterXForPrinter(int pixcel)
        {

            // Printer counterpart of the screen conversion: 600 px at 600 DPI gives 2540.
            return (int)((decimal)pixcel / printerDpiX * (25.4m) * PRECISION);
        }

        public static int ConvertPixcelYToMilMeterYForPrinter(int pixcel)
        {

            return (int)((decimal)pixcel / printerDpiY * (25.4m) * PRECISION);
        }

        public static int ConvertMilMeterXToPixcelXForPrinter(int milMeter, float scale)
        {

            // At 600 DPI, 2540 with scale 1 gives 600 device pixels; the result is 0 until
            // InitPrinter has run.
            return (int)((decimal)milMeter / PRECISION * printerDpiX / (25.4m) * (decimal)scale);
        }

        public static int ConvertMilMeterYToPixcelYForPrinter(int milMeter, float scale)
        {
            return (int)((decimal)milMeter / PRECISION * printerDpiY / (25.4m) * (decimal)scale);
        }

        public static float ConvertMilMeterXToPixcelX_Float(int milMeter, float scale)
        {

            // 100 (1.00 mm) at 96 DPI with scale 1 gives about 3.78, where the int version returns
            // 3.
            return (float)((decimal)milMeter / PRECISION * dpiX / (25.4m) * (decimal)scale);
        }

        /// <summary>
        /// ミリをdotに変換
        /// 画像は100倍した値で処理を行うため、第一引数に100倍した値を渡す
        /// </summary>
        /// <param name="pixcel"></param>
        /// <returns></returns>
        public static float ConvertMilMeterYToPixcelY_Float(int milMeter, float scale)
        {

            return (float)((decimal)milMeter / PRECISION * dpiY / (25.4m) * (decimal)scale);
        }

        public static float ConvertMilMeterXToPixcelXForPrinter_Float(int milMeter, float scale)
        {

            // Same as ConvertMilMeterXToPixcelXForPrinter, without the truncation.
            return (float)((decimal)milMeter / PRECISION * printerDpiX / (25.4m) * (decimal)scale);
        }

        public static float ConvertMilMeterYToPixcelYForPrinter_Float(int milMeter, float scale)
        {
            return (float)((decimal)milMeter / PRECISION * printerDpiY / (25.4m) * (decimal)scale);
        }

        /// <summary>
        /// In effect only '0' to '9' return true. Int64.TryParse rejects a lone sign, a space or a
        /// full-width digit, so the isHankaku test only short-circuits characters that would fail
        /// anyway.
        /// </summary>
        public static bool isNumber(char moji)
        {
            if (isHankaku(moji))
            {
                long numberCheck = 0;
                return Int64.TryParse(moji.ToString(), out numberCheck);
            }
            else
                return false;
        }

        /// <summary>
        /// Counts the bytes of the character in the configured file encoding. Under shift_jis,
        /// ASCII and halfwidth kana take one byte each; under UTF-8, halfwidth kana take three, so
        /// the isHalfKana fallback keeps them counted as half-width.
        /// </summary>
        public static bool isHankaku(char moji)
        {

            // The first call reads the ENCODING setting through getFileEncoding; an encoding name
            // that .NET does not know makes that call throw.
            if (encoding == null)
                encoding = getFileEncoding();
            int byteCount = encoding.GetByteCount(moji.ToString());
            if (byteCount == 1)
                return true;
            else
                return isHalfKana(moji);
        }

        /// <summary>
        /// NumberStyles.Any with a null provider uses the current culture and allows signs,
        /// thousands separators, currency symbols, parentheses and surrounding spaces. "1,234" and
        /// "1.0" pass; "1.5" fails because its fraction is not zero, and so do values outside int
        /// range.
        /// </summary>
        public static bool isNumberString(String stTarget)
        {
            int numberCheck = 0;
            return int.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out numberCheck);
        }

        /// <summary>
        /// The same styles parsed as double, so "1.5" and "1e3" pass.
        /// </summary>
        public static bool isNumericString(String stTarget)
        {
            double numberCheck = 0;
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out numberCheck);
        }

        //好きな桁で四捨五入する関数をつくる
        public static float round(float value, float baseValue)
        {
            // Rounds half up at the number of decimal places written in baseValue. Value 1.26 with
            // baseValue 0.1 gives precision 10 and half 0.05; (1.26 + 0.05) × 10 = 13.1 is cast to
            // 13, giving 1.3. Negative values are truncated toward zero after adding half, so
            // -1.26 gives -1.2.
            float roundValue = 0;
            //小数点以下の桁数 (0.1 なら 10 倍して整数にする)
            float precision = (float)Math.Pow(10, GetPrecision(baseValue));

            // Adds half of baseValue, not half of one unit at that precision: baseValue 0.5 adds
            // 0.25 but still keeps one decimal, so 1.3 becomes 1.5.
            float half = baseValue / 2;
            int roundValueInt = 0;
            roundValueInt = (int)((value + half) * precision);

            roundValue = roundValueInt / precision;
            return roundValue;
        }

        /// <summary>
        /// 何桁かを判定する
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private static int GetPrecision(float price)
        {
            // Counts the digits after the decimal point in the float's string form once trailing
            // zeros are trimmed: 0.25 gives "0.25" and so 2; 100 is trimmed to "1", which has no
            // point, so 0.
            string scale = price.ToString().TrimEnd('0');
            int pos = scale.IndexOf('.');
            if (pos == -1)
                return 0;
            return scale.Substring(pos + 1).Length;


        }

        /// <summary>
        /// Measures where GDI+ places the whole text inside a 1000×1000 layout box at the origin.
        /// The returned rectangle's X and Y are the offsets GDI+ leaves before the glyphs, and its
        /// Width and Height are their extent. yokoOrTate 1 switches to vertical layout; any other
        /// value measures horizontally.
        /// </summary>
        public static System.Drawing.RectangleF GetDrawFontPadding(Graphics g, string text, Font font,int yokoOrTate)
        {
            using (var strFormat = new StringFormat())
            {
                //文字列描画領域取得
                var pos = new Point();

                // 描画領域情報作成
                var cdr = new CharacterRange[] { new CharacterRange(0, text.Length) };
                // One range covers every character, so MeasureCharacterRanges returns exactly one
                // region and regions[0] is the whole text.
                strFormat.SetMeasurableCharacterRanges(cdr);
                // Text wider than the box wraps inside it, and the bounds then cover several
                // lines.
                RectangleF rectangleF = new RectangleF(0, 0, 1000, 1000);

                //縦書き対応
                if (yokoOrTate == 1)
                {
                    strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                }

                // 描画領域情報取得
                var regions = g.MeasureCharacterRanges(text, font, rectangleF, strFormat);
                
                // 描画領域情報から文字列描画領域取得
                return regions[0].GetBounds(g);
            }
        }

        /// <summary>
        /// 画面表示用倍率文字列取得
        /// </summary>
        /// <param name="zoom"></param>
        /// <returns></returns>
        public static string convertZoomString(float zoom)
        {
            // Truncates toward zero and adds a full-width percent sign: 1.25 gives "125％" and
            // 0.3333 gives "33％".
            return  ((int)((decimal)zoom * 100)).ToString("D")+"％";

        }

        /// <summary>
        /// 倍率number取得
        /// </summary>
        /// <param name="zoomString"></param>
        /// <returns></returns>
        public static float convertZoomValue(string zoomString)
        {
            // Parses the leading digits as a percentage, so "125％" gives 1.25. A string with no
            // leading digit gives -1; digits too long for decimal leave d at 0, so the result is
            // 0.
            Match m = regex.Match(zoomString);
            if (m.Length > 0)
            {
                String val = m.Value;
                decimal d;
                decimal.TryParse(val, out d);

                return (float)(d / 100);
            }
            else
                return -1;
        }
        /// <summary>
        /// 倍率number取得
        /// </summary>
        /// <param name="zoomString"></param>
        /// <returns></returns>
        public static string getFrontDigitString(string zoomString)
        {
            // Returns the same leading-digit match as text: "12ab" gives "12" and "ab12" gives
            // null.
            Match m = regex.Match(zoomString);
            if (m.Length > 0)
            {
                return m.Value;
            }
            else
                return null;
        }


        /// <summary>
        /// 表示用フォーマット文字列変換
        /// g2Plusの変換ルールに則る
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string formatFloatString(int value, ShosubuStyleEnum style)
        {
            // value holds hundredths, so 1230 means 12.30. intDigit is truncated toward zero: for
            // -5 it is 0, so the minus sign is added separately; for -150 it is -1 and carries the
            // sign itself, while Math.Abs keeps floatDigit positive.
            var intDigit = value / 100;
            var floatDigit = Math.Abs(value % 100);
            StringBuilder sb = new StringBuilder();
            if (intDigit == 0 && value < 0)
            {
                sb.Append("-");
            }
            // NONE always shows two decimals: 1230 gives "12.30", 1200 gives "12.00" and -5 gives
            // "-0.05".
            if (style == ShosubuStyleEnum.NONE)
            {
                var baseString = new StringBuilder();
                baseString.Append(intDigit);
                baseString.Append(".");
                if (floatDigit == 0)
                {
                    baseString.Append("00");
                }
                else
                {
                    baseString.Append(string.Format("{0:00}", floatDigit));
                }
                sb.Append(baseString.ToString());
                return sb.ToString();
            }
            else if (floatDigit == 0 && style == ShosubuStyleEnum.SHOSUBU_SHORYAKU)
            {
                // Under SHOSUBU_SHORYAKU a whole number drops its decimal part, so 1200 gives
                // "12". The separate sign is not needed here, because a zero fraction means any
                // sign is already in intDigit.
                return intDigit.ToString();
            }
            else
            {
                // The remaining cases drop one trailing zero at most: 1230 gives "12.3", 1205
                // gives "12.05", -50 gives "-0.5", and 1200 under a style other than NONE or
                // SHOSUBU_SHORYAKU gives "12.0".
                if ((floatDigit % 10) == 0)
                {
                    sb.Append(intDigit + "." + (floatDigit / 10));
                }
                else
                {
                    sb.Append(intDigit + "." + string.Format("{0:00}", floatDigit));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 表示文字列からデータベース登録用の数値へ変換
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int convertValueFromFloatString(string str)
        {
            // Inverse of formatFloatString, returning hundredths: "12.3" gives 1230, "12" gives
            // 1200, ".5" gives 50 and "-0.05" gives -5. Extra decimals are cut, not rounded, so
            // "12.345" gives 1234. Text that fails to parse, or that contains more than one '.',
            // gives 0.
            var vals = str.Trim().Split('.');
            int intValue = 0;
            if (vals.Length == 1)
            {
                try
                {
                    // A parse failure here is swallowed, so an empty or non-numeric string returns
                    // 0.
                    intValue = int.Parse(vals[0]) * 100;
                }
                catch { }
            }
            else if (vals.Length == 2)
            {
                try
                {
                    int floatValue = 0;
                    // An empty part before the point becomes "0", so ".5" is accepted.
                    vals[0] = vals[0].Length == 0 ? "0" : vals[0];
                    // Math.Abs strips the sign so that it is applied once at the end, from the
                    // string's first character. This also covers "-0.05", where int.Parse gives 0
                    // and would lose the sign. Without Abs, "-1.5" would become -100 + 50 and then
                    // be negated to 50.
                    int intDigit = Math.Abs(int.Parse(vals[0]));
                    // A fraction of two or more digits keeps only the first two; an empty
                    // fraction, as in "12.", leaves floatValue at 0 and gives 1200.
                    if (vals[1].Length >= 2)
                    {
                        floatValue = int.Parse(vals[1].Substring(0, 2));
                    }
                    else if (vals[1].Length == 1)
                    {
                        floatValue = int.Parse(vals[1]);
                        // A single digit means tenths, so "12.5" gives floatValue 50 and a total
                        // of 1250.
                        floatValue = floatValue * 10;
                    }
                    intValue = intDigit * 100 + floatValue;
                    // A leading '-' negates the combined value, so "-1.5" goes from 150 to -150.
                    if (str[0] == '-')
                    {
                        intValue = intValue * -1;
                    }
                }
                catch { }
            }
            return intValue;
        }

        /// <summary>
        /// Jaldarel.iniからサイズ対応表を取得する
        /// </summary>
        /// <returns> 1.UV-DTFカードテンプレート-Vizitka(85x55),85,55 
        ///           2.UV-DTFカードテンプレート-JS9815(98x154),98,154</returns>
        public static List<SizeCorrelateDto> getSizeList()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            // Reads the SIZE_CORRELATE section. SIZE_CORRELATENO says how many entries to read,
            // and entries SIZETBL0 to SIZETBL(n-1) each hold a name, a width and a height
            // separated by single spaces, for example "Card 85 55".
            int sizeTblNo = 0;
            List<SizeCorrelateDto> retSizelist = new List<SizeCorrelateDto>();

            string sizeTblCnt = ifc.GetIniValue("SIZE_CORRELATE", "SIZE_CORRELATENO");
            if (!sizeTblCnt.Equals(string.Empty))
            {
                // A count that TryParse rejects leaves sizeTblNo at 0, so the method returns an
                // empty list instead of failing.
                int.TryParse(sizeTblCnt, out sizeTblNo);
            }

            for (int itemCnt = 0; itemCnt < sizeTblNo; itemCnt++)
            {
                string itemName = "SIZETBL" + itemCnt;
                string size = "";
                size = ifc.GetIniValue("SIZE_CORRELATE", itemName);
                // Because the split is on single spaces, the name cannot itself contain a space,
                // and double spaces create empty tokens. Any entry that does not yield exactly
                // three tokens is skipped.
                String[] vals = size.Split(' ');
                if (vals.Length == 3)
                {
                    SizeCorrelateDto sizeDto = new SizeCorrelateDto();
                    sizeDto.Name = vals[0];
                    try
                    {
                        sizeDto.width = int.Parse(vals[1]);
                        sizeDto.height = int.Parse(vals[2]);
                    }
                    catch
                    {
                        // A width or height that is not an integer skips only that entry; the rest
                        // of the table is still read.
                        continue;
                    }
                    // Key is the INI key name, such as "SIZETBL0", so skipped entries leave gaps
                    // in the key numbering of the returned list.
                    sizeDto.Key = itemName;
                    retSizelist.Add(sizeDto);
                }
            }

            return retSizelist;
        }


        /// <summary>
        /// ini FileヒストリーからDTFファイルのパスを取得する
        /// </summary>
        /// <returns></returns>
        public static List<string> getOpenFileHistory()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            // Reads File1 to File8 from "Recent File List" in order. Empty values are dropped, so
            // the list can be shorter than eight but keeps the INI order.
            int itemMaxCnt = 8;
            List<string> fileHistoryList = new List<string>();
            for (int itemCnt = 0; itemCnt < itemMaxCnt; itemCnt++)
            {
                string itemName = "File" + (itemCnt + 1);
                string path = "";
                path = ifc.GetIniValue("Recent File List", itemName);
                if(path.Length != 0) fileHistoryList.Add(path);
            }

            return fileHistoryList;
        }

        /// <summary>
        /// ファイルを開いた最終フォルダを取得する
        /// </summary>
        /// <returns></returns>
        public static string getLastOpenFolder()
        {
            // Derives a folder from the File1 history entry, so "dir\card.dtf" gives "dir". A
            // value with no directory separator, including an empty File1, gives null.
            string retVal = null;
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            string file1 = ifc.GetIniValue("Recent File List", "File1");

            var lastIndex = file1.LastIndexOf(Path.DirectorySeparatorChar);
            if (lastIndex != -1)
            {
                retVal = file1.Substring(0, lastIndex);
            }

            return retVal;
        }
        /// <summary>
        /// ini Fileヒストリーを更新する
        /// </summary>
        /// <param name="pathFileList"></param>
        public static void updateIniFileHistory(List<string> pathFileList)
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            // Writes at most the first eight paths, as File1 to File8 in list order. Keys beyond
            // the list's length are not touched, so entries from an earlier, longer history stay
            // in the INI.
            int length = pathFileList.Count;
            for (int i = 0; i < length; i++)
            {
                if (i >= 8) break;
                string itemName = "File" + (i + 1);
                string path = pathFileList[i];
                ifc.WriteIniFile("Recent File List", itemName, path);
            }
        }

        /// <summary>
        /// Shows an open-file dialog for images and returns the chosen path, or null if the user
        /// cancels. The chosen folder is stored in lastPictureDirectory and offered as the starting
        /// folder next time.
        /// </summary>
        public static string openPictureDialog()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            // PICTURE_TARGET_FILE can replace the default extension list; the same text is used in
            // the filter label and as the pattern.
            string targetFile = ifc.GetIniValue("SETTING_FILE", "PICTURE_TARGET_FILE");
            if (targetFile.Equals(""))
            {
                targetFile = "*.jpg;*.png;*.bmp;*.tif";
            }
            string matchPdf = "";
            // PDF is offered as a second filter only when LisenceManager.ValidPdfMode is set, so
            // the positions of the filters after the first depend on that flag.
            if (LisenceManager.ValidPdfMode)
                matchPdf = "|PDFファイル(*.pdf)|*.pdf";

            var dialog = new OpenFileDialog();
            dialog.FileName = "";
            dialog.InitialDirectory = lastPictureDirectory;
            // With the defaults and no PDF, the filter is
            // "画像ファイル(*.jpg;*.png;*.bmp;*.tif)|*.jpg;*.png;*.bmp;*.tif|すべてのファイル(*.*)|*.*".
            // FilterIndex is 1-based, so 1 selects the image entry.
            dialog.Filter = "画像ファイル(" + targetFile + ")|" + targetFile + matchPdf + "|すべてのファイル(*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.Title = "開くファイルを選択してください";
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            // This matters because openCMYKPicture resolves the colour profile path against the
            // current directory.
            dialog.RestoreDirectory = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                lastPictureDirectory = Path.GetDirectoryName(dialog.FileName);
                return dialog.FileName;

            }
            else
                return null;
        }

        /// <summary>
        /// RGBからCMYKの変換を行う。
        /// </summary>
        /// <param name="COLOR_R"></param>
        /// <param name="COLOR_G"></param>
        /// <param name="COLOR_B"></param>
        /// <returns></returns>
        public static ColorDto convertRGBToCMYK(int COLOR_R, int COLOR_G, int COLOR_B)
        {

            // Converts 0–255 RGB to 0–100 CMYK with partial black substitution: K is taken in
            // bands from the smallest of C, M and Y, then subtracted from all three. Gray 128
            // gives C = M = Y = 49 and K = 14, so the result is (35, 35, 35, 14); black gives (0,
            // 0, 0, 100), and pure red gives (0, 100, 100, 0).
            int KValue = 0;
            int KeisuValue = 0;
            ColorDto cy = new ColorDto();
            cy.COLOR_K = 0;
            // CMY出力
            cy.COLOR_C = (int)((255 - COLOR_R) * 100 / 255.0);
            cy.COLOR_M = (int)((255 - COLOR_G) * 100 / 255.0);
            cy.COLOR_Y = (int)((255 - COLOR_B) * 100 / 255.0);

            // Kの判定
            KValue = cy.COLOR_C;

            // MとKの下げるほう
            if (KValue > cy.COLOR_M) KValue = cy.COLOR_M;
            // KValue ends as the minimum of C, M and Y, the gray component they share. For inputs
            // in 0–255, K never exceeds it, so the subtraction below cannot make a channel
            // negative.
            if (KValue > cy.COLOR_Y) KValue = cy.COLOR_Y;

            #region Kの算出
            //5≦破線≦10:Kは基本0. ただ、C,M,Y中に１つでも95≦K≦100の場合、破線が5以下の場合でもKは０ではない。
            if (KValue < 10)
            {
                // Bands: below 10 there is no black, 10–49 takes 30%, 50–99 takes 60%, and exactly
                // 100 takes all of it. For example, a minimum of 60 gives K = 36, and C, M and Y
                // are each reduced by 36.
                KeisuValue = 0;

                //10≦破線≦50:Kは０～30の間
            }
            else if (KValue < 50)
            {
                KeisuValue = (int)(KValue * 0.3);
                //50≦破線≦100で破線≠100:Kは30～60の間
            }
            else if (KValue < 100)
            {
                KeisuValue = (int)(KValue * 0.6);
                //破線=100：Kは上の条件に関係無く100と設定する。
            }
            else if (KValue == 100)
            {
                KeisuValue = KValue;
            }
            #endregion

            cy.COLOR_K = KeisuValue;
            cy.COLOR_C = cy.COLOR_C - KeisuValue;
            cy.COLOR_M = cy.COLOR_M - KeisuValue;
            cy.COLOR_Y = cy.COLOR_Y - KeisuValue;

            // k=100ならc,m,yは0にする
            if (cy.COLOR_K == 100)
            {
                cy.COLOR_C = 0;
                cy.COLOR_M = 0;
                cy.COLOR_Y = 0;
            }
            return cy;

        }

        /// <summary>
        /// CMYKからRGBの変換を行う。
        /// </summary>
        /// <param name="COLOR_C"></param>
        /// <param name="COLOR_M"></param>
        /// <param name="COLOR_Y"></param>
        /// <param name="COLOR_K"></param>
        /// <returns></returns>
        public static ColorDto convertCMYKToRGB(int COLOR_C, int COLOR_M, int COLOR_Y, int COLOR_K)
        {
            // Adds K back into C, M and Y, clamps each at 100 and scales to 0–255, so (0, 100,
            // 100, 0) gives red (255, 0, 0). A round trip need not reproduce the input: gray 128
            // becomes (35, 35, 35, 14), which gives c = 49 and 51 × 255 / 100 = 130.05, so 130.
            int c, m, y, k;
            ColorDto retColor = new ColorDto();

            k = COLOR_K;
            c = COLOR_C + k;
            m = COLOR_M + k;
            y = COLOR_Y + k;
            // Clamping keeps any channel whose value plus K exceeds 100 at full ink, so that RGB
            // channel bottoms out at 0 instead of going negative.
            if (c > 100) c = 100;
            if (m > 100) m = 100;
            if (y > 100) y = 100;

            retColor.COLOR_R = (int)roundFromDouble((100 - c) * 0xff / 100.0);
            retColor.COLOR_G = (int)roundFromDouble((100 - m) * 0xff / 100.0);
            retColor.COLOR_B = (int)roundFromDouble((100 - y) * 0xff / 100.0);

            return retColor;

        }


        /// <summary>
        /// Adds 0.3 away from zero and truncates, so only fractions of 0.7 or more move outward:
        /// 2.8 becomes 3.1 and then 3, 2.6 becomes 2.9 and then 2, and -2.8 becomes -3.1 and then
        /// -3.
        /// </summary>
        public static long roundFromDouble(double d)
        {
            if (d < 0)
            {
                d -= (0.5 - 0.2); // 5以下のものも桁でカットされるので、四捨五入に+0.3を追加
            }
            else
            {
                d += (0.5 - 0.2); // 5以下のものも桁でカットされるので、四捨五入に+0.3を追加
            }
            long l = (long)d;
            return l;
        }

        /// <summary>
        /// Vertical and horizontal names share indices: top and left map to 0, center and middle to
        /// 1, bottom and right to 2.
        /// </summary>
        private static Dictionary<string, int> POSINDEX_MAPPING = new Dictionary<string, int>{{"top",0},{"left",0},
                                                                                                {"center",1},{"middle",1},
                                                                                                {"bottom",2},{"right",2}};
        /// <summary>
        /// 文字列の位置情報をインデックスに変換する
        /// </summary>
        /// <param name="posStr"></param>
        /// <returns></returns>
        public static int convertPositionToIndex(string posStr)
        {
            // The dictionary lookup is case-sensitive and throws for any string not in the map,
            // including "Top".
            return POSINDEX_MAPPING[posStr];
        }

        /// <summary>
        /// オブジェクトのリストからオブジェクト名が一致するものを取得
        /// ブロック内も検索対象とする
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static JaldarelItemBase getItem(String itemName, List<JaldarelItemBase> itemList)
        {

            // Returns the first item whose name matches. Each top-level item is checked before its
            // children, and the search looks only one level into items with ParentFlg set, so
            // deeper descendants are not found; no match gives null.
            foreach (JaldarelItemBase item in itemList)
            {
                if (itemName.Equals(item.BaseItem.ItemName))
                {
                    return item;
                }
                if (item.ParentFlg)
                {
                    foreach (JaldarelItemBase childitem in item.ChildItemList)
                    {
                        if (itemName.Equals(childitem.BaseItem.ItemName))
                        {
                            return childitem;
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// オブジェクトのリストからインデックスが一致するものを取得
        /// ブロック内も検索対象とする
        /// </summary>
        /// <param name="index"></param>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static JaldarelItemBase getItem(long index, List<JaldarelItemBase> itemList)
        {

            // Same search by Index. checkLoopObj relies on the null result for an index that is
            // not present to end a reference chain.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.Index == index)
                {
                    return item;
                }
                if (item.ParentFlg)
                {
                    foreach (JaldarelItemBase childitem in item.ChildItemList)
                    {
                        if (childitem.Index == index)
                        {
                            return childitem;
                        }
                    }
                }
            }
            return null;

        }



        /// <summary>
        /// 縦帰転文字かどうか
        /// 縦帰転文字：半角のハイフン（-）、全角の波ダッシュ（〜）、全角のダブル（パイプ）（∥）、
        /// 全角の三点リーダー（…）と二点リーダー（‥）、和英の丸カッコ（（））、性格の角カッコ（［］）、
        /// 和英の波カッコ（｛｝）、山カッコ（〈〉）、二重山カッコ（《》）、和英のかぎカッコ（「」）、
        /// かぎ（二重かぎ）カッコ（『』）、亀甲カッコ（〔〕）、隅付き（【】）がこれにあたる
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool isVarticalRotatefont(Char c)
        {


            // Linear scan of a fixed set. '－' is in this set and is also the only character of
            // isVarticalRotatefontSpecial, so a character can satisfy both.
            string targetVar = "ー－―‐～∥｜…‥（）〔〕［］｛｝〈〉《》「」『』【】";
            foreach (char ch in targetVar.ToCharArray())
            {
                if (c == ch)
                {
                    return true;
                }

            }
            return false;
        }


        /// <summary>
        /// 縦帰転文字に指定してはいけない文字のリスト
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool isNotVarticalfont(Char c)
        {


            // Same kind of scan over a separate set of five characters.
            string targetVar = "：‘’“”";
            foreach (char ch in targetVar.ToCharArray())
            {
                if (c == ch)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 縦回転文字(-)と特殊処理したい文字かどうか
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool isVarticalRotatefontSpecial(Char c)
        {


            // The set holds one character, so this amounts to comparing c with '－'.
            string targetVar = "－";
            foreach (char ch in targetVar.ToCharArray())
            {
                if (c == ch)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns BaseItem's horizontal reference point (left, center or right) as an offset from
        /// RelativePartsItem's reference point. A base at X 3000 with width 1000 and "center" gives
        /// 3500; measured from a sibling at X 1000 with width 2000 and "right", that becomes 3500 −
        /// 3000 = 500. Unknown point names act like "left".
        /// </summary>
        public static int convertAlignPoint(JaldarelItemBase BaseItem, JaldarelItemBase RelativePartsItem, String relativePartsReferencePoint, String referencePoint)
        {
            JaldarelItemBaseDto relativePartsDto = null;
            JaldarelItemBaseDto relativePartsPageDto = null;
            // When the relative item is the base's parent or any JaldarelPage, its position is not
            // subtracted and only its size is used, as if its left edge sat at 0. Against a page
            // 21000 wide with "center", the base's 3500 becomes 3500 − 10500 = −7000.
            if (RelativePartsItem.Equals(BaseItem.ParentItem) || RelativePartsItem is JaldarelPage)
            {
                relativePartsPageDto = RelativePartsItem.BaseItem;
            }
            else
            {
                relativePartsDto = RelativePartsItem.BaseItem;
            }

            // Base reference point; width / 2 is integer division, so an odd width of 1001 gives
            // 500.
            int ret = BaseItem.BaseItem.POS.X;

            switch (referencePoint)
            {
                case "left":
                    break;
                case "center":
                    ret = BaseItem.BaseItem.POS.X + BaseItem.BaseItem.SIZE.Width / 2;
                    break;
                case "right":
                    ret = BaseItem.BaseItem.POS.X + BaseItem.BaseItem.SIZE.Width;
                    break;
                default:
                    break;
            }
            if (relativePartsDto != null)
            {
                switch (relativePartsReferencePoint)
                {
                    case "left":
                        ret -= relativePartsDto.POS.X;
                        break;
                    case "center":
                        // Subtracts the sibling's own X plus half its width, the same grouping
                        // used in the "right" case below.
                        ret -= relativePartsDto.POS.X + relativePartsDto.SIZE.Width / 2;
                        break;
                    case "right":
                        ret -= (relativePartsDto.POS.X + relativePartsDto.SIZE.Width);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (relativePartsReferencePoint)
                {
                    case "left":
                        break;
                    case "center":
                        ret -= relativePartsPageDto.SIZE.Width / 2;
                        break;
                    case "right":
                        ret -= relativePartsPageDto.SIZE.Width;
                        break;
                    default:
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Vertical counterpart of convertAlignPoint, using Y and Height with "top", "middle" and
        /// "bottom". A base at Y 2000 with height 600 and "bottom" gives 2600; measured from the
        /// "middle" of a sibling at Y 1000 with height 400, the result is 2600 − 1200 = 1400.
        /// </summary>
        public static int convertVAlignPoint(JaldarelItemBase BaseItem, JaldarelItemBase RelativePartsItem, String relativePartsReferencePoint, String referencePoint)
        {
            JaldarelItemBaseDto relativePartsDto = null;
            JaldarelItemBaseDto relativePartsPageDto = null;
            // Same parent-or-page rule as the horizontal version: only the relative item's height
            // counts, as if its top edge were at 0.
            if (RelativePartsItem.Equals(BaseItem.ParentItem) || RelativePartsItem is JaldarelPage)
            {
                relativePartsPageDto = RelativePartsItem.BaseItem;
            }
            else
            {
                relativePartsDto = RelativePartsItem.BaseItem;
            }

            int ret = BaseItem.BaseItem.POS.Y;

            switch (referencePoint)
            {
                case "top":
                    break;
                case "middle":
                    ret = BaseItem.BaseItem.POS.Y + BaseItem.BaseItem.SIZE.Height / 2;
                    break;
                case "bottom":
                    ret = BaseItem.BaseItem.POS.Y + BaseItem.BaseItem.SIZE.Height;
                    break;
                default:
                    break;
            }
            if (relativePartsDto != null)
            {
                switch (relativePartsReferencePoint)
                {
                    case "top":
                        ret -= relativePartsDto.POS.Y;
                        break;
                    case "middle":
                        ret -= relativePartsDto.POS.Y + relativePartsDto.SIZE.Height / 2;
                        break;
                    case "bottom":
                        ret -= (relativePartsDto.POS.Y + relativePartsDto.SIZE.Height);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (relativePartsReferencePoint)
                {
                    case "top":
                        break;
                    case "middle":
                        ret -= relativePartsPageDto.SIZE.Height / 2;
                        break;
                    case "bottom":
                        ret -= relativePartsPageDto.SIZE.Height;
                        break;
                    default:
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 同名のオブジェクト名をかぶらないオブジェクト名に変換する
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static string getItemName(String baseItemName, List<JaldarelItemBase> itemList)
        {

            // Produces a name that no top-level item uses and, through the recursion into
            // ChildItemList, no child item either. On a clash it appends "(1)" or increments a
            // trailing "(n)", then checks the whole list again with the new candidate. With "Text"
            // and "Text(1)" present, "Text" becomes "Text(1)" and then "Text(2)".
            string ret = baseItemName;

            foreach (JaldarelItemBase item in itemList)
            {
                if (item.BaseItem.ItemName.Equals(baseItemName))
                {

                    string targetVar = "";
                    // Matches a parenthesised number, possibly empty, at the end of the name; "()"
                    // parses as 0 and becomes "(1)".
                    Regex aRegexObj = new Regex("^*\\((?<NUM>\\d*?)\\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (aRegexObj.IsMatch(baseItemName))
                    {
                        //最初にマッチした文字を取得
                        Match aMatch = aRegexObj.Match(baseItemName);
                        int mojiNum = 0;
                        int.TryParse(aMatch.Groups["NUM"].Value, out mojiNum);
                        mojiNum++;

                        // 指定した置換パターンに基づいて置換した結果の文字列を返す
                        targetVar = aRegexObj.Replace(
                            // 変換対象となる文字列
                            baseItemName,
                            // 置換パターンを表す文字列
                            "(" + mojiNum + ")"

                        );
                    }
                    else
                    {
                        targetVar = baseItemName + "(1)";
                    }
                    ret = getItemName(targetVar, itemList);
                }
                // Copies the name before checking the item's children. If a child forced a rename,
                // the result is checked against the top-level list again, because the new name
                // might now clash there.
                string before = new string(ret.ToCharArray());
                ret = getItemName(ret, item.ChildItemList);
                if (!ret.Equals(before))
                {
                    ret = getItemName(ret, itemList);
                }
            }

            return ret;

        }

        /// <summary>
        /// プリンターの余白を取得する (Margins と同じ 1/100 インチ)
        /// </summary>
        /// <param name="pageSetting"></param>
        /// <param name="isPreview"></param>
        /// <returns></returns>
        public static Margins getPrinterMarginPixcel(PageSettings pageSetting, bool isPreview)
        {
            //スケーリングなしピクセルの取得
            float marginLeft = pageSetting.Margins.Left;
            // Margins and HardMarginX/Y are in hundredths of an inch, and 3.937 is the number of
            // those units in one millimetre (100 / 25.4). The result is a Margins in the same
            // unit, built as (left, right, top, bottom) to match the constructor's parameter
            // order.
            float marginTop = pageSetting.Margins.Top;
            float marginRight = pageSetting.Margins.Right;
            float marginBottom = pageSetting.Margins.Bottom;

            if (isPreview)
            {

                // For preview, the printer's hard margin plus an extra 1 mm goes on the left, and
                // the hard margin goes on the top.
                marginLeft += pageSetting.HardMarginX;
                marginLeft += 3.937f; //印刷モデルのキャリブレーションとして1mmを足す
                marginTop += pageSetting.HardMarginY;
            }
            else
            {
                // For printing, the hard margins go on the right and bottom instead, and
                // InitPrinter refreshes the printer DPI fields from these page settings as a side
                // effect.
                marginRight += pageSetting.HardMarginX;
                marginBottom += pageSetting.HardMarginY;

                InitPrinter(pageSetting);
            }





            

            // Converts to hundredths of a millimetre with truncation: a preview left margin of 0
            // with hard margin 12 gives 15.937, and 15.937 / 3.937 × 100 = 404.8, stored as 404.
            int tmpMarginLeft = (int)(marginLeft / 3.937f * 100);                           //指定されたマージン(左)――mmに変換＋左下からスケール反映
            int tmpMarginTop = (int)(marginTop / 3.937f * 100);                             //指定されたマージン(上)
            int tmpMarginRight = (int)(marginRight / 3.937f * 100);                        //指定されたマージン(右)
            int tmpMarginBottom = (int)(marginBottom / 3.937f * 100);                      //指定されたマージン(下)

            // Left and top are raised to at least 100 (1.00 mm); right and bottom have no minimum.
            if (tmpMarginLeft < 100) tmpMarginLeft = 100;                                 //マージンの左サイズ未満のチェック
            if (tmpMarginTop < 100) tmpMarginTop = 100;                                   //マージンの上のサイズのチェック

            //mmを1/100インチに戻す (Margins の単位)
            int prnMagneLeft = (int)(tmpMarginLeft * 3.937f / 100);

            // Converts back to hundredths of an inch, truncating again: 404 gives 15, and the
            // minimum of 100 gives 3, so left and top are never below 3.
            int prnMagneTop = (int)(tmpMarginTop * 3.937f / 100);

            int prnMagneRight = (int)(tmpMarginRight * 3.937f / 100);

            int prnMagneBottom = (int)(tmpMarginBottom * 3.937f / 100);


            return new Margins(prnMagneLeft , prnMagneRight , prnMagneTop , prnMagneBottom );

        }

        /// <summary>
        /// Reads the ENCODING name from SETTING_FILE and falls back to "shift_jis" when it is
        /// empty; Encoding.GetEncoding throws ArgumentException for a name it does not know. A
        /// UTF-8 result is swapped for an instance with an empty preamble, so writers using it emit
        /// no byte order mark.
        /// </summary>
        public static Encoding getFileEncoding()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            string value = ifc.GetIniValue("SETTING_FILE", "ENCODING");
            if (value.Length == 0)
            {
                value = "shift_jis";
            }


            Encoding enc = Encoding.GetEncoding(value);
            if (enc is UTF8Encoding)
            {
                 enc = new UTF8Encoding(false);
            }

            return enc;

        }

        /// <summary>
        ///  半角カタカナ判定
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool isHalfKana(char ch)
        {
            // Linear scan of HALF_KANA, which runs from ｦ to ﾟ and includes the prolonged sound
            // mark and both voicing marks. Halfwidth punctuation such as ｡ and ｢ is not in the set
            // and returns false.
            foreach (char aKanaStr in HALF_KANA.ToCharArray())
            {
                if (aKanaStr == ch)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Full bounds of the primary screen, taskbar included; other monitors are not considered.
        /// </summary>
        public static Size LimitDrawSize()
        {
            //縦
            int height = Screen.PrimaryScreen.Bounds.Height;
            //横
            int width = Screen.PrimaryScreen.Bounds.Width;
            Size size = new Size(width, height);
            return size;
        }

        /// <summary>
        /// 指定したクラスが特定のリストに存在するかどうかを返す。
        /// ブロック内も検索する
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool isClassInList(List<JaldarelItemBase> itemList, Type type)
        {
            // Matches the exact runtime type, so a subclass of the given type does not count.
            // Recursion enters only items whose exact type is JaldarelBlock, and a null list gives
            // false.
            if (itemList == null) return false;
            foreach (JaldarelItemBase itemObj in itemList)
            {
                if (itemObj.GetType() == type)
                {
                    return true;
                }
                if (itemObj.GetType() == typeof(JaldarelBlock))
                {
                    if (isClassInList(itemObj.ChildItemList, type))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the chain of OffsetXOBJIndex references starting at item, then the chain of
        /// OffsetYOBJIndex references, and returns true as soon as an index repeats on the current
        /// path. targetList holds the path so far, and each axis gets its own copy, so indices seen
        /// along X do not count as repeats along Y.
        /// </summary>
        public static bool checkLoopObj(JaldarelItemBase item, List<long> targetList, List<JaldarelItemBase> itemList)
        {

            JaldarelItemBase item2 = getItem(item.OffsetXOBJIndex, itemList);
            List<long> xItemList = new List<long>(targetList);
            while (item2 != null)
            {
                if (xItemList.Contains(item2.Index))
                {
                    return true;
                }
                xItemList.Add(item2.Index);
                // Each referenced item's own X and Y chains are explored too, which catches mixed
                // cycles. If A's X refers to B and B's Y refers to A, the path [A] gains B, and
                // B's Y chain then reaches A, giving true.
                if (checkLoopObj(item2, xItemList, itemList))
                {
                    return true;
                }
                // Moves along the chain; an index with no matching item makes getItem return null,
                // which ends the walk.
                item2 = getItem(item2.OffsetXOBJIndex, itemList);
            }
            item2 = getItem(item.OffsetYOBJIndex, itemList);
            List<long> yItemList = new List<long>(targetList);
            while (item2 != null)
            {
                if (yItemList.Contains(item2.Index))
                {
                    return true;
                }
                yItemList.Add(item2.Index);
                if (checkLoopObj(item2, yItemList, itemList))
                {
                    return true;
                }
                item2 = getItem(item2.OffsetYOBJIndex, itemList);
            }

            return false;
        }
        /// <summary>
        /// 位置補正条件が循環しているオブジェクトリストを取得
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static string getLoopObj(List<JaldarelItemBase> itemList)
        {
            // Returns the names of items caught in a reference cycle, one per line, followed by
            // the same report for each nested JaldarelBlock, or null when nothing is found. Items
            // inside a block are checked only against that block's own list, which
            // getItemList(SortTypeEnum.CLICK) supplies.
            List<string> targetList = new List<string>();
            List<string> blockList = new List<string>();
            foreach (JaldarelItemBase item in itemList)
            {
                if (item is JaldarelBlock)
                {
                    string block = getLoopObj(((JaldarelBlock)item).getItemList(SortTypeEnum.CLICK));
                    if(block != null) blockList.Add(block);
                }
     

                // Each item starts its path with its own index. Any item whose chain reaches a
                // repeat is reported, including one that only leads into a cycle formed by other
                // items.
                List<long> xItemList = new List<long>();
                xItemList.Add(item.Index);
                if (checkLoopObj(item, xItemList, itemList))
                {
                    targetList.Add(item.BaseItem.ItemName);
                }
            }

            if (targetList.Count == 0 && blockList.Count == 0) return null;

            StringBuilder sb = new StringBuilder();
            foreach (string item in targetList){
                string aItem = item;
                sb.Append(aItem);
                sb.Append("\n");

            }
            // Each name in a block report already ends in a newline, so the reports are appended
            // as they are.
            foreach (string block in blockList)
            {
                string aBlock = block;
                sb.Append(aBlock);
            }


            return sb.ToString();

        }

        /// <summary>
        /// Reads only the first frame's pixel format through the WPF decoder and returns true only
        /// for Cmyk32. Any failure while opening or decoding, including a file with no frames, is
        /// logged and gives false. FileShare.ReadWrite lets the file be read while another process
        /// has it open for writing.
        /// </summary>
        public static bool isCMYKColor(String filePath)
        {
            Logger log = Logger.GetInstance();
            log.Info("isCMYKColor Call");
            try
            {
                using (FileStream stream = new FileStream(filePath, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, FileShare.ReadWrite))
                {
                    // PreservePixelFormat keeps the stored format, so a CMYK image is not
                    // converted before its Format is read.
                    System.Windows.Media.Imaging.BitmapDecoder decoder =
                        System.Windows.Media.Imaging.BitmapDecoder.Create(stream,
                            System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat,
                            System.Windows.Media.Imaging.BitmapCacheOption.Default);
                    if (decoder == null || decoder.Frames == null)
                    {
                        log.Error("BitmapDecoderの作成に失敗しました。");
                        return false;
                    }

                    System.Windows.Media.PixelFormat pf = decoder.Frames[0].Format;
                    if (pf == System.Windows.Media.PixelFormats.Cmyk32)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                return false;
            }
            return false;
        }


        /// <summary>
        /// Converts a CMYK image file to a GDI+ Bitmap through a colour profile. The ColorProfile
        /// setting in NameCard.INI must be non-empty even when the image carries its own profile;
        /// otherwise null is returned before the file is opened.
        /// </summary>
        public static System.Drawing.Bitmap openCMYKPicture(String filePath)
        {

            //プロファイル有りかどうかをチェックする
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_NAMECARD);
            String colorProfile = ifc.GetIniValue("SysFiles", "ColorProfile");
            if (colorProfile.Count() == 0)
            {
                return null;
            }
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {
                // BitmapFrame.Create with default options can read pixels on demand, so the
                // conversion and encoding below stay inside the try, before the finally block
                // closes the file stream.
                var stVal = System.Windows.Media.Imaging.BitmapFrame.Create(stream);
                System.Windows.Media.Imaging.BitmapFrame bf = (System.Windows.Media.Imaging.BitmapFrame)stVal;

                System.Windows.Media.ColorContext cc = null;
                if (bf.ColorContexts != null)
                {
                    // An embedded colour context takes precedence; when there are several, the
                    // last one is used.
                    cc = bf.ColorContexts[bf.ColorContexts.Count - 1];
                }
                else
                {

                    Uri targetUri = null;
                    try
                    {
                        string current = Directory.GetCurrentDirectory();
                        // Adds a trailing backslash so that Uri treats the current directory as a
                        // folder: without it, "C:\app" combined with "p.icc" would resolve to
                        // "C:\p.icc". A rooted profile path ignores the base.
                        if (current.LastIndexOf(@"\") != current.Length - 1)
                        {
                            current += @"\";
                        }
                        Uri baseUri = new Uri(current);
                        targetUri = new Uri(baseUri, colorProfile);
                        // A missing profile file, or a path that Uri rejects, shows a warning and
                        // returns null, so callers must handle a null bitmap.
                        if (!System.IO.File.Exists(targetUri.LocalPath))
                        {

                            JaldarelMessageBox.Show("カラープロファイルの取得に失敗しました。file=" + colorProfile, 
                                "JALDAREL", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning,
                                 FormStartPosition.CenterScreen);
                            return null;
                        }
                    }
                    catch (Exception)
                    {
                        JaldarelMessageBox.Show("カラープロファイルの取得に失敗しました。", 
                            "JALDAREL", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning,
                            FormStartPosition.CenterScreen);
                        return null;
                    }
                    cc = new System.Windows.Media.ColorContext(targetUri);
                }
                //入力レイヤーとしてICCファイルを利用し、出力レイヤーとしてRBGA32を利用したカラーコンバータを作る。
                System.Windows.Media.ColorContext scRGB = new System.Windows.Media.ColorContext(System.Windows.Media.PixelFormats.Bgra32);
                // Converts from the source profile to the colour context built from Bgra32,
                // producing Bgr32 pixels.
                System.Windows.Media.Imaging.ColorConvertedBitmap cct = new System.Windows.Media.Imaging.ColorConvertedBitmap(bf, cc, scRGB, System.Windows.Media.PixelFormats.Bgr32);

                // Re-encoding as JPEG makes the result lossy. GDI+ needs the stream behind a
                // Bitmap to stay open for the Bitmap's lifetime, so targetStream must not be
                // disposed while the returned image is in use.
                System.IO.MemoryStream targetStream = new System.IO.MemoryStream();
                System.Windows.Media.Imaging.BitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(cct));
                encoder.Save(targetStream);

                System.Drawing.Bitmap targetBmp = new System.Drawing.Bitmap(targetStream);
                return targetBmp;

            }
            finally
            {
                if(stream != null) stream.Dispose();
            }
        }

        /// <summary>
        /// Reads the configuration path from SETTING_FILE/BCPCONF_FILE_PATH, loads that XML file
        /// and returns the text of Key under the first Config/Cipher node. A missing path, a load
        /// failure or a missing Cipher node shows a warning and returns an empty string; an empty
        /// Key also shows a warning and is returned as it is.
        /// </summary>
        public static string getCipherKey()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            string bcpConfigFilePath = ifc.GetIniValue("SETTING_FILE", "BCPCONF_FILE_PATH");
            if ("".Equals(bcpConfigFilePath))
            {
                MessageBox.Show(
                     "BCP設定ファイルのパスの取得に失敗しました。",
                    "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return "";
            }


            System.Xml.XmlDocument aXmlDoc = new System.Xml.XmlDocument();
            // With XmlResolver set to null, external resources that the document references, such
            // as an external DTD, are not fetched while loading.
            aXmlDoc.XmlResolver = null;
            try
            {
                aXmlDoc.Load(bcpConfigFilePath);
            }
            catch
            {
                MessageBox.Show(
                    "BCP設定ファイルのオープンに失敗しました。[" + bcpConfigFilePath + "]",
                    "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return "";
            }

            // The XPath is relative to the document node, so Config must be the root element.
            System.Xml.XmlNodeList xmlNodes = aXmlDoc.SelectNodes("Config/Cipher");
            if (xmlNodes.Count < 1)
            {
                MessageBox.Show(
                   "Cipherキーの取得に失敗しました。",
                   "JALDAREL",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
                return "";
            }
            string key = xmlNodes[0].SelectSingleNode("Key").InnerText;
            if (key.Count() < 1)
            {
                MessageBox.Show(
                   "Cipherキーの取得に失敗しました。",
                   "JALDAREL",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
            }

            return key;
        }

        /// <summary>
        /// Checks whether one of this machine's network physical addresses matches a decrypted line
        /// of the license file, and returns true at once on a match. Otherwise it asks for an
        /// address through LicenseForm; if the entered text equals one of the machine's addresses,
        /// it is encrypted and written to the license file, and true is returned. Every failing
        /// path shows a message and returns false.
        /// </summary>
        public static bool CheckLisence()
        {
            // Load ini file
            IniFileControler ifc = new IniFileControler(INI_FILEPATH);
            if (!ifc.ExitsFlg)
            {
                MessageBox.Show(
                    "JALDAREL.INIファイルがありません。",
                    "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            string licenseFilePath = ifc.GetIniValue("SETTING_FILE", "LICENSE_FILE_PATH");
            if ("".Equals(licenseFilePath))
            {
                MessageBox.Show(
                      "ライセンスファイルのパス取得に失敗しました。",
                      "JALDAREL",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                return false;
            }
            List<string> keys = new List<string>();
            List<string> physList = new List<string>();
            bool flg = false;


            //物理アドレスを取得する

            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            // PhysicalAddress.ToString gives the bytes as hex digits without separators;
            // interfaces without an address yield an empty string and are skipped.
            foreach (NetworkInterface ni in nis)
            {

                PhysicalAddress pa = ni.GetPhysicalAddress();
                if (pa.ToString().Length != 0)
                {
                    physList.Add(pa.ToString());
                }

            }

            if (physList.Count == 0)
            {
                MessageBox.Show(
                      "ライセンス認証に失敗しました。\n[物理アドレスの取得失敗]",
                      "JALDAREL",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                return false;
            }
            //ライセンスファイルのオープン
            if (System.IO.File.Exists(licenseFilePath))
            {
                // The license file is read as Shift_JIS, one encrypted key per line. When the file
                // is absent, keys stays empty and control goes straight to the prompt.
                using (StreamReader sr = new StreamReader(licenseFilePath, Encoding.GetEncoding("Shift_JIS")))
                {
                    string mojiretsu = string.Empty;
                    while ((mojiretsu = sr.ReadLine()) != null)
                    {
                        keys.Add(mojiretsu);
                    }
                }

                string keyDecrypt = string.Empty;
                for (int keyIndex = 0; keyIndex < keys.Count; keyIndex++)
                {
                    foreach (string macAddr in physList)
                    {
                        // Each line is decrypted and compared with every address; an empty
                        // decryption result is skipped, and the first match ends both loops.
                        keyDecrypt = EncryptDecrypt.DecryptString(keys[keyIndex], "");
                        if (keyDecrypt.Length == 0) continue;
                        if (keyDecrypt.Equals(macAddr))
                        {
                            flg = true;
                            break;
                        }
                    }
                    if (flg)
                    {
                        break;
                    }
                }


            }
            //結果をしえるダイアログを表示しライセンス番号を入力させる
            string eText = string.Empty;
            // With no match the user is prompted; Cancel or empty input leaves flg false and leads
            // to the failure message.
            if (!flg)
            {
                DialogResult isOk = DialogResult.Cancel;
                using (LicenseForm frm = new LicenseForm())
                {
                    isOk = frm.ShowDialog();
                    if(isOk == DialogResult.OK)
                    {
                        eText = frm.InputLicense;
                    }
                }
                if (eText.Length == 0)
                {
                    flg = false;
                }
                else
                {
                    // The entered text must equal an address string exactly, including case and
                    // the separator-free hex form.
                    foreach (string phys in physList)
                    {
                        if (eText.Equals(phys))
                        {
                            flg = true;
                            break;
                        }
                    }

                }
            }
            else
            {
                return true;
            }
            
            if (flg==true)
            {
                //入力した物理アドレスは正しかった場合にライセンスファイルを更新する
                eText = EncryptDecrypt.EncryptString(eText);
                // The StreamWriter opens the file with append set to true, so writing starts after
                // the existing content. What it writes is the whole keys list: the lines read
                // earlier plus the new encrypted key.
                keys.Add(eText);
                using (StreamWriter sw = new StreamWriter(licenseFilePath, true))
                {
                    foreach (string key in keys)
                    {
                        sw.WriteLine(key);
                    }

                }
                MessageBox.Show(
                       "ライセンス認証に成功しました。",
                       "JALDAREL",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                return true;
            }
            else
            {
                MessageBox.Show(
                       "ライセンス認証に失敗しました。",
                       "JALDAREL",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Each call creates a new Cursor from the embedded resource named "&lt;assembly
        /// name&gt;.resource.hand_cursor.cur", so renaming the assembly changes the name being
        /// looked up.
        /// </summary>
        public static Cursor changeHandCursor()
        {

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Cursor myCursor = new Cursor(myAssembly.GetManifestResourceStream(myAssembly.GetName().Name + ".resource.hand_cursor.cur"));

            return myCursor;
        }

        #region utfチェック

        /// <summary>
        /// byte配列から、Shift-JIS/EUC/JIS/UTF-8/Unicodeの入力コードを判定
        /// </summary>
        /// <param name="bytes">入力コードを調べるbyte配列</param>
        /// <returns>入力コード。ASCII,Binaryも含める／不明な場合はnull</returns>
        public static Encoding getCode(byte[] bytes)
        {
            // Guesses the text encoding of a byte array in stages: a binary check, pure ASCII, JIS
            // escape sequences, then byte-pattern counts for Shift_JIS, EUC-JP and UTF-8. It
            // returns null for binary data or when no count is strictly the largest, and an empty
            // array counts as ASCII. The constants name bytes that occur in the JIS escape
            // sequences.
            const byte bEscape = 0x1B;
            const byte bAt = 0x40;
            const byte bDollar = 0x24;
            const byte bAnd = 0x26;
            const byte bOpen = 0x28;    //'('
            const byte bB = 0x42;
            const byte bD = 0x44;
            const byte bJ = 0x4A;
            const byte bI = 0x49;

            //-------------------------------------
            // バイナリチェック
            //-------------------------------------

            int len = bytes.Length;
            byte b1, b2, b3, b4;
            bool binFlg = false;

            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                // Bytes up to 0x06, 0x7F and 0xFF mark binary data. A 0x00 followed by a byte up
                // to 0x7F is instead taken as UTF-16 little-endian text (Encoding.Unicode), since
                // ASCII characters in that form carry a zero byte, and this return happens as soon
                // as such a pair appears, even after other binary bytes.
                if (b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)
                {
                    //'binary'
                    binFlg = true;
                    // 漢字Unicodeを含むため　以下の判定は抜ける
                    if (b1 == 0x00 && i < len - 1 && bytes[i + 1] <= 0x7F)
                    {
                        //漢字Unicode文字列
                        return Encoding.Unicode;
                    }
                }
            }
            if (binFlg)
            {
                return null;
            }

            //-------------------------------------
            // 以降は、文字コード判定
            //-------------------------------------

            //-------------------------------------
            // ASCII以外の文字コードチェック
            //-------------------------------------

            bool ascFlg = true;

            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                if (b1 == bEscape || 0x80 <= b1)
                {
                    ascFlg = false;
                    break;
                }
            }

            // No escape byte and nothing at 0x80 or above means plain ASCII.
            if (ascFlg)
            {
                return Encoding.ASCII;
            }

            //-------------------------------------
            // JIS、JIS外字チェック
            //-------------------------------------

            for (int i = 0; i < len - 3; i++)
            {
                // An escape byte followed by a recognised designation sequence selects code page
                // 50220 (ISO-2022-JP); several designations are accepted, and all lead to the same
                // result.
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];

                if (b1 == bEscape)
                {
                    if (b2 == bDollar && b3 == bAt)
                    {
                        //JIS_0208 1978
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bDollar && b3 == bB)
                    {
                        //JIS_0208 1983
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bOpen && (b3 == bB || b3 == bJ))
                    {
                        //JIS_ASC
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bOpen && b3 == bI)
                    {
                        //JIS_KANA
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    if (i < len - 3)
                    {
                        b4 = bytes[i + 3];
                        if (b2 == bDollar && b3 == bOpen && b4 == bD)
                        {
                            //JIS_0212
                            //JIS
                            return Encoding.GetEncoding(50220);
                        }
                        // The longest form is six bytes containing two escape bytes, so it needs i
                        // + 5 to be inside the array.
                        if (i < len - 5 &&
                            b2 == bAnd && b3 == bAt && b4 == bEscape &&
                            bytes[i + 4] == bDollar && bytes[i + 5] == bB)
                        {
                            //JIS_0208 1990
                            //JIS
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            //-------------------------------------
            // .NETの、SJIS/UTF8Encodingクラスを利用して、
            // 厳密にチェックを行う。
            //-------------------------------------

            // Shift_JIS -------------------------------------------
            int sjisCount = 0;

            // Counts bytes that form valid Shift_JIS lead/trail pairs, stepping past each pair so
            // that a trail byte is not reused as a lead.
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0x81 <= b1 && b1 <= 0x9F || 0xE0 <= b1 && b1 <= 0xFC) &&
                    (0x40 <= b2 && b2 <= 0x7E || 0x80 <= b2 && b2 <= 0xFC))
                {
                    sjisCount += 2;
                    i++;
                }
            }

            // EUC-JP -------------------------------------------
            int eucCount = 0;

            // The EUC-JP count covers two-byte pairs in A1–FE, halfwidth kana introduced by 0x8E,
            // and three-byte sequences introduced by 0x8F.
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];

                if ((0xA1 <= b1 && b1 <= 0xFE && 0xA1 <= b2 && b2 <= 0xFE) ||
                    b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF))
                {
                    eucCount += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) &&
                        (0xA1 <= b3 && b3 <= 0xFE))
                    {
                        eucCount += 3;
                        i += 2;
                    }
                }
            }

            // UTF-8 -------------------------------------------
            int utf8Count = 0;

            // The UTF-8 count covers two-byte sequences with a C0–DF lead and three-byte sequences
            // with an E0–EF lead. For example, "あ" as E3 81 82 scores Shift_JIS 2 (E3 81 also fits
            // a Shift_JIS pair), EUC 0 and UTF-8 3, so UTF-8 wins.
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
                {
                    utf8Count += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF)
                        && (0x80 <= b3 && b3 <= 0xBF))
                    {
                        utf8Count += 3;
                        i += 2;
                    }
                }
            }
            // Debug.WriteLine only runs in builds with DEBUG defined.
            System.Diagnostics.Debug.WriteLine(
              String.Format("sjis = {0}, euc = {1}, utf8 = {2}"
              , sjisCount, eucCount, utf8Count));

            //-------------------------------------
            // 判定
            //-------------------------------------

            if (eucCount > sjisCount && eucCount > utf8Count)
            {
                //EUC-JP
                return Encoding.GetEncoding(51932);
            }
            else if (sjisCount > eucCount && sjisCount > utf8Count)
            {
                //SJIS
                return Encoding.GetEncoding(932);
            }
            else if (utf8Count > eucCount && utf8Count > sjisCount)
            {
                //UTF-8
                return Encoding.UTF8;
            }

            // A tie for the top count, including all counts being zero, gives null.
            return null;
        }

        #endregion

        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static byte[] readFile(string filepath)
        {
            // Reads the whole file into memory, and any exception, such as a missing or locked
            // file, returns null rather than propagating. Unlike isCMYKColor, the file is opened
            // with the default sharing, so a file that another process holds open for writing
            // fails and gives null.
            byte[] bs = null;
            try
            {
                using (FileStream fs = new FileStream(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    bs = new byte[fs.Length];
                    fs.Read(bs, 0, bs.Length);
                }
            }
            catch
            {
                bs = null;
            }
            return bs;
        }

    }
}
