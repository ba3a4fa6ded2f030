/*
 * Loads a binary file of MxRecord entries and looks one up by type, name and port. Load takes the
 * file path from RawData, reads two header bytes, then reads records until the reader is empty,
 * passing RecordKind to each record as its format. TryResolve narrows the candidates and copies
 * the first survivor into Addresses, ServerNames and NameBuilder. Reset clears both the loaded
 * records and those outputs.
 */
namespace CloudStorage2 {
	internal sealed class MxRecordSet {
		public int              ProtocolVersion;
		public int              RecordKind;
		public ObjectList  Records    = new ObjectList();
		public TextBuffer             RawData = new TextBuffer();
		public TextBuffer             Addresses  = new TextBuffer();
		public TextBuffer             ServerNames  = new TextBuffer();
		public TextBuffer             NameBuilder  = new TextBuffer();

		public void Load()
		{
			byte[]        data = KeyCertificateCodec.ReadFileFully( RawData.AsString() );
			ByteReader         reader = new ByteReader( data );
			ProtocolVersion        = reader.ReadByte();
			RecordKind        = reader.ReadByte();
			while( reader.Remaining() > 0 ) {
				MxRecord         record = new MxRecord();
				record.ReadFrom( RecordKind, reader );
				Records.Add( record );
			}
		}

		public bool TryResolve(int recordType, string name, int port)
		{
			// The lookup runs only when RawData holds a path; otherwise it returns false with the
			// outputs untouched.
			if (RawData.CharCount() > 0)
			{
				ObjectList         matches = new ObjectList();
				for (int i = 0; i < Records.Count; i++)
				{
					MxRecord     record = (MxRecord)Records[i];
					if (recordType == record.RecordType)
						matches.Add(i);
				}
				if (matches.Count > 1 && !ByteArrayHelper.IsEmptyText(name))
				{
					// The loop walks backwards so RemoveAt keeps earlier indices valid, and it
					// stops once one candidate remains, so that survivor is kept even if its name
					// differs.
					for (int l = matches.Count - 1; l >= 0 && matches.Count > 1; l--)
					{
						MxRecord candidate = (MxRecord)Records.ItemAt( (int)matches[l] );
						if (!candidate.TargetName.EqualsExactly( name ))
							matches.RemoveAt(l);
					}
				}
				if (matches.Count > 1 && port > 0)
				{
					int q = matches.Count - 1;
					while (q >= 0 && matches.Count > 1)
					{
						MxRecord candidate = (MxRecord)Records.ItemAt( (int)matches[q] );
						// Weight stands in when Port is unset; e.g. Port 0 with Weight 25 matches
						// port 25.
						int value = candidate.Port > 0 ? candidate.Port : candidate.Weight;
						if (value <= 0 || value != port)
							matches.RemoveAt( q );
						q--;
					}
				}
				if (matches.Count > 0)
				{
					MxRecord match = (MxRecord)Records.ItemAt( (int)matches[0] );
					Addresses.P( match.AddressData.ToBytes(), match.AddressData.Count() );
					ServerNames.SetFrom( match.TargetName );
					NameBuilder.Reset();
					// Name parts are joined with '/', e.g. parts a and b give "a/b".
					for (int i = 0; i < match.NameCount; i++)
					{
						if (i != 0)
							NameBuilder.AppendText("/");
						NameBuilder.AppendText( match.NameParts.GetText( i ) );
					}
					return true;
				}
			}
			return false;
		}

		public void Reset()
		{
			ProtocolVersion       = 0;
			RecordKind       = 0;
			Records.Clear();
			RawData.Reset();
			Addresses.Reset();
			ServerNames.Reset();
			NameBuilder.Reset();
		}
	}
}
