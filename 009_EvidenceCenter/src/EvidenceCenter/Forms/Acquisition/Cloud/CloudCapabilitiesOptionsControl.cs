/*
 * Lets the user pick a target folder and the data types to download. Fill loads, from the cloud
 * options, the capabilities of every protocol that supports the stored authentication method.
 * Artifact capabilities appear as checkable icons, while the others are held in a hidden list and
 * always count as selected. Changes to the folder text or to a check state raise
 * ValidationStateChanged, so the host page can re-read IsValid. SelectedCapabilities and
 * TargetFolder are read back by the host when it saves the options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BradaLin.Gui;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    /// <summary>
    /// Page for setting Cloud exaction options.
    /// </summary>
    public class CloudCapabilitiesOptionsControl : UserControl
    {
        /// <summary>
        /// Capabilities that are not artifacts: they are never shown, are always reported in
        /// SelectedCapabilities, and are emptied together with the list.
        /// </summary>
        private List<ProtocolCapabilityInfo> _capabilitiesOptions = new List<ProtocolCapabilityInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudCapabilitiesOptionsControl"/> class.
        /// </summary>
        public CloudCapabilitiesOptionsControl()
        {
            InitializeComponent();
            btBrowse.Click += OnBrowseButtonClick;
            tbTargetFolder.TextChanged += OnTargetTextChanged;

            // Check boxes carry the selection that is saved, while multi-select only supports the
            // Ctrl+A handler below.
            lvCapabilities.ShowCheckBoxes = true;
            lvCapabilities.MultiSelect = true;

            lvCapabilities.SelectedItemChanged += OnCapabilityListSelectedItemChanged;
            lvCapabilities.ToolTipTextNeeded += OnCapabilityListTooltipNeeded;
            lvCapabilities.ItemCheckedChanged += OnCapabilityCheckedChanged;

            lvCapabilities.KeyDown += OnCapabilityListKeyDow;
        }

        private void OnCapabilityListKeyDow(object sender, KeyEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(
                () =>
                {

                    if (e.KeyCode == Keys.A && e.Control)
                    {
                        // Ctrl+A highlights every item; it does not change any check state, so
                        // SelectedCapabilities is unaffected.
                        lvCapabilities.Select(lvCapabilities.Items.ToArray());
                    }
                });
        }

        private void OnCapabilityListTooltipNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // The sender is the visual item; if it, its data item or the capability in the Tag is
            // missing, the tooltip is left unchanged.
            var visualItem = sender as BaseListViewVisualItem;
            if (visualItem == null)
                return;

            var dataItem = visualItem.Data;
            if (dataItem == null)
                return;

            var protocolCapability = dataItem.Tag as ProtocolCapabilityInfo;
            if (protocolCapability == null)
                return;

            // A capability without its own tooltip text shows its display name instead.
            e.ToolTipText = protocolCapability.TooltipText ?? protocolCapability.DisplayName;
        }

        private void OnCapabilityListSelectedItemChanged(object sender, EventArgs eventArgs)
        {
           
        }

        private void OnTargetTextChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeLoggedHandler(
                () =>
                {
                    // Lets the owning page recompute IsValid; nothing is raised when no one has
                    // subscribed.
                    if (ValidationStateChanged != null)
                        ValidationStateChanged(this, new EventArgs());
                });
        }

        /// <summary>
        /// Trim makes a whitespace-only folder invalid. Because SelectedCapabilities also holds the
        /// hidden non-artifact keys, the control can be valid with no box checked: folder "D:\out",
        /// zero checked items and one hidden capability gives true.
        /// </summary>
        public virtual bool IsValid => (!String.IsNullOrEmpty(tbTargetFolder.Text.Trim()))
                                       && SelectedCapabilities.Any();

        /// <summary>
        /// Handles the Click event of the btBrowse control.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(
                () =>
                {
                    string selectedPath = null;
                    ExceptionHelper.SafeLoggedHandler(
                        () =>
                        {
                            // Seeds the dialog with the nearest existing parent of whatever path
                            // is typed, so a partly valid path still opens close to it.
                            selectedPath = FileHelper.GetFirstExistingParrentFolder(tbTargetFolder.Text);
                        });
                    using (var browseFolderDlg = new FolderBrowserDialogEx
                        {
                            Description = Terms.CloudImagerSelectImageFolderPlaceDlgTitle,
                            ShowNewFolderButton = true,
                            ShowEditBox = true,
                            SelectedPath = selectedPath,
                            ShowFullPathInEditBox = true,
                            RootFolder = Environment.SpecialFolder.MyComputer
                        })
                    {
                        // Cancelling leaves the text box as it was; accepting sets Text, which
                        // raises TextChanged and so a validation notification.
                        if (browseFolderDlg.ShowDialog() != DialogResult.OK)
                            return;

                        tbTargetFolder.Text = browseFolderDlg.SelectedPath;
                    }
                });
        }

        public void Fill(CloudImagerOptions options)
        {
            // Setting the text raises TextChanged, so the owner is notified as soon as filling
            // starts.
            tbTargetFolder.Text = options.TargetFolder;

            var protocolFactory = new ProtocolFactory();
            var cloudPlugin = protocolFactory.PluginFromName(options.DownloaderSettings.CloudName);
            var authorizationMethodKey = options.DownloaderSettings.AuthenticationMethodKey;
            // Cleared first so that repeated Fill calls on later page activations do not duplicate
            // items or hidden keys.
            ClearCapabilitiesList();
            
            foreach (var protocol in cloudPlugin.Protocols)
            {
                // Protocols that do not support the current authentication method contribute no
                // capabilities at all.
                if (protocol.HasMethod(authorizationMethodKey))
                {
                    var protocolSettings = options.DownloaderSettings.GetProtocolSettings(ProtocolFactory.GetProtocolKey(protocol));
                    var selectedCapabilities = protocolSettings?.SelectedCapabilities;

                    foreach (var capability in protocol.Capabilities)
                    {
                        // With no saved settings or no saved list every capability starts checked;
                        // otherwise only saved keys do. Saved ["a"] with capabilities a and b
                        // gives a on, b off. The flag is ignored for non-artifact capabilities.
                        var isCapabilitySelected = selectedCapabilities == null || selectedCapabilities.Contains(capability.Key);
                        AddCapabilityToList(capability, isCapabilitySelected);
                    }
                }
            }
        }


        private void AddCapabilityToList(ProtocolCapabilityInfo capability, bool isCapabilitySelected)
        {
            // Non-artifact capabilities never reach the list view.
            if (!capability.IsArtifact)
            {
                _capabilitiesOptions.Add(capability);
                return;
            }
            var item = new ListViewDataItem
            {
                Text = capability.DisplayName,
                Image = capability.IconImage ?? Resources.cloud_gdrive_files,
                ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                TextAlignment = System.Drawing.ContentAlignment.TopLeft,
                Tag = capability,
                CheckState = isCapabilitySelected ? ToggleState.On : ToggleState.Off
            };

            // The capability is kept in Tag, which SelectedCapabilities and the tooltip handler
            // read back by casting.
            lvCapabilities.Items.Add(item);
        }

        private void OnCapabilityCheckedChanged(object sender, ListViewItemEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(
                () =>
                {
                    // A check toggle can change validity, since IsValid depends on
                    // SelectedCapabilities.
                    if (ValidationStateChanged != null)
                        ValidationStateChanged(this, new EventArgs());
                });
        }


        /// <summary>
        /// Keys of checked items come first, then every hidden key; ToList builds a new list on
        /// each read, so callers get a snapshot. The cast assumes each item was added by
        /// AddCapabilityToList.
        /// </summary>
        public IEnumerable<string> SelectedCapabilities => lvCapabilities.Items
                .Where(lvItem => lvItem.CheckState == ToggleState.On)
                .Select(lvItem => ((ProtocolCapabilityInfo)lvItem.Tag).Key)
                .Concat(_capabilitiesOptions.Select(capability => capability.Key)).ToList();

        /// <summary>
        /// Returned untrimmed, unlike the value IsValid tests.
        /// </summary>
        public string TargetFolder => tbTargetFolder.Text;

        private void ClearCapabilitiesList()
        {
            lvCapabilities.Items.Clear();
            // Group and sort descriptors are reset together with the items, so a new Fill starts
            // from a clean view.
            lvCapabilities.GroupDescriptors.Clear();
            lvCapabilities.SortDescriptors.Clear();

            _capabilitiesOptions.Clear();
        }

        /// <summary>
        /// Raised when the target folder text or an item's check state changes.
        /// </summary>
        public event EventHandler ValidationStateChanged;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudCapabilitiesOptionsControl));
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn1 = new Telerik.WinControls.UI.ListViewDetailColumn("Name", "Name");
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn2 = new Telerik.WinControls.UI.ListViewDetailColumn("Type", "Type");
            Telerik.WinControls.UI.ListViewDataItemGroup listViewDataItemGroup1 = new Telerik.WinControls.UI.ListViewDataItemGroup("Physical disk");
            Telerik.WinControls.UI.ListViewDataItemGroup listViewDataItemGroup2 = new Telerik.WinControls.UI.ListViewDataItemGroup("Logical disk");
            this.btBrowse = new Telerik.WinControls.UI.RadButton();
            this.tbTargetFolder = new Telerik.WinControls.UI.RadTextBox();
            this.lbTargetDirectory = new Telerik.WinControls.UI.RadLabel();
            this.lbArtifactsToDownload = new Telerik.WinControls.UI.RadLabel();
            this.lvCapabilities = new Telerik.WinControls.UI.RadListView();
            ((System.ComponentModel.ISupportInitialize)(this.btBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTargetFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTargetDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbArtifactsToDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCapabilities)).BeginInit();
            this.SuspendLayout();
            // 
            // btBrowse
            // 
            resources.ApplyResources(this.btBrowse, "btBrowse");
            this.btBrowse.Name = "btBrowse";
            // 
            // tbTargetFolder
            // 
            resources.ApplyResources(this.tbTargetFolder, "tbTargetFolder");
            this.tbTargetFolder.Name = "tbTargetFolder";
            // 
            // lbTargetDirectory
            // 
            resources.ApplyResources(this.lbTargetDirectory, "lbTargetDirectory");
            this.lbTargetDirectory.Name = "lbTargetDirectory";
            // 
            // lbArtifactsToDownload
            // 
            resources.ApplyResources(this.lbArtifactsToDownload, "lbArtifactsToDownload");
            this.lbArtifactsToDownload.Name = "lbArtifactsToDownload";
            // 
            // lvCapabilities
            // 
            this.lvCapabilities.AllowColumnReorder = false;
            this.lvCapabilities.AllowColumnResize = false;
            this.lvCapabilities.AllowEdit = false;
            this.lvCapabilities.AllowRemove = false;
            resources.ApplyResources(this.lvCapabilities, "lvCapabilities");
            listViewDetailColumn1.HeaderText = "Name";
            listViewDetailColumn2.HeaderText = "Type";
            this.lvCapabilities.Columns.AddRange(new Telerik.WinControls.UI.ListViewDetailColumn[] {
            listViewDetailColumn1,
            listViewDetailColumn2});
            this.lvCapabilities.DisplayMember = "Name";
            this.lvCapabilities.EnableGrouping = true;
            this.lvCapabilities.EnableSorting = true;
            this.lvCapabilities.FullRowSelect = false;
            listViewDataItemGroup1.Text = "Physical disk";
            listViewDataItemGroup2.Text = "Logical disk";
            this.lvCapabilities.Groups.AddRange(new Telerik.WinControls.UI.ListViewDataItemGroup[] {
            listViewDataItemGroup1,
            listViewDataItemGroup2});
            this.lvCapabilities.ItemSize = new System.Drawing.Size(180, 64);
            this.lvCapabilities.ItemSpacing = 15;
            this.lvCapabilities.Name = "lvCapabilities";
            this.lvCapabilities.SelectLastAddedItem = false;
            this.lvCapabilities.ShowGroups = true;
            this.lvCapabilities.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            ((Telerik.WinControls.UI.IconListViewElement)(this.lvCapabilities.GetChildAt(0).GetChildAt(0))).ItemSize = new System.Drawing.Size(180, 64);
            this.lvCapabilities.GetChildAt(0).GetChildAt(0).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            // 
            // CloudCapabilitiesOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvCapabilities);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.tbTargetFolder);
            this.Controls.Add(this.lbArtifactsToDownload);
            this.Controls.Add(this.lbTargetDirectory);
            this.Name = "CloudCapabilitiesOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.btBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTargetFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTargetDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbArtifactsToDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCapabilities)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton btBrowse;
        private Telerik.WinControls.UI.RadTextBox tbTargetFolder;
        private Telerik.WinControls.UI.RadLabel lbTargetDirectory;
        private Telerik.WinControls.UI.RadLabel lbArtifactsToDownload;
        private Telerik.WinControls.UI.RadListView lvCapabilities;
    }
}
