using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Encodes and decodes data in one of the numbered formats (1 base64, 2 quoted-printable,
	/// 3 URL, 8 hexadecimal, 14 base64url): a block given with SetInput/SetInputBytes and run with Process(1) decode or
	/// Process(2) encode (Encode() encodes), read back with GetOutput/GetOutputBytes; or a MIME body streamed from Source into Target
	/// (base64, quoted-printable, uuencode).
	/// </summary>
	internal sealed class CharsetConverter
	{
		public ContentStream Source;
		public ContentStream Target;
		private int format = 1;
		private int lineLength = 76;
		private bool wrapLines = true;
		private byte[] input = new byte[0];
		private byte[] output = new byte[0];

		public CharsetConverter(object owner, object syncObject)
		{
		}

		public void SetFormat(int value) { format = value; }
		public void SetLineLength(int value) { lineLength = value; }
		public void SetWrapLines(bool value) { wrapLines = value; }
		public void SetLineWrapping(bool value) { wrapLines = value; }

		public void SetInput(byte[] data) { input = data ?? new byte[0]; }
		public void SetInputBytes(byte[] data) { input = data ?? new byte[0]; }
		public void SetInput(byte[] data, int offset, int count) { input = ByteArrayHelper.CopyBytes(data, offset, count); }

		public byte[] GetOutput() { return output; }
		public byte[] GetOutputBytes() { return output; }

		/// <summary>1 decodes the input, 2 encodes it.</summary>
		public void Process(int action)
		{
			output = action == 1 ? ByteArrayHelper.DecodeFormat(format, input) : format == 1 ? ByteArrayHelper.Base64Lines(input, 0, input.Length, wrapLines, lineLength) : ByteArrayHelper.EncodeFormat(format, input, true);
		}

		public void Encode() { Process(2); }

		/// <summary>The data as hexadecimal digits.</summary>
		public static byte[] ToHex(byte[] data, bool upperCase)
		{
			return ByteArrayHelper.ToHexBytes(data, !upperCase);
		}

		/// <summary>The byte written as two hexadecimal digits at data[offset] (a %XX escape).</summary>
		public static byte ParseHexByte(byte[] data, int offset)
		{
			return (byte)Convert.ToInt32(Encoding.ASCII.GetString(data, offset, 2), 16);
		}

		// streaming: the whole of Source is read, converted and written to Target
		private byte[] ReadSource()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = Source.ReadInto(buffer)) > 0) all.Write(buffer, 0, read);
			return all.ToArray();
		}

		private async Task<byte[]> ReadSourceAsync()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = await Source.ReadIntoAsync(buffer)) > 0) all.Write(buffer, 0, read);
			return all.ToArray();
		}

		internal static byte[] DecodeBase64(byte[] data)
		{
			StringBuilder text = new StringBuilder();
			foreach (byte c in data) if (c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z' || c >= '0' && c <= '9' || c == '+' || c == '/') text.Append((char)c);
			while (text.Length % 4 != 0) text.Append('=');
			return Convert.FromBase64String(text.ToString());
		}

		private byte[] EncodeBase64(byte[] data)
		{
			format = 1;
			return ByteArrayHelper.Base64Lines(data, 0, data.Length, wrapLines, lineLength);
		}

		/// <summary>Uuencoded lines between "begin" and "end"; each line starts with its byte count.</summary>
		internal static byte[] DecodeUu(byte[] data)
		{
			MemoryStream result = new MemoryStream();
			string[] lines = Encoding.GetEncoding(28591).GetString(data).Replace("\r", "").Split('\n');
			bool inBody = false;
			foreach (string line in lines)
			{
				if (!inBody)
				{
					if (line.StartsWith("begin", StringComparison.Ordinal)) inBody = true;
					continue;
				}
				if (line.StartsWith("end", StringComparison.Ordinal) || line.Length == 0) break;
				int count = (line[0] - 32) & 63;
				if (count == 0) break;
				for (int k = 1, written = 0; written < count; k += 4)
				{
					int[] v = new int[4];
					for (int m = 0; m < 4; m++) v[m] = k + m < line.Length ? (line[k + m] - 32) & 63 : 0;
					byte[] three = { (byte)(v[0] << 2 | v[1] >> 4), (byte)(v[1] << 4 | v[2] >> 2), (byte)(v[2] << 6 | v[3]) };
					for (int m = 0; m < 3 && written < count; m++, written++) result.WriteByte(three[m]);
				}
			}
			return result.ToArray();
		}

		private bool ignoreInvalid;

		public void DecodeQuotedPrintableStream(bool ignoreInvalidEncoding) { byte[] r = ByteArrayHelper.DecodeQuotedPrintable(ReadSource(), ignoreInvalidEncoding); Target.WriteBytes(r, 0, r.Length); }
		public void DecodeBase64Stream() { byte[] r = DecodeBase64(ReadSource()); Target.WriteBytes(r, 0, r.Length); }
		public void ClearIgnoreInvalid() { ignoreInvalid = false; }
		public void DecodeUuStream() { byte[] r = DecodeUu(ReadSource()); Target.WriteBytes(r, 0, r.Length); }
		public void EncodeQuotedPrintableStream() { byte[] r = ByteArrayHelper.EncodeQuotedPrintable(ReadSource()); Target.WriteBytes(r, 0, r.Length); }
		public void EncodeBase64Stream() { byte[] r = EncodeBase64(ReadSource()); Target.WriteBytes(r, 0, r.Length); }

		public async Task DecodeQuotedPrintableStreamAsync(bool ignoreInvalidEncoding) { byte[] r = ByteArrayHelper.DecodeQuotedPrintable(await ReadSourceAsync(), ignoreInvalidEncoding); await Target.WriteBytesAsync(r, 0, r.Length); }
		public async Task DecodeBase64StreamAsync() { byte[] r = DecodeBase64(await ReadSourceAsync()); await Target.WriteBytesAsync(r, 0, r.Length); }
		public Task ClearIgnoreInvalidAsync() { ClearIgnoreInvalid(); return Task.FromResult(0); }
		public async Task DecodeUuStreamAsync() { byte[] r = DecodeUu(await ReadSourceAsync()); await Target.WriteBytesAsync(r, 0, r.Length); }
		public async Task EncodeQuotedPrintableStreamAsync() { byte[] r = ByteArrayHelper.EncodeQuotedPrintable(await ReadSourceAsync()); await Target.WriteBytesAsync(r, 0, r.Length); }
		public async Task EncodeBase64StreamAsync() { byte[] r = EncodeBase64(await ReadSourceAsync()); await Target.WriteBytesAsync(r, 0, r.Length); }
	}
}
