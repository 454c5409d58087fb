/*
 * Draws a ruled line item as a rectangle whose stroke width comes from RLINE_WIDTH in millimetres.
 * Paint clips to the stroke-expanded bounds trimmed to the parent, fills the background and runs
 * the paint callback. It then resets the clip and calls DrawItemWaku in the line colour. The
 * callback strokes an outline when the pen fits twice across both sides and otherwise fills the
 * area solidly.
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
	public class JaldarelRuledLine : JaldarelItemBase
	{
		JaldarelRuledLineDto _baseItem = null;
		public JaldarelRuledLineDto BaseItem
		{
			get { return this._baseItem; }
			set { this._baseItem = value; }
		}

		/// <summary>
		/// False until the first Paint; getDrawRectangleEx and GetDrawRectangle take no flag and
		/// read this one, so their sizes follow the most recent paint target.
		/// </summary>
		private bool _printerFlg = false;

		public JaldarelRuledLine(JaldarelRuledLineDto item, float scale) : base(item, scale)
		{
			this.BaseItem = item;
			this._printerFlg = false;
		}
		

		public JaldarelRuledLine copy(float scale)
		{
			JaldarelRuledLineDto item = this.BaseItem.copy();
			return new JaldarelRuledLine(item, scale)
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

		public override void Paint(Graphics g, bool selectFlg, bool printerFlg, onPaint callback, Rectangle displayRect)
		{
			this._printerFlg = printerFlg;
			Rectangle ret = this.getDrawRectangleEx();
			// クリップ処理
			g.SetClip(this.getClipingRectangle());

			// 背景色で塗りつぶし
			using (Brush backBrush = new SolidBrush(this.BackColor))
			{
				g.FillRectangle(backBrush, ret);
			}

			// 自身の描画
			callback(g, printerFlg, ret);

			// クリップ処理を解除
			g.ResetClip();

			bool lineFlg = false;

			int rline = Util.ConvertMilMeterYToPixcelY(this.BaseItem.RLINE_WIDTH, this.Scale, printerFlg);
			// callbackPaint keeps a non-zero width that rounds to zero pixels as 1 px; so does this.
			if (this.BaseItem.RLINE_WIDTH != 0 && rline == 0)
			{
				rline = 1;
			}

			// Uses the same fit test as callbackPaint, so DrawItemWaku is told the same
			// outline-or-fill choice that was drawn.
			if (rline != 0 && rline * 2 <= this.Width && rline * 2 <= this.Height)
			{
				lineFlg = true;
			}

			DrawItemWaku(g, Color.FromArgb(255, this.BaseItem.COLOR_R, this.BaseItem.COLOR_G, this.BaseItem.COLOR_B), lineFlg, 1);
		}
		
		protected override void callbackPaint(Graphics g, bool printerFlg, Rectangle drawRect)
		{
			int num = this.BaseItem.RLINE_WIDTH;

			int space = 0;

			Color pen_c = Color.FromArgb(255, this.BaseItem.COLOR_R, this.BaseItem.COLOR_G, this.BaseItem.COLOR_B);

			space = Util.ConvertMilMeterYToPixcelY(num, this.Scale, printerFlg);

			if (num != 0 && space == 0)
			{
				space = 1;
			}
			// The centred pen needs room for both halves: with a 4 px line the item must be at
			// least 8 px each way, otherwise the whole area is filled with the line colour.
			if (space != 0 && space * 2 <= this.Width && space * 2 <= this.Height)
			{
				using (Pen p = new Pen(pen_c, space))
				{
					p.Alignment = PenAlignment.Center;
					p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;

					g.DrawRectangle(p, this.AbsoluteX, this.AbsoluteY, this.Width, this.Height);
				}
			}
			else
			{
				using (Brush B = new SolidBrush(pen_c))
				{
					Rectangle ret = this.getDrawRectangleEx();
					g.FillRectangle(B, ret);
				}
			}
		}

		public override Rectangle getDrawRectangleEx()
		{
			int num = this.BaseItem.RLINE_WIDTH;
			
			Rectangle ret = base.getDrawRectangleEx();

			int space = Util.ConvertMilMeterYToPixcelY(num, this.Scale, _printerFlg);

			// Grows each side up to the stroke width, so Width 2 with a 4 px stroke becomes 4 and
			// a thin line still has an area to fill.
			if (this.Width < space || this.Height < space)
			{
				int resW = (this.Width < space) ? space : this.Width;
				int resH = (this.Height < space) ? space : this.Height;

				ret = new Rectangle(ret.Left, ret.Top, resW, resH);
			}

			return ret;
		}

		public override Rectangle GetDrawRectangle()
		{
			int r_width = this.BaseItem.RLINE_WIDTH;

			int space = Util.ConvertMilMeterYToPixcelY(r_width, this.Scale, _printerFlg);

			// A centred pen reaches half its width past each edge; with AbsoluteX 10, Width 50 and
			// a 5 px stroke, integer halving gives x 8 and width 55.
			int x = this.AbsoluteX - space / 2;
			int y = this.AbsoluteY - space / 2;
			int w = this.Width + space;
			int h = this.Height + space;

			// When a side is no wider than the stroke, the item becomes a single line along the
			// other axis, with the stroke as its thickness and no padding along its length.
			if (this.Width <= space && this.Height <= space)
			{
				w = space;
				h = space;
			}
			else
			{
				if (this.Width <= space)
				{
					w = space;
					y = this.AbsoluteY;
					h = this.Height;
				}

				if (this.Height <= space)
				{
					x = this.AbsoluteX;
					w = this.Width;
					h = space;
				}
			}

			return new Rectangle(x, y, w, h);
		}

		public Rectangle getClipingRectangle()
		{
			Rectangle ret = this.GetDrawRectangle();

			if (this.ParentItem == null)
			{
				return ret;
			}

			int x = ret.Left;
			int y = ret.Top;
			int w = ret.Width;
			int h = ret.Height;

			// Trims the bounds to the parent's area side by side, clamping at zero so a line
			// wholly outside its parent clips away entirely.
			Rectangle pret = this.ParentItem.getDrawRectangleEx();

			if (ret.Left < pret.Left)
			{
				x = pret.Left;
				w -= (pret.Left - ret.Left);
			}

			if (ret.Top < pret.Top)
			{
				y = pret.Top;
				h -= (pret.Top - ret.Top);
			}

			if ((ret.Left + ret.Width) > (pret.Left + pret.Width))
			{
				w -= (ret.Left + ret.Width) - (pret.Left + pret.Width);
			}

			if ((ret.Top + ret.Height) > (pret.Top + pret.Height))
			{
				h -= (ret.Top + ret.Height) - (pret.Top + pret.Height);
			}

			if (w < 0)
			{
				w = 0;
			}

			if (h < 0)
			{
				h = 0;
			}

			return new Rectangle(x, y, w, h);
		}
	}

}
