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
	/// <summary>
	/// Vertical string item; drawing depends only on its settings, with all layout left to
	/// JaldarelString.
	/// </summary>
	[Serializable]
	class JaldarelVString : JaldarelString
	{
		JaldarelVStringDto _baseItem = null;
		/// <summary>
		/// Hides the base BaseItem; the constructor sets both, so the base painter still sees the
		/// same data through its own field.
		/// </summary>
		public new JaldarelVStringDto BaseItem
		{
			get { return this._baseItem; }
			set { this._baseItem = value; }
		}

		public JaldarelVString(JaldarelVStringDto item, float scale) : base(item, scale)
		{
			this.BaseItem = item;
		}
		
		/// <summary>
		/// Hides the base copy, so a call through a JaldarelString reference creates a JaldarelString, not a
		/// JaldarelVString.
		/// </summary>
		public new JaldarelVString copy(float scale)
		{
			JaldarelVStringDto item = this.BaseItem.copy();
			return new JaldarelVString(item, scale)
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
			base.callbackPaint(g, printerFlg, drawRect);
		}
	}

}
