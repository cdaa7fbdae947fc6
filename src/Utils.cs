/*
 * Static helpers for file paths beside the executable, daily log files, hex/byte conversion and
 * two-key Triple DES in ECB mode. Log appends timestamped lines to a per-day file in a folder
 * named by its key, serialized through one shared lock. Encrypt and Decrypt take hex strings for
 * both key and data, convert them with HexStringToBytes, run the raw block cipher and return
 * uppercase hex through BytesToHexString. Data must be a whole number of 8-byte blocks, since no
 * padding is applied.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using System.Reflection;
using System.Globalization;

namespace ETEmulator
{
    class Utils
    {
        /// <summary>
        /// Shared by all Log calls so concurrent threads never append to a log file at the same
        /// time.
        /// </summary>
        private static object logobj = new object();
        /// <summary>
        /// Resolves a relative name against the executable's folder, not the current working
        /// directory.
        /// </summary>
        public static String fullpath(String file)
        {
            String dir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            return System.IO.Path.Combine(dir, file);
        }
        public static void Log(String message)
        {
            Log(message, "logs");
        }
        /// <summary>
        /// Writes under the executable's folder in a subfolder named by key, one file per day named
        /// yyyy-MM-dd.log; any failure, including a null message, is caught and only sent to Trace,
        /// so logging never throws to the caller.
        /// </summary>
        public static void Log(String message, string key)
        {
            try
            {
                string dir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                dir = System.IO.Path.Combine(dir, key);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string file = System.IO.Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                lock (logobj)
                {
                    using (TextWriter tw = TextWriter.Synchronized(File.AppendText(file)))
                    {
                        tw.Write(System.DateTime.Now.ToString("HH:mm:ss.fff"));
                        // A thread without a name writes an empty field, leaving two spaces
                        // between the time and the message.
                        tw.Write(" " + Thread.CurrentThread.Name + " ");
                        // Avoids a blank line when the message already carries its own line
                        // ending.
                        if (message.EndsWith("\n"))
                        {
                            tw.Write(message);
                        }
                        else
                        {
                            tw.WriteLine(message);
                        }
                        tw.Flush();
                        tw.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Returns an empty array for null or empty input; an odd digit count throws
        /// ArgumentException, and non-hex digits make byte.Parse throw. Example: "0x1A2B" becomes
        /// {0x1A, 0x2B}.
        /// </summary>
        public static byte[] HexStringToBytes(string hexStr)
        {
            if (string.IsNullOrEmpty(hexStr))
            {
                return new byte[0];
            }

            // Only the lowercase "0x" prefix is removed.
            if (hexStr.StartsWith("0x"))
            {
                hexStr = hexStr.Remove(0, 2);
            }
            int hlen = hexStr.Length;
            if (hlen % 2 == 1)
            {
                throw new ArgumentException("Invalid length of bytes:" + hlen);
            }
            int blen = hlen / 2;
            byte[] ret = new byte[blen];
            for (int i = 0; i < blen; i++)
            {
                byte b = byte.Parse(hexStr.Substring(2 * i, 2), NumberStyles.HexNumber);
                ret[i] = b;
            }
            return ret;
        }
        /// <summary>
        /// bytes to hex string
        /// </summary>
        public static String BytesToHexString(byte[] data, int offs, int len)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;

            for (i = 0; i < len; i++)
            {
                // Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives "0AFF"; offs plus
                // len must stay within data.
                sb.AppendFormat("{0:X2}", data[i + offs]);
            }

            return sb.ToString();
        }
        public static String BytesToHexString(byte[] data)
        {
            return BytesToHexString(data, 0, data.Length);
        }
        /// <summary>
        /// Both arguments are hex text; each 8-byte block of input maps to 8 bytes of output, so 16
        /// hex digits of data give 16 hex digits back.
        /// </summary>
        public static String Encrypt(string stringToEncrypt, String sKey)
        {
            byte[] key = HexStringToBytes(sKey);
            byte[] stringBytes = HexStringToBytes(stringToEncrypt);
            byte[] bre = ThreeDESEncrypt(key, stringBytes);

            String sEncryptedString = BytesToHexString(bre);

            return sEncryptedString;
        }
        /// <summary>
        /// Builds the transform through the provider's non-public _NewEncryptor method, passing the
        /// key, ECB mode, no IV, a feedback size of 0 and the Encrypt value of the internal
        /// CryptoAPITransformMode enum looked up by reflection.
        /// </summary>
        static byte[] ThreeDESEncrypt(byte[] key, byte[] str)
        {
            TripleDESCryptoServiceProvider TripleDES = new TripleDESCryptoServiceProvider();

            // With no padding, the input length must be a multiple of the 8-byte block size, or
            // TransformFinalBlock throws.
            TripleDES.Padding = PaddingMode.None;
            byte[] IV = new byte[8];
            // 128 bits selects the two-key form, so the hex key should have 32 digits.
            TripleDES.KeySize = 128;
            Type cryptoapitransformmode = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
            object CryptoAPITransformMode_Encrypt = cryptoapitransformmode.GetField("Encrypt",
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(cryptoapitransformmode);


            MethodInfo _NewEncryptor = TripleDES.GetType().GetMethod("_NewEncryptor", BindingFlags.Instance | BindingFlags.NonPublic);
            ICryptoTransform encryptor = (ICryptoTransform)_NewEncryptor.Invoke(TripleDES, new object[] { key, CipherMode.ECB, null, 0, CryptoAPITransformMode_Encrypt });

            TripleDES.IV = IV;
            TripleDES.Mode = CipherMode.ECB;

            byte[] result = encryptor.TransformFinalBlock(str, 0, str.Length);

            return result;
        }
        /// <summary>
        /// Mirrors ThreeDESEncrypt except that the CryptoAPITransformMode value is Decrypt, so the
        /// same _NewEncryptor call yields the inverse transform.
        /// </summary>
        static byte[] ThreeDESDecrypt(byte[] key, byte[] str)
        {
            TripleDESCryptoServiceProvider TripleDES = new TripleDESCryptoServiceProvider();

            TripleDES.Padding = PaddingMode.None;
            byte[] IV = new byte[8];
            TripleDES.KeySize = 128;
            Type cryptoapitransformmode = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
            object CryptoAPITransformMode_Decrypt = cryptoapitransformmode.GetField("Decrypt",
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(cryptoapitransformmode);


            MethodInfo _NewEncryptor = TripleDES.GetType().GetMethod("_NewEncryptor", BindingFlags.Instance | BindingFlags.NonPublic);
            ICryptoTransform decryptor = (ICryptoTransform)_NewEncryptor.Invoke(TripleDES, new object[] { key, CipherMode.ECB, null, 0, CryptoAPITransformMode_Decrypt });

            TripleDES.IV = IV;
            TripleDES.Mode = CipherMode.ECB;

            byte[] result = decryptor.TransformFinalBlock(str, 0, str.Length);

            return result;
        }
        /// <summary>
        /// Inverse of Encrypt: takes hex ciphertext and a hex key and returns the plaintext as
        /// uppercase hex, not as readable text.
        /// </summary>
        public static String Decrypt(string stringToDecrypt, String sKey)
        {
            byte[] key = HexStringToBytes(sKey);
            byte[] stringBytes = HexStringToBytes(stringToDecrypt);
            byte[] bre = ThreeDESDecrypt(key, stringBytes);
            String sDecryptedString = BytesToHexString(bre);


            return sDecryptedString;
        }
    }
}
