// Stand-in for the libewf .NET binding (class EWF.Handle and its LIBEWF_* enums), which is not
// available here. It calls Debian's libewf2 (libewf.so.2) through P/Invoke; only the members the
// program uses are present.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EWF
{
    /// <summary>
    /// Access flags of libewf_handle_open.
    /// </summary>
    [Flags]
    public enum LIBEWF_ACCESS_FLAGS
    {
        LIBEWF_ACCESS_FLAG_READ = 0x01,
        LIBEWF_ACCESS_FLAG_WRITE = 0x02
    }

    /// <summary>
    /// Compression level; the empty-block level stores data uncompressed (level 0) and relies on
    /// the empty-block flag to compress blocks of one repeated byte.
    /// </summary>
    public enum LIBEWF_COMPRESSION_LEVELS
    {
        LIBEWF_COMPRESSION_EMPTY_BLOCK = 0
    }

    [Flags]
    public enum LIBEWF_COMPRESSION_FLAGS
    {
        LIBEWF_COMPRESSION_FLAG_USE_EMPTY_BLOCK = 0x01
    }

    public enum LIBEWF_MEDIA_TYPES
    {
        LIBEWF_MEDIA_TYPE_FIXED = 0x01
    }

    [Flags]
    public enum LIBEWF_MEDIA_FLAGS
    {
        LIBEWF_MEDIA_FLAG_PHYSICAL = 0x02
    }

    /// <summary>
    /// One libewf handle: a set of EWF segment files opened for reading or writing.
    /// </summary>
    public class Handle : IDisposable
    {
        private const string Library = "libewf.so.2";

        private IntPtr handle;
        private bool openedForWrite;

        public Handle()
        {
            IntPtr error;
            if (libewf_handle_initialize(out handle, out error) != 1)
            {
                throw Failure("libewf_handle_initialize", error);
            }
        }

        /// <summary>
        /// True when the file starts with an EWF (E01/Ex01/L01) signature.
        /// </summary>
        public static bool CheckFileSignature(string filename)
        {
            IntPtr error;
            int result = libewf_check_file_signature(filename, out error);
            if (result == -1)
            {
                throw Failure("libewf_check_file_signature", error);
            }
            return result == 1;
        }

        /// <summary>
        /// Opens the given segment files; for writing, the first name without extension is the
        /// base name and libewf adds ".E01", ".E02"… itself.
        /// </summary>
        public void Open(string[] filenames, LIBEWF_ACCESS_FLAGS flags)
        {
            IntPtr error;
            if (libewf_handle_open(handle, filenames, filenames.Length, (int)flags, out error) != 1)
            {
                throw Failure("libewf_handle_open", error);
            }
            openedForWrite = (flags & LIBEWF_ACCESS_FLAGS.LIBEWF_ACCESS_FLAG_WRITE) != 0;
        }

        public void SetFormat(byte format)
        {
            IntPtr error;
            Check(libewf_handle_set_format(handle, format, out error), "libewf_handle_set_format", error);
        }

        public void SetCompression(LIBEWF_COMPRESSION_LEVELS level, LIBEWF_COMPRESSION_FLAGS flags)
        {
            IntPtr error;
            Check(libewf_handle_set_compression_values(handle, (sbyte)level, (byte)flags, out error), "libewf_handle_set_compression_values", error);
        }

        public void SetMediaSize(ulong mediaSize)
        {
            IntPtr error;
            Check(libewf_handle_set_media_size(handle, mediaSize, out error), "libewf_handle_set_media_size", error);
        }

        /// <summary>
        /// Zero keeps libewf's default segment size.
        /// </summary>
        public void SetMaximumSegmentSize(ulong segmentSize)
        {
            if (segmentSize == 0)
            {
                return;
            }
            IntPtr error;
            Check(libewf_handle_set_maximum_segment_size(handle, segmentSize, out error), "libewf_handle_set_maximum_segment_size", error);
        }

        public void SetMediaType(byte mediaType)
        {
            IntPtr error;
            Check(libewf_handle_set_media_type(handle, mediaType, out error), "libewf_handle_set_media_type", error);
        }

        public void SetMediaFlags(byte mediaFlags)
        {
            IntPtr error;
            Check(libewf_handle_set_media_flags(handle, mediaFlags, out error), "libewf_handle_set_media_flags", error);
        }

        public void SetHeaderValue(string identifier, string value)
        {
            // libewf reads the identifier up to its terminating zero byte; the length excludes it.
            byte[] id = Encoding.UTF8.GetBytes(identifier + "\0");
            byte[] text = Encoding.UTF8.GetBytes(value ?? string.Empty);
            IntPtr error;
            Check(libewf_handle_set_utf8_header_value(handle, id, (UIntPtr)(id.Length - 1), text, (UIntPtr)text.Length, out error),
                  "libewf_handle_set_utf8_header_value", error);
        }

        /// <summary>
        /// Writes count bytes from the start of buffer; returns the bytes written or -1.
        /// </summary>
        public int WriteBuffer(byte[] buffer, int count)
        {
            IntPtr error;
            long written = (long)libewf_handle_write_buffer(handle, buffer, (UIntPtr)count, out error);
            Free(error);
            return written < 0 ? -1 : (int)written;
        }

        /// <summary>
        /// Reads up to count bytes into the start of buffer; returns the bytes read or -1.
        /// </summary>
        public int ReadBuffer(byte[] buffer, int count)
        {
            IntPtr error;
            long read = (long)libewf_handle_read_buffer(handle, buffer, (UIntPtr)count, out error);
            Free(error);
            return read < 0 ? -1 : (int)read;
        }

        /// <summary>
        /// Moves to an absolute media offset; returns the new offset or -1.
        /// </summary>
        public long SeekOffset(long offset)
        {
            IntPtr error;
            long result = libewf_handle_seek_offset(handle, offset, 0 /* SEEK_SET */, out error);
            Free(error);
            return result;
        }

        public ulong GetMediaSize()
        {
            IntPtr error;
            ulong size;
            Check(libewf_handle_get_media_size(handle, out size, out error), "libewf_handle_get_media_size", error);
            return size;
        }

        /// <summary>
        /// Finalizes written segments (checksums, tables) and closes the files.
        /// </summary>
        public void Close()
        {
            IntPtr error;
            if (openedForWrite)
            {
                openedForWrite = false;
                if ((long)libewf_handle_write_finalize(handle, out error) < 0)
                {
                    throw Failure("libewf_handle_write_finalize", error);
                }
            }
            // libewf_handle_close returns 0 on success.
            if (libewf_handle_close(handle, out error) != 0)
            {
                throw Failure("libewf_handle_close", error);
            }
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
            {
                IntPtr error;
                libewf_handle_free(ref handle, out error);
                Free(error);
                handle = IntPtr.Zero;
            }
        }

        private static void Check(int result, string function, IntPtr error)
        {
            if (result != 1)
            {
                throw Failure(function, error);
            }
            Free(error);
        }

        private static Exception Failure(string function, IntPtr error)
        {
            string message = function + " failed";
            if (error != IntPtr.Zero)
            {
                var text = new StringBuilder(1024);
                if (libewf_error_sprint(error, text, (UIntPtr)text.Capacity) > 0)
                {
                    message += ": " + text;
                }
                Free(error);
            }
            return new System.IO.IOException(message);
        }

        private static void Free(IntPtr error)
        {
            if (error != IntPtr.Zero)
            {
                libewf_error_free(ref error);
            }
        }

        #region libewf.so.2

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_initialize(out IntPtr handle, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_free(ref IntPtr handle, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_open(IntPtr handle,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] filenames,
            int numberOfFilenames, int accessFlags, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_close(IntPtr handle, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr libewf_handle_read_buffer(IntPtr handle, byte[] buffer, UIntPtr bufferSize, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr libewf_handle_write_buffer(IntPtr handle, byte[] buffer, UIntPtr bufferSize, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr libewf_handle_write_finalize(IntPtr handle, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern long libewf_handle_seek_offset(IntPtr handle, long offset, int whence, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_get_media_size(IntPtr handle, out ulong mediaSize, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_media_size(IntPtr handle, ulong mediaSize, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_maximum_segment_size(IntPtr handle, ulong segmentSize, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_format(IntPtr handle, byte format, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_compression_values(IntPtr handle, sbyte level, byte flags, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_media_type(IntPtr handle, byte mediaType, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_media_flags(IntPtr handle, byte mediaFlags, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_handle_set_utf8_header_value(IntPtr handle, byte[] identifier, UIntPtr identifierLength,
            byte[] value, UIntPtr valueLength, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_check_file_signature([MarshalAs(UnmanagedType.LPStr)] string filename, out IntPtr error);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern int libewf_error_sprint(IntPtr error, StringBuilder text, UIntPtr size);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        private static extern void libewf_error_free(ref IntPtr error);

        #endregion
    }
}
