/*
 * Mirrors the reader for output: when Endian is not LittleEndian, integer writes are byte-swapped
 * first, so the base class's little-endian bytes reach the stream big-endian. Constructors without
 * a stream create and own a MemoryStream, optionally presized by capacity, while stream
 * constructors write to the caller's stream. ToArray returns everything written, whatever the
 * current position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Fennetor.IO
{
    public class BinaryWriter : System.IO.BinaryWriter
    {
        public static readonly Encoding DefaultEncoding = new UTF8Encoding();
        public const Endian DefaultEndian = Endian.LittleEndian;

        /// <summary>
        /// Set only by the constructors that create their own MemoryStream, telling Dispose to
        /// release it after the base writer.
        /// </summary>
        private readonly bool disposeStream;

      
        #region Constructors
        public BinaryWriter() : this(new MemoryStream(), DefaultEncoding, DefaultEndian, true) { }

        public BinaryWriter(Encoding encoding) : this(new MemoryStream(), encoding, DefaultEndian, true) { }

        public BinaryWriter(Endian endian) : this(new MemoryStream(), DefaultEncoding, endian, true) { }


        public BinaryWriter(int capacity) : this(new MemoryStream(capacity), DefaultEncoding, DefaultEndian, true) { }

        public BinaryWriter(int capacity, Encoding encoding) : this(new MemoryStream(capacity), encoding, DefaultEndian, true) { }

        public BinaryWriter(int capacity, Endian endian) : this(new MemoryStream(capacity), DefaultEncoding, endian, true) { }

        public BinaryWriter(int capacity, Encoding encoding, Endian endian) : this(new MemoryStream(capacity), encoding, endian, true) { }


        public BinaryWriter(Stream output) : this(output, DefaultEncoding, DefaultEndian, false) { }

        public BinaryWriter(Stream output, Endian endian) : this(output, DefaultEncoding, endian, false) { }

        public BinaryWriter(Stream output, Encoding encoding) : this(output, encoding, DefaultEndian, false) { }

        public BinaryWriter(Stream output, Encoding encoding, Endian endian) : this(output, encoding, endian, false) { }

        private BinaryWriter(Stream output, Encoding encoding, Endian endian, bool disposeStream) : base(output, encoding)
        {
            this.disposeStream = disposeStream;
            Endian = endian;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposeStream)
            {
                // The empty using block disposes OutStream once the base writer has finished.
                using (OutStream)
                { }
            }
        }
        #endregion

        public Endian Endian { get; set; }

        /// <summary>
        /// Any value other than LittleEndian counts as big-endian.
        /// </summary>
        protected bool NeedInvertEndian { get { return Endian != Endian.LittleEndian; } }

        public long Position { get { return OutStream.Position; } }

        public long Length { get { return OutStream.Length; } }


        public override void Write(short value)
        {
            // Only the six integer overloads swap; floats, doubles, chars and strings go out in
            // the base class's order.
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        public override void Write(ushort value)
        {
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        public override void Write(int value)
        {
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        public override void Write(uint value)
        {
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        public override void Write(long value)
        {
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        public override void Write(ulong value)
        {
            base.Write(value.InvertEndian(NeedInvertEndian));
        }

        
        public void ToggleEndian()
        {
            if (Endian == Endian.BigEndian)
            {
                Endian = Endian.LittleEndian;
                return;
            }
            Endian = Endian.BigEndian;
        }

        public byte[] ToArray()
        {
            
            // A MemoryStream supplies its bytes itself, with no seek and no change to the write
            // position.
            var memoryStream = OutStream as MemoryStream;
            if (memoryStream != null)
                return memoryStream.ToArray();
            // Any other stream must be seekable and readable. The code rewinds to zero, copies the
            // whole stream, then restores the saved position so later writes continue where they
            // left off.
            var pos = Position;
            OutStream.Position = 0;
            // Length presizes the copy buffer so the whole stream fits in one allocation.
            using (memoryStream = new MemoryStream((int)Length))
            {
                OutStream.CopyTo(memoryStream);
                OutStream.Position = pos; //restore position
                return memoryStream.ToArray();
            }
        }
        
    }
}
