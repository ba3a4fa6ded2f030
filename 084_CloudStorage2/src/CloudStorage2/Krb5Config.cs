/*
 * Parses a krb5-style configuration file into a default realm, realms, domain-to-realm pairs and
 * capaths. Load clears earlier state, reads trimmed lines with blank and comment lines dropped,
 * then scans the libdefaults, realms, domain_realm and capaths sections one after another, each
 * through GetSection over the full line list. SplitProperty splits a line at its first '='; a
 * value of '{' opens a block and a bare '}' line closes it. GetKdcServers and GetAdminServer match
 * realm names case-insensitively and give empty results for unknown realms.
 */
using System;
using System.Collections.Generic;

namespace CloudStorage2 {
	internal sealed class Krb5Config {
		public bool                   DnsLookupKdc = false;
		public string                 SourcePath = "";
		public string                 DefaultRealm = "";
		public List<Krb5Realm>         Realms = new List<Krb5Realm>();
		public List< string >    DomainRealmMap = new List< string >();
		public List<Krb5Capath>         Capaths = new List<Krb5Capath>();

		public void     Load( string path )
		{
			Clear();
			SourcePath = path;
			// An empty path leaves everything cleared except SourcePath, and no file is read.
			if( ByteArrayHelper.IsEmptyText( path ) )
				return;
			List< string >    lines = ReadLines( path );
			List< string >    defaults = GetSection( lines, "libdefaults" );
			int i;
			for( i = 0; i < defaults.Count; i++ ) {
				string[] pair = SplitProperty( defaults[ i ] );
				if( ByteArrayHelper.SameIgnoringCase( pair[ 0 ], "default_realm" ) )
					DefaultRealm = pair[ 1 ];
				else if( ByteArrayHelper.SameIgnoringCase( pair[ 0 ], "dns_lookup_kdc" ) )
					DnsLookupKdc = pair[ 1 ].Equals( "true" );
			}
			List< string >    realmLines = GetSection( lines, "realms" );
			Krb5Realm     realm    = null;
			i = 0;
			while( i < realmLines.Count ) {
				string       line  = realmLines[ i ];
				// A closing brace is tested before SplitProperty because a bare '}' has no '=' and
				// would make SplitProperty throw a CryptoException.
				if( line.Equals( "}" ) )
					realm  = null;
				else {
					string[]        pair  = SplitProperty( line );
					// A line such as "EXAMPLE = {" starts a realm; later properties attach to it
					// until the next '}'.
					if( ByteArrayHelper.SameIgnoringCase( pair[ 1 ], "{" ) ) {
						realm  = new Krb5Realm();
						realm.RealmName     = pair[ 0 ];
						Realms.Add( realm );
					}
					else if( ByteArrayHelper.SameIgnoringCase( pair[ 0 ], "default_domain" ) )
						realm.DefaultDomain = pair[ 1 ];
					else if( ByteArrayHelper.SameIgnoringCase( pair[ 0 ], "kdc" ) )
						realm.KdcServers.Add( pair[ 1 ] );
					else if( ByteArrayHelper.SameIgnoringCase( pair[ 0 ], "admin_server" ) )
						realm.AdminServer = pair[ 1 ];
				}
				i++;
			}
			List< string >        domainLines = GetSection( lines, "domain_realm" );
			i = 0;
			while( i < domainLines.Count ) {
				string[]        pair = SplitProperty( domainLines[ i ] );
				// DomainRealmMap is flat and alternating: index 2n holds a domain and 2n+1 its
				// realm.
				DomainRealmMap.Add( pair[ 0 ] );
				DomainRealmMap.Add( pair[ 1 ] );
				i++;
			}
			List< string >    capathLines = GetSection( lines, "capaths" );
			Krb5Capath     capath     = null;
			int k = 0;
			while( k < capathLines.Count ) {
				string       line  = capathLines[ k ];
				if( line.Equals( "}" ) )
					capath  = null;
				else {
					string[]        pair  = SplitProperty( line );
					if( ByteArrayHelper.SameIgnoringCase( pair[ 1 ], "{" ) ) {
						capath  = new Krb5Capath();
						capath.ClientRealm  = pair[ 0 ];
						Capaths.Add( capath );
					}
					else {
						// Each hop line adds to both lists, so FromRealms and ToRealms stay
						// index-aligned.
						capath.FromRealms.Add( pair[ 0 ] );
						capath.ToRealms.Add( pair[ 1 ] );
					}
				}
				k++;
			}
		}

