/*
 * Converts colors between 0–255 RGB and 0–100 CMYK percentages. When a color profile is set in the
 * INI file, it uses that ICC profile through Windows color management (mscms.dll) and WPF;
 * otherwise it uses Util's formula conversions. Init reads the settings, resolves the profile path
 * against the current directory, opens the system sRGB profile and the configured profile, and
 * builds an sRGB-to-profile transform. Exit releases those handles. rgbToCmyk needs all three
 * native handles, while CmykToRgb needs only profilePath. All state is static and shared, so Init
 * should run before conversions and Exit after them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using TorviTra.Common.dto;
using System.Text;
using System.IO;


namespace TorviTra.Common {
	/// <summary>
	/// Icc 사용해서 CMYK 주고받는 클래스
	/// </summary>

	public class CMYKColorUtil {
		/// <summary>
		/// Native handles owned by this class; IntPtr.Zero means not open, and any zero handle
		/// makes rgbToCmyk use the formula fallback.
		/// </summary>
		static IntPtr hSRGBProfile = IntPtr.Zero;
		static IntPtr hIsoCoatedProfile = IntPtr.Zero;
		static IntPtr transform = IntPtr.Zero;
		private static String INI_FILEPATH = "NameCard.INI";
		/// <summary>
		/// Absolute path of the CMYK profile; null makes CmykToRgb use the formula fallback.
		/// </summary>
		private static String profilePath = null;

		public const uint ProfileFilenameType = 1;
		public const uint ProfileMembufferType = 2;

		public const uint ProfileRead = 1;
		public const uint ProfileReadWrite = 2;

		public const uint IntentPerceptual = 0;
		public const uint IntentRelativeColorimetric = 1;
		public const uint IntentSaturation = 2;
		public const uint IntentAbsoluteColorimetric = 3;

		public const uint IndexDontCare = 0;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class ProfileFilename {
			/// <summary>
			/// Type 1 tells OpenColorProfile that profileData is a file name, not a memory buffer.
			/// </summary>
			public uint type = ProfileFilenameType;

			[MarshalAs(UnmanagedType.LPTStr)]
			public string profileData;

			public uint dataSize;

			public ProfileFilename(string filename) {
				profileData = filename;
				// Byte size of the UTF-16 name plus its terminating null, e.g. a 5-character name
				// gives 5*2+2 = 12.
				dataSize = (uint)(filename.Length * 2 + 2);
			}
		}
		/// <summary>
		/// Each channel is 16-bit, 0–65535, as filled in by TranslateColors.
		/// </summary>
		public struct CMYKColor {
			public UInt16 cyan;
			public UInt16 magenta;
			public UInt16 yellow;
			public UInt16 black;
		}
		public enum ColorTransformMode : uint {
			ProofMode = 0x01,
			NormalMode = 0x02,
			BestMode = 0x03,
			EnableGamutChecking = 0x10000,
			UseRelativeColorimetric = 0x20000,
			FastTranslate = 0x40000,
			PreserveBlack = 0x100000,
			WCSAlways = 0x200000,
		}
		private enum ColorType {
			Gray = 1,
			RGB = 2,
			XYZ = 3,
			Yxy = 4,
			Lab = 5,
			_3_Channel = 6,
			CMYK = 7,
			_5_Channel = 8,
			_6_Channel = 9,
			_7_Channel = 10,
			_8_Channel = 11,
			Named = 12,
		}
		public enum CreateDisposition : uint {
			CreateNew = 0x1,
			CreateAlways = 0x2,
			OpenExisting = 0x3,
			OpenAlways = 0x4,
			TruncateExisting = 0x5,
		}
		public enum FileShare : uint {
			Read = 0x1,
			Write = 0x2,
			Delete = 0x4,
		}
		public enum LogicalColorSpace : uint {
			CalibratedRGB = 0x0,
			sRGB = 0x73524742,
			WindowsColorSpace = 0x57696E20,
		}
		/// <summary>
		/// pad keeps RGBColor at four 16-bit fields, the same size as CMYKColor, so both arrays use
		/// the same element layout.
		/// </summary>
		public struct RGBColor {
			public UInt16 red;
			public UInt16 green;
			public UInt16 blue;
			public UInt16 pad;
		}

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern IntPtr OpenColorProfile([MarshalAs(UnmanagedType.LPStruct)]ProfileFilename profile,
			  uint desiredAccess, FileShare shareMode, CreateDisposition creationMode);

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool CloseColorProfile(IntPtr hProfile);

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool GetStandardColorSpaceProfile(uint machineName,
			  LogicalColorSpace profileID, [In, Out, MarshalAs(UnmanagedType.LPTStr)] StringBuilder profileName, ref uint size);

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern IntPtr CreateMultiProfileTransform([In]IntPtr[] profiles, uint nProfiles,
			  [In]uint[] intents, uint nIntents, ColorTransformMode flags, uint indexPreferredCMM);

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool DeleteColorTransform(IntPtr hTransform);

		[DllImport("mscms.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool TranslateColors(IntPtr hColorTransform,
			  [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] RGBColor[] inputColors, uint nColors,
			  ColorType ctInput,
			  [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] CMYKColor[] outputColors,
			  ColorType ctOutput);



		public static void Init() {
			bool ret;
			IniFileControler ini = new IniFileControler(INI_FILEPATH);
			String no_profile = ini.GetIniValue("SysFiles", "CmykLegacyMode");
			// Legacy mode "1" turns off profile use entirely, leaving profilePath null.
			if ("1".Equals(no_profile)) {
				profilePath = null;
				return;
			}
			string port_profile = ini.GetIniValue("SysFiles", "ColorProfile");
			if (port_profile == null || port_profile.Length == 0) {
				port_profile = null;
				return;
			}
			try {
				string app_path = System.IO.Directory.GetCurrentDirectory();
				// A trailing backslash makes Uri treat the folder as a directory; without it,
				// combining "C:\App" with "x.icc" would give "C:\x.icc" instead of "C:\App\x.icc".
				if (!app_path.LastIndexOf("\\").Equals(app_path.Length - 1)) {
					app_path += "\\";
				}
				Uri app_uri = new Uri(app_path);
				profilePath = new Uri(app_uri, port_profile).LocalPath;
			} catch {
				port_profile = null;
				return;
			}
			StringBuilder buffer = new StringBuilder(256);
			// The size is passed in bytes: 256 UTF-16 characters give 512.
			uint bufferSize = (uint)buffer.Capacity * 2;
			// 0 as machine name asks for the local machine's standard sRGB profile file name.
			ret = GetStandardColorSpaceProfile(0, LogicalColorSpace.sRGB, buffer, ref bufferSize);
			if (!ret) {
				profilePath = null;
				return;
			}
			ProfileFilename pfSRGBProfileName = new ProfileFilename(buffer.ToString());
			hSRGBProfile = OpenColorProfile(pfSRGBProfileName, ProfileRead, FileShare.Read, CreateDisposition.OpenExisting);
			if (hSRGBProfile == IntPtr.Zero) {
				profilePath = null;
				return;
			}
			ProfileFilename pfIsoCoatedProfileName = new ProfileFilename(profilePath);
			hIsoCoatedProfile = OpenColorProfile(pfIsoCoatedProfileName, ProfileRead, FileShare.Read, CreateDisposition.OpenExisting);

			if (hIsoCoatedProfile == IntPtr.Zero) {
				profilePath = null;
				return;
			}
			// The order sets the direction: sRGB is the source and the configured profile is the
			// destination.
			IntPtr[] hProfiles = { hSRGBProfile, hIsoCoatedProfile };

			uint[] intents = { IntentPerceptual };

			// If this returns IntPtr.Zero, profilePath stays set, so CmykToRgb still uses the
			// profile while rgbToCmyk falls back to the formula.
			transform = CreateMultiProfileTransform(hProfiles, 2, intents, 1,
						ColorTransformMode.BestMode, 0);
		}

		public static void Exit() {
			// The transform is deleted before the profiles it was built from are closed. Each
			// handle is reset to zero, so a second Exit does nothing and later conversions fall
			// back.
			if (transform != IntPtr.Zero) {
				DeleteColorTransform(transform);
				transform = IntPtr.Zero;
			}

			if (hSRGBProfile != IntPtr.Zero) {
				CloseColorProfile(hSRGBProfile);
				hSRGBProfile = IntPtr.Zero;
			}

			if (hIsoCoatedProfile != IntPtr.Zero) {
				CloseColorProfile(hIsoCoatedProfile);
				hIsoCoatedProfile = IntPtr.Zero;
			}
		}


		/// <summary>
		/// rgb 값을 cmyk로 리턴
		/// </summary>
		/// <param name="COLOR_R"></param>
		/// <param name="COLOR_G"></param>
		/// <param name="COLOR_B"></param>
		/// <returns></returns>
		public static ColorDto rgbToCmyk(int COLOR_R, int COLOR_G, int COLOR_B) {

			if (transform == IntPtr.Zero || hSRGBProfile == IntPtr.Zero || hIsoCoatedProfile == IntPtr.Zero) {
				return Util.convertRGBToCMYK(COLOR_R, COLOR_G, COLOR_B);
			}

			bool ret;
			ColorDto cyan = new ColorDto();
			//최적화
			if (COLOR_R == 0 && COLOR_G == 0 && COLOR_B == 0) {
				cyan.COLOR_C = 0;
				cyan.COLOR_M = 0;
				cyan.COLOR_Y = 0;
				cyan.COLOR_K = 100;
				return cyan;
			}
			// Two elements are allocated, but nColors is 1, so only index 0 is translated and
			// read.
			RGBColor[] inputColor = { new RGBColor(), new RGBColor() };
			CMYKColor[] cmyk = { new CMYKColor(), new CMYKColor() };

			// 0 ~ 255 --> 0 ~ 65535
			inputColor[0].red = (UInt16)(COLOR_R * 257);
			inputColor[0].green = (UInt16)(COLOR_G * 257);
			inputColor[0].blue = (UInt16)(COLOR_B * 257);

			// If the native translation fails, the same formula fallback is used as when the
			// handles are missing.
			ret = TranslateColors(transform, inputColor, 1, ColorType.RGB, cmyk, ColorType.CMYK);
			if (!ret) {
				return Util.convertRGBToCMYK(COLOR_R, COLOR_G, COLOR_B);
			}
			//real cmykcolor does not acceptable minus value
			cyan.COLOR_C = (int)Math.Round(cmyk[0].cyan / 655.35f, MidpointRounding.AwayFromZero);
			cyan.COLOR_M = (int)Math.Round(cmyk[0].magenta / 655.35f, MidpointRounding.AwayFromZero);
			cyan.COLOR_Y = (int)Math.Round(cmyk[0].yellow / 655.35f, MidpointRounding.AwayFromZero);
			cyan.COLOR_K = (int)Math.Round(cmyk[0].black / 655.35f, MidpointRounding.AwayFromZero);
			return cyan;
		}

		public static ColorDto CmykToRgb(int COLOR_C,int COLOR_M,int COLOR_Y,int COLOR_K ) {
			if (profilePath == null) {
				return Util.convertCMYKToRGB(COLOR_C, COLOR_M, COLOR_Y, COLOR_K);
			}
			//최적화
			if (COLOR_C == 0 && COLOR_M == 0 && COLOR_Y == 0 && COLOR_K == 100) {
				ColorDto rgb = new ColorDto();
				rgb.COLOR_R = 0;
				rgb.COLOR_G = 0;
				rgb.COLOR_B = 0;
				return rgb;
			}
			float[] cmyk = new float[4];
			// Percentages become 0–1 fractions, e.g. 75 gives 0.75, the range expected by
			// Color.FromValues.
			cmyk[0] = COLOR_C / 100f;
			cmyk[1] = COLOR_M / 100f;
			cmyk[2] = COLOR_Y / 100f;
			cmyk[3] = COLOR_K / 100f;
			try {
				// WPF maps the CMYK values through the ICC profile at profilePath, and R, G and B
				// then read the sRGB bytes. Any exception, such as a missing or unreadable profile
				// file, falls through to the formula conversion.
				Color clr = Color.FromValues(cmyk, new Uri(profilePath));
				ColorDto rgb = new ColorDto();
				rgb.COLOR_R = clr.R;
				rgb.COLOR_G = clr.G;
				rgb.COLOR_B = clr.B;
				return rgb;
			} catch {
				return Util.convertCMYKToRGB(COLOR_C, COLOR_M, COLOR_Y, COLOR_K);
			}

		}
	}
}
