/*
 * Six message classes turn their fields into a frame payload and back, with the Http2Frame base
 * handling the rest of the frame. Each Serialize builds the payload in a PacketBuffer, then sets a
 * frame type from 4 to 9 and the payload, then calls base.Serialize, so the base sees both values.
 * Each Deserialize runs base.Deserialize first and then parses the payload the base kept.
 * PayloadMessage and ContainerMessage also decode their header block through
 * HeadersFrame.DecodeHeaders, using the MessageResolver passed to their constructor.
 */
using System;
using System.Security;

namespace CloudStorage2 {
	#region StatusMessage.cs

	/// <summary>
	/// The payload is a list of pairs: a 16-bit id from 1 to 6, then that field's 32-bit value. For
	/// example, with only secondValue set to 7, the payload is six bytes: id 2, then value 7.
	/// </summary>
	internal sealed class StatusMessage: Http2Frame {
		public int GetPayloadLength() { return firstValue; }

		public int GetFrameType() { return secondValue; }

		public int GetFlags() { return thirdValue; }

		public int GetStreamId() { return fourthValue; }

		public int GetPayload() { return fifthValue; }

		public int GetSixthValue() { return sixthValue; }

		public void SetThirdValue(int p) { thirdValue = p; }

		public void SetFourthValue(int p) { fourthValue = p; }

		/// <summary>
		/// This calls base.GetFlags because this class's own GetFlags returns thirdValue, not the
		/// frame flags.
		/// </summary>
		public bool IsFlagOneSet() { return (base.GetFlags() & (0x1)) == (0x1); }

		public void SetFlagOne() { SetFlags(base.GetFlags() | (0x1)); }

		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			// A field equal to -1 counts as unset and is left out, so a real value of -1 cannot be
			// sent and reads back as unset.
			if (!firstValue.Equals(-1)) {
				buf.WriteInt16(0x1);
				buf.WriteInt32(firstValue);
			}

			if (!secondValue.Equals(-1)) {
				buf.WriteInt16(0x2);
				buf.WriteInt32(secondValue);
			}

			if (!thirdValue.Equals(-1)) {
				buf.WriteInt16(0x3);
				buf.WriteInt32(thirdValue);
			}

			if (!fourthValue.Equals(-1)) {
				buf.WriteInt16(0x4);
				buf.WriteInt32(fourthValue);
			}

			if (!fifthValue.Equals(-1)) {
				buf.WriteInt16(0x5);
				buf.WriteInt32(fifthValue);
			}

			if (!sixthValue.Equals(-1)) {
				buf.WriteInt16(0x6);
				buf.WriteInt32(sixthValue);
			}

			// Serialize gets a fresh PacketBuffer each call, so calling it again rebuilds the
			// payload from the current fields.
			SetFrameType((int) 4);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			// The base. prefix is needed here because this class's GetPayload returns fifthValue
			// instead of the payload bytes.
			PacketBuffer buf = new PacketBuffer(base.GetPayload());
			while (buf.Remaining() > 0) {
				int id = buf.ReadInt16();
				switch (id) {
					case 0x1:
						firstValue = buf.ReadInt32();
						break;
					case 0x2:
						secondValue = buf.ReadInt32();
						break;
					case 0x3:
						thirdValue = buf.ReadInt32();
						break;
					case 0x4:
						fourthValue = buf.ReadInt32();
						break;
					case 0x5:
						fifthValue = buf.ReadInt32();
						break;
					case 0x6:
						sixthValue = buf.ReadInt32();
						break;
					default:
						// An unknown id still uses up its 4-byte value, so the pairs after it stay
						// aligned.
						buf.ReadInt32();
						break;
				}
			}
		}

