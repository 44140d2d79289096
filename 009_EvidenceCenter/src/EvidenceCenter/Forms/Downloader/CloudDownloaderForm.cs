/*
 * Builds a dialog that hosts a cloud download option control, listing a fixed set of cloud
 * plugins, inside a layout panel above OK and Cancel buttons. The constructor first builds the
 * designer controls and then creates the option control and wraps it into the layout. Window
 * options live in a CloudDownloaderFormOptions instance that the base form reads and writes
 * through the Options override.
 */
using BradaLin.Gui;
using Fennetor.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Downloader
{
    internal partial class CloudDownloaderForm : BaseForm
    {
        public CloudDownloaderOptionControl OptionsControl;
        private CloudDownloaderFormOptions options;

        public CloudDownloaderForm()
            : base(typeof(CloudDownloaderFormOptions))
        {
            InitializeComponent();
            // Must follow InitializeComponent, since optionsLayout is created there.
            InitializeDownloaderPanel();
        }
        
        private void PutControlIntoLayoutPanel(RadLayoutControl layout, Control ctrl)
        {
            var item = new LayoutControlItem();
            item.AssociatedControl = ctrl;
            layout.AddItem(item);
        }
   
        private void InitializeDownloaderPanel()
        {
            // The option control receives the plugins in this order.
            IList<CloudPlugin> Plugins = new List<CloudPlugin>()
            {
                new GooglePlusPlugin(),
                new ICloudPlugin()
            };

            OptionsControl = new CloudDownloaderOptionControl(Plugins);
            OptionsControl.Dock = DockStyle.Fill;
            // The control is wrapped in a LayoutControlItem because the layout control holds
            // items, not bare controls.
            PutControlIntoLayoutPanel(optionsLayout, OptionsControl);
        }

        protected override BaseWindowOptions Options
        {
            get { return options; }
            // Any value that is not a CloudDownloaderFormOptions throws InvalidCastException here.
            set { options = (CloudDownloaderFormOptions)value; }
        }        
    }

    public class CloudDownloaderFormOptions : BaseWindowOptions
    {
        /// <summary>
        /// Chains to the bool constructor with false, so a plain instance is not marked as default.
        /// </summary>
        public CloudDownloaderFormOptions() : this(false) { }
        public CloudDownloaderFormOptions(bool isDefault) : base(isDefault) { }
    }
}
