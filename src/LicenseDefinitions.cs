using System.Security.Cryptography;
using System.Text;

namespace License.Library
{
    /// <summary>
    /// Computes the integrity hashes stored beside the license records
    /// </summary>
    public static class LicenseDefinitions
    {
        /// <summary>
        /// HMAC-SHA256 of the UTF-8 data under the UTF-8 key, as a lowercase hex string
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Hash(string data, string key)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                var hash = new StringBuilder();
                foreach (var b in hmac.ComputeHash(Encoding.UTF8.GetBytes(data)))
                {
                    hash.Append(b.ToString("x2"));
                }

                return hash.ToString();
            }
        }
    }
}
