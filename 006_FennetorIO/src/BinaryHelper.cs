/*
 * Converts structs to and from their raw bytes by pinning them and copying through Marshal.
 * Byte-order swapping is built on top by reversing those bytes, and the reader and writer below
 * use InvertEndian to turn the base classes' little-endian integers into big-endian ones.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Fennetor.IO
{
    public static class BinaryHelper
    {
        public static byte[] GetBytes<T>(this T input) where T : struct
        {
            // Marshal.SizeOf gives the marshaled size, and the bytes come out in host memory
            // order, so on a little-endian machine 0x01020304 yields 04 03 02 01.
            int size = Marshal.SizeOf(typeof(T));
            byte[] result = new byte[size];
            GCHandle handle = GCHandle.Alloc(input, GCHandleType.Pinned);

            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(), result, 0, size);
            }
            finally
            {
                handle.Free();
            }
            return result;
        }

        public static byte[] GetReverseBytes<T>(this T input) where T : struct
        {
            return input.GetBytes().Reverse().ToArray();
        }
        
        public static T ByteArrayToStructure<T>(byte[] bytes) where T : struct
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            T stuff = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            handle.Free();

            return stuff;
        }
        
        public static T InvertEndian<T>(this T value) where T : struct
        {
            // Reverses the whole byte image, which for a single primitive swaps its byte order:
            // 0x01020304 becomes 0x04030201.
            return ByteArrayToStructure<T>(value.GetBytes().Reverse().ToArray());
        }
        
        public static T InvertEndian<T>(this T value, bool needInvert) where T : struct
        {
            if (!needInvert)
            {
                return value;
            }
            return value.InvertEndian();
        }
    }

}
