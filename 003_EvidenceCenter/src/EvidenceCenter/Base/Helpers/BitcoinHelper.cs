/*
 * Builds Base58Check addresses in Bitcoin's pay-to-public-key-hash layout. A public key, which can
 * be derived from a private key by multiplying the curve generator, is hashed with Hash160. The
 * result gets a zero version byte in front and a 4-byte double-SHA-256 checksum on the end, and is
 * then Base58-encoded.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Math;

namespace EvidenceCenter.Base.Helpers
{
    public static class BitcoinHelper
    {
        private static readonly SHA256 sha256 = SHA256.Create();

        public static string GetStringAddressRepresentation(byte[] address)
        {
            if (address == null || address.Length == 0)
                return null;
            return Hash160ToBcAddress(address);
        }

        public static byte[] Hash256(byte[] data)
        {
            return sha256.ComputeHash(sha256.ComputeHash(data));
        }

        public static byte[] GetPublicKeyFromPrivate(byte[] privateKey, bool compressed = false)
        {
            // The private key bytes are read as an unsigned big-endian integer (sign 1);
            // compressed chooses the short point encoding from BouncyCastle's GetEncoded.
            return Secp256K1Curve.G.Multiply(new BigInteger(1, privateKey)).GetEncoded(compressed);
        }

        public static string PublicKeyToAddress(byte[] publicKey)
        {
            return Hash160ToBcAddress(Hash160.ComputeHash(publicKey));
        }

        public static string PublicKeyToAddressString(byte[] publicKey)
        {
            return Hash160ToBcAddress(Hash160.ComputeHash(publicKey));
        }

        private static string Hash160ToBcAddress(byte[] hash160)
        {
            // Payload is version byte 0 plus the hash, then the first four bytes of Hash256 over
            // that payload; a 20-byte hash gives 25 bytes before encoding.
            var ex = (new byte[] { 0 }).Concat(hash160).ToArray();
            var hash = Hash256(ex);
            return Base58Encoding.Encode(ex.Concat(hash.Take(4)).ToArray());
        }
    }
}
