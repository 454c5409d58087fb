/*
 * Holds the layout fields shared by every item DTO: name, position, size, alignment words,
 * offset-object references and their DB names. Subclasses copy these fields, list them as
 * name/value pairs through ToValues, and write them with outputLOFPart. outputLOFPart resolves
 * this item and its X and Y reference objects in the live item list and asks Util for aligned
 * offsets. It then writes the DEP_ITEM line and the AREA section with XPOS, YPOS and SIZE.
 */
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TorviTra.Item.Dto
{
    [Serializable]
    public class JaldarelItemBaseDto
    {
        /// <summary>
        /// The constructor leaves this null, but copy passes it to string.Copy, so it must be set
        /// before copying.
        /// </summary>
        public string ItemName { get; set; }
        //相対座標
        public Point POS { get; set; }

        //絶対座標
        public Point AbsolutePos { get; set; }
        public Size SIZE { get; set; }
        /// <summary>
        /// 1, the default, writes FREE for the width in the AREA SIZE line; any other value writes
        /// SIZE.Width. AUTOSIZEY works the same for the height.
        /// </summary>
        public int AUTOSIZEX { get; set; }
        public int AUTOSIZEY { get; set; }
        /// <summary>
        /// An alignment word. Util.convertPositionToIndex maps it to an index that picks this
        /// item's own alignment letter in XPOS; ORGY does the same for YPOS.
        /// </summary>
        public string ORGX { get; set; }
        public string ORGY { get; set; }
        /// <summary>
        /// Alignment on the reference object, written as the last field of XPOS.
        /// </summary>
        public string OffsetXORG { get; set; }
        public string OffsetYORG { get; set; }
        /// <summary>
        /// -1 means no offset object: XPOS then names "P", and the reference falls back to the
        /// parent or the page.
        /// </summary>
        public int OffsetXOBJ { get; set; }
        public string OffsetXOBJName { get; set; }
        public int OffsetYOBJ { get; set; }
        public string OffsetYOBJName { get; set; }
        /// <summary>
        /// Subclasses write this as NULLRESETPOS.
        /// </summary>
        public int NULLOFFSET { get; set; }
        /// <summary>
        /// Any nonzero value adds a DEP_ITEM line to the output.
        /// </summary>
        public int DEPENDOBJ { get; set; }
        public string DEPENDOBJName { get; set; }
        /// <summary>
        /// When not the empty string, this is written in place of OffsetXOBJName.
        /// </summary>
        public string OffsetXDBName { get; set; }
        public string OffsetYDBName { get; set; }
        public string DEPENDDBName { get; set; }

        public int XYRatio { get; set; }
        /// <summary>
        /// This field and those below are not handled by copy, copyValue or ToValues.
        /// </summary>
        public long Index { get; set; }
        public int ZOrder { get; set; }

        public long ParentIndex { get; set; }

        //子要素リスト
        public List<JaldarelItemBase> ChildItemList { get; set; }

        //座標オフセット先
        public long OffsetXOBJIndex { get; set; }

        public long OffsetYOBJIndex { get; set; }

        // 座標オフセット（ブロック専用）
        // 呼び出し先ブロック
        public long DEPENDOBJIndex { get; set; }

        /// <summary>
        /// POS, SIZE and AbsolutePos keep their zero defaults; ItemName stays null.
        /// </summary>
        public JaldarelItemBaseDto()
        {
            ORGX = "left";
            ORGY = "bottom";
            OffsetXORG = "left";
            OffsetYORG = "bottom";
            OffsetXOBJ = -1;
            OffsetXOBJName = "";
            OffsetYOBJ = -1;
            OffsetYOBJName = "";
            NULLOFFSET = 1;
            AUTOSIZEX = 1;
            AUTOSIZEY = 1;
            DEPENDOBJName = "";

            OffsetXDBName = "";
            OffsetYDBName = "";
            DEPENDDBName = "";

            XYRatio = 0;
        }

        public JaldarelItemBaseDto copy()
        {

            // Point and Size are value types, so building new ones is the same as assigning them.
            return new JaldarelItemBaseDto()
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

        public void copyValue(JaldarelItemBaseDto dto)
        {
            // Fields are assigned one by one, and Index, ZOrder, ParentIndex, ChildItemList and
            // the ...OBJIndex values on this object stay unchanged.
            this.ItemName = dto.ItemName;
            this.POS = dto.POS;
            this.SIZE = dto.SIZE;
            this.AUTOSIZEX = dto.AUTOSIZEX;
            this.AUTOSIZEY = dto.AUTOSIZEY;
            this.ORGX = dto.ORGX;
            this.ORGY = dto.ORGY;
            this.OffsetXORG = dto.OffsetXORG;
            this.OffsetYORG = dto.OffsetYORG;
            this.OffsetXOBJ = dto.OffsetXOBJ;
            this.OffsetYOBJ = dto.OffsetYOBJ;
            this.NULLOFFSET = dto.NULLOFFSET;
            this.DEPENDOBJ = dto.DEPENDOBJ;
            this.OffsetXOBJName = dto.OffsetXOBJName;
            this.OffsetYOBJName = dto.OffsetYOBJName;
            this.DEPENDOBJName = dto.DEPENDOBJName;
            this.OffsetXDBName = dto.OffsetXDBName;
            this.OffsetYDBName = dto.OffsetYDBName;
            this.DEPENDDBName = dto.DEPENDDBName;
            this.AbsolutePos = dto.AbsolutePos;
            this.XYRatio = dto.XYRatio;
        }

        public virtual List<ItemValue> ToValues()
        {
            // Pairs come in a fixed order. The name strings, DB names, AbsolutePos and index
            // fields are not included.
            List<ItemValue> _tmp = new List<ItemValue>();
            ItemValue item = null;

            item = new ItemValue("ItemName", ItemName);
            _tmp.Add(item);
            item = new ItemValue("POS", POS);
            _tmp.Add(item);
            item = new ItemValue("SIZE", SIZE);
            _tmp.Add(item);
            item = new ItemValue("AUTOSIZEX", AUTOSIZEX);
            _tmp.Add(item);
            item = new ItemValue("AUTOSIZEY", AUTOSIZEY);
            _tmp.Add(item);
            item = new ItemValue("ORGX", ORGX);
            _tmp.Add(item);
            item = new ItemValue("ORGY", ORGY);
            _tmp.Add(item);
            item = new ItemValue("OffsetXORG", OffsetXORG);
            _tmp.Add(item);
            item = new ItemValue("OffsetYORG", OffsetYORG);
            _tmp.Add(item);
            item = new ItemValue("OffsetXOBJ", OffsetXOBJ);
            _tmp.Add(item);
            item = new ItemValue("OffsetYOBJ", OffsetYOBJ);
            _tmp.Add(item);
            item = new ItemValue("NULLOFFSET", NULLOFFSET);

            _tmp.Add(item);
            item = new ItemValue("DEPENDOBJ", DEPENDOBJ);
            _tmp.Add(item);
            item = new ItemValue("XYRatio", XYRatio);

            _tmp.Add(item);
            return _tmp;
        }

        public string outputLOFPart(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            string message;
            string[] valueXParts = { "L", "C", "R", "" };
            string[] valueYParts = { "T", "M", "B", "" };

            string[] POS_X = { "left", "center", "right", "" };
            string[] POS_Y = { "top", "middle", "bottom", "" };

            // "P" is written as the reference name when no offset object is set.
            string valueOffsetX = "P";
            string valueOffsetY = "P";

            StringBuilder builder = new StringBuilder();

            if (-1 != this.OffsetXOBJ)
            {
                // A non-empty DB name wins over the item name; no name on both sides stops
                // output.
                string valueBuffer = "".Equals(this.OffsetXDBName) ? this.OffsetXOBJName : this.OffsetXDBName;
                // "".Equals(null) is false, so a null DB name is chosen as it is, and it stops
                // output here even if OffsetXOBJName is set. The null result makes callers append
                // nothing.
                if (string.IsNullOrEmpty(valueBuffer))
                {
                    message = string.Format("ＤＢの対応項目が指定されていません。\n部品名=~{0}", this.OffsetXOBJName);
                    JaldarelMessageBox.Show(message, "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
                else
                {
                    valueOffsetX = valueBuffer;
                }

            }

            if (-1 != this.OffsetYOBJ)
            {
                string valueBuffer = "".Equals(this.OffsetYDBName) ? this.OffsetYOBJName : this.OffsetYDBName;
                if (string.IsNullOrEmpty(valueBuffer))
                {
                    message = string.Format("ＤＢの対応項目が指定されていません。\n部品名=~{0}", this.OffsetYOBJName);
                    JaldarelMessageBox.Show(message, "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
                else
                {
                    valueOffsetY = valueBuffer;
                }
            }

            if (0 != this.DEPENDOBJ)
            {
                // The DB name is chosen first in the same way, but nothing checks for empty, so
                // with both names empty the line reads "DEP_ITEM=" with no value.
                message = string.Format("\tDEP_ITEM={0}\r\n", "".Equals(this.DEPENDDBName) ? this.DEPENDOBJName : this.DEPENDDBName);
                builder.Append(message);
            }

            builder.Append("\t<AREA\r\n");



            // baseItem is used below without a null check, so ItemName must match an item in
            // itemList.
            JaldarelItemBase baseItem = Common.Util.getItem(this.ItemName, itemList);
            JaldarelItemBase OffsetXobjItem = null;
            string organXstr = this.OffsetXORG;
            string objAlignXstr = this.ORGX;
            string organYstr = this.OffsetYORG;
            string objAlignYstr = this.ORGY;
            OffsetXobjItem = Common.Util.getItem(this.OffsetXOBJName, itemList);
            // The named object is used only when OffsetXOBJ is not -1 and the name resolves.
            // Otherwise the reference is the parent item, or the page for an item without a
            // parent.
            if (null == OffsetXobjItem || -1 == this.OffsetXOBJ)
            {
                if (baseItem.ParentItem == null)
                {
                    OffsetXobjItem = page;

                }
                else
                {
                    OffsetXobjItem = baseItem.ParentItem;
                }
            }
            JaldarelItemBase OffsetYobjItem = null;
            OffsetYobjItem = Common.Util.getItem(this.OffsetYOBJName, itemList);
            if (null == OffsetYobjItem || -1 == this.OffsetYOBJ)
            {
                OffsetYobjItem = page;
                if (baseItem.ParentItem == null)
                {
                    OffsetYobjItem = page;

                }
                else
                {
                    OffsetYobjItem = baseItem.ParentItem;
                }
            }
            // Each alignment word goes to an index and back to a word from POS_X before the Util
            // call; index 3 gives the empty word.
            int retPointX = Common.Util.convertAlignPoint(baseItem, OffsetXobjItem,
                POS_X[Common.Util.convertPositionToIndex(organXstr)],
                POS_X[Common.Util.convertPositionToIndex(objAlignXstr)]);

            int retPointY = Common.Util.convertVAlignPoint(baseItem, OffsetYobjItem,
                POS_Y[Common.Util.convertPositionToIndex(organYstr)],
                POS_Y[Common.Util.convertPositionToIndex(objAlignYstr)]);
            // The Y offset is written with its sign flipped, so 25 becomes -25.
            retPointY *= -1;

            string format1 = "\t\tXPOS = {0}, {1} ,{2}, {3}\r\n";
            // POS_X and valueXParts are parallel, so any index an alignment word maps to picks the
            // matching letter. The line holds the offset, own alignment letter, reference name or
            // "P", and reference alignment letter.
            message = string.Format(format1, Common.Util.formatFloatString(retPointX, ShosubuStyleEnum.NONE), valueXParts[Common.Util.convertPositionToIndex(this.ORGX)], valueOffsetX, valueXParts[Common.Util.convertPositionToIndex(this.OffsetXORG)]);
            builder.Append(message);
            string format2 = "\t\tYPOS = {0}, {1} ,{2}, {3}\r\n";
            message = string.Format(format2,
                Common.Util.formatFloatString(retPointY, ShosubuStyleEnum.NONE),
                valueYParts[Common.Util.convertPositionToIndex(this.ORGY)],
                valueOffsetY,
                valueYParts[Common.Util.convertPositionToIndex(this.OffsetYORG)]);
            builder.Append(message);
            builder.Append("\t\tSIZE = ");
            // With AUTOSIZEX 1, AUTOSIZEY 0 and a height of 40, this writes "SIZE = FREE," and
            // then 40 as formatted by Util.
            if (1 == this.AUTOSIZEX)
            {
                builder.Append("FREE,");
            }

            else
            {
                message = string.Format("{0},", Common.Util.formatFloatString(this.SIZE.Width, ShosubuStyleEnum.NONE));
                builder.Append(message);
            }


            if (1 == this.AUTOSIZEY)
            {
                builder.Append("FREE\r\n");
            }
            else
            {
                message = string.Format("{0}\r\n", Common.Util.formatFloatString(this.SIZE.Height, ShosubuStyleEnum.NONE));
                builder.Append(message);
            }
            builder.Append("\t>\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// The base writes nothing; the block and picture DTOs override this to write a full
        /// ITEMDEF record.
        /// </summary>
        public virtual string outputLOF(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            return "";
        }

    }
}
