/*
 * Loads a brace-structured layout text file into a page plus a list of items, and saves it back
 * both in that text format and as a LOF print layout. Load splits the text into nested line blocks
 * (AnlyzString), turns each block into a DTO filled by reflection and then into an item
 * (ToObject), and maps the stored list positions to item Index links (updateLoadData). Saving
 * reverses that mapping (updateSaveData), runs checks that show message boxes and set
 * ErrorMessage, and then writes the text. Page and ItemList carry the state between loading and
 * saving, so Load or the setters must run before any save; LoadSave repeats that cycle for whole
 * folders.
 */
namespace TorviTra.Common
{
    using TorviTra.Enums;
    using TorviTra.Item;
    using TorviTra.Item.Dto;
    using Project.Item.Dto;
    using TorviTra.View;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds one loaded layout at a time; every Load replaces Page and ItemList, and every failing
    /// step leaves its reason in ErrorMessage.
    /// </summary>
    internal class FileManager
    {
        /// <summary>
        /// The page read from the file; after Load it has no children, because its items are moved
        /// into itemList.
        /// </summary>
        private JaldarelPage page;
        /// <summary>
        /// Top-level items of the page in file order, each with a ZOrder set by updateZOder and
        /// ParentItem cleared.
        /// </summary>
        private List<JaldarelItemBase> itemList;
        /// <summary>
        /// Keys that convertListToString writes with a leading ';' and that ToObject strips again
        /// when reading.
        /// </summary>
        public static string[] NEW_COLUMN = new string[] { "SCALE", "CMYK", "XYRatio" };
        /// <summary>
        /// Reason for the last failure, reset to "" at the start of Load and SaveJALDAREL.
        /// </summary>
        private string errorMessage;
        /// <summary>
        /// Relative path, so the log lands in the process's current directory.
        /// </summary>
        private static string ERROR_LOG = "ConvertError.log";

        public FileManager()
        {
        }

        /// <summary>
        /// Loads a layout file and writes only its LOF output. Nothing is written when Load fails,
        /// and the caller sees the outcome only through ErrorMessage.
        /// </summary>
        public void ConvertJaldarelToLof(string jaldarelFilePath, string lofFilePath)
        {
            if (this.Load(jaldarelFilePath))
            {
                string str = string.Empty;
                // A trailing ".lof" in any letter case is cut off because SaveLOF appends its own
                // ending: "out.LOF" becomes "out", and SaveLOF then writes "out.lof".
                if (lofFilePath.Length >= 4)
                {
                    string str2 = lofFilePath.ToLower().Substring(lofFilePath.Length - 4);
                    if (".lof".Equals(str2))
                    {
                        str = lofFilePath.Substring(0, lofFilePath.Length - 4);
                    }
                }
                // Paths shorter than four characters or without the ending are used whole; so is
                // the path ".lof" itself, whose cut leaves an empty string.
                if (str.Length == 0)
                {
                    str = lofFilePath;
                }
                // SaveLOF reads the resolved indices and positions, so updateSaveData must run
                // first here, just as SaveJALDAREL runs it before saving.
                this.updateSaveData(this.ItemList);
                this.SaveLOF(str);
            }
        }

        /// <summary>
        /// Walks the top-level items and reports a block that has a parent item, as "parent name +
        /// marker + block name". Only blocks are inspected, and the search stops at the first
        /// finding, so the list holds at most one entry.
        /// </summary>
        public List<String> checkBlockData(List<JaldarelItemBase> itemList)
        {
            List<String> errorList = new List<String>();

            foreach (JaldarelItemBase item in itemList)
            {
                if (item is JaldarelBlock)
                {
                    if (item.ParentItem != null)
                    {
                        String pos = item.ParentItem.BaseItem.ItemName + " 内の" + item.BaseItem.ItemName;
                        errorList.Add(pos);
                        return errorList;
                    }
                    else
                    {
                        // Top-level blocks have ParentItem cleared by Load, so the nested case is
                        // found among a block's children.
                        List<String> errorListChild = this.checkBlockData(item.ChildItemList);
                        if (errorListChild.Count > 0)
                        {
                            errorList.AddRange(errorListChild);
                            return errorList;
                        }
                    }
                }
            }
            return errorList;
        }

