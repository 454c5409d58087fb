/*
 * Holds the grid display and snapping settings in a lazily created shared instance; the
 * constructor loads them from the INI file with fallbacks for missing or bad values, and
 * writeIniFile saves them back. The snap methods round coordinates to multiples of Width on X and
 * Height on Y. convertNeer* snaps only when both Grid and OnGridLine are set, while
 * containsGridLineMini* always rounds down or up, as code chooses.
 */
using System;
using System.Drawing;

namespace TorviTra.Common
{
	public class GridManager
	{
		/// <summary>
		/// iniファイルのパス
		/// </summary>
		private static string GRID_COLOR_INI_FILEPATH = "NameCard.INI";

		/// <summary>
		/// 唯一のインスタンス
		/// </summary>
		private static GridManager gridManager = null;

		/// <summary>iniファイルのつなぎ</summary>
		private IniFileControler iniFile;

		/// <summary>グリッド線を表示するか</summary>
		private bool m_grid = false;

		public bool Grid
		{
			get { return m_grid; }
			set { m_grid = value; }
		}

		/// <summary>グリッド線にオブジェクトを合わせるかどうかのフラグ</summary>
		private bool m_onGridLine = false;

		public bool OnGridLine
		{
			get { return m_onGridLine; }
			set { m_onGridLine = value; }
		}

		private int m_width;

		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		private int m_height;

		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		private Color m_color = Color.White;

		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		private Color m_color10 = Color.White;

		public Color Color10
		{
			get { return m_color10; }
			set { m_color10 = value; }
		}

