/*
 * Parses Windows thumbnail cache ("CMMM") structures from little-endian bytes. CMMMHeader reads
 * the 24-byte file header, whose version field tells CMMM how long each fixed entry header is.
 * CMMM reads an entry either from a byte buffer at an offset or from a stream. The stream form
 * also reads the UTF-16 name and skips the padding. Any failed check sets IsValid to false instead
 * of throwing, so callers have to test IsValid before using the other fields.
 */
using System;
using System.IO;
using System.Text;
using Fennetor.IO;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base;

namespace EvidenceCenter.Helpers
{
    public static class ThumbCacheHelper
    {
        //CMM - Cache Manager Magic - big-endian, constant in the head of each cmmm file
        private static readonly byte[] thumbCaheHeaderMagic = new byte[] { (byte)'C', (byte)'M', (byte)'M', (byte)'M' };

        /// <summary>
        /// Matches the six 32-bit fields that CMMMHeader reads at offsets 0, 4, 8, 12, 16 and 20.
        /// </summary>
        private const int cmmmHeaderSize = 24;

        public static CMMMHeader GetCMMMHeader(byte[] buffer)
        {
            return new CMMMHeader(buffer);
        }

        public static CMMM GetCMMM(Fennetor.IO.Stream stream, CMMMHeader header)
        {
            return new CMMM(stream, header);
        }

        public static CMMM GetCMMM(byte[] buffer, int offset, CMMMHeader header)
        {
            return new CMMM(buffer, offset, header);
        }

        //  All data in the thumbcash are stored in little endian
        public class CMMMHeader
        {
            /// <summary>
            /// The buffer must hold at least 24 bytes. The magic is stored as read and is not
            /// compared against any value here.
            /// </summary>
            public CMMMHeader(byte[] buffer)
            {
                HeaderMagic = ByteHelper.UInt32FromLE(buffer, 0);
                WinVersion = (WVersion)ByteHelper.UInt32FromLE(buffer, 4);
                CahcheType = ByteHelper.UInt32FromLE(buffer, 8);
                HeaderSize = ByteHelper.UInt32FromLE(buffer, 12);
                OffsetFirstAvailableEntry = ByteHelper.UInt32FromLE(buffer, 16);
                EntryCount = ByteHelper.UInt32FromLE(buffer, 20);
            }

            public uint HeaderMagic { get; private set; }
            public WVersion WinVersion { get; private set; }
            public uint CahcheType { get; private set; }
            public uint HeaderSize { get; private set; }
            public uint OffsetFirstAvailableEntry { get; private set; }
            public uint EntryCount { get; private set; }

            public enum WVersion
            {
                WindowsVista = 0x14,
                Windows7 = 0x15,
                Windows8 = 0x1A,
                Windows8v2 = 0x1C,
                Windows8v3 = 0x1E,
                Windows8_1 = 0x1F
            }
        }

        public class CMMM
        {
            private const uint maxFileNameLength = 1024;
            private const uint maxEntrySize = 1024 * 1024 * 5; //Thumbnail max size is 5 Mb
            /// <summary>
            /// Windows 7 entries add up to 4+4+8 plus three 4-byte size fields plus 4+8+8, which is
            /// 48 bytes.
            /// </summary>
            private const int win7CacheEntryLength = 48;
            /// <summary>
            /// Vista adds an 8-byte extension, and Windows 8 variants add Width and Height (also 8
            /// bytes) to the Windows 7 layout, so both reach 56 bytes.
            /// </summary>
            private const int win8andVistaCacheEntryLength = 56;

            /// <summary>
            /// A return of 0 marks an unrecognised version, and both constructors treat that as
            /// invalid before reading anything.
            /// </summary>
            private int GetCacheEntrySize(CMMMHeader header)
            {
                switch (header.WinVersion)
                {
                    case CMMMHeader.WVersion.Windows8:
                    case CMMMHeader.WVersion.Windows8v2:
                    case CMMMHeader.WVersion.Windows8v3:
                    case CMMMHeader.WVersion.Windows8_1:
                    case CMMMHeader.WVersion.WindowsVista:
                        return win8andVistaCacheEntryLength;
                    case CMMMHeader.WVersion.Windows7:
                        return win7CacheEntryLength;
                    default:
                        return 0;
                }
            }

