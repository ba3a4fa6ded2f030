using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's charset setting of a component (CryptoBase.CodePageState): the same
	/// mode, charset and fallback charset as MailHeaderCodec, under the names its callers use.
	/// </summary>
	internal sealed class EncodingState
	{
		private readonly MailHeaderCodec codec;

		public EncodingState(bool detect)
		{
			codec = new MailHeaderCodec(detect);
		}

		public void UseMode(int mode) { codec.SetMode(mode); }
		public int Mode() { return codec.GetMode(); }
		public void UseCharsetSpec(string spec) { codec.ParseCharsetSpec(spec); }
		public string CharsetSpec() { return codec.GetCharsetSpec(); }
		public void SetEncodingName(string name) { codec.SetFallbackCharset(name); }
		public void SetDecodingName(string name) { codec.SetCharset(name); }

		/// <summary>The charset text is read in.</summary>
		public string ReadCharset() { return codec.GetCharset(); }
		/// <summary>The charset text is written in.</summary>
		public string WriteCharset() { return codec.GetFallbackCharset(); }
		public string GetName() { return codec.W(); }
		public Encoding GetEncoding() { string name = codec.GetCharset(); return name.Length == 0 ? Encoding.UTF8 : Encoding.GetEncoding(name); }

		public byte[] Encode(string text) { return codec.EncodeBytes(text); }
		public byte[] GetBytes(string text) { return codec.EncodeBytes(text); }
		public string Decode(byte[] data) { return codec.ToText(data); }
		public string GetString(byte[] data) { return codec.ToText(data); }
		public string GetString(byte[] data, int offset, int length) { return codec.DecodeBytes(data, offset, length); }

		/// <summary>A header line: the name prefix and the value, encoded and folded at maxLength.</summary>
		public string EncodeHeaderLine(string prefix, string value, int maxLength) { return codec.EncodeWithFallback(prefix, value, maxLength); }
		/// <summary>A header value with its encoded words decoded.</summary>
		public string DecodeHeader(string header) { return codec.DecodeHeader(header); }
	}
}
