/*
 * Wizard form that hosts the acquisition pages and keeps one AcquisitionWizardOptions object for
 * those pages to share. The public constructor builds the full page set. The protected one leaves
 * page setup to a subclass, which can pass true to InitializeAcquirePages to skip the four
 * selection pages. Pages move between each other by the name constants below. Before writing
 * output, callers use AskOwerwriteOutputAndEnsureFolderExistsSafe, which confirms any overwrite
 * and creates the target folder. The Exit button text depends on whether the wizard runs
 * standalone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Fennetor.IO;
using EvidenceCenter.Forms.Acquisition.Mobile;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Properties;
using Wizard;
using BradaLin.ICloud;

namespace EvidenceCenter.Forms.Acquisition
{
    class AcquisitionWizard : BaseWizardForm
    {
#region Wizard Pages Names

        public const string AcquireDiskOptionsPageName = "AcquireDiskOptionsPageName";
        public const string AcquireMobileOptionsPageName = "AcquireMobileOptionsPageName";
        public const string AcquireProgressPageName = "AcquireProgressPageName";
        public const string AcquireHintPageName = "AcquireHintPageName";
        public const string SelectMobileAcquisitionTypePage = "SelectMobileAcquisitionTypePage";
        public const string SelectCloudTypePage = "SelectCloudTypePage";
        public const string AcquireCloudOptionsPageName = "AcquireCloudOptionsPageName";
        public const string CloudAuthenticationOptionsPage = "CloudAuthenticationOptionsPage";
        public const string CloudCapabilitiesOptionsPage = "CloudCapabilitiesOptionsPage";
        public const string WaitingPage = "WaitingPage";

#endregion

        private readonly bool _standalone;
        private System.ComponentModel.IContainer components;
        private AcquisitionWizardOptions _options = new AcquisitionWizardOptions();

#region Constructors

        public AcquisitionWizard(bool standalone)
            : base("AcquisitionWizardOptions", typeof(AcquisitionWizardOptions))
        {
            InitializeComponent();
            // Must be set before SetExitButtonText, which reads it through IsStandalone.
            _standalone = standalone;
            SetExitButtonText();
            Text = BrandManager.AcqusitionToolProductFullName;
            // Add Pages
            InitializeAcquirePages(false);
        }

        protected AcquisitionWizard(string containerName, Type optionsType)
            : base(containerName, optionsType)
        {
            _standalone = false;
        }

#endregion

        /// <summary>
        /// In standalone mode Exit reads as Cancel while a task runs (taskInProgress true) and as
        /// the normal exit text otherwise. When embedded it always uses the embedded exit text and
        /// ignores taskInProgress.
        /// </summary>
        public void SetExitButtonText(bool taskInProgress = false)
        {
            if (IsStandalone)
            {
                SetWizardButtonText(WizardButtons.Exit, taskInProgress ? Terms.CancelButtonText : Terms.WizardExit);   
            }
            else
            {
                SetWizardButtonText(WizardButtons.Exit, Terms.AcquisitionWizardExitEmbedded);
            }
        }

        /// <summary>
        /// With ignoreInitialAcquirePages true only the six pages from the mobile options page
        /// onward are added, leaving out the type, disk and cloud selection pages. Pages holds them
        /// in the order they are added.
        /// </summary>
        protected void InitializeAcquirePages(bool ignoreInitialAcquirePages) {
            if (!ignoreInitialAcquirePages) {
                Pages.Add(new SelectAcquisitionTypePage());
                Pages.Add(new AcquireDiskOptionsPage());
                Pages.Add(new SelectMobileAcquisitionTypePage());
                Pages.Add(new SelectCloudTypePage());
            }
            Pages.Add(new AcquireMobileOptionsPage());
            Pages.Add(new CloudAuthenticationOptionsPage());
            Pages.Add(new CloudCapabilitiesOptionsPage());
            Pages.Add(new AcquisitionHintPage());
            Pages.Add(new AcquireProgressPage());
            Pages.Add(new WaitingPage());
        }

        protected override BaseWindowOptions Options
        {
            get { return _options; }
            // The cast throws InvalidCastException if options of another type are assigned.
            set { _options = (AcquisitionWizardOptions)value; }
        }
        public bool IsStandalone
        {
            get { return _standalone; }
        }

        public virtual AcquisitionWizardOptions AcquisitionOptions {
            get { return _options;  }
            set { _options = value;  }
        }

        /// <summary>
        /// Always reports success; no validation is done at this level.
        /// </summary>
        protected override bool UpdateOptions() {
            return true;
        }

        /// <summary>
        /// Returns true with no prompt when the file is absent, or when the directory is absent or
        /// empty. Otherwise it asks the user, with questionFormat filled in with path, and returns
        /// true only if they confirm with OK.
        /// </summary>
        private bool CheckOutputExistsAndAskOwerwrite(string path, bool isFile, string questionTitle, string questionFormat) {
            bool exists = false;
            if (isFile) {
                exists = System.IO.File.Exists(path);
            } else {
                // если директория существует и пустая - это OK
                exists = System.IO.Directory.Exists(path);
                if (exists) {
                    exists = System.IO.Directory.EnumerateFileSystemEntries(path).Any();
                }
            }
            if (!exists) {
                // Файл или непустая директория не существует, можно не спрашивать перезаписывать или нет
                return true;
            }

            using (QuestionForm f = new QuestionForm(string.Format(questionFormat, path), questionTitle, false)) {
                return (f.ShowDialog(this) == DialogResult.OK);
            }
        }

        /// <summary>
        /// Any exception from the check or from folder creation is shown in a notification and
        /// becomes false, so callers see true only when output may be written and its folder
        /// exists. For a file path the parent directory is created; for example, C:\out\image.E01
        /// ensures C:\out exists.
        /// </summary>
        public bool AskOwerwriteOutputAndEnsureFolderExistsSafe(string path, bool isFile, string questionTitle, string questionFormat) {
            try {
                if (! CheckOutputExistsAndAskOwerwrite(path, isFile, questionTitle, questionFormat)) {
                    return false;
                }
                if (isFile) {
                    path = Path.GetDirectoryName(path);
                }
                Fennetor.IO.Directory.EnsureExistence(path);
            } catch (System.Exception e) {
                using (NotificationForm f = new NotificationForm(Terms.ErrorCreatingOutputDirectory, e.Message, false)) {
                    f.ShowDialog(this);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty here; subclasses may override it.
        /// </summary>
        public virtual void ProcessOnWizardNextForOptionsPage(WizardPageEventArgs e) {
        }

        #region Dispose & Component Designer generated code

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.Text = "AcquisitionWizard";
		}
		#endregion
	}
}
