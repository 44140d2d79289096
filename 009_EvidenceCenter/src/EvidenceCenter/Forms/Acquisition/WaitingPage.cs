using System;
using System.Drawing;
using System.Windows.Forms;
using Fennetor.Exceptions;
using EvidenceCenter.Forms.Wizard;
using EvidenceCenter.Properties;
using System.ComponentModel;
using Wizard;

namespace EvidenceCenter.Forms.Acquisition
{
    /// <summary>
    /// Page that shows progress bar (waiting bar) and informs that the acquisition progressed.
    /// </summary>
    internal partial class WaitingPage : StatefulInternalWizardPage
    {
        /// <summary>
        /// The events start with empty delegates, so Invoke is never called on null even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<WaitingPage> PageActivated = delegate { };
        public event Action<WaitingPage> ClickedBack = delegate { };
        public event Action<WaitingPage> ClickedCancel = delegate { };
        public WaitingPage()
        {
            InitializeComponent();
            Name = "WaitingPage";
            SetActive += OnPageActivated;
            Banner.Title = Terms.PleaseWait;
            lbWaitProgress.Text = Terms.PleaseWait;
            Banner.Subtitle = Terms.PleaseWait;
            // Starts inactive and stops the waiting bar until the page is shown.
            PageIsActive = false;
            // An empty NextPage makes OnWizardNext request an empty page name unless a caller sets
            // one.
            NextPage = string.Empty;
        }

        #region Various properties

        /// <summary>
        /// Banner title on the upper panel.
        /// </summary>
        public string BannerTitle
        {
            get { return Banner.Title; }
            set { Banner.Title = value; }
        }

        /// <summary>
        /// Banner subtitle on the upper panel.
        /// </summary>
        public string BannerSubtitle
        {
            get
            {
                return Banner.Subtitle;
            }
            set
            {
                Banner.Subtitle = value;
            }
        }

        /// <summary>
        /// Text that describes progress.
        /// </summary>
        public string WaitProgressText
        {
            get
            {
                return lbWaitProgress.Text;
            }
            set
            {
                lbWaitProgress.Text = value;
            }
        }

