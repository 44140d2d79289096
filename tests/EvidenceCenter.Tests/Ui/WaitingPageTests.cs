using System.Windows.Forms;
using EvidenceCenter.Forms.Acquisition;
using Wizard;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel.
    /// </summary>
    [Collection("UI")]
    public class WaitingPageTests
    {
        [Fact]
        public void ShowsItsTitlesAndThenAnError()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            using (var form = new Form())
            {
                var page = new WaitingPage { Dock = DockStyle.Fill };
                form.Controls.Add(page);
                // Control.Visible reads false while the parent form is hidden, so the visibility
                // checks below need the form shown.
                form.Show();

                page.SetTitles("Waiting for the device", "Unlock it", "Connecting");
                Assert.Equal("Waiting for the device", page.Banner.Title);
                Assert.Equal("Unlock it", page.Banner.Subtitle);
                Assert.Equal("Connecting", page.WaitProgressText);
                Assert.False(page.ErrorVisible);

                page.SetError("The device was unplugged");
                Assert.Equal("The device was unplugged", page.ErrorText);
                Assert.True(page.ErrorVisible);
                // An error hides the waiting bar.
                Assert.False(UiTestEnvironment.Find<Panel>(page, "pnWaitingBar").Visible);
                form.Hide();
            }
        }

        [Fact]
        public void ActivationClearsTheErrorBeforeSubscribersRun()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            using (var wizard = new WizardSheet())
            {
                var first = new InternalWizardPage { Name = "First" };
                var page = new WaitingPage();
                wizard.Pages.Add(first);
                wizard.Pages.Add(page);
                wizard.Show();
                page.SetError("old error");
                bool? errorVisibleWhenActivated = null;
                // Subscribe only after SetError so the handler records the state seen at
                // activation, not at setup.
                page.PageActivated += p => errorVisibleWhenActivated = p.ErrorVisible;

                wizard.SetActivePage(new WizardPageEventArgs { NewPage = "WaitingPage", PageEventOpType = PageEventOpType.Back });

                // A null value also fails this check, so it proves the handler ran as well as that
                // the error was already cleared.
                Assert.False(errorVisibleWhenActivated);
                Assert.True(page.PageIsActive);
                page.Back();
                Assert.Same(first, wizard.ActivePage);
                Assert.False(page.PageIsActive);
                wizard.Hide();
            }
        }
    }
}
