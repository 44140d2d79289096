using System.Windows.Forms;
using EvidenceCenter.Forms;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    [Collection("UI")]
    public class DialogsTests
    {
        [Fact]
        public void TextBoxDialogEnablesOkOnlyForLongEnoughAcceptedInput()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            using (var dialog = new TextBoxDialog("Enter the verification code", "Two-factor authentication"))
            {
                var ok = UiTestEnvironment.Find<Button>(dialog, "btOK");
                // OK stays disabled before any input is entered.
                Assert.False(ok.Enabled);

                dialog.MinTextLength = 6;
                dialog.InputCorrect = text => int.TryParse(text, out _);
                // Five digits are too short. "12345a" is long enough but fails the parse. Only six
                // digits pass both rules.
                dialog.EnteredText = "12345";
                Assert.False(ok.Enabled);
                dialog.EnteredText = "12345a";
                Assert.False(ok.Enabled);
                dialog.EnteredText = "123456";
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void ShowErrorFormCopiesTheErrorTextAndARecoverableErrorClosesOnlyTheDialog()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            var form = new ShowErrorForm("Disk read failed at sector 7", ErrorType.Recoverable);
            form.Show();

            var copy = UiTestEnvironment.Find<Button>(form, "btCopyToClipboard");
            // The copy button stays hidden until the details are shown.
            Assert.False(copy.Visible);
            UiTestEnvironment.Find<Button>(form, "btDetails").PerformClick();
            copy.PerformClick();
            var copied = Clipboard.GetText();
            Assert.Contains("Disk read failed at sector 7", copied);
            // The copied text begins with the version line, ahead of the error.
            Assert.StartsWith("Version 8.5", copied);

            UiTestEnvironment.Find<Button>(form, "btExit").PerformClick();
            // A recoverable error's Exit disposes only the dialog.
            Assert.True(form.IsDisposed);
        }
    }
}
