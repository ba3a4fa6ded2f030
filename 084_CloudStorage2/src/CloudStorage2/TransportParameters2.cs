/*
 * Serializes and parses transport parameters as a sequence of entries, each an id followed by its
 * value or by length-prefixed bytes. Encode writes a random grease entry, the numeric limits,
 * optional flags and connection ids. Decode resets most numeric limits, then reads entries until
 * the buffer is empty and skips unknown ids by their length.
 */
namespace CloudStorage2
{
	internal sealed class TransportParameters2
	{
		public byte[] Encode()
		{
			PacketBuffer2 buffer = new PacketBuffer2();
			// The grease id and length are derived from GetVarIntSize, and the entry's body is
			// that many random bytes, so its content differs on every call.
			int greaseId = 27 + 31 * PacketHelpers.GetVarIntSize(100);
			int greaseLength = PacketHelpers.GetVarIntSize(16);
			buffer.WriteVarInt((long)greaseId);
			buffer.WriteVarInt((long)greaseLength);
			buffer.WriteBytes(CryptoHelpers.GenerateRandomBytes(greaseLength));
			buffer.WriteVarIntPair(5L, (long)this.InitialMaxStreamDataBidiLocal);
			buffer.WriteVarIntPair(6L, (long)this.InitialMaxStreamDataBidiRemote);
			buffer.WriteVarIntPair(7L, (long)this.InitialMaxStreamDataUni);
			buffer.WriteVarIntPair(4L, (long)this.InitialMaxData);
			buffer.WriteVarIntPair(8L, (long)this.InitialMaxStreamsBidi);
			buffer.WriteVarIntPair(9L, (long)this.InitialMaxStreamsUni);
			buffer.WriteVarIntPair(1L, (long)this.MaxIdleTimeout);
			buffer.WriteVarIntPair(3L, (long)this.MaxUdpPayloadSize);
			// MaxAckDelay is written only when it differs from 25, and AckDelayExponent only when
			// it differs from 3; omitted values never reach the peer.
			if (this.MaxAckDelay != 25)
			{
				buffer.WriteVarIntPair(11L, (long)this.MaxAckDelay);
			}
			if (this.AckDelayExponent != 3)
			{
				buffer.WriteVarIntPair(10L, (long)this.AckDelayExponent);
			}
			// Disabled migration is signalled by id 12 with a zero length and no value; Decode
			// rejects any other length.
			if (this.DisableActiveMigration)
			{
				buffer.WriteVarInt(12L);
				buffer.WriteVarInt(0L);
			}
			// The token is sent only when it is exactly 16 bytes long; any other length leaves it
			// out.
			if (this.StatelessResetToken.Length == 16)
			{
				buffer.WriteVarInt(2L);
				buffer.WriteVarInt(16L);
				buffer.WriteBytes(this.StatelessResetToken);
			}
			// Connection ids are sent only when non-empty, each prefixed by its length.
			if (this.OriginalDestinationConnectionId.Length != 0)
			{
				buffer.WriteVarInt(0L);
				buffer.WriteLengthPrefixedBytes(this.OriginalDestinationConnectionId);
			}
			buffer.WriteVarIntPair(14L, (long)this.ActiveConnectionIdLimit);
			if (this.InitialSourceConnectionId.Length != 0)
			{
				buffer.WriteVarInt(15L);
				buffer.WriteLengthPrefixedBytes(this.InitialSourceConnectionId);
			}
			return buffer.ToArray();
		}

