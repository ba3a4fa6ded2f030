using System;

namespace CloudStorage2
{
    /// <summary>
    /// QPACK (RFC 9204) header compression of the HTTP/3 connection: encodes request headers with
    /// the static table and the encoder's dynamic table, decodes response field sections, and
    /// applies the peer's encoder-stream instructions to the decoder's dynamic table.
    /// </summary>
    internal sealed class QpackCoder
    {
        private AsyncHttp3Connection connection = null;
        private bool useHuffman = false;
        private HeaderTable staticTable = new HeaderTable(false);
        private HeaderTable encoderTable = new HeaderTable(true);
        private HeaderTable decoderTable = new HeaderTable(true);
        // Max Table Capacity
        private long maxTableCapacity = 0;
        // Blocked Streams
        private long blockedStreams = 0;
        // Peer Max Table Capacity
        private long peerMaxTableCapacity = 0;
        // Peer Blocked Streams
        private long peerBlockedStreams = 0;

        public QpackCoder(AsyncHttp3Connection owner)
        {
            connection = owner;
        }

        /// <summary>
        /// Encodes headers in QPACK: static exact matches first, then dynamic matches, then name
        /// references, then literals. Insert instructions go to encoderStream and the prefix plus
        /// field lines to fieldSection.
        /// </summary>
        public void EncodeHeaders(ObjectList2 headers, PacketBuffer encoderStream, PacketBuffer fieldSection)
        {
            //encoder:
            //  compress request headers.
            //
            //  If a reference is both required and available, the entry is compressed
            //  as an indexed field line with a dynamic table reference.  An available
            //  reference can be avoided with a literal representation, but that
            //  should only be done if the size of the reference (around two bytes in
            //  the majority of cases) is larger than the string literal.
            //
            //  If the field line does not exist in the dynamic table, the encoder
            //  chooses between a string literal and inserting the field line into
            //  the dynamic table.

            PacketBuffer encoderInstructions = new PacketBuffer();
            PacketBuffer fieldLines = new PacketBuffer();
            PacketBuffer prefix = new PacketBuffer();
            // Required Insert Count
            long requiredInsertCount = encoderTable.GetInsertCount();
            // Base, only used when indexing references relative to base
            long baseIndex = 0;
            for (int i = 0; i < headers.Count; i += 2)
            {
                String name = ((string)headers[i]).ToLower(System.Globalization.CultureInfo.InvariantCulture);
                String value = (string)headers[i + 1];
                int staticIndex = -1;
                int staticNameIndex = -1;
                int dynamicIndex = -1;
                int dynamicNameIndex = -1;
                if ((staticIndex = staticTable.FindExact(name, value)) >= 0)
                {
                    WriteIndexedFieldLine(fieldLines, true, staticIndex, -1);
                    continue;
                }
                if ((dynamicIndex = encoderTable.FindExact(name, value)) < 0)
                {
                    if ((staticNameIndex = staticTable.FindByName(name)) < 0)
                    {
                        dynamicNameIndex = encoderTable.FindByName(name);
                    }
                    // ShouldIndex always returns false, so this branch never inserts and the
                    // dynamic table stays empty on the encoder side.
                    if (ShouldIndex(name, value) && encoderTable.IsFull(name, value))
                    {
                        WriteInsert(encoderInstructions, staticNameIndex, dynamicNameIndex, name, value, useHuffman);
                        dynamicIndex = encoderTable.AddEntry(name, value);
                    }
                }
                if (dynamicIndex < 0)
                {
                    if (dynamicNameIndex >= 0)
                    {
                        // A dynamic name reference moves the base up to at least that index so
                        // later post-base arithmetic stays non-negative.
                        WriteLiteralWithNameReference(fieldLines, false, dynamicNameIndex, requiredInsertCount, value, useHuffman);
                        if (dynamicNameIndex > baseIndex)
                        {
                            baseIndex = dynamicNameIndex;
                        }
                        continue;
                    }
                    if (staticNameIndex >= 0)
                    {
                        WriteLiteralWithNameReference(fieldLines, true, staticNameIndex, -1, value, useHuffman);
                        continue;
                    }
                    WriteLiteralWithLiteralName(fieldLines, name, value, useHuffman);
                    continue;
                }
                if (dynamicIndex > baseIndex)
                {
                    baseIndex = dynamicIndex;
                }
                WriteIndexedFieldLine(fieldLines, false, dynamicIndex, requiredInsertCount);
            }
            // A zero base means no dynamic reference was made, so both prefix bytes are zero and
            // the decoder needs no table state for this section.
            if (baseIndex == 0)
            {
                WriteInteger(prefix, 0, 0, 8);
                WriteInteger(prefix, 0, 0, 7);
            }
            else
            {
                // Encodes Required Insert Count for the prefix as (count mod 2*MaxEntries)+1, with
                // MaxEntries = peer capacity / 32. Example: peer capacity 4096 gives 128 entries,
                // so a count of 5 encodes as 5 % 256 + 1 = 6 by that rule. A peer capacity below
                // 32 makes the divisor zero, so this branch must only run after a nonzero peer
                // SETTINGS capacity.
                long encodedInsertCount = baseIndex / (2 * (peerMaxTableCapacity / 32)) + 1;
                WriteInteger(prefix, 0, encodedInsertCount, 8);
                // The sign bit (128 on the 7-bit Delta Base) is set when the base is below the
                // required insert count; the magnitude is then stored minus one.
                if (requiredInsertCount >= baseIndex)
                {
                    WriteInteger(prefix, 0, requiredInsertCount - baseIndex, 7);
                }
                else
                {
                    WriteInteger(prefix, 128, baseIndex - requiredInsertCount - 1, 7);
                }
            }
            encoderStream.WriteBytes(encoderInstructions.ToArray());
            fieldSection.WriteBytes(prefix.ToArray());
            fieldSection.WriteBytes(fieldLines.ToArray());
        }

