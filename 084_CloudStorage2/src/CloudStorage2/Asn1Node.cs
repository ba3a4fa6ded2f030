/*
 * Parses and builds BER-encoded ASN.1. Asn1Node reads one tag-length-value element from a byte
 * array, and its subclasses decode the content as integers, object identifiers, times or child
 * lists, or write themselves through an Asn1Builder. ReadFrom drives each read: ReadHeader fills
 * the tag and length, ReadContent takes the content (in Asn1ConstructedNode it reads the children
 * in turn), and OnContentRead lets a subclass decode the finished content. A read that runs out of
 * bytes returns where it stopped, and the same node can resume it once a longer array is
 * available. The other classes read OCSP requests and responses, algorithm identifiers and
 * distinguished names through an AsnReader, and several of them also write through an AsnWriter.
 */
namespace CloudStorage2 {
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
class Asn1Node
{

    /// <summary>
    /// Maps dotted OID strings to the short attribute names that FormatName prints, and is filled
    /// once by the static constructor. GetOidName casts the Lookup result to string, and FormatName
    /// treats a null result as an unknown OID.
    /// </summary>
    public static Hashtable OidNames;
    static Asn1Node()
    {
        ThreadWaiter.Store(OidNames = new Hashtable(),
        "1.2.840.113549.1.9.1", "E");
        ThreadWaiter.Store(OidNames,
        "2.5.4.3", "CN");
        ThreadWaiter.Store(OidNames,
        "2.5.4.6", "C");
        ThreadWaiter.Store(OidNames,
        "2.5.4.7", "L");
        ThreadWaiter.Store(OidNames,
        "2.5.4.8", "S");
        ThreadWaiter.Store(OidNames,
        "2.5.4.9", "STREET");
        ThreadWaiter.Store(OidNames,
        "2.5.4.10", "O");
        ThreadWaiter.Store(OidNames,
        "2.5.4.11", "OU");
        ThreadWaiter.Store(OidNames,
        "2.5.4.12", "T");
        ThreadWaiter.Store(OidNames,
        "2.5.4.17", "PostalCode");
        ThreadWaiter.Store(OidNames,
        "2.5.4.20", "Phone");
        ThreadWaiter.Store(OidNames,
        "2.5.4.4", "SN");
        ThreadWaiter.Store(OidNames,
        "2.5.4.42", "G");
        ThreadWaiter.Store(OidNames,
        "2.5.4.43", "I");
        ThreadWaiter.Store(OidNames,
        "0.9.2342.19200300.100.1.25", "DC");
        ThreadWaiter.Store(OidNames,
        "0.9.2342.19200300.100.1.1", "UID");
        ThreadWaiter.Store(OidNames,
        "2.5.4.5", "SERIALNUMBER");
    }
    public static string GetOidName(string oid)
    {
        return (string)ThreadWaiter.Lookup(OidNames, oid);
    }
    /// <summary>
    /// Tag is the expected tag, which CheckTag compares with RawTag, the tag byte actually read.
    /// Length and HeaderLength describe the element last read. HeaderRead, IsIndefinite and
    /// IsComplete let ReadFrom resume a partial read where it stopped.
    /// </summary>
    internal int Tag = 5;
    internal byte[] Content = new byte[0];
    /// <summary>
    /// IsConstructed only decides whether ReadFrom calls CheckTag; a node with it false accepts
    /// whatever tag it finds.
    /// </summary>
    internal bool IsConstructed = true;
    internal bool Decoded = true;
    internal int HeaderLength = 0;
    internal int RawTag = 0;
    internal int Length = 0;
    internal bool IsIndefinite = false;
    internal bool HeaderRead = false;
    internal bool IsComplete = false;
    /// <summary>
    /// startOffset is where the header began and endOffset is where ReadEndOfContents stopped.
    /// GetContentBytes copies the span between them, and endOffset stays 0 until ReadEndOfContents
    /// completes a node.
    /// </summary>
    private int startOffset = 0;
    private int endOffset = 0;
    /// <summary>
    /// Takes a whole encoded element and keeps everything after its header as Content, without
    /// checking the length value against the array. For 04 03 AA BB CC the length byte 3 is short
    /// form, so Tag becomes 4 and Content is AA BB CC. For 04 81 80 ... the byte 0x81 announces one
    /// more length byte, so the content starts at index 3. The array needs at least two bytes.
    /// </summary>
    public void SetContent(byte[] encoded)
    {
        SetDecoded(true);
        SetTag(encoded[0] & 0xFF);
        int lengthByte = encoded[1] & 0xFF;
        if (lengthByte < 0x80)
        {
            Content = ByteArrayHelper.CopyBytes(encoded, 2, encoded.Length - 2);
        }
        else
        {
            int lengthBytes = lengthByte & 0x7F;
            Content = ByteArrayHelper.CopyBytes(encoded, 2 + lengthBytes, encoded.Length - 2 - lengthBytes);
        }
    }
    public void SetTag(int tag)
    {
        Tag = tag;
    }
    public void SetConstructed(bool value)
    {
        IsConstructed = value;
    }
    public void SetDecoded(bool value)
    {
        Decoded = value;
    }
    public bool IsDecoded()
    {
        return Decoded;
    }
    public virtual void Encode(Asn1Builder builder)
    {
        builder.AddPrimitive(Content, Tag);
    }
    /// <summary>
    /// Reads one element starting at index 0 and requires it to finish. A header or content that
    /// runs past the array leaves IsComplete false and raises error 447. Bytes after the element
    /// are ignored.
    /// </summary>
    public void ReadAll(byte[] data)
    {
        ReadFrom(data, 0);
        if (!IsComplete)
        {
            throw new CryptoException(447, "No more data.");
        }
    }
    /// <summary>
    /// Returns the offset after the bytes it consumed, and can be called again on the same node
    /// once more bytes are available. The header is read only once. A definite zero length
    /// completes the node at once, without ReadContent or OnContentRead running. OnContentRead runs
    /// only in the call in which the node becomes complete.
    /// </summary>
    public virtual int ReadFrom(byte[] data, int offset)
    {
        if (IsComplete)
        {
            return offset;
        }
        if (!HeaderRead)
        {
            startOffset = offset;
            offset = ReadHeader(data, offset);
            if (!HeaderRead)
            {
                return offset;
            }
            if (!IsIndefinite && Length == 0)
            {
                IsComplete = true;
                return offset;
            }
            if (IsConstructed)
            {
                CheckTag();
            }
        }
        offset = ReadContent(data, offset);
        if (IsComplete)
        {
            OnContentRead();
        }
        return offset;
    }
    /// <summary>
    /// Copies the Length content bytes only when all of them are present. Otherwise it returns the
    /// offset unchanged, and the node stays incomplete so a later call can retry.
    /// </summary>
    protected internal virtual int ReadContent(byte[] data, int offset)
    {
        if (IsIndefinite)
        {
            throw new CryptoException(702, "Not implemented.");
        }
        if (HeaderRead && (offset + Length <= data.Length))
        {
            Content = ByteArrayHelper.CopyBytes(data, offset, Length);
            offset += Length;
            IsComplete = true;
        }
        else
        {
            return offset;
        }
        offset = ReadEndOfContents(data, offset);
        return offset;
    }
    /// <summary>
    /// Called once the content is complete. The base does nothing; subclasses decode Content here.
    /// </summary>
    protected internal virtual void OnContentRead() {}
    public byte[] GetContentBytes(byte[] data)
    {
        return ByteArrayHelper.CopyBytes(data, startOffset, endOffset - startOffset);
    }
    /// <summary>
    /// Reads the tag byte and then the short or long length form. With fewer than two bytes, or
    /// with long-form length bytes not all present, HeaderRead stays false. In the second case it
    /// returns offset - 2, back at the tag byte, so the retry reads the header from the start.
    /// Example: 30 82 01 00 gives RawTag 0x30, two length bytes, Length 256 and HeaderLength 4.
    /// </summary>
    public int ReadHeader(byte[] data, int offset)
    {
        if (data.Length - offset < 2)
        {
            return offset;
        }
        RawTag = ReadByte(data, offset++);
        int headerLength = 1;
        // Low five bits of 0x1F mark a multi-byte tag number, which this reader rejects.
        if ((RawTag & 0x1F) == 0x1F)
        {
            throw new CryptoException(305, "Unsupported version.");
        }
        int lengthByte = ReadByte(data, offset++);
        headerLength++;
        // A tag byte and a length byte that are both zero apart from bit 0x20, such as an
        // end-of-contents pair 00 00, complete the node here. HeaderRead stays false and no length
        // is set.
        IsComplete = ((RawTag & ~0x20) == 0 && (lengthByte & ~0x20) == 0);
        if (IsComplete)
        {
            return offset;
        }
        if ((lengthByte & 0x80) > 0)
        {
            // 0x80 alone means an indefinite length, whose content ends with 00 00. Otherwise the
            // low seven bits count the length bytes that follow, and more than four are refused.
            lengthByte = (byte)(lengthByte & ~0x80);
            IsIndefinite = (lengthByte == 0);
            if (IsIndefinite)
            {
                HeaderRead = true;
                return offset;
            }
            if (lengthByte > 4)
            {
                throw new CryptoException(446, "Error decoding.");
            }
            Length = 0;
            if (offset + lengthByte > data.Length)
            {
                return offset - 2;
            }
            for (int i = 0; i < lengthByte; i++)
            {
                Length = (Length << 8) | ReadByte(data, offset++);
                headerLength++;
            }
        }
        else
        {
            Length = lengthByte;
        }
        HeaderRead = true;
        HeaderLength = headerLength;
        return offset;
    }
    protected internal int ReadByte(byte[] data, int offset)
    {
        return data[offset] & 0xFF;
    }
    public virtual byte[] GetEncoded()
    {
        EncodedBlock2 block = BuildEncoding();
        return block.Data;
    }
    /// <summary>
    /// Encode writes into a fresh Asn1Builder, so whatever a subclass's Encode override writes is
    /// what GetEncoded returns.
    /// </summary>
    public EncodedBlock2 BuildEncoding()
    {
        Asn1Builder builder = new Asn1Builder();
        Encode(builder);
        return builder.ToBlock();
    }
    /// <summary>
    /// Compares the tags with bit 0x20 masked off on both sides, so an expected 0x30 also accepts a
    /// read 0x10. Error 222 reports both values.
    /// </summary>
    protected internal void CheckTag()
    {
        int found = RawTag & ~0x20;
        if (found != (Tag & ~0x20))
        {
            throw new CryptoException(222, "ASN type mismatch. Expected: " + Tag.ToString() + " Found: " + RawTag.ToString());
        }
    }
    public void AdoptRawTag()
    {
        Tag = RawTag;
    }
    /// <summary>
    /// For an indefinite length it needs a 00 00 pair at offset and consumes it. With fewer than
    /// two bytes left it returns and the node stays incomplete; any other pair throws 446. For a
    /// definite length it only marks the node complete. On completion endOffset records where
    /// reading stopped, for GetContentBytes.
    /// </summary>
    public int ReadEndOfContents(byte[] data, int offset)
    {
        if (IsIndefinite)
        {
            if (offset + 1 >= data.Length)
            {
                return offset;
            }
            if (ReadByte(data, offset) == 0 && ReadByte(data, offset + 1) == 0)
            {
                offset += 2;
            }
            else
            {
                throw new CryptoException(446, "Error decoding.");
            }
        }
        IsComplete = true;
        endOffset = offset;
        return offset;
    }
    /// <summary>
    /// Tells a caller walking the children whether this element's content continues at offset. For
    /// a definite length the end is startOffset + HeaderLength + Length, so a header at 10 with two
    /// header bytes and length 5 gives true below 17. For an indefinite length it is true while two
    /// more bytes exist and they are not 00 00.
    /// </summary>
    public bool HasMoreContent(byte[] data, int offset)
    {
        if (IsIndefinite)
        {
            return ((offset + 1 < data.Length) && !((data[offset] & 0xFF) == 0 && (data[offset + 1] & 0xFF) == 0));
        }
        else
        {
            return (offset < startOffset + HeaderLength + Length);
        }
    }
}
/// <summary>
/// Reads an element with any tag: IsConstructed false skips CheckTag, and OnContentRead copies
/// RawTag into Tag so that re-encoding keeps the tag that was found.
/// </summary>
sealed class Asn1SetOfNode : Asn1Node
{
    public Asn1SetOfNode()
    {
        IsConstructed = false;
    }
    protected internal override void OnContentRead()
    {
        AdoptRawTag();
    }
}
class Asn1SequenceNode : Asn1Node
{
}
class Asn1Integer2 : Asn1Node
{
    internal int Value;
    internal int IntValue { get { return Value; } set { Value = value; } }
    public Asn1Integer2()
    {
        Tag = 2;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.WriteInteger(Value, Tag);
    }
    /// <summary>
    /// Decodes up to four content bytes as a big-endian two's-complement int. Value starts at -1
    /// when the first byte's top bit is set, so the shifts sign-extend. FF 7F goes -1, then -1,
    /// then -129; 01 00 goes 1, then 256.
    /// </summary>
    protected internal override void OnContentRead()
    {
        if (Length > 4)
        {
            throw new CryptoException(446, "Error decoding.");
        }
        Value = ((Content[0] & 0x80) != 0 ? -1 : 0);
        for (int i = 0; i < Length; i++)
        {
            Value = (Value << 8) | (Content[i] & 0xFF);
        }
    }
}
/// <summary>
/// Keeps the integer as its raw content bytes, so values of any width are kept and
/// WriteIntegerBytes writes them back.
/// </summary>
class Asn1BigInteger : Asn1Node
{
    public Asn1BigInteger()
    {
        Tag = 2;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.WriteIntegerBytes(Content, Tag);
    }
}
class Asn1ObjectIdentifier2 : Asn1Node
{
    internal string Oid;
    internal string OidText { get { return Oid; } set { Oid = value; } }
    public Asn1ObjectIdentifier2()
    {
        Tag = 6;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.WriteOid(Oid, Tag);
    }
    protected internal override void OnContentRead()
    {
        Oid = FormatOid(DecodeSubidentifiers());
    }
    /// <summary>
    /// Each subidentifier is base 128, with the high bit set on every byte but its last. They are
    /// stored from index 1, and the first one, which packs two arcs as 40·X + Y, is then split into
    /// indexes 0 and 1. Content 2A 86 48 gives 42, split into 1 and 2, then (6 &lt;&lt; 7) + 0x48 =
    /// 840, so 1.2.840. At most 254 subidentifiers fit. The check before each shift throws once any
    /// of value's top seven bits is set, because seven more bits would overflow 32.
    /// </summary>
    private int[] DecodeSubidentifiers()
    {
        int value;
        int count = 1;
        int[] buffer = new int[255];
        if (Length == 0)
        {
            throw new CryptoException(446, "Error decoding.");
        }
        int position = 0;
        int remaining = Length;
        while (remaining > 0)
        {
            value = 0;
            int octet;
            do
            {
                octet = Content[position++] & 0xFF;
                if ((value & 0xFE000000L) != 0)
                    throw new CryptoException(446, "Error decoding: subidentifier too loong.");
                value = (value << 7) + (octet & ~0x80);
                remaining--;
            } while ((octet & 0x80) != 0);
            if (count == 255)
            {
                throw new CryptoException(446, "Error decoding: MaxObjID value (" + 255.ToString() + ") has been reached.");
            }
            buffer[count++] = value;
        }
        int[] result = new int[count];
        ArrayHelper.ArrayCopy(buffer, 0, result, 0, count);
        value = result[1];
        result[0] = value / 40;
        result[1] = value % 40;
        return result;
    }
    /// <summary>
    /// Joins the arcs with dots, masking each with 4294967295 so an arc held as a negative int
    /// prints as its unsigned value; -1 prints as 4294967295.
    /// </summary>
    private static string FormatOid(int[] ids)
    {
        StringBuilder builder = new StringBuilder();
        for (int count = ids.Length, i = 0; i < count; i++)
        {
            builder.Append(4294967295L & ids[i]);
            if (i < (count - 1))
            {
                builder.Append('.');
            }
        }
        return builder.ToString();
    }
}
sealed class Asn1Time2 : Asn1Node
{
	internal string TimeText = "";

