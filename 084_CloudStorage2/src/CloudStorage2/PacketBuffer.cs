/*
 * Holds a byte array with a write cursor (Position) and a count of valid bytes (Size), and reads
 * and writes packet fields against it. Write methods make room with EnsureCapacity, copy at
 * Position, then advance Position and Size together; read methods check with EnsureAvailable, then
 * advance Position only. Fixed-width integers go through the StreamSink that each instance gets
 * from the virtual CreateCodec, so subclasses choose the integer encoding. A buffer is usually
 * filled by writes from an empty or fresh state, or loaded with ResetFrom and read after Rewind.
 */
namespace CloudStorage2
{
  internal class PacketBuffer
  {
    protected internal byte[] Buffer = CryptoProviderBase.emptyBytes;
    protected internal int Size = 0;
    protected internal StreamSink Codec = null;
    protected internal int Position = 0;
    protected internal bool Growable = false;
    /// <summary>
    /// The base constructor makes the virtual CreateCodec call, so a subclass override already
    /// decides Codec while the object is being built.
    /// </summary>
    internal PacketBuffer()
    {
      Codec = CreateCodec();
    }

    internal PacketBuffer(byte[] data, int offset, int length):this()
    {
      ResetFrom(data, offset, length);
    }

    internal PacketBuffer(byte[] data):this(data, 0, data.Length)
    {
    }

    /// <summary>
    /// Allocates capacity bytes but sets Size back to 0, so the buffer starts empty with room for
    /// writing from Position 0.
    /// </summary>
    internal PacketBuffer(int capacity):this(new byte[capacity])
    {
      Size = 0;
    }

    protected internal virtual StreamSink CreateCodec()
    {
      return new FileSink();
    }

    /// <summary>
    /// Cuts count bytes out of the backing array and shrinks Size by the part of the cut that lay
    /// inside it. Example: length 10, Size 6, offset 4, count 4 gives a 6-byte array; Size drops by
    /// min(8,6)-min(4,6)=2 to 4, and Position moves to that new end.
    /// </summary>
    public void RemoveRange(int offset, int count)
    {
      if(offset + count > Buffer.Length) throw new CodecException("");
      byte[] result = new byte[Buffer.Length - count];
      if(offset > 0)
        System.Array.Copy((System.Array)Buffer, 0, (System.Array)result, 0, offset);
      System.Array.Copy((System.Array)Buffer, offset + count, (System.Array)result, offset, result.Length - offset);
      Buffer = result;
      Size -= System.Math.Min(offset + count, Size) - System.Math.Min(offset, Size);
      Position = Size;
    }

    public void SetBuffer(byte[] data)
    {
      Buffer = data;
      Size = data.Length;
    }

    /// <summary>
    /// A whole array is used directly; any other range is replaced by StringUtil.SubArray's slice.
    /// Either way Size becomes the slice length and Position is left unchanged.
    /// </summary>
    public void ResetFrom(byte[] data, int offset, int length)
    {
      if(offset == 0 && length == data.Length)
      {
        SetBuffer(data);
      }
      else
      {
        SetBuffer(StringUtil.SubArray(data, offset, length));
      }
    }

    public void SetByte(int index, byte value)
    {
      Buffer[index] = value;
    }

    public byte GetByte(int index)
    {
      return Buffer[index];
    }

    public void SetInt16(int index, long value)
    {
      Codec.Write(value, Buffer, index, 2);
    }

    /// <summary>
    /// The result is cast through short, so the two bytes are sign-extended into the int.
    /// </summary>
    public int GetInt16(int index)
    {
      return (short)Codec.Read(Buffer, index, 2);
    }

    public void SetInt32(int index, long value)
    {
      Codec.Write(value, Buffer, index, 4);
    }

    public int GetInt32(int index)
    {
      return (int)Codec.Read(Buffer, index, 4);
    }

    public void SetInt24(int index, int value)
    {
      Codec.Write(value, Buffer, index, 3);
    }

    public int GetInt24(int index)
    {
      return (int)Codec.Read(Buffer, index, 3);
    }

    public byte[] GetSegment(int offset, int length)
    {
      return StringUtil.SubArray(Buffer, offset, length);
    }

    public virtual int GetLength()
    {
      return Size;
    }

