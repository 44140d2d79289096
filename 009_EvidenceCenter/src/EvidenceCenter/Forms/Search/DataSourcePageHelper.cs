/*
 * Fills drop-down lists with the machine's logical or physical disks. Logical disks are listed
 * directly. Physical disk enumeration runs through AsyncHelper with a modal status notification,
 * and its result is also public for callers that need the disk objects rather than labels.
 */
using Fennetor.IO;
using EvidenceCenter.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Search
{
    public static class DataSourcePageHelper
    {
        public static void FillLogicalDriveCombo(Telerik.WinControls.UI.RadDropDownList combo)
        {
            // Clearing first makes repeated calls replace the list instead of appending
            // duplicates.
            combo.Items.Clear();
            
            foreach (LogicalDiskInfo logicalDiskInfo in DiskHelper.EnumerateLogicalDisks())
                combo.Items.Add(logicalDiskInfo.DiskName);
            
        }        
        public static void FillPhysicalDriveCombo(Telerik.WinControls.UI.RadDropDownList combo)
        {
            combo.Items.Clear();
            
            // No parent form is passed, so the notification falls back to
            // Program.MessageBoxParentWindow.
            foreach (PhysicalDiskInfo physicalDiskInfo in EnumeratePhysicalDisksWithNotification())
                combo.Items.Add(physicalDiskInfo.Label);

        }

        public static IEnumerable<PhysicalDiskInfo> EnumeratePhysicalDisksWithNotification(Form parentForm = null)
        {
            // ToList inside the worker forces the whole enumeration to happen while the
            // notification is shown, not lazily when the caller iterates later.
            return AsyncHelper.ExecuteWithModalNotification(parentForm ?? Program.MessageBoxParentWindow,
                                                            notifier =>
                                                            {
                                                                notifier.ShowStatus(Terms.EnumeratingPhysicalDrives);
                                                                return
                                                                    DiskHelper.EnumeratePhysicalDisks().ToList();
                                                            },
                                                        "Enumerating physical drives");
        }                
    }
}
