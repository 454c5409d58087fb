/*
 * Loads a font table once through a lazily created shared FontManager and answers font-name and
 * lowest-ID lookups from its Japanese, Western and numeral lists, returning a fixed default face
 * when a list is null or empty. The constructor gets the table path from the INI file through
 * IniFileControler, checks the file bytes, picks an encoding and calls LoadTable; on failure it
 * shows a warning and sets FaildFlg. FontSpaceChecker separately renders a sample character into a
 * bitmap, measures the blank around its ink and caches left and top ratios per font name in four
 * static dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DTCTBL2;
using System.Text.RegularExpressions;

namespace TorviTra.Common
{
	/// <summary>
	/// A failed load still creates and keeps the shared instance, so getInstance does not retry the
	/// load; FaildFlg is how callers learn the table is unusable.
	/// </summary>
	class FontManager
	{
		/// <summary>
		/// iniファイルのパス
		/// </summary>
		private static string GRID_COLOR_INI_FILEPATH = "NameCard.INI";

		/// <summary>
		/// 唯一のインスタンス
		/// </summary>
		private static FontManager fontManager = null;

		/// <summary>
		/// Each list property returns null, not an empty array, while fontTbl is null; the lookup
		/// methods below test for that null before scanning.
		/// </summary>
		public DTCTBL2.FontTbl.tFontTbl[] ASSORTLIST
		{
			get { return this.fontTbl == null ? null : this.fontTbl.gtFontTblA; }
		}

		public DTCTBL2.FontTbl.tFontTbl[] FONTJLIST
		{
			get { return this.fontTbl == null ? null : this.fontTbl.gtFontTblJ; }
		}

		public DTCTBL2.FontTbl.tFontTbl[] FONTELIST
		{
			get { return this.fontTbl == null ? null : this.fontTbl.gtFontTblE; }
		}

		public DTCTBL2.FontTbl.tFontTbl[] FONTNLIST
		{
			get { return this.fontTbl == null ? null : this.fontTbl.gtFontTblN; }
		}

		/// <summary>
		/// Returned by the name lookups only when the matching list is null or empty; an unknown ID
		/// uses the list's first entry instead.
		/// </summary>
		private static string DEFAULT_FONT = "MS UI Gothic";

		/// <summary>
		/// Set by the constructor on a read or load failure and never cleared there; the public
		/// setter lets callers reset it.
		/// </summary>
		private bool faildFlg = false;

		public bool FaildFlg
		{
			get { return this.faildFlg; }
			set { this.faildFlg = value; }
		}

		/// <summary>
		/// インスタンスを返す
		/// </summary>
		/// <returns></returns>
		public static FontManager getInstance()
		{
			// The first call runs the constructor, which reads files and may show a message box;
			// later calls return the same object.
			if (fontManager == null)
			{
				fontManager = new FontManager();
			}

			return fontManager;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private FontManager()
		{
			//フォントテーブルの初期化
			this.fontTbl = null;


			// The table path comes from the SysFiles/FontTableFile entry; a missing entry yields
			// an empty path, because GetIniValue uses an empty default.
			IniFileControler iniFile2 = new IniFileControler(GRID_COLOR_INI_FILEPATH);
			string fontTableFilePath = iniFile2.GetIniValue("SysFiles", "FontTableFile");
			// The raw bytes are read here only to detect the encoding; a null result is reported
			// as an encoding-check failure and construction stops with fontTbl still null.
			byte[] readTempData = Util.readFile(fontTableFilePath);
			if (readTempData == null)
			{
				MessageBox.Show("フォントテーブルの読み込みに失敗しました。\nファイルを確認して再起動してください。\n[エンコードチェック]", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				faildFlg = true;
				return;
			}

			// When no encoding is found in the bytes, Util.getFileEncoding supplies one; encode is
			// then passed by reference to LoadTable.
			Encoding encode = Util.getCode(readTempData);
			if (encode == null)
			{
				encode = Util.getFileEncoding();
			}

			// fontTbl is assigned before LoadTable runs and is not reset on a nonzero return, so
			// after a failed load the list properties read from this object instead of returning
			// null.
			this.fontTbl = new FontTbl();
			int ret = this.fontTbl.LoadTable(fontTableFilePath, ref encode);
			string msg = "";
			// Maps the known negative codes to a detail message; any other nonzero code still
			// fails below, but with an empty detail inside the brackets.
			switch (ret)
			{
                case -1: msg = "ファイル名未指定"; break;
                case -2: msg = "文字エンコード未指定"; break;
                case -3: msg = "ファイルオープンエラー"; break;
                case -4: msg = "ヘッダーが不正"; break;
				case -5: msg = "文字種不正"; break;
				case -6: msg = "データの項目数不正"; break;
				case -99: msg = "ret = -99"; break;
				default:
					break;
			}
			// Only 0 counts as success.
			if (ret != 0)
			{
				MessageBox.Show("フォントテーブルの読み込みに失敗しました。\nファイルを確認して再起動してください。\n[" + msg + "]", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				faildFlg = true;
				return;
			}
		}

		/// <summary>DTCTBL2用の変数</summary>
		private DTCTBL2.FontTbl fontTbl;

		/// <summary>和文に対応するフォント名を渡す</summary>
		/// <param name="no">フォント情報ID</param>
		/// <returns></returns>
		public String getWabunFontName(long no)
		{
			// The lookup is a linear scan for the first entry whose lID equals no, so with
			// duplicate IDs the earliest wins; the face name passes through deleteParameter to
			// drop a trailing style token.
			if (this.FONTJLIST == null || this.FONTJLIST.Length == 0)
			{
				return DEFAULT_FONT;
			}

			foreach (FontTbl.tFontTbl f in this.FONTJLIST)
			{
				if (f.lID == no)
				{
					return deleteParameter(f.sWinFont);
				}
			}

			// An unknown ID falls back to the first entry of the Japanese list, not to
			// DEFAULT_FONT.
			return deleteParameter(this.FONTJLIST[0].sWinFont);
		}

		/// <summary>和文フォント情報のうち最小のIDを取得する</summary>
		public int getDefaultWabunFontNo()
		{
			// Returns -1 only when the table is not loaded; a non-null list with no entries makes
			// Min throw, unlike the name lookups, which fall back to DEFAULT_FONT. The minimum ID
			// is cast to int.
			if (this.FONTJLIST == null) return -1;
			return (int)this.FONTJLIST.Min(a => a.lID);
		}

		/// <summary> 全角文字(欧文)情報の取得</summary>
		/// <param name="no">フォント情報ID</param>
		/// <returns>フォント名</returns>
		public String getOubunFontName(long no)
		{
			// Same scan and fallbacks as getWabunFontName, over the Western list.
			if (this.FONTELIST == null || this.FONTELIST.Length == 0)
			{
				return DEFAULT_FONT;
			}

			foreach (FontTbl.tFontTbl f in this.FONTELIST)
			{
				if (f.lID == no)
				{
					return deleteParameter(f.sWinFont);
				}
			}

			// An unknown ID falls back to the first entry in the Western list.
			return deleteParameter(this.FONTELIST[0].sWinFont);
		}

		/// <summary>欧文フォント情報のうち最小のIDを取得する</summary>
		public int getDefaultOubunFontNo()
		{
			// Same -1 rule and Min behaviour as getDefaultWabunFontNo, over the Western list.
			if (this.FONTELIST == null) return -1;
			return (int)this.FONTELIST.Min(a => a.lID);
		}


		/// <summary> 全角文字(漢数字)情報の取得</summary>
		/// <param name="no">フォント情報ID</param>
		/// <returns>フォント名</returns>
		public String getSujiFontName(long no)
		{
			// Same scan and fallbacks as getWabunFontName, over the numeral list.
			if (this.FONTNLIST == null || this.FONTNLIST.Length == 0)
			{
				return DEFAULT_FONT;
			}

			foreach (FontTbl.tFontTbl f in this.FONTNLIST)
			{
				if (f.lID == no)
				{
					return deleteParameter(f.sWinFont);
				}
			}

			// An unknown ID falls back to the first entry in the numeral list.
			return deleteParameter(this.FONTNLIST[0].sWinFont);
		}

		/// <summary>フォント名からパラメータを削る</summary>
		/// <param name="fontName">フォント名</param>
		/// <returns>パラメータを削ったフォント名</returns>
		/// <remarks>フォント名とパラメータを区別する</remarks>
		public String deleteParameter(String fontName)
		{
			// The name is split on single spaces and the last token counts as a style suffix only
			// if it is one to three of the lowercase letters b, i, u. Example: "MS Gothic bi"
			// gives "MS Gothic"; "Arial" and "Arial Bold" come back unchanged; a bare "b" gives an
			// empty string. A null fontName throws at Split.
			String[] tmp = fontName.Split(' ');
			String style = tmp[tmp.Length - 1];
			if (Regex.IsMatch(style, "^[biu]{1,3}$")) //GBIUでフォント名を構成する単語はbold、italic、underlineなのでbiの文字を使用する
			{
				//半角空白で連結して渡す
				StringBuilder sb = new StringBuilder();
				// Rejoins every token except the last with single spaces; Trim removes the
				// trailing space left by the loop.
				for (int i = 0; i < tmp.Length - 1; i++)
				{
					sb.Append(tmp[i]);
					sb.Append(" ");
				}
				return sb.ToString().Trim();
			}

			return fontName;
		}

		/// <summary>数字フォント情報のうち最小のIDを取得する</summary>
		public int getDefaultSujiFontNo()
		{
			if (this.FONTNLIST == null) return -1;
			return (int)this.FONTNLIST.Min(a => a.lID);
		}                                                              
	}


	/// <summary>
	/// The four static dictionaries are shared by all callers and gain one entry per new font name;
	/// nothing removes entries.
	/// </summary>
	class FontSpaceChecker
	{
		/// <summary>
		/// The zenkaku Left and Top getters both read and fill this table, so the first lookup for
		/// either axis stores the X and Y ratios together; the other three tables pair their
		/// getters the same way.
		/// </summary>
		private static Dictionary<string, PointF> spaceRaioTable = new Dictionary<string, System.Drawing.PointF>();
		private static Dictionary<string, PointF> hankakuSpaceRaioTable = new Dictionary<string, System.Drawing.PointF>();
		private static Dictionary<string, PointF> verticalSpaceRaioTable = new Dictionary<string, System.Drawing.PointF>();
		private static Dictionary<string, PointF> verticalHankakuSpaceRaioTable = new Dictionary<string, System.Drawing.PointF>();

		/// <summary>
		/// fontNameで定義されたフォントが、フォント1文字分の余白にどのくらいの空白を含んでいるか、相対的な数値を返す。
		/// </summary>
		/// <param name="fontName"></param>
		/// <returns></returns>
		public static float getLeftSpaceRatio(string fontName, bool zenkakuFlg)
		{
			// zenkakuFlg chooses between the full-width and half-width sample; the four
			// dispatchers differ only in axis and text direction.
			if (zenkakuFlg)
			{
				return getZenkakuLeftSpaceRatio(fontName);
			}
			else
			{
				return getHankakuLeftSpaceRatio(fontName);
			}
		}


		public static float getTopSpaceRatio(string fontName, bool zenkakuFlg)
		{
			if (zenkakuFlg)
			{
				return getZenkakuTopSpaceRatio(fontName);
			}
			else
			{
				return getHankakuTopSpaceRatio(fontName);
			}
		}

		public static float getVerticalLeftSpaceRatio(string fontName, bool zenkakuFlg)
		{
			if (zenkakuFlg)
			{
				return getVerticalZenkakuLeftSpaceRatio(fontName);
			}
			else
			{
				return getVerticalHankakuLeftSpaceRatio(fontName);
			}
		}


		public static float getVerticalTopSpaceRatio(string fontName, bool zenkakuFlg)
		{
			if (zenkakuFlg)
			{
				return getVerticalZenkakuTopSpaceRatio(fontName);
			}
			else
			{
				return getVerticalHankakuTopSpaceRatio(fontName);
			}
		}


		/// <summary>
		/// On a cache miss the ratio pair is computed once with the full-width sample in horizontal
		/// layout and stored, so a later Top lookup for the same font reuses it.
		/// </summary>
		public static float getZenkakuLeftSpaceRatio(string fontName)
		{
            float x = 0;

            try
            {
                if (spaceRaioTable.ContainsKey(fontName))
                {
                    x = spaceRaioTable[fontName].X;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 0, "部");
                    spaceRaioTable.Add(fontName, tmp);
                    x = tmp.X;
                }
            }
            catch
            {
                // Reached when the lookup, computation or Add throws; it repeats the computation
                // and Add, and an exception raised here reaches the caller.
                PointF tmp = calcTopSpaceRatio(fontName, 0, "部");
                spaceRaioTable.Add(fontName, tmp);
                x = tmp.X;
            }
            return x;
		}


        public static float getZenkakuTopSpaceRatio(string fontName)
        {
            float y = 0;

            try
            {
                if (spaceRaioTable.ContainsKey(fontName))
                {
                    y = spaceRaioTable[fontName].Y;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 0, "部");
                    spaceRaioTable.Add(fontName, tmp);
                    y = tmp.Y;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 0, "部");
                spaceRaioTable.Add(fontName, tmp);
                y = tmp.Y;
            }
            return y;
        }

		/// <summary>
		/// Half-width ratios use the sample "E" and their own table, so one font name can hold
		/// different full-width and half-width entries.
		/// </summary>
		public static float getHankakuLeftSpaceRatio(string fontName)
		{
            float x = 0;

            try
            {
                if (hankakuSpaceRaioTable.ContainsKey(fontName))
                {
                    x = hankakuSpaceRaioTable[fontName].X;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 0, "E");
                    hankakuSpaceRaioTable.Add(fontName, tmp);
                    x = tmp.X;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 0, "E");
                hankakuSpaceRaioTable.Add(fontName, tmp);
                x = tmp.X;
            }
            return x;
		}
        public static float getHankakuTopSpaceRatio(string fontName)
        {
            float y = 0;

            try
            {
                if (hankakuSpaceRaioTable.ContainsKey(fontName))
                {
                    y = hankakuSpaceRaioTable[fontName].Y;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 0, "E");
                    hankakuSpaceRaioTable.Add(fontName, tmp);
                    y = tmp.Y;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 0, "E");
                hankakuSpaceRaioTable.Add(fontName, tmp);
                y = tmp.Y;
            }
            return y;
        }

		/// <summary>
		/// Passing 1 as yokoOrTate draws the sample with vertical text direction; these results are
		/// cached apart from the horizontal ones.
		/// </summary>
		public static float getVerticalZenkakuLeftSpaceRatio(string fontName)
		{
            float x = 0;

            try
            {
                if (verticalSpaceRaioTable.ContainsKey(fontName))
                {
                    x = verticalSpaceRaioTable[fontName].X;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 1, "魏");
                    verticalSpaceRaioTable.Add(fontName, tmp);
                    x = tmp.X;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 1, "魏");
                verticalSpaceRaioTable.Add(fontName, tmp);
                x = tmp.X;
            }
            return x;
		}
        public static float getVerticalZenkakuTopSpaceRatio(string fontName)
        {
            float y = 0;

            try
            {
                if (verticalSpaceRaioTable.ContainsKey(fontName))
                {
                    y = verticalSpaceRaioTable[fontName].Y;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 1, "魏");
                    verticalSpaceRaioTable.Add(fontName, tmp);
                    y = tmp.Y;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 1, "魏");
                verticalSpaceRaioTable.Add(fontName, tmp);
                y = tmp.Y;
            }
            return y;
        }

		/// <summary>
		/// Vertical layout with the half-width sample, cached in its own table.
		/// </summary>
		public static float getVerticalHankakuLeftSpaceRatio(string fontName)
		{
            float x = 0;

            try
            {
                if (verticalHankakuSpaceRaioTable.ContainsKey(fontName))
                {
                    x = verticalHankakuSpaceRaioTable[fontName].X;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 1, "E");
                    verticalHankakuSpaceRaioTable.Add(fontName, tmp);
                    x = tmp.X;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 1, "E");
                verticalHankakuSpaceRaioTable.Add(fontName, tmp);
                x = tmp.X;
            }
            return x;
		}
        public static float getVerticalHankakuTopSpaceRatio(string fontName)
        {
            float y = 0;

            try
            {
                if (verticalHankakuSpaceRaioTable.ContainsKey(fontName))
                {
                    y = verticalHankakuSpaceRaioTable[fontName].Y;
                }
                else
                {
                    PointF tmp = calcTopSpaceRatio(fontName, 1, "E");
                    verticalHankakuSpaceRaioTable.Add(fontName, tmp);
                    y = tmp.Y;
                }
            }
            catch
            {
                PointF tmp = calcTopSpaceRatio(fontName, 1, "E");
                verticalHankakuSpaceRaioTable.Add(fontName, tmp);
                y = tmp.Y;
            }
            return y;
        }

		/// <summary>
		/// Renders sampleStr once and returns, for each axis, the leading blank as a fraction of
		/// the total blank on both sides of the ink, measured inside the outer rectangle that
		/// Util.GetDrawFontPadding reports.
		/// </summary>
		static PointF calcTopSpaceRatio(string fontName, int yokoOrTate, string sampleStr)
		{
			Rectangle minimumRect = Rectangle.Empty;
			RectangleF drawedFontOuterRect = Rectangle.Empty;
			// The font size in pixels is the value Util.ConvertMilMeterXToPixcelX returns for 300
			// and 2.5; the bitmap it is drawn on is fixed at 300 by 300 pixels.
			int MIL_MARGIN_LEFT = Util.ConvertMilMeterXToPixcelX(300, 2.5f, false);

            using (Font font = new Font(fontName, (float)MIL_MARGIN_LEFT, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                using (Bitmap bitmap = new Bitmap(300, 300))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        // The outer rectangle is measured before clearing and drawing, and it
                        // bounds the later pixel scan.
                        drawedFontOuterRect = Util.GetDrawFontPadding(graphics, sampleStr, font, yokoOrTate);
                        // White is cleared here because MeasureForegroundArea is told to treat
                        // white as background.
                        graphics.Clear(System.Drawing.Color.White);
                        // GenericTypographic leaves out the extra padding of the default format,
                        // so the measured blank comes from the glyph's own placement.
                        using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
                        {
                            if (yokoOrTate == 1)
                            {
                                sf.FormatFlags = StringFormatFlags.DirectionVertical;
                            }
                            graphics.DrawString(sampleStr, font, Brushes.Black, 0, 0, sf);
                        }

                        minimumRect = MeasureForegroundArea(bitmap, drawedFontOuterRect, System.Drawing.Color.White);

                    }
                }
						
			}
			// Example: outer width 100 with ink from Left 10 to Right 80 gives X = 10 / (10 + 20)
			// ≈ 0.33, and equal margins give 0.5. With no ink the rectangle is Empty, giving 0
			// when the outer size is positive.
			return new PointF((float)minimumRect.Left / (minimumRect.Left + (drawedFontOuterRect.Width - minimumRect.Right)),
							  (float)minimumRect.Top / (minimumRect.Top + (drawedFontOuterRect.Height - minimumRect.Bottom)));
		}

		/// <summary>
		/// 指定されたrect内を走査し、背景色と異なる画素の上下左右端を検出して、得られた矩形を返す。
		/// 背景色以外の画素が見つからないときはEmpty矩形を返す。
		/// </summary>
		/// <param name="bmp"></param>
		/// <param name="rect"></param>
		/// <param name="backColor"></param>
		/// <returns></returns>
		static Rectangle MeasureForegroundArea(Bitmap bmp, RectangleF rect, System.Drawing.Color backColor)
		{
            int backColorARGB = backColor.ToArgb();

            // The rect offset is ignored: the scan covers x from 0 to Width - 1 and y from 0 to
            // Height - 1, with sizes truncated to int.
            int width = (int)rect.Width;
            int height = (int)rect.Height;

            // 左端を探す。
            int left = -1;
            // Columns are scanned left to right and the first column holding any non-background
            // pixel becomes left.
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    try
                    {
                        if (bmp.GetPixel(x, y).ToArgb() != backColorARGB)
                        {
                            left = x;
                            break;
                        }
                    }
                    catch
                    {
                        // An exception from GetPixel, such as a coordinate outside the bitmap,
                        // ends the scan of the current column only.
                        break;
                    }
                }
                if (0 <= left) { break; }
            }
            // With no ink anywhere in the area, Rectangle.Empty is returned before the other edges
            // are searched.
            if (left < 0)
            {
                return Rectangle.Empty;
            }

            // 右端を探す。
            int right = -1;
            // The right scan stops before reaching left; if no column to its right has ink, right
            // is set to left.
            for (int x = width - 1; left < x; x--)
            {
                for (int y = 0; y < height; y++)
                {
                    try
                    {
                        if (bmp.GetPixel(x, y).ToArgb() != backColorARGB)
                        {
                            right = x;
                            break;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }
                if (0 <= right) { break; }
            }
            if (right < 0) { right = left; }

            // 上端を探す。
            int top = -1;
            // The top and bottom scans only look between left and right, the ink columns already
            // found.
            for (int y = 0; y < height; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    try
                    {
                        if (bmp.GetPixel(x, y).ToArgb() != backColorARGB)
                        {
                            top = y;
                            break;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }
                if (0 <= top) { break; }
            }
            if (top < 0)
            {
                return Rectangle.Empty;
            }

            // 下端を探す。
            int bottom = -1;
            for (int y = height - 1; top < y; y--)
            {
                for (int x = left; x <= right; x++)
                {
                    try
                    {
                        if (bmp.GetPixel(x, y).ToArgb() != backColorARGB)
                        {
                            bottom = y;
                            break;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }
                if (0 <= bottom) { break; }
            }
            // With ink in a single row, bottom equals top, giving a height of 0.
            if (bottom < 0) { bottom = top; }

            // Width and height are right - left and bottom - top, so the rectangle's Right is the
            // last ink column. Example: ink in columns 10 to 80 gives Left 10, Width 70, Right 80.
            return new Rectangle(left, top, right - left, bottom - top);
		}

		private static Rectangle MeasureForegroundArea(Bitmap bmp, RectangleF rect)
		{
			// Takes the background colour from the top-left pixel.
			return MeasureForegroundArea(bmp, rect, bmp.GetPixel(0, 0));
		}
	}
}
