/*
 * Records edits on layout items as paired undo and redo entries and replays them through the item
 * controller. Regist turns the old and new item lists into dto lists: the undo entry carries the
 * inverse command and the redo entry the original one. Undo and Redo pick an entry using the
 * shared position counter, and Update rebuilds an item from each stored dto. It then applies the
 * command to the controller, the page settings or the background image manager. Both history lists
 * always change together, so the same index in each refers to one edit.
 */
using System.Collections.Generic;
using TorviTra.Common.dto;
using TorviTra.Enums;
using TorviTra.Enum;
using Project.Item.Dto;
using TorviTra.Item.Dto;
using TorviTra.Item;

namespace TorviTra.Control
{
    public class UndoRedoControler
    {
        /// <summary>
        /// Upper bound on stored edits; when 100 are held, registering another drops the oldest
        /// pair first.
        /// </summary>
        private const int MAX_SIZE = 100;

        private JaldarelItemControler itemControler;

        /// <summary>
        /// Undo entries, oldest first; each inner list is the ordered dto sequence for one edit and
        /// is replayed as a whole.
        /// </summary>
        private List<List<UndoRedoDto>> UndoList = new List<List<UndoRedoDto>>();

        /// <summary>
        /// Parallel to UndoList: index i holds the forward replay of the edit whose inverse is
        /// UndoList[i].
        /// </summary>
        private List<List<UndoRedoDto>> RedoList = new List<List<UndoRedoDto>>();

        /// <summary>
        /// Number of edits currently undone, counted back from the end of both lists; 0 means
        /// nothing is undone, and Undo and Redo keep it between 0 and the list length.
        /// </summary>
        private int postion = 0;
     
        public UndoRedoControler(JaldarelItemControler ic)
        {
            itemControler = ic;
        }

        public void Regist(CommandEnum command, List<JaldarelItemBase> newDataList, List<JaldarelItemBase> oldDataList)
        {
            // An edit is recorded only when both lists hold at least one item; otherwise nothing
            // changes, and pending redo entries are kept.
            if (newDataList.Count == 0 || oldDataList.Count == 0)
            {
                return;
            }

            CommandEnum undoCommand = GetUndoCommand(command);

            // 取り消し済みの履歴は破棄する
            if (postion != 0)
            {
                // Removes the last postion entries; count is captured first so count - i walks
                // backward, e.g. count 5 and postion 2 remove index 4, then index 3.
                int count = UndoList.Count;
                for (int i = 1; i <= postion; i++)
                {
                    UndoList.RemoveAt(count - i);
                }

                count = RedoList.Count;
                for (int i = 1; i <= postion; i++)
                {
                    RedoList.RemoveAt(count - i);
                }

                postion = 0;
            }

            // Dropping index 0 from both lists keeps them paired; because undone entries were
            // truncated above, the count here is at most 100.
            if (UndoList.Count >= MAX_SIZE)
            {
                UndoList.RemoveAt(0);
                RedoList.RemoveAt(0);
            }

            UndoList.Add(createUndoRedoDto(undoCommand, oldDataList));
            RedoList.Add(createUndoRedoDto(command, newDataList));
        }

        public bool Undo()
        {
            if (!canUndo())
            {
                return false;
            }

            int last = UndoList.Count - 1;
            // With 3 entries and postion 0 this applies index 2; after postion++ the next Undo
            // applies index 1.
            List<UndoRedoDto> dtoList = UndoList[last - postion];
            Update(dtoList);
            postion++;
            // The selection is cleared after replay, since the replayed items can be new
            // instances.
            itemControler.ClearSelectAll();
            return true;
        }

        public bool Redo()
        {
            if (!canRedo())
            {
                return false;
            }

            int last = RedoList.Count - 1;
            // Replays the most recently undone edit: with 3 entries and postion 2, last is 2 and 2
            // - (2 - 1) gives index 1, the entry the second Undo used, and postion then drops to
            // 1.
            List<UndoRedoDto> dtoList = RedoList[last - (postion - 1)];
            Update(dtoList);
            postion--;
            itemControler.ClearSelectAll();
            return true;
        }

        public bool canUndo()
        {
            if (UndoList.Count == 0)
            {
                return false;
            }

            int last = UndoList.Count - 1;
            // True while postion is less than the number of entries, i.e. at least one recorded
            // edit is not yet undone.
            return last - postion >= 0;
        }

