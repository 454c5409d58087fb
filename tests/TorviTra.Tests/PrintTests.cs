/*
 * Prints through the menus to the default PDF queue and checks the paper output. Printed takes a
 * snapshot of the PDFs already in PdfDir. PrintedPage waits for a new PDF and renders its first
 * page with pdftoppm. Ink measures the red frame the test drew. Dialogs callbacks press OK through
 * Accept, which searches all nested controls with All. The preview test captures the preview from
 * the screen and records its zoom state across the preview form's buttons.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>Printing to the CUPS PDF printer that .ci/run sets up as the default queue.</summary>
    public class PrintTests
    {
        /// <summary>
        /// Printed returns an empty array while this folder does not exist.
        /// </summary>
        private static readonly string PdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>Accepts a dialog through its own OK button.</summary>
        private static bool Accept(Form form)
        {
            // A button counts as OK by its DialogResult or by its text. Without one, false is
            // returned and the dialog is left alone.
            Button ok = All(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text == "OK");
            if (ok == null)
            {
                return false;
            }
            ok.PerformClick();
            return true;
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                yield return c;
                foreach (System.Windows.Forms.Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>The PDF files printed so far.</summary>
        private static string[] Printed()
        {
            return Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf") : new string[0];
        }

        /// <summary>Waits for a PDF that was not there before and renders its first page at 100 dpi.</summary>
        private static Bitmap PrintedPage(string[] before)
        {
            // Polls up to 200 times at 100 ms, about 20 s, before giving up. Except(before) picks
            // a file absent from the snapshot, and Length > 0 waits until something has been
            // written.
            for (int i = 0; i < 200; i++)
            {
                FileInfo pdf = Printed().Except(before).Select(f => new FileInfo(f)).FirstOrDefault();
                if (pdf != null && pdf.Length > 0)
                {
                    // A short pause before reading, so a PDF still being written is not converted
                    // half done.
                    Thread.Sleep(500);
                    string png = Path.Combine(TestUtil.NewDir(), "page");
                    // -singlefile makes pdftoppm write png + ".png", which is loaded next; -r 100
                    // sets 100 dpi.
                    Process.Start("pdftoppm", "-r 100 -png -singlefile \"" + pdf.FullName + "\" \"" + png + "\"").WaitForExit();
                    return new Bitmap(png + ".png");
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no PDF in " + PdfDir);
        }

        /// <summary>The box around the red pixels of a page (the printed marks and grid are grey).</summary>
        private static Rectangle Ink(Bitmap page)
        {
            // The extremes start out inverted, so the first red pixel sets all four.
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    Color c = page.GetPixel(x, y);
                    // Grey pixels have near-equal channels and fail this test; only strongly red
                    // pixels count.
                    if (c.R > 180 && c.G < 100 && c.B < 100)
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y);
                        right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }
                }
            }
            // Adding 1 makes right and bottom exclusive, so a single red pixel gives a 1 x 1 box.
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Fact]
        public void PrintedFrameAndTextKeepTheirSizeOnPaper()
        {
            string[] before = Printed();
            using (Ui ui = new Ui())
            using (new Dialogs(Accept))
            {
                // A 50 x 30 mm frame (at 250 %, 1 mm is 9.45 px) with a text inside.
                ui.Draw("ruledLineToolStripButton", 95, 95, 95 + 472, 95 + 283);
                ui.Draw("stringToolStripButton", 200, 200, 400, 260);
                // Index 0 of the DRAW list is cast as the ruled line. Only the frame is made red,
                // so Ink finds it apart from the black text.
                TorviTra.Item.Dto.JaldarelRuledLineDto line = (TorviTra.Item.Dto.JaldarelRuledLineDto)ui.Form.ItemControl.getItemList(TorviTra.Enums.SortTypeEnum.DRAW)[0].BaseItem;
                line.COLOR_R = 255;
                Point pos = line.POS;
                Size frame = line.SIZE;
                ui.Click("printToolStripMenuItem");

                Bitmap page = PrintedPage(before);
                Rectangle ink = Ink(page);
                // The text is printed inside the frame.
                Assert.Contains(Enumerable.Range(ink.Left + 10, ink.Width - 20), x => Enumerable.Range(ink.Top + 10, ink.Height - 20).Any(y => page.GetPixel(x, y).GetBrightness() < 0.2f));
                // 100 dpi: 1 mm is 3.937 px; the line adds its width (1 mm) around the frame.
                Assert.InRange(ink.Width, (frame.Width + 100) * 3.937 / 100 - 3, (frame.Width + 100) * 3.937 / 100 + 3);
                Assert.InRange(ink.Height, (frame.Height + 100) * 3.937 / 100 - 3, (frame.Height + 100) * 3.937 / 100 + 3);
                // The page starts at the default 1 inch margins.
                Assert.InRange(ink.Left, 100 + (pos.X - 50) * 3.937 / 100 - 3, 100 + (pos.X - 50) * 3.937 / 100 + 3);
                Assert.InRange(ink.Top, 100 + (pos.Y - 50) * 3.937 / 100 - 3, 100 + (pos.Y - 50) * 3.937 / 100 + 3);
                // Printing does not change the on-screen scale.
                Assert.Equal(2.5f, ui.Form.ItemControl.Scale);
            }
        }

        [Fact]
        public void PreviewShowsThePageZoomsAndPrints()
        {
            string[] before = Printed();
            // The callback runs while the preview is open, so its readings are kept in captured
            // variables and checked after it returns.
            PrintPreviewControl preview = null;
            double[] zooms = new double[3];
            bool[] auto = new bool[3];
            Bitmap shown = null;
            using (Ui ui = new Ui())
            using (new Dialogs(f =>
            {
                // Any other dialog, such as the print dialog reached from the preview, is accepted
                // with OK.
                if (!(f is PrintViewerForm)) return Accept(f);
                preview = All(f).OfType<PrintPreviewControl>().Single();
                Application.DoEvents();
                // About a second of pumped events so the preview has drawn before the screen is
                // read.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // CopyFromScreen reads real screen pixels, so the area is clipped to the primary
                // screen.
                Rectangle screen = Rectangle.Intersect(preview.RectangleToScreen(preview.ClientRectangle), Screen.PrimaryScreen.Bounds);
                shown = new Bitmap(screen.Width, screen.Height);
                using (Graphics g = Graphics.FromImage(shown))
                {
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                }
                zooms[0] = preview.Zoom;
                auto[0] = preview.AutoZoom;
                ((Button)f.Controls["kakudaiButton"]).PerformClick();
                zooms[1] = preview.Zoom;
                auto[1] = preview.AutoZoom;
                ((Button)f.Controls["syukuSyoButton"]).PerformClick();
                auto[2] = preview.AutoZoom;
                ((Button)f.Controls["printButton"]).PerformClick();
                return true;
            }))
            {
                ui.Draw("ruledLineToolStripButton", 20, 20, 400, 300);
                ui.Click("printPreviewToolStripMenuItem");
            }
            // The page is drawn fitted to the window; zoom in adds 0.5, zoom out fits it again.
            Assert.Contains(Enumerable.Range(0, shown.Width), x => Enumerable.Range(0, shown.Height).Any(y => shown.GetPixel(x, y).GetBrightness() < 0.4f));
            Assert.Equal(new[] { true, false, true }, auto);
            // Compared to three decimal places.
            Assert.Equal(zooms[0] + 0.5, zooms[1], 3);
            // Its print button leads to the print dialog and the printer.
            Bitmap printed = PrintedPage(before);
            Assert.Contains(Enumerable.Range(0, printed.Width), x => Enumerable.Range(0, printed.Height).Any(y => printed.GetPixel(x, y).GetBrightness() < 0.2f));
        }
    }
}
