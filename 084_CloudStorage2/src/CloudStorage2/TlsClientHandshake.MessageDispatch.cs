/*
 * Reads one handshake message at a time: a one-byte type and a three-byte body length, then a body
 * that a per-type handler consumes from the same buffer. Most types first feed the whole message,
 * header included, to UpdateRecordHash and then call their handler. Types 15 and 20 call their
 * handler first and hash afterwards. Handlers read and change the shared pendingState, isTls13 and
 * handshakeMessages fields. The type-6 handler checks a single retry message, takes a two-byte
 * group id from its extension 51, and records it in pendingState before sending on.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl
	{
		private async Task ProcessHandshakeMessageAsync(PacketBuffer buffer)
		{
			// Saved before the header is read so that hashing and hex dumps can cover the message
			// from its type byte.
			int position = buffer.GetPosition();
			byte messageType = buffer.ReadByte();
			int bodyLength = buffer.ReadInt24();
			// The 4 counts the type byte plus the three length bytes. A 40-byte body gives a
			// 44-byte message.
			int messageLength = bodyLength + 4;
			switch (messageType)
			{
				case 0:
					await ProcessHelloRequestAsync(buffer, bodyLength);
					break;
				case 1:
					// Under TLS 1.3, once a retry has been recorded, handshakeMessages is kept so
					// the earlier messages stay in it. In every other case it starts empty.
					if (!(isTls13 && pendingState != null && pendingState.HelloRetryReceived))
					{
						handshakeMessages = new PacketBuffer();
					}
					UpdateRecordHash(messageType, buffer, position, messageLength);
					if (debugEnabled) LogHexDump("ClientHello", buffer.GetSegment(position, messageLength));
					await ProcessCertificateVerifyAsync(buffer, bodyLength);
					break;
				case 2:
					if (debugEnabled) LogHexDump("ServerHello", buffer.GetSegment(position, messageLength));
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await SendHandshakeAsync(buffer, bodyLength);
					break;
				case 4:
					if (debugEnabled) LogHexDump("NEW_SESSION_TICKET", buffer.GetSegment(position, messageLength));
					// Under TLS 1.3 this message is never passed to UpdateRecordHash.
					if (!isTls13)
					{
						UpdateRecordHash(messageType, buffer, position, messageLength);
					}
					// The handler's return value must equal the declared body length, or an alert
					// with code 50 is sent.
					int ticketLength = ProcessFinishedMessage(buffer, isTls13);
					if (ticketLength != bodyLength)
					{
						await SendPlainAlertAsync(50, "Invalid NEW_SESSION_TICKET length.");
					}
					break;
				case 6:
					if (debugEnabled) LogHexDump("Tls_1_3_HELLO_RETRY_REQUEST", buffer.GetSegment(position, messageLength));
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await ProcessServerKeyAsync(buffer, bodyLength);
					break;
				case 8:
					if (debugEnabled) LogHexDump("EncryptedExtensions", buffer.GetSegment(position, messageLength));
					UpdateRecordHash(messageType, buffer, position, messageLength);
					int actualLength = await ReadRecordsAsync(buffer);
					if (actualLength != bodyLength)
					{
						await SendPlainAlertAsync(50, "Invalid Encrypted Extensions length.");
					}
					break;
				case 11:
					if (debugEnabled) LogHexDump("CERTIFICATE", buffer.GetSegment(position, messageLength));
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await ReadCertificateAsync(buffer, bodyLength);
					break;
				case 12:
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await ReadKeyExchangeAsync(buffer, bodyLength);
					break;
				case 13:
					UpdateRecordHash(messageType, buffer, position, messageLength);
					if (isTls13)
					{
						await ReadCertificateAsync(buffer, bodyLength);
					}
					else
					{
						await SendSessionTicketAsync(buffer, bodyLength);
					}
					break;
				case 14:
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await SendErrorAsync(bodyLength);
					break;
				case 15:
					// The handler runs before this message is hashed, so it sees the hash state of
					// the earlier messages only.
					if (debugEnabled) LogHexDump("CERTIFICATE_VERIFY", buffer.GetSegment(position, messageLength));
					await ProcessCertificateVerifyAsync(buffer, bodyLength);
					UpdateRecordHash(messageType, buffer, position, messageLength);
					break;
				case 16:
					UpdateRecordHash(messageType, buffer, position, messageLength);
					await ReadFinishedMessageAsync(buffer, bodyLength);
					// Keys are derived only after this message is hashed and its body read.
					DeriveKeys(pendingState);
					break;
				case 20:
					if (debugEnabled) LogHexDump("FINISHED", buffer.GetSegment(position, messageLength));
					// As with type 15, the handler runs before this message enters the hash.
					await ReadHandshakeMessageAsync(buffer, bodyLength);
					UpdateRecordHash(messageType, buffer, position, messageLength);
					if (isTls13)
					{
						if (pendingState.ClientSide)
						{
							DeriveTls13Secrets(false);
							if (pendingState.ExtendedMaster)
							{
								await ReadClientHelloExtensionsAsync();
								await ReadSupportedVersionsAsync();
							}
							await SendCompletionAsync(pendingState);
						}
						RestoreSessionKeys(pendingState);
					}
					else if ((isClientMode && allowResume) || (!isClientMode && !allowResume))
					{
						await ReadClientCertificateAsync();
						await SendCompletionAsync(pendingState);
					}
					await WaitForClientAsync();
					if (isTls13 && !pendingState.ClientSide)
					{
						await SendChangeCipherAsync(true);
					}
					break;
				default:
					RaiseSslStatus("Unexpected Handshake message: " + messageType.ToString());
					break;
			}
		}


		private async Task ProcessServerKeyAsync(PacketBuffer reader, int expectedLength)
		{
			// Sets HelloRetryReceived, so a second retry message reaches the alert with code 10.
			if (pendingState.HelloRetryReceived)
			{
				await SendPlainAlertAsync(10, "HELLO_RETRY_REQUEST can only be sent once.");
			}
			pendingState.HelloRetryReceived = true;
			reader.ReadInt16();
			// Starts at 2 to count the two bytes just read. The bytes returned by ReadVectorList
			// are then added, and the total must equal the body length.
			int offset = 2;
			ObjectList2 extensionKeys = new ObjectList2();
			ObjectList2 extensionValues = new ObjectList2();
			offset += ReadVectorList(reader, 2, 2, 2, extensionKeys, extensionValues);
			if (offset != expectedLength)
			{
				await SendPlainAlertAsync(50, "Invalid length of HELLO_RETRY_REQUEST");
			}
			int groupId = 0;
			for (int index = 0; index < extensionKeys.Count; index++)
			{
				int extensionType = (int)extensionKeys[index];
				// Only the first extension of type 51 is used. Its first two bytes form a
				// big-endian id, so 0x01, 0x02 gives 258.
				if (extensionType == 51)
				{
					byte[] groupData = (byte[])extensionValues[index];
					groupId = groupData[0] & 255;
					groupId <<= 8;
					groupId |= groupData[1] & 255;
					break;
				}
			}
			// Zero stays when no extension 51 is present, or when its value is zero.
			if (groupId == 0)
			{
				await SendPlainAlertAsync(50, "Cannot find group id in HELLO_RETRY_REQUEST");
			}
			bool groupFound = false;
			// The id must match one of these names through TlsConstants.GetGroupId, or an alert
			// with code 50 is sent.
			string[] groupNames = StringUtil.SplitText("ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192", ",", true, false);
			for (int nameIndex = 0; nameIndex < groupNames.Length; nameIndex++)
			{
				string groupName = groupNames[nameIndex];
				int groupIdFromName = TlsConstants.GetGroupId(groupName);
				if (groupIdFromName == groupId)
				{
					groupFound = true;
					break;
				}
			}
			if (!groupFound)
			{
				await SendPlainAlertAsync(50, "Cannot find a matching group id in HELLO_RETRY_REQUEST, the selected groupid is: " + groupId.ToString());
			}
			// Stored on pendingState, and then SendServerFinishedAsync is called.
			pendingState.HelloRetryGroup = groupId;
			await SendServerFinishedAsync();
		}
	}
}
