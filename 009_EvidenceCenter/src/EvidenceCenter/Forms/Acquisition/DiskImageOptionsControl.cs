/*
 * Collects disk imaging settings (source disk, destination path, image format, hashes, split size)
 * in a DiskImagerProcessOptions object. InitializeControl stores an options object and pushes its
 * values into the controls, and reading Options copies the controls back into that same object.
 * Nearly every control change ends in InvalidateControls, which checks the disk selection,
 * destination directory and split size, refreshes which controls are enabled, and raises
 * ValidationStateChanged with the result. The destination path's extension and the format radio
 * buttons follow each other: a typed or browsed .E01 or .001 name picks the format, and switching
 * the format rewrites the extension.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BaseHelpers;
using Fennetor.IO;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Helpers;
using EvidenceCenter.Forms.Controls;
using EvidenceCenter.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Acquisition
{
    public partial class DiskImageOptionsControl : UserControl
    {
        #region Static

        /// <summary>
        /// Matched against the destination path's extension to pick E01, and written back onto the
        /// path when E01 is chosen.
        /// </summary>
        private const string E01Extesion = ".E01";
        /// <summary>
        /// Matched against the path's extension to pick Raw, and written back onto the path when
        /// Raw is chosen.
        /// </summary>
        private const string RawExtension = ".001";

        #endregion End Static


        #region Public Properties

        /// <summary>
        /// Raised by every InvalidateControls call and again by OnImagePathTextChanged, so
        /// subscribers can get more than one notification for a single edit.
        /// </summary>
        public EventHandler<ValidationStateChangedArgs> ValidationStateChanged;

        #endregion End Public Properties


        #region Private Fields

        private const string _defaultImageFileName = "image";
        // ReSharper disable InconsistentNaming
        /// <summary>
        /// Min 2 mb
        /// </summary>
        private const long _minSegmentSizeBytes = 2 * 1 * 1024 * 1024;
        // ReSharper restore InconsistentNaming

        private readonly RadCheckBoxElement cbSplit;

        /// <summary>
        /// Object the controls are read into and filled from; the Options setter replaces it
        /// without touching the controls.
        /// </summary>
        private DiskImagerProcessOptions _options = new DiskImagerProcessOptions();

        /// <summary>
        /// Bytes per TB, GB and MB, in that order, which is the reverse of the unit drop-down (MB,
        /// GB, TB), so lookups go through 2 - SelectedIndex or Length - 1 - index.
        /// </summary>
        private readonly long[] _bytesPerTbGbMb = { 1099511627776, 1073741824, 1048576 };

        #endregion End Private Fields

        public DiskImageOptionsControl()
        {
            InitializeComponent();
            diskListView.SelectedDiskChanged += DiskListViewOnSelectedDiskChanged;
            tbImagePath.TextChanged += OnImagePathTextChanged;
            cmbSplitUnit.Items.Add(Terms.Megabytes);
            cmbSplitUnit.Items.Add(Terms.Gigabytes);
            cmbSplitUnit.Items.Add(Terms.Terabytes);
            // GB is the default unit; it is set before the index-changed handler is attached
            // below, so this assignment runs no validation.
            cmbSplitUnit.SelectedIndex = 1;
            GroupBoxHeader header = gbSplitOutput.GroupBoxElement.Header;
            // The split check box goes into the split group box header and takes over the header's
            // caption; the original caption layout is hidden and the text is shifted right to make
            // room for the box.
            cbSplit = new RadCheckBoxElement
            {
                Text = header.TextPrimitive.Text,
                Margin = new Padding(1, 0, 0, 0)
            };
            header.Children.Add(cbSplit);
            header.ImageAndTextLayout.Visibility = ElementVisibility.Hidden;
            header.TextPrimitive.Margin = new Padding(17, 0, 0, 0);
            tbImagePath.TextBoxElement.ViewElement.Margin = new Padding(3, 3, 0, 0);

            // Set handlers
            cbSplit.CheckStateChanged += OnSplitCheckedChanged;
            tbSplitSize.TextChanged += OnSplitSizeTextChanged;
            cbSha1.CheckStateChanged += OnHashCheckedChanged;
            cbMd5.CheckStateChanged += OnHashCheckedChanged;
            cmbSplitUnit.SelectedIndexChanged += OnSplitUnitSelectedIndexChanged;
            btBrowseDestinationPath.Click += OnBrowseDestinationPath;
            rbE01Format.CheckStateChanged += OnImageFormatCheckStateChanged;
        }

        #region Event Handlers
        private void OnSplitUnitSelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                {
                    InvalidateControls();
                });
        }

        private void DiskListViewOnSelectedDiskChanged(DiskListView listView, object o)
        {
            InvalidateControls();
        }

        private void OnBrowseDestinationPath(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                {
                    // The dialog opens at whatever path is currently typed.
                    SaveFileDialog saveFileDlg = UiHelper.CreateSaveFileDialog(
                        tbImagePath.Text, Terms.DiskImagerSelectImageFileNameDlgTitle,
                        Terms.DiskImagerSelectImageDlgFilter, null);

                    if (saveFileDlg.ShowDialog(this) != DialogResult.OK)
                        return;

                    string destinationFileName = saveFileDlg.FileName.Trim();
                    if (!string.IsNullOrEmpty(destinationFileName))
                    {
                        tbImagePath.Text = destinationFileName;
                    }

                    // Forcing the format means a chosen name without a recognised E01 extension
                    // becomes Raw; setting tbImagePath.Text just before also fires
                    // OnImagePathTextChanged.
                    UpdateSelectedFormatByFileName(destinationFileName, true);
                });
        }
        /// <summary>
        /// Maps the path's extension to a format and checks the matching radio button, comparing
        /// the E01 extension without regard to case. Without force, a path with no extension leaves
        /// the format as it is.
        /// </summary>
        private void UpdateSelectedFormatByFileName(string filepath, bool forceSetImageFormat = false)
        {
            string lowerExtension = Path.GetExtension(filepath, true);

            if (string.IsNullOrWhiteSpace(lowerExtension) && forceSetImageFormat == false)
            {
                return;
            }

            if (E01Extesion.EndsWithInvNoCase(lowerExtension))
            {
                _options.ImageFormat = DiskImageWriteFormat.E01;
                UpdateImageFormatOptions(_options);
            }
            else if (RawExtension.EndsWith(lowerExtension) || forceSetImageFormat)
            {
                _options.ImageFormat = DiskImageWriteFormat.Raw;
                UpdateImageFormatOptions(_options);
            }
        }
        private void OnHashCheckedChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                {
                    // Verify output is offered only while MD5 or SHA-1 is checked, and is cleared
                    // once both are unchecked so it cannot stay set while disabled.
                    bool isVerityEnabled = IsVerityEnabled;
                    cbVerifyOutput.Enabled = isVerityEnabled;
                    if (!isVerityEnabled)
                        cbVerifyOutput.Checked = false;
                });
        }

        private bool IsVerityEnabled
        {
            get { return cbSha1.IsChecked || cbMd5.IsChecked; }
        }

        private void OnSplitSizeTextChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                {
                    InvalidateControls();
                });
        }

        private void EnableSplitSizeControls()
        {
            tbSplitSize.Enabled = cbSplit.IsChecked;
            cmbSplitUnit.Enabled = cbSplit.IsChecked;
        }

        private void OnSplitCheckedChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                {
                    EnableSplitSizeControls();
                    InvalidateControls();
                });
        }

        private void OnImagePathTextChanged(object sender, EventArgs e)
        {
            // Format sync and notification run only once a handler is attached. Subscribers get
            // InvalidateControls' own event first, then this one built from its result.
            if (ValidationStateChanged != null)
            {
                UpdateSelectedFormatByFileName(tbImagePath.Text.Trim());
                ValidationStateChanged(this, new ValidationStateChangedArgs(InvalidateControls()));
            }
        }
        #endregion End Event Handlers

        public void InitializeControl(DiskImagerProcessOptions options)
        {
            Options = options;
            InitializeSettings();
        }

        /// <summary>
        /// Reading runs UpdateOptions, so the getter returns the object refreshed from the
        /// controls. The setter only stores the reference, and InitializeControl follows it with
        /// InitializeSettings to show the values.
        /// </summary>
        public DiskImagerProcessOptions Options
        {
            get
            {
                UpdateOptions();
                return _options;
            }
            set { _options = value; }
        }

        /// <summary>
        /// Copies the controls into _options. The source disk is kept when none is selected.
        /// </summary>
        private void UpdateOptions()
        {
            if (_options == null)
                _options = new DiskImagerProcessOptions();

            _options.DestinationImageFilePath = tbImagePath.Text.Trim();
            _options.ImageFormat = GetSelectedImageFormat();
            // Both boxes give Md5AndSha1, one gives Md5 or Sha1, and none gives None.
            if (cbMd5.IsChecked)
                _options.HashType = cbSha1.IsChecked ? HashAlgorithmType.Md5AndSha1 : HashAlgorithmType.Md5;
            else
                _options.HashType = cbSha1.IsChecked ? HashAlgorithmType.Sha1 : HashAlgorithmType.None;
            // Stays false without a hash, even if the verify box was left checked.
            _options.HashAndVerifyOutput = cbVerifyOutput.IsChecked && IsVerityEnabled;
            _options.SplitOutput = cbSplit.IsChecked;
            // This is 0 when splitting is off or the size text does not parse.
            _options.SplitPartSizeBytes = GetSplitSizeFromUi();

            // A physical disk is tested first; either type stores its name, the physical flag and
            // its size.
            var physicalDiskInfo = diskListView.SelectedItem as PhysicalDiskInfo;
            if (physicalDiskInfo != null)
            {
                _options.SourceDiskName = physicalDiskInfo.DriveName;
                _options.IsPhysicalDisk = true;
                _options.SourceDiskSize = physicalDiskInfo.Size;
            }
            else if (diskListView.SelectedItem is LogicalDiskInfo)
            {
                var logicalDiskInfo = (LogicalDiskInfo) diskListView.SelectedItem;
                _options.SourceDiskName = logicalDiskInfo.DiskName;
                _options.IsPhysicalDisk = false;
                _options.SourceDiskSize = logicalDiskInfo.DiskSize;
            }
        }

        private string GetFormatExtensionString(DiskImageWriteFormat diskImageWriteFormat)
        {
            if (diskImageWriteFormat == DiskImageWriteFormat.E01)
                return E01Extesion;

            return RawExtension;
        }

        public DiskImageWriteFormat GetSelectedImageFormat()
        {
            if (rbE01Format.IsChecked)
                return DiskImageWriteFormat.E01;

            return DiskImageWriteFormat.Raw;
        }

        /// <summary>
        /// Example: "D:\cases\disk.001" with E01 checked becomes "D:\cases\disk.E01". A path with
        /// no extension is left as it is. The handler runs on both checking and unchecking
        /// rbE01Format and reads the current radio state.
        /// </summary>
        private void OnImageFormatCheckStateChanged(object sender, EventArgs e)
        {
            string curExtension;
            string filenameWithoutExtension;
            string fmtedSrc = tbImagePath.Text.Trim();
            curExtension = Path.GetExtension(fmtedSrc, true);
            if (string.IsNullOrWhiteSpace(curExtension))
                return;

            // Math.Max keeps the substring length from going negative.
            filenameWithoutExtension = fmtedSrc.Substring(0, Math.Max(fmtedSrc.Length - curExtension.Length, 0));
            if (filenameWithoutExtension.EqInvNoCase(fmtedSrc))
                return;

            string newExtension = GetFormatExtensionString(GetSelectedImageFormat());
            tbImagePath.Text = filenameWithoutExtension + newExtension;
        }

        private long GetSplitSizeFromUi()
        {
            if (!cbSplit.Checked)
                return 0;

            // Unit index 0 (MB) reads entry 2, 1048576 bytes; index 2 (TB) reads entry 0.
            long bytesPerUnitSize = _bytesPerTbGbMb[2 - cmbSplitUnit.SelectedIndex];

            double splitUiSize = 0;
            // The text is parsed with the current culture's number format. Text that does not
            // parse gives 0, which then fails the minimum size check.
            if (!double.TryParse(tbSplitSize.Text, out splitUiSize))
                return 0;

            // "1.5" with GB gives 1.5 × 1073741824 = 1610612736 bytes; the cast drops any fraction
            // of a byte.
            return (long) (splitUiSize*bytesPerUnitSize);
        }

        private void InitializeSettings()
        {
            if (_options == null)
                _options = new DiskImagerProcessOptions();

            // The disk list is refreshed before the stored values are loaded into the other
            // controls.
            diskListView.RefreshDisks();

            DiskImagerProcessOptions processOptions = _options;


            // An empty stored path keeps whatever the box already shows.
            if (!string.IsNullOrEmpty(_options.DestinationImageFilePath))
                tbImagePath.Text = _options.DestinationImageFilePath;

            cbSha1.IsChecked = processOptions.HashType == HashAlgorithmType.Sha1 ||
                               processOptions.HashType == HashAlgorithmType.Md5AndSha1;
            cbMd5.IsChecked = processOptions.HashType == HashAlgorithmType.Md5 ||
                              processOptions.HashType == HashAlgorithmType.Md5AndSha1;
            cbVerifyOutput.IsChecked = processOptions.HashAndVerifyOutput;
            // Setting cbSplit raises OnSplitCheckedChanged, which validates before the size fields
            // below are filled.
            cbSplit.Checked = processOptions.SplitOutput;

            UpdateImageFormatOptions(processOptions);

            long splitBytes = processOptions.SplitPartSizeBytes;
            if (splitBytes > 0)
            {
                // The array runs from the largest unit down, so the first entry that divides
                // splitBytes is the largest unit that holds it exactly. A value of 3221225472
                // picks GB and shows "3", 4095 MB stays in MB. A value that is no whole number
                // of MB finds no match and is shown in MB.
                int index = _bytesPerTbGbMb.FindIndex((bytes) => splitBytes % bytes == 0);
                if (index < 0)
                    index = _bytesPerTbGbMb.Length - 1;
                long tbGbMbBytes = _bytesPerTbGbMb[index];
                // The "0.#" format keeps one decimal for a value that is no whole number of MB.
                string splitStr = ((double) splitBytes/tbGbMbBytes).ToString("0.#");
                tbSplitSize.Text = splitStr;
                // Maps the array index back to the drop-down: index 0 (TB) selects item 2.
                cmbSplitUnit.SelectedIndex = _bytesPerTbGbMb.Length - 1 - index;
            }
            else
            {
                // A zero or negative stored size turns splitting off, even when SplitOutput was
                // true.
                cbSplit.IsChecked = false;
            }

            InvalidateControls();
        }

        /// <summary>
        /// Any format other than E01 checks the Raw button.
        /// </summary>
        private void UpdateImageFormatOptions(DiskImagerProcessOptions imagerOptions)
        {
            DiskImageWriteFormat diskImageWriteFormat = imagerOptions.ImageFormat;
            switch (diskImageWriteFormat)
            {
                case DiskImageWriteFormat.E01:
                    {
                        rbE01Format.IsChecked = true;
                        break;
                    }
                default:
                    {
                        rbRawFormat.IsChecked = true;
                        break;
                    }
            }
        }


        /// <summary>
        /// Each read re-runs InvalidateControls, so it also refreshes enabled states and raises
        /// ValidationStateChanged.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return InvalidateControls();
            }
        }

        private bool InvalidateControls()
        {
            // The selection must be a logical or a physical disk.
            bool isValid = diskListView.SelectedItem != null &&
                (diskListView.SelectedItem is LogicalDiskInfo || diskListView.SelectedItem is PhysicalDiskInfo);

            try
            {
                // The destination needs a directory part: "C:\img\disk.E01" passes, while a bare
                // "disk.E01" or empty text fails. Any exception from parsing the path also counts
                // as invalid.
                if (string.IsNullOrWhiteSpace(Path.GetDirectoryName(tbImagePath.Text)))
                    isValid = false;
            }
            catch (Exception)
            {
                isValid = false;
            }

            // With splitting on, segments must be at least 2 MB (2097152 bytes): "1" MB (1048576)
            // fails and "2" MB passes.
            if (cbSplit.IsChecked && GetSplitSizeFromUi() < _minSegmentSizeBytes)
            {
                isValid = false;
            }

            // Enabled states are refreshed on every pass, whether or not the input is valid.
            EnableSplitSizeControls();
            cbVerifyOutput.Enabled = IsVerityEnabled;

            if (ValidationStateChanged != null)
            {
                ValidationStateChanged(this, new ValidationStateChangedArgs(true) { IsValid = isValid });
            }
            return isValid;
        }
    }
}
