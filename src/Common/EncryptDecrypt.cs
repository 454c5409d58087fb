/*
 * Encrypts and decrypts strings with Rijndael, using a 256-bit key, a 128-bit block, the library's
 * default CBC mode with PKCS#7 padding, and Base64 text. The key and IV are derived from a
 * password with PBKDF2 and a fixed salt. The static key and iv are shared: whichever of
 * EncryptString or DecryptString first finds them null fills them, and later calls of either reuse
 * them. EncryptString takes its password from the CIPHER_KEY ini entry, while DecryptString first
 * decrypts Util.getCipherKey's value with a fixed password.
 */
using System;
using System.Linq;
using System.Text;

using System.Security.Cryptography;
using TorviTra.Common;

namespace TorviTra.Common
{
    /// <summary>
    /// 文字列を暗号化・復号化するクラス
    /// </summary>
    class EncryptDecrypt
    {
        private static string INI_FILEPATH = "Jaldarel.ini";
        // クラス内で使いまわすキーとIV
        private static byte[] key;
        private static byte[] iv;

        /// <summary>
        /// 暗号化・復号化に使うキーとブロックを生成する
        /// </summary>
        ///  
        private static void GenerateKeyFromPassword(ref byte[] wkKey, ref byte[] wkIV, string password, int keySize, int blockSize)
        {
            string valueSalt = "saltは必ず8バイト以上";

            byte[] salt = System.Text.Encoding.UTF8.GetBytes(valueSalt);

            // keyとIVを生成
            Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(password, salt);
            // The count must be set before the first GetBytes call to affect the derived bytes.
            keyGenerator.IterationCount = 1000;
            // Both GetBytes calls read one continuing output stream, so the IV is the bytes that
            // follow the key. For keySize 256 and blockSize 128, that is 256/8 = 32 key bytes,
            // then 128/8 = 16 IV bytes.
            wkKey = keyGenerator.GetBytes(keySize / 8);
            wkIV = keyGenerator.GetBytes(blockSize / 8);
        }

        /// <summary>
        /// 文字列を暗号化する
        /// </summary>
        ///
        ///
        public static string EncryptString(string sourceString)
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
 
            if (key == null || iv == null)
            {
                IniFileControler ini = new IniFileControler(INI_FILEPATH);
                string sCipherKey = ini.GetIniValue("SETTING_FILE", "CIPHER_KEY");

                GenerateKeyFromPassword(ref key, ref iv, sCipherKey, 256, 128);
            }

            // クラス内で保留しているキー情報をアルゴリズムにセット
            rijndaelManaged.Key = key;
            rijndaelManaged.IV = iv;

            // モードはCBC、パディングはPKCS#7
            // 文字列をバイトに変換
            byte[] sourceBytes = System.Text.Encoding.UTF8.GetBytes(sourceString);

            // 暗号化オブジェクト作成
            byte[] encryptedBytes = null;
            using (ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor())
            {
                encryptedBytes = encryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
            }
            // 暗号化したバイト配列を 64 進法の文字列に変換して返す
            return Convert.ToBase64String(encryptedBytes);
        }


        /// <summary>
        /// 文字列を復号化する
        /// </summary>
        ///
        public static string DecryptString(string sourceString, string cipherKey = "")
        {
            byte[] keyWk = null;
            byte[] ivWk = null;

            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            if (cipherKey.Count() == 0)
            {
                if (key == null || iv == null)
                {
                    string sCipherKey = Util.getCipherKey();
                    
                    if (sCipherKey.Count() == 0)
                    {
                        // When no cipher key is stored, decryption is skipped and an empty string
                        // is returned.
                        return "";
                    }

                    // This nested call passes an explicit key, so it takes the other branch. It
                    // derives a local key and leaves the shared cache untouched.
                    var cryptoKey = EncryptDecrypt.DecryptString(sCipherKey, "<CIPHER_KEY_PASSWORD>");

                    GenerateKeyFromPassword(ref key, ref iv, cryptoKey, 256, 128);

                    keyWk = key;
                    ivWk = iv;
                }
                else
                {
                    keyWk = key;
                    ivWk = iv;
                }
            }
            else
            {
                // An explicit key is derived into locals on every call and is never cached.
                GenerateKeyFromPassword(ref keyWk, ref ivWk, cipherKey, 256, 128);
            }

            rijndaelManaged.Key = keyWk;
            rijndaelManaged.IV = ivWk;

            byte[] sourceBytes = null;
            string returnString = string.Empty;

            try
            {
                // 文字列をバイトに変換
                sourceBytes = System.Convert.FromBase64String(sourceString);
            }
            catch(Exception)
            {
                // Input that is not valid Base64 yields an empty string instead of an exception.
                return returnString;
            }

            // 復号化オブジェクト作成 
            using (ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor())
            {
                try
                {
                    // 復号する
                    byte[] decryptoedBytes = null;
                    decryptoedBytes = decryptor.TransformFinalBlock(
                        sourceBytes, 0, sourceBytes.Length);

                    // バイトを文字列に変換して返す
                    returnString = System.Text.Encoding.UTF8.GetString(decryptoedBytes);
                }
                catch (Exception)
                {
                }
            }
            // If the key is wrong or the padding check fails, the caught exception leaves
            // returnString empty, so a failure and an empty plaintext both return "".
            return returnString;
        }
    }
}
