/*
 * Describes a picture item with a figure file name, a text-position index and a draw mode.
 * outputLOF writes it as a TYPE=CAD,EPS ITEMDEF record: NAME and FNAME, TEXTPOS, the base AREA
 * section and NULLRESETPOS. ToValues adds the three picture fields after the base pairs.
 */
using TorviTra.Common;
using TorviTra.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TorviTra.Item.Dto
{
    [Serializable]
    public class JaldarelPictureDto : JaldarelItemBaseDto
    {
        public static string ITEM_ID = "SPICT";
        /// <summary>
        /// An index into the nine TEXTPOS codes, or 9 for the empty code.
        /// </summary>
        public int ALINEMENT { get; set; }

        public string PICFNAME { get; set; }

        public int DROWMODE { get; set; }

        public JaldarelPictureDto() : base()
        {
        }

        /// <summary>
        /// The parameterless base constructor runs first. OffsetXDBName, OffsetYDBName,
        /// DEPENDDBName and AbsolutePos are not copied here, so they keep those defaults.
        /// </summary>
        public JaldarelPictureDto(JaldarelPictureDto dto)
        {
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
            this.ALINEMENT = dto.ALINEMENT;
            this.PICFNAME = dto.PICFNAME;
            this.DROWMODE = dto.DROWMODE;
            this.OffsetXOBJName = dto.OffsetXOBJName;
            this.OffsetYOBJName = dto.OffsetYOBJName;
            this.DEPENDOBJName = dto.DEPENDOBJName;
            this.XYRatio = dto.XYRatio;
        }

        public new JaldarelPictureDto copy()
        {

            // The DB names and AbsolutePos are not carried over, and PICFNAME, like the other
            // copied strings, must be non-null for string.Copy.
            return new JaldarelPictureDto()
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
                ALINEMENT = this.ALINEMENT,
                PICFNAME = string.Copy(this.PICFNAME),
                DROWMODE = this.DROWMODE,
                OffsetXOBJName = string.Copy(this.OffsetXOBJName),
                OffsetYOBJName = string.Copy(this.OffsetYOBJName),
                DEPENDOBJName = string.Copy(this.DEPENDOBJName),
                XYRatio = this.XYRatio
            };
        }
        /// <summary>
        /// The parameter type differs, so this overloads the base copyValue instead of hiding it;
        /// base fields come first, then the three picture fields.
        /// </summary>
        public void copyValue(JaldarelPictureDto dto)
        {
            base.copyValue(dto);
            this.ALINEMENT = dto.ALINEMENT;
            this.PICFNAME = dto.PICFNAME;
            this.DROWMODE = dto.DROWMODE;
        }
        public override List<ItemValue> ToValues()
        {
            List<ItemValue> _tmp = new List<ItemValue>();
            ItemValue item = null;
            item = new ItemValue("", ITEM_ID);
            _tmp.Add(item);
            _tmp.AddRange(base.ToValues());
            item = new ItemValue("ALINEMENT", ALINEMENT);
            _tmp.Add(item);
            // Calling ToString on PICFNAME throws if it is null.
            string value = this.PICFNAME.ToString();
            item = new ItemValue("PICFNAME", value);
            _tmp.Add(item);
            item = new ItemValue("DROWMODE", DROWMODE);

            _tmp.Add(item);
            return _tmp;
        }

        /// <summary>
        /// Takes no parameters, so it is an overload beside the base part; its empty result adds
        /// nothing to outputLOF.
        /// </summary>
        public string outputLOFPart()
        {
            return "";
        }

        public override string outputLOF(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            string[] TextPosarr = { "TL", "TC", "TR", "ML", "MC", "MR", "BL", "BC", "BR", "" };
            StringBuilder value = new StringBuilder();
            value.Append("<ITEMDEF\r\n");
            value.Append(this.makeNameString());
            value.Append("\tTYPE=CAD,EPS\r\n");
            value.Append(this.makeFNAMEString());
            // ALINEMENT 4 gives "MC"; a value outside 0 to 9 throws IndexOutOfRangeException.
            value.Append(string.Format("\tTEXTPOS={0}\r\n", TextPosarr[ALINEMENT]));
            // A null result after a DB-name error appends nothing, so the record has no AREA
            // section.
            value.Append(this.outputLOFPart(page, itemList));
            value.Append(this.outputLOFPart());
            value.Append(string.Format("\tNULLRESETPOS={0}\r\n", this.NULLOFFSET));
            value.Append(">\r\n");
            return value.ToString();
        }
        public virtual string makeNameString()
        {
            return string.Format("\tNAME={0}\r\n", this.ItemName);
        }

        public virtual string makeFNAMEString()
        {
            // The warning does not stop output; the record is still written, with FNAME="".
            if (null == PICFNAME || 0 == this.PICFNAME.Length)
            {
                JaldarelMessageBox.Show("図形ファイル名が指定されていません。\n部品名=" + this.ItemName, "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Each pair of backslashes becomes one, so a path held as a\\b is written as a\b.
            return string.Format("\tFNAME=\"{0}\"\r\n", (this.PICFNAME ?? "").Replace("\\\\", "\\"));
        }
    }
}