		public void Decode(byte[] data)
		{
			PacketBuffer2 buffer = new PacketBuffer2(data);
			// Absent numeric limits decode as 0 and MaxUdpPayloadSize as 65527, not as the field
			// defaults. AckDelayExponent, MaxAckDelay, the migration flag and the connection ids
			// are not reset, so they keep their earlier values when absent.
			this.MaxIdleTimeout = 0;
			this.MaxUdpPayloadSize = 65527;
			this.InitialMaxData = 0;
			this.InitialMaxStreamDataBidiLocal = 0;
			this.InitialMaxStreamDataBidiRemote = 0;
			this.InitialMaxStreamDataUni = 0;
			this.InitialMaxStreamsBidi = 0;
			this.InitialMaxStreamsUni = 0;
			this.ActiveConnectionIdLimit = 0;
			while (buffer.Remaining() > 0L)
			{
				int id = (int)buffer.ReadVarInt();
				switch (id)
				{
				case 0:
					// Connection ids and the reset token are read as a varint length followed by
					// that many bytes.
					this.OriginalDestinationConnectionId = buffer.ReadBytes((int)buffer.ReadVarInt());
					break;
				case 1:
					this.MaxIdleTimeout = (int)buffer.ReadRemaining();
					break;
				case 2:
					this.StatelessResetToken = buffer.ReadBytes((int)buffer.ReadVarInt());
					break;
				case 3:
					this.MaxUdpPayloadSize = (int)buffer.ReadRemaining();
					break;
				case 4:
					this.InitialMaxData = (int)buffer.ReadRemaining();
					break;
				case 5:
					this.InitialMaxStreamDataBidiLocal = (int)buffer.ReadRemaining();
					break;
				case 6:
					this.InitialMaxStreamDataBidiRemote = (int)buffer.ReadRemaining();
					break;
				case 7:
					this.InitialMaxStreamDataUni = (int)buffer.ReadRemaining();
					break;
				case 8:
					this.InitialMaxStreamsBidi = (int)buffer.ReadRemaining();
					break;
				case 9:
					this.InitialMaxStreamsUni = (int)buffer.ReadRemaining();
					break;
				case 10:
					this.AckDelayExponent = (int)buffer.ReadRemaining();
					break;
				case 11:
					this.MaxAckDelay = (int)buffer.ReadRemaining();
					break;
				case 12:
					if (buffer.ReadVarInt() != 0L)
					{
						throw new CodecException(-1, "wrong length for disable_active_migration");
					}
					this.DisableActiveMigration = true;
					break;
				// Id 13 and every unknown id are skipped by reading their length and discarding
				// that many bytes.
				case 13:
					buffer.ReadBytes((int)buffer.ReadVarInt());
					break;
				case 14:
					this.ActiveConnectionIdLimit = (int)buffer.ReadRemaining();
					break;
				default:
					buffer.ReadBytes((int)buffer.ReadVarInt());
					break;
				}
			}
		}

		/// <summary>
		/// Lists every field by name; preferred_address is always printed as "(...)".
		/// </summary>
		public override string ToString()
		{
			return "original_destination_connection_id(" + PacketHelpers.ToHexString(this.OriginalDestinationConnectionId) + ") max_idle_timeout(" + this.MaxIdleTimeout.ToString() + ") stateless_reset_token(" + PacketHelpers.ToHexString(this.StatelessResetToken) + ") max_udp_payload_size(" + this.MaxUdpPayloadSize.ToString() + ") initial_max_data(" + this.InitialMaxData.ToString() + ") initial_max_stream_data_bidi_local(" + this.InitialMaxStreamDataBidiLocal.ToString() + ") initial_max_stream_data_bidi_remote(" + this.InitialMaxStreamDataBidiRemote.ToString() + ") initial_max_stream_data_uni(" + this.InitialMaxStreamDataUni.ToString() + ") initial_max_streams_bidi(" + this.InitialMaxStreamsBidi.ToString() + ") initial_max_streams_uni(" + this.InitialMaxStreamsUni.ToString() + ") ack_delay_exponent(" + this.AckDelayExponent.ToString() + ") max_ack_delay(" + this.MaxAckDelay.ToString() + ") disable_active_migration(" + this.DisableActiveMigration.ToString() + ") preferred_address(...) active_connection_id_limit(" + this.ActiveConnectionIdLimit.ToString() + ") initial_source_connection_id(" + PacketHelpers.ToHexString(this.InitialSourceConnectionId) + ") retry_source_connection_id(" + PacketHelpers.ToHexString(this.RetrySourceConnectionId) + ")";
		}

		/// <summary>
		/// These defaults are what Encode sends until they are changed; Decode overwrites only the
		/// fields it resets or reads.
		/// </summary>
		public byte[] OriginalDestinationConnectionId = CryptoProviderBase.emptyBytes;

		public int MaxIdleTimeout = 30000;

		public byte[] StatelessResetToken = CryptoProviderBase.emptyBytes;

		public int MaxUdpPayloadSize = 1252;

		public int InitialMaxData = 786432;

		public int InitialMaxStreamDataBidiLocal = 524288;

		public int InitialMaxStreamDataBidiRemote = 524288;

		public int InitialMaxStreamDataUni = 524288;

		public int InitialMaxStreamsBidi = 100;

		public int InitialMaxStreamsUni = 100;

		public int AckDelayExponent = 3;

		public int MaxAckDelay = 26;
		/// <summary>
		/// A read-only alias of MaxAckDelay.
		/// </summary>
		public int L { get { return MaxAckDelay; } }

		public bool DisableActiveMigration = false;

		public int PreferredAddress = 0;

		public int ActiveConnectionIdLimit = 4;

		public byte[] InitialSourceConnectionId = CryptoProviderBase.emptyBytes;

		public byte[] RetrySourceConnectionId = CryptoProviderBase.emptyBytes;
	}
}
