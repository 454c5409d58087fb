/*
 * Pairs a string key and name with an integer width and height. Each property stores and returns
 * its field unchanged, with no validation or units applied.
 */
namespace TorviTra.Common.dto
{
    /// <summary>
    /// サイズ対応情報DTOクラス
    /// </summary>
    public class SizeCorrelateDto
    {
        /// <summary>
        /// SIZE_CORRELATE_KEY
        /// </summary>
        private string key;

        /// <summary>
        /// SIZE_CORRELATE_NAME
        /// </summary>
        private string name;

        /// <summary>
        /// SIZE_CORRELATE_WIDTH
        /// </summary>
        private int sizeWidth;

        /// <summary>
        /// SIZE_CORRELATE_HEIGHT
        /// </summary>
        private int sizeHeight;

        /// <summary>
        /// SIZE_CORRELATE_KEY取得用
        /// </summary>
        public string Key
        {
            get
            {
                // Key and Name start as null, and duplicate keys are not checked here.
                return key;
            }
            set
            {
                this.key = value;
            }
        }

        /// <summary>
        /// SIZE_CORRELATE_NAME取得用
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// SIZE_CORRELATE_WIDTH取得用
        /// </summary>
        public int width
        {
            // The lower-case properties width and height read and write sizeWidth and sizeHeight,
            // and both default to 0.
            get
            {
                return sizeWidth;
            }
            set
            {
                this.sizeWidth = value;
            }
        }

        /// <summary>
        /// SIZE_CORRELATE_HEIGHT取得用
        /// </summary>
        public int height
        {
            get
            {
                return sizeHeight;
            }
            set
            {
                this.sizeHeight = value;
            }
        }
    }
}
