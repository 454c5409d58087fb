/*
 * Holds one font record: an integer index, a font name, four string slots Yobi1 to Yobi4 and one
 * integer value. Each sits behind a get/set property that stores and returns the value unchanged,
 * with no validation and no link between fields.
 */
using System;

namespace TorviTra.Common.dto
{
    /// <summary>
    /// フォント情報DTOクラス
    /// </summary>
    public class FontInfoDto
    {
        /// <summary>
        /// FONT_INFO_INDEX
        /// </summary>
        private int fontinfoIndex;

        /// <summary>
        /// FONT_INFO_FONT_NAME
        /// </summary>
        private string fontName;

        /// <summary>
        /// FONT_INFO_YOBI1
        /// </summary>
        private string yobi1;

        /// <summary>
        /// FONT_INFO_YOBI2
        /// </summary>
        private string yobi2;

        /// <summary>
        /// FONT_INFO_YOBI3
        /// </summary>
        private string yobi3;

        /// <summary>
        /// FONT_INFO_YOBI4
        /// </summary>
        private string yobi4;

        /// <summary>
        /// FONT_INFO_VALUE1
        /// </summary>
        private int value1;

        /// <summary>
        /// FONT_INFO_INDEX取得用
        /// </summary>
        public int Index
        {
            get
            {
                return fontinfoIndex;
            }
            set
            {
                // No check is made, so negative or duplicate indexes are stored as given.
                fontinfoIndex = value;
            }
        }

        /// <summary>
        /// FONT_INFO_FONT_NAME取得用
        /// </summary>
        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                // Null and empty names are accepted, and the field is null until set.
                fontName = value;
            }
        }

        /// <summary>
        /// FONT_INFO_YOBI1取得用
        /// </summary>
        public string Yobi1
        {
            get
            {
                return yobi1;
            }
            set
            {
                // Yobi1 to Yobi4 are independent of each other, and each starts as null.
                yobi1 = value;
            }
        }

        /// <summary>
        /// FONT_INFO_YOBI2取得用
        /// </summary>
        public string Yobi2
        {
            get
            {
                return yobi2;
            }
            set
            {
                yobi2 = value;
            }
        }
        /// <summary>
        /// FONT_INFO_YOBI3取得用
        /// </summary>
        public string Yobi3
        {
            get
            {
                return yobi3;
            }
            set
            {
                yobi3 = value;
            }
        }

        /// <summary>
        /// FONT_INFO_YOBI4取得用
        /// </summary>
        public string Yobi4
        {
            get
            {
                return yobi4;
            }
            set
            {
                yobi4 = value;
            }
        }

        /// <summary>
        /// FONT_INFO_VALUE1取得用
        /// </summary>
        public int Value1
        {
            get
            {
                return value1;
            }
            set
            {
                // Value1 starts at 0 and takes any int without validation.
                this.value1 = value;
            }
        }
    }
}
