/*
 * Holds a simple record of four site text fields, and a small BER-style ASN.1 element model used
 * for decoding and encoding. Asn1Element reads an identifier byte and a definite length, slices
 * out the content and then calls OnDecoded, where subclasses turn that content into a value.
 * DecodeFrom keeps lengthKnown and complete between calls, so when the data ends early the caller
 * can call it again with more data and the returned offset. Subclasses choose the expected tag in
 * their constructors. Encoding runs the virtual Encode on a fresh AsnCodec and returns the bytes
 * of the built block.
 */
using System;
using System.Windows.Forms;


namespace CloudStorage2 {

	
	
/// <summary>
/// Each field lives in its own TextBuilder3; getters read it with AsString and setters replace it
/// with SetTo.
/// </summary>
internal sealed class SiteInfo : BaseStream {
  private TextBuilder3 id = new TextBuilder3();

  private TextBuilder3 name = new TextBuilder3();

  private TextBuilder3 webUrl = new TextBuilder3();

  private TextBuilder3 displayName = new TextBuilder3();

  public SiteInfo() {
  }

  public String GetId() {
    return id.AsString();
  }

  public void SetId(String value) {
    id.SetTo(value);
  }

  public String GetName() {
    return name.AsString();
  }

  public void SetName(String value) {
    name.SetTo(value);
  }

  public String GetWebUrl() {
    return webUrl.AsString();
  }

  public void SetWebUrl(String value) {
    webUrl.SetTo(value);
  }

  public String GetDisplayName() {
    return displayName.AsString();
  }

  public void SetDisplayName(String value) {
    displayName.SetTo(value);
  }
}


internal class Asn1Element {
  /// <summary>
  /// Maps dotted OID strings to short attribute names; it is filled once by the static constructor
  /// and read through LookupOidName.
  /// </summary>
  public static System.Collections.Hashtable OidNames;

  /// <summary>
  /// Expected tag for decoding and the tag written on encoding; 5 is the universal NULL tag, which
  /// Asn1Null keeps.
  /// </summary>
  internal Int32 tagNumber = 5;

  internal byte[] content = new byte[0];

  internal bool checkTag = true;

  internal bool constructed = true;

  internal Int32 headerLength = 0;

  /// <summary>
  /// Raw identifier byte from the most recent ReadHeader, compared against tagNumber by
  /// CheckTagMatch.
  /// </summary>
  internal Int32 identifier = 0;

  internal Int32 length = 0;

  internal bool indefinite = false;

  internal bool lengthKnown = false;

  internal bool complete = false;

  /// <summary>
  /// startOffset and endOffset bound the element's whole encoding in the input buffer, for
  /// GetContentBytes.
  /// </summary>
  private Int32 startOffset = 0;

  private Int32 endOffset = 0;

  static Asn1Element() {
    OidNames = new System.Collections.Hashtable();
    NetHelpers.SyncSet(OidNames, "1.2.840.113549.1.9.1", "E");
    NetHelpers.SyncSet(OidNames, "2.5.4.3", "CN");
    NetHelpers.SyncSet(OidNames, "2.5.4.6", "C");
    NetHelpers.SyncSet(OidNames, "2.5.4.7", "L");
    NetHelpers.SyncSet(OidNames, "2.5.4.8", "S");
    NetHelpers.SyncSet(OidNames, "2.5.4.9", "STREET");
    NetHelpers.SyncSet(OidNames, "2.5.4.10", "O");
    NetHelpers.SyncSet(OidNames, "2.5.4.11", "OU");
    NetHelpers.SyncSet(OidNames, "2.5.4.12", "T");
    NetHelpers.SyncSet(OidNames, "2.5.4.17", "PostalCode");
    NetHelpers.SyncSet(OidNames, "2.5.4.20", "Phone");
    NetHelpers.SyncSet(OidNames, "2.5.4.4", "SN");
    NetHelpers.SyncSet(OidNames, "2.5.4.42", "G");
    NetHelpers.SyncSet(OidNames, "2.5.4.43", "I");
    NetHelpers.SyncSet(OidNames, "0.9.2342.19200300.100.1.25", "DC");
    NetHelpers.SyncSet(OidNames, "0.9.2342.19200300.100.1.1", "UID");
    NetHelpers.SyncSet(OidNames, "2.5.4.5", "SERIALNUMBER");
  }

  public static string LookupOidName(string oid) {
      return (string)NetHelpers.SyncGet(OidNames, oid);
  }

  /// <summary>
  /// Skips the header without checking the length value: for 30 82 01 0A ..., count is 2 and
  /// content starts at index 4, running to the end of the array.
  /// </summary>
  public void DecodeHeader(byte[] data) {
    SetConstructed(true);
    SetTagNumber(data[0] & 0xff);
    Int32 lengthByte = (data[1] & 0xff);
    if (lengthByte < 128) {
      content = StringUtil.SliceBytes(data, 2, data.Length - 2);
    }
    else {
      Int32 count = (lengthByte & 0x7f);
      content = StringUtil.SliceBytes(data, 2 + count, data.Length - 2 - count);
    }
  }

