/*
 * Shows an error report dialog with a message that depends on whether the error is recoverable,
 * plus a collapsible details panel holding the version-stamped error text. The constructors fix
 * the text and the recoverability. OnLoad fills the labels and sizes the window, and the Details
 * button toggles detailsCollapsed and runs AutoSizeWindow again. The other handlers all work from
 * the same errorMessage: they copy it, save it to a text file or open a mail draft. Exit either
 * closes the dialog or ends the program.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Properties;
using System;
using System.Configuration;
using System.Globalization;
using System.Windows.Forms;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Dialog box showing the error code and some explanation about the error.    
    /// </summary>
    internal sealed partial class ShowErrorForm : BaseForm
    {
        /// <summary>
        /// Full text shown in the details box, copied to the clipboard and saved. It is prefixed
        /// with the version and build line.
        /// </summary>
        private readonly string errorMessage;
        /// <summary>
        /// Only ErrorType.Recoverable counts as recoverable; every other value takes the fatal
        /// texts and makes Exit end the program.
        /// </summary>
        private readonly ErrorType isRecoverable;

        /// <summary>
        /// cannot use tbExceptionText.Height because of AutoSize
        /// </summary>
        private readonly int exceptionTextHeight; 

        /// <summary>
        /// Starts true, so the dialog first opens with the exception text and the copy button
        /// hidden.
        /// </summary>
        private bool detailsCollapsed = true;

        /// <param name="errorMessage">Message about the error.</param>
        /// <param name="isRecoverable">True if the program can run normally after this error
        /// is displayed, false otherwise</param>
        public ShowErrorForm(string errorMessage, ErrorType isRecoverable)
            : base("ShowErrorForm")
        {
            // Yields, for example, "Version 8.5, build 1234" followed by a newline and the
            // message. A missing buildNumber setting leaves the build part empty.
            this.errorMessage = string.Format(CultureInfo.InvariantCulture, "Version {0}, build {1}\n{2}",
                "8.5", ConfigurationManager.AppSettings["buildNumber"], errorMessage);
            this.isRecoverable = isRecoverable;
            InitializeComponent();
            AutoSize = false;
            // Read right after InitializeComponent with AutoSize off, so the designed height is
            // captured before any collapse changes the layout.
            exceptionTextHeight = tbExceptionText.Height;            
        }

        public ShowErrorForm(Exception exception, ErrorType isRecoverable)
            : this(ExceptionHelper.FormatException(exception), isRecoverable)
        {
            // Walks to the innermost exception so the caption ends with the root cause, as in
            // "<caption> - System.IO.IOException - <message>".
            Exception exc = exception;
            while (exc.InnerException != null)
                exc = exc.InnerException;
            Type exType = exc.GetType();
            Text = string.Format("{0} - {1} - {2}", Text, exType, exc.Message);
            exceptionTextHeight = tbExceptionText.Height;    
        }

#region Event handlers

        private void OnLoad(object sender, EventArgs e)
        {
            string formError = Terms.FatalError;
            btExit.Text = Terms.FatalButtonText;
            if (isRecoverable == ErrorType.Recoverable)
            {
                formError = Terms.RecoverableError;
                btExit.Text = Terms.RecoverableButtonText;
            }
            // A null BrandManager passes null, which string.Format renders as empty text.
            lbSorry.Text = string.Format(CultureInfo.InvariantCulture, formError, Program.BrandManager?.ProductName);
            tbExceptionText.Text = errorMessage;
            AutoSizeWindow();
        }

        private void AutoSizeWindow()
        {
            SuspendLayout();

            if (!detailsCollapsed)
            {
                tbExceptionText.Visible = true;
                btCopyToClipboard.Visible = true;
            }
            else
            {
                tbExceptionText.Visible = false;
                btCopyToClipboard.Visible = false;
            }
                
            // Worked sizes: with btDetails.Bottom 100, exceptionTextHeight 150 and a 24-pixel copy
            // button, the client height becomes 107 when collapsed and 107+150+14+24 = 295 when
            // expanded. The border difference between Width and ClientSize is added only to
            // MinimumSize, because MinimumSize is measured on the whole window.
            int minButtonLeftY = btDetails.Bottom + 7;
            int widthExtraSpace = Width - ClientSize.Width;
            int heightExtraSpace = Height - ClientSize.Height;
            int currentDeltaHeight = detailsCollapsed ? 0 : exceptionTextHeight
                + 14 + btCopyToClipboard.Height;
            int maxWindowHeight = detailsCollapsed ? 0 : exceptionTextHeight
                + 14 + btCopyToClipboard.Height;

            // The minimum width keeps btExit plus a 7-pixel margin visible. The minimum height
            // equals the target height, so the user can enlarge the window but cannot shrink it
            // below that.
            MinimumSize = new System.Drawing.Size(btExit.Right + 7 + widthExtraSpace, minButtonLeftY
                + maxWindowHeight + heightExtraSpace);

            ClientSize = new System.Drawing.Size(ClientSize.Width, minButtonLeftY + currentDeltaHeight);

            ResumeLayout();
        }

        private void OnDetails(object sender, EventArgs e)
        {
            detailsCollapsed = !detailsCollapsed;
            AutoSizeWindow();
        }

        private void OnSendToSupport(object sender, EventArgs e)
        {
            string errorText = "[PASTE ERROR DETAILS HERE]";
            errorText = errorText.Replace(" ", "%20");
            // Capitalises only the first letter of the user name; an empty user name makes the
            // index throw.
            string shortUserName = char.ToUpper(Environment.UserName[0]).ToString() +
                Environment.UserName.Substring(1);

            // Line breaks are written as %0D%0A and spaces as %20 because the text goes into a
            // mailto URI. Quotes are then turned into %22.
            string mailBody = string.Format(
                "Dear Fennetor%0D%0A%0D%0AYour product {0} failed with the following error:" +
                "%0D%0A%0D%0A{1}%0D%0A%0D%0A" +
                "Please look at it.%0D%0A%0D%0A" +
                "Regards,%0D%0A{2}.", Program.BrandManager?.ProductName, errorText, shortUserName);
            mailBody = mailBody.Replace("\"", "%22");

            string subject = string.Format("Error%20report%20for%20{0}", Program.BrandManager?.ProductName);

            // Spaces are replaced again in the final subject and body, which covers any that come
            // in with the product name.
            ProcessStartHelper.Start(string.Format("mailto:{0}?subject={1}&body={2}", 
                "support@vendor.example", subject.Replace(" ", "%20"), mailBody.Replace(" ", "%20")));
        }

        private void OnExit(object sender, EventArgs e)
        {
            // Fatal errors end the whole program instead of just closing this dialog.
            if (isRecoverable == ErrorType.Recoverable)
                Close();
            else
                Program.Exit();
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            ClipboardHelper.SetTextSafe(errorMessage);
        }

        private void OnHelp(object sender, HelpEventArgs hlpevent)
        {
            Helpers.HelpHelper.Help(HelpTopic.ShowErrorForm);
        }

        private void OnSave(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = "txt";
                // Both the {0} inside Terms.LogFilesX and the {1} receive the extension, so the
                // filter matches *.txt files.
                dlg.Filter = string.Format(CultureInfo.InvariantCulture, Terms.LogFilesX + "|*.{1}", 
                    dlg.DefaultExt, dlg.DefaultExt);
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    // Writes a header, the registration key and then the text box content, which
                    // is the errorMessage set in OnLoad.
                    using (StreamWriter sw = new StreamWriter(dlg.FileName))
                    {
                        sw.WriteLine("Error report for {0}", Program.BrandManager?.ProductName);
                        sw.WriteLine("My license key is: {0}", Program.FeaturesManager.RegistrationKey);
                        sw.WriteLine("The product failed with the following error");
                        sw.Write(tbExceptionText.Text);
                    }
                }
            }
        }

#endregion

    }
}
