/*
 * Encrypts and decrypts whole files with RijndaelManaged at its defaults (CBC mode, PKCS7 padding,
 * 128-bit block), turning the key and IV strings into bytes through code page 932. Public
 * overloads pass either the class's built-in key and IV constants or strings from the caller.
 * Encryption goes through EncryptFileMain, and the two-argument DecryptFile goes through the
 * four-argument one. A file decrypts correctly only with the same key and IV pair that encrypted
 * it. Each call is independent, and no state is shared beyond the constants.
 */
using System;
using System.Text;

namespace Norroto.ElriZa.Core.Utility
{
    public class RijndaelEncryptedFile
    {
        /// <summary>
        /// File names written into the destination folder only when EncryptFileMain runs with
        /// passAutoCreateFlg true.
        /// </summary>
        private const string KEY_FILE_NAME = "Key.txt";
        private const string IV_FILE_NAME = "Iv.txt";
        /// <summary>
        /// After code-page-932 conversion, the key must come to 16, 24 or 32 bytes and the IV to 16
        /// bytes, or the Key and IV setters throw.
        /// </summary>
        private const string KEY_CODE = "KEY_PLACEHOLDER_0000000000000000";
        private const string IV_CODE = "IV_PLACEHOLDER00";
        public static void EncryptFile(string sourceFile, string destFile)
        {
            EncryptFileMain(sourceFile, destFile, System.IO.Path.GetDirectoryName(destFile), KEY_CODE, IV_CODE, false);
        }

        public static void EncryptFile(string sourceFile, string destFile, string keyCode, string ivCode)
        {
            EncryptFileMain(sourceFile, destFile, System.IO.Path.GetDirectoryName(destFile), keyCode, ivCode, false);
        }

        /// <summary>
        /// destFileDirectory is used only to place the key and IV files. FileMode.Create truncates
        /// an existing destFile before any data is written.
        /// </summary>
        private static void EncryptFileMain(string sourceFile, string destFile, string destFileDirectory, string keyCode, string ivCode, bool passAutoCreateFlg)
        {
            System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
            if (System.IO.File.Exists(sourceFile) == false)
            {
                throw new Exception("暗号化前ファイルが存在しません。");
            }
            // Single-byte characters give one byte each and double-byte characters give two, so 16
            // single-byte characters make a 128-bit key.
            byte[] keyBytes = System.Text.Encoding.GetEncoding(932).GetBytes(keyCode);
            byte[] ivBytes = System.Text.Encoding.GetEncoding(932).GetBytes(ivCode);
            rijndael.Key = keyBytes;
            rijndael.IV = ivBytes;
            // Nesting order matters: disposing the CryptoStream before destStream writes the final
            // padded block. A 1000-byte file becomes 1008 bytes, and a 1024-byte file becomes 1040
            // bytes because it gains a whole block of padding.
            using (System.IO.FileStream destStream = new System.IO.FileStream(destFile, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                using (System.Security.Cryptography.ICryptoTransform encryptor = rijndael.CreateEncryptor())
                {
                    using (System.Security.Cryptography.CryptoStream aStream = new System.Security.Cryptography.CryptoStream(destStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        using (System.IO.FileStream sourceStream = new System.IO.FileStream(sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            // Copies the input in chunks of up to 1024 bytes until Read returns 0,
                            // so memory use stays flat for large files.
                            byte[] buff = new byte[1024];
                            while (true)
                            {
                                int inLen = sourceStream.Read(buff, 0, buff.Length);
                                if (inLen == 0)
                                {
                                    break;
                                }
                                aStream.Write(buff, 0, inLen);
                            }
                        }
                    }
                }
            }
            // Saves the key and IV as plain text next to the output, in Shift_JIS, and overwrites
            // any existing copies.
            if (passAutoCreateFlg)
            {
                using (System.IO.StreamWriter keyWriter = new System.IO.StreamWriter(destFileDirectory + "\\" + KEY_FILE_NAME, false, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    keyWriter.Write(keyCode);
                }
                using (System.IO.StreamWriter ivWriter = new System.IO.StreamWriter(destFileDirectory + "\\" + IV_FILE_NAME, false, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    ivWriter.Write(ivCode);
                }
            }
        }
        //暗号化されているファイルを復号化する
        public static void DecryptFile(string sourceFile, string destFile)
        {
            DecryptFile(sourceFile, destFile, KEY_CODE, IV_CODE);
        }

        /// <summary>
        /// The key and IV must match those used to encrypt the file; otherwise removing the padding
        /// at the end normally throws a CryptographicException.
        /// </summary>
        public static void DecryptFile(string sourceFile, string destFile, string keyCode, string ivCode)
        {
            System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
            if (System.IO.File.Exists(sourceFile) == false)
            {
                throw new Exception("暗号化前ファイルが存在しません。");
            }
            byte[] keyBytes = System.Text.Encoding.GetEncoding(932).GetBytes(keyCode);
            byte[] ivBytes = System.Text.Encoding.GetEncoding(932).GetBytes(ivCode);
            rijndael.Key = keyBytes;
            rijndael.IV = ivBytes;
            // destFile is created before decryption starts, so a failure partway leaves a
            // truncated output file behind.
            using (System.IO.FileStream sourceStream = new System.IO.FileStream(sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                using (System.Security.Cryptography.ICryptoTransform decryptor = rijndael.CreateDecryptor())
                {
                    using (System.Security.Cryptography.CryptoStream aStream = new System.Security.Cryptography.CryptoStream(sourceStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                    {
                        using (System.IO.FileStream destStream = new System.IO.FileStream(destFile, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            byte[] buff = new byte[1024];
                            while (true)
                            {
                                // The CryptoStream strips the PKCS7 padding from the last block,
                                // so the output has the original length.
                                int inLen = aStream.Read(buff, 0, buff.Length);
                                if (inLen == 0)
                                {
                                    break;
                                }
                                destStream.Write(buff, 0, inLen);
                            }
                        }
                    }
                }
            }
        }
    }
}
