/*
 * Draws a picture item from the file named in its DTO, loading the file on paint. callbackPaint
 * reloads the bitmap only when the file name changes and records the file's resolutions. It then
 * places the image by draw mode and alignment and copies it through GDI in drawPicture. The copy
 * is clipped to the item box, trimmed by its ancestors and by the redraw area, which the
 * getLeft/getTop/getWidth/getHeight helpers work out by walking up the parent chain. A crossed box
 * is drawn when there is no file name or the DTO is an IVItem, and PDF files show an icon instead
 * of their content.
 */
using TorviTra.Item.Dto;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using TorviTra.Common;

namespace TorviTra.Item
{
	[Serializable]
	class JaldarelPicture : JaldarelItemBase
	{

		#region PropertyItem
		
		private Item.Dto.JaldarelPictureDto baseItem;
		
		/// <summary>
		/// Height-to-width ratio, set on load only when XYRatio is 1.
		/// </summary>
		private float tateYokoHi;
		/// <summary>
		/// Resolutions of the loaded file, used to turn pixel counts into physical size in
		/// callbackPaint.
		/// </summary>
		private float VerticalResolution = 0.0f;
		private float HorizontalResolution = 0.0f;
		private const int SRCCOPY = 13369376;
		public TorviTra.Item.Dto.JaldarelPictureDto BaseItem
		{
			get
			{
				return baseItem;
			}
			set
			{
				baseItem = value;
			}
		}
		
		public float TateYokoHi
		{
			get {  return tateYokoHi; }
			set { tateYokoHi = value; }
		}
		#endregion
		
		Bitmap _imageBuffer = null;
		/// <summary>
		/// Case-insensitive key of the file now in _imageBuffer; it starts empty, so an item with
		/// an empty name never loads.
		/// </summary>
		private string cachePath = "";
		public JaldarelPicture(Item.Dto.JaldarelPictureDto item, float scale) : base(item, scale)
		{
			
			this.BaseItem = item;
			//枠のないものは白受けなので灰色にして見やすくする・・・
			if (!(BaseItem is Common.IVItem))
			{
				BackColor = System.Drawing.Color.FromArgb(255, 230, 230, 230);
			}
		}

		~JaldarelPicture()
		{
			if (_imageBuffer != null)
			{
				_imageBuffer.Dispose();
			}
		}
		

		public bool isLoad()
		{
			return _imageBuffer != null;
		}
		
