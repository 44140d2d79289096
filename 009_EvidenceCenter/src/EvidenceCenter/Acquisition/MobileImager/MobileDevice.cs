/*
 * Holds the description of a mobile device: type, vendor, product, serial, driver presence,
 * authorization and root state.
 */
using System;

namespace EvidenceCenter.Acquisition.MobileImager
{
    public class MobileDevice
    {
        public readonly DeviceType Type;
        private string displayName;
        public readonly bool HasDriver;

        public string Name { get; private set; }

        public string DisplayName
        {
            get
            {
                // The constructor always sets displayName, so this returns its vendor - product
                // text, e.g. Acme - X1. Later changes to VendorName or ProductName do not update
                // it.
                return displayName ?? (displayName = string.Format("{0} model:{1}", VendorName, ProductName));
            }
        }

        public string VendorName { get; set; }

        public string ProductName { get; set; }

        public bool Authorized { get; set; }

        public bool IsRooted { get; set; }

        public string Serial { get; set; }

        public MobileDevice(DeviceType type, string vendor, string productName, string serial, bool authorized, bool hasDriver = true, bool isRooted = false)
        {
            Type = type;
            // Name and Serial both start as the serial number, but only Serial can be changed
            // afterwards.
            Name = serial;
            Serial = serial;
            ProductName = productName;
            VendorName = vendor;
            displayName = string.Format("{0} - {1}", vendor, productName);
            Authorized = authorized;
            HasDriver = hasDriver;
            IsRooted = isRooted;
         }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