  public void SetTagNumber(Int32 value) {
    tagNumber = value;
  }

  public void SetCheckTag(bool value) {
    checkTag = value;
  }

  public void SetConstructed(bool value) {
    constructed = value;
  }

  public bool IsConstructed() {
    return constructed;
  }

  public virtual void Encode(AsnCodec codec) {
    codec.WriteTaggedBytes(content, tagNumber);
  }

  /// <summary>
  /// Needs the whole element in one buffer; any shortfall throws instead of waiting for more data.
  /// </summary>
  public void Decode(byte[] data) {
    DecodeFrom(data, 0);
    if (!complete) {
      throw new CodecException(447, "No more data.");
    }
  }

  public virtual Int32 DecodeFrom(byte[] data, Int32 offset) {
    if (complete) {
      return offset;
    }
    if (!lengthKnown) {
      startOffset = offset;
      offset = ReadHeader(data, offset);
      // Header still incomplete; the caller should retry with more data.
      if (!lengthKnown) {
        return offset;
      }
      // A zero-length definite element completes at once without OnDecoded, so subclass values
      // stay unchanged.
      if (!indefinite && this.length == 0) {
        complete = true;
        return offset;
      }
      if (checkTag) {
        CheckTagMatch();
      }
    }
    offset = DecodeContent(data, offset);
    if (complete) {
      OnDecoded();
    }
    return offset;
  }

  /// <summary>
  /// If the content is not all present yet, the offset is returned unchanged, so a later call can
  /// retry from the same place.
  /// </summary>
  protected internal virtual Int32 DecodeContent(byte[] data, Int32 offset) {
    if (indefinite) {
      throw new CodecException(702, "Not implemented.");
    }
    if (!lengthKnown) {
      return offset;
    }
    if (offset + this.length > data.Length) {
      return offset;
    }
    content = StringUtil.SliceBytes(data, offset, this.length);
    offset += this.length;
    complete = true;
    offset = ReadEndOfContents(data, offset);
    return offset;
  }

  protected internal virtual void OnDecoded() {
  }

  /// <summary>
  /// Slices from startOffset to endOffset, so the result includes the header bytes as well as the
  /// content.
  /// </summary>
  public byte[] GetContentBytes(byte[] data) {
    return StringUtil.SliceBytes(data, startOffset, endOffset - startOffset);
  }

  public Int32 ReadHeader(byte[] data, Int32 offset) {
    if (data.Length - offset < 2)
        return offset;
    identifier = ReadByte(data, offset++);
    Int32 headerBytes = 1;
    // Low five bits equal to 31 mean the high-tag-number form, which is rejected.
    if ((identifier & 0x1F) == 31) {
      throw new CodecException(305, "Unsupported version.");
    }
    Int32 lengthByte = ReadByte(data, offset++);
    headerBytes++;
    // The 0xFFFFFFDF mask ignores bit 0x20, so bytes 00 00 count as a complete end-of-contents
    // marker without setting lengthKnown.
    this.complete = ((identifier & 0xFFFFFFDF) == 0) && ((lengthByte & 0xFFFFFFDF) == 0);
    if (this.complete) {
      return offset;
    }
    // Long form: the low seven bits give the number of length bytes, and 0 means indefinite
    // length.
    if ((lengthByte & 0x80) > 0) {
      lengthByte = (Byte)(lengthByte & 0xFFFFFF7F);
      indefinite = (lengthByte == 0);
      if (indefinite) {
        lengthKnown = true;
        return offset;
      }
      // More than four length bytes would not fit in an Int32.
      if (lengthByte > 4) {
        throw new CodecException(446, "Error decoding.");
      }
      this.length = 0;
      // Backs up over the two bytes just read, so the whole header is read again once more data
      // arrives.
      if (offset + lengthByte > data.Length) {
        return offset - 2;
      }
      // Big-endian accumulation: 82 01 0A yields length 266 and headerLength 4.
      for (Int32 k = 0; k < lengthByte; k++) {
        this.length <<= 8;
        this.length |= ReadByte(data, offset++);
        headerBytes++;
      }
    }
    else {
      this.length = lengthByte;
    }
    lengthKnown = true;
    headerLength = headerBytes;
    return offset;
  }

  protected internal Int32 ReadByte(byte[] data, Int32 offset) {
    return data[offset] & 0xff;
  }

  public virtual byte[] GetEncodedBytes() {
    EncodedBlock block = EncodeToBuffer();
    return block.Content;
  }

  public EncodedBlock EncodeToBuffer() {
    AsnCodec codec = new AsnCodec();
    Encode(codec);
    return codec.BuildEncoded();
  }

  /// <summary>
  /// Bit 0x20, the constructed flag, is ignored on both sides, so 0x10 and 0x30 match.
  /// </summary>
  protected internal void CheckTagMatch() {
    Int32 type = identifier & ~0x20;
    if (type != (tagNumber & ~0x20)) {
      throw new CodecException(222, "ASN type mismatch. Expected: " + tagNumber.ToString() + " Found: " + identifier.ToString());
    }
  }

  public void CaptureTag() {
    tagNumber = identifier;
  }

