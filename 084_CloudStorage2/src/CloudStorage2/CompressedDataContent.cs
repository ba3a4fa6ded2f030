using CloudStorage2.ShortNames;
namespace CloudStorage2 {
using System;

/// <summary>
/// Streams the content of a compressed-data OCTET STRING to Sink fragment by fragment. This type
/// cannot be encoded.
/// </summary>
internal sealed class CompressedDataContent : Asn1OctetString
{
  internal IAsyncWriter Sink = null;
  /// <summary>
  /// The value -2 means the header has not been read yet. The value -1 is what ReadLength returns
  /// for an indefinite length.
  /// </summary>
  private long expectedLength = -2; // not yet read
  private long consumedLength = 0; // Bytes consumed so far when the length is known.

  internal int TotalLength = 0;
  
  public CompressedDataContent() { tagNumber = 4; }

  public CompressedDataContent(IAsyncWriter writer) 
  {
    tagNumber = 4;
    Sink = writer;
    TotalLength = 0;
  }

  public override int DecodeFrom(byte[] data, int offset)
  {
    if (complete) return offset; // Already parsed

    AsnParser parser = new AsnParser(data, offset);

    // If the header is cut short, the parser throws. The original offset is then returned, so the
    // header is read again on the next call.
    if (expectedLength == -2) // Ready to parse (not yet initialized)
    {
      try
      {
        parser.ReadTag();
        expectedLength = parser.ReadLength();
      }
      catch (System.Exception)
      {
        // Incomplete
        return offset;
      }
    }
    
    if (expectedLength == -1) // Indefinite length, parse until end-of-contents.
    {
      while (!parser.AtEndOfContents())
      {
        try
        {
          // The offset is saved before each fragment. After a failed read, the next call starts
          // again at that fragment, so fragments already sent are not sent twice.
          offset = parser.Position();
          byte[] fragment = parser.ReadContent();
          TotalLength += fragment.Length;
          TaskHelper.WaitFor(Sink.WriteChunkAsync(fragment, 0, fragment.Length));
        }
        catch (System.Exception)
        {
          // Incomplete
          return offset; 
        }
      }
      
      complete = true;
      return parser.Position() + 2; // Skip the end-of-contents octets (00 00).
    }
    else // known length, parse the specified number of bytes.
    {
      while (consumedLength < expectedLength)
      {
        try
        {
          offset = parser.Position(); // Save the offset before
          byte[] fragment = parser.ReadContent();
          // The count is in bytes of encoding, including each fragment's header, because it is
          // compared with the outer length.
          consumedLength += parser.Position() - offset;
          TotalLength += fragment.Length;

          TaskHelper.WaitFor(Sink.WriteChunkAsync(fragment, 0, fragment.Length));
        }
        catch (System.Exception)
        {
          // Incomplete
          return offset; 
        }
      }

      complete = true;
      return parser.Position();
    }
  }
  
  public override void Encode(AsnCodec output)
  {
    throw new CodecException(702, "CompressedDataContent.append() is not supported.");
  }
}
}
