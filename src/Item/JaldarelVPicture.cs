using TorviTra.Item.Dto;
using System;
using System.Drawing;

namespace TorviTra.Item
{
    /// <summary>
    /// Picture item bound to a JaldarelVPictureDto. Drawing is inherited unchanged from JaldarelPicture.
    /// </summary>
    [Serializable]
    class JaldarelVPicture : JaldarelPicture
    {
        #region PropertyItem
        private Item.Dto.JaldarelVPictureDto baseItem;
        /// <summary>
        /// Hides the base BaseItem with the derived DTO type. Both fields are set from the same
        /// object in the constructor.
        /// </summary>
        public new JaldarelVPictureDto BaseItem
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

        #endregion

        public JaldarelVPicture(Item.Dto.JaldarelVPictureDto item, float scale) : base (item,scale)
        {
            this.BaseItem = item;
        }

        /// <summary>
        /// Hides the base copy. A call through a JaldarelPicture reference runs the base copy and
        /// returns a plain JaldarelPicture.
        /// </summary>
        public new JaldarelVPicture copy(float scale)
        {
            JaldarelVPictureDto a = BaseItem.copy();

            JaldarelVPicture b = new JaldarelVPicture(a,scale);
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

		protected override void callbackPaint(Graphics g, bool printerFlg, Rectangle drawRect)
		{
			base.callbackPaint(g, printerFlg, drawRect);
		}
	}
}
