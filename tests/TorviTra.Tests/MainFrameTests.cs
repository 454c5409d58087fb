/*
 * Drives the main frame the way a user would: tool buttons draw items, and menu items save, open,
 * zoom and close. Ui builds a frame with one new document. Its Draw, Click, Tool and Menu helpers
 * reach the controls by name. Dialogs wraps any step that may show a dialog. The tests read the
 * message texts it collects and set replies either through Answer or through a callback that
 * handles each form shown.
 */
using System;
using System.Collections.Generic;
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
    public class MainFrameTests
    {
        [Fact]
        public void NewGivesA91By55PageAt250Percent()
        {
            using (Ui ui = new Ui())
            {
                // A new document's page is 9100 x 5500, and its view opens at 2.5.
                Assert.Equal(9100, ui.Form.ItemControl.Page.BaseItem.SIZE.Width);
                Assert.Equal(5500, ui.Form.ItemControl.Page.BaseItem.SIZE.Height);
                Assert.Equal(2.5f, ui.Form.ItemControl.Scale);
                Assert.Same(ui.Form, ui.Frame.ActiveMdiChild);
                // The zoom box shows the scale with a full-width percent sign.
                Assert.Equal("250％", ui.Tool("zoomToolStripComboBox").Text);
            }
        }

        [Fact]
        public void EachToolDrawsItsItemAndFallsBackToTheCursor()
        {
            // Maps each tool button name to the item type it is expected to draw.
            Dictionary<string, Type> tools = new Dictionary<string, Type>() {
                { "stringToolStripButton", typeof(JaldarelString) },
                { "vStringToolStripButton", typeof(JaldarelVString) },
                { "pictureToolStripButton", typeof(JaldarelPicture) },
                { "vPictureToolStripButton", typeof(JaldarelVPicture) },
                { "ruledLineToolStripButton", typeof(JaldarelRuledLine) },
                { "blockToolStripButton", typeof(JaldarelBlock) },
            };
            using (Ui ui = new Ui())
            {
                // Each 60 px tall shape starts 80 px below the last, so the six never overlap.
                int y = 20;
                foreach (KeyValuePair<string, Type> tool in tools)
                {
                    ui.Draw(tool.Key, 20, y, 200, y + 60);
                    y += 80;

                    // Index 0 of the CLICK list is taken to be the newest item. The saved-file
                    // test below relies on the same order.
                    JaldarelItemBase item = ui.Form.ItemControl.getItemList(SortTypeEnum.CLICK)[0];
                    Assert.Equal(tool.Value, item.GetType());
                    // Each drawing ends with the editor back in cursor mode and the cursor button
                    // checked.
                    Assert.Equal(EditStatusEnum.CURSOR, JaldarelMenuManager.Status);
                    Assert.True(((ToolStripButton)ui.Tool("cursorToolStripButton")).Checked);
                }
                // One item per tool, and drawing marks the document as edited.
                Assert.Equal(6, ui.Form.ItemControl.getItemList(SortTypeEnum.CLICK).Count);
                Assert.True(ui.Form.ItemControl.EditFlg);
            }
        }

        [Fact]
        public void SaveThenOpenBringsTheItemsBackAndHeadsTheRecentList()
        {
            string path = Path.Combine(TestUtil.NewDir(), "card.JALDAREL");
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                ui.Draw("ruledLineToolStripButton", 20, 100, 200, 160);
                // SaveData writes straight to the path, so the later Save click needs no dialog.
                // The test expects EditFlg to be cleared afterwards.
                ui.Form.SaveData(path);
                ui.Click("saveToolStripMenuItem");
                Assert.False(ui.Form.ItemControl.EditFlg);
                ui.Click("closeToolStripMenuItem");

                Assert.Equal(path, Util.getOpenFileHistory()[0]);
                // Recent-file entries in the File menu are found by the path held in their Tag;
                // clicking one opens that file.
                ToolStripItem rireki = ui.Menu("fileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().First(i => path.Equals(i.Tag));
                rireki.PerformClick();

                JaldarelForm opened = (JaldarelForm)ui.Frame.ActiveMdiChild;
                // The window is titled with the file name without its extension.
                Assert.Equal("card", opened.Text);
                List<JaldarelItemBase> items = opened.ItemControl.getItemList(SortTypeEnum.CLICK);
                // The ruled line, drawn last, comes back first in CLICK order.
                Assert.Equal(new[] { typeof(JaldarelRuledLine), typeof(JaldarelString) }, items.Select(i => i.GetType()));
                // Ruled lines get a "k_" prefix on their names; ProgramTests sees the same prefix
                // in the LOF.
                Assert.Equal("k_", items[0].BaseItem.ItemName.Substring(0, 2));
                // Saving also writes a .LOF of the same base name beside the file.
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(path), "card.LOF")));
            }
        }

        /// <summary>Types the path into a save dialog's name box and presses its save button.</summary>
        private static bool SaveAs(Form dialog, string path)
        {
            // The file name box is the dialog's ComboBox with DropDown style. The full path goes
            // into it, so the dialog's folder does not matter. This callback always returns true.
            ComboBox name = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            dialog.AcceptButton.PerformClick();
            return true;
        }

        [Fact]
        public void AfterARefusedFirstSaveTheSaveThatSucceedsNamesTheWindow()
        {
            string path = Path.Combine(TestUtil.NewDir(), "photo.JALDAREL");
            using (Ui ui = new Ui())
            {
                ui.Draw("vPictureToolStripButton", 20, 20, 200, 80);
                // Answer Yes replies to message boxes, and SaveAs fills in the save dialog if one
                // appears.
                using (Dialogs dialogs = new Dialogs(f => SaveAs(f, path)) { Answer = DialogResult.Yes })
                {
                    // The first save is expected to stop with a message, because the DB picture
                    // has no DBitem yet.
                    ui.Click("saveToolStripMenuItem");
                    Assert.Contains("ＤＢの対応項目が指定されていません", string.Join("", dialogs.Messages));
                    ((IVItem)ui.Items()[0].BaseItem).DBitem = "d_photo";
                    ui.Click("saveToolStripMenuItem");
                }
                Assert.Equal("photo", ui.Form.Text);
                Assert.Equal(path, Util.getOpenFileHistory()[0]);
                Assert.True(File.Exists(Path.ChangeExtension(path, ".LOF")));
            }
        }

        [Fact]
        public void ZoomInOutAndFitChangeTheScaleAndTheZoomBox()
        {
            using (Ui ui = new Ui())
            {
                // Zoom steps by 0.5: 2.5 to 3.0, then down twice to 2.0.
                ui.Click("zoomInToolStripMenuItem");
                Assert.Equal(3.0f, ui.Form.ItemControl.Scale);
                Assert.Equal("300％", ui.Tool("zoomToolStripComboBox").Text);

                ui.Click("zoomOutToolStripMenuItem");
                ui.Click("zoomOutToolStripMenuItem");
                Assert.Equal(2.0f, ui.Form.ItemControl.Scale);

                ((ToolStripComboBox)ui.Tool("zoomToolStripComboBox")).SelectedItem = "400％";
                Assert.Equal(4.0f, ui.Form.ItemControl.Scale);

                // The fit scale is worked out first. The NotEqual check proves Fit really changed
                // the scale away from 4.0.
                float fit = ui.Form.WindowControl.calcScaleFromWindowSize();
                ui.Click("zoomFitToolStripMenuItem");
                Assert.Equal(fit, ui.Form.ItemControl.Scale);
                Assert.NotEqual(4.0f, ui.Form.ItemControl.Scale);
                Assert.Equal(Util.convertZoomString(ui.Form.ItemControl.Scale), ui.Tool("zoomToolStripComboBox").Text);
            }
        }

        [Fact]
        public void ClosingAnEditedDocumentAsksToSave()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                // Cancel on the save prompt leaves the form open after exactly one message.
                using (Dialogs dialogs = new Dialogs() { Answer = DialogResult.Cancel })
                {
                    ui.Click("closeToolStripMenuItem");
                    Assert.Single(dialogs.Messages);
                    Assert.Contains("の変更内容を保存しますか？", dialogs.Messages[0]);
                }
                Assert.False(ui.Form.IsDisposed);

                // No closes without saving. With the only document gone, Save is disabled.
                using (Dialogs dialogs = new Dialogs() { Answer = DialogResult.No })
                {
                    ui.Click("closeToolStripMenuItem");
                }
                Assert.True(ui.Form.IsDisposed);
                Assert.False(ui.Menu("saveToolStripMenuItem").Enabled);
            }
        }
    }
}
