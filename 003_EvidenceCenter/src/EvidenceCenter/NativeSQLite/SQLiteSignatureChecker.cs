#region

using System.IO;
using EvidenceCenter.Base.Helpers;
using IOFile = Fennetor.IO.File;
using IOFileInfo = Fennetor.IO.FileInfo;
using IOFileStream = Fennetor.IO.FileStream;
using EvidenceCenter.Base;

#endregion

namespace EvidenceCenter.NativeSQLite
{
    /// <summary>
    /// Checks if file is native SQLite database
    /// </summary>
    public static class SQLiteSignatureChecker
    {
        #region Constants

        /// <summary>
        /// The first 16 bytes of every SQLite 3 database file are this ASCII text with its
        /// terminating zero byte, so matching them identifies the format without opening the
        /// database.
        /// </summary>
        public static readonly byte[] Signature = new byte[]
                                                      {
                                                          // S, Q, L, i, t, e,  , f, o, r, m, a, t,  , 3, \0
                                                          0x53, 0x51, 0x4C, 0x69, 0x74, 0x65, 0x20, 0x66, 0x6F, 0x72,
                                                          0x6D, 0x61, 0x74, 0x20, 0x33, 0x00
                                                      };

        #endregion

        #region Public methods

        /// <summary>
        /// Checks if file is SQLite database using it's own FileStream object
        /// </summary>
        /// <param name="filepath"> Path to file </param>
        /// <returns> true if this file is SQLite database, otherwise false </returns>
        public static bool IsSQLiteDb(string filepath)
        {
            // Any exception from opening or reading the file is logged and turned into false, so a
            // missing, locked or unreadable file is reported as "not SQLite" rather than thrown.
            return ExceptionHelper.SafeLoggedHandler(ApplicationEnvironment.GlobalLog,
                () =>
                    {
                        // ReadWrite sharing lets the check run on a file that another process
                        // still has open for writing.
                        using (IOFileStream fStream = IOFileStream.Create(filepath, Fennetor.IO.FileMode.Open, Fennetor.IO.FileAccess.Read, Fennetor.IO.FileShare.ReadWrite))
                        {
                            return fStream != null && IsSQLiteDb(fStream);
                        }
                    },
                false);
        }

        /// <summary>
        /// Checks if file is SQLite database using it's own FileStream object
        /// </summary>
        /// <param name="fInfo"> File info object </param>
        /// <returns> true if this file is SQLite database, otherwise false </returns>
        public static bool IsSQLiteDb(IOFileInfo fInfo)
        {
            // Same contract as the path overload: failures are logged and yield false.
            return ExceptionHelper.SafeLoggedHandler(ApplicationEnvironment.GlobalLog, () =>
                                                                                           {
                                                                                               // A missing file is answered directly instead of
                                                                                               // going through the exception handler.
                                                                                               if (!fInfo.Exists)
                                                                                               {
                                                                                                   return false;
                                                                                               }
                                                                                               using (IOFileStream fStream = fInfo.OpenRead())
                                                                                               {
                                                                                                   return fStream != null && IsSQLiteDb(fStream);
                                                                                               }
                                                                                           },
                false);
        }


        /// <summary>
        /// Checks if file is SQLite database using provided stream (stream position is changed after this operation)
        /// </summary>
        /// <param name="fileStream"> stream to test </param>
        /// <returns> true if database is sqlite, otherwise false</returns>
        public static bool IsSQLiteDb(Stream fileStream)
        {
            // A null stream is answered before the handler, so it is never logged as an error.
            if (fileStream == null)
            {
                return false;
            }
            // Reads from the stream's current position, so callers must position it at the start;
            // the position is left past the signature afterwards.
            return ExceptionHelper.SafeLoggedHandler(ApplicationEnvironment.GlobalLog, () =>
                                                                                           {
                                                                                               // reading base signature
                                                                                               byte[] buff = new byte[Signature.Length];
                                                                                               // A single Read may return fewer bytes than asked
                                                                                               // even on a longer stream; such a short read, like a
                                                                                               // file under 16 bytes, counts as no match.
                                                                                               if (fileStream.Read(buff, 0, buff.Length) != buff.Length)
                                                                                               {
                                                                                                   return false;
                                                                                               }

                                                                                               // Compares all 16 bytes, including the trailing
                                                                                               // zero.
                                                                                               return ByteArrayHelper.MemCmp(Signature, buff, buff.Length) == 0;
                                                                                           },
                false);
        }

        #endregion
    }
}
