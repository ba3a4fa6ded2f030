using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's encoder: the same numbered formats as CharsetConverter (1 base64,
	/// 2 quoted-printable, 3 URL, 8 hexadecimal, 14 base64url) for a block (PutInput/SetInput, then
	/// Transform(1)/Decode or Transform(2), then Output/GetOutput), or a MIME body streamed from Source into Target.
	/// </summary>
	internal sealed class ByteEncoder : IDisposable
	{
		public StreamAdapter Source;
		public StreamAdapter Target;
		private int format = 1;
		private int lineLength = 76;
		private bool strict = true;
		private byte[] input = new byte[0];
		private byte[] output = new byte[0];
		private readonly Dictionary<char, bool> urlChars = new Dictionary<char, bool>();

		public ByteEncoder(object owner, object syncObject)
		{
		}

		public void UseFormat(int value) { format = value; }
		public void SetFormat(int value) { format = value; }
		public void SetLineLength(int value) { lineLength = value; }
		public void SetStrict(bool value) { strict = value; }
		public void PutInput(byte[] data) { input = data ?? new byte[0]; }
		public void SetInput(byte[] data) { input = data ?? new byte[0]; }
		public byte[] Output() { return output; }
		public byte[] GetOutput() { return output; }

		/// <summary>In URL encoding, the char is always escaped (true) or left as it is (false).</summary>
		public void SetUrlEscape(char c, bool escape) { urlChars[c] = escape; }

		/// <summary>1 decodes the input, 2 encodes it.</summary>
		public void Transform(int action)
		{
			if (action == 1)
			{
				output = format == 2 ? ByteArrayHelper.DecodeQuotedPrintable(input, !strict) : ByteArrayHelper.DecodeFormat(format, input);
				return;
			}
			byte[] encoded = format == 1 ? ByteArrayHelper.Base64Lines(input, 0, input.Length, true, lineLength) : ByteArrayHelper.EncodeFormat(format, input, true);
			if (format == 3) encoded = ApplyUrlChars(encoded);
			output = encoded;
		}

		public void Decode() { Transform(1); }

		private byte[] ApplyUrlChars(byte[] encoded)
		{
			string text = Encoding.ASCII.GetString(encoded);
			foreach (KeyValuePair<char, bool> entry in urlChars)
			{
				if (entry.Value || entry.Key > 127) continue;
				text = text.Replace("%" + ((int)entry.Key).ToString("X2"), entry.Key.ToString());
			}
			return Encoding.ASCII.GetBytes(text);
		}

		/// <summary>The byte written as two hexadecimal digits at data[offset] (a %XX escape).</summary>
		public static byte HexByteAt(byte[] data, int offset) { return CharsetConverter.ParseHexByte(data, offset); }

		/// <summary>The data as hexadecimal digits.</summary>
		public static byte[] ToHex(byte[] data, bool upperCase) { return CharsetConverter.ToHex(data, upperCase); }

		// streaming: the whole of Source is read, converted and written to Target
		private byte[] ReadSource()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = Source.Read(buffer)) > 0) all.Write(buffer, 0, read);
			return all.ToArray();
		}

		private void Write(byte[] data) { Target.LO(data, 0, data.Length); }

		public void DecodeQuotedPrintableStream(bool ignoreInvalidEncoding) { Write(ByteArrayHelper.DecodeQuotedPrintable(ReadSource(), ignoreInvalidEncoding)); }
		public void DecodeBase64Stream() { Write(CharsetConverter.DecodeBase64(ReadSource())); }
		public void X() { }
		public void DecodeUuStream() { Write(CharsetConverter.DecodeUu(ReadSource())); }
		public void EncodeQuotedPrintableStream() { Write(ByteArrayHelper.EncodeQuotedPrintable(ReadSource())); }
		public void EncodeBase64Stream() { byte[] data = ReadSource(); Write(ByteArrayHelper.Base64Lines(data, 0, data.Length, true, lineLength)); }

		public void Dispose()
		{
			Source = null;
			Target = null;
		}
	}
}
