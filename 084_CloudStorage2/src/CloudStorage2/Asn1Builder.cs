/*
 * Encodes and decodes ASN.1 BER tag-length-value data with one-byte tags, in three roles that
 * share one class. As a cursor reader it walks rawData with offset and totalLength: ReadHeader
 * fills typeCode, typeLength and the indefinite flags, and the Read, Seek and child methods then
 * act on that state. As a tree parser, ParseChildren and ParseAll split one complete element into
 * child builders. As a writer it appends to buffer, where BeginElement/EndElement patch lengths
 * through a stack of start positions and Encode wraps the result in elementTag, while
 * EncodedBlock2 carries an indefinite-length offset that forces enclosing elements into indefinite
 * form. The data constructors leave buffer null, so only a builder from the parameterless
 * constructor or from Reset can write.
 */
using System;
using System.IO;
using System.Text;

namespace CloudStorage2 {
    internal sealed class Asn1Builder {
        /// <summary>
        /// Bytes being read; reads stop at totalLength rather than at the array's length.
        /// </summary>
        protected internal byte[] rawData = new byte[0];
        protected internal int offset = 0; //holds the value of offset within the rawData
        /// <summary>
        /// Together with elementNumber this caches how far SeekElement has walked, so forward seeks
        /// resume here instead of at the start.
        /// </summary>
        private int lastBlockEnd = 0; //holds the value where the last block ended
        private int elementNumber = 0; //use for calculating the current elementNumber
        protected internal int totalLength = 0; //Total amount of bytes to read from rawData = total size of all elements
        protected internal int typeCode = 0; //stores the typeCode when ReadHeader was called
        protected internal int typeLength = 0; //stores the type length after ReadHeader
        protected internal bool headerIndefinite = false; //stores the indefinite state after ReadHeader
        /// <summary>
        /// Fixed at construction from the parent's headerIndefinite; it tells HasMoreData and
        /// CloseChild that this reader ends at an end-of-contents marker.
        /// </summary>
        protected internal bool indefinite = false; //whether this element is indefinite
        protected internal bool endOfContents = false; //whether the last header was an end-of-contents marker
        /// <summary>
        /// Tag that Encode and Append write in front of buffer; zero means no wrapping header.
        /// </summary>
        private int elementTag = 0;
        /// <summary>
        /// Write target; stays null for builders made from data.
        /// </summary>
        private ByteArrayOutputStream buffer = null;
        protected internal Asn1Builder parent = null;

        /// <summary>
        /// When false, Encode uses an indefinite header even if no nested block needs one.
        /// </summary>
        internal bool definiteLength = true;
        /// <summary>
        /// Position in buffer recorded by WriteBlock from a nested indefinite block; any value
        /// above zero makes Encode use indefinite form.
        /// </summary>
        internal int indefiniteOffset = 0;

        /// <summary>
        /// Start positions of open BeginElement calls, with the most recently opened last.
        /// </summary>
        private ObjectList tagStack = new ObjectList();
        /// <summary>
        /// Filled by ParseChildren only for constructed elements; null until then.
        /// </summary>
        private ObjectList children = null;

        /// <summary>
        /// Reader view used by CreateChild; indefinite copies the parent's headerIndefinite, so the
        /// parent's last ReadHeader decides whether this child ends at an end-of-contents marker.
        /// </summary>
        internal Asn1Builder(byte[] data, int tag, Asn1Builder parentBuilder) {
            rawData = data;
            elementTag = tag;
            indefinite = parentBuilder.headerIndefinite;
            totalLength = data.Length;
            parent = parentBuilder;
        }

        internal Asn1Builder(byte[] data, int tag) {
            rawData = data;
            elementTag = tag;
            totalLength = data.Length;
        }

        internal Asn1Builder(byte[] data) {
            rawData = data;
            totalLength = data.Length;
        }

        /// <summary>
        /// Turns the builder into an empty writer; headerIndefinite, indefinite, endOfContents,
        /// definiteLength, indefiniteOffset and children keep their values.
        /// </summary>
        internal void Reset(){
            buffer = new ByteArrayOutputStream();
            rawData = new byte[0];
            elementTag = 0;
            parent = null;
            offset = 0;
            lastBlockEnd = 0;
            elementNumber = 0;
            totalLength = 0;
            typeCode = 0;
            typeLength = 0;
            tagStack.Clear();
        }

        internal int GetTag(){
            return elementTag;
        }

        internal int GetTypeCode() {
            return typeCode;
        }

        internal byte[] GetRawData(){
            return rawData;
        }

        internal bool IsEndOfData()
        {
            return !HasMoreData();
        }

        /// <summary>
        /// Peeks the next header and restores offset, typeLength and typeCode afterwards, while
        /// headerIndefinite and endOfContents keep the values of the peeked header.
        /// </summary>
        protected internal bool HasMoreData() {
            int savedOffset = offset;
            int savedLength = typeLength;
            int savedTypeCode = typeCode;
            bool result;
            try {
                if (offset < totalLength) {
                    ReadHeader();
                	
                    // An end-of-contents marker ends the data even when bytes follow it.
                    if (endOfContents) {
                        result = false;
                    }
                    else if (indefinite || headerIndefinite) {
                        // Inside indefinite content no length bound applies, so any header other
                        // than the marker counts as more data.
                        result = true;
                    }
                    else {
                        // Definite case: true when the last content byte lies inside rawData; e.g.
                        // header 04 03 read at offset 0 leaves offset 2, and 2+3-1=4 is inside a
                        // 10-byte array.
                        result = (offset + typeLength - 1) < rawData.Length;
                    }
                }
                else {
                    result = false;
                }
            }
            catch (CryptoException ex) {
                // Running out of bytes while reading the header, which ReadByte reports as code
                // 447, means no more data; any other code propagates.
                if (ex.GetCode() == 447) {
                    result = false;
                }
                else {
                    throw ex;
                }
            }
            offset = savedOffset;
            typeLength = savedLength;
            typeCode = savedTypeCode;
            return result;
        }

