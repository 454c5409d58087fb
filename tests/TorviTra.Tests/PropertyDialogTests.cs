/*
 * Opens the page and item dialogs by double-clicking or through menus. A Dialogs callback fills
 * their private controls, found by name through TestUtil.Field, and presses OK or Cancel. Results
 * are checked on the page, on undo and redo, in the page-size list built from Jaldarel.ini, and in
 * the LOF written on save.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>The page dialog, page-size presets and the item properties dialog.</summary>
    public class PropertyDialogTests
    {
        private static void Ok(Form form)
        {
            TestUtil.Field<Button>(form, "okButton").PerformClick();
        }

        [Fact]
        public void PageDialogSetsAListedSizeAndUndoBringsTheOldOneBack()
        {
            using (Ui ui = new Ui())
            using (new Dialogs(f =>
            {
                // Only the page dialog is handled; any other form gets false.
                if (!(f is PropPageForm)) return false;
                ComboBox sizes = TestUtil.Field<ComboBox>(f, "sizeComboBox");
                // The entry is chosen by its leading text, not its position. It is expected to
                // give 10000 x 14800.
                sizes.SelectedIndex = sizes.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("はがき"));
                Ok(f);
                return true;
            }))
            {
                // (600, 400) lies on the empty page at 2.5 scale, so the double-click opens the
                // page dialog.
                ui.Form.WindowControl.OnDoubleClick(600, 400);
                Assert.Equal(new Size(10000, 14800), ui.Form.ItemControl.Page.BaseItem.SIZE);
                Assert.True(ui.Form.ItemControl.EditFlg);

                // Undo restores the 9100 x 5500 default, and redo applies the chosen size again.
                ui.Click("undoToolStripMenuItem");
                Assert.Equal(new Size(9100, 5500), ui.Form.ItemControl.Page.BaseItem.SIZE);
                ui.Click("redoToolStripMenuItem");
                Assert.Equal(new Size(10000, 14800), ui.Form.ItemControl.Page.BaseItem.SIZE);
            }
        }

        [Fact]
        public void SizeAddedInAnEmptyTableIsListedByThePageDialog()
        {
            // The shared ini is replaced for this test and written back in finally, even if an
            // assertion fails.
            string ini = Path.Combine(TestUtil.BinDir, "Jaldarel.ini");
            string saved = File.ReadAllText(ini);
            string[] listed = null;
            try
            {
                // Keeps only the encoding setting, so the page dialog starts with no size entries.
                File.WriteAllText(ini, "[SETTING_FILE]\r\nENCODING=shift_jis\r\n");
                using (Ui ui = new Ui())
                using (new Dialogs(f =>
                {
                    if (f is AddSizeForm)
                    {
                        TestUtil.Field<TextBox>(f, "sizeNameTextBox").Text = "試し";
                        TestUtil.Field<TextBox>(f, "widthTextBox").Text = "50";
                        TestUtil.Field<TextBox>(f, "heightTextBox").Text = "30.5";
                        Ok(f);
                        return true;
                    }
                    if (!(f is PropPageForm)) return false;
                    // The first time the page dialog opens, addSizeButton brings up AddSizeForm,
                    // which the branch above fills. The page dialog is expected to appear again;
                    // that second pass records the list and cancels.
                    if (listed == null)
                    {
                        listed = new string[0];
                        TestUtil.Field<Button>(f, "addSizeButton").PerformClick();
                    }
                    else
                    {
                        listed = TestUtil.Field<ComboBox>(f, "sizeComboBox").Items.Cast<string>().ToArray();
                        TestUtil.Field<Button>(f, "cancelButton").PerformClick();
                    }
                    return false;
                }))
                {
                    ui.Click("propToolStripMenuItem");
                }
            }
            finally
            {
                File.WriteAllText(ini, saved);
            }
            // A listed size shows its name with width and height as typed, in millimetres.
            Assert.Equal(new[] { "試し (50 x 30.5)" }, listed);
        }

        [Fact]
        public void ItemDialogWithABadLineWidthChangesNothing()
        {
            using (Ui ui = new Ui())
            {
                ui.Draw("ruledLineToolStripButton", 20, 120, 200, 180);
                JaldarelItemBase line = ui.Items().Single();
                Size size = line.BaseItem.SIZE;
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    if (!(f is PropPartsForm)) return false;
                    // The width is valid but the line size is not. OK must show the message and
                    // close nothing, so Cancel is pressed to leave the dialog.
                    TestUtil.Field<TextBox>(f, "widthTextBox").Text = "50";
                    TestUtil.Field<TextBox>(f, "lineSizeTextBox").Text = "x";
                    Ok(f);
                    TestUtil.Field<Button>(f, "cancelButton").PerformClick();
                    return true;
                }))
                {
                    ui.Form.WindowControl.OnDoubleClick(line.AbsoluteX + 5, line.AbsoluteY + 5);
                    Assert.Equal(new[] { "数字を入力して下さい。" }, dialogs.Messages);
                }
                // Neither change may reach the item, not even the valid width.
                Assert.Equal(size, line.BaseItem.SIZE);
            }
        }

        [Fact]
        public void ItemDialogChangesReachTheSavedLof()
        {
            string dir = TestUtil.NewDir();
            string picture = Path.Combine(dir, "logo.png");
            // A real 10 x 10 image, so the picture path points at an existing file.
            new Bitmap(10, 10).Save(picture);
            using (Ui ui = new Ui())
            {
                ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                ui.Draw("ruledLineToolStripButton", 20, 120, 200, 180);
                ui.Draw("pictureToolStripButton", 300, 20, 400, 120);
                using (new Dialogs(f =>
                {
                    if (!(f is PropPartsForm)) return false;
                    // The single selected item decides which fields are filled.
                    JaldarelItemBase item = ui.Form.ItemControl.getSelectedItemList().Single();
                    if (item is JaldarelString)
                    {
                        TestUtil.Field<TextBox>(f, "stringTextBox").Text = "山田";
                        ComboBox font = TestUtil.Field<ComboBox>(f, "wabunFontComboBox");
                        // The last font in the list is chosen. The LOF check below expects it to
                        // be written as FONT 3.
                        font.SelectedIndex = font.Items.Count - 1;
                        TestUtil.Field<TextBox>(f, "redTextBox").Text = "255";
                        TestUtil.Field<TextBox>(f, "greenTextBox").Text = "10";
                        TestUtil.Field<TextBox>(f, "blueTextBox").Text = "20";
                    }
                    else if (item is JaldarelRuledLine)
                    {
                        TestUtil.Field<TextBox>(f, "lineSizeTextBox").Text = "0.5";
                    }
                    else
                    {
                        TestUtil.Field<TextBox>(f, "filePathTextBox").Text = picture;
                    }
                    Ok(f);
                    return true;
                }))
                {
                    // Each item is selected alone before its double-click, so the dialog edits one
                    // item at a time.
                    foreach (JaldarelItemBase item in ui.Form.ItemControl.getItemList(SortTypeEnum.CLICK))
                    {
                        ui.Form.ItemControl.ClearSelectAll();
                        item.Selecting = true;
                        ui.Form.WindowControl.OnDoubleClick(item.AbsoluteX + 5, item.AbsoluteY + 5);
                    }
                }
                string path = Path.Combine(dir, "card.JALDAREL");
                // SaveData writes card.LOF beside the layout, which is read back next.
                ui.Form.SaveData(path);

                string lof = TestUtil.ReadText(Path.Combine(dir, "card.LOF"));
                Assert.Contains("STR=\"山田\"", lof);
                // The line size of 0.5 appears with two decimals, as LINEWIDTH=0.50.
                Assert.Contains("FONT  = 3\r\n", lof);
                Assert.Contains("COLOR=255,10,20\r\n", lof);
                Assert.Contains("LINEWIDTH=0.50\r\n", lof);
                Assert.Contains("FNAME=\"" + picture + "\"", lof);
            }
        }
    }
}
