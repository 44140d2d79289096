/*
 * StreamWriter whose constructors all forward to System.IO.StreamWriter unchanged. Path overloads
 * open the file through the framework rather than through FileStream.Create, and no exceptions are
 * rewrapped.
 */
using System.Text;

namespace Fennetor.IO
{
    /// <summary>
    /// Native analog for StreamWriter
    /// </summary>
    public class StreamWriter : System.IO.StreamWriter
    {

        #region Constructors

        public StreamWriter(Stream stream)
            : base(stream)
        {
        }

        public StreamWriter(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Streams derived from this library's Stream bind to this overload. Any other
        /// System.IO.Stream passed with an encoding binds to the next one.
        /// </summary>
        public StreamWriter(Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
        }

        public StreamWriter(System.IO.Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
        }

        public StreamWriter(string path, bool append)
            : base(path, append)
        {
        }

        public StreamWriter(Stream stream, Encoding encoding, int bufferSize)
            : base(stream, encoding, bufferSize)
        {
        }

        public StreamWriter(string path, bool append, Encoding encoding)
            : base(path, append, encoding)
        {
        }

        public StreamWriter(string path, bool append, Encoding encoding, int bufferSize)
            : base(path, append, encoding, bufferSize)
        {
        }
        #endregion
    }
}
