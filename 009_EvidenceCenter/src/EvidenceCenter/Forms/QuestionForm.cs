using System.Drawing;
using System.Windows.Forms;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Yes/No question. ShowDialog returns OK for Yes and Cancel for No.
    /// </summary>
    internal class QuestionForm : BaseForm
    {
        private readonly CheckBox cbDoNotAskAgain;

        /// <param name="message">Question text.</param>
        /// <param name="caption">Window title.</param>
        /// <param name="showDoNotAskAgain">Shows a "do not ask again" check box.</param>
        public QuestionForm(string message, string caption, bool showDoNotAskAgain)
            : base("QuestionForm")
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Buttons end at x 323 + 85 = 408 and y 112 + 26 = 138, leaving the same 12 px margin
            // the label keeps on the left and right.
            ClientSize = new Size(420, 150);

            var lbMessage = new Label { Text = message, Location = new Point(12, 12), Size = new Size(396, 80), Name = "lbMessage" };
            // ShowDialog returns this DialogResult, so OK means Yes.
            var btYes = new RadButton { Text = Terms.Yes, DialogResult = DialogResult.OK, Location = new Point(232, 112), Size = new Size(85, 26), Name = "btYes" };
            var btNo = new RadButton { Text = Terms.No, DialogResult = DialogResult.Cancel, Location = new Point(323, 112), Size = new Size(85, 26), Name = "btNo" };
            // Hidden unless the caller asks for it.
            cbDoNotAskAgain = new CheckBox { Text = "Do not ask again", Location = new Point(12, 116), AutoSize = true, Visible = showDoNotAskAgain };
            Controls.AddRange(new Control[] { lbMessage, btYes, btNo, cbDoNotAskAgain });
            // Enter answers Yes and Esc answers No, matching the DialogResult values of the
            // buttons.
            AcceptButton = btYes;
            CancelButton = btNo;
        }
    }
}
