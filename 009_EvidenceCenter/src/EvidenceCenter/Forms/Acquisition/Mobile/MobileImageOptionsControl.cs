/*
 * Lets the user pick a mobile device and a destination for its image, and turns those choices into
 * a MobileImagerOptions object. InitializeControl loads options, switches between the Android and
 * Apple layout and starts the device monitor. After that, the device list, the path box and the
 * two Android method radio buttons keep each other consistent through their event handlers. Each
 * read of Options rebuilds the shared _options from the current UI, and IsValid checks the device
 * and path before the options are used. StopDeviceMonitor stops the monitor that InitializeControl
 * started.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Forms.Controls;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;
using Fennetor.Threading;
using EvidenceCenter.Helpers;
using RADUIControls = Telerik.WinControls.UI;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    public partial class MobileImageOptionsControl : UserControl
    {
        /// <summary>
        /// Shared options object. InitializeControl replaces it, and UpdateOptions, the
        /// method-change handler and the advanced-option dialogs write into it, so Options always
        /// hands out this same instance.
        /// </summary>
        private MobileImagerOptions _options = new MobileImagerOptions();
        /// <summary>
        /// Set only in InitializeControl. It chooses the Android behaviour (save-file dialog,
        /// method buttons, file path) or the Apple behaviour (folder dialog, directory path).
        /// </summary>
        private DeviceType deviceType;

        /// <summary>
        /// These extensions tie the path to the method: the .ab one goes with the ADB backup button
        /// and the other with the dd button, both in OnImagePathChanged and in
        /// UpdateImageExtensionOfSelectedAcquisitionMethod.
        /// </summary>
        private const string AbFormatBackupExtension = ".ab";
        private const string BelkaimageFormatBackupExtension = ".belkaml";
        /// <summary>
        /// Base file name that UpdateOptions passes as the fallback for the device name when the
        /// Android path names a folder.
        /// </summary>
        private const string AndroidDefaultBackupName = "androidBackup";

        private IContainer components;
        private RadGroupBox gbSource;
        private MobileDevicesListControl mobileDevicesListControl1;
        private RadTextBoxControl tbImagePath;
        private RadButton btBrowseDestinationPath;
        private RadLabel lbDestinationImagePath;
        private RadGroupBox gbDestination;
        private RadPanel pnAbBackupOptions;
        private RadPanel pnDestinationPath;
        private RadRadioButton rbAdbBackup;
        private RadRadioButton rbDdBackup;
        private EvidenceCenter.Forms.Controls.LinkLabel llDdBackupAdvanceOptions;
        private EvidenceCenter.Forms.Controls.LinkLabel llAdbBackupAdvanceOptions;

        /// <summary>
        /// Handlers are wired after InitializeComponent so that the controls exist. No options are
        /// loaded until InitializeControl runs.
        /// </summary>
        public MobileImageOptionsControl()
        {
            InitializeComponent();
            tbImagePath.TextChanged += OnImagePathChanged;
            btBrowseDestinationPath.Click += OnBrowseDestinationPath;
            mobileDevicesListControl1.SelectionChanged += OnDevicesListSelectionChanged;
        }

        /// <summary>
        /// The dd method is enabled only when the selected device reports IsRooted. If the
        /// selection changes to an unrooted device, or to none, while dd is checked, the choice
        /// falls back to ADB backup so that a disabled method is never left selected.
        /// </summary>
        private void OnDevicesListSelectionChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                var device = mobileDevicesListControl1.SelectedDevice;
                var isRootedDevice = device != null && device.IsRooted;
                rbDdBackup.Enabled = isRootedDevice;
                if (!isRootedDevice && rbDdBackup.IsChecked)
                {
                    rbAdbBackup.IsChecked = true;
                }
            });
        }

        /// <summary>
        /// Android destinations are files, chosen in a save dialog whose filter offers the root
        /// option only for a rooted device. Apple destinations are folders, chosen in a folder
        /// dialog. A non-empty trimmed result replaces the path text, which in turn fires
        /// OnImagePathChanged.
        /// </summary>
        private void OnBrowseDestinationPath(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                if (deviceType == DeviceType.AndroidDevice)
                {
                    var device = mobileDevicesListControl1.SelectedDevice;
                    var filter = device != null && device.IsRooted ?
                        Terms.MobileImagerSelectImageDlgFilterWithRoot :
                        Terms.MobileImagerSelectImageDlgFilter;
                    // The suggested name comes from the selected device's Serial, with
                    // string.Empty passed as the fallback.
                    var fileName = device.Elvis(d => d.Serial, string.Empty);

                    using (SaveFileDialog dialog = UiHelper.CreateSaveFileDialog(tbImagePath.Text, Terms.MobileImagerSelectImageFileNameDlgTitle, filter, fileName))
                    {
                        ExceptionHelper.SafeUIHandler(() =>
                        {
                            // When the current text is not an existing folder, its file name
                            // without extension replaces the suggestion, so D:\cases\phone1.ab
                            // pre-fills phone1. Null is passed to SafeUIFunc as its fallback
                            // value.
                            if (!string.IsNullOrWhiteSpace(tbImagePath.Text) &&
                            !Directory.Exists(tbImagePath.Text))
                            {
                                var barcodeString = ExceptionHelper.SafeUIFunc<string>(null, () => Path.GetFileNameWithoutExtension(tbImagePath.Text));
                                if (!string.IsNullOrWhiteSpace(barcodeString))
                                {
                                    dialog.FileName = barcodeString;
                                }
                            }
                        });

                        if (dialog.ShowDialog(this) != DialogResult.OK) return;
                        string fileName2 = dialog.FileName.Trim();
                        if (!string.IsNullOrEmpty(fileName2))
                        {
                            tbImagePath.Text = fileName2;
                        }
                    }
                }
                else
                {
                    using (var dialog = new FolderSelectDialog())
                    {
                        dialog.Title = Terms.MobileImagerSelectImageFolderPlaceDlgTitle;
                        // The dialog opens at the nearest level of the typed path that exists.
                        dialog.InitialDirectory = GetFirstExistingParrentFolder(tbImagePath.Text);
                        if (dialog.ShowDialog(this) != DialogResult.OK) return;
                        var fileName2 = dialog.FileName.Trim();
                        if (!string.IsNullOrEmpty(fileName2))
                        {
                            tbImagePath.Text = fileName2;
                        }
                    }
                }
            });
        }
        
        /// <summary>
        /// Walks up the path one directory at a time until a level exists; for C:\a\b\c with only
        /// C:\a present, it returns C:\a. Null or empty input comes back unchanged. If no level
        /// exists, the result is whatever Path.GetDirectoryName gives at the top.
        /// </summary>
        private string GetFirstExistingParrentFolder(string path)
        {
            while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);
            }

            return path;
        }

        /// <summary>
        /// A path ending in .ab always selects ADB backup. A path ending in .belkaml selects dd
        /// only while that button is enabled, that is, for a rooted device. Any other ending leaves
        /// the method as it is.
        /// </summary>
        private void OnImagePathChanged(object sender, EventArgs eventArgs)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                if (tbImagePath.Text.EndsWithInvNoCase(AbFormatBackupExtension))
                {
                    rbAdbBackup.IsChecked = true;
                }
                else if (tbImagePath.Text.EndsWithInvNoCase(BelkaimageFormatBackupExtension) && rbDdBackup.Enabled)
                {
                    rbDdBackup.IsChecked = true;
                }
            });
        }

        /// <summary>
        /// Null options are replaced with a new object. The extension is matched to the current
        /// radio choice before the device type is read. The list is cleared before the monitor
        /// starts for the new type, so entries of the previous type are gone.
        /// </summary>
        public void InitializeControl(MobileImagerOptions options)
        {
            _options = options ?? new MobileImagerOptions();

            var mobileImageOptions = _options;
            tbImagePath.Text = mobileImageOptions.DestinationPath ?? string.Empty;
            UpdateImageExtensionOfSelectedAcquisitionMethod();
            mobileDevicesListControl1.ClearList();
            deviceType = _options.DeviceType;
            pnAbBackupOptions.Visible = deviceType == DeviceType.AndroidDevice;
            lbDestinationImagePath.Text = (deviceType == DeviceType.AndroidDevice) ? Terms.AndroidDeviceImagePath : Terms.AppleDeviceImagePath;
            mobileDevicesListControl1.StartDeviceMonitor(deviceType);
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected device has no driver,
        /// so IsValid treats a driverless device the same as no device.
        /// </summary>
        string GetSelectedDeviceName()
        {
            var selectedDevice = mobileDevicesListControl1.SelectedDevice;

            if (selectedDevice == null)
                return null;

            if (!selectedDevice.HasDriver)
                return null;

            return selectedDevice.Name;
        }

        /// <summary>
        /// A missing or driverless device returns false at once with its own balloon. The path
        /// checks that follow overwrite the same error fields, so the balloon shows the last
        /// failure found. Any exception during those checks is reported as a path that does not
        /// exist.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(GetSelectedDeviceName()))
                {
                    BallonFormValidator.ShowErrorBallonValidationMessage(mobileDevicesListControl1, Terms.ADeviceHasNotSelected, Terms.NeedToSelectSomeDeviceForAcquisition);
                    return false;
                }

                var valid = true;
                string errorTitle = null;
                string errorMessage = null;
                Control errorControl = null;

                try
                {
                    if (mobileDevicesListControl1.SelectedDevice == null)
                    {
                        valid = false;
                        errorControl = mobileDevicesListControl1;
                        errorTitle = Terms.ADeviceHasNotSelected;
                        errorMessage = Terms.NeedToSelectSomeDeviceForAcquisition;
                    }
                    else
                    {
                        var dirPath = tbImagePath.Text;

                        if (string.IsNullOrWhiteSpace(dirPath))
                        {
                            valid = false;
                            errorControl = tbImagePath;
                            errorTitle = Terms.EmptyPath;
                            errorMessage = Terms.PleaseEnterPathToExistingFolder;
                        }
                        try
                        {
                            var imagePath = tbImagePath.Text;
                            if (string.IsNullOrWhiteSpace(tbImagePath.Text))
                            {
                                valid = false;
                                errorControl = tbImagePath;
                                errorTitle = Terms.EmptyPath;
                                errorMessage = Terms.PleaseEnterPathToExistingFolder;
                            }
                            else
                            {
                                // For Apple the text is the directory itself. Android text names a
                                // file, so its parent is checked instead; D:\cases\phone1.ab
                                // checks D:\cases.
                                if (deviceType == DeviceType.AppleDevice)
                                {
                                    dirPath = imagePath; // image path is a directory path for Apple devices
                                }
                                else
                                {
                                    dirPath = Path.GetDirectoryName(imagePath);
                                }

                                if (string.IsNullOrWhiteSpace(dirPath))
                                {
                                    valid = false;
                                    errorControl = tbImagePath;
                                    errorTitle = Terms.EmptyPath;
                                    errorMessage = Terms.PleaseEnterPathToExistingFolder;
                                }

                                // This runs before the existence check, so only a folder that is
                                // still missing after this call fails validation.
                                Fennetor.IO.Directory.EnsureExistence(dirPath);

                                if (!Directory.Exists(dirPath))
                                {
                                    valid = false;
                                    errorControl = tbImagePath;
                                    errorTitle = Terms.PathDoesNotExist;
                                    errorMessage = Terms.PleaseEnterPathToExistingFolder;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            valid = false;
                            errorControl = tbImagePath;
                            errorTitle = Terms.PathDoesNotExist;
                            errorMessage = Terms.PleaseEnterPathToExistingFolder;
                        }
                    }
                }
                catch (Exception)
                {
                    valid = false;
                    errorControl = tbImagePath;
                    errorTitle = Terms.PathDoesNotExist;
                    errorMessage = Terms.PleaseEnterPathToExistingFolder;
                }

                // A balloon is shown only when all three error fields have been set.
                if (!valid && !string.IsNullOrEmpty(errorTitle) && !string.IsNullOrEmpty(errorMessage) && errorControl != null)
                {
                    BallonFormValidator.ShowErrorBallonValidationMessage(errorControl, errorTitle, errorMessage);
                }

                return valid;
            }
        }

        /// <summary>
        /// Hidden from the designer because the getter reads live UI state. Each read calls
        /// UpdateOptions first, so the result matches the controls. The setter stores the object
        /// without touching the UI.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MobileImagerOptions Options
        {
            get
            {
                UpdateOptions();
                return _options;
            }
            set { _options = value; }
        }

        /// <summary>
        /// Copies the device name (left unchanged when nothing is selected), the device type and
        /// the destination into _options, and returns true in every case. For Android, a path that
        /// is an existing folder or has no extension gets a file name built from the device name or
        /// the default name plus the method's extension, made unique by EnsureFileIsNotExist. For
        /// example, D:\cases with dd and device Pixel gives D:\cases\Pixel.belkaml. A dd path that
        /// does not end in .belkaml has it appended, so D:\cases\x.ab becomes
        /// D:\cases\x.ab.belkaml. Apple paths are stored as typed.
        /// </summary>
        protected bool UpdateOptions()
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                // Returns without changes once the list control has been disposed, for example
                // when Options is read after teardown.
                if (mobileDevicesListControl1 == null ||
                    mobileDevicesListControl1.IsDisposed)
                    return;

                var device = mobileDevicesListControl1.SelectedDevice;
                if (device != null)
                {
                    _options.SourceDeviceName = device.Name;
                }

                _options.DeviceType = deviceType;

                var destinationPath = tbImagePath.Text;
                if (deviceType == DeviceType.AndroidDevice)
                {
                    _options.UseRootDdAcquisition = rbDdBackup.IsChecked;

                    var tempPath = tbImagePath.Text;
                    if (!string.IsNullOrWhiteSpace(tempPath))
                    {
                        if (Directory.Exists(tempPath) || string.IsNullOrWhiteSpace(Path.GetExtension(tempPath)))
                        {
                            var fileName = device.Elvis(d => d.Name, AndroidDefaultBackupName) + (_options.UseRootDdAcquisition ? BelkaimageFormatBackupExtension : AbFormatBackupExtension);
                            destinationPath = Fennetor.IO.Path.Combine(tempPath, fileName);

                            destinationPath = EnsureFileIsNotExist(destinationPath);
                        }
                        else
                            destinationPath = tempPath;
                    }

                    if (_options.UseRootDdAcquisition && !destinationPath.EndsWith(BelkaimageFormatBackupExtension))
                    {
                        destinationPath += BelkaimageFormatBackupExtension;
                        destinationPath = EnsureFileIsNotExist(destinationPath);
                    }
                }
                _options.DestinationPath = destinationPath;
            });
            return true;
        }

        /// <summary>
        /// If the file exists, a suffix made of an underscore, the date, the 12-hour time and the
        /// AM/PM designator is inserted before the extension. TrimEnd drops the trailing dash that
        /// is left when the culture has no designator. A path that does not exist, or any
        /// exception, returns the input unchanged.
        /// </summary>
        string EnsureFileIsNotExist(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    var directory = Path.GetDirectoryName(filePath);
                    var nameWithoutExt = Path.GetFileNameWithoutExtension(filePath);
                    var extension = Path.GetExtension(filePath);
                    return Path.Combine(directory, nameWithoutExt + DateTime.Now.ToString("_yyyy-MM-dd_hh-mm-ss-tt").TrimEnd('-') + extension);
                }
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch (Exception) { }
            // ReSharper restore EmptyGeneralCatchClause

            return filePath;
        }
        
        /// <summary>
        /// Stops the device monitor that InitializeControl started.
        /// </summary>
        public void StopDeviceMonitor()
        {
            mobileDevicesListControl1.StopDeviceMonitor();
        }

        /// <summary>
        /// Both reads of Options refresh _options from the UI and return the same instance. The
        /// dialog is filled from it and writes back into it only when the user confirms with OK.
        /// </summary>
        private void AdbBackupAdvanceOptionsOpen(object sender, EventArgs e)
        {
            var dialog = new AdvanceAdbBackupOptionsDialog { StartPosition = FormStartPosition.CenterParent };
            dialog.FillForm(Options);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                dialog.FillOptions(Options);
            }
        }

        /// <summary>
        /// Opens with the current partition choice and, on OK, stores file paths. A partition is
        /// dropped when its direct parent is also selected, so picking a disk and one of its
        /// partitions keeps only the disk's path; only the direct parent is checked. Cancel keeps
        /// the previous list.
        /// </summary>
        private void DdBackupAdvanceOptionsOpen(object sender, EventArgs e)
        {
            var dialog = new AdvanceAndroidDdBackupOptionsDialog { StartPosition = FormStartPosition.CenterParent };

            dialog.FillForm(mobileDevicesListControl1.SelectedDevice, mobileDevicesListControl1.MobileDeviceDispatcher, _options.PartitionPaths);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                var selectedPartitions = dialog.SelectedPartitions ?? new List<AndroidPartitionInfo>();
                //Do not grab children of any selected partition
                _options.PartitionPaths = selectedPartitions.Where(partition => partition.ParentPartition == null || !selectedPartitions.Contains(partition.ParentPartition)).Select(partition => partition.FilePath).ToList();
            }
        }

        /// <summary>
        /// Each switch to dd sets PartitionPaths to null, so partitions chosen earlier are
        /// discarded. Each advanced-options link is enabled only together with its own method, and
        /// the path extension is swapped to match the new method.
        /// </summary>
        private void AndroidAcquisitionMethodChanged(object sender, StateChangedEventArgs args)
        {
            llDdBackupAdvanceOptions.Enabled = rbDdBackup.IsChecked;
            _options.UseRootDdAcquisition = rbDdBackup.IsChecked;
            if (rbDdBackup.IsChecked)
            {
                _options.PartitionPaths = null;
            }

            llAdbBackupAdvanceOptions.Enabled = rbAdbBackup.IsChecked;
            UpdateImageExtensionOfSelectedAcquisitionMethod();
        }
        
        /// <summary>
        /// Swaps one extension for the other to match the chosen method. Paths with neither
        /// extension are left as they are.
        /// </summary>
        private void UpdateImageExtensionOfSelectedAcquisitionMethod()
        {
            // Changing the text fires OnImagePathChanged. That handler selects the method matching
            // the new extension, which is the one already checked, so the two handlers do not flip
            // the choice back.
            var destinationPath = tbImagePath.Text ?? string.Empty;
            if (destinationPath.EndsWithInvNoCase(BelkaimageFormatBackupExtension) ||
                destinationPath.EndsWithInvNoCase(AbFormatBackupExtension))
            {
                if (rbDdBackup.IsChecked)
                {
                    tbImagePath.Text = Path.ChangeExtension(destinationPath, BelkaimageFormatBackupExtension);
                }
                else
                {
                    tbImagePath.Text = Path.ChangeExtension(destinationPath, AbFormatBackupExtension);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
