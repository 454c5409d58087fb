namespace TorviTra.Common
{
    /// <summary>
    /// オフセット編集情報クラス
    /// </summary>
    public class OffsetEditLine : EditItemLine
    {
        #region プロパティ宣言

        /// <summary>
        /// X座標OBJ連番
        /// </summary>
        public long OffsetXOBJIndex { get; set; }

        /// <summary>
        /// Y座標OBJ連番
        /// </summary>
        public long OffsetYOBJIndex { get; set; }

        /// <summary>
        /// X座標オブジェクト名
        /// </summary>
        public string OffsetXOBJName { get; set; }

        /// <summary>
        /// Y座標オブジェクト名
        /// </summary>
        public string OffsetYOBJName { get; set; }

        /// <summary>
        /// オブジェクト最新X座標
        /// </summary>
        public string ORGX { get; set; }

        /// <summary>
        /// オブジェクト最新Y座標
        /// </summary>
        public string ORGY { get; set; }

        /// <summary>
        /// オブジェクト初期X座標
        /// </summary>
        public string OffsetXORG { get; set; }

        /// <summary>
        /// オブジェクト初期Y座標
        /// </summary>
        public string OffsetYORG { get; set; }

        /// <summary>
        /// X座標変更差分ミリ
        /// </summary>
        public int DiffMmX { get; set; }

        /// <summary>
        /// Y座標変更差分ミリ
        /// </summary>
        public int DiffMmY { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public OffsetEditLine()
        {

        }

        /// <summary>コンストラクタ</summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="width">W</param>
        /// <param name="height">H</param>
        public OffsetEditLine(int x, int y, int width, int height)
        {
            // Current geometry and its Init copy start out equal, with EditFlg false, so the line
            // begins unedited. The Init values keep the starting position and size, so later edits
            // to X, Y, Width and Height can be compared against them.
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;

            this.InitX = x;
            this.InitY = y;
            this.InitWidth = width;
            this.InitHeight = height;
            this.EditFlg = false;
        }
        #endregion
    }
}
