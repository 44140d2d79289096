/*
 * Hashes input with SHA-256 and then RIPEMD-160, reusing one static instance of each under a lock
 * on the RIPEMD-160 object.
 */
using System.Security.Cryptography;

namespace EvidenceCenter.Base.Helpers
{
    public static class Hash160
    {
        static readonly RIPEMD160 Ripemd160 = RIPEMD160.Create();
        static readonly SHA256 Sha256 = SHA256.Create();

        public static byte[] ComputeHash(byte[] publicKey)
        {
            lock (Ripemd160)
            {
                return Ripemd160.ComputeHash(Sha256.ComputeHash(publicKey));
            }
        }
    }
}
