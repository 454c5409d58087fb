/*
 * Describes a page, adding page type, direction, a spacing value, scale and a colour flag to the
 * base layout fields. ToValues lists them after the PAGEBLK marker and the base pairs.
 * outputLOFPart writes only a PAGEDEF record with the page width and height.
 */
using TorviTra.Common;
using TorviTra.Enum;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Project.Item.Dto
{
    [Serializable]
    public class JaldarelPageDto : TorviTra.Item.Dto.JaldarelItemBaseDto
    {
        public static string ITEM_ID = "PAGEBLK";
        public int PAGETYPE { get; set; }
        public int PAGEDIRC { get; set; }
        public int PAGENAMESPC { get; set; }
        public float SCALE { get; set; }
        public int CMYK { get; set; }

        public JaldarelPageDto() : base()
        {
        }

        /// <summary>
        /// The parameterless base constructor still runs, so the alignment defaults apply. The
        /// local POS hides the property until it is assigned, direction is stored as its int value,
        /// and SCALE stays 0.
        /// </summary>
        public JaldarelPageDto(int x, int y, int width, int height,
          int pageType, PageDirectionEnum direction, int jidori)
        {
            Point POS = new Point();
            POS.X = x;
            POS.Y = y;
            Size value = new Size();
            value.Width = width;
            value.Height = height;
            this.POS = POS;
            SIZE = value;
            PAGETYPE = pageType;
            PAGEDIRC = (int)(direction);
            PAGENAMESPC = jidori;
            CMYK = 0;
        }
        public override List<ItemValue> ToValues()
        {
            List<ItemValue> _tmp = new List<ItemValue>();
            ItemValue item = null;
            item = new ItemValue("", ITEM_ID);
            _tmp.Add(item);
            _tmp.AddRange(base.ToValues());
            item = new ItemValue("PAGETYPE", PAGETYPE);
            _tmp.Add(item);
            item = new ItemValue("PAGEDIRC", PAGEDIRC);
            _tmp.Add(item);
            item = new ItemValue("PAGENAMESPC", PAGENAMESPC);
            _tmp.Add(item);
            item = new ItemValue("SCALE", SCALE);
            _tmp.Add(item);

            item = new ItemValue("CMYK", CMYK);

            _tmp.Add(item);
            return _tmp;
        }

        /// <summary>
        /// This overloads the base outputLOFPart. outputLOF is not overridden, so for a page it
        /// returns the base empty string.
        /// </summary>
        public string outputLOFPart()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<PAGEDEF\r\n");
            builder.Append("\tSIZE= ");
            string message = string.Format("{0}, {1}\r\n", TorviTra.Common.Util.formatFloatString(this.SIZE.Width, TorviTra.Enums.ShosubuStyleEnum.NONE), TorviTra.Common.Util.formatFloatString(this.SIZE.Height, TorviTra.Enums.ShosubuStyleEnum.NONE));
            builder.Append(message);
            builder.Append(">\r\n");
            return builder.ToString();
        }
    }
}