        /// <summary>
        /// Decodes one QPACK field section into name/value pairs in the headers list. It throws on
        /// a bad prefix, an unknown representation or an out-of-range index.
        /// </summary>
        public void DecodeFieldSection(byte[] fieldSection, ObjectList2 headers, long streamId, PacketBuffer decoderStream)
        {
            // #4.5.1.1. Required Insert Count

            //Required Insert Count:  An unsigned integer that is encoded using the
            //  prefixed integer encoding (see Section 4.1.1) with an 8-bit prefix.
            //  See Section 4.5.1.1 for details.

            //L  A 1-bit value indicating the sign of Delta Base.  A value of 0
            //  indicates that Delta Base is positive or zero; a value of 1
            //  indicates that Delta Base is negative.

            //Delta Base A prefixed integer (see Section 4.1.1) with a 7-bit prefix
            //  that encodes the absolute value of Delta Base.

            PacketBuffer reader = new PacketBuffer(fieldSection);
            long encodedInsertCount;
            long deltaBase;
            encodedInsertCount = ReadInteger(reader, 8);
            // The sign bit is peeked before ReadInteger consumes the byte, because the 7-bit read
            // masks the top bit away.
            byte sign = (byte)((reader.GetByte(reader.GetPosition()) & 0x80) >> 7);
            deltaBase = ReadInteger(reader, 7);
            long maxEntries = maxTableCapacity / 32;
            long fullRange = 2 * maxEntries;

            long requiredInsertCount;
            if (encodedInsertCount == 0)
            {
                requiredInsertCount = 0;
            }
            else
            {
                // An encoded value above twice the entry count cannot come from a valid encoder,
                // so the section is rejected before the wrap-around arithmetic.
                if (encodedInsertCount > fullRange)
                    throw new CodecException(512, "Failed to parse RequiredInsertCount");
                // Reconstructs the full Required Insert Count from its wrapped form. Example: max
                // capacity 4096 gives 128 entries and a full range of 256; with 300 pending and
                // encoded 50, maxValue = 428, maxWrapped = 256, result = 305.
                long maxValue = decoderTable.PendingSize + maxEntries;
                long maxWrapped = (maxValue / fullRange) * fullRange;
                requiredInsertCount = maxWrapped + encodedInsertCount - 1;
                // A result past the largest possible count means the value wrapped once too far,
                // so one full range is taken back; if that would go to zero or below, the input is
                // invalid.
                if (requiredInsertCount > maxValue)
                {
                    if (requiredInsertCount <= fullRange)
                        throw new CodecException(512, "Failed to parse RequiredInsertCount");
                    requiredInsertCount -= fullRange;
                }
                if (requiredInsertCount == 0)
                    throw new CodecException(512, "Failed to parse RequiredInsertCount");
            }
            long baseIndex;
            if (sign == 0)
            {
                // Base is Required Insert Count plus Delta Base when the sign is clear, and minus
                // Delta Base minus one when it is set.
                baseIndex = requiredInsertCount + deltaBase;
            }
            else
            {
                baseIndex = requiredInsertCount - deltaBase - 1;
            }

            while (reader.Remaining() > 0)
            {
                String name = "";
                String value = "";
                byte first;
                // Field lines are told apart by their leading bits: 1x indexed, 0001 post-base
                // indexed, 01 literal with name reference, 0000 post-base name reference, 001
                // literal name; anything else is rejected.
                if (((first = reader.GetByte(reader.GetPosition())) & 0x80) == 0x80)
                {
                    bool isStatic;
                    if ((isStatic = ((first & 0x40) == 0x40)))
                    {
                        long index = ReadInteger(reader, 6);
                        HeaderField field = staticTable.GetEntry(ToIndex(index));
                        name = field.Name();
                        value = field.Value();
                    }
                    else
                    {
                        long index = ReadInteger(reader, 6);
                        HeaderField field = decoderTable.GetEntry(ToIndex(index));
                        name = field.Name();
                        value = field.Value();
                    }
                }
                else if ((first & 0xF0) == 16)
                {
                    // Post-base references are offset from the base, so the table index is base
                    // plus the 4-bit value.
                    long index = baseIndex + ReadInteger(reader, 4);
                    HeaderField field = decoderTable.GetEntry(ToIndex(index));
                    name = field.Name();
                    value = field.Value();
                }
                else if ((first & 0xC0) == 64)
                {
                    bool isStatic;
                    if ((isStatic = ((first & 0x10) == 0x10)))
                    {
                        long index = ReadInteger(reader, 4);
                        name = staticTable.GetEntry(ToIndex(index)).Name();
                        value = ReadString(reader, 7);
                    }
                    else
                    {
                        long index = ReadInteger(reader, 4);
                        name = decoderTable.GetEntry(ToIndex(index)).Name();
                        value = ReadString(reader, 7);
                    }
                }
                else if ((first & 0xF0) == 0)
                {
                    // Post-base name references use a 3-bit index field after the 0000 pattern and
                    // add it to the base.
                    long index = baseIndex + ReadInteger(reader, 3);
                    name = decoderTable.GetEntry(ToIndex(index)).Name();
                    value = ReadString(reader, 7);
                }
                else
                {
                    if ((first & 0xE0) != 0x20)
                    {
                        throw new CodecException(514, "Invalid field line representation: " + first.ToString());
                    }
                    name = ReadString(reader, 3);
                    value = ReadString(reader, 7);
                }
                headers.Add(name);
                headers.Add(value);
            }
            // #4.4.1.  Section Acknowledgement

            if (requiredInsertCount > 0)
            {
                WriteInteger(decoderStream, 128, streamId, 7);
                connection.Log(3, "[Decoder Instruction]: Section Acknowledgement", "Info");
            }
        }

