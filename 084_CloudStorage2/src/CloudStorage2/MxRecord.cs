/*
 * Holds one entry decoded by MxRecordSet.Load: lookup keys (RecordType, TargetName, Port or
 * Weight) and the result name parts and address bytes. ReadFrom reads its fields in a fixed order
 * from a shared ByteReader, leaving the reader at the next record.
 */
namespace CloudStorage2 {
	/// <summary>
	/// Internal use only. Do not use.
	/// </summary>
	internal sealed class MxRecord {
		public int        Ttl;
		public int        NameCount;
		public int        Preference;
		public int        Priority;
		public int        Weight;
		public int        Port;
		public int        RecordType;
		public TextBuffer        TargetName = new TextBuffer();
		public ValueList         NameParts = new ValueList();
		public ByteBuffer          AddressData = new ByteBuffer();

		public MxRecord()
		{
			Ttl      = 0;
			NameCount = 0;
			Preference = 0;
			Priority     = 0;
			Weight      = 0;
			Port     = 0;
			RecordType      = 0;
		}

		public void ReadFrom( int format, ByteReader reader )
		{
			Ttl      = reader.ReadInt32();
			int start = reader.GetPosition();
			NameCount = reader.ReadInt16();
			TargetName.SetToBytes( reader.ReadBytes( reader.ReadInt16() ) );
			int length;
			for( int i = 0; i < NameCount; i++ )
				NameParts.AddText( ByteArrayHelper.Utf8String( reader.ReadBytes( reader.ReadInt16() ) ) );
			// Format 1 records carry no Preference field, so for them it stays 0.
			if( format != 1 )
				Preference =   reader.ReadInt32();
			Priority    = reader.ReadInt32();
			Weight     = reader.ReadByte();
			RecordType      = reader.ReadInt16();
			length      = reader.ReadInt16();
			AddressData.ReplaceWith( reader.ReadBytes( length ), length );
			// Ttl serves as the record's byte length counted from start; Port is read only if at
			// least four bytes of it remain, e.g. Ttl 40 with 36 bytes consumed reads Port, and 37
			// does not.
			if( Ttl - reader.GetPosition() + start >= 4 )
				Port  = reader.ReadInt32();
		}
	}
}
