/*
 * StreamReader that opens paths through this library's FileStream.Create with shared read and
 * write access. Its reading methods turn System.IO.IOException into this library's IOException,
 * keeping the same message and inner exception. That type derives from SystemException, not from
 * System.IO.IOException, so catch blocks written for the framework type do not see these errors.
 */
using System;
using System.Text;
using System.IO;

namespace Fennetor.IO
{
    /// <summary>
    /// Native Reader for text files and streams
    /// </summary>
    public class StreamReader : System.IO.StreamReader
    {
        #region Constructors
        /// <summary>
        /// The stream goes to the base reader unchanged, and disposing this reader also disposes
        /// the stream.
        /// </summary>
        public StreamReader(System.IO.Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// FileStream.Create can return null, for an internal file or for a path the raw lookup
        /// cannot open. The base constructor then rejects the null stream with
        /// ArgumentNullException, and every other path constructor behaves the same way.
        /// </summary>
        public StreamReader(String path)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
        }

        public StreamReader(System.IO.Stream stream, Boolean detectEncodingFromByteOrderMarks)
            : base(stream, detectEncodingFromByteOrderMarks)
        {
        }

        public StreamReader(System.IO.Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
        }

        public StreamReader(String path, Boolean detectEncodingFromByteOrderMarks)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), detectEncodingFromByteOrderMarks)
        {
        }

        public StreamReader(String path, Encoding encoding)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding)
        {
        }

        public StreamReader(System.IO.Stream stream, Encoding encoding, Boolean detectEncodingFromByteOrderMarks)
            : base(stream, encoding, detectEncodingFromByteOrderMarks)
        {
        }

        public StreamReader(String path, Encoding encoding, Boolean detectEncodingFromByteOrderMarks)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding, detectEncodingFromByteOrderMarks)
        {
        }

        public StreamReader(System.IO.Stream stream, Encoding encoding, Boolean detectEncodingFromByteOrderMarks, Int32 bufferSize)
            : base(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize)
        {
        }

        public StreamReader(String path, Encoding encoding, Boolean detectEncodingFromByteOrderMarks, Int32 bufferSize)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding, detectEncodingFromByteOrderMarks, bufferSize)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Only the caught exception's message and its own inner exception carry over; the caught
        /// exception itself is not kept. Every override below wraps errors the same way.
        /// </summary>
        public override Int32 Peek()
        {
            try
            {
                return base.Peek();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e.InnerException);
            }
        }

        public override Int32 Read()
        {
            try
            {
                return base.Read();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e.InnerException);
            }
        }

        public override Int32 Read(Char[] buffer, Int32 index, Int32 count)
        {
            try
            {
                return base.Read(buffer, index, count);
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e.InnerException);
            }
        }

        public override String ReadLine()
        {
            try
            {
                return base.ReadLine();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Results are untouched on success, so the whole remaining text comes back, or an empty
        /// string when the reader is already at the end.
        /// </summary>
        public override String ReadToEnd()
        {
            try
            {
                return base.ReadToEnd();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e.InnerException);
            }
        }
        #endregion
    }
}
