/*
 * Lists the machine's physical and logical disks as icon items in a grouped, sorted Telerik list
 * and reports which one the user picks. RefreshDisks rebuilds the list from the disk enumerators.
 * Each disk becomes an item whose Tag holds the disk-info object and whose "Type" and "Name"
 * fields feed the grouping and sorting. Selection handling and tooltips both read that Tag back: a
 * selection copies it into SelectedItem and raises SelectedDiskChanged, and a hover builds a
 * property list from it. ShowLogicalDisks and ShowPhysicalDisks choose which kinds appear and are
 * read on each refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Fennetor.IO;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Forms.Search;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls
{
    public partial class DiskListView : UserControl
    {
        /// <summary>
        /// The parameterless form shows both kinds of disk.
        /// </summary>
        public DiskListView() : this(true, true)
        {
        }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. The second
        /// argument is the selected item's Tag, a LogicalDiskInfo or a PhysicalDiskInfo.
        /// </summary>
        public event Action<DiskListView, object> SelectedDiskChanged = delegate { };

        public DiskListView(bool showLogicalDisks, bool showPhysicalDisks)
        {
            InitializeComponent();

            ShowLogicalDisks = showLogicalDisks;
            ShowPhysicalDisks = showPhysicalDisks;

            listView.SelectedItemChanged += ListViewOnSelectedItemChanged;
            listView.ToolTipTextNeeded += ListViewToolTipTextNeeded;
        }

        private void ListViewToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // Items without a disk object in Tag get no tooltip. Otherwise the text has one "Key:
            // Value" line for each property returned by DiskImagerHelper.GetDiskProperties.
            var visual = sender as BaseListViewVisualItem;

            if (visual == null || visual.Data == null || visual.Data.Tag == null)
            {
                return;
            }

            e.ToolTipText = 
                string.Join(Environment.NewLine, DiskImagerHelper.GetDiskProperties(visual.Data.Tag).Select(pair => string.Format("{0}: {1}", pair.Key, pair.Value)));
        }

        public object SelectedItem;

        public void RefreshDisks()
        {
            // Cleared before the rebuild without raising SelectedDiskChanged, so listeners keep
            // their last value until the user selects again.
            SelectedItem = null;

            ExceptionHelper.SafeLoggedHandler(() =>
            {
                // The list stays disabled while it is rebuilt, and the finally re-enables it even
                // when enumeration throws.
                listView.Enabled = false;

                try
                {
                    // Items and descriptors are cleared before adding, so a repeated refresh does
                    // not duplicate disks or stack grouping and sorting rules.
                    listView.Items.Clear();
                    listView.GroupDescriptors.Clear();
                    listView.SortDescriptors.Clear();

                    if (ShowPhysicalDisks)
                    {
                        AddPhysicalDisks();
                    }

                    if (ShowLogicalDisks)
                    {
                        AddLogicalDisks();
                    }

                    // Descriptors are added after the items: groups come from the "Type" field in
                    // descending order, and items are sorted by "Name" ascending within each
                    // group.
                    listView.GroupDescriptors.Add("Type", ListSortDirection.Descending);
                    listView.SortDescriptors.Add("Name", ListSortDirection.Ascending);

                }
                finally
                {
                    listView.Enabled = true;
                }
            });
        }

        /// <summary>
        /// Builds an HTML label with the disk name on the first line and the formatted size and
        /// localized device type below it.
        /// </summary>
        private ListViewDataItem LogicalDiskInfoToListItem(LogicalDiskInfo logicalDiskInfo)
        {
            var msize = FileSizeHelper.FormatSizeValue(logicalDiskInfo.DiskSize);
            var deviceType = DiskImagerHelper.GetLocalizedDiskType(logicalDiskInfo.DeviceType);

            var item = new ListViewDataItem
            {
                Text = FormatHtmlDiskLabel(logicalDiskInfo.DiskName, new object[] { msize, deviceType }),
                Image = Resources.hdd_64x64,
                ImageAlignment = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                TextAlignment = ContentAlignment.TopLeft,
                Tag = logicalDiskInfo
            };
            
            return item;
        }

        private void AddLogicalDisks()
        {
            foreach (var logicalDiskInfo in DiskHelper.EnumerateLogicalDisks())
            {
                // Each disk is converted on its own and a null item is skipped, so one disk that
                // cannot be converted does not keep the rest from being listed.
                var item = ExceptionHelper.SafeLoggedHandler(() => LogicalDiskInfoToListItem(logicalDiskInfo));

                if (item != null)
                {
                    listView.Items.Add(item);
                    // These fields are set after the item is added; they are the values the "Type"
                    // group descriptor and the "Name" sort descriptor read.
                    item["Type"] = Terms.LogicalDrive;
                    item["Name"] = logicalDiskInfo.DiskName;
                }
            }
        }

        private ListViewDataItem PhysicalDiskInfoToListItem(PhysicalDiskInfo physicalDiskInfo)
        {
            // The logical names are joined with "; " and followed by a space, so ["C:", "D:"]
            // becomes "C:; D: ".
            var item = new ListViewDataItem
            {
                Text = FormatHtmlDiskLabel(physicalDiskInfo.DriveName, new object[] { 
	                        physicalDiskInfo.DriveModel, 
	                        string.Join("; ", physicalDiskInfo.LogicalNames) + " ", 
	                        FileSizeHelper.FormatSizeValue(physicalDiskInfo.Size) }),
                Image = Resources.hdd_64x64,
                ImageAlignment = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                TextAlignment = ContentAlignment.TopLeft,
                Tag = physicalDiskInfo
            };
            return item;
        }

        private void AddPhysicalDisks()
        {
            // Receives the hosting form found through FindForm, which is null while the control is
            // not placed on a form.
            foreach (var physicalDiskInfo in DataSourcePageHelper.EnumeratePhysicalDisksWithNotification(this.FindForm()))
            {
                var item = ExceptionHelper.SafeLoggedHandler(() => PhysicalDiskInfoToListItem(physicalDiskInfo));

                if (item != null)
                {
                    listView.Items.Add(item);
                    item["Type"] = Terms.PhysicalDrive;
                    // Physical disks are grouped and sorted by Label, while the first line of
                    // their text shows DriveName.
                    item["Name"] = physicalDiskInfo.Label;
                }
            }
        }

        public  bool ShowLogicalDisks { get; set; }
        public  bool ShowPhysicalDisks { get; set; }

        private void ListViewOnSelectedItemChanged(object sender, EventArgs e)
        {
            // A cleared selection or an item without a Tag is ignored, so SelectedItem keeps the
            // previous disk.
            if (listView.SelectedItem != null && listView.SelectedItem.Tag != null)
            {
                SelectedItem = listView.SelectedItem.Tag;

                SelectedDiskChanged(this, SelectedItem);
            }
        }

        /// <summary>
        /// The name is HTML-encoded with a trailing space, and each non-null extra value becomes
        /// its own grey line after passing through TrunkateStringByWidth. For "C:" with "100 GB"
        /// and "Fixed" the text is roughly "&lt;html&gt;C: &lt;br&gt;&lt;span ...&gt;100
        /// GB&lt;br&gt;Fixed&lt;/span&gt;&lt;/html&gt;". If every extra value is null, an empty
        /// grey span is still written.
        /// </summary>
        private string FormatHtmlDiskLabel(string diskName, params object[] additionalParams)
        {
            var sb = new StringBuilder();

            sb.Append("<html>")
                .Append(WebUtility.HtmlEncode(diskName + " "))
                .Append("<br>");
            if (additionalParams.Any())
            {
                sb.Append("<span style=\"color:#999999\">");
                sb.Append(string.Join("<br>",
                    additionalParams.Where(o => o != null).
                        Select(o => this.TrunkateStringByWidth(o.ToString(), 116))));
                sb.Append("</span>");

            }
            sb.Append("</html>");

            return sb.ToString();
        }
    }
}