        public bool canRedo()
        {
            if (RedoList.Count == 0)
            {
                return false;
            }
            // Redo needs at least one undone edit.
            if (postion - 1 < 0)
            {
                return false;
            }

            int last = RedoList.Count - 1;
            return last - (postion - 1) >= 0;
        }

        /// <summary>
        /// Empties both lists and resets the counter, so both canUndo and canRedo return false
        /// afterward.
        /// </summary>
        public void Clear()
        {
            UndoList.Clear();
            RedoList.Clear();
            postion = 0;
        }
  
        /// <summary>
        /// Maps a command to its inverse: ADD and DELETE swap, CREATE_BLOCK and RELEASE_BLOCK swap,
        /// and DELETE_BLOCK becomes CREATE_BLOCK. MODIFY, MOVE, PAGE_CHANGE and any unlisted
        /// command map to themselves, so their undo entry replays the old state with the same
        /// command.
        /// </summary>
        private CommandEnum GetUndoCommand(CommandEnum command)
        {
            CommandEnum undo= command;
            switch (command)
            {
                case CommandEnum.ADD:
                    undo = CommandEnum.DELETE;
                    break;
                case CommandEnum.DELETE:
                    undo = CommandEnum.ADD;
                    break;
                case CommandEnum.MODIFY:
                    break;
                case CommandEnum.MOVE:
                    break;
                case CommandEnum.PAGE_CHANGE:
                    break;
                case CommandEnum.CREATE_BLOCK:
                    undo = CommandEnum.RELEASE_BLOCK;
                    break;
                case CommandEnum.RELEASE_BLOCK:
                    undo = CommandEnum.CREATE_BLOCK;
                    break;
                case CommandEnum.DELETE_BLOCK:
                    undo = CommandEnum.CREATE_BLOCK;
                    break;
            }
            return undo;
        }

  
        /// <summary>
        /// Applies one edit's dtos in stored order; for block and delete entries the parent dtos
        /// come before their children.
        /// </summary>
        private void Update(List<UndoRedoDto> dtoList)
        {
            foreach (UndoRedoDto dto in dtoList)
            {
                Update(dto);
            }
        }

  
        private void Update(UndoRedoDto dto)
        {

            CommandEnum command = dto.Command;

            JaldarelItemBase changeItem;
            // Builds a fresh item from the stored dto; page and background dtos give null, so the
            // property restore below is skipped for them.
            changeItem = dtoToItem(dto.Dto);
            if(changeItem !=null)
            {
                changeItem.Index = dto.Dto.Index;
                changeItem.ZOrder = dto.Dto.ZOrder;
                // The parent is looked up by its recorded index in the current controller, so it
                // resolves to whichever item holds that index at replay time.
                changeItem.ParentItem = itemControler.getItem(dto.Dto.ParentIndex);
                changeItem.OffsetXOBJIndex = dto.Dto.OffsetXOBJIndex;
                changeItem.OffsetYOBJIndex = dto.Dto.OffsetYOBJIndex;
                changeItem.DEPENDOBJIndex = dto.Dto.DEPENDOBJIndex;
            }
            switch (command)
            {
                case CommandEnum.ADD:

                    itemControler.add(changeItem,false);
                    break;
                case CommandEnum.DELETE:

                    itemControler.delete(changeItem);
                    break;
                case CommandEnum.MOVE:
                case CommandEnum.MODIFY:

                    // For a block, the new instance takes over the children of the block currently
                    // registered under the same index. Each child's ParentItem is then pointed at
                    // the new instance so none still refers to the replaced one.
                    if (changeItem.ParentFlg)
                    {
                        JaldarelBlock beforeBlock = (JaldarelBlock)itemControler.getItem(dto.Dto.Index);

                        if(beforeBlock !=null)
                        {
                            changeItem.setChildItemObject(beforeBlock.getChildItemObject());

                        }

                        var itemList = changeItem.getItemList(SortTypeEnum.CLICK);

                        foreach(var item in itemList)
                        {
                            var childItem = item;

                            childItem.ParentItem = changeItem;
                        }



                    }

                    itemControler.updateItem(changeItem);
                    break;
                case CommandEnum.PAGE_CHANGE:
                    // ページ情報
                    JaldarelPageDto pageDto = (JaldarelPageDto)dto.Dto;

                    // Only size, page type, direction and PAGENAMESPC are restored; the size is
                    // rebuilt as a new Size from the stored width and height.
                    itemControler.Page.BaseItem.SIZE = new System.Drawing.Size(pageDto.SIZE.Width, pageDto.SIZE.Height);
                    itemControler.Page.BaseItem.PAGETYPE = pageDto.PAGETYPE;
                    itemControler.Page.BaseItem.PAGEDIRC = pageDto.PAGEDIRC;
                    itemControler.Page.BaseItem.PAGENAMESPC = pageDto.PAGENAMESPC;
                    break;
                case CommandEnum.CREATE_BLOCK:
                case CommandEnum.RELEASE_BLOCK:
                case CommandEnum.DELETE_BLOCK:

                    // If a block with the recorded index exists, it is dissolved: each child gets
                    // a position recalculated by GetPoint, moves to the block's parent (or to the
                    // page when the block has no parent) and leaves the block, and then the block
                    // itself is deleted.
                    // The children recorded after the block have already moved with it.
                    if (itemControler.getItem(dto.Dto.Index) != null && !(itemControler.getItem(dto.Dto.Index) is JaldarelBlock))
                    {
                        // An item that exists under that index but is not a block is left
                        // untouched, and the entry does nothing.
                        break;
                    }
                    JaldarelBlock blk = (JaldarelBlock)itemControler.getItem(dto.Dto.Index);

                    //Blockがあれば、Blockを解除する
       
                    if(blk !=null)
                    {
                        var itemList = blk.getItemList(SortTypeEnum.DRAW);

                        foreach(var childItem in itemList)
                        {

                            JaldarelItemBase item = childItem;

                            // The position is recomputed before ParentItem changes, so GetPoint
                            // runs while the child still belongs to the block.
                            item.BaseItem.POS = itemControler.GetPoint(item, 1);
                            
                            item.ParentItem = blk.ParentItem;

                            item.UpdateInfoToBaseItem();

                            if (blk.ParentItem != null)
                            {
                                blk.ParentItem.AddItem(item,false);
                            }
                            else
                            {

                                itemControler.addDirect(item);
                            }

                            // The child is removed from the block only after it has been attached
                            // to its new owner.
                            blk.DeleteItem(item);
                        }

                        itemControler.delete(blk);

                    }
                    else
                    {
                        //blkがなかったらCREATE or DELETEなので、Blkの要素を追加する
                    
                        if(changeItem.ParentItem !=null)
                        {
                            // No block exists under the index, so the stored block is re-created,
                            // added under its recorded parent or added to the page when it has
                            // none.
                            changeItem.ParentItem.AddItem(changeItem);
                        }
                        else
                        {
                            itemControler.add(changeItem,false);
                        }

                        // addする前に、当初の親分のdeleteItemをしないといけない

                        foreach (JaldarelItemBase child in dto.Dto.ChildItemList)
                        {
                            var childItem= child;
                            // Each recorded child is found in the current controller by index, and
                            // children not present there are skipped.
                            var tracker = itemControler.getItem(childItem.Index);

                            if(tracker!=null)
                            {
                                if(tracker.ParentItem !=null)
                                {
                                    tracker.ParentItem.DeleteItem(tracker);
                                }
                                // ZOrder is read before delete and AddItem and written back
                                // afterward, so the child keeps its recorded stacking order inside
                                // the restored block.
                                int zorder= tracker.ZOrder;
                                itemControler.delete(tracker);
                                changeItem.AddItem(tracker,false);
                                tracker.ZOrder = zorder;
                            }

                        }
                        // The block is refreshed once, after all its children have been moved into
                        // it.
                        itemControler.updateItem(changeItem);
                    }
                    break;
                case CommandEnum.SHITAJI_CHANGE:
                    JaldarelShitajiInfoDto shitajiinfoDto = (JaldarelShitajiInfoDto)dto.Dto;

                    // The current path is read before being overwritten, so the image is reloaded
                    // only when the stored path differs from it.
                    string oldPath = itemControler.ShitajiImageManager.ImageFilePath;

                    itemControler.ShitajiImageManager.ShitajiRealDisplay = shitajiinfoDto.ShitajiRealDisplay;
                    itemControler.ShitajiImageManager.ShitajiDisplay = shitajiinfoDto.ShitajiDisplay;
                    itemControler.ShitajiImageManager.X = shitajiinfoDto.X;
                    itemControler.ShitajiImageManager.Y = shitajiinfoDto.Y;
                    itemControler.ShitajiImageManager.ImageFilePath = shitajiinfoDto.ImageFilePath;
                    itemControler.ShitajiImageManager.DisplayScale = shitajiinfoDto.DisplayScale;
                    itemControler.ShitajiImageManager.KaitenHosei = shitajiinfoDto.KaitenHosei;

                    if (!(shitajiinfoDto.ImageFilePath.Equals(oldPath)))
                    {
                        itemControler.ShitajiImageManager.loadPicture();
                    }

                    break;

            }
        }
        /// <summary>
        /// Turns a stored dto into a live item at the controller's current scale. The dto types are
        /// tested in order and the first match wins; for the V variants, DBitem is also set on the
        /// copy from the source dto. Any other dto type gives null.
        /// </summary>
        private JaldarelItemBase dtoToItem(JaldarelItemBaseDto dto)
        {
            if (dto is JaldarelBlockDto)
            {

                JaldarelBlockDto blockDto = ((JaldarelBlockDto)dto).copy();


                return (new JaldarelBlock(blockDto, itemControler.Scale));
            }
            else if (dto is JaldarelVPictureDto)
            {
                JaldarelVPictureDto vpictureDto = ((JaldarelVPictureDto)dto).copy();
                vpictureDto.DBitem = ((JaldarelVPictureDto)dto).DBitem;


                return (new JaldarelVPicture(vpictureDto, itemControler.Scale));
            }
            else if (dto is JaldarelPictureDto)
            {
                JaldarelPictureDto pictureDto = ((JaldarelPictureDto)dto).copy();

                return (new JaldarelPicture(pictureDto, itemControler.Scale));

            }
            else if (dto is JaldarelVStringDto)
            {
                JaldarelVStringDto strDto = ((JaldarelVStringDto)dto).copy();

                strDto.DBitem = ((JaldarelVStringDto)dto).DBitem;

                return (new JaldarelVString(strDto, itemControler.Scale));
            }
            else if (dto is JaldarelStringDto)
            {
                JaldarelStringDto strDto = ((JaldarelStringDto)dto).copy();



                return (new JaldarelString(strDto, itemControler.Scale));
            }
            else if (dto is JaldarelRuledLineDto)
            {
                JaldarelRuledLineDto rlDto = ((JaldarelRuledLineDto)dto).copy();

                return (new JaldarelRuledLine(rlDto, itemControler.Scale));
            }
            else
            {
                return null;
            }

        }

     
        /// <summary>
        /// Writes each item's index, z-order, child list, offset and dependency indexes and parent
        /// index into its BaseItem, which becomes the entry's dto. For CREATE_BLOCK and DELETE it
        /// recurses into the child lists and appends all descendant entries after the top-level
        /// ones, so a block B with children c1 and c2 gives [B, c1, c2].
        /// </summary>
        private List<UndoRedoDto> createUndoRedoDto(CommandEnum command, List<JaldarelItemBase> itemList)
        {
            List<UndoRedoDto> undoRedoDtoRetList = new List<UndoRedoDto>();
            List<UndoRedoDto> childUndoRedoDtoRetList = new List<UndoRedoDto>();

            foreach (JaldarelItemBase item in itemList)
            {

                UndoRedoDto undoredodto = new UndoRedoDto();
                undoredodto.Command = command;
                item.BaseItem.Index = item.Index;
                item.BaseItem.ZOrder = item.ZOrder;

                item.BaseItem.ChildItemList = item.ChildItemList;

                item.BaseItem.OffsetXOBJIndex = item.OffsetXOBJIndex;
                item.BaseItem.OffsetYOBJIndex = item.OffsetYOBJIndex;
                item.BaseItem.DEPENDOBJIndex = item.DEPENDOBJIndex;

                if(item.ParentItem !=null)
                {
                    item.BaseItem.ParentIndex = item.ParentItem.Index;
                }
                else
                {
                    // -1 marks an item with no parent.
                    item.BaseItem.ParentIndex = -1L;

                }

                undoredodto.Dto = item.BaseItem;



                if (command == CommandEnum.CREATE_BLOCK || command == CommandEnum.DELETE)
                {
                    // createundoreduをそのまま使う。(childItemListを引数に変えて再帰呼び出し)
                    childUndoRedoDtoRetList.AddRange(createUndoRedoDto(command, item.ChildItemList));
                }
                undoRedoDtoRetList.Add(undoredodto);
            }

            // Children are appended after every top-level item, so replay handles parents before
            // their children.
            undoRedoDtoRetList.AddRange((childUndoRedoDtoRetList));

            return undoRedoDtoRetList;

        }
    }
}
