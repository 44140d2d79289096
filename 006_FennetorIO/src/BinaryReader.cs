/*
 * Extends the framework BinaryReader so its integer reads can follow either byte order, chosen by
 * the mutable Endian property, and adds position, length and remaining-byte helpers over the
 * underlying stream. Every public constructor funnels into the private one, which records the
 * order and whether the reader owns its stream. The byte-array constructors wrap the array in a
 * new MemoryStream that the reader owns.
 */
using System;
using System.IO;
using System.Text;
using Fennetor.IO;

namespace Fennetor.IO
{
    public class BinaryReader : System.IO.BinaryReader
    {
        /// <summary>
        /// True only for readers built over a byte array, whose MemoryStream no caller holds, so
        /// Dispose must release it here.
        /// </summary>
        private readonly bool disposeStream;

        public static readonly Encoding DefaultEncoding = new UTF8Encoding();
        public const Endian DefaultEndian = Endian.LittleEndian;

        public BinaryReader(Stream input) : this(input, DefaultEncoding, DefaultEndian, false) { }

        public BinaryReader(Stream input, Endian endian) : this(input, DefaultEncoding, endian, false) { }

        public BinaryReader(Stream input, Encoding encoding) : this(input, encoding, DefaultEndian, false) { }

        public BinaryReader(Stream input, Encoding encoding, Endian endian) : this(input, encoding, endian, false) { }


        public BinaryReader(byte[] array) : this(new MemoryStream(array), DefaultEncoding, DefaultEndian, true) { }

        public BinaryReader(byte[] array, Encoding encoding) : this(new MemoryStream(array), encoding, DefaultEndian, true) { }

        public BinaryReader(byte[] array, Endian endian) : this(new MemoryStream(array), DefaultEncoding, endian, true) { }

        public BinaryReader(byte[] array, Encoding encoding, Endian endian) : this(new MemoryStream(array), encoding, endian, true) { }



        public Endian Endian { get; set; }


        private BinaryReader(Stream stream, Encoding encoding, Endian endian, bool disposeStream) : base(stream, encoding)
        {
            Endian = endian;
            this.disposeStream = disposeStream;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposeStream)
            {
                // The empty using block disposes BaseStream once the base reader has finished its
                // own disposal.
                using (BaseStream)
                { }
            }
        }

        /// <summary>
        /// The base class reads integers little-endian, so any Endian value other than LittleEndian
        /// means each integer is byte-swapped after reading.
        /// </summary>
        protected bool NeedInvertEndian { get { return Endian != Endian.LittleEndian; } }

        public override short ReadInt16()
        {
            // Only the six integer reads are overridden; ReadSingle, ReadDouble, ReadChar and
            // string reads keep little-endian order whatever Endian says.
            return base.ReadInt16().InvertEndian(NeedInvertEndian);
        }

        public override ushort ReadUInt16()
        {
            return base.ReadUInt16().InvertEndian(NeedInvertEndian);
        }

        public override int ReadInt32()
        {
            return base.ReadInt32().InvertEndian(NeedInvertEndian);
        }

        public override uint ReadUInt32()
        {
            return base.ReadUInt32().InvertEndian(NeedInvertEndian);
        }

        public override long ReadInt64()
        {
            return base.ReadInt64().InvertEndian(NeedInvertEndian);
        }

        public override ulong ReadUInt64()
        {
            return base.ReadUInt64().InvertEndian(NeedInvertEndian);
        }
        

        public long Position
        {
            get { return BaseStream.Position; }
            set { BaseStream.Position = value; }
        }

        public long Seek(long offset, SeekOrigin seekOrigin)
        {
            return BaseStream.Seek(offset, seekOrigin);
        }

        public long Length
        {
            get { return BaseStream.Length; }
        }

        public long Remaining
        {
            // Clamped at zero, so a Position set beyond Length reports nothing left rather than a
            // negative count.
            get { return Math.Max(Length - Position, 0); }
        }

        public bool ReachedEnd
        {
            get { return Remaining == 0; }
        }
        
        public void ToggleEndian()
        {
            // Any value other than BigEndian switches to BigEndian.
            if (Endian == Endian.BigEndian)
            {
                Endian = Endian.LittleEndian;
                return;
            }
            Endian = Endian.BigEndian;
        }


    }

}
