using System.Linq;
using BradaLin.Gui;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Forms.Downloader;
using EvidenceCenter.Tests.Ui;
using Xunit;

namespace EvidenceCenter.Tests.CloudMain
{
    /// <summary>
    /// Tests in the UI collection run one after another, never in parallel with each other.
    /// </summary>
    [Collection("UI")]
    public class CloudDownloaderOptionControlTests
    {
        [Fact]
        public void OptionsHoldTheProtocolWithTheKeysOfTheCheckedCapabilities()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            var plus = new GooglePlusPlugin();
            using (var control = new CloudDownloaderOptionControl(new CloudPlugin[] { plus }))
            {
                control.ValidationStateChanged = (sender, e) => { };
                control.InitializeControl(new CloudImagerOptions { TargetFolder = "target" });

                var protocol = control.Options.DownloaderSettings.ProtocolSettings.Single();
                Assert.Equal(ProtocolFactory.GetProtocolKey(plus.Protocols.Single()), protocol.ProtocolKey);
                // After initialization every capability of the single protocol is expected
                // checked, in the plugin's own order.
                Assert.Equal(plus.Protocols.Single().Capabilities.Select(c => c.Key), protocol.SelectedCapabilities);
            }
        }
    }
}
