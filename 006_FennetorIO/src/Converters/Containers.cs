/*
 * Maps the library's own file-mode, share, access and search-option enums onto the matching
 * System.IO enums, and file modes back again. Each switch matches members by name rather than by
 * underlying number, so the two enum types need not share numeric values. Any value not listed in
 * a switch throws NotSupportedException instead of being passed through.
 */
using System;
using Fennetor.IO.Converters;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Permissions;
namespace Fennetor.IO.Converters
{
    /// <summary>
    /// Converts library values to System.IO values just before a call into System.IO needs them,
    /// one overload per enum type.
    /// </summary>
    static class FennetorIOToSystemIO
    {
        /// <summary>
        /// All six named file modes map to the System.IO member of the same name; any other value,
        /// such as an undefined cast number, throws.
        /// </summary>
        internal static System.IO.FileMode Convert(Fennetor.IO.FileMode mode)
        { 
            switch (mode)
            { 
                case Fennetor.IO.FileMode.Append:
                    return System.IO.FileMode.Append;
                case Fennetor.IO.FileMode.Create:
                    return System.IO.FileMode.Create;
                case Fennetor.IO.FileMode.CreateNew:
                    return System.IO.FileMode.CreateNew;
                case Fennetor.IO.FileMode.Open:
                    return System.IO.FileMode.Open;
                case Fennetor.IO.FileMode.OpenOrCreate:
                    return System.IO.FileMode.OpenOrCreate;
                case Fennetor.IO.FileMode.Truncate:
                    return System.IO.FileMode.Truncate;
                default:
                    throw (new NotSupportedException("FennetorIOToSystemIO.Convert: Such mode is not supported"));
            }
        }
        /// <summary>
        /// A value matching none of the six cases throws, and that includes a bitwise combination
        /// that is not itself one of the listed members.
        /// </summary>
        internal static System.IO.FileShare Convert(Fennetor.IO.FileShare share)
        {
            switch (share)
            { 
                case Fennetor.IO.FileShare.Delete:
                    return System.IO.FileShare.Delete;
                case Fennetor.IO.FileShare.Inheritable:
                    return System.IO.FileShare.Inheritable;
                case Fennetor.IO.FileShare.None:
                    return System.IO.FileShare.None;
                case Fennetor.IO.FileShare.Read:
                    return System.IO.FileShare.Read;
                case Fennetor.IO.FileShare.ReadWrite:
                    return System.IO.FileShare.ReadWrite;
                case Fennetor.IO.FileShare.Write:
                    return System.IO.FileShare.Write;
                default:
                    throw (new NotSupportedException("FennetorIOToSystemIO.Convert: Such share mode is not supported"));
            }
        }
        /// <summary>
        /// Only Read, Write and ReadWrite are accepted; any other value throws.
        /// </summary>
        internal static System.IO.FileAccess Convert(Fennetor.IO.FileAccess access)
        {
            switch (access)
            { 
                case Fennetor.IO.FileAccess.Read:
                    return System.IO.FileAccess.Read;
                case Fennetor.IO.FileAccess.ReadWrite:
                    return System.IO.FileAccess.ReadWrite;
                case Fennetor.IO.FileAccess.Write:
                    return System.IO.FileAccess.Write;
                default:
                    throw (new NotSupportedException("FennetorIOToSystemIO.Convert: Such access mode is not supported"));
            }
        }

        /// <summary>
        /// Only the two search options are handled; any other value throws.
        /// </summary>
        internal static System.IO.SearchOption Convert(Fennetor.IO.SearchOption search)
        {
            switch (search)
            {
                case Fennetor.IO.SearchOption.AllDirectories :
                    return System.IO.SearchOption.AllDirectories;
                case Fennetor.IO.SearchOption.TopDirectoryOnly:
                    return System.IO.SearchOption.TopDirectoryOnly;
                default:
                    throw (new NotSupportedException("FennetorIOToSystemIO.Convert: Such search option is not supported"));
            }
        }
    }

    /// <summary>
    /// Only file modes convert back to the library's enum; share, access and search options have no
    /// reverse mapping here.
    /// </summary>
    static class SystemIOToFennetorIO
    {
        internal static Fennetor.IO.FileMode Convert(System.IO.FileMode mode)
        {
            switch (mode)
            {
                case System.IO.FileMode.Append:
                    return Fennetor.IO.FileMode.Append;
                case System.IO.FileMode.Create:
                    return Fennetor.IO.FileMode.Create;
                case System.IO.FileMode.CreateNew:
                    return Fennetor.IO.FileMode.CreateNew;
                case System.IO.FileMode.Open:
                    return Fennetor.IO.FileMode.Open;
                case System.IO.FileMode.OpenOrCreate:
                    return Fennetor.IO.FileMode.OpenOrCreate;
                case System.IO.FileMode.Truncate:
                    return Fennetor.IO.FileMode.Truncate;
                default:
                    throw (new NotSupportedException("SystemIOToFennetorIO.Convert: Such mode is not supported"));
            }
        }
    }
}
