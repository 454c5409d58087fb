/*
 * Draws a text item one character at a time with GDI+. Each character is classed as numeric,
 * half-width or other and gets its own font, size and baseline offset from the DTO; unset Latin
 * and numeric fonts fall back to the Japanese one. callbackPaint first measures the whole string
 * for its bounding size and sets the start point by arrangement mode and alignment. It then draws
 * each glyph under its own translate, scale and optional rotate before advancing. Horizontal and
 * vertical text share this flow and branch on StrDirection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using TorviTra.Common;
using TorviTra.Item.Dto;
using TorviTra.Enums;

using Project.Item.Dto;

namespace TorviTra.Item
{
	[Serializable]
	class JaldarelString : JaldarelItemBase
	{
		JaldarelStringDto _baseItem = null;
		public JaldarelStringDto BaseItem
		{
			get { return this._baseItem; }
			set { this._baseItem = value; }
		}

		public JaldarelString(JaldarelStringDto item, float scale) : base(item, scale)
		{
			this.BaseItem = item;
			// Items whose DTO implements Common.IVItem get a darker gray background than other
			// strings.
			if (!(this.BaseItem is Common.IVItem))
			{
				this.BackColor = Color.FromArgb(255, 230, 230, 230);
			}
			else
			{
				this.BackColor = Color.FromArgb(255, 200, 200, 200);
			}

		}
		
		/// <summary>
		/// Clones with a duplicated DTO and copied geometry and state; ParentItem is shared, not
		/// cloned.
		/// </summary>
		public JaldarelString copy(float scale)
		{
			JaldarelStringDto item = this.BaseItem.copy();
			return new JaldarelString(item, scale)
			{
				
				ParentItem = this.ParentItem
				,X = this.X
				, Y = this.Y
				, Width = this.Width
				, Height = this.Height
				, ZOrder = this.ZOrder
				, TabIndex = this.TabIndex
				, Selecting = this.Selecting
				, ItemStatus = this.ItemStatus
				, OffsetXOBJIndex = this.OffsetXOBJIndex
				, OffsetYOBJIndex = this.OffsetYOBJIndex
				, DEPENDOBJIndex = this.DEPENDOBJIndex
			};
		}

		protected override void callbackPaint(Graphics g, bool printerFlg, Rectangle drawRect)
		{
			// State changed below, such as the pixel page unit and the antialias hint, is restored
			// by EndContainer at the end.
			GraphicsContainer container = g.BeginContainer();
			g.PageUnit = GraphicsUnit.Pixel;

			FontManager fontMgr = FontManager.getInstance();

			// 配置モード
			float aa = 1;
			// aa scales glyph height and advances down a column, and bb scales glyph width and
			// advances along a line; both stay 1 unless transform is set.
			float bb = 1;

			// A negative transform narrows characters and a positive one flattens them: -20 gives
			// bb 0.8 and 30 gives aa 0.7, with the other factor left at 1.
			if ( this.BaseItem.transform < 0 )
			{
				bb = ( 100 - Math.Abs( this.BaseItem.transform ) ) / 100f;
			}
			else if ( this.BaseItem.transform > 0 )
			{
				aa = ( 100 - this.BaseItem.transform ) / 100f;
			}

			// 和文フォント
			string jFontNm = fontMgr.getWabunFontName(this.BaseItem.FontNOJ);
			float jsize = Util.ConvertMilMeterXToPixcelX_Float( this.BaseItem.FontSizeJ , this.Scale , printerFlg );
			// A font needs a positive size, so a size that converts to zero pixels is raised to 1.
			if ( jsize == 0 ) jsize = 1;

			// 欧文フォント
			string eFontNm = this.BaseItem.FontNOE == 0 ? fontMgr.getWabunFontName(this.BaseItem.FontNOJ) : fontMgr.getOubunFontName(this.BaseItem.FontNOE);
			float esize = Util.ConvertMilMeterXToPixcelX_Float( this.BaseItem.FontSizeE , this.Scale , printerFlg ) ;
			if ( esize == 0 ) esize = 1;

			// 数字フォント
			string nFontNm = this.BaseItem.FontNON == 0 ? fontMgr.getWabunFontName(this.BaseItem.FontNOJ) : fontMgr.getSujiFontName(this.BaseItem.FontNON);
			float nsize = Util.ConvertMilMeterXToPixcelX_Float( this.BaseItem.FontSizeN , this.Scale , printerFlg );
			if ( nsize == 0 ) nsize = 1;

			Color fColor = Color.FromArgb(255, this.BaseItem.COLOR_R, this.BaseItem.COLOR_G, this.BaseItem.COLOR_B);

			using (Font jFont = new Font(jFontNm, jsize, FontStyle.Regular, GraphicsUnit.Pixel))
			{
				using (Font eFont = new Font(eFontNm, esize, FontStyle.Regular, GraphicsUnit.Pixel))
				{
					using (Font nFont = new Font(nFontNm, nsize, FontStyle.Regular, GraphicsUnit.Pixel))
					{
						using (Brush fBrush = new SolidBrush(fColor))
						{

							// Prefix and suffix are measured and drawn as one run with the text,
							// so alignment applies to the combined string.
							string str = this.BaseItem.PreString + this.BaseItem.String + this.BaseItem.SfxString;

							// 描画する文字列のサイズを取得する
							float x = this.AbsoluteX;
							float y = this.AbsoluteY;
							// pitch is the extra gap added after every character; equal
							// distribution later replaces it with a computed value.
							float pitch = Util.ConvertMilMeterXToPixcelX_Float( this.BaseItem.pitch , this.Scale , printerFlg );
							
							int modSpace = 0;

							SizeF strsize = new SizeF();

							// The whole string is measured before drawing so the alignment below
							// knows its size; the font choice here mirrors the one in the drawing
							// loop.
							if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.VERTICAL )
							{
								// 縦組み
								float totalHeight = 0;

								// 大きい文字size
								int maxFontSizeW = 0;
								int totalFontSize = 0;

								var chars = str;
								for ( int idx = 0 ; idx < chars.Length ; idx++ )
								{
									char c = chars[ idx ];

									Font f = jFont;

									int fsize = this.BaseItem.FontSizeJ;
									
									// 縦書きしない文字フラグ
									bool notVarticalfontFlg = false;

									bool varticalRotatefontFlg = false;

									// Digits are tested before half-width characters, so a
									// half-width digit takes the numeric font and size.
									if ( Util.isNumber( c ) )
									{
										// 数値
										f = nFont;
										fsize = this.BaseItem.FontSizeN;

									}
									else if ( Util.isHankaku( c ) )
									{
										// 半角
										f = eFont;
										fsize = this.BaseItem.FontSizeE;

									}
									else if ( Util.isNotVarticalfont( c ) )
									{
										// 回転をしないフォント j 対応_Un_1201
										notVarticalfontFlg = true;
									}
									else if ( Util.isVarticalRotatefontSpecial( c ) )
									{
										// 90度フォント回転
										varticalRotatefontFlg = true;
									}

									// 表示領域の実サイズ
									float dispPtSize = Util.ConvertMilMeterXToPixcelX_Float( fsize, this.Scale, printerFlg);

									SizeF vsize = SizeF.Empty;

									// GenericTypographic leaves out trailing spaces, so a lone
									// space would measure as zero width; TextRenderer measures it
									// against a generous box instead.
									if ( c == ' ' || c == '　' )
									{
										// 全角・半角スペースはサイズが取れないので調整する。
										vsize = TextRenderer.MeasureText( g, c.ToString(), f, new Size( fsize + 1000 , fsize + 1000 ),
												TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding );
									}
									else
									{
										//　文字の実サイズを取る
										using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic)){

											// Characters that stay upright are measured without
											// vertical layout, matching how they are drawn.
											if ( !notVarticalfontFlg ) sf.FormatFlags = StringFormatFlags.DirectionVertical;

											vsize = g.MeasureString( c.ToString() , f , new SizeF( dispPtSize + 100 , dispPtSize + 100 ) , sf );
										}
									}

									// A character turned 90 degrees takes its measured width along
									// the column, so that extent is used in place of its height.
									float dispSize = varticalRotatefontFlg ? vsize.Width : vsize.Height;

									// 表示領域より長くならないようにする f 対応_Un_1102
									if ( dispSize > dispPtSize )
									{
										dispSize = dispPtSize;
									}

									// 配置モードを反映する
									float dispWidth = vsize.Width * bb;

									if ( strsize.Width < dispWidth )
									{
										strsize.Width = dispWidth;
									}

									totalHeight += dispSize * aa;

									totalFontSize += fsize;

									if ( maxFontSizeW < fsize )
									{
										maxFontSizeW = fsize;
									}
								}

								// Column width is the widest glyph times bb, never more than the
								// largest font size in pixels times bb; a 22 px glyph with a 20 px
								// largest size and bb 1 gives 20.
								float dispMaxHW = Util.ConvertMilMeterXToPixcelX_Float( maxFontSizeW , this.Scale , printerFlg );

								dispMaxHW *= bb;

								if ( dispMaxHW < strsize.Width )
								{
									strsize.Width = dispMaxHW;
								}

								strsize.Height = totalHeight;

								// Column height is likewise capped at the sum of all font sizes in
								// pixels, scaled by aa.
								float dispTotal = Util.ConvertMilMeterYToPixcelY_Float( totalFontSize , this.Scale , printerFlg );

								dispTotal *= aa;

								if ( dispTotal < strsize.Height )
								{
									strsize.Height = dispTotal;
								}

								// In ARRANGE_GOSA the gaps count toward the size, so three
								// characters with a 2 px pitch add 4 px.
								if ( this.BaseItem.ArrangeMent == (int)ArrangeMentEnum.ARRANGE_GOSA ) {
									if ( pitch != 0 ) {
										strsize.Height += ( ( str.Length - 1 ) * pitch );
									}
								}
							}
							else
							{
								// 横組み
								int totalFontSizeW = 0;
								int maxFontSizeH = 0;

								var chars = str;
								for ( int idx = 0 ; idx < str.Length ; idx++ )
								{
									char c = chars[ idx ];

									int fsize = this.BaseItem.FontSizeJ;
						
									Font f = jFont;

									if ( Util.isNumber( c ) )
									{
										// 数値
										f = nFont;
										fsize = this.BaseItem.FontSizeN;

									}
									else if ( Util.isHankaku( c ) )
									{
										// 半角
										f = eFont;
										fsize = this.BaseItem.FontSizeE;
									}

									SizeF csize = SizeF.Empty;

									if ( c == ' ' || c == '　' )
									{
										// 全角・半角スペースはサイズが取れないので調整する。
										csize = TextRenderer.MeasureText( g, c.ToString(), f, new Size( fsize + 1000 , fsize + 1000 ),
											TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding );
									}
									else
									{
										using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
										{
											csize = (SizeF)g.MeasureString( c.ToString() , f , new Size( fsize + 1000 , fsize + 1000 ) , sf );
										}
									}
									// Line height is the tallest scaled glyph, capped at the
									// largest font size in pixels; line width sums the scaled
									// advances, capped at the total font size in pixels.
									float aaHeight = csize.Height * aa;

									if ( strsize.Height < aaHeight )
									{
										strsize.Height = aaHeight;
									}

									strsize.Width += csize.Width * bb;

									totalFontSizeW += fsize;

									if ( maxFontSizeH < fsize )
									{
										maxFontSizeH = fsize;
									}
								}

								float maxWidth = Util.ConvertMilMeterXToPixcelX_Float( totalFontSizeW , this.Scale , printerFlg );

								maxWidth *= bb;

								if ( maxWidth < strsize.Width )
								{
									strsize.Width = maxWidth;
								}

								float maxHeight = Util.ConvertMilMeterYToPixcelY_Float( maxFontSizeH , this.Scale , printerFlg );

								maxHeight *= aa;

								if ( maxHeight < strsize.Height )
								{
									strsize.Height = maxHeight;
								}

								if ( this.BaseItem.ArrangeMent == (int)ArrangeMentEnum.ARRANGE_GOSA )
								{
									if ( pitch != 0 )
									{
										strsize.Width += ( str.Length - 1 ) * pitch;
									}
								}
							}

							// Horizontal equal distribution starts at the left edge and spreads
							// spare width over the gaps. Otherwise centre and right alignments
							// shift x, and that shift is taken in any direction, so vertical
							// columns are placed sideways by alignment too.
							if ( this.BaseItem.ArrangeMent == (int)ArrangeMentEnum.ARRANGE_JYOUTU && this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
							{

								// [均等割]
								// 一番左詰めて

								x = this.AbsoluteX;

								if (str.Length > 1)
								{
									// Width 100, measured 70 and four characters give 10 per gap,
									// so the last character ends at the right edge; a single
									// character skips this and stays left.
									pitch = ((float)this.Width - strsize.Width) / (str.Length - 1);
									modSpace = (int)(this.Width - strsize.Width) % (str.Length - 1);
								}
							}
							else if (this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.TopCenter
								|| this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.ManCenter
								|| this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.BottomCenter
								)
							{
								// [横組み　文字配置モード　集合　中央寄せ]
								x += ((float)this.Width - strsize.Width) / 2;
							}
							else if (this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.TopRight
								|| this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.ManRight
								|| this.BaseItem.ALINEMENT == (int)ALINEMENTEnum.BottomRight
								)
							{
								// [横組み　文字配置モード　集合　右寄せ]
								x = x + (float)this.Width - strsize.Width;
							}

							// Vertical equal distribution spreads spare height from the top.
							// Otherwise the ManLeft to ManRight range centres y and values from
							// BottomLeft up align it to the bottom, which assumes the Man values
							// form one range with the Bottom values after it. Horizontal text is
							// placed vertically the same way.
							if ( this.BaseItem.ArrangeMent == (int)ArrangeMentEnum.ARRANGE_JYOUTU && this.BaseItem.StrDirection == (int)StrDirectionEnum.VERTICAL )
							{

								// [均等割]
								// 一番左詰めて

								y = this.AbsoluteY;
								if (str.Length > 1)
								{
									pitch = ((float)this.Height - strsize.Height) / (str.Length - 1);
									modSpace = (int)(this.Height - strsize.Height) % (str.Length - 1);
								}
							}
							else if (this.BaseItem.ALINEMENT >= (int)ALINEMENTEnum.ManLeft
								&& this.BaseItem.ALINEMENT <= (int)ALINEMENTEnum.ManRight
								)
							{
								// [縦組み　中段 (左、中央、右)]

								y += ((float)this.Height - strsize.Height) / 2;
							}
							else if (this.BaseItem.ALINEMENT >= (int)ALINEMENTEnum.BottomLeft)
							{
								// [縦組み　下段 (左、中央、右)]
								y = y + (float)this.Height - strsize.Height;
							}

							// nx and ny keep the start point: each character derives its
							// cross-axis position from them plus its baseline offset, while x or y
							// advances along the text.
							float nx = x;
							float ny = y;
							int point = 0;
							float width = 0;
							float height = 0;

							float xSpanRatio = 0f;
							float ySpanRatio = 0f;

							float left = 0;
							float top = 0;

							foreach (char c in str)
							{
								point++;

								Font f = jFont;


								// 表示位置調整(文字毎)
								float span = 0;

								// 描画枠サイズを使用
								bool useDrawRect = true;

								// 90度回転
								bool onlyRotate = false;

								// 90度回転して反転
								bool rotateFilp90 = false;

								// 配置文字サイズ
								float baseSize = 0; 

								// 表示フォント名
								string fontName = jFontNm;

								int fsize = this.BaseItem.FontSizeJ;

								// The Japanese baseline offset is the default; horizontally it
								// lifts the glyph above the line origin, vertically it moves it
								// right of the column origin.
								if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
								{
									// 横組み

									// 和文基準値(横)
									span = Util.ConvertMilMeterYToPixcelY_Float( this.BaseItem.FontBaseJ, this.Scale , printerFlg);
									y = ny - span;
								}
								else
								{
									// 縦組み
									// 和文基準値(横)
									span = Util.ConvertMilMeterXToPixcelX_Float( this.BaseItem.FontBaseJ, this.Scale , printerFlg);
									x = nx + span;
								}

								// Numeric and half-width offsets use the whole-pixel conversion,
								// unlike the float one used for Japanese text.
								if ( Util.isNumber( c ) )
								{
									// 数値
									f = nFont;
									fsize = this.BaseItem.FontSizeN;
									fontName = nFontNm;

									if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
									{
										// 横組み

										// 数値基準値(横)
										span = Util.ConvertMilMeterYToPixcelY( this.BaseItem.FontBaseN, this.Scale , printerFlg);
										y = ny - span;
									}
									else
									{
										// 縦組み
										// 数値基準値(横)
										span = Util.ConvertMilMeterXToPixcelX( this.BaseItem.FontBaseN, this.Scale , printerFlg);
										x = nx + span;
									}

									// useDrawRect goes to FontSpaceChecker when the overflow ratio
									// is chosen below.
									useDrawRect = false;
								}
								else if ( Util.isHankaku( c ) )
								{
									// 半角
									f = eFont;
									fsize = this.BaseItem.FontSizeE;
									fontName = eFontNm;

									if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
									{
										// 横組み

										// 半角基準値(横)
										span = Util.ConvertMilMeterYToPixcelY( this.BaseItem.FontBaseE, this.Scale , printerFlg);
										y = ny - span;
									}
									else
									{
										// 縦組み
										// 半角基準値(横)
										span = Util.ConvertMilMeterXToPixcelX( this.BaseItem.FontBaseE, this.Scale , printerFlg);
										x = nx + span;
									}

									useDrawRect = false;
								}
								else
								{
									// Only vertical text checks for upright or turned characters,
									// and only among characters that are neither digits nor
									// half-width.
									if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.VERTICAL )
									{
										if ( Util.isNotVarticalfont( c ) )
										{
											// 回転をしないフォント j 対応_Un_1201
											onlyRotate = true;
										}
										else if ( Util.isVarticalRotatefontSpecial( c ) )
										{
											// 90度フォント回転
											rotateFilp90 = true;
										}
									}
								}

								SizeF csize = SizeF.Empty;

								if ( c == ' ' || c == '　' )
								{
									// 全角・半角スペースはサイズが取れないので調整する。
									csize = TextRenderer.MeasureText( g, c.ToString(), f, new Size( fsize + 1000 , fsize + 1000 ),
										TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding );
								}
								else
								{
									//　文字の実サイズを取る
									using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic)){

										if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.VERTICAL && !onlyRotate )
										{
											sf.FormatFlags = StringFormatFlags.DirectionVertical;
										}

										csize = g.MeasureString( c.ToString() , f , ( new Size( fsize + 1000 , fsize + 1000 ) ) , sf );
									}
								}

								// The padding lookup gets the direction value, or 0 for an upright
								// character, so that character is treated as horizontal text.
								int formatFlags = this.BaseItem.StrDirection;

								if ( onlyRotate )
								{
									formatFlags = 0;
								}

								// pad's X, Y, Width and Height serve as the glyph's inset and ink
								// extent in the offsets computed next.
								RectangleF pad = Util.GetDrawFontPadding( g , c.ToString() , f , formatFlags );

								width = 0;
								height = 0;
								left = 0;
								top = 0;
								xSpanRatio = 0f;
								ySpanRatio = 0f;

								// Horizontal and upright characters take the font size as cell
								// width and advance by measured width, or by height when upright.
								// The cell height is the line height, or the font size when
								// upright. Vertical characters take the font size times bb as the
								// column width used for centring and advance by measured height,
								// or width when turned.
								if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL || onlyRotate )
								{
									// 横組み

									width = Util.ConvertMilMeterXToPixcelX_Float( fsize , this.Scale , printerFlg );

									left = pad.X;
									top = onlyRotate ? 0 : pad.Y;
									height = onlyRotate ? width : strsize.Height;

									baseSize = onlyRotate ? csize.Height : csize.Width;
								}
								else
								{
									// 縦組み

									left = 0;
									top = 0;

									width = Util.ConvertMilMeterYToPixcelY_Float( fsize , this.Scale , printerFlg );

									height = width * bb;

									baseSize = rotateFilp90 ? csize.Width : csize.Height;

								}

								// Horizontally, spare height beside the ink becomes a downward
								// shift; when the glyph is taller than the cell, the negative
								// overflow is scaled by a per-font ratio.
								if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
								{
									// 横組み

									ySpanRatio = height - pad.Height * aa;

									if ( ySpanRatio < 0 )
									{
										ySpanRatio *= FontSpaceChecker.getTopSpaceRatio( fontName, useDrawRect );
									}

								}
								else
								{
									// 縦組み

									xSpanRatio = height - pad.Width * bb;

									if ( xSpanRatio < 0 )
									{
										xSpanRatio *= FontSpaceChecker.getVerticalLeftSpaceRatio( fontName, useDrawRect );
									}
									else
									{
										// Vertically, spare width is halved to centre the glyph in
										// the column.
										xSpanRatio = xSpanRatio / 2;
									}

									// 90度回転して反転したときは正しい位置にくるよう調整
									if ( rotateFilp90 )
									{
										// RotateTransform(90) turns the glyph clockwise about its
										// origin, so it extends to the left; shifting right by the
										// scaled column width plus the offset brings it back into
										// the column.
										xSpanRatio = ( width * bb ) + Math.Abs( xSpanRatio );
									}
								}

								// サイズ調整
								if ( baseSize > width )
								{
									// An advance never exceeds the set font size in pixels.
									baseSize = width;
								}

								// アンチエイリアスを有効にする
								g.TextRenderingHint = TextRenderingHint.AntiAlias;

								// 描画向きを処理する前に原点を変えておきます
								g.TranslateTransform( x - ( left * bb ) + xSpanRatio,
													y - ( top * aa ) + ySpanRatio );

								if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL || onlyRotate )
								{
									// 横組み

									using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic)){

										// Because the translation is set first, scaling works
										// around the character's own origin rather than the page
										// origin.
										g.ScaleTransform( bb , aa );

										g.DrawString( c.ToString() , f , fBrush , 0 , 0 );
									}

								}
								else if ( rotateFilp90 )
								{
									// 縦組みの90度

									using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic)){

										g.ScaleTransform( bb , aa );

										g.RotateTransform( 90 );

										g.DrawString( c.ToString() , f , fBrush , 0 , 0 , sf );
									}
								}
								else
								{
									// 縦組み

									
									using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic)){

										sf.FormatFlags = StringFormatFlags.DirectionVertical;

										g.ScaleTransform( bb , aa );

										g.DrawString( c.ToString() , f , fBrush , 0 , 0 , sf );
									}
								}

								// 描画向きの座標処理を解除
								g.ResetTransform( );

								// The advance is the scaled measured size plus pitch, which is
								// either the DTO pitch or the computed equal-distribution gap.
								if ( this.BaseItem.StrDirection == (int)StrDirectionEnum.HORIZONTAL )
								{
									// [横組み]

									x += ( baseSize * bb ) + pitch;

									if ( modSpace > 0 )
									{
										modSpace--;
									}
								}
								else
								{
									// [縦組み]

									y += ( baseSize * aa ) + pitch;

									if ( modSpace > 0 )
									{
										modSpace--;
									}
								}
							}
						}
					}
				}
			}
			g.EndContainer( container );
		}
	}
}
