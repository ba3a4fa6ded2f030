/*
 * Parses a TLS ServerHello body and reports the negotiated version, cipher suite name and ALPN
 * protocols. Parse follows the same framing and in/out offset rules as ClientHello.Parse, but
 * reads a single suite and a single compression byte. The reporting methods look up extensions
 * with ClientHello.FindExtension, so a supported_versions or ALPN extension overrides or supplies
 * their values.
 */
using System;

namespace CloudStorage2
{
	internal sealed class ServerHello2
	{
		public int Version = 0;

		public byte[] Random = CryptoProviderBase.emptyBytes;

		public byte[] SessionId = CryptoProviderBase.emptyBytes;

		public int CipherSuite = 0;

		public byte CompressionMethod = 0;

		public ObjectList2 Extensions = new ObjectList2();

		public void Parse(byte[] b, int[] c)
		{
			PacketBuffer dW = new PacketBuffer(b, c[0], checked(b.Length - c[0]));
			ServerHello2.EnsureAvailable(dW, 35);
			this.Version = dW.ReadUInt16();
			this.Random = dW.ReadBytes(32);
			int sessionIdLength = dW.ReadByte();
			// The extra 3 bytes cover the 2-byte cipher suite and the 1-byte compression method
			// that follow the session id.
			ServerHello2.EnsureAvailable(dW, checked(sessionIdLength + 3));
			this.SessionId = dW.ReadBytes(sessionIdLength);
			this.CipherSuite = dW.ReadUInt16();
			this.CompressionMethod = dW.ReadByte();
			checked
			{
				if (dW.Remaining() >= 2)
				{
					int num = dW.ReadUInt16();
					ServerHello2.EnsureAvailable(dW, num);
					while (num > 0)
					{
						if (num < 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						TlsExtension2 extension = new TlsExtension2();
						extension.ExtensionType = dW.ReadUInt16();
						int extensionLength = dW.ReadUInt16();
						if (extensionLength > num - 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						extension.Data = dW.ReadBytes(extensionLength);
						this.Extensions.Add(extension);
						// Subtracts the 4-byte header and the data length, ending at exactly 0
						// when the lengths agree.
						num = num - 2 - 2 - extension.Data.Length;
					}
				}
				c[0] += dW.GetPosition();
			}
		}

		private static void EnsureAvailable(PacketBuffer a, int b)
		{
			if (b < 0 || a.Remaining() < b)
			{
				throw new CodecException("Malformed handshake message.");
			}
		}

		/// <summary>
		/// The supported_versions extension (43) holds the selected version and takes precedence
		/// over the legacy field, so a legacy 771 with an extension value of 772 yields 772.
		/// </summary>
		public int GetNegotiatedVersion()
		{
			TlsExtension2 b = ClientHello.FindExtension(this.Extensions, 43);
			int result;
			if (b != null)
			{
				result = b.GetSelectedVersion();
			}
			else
			{
				result = this.Version;
			}
			return result;
		}

		public string GetVersionName()
		{
			checked
			{
				string result;
				switch (this.GetNegotiatedVersion())
				{
				case 769:
					result = "TLS1.0";
					return result;
				case 770:
					result = "TLS1.1";
					return result;
				case 771:
					result = "TLS1.2";
					return result;
				case 772:
					result = "TLS1.3";
					return result;
				}
				if (this.GetNegotiatedVersion() == 768)
				{
					result = "SSL3.0";
				}
				else
				{
					// Unlisted values are shown as numbers, for example "Unknown (1234)".
					result = "Unknown (" + this.GetNegotiatedVersion().ToString() + ")";
				}
				return result;
			}
		}

		public string GetCipherSuiteName()
		{
			return CipherSuite2.GetSuiteNameById(this.CipherSuite);
		}

		/// <summary>
		/// Returns the ALPN (extension 16) names joined with commas, or an empty string when the
		/// server sent none.
		/// </summary>
		public string GetAlpnProtocols()
		{
			TlsExtension2 b = ClientHello.FindExtension(this.Extensions, 16);
			string result;
			if (b != null)
			{
				result = b.GetProtocolList();
			}
			else
			{
				result = "";
			}
			return result;
		}
	}
}