		/// <summary>
		/// Returns the realm's own list object, so a caller's changes alter the config; an unknown
		/// realm gets a new empty list.
		/// </summary>
		public List<string>        GetKdcServers( string realmName )
		{
			for( int c = 0; c < Realms.Count; c++) {
				if( ByteArrayHelper.SameIgnoringCase( realmName, Realms[ c ].RealmName ) )
					return Realms[ c ].KdcServers;
			}
			return new List<string>();
		}

		public string      GetAdminServer( string realmName )
		{
			for( int c = 0; c < Realms.Count; c++) {
				if( ByteArrayHelper.SameIgnoringCase( realmName, Realms[ c ].RealmName ) )
					return Realms[ c ].AdminServer;
			}
			return "";
		}

		public void     Clear()
		{
			SourcePath     = "";
			DefaultRealm    = "";
			DnsLookupKdc   = false;
			Realms.Clear();
			DomainRealmMap.Clear();
			Capaths.Clear();
		}

		private List<string>    ReadLines( string path )
		{
			byte[]      data = null;
			try {
				data = KeyCertificateCodec.ReadFileFully( path );
			}
			catch(Exception ex) {
				throw new CryptoException( ex );
			}
			// Line endings are normalized so CRLF and bare-CR files split the same way as LF
			// files.
			string      text   = ByteArrayHelper.Utf8Text( data ).Replace( "\r\n", "\n" ).Replace( "\r", "\n" );
			string[]    parts = ByteArrayHelper.SplitText( text, "\n", true, false );
			List< string > result = new List< string >();
			int h = 0;
			while( h < parts.Length ) {
				string       line  = parts[ h ].Trim();
				// Only lines starting with ';' or '#' are dropped here; comments after a value are
				// cut off in SplitProperty.
				if( !line.StartsWith( ";", StringComparison.Ordinal ) && !line.StartsWith( "#", StringComparison.Ordinal )
						&& line.Length != 0 )
					result.Add( line );
				h++;
			}
			return result;
		}

		private List<string>    GetSection( List<string> lines, string name )
		{
			List< string >        result = new List< string >();
			bool    inSection = false;
			int f = 0;
			while( f < lines.Count ) {
				// Any header line ends an active section, so only the first occurrence of a
				// section name is collected.
				if( lines[ f ].StartsWith( "[", StringComparison.Ordinal ) ) {
					if( inSection )
						break;
					inSection = lines[ f ].Equals( "[" + name + "]" );
				}
				else if( inSection )
					result.Add( lines[ f ] );
				f++;
			}
			return result;
		}

		private string[]    SplitProperty( string line )
		{
			char[] chars = new char[] { ' ', '\t' };
			// The split happens at the first '=' only, so a value may itself contain '='.
			int c = line.IndexOf("=", StringComparison.Ordinal);
			if (c < 0)
				throw new CryptoException( 202, "Invalid Krb5 config file: " + line );
			string[] d = new string[ 2 ];
			d[ 0 ] = ByteArrayHelper.TrimEnd(ByteArrayHelper.SubstringBetween(line, 0, c), chars);
			d[ 1 ] = ByteArrayHelper.TrimEnd(ByteArrayHelper.SubstringStartingAt(line, c + 1), chars);
			// A '#' or ';' anywhere in the value starts a trailing comment; for "kdc = host #
			// main", the text before '#' is kept and trimmed.
			for (int e = 0; e < d[ 1 ].Length; e++) {
				if (d[ 1 ][ e ] == '#' || d[ 1 ][ e ] == ';') {
					d[ 1 ] = ByteArrayHelper.TrimEnd(ByteArrayHelper.SubstringBetween(d[ 1 ], 0, e), chars);
					break;
				}
			}
			return d;
		}
	}
}
