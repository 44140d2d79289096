using System;
using System.Linq;
using System.Windows.Forms;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Acquisition.Mobile;
using Wizard;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    /// <summary>
    /// The source-selection pages in a wizard: each button records the choice in the shared
    /// acquisition options and moves to the page it names.
    /// </summary>
    [Collection("UI")]
    public class AcquisitionSelectionPagesTests
    {
        /// <summary>
        /// The three selection pages, plus empty pages carrying the names the buttons move to, so
        /// navigation can be checked by page name.
        /// </summary>
        private sealed class SelectionWizard : AcquisitionWizard
        {
            public SelectionWizard()
                : base("SelectionWizardTests", typeof(AcquisitionWizardOptions))
            {
                Pages.Add(new SelectAcquisitionTypePage());
                Pages.Add(new SelectMobileAcquisitionTypePage());
                Pages.Add(new SelectCloudTypePage());
                // These names must match the targets the buttons go to; the tests compare
                // ActivePage.Name to them.
                foreach (var name in new[] { "AcquireDiskOptionsPageName", "AcquireMobileOptionsPageName", "CloudAuthenticationOptionsPage" })
                    Pages.Add(new InternalWizardPage { Name = name });
            }
        }

        private static void Click(WizardSheet wizard, string button)
        {
            UiTestEnvironment.Find<Button>(wizard.ActivePage, button).PerformClick();
        }

        private static void Run(Action<SelectionWizard> test)
        {
            UiTestEnvironment.EnsureAppDataRoot();
            using (var wizard = new SelectionWizard())
            {
                // Shown first, so the first page is active and its buttons respond to clicks.
                wizard.Show();
                test(wizard);
                // Hidden before the using block disposes it.
                wizard.Hide();
            }
        }

        [Fact]
        public void DiskButtonChoosesDiskAndOpensTheDiskOptionsPage()
        {
            Run(wizard =>
            {
                Assert.IsType<SelectAcquisitionTypePage>(wizard.ActivePage);
                Click(wizard, "btDisk");
                Assert.Equal(AcquisitionType.Disk, wizard.AcquisitionOptions.AcquisitionType);
                Assert.Equal("AcquireDiskOptionsPageName", wizard.ActivePage.Name);
            });
        }

        [Fact]
        public void MobileThenAppleChoosesAnAppleDeviceAndBackReturnsToTheDeviceChoice()
        {
            Run(wizard =>
            {
                Click(wizard, "btMobile");
                Assert.Equal(AcquisitionType.Mobile, wizard.AcquisitionOptions.AcquisitionType);
                Assert.IsType<SelectMobileAcquisitionTypePage>(wizard.ActivePage);

                Click(wizard, "btAppleDevice");
                Assert.Equal(DeviceType.AppleDevice, wizard.AcquisitionOptions.MobileOptions.DeviceType);
                Assert.Equal("AcquireMobileOptionsPageName", wizard.ActivePage.Name);

                // Back follows the pages visited, so it returns to the device choice and not to
                // the first page.
                wizard.Back();
                Assert.IsType<SelectMobileAcquisitionTypePage>(wizard.ActivePage);
            });
        }

        [Fact]
        public void CloudThenICloudNamesTheCloudAndOpensItsSignInPage()
        {
            Run(wizard =>
            {
                Click(wizard, "btCloud");
                Assert.Equal(AcquisitionType.Cloud, wizard.AcquisitionOptions.AcquisitionType);
                Assert.IsType<SelectCloudTypePage>(wizard.ActivePage);

                Click(wizard, "btiCloud");
                // The button sets the cloud name as well as the type.
                Assert.Equal("iCloud", wizard.AcquisitionOptions.CloudOptions.DownloaderSettings.CloudName);
                Assert.Equal("CloudAuthenticationOptionsPage", wizard.ActivePage.Name);
            });
        }
    }
}