        /// <summary>
        /// Error text.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return lbErrorMessage.Text;
            }
            set
            {
                lbErrorMessage.Text = value;
            }
        }

        /// <summary>
        /// Sets banner title, banner subtitle and wait bar progress text.
        /// </summary>
        /// <param name="bannerTitle"></param>
        /// <param name="bannerSubtitle"></param>
        /// <param name="waitProgressText"></param>
        public void SetTitles(string bannerTitle, string bannerSubtitle, string waitProgressText)
        {
            this.BannerTitle = bannerTitle;
            this.BannerSubtitle = bannerSubtitle;
            this.WaitProgressText = waitProgressText;
        }

        /// <summary>
        /// Determines if error control (<see cref="ErrorText"/>) is visible.
        /// </summary>
        public bool ErrorVisible
        {
            get
            {
                return lbErrorMessage.Visible;
            }
            set
            {
                // Changing the error state always hides the manual content first.
                ManualContentVisible = false;
                // The assignment sets the error label's visibility. The waiting bar panel then
                // takes the opposite state, so only one of the two is shown.
                pnWaitingBar.Visible = !(lbErrorMessage.Visible=value);
                if (lbErrorMessage.Visible)
                {
                    // Showing an error also stops the waiting bar animation.
                    radWaitingBar1.StopWaiting();
                }
            }
        }

        /// <summary>
        /// Sets error text, and makes <see cref="ErrorVisible"/> true.
        /// </summary>
        /// <param name="errorText"></param>
        public void SetError(string errorText)
        {
            ErrorText = errorText;
            ErrorVisible = true;
        }

        /// <summary>
        /// Show notification image
        /// </summary>
        public Image WaitingImage
        {
            get
            {
                return pnlSourceImage.BackgroundImage;
            }
            set
            {
                pnlSourceImage.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Determines if manual content control is visible.
        /// </summary>
        public bool ManualContentVisible
        {
            get { return manualContentControl1.Visible; }
            set {
                if (value)
                {
                    manualContentControl1.Visible = true;
                    // When manual content is shown, the dynamic panel is docked to the top with
                    // the height of the centred panel. When hidden, it fills the page again.
                    pnDynamicLocation.Dock = DockStyle.Top;
                    pnDynamicLocation.Height = pbCentered.Height;

                }
                else
                {
                    manualContentControl1.Visible = false;
                    pnDynamicLocation.Dock = DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// Shows manual content with text and image.
        /// </summary>
        /// <param name="manualTextContent"></param>
        /// <param name="manualImageContent"></param>
        public void SetManualContent(string manualTextContent,Image manualImageContent = null)
        {
            // The control is visible only when an image is given. ManualContentVisible, set at the
            // end, then makes it visible in every case while also fixing the docking.
            if (manualImageContent != null)
            {
                manualContentControl1.PictureControl.Image = manualImageContent;
                manualContentControl1.Visible = true;
            }
            else
            {
                manualContentControl1.Visible = false;
            }
            manualContentControl1.TextControl.Text = manualTextContent;
            ManualContentVisible = true;
        }
        /// <summary>
        /// Specifies the wizard page to go after activation of this page.
        /// </summary>
        public string NextPage { get; set; }
        /// <summary>
        /// Shows if this page is active.
        /// </summary>
        public bool PageIsActive
        {
            get { return pageIsActive; }
            // The setter starts or stops the waiting bar, and activating the page also clears any
            // error. Every way out of the page sets it to false, so the animation never keeps
            // running.
            private set { pageIsActive = value;
                if (pageIsActive)
                {
                    ErrorVisible = false;
                    radWaitingBar1.StartWaiting();
                }
                else
                {
                    radWaitingBar1.StopWaiting();
                }
            }
        }

        #endregion

        #region WizardPage events

        private bool pageIsActive;
        /// <summary>
        /// Next is disabled because callers advance through Next(string) instead of the user doing
        /// so.
        /// </summary>
        private void OnPageActivated(object sender, CancelEventArgs e)
        {
            // disable forward button
            Wizard.SetWizardButtonEnabled(WizardButtons.Next, false);
            lbErrorMessage.Visible = false;
            // This must run before PageActivated, so subscribers can show an error without it
            // being cleared afterwards.
            PageIsActive = true;
            PageActivated.Invoke(this);
        }
        /// <summary>
        /// Goes to nextPageName
        /// </summary>
        /// <param name="nextPageName"></param>
        public void Next(string nextPageName)
        {
            // Stores the target first, because OnWizardNext reads NextPage when the wizard asks
            // where to go.
            NextPage = nextPageName;
            Next();
        }
        /// <summary>
        /// Goes to pre-specified <see cref="NextPage"/>
        /// </summary>
        public override void Next()
        {
            PageIsActive = false;
            base.Next();
        }
        /// <summary>
        /// Goes back
        /// </summary>
        public void Back()
        {
            PageIsActive = false;
            Wizard.Back();
        }

        public void Activate()
        {
            Wizard.Activate();
        }

        public override void OnQueryCancel(CancelEventArgs e)
        {
            PageIsActive = false;
            ClickedCancel.Invoke(this);
            base.OnQueryCancel(e);
        }

        public override void OnWizardBack(WizardPageEventArgs e)
        {
            PageIsActive = false;
            ClickedBack.Invoke(this);
            base.OnWizardBack(e);
        }

        /// <summary>
        /// Routes to NextPage and marks the operation as cancelled before passing it to the base
        /// class.
        /// </summary>
        public override void OnWizardNext(WizardPageEventArgs e)
        {
            PageIsActive = false;
            e.NewPage = NextPage;
            e.PageEventOpType = PageEventOpType.Cancel;
            base.OnWizardNext(e);
        }

        #endregion

        #region StatefulInternalWizardPage

        /// <summary>
        /// This page has no options to save, so updating always succeeds.
        /// </summary>
        internal override bool UpdateOptions()
        {
            return true;
        }

        #endregion
    }
}
