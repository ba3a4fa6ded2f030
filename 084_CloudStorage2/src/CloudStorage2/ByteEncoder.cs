using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's encoder: the same numbered formats as CharsetConverter (1 base64,
	/// 2 quoted-printable, 3 URL, 8 hexadecimal, 14 base64url) for a block (W/SetInput, then
	/// b(1)/Decode or b(2), then f/GetOutput), or a MIME body streamed from pgl into pgm.
	/// </summary>
	internal sealed class ByteEncoder : IDisposable
	{
		public StreamAdapter pgl;
		public StreamAdapter pgm;
		private int format = 1;
		private int lineLength = 76;
		private bool strict = true;
		private byte[] input = new byte[0];
		private byte[] output = new byte[0];
		private readonly Dictionary<char, bool> urlChars = new Dictionary<char, bool>();

		public ByteEncoder(object owner, object syncObject)
		{
		}

		public void G(int value) { format = value; }
		public void SetFormat(int value) { format = value; }
		public void Q(int value) { lineLength = value; }
		public void SetStrict(bool value) { strict = value; }
		public void W(byte[] data) { input = data ?? new byte[0]; }
		public void SetInput(byte[] data) { input = data ?? new byte[0]; }
		public byte[] f() { return output; }
		public byte[] GetOutput() { return output; }

		/// <summary>In URL encoding, the char is always escaped (true) or left as it is (false).</summary>
		public void E(char c, bool escape) { urlChars[c] = escape; }

		/// <summary>1 decodes the input, 2 encodes it.</summary>
		public void b(int action)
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

		public void Decode() { b(1); }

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
		public static byte H(byte[] data, int offset) { return CharsetConverter.u(data, offset); }

		/// <summary>The data as hexadecimal digits.</summary>
		public static byte[] P(byte[] data, bool upperCase) { return CharsetConverter.E(data, upperCase); }

		// streaming: the whole of pgl is read, converted and written to pgm
		private byte[] ReadSource()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = pgl.Read(buffer)) > 0) all.Write(buffer, 0, read);
			return all.ToArray();
		}

		private void Write(byte[] data) { pgm.LO(data, 0, data.Length); }

		public void WG(bool ignoreInvalidEncoding) { Write(ByteArrayHelper.DecodeQuotedPrintable(ReadSource(), ignoreInvalidEncoding)); }
		public void ok() { Write(CharsetConverter.DecodeBase64(ReadSource())); }
		public void X() { }
		public void oJ() { Write(CharsetConverter.DecodeUu(ReadSource())); }
		public void oU() { Write(ByteArrayHelper.EncodeQuotedPrintable(ReadSource())); }
		public void oV() { byte[] data = ReadSource(); Write(ByteArrayHelper.Base64Lines(data, 0, data.Length, true, lineLength)); }

		public void Dispose()
		{
			pgl = null;
			pgm = null;
		}
	}
}
