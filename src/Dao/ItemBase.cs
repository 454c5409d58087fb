/*
 * Holds the enums whose integer values fill attribute combo boxes and are saved as they are, so
 * each member's number is part of the stored data.
 */
namespace TorviTra.Dao
{
    /// <summary>
    /// 部品属性のコンボボックスに並べる値 (値はそのまま保存値になる)
    /// </summary>
    public class ItemBase
    {
        /// <summary>配置 (ALINEMENT)</summary>
        public enum textAutoSizeEnumId
        {
            /// <summary>
            /// Values count from 0 in reading order, three per row: left_up is 0, mame is 4,
            /// right_down is 8, the same numbers ALINEMENTEnum uses.
            /// </summary>
            left_up = 0, up, right_up, left, mame, right, left_down, down, right_down
        }

        /// <summary>組方向 (StrDirection)</summary>
        public enum TextDirectionEnum
        {
            Normal = 0,
            Vertical = 1
        }

        /// <summary>字割付方法 (ArrangeMent)</summary>
        public enum TextPacementEnum
        {
            Normal = 0,         // ArrangeMentEnum.ARRANGE_GOSA
            EqualInterval = 1   // ArrangeMentEnum.ARRANGE_JYOUTU
        }

        /// <summary>変形 (transform の符号)</summary>
        public enum DistortType
        {
            /// <summary>長体</summary>
            CHOTAI = 1,
            /// <summary>変形なし</summary>
            None = 0,
            /// <summary>平体</summary>
            EVIL = 2
        }

        /// <summary>画像の表示 (DROWMODE)</summary>
        public enum DISPLAYMODETYPE
        {
            /// <summary>
            /// These numbers are stored as DROWMODE, so renumbering them changes what saved layouts
            /// mean.
            /// </summary>
            GENNO = 0,
            TENPU = 1,
            YOKO = 2,
            TATE = 3
        }
    }
}
