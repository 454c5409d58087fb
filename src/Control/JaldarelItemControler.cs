/*
 * Keeps one page's layout items and applies every edit the designer makes to them. Top-level items
 * sit in a table keyed by each item's Index as a string, and items inside blocks are held by their
 * block instead. Editing methods such as create, move, resize, copy, group, layer, convert and
 * align change the items and take before and after snapshots through updateUndoRedoList. They
 * register those snapshots with the shared undo controller and set EditFlg. Most lookups rebuild a
 * sorted list from the table on each call. Paint draws background, page, items and frames in that
 * order, and Save and Load hand the page and top-level items to FileManager.
 */
using TorviTra.Common;
using TorviTra.Control;
using TorviTra.Enum;
using TorviTra.Item;
using TorviTra.Item.Dto;
using TorviTra.View;
using Project.Item.Dto;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorviTra.Enums;

namespace TorviTra.Control
{
    /// <summary>
    /// DTF部品制御クラス。
    /// </summary>
    public class JaldarelItemControler
    {
        /// <summary>
        /// 印刷領域。
        /// </summary>
        public JaldarelPage Page { get; set; }

        /// <summary>
        /// 縮尺。
        /// </summary>
        public float Scale { get; set; }

        /// <summary>
        /// 印刷領域のサイズ。
        /// </summary>
        public Size Size { 
            // Each read calls getClientSize, which also updates the remembered maximum client
            // size, so reading Size changes what later calls return.
            get {
                return getClientSize();
            }
        }

        /// <summary>
        /// 下地画像の管理クラス。
        /// </summary>
        public ShitajiImageManager ShitajiImageManager { get; set; }

        /// <summary>
        /// アンドゥ制御クラス。
        /// </summary>
        public UndoRedoControler undoRedoControler { get; set; }

        /// <summary>
        /// 編集フラグ。
        /// </summary>
        public bool EditFlg { get; set; }

        /// <summary>
        /// Set while the last Paint went to a printer; the next screen Paint sees it, refreshes
        /// every item's screen information once with UpdateAllInfo and clears it.
        /// </summary>
        public bool DrawPrinterFlg { get; set; }

        /// <summary>
        /// Paint frames this item in blue and selectYItem in green; when both are set and share an
        /// Index, it draws one teal frame instead.
        /// </summary>
        public JaldarelItemBase selectXItem { get; set; }

        /// <summary>
        /// Counterpart of selectXItem, framed in green by Paint unless it has the same Index as
        /// selectXItem.
        /// </summary>
        public JaldarelItemBase selectYItem { get; set; }

        /// <summary>
        /// DTF部品テーブル。
        /// </summary>
        private Dictionary<string, JaldarelItemBase> itemTable = new Dictionary<string, JaldarelItemBase>();

        /// <summary>
        /// Largest client size seen so far, in pixels; getClientSize only lets it grow, except when
        /// Scale differs from maxClientScale, in which case it is reset to the current content
        /// size.
        /// </summary>
        private Size maxClientSize = new Size();

        /// <summary>
        /// Scale in force at the last getClientSize call; it starts at 0, so the first call with a
        /// nonzero Scale counts as a scale change.
        /// </summary>
        private float maxClientScale = 0f;

        /// <summary>
        /// Builds an empty controller with a fresh page, background image manager and undo
        /// controller bound to this instance; Scale is not assigned here, so it still holds 0 when
        /// the initial maxClientSize is computed.
        /// </summary>
        public JaldarelItemControler()
        {
            // 印刷領域を初期化。
            Page = new JaldarelPage(new JaldarelPageDto(0, 0, 9100, 5500, 0, PageDirectionEnum.ALIGN, 0));
            ShitajiImageManager = new ShitajiImageManager();
            // アンドゥ制御を初期化。
            undoRedoControler = new UndoRedoControler(this);
            // いくつかのプロパティを初期化。
            Page.BaseItem.ItemName = "Page";
            EditFlg = false;
            DrawPrinterFlg = false;
            // ウィンドウのサイズを初期化。
            maxClientSize.Width = Util.ConvertMilMeterXToPixcelX(Page.BaseItem.SIZE.Width, Scale);
            maxClientSize.Height = Util.ConvertMilMeterYToPixcelY(Page.BaseItem.SIZE.Height, Scale);
        }

        /// <summary>
        /// リソース解放。
        /// </summary>
        public void Dispose()
        {
            // The background image manager may be shared with a controller made by
            // createViewItemControler, so disposing either controller disposes the shared one.
            ShitajiImageManager.Dispose();
        }

        /// <summary>
        /// ビューアーの部品管理クラスを新規作成する。
        /// </summary>
        /// <returns></returns>
        public JaldarelItemControler createViewItemControler()
        {
            JaldarelItemControler newItemControler = new JaldarelItemControler();
            // The view controller shares the background image manager and undo controller with
            // this one, but gets its own copies of the items and of the blocks' children; each copy
            // keeps the original's base data object, so changes to that data show up in both.
            newItemControler.Page = new JaldarelPage(Page.BaseItem);
            newItemControler.ShitajiImageManager = ShitajiImageManager;
            newItemControler.undoRedoControler = undoRedoControler;
            newItemControler.Scale = Scale;

            // Top-level items are copied in CLICK order; each copy has a null parent, so add with
            // childFlg false puts it straight into the new table instead of searching for a block.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                newItemControler.add(createViewItem(item, null), false);
            }
            return newItemControler;
        }

        /// <summary>
        /// 表示用に部品とその子供をコピーする。
        /// </summary>
        /// <param name="item">コピーする部品。</param>
        /// <param name="parentItem">コピー先の親ブロック。</param>
        /// <returns></returns>
        private JaldarelItemBase createViewItem(JaldarelItemBase item, JaldarelItemBase parentItem)
        {
            JaldarelItemBase viewItem = copy(item, Scale);
            viewItem.BaseItem = item.BaseItem;
            viewItem.ParentItem = parentItem;
            // The tree is rebuilt depth-first: each child is copied by a recursive call that
            // points it at the new parent copy, then attached with AddItemDirect.
            foreach (JaldarelItemBase childItem in item.ChildItemList)
            {
                viewItem.AddItemDirect(createViewItem(childItem, viewItem));
            }
            return viewItem;
        }

        #region 各要素の入力制御