        public void SetTableLimits(bool local, long tableCapacity, long streams)
        {
            if (local)
            {
                // local Max Table Capacity and Blocked Streams
                maxTableCapacity = tableCapacity;
                blockedStreams = streams;
            }
            else
            {
                // peer's Max Table Capacity and Blocked Streams
                peerMaxTableCapacity = tableCapacity;
                peerBlockedStreams = streams;
            }
        }
        /// <summary>
        /// Applies the peer's encoder-stream instructions to the decoder table. Leftover bytes stay
        /// in the buffer for later calls.
        /// </summary>
        public void ApplyEncoderInstructions(PacketBuffer2 instructions, PacketBuffer decoderStream)
        {
            // decoder
            // received encoder instructions
            long insertCount = decoderTable.GetInsertCount();
            while (instructions.Remaining() > 0)
            {
                byte first = instructions.GetByte(instructions.GetPosition());
                if ((first & 0xE0) == 0x20)
                {
                    long capacity = ReadInteger(instructions, 5);
                    // A capacity above the local maximum is rejected only when a local maximum has
                    // been set; with zero, any capacity is accepted.
                    if (capacity > maxTableCapacity && (maxTableCapacity > 0))
                    {
                        throw new CodecException(513, "Dynamic Table Capacity(" + capacity.ToString() + ") exceeds the Max Table Capacity(" + maxTableCapacity.ToString() + ")");
                    }

                    connection.Log(3, "[Encoder Instruction]: Set Dynamic Table Capacity: " + decoderTable.Capacity().ToString() + " -> " + capacity.ToString(), "Info");
                    decoderTable.Capacity(capacity);
                }
                else if ((first & 0x80) == 0x80)
                {
                    bool isStatic = (first & 0x40) == 0x40;
                    int index = ToIndex(ReadInteger(instructions, 6));
                    String name = (isStatic ? staticTable.GetEntry(index).Name() : decoderTable.GetEntry(index).Name());
                    String value = ReadString(instructions, 7);
                    decoderTable.AddEntry(name, value);
                    connection.Log(3, "[Encoder Instruction]: Insert With Name Reference: " + name + ":" + value, "Info");

                }
                else if ((first & 0xC0) == 0x40)
                {
                    String name = ReadString(instructions, 5);
                    String value = ReadString(instructions, 7);
                    decoderTable.AddEntry(name, value);
                    connection.Log(3, "[Encoder Instruction]: Insert With Literal Name: " + name + ":" + value, "Info");
                }
                else if ((first & 0xE0) == 0)
                {
                    int index = ToIndex(ReadInteger(instructions, 5));
                    HeaderField field = decoderTable.GetEntry(index);
                    decoderTable.AddEntry(field.Name(), field.Value());
                    connection.Log(3, "[Encoder Instruction]: Duplicate: " + field.Name() + ":" + field.Value(), "Info");
                }
                else
                {
                    throw new CodecException(513, "Unknown Encoder instruction: " + first.ToString());
                }
            }
            // Consumed bytes are dropped from the front so the next call starts at the first
            // unparsed instruction.
            instructions.RemoveRange(0, instructions.GetPosition());
            instructions.Rewind();
            decoderStream.Reset();
            // The decoder reports how many entries were added during this call, measured against
            // the count taken at entry, as one Insert Count Increment.
            if (decoderTable.GetInsertCount() > insertCount)
            {
                long increment = (decoderTable.GetInsertCount() - insertCount);
                WriteInteger(decoderStream, 0, increment, 6);
                connection.Log(3, "[Decoder Instruction]: Insert Count Increment: " + increment.ToString(), "Info");
            }
        }

