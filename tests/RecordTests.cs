/*
 * Round-trips each record type through the registry and checks that its integrity check passes on
 * fresh data. The check must throw InvalidHashException once a value is changed, copied under
 * another key, or missing. LicenseType's IsFree is also tried on three ids.
 */
using License.Library.Exceptions;
using Microsoft.Win32;
using System;
using Xunit;

namespace License.Library.Tests
{
    /// <summary>
    /// Writes, reads and checks the records, each on its own subkey, deleted afterwards
    /// </summary>
    public class RecordTests : IDisposable
    {
        /// <summary>
        /// Every subkey a test makes sits under this path, so one delete removes them all.
        /// </summary>
        private const string Root = @"Software\License.Library.Tests";

        private RegistryKey Key(string name)
        {
            return Registry.CurrentUser.CreateSubKey(Root + "\\" + name);
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test; false keeps the call from throwing when the
            // tree is already gone.
            Registry.CurrentUser.DeleteSubKeyTree(Root, false);
        }

        [Fact]
        public void SoftwareRoundTripsAndRefusesATamperedValue()
        {
            var key = this.Key("Software");
            new Software { SoftwareId = 7, Name = "Editor" }.Write(key);

            var read = Software.Read(key);
            read.ValdiateIntegrity();
            Assert.Equal(7, read.SoftwareId);
            Assert.Equal("Editor", read.Name);

            // The stored hash was computed over the old name, so changing Name alone must make the
            // next check throw.
            key.SetValue("Name", "Other");
            Assert.Throws<InvalidHashException>(() => Software.Read(key).ValdiateIntegrity());
        }

        [Fact]
        public void LicenseTypeRoundTripsAndTellsFreeIds()
        {
            var key = this.Key("LicenseType");
            new LicenseType { LicenseTypeId = 4, Name = "Student", TimeLimited = true }.Write(key);

            var read = LicenseType.Read(key);
            read.ValidateIntegrity();
            Assert.Equal(4, read.LicenseTypeId);
            Assert.Equal("Student", read.Name);
            Assert.True(read.TimeLimited);

            // Ids 4 and 5 count as free and 1 does not; the last two records carry only an id.
            Assert.True(read.IsFree());
            Assert.True(new LicenseType { LicenseTypeId = 5 }.IsFree());
            Assert.False(new LicenseType { LicenseTypeId = 1 }.IsFree());
        }

        [Fact]
        public void LicenseFeatureRoundTripsAndFailsUnderAnotherKey()
        {
            var key = this.Key("Feature");
            new LicenseFeature { Id = 1, FeatureId = 12, License = "AAAA-BBBB", Amount = 3, Name = "Export" }.Write(key);

            var read = LicenseFeature.Read(key);
            read.ValidateIntegrity();
            Assert.Equal(12, read.FeatureId);
            Assert.Equal("AAAA-BBBB", read.License);
            Assert.Equal(3, read.Amount);
            Assert.Equal("Export", read.Name);
            // After Read, RegPath holds the key's full name, starting with HKEY_CURRENT_USER.
            Assert.Equal(key.Name, read.RegPath);

            var copy = this.Key("Copy");
            foreach (var name in key.GetValueNames())
            {
                copy.SetValue(name, key.GetValue(name));
            }
            // Every value, hash included, is copied unchanged, so only the key differs; the
            // failure shows the check depends on where the record is read from.
            Assert.Throws<InvalidHashException>(() => LicenseFeature.Read(copy).ValidateIntegrity());
        }

        [Fact]
        public void AKeyWithNoRecordReadsAnEmptyHashAndFailsTheCheck()
        {
            var read = LicenseFeature.Read(this.Key("Empty"));

            // A key with no values reads Hash as an empty string rather than null, and the check
            // then throws InvalidHashException.
            Assert.Equal(string.Empty, read.Hash);
            Assert.Throws<InvalidHashException>(() => read.ValidateIntegrity());
        }
    }
}
