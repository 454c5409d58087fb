/*
 * Exercises editing cases: deleting a block with undo, views that share a document, items anchored
 * to another, the background image dialog, failed saves and the edit mark, pasting into a block,
 * rounding, and resizing several items at once. Select sets the selection directly instead of by
 * clicking. Most steps then go through Ui's Draw, Drag and Click helpers, and state is checked on
 * the items, the ShitajiImageManager and the undo history.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>Editing parts that nothing joined, and the editing slips mended in place.</summary>
    public class SlipTests
    {
        private static void Select(Ui ui, params JaldarelItemBase[] items)
        {
            ui.Form.ItemControl.ClearSelectAll();
            foreach (JaldarelItemBase item in items)
            {
                item.Selecting = true;
            }
            // Setting Selecting only marks the items; changeActiveMenu is given the new selection
            // so the frame's menus follow it before a menu item is clicked.
            ui.Frame.changeActiveMenu(ui.Form.ItemControl.getSelectedItemList());
        }

        [Fact]
        public void DeleteBlockOnlyLeavesItsChildrenInPlaceAndUndoes()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("blockToolStripButton", 20, 20, 400, 300);
                // Drawn inside the block, the text becomes its only child.
                ui.Draw("stringToolStripButton", 60, 60, 200, 100);
                JaldarelItemBase block = ui.Items().Single();
                JaldarelItemBase text = block.ChildItemList.Single();
                Point at = new Point(text.AbsoluteX, text.AbsoluteY);

                Select(ui, block);
                ui.Click("deleteBlockToolStripMenuItem");

                JaldarelItemBase left = ui.Items().Single();
                Assert.IsType<JaldarelString>(left);
                Assert.Null(left.ParentItem);
                // The freed text may move by at most 1 px either way.
                Assert.InRange(left.AbsoluteX - at.X, -1, 1);
                Assert.InRange(left.AbsoluteY - at.Y, -1, 1);

                // Undo brings the block back with its one child.
                ui.Click("undoToolStripMenuItem");
                JaldarelItemBase back = ui.Items().Single();
                Assert.IsType<JaldarelBlock>(back);
                Assert.Single(back.ChildItemList);
            }
        }

        [Fact]
        public void ViewsShareAnIdAndABackgroundThatOutlivesClosingOne()
        {
            string image = Path.Combine(TestUtil.NewDir(), "bg.png");
            new Bitmap(20, 20).Save(image);
            using (Ui ui = new Ui())
            {
                // A new file gets its own ViewId. A second window on the same document, opened
                // below, shares the ViewId.
                JaldarelForm other = ui.Frame.NewFile();
                Assert.NotEqual(ui.Form.ViewId, other.ViewId);
                other.Close();

                ui.Form.Activate();
                ShitajiImageManager background = ui.Form.ItemControl.ShitajiImageManager;
                background.ImageFilePath = image;
                background.loadPicture();
                ui.Click("newWindowToolStripMenuItem");
                JaldarelForm view = (JaldarelForm)ui.Frame.ActiveMdiChild;
                Assert.Equal(ui.Form.ViewId, view.ViewId);

                view.Close();
                // The background image loaded through the first view is still there after the
                // second view closes.
                Assert.Equal(20, background.BgImage.Width);
            }
        }

        [Fact]
        public void AnchoredItemsFollowADragAndADialogChange()
        {
            string path = Path.Combine(TestUtil.NewDir(), "anchor.jaldarel");
            // Changing both offsets from -1 to 0 makes b follow a, as the drag and dialog steps
            // then check.
            string anchored = Layouts.StringItem("b", "500,2000").Replace("OffsetXOBJ\t= -1", "OffsetXOBJ\t= 0").Replace("OffsetYOBJ\t= -1", "OffsetYOBJ\t= 0");
            Layouts.Write(path, Layouts.Page(Layouts.StringItem("a", "500,500"), anchored));
            using (Ui ui = new Ui())
            {
                // Ui's helpers act on ui.Form, so it is pointed at the opened window.
                ui.Form = ui.Frame.OpenFile(path);
                JaldarelItemBase a = ui.Items().First(i => i.BaseItem.ItemName == "a");
                JaldarelItemBase b = ui.Items().First(i => i.BaseItem.ItemName == "b");
                Point gap = new Point(b.BaseItem.POS.X - a.BaseItem.POS.X, b.BaseItem.POS.Y - a.BaseItem.POS.Y);

                Select(ui, a);
                // The drag starts inside a and moves it by 50 x 30 px; b is looked up again
                // afterwards.
                ui.Drag(a.AbsoluteX + 30, a.AbsoluteY + 10, a.AbsoluteX + 80, a.AbsoluteY + 40);
                b = ui.Items().First(i => i.BaseItem.ItemName == "b");
                Assert.NotEqual(new Point(500, 500), a.BaseItem.POS);
                Assert.Equal(gap, new Point(b.BaseItem.POS.X - a.BaseItem.POS.X, b.BaseItem.POS.Y - a.BaseItem.POS.Y));

                using (new Dialogs(f =>
                {
                    if (!(f is PropPartsForm)) return false;
                    // 30 mm becomes POS.X 3000, and b keeps the same gap from a.
                    TestUtil.Field<TextBox>(f, "leftTextBox").Text = "30";
                    TestUtil.Field<Button>(f, "okButton").PerformClick();
                    return true;
                }))
                {
                    Select(ui, a);
                    ui.Form.WindowControl.OnDoubleClick(a.AbsoluteX + 5, a.AbsoluteY + 5);
                }
                Assert.Equal(3000, a.BaseItem.POS.X);
                Assert.Equal(3000 + gap.X, b.BaseItem.POS.X);
            }
        }

        [Fact]
        public void BackgroundDialogStopsOnBadInputSyncsLiveAndUndoes()
        {
            string image = Path.Combine(TestUtil.NewDir(), "bg.png");
            new Bitmap(20, 20).Save(image);
            using (Ui ui = new Ui())
            {
                ShitajiImageManager background = ui.Form.ItemControl.ShitajiImageManager;
                // Show rather than ShowDialog, so the test keeps working with the dialog's
                // controls while it stays open.
                BgImageForm dialog = new BgImageForm(background, ui.Form);
                using (Dialogs dialogs = new Dialogs())
                {
                    dialog.Show(ui.Frame);
                    TestUtil.Field<TextBox>(dialog, "fnameTextBox").Text = image;
                    TestUtil.Field<TextBox>(dialog, "xPosTextBox").Text = "x";
                    TestUtil.Field<Button>(dialog, "okButton").PerformClick();
                    Application.DoEvents();
                    Assert.Contains("数字を入力して下さい。", dialogs.Messages);
                }
                // The bad X stopped OK: the dialog is still open and no image path was applied.
                Assert.True(dialog.Visible);
                Assert.Equal("", background.ImageFilePath);

                TestUtil.Field<TextBox>(dialog, "xPosTextBox").Text = "10";
                // With sync on, typing Y 5 sets background.Y to 500 straight away, before OK is
                // pressed.
                TestUtil.Field<CheckBox>(dialog, "imgSyncCheckBox").Checked = true;
                TestUtil.Field<TextBox>(dialog, "yPosTextBox").Text = "5";
                Assert.Equal(500, background.Y);

                TestUtil.Field<Button>(dialog, "okButton").PerformClick();
                Assert.NotNull(background.BgImage);
                Assert.True(ui.Menu("undoToolStripMenuItem").Enabled || ui.Form.ItemControl.canUndo());

                // Undo returns to the state before the dialog, with no path and X at 0.
                ui.Form.WindowControl.Undo();
                Assert.Equal("", background.ImageFilePath);
                Assert.Equal(0, background.X);
            }
        }

        [Fact]
        public void BackgroundApplyComparesWithTheLastApply()
        {
            string image = Path.Combine(TestUtil.NewDir(), "bg.png");
            new Bitmap(20, 20).Save(image);
            using (Ui ui = new Ui())
            {
                ShitajiImageManager background = ui.Form.ItemControl.ShitajiImageManager;
                using (BgImageForm dialog = new BgImageForm(background, ui.Form))
                {
                    dialog.Show(ui.Frame);
                    TestUtil.Field<TextBox>(dialog, "fnameTextBox").Text = image;
                    TestUtil.Field<TextBox>(dialog, "xPosTextBox").Text = "10";
                    // Applying X 10 and then X 0 means undo returns to the last apply, X 1000, not
                    // to the state before the dialog.
                    TestUtil.Field<Button>(dialog, "updateButton").PerformClick();
                    TestUtil.Field<TextBox>(dialog, "xPosTextBox").Text = "0";
                    TestUtil.Field<Button>(dialog, "updateButton").PerformClick();
                }

                ui.Form.WindowControl.Undo();
                Assert.Equal(1000, background.X);
            }
        }

        [Fact]
        public void FailedSaveKeepsTheEditMarkAndPasteSetsIt()
        {
            string dir = TestUtil.NewDir();
            using (Ui ui = new Ui())
            {
                ui.Draw("pictureToolStripButton", 20, 20, 120, 120);
                ((JaldarelPicture)ui.Items()[0]).BaseItem.PICFNAME = "card.pdf";
                List<string> recent = Util.getOpenFileHistory();
                using (Dialogs dialogs = new Dialogs())
                {
                    ui.Form.FileName = Path.Combine(dir, "fail.JALDAREL");
                    Assert.False(ui.Form.SaveFile());
                    Assert.Single(dialogs.Messages);
                }
                Assert.True(ui.Form.ItemControl.EditFlg);
                Assert.Equal(recent, Util.getOpenFileHistory());

                ((JaldarelPicture)ui.Items()[0]).BaseItem.PICFNAME = "card.png";
                Assert.True(ui.Form.SaveFile());
                Assert.False(ui.Form.ItemControl.EditFlg);
                ui.Click("copyToolStripMenuItem");
                // Copy and paste after a clean save marks the document edited again.
                ui.Click("pasteToolStripMenuItem");
                Assert.True(ui.Form.ItemControl.EditFlg);
            }
        }

        [Fact]
        public void PastedBlockChildStaysInTheBlock()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("blockToolStripButton", 20, 20, 400, 300);
                ui.Draw("stringToolStripButton", 60, 60, 200, 100);
                JaldarelItemBase block = ui.Items().Single();

                // A copied child of a block pastes into the same block: still one top-level item,
                // now with two children.
                Select(ui, block.ChildItemList.Single());
                ui.Click("copyToolStripMenuItem");
                ui.Click("pasteToolStripMenuItem");

                Assert.Single(ui.Items());
                Assert.Equal(2, block.ChildItemList.Count);
            }
        }

        [Fact]
        public void RoundKeepsTheDigitOfItsBase()
        {
            // 1.26 rounded to a base of 0.1 gives 1.3.
            Assert.Equal(1.3f, Util.round(1.26f, 0.1f));
        }

        [Fact]
        public void ResizingSeveralItemsKeepsEachOnesRatio()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("pictureToolStripButton", 20, 20, 120, 70);
                ui.Draw("pictureToolStripButton", 200, 20, 240, 100);
                List<JaldarelItemBase> items = ui.Items();
                // Both pictures keep their ratio: the first is drawn 100 x 50 px, the second 40 x
                // 80.
                items.ForEach(i => i.BaseItem.XYRatio = 1);
                Dictionary<JaldarelItemBase, float> ratios = items.ToDictionary(i => i, i => (float)i.Width / i.Height);

                Select(ui, items.ToArray());
                JaldarelItemBase first = items[0];
                Rectangle r = first.GetDrawRectangle();
                // The drag starts 3 px below the middle of the first item's bottom edge and pulls
                // down 40 px, resizing every selected item.
                ui.Drag(r.Left + r.Width / 2, r.Bottom + 3, r.Left + r.Width / 2, r.Bottom + 43);

                foreach (JaldarelItemBase item in ui.Items())
                {
                    // Items are matched by Index, since ui.Items() is fetched again; each ratio
                    // must stay within 10 % of its start.
                    Assert.InRange((float)item.Width / item.Height, ratios.First(p => p.Key.Index == item.Index).Value * 0.9f, ratios.First(p => p.Key.Index == item.Index).Value * 1.1f);
                }
            }
        }
    }
}
