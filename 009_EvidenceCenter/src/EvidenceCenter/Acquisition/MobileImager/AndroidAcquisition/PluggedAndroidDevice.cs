/*
 * Lists the USB devices that look like Android devices and records vendor name, description and
 * driver state for each. GetAllDevices takes every device from the base class. It keeps a device
 * only when its vendor ID is in the vendor table and one of its CompatibleID strings names class
 * ff, subclass 42 and protocol 01. It then reads Availability and Status from the management
 * object to set HasInstalledDriver. Equality and hashing compare only vendor name, product name
 * and driver state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
    internal class PluggedAndroidDevice : PluggedUsbDevice, IEquatable<PluggedAndroidDevice>
    {
        #region Fields
        public readonly string VendorName;
        public readonly string ProductName;
        /// <summary>
        /// Set once in the private constructor; instances come only from GetAllDevices.
        /// </summary>
        public readonly bool HasInstalledDriver;

        /// <summary>
        /// A device is compatible only when one of its CompatibleID strings yields exactly this
        /// class, subclass and protocol triple.
        /// </summary>
        private const int classValue                    = 0xFF;
        private const int subclassValue                 = 0x42;
        private const int protValue                     = 0x1;

        /// <summary>
        /// Each regex captures the two hex digits after its label. The search ignores case and
        /// takes the first hit in the string.
        /// </summary>
        private static readonly Regex ClassExtractorRegex    = new Regex("Class_([0-9a-f]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex SubclassExtractorRegex = new Regex("SubClass_([0-9a-f]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ProtExtractorRegex     = new Regex("Prot_([0-9a-f]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        // https://developer.android.com/tools/extras/oem-usb.html
        private static readonly Dictionary<string, List<int>> AllAndroidVendors = new Dictionary<string, List<int>>
        {
            {"Acer",          new List<int> { 0x0502 }},       // Acer, Inc.
            {"Amazon",        new List<int> { 0x1949 }},       // Amazon.com, Inc.
            {"ASUS",          new List<int> { 0x0B05 }},       // ASUSTeK Computer Inc.
            {"Coolpad",       new List<int> { 0x1EB7 }},       // Coolpad Technologies, Inc.
            {"Dell",          new List<int> { 0x413C }},       // Dell Computer Corp.
            {"Google",        new List<int> { 0x18D1 }},       // Google, Inc.
            {"HTC",           new List<int> { 0x0BB4 }},       // HTC (High Tech Computer Corp.)
            {"Huawei",        new List<int> { 0x12D1 }},       // Huawei Technologies Co., Ltd.
            {"K-Touch",       new List<int> { 0x24E3 }},       // K-Touch.Beijing T-Sinogel Technologies Ltd.
            {"Lenovo",        new List<int> { 0x17EF, 0x2006 }}, // Lenovo, Inc.
            {"LG",            new List<int> { 0x1004 }},       // LG Corp. (Lucky Goldstar)
            {"Motorola",      new List<int> { 0x22B8 }},       // Motorola Inc.
            {"MediaTek",      new List<int> { 0x0E8D }},       // MediaTek Inc.
            {"Nokia",         new List<int> { 0x0421 }},       // Nokia Corp
            {"NVIDIA",        new List<int> { 0x0955 }},       // NVIDIA Corp
            {"Philips",       new List<int> { 0x0471 }},       // Philips (or Philips Consumer Electronics Co.)
            {"Panasonic",     new List<int> { 0x04DA }},       // Panasonic Corp
            {"Qualcomm",      new List<int> { 0x05C6 }},       // Qualcomm, CDMA Technologies
            {"Rockchip",      new List<int> { 0x2207 }},       // Rockchip
            {"Samsung",       new List<int> { 0x04E8 }},       // Samsung Electronics Co., Ltd
            {"Sharp",         new List<int> { 0x04DD }},       // Sharp Corp.
            {"Sony",          new List<int> { 0x054C, 0x0FCE}}, // Sony Corporation
            {"Spreadtrum",    new List<int> { 0x1782 }},       // Spreadtrum Communications, Inc.
            {"TI",            new List<int> { 0x0451 }},       // Texas Instruments, Inc.
            {"Toshiba",       new List<int> { 0x0930 }},       // Toshiba Corp.
            {"ZTE",           new List<int> { 0x19D2 }}        // ZTE Corp.

        };

        #endregion

        #region Public members

        public static IEnumerable<PluggedAndroidDevice> GetAllDevices()
        {
            // Find all usb divices
            // then extract Android divices
            // then for each used divice try to extract vendor name and other meta data

            foreach (var pluggedUsbDevice in PluggedUsbDevice.GetAllDevices().ToList())
            {
                var vendorName = ExtractVendorName(pluggedUsbDevice.VendorId);
                // A device with an unlisted vendor ID is skipped before its CompatibleID is read.
                // A CompatibleID that is not a string array becomes null and fails the check.
                if (vendorName == null || !CheckCompatible(pluggedUsbDevice.managementObject.GetPropertyValue("CompatibleID") as string[]))
                    continue;

                // Convert.ToInt32 turns a null Availability into 0, which counts as available.
                var availability = Convert.ToInt32(pluggedUsbDevice.managementObject.GetPropertyValue("Availability"));

                var isAvailable = availability != 11 && availability != 12;
                // Status must be a non-null string; the comparison ignores case under the current
                // culture.
                var isStatusOk = ((string) pluggedUsbDevice.managementObject.GetPropertyValue("Status")).Equals("OK", StringComparison.CurrentCultureIgnoreCase);

                // Description becomes ProductName, and HasInstalledDriver is true only when both
                // checks pass.
                yield return new PluggedAndroidDevice(vendorName, pluggedUsbDevice.VendorId, (string) pluggedUsbDevice.managementObject.GetPropertyValue("Description"), isAvailable && isStatusOk, pluggedUsbDevice.managementObject);
            }
        }

        /// <summary>
        /// Private, so GetAllDevices is the only way to create an instance.
        /// </summary>
        private PluggedAndroidDevice(string vendorName, int vendorId, string productName, bool hasInstalledDriver, ManagementBaseObject managementObject) : base(vendorId, managementObject)
        {
            HasInstalledDriver = hasInstalledDriver;
            VendorName = vendorName;
            ProductName = productName;
        }


        /// <summary>
        /// Turns each CompatibleID string into a (class, subclass, protocol) byte triple; for
        /// example Class_ff&amp;SubClass_42&amp;Prot_01 gives (0xFF, 0x42, 0x01). A string missing
        /// any of the three labels yields nothing, and a null array yields an empty sequence.
        /// </summary>
        private static IEnumerable<Tuple<byte, byte,byte>> GetCompatibles(string[] compatibleStrings)
        {
            if (compatibleStrings == null)
                yield break;

            var regexies = new[]
            {
                ClassExtractorRegex, SubclassExtractorRegex, ProtExtractorRegex
            };

            foreach (var compatibleString in compatibleStrings)
            {
                var matches = regexies
                    .Select(regex => regex.Match(compatibleString)) 
                    .ToArray();

                if (!matches.All(match1 => match1.Success))
                    continue;

                var extractedValues = new byte[matches.Length];
                // Each capture is exactly two hex digits, so TryParse always succeeds and this
                // filter never skips a string that reached it. The out arguments fill
                // extractedValues in regex order.
                if (!matches
                    .Select((match, i) => byte.TryParse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber, null, out extractedValues[i]))
                    .All(b => b))
                    continue;

                yield return Tuple.Create(extractedValues[0], extractedValues[1], extractedValues[2]);
            }
        }

        private static bool CheckCompatible(string[] compatibleStrings)
        {
            var compatibles = GetCompatibles(compatibleStrings).ToList();

            // Null or empty input gives false.
            return compatibles.Any(compatible => compatible.Item1 == classValue && compatible.Item2 == subclassValue && compatible.Item3 == protValue);
        }

        public static string ExtractVendorName(string deviceId)
        {
            int vendorId;
            // A device ID whose vendor ID cannot be extracted gives null, the same result as an
            // unlisted vendor.
            return ExtractVendorId(deviceId, out vendorId) ? ExtractVendorName(vendorId) : null;
        }

        public static string ExtractVendorName(int vendorId)
        {
            // Searches the table in order. With no match, FirstOrDefault returns a default pair
            // whose Key is null. The listed IDs are all distinct, so a match names one vendor; for
            // example, 0x17EF and 0x2006 both give Lenovo.
            return AllAndroidVendors.FirstOrDefault(pair => pair.Value.Contains(vendorId)).Key;
        }

        #region IEquatable<PluggedAndroidDivice>

        public bool Equals(PluggedAndroidDevice other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Vendor ID and management object are not compared, so two plugged units of the same
            // model with the same driver state are equal.
            return string.Equals(VendorName, other.VendorName) &&
                   string.Equals(ProductName, other.ProductName) &&
                   HasInstalledDriver == other.HasInstalledDriver;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a base instance.
            if (obj.GetType() != GetType())
                return false;

            return Equals((PluggedAndroidDevice) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares; unchecked lets the multiply by
            // 397 wrap on overflow instead of throwing.
            unchecked
            {
                int hashCode = (VendorName != null ? VendorName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ProductName != null ? ProductName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ HasInstalledDriver.GetHashCode();

                return hashCode;
            }
        }

        public static bool operator ==(PluggedAndroidDevice left, PluggedAndroidDevice right)
        {
            // object.Equals handles null on either side and then calls the override above.
            return Equals(left, right);
        }

        public static bool operator !=(PluggedAndroidDevice left, PluggedAndroidDevice right)
        {
            return !Equals(left, right);
        }

        #endregion
        #endregion 
    }
}