    /// <summary>
    /// Length is clamped to both the valid source bytes and the destination's room. Example: Size
    /// 10, sourceIndex 6, length 8, destination 5 long at index 2 copies min(4, 3, 8) = 3 bytes.
    /// </summary>
    public virtual void CopyTo(int sourceIndex, int length, byte[] destination, int destinationIndex)
    {
      length = System.Math.Min(Size - sourceIndex, length);
      length = System.Math.Min(destination.Length - destinationIndex, length);
      System.Array.Copy((System.Array)Buffer, sourceIndex, (System.Array)destination, destinationIndex, length);
    }

    public int GetPosition()
    {
      return Position;
    }

    public void SetPosition(int position)
    {
      Position = position;
    }

    public void Skip(int count)
    {
      Position += count;
    }

    public virtual void Reset()
    {
      Buffer = CryptoProviderBase.emptyBytes;
      Position = Size = 0;
    }

    public void Rewind()
    {
      Position = 0;
    }

    public int Remaining()
    {
      return this.GetLength() - this.GetPosition();
    }

    /// <summary>
    /// When Size fills the array, the backing array itself is returned, so changes made through it
    /// show up in this buffer.
    /// </summary>
    public virtual byte[] ToArray()
    {
      if(Size == Buffer.Length)
      {
        return Buffer;
      }
      else
      {
        return StringUtil.SubArray(Buffer, 0, Size);
      }
    }

    public byte[] GetBuffer()
    {
      return Buffer;
    }

    public byte[] ToArrayFrom(int offset)
    {
      return StringUtil.SubArray(Buffer, offset, Size - offset);
    }

    /// <summary>
    /// Only the first Position bytes are carried into a new array; bytes beyond the cursor are not
    /// kept. Example: length 10, Position 8, count 6 gives missing 4, so Growable makes 14 + 7 = 21
    /// bytes and otherwise exactly 14.
    /// </summary>
    protected internal void EnsureCapacity(int count)
    {
      int missing = Position + count - Buffer.Length;
      if(missing > 0)
      {
        if(Growable)
        {
          byte[] grown = new byte[Buffer.Length + missing + (Buffer.Length + missing) / 2];
          System.Array.Copy((System.Array)Buffer, 0, (System.Array)grown, 0, Position);
          Buffer = grown;
        }
        else
        {
          byte[] extended = new byte[Buffer.Length + missing];
          System.Array.Copy((System.Array)Buffer, 0, (System.Array)extended, 0, Position);
          Buffer = extended;
        }
      }
    }

    public void WriteBytes(byte[] data)
    {
      this.WriteRange(data, 0, data.Length);
    }

    public void WriteRange(byte[] data, int offset, int length)
    {
      EnsureCapacity(length);
      System.Array.Copy((System.Array)data, offset, (System.Array)Buffer, Position, length);
      Position += length;
      Size += length;
    }

    /// <summary>
    /// Writes the encoded bytes before the first zero byte, and appends a zero terminator only when
    /// the encoded text contains no zero byte.
    /// </summary>
    public void WriteCString(string text)
    {
      byte[] bytes = StringUtil.GetBytes(text);
      int length = 0;
      while(length < bytes.Length && bytes[length] != 0)
      {
        length++;
      }
      this.WriteRange(bytes, 0, length);
      if(length == bytes.Length)
      {
        this.WriteByteValue(0);
      }
    }

    public void WriteByteValue(int value)
    {
      this.WriteByte((byte)value);
    }

    public void WriteByte(byte value)
    {
      EnsureCapacity(1);
      Buffer[Position++] = value;
      Size++;
    }

    public void WriteInt16(int value)
    {
      WriteInteger((long)value, 2);
    }

    public void WriteShort(short value)
    {
      WriteInteger((long)value, 2);
    }

    public void WriteInt24(int value)
    {
      WriteInteger((long)value, 3);
    }

    public void WriteInt32(int value)
    {
      WriteInteger((long)value, 4);
    }

    public void WriteUInt32(long value)
    {
      WriteInteger(value, 4);
    }

    public void WriteInt64(long value)
    {
      WriteInteger(value, 8);
    }

    private void WriteInteger(long value, int width)
    {
      EnsureCapacity(width);
      Codec.Write(value, Buffer, Position, width);
      Position += width;
      Size += width;
    }

    public void WriteString(string text)
    {
      WriteLengthPrefixed(StringUtil.GetBytes(text));
    }

    public virtual void WriteLengthPrefixed(byte[] data)
    {
      WriteSizedRange(data, 0, data.Length);
    }

