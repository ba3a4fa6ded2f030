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

		/// <summary>
		/// format 1 has no Preference field. Port is read only when at least 4 bytes remain of the
		/// Ttl bytes counted from start.
		/// </summary>
		public void ReadFrom( int format, ByteReader reader )
		{
			Ttl      = reader.t();
			int start = reader.y();
			NameCount = reader.Q();
			TargetName.Q( reader.dL( reader.Q() ) );
			int length;
			for( int i = 0; i < NameCount; i++ )
				NameParts.AddText( ByteArrayHelper.dy( reader.dL( reader.Q() ) ) );
			if( format != 1 )
				Preference =   reader.t();
			Priority    = reader.t();
			Weight     = reader.X();
			RecordType      = reader.Q();
			length      = reader.Q();
			AddressData.D( reader.dL( length ), length );
			if( Ttl - reader.y() + start >= 4 )
				Port  = reader.t();
		}
	}
}
