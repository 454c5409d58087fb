/*
 * xUnit tests that open the main window through Ui, draw items with its tool buttons and replay
 * left-button drags through the window's own mouse handlers, then check where items end up, their
 * sizes, their copies, their parent and the selection. Ctrl or Shift is held only inside a using
 * block around the drag, so no later step sees the key as pressed. One test drives EditLineManager
 * alone on a worker task, with no window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Item.Dto;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>Moving, resizing, copying and selecting with the mouse (drawn through the gdi32 stand-in).</summary>
    public class WindowControlerTests
    {
        [Fact]
        public void DraggingAnItemMovesItByTheDraggedDistance()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                JaldarelItemBase item = ui.Items()[0];
                // The start position is saved so each check measures the move relative to it,
                // wherever drawing placed the item.
                int x = item.AbsoluteX, y = item.AbsoluteY;

                // The press lands inside the item and the pointer moves by (40, 30), passing the
                // midpoint (x+70, y+35) on the way.
                ui.Drag(x + 50, y + 20, x + 90, y + 50);

                // A pixel either way is accepted, so the checks do not depend on exact rounding of
                // the moved position.
                Assert.InRange(item.AbsoluteX - x, 39, 41);
                Assert.InRange(item.AbsoluteY - y, 29, 31);
                Assert.True(ui.Form.ItemControl.canUndo());
            }
        }

        [Fact]
        public void DraggingACornerHandleResizesTheItem()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("blockToolStripButton", 20, 20, 200, 80);
                JaldarelItemBase item = ui.Items()[0];
                int x = item.AbsoluteX, w = item.Width, h = item.Height;

                // The press starts exactly on the bottom-right corner (x+w, y+h) and moves by (30,
                // 20).
                ui.Drag(x + w, item.AbsoluteY + h, x + w + 30, item.AbsoluteY + h + 20);

                // A corner resize keeps the left edge where it was and only grows the width and
                // height.
                Assert.Equal(x, item.AbsoluteX);
                Assert.InRange(item.Width - w, 29, 31);
                Assert.InRange(item.Height - h, 19, 21);
            }
        }

        [Fact]
        public void CtrlDragCopiesTheItem()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                JaldarelItemBase item = ui.Items()[0];
                int x = item.AbsoluteX;

                using (Ui.Hold(Keys.Control))
                {
                    // A straight 100-pixel drag down with Ctrl held leaves the original in place
                    // and adds a copy.
                    ui.Drag(x + 50, item.AbsoluteY + 20, x + 50, item.AbsoluteY + 120);
                }

                List<JaldarelItemBase> items = ui.Items();
                Assert.Equal(2, items.Count);
                Assert.Equal(x, item.AbsoluteX);
                // The copy is told apart from the original by its name, which gets the "(1)"
                // suffix, and by lying more than 90 pixels lower.
                Assert.Contains(items, i => i != item && i.BaseItem.ItemName == item.BaseItem.ItemName + "(1)" && i.AbsoluteY > item.AbsoluteY + 90);
            }
        }

        [Fact]
        public void CtrlDragCopiesKeepTheDbFieldAndTheRatio()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("blockToolStripButton", 20, 20, 200, 120);
                ui.Draw("vStringToolStripButton", 300, 20, 450, 60);
                JaldarelItemBase block = ui.Items().OfType<JaldarelBlock>().Single();
                JaldarelItemBase text = ui.Items().OfType<JaldarelVString>().Single();
                // The ratio and the DB field are set before copying, so the later checks show that
                // the copies carry them over.
                block.BaseItem.XYRatio = 1;
                text.BaseItem.XYRatio = 1;
                ((IVItem)text.BaseItem).DBitem = "d_sei";
                ui.Form.ItemControl.ClearSelectAll();
                // Both items are selected and the drag starts on the text, so Ctrl copies both of
                // them, giving four items.
                block.Selecting = text.Selecting = true;

                using (Ui.Hold(Keys.Control))
                {
                    ui.Drag(text.AbsoluteX + 20, text.AbsoluteY + 10, text.AbsoluteX + 20, text.AbsoluteY + 210);
                }

                Assert.Equal(4, ui.Items().Count);
                Assert.Equal(1, ui.Items().OfType<JaldarelBlock>().Single(i => i != block).BaseItem.XYRatio);
                JaldarelItemBase textCopy = ui.Items().OfType<JaldarelVString>().Single(i => i != text);
                Assert.Equal("d_sei", ((IVItem)textCopy.BaseItem).DBitem);
                Assert.Equal(1, textCopy.BaseItem.XYRatio);
            }
        }

        [Fact]
        public void DragOutlineCoversEveryLineAndStopsAtAnAnchorRing()
        {
            EditLineManager lines = new EditLineManager();
            lines.BaseItem = new JaldarelBlock(new JaldarelBlockDto(), 1f) { ItemStatus = ItemPostionEnum.Normal };
            lines.Add(new EditItemLine(10, 10, 50, 20, 0) { ItemIndex = 1 });
            lines.Add(new EditItemLine(100, 60, 30, 40, 0) { ItemIndex = 2 });
            // Both follow line 1 across, and each other down.
            lines.AddOffsetItem(new OffsetEditLine(10, 200, 20, 20) { ItemIndex = 3, OffsetXOBJIndex = 1, OffsetXORG = "left", OffsetYOBJIndex = 4, OffsetYORG = "top" });
            lines.AddOffsetItem(new OffsetEditLine(40, 200, 20, 20) { ItemIndex = 4, OffsetXOBJIndex = 1, OffsetXORG = "left", OffsetYOBJIndex = 3, OffsetYORG = "top" });

            // Items 3 and 4 each follow the other downwards; Update runs on a task so that, if it
            // never returned, Wait would give false after five seconds instead of hanging the
            // test.
            Task move = Task.Run(() => lines.Update(5, 5, false));

            Assert.True(move.Wait(5000));
            // Moved by (5, 5), the two edit lines span x 15 to 135 and y 15 to 105, which gives
            // 120 by 90.
            Assert.Equal(new Rectangle(15, 15, 120, 90), lines.EditLineArea());
        }

        [Fact]
        public void ShiftDragMovesATextIntoABlock()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("blockToolStripButton", 20, 150, 420, 400);
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                // Draw order puts the first-drawn block at index 0, while click order puts the
                // text in front.
                JaldarelItemBase block = ui.Form.ItemControl.getItemList(SortTypeEnum.DRAW)[0];
                JaldarelItemBase text = ui.Items()[0];

                using (Ui.Hold(Keys.Shift))
                {
                    // With Shift held the text is dragged 200 pixels down, into the block's area
                    // between y 150 and 400.
                    ui.Drag(text.AbsoluteX + 20, text.AbsoluteY + 20, text.AbsoluteX + 80, text.AbsoluteY + 220);
                }

                Assert.IsType<JaldarelBlock>(block);
                Assert.Same(block, text.ParentItem);
                // Once the text is inside the block it is no longer a top-level item, so only the
                // block is listed.
                Assert.Single(ui.Items());
            }
        }

        [Fact]
        public void RubberBandSelectsTheItemsInside()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 120, 60);
                ui.Draw("stringToolStripButton", 20, 100, 120, 140);
                ui.Draw("stringToolStripButton", 300, 20, 400, 60);

                // The band from (10, 10) to (150, 150) encloses the first two texts but not the
                // third, which starts at x 300.
                ui.Drag(10, 10, 150, 150);

                List<JaldarelItemBase> selected = ui.Form.ItemControl.getSelectedItemList();
                Assert.Equal(2, selected.Count);
                Assert.All(selected, i => Assert.True(i.AbsoluteX < 150));
            }
        }
    }
}
