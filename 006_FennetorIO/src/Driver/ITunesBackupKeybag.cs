/*
 * Reads Manifest.plist from the folder of the disk image and returns its BackupKeyBag value as
 * bytes when the backup is marked encrypted. It returns null when the file is absent, when
 * IsEncrypted is false, when the key bag entry is missing or when that entry is not a byte array.
 */
using System.Collections.Generic;
using System.IO;
using EvidenceCenter.NativePlistParsing;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.Driver
{
    public static class ITunesBackupKeybag
    {
        private const string isEncryptedKey = "IsEncrypted";
        private const string backupKeyBagKey = "BackupKeyBag";
        
        public static byte[] GetEncryptionData(DiskHandle diskHandle)
        {
            string manifestPath = Path.Combine(Path.GetDirectoryName(diskHandle.ImagePath),
                "Manifest.plist");
            if (!File.Exists(manifestPath))
            {
                return null;
            }
            // The cast expects the plist root to be a dictionary; any other root type throws
            // InvalidCastException.
            var manifest = (Dictionary<string, object>) PlistReader.ReadPlist(manifestPath, PlistType.Auto);
            object encryptedObj;
            // A manifest without IsEncrypted is not treated as unencrypted; the key bag lookup
            // still runs.
            if (manifest.TryGetValue(isEncryptedKey, out encryptedObj))
            {
                if (!(bool) encryptedObj)
                {
                    return null;
                }
            }

            object objKeyBag;
            if (!manifest.TryGetValue(backupKeyBagKey, out objKeyBag))
            {
                return null;
            }

            return objKeyBag as byte[];
        }
    }
}
