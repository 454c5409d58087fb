/*
 * Event handlers and helpers for the parts property dialog. They sync three font combo boxes from
 * one combined source choice, turn alignment-relative offsets typed in text boxes into page
 * coordinates, keep the RGB and CMYK fields in step when one loses focus, validate a tab before it
 * can be left, read picture dimensions, and take copies of items for undo and redo. Most helpers
 * reach the item model by casting Owner to JaldarelForm, so they need the dialog to have such an
 * owner. The undo and redo copies descend into JaldarelBlock children and give back one flat list
 * in which each block comes before its children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Item.Dto;

namespace TorviTra.View
{
    public partial class PropPartsForm : Form
    {
        /// <summary>
        /// The selected source key is split on commas into three font keys for the wabun, oubun and
        /// suji combo boxes, in that order. For example, a key "A,B,C" selects A, B and C in those
        /// boxes. A box with no matching key keeps its current selection.
        /// </summary>
        private void srcFontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemValue selected = (ItemValue)srcFontComboBox.SelectedItem;
            string[] fonts = selected.Key.ToString().Split(new char[] { ',' });
            // A key with any other number of parts is ignored. For example, "A,B" gives two parts
            // and "A,B,C,D" gives four, and neither changes any box.
            if (fonts.Length != 3)
            {
                return;
            }

            // The index is counted by hand because foreach over Items gives no position. The break
            // keeps the first match if keys repeat.
            int index = 0;
            foreach (object item in wabunFontComboBox.Items)
            {
                ItemValue value = (ItemValue)item;
                if (value.Key.Equals(fonts[0]))
                {
                    wabunFontComboBox.SelectedIndex = index;
                    break;
                }
                index++;
            }

            index = 0;
            foreach (object item in oubunFontComboBox.Items)
            {
                ItemValue value = (ItemValue)item;
                if (value.Key.Equals(fonts[1]))
                {
                    oubunFontComboBox.SelectedIndex = index;
                    break;
                }
                index++;
            }

            index = 0;
            foreach (object item in sujiFontComboBox.Items)
            {
                ItemValue value = (ItemValue)item;
                if (value.Key.Equals(fonts[2]))
                {
                    sujiFontComboBox.SelectedIndex = index;
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Turns the X typed in leftTextBox into the X of this item's left edge. It first shifts by
        /// the item's own reference point, then adds the anchor point on the relative item or on
        /// the parent. Example: typed 100, own width 40, referencePoint "center", relative item at
        /// X=500 with width 200, anchor "center": 100-20+500+100=680. Integer division drops the
        /// half on odd widths.
        /// </summary>
        private int convertAlignPagePoint(string relativePartsAlignId, string relativePartsReferencePoint, string referencePoint)
        {
            JaldarelForm owner = (JaldarelForm)Owner;
            // With no parent item, the page serves as the parent.
            JaldarelItemBase parent = BaseItem.ParentItem == null ? owner.ItemControl.Page : BaseItem.ParentItem;
            JaldarelItemBase relativeItem = owner.ItemControl.getItem(relativePartsAlignId);
            JaldarelItemBaseDto relative = relativeItem != null ? relativeItem.BaseItem : null;
            int x = Common.Util.convertValueFromFloatString(leftTextBox.Text);

            // "left" and any unlisted value leave x as it is, so the typed value is taken as the
            // left edge.
            switch (referencePoint)
            {
                case "center":
                    x -= BaseItem.BaseItem.SIZE.Width / 2;
                    break;
                case "right":
                    x -= BaseItem.BaseItem.SIZE.Width;
                    break;
            }

            // relative is null when getItem finds nothing for the id. In that case only the
            // parent's width is added, not its position.
            if (relative != null)
            {
                switch (relativePartsReferencePoint)
                {
                    case "left":
                        x += relative.POS.X;
                        break;
                    case "center":
                        x += relative.POS.X + relative.SIZE.Width / 2;
                        break;
                    case "right":
                        x += relative.POS.X + relative.SIZE.Width;
                        break;
                }
            }
            else
            {
                // "left" and unlisted anchors add nothing to x.
                switch (relativePartsReferencePoint)
                {
                    case "center":
                        x += parent.BaseItem.SIZE.Width / 2;
                        break;
                    case "right":
                        x += parent.BaseItem.SIZE.Width;
                        break;
                }
            }
            return x;
        }

        /// <summary>
        /// Same steps as the X conversion, applied to height and Y with the values top, middle and
        /// bottom. Example: typed 10, own height 30, referencePoint "bottom", relative item at
        /// Y=200 with height 50, anchor "middle": 10-30+200+25=205.
        /// </summary>
        private int convertVAlignPagePoint(string relativePartsVAlignId, string relativePartsReferencePoint, string referencePoint)
        {
            JaldarelForm owner = (JaldarelForm)Owner;
            JaldarelItemBase relativeItem = owner.ItemControl.getItem(relativePartsVAlignId);
            JaldarelItemBaseDto relative = relativeItem != null ? relativeItem.BaseItem : null;
            JaldarelItemBase parent = BaseItem.ParentItem == null ? owner.ItemControl.Page : BaseItem.ParentItem;
            int y = Common.Util.convertValueFromFloatString(topTextBox.Text);

            switch (referencePoint)
            {
                case "middle":
                    y -= BaseItem.BaseItem.SIZE.Height / 2;
                    break;
                case "bottom":
                    y -= BaseItem.BaseItem.SIZE.Height;
                    break;
            }

            if (relative != null)
            {
                switch (relativePartsReferencePoint)
                {
                    case "top":
                        y += relative.POS.Y;
                        break;
                    case "middle":
                        y += relative.POS.Y + relative.SIZE.Height / 2;
                        break;
                    case "bottom":
                        y += relative.POS.Y + relative.SIZE.Height;
                        break;
                }
            }
            else
            {
                switch (relativePartsReferencePoint)
                {
                    case "middle":
                        y += parent.BaseItem.SIZE.Height / 2;
                        break;
                    case "bottom":
                        y += parent.BaseItem.SIZE.Height;
                        break;
                }
            }
            return y;
        }

        private void sanshoButton_Click(object sender, EventArgs e)
        {
            // A null path leaves the text box and the picture labels as they were.
            string path = Common.Util.openPictureDialog();
            if (path != null)
            {
                filePathTextBox.Text = path;
                updatePictureInfo(path);
            }
        }

        /// <summary>
        /// Puts the one source size into all three font-size boxes.
        /// </summary>
        private void copySizeButton_Click(object sender, EventArgs e)
        {
            wabunFontSizeTextBox.Text = srcTextBox.Text;
            oubunFontSizeTextBox.Text = srcTextBox.Text;
            sujiFontSizeTextBox.Text = srcTextBox.Text;
        }

        /// <summary>
        /// Selecting all on entry lets typing replace the whole value.
        /// </summary>
        private void symbolTextbox_Enter(object sender, EventArgs e)
        {
            symbolTextbox.SelectAll();
        }

        private void redTextBox_Enter(object sender, EventArgs e)
        {
            redTextBox.SelectAll();
        }

        /// <summary>
        /// With no owner it returns false rather than casting null.
        /// </summary>
        private bool isSelectDBItem(string dbKey)
        {
            if (Owner != null)
            {
                return ((JaldarelForm)Owner).ItemControl.isSelectDBItem(dbKey);
            }
            return false;
        }

        /// <summary>
        /// Resolves an id to an item. If none is found it falls back to the parent item and then to
        /// the page, the same order the alignment conversions use.
        /// </summary>
        private JaldarelItemBase getAbsoluteItem(string id)
        {
            JaldarelItemBase item = ((JaldarelForm)Owner).ItemControl.getItem(id);
            if (item == null)
            {
                if (BaseItem.ParentItem != null)
                {
                    item = BaseItem.ParentItem;
                }
                else
                {
                    item = ((JaldarelForm)Owner).ItemControl.Page;
                }
            }
            return item;
        }

        /// <summary>
        /// SelectedIndex still names the tab being left. A failed check cancels, so the user stays
        /// on that tab. The parts tab and any unmatched index are let through without a check.
        /// </summary>
        private void propTabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            int selected = propTabControl.SelectedIndex;
            if (selected == partsTabIndex)
            {
            }
            else if (selected == postionTabIndex)
            {
                if (!checkSize()) e.Cancel = true;
            }
            else if (selected == colorTabIndex)
            {
                if (!checkColor()) e.Cancel = true;
            }
            else if (selected == mojiZokuseiTabIndex)
            {
                if (!checkMojiProp()) e.Cancel = true;
            }
            else if (selected == keisenTabIndex)
            {
                if (!checkLineProp()) e.Cancel = true;
            }
        }

        /// <summary>
        /// Escape closes the dialog.
        /// </summary>
        private void PropPartsForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The RGB leave handlers act only when GetColorMode() returns 2 and CMYKFLG is false. When
        /// the RGB values pass checkRGBColor, the CMYK fields are recomputed from them. The green
        /// and blue handlers are identical to this one.
        /// </summary>
        private void redTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkRGBColor())
            {
                convertRGBToCMYK();
            }
        }

        private void greenTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkRGBColor())
            {
                convertRGBToCMYK();
            }
        }

        private void blueTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkRGBColor())
            {
                convertRGBToCMYK();
            }
        }

        /// <summary>
        /// The CMYK leave handlers mirror the RGB ones. When the four CMYK values pass
        /// checkCMYKColor, the RGB fields are recomputed from them.
        /// </summary>
        private void cyanTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkCMYKColor())
            {
                convertCMYKToRGB();
            }
        }

        private void magentaTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkCMYKColor())
            {
                convertCMYKToRGB();
            }
        }

        private void yellowTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkCMYKColor())
            {
                convertCMYKToRGB();
            }
        }

        private void keyPlateTextBox_Leave(object sender, EventArgs e)
        {
            if (Common.Util.GetColorMode() != 2 || CMYKFLG) return;
            if (checkCMYKColor())
            {
                convertCMYKToRGB();
            }
        }

        /// <summary>
        /// Loads the image and converts its pixel size to millimetres using its DPI. Both sizes go
        /// into labels, and the height-to-width ratio is stored. Any exception while loading or
        /// converting resets the labels to zero and the ratio to 0.
        /// </summary>
        private void updatePictureInfo(string picturePath)
        {
            try
            {
                // Disposing the Image releases the file that Image.FromFile holds open.
                using (Image image = Image.FromFile(picturePath))
                {
                    int width = Common.Util.ConvertPixcelXToMilMeterX(image.Width, image.HorizontalResolution, 100);
                    int height = Common.Util.ConvertPixcelYToMilMeterY(image.Height, image.VerticalResolution, 100);
                    motoGazoSizeLabel.Text = "幅=" + Common.Util.formatFloatString(width, ShosubuStyleEnum.NORMAL)
                        + "mm 高さ=" + Common.Util.formatFloatString(height, ShosubuStyleEnum.NORMAL) + "mm";
                    motoGazoPixcelSizeLabel.Text = "幅=" + image.Width + "pixcel 高さ=" + image.Height + "pixcel";
                    // The ratio uses the converted millimetre values, not the pixel counts. For
                    // example, 200 mm wide by 100 mm high gives 0.5.
                    pictureTateYokoHi = (float)height / (float)width;
                }
            }
            catch
            {
                motoGazoSizeLabel.Text = "幅=0.00mm 高さ=0.00mm";
                motoGazoPixcelSizeLabel.Text = "幅=0pixcel 高さ=0pixcel";
                pictureTateYokoHi = 0f;
            }
        }

        private void PropPartsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the X and Y selection references on ParentForm's ItemControl when the dialog
            // closes.
            ParentForm.ItemControl.selectXItem = null;
            ParentForm.ItemControl.selectYItem = null;
        }

        /// <summary>
        /// Copies each item with copyEx(item, 2f) and recurses into blocks, giving a pre-order flat
        /// list. Example: block B with children c1 and c2, followed by item d, gives [B', c1', c2',
        /// d'].
        /// </summary>
        private List<JaldarelItemBase> saveUndoInfo(List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> result = new List<JaldarelItemBase>();
            foreach (JaldarelItemBase item in itemList)
            {
                JaldarelItemBase copy = ((JaldarelForm)Owner).ItemControl.copyEx(item, 2f);
                // Index and ZOrder are set on the copy afterwards, so the copy carries the
                // original's values whatever copyEx assigned.
                copy.Index = item.Index;
                copy.ZOrder = item.ZOrder;
                result.Add(copy);
                if (item is JaldarelBlock)
                {
                    result.AddRange(saveUndoInfo(item.ChildItemList));
                }
            }
            return result;
        }

        /// <summary>
        /// Differs from saveUndoInfo only by calling UpdateInfo on each live item before copying
        /// it. Children are updated as the recursion reaches them.
        /// </summary>
        private List<JaldarelItemBase> saveRedoInfo(List<JaldarelItemBase> itemList)
        {
            List<JaldarelItemBase> result = new List<JaldarelItemBase>();
            foreach (JaldarelItemBase item in itemList)
            {
                ((JaldarelForm)Owner).ItemControl.UpdateInfo(item);
                JaldarelItemBase copy = ((JaldarelForm)Owner).ItemControl.copyEx(item, 2f);
                copy.Index = item.Index;
                copy.ZOrder = item.ZOrder;
                result.Add(copy);
                if (item is JaldarelBlock)
                {
                    result.AddRange(saveRedoInfo(item.ChildItemList));
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the runtime type's short Name, without its namespace, to className. It returns
        /// true on the first item in the block's CLICK-sorted list that matches.
        /// </summary>
        private bool hasTargetTypeItem(JaldarelBlock block, string className)
        {
            foreach (JaldarelItemBase item in block.getItemList(SortTypeEnum.CLICK))
            {
                if (item.GetType().Name.Equals(className))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, before the base Form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
