/*
 * Parses a TLS ClientHello body into public fields and reports which protocol versions the client
 * offers. Parse reads through a PacketBuffer that starts at an offset held in a one-element array.
 * It checks each length prefix with EnsureAvailable before reading, then moves that offset past
 * the consumed bytes. GetSupportedVersions prefers the supported_versions extension (type 43),
 * found by FindExtension, and otherwise derives a list from the legacy Version field.
 */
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

		/// <summary>
		/// position is an in/out cursor: position[0] gives the start offset into data and, on
		/// success, is advanced by the number of bytes read; a length error throws CodecException
		/// before it is updated.
		/// </summary>
		public void Parse(byte[] data, int[] position)
		{
			PacketBuffer reader = new PacketBuffer(data, position[0], checked(data.Length - position[0]));
			// 35 bytes are 2 for the version, 32 for the random and 1 for the session id length.
			ClientHello.EnsureAvailable(reader, 35);
			this.Version = reader.ReadUInt16();
			this.Random = reader.ReadBytes(32);
			int sessionIdLength = reader.ReadByte();
			// The extra 2 bytes cover the cipher suite length field read next.
			ClientHello.EnsureAvailable(reader, checked(sessionIdLength + 2));
			this.SessionId = reader.ReadBytes(sessionIdLength);
			checked
			{
				int suitesLength = reader.ReadUInt16();
				// The extra 1 byte covers the compression method count that follows the suites.
				ClientHello.EnsureAvailable(reader, suitesLength + 1);
				// Each suite is 2 bytes, so a 6-byte list yields 3 entries.
				this.CipherSuites = new int[suitesLength / 2 - 1 + 1];
				int num = 0;
				int lastSuiteIndex = this.CipherSuites.Length - 1;
				int i = num;
				while (i <= lastSuiteIndex)
				{
					this.CipherSuites[i] = (int)reader.ReadUInt16();
					i++;
				}
				int compressionLength = (int)reader.ReadByte();
				ClientHello.EnsureAvailable(reader, compressionLength);
				this.CompressionMethods = new byte[compressionLength - 1 + 1];
				int num3 = 0;
				int lastMethodIndex = this.CompressionMethods.Length - 1;
				int j = num3;
				while (j <= lastMethodIndex)
				{
					this.CompressionMethods[j] = reader.ReadByte();
					j++;
				}
				// Extensions are optional; with fewer than 2 bytes left, the message ends after
				// the compression methods.
				if (reader.Remaining() >= 2)
				{
					int extensionsLength = reader.ReadUInt16();
					ClientHello.EnsureAvailable(reader, extensionsLength);
					while (extensionsLength > 0)
					{
						if (extensionsLength < 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						TlsExtension2 extension = new TlsExtension2();
						extension.ExtensionType = reader.ReadUInt16();
						int extensionLength = reader.ReadUInt16();
						if (extensionLength > extensionsLength - 4)
						{
							throw new CodecException("Malformed handshake message.");
						}
						extension.Data = reader.ReadBytes(extensionLength);
						this.Extensions.Add(extension);
						// Each extension consumes a 4-byte header plus its data, so a 9-byte block
						// holding one 5-byte extension drops to 0 and ends the loop.
						extensionsLength = extensionsLength - 2 - 2 - extension.Data.Length;
					}
				}
				position[0] += reader.GetPosition();
			}
		}

		private static void EnsureAvailable(PacketBuffer buffer, int count)
		{
			if (count < 0 || buffer.Remaining() < count)
			{
				throw new CodecException("Malformed handshake message.");
			}
		}

		/// <summary>
		/// Linear scan that returns the first extension of the given type, or null when none
		/// matches; ServerHello2 uses it too.
		/// </summary>
		public static TlsExtension2 FindExtension(ObjectList2 extensions, int extensionType)
		{
			checked
			{
				TlsExtension2 result;
				for (int i = 0; i < extensions.Count; i++)
				{
					TlsExtension2 extension = (TlsExtension2)extensions[i];
					if (extension.ExtensionType == extensionType)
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
					// Without the extension, the legacy version and every lower one down to 768
					// are assumed; 771 or any higher value yields 771, 770, 769, 768, and values
					// below 768 yield an empty list.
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
