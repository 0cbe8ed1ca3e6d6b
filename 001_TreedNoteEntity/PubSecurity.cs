/*
 * Provides AES string encryption and decryption with keys fitted to 16 characters, plus three
 * lazily decrypted application keys. It also offers a light scheme that marks strings and files
 * with the NOTE_SEC_TAG prefix. Each static key property decrypts a stored constant with scKey
 * through an instance of this class and caches the result in a static field. The Simple methods do
 * not use AES. Strings are Base64-encoded behind the tag, and files get the tag bytes prepended or
 * stripped by copying through a temporary file in a folder the caller supplies.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Selvetix.TreedNote.WinPc.Entity
{
    public sealed class PubSecurity
    {
        private const String scKey = "<SC_KEY_PLACEHOLDER>";
        private const String cKey = "<ENCRYPTED_CLIENT_KEY_PLACEHOLDER>";
        private const String syKey = "<ENCRYPTED_SYNC_KEY_PLACEHOLDER>";
        private const String suvKey = "<ENCRYPTED_SERVER_USER_VERIFY_KEY_PLACEHOLDER>";

        /// <summary>
        /// 简易加密字符串标记
        /// </summary>
        public const String NOTE_SEC_TAG = "$nsec1$";

        /// <summary>
        /// Both file methods use this one name inside tempDir. Because tempDir is concatenated
        /// directly, it must end with a path separator.
        /// </summary>
        private const String TEMP_FILE_NAME = "noteAnnexSec.tmp";

        /// <summary>
        /// Every Encrypt and Decrypt call uses this one IV array, so output from Encrypt can be
        /// decrypted here with the same key.
        /// </summary>
        private static byte[] IV = new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

        /// <summary>
        /// An empty string means the key has not been decrypted yet, and each property below fills
        /// its field on first access.
        /// </summary>
        private static String clientRijKey = "";
        private static String syncKey = "";
        private static String serverUserVerifyRijKey = "";

        public static String ClientRijKey
        {
            get
            {
                // If Decrypt fails, it returns an empty string and the cache stays empty, so the
                // next access tries again.
                if (clientRijKey == "")
                {
                    PubSecurity sec = new PubSecurity();

                    clientRijKey = sec.Decrypt(cKey, scKey);
                }
                return clientRijKey;
            }
        }

        public static String SyncKey
        {
            get
            {
                if (syncKey == "")
                {
                    PubSecurity sec = new PubSecurity();
                    syncKey = sec.Decrypt(syKey, scKey);
                }
                return syncKey;
            }
        }

        public static String ServerUserVerifyRijKey
        {
            get
            {
                if (serverUserVerifyRijKey == "")
                {
                    PubSecurity sec = new PubSecurity();
                    serverUserVerifyRijKey = sec.Decrypt(suvKey, scKey);
                }
                return serverUserVerifyRijKey;
            }
        }

        //AES 加密
        public String Encrypt(String source, String key)
        {
            // Encrypt has no try block, so a failure surfaces as an exception, whereas Decrypt
            // returns an empty string instead. PadKey first cuts or pads the key to 16 characters.
            byte[] btyKey = PadKey(key);

            byte[] keyArray = Encoding.UTF8.GetBytes(source);
            RijndaelManaged rDel = new RijndaelManaged();
            // With 128-bit key, block and feedback sizes, this is AES-128 in CBC mode with PKCS7
            // padding, and the result is returned as Base64.
            rDel.BlockSize = 128;
            rDel.KeySize = 128;
            rDel.FeedbackSize = 128;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Key = btyKey;
            rDel.IV = IV;
            rDel.Mode = CipherMode.CBC;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // The whole UTF-8 input is processed in one call. PKCS7 always adds padding, so 5
            // input bytes give 16 bytes of ciphertext and 16 bytes give 32.
            byte[] resultArray = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
            rDel.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        //AES 解密  
        public String Decrypt(String source, String key)
        {
            // Any error, such as input that is not Base64, a wrong key or bad padding, is caught
            // and yields String.Empty.
            try
            {
                byte[] btyKey = PadKey(key);

                byte[] keyArray = Convert.FromBase64String(source);

                RijndaelManaged rDel = new RijndaelManaged();
                rDel.BlockSize = 128;
                rDel.KeySize = 128;
                rDel.FeedbackSize = 128;
                rDel.Padding = PaddingMode.PKCS7;
                rDel.Key = btyKey;
                rDel.IV = IV;
                rDel.Mode = CipherMode.CBC;

                ICryptoTransform cTransform = rDel.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
                rDel.Clear();
                return Encoding.UTF8.GetString(resultArray);
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Fits the key to 16 characters for AES-128. Null or empty gives sixteen 'j', a key of
        /// exactly 16 is used as is, and a longer key keeps its first 16. A shorter key is padded
        /// right with 'j', so "abc" becomes "abc" followed by thirteen 'j'.
        /// </summary>
        private byte[] PadKey(String key)
        {
            byte[] btyKey;

            if (String.IsNullOrEmpty(key))
                return (btyKey = Encoding.UTF8.GetBytes("jjjjjjjjjjjjjjjj"));

            if (key.Length == 16)
            {
                return (btyKey = Encoding.UTF8.GetBytes(key));
            }
            else if (key.Length < 16)
            {
                key = key.PadRight(16, 'j');
                return (btyKey = Encoding.UTF8.GetBytes(key));
            }
            else
            {
                String k = key.Substring(0, 16);
                return (btyKey = Encoding.UTF8.GetBytes(k));
            }
        }

        #region 加密解密字符串

        /// <summary>
        /// Base64 加密字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String SimpleEncryptStr(String str)
        {
            // Null and empty strings pass through unchanged.
            if (String.IsNullOrEmpty(str))
                return str;

            // Text that already has the tag is returned as is, so calling this twice does not
            // encode it twice.
            if (str.StartsWith(NOTE_SEC_TAG))
                return str;

            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(str);
                // Example: "ab" gives the bytes 61 62, then the Base64 text "YWI=", so the result
                // is "$nsec1$YWI=".
                return PubSecurity.NOTE_SEC_TAG + Convert.ToBase64String(bytes);
            }
            catch
            {
                return str;
            }
        }

        /// <summary>
        /// Base64 解密字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String SimpleDecryptStr(String str)
        {
            String s;
            // str must not be null. Text without the tag is returned unchanged, so plain and
            // tagged values can be read through the same call.
            if (str.StartsWith(NOTE_SEC_TAG))
            {
                s = str.Substring(NOTE_SEC_TAG.Length);
                // If the rest is not valid Base64, s keeps the text after the tag, so the tag is
                // still removed.
                try
                {
                    byte[] b1 =Convert.FromBase64String(s);
                    s = Encoding.UTF8.GetString(b1);
                }
                catch { 
                    
                }
            }
            else
            {
                return str;
            }

            return s;
        }

        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="tempDir"></param>
        /// <returns></returns>
        public static bool SimpleEncryptFile(String srcPath, String tempDir)
        {
            // A missing file returns false, and a file that already starts with the tag returns
            // true without any change.
            if (!System.IO.File.Exists(srcPath))
                return false;

            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(srcPath, System.IO.FileMode.Open))
                {
                    //判读文件是否已经加密
                    byte[] headData = Encoding.UTF8.GetBytes(NOTE_SEC_TAG);
                    // The buffer has the tag's byte length, and the read overwrites it with the
                    // file's first bytes for the comparison.
                    fs.Read(headData, 0, headData.Length);
                    if (Encoding.UTF8.GetString(headData).Equals(NOTE_SEC_TAG))
                    {
                        fs.Close();
                        return true;
                    }

                    // Rewinds so the whole original content, including the bytes just inspected,
                    // follows the tag in the output.
                    fs.Seek(0, System.IO.SeekOrigin.Begin);

                    using (System.IO.FileStream ts = new System.IO.FileStream(tempDir + TEMP_FILE_NAME, System.IO.FileMode.Create))
                    {
                        //写入文件标记信息
                        headData = Encoding.UTF8.GetBytes(PubSecurity.NOTE_SEC_TAG);
                        ts.Write(headData, 0, headData.Length);

                        byte[] tempBuff = new byte[1048576];//1M

                        int readedNum;//实际已读取数量

                        // Copies 1 MB at a time. The loop continues only while a read fills the
                        // whole buffer, and a shorter read is written and ends the copy.
                        do
                        {
                            readedNum = fs.Read(tempBuff, 0, tempBuff.Length);

                            ts.Write(tempBuff, 0, readedNum);

                        } while (readedNum >= tempBuff.Length);

                        ts.Flush();
                    } // using
                } // using	

                // The temporary file overwrites the source and is then deleted. Any exception in
                // these steps or earlier returns false.
                System.IO.File.Copy(tempDir + TEMP_FILE_NAME, srcPath, true);

                System.IO.File.Delete(tempDir + TEMP_FILE_NAME);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="tempDir"></param>
        /// <returns></returns>
        public static bool SimpleDecryptFile(String srcPath, String tempDir)
        {
            if (!System.IO.File.Exists(srcPath))
                return false;

            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(srcPath, System.IO.FileMode.Open))
                {
                    //判读文件是否已经加密
                    byte[] headData = Encoding.UTF8.GetBytes(NOTE_SEC_TAG);
                    fs.Read(headData, 0, headData.Length);
                    // A file without the tag is treated as already plain and is reported as a
                    // success.
                    if (!Encoding.UTF8.GetString(headData).Equals(NOTE_SEC_TAG))
                    {
                        fs.Close();
                        return true;
                    }

                    // There is no rewind here. The stream is already past the tag, so the copy
                    // writes everything after it and the tag is dropped.
                    using (System.IO.FileStream ts = new System.IO.FileStream(tempDir + TEMP_FILE_NAME, System.IO.FileMode.Create))
                    {
                        byte[] tempBuff = new byte[1048576];//1M 

                        int readedNum;

                        do
                        {
                            readedNum = fs.Read(tempBuff, 0, tempBuff.Length);
                           
                            ts.Write(tempBuff, 0, readedNum);

                        } while (readedNum >= tempBuff.Length);

                        ts.Flush();
                    } // using
                }  //using

                System.IO.File.Copy(tempDir + TEMP_FILE_NAME, srcPath, true);

                System.IO.File.Delete(tempDir + TEMP_FILE_NAME);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

    }
}
