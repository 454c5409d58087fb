using TorviTra.Common;
using TorviTra.Enums;
using System;
using System.Collections.Generic;
using System.Text;

namespace TorviTra.Item.Dto
{
    /// <summary>
    /// Ruled line (frame) item: a rectangle outline of RLINE_WIDTH in the item colour.
    /// </summary>
    [Serializable]
    public class JaldarelRuledLineDto : JaldarelItemBaseDto
    {
        public static string ITEM_ID = "RLINE";

        /// <summary>線幅 (1/100mm)</summary>
        public int RLINE_WIDTH { get; set; }
        /// <summary>線種</summary>
        public int RLINE_TYPE { get; set; }
        /// <summary>印刷色R</summary>
        public int COLOR_R { get; set; }
        /// <summary>印刷色G</summary>
        public int COLOR_G { get; set; }
        /// <summary>印刷色B</summary>
        public int COLOR_B { get; set; }
        /// <summary>印刷色C</summary>
        public int COLOR_C { get; set; }
        /// <summary>印刷色M</summary>
        public int COLOR_M { get; set; }
        /// <summary>印刷色Y</summary>
        public int COLOR_Y { get; set; }
        /// <summary>印刷色K</summary>
        public int COLOR_K { get; set; }

        public JaldarelRuledLineDto() : base()
        {
        }

        /// <summary>
        /// Hides the base copy, like the sibling DTOs. Strings are shared, which is safe as they
        /// are immutable.
        /// </summary>
        public new JaldarelRuledLineDto copy()
        {
            JaldarelRuledLineDto dto = new JaldarelRuledLineDto();
            dto.copyValue(this);
            return dto;
        }

        public void copyValue(JaldarelRuledLineDto dto)
        {
            base.copyValue(dto);
            this.RLINE_WIDTH = dto.RLINE_WIDTH;
            this.RLINE_TYPE = dto.RLINE_TYPE;
            this.COLOR_R = dto.COLOR_R;
            this.COLOR_G = dto.COLOR_G;
            this.COLOR_B = dto.COLOR_B;
            this.COLOR_C = dto.COLOR_C;
            this.COLOR_M = dto.COLOR_M;
            this.COLOR_Y = dto.COLOR_Y;
            this.COLOR_K = dto.COLOR_K;
        }

        public override List<ItemValue> ToValues()
        {
            List<ItemValue> _tmp = new List<ItemValue>();
            _tmp.Add(new ItemValue("", ITEM_ID));
            _tmp.AddRange(base.ToValues());
            _tmp.Add(new ItemValue("RLINE_WIDTH", RLINE_WIDTH));
            _tmp.Add(new ItemValue("RLINE_TYPE", RLINE_TYPE));
            _tmp.Add(new ItemValue("COLOR_R", COLOR_R));
            _tmp.Add(new ItemValue("COLOR_G", COLOR_G));
            _tmp.Add(new ItemValue("COLOR_B", COLOR_B));
            _tmp.Add(new ItemValue("COLOR_C", COLOR_C));
            _tmp.Add(new ItemValue("COLOR_M", COLOR_M));
            _tmp.Add(new ItemValue("COLOR_Y", COLOR_Y));
            _tmp.Add(new ItemValue("COLOR_K", COLOR_K));
            return _tmp;
        }

        /// <summary>
        /// NAME gets the "k_" prefix the same way the block's ITEMLINE lists ruled lines, so both
        /// name the same item. The colour follows the global colour mode like text items.
        /// </summary>
        public override string outputLOF(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            StringBuilder value = new StringBuilder();
            value.Append("<ITEMDEF\r\n");
            value.Append(string.Format("\tNAME={0}\r\n", 0 == this.ItemName.IndexOf("k_") ? this.ItemName : "k_" + this.ItemName));
            value.Append("\tTYPE=LINE\r\n");
            value.Append(this.outputLOFPart(page, itemList));
            if (Util.GetColorMode() == ColorMode.CMYK)
            {
                value.Append(string.Format("\tCOLOR={0},{1},{2},{3}\r\n", COLOR_C, COLOR_M, COLOR_Y, COLOR_K));
            }
            else
            {
                value.Append(string.Format("\tCOLOR={0},{1},{2}\r\n", COLOR_R, COLOR_G, COLOR_B));
            }
            value.Append(string.Format("\tLINEWIDTH={0}\r\n", Util.formatFloatString(RLINE_WIDTH, ShosubuStyleEnum.NONE)));
            value.Append(string.Format("\tLINETYPE={0}\r\n", RLINE_TYPE));
            value.Append(">\r\n");
            return value.ToString();
        }
    }
}
