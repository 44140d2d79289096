using System.Drawing;
using EvidenceCenter.Properties;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    /// <summary>
    /// The embedded Terms and Resources are found under the manifest names the generated classes
    /// look up (under Mono a missing one throws MissingManifestResourceException).
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void LicenceFailureBoxReadsItsTextsFromTerms()
        {
            Assert.Equal("Features config is invalid", Terms.FeaturesConfigIsInvalid);
            Assert.Equal("Features config", Terms.FeauturesConfig);
            Assert.False(string.IsNullOrEmpty(Terms.UserIsNotAdministrator));
        }

        [Fact]
        public void SkinImagesAndIconsLoad()
        {
            Assert.IsType<Icon>(Resources.becmain);
            var strip = Resources.toolbar_normal_disabled_hover_blue;
            Assert.True(strip.Width >= 3 * strip.Height);
        }
    }
}
