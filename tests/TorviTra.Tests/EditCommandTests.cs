/*
 * Drives the main window the way a user would: menus, toolbar tools, mouse drags and key presses
 * act on items drawn through Ui. After each action the tests read item positions, the selection,
 * menu states and child windows. Grid state in GridManager is shared across windows, so the grid
 * test saves it and writes it back. The parts window and the second-view tests check that other
 * views of the same document follow the edit.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>The Edit, View and Window commands of the main window on the active document.</summary>
    public class EditCommandTests
    {
        [Fact]
        public void CutPasteMovesAndCopyPasteTwiceGivesTwoOffsetCopies()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                Point pos = ui.Items()[0].BaseItem.POS;

                // Cut empties the page; pasting the cut item puts it back exactly where it was.
                ui.Click("cutToolStripMenuItem");
                Assert.Empty(ui.Items());
                ui.Click("pasteToolStripMenuItem");
                Assert.Equal(pos, ui.Items().Single().BaseItem.POS);

                // After a copy, each paste is offset 100 further in both axes than the one before.
                // The original stays at pos, the first paste lands at pos+100 and the second at
                // pos+200, which sorting by X puts in that order.
                ui.Click("copyToolStripMenuItem");
                ui.Click("pasteToolStripMenuItem");
                ui.Click("pasteToolStripMenuItem");
                List<Point> positions = ui.Items().Select(i => i.BaseItem.POS).OrderBy(p => p.X).ToList();
                Assert.Equal(new[] { pos, new Point(pos.X + 100, pos.Y + 100), new Point(pos.X + 200, pos.Y + 200) }, positions);
            }
        }

        [Fact]
        public void UndoThenRedoRestoresAndRepeatsAMove()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                JaldarelItemBase item = ui.Items()[0];
                Point before = item.BaseItem.POS;
                // The drag starts inside the item and moves 100 pixels to the right, so the item
                // moves instead of starting a new selection frame.
                ui.Drag(item.AbsoluteX + 40, item.AbsoluteY + 20, item.AbsoluteX + 140, item.AbsoluteY + 20);
                Point after = ui.Items()[0].BaseItem.POS;
                Assert.NotEqual(before, after);

                ui.Click("undoToolStripMenuItem");
                Assert.Equal(before, ui.Items()[0].BaseItem.POS);
                // Redo becomes available only once something has been undone.
                Assert.True(ui.Menu("redoToolStripMenuItem").Enabled);

                ui.Click("redoToolStripMenuItem");
                Assert.Equal(after, ui.Items()[0].BaseItem.POS);
            }
        }

        [Fact]
        public void DeleteAlignMakeAndReleaseBlock()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 60);
                ui.Draw("stringToolStripButton", 60, 100, 240, 140);
                ui.Draw("stringToolStripButton", 100, 180, 280, 220);
                ui.Click("selectAllToolStripMenuItem");
                Assert.Equal(3, ui.Form.ItemControl.getSelectedItemList().Count);

                ui.Click("leftArrangeToolStripMenuItem");
                // After a left alignment, all three items share one X.
                Assert.Single(ui.Items().Select(i => i.BaseItem.POS.X).Distinct());

                // Undoing the block must give back all three separate items, and redo must rebuild
                // one block holding the same three as children.
                ui.Click("blockToolStripMenuItem");
                ui.Click("undoToolStripMenuItem");
                Assert.Equal(3, ui.Items().Count);
                ui.Click("redoToolStripMenuItem");
                JaldarelItemBase block = ui.Items().Single();
                Assert.IsType<JaldarelBlock>(block);
                Assert.Equal(3, block.ChildItemList.Count);

                // The children are selected instead of the block, and changeActiveMenu refreshes
                // the menus from that selection so Release Block can act on it.
                block.ChildItemList.ForEach(c => c.Selecting = true);
                block.Selecting = false;
                ui.Frame.changeActiveMenu(ui.Form.ItemControl.getSelectedItemList());
                ui.Click("releaseBlockToolStripMenuItem");
                Assert.Equal(3, ui.Items().Count(i => i is JaldarelString));

                ui.Click("selectAllToolStripMenuItem");
                ui.Click("deleteToolStripMenuItem");
                Assert.DoesNotContain(ui.Items(), i => i is JaldarelString);
            }
        }

        [Fact]
        public void GridSnapPutsADrawnItemOnTheGrid()
        {
            using (Ui ui = new Ui())
            {
                // GridManager is a single instance whose settings persist, so the current snap
                // flag is saved here and restored in finally.
                GridManager grid = GridManager.getInstance();
                bool fit = grid.OnGridLine;
                try
                {
                    if (!fit)
                    {
                        ui.Click("gridFitToolStripMenuItem");
                    }
                    Assert.True(grid.OnGridLine);
                    // The corner 23,27 is off the grid on purpose, so the zero remainders below
                    // prove the item was snapped.
                    ui.Draw("stringToolStripButton", 23, 27, 203, 87);
                    Point pos = ui.Items()[0].BaseItem.POS;
                    Assert.Equal(0, pos.X % grid.Width);
                    Assert.Equal(0, pos.Y % grid.Height);
                    // Later items of a group snapped downwards go to the grid line below, also
                    // below zero.
                    Assert.Equal(-grid.Width, grid.containsGridLineMiniXValue(-30, 0));
                    // A value already on a negative grid line, such as -Height, stays on that
                    // line.
                    Assert.Equal(-grid.Height, grid.containsGridLineMiniYValue(-grid.Height, 0));
                }
                finally
                {
                    grid.OnGridLine = fit;
                    // Writing the INI again keeps the restored flag for later runs.
                    grid.writeIniFile();
                }
            }
        }

        [Fact]
        public void BackgroundImageSetInItsDialogIsDrawnBehindThePage()
        {
            // A plain red 100×100 PNG is made, so any red pixel found later can only come from it.
            string image = Path.Combine(TestUtil.NewDir(), "bg.png");
            using (Bitmap bmp = new Bitmap(100, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                }
                bmp.Save(image);
            }
            using (Ui ui = new Ui())
            using (new Dialogs(f =>
            {
                // The handler answers only BgImageForm: it sets the file, picks the show-picture
                // option and presses OK.
                if (!(f is BgImageForm)) return false;
                f.Controls.Find("fnameTextBox", true)[0].Text = image;
                ((RadioButton)f.Controls.Find("showPictureRadioButton", true)[0]).Checked = true;
                ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                return true;
            }))
            {
                ui.Click("bgImageToolStripMenuItem");

                Assert.NotNull(ui.Form.ItemControl.ShitajiImageManager.BgImage);
                using (Bitmap page = new Bitmap(400, 400))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // Painting the document onto a white bitmap shows directly what the item
                        // control draws.
                        ui.Form.ItemControl.Paint(g, new Rectangle(0, 0, 400, 400));
                    }
                    // Pixel 5,5 lies inside the image's 100×100 area, so red there means the image
                    // was drawn and not painted over.
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(5, 5).ToArgb());
                }
            }
        }

        [Fact]
        public void PartsWindowListsTheItemsAndSelectsThroughItsTree()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 60);
                ui.Draw("ruledLineToolStripButton", 20, 100, 200, 140);
                // The parts window is a single shared window; its tree has the page as root and
                // one child node per item.
                TreeView tree = (TreeView)PartsFormManager.PartsFormWindow.Controls["partsTreeView"];
                TreeNode page = tree.Nodes[0];
                Assert.Equal("[Page]", page.Text);
                Assert.Equal(2, page.Nodes.Count);

                JaldarelItemBase text = ui.Items().First(i => i is JaldarelString);
                ui.Form.ItemControl.ClearSelectAll();
                // Nodes are named after the item's Index, and selecting a node selects that item
                // alone in the document.
                tree.SelectedNode = page.Nodes.Cast<TreeNode>().First(n => n.Name == text.Index.ToString());
                Assert.Equal(new[] { text }, ui.Form.ItemControl.getSelectedItemList());
                Assert.StartsWith("[" + text.BaseItem.ItemName + "](X=", tree.SelectedNode.Text);
                // With nothing changed, an update keeps the nodes as they are.
                TreeNode selected = tree.SelectedNode;
                PartsFormManager.UpdateWindow();
                // If nothing changed, UpdateWindow must keep the same node instance, not rebuild
                // it.
                Assert.Same(selected, page.Nodes.Cast<TreeNode>().First(n => n.Name == text.Index.ToString()));

                // Hidden from the View menu, then made anew.
                ui.Click("partsWindowToolStripMenuItem");
                // Turning the menu item off disposes the window, and turning it on creates a new
                // window that fills its tree again on update.
                Assert.True(PartsFormManager.PartsFormWindow.IsDisposed);
                Assert.False(ui.Menu("partsWindowToolStripMenuItem").Checked);
                ui.Click("partsWindowToolStripMenuItem");
                Assert.True(PartsFormManager.PartsFormWindow.Visible);
                PartsFormManager.UpdateWindow();
                Assert.Equal(2, ((TreeView)PartsFormManager.PartsFormWindow.Controls["partsTreeView"]).Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void SelectingInThePartsWindowEnablesTheEditMenu()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 60);
                // Dragging over an empty area clears the selection, so Delete is disabled.
                ui.Drag(400, 300, 420, 320);
                Assert.False(ui.Menu("deleteToolStripMenuItem").Enabled);

                TreeView tree = (TreeView)PartsFormManager.PartsFormWindow.Controls["partsTreeView"];
                // Selecting through the tree must also update the menus, or Delete would stay
                // disabled.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Assert.True(ui.Menu("deleteToolStripMenuItem").Enabled);
                ui.Click("deleteToolStripMenuItem");
                Assert.Empty(ui.Items());
            }
        }

        [Fact]
        public void SecondViewShowsAnEditMadeInTheFirst()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 60);
                JaldarelForm first = ui.Form;
                ui.Click("newWindowToolStripMenuItem");
                // New Window opens a second child window on the same document; ViewId is what they
                // share.
                JaldarelForm second = (JaldarelForm)ui.Frame.ActiveMdiChild;
                Assert.NotSame(first, second);
                Assert.Equal(first.ViewId, second.ViewId);

                first.Activate();
                // Drag acts on ui.Form, so it is pointed back at the first window.
                ui.Form = first;
                JaldarelItemBase item = ui.Items(first)[0];
                ui.Drag(item.AbsoluteX + 40, item.AbsoluteY + 20, item.AbsoluteX + 140, item.AbsoluteY + 60);

                JaldarelItemBase view = ui.Items(second)[0];
                Assert.Equal(item.BaseItem.POS, view.BaseItem.POS);
                // The second view must show both the new stored position and the same screen
                // position.
                Assert.Equal(item.AbsoluteX, view.AbsoluteX);
            }
        }

        [Fact]
        public void SecondViewShowsABlocksChildrenAndFollowsTheirEdits()
        {
            string path = Path.Combine(TestUtil.NewDir(), "block.jaldarel");
            // The block holds two children at offsets inside it, so AbsoluteX and AbsoluteY depend
            // on the parent's position.
            Layouts.Write(path, Layouts.Page(Layouts.BlockItem("contact", "1000,1000", "6000,3000",
                Layouts.StringItem("tel", "200,200"), Layouts.VStringItem("addr", "200,1500", "d_addr"))));
            using (Ui ui = new Ui())
            {
                JaldarelForm first = ui.Frame.OpenFile(path);
                ui.Click("newWindowToolStripMenuItem");
                JaldarelForm second = (JaldarelForm)ui.Frame.ActiveMdiChild;
                List<JaldarelItemBase> children = ui.Items(first).Single().ChildItemList;
                JaldarelItemBase viewBlock = ui.Items(second).Single();
                Assert.Equal(children.Select(c => c.BaseItem.ItemName + c.AbsoluteX + "," + c.AbsoluteY),
                    viewBlock.ChildItemList.Select(c => c.BaseItem.ItemName + c.AbsoluteX + "," + c.AbsoluteY));
                // Each child in the second view must point to that view's own block, not to the
                // block in the first window.
                Assert.All(viewBlock.ChildItemList, c => Assert.Same(viewBlock, c.ParentItem));

                first.Activate();
                ui.Form = first;
                JaldarelItemBase tel = children.First(c => c.BaseItem.ItemName == "tel");
                ui.Drag(tel.AbsoluteX + 20, tel.AbsoluteY + 10, tel.AbsoluteX + 60, tel.AbsoluteY + 30);
                JaldarelItemBase viewTel = viewBlock.ChildItemList.First(c => c.BaseItem.ItemName == "tel");
                // The drag moved tel away from its stored offset; the second view must follow on
                // screen.
                Assert.NotEqual(new Point(200, 200), tel.BaseItem.POS);
                Assert.Equal(tel.AbsoluteX, viewTel.AbsoluteX);
                Assert.Equal(tel.AbsoluteY, viewTel.AbsoluteY);
            }
        }

        /// <summary>A key press as the message loop hands it to the focused control.</summary>
        private static void Press(System.Windows.Forms.Control focused, Keys key)
        {
            // 0x0100 is the Win32 key-down message, with the key code in wParam.
            Message msg = Message.Create(focused.Handle, 0x0100, (System.IntPtr)key, System.IntPtr.Zero);
            // PreProcessMessage takes the same route as a key from the message loop, so command
            // keys reach the form's handlers.
            focused.PreProcessMessage(ref msg);
            // DoEvents runs whatever the key queued before the test reads positions.
            Application.DoEvents();
        }

        [Fact]
        public void ArrowKeysAndEscapeReachTheDocumentAfterAClick()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 60);
                JaldarelItemBase item = ui.Items()[0];
                Point pos = item.BaseItem.POS;
                // A press on the page focuses the MDI client, which then gets the keys.
                System.Windows.Forms.Control client = ui.Form.getPaintPanel().Parent.Parent;
                client.Focus();
                Press(client, Keys.Right);
                Press(client, Keys.Down);
                // Each arrow key moves the selection by one grid step: right by Width, down by
                // Height.
                Assert.Equal(new Point(pos.X + GridManager.getInstance().Width, pos.Y + GridManager.getInstance().Height), item.BaseItem.POS);

                Press(client, Keys.Escape);
                // Escape clears the selection.
                Assert.Empty(ui.Form.ItemControl.getSelectedItemList());
            }
        }

        [Fact]
        public void HandToolPansWithItsCursor()
        {
            using (Ui ui = new Ui())
            {
                // Zooming in twice makes the page larger than the window, so there is room to
                // scroll.
                ui.Click("zoomInToolStripMenuItem");
                ui.Click("zoomInToolStripMenuItem");
                ui.Tool("handToolStripButton").PerformClick();
                ui.Form.WindowControl.OnMouseMove(300, 300, MouseButtons.None);
                // Hovering with the hand tool must change the cursor before any button is pressed.
                Assert.NotEqual(Cursors.Default, ui.Form.Cursor);

                ui.Form.WindowControl.OnMouseDown(300, 300, MouseButtons.Left);
                ui.Form.WindowControl.OnMouseMove(200, 250, MouseButtons.Left);
                ui.Form.WindowControl.OnMouseUp(MouseButtons.Left, 200, 250);
                // Dragging 100 left and 50 up scrolls by that much. AutoScrollPosition reports the
                // scroll offset as negative values.
                Assert.Equal(new Point(-100, -50), ui.Form.AutoScrollPosition);
                Assert.Equal(EditStatusEnum.HAND, JaldarelMenuManager.Status);
            }
        }
    }
}
