/*
 * Holds a block item's settings in its DTO, marks the item with ParentFlg and paints nothing but
 * its grid line. copy gives a clone with its own DTO and the same geometry and state, at a new
 * scale.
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
	public class JaldarelBlock : JaldarelItemBase
	{
		JaldarelBlockDto _baseItem = null;
		public JaldarelBlockDto BaseItem
		{
			get { return this._baseItem; }
			set { this._baseItem = value; }
		}

		public JaldarelBlock(JaldarelBlockDto item, float scale) : base(item, scale)
		{
			this.BaseItem = item;
			this.ParentFlg = true;
		}

		/// <summary>
		/// The DTO is duplicated through its own copy, but ParentItem is assigned by reference, so
		/// the clone sits under the same parent as the source.
		/// </summary>
		public JaldarelBlock copy(float scale)
		{
			JaldarelBlockDto item = this.BaseItem.copy();
			return new JaldarelBlock(item, scale)
			{
				ParentItem = this.ParentItem
				, X = this.X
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
			DrawGridLine(g, printerFlg, drawRect);
		}
	}

}
