using System.IO;
using System.Linq;
using EvidenceCenter.Acquisition;
using Xunit;

namespace EvidenceCenter.Tests.Disk
{
    /// <summary>Embedded resources of the program are unpacked to temporary files.</summary>
    public class HtmlResourceHelperTests
    {
        [Fact]
        public void ResourceIsUnpackedByTheEndOfItsName()
        {
            // The program sets its app data folder at start; temporary files go below it.
            if (Fennetor.IO.Configuration.AppDataRootDir == null)
            {
                Fennetor.IO.Configuration.InitializeAppLayer(Path.GetTempPath(), Path.GetTempPath(), false);
            }
            var assembly = typeof(HtmlResourceHelper).Assembly;
            var fullName = assembly.GetManifestResourceNames().First(name => name.EndsWith("Acquisition.WaitingPage.resources"));
            var file = HtmlResourceHelper.SaveResourceFileToTempFolder("Acquisition.WaitingPage.resources");
            try
            {
                var expected = new MemoryStream();
                assembly.GetManifestResourceStream(fullName).CopyTo(expected);
                Assert.Equal(expected.ToArray(), File.ReadAllBytes(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
