namespace Fennetor.Core.IPC
{
    using System;
    using System.IO;
    using System.Text;
    using ProtoBuf.Meta;

    /// <summary>
    /// One channel message: a type and a payload of fields that DraftIterator reads back in the order
    /// they were written. Ints are 4 bytes little endian, strings a byte length (-1 for null) and UTF-8,
    /// objects their assembly code base, type name, byte length and protobuf body.
    /// </summary>
    public sealed class Message
    {
        private readonly MemoryStream payload;

        public Message(MessageType type)
            : this(type, new byte[0])
        {
        }

        internal Message(MessageType type, byte[] payload)
        {
            Type = type;
            this.payload = new MemoryStream();
            this.payload.Write(payload, 0, payload.Length);
        }

        public MessageType Type { get; private set; }

        internal byte[] Payload
        {
            get { return payload.ToArray(); }
        }

        public bool WriteInt(int value)
        {
            var bytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            payload.Write(bytes, 0, bytes.Length);
            return true;
        }

        public bool WriteString(string value)
        {
            if (value == null)
            {
                return WriteInt(-1);
            }
            var bytes = Encoding.UTF8.GetBytes(value);
            WriteInt(bytes.Length);
            payload.Write(bytes, 0, bytes.Length);
            return true;
        }

        /// <summary>
        /// Writes the object as its runtime type, so the reader can rebuild that type whatever T is.
        /// False when the object is null or cannot be serialized; the message is then left as it was.
        /// </summary>
        public bool WriteProtoObject<T>(T obj)
        {
            if (obj == null)
            {
                return false;
            }
            var type = obj.GetType();
            byte[] body;
            try
            {
                using (var stream = new MemoryStream())
                {
                    RuntimeTypeModel.Default.Serialize(stream, obj);
                    body = stream.ToArray();
                }
            }
            catch (Exception)
            {
                return false;
            }
            WriteString(type.Assembly.CodeBase);
            WriteString(type.FullName);
            WriteInt(body.Length);
            payload.Write(body, 0, body.Length);
            return true;
        }
    }
}
