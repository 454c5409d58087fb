/*
 * Checks how an RGB text colour entered in the item dialog becomes CMYK. With a profile set in
 * NameCard.INI, the result must match what Little CMS itself gives for that ICC profile. In legacy
 * mode it must match Util.convertRGBToCMYK. Each run rewrites the INI in the binary folder, drives
 * the real window and dialog, and puts the INI back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Common.dto;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Item.Dto;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    /// <summary>RGB to CMYK through an ICC profile (the mscms stand-in on Little CMS), or the formula.</summary>
    public class ColorProfileTests
    {
        // A CMYK profile that Debian's libgs-common ships.
        private const string Profile = "/usr/share/color/icc/ghostscript/default_cmyk.icc";

        /// <summary>
        /// Little CMS 2 is called directly, so the expected values do not pass through the
        /// application's own conversion code; the library must be installed.
        /// </summary>
        [DllImport("liblcms2.so.2")]
        private static extern IntPtr cmsCreate_sRGBProfile();

        [DllImport("liblcms2.so.2")]
        private static extern IntPtr cmsOpenProfileFromFile(string name, string access);

        [DllImport("liblcms2.so.2")]
        private static extern IntPtr cmsCreateTransform(IntPtr input, uint inputFormat, IntPtr output, uint outputFormat, uint intent, uint flags);

        [DllImport("liblcms2.so.2")]
        private static extern void cmsDoTransform(IntPtr transform, ushort[] input, ushort[] output, uint count);

        /// <summary>The profile's CMYK (percent) for an RGB colour, straight from Little CMS.</summary>
        private static int[] ProfileCmyk(int r, int g, int b)
        {
            // The format words use Little CMS's layout: the colour space is shifted 16 bits, the
            // channel count 3 bits, and the low bits hold bytes per channel. Here that means 3 or
            // 4 channels of 16 bits each.
            const uint TYPE_RGB_16 = (4 << 16) | (3 << 3) | 2, TYPE_CMYK_16 = (6 << 16) | (4 << 3) | 2;
            // The sRGB profile is the input, the test's CMYK file is the output, and intent 0 with
            // no flags is used.
            IntPtr transform = cmsCreateTransform(cmsCreate_sRGBProfile(), TYPE_RGB_16, cmsOpenProfileFromFile(Profile, "r"), TYPE_CMYK_16, 0, 0);
            ushort[] cmyk = new ushort[4];
            // Multiplying by 257 spreads 0–255 over the full 16-bit range: 255 becomes 65535 and
            // 200 becomes 51400.
            cmsDoTransform(transform, new[] { (ushort)(r * 257), (ushort)(g * 257), (ushort)(b * 257) }, cmyk, 1);
            // Dividing by 655.35 turns 0–65535 into percent (65535 gives 100), rounded half away
            // from zero to whole numbers.
            return cmyk.Select(v => (int)Math.Round(v / 655.35f, MidpointRounding.AwayFromZero)).ToArray();
        }

        /// <summary>Sets a text's colour to (200, 30, 60) in the item dialog; returns its CMYK.</summary>
        private static int[] ColourThroughTheDialog(string legacyMode)
        {
            string ini = Path.Combine(TestUtil.BinDir, "NameCard.INI");
            string saved = File.ReadAllText(ini);
            try
            {
                // The profile path is written after an empty "ColorProfile=" key, and the legacy
                // flag replaces "CmykLegacyMode=0". If either text is not in the INI, Replace
                // changes nothing.
                File.WriteAllText(ini, saved.Replace("ColorProfile=", "ColorProfile=" + Profile).Replace("CmykLegacyMode=0", "CmykLegacyMode=" + legacyMode));
                using (Ui ui = new Ui())
                {
                    ui.Draw("stringToolStripButton", 20, 20, 200, 80);
                    // The text just drawn is the only item, so it is first in click order.
                    JaldarelString text = (JaldarelString)ui.Form.ItemControl.getItemList(SortTypeEnum.CLICK)[0];
                    // The handler answers only PropPartsForm: it types 200, 30, 60 and presses OK.
                    // It returns false for any other form.
                    using (new Dialogs(f =>
                    {
                        if (!(f is PropPartsForm)) return false;
                        foreach (var box in new[] { new { Name = "redTextBox", Value = "200" }, new { Name = "greenTextBox", Value = "30" }, new { Name = "blueTextBox", Value = "60" } })
                        {
                            TestUtil.Field<TextBox>(f, box.Name).Text = box.Value;
                        }
                        TestUtil.Field<Button>(f, "okButton").PerformClick();
                        return true;
                    }))
                    {
                        // A double-click five pixels inside the item opens its property dialog,
                        // which the handler above then fills.
                        ui.Form.WindowControl.OnDoubleClick(text.AbsoluteX + 5, text.AbsoluteY + 5);
                    }
                    // The colour is read after the dialog has closed and written the values into
                    // the item.
                    return new[] { text.BaseItem.COLOR_C, text.BaseItem.COLOR_M, text.BaseItem.COLOR_Y, text.BaseItem.COLOR_K };
                }
            }
            finally
            {
                // The INI is restored even when the dialog or an assertion fails, so later tests
                // see the original settings.
                File.WriteAllText(ini, saved);
            }
        }

        private static int[] Formula(int r, int g, int b)
        {
            ColorDto dto = Util.convertRGBToCMYK(r, g, b);
            return new[] { dto.COLOR_C, dto.COLOR_M, dto.COLOR_Y, dto.COLOR_K };
        }

        [Fact]
        public void ColourGetsTheProfilesCmyk()
        {
            int[] cmyk = ColourThroughTheDialog("0");
            Assert.Equal(ProfileCmyk(200, 30, 60), cmyk);
            // The formula must give a different answer for this colour; otherwise a match in the
            // line above could come from the formula instead of the profile.
            Assert.NotEqual(Formula(200, 30, 60), cmyk);
        }

        [Fact]
        public void LegacyModeUsesTheFormula()
        {
            Assert.Equal(Formula(200, 30, 60), ColourThroughTheDialog("1"));
        }
    }
}
