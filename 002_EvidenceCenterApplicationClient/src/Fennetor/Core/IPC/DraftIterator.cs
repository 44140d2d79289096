namespace Fennetor.Core.IPC
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using ProtoBuf.Meta;

    /// <summary>
    /// Reads the fields of a message in the order they were written. Every read returns false when
    /// the payload has no complete field of that kind left.
    /// </summary>
    public sealed class DraftIterator
    {
        private readonly byte[] data;
        private int position;

        public DraftIterator(Message message)
        {
            data = message.Payload;
        }

        public bool ReadInt(out int value)
        {
            value = 0;
            // Each integer takes four bytes; with fewer left the read fails and the position stays
            // where it was.
            if (data.Length - position < 4)
            {
                return false;
            }
            var bytes = new byte[4];
            Array.Copy(data, position, bytes, 0, 4);
            // Integers are stored little-endian, while BitConverter uses the host's byte order, so
            // the bytes are reversed on big-endian hosts.
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            value = BitConverter.ToInt32(bytes, 0);
            position += 4;
            return true;
        }

        public bool ReadString(out string value)
        {
            value = null;
            // The start is kept so that a rejected length can rewind to before the length prefix.
            var start = position;
            int length;
            if (!ReadInt(out length))
            {
                return false;
            }
            // A length of -1 marks a null string: the read succeeds, consumes only the four length
            // bytes and returns null.
            if (length == -1)
            {
                return true;
            }
            // Any other negative length, or one longer than the bytes left, rewinds to start so
            // the caller can retry once more data arrives.
            if (length < 0 || data.Length - position < length)
            {
                position = start;
                return false;
            }
            value = Encoding.UTF8.GetString(data, position, length);
            position += length;
            return true;
        }

        /// <summary>
        /// Rebuilds an object written by WriteProtoObject. Its type must come from an assembly already
        /// loaded or from one in the application folder, and be a T.
        /// </summary>
        public bool ReadProtoObject<T>(out T value)
        {
            value = default(T);
            var start = position;
            string codeBase;
            string typeName;
            int length;
            // A null code base or type name fails the whole read and rewinds, just like a short
            // payload does.
            if (!ReadString(out codeBase) || !ReadString(out typeName) || !ReadInt(out length) ||
                codeBase == null || typeName == null || length < 0 || data.Length - position < length)
            {
                position = start;
                return false;
            }
            // The body is skipped before the type is resolved, so a type that cannot be resolved
            // or a failed deserialization still consumes the field while returning false.
            position += length;
            try
            {
                var type = ResolveType(codeBase, typeName);
                if (type == null)
                {
                    return false;
                }
                // position - length is where the body starts: a body at offset 20 with length 10
                // leaves position at 30, and the stream covers bytes 20 to 29 read-only.
                using (var stream = new MemoryStream(data, position - length, length, false))
                {
                    var obj = RuntimeTypeModel.Default.Deserialize(stream, null, type);
                    if (!(obj is T))
                    {
                        return false;
                    }
                    value = (T)obj;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Type ResolveType(string codeBase, string typeName)
        {
            // Dynamic assemblies are skipped because their CodeBase throws NotSupportedException;
            // code bases are compared ignoring case.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a =>
                !a.IsDynamic && codeBase.Equals(a.CodeBase, StringComparison.InvariantCultureIgnoreCase));
            if (assembly == null)
            {
                if (!IsInApplicationFolder(codeBase))
                {
                    return null;
                }
                assembly = Assembly.LoadFrom(codeBase);
            }
            return assembly.GetType(typeName, false);
        }

        private static bool IsInApplicationFolder(string codeBase)
        {
            Uri uri;
            // Only absolute local file URIs are accepted; UNC shares are not.
            if (!Uri.TryCreate(codeBase, UriKind.Absolute, out uri) || !uri.IsFile || uri.IsUnc)
            {
                return false;
            }
            var baseFolder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The trailing separator stops a sibling folder from passing the prefix test, for
            // example C:\App2 when the base is C:\App.
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments before the comparison, so a path cannot climb out
            // of the base folder.
            return Path.GetFullPath(uri.LocalPath).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
