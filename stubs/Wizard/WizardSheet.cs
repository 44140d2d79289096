// Stand-in for the wizard control library (namespace Wizard): the sheet, a form that hosts the pages
// by name, keeps the back history and runs Back/Next/Finish/Ok/Exit through the page events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Wizard
{
    /// <summary>Pages of a sheet in the order added; the first one is the start page.</summary>
    public class WizardPageCollection : IEnumerable<InternalWizardPage>
    {
        private readonly WizardSheet owner;
        private readonly List<InternalWizardPage> pages = new List<InternalWizardPage>();

        internal WizardPageCollection(WizardSheet owner)
        {
            this.owner = owner;
        }

        public int Count => pages.Count;

        public InternalWizardPage this[int index] => pages[index];

        public void Add(InternalWizardPage page)
        {
            pages.Add(page);
            owner.OnPageAdded(page);
        }

        public int IndexOf(InternalWizardPage page) => pages.IndexOf(page);

        public IEnumerator<InternalWizardPage> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => pages.GetEnumerator();
    }

    /// <summary>Wizard form: page area above a row of Back, Next, Finish, Ok and Exit buttons.</summary>
    public class WizardSheet : Form, IWizard
    {
        private readonly Panel pagePanel;
        private readonly FlowLayoutPanel buttonPanel;
        private readonly Dictionary<WizardButtons, Button> buttons = new Dictionary<WizardButtons, Button>();
        private readonly Stack<InternalWizardPage> history = new Stack<InternalWizardPage>();
        private bool closingConfirmed;

        public WizardSheet()
        {
            pagePanel = new Panel { Dock = DockStyle.Fill };
            buttonPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                Height = 44,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(8)
            };
            // Right to left: Exit is rightmost, Back leftmost.
            AddButton(WizardButtons.Exit, "Exit", OnExitClick);
            AddButton(WizardButtons.Ok, "OK", (s, e) => Next());
            AddButton(WizardButtons.Finish, "Finish", OnFinishClick);
            AddButton(WizardButtons.Next, "Next >", (s, e) => Next());
            AddButton(WizardButtons.Back, "< Back", (s, e) => Back());
            buttons[WizardButtons.Ok].Visible = false;
            Controls.Add(pagePanel);
            Controls.Add(buttonPanel);
            Pages = new WizardPageCollection(this);
            Load += (s, e) => ActivateStartPage();
        }

        public WizardPageCollection Pages { get; private set; }

        IEnumerable IWizard.Pages => Pages;

        /// <summary>The page shown now; null before the sheet is loaded.</summary>
        public InternalWizardPage ActivePage { get; private set; }

        public Form GetForm() => this;

        public bool IsStartPage(InternalWizardPage page) => Pages.Count > 0 && Pages[0] == page;

        private void AddButton(WizardButtons kind, string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(80, 26) };
            button.Click += click;
            buttons[kind] = button;
            buttonPanel.Controls.Add(button);
        }

        internal void OnPageAdded(InternalWizardPage page)
        {
            // The page area grows to the largest page's own size, so that every page shows whole.
            ClientSize = new Size(Math.Max(pagePanel.Width, page.Width), Math.Max(pagePanel.Height, page.Height) + buttonPanel.Height);
            page.Wizard = this;
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
        }

        public void SetWizardButtonText(WizardButtons button, string text)
        {
            buttons[button].Text = text;
        }

        public void SetWizardButtonEnabled(WizardButtons button, bool enabled)
        {
            buttons[button].Enabled = enabled;
        }

        internal void SetWizardButton(WizardButtons button, bool visible, bool enabled)
        {
            buttons[button].Visible = visible;
            buttons[button].Enabled = enabled;
        }

        /// <summary>Text, visibility and enabled state of a button, as the user sees it.</summary>
        public Button GetWizardButton(WizardButtons button) => buttons[button];

        private void ActivateStartPage()
        {
            if (ActivePage == null && Pages.Count > 0)
                ShowPage(Pages[0]);
        }

        /// <summary>
        /// Asks the active page where Next goes (NewPage, else the following page) and moves there.
        /// </summary>
        public void Next()
        {
            ActivateStartPage();
            if (ActivePage == null)
                return;
            var e = new WizardPageEventArgs { PageEventOpType = PageEventOpType.Next };
            ActivePage.OnWizardNext(e);
            if (e.Cancel)
                return;
            var target = string.IsNullOrEmpty(e.NewPage) ? FollowingPage(ActivePage) : FindPage(e.NewPage);
            if (target != null)
                ChangePage(target, e);
        }

        /// <summary>Asks the active page where Back goes (NewPage, else the page before it) and moves there.</summary>
        public void Back()
        {
            if (ActivePage == null)
                return;
            var e = new WizardPageEventArgs { PageEventOpType = PageEventOpType.Back };
            ActivePage.OnWizardBack(e);
            if (e.Cancel)
                return;
            InternalWizardPage target;
            if (!string.IsNullOrEmpty(e.NewPage))
                target = FindPage(e.NewPage);
            else if (history.Count > 0)
                target = history.Peek();
            else
                return;
            var changing = new WizardPageEventArgs { NewPage = target.Name, PageEventOpType = PageEventOpType.Back };
            ActivePage.OnWizardPageChanging(changing);
            if (changing.Cancel)
                return;
            if (history.Count > 0 && history.Peek() == target)
                history.Pop();
            ShowPage(target);
        }

        /// <summary>Shows the page named by e.NewPage without asking the active page's Next.</summary>
        public void SetActivePage(WizardPageEventArgs e)
        {
            var target = FindPage(e.NewPage);
            if (target != null)
                ChangePage(target, e);
        }

        private void ChangePage(InternalWizardPage target, WizardPageEventArgs e)
        {
            if (ActivePage != null)
            {
                var changing = new WizardPageEventArgs { NewPage = target.Name, PageEventOpType = e.PageEventOpType };
                ActivePage.OnWizardPageChanging(changing);
                if (changing.Cancel)
                    return;
                if (e.PageEventOpType != PageEventOpType.Cancel && ActivePage != target)
                    history.Push(ActivePage);
            }
            ShowPage(target);
        }

        private void ShowPage(InternalWizardPage page)
        {
            var previous = ActivePage;
            if (previous != null && previous != page)
            {
                previous.OnDeactivate();
                previous.Visible = false;
            }
            ActivePage = page;
            page.PreviousPage = history.Count > 0 ? history.Peek() : null;
            page.Visible = true;
            page.BringToFront();
            page.OnSetActive(new CancelEventArgs());
        }

        private InternalWizardPage FollowingPage(InternalWizardPage page)
        {
            var index = Pages.IndexOf(page);
            return index >= 0 && index + 1 < Pages.Count ? Pages[index + 1] : null;
        }

        private InternalWizardPage FindPage(string name)
        {
            var page = Pages.FirstOrDefault(p => p.Name == name);
            if (page == null)
                throw new ArgumentException("No wizard page named '" + name + "'.", nameof(name));
            return page;
        }

        private void OnFinishClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            closingConfirmed = true;
            Close();
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            if (!QueryCancel())
                return;
            closingConfirmed = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>True when the active page lets the wizard close.</summary>
        private bool QueryCancel()
        {
            if (ActivePage == null)
                return true;
            var e = new CancelEventArgs();
            ActivePage.OnQueryCancel(e);
            return !e.Cancel;
        }

        /// <summary>Closing by the window's close box asks the active page like Exit does.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!closingConfirmed && e.CloseReason == CloseReason.UserClosing && !QueryCancel())
            {
                e.Cancel = true;
                return;
            }
            closingConfirmed = false;
            base.OnFormClosing(e);
        }
    }
}
