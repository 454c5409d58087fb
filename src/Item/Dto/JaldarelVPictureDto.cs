using TorviTra.Common;
using System;
using System.Collections.Generic;

namespace TorviTra.Item.Dto
{
    /// <summary>
    /// Picture item whose image comes from a database field named by DBitem; it has no file of
    /// its own.
    /// </summary>
    [Serializable]
    public class JaldarelVPictureDto : JaldarelPictureDto, IVItem
    {
        public static new string ITEM_ID = "VPICT";

        /// <summary>本対象項目</summary>
        public string DBitem { get; set; }

        public JaldarelVPictureDto() : base()
        {
            this.DBitem = "";
        }

        /// <summary>
        /// 引数の型のフィールドを全てコピーする (DBitem は空)
        /// </summary>
        public JaldarelVPictureDto(JaldarelPictureDto dto) : base(dto)
        {
            this.DBitem = "";
        }

        /// <summary>
        /// Like JaldarelVStringDto.copy, the copy takes over DBitem.
        /// </summary>
        public new JaldarelVPictureDto copy()
        {
            JaldarelVPictureDto dto = new JaldarelVPictureDto(base.copy());
            dto.DBitem = this.DBitem;
            return dto;
        }

        public void copyValue(JaldarelVPictureDto dto)
        {
            base.copyValue(dto);
            this.DBitem = dto.DBitem;
        }

        public override List<ItemValue> ToValues()
        {
            List<ItemValue> list = base.ToValues();
            list.Add(new ItemValue("DBitem", this.DBitem));
            list[0] = new ItemValue("", ITEM_ID);
            return list;
        }

        public override string makeNameString()
        {
            return string.Format("\tNAME={0}\r\n", this.DBitem);
        }

        /// <summary>
        /// The file comes from the DB field, so no FNAME is written (and no warning for it).
        /// </summary>
        public override string makeFNAMEString()
        {
            return "";
        }
    }
}