  /// <summary>
  /// For indefinite length, the next two bytes must be 00 00 or decoding throws.
  /// </summary>
  public Int32 ReadEndOfContents(byte[] data, Int32 offset) {
    if (indefinite) {
      if (offset + 1 >= data.Length) {
        return offset;
      }
      if (ReadByte(data, offset) == 0 && ReadByte(data, offset + 1) == 0) {
        offset += 2;
      }
      else {
        throw new CodecException(446, "Error decoding.");
      }
    }
    complete = true;
    endOffset = offset;
    return offset;
  }

  /// <summary>
  /// For a definite length, content continues while offset is below its end: with startOffset 10,
  /// headerLength 2 and length 5, that holds while offset is under 17.
  /// </summary>
  public bool HasMoreContent(byte[] data, Int32 offset) {
    if (indefinite) {
      return offset + 1 < data.Length && !((data[offset] & 0xFF) == 0 && (data[offset + 1] & 0xFF) == 0);
    }
    return offset < startOffset + headerLength + this.length;
  }
}


/// <summary>
/// Accepts any tag, then copies the identifier it read into tagNumber, so re-encoding writes the
/// tag that was read.
/// </summary>
internal sealed class Asn1Tagged : Asn1Element {
  public Asn1Tagged()
  {
    checkTag = false;
  }

  protected internal override void OnDecoded() {
    CaptureTag();
  }
}


internal class Asn1Null : Asn1Element {
  public Asn1Null() {
  }
}


	
	
/// <summary>
/// Value and Number both read and write the same field.
/// </summary>
internal class Asn1Integer : Asn1Element {
  internal int value;
  internal int Value { get { return value; } set { this.value = value; } }
  internal int Number { get { return value; } set { this.value = value; } }

  public Asn1Integer() {
    tagNumber = 2;
  }

  public override void Encode(AsnCodec codec) {
    codec.WriteIntegerWithTag(value, tagNumber);
  }

  protected internal override void OnDecoded() {
    if (this.length > 4) {
      throw new CodecException(446, "Error decoding.");
    }
    // Sign extension: a set high bit starts the value at -1. Content FF 7F gives -1, then -129.
    this.value = (((content[0]) & 0x80) != 0) ? -1 : 0;
    for (Int32 index = 0; index < this.length; index++) {
      this.value <<= 8;
      this.value |= (content[index]) & 0xFF;
    }
  }
}


	
	
/// <summary>
/// Uses tag 2 and writes its raw content through the codec's integer-bytes writer.
/// </summary>
internal class Asn1OctetString2 : Asn1Element {
  public Asn1OctetString2() {
    tagNumber = 2;
  }

  public override void Encode(AsnCodec codec) {
    codec.WriteIntegerBytesWithTag(content, tagNumber);
  }
}


	
	
internal class Asn1ObjectIdentifier : Asn1Element {
  private const Int32 MaxObjID = 255;

  internal string oid;

  public Asn1ObjectIdentifier() {
    tagNumber = 6;
  }

  public override void Encode(AsnCodec codec) {
    codec.WriteOidTagged(oid, tagNumber);
  }

  protected internal override void OnDecoded() {
    oid = FormatArcs(ParseArcs());
  }

  /// <summary>
  /// Reads base-128 subidentifiers, where a set high bit means more bytes follow, into arcs
  /// starting at index 1. It then splits the first one by 40: 2A 86 48 gives 42 and 840, which
  /// become 1, 2, 840.
  /// </summary>
  private Int32[] ParseArcs() {
    Int32 arc;
    Int32 count = 1;
    Int32[] arcs = new Int32[255];
    if (this.length == 0) {
      throw new CodecException(446, "Error decoding.");
    }
    Int32 position = 0;
    for (Int32 remaining = this.length; remaining > 0; ) {
      arc = 0;
      Int32 octet;
      do {
        octet = (content[position++] & 0xff);
        // Checks the top five bits before the 7-bit shift, so a value that would overflow throws
        // instead of wrapping.
        if ((arc & 0xF8000000) != 0) {
          throw new CodecException(446, "Error decoding: subidentifier too loong.");
        }
        arc = (arc << 7) + (octet & 0x7f);
        remaining--;
      } while ((octet & 0x80) != 0);
      // Caps the total at 255 slots, including the reserved slot 0.
      if (count == MaxObjID) {
        throw new CodecException(446, "Error decoding: MaxObjID value (" + MaxObjID.ToString() + ") has been reached.");
      }
      arcs[count++] = arc;
    }
    Int32[] values = new Int32[count];
    Array.Copy(arcs, 0, values, 0, count);
    arc = values[1];
    values[0] = arc / 40;
    values[1] = arc % 40;
    return values;
  }

  private static string FormatArcs(Int32[] arcs) {
    System.Text.StringBuilder builder = new System.Text.StringBuilder();
    Int32 count = arcs.Length;
    for (int m = 0; m < count; m++) {
      // Masking with a long prints each arc as unsigned.
      builder.Append(0xFFFFFFFFL & arcs[m]);
      if (m < count - 1) {
        builder.Append('.');
      }
    }
    return builder.ToString();
  }
}
} // end namespace CloudStorage2
