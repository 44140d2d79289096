using System;
using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Math;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AuthenticationMessages
{
	/// <summary>
	/// The host's RSA key for ADB authentication. It is made once and kept in the user's key store,
	/// so a phone that was told to always allow this computer knows it again.
	/// </summary>
	internal static class AdbAuthenticationKey
	{
		private const string KeyContainerName = "EvidenceCenter.AdbAuthenticationKey";
		private const int KeySize = 2048;
		private const int ModulusWords = KeySize / 32;

		private static readonly Lazy<string> publicKey = new Lazy<string>(CreatePublicKey);

		/// <summary>
		/// The public key as adb sends it: base64 of Android's RSAPublicKey structure, a space and
		/// "user@host".
		/// </summary>
		public static string PublicKey => publicKey.Value;

		private static string CreatePublicKey()
		{
			RSAParameters parameters;
			using (var rsa = new RSACryptoServiceProvider(KeySize, new CspParameters { KeyContainerName = KeyContainerName }))
			{
				rsa.PersistKeyInCsp = true;
				parameters = rsa.ExportParameters(false);
			}
			return Convert.ToBase64String(EncodeAndroidPublicKey(parameters)) + " " + Environment.UserName + "@" + Environment.MachineName;
		}

		/// <summary>
		/// Android's RSAPublicKey: modulus size in 32-bit words, -1/n mod 2^32, the modulus,
		/// R^2 mod n (R = 2^bits) and the exponent; words little-endian, least significant first.
		/// </summary>
		private static byte[] EncodeAndroidPublicKey(RSAParameters parameters)
		{
			var modulus = new BigInteger(1, parameters.Modulus);
			var exponent = new BigInteger(1, parameters.Exponent);
			var wordBase = BigInteger.One.ShiftLeft(32);
			var n0inv = wordBase.Subtract(modulus.Mod(wordBase).ModInverse(wordBase));
			var rr = BigInteger.One.ShiftLeft(KeySize * 2).Mod(modulus);

			using (var stream = new MemoryStream())
			using (var writer = new BinaryWriter(stream))
			{
				writer.Write(ModulusWords);
				writer.Write((uint)n0inv.LongValue);
				WriteWords(writer, modulus);
				WriteWords(writer, rr);
				writer.Write(exponent.IntValue);
				writer.Flush();
				return stream.ToArray();
			}
		}

		private static void WriteWords(BinaryWriter writer, BigInteger value)
		{
			var mask = BigInteger.One.ShiftLeft(32).Subtract(BigInteger.One);
			for (int i = 0; i < ModulusWords; i++)
				writer.Write((uint)value.ShiftRight(32 * i).And(mask).LongValue);
		}
	}
}
