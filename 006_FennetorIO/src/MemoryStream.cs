using System;

namespace Fennetor.IO
 {
     /// <summary>
     /// Simple native analog for memory stream
     /// </summary>
     ///<filterpriority>2</filterpriority>
     public class MemoryStream : Stream
     {
         /// <summary>
         /// Wraps a System.IO.MemoryStream and forwards every member to it. Only Seek and Write
         /// turn System.IO.IOException into this library's IOException; other members let framework
         /// exceptions pass unchanged.
         /// </summary>
         public MemoryStream()
         {
             // This form and the capacity form are expandable and their buffer is publicly
             // visible, so GetBuffer works.
             internalStream = new System.IO.MemoryStream();
         }

         public MemoryStream(byte[] buffer)
         {
             // The caller's array is used without copying, so writes change it and the length can
             // never grow past the array. GetBuffer throws for this form.
             internalStream = new System.IO.MemoryStream(buffer);
         }

         public MemoryStream(int capacity)
         {
             internalStream = new System.IO.MemoryStream(capacity);
         }

         /// <summary>
         /// With writable false, CanWrite is false and Write and SetLength throw
         /// NotSupportedException.
         /// </summary>
         public MemoryStream(byte[] buffer, bool writable)
         {
             internalStream = new System.IO.MemoryStream(buffer, writable);
         }

         public MemoryStream(byte[] buffer, int index, int count)
         {
             // The stream sees only the slice: for an array of 10 with index 2 and count 5, Length
             // is 5 and position 0 reads array element 2.
             internalStream = new System.IO.MemoryStream(buffer, index, count);
         }

         public MemoryStream(byte[] buffer, int index, int count, bool writable)
         {
             internalStream = new System.IO.MemoryStream(buffer, index, count, writable);
         }

         public MemoryStream(byte[] buffer, int index, int count, bool writable, bool publiclyVisible)
         {
             // GetBuffer works here only when publiclyVisible is true; it then returns the whole
             // array, including bytes before index.
             internalStream = new System.IO.MemoryStream(buffer, index, count, writable, publiclyVisible);
         }

         #region Overrides

         ///<returns>
         ///true if the stream supports reading; otherwise, false.
         ///</returns>
         ///<filterpriority>1</filterpriority>
         public override bool CanRead
         {
             get
             {
                 return internalStream.CanRead;
             }
         }

         ///<returns>
         ///true if the stream supports seeking; otherwise, false.
         ///</returns>
         ///<filterpriority>1</filterpriority>
         public override bool CanSeek
         {
             get
             {
                 return internalStream.CanSeek;
             }
         }

         ///<returns>
         ///true if the stream supports writing; otherwise, false.
         ///</returns>
         ///<filterpriority>1</filterpriority>
         public override bool CanWrite
         {
             get
             {
                 return internalStream.CanWrite;
             }
         }

         /// <summary>
         /// Native flush method
         /// </summary>
         public override void Flush()
         {
             internalStream.Flush();
         }

         ///<returns>
         ///A long value representing the length of the stream in bytes.
         ///</returns>
         ///
         ///<exception cref="T:System.NotSupportedException">A class derived from Stream does not support seeking. </exception>
         ///<exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
         ///<filterpriority>1</filterpriority>
         public override long Length
         {
             get { return internalStream.Length; }
         }

         ///<returns>
         ///The current position within the stream.
         ///</returns>
         ///
         ///<exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
         ///<exception cref="T:System.NotSupportedException">The stream does not support seeking. </exception>
         ///<exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
         ///<filterpriority>1</filterpriority>
         public override long Position
         {
             get
             {
                 return internalStream.Position;
             }
             set
             {
                 // A position past Length is allowed; a later write fills the gap with zeros,
                 // while a read there returns 0.
                 internalStream.Position = value;
             }
         }

         ///<summary>
         ///Reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.
         ///</summary>
         ///
         ///<returns>
         ///The total number of bytes read into the buffer. This might be less than the number of bytes requested if that number of bytes are not currently available, or zero if the end of the stream is reached.
         ///</returns>
         ///
         ///<param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between offset and (offset + count - 1) replaced by the bytes read from the current source. </param><param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream. </param><param name="count">The maximum number of bytes to be read from the current stream. </param><exception cref="T:System.ArgumentException">The sum of offset and count is larger than the buffer length. </exception><exception cref="T:System.ArgumentNullException">buffer is null. </exception><exception cref="T:System.ArgumentOutOfRangeException">offset or count is negative. </exception><exception cref="T:System.IO.IOException">An I/O error occurs. </exception><exception cref="T:System.NotSupportedException">The stream does not support reading. </exception><exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception><filterpriority>1</filterpriority>
         public override int Read(byte[] buffer, int offset, int count)
         {
             // Returns fewer bytes than count near the end of the data, and 0 once Position
             // reaches Length.
             return internalStream.Read(buffer, offset, count);
         }

         ///<summary>
         ///Sets the position within the current stream.
         ///</summary>
         ///
         ///<returns>
         ///The new position within the current stream.
         ///</returns>
         ///
         ///<param name="offset">A byte offset relative to the origin parameter. </param><param name="origin">A value of type <see cref="T:System.IO.SeekOrigin"/> indicating the reference point used to obtain the new position. </param><exception cref="T:System.IO.IOException">An I/O error occurs. </exception><exception cref="T:System.NotSupportedException">The stream does not support seeking, such as if the stream is constructed from a pipe or console output. </exception><exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception><filterpriority>1</filterpriority>
         public override long Seek(long offset, System.IO.SeekOrigin origin)
         {
             try
             {
                 // Seeking before the start throws, which surfaces here as this library's
                 // IOException; seeking past the end is allowed.
                 return internalStream.Seek(offset, origin);
             }
             catch (System.IO.IOException e)
             {
                 // The framework exception is wrapped, keeping its message and inner exception but
                 // not the original itself.
                 throw new IOException(e);
             }
         }

         ///<summary>
         ///Sets the length of the current stream.
         ///</summary>
         ///
         ///<param name="value">The desired length of the current stream in bytes. </param><exception cref="T:System.IO.IOException">An I/O error occurs. </exception><exception cref="T:System.NotSupportedException">The stream does not support both writing and seeking, such as if the stream is constructed from a pipe or console output. </exception><exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception><filterpriority>1</filterpriority>
         public override void SetLength(long value)
         {
             // Growing fills the new bytes with zeros; shrinking below Position moves Position to
             // the new end.
             internalStream.SetLength(value);
         }

         ///<summary>
         ///Writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
         ///</summary>
         ///
         ///<param name="buffer">An array of bytes. This method copies count bytes from buffer to the current stream. </param><param name="offset">The zero-based byte offset in buffer at which to begin copying bytes to the current stream. </param><param name="count">The number of bytes to be written to the current stream. </param><exception cref="T:System.ArgumentException">The sum of offset and count is greater than the buffer length. </exception><exception cref="T:System.ArgumentNullException">buffer is null. </exception><exception cref="T:System.ArgumentOutOfRangeException">offset or count is negative. </exception><exception cref="T:System.IO.IOException">An I/O error occurs. </exception><exception cref="T:System.NotSupportedException">The stream does not support writing. </exception><exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception><filterpriority>1</filterpriority>
         public override void Write(byte[] buffer, int offset, int count)
         {
             try
             {
                 internalStream.Write(buffer, offset, count);
             }
             catch (System.IO.IOException e)
             {
                 throw new IOException(e);
             }
         }
         /// <summary>
         /// Dispose method redefined for freeing some resources
         /// </summary>
         /// <param name="disposing"></param>
         protected override void Dispose(bool disposing)
         {
             if (internalStream != null)
             {
                 // Clearing the field makes repeated Dispose calls release the inner stream only
                 // once.
                 internalStream.Dispose();
                 internalStream = null;
             }
             base.Dispose(disposing);
         }

         #endregion

         /// <summary>
         /// Gets or sets the number of bytes allocated for this stream.
         /// </summary>
         ///
         /// <returns>
         /// The length of the usable portion of the buffer for the stream.
         /// </returns>
         /// <exception cref="T:System.IO.IOException">An I/O error occurs.</exception>
         /// <exception cref="T:System.NotSupportedException">The current stream instance is closed.</exception>
         public virtual int Capacity
         {
             get
             {
                 // Capacity is the allocated size and can exceed Length; setting it below Length
                 // throws ArgumentOutOfRangeException, and non-expandable streams reject a
                 // different value.
                 return internalStream.Capacity;
             }
             set
             {
                 internalStream.Capacity = value;
             }
         }

         /// <summary>
         /// Returns the array of unsigned bytes from which this stream was created.
         /// </summary>
         /// <returns>
         /// The byte array from which this stream was created.
         /// </returns>
         /// <exception cref="T:System.UnauthorizedAccessException">The MemoryStream instance was not created using a publicly visible array.</exception>
         public virtual byte[] GetBuffer()
         {
             // This is the live buffer, not a copy, and can be longer than Length; bytes past the
             // stream's end are unused capacity.
             return internalStream.GetBuffer();
         }

         /// <summary>
         /// Creates and returns an array of unsigned bytes from the current stream.
         /// </summary>
         /// <returns>
         /// A byte array.
         /// </returns>
         /// <exception cref="T:System.ObjectDisposedException">The stream is closed.</exception>
         public virtual byte[] ToArray()
         {
             // Always a new copy of exactly Length bytes, independent of Position and of the
             // buffer's capacity.
             return internalStream.ToArray();
         }

         /// <summary>
         /// Writes the current memory stream contents to another stream.
         /// </summary>
         /// <param name="stream">The stream to which the contents of the current stream will be written.</param>
         /// <exception cref="T:System.IO.IOException">An I/O error occurs.</exception>
         /// <exception cref="T:System.NotSupportedException">The current stream instance is closed or target stream does not support writing.</exception>
         /// <exception cref="T:System.ArgumentNullException">stream is null</exception>
         /// <filterpriority>1</filterpriority>
         public virtual void WriteTo(Stream stream)
         {
             // Writes the whole content from the start regardless of Position, and leaves Position
             // unchanged.
             internalStream.WriteTo(stream);
         }

         private System.IO.MemoryStream internalStream;
     }
}
