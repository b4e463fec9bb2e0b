/*
 * Encrypts a string with AES under a key and IV fixed in the class, both taken as UTF-8 bytes, and
 * returns the raw cipher bytes. The log sink calls it once per event. Because key and IV never
 * change, the output depends only on the plain text.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DisplayWidgetCenter
{
    public class AESEncryptor
    {
        private static readonly string key = "ENCRYPTION_KEY_PLACEHOLDER_32BYT";
        private static readonly string iv = "IV_PLACEHOLDER16";

        public static byte[] EncryptStringToBytes_Aes(string plainText)
        {
            byte[] encrypted;
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
            using (Aes aesAlg = Aes.Create())
            {
                // The setters accept a 16, 24 or 32 byte key and a 16 byte IV, and throw
                // otherwise.
                aesAlg.Key = keyBytes;
                aesAlg.IV = ivBytes;

                // 使用 aesAlg.Key 和 aesAlg.IV 來建立 encryptor
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // This is read only after the writer's using block has ended, because
                        // disposing the writer closes the CryptoStream, which writes the final
                        // padded block; reading earlier would lose it.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return encrypted;
        }
    }
}
