/*
 * Hashes a ContentStream asynchronously with an algorithm chosen by name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed class HashComputer
	{
		public static async Task<byte[]> ComputeHashAsync(string algorithm, ContentStream stream)
		{
			// A null or empty name returns null instead of throwing.
			if (algorithm == null || !(algorithm.Length > 0))
			{
				return null;
			}
			algorithm = algorithm.ToUpper(CultureInfo.InvariantCulture);
			// This runs after upper-casing, so "md5" becomes "MD5" and is refused in FIPS mode.
			if (CryptoProviderBase.useFipsCompliant && algorithm.StartsWith("MD", StringComparison.Ordinal))
			{
				throw new CryptographicException("Hash algorithm \"" + algorithm + "\" is not supported in FIPS compliance mode.");
			}
			try
			{
				HashAlgorithm hash = CryptoHelpers.CreateHashAlgorithm(algorithm);
				byte[] result = await CryptoExtensions.ComputeHashAsync(hash, (Stream)stream);
				return result;
			}
			catch (IOException ex)
			{
				// Only IOException is wrapped in CodecException; other exceptions pass through
				// unchanged.
				throw new CodecException(ex);
			}
		}
	}
}