    /// <summary>
    /// SetConstructed(false) turns off CheckTag, so a read accepts tag 24 as well as 23, and
    /// OnContentRead then takes the tag it found.
    /// </summary>
    public Asn1Time2()
    {
        Tag = 23; SetConstructed(false);
    }
    public Asn1Time2(string text)
    {
        Tag = 23;
        TimeText = text; SetConstructed(false);
    }
    /// <summary>
    /// Widens a 13-character tag-23 text to a four-digit year: a two-digit year below 50 becomes
    /// 20xx and the rest 19xx, so 491231235959Z becomes 20491231235959Z. A tag-24 text passes
    /// through unchanged. Either result then has a trailing Z passed to TrimEnd. Any other tag, or
    /// tag 23 with another length, throws.
    /// </summary>
    public string ToDateString()
    {
        string result = "";
        if ((Tag == 23) && (TimeText.Length == 13))
        {
            string year = ByteArrayHelper.SubstringBetween(TimeText, 0, 2);
            if ((int.Parse(year) < 50))
                result = "20" + TimeText;
            else
                result = "19" + TimeText;
        }
        else if (Tag == 24)
        {
            result = TimeText;
        }
        else
        {
            throw new CryptoException("Could not parse the ASN.1 Date.");
        }
        return result.EndsWith("Z", StringComparison.Ordinal) ? ByteArrayHelper.TrimEnd(result, new char[] { 'Z' }) : result;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.AddPrimitive(ByteArrayHelper.Utf8Bytes(TimeText), Tag);
    }
    protected internal override void OnContentRead()
    {
        TimeText = ByteArrayHelper.Utf8String(Content);
        Tag = RawTag;
    }
}
class Asn1OctetString3 : Asn1Node
{
    public Asn1OctetString3()
    {
        Tag = 4;
    }
    public Asn1OctetString3(byte[] content)
    {
        Tag = 4;
        Content = content;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.AddPrimitive(Content, Tag);
    }
}
/// <summary>
/// Keeps the OCTET STRING handling and changes only the tag, to 22.
/// </summary>
sealed class Asn1Ia5String2 : Asn1OctetString3
{
    public Asn1Ia5String2()
    {
        Tag = 22;
    }
}
sealed class Asn1Utf8String2 : Asn1Node
{
    public Asn1Utf8String2()
    {
        Tag = 12;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.AddPrimitive(Content, Tag);
    }
}
sealed class Asn1BitString2 : Asn1Node
{
    public Asn1BitString2()
    {
        Tag = 3;
    }
    public Asn1BitString2(byte[] content)
    {
        Tag = 3;
        Content = content;
    }
    public override void Encode(Asn1Builder builder)
    {
        builder.WriteBitStringRaw(Content, Tag);
    }
}
/// <summary>
/// Reads a sequence or set whose children come from CreateChild, and writes itself through the
/// subclass's Encode. consumedLength adds up the header and content size of each finished child for
/// a definite-length node, and nothing resets it between reads.
/// </summary>
abstract class Asn1ConstructedNode : Asn1Node
{
    public abstract override void Encode(Asn1Builder builder);
    protected internal abstract Asn1Node CreateChild();
    private int consumedLength = 0;
    internal ObjectList children = new ObjectList();
    public Asn1ConstructedNode()
    {
        Tag = 0x31;
    }
    public void AddChild(Asn1Node child)
    {
        children.Add(child);
    }
    public int GetChildCount()
    {
        return children.Count;
    }
    public Asn1Node GetChild(int index)
    {
        return (Asn1Node)children[index];
    }
    // The names the callers use for the child list.
    internal ObjectList ChildList { get { return children; } }
    public int NumberOfChildren() { return GetChildCount(); }
    public Asn1Node Child(int index) { return GetChild(index); }
    /// <summary>
    /// Loops until the node is complete. It first resumes a child left incomplete by an earlier
    /// call. Otherwise it checks an indefinite node for its 00 00 end marker and then starts a new
    /// child. Each child gets IsConstructed false, so any tag is accepted, and once finished it
    /// takes the tag it found. If a child runs out of data the call returns and keeps the partial
    /// child for the next call.
    /// </summary>
    protected internal override int ReadContent(byte[] data, int offset)
    {
        while (!IsComplete)
        {
            Asn1Node child;
            int count = children.Count;
            if (count > 0 && !GetChild(count - 1).IsComplete)
            {
                child = GetChild(count - 1);
            }
            else
            {
                if (IsIndefinite)
                {
                    if (data.Length - offset < 2)
                    {
                        return offset;
                    }
                    if (ReadByte(data, offset) == 0 && ReadByte(data, offset + 1) == 0)
                    {
                        IsComplete = true;
                        return offset + 2;
                    }
                }
                child = CreateChild();
                children.Add(child);
            }
            child.SetConstructed(false);
            offset = child.ReadFrom(data, offset);
            if (!child.IsComplete)
            {
                return offset;
            }
            child.AdoptRawTag();
            offset = ReadChildEnd(child.HeaderLength + child.Length, data, offset);
        }
        return offset;
    }
    /// <summary>
    /// A definite node completes once the children's sizes reach Length. With Length 6 and two
    /// children of 2+1 bytes each, the sum reaches 6 after the second child. An indefinite node
    /// completes only when a 00 00 pair follows the child, and that pair is then consumed.
    /// </summary>
    protected internal int ReadChildEnd(int consumed, byte[] data, int offset)
    {
        consumedLength += consumed;
        if (IsIndefinite)
        {
            if (data.Length > offset + 1 && ReadByte(data, offset) == 0 && ReadByte(data, offset + 1) == 0)
            {
                IsComplete = true;
                offset += 2;
            }
        }
        else if (consumedLength >= Length)
        {
            IsComplete = true;
        }
        return offset;
    }
}
sealed class OcspRequest2
{
    public TbsRequest tbsRequest = new TbsRequest();
    public AlgorithmIdentifier4 requestorName = new AlgorithmIdentifier4();
    public byte[] signature = CryptoBase.EmptyBytes;
    public byte[] certificates = CryptoBase.EmptyBytes;
    /// <summary>
    /// Reads the outer SEQUENCE: the to-be-signed request, then an algorithm identifier and a BIT
    /// STRING. BeginRawData and EndRawData bracket the whole element, and EndRawData's result is
    /// stored in certificates.
    /// </summary>
    public void ReadOcspRequest(AsnReader reader)
    {
        reader.BeginRawData();
        reader.BeginSequence();
        tbsRequest.ReadTbsRequest(reader);
        requestorName.ReadAlgorithmIdentifier(reader);
        signature = reader.ReadBitString();
        reader.EndSequence();
        certificates = reader.EndRawData();
    }
} 
sealed class OcspResponse2
{
    public int ResponseStatus;
    /// <summary>
    /// Reads the status as an INTEGER and then the optional responseBytes, which sit in an explicit
    /// [0] wrapper (tag 160). With any other tag, nothing more is read before EndSequence and
    /// responseBytes stays null. EndRawData's result for the whole element goes to
    /// responseSignature.
    /// </summary>
    public void ReadOcspResponse(AsnReader reader)
    {
        reader.BeginRawData();
        reader.BeginSequence();
        ResponseStatus = reader.ReadInteger();
        if (reader.HasMoreChildren())
        {
            int tag = reader.ReadTag();
            if (tag == 160)
            {
                reader.ExpectTag(tag);
                responseBytes = new ResponseBytes();
                responseBytes.ReadResponseBytes(reader);
                reader.EndElement();
            }
        }
        reader.EndSequence();
        responseSignature = reader.EndRawData();
    }
    public ResponseBytes responseBytes = null;
    public byte[] responseSignature = CryptoBase.EmptyBytes;
    /// <summary>
    /// Status 4 has no case, so it gets the default text with the number, like any value outside 0
    /// to 6.
    /// </summary>
    public string GetStatusMessage()
    {
        switch (ResponseStatus)
        {
            case 0:
                return "OK";
            case 1:
                return "Illegal confirmation request";
            case 2:
                return "Internal error in issuer";
            case 3:
                return "Try again later";
            case 5:
                return "Must sign the request";
            case 6:
                return "Request unauthorized";
            default:
                return "Unknown response status: " + ResponseStatus.ToString();
        }
    }
} 
sealed class ResponseBytes
{
    public string ResponseType = "";
    /// <summary>
    /// Accepts only the response type 1.3.6.1.5.5.7.48.1.1, whose value is an OCTET STRING (tag 4)
    /// holding the basic response. Any other type throws 446 after ResponseType has already been
    /// set.
    /// </summary>
    public void ReadResponseBytes(AsnReader reader)
    {
        reader.BeginSequence();
        ResponseType = reader.ReadOid();
        if (ResponseType.Equals("1.3.6.1.5.5.7.48.1.1"))
        {
            reader.ExpectTag(4);
            basicResponse.ReadBasicResponse(reader);
            reader.EndElement();
        }
        else
        {
            throw new CryptoException(446, "Unsupported OCSP response type: " + ResponseType);
        }
        reader.EndSequence();
    }
    public BasicOcspResponse2 basicResponse = new BasicOcspResponse2();
} 
sealed class BasicOcspResponse2
{
    public byte[] tbsResponseData = null;
    public ResponseData responseData = new ResponseData();
    public AlgorithmIdentifier4 signatureAlgorithm = new AlgorithmIdentifier4();
    public byte[] signatureBits = CryptoBase.EmptyBytes;
    public System.Collections.Generic.List<Certificate3> certificateList = null;
    public byte[] signatureValue = CryptoBase.EmptyBytes;
    /// <summary>
    /// The inner BeginRawData and EndRawData pair stores what EndRawData returns for the response
    /// data in tbsResponseData, next to the decoded responseData; the outer pair's result goes to
    /// signatureValue. Certificates come in an optional [0] (tag 160) holding a SEQUENCE of them,
    /// and certificateList stays null when that part is absent.
    /// </summary>
    public void ReadBasicResponse(AsnReader reader)
    {
        reader.BeginRawData();
        reader.BeginSequence();
        reader.BeginRawData();
        responseData.ReadResponseData(reader);
        tbsResponseData = reader.EndRawData();
        signatureAlgorithm.ReadAlgorithmIdentifier(reader);
        signatureBits = reader.ReadBitString();
        if (reader.HasMoreChildren())
        {
            reader.ExpectTag(160);
            certificateList = new List<Certificate3>();
            reader.BeginSequence();
            while (reader.HasMoreChildren())
            {
                Certificate3 certificate = new Certificate3();
                certificate.Decode(reader);
                certificateList.Add(certificate);
            }
            reader.EndSequence();
            reader.EndElement();
        }
        reader.EndSequence();
        signatureValue = reader.EndRawData();
    }
} 
sealed class ResponseData
{
    public int version = 0;
    public IssuerName responderName = null;
    public byte[] responderKeyHash = null;
    public string producedAt = "";
    public System.Collections.Generic.List<SingleResponse2> singleResponses = new List<SingleResponse2>();
    public System.Collections.Generic.List<X509Extension3> responseExtensions = null;
    /// <summary>
    /// Fields in order: an optional version in explicit [0] (tag 160), else 0. Then the required
    /// responder ID, either a name in [1] (tag 161) or a key hash in [2] (tag 162), so only one of
    /// responderName and responderKeyHash is filled. Then producedAt, the SEQUENCE of single
    /// responses, and optional extensions in [1]. Any other responder tag throws 446.
    /// </summary>
    public void ReadResponseData(AsnReader reader)
    {
        reader.BeginSequence();
        int tag = reader.ReadTag();
        if (tag == 160)
        {
            reader.ExpectTag(tag);
            version = reader.ReadIntegerValue();
            reader.EndElement();
            tag = reader.ReadTag();
        }
        else
        {
            version = 0;
        }
        if (tag == 161)
        {
            reader.ExpectTag(tag);
            responderName = new IssuerName();
            responderName.ReadName(reader);
            reader.EndElement();
        }
        else if (tag == 162)
        {
            reader.ExpectTag(tag);
            responderKeyHash = reader.ReadValueBytes();
            reader.EndElement();
        }
        else
        {
            throw new CryptoException(446, "Unsupported ResponderID type: " + tag.ToString());
        }
        producedAt = reader.ReadGeneralizedTimeString();
        reader.BeginSequence();
        while (reader.HasMoreChildren())
        {
            SingleResponse2 response = new SingleResponse2();
            response.ReadSingleResponse(reader);
            this.singleResponses.Add(response);
        }
        reader.EndSequence();
        if (reader.HasMoreChildren())
        {
            tag = reader.ReadTag();
            if (tag == 161)
            {
                responseExtensions = new System.Collections.Generic.List<X509Extension3>();
                reader.ExpectTag(tag);
                X509Extension3.DecodeList(reader, responseExtensions);
                reader.EndElement();
            }
        }
        reader.EndSequence();
    }
} 
sealed class SingleResponse2
{
    public int certStatus;
    /// <summary>
    /// certStatus comes from the tag alone. 128 (primitive [0]) gives 0, 161 (constructed [1],
    /// whose content RevokedInfo2 reads) gives 1, and 130 (primitive [2]) gives 2; any other tag
    /// throws. nextUpdate and singleExtensions stay null when their optional [0] and [1] parts are
    /// absent.
    /// </summary>
    public void ReadSingleResponse(AsnReader reader)
    {
        reader.BeginSequence();
        certId.ReadCertId(reader);
        int tag = reader.ReadTag();
        if (tag == 128)
        {
            reader.ExpectTag(tag);
            reader.EndElement();
            certStatus = 0;
        }
        else if (tag == 161)
        {
            certStatus = 1;
            revokedInfo = new RevokedInfo2();
            revokedInfo.ReadRevokedInfo(reader, tag);
        }
        else if (tag == 130)
        {
            reader.ExpectTag(tag);
            reader.EndElement();
            certStatus = 2;
        }
        else
        {
            throw new CryptoException(446, "Unsupported CertStatus type " + tag.ToString());
        }
        thisUpdate = reader.ReadGeneralizedTimeString();
        if (reader.HasMoreChildren())
        {
            tag = reader.ReadTag();
            if (tag == 160)
            {
                reader.ExpectTag(tag);
                nextUpdate = reader.ReadGeneralizedTimeString();
                reader.EndElement();
            }
            // The tag is read again only while children remain, so extensions in [1] are
            // recognised with or without a nextUpdate before them. If nextUpdate was the last
            // child, tag still holds 160 and the check below fails.
            if (reader.HasMoreChildren())
            {
                tag = reader.ReadTag();
            }
            if (tag == 161)
            {
                reader.ExpectTag(tag);
                singleExtensions = new System.Collections.Generic.List<X509Extension3>();
                X509Extension3.DecodeList(reader, singleExtensions);
                reader.EndElement();
            }
        }
        reader.EndSequence();
    }
    public CertId certId = new CertId();
    public string thisUpdate = "";
    public string nextUpdate = null;
    public System.Collections.Generic.List<X509Extension3> singleExtensions = null;
    public RevokedInfo2 revokedInfo = null;
}
sealed class RevokedInfo2
{
    public string revocationTime = "";
    public int revocationReason = -1;
    /// <summary>
    /// Gets the tag its caller read, so the two ExpectTag and EndElement pairs match up: the outer
    /// pair for the [1] wrapper, the inner pair for the optional reason in [0]. revocationReason
    /// stays -1 when no reason is present.
    /// </summary>
    public void ReadRevokedInfo(AsnReader reader, int tag)
    {
        reader.ExpectTag(tag);
        revocationTime = reader.ReadGeneralizedTimeString();
        if (reader.HasMoreChildren())
        {
            reader.ExpectTag(160);
            revocationReason = reader.ReadInteger();
            reader.EndElement();
        }
        reader.EndElement();
    }
} 
sealed class CertId
{
    public AlgorithmIdentifier4 hashAlgorithm = new AlgorithmIdentifier4();
    public byte[] issuerNameHash = CryptoBase.EmptyBytes;
    public byte[] issuerKeyHash = CryptoBase.EmptyBytes;
    public byte[] serialNumber = CryptoBase.EmptyBytes;
    public void ReadCertId(AsnReader reader) 
    {
        reader.BeginSequence();
        hashAlgorithm.ReadAlgorithmIdentifier(reader);
        issuerNameHash = reader.ReadValueBytes();
        issuerKeyHash = reader.ReadValueBytes();
        serialNumber = reader.ReadValueBytes();
        reader.EndSequence();
    }
    /// <summary>
    /// Writes the fields in the same order that ReadCertId reads them. The two hashes are written
    /// as OCTET STRINGs and the serial number through WriteIntegerBytes.
    /// </summary>
    public void WriteCertId(AsnWriter writer)
    {
        writer.BeginSequence();
        hashAlgorithm.WriteAlgorithmIdentifier(writer);
        writer.WriteOctetString(issuerNameHash);
        writer.WriteOctetString(issuerKeyHash);
        writer.WriteIntegerBytes(serialNumber);
        writer.EndSequence();
    }
} 
sealed class TbsRequest
{
    public int version = -1;
    public AlgorithmIdentifier4 requestorAlgorithm = new AlgorithmIdentifier4();
    public IssuerName requestorName = new IssuerName();
    public DateValue requestList = new DateValue();
    public DateValue nonce = null;
    public System.Collections.Generic.List<ExtensionSet2> requestExtensions = null;
    public System.Collections.Generic.List<X509Extension3> extensionsList = null;
    /// <summary>
    /// Each optional part is recognised by its tag before it is read. A leading INTEGER (tag 2) is
    /// the version, which stays -1 without one. After the algorithm, name and time come an optional
    /// tag 23 or 24 time into nonce, an optional SEQUENCE (tag 48) of ExtensionSet2 entries, and
    /// optional extensions in [0] (tag 160). Each later part is looked for only if the earlier
    /// HasMoreChildren checks passed.
    /// </summary>
    public void ReadTbsRequest(AsnReader reader)
    {
        reader.BeginSequence();
        int tag = reader.ReadTag();
        if (tag == 2)
        {
            version = reader.ReadIntegerValue();
        }
        requestorAlgorithm.ReadAlgorithmIdentifier(reader);
        this.requestorName.ReadName(reader);
        requestList = reader.ReadTime();
        if (reader.HasMoreChildren())
        {
            tag = reader.ReadTag();
            if (tag == 23 || tag == 24)
            {
                nonce = reader.ReadTime();
            }
            if (reader.HasMoreChildren())
            {
                tag = reader.ReadTag();
                if (tag == 48)
                {
                    requestExtensions = new System.Collections.Generic.List<ExtensionSet2>();
                    reader.BeginSequence();
                    while (reader.HasMoreChildren())
                    {
                        ExtensionSet2 extension = new ExtensionSet2();
                        extension.Decode(reader);
                        requestExtensions.Add(extension);
                    }
                    reader.EndSequence();
                }
                if (reader.HasMoreChildren())
                {
                    tag = reader.ReadTag();
                    if (tag == 160)
                    {
                        reader.ExpectTag(tag);
                        extensionsList = new System.Collections.Generic.List<X509Extension3>();
                        X509Extension3.DecodeList(reader, extensionsList);
                        reader.EndElement();
                    }
                }
            }
        }
        reader.EndSequence();
    }
} 
sealed class AlgorithmIdentifier4
{
    public string algorithmOid = "";
    /// <summary>
    /// parameters has three states, and WriteAlgorithm mirrors them. It is null when the identifier
    /// holds only an OID, and nothing is written. It is empty when the parameters are an ASN.1
    /// NULL, and a NULL is written. Otherwise it holds the raw element bytes, which are written as
    /// they are.
    /// </summary>
    public byte[] parameters = null;
    public object parameterObject = null;
    public void ReadAlgorithmIdentifier(AsnReader reader)
    {
        ReadAlgorithm(reader, 0x30);
    }
    /// <summary>
    /// Takes the tag to expect, so the same code can read an identifier under a tag other than the
    /// plain SEQUENCE 0x30. The raw parameters are also decoded into parameterObject for three OID
    /// families: 1.2.840.113549.1.1.10 into DsaParameters, 1.2.840.113549.1.5.13 into
    /// Pbes2Parameters, and 1.2.840.113549.1.12.1.1 to .6 into PbeParameter. Other OIDs keep only
    /// the bytes.
    /// </summary>
    public void ReadAlgorithm(AsnReader reader, int tag)
    {
        reader.ExpectTag(tag);
        algorithmOid = reader.ReadOid();
        if (reader.HasMoreChildren())
        {
            if (reader.ReadTag() == 5)
            {
                reader.ReadNull();
                parameters = CryptoBase.EmptyBytes;
            }
            else
            {
                parameters = reader.ReadRawElement();
                if (algorithmOid.Equals("1.2.840.113549.1.1.10"))
                {
                    DsaParameters pssParameters = new DsaParameters();
                    pssParameters.Decode(new AsnReader(parameters));
                    parameterObject = pssParameters;
                }
                else if (algorithmOid.Equals("1.2.840.113549.1.5.13"))
                {
                    Pbes2Parameters pbes2Parameters = new Pbes2Parameters();
                    pbes2Parameters.Decode(new AsnReader(parameters));
                    parameterObject = pbes2Parameters;
                }
                else if (algorithmOid.Equals("1.2.840.113549.1.12.1.1") ||
                    algorithmOid.Equals("1.2.840.113549.1.12.1.2") ||
                    algorithmOid.Equals("1.2.840.113549.1.12.1.3") ||
                    algorithmOid.Equals("1.2.840.113549.1.12.1.4") ||
                    algorithmOid.Equals("1.2.840.113549.1.12.1.5") ||
                    algorithmOid.Equals("1.2.840.113549.1.12.1.6"))
                {
                    PbeParameter pbeParameter = new PbeParameter();
                    pbeParameter.Decode(new AsnReader(parameters));
                    parameterObject = pbeParameter;
                }
            }
        }
        else
        {
            parameters = null;
        }
        reader.EndElement();
    }
    public void WriteAlgorithmIdentifier(AsnWriter writer)
    {
        WriteAlgorithm(writer, 0x30);
    }
    /// <summary>
    /// For OID 1.2.840.113549.1.1.10 with a parameterObject, parameters is replaced by what the
    /// parameter writer holds after a DsaParameters object encodes into it. For other OIDs
    /// parameterObject is ignored and the stored bytes are written.
    /// </summary>
    public void WriteAlgorithm(AsnWriter writer, int tag)
    {
        writer.BeginElement(tag);
        writer.WriteOid(algorithmOid);
        if (parameterObject != null)
        {
            AsnWriter parameterWriter = new AsnWriter();
            if (algorithmOid.Equals("1.2.840.113549.1.1.10"))
            {
                if (parameterObject is DsaParameters) ((DsaParameters)parameterObject).Encode(parameterWriter);
                parameters = parameterWriter.GetBytes();
            }
        }
        if (parameters != null)
        {
            if (parameters.Length == 0)
            {
                writer.WriteNull();
            }
            else
            {
                writer.WriteRaw(parameters);
            }
        }
        writer.EndBuilderElement();
    }
} 
/// <summary>
/// Holds a name as an ordered list of RDNs, each read from or written to a SET inside the name's
/// SEQUENCE. A name can also be parsed from key=value text and printed back using short attribute
/// names.
/// </summary>
class DistinguishedName2
{
    public System.Collections.Generic.List<RelativeDistinguishedName2> rdns = new System.Collections.Generic.List<RelativeDistinguishedName2>();
    public void ReadName(AsnReader reader)
    {
        ReadNameSequence(reader, 48);
    }
    public void ReadNameSequence(AsnReader reader, int tag)
    {
        reader.ExpectTag(tag);
        while (reader.HasMoreChildren())
        {
            RelativeDistinguishedName2 rdn = new RelativeDistinguishedName2();
            rdn.ReadRdn(reader);
            rdns.Add(rdn);
        }
        reader.EndElement();
    }
    public void WriteName(AsnWriter writer)
    {
        WriteNameSequence(writer, 48);
    }
    public void WriteNameSequence(AsnWriter writer, int tag)
    {
        writer.BeginElement(tag);
        for (int i = 0; i < rdns.Count; i++)
        {
            RelativeDistinguishedName2 rdn = rdns[i];
            rdn.WriteRdn(writer);
        }
        writer.EndBuilderElement();
    }
    /// <summary>
    /// Requires equal counts and that each RDN of this name equals some RDN of the other in any
    /// position, so the order of the RDNs does not matter.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is DistinguishedName2))
            return false;
        DistinguishedName2 other = (DistinguishedName2)obj;
        int count = rdns.Count;
        if (other.rdns.Count != count)
            return false;
        bool found;
        for (int i = 0; i < count; i++)
        {
            RelativeDistinguishedName2 rdn = rdns[i];
            found = false;
            for (int k = 0; k < count; k++)
            {
                RelativeDistinguishedName2 otherRdn = other.rdns[k];
                if (rdn.Equals(otherRdn))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return false;
            }
        }
        return true;
    }
    public override string ToString()
    {
        return FormatName(false, false);
    }
    /// <summary>
    /// Prints each RDN as its attributes joined by spaces, and joins the RDNs with a comma and a
    /// space, in list order or, with reverse, last first. RDNs CN=a and O=b give CN=a, O=b, and
    /// reversed O=b, CN=a. Known OIDs print by short name and unknown ones as the dotted OID. With
    /// hexUnknown, an unknown OID's value is # followed by DecodeText of its raw bytes instead of
    /// its text.
    /// </summary>
    public string FormatName(bool hexUnknown, bool reverse)
    {
        System.Collections.Generic.List<RelativeDistinguishedName2> list = rdns;
        string result = "";
        for (int i = 0; i < list.Count; i++)
        {
            RelativeDistinguishedName2 rdn = list[i];
            System.Collections.Generic.List<AttributeTypeAndValue2> attributes = rdn.attributes;
            string part = "";
            for (int k = 0; k < attributes.Count; k++)
            {
                AttributeTypeAndValue2 attribute = attributes[k];
                string name = attribute.Oid;
                string value = "";
                bool known = false;
                if (Asn1Node.GetOidName(name)!=null)
                {
                    name = Asn1Node.GetOidName(name);
                    known = true;
                }
                if (!known && hexUnknown)
                {
                    value = "#" + ByteArrayHelper.DecodeText(attribute.RawValue);
                }
                else
                {
                    value = attribute.Value;
                }
                part = part + ((part.Length > 0) ? " " : "") + name + "=" + value;
            }
            if (reverse)
                result = part + ((result.Length > 0) ? ", " : "") + result;
            else
                result = result + ((result.Length > 0) ? ", " : "") + part;
        }
        return result;
    }
    /// <summary>
    /// Splits the text on commas outside double quotes and appends one single-attribute RDN to rdns
    /// for each key=value pair. Spaces are dropped from keys but kept in values, and quote
    /// characters stay in the value. The key text goes into Oid as written, such as CN, not as a
    /// dotted OID. For CN=a, O=b the comma closes CN=a, the space before O is dropped, and the last
    /// character closes O=b. A final part that never reaches a value adds nothing, and an empty
    /// string adds nothing.
    /// </summary>
    public void ParseName(string name)
    {
        StringBuilder key = new StringBuilder();
        StringBuilder value = new StringBuilder();
        bool readingKey = true;
        bool inQuotes = false;
        bool complete = false;
        for (int i = 0; i < name.Length; i++)
        {
            char ch = name[i];
            if (readingKey)
            {
                if (ch == '=')
                {
                    readingKey = false;
                }
                else if (ch != ' ')
                {
                    key.Append(ch);
                }
            }
            else
            {
                if (inQuotes)
                {
                    if (ch == '"')
                    {
                        inQuotes = false;
                        value.Append(ch);
                    }
                    else
                    {
                        value.Append(ch);
                    }
                }
                else
                {
                    if (ch == '"')
                    {
                        inQuotes = true;
                        value.Append(ch);
                    }
                    else if (ch == ',')
                    {
                        readingKey = true;
                        complete = true;
                    }
                    else
                    {
                        value.Append(ch);
                    }
                }
                // The last character closes the pair even without a trailing comma; this check
                // runs only while a value is being read.
                if (i == (name.Length - 1))
                {
                    complete = true;
                }
                if (complete)
                {
                    RelativeDistinguishedName2 rdn = new RelativeDistinguishedName2();
                    AttributeTypeAndValue2 attribute = new AttributeTypeAndValue2();
                    attribute.Oid = key.ToString();
                    attribute.Value = value.ToString();
                    rdn.attributes.Add(attribute);
                    rdns.Add(rdn);
                    complete = false;
                    key = new StringBuilder();
                    value = new StringBuilder();
                }
            }
        }
    }
    /// <summary>
    /// Turns name text into encoded bytes through ParseName and WriteNameSequence, so the keys are
    /// written exactly as they were typed.
    /// </summary>
    public static byte[] EncodeName(string name)
    {
        DistinguishedName2 dn = new DistinguishedName2();
        dn.ParseName(name);
        AsnWriter writer = new AsnWriter();
        dn.WriteNameSequence(writer, 48);
        return writer.GetBytes();
    }
    /// <summary>
    /// Does the reverse: reads a SEQUENCE-tagged name from bytes and formats it with the given
    /// FormatName options.
    /// </summary>
    public static string DecodeName(byte[] data, bool hexUnknown, bool reverse)
    {
        DistinguishedName2 dn = new DistinguishedName2();
        dn.ReadName(new AsnReader(data));
        return dn.FormatName(hexUnknown, reverse);
    }
}
sealed class IssuerName : DistinguishedName2 {}
sealed class RelativeDistinguishedName2
{
    public System.Collections.Generic.List<AttributeTypeAndValue2> attributes = new List<AttributeTypeAndValue2>();
    /// <summary>
    /// Reads every attribute of one SET; an RDN can hold several, and FormatName joins them with
    /// spaces.
    /// </summary>
    public void ReadRdn(AsnReader reader)
    {
        reader.BeginSet();
        while (reader.HasMoreChildren())
        {
            AttributeTypeAndValue2 attribute = new AttributeTypeAndValue2();
            attribute.Decode(reader);
            attributes.Add(attribute);
        }
        reader.EndSet();
    }
    public void WriteRdn(AsnWriter writer)
    {
        writer.BeginSet();
        for (int i = 0; i < attributes.Count; i++)
        {
            AttributeTypeAndValue2 attribute = attributes[i];
            attribute.Encode(writer);
        }
        writer.EndSet();
    }
    /// <summary>
    /// Applies the same rule as DistinguishedName2.Equals one level down: equal attribute counts,
    /// and each attribute matched anywhere in the other, after a shortcut when both are the same
    /// instance.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is RelativeDistinguishedName2))
            return false;
        if (this == obj)
            return true;
        RelativeDistinguishedName2 other = (RelativeDistinguishedName2)obj;
        int count = attributes.Count;
        if (count != other.attributes.Count)
        {
            return false;
        }
        bool found;
        for (int i = 0; i < count; i++)
        {
            AttributeTypeAndValue2 attribute = attributes[i];
            found = false;
            for (int k = 0; k < count; k++)
            {
                if (attribute.Equals(other.attributes[k]))
                {
                    found = true; break;
                }
            }
            if (!found)
            {
                return false;
            }
        }
        return true;
    }
}
}
