using System.Numerics;
using System.Text;

namespace EvidenceCenter.Base.Helpers
{
    /// <summary>
    /// Base58 text form of Bitcoin addresses: the bytes are read as one big-endian number, and every
    /// leading zero byte becomes a leading '1'.
    /// </summary>
    public static class Base58Encoding
    {
        private const string Alphabet = "123456789ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz";

        public static string Encode(byte[] data)
        {
            // A leading 0 byte makes the little-endian BigInteger unsigned.
            var bytes = new byte[data.Length + 1];
            for (int i = 0; i < data.Length; i++)
                bytes[i] = data[data.Length - 1 - i];
            var value = new BigInteger(bytes);

            var result = new StringBuilder();
            while (value > 0)
            {
                int remainder = (int)(value % 58);
                value /= 58;
                result.Insert(0, Alphabet[remainder]);
            }
            for (int i = 0; i < data.Length && data[i] == 0; i++)
                result.Insert(0, '1');
            return result.ToString();
        }
    }
}
