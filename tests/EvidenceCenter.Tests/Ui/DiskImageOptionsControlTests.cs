using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Forms.Acquisition;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    /// <summary>The disk options page shows the saved options and hands them back on Next.</summary>
    [Collection("UI")]
    public class DiskImageOptionsControlTests
    {
        [Fact]
        public void ASavedSplitSizeThatIsNoWholeGigabyteComesBackUnchanged()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            // 4095 MiB = 4,293,918,720 bytes, one MiB short of 4 GiB.
            const long saved = 4095L * 1024 * 1024;
            using (var control = new DiskImageOptionsControl())
            {
                control.InitializeControl(new DiskImagerProcessOptions { SplitOutput = true, SplitPartSizeBytes = saved });
                // Must come back as saved, not rounded to whole gigabytes.
                Assert.Equal(saved, control.Options.SplitPartSizeBytes);
            }
        }
    }
}
