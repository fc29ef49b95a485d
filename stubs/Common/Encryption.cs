// Stand-in for the maker's common library (SelviTix.GeoData.Common). The licence file key and the
// maker's decryption cannot be had here, so DecryptStringAES always refuses: every text throws.
using System.Security.Cryptography;

namespace SelviTix.GeoData.Common
{
    public static class Encryption
    {
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            throw new CryptographicException("The licence file key cannot be had here; no licence file can be read.");
        }
    }
}
