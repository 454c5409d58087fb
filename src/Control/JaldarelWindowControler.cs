/*
 * Turns mouse, key and context-menu events on one editing window into operations on its item
 * controller. A gesture runs in order: OnMouseDown picks the item under the pointer, adjusts the
 * selection flags, copies the screen into a bitmap and records outline rectangles in
 * editLineManager. OnMouseMove turns the press into a drag once the pointer leaves the system drag
 * rectangle, reshapes the outlines and draws them over the copied image through GDI BitBlt.
 * OnMouseUp applies the result (a box selection, a new item, or a move or resize), then clears
 * selectingItem, dragAndDrapFlg, mouseDownPoint and the outlines and refreshes menus and linked
 * windows. The active tool comes from JaldarelMenuManager.Status throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Item.Dto;
using TorviTra.Common;
using TorviTra.View;

namespace TorviTra.Control
{
    /// <summary>
    /// One instance serves one editing window; its methods use the main frame, the item controller
    /// and the edited form without null checks, so all three must be supplied.
    /// </summary>
    public class JaldarelWindowControler
    {
        /// <summary>
        /// 指定されたデバイスコンテキスト間でビットブロック転送を行います。
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true)]
        private static extern bool BitBlt(
            IntPtr hdcDest, // コピー先デバイスコンテキストのハンドル
            int nXDest, // コピー先長方形の左上隅の x 座標
            int nYDest, // コピー先長方形の左上隅の y 座標
            int nWidth, // コピー元長方形の幅
            int nHeight, // コピー元長方形の高さ
            IntPtr hdcSrc, // コピー元デバイスコンテキストのハンドル
            int nXSrc, // コピー元長方形の左上隅の x 座標
            int nYSrc, // コピー元長方形の左上隅の y 座標
            int dwRop // ラスタオペレーションコード
        );

        /// <summary>
        /// オブジェクトの指定されたデバイスコンテキスト (DC) へのハンドルを取得します。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="hgdiobjBmp"></param>
        /// <returns>ビットマップオブジェクトへのハンドル</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobjBmp);

        /// <summary>
        /// 指定したデバイスと互換性のある、メモリデバイスコンテキスト (DC) を作成します。
        /// </summary>
        /// <param name="hdc"></param>
        /// <returns>新しいメモリのデバイスコンテキストへのハンドル</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// 指定されたデバイスコンテキストを削除します。
        /// </summary>
        /// <param name="hdc"></param>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr DeleteDC(System.IntPtr hdc);

        /// <summary>
        /// 論理ペン、ブラシ、フォント、ピットマップ、領域、またはパレットを削除して、このオブジェクトが使用していたすべてのシステムリソースを解放します。
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr DeleteObject(IntPtr hObject);

        /**
         * コピー元をそのままコピー先へ転送するラスタオペレーション
         */
        private const int SRCCOPY = 13369376;

        /// <summary>
        /// Mainウィンドの保持
        /// </summary>
        private MainFrame cz;

        public MainFrame MainForm
        {
            get { return cz; }
            set { cz = value; }
        }

        /// <summary>
        /// 編集対象のフォーム
        /// </summary>
        private JaldarelForm control = null;

        /// <summary>
        /// ItemListを保持します
        /// </summary>
        private JaldarelItemControler jaldarelItemControl = null;

        /// <summary>
        /// クリックしたアイテムを保持します。
        /// </summary>
        private JaldarelItemBase selectingItem = null;

        /// <summary>
        /// 編集処理用アイテムリストマネージャ
        /// </summary>
        private EditLineManager editLineManager = new EditLineManager();

        /// <summary>
        /// マウス左押下ポイント
        /// </summary>
        private Point mouseDownPoint = Point.Empty;
        /// <summary>
        /// マウス移動前のポイント
        /// </summary>
        private Point moveBeforePoint = Point.Empty;

        /// <summary>
        /// DragAndDrop実行中？
        /// </summary>
        private bool dragAndDrapFlg = false;
        /// <summary>
        /// キャプチャ画像
        /// </summary>
        private Bitmap capture = null;
        /// <summary>
        /// バックバッファのキャプチャ画像
        /// </summary>
        private Bitmap backBuffer = null;

        /// <summary>
        /// 手のカーソル表示中？
        /// </summary>
        private bool handCursorFlg = false;
        
        /// <summary>
        /// Only stores the references. The capture bitmaps stay null until the first left-button
        /// press calls CaptureDisplay, and DrawEditLine does nothing until then.
        /// </summary>
        public JaldarelWindowControler(MainFrame mainForm, JaldarelItemControler jaldarelItemControl, JaldarelForm control)
        {
            MainForm = mainForm;
            this.jaldarelItemControl = jaldarelItemControl;
            this.control = control;

        }
        /// <summary>
        /// CaptureDisplay leaves the two bitmaps alive between gestures, so they are released here
        /// when the controller is collected.
        /// </summary>
        ~JaldarelWindowControler()
        {
            if (capture != null)
            {
                capture.Dispose();
            }
            if (backBuffer != null)
            {
                backBuffer.Dispose();
            }
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        /// <param name="g"></param>
        public void OnPaint(Graphics g, Rectangle displayRect)
        {
            // During a drag the outlines are drawn over the items with no offset, while
            // DrawEditLine passes the scroll offset because it draws onto the copied image
            // instead.
            jaldarelItemControl.Paint(g, displayRect);

            if (dragAndDrapFlg)
            {
                editLineManager.Print(g, 0, 0);
            }
        }

        /// <summary>
        /// 選択状態のアイテムリストを編集ライン情報に保存します。
        /// </summary>
        /// <param name="itemList"></param>
        private void saveEditLineManager(List<JaldarelItemBase> itemList)
        {
            // Recurses into children before checking the item itself, so a selected child's
            // outline is added before its parent's. Each selected item gets one EditItemLine in
            // absolute coordinates, followed by outlines for the items anchored to it.
            foreach (JaldarelItemBase item in itemList)
            {
                saveEditLineManager(item.ChildItemList);

                if (item.Selecting)
                {
                    int x = item.AbsoluteX;
                    int y = item.AbsoluteY;
                    int width = item.Width;
                    int height = item.Height;
                    // Ruled lines use GetDrawRectangle instead of the item bounds, so the outline
                    // follows what is actually drawn; the cast relies on any item whose BaseItem
                    // is a JaldarelRuledLineDto being a JaldarelRuledLine.
                    if (item.BaseItem is JaldarelRuledLineDto)
                    {
                        JaldarelRuledLine ruled = (JaldarelRuledLine)item;
                        Rectangle rect = ruled.GetDrawRectangle();
                        x = rect.X;
                        y = rect.Y;
                        width = rect.Width;
                        height = rect.Height;
                    }
                    EditItemLine line = new EditItemLine(x, y, width, height, item.BaseItem.XYRatio);
                    // The outline holds only geometry, so the item index is stored with it to link
                    // it back to its item.
                    line.ItemIndex = item.Index;
                    editLineManager.Add(line);

                    // Items anchored to this one (OffsetXOBJ / OffsetYOBJ) follow the drag.
                    foreach (JaldarelItemBase offsetItem in jaldarelItemControl.getAbsolute(item))
                    {
                        // Anchored items that are selected already get their own EditItemLine, and
                        // ContainsOffsetItem keeps an item anchored to two selected items from
                        // being added twice.
                        if (offsetItem.Selecting || editLineManager.ContainsOffsetItem(offsetItem))
                        {
                            continue;
                        }
                        OffsetEditLine offsetLine = new OffsetEditLine(offsetItem.AbsoluteX, offsetItem.AbsoluteY, offsetItem.Width, offsetItem.Height);
                        offsetLine.ItemIndex = offsetItem.Index;
                        offsetLine.OffsetXOBJIndex = offsetItem.OffsetXOBJIndex;
                        offsetLine.OffsetYOBJIndex = offsetItem.OffsetYOBJIndex;
                        offsetLine.OffsetXORG = offsetItem.BaseItem.OffsetXORG;
                        offsetLine.OffsetYORG = offsetItem.BaseItem.OffsetYORG;
                        editLineManager.AddOffsetItem(offsetLine);
                    }
                }
            }
        }

        /// <summary>
        /// 選択状態のアイテムリストをクリア。
        /// </summary>
        /// <param name="itemList"></param>
        private void resetSelectedFlag(List<JaldarelItemBase> itemList)
        {
            // Walks the whole tree and clears Selecting and ItemStatus on every item except
            // selectingItem, so calling it after the click target is set leaves only that item
            // selected. The Selected flag is not touched.
            foreach (JaldarelItemBase item in itemList)
            {
                resetSelectedFlag(item.ChildItemList);

                if (selectingItem != item)
                {
                    item.Selecting = false;
                    item.ItemStatus = ItemPostionEnum.Non;
                }
            }
        }
        /// <summary>
        /// 移動方向を設定するフラグをクリア
        /// </summary>
        /// <param name="itemList"></param>
        public void resetMoveParentFlg(List<JaldarelItemBase> itemList)
        {
            // Clears MoveParentFlg on every item in the tree. OnMouseUp calls it both before and
            // after StartUpdateSelectItem, so the flag starts false for each move and does not
            // carry over to the next one.
            foreach (JaldarelItemBase item in itemList)
            {
                resetMoveParentFlg(item.ChildItemList);

                item.MoveParentFlg = false;
            }
        }

        /// <summary>
        /// マウス左押下時の処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseDown(int x, int y, MouseButtons mouseButton)
        {
            // Both searches below stop at the first hit, so the CLICK ordering of this list
            // decides which of several overlapping items wins.
            List<JaldarelItemBase> itemList = jaldarelItemControl.getItemList(SortTypeEnum.CLICK);
            List<JaldarelItemBase> selectedItemList = jaldarelItemControl.getSelectedItemList();

            // Becomes true when the clicked item was already selected. In that case the other
            // selections are kept, so dragging one member of a group moves the whole group.
            bool setSelectedFlg = false;

            // State from any earlier press is dropped here, including outlines left over from an
            // unfinished drag.
            selectingItem = null;

            dragAndDrapFlg = false;
            editLineManager.Clear();

            JaldarelItemBase item;
            if (JaldarelMenuManager.Status == EditStatusEnum.CURSOR)
            {
                // First pass, over selected items only: a hit on a resize handle (status other
                // than Non or Normal) wins over whatever lies on top. A hit on an item's body
                // counts only for a right click, so a left click on a body falls through to the
                // search in click order.
                foreach (JaldarelItemBase searchItem in selectedItemList)
                {
                    item = searchItem;
                    JaldarelItemBase o = item.OnCursor2(x, y);
                    if (o != null)
                    {
                        if (o.ItemStatus != ItemPostionEnum.Non)
                        {
                            if (o.ItemStatus != ItemPostionEnum.Normal || mouseButton == MouseButtons.Right)
                            {
                                selectingItem = o;
                                break;
                            }
                        }
                    }
                }

                // Second pass, over all items: the first hit becomes the pressed item. Its
                // Selected flag keeps its state from before this press, which OnMouseUp uses to
                // toggle it on Ctrl or Shift clicks.
                if (selectingItem == null)
                {
                    foreach (JaldarelItemBase searchItem in itemList)
                    {
                        item = searchItem;
                        JaldarelItemBase onCursorItem = item.OnCursor2(x, y);
                        if (onCursorItem != null)
                        {
                            if (setSelectedFlg == false && onCursorItem.Selecting)
                            {
                                setSelectedFlg = true;
                            }
                            onCursorItem.Selected = onCursorItem.Selecting;
                            onCursorItem.Selecting = true;
                            selectingItem = onCursorItem;
                            break;
                        }
                    }

                    // A plain click on an item that was not yet selected clears every other
                    // selection; with nothing hit it clears all of them. With Ctrl or Shift, or on
                    // an item that was already selected, the selection is kept unless
                    // checkParentItem finds that no other selected item shares the clicked item's
                    // parent.
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) != Keys.Control
                        && (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != Keys.Shift && setSelectedFlg == false)
                    {
                        resetSelectedFlag(itemList);
                    }
                    else
                    {
                        if (selectingItem != null)
                        {
                            if (!checkParentItem(selectingItem))
                            {
                                resetSelectedFlag(itemList);
                            }
                        }
                    }
                }
            }
            // Repaints before CaptureDisplay so that the copied image already shows the selection
            // as changed by this press.
            control.Refresh();

            // 編集状態の設定
            if (JaldarelMenuManager.Status != EditStatusEnum.HAND)
            {
                // Only a left press in a tool other than HAND prepares editing. It records either
                // the outlines of every selected item, for a move or resize, or one zero-size
                // rectangle at the press point, which later grows into the selection box or the
                // bounds of a new item.
                if (mouseButton == System.Windows.Forms.MouseButtons.Left)
                {
                    CaptureDisplay();
                    if (selectingItem != null)
                    {
                        saveEditLineManager(itemList);
                    }
                    else
                    {
                        EditItemLine line = new EditItemLine(x, y, 0, 0, 0);
                        editLineManager.Add(line);
                    }
                }
            }
            // This is set for every button and tool; OnMouseMove measures the drag from it, and
            // OnMouseUp resets it to Point.Empty, which means no press is active.
            mouseDownPoint = new Point(x, y);
            editLineManager.MoveBeforePoint = new Point(x, y);

            // This is null for a box selection or a new item, where no item was hit.
            editLineManager.BaseItem = selectingItem;
        }

        /// <summary>
        /// マウス移動時の処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseMove(int x, int y, MouseButtons mouseButton)
        {
            // カーソル表示算出
            if ((selectingItem == null || dragAndDrapFlg == false) && JaldarelMenuManager.Status == EditStatusEnum.CURSOR)
            {
                // The cursor shape is worked out only while no pressed item is being dragged; once
                // a drag of an item starts, the cursor keeps the shape it had.
                ItemPostionEnum itemStatus = ItemPostionEnum.Non;

                if (selectingItem == null)
                {
                    List<JaldarelItemBase> selectedItemList = jaldarelItemControl.getSelectedItemList();

                    // Among several selected items under the pointer, a handle status is never
                    // replaced by a later Normal hit, but a later handle hit does replace it. For
                    // example, Normal then Left gives Left, and Left then Normal also gives Left.
                    foreach (JaldarelItemBase searchItem in selectedItemList)
                    {
                        JaldarelItemBase item = searchItem.OnCursorNoCheckChildren(x, y);
                        if (item != null)
                        {
                            if (itemStatus != ItemPostionEnum.Non && itemStatus != ItemPostionEnum.Normal)
                            {
                                // 平行を持っている時に直線は優先度を上げる
                                if (item.ItemStatus != ItemPostionEnum.Normal)
                                {
                                    itemStatus = item.ItemStatus;
                                }
                            }
                            else
                            {
                                itemStatus = item.ItemStatus;
                            }
                        }
                    }
                }
                else
                {
                    // The button is down on an item but no drag has started yet, so the cursor
                    // follows that item's status.
                    itemStatus = selectingItem.ItemStatus;
                }
                // Edge handles get one-way resize arrows, corner handles get diagonal arrows, the
                // body gets the move cursor and anything else gets the default cursor.
                switch (itemStatus)
                {
                    case ItemPostionEnum.Normal:
                        control.Cursor = Cursors.SizeAll;
                        break;
                    case ItemPostionEnum.Left:
                    case ItemPostionEnum.Right:
                        control.Cursor = Cursors.SizeWE;
                        break;
                    case ItemPostionEnum.Top:
                    case ItemPostionEnum.Bottom:
                        control.Cursor = Cursors.SizeNS;
                        break;
                    case ItemPostionEnum.LeftBottom:
                    case ItemPostionEnum.RightTop:
                        control.Cursor = Cursors.SizeNESW;
                        break;
                    case ItemPostionEnum.LeftTop:
                    case ItemPostionEnum.RightBottom:
                        control.Cursor = Cursors.SizeNWSE;
                        break;
                    default:
                        control.Cursor = Cursors.Default;
                        break;
                }
                // handCursorFlg records that the hand cursor is showing. It is turned back to the
                // default cursor once on leaving HAND mode, and Util.changeHandCursor is called
                // only once on entering it.
                if ( handCursorFlg )
                {
                    control.Cursor = Cursors.Default;
                    handCursorFlg = false;
                }
            }
            else if (JaldarelMenuManager.Status == EditStatusEnum.HAND)
            {
                if ( handCursorFlg == false )
                {
                    control.Cursor = Util.changeHandCursor();
                    handCursorFlg = true;
                }
            }
            else
            {
                if ( handCursorFlg )
                {
                    control.Cursor = Cursors.Default;
                    handCursorFlg = false;
                }
            }

            // 左マウスボタン押下されてない場合は編集処理なし
            if (mouseButton != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            // A press becomes a drag only after the pointer leaves the system drag rectangle.
            // After that the flag stays true until mouse up, Cancel or the next press, so small
            // jitter on a click is never taken as a drag.
            if (!mouseDownPoint.IsEmpty)
            {
                if (dragAndDrapFlg == false)
                {
                    // ドラッグ＆ドロップ判定
                    dragAndDrapFlg = checkDragAndDrop(x, y);
                }

                if (dragAndDrapFlg == true)
                {
                    // 塗りつぶしエリア更新
                    if (JaldarelMenuManager.Status == EditStatusEnum.HAND)
                    {
                        // 手のひらによるスクロール処理
                        int difX = x - mouseDownPoint.X;
                        int difY = y - mouseDownPoint.Y;

                        // AutoScrollPosition reads back negative values but takes positive ones,
                        // hence the negation. For example, a read of (-100, 0) plus a drag of 20
                        // to the right gives forX -80, and the new position becomes 80, so the
                        // content follows the hand.
                        int forX = control.AutoScrollPosition.X + difX;
                        int forY = control.AutoScrollPosition.Y + difY;

                        control.AutoScrollPosition = new Point( -forX, -forY );
                        mouseDownPoint = new Point(x - difX, y - difY);
                    }
                    else
                    {
                        if (selectingItem == null)
                        {
                            // The box is normalised to its top-left corner and size whatever the
                            // drag direction. For example, a press at (100,80) and pointer at
                            // (60,120) give x 60, y 80, width 40, height 40.
                            int forX = mouseDownPoint.X > x ? x : mouseDownPoint.X;
                            int forY = mouseDownPoint.Y > y ? y : mouseDownPoint.Y;
                            int forX2 = mouseDownPoint.X > x ? mouseDownPoint.X - x : x - mouseDownPoint.X;
                            int forY2 = mouseDownPoint.Y > y ? mouseDownPoint.Y - y : y - mouseDownPoint.Y;

                            editLineManager.UpdateAll(forX, forY, forX2, forY2);
                        }
                        else
                        {
                            // The pressed item's outlines follow the pointer, and the state of the
                            // Shift key is passed along with each update.
                            editLineManager.Update(x, y, (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                        }
                    }
                }
            }

            // Outlines are redrawn on every move outside HAND mode; DrawEditLine returns at once
            // when no outline area or captured image exists.
            if ( JaldarelMenuManager.Status != EditStatusEnum.HAND )
            {
                DrawEditLine();
            }
        }

        /// <summary>
        /// マウスボタンアップ時の処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnMouseUp(MouseButtons btn, int x, int y)
        {
            // In HAND mode nothing is applied; only the shared cleanup below runs.
            if ( JaldarelMenuManager.Status != EditStatusEnum.HAND )
            {
                List<JaldarelItemBase> itemList = jaldarelItemControl.getItemList(SortTypeEnum.CLICK);

                if (dragAndDrapFlg)
                {
                    // A drag that started on empty space: entry 0 is the rectangle OnMouseDown
                    // added at the press point, grown by UpdateAll.
                    if (selectingItem == null && editLineManager.isEmpty() == false)
                    {
                        // CURSOR mode is excluded here because the press already handled the
                        // selection. For the creation tools the existing selection is cleared
                        // unless both Ctrl and Shift are held.
                        if (((System.Windows.Forms.Control.ModifierKeys & Keys.Control) != Keys.Control || (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != Keys.Shift) && JaldarelMenuManager.Status != EditStatusEnum.CURSOR)
                        {
                            resetSelectedFlag(itemList);
                        }
                        // チェック
                        switch (JaldarelMenuManager.Status)
                        {
                            // Each tool maps to one controller call on the dragged rectangle; the
                            // V_ variants pass false as the second argument where their
                            // counterparts pass true.
                            case EditStatusEnum.CURSOR:
                                jaldarelItemControl.selectItemList(editLineManager.get(0).getRectangle());
                                break;
                            case EditStatusEnum.JALDAREL_STRING:
                                jaldarelItemControl.createJaldarelString(editLineManager.get(0).getRectangle(), true);
                                break;
                            case EditStatusEnum.JALDAREL_V_STRING:
                                jaldarelItemControl.createJaldarelString(editLineManager.get(0).getRectangle(), false);
                                break;
                            case EditStatusEnum.BLOCK:
                                jaldarelItemControl.createBlock(editLineManager.get(0).getRectangle());
                                break;
                            case EditStatusEnum.JALDAREL_PICTURE:
                                jaldarelItemControl.createPicture(editLineManager.get(0).getRectangle(), true);
                                break;
                            case EditStatusEnum.JALDAREL_V_PICTURE:
                                jaldarelItemControl.createPicture(editLineManager.get(0).getRectangle(), false);
                                break;
                            case EditStatusEnum.JALDAREL_RULEDLINE:
                                jaldarelItemControl.createRuledLine(editLineManager.get(0).getRectangle());
                                break;
                        }
                    }
                    else
                    {
                        // The modifier keys are read at release time, not press time, and are
                        // passed with the release point to StartUpdateSelectItem, which applies
                        // the dragged outlines.
                        bool ctrlKey = false;
                        bool shiftKey = false;

                        if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            ctrlKey = true;
                        }
                        if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            shiftKey = true;
                        }

                        
                        resetMoveParentFlg(itemList);
                        
                        // 更新
                        jaldarelItemControl.StartUpdateSelectItem(
                            itemList, editLineManager, ctrlKey, shiftKey, x, y);

                        resetMoveParentFlg(itemList);
                    }
                }
                else
                {
                    // No drag took place, so this was a click.
                    if (selectingItem != null)
                    {
                        if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control || (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            if (!checkParentItem(selectingItem))
                            {
                                resetSelectedFlag(itemList);
                            }
                            // A Ctrl or Shift click toggles the item: Selected still holds its
                            // state from before the press. For example, an item that was selected
                            // before is now deselected, even though OnMouseDown had set it
                            // selected. checkParentItem may first clear selections under other
                            // parents.
                            selectingItem.Selecting = !selectingItem.Selected;
                        }
                        else if (btn == MouseButtons.Left)
                        {
                            // A plain left click leaves only the clicked item selected. On a
                            // block, the child under the pointer takes over the selection from the
                            // block, so a second click drills into it.
                            resetSelectedFlag(itemList);

                            if (selectingItem is JaldarelBlock)
                            {
                                JaldarelItemBase childItem = selectingItem.OnCursor(x, y);
                                if (childItem != null)
                                {
                                    if (childItem != selectingItem)
                                    {
                                        childItem.Selecting = true;

                                        selectingItem.Selecting = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Cleanup runs for every tool and outcome; the captured bitmaps are kept until the
            // next CaptureDisplay replaces them.
            selectingItem = null;
            dragAndDrapFlg = false;
            editLineManager.Clear();
            mouseDownPoint = Point.Empty;
            control.Refresh();
            if ( JaldarelMenuManager.Status != EditStatusEnum.HAND )
            {
                // Outside HAND mode the main frame's cursor button is selected again after each
                // gesture.
                MainForm.SelectCursorButton();
            }
            // The menus, the parts window and the other windows showing the same view are updated
            // after every mouse up, whether or not anything changed.
            MainForm.changeActiveMenu(jaldarelItemControl.getSelectedItemList());
            MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo() , jaldarelItemControl.canUndo() );
            PartsFormManager.UpdateWindow();

            UpdateLinkWindow(control.ViewId);
        }

        /// <summary>
        /// 処理を中断します。
        /// </summary>
        public void Cancel()
        {
            // 編集処理中の場合は中断する。
            if (dragAndDrapFlg)
            {
                // During a drag the outlines are discarded and nothing is applied; otherwise the
                // whole selection is cleared.
                selectingItem = null;
                dragAndDrapFlg = false;
                editLineManager.Clear();
                MainForm.SelectCursorButton();
            }
            else
            {
                jaldarelItemControl.ClearSelectAll();
            }
            control.Refresh();
        }

        /// <summary>
        /// マウスダブルクリック
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void OnDoubleClick(int x, int y)
        {
            // 手のひらカーソル 中はとりあえず無効にする。
            if (JaldarelMenuManager.Status == EditStatusEnum.HAND) { return; }

            // The first item hit in click order gets a modal property dialog; when none is hit,
            // the page dialog opens instead. In both cases the window is redrawn after the dialog
            // closes.
            List<JaldarelItemBase> itemList = jaldarelItemControl.getItemList(SortTypeEnum.CLICK);

            foreach (JaldarelItemBase item in itemList)
            {
                JaldarelItemBase o = item.OnCursor(x, y);
                if (o != null)
                {
                    // The colour mode of the dialog comes from the page: CMYK equal to 1 means
                    // true, any other value false.
                    bool isCMYK = jaldarelItemControl.Page.BaseItem.CMYK == 1 ? true : false;

                    PropPartsForm dlg = new PropPartsForm(o, isCMYK);
                    // The items anchored to the edited item are handed to the dialog as well.
                    dlg.OffsetItemList = jaldarelItemControl.getAbsolute(o);
                    dlg.Owner = control;
                    dlg.ShowDialog();

                    control.Invalidate();
                    PartsFormManager.UpdateWindow();
                    MainForm.changeActiveMenu(jaldarelItemControl.getSelectedItemList());
                    MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
                    return;
                }
            }
            // アイテムを発見できない場合、ページ情報操作
            PropPageForm pageDlg = new PropPageForm(jaldarelItemControl.Page);
            pageDlg.Owner = control;
            pageDlg.ShowDialog();

            control.Invalidate();
            PartsFormManager.UpdateWindow();
            // The page path does not update the active menu, since the selection is unchanged.
            MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
        }

        /// <summary>
        /// キー入力時の処理
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        public void OnKeyDown(Keys keyCode, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Arrow keys move the selection by one grid step. For example, with a grid of 10 by 5,
            // Up moves by (0, -5) and Right by (10, 0).
            int ww = GridManager.getInstance().Width;
            int wh = GridManager.getInstance().Height;

            switch (keyCode)
            {
                case Keys.A:
                    // When the first selected item has a parent, Ctrl+A selects all items under
                    // that parent; otherwise null is passed to SelectAll. The existing selection
                    // is cleared first either way.
                    if ((e.Modifiers & Keys.Control) == Keys.Control)
                    {
                        List<JaldarelItemBase> parentItem = null;
                        List<JaldarelItemBase> selectItemList = jaldarelItemControl.getSelectedItemList();
                        if (selectItemList.Count > 0)
                        {
                            JaldarelItemBase tmpItem = selectItemList[0].ParentItem;
                            if (tmpItem != null)
                            {
                                parentItem = tmpItem.getItemList(SortTypeEnum.CLICK);
                            }
                        }
                        jaldarelItemControl.ClearSelectAll();

                        jaldarelItemControl.SelectAll(parentItem);
                        
                        control.Refresh();
                    }
                    break;
                case Keys.Up:
                    UpdateSelectItem(0, -wh);
                    break;
                case Keys.Down:
                    UpdateSelectItem(0, wh);
                    break;
                case Keys.Left:
                    UpdateSelectItem(-ww, 0);
                    break;
                case Keys.Right:
                    UpdateSelectItem(ww, 0);
                    break;
                case Keys.Escape:
                    Cancel();
                    break;
            }
            // The menus are updated after any key, including keys not handled above.
            MainForm.changeActiveMenu(jaldarelItemControl.getSelectedItemList());
            MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
        }

        /// <summary>
        /// コンテキスト選択処理
        /// </summary>
        /// <param name="menuId"></param>
        public void OnContextMenuClick(ContextMenuIdEnum menuId)
        {
            // The selection is read once, before the action, so every branch works on the items
            // that were selected when the menu opened.
            List<JaldarelItemBase> itemList = jaldarelItemControl.getSelectedItemList();

            MainForm.Cursor = Cursors.Default;

            switch (menuId)
            {
                case ContextMenuIdEnum.PROP:
                    {
                        Form dlg = null;

                        // 複数選択 メニューが有効にならないので、念のため 0 も選択可能にしておく
                        if (itemList.Count < 1)
                        {
                            // This branch returns before the common refresh and menu update at the
                            // end of the method.
                            PropPageForm pageDlg = new PropPageForm(jaldarelItemControl.Page);
                            pageDlg.Owner = control;
                            pageDlg.ShowDialog();

                            control.Invalidate();
                            return;
                        }

                        // A single item opens the dialog together with its anchored items; several
                        // items use the list constructor, which gets no anchored items.
                        if (itemList.Count == 1)
                        {
                            bool isCMYK = jaldarelItemControl.Page.BaseItem.CMYK == 1 ? true : false;
                            PropPartsForm propPartsForm = new PropPartsForm(itemList[0], isCMYK);
                            propPartsForm.OffsetItemList = jaldarelItemControl.getAbsolute(itemList[0]);
                            dlg = propPartsForm;
                        }
                        else
                        {
                            bool isCMYK = jaldarelItemControl.Page.BaseItem.CMYK == 1 ? true : false;
                            PropPartsForm propPartsForm = new PropPartsForm(itemList, isCMYK);
                            dlg = propPartsForm;
                        }
                        dlg.Owner = control;
                        dlg.ShowDialog();

                    }
                    break;
                case ContextMenuIdEnum.SELECT_CHILDITEM:
                    // Opens a dialog on the children of the single selected item; with any other
                    // count the menu does nothing.
                    if (itemList.Count == 1)
                    {
                        bool isCMYK = jaldarelItemControl.Page.BaseItem.CMYK == 1 ? true : false;
                        PropPartsForm propPartsForm = new PropPartsForm(itemList[0].ChildItemList, isCMYK);
                        Form dlg = propPartsForm;
                        dlg.Owner = control;
                        dlg.ShowDialog();
                    }
                    break;
                case ContextMenuIdEnum.DELETE:
                    jaldarelItemControl.delete(itemList, true);
                    break;
                case ContextMenuIdEnum.SELECT_SOTAI_ALL:
                    // The three SOTAI commands act on the first selected item only.
                    jaldarelItemControl.selectAbsolute(itemList[0]);
                    break;
                case ContextMenuIdEnum.SELECT_SOTAI_TATE_ONLY:
                    jaldarelItemControl.selectAbsoluteTate(itemList[0]);
                    break;
                case ContextMenuIdEnum.SELECT_SOTAI_YOKO_ONLY:
                    jaldarelItemControl.selectAbsoluteYoko(itemList[0]);
                    break;
                case ContextMenuIdEnum.UP_LAYER:
                    jaldarelItemControl.upLayer(itemList);
                    break;
                case ContextMenuIdEnum.DOWN_LAYER:
                    jaldarelItemControl.downLayer(itemList);
                    break;
                case ContextMenuIdEnum.CONVERT_KAHEN:
                    jaldarelItemControl.convertKahen(itemList);
                    break;
                case ContextMenuIdEnum.CONVERT_KOTEI:
                    jaldarelItemControl.convertKotei(itemList);
                    break;
                case ContextMenuIdEnum.LEFT_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.LEFT);
                    break;
                case ContextMenuIdEnum.RIGHT_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.RIGHT);
                    break;
                case ContextMenuIdEnum.UP_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.TOP);
                    break;
                case ContextMenuIdEnum.DOWN_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.BOTTOM);
                    break;
                case ContextMenuIdEnum.YOKO_INTERVAL_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.YOKO_INTERVAL);
                    break;
                case ContextMenuIdEnum.TATE_INTERVAL_ARRANGE:
                    jaldarelItemControl.Arrange(itemList, ArrangeEnum.TATE_INTERVAL);
                    break;
                case ContextMenuIdEnum.BLOCK:
                    jaldarelItemControl.createBlockBySelectItems();
                    break;
                case ContextMenuIdEnum.RELEASE_BLOCK:
                    jaldarelItemControl.releaseBlockBySelectItems();
                    break;
                case ContextMenuIdEnum.DELETE_BLOCK:
                    jaldarelItemControl.deleteBlockOnly();
                    break;
            }
            // Every menu action ends with a repaint and a menu update, so the controller calls
            // above do not repaint by themselves.
            control.Refresh();
            PartsFormManager.UpdateWindow();
            MainForm.changeActiveMenu(jaldarelItemControl.getSelectedItemList());
            MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
        }

        /// <summary>
        /// ドラッグ＆ドロップ判定
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool checkDragAndDrop(int x, int y)
        {
            // The box has the size of SystemInformation.DragSize and is centred on the press
            // point. For example, a press at (100,100) with a 4 by 4 size gives x from 98 to 101,
            // because Contains excludes the right and bottom edges, so a move to (102,100) starts
            // a drag.
            Rectangle forfusu = new Rectangle(mouseDownPoint.X - SystemInformation.DragSize.Width / 2,
                                    mouseDownPoint.Y - SystemInformation.DragSize.Height / 2,
                                    SystemInformation.DragSize.Width,
                                    SystemInformation.DragSize.Height);

            if (!forfusu.Contains(x, y))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 親アイテムが同じアイテムが複数選択されているかチェックします。
        /// </summary>
        /// <param name="item"></param>
        private bool checkParentItem(JaldarelItemBase item)
        {
            // Returns true when nothing is selected or when another selected item has the same
            // parent, and false otherwise. For example, with A and B selected under block P,
            // clicking C in P gives true. Two top-level items compare equal through null parents.
            List<JaldarelItemBase> selectedItemList = jaldarelItemControl.getSelectedItemList();
            if (selectedItemList.Count == 0)
            {
                return true;
            }
            else
            {
                foreach (JaldarelItemBase tmpItem in selectedItemList)
                {
                    if (item != tmpItem && item.ParentItem == tmpItem.ParentItem)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 選択状態のアイテムを移動する。
        /// 矢印キーが押下された時にしか使わない。
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void UpdateSelectItem(int x, int y)
        {
            // With nothing selected the arrow keys do nothing, not even a repaint.
            List<JaldarelItemBase> itemList = jaldarelItemControl.getSelectedItemList();
            if (itemList.Count == 0)
            {
                return;
            }
            jaldarelItemControl.UpdateSelectItem(itemList, x, y);

            control.Refresh();
            PartsFormManager.UpdateWindow();
        }

        /// <summary>
        /// リンクしている画像が存在する場合、リンク画像を更新します。
        /// </summary>
        /// <param name="viewId"></param>
        private void UpdateLinkWindow(string viewId)
        {
            Form[] forms = MainForm.MdiChildren;
            foreach (Form jaldarelForm in forms)
            {
                // Only the other MDI children with the same ViewId are refreshed, and each child
                // is cast to JaldarelForm.
                if (jaldarelForm.Equals(control)) { continue; }
                JaldarelForm form = (JaldarelForm)jaldarelForm;
                if (!form.ViewId.Equals(viewId)) { continue; }
                form.ItemControl.UpdateAllInfo();
                form.Invalidate();
            }
        }

        /// <summary>
        /// 戻す
        /// </summary>
        public void Undo()
        {
            // The window is repainted and the menus updated only when the controller reports that
            // a step was undone.
            if (jaldarelItemControl.Undo())
            {
                control.Refresh();
                PartsFormManager.UpdateWindow();
                MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
            }
        }

        /// <summary>
        /// やり直す
        /// </summary>
        public void Redo()
        {
            // As with Undo, nothing is repainted when there is nothing to redo.
            if (jaldarelItemControl.Redo())
            {
                control.Refresh();
                PartsFormManager.UpdateWindow();
                MainForm.changeUndoRedoMenu(jaldarelItemControl.canRedo(), jaldarelItemControl.canUndo());
            }
        }

        /// <summary>
        /// アイテム編集ラインを描画
        /// </summary>
        public void DrawEditLine()
        {
            // Each frame first copies the clean captured image into backBuffer, which erases the
            // previous frame's outlines without repainting the items, then draws the outlines and
            // blits the result to the visible area.
            if (editLineManager.EditLineArea().IsEmpty)
            {
                return;
            }

            if (capture == null) { return; }

            System.Windows.Forms.Control cntl = control.getPaintPanel();

            // The drawing goes straight to the panel outside a paint event, so the next Refresh,
            // at the latest the one in OnMouseUp, replaces it.
            using (Graphics g = cntl.CreateGraphics())
            {
                using (Graphics gr = Graphics.FromImage(backBuffer))
                {
                    gr.DrawImage(capture, 0, 0);
                    // The copied image starts at the panel position given by the absolute scroll
                    // offset, so it is blitted back at that same offset and covers exactly the
                    // visible area.
                    editLineManager.Print(gr, System.Math.Abs(control.AutoScrollPosition.X),
                         System.Math.Abs(control.AutoScrollPosition.Y));
                    IntPtr BufDC = g.GetHdc();
                    IntPtr MemDC = CreateCompatibleDC(BufDC);
                    // GetHbitmap makes a new GDI bitmap on each call, so it is selected out again
                    // and deleted once the copy is done.
                    IntPtr hBmp = backBuffer.GetHbitmap();
                    IntPtr hOldBmp = SelectObject(MemDC, hBmp);
                    BitBlt(BufDC, System.Math.Abs(control.AutoScrollPosition.X),
                        System.Math.Abs(control.AutoScrollPosition.Y),
                        backBuffer.Width, backBuffer.Height, MemDC, 0, 0, SRCCOPY);
                    SelectObject(MemDC, hOldBmp);
                    DeleteObject(hBmp);
                    DeleteDC(MemDC);
                    g.ReleaseHdc(BufDC);
                }
            }
        }

        /// <summary>
        /// 現在の画面をキャプチャする。
        /// </summary>
        public void CaptureDisplay()
        {
            // Bitmaps from an earlier press are disposed before new ones are made, so at most one
            // pair exists at a time.
            if (capture != null)
            {
                capture.Dispose();
                capture = null;
            }

            if (backBuffer != null)
            {
                backBuffer.Dispose();
                backBuffer = null;
            }

            System.Windows.Forms.Control cntl = control.getPaintPanel();

            using (Graphics g = cntl.CreateGraphics())
            {
                // Both bitmaps take the client size at the moment of the press; backBuffer matches
                // capture so that DrawEditLine can copy one onto the other.
                capture = new Bitmap(control.ClientSize.Width, control.ClientSize.Height);

                backBuffer = new Bitmap(control.ClientSize.Width, control.ClientSize.Height);

                using (Graphics gr = Graphics.FromImage(capture))
                {
                    // While a Graphics has its HDC taken it cannot be drawn with, so both handles
                    // are released right after the copy and before the using blocks dispose the
                    // Graphics.
                    IntPtr BufDC = g.GetHdc();
                    IntPtr MemDC = gr.GetHdc();
                    // 画像をキャプチャ
                    BitBlt(MemDC, 0, 0, control.Width, control.Height, BufDC, System.Math.Abs(control.AutoScrollPosition.X),
                                System.Math.Abs(control.AutoScrollPosition.Y), SRCCOPY);
                    g.ReleaseHdc(BufDC);
                    gr.ReleaseHdc(MemDC);
                }
            }
        }

        /// <summary>
        /// 面付け設定のページサイズからの倍率を計算
        /// </summary>
        /// <returns></returns>
        public float calcScaleFromWindowSize()
        {
            // ウィンドウサイズ取得
            int w = control.ClientSize.Width - 3;
            if (!control.VerticalScroll.Visible)
            {
                w = w - ( new VScrollBar()).Width;
            }

            int h = control.ClientSize.Height - 3;
            if (!control.HorizontalScroll.Visible)
            {
                h = h - ( new HScrollBar()).Height;
            }

            // The page size is converted from millimetres to pixels at scale 1.0, giving the
            // page's size at 100 %.
            int perWindow_w = Util.ConvertMilMeterXToPixcelX(jaldarelItemControl.Page.BaseItem.SIZE.Width, 1.0f);
            int perWindow_h = Util.ConvertMilMeterYToPixcelY(jaldarelItemControl.Page.BaseItem.SIZE.Height, 1.0f);

            float w2 = (float)w / (float)perWindow_w;
            float h2 = (float)h / (float)perWindow_h;

            // The smaller ratio is returned so that the page fits in both directions. For example,
            // a width of 800 over 400 gives 2.0 and a height of 600 over 500 gives 1.2, so 1.2 is
            // returned.
            float dist = w2;
            if (w2 > h2)
            {
                dist = h2;
            }
            return dist;
        }
    }
}
