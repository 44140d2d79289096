/*
 * Declares the Win32 token-privilege calls and constants that Program.SetPrivilege uses to enable
 * privileges on the running process's access token.
 */
#region Usings

using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Fennetor.Core.Extensions;
using Microsoft.Win32;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Hardware;
using EvidenceCenter.Forms;
using EvidenceCenter.DataModel;

#endregion

internal static partial class Program
{
        /// <summary>
        /// Mirrors TOKEN_PRIVILEGES with exactly one LUID_AND_ATTRIBUTES entry: a count, the 64-bit
        /// privilege LUID and its attribute flags, laid out as 4 + 8 + 4 = 16 bytes with no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
                public int Count;
                public long Luid;
                public int Attr;
        }

        /// <summary>
        /// SetPrivilege passes these values as literals: 40 is TOKEN_ADJUST_PRIVILEGES |
        /// TOKEN_QUERY and 2 is SE_PRIVILEGE_ENABLED.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 2;
        internal const int TOKEN_QUERY = 8;
        internal const int TOKEN_ADJUST_PRIVILEGES = 32;
        internal const string SE_BACKUP_NAME = "SeBackupPrivilege";
        internal const string SE_RESTORE_NAME = "SeRestorePrivilege";
        internal const string SE_TAKE_OWNERSHIP_NAME = "SeTakeOwnershipPrivilege";
        internal const string SE_DEBUG_NAME = "SeDebugPrivilege";
        internal const string SE_CREATE_SYMBOLIC_LINK_NAME = "SeCreateSymbolicLinkPrivilege";

        /// <summary>
        /// Called with disall false, so only the listed privilege changes. The zero length and null
        /// pointers are passed because the previous state isn't wanted.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall,
                                                          ref TokPriv1Luid newst, int len,
                                                          IntPtr prev,
                                                          IntPtr relen);

        /// <summary>
        /// Returns a pseudo-handle to the current process that needs no CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// SetPrivilege closes the token handle this returns.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);
}
