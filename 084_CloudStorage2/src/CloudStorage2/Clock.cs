using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace CloudStorage2
{
	/// <summary>Time in milliseconds for timeouts and round-trip measures, and small helpers around it.</summary>
	internal static class Clock
	{
		private static readonly Stopwatch watch = Stopwatch.StartNew();

		/// <summary>Milliseconds on a clock that only moves forward.</summary>
		public static long MonotonicMilliseconds() { return watch.ElapsedMilliseconds + 1; }
		public static long Now() { return MonotonicMilliseconds(); }
		/// <summary>The wall-clock time in ticks.</summary>
		public static long GetTicks() { return DateTime.Now.Ticks; }

		public static void CopyArray(byte[] source, int sourceOffset, byte[] target, int targetOffset, int count)
		{
			Buffer.BlockCopy(source, sourceOffset, target, targetOffset, count);
		}

		/// <summary>A reader over the stream in the named charset, UTF-8 when none is named.</summary>
		public static StreamReader OpenReader(Stream stream, string charset)
		{
			Encoding encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
			return new StreamReader(stream, encoding);
		}
	}
}
