using System;
using System.IO;
using System.Security.Cryptography;
using log4net;

namespace SELLELOR.Controller.EncryptFile
{
    /// <summary>
    /// Encrypts and decrypts the Data\* settings files (AES, the IV in front of the cipher text).
    /// The tray program, the monitoring service and the data stores share this key.
    /// </summary>
    public class EncryptFile
    {
        private static ILog logger = LogManager.GetLogger("EncryptFile");

        private static readonly byte[] salt = { 0x53, 0x45, 0x4C, 0x4C, 0x45, 0x4C, 0x4F, 0x52 };
        private const string passPhrase = "SELLELOR.Controller.EncryptFile";

        /// <summary>
        /// Encrypts the plain file into the encrypted file (overwritten).
        /// </summary>
        public bool EncryptDataFile(string plainSrc, string encDst)
        {
            try
            {
                byte[] plain = File.ReadAllBytes(plainSrc);
                using (Aes aes = CreateAes())
                {
                    aes.GenerateIV();
                    using (FileStream fs = new FileStream(encDst, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(aes.IV, 0, aes.IV.Length);
                        using (CryptoStream cs = new CryptoStream(fs, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(plain, 0, plain.Length);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("EncryptDataFile(): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Decrypts the encrypted file into the plain file. False when it is missing or can't be read.
        /// </summary>
        public bool DecryptDataFile(string encSrc, string plainDst)
        {
            try
            {
                if (!File.Exists(encSrc))
                {
                    return false;
                }
                byte[] plain;
                using (Aes aes = CreateAes())
                using (FileStream fs = new FileStream(encSrc, FileMode.Open, FileAccess.Read))
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    if (fs.Read(iv, 0, iv.Length) != iv.Length)
                    {
                        return false;
                    }
                    aes.IV = iv;
                    using (CryptoStream cs = new CryptoStream(fs, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        cs.CopyTo(ms);
                        plain = ms.ToArray();
                    }
                }
                File.WriteAllBytes(plainDst, plain);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("DecryptDataFile(): " + ex.Message);
                return false;
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(passPhrase, salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
            }
            return aes;
        }
    }
}
