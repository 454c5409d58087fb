/*
 * Builds layout files for the tests as text. Each item helper returns one item as a flat string in
 * which '|' separates lines and "\n" sets braces apart. Page and BlockItem nest their children
 * through Sub. Write is the only step that turns that string into indented CRLF lines after Header
 * and saves them in TestUtil.ShiftJis.
 */
using System.IO;
using System.Text;

namespace TorviTra.Tests
{
    /// <summary>
    /// Writes .jaldarel layouts in the program's file format (shift_jis, CRLF, tab-indented).
    /// </summary>
    static class Layouts
    {
        /// <summary>
        /// Settings shared by every item type. POS and SIZE are "x,y" and "w,h" in the units of the
        /// 9100,5500 page. SlipTests anchors an item by turning OffsetXOBJ and OffsetYOBJ from -1
        /// to 0.
        /// </summary>
        private static string Base(string name, string pos, string size)
        {
            return "ItemName\t= \"" + name + "\"|POS\t= " + pos + "|SIZE\t= " + size
                + "|AUTOSIZEX\t= 1|AUTOSIZEY\t= 1|ORGX\t= \"left\"|ORGY\t= \"top\"|OffsetXORG\t= \"left\"|OffsetYORG\t= \"top\""
                + "|OffsetXOBJ\t= -1|OffsetYOBJ\t= -1|NULLOFFSET\t= 1|DEPENDOBJ\t= 0|;XYRatio\t= 0";
        }

        /// <summary>
        /// Colour, font and string keys shared by both text types. Its String value is the
        /// placeholder that StringItem swaps out.
        /// </summary>
        private const string Text = "|COLOR_R\t= 0|COLOR_G\t= 0|COLOR_B\t= 0|COLOR_C\t= 0|COLOR_M\t= 0|COLOR_Y\t= 0|COLOR_K\t= 100"
            + "|ALINEMENT\t= 6|FontNOJ\t= 1|FontSizeJ\t= 300|FontBaseJ\t= 0|FontNOE\t= 0|FontSizeE\t= 300|FontBaseE\t= 0"
            + "|FontNON\t= 0|FontSizeN\t= 300|FontBaseN\t= 0|PreString\t= \"\"|String\t= \"文字\"|SfxString\t= \"\""
            + "|StrDirection\t= 0|ArrangeMent\t= 0|pitch\t= 0|transform\t= 0|StrLine\t= 0|Orientation\t= 0";

        public static string StringItem(string name, string pos, string text = "文字")
        {
            // With the default text the Replace leaves the block unchanged.
            return "SSTRING|" + Base(name, pos, "2000,500") + Text.Replace("文字", text);
        }

        public static string VStringItem(string name, string pos, string dbItem)
        {
            // Keeps the placeholder text and adds DBitem, the name the item is bound to.
            return "VSTRING|" + Base(name, pos, "2000,500") + Text + "|DBitem\t= \"" + dbItem + "\"";
        }

        public static string PictureItem(string name, string pos, string file)
        {
            // Pictures get a fixed 1000,1000 size, unlike ruled lines and blocks, which take
            // theirs from the caller.
            return "SPICT|" + Base(name, pos, "1000,1000") + "|ALINEMENT\t= 0|PICFNAME\t= \"" + file + "\"|DROWMODE\t= 2";
        }

        public static string VPictureItem(string name, string pos, string dbItem)
        {
            // Same as PictureItem, but with an empty PICFNAME and the DBitem key instead.
            return "VPICT|" + Base(name, pos, "1000,1000") + "|ALINEMENT\t= 0|PICFNAME\t= \"\"|DROWMODE\t= 2|DBitem\t= \"" + dbItem + "\"";
        }

        public static string RuledLineItem(string name, string pos, string size)
        {
            // A width of 100 is the 1 mm line that PrintTests allows for around a frame.
            return "RLINE|" + Base(name, pos, size) + "|RLINE_WIDTH\t= 100|RLINE_TYPE\t= 0|COLOR_R\t= 0|COLOR_G\t= 0|COLOR_B\t= 0"
                + "|COLOR_C\t= 0|COLOR_M\t= 0|COLOR_Y\t= 0|COLOR_K\t= 100";
        }

        public static string BlockItem(string name, string pos, string size, params string[] children)
        {
            // With no children Sub returns "", so the text ends in "|"; Write drops the empty part
            // that follows.
            return "BLOCK|" + Base(name, pos, size) + "|" + Sub(children);
        }

        /// <summary>A page of 91 x 55 mm holding the given items.</summary>
        public static string Page(params string[] items)
        {
            return "PAGEBLK|" + Base("Page", "0,0", "9100,5500")
                + "|PAGETYPE\t= 0|PAGEDIRC\t= 0|PAGENAMESPC\t= 0|;SCALE\t= 2.5|;CMYK\t= 0|" + Sub(items);
        }

        /// <summary>Every item type: text, DB text, picture, DB picture, ruled line, block with a text.</summary>
        public static string AllTypes(string pictureFile)
        {
            // Seven items in all, counting the text nested in the block; ProgramTests expects
            // seven ITEMDEF entries from it.
            return Page(StringItem("txt1", "500,500"), VStringItem("vtxt", "500,1200", "d_sei"),
                PictureItem("pic", "3000,500", pictureFile), VPictureItem("vpic", "3000,2000", "d_photo"),
                RuledLineItem("frame", "100,100", "8900,5300"),
                BlockItem("blk", "4500,2500", "3000,2000", StringItem("inner", "100,100")));
        }

        /// <summary>
        /// Each item is wrapped as "{\n" + item + "\n}|" so that Write puts every brace on its own
        /// line. For example, Sub(["A"]) gives "SUBITEMS\t= {|{\nA\n}|}".
        /// </summary>
        private static string Sub(string[] items)
        {
            // No children means no SUBITEMS key at all, not an empty list.
            if (items.Length == 0)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder("SUBITEMS\t= {|");
            foreach (string item in items)
            {
                sb.Append("{\n" + item + "\n}|");
            }
            return sb.Append("}").ToString();
        }

        /// <summary>Four header lines, as SaveJALDAREL writes (their text is not read back).</summary>
        public const string Header = "JALDAREL_APP\r\nVersion = test\r\n;\r\n;\r\n";

        /// <summary>Writes the layout: '|' separates lines, braces nest one tab per level.</summary>
        public static void Write(string path, string page)
        {
            StringBuilder sb = new StringBuilder(Header);
            int depth = 0;
            // The whole page is wrapped in one more pair of braces. Turning "\n" into '|' lets a
            // single Split break both kinds of separator; runs of separators leave empty parts,
            // which are skipped.
            foreach (string part in ("{\n" + page + "\n}").Replace("\n", "|").Split('|'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                // A closing brace steps back before it is written, so it lines up with its opening
                // brace.
                if (part == "}")
                {
                    depth--;
                }
                sb.Append(new string('\t', depth) + part + "\r\n");
                // The opener is written first and only then deepens. A line such as "SUBITEMS\t=
                // {" also counts. Trace: "{" at 0, page keys at 1, "SUBITEMS\t= {" at 1, "{" at 2,
                // item keys at 3, then "}" at 2, "}" at 1, "}" at 0.
                if (part == "{" || part.EndsWith("{"))
                {
                    depth++;
                }
            }
            // Lines already end in "\r\n" from the loop; only the encoding is chosen here.
            File.WriteAllText(path, sb.ToString(), TestUtil.ShiftJis);
        }
    }
}
