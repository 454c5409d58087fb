using System.Drawing;

namespace TorviTra.Common
{
    /// <summary>
    /// アイテム編集中の枠線エリアを管理するクラス
    /// </summary>
    public class EditItemLine
    {
        /// <summary>
        /// 枠線X座標
        /// </summary>
        private int x;

        /// <summary>
        /// 枠線Y座標
        /// </summary>
        private int y;

        /// <summary>
        /// 枠線幅
        /// </summary>
        private int width;

        /// <summary>
        /// 枠線高さ
        /// </summary>
        private int height;

        /// <summary>
        /// X:Y比
        /// </summary>
        private int xyRatio;

        /// <summary>
        /// 枠線X初期座標
        /// </summary>
        private int initX;

        /// <summary>
        /// 枠線Y初期座標
        /// </summary>
        private int initY;

        /// <summary>
        /// 枠線初期幅
        /// </summary>
        private int initWidth;

        /// <summary>
        /// 枠線初期高さ
        /// </summary>
        private int initHeight;

        /// <summary>
        /// JaldarelItemBaseクラスのindex
        /// </summary>
        private long itemIndex;

        /// <summary>
        /// 編集中のフラグ
        /// </summary>
        private bool editFlg;

        /// <summary>
        /// 枠線X座標
        /// </summary>
        public int X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// 枠線Y座標
        /// </summary>
        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// 枠線幅
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 枠線高さ
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// X:Y比
        /// </summary>
        public int XYRatio
        {
            get { return xyRatio; }
            set { xyRatio = value; }
        }

        /// <summary>
        /// 枠線X初期座標
        /// </summary>
        public int InitX
        {
            get { return initX; }
            set { initX = value; }
        }

        /// <summary>
        /// 枠線Y初期座標
        /// </summary>
        public int InitY
        {
            get { return initY; }
            set { initY = value; }
        }

        /// <summary>
        /// 枠線初期幅
        /// </summary>
        public int InitWidth
        {
            get { return initWidth; }
            set { initWidth = value; }
        }

        /// <summary>
        /// 枠線初期高さ
        /// </summary>
        public int InitHeight
        {
            get { return initHeight; }
            set { initHeight = value; }
        }

        /// <summary>
        /// JaldarelItemBaseクラスのindex
        /// </summary>
        public long ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        /// <summary>
        /// 編集中のフラグ
        /// </summary>
        public bool EditFlg
        {
            get { return editFlg; }
            set { editFlg = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public EditItemLine() { }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="xyRatio"></param>
        public EditItemLine(int x, int y, int width, int height, int xyRatio)
        {
            // The Init fields copy the starting rectangle. Later changes to X, Y, Width and Height
            // leave them untouched.
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
            this.InitX = x;
            this.InitY = y;
            this.InitWidth = width;
            this.InitHeight = height;
            this.XYRatio = xyRatio;
            // Only this constructor sets EditFlg. The parameterless one leaves every number at
            // zero, EditFlg false and LineColor black.
            this.EditFlg = true;
        }
        /// <summary>
        /// 枠線色
        /// </summary>
        private Color lineColor = Color.Black;
        /// <summary>
        /// 枠線色取得、設定用
        /// </summary>
        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }
        /// <summary>
        /// 矩形取得
        /// </summary>
        /// <returns></returns>
        public Rectangle getRectangle()
        {
            // Returns the stored area as it is, without the diff offset or the one-pixel margin
            // that Print adds.
            return new Rectangle(this.X, this.Y, this.Width, this.Height);
        }

        /// <summary>
        /// 描写
        /// </summary>
        /// <param name="g"></param>
        /// <param name="diffX"></param>
        /// <param name="diffY"></param>
        public void Print(Graphics g, int diffX, int diffY)
        {
            // The pen is created and disposed on every call, so nothing is held between paints.
            using (Pen p = new Pen(LineColor, 1f))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // DrawRectangle covers Width + 1 pixels, so starting one pixel earlier with one
                // more pixel puts the dotted outline just outside the stored area. For example,
                // X=10, Y=20, W=30, H=40 with diff (5,5) draws at (4,14), size 31x41.
                g.DrawRectangle(p, new Rectangle(this.X - diffX - 1, this.Y - diffY - 1, this.Width + 1, this.Height + 1));
            }
        }
    }
}
