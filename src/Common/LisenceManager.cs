/*
 * Decides whether this machine may run the program by reading a license file named in an INI file
 * and checking its encrypted lines against the machine. CheckLicense reads the file path and
 * encoding from the INI and loads every line. It then checks the UUID, a local MAC address and the
 * expiry date in that order, each step running only if the earlier ones passed; GetInfo_WMI
 * supplies the UUID from WMI. Independently of that result, the lines are scanned for a PDF option
 * that sets the static ValidPdfMode, and a failed check ends in a message box and false.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace TorviTra.Common
{
    class LisenceManager
    {
        public static string WMI_LIBRARY = "winmgmts:";
        public static string WIN32_OPERATINGSYSTEM_SERIALNUMBER = "SerialNumber";
        public static string WIN32_COMPUTERSYSTEMPRODUCT_UUID = "UUID";
        public static string WMI_WIN32_OPERATINGSYSTEM = "Win32_OperatingSystem";
        public static string WMI_WIN32_COMPUTERSYSTEMPRODUCT = "Win32_ComputerSystemProduct";
        /// <summary>
        /// Zero-based indexes into the license file's lines; index 0 is read by none of the checks,
        /// and every line from C_LICENSE_LINE_MACADDRESS onward is treated as a MAC address
        /// candidate.
        /// </summary>
        public static int C_LICENSE_LINE_CUSTOMER = 1;
        public static int C_LICENSE_LINE_EXPIREDATE = 2;
        public static int C_LICENSE_LINE_SERIALNUMBER = 3;
        public static int C_LICENSE_LINE_UUID = 4;
        public static int C_LICENSE_LINE_MACADDRESS = 5;

        private static string INI_FILEPATH = "Jaldarel.ini";
        private static bool validPdfMode;

        public static bool ValidPdfMode { get => validPdfMode; set => validPdfMode = value; }

        /// <summary>
        /// Reads one property from every WMI instance of the class, and each instance overwrites
        /// the result, so the last one wins. An instance whose property read throws keeps the value
        /// from the one before, and with no instances the empty string is returned.
        /// </summary>
        public string GetInfo_WMI(string sClassName, string sProperty)
        {
            string result = string.Empty;
            using (ManagementClass MngClass = new ManagementClass(sClassName))
            {
                using (ManagementObjectCollection MObjCollection = MngClass.GetInstances())
                {
                    foreach (ManagementObject MObject in MObjCollection)
                    {
                        try
                        {
                            result = (string)MObject[sProperty];
                        }
                        catch
                        { }
                        finally
                        { MObject.Dispose(); }
                    }
                }
            }
            return result;
        }

        public bool CheckLicense()
        {
            // Reset first because the flag is static, so a repeated call does not keep a PDF flag
            // from an earlier file.
            ValidPdfMode = false;
            string uuid = string.Empty;
            string decStr = string.Empty;
            List<string> lstLines = new List<string>();
            List<string> lstMacAddress = new List<string>();
            bool bCheckNo = false;  //認証も番号にエラーがあるかどうか

            string strTemp = string.Empty;

            //INIファイル設定情報取得
            IniFileControler cls = new IniFileControler(INI_FILEPATH);

            string strFilePath = cls.GetIniValue("SETTING_FILE", "LICENSE_FILE_PATH");
            if ("".Equals(strFilePath))
            {
                MessageBox.Show("ライセンスファイルのパス取得に失敗しました。",
                    "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            string strEncoding = cls.GetIniValue("SETTING_FILE", "ENCODING");
            if ("".Equals(strEncoding))
            {
                MessageBox.Show("エンコーディングの取得に失敗しました。",
                    "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            //ライセンスファイル情報取得
            bCheckNo = true;
            if (System.IO.File.Exists(strFilePath))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(strFilePath, Encoding.GetEncoding(strEncoding)))
                {
                    string line = string.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        lstLines.Add(line);
                    }
                }
            }
            else
            {
                bCheckNo = false;
            }

            // At least six lines are needed so that index 5, the first MAC line, exists; a shorter
            // file fails, though its lines are still scanned for the PDF option below.
            if (lstLines.Count() <= LisenceManager.C_LICENSE_LINE_MACADDRESS)
            {
                bCheckNo = false;
            }

            //UUID認証
            if (bCheckNo == true)
            {
                uuid = GetInfo_WMI(LisenceManager.WMI_WIN32_COMPUTERSYSTEMPRODUCT, LisenceManager.WIN32_COMPUTERSYSTEMPRODUCT_UUID);
                // The machine UUID must equal the decrypted line exactly, including case.
                decStr = EncryptDecrypt.DecryptString(lstLines[LisenceManager.C_LICENSE_LINE_UUID], "");
                if (!(uuid.Equals(decStr)))
                {
                    bCheckNo = false;
                }
            }

            //MACアドレス認証
            if (bCheckNo == true)
            {
                // 自PCのすべてのネットワークインターフェースのMACアドレスの取得
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

                //Localhost checkerlist取得
                foreach (NetworkInterface adapter in adapters)
                {
                    PhysicalAddress address = adapter.GetPhysicalAddress();
                    // Adapters with no hardware address give an empty string and are left out.
                    if (address.ToString().Length > 0)
                    {
                        lstMacAddress.Add(address.ToString());
                    }
                }

                //mac addressがあるか認証
                bool bCheckLocalMac = false;
                // Each MAC line is decrypted and stripped of '-' and ':' separators, then compared
                // case-insensitively with each local address, which PhysicalAddress.ToString gives
                // without separators. Lines that decrypt to nothing never match, one match
                // anywhere is enough, and once set the flag stays true.
                for (int i = LisenceManager.C_LICENSE_LINE_MACADDRESS; i < lstLines.Count; i++)
                {
                    foreach (string strMac in lstMacAddress)
                    {
                        decStr = EncryptDecrypt.DecryptString(lstLines[i], "");
                        decStr = decStr.Replace("-", ""); //ConvertMacAddressFormat
                        decStr = decStr.Replace(":", ""); //ConvertMacAddressFormat

                        if (decStr.Count() > 0)
                        {
                            if (decStr.ToLower().Equals(strMac.ToLower()))
                            {
                                bCheckLocalMac = true;
                                break;
                            }
                        }
                    }
                }

                if (!bCheckLocalMac)
                {
                    bCheckNo = false;
                }
            }

            //ライセンス期限認証
            if (bCheckNo == true)
            {
                Int64 lngMinusDay = 0;
                Int64 lngMinusTick = 0;
                decStr = EncryptDecrypt.DecryptString(lstLines[LisenceManager.C_LICENSE_LINE_EXPIREDATE], "");

                //ライセンス期限が残り30日切ったら警告
                lngMinusDay = (long)(DateTime.Parse(decStr) - (DateTime.Now)).TotalDays;

                // The cast above truncates fractional days toward zero, so both 0.6 days left and
                // 0.4 days past give 0; the tick comparison then separates them, failing only once
                // the expiry instant has passed. DateTime.Parse throws on text it cannot read, and
                // that is not caught here.
                if (lngMinusDay < 0)
                {
                    bCheckNo = false;   //ライセンスチェックエラー
                }
                else
                {
                    if (lngMinusDay == 0)
                    {
                        lngMinusTick = (DateTime.Parse(decStr)).Ticks - (DateTime.Now).Ticks;
                        if (lngMinusTick < 0)
                        {
                            bCheckNo = false;   //ライセンスチェックエラー
                        }
                    }
                    // The warning appears whenever fewer than 30 whole days remain, including the
                    // day-0 case, whether or not the tick check just failed.
                    if(lngMinusDay < 30)
                    {
                        string strMessage = string.Format("ライセンスの有効期限が【{0}】までです。\n有効期限を過ぎるとDTFは使用できなくなります。\n早めの更新をお願いします。", decStr);
                        MessageBox.Show(strMessage,
                        "JALDAREL",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    }
                }

            }

            // PDF出力オプション判断
            for (int i = lstLines.Count - 1; i >= 0; i--)
            {
                // This scan runs even when the checks above failed, reading lines from the last
                // upward. A decrypted line that splits on ':' into exactly two parts, 'PDFOption'
                // and '1' after trimming, turns the mode on and stops the scan; a colon-separated
                // MAC address splits into six parts and never matches.
                string decLine;
                decLine = EncryptDecrypt.DecryptString(lstLines[i], "");
                var options = decLine.Split(':');

                if (options.Length == 2)
                {
                    if (options[0].Trim().Equals("PDFOption"))
                    {
                        if (options[1].Trim().Equals("1"))
                        {
                            ValidPdfMode = true;
                            break;
                        }
                    }
                }
            }

            // This one message covers every check failure after the INI values were read; missing
            // INI values returned earlier with their own messages.
            if (!bCheckNo)
            {
                string strMessage = "ライセンス認証に失敗しました。";
                MessageBox.Show(strMessage,
                "JALDAREL",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            }

            return bCheckNo;
        }
    }
}
