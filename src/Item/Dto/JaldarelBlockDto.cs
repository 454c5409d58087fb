/*
 * Describes a block layout item and writes it as a TYPE=BLOCK ITEMDEF record. The shared position
 * fields and the AREA section come from the base class. outputLOF then finds the item named like
 * this DTO and lists the items from its CLICK-sorted list as INAME lines in an ITEMLINE section.
 */
using TorviTra.Common;
using TorviTra.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace TorviTra.Item.Dto
{
    [Serializable]
    public class JaldarelBlockDto : JaldarelItemBaseDto
    {
        /// <summary>
        /// ToValues writes this first, with an empty key, to mark the item kind of the values that
        /// follow.
        /// </summary>
        public static string ITEM_ID = "BLOCK";

        public JaldarelBlockDto()
        {

        }

        /// <summary>
        /// Hides rather than overrides the base copy, so a call through a JaldarelItemBaseDto reference
        /// runs the base copy. Copies the same fields as the base copy.
        /// </summary>
        public new JaldarelBlockDto copy()
        {

            // Index, ZOrder, ParentIndex, ChildItemList and the three ...OBJIndex values keep
            // their defaults. string.Copy throws on null, so ItemName and each copied name string
            // must be non-null.
            return new JaldarelBlockDto()
            {
                ItemName = string.Copy(this.ItemName),
                POS = new Point(POS.X, POS.Y),
                SIZE = new Size(SIZE.Width, SIZE.Height),
                AUTOSIZEX = this.AUTOSIZEX,
                AUTOSIZEY = this.AUTOSIZEY,
                ORGX = string.Copy(this.ORGX),
                ORGY = string.Copy(this.ORGY),
                OffsetXORG = string.Copy(this.OffsetXORG),
                OffsetYORG = string.Copy(this.OffsetYORG),
                OffsetXOBJ = this.OffsetXOBJ,
                OffsetYOBJ = this.OffsetYOBJ,
                NULLOFFSET = this.NULLOFFSET,
                DEPENDOBJ = this.DEPENDOBJ,
                OffsetXOBJName = string.Copy(this.OffsetXOBJName),
                OffsetYOBJName = string.Copy(this.OffsetYOBJName),
                DEPENDOBJName = string.Copy(this.DEPENDOBJName),

                OffsetXDBName = string.Copy(this.OffsetXDBName),
                OffsetYDBName = string.Copy(this.OffsetYDBName),
                DEPENDDBName = string.Copy(this.DEPENDDBName),
                AbsolutePos = new Point(this.AbsolutePos.X, this.AbsolutePos.Y),
                XYRatio = this.XYRatio
            };

        }
        public new void copyValue(JaldarelBlockDto dto)
        {
            // Block adds no fields, so the base field copy is the whole copy.
            base.copyValue(dto);
        }

        public override List<ItemValue> ToValues()
        {
            List<ItemValue> _tmp = new List<ItemValue>();
            ItemValue item = null;
            item = new ItemValue("", ITEM_ID);
            _tmp.Add(item);
            _tmp.AddRange(base.ToValues());
            return _tmp;
        }

        public override string outputLOF(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            string[] TextPosarr = { "TL", "TC", "TR", "ML", "MC", "MR", "BL", "BC", "BR", "" };
            StringBuilder value = new StringBuilder();
            value.Append("<ITEMDEF\r\n");
            value.Append(string.Format("\tNAME={0}\r\n", this.ItemName));
            value.Append("\tTYPE=BLOCK\r\n");
            // On a missing DB name this part is null, and appending null adds nothing, so the
            // record has no AREA section.
            value.Append(this.outputLOFPart(page, itemList));
            value.Append(string.Format("\tNULLRESETPOS={0}\r\n", this.NULLOFFSET));

            value.Append("<ITEMLINE\r\n");

            JaldarelItemBase baseitem;
            baseitem = this.getItem(ItemName, itemList);
            // With no item of this name, only "<ITEMLINE" and one ">" are written, without entries
            // or a second closer.
            if (null != baseitem)
            {
                List<JaldarelItemBase> downOrderItemList = baseitem.getItemList(SortTypeEnum.CLICK);
                foreach (JaldarelItemBase fitem in downOrderItemList)
                {
                    value.Append("\tINAME=");

                    if (fitem.BaseItem is IVItem)
                    {
                        value.Append(((IVItem)fitem.BaseItem).DBitem);
                    }
                    else if (fitem is JaldarelRuledLine)
                    {
                        // IndexOf == 0 means the name already starts with "k_", so the prefix is
                        // added once: "line1" becomes "k_line1", and "k_line1" is unchanged.
                        if (0 == fitem.BaseItem.ItemName.IndexOf("k_") )
                        {
                            value.Append(fitem.BaseItem.ItemName);
                        }
                        else
                        {
                            value.Append("k_" + fitem.BaseItem.ItemName);
                        }
                    }
                    else
                    {
                        value.Append(fitem.BaseItem.ItemName);
                    }
                    value.Append("\r\n");
                }
                // Closes ITEMLINE; the ">" after the if closes ITEMDEF.
                value.Append(">\r\n");
            }
            value.Append(">\r\n");
            return value.ToString();
        }

        /// <summary>
        /// Returns the first item whose BaseItem.ItemName equals itemName, or null if none matches.
        /// itemName must be non-null because Equals is called on it.
        /// </summary>
        private JaldarelItemBase getItem(string itemName, List<JaldarelItemBase> itemList)
        {
            foreach (JaldarelItemBase item in itemList)
            {
                if (itemName.Equals(item.BaseItem.ItemName))
                {
                    return item;
                }
            }
            return null;
        }
   }
}
