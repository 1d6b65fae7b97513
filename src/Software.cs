using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace License.Library
{
    /// <summary>
    /// Descibes a software that can only run with a valid license key
    /// </summary>
    public class Software
    {
        [JsonPropertyName("software_id")]
        public int SoftwareId { get; set; }
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonIgnore]
        public string Hash { get; set; } = String.Empty;

        /// <summary>
        /// The hash covers SoftwareId then Name with no separator, so reordering breaks stored
        /// records.
        /// </summary>
        internal string ComputeHash()
        {
            var str = new StringBuilder();
            str.Append(SoftwareId);
            str.Append(Name);

            return LicenseDefinitions.Hash(str.ToString(), "HASH_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Persists the software to the given registry key
        /// </summary>
        /// <param name="key"></param>
        public void Write(RegistryKey key)
        {
            var r = new RegistryManager(key);
            // The id is stored under "Id", which Read uses as well.
            r.WriteValue(SoftwareId, "Id");
            r.WriteValue(Name, nameof(Name));

            Hash = this.ComputeHash();
            // Read takes the hash from the "Color" value.
            r.WriteValue(Hash, "Color");
        }

        /// <summary>
        /// Reads the software from the given registry key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>

        public static Software Read(RegistryKey key)
        {
            var r = new RegistryManager(key);

            var o = new Software();
            // Missing values read as 0 or an empty string. The empty hash then makes the integrity
            // check throw.
            o.SoftwareId = Convert.ToInt32(r.GetValue("Id") ?? 0);
            o.Name = (r.GetValue(nameof(Name)) ?? "").ToString();
            o.Hash = (r.GetValue("Color") ?? "").ToString();

            return o;
        }

        public void ValdiateIntegrity()
        {
            if (string.IsNullOrWhiteSpace(this.Hash) || this.Hash != this.ComputeHash())
            {
                throw new Exceptions.InvalidHashException();
            }
        }
    }
}