        /// <summary>
        /// アンドゥ登録。
        /// </summary>
        /// <param name="command"></param>
        /// <param name="newData"></param>
        /// <param name="oldData"></param>
        public void RegistUndoRedo(CommandEnum command, List<JaldarelItemBase> newData, List<JaldarelItemBase> oldData) {
            // Registers with the shared undo controller and marks the document as edited; most
            // methods below call undoRedoControler.Regist directly and set EditFlg themselves.
            undoRedoControler.Regist(command, newData, oldData);
            EditFlg = true;
        }
        /// <summary>
        /// 仮に一つ前の状態に戻す。
        /// </summary>
        /// <returns></returns>
        public bool Undo()
        {
            // Delegates to the undo controller and returns its result; EditFlg is left unchanged
            // by undo and redo.
            return undoRedoControler.Undo();
        }
        /// <summary>
        /// 仮に一つ先の状態に戻す。
        /// </summary>
        /// <returns></returns>
        public bool Redo()
        {
            return undoRedoControler.Redo();
        }
        /// <summary>
        /// 文字部品を作成する。
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="koteiFlg"></param>
        public void createJaldarelString(Rectangle drawRect, bool koteiFlg)
        {
            JaldarelStringDto itemDto = null;
            Point point = new Point();
            Size size = new Size();
            // グリッドマネージャ。
            GridManager gridManager = GridManager.getInstance();
            // フォントマネージャ。
            FontManager fontManager = FontManager.getInstance();

            // koteiFlg true makes a fixed string item and false a variable one; JaldarelVStringDto
            // is assignable to JaldarelStringDto, so one variable holds either.
            if (koteiFlg)
            {
                itemDto = new JaldarelStringDto();
                itemDto.ItemName = getItemName("STSTRING");
            }
            else
            {
                itemDto = new JaldarelVStringDto();
                itemDto.ItemName = getItemName("VARSTRING");
            }
            // The drawn rectangle arrives in screen units. Each value goes through the Util pixel
            // conversion, is divided by Scale and truncated to int, then is passed to the grid
            // manager's nearest-grid-line conversion. For example, a converted value of 500 at
            // Scale 2.5 becomes 200 before grid snapping.
            point.X = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.X) / (decimal)Scale);
            point.X = gridManager.convertNeerGridLineXValue(point.X);
            point.Y = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Y) / (decimal)Scale);
            point.Y = gridManager.convertNeerGridLineYValue(point.Y);

            size.Width = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.Width) / (decimal)Scale);
            size.Width = gridManager.convertNeerGridLineXValue(size.Width);
            size.Height = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Height) / (decimal)Scale);
            size.Height = gridManager.convertNeerGridLineYValue(size.Height);

            itemDto.POS = point;
            itemDto.SIZE = size;
            itemDto.ALINEMENT = 6;

            JaldarelString item = null;
            if (koteiFlg)
            {
                itemDto.String = "文字部品";
                item = new JaldarelString(itemDto, Scale);
            }
            else
            {
                itemDto.String = "可変な文字列部品";
                item = new JaldarelVString((JaldarelVStringDto)itemDto, Scale);
            }
            // The new item goes one above the highest top-level ZOrder and starts selected; its
            // three font numbers come from the font manager's defaults.
            item.ZOrder = getMaxZOder();
            item.Selecting = true;
            item.BaseItem.FontNOJ = fontManager.getDefaultWabunFontNo();
            item.BaseItem.FontNOE = fontManager.getDefaultOubunFontNo();
            item.BaseItem.FontNON = fontManager.getDefaultSujiFontNo();
            // add with childFlg true places the new item inside the frontmost unselected top-level
            // block containing its X and Y, or in the table when none does.
            add(item);
            List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
            updateUndoRedoList(item, updateList);
            // An ADD entry uses the same snapshot list as both the new and the old data.
            undoRedoControler.Regist(CommandEnum.ADD, updateList, updateList);
            EditFlg = true;
        }

        /// <summary>
        /// ブロック部品を作成する。
        /// </summary>
        /// <param name="drawRect"></param>
        public JaldarelBlock createBlock(Rectangle drawRect)
        {
            JaldarelBlockDto itemDto = new JaldarelBlockDto();
            Point point = new Point();
            Size size = new Size();
            // グリッドマネージャ。
            GridManager gridManager = GridManager.getInstance();

            // Blocks cannot nest: when getOnBlock finds a block at the drawn rectangle's top-left
            // corner, the user is told and null is returned without creating anything.
            if (getOnBlock(drawRect.Left, drawRect.Top) != null)
            {
                JaldarelMessageBox.Show("ブロック部品の中にブロックは配置出来ません。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            itemDto.ItemName = getItemName("BLOCK");
            point.X = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.X) / (decimal)Scale);
            point.X = gridManager.convertNeerGridLineXValue(point.X);
            point.Y = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Y) / (decimal)Scale);
            point.Y = gridManager.convertNeerGridLineYValue(point.Y);

            size.Width = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.Width) / (decimal)Scale);
            size.Width = gridManager.convertNeerGridLineXValue(size.Width);
            size.Height = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Height) / (decimal)Scale);
            size.Height = gridManager.convertNeerGridLineYValue(size.Height);
            itemDto.POS = point;
            itemDto.SIZE = size;

            JaldarelBlock item = null;
            item = new JaldarelBlock(itemDto, Scale);
            item.ZOrder = getMaxZOder();
            item.Selecting = true;
            add(item);
            List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
            updateUndoRedoList(item, updateList);
            undoRedoControler.Regist(CommandEnum.ADD, updateList, updateList);
            EditFlg = true;
            // The returned block has already been added and registered for undo.
            return item;
        }

        /// <summary>
        /// ブロック部品を作成する。
        /// </summary>
        /// <param name="drawRect"></param>
        public JaldarelBlock createBlock2(Rectangle drawRect)
        {
            JaldarelBlockDto itemDto = new JaldarelBlockDto();
            Point point = new Point();
            Size size = new Size();
            // グリッドマネージャ。
            GridManager gridManager = GridManager.getInstance();
            itemDto.ItemName = getItemName("BLOCK");
            // Unlike createBlock, the rectangle is already in base-data coordinates and is only
            // snapped to the grid, with no pixel conversion or division by Scale.
            point.X = drawRect.X;
            point.X = gridManager.convertNeerGridLineXValue(point.X);
            point.Y = drawRect.Y;
            point.Y = gridManager.convertNeerGridLineYValue(point.Y);

            size.Width = drawRect.Width;
            size.Width = gridManager.convertNeerGridLineXValue(size.Width);
            size.Height = drawRect.Height;
            size.Height = gridManager.convertNeerGridLineYValue(size.Height);
            itemDto.POS = point;
            itemDto.SIZE = size;

            JaldarelBlock item = null;
            item = new JaldarelBlock(itemDto, Scale);
            item.ZOrder = getMaxZOder();
            item.Selecting = true;
            // Added with childFlg false and no parent, so the block lands in the table directly;
            // no undo entry is registered here, leaving that to the caller.
            add(item, false);
            return item;
        }

        /// <summary>
        /// 選択アイテムをブロックとして作成する。
        /// </summary>
        public void createBlockBySelectItems()
        {
            // Refuses when any selected item already sits in a block, since grouping it would nest
            // one block in another.
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            foreach(JaldarelItemBase selectItem in selectItemList)
            {
                if (selectItem.ParentItem is JaldarelBlock)
                {
                    JaldarelMessageBox.Show("ブロック部品の中にブロックは配置出来ません。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The new block's rectangle is the bounding box of the selection in base-data units,
            // offset by all ancestors of the first selected item. For example, selected items
            // spanning X 100 to 400 and Y 50 to 250 give a block at (100, 50) sized 300 by 200.
            int top = GetTopPosFromSelectItem(true);
            int left = GetLeftPosFromSelectItem(true);
            int width = GetRightPosFromSelectItem(true) - left;
            int height = GetBottomPosFromSelectItem(true) - top;
            Rectangle drawRect = new Rectangle(left, top, width, height);

            List<JaldarelItemBase> selectUpdateList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> newUpdateList = new List<JaldarelItemBase>();
            JaldarelBlock block = createBlock2(drawRect);
            // Moves the selection into the block, dissolving any selected blocks and collecting
            // their snapshots; the block's own snapshot is taken afterwards so it includes its new
            // children.
            changeParentItem(selectItemList, block, null, newUpdateList);
            updateUndoRedoList(block, newUpdateList);
            updateUndoRedoList(block, selectUpdateList);
            undoRedoControler.Regist(CommandEnum.CREATE_BLOCK, newUpdateList, newUpdateList);
            EditFlg = true;
        }

        /// <summary>
        /// 選択アイテムの親ブロック情報を変更する。
        /// </summary>
        private void changeParentItem(List<JaldarelItemBase> itemList, JaldarelBlock parentItem, JaldarelBlock oldParentItem, List<JaldarelItemBase> undoItemList)
        {
            // A selected block is not nested. Its snapshot is taken, its children are moved into
            // the new parent with the block passed as their old parent, and the block itself is
            // deleted.
            foreach (JaldarelItemBase selectItem in itemList)
            {
                if (selectItem is JaldarelBlock)
                {
                    updateUndoRedoList(selectItem, undoItemList);
                    changeParentItem(selectItem.getItemList(SortTypeEnum.DRAW), parentItem, (JaldarelBlock)selectItem, undoItemList);
                    delete(selectItem);
                }
                else
                {
                    // ZOrder is saved and written back after AddItem, so the item keeps its
                    // stacking value inside the new block. The item is taken out of its old block,
                    // or out of the table when it has none, and ends unselected.
                    int zorder = selectItem.ZOrder;
                    if (oldParentItem != null)
                    {
                        oldParentItem.DeleteItem(selectItem);
                    }
                    else
                    {
                        delete(selectItem);
                    }
                    parentItem.AddItem(selectItem, false);
                    selectItem.ZOrder = zorder;
                    selectItem.Selecting = false;
                }
            }
        }

        /// <summary>
        /// 選択アイテムをブロックとして解除する。
        /// </summary>
        public void releaseBlockBySelectItems()
        {
            // Each selected item is snapshotted before and after; items with no parent are only
            // snapshotted, so the MODIFY entry lists them unchanged.
            List<JaldarelItemBase> selectUpdateList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> newUpdateList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            Point point;
            foreach (JaldarelItemBase selectItem in selectItemList)
            {
                updateUndoRedoList(selectItem, selectUpdateList);
                if (selectItem.ParentItem != null)
                {
                    // GetPoint with count 1 adds the parent's position to the item's own, giving
                    // the position relative to the grandparent. For example, an item at (100, 200)
                    // in a block at (1000, 500) moves out to (1100, 700).
                    point = GetPoint(selectItem, 1);
                    selectItem.ParentItem.DeleteItem(selectItem);
                    // The item's new parent is the former parent's own parent; when that is null
                    // the item goes into the table below.
                    selectItem.ParentItem = selectItem.ParentItem.ParentItem;
                    selectItem.BaseItem.POS = point;
                    selectItem.UpdateInfoToBaseItem();
                    // The new ZOrder is one above the highest top-level item, even when the item
                    // lands in a grandparent block.
                    selectItem.ZOrder = getMaxZOder();
                    if (selectItem.ParentItem != null)
                    {
                        selectItem.ParentItem.AddItem(selectItem, false);
                    }
                    else
                    {
                        addDirect(selectItem);
                    }
                }
                updateUndoRedoList(selectItem, newUpdateList);
            }
            undoRedoControler.Regist(CommandEnum.MODIFY, newUpdateList, selectUpdateList);
            EditFlg = true;
        }

        /// <summary>
        /// 選択アイテム内のブロックのみ削除する。
        /// </summary>
        public void deleteBlockOnly()
        {
            // Only selected blocks are affected; other selected items are skipped. Each block's
            // snapshot, taken before any change, serves as both new and old data of the
            // DELETE_BLOCK entry.
            List<JaldarelItemBase> selectUpdateList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            Point point;
            foreach (JaldarelItemBase selectItem in selectItemList)
            {
                if (selectItem is JaldarelBlock)
                {
                    updateUndoRedoList(selectItem, selectUpdateList);
                    foreach (JaldarelItemBase loopItem in selectItem.getItemList(SortTypeEnum.DRAW))
                    {
                        // Each child is made relative to the block's parent by adding the block's
                        // position. It is then placed in that parent, or in the table at top
                        // level, with a ZOrder above the top-level maximum.
                        point = GetPoint(loopItem, 1);
                        loopItem.ParentItem.DeleteItem(loopItem);
                        loopItem.ParentItem = selectItem.ParentItem;
                        loopItem.BaseItem.POS = point;
                        loopItem.UpdateInfoToBaseItem();
                        loopItem.ZOrder = getMaxZOder();
                        if (selectItem.ParentItem != null)
                        {
                            selectItem.ParentItem.AddItem(loopItem, false);
                        }
                        else
                        {
                            addDirect(loopItem);
                        }
                    }
                    // The emptied block is removed last, after all of its children have been
                    // re-homed.
                    delete(selectItem);
                }
            }
            undoRedoControler.Regist(CommandEnum.DELETE_BLOCK, selectUpdateList, selectUpdateList);
            EditFlg = true;
        }

        /// <summary>
        /// 罫線を作成する。
        /// </summary>
        /// <param name="drawRect"></param>
        public void createRuledLine(Rectangle drawRect)
        {
            // Ruled lines start with fixed line width and type values, then go through the same
            // pixel conversion and grid snapping as the string items.
            JaldarelRuledLineDto itemDto = new JaldarelRuledLineDto();
            // グリッドマネージャ。
            GridManager gridManager = GridManager.getInstance();
            Point point = new Point();
            Size size = new Size();
            itemDto.ItemName = getItemName("RULEDLINE");
            itemDto.RLINE_WIDTH = 100;
            itemDto.RLINE_TYPE = 0;
            point.X = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.X) / (decimal)Scale);
            point.X = gridManager.convertNeerGridLineXValue(point.X);
            point.Y = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Y) / (decimal)Scale);
            point.Y = gridManager.convertNeerGridLineYValue(point.Y);
            size.Width = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.Width) / (decimal)Scale);
            size.Width = gridManager.convertNeerGridLineXValue(size.Width);
            size.Height = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Height) / (decimal)Scale);
            size.Height = gridManager.convertNeerGridLineYValue(size.Height);
            itemDto.POS = point;
            itemDto.SIZE = size;
            JaldarelRuledLine item = new JaldarelRuledLine(itemDto, Scale);
            item.ZOrder = getMaxZOder();
            item.Selecting = true;
            add(item);
            List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
            updateUndoRedoList(item, updateList);
            undoRedoControler.Regist(CommandEnum.ADD, updateList, updateList);
            EditFlg = true;
        }
        /// <summary>
        /// 画像部品を作成する。
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="koteiFlg"></param>
        public void createPicture(Rectangle drawRect, bool koteiFlg)
        {
            JaldarelPictureDto itemDto = null;
            // グリッドマネージャ。
            GridManager gridManager = GridManager.getInstance();
            Point point = new Point();
            Size size = new Size();

            // koteiFlg chooses a fixed or a variable picture. For both, the file name starts empty
            // and the auto-size flags start at 0.
            if (koteiFlg)
            {
                itemDto = new JaldarelPictureDto();
                itemDto.ItemName = getItemName("STPICTURE");
            }
            else
            {
                itemDto = new JaldarelVPictureDto();
                itemDto.ItemName = getItemName("VARPICTURE");
            }
            itemDto.PICFNAME = "";
            itemDto.DROWMODE = 2;
            point.X = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.X) / (decimal)Scale);
            point.X = gridManager.convertNeerGridLineXValue(point.X);
            point.Y = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Y) / (decimal)Scale);
            point.Y = gridManager.convertNeerGridLineYValue(point.Y);

            size.Width = (int)(Util.ConvertPixcelXToMilMeterX(drawRect.Width) / (decimal)Scale);
            size.Width = gridManager.convertNeerGridLineXValue(size.Width);
            size.Height = (int)(Util.ConvertPixcelYToMilMeterY(drawRect.Height) / (decimal)Scale);
            size.Height = gridManager.convertNeerGridLineYValue(size.Height);
            itemDto.POS = point;
            itemDto.SIZE = size;

            JaldarelPicture item = null;
            itemDto.AUTOSIZEX = 0;
            itemDto.AUTOSIZEY = 0;
            if (koteiFlg)
            {
                item = new JaldarelPicture(itemDto, Scale);
            }
            else
            {
                item = new JaldarelVPicture((JaldarelVPictureDto)itemDto, Scale);
            }
            item.ZOrder = getMaxZOder();
            item.Selecting = true;
            add(item);
            List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
            updateUndoRedoList(item, updateList);
            undoRedoControler.Regist(CommandEnum.ADD, updateList, updateList);
            EditFlg = true;
        }
        /// <summary>
        /// 指定エリア内の部品を選択状態にする。
        /// </summary>
        /// <param name="rc"></param>
        public void selectItemList(Rectangle rc)
        {
            // Only top-level items are tested against the rectangle, and matches are added to the
            // current selection without clearing the rest.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.IsRangedRectangle(rc))
                {
                    item.Selecting = true;
                }
            }
        }
        /// <summary>
        /// 選択アイテムを更新する。
        /// </summary>
        /// <param name="itemList">対象アイテムリスト。</param>
        /// <param name="addx">横移動量。</param>
        /// <param name="addy">縦移動量。</param>
        public void UpdateSelectItem(List<JaldarelItemBase> itemList, int addx, int addy)
        {
            // Shifts each item's base-data position by addx and addy directly, with no grid
            // snapping or unit conversion, and records one MOVE entry with after and before
            // snapshots.
            List<JaldarelItemBase> updateBeforeList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> updateAfterList = new List<JaldarelItemBase>();

            foreach (JaldarelItemBase item in itemList)
            {
                updateUndoRedoList(item, updateBeforeList);
                Point baseitempoint = item.BaseItem.POS;
                Point pdto = new Point();
                pdto.X = baseitempoint.X + addx;
                pdto.Y = baseitempoint.Y + addy;
                item.BaseItem.POS = pdto;
                item.UpdateInfoToBaseItem();
                updateUndoRedoList(item, updateAfterList);
            }
            undoRedoControler.Regist(CommandEnum.MOVE, updateAfterList, updateBeforeList);
            EditFlg = true;
        }
        /// <summary>
        /// 選択アイテムを更新する。
        /// </summary>
        public void StartUpdateSelectItem(List<JaldarelItemBase> itemList, EditLineManager editLineManager, bool ctrlFlg, bool shiftFlg, int x, int y)
        {
            // Runs the drag update and then refreshes the parts window so it shows the new
            // positions.
            UpdateSelectItem(itemList, editLineManager, ctrlFlg, shiftFlg, x, y);
            PartsFormManager.UpdateWindow();
        }
        /// <summary>
        /// 選択アイテムを更新する。
        /// </summary>
        public void UpdateSelectItem(List<JaldarelItemBase> itemList, EditLineManager editLineManager, bool ctrlFlg, bool shiftFlg, int x, int y)
        {
            // Applies one drag, using the pixel move and resize deltas from the edit line manager.
            // Selected items are moved or resized with grid snapping, and unselected items tied to
            // a moved item by an offset edit line follow it. Ctrl with a pure move copies instead,
            // and Shift with a pure move re-parents into the block under (x, y). One undo entry is
            // registered at the end.
            bool copyFlg = false;
            bool moveBlockFlg = false;
            List<JaldarelItemBase> copyItemList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> moveItemList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> updateBeforeList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> updateAfterList = new List<JaldarelItemBase>();

            int addX = editLineManager.MoveX;
            int addY = editLineManager.MoveY;
            int editWidth = editLineManager.EditWidth;
            int editHeight = editLineManager.EditHeight;

            float ratio;

            JaldarelItemBase loopItem;
            JaldarelItemBase item;
            GridManager gridManager;
            int moveX;
            int moveY;
            int addW;
            int addH;
            // x1 and y1 stay -1 until the first item is snapped in that axis. They then hold 1
            // when snapping raised the value and 0 otherwise, and later items reuse that flag.
            int x1 = -1;
            int y1 = -1;
            int gridSpace = 5;
            JaldarelBlock moveParentItem = null;
            // Copying and re-parenting apply only to a pure move, with no change in width or
            // height.
            if ((addX != 0 || addY != 0) && editWidth == 0 && editHeight == 0)
            {
                if (ctrlFlg)
                {
                    copyFlg = true;
                }
                if (shiftFlg)
                {
                    moveBlockFlg = true;
                    // Re-parenting is cancelled when the target block is itself selected, or when
                    // a selected item already belongs to it; a null target means moving out of
                    // blocks to the top level.
                    moveParentItem = getOnBlock(x, y);
                    if (moveParentItem != null && moveParentItem.Selecting)
                    {
                        moveBlockFlg = false;
                    }
                    else
                    {
                        // When a selected block would be dropped onto another block, the method
                        // shows a message and returns before anything moves.
                        foreach (JaldarelItemBase itemBase in itemList)
                        {
                            loopItem = itemBase;
                            if (loopItem.Selecting)
                            {
                                if (loopItem.ParentItem == moveParentItem)
                                {
                                    moveBlockFlg = false;
                                    break;
                                }
                                else if (moveParentItem != null)
                                {
                                    if (loopItem is JaldarelBlock)
                                    {
                                        JaldarelMessageBox.Show("ブロック部品の中にブロックは配置出来ません。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            gridManager = GridManager.getInstance();
            // Deltas are converted to base-data units once for all items. gridSpace is the
            // base-data length of 5 pixels, used below to keep a left or top edge from reaching
            // the opposite edge.
            moveX = (int)(Util.ConvertPixcelXToMilMeterX(addX) / (decimal)Scale);
            moveY = (int)(Util.ConvertPixcelYToMilMeterY(addY) / (decimal)Scale);
            addW = (int)(Util.ConvertPixcelYToMilMeterY(editWidth) / (decimal)Scale);
            addH = (int)(Util.ConvertPixcelYToMilMeterY(editHeight) / (decimal)Scale);
            gridSpace = (int)(Util.ConvertPixcelYToMilMeterY(5) / (decimal)Scale);

            foreach (JaldarelItemBase itemBase in itemList)
            {
                loopItem = itemBase;
                item = loopItem;

                // 移動元ブロック部品の場合。
                if (item.MoveParentFlg)
                {
                    // Items already re-parented by an earlier move loop carry MoveParentFlg and
                    // are skipped.
                    continue;
                }

                // ブロック部品の場合。
                if (item.ParentFlg)
                {
                    // A block's children are handled by a recursive call before the block itself;
                    // that call registers its own undo entry, separate from this one.
                    UpdateSelectItem(item.getItemList(SortTypeEnum.CLICK), editLineManager, ctrlFlg, shiftFlg, x, y);
                }

                if (item.Selecting)
                {
                    Point itemPos = item.BaseItem.POS;
                    Size itemSize = item.BaseItem.SIZE;
                    // The before snapshot is taken from the original even when a copy is made
                    // below.
                    updateUndoRedoList(item, updateBeforeList);

                    // コピー作業。
                    if (copyFlg)
                    {
                        // With copyFlg the copy, not the original, receives the new position and
                        // size. If copy returns null for an unhandled type, the original is edited
                        // instead and copying is switched off for the rest of this call.
                        item = copy(loopItem, Scale);
                        if (item == null)
                        {
                            item = loopItem;
                            copyFlg = false;
                        }
                    }

                    // 比率固定の場合に計算。
                    // Every item starts from the dragged deltas; the ratio below adjusts them per item.
                    editWidth = editLineManager.EditWidth;
                    editHeight = editLineManager.EditHeight;
                    // With XYRatio 1, a delta given only in height derives the width from the
                    // item's width-to-height ratio, and the reverse. For example, an item 200 by
                    // 100 dragged 10 taller gets 20 wider.
                    if (item.BaseItem.XYRatio == 1)
                    {
                        float yoko = (float)itemSize.Width / (float)itemSize.Height;
                        float tateyoko = (float)itemSize.Height / (float)itemSize.Width;

                        if (editWidth == 0)
                        {
                            editWidth = (int)(editHeight * yoko);
                        }
                        if (editHeight == 0)
                        {
                            editHeight = (int)(editWidth * tateyoko);
                        }
                    }

                    // The displayed width and height absorb the deltas; a side that was resized is
                    // held at no less than 5 so the item cannot collapse.
                    item.Width += editWidth;
                    if (editWidth != 0)
                    {
                        if (item.Width < 5)
                        {
                            item.Width = 5;
                        }
                    }
                    item.Height += editHeight;
                    if (editHeight != 0)
                    {
                        if (item.Height < 5)
                        {
                            item.Height = 5;
                        }
                    }
                    if (addX != 0)
                    {
                        // When resizing from the left, max keeps the left edge at least gridSpace
                        // short of the right edge. For example, X 1000, width 300 and gridSpace 20
                        // give max 1280, so a move of 400 stops at 1280 instead of 1400.
                        int max = itemPos.X + itemSize.Width - gridSpace;
                        itemPos.X = itemPos.X + moveX;
                        if (itemPos.X >= max && editWidth != 0)
                        {
                            itemPos.X = max;
                        }
                        // With grid snapping on, the first item is snapped with
                        // convertNeerGridLineXValue, which records whether snapping raised the
                        // value. Every later item in this call passes that same flag to
                        // containsGridLineMiniXValue.
                        if (gridManager.OnGridLine)
                        {
                            if (x1 != -1)
                            {
                                itemPos.X = gridManager.containsGridLineMiniXValue(itemPos.X, x1);
                            }
                            else
                            {
                                int x0 = itemPos.X;
                                itemPos.X = gridManager.convertNeerGridLineXValue(itemPos.X);
                                if (x0 < itemPos.X)
                                {
                                    x1 = 1;
                                }
                                else
                                {
                                    x1 = 0;
                                }
                            }
                        }
                        item.X = Util.ConvertMilMeterXToPixcelX(itemPos.X, Scale);
                    }
                    // The vertical case mirrors the horizontal one, using moveY, the height,
                    // gridSpace and y1.
                    if (addY != 0)
                    {
                        int max = itemPos.Y + itemSize.Height - gridSpace;
                        itemPos.Y = itemPos.Y + moveY;
                        if (itemPos.Y >= max && editHeight != 0)
                        {
                            itemPos.Y = max;
                        }
                        if (gridManager.OnGridLine)
                        {
                            if (y1 != -1)
                            {
                                itemPos.Y = gridManager.containsGridLineMiniYValue(itemPos.Y, y1);
                            }
                            else
                            {
                                int y0 = itemPos.Y;
                                itemPos.Y = gridManager.convertNeerGridLineYValue(itemPos.Y);
                                if (y0 < itemPos.Y)
                                {
                                    y1 = 1;
                                }
                                else
                                {
                                    y1 = 0;
                                }
                            }
                        }
                        item.Y = Util.ConvertMilMeterYToPixcelY(itemPos.Y, Scale);
                    }
                    // Only a resized side recomputes the base-data size from the displayed size;
                    // with snapping on, the size is snapped and the snapped value is written back
                    // to the display.
                    if (editWidth != 0)
                    {
                        itemSize.Width = (int)(Util.ConvertPixcelXToMilMeterX(item.Width) / (decimal)Scale);
                        if (gridManager.OnGridLine)
                        {
                            itemSize.Width = gridManager.convertNeerGridLineXValue(itemSize.Width);
                            item.Width = Util.ConvertMilMeterXToPixcelX(itemSize.Width, Scale);
                        }
                    }
                    if (editHeight != 0)
                    {
                        itemSize.Height = (int)(Util.ConvertPixcelYToMilMeterY(item.Height) / (decimal)Scale);
                        if (gridManager.OnGridLine)
                        {
                            itemSize.Height = gridManager.convertNeerGridLineYValue(itemSize.Height);
                            item.Height = Util.ConvertMilMeterYToPixcelY(itemSize.Height, Scale);
                        }
                    }
                    item.BaseItem.POS = itemPos;
                    item.BaseItem.SIZE = itemSize;

                    // For a copy, the original is deselected and the copy is held for insertion
                    // after the loop; a re-parented item is held for the move loop. Snapshots for
                    // these are taken later, not here.
                    if (copyFlg)
                    {
                        loopItem.Selecting = false;
                        copyItemList.Add(item);
                    }
                    if (moveBlockFlg)
                    {
                        moveItemList.Add(item);
                    }
                    if (!copyFlg && !moveBlockFlg)
                    {
                        // 比率固定の場合に計算。
                        if (loopItem.BaseItem.XYRatio == 1)
                        {
                            // For a picture with a fixed ratio and a loaded image, the height is
                            // recomputed from the width and TateYokoHi after grid snapping,
                            // overriding the snapped height. For example, width 400 and ratio 0.5
                            // give height 200.
                            if (loopItem is JaldarelPicture)
                            {
                                JaldarelPicture pic = (JaldarelPicture)loopItem;
                                if (pic.isLoad())
                                {
                                    ratio = pic.TateYokoHi;
                                    itemSize.Height = (int)(itemSize.Width * ratio);
                                    item.Height = Util.ConvertMilMeterYToPixcelY(itemSize.Height, Scale);
                                    item.BaseItem.SIZE = itemSize;
                                }
                            }
                        }
                        updateUndoRedoList(item, updateAfterList);
                    }
                }
                else
                {
                    // An unselected item follows only when the edit line manager holds an offset
                    // edit line for it; its position shifts by the move plus part of the resize,
                    // depending on its origin side.
                    if (editLineManager.ContainsOffsetItem(item))
                    {
                        updateUndoRedoList(item, updateBeforeList);

                        OffsetEditLine offsetEditLine = (OffsetEditLine)editLineManager.getEditLine(item.Index);
                        // コピー作業。
                        if (copyFlg)
                        {
                            item = copy(loopItem, Scale);
                            if (item == null)
                            {
                                item = loopItem;
                                copyFlg = false;
                            }
                        }

                        Point basePoint = new Point();
                        basePoint.X = item.BaseItem.POS.X;
                        basePoint.Y = item.BaseItem.POS.Y;

                        // X follows only when an offset object index is set: left adds just the
                        // move, center adds half the width change and right adds the full change.
                        // For example, moveX 20 and addW 100 give +20, +70 and +120.
                        if (offsetEditLine.OffsetXOBJIndex > 0)
                        {
                            switch (offsetEditLine.OffsetXORG)
                            {
                                case "left":
                                    basePoint.X = basePoint.X + moveX;
                                    break;
                                case "center":
                                    basePoint.X = basePoint.X + moveX + addW / 2;
                                    break;
                                case "right":
                                    basePoint.X = basePoint.X + moveX + addW;
                                    break;
                            }
                        }
                        if (offsetEditLine.OffsetYOBJIndex > 0)
                        {
                            switch (offsetEditLine.OffsetYORG)
                            {
                                case "top":
                                    basePoint.Y = basePoint.Y + moveY;
                                    break;
                                case "middle":
                                    basePoint.Y = basePoint.Y + moveY + addH / 2;
                                    break;
                                case "bottom":
                                    basePoint.Y = basePoint.Y + moveY + addH;
                                    break;
                            }
                        }

                        item.BaseItem.POS = basePoint;
                        item.UpdateInfoToBaseItem();
                        if (copyFlg)
                        {
                            loopItem.Selecting = false;
                            copyItemList.Add(item);
                        }
                        if (moveBlockFlg)
                        {
                            moveItemList.Add(item);
                        }
                        if (!copyFlg && !moveBlockFlg)
                        {
                            updateUndoRedoList(item, updateAfterList);
                        }
                    }
                }
            }
            // Copies are inserted in reverse order of collection. Each gets a fresh name from
            // getItemName and a ZOrder above the top-level maximum, and goes into the same parent
            // as its original.
            copyItemList.Reverse();
            foreach (JaldarelItemBase itemBase in copyItemList)
            {
                item = itemBase;
                item.BaseItem.ItemName = getItemName(item.BaseItem.ItemName);
                item.ZOrder = getMaxZOder();
                addForCopy(item, item.ParentItem);
                if (!moveBlockFlg)
                {
                    updateUndoRedoList(item, updateAfterList);
                }
            }
            // Re-parenting also runs in reverse order; an item already under the target block, or
            // the target block itself, stays where it is.
            moveItemList.Reverse();
            foreach (JaldarelItemBase itemBase in moveItemList)
            {
                item = itemBase;
                JaldarelBlock parentItem = (JaldarelBlock)item.ParentItem;
                if (moveParentItem != parentItem && moveParentItem != item)
                {
                    if (parentItem == null)
                    {
                        delete(item);
                    }
                    else
                    {
                        parentItem.DeleteItem(item);
                    }

                    // MoveParentFlg marks the item so the per-item loop skips it, as checked at
                    // the start of that loop.
                    item.MoveParentFlg = true;

                    int x2 = item.BaseItem.POS.X;
                    int y2 = item.BaseItem.POS.Y;

                    // Leaving a block for the top level adds the old block's position to make the
                    // position page-relative, while moving into a block keeps the position
                    // unchanged. For example, an item at (50, 60) in a block at (1000, 500)
                    // becomes (1050, 560).
                    if (parentItem != null && moveParentItem == null)
                    {
                        x2 += parentItem.BaseItem.POS.X;
                        y2 += parentItem.BaseItem.POS.Y;
                    }
                    Point basePoint = new Point();
                    basePoint.X = x2;
                    basePoint.Y = y2;
                    item.BaseItem.POS = basePoint;
                    item.X = Util.ConvertMilMeterXToPixcelX(x2, Scale);
                    item.Y = Util.ConvertMilMeterYToPixcelY(y2, Scale);
                    // At top level the item gets the highest ZOrder and goes straight into the
                    // table; otherwise the target block's AddItem places it.
                    if (moveParentItem == null)
                    {
                        item.ZOrder = getMaxZOder();
                        item.ParentItem = moveParentItem;
                        addDirect(item);
                    }
                    else
                    {
                        moveParentItem.AddItem(item, false);
                    }

                    updateUndoRedoList(item, updateAfterList);
                }
            }
            // copyFlg picks ADD, with the after list as both new and old data, over MOVE; copyFlg
            // may have been cleared in the loop when a copy failed.
            if (copyFlg)
            {
                undoRedoControler.Regist(CommandEnum.ADD, updateAfterList, updateAfterList);
            }
            else
            {
                undoRedoControler.Regist(CommandEnum.MOVE, updateAfterList, updateBeforeList);
            }
            EditFlg = true;
        }
        /// <summary>
        /// DTF部品をコピーする。
        /// </summary>
        /// <param name="dto">コピーする部品。</param>
        /// <param name="scale">縮尺。</param>
        /// <returns></returns>
        public JaldarelItemBase copy(JaldarelItemBase dto, float scale)
        {
            // The variable types are assignable to their fixed counterparts, as
            // createJaldarelString shows, so they are tested first; testing JaldarelString first
            // would copy a variable string as a fixed one. Any other type gives null.
            if (dto is JaldarelVString) {
                return ((JaldarelVString)dto).copy(scale);
            }
            if (dto is JaldarelString)
            {
                return ((JaldarelString)dto).copy(scale);
            }
            if (dto is JaldarelVPicture) {
                return ((JaldarelVPicture)dto).copy(scale);
            }
            if (dto is JaldarelPicture)
            {
                return ((JaldarelPicture)dto).copy(scale);
            }
            if (dto is JaldarelRuledLine)
            {
                return ((JaldarelRuledLine)dto).copy(scale);
            }
            if (dto is JaldarelBlock)
            {
                return((JaldarelBlock)dto).copy(scale);
            }
            return null;
        }

        /// <summary>
        /// DTF部品とその子供もコピーする。
        /// </summary>
        /// <param name="dto">コピーする部品。</param>
        /// <param name="scale">縮尺。</param>
        /// <returns></returns>
        public JaldarelItemBase copyEx(JaldarelItemBase dto, float scale)
        {
            // Copies the item, then gives the copy a new dictionary holding the same child
            // objects, so copy and original share children; for variable items the DB item is
            // carried over too. updateUndoRedoList uses this for snapshots.
            JaldarelItemBase itemBase = copy(dto, scale);
            itemBase.setChildItemList(new Dictionary<string, JaldarelItemBase>(dto.getChildItemList()));
            if(dto is JaldarelVPicture || dto is JaldarelVString)
            {
                // DB項目をコピー。
                ((IVItem)itemBase.BaseItem).DBitem = ((IVItem)dto.BaseItem).DBitem;
            }
            return itemBase;
        }

        /// <summary>
        /// 表示上の縮尺を変更する。
        /// </summary>
        public void UpdateScale(float zoom) {
            // Sets the scale on the controller and the page, then walks every top-level item and,
            // through the overload, the children of each item whose ParentFlg is set.
            Scale = zoom;
            Page.Scale = zoom;
            List<JaldarelItemBase> updateList = getItemList(SortTypeEnum.CLICK);
            UpdateScale(zoom, updateList);
        }

        /// <summary>
        /// 表示上の縮尺を変更する。
        /// </summary>
        public void UpdateScale(float zoom, List<JaldarelItemBase> itemList)
        {
            Scale = zoom;
            Page.Scale = zoom;
            foreach (JaldarelItemBase item in itemList)
            {
                // Block children are rescaled before the block itself; Scale and Page.Scale are
                // set again with the same value on each recursive call.
                if (item.ParentFlg)
                {
                    UpdateScale(zoom, item.ChildItemList);
                }
                item.Scale = zoom;
            }
        }

        /// <summary>
        /// ZOrder情報を更新する。
        /// </summary>
        public void updateZOder()
        {
            // Renumbers top-level items 1 to n in draw order, closing gaps while keeping their
            // stacking. For example, ZOrders 4, 9 and 12 become 1, 2 and 3. Block children are not
            // renumbered.
            List<JaldarelItemBase> updateList = getItemList(SortTypeEnum.DRAW);
            for (int i = 0; i < updateList.Count; i++)
            {
                updateList[i].ZOrder = i + 1;
            }
        }

        /// <summary>
        /// ZOrderの最大値を取得する。
        /// </summary>
        /// <returns></returns>
        public int getMaxZOder() {
            // The first item in CLICK order has the highest ZOrder, so the result is one above it,
            // and an empty table gives 1. For example, ZOrders 3, 7 and 5 give 8. Only top-level
            // items count.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            if (itemList.Count != 0)
            {
                return itemList[0].ZOrder + 1;
            }
            return 1;
        }
        /// <summary>
        /// ZOrderの最小値を取得する。
        /// </summary>
        /// <returns></returns>
        public int getMinZOder()
        {
            // Returns one below the lowest top-level ZOrder, which can reach 0 or below, and an
            // empty table gives 1. For example, ZOrders 3, 7 and 5 give 2.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.DRAW);
            if (itemList.Count != 0)
            {
                return itemList[0].ZOrder - 1;
            }
            return 1;
        }
        /// <summary>
        /// DTF部品を登録する。
        /// </summary>
        /// <param name="item"></param>
        public void add(JaldarelItemBase item) {
            add(item, true);
        }
        /// <summary>
        /// DTF部品を登録する。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="childFlg"></param>
        public void add(JaldarelItemBase item, bool childFlg)
        {
            // With childFlg, the item goes to the first unselected top-level block, in CLICK
            // order, whose range contains the item's X and Y, so the frontmost such block wins.
            // Without it, an item with a parent goes to that parent by AddItemDirect. Otherwise
            // Dictionary.Add puts it in the table and throws ArgumentException if its Index is
            // already a key.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            bool registFlg = false;
            if (childFlg)
            {
                foreach (JaldarelItemBase loopItem in itemList)
                {
                    // 最前面の親ブロック内に子アイテムとして登録。
                    if (loopItem.ParentFlg)
                    {
                        if (loopItem.IsRange(item.X, item.Y) && !loopItem.Selecting)
                        {
                            loopItem.AddItem(item);
                            registFlg = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // ブロック位置固定で登録。
                if (item.ParentItem != null)
                {
                    item.ParentItem.AddItemDirect(item);
                    registFlg = true;
                }
            }
            // ブロックなし。
            if (!registFlg) {
                itemTable.Add(item.Index.ToString(), item);
            }
        }

        /// <summary>
        /// ブロックなし。
        /// </summary>
        /// <param name="item"></param>
        public void addDirect(JaldarelItemBase item)
        {
            // Puts the item straight into the table with no block search; a duplicate Index throws
            // ArgumentException from Dictionary.Add.
            itemTable.Add(item.Index.ToString(), item);
        }
        
        /// <summary>
        /// DTF部品を登録する。
        /// </summary>
        /// <param name="item"></param>
        public void addForCopy(JaldarelItemBase item, JaldarelItemBase parentItem)
        {
            // Inside a block, the copy takes the block's own maximum ZOrder, replacing the one the
            // caller set.
            if (parentItem != null)
            {
                item.ZOrder = parentItem.getMaxZOder();
            }

            // Any exception from the insert triggers a new name from getItemName and another try,
            // up to 1000 attempts; the first success ends the loop.
            for (int i = 0; i < 1000; i++)
            {
                try
                {
                    //ここは元から上の階層から足しているのでAddItemに【変更しない】
                    if (parentItem != null)
                    {
                        parentItem.AddItemDirect(item);
                    }
                    else
                    {
                        itemTable.Add(item.Index.ToString(), item);
                    }
                }
                catch (Exception)
                {
                    item.BaseItem.ItemName = getItemName(item.BaseItem.ItemName);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// DTF部品を削除する。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="rerekiFlg"></param>
        public void delete(JaldarelItemBase item, bool rerekiFlg) {
            // The live item is found by Index at any depth and leaves its parent, or the table at
            // top level. If no item has that Index nothing is removed, but an undo entry is still
            // recorded when rerekiFlg is set.
            JaldarelItemBase newItem = getItem(item.Index);
            if (newItem != null)
            {
                if (newItem.ParentItem != null)
                {
                    newItem.ParentItem.DeleteItem(item);
                }
                else
                {
                    itemTable.Remove(item.Index.ToString());
                }
            }
            if (rerekiFlg)
            {
                List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
                updateUndoRedoList(item, updateList);
                undoRedoControler.Regist(CommandEnum.DELETE, updateList, updateList);
                EditFlg = true;
            }
        }
        /// <summary>
        /// DTF部品を削除する。
        /// </summary>
        /// <param name="item"></param>
        public void delete(JaldarelItemBase item)
        {
            delete(item, false);
        }
        /// <summary>
        /// DTF部品を削除する。
        /// </summary>
        /// <param name="itemList"></param>
        public void delete(List<JaldarelItemBase> itemList, bool rerekiFlg) {
            // An empty list returns before anything is registered. Each item is looked up by Index
            // and removed from its parent or the table; with rerekiFlg, one DELETE entry covers
            // the whole list.
            List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
            if (itemList.Count == 0)
            {
                return;
            }
            JaldarelItemBase newItem;
            foreach (JaldarelItemBase item in itemList) {
                newItem = getItem(item.Index);
                if (newItem.ParentItem != null)
                {
                    newItem.ParentItem.DeleteItem(item);
                }
                else
                {
                    itemTable.Remove(item.Index.ToString());
                }
                if (rerekiFlg)
                {
                    updateUndoRedoList(item, updateList);
                }
            }
            if (rerekiFlg)
            {
                undoRedoControler.Regist(CommandEnum.DELETE, updateList, updateList);
                EditFlg = true;
            }
        }

        /// <summary>
        /// DTF部品を更新する。
        /// </summary>
        /// <param name="newItem"></param>
        public void updateItem(JaldarelItemBase newItem) {
            // Removes the item that has the given object's Index and inserts the given object in
            // its place, keeping its ParentItem. MoveParentSide, Arrange and the conversions rely
            // on this to reinsert an item after changing it.
            delete(newItem);
            if (newItem.ParentItem == null)
            {
                itemTable.Add(newItem.Index.ToString(), newItem);
            }
            else
            {
                newItem.ParentItem.AddItemDirect(newItem);
            }
        }

        /// <summary>
        /// DTF部品の値を更新する。
        /// </summary>
        /// <param name="newItem"></param>
        public void updateItemValue(JaldarelItemBase newItem)
        {
            JaldarelItemBase oldItem = getItem(newItem.Index);
        }

        /// <summary>
        /// すべてを選択する。
        /// </summary>
        /// <param name="itemList"></param>
        public void SelectAll(List<JaldarelItemBase> itemList)
        {
            // A null list means the top-level items; block children are not selected by this
            // method.
            if(itemList == null)
            {
                itemList = getItemList(SortTypeEnum.CLICK);
            }

            foreach (JaldarelItemBase item in itemList)
            {
                item.Selecting = true;
            }
        }

        /// <summary>
        /// すべての選択状態をクリアする。
        /// </summary>
        public void ClearSelectAll()
        {
            ClearSelectAll(getItemList(SortTypeEnum.CLICK));
        }
        /// <summary>
        /// すべての選択状態をクリアする。
        /// </summary>
        public void ClearSelectAll(List<JaldarelItemBase> itemList)
        {
            // Recurses through each item's own item list, so items inside blocks at any depth are
            // deselected too.
            foreach (JaldarelItemBase item in itemList)
            {
                item.Selecting = false;
                ClearSelectAll(item.getItemList(SortTypeEnum.CLICK));
            }
        }

        /// <summary>
        /// 指定した部品の情報を更新する。
        /// </summary>
        public void UpdateInfo(JaldarelItemBase item)
        {
            // Pushes the item's display values into its base data, then refreshes the parts
            // window.
            item.UpdateInfoToBaseItem();
            PartsFormManager.UpdateWindow();
        }

        /// <summary>
        /// すべての部品の情報を更新する。
        /// </summary>
        public void UpdateAllInfo()
        {
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            UpdateAllInfo(itemList);
        }

        /// <summary>
        /// すべての部品の情報を更新する。
        /// </summary>
        public void UpdateAllInfo(List<JaldarelItemBase> itemList)
        {
            // Recurses into blocks, so nested items at any depth are updated.
            foreach (JaldarelItemBase item in itemList)
            {
                item.UpdateInfoToBaseItem();
                if(item is JaldarelBlock)
                {
                    UpdateAllInfo(item.getItemList(SortTypeEnum.CLICK));
                }
            }
        }

        /// <summary>
        /// すべての部品の情報を更新する。
        /// </summary>
        public void UpdateAllInfoForPrinter()
        {
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            UpdateAllInfoForPrinter(itemList);
        }

        /// <summary>
        /// すべての部品の情報を更新する。
        /// </summary>
        public void UpdateAllInfoForPrinter(List<JaldarelItemBase> itemList)
        {
            // Printer counterpart of UpdateAllInfo: each item refreshes its base data with its
            // printer values, recursing into blocks.
            foreach (JaldarelItemBase item in itemList)
            {
                item.UpdateInfoToBaseItemForPrinter();
                if (item is JaldarelBlock)
                {
                    UpdateAllInfoForPrinter(item.getItemList(SortTypeEnum.CLICK));
                }
            }
        }

        /// <summary>
        /// すべての部品を描画する。
        /// </summary>
        public void Paint(Graphics g, Rectangle displayRect) {
            Paint(g, true, false, displayRect);
        }
        
        /// <summary>
        /// すべての部品を描画する。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="selectFlag"></param>
        /// <param name="displayRect"></param>
        public void Paint(Graphics g, bool selectFlag, bool printerFlg, Rectangle displayRect) {

            // A printer pass prepares the Graphics, switches every item's information to printer
            // values and sets DrawPrinterFlg; the next screen pass switches them back once.
            if(printerFlg)
            {
                Util.InitPrinter(g);
                UpdateAllInfoForPrinter();
                DrawPrinterFlg = true;
            }
            else
            {
                if(DrawPrinterFlg)
                {
                    UpdateAllInfo();
                    DrawPrinterFlg = false;
                }
            }

            // Layers are drawn back to front: background images first, then the page, then items
            // in DRAW order, so higher ZOrders paint over lower ones.
            ShitajiImageManager.Paint(g, Scale, printerFlg);

            Page.Paint(g, selectFlag, printerFlg, displayRect);

            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.DRAW);
            JaldarelItemBase item;

            foreach (JaldarelItemBase loopItem in itemList)
            {
                item = loopItem;
                item.Paint(g, selectFlag, printerFlg, displayRect);
            }

            // Selection marks are drawn in a second pass so they appear above all items, and only
            // when selectFlag is set.
            if (selectFlag)
            {
                foreach (JaldarelItemBase loopItem in itemList)
                {
                    item = loopItem;
                    item.PaintSelected(g);
                }
            }
            // The X and Y frames are drawn whatever selectFlag is; the page frame follows last,
            // above everything.
            if(selectXItem != null && selectYItem != null && selectXItem.Index == selectYItem.Index)
            {
                selectXItem.DrawItemWaku(g, Color.FromArgb(0, 128, 128), 3);
            }
            else
            {
                if (selectXItem != null)
                {
                    selectXItem.DrawItemWaku(g, Color.Blue, 3);
                }
                if (selectYItem != null)
                {
                    selectYItem.DrawItemWaku(g, Color.Green, 3);
                }
            }
            Page.PaintWaku(g, printerFlg);
        }

        /// <summary>
        /// 指定したkeyの部品を返す。
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public JaldarelItemBase getItem(string itemName) {
            // Searches top-level items in CLICK order and, for blocks, only their direct children,
            // so names deeper in nested blocks are not found. The first ItemName match wins, and
            // no match returns null.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            List<JaldarelItemBase> childList;

            foreach (JaldarelItemBase item in itemList) {
                if (item.BaseItem.ItemName.Equals(itemName)) {
                    return item;
                }
                if (item.ParentFlg)
                {
                    childList = item.ChildItemList;
                    foreach (JaldarelItemBase childItem in childList)
                    {
                        if (childItem.BaseItem.ItemName.Equals(itemName))
                        {
                            return childItem;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// 指定した部品を返す。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public JaldarelItemBase getItem(long index)
        {
            // Delegates to the recursive overload, which searches every depth.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            return getItem(index, itemList);
        }
        /// <summary>
        /// 指定した部品を返す。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public JaldarelItemBase getItem(long index, List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> childList;
            JaldarelItemBase item2;

            // Depth-first: a block's children are searched right after the block itself, before
            // later top-level items; null when no item has the Index.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.Index == index)
                {
                    return item;
                }
                if (item.ParentFlg)
                {
                    childList = item.ChildItemList;
                    item2 = getItem(index, childList);
                    if (item2 != null)
                    {
                        return item2;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 指定したsortTypeでDTF部品のリストを返す。
        /// </summary>
        /// <param name="sortType"></param>
        /// <returns></returns>
        public List<JaldarelItemBase> getItemList(SortTypeEnum sortType) {
            // The table keeps no order, so each call copies its values and sorts them; any other
            // sort type returns them in the dictionary's enumeration order.
            List<JaldarelItemBase> itemList = new List<JaldarelItemBase>(itemTable.Values);

            // 整列されていないため、sortTypeをもとに整列し直す。
            switch (sortType)
            {
                // Z-Order降順（大きい順）。
                case SortTypeEnum.CLICK:
                    // For example, ZOrders 2, 9 and 5 come out as 9, 5, 2 here and as 2, 5, 9 for
                    // DRAW.
                    itemList.Sort((a, b) => b.ZOrder - a.ZOrder);
                    break;

                // Z-Order昇順（小さい順）。
                case SortTypeEnum.DRAW:
                    itemList.Sort((a, b) => a.ZOrder - b.ZOrder);
                    break;
            }

            return itemList;
        }
        /// <summary>
        /// 子も含め、すべてのDTF部品のリストを返す。
        /// </summary>
        /// <returns></returns>
        public List<JaldarelItemBase> getItemListAll()
        {
            // Collects the direct children of each top-level item, then the top-level items
            // themselves; grandchildren are not included. getItemName uses this list to find names
            // already in use.
            List<JaldarelItemBase> resultList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> tmpList = getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in tmpList)
            {
                resultList.AddRange(item.ChildItemList);
            }
            resultList.AddRange(tmpList);
            return resultList;
        }
        /// <summary>
        /// DTF部品のリストを返す
        /// </summary>
        /// <returns></returns>
        public List<JaldarelItemBase> getSelectedItemList()
        {
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.DRAW);
            return getSelectedItemList(itemList);
        }

        /// <summary>
        /// 指定リスト内の選択中のDTF部品のリストを返す
        /// </summary>
        /// <param name="itemList">指定リスト</param>
        /// <returns>指定リスト内の選択中のリスト</returns>
        private List<JaldarelItemBase> getSelectedItemList(List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> resultList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> tmpList;

            // Recurses into blocks in DRAW order, listing a block's selected children before the
            // block itself when the block is selected too.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.ParentFlg)
                {
                    tmpList = getSelectedItemList(item.getItemList(SortTypeEnum.DRAW));
                    resultList.AddRange(tmpList);
                }
                if (item.Selecting)
                {
                    resultList.Add(item);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 指定したitemListをコピーする。
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="copyCount"></param>
        public void copyItemList(List<JaldarelItemBase> itemList, int copyCount)
        {
            // Replaces the current selection with the pasted copies. A null list does nothing, and
            // no undo entry is made when nothing was added.
            if (itemList != null)
            {
                ClearSelectAll();
                List<JaldarelItemBase> updateList = new List<JaldarelItemBase>();
                JaldarelItemBase newItem;
                Point point;
                
                foreach (JaldarelItemBase item in itemList)
                {
                    newItem = copy(item, Scale);
                    // Each copy is offset by 100 base units per copyCount in both axes, so
                    // repeated pastes step diagonally. For example, copyCount 2 moves an item at
                    // (300, 400) to (500, 600).
                    point = new Point(item.BaseItem.POS.X + (100 * copyCount), item.BaseItem.POS.Y + (100 * copyCount));
                    newItem.BaseItem.POS = point;
                    newItem.BaseItem.ItemName = getItemName(item.BaseItem.ItemName);
                    newItem.ZOrder = getMaxZOder();
                    newItem.UpdateInfoToBaseItem();
                    newItem.Selecting = true;
                    // The clipboard holds copies of the parents too; the child goes into the live one.
                    newItem.ParentItem = newItem.ParentItem == null ? null : getItem(newItem.ParentItem.Index);
                    addForCopy(newItem, newItem.ParentItem);
                    updateUndoRedoList(newItem, updateList);
                }
                PartsFormManager.UpdateWindow();

                if (updateList.Count > 0)
                {
                    undoRedoControler.Regist(CommandEnum.ADD, updateList, updateList);
                    EditFlg = true;
                }
            }
        }

        /// <summary>
        /// 部品の個数を返す。
        /// </summary>
        /// <returns></returns>
        private int getItemCount() {
            // Counts top-level items plus, for each block, the count its own getItemCount reports.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);

            int count = itemList.Count;

            foreach (JaldarelItemBase item in itemList) {
                if (item.ParentFlg) {
                    count = count + item.getItemCount();
                }
            }
            return count;
        }

        /// <summary>
        /// 部品の個数を元に、部品名を取得する。
        /// </summary>
        /// <param name="baseItemName"></param>
        /// <returns></returns>
        public string getItemName(string baseItemName) {
            // Util.getItemName receives the items whose names are in use; getItemListAll decides
            // which items that covers.
            List<JaldarelItemBase> itemList = getItemListAll();
            return Util.getItemName(baseItemName, itemList);
        }
        /// <summary>
        /// 部品名を変更する。
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="item"></param>
        public void renameItem(string itemName, JaldarelItemBase item) {
            item.BaseItem.ItemName = itemName;
        }

        /// <summary>
        /// レイヤーを前面に持ってくる。
        /// </summary>
        /// <param name="itemList"></param>
        public void upLayer(List<JaldarelItemBase> itemList) {
            List<JaldarelItemBase> beforeList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterList = new List<JaldarelItemBase>();

            JaldarelItemBase parentItem;
            // Each item in turn gets one above the current maximum of its container, so later
            // items in the list end above earlier ones. For example, with a top-level maximum of
            // 10, a list A, B gives A 11 and B 12.
            foreach (JaldarelItemBase item in itemList) {
                updateUndoRedoList(item, beforeList);
                if (item.ParentItem != null)
                {
                    parentItem = item.ParentItem;
                    item.ZOrder = parentItem.getMaxZOder();
                }
                else
                {
                    item.ZOrder = getMaxZOder();
                }
                updateUndoRedoList(item, afterList);
            }
            undoRedoControler.Regist(CommandEnum.MODIFY, afterList, beforeList);
            EditFlg = true;
        }

        /// <summary>
        /// レイヤーを後面に持ってくる。
        /// </summary>
        /// <param name="itemList"></param>
        public void downLayer(List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> beforeList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterList = new List<JaldarelItemBase>();
            // Walks the list backwards so the first item ends lowest. With a top-level minimum of
            // 5 and a list A, B, B gets 4 and then A gets 3, keeping A below B as upLayer does.
            for (int i = itemList.Count() - 1; i >= 0; i--) {
                JaldarelItemBase item = itemList[i];
                updateUndoRedoList(item, beforeList);
                if (item.ParentItem != null)
                {
                    JaldarelItemBase parentItem = item.ParentItem;
                    item.ZOrder = parentItem.getMinZOder();
                }
                else
                {
                    item.ZOrder = getMinZOder();
                }
                updateUndoRedoList(item, afterList);
            }
            undoRedoControler.Regist(CommandEnum.MODIFY, afterList, beforeList);
            EditFlg = true;
        }

        /// <summary>
        /// 文字部品→可変文字部品、画像部品→可変画像部品のように変換する。
        /// </summary>
        /// <param name="itemList"></param>
        public void convertKahen(List<JaldarelItemBase> itemList) {
            JaldarelItemBase item = null;
            List<JaldarelItemBase> beforeUpList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterUpList = new List<JaldarelItemBase>();

            // Only the first item of the list is converted, and an empty list throws from the
            // indexer. A variable string is assignable to JaldarelString, so it passes this test
            // too and is rebuilt as a variable string.
            updateUndoRedoList(itemList[0], beforeUpList);
            if (itemList[0] is JaldarelString) {
                JaldarelVStringDto jaldarelVStringDto = new JaldarelVStringDto((JaldarelStringDto)itemList[0].BaseItem);
                JaldarelVString dtfvString = new JaldarelVString(jaldarelVStringDto, Scale);
                item = dtfvString;
            }
            else if (itemList[0] is JaldarelPicture) {
                JaldarelVPictureDto jaldarelVPictureDto = new JaldarelVPictureDto((JaldarelPictureDto)itemList[0].BaseItem);
                JaldarelVPicture dtfvPicture = new JaldarelVPicture(jaldarelVPictureDto, Scale);
                item = dtfvPicture;
            }
            if (item != null)
            {
                // setCommonInfo carries shared information over from the old item; updateItem then
                // removes the item with the new object's Index and inserts the new object.
                item.setCommonInfo(itemList[0]);
                updateItem(item);
                updateUndoRedoList(item, afterUpList);
                undoRedoControler.Regist(CommandEnum.MODIFY, afterUpList, beforeUpList);
                EditFlg = true;
            }
        }
        /// <summary>
        /// 可変文字部品→文字部品、可変画像部品→画像部品のように変換する。
        /// </summary>
        /// <param name="itemList"></param>
        public void convertKotei(List<JaldarelItemBase> itemList) {
            JaldarelItemBase item = null;
            List<JaldarelItemBase> beforeUpList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterUpList = new List<JaldarelItemBase>();

            // Only the first item is checked; a fixed string or picture matches neither test,
            // leaves item null and registers nothing.
            updateUndoRedoList(itemList[0], beforeUpList);
            if (itemList[0] is JaldarelVString)
            {
                // JaldarelVString is assumed to be based on JaldarelStringDto, so the fixed string is built
                // from the variable string's base data.
                JaldarelStringDto jaldarelStringDto = new JaldarelStringDto((JaldarelStringDto)itemList[0].BaseItem);
                JaldarelString jaldarelString = new JaldarelString(jaldarelStringDto, Scale);
                item = jaldarelString;
            }
            else if (itemList[0] is JaldarelVPicture)
            {
                JaldarelPictureDto jaldarelPictureDto = new JaldarelPictureDto((JaldarelPictureDto)itemList[0].BaseItem);
                JaldarelPicture jaldarelPicture = new JaldarelPicture(jaldarelPictureDto, Scale);
                item = jaldarelPicture;
            }
            if (item != null)
            {
                item.setCommonInfo(itemList[0]);
                updateItem(item);
                updateUndoRedoList(item, afterUpList);
                undoRedoControler.Regist(CommandEnum.MODIFY, afterUpList, beforeUpList);
                EditFlg = true;
            }
        }

        /// <summary>
        /// 親マージンを指定した側に配置する。
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="pos"></param>
        public void MoveParentSide(List<JaldarelItemBase> itemList, ArrangeEnum pos)
        {
            List<JaldarelItemBase> beforeUpList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterUpList = new List<JaldarelItemBase>();
            Point p;
            int max;

            // TOP and LEFT set the coordinate to 0. BOTTOM and RIGHT place the far edge on the
            // container's edge, using the parent block's size, or the page size at top level. For
            // example, a container 5500 high and an item 500 high give Y 5000.
            foreach (JaldarelItemBase item in itemList)
            {
                updateUndoRedoList(item, beforeUpList);
                p = new Point(item.BaseItem.POS.X, item.BaseItem.POS.Y);
                max = 0;
                switch(pos)
                {
                    case ArrangeEnum.TOP:
                        p.Y = 0;
                        break;
                    case ArrangeEnum.BOTTOM:
                        max = item.ParentItem != null ? item.ParentItem.BaseItem.SIZE.Height : this.Page.BaseItem.SIZE.Height;
                        p.Y = max - item.BaseItem.SIZE.Height;
                        break;
                    case ArrangeEnum.LEFT:
                        p.X = 0;
                        break;
                    case ArrangeEnum.RIGHT:
                        max = (item.ParentItem != null ? item.ParentItem.BaseItem.SIZE.Width : this.Page.BaseItem.SIZE.Width);
                        p.X = max - item.BaseItem.SIZE.Width;
                        break;
                }
                item.BaseItem.POS = p;
                updateItem(item);
                UpdateInfo(item);
                updateUndoRedoList(item, afterUpList);
            }
            undoRedoControler.Regist(CommandEnum.MOVE, afterUpList, beforeUpList);
        }

        /// <summary>
        /// 選択要素を配置する。
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="arrange"></param>
        public void Arrange(List<JaldarelItemBase> itemList, ArrangeEnum arrange)
        {
            // The alignment edge comes from the current selection, not from itemList, with no
            // parent offset. The interval modes compute their bounds below, and any other value
            // returns without change.
            List<JaldarelItemBase> beforeUpList = new List<JaldarelItemBase>();
            List<JaldarelItemBase> afterUpList = new List<JaldarelItemBase>();
            int mostX = 0;
            int mostY = 0;
            JaldarelItemBase item;
            switch(arrange)
            {
                case ArrangeEnum.LEFT:
                    mostX = GetLeftPosFromSelectItem(false);
                    break;
                case ArrangeEnum.RIGHT:
                    mostX = GetRightPosFromSelectItem(false);
                    break;
                case ArrangeEnum.TOP:
                    mostY = GetTopPosFromSelectItem(false);
                    break;
                case ArrangeEnum.BOTTOM:
                    mostY = GetBottomPosFromSelectItem(false);
                    break;
                case ArrangeEnum.YOKO_INTERVAL:
                case ArrangeEnum.TATE_INTERVAL:
                    break;
                default:
                    return;
            }
            if (arrange == ArrangeEnum.YOKO_INTERVAL)
            {
                int left = 0;
                int right = 0;
                int range = 0;
                int width = 0;
                double interval = 0;

                left = GetLeftPosFromSelectItem(false);
                right = GetRightPosFromSelectItem(false);
                range = right - left;
                foreach (JaldarelItemBase itemBase in itemList)
                {
                    item = itemBase;
                    width += item.BaseItem.SIZE.Width;
                }
                // The free space is the selection's span minus the items' total width, shared
                // among the gaps. For example, span 0 to 1000 and widths 200, 300 and 100 give an
                // interval of 200, so in right-edge order the items go to X 0, 400 and 900. With
                // one item the divisor is 0, but that item is simply placed at the left edge.
                interval = (double)(range - width) / (double)(itemList.Count - 1);
                double x = left;
                foreach (JaldarelItemBase itemBase in itemList.OrderBy(sortItem => sortItem.BaseItem.POS.X + sortItem.BaseItem.SIZE.Width))
                {
                    item = itemBase;
                    updateUndoRedoList(item, beforeUpList);
                    Point p = new Point(item.BaseItem.POS.X, item.BaseItem.POS.Y);
                    p.X = (int)x;
                    item.BaseItem.POS = p;
                    updateItem(item);
                    UpdateInfo(item);
                    updateUndoRedoList(item, afterUpList);
                    x += interval + item.BaseItem.SIZE.Width;
                }
            }
            else if (arrange == ArrangeEnum.TATE_INTERVAL)
            {
                // The vertical spread mirrors the horizontal one, using tops, bottoms and heights.
                int top = 0;
                int bottom = 0;
                int range = 0;
                int height = 0;
                double interval = 0;

                top = GetTopPosFromSelectItem(false);
                bottom = GetBottomPosFromSelectItem(false);
                range = bottom - top;
                foreach (JaldarelItemBase itemBase in itemList)
                {
                    item = itemBase;
                    height += item.BaseItem.SIZE.Height;
                }
                interval = (double)(range - height) / (double)(itemList.Count - 1);
                double y = top;
                foreach (JaldarelItemBase itemBase in itemList.OrderBy(sortItem => sortItem.BaseItem.POS.Y + sortItem.BaseItem.SIZE.Height))
                {
                    item = itemBase;
                    updateUndoRedoList(item, beforeUpList);
                    Point p = new Point(item.BaseItem.POS.X, item.BaseItem.POS.Y);
                    p.Y = (int)y;
                    item.BaseItem.POS = p;
                    updateItem(item);
                    UpdateInfo(item);
                    updateUndoRedoList(item, afterUpList);
                    y += interval + item.BaseItem.SIZE.Height;
                }
            }
            else
            {
                // LEFT and TOP copy the extreme coordinate, while RIGHT and BOTTOM subtract the
                // item's size so the far edges line up. For example, a right edge of 1200 puts an
                // item 300 wide at X 900.
                foreach (JaldarelItemBase itemBase in itemList)
                {
                    item = itemBase;
                    updateUndoRedoList(item, beforeUpList);
                    Point p = new Point(item.BaseItem.POS.X, item.BaseItem.POS.Y);
                    switch (arrange)
                    {
                        case ArrangeEnum.LEFT:
                            p.X = mostX;
                            break;
                        case ArrangeEnum.RIGHT:
                            p.X = mostX - item.BaseItem.SIZE.Width;
                            break;
                        case ArrangeEnum.TOP:
                            p.Y = mostY;
                            break;
                        case ArrangeEnum.BOTTOM:
                            p.Y = mostY - item.BaseItem.SIZE.Height;
                            break;
                        default:
                            return;
                    }
                    item.BaseItem.POS = p;
                    updateItem(item);
                    UpdateInfo(item);
                    updateUndoRedoList(item, afterUpList);
                }
            }
            undoRedoControler.Regist(CommandEnum.MOVE, afterUpList, beforeUpList);
            EditFlg = true;
        }

        #endregion

        #region 各種操作系

        /// <summary>
        /// ファイルを保存する。
        /// </summary>
        /// <param name="filePath"></param>
        public bool Save(string filePath) {
            FileManager fileManager = new FileManager();
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);

            // Before saving, top-level ruled lines whose names do not start with k_ are renamed
            // with that prefix, made unique against the top-level list. The current Scale is
            // stored on the page so Load can restore it.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item is JaldarelRuledLine)
                {
                    if (item.BaseItem.ItemName.IndexOf("k_") != 0)
                    {
                        string newItemName = Util.getItemName("k_" + item.BaseItem.ItemName, itemList);
                        renameItem(newItemName, item);
                    }
                }
            }
            Page.BaseItem.SCALE = Scale;
            fileManager.Page = Page;
            fileManager.ItemList = itemList;
            return fileManager.Save(filePath);
        }

        /// <summary>
        /// ファイルを読み込む。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool Load(string filePath) {
            FileManager fileManager = new FileManager();
            // On success, the loaded page replaces the current one and its top-level items are
            // added to the table by Index, and a stored scale of 0 falls back to 2.5. A failed
            // load leaves everything as it was and returns false.
            if (fileManager.Load(filePath))
            {
                Page = fileManager.Page;
                foreach (JaldarelItemBase item in fileManager.ItemList) {
                    itemTable.Add(item.Index.ToString(), item);
                }
                if(Page.BaseItem.SCALE == 0)
                {
                    UpdateScale(2.5f);
                }
                else
                {
                    UpdateScale(Page.BaseItem.SCALE);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定keyのDBを、部品としてどれか選択しているかを調べる。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool isSelectDBItem(string key) {
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            return isSelectDBItem(key, itemList);
        }

        /// <summary>
        /// 指定keyのDBを、部品としてどれか選択しているかを調べる。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private bool isSelectDBItem(string key, List<JaldarelItemBase> itemList) {
            // Returns true when any item at any depth has variable base data whose DBitem equals
            // key. Children are searched whether or not their parent is a variable item. key must
            // not be null, since Equals is called on it.
            foreach (JaldarelItemBase item in itemList) {
                if (item.BaseItem is IVItem) {
                    IVItem ivItem = (IVItem)item.BaseItem;
                    if (key.Equals(ivItem.DBitem)) {
                        return true;
                    }

                    if (isSelectDBItem(key, item.ChildItemList))
                    {
                        return true;
                    }
                }
                else
                {
                    if (isSelectDBItem(key, item.ChildItemList)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <returns></returns>
        public List<JaldarelItemBase> getAbsolute(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> resoultList = new List<JaldarelItemBase>();
            getAbsolute(targetItem, resoultList);
            return resoultList;
        }
        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="result"></param>
        public void getAbsolute(JaldarelItemBase targetItem, List<JaldarelItemBase> result)
        {
            // Looks only among the target's siblings, in its parent block or at top level. Items
            // whose X or Y offset object index is the target's Index are added and then searched
            // for their own followers, so chains are followed, while Contains stops repeats and
            // loops. For example, if C offsets from B and B from A, getAbsolute(A) returns B then
            // C.
            List<JaldarelItemBase> itemList = targetItem.ParentItem == null ? getItemList(SortTypeEnum.CLICK) : targetItem.ParentItem.getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if(item.OffsetXOBJIndex == targetItem.Index) {
                    if(!result.Contains(item))
                    {
                        result.Add(item);
                        getAbsolute(item, result);
                    }
                    // The matched index is also written into the item's base data, even when the
                    // item was already in the result.
                    item.BaseItem.OffsetXOBJIndex = targetItem.Index;
                }
                if(item.OffsetYOBJIndex == targetItem.Index) {
                    if(!result.Contains(item))
                    {
                        result.Add(item);
                        getAbsolute(item, result);
                    }
                    item.BaseItem.OffsetYOBJIndex = targetItem.Index;
                }
            }
        }
        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す(横)。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <returns></returns>
        public List<JaldarelItemBase> getAbsoluteYoko(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> resoultList = new List<JaldarelItemBase>();
            getAbsoluteYoko(targetItem, resoultList);
            return resoultList;
        }
        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す(横)。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="result"></param>
        public void getAbsoluteYoko(JaldarelItemBase targetItem, List<JaldarelItemBase> result)
        {
            // Same walk as getAbsolute, following only X offset links.
            List<JaldarelItemBase> itemList = targetItem.ParentItem == null ? getItemList(SortTypeEnum.CLICK) : targetItem.ParentItem.getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if(item.OffsetXOBJIndex == targetItem.Index) {
                    if (!result.Contains(item))
                    {
                        result.Add(item);
                        getAbsoluteYoko(item, result);
                    }
                    item.BaseItem.OffsetXOBJIndex = targetItem.Index;
                }
            }
        }
        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す(縦)。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <returns></returns>
        public List<JaldarelItemBase> getAbsoluteTate(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> resoultList = new List<JaldarelItemBase>();
            getAbsoluteTate(targetItem, resoultList);
            return resoultList;
        }
        /// <summary>
        /// 起点座標を基準に影響を受けているアイテムリストを返す(縦)。
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="result"></param>
        public void getAbsoluteTate(JaldarelItemBase targetItem, List<JaldarelItemBase> result)
        {
            // Same walk as getAbsolute, following only Y offset links.
            List<JaldarelItemBase> itemList = targetItem.ParentItem == null ? getItemList(SortTypeEnum.CLICK) : targetItem.ParentItem.getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.OffsetYOBJIndex == targetItem.Index)
                {
                    if (!result.Contains(item))
                    {
                        result.Add(item);
                        getAbsoluteTate(item, result);
                    }
                    item.BaseItem.OffsetYOBJIndex = targetItem.Index;
                }
            }
        }

        /// <summary>
        /// Adds every item found by getAbsolute to the selection; the target itself is not selected
        /// by this method.
        /// </summary>
        public void selectAbsolute(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> absobulteItemList = getAbsolute(targetItem);
            foreach (JaldarelItemBase item in absobulteItemList)
            {
                item.Selecting = true;
            }
        }

        /// <summary>
        /// Selects the horizontal followers only, as found by getAbsoluteYoko.
        /// </summary>
        public void selectAbsoluteYoko(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> absobulteItemList = getAbsoluteYoko(targetItem);
            foreach (JaldarelItemBase item in absobulteItemList)
            {
                item.Selecting = true;
            }
        }

        /// <summary>
        /// Selects the vertical followers only, as found by getAbsoluteTate.
        /// </summary>
        public void selectAbsoluteTate(JaldarelItemBase targetItem)
        {
            List<JaldarelItemBase> absobulteItemList = getAbsoluteTate(targetItem);
            foreach (JaldarelItemBase item in absobulteItemList)
            {
                item.Selecting = true;
            }
        }

        /// <summary>
        /// 指定した位置にあるブロックを取得。
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private JaldarelBlock getOnBlock(int x, int y)
        {
            // Top-level items with ParentFlg are tested in CLICK order with IsRange, and the first
            // hit is searched for deeper blocks; null when no block contains the point.
            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.ParentFlg)
                {
                    if (item.IsRange(x, y))
                    {
                        return getOnBlock(x, y, (JaldarelBlock)item);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 指定したブロック内の更に指定した位置にあるブロックを取得。
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="parentItem"></param>
        /// <returns></returns>
        private JaldarelBlock getOnBlock(int x, int y, JaldarelBlock parentItem)
        {
            // Inside a block, child blocks are tested with IsRange2. The deepest block containing
            // the point is returned, or parentItem itself when none of its child blocks does.
            List<JaldarelItemBase> itemList = parentItem.getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.ParentFlg)
                {
                    if (item.IsRange2(x, y))
                    {
                        return getOnBlock(x, y, (JaldarelBlock)item);
                    }
                }
            }
            return parentItem;
        }

        /// <summary>
        /// マーカー用に選択部品の左位置を移動したい個数分取得。
        /// </summary>
        /// <param name="parentJudgeFlg"></param>
        /// <returns></returns>
        public int GetLeftPosFromSelectItem(bool parentJudgeFlg)
        {
            // Minimum X over all selected items at any depth, in base-data units; with no
            // selection the result stays int.MaxValue. With parentJudgeFlg, the summed positions
            // of all ancestors of the first selected item are added. For example, items at X 100
            // and 250 inside a block at X 1000 give 1100.
            int ret = int.MaxValue;
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            foreach(JaldarelItemBase item in selectItemList)
            {
                if (item.BaseItem.POS.X < ret)
                {
                    ret = item.BaseItem.POS.X;
                }
            }
            if (selectItemList.Count > 0)
            {
                if (parentJudgeFlg)
                {
                    ret += GetPoint(selectItemList[0].ParentItem).X;
                }
            }
            return ret;
        }
        /// <summary>
        /// マーカー用に選択部品の右位置を移動したい個数分取得。
        /// </summary>
        /// <returns></returns>
        public int GetRightPosFromSelectItem(bool parentJudgeFlg)
        {
            // Largest right edge, X plus width, over the selection; int.MinValue when nothing is
            // selected.
            int ret = int.MinValue;
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            foreach (JaldarelItemBase item in selectItemList)
            {
                if(item.BaseItem.POS.X + item.BaseItem.SIZE.Width > ret)
                {
                    ret = item.BaseItem.POS.X + item.BaseItem.SIZE.Width;
                }
            }
            if (selectItemList.Count > 0)
            {
                if (parentJudgeFlg)
                {
                    ret += GetPoint(selectItemList[0].ParentItem).X;
                }
            }
            return ret;
        }
        /// <summary>
        /// マーカー用に選択部品の上位置を移動したい個数分取得。
        /// </summary>
        /// <returns></returns>
        public int GetTopPosFromSelectItem(bool parentJudgeFlg)
        {
            // Smallest Y over the selection; int.MaxValue when nothing is selected.
            int ret = int.MaxValue;
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            foreach (JaldarelItemBase item in selectItemList)
            {
                if (item.BaseItem.POS.Y < ret)
                {
                    ret = item.BaseItem.POS.Y;
                }
            }
            if (selectItemList.Count > 0)
            {
                if (parentJudgeFlg)
                {
                    ret += GetPoint(selectItemList[0].ParentItem).Y;
                }
            }
            return ret;
        }
        /// <summary>
        /// マーカー用に選択部品の下位置を移動したい個数分取得。
        /// </summary>
        /// <returns></returns>
        public int GetBottomPosFromSelectItem(bool parentJudgeFlg)
        {
            // Largest bottom edge, Y plus height, over the selection; int.MinValue when nothing is
            // selected.
            int ret = int.MinValue;
            List<JaldarelItemBase> selectItemList = getSelectedItemList();
            foreach (JaldarelItemBase item in selectItemList)
            {
                if (item.BaseItem.POS.Y + item.BaseItem.SIZE.Height > ret)
                {
                    ret = item.BaseItem.POS.Y + item.BaseItem.SIZE.Height;
                }
            }
            if (selectItemList.Count > 0)
            {
                if (parentJudgeFlg)
                {
                    ret += GetPoint(selectItemList[0].ParentItem).Y;
                }
            }
            return ret;
        }

        /// <summary>
        /// アイテムの全ての親に対するXY座標位置を取得。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public Point GetPoint(JaldarelItemBase item)
        {
            // Passes -2, so the count, which drops by one per level, never reaches -1; the walk
            // then stops only at a null parent and sums every ancestor's position.
            return GetPoint(item, -2);
        }
        /// <summary>
        /// アイテムの指定した位置に対するXY座標位置を取得。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public Point GetPoint(JaldarelItemBase item, int count)
        {
            // count limits how many levels are summed: count n adds the item and n of its
            // ancestors, since reaching -1 returns the origin. GetPoint(item, 1) is the item plus
            // its parent, and GetPoint(item, 0) is the item's own position.
            if (item == null || count == -1)
            {
                return new Point(0, 0);
            }
            Point ret = new Point();
            Point tmp = GetPoint(item.ParentItem, count - 1);
            ret.X = item.BaseItem.POS.X + tmp.X;
            ret.Y = item.BaseItem.POS.Y + tmp.Y;
            return ret;
        }
        
        /// <summary>
        /// アンドゥ履歴を更新する。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="updateList"></param>
        private void updateUndoRedoList(JaldarelItemBase item, List<JaldarelItemBase> updateList)
        {
            // A snapshot is a copyEx copy given the live item's Index and ZOrder, so it records
            // the item's identity and stacking at this moment while sharing its children.
            JaldarelItemBase updateItem = copyEx(item, Scale);
            updateItem.Index = item.Index;
            updateItem.ZOrder = item.ZOrder;
            updateList.Add(updateItem);
        }

        /// <summary>
        /// UNDOできるか
        /// </summary>
        /// <returns></returns>
        public bool canUndo()
        {
            // Reports whether the shared undo controller holds a step to undo.
            return undoRedoControler.canUndo();
        }

        /// <summary>
        /// REDOできるか
        /// </summary>
        /// <returns></returns>
        public bool canRedo()
        {
            // Reports whether the shared undo controller holds a step to redo.
            return undoRedoControler.canRedo();
        }
        #endregion

        /// <summary>
        /// Starts from the page size in pixels and widens it to cover the right and bottom edges of
        /// every top-level item. The remembered maximum only grows while Scale is unchanged, then
        /// 50 is added to each side. For example, a page of 900 by 550 pixels with an item reaching
        /// X 1000 gives 1050 by 600.
        /// </summary>
        public Size getClientSize()
        {

            float baseWidth = Util.ConvertMilMeterXToPixcelX(Page.BaseItem.SIZE.Width, Scale);//画面上に表示いる正規化した横
            float baseHeidth = Util.ConvertMilMeterYToPixcelY(Page.BaseItem.SIZE.Height, Scale);//画面上に表示いる正規化した縦

            List<JaldarelItemBase> itemList = getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in itemList)
            {
                //アイテムの位置
                var itemW = item.X + item.Width;
                var itemH = item.Y + item.Height;

                if (itemW > baseWidth)
                {
                    baseWidth = itemW;
                }
                if (itemH > baseHeidth)
                {
                    baseHeidth = itemH;
                }
            }

            //ウィンドウサイズ未更新 もしくは縮尺が変わったら更新
            if (maxClientSize.Width < baseWidth || maxClientScale != Scale)
            {
                // A scale change resets the size to the current content even if that is smaller.
                maxClientSize.Width = (int)baseWidth;
            }
            if (maxClientSize.Height < baseHeidth || maxClientScale != Scale)
            {
                maxClientSize.Height = (int)baseHeidth;
            }
            maxClientScale = Scale;

            return new Size(maxClientSize.Width + 50, maxClientSize.Height + 50);
        }

        /// <summary>
        /// Moves an item to an edge of its parent block in base-data units; an item at top level is
        /// left unchanged. Right and Bottom put the far edge on the parent's edge, so a parent 2000
        /// wide and an item 500 wide give X 1500. No undo entry or display update is made here.
        /// </summary>
        public void moveParentEdge(JaldarelItemBase item, ItemPostionEnum itemPos)
        {
            if (item.ParentItem == null) { return; }

            var defaultX = item.BaseItem.POS.X;
            var defaultY = item.BaseItem.POS.Y;
            var parentSizeX = item.ParentItem.BaseItem.SIZE.Width - item.BaseItem.SIZE.Width;
            var parentSizeY = item.ParentItem.BaseItem.SIZE.Height - item.BaseItem.SIZE.Height;
            Point p = Point.Empty;

            switch (itemPos)
            {
                case ItemPostionEnum.Top:
                    p = new Point(defaultX, 0);
                    break;
                case ItemPostionEnum.Left:
                    p = new Point(0, defaultY);
                    item.BaseItem.POS = p;
                    break;
                case ItemPostionEnum.Bottom:
                    p = new Point(defaultX, parentSizeY);
                    break;
                case ItemPostionEnum.Right:
                    p = new Point(parentSizeX, defaultY);
                    break;
                default:
                    return;
            }
            item.BaseItem.POS = p;
        }

        /// <summary>
        /// Finds the item whose ItemName equals the target's parent's name, matching by name rather
        /// than by reference; null when the target has no parent. A null itemList means the
        /// top-level list.
        /// </summary>
        public JaldarelItemBase getParentItemBase(JaldarelItemBase target, List<JaldarelItemBase> itemList)
        {
            if (target.ParentItem == null) { return null; }

            if (itemList == null)
            {
                itemList = getItemList(SortTypeEnum.CLICK);
            }
            foreach (JaldarelItemBase item in itemList)
            {
                if (target.ParentItem.BaseItem.ItemName.Equals(item.BaseItem.ItemName))
                {
                    return item;
                }
                // For an item with a parent, the search continues recursively through that
                // parent's item list.
                if (item.ParentItem != null)
                {
                    JaldarelItemBase childItem = getParentItemBase(target, item.ParentItem.getItemList(SortTypeEnum.CLICK));
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }
            return null;
        }
    }
}
