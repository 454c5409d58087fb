/*
 * Represents the page that holds the other items, with its size in millimetres in the DTO and
 * converted to pixels at the current Scale. Paint draws the page's grid line, then each child in
 * draw order, then a second pass of selection marks so they sit above every item. PaintWaku draws
 * a plain gray outline of the whole page at its absolute position.
 */
using System;
using System.Collections.Generic;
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
	public class JaldarelPage : JaldarelItemBase
	{
		JaldarelPageDto _baseItem = null;
		public JaldarelPageDto BaseItem
		{
			get { return this._baseItem; }
			set { this._baseItem = value; }
		}

		public JaldarelPage(JaldarelPageDto item) : base(item, 0)
		{
			this.ParentFlg = true;
			this.BaseItem = item;
		}

		public Size getScreenSize()
		{
			int width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale);
			int height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale);

			return new Size(width, height);
		}

		public override void Paint(Graphics g, bool selectFlg, bool printerFlg, Rectangle displayRect)
		{
			Rectangle dispRect = Rectangle.Empty;

			// Only the screen path limits the grid rectangle: it starts at the absolute scroll
			// offset and takes the smaller of page size and visible area, so an 800 px wide page
			// in a 600 px view gives 600. When printing, dispRect stays empty.
			if (!printerFlg)
			{
				int realWidth = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale, printerFlg);
				int realHeight = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale, printerFlg);

				dispRect.X = Math.Abs(displayRect.X);
				dispRect.Width = (realWidth > displayRect.Width) ? displayRect.Width : realWidth;

				dispRect.Y = Math.Abs(displayRect.Y);
				dispRect.Height = (realHeight > displayRect.Height) ? displayRect.Height : realHeight;
			}

			//枠線の表示
			DrawGridLine(g, printerFlg, dispRect);

			// Children receive the caller's full displayRect, not the clamped one.
			List<JaldarelItemBase> itemList = this.getItemList(SortTypeEnum.DRAW);

			foreach (JaldarelItemBase item in itemList)
			{
				item.Paint(g, selectFlg, printerFlg, displayRect);
			}

			foreach (JaldarelItemBase item in itemList)
			{
				item.PaintSelected(g);
			}


		}

		public void PaintWaku(Graphics g, bool printerFlg)
		{
			// 表示項目をセットする
			int x = this.AbsoluteX;
			int y = this.AbsoluteY;

			// 表示サイズを取得する
			int w = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale, printerFlg);
			int h = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale, printerFlg);

			// Clientサイズに線の太さを描画

			using (Pen p1 = new Pen(Color.Gray, 1))
			{
				g.DrawRectangle(p1, new Rectangle(x, y, w, h));
			}
		}

	}

}
