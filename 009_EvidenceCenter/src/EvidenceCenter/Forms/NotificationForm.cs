using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Message with a title and an OK button.
    /// </summary>
    internal class NotificationForm : BaseForm
    {
        private readonly CheckBox cbDoNotShowAgain;

        /// <param name="title">Window title.</param>
        /// <param name="message">Message text.</param>
        /// <param name="showDoNotShowAgain">Shows a "do not show again" check box.</param>
        public NotificationForm(string title, string message, bool showDoNotShowAgain)
            : base("NotificationForm")
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);

            var lbMessage = new Label { Text = message, Location = new Point(12, 12), Size = new Size(396, 80), Name = "lbMessage" };
            var btOk = new RadButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(323, 112), Size = new Size(85, 26), Name = "btOk" };
            cbDoNotShowAgain = new CheckBox { Text = "Do not show again", Location = new Point(12, 116), AutoSize = true, Visible = showDoNotShowAgain };
            Controls.AddRange(new Control[] { lbMessage, btOk, cbDoNotShowAgain });
            AcceptButton = btOk;
            CancelButton = btOk;
        }

        /// <summary>
        /// Shows the notification as a modal dialog over the active window.
        /// </summary>
        public static void ShowNotificationFormAsDialog(string title, string message, bool showDoNotShowAgain)
        {
            using (var form = new NotificationForm(title, message, showDoNotShowAgain))
            {
                form.ShowDialog(Form.ActiveForm);
            }
        }
    }
}
