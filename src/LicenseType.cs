using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace License.Library
{
    /// <summary>
    /// Describes a license type
    /// </summary>
    public class LicenseType
    {
        [JsonPropertyName("license_type_id")]
        public int LicenseTypeId { get; set; }
        [JsonPropertyName("name")]
        public string Name { get; set; }
        [JsonPropertyName("time_limited")]
        public bool TimeLimited { get; set; }

        [JsonIgnore]
        public string Hash { get; set; } = String.Empty;

        /// <summary>
        /// The hash covers LicenseTypeId and Name, concatenated in this order with no separator.
        /// Changing either invalidates hashes already stored.
        /// </summary>
        internal string ComputeHash()
        {
            var str = new StringBuilder();
            str.Append(LicenseTypeId);
            str.Append(Name);

            return LicenseDefinitions.Hash(str.ToString(), "HASH_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Persists the license type to the given registry key
        /// </summary>
        /// <param name="key"></param>
        public void Write(RegistryKey key)
        {
            var r = new RegistryManager(key);
            // The id is stored under "Id", not the property name. Read looks it up under the same
            // name.
            r.WriteValue(LicenseTypeId, "Id");
            r.WriteValue(Name, nameof(Name));
            r.WriteValue(TimeLimited, nameof(TimeLimited));

            Hash = this.ComputeHash();
            // Read loads the hash from the "Color" value, so both names must stay in step.
            r.WriteValue(Hash, "Color");
        }

        /// <summary>
        /// Reads the license type from the given registry key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>

        public static LicenseType Read(RegistryKey key)
        {
            var r = new RegistryManager(key);

            var o = new LicenseType();
            o.LicenseTypeId = Convert.ToInt32(r.GetValue("Id") ?? 0);
            o.Name = (r.GetValue(nameof(Name)) ?? "").ToString();
            // A missing value reads as false.
            o.TimeLimited = Convert.ToBoolean(r.GetValue(nameof(TimeLimited)) ?? false);
            o.Hash = (r.GetValue("Color") ?? "").ToString();

            return o;
        }

        public void ValidateIntegrity()
        {
            // An empty or whitespace hash always fails, as does any mismatch with the recomputed
            // hash.
            if (string.IsNullOrWhiteSpace(this.Hash) || this.Hash != this.ComputeHash())
            {
                throw new Exceptions.InvalidHashException();
            }
        }

        /// <summary>
        /// Checks if this license type is a non-commercial license
        /// </summary>
        /// <returns></returns>
        public bool IsFree()
        {
            // Only ids 4 and 5 count as non-commercial. Any other id, including 0 from a missing
            // value, is treated as commercial.
            return LicenseTypeId == 4 || LicenseTypeId == 5;
        }
    }
}
