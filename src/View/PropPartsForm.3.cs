/*
 * Validates and applies the property dialog's ruled-line, picture and database settings, runs the
 * OK flow that writes them back with undo and redo, and builds the parts, position and colour
 * tabs. Each routine works in one of two modes: a single item in BaseItem, or a selection in
 * ItemList with BaseItem null. In the selection mode only fields the user filled in or settled are
 * written, and nested JaldarelBlock children are walked recursively. okButton_Click runs every
 * check before any set routine and takes the undo copy first. It then applies size, colour, text,
 * line, picture and database settings in that order, copies the result for redo and registers both
 * with the owner form's ItemControl. The init methods add their tab page only when it applies,
 * store its position in the tab control, and preload controls from the item or from the values all
 * selected items share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TorviTra.Item;
using TorviTra.Common;
using TorviTra.Enums;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using TorviTra.Item.Dto;
using TorviTra.Enum;
using System.Dynamic;
using System.Linq;

namespace TorviTra.View
{
    public partial class PropPartsForm : Form
    {
        #region 各項目の入力チェック処理
        /// <summary>
        /// 罫線プロパティの入力チェック
        /// </summary>
        /// <returns></returns>
        private bool checkLineProp()
        {
            // True when the dialog is not editing a single ruled line, as in a multi-selection,
            // where an empty width box is allowed and means each line keeps its own width.
            bool isEmptyItem = !(BaseItem is JaldarelRuledLine);
            // The check runs only when a ruled line is edited alone or Util.isClassInList finds
            // one in the selection, so other item types are never blocked here.
            if (BaseItem is JaldarelRuledLine
                    || Util.isClassInList(ItemList, typeof(JaldarelRuledLine)))
            {
                // Text that Util.isNumericString rejects fails the check, except that a
                // multi-selection may leave the box empty; for example "abc" is refused, while ""
                // passes when BaseItem is not a ruled line.
                if (!Util.isNumericString(lineSizeTextBox.Text))
                {
                    if (!isEmptyItem || lineSizeTextBox.Text.Length != 0)
                    {
                        // On failure the warning is shown and the box gets focus with its text
                        // selected so the user can retype it, and the false return stops
                        // okButton_Click before anything is written.
                        JaldarelMessageBox.Show("数字を入力して下さい。"
                            , "JALDAREL"
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Warning);
                        lineSizeTextBox.Focus();
                        lineSizeTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    // If TryParse fails the value stays 0, which the range check below refuses, so
                    // unparseable text cannot get through this branch.
                    float lineSizeTextBoxValue = 0;
                    float.TryParse(lineSizeTextBox.Text, out lineSizeTextBoxValue);
                    // The accepted range is 0.01 to 100 inclusive: 0.01 and 100 pass, while 0.005
                    // and 100.5 are refused.
                    if (lineSizeTextBoxValue < 0.01f || lineSizeTextBoxValue > 100f)
                    {
                        JaldarelMessageBox.Show("0.01 から 100 の数字を入力して下さい。"
                            , "JALDAREL"
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Warning);
                        lineSizeTextBox.Focus();
                        lineSizeTextBox.SelectAll();
                        return false;
                    }
                }
            }
            // Also reached when no ruled line is involved, so the result is true for every other
            // item type.
            return true;
        }
        #endregion

        #region 部材DTOへ値設定処理
        // LineProperty
        private bool setLineProp()
        {
            // Same ruled-line condition as checkLineProp, so a selection without ruled lines
            // leaves this method as a no-op returning true.
            if (BaseItem is JaldarelRuledLine
                    || Util.isClassInList(ItemList, typeof(JaldarelRuledLine)))
            {
                // Repeats the validation already done in okButton_Click, so this setter cannot
                // write an out-of-range width even when called on its own.
                if (!checkLineProp()) return false;

                // Update JaldarelRuledLine Information.
                if (BaseItem != null)
                {
                    // Single-item mode writes the width without an emptiness test, because
                    // checkLineProp has already required numeric text in this case.
                    JaldarelRuledLineDto rulebase = (JaldarelRuledLineDto)BaseItem.BaseItem;
                    rulebase.RLINE_WIDTH = Util.convertValueFromFloatString(lineSizeTextBox.Text);
                }
                else if (ItemList != null)
                {
                    // A multi-selection is handed to setLineDto, which skips the write when the
                    // box is empty.
                    setLineDto(ItemList);
                }
            }
            return true;
        }

        /// <summary>
        /// 罫線プロパティリストを再帰的に取得
        /// </summary>
        /// <param name="itemList"></param>
        private void setLineDto(List<JaldarelItemBase> itemList)
        {
            // Walks the list depth-first: ruled lines get the new width, blocks are entered
            // through ChildItemList, and other items are left alone, so a line nested two blocks
            // deep is updated too.
            foreach (JaldarelItemBase itemBase in itemList)
            {
                if (itemBase is JaldarelRuledLine)
                {
                    JaldarelRuledLineDto rulebase = (JaldarelRuledLineDto)itemBase.BaseItem;
                    // An empty box leaves every line with its own width; only a filled box
                    // overwrites them all with the same value.
                    if (lineSizeTextBox.Text.Length != 0)
                    {
                        rulebase.RLINE_WIDTH = Util.convertValueFromFloatString(lineSizeTextBox.Text);
                    }
                }
                else if (itemBase is JaldarelBlock)
                {
                    // The block itself is not modified; only the items in its ChildItemList are
                    // visited.
                    setLineDto(itemBase.ChildItemList);
                }
            }
        }

        //
        private bool setPictureProp()
        {
            // バッチの場合は、BaseItem が空になる。
            // ダイアグの数を判断するとリストの１つ目が取れない為、一つでもあれば
            // ここにくるようにタイプを判断する事にした。文字を混ぜて持つ場合が考えられるため。
            if (BaseItem is JaldarelPicture
                    || Util.isClassInList(ItemList, typeof(JaldarelPicture))
                    || Util.isClassInList(ItemList, typeof(JaldarelVPicture)))
            {
                // Update JaldarelPicture Information.
                if (BaseItem != null)
                {
                    // Single-picture mode overwrites alignment, file name and draw mode from the
                    // controls with no emptiness test; int.TryParse leaves 0 in the output
                    // variable when a combo key is not a number.
                    JaldarelPictureDto picturebase = (JaldarelPictureDto)BaseItem.BaseItem;
                    int positionValue;
                    // 名称 1 改行
                    int.TryParse(((TorviTra.Common.ItemValue)positionComboBox.SelectedItem).Key, out positionValue);
                    // The file path is stored next with every backslash doubled, so a box value of
                    // C:\pics\a.png becomes C:\\pics\\a.png.
                    picturebase.ALINEMENT = positionValue;
                    // ファイル名 1 改行
                    picturebase.PICFNAME = filePathTextBox.Text.Replace("\\", "\\\\");
                    // 拡大回転 1 改行 ※GswItemDTOではない。
                    int displayMode;
                    int.TryParse(((TorviTra.Common.ItemValue)displayModeComboBox.SelectedItem).Key, out displayMode);
                    picturebase.DROWMODE = displayMode;

                    // An indeterminate checkbox leaves the stored ratio flag as it was; otherwise
                    // checked stores 1 and unchecked stores 0.
                    if (XYRaitoCheckBox.CheckState != CheckState.Indeterminate)
                    {
                        // BaseItem.BaseItem is the same DTO object as picturebase, so writing
                        // through either reference changes the same values.
                        BaseItem.BaseItem.XYRatio = XYRaitoCheckBox.Checked ? 1 : 0;
                    }
                    // With the ratio locked and pictureTateYokoHi non-zero, height is recomputed
                    // from the current width and truncated: width 200 with 0.75 gives 150, with
                    // 0.333 gives 66. Because setSize runs earlier in okButton_Click, this
                    // replaces any height typed on the position tab.
                    if (BaseItem.BaseItem.XYRatio == 1 && pictureTateYokoHi != 0)
                    {
                        Size frameSizeTmp = new Size();
                        frameSizeTmp.Width = BaseItem.BaseItem.SIZE.Width;
                        frameSizeTmp.Height = (int)((float)frameSizeTmp.Width * pictureTateYokoHi);
                        BaseItem.BaseItem.SIZE = frameSizeTmp;
                        ((JaldarelPicture)BaseItem).TateYokoHi = pictureTateYokoHi;
                    }
                }
                else if (ItemList != null)
                {
                    // With no single item, the selection goes through setPictureDtoList instead.
                    setPictureDtoList(ItemList);
                }
            }
            // Always returns true; this method performs no validation of its own.
            return true;
        }
        // 2019.01 変更
        private void setPictureDtoList(List<JaldarelItemBase> itemList)
        {
            // Applies the same settings as the single-picture branch, but each is written only
            // when its control holds a definite value, and blocks are searched recursively.
            foreach (JaldarelItemBase itemBase in itemList)
            {
                // Only JaldarelPicture is updated here, although setPictureProp also enters when the
                // list holds JaldarelVPicture.
                if (itemBase is JaldarelPicture)
                {
                    JaldarelPictureDto picturebase = (JaldarelPictureDto)itemBase.BaseItem;
                    int positionValue;
                    
                    // 名称 1 改行
                    int.TryParse(((TorviTra.Common.ItemValue)positionComboBox.SelectedItem).Key, out positionValue);
                    // A combo key equal to EMPTY_VALUE leaves each picture's alignment untouched.
                    if (positionValue != EMPTY_VALUE)
                    {
                        picturebase.ALINEMENT = positionValue;
                    }
                    // ファイル名 1 改行
                    if (filePathTextBox.Text.Length != 0)
                    {
                        // An empty path box keeps each picture's own file; a filled one is written
                        // to every picture, with backslashes doubled as in the single-item case.
                        picturebase.PICFNAME = filePathTextBox.Text.Replace("\\", "\\\\");
                    }
                    // 拡大回転 1 改行 ※GswItemDTOではない。
                    int displayMode;
                    int.TryParse(((TorviTra.Common.ItemValue)displayModeComboBox.SelectedItem).Key, out displayMode);
                    // The draw mode follows the same EMPTY_VALUE rule as the alignment above.
                    if (displayMode != EMPTY_VALUE)
                    {
                        picturebase.DROWMODE = displayMode;
                    }
                        
                    // As in single mode, an indeterminate checkbox means the mixed ratio flags of
                    // the selection are kept.
                    if (XYRaitoCheckBox.CheckState != CheckState.Indeterminate)
                    {
                        picturebase.XYRatio = XYRaitoCheckBox.Checked ? 1 : 0;
                    }
                    // Uses each picture's own flag and width, so pictures of different widths each
                    // get their own height from the shared ratio: widths 100 and 200 with 0.5 give
                    // 50 and 100.
                    if (picturebase.XYRatio == 1 && pictureTateYokoHi != 0)
                    {
                        Size frameSizeTmp = new Size();
                        frameSizeTmp.Width = picturebase.SIZE.Width;
                        frameSizeTmp.Height = (int)((float)frameSizeTmp.Width * pictureTateYokoHi);
                        picturebase.SIZE = frameSizeTmp;
                        ((JaldarelPicture)itemBase).TateYokoHi = pictureTateYokoHi;
                    }

                }
                else if (itemBase is JaldarelBlock)
                {
                    // Blocks are not changed themselves; only their children are visited.
                    setPictureDtoList(itemBase.ChildItemList);
                }
            }
        }
        /// <summary>
        /// 気中参照のための値設定
        /// </summary>
        /// <returns></returns>
        private bool setDbProp()
        {
            // Database binding applies only to single-item edits; a multi-selection returns true
            // without changes.
            if (this.BaseItem == null)
            {
                return true;
            }

            // Only DTOs that implement IVItem carry a DBitem, so other items are left as they are.
            if (!(BaseItem.BaseItem is TorviTra.Common.IVItem))
            {
                return true;
            }
            TorviTra.Common.IVItem ivitem = (TorviTra.Common.IVItem)BaseItem.BaseItem;
            // No selection, a null key, or a key equal to the current DBitem all count as success
            // with nothing changed, so an untouched combo never overwrites the name set earlier in
            // okButton_Click.
            if (dbComboBox.SelectedItem == null)
            {
                return true;
            }
            string dbitem = ((TorviTra.Common.ItemValue)dbComboBox.SelectedItem).Key;
            if (dbitem == null)
            {
                return true;
            }
            if (dbitem.Equals(ivitem.DBitem))
            {
                return true;
            }
            // A new binding also replaces ItemName with the combo's display value; because this
            // runs after okButton_Click stores the name from symbolTextbox, this value wins.
            ivitem.DBitem = dbitem;
            BaseItem.BaseItem.ItemName = (string)((TorviTra.Common.ItemValue)dbComboBox.SelectedItem).Value;

            if (BaseItem is JaldarelString)
            {
                // 単独文字の気中由来で、文字を指定してあるデータかつ気中にする場合
                // 元データが文字なので、バックアップを残しているはず。
                // なので、動かさないと気中であっても文字が表示されない。
                ((JaldarelStringDto)BaseItem.BaseItem).String = (string)((TorviTra.Common.ItemValue)dbComboBox.SelectedItem).Value;
            }

            // Every path returns true, so the call in okButton_Click never aborts the flow.
            return true;
        }
        #endregion

        #region ボタンイベント処理
        /// <summary>
        /// 部品プロパティフォームののOKボタンを押下された際に呼ばれる
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // 部品プロパティ画面より
            List<JaldarelItemBase> undoItemCope = new List<JaldarelItemBase>();

            // 入力チェックは部品に書き込む前にすべて済ませる (途中で止まると部品が半端に変わり、アンドゥも残らない)
            if (!checkSize() || !checkColor() || !checkMojiProp() || !checkLineProp()) return;

            #region 部品属性設定
            // Single-item edit: snapshot for undo, then set the name and the dependency directly
            // on the item.
            if (BaseItem != null)
            {
                if (this.Owner != null)
                {
                    // Undo用にFrameのコピーを作成しておく
                    JaldarelItemBase undoItem = ((JaldarelForm)this.Owner).ItemControl.copyEx(BaseItem, 2f);
                    // The undo copy receives the original's Index and ZOrder, so it carries the
                    // same identity and stacking position as the item it stands for.
                    undoItem.Index = BaseItem.Index;
                    undoItem.ZOrder = BaseItem.ZOrder;
                    undoItemCope.Add(undoItem);
                }
                // 変更前の値を退避しておく
                BaseItem.OldItemName = BaseItem.BaseItem.ItemName;

                // 部材名を設定する（共通属性）
                string newItemName = symbolTextbox.Text;
                // For JaldarelVString and JaldarelVPicture with a database entry selected, the
                // typed name is discarded and the old name kept; setDbProp may still replace it
                // later.
                if (BaseItem is JaldarelVString || BaseItem is JaldarelVPicture)
                {
                    TorviTra.Common.IVItem ivitem = (TorviTra.Common.IVItem)BaseItem.BaseItem;
                    if(dbComboBox.SelectedItem != null)  // 気中なし、に戻すとnullが入ってくるみたい。
                    {
                        newItemName = BaseItem.OldItemName;
                    }
                }

                // 部材名を変更するときだけ、空かどうか判定する
                if (!BaseItem.OldItemName.Equals(newItemName))
                {
                    // Only a changed name is passed through the owner's ItemControl.getItemName,
                    // and its result is what gets stored; an unchanged name is stored as is, and
                    // without an owner the typed text is used.
                    if (this.Owner != null)
                    {
                        newItemName = ((JaldarelForm)this.Owner).ItemControl.getItemName(newItemName);
                    }
                }
                BaseItem.BaseItem.ItemName = newItemName;

                // 従属先部材名を設定する（共通属性）
                BaseItem.DEPENDOBJIndex = long.Parse(((TorviTra.Common.ItemValue)juzokuSakiComboBox.SelectedItem).Key);
                // The dependency index comes from the selected combo key through long.Parse and
                // the display text becomes DEPENDOBJName; initPartsTabPage filled this combo with
                // sibling indices as keys.
                BaseItem.BaseItem.DEPENDOBJName = (string)((TorviTra.Common.ItemValue)juzokuSakiComboBox.SelectedItem).Value;
            }
            else if(ItemList != null)
            {
                if (this.Owner != null)
                {
                    // Multi-selection: saveUndoInfo builds the before-state list from ItemList.
                    // Names and dependencies are not applied in this mode, and without an owner
                    // the undo list stays empty.
                    undoItemCope = saveUndoInfo(ItemList);
                }
            }
            #endregion

            #region 属性設定
            // 座標情報を設定する（共通属性）
            if (!setSize()) return;
            // 色情報を設定する（文字・線のみ）
            if (!setColor()) return;
            // 文字属性を設定する（文字のみ）
            if (!setMojiProp()) return;
            // 罫線属性を設定する（罫線のみ）
            if (!setLineProp()) return;
            // シンボル属性を設定する（シンボルのみ）
            if (!setPictureProp()) return;
            // 気中属性を設定する
            if (!setDbProp())   // 常に必ず設定が入るように修正
            {
                // Any false from a setter ends the handler with the dialog still open and no undo
                // entry registered, although setters that ran before it have already written their
                // values.
                return;
            }
            #endregion

            #region UnDo情報保持
            // Undo and redo are recorded only when the dialog has an owner form; without one the
            // edits still stay applied.
            if (this.Owner != null)
            {
                if (BaseItem != null)
                {
                    // 「保存部品情報」にアイテムコントロールの座標情報を更新する
                    ((JaldarelForm)this.Owner).ItemControl.UpdateInfo(BaseItem);

                    // After UpdateInfo, the modified item is copied the same way as the undo copy,
                    // with Index and ZOrder carried over, so the redo and undo lists hold matching
                    // entries for one MODIFY command.
                    List<JaldarelItemBase> redoItemCope = new List<JaldarelItemBase>();
                    JaldarelItemBase redoItem = ((JaldarelForm)this.Owner).ItemControl.copyEx(BaseItem, 2f);
                    redoItem.Index = BaseItem.Index;
                    redoItem.ZOrder = BaseItem.ZOrder;
                    redoItemCope.Add(redoItem);

                    // RedoとUndoを設定する
                    ((JaldarelForm)this.Owner).ItemControl.RegistUndoRedo(TorviTra.Enum.CommandEnum.MODIFY, redoItemCope, undoItemCope);
                }
                else if (ItemList != null)
                {
                    // For a selection, saveRedoInfo builds the after-state list that pairs with
                    // the before-state list from saveUndoInfo.
                    List<JaldarelItemBase> redoItemCope = saveRedoInfo(ItemList);
                    ((JaldarelForm)this.Owner).ItemControl.RegistUndoRedo(TorviTra.Enum.CommandEnum.MODIFY, redoItemCope, undoItemCope);
                }
            }
            #endregion

            // Close is reached only after every check and setter succeeded; each early return
            // above leaves the dialog open for correction.
            Close();
        }

        /// <summary>
        /// キャンセルボタンを押下された際に呼ばれる
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel just closes; none of the routines here write to the items before OK is
            // pressed.
            Close();
        }
        #endregion

        #region タブページ初期化処理
        /// <summary>
        /// 部材タブページを初期化する
        /// </summary>
        private void initPartsTabPage()
        {
            // The parts tab exists only for single-item edits.
            if (BaseItem == null)
            {
                return;
            }
            // TabCount before the add is the index the new page receives, kept in partsTabIndex.
            partsTabIndex = propTabControl.TabCount;
            propTabControl.TabPages.Add(this.tabPage[0]);

            List<JaldarelItemBase> tmpList = null;
            this.symbolTextbox.Text = this.BaseItem.BaseItem.ItemName;
            // Candidates are the item's siblings: the owner's top-level list in draw order, or the
            // parent block's list when the item is nested.
            if (BaseItem.ParentItem == null)
            {
                if (this.Owner != null)
                {
                    tmpList = ((JaldarelForm)this.Owner).ItemControl.getItemList(SortTypeEnum.DRAW);
                }
            }
            else
            {
                tmpList = BaseItem.ParentItem.getItemList(SortTypeEnum.DRAW);
            }
            // The empty entry is added first and selected, so an item with no dependency, or one
            // whose target is not in the list, shows it.
            juzokuSakiComboBox.Items.Add(JuzokuSakiComboBoxEmptyItem);
            this.juzokuSakiComboBox.SelectedIndex = 0;
            // Each sibling except the item itself is added, and a match with DEPENDOBJIndex
            // selects the entry just added. Example: Indexes 3, 5 and 7, this item 5 and
            // DEPENDOBJIndex 7 give [empty, 3, 7] with index 2 selected.
            foreach (JaldarelItemBase baseItem in tmpList)
            {
                // 自分is含まない
                if (baseItem.Index != BaseItem.Index)
                {
                    TorviTra.Common.ItemValue ds = new TorviTra.Common.ItemValue(baseItem.Index.ToString(), baseItem.BaseItem.ItemName);
                    juzokuSakiComboBox.Items.Add(ds);
                }
                if (baseItem.Index == BaseItem.DEPENDOBJIndex)
                {
                    this.juzokuSakiComboBox.SelectedIndex = this.juzokuSakiComboBox.Items.Count - 1;
                }
            }

            return;
        }

        /// <summary>
        /// 位置タブページを初期化する
        /// </summary>
        private void initPostionTabPage()
        {
            // 項目追加
            postionTabIndex = propTabControl.TabCount;
            // postionTabIndex, set just above from TabCount, is the new page's index.
            propTabControl.TabPages.Add(this.tabPage[1]);

            // 単独文字
            if (BaseItem != null)
            {
                // NULLOFFSET が設定されているもののみ対象とし、それ以外は非表示とする。
                if (BaseItem is JaldarelString || BaseItem is JaldarelPicture)
                {
                    // The null-offset checkbox stays visible for other item types and for strings
                    // or pictures whose DTO implements IVItem.
                    if (!(BaseItem.BaseItem is TorviTra.Common.IVItem))
                    {
                        // 気中由来以外は非表示
                        this.nullOffsetCheckBox.Visible = false;
                    }
                }
            }

            #region X起点・Y起点～自動サイズ変更
            // Multi-selection mode: relative-position targets cannot be chosen, so both relative
            // combos are disabled and hold only an empty entry.
            if (ItemList != null)
            {
                relativePartsAlignComboBox.Enabled = false;
                relativePartsVAlignComboBox.Enabled = false;
                // The first item's parent decides which empty entry is shown, the top-level one or
                // the in-block one.
                if (ItemList[0].ParentItem == null)
                {
                    relativePartsAlignComboBox.Items.Add(RelativeComboBoxEmptyItem);
                    relativePartsAlignComboBox.SelectedIndex = 0;
                    relativePartsVAlignComboBox.Items.Add(RelativeComboBoxEmptyItem);
                    relativePartsVAlignComboBox.SelectedIndex = 0;
                }
                else
                {
                    relativePartsAlignComboBox.Items.Add(RelativeComboBoxEmptyItemInBlock);
                    relativePartsAlignComboBox.SelectedIndex = 0;
                    relativePartsVAlignComboBox.Items.Add(RelativeComboBoxEmptyItemInBlock);
                    relativePartsVAlignComboBox.SelectedIndex = 0;
                }

                // The reference point combos are filled from the shared lists and set to their
                // first entry, because the selected items' own settings are not read in this mode.
                foreach (ItemValue relativePoint in ReferencePointItemList)
                {
                    ItemValue rp = relativePoint;
                    relativePartsReferencePointAlignComboBox.Items.Add(rp);
                }
                relativePartsReferencePointAlignComboBox.SelectedIndex = 0;

                foreach (ItemValue relativePoint in ReferenceValignPointItemList)
                {
                    ItemValue rp = relativePoint;
                    relativePartsReferencePointVAlignComboBox.Items.Add(rp);
                }
                relativePartsReferencePointVAlignComboBox.SelectedIndex = 0;

                foreach (ItemValue referencePoint in ReferencePointItemList)
                {
                    ItemValue rp = referencePoint;
                    referencePointAlignComboBox.Items.Add(rp);
                }
                referencePointAlignComboBox.SelectedIndex = 0;

                foreach (ItemValue referencePoint in ReferenceValignPointItemList)
                {
                    ItemValue rp = referencePoint;
                    referencePointVAlignComboBox.Items.Add(rp);
                }
                referencePointVAlignComboBox.SelectedIndex = 0;

                // Each value is folded across the selection: a field keeps the common value while
                // every item agrees, and becomes null (or -1 for flags) at the first mismatch.
                // Since null never equals an int, it stays null; X positions 10, 10, 20 end as
                // null.
                bool firstFlg = true;
                int? innerXOrg = null;
                int? innerYOrg = null;
                int? innerWidth = null;
                int? innerHeight = null;
                int innerAutoSizeXFlg = -1;
                int innerAutoSizeYFlg = -1;
                int innerNullOffsetFlg = -1;

                foreach (JaldarelItemBase itemBase in ItemList)
                {
                    if (firstFlg == true || innerXOrg == itemBase.BaseItem.POS.X)
                    {
                        innerXOrg = itemBase.BaseItem.POS.X;
                        // oldXPos and its companions are updated only while values agree, so they
                        // end with the shared value, or with the last agreeing value when a later
                        // item differs.
                        this.oldXPos = itemBase.BaseItem.POS.X;
                    }
                    else
                    {
                        innerXOrg = null;
                    }
                    if (firstFlg == true || innerYOrg == itemBase.BaseItem.POS.Y)
                    {
                        innerYOrg = itemBase.BaseItem.POS.Y;
                        this.oldYPos = itemBase.BaseItem.POS.Y;
                    }
                    else
                    {
                        innerYOrg = null;
                    }
                    if (firstFlg == true || innerWidth == itemBase.BaseItem.SIZE.Width)
                    {
                        innerWidth = itemBase.BaseItem.SIZE.Width;
                        this.oldWidth = itemBase.BaseItem.SIZE.Width;
                    }
                    else
                    {
                        innerWidth = null;
                    }
                    if (firstFlg == true || innerHeight == itemBase.BaseItem.SIZE.Height)
                    {
                        innerHeight = itemBase.BaseItem.SIZE.Height;
                        this.oldHeight = itemBase.BaseItem.SIZE.Height;
                    }
                    else
                    {
                        innerHeight = null;
                    }
                    if (firstFlg == true || innerAutoSizeXFlg == itemBase.BaseItem.AUTOSIZEX)
                    {
                        innerAutoSizeXFlg = itemBase.BaseItem.AUTOSIZEX;
                    }
                    else
                    {
                        innerAutoSizeXFlg = -1;
                    }
                    if (firstFlg == true || innerAutoSizeYFlg == itemBase.BaseItem.AUTOSIZEY)
                    {
                        innerAutoSizeYFlg = itemBase.BaseItem.AUTOSIZEY;
                    }
                    else
                    {
                        innerAutoSizeYFlg = -1;
                    }
                    if (firstFlg == true || innerNullOffsetFlg == itemBase.BaseItem.NULLOFFSET)
                    {
                        innerNullOffsetFlg = itemBase.BaseItem.NULLOFFSET;
                    }
                    else
                    {
                        innerNullOffsetFlg = -1;
                    }
                    firstFlg = false;
                }
                // Fields without a common value are not written, so their text boxes keep whatever
                // they held before.
                if (innerXOrg != null)
                {
                    this.leftTextBox.Text = Util.formatFloatString(innerXOrg.Value, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                }
                if (innerYOrg != null)
                {
                    this.topTextBox.Text = Util.formatFloatString(innerYOrg.Value, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                }
                if (innerWidth != null)
                {
                    this.widthTextBox.Text = Util.formatFloatString(innerWidth.Value, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                }
                if (innerHeight != null)
                {
                    this.heightTextBox.Text = Util.formatFloatString(innerHeight.Value, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                }
                // Flags map 0 to unchecked and 1 to checked; anything else, such as the -1 from a
                // mixed selection, becomes indeterminate.
                if (innerAutoSizeXFlg == 0)
                {
                    this.autoSizeWidthCheckBox.CheckState = CheckState.Unchecked;
                }
                else if(innerAutoSizeXFlg == 1)
                {
                    this.autoSizeWidthCheckBox.CheckState = CheckState.Checked;
                }
                else
                {
                    this.autoSizeWidthCheckBox.CheckState = CheckState.Indeterminate;
                }
                
                if (innerAutoSizeYFlg == 0)
                {
                    this.autoSizeHeightCheckBox.CheckState = CheckState.Unchecked;
                }
                else if (innerAutoSizeYFlg == 1)
                {
                    this.autoSizeHeightCheckBox.CheckState = CheckState.Checked;
                }
                else
                {
                    this.autoSizeHeightCheckBox.CheckState = CheckState.Indeterminate;
                }

                if (innerNullOffsetFlg == 0)
                {
                    this.nullOffsetCheckBox.CheckState = CheckState.Unchecked;
                }
                else if(innerNullOffsetFlg == 1)
                {
                    this.nullOffsetCheckBox.CheckState = CheckState.Checked;
                }
                else
                {
                    this.nullOffsetCheckBox.CheckState = CheckState.Indeterminate;
                }
            }
            else
            {
                #region 相対位置計算用
                // Single-item mode: each reference point combo selects the entry whose Key equals
                // the item's stored value, OffsetXORG for this first combo.
                foreach (ItemValue referencePoint in ReferencePointItemList)
                {
                    ItemValue rp = referencePoint;
                    relativePartsReferencePointAlignComboBox.Items.Add(rp);
                    if (rp.Key.Equals(BaseItem.BaseItem.OffsetXORG))
                    {
                        relativePartsReferencePointAlignComboBox.SelectedIndex = relativePartsReferencePointAlignComboBox.Items.Count - 1;
                    }
                }
                // No match leaves SelectedIndex at -1, so the first entry is selected instead; the
                // three following combos use the same fallback.
                if (relativePartsReferencePointAlignComboBox.SelectedIndex == -1)
                {
                    relativePartsReferencePointAlignComboBox.SelectedIndex = 0;
                }
                foreach (ItemValue relativePoint in ReferenceValignPointItemList)
                {
                    ItemValue rp = relativePoint;
                    relativePartsReferencePointVAlignComboBox.Items.Add(rp);
                    if (rp.Key.Equals(BaseItem.BaseItem.OffsetYORG))
                    {
                        relativePartsReferencePointVAlignComboBox.SelectedIndex = relativePartsReferencePointVAlignComboBox.Items.Count - 1;
                    }
                }
                if (relativePartsReferencePointVAlignComboBox.SelectedIndex == -1)
                {
                    relativePartsReferencePointVAlignComboBox.SelectedIndex = 0;
                }


                foreach (ItemValue referencePoint in ReferencePointItemList)
                {
                    ItemValue rp = referencePoint;
                    referencePointAlignComboBox.Items.Add(rp);
                    // ORGX and ORGY select entries in referencePointAlignComboBox and
                    // referencePointVAlignComboBox in the same way.
                    if (rp.Key.Equals(BaseItem.BaseItem.ORGX))
                    {
                        referencePointAlignComboBox.SelectedIndex = referencePointAlignComboBox.Items.Count - 1;
                    }
                }
                if (referencePointAlignComboBox.SelectedIndex == -1)
                {
                    referencePointAlignComboBox.SelectedIndex = 0;
                }
                foreach (ItemValue referencePoint in ReferenceValignPointItemList)
                {
                    ItemValue rp = referencePoint;
                    referencePointVAlignComboBox.Items.Add(rp);
                    if (rp.Key.Equals(BaseItem.BaseItem.ORGY))
                    {
                        referencePointVAlignComboBox.SelectedIndex = referencePointVAlignComboBox.Items.Count - 1;
                    }
                }
                if (referencePointVAlignComboBox.SelectedIndex == -1)
                {
                    referencePointVAlignComboBox.SelectedIndex = 0;
                }
                
                List<JaldarelItemBase> tmpList = null;
                // Relative targets are offered only with an owner form; the siblings come from the
                // owner's list or the parent block, as on the parts tab.
                if (Owner != null)
                {
                    if (BaseItem.ParentItem == null)
                    {
                        relativePartsAlignComboBox.Items.Add(RelativeComboBoxEmptyItem);
                        relativePartsAlignComboBox.SelectedIndex = 0;
                        relativePartsVAlignComboBox.Items.Add(RelativeComboBoxEmptyItem);
                        relativePartsVAlignComboBox.SelectedIndex = 0;
                        tmpList = ((JaldarelForm)this.Owner).ItemControl.getItemList(SortTypeEnum.DRAW);
                    }
                    else
                    {
                        relativePartsAlignComboBox.Items.Add(RelativeComboBoxEmptyItemInBlock);
                        relativePartsAlignComboBox.SelectedIndex = 0;
                        relativePartsVAlignComboBox.Items.Add(RelativeComboBoxEmptyItemInBlock);
                        relativePartsVAlignComboBox.SelectedIndex = 0;
                        tmpList = BaseItem.ParentItem.getItemList(SortTypeEnum.DRAW);
                    }
                }
                // The same ItemValue instance goes into both relative combos, the item itself is
                // left out, and each combo selects the sibling matching OffsetXOBJIndex or
                // OffsetYOBJIndex respectively.
                foreach (JaldarelItemBase baseItem in tmpList)
                {
                    // 自分is含まない
                    if (baseItem.Index != BaseItem.Index)
                    {
                        TorviTra.Common.ItemValue ds = new TorviTra.Common.ItemValue(baseItem.Index.ToString(), baseItem.BaseItem.ItemName);
                        relativePartsAlignComboBox.Items.Add(ds);
                        relativePartsVAlignComboBox.Items.Add(ds);
                    }
                    if (baseItem.Index == BaseItem.OffsetXOBJIndex)
                    {
                        relativePartsAlignComboBox.SelectedIndex = relativePartsAlignComboBox.Items.Count - 1;
                    }
                    if (baseItem.Index == BaseItem.OffsetYOBJIndex)
                    {
                        relativePartsVAlignComboBox.SelectedIndex = relativePartsVAlignComboBox.Items.Count - 1;
                    }
                }
                #endregion

                // Width, height and the three flags are shown directly; a flag of 1 checks its box
                // and any other value leaves it unchecked.
                this.widthTextBox.Text = Util.formatFloatString(BaseItem.BaseItem.SIZE.Width, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                this.heightTextBox.Text = Util.formatFloatString(BaseItem.BaseItem.SIZE.Height, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                this.autoSizeWidthCheckBox.Checked = BaseItem.BaseItem.AUTOSIZEX == 1 ? true : false;
                this.autoSizeHeightCheckBox.Checked = BaseItem.BaseItem.AUTOSIZEY == 1 ? true : false;
                this.nullOffsetCheckBox.Checked = BaseItem.BaseItem.NULLOFFSET == 1 ? true : false;
            }
            #endregion
        }

        /// <summary>
        /// 版タブページを初期化する
        /// </summary>
        private void initColorTabPage()
        {
            #region 色タブページ初期化
            // CMYK色モードかどうか判定
            int colorMode = TorviTra.Common.Util.GetColorMode();
            // CMYKFLG forces mode 0 whatever Util.GetColorMode returned.
            if (this.CMYKFLG)
            {
                colorMode = 0;
            }

            // Any non-zero mode hides the four CMYK boxes and their labels, while the RGB boxes
            // stay visible.
            if (colorMode != 0)
            {
                label51.Visible = false;
                cyanTextBox.Visible = false;
                label52.Visible = false;
                magentaTextBox.Visible = false;
                label53.Visible = false;
                yellowTextBox.Visible = false;
                label54.Visible = false;
                keyPlateTextBox.Visible = false;
            }

            #region チェックで色情報設定に到達した場合、実際の判断
            if (BaseItem != null)
            {
                // Single item: the colour tab is added only for strings and ruled lines, with
                // colorTabIndex holding its position, and all seven channel boxes are filled from
                // the DTO.
                if (BaseItem is JaldarelString)
                {
                    colorTabIndex = propTabControl.TabCount;
                    propTabControl.TabPages.Add(this.tabPage[2]);
                    JaldarelStringDto stringbase = (JaldarelStringDto)BaseItem.BaseItem;
                    redTextBox.Text = stringbase.COLOR_R.ToString();
                    greenTextBox.Text = stringbase.COLOR_G.ToString();
                    blueTextBox.Text = stringbase.COLOR_B.ToString();
                    cyanTextBox.Text = stringbase.COLOR_C.ToString();
                    magentaTextBox.Text = stringbase.COLOR_M.ToString();
                    yellowTextBox.Text = stringbase.COLOR_Y.ToString();
                    keyPlateTextBox.Text = stringbase.COLOR_K.ToString();
                }
                else if (BaseItem is JaldarelRuledLine)
                {
                    colorTabIndex = propTabControl.TabCount;
                    propTabControl.TabPages.Add(this.tabPage[2]);
                    JaldarelRuledLineDto rulebase = (JaldarelRuledLineDto)BaseItem.BaseItem;
                    redTextBox.Text = rulebase.COLOR_R.ToString();
                    greenTextBox.Text = rulebase.COLOR_G.ToString();
                    blueTextBox.Text = rulebase.COLOR_B.ToString();
                    cyanTextBox.Text = rulebase.COLOR_C.ToString();
                    magentaTextBox.Text = rulebase.COLOR_M.ToString();
                    yellowTextBox.Text = rulebase.COLOR_Y.ToString();
                    keyPlateTextBox.Text = rulebase.COLOR_K.ToString();
                }
            }
            else if (ItemList != null)
            {
                bool flagString = Util.isClassInList(ItemList, typeof(JaldarelString)) || Util.isClassInList(ItemList, typeof(JaldarelVString));
                bool flagRuledLine = Util.isClassInList(ItemList, typeof(JaldarelRuledLine));
                // The colour tab appears only when the selection contains a string or a ruled
                // line, and JaldarelVString counts here. The loop below still reads colours only from
                // JaldarelString and JaldarelRuledLine items.
                if (flagString || flagRuledLine)
                {
                    colorTabIndex = propTabControl.TabCount;
                    propTabControl.TabPages.Add(this.tabPage[2]);
                }
                // Colours are folded like the position values, but agreement is judged on R, G and
                // B only: C, M, Y and K are copied from the latest agreeing item and are not reset
                // on a mismatch.
                bool firstFlg = true;
                int colorR = -1;
                int colorG = -1;
                int colorB = -1;
                int colorC = -1;
                int colorM = -1;
                int colorY = -1;
                int colorK = -1;

                foreach (JaldarelItemBase itemBase in ItemList)
                {
                    // Only JaldarelString and JaldarelRuledLine items at the top level of ItemList
                    // are read; blocks are not entered here.
                    if (itemBase is JaldarelString)
                    {
                        JaldarelString strTmp = (JaldarelString)itemBase;
                        if (firstFlg || (colorR == strTmp.BaseItem.COLOR_R && colorB == strTmp.BaseItem.COLOR_B && colorG == strTmp.BaseItem.COLOR_G))
                        {
                            colorR = strTmp.BaseItem.COLOR_R;
                            colorG = strTmp.BaseItem.COLOR_G;
                            colorB = strTmp.BaseItem.COLOR_B;

                            colorC = strTmp.BaseItem.COLOR_C;
                            colorM = strTmp.BaseItem.COLOR_M;
                            colorY = strTmp.BaseItem.COLOR_Y;
                            colorK = strTmp.BaseItem.COLOR_K;
                        }
                        else
                        {
                            // A mismatch sets only R, G and B to -1, and it is colorR that decides
                            // below whether anything is shown.
                            colorR = -1;
                            colorG = -1;
                            colorB = -1;
                        }
                        firstFlg = false;

                    }
                    else if (itemBase is JaldarelRuledLine)
                    {
                        JaldarelRuledLine rlTmp = (JaldarelRuledLine)itemBase;
                        if (firstFlg || (colorR == rlTmp.BaseItem.COLOR_R && colorB == rlTmp.BaseItem.COLOR_B && colorG == rlTmp.BaseItem.COLOR_G))
                        {
                            colorR = rlTmp.BaseItem.COLOR_R;
                            colorG = rlTmp.BaseItem.COLOR_G;
                            colorB = rlTmp.BaseItem.COLOR_B;

                            colorC = rlTmp.BaseItem.COLOR_C;
                            colorM = rlTmp.BaseItem.COLOR_M;
                            colorY = rlTmp.BaseItem.COLOR_Y;
                            colorK = rlTmp.BaseItem.COLOR_K;
                        }
                        else
                        {
                            colorR = -1;
                            colorG = -1;
                            colorB = -1;
                        }
                        firstFlg = false;

                    }
                }
                // The boxes are filled only when the strings and ruled lines read above share one
                // RGB colour. Two items at (255,0,0) fill them, while (255,0,0) then (0,0,0)
                // leaves them unchanged, as does a selection with neither type.
                if (colorR != -1)
                {
                    redTextBox.Text = colorR.ToString();
                    greenTextBox.Text = colorG.ToString();
                    blueTextBox.Text = colorB.ToString();

                    cyanTextBox.Text = colorC.ToString();
                    magentaTextBox.Text = colorM.ToString();
                    yellowTextBox.Text = colorY.ToString();
                    keyPlateTextBox.Text = colorK.ToString();
                }
            }
            #endregion
            #endregion
        }
        #endregion
    }
}
