// Stand-in for the wizard control library (namespace Wizard): buttons, event arguments, the IWizard
// contract between a wizard sheet and its pages, and the banner at the top of each page.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard
{
    /// <summary>Buttons of the wizard sheet; Back, Prev and Previous name the same button.</summary>
    public enum WizardButtons
    {
        Back,
        Prev = Back,
        Previous = Back,
        Next,
        Finish,
        Ok,
        Exit
    }

    /// <summary>
    /// How a page change is recorded: Next and Back keep the page left in the back history,
    /// Cancel leaves it out (so Back skips it).
    /// </summary>
    public enum PageEventOpType
    {
        Next,
        Back,
        Cancel
    }

    /// <summary>Page change request: NewPage is the Name of the target page (empty: the default).</summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
        public string NewPage { get; set; }
        public PageEventOpType PageEventOpType { get; set; }
    }

    /// <summary>What a page sees of the sheet that hosts it.</summary>
    public interface IWizard
    {
        Form GetForm();
        bool IsStartPage(InternalWizardPage page);
        IEnumerable Pages { get; }
        void SetActivePage(WizardPageEventArgs e);
        void SetWizardButtonEnabled(WizardButtons button, bool enabled);
        void Back();
        void Activate();
        void Close();
    }

    /// <summary>Top band of a page with a bold title and a subtitle below it.</summary>
    public class WizardBanner : Panel
    {
        private readonly Label title;
        private readonly Label subtitle;

        public WizardBanner()
        {
            Dock = DockStyle.Top;
            Height = 71;
            BackColor = Color.White;
            title = new Label
            {
                AutoSize = false,
                Location = new Point(12, 10),
                Size = new Size(560, 22),
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right,
                Font = new Font(Control.DefaultFont, FontStyle.Bold)
            };
            subtitle = new Label
            {
                AutoSize = false,
                Location = new Point(24, 34),
                Size = new Size(548, 32),
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
            };
            Controls.Add(title);
            Controls.Add(subtitle);
        }

        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public string Subtitle
        {
            get { return subtitle.Text; }
            set { subtitle.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
