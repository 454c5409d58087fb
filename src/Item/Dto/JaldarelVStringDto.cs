/*
 * Binds the string item to a database item named by DBitem. It saves under the type tag VSTRING
 * and overrides the four LOF hooks. The output names the database item, may emit a name-chain TYPE
 * block, writes only prefix and suffix as strings, and adds a NULLRESETPOS line. copy reuses the
 * base copy and then restores DBitem, which the constructor clears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorviTra.Common;

namespace TorviTra.Item.Dto
{
    [Serializable]
    public class JaldarelVStringDto : JaldarelStringDto, IVItem
    {

        public static String ITEM_ID = "VSTRING";

        #region            項目値
        private string dbItem;
        /// <summary>本対象項目</summary>
        public string DBitem
        {
            get { return dbItem; }
            set { dbItem = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public JaldarelVStringDto()
        {
            // Starting with an empty DBitem means a new item writes an empty NAME and an empty
            // DBitem entry rather than failing on null.
            this.DBitem = "";
        }

        /// <summary>
        /// 引数の型のフィールドを全てコピーする
        /// </summary>
        /// <param name="dto"></param>
        public JaldarelVStringDto(JaldarelStringDto dto)
            : base(dto)
        {
            // Copies every style field from dto but always clears DBitem, even when dto is itself
            // a JaldarelVStringDto.
            this.DBitem = "";
        }

        /// <summary>
        /// The constructor clears DBitem, so the copy takes it over afterwards.
        /// </summary>
        public JaldarelVStringDto copy()
        {
            JaldarelStringDto baseDto = base.copy();
            JaldarelVStringDto dto = new JaldarelVStringDto(baseDto);
            dto.DBitem = this.DBitem;
            return dto;
        }

        /// <summary>
        /// 値をコピーする
        /// </summary>
        /// <param name="dto"></param>
        public void copyValue(JaldarelVStringDto dto)
        {
            // The base step copies the shared and style fields; only DBitem is added here.
            base.copyValue(dto);

            this.DBitem = dto.DBitem;
        }

        /// <summary>
        /// 値をベースに変換する
        /// </summary>
        /// <returns></returns>
        public override List<ItemValue> ToValues()
        {
            // The base list starts with the SSTRING tag, because base ToValues reads
            // JaldarelStringDto.ITEM_ID.
            List<ItemValue> list = base.ToValues();

            ItemValue value = new ItemValue("DBitem", this.DBitem);
            list.Add(value);

            // Overwrites that tag in place so the list keeps its length and order; DBitem stays as
            // the last entry, after Orientation.
            list[0] = new ItemValue("", ITEM_ID);

            return list;
        }
        #endregion


        #region 文字列作成
        public override string makeNameString()
        {
            // Uses DBitem instead of ItemName, so DBitem d_sei writes NAME=d_sei.
            return String.Format("\tNAME={0}\r\n", this.DBitem);
        }

        // 
        //  データベース項目の場合は次のような出力になる
        //  
        //      TYPE=NAME
        //      NTYPE = 0
        //      NEXTNAME=d_mei
        public override string makeTypeString(int nameJidori)
        {
            int i;

            String[] strTYPE = { "", " , TOP", " , CONT" };

            i = 0;

            // The name-chain block is used only when nameJidori is nonzero and DBitem is exactly
            // d_sei (case-sensitive); nameJidori 2 writes TYPE=NAME, NTYPE=2 and NEXTNAME=d_mei.
            // Otherwise the line is TYPE=D_STANDARD with no suffix.
            if (nameJidori != 0 && "d_sei".Equals(this.DBitem))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(String.Format(@"	TYPE=NAME{0}", "\r\n"));
                sb.Append(String.Format(@"	NTYPE={0}{1}", nameJidori, "\r\n"));
                sb.Append(String.Format(@"	NEXTNAME=d_mei{0}", "\r\n"));
                return sb.ToString();
            }
            else
            {
                return String.Format("\tTYPE=D_STANDARD{0}\r\n", strTYPE[i]);
            }
        }

        //
        // データベース項目の場合は次のような出力になる
        // 
        //      STR="〒}
        //      S_STR="（３桁）}
        //
        public override string makeSTRString()
        {
            StringBuilder sb = new StringBuilder();
            // The String property itself is never written here. A non-empty prefix becomes STR, a
            // non-empty suffix becomes S_STR, and with both empty the result is an empty string,
            // so no STR line appears at all.
            if (this.PreString != null && this.PreString.Length > 0)
            {
                sb.Append(String.Format("	STR=\"{0}\"\r\n", this.PreString));
            }

            if (this.SfxString != null && this.SfxString.Length > 0)
            {
                sb.Append(String.Format("	S_STR=\"{0}\"\r\n", this.SfxString));
            }

            return sb.ToString();
        }

        public override string makeNullResetPosString()
        {
            // NULLOFFSET is written with its default string form.
            return String.Format("\tNULLRESETPOS={0}\r\n", this.NULLOFFSET);
        }


        #endregion
    }
}
