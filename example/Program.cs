using Microsoft.Win32;
using System;
using System.IO;
using System.Text.Json;

namespace License.Library.Example
{
    /// <summary>
    /// Reads a license feature as the license API sends it, stores it in the registry, reads it back and checks it
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var feature = JsonSerializer.Deserialize<LicenseFeature>(File.ReadAllText(args[0]));

            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\License.Library.Example\Feature"))
            {
                feature.Write(key);

                var read = LicenseFeature.Read(key);
                read.ValidateIntegrity();

                Console.WriteLine("Id: " + read.Id);
                Console.WriteLine("FeatureId: " + read.FeatureId);
                Console.WriteLine("License: " + read.License);
                Console.WriteLine("Amount: " + read.Amount);
                Console.WriteLine("Name: " + read.Name);
                Console.WriteLine("Key: " + read.RegPath);
                Console.WriteLine("Hash: " + read.Hash);
            }
        }
    }
}
