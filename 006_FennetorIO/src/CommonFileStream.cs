using System;
using Microsoft.Win32.SafeHandles;
using Fennetor.IO.Converters;

namespace Fennetor.IO
{
    /// <summary>
    /// Stream over a file of the operating system. Missing files and folders raise this library's
    /// FileNotFoundException / DirectoryNotFoundException; other I/O errors (e.g. sharing
    /// violations) raise its IOException, so FileStream.Create can fall back to raw access.
    /// </summary>
    internal sealed class CommonFileStream : FileStream
    {
        private System.IO.FileStream stream;

        internal CommonFileStream(string path, FileMode mode, FileAccess access, FileShare share)
            : base(path, mode, access, share)
        {
            // FileNotFound, DirectoryNotFound and PathTooLong derive from System.IO.IOException,
            // so they must be caught before the general IOException, or they would all be rethrown
            // as a plain IOException.
            try
            {
                stream = new System.IO.FileStream(path, FennetorIOToSystemIO.Convert(mode),
                    FennetorIOToSystemIO.Convert(access), FennetorIOToSystemIO.Convert(share));
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new FileNotFoundException(e);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                throw new DirectoryNotFoundException(e);
            }
            catch (System.IO.PathTooLongException e)
            {
                throw new PathTooLongException(e);
            }
            catch (System.IO.IOException e)
            {
                // The message and the original exception are kept, so the system error code stays
                // reachable through InnerException.
                throw new IOException(e.Message, e);
            }
            // FullName comes from the opened stream's Name rather than from the path argument.
            FullName = stream.Name;
        }

        internal CommonFileStream(SafeFileHandle handle, FileAccess access)
            : base(handle, access)
        {
            // This constructor does not set FullName and wraps no exceptions.
            stream = new System.IO.FileStream(handle, FennetorIOToSystemIO.Convert(access));
        }

        public override bool CanRead
        {
            get { return stream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return stream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return stream.CanWrite; }
        }

        public override long Length
        {
            get { return stream.Length; }
        }

        public override long Position
        {
            get { return stream.Position; }
            set { stream.Position = value; }
        }

        public override void Flush()
        {
            stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                // Read and Write translate IOException, while Seek, SetLength and Flush let system
                // exceptions through unchanged.
                return stream.Read(buffer, offset, count);
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e);
            }
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            return stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            stream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                stream.Write(buffer, offset, count);
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The field is cleared so a repeated Dispose does not dispose the inner stream twice.
            if (disposing && stream != null)
            {
                stream.Dispose();
                stream = null;
            }
            base.Dispose(disposing);
        }
    }
}