        /// <summary>
        /// Drops the bytes before offset so the remaining totalLength-offset bytes start at index
        /// 0; e.g. totalLength 10 and offset 4 leave a 6-byte rawData. lastBlockEnd and
        /// elementNumber are left for the caller to reset.
        /// </summary>
        internal void DiscardConsumed() {
            totalLength -= offset;
            
            byte[] previous = rawData;
            rawData = new byte[totalLength];
            ArrayHelper.Copy(previous, offset, rawData, 0, totalLength);
            offset = 0;
        }

        /// <summary>
        /// Replaces rawData by the content of the element at offset, so later reads and seeks run
        /// inside it, with indexes counted from its first nested element.
        /// </summary>
        internal void EnterElement() {
            ReadHeader();
            // The whole content must lie inside rawData or code 447 is thrown.
            if (offset + typeLength > rawData.Length) {
                throw new CryptoException(447, "No more data.");
            }
            
            byte[] content = new byte[typeLength];
            ArrayHelper.Copy(rawData, offset, content, 0, typeLength);
            rawData = content;
            totalLength = typeLength;
            elementNumber = lastBlockEnd = offset = 0;
        }

        /// <summary>
        /// Returns the next complete element, header included, and removes it from rawData, or null
        /// once no data remains. SeekElement(1) from a lastBlockEnd of 0 sets lastBlockEnd to the
        /// end of the first element, so bytes 0 to lastBlockEnd are exactly that element.
        /// </summary>
        internal byte[] ReadNextElement() {
            if (HasMoreData()) {
                SeekElement(1);
                byte[] element = new byte[lastBlockEnd];
                ArrayHelper.Copy(rawData, 0, element, 0, element.Length);
                DiscardConsumed();
                // Clears the seek cache so the next call again starts at index 0 of the shortened
                // data.
                lastBlockEnd = offset;
                elementNumber = typeCode = typeLength = elementTag = 0;
                return element;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Wraps the content of the next element in a new reader whose tag is that element's type
        /// code.
        /// </summary>
        internal Asn1Builder ReadContentElement() {
            return new Asn1Builder(this.ReadContent(), typeCode);
        }

        internal Asn1Builder GetElement(int index) {
            return new Asn1Builder(ReadContentAt(index), typeCode);
        }

        internal int ReadIntegerAt(int index) {
            SeekElement(index);
            return ReadInteger();
        }

        /// <summary>
        /// Decodes the content as a big-endian two's complement value; content longer than 4 bytes
        /// is accepted only when the extra leading bytes are zero.
        /// </summary>
        internal int ReadInteger() {
            ReadHeader();
            int count = typeLength;
            if (typeLength > 4) {
                for (int i = 0; i < typeLength - 4; i++) {
                    if (ReadByte() != 0) throw new CryptoException(446, "Error decoding.");
                }
                count = 4;
            }
            
            int value;
            // Sign-extends from the top bit of the first kept byte; e.g. content FF 7F starts at
            // -1, stays -1 after FF and becomes -129 after 7F.
            value = ((PeekByte() & 128) != 0) ? -1 : 0;
            for (int i = 0; i < count; i++) {
                value = (value << 8) | (ReadByte() & 255);
            }
            return value;
        }

        internal byte[] ReadContentAt(int index) {
            SeekElement(index);
            return ReadContent();
        }

        /// <summary>
        /// Returns a reader that shares rawData and starts at the content of the element at offset.
        /// For a definite element its totalLength ends at that content's end; for an indefinite one
        /// it keeps the full array length and stops at the end-of-contents marker instead. The
        /// child hands its final position back through CloseChild.
        /// </summary>
        protected internal Asn1Builder CreateChild() {
            ReadHeader();
            Asn1Builder child = null;
            child = new Asn1Builder(rawData, typeCode, this);
            child.offset = offset;
            if (!headerIndefinite) child.totalLength = offset + typeLength;
            return child;
        }

        /// <summary>
        /// Requires the child to be at its end, steps over the two-byte end-of-contents marker for
        /// indefinite content, and moves the parent's offset there so the parent continues after
        /// the child.
        /// </summary>
        protected internal void CloseChild() {
            if (!IsEndOfData()) {
                throw new CryptoException(446, "Error decoding.");
            }
            if (indefinite)  {
                offset += 2;
            }
            if (parent != null) {
                parent.offset = offset;
            }
        }

        internal byte[] ReadContent()
        {
            ReadHeader();
            // Definite length: copy typeLength bytes and advance past them.
            if (!headerIndefinite) {
                if (offset + typeLength > rawData.Length) {
                    throw new CryptoException(447, "No more data.");
                }

                byte[] content = new byte[typeLength];
                ArrayHelper.Copy(rawData, offset, content, 0, typeLength);
                offset += typeLength;
                return content;
            }
            else {
                // Indefinite length is accepted only on constructed types (bit 0x20), whose
                // content is a series of nested elements.
                if ((typeCode & 32) == 0) {
                    throw new CryptoException(446, "Error decoding.");
                }

                // Steps back over the two header bytes just read, the tag and 0x80, so CreateChild
                // reads the same header again and starts the child at its content.
                offset -= 2;
                Asn1Builder child = CreateChild();
                // Collects the contents of all nested segments, recursing into nested indefinite
                // ones; e.g. 24 80 04 02 AA BB 04 01 CC 00 00 yields AA BB CC, and CloseChild
                // leaves offset at 11.
                BitWriter collected = new BitWriter();
                while (!child.IsEndOfData()) collected.Write(child.ReadContent());
                child.CloseChild();
                return collected.ToArray();
            }
        }

        /// <summary>
        /// The first content byte counts unused bits in the last byte and must be 0 to 7; it is
        /// stripped, so the caller gets the bits without that count.
        /// </summary>
        internal byte[] ReadBitString() {
            byte[] content = this.ReadContent();
            if (typeLength == 0 || content[0] > 7) {
                throw new CryptoException(446, "Error decoding.");
            }
            if (content.Length == 1) return new byte[0];
            
            byte[] bits = new byte[content.Length - 1];
            ArrayHelper.Copy(content, 1, bits, 0, bits.Length);
            return bits;
        }

        internal int[] ReadOidAt(int index) {
            SeekElement(index);
            return ReadOid();
        }

        internal string ReadOidString() {
            return OidToString(ReadOid());
        }

        /// <summary>
        /// Decodes base-128 subidentifiers, each ending at a byte without bit 0x80, into parts from
        /// index 1, then splits the first one into the two leading arcs by dividing by 40. E.g. 2A
        /// 86 48 gives 42 and 840, and then 1.2.840.
        /// </summary>
        internal int[] ReadOid() {
            int value;
            int count = 1;
            int[] parts = new int[255];
            
            ReadHeader();

            // Empty content returns a single arc of 0.
            if (typeLength == 0) {
                return new int[1];
            }

            int remaining = typeLength;
            while (remaining > 0) {
                value = 0;
                int current;
                do {
                    current = ReadByte();
                    // If any of the top seven bits is set, shifting by seven more would overflow
                    // 32 bits, so the subidentifier is rejected.
                    if ((value & 4261412864L) != 0) {
                        throw new CryptoException(446, "Error decoding: subidentifier too long.");
                    }
                    value = (value << 7) + (current & 0x7F);
                    remaining--;
                } while ((current & 128) != 0);
                // parts has room for index 0 plus 254 subidentifiers.
                if (count == 255) {
                    throw new CryptoException(446, "Error decoding: MaxObjID value (" + 255.ToString() + ") has been reached.");
                }
                parts[count++] = value;
            }

            int[] result = new int[count];
            ArrayHelper.Copy(parts, 0, result, 0, count);
            value = result[1];
            result[0] = (value / 40);
            result[1] = (value % 40);
            return result;
        }

        internal string ReadOidStringAt(int index) {
            return OidToString(ReadOidAt(index));
        }

        /// <summary>
        /// Joins the arcs with dots and prints each as an unsigned 32-bit number, so -1 prints as
        /// 4294967295.
        /// </summary>
        internal static string OidToString(int[] parts) {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int count = parts.Length, i = 0; i < count; i++) {
                text.Append(0xFFFFFFFFL & parts[i]);
                if (i < count - 1) {
                    text.Append('.');
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads a one-byte tag and rejects, with code 305, tags whose five low bits are all set
        /// (the multi-byte tag form), then lets ReadLength fill the length state.
        /// </summary>
        internal void ReadHeader() {
            typeCode = ReadByte();
            if ((typeCode & 31) == 31) {
                throw new CryptoException(305, "Unsupported version.");
            }
            ReadLength();
        }

        internal void ReadLength() {
            int lengthByte = ReadByte();

            // Mask 223 ignores bit 0x20, so a zero tag and a zero length byte, constructed bit or
            // not, mark end of contents; typeLength and headerIndefinite then keep their earlier
            // values.
            endOfContents = (typeCode & 223) == 0 && (lengthByte & 223) == 0;
            if (endOfContents) return;
            
            // Long form: the low seven bits count the length bytes that follow, and 0 means
            // indefinite; e.g. 82 01 2C gives 300.
            if ((lengthByte & 128) > 0) {
                lengthByte = (byte)(lengthByte & 0x7F);
                headerIndefinite = (lengthByte == 0);
                if (headerIndefinite) return;
                if (lengthByte > 4) {
                    throw new CryptoException(446, "Error decoding.");
                }
                typeLength = 0;
                for (int i = 0; i < lengthByte; i++) {
                    typeLength = typeLength << 8 | (ReadByte() & 255);
                }
            }
            else {
                headerIndefinite = false;
                typeLength = lengthByte;
            }
            // Four length bytes with the top bit set overflow to a negative int and are rejected.
            if (typeLength < 0) {
                throw new CryptoException(446, "Error decoding.");
            }
        }

        protected internal int PeekByte() {
            if (offset < totalLength) {
                return (rawData[offset] & 255);
            }
            else throw new CryptoException(447, "No more data.");
        }

        internal int ReadByte() {
            // The bound is totalLength, not rawData.Length, which is how a reader from CreateChild
            // stays within its own element.
            if (offset < totalLength) {
                return (rawData[offset++] & 255);
            }
            else throw new CryptoException(447, "No more data.");
        }

        /// <summary>
        /// Puts offset at the header of element index, counting from the first element of rawData.
        /// Forward seeks continue from the cached lastBlockEnd and elementNumber, and a smaller
        /// index restarts at 0; e.g. after SeekElement(2), SeekElement(3) skips one element and
        /// SeekElement(1) walks again from the start.
        /// </summary>
        internal void SeekElement(int index) {
            if (index < elementNumber) {
                elementNumber = lastBlockEnd = 0;
            }
            offset = lastBlockEnd;
            while (elementNumber < index) {
                ReadHeader();
                offset += typeLength;
                elementNumber++;
            }
            // Caches the start of element index for the next seek.
            lastBlockEnd = offset;
        }

        /// <summary>
        /// Creates buffer, so a builder made here can write.
        /// </summary>
        internal Asn1Builder() {
            buffer = new ByteArrayOutputStream();
        }

        /// <summary>
        /// Collects every run of decimal digits as one arc and treats any other character as a
        /// separator; "1.2.840" gives [1,2,840] and a string without digits gives an empty array.
        /// Each run is parsed as long and cast to int.
        /// </summary>
        internal static int[] ParseOid(string oid) {
            int[] parts = new int[255];
            int count = 0;
            int start, end = 0, length = oid.Length;
            while (end < length) {
                start = end;
                while (start < length && !char.IsDigit(oid[start])) {
                    start++;
                }

                end = start;
                while ((end < length) && char.IsDigit(oid[end])) {
                    end++;
                }
                if (!(start == end)) {
                    parts[count++] = (int)long.Parse(oid.Substring(start, end - start));
                }
            }
            int[] result = new int[count];
            ArrayHelper.Copy(parts, 0, result, 0, count);
            return result;
        }

        internal void SetTag(int tag) {
            elementTag = tag;
        }

        /// <summary>
        /// Appends an encoded block. A positive IndefiniteOffset is moved into this buffer's
        /// positions by adding the length written so far, so 3 after 10 existing bytes becomes 13,
        /// and that positive value later makes Encode choose indefinite form.
        /// </summary>
        internal void WriteBlock(EncodedBlock2 block) {
            if (block.IndefiniteOffset > 0) {
                indefiniteOffset = block.IndefiniteOffset + (int)buffer.GetLength();
            }

            try {
                buffer.Write(block.Data);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        internal void WriteRaw(byte[] data) {
            try {
                buffer.Write(data);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        internal void WriteOctetString(byte[] data) {
            WritePrimitive(data, 4);
        }

        internal void WriteInteger(int value) {
            WriteInteger(value, 2);
        }

        /// <summary>
        /// Writes the integer inside an outer element with the given tag, whose length EndElement
        /// fills in.
        /// </summary>
        internal void WriteTaggedInteger(int tag, int value) {
            this.BeginElement(tag);
            this.WriteInteger(value);
            EndElement();
        }

        /// <summary>
        /// A boolean is one content byte, 0xFF for true and 0 for false.
        /// </summary>
        internal void WriteBoolean(bool value, int tag) {
            try {
                WriteHeader(buffer, tag, 1);
                buffer.Write(value ? 255 : 0);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        internal void WriteBoolean(bool value) {
            this.WriteBoolean(value, 1);
        }

        internal void WriteTaggedBoolean(int tag, bool value) {
            this.BeginElement(tag);
            this.WriteBoolean(value);
            this.EndElement();
        }

        internal void WriteElement(byte[] data, int tag) {
            WritePrimitive(data, tag);
        }
        
        internal void WriteNull() {
            this.WriteEmpty(5);
        }

        internal void WriteOid(string oid, int tag) {
            WriteOidComponents(ParseOid(oid), tag);
        }

        internal void WriteOid(string oid) {
            WriteOidComponents(ParseOid(oid), 6);
        }

        internal void SetSequence() {
            elementTag = 48;
        }

        /// <summary>
        /// Writes the shortest two's complement form: while the top nine bits of value are all
        /// zeros or all ones, the leading byte is redundant, so value is shifted left by 8 and
        /// count drops, keeping at least one byte. E.g. 127 writes 02 01 7F, 128 stops at two bytes
        /// 00 80, and -1 writes FF.
        /// </summary>
        internal void WriteInteger(int value, int tag) {
            uint mask = 0xFF800000;

            int count = 4;
            while (((value & mask) == 0 || (value & mask) == mask) && count > 1) {
                count--;
                value <<= 8;
            }

            try {
                WriteHeader(buffer, tag, count);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
            // Bytes now come from the top of value, which the loop above shifted so the first kept
            // byte sits in bits 24 to 31.
            mask = 0xFF000000;

            while (count > 0) {
                buffer.Write((int)((value & mask) >> 24));
                value <<= 8;
                count--;
            }
        }

        internal void WritePrimitive(byte[] data, int tag) {
            if (data == null) {
                throw new CryptoException(445, "Error encoding.");
            }
            try {
                WriteHeader(buffer, tag, data.Length);
                buffer.Write(data);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        internal void WriteIntegerBytes(byte[] data) {
            WriteIntegerBytes(data, 2);
        }

        /// <summary>
        /// Treats data as an unsigned big-endian magnitude: a 0x00 is prepended when the first byte
        /// has its top bit set so the value reads as positive, but a one-byte array is written
        /// unchanged.
        /// </summary>
        internal void WriteIntegerBytes(byte[] data, int tag) {
            if (data == null){
                throw new CryptoException(445, "Error encoding.");
            }
            bool padded = data.Length > 1 && (data[0] & 255) >= 128;
            try {
                WriteHeader(buffer, tag, data.Length + (padded ? 1 : 0));
                if (padded) buffer.Write(0);
                buffer.Write(data);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        /// <summary>
        /// Prefixes an unused-bits count of 0, so data is taken as whole bytes; null or empty data
        /// is refused with code 445.
        /// </summary>
        internal void WriteBitString(byte[] data, int tag) {
            if (data == null || data.Length == 0) {
                throw new CryptoException(445, "Error encoding.");
            }
            byte[] bits = new byte[data.Length + 1];
            bits[0] = 0;
            data.CopyTo(bits, 1);
            WritePrimitive(bits, tag);
        }

        /// <summary>
        /// Here data[0] is the caller's unused-bits count and must be 0 to 7.
        /// </summary>
        internal void WriteBitStringRaw(byte[] data, int tag) {
            if (data == null || data.Length == 0 || data[0] > 7) {
                throw new CryptoException(445, "Error encoding.");
            }
            WritePrimitive(data, tag);
        }

        internal void WriteEmpty(int tag) {
            try {
                WriteHeader(buffer, tag, 0);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        private static void WriteHeader(ByteArrayOutputStream target, int tag, int length) {
            target.Write(tag);
            WriteLengthBytes(target, length);
        }

        /// <summary>
        /// Tag followed by 0x80, the indefinite length marker; Encode appends the two zero end
        /// bytes.
        /// </summary>
        private static void WriteIndefiniteHeader(ByteArrayOutputStream target, int tag) {
            target.Write(tag);
            target.Write(128);
        }

        /// <summary>
        /// Encodes arcs as OID content: the first two as one byte 40*a+b, and each later arc in
        /// base 128, high group first, with bit 0x80 on every byte but the last. Fewer than two
        /// arcs write a single 0 byte.
        /// </summary>
        private void WriteOidComponents(int[] components, int tag) {
            int count = components.Length;
            int index = 0;
            uint value, mask, probe;
            int shift, probeShift;
            ByteArrayOutputStream oidBytes = new ByteArrayOutputStream();

            if (count < 2) {
                oidBytes.Write(0);
                index++;
            }
            else {
                oidBytes.Write(40 * components[0] + components[1]);
                index += 2;
            }

            while (index < count) {
                value = (uint)components[index++];
            
                // Arcs below 127 fit in one byte without a continuation bit.
                if (0 <= value && value < 127) {
                    oidBytes.Write((long)value);
                }
                else {
                    mask = 127u;
                    shift = 0;
                    probe = 127u;
                    probeShift = 0;
                    // Finds the highest seven-bit group that has a set bit, leaving mask and shift
                    // on that group; e.g. 840 (0x348) ends with mask 0x3F80 and shift 7.
                    while (probe != 0) {
                        if ((value & probe) != 0) {
                            mask = probe;
                            shift = probeShift;
                        }
                        probe <<= 7;
                        probeShift += 7;
                    }

                    while (!(mask == 127)) {
                        // In a 32-bit value the top group has only four bits (mask 0xF0000000);
                        // shifting it right by 7 gives 0x1E00000, which lacks bits 25 to 27, so
                        // the full seven-bit mask for shift 21 is restored here.
                        if (mask == 0x1E00000) mask = 0x0FE00000;
                        // For 840 this writes 0x86, and the line after the loop writes 0x48.
                        oidBytes.Write((long)(((value & mask) >> shift) | 128));
                        mask >>= 7;
                        shift -= 7;
                    }
                    oidBytes.Write((long)(value & mask));
                }
            }
            byte[] encoded = oidBytes.ToArray();
            try {
                WriteHeader(buffer, tag, encoded.Length);
                buffer.Write(encoded);
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        /// <summary>
        /// Adds the bytes other has written, wrapped in a definite-length header with other's
        /// elementTag when that is nonzero; other's indefiniteOffset is not carried over.
        /// </summary>
        internal void Append(Asn1Builder other) {
            try {
                if (other.elementTag != 0) {
                    WriteHeader(buffer, other.elementTag, (int)other.buffer.GetLength());
                }
                buffer.Write(other.buffer.ToArray());
            } catch (IOException ex) {
                throw new CryptoException(ex);
            }
        }

        /// <summary>
        /// Short form below 128; otherwise 0x80 plus the number of bytes up to the highest nonzero
        /// one, then those bytes big-endian. E.g. 300 has nonzero bytes at shifts 0 and 8, so count
        /// is 2 and it writes 82 01 2C.
        /// </summary>
        private static void WriteLengthBytes(ByteArrayOutputStream target, int length) {
            if (length < 128) {
                target.Write(length);
            }
            else {
                int count = 0;
                for (int i = 0; i < 4; i++)
                    if ((length >> (8 * i)) != 0) count = i + 1;

                target.Write(count | 128);
                for (int i = count; i > 0; i--)
                    target.Write((long)(length >> ((8 * i) - 8) & 0xFF));
            }
        }

        internal void SetDefiniteLength(bool value) {
            definiteLength = value;
        }

        internal byte[] ToArray() {
            EncodedBlock2 block = Encode();
            return block.Data;
        }

        /// <summary>
        /// With elementTag set it wraps buffer in a header for that tag; without one it returns
        /// buffer as is and passes indefiniteOffset up to whoever adds the block with WriteBlock.
        /// </summary>
        internal EncodedBlock2 Encode() {
            EncodedBlock2 block = new EncodedBlock2();

            if (elementTag != 0) {
                ByteArrayOutputStream encoded = new ByteArrayOutputStream();
                try {
                    if (indefiniteOffset > 0 || !definiteLength) {
                        WriteIndefiniteHeader(encoded, elementTag);
                        // Adding 2 moves the offset past the new header and keeps it above zero
                        // when only definiteLength forced indefinite form, which the check below
                        // and an enclosing WriteBlock rely on.
                        block.IndefiniteOffset = indefiniteOffset + 2;
                    }
                    else {
                        WriteHeader(encoded, elementTag, (int)buffer.GetLength());
                    }
                    encoded.Write(buffer.ToArray());

                    // Indefinite content ends with the two zero end-of-contents bytes.
                    if (block.IndefiniteOffset != 0) {
                        encoded.Write(new byte[2]);
                    }

                    block.Data = encoded.ToArray();
                } catch (IOException ex) {
                    throw new CryptoException(ex);
                }
            }
            else{
                block.Data = buffer.ToArray();
                block.IndefiniteOffset = indefiniteOffset;
            }

            return block;
        }

        public static bool IsValidEncoding(byte[] data) {
            return IsValidEncoding(data, false);
        }

        /// <summary>
        /// True when data begins with one complete element as found by ParseHeader; allowTrailing
        /// permits bytes after it, otherwise the element must end exactly at data.Length. The
        /// one-element arrays act as out parameters.
        /// </summary>
        public static bool IsValidEncoding(byte[] data, bool allowTrailing) {
            int position = 0;
            int length = data.Length;
            int[] tag = new int[1];
            int[] contentStart = new int[1];
            int[] contentEnd = new int[1];
            int[] start = new int[1];
            int[] end = new int[1];
            if (!ParseHeader(data, position, length, tag, contentStart, contentEnd, start, end))
                return false;
            else if (allowTrailing)
                return (start[0] == position && end[0] <= length);
            else
                return (start[0] == position && end[0] == length);
        }

        /// <summary>
        /// Locates one element in data from position without reading past limit, and reports its
        /// tag, its content range and its whole range; it returns false on truncation or a bad
        /// length rather than throwing.
        /// </summary>
        private static bool ParseHeader(byte[] data, int position, int limit, int[] tag, int[] contentStart, int[] contentEnd, int[] start, int[] end) {
            int current = position;
            int length = 0;
            bool isIndefinite = false;
            start[0] = current;
            if (current + 2 > limit) return false;
            tag[0] = data[current++] & 255;
            int lengthByte = data[current++] & 255;

            // Two zero bytes are an end-of-contents marker, returned as a two-byte element with
            // empty content.
            if (tag[0] == 0 && lengthByte == 0) {
                contentStart[0] = current;
                contentEnd[0] = current;
                end[0] = current;
                return true;
            }

            if ((lengthByte & 128) > 0) { //long form
                lengthByte = (ushort)(lengthByte & 0x7F);
                if (lengthByte > 4) return false; // too long
                if (lengthByte == 0)
                    isIndefinite = true; // indefinite
                else {
                    for (int i = 0; i < lengthByte; i++) {
                        if (current >= limit) return false;
                        length = ((length << 8) | data[current++] & 255);
                    }
                }
            }
            else {
                length = lengthByte;
            }

            if (length < 0) return false; //too long

            contentStart[0] = current;
            
            if (isIndefinite) {
                // Constructed indefinite content: walk the nested elements until a two-byte
                // element with tag 0, the end marker; the content ends before it and the element
                // ends after it.
                if ((tag[0] & 32) == 32) {
                    int[] childTag = new int[1];
                    int[] childContentStart = new int[1];
                    int[] childContentEnd = new int[1];
                    int[] childStart = new int[1];
                    int[] childEnd = new int[1];
                    for (int next = current, bound = limit; next < bound && ParseHeader(data, next, bound, childTag, childContentStart, childContentEnd, childStart, childEnd); next = childEnd[0]) {
                        if (childTag[0] == 0 && (childEnd[0] - childStart[0]) == 2) {
                            contentEnd[0] = childEnd[0] - 2;
                            end[0] = childEnd[0];
                            return true;
                        }
                    }
                    return false;
                }
                else {
                    // Primitive indefinite content is scanned for the first pair of bytes that are
                    // zero apart from bit 0x20.
                    for (int i = current; i < limit - 1; i++) {
                        byte first = data[i];
                        byte second = data[i + 1];
                        if ((first & 223) == 0 && (second & 223) == 0) {
                            contentEnd[0] = i;
                            end[0] = i + 2; // skip null
                            return true;
                        }
                    }
                    return false;
                }
            }
            else {
                // A definite length must fit before limit.
                if ((current + length) <= limit) {
                    contentEnd[0] = (current + length);
                    end[0] = (current + length);
                    return true;
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Parses the element at offset, which must end exactly at totalLength, and for a
        /// constructed tag builds one child per nested element. Each child holds that element's
        /// full bytes from ByteArrayHelper.SubArray and its tag in typeCode, so it can be parsed in
        /// turn. For an indefinite element the end marker lies outside the content range and gets
        /// no child.
        /// </summary>
        public void ParseChildren() {
            int[] tag = new int[1];
            int[] contentStart = new int[1];
            int[] contentEnd = new int[1];
            int[] start = new int[1];
            int[] end = new int[1];

            if (!ParseElement(offset, totalLength, tag, contentStart, contentEnd, start, end)) throw new CryptoException(446, "No more data.");
            if (end[0] != totalLength) throw new CryptoException(446, "Too much data.");

            typeCode = tag[0];
            if ((typeCode & 32) == 32) {
                // children is replaced on each call for constructed tags; a primitive tag leaves
                // it as it was.
                children = new ObjectList();
                int position = contentStart[0];
                int limit = contentEnd[0];
                while (position < limit) {
                    if (!ParseElement(position, limit, tag, contentStart, contentEnd, start, end)) throw new CryptoException(446, "No more data.");
                    Asn1Builder child = new Asn1Builder(ByteArrayHelper.SubArray(rawData, start[0], end[0] - start[0]));
                    child.typeCode = tag[0];
                    children.Add(child);
                    position = end[0];
                }
            }
        }

        /// <summary>
        /// Recurses through every level, so each constructed descendant gets its children.
        /// </summary>
        public void ParseAll() {
            ParseChildren();
            for (int i = 0; i < ChildCount(); i++)
                GetChild(i).ParseAll();
        }

        public int ChildCount() {
            return (children == null) ? 0 : children.Count;
        }

        /// <summary>
        /// children is null until ParseChildren runs on a constructed element, so check ChildCount
        /// first.
        /// </summary>
        public Asn1Builder GetChild(int index) {
            return (Asn1Builder)children[index];
        }

        /// <summary>
        /// Returns the first direct child whose type code matches, or null.
        /// </summary>
        public Asn1Builder FindChild(int typeCode) {
            for (int i = 0; i < ChildCount(); i++) {
                if (GetChild(i).GetTypeCode() == typeCode)
                    return GetChild(i);
            }
            return null;
        }

        /// <summary>
        /// Same walk as ParseHeader but over rawData; it throws code 446 for more than four length
        /// bytes or a negative length where ParseHeader returns false, while truncated definite
        /// content still returns false.
        /// </summary>
        private bool ParseElement(int position, int limit, int[] tag, int[] contentStart, int[] contentEnd, int[] start, int[] end) {
            int current = position;
            int length = 0;
            bool isIndefinite = false;
            start[0] = current;
            tag[0] = rawData[current++] & 255;
            int lengthByte = rawData[current++] & 255;

            if (tag[0] == 0 && lengthByte == 0) {
                contentStart[0] = current;
                contentEnd[0] = current;
                end[0] = current;
                return true;
            }

            if ((lengthByte & 128) > 0) { //long form
                lengthByte = (byte)(lengthByte & 0x7F);
                if (lengthByte > 4) throw new CryptoException(446, "Error decoding.");
                if (lengthByte == 0)
                    isIndefinite = true; // indefinite
                else {
                    for (int i = 0; i < lengthByte; i++) {
                        length = (length << 8) | (rawData[current++] & 255);
                    }
                }
            }
            else {
                length = lengthByte;
            }

            if (length < 0) throw new CryptoException(446, "Error decoding.");

            contentStart[0] = current;

            if (isIndefinite) {
                if ((tag[0] & 32) == 32) {
                    int[] childTag = new int[1];
                    int[] childContentStart = new int[1];
                    int[] childContentEnd = new int[1];
                    int[] childStart = new int[1];
                    int[] childEnd = new int[1];
                    for (int next = current, bound = limit; next < bound && ParseElement(next, bound, childTag, childContentStart, childContentEnd, childStart, childEnd); next = childEnd[0])
                    {
                        if (childTag[0] == 0 && (childEnd[0] - childStart[0]) == 2)
                        {
                            contentEnd[0] = childEnd[0] - 2;
                            end[0] = childEnd[0];
                            return true;
                        }
                    }
                    return false;
                }
                else {
                    for (int i = current; i < limit - 1; i++) {
                        byte first = rawData[i];
                        byte second = rawData[i + 1];
                        if ((first & 223) == 0 && (second & 223) == 0) {
                            contentEnd[0] = i;
                            end[0] = i + 2; // skip null
                            return true;
                        }
                    }
                    return false;
                }
            }
            else {
                if ((current + length) <= limit) {
                    contentEnd[0] = (current + length);
                    end[0] = (current + length);
                    return true;
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Records where the element starts and writes the tag with 0x80 as a placeholder length
        /// byte, which EndElement either keeps for indefinite form or replaces.
        /// </summary>
        public void BeginElement(int tag) {
            PushPosition((int)buffer.GetLength());
            try{
                buffer.Write(new byte[]{(byte)tag, (byte)128});
            } catch (Exception ex) {
                throw new CryptoException(ex);
            }
        }

        public void EndElement() {
            EndElement(false);
        }

        public void EndElement(bool indefiniteLength) {
            int start = PopPosition();

            // Indefinite: the placeholder 0x80 stays and the two zero end bytes follow the
            // content.
            if (indefiniteLength) {
                try {
                    buffer.Write(new byte[2]);
                }
                catch (Exception ex) {
                    throw new CryptoException(ex);
                }
            }
            else {
            	// Content starts after the two bytes written by BeginElement.
            	int contentStart = start + 2;
                int end = (int)buffer.GetLength();
                int length = end - contentStart;
                byte[] encoded = buffer.ToArray();

                // A short length replaces the placeholder in place.
                if (length < 128) {
                    encoded[start + 1] = (byte)length;
                }
                else {
                    // A long length needs extra bytes after the placeholder: it becomes 0x80 or
                    // count, and the big-endian length bytes are inserted, shifting the content
                    // right; e.g. 300 gives 82 01 2C.
                    byte[] lengthBytes = new byte[4];
                    int count = 0;
                    int remaining = length;
                    while (remaining > 0) {
                        lengthBytes[3 - count] = (byte)(remaining & 0xFF);
                        remaining >>= 8;
                        count++; 
                    }

                    encoded[start + 1] = (byte)(count | 128);
                        
                    byte[] expanded = new byte[encoded.Length + count];
                    ArrayHelper.Copy(encoded, 0, expanded, 0, start + 2);
                    ArrayHelper.Copy(lengthBytes, 4 - count, expanded, start + 2, count);
                    ArrayHelper.Copy(encoded, start + 2, expanded, start + 2 + count, encoded.Length - start - 2);
                    encoded = expanded;
                }

                // buffer is rebuilt from the patched copy. Enclosing elements began earlier, so
                // their recorded starts stay valid after the insertion and their lengths, measured
                // later, include it; this is why elements must close innermost first.
                buffer.Reset();
                try {
                    buffer.Write(encoded);
                }
                catch (Exception ex) {
                    throw new CryptoException(ex);
                }
            }
        }

        public void BeginSequence() {
            this.BeginElement(48);
        }

        public void EndSequence() {
            this.EndSequence(false);
        }

        public void EndSequence(bool indefiniteLength) {
            EndElement(indefiniteLength);
        }

        private void PushPosition(int position) {
            tagStack.Add(position);
        }

        /// <summary>
        /// An EndElement without a matching BeginElement throws code 445.
        /// </summary>
        private int PopPosition() {
            if (!(tagStack.Count > 0)) throw new CryptoException(445, "Asn encoding error.");
            int position = (int)ListUtil.Last(tagStack);
            tagStack.RemoveAt(tagStack.Count-1);
            return position;
        }

        // The names the newer callers use for the members above.
        public Asn1Builder Child(int index) { return GetChild(index); }
        public int NumberOfChildren() { return ChildCount(); }
        public int ElementType() { return GetTypeCode(); }
        /// <summary>The content bytes of a parsed element (without its tag and length).</summary>
        public byte[] ContentBytes() {
            int[] tag = new int[1];
            int[] contentStart = new int[1];
            int[] contentEnd = new int[1];
            int[] start = new int[1];
            int[] end = new int[1];
            // For an indefinite element the content range stops before its end marker.
            if (!ParseElement(offset, totalLength, tag, contentStart, contentEnd, start, end)) throw new CryptoException(446, "No more data.");
            return ByteArrayHelper.SubArray(rawData, contentStart[0], contentEnd[0] - contentStart[0]);
        }
        internal byte[] EncodedBytes() { return ToArray(); }
        internal EncodedBlock2 ToBlock() { return Encode(); }
        internal void AddBlock(EncodedBlock2 block) { WriteBlock(block); }
        internal void ApplyTag(int tag) { SetTag(tag); }
        /// <summary>
        /// Like ApplyTag it only sets elementTag; the wrapping header is written later by Encode or
        /// by an Append that takes this builder.
        /// </summary>
        internal void WrapWithTag(int tag) { SetTag(tag); }
        internal void AddPrimitive(byte[] data, int tag) { WritePrimitive(data, tag); }
        internal void PutPrimitive(byte[] data, int tag) { WritePrimitive(data, tag); }
        internal void AddOctetString(byte[] data) { WriteOctetString(data); }
        public void Parse() { ParseChildren(); }
        public void ParseEverything() { ParseAll(); }
        internal byte[] RawData() { return GetRawData(); }
        internal int IntegerValue() { return ReadInteger(); }
        internal string OidString() { return ReadOidString(); }
        internal bool AtEnd() { return IsEndOfData(); }
        internal void Enter() { EnterElement(); }
        internal Asn1Builder ContentElement() { return ReadContentElement(); }
        internal int TagValue() { return GetTag(); }
        internal void MarkSequence() { SetSequence(); }
        public void StartSequence() { BeginSequence(); }
        public void FinishSequence() { EndSequence(); }
        public void StartElement(int tag) { BeginElement(tag); }
        public void FinishElement() { EndElement(); }
        internal void AddInteger(int value) { WriteInteger(value); }
        internal void AddOid(string oid) { WriteOid(oid); }
        internal void AddBitString(byte[] data, int tag) { WriteBitString(data, tag); }
        internal void AddBuilder(Asn1Builder other) { Append(other); }
        internal void AddRaw(byte[] data) { WriteRaw(data); }
        /// <summary>
        /// Unlike Append(Asn1Builder), this overload adds the bytes with no header.
        /// </summary>
        internal void Append(byte[] data) { WriteRaw(data); }
        internal void AppendRaw(byte[] data) { WriteRaw(data); }
        internal byte[] RawBytes { get { return GetRawData(); } }
        internal byte[] ContentAt(int index) { return ReadContentAt(index); }
        internal int IntegerAt(int index) { return ReadIntegerAt(index); }
        internal byte[] BitStringValue() { return ReadBitString(); }
        internal int NextByte() { return ReadByte(); }
        internal void AddNull() { WriteNull(); }
        internal void UseDefiniteLength(bool definiteLength) { SetDefiniteLength(definiteLength); }
        /// <summary>
        /// Does not allow bytes after the first element.
        /// </summary>
        public static bool IsValid(byte[] data) { return IsValidEncoding(data); }
    }
}