            private void Init(byte[] buffer, int offset, CMMMHeader header)
            {
                int fixedSize = GetCacheEntrySize(header);
                // Checks that the whole fixed entry header fits in the buffer. For example, a
                // 56-byte entry at offset 100 needs at least 156 bytes.
                if (fixedSize == 0 || offset + fixedSize > buffer.Length)
                {
                    IsValid = false;
                    return;
                }

                int ptr = offset;

                HeaderMagic = ByteHelper.UInt32FromLE(buffer, ptr);
                ptr += 4;

                CacheEntrySize = ByteHelper.UInt32FromLE(buffer, ptr);
                ptr += 4;

                EntryHash = ByteHelper.UInt64FromLE(buffer, ptr);
                ptr += 8;

                switch (header.WinVersion)
                {
                    case CMMMHeader.WVersion.WindowsVista:
                        // Eight bytes of UTF-16 give a four-character extension. Only Vista
                        // entries fill Extension; for other versions it stays null.
                        byte[] tempExtBuff = new byte[8];
                        Array.Copy(buffer, ptr, tempExtBuff, 0, tempExtBuff.Length);
                        Extension = Encoding.Unicode.GetString(tempExtBuff);
                        ptr += 8;

                        FileNameSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        PaddingSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        DataSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;
                        break;
                    case CMMMHeader.WVersion.Windows7:
                        FileNameSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        PaddingSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        DataSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;
                        break;
                    case CMMMHeader.WVersion.Windows8:
                    case CMMMHeader.WVersion.Windows8v2:
                    case CMMMHeader.WVersion.Windows8v3:
                    case CMMMHeader.WVersion.Windows8_1:
                        FileNameSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        PaddingSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        DataSize = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        // Width and Height are read only for Windows 8 variants and stay 0 for
                        // Vista and Windows 7 entries.
                        Width = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;

                        Height = ByteHelper.UInt32FromLE(buffer, ptr);
                        ptr += 4;
                        break;
                }

                Unknown = ByteHelper.UInt32FromLE(buffer, ptr);
                ptr += 4;

                DataChecksum = ByteHelper.UInt64FromLE(buffer, ptr);
                ptr += 8;

                HeaderChecksum = ByteHelper.UInt64FromLE(buffer, ptr);

                CmmmSize = (int)CacheEntrySize;

                // Entries with a declared size of 5 MiB or more are marked invalid. This is the
                // only validity check on a successfully read fixed header.
                IsValid = CacheEntrySize < maxEntrySize;
            }

            public CMMM(byte[] buffer, int offset, CMMMHeader header)
            {
                // This form reads only the fixed part, so Name stays null. The caller uses
                // FileNameSize and PaddingSize to find what follows.
                Init(buffer, offset, header);
            }

            public CMMM(Fennetor.IO.Stream stream, CMMMHeader header)
            {
                int entrySize = GetCacheEntrySize(header);

                if (entrySize == 0)
                {
                    IsValid = false;
                    return;
                }

                byte[] entryBuff = new byte[entrySize];
                // The fixed header is read into its own buffer, so Init always parses it from
                // offset 0.
                stream.Read(entryBuff, 0, entryBuff.Length);

                Init(entryBuff, 0, header);

                if (!IsValid) return;

                // The limit is 1024 bytes of UTF-16, which is at most 512 name characters.
                if (FileNameSize > maxFileNameLength)
                {
                    IsValid = false;
                    return;
                }

                byte[] fileNameBuff = new byte[FileNameSize];
                stream.Read(fileNameBuff, 0, fileNameBuff.Length);
                Name = Encoding.Unicode.GetString(fileNameBuff);

                // Advancing past the padding leaves the stream positioned right after this entry's
                // header, name and padding.
                stream.Position += PaddingSize;
            }

            public uint HeaderMagic { get; private set; }
            public uint CacheEntrySize { get; private set; }
            public ulong EntryHash { get; private set; }
            public string Extension { get; private set; }

            public uint FileNameSize { get; private set; }
            public uint PaddingSize { get; private set; }
            public uint DataSize { get; private set; }
            public uint Width { get; private set; }
            public uint Height { get; private set; }
            public uint Unknown { get; private set; }
            public ulong DataChecksum { get; private set; }
            public ulong HeaderChecksum { get; private set; }

            public string Name { get; private set; }

            public int CmmmSize { get; private set; }

            public bool IsValid { get; private set; }
        }
    }
}
