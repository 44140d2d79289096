/*
 * Stores raw mail message bytes in a uniquely named file under the profile's case data folder and
 * returns a compact token for that file's relative path; DecodeRawMessagePath turns such a token
 * back into an absolute path. The token is the relative path as UTF-16, Base64-encoded, with the
 * Base64 text then stored again as UTF-16 bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.Helpers
{
    public static class MailDataHelper
    {
        public const int MaxSizeOfDbStoredRawMessage = 65536;

        public static byte[] StoreRawMessageDataIntoTheFile(int mailProfileId, byte[] dataToStore)
        {
            string relativePath = GetRawMessageRelativePath(mailProfileId);
            string filepath = GetRawMessageFilepath(relativePath);

            File.WriteAllBytes(filepath, dataToStore);

            // Example: relative path "a" gives UTF-16 bytes 61 00, Base64 "YQA=", and so 8 token
            // bytes.
            return EncodeRawMessagePath(relativePath);
        }

        private static bool IsValidBase64Char(char ch)
        {
            return ('A' <= ch && ch <= 'Z') || 
                   ('a' <= ch && ch <= 'z') || 
                   ('0' <= ch && ch <= '9') || 
                   ch == '+' || 
                   ch == '/' || 
                   ch == '=';
        }

        public static bool DecodeRawMessagePath(byte[] data, out string attachmentPath)
        {
            // Tokens longer than 1024 bytes, that is over 512 Base64 characters, are refused
            // without decoding.
            if (data.Length == 0 || data.Length > 1024)
            {
                attachmentPath = string.Empty;
                return false;
            }

            attachmentPath = ExceptionHelper.SafeLoggedHandler(
                ApplicationEnvironment.GlobalLog,
                () =>
                {
                    Encoding unicode = Encoding.Unicode;
                    string base64EncodedPath = unicode.GetString(data);
                    // The alphabet check filters out data that is not a token before Base64
                    // decoding is tried.
                    if (base64EncodedPath.All(IsValidBase64Char))
                    {
                        return Path.Combine(
                            CaseDataHelper.CaseDataDirectoryPath,
                            unicode.GetString(Convert.FromBase64String(base64EncodedPath)));
                    }

                    return string.Empty;
                },
                string.Empty,
                e => true);

            return !string.IsNullOrEmpty(attachmentPath);
        }

        private static byte[] EncodeRawMessagePath(string attachmentPath)
        {
            Encoding unicode = Encoding.Unicode;
            return unicode.GetBytes(Convert.ToBase64String(unicode.GetBytes(attachmentPath)));
        }

        private static string GetRawMessageRelativePath(int mailProfileId)
        {
            // Yields for example {CaseName}\7\7.{32 hex digits}.dat for profile 7; the new GUID
            // gives each call a new file name. With no current case the profile folder part is
            // empty.
            return Path.Combine(
                CaseDataHelper.GetRelativeDataFolderForProfile(mailProfileId), 
                mailProfileId + "." + Guid.NewGuid().ToString("N") + ".dat");
        }

        private static string GetRawMessageFilepath(string relativePath)
        {
            string filepath = Path.Combine(CaseDataHelper.CaseDataDirectoryPath, relativePath);
            DirectoryInfo dirInfo = Directory.GetParent(filepath);
            if (!dirInfo.Exists)
            {
                // Created on demand so WriteAllBytes does not fail on a missing folder.
                Directory.CreateDirectory(dirInfo.FullName);
            }

            return filepath;
        }
    }
}