		/// <summary>
		/// The DTO is copied with its own copy method. The new item starts with no bitmap and an
		/// empty cachePath, so it loads its image on its first paint.
		/// </summary>
		public JaldarelPicture copy(float scale)
		{
			
			TorviTra.Item.Dto.JaldarelPictureDto a = BaseItem.copy();
			
			JaldarelPicture b = new JaldarelPicture(a, scale);
			b.ParentItem = this.ParentItem;
			b.X = this.X;
			b.Y = this.Y;
			b.Width = this.Width;
			b.Height = this.Height;
			b.ZOrder = this.ZOrder;
			b.TabIndex = this.TabIndex;
			b.Selecting = this.Selecting;
			b.ItemStatus = this.ItemStatus;
			b.OffsetXOBJIndex = this.OffsetXOBJIndex;
			b.OffsetYOBJIndex = this.OffsetYOBJIndex;
			b.DEPENDOBJIndex = this.DEPENDOBJIndex;
			
			return b;
		}
		private bool pdfFlg = false;
		protected override void callbackPaint(Graphics g, bool printerFlg, Rectangle drawRect)
		{
			
			// This runs only when the name changes, and cachePath is set even when the load fails,
			// so a failed file is not retried until the name changes again.
			if (!BaseItem.PICFNAME.ToUpper().Equals(cachePath.ToUpper()))
			{
				try
				{
					if (_imageBuffer != null)
					{
						_imageBuffer.Dispose();
						_imageBuffer = null;
					}
					if (BaseItem.PICFNAME.Count() != 0)
					{
						if (System.IO.Path.GetExtension(BaseItem.PICFNAME).ToUpper().Equals(".PDF"))
						{
							pdfFlg = true;
						}
						else if (Util.isCMYKColor(BaseItem.PICFNAME))
						{
							// If the CMYK reader returns null or throws, the file is loaded again
							// through the ordinary loader.
							try
							{
								_imageBuffer = Util.openCMYKPicture(BaseItem.PICFNAME);
								if (_imageBuffer != null)
								{
									VerticalResolution = _imageBuffer.VerticalResolution;
									HorizontalResolution = _imageBuffer.HorizontalResolution;
								}
								else
								{
									loadImage();
								}
							}
							catch (Exception)
							{
								loadImage();
							}
							pdfFlg = false;

						}
						else
						{
							loadImage();

							pdfFlg = false;
						}
					}
					else
					{
						_imageBuffer = null;
						pdfFlg = false;
					}
				}
				catch (Exception)
				{
					_imageBuffer = null;
					pdfFlg = false;
				}
				cachePath = BaseItem.PICFNAME;

				if (_imageBuffer != null && BaseItem.XYRatio == 1)
				{
					// The aspect ratio is taken from physical size, not pixel count, with the
					// file's resolutions. For example, 40 mm wide by 30 mm high gives 0.75.
					int taniX = Util.ConvertPixcelXToMilMeterX(_imageBuffer.Width, HorizontalResolution, 100);
					int taniY = Util.ConvertPixcelYToMilMeterY(_imageBuffer.Height, VerticalResolution, 100);
					TateYokoHi = (float)taniY / (float)taniX;
				}
			}
			if (_imageBuffer != null)
			{
				 // Width and Height here hold the right and bottom edges, not sizes, because
				 // drawPicture passes them to CreateRectRgn as its right and bottom arguments.
				 Rectangle clientRect =new Rectangle();
				clientRect.X = (getLeft(this) > drawRect.X) ? getLeft(this) : drawRect.X;
				clientRect.Y = (getTop(this) > drawRect.Y) ? getTop(this) : drawRect.Y;
				clientRect.Width = (getLeft(this) + getWidth(this) < drawRect.X + drawRect.Width) ? getLeft(this) + getWidth(this)
				  : drawRect.X + drawRect.Width;
				clientRect.Height = (getTop(this) + getHeight(this) < drawRect.Y + drawRect.Height) ? getTop(this) + getHeight(this) :
				  drawRect.Y + drawRect.Height;
				// ALINEMENT acts as a 3x3 grid: 0-2 top, 3-5 middle, 6 and above bottom; 0/3/6
				// left, 1/4/7 centre, 2/5/8 right.
				switch (BaseItem.DROWMODE)
				{
					// Fits the image to the item width and keeps its ratio. For example, an item
					// 200 wide and 100 high with a 400x300 image gives a scale of 0.5 and a drawn
					// height of 150. With ALINEMENT 4 the offset is 75-50=25, so drawing starts 25
					// above the item top.
					case 2:
						double yWariToWid = (double)this.Width / (double)this._imageBuffer.Width;
						int yOffset = 0;
						int yWariPHei = (int)((double)_imageBuffer.Height * yWariToWid);
						if (BaseItem.ALINEMENT >= 3 && BaseItem.ALINEMENT <= 5)
						{
							yOffset += yWariPHei / 2 - this.Height / 2;
						}
						else if (BaseItem.ALINEMENT >= 6)
						{
							yOffset += yWariPHei - this.Height;
						}
						drawPicture(g, AbsoluteX, AbsoluteY - yOffset, Width, yWariPHei, clientRect);
						break;
					// Fits the image to the item height and keeps its ratio, shifting it left to
					// centre or right-align the extra width.
					case 3:
						double xWariToHei = (double)this.Height / (double)this._imageBuffer.Height;
						int xOffset = 0;
						int xWariPWid = (int)((double)_imageBuffer.Width * xWariToHei);
						if (BaseItem.ALINEMENT == 1 || BaseItem.ALINEMENT == 4 || BaseItem.ALINEMENT == 7)
						{
							xOffset += xWariPWid / 2 - this.Width / 2;
						}
						else if (BaseItem.ALINEMENT == 2 || BaseItem.ALINEMENT == 5 || BaseItem.ALINEMENT == 8)
						{
							xOffset += xWariPWid - this.Width;
						}
						drawPicture(g, AbsoluteX - xOffset, AbsoluteY, xWariPWid, Height, clientRect);
						break;
					// Draws at the file's physical size converted to screen or printer pixels at
					// Scale, then aligns it inside the item.
					case 0:
						int tensaiXOffset = 0;
						int tensaiYOffset = 0;
						int miliWidth = Util.ConvertPixcelXToMilMeterX(_imageBuffer.Width, HorizontalResolution, 100);
						int hiliWidth = Util.ConvertPixcelYToMilMeterY(_imageBuffer.Height, VerticalResolution, 100);
						int pixelWidth = Util.ConvertMilMeterXToPixcelX(miliWidth, Scale, printerFlg);
						int pixelHeight = Util.ConvertMilMeterXToPixcelX(hiliWidth, Scale, printerFlg);
						if (BaseItem.ALINEMENT == 1 || BaseItem.ALINEMENT == 4 || BaseItem.ALINEMENT == 7)
						{
							tensaiXOffset += pixelWidth / 2 - this.Width / 2;
						}
						else if (BaseItem.ALINEMENT == 2 || BaseItem.ALINEMENT == 5 || BaseItem.ALINEMENT == 8)
						{
							tensaiXOffset += pixelWidth - this.Width;
						}
						if (BaseItem.ALINEMENT >= 3 && BaseItem.ALINEMENT <= 5)
						{
							tensaiYOffset += pixelHeight / 2 - this.Height / 2;
						}
						else if (BaseItem.ALINEMENT >= 6)
						{
							tensaiYOffset += pixelHeight - this.Height;
						}
						drawPicture(g, AbsoluteX - tensaiXOffset, AbsoluteY - tensaiYOffset, pixelWidth, pixelHeight, clientRect);
						break;
					default:

						drawPicture(g, AbsoluteX, AbsoluteY, Width, Height, clientRect);
						break;
				}
			}
				
			// A placeholder cross is drawn on top for an empty name, and always for IVItem DTOs,
			// even when an image was drawn.
			if (cachePath == null || cachePath.Length == 0 || BaseItem is Common.IVItem)
			{
			   Pen pe = new Pen(Color.Black, 1);
				try
				{
					g.DrawRectangle(pe, new Rectangle(AbsoluteX+1, AbsoluteY+1, Width-2, Height-2));
					g.DrawLine(pe, new Point(AbsoluteX + 1, AbsoluteY + 1), new Point(AbsoluteX + Width, AbsoluteY + Height));
					g.DrawLine(pe, new Point(AbsoluteX + Width, AbsoluteY + 1), new Point(AbsoluteX + 1, AbsoluteY + Height));
				}
				finally
				{
				   pe.Dispose();
				}
			}
			else
			{
				if (pdfFlg)
				{
					g.DrawImage(Properties.Resources.pdficon,new Rectangle(AbsoluteX + 1, AbsoluteY + 1,Width-2, Height - 2));
				}
			}
		}
		