		/// <summary>
		/// インスタンスを返す
		/// </summary>
		/// <returns></returns>
		public static GridManager getInstance()
		{
			if (gridManager == null)
			{
				gridManager = new GridManager();
			}

			return gridManager;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private GridManager()
		{
			string str;

			//iniファイルからグリッド表示、吸着設定、解像度、グリッド色を読み込む
			iniFile = new IniFileControler(GRID_COLOR_INI_FILEPATH);

			//グリッド線に合わせるかどうかのフラグ
			OnGridLine = "1".Equals(iniFile.GetIniValue("GRID", "FIT")) ? true : false;
			//グリッド線を表示するかどうか
			Grid = "1".Equals(iniFile.GetIniValue("GRID", "DISP")) ? true : false;

			// A value that fails to parse, including the empty string from a missing key, or that
			// is below 1 becomes 100; keeping the loaded size at 1 or more stops the snap methods
			// dividing by zero.
			str = iniFile.GetIniValue("GRID", "WIDTH");
			try
			{
				Width = int.Parse(str);
				if (Width < 1)
				{
					Width = 100;
				}
			}
			catch
			{
				Width = 100;
			}

			str = iniFile.GetIniValue("GRID", "HEIGHT");
			try
			{
				Height = int.Parse(str);
				if (Height < 1)
				{
					Height = 100;
				}
			}
			catch
			{
				Height = 100;
			}

			int org;
			int r, g, b;

			// The stored integer has red in the low byte, green in the next and blue in the third,
			// the layout writeIniFile writes. Example: 255 is pure red, 65280 pure green and
			// 16711680 pure blue.
			str = iniFile.GetIniValue("GRID", "COLOR1");
			try
			{
				org = int.Parse(str);
				r = org & 0x000000ff;
				g = (org & 0x0000ff00) >> 8;
				b = (org & 0x00ff0000) >> 16;
				Color = Color.FromArgb(255, r, g, b);
			}
			catch
			{
				Color = Color.FromArgb(255, 125, 125, 125);
			}

			str = iniFile.GetIniValue("GRID", "COLOR10");
			try
			{
				org = int.Parse(str);
				r = org & 0x000000ff;
				g = (org & 0x0000ff00) >> 8;
				b = (org & 0x00ff0000) >> 16;
				Color10 = Color.FromArgb(255, r, g, b);
			}
			catch
			{
				Color10 = Color.FromArgb(255, 0, 125, 0);
			}
		}

		/// <summary>グリッド線にオブジェクトを合わせた座標を返す</summary>
		/// <param name="value">フィットする前の座標</param>
		/// <returns>フィットした座標</returns>
		public int convertNeerGridLineXValue(int value)
		{
			Boolean sheetFlag = false;
			if (this.Grid == false || this.OnGridLine == false)
			{
				return value;
			}

			if (value < 0)
			{
				sheetFlag = true;
			}
			int absValue = Math.Abs(value);
			// Rounds the absolute value to the nearest grid line, with halves rounded up. With
			// Width 100, 149 gives 100 and 150 gives 200; -150 gives -200. With Width 5, 2 gives 0.
			absValue = absValue + Width / 2;
			int convert = (absValue / Width) * Width;

			if (sheetFlag)
			{
				convert *= -1;
			}

			return convert;
		}

		/// <summary>グリッド線にオブジェクトを合わせた座標を返す</summary>
		/// <param name="value">フィットする前の座標</param>
		/// <returns>フィットした座標</returns>
		public int convertNeerGridLineYValue(int value)
		{
			Boolean sheetFlag = false;
			if (this.Grid == false || this.OnGridLine == false)
			{
				return value;
			}

			if (value < 0)
			{
				sheetFlag = true;
			}
			int absValue = Math.Abs(value);
			// Same nearest-line rounding as the X method, using Height.
			absValue = absValue + Height / 2;
			int convert = (absValue / Height) * Height;

			if (sheetFlag)
			{
				convert *= -1;
			}

			return convert;
		}

		/// <summary>100刻みのグリッド線から.01刻みのグリッド線をまたいで値を算出する</summary>
		/// <param name="value"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public int containsGridLineMiniXValue(int value, int code)
		{
			int temp = value;
			if (code == 0)
			{
				if (value < 0)
				{
					// code 0 moves down to the grid line. Because integer division rounds toward
					// zero, a negative value is first shifted by one less than a cell. With Width
					// 100, -30 gives -129, and -129 / 100 * 100 gives -100; -100 stays -100.
					temp -= Width - 1;
				}
				temp = (temp / Width) * Width;
			}
			else if (code == 1)
			{
				// code 1 moves up to a grid line: integer division already truncates a negative
				// value upward, and a positive value is moved on one cell. With Width 100, 130
				// gives 200, -130 gives -100 and 0 stays 0; 100 gives 200. Any other code returns
				// value unchanged.
				temp /= Width;
				if (value > 0)
				{
					temp++;
				}
				temp *= Width;
			}
			return temp;
		}

		/// <summary>100刻みのグリッド線から.01刻みのグリッド線をまたいで値を算出する</summary>
		/// <param name="value"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public int containsGridLineMiniYValue(int value, int code)
		{
			int temp = value;
			if (code == 0)
			{
				if (value < 0)
				{
					// Same downward rounding as the X method, using Height.
					temp -= Height - 1;
				}
				temp = (temp / Height) * Height;
			}
			else if (code == 1)
			{
				temp /= Height;
				if (value > 0)
				{
					temp++;
				}
				temp *= Height;
			}
			return temp;
		}

		/// <summary>iniファイルにセーブ</summary>
		public void writeIniFile()
		{
			iniFile.WriteIniFile("GRID", "FIT", this.OnGridLine ? "1" : "0");
			iniFile.WriteIniFile("GRID", "DISP", this.Grid ? "1" : "0");
			iniFile.WriteIniFile("GRID", "WIDTH", this.Width.ToString());
			iniFile.WriteIniFile("GRID", "HEIGHT", this.Height.ToString());

			// Packs the colour back into the constructor's integer layout and drops alpha.
			// Example: R, G and B all 125 give 8224125.
			int temp = Color.B << 16 | Color.G << 8 | Color.R;
			iniFile.WriteIniFile("GRID", "COLOR1", temp.ToString());

			temp = Color10.B << 16 | Color10.G << 8 | Color10.R;
			iniFile.WriteIniFile("GRID", "COLOR10", temp.ToString());
		}
	}
}