    /// <summary>
    /// Room for the 4-byte prefix and the data is reserved in one step before both are written.
    /// </summary>
    public void WriteSizedRange(byte[] data, int offset, int length)
    {
      EnsureCapacity(length + 4);
      WriteInt32(length);
      this.WriteRange(data, offset, length);
    }

    public void WriteZeros(int count)
    {
      EnsureCapacity(count);
      CryptoEngine.FillRandom(Buffer, Position, count);
      Position += count;
      Size += count;
    }

    /// <summary>
    /// If the first data byte has its high bit set, a zero byte is written before the data and
    /// counted in the prefix. Example: bytes 80 01 are written as prefix 3, then 00 80 01.
    /// </summary>
    public void WriteVarBytes(byte[] data, int offset, int length)
    {
      if((data[offset] & 255) < 128)
      {
        WriteSizedRange(data, offset, length);
      }
      else
      {
        EnsureCapacity(length + 1);
        WriteInt32(length + 1);
        this.WriteByteValue(0);
        this.WriteRange(data, offset, length);
      }
    }

    /// <summary>
    /// Throws when the requested bytes would run past Size, the end of the valid data, not the end
    /// of the array.
    /// </summary>
    protected internal void EnsureAvailable(int count)
    {
      if(Position + count > Size)
      {
        throw new CodecException(0, "Packet too short.");
      }
    }

    /// <summary>
    /// Copies at most the bytes left before Size and returns how many were copied, so a short read
    /// does not throw.
    /// </summary>
    public int ReadInto(byte[] destination, int offset, int length)
    {
      length = System.Math.Min(Size - Position, length);
      System.Array.Copy((System.Array)Buffer, Position, (System.Array)destination, offset, length);
      Position += length;
      return length;
    }

    public byte[] ReadBytes(int count)
    {
      EnsureAvailable(count);
      byte[] result = new byte[count];
      this.ReadInto(result, 0, count);
      return result;
    }

    public byte[] ReadRemaining()
    {
      return this.ReadBytes(Size - Position);
    }

    public string ReadCString()
    {
      int end = 0;
      end = Position;
      while(end < Size && Buffer[end] != 0)
      {
        end++;
      }
      string result;
      if(end > Size)
      {
        string message = "Could not find null terminator for string.";
        throw new CodecException(0, message);
      }

      result = StringUtil.GetString(Buffer, Position, end - Position);
      Position = end + 1;
      return result;
    }

    public byte ReadByte()
    {
      EnsureAvailable(1);
      return Buffer[Position++];
    }

    public long ReadInteger(int width)
    {
      EnsureAvailable(width);
      long value = Codec.Read(Buffer, Position, width);
      Position += width;
      return value;
    }

    public short ReadInt16()
    {
      return (short)this.ReadInteger(2);
    }

    /// <summary>
    /// Masking keeps only the low 16 bits, so the result always lies between 0 and 65535.
    /// </summary>
    public int ReadUInt16()
    {
      return (int)(this.ReadInteger(2) & 65535L);
    }

    public int ReadInt24()
    {
      return (int)this.ReadInteger(3);
    }

    public int ReadInt32()
    {
      return (int)this.ReadInteger(4);
    }

    public long ReadInt64()
    {
      return this.ReadInteger(8);
    }

    public string ReadString()
    {
      return StringUtil.BytesToString(ReadLengthPrefixed());
    }

    public virtual byte[] ReadLengthPrefixed()
    {
      return this.ReadBytes(ReadInt32());
    }

    /// <summary>
    /// The prefix counts bits and is rounded up to whole bytes: 9 bits reads 2 bytes, 16 bits reads
    /// 2.
    /// </summary>
    public virtual byte[] ReadBitBytes()
    {
      return this.ReadBytes((ReadInt32() + 7) / 8);
    }
  }

  /// <summary>
  /// Same buffer, but CreateCodec returns a BufferSink, so every fixed-width read and write goes
  /// through that codec instead of a FileSink.
  /// </summary>
  internal sealed class DefaultPacketBuffer:PacketBuffer
  {
    internal DefaultPacketBuffer()
    {
    }

    internal DefaultPacketBuffer(byte[] data, int offset, int length):this()
    {
      ResetFrom(data, offset, length);
    }

    internal DefaultPacketBuffer(byte[] data):this(data, 0, data.Length)
    {
    }

    protected internal override StreamSink CreateCodec()
    {
      return new BufferSink();
    }
  }
}
