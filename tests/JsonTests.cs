/*
 * Deserializes the three license models from the snake_case names the API uses. It then serializes
 * a feature back to check that Hash and RegPath stay out of the JSON.
 */
using System.Text.Json;
using Xunit;

namespace License.Library.Tests
{
    public class JsonTests
    {
        [Fact]
        public void ModelsReadTheApiNamesAndLeaveOutHashAndRegPath()
        {
            var software = JsonSerializer.Deserialize<Software>("{\"software_id\":7,\"name\":\"Editor\"}");
            Assert.Equal(7, software.SoftwareId);
            Assert.Equal("Editor", software.Name);

            var type = JsonSerializer.Deserialize<LicenseType>("{\"license_type_id\":4,\"name\":\"Student\",\"time_limited\":true}");
            Assert.Equal(4, type.LicenseTypeId);
            Assert.Equal("Student", type.Name);
            // The JSON true maps straight onto the bool TimeLimited.
            Assert.True(type.TimeLimited);

            var feature = JsonSerializer.Deserialize<LicenseFeature>(
                "{\"id\":1,\"feature_id\":12,\"license\":\"AAAA-BBBB\",\"amount\":3,\"name\":\"Export\"}");
            Assert.Equal(1, feature.Id);
            Assert.Equal(12, feature.FeatureId);
            Assert.Equal("AAAA-BBBB", feature.License);
            Assert.Equal(3, feature.Amount);
            Assert.Equal("Export", feature.Name);

            // Both are given non-empty values first, so their absence from the output comes from
            // the serializer skipping them and not from an unset value.
            feature.Hash = "h";
            feature.RegPath = "p";
            var json = JsonSerializer.Serialize(feature);
            Assert.DoesNotContain("Hash", json);
            Assert.DoesNotContain("RegPath", json);
        }
    }
}
