/*
 * Holds one feature granted to a license holder, filled from JSON or from a registry key. Write
 * stores the fields through RegistryManager and adds a keyed hash of them under the value name
 * "Color". Read loads everything back, and ValidateIntegrity recomputes the hash to detect edited
 * values. The hash also covers the key's full name, so it only matches at the key it was written
 * to.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace License.Library
{
    /// <summary>
    /// Describes a feature that the license holder has access to
    /// </summary>
    public class LicenseFeature
    {
        [JsonPropertyName("id")]
        public int Id { get; set; }
        [JsonPropertyName("feature_id")]
        public int FeatureId { get; set; }
        [JsonPropertyName("license")]
        public string License { get; set; }
        [JsonPropertyName("amount")]
        public int Amount { get; set; }
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Not serialized to JSON; it is set by Write or Read and checked by ValidateIntegrity.
        /// </summary>
        [JsonIgnore]
        public string Hash { get; set; } = String.Empty;

        /// <summary>
        /// Full registry key name, which is part of the hash input, so the same values copied under
        /// another key fail validation.
        /// </summary>
        [JsonIgnore]
        public string RegPath { get; set; } = string.Empty;

        internal string ComputeHash()
        {
            // Fields are joined without separators: Id 12, License "AB", FeatureId 3 and Amount 5
            // give "12AB35", followed by Name and RegPath.
            var str = new StringBuilder();
            str.Append(Id);
            str.Append(License);
            str.Append(FeatureId);
            str.Append(Amount);
            str.Append(Name);
            str.Append(RegPath);

            return LicenseDefinitions.Hash(str.ToString(), "HASH_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Persists the license feature to the given registry key
        /// </summary>
        /// <param name="key"></param>
        public void Write(RegistryKey key)
        {
            // RegPath must be set before ComputeHash runs, because the hash covers the key name.
            this.RegPath = key.Name;

            var r = new RegistryManager(key);
            r.WriteValue(Id, nameof(Id));
            r.WriteValue(License, nameof(License));
            r.WriteValue(FeatureId, nameof(FeatureId));
            r.WriteValue(Amount, nameof(Amount));
            r.WriteValue(Name, nameof(Name));

            Hash = this.ComputeHash();
            r.WriteValue(Hash, "Color");
        }

        /// <summary>
        /// Reads the license feature from the given registry key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static LicenseFeature Read(RegistryKey key)
        {
            var r = new RegistryManager(key);

            var o = new LicenseFeature();
            // Missing values become 0 or an empty string, so reading an unwritten key gives an
            // empty Hash that ValidateIntegrity rejects.
            o.Id = Convert.ToInt32(r.GetValue(nameof(Id)) ?? 0);
            o.License = (r.GetValue(nameof(License)) ?? "").ToString();
            o.FeatureId = Convert.ToInt32(r.GetValue(nameof(FeatureId)) ?? 0);
            o.Amount = Convert.ToInt32(r.GetValue(nameof(Amount)) ?? 0);
            o.Name = (r.GetValue(nameof(Name)) ?? "").ToString();
            o.Hash = (r.GetValue("Color") ?? "").ToString();
            o.RegPath = key.Name;

            return o;
        }

        public void ValidateIntegrity()
        {
            // A blank hash is rejected outright rather than compared.
            if(string.IsNullOrWhiteSpace(this.Hash) || this.Hash != this.ComputeHash())
            {
                throw new Exceptions.InvalidHashException();
            }
        }

    }
}
