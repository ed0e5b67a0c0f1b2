using System.Text;

namespace FENVAVEL.Sys.Crypto.HashAlgorithm
{
    /// <summary>
    /// Hashes with the given System.Security.Cryptography algorithm; text is hashed as its UTF-8 bytes.
    /// </summary>
    public class SystemSecurityCryptographyHashAlgorithm
    {
        private readonly System.Security.Cryptography.HashAlgorithm _algorithm;

        public SystemSecurityCryptographyHashAlgorithm(System.Security.Cryptography.HashAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        public byte[] HashBytes(string value) => _algorithm.ComputeHash(Encoding.UTF8.GetBytes(value));
    }
}
