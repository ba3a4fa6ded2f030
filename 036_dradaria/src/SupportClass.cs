using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;

/// <summary>
/// Conversions between the Java-style signed bytes of the tunnel code and .NET bytes, stream reading,
/// secure random numbers and a UDP client bound to a port.
/// </summary>
public class SupportClass
{
	/// <summary>Each character becomes one byte (ISO-8859-1).</summary>
	public static byte[] ToByteArray(string sourceString)
	{
		byte[] bytes = new byte[sourceString.Length];
		for (int i = 0; i < sourceString.Length; i++)
			bytes[i] = (byte) sourceString[i];
		return bytes;
	}

	public static byte[] ToByteArray(sbyte[] sbyteArray)
	{
		if (sbyteArray == null)
			return null;
		byte[] bytes = new byte[sbyteArray.Length];
		Buffer.BlockCopy(sbyteArray, 0, bytes, 0, sbyteArray.Length);
		return bytes;
	}

	public static sbyte[] ToSByteArray(byte[] byteArray)
	{
		if (byteArray == null)
			return null;
		sbyte[] sbytes = new sbyte[byteArray.Length];
		Buffer.BlockCopy(byteArray, 0, sbytes, 0, byteArray.Length);
		return sbytes;
	}

	public static char[] ToCharArray(byte[] byteArray)
	{
		char[] chars = new char[byteArray.Length];
		for (int i = 0; i < byteArray.Length; i++)
			chars[i] = (char) byteArray[i];
		return chars;
	}

	/// <summary>
	/// Reads up to count bytes into target at start; -1 at the end of the stream.
	/// </summary>
	public static int ReadInput(Stream sourceStream, sbyte[] target, int start, int count)
	{
		if (target.Length == 0)
			return 0;
		byte[] receiver = new byte[target.Length];
		int bytesRead = sourceStream.Read(receiver, start, count);
		if (bytesRead == 0)
			return -1;
		Buffer.BlockCopy(receiver, start, target, start, bytesRead);
		return bytesRead;
	}

	public static void WriteStackTrace(Exception throwable, TextWriter stream)
	{
		stream.Write(throwable.StackTrace);
		stream.Flush();
	}

	public class SecureRandomSupport
	{
		private readonly RandomNumberGenerator generator = new RNGCryptoServiceProvider();

		/// <summary>Fills the array with random bytes and hands it back as signed bytes.</summary>
		public sbyte[] NextBytes(byte[] randomnumbersarray)
		{
			generator.GetBytes(randomnumbersarray);
			return ToSByteArray(randomnumbersarray);
		}
	}

	public class UdpClientSupport : UdpClient
	{
		public UdpClientSupport(int port) : base(port)
		{
		}
	}
}