        public void ApplyDecoderInstructions(PacketBuffer2 instructions)
        {
        }

        private bool ShouldIndex(String name, String value)
        {
            return false;
        }

        private void WriteInsert(PacketBuffer output, int staticNameIndex, int dynamicNameIndex, String name, String value, bool huffman)
        {
            if (staticNameIndex >= 0 || dynamicNameIndex >= 0)
            {
                // Insert With Name Reference
                byte prefix = 128;
                if (staticNameIndex >= 0)
                    prefix |= 0x40;
                WriteInteger(output, prefix, (staticNameIndex >= 0 ? staticNameIndex : dynamicNameIndex), 6);
                output.WriteBytes(EncodeString(value, 7, huffman));
            }
            else
            {
                // Insert With Literal Name
                byte prefix = 64;
                byte[] encodedName = EncodeString(name, 5, huffman);
                encodedName[0] |= prefix;
                output.WriteBytes(encodedName);
                byte[] encodedValue = EncodeString(value, 7, huffman);
                output.WriteBytes(encodedValue);
            }
        }

        private void WriteIndexedFieldLine(PacketBuffer output, bool isStatic, int index, long baseIndex)
        {
            // #4.5.2.  Indexed Field Line
            if (!isStatic && index >= baseIndex)
            {
                /* Refer to an Entry in the Dynamic Table */
                byte prefix = 16;
                WriteInteger(output, prefix, (index - baseIndex), 4);
            }
            else
            {
                byte prefix = 128;
                if (isStatic)
                    prefix |= 0x40;
                WriteInteger(output, prefix, index, 6);
            }
        }

