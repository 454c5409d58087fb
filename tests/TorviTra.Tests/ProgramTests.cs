/*
 * Covers the program's start-up side. Without a licence, the check fails with one message and PDF
 * mode stays off. The /lof switch converts a layout written by Layouts into a LOF file that holds
 * every item.
 */
using System.IO;
using System.Text.RegularExpressions;
using TorviTra.Common;
using Xunit;

namespace TorviTra.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartWithoutALicenceIsRefused()
        {
            TestUtil.Init();
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False(new LisenceManager().CheckLicense());
                Assert.Equal(new[] { "ライセンス認証に失敗しました。" }, dialogs.Messages);
            }
            Assert.False(LisenceManager.ValidPdfMode);
        }

        [Fact]
        public void LofSwitchConvertsEveryItemOfALayout()
        {
            string dir = TestUtil.NewDir();
            Layouts.Write(Path.Combine(dir, "in.jaldarel"), Layouts.AllTypes("logo.png"));

            TestUtil.RunProgram(dir, "/lof", "in.jaldarel", "out.lof");

            string lof = TestUtil.ReadText(Path.Combine(dir, "out.lof"));
            // One ITEMDEF per item of AllTypes, nested text included.
            Assert.Equal(7, Regex.Matches(lof, "<ITEMDEF").Count);
            foreach (string name in new[] { "txt1", "d_sei", "pic", "d_photo", "k_frame", "blk", "inner" })
            {
                // DB items are listed by their DBitem field, and the ruled line gets its "k_"
                // prefix.
                Assert.Contains("\tNAME=" + name + "\r\n", lof);
            }
            // The 9100 x 5500 page appears in millimetres with two decimals.
            Assert.Contains("SIZE= 91.00, 55.00", lof);
        }
    }
}
