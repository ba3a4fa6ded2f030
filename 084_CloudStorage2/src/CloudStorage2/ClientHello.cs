using System;

namespace CloudStorage2
{
	internal sealed class ClientHello
	{
		public int Version = 0;

		public byte[] Random = CryptoProviderBase.emptyBytes;

		public byte[] SessionId = CryptoProviderBase.emptyBytes;

		public int[] CipherSuites = new int[0];

		public byte[] CompressionMethods = new byte[0];

		public ObjectList2 Extensions = new ObjectList2();

		public void Parse(byte[] a, int[] b)
		{
			PacketBuffer dW = new PacketBuffer(a, b[0], checked(a.Length - b[0]));
			ClientHello.EnsureAvailable(dW, 35);
			this.Version = dW.ReadUInt16();
			this.Random = dW.ReadBytes(32);
			int sessionIdLength = dW.ReadByte();
			ClientHello.EnsureAvailable(dW, checked(sessionIdLength + 2));
			this.SessionId = dW.ReadBytes(sessionIdLength);
			checked
			{
				int suitesLength = dW.ReadUInt16();
				ClientHello.EnsureAvailable(dW, suitesLength + 1);
				this.CipherSuites = new int[suitesLength / 2 - 1 + 1];
				int num = 0;
				int num2 = this.CipherSuites.Length - 1;
				int i = num;
				while (i <= num2)
				{
					this.CipherSuites[i] = (int)dW.ReadUInt16();
					i++;
				}
				int compressionLength = (int)dW.ReadByte();
				ClientHello.EnsureAvailable(dW, compressionLength);
				this.CompressionMethods = new byte[compressionLength - 1 + 1];
				int num3 = 0;
				int num4 = this.CompressionMethods.Length - 1;
				int j = num3;
				while (j <= num4)
				{
					this.CompressionMethods[j] = dW.ReadByte();
					j++;
				}
				if (dW.Remaining() >= 2)
				{
					int num5 = dW.ReadUInt16();
					ClientHello.EnsureAvailable(dW, num5);
					while (num5 > 0)
					{
						if (num5 < 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						TlsExtension2 extension = new TlsExtension2();
						extension.ExtensionType = dW.ReadUInt16();
						int extensionLength = dW.ReadUInt16();
						if (extensionLength > num5 - 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						extension.Data = dW.ReadBytes(extensionLength);
						this.Extensions.Add(extension);
						num5 = num5 - 2 - 2 - extension.Data.Length;
					}
				}
				b[0] += dW.GetPosition();
			}
		}

		private static void EnsureAvailable(PacketBuffer a, int b)
		{
			if (b < 0 || a.Remaining() < b)
			{
				throw new CodecException("Malformed handshake message.");
			}
		}

		public static TlsExtension2 FindExtension(ObjectList2 a, int b)
		{
			checked
			{
				TlsExtension2 result;
				for (int i = 0; i < a.Count; i++)
				{
					TlsExtension2 extension = (TlsExtension2)a[i];
					if (extension.ExtensionType == b)
					{
						result = extension;
						return result;
					}
				}
				result = null;
				return result;
			}
		}

		public int[] GetSupportedVersions()
		{
			checked
			{
				TlsExtension2 extension = ClientHello.FindExtension(this.Extensions, 43);
				int[] result;
				if (extension != null)
				{
					result = extension.GetSupportedVersionList();
				}
				else if (this.Version >= 771)
				{
					result = new int[]
					{
						771,
						770,
						769,
						768
					};
				}
				else if (this.Version == 770)
				{
					result = new int[]
					{
						770,
						769,
						768
					};
				}
				else if (this.Version == 769)
				{
					result = new int[]
					{
						769,
						768
					};
				}
				else if (this.Version == 768)
				{
					result = new int[]
					{
						768
					};
				}
				else
				{
					result = new int[0];
				}
				return result;
			}
		}
	}
}