        private List<string> checkBlockData()
        {
            return this.checkBlockData(this.ItemList);
        }
        /// <summary>
        /// Runs the checks that must pass before LOF output. Each failure shows a message box, sets
        /// ErrorMessage and returns false; the text-height check only warns.
        /// </summary>
        private bool checkLOFData()
        {
            List<JaldarelItemBase> itemList = this.ItemList;
            if (!this.checkSelectedDB(itemList))
            {
                return false;
            }
            // With a non-zero PAGENAMESPC, both the d_sei and the d_mei item must exist somewhere
            // in the tree.
            if (this.Page.BaseItem.PAGENAMESPC != 0)
            {
                int num = this.checkJidoriSeiMeiSet(itemList);
                // 3 means both bits are set: d_sei gives 1 and d_mei gives 2, so a layout with
                // only d_sei yields 1 and fails.
                if (num != 3)
                {
                    JaldarelMessageBox.Show("姓・名の項目が揃っていません！", "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.ErrorMessage = "姓・名の項目が揃っていません！";
                    return false;
                }
            }
            // Util.getLoopObj returns a description of a relative-position loop, or null when
            // there is none.
            string loopObj = Util.getLoopObj(itemList);
            if (loopObj != null)
            {
                JaldarelMessageBox.Show("相対座標の設定で無限ループになっているおそれがあります。\n\n" + loopObj, "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ErrorMessage = "相対座標の設定で無限ループになっているおそれがあります。 " + loopObj;
                return false;
            }
            // Too-short text items are shown to the user, but output continues and the method
            // still returns true.
            string str2 = this.checkFontSizeItemHeight(itemList);
            if (str2 != null)
            {
                JaldarelMessageBox.Show("文字部品の高さが足りません！\n" + str2, "部品の属性エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return true;
        }

        /// <summary>
        /// Every VString and VPicture, including those inside blocks, must name a DB item; the
        /// first one without it (null or empty) ends the check.
        /// </summary>
        private bool checkSelectedDB(List<JaldarelItemBase> itemList)
        {
            foreach (JaldarelItemBase base2 in itemList)
            {
                if ((base2 is JaldarelVString) || (base2 is JaldarelVPicture))
                {
                    string dBitem = ((IVItem)base2.BaseItem).DBitem;
                    if ((dBitem == null) || (dBitem.Length == 0))
                    {
                        JaldarelMessageBox.Show("ＤＢの対応項目が指定されていません。\n部品名=" + base2.BaseItem.ItemName, "LOF出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.ErrorMessage = "ＤＢの対応項目が指定されていません。 部品名=" + base2.BaseItem.ItemName;
                        return false;
                    }
                }
                else if ((base2 is JaldarelBlock) && !this.checkSelectedDB(base2.ChildItemList))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a bit mask of the DB names found among VStrings in the tree: 1 for d_sei, 2 for
        /// d_mei. Block children are merged with OR, so duplicates change nothing.
        /// </summary>
        private int checkJidoriSeiMeiSet(List<JaldarelItemBase> itemList)
        {
            int num = 0;
            foreach (JaldarelItemBase base2 in itemList)
            {
                if (base2 is JaldarelVString)
                {
                    // VStringのBaseItemはIVItem
                    string dBitem = (((IVItem)base2.BaseItem).DBitem);
                    if ("d_sei".Equals(dBitem))
                    {
                        num |= 1;
                    }
                    else if ("d_mei".Equals(dBitem))
                    {
                        num |= 2;
                    }
                }
                else if (base2 is JaldarelBlock)
                {
                    num |= this.checkJidoriSeiMeiSet(base2.ChildItemList);
                }
            }
            return num;
        }

        /// <summary>
        /// Collects the names of String items whose fixed height (AUTOSIZEY not 1) is smaller than
        /// FontSizeJ, each followed by "\n". Blocks are searched through their CLICK-sorted child
        /// list.
        /// </summary>
        private string checkFontSizeItemHeight(List<JaldarelItemBase> itemList)
        {
            StringBuilder builder = new StringBuilder();
            foreach (JaldarelItemBase base2 in itemList)
            {
                if (base2 is JaldarelString)
                {
                    JaldarelString str = (JaldarelString)base2;
                    if (str.BaseItem.AUTOSIZEY != 1)
                    {
                        if (str.BaseItem.SIZE.Height < str.BaseItem.FontSizeJ)
                        {
                            builder.Append(base2.BaseItem.ItemName);
                            builder.Append("\n");
                        }
                    }
                }
                else if (base2 is JaldarelBlock)
                {
                    builder.Append(this.checkFontSizeItemHeight(base2.getItemList(SortTypeEnum.CLICK)));
                }
            }
            // null, not "", signals that every item passed.
            return ((builder.ToString().Length == 0) ? null : builder.ToString());
        }

        /// <summary>
        /// Returns a message for the first top-level Picture that points to a PDF while
        /// LisenceManager.ValidPdfMode is off, or "" when saving may go on. Items inside blocks are
        /// not searched.
        /// </summary>
        public string checkSaveData(List<JaldarelItemBase> itemList)
        {
            foreach (var item in itemList)
            {
                if (item is JaldarelPicture)
                {
                    if (!LisenceManager.ValidPdfMode)
                    {
                        var pic = (JaldarelPicture)item;
                        // Count() here counts characters, so names shorter than four characters
                        // are skipped before the extension test.
                        if (pic.BaseItem.PICFNAME.Count() >= 4)
                        {
                            // PDFかどうかはPICFNAMEの拡張子で判断する
                            if (Path.GetExtension(pic.BaseItem.PICFNAME).ToUpper().Equals(".PDF"))
                            {
                                var message = item.BaseItem.ItemName + " にPDFファイルが設定されているため、保存できません。";
                                return message;
                            }
                        }
                    }
                }
            }

            return "";
        }

        private string checkSaveData()
        {
            return this.checkSaveData(this.ItemList);
        }

        /// <summary>
        /// Writes one line per value, indented by tabCount tabs, as KEY, a tab, "= " and the value,
        /// each ending in "\r\n". A value with an empty key is written bare, with no "=".
        /// </summary>
        private string convertListToString(List<ItemValue> itemList, int tabCount)
        {
            StringBuilder builder = new StringBuilder();
            foreach (ItemValue value2 in itemList)
            {
                builder.Append(this.getTabString(tabCount));
                if (!value2.Key.Equals(""))
                {
                    bool flag = false;
                    foreach (string str2 in NEW_COLUMN)
                    {
                        if (str2.Equals(value2.Key))
                        {
                            flag = true;
                            break;
                        }
                    }
                    // NEW_COLUMN keys get a leading ';' so the line reads "SCALE\t= ..." behind a
                    // ';'; ToObject strips the prefix when reading back.
                    if (flag)
                    {
                        builder.Append(";");
                    }
                    builder.Append(value2.Key);
                    builder.Append("\t= ");
                }
                if (value2.Value is string)
                {
                    // Keyed strings are quoted and have " and ' escaped, so a value of He said
                    // "hi" is written as "He said \"hi\"".
                    if (!value2.Key.Equals(""))
                    {
                        builder.Append("\"" + this.stringToEscapeString((string)value2.Value) + "\"");
                    }
                    else
                    {
                        builder.Append(value2.Value);
                    }
                }
                else if (value2.Value is Point)
                {
                    Point point = (Point)value2.Value;
                    builder.Append(point.X + "," + point.Y);
                }
                else if (value2.Value is Size)
                {
                    Size size = (Size)value2.Value;
                    builder.Append(size.Width + "," + size.Height);
                }
                else
                {
                    builder.Append(value2.Value);
                }
                builder.Append("\r\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Removes one double quote at the start and one at the end, each only if present: "abc"
        /// with quotes becomes abc, and abc stays abc. An empty string is returned unchanged.
        /// </summary>
        private string deleteDoubleQuotation(string value)
        {
            if (value.Length == 0)
            {
                return value;
            }
            string str = value;
            if (str.ToCharArray()[0] == '"')
            {
                str = str.Remove(0, 1);
            }
            if (str.ToCharArray()[str.Length - 1] == '"')
            {
                str = str.Remove(str.Length - 1, 1);
            }
            return str;
        }

        /// <summary>
        /// Reverses stringToEscapeString: \" becomes " and \' becomes '.
        /// </summary>
        private string escapeStringToString(string str)
        {
            string str2 = str;
            str2 = str2.Replace("\\\"", "\"");
            return str2.Replace("\\'", "'");
        }

        /// <summary>
        /// Puts a backslash before every " and ', the form convertListToString writes inside quoted
        /// values.
        /// </summary>
        private string stringToEscapeString(string str)
        {
            string str2 = str;
            str2 = str2.Replace("\"", "\\\"");
            return str2.Replace("'", "\\'");
        }

        /// <summary>
        /// Splits file lines into blocks. A line with an unquoted "{" starts a List&lt;string&gt;,
        /// and the matching "}" ends it and adds it to the result; lines before the first "{" are
        /// dropped, which is how the header lines written by SaveJALDAREL are skipped. Inside a
        /// block, everything from a "SUBITEMS" line to its closing brace is collected and parsed
        /// recursively into a List&lt;object&gt; added right after the block. The result for a page
        /// with two items is [page lines, [item1 lines, item2 lines]].
        /// </summary>
        private List<object> AnlyzString(List<string> inputData)
        {
            List<object> list = new List<object>();
            List<string> item = null;
            List<string> inputData2 = new List<string>();
            bool flag = false;
            bool flag2 = false;
            int num = 0;
            foreach (string str in inputData)
            {
                string str2 = str.Trim();
                // Only the first SUBITEMS line enters nested mode; deeper SUBITEMS lines are
                // collected as they are and handled by the recursive call.
                if ((str2.IndexOf("SUBITEMS") != -1) && !flag)
                {
                    flag = true;
                    flag2 = true;
                }
                int index = str2.IndexOf("{");
                int num3 = str2.IndexOf("}");
                // In nested mode braces are only counted: "SUBITEMS = {" brings num to 1, each
                // child's "{" and "}" move it up and down, and the "}" that brings it back to 0
                // leaves nested mode.
                if (flag)
                {
                    if (index != -1)
                    {
                        if (!this.checkInString(str2, index))
                        {
                            num++;
                        }
                    }
                    if ((num3 != -1) && !this.checkInString(str2, num3))
                    {
                        num--;
                        if (num == 0)
                        {
                            flag = false;
                        }
                    }
                }
                else
                {
                    // A new "{" discards nothing already added; it only starts a fresh line list
                    // for the next block.
                    if (index != -1)
                    {
                        if (!this.checkInString(str2, index))
                        {
                            item = new List<string>();
                        }
                    }
                    if (num3 != -1)
                    {
                        if (!this.checkInString(str2, num3))
                        {
                            // The child list is added only when lines were collected, so a block
                            // without SUBITEMS is followed by another List<string> or by nothing.
                            list.Add(item);
                            if (inputData2.Count<string>() != 0)
                            {
                                list.Add(this.AnlyzString(inputData2));
                            }
                            inputData2.Clear();
                            continue;
                        }
                    }
                }
                // flag2 is true only on the SUBITEMS line itself, so that line is kept out of the
                // child lines while the lines after it go in.
                if (flag)
                {
                    if (!flag2)
                    {
                        inputData2.Add(str2);
                    }
                    flag2 = false;
                }
                else if (item != null)
                {
                    item.Add(str2);
                }
            }
            return list;
        }

        /// <summary>
        /// Reports whether index lies between the first and the last double quote of the line. For
        /// Name = "a{b" the brace sits inside the quotes and true is returned; for Name = "x" { the
        /// brace is after the last quote and false is returned.
        /// </summary>
        private bool checkInString(string str, int index)
        {
            int num = str.IndexOf("\"");
            int num2 = str.LastIndexOf("\"");
            bool retValue = false;
            if (num == -1)
            {
                return retValue;
            }
            // A last quote preceded by a backslash counts as escaped, and the position is then
            // treated as outside any string.
            if ((num2 > 0) && (str[num2 - 1] == '\\'))
            {
                return retValue;
            }
            // With a single quote character there is no closed string, so nothing counts as
            // inside.
            if (num == num2)
            {
                return retValue;
            }
            if ((index < num) || (num2 < index))
            {
                return retValue;
            }
            return true;
        }

        /// <summary>
        /// Builds the item class that belongs to the DTO type, or null for a DTO of any other type
        /// or a null DTO. Every item except the page receives the constant 2f.
        /// </summary>
        private JaldarelItemBase dtoToItem(JaldarelItemBaseDto dto)
        {
            if (dto is JaldarelBlockDto)
            {
                return new JaldarelBlock((JaldarelBlockDto)dto, 2f);
            }
            if (dto is JaldarelVPictureDto)
            {
                return new JaldarelVPicture((JaldarelVPictureDto)dto, 2f);
            }
            if (dto is JaldarelPictureDto)
            {
                return new JaldarelPicture((JaldarelPictureDto)dto, 2f);
            }
            if (dto is JaldarelVStringDto)
            {
                return new JaldarelVString((JaldarelVStringDto)dto, 2f);
            }
            if (dto is JaldarelStringDto)
            {
                return new JaldarelString((JaldarelStringDto)dto, 2f);
            }
            if (dto is JaldarelRuledLineDto)
            {
                return new JaldarelRuledLine((JaldarelRuledLineDto)dto, 2f);
            }
            if (dto is JaldarelPageDto)
            {
                return new JaldarelPage((JaldarelPageDto)dto);
            }
            return null;
        }

        /// <summary>
        /// Reads a layout file into Page and ItemList, replacing the previous ones. Returns false
        /// with ErrorMessage set when the file cannot be read or yields no block.
        /// </summary>
        public bool Load(string filePath)
        {
            this.ErrorMessage = "";
            string str = null;
            try
            {
                // The raw bytes are read first so Util.getCode can pick the encoding used to read
                // the text.
                var ba = Util.readFile(filePath);
                var encoding = Util.getCode(ba);
                Console.WriteLine(encoding);
                using (StreamReader reader = new StreamReader(filePath, encoding))
                {
                    str = reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                JaldarelMessageBox.Show(filePath, "読込ファイルのオープン失敗",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                this.ErrorMessage = "読込ファイルのオープン失敗";
                return false;
            }
            // Splitting on '\n' leaves a trailing '\r' on each line; AnlyzString trims it away.
            string[] strArray = str.Split(new char[] { '\n' });
            List<object> list2 = this.AnlyzString(strArray.ToList<string>());
            List<JaldarelItemBase> objects = this.ToObject(list2);
            if ((objects == null) || (objects.Count == 0))
            {
                this.ErrorMessage = "ファイルの解析に失敗しました。";
                return false;
            }
            // The first top-level block is taken to be the page; the cast assumes the file starts
            // with it.
            this.Page = (JaldarelPage)objects[0];
            this.Page.BaseItem.POS = new Point(0, 0);
            // The page's children become the top-level list, with ZOrder counting down from the
            // first item.
            this.ItemList = this.updateZOder(this.Page.ChildItemList);
            foreach (JaldarelItemBase base2 in this.ItemList)
            {
                // Top-level items belong to no block; checkBlockData and updateItemObj rely on a
                // null ParentItem meaning "placed on the page".
                base2.ParentItem = null;
            }
            // The page keeps no children afterwards; from here on ItemList alone holds the
            // top-level items.
            this.Page.clearChildItem();
            // Converts the stored list positions into names and Index links, so they must be
            // resolved against the same order as in the file.
            this.updateLoadData(this.ItemList);
            return true;
        }

        /// <summary>
        /// Finds the item type from the first line without '=' whose trimmed text equals one of the
        /// ITEM_ID constants, and returns an empty DTO of that type. Returns null when no line
        /// matches.
        /// </summary>
        private JaldarelItemBaseDto getObject(List<string> lines)
        {
            foreach (string str in lines)
            {
                string[] strArray = str.Split(new char[] { '=' });
                if (strArray.Length == 1)
                {
                    string str2 = strArray[0].Trim();
                    if (JaldarelBlockDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelBlockDto();
                    }
                    if (JaldarelPictureDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelPictureDto();
                    }
                    if (JaldarelStringDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelStringDto();
                    }
                    if (JaldarelRuledLineDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelRuledLineDto();
                    }
                    if (JaldarelPageDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelPageDto();
                    }
                    if (JaldarelVStringDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelVStringDto();
                    }
                    if (JaldarelVPictureDto.ITEM_ID.Equals(str2))
                    {
                        return new JaldarelVPictureDto();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Zero-based position of the first item with that name, or -1 if absent: for [A, B, C],
        /// "B" gives 1 and "D" gives -1.
        /// </summary>
        private int getItemIndex(string itemName, List<JaldarelItemBase> itemList)
        {
            int num = 0;
            foreach (JaldarelItemBase base2 in itemList)
            {
                if (base2.BaseItem.ItemName.Equals(itemName))
                {
                    return num;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// Inverse of getItemIndex: positions outside the list, including -1, give "".
        /// </summary>
        private string getItemName(int index, List<JaldarelItemBase> itemList)
        {
            if ((index < 0) || (index >= itemList.Count<JaldarelItemBase>()))
            {
                return "";
            }
            return itemList[index].BaseItem.ItemName;
        }

        /// <summary>
        /// One-based variant used for DEPENDOBJ, where 0 means none: for [A, B, C], "B" gives 2 and
        /// "D" gives 0.
        /// </summary>
        private int getItemIndexDept(string itemName, List<JaldarelItemBase> itemList)
        {
            int num = 1;
            foreach (JaldarelItemBase base2 in itemList)
            {
                if (base2.BaseItem.ItemName.Equals(itemName))
                {
                    return num;
                }
                num++;
            }
            return 0;
        }

        /// <summary>
        /// Inverse of getItemIndexDept: 0 or any position past the end gives "", and 2 gives the
        /// second item.
        /// </summary>
        private string getItemNameDept(int index, List<JaldarelItemBase> itemList)
        {
            if ((index < 1) || (index > itemList.Count<JaldarelItemBase>()))
            {
                return "";
            }
            return itemList[index - 1].BaseItem.ItemName;
        }

        /// <summary>
        /// Returns the given items followed by the direct children of each, one level deep and in
        /// list order. The input list itself is not modified.
        /// </summary>
        private List<JaldarelItemBase> getItemListAll(List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> list = new List<JaldarelItemBase>();
            list.AddRange(itemList);
            foreach (JaldarelItemBase base2 in itemList)
            {
                if (base2.ChildItemList.Count<JaldarelItemBase>() != 0)
                {
                    list.AddRange(base2.ChildItemList);
                }
            }
            return list;
        }

        /// <summary>
        /// Writes each item as a braced block: braces at tabCount-1 tabs, values at tabCount tabs,
        /// and for parent items a SUBITEMS block whose children are written at tabCount+2, with
        /// braces at tabCount+1. Children go out in CLICK order, which is the order the loader
        /// later reads them back in.
        /// </summary>
        private string getItemString(List<JaldarelItemBase> itemList, int tabCount)
        {
            StringBuilder builder = new StringBuilder();
            foreach (JaldarelItemBase base2 in itemList)
            {
                builder.Append(this.getTabString(tabCount - 1) + "{\r\n");
                builder.Append(this.convertListToString(base2.BaseItem.ToValues(), tabCount));
                // The child count is taken from the DRAW list while the written list is the CLICK
                // one.
                if (base2.ParentFlg && (base2.getItemList(SortTypeEnum.DRAW).Count != 0))
                {
                    builder.Append(this.getTabString(tabCount) + "SUBITEMS\t= {\r\n");
                    builder.Append(this.getItemString(base2.getItemList(SortTypeEnum.CLICK), tabCount + 2));
                    builder.Append(this.getTabString(tabCount) + "}\r\n");
                }
                builder.Append(this.getTabString(tabCount - 1) + "}\r\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the LOF text: a header, the page's own part, the LOF part of every item and of
        /// every block child (each given Page and ItemList), and an ITEMLINE list of the top-level
        /// items. Include lines wrap these sections.
        /// </summary>
        private string getPageDataLofString(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("DISPLAY VERSION\r\n");
            builder.Append("<INCLUDE FNAME=%@HOME%PATTERN\\MEISI.HDR>\r\n");
            builder.Append(page.BaseItem.outputLOFPart());
            foreach (JaldarelItemBase base2 in this.getItemListAll(itemList))
            {
                builder.Append(base2.BaseItem.outputLOF(this.Page, this.ItemList));
            }
            builder.Append("<INCLUDE FNAME=%@HOME%PATTERN\\BLKARY.LOF>\r\n");
            if (itemList.Count > 0)
            {
                builder.Append("<ITEMLINE\r\n");
                foreach (JaldarelItemBase base3 in itemList)
                {
                    builder.Append("\tINAME=");
                    // Items with DB data are listed under their DB item name, all others under
                    // their item name.
                    if (base3.BaseItem is IVItem)
                    {
                        builder.Append((((IVItem)base3.BaseItem).DBitem));
                    }
                    else
                    {
                        builder.Append(base3.BaseItem.ItemName);
                    }
                    builder.Append("\r\n");
                }
                builder.Append(">\r\n");
            }
            builder.Append("<INCLUDE FNAME=%@HOME%PATTERN\\MEISI.TRL>\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// Builds the page block: page values at one tab, then, if there are items, a SUBITEMS
        /// block whose items start at tabCount 3. This yields the brace nesting that AnlyzString
        /// expects.
        /// </summary>
        private string getPageDataString(JaldarelPage page, List<JaldarelItemBase> itemList)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{\r\n");
            builder.Append(this.convertListToString(page.BaseItem.ToValues(), 1));
            if (itemList.Count != 0)
            {
                builder.Append(this.getTabString(1) + "SUBITEMS\t= {\r\n");
                builder.Append(this.getItemString(itemList, 3));
                builder.Append(this.getTabString(1) + "}\r\n");
            }
            builder.Append("}\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// Returns tabCount tab characters; zero or a negative count gives "".
        /// </summary>
        private string getTabString(int tabCount)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < tabCount; i++)
            {
                builder.Append("\t");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Deletes the batch error log so a new LoadSave run starts empty; a failure to delete is
        /// ignored.
        /// </summary>
        public void initErrorLog()
        {
            try
            {
                if (File.Exists(ERROR_LOG))
                {
                    File.Delete(ERROR_LOG);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts every .jaldarel file under srcPath recursively, keeping the folder structure under
        /// destPath. A failing file is logged with its path and the batch continues.
        /// </summary>
        public void LoadSave(string srcPath, string destPath)
        {
            DirectoryInfo path = new DirectoryInfo(srcPath);
            DirectoryInfo[] array = path.GetDirectories();
            // The target folder is created even when srcPath holds no layout files.
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }
            DirectoryInfo[] infoArray2 = array;
            // Subfolders are handled first, each mapped to a folder of the same name under
            // destPath.
            for (int i = 0; i < infoArray2.Length; i++)
            {
                DirectoryInfo info2 = infoArray2[i];
                string destPath2 = Path.Combine(destPath, info2.Name);
                this.LoadSave(info2.FullName, destPath2);
            }
            // Each file reuses this instance's Page and ItemList. Save writes the layout under its
            // own name in destPath and the LOF beside it with a .LOF ending.
            FileInfo[] files = path.GetFiles("*.jaldarel");
            foreach (FileInfo info3 in files)
            {
                if (!this.Load(info3.FullName))
                {
                    this.writeErrorLog("[" + info3.FullName + "] " + this.ErrorMessage);
                }
                else if (!this.Save(Path.Combine(destPath, info3.Name)))
                {
                    this.writeErrorLog("[" + info3.FullName + "] " + this.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Returns 0 instead of throwing when the text is not a number; parsing follows the current
        /// culture.
        /// </summary>
        private float stringTofloat(string value)
        {
            try
            {
                return float.Parse(value);
            }
            catch (Exception)
            {
            }
            return 0f;
        }

        /// <summary>
        /// Parses as float and truncates toward zero, so "12.7" gives 12 and "-1.5" gives -1; text
        /// that fails to parse gives 0.
        /// </summary>
        private int stringToint(string value)
        {
            try
            {
                return (int)float.Parse(value);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// "10,20" gives (10,20) and "10.9,3" gives (10,3); a value without exactly one comma, or
        /// with a part that does not parse, gives Point.Empty.
        /// </summary>
        private Point stringToPoint(string value)
        {
            string[] strArray = value.Split(new char[] { ',' });
            if (strArray.Length != 2)
            {
                return Point.Empty;
            }
            try
            {
                Point point = new Point();
                int num = (int)float.Parse(strArray[0]);
                int num2 = (int)float.Parse(strArray[1]);
                point.X = num;
                point.Y = num2;
                return point;
            }
            catch
            {
            }
            return Point.Empty;
        }

        /// <summary>
        /// Same rules as stringToPoint, for width and height: "120,45" gives 120 by 45.
        /// </summary>
        private Size stringToSize(string value)
        {
            string[] strArray = value.Split(new char[] { ',' });
            if (strArray.Length != 2)
            {
                return Size.Empty;
            }
            try
            {
                Size size = new Size();
                int num = (int)float.Parse(strArray[0]);
                int num2 = (int)float.Parse(strArray[1]);
                size.Width = num;
                size.Height = num2;
                return size;
            }
            catch (Exception)
            {
            }
            return Size.Empty;
        }

        /// <summary>
        /// Builds items from the list made by AnlyzString. A List&lt;string&gt; becomes one item,
        /// and a following List&lt;object&gt; becomes that item's children. Blocks whose type line
        /// is unknown produce no item, and any children that follow them are skipped.
        /// </summary>
        private List<JaldarelItemBase> ToObject(List<object> dataList)
        {
            List<JaldarelItemBase> list = new List<JaldarelItemBase>();
            JaldarelItemBaseDto dataAddress = null;
            JaldarelItemBase account = null;
            foreach (object obj2 in dataList)
            {
                if (obj2 is List<string>)
                {
                    List<string> inputData = (List<string>)obj2;
                    // dataAddress stays null for an unknown type; GetProperty on it then throws
                    // and is caught, so every line of that block is skipped.
                    dataAddress = this.getObject(inputData);
                    // Cleared so that a child list following a block that failed to build is not
                    // attached to the previous item.
                    account = null;
                    foreach (string str in inputData)
                    {
                        string[] strArray = str.Split(new char[] { '=' });
                        // Lines without '=', such as the type name or a lone brace, carry no
                        // value.
                        if (strArray.Length == 1)
                        {
                            continue;
                        }
                        if (strArray.Length >= 2)
                        {
                            // Everything after the first '=' is joined back together, so Key =
                            // "a=b" keeps the value "a=b".
                            if (strArray.Length > 2)
                            {
                                StringBuilder builder = new StringBuilder();
                                for (int i = 1; i < (strArray.Length - 1); i++)
                                {
                                    builder.Append(strArray[i]);
                                    builder.Append("=");
                                }
                                builder.Append(strArray[strArray.Length - 1]);
                                strArray[1] = builder.ToString();
                            }
                            string str2 = strArray[0].Trim();
                            bool flag = false;
                            foreach (string str3 in NEW_COLUMN)
                            {
                                if ((";" + str3).Equals(str2))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            // ";SCALE" is mapped back to "SCALE" so it matches the DTO property
                            // written by convertListToString.
                            if (flag)
                            {
                                str2 = str2.Replace(";", "");
                            }
                            PropertyInfo info = null;
                            try
                            {
                                info = dataAddress.GetType().GetProperty(str2);
                            }
                            catch (Exception)
                            {
                            }
                            // Keys that match a public property are set by type: strings lose
                            // their quotes and escapes, points and sizes are parsed from "x,y",
                            // and ints and floats are parsed numerically. A property of any other
                            // type is skipped.
                            if (info != null)
                            {
                                string value = strArray[1].Trim();
                                if (info.PropertyType == typeof(string))
                                {
                                    value = this.deleteDoubleQuotation(value);
                                    value = this.escapeStringToString(value);
                                    info.SetValue(dataAddress, value, null);
                                    continue;
                                }
                                if (info.PropertyType == typeof(Point))
                                {
                                    Point point = this.stringToPoint(value);
                                    info.SetValue(dataAddress, point, null);
                                    continue;
                                }
                                if (info.PropertyType == typeof(Size))
                                {
                                    Size size = this.stringToSize(value);
                                    info.SetValue(dataAddress, size, null);
                                    continue;
                                }
                                if (info.PropertyType == typeof(int))
                                {
                                    int num3 = this.stringToint(value);
                                    info.SetValue(dataAddress, num3, null);
                                    continue;
                                }
                                if (info.PropertyType == typeof(float))
                                {
                                    float num4 = this.stringTofloat(value);
                                    info.SetValue(dataAddress, num4, null);
                                }
                                continue;
                            }
                            // Keys with no matching property are handled only for String DTOs,
                            // where FontNO and FontSize fill the separate font fields.
                            string str4 = strArray[1].Trim();
                            if (dataAddress is JaldarelStringDto)
                            {
                                JaldarelStringDto dto2 = (JaldarelStringDto)dataAddress;
                                // FontNO sets the J font and resets E and N to 0; FontSize is
                                // copied to all three size fields.
                                if (str2.Equals("FontNO"))
                                {
                                    int num5 = this.stringToint(str4);
                                    dto2.FontNOJ = num5;
                                    dto2.FontNOE = 0;
                                    dto2.FontNON = 0;
                                }
                                else if (str2.Equals("FontSize"))
                                {
                                    int num6 = this.stringToint(str4);
                                    dto2.FontSizeJ = num6;
                                    dto2.FontSizeE = num6;
                                    dto2.FontSizeN = num6;
                                }
                                // A font number of -1 is replaced by FontManager's default for
                                // that field.
                                if (dto2.FontNOJ == -1)
                                {
                                    dto2.FontNOJ = FontManager.getInstance().getDefaultWabunFontNo();
                                }
                                if (dto2.FontNOE == -1)
                                {
                                    dto2.FontNOE = FontManager.getInstance().getDefaultOubunFontNo();
                                }
                                if (dto2.FontNON == -1)
                                {
                                    dto2.FontNON = FontManager.getInstance().getDefaultSujiFontNo();
                                }
                            }
                        }
                    }
                    // Repeated after the loop because a block may contain no FontNO or FontSize
                    // line, which skips the per-line replacement.
                    if (dataAddress is JaldarelStringDto)
                    {
                        JaldarelStringDto dto = (JaldarelStringDto)dataAddress;
                        if (dto.FontNOJ == -1)
                        {
                            dto.FontNOJ = FontManager.getInstance().getDefaultWabunFontNo();
                        }
                        if (dto.FontNOE == -1)
                        {
                            dto.FontNOE = FontManager.getInstance().getDefaultOubunFontNo();
                        }
                        if (dto.FontNON == -1)
                        {
                            dto.FontNON = FontManager.getInstance().getDefaultSujiFontNo();
                        }
                    }
                    // dtoToItem returns null for a DTO of an unhandled type, and such a block
                    // produces no item.
                    account = this.dtoToItem(dataAddress);
                    if (account == null)
                    {
                        continue;
                    }
                    list.Add(account);
                    continue;
                }
                // A child list belongs to the item built from the block just before it; when that
                // block produced no item, the child list is skipped.
                if (obj2 is List<object> && account != null)
                {
                    List<JaldarelItemBase> list2 = this.ToObject((List<object>)obj2);
                    List<string> list3 = new List<string>();
                    // Children with a name already used in this list are renamed through
                    // Util.getItemName until the name is free. If AddItemByLoad throws, the child
                    // is renamed the same way and adding is tried again.
                    foreach (JaldarelItemBase base3 in list2)
                    {
                        string itemName = "";
                        while (true)
                        {
                            try
                            {
                                while (list3.Contains(base3.BaseItem.ItemName))
                                {
                                    itemName = Util.getItemName(base3.BaseItem.ItemName, list2);
                                    base3.BaseItem.ItemName = itemName;
                                }
                                list3.Add(base3.BaseItem.ItemName);
                                account.AddItemByLoad(base3);
                                break;
                            }
                            catch
                            {
                                itemName = Util.getItemName(base3.BaseItem.ItemName, list2);
                                base3.BaseItem.ItemName = itemName;
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The print layout is written only if the layout file was saved. Both use filePath, and
        /// SaveLOF replaces a .jaldarel extension.
        /// </summary>
        public bool Save(string filePath)
        {
            bool flag = this.SaveJALDAREL(filePath);
            if (flag)
            {
                flag = this.SaveLOF(filePath);
            }
            return flag;
        }

        /// <summary>
        /// Checks the current layout and writes it as text, overwriting filePath. Returns false
        /// with ErrorMessage set when Page or ItemList is null, a check fails or the file cannot be
        /// written.
        /// </summary>
        public bool SaveJALDAREL(string filePath)
        {
            this.ErrorMessage = "";
            if ((this.Page == null) || (this.ItemList == null))
            {
                this.ErrorMessage = "引数未指定";
                return false;
            }
            // PDF pictures are refused first; then any nested block refuses the save.
            string message = this.checkSaveData();
            if (message.Length != 0)
            {
                JaldarelMessageBox.Show(message, "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ErrorMessage = "DTFチェックエラー:" + message;
                return false;
            }
            List<string> list = this.checkBlockData();
            if (list.Count != 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("ブロック部品の中にブロックは配置出来ません。");
                builder.Append("\n削除又は移動して下さい。");
                builder.Append("\n\n");
                foreach (string str2 in list)
                {
                    builder.Append(str2);
                    builder.Append("\n");
                }
                JaldarelMessageBox.Show(builder.ToString(), "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ErrorMessage = builder.ToString().Replace("\n", " ");
                return false;
            }
            StreamWriter writer = null;
            // Runs before writing so that the saved values carry the indices resolved from the
            // current Index links.
            this.updateSaveData(this.ItemList);
            try
            {
                Encoding fileEncoding = Util.getFileEncoding();
                writer = new StreamWriter(filePath, false, fileEncoding);
                // These header lines come before the first "{", so AnlyzString skips them when the
                // file is read back.
                writer.Write("JALDAREL_APP\r\n");
                writer.Write("Version = 1.6(2018.11.18)by Zendaro inc.\r\n");
                writer.Write(";名刺限定バージョン\r\n");
                writer.Write(";\r\n");
                writer.Write(this.getPageDataString(this.Page, this.ItemList));
            }
            catch (Exception)
            {
                JaldarelMessageBox.Show(filePath.ToString(), "保存オープン失敗(JALDAREL)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ErrorMessage = "保存に失敗";
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the layout for LOF output and writes the LOF text, overwriting any existing file.
        /// Returns false with ErrorMessage set when Page or ItemList is null, a check fails or
        /// writing fails.
        /// </summary>
        public bool SaveLOF(string filePath)
        {
            if ((this.Page == null) || (this.ItemList == null))
            {
                this.ErrorMessage = "引数未指定";
                return false;
            }
            // checkLOFData sets its own ErrorMessage, so none is set here.
            if (!this.checkLOFData())
            {
                return false;
            }
            string path = null;
            string extension = Path.GetExtension(filePath);
            if (extension.ToLower().Equals(".jaldarel"))
            {
                // Only the extension is replaced: "a.JALDAREL" becomes "a.LOF". Other paths get ".lof"
                // appended.
                path = filePath.Substring(0, filePath.Length - extension.Length) + ".LOF";
            }
            else
            {
                path = filePath + ".lof";
            }
            StreamWriter writer = null;
            try
            {
                Encoding fileEncoding = Util.getFileEncoding();
                writer = new StreamWriter(path, false, fileEncoding);
                writer.Write(this.getPageDataLofString(this.Page, this.ItemList));
            }
            catch (Exception)
            {
                JaldarelMessageBox.Show(filePath.ToString(), "保存オープン失敗(LOF)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ErrorMessage = "LOFファイル保存に失敗";
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Sets ZOrder in reverse list order and returns a new list in the original order: with
        /// three items, the first gets 2, the second 1 and the last 0. Each child list gets the
        /// same numbering of its own in place; the list returned by the recursive call is not used.
        /// </summary>
        private List<JaldarelItemBase> updateZOder(List<JaldarelItemBase> dataList)
        {
            List<JaldarelItemBase> list = new List<JaldarelItemBase>();
            int count = dataList.Count;
            for (int i = 0; i < dataList.Count; i++)
            {
                JaldarelItemBase item = dataList[i];
                this.updateZOder(item.ChildItemList);
                item.ZOrder = (count - (i + 1));
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Turns each item's Index links into names and then into list positions, computes absolute
        /// positions, and repeats the process inside parent items. The positions are counted in
        /// ItemList as passed in, so the order of that list decides the saved indices.
        /// </summary>
        private void updateSaveData(List<JaldarelItemBase> itemList)
        {
            foreach (JaldarelItemBase base2 in itemList)
            {
                JaldarelItemBase item = base2;
                // A link that Util.getItem cannot resolve leaves the name from the last load or
                // save in place, and that name is used below.
                JaldarelItemBase item2 = Util.getItem(item.OffsetXOBJIndex, itemList);
                if (item2 != null)
                {
                    item.BaseItem.OffsetXOBJName = item2.BaseItem.ItemName;
                    if (item2.BaseItem is IVItem)
                    {
                        item.BaseItem.OffsetXDBName = ((IVItem)item2.BaseItem).DBitem;
                    }
                    else
                    {
                        item.BaseItem.OffsetXDBName = "";
                    }
                }
                JaldarelItemBase base4 = Util.getItem(item.OffsetYOBJIndex, itemList);
                if (base4 != null)
                {
                    item.BaseItem.OffsetYOBJName = base4.BaseItem.ItemName;
                    if (base4.BaseItem is IVItem)
                    {
                        item.BaseItem.OffsetYDBName = ((IVItem)base4.BaseItem).DBitem;
                    }
                    else
                    {
                        item.BaseItem.OffsetYDBName = "";
                    }
                }
                JaldarelItemBase base6 = Util.getItem(item.DEPENDOBJIndex, itemList);
                if (base6 != null)
                {
                    item.BaseItem.DEPENDOBJName = base6.BaseItem.ItemName;
                }
                // X and Y references are zero-based, with -1 for none; DEPENDOBJ is one-based,
                // with 0 for none.
                item.BaseItem.OffsetXOBJ = this.getItemIndex(item.BaseItem.OffsetXOBJName, itemList);
                item.BaseItem.OffsetYOBJ = this.getItemIndex(item.BaseItem.OffsetYOBJName, itemList);
                item.BaseItem.DEPENDOBJ = this.getItemIndexDept(item.BaseItem.DEPENDOBJName, itemList);
            }
            // Every item's indices are set before any position is computed, because updateItemObj
            // reads them.
            foreach (JaldarelItemBase base7 in itemList)
            {
                JaldarelItemBase p = base7;
                this.updateItemObj(p, itemList);
            }
            // Only parent items have child lists to resolve; each child list is handled with its
            // own positions.
            foreach (JaldarelItemBase base8 in itemList)
            {
                JaldarelItemBase item4 = base8;
                if (item4.ParentFlg)
                {
                    this.updateSaveChildItems(item4);
                }
            }
        }

        /// <summary>
        /// Does for the children of one parent what updateSaveData does for the top level, using
        /// the CLICK-sorted list, so that the positions match the order getItemString writes.
        /// Afterwards the dictionary returned by getChildItemObject is keyed again by each child's
        /// Index.
        /// </summary>
        private void updateSaveChildItems(JaldarelItemBase item)
        {
            List<JaldarelItemBase> itemList = item.getItemList(SortTypeEnum.CLICK);
            Dictionary<string, JaldarelItemBase> childItemObject = item.getChildItemObject();
            foreach (JaldarelItemBase base2 in itemList)
            {
                JaldarelItemBase p = base2;
                // Unlike the top level, DB names are not cleared here; updateItemObj sets them
                // from the resolved reference.
                JaldarelItemBase item2 = Util.getItem(p.OffsetXOBJIndex, itemList);
                if (item2 != null)
                {
                    p.BaseItem.OffsetXOBJName = item2.BaseItem.ItemName;
                }
                JaldarelItemBase base4 = Util.getItem(p.OffsetYOBJIndex, itemList);
                if (base4 != null)
                {
                    p.BaseItem.OffsetYOBJName = base4.BaseItem.ItemName;
                }
                JaldarelItemBase base5 = Util.getItem(p.DEPENDOBJIndex, itemList);
                if (base5 != null)
                {
                    p.BaseItem.DEPENDOBJName = base5.BaseItem.ItemName;
                }
                p.BaseItem.OffsetXOBJ = this.getItemIndex(p.BaseItem.OffsetXOBJName, itemList);
                p.BaseItem.OffsetYOBJ = this.getItemIndex(p.BaseItem.OffsetYOBJName, itemList);
                p.BaseItem.DEPENDOBJ = this.getItemIndexDept(p.BaseItem.DEPENDOBJName, itemList);
            }
            foreach (JaldarelItemBase base6 in itemList)
            {
                JaldarelItemBase p = base6;
                this.updateItemObj(p, itemList);
            }
            foreach (JaldarelItemBase base7 in itemList)
            {
                JaldarelItemBase item3 = base7;
                if (item.ParentFlg)
                {
                    this.updateSaveChildItems(item3);
                }
            }
            // Existing keys are overwritten; keys of children that are no longer in the list are
            // left as they are.
            foreach (JaldarelItemBase base8 in itemList)
            {
                JaldarelItemBase item4 = base8;
                childItemObject[item4.Index.ToString()] = item4;
            }
        }

        /// <summary>
        /// Computes the item's absolute position from its X and Y references and copies the DB
        /// names of the referenced items. OffsetXOBJ, OffsetYOBJ and DEPENDOBJ must be positions in
        /// the itemList passed here, which both callers set just before.
        /// </summary>
        private void updateItemObj(JaldarelItemBase item, List<JaldarelItemBase> itemList)
        {
            // With no X reference the item is measured from its parent, or from the page for
            // top-level items; Y works the same way.
            JaldarelItemBase parentItem = (item.ParentItem == null) ? this.Page : item.ParentItem;
            if (item.BaseItem.OffsetXOBJ != -1)
            {
                parentItem = itemList[item.BaseItem.OffsetXOBJ];
            }
            JaldarelItemBase itemBase = (item.ParentItem == null) ? this.Page : item.ParentItem;
            if (item.BaseItem.OffsetYOBJ != -1)
            {
                itemBase = itemList[item.BaseItem.OffsetYOBJ];
            }
            JaldarelItemBase base4 = null;
            // DEPENDOBJ is one-based, so a value of 2 refers to itemList[1].
            if (item.BaseItem.DEPENDOBJ > 0)
            {
                base4 = itemList[item.BaseItem.DEPENDOBJ - 1];
            }
            Point point = new Point();
            // Util converts the offset and origin settings against the reference item into one X
            // and one Y.
            point.X = Util.convertAlignPoint(item, parentItem, item.BaseItem.OffsetXORG, item.BaseItem.ORGX);
            point.Y = Util.convertVAlignPoint(item, itemBase, item.BaseItem.OffsetYORG, item.BaseItem.ORGY);
            item.BaseItem.AbsolutePos = point;
            // A DB name is taken only from references that carry DB data; otherwise the name set
            // by updateSaveData stays.
            if (parentItem.BaseItem is IVItem)
            {
                item.BaseItem.OffsetXDBName = ((IVItem)parentItem.BaseItem).DBitem;
            }
            if (itemBase.BaseItem is IVItem)
            {
                item.BaseItem.OffsetYDBName = ((IVItem)itemBase.BaseItem).DBitem;
            }
            if ((base4 != null) && (base4.BaseItem is IVItem))
            {
                item.BaseItem.DEPENDDBName = ((IVItem)base4.BaseItem).DBitem;
            }
        }

        /// <summary>
        /// Reverse of updateSaveData for a freshly loaded list: stored positions become names, and
        /// names become the Index of the matching item. Parent items are then handled with their
        /// own child lists.
        /// </summary>
        private void updateLoadData(List<JaldarelItemBase> itemList)
        {
            foreach (JaldarelItemBase base2 in itemList)
            {
                JaldarelItemBase item = base2;
                // Positions outside the list, including -1 and 0 for DEPENDOBJ, give an empty
                // name, and then no Index link is set.
                item.BaseItem.OffsetXOBJName = this.getItemName(item.BaseItem.OffsetXOBJ, itemList);
                item.BaseItem.OffsetYOBJName = this.getItemName(item.BaseItem.OffsetYOBJ, itemList);
                item.BaseItem.DEPENDOBJName = this.getItemNameDept(item.BaseItem.DEPENDOBJ, itemList);
                // Links are resolved by name, so duplicate names within one list make the result
                // depend on Util.getItem's choice.
                JaldarelItemBase item2 = Util.getItem(item.BaseItem.OffsetXOBJName, itemList);
                if (item2 != null)
                {
                    item.OffsetXOBJIndex = item2.Index;
                }
                JaldarelItemBase base4 = Util.getItem(item.BaseItem.OffsetYOBJName, itemList);
                if (base4 != null)
                {
                    item.OffsetYOBJIndex = base4.Index;
                }
                JaldarelItemBase base5 = Util.getItem(item.BaseItem.DEPENDOBJName, itemList);
                if (base5 != null)
                {
                    item.DEPENDOBJIndex = base5.Index;
                }
            }
            foreach (JaldarelItemBase base6 in itemList)
            {
                JaldarelItemBase item3 = base6;
                if (item3.ParentFlg)
                {
                    this.updateLoadChildItems(item3);
                }
            }
        }

        /// <summary>
        /// Resolves the links of a parent's children within ChildItemList in file order, recurses
        /// into nested parents, and then keys the dictionary from getChildItemObject by each
        /// child's Index.
        /// </summary>
        private void updateLoadChildItems(JaldarelItemBase item)
        {
            List<JaldarelItemBase> childItemList = item.ChildItemList;
            Dictionary<string, JaldarelItemBase> childItemObject = item.getChildItemObject();
            foreach (JaldarelItemBase base2 in childItemList)
            {
                JaldarelItemBase item2 = base2;
                item2.BaseItem.OffsetXOBJName = this.getItemName(item2.BaseItem.OffsetXOBJ, childItemList);
                item2.BaseItem.OffsetYOBJName = this.getItemName(item2.BaseItem.OffsetYOBJ, childItemList);
                item2.BaseItem.DEPENDOBJName = this.getItemNameDept(item2.BaseItem.DEPENDOBJ, childItemList);
                JaldarelItemBase base4 = Util.getItem(item2.BaseItem.OffsetXOBJName, childItemList);
                if (base4 != null)
                {
                    item2.OffsetXOBJIndex = base4.Index;
                }
                JaldarelItemBase base5 = Util.getItem(item2.BaseItem.OffsetYOBJName, childItemList);
                if (base5 != null)
                {
                    item2.OffsetYOBJIndex = base5.Index;
                }
                JaldarelItemBase base6 = Util.getItem(item2.BaseItem.DEPENDOBJName, childItemList);
                if (base6 != null)
                {
                    item2.DEPENDOBJIndex = base6.Index;
                }
            }
            foreach (JaldarelItemBase base7 in childItemList)
            {
                JaldarelItemBase item3 = base7;
                if (item3.ParentFlg)
                {
                    this.updateLoadChildItems(item3);
                }
            }
            // Runs after the recursion, so nested parents have their dictionaries filled before
            // this one is.
            foreach (JaldarelItemBase base8 in childItemList)
            {
                JaldarelItemBase item4 = base8;
                childItemObject[item4.Index.ToString()] = item4;
            }
        }

        /// <summary>
        /// Appends one line to the log named by ERROR_LOG and creates the file when missing; a
        /// failure to write is ignored.
        /// </summary>
        private void writeErrorLog(string message)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(ERROR_LOG, true))
                {
                    writer.WriteLine(message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Set by Load and read by all the save and check methods; null until a layout is loaded or
        /// assigned.
        /// </summary>
        public JaldarelPage Page
        {
            get
            {
                return this.page;
            }
            set
            {
                this.page = value;
            }
        }

        /// <summary>
        /// The top-level items that the save methods write; ConvertJaldarelToLof and SaveJALDAREL
        /// resolve their links before writing.
        /// </summary>
        public List<JaldarelItemBase> ItemList
        {
            get
            {
                return this.itemList;
            }
            set
            {
                this.itemList = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }
    }
}
