/*
 * Wraps the Windows GetPrivateProfileString and WritePrivateProfileString calls for one INI file
 * placed under the application base directory. The constructor only checks that the file exists
 * and records the result in ExitsFlg, showing a message when it does not; reads and writes go to
 * the path either way.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace TorviTra.Common
{
	class IniFileControler
	{
		private string m_filePath;

		public string FilePath
		{
			get { return m_filePath; }
			set { m_filePath = value; }
		}

		private bool exitsFlg = false;

		/// <summary>
		/// ファイルがそんざいするか判定するフラグ
		/// </summary>
		public bool ExitsFlg
		{
			get { return exitsFlg; }
		}

		/// <summary>
		/// No CharSet is given, so strings are marshalled as ANSI.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedstring, int nSize, string lpFileName);


		[DllImport("kernel32.dll")]
		public static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);


		/// <summary>
		/// コンストラクタ	
		/// </summary>
		/// <param name="path"></param>
		public IniFileControler(string path)
		{
			// path is concatenated directly onto AppDomain.CurrentDomain.BaseDirectory.
			FilePath = AppDomain.CurrentDomain.BaseDirectory + path;
			if (!System.IO.File.Exists(FilePath))
			{
				System.Windows.Forms.MessageBox.Show("INIファイルが見つかりませんでした。\npath=[" + FilePath + "]");
				return;
			}
			exitsFlg = true;

		}

		/// <summary>指定されたセクション、キーの値を取得する</summary>
		/// <param name="section">セクション</param>
		/// <param name="key">キー</param>
		/// <returns>値</returns>
		public string GetIniValue(string section, string key)
		{
			StringBuilder temp = new StringBuilder(256);
			// Values go into a 256-character buffer, so longer ones come back truncated; a missing
			// key or file returns the empty default.
			GetPrivateProfileString(section, key, string.Empty, temp, temp.Capacity, FilePath);
			return temp.ToString();
		}

		/// <summary>指定されたセクション、キー、値でセーブする</summary>
		/// <param name="section">セクション</param>
		/// <param name="key">キー</param>
		/// <param name="value"></param>
		public void WriteIniFile(string section, string key, string value)
		{
			WritePrivateProfileString(section, key, value, FilePath);
		}
	}
}