		private void drawPicture(Graphics g, int x, int y, int width, int height, Rectangle drawRect)
		{
			int left = drawRect.X;
			int top = drawRect.Y;
			int wid = drawRect.Width;
			int hei = drawRect.Height;
			
			// Each handle is released in reverse order of creation. The clip is cleared before
			// ReleaseHdc because no Graphics call on g may run while the HDC is held.
			IntPtr hDc = g.GetHdc();
			IntPtr hRgn = CreateRectRgn(left, top, wid, hei);
			IntPtr hMemDC = CreateCompatibleDC(hDc);
			IntPtr hBitmap = this._imageBuffer.GetHbitmap();
			IntPtr hOldBitmap = SelectObject(hMemDC, hBitmap);
			SelectClipRgn(hDc, hRgn);
			// The whole bitmap is stretched into the target rectangle, and the clip region cuts
			// away whatever falls outside the visible box.
			StretchBlt(hDc, x, y, width, height, hMemDC, 0, 0,
			  _imageBuffer.Width, _imageBuffer.Height, SRCCOPY);
			DeleteObject(hRgn);
			SelectObject(hMemDC, hOldBitmap);
			DeleteObject(hBitmap);
			DeleteDC(hMemDC);
			SelectClipRgn(hDc, IntPtr.Zero);
			g.ReleaseHdc(hDc);



		}

