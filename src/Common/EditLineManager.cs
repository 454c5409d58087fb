/*
 * Tracks the outline lines shown while selected items are moved or resized again, and turns each
 * mouse position into new positions and sizes for them. Callers fill the manager with Add and
 * AddOffsetItem, set BaseItem and MoveBeforePoint, and then call Update for each mouse position.
 * Update reads BaseItem.ItemStatus, which is either a plain move (Normal) or the handle being
 * dragged, and works out the move or size change. It hands that to UpdateSelectItems, which
 * reshapes the lines added with Add and then places each offset line relative to the line it is
 * anchored to. MoveX, MoveY, EditWidth and EditHeight keep the result between calls until Clear
 * resets them, and Print and EditLineArea read the current lines.
 */
using TorviTra.Enums;
using TorviTra.Item;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TorviTra.Common {
    /// <summary>
    /// 再編集時の拡大縮小線関係の管理クラス
    /// </summary>
    public class EditLineManager {
        /** 最小サイズ */
        public const int MIN_SIZE = 5;

        /// <summary>横方向移動量</summary>
        public int MoveX { get; set; }
        /// <summary>縦方向移動量</summary>
        public int MoveY { get; set; }
        /// <summary>横方向拡縮量</summary>
        public int EditWidth { get; set; }
        /// <summary>縦方向拡縮量</summary>
        public int EditHeight { get; set; }
        /// <summary>移動前の座標</summary>
        public Point MoveBeforePoint { get; set; }
        /// <summary>拡大縮小移動の基準になる座標要素</summary>
        public JaldarelItemBase BaseItem { get; set; }
        /// <summary>座標オフセット対象線</summary>
        public List<OffsetEditLine> OffsetEditLineList { get; set; }

        /// <summary>拡大縮小用線のリスト</summary>
        List<EditItemLine> editLineList = new List<EditItemLine>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditLineManager() {
            // Only OffsetEditLineList is created here; editLineList comes from its field
            // initializer, so both lists exist before any Add, Clear or Update call.
            OffsetEditLineList = new List<OffsetEditLine>();
        }
        /// <summary>
        /// 拡大縮小用線の追加
        /// </summary>
        /// <param name="editLine">追加する線要素</param>
        public void Add(EditItemLine editLine) {
            // Lines added here are the ones UpdateSelectItems reshapes, EditLineArea measures and
            // isEmpty counts; getEditLine searches them before the offset lines.
            editLineList.Add(editLine);
        }
        /// <summary>
        /// 座標オフセット対象線の追加
        /// </summary>
        /// <param name="offsetEditLine">追加する線要素</param>
        public void AddOffsetItem(OffsetEditLine offsetEditLine) {
            // Offset lines are not reshaped by the handle; UpdateSelectItems only moves them to
            // follow an anchor line, and getEditLine looks them up when no line added with Add has
            // the index.
            OffsetEditLineList.Add(offsetEditLine);
        }
        /// <summary>
        /// 管理用リストのクリア
        /// </summary>
        public void Clear() {
            // Resets the stored results and empties both lists, but leaves BaseItem and
            // MoveBeforePoint as they are, so those have to be set again before the next Update.
            MoveX = 0;
            MoveY = 0;
            EditWidth = 0;
            EditHeight = 0;
            editLineList.Clear();
            OffsetEditLineList.Clear();
        }
        /// <summary>
        /// 座標オフセット対象線に含まれるかどうかを判定する
        /// </summary>
        /// <param name="item">判定する図形</param>
        /// <returns>True :対象</returns>
        public bool ContainsOffsetItem(JaldarelItemBase item) {
            // Compares each ItemIndex with the item's Index and stops at the first match; an empty
            // list gives false.
            foreach (var offsetEditLine in OffsetEditLineList) {
                if (offsetEditLine.ItemIndex == item.Index) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 保持データを更新する
        /// </summary>
        /// <param name="x">マウスX座標</param>
        /// <param name="y">マウスY座標</param>
        /// <param name="shiftFlg">アンカーポイントで伸長制御判定フラグ</param>
        public void Update(int x, int y, bool shiftFlg) {
            // For a plain move these end up as this call's step, and for a handle drag as the
            // item's new width and height; UpdateSelectItems receives them in that form.
            int moveX = 0;
            int moveY = 0;
            // BaseItem must be set before Update; its position and size, read once here, are the
            // reference that every handle case measures from.
            int initX = BaseItem.AbsoluteX;
            int initY = BaseItem.AbsoluteY;
            int initWidth = BaseItem.Width;
            int initHeight = BaseItem.Height;

            // For a ruled line the reference is the rectangle from GetDrawRectangle instead of the
            // item's own coordinates and size.
            if (BaseItem is JaldarelRuledLine) {
                JaldarelRuledLine line = (JaldarelRuledLine)BaseItem;
                Rectangle rectangle = line.GetDrawRectangle();
                initX = rectangle.X;
                initY = rectangle.Y;
                initWidth = rectangle.Width;
                initHeight = rectangle.Height;
            }

            // A plain move measures from MoveBeforePoint, so it has to hold the press point before
            // the first call; MoveX and MoveY add up the steps, for example going from (10,10) to
            // (13,8) adds 3 and -2.
            if (BaseItem.ItemStatus == ItemPostionEnum.Normal) {
                moveX = x - MoveBeforePoint.X;
                moveY = y - MoveBeforePoint.Y;
                MoveX += moveX;
                MoveY += moveY;
            }
            // A left handle keeps the right edge fixed, so the new width is that edge minus the
            // mouse X. Example: initX 100, initWidth 50 and x 80 give width 70, MoveX -20 and
            // EditWidth 20. The floor is MIN_SIZE, or with shiftFlg (initWidth + MIN_SIZE) / 2,
            // here (50+5)/2 = 27; a width below the floor is raised to it and MoveX becomes
            // initWidth minus the floor.
            if (BaseItem.ItemStatus == ItemPostionEnum.Left
                || BaseItem.ItemStatus == ItemPostionEnum.LeftBottom
                || BaseItem.ItemStatus == ItemPostionEnum.LeftTop) {
                moveX = (initX + initWidth) - x;
                int minWidth = (shiftFlg ? ((initWidth + MIN_SIZE) / 2) : MIN_SIZE);
                if (moveX < minWidth) {
                    moveX = minWidth;
                    MoveX = initWidth - minWidth;
                }
                else {
                    MoveX = x - initX;
                }
                EditWidth = moveX - initWidth;
            }
            // A right handle keeps the left edge, so the new width is the mouse X minus initX and
            // is never below MIN_SIZE. With shiftFlg the same (initWidth+5)/2 floor applies and
            // MoveX mirrors the growth to the left, so a width of 50 stretched to 70 gives MoveX
            // -20; without shiftFlg MoveX stays 0.
            if (BaseItem.ItemStatus == ItemPostionEnum.Right
                || BaseItem.ItemStatus == ItemPostionEnum.RightBottom
                || BaseItem.ItemStatus == ItemPostionEnum.RightTop) {
                moveX = x - initX;
                if (moveX < MIN_SIZE) {
                    moveX = MIN_SIZE;
                }
                if (shiftFlg) {
                    int minWidth = (initWidth + MIN_SIZE) / 2;
                    if (Math.Abs(moveX) < minWidth) {
                        moveX = minWidth;
                        MoveX = initWidth - minWidth;
                    }
                    else {
                        MoveX = -(moveX - initWidth);
                    }
                }
                else {
                    MoveX = 0;
                }
                EditWidth = moveX - initWidth;
            }

            // Works like the left handle on the vertical axis: the bottom edge stays put, the new
            // height is that edge minus the mouse Y, and the floor is MIN_SIZE, or
            // (initHeight+5)/2 with shiftFlg. A corner handle runs one horizontal and one vertical
            // block.
            if (BaseItem.ItemStatus == ItemPostionEnum.Top
                || BaseItem.ItemStatus == ItemPostionEnum.LeftTop
                || BaseItem.ItemStatus == ItemPostionEnum.RightTop) {
                moveY = (initY + initHeight) - y;
                int minHiehgt = (shiftFlg ? ((initHeight + MIN_SIZE) / 2) : MIN_SIZE);
                if (moveY < minHiehgt) {
                    moveY = minHiehgt;
                    MoveY = initHeight - minHiehgt;
                }
                else {
                    MoveY = y - initY;
                }
                EditHeight = moveY - initHeight;
            }
            // Mirrors the right-handle case for height: the top edge stays, the height is at least
            // MIN_SIZE, and with shiftFlg MoveY records the matching growth upward.
            if (BaseItem.ItemStatus == ItemPostionEnum.Bottom
                || BaseItem.ItemStatus == ItemPostionEnum.LeftBottom
                || BaseItem.ItemStatus == ItemPostionEnum.RightBottom) {
                moveY = y - initY;
                if (moveY < MIN_SIZE) {
                    moveY = MIN_SIZE;
                }
                if (shiftFlg) {
                    int minHiehgt = (initHeight + MIN_SIZE) / 2;
                    if (Math.Abs(moveY) < minHiehgt) {
                        moveY = minHiehgt;
                        MoveY = initHeight - minHiehgt;
                    }
                    else {
                        MoveY = -(moveY - initHeight);
                    }
                }
                else {
                    MoveY = 0;
                }
                EditHeight = moveY - initHeight;
            }
            // 選択要素の移動と編集幅の更新
            UpdateSelectItems(moveX, moveY, shiftFlg);
            // 今回のポイントを前回移動ポイントに含める
            MoveBeforePoint = new Point(x, y);
        }

        /// <summary>
        /// 選択要素の移動と編集幅の更新
        /// </summary>
        /// <param name="moveX">今回移動量X座標</param>
        /// <param name="moveY">今回移動量Y座標</param>
        /// <param name="shiftFlg">アンカーポイントで伸長制御判定フラグ</param>
        private void UpdateSelectItems(int moveX, int moveY, bool shiftFlg) {
            // Each line is reshaped from its own InitX, InitY, InitWidth and InitHeight using the
            // EditWidth and EditHeight set by Update, so repeated calls do not compound; only a
            // plain move adds the step to the current X and Y.
            foreach (var editLine in editLineList) {
                if (BaseItem.ItemStatus == ItemPostionEnum.Normal) {
                    editLine.X += moveX;
                    editLine.Y += moveY;
                }
                switch (BaseItem.ItemStatus) {
                    case ItemPostionEnum.Left:
                    case ItemPostionEnum.LeftBottom:
                    case ItemPostionEnum.LeftTop:
                        // The left edge moves out by EditWidth, but never closer than MIN_SIZE to
                        // the original right edge. With shiftFlg the width grows by twice
                        // EditWidth because the opposite side stretches by the same amount:
                        // EditWidth 20 on width 50 gives 90.
                        editLine.X = editLine.InitX - EditWidth;
                        if (editLine.X >= editLine.InitX + editLine.InitWidth - MIN_SIZE) {
                            editLine.X = editLine.InitX + editLine.InitWidth - MIN_SIZE;
                        }
                        moveX = (shiftFlg ? (EditWidth * 2) : EditWidth);
                        editLine.Width = editLine.InitWidth + moveX;
                        break;
                }
                switch (BaseItem.ItemStatus) {
                    case ItemPostionEnum.Right:
                    case ItemPostionEnum.RightBottom:
                    case ItemPostionEnum.RightTop:
                        // With shiftFlg the line also moves left by EditWidth, so it grows on both
                        // sides around its centre; otherwise its left edge stays at InitX and only
                        // the width changes.
                        if (shiftFlg) {
                            editLine.X = editLine.InitX - EditWidth;
                            if (editLine.X >= editLine.InitX + editLine.InitWidth - MIN_SIZE) {
                                editLine.X = editLine.InitX + editLine.InitWidth - MIN_SIZE;
                            }
                        }
                        else {
                            editLine.X = editLine.InitX;
                        }
                        moveX = (shiftFlg ? (EditWidth * 2) : EditWidth);
                        editLine.Width = editLine.InitWidth + moveX;
                        break;
                }
                switch (BaseItem.ItemStatus) {
                    case ItemPostionEnum.Top:
                    case ItemPostionEnum.LeftTop:
                    case ItemPostionEnum.RightTop:
                        // Same as the left handle on the vertical axis: Y moves up by EditHeight
                        // but stays at least MIN_SIZE above the original bottom edge, and shiftFlg
                        // doubles the height change.
                        editLine.Y = editLine.InitY - EditHeight;
                        if (editLine.Y >= editLine.InitY + editLine.InitHeight - MIN_SIZE) {
                            editLine.Y = editLine.InitY + editLine.InitHeight - MIN_SIZE;
                        }
                        moveY = (shiftFlg ? (EditHeight * 2) : EditHeight);
                        editLine.Height = editLine.InitHeight + moveY;
                        break;
                }
                switch (BaseItem.ItemStatus) {
                    case ItemPostionEnum.Bottom:
                    case ItemPostionEnum.LeftBottom:
                    case ItemPostionEnum.RightBottom:
                        // Same as the right handle on the vertical axis: with shiftFlg Y moves up
                        // so the growth is symmetric, otherwise Y stays at InitY.
                        if (shiftFlg) {
                            editLine.Y = editLine.InitY - EditHeight;
                            if (editLine.Y >= editLine.InitY + editLine.InitHeight - MIN_SIZE) {
                                editLine.Y = editLine.InitY + editLine.InitHeight - MIN_SIZE;
                            }
                        }
                        else {
                            editLine.Y = editLine.InitY;
                        }
                        moveY = (shiftFlg ? (EditHeight * 2) : EditHeight);
                        editLine.Height = editLine.InitHeight + moveY;
                        break;
                }
                // When XYRatio is 1, a pure side handle also changes the other dimension in the
                // line's starting proportion. For example, InitWidth 100 and InitHeight 50 with
                // EditWidth 20 add 20 × 0.5 = 10 to the height. Corner handles keep the sizes set
                // above.
                if (editLine.XYRatio == 1) {
                    float xAddRate = (float)editLine.InitWidth / editLine.InitHeight;
                    float yAddRate = (float)editLine.InitHeight / editLine.InitWidth;
                    if (BaseItem.ItemStatus == ItemPostionEnum.Left) {
                        editLine.Height = editLine.InitHeight + (int)(EditWidth * yAddRate);
                    } else if (BaseItem.ItemStatus == ItemPostionEnum.Right) {
                        editLine.Height = editLine.InitHeight + (int)(EditWidth * yAddRate);
                    } else if (BaseItem.ItemStatus == ItemPostionEnum.Top) {
                        editLine.Width = editLine.InitWidth + (int)(EditHeight * xAddRate);
                    } else if (BaseItem.ItemStatus == ItemPostionEnum.Bottom) {
                        editLine.Width = editLine.InitWidth + (int)(EditHeight * xAddRate);
                    }
                }
                // A final floor so that no line ends up smaller than MIN_SIZE in either direction,
                // whatever the cases above produced.
                if (editLine.Width < MIN_SIZE) {
                    editLine.Width = MIN_SIZE;
                }
                if (editLine.Height < MIN_SIZE) {
                    editLine.Height = MIN_SIZE;
                }
            }
            // shiftキーが押されていたら最大値を加味する。
            if(shiftFlg) {
                // Once the lines are sized, EditWidth and EditHeight are doubled so that they hold
                // the whole size change of a stretch on both sides, matching the sizes given to
                // the lines.
                EditWidth *= 2;
                EditHeight *= 2;
            }
            // 編集座標オフセット値の座標計算
            foreach (var offsetLine in OffsetEditLineList) {
                // Every offset line is marked unplaced first, so getAlignPoint and getVAlignPoint
                // accept an offset line as an anchor only after it has been placed in this call.
                offsetLine.EditFlg = false;
            }
            // The loop works on a copy, so the retry lists can shrink without changing
            // OffsetEditLineList itself.
            List<OffsetEditLine> tmpOffsetEditLineList = new List<OffsetEditLine>(OffsetEditLineList);
            // Lines are resolved in passes: each one waits until its anchor's EditFlg is set. A
            // pass that resolves nothing, for example with an anchor cycle or an editLineList line
            // whose EditFlg is false, ends the loop and leaves the rest where they are.
            while(tmpOffsetEditLineList.Count != 0) {
                List<OffsetEditLine> retryOffsetEditLineList = new List<OffsetEditLine>();
                foreach (var offsetLine in tmpOffsetEditLineList) {
                    // A line is placed only when both coordinates are known; if either anchor is
                    // still unplaced, the line waits for a later pass.
                    int? alignX = getAlignPoint(offsetLine);
                    int? alignY = getVAlignPoint(offsetLine);
                    if (alignX == null || alignY == null) {
                        retryOffsetEditLineList.Add(offsetLine);
                        continue;
                    }
                    offsetLine.X = (int)alignX;
                    offsetLine.Y = (int)alignY;
                    offsetLine.EditFlg = true;
                }
                // 座標が確定しなかった要素でループする。
                if (retryOffsetEditLineList.Count == tmpOffsetEditLineList.Count) {
                    break;
                }
                tmpOffsetEditLineList = retryOffsetEditLineList;
            }
        }

        /// <summary>
        /// 全拡大縮小用線に座標とサイズを設定する
        /// </summary>
        public void UpdateAll(int x, int y, int width, int height) {
            // Every line in editLineList gets the same rectangle; offset lines and the stored move
            // and size values are not touched.
            foreach (var editLine in editLineList) {
                editLine.X = x;
                editLine.Y = y;
                editLine.Width = width;
                editLine.Height = height;
            }
        }
        /// <summary>
        /// 指定のインデックスの拡大縮小用線の取得
        /// </summary>
        /// <param name="index">対象の線のインデックス</param>
        /// <returns>対象の線</returns>
        public EditItemLine get(int index) {
            // Indexes editLineList by position, not by ItemIndex, and a position outside the list
            // throws ArgumentOutOfRangeException; getEditLine looks a line up by item index.
            return editLineList[index];
        }
        /// <summary>
        /// 拡大縮小線の印刷
        /// </summary>
        /// <param name="g">対象Gra</param>
        /// <param name="diffX">差分X座標</param>
        /// <param name="diffY">差分Y座標</param>
        public void Print(Graphics g, int diffX, int diffY) {
            // Offset lines are drawn after the other lines, so they appear on top of them.
            foreach (EditItemLine editLine in editLineList) {
                editLine.Print(g, diffX, diffY);
            }
            foreach (EditItemLine editLine in OffsetEditLineList) {
                editLine.Print(g, diffX, diffY);
            }
        }
        /// <summary>
        /// 保持している編集対象データが空かどうかを判定する
        /// </summary>
        /// <returns>True:空</returns>
        public bool isEmpty() {
            // Only lines added with Add count, so a manager that holds only offset lines is still
            // empty.
            return (editLineList.Count < 1);
        }
        /// <summary>
        /// 編集エリアを取得する
        /// </summary>
        /// <returns>編集エリア</returns>
        public Rectangle EditLineArea() {
            // With no lines the area is Rectangle.Empty; offset lines are never part of the area.
            if (editLineList.Count == 0) {
                return Rectangle.Empty;
            }
            Rectangle rectangle = new Rectangle();
            // X and Y start at MaxValue and the right and bottom edges at MinValue, so the first
            // line always replaces them. The result is the union of all lines.
            rectangle.X = int.MaxValue;
            rectangle.Y = int.MaxValue;
            int right = int.MinValue;
            int bottom = int.MinValue;
            foreach (var editLine in editLineList) {
                if (editLine.X < rectangle.X) {
                    rectangle.X = editLine.X;
                }
                if (editLine.Y < rectangle.Y) {
                    rectangle.Y = editLine.Y;
                }
                if (editLine.X + editLine.Width > right) {
                    right = editLine.X + editLine.Width;
                }
                if (editLine.Y + editLine.Height > bottom) {
                    bottom = editLine.Y + editLine.Height;
                }
            }
            // Width and height run to the furthest right and bottom edges; lines at (0,0,10,10)
            // and (5,5,20,20) give the area (0,0,25,25).
            rectangle.Width = right - rectangle.X;
            rectangle.Height = bottom - rectangle.Y;
            return rectangle;
        }
        /// <summary>
        /// 基準になる線の計算した座標オフセット値のX座標を取得する
        /// </summary>
        /// <param name="baseLine">オフセット線の元の図形</param>
        /// <returns>基準要素の座標が未確定なら空を返す</returns>
        public int? getAlignPoint(OffsetEditLine baseLine) {
            // An index of zero or less means there is no horizontal anchor, and an index that
            // matches no line also keeps the current X; null comes back only when the anchor
            // exists but has not been placed yet.
            if (baseLine.OffsetXOBJIndex <= 0) {
                return baseLine.X;
            }
            EditItemLine sourceEditLine = getEditLine(baseLine.OffsetXOBJIndex);
            if(sourceEditLine == null) {
                return baseLine.X;
            }
            if(!sourceEditLine.EditFlg) {
                return null;
            }
            // The new X is InitX moved by as much as the anchor's chosen edge moved. With an
            // anchor whose InitX is 100 and InitWidth 40, now at X 90 with Width 60, right goes
            // from 140 to 150 (+10), center stays at 120 (0) and left moves -10. Any other
            // OffsetXORG value leaves InitX unchanged.
            int offsetX = baseLine.InitX;
            switch (baseLine.OffsetXORG) {
                case "left":
                    offsetX += sourceEditLine.X - sourceEditLine.InitX;
                    break;
                case "center":
                    offsetX += (sourceEditLine.X + sourceEditLine.Width / 2) 
                            - (sourceEditLine.InitX + sourceEditLine.InitWidth / 2);
                    break;
                case "right":
                    offsetX += (sourceEditLine.X + sourceEditLine.Width)
                            - (sourceEditLine.InitX + sourceEditLine.InitWidth);
                    break;
            }
            return offsetX;
        }
        /// <summary>
        /// 基準になる線の計算した座標オフセット値のY座標を取得する
        /// </summary>
        /// <param name="baseLine">オフセット線の元の図形</param>
        /// <returns>基準要素の座標が未確定なら空を返す</returns>
        public int? getVAlignPoint(OffsetEditLine baseLine) {
            // Follows the same rules as getAlignPoint on the vertical axis, using OffsetYOBJIndex
            // and OffsetYORG with top, middle and bottom.
            if (baseLine.OffsetYOBJIndex <= 0) {
                return baseLine.Y;
            }
            EditItemLine sourceEditLine = getEditLine(baseLine.OffsetYOBJIndex);
            if (sourceEditLine == null) {
                return baseLine.Y;
            }
            if (!sourceEditLine.EditFlg) {
                return null;
            }
            // Example: an anchor with InitY 0 and InitHeight 30, now at Y 0 with Height 50, gives
            // +20 for bottom (30 to 50), +10 for middle (15 to 25) and 0 for top.
            int offsetY = baseLine.InitY;
            switch (baseLine.OffsetYORG) {
                case "top":
                    offsetY += sourceEditLine.Y - sourceEditLine.InitY;
                    break;
                case "middle":
                    offsetY += (sourceEditLine.Y + sourceEditLine.Height / 2)
                            - (sourceEditLine.InitY + sourceEditLine.InitHeight / 2);
                    break;
                case "bottom":
                    offsetY += (sourceEditLine.Y + sourceEditLine.Height)
                            - (sourceEditLine.InitY + sourceEditLine.InitHeight);
                    break;
            }
            return offsetY;
        }
        /// <summary>
        /// 指定のインデックスの線を検索する。
        /// </summary>
        /// <param name="index">対象インデックス</param>
        /// <returns>検索する要素かnull</returns>
        public EditItemLine getEditLine(long index) {
            // Lines added with Add are searched first, then offset lines, and the first match
            // wins; with no match the result is null, which the align methods treat as no anchor.
            EditItemLine returnValue = null;
            foreach (EditItemLine editLine in editLineList) {
                if (editLine.ItemIndex == index) {
                    returnValue = editLine;
                    break;
                }
            }
            if (returnValue == null) {
                foreach (EditItemLine editLine in OffsetEditLineList) {
                    if (editLine.ItemIndex == index) {
                        returnValue = editLine;
                        break;
                    }
                }
            }
            return returnValue;
        }
    }
}
