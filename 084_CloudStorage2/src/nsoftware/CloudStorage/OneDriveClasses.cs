/*
 * Event-argument classes for the OneDrive component's transfer, header, progress, fragment and SSL
 * events. Every field is internal, so only code in this assembly fills them before the event is
 * raised, and handlers read them through getters. Interrupt and Accept are the only setters,
 * letting a handler hand a value back to the raiser after it returns. Byte-array properties also
 * have a string form, decoded with the instance's Charset field.
 */
using System;

namespace nsoftware.CloudStorage {
	public class OneDriveEndTransferEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		/// <summary>
		/// Kept as a plain int; no values for it are defined in these classes.
		/// </summary>
		internal int _Direction = 0;
		public int Direction {
			get {
				return _Direction;
			}
		}

		public OneDriveEndTransferEventArgs() {}
	}

	public class OneDriveFragmentCompleteEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		internal int _FragmentNumber = 0;
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}
		internal int _FragmentCount = 0;
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}
		/// <summary>
		/// Starts false each time a new instance is created; a handler may set it, and the raiser
		/// can read it afterwards.
		/// </summary>
		internal bool _Interrupt = false;
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}

		public OneDriveFragmentCompleteEventArgs() {}
	}

	public class OneDriveHeaderEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		internal String _Field = null;
		public String Field {
			get {
				return _Field;
			}
		}
		internal String _Value = null;
		public String Value {
			get {
				return _Value;
			}
		}

		public OneDriveHeaderEventArgs() {}
	}

	public class OneDriveProgressEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		internal int _Direction = 0;
		public int Direction {
			get {
				return _Direction;
			}
		}
		/// <summary>
		/// A long, so byte counts past the int range still fit.
		/// </summary>
		internal long _BytesTransferred = 0L;
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		internal long _TotalBytes = 0L;
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}
		/// <summary>
		/// Supplied by the raiser; nothing here computes it from BytesTransferred and TotalBytes.
		/// </summary>
		internal int _PercentDone = 0;
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

		public OneDriveProgressEventArgs() {}
	}

	public class OneDriveSSLServerAuthenticationEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		/// <summary>
		/// Raw certificate bytes as received, handed back directly without being copied.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}
		/// <summary>
		/// Decoded again on every read, with no caching, so repeated reads repeat the work.
		/// </summary>
		public String CertEncoded {
			get {
				return CloudStorage2.TextDecoder.DecodeText(CertEncodedB,Charset);
			}
		}
		internal String _CertSubject = null;
		public String CertSubject {
			get {
				return _CertSubject;
			}
		}
		internal String _CertIssuer = null;
		public String CertIssuer {
			get {
				return _CertIssuer;
			}
		}
		internal String _Status = null;
		public String Status {
			get {
				return _Status;
			}
		}
		/// <summary>
		/// Defaults to false, so the value stays false unless a handler sets it.
		/// </summary>
		internal bool _Accept = false;
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}

		public OneDriveSSLServerAuthenticationEventArgs() {}
	}

	public class OneDriveStartTransferEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		internal int _Direction = 0;
		public int Direction {
			get {
				return _Direction;
			}
		}

		public OneDriveStartTransferEventArgs() {}
	}

	public class OneDriveTransferEventArgs : System.EventArgs {
		// instance variables for associated properties
		internal String Charset = null;
		internal int _Direction = 0;
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred = 0L;
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		internal int _PercentDone = 0;
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		internal byte[] _TextB = null;
		public byte[] TextB {
			get {
				return _TextB;
			}
		}
		/// <summary>
		/// Same decoding as CertEncoded, applied to the raw TextB bytes with this instance's
		/// Charset.
		/// </summary>
		public String Text {
			get {
				return CloudStorage2.TextDecoder.DecodeText(TextB,Charset);
			}
		}

		public OneDriveTransferEventArgs() {}
	}
} //end namespace
