/*
 * Holds the settings of a fixed text item (RGB and CMYK colors, a position code, three font
 * number, size and baseline sets, prefix, text and suffix strings, direction, arrangement, pitch
 * and a transform percentage). It turns them into saved key/value data and into an ITEMDEF text
 * block. outputLOF builds the block from virtual hooks, so a subclass can replace single lines
 * without touching the rest. The copy constructor, copy and copyValue each take over the field set
 * by hand. A field added to the class must be added to all three and to ToValues to survive
 * copying and saving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using TorviTra.Common;
using TorviTra;
using TorviTra.Enums;

namespace TorviTra.Item.Dto
{
    /// <summary>
    /// Marked Serializable, so runtime serialization covers every private field below, and renaming
    /// a field changes that serialized form.
    /// </summary>
    [Serializable]
    public class JaldarelStringDto : JaldarelItemBaseDto
    {
        /// <summary>
        /// Type tag written as the first saved entry. It is a static field, so JaldarelVStringDto's
        /// own ITEM_ID hides it rather than overriding it, and code in this class always reads this
        /// value.
        /// </summary>
        public static string ITEM_ID = "SSTRING";

        #region フィールド
        /// <summary>
        /// The RGB and CMYK sets are kept side by side; outputLOFPart writes only one of them,
        /// chosen by the current color mode.
        /// </summary>
        private int colorR;
        private int colorG;
        private int colorB;
        private int colorC;
        private int colorM;
        private int colorY;
        private int colorK;
        /// <summary>
        /// Index into the ten-entry position table in outputLOF, so valid values are 0 to 9; 9 maps
        /// to an empty code.
        /// </summary>
        private int alinement;
        /// <summary>
        /// The J, E and N font sets each have a number, a size and a baseline. outputLOFPart writes
        /// the numbers as they are and passes sizes and baselines through Util.formatFloatString.
        /// </summary>
        private int fontNoJ;
        private int fontSizeJ;
        private int fontBaseJ;
        private int fontNoE;
        private int fontSizeE;
        private int fontBaseE;
        private int fontNoN;
        private int fontSizeN;
        private int fontBaseN;
        /// <summary>
        /// Prefix, text and suffix: the base makeSTRString joins all three into one STR line, while
        /// the subclass writes only prefix and suffix.
        /// </summary>
        private string preString;
        private string stringValue;
        private string sfxString;
        /// <summary>
        /// Used as an index into both CHS and strTYPE in outputLOFPart, so it must be 0, 1 or 2.
        /// </summary>
        private int strDirection;
        /// <summary>
        /// Index into the six-entry TUME table, so it must be 0 to 5; 3 to 5 write an empty value.
        /// </summary>
        private int arrangeMent;
        private int pitchValue;
        /// <summary>
        /// Signed percentage. Zero leaves the CH template to strDirection, a positive value picks
        /// the second CHS entry and a negative one the first, and its magnitude lowers the written
        /// ratio.
        /// </summary>
        private int transformValue;
        private int strLine;
        private int orientation;
        #endregion

        #region プロパティ
        /// <summary>印刷色R</summary>
        public int COLOR_R
        {
            get { return colorR; }
            set { colorR = value; }
        }
        /// <summary>印刷色G</summary>
        public int COLOR_G
        {
            get { return colorG; }
            set { colorG = value; }
        }
        /// <summary>印刷色B</summary>
        public int COLOR_B
        {
            get { return colorB; }
            set { colorB = value; }
        }
        /// <summary>印刷色C</summary>
        public int COLOR_C
        {
            get { return colorC; }
            set { colorC = value; }
        }
        /// <summary>印刷色M</summary>
        public int COLOR_M
        {
            get { return colorM; }
            set { colorM = value; }
        }
        /// <summary>印刷色Y</summary>
        public int COLOR_Y
        {
            get { return colorY; }
            set { colorY = value; }
        }
        /// <summary>印刷色K</summary>
        public int COLOR_K
        {
            get { return colorK; }
            set { colorK = value; }
        }
        /// <summary>配置</summary>
        public int ALINEMENT
        {
            get { return alinement; }
            set { alinement = value; }
        }
        /// <summary>日本語書体番号</summary>
        public int FontNOJ
        {
            get { return fontNoJ; }
            set { fontNoJ = value; }
        }
        /// <summary>日本語書体サイズ</summary>
        public int FontSizeJ
        {
            get { return fontSizeJ; }
            set { fontSizeJ = value; }
        }
        /// <summary>日本語書体基準位置</summary>
        public int FontBaseJ
        {
            get { return fontBaseJ; }
            set { fontBaseJ = value; }
        }
        /// <summary>英数大文字書体番号</summary>
        public int FontNOE
        {
            get { return fontNoE; }
            set { fontNoE = value; }
        }
        /// <summary>英数大文字書体サイズ</summary>
        public int FontSizeE
        {
            get { return fontSizeE; }
            set { fontSizeE = value; }
        }
        /// <summary>英数大文字書体基準位置</summary>
        public int FontBaseE
        {
            get { return fontBaseE; }
            set { fontBaseE = value; }
        }
        /// <summary>英数小文字書体番号</summary>
        public int FontNON
        {
            get { return fontNoN; }
            set { fontNoN = value; }
        }
        /// <summary>英数小文字書体サイズ</summary>
        public int FontSizeN
        {
            get { return fontSizeN; }
            set { fontSizeN = value; }
        }
        /// <summary>英数小文字書体基準位置</summary>
        public int FontBaseN
        {
            get { return fontBaseN; }
            set { fontBaseN = value; }
        }
        /// <summary>前後文字抜き指定</summary>
        public string PreString
        {
            get { return preString; }
            set { preString = value; }
        }
        /// <summary>文字</summary>
        public string String
        {
            // Because this property's type is string, C# still resolves String.Format and
            // String.Copy inside this class to the System.String type rather than to this
            // property; giving it another type would break those calls.
            get { return stringValue; }
            set { stringValue = value; }
        }
        /// <summary>後続文字抜き指定</summary>
        public string SfxString
        {
            get { return sfxString; }
            set { sfxString = value; }
        }
        /// <summary>文字方向</summary>
        public int StrDirection
        {
            get { return strDirection; }
            set { strDirection = value; }
        }
        /// <summary>並び</summary>
        public int ArrangeMent
        {
            get { return arrangeMent; }
            set { arrangeMent = value; }
        }
        /// <summary>ピッチ</summary>
        public int pitch
        {
            get { return pitchValue; }
            set { pitchValue = value; }
        }
        /// <summary>傾斜</summary>
        public int transform
        {
            get { return transformValue; }
            set { transformValue = value; }
        }

        /// <summary>斜体</summary>
        public int StrLine
        {
            get { return strLine; }
            set { strLine = value; }
        }

        /// <summary>配置方向</summary>
        public int Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        #endregion

        #region 限定コンストラクタ
        /// <summary>
        /// 初期値を設定
        /// </summary>
        public JaldarelStringDto()
        {
            // The base parameterless constructor runs first. Fields not set here, such as the font
            // numbers and baselines and the R, G, B, C, M and Y values, stay 0.
            ALINEMENT = 0;
            // All three font sizes start equal at 300, which outputLOFPart writes through
            // Util.formatFloatString.
            FontSizeJ = 300;
            FontSizeE = 300;
            FontSizeN = 300;
            StrDirection = 0;
            transform = 0;
            pitch = 0;
            // Prefix and suffix start empty instead of null, so the String.Copy calls in copy work
            // on a new item.
            PreString = "";
            // With empty prefix and suffix, this default text gives the base STR line STR="文字部品".
            String = "文字部品";
            SfxString = "";
            StrLine = 0;
            Orientation = 0;
            // Only K is set, so a new item writes COLOR=0,0,0,100 in CMYK mode and COLOR=0,0,0 in
            // RGB mode.
            COLOR_K = 100;
        }

        /// <summary>
        /// コンストラクタ:
        /// 引数の型のフィールドを全てコピーする
        /// </summary>
        /// <param name="dto"></param>
        public JaldarelStringDto(JaldarelStringDto dto)
        {
            // Assigns base fields one by one through their properties rather than through
            // base.copyValue, and does not run the parameterless constructor's defaults; every
            // field is overwritten anyway. This class's strings end up as the same instances as in
            // dto, whereas copy() makes new ones with String.Copy. A null dto throws
            // NullReferenceException on this first access.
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
            this.COLOR_R = dto.COLOR_R;
            this.COLOR_G = dto.COLOR_G;
            this.COLOR_B = dto.COLOR_B;
            this.COLOR_C = dto.COLOR_C;
            this.COLOR_M = dto.COLOR_M;
            this.COLOR_Y = dto.COLOR_Y;
            this.COLOR_K = dto.COLOR_K;
            this.ALINEMENT = dto.ALINEMENT;
            this.FontNOJ = dto.FontNOJ;
            this.FontSizeJ = dto.FontSizeJ;
            this.FontBaseJ = dto.FontBaseJ;
            this.FontNOE = dto.FontNOE;
            this.FontSizeE = dto.FontSizeE;
            this.FontBaseE = dto.FontBaseE;
            this.FontNON = dto.FontNON;
            this.FontSizeN = dto.FontSizeN;
            this.FontBaseN = dto.FontBaseN;
            this.PreString = dto.PreString;
            this.String = dto.String;
            this.SfxString = dto.SfxString;
            this.StrDirection = dto.StrDirection;
            this.ArrangeMent = dto.ArrangeMent;
            this.pitch = dto.pitch;
            this.transform = dto.transform;
            this.OffsetXOBJName = dto.OffsetXOBJName;
            this.OffsetYOBJName = dto.OffsetYOBJName;
            this.DEPENDOBJName = dto.DEPENDOBJName;
            this.OffsetXDBName = dto.OffsetXDBName;
            this.OffsetYDBName = dto.OffsetYDBName;
            this.DEPENDDBName = dto.DEPENDDBName;
            this.AbsolutePos = dto.AbsolutePos;
            this.XYRatio = dto.XYRatio;
            this.StrLine = dto.StrLine;
            this.Orientation = dto.Orientation;
        }

        /// <summary>
        /// Builds a standalone duplicate: it starts from the default constructor, then overwrites
        /// every field, making new string instances with String.Copy and new Point and Size values.
        /// String.Copy throws ArgumentNullException on null, so every string copied here must be
        /// non-null, including base names such as ORGX and OffsetXOBJName.
        /// </summary>
        public JaldarelStringDto copy()
        {
            // The defaults this constructor sets are all overwritten below; it only supplies a new
            // instance.
            JaldarelStringDto dto = new JaldarelStringDto();

            dto.ItemName = String.Copy(this.ItemName);
            dto.POS = new Point(this.POS.X, this.POS.Y);
            dto.SIZE = new Size(this.SIZE.Width, this.SIZE.Height);
            dto.AUTOSIZEX = this.AUTOSIZEX;
            dto.AUTOSIZEY = this.AUTOSIZEY;
            dto.ORGX = String.Copy(this.ORGX);
            dto.ORGY = String.Copy(this.ORGY);
            dto.OffsetXORG = String.Copy(this.OffsetXORG);
            dto.OffsetYORG = String.Copy(this.OffsetYORG);
            dto.OffsetXOBJ = this.OffsetXOBJ;
            dto.OffsetYOBJ = this.OffsetYOBJ;
            dto.NULLOFFSET = this.NULLOFFSET;
            dto.DEPENDOBJ = this.DEPENDOBJ;
            dto.COLOR_R = this.COLOR_R;
            dto.COLOR_G = this.COLOR_G;
            dto.COLOR_B = this.COLOR_B;
            dto.COLOR_C = this.COLOR_C;
            dto.COLOR_M = this.COLOR_M;
            dto.COLOR_Y = this.COLOR_Y;
            dto.COLOR_K = this.COLOR_K;
            dto.ALINEMENT = this.ALINEMENT;
            dto.FontNOJ = this.FontNOJ;
            dto.FontSizeJ = this.FontSizeJ;
            dto.FontBaseJ = this.FontBaseJ;
            dto.FontNOE = this.FontNOE;
            dto.FontSizeE = this.FontSizeE;
            dto.FontBaseE = this.FontBaseE;
            dto.FontNON = this.FontNON;
            dto.FontSizeN = this.FontSizeN;
            dto.FontBaseN = this.FontBaseN;
            dto.PreString = String.Copy(this.PreString);
            dto.String = String.Copy(this.String);
            dto.SfxString = String.Copy(this.SfxString);
            dto.StrDirection = this.StrDirection;
            dto.ArrangeMent = this.ArrangeMent;
            dto.pitch = this.pitch;
            dto.transform = this.transform;
            dto.OffsetXOBJName = String.Copy(this.OffsetXOBJName);
            dto.OffsetYOBJName = String.Copy(this.OffsetYOBJName);
            dto.DEPENDOBJName = String.Copy(this.DEPENDOBJName);
            dto.OffsetXDBName = String.Copy(this.OffsetXDBName);
            dto.OffsetYDBName = String.Copy(this.OffsetYDBName);
            dto.DEPENDDBName = String.Copy(this.DEPENDDBName);
            dto.AbsolutePos = new Point(this.AbsolutePos.X, this.AbsolutePos.Y);
            dto.XYRatio = this.XYRatio;
            dto.StrLine = this.StrLine;
            dto.Orientation = this.Orientation;

            return dto;
        }

        /// <summary>
        /// 値をコピーする
        /// </summary>
        /// <param name="dto"></param>
        public void copyValue(JaldarelStringDto dto)
        {
            // Copies the base fields first through base.copyValue, then this class's style fields.
            // Unlike the copy constructor it updates an existing instance in place, so every
            // holder of a reference to this object sees the new values.
            base.copyValue(dto);

            this.COLOR_R = dto.COLOR_R;
            this.COLOR_G = dto.COLOR_G;
            this.COLOR_B = dto.COLOR_B;
            this.COLOR_C = dto.COLOR_C;
            this.COLOR_M = dto.COLOR_M;
            this.COLOR_Y = dto.COLOR_Y;
            this.COLOR_K = dto.COLOR_K;
            this.ALINEMENT = dto.ALINEMENT;
            this.FontNOJ = dto.FontNOJ;
            this.FontSizeJ = dto.FontSizeJ;
            this.FontBaseJ = dto.FontBaseJ;
            this.FontNOE = dto.FontNOE;
            this.FontSizeE = dto.FontSizeE;
            this.FontBaseE = dto.FontBaseE;
            this.FontNON = dto.FontNON;
            this.FontSizeN = dto.FontSizeN;
            this.FontBaseN = dto.FontBaseN;
            this.PreString = dto.PreString;
            this.String = dto.String;
            this.SfxString = dto.SfxString;
            this.StrDirection = dto.StrDirection;
            this.ArrangeMent = dto.ArrangeMent;
            this.pitch = dto.pitch;
            this.transform = dto.transform;
            this.StrLine = dto.StrLine;
            this.Orientation = dto.Orientation;
        }

        /// <summary>
        /// オブジェクトを保存用データにする
        /// </summary>
        /// <returns>保存用データ</returns>
        public override List<ItemValue> ToValues()
        {
            // The list order matters: the type tag comes first, then the base values, then these
            // keys. JaldarelVStringDto replaces entry 0 and appends after the last entry.
            List<ItemValue> list = new List<ItemValue>();
            ItemValue value = null;

            // The empty key marks this entry as the type tag rather than a field value.
            value = new ItemValue("", ITEM_ID);
            list.Add(value);

            // Base values follow the tag, so this class's 26 entries start after however many
            // entries the base returns.
            list.AddRange(base.ToValues());

            // Keys match the property names exactly, including lower-case pitch and transform.
            // They are the field names in the saved data, so changing a key changes what is
            // written.
            value = new ItemValue("COLOR_R", this.COLOR_R);
            list.Add(value);
            value = new ItemValue("COLOR_G", this.COLOR_G);
            list.Add(value);
            value = new ItemValue("COLOR_B", this.COLOR_B);
            list.Add(value);
            value = new ItemValue("COLOR_C", this.COLOR_C);
            list.Add(value);
            value = new ItemValue("COLOR_M", this.COLOR_M);
            list.Add(value);
            value = new ItemValue("COLOR_Y", this.COLOR_Y);
            list.Add(value);
            value = new ItemValue("COLOR_K", this.COLOR_K);
            list.Add(value);
            value = new ItemValue("ALINEMENT", this.ALINEMENT);
            list.Add(value);
            value = new ItemValue("FontNOJ", this.FontNOJ);
            list.Add(value);
            value = new ItemValue("FontSizeJ", this.FontSizeJ);
            list.Add(value);
            value = new ItemValue("FontBaseJ", this.FontBaseJ);
            list.Add(value);
            value = new ItemValue("FontNOE", this.FontNOE);
            list.Add(value);
            value = new ItemValue("FontSizeE", this.FontSizeE);
            list.Add(value);
            value = new ItemValue("FontBaseE", this.FontBaseE);
            list.Add(value);
            value = new ItemValue("FontNON", this.FontNON);
            list.Add(value);
            value = new ItemValue("FontSizeN", this.FontSizeN);
            list.Add(value);
            value = new ItemValue("FontBaseN", this.FontBaseN);
            list.Add(value);
            value = new ItemValue("PreString", this.PreString);
            list.Add(value);
            value = new ItemValue("String", this.String);
            list.Add(value);
            value = new ItemValue("SfxString", this.SfxString);
            list.Add(value);
            value = new ItemValue("StrDirection", this.StrDirection);
            list.Add(value);
            value = new ItemValue("ArrangeMent", this.ArrangeMent);
            list.Add(value);
            value = new ItemValue("pitch", this.pitch);
            list.Add(value);
            value = new ItemValue("transform", this.transform);
            list.Add(value);
            value = new ItemValue("StrLine", this.StrLine);
            list.Add(value);
            value = new ItemValue("Orientation", this.Orientation);
            list.Add(value);

            return list;
        }
        #endregion

        /// <summary>
        /// Writes the style part of the ITEMDEF block: the color line, the TUME value and the three
        /// baselines, then a nested STYLE section with font numbers, sizes, CH, TY, pitch and a
        /// fixed MAXLNO of 1.
        /// </summary>
        public string outputLOFPart(JaldarelPage page)
        {
            //文字部品の情報を取得
            string[] TUME = { "N", "T", "K", "", "", ""};

            // Indexed by StrDirection for the TY line, so only 0 to 2 are valid.
            string[] strTYPE = { "Y", "T", "_" };

            // CH templates. Entries 0 and 1 take the ratio in {0}; entry 2 has no placeholder, so
            // String.Format returns an empty string and the CH line has nothing after the equals
            // sign.
            string[] CHS = { "C, {0}, 0.1, 0.01", "H, {0}, 0.1, 0.01", "" };

            int i = this.ALINEMENT;

            StringBuilder sb = new StringBuilder();

            //色
            string str;
            // Util.GetColorMode decides which color set goes out: four CMYK values or three RGB
            // values, on one COLOR line either way.
            if ( Util.GetColorMode() == ColorMode.CMYK)
            {
                str = 
                    String.Format("\tCOLOR={0},{1},{2},{3}\r\n",
                     this.COLOR_C,
                    this.COLOR_M,
                    this.COLOR_Y,
                    this.COLOR_K
                );
            }
            else
            {
                 str = String.Format("\tCOLOR={0},{1},{2}\r\n", 
                    this.COLOR_R, 
                    this.COLOR_G, 
                    this.COLOR_B);
            } 
                
            sb.Append(str);
 
            i = this.ArrangeMent;
            // An ArrangeMent value outside 0 to 5 throws IndexOutOfRangeException here.
            str = String.Format("\tTUME = {0}\r\n", TUME[i]);
            sb.Append(str);
            //性質
            str = String.Format("\tBASELINE  = {0}\r\n",
                                            Util.formatFloatString(this.FontBaseJ, ShosubuStyleEnum.NONE));
            // The J baseline is written as BASELINE, and the E and N baselines as BASELINEE and
            // BASELINEN; the FONT and CSIZE lines below follow the same pattern.
            sb.Append(str);
            str = String.Format("\tBASELINEE = {0}\r\n",
                                            Util.formatFloatString(this.FontBaseE, ShosubuStyleEnum.NONE));
            sb.Append(str);
            str = String.Format("\tBASELINEN = {0}\r\n",
                                            Util.formatFloatString(this.FontBaseN, ShosubuStyleEnum.NONE));
            sb.Append(str);

            //<STYLE>
            sb.Append("\t<STYLE\r\n");
            str = String.Format("\t\tFONT  = {0}\r\n",this.FontNOJ);
            sb.Append(str);
            str = String.Format("\t\tFONTE = {0}\r\n",this.FontNOE);
            sb.Append(str);
            str = String.Format("\t\tFONTN = {0}\r\n",this.FontNON);
            sb.Append(str);
            str = String.Format("\t\tCSIZE  = {0}\r\n",
                Util.formatFloatString(this.FontSizeJ, ShosubuStyleEnum.NONE));
            sb.Append(str);
            str = String.Format("\t\tCSIZEE = {0}\r\n",
                Util.formatFloatString(this.FontSizeE, ShosubuStyleEnum.NONE));
            sb.Append(str);
            str = String.Format("\t\tCSIZEN = {0}\r\n",
                Util.formatFloatString(this.FontSizeN, ShosubuStyleEnum.NONE));
            sb.Append(str);

            int x;
            double ratio = 1;
            // Chooses the CHS entry. With no transform the direction decides; a positive transform
            // forces entry 1 and a negative one forces entry 0, whatever the direction.
            if (transform == 0)
            {
                x = StrDirection;
            }
            else
            {
                x = 1;  //縦
                if (transform < 0)
                    x = 0;  //横長
            }
            // Transform 20 gives x 1 and ratio 1 - 0.2 = 0.8, so 80 goes into the second template.
            // Transform -30 gives x 0 and 70. Transform 0 gives 100 with the direction's template.
            ratio -= Math.Abs(transform) / 100d;
            // The value is rounded: transform 33 gives ratio 0.67, and 0.67*100 in double may land
            // just below 67.
            string tmpStr = String.Format(CHS[x], Util.formatFloatString((int)Math.Round(ratio * 100), ShosubuStyleEnum.NONE));
            str = String.Format("\t\tCH    = {0}\r\n",tmpStr);

            sb.Append(str);

            // StrDirection also indexes strTYPE, so a value above 2 throws here even when a
            // nonzero transform chose the CH entry without it.
            str = String.Format("\t\tTY    = {0}\r\n",
                strTYPE[StrDirection]);
            sb.Append(str);
            str = String.Format("\t\tCP    = {0}\r\n",
                Util.formatFloatString(this.pitch, ShosubuStyleEnum.NONE));
            sb.Append(str);

            sb.Append("\t\tMAXLNO = 1\r\n");

            str = String.Format("\t>\r\n");
            sb.Append(str);

            return sb.ToString();
        }


        /// <summary>
        /// LOF出力
        /// </summary>
        /// <returns></returns>
        public override string outputLOF(JaldarelPage page
                    , List<JaldarelItemBase> itemList)
        {
            // Ten position codes indexed by ALINEMENT, in rows of three (T, M, B), each with L, C,
            // R: index = row * 3 + column, so 4 gives MC, and index 9 gives an empty TEXTPOS.
            String[] alinement = { "TL", "TC", "TR",
                                     "ML", "MC", "MR",
                                     "BL", "BC", "BR",""};

            string str;

            //文字部品を展開します
            StringBuilder sb = new StringBuilder();
            // The lines are written in this order: NAME, TYPE, TEXTPOS, STR, the two-argument
            // part, this class's style part, the optional null-reset line, then the closing >.
            sb.Append("<ITEMDEF\r\n");
            sb.Append(this.makeNameString());
            // page.BaseItem.PAGENAMESPC is passed as nameJidori; only the subclass override reads
            // it, to choose the name-chain TYPE block.
            sb.Append(this.makeTypeString(page.BaseItem.PAGENAMESPC));

            int i = this.ALINEMENT;
            str = String.Format("\tTEXTPOS={0}\r\n", alinement[i]);
            sb.Append(str);

            //テキスト文字列
            sb.Append(this.makeSTRString());

            // The two-argument overload comes before this class's own style part, so its lines
            // come before COLOR in the output.
            sb.Append(outputLOFPart(page, itemList));
            sb.Append(outputLOFPart(page));

            sb.Append(this.makeNullResetPosString());

            sb.Append(">\r\n");

            return (sb.ToString());
        }

        /// <summary>
        /// Hook: the base writes ItemName here, and the subclass writes DBitem instead.
        /// </summary>
        public virtual string makeNameString()
        {
            return String.Format("\tNAME={0}\r\n", this.ItemName);
        }

        /// <summary>
        /// Here the result is always TYPE=FIXED with the empty suffix strTYPE[0];
        /// JaldarelVStringDto overrides this to use nameJidori.
        /// </summary>
        public virtual string makeTypeString(int nameJidori)
        {
            int i;

            String[] strTYPE = { "", " , TOP", " , CONT" };
            
            i = 0;

            if (i > 2)
                i = 2;

            return String.Format("\tTYPE=FIXED{0}\r\n",strTYPE[i]);
        }

        /// <summary>
        /// Joins prefix, text and suffix with no separator into one quoted STR line; a null part
        /// appends nothing. For example, prefix A, text B and suffix C give STR="ABC".
        /// </summary>
        public virtual string makeSTRString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.PreString);
            sb.Append(this.String);
            sb.Append(this.SfxString);

            return String.Format("	STR=\"{0}\"\r\n", sb);
        }

        /// <summary>
        /// The base item adds no null-reset line; the subclass writes NULLRESETPOS here.
        /// </summary>
        public virtual string makeNullResetPosString()
        {
            return "";
        }
    }
}
