using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Encodes and decodes data in one of the numbered formats (1 base64, 2 quoted-printable,
	/// 3 URL, 8 hexadecimal, 14 base64url): a block given with l/K/f and run with u(1) decode or
	/// u(2) encode (o() encodes), read back with M/i; or a MIME body streamed from B into hct
	/// (base64, quoted-printable, uuencode).
	/// </summary>
	internal sealed class CharsetConverter
	{
		public ContentStream B;
		public ContentStream hct;
		private int format = 1;
		private int lineLength = 76;
		private bool wrapLines = true;
		private byte[] input = new byte[0];
		private byte[] output = new byte[0];

		public CharsetConverter(object owner, object syncObject)
		{
		}

		public void o(int value) { format = value; }
		public void n(int value) { lineLength = value; }
		public void le(bool value) { wrapLines = value; }
		public void t(bool value) { wrapLines = value; }

		public void l(byte[] data) { input = data ?? new byte[0]; }
		public void K(byte[] data) { input = data ?? new byte[0]; }
		public void f(byte[] data, int offset, int count) { input = ByteArrayHelper.CopyBytes(data, offset, count); }

		public byte[] M() { return output; }
		public byte[] i() { return output; }

		/// <summary>1 decodes the input, 2 encodes it.</summary>
		public void u(int action)
		{
			output = action == 1 ? ByteArrayHelper.DecodeFormat(format, input) : format == 1 ? ByteArrayHelper.Base64Lines(input, 0, input.Length, wrapLines, lineLength) : ByteArrayHelper.EncodeFormat(format, input, true);
		}

		public void o() { u(2); }

		/// <summary>The data as hexadecimal digits.</summary>
		public static byte[] E(byte[] data, bool upperCase)
		{
			return ByteArrayHelper.ToHexBytes(data, !upperCase);
		}

		/// <summary>The byte written as two hexadecimal digits at data[offset] (a %XX escape).</summary>
		public static byte u(byte[] data, int offset)
		{
			return (byte)Convert.ToInt32(Encoding.ASCII.GetString(data, offset, 2), 16);
		}

		// streaming: the whole of B is read, converted and written to hct
		private byte[] ReadSource()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = B.ReadInto(buffer)) > 0) all.Write(buffer, 0, read);
			return all.ToArray();
		}

		private async Task<byte[]> ReadSourceAsync()
		{
			MemoryStream all = new MemoryStream();
			byte[] buffer = new byte[65536];
			int read;
			while ((read = await B.ReadIntoAsync(buffer)) > 0) all.Write(buffer, 0, read);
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

		public void lo(bool ignoreInvalidEncoding) { byte[] r = ByteArrayHelper.DecodeQuotedPrintable(ReadSource(), ignoreInvalidEncoding); hct.WriteBytes(r, 0, r.Length); }
		public void cf() { byte[] r = DecodeBase64(ReadSource()); hct.WriteBytes(r, 0, r.Length); }
		public void v() { ignoreInvalid = false; }
		public void Rc() { byte[] r = DecodeUu(ReadSource()); hct.WriteBytes(r, 0, r.Length); }
		public void Ro() { byte[] r = ByteArrayHelper.EncodeQuotedPrintable(ReadSource()); hct.WriteBytes(r, 0, r.Length); }
		public void cQ() { byte[] r = EncodeBase64(ReadSource()); hct.WriteBytes(r, 0, r.Length); }

		public async Task ln(bool ignoreInvalidEncoding) { byte[] r = ByteArrayHelper.DecodeQuotedPrintable(await ReadSourceAsync(), ignoreInvalidEncoding); await hct.WriteBytesAsync(r, 0, r.Length); }
		public async Task cL() { byte[] r = DecodeBase64(await ReadSourceAsync()); await hct.WriteBytesAsync(r, 0, r.Length); }
		public Task n() { v(); return Task.FromResult(0); }
		public async Task RR() { byte[] r = DecodeUu(await ReadSourceAsync()); await hct.WriteBytesAsync(r, 0, r.Length); }
		public async Task RQ() { byte[] r = ByteArrayHelper.EncodeQuotedPrintable(await ReadSourceAsync()); await hct.WriteBytesAsync(r, 0, r.Length); }
		public async Task ci() { byte[] r = EncodeBase64(await ReadSourceAsync()); await hct.WriteBytesAsync(r, 0, r.Length); }
	}
}
