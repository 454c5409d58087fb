/*
 * Wraps a JaldarelShitajiInfoDto as a layout item, keeping it in BaseItem and giving the base a
 * scale of zero; it adds no drawing of its own.
 */
using TorviTra.Item.Dto;
using System.Windows.Forms;
using TorviTra.Common;


namespace TorviTra.Item
{
	class JaldarelShitajiInfo : JaldarelItemBase
	{

		#region PropertyItem
		
		private Item.Dto.JaldarelShitajiInfoDto baseItem;
		
		public TorviTra.Item.Dto.JaldarelShitajiInfoDto BaseItem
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
		

		public JaldarelShitajiInfo(Item.Dto.JaldarelShitajiInfoDto item) : base(item, 0f)
		{
			
			this.BaseItem = item;
		}
		
	}
}
