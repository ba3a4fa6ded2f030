/*
 * Represents one DNS resource record built from one of three sources: raw message bytes with an
 * offset and length, a zone-file style text line, or a list of already separated field values. A
 * static table indexed by type code gives each known type its mnemonic and field labels, and the
 * label count fixes how many fields SelectField accepts. A field is read by calling SelectField,
 * then GetFieldBytes or GetFieldText. FormatField decodes that field into a shared buffer, which
 * is reused until a different field is selected. Domain names in raw data are read by ReadLabels,
 * which follows message compression pointers only backwards.
 */
using System.Collections;
namespace CloudStorage2
{
    /* A DNS record. */
    internal sealed class ResourceRecord : BaseCertificate
    {
        /// <summary>
        /// Indexed by the numeric DNS type code (0 to 255). A null slot means the type is unknown,
        /// so it reports no fields and no type name.
        /// </summary>
        private static DomainLabels[] recordTypes;
        static ResourceRecord()
        {
            recordTypes = new DomainLabels[256];
            // Every slot starts as null, so only the codes assigned below count as known. Codes
            // without an entry, such as 22 to 27, stay null.
            for (int index = 0; index < 256; index++)
            {
                recordTypes[index] = null;
            }
            // Each entry pairs the mnemonic with its ordered field labels. The position of a label
            // is the field index passed to SelectField and FormatField.
            recordTypes[1] = new DomainLabels("A", new string[]{"ADDRESS"});
            /* Most names in DNS are <domain_name> */
            recordTypes[2] = new DomainLabels("NS", new string[]{"DNAME"});
            recordTypes[3] = new DomainLabels("MD", new string[]{"MADNAME"});
            recordTypes[4] = new DomainLabels("MF", new string[]{"MADNAME"});
            recordTypes[5] = new DomainLabels("CNAME", new string[]{"CNAME"});
            recordTypes[6] = new DomainLabels("SOA", new string[]{"MNAME", "RNAME", "SERIAL", "REFRESH", "RETRY", "EXPIRE", "MINIMUM"});
            recordTypes[7] = new DomainLabels("MB", new string[]{"MADNAME"});
            recordTypes[8] = new DomainLabels("MG", new string[]{"MGMNAME"});
            recordTypes[9] = new DomainLabels("MR", new string[]{"NEWNAME"});
            /* RFC 1034 / 1035: The RData is an arbitrary string up to 65535 bytes */
            recordTypes[10] = new DomainLabels("NULL", new string[0]);
            recordTypes[11] = new DomainLabels("WKS", new string[]{"ADDRESS", "PROTOCOL", "SERVICEMAP"});
            recordTypes[12] = new DomainLabels("PTR", new string[]{"PTRDNAME"});
            recordTypes[13] = new DomainLabels("HINFO", new string[]{"CPU", "OS"});
            recordTypes[14] = new DomainLabels("MINFO", new string[]{"RMAILBX", "EMAILBX"});
            recordTypes[15] = new DomainLabels("MX", new string[]{"PREFERENCE", "EXCHANGE"});
            /* RFC 1035: arbitrary length text termainated by the end of the RData. */
            recordTypes[16] = new DomainLabels("TXT", new string[]{"TXT"});
            recordTypes[17] = new DomainLabels("RP", new string[]{"MBOXDNAME", "TXTDNAME"});
            recordTypes[18] = new DomainLabels("AFSDB", new string[]{"SUBTYPE", "HOSTNAME"});
            /* RFC 1183: AFS Data Base location.
             FORMAT: <subtype> <hostname>
             <subtype>   // 2 bytes network byte order
             <hostname>  // <domain-name> A <domain-name> which specifies a host that has a server for
             // the cell named by the owner name of the RR.
             A subtype with the value 1 .... TYPE1
             A subtype with the value 2 .... TYPE2 */
            recordTypes[19] = new DomainLabels("X25", new string[]{"PSDNADDRESS"});
            /* RFC 1183: X.25 PSDN Address.
             FORMAT: <PSDN-address> // <character-string> The PSDN address of the owner. A string of decimal digits that starts with the 4 
             digit CCITT  X.121 Data Network Identification Code (DNIC)
             */
            recordTypes[20] = new DomainLabels("ISDN", new string[]{"ISDNADDRESS"});
            /* FORMAT: <ISDN-address> <SA>
             
             <ISDN-address> // <character-string>  specifies the ISDN (Integrated Services Digital Network)
             telephone number of the domain name owner (see definition in ITU
             Recommendation E.163  number plan for the International Telephone Service)
             
             <SA> //OPTIONAL: <character-string> specifies the subaddress
             (see ITU Recommendations I.430 and I.431) */
            recordTypes[21] = new DomainLabels("RT", new string[]{"PREFERENCE", "INTERMEDIATE"});
            /* RFC 1183: FORMAT: <preference> <intermediate-host>
             
             <preference> // <16-bit integer> as specified by the owner of the route through system 
             <intermediate-host> // <domain-name> the domain name of the system that acts as an intermediate gateway .
             */
            recordTypes[28] = new DomainLabels("AAAA", new string[]{"ADDRESS"});
            recordTypes[33] = new DomainLabels("SRV", new string[]{"PRIORITY", "WEIGHT", "PORT", "TARGET"});
            /* DNS SRV records
             FORMAT: <priority> <weight> <port> <target> 
             <priority>  //  The priority of this target host
             <weight>    //  A value to distrubute load
             <port>      //  The TCP or UDP port on which the service is to be found.
             <target>    //  The domain name of the target host. 
             */
            recordTypes[35] = new DomainLabels("NAPTR", new string[]{"ORDER", "PRIORITY", "FLAGS", "SERVICES", "REGEXP", "REPLACEMENT"});
            /* RFC 2915 - NAPTR records */
            recordTypes[37] = new DomainLabels("CERT", new string[]{"TYPE", "KEYTAG", "ALGORITHM", "CERTIFICATE"});
            /* RFC 2538 CERT - Certificate */
            recordTypes[38] = new DomainLabels("A6", new string[]{"PREFIX_LEN", "ADDRESS_SUFFIX", "PREFIX_NAME"});
            /* RFC 2874 - A6 Record
             FORMAT: <Prefix Length> <Address suffix> <Prefix Name> */
            recordTypes[39] = new DomainLabels("DNAME", new string[]{"DNAME"});
        }
        /// <summary>
        /// Currently selected field, -1 until SelectField is first called. FormatField treats a
        /// negative index as a request for the last field.
        /// </summary>
        private int fieldIndex = -1;
        /// <summary>
        /// Buffer holding this record's data at dataOffset. Compression pointers are resolved as
        /// absolute positions within it. A null value switches GetName, GetRecordClass and
        /// GetRecordType to the zone fields.
        /// </summary>
        private byte[] rawData = null;
        private int dataOffset = 0;
        private string recordName = "";
        private int recordTtl = 0;
        private int recordType = 0;
        /// <summary>
        /// Byte length of the record data. In FormatField only the CERT branch reads it, to size
        /// the certificate field.
        /// </summary>
        private int dataLength = 0;
        /// <summary>
        /// Separated field values. A non-empty list makes FormatField take values from here instead
        /// of decoding bytes or zone text.
        /// </summary>
        private System.Collections.ArrayList fieldValues = new System.Collections.ArrayList();
        private string zoneName = null;
        private int zoneType = 0;
        private int zoneTtl = 0;
        /// <summary>
        /// Space-separated field text of a zone line, split by FormatField when a field is read.
        /// </summary>
        private string zoneData = null;
        /// <summary>
        /// Cache of the current field's decoded value. FormatField only decodes when it is empty,
        /// and SelectField empties it on a field change, so a field that decodes to nothing is
        /// decoded again on every read.
        /// </summary>
        private BitWriter fieldBuffer = new BitWriter();
        public ResourceRecord()
        {
        }
        /// <summary>
        /// Builds a record over raw bytes. The array reference is stored as given, and nothing is
        /// decoded until a field is read.
        /// </summary>
        public ResourceRecord(byte[] data, int offset, int length, string name, int ttl, int type)
        {
            rawData = data;
            dataOffset = offset;
            recordName = name;
            recordTtl = ttl;
            recordType = type;
            dataLength = length;
        }
        /// <summary>
        /// Builds a record from zone-file text. rawData stays null, so the getters answer from
        /// these zone fields.
        /// </summary>
        public ResourceRecord(string name, int type, int ttl, string data)
        {
            zoneName = name;
            zoneType = type;
            zoneTtl = ttl;
            zoneData = data;
        }
        /// <summary>
        /// Builds a record from already separated values. The element types must match what
        /// BuildValueBytes casts them to for the type code.
        /// </summary>
        public ResourceRecord(System.Collections.ArrayList values, int length, string name, int ttl, int type)
        {
            fieldValues = values;
            recordName = name;
            recordTtl = ttl;
            recordType = type;
            dataLength = length;
        }
        /* Retrieves the name of this record (the name of the resource that this record pertains to). */
        public string GetName()
        {
            // Chooses the zone name whenever no raw bytes are held, and otherwise the name given
            // with the raw bytes.
            return rawData == null ? zoneName : recordName;
        }
        private bool HasTypeInfo()
        {
            // Only codes 1 to 255 that have a table entry count as known. Type 0 and anything out
            // of range count as unknown, which also keeps the table lookup in bounds.
            return GetRecordType() > 0 && GetRecordType() < 256 && recordTypes[GetRecordType()] != null;
        }
        /* Gets the number of data fields present in this record. */
        public int GetFieldCount()
        {
            // Example: an MX record (type 15) has two labels, so it reports 2 fields. NULL (type
            // 10) reports 0, so no field can be selected.
            return HasTypeInfo() ? recordTypes[GetRecordType()].LabelCount : 0;
        }
        /* Sets the current field index. */
        public void SelectField(int index)
        {
            // Valid indexes run from 0 to GetFieldCount() - 1. An unknown type has a count of 0,
            // so every index throws error 221.
            if (index < 0 || !(index < GetFieldCount()))
            {
                throw new CryptoException(221, "Field index out of range.");
            }
            // The cached value is dropped only when the index changes, so reselecting the same
            // field keeps its decoded value.
            if (!(fieldIndex == index))
            {
                fieldIndex = index;
                fieldBuffer.Empty();
            }
        }
        /* Retrieves the name of the current field. */
        public string GetFieldName()
        {
            // Needs a field selected first: with the initial index of -1, a known type would index
            // Labels at -1 and throw.
            return HasTypeInfo() ? recordTypes[GetRecordType()].Labels[fieldIndex] : "";
        }
        /* Retreives the time-to-live of this record. */
        public int GetRecordClass()
        {
            // Returns the stored time-to-live, taken from the zone fields when no raw bytes are
            // held.
            return rawData == null ? zoneTtl : recordTtl;
        }
        public int GetRecordType()
        {
            // Follows the same source rule as GetName: the zone type without raw bytes, and the
            // given type otherwise.
            return rawData == null ? zoneType : recordType;
        }
        /* Retrieves the name of the DNS protocol type of this record. */
        public string GetTypeName()
        {
            // Unknown types give an empty string instead of throwing; type 15, for example, gives
            // its table mnemonic.
            return HasTypeInfo() ? recordTypes[GetRecordType()].Name : "";
        }
        /* Retreives the value of the current field as a byte array. */
        public byte[] GetFieldBytes()
        {
            // Decodes the selected field. FormatField returns the cached buffer when it is filled,
            // so repeated calls do not parse again.
            return FormatField(fieldIndex);
        }
        /* Retrieves the value of the given field from the separated field list. */
        public byte[] BuildValueBytes(int index)
        {
            // Only the default branch caches its result in fieldBuffer. WKS and SRV build a fresh
            // value from a local builder on each call.
            if (fieldBuffer.GetLength() == 0)
            {
                BitWriter builder = new BitWriter();
                switch (recordType)
                {
                    case 11:
                        // For WKS the first value is cast to string and later ones are unboxed as
                        // byte. A value boxed as any other type throws InvalidCastException.
                        if (index == 0) builder.WriteText((string)fieldValues[index]); else builder.AddByte((byte)fieldValues[index]);
                        return builder.GetBytes();
                    case 33:
                        // For SRV the first value is written as text and later ones are unboxed as
                        // int before writing.
                        if (index == 0) builder.WriteText((string)fieldValues[index]); else builder.WriteByte((int)fieldValues[index]);
                        return builder.GetBytes();
                    default:
                        // Any other type writes the value's ToString text, so numbers appear as
                        // their decimal digits.
                        fieldBuffer.WriteText(fieldValues[index].ToString());
                        break;
                }
            }
            return fieldBuffer.GetBytes();
        }
        /// <summary>
        /// Writes one 16-bit group from data[offset] and data[offset+1] as up to four digits looked
        /// up from hexDigits by nibble. Leading zero nibbles are dropped, but the last nibble is
        /// always written. Example: bytes 0x0d 0xb8 write the digits for d, b and 8 and skip the
        /// leading 0, while 0x00 0x00 writes only the digit for the final 0.
        /// </summary>
        private void AppendHexGroup(BitWriter buffer, byte[] data, int offset)
        {
            byte[] hexDigits = new byte[]{48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 97, 98, 99, 100, 101, 102};
            // An earlier digit is written only if its nibble or any higher nibble of the group is
            // non-zero.
            if ((data[offset] & 240) != 0) buffer.WriteByte((int)hexDigits[(data[offset] >> 4) & 0x0f]);
            if ((data[offset] & 0x0f0) != 0 || (data[offset] & 0x0f) != 0) buffer.WriteByte((int)hexDigits[data[offset] & 0x0f]);
            if ((data[offset] & 0x0ff) != 0 || (data[offset + 1] & 0x0f0) != 0) buffer.WriteByte((int)hexDigits[(data[offset + 1] >> 4) & 0x0f]);
            buffer.WriteByte((int)hexDigits[data[offset + 1] & 0x0f]);
        }
        /* Method that handles parsing the data based on the type of record. */
        public byte[] FormatField(int index)
        {
            // The source is chosen in a fixed order: a non-empty value list first, then zone text
            // when no raw bytes are held, then raw bytes.
            if (fieldValues.Count > 0)
            /* Must be as we have separated the record's fields. */
            {
                return BuildValueBytes(index);
            }
            else if (rawData == null)
            /* Don't have a raw byte[] response, so we are initializing it from a zone file. */
            {
                if (fieldBuffer.GetLength() == 0)
                {
                    string[] parts = ByteArrayHelper.SplitAt(zoneData, " ");
                    // Example: zone data "10 mail.example.com." with index 1 gives
                    // "mail.example.com". A negative index takes the last part, and an index past
                    // the last part throws.
                    string part = index >= 0 ? parts[index] : parts[parts.Length - 1];
                    // Only trailing dots are removed, so "host." and "host" give the same bytes.
                    fieldBuffer.Replace(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.TrimEnd(part, new char[]{'.'})));
                }
                return fieldBuffer.GetBytes();
            }
            else
            {
                // Raw data is decoded from dataOffset. Fields have variable length, so each branch
                // decodes the fields in order, overwriting the buffer each time, and stops once
                // the requested index is reached. A negative index runs to the end and leaves the
                // last field.
                if (fieldBuffer.GetLength() == 0)
                {
                    int pos = dataOffset;
                    byte[] colon, doubleColon;
                    int start, group, bestStart, bestLength, runStart, runLength;
                    byte mask;
                    int prefixLength;
                    switch (recordType)
                    {
                        // The four address bytes become dotted decimal; for example, C0 A8 00 01
                        // gives 192.168.0.1.
                        case 1:
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? ""));
                            break;
                        // These types hold a single domain name. ReadName empties the buffer
                        // before writing it.
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 7:
                        case 8:
                        case 9:
                        case 12:
                        case 19:
                        case 20:
                        case 39: // DNAME Record: RFC 2672
                            pos = ReadName(rawData, pos, fieldBuffer);
                            break;
                        case 28:
                            colon = ByteArrayHelper.Utf8Bytes(":");
                            doubleColon = ByteArrayHelper.Utf8Bytes("::");
                            start = pos;
                            bestStart = -1;
                            bestLength = 0;
                            runStart = -1;
                            runLength = 0;
                            // The sixteen bytes form eight 16-bit groups. This loop finds the
                            // longest run of all-zero groups, which is written as "::".
                            for (group = 0; group < 8; group++)
                            {
                                if (rawData[start + group * 2] == 0 && rawData[start + group * 2 + 1] == 0)
                                {
                                    if (runStart == -1)
                                    {
                                        runStart = group;
                                        runLength = 1;
                                    }
                                    else
                                        runLength++;
                                }
                                else
                                {
                                    if (!(runStart == -1))
                                    {
                                        // A non-zero group ends the current run. Only a strictly
                                        // longer run replaces the best, so the earliest of equal
                                        // runs wins.
                                        if (bestStart == -1 || runLength > bestLength)
                                        {
                                            bestStart = runStart;
                                            bestLength = runLength;
                                        }
                                        runStart = -1;
                                    }
                                }
                            }
                            // A run that reaches the last group has no non-zero group after it, so
                            // it is compared here.
                            if (!(runStart == -1))
                            {
                                if (bestStart == -1 || runLength > bestLength)
                                {
                                    bestStart = runStart;
                                    bestLength = runLength;
                                }
                            }
                            // A single zero group is not compressed, so "::" only ever stands for
                            // two or more groups.
                            if (bestStart != -1 && bestLength < 2) bestStart = -1;
                            // Six leading zero groups are written as "::" followed by the last
                            // four bytes in dotted decimal; for example, bytes 0A 00 00 01 at the
                            // end give ::10.0.0.1.
                            if (bestStart == 0 && (bestLength == 6 || (bestLength == 5 && rawData[start + 10] == 0xff && rawData[start + 10 + 1] == 0xff)))
                            {
                                fieldBuffer.WriteAll(doubleColon);
                                if (bestLength == 5) fieldBuffer.WriteAll(ByteArrayHelper.Utf8Bytes(""));
                                fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[start + 12] & 0x0ff).ToString() ?? ""));
                                fieldBuffer.AddByte((byte)46);
                                fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[start + 12 + 1] & 0x0ff).ToString() ?? ""));
                                fieldBuffer.AddByte((byte)46);
                                fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[start + 12 + 2] & 0x0ff).ToString() ?? ""));
                                fieldBuffer.AddByte((byte)46);
                                fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[start + 12 + 3] & 0x0ff).ToString() ?? ""));
                            }
                            else
                            {
                                // Example: 2001:0db8:0:0:0:0:0:1 has its best run at group 2 with
                                // length 5. The loop writes "2001" and ":db8", writes ":" for the
                                // run, jumps to group 7 and writes ":1", giving 2001:db8::1.
                                for (group = 0; group < 8; group++)
                                {
                                    if (group == bestStart)
                                    {
                                        fieldBuffer.Add(colon);
                                        // Adding bestLength lands on the first group after the
                                        // run, which is written in this same pass.
                                        group += bestLength;
                                        // A run that reaches the end, as in fe80::, needs a second
                                        // colon because no group follows it.
                                        if (group == 8)
                                        {
                                            fieldBuffer.Add(colon);
                                            break;
                                        }
                                    }
                                    // Groups are separated by a colon. The colon written for the
                                    // run plus this one make the "::", so a run starting at group
                                    // 0 gives, for example, ::1.
                                    if (group != 0) fieldBuffer.Add(colon);
                                    AppendHexGroup(fieldBuffer, rawData, start + group * 2);
                                }
                            }
                            break;
                        case 6:
                            // SOA holds two names, then five 32-bit big-endian numbers. Each
                            // earlier step must run to find where the requested field starts.
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 0)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 1)
                            {
                                break;
                            }
                            // Each number replaces the buffer, so only the requested field remains
                            // when a break leaves the switch.
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 4).ToString() ?? ""));
                            pos += 4;
                            if (index == 2)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 4).ToString() ?? ""));
                            pos += 4;
                            if (index == 3)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 4).ToString() ?? ""));
                            pos += 4;
                            if (index == 4)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 4).ToString() ?? ""));
                            pos += 4;
                            if (index == 5)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 4).ToString() ?? ""));
                            pos += 4;
                            break;
                        case 16:
                            fieldBuffer.Empty();
                            // Only the first character-string is read: a length byte followed by
                            // that many bytes.
                            fieldBuffer.Add(ByteArrayHelper.CopyBytes(rawData, pos + 1, rawData[pos] & 0x0ff));
                            pos += rawData[pos] + 1;
                            break;
                        case 13:
                            fieldBuffer.Empty();
                            // CPU and OS are two character-strings in a row. The second starts
                            // after the first's length byte and bytes; with 03 "x86" 05 "Linux",
                            // OS starts 4 bytes in.
                            fieldBuffer.Add(ByteArrayHelper.CopyBytes(rawData, pos + 1, rawData[pos] & 0x0ff));
                            pos += (rawData[pos] & 0x0ff) + 1;
                            if (index == 0)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.CopyBytes(rawData, pos + 1, rawData[pos] & 0x0ff));
                            pos += (rawData[pos] & 0x0ff) + 1;
                            break;
                        case 14:
                        case 17:
                            // MINFO and RP hold two consecutive names. ReadName clears the first
                            // before writing the second.
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 0)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            break;
                        case 15:
                        case 18:
                        case 21: // RT Record: RFC 1183
                            // MX, AFSDB and RT hold a 16-bit big-endian number followed by a
                            // domain name.
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 0)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            break;
                        case 11:
                            // WKS holds four address bytes, written as dotted decimal, then one
                            // protocol byte, then a port bitmap.
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? "")).AddByte((byte)46);
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? ""));
                            if (index == 0)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes((rawData[pos++] & 0x0ff).ToString() ?? ""));
                            if (index == 1)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            // Bitmap bits are read most significant first, and each bit advances
                            // the port number, so bit b of bitmap byte k stands for port 8k + b.
                            // Example: bitmap bytes 40 80 give "1 8".
                            mask = 128;
                            int port = 0;
                            for (; pos < rawData.Length; pos++)
                            {
                                for (int bit = 0; bit < 8; port++, bit++)
                                {
                                    if ((rawData[pos] & (((mask >> bit)) & 0x0ff)) != 0)
                                    {
                                        // A separator goes only between ports, never before the
                                        // first.
                                        if (fieldBuffer.GetLength() > 0) fieldBuffer.AddByte((byte)32);
                                        fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(port.ToString() ?? ""));
                                    }
                                }
                            }
                            break;
                        case 33:
                            // SRV holds priority, weight and port as 16-bit big-endian numbers,
                            // then the target name.
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 0)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 1)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 2)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            break;
                        case 35:
                            // NAPTR holds two 16-bit numbers, and each of the remaining four
                            // fields is then decoded with ReadName.
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 0)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 1)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 2)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 3)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            if (index == 4)
                            {
                                break;
                            }
                            pos = ReadName(rawData, pos, fieldBuffer);
                            break;
                        case 37:
                            // CERT's 16-bit type, 16-bit key tag and one algorithm byte take 5
                            // bytes, so the certificate is the remaining dataLength - 5 bytes.
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 0)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 2).ToString() ?? ""));
                            pos += 2;
                            if (index == 1)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.BigEndianInt(rawData, pos, 1).ToString() ?? ""));
                            pos++;
                            if (index == 2)
                            {
                                break;
                            }
                            fieldBuffer.Empty();
                            // At this point pos is dataOffset + 5, so the range ends at dataOffset
                            // + dataLength.
                            fieldBuffer.WriteRange(rawData, pos, pos + dataLength - 5);
                            break;
                        case 38:
                            // The first A6 byte is the prefix length, which is returned as decimal
                            // text for field 0.
                            prefixLength = ByteArrayHelper.BigEndianInt(rawData, pos, 1);
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(prefixLength.ToString() ?? ""));
                            if (index == 0)
                            {
                                break;
                            }
                            pos++;
                            fieldBuffer.Empty();
                            fieldBuffer.Add(ByteArrayHelper.Utf8Bytes(ByteArrayHelper.DecodeRange(rawData, pos, 16 - prefixLength) ?? ""));
                            if (index == 1)
                            {
                                break;
                            }
                            ReadName(rawData, 16, fieldBuffer);
                            break;
                        default:
                            // Types without a branch here, including NULL and any unknown code,
                            // cannot be decoded from raw bytes and throw error 223.
                            string message = "Unknown record type (can't parse fields).";
                            throw new CryptoException(223, message);
                    }
                }
                return fieldBuffer.GetBytes();
            }
        }
        /* Retrieves the value of the current field of this record as a String. */
        public string GetFieldText()
        {
            byte[] value = FormatField(fieldIndex);
            // The CERT certificate field holds raw binary, so it goes through EncodeAs with code 8
            // before becoming a string. Every other field is already decoded to text bytes.
            if (recordType == 37 && fieldIndex == 3)
            {
                return ByteArrayHelper.Utf8String(ByteArrayHelper.EncodeAs(8, value));
            }
            else
                return ByteArrayHelper.Utf8String(value);
        }
        private static int ReadName(byte[] data, int pos, BitWriter buffer)
        {
            // The buffer is emptied first because ReadLabels puts a dot before a label whenever
            // the buffer already holds bytes.
            buffer.Empty();
            return ReadLabels(data, pos, buffer, true);
        }
        /* Retreives the str value at byteData[start] based on the needName flag. */
        private static int ReadLabels(byte[] data, int pos, BitWriter buffer, bool recurse)
        {
            // Without an explicit limit, any pointer to a position earlier than itself may be
            // followed.
            return ReadLabels(data, pos, buffer, recurse, data.Length);
        }
        /* Compression pointers are followed only to positions before both the pointer and any earlier pointer target. */
        private static int ReadLabels(byte[] data, int pos, BitWriter buffer, bool recurse, int limit)
        {
            // A position outside the data ends the name and reports the end of the data as the
            // next position.
            if (pos >= data.Length || pos < 0)
            {
                return data.Length;
            }
            else if (data[pos] == 0)
            {
                // A zero length byte is the root label that ends the name, and the next field
                // starts right after it.
                return pos + 1;
            }
            else if ((data[pos] & 0xc0) != 0)
            {
                // A pointer needs a second byte, and a truncated one ends the name at the data's
                // end.
                if (pos + 1 >= data.Length)
                {
                    return data.Length;
                }
                // Either of the two high bits marks a two-byte compression pointer whose low 14
                // bits are an absolute offset; for example, C0 0C gives 256 * 0 + 12 = offset 12.
                int pointer = 256 * (data[pos] & 63) + data[pos + 1];
                // Only a target before both the pointer and the current limit is followed, so
                // every jump goes strictly backwards and a pointer cycle cannot recurse forever.
                // Any other pointer is ignored and the name stops there.
                if (pointer < pos && pointer < limit)
                {
                    // The target becomes the new limit, so pointers found there must point even
                    // earlier.
                    ReadLabels(data, pointer, buffer, recurse, pointer);
                }
                // In the record itself the name ends at the pointer, so parsing continues two
                // bytes later whatever the target held.
                return pos + 2;
            }
            else
            {
                if (data[pos] == 0) return pos + 1;
                // Labels are joined with a dot, and the first label written into an empty buffer
                // gets none.
                if (buffer.GetLength() > 0)
                {
                    buffer.AddByte((byte)46);
                }
                // Copies the label bytes after the length byte; for example, 03 "www" writes
                // "www". The length is below 64 here because larger values take the pointer
                // branch.
                buffer.WriteRange(data, pos + 1, pos + 1 + data[pos]);
                // With recurse false, only this one label is read and the position after it is
                // returned.
                if (!recurse)
                {
                    return pos + 1 + data[pos];
                }
                // Continues with the next label under the same limit until a zero byte, a pointer
                // or the end of the data stops the name.
                return ReadLabels(data, pos + 1 + data[pos], buffer, recurse, limit);
            }
        }
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares rawData, fieldValues and
            // fieldBuffer with the original. Selecting or decoding a field on one changes the
            // cached value the other sees.
            return this.MemberwiseClone();
        }
    }
}