		/// <summary>
		/// Returns the largest left edge of this item and its ancestors, so a child never reaches
		/// left of any parent.
		/// </summary>
		private int getLeft(JaldarelItemBase item)
		{
			if (item.ParentItem == null)
			{
				return item.AbsoluteX;
			}
			else
			{
				int paLeft = getLeft(item.ParentItem);
				if (item.AbsoluteX < paLeft)
				{
					return paLeft;
				}
				else
				{
					return item.AbsoluteX;
				}
			}
		}

		private int getTop(JaldarelItemBase item)
		{
			if (item.ParentItem == null)
			{
				return item.AbsoluteY;
			}
			else
			{
				int paTop = getTop(item.ParentItem);
				if (item.AbsoluteY < paTop)
				{
					return paTop;
				}
				else
				{
					return item.AbsoluteY;
				}
			}
		}

		/// <summary>
		/// Trims the width when X plus Width passes the parent's trimmed width. For example, X 50,
		/// Width 100 and a parent width of 120 give 70.
		/// </summary>
		private int getWidth(JaldarelItemBase item)
		{
			if (item.ParentItem == null)
			{
				return item.Width;
			}
			else
			{
				int paWid = getWidth(item.ParentItem);
				if (item.X + item.Width > paWid)
				{
					return paWid - item.X;
				}
				else
				{
					return item.Width;
				}
			}
		}

		private int getHeight(JaldarelItemBase item)
		{
			if (item.ParentItem == null)
			{
				return item.Height;
			}
			else
			{
				int paWei = getHeight(item.ParentItem);
				if (item.Y + item.Height > paWei)
				{
					return paWei - item.Y;
				}
				else
				{
					return item.Height;
				}
			}
		}

		private void loadImage()
		{
				// The file is copied into a new Bitmap so the file can be closed when img is
				// disposed.
				String path = BaseItem.PICFNAME.Replace("\\\\", "\\");
				using (Image img = Image.FromFile(path))
				{
					VerticalResolution = img.VerticalResolution;
					HorizontalResolution = img.HorizontalResolution;
				_imageBuffer = new Bitmap(img);
				}
		}
		
		[DllImport("gdi32.dll")]
		private static extern bool StretchBlt(IntPtr hdcDest, int nXDest, int nYDest,
		  int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int nWidthSrc,
		  int nHeightSrc, int dwRop);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobjBmp);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		[DllImport("gdi32.dll")]
		public static extern IntPtr DeleteDC(IntPtr hdc);
		[DllImport("gdi32.dll")]
		public static extern IntPtr DeleteObject(IntPtr hObject);
		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect,
		  int nRightRect, int nBottomRect);
		[DllImport("gdi32.dll")]
		private static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);
		[DllImport("gdi32.dll")]
		private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
		  int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc,
		  int nYSrc, int dwRop);
	}
}