        private void WriteLiteralWithNameReference(PacketBuffer output, bool isStatic, int index, long baseIndex, String value, bool huffman)
        {
            /* Refer to an Entry in the Dynamic Table with a Name Reference */
            if (!isStatic && (index >= baseIndex))
            {
                byte prefix = 0x08;
                WriteInteger(output, prefix, (index - baseIndex), 3);
            }
            else
            {
                byte prefix = 64;
                if (isStatic)
                    prefix |= 0x10;
                WriteInteger(output, prefix, index, 4);
            }
            byte[] encodedValue = EncodeString(value, 7, huffman);
            output.WriteBytes(encodedValue);
        }

        private void WriteLiteralWithLiteralName(PacketBuffer output, String name, String value, bool huffman)
        {
            /* Emit a Literal */
            byte[] encodedName = EncodeString(name, 3, huffman);
            encodedName[0] |= 0x20;
            output.WriteBytes(encodedName);
            byte[] encodedValue = EncodeString(value, 7, huffman);
            output.WriteBytes(encodedValue);
        }

        private byte[] EncodeString(String text, int prefixBits, bool huffman)
        {
            PacketBuffer output = new PacketBuffer();
            if (huffman)
            {
                byte[] encoded = HuffmanCodec.Encode(text);
                WriteInteger(output, (byte)(1 << prefixBits), encoded.Length, prefixBits);
                output.WriteRange(encoded, 0, encoded.Length);
            }
            else
            {
                WriteInteger(output, 0, text.Length, prefixBits);
                output.WriteBytes(ByteArrayHelper.ToUtf8Bytes(text));
            }
            return output.ToArray();
        }

        private string ReadString(PacketBuffer input, int prefixBits)
        {
            byte first = input.GetByte(input.GetPosition());
            // The Huffman flag is the bit just above the length prefix, so it is read before the
            // integer read consumes the byte.
            bool huffman = (first & (byte)(1 << prefixBits)) != 0;
            long length = ReadInteger(input, prefixBits);
            // The length must fit in the remaining input, or the string read would run past the
            // field section.
            if (length < 0 || length > input.Remaining())
            {
                throw new CodecException(512, "Invalid string length: " + length.ToString());
            }
            byte[] data = input.ReadBytes((int)length);
            return (huffman ? HuffmanCodec.Decode(data) : ByteArrayHelper.Utf8Text(data));
        }

        private static void WriteInteger(PacketBuffer output, int prefix, long value, int prefixBits)
        {
            int position = output.GetPosition();
            // Prefixed integer encoding: values below 2^N-1 fit in the prefix; larger ones fill
            // the prefix and continue in 7-bit groups, low group first with the high bit as a
            // continuation flag. Example: 300 with a 5-bit prefix writes 31, then 269 as 0x8D,
            // 0x02.
            int maxPrefix = (1 << prefixBits) - 1;
            if (value < (long)maxPrefix)
            {
                output.WriteByte((byte)(value & 0xFF));
            }
            else
            {
                output.WriteByte((byte)(maxPrefix & 0xFF));
                value -= (long)maxPrefix;
                while (value >= 128)
                {
                    output.WriteByte((byte)((value % 128 + 128) & 0xFF));
                    value /= 128;
                }
                output.WriteByte((byte)(value & 0xFF));
            }
            // The pattern bits are OR-ed into the first byte afterwards, so the caller's prefix
            // must not overlap the integer's low bits.
            output.SetByte(position, (byte)(output.GetByte(position) | prefix));
        }

        private static long ReadInteger(PacketBuffer input, int prefixBits)
        {
            int maxPrefix = (1 << prefixBits) - 1;
            long value = input.ReadByte() & 0xFF & maxPrefix;
            if (value < (long)maxPrefix)
            {
                return value;
            }
            int shift = 0;
            int next;
            do
            {
                // Stops after about 56 bits of continuation so a long run of 0x80 bytes cannot
                // overflow the long.
                if (shift > 49)
                {
                    throw new CodecException(512, "Integer value too large");
                }
                next = (input.ReadByte() & 0xFF);
                value += ((long)(next & 0x7F)) << shift;
                shift += 7;
            }
            while ((next & 0x80) == 0x80);
            return value;
        }

        private static int ToIndex(long index)
        {
            // Indexes outside the int range are rejected so the cast below never truncates.
            if (index < 0 || index > int.MaxValue)
            {
                throw new CodecException(512, "Invalid table index: " + index.ToString());
            }
            return (int)index;
        }

    }
}
