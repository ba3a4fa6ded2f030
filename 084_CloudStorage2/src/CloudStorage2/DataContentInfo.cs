using CloudStorage2.ShortNames;
namespace CloudStorage2 {
using System;

/// <summary>
/// OCTET STRING content that is either streamed to Processor or gathered into content. The content
/// can be split over several calls and several segments.
/// </summary>
internal sealed class DataContentInfo : Asn1OctetString
{
  internal IAsyncWriter Processor = null;
  internal int pendingLength = 0;
  
  public DataContentInfo() { tagNumber = 4; }
  
  public DataContentInfo(IAsyncWriter writer) 
  {
    tagNumber = 4;
    Processor = writer;
    pendingLength = 0;
  }
  
  public override void Encode(AsnCodec output)
  {
    // An empty content is written as a constructed, indefinite-length header (tag 4 | 0x20 = 0x24)
    // rather than as an empty primitive string.
    if (content.Length == 0)
    {
      // No content was read back during a previous parsing operation.
      AsnCodec codec = new AsnCodec();
      codec.SetDefiniteLength(false);
      codec.SetOuterTag(tagNumber | 0x20);
      output.WriteBlock(codec.BuildEncoded());
    }
    else
    {
      base.Encode(output);
    }
  }

  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // An indefinite-length constructed string is a series of segments ended by end-of-contents.
    // Each loop reads one segment header.
    if (indefinite) // with unknown length
    {
      while (!complete)
      {
        lengthKnown = false;
        int contentStart = ReadHeader(data, offset);
        // ReadHeader resets indefinite to the state of the segment header. Setting it back keeps
        // the outer element on the indefinite path for the next call.
        indefinite = true;
        if (complete) break;
        
        if (!lengthKnown) // No further segment header is available yet.
        {
          lengthKnown = true;
          // The returned offset stays at the segment start, so the next call re-reads this header
          // once more data has arrived.
          return offset;
        }

        if (complete) break;
        
        // A strict less-than means a segment that ends exactly at the buffer end waits for the
        // next call. Two following bytes are needed before its end can be checked.
        if (identifier > 0 && (contentStart + this.length < data.Length))
        {
          if (Processor != null)
          {
            // Pass the content to the processor
            TaskHelper.WaitFor(Processor.WriteChunkAsync(data, contentStart, this.length));
          }
          else
          {
            // Fallback behavior
            byte[] previous = StringUtil.Duplicate(content);
            // Gathering grows the array by one copy per segment. With segments of 10, 20 and 5
            // bytes, content becomes 10, then 30, then 35 bytes long.
            content = new byte[previous.Length + this.length]; // Allocate for current bytes read plus bytes just read.
            System.Array.Copy(previous, 0, content, 0, previous.Length);
            System.Array.Copy(data, contentStart, content, previous.Length, this.length); // Copy only this.length bytes from the input buffer.
          }
          
          offset = contentStart + this.length;
        }
        else
        {
          return offset;
        }
      } // while
    }
    else if (lengthKnown && (offset + this.length <= data.Length)) // with known length
    {
      // A definite-length constructed string still holds primitive segments. endOffset bounds them
      // to this element.
      if ((identifier & 0x20) == 0x20) // This is a constructed element of known length.
      {
        int endOffset = offset + this.length;
        
        // Parse the segments of the constructed element.
        while (!complete && offset < endOffset)
        {
          lengthKnown = false;
          int contentStart = ReadHeader(data, offset);
          if (complete || contentStart > endOffset)
            break;
        
          if (!lengthKnown) // No further segment header is available in the data passed in.
          {
            lengthKnown = true;
            break;
          }
        
          if (identifier > 0 && (contentStart + this.length <= data.Length))
          {
            if (Processor != null)
            {
              // Pass the content to the processor
              TaskHelper.WaitFor(Processor.WriteChunkAsync(data, contentStart, this.length));
            }
            else
            {
              // Fallback behavior
              byte[] previous = StringUtil.Duplicate(content);
              content = new byte[previous.Length + this.length]; // Allocate for current bytes read plus bytes just read.
              System.Array.Copy(previous, 0, content, 0, previous.Length);
              System.Array.Copy(data, contentStart, content, previous.Length, this.length); // Copy only this.length bytes from the input buffer.
            }
          
            offset = contentStart + this.length;
          }
          else
          {
            break;
          }
        } // while

        // The parse state still advances to the end of the element.
        complete = true;
        return endOffset;
      }
      else
      {
        if (Processor != null)
        {
          // Pass the content to the processor.
          TaskHelper.WaitFor(Processor.WriteChunkAsync(data, offset, this.length));
        }
        else
        {
          // Fallback behavior
          content = StringUtil.SliceBytes(data, offset, this.length);
        }
        offset += this.length;
      }
    }
    else if (lengthKnown && Processor != null) // with known length and a processor
    {
      // Pass as much content as is available
      int available = System.Math.Min(this.length - pendingLength, data.Length - offset);
     
      // Pass the content to the processor.
      TaskHelper.WaitFor(Processor.WriteChunkAsync(data, offset, available));
      
      offset += available;
      pendingLength += available;
      if (pendingLength < this.length)
        return offset;
    }
    else
    {
      return offset;
    }

    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
