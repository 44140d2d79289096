/*
 * Exposes the parameters of the standard secp256k1 elliptic curve, taken from BouncyCastle's
 * named-curve table: the base point G, its order N and the prime of the underlying field. All
 * values are read once in the static constructor and then shared read-only.
 */
namespace EvidenceCenter.Base.Helpers
{
    using Org.BouncyCastle.Asn1.Sec;
    using Org.BouncyCastle.Math;
    using Org.BouncyCastle.Math.EC;

    public static class Secp256K1Curve
    {
        private static readonly ECPoint g;
        private static readonly BigInteger n;
        private static readonly BigInteger fieldSize;
        private static readonly BigInteger groupSize;

        static Secp256K1Curve()
        {
            var ecParams = SecNamedCurves.GetByName("secp256k1");
            g = ecParams.G;
            n = ecParams.N;
            fieldSize = ((FpCurve)ecParams.Curve).Q;
            // GroupSize holds the same order N as n under a second name. fieldSize is the prime Q
            // of the curve's field, obtained by casting the curve to FpCurve.
            groupSize = ecParams.N;
        }

        public static ECPoint G
        {
            get
            {
                return g;
            }
        }

        public static BigInteger N
        {
            get
            {
                return n;
            }
        }

        public static BigInteger FieldSize
        {
            get
            {
                return fieldSize;
            }
        }

        public static BigInteger GroupSize
        {
            get
            {
                return groupSize;
            }
        }
    }
}
