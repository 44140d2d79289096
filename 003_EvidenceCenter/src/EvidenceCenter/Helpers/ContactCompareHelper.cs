/*
 * Supplies comparison functions for contacts: the main order puts contacts whose messenger type
 * uses numeric identifiers ahead of the rest, compares numeric identifiers by value and others as
 * strings, and breaks ties on the origin. Separate helpers order by first, last or nick name,
 * treating a null name as empty.
 */
using System;
using EvidenceCenter.Base.Analyzers.Messenger;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Method that compares contacts using 
    /// IContact.Uin property
    /// </summary>
    public static class ContactCompareHelper
    {
        /// <summary>
        /// Contact comparison method
        /// Designed to be used with a IComparer generics
        /// </summary>
        public static int CompareTo(EvidenceCenter.Base.IContact first, EvidenceCenter.Base.IContact other)
        {
            // Ties on the identifier fall back to an ordinal comparison of the origin's string
            // form, so equal identifiers from different origins still get a fixed order.
            int res = CompareByUin(first, other);
            return res != 0 ? res : string.Compare(first.Origin.ToString(), other.Origin.ToString(), StringComparison.Ordinal);
        }

        public static int CompareByUin(EvidenceCenter.Base.IContact first, EvidenceCenter.Base.IContact second)
        {
            try
            {
                if (first.IsNumericUin())
                {
                    if (second.IsNumericUin())
                    {
                        try
                        {
                            // Comparing as numbers puts "9" before "10" (-1), where a string
                            // comparison would put "10" first.
                            var uinFirst = uint.Parse(first.Uin);
                            var uinSecond = uint.Parse(second.Uin);
                            return uinFirst.CompareTo(uinSecond);
                        }
                        catch (FormatException)
                        {
                            // Parse rejects text containing non-digits; such identifiers are then
                            // compared as strings.
                            return first.Uin.CompareTo(second.Uin);
                        }
                    }
                    return -1;
                }
                // A non-numeric contact goes after a numeric one; two non-numeric ones compare in
                // culture-aware string order.
                return second.IsNumericUin() ? 1 : first.Uin.CompareTo(second.Uin);
            }
            catch (Exception)
            {
                // Any other exception, such as a null identifier or a value too large for uint,
                // yields -1 whichever contact was passed first.
                return -1;
            }
        }

        public static int CompareByFirstName(EvidenceCenter.Base.IContact first, EvidenceCenter.Base.IContact second)
        {
            // A null name on either side is treated as empty.
            return (first.FirstName ?? String.Empty).CompareTo(second.FirstName ?? String.Empty);
        }
        public static int CompareByLastName(EvidenceCenter.Base.IContact first, EvidenceCenter.Base.IContact second)
        {
            return (first.LastName ?? String.Empty).CompareTo(second.LastName ?? String.Empty);
        }
        public static int CompareByNickName(EvidenceCenter.Base.IContact first, EvidenceCenter.Base.IContact second)
        {
            return (first.Nick ?? String.Empty).CompareTo(second.Nick ?? String.Empty);
        }

        public static bool IsNumericUin(this EvidenceCenter.Base.IContact contact)
        {
            return contact.MessengerType == MessengerType.AndRq ||
                   contact.MessengerType == MessengerType.Icq2003b ||
                   contact.MessengerType == MessengerType.Icq4_5 || contact.MessengerType == MessengerType.Icq6 || contact.MessengerType == MessengerType.Icq6Lite ||
            contact.MessengerType == MessengerType.IcqOld ||
            contact.MessengerType == MessengerType.GaduGadu ||
            contact.MessengerType == MessengerType.GaduGadu10;
        }
    }
}
