// Stand-in for the maker's common library (SelviTix.GeoData.Common): a plain AES decryption of
// base64 text, the first 16 bytes being the IV, with a key derived from the given string.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelviTix.GeoData.Common
{
    public static class Encryption
    {
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(sharedSecret));
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                using (var stream = new CryptoStream(new MemoryStream(data, 16, data.Length - 16), decryptor, CryptoStreamMode.Read))
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
