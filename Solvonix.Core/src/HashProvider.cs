/*
 * Hex-string hashing helpers built on the standard SHA-256 and MD5 implementations.
 * Create32CharacterHashString hashes the UTF-8 bytes with SHA-256 and then hashes that digest with
 * MD5. StringToMd5Hash applies MD5 directly to the ASCII bytes. Both finish with the same
 * lowercase hex conversion.
 */
using System.Text;

using System.Security.Cryptography;

namespace Solvonix.Core
{
    public static class HashProvider
    {
        public static string Create32CharacterHashString(string value)
        {
            if (value == null)
            {
                return null;
            }

            var sha256Hash = CreateSha256Hash(Encoding.UTF8.GetBytes(value));
            // MD5 yields 16 bytes, so the returned string is always 32 characters, two per byte.
            var md5Hash = CreateMd5Hash(sha256Hash);

            return ConvertToHexadecimalString(md5Hash);
        }

        public static byte[] CreateSha256Hash(byte[] bytes)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                return sha256.ComputeHash(bytes);
            }
        }

        public static byte[] CreateMd5Hash(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(bytes);
            }
        }

        static string ConvertToHexadecimalString(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();

            foreach (var b in bytes)
            {
                // "x2" pads to two lowercase digits, e.g. byte 10 becomes "0a", keeping the length
                // fixed.
                stringBuilder.Append(b.ToString("x2"));
            }

            return stringBuilder.ToString();
        }

        public static string StringToMd5Hash(string value)
        {
            // ASCII encoding replaces non-ASCII characters with '?', so inputs differing only in
            // such characters give the same hash.
            var asciiBytes = System.Text.Encoding.ASCII.GetBytes(value);

            var md5Hash = CreateMd5Hash(asciiBytes);

            // string representation (similar to UNIX format)
            var hashString = ConvertToHexadecimalString(md5Hash);

            return hashString;
        }
    }
}