		/// <summary>
		/// -1 marks a field that is missing from the payload.
		/// </summary>
		private int firstValue = -1, secondValue = -1, thirdValue = -1, fourthValue = -1, fifthValue = -1, sixthValue = -1;

	}
	#endregion
	#region PayloadMessage.cs

	internal sealed class PayloadMessage: Http2Frame {
		public ObjectList2 GetChildren() { return children; }

		public bool HasChildFlag() { return (GetFlags() & (int) 0x4) == (int) 0x4; }

		private int padLength = 0, dependency = 0;
		private byte[] headerBlock = null;
		private ObjectList2 children = new ObjectList2();
		private MessageResolver resolver = null;
		public PayloadMessage(MessageResolver aa) { resolver = aa; }

		/// <summary>
		/// The layout is: a pad-length byte only when padding is used, a 4-byte dependency, the
		/// header block, then padLength zero bytes.
		/// </summary>
		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			if (padLength > 0) {
				buf.WriteByteValue(padLength);
				// Flag 8 tells the reader that the first payload byte is the pad length.
				SetFlags(GetFlags() | 8);
			}

			buf.WriteInt32(dependency);
			buf.WriteBytes(headerBlock);
			if (padLength > 0) {
				buf.WriteBytes(new byte[padLength]);
			}

			SetFrameType((int) 5);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			PacketBuffer buf = new PacketBuffer(GetPayload());
			int dl = GetPayloadLength();
			// For example, with a payload length of 20, flag 8 set and a pad length of 5, dl is 20
			// - 1 - 5 = 14. That gives 4 bytes of dependency and a 10-byte header block, and the
			// trailing padding is never read.
			if ((GetFlags() & 8) == 8) {
				padLength = buf.ReadByte() & (int) 0xFF;
				dl = dl - 1 - padLength;
			}

			// Below 4 bytes there is no room for the dependency. Too much padding also makes dl
			// negative, and that is caught here too.
			if (dl < 4) {
				throw new FormatException("Invalid header frame length.");
			}

			dependency = buf.ReadInt32();
			this.headerBlock = buf.ReadBytes(dl - 4);
			// The decoded headers replace the children list.
			children = HeadersFrame.DecodeHeaders(headerBlock, 0, headerBlock.Length, resolver);
		}

	}
	#endregion
	#region BlobMessage.cs

	internal sealed class BlobMessage: Http2Frame {
		public void SetBlob(byte[] p) { blob = p; }
		public byte[] GetBlob() { return blob; }
		public bool IsFlagOneSet() { return (GetFlags() & 1) == 1; }
		public void SetFlagOne() { SetFlags(GetFlags() | 1); }
		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			// The payload is the blob bytes with nothing added.
			buf.WriteBytes(blob);
			SetFrameType(6);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			PacketBuffer buf = new PacketBuffer(GetPayload());
			blob = buf.ReadRemaining();

		}
		private byte[] blob = null;
	}
	#endregion

	#region SummaryMessage.cs

	internal sealed class SummaryMessage: Http2Frame {
		public int GetCode() { return code; }
		public int GetSize() { return size; }
		public byte[] GetPayload2() { return payload; }
		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			buf.WriteInt32(code);
			buf.WriteInt32(size);
			if (payload != null) buf.WriteBytes(payload);
			SetFrameType(7);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			PacketBuffer buf = new PacketBuffer(GetPayload());
			code = buf.ReadInt32();
			size = buf.ReadInt32();
			// payload stays null when no bytes follow, so an empty array that was sent reads back
			// as null.
			if (buf.Remaining() > 0) payload = buf.ReadRemaining();
		}

		private int code = 0, size = 0;
		private byte[] payload = null;

	}
	#endregion

	#region CodeMessage.cs

	internal sealed class CodeMessage: Http2Frame {
		public void SetValue(int v) { value = v; }
		public int GetValue() { return value; }

		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			// The whole payload is this one 32-bit value.
			buf.WriteInt32(value);
			SetFrameType(8);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			PacketBuffer buf = new PacketBuffer(GetPayload());
			value = buf.ReadInt32();
		}

		private int value = 0;
	}
	#endregion

	#region ContainerMessage.cs

	internal sealed class ContainerMessage: Http2Frame {
		public ObjectList2 GetItems() { return items; }

		public bool HasChildFlag() { return (GetFlags() & (int) 0x4) == (int) 0x4; }

		private byte[] headerBlock = null;
		private ObjectList2 items = new ObjectList2();
		private MessageResolver resolver = null;
		public ContainerMessage(MessageResolver h) { resolver = h; }

		public override byte[] Serialize() {
			PacketBuffer buf = new PacketBuffer();
			// Unlike PayloadMessage, this writes the header block with no dependency or padding.
			buf.WriteBytes(headerBlock);
			SetFrameType(9);
			SetPayload(buf.ToArray());
			return base.Serialize();
		}

		public override void Deserialize(byte[] data) {
			base.Deserialize(data);
			PacketBuffer buf = new PacketBuffer(GetPayload());
			headerBlock = buf.ReadRemaining();
			// The whole payload after the base frame is taken as the header block and decoded into
			// items.
			items = HeadersFrame.DecodeHeaders(headerBlock, 0, headerBlock.Length, resolver);
		}
	}
	#endregion
}
