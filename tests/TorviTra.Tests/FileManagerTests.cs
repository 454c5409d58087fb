/*
 * Round-trips layout files written by Layouts through FileManager Load and Save, and checks the
 * LOF file saved next to each layout. It also runs the /ls batch resave and checks that a save is
 * refused, with a captured message, when an item lacks what the LOF needs. Layouts are compared
 * with Body, which drops the first four lines.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TorviTra.Common;
using Xunit;

namespace TorviTra.Tests
{
    public class FileManagerTests
    {
        private static string[] Body(string path)
        {
            // Splitting on '\n' leaves each '\r' in place; both sides are split the same way, so
            // equality still holds.
            return TestUtil.ReadText(path).Split('\n').Skip(4).ToArray();
        }

        [Fact]
        public void LayoutWithEveryItemTypeSavesBackEqualWithItsLof()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "src.jaldarel");
            // The upper-case extension checks that the LOF name is formed from the base name as
            // dst.LOF.
            string dst = Path.Combine(dir, "dst.JALDAREL");
            Layouts.Write(src, Layouts.AllTypes("logo.png"));

            FileManager fm = new FileManager();
            Assert.True(fm.Load(src));
            // Dialogs captures message boxes, so an empty list means the save showed nothing.
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.True(fm.Save(dst));
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal(Body(src), Body(dst));
            string lof = TestUtil.ReadText(Path.Combine(dir, "dst.LOF"));
            // The LOF uses tab indents and CRLF line ends, so the expected text spells both out.
            Assert.Contains("\tNAME=d_photo\r\n\tTYPE=CAD,EPS\r\n", lof);
            Assert.Contains("<ITEMLINE\r\n\tINAME=inner\r\n>", lof);
        }

        [Fact]
        public void CrossReferencesSurviveLoadAndSave()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "ref.jaldarel");
            // Item b's offsets and dependency are switched from -1 and 0 to 0 and 1; the LOF below
            // shows this makes b depend on item a.
            string anchored = Layouts.StringItem("b", "500,500").Replace("OffsetXOBJ\t= -1", "OffsetXOBJ\t= 0").Replace("OffsetYOBJ\t= -1", "OffsetYOBJ\t= 0")
                .Replace("DEPENDOBJ\t= 0", "DEPENDOBJ\t= 1");
            Layouts.Write(src, Layouts.Page(Layouts.StringItem("a", "100,100"), anchored));

            FileManager fm = new FileManager();
            Assert.True(fm.Load(src));
            Assert.True(fm.Save(Path.Combine(dir, "ref2.jaldarel")));

            Assert.Equal(Body(src), Body(Path.Combine(dir, "ref2.jaldarel")));
            string lof = TestUtil.ReadText(Path.Combine(dir, "ref2.LOF"));
            Assert.Contains("\tDEP_ITEM=a\r\n", lof);
            Assert.Contains("\t\tXPOS = 4.00, L ,a, L\r\n", lof);
        }

        [Fact]
        public void ChildrenOfAnItemOfUnknownTypeAreSkippedOnLoad()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "u.jaldarel");
            // Renaming the block type to MEMO gives a type the loader does not know, with a child
            // inside it.
            string unknown = Layouts.BlockItem("memo", "100,1000", "3000,2000", Layouts.StringItem("inner", "100,100")).Replace("BLOCK|", "MEMO|");
            Layouts.Write(src, Layouts.Page(Layouts.StringItem("a", "100,100"), unknown));

            FileManager fm = new FileManager();
            // The load runs on a task with a ten-second limit, so a hang fails the test instead of
            // blocking the run.
            Task<bool> load = Task.Run(() => fm.Load(src));
            Assert.True(load.Wait(10000));
            Assert.True(load.Result);
            // Only the known item survives; the unknown parent and its inner child are both
            // dropped.
            Assert.Equal(new[] { "a" }, fm.ItemList.Select(i => i.BaseItem.ItemName));
        }

        [Fact]
        public void BatchResaveKeepsTheFolderTree()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "in");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            Layouts.Write(Path.Combine(src, "top.jaldarel"), Layouts.Page(Layouts.StringItem("t", "100,100", "上")));
            Layouts.Write(Path.Combine(src, "sub", "low.jaldarel"), Layouts.Page(Layouts.StringItem("l", "100,100", "下")));

            // /ls resaves every layout under "in" into "out", keeping subfolders.
            TestUtil.RunProgram(dir, "/ls", "in", "out");

            // The layouts are not overwritten by their LOF files.
            Assert.StartsWith("JALDAREL_APP", TestUtil.ReadText(Path.Combine(dir, "out", "top.jaldarel")));
            Assert.StartsWith("JALDAREL_APP", TestUtil.ReadText(Path.Combine(dir, "out", "sub", "low.jaldarel")));
            Assert.Contains("\"上\"", TestUtil.ReadText(Path.Combine(dir, "out", "top.jaldarel")));
            Assert.Contains("STR=\"上\"", TestUtil.ReadText(Path.Combine(dir, "out", "top.LOF")));
            Assert.Contains("\"下\"", TestUtil.ReadText(Path.Combine(dir, "out", "sub", "low.jaldarel")));
            Assert.Contains("STR=\"下\"", TestUtil.ReadText(Path.Combine(dir, "out", "sub", "low.LOF")));
            // A successful batch writes no error log.
            Assert.False(File.Exists(Path.Combine(dir, "ConvertError.log")));
        }

        [Fact]
        public void MissingDbFieldStopsTheLof()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "v.jaldarel");
            // The empty third argument leaves the variable text without a DB field.
            Layouts.Write(src, Layouts.Page(Layouts.VStringItem("v1", "100,100", "")));

            FileManager fm = new FileManager();
            Assert.True(fm.Load(src));
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False(fm.Save(Path.Combine(dir, "v2.jaldarel")));
                Assert.Equal(new[] { "ＤＢの対応項目が指定されていません。\n部品名=v1" }, dialogs.Messages);
            }
            // The refused save writes no LOF.
            Assert.False(File.Exists(Path.Combine(dir, "v2.LOF")));
        }

        [Fact]
        public void SeiWithoutMeiStopsTheLofWhenNamesAreSplit()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "n.jaldarel");
            // Setting PAGENAMESPC to 1 requires the sei and mei fields to come in pairs; only sei
            // is present here.
            Layouts.Write(src, Layouts.Page(Layouts.VStringItem("sei", "100,100", "d_sei")).Replace("PAGENAMESPC\t= 0", "PAGENAMESPC\t= 1"));

            FileManager fm = new FileManager();
            Assert.True(fm.Load(src));
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False(fm.SaveLOF(Path.Combine(dir, "n2.jaldarel")));
                Assert.Equal(new[] { "姓・名の項目が揃っていません！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void PdfPictureNeedsThePdfLicence()
        {
            string dir = TestUtil.NewDir();
            string src = Path.Combine(dir, "p.jaldarel");
            // The picture points at a PDF file, which a save accepts only when the PDF licence
            // flag is on.
            Layouts.Write(src, Layouts.Page(Layouts.PictureItem("pdf", "100,100", "card.pdf")));
            FileManager fm = new FileManager();
            Assert.True(fm.Load(src));

            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    Assert.False(fm.Save(Path.Combine(dir, "p1.jaldarel")));
                    Assert.Equal(new[] { "pdf にPDFファイルが設定されているため、保存できません。" }, dialogs.Messages);
                }
                Assert.False(File.Exists(Path.Combine(dir, "p1.jaldarel")));

                // ValidPdfMode is static and shared with other tests, so it is reset in finally.
                LisenceManager.ValidPdfMode = true;
                Assert.True(fm.Save(Path.Combine(dir, "p2.jaldarel")));
                Assert.Contains("FNAME=\"card.pdf\"", TestUtil.ReadText(Path.Combine(dir, "p2.LOF")));
            }
            finally
            {
                LisenceManager.ValidPdfMode = false;
            }
        }
    }
}
