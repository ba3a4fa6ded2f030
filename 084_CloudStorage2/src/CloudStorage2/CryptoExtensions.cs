/*
 * Small helpers: a count and a drain for ConcurrentBag, thin async read and write wrappers on
 * Stream, and an async hash that reads a stream in 32 KiB chunks.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal static class CryptoExtensions {	// extension & helper classes

		public static int GetBagCount<T>(this ConcurrentBag<T> bag)
		{
			return bag.Count;
		}

		public static void ClearBag<T>(this ConcurrentBag<T> bag)
		{
			// Takes and discards items until the bag reports empty.
			while (bag.Count > 0) {
				bag.TryTake(out T _);
			}
		}

		public static Task WriteBytesAsync(this Stream stream, byte[] buffer, int offset, int count)
		{
			return stream.WriteAsync(buffer, offset, count);
		}

		public static Task<int> ReadBytesAsync(this Stream stream, byte[] buffer, int offset, int count)
		{
			return stream.ReadAsync(buffer, offset, count);
		}

		public static async Task<byte[]> ComputeHashAsync(this HashAlgorithm algorithm, Stream input)
		{
			algorithm.Initialize();
			byte[] buffer = new byte[32768];
			int read;
			while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0) {
				algorithm.TransformBlock(buffer, 0, read, null, 0);
			}
			// An empty final block completes the hash, so an empty stream yields the hash of empty
			// input.
			algorithm.TransformFinalBlock(buffer, 0, 0);
			return algorithm.Hash;
		}
	}
}
